namespace LANNOTRA
{
    /// <summary>
    /// Result codes the linear-map and alarm-limit commands return, by their Var.ErrorCodeStr index.
    /// </summary>
    public static class ERROR
    {
        public const short NotSupported = 3;
        public const short OfflineEmpty = 5;
        public const short CommandFail = 13;
        public const short Other = 16;
    }

    /// <summary>
    /// Result codes the user-defined type and buzzer commands return, by their Var.ErrorCodeStr index.
    /// </summary>
    public static class Res
    {
        public const short NOT_SUPPORTED = 3;
        public const short CMD_NOT_EXIST = 5;
        public const short INVALID_RESPONSE = 6;
    }

    /// <summary>
    /// CIO.useProtocol value for a connection whose protocol is not decided yet.
    /// </summary>
    public static class ConnectType
    {
        public const short NULL = -1;
    }

    /// <summary>
    /// CIO.useProtocol values with no ProtocolID: undecided, and UDP.
    /// </summary>
    public static class ProtocolType
    {
        public const short None = -1;
        public const short UDP = 4;
    }

    /// <summary>
    /// Alarm limit selector values, as in Var.alarmHiLo.
    /// </summary>
    public static class AI_HighLow
    {
        public const short Low = (short)Var.alarmHiLo.Low;
    }
}
