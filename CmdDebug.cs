using System;
using System.Collections.Generic;

namespace LANNOTRA
{
/// <summary>
/// Command packets
/// </summary>
public partial class CmdDebug
{

    /// <summary>
    /// Every string field starts empty rather than null, and the counters start at 0. sbuf, rbuf
    /// and memRegList stay null, latched and enableService stay false, and the enum fields keep
    /// their zero value. GetModReg and GetDCONReg later overwrite logName.
    /// </summary>
    public CmdDebug(string name)
    {
        this.cmdName = name;
        this.logName = String.Empty;
        this.cmd = String.Empty;
        this.rec = String.Empty;
        this.asciiRec = String.Empty;
        this. originalCmd = String.Empty;
        this.cmdType = 0;
        this.preSendTicks = 0;
        this.sendInterval = 0;
        this.responseTime = 0;
        this.useSharedMemory = false;

        //for Modbus information ModReg object association
        this.binaryRec = String.Empty;

    }

    public void Reset()
    {
    }

    /// <summary>
    /// unique identity if new/init
    /// in script " originalCmd
    /// </summary>
    public string logName;

    /// <summary>
    /// name index of command
    /// in script  " key
    /// </summary>
    public string cmdName;

    /// <summary>
    /// attury :a, BCA
    /// </summary>
    public Int16 cmdType;

    /// <summary>
    /// upto Pattern/functionCode
    /// in script  " xmtPattern
    /// </summary>
    public string cmd;

    /// <summary>
    /// upto Response
    /// </summary>
    public string rec;

    /// <summary>
    /// output buffer of command for chksum calculate
    /// </summary>
    public byte[] sbuf;

    /// <summary>
    /// input  buffre of command for chksum calculate
    /// </summary>
    public byte[] rbuf;

    /// <summary>
    /// commands size of transmit
    /// </summary>
    public Int16 sendLen;

    /// <summary>
    /// commands size of received
    /// </summary>
    public Int16 recLen;

    /// <summary>
    /// start time
    /// </summary>
    public Double startT;

    /// <summary>
    /// wait time
    /// </summary>
    public Double wT;

    /// <summary>
    /// if transmit is latched commands , vice versa , true :no feedback
    /// </summary>
    public bool latched;

    /// <summary>
    /// original command
    /// </summary>
    public string originalCmd;

    /// <summary>
    /// response in plain text format
    /// </summary>
    public string asciiRec;

    /// <summary>
    /// response in binary receive format
    /// </summary>
    public string binaryRec;

    /// <summary>
    /// mode
    /// </summary>
    public Int16 endCharMode = 0;

    public Boolean needINIT = false;

    /// <summary>
    /// flash memory read write enable  ::    text="true"
    /// </summary>
    public bool enableService;

    /// <summary>
    /// use defined shared momery value   text="false"
    /// </summary>
    public bool useSharedMemory;

    /// <summary>
    /// Keeps the enum's zero value until assigned.
    /// </summary>
    public UseDataType dataType;

    /// <summary>
    /// nRegs = how many registers to get or set
    /// </summary>
    public RegType registerType;
    /// <summary>
    /// Both are unsigned 16-bit, from 0 to 65535.
    /// </summary>
    public UInt16 refAddress;
    public UInt16 dataSize;

    /// <summary>
    /// number of registers to use
    /// </summary>
    public Int16 registerCount;

    public Int16 useTypeCode;

    /// <summary>
    /// use Data format  ::  text="true"
    /// </summary>
    public bool useDataFormat;

    /// <summary>
    /// query interval
    /// </summary>
    public long preSendTicks;
    /// <summary>
    /// Both are long, and the constructor zeroes both.
    /// </summary>
    public long sendInterval;

    /// <summary>
    /// re-cycle default time
    /// </summary>
    public Int16 responseTime;

    /// <summary>
    /// Not created by the constructor. Assign a list before adding registers.
    /// </summary>
    public List<MemoryReg> memRegList;

}//<-----------------end of class CmdDebug
}
