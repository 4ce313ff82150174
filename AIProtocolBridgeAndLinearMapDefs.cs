using System;

namespace LANNOTRA
{
    /// <summary>
    /// Command names and result codes of the analog-input setup helpers (codes index Var.ErrorCodeStr).
    /// </summary>
    public static partial class Define
    {
        /// <summary>
        /// Command name of the I-7016 dual-channel setting.
        /// </summary>
        public const string CN_7016_DUAL_CHANNEL = "7016_DUAL_CHANNEL";

        /// <summary>
        /// Command name of the I-7016 user-defined excitation (AO) value.
        /// </summary>
        public const string CN_7016_EXCITATION_AO = "7016_EXCITATION_AO";

        /// <summary>
        /// Command name of a channel's linear map, after the CHStr prefix: "CH2_LINEAR_MAP_CONFIG".
        /// </summary>
        public const string CN_LINEAR_MAP_CONFIG = "LINEAR_MAP_CONFIG";

        /// <summary>
        /// The offline command list has no entry for the command (Offline Command Not Found).
        /// </summary>
        public const Int16 Err_HasNoOfflineCmd = 5;

        /// <summary>
        /// The reply does not start with '!' (Invalid Response).
        /// </summary>
        public const Int16 Err_InvalidActionResponse = 6;

        /// <summary>
        /// CIO.useProtocol is none the helper handles (Unknown Protocol).
        /// </summary>
        public const Int16 Err_InvalidProtocol = 28;

        /// <summary>
        /// Range code outside 0 to 22, or source low above source high (Invalid Parameter).
        /// </summary>
        public const Int16 Err_InvalidRangeCode = 2;

        /// <summary>
        /// A positive linear-map target of 19999 or more (Value Out Of Range).
        /// </summary>
        public const Int16 Err_InvalidConvertPoint_Big = 10;

        /// <summary>
        /// A negative linear-map target of -19999 or less (Value Out Of Range).
        /// </summary>
        public const Int16 Err_InvalidConvertPoint_Small = 10;
    }

    /// <summary>
    /// Protocol and module-type names the analog-input setup helpers compare against.
    /// </summary>
    public static partial class Standard
    {
        /// <summary>
        /// The DCON case beside plain DCON (0): protocol not yet decided (auto), which takes the DCON path too.
        /// </summary>
        public const Int16 protDCON = -1;

        /// <summary>
        /// IOStruct.moduleType of an I-7000 module on the line.
        /// </summary>
        public const Int16 DeviceI7000 = -1;
    }

    /// <summary>
    /// Modbus function codes of the fallback requests.
    /// </summary>
    public static partial class ModCmdConst
    {
        /// <summary>
        /// Read coils (function 1).
        /// </summary>
        public const byte FC_READ_COILS = 1;

        /// <summary>
        /// Read holding registers (function 3).
        /// </summary>
        public const byte FC_READ_HOLDINGREGS = 3;
    }

    public static partial class Var
    {
        /// <summary>
        /// First four characters of an I-7014 module ID.
        /// </summary>
        public const string Module7014 = "7014";

        /// <summary>
        /// First four characters of an I-7016 module ID.
        /// </summary>
        public const string Module7016 = "7016";

        /// <summary>
        /// Module ID of the I-87016.
        /// </summary>
        public const string Module87016 = "87016";

        /// <summary>
        /// HiLo value of a low alarm, the index of "LOW_" in HiLoStr.
        /// </summary>
        public const short LOW_ALARM = (short)alarmHiLo.Low;

        /// <summary>
        /// useProtocol not yet decided (auto); handled like DCON, below every Modbus code.
        /// </summary>
        public const short COM_AUTO = -1;

        /// <summary>
        /// IOStruct.moduleType of an analog-input module on the line, addressed without a slot.
        /// </summary>
        public const short ANALOG_INPUT = -1;

        /// <summary>
        /// The offline command list has no entry for the setting (Offline Command Not Found).
        /// </summary>
        public const short READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE = 5;

        /// <summary>
        /// The reply does not start with '!' (Response Format Error).
        /// </summary>
        public const short RESPONSE_FORMAT_WRONG = 4;

        /// <summary>
        /// useProtocol is neither DCON nor Modbus (Unknown Protocol).
        /// </summary>
        public const short COMMUNICATION_TYPE_FORMAT_ERROR = 28;

        /// <summary>
        /// Modbus function 5, write single coil.
        /// </summary>
        public const UInt16 MOD_WRITE_COIL_SINGLE = 5;

        /// <summary>
        /// Modbus function 6, write single register.
        /// </summary>
        public const UInt16 MOD_WRITE_SINGLE = 6;
    }

    public static partial class ModFun
    {
        /// <summary>
        /// Reads a 32-bit value from two registers, low word first as the PWM fallbacks read it.
        /// </summary>
        public static short modReadLong(CIO io, ref CmdDebug p, UInt16 funCode, UInt16 address, ref UInt32 value)
        {
            return modReadLong(io, ref p, funCode, address, ref value, false);
        }

        /// <summary>
        /// Writes a 32-bit value into two registers, low word first as the PWM fallbacks write it.
        /// </summary>
        public static short modWriteLong(CIO io, ref CmdDebug p, UInt16 address, UInt32 value)
        {
            return modWriteLong(io, ref p, address, value, false);
        }
    }
}
