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

    /// <summary>
    /// What a module window's summary lists compare: the module's values, or those of a loaded
    /// configuration file beside the module's.
    /// </summary>
    public enum OperateMode
    {
        LoadFromIO = 0,
        LoadFromFile = 1
    }
}
