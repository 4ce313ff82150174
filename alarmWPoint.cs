/*
 * Holds lo, hi and wPoint values, each starting at -1.
 */
using System;

namespace LANNOTRA
{
//Alarm wPoint
public class alarmWPoint
{
    public int lo = -1;
    public int hi = -1;
    public Int16 wPoint = -1;
}
}
