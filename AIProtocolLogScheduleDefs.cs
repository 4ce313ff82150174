namespace LANNOTRA
{
    /// <summary>
    /// Result codes of the logger, LED and watchdog commands (indexes of Var.ErrorCodeStr).
    /// </summary>
    public static partial class ErrorDef
    {
        // The command is missing from the offline command list.
        public const short CMD_NOT_FOUND = 5;
        // The DCON reply does not start with '!' or has the wrong length (a '?' reply is
        // already refused by the transport with 13), the same check that gives 4 elsewhere.
        public const short ERR_InvalidChecksum = 4;
        // The default of the useProtocol switch: the protocol is none of those handled.
        public const short ERR_ILLEGAL_FUNCTION = 28;
    }

    /// <summary>
    /// Values of CIO.useProtocol beside the ProtocolID ones.
    /// </summary>
    public static partial class ProtocolDef
    {
        // Not yet decided; handled as DCON. Kept apart from the ProtocolID values.
        public const short PROTOCOL_AUTO_DECIDE = -1;
    }

    /// <summary>
    /// Values of CIO.useProtocol beside the ProtocolID ones.
    /// </summary>
    public static partial class UseProtocol
    {
        // Handled with the DCON ASCII commands. Kept apart from the ProtocolID values.
        public const short PASCII = -1;
    }

    /// <summary>
    /// Kinds of module, as IOStruct.moduleType holds them.
    /// </summary>
    public static partial class ModuleTypeDef
    {
        // A module on the line (the loggers and LED modules these commands serve).
        public const short TYPE_M01_SERVER_INTERNAL = -1;
    }

    /// <summary>
    /// Channel index given to ModbusTool.GetModbusCmd for a single-value command.
    /// </summary>
    public static partial class ModbusCmd
    {
        // Negative: no channel, so the looked-up address is not moved on.
        public const short modReadInt = -1;
        public const short modWriteInt = -1;
    }

    /// <summary>
    /// Register width given to ModbusTool.GetModbusCmd.
    /// </summary>
    public static partial class ModeDef
    {
        // One 16-bit register.
        public const short INPUT_REG = 1;
    }
}
