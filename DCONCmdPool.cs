/*
 * Keeps DCON command records keyed by cmdName and merges duplicates on insert. It maps a CmdDebug
 * to its record by building a log name from the command type and name. GetDCONReg writes that name
 * into the CmdDebug's logName, then returns the stored record with that name or a new, unattached
 * one carrying it. The caller must pass a new record to Add to keep it.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
/// <summary>
/// DCON commands attouny
/// </summary>
public class DCONReg
{
    /// <summary>
    /// Text format
    /// </summary>
    public string cmdName = String.Empty;
    public string cmd = String.Empty;
    public string rec = String.Empty;
    public string recStatus = "-";
    public string offlineSetCmd = String.Empty;
    public string offlineGrade = "F";

    public bool hasRecorded = false;
    public bool hasFile = false;
    public bool hasDefined = false;

}//<------------end of DCONReg

/// <summary>
/// DCONCmdPool
/// </summary>
public class DCONCmdPool : System.Collections.CollectionBase
{
    public bool hasFile = false;
    public bool hasLoaded = false;
    /// <summary>
    /// A record whose cmdName already exists is not stored; the existing entry gets hasRecorded set
    /// to true instead. Starting from an empty pool, adding "GET_AI" twice returns 1 both times.
    /// </summary>
    public int Add(DCONReg pI)
    {
        bool dup = false;
        foreach (DCONReg item in List)
        {
            if (pI.cmdName == item.cmdName)
            {
                item.hasRecorded = true;
                dup = true;
                break;
            }
        }
        if (!dup)
            base.List.Add(pI);
        return base.Count;
    }

    public int RemoveAt(int index)
    {
        if (index >= Count)
            return -1;
        base.List.RemoveAt(index);
        return Count;
    }

    public DCONReg this[int index]
    {
        get
        {
            return ((DCONReg)List[index]);
        }
        set
        {
            List[index] = value;
        }
    }

    /// <summary>
    /// On an empty pool this returns a fresh record with an empty cmdName and leaves p.logName
    /// untouched. A cmdType outside the listed cases also leaves p.logName as it was, so the lookup
    /// uses its earlier value. Example: cmdType cmGetConfig with cmdName "AI" gives logName
    /// "GET_AI".
    /// </summary>
    public DCONReg GetDCONReg(CmdDebug p)
    {
        bool isFound = false;
        DCONReg res = new DCONReg();
        if (List.Count > 0)
        {
            // command name/type identificatioN
            switch (p.cmdType)
            {
                case (Int16)DebugType.cmReadDataReg:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case (Int16)DebugType.cmGetData:
                case (Int16)DebugType.cmGetConfig:
                    p.logName = "GET_" + p.cmdName;
                    break;
                case (Int16)DebugType.cmSetData:
                case (Int16)DebugType.cmSetConfig:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case (Int16)DebugType.cmOutputData:
                    p.logName = "OUTPUT_" + p.cmdName;
                    break;
                case (Int16)DebugType.cmClearData:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
            }

            //add or change record
            foreach (DCONReg item in List)
            {
                if (p.logName == item.cmdName)
                {
                    isFound = true;
                    res = item;
                    break;
                }
            }
            if (!isFound)
            {
                res.cmdName = p.logName;
            }
        }

        return res;
    }

}//<------------end of class DCONCmdPool
}
