namespace LANNOTRA
{
    public partial class CmdDebug
    {
        /// <summary>
        /// cmdType of a configuration write (see Var.dType).
        /// </summary>
        public const short TYPE_SETUP = (short)Var.dType.analog_set;

        /// <summary>
        /// cmdType values of analog output commands: reads log as GET_, writes as SET_.
        /// </summary>
        public enum DebugCmdType : sbyte
        {
            DEBUG_CMD_AO_SET = 11,
            DEBUG_CMD_AO_GET = 10,
            DEBUG_CMD_AO_CONFIG_SET = 11,
            DEBUG_CMD_AO_CONFIG_GET = 10
        }
    }
}
