namespace LANNOTRA
{
    /// <summary>
    /// Values of CIO.useProtocol.
    /// </summary>
    public enum ProtocolID : short
    {
        DCON = 0,
        Modbus_RTU = 1,
        Modbus_TCP = 2,
        Modbus_ASCII = 3
    }

    /// <summary>
    /// Values of CmdDebug.cmdType, by the prefix the transport gives a command's log name.
    /// </summary>
    public enum DebugType : short
    {
        cmReadDataReg = -1,
        cmGetData = 0,
        cmSetData = 1,
        cmOutputData = 2,
        cmGetConfig = 10,
        cmSetConfig = 11,
        cmClearData = 20
    }
}
