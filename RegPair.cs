using System;

namespace LANNOTRA
{
public class RegPair : IComparable<RegPair>
{
    public string Key { get; set; }
    public int Val { get; set; }
    public ModbusReg mod;
    /// <summary>
    /// Orders by Val only, ignoring Key and mod, and any instance sorts after null.
    /// </summary>
    public int CompareTo(RegPair comparePart)
    {
        // A null value means that this object is greater.
        if (comparePart == null)
            return 1;
        else
            return this.Val.CompareTo(comparePart.Val);
    }
}
}
