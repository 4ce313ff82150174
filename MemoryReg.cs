using System;

namespace LANNOTRA
{
/// <summary>
/// Only RegName is set on construction.
/// </summary>
public class MemoryReg
{

    /// <summary>
    /// Every other field keeps its default: numbers 0, strings null and regType the enum's zero
    /// value. Scaling also starts at 0, not 1.
    /// </summary>
    public MemoryReg(string name)
    {
        RegName = name;
    }

    /// <summary>
    /// The Register name
    /// </summary>
    public string RegName;

    /// <summary>
    /// @"%Read; %Write; %R\W;"
    /// </summary>
    public RegType regType;

    /// <summary>
    /// The RefAddress of aMcrs are always designed according to “hex”
    /// </summary>
    public int RefAddress;

    /// <summary>
    /// How many memory units to request network
    /// </summary>
    public int RegCount;

    /// <summary>
    /// @"s; i; f; f_CDAB; f_BADC; f_DCBA; d_EFGH; d_GHEF;";
    /// </summary>
    public string TagName;

    /// <summary>
    /// The address of aMcrs are always designed according to “hex”
    /// </summary>
    public string Location;

    /// <summary>
    /// plain text msg
    /// </summary>
    public string Note;

    /// <summary>
    /// @"r; w; r/w; u;";
    /// </summary>
    public Int16 typeCode;

    /// <summary>
    /// Data unit format
    /// </summary>
    public float Scaling;


}//<---------------end of class MemoryReg
}
