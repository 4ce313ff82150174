using System;
using System.Collections.Generic;

namespace LANNOTRA
{
/// <summary>
/// There is no constructor, so the strings and MemoyRegList start null and every code starts at 0.
/// The tables here read 0 as Not Specified for useProtocol, Command for serviceIndex, Adaptive
/// Command for serviceType and S_NONE for serviceStatus.
/// </summary>
public class ServiceCmd
{
    /// <summary>
    /// While initialized in Setup stage Or point to a special sub-Program Object
    /// </summary>
    public Int16 searchIndex;

    /// <summary>
    /// The time of last was send
    /// </summary>
    public long sendTime;

    /// <summary>
    /// The time of last was received
    /// </summary>
    public long recTime;

    /// <summary>
    /// Time difference
    /// </summary>
    public long interval;

    /// <summary>
    /// Slot No. >-2
    /// </summary>
    public Int16 slotIndex;

    /// <summary>
    /// Used In Search size:1~255 range
    /// </summary>
    public Int16 netAddress;

    /// <summary>
    /// 0=Not Specified; 1=Nuport; 2=DCON; 3= Modbus; 4=SCPT
    /// </summary>
    public Int16 useProtocol;


    /// <summary>
    /// 0=Command; 1=Memory 2=Undefined
    /// </summary>
    public Int16 serviceIndex;


    /// <summary>
    /// Programs the service kernel executes to make things happen >-1
    /// 0=Adaptive Command; -1= Read; 1= Write 2= Read Write
    /// </summary>
    public Int16 serviceType;


    /// <summary>
    /// Use DCON protocol in this function to send
    /// while packets for WriteCmd
    /// </summary>
    public string writeCmd;

    /// <summary>
    /// string received from DCON Protocol
    /// </summary>
    public string writeRec;

    /// <summary>
    /// Write-side register layout. Each field is Int16, so offsets, counts and sizes cannot go
    /// above 32767.
    /// </summary>
    public Int16 writeRegType;
    public Int16 writeRegOffset;
    public Int16 writeRegCount;
    public Int16 writeRegDataSize;

    /// <summary>
    /// 0=undefined; 1=unsignedInt16; 2=unsignedInt32; 3=float; 4=float_ABCD;
    /// </summary>
    public Int16 writeTypeCode;

    /// <summary>
    /// Error Code from received packeted  >-2
    /// </summary>
    public byte writeStatus;


    /// <summary>
    /// Use DCON protocol in this function to send
    /// while packets for ReadCmd
    /// </summary>
    public string readCmd;
    /// <summary>
    /// Starts null, like writeRec.
    /// </summary>
    public string readRec;

    /// <summary>
    /// Read-side counterpart of the write fields, with the same Int16 limits.
    /// </summary>
    public Int16 readRegType;
    public Int16 readRegOffset;
    public Int16 readRegDataSize;
    public Int16 readRegCount;

    /// <summary>
    /// 0=undefined; 1=unsignedInt16; 2=unsignedInt32; 3=float; 4=float_ABCD;
    /// </summary>
    public Int16 readTypeCode;

    /// <summary>
    /// Error Code from received packeted  >-2
    /// </summary>
    public byte readStatus;

    /// <summary>
    /// ms
    /// </summary>
    public uint updateInterval;

    /// <summary>
    /// 0=None; 1=Compare_Read; 2=Compare_Write, 3=Compare_Read_Write；
    /// 4=Execute_Read；5=Execute_Write, 6=Execute_Read_Write；
    /// 7=Loop_Read；8=Loop_Write；9=Loop_Read_Write；
    /// 10=Watchdog
    /// </summary>
    public Int16 recLen;
    /// <summary>
    /// All four start at 0, and no unit or range is set for them here.
    /// </summary>
    public Int16 cmdPort;
    public Int16 timeOut;
    public Int16 useCheckSum;
    public Int16 retryCount;

    /// <summary>
    /// Flash or ShareMemorymonitorFeatures
    /// </summary>
    public Boolean serviceLock;

    /// <summary>
    /// Flash or ShareMemorymonitorFeatures
    /// </summary>
    public Boolean ifForceCmd;

    /// <summary>
    /// Unsigned, like updateInterval. In unchecked code, subtracting a later value from an earlier
    /// one wraps around instead of going negative.
    /// </summary>
    public uint lastUpdateTime;

    /// <summary>
    /// Send buffer to MCU board Or Special Purpose Text
    /// </summary>
    public String serviceCmd;

    /// <summary>
    /// Response to assigned query Or Special Purpose Text
    /// </summary>
    public String response;

    /// <summary>
    /// S_NONE,         0		//00
    /// S_READ,         1		//01
    /// S_WRITE,        2		//02
    /// S_READ_WRITE,   3		//03
    /// S_WRITE_DATA,   4		//04
    /// S_UPDATE,       5		//05
    /// S_INDEX,        6		//06
    /// S_NEW_COMMAND,	7		//07
    /// S_ERR_INIT,     8		//08
    /// S_MOVED,        9		//09
    /// S_EXIT,         10		//0A	//Special priority, illegal to request
    /// S_STOP,         11		//0B	//Special priority, have to write COMMAND_geted
    /// S_TERMINAL,     12		//0C	//Special priority, no response
    /// S_NA			13		//0D
    /// </summary>
    public byte serviceStatus;

    /// <summary>
    /// modbus storage
    /// </summary>
    public List<MemoryReg> MemoyRegList;
}//<-----------------end of class ServiceCmd
}
