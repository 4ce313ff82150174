/*
 * Declares the shared vocabulary for module configuration: enums for configuration stage, error
 * codes and severity, module and connection kinds, data and Modbus register types, plus plain
 * value structs that carry per-channel settings and command patterns. Nothing here has behavior;
 * the types only fix the numeric values and field layouts that other code stores and compares.
 */
using System;

namespace LANNOTRA
{
    public enum ConfigGrade
    {
        /// <summary>
        /// The only negative grade; every other grade is 0 or higher.
        /// </summary>
        pollingOK = (-1),
        normalConfigOK = 0,
        normalConfigError = 1,
        communicationConfigOK = 2,
        communicationConfigError = 3,
        pollingError = 4,
        possibleInitConfig = 5,

        // 定義只配置一次之代碼------------------------------------------------
        zbConfig = 6,
        initOpenDetect = 7,
        detectHardwareConfig = 8
    }


    public enum ErrorCode
    {
        NoError = 0,
        FunctionError = 1,
        PortError = 2,
        BaudRateError = 3,
        DataError = 4,
        StopError = 5,
        ParityError = 6,
        CheckSumError = 7,
        ComPortNotOpen = 8,
        SendThreadCreateError = 9,
        SendCmdError = 10,
        ReadComStatusError = 11,
        ResultStrCheckError = 12,
        CmdError = 13,
        /// <summary>
        /// Numbering skips 14 and 16, so casting those integers gives a value with no named member.
        /// </summary>
        TimeOut = 15,
        ModuleIdError = 17,
        AdChannelError = 18,
        UnderInputRange = 19,
        ExceedInputRange = 20,
        InvalidateCounterNo = 21,
        InvalidateCounterValue = 22,
        InvalidateGateMode = 23,
        InvalidateChannelNo = 24
    }

    /// <summary>
    /// NoError is implicitly 0, so a default ErrorGrade means no error.
    /// </summary>
    public enum ErrorGrade { NoError, Warnning, Critical };


    /// <summary>
    /// Kinds of module, as IOStruct.moduleType holds them: -1 a module on the line (DCON or
    /// Modbus), 1 an 8K card. SlotIO is the I/O of the sensor modules, whose
    /// commands carry no slot: a module on the line too.
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// Five names share -1, and .NET does not guarantee which of them Enum.ToString returns for
        /// that value, so compare values rather than names.
        /// </summary>
        normalIO = (-1),
        i8K = 1,
        DCON = -1,
        DCONIO = -1,
        I7000 = -1,
        SlotIO = -1
    }

    /// <summary>
    /// Backed by short, so the value fits 16-bit storage.
    /// </summary>
    public enum InterfaceType : short
    {
        COMPORT = 0,
        TCP = 1,
        UDP = 2
    }

    public enum UseDataType
    {
        /// <summary>
        /// Starts at 1, so default(UseDataType) is 0, which names no member.
        /// </summary>
        typeByte = 1,
        typeInt = 2,
        typeLong = 3,
        typeFloat = 4
    };

    public enum RegType
    {
        /// <summary>
        /// _COIL and _DISCRET take implicit 0 and 1, while _INPUT is 4 and _HOLD is 3, so numeric
        /// order differs from declaration order.
        /// </summary>
        _COIL,
        _DISCRET,
        _INPUT = 4,
        _HOLD = 3
    };


    public struct pBarStruct
    {
        public int maxVal;
        public int val;
        public string statusStr;
    }


    public struct patternStruc
    {
        public string title;
        public string cmd;
        public string rec;
        public bool flag;
    }


    /// <summary>
    /// Value type: a default instance has ChEnable false, numeric fields 0 and TypeDesc null, and
    /// assignment copies every field.
    /// </summary>
    public struct AIChPattern
    {
        public bool ChEnable;
        public short TypeCode;
        public string TypeDesc;
        public short HexBytes;
        public short DataFormat;
        public short ModbusEngineerScale;
    }

    public struct PIChPattern
    {
        public bool ChEnable;
        public short TypeCode;
        public string TypeDesc;
        public short CounterBits;
        public bool UseHexFormat;
        public short HexBytes;
    }

    public struct AOChPattern
    {
        public short TypeCode;    
        public short SlewRate;    
        public string TypeDesc;   
        public string SlewDesc;
        public short ModbusEngineerScale;
        public short DataFormat;
        /// <summary>
        /// Both float and int forms of the power-on and safe values are kept; nothing here ties one
        /// form to the other, so code must set whichever pair it reads.
        /// </summary>
        public float fPowerOnValue;
        public float fSafeValue;
        public int hPowerOnValue;
        public int hSafeValue;
    }

    public struct DOPattern
    {
        public uint PowerOnValue;
        public uint SafeValue;
    }

    public struct AI_AlarmStruc
    {
        public String alarmMode;
        public float alarmLimit;
        public short alarmDOCh;
    }
}
