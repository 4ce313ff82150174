/*
 * Fills a CIO object's command lists for one I/O module model. A switch on io.module.ID appends
 * display titles to dconTitleList, command strings to dconCmdList and, in many blocks, reply
 * strings to dconRecList. Some blocks add or drop entries depending on the module's channel counts
 * (aiCh, aoCh, diCh, doCh), on the first two characters of the ID, or on the number ToFirmware
 * returns for io.module.Firmware. Commands are typed with fixed address digits. After the switch,
 * characters 1 and 2 of each command except "~**" are overwritten with io.netAddress in hex, so
 * io.module and io.netAddress must be set before the call.
 */
using System.Collections.Generic;
using System.IO.Ports;


namespace LANNOTRA
{
    public static partial class DCONDatabase
    {
		/// <summary>
		/// Returns true when io.module.ID names a model handled below, and false otherwise, in
		/// which case all three lists are left empty. Because io is passed by ref, the new lists
		/// and the flag assigned here are what the caller's variable holds afterwards. The lists
		/// are rebuilt from scratch on each call. Calling again after io.netAddress changes
		/// therefore produces commands for the new address rather than appending a second,
		/// differently addressed copy to the old entries.
		/// </summary>
		public static bool LoadDCONCmd(ref CIO io, bool needNotify) 
		{
			// Cleared before the switch so that an unmatched ID returns false and skips the
			// address rewrite at the end. Such an ID reaches the default section, which sets
			// nothing. Each matched block sets the flag back to true as its last step, after all
			// of its entries have been appended.
			io.hasDCONCmdList = false;
			// New lists replace whatever io held before, so nothing from an earlier call survives.
			// Code that kept a reference to an older list keeps seeing the older contents, because
			// those list objects are replaced rather than cleared. This command list is the only
			// one the address rewrite after the switch modifies.
			io.dconCmdList = new List<string>();
			// Titles are appended just before their command throughout the blocks. A title and the
			// command added with it therefore share a position as long as both lists grow by one
			// each time. Callers that show a title and send the command at the same index depend
			// on that pairing.
			io.dconTitleList = new List<string>();
			// Reply strings are stored exactly as typed, including their leading address digits
			// such as "!00" or "!01". The rewrite after the switch does not touch this list.
			// Blocks for several models add no replies at all, so for those IDs this list stays
			// empty after the call.
			io.dconRecList = new List<string>();

			// C# compares string cases exactly and case-sensitively, so "87017r" or an ID with
			// surrounding spaces falls to the default section, and so does a null ID. Several
			// sections share one block by stacking case labels; some of those blocks inspect the
			// ID again, or the module's channel counts, to tell the variants apart.
			switch (io.module.ID)
			{
                #region 87002
                // Block for ID "87002". Like the other blocks, it writes commands with "00" in the
                // two address positions. The loop after the switch swaps those characters for
                // io.netAddress, so "$00M" is sent as "$1AM" for address 0x1A. The reply strings
                // here keep "00" or "01" as written, whatever the address.
                case "87002":
					{
						// Each block starts with the name, firmware and configuration queries in
						// this order, followed by the configuration setter; many then add protocol
						// get and set. The reply stored for the name query is the same text
						// whatever address the module has, because only commands are rewritten.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007002");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						// The reply is added before the command here, which changes nothing. Each
						// list is ordered only by its own Add calls, so the firmware command still
						// follows the name command in dconCmdList and its reply still follows the
						// name reply in dconRecList.
						io.dconRecList.Add("!00A1.3");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						// Only characters 1 and 2 of this string are replaced later. For address 5
						// it is sent as "%0500000600", and the remaining eight characters go out
						// exactly as typed here. Changing the payload therefore means editing this
						// literal, not the rewrite loop.
						io.dconCmdList.Add("%0000000600");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Channel enable setter and getter. The setter's payload follows the
						// address and the "5" sub-command, so "$0050F" with address 0x21 is sent
						// as "$2150F". The getter "$006" carries no payload and becomes "$216" for
						// the same address.
						io.dconCmdList.Add("$0050F");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!010F");

						io.dconTitleList.Add("READ_CH0_AI");
						// Per-channel analog reads for channels 0 to 3. The channel digit comes
						// right after the address, so "#003" with address 7 is sent as "#073".
						// Each read stores the same reply text, which does not change with the
						// channel.
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">+00.000");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">+00.000");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">+00.000");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">+00.000");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter for each of the four channels, alternating set
						// then get. The setter carries "C<channel>R<code>" after the "7"
						// sub-command. With address 0x10, "$007C0R08" is sent as "$107C0R08", the
						// range code being left as typed. Getters send only "8C<channel>" after
						// the address.
						io.dconCmdList.Add("$007C0R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R08");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R08");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R08");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R08");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_HIGH_ALARM_LIMIT");
						// Four entries per channel: set high, get high, set low, get low. The
						// channel selector is the trailing "C<n>" in setters and getters alike.
						// The limit text between "HI" or "LO" and the selector is sent verbatim,
						// so "@00HI+10.000C0" becomes "@05HI+10.000C0" for address 5.
						io.dconCmdList.Add("@00HI+10.000C0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC0");
						io.dconRecList.Add("!01+10.000");

						io.dconTitleList.Add("SET_CH0_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC0");
						io.dconRecList.Add("!01-10.000");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00HI+10.000C1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC1");
						io.dconRecList.Add("!01+10.000");

						io.dconTitleList.Add("SET_CH1_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC1");
						io.dconRecList.Add("!01-10.000");

						//***********************************//
						io.dconTitleList.Add("SET_CH2_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00HI+10.000C2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC2");
						io.dconRecList.Add("!01+10.000");

						io.dconTitleList.Add("SET_CH2_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC2");
						io.dconRecList.Add("!01-10.000");

						//***********************************//
						io.dconTitleList.Add("SET_CH3_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00HI+10.000C3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC3");
						io.dconRecList.Add("!01+10.000");

						io.dconTitleList.Add("SET_CH3_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC3");
						io.dconRecList.Add("!01-10.000");

						//***********************************//
						io.dconTitleList.Add("SET_DISABLE_AI_ALARM");
						// Alarm disable and enable apply to the module as a whole here; neither
						// command carries a channel selector, unlike the per-channel limit and
						// latch entries around them.
						io.dconCmdList.Add("@00DA");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_ENABLE_AI_ALARM_MODE");
						io.dconCmdList.Add("@00EAL");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
						// Latch clears are listed high first for channels 0 to 3, then low for the
						// same four channels, eight entries in all. The channel is the trailing
						// "C<n>", and the letter before it, H or L, picks the latch.
						io.dconCmdList.Add("@00CHC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH2_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH3_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH2_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH3_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC3");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
						// DIO status read, followed by the DI reverse setter and getter. The
						// setter differs from the getter only by its two trailing characters, so
						// "~00D00" and "~00D" become "~07D00" and "~07D" for address 7.
						io.dconCmdList.Add("@00DI");
						io.dconRecList.Add("!0000000");

						io.dconTitleList.Add("SET_DI_REVERSE");
						io.dconCmdList.Add("~00D00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_DI_REVERSE");
						io.dconCmdList.Add("~00D");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
						// Counter entries come in clear and read pairs per channel and run from
						// CH0 through CH4, one more channel than the analog reads above. The clear
						// uses "CE" and the read "RE", each followed by "C<n>".
						io.dconCmdList.Add("@00CEC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH0_DI_COUNTER");
						io.dconCmdList.Add("@00REC0");
						io.dconRecList.Add("!0000000");

						io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
						io.dconCmdList.Add("@00CEC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH1_DI_COUNTER");
						io.dconCmdList.Add("@00REC1");
						io.dconRecList.Add("!0000000");

						io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
						io.dconCmdList.Add("@00CEC2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH2_DI_COUNTER");
						io.dconCmdList.Add("@00REC2");
						io.dconRecList.Add("!0000000");

						io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
						io.dconCmdList.Add("@00CEC3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH3_DI_COUNTER");
						io.dconCmdList.Add("@00REC3");
						io.dconRecList.Add("!0000000");

						io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
						io.dconCmdList.Add("@00CEC4");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH4_DI_COUNTER");
						io.dconCmdList.Add("@00REC4");
						io.dconRecList.Add("!0000000");

						//***********************************//
						io.dconTitleList.Add("READ_DI_HIGH_LATCH");
						// Latch reads select one kind with a trailing 1 and the other with a
						// trailing 0 after "L"; CLEAR_DI_LATCH follows them as a single command
						// with no channel or latch selector.
						io.dconCmdList.Add("$00L1");
						io.dconRecList.Add("!000000");

						io.dconTitleList.Add("READ_DI_LOW_LATCH");
						io.dconCmdList.Add("$00L0");
						io.dconRecList.Add("!0F1F00");

						io.dconTitleList.Add("CLEAR_DI_LATCH");
						io.dconCmdList.Add("$00C");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("READ_ALARM_DO_ON");
						// Alarm DO state read, direct DO output, then the DO power-on safe value
						// setter and getter. The safe value setter is the getter's "~004" prefix
						// with "5" in place of "4" plus a four-digit payload.
						io.dconCmdList.Add("@00RAO");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("OUTPUT_MFDO");
						io.dconCmdList.Add("@00DO00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~0050000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~004");
						io.dconRecList.Add("!010000");
						//***********************************//
						io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
						// Watchdog entries in the order get timer, set timer, read status, clear
						// flag, host OK. The same five command strings appear in several later
						// blocks, sometimes under other titles, and each is addressed by the
						// rewrite like any other command except "~**".
						io.dconCmdList.Add("~002");
						io.dconRecList.Add("!00FA");

						io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~0030FA");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");
						io.dconRecList.Add("!0000");

						io.dconTitleList.Add("CLEAR_WDT_FLAG");
						io.dconCmdList.Add("~001");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("HOST_OK");
						// "~**" is the one command the rewrite loop skips, matched by exact string
						// comparison. Were it rewritten, its "**" would be replaced by the address
						// digits. It is therefore sent unchanged whatever io.netAddress is. Its
						// stored reply is an empty string.
						io.dconCmdList.Add("~**");
						io.dconRecList.Add("");

						//***********************************//
						if (io.module.ID == "7002")
						{
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD00");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
							io.dconRecList.Add("!0100");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87004
                // Block for ID "87004", built around sensors on four ports. Sensor reads take a
                // two-hex-digit index after the address, so CH10 is "#0000A" and CH16 is "#00010".
                // With address 3 the latter is sent as "#03010", the index digits staying as
                // typed.
                case "87004":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007004");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00A1.7");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001400600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("SET_Scan Sensor 0");
						// Scan commands for ports 0 to 3, selected by the final digit after "RS".
						// They all store the same reply text.
						io.dconCmdList.Add("@00RS0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_Scan Sensor 1");
						io.dconCmdList.Add("@00RS1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_Scan Sensor 2");
						io.dconCmdList.Add("@00RS2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_Scan Sensor 3");
						io.dconCmdList.Add("@00RS3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH0_SENSOR_AI");
						io.dconCmdList.Add("#00000");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH1_SENSOR_AI");
						io.dconCmdList.Add("#00001");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH2_SENSOR_AI");
						io.dconCmdList.Add("#00002");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH3_SENSOR_AI");
						io.dconCmdList.Add("#00003");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH4_SENSOR_AI");
						io.dconCmdList.Add("#00004");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH5_SENSOR_AI");
						io.dconCmdList.Add("#00005");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH6_SENSOR_AI");
						io.dconCmdList.Add("#00006");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH7_SENSOR_AI");
						io.dconCmdList.Add("#00007");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH8_SENSOR_AI");
						io.dconCmdList.Add("#00008");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH9_SENSOR_AI");
						io.dconCmdList.Add("#00009");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH10_SENSOR_AI");
						io.dconCmdList.Add("#0000A");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH11_SENSOR_AI");
						io.dconCmdList.Add("#0000B");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH12_SENSOR_AI");
						io.dconCmdList.Add("#0000C");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH13_SENSOR_AI");
						io.dconCmdList.Add("#0000D");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH14_SENSOR_AI");
						io.dconCmdList.Add("#0000E");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH15_SENSOR_AI");
						io.dconCmdList.Add("#0000F");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH16_SENSOR_AI");
						io.dconCmdList.Add("#00010");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH17_SENSOR_AI");
						io.dconCmdList.Add("#00011");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH18_SENSOR_AI");
						io.dconCmdList.Add("#00012");
						io.dconRecList.Add(">-999.99");

						io.dconTitleList.Add("READ_CH19_SENSOR_AI");
						io.dconCmdList.Add("#00013");
						io.dconRecList.Add(">-999.99");

						// Two sets of per-port count queries, ports 0 to 3: "NS<port>" and then
						// "NSN<port>". Each stores the same reply text whatever port it targets.
						io.dconTitleList.Add("GET_PORT0SENSOR_COUNT");
						io.dconCmdList.Add("@00NS0");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT1SENSOR_COUNT");
						io.dconCmdList.Add("@00NS1");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT2SENSOR_COUNT");
						io.dconCmdList.Add("@00NS2");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT3SENSOR_COUNT");
						io.dconCmdList.Add("@00NS3");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT_0_NEWSENSOR_COUNT");
						io.dconCmdList.Add("@00NSN0");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT_1_NEWSENSOR_COUNT");
						io.dconCmdList.Add("@00NSN1");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT_2_NEWSENSOR_COUNT");
						io.dconCmdList.Add("@00NSN2");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("GET_PORT_3_NEWSENSOR_COUNT");
						io.dconCmdList.Add("@00NSN3");
						io.dconRecList.Add("!0100");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87005
                // Block for ID "87005" with eight channels. Entries run through module queries,
                // channel enable, reads, ranges, display format, offsets, per-channel alarm
                // settings, alarm DO reads, latch clears, DO safe value, watchdog, user-defined
                // types and response delay, all with replies stored.
                case "87005":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007005");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00A5.2");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// The enable payload "FF" follows the "5" sub-command; the getter "$006"
						// takes no payload. With address 0x02 these are sent as "$025FF" and
						// "$026".
						io.dconCmdList.Add("$005FF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!01FF");

						// Analog reads for channels 0 to 7, one digit each after the address. All
						// eight store the same reply text.
						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#006");
						io.dconRecList.Add(">-9999.9");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#007");
						io.dconRecList.Add(">-9999.9");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for channels 0 to 7, alternating set then
						// get. Setters end with "C<n>R<code>" and getters with "C<n>", the code
						// being the same for all eight channels.
						io.dconCmdList.Add("$007C0R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R60");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R60");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R60");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R60");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");
						io.dconRecList.Add("!01C4R60");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");
						io.dconRecList.Add("!01C5R60");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C6R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C6");
						io.dconRecList.Add("!01C6R60");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C7R60");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C7");
						io.dconRecList.Add("!01C7R60");

						//***********************************//
						io.dconTitleList.Add("SET_TEMPERATURE_DISPLAY_FORMAT");
						// Display format setter ends in "DC"; the getter is the same string
						// without the final C. The rewrite turns them into "~<addr>DC" and
						// "~<addr>D".
						io.dconCmdList.Add("~00DC");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_TEMPERATURE_DISPLAY_FORMAT");
						io.dconCmdList.Add("~00D");
						io.dconRecList.Add("!010");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
						// Offsets per channel 0 to 7: the setter is "A2C<n>T<value>" and the
						// getter "A3C<n>", always after "@" and the address. The value in every
						// setter here is the same two characters.
						io.dconCmdList.Add("@00A2C0T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C0");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C1T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C1");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C2T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C2");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C3T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C3");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C4T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C4");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C5T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C5");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH6_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C6T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C6");
						io.dconRecList.Add("!0100");

						io.dconTitleList.Add("SET_CH7_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C7T00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C7");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_LOW_DISABLE_AI_ALARM");
						// Per-channel alarm disables, low ("DL") then high ("DH"), for channels 0
						// to 7. Each pair is separated by a divider line and stores the same
						// reply.
						io.dconCmdList.Add("@00DLC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH0_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC0");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH1_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH1_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC1");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH2_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH2_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC2");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH3_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH3_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC3");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH4_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC4");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH4_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC4");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH5_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC5");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH5_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC5");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH6_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC6");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH6_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC6");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH7_LOW_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DLC7");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH7_HIGH_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DHC7");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_MULTI_AI_LOW_ALARM_CONFIG");
						// Setters for low and high alarm configuration, per channel 0 to 7. The
						// channel selector sits between the limit value and the trailing "LO0", so
						// "@00LO-030.00C3LO0" is sent as "@05LO-030.00C3LO0" for address 5.
						io.dconCmdList.Add("@00LO-030.00C0LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH0_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C0LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH1_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C1LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH1_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C1LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH2_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C2LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH2_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C2LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH3_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C3LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH3_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C3LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH4_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C4LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH4_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C4LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH5_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C5LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH5_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C5LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH6_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C6LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH6_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C6LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH7_MULTI_AI_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00LO-030.00C7LO0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_CH7_MULTI_AI_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00HI+240.00C7LO0");
						io.dconRecList.Add("!01");

						// Low-alarm getters for channels 0 to 7, then the high-alarm getters. Each
						// getter is "RL" or "RH" plus "C<n>" after the address.
						io.dconTitleList.Add("GET_CH0_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC0");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH1_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC1");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH2_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC2");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH3_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC3");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH4_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC4");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH5_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC5");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH6_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC6");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH7_LOW_ALARM_CONFIG");
						io.dconCmdList.Add("@00RLC7");
						io.dconRecList.Add("!01-500.000O0");

						io.dconTitleList.Add("GET_CH0_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC0");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH1_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC1");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH2_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC2");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH3_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC3");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH4_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC4");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH5_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC5");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH6_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00RHC6");
						io.dconRecList.Add("!01+500.000O0");

						io.dconTitleList.Add("GET_CH7_HIGH_ALARM_CONFIG");
						io.dconCmdList.Add("@00ROO5");
						io.dconRecList.Add("!010000");

						// DIO status read for this block, a single command with no channel
						// selector.
						io.dconTitleList.Add("READ_MULTI_AI_DIO_STATUS");
						io.dconCmdList.Add("@00DI");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("OUTPUT_MFDO");
						io.dconCmdList.Add("@00DO00");
						io.dconRecList.Add("!01");

						// Alarm DO reads take the channel as a final digit after "RAO" and are
						// listed for channels 0 to 5.
						io.dconTitleList.Add("READ_CH0_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO0");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("READ_CH1_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO1");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("READ_CH2_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO2");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("READ_CH3_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO3");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("READ_CH4_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO4");
						io.dconRecList.Add("!010000");

						io.dconTitleList.Add("READ_CH5_ALARM_DO_ON");
						io.dconCmdList.Add("@00RAO5");
						io.dconRecList.Add("!010000");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC0");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC1");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH2_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH2_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC2");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH3_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH3_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC3");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH4_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC4");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH4_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC4");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH5_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC5");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH5_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC5");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH6_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC6");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH6_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC6");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH7_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC7");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH7_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC7");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~0050000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~004");
						io.dconRecList.Add("!010000");
						//***********************************//
						io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~002");
						io.dconRecList.Add("!00FA");

						io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~0030FA");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");
						io.dconRecList.Add("!0000");

						io.dconTitleList.Add("CLEAR_WDT_FLAG");
						io.dconCmdList.Add("~001");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						io.dconRecList.Add("");
						//***********************************//
						io.dconTitleList.Add("SET_USER_DEFINE_TYPE_A");
						// User-defined types A, B and C, each a setter followed by a getter. The
						// setter carries the type letter, a "T70" field and a payload after "C".
						// The getter's stored reply ends with the same eight characters the setter
						// sends after "C".
						io.dconCmdList.Add("@00SAT70C3A86F00B");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_USER_DEFINE_TYPE_A");
						io.dconCmdList.Add("@00GAT70");
						io.dconRecList.Add("!013A86F00B");

						io.dconTitleList.Add("SET_USER_DEFINE_TYPE_B");
						io.dconCmdList.Add("@00SBT70C397AB12C");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_USER_DEFINE_TYPE_B");
						io.dconCmdList.Add("@00GBT70");
						io.dconRecList.Add("!01397AB12C");

						io.dconTitleList.Add("SET_USER_DEFINE_TYPE_C");
						io.dconCmdList.Add("@00SCT70C3428615B");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_USER_DEFINE_TYPE_C");
						io.dconCmdList.Add("@00GCT70");
						io.dconRecList.Add("!013428615B");

						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						// Response delay setter and getter are added unconditionally in this
						// block, whereas several other blocks make them depend on the number
						// ToFirmware returns.
						io.dconCmdList.Add("~00RD00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						io.dconRecList.Add("!0100");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87016
                // Block for ID "87016". Many commands here are typed with "01" in the address
                // positions instead of "00". The rewrite overwrites those two characters whatever
                // they hold, so "$013" is sent as "$0A3" for address 0x0A, exactly as "$003" would
                // be.
                case "87016":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!0087016");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B2.2");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!01000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0101000A00");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Channel enable setter and getter. The getter here is "$013", sub-command
						// "3" after the address, rather than the "$006" used by several other
						// blocks.
						io.dconCmdList.Add("$01503");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$013");
						io.dconRecList.Add("!0103");

						io.dconTitleList.Add("READ_CH0_AI");
						// Only two analog reads, CH0 and CH1, each storing its own reply value.
						io.dconCmdList.Add("#010");
						io.dconRecList.Add(">+0.0002");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#011");
						io.dconRecList.Add(">+0.0004");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter for CH0 and CH1, in the same "C<n>R<code>"
						// layout as the other blocks.
						io.dconCmdList.Add("$017C0R05");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$018C0");
						io.dconRecList.Add("!01C0R05");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$017C1R05");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$018C1");
						io.dconRecList.Add("!01C1R05");

						//***********************************//
						io.dconTitleList.Add("SET_AI_SAMPLE_RATE");
						// Sample rate setter and getter; the setter is the getter with two digits
						// appended.
						io.dconCmdList.Add("~01D00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_AI_SAMPLE_RATE");
						io.dconCmdList.Add("~01D");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("SET_SetBridge_0");
						// Two bridge setters that differ only in their last two digits, then one
						// shared getter with no digits after "HB".
						io.dconCmdList.Add("~01HB02");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_SetBridge_1");
						io.dconCmdList.Add("~01HB00");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("GET_SetBridge");
						io.dconCmdList.Add("~01HB");
						io.dconRecList.Add("!0100");
						//***********************************//
						io.dconTitleList.Add("OUTPUT_EXCITATION_AO");
						// Excitation output setter with a signed value, and its readback getter
						// whose stored reply repeats that value format.
						io.dconCmdList.Add("$017+00.000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_EXCITATION_AO");
						io.dconCmdList.Add("$016");
						io.dconRecList.Add("!01+00.000");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_POWER");
						// AO power entry, a single command with no value.
						io.dconCmdList.Add("$01S");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
						// DIO status read, stored with its own reply text.
						io.dconCmdList.Add("@01DI");
						io.dconRecList.Add("!0100003");

						//***********************************//
						io.dconTitleList.Add("OUTPUT_MFDO");
						io.dconCmdList.Add("@01DO00");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
						// DO power-on safe value setter and getter, typed with "01" as address
						// digits.
						io.dconCmdList.Add("~0150000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~014");
						io.dconRecList.Add("!010000");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
						// Counter clear and read pairs for CH0 and CH1 only.
						io.dconCmdList.Add("@01CEC0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH0_DI_COUNTER");
						io.dconCmdList.Add("@01REC0");
						io.dconRecList.Add("!0100000");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
						io.dconCmdList.Add("@01CEC1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("READ_CH1_DI_COUNTER");
						io.dconCmdList.Add("@01REC1");
						io.dconRecList.Add("!0100000");

						//***********************************//
						io.dconTitleList.Add("SET_DISABLE_AI_ALARM");
						// Alarm disable and enable for the module as a whole, with no channel
						// selector.
						io.dconCmdList.Add("@01DA");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("SET_ENABLE_AI_ALARM_MODE");
						io.dconCmdList.Add("@01EAL");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_LOW_ALARM_LIMIT");
						// Single low and high alarm limits with no channel selector, each a setter
						// followed by a getter whose stored reply repeats the limit text after
						// "!01".
						io.dconCmdList.Add("@01LO-2.5000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@01RL");
						io.dconRecList.Add("!01-2.5000");

						//***********************************//
						io.dconTitleList.Add("SET_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@01HI+2.5000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@01RH");
						io.dconRecList.Add("!01+2.5000");

						//***********************************//
						io.dconTitleList.Add("CLEAR_ALARM_LATCH");
						io.dconCmdList.Add("@01CA");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_LINEAR_MODE_ENABLE_STATUS");
						// Linear mode setter and getter; the setter appends one digit to the
						// getter's "A".
						io.dconCmdList.Add("@01A0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_LINEAR_MODE_ENABLE_STATUS");
						io.dconCmdList.Add("@01A");
						io.dconRecList.Add("!010");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_LINEAR_MAP_CONFIG");
						// Linear map setter carries a low and a high value after "7C<n>"; the
						// getter is the same prefix without values. With address 0x0C the CH0
						// getter is sent as "@0C7C0".
						io.dconCmdList.Add("@017C0-2.5000+2.5000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_LINEAR_MAP_CONFIG");
						io.dconCmdList.Add("@017C0");
						io.dconRecList.Add("!01-02.500+02.500");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_LINEAR_MAP_CONFIG");
						io.dconCmdList.Add("@017C1-2.5000+2.5000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_LINEAR_MAP_CONFIG");
						io.dconCmdList.Add("@017C1");
						io.dconRecList.Add("!01-02.500+02.500");

						//***********************************//
						io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
						// Watchdog commands here are typed with "00"; the rewrite puts the
						// module's address there just as for the "01" commands above, so both
						// spellings reach the same module.
						io.dconCmdList.Add("~002");
						io.dconRecList.Add("!00FA");

						io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~0030FA");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");
						io.dconRecList.Add("!0000");

						io.dconTitleList.Add("CLEAR_WDT_FLAG");
						io.dconCmdList.Add("~001");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						io.dconRecList.Add("");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87015 97015 87015P
                // Three IDs share this block. The ID's first two characters decide the channel-6
                // entries: "87015" and "87015P" start with "87" and get seven channels, CH0 to
                // CH6, for reads, ranges and offsets. "97015" starts with "97" and stops at CH5.
                case "87015":
				case "97015":
				case "87015P":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007015");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B2.7");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0000000600");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Enable payload "3F" after the "5" sub-command, with its getter; the
						// stored getter reply repeats the same two characters.
						io.dconCmdList.Add("$0053F");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!013F");

						// Reads for CH0 to CH5 are added for all three IDs; the CH6 read below is
						// conditional.
						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">+9999.9");

						if (io.module.ID.Substring(0, 2) == "87")
						{
							// Added only for IDs beginning with "87"; the same test guards the CH6
							// range and offset pairs below, so all three CH6 groups appear or are
							// absent together.
							io.dconTitleList.Add("READ_CH6_AI");
							io.dconCmdList.Add("#006");
							io.dconRecList.Add(">+9999.9");
						}
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH5, in the "C<n>R<code>"
						// layout, with the same code for each channel.
						io.dconCmdList.Add("$007C0R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R20");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R20");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R20");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R20");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");
						io.dconRecList.Add("!01C4R20");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R20");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");
						io.dconRecList.Add("!01C5R20");

						if (io.module.ID.Substring(0, 2) == "87")
						{
							io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
							io.dconCmdList.Add("$007C6R20");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
							io.dconCmdList.Add("$008C6");
							io.dconRecList.Add("!01C6R20");
						}
						//***********************************//
						io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
						// Offset setter and getter pairs for CH0 to CH5, using "T01" as the value
						// in each setter and storing a matching reply for each getter.
						io.dconCmdList.Add("@00A2C0T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C0");
						io.dconRecList.Add("!0101");

						io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C1T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C1");
						io.dconRecList.Add("!0101");

						io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C2T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C2");
						io.dconRecList.Add("!0101");

						io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C3T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C3");
						io.dconRecList.Add("!0101");

						io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C4T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C4");
						io.dconRecList.Add("!0101");

						io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C5T01");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C5");
						io.dconRecList.Add("!0101");

						if (io.module.ID.Substring(0, 2) == "87")
						{
							io.dconTitleList.Add("SET_CH6_TEMPERATURE_OFFSET");
							io.dconCmdList.Add("@00A2C6T01");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_CH6_TEMPERATURE_OFFSET");
							io.dconCmdList.Add("@00A3C6");
							io.dconRecList.Add("!0101");
						}
						//***********************************//
						if (io.module.ID.Substring(0, 2) == "70")
						{
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD00");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
							io.dconRecList.Add("!0100");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87013
                case "87013":
					{
						// Block for ID "87013": four channel reads, the enable pair and a
						// sample-rate getter, with no setter for the sample rate.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!0087013");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B2.3");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00200000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001200A00");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$0050F");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!010F");

						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">-0000");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">-0000");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">-0000");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">-0000");

						//***********************************//
						io.dconTitleList.Add("GET_AI_SAMPLE_RATE");
						io.dconCmdList.Add("~00D");
						io.dconRecList.Add("!0100");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87017 87017A5 87017D 87017ML 87017R 87017RC
                // Six IDs share this block, which adds titles and commands only. For these IDs
                // dconRecList stays as the empty list created at the start of the method.
                case "87017":
				case "87017A5":
				case "87017D":
				case "87017ML":
				case "87017R":
				case "87017RC":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						// Configuration setter; only its first two digits after "%" are replaced
						// later, the rest being sent as typed.
						io.dconCmdList.Add("%0001080720");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$005FF");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");

						// Analog reads for CH0 to CH7, one digit each after the address.
						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#006");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#007");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87017RMS
                // This section has no braces, so its statements sit directly under the case label
                // and the local bool declared below is scoped to the whole switch block. Another
                // section declaring a local with that name would not compile.
                case "87017RMS":
					io.dconTitleList.Add("GET_MODULE_NAME");
					io.dconCmdList.Add("$00M");
					// The stored read replies further down differ per channel here, unlike the
					// uniform sample values in most blocks.
					io.dconRecList.Add("!007017RMS");

					io.dconTitleList.Add("GET_MODULE_FIRMWARE");
					io.dconRecList.Add("!00B3.9");
					io.dconCmdList.Add("$00F");

					io.dconTitleList.Add("GET_MODULE_CONFIG");
					io.dconCmdList.Add("$002");
					io.dconRecList.Add("!00080000");

					io.dconTitleList.Add("SET_MODULE_CONFIG");
					io.dconCmdList.Add("%0001080600");
					io.dconRecList.Add("!01");

					io.dconTitleList.Add("GET_MODULE_PROTOCOL");
					io.dconCmdList.Add("$00P");
					io.dconRecList.Add("!0001");

					io.dconTitleList.Add("SET_MODULE_PROTOCOL");
					io.dconCmdList.Add("$00P1");
					io.dconRecList.Add("!00");

					//***********************************//
					io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
					io.dconCmdList.Add("$005FF");
					io.dconRecList.Add("!01");

					io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
					io.dconCmdList.Add("$006");
					io.dconRecList.Add("!01FF");

					io.dconTitleList.Add("READ_CH0_AI");
					io.dconCmdList.Add("#000");
					io.dconRecList.Add(">+00.004");

					io.dconTitleList.Add("READ_CH1_AI");
					io.dconCmdList.Add("#001");
					io.dconRecList.Add(">+00.005");

					io.dconTitleList.Add("READ_CH2_AI");
					io.dconCmdList.Add("#002");
					io.dconRecList.Add(">+00.004");

					io.dconTitleList.Add("READ_CH3_AI");
					io.dconCmdList.Add("#003");
					io.dconRecList.Add(">+00.005");

					io.dconTitleList.Add("READ_CH4_AI");
					io.dconCmdList.Add("#004");
					io.dconRecList.Add(">+00.005");

					io.dconTitleList.Add("READ_CH5_AI");
					io.dconCmdList.Add("#005");
					io.dconRecList.Add(">+00.003");

					io.dconTitleList.Add("READ_CH6_AI");
					io.dconCmdList.Add("#006");
					io.dconRecList.Add(">+00.005");

					io.dconTitleList.Add("READ_CH7_AI");
					io.dconCmdList.Add("#007");
					io.dconRecList.Add(">+00.009");
					//***********************************//
                    bool isVshowRNotSupport;
                    // ToFirmware turns io.module.Firmware into a number that is compared with
                    // fixed thresholds. Below 45833 the flag is set to true without looking at the
                    // ID; at 45833 or above, the ID comparison on the next branch decides it. The
                    // variable is assigned on every path, which C# requires before it is read.
                    if (ToFirmware(io.module.Firmware) < 45833)
                    {
                        isVshowRNotSupport = true;
                    }
                    else
                    {
                        if (io.module.ID == "7017R") isVshowRNotSupport = false;
                        else isVshowRNotSupport = true;
                    }
					//***********************************//
					if (!isVshowRNotSupport)
					{
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$007C0R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R08");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R08");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R08");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R08");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");
						io.dconRecList.Add("!01C4R08");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");
						io.dconRecList.Add("!01C5R08");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C6R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C6");
						io.dconRecList.Add("!01C6R08");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C7R08");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C7");
						io.dconRecList.Add("!01C7R08");						
					}
					//***********************************//
					if (ToFirmware(io.module.Firmware) >= 45825)
					{
						// Added when ToFirmware gives 45825 or more. A value of 45830, for
						// example, passes this test and gets the delay pair. The earlier check
						// still sets the flag, because 45830 is below 45833, so the range entries
						// are not added.
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						io.dconRecList.Add("!0100");
					}
					//***********************************//
					io.hasDCONCmdList = true;
					break;
                #endregion

                #region 87017Z 97017Z
                // Twenty channels, with the channel written as two hex digits after the address:
                // CH10 is "#000A" and CH19 is "#0013". Range setters put the pair inside "C..R",
                // as in "$007C0AR09", and getters end with "C" and the two digits.
                case "87017Z":
				case "97017Z":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000700");

						if (io.module.ID.Substring(0, 2) == "70")
						{
							io.dconTitleList.Add("GET_MODULE_PROTOCOL");
							io.dconCmdList.Add("$00P");

							io.dconTitleList.Add("SET_MODULE_PROTOCOL");
							io.dconCmdList.Add("$00P1");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// The payload after the "5" sub-command is six hex digits here, wider than
						// in the eight-channel blocks.
						io.dconCmdList.Add("$0050FFFFF");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						//***********************************//
						if (io.module.ID.Substring(0, 2) == "70")
						{
							io.dconTitleList.Add("SET_17Z_SINGLE_ENDED");
							io.dconCmdList.Add("@00S1");
						}

						io.dconTitleList.Add("READ_17Z_SINGLE_ENDED");
						// The single-ended read is added for every ID in this block.
						io.dconCmdList.Add("@00S");
						//***********************************//
						io.dconTitleList.Add("READ_CH0_AI");
						// Reads for CH0 to CH19, with the two-digit hex channel index described
						// above.
						io.dconCmdList.Add("#0000");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#0001");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#0002");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#0003");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#0004");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#0005");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#0006");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#0007");

						io.dconTitleList.Add("READ_CH8_AI");
						io.dconCmdList.Add("#0008");

						io.dconTitleList.Add("READ_CH9_AI");
						io.dconCmdList.Add("#0009");

						io.dconTitleList.Add("READ_CH10_AI");
						io.dconCmdList.Add("#000A");

						io.dconTitleList.Add("READ_CH11_AI");
						io.dconCmdList.Add("#000B");

						io.dconTitleList.Add("READ_CH12_AI");
						io.dconCmdList.Add("#000C");

						io.dconTitleList.Add("READ_CH13_AI");
						io.dconCmdList.Add("#000D");

						io.dconTitleList.Add("READ_CH14_AI");
						io.dconCmdList.Add("#000E");

						io.dconTitleList.Add("READ_CH15_AI");
						io.dconCmdList.Add("#000F");

						io.dconTitleList.Add("READ_CH16_AI");
						io.dconCmdList.Add("#0010");

						io.dconTitleList.Add("READ_CH17_AI");
						io.dconCmdList.Add("#0011");

						io.dconTitleList.Add("READ_CH18_AI");
						io.dconCmdList.Add("#0012");

						io.dconTitleList.Add("READ_CH19_AI");
						io.dconCmdList.Add("#0013");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH19, each using the two-digit
						// channel inside "C..R" and the same range code.
						io.dconCmdList.Add("$007C00R09");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C00");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C01R09");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C01");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C02R09");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C02");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C03R09");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C03");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C04R09");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C04");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C05R09");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C05");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C06R09");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C06");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C07R09");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C07");

						io.dconTitleList.Add("SET_CH8_INPUT_RANGE");
						io.dconCmdList.Add("$007C08R09");

						io.dconTitleList.Add("GET_CH8_INPUT_RANGE");
						io.dconCmdList.Add("$008C08");

						io.dconTitleList.Add("SET_CH9_INPUT_RANGE");
						io.dconCmdList.Add("$007C09R09");

						io.dconTitleList.Add("GET_CH9_INPUT_RANGE");
						io.dconCmdList.Add("$008C09");

						io.dconTitleList.Add("SET_CH10_INPUT_RANGE");
						io.dconCmdList.Add("$007C0AR09");

						io.dconTitleList.Add("GET_CH10_INPUT_RANGE");
						io.dconCmdList.Add("$008C0A");

						io.dconTitleList.Add("SET_CH11_INPUT_RANGE");
						io.dconCmdList.Add("$007C0BR09");

						io.dconTitleList.Add("GET_CH11_INPUT_RANGE");
						io.dconCmdList.Add("$008C0B");

						io.dconTitleList.Add("SET_CH12_INPUT_RANGE");
						io.dconCmdList.Add("$007C0CR09");

						io.dconTitleList.Add("GET_CH12_INPUT_RANGE");
						io.dconCmdList.Add("$008C0C");

						io.dconTitleList.Add("SET_CH13_INPUT_RANGE");
						io.dconCmdList.Add("$007C0DR09");

						io.dconTitleList.Add("GET_CH13_INPUT_RANGE");
						io.dconCmdList.Add("$008C0D");

						io.dconTitleList.Add("SET_CH14_INPUT_RANGE");
						io.dconCmdList.Add("$007C0ER09");

						io.dconTitleList.Add("GET_CH14_INPUT_RANGE");
						io.dconCmdList.Add("$008C0E");

						io.dconTitleList.Add("SET_CH15_INPUT_RANGE");
						io.dconCmdList.Add("$007C0FR09");

						io.dconTitleList.Add("GET_CH15_INPUT_RANGE");
						io.dconCmdList.Add("$008C0F");

						io.dconTitleList.Add("SET_CH16_INPUT_RANGE");
						io.dconCmdList.Add("$007C10R09");

						io.dconTitleList.Add("GET_CH16_INPUT_RANGE");
						io.dconCmdList.Add("$008C10");

						io.dconTitleList.Add("SET_CH17_INPUT_RANGE");
						io.dconCmdList.Add("$007C11R09");

						io.dconTitleList.Add("GET_CH17_INPUT_RANGE");
						io.dconCmdList.Add("$008C11");

						io.dconTitleList.Add("SET_CH18_INPUT_RANGE");
						io.dconCmdList.Add("$007C12R09");

						io.dconTitleList.Add("GET_CH18_INPUT_RANGE");
						io.dconCmdList.Add("$008C12");

						io.dconTitleList.Add("SET_CH19_INPUT_RANGE");
						io.dconCmdList.Add("$007C13R09");

						io.dconTitleList.Add("GET_CH19_INPUT_RANGE");
						io.dconCmdList.Add("$008C13");
						//***********************************//
						if (io.module.ID.Substring(0, 2) == "70" && ToFirmware(io.module.Firmware) >= 45825)
						{
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD02");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87018 87018P 7018BL 87018R 97018
                // Five IDs share this block, including "7018BL". Its stored replies use "!00" as
                // the prefix where several other blocks store "!01" for the same kinds of command.
                case "87018":
				case "87018P":
				case "7018BL":
				case "87018R":
				case "97018":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007018");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B4.5");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!010F0000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%00010F0A00");
						io.dconRecList.Add("!01");
						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Enable setter with payload "FF" and its getter, both storing replies
						// that start with "!00".
						io.dconCmdList.Add("$005FF");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!00FF");

						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#006");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#007");
						io.dconRecList.Add(">+9999.9");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
						// Per-channel CJC offset: the setter puts the signed value before "C<n>",
						// and the getter sends only "C<n>". The module-wide pair further down is
						// the same without the channel suffix, so "$009+0000" with address 3 is
						// sent as "$039+0000".
						io.dconCmdList.Add("$009+0000C0");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
						io.dconCmdList.Add("$009C0");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C1");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009C1");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C2");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009C2");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C3");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009C3");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C4");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009C4");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C5");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009C5");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C6");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009C6");
						io.dconRecList.Add("!00+0000");

						io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C7");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009C7");
						io.dconRecList.Add("!00+0000");

						//***********************************//
						io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009");
						io.dconRecList.Add("!00+0000");

						//***********************************//
						io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
						// CJC enable setter and getter; the setter appends one digit to the
						// getter's "C".
						io.dconCmdList.Add("~00C1");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
						io.dconCmdList.Add("~00C");
						io.dconRecList.Add("!001");
						//***********************************//
						if (io.module.ID.Substring(0, 2) == "70")
						{
							if (ToFirmware(io.module.Firmware) >= 45830)
							{
								io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
								io.dconCmdList.Add("~00RD00");
								io.dconRecList.Add("!00");

								io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
								io.dconCmdList.Add("~00RD");
								io.dconRecList.Add("!0000");
							}
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87018Z 97018Z
                case "87018Z":
				case "97018Z":
					{
						// Block for IDs "87018Z" and "97018Z", with ten channels, CH0 to CH9, each
						// selected by one digit.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007018Z");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B4.4");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");
						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// The enable payload after "5" is four hex digits here, and the stored
						// getter reply repeats them.
						io.dconCmdList.Add("$00503FF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!0103FF");

						io.dconTitleList.Add("READ_CH0_AI");
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#006");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#007");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH8_AI");
						io.dconCmdList.Add("#008");
						io.dconRecList.Add(">+9999.9");

						io.dconTitleList.Add("READ_CH9_AI");
						io.dconCmdList.Add("#009");
						io.dconRecList.Add(">+9999.9");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH9, with the same range code
						// for each channel.
						io.dconCmdList.Add("$007C0R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R11");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R11");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R11");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R11");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");
						io.dconRecList.Add("!01C4R11");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");
						io.dconRecList.Add("!01C5R11");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C6R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C6");
						io.dconRecList.Add("!01C6R11");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C7R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C7");
						io.dconRecList.Add("!01C7R11");

						io.dconTitleList.Add("SET_CH8_INPUT_RANGE");
						io.dconCmdList.Add("$007C8R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH8_INPUT_RANGE");
						io.dconCmdList.Add("$008C8");
						io.dconRecList.Add("!01C8R11");

						io.dconTitleList.Add("SET_CH9_INPUT_RANGE");
						io.dconCmdList.Add("$007C9R11");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH9_INPUT_RANGE");
						io.dconCmdList.Add("$008C9");
						io.dconRecList.Add("!01C9R11");
						//***********************************//
						io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
						// CJC enable and module-wide CJC offset pairs, both stored with "!01"
						// replies.
						io.dconCmdList.Add("~00C1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
						io.dconCmdList.Add("~00C");
						io.dconRecList.Add("!011");

						io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009");
						io.dconRecList.Add("!01+0000");
						//***********************************//
						io.dconTitleList.Add("READ_CJC_TEMPERATURE");
						// CJC temperature read, sub-command "3" with no payload; with address 0x12
						// it is sent as "$123".
						io.dconCmdList.Add("$003");
						io.dconRecList.Add(">-0010.8");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
						// Per-channel CJC offset pairs for CH0 to CH9, each setter carrying the
						// same signed value before "C<n>".
						io.dconCmdList.Add("$009+0000C0");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
						io.dconCmdList.Add("$009C0");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C1");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009C1");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C2");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009C2");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C3");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009C3");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C4");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009C4");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C5");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009C5");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C6");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009C6");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C7");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009C7");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH8_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C8");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH8_CJC_OFFSET");
						io.dconCmdList.Add("$009C8");
						io.dconRecList.Add("!01+0000");

						io.dconTitleList.Add("SET_CH9_CJC_OFFSET");
						io.dconCmdList.Add("$009+0000C9");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH9_CJC_OFFSET");
						io.dconCmdList.Add("$009C9");
						io.dconRecList.Add("!01+0000");

						//***********************************//
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						// Response delay pair added unconditionally for both IDs in this block.
						io.dconCmdList.Add("~00RD00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						io.dconRecList.Add("!0100");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87019 87019R 87019Z 87019P 97019
                // Five IDs share this block, and io.module.aiCh decides whether CH8 and CH9 get
                // entries. With aiCh 10 the enable setter is "$00503FF", and reads, ranges, CJC
                // offsets and temperature offsets each gain CH8 and CH9. With aiCh 8 or fewer the
                // setter is "$005FF" and those entries are absent. No replies are stored.
                case "87019":
				case "87019R":
				case "87019Z":
				case "87019P":
				case "97019":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000700");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// The title is added once before this test and exactly one command is
						// added in either branch, so the title and command still share a position.
						if (io.module.aiCh > 8)
						{
							io.dconCmdList.Add("$00503FF");
						}
						else 
						{
							io.dconCmdList.Add("$005FF");
						}

						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						//***********************************//
						io.dconTitleList.Add("READ_CH0_AI");
						// Reads for CH0 to CH7 are always added; CH8 and CH9 follow only under the
						// aiCh test.
						io.dconCmdList.Add("#000");

						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");

						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");

						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");

						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");

						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");

						io.dconTitleList.Add("READ_CH6_AI");
						io.dconCmdList.Add("#006");

						io.dconTitleList.Add("READ_CH7_AI");
						io.dconCmdList.Add("#007");

						if (io.module.aiCh > 8)
						{
							// Reached only when aiCh is above 8; with aiCh 9 or 10 both CH8 and
							// CH9 are added, since the test does not look at the exact count.
							io.dconTitleList.Add("READ_CH8_AI");
							io.dconCmdList.Add("#008");

							io.dconTitleList.Add("READ_CH9_AI");
							io.dconCmdList.Add("#009");
						}
						//***********************************//
						io.dconTitleList.Add("READ_CJC_TEMPERATURE");
						// CJC group: temperature read, enable pair and module-wide offset pair.
						// The offset setter's signed value is sent as typed.
						io.dconCmdList.Add("$003");

						io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
						io.dconCmdList.Add("~00C1");

						io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
						io.dconCmdList.Add("~00C");

						io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009-0005");

						io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
						io.dconCmdList.Add("$009");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH7, with "R0F" as the code in
						// each setter.
						io.dconCmdList.Add("$007C0R0F");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R0F");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R0F");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R0F");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R0F");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R0F");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C6R0F");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C6");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C7R0F");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C7");

						//***********************************//
						if (io.module.aiCh > 8)
						{
							// Range entries for CH8 and CH9, under the same aiCh test as the extra
							// reads.
							io.dconTitleList.Add("SET_CH8_INPUT_RANGE");
							io.dconCmdList.Add("$007C8R0F");

							io.dconTitleList.Add("GET_CH8_INPUT_RANGE");
							io.dconCmdList.Add("$008C8");

							io.dconTitleList.Add("SET_CH9_INPUT_RANGE");
							io.dconCmdList.Add("$007C9R0F");

							io.dconTitleList.Add("GET_CH9_INPUT_RANGE");
							io.dconCmdList.Add("$008C9");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
						// Per-channel CJC offset pairs for CH0 to CH7, each setter carrying
						// "+000A" before "C<n>".
						io.dconCmdList.Add("$009+000AC0");

						io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
						io.dconCmdList.Add("$009C0");

						io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC1");

						io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
						io.dconCmdList.Add("$009C1");

						io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC2");

						io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
						io.dconCmdList.Add("$009C2");

						io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC3");

						io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
						io.dconCmdList.Add("$009C3");

						io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC4");

						io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
						io.dconCmdList.Add("$009C4");

						io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC5");

						io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
						io.dconCmdList.Add("$009C5");

						io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC6");

						io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
						io.dconCmdList.Add("$009C6");

						io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009+000AC7");

						io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
						io.dconCmdList.Add("$009C7");

						if (io.module.aiCh > 8)
						{
							// CJC offset entries for CH8 and CH9, again only when aiCh is above 8.
							io.dconTitleList.Add("SET_CH8_CJC_OFFSET");
							io.dconCmdList.Add("$009+000AC8");

							io.dconTitleList.Add("GET_CH8_CJC_OFFSET");
							io.dconCmdList.Add("$009C8");

							io.dconTitleList.Add("SET_CH9_CJC_OFFSET");
							io.dconCmdList.Add("$009+000AC9");

							io.dconTitleList.Add("GET_CH9_CJC_OFFSET");
							io.dconCmdList.Add("$009C9");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_TEMPERATURE_OFFSET");
						// Temperature offset setter and getter pairs, "A2C<n>T<value>" and
						// "A3C<n>", for CH0 to CH7.
						io.dconCmdList.Add("@00A2C0TFF");

						io.dconTitleList.Add("GET_CH0_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C0");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C1TFF");

						io.dconTitleList.Add("GET_CH1_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C1");

						//***********************************//
						io.dconTitleList.Add("SET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C2TFF");

						io.dconTitleList.Add("GET_CH2_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C2");

						//***********************************//
						io.dconTitleList.Add("SET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C3TFF");

						io.dconTitleList.Add("GET_CH3_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C3");

						//***********************************//
						io.dconTitleList.Add("SET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C4TFF");

						io.dconTitleList.Add("GET_CH4_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C4");

						//***********************************//
						io.dconTitleList.Add("SET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C5TFE");

						io.dconTitleList.Add("GET_CH5_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C5");

						//***********************************//
						io.dconTitleList.Add("SET_CH6_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C6TFF");

						io.dconTitleList.Add("GET_CH6_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C6");

						//***********************************//
						io.dconTitleList.Add("SET_CH7_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A2C7TFF");

						io.dconTitleList.Add("GET_CH7_TEMPERATURE_OFFSET");
						io.dconCmdList.Add("@00A3C7");


						//***********************************//
						if (io.module.aiCh  > 8)
						{
							// Temperature offset entries for CH8 and CH9, the last group guarded
							// by the aiCh test.
							io.dconTitleList.Add("SET_CH8_TEMPERATURE_OFFSET");
							io.dconCmdList.Add("@00A2C8TFF");

							io.dconTitleList.Add("GET_CH8_TEMPERATURE_OFFSET");
                            io.dconCmdList.Add("@00A3C8");

                            io.dconTitleList.Add("SET_CH9_TEMPERATURE_OFFSET");
                            io.dconCmdList.Add("@00A2C9TFF");

                            io.dconTitleList.Add("GET_CH9_TEMPERATURE_OFFSET");
                            io.dconCmdList.Add("@00A3C9");
                        }

						//***********************************//
						if (ToFirmware(io.module.Firmware) >= 45829)
						{
							// Response delay entries are added only when ToFirmware returns 45829
							// or more; the setter's "19" is sent as typed.
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD19");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87022 87026
                case "87022":
				case "87026":
					{
						// IDs "87022" and "87026" share this block. Output commands put the
						// channel digit right after the address and then the value, so
						// "#00100.000" with address 4 is sent as "#04100.000". The stored output
						// reply is just ">".
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007022");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00B2.1");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!003F0000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%00013F0600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0003");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("OUTPUT_CH0_AO");
						io.dconCmdList.Add("#00000.000");
						io.dconRecList.Add(">");

						io.dconTitleList.Add("READ_CH0_AO");
						// Readback uses "8" plus the channel digit; the last-output reads use "6"
						// plus the channel, so "$0080" and "$0060" become "$0A80" and "$0A60" for
						// address 0x0A.
						io.dconCmdList.Add("$0080");
						io.dconRecList.Add("!0100.000");

						//***********************************//
						io.dconTitleList.Add("OUTPUT_CH1_AO");
						io.dconCmdList.Add("#00100.000");
						io.dconRecList.Add(">");

						io.dconTitleList.Add("READ_CH1_AO");
						io.dconCmdList.Add("$0081");
						io.dconRecList.Add("!0100.000");

						//***********************************//
						io.dconTitleList.Add("READ_CH1_LAST_AO");
						io.dconCmdList.Add("$0061");
						io.dconRecList.Add("!0100.000");

						//***********************************//
						io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
						// The watchdog getter is added here, before the safe-value pairs; the
						// other watchdog entries come later in this block.
						io.dconCmdList.Add("~002");
						io.dconRecList.Add("!00FA");

						// Safe value setter is "~005" plus the channel digit and the getter "~004"
						// plus the channel digit, for CH0 and CH1.
						io.dconTitleList.Add("SET_CH0_AO_SAFE");
						io.dconCmdList.Add("~0050");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_AO_SAFE");
						io.dconCmdList.Add("~0040");
						io.dconRecList.Add("!0100.000");

						io.dconTitleList.Add("SET_CH1_AO_SAFE");
						io.dconCmdList.Add("~0051");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_AO_SAFE");
						io.dconCmdList.Add("~0041");
						io.dconRecList.Add("!0100.000");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_SET_RANGE_SLEW");
						// Range and slew setter is "$009" plus the channel digit plus a
						// two-character setting; the getter stops after the channel digit.
						io.dconCmdList.Add("$009020");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_SET_RANGE_SLEW");
						io.dconCmdList.Add("$0090");
						io.dconRecList.Add("!0120");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_SET_RANGE_SLEW");
						io.dconCmdList.Add("$009120");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_SET_RANGE_SLEW");
						io.dconCmdList.Add("$0091");
						io.dconRecList.Add("!0120");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_POWER");
						// AO power entries for CH0 and CH1, "$004" plus the channel digit.
						io.dconCmdList.Add("$0040");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_AO_POWER");
						io.dconCmdList.Add("$0041");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_LAST_AO");
						io.dconCmdList.Add("$0060");
						io.dconRecList.Add("!0100.000");

						//***********************************//
						io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~0030FA");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");
						io.dconRecList.Add("!0000");

						io.dconTitleList.Add("CLEAR_WDT_FLAG");
						io.dconCmdList.Add("~001");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						io.dconRecList.Add("");

						//***********************************//
						if (ToFirmware(io.module.Firmware) >= 45314)
						{
							// Response delay entries only when ToFirmware returns 45314 or more, a
							// lower threshold than the other blocks use.
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD00");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
							io.dconRecList.Add("!0100");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87024 87024D
                case "87024":
				case "87024D":
					{
						// IDs "87024" and "87024D". The first four channels always get read,
						// last-read, output, power-on and safe-value entries, and io.module.aoCh
						// above 4 adds CH4 to CH7 to each of those groups.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007024L");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00A3.0");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00300000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001300600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_AO");
						// Reads for CH0 to CH3, "$008" plus the channel digit, each with a stored
						// reply.
						io.dconCmdList.Add("$0080");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH1_AO");
						io.dconCmdList.Add("$0081");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH2_AO");
						io.dconCmdList.Add("$0082");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH3_AO");
						io.dconCmdList.Add("$0083");
						io.dconRecList.Add("!01+00.001");

						if (io.module.aoCh > 4)
						{
							// With aoCh 8 this adds CH4 to CH7; with aoCh 4 or less nothing is
							// added. The same test guards each later channel group in this block.
							io.dconTitleList.Add("READ_CH4_AO");
							io.dconCmdList.Add("$0084");

							io.dconTitleList.Add("READ_CH5_AO");
							io.dconCmdList.Add("$0085");

							io.dconTitleList.Add("READ_CH6_AO");
							io.dconCmdList.Add("$0086");

							io.dconTitleList.Add("READ_CH7_AO");
							io.dconCmdList.Add("$0087");
						}

						//***********************************//
						io.dconTitleList.Add("READ_CH0_LAST_AO");
						// Last-output reads for CH0 to CH3, "$006" plus the channel digit.
						io.dconCmdList.Add("$0060");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH1_LAST_AO");
						io.dconCmdList.Add("$0061");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH2_LAST_AO");
						io.dconCmdList.Add("$0062");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("READ_CH3_LAST_AO");
						io.dconCmdList.Add("$0063");
						io.dconRecList.Add("!01+00.001");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("READ_CH4_LAST_AO");
							io.dconCmdList.Add("$0064");

							io.dconTitleList.Add("READ_CH5_LAST_AO");
							io.dconCmdList.Add("$0065");

							io.dconTitleList.Add("READ_CH6_LAST_AO");
							io.dconCmdList.Add("$0066");

							io.dconTitleList.Add("READ_CH7_LAST_AO");
							io.dconCmdList.Add("$0067");
						}

						//***********************************//
						io.dconTitleList.Add("OUTPUT_CH0_AO");
						// Outputs for CH0 to CH3: channel digit after the address, then a signed
						// value, each storing ">" as reply.
						io.dconCmdList.Add("#000+00.001");
						io.dconRecList.Add(">");

						io.dconTitleList.Add("OUTPUT_CH1_AO");
						io.dconCmdList.Add("#001+00.001");
						io.dconRecList.Add(">");

						io.dconTitleList.Add("OUTPUT_CH2_AO");
						io.dconCmdList.Add("#002+00.001");
						io.dconRecList.Add(">");

						io.dconTitleList.Add("OUTPUT_CH3_AO");
						io.dconCmdList.Add("#003+00.001");
						io.dconRecList.Add(">");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("OUTPUT_CH4_AO");
							io.dconCmdList.Add("#0040000");

							io.dconTitleList.Add("OUTPUT_CH5_AO");
							io.dconCmdList.Add("#0050000");

							io.dconTitleList.Add("OUTPUT_CH6_AO");
							io.dconCmdList.Add("#0060000");

							io.dconTitleList.Add("OUTPUT_CH7_AO");
							io.dconCmdList.Add("#0070000");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_POWERON");
						// Power-on entries: setter "$004" plus the channel digit, getter "$007"
						// plus the channel digit, for CH0 to CH3.
						io.dconCmdList.Add("$0040");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_AO_POWERON");
						io.dconCmdList.Add("$0070");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("SET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0041");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0071");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("SET_CH2_AO_POWERON");
						io.dconCmdList.Add("$0042");
						io.dconRecList.Add("!01");
						io.dconTitleList.Add("GET_CH2_AO_POWERON");
						io.dconCmdList.Add("$0072");
						io.dconRecList.Add("!01+00.001");

						io.dconTitleList.Add("SET_CH3_AO_POWERON");
						io.dconCmdList.Add("$0043");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_AO_POWERON");
						io.dconCmdList.Add("$0073");
						io.dconRecList.Add("!01+00.001");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("SET_CH4_AO_POWERON");
							io.dconCmdList.Add("$0044");
							io.dconTitleList.Add("GET_CH4_AO_POWERON");
							io.dconCmdList.Add("$0074");

							io.dconTitleList.Add("SET_CH5_AO_POWERON");
							io.dconCmdList.Add("$0045");
							io.dconTitleList.Add("GET_CH5_AO_POWERON");
							io.dconCmdList.Add("$0075");

							io.dconTitleList.Add("SET_CH6_AO_POWERON");
							io.dconCmdList.Add("$0046");
							io.dconTitleList.Add("GET_CH6_AO_POWERON");
							io.dconCmdList.Add("$0076");

							io.dconTitleList.Add("SET_CH7_AO_POWERON");
							io.dconCmdList.Add("$0047");
							io.dconTitleList.Add("GET_CH7_AO_POWERON");
							io.dconCmdList.Add("$0077");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
						// Safe value setter and getter pairs, "~005" and "~004" plus the channel
						// digit, for CH0 to CH3.
						io.dconCmdList.Add("~0050");
						io.dconTitleList.Add("GET_CH0_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0040");

						io.dconTitleList.Add("SET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0051");
						io.dconTitleList.Add("GET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0041");

						io.dconTitleList.Add("SET_CH2_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0052");
						io.dconTitleList.Add("GET_CH2_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0042");
						
						io.dconTitleList.Add("SET_CH3_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0053");
						io.dconTitleList.Add("GET_CH3_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0043");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("SET_CH4_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0054");
							io.dconTitleList.Add("GET_CH4_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0044");

							io.dconTitleList.Add("SET_CH5_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0055");
							io.dconTitleList.Add("GET_CH5_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0045");

							io.dconTitleList.Add("SET_CH6_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0056");
							io.dconTitleList.Add("GET_CH6_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0046");

							io.dconTitleList.Add("SET_CH7_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0057");
							io.dconTitleList.Add("GET_CH7_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0047");
						}

						//***********************************//
						io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
						// Watchdog group in the common order and strings, with replies stored.
						io.dconCmdList.Add("~002");
						io.dconRecList.Add("!00FA");

						io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
						io.dconCmdList.Add("~0030FA");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");
						io.dconRecList.Add("!0000");

						io.dconTitleList.Add("CLEAR_WDT_FLAG");
						io.dconCmdList.Add("~001");
						io.dconRecList.Add("!00");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						io.dconRecList.Add("");

						//***********************************//
						if (ToFirmware(io.module.Firmware) >= 41472)
						{
							// Response delay entries only when ToFirmware returns 41472 or more;
							// here the setter's value is "0A" and the stored getter reply repeats
							// it.
							io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD0A");
							io.dconRecList.Add("!01");

							io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
							io.dconCmdList.Add("~00RD");
							io.dconRecList.Add("!010A");
						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87028U 87024U 87028C 87028CD 87024C 87028V 87028V2 97028U 97024U
                case "87028U":
				case "87024U":
				case "87028C":
				case "87028CD":
				case "87024C":
				case "87028V":
				case "87028V2":
				case "97028U":
				case "97024U":
					{
						// Nine IDs share this block, which stores no replies. Its groups mirror
						// the block above: reads, last reads, outputs, range and slew, power-on
						// and safe values for CH0 to CH3, each extended to CH7 when aoCh is above
						// 4. Wiring, watchdog and response-delay entries are then added
						// unconditionally.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						// Configuration setter; only its first two digits after "%" are replaced
						// by the address.
						io.dconCmdList.Add("%00013F0602");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						//***********************************//
						io.dconTitleList.Add("READ_CH0_AO");
						io.dconCmdList.Add("$0080");

						io.dconTitleList.Add("READ_CH1_AO");
						io.dconCmdList.Add("$0081");

						io.dconTitleList.Add("READ_CH2_AO");
						io.dconCmdList.Add("$0082");

						io.dconTitleList.Add("READ_CH3_AO");
						io.dconCmdList.Add("$0083");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("READ_CH4_AO");
							io.dconCmdList.Add("$0084");

							io.dconTitleList.Add("READ_CH5_AO");
							io.dconCmdList.Add("$0085");

							io.dconTitleList.Add("READ_CH6_AO");
							io.dconCmdList.Add("$0086");

							io.dconTitleList.Add("READ_CH7_AO");
							io.dconCmdList.Add("$0087");
						}

						//***********************************//
						io.dconTitleList.Add("READ_CH0_LAST_AO");
						io.dconCmdList.Add("$0060");

						io.dconTitleList.Add("READ_CH1_LAST_AO");
						io.dconCmdList.Add("$0061");

						io.dconTitleList.Add("READ_CH2_LAST_AO");
						io.dconCmdList.Add("$0062");

						io.dconTitleList.Add("READ_CH3_LAST_AO");
						io.dconCmdList.Add("$0063");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("READ_CH4_LAST_AO");
							io.dconCmdList.Add("$0064");

							io.dconTitleList.Add("READ_CH5_LAST_AO");
							io.dconCmdList.Add("$0065");

							io.dconTitleList.Add("READ_CH6_LAST_AO");
							io.dconCmdList.Add("$0066");

							io.dconTitleList.Add("READ_CH7_LAST_AO");
							io.dconCmdList.Add("$0067");
						}

						//***********************************//
						io.dconTitleList.Add("OUTPUT_CH0_AO");
						// Outputs are "#00" plus the channel digit plus four digits; "#0020000" is
						// sent as "#0520000" for address 5.
						io.dconCmdList.Add("#0000000");

						io.dconTitleList.Add("OUTPUT_CH1_AO");
						io.dconCmdList.Add("#0010000");

						io.dconTitleList.Add("OUTPUT_CH2_AO");
						io.dconCmdList.Add("#0020000");

						io.dconTitleList.Add("OUTPUT_CH3_AO");
						io.dconCmdList.Add("#0030000");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("OUTPUT_CH4_AO");
							io.dconCmdList.Add("#0040000");

							io.dconTitleList.Add("OUTPUT_CH5_AO");
							io.dconCmdList.Add("#0050000");

							io.dconTitleList.Add("OUTPUT_CH6_AO");
							io.dconCmdList.Add("#0060000");

							io.dconTitleList.Add("OUTPUT_CH7_AO");
							io.dconCmdList.Add("#0070000");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
						// Range and slew setter is "$009" plus the channel digit plus a
						// two-character setting; the getter stops after the channel digit. With
						// address 0x0B, "$009351" is sent as "$0B9351".
						io.dconCmdList.Add("$009051");

						io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0090");

						io.dconTitleList.Add("SET_CH1_AO_RANGE_SLEW");
						io.dconCmdList.Add("$009151");

						io.dconTitleList.Add("GET_CH1_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0091");

						io.dconTitleList.Add("SET_CH2_AO_RANGE_SLEW");
						io.dconCmdList.Add("$009251");

						io.dconTitleList.Add("GET_CH2_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0092");

						io.dconTitleList.Add("SET_CH3_AO_RANGE_SLEW");
						io.dconCmdList.Add("$009351");

						io.dconTitleList.Add("GET_CH3_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0093");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("SET_CH4_AO_RANGE_SLEW");
							io.dconCmdList.Add("$009451");

							io.dconTitleList.Add("GET_CH4_AO_RANGE_SLEW");
							io.dconCmdList.Add("$0094");

							io.dconTitleList.Add("SET_CH5_AO_RANGE_SLEW");
							io.dconCmdList.Add("$009551");

							io.dconTitleList.Add("GET_CH5_AO_RANGE_SLEW");
							io.dconCmdList.Add("$0095");

							io.dconTitleList.Add("SET_CH6_AO_RANGE_SLEW");
							io.dconCmdList.Add("$009651");

							io.dconTitleList.Add("GET_CH6_AO_RANGE_SLEW");
							io.dconCmdList.Add("$0096");

							io.dconTitleList.Add("SET_CH7_AO_RANGE_SLEW");
							io.dconCmdList.Add("$009751");

							io.dconTitleList.Add("GET_CH7_AO_RANGE_SLEW");
							io.dconCmdList.Add("$0097");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_POWERON");
						// Power-on setter and getter pairs, "$004" and "$007" plus the channel
						// digit.
						io.dconCmdList.Add("$0040");
						io.dconTitleList.Add("GET_CH0_AO_POWERON");
						io.dconCmdList.Add("$0070");

						io.dconTitleList.Add("SET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0041");
						io.dconTitleList.Add("GET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0071");

						io.dconTitleList.Add("SET_CH2_AO_POWERON");
						io.dconCmdList.Add("$0042");
						io.dconTitleList.Add("GET_CH2_AO_POWERON");
						io.dconCmdList.Add("$0072");

						io.dconTitleList.Add("SET_CH3_AO_POWERON");
						io.dconCmdList.Add("$0043");
						io.dconTitleList.Add("GET_CH3_AO_POWERON");
						io.dconCmdList.Add("$0073");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("SET_CH4_AO_POWERON");
							io.dconCmdList.Add("$0044");
							io.dconTitleList.Add("GET_CH4_AO_POWERON");
							io.dconCmdList.Add("$0074");

							io.dconTitleList.Add("SET_CH5_AO_POWERON");
							io.dconCmdList.Add("$0045");
							io.dconTitleList.Add("GET_CH5_AO_POWERON");
							io.dconCmdList.Add("$0075");

							io.dconTitleList.Add("SET_CH6_AO_POWERON");
							io.dconCmdList.Add("$0046");
							io.dconTitleList.Add("GET_CH6_AO_POWERON");
							io.dconCmdList.Add("$0076");

							io.dconTitleList.Add("SET_CH7_AO_POWERON");
							io.dconCmdList.Add("$0047");
							io.dconTitleList.Add("GET_CH7_AO_POWERON");
							io.dconCmdList.Add("$0077");
						}

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
						// Safe value setter and getter pairs, "~005" and "~004" plus the channel
						// digit.
						io.dconCmdList.Add("~0050");
						io.dconTitleList.Add("GET_CH0_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0040");

						io.dconTitleList.Add("SET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0051");
						io.dconTitleList.Add("GET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0041");

						io.dconTitleList.Add("SET_CH2_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0052");
						io.dconTitleList.Add("GET_CH2_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0042");
						
						io.dconTitleList.Add("SET_CH3_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0053");
						io.dconTitleList.Add("GET_CH3_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0043");

						if (io.module.aoCh > 4)
						{
							io.dconTitleList.Add("SET_CH4_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0054");
							io.dconTitleList.Add("GET_CH4_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0044");

							io.dconTitleList.Add("SET_CH5_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0055");
							io.dconTitleList.Add("GET_CH5_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0045");

							io.dconTitleList.Add("SET_CH6_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0056");
							io.dconTitleList.Add("GET_CH6_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0046");

							io.dconTitleList.Add("SET_CH7_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0057");
							io.dconTitleList.Add("GET_CH7_AO_SAFE_VALUE");
							io.dconCmdList.Add("~0047");
						}

						//***********************************//
						io.dconTitleList.Add("READ_WIRING_STATUS");
						// Wiring status read, sub-command "B" with no payload.
						io.dconCmdList.Add("$00B");

						// The watchdog titles here differ from other blocks (TIMER_ENABLE,
						// CLEAR_WDT_ALARM), but the five command strings are the same.
						io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
						io.dconCmdList.Add("~002");

						io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
						io.dconCmdList.Add("~0030FA");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");

						io.dconTitleList.Add("CLEAR_WDT_ALARM");
						io.dconCmdList.Add("~001");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");

						// Response delay setter with value "0F" and its getter, added for all nine
						// IDs.
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD0F");

						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87026P
                case "87026P":
					{
						// Block for ID "87026P", mixing outputs, inputs, alarms, DI counters and
						// latches, DO and watchdog, with no replies stored. Output pairs for CH0
						// and CH1 come first, followed by alarm limits for channels 0 to 2 and
						// input ranges for channels 0 to 5.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000702");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						//***********************************//
						io.dconTitleList.Add("OUTPUT_CH0_AO");
						// Outputs here carry four hex digits after the channel digit, as in
						// "#0003FFB"; reads use "$008" plus the channel digit.
						io.dconCmdList.Add("#0003FFB");

						io.dconTitleList.Add("READ_CH0_AO");
						io.dconCmdList.Add("$0080");

						io.dconTitleList.Add("OUTPUT_CH1_AO");
						io.dconCmdList.Add("#0014000");

						io.dconTitleList.Add("READ_CH1_AO");
						io.dconCmdList.Add("$0081");

						//***********************************//

						io.dconTitleList.Add("OUTPUT_MFDO");
						// Multi-function DO output with a two-digit value after "DO".
						io.dconCmdList.Add("@00DO07");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_HIGH_ALARM_LIMIT");
						// Alarm limit entries per channel, four each: set high, get high, set low,
						// get low, with "C<n>" as the trailing selector.
						io.dconCmdList.Add("@00HI+10.000C0");

						io.dconTitleList.Add("GET_CH0_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC0");

						io.dconTitleList.Add("SET_CH0_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C0");

						io.dconTitleList.Add("GET_CH0_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC0");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_HIGH_ALARM_LIMIT");
						// CH1 limits here use zero values in both setters, while CH0 and CH2 use
						// signed non-zero limits.
						io.dconCmdList.Add("@00HI+00.000C1");

						io.dconTitleList.Add("GET_CH1_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC1");

						io.dconTitleList.Add("SET_CH1_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO+00.000C1");

						io.dconTitleList.Add("GET_CH1_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC1");

						//***********************************//
						io.dconTitleList.Add("SET_CH2_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00HI+10.000C2");

						io.dconTitleList.Add("GET_CH2_HIGH_ALARM_LIMIT");
						io.dconCmdList.Add("@00RHC2");

						io.dconTitleList.Add("SET_CH2_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00LO-10.000C2");

						io.dconTitleList.Add("GET_CH2_LOW_ALARM_LIMIT");
						io.dconCmdList.Add("@00RLC2");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
						// Range and slew pairs for CH0 and CH1, "$009" plus the channel digit plus
						// "10".
						io.dconCmdList.Add("$009010");
						io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0090");

						io.dconTitleList.Add("SET_CH1_AO_RANGE_SLEW");
						io.dconCmdList.Add("$009110");
						io.dconTitleList.Add("GET_CH1_AO_RANGE_SLEW");
						io.dconCmdList.Add("$0091");


						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_POWERON");
						// Power-on and safe value pairs for CH0 and CH1, in the same layouts as
						// the output blocks above.
						io.dconCmdList.Add("$0040");
						io.dconTitleList.Add("GET_CH0_AO_POWERON");
						io.dconCmdList.Add("$0070");

						io.dconTitleList.Add("SET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0041");
						io.dconTitleList.Add("GET_CH1_AO_POWERON");
						io.dconCmdList.Add("$0071");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0050");
						io.dconTitleList.Add("GET_CH0_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0040");

						io.dconTitleList.Add("SET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0051");
						io.dconTitleList.Add("GET_CH1_AO_SAFE_VALUE");
						io.dconCmdList.Add("~0041");

						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Channel enable setter with payload "3F" and its getter.
						io.dconCmdList.Add("$0053F");
						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH5, with the same range code
						// for each.
						io.dconCmdList.Add("$007C0R08");
						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R08");
						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R08");
						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R08");
						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R08");
						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R08");
						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");

						//***********************************//
						io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
						// DO power-on safe value setter and getter; the setter's four digits are
						// sent as typed.
						io.dconCmdList.Add("~0050707");
						io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
						io.dconCmdList.Add("~004");
						//***********************************//
						io.dconTitleList.Add("SET_DI_REVERSE");
						// DI reverse setter and getter; the setter appends two digits to the
						// getter's "D".
						io.dconCmdList.Add("~00D01");
						io.dconTitleList.Add("GET_DI_REVERSE");
						io.dconCmdList.Add("~00D");
						//***********************************//
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						// Response delay setter with value "19" and its getter.
						io.dconCmdList.Add("~00RD19");
						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_DISABLE_AI_ALARM");
						// Per-channel alarm disable for CH0 to CH2, "DAC<n>" after the address.
						io.dconCmdList.Add("@00DAC0");

						io.dconTitleList.Add("SET_CH1_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DAC1");

						io.dconTitleList.Add("SET_CH2_DISABLE_AI_ALARM");
						io.dconCmdList.Add("@00DAC2");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_ENABLE_AI_ALARM_MODE");
						// Per-channel alarm enable for CH0 to CH2, "EALC<n>" after the address.
						io.dconCmdList.Add("@00EALC0");

						io.dconTitleList.Add("SET_CH1_ENABLE_AI_ALARM_MODE");
						io.dconCmdList.Add("@00EALC1");

						io.dconTitleList.Add("SET_CH2_ENABLE_AI_ALARM_MODE");
						io.dconCmdList.Add("@00EALC2");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
						// Counter clear and read pairs for CH0 to CH2, "CEC<n>" and "REC<n>".
						io.dconCmdList.Add("@00CEC0");

						io.dconTitleList.Add("READ_CH0_DI_COUNTER");
						io.dconCmdList.Add("@00REC0");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
						io.dconCmdList.Add("@00CEC1");

						io.dconTitleList.Add("READ_CH1_DI_COUNTER");
						io.dconCmdList.Add("@00REC1");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
						io.dconCmdList.Add("@00CEC2");

						io.dconTitleList.Add("READ_CH2_DI_COUNTER");
						io.dconCmdList.Add("@00REC2");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
						// High latch clears for CH0 to CH2, then the low latch clears.
						io.dconCmdList.Add("@00CHC0");

						io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC1");

						io.dconTitleList.Add("CLEAR_CH2_HIGH_ALARM_LATCH");
						io.dconCmdList.Add("@00CHC2");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC0");

						io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC1");

						io.dconTitleList.Add("CLEAR_CH2_LOW_ALARM_LATCH");
						io.dconCmdList.Add("@00CLC2");

						//***********************************//
						io.dconTitleList.Add("CLEAR_DI_LATCH");
						// DI latch clear, a single command with no selector.
						io.dconCmdList.Add("$00C");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_LAST_AO");
						// Last-output reads for CH0 and CH1, "$006" plus the channel digit.
						io.dconCmdList.Add("$0060");

						//***********************************//
						io.dconTitleList.Add("READ_CH1_LAST_AO");
						io.dconCmdList.Add("$0061");

						//***********************************//
						io.dconTitleList.Add("GET_CH0_ALARM_MODE");
						// Alarm mode getters for CH0 to CH2, "RAC<n>" after the address.
						io.dconCmdList.Add("@00RAC0");

						io.dconTitleList.Add("GET_CH1_ALARM_MODE");
						io.dconCmdList.Add("@00RAC1");

						io.dconTitleList.Add("GET_CH2_ALARM_MODE");
						io.dconCmdList.Add("@00RAC2");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_AI");
						// Analog reads for CH0 to CH5, one digit each after the address.
						io.dconCmdList.Add("#000");
						io.dconTitleList.Add("READ_CH1_AI");
						io.dconCmdList.Add("#001");
						io.dconTitleList.Add("READ_CH2_AI");
						io.dconCmdList.Add("#002");

						//***********************************//
						io.dconTitleList.Add("READ_CH3_AI");
						io.dconCmdList.Add("#003");

						//***********************************//
						io.dconTitleList.Add("READ_CH4_AI");
						io.dconCmdList.Add("#004");

						//***********************************//
						io.dconTitleList.Add("READ_CH5_AI");
						io.dconCmdList.Add("#005");

						//***********************************//
						io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
						// READ_SIMPLE_AI_ALARM_DIO_STATUS and READ_DI further down send the same
						// "@00DI" text under two titles.
						io.dconCmdList.Add("@00DI");

						//***********************************//
						io.dconTitleList.Add("READ_ALARM_DO_ON");
						// Alarm DO state read with no channel selector.
						io.dconCmdList.Add("@00RAO");

						//***********************************//
						io.dconTitleList.Add("READ_DI");
						io.dconCmdList.Add("@00DI");

						//***********************************//
						io.dconTitleList.Add("READ_DI_HIGH_LATCH");
						// DI latch reads, one with trailing 1 and one with trailing 0.
						io.dconCmdList.Add("$00L1");

						//***********************************//
						io.dconTitleList.Add("READ_DI_LOW_LATCH");
						io.dconCmdList.Add("$00L0");


						//***********************************//
						io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
						// Watchdog entries with the TIMER_ENABLE and CLEAR_WDT_ALARM titles and
						// the common five command strings.
						io.dconCmdList.Add("~002");

						io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
						io.dconCmdList.Add("~0030FA");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");

						io.dconTitleList.Add("CLEAR_WDT_ALARM");
						io.dconCmdList.Add("~001");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87041 87041P 87037 87057 87057P 87061 87064 87065 87066 87068 87069 87040 87046 87046W 87051 87053 87053P 87053A5 87053ML 87052 87058 87059 87042 87054 87055 87063
                // Twenty-six digital I/O IDs share this block, so its content is driven by
                // io.module.doCh and io.module.diCh rather than by the ID. Outputs and watchdog
                // entries need doCh above 0, inputs need diCh above 0, and counter entries change
                // format at diCh 16. Commands typed with "04" or "01" as address digits are
                // rewritten like the rest.
                case "87041":
				case "87041P":
				case "87037":
				case "87057":
				case "87057P":
				case "87061":
				case "87064":
				case "87065":
				case "87066":
				case "87068":
				case "87069":
				case "87040":
				case "87046":
				case "87046W":
				case "87051":
				case "87053":
				case "87053P":
				case "87053A5":
				case "87053ML":
				case "87052":
				case "87058":
				case "87059":
				case "87042":
				case "87054":
				case "87055":
				case "87063":
					{
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						// The same name, firmware and configuration replies are stored whichever
						// of these IDs matched.
						io.dconRecList.Add("!0087054");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00A1.8");

						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!04400A00");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						// Only the first "04" is overwritten later: for address 1 this is sent as
						// "%0104400A00", the second "04" staying as part of the payload.
						io.dconCmdList.Add("%0404400A00");
						io.dconRecList.Add("!04");

						//***********************************//
						if (io.module.doCh > 0)
						{
							// Entries in this group are added only for modules reporting at least
							// one output channel; a module with doCh 0 gets no output or watchdog
							// entries.
							io.dconTitleList.Add("OUTPUT_DO");
							// The output mask has one hex digit per four channels: 4 gives "@04F",
							// 8 "@04FF", 16 "@04FFFF" and 32 eight F digits. After the rewrite,
							// address 0x12 with doCh 8 sends "@12FF".
							if (io.module.doCh == 4)
								io.dconCmdList.Add("@04F");
							else if (io.module.doCh == 8)
								io.dconCmdList.Add("@04FF");
							else if (io.module.doCh == 16)
								io.dconCmdList.Add("@04FFFF");
							else if (io.module.doCh == 32)
								io.dconCmdList.Add("@04FFFFFFFF");

							io.dconRecList.Add(">");

							io.dconTitleList.Add("READ_DO");
							// "@04" is exactly three characters, so the rewrite keeps only the
							// prefix and the address: for address 0x0C it sends "@0C", because
							// Substring(3) of a three-character string is empty.
							io.dconCmdList.Add("@04");
							io.dconRecList.Add(">FF00");

							io.dconTitleList.Add("SET_DO_POWER_ON");
							// Power-on and safe value setters end in "5P" and "5S", and their
							// getters in "4P" and "4S"; all four are typed with "04" as address
							// digits.
							io.dconCmdList.Add("~045P");
							io.dconRecList.Add("!04");

							io.dconTitleList.Add("READ_DO_POWER_ON");
							io.dconCmdList.Add("~044P");
							io.dconRecList.Add("!04FF00");

							io.dconTitleList.Add("SET_DO_SAFE_VALUE");
							io.dconCmdList.Add("~045S");
							io.dconRecList.Add("!04");

							io.dconTitleList.Add("READ_DO_SAFE_VALUE");
							io.dconCmdList.Add("~044S");
							io.dconRecList.Add("!04FF00");
						}

						//***********************************//
						if (io.module.diCh > 0)
						{
							// READ_DI sends the same "@04" text as READ_DO, so for a module with
							// both kinds of channel the two titles issue identical commands.
							io.dconTitleList.Add("READ_DI");
							io.dconCmdList.Add("@04");
							io.dconRecList.Add(">FF00");

							io.dconTitleList.Add("READ_DI_HIGH_LATCH");
							io.dconCmdList.Add("$04L1");
							io.dconRecList.Add("!FF0000");

							io.dconTitleList.Add("READ_DI_LOW_LATCH");
							io.dconCmdList.Add("$04L0");
							io.dconRecList.Add("!FFFF00");

							io.dconTitleList.Add("CLEAR_DI_LATCH");
							// This clear is typed with "00" while its neighbours use "04"; after
							// the rewrite all three carry io.netAddress.
							io.dconCmdList.Add("$00C");

							//=========================================//
							if (io.module.diCh <= 16)
							{
								// Modules with 16 or fewer inputs address counters with one hex
								// digit after the address: CH10 reads with "#00A". CH0 to CH3 are
								// always listed, and for diCh 8 the test below adds CH4 to CH7 but
								// not CH8 and above.
								io.dconTitleList.Add("READ_CH0_DI_COUNTER");
								io.dconCmdList.Add("#000");

								io.dconTitleList.Add("READ_CH1_DI_COUNTER");
								io.dconCmdList.Add("#001");

								io.dconTitleList.Add("READ_CH2_DI_COUNTER");
								io.dconCmdList.Add("#002");

								io.dconTitleList.Add("READ_CH3_DI_COUNTER");
								io.dconCmdList.Add("#003");

								// True for diCh 5 to 16 in this branch, adding counter reads for
								// CH4 to CH7.
								if (io.module.diCh > 4)
								{
									io.dconTitleList.Add("READ_CH4_DI_COUNTER");
									io.dconCmdList.Add("#004");

									io.dconTitleList.Add("READ_CH5_DI_COUNTER");
									io.dconCmdList.Add("#005");

									io.dconTitleList.Add("READ_CH6_DI_COUNTER");
									io.dconCmdList.Add("#006");

									io.dconTitleList.Add("READ_CH7_DI_COUNTER");
									io.dconCmdList.Add("#007");
								}

								// True for diCh 9 to 16 here, adding counter reads for CH8 to CH15
								// with hex digits A to F for CH10 to CH15.
								if (io.module.diCh > 8)
								{
									io.dconTitleList.Add("READ_CH8_DI_COUNTER");
									io.dconCmdList.Add("#008");

									io.dconTitleList.Add("READ_CH9_DI_COUNTER");
									io.dconCmdList.Add("#009");

									io.dconTitleList.Add("READ_CH10_DI_COUNTER");
									io.dconCmdList.Add("#00A");

									io.dconTitleList.Add("READ_CH11_DI_COUNTER");
									io.dconCmdList.Add("#00B");

									io.dconTitleList.Add("READ_CH12_DI_COUNTER");
									io.dconCmdList.Add("#00C");

									io.dconTitleList.Add("READ_CH13_DI_COUNTER");
									io.dconCmdList.Add("#00D");

									io.dconTitleList.Add("READ_CH14_DI_COUNTER");
									io.dconCmdList.Add("#00E");

									io.dconTitleList.Add("READ_CH15_DI_COUNTER");
									io.dconCmdList.Add("#00F");
								}

								// Counter clears follow the reads, typed with "01" as address:
								// "$01C0" is sent as "$" plus the address plus "C0". Each clear
								// stores "!01" as its reply, and the same diCh tests extend them
								// to CH7 and CH15.
								io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
								io.dconCmdList.Add("$01C0");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
								io.dconCmdList.Add("$01C1");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
								io.dconCmdList.Add("$01C2");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
								io.dconCmdList.Add("$01C3");
								io.dconRecList.Add("!01");

								if (io.module.diCh > 4)
								{
									io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
									io.dconCmdList.Add("$01C4");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH5_DI_COUNTER");
									io.dconCmdList.Add("$01C5");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH6_DI_COUNTER");
									io.dconCmdList.Add("$01C6");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH7_DI_COUNTER");
									io.dconCmdList.Add("$01C7");
									io.dconRecList.Add("!01");
								}

								if (io.module.diCh > 8)
								{
									io.dconTitleList.Add("CLEAR_CH8_DI_COUNTER");
									io.dconCmdList.Add("$01C8");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH9_DI_COUNTER");
									io.dconCmdList.Add("$01C9");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH10_DI_COUNTER");
									io.dconCmdList.Add("$01CA");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH11_DI_COUNTER");
									io.dconCmdList.Add("$01CB");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH12_DI_COUNTER");
									io.dconCmdList.Add("$01CC");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH13_DI_COUNTER");
									io.dconCmdList.Add("$01CD");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH14_DI_COUNTER");
									io.dconCmdList.Add("$01CE");
									io.dconRecList.Add("!01");

									io.dconTitleList.Add("CLEAR_CH15_DI_COUNTER");
									io.dconCmdList.Add("$01CF");
									io.dconRecList.Add("!01");
								}
							}
							else
							{
								// Above 16 inputs the channel takes two hex digits, as in "#000A"
								// for CH10 and "#001F" for CH31. This branch lists CH0 to CH31
								// without further checks on diCh.
								io.dconTitleList.Add("READ_CH0_DI_COUNTER");
								io.dconCmdList.Add("#0000");

								io.dconTitleList.Add("READ_CH1_DI_COUNTER");
								io.dconCmdList.Add("#0001");

								io.dconTitleList.Add("READ_CH2_DI_COUNTER");
								io.dconCmdList.Add("#0002");

								io.dconTitleList.Add("READ_CH3_DI_COUNTER");
								io.dconCmdList.Add("#0003");

								io.dconTitleList.Add("READ_CH4_DI_COUNTER");
								io.dconCmdList.Add("#0004");

								io.dconTitleList.Add("READ_CH5_DI_COUNTER");
								io.dconCmdList.Add("#0005");

								io.dconTitleList.Add("READ_CH6_DI_COUNTER");
								io.dconCmdList.Add("#0006");

								io.dconTitleList.Add("READ_CH7_DI_COUNTER");
								io.dconCmdList.Add("#0007");

								io.dconTitleList.Add("READ_CH8_DI_COUNTER");
								io.dconCmdList.Add("#0008");

								io.dconTitleList.Add("READ_CH9_DI_COUNTER");
								io.dconCmdList.Add("#0009");

								io.dconTitleList.Add("READ_CH10_DI_COUNTER");
								io.dconCmdList.Add("#000A");

								io.dconTitleList.Add("READ_CH11_DI_COUNTER");
								io.dconCmdList.Add("#000B");

								io.dconTitleList.Add("READ_CH12_DI_COUNTER");
								io.dconCmdList.Add("#000C");

								io.dconTitleList.Add("READ_CH13_DI_COUNTER");
								io.dconCmdList.Add("#000D");

								io.dconTitleList.Add("READ_CH14_DI_COUNTER");
								io.dconCmdList.Add("#000E");

								io.dconTitleList.Add("READ_CH15_DI_COUNTER");
								io.dconCmdList.Add("#000F");

								io.dconTitleList.Add("READ_CH16_DI_COUNTER");
								io.dconCmdList.Add("#0010");

								io.dconTitleList.Add("READ_CH17_DI_COUNTER");
								io.dconCmdList.Add("#0011");

								io.dconTitleList.Add("READ_CH18_DI_COUNTER");
								io.dconCmdList.Add("#0012");

								io.dconTitleList.Add("READ_CH19_DI_COUNTER");
								io.dconCmdList.Add("#0013");

								io.dconTitleList.Add("READ_CH20_DI_COUNTER");
								io.dconCmdList.Add("#0014");

								io.dconTitleList.Add("READ_CH21_DI_COUNTER");
								io.dconCmdList.Add("#0015");

								io.dconTitleList.Add("READ_CH22_DI_COUNTER");
								io.dconCmdList.Add("#0016");

								io.dconTitleList.Add("READ_CH23_DI_COUNTER");
								io.dconCmdList.Add("#0017");

								io.dconTitleList.Add("READ_CH24_DI_COUNTER");
								io.dconCmdList.Add("#0018");

								io.dconTitleList.Add("READ_CH25_DI_COUNTER");
								io.dconCmdList.Add("#0019");

								io.dconTitleList.Add("READ_CH26_DI_COUNTER");
								io.dconCmdList.Add("#001A");

								io.dconTitleList.Add("READ_CH27_DI_COUNTER");
								io.dconCmdList.Add("#001B");

								io.dconTitleList.Add("READ_CH28_DI_COUNTER");
								io.dconCmdList.Add("#001C");

								io.dconTitleList.Add("READ_CH29_DI_COUNTER");
								io.dconCmdList.Add("#001D");

								io.dconTitleList.Add("READ_CH30_DI_COUNTER");
								io.dconCmdList.Add("#001E");

								io.dconTitleList.Add("READ_CH31_DI_COUNTER");
								io.dconCmdList.Add("#001F");

								// Clears in the two-digit form: CH26 is "$01C1A", sent with the
								// module's address in place of "01", each with "!01" as stored
								// reply.
								io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
								io.dconCmdList.Add("$01C00");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
								io.dconCmdList.Add("$01C01");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH2_DI_COUNTER");
								io.dconCmdList.Add("$01C02");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH3_DI_COUNTER");
								io.dconCmdList.Add("$01C03");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH4_DI_COUNTER");
								io.dconCmdList.Add("$01C04");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH5_DI_COUNTER");
								io.dconCmdList.Add("$01C05");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH6_DI_COUNTER");
								io.dconCmdList.Add("$01C06");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH7_DI_COUNTER");
								io.dconCmdList.Add("$01C07");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH8_DI_COUNTER");
								io.dconCmdList.Add("$01C08");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH9_DI_COUNTER");
								io.dconCmdList.Add("$01C09");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH10_DI_COUNTER");
								io.dconCmdList.Add("$01C0A");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH11_DI_COUNTER");
								io.dconCmdList.Add("$01C0B");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH12_DI_COUNTER");
								io.dconCmdList.Add("$01C0C");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH13_DI_COUNTER");
								io.dconCmdList.Add("$01C0D");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH14_DI_COUNTER");
								io.dconCmdList.Add("$01C0E");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH15_DI_COUNTER");
								io.dconCmdList.Add("$01C0F");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH16_DI_COUNTER");
								io.dconCmdList.Add("$01C10");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH17_DI_COUNTER");
								io.dconCmdList.Add("$01C11");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH18_DI_COUNTER");
								io.dconCmdList.Add("$01C12");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH19_DI_COUNTER");
								io.dconCmdList.Add("$01C13");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH20_DI_COUNTER");
								io.dconCmdList.Add("$01C14");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH21_DI_COUNTER");
								io.dconCmdList.Add("$01C15");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH22_DI_COUNTER");
								io.dconCmdList.Add("$01C16");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH23_DI_COUNTER");
								io.dconCmdList.Add("$01C17");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH24_DI_COUNTER");
								io.dconCmdList.Add("$01C18");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH25_DI_COUNTER");
								io.dconCmdList.Add("$01C19");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH26_DI_COUNTER");
								io.dconCmdList.Add("$01C1A");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH27_DI_COUNTER");
								io.dconCmdList.Add("$01C1B");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH28_DI_COUNTER");
								io.dconCmdList.Add("$01C1C");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH29_DI_COUNTER");
								io.dconCmdList.Add("$01C1D");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH30_DI_COUNTER");
								io.dconCmdList.Add("$01C1E");
								io.dconRecList.Add("!01");

								io.dconTitleList.Add("CLEAR_CH31_DI_COUNTER");
								io.dconCmdList.Add("$01C1F");
								io.dconRecList.Add("!01");
							}
						}

						//***********************************//
						if (io.module.doCh > 0)
						{
							// Watchdog entries depend on doCh, so a module with inputs only gets
							// none of these five.
							io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
							io.dconCmdList.Add("~002");
							io.dconRecList.Add("!00FA");

							io.dconTitleList.Add("SET_WDT_STATUS_TIMER");
							io.dconCmdList.Add("~0030FA");
							io.dconRecList.Add("!00");

							io.dconTitleList.Add("READ_WDT_STATUS");
							io.dconCmdList.Add("~000");
							io.dconRecList.Add("!0000");

							io.dconTitleList.Add("CLEAR_WDT_FLAG");
							io.dconCmdList.Add("~001");
							io.dconRecList.Add("!00");

							io.dconTitleList.Add("HOST_OK");
							io.dconCmdList.Add("~**");
							io.dconRecList.Add("");

						}
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87082
                case "87082":
					{
						// Block for ID "87082", a two-channel counter with no replies stored. Most
						// settings come as setter and getter pairs in which the setter is the
						// getter with a value appended.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001510604");

						if (io.module.ID != "87082")
						{
							io.dconTitleList.Add("GET_MODULE_PROTOCOL");
							io.dconCmdList.Add("$00P");

							io.dconTitleList.Add("SET_MODULE_PROTOCOL");
							io.dconCmdList.Add("$00P1");

						}
						//***********************************//
						io.dconTitleList.Add("SET_CH0_COUNTER_ENABLE_STATUS");
						// Enable setter is the getter with one more digit appended: "$0050" is the
						// CH0 getter and "$00501" its setter. For address 0x0D these are sent as
						// "$0D50" and "$0D501".
						io.dconCmdList.Add("$00501");

						io.dconTitleList.Add("GET_CH0_COUNTER_ENABLE_STATUS");
						io.dconCmdList.Add("$0050");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_COUNTER_ENABLE_STATUS");
						io.dconCmdList.Add("$00511");

						io.dconTitleList.Add("GET_CH1_COUNTER_ENABLE_STATUS");
						io.dconCmdList.Add("$0051");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_SIGNAL");
						io.dconCmdList.Add("$00B1");

						io.dconTitleList.Add("GET_CH0_INPUT_SIGNAL");
						io.dconCmdList.Add("$00B");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_INPUT_SIGNAL");
						io.dconCmdList.Add("$00B1");

						io.dconTitleList.Add("GET_CH1_INPUT_SIGNAL");
						io.dconCmdList.Add("$00B");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_PRESET_COUNTER");
						// Preset setter is "@00P" plus the channel digit plus eight digits; the
						// getter is "@00G" plus the channel digit.
						io.dconCmdList.Add("@00P000000000");

						io.dconTitleList.Add("GET_CH0_PRESET_COUNTER");
						io.dconCmdList.Add("@00G0");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00P100000000");

						io.dconTitleList.Add("GET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00G1");
						//***********************************//

						io.dconTitleList.Add("SET_CH0_MAX_COUNTER");
						// Maximum counter setter is "$003" plus the channel digit plus eight hex
						// digits; the getter stops after the channel digit.
						io.dconCmdList.Add("$0030FFFFFFFF");

						io.dconTitleList.Add("GET_CH0_MAX_COUNTER");
						io.dconCmdList.Add("$0030");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031FFFFFFFF");

						io.dconTitleList.Add("GET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031");

						//***********************************//
						io.dconTitleList.Add("SET_HIGH_TRIGGER_LEVEL_VOLTAGE");
						// Trigger level setters append two digits to "1H" or "1L"; the getters
						// stop at the letter.
						io.dconCmdList.Add("$001H29");

						io.dconTitleList.Add("GET_HIGH_TRIGGER_LEVEL_VOLTAGE");
						io.dconCmdList.Add("$001H");

						//***********************************//
						io.dconTitleList.Add("SET_LOW_TRIGGER_LEVEL_VOLTAGE");
						io.dconCmdList.Add("$001L09");

						io.dconTitleList.Add("GET_LOW_TRIGGER_LEVEL_VOLTAGE");
						io.dconCmdList.Add("$001L");

						//***********************************//
						io.dconTitleList.Add("SET_LOW_SIGNAL_WIDTH");
						// Signal width setters append five digits to "0L" or "0H"; the getters
						// stop at the letter.
						io.dconCmdList.Add("$000L00012");

						io.dconTitleList.Add("GET_LOW_SIGNAL_WIDTH");
						io.dconCmdList.Add("$000L");

						//***********************************//
						io.dconTitleList.Add("SET_HIGH_SIGNAL_WIDTH");
						io.dconCmdList.Add("$000H00012");

						io.dconTitleList.Add("GET_HIGH_SIGNAL_WIDTH");
						io.dconCmdList.Add("$000H");

						//***********************************//
						io.dconTitleList.Add("SET_LOW_PASS_FILTER_ENABLE_STATUS");
						// Low pass filter enable setter and getter for the module.
						io.dconCmdList.Add("$0041");

						io.dconTitleList.Add("GET_LOW_PASS_FILTER_ENABLE_STATUS");
						io.dconCmdList.Add("$004");

						//***********************************//
						io.dconTitleList.Add("SET_GATE_MODE");
						// Gate mode setter and getter; the setter appends one digit to "A".
						io.dconCmdList.Add("$00A1");

						io.dconTitleList.Add("GET_GATE_MODE");
						io.dconCmdList.Add("$00A");

						//***********************************//
						io.dconTitleList.Add("SET_CF_ALARM_MODE");
						// Alarm mode setter and getter under the "~" prefix; the setter appends
						// one digit to "A".
						io.dconCmdList.Add("~00A0");

						io.dconTitleList.Add("GET_CF_ALARM_MODE");
						io.dconCmdList.Add("~00A");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_CF_ALARM_VALUE");
						// Alarm value setters carry eight hex digits after "PA" or "SA"; the
						// getters are "RP" and "RA".
						io.dconCmdList.Add("@00PAFFFFFFFF");

						io.dconTitleList.Add("GET_CH0_CF_ALARM_VALUE");
						io.dconCmdList.Add("@00RP");

						//***********************************//
						io.dconTitleList.Add("SET_CH1_CF_ALARM_VALUE");
						io.dconCmdList.Add("@00SAFFFFFFFF");

						io.dconTitleList.Add("GET_CH1_CF_ALARM_VALUE");
						io.dconCmdList.Add("@00RA");

						//***********************************//
						io.dconTitleList.Add("READ_CF_ALARM_DO_STATUS");
						// DIO status read, then the DO output with a two-digit value.
						io.dconCmdList.Add("@00DI");

						//***********************************//
						io.dconTitleList.Add("SET_CF_DO_OUTPUT");
						io.dconCmdList.Add("@00DO03");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_CF_ALARM_STATUS");
						io.dconCmdList.Add("@00EA0");//是否启用报警器

						io.dconTitleList.Add("SET_CH1_CF_ALARM_STATUS");
						io.dconCmdList.Add("@00EA1");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_COUNTER");
						// Counter clears for CH0 and CH1, "$006" plus the channel digit.
						io.dconCmdList.Add("$0060");

						io.dconTitleList.Add("CLEAR_CH1_COUNTER");
						io.dconCmdList.Add("$0061");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_COUNTER_FREQ");
						// Counter and frequency reads for CH0 and CH1, one digit each after the
						// address.
						io.dconCmdList.Add("#000");

						io.dconTitleList.Add("READ_CH1_COUNTER_FREQ");
						io.dconCmdList.Add("#001");

						//***********************************//
						io.dconTitleList.Add("SET_LED_MODE");
						// LED mode setter and getter; the setter appends one digit to "8".
						io.dconCmdList.Add("$0082");

						io.dconTitleList.Add("GET_LED_MODE");
						io.dconCmdList.Add("$008");

						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87084
                case "87084":
					{
						// Block for ID "87084", eight counter channels with a reply stored for
						// each entry.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");
						io.dconRecList.Add("!007084");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconRecList.Add("!00A1.9");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");
						io.dconRecList.Add("!00000000");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001000600");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");
						io.dconRecList.Add("!0001");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						io.dconRecList.Add("!00");

						//***********************************//
						io.dconTitleList.Add("SET_COUNTER_ENABLE_STATUS");
						// Counter enable setter with payload "FF" and its getter.
						io.dconCmdList.Add("$005FF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_COUNTER_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						io.dconRecList.Add("!01FF");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_COUNTER_FREQ");
						// Counter reads for CH0 to CH7. The float frequency reads further down
						// send these same "#00<n>" strings and differ only in title and stored
						// reply.
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH1_COUNTER_FREQ");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH2_COUNTER_FREQ");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH3_COUNTER_FREQ");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH4_COUNTER_FREQ");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH5_COUNTER_FREQ");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH6_COUNTER_FREQ");
						io.dconCmdList.Add("#006");
						io.dconRecList.Add(">00000001");

						io.dconTitleList.Add("READ_CH7_COUNTER_FREQ");
						io.dconCmdList.Add("#007");
						io.dconRecList.Add(">00000001");

						//***********************************//
						io.dconTitleList.Add("READ_COUNTER_OVERFLOW");
						// Overflow read, sub-command "7" with no payload.
						io.dconCmdList.Add("$007");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_COUNTER");
						// Counter clears for CH0 to CH7, "$006" plus the channel digit.
						io.dconCmdList.Add("$0060");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH1_COUNTER");
						io.dconCmdList.Add("$0061");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH2_COUNTER");
						io.dconCmdList.Add("$0062");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH3_COUNTER");
						io.dconCmdList.Add("$0063");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH4_COUNTER");
						io.dconCmdList.Add("$0064");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH5_COUNTER");
						io.dconCmdList.Add("$0065");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH6_COUNTER");
						io.dconCmdList.Add("$0066");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("CLEAR_CH7_COUNTER");
						io.dconCmdList.Add("$0067");
						io.dconRecList.Add("!01");

						//***********************************//
						io.dconTitleList.Add("SET_STOP_ON_OVERFLOW");
						// Stop-on-overflow setter and getter; the setter appends "FF" to "SC".
						io.dconCmdList.Add("@00SCFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_STOP_ON_OVERFLOW");
						io.dconCmdList.Add("@00SC");
						io.dconRecList.Add("!01FF");

						//***********************************//
						io.dconTitleList.Add("READ_CH0_FLOAT_FREQ");
						// Float frequency reads, identical command text to the counter reads
						// above.
						io.dconCmdList.Add("#000");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH1_FLOAT_FREQ");
						io.dconCmdList.Add("#001");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH2_FLOAT_FREQ");
						io.dconCmdList.Add("#002");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH3_FLOAT_FREQ");
						io.dconCmdList.Add("#003");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH4_FLOAT_FREQ");
						io.dconCmdList.Add("#004");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH5_FLOAT_FREQ");
						io.dconCmdList.Add("#005");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH6_FLOAT_FREQ");
						io.dconCmdList.Add("#006");
						io.dconRecList.Add(">+000000.");

						io.dconTitleList.Add("READ_CH7_FLOAT_FREQ");
						io.dconCmdList.Add("#007");
						io.dconRecList.Add(">+000000.");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_INPUT_RANGE");
						// Range setter and getter pairs for CH0 to CH7, with the same range code
						// for each.
						io.dconCmdList.Add("$007C0R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_INPUT_RANGE");
						io.dconCmdList.Add("$008C0");
						io.dconRecList.Add("!01C0R51");

						io.dconTitleList.Add("SET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$007C1R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_INPUT_RANGE");
						io.dconCmdList.Add("$008C1");
						io.dconRecList.Add("!01C1R51");

						io.dconTitleList.Add("SET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$007C2R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_INPUT_RANGE");
						io.dconCmdList.Add("$008C2");
						io.dconRecList.Add("!01C2R51");

						io.dconTitleList.Add("SET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$007C3R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_INPUT_RANGE");
						io.dconCmdList.Add("$008C3");
						io.dconRecList.Add("!01C3R51");

						io.dconTitleList.Add("SET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$007C4R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_INPUT_RANGE");
						io.dconCmdList.Add("$008C4");
						io.dconRecList.Add("!01C4R51");

						io.dconTitleList.Add("SET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$007C5R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_INPUT_RANGE");
						io.dconCmdList.Add("$008C5");
						io.dconRecList.Add("!01C5R51");

						io.dconTitleList.Add("SET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$007C6R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_INPUT_RANGE");
						io.dconCmdList.Add("$008C6");
						io.dconRecList.Add("!01C6R51");

						io.dconTitleList.Add("SET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$007C7R51");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_INPUT_RANGE");
						io.dconCmdList.Add("$008C7");
						io.dconRecList.Add("!01C7R51");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_PRESET_COUNTER");
						// Preset pairs for CH0 to CH7: "@00P" plus the channel digit plus eight
						// digits, and "@00G" plus the channel digit.
						io.dconCmdList.Add("@00P000000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_PRESET_COUNTER");
						io.dconCmdList.Add("@00G0");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00P100000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00G1");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH2_PRESET_COUNTER");
						io.dconCmdList.Add("@00P200000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_PRESET_COUNTER");
						io.dconCmdList.Add("@00G2");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH3_PRESET_COUNTER");
						io.dconCmdList.Add("@00P300000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_PRESET_COUNTER");
						io.dconCmdList.Add("@00G3");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH4_PRESET_COUNTER");
						io.dconCmdList.Add("@00P400000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_PRESET_COUNTER");
						io.dconCmdList.Add("@00G4");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH5_PRESET_COUNTER");
						io.dconCmdList.Add("@00P500000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_PRESET_COUNTER");
						io.dconCmdList.Add("@00G5");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH6_PRESET_COUNTER");
						io.dconCmdList.Add("@00P600000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_PRESET_COUNTER");
						io.dconCmdList.Add("@00G6");
						io.dconRecList.Add("!0100000000");

						io.dconTitleList.Add("SET_CH7_PRESET_COUNTER");
						io.dconCmdList.Add("@00P700000000");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_PRESET_COUNTER");
						io.dconCmdList.Add("@00G7");
						io.dconRecList.Add("!0100000000");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_MAX_COUNTER");
						// Maximum counter pairs for CH0 to CH7: "$003" plus the channel digit plus
						// eight hex digits, and the getter without the digits.
						io.dconCmdList.Add("$0030FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_MAX_COUNTER");
						io.dconCmdList.Add("$0030");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH2_MAX_COUNTER");
						io.dconCmdList.Add("$0032FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_MAX_COUNTER");
						io.dconCmdList.Add("$0032");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH3_MAX_COUNTER");
						io.dconCmdList.Add("$0033FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_MAX_COUNTER");
						io.dconCmdList.Add("$0033");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH4_MAX_COUNTER");
						io.dconCmdList.Add("$0034FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_MAX_COUNTER");
						io.dconCmdList.Add("$0034");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH5_MAX_COUNTER");
						io.dconCmdList.Add("$0035FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_MAX_COUNTER");
						io.dconCmdList.Add("$0035");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH6_MAX_COUNTER");
						io.dconCmdList.Add("$0036FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_MAX_COUNTER");
						io.dconCmdList.Add("$0036");
						io.dconRecList.Add("!01FFFFFFFF");

						io.dconTitleList.Add("SET_CH7_MAX_COUNTER");
						io.dconCmdList.Add("$0037FFFFFFFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_MAX_COUNTER");
						io.dconCmdList.Add("$0037");
						io.dconRecList.Add("!01FFFFFFFF");

						//***********************************//
						io.dconTitleList.Add("SET_FREQ_TIMEOUT");
						// Frequency timeout and mode setters and getters; each setter appends two
						// characters to its getter.
						io.dconCmdList.Add("@00FT05");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_FREQ_TIMEOUT");
						io.dconCmdList.Add("@00FT");
						io.dconRecList.Add("!0105");

						io.dconTitleList.Add("SET_FREQ_MODE");
						io.dconCmdList.Add("@00FHFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_FREQ_MODE");
						io.dconCmdList.Add("@00FH");
						io.dconRecList.Add("!01FF");

						//***********************************//
						io.dconTitleList.Add("READ_DI_XOR_LOW_PASS_FILTER");
						// DIO read, then the XOR setter and getter; the setter appends "FF" to
						// "X".
						io.dconCmdList.Add("@00DI");
						io.dconRecList.Add("!01FFFF");

						io.dconTitleList.Add("SET_CF_XOR");
						io.dconCmdList.Add("$00XFF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CF_XOR");
						io.dconCmdList.Add("$00X");
						io.dconRecList.Add("!01FF");

						//***********************************//
						io.dconTitleList.Add("SET_LOW_PASS_FILTER_ENABLE_STATUS");
						// Low pass filter enable setter with payload "FF" and its getter.
						io.dconCmdList.Add("$004FF");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_LOW_PASS_FILTER_ENABLE_STATUS");
						io.dconCmdList.Add("$004");
						io.dconRecList.Add("!01FF");

						//***********************************//
						io.dconTitleList.Add("SET_CH0_LOW_PASS_FILTER");
						// Per-channel filter setter is "$000" plus the channel digit plus five
						// digits; the getter stops after the channel digit. CH3's getter "$0003"
						// is sent as "$0A03" for address 0x0A.
						io.dconCmdList.Add("$000000001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH0_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0000");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH1_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000100001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH1_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0001");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH2_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000200001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH2_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0002");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH3_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000300001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH3_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0003");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH4_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000400001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH4_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0004");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH5_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000500001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH5_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0005");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH6_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000600001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH6_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0006");
						io.dconRecList.Add("!0100001");

						io.dconTitleList.Add("SET_CH7_LOW_PASS_FILTER");
						io.dconCmdList.Add("$000700001");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_CH7_LOW_PASS_FILTER");
						io.dconCmdList.Add("$0007");
						io.dconRecList.Add("!0100001");

						//***********************************//
						io.dconTitleList.Add("SET_BATTERY_BACKUP_STATUS");
						// Battery backup setter and getter; the setter appends two digits to "BB".
						io.dconCmdList.Add("@00BB00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_BATTERY_BACKUP_STATUS");
						io.dconCmdList.Add("@00BB");
						io.dconRecList.Add("!0100");

						//***********************************//
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						// Response delay pair, added unconditionally here.
						io.dconCmdList.Add("~00RD00");
						io.dconRecList.Add("!01");

						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						io.dconRecList.Add("!0100");

						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87088
                case "87088":
					{
						// Block for ID "87088", eight PWM channels; no replies are stored except
						// one for the DI reverse setter.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001500600");

						io.dconTitleList.Add("GET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P");

						io.dconTitleList.Add("SET_MODULE_PROTOCOL");
						io.dconCmdList.Add("$00P1");
						//***********************************//
						io.dconTitleList.Add("OUTPUT_PWM");
						// PWM output with a two-digit value after "DO", then the synchronous start
						// command.
						io.dconCmdList.Add("@00DO80");

						io.dconTitleList.Add("OUTPUT_SYNC_PWM");
						io.dconCmdList.Add("$00Y0");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_PWM_FREQ");
						// Each channel gets six setter and getter pairs in the same order:
						// frequency, duty, pulse count, pulse mode, sync start and DI trigger. The
						// layout is "$00C" plus the channel digit plus a letter, with a value
						// after the letter in setters; "$00C3D50.0" is sent as "$05C3D50.0" for
						// address 5.
						io.dconCmdList.Add("$00C0F001000");
						io.dconTitleList.Add("GET_CH0_PWM_FREQ");
						io.dconCmdList.Add("$00C0F");

						io.dconTitleList.Add("SET_CH0_PWM_DUTY");
						io.dconCmdList.Add("$00C0D50.0");
						io.dconTitleList.Add("GET_CH0_PWM_DUTY");
						io.dconCmdList.Add("$00C0D");

						io.dconTitleList.Add("SET_CH0_PULSE_COUNT");
						io.dconCmdList.Add("$00C0P0001");
						io.dconTitleList.Add("GET_CH0_PULSE_COUNT");
						io.dconCmdList.Add("$00C0P");

						io.dconTitleList.Add("SET_CH0_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C0M1");
						io.dconTitleList.Add("GET_CH0_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C0M");

						io.dconTitleList.Add("SET_CH0_SYNC_START_PWM");
						io.dconCmdList.Add("$00C0N1");
						io.dconTitleList.Add("GET_CH0_SYNC_START_PWM");
						io.dconCmdList.Add("$00C0N");

						io.dconTitleList.Add("SET_CH0_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C0T0");
						io.dconTitleList.Add("GET_CH0_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C0T");
						//***********************************//
						io.dconTitleList.Add("SET_CH1_PWM_FREQ");
						io.dconCmdList.Add("$00C1F001000");
						io.dconTitleList.Add("GET_CH1_PWM_FREQ");
						io.dconCmdList.Add("$00C1F");

						io.dconTitleList.Add("SET_CH1_PWM_DUTY");
						io.dconCmdList.Add("$00C1D50.0");
						io.dconTitleList.Add("GET_CH1_PWM_DUTY");
						io.dconCmdList.Add("$00C1D");

						io.dconTitleList.Add("SET_CH1_PULSE_COUNT");
						io.dconCmdList.Add("$00C1P0001");
						io.dconTitleList.Add("GET_CH1_PULSE_COUNT");
						io.dconCmdList.Add("$00C1P");

						io.dconTitleList.Add("SET_CH1_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C1M1");
						io.dconTitleList.Add("GET_CH1_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C1M");

						io.dconTitleList.Add("SET_CH1_SYNC_START_PWM");
						io.dconCmdList.Add("$00C1N1");
						io.dconTitleList.Add("GET_CH1_SYNC_START_PWM");
						io.dconCmdList.Add("$00C1N");

						io.dconTitleList.Add("SET_CH1_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C1T0");
						io.dconTitleList.Add("GET_CH1_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C1T");
						//***********************************//
						io.dconTitleList.Add("SET_CH2_PWM_FREQ");
						io.dconCmdList.Add("$00C2F001000");
						io.dconTitleList.Add("GET_CH2_PWM_FREQ");
						io.dconCmdList.Add("$00C2F");

						io.dconTitleList.Add("SET_CH2_PWM_DUTY");
						io.dconCmdList.Add("$00C2D50.0");
						io.dconTitleList.Add("GET_CH2_PWM_DUTY");
						io.dconCmdList.Add("$00C2D");

						io.dconTitleList.Add("SET_CH2_PULSE_COUNT");
						io.dconCmdList.Add("$00C2P0001");
						io.dconTitleList.Add("GET_CH2_PULSE_COUNT");
						io.dconCmdList.Add("$00C2P");

						io.dconTitleList.Add("SET_CH2_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C2M1");
						io.dconTitleList.Add("GET_CH2_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C2M");

						io.dconTitleList.Add("SET_CH2_SYNC_START_PWM");
						io.dconCmdList.Add("$00C2N1");
						io.dconTitleList.Add("GET_CH2_SYNC_START_PWM");
						io.dconCmdList.Add("$00C2N");

						io.dconTitleList.Add("SET_CH2_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C2T0");
						io.dconTitleList.Add("GET_CH2_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C2T");
						//***********************************//
						io.dconTitleList.Add("SET_CH3_PWM_FREQ");
						io.dconCmdList.Add("$00C3F001000");
						io.dconTitleList.Add("GET_CH3_PWM_FREQ");
						io.dconCmdList.Add("$00C3F");

						io.dconTitleList.Add("SET_CH3_PWM_DUTY");
						io.dconCmdList.Add("$00C3D50.0");
						io.dconTitleList.Add("GET_CH3_PWM_DUTY");
						io.dconCmdList.Add("$00C3D");

						io.dconTitleList.Add("SET_CH3_PULSE_COUNT");
						io.dconCmdList.Add("$00C3P0001");
						io.dconTitleList.Add("GET_CH3_PULSE_COUNT");
						io.dconCmdList.Add("$00C3P");

						io.dconTitleList.Add("SET_CH3_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C3M1");
						io.dconTitleList.Add("GET_CH3_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C3M");

						io.dconTitleList.Add("SET_CH3_SYNC_START_PWM");
						io.dconCmdList.Add("$00C3N1");
						io.dconTitleList.Add("GET_CH3_SYNC_START_PWM");
						io.dconCmdList.Add("$00C3N");

						io.dconTitleList.Add("SET_CH3_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C3T0");
						io.dconTitleList.Add("GET_CH3_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C3T");
						//***********************************//
						io.dconTitleList.Add("SET_CH4_PWM_FREQ");
						io.dconCmdList.Add("$00C4F001000");
						io.dconTitleList.Add("GET_CH4_PWM_FREQ");
						io.dconCmdList.Add("$00C4F");

						io.dconTitleList.Add("SET_CH4_PWM_DUTY");
						io.dconCmdList.Add("$00C4D50.0");
						io.dconTitleList.Add("GET_CH4_PWM_DUTY");
						io.dconCmdList.Add("$00C4D");

						io.dconTitleList.Add("SET_CH4_PULSE_COUNT");
						io.dconCmdList.Add("$00C4P0001");
						io.dconTitleList.Add("GET_CH4_PULSE_COUNT");
						io.dconCmdList.Add("$00C4P");

						io.dconTitleList.Add("SET_CH4_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C4M1");
						io.dconTitleList.Add("GET_CH4_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C4M");

						io.dconTitleList.Add("SET_CH4_SYNC_START_PWM");
						io.dconCmdList.Add("$00C4N1");
						io.dconTitleList.Add("GET_CH4_SYNC_START_PWM");
						io.dconCmdList.Add("$00C4N");

						io.dconTitleList.Add("SET_CH4_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C4T0");
						io.dconTitleList.Add("GET_CH4_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C4T");
						//***********************************//
						io.dconTitleList.Add("SET_CH5_PWM_FREQ");
						io.dconCmdList.Add("$00C5F001000");
						io.dconTitleList.Add("GET_CH5_PWM_FREQ");
						io.dconCmdList.Add("$00C5F");

						io.dconTitleList.Add("SET_CH5_PWM_DUTY");
						io.dconCmdList.Add("$00C5D50.0");
						io.dconTitleList.Add("GET_CH5_PWM_DUTY");
						io.dconCmdList.Add("$00C5D");

						io.dconTitleList.Add("SET_CH5_PULSE_COUNT");
						io.dconCmdList.Add("$00C5P0001");
						io.dconTitleList.Add("GET_CH5_PULSE_COUNT");
						io.dconCmdList.Add("$00C5P");

						io.dconTitleList.Add("SET_CH5_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C5M1");
						io.dconTitleList.Add("GET_CH5_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C5M");

						io.dconTitleList.Add("SET_CH5_SYNC_START_PWM");
						io.dconCmdList.Add("$00C5N1");
						io.dconTitleList.Add("GET_CH5_SYNC_START_PWM");
						io.dconCmdList.Add("$00C5N");

						io.dconTitleList.Add("SET_CH5_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C5T0");
						io.dconTitleList.Add("GET_CH5_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C5T");
						//***********************************//
						io.dconTitleList.Add("SET_CH6_PWM_FREQ");
						io.dconCmdList.Add("$00C6F001000");
						io.dconTitleList.Add("GET_CH6_PWM_FREQ");
						io.dconCmdList.Add("$00C6F");

						io.dconTitleList.Add("SET_CH6_PWM_DUTY");
						io.dconCmdList.Add("$00C6D50.0");
						io.dconTitleList.Add("GET_CH6_PWM_DUTY");
						io.dconCmdList.Add("$00C6D");

						io.dconTitleList.Add("SET_CH6_PULSE_COUNT");
						io.dconCmdList.Add("$00C6P0001");
						io.dconTitleList.Add("GET_CH6_PULSE_COUNT");
						io.dconCmdList.Add("$00C6P");

						io.dconTitleList.Add("SET_CH6_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C6M1");
						io.dconTitleList.Add("GET_CH6_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C6M");

						io.dconTitleList.Add("SET_CH6_SYNC_START_PWM");
						io.dconCmdList.Add("$00C6N1");
						io.dconTitleList.Add("GET_CH6_SYNC_START_PWM");
						io.dconCmdList.Add("$00C6N");

						io.dconTitleList.Add("SET_CH6_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C6T0");
						io.dconTitleList.Add("GET_CH6_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C6T");
						//***********************************//
						io.dconTitleList.Add("SET_CH7_PWM_FREQ");
						io.dconCmdList.Add("$00C7F001000");
						io.dconTitleList.Add("GET_CH7_PWM_FREQ");
						io.dconCmdList.Add("$00C7F");

						io.dconTitleList.Add("SET_CH7_PWM_DUTY");
						io.dconCmdList.Add("$00C7D50.0");
						io.dconTitleList.Add("GET_CH7_PWM_DUTY");
						io.dconCmdList.Add("$00C7D");

						io.dconTitleList.Add("SET_CH7_PULSE_COUNT");
						io.dconCmdList.Add("$00C7P0001");
						io.dconTitleList.Add("GET_CH7_PULSE_COUNT");
						io.dconCmdList.Add("$00C7P");

						io.dconTitleList.Add("SET_CH7_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C7M1");
						io.dconTitleList.Add("GET_CH7_PWM_PULSE_MODE");
						io.dconCmdList.Add("$00C7M");

						io.dconTitleList.Add("SET_CH7_SYNC_START_PWM");
						io.dconCmdList.Add("$00C7N1");
						io.dconTitleList.Add("GET_CH7_SYNC_START_PWM");
						io.dconCmdList.Add("$00C7N");

						io.dconTitleList.Add("SET_CH7_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C7T0");
						io.dconTitleList.Add("GET_CH7_DI_TRIGGER_CONFIG");
						io.dconCmdList.Add("$00C7T");
						//***********************************//
						io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
						// Channel enable setter with payload "FF" and its getter.
						io.dconCmdList.Add("$005FF");
						io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
						io.dconCmdList.Add("$006");
						//***********************************//
						io.dconTitleList.Add("SET_CH0_PRESET_COUNTER");
						// Preset and maximum counter pairs for CH0 to CH7, in the same layouts as
						// the counter block for "87084".
						io.dconCmdList.Add("@00P000000000");
						io.dconTitleList.Add("GET_CH0_PRESET_COUNTER");
						io.dconCmdList.Add("@00G0");

						io.dconTitleList.Add("SET_CH0_MAX_COUNTER");
						io.dconCmdList.Add("$0030FFFFFFFF");
						io.dconTitleList.Add("GET_CH0_MAX_COUNTER");
						io.dconCmdList.Add("$0030");

						io.dconTitleList.Add("SET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00P100000000");
						io.dconTitleList.Add("GET_CH1_PRESET_COUNTER");
						io.dconCmdList.Add("@00G1");

						io.dconTitleList.Add("SET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031FFFFFFFF");
						io.dconTitleList.Add("GET_CH1_MAX_COUNTER");
						io.dconCmdList.Add("$0031");

						io.dconTitleList.Add("SET_CH2_PRESET_COUNTER");
						io.dconCmdList.Add("@00P200000000");
						io.dconTitleList.Add("GET_CH2_PRESET_COUNTER");
						io.dconCmdList.Add("@00G2");

						io.dconTitleList.Add("SET_CH2_MAX_COUNTER");
						io.dconCmdList.Add("$0032FFFFFFFF");
						io.dconTitleList.Add("GET_CH2_MAX_COUNTER");
						io.dconCmdList.Add("$0032");

						io.dconTitleList.Add("SET_CH3_PRESET_COUNTER");
						io.dconCmdList.Add("@00P300000000");
						io.dconTitleList.Add("GET_CH3_PRESET_COUNTER");
						io.dconCmdList.Add("@00G3");

						io.dconTitleList.Add("SET_CH3_MAX_COUNTER");
						io.dconCmdList.Add("$0033FFFFFFFF");
						io.dconTitleList.Add("GET_CH3_MAX_COUNTER");
						io.dconCmdList.Add("$0033");

						io.dconTitleList.Add("SET_CH4_PRESET_COUNTER");
						io.dconCmdList.Add("@00P400000000");
						io.dconTitleList.Add("GET_CH4_PRESET_COUNTER");
						io.dconCmdList.Add("@00G4");

						io.dconTitleList.Add("SET_CH4_MAX_COUNTER");
						io.dconCmdList.Add("$0034FFFFFFFF");
						io.dconTitleList.Add("GET_CH4_MAX_COUNTER");
						io.dconCmdList.Add("$0034");

						io.dconTitleList.Add("SET_CH5_PRESET_COUNTER");
						io.dconCmdList.Add("@00P500000000");
						io.dconTitleList.Add("GET_CH5_PRESET_COUNTER");
						io.dconCmdList.Add("@00G5");

						io.dconTitleList.Add("SET_CH5_MAX_COUNTER");
						io.dconCmdList.Add("$0035FFFFFFFF");
						io.dconTitleList.Add("GET_CH5_MAX_COUNTER");
						io.dconCmdList.Add("$0035");

						io.dconTitleList.Add("SET_CH6_PRESET_COUNTER");
						io.dconCmdList.Add("@00P600000000");
						io.dconTitleList.Add("GET_CH6_PRESET_COUNTER");
						io.dconCmdList.Add("@00G6");

						io.dconTitleList.Add("SET_CH6_MAX_COUNTER");
						io.dconCmdList.Add("$0036FFFFFFFF");
						io.dconTitleList.Add("GET_CH6_MAX_COUNTER");
						io.dconCmdList.Add("$0036");

						io.dconTitleList.Add("SET_CH7_PRESET_COUNTER");
						io.dconCmdList.Add("@00P700000000");
						io.dconTitleList.Add("GET_CH7_PRESET_COUNTER");
						io.dconCmdList.Add("@00G7");

						io.dconTitleList.Add("SET_CH7_MAX_COUNTER");
						io.dconCmdList.Add("$0037FFFFFFFF");
						io.dconTitleList.Add("GET_CH7_MAX_COUNTER");
						io.dconCmdList.Add("$0037");
						//***********************************//
						io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
						// Response delay setter with value "05" and its getter.
						io.dconCmdList.Add("~00RD05");
						io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
						io.dconCmdList.Add("~00RD");
						//***********************************//
						io.dconTitleList.Add("SET_SAVE_PWM_CONFIG");
						// Save command with no payload after "W".
						io.dconCmdList.Add("$00W");
						//***********************************//
						io.dconTitleList.Add("CLEAR_CH0_COUNTER");
						// Counter clears for CH0 to CH7, "$006" plus the channel digit.
						io.dconCmdList.Add("$0060");

						io.dconTitleList.Add("CLEAR_CH1_COUNTER");
						io.dconCmdList.Add("$0061");

						io.dconTitleList.Add("CLEAR_CH2_COUNTER");
						io.dconCmdList.Add("$0062");

						io.dconTitleList.Add("CLEAR_CH3_COUNTER");
						io.dconCmdList.Add("$0063");

						io.dconTitleList.Add("CLEAR_CH4_COUNTER");
						io.dconCmdList.Add("$0064");

						io.dconTitleList.Add("CLEAR_CH5_COUNTER");
						io.dconCmdList.Add("$0065");

						io.dconTitleList.Add("CLEAR_CH6_COUNTER");
						io.dconCmdList.Add("$0066");

						io.dconTitleList.Add("CLEAR_CH7_COUNTER");
						io.dconCmdList.Add("$0067");
						//***********************************//
						io.dconTitleList.Add("READ_PWM_DIO_STATUS");
						// DIO status read.
						io.dconCmdList.Add("@00DI");
						//***********************************//
						io.dconTitleList.Add("READ_CH0_COUNTER_FREQ");
						// Counter and frequency reads for CH0 to CH7.
						io.dconCmdList.Add("#000");

						io.dconTitleList.Add("READ_CH1_COUNTER_FREQ");
						io.dconCmdList.Add("#001");

						io.dconTitleList.Add("READ_CH2_COUNTER_FREQ");
						io.dconCmdList.Add("#002");

						io.dconTitleList.Add("READ_CH3_COUNTER_FREQ");
						io.dconCmdList.Add("#003");

						io.dconTitleList.Add("READ_CH4_COUNTER_FREQ");
						io.dconCmdList.Add("#004");

						io.dconTitleList.Add("READ_CH5_COUNTER_FREQ");
						io.dconCmdList.Add("#005");

						io.dconTitleList.Add("READ_CH6_COUNTER_FREQ");
						io.dconCmdList.Add("#006");

						io.dconTitleList.Add("READ_CH7_COUNTER_FREQ");
						io.dconCmdList.Add("#007");
						//***********************************//
						io.dconTitleList.Add("SET_DI_REVERSE");
						// "~04D00" is typed with "04" but sent as "~" plus the address plus "D00";
						// its getter below is typed with "00" and ends up with the same address.
						io.dconCmdList.Add("~04D00");
						io.dconRecList.Add("!04");

						io.dconTitleList.Add("GET_DI_REVERSE");
						io.dconCmdList.Add("~00D");
						//***********************************//
						io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
						// Watchdog entries with the TIMER_ENABLE and CLEAR_WDT_ALARM titles and
						// the common command strings.
						io.dconCmdList.Add("~002");

						io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
						io.dconCmdList.Add("~0030FA");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");

						io.dconTitleList.Add("CLEAR_WDT_ALARM");
						io.dconCmdList.Add("~001");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 87211
                case "87211":
					{
						// Block for ID "87211": DO, GPS and watchdog entries, with no replies
						// stored.
						io.dconTitleList.Add("GET_MODULE_NAME");
						io.dconCmdList.Add("$00M");

						io.dconTitleList.Add("GET_MODULE_FIRMWARE");
						io.dconCmdList.Add("$00F");

						io.dconTitleList.Add("GET_MODULE_CONFIG");
						io.dconCmdList.Add("$002");

						io.dconTitleList.Add("SET_MODULE_CONFIG");
						io.dconCmdList.Add("%0001400600");

						io.dconTitleList.Add("OUTPUT_DO");
						// "@000" is sent as "@" plus the address plus "0"; the READ_DO string
						// "@00" keeps only the prefix and the address.
						io.dconCmdList.Add("@000");

						io.dconTitleList.Add("READ_DO");
						io.dconCmdList.Add("@00");

						io.dconTitleList.Add("SET_DO_POWER_ON");
						// DO power-on and safe value setters and getters, ending in "5P", "4P",
						// "5S" and "4S".
						io.dconCmdList.Add("~005P");

						io.dconTitleList.Add("GET_DO_POWER_ON");
						io.dconCmdList.Add("~004P");

						io.dconTitleList.Add("SET_DO_SAFE_VALUE");
						io.dconCmdList.Add("~005S");

						io.dconTitleList.Add("READ_DO_SAFE_VALUE");
						io.dconCmdList.Add("~004S");

						//***********************************//
						io.dconTitleList.Add("SET_GPS_MODE");
						// GPS mode setter and getter, then the data read "#00", which after the
						// rewrite is just "#" plus the address.
						io.dconCmdList.Add("~00M1");

						io.dconTitleList.Add("GET_GPS_MODE");
						io.dconCmdList.Add("~00M");

						io.dconTitleList.Add("READ_GPS_DATA");
						io.dconCmdList.Add("#00");

						//***********************************//
						io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
						// Watchdog group with the common five command strings.
						io.dconCmdList.Add("~002");

						io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
						io.dconCmdList.Add("~0030FA");

						io.dconTitleList.Add("READ_WDT_STATUS");
						io.dconCmdList.Add("~000");

						io.dconTitleList.Add("CLEAR_WDT_ALARM");
						io.dconCmdList.Add("~001");

						io.dconTitleList.Add("HOST_OK");
						io.dconCmdList.Add("~**");
						//***********************************//
						io.hasDCONCmdList = true;
						break;
					}
                #endregion

                #region 基本
                // Unknown IDs end here. Nothing is added, and hasDCONCmdList stays false from the
                // reset above, so the lists are empty and the method returns false.
                default:
					{
						break;
					}
                #endregion
            }

			//***********************************//

			if (io.hasDCONCmdList)
			{
				// Index-based loop because each element is replaced in place. List<T> throws
				// InvalidOperationException if it is modified through its indexer while a foreach
				// is enumerating it.
				for (int i = 0; i < io.dconCmdList.Count; i++)
				{
					// Rewrite rule: keep character 0, insert io.netAddress as at least two
					// upper-case hex digits, keep everything from character 3 on. For netAddress
					// 10, "$00M" becomes "$0AM" and "#0000A" becomes "#0A00A". Values 0 to 255
					// give exactly two digits, matching the two characters replaced.
					string dCmd = io.dconCmdList[i];
					// "~**" is left as is, because rewriting it would replace "**" with the
					// address. Only dconCmdList is changed, so titles and stored replies keep
					// their typed text.
					if (dCmd != "~**")
						io.dconCmdList[i] = dCmd.Substring(0, 1) + io.netAddress.ToString("X2") + dCmd.Substring(3);
				}
			}

			//***********************************//
			return io.hasDCONCmdList;
		}
	}
}
