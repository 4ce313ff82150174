using System;
using System.IO.Ports;

namespace LANNOTRA
{
public class ClientInterface : System.Collections.CollectionBase
{
    
    /// <summary>
    /// Returns the new count, not the index of the added module.
    /// </summary>
    public int Add(CIO pI)
    {
        base.List.Add(pI);
        return base.Count;
    }

    /// <summary>
    /// An index at or past the end returns -1. A negative index still throws.
    /// </summary>
    public int RemoveAt(int index)
    {
        if (index >= Count)
            return -1;
        base.List.RemoveAt(index);
        return Count;
    }

    public CIO this[int index]
    {
        get
        {
            return ((CIO)List[index]);
        }
        set
        {
            List[index] = value;
        }

    }



    public short interfaceType;
    // When interfaceType == (Int16)InterfaceType.COMPORT 0 , 1 , 2 , N . IndexIn ex:COM1,COM2,COM3,COM_n will be use
    // When interfaceType == (Int16)InterfaceType.TCP portIndex is always = 0
    public int portIndex;
    /// <summary>
    /// Starts false.
    /// </summary>
    public bool connectedState;
    public SerialPort _IOPort;

    /// <summary>
    /// Host buadRate for I/O Modules
    /// </summary>
    public int currentBaudRate = 115200;

    /// <summary>
    /// Host data Bits for I/O Modules
    /// </summary>
    public byte currentDataBit = 8;

    /// <summary>
    /// Host parity for I/O Modules
    /// </summary>
    public byte currentParity = (byte)Parity.None;

    /// <summary>
    /// Host stopBit for I/O Modules
    /// </summary>
    public byte currentStopBit = (byte)StopBits.One;

    /// <summary>
    /// Para Of Site comport config for I/O Module
    /// </summary>
    public SearchComportOption sOption = new SearchComportOption();

    /// <summary>
    /// The serial port is kept only for interface types below UDP. For UDP and above, _IOPort stays
    /// null and serial is ignored. portIndex is stored for every type.
    /// </summary>
    public ClientInterface(short intface , int portNo , SerialPort serial)
    {
        interfaceType = intface;
        if (intface < (short)InterfaceType.UDP)
        {
            _IOPort = serial;
        }
        portIndex = portNo;

    }
}
}
