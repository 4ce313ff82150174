using System;
using System.Collections.Generic;

namespace LANNOTRA
{
public class SearchComportOption
{
    /// <summary>
    /// Serial port number
    /// </summary>
    public Int16 portNumber;

    /// <summary>
    /// Active
    /// </summary>
    public Boolean activated;

    /// <summary>
    /// DCON Search start point of IO module
    /// </summary>
    public Int16 startAddress;

    /// <summary>
    /// DCON Search end point of IO module
    /// </summary>
    public Int16 endAddress;

    /// <summary>
    /// Response timeout for Comport
    /// </summary>
    public Int16 useTimeout;

    /// <summary>
    /// no CheckSum
    /// </summary>
    public Boolean noChecksum;

    /// <summary>
    /// use CheckSum
    /// </summary>
    public Boolean needChecksum;

    /// <summary>
    /// DCON;
    /// </summary>
    public Boolean useDCON;

    /// <summary>
    /// RTU;
    /// </summary>
    public Boolean useRTU;

    /// <summary>
    /// ASCII;
    /// </summary>
    public Boolean useASCII;

    /// <summary>
    /// No Parity N81;
    /// </summary>
    public Boolean useN81;

    /// <summary>
    /// No Parity N82;
    /// </summary>
    public Boolean useN82;

    /// <summary>
    /// Parity E71;
    /// </summary>
    public Boolean useEven;

    /// <summary>
    /// Parity O71;
    /// </summary>
    public Boolean useOdd;

    public List< Int16>  baudrate = new List<Int16>();

    /// <summary>
    /// recovery to RU mode
    /// </summary>
    public Boolean needRUAddrMode;

    /// <summary>
    /// use xml file to config ioModule
    /// </summary>
    public Boolean needLoadIOConfig;

    /// <summary>
    /// The defaults are port 1, inactive, addresses 0 through 255, timeout 300, DCON without
    /// checksum, and N81. noChecksum and needChecksum are separate flags, and this class does not
    /// keep them opposite.
    /// </summary>
    public SearchComportOption()
    {
        this.activated = false;
        this.portNumber = 1;
        this.startAddress = 0;
        this.endAddress = 255;
        this.useTimeout = 300;
        this.noChecksum = true;
        this.needChecksum = false;
        this.useDCON = true;
        this.useRTU = false;
        this.useASCII = false;

        this.useN81 = true;
        this.useN82 = false;
        this.useEven = false;
        this.useOdd = false;
        // Each instance gets its own list, starting with 10 and then 6.
        this.baudrate.Add(10);
        this.baudrate.Add(6);
        this.needRUAddrMode = false;
        this.needLoadIOConfig = false;

    }
}
}
