namespace LANNOTRA
{
    /// <summary>
    /// Result codes of the RU-87P carrier and VW commands, by their index in Var.ErrorCodeStr.
    /// </summary>
    public enum Error : short
    {
        /// <summary>
        /// The command is not supported with this protocol (the Ethernet modes).
        /// </summary>
        ERR_IO_STATUS = 3,
        /// <summary>
        /// The offline command table has no entry for the command, or it could not be set.
        /// </summary>
        ERR_FEEDBACK_CALCULATE = 5,
        /// <summary>
        /// The reply did not begin with '!', or its length field does not match its payload.
        /// </summary>
        ERR_RETURN_COMMAND = 6,
        /// <summary>
        /// The module is not CIO.ModuleType.RU_87 (it is a slot module or an 8K or 87K card).
        /// </summary>
        ERR_CMD_TYPE = 9,
        /// <summary>
        /// The checksum carried in the reply does not match its payload.
        /// </summary>
        ERR_CHECKSUM_CALCULATE = 17
    }

    /// <summary>
    /// Card types of an RU-87P carrier slot, chosen by the type argument of GetETConfig.
    /// </summary>
    public enum RU87SlotType : short
    {
        SLOT_RU87PM = 0,
        SLOT_RU87PL = 1,
        SLOT_RU87PG = 2
    }

    public static partial class Var
    {
        /// <summary>
        /// Values of CIO.slotLocate: MAIN_SLOT and above mean the module sits in a rack slot.
        /// </summary>
        public enum SlotIndex
        {
            MAIN_SLOT = 0
        }
    }

    public static partial class Protocol
    {
        /// <summary>
        /// Values of CIO.useProtocol for an RU-87P carrier. They share the field with ProtocolID,
        /// which also indexes Var.protocolStr, so they stay 0 to 3. LANNOTRA_RU87P2R is DCON (0),
        /// so a carrier talking DCON takes the DCON path. The serial modes sit below
        /// LANNOTRA_RU87P2RNET_NORMAL_MODE, which the code tests with "useProtocol &lt; NET" to
        /// pick the serial path; the two Ethernet modes are that value and above, and all four
        /// differ so the case labels of one switch do not collide.
        /// </summary>
        public enum FirmUseProtocol : short
        {
            LANNOTRA_RU87P2R = (short)ProtocolID.DCON,
            LANNOTRA_RU87P2R8K_NORMAL_MODE = 1,
            LANNOTRA_RU87P2RNET_NORMAL_MODE = 2,
            LANNOTRA_RU87P2RNET2_NORMAL_MODE = 3
        }
    }
}
