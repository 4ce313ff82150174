namespace LANNOTRA
{
    /// <summary>
    /// Result codes, protocol, module type, channel and alarm values of the DL/CL sensor module commands.
    /// </summary>
    public static class PubConst
    {
        /// <summary>
        /// Values of CIO.useProtocol that ProtocolID does not name; they sort below Modbus_RTU with DCON.
        /// </summary>
        public enum eProtocolType : short
        {
            NORMAL_ASCII = -1
        }

        /// <summary>
        /// IOStruct.moduleType of the DL/CL sensor modules: a module on the line.
        /// </summary>
        public const short MODULE_TYPE_AI = -1;

        /// <summary>
        /// Offline command list has no entry for the command (Var.ErrorCodeStr[5]).
        /// </summary>
        public const short RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND = 5;

        /// <summary>
        /// Reply does not start with '!' (Var.ErrorCodeStr[6]).
        /// </summary>
        public const short RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT = 6;

        /// <summary>
        /// CIO.useProtocol is none of the known protocols (Var.ErrorCodeStr[28]).
        /// </summary>
        public const short RET_INVALID_PROTOCOL = 28;

        /// <summary>
        /// Channel indexes, counted from 0: MODULE_CHANNEL_1 is chIndex 0.
        /// </summary>
        public const short MODULE_CHANNEL_1 = 0;
        public const short MODULE_CHANNEL_2 = 1;
        public const short MODULE_CHANNEL_3 = 2;
        public const short MODULE_CHANNEL_4 = 3;
        public const short MODULE_CHANNEL_5 = 4;
        public const short MODULE_CHANNEL_6 = 5;
        public const short MODULE_CHANNEL_7 = 6;
        public const short MODULE_CHANNEL_8 = 7;
        public const short MODULE_CHANNEL_9 = 8;

        /// <summary>
        /// HiLo of an alarm limit, as Var.alarmHiLo and Var.HiLoStr index it.
        /// </summary>
        public const short ALARM_LOW = 0;
        public const short ALARM_HI = 1;
    }

    /// <summary>
    /// Sizes of the DL/CL sensor module commands.
    /// </summary>
    public static class MyConst
    {
        /// <summary>
        /// Channels one hex digit of a DCON channel field can address.
        /// </summary>
        public const int MAX_CHANNEL_COUNT = 16;
    }

    /// <summary>
    /// Type codes (CIO.TT) that change a module's commands.
    /// </summary>
    public static class TermList
    {
        /// <summary>
        /// TT of a 7080 in 7081 mode (0x51, also written 81).
        /// </summary>
        public const short t_7081 = 0x51;
    }

    public static partial class Var
    {
        /// <summary>
        /// Values of CIO.useProtocol that ProtocolID does not name.
        /// </summary>
        public enum CMDMODE : short
        {
            AUTO = -1
        }

        /// <summary>
        /// Result codes, by their index in ErrorCodeStr.
        /// </summary>
        public enum ERRCODE : short
        {
            INVALID_COMMAND = 5,
            INVALID_PROTOCOL = 28
        }
    }
}
