/*
 * Holds Modbus register records keyed by cmdName and finds the one matching a CmdDebug by a name
 * prefixed with its command type. ModbusReg keeps the text command and response along with binary
 * fields; refAddr starts at UInt16.MaxValue (65535) and offset at 1. GetModReg sets the CmdDebug's
 * logName, then returns the stored record of that name or a new, unattached one. The caller must
 * pass a new record to Add to keep it.
 */
using System;

namespace LANNOTRA
{
/// <summary>
/// Modbus registers attouny
/// </summary>
public class ModbusReg
{
    /// <summary>
    /// Text format
    /// </summary>
    public string cmdName = String.Empty;
    public string cmd = String.Empty;
    public string rec = String.Empty;
    public string recStatus = "-";

    /// <summary>
    /// Binary Format
    /// </summary>
    public UInt16 funCode = 0;
    public UInt16 subCode = 0;
    public UInt16 refAddr = UInt16.MaxValue;
    public UInt16 offset = 1;
    public bool hasRecorded = false;
    public bool hasFile = false;
    public bool hasDefined = false;


}//<------------end of ModbusReg


/// <summary>
/// ModbusCmdPool
/// </summary>
public class ModbusCmdPool : System.Collections.CollectionBase
{
    public bool hasFile = false;
    public bool hasLoaded = false;

    /// <summary>
    /// A duplicate cmdName is dropped and the existing entry is marked hasRecorded, so the returned
    /// count stays unchanged.
    /// </summary>
    public int Add(ModbusReg pI)
    {
        bool dup = false;
        foreach (ModbusReg item in List)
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

    /// <summary>
    /// A stored record is returned as the live entry, so edits to it change the pool. With an empty
    /// pool, logName is not assigned at all.
    /// </summary>
    public ModbusReg GetModReg(CmdDebug p)
    {
        bool isFound = false;
        ModbusReg res = new ModbusReg();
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
            foreach (ModbusReg item in List)
            {
                if (p.logName == item.cmdName)
                {
                    isFound = true;
                    res = item;
                    break;
                }
            }
            // Only the name is filled in; funCode and subCode stay 0 for a new record.
            if (!isFound)
            {
                res.cmdName = p.logName;
            }
        }

        return res;
    }




}//<------------end of class ModbusCmdPool
}
