/*
 * Builds, for one module, three parallel string lists on a CIO object: display titles, command
 * templates and, for some modules, sample replies, where index i in each list describes the same
 * command. A switch on io.module.ID picks the block of entries. Several IDs share a block, and a
 * few blocks trim their channel entries by the module's diCh, doCh or aiCh counts. The
 * serial-converter IDs delegate to AddComPortCommands, which appends a fixed header and then a
 * setter/getter pair per port for each setting. After a recognised block has filled the lists, a
 * final pass writes io.netAddress as two hex digits over characters 1 and 2 of every command
 * except "~**", so the address digits written in the templates never reach the command list. The
 * return value mirrors io.hasDCONCmdList and reports whether the ID was recognised.
 */
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class DCONDatabase
    {
        /// <summary>
        /// 載入 "tM-75 , 8K , ZT , 6K , 2K Cmd" 之 LANNOTRA-DCON 指令集.
        /// </summary>
        public static bool Load_tM_75_8K_ZT_6K_2K_DCONCmd(ref CIO io, bool needNotify)
        {
            // Cleared first so that an ID reaching the default branch, or an exception thrown
            // while the lists are filled, leaves the flag false. Each recognised case sets it back
            // to true only after its last entry is added. Because io is passed by ref, the lists
            // and flag assigned here are the ones the caller sees even if CIO is a value type.
            io.hasDCONCmdList = false;

            // New lists replace whatever the object held, so a second call does not append
            // duplicates to a previous load. Any outside reference to the old list instances keeps
            // the old content. On the default branch all three lists come back empty rather than
            // null.
            io.dconCmdList = new List<string>();
            io.dconTitleList = new List<string>();
            // Only some cases add replies. Where a case adds them, it adds exactly one per title,
            // so the three lists stay index-aligned. Cases that add none leave this list with
            // Count 0 while the other two grow, so a reply can be looked up by index only after
            // checking the count.
            io.dconRecList = new List<string>();


            // Matching is an exact, case-sensitive string comparison. A null ID matches no case
            // and falls to default, while a null io.module throws before the switch. Labels
            // stacked without statements share the block that follows, so both IDs of the first
            // group load identical entries.
            switch (io.module.ID)
            {
                // No replies are added anywhere in this block, so dconRecList stays empty for
                // these two IDs. Channel numbers in this block are written as a single hex digit
                // after the command letter or address, so CH10 is A and CH15 is F, unlike the
                // two-digit channel fields used by the 608832 and 608532 blocks.
                case "201816":
                case "601816":

                    // The name, firmware, get/set config and get/set protocol entries open most
                    // blocks in this method in this same order. Each one is written with address
                    // 00, which the final pass overwrites, so "$00M" loaded at netAddress 3 is
                    // stored as "$03M".
                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    // Only characters 1 and 2 are replaced by the final pass. The rest of the
                    // literal is sent exactly as written, so at netAddress 3 this becomes
                    // "%03010E0600" and the following "01" is left alone. Changing the sample
                    // value means editing this literal.
                    io.dconCmdList.Add("%00010E0600");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    // The protocol setter and getter differ only by the trailing "1", and after
                    // the address pass "$00P1" at netAddress 0x1A becomes "$1AP1".
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    // Setter and getter are separate entries, and each is rewritten on its own in
                    // the final pass. At netAddress 0x12 the setter becomes "$125FFFF" and the
                    // getter "$126". The trailing characters after the command digit are a fixed
                    // sample and are not derived from the module's channel count.
                    io.dconCmdList.Add("$005FFFF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");


                    // Commands starting with "~" are rewritten the same way as "$", "#", "@" and
                    // "%" commands, because the final pass looks only at character positions and
                    // not at the prefix. At netAddress 2, "~00C1" becomes "~02C1".
                    io.dconTitleList.Add("SET_CJC_ENABLE_STATUS");
                    io.dconCmdList.Add("~00C1");

                    io.dconTitleList.Add("GET_CJC_ENABLE_STATUS");
                    io.dconCmdList.Add("~00C");


                    // The module-wide CJC offset setter carries a fixed signed sample value.
                    // Nothing in this method substitutes arguments other than the address, so the
                    // value sent is whatever this literal holds. After rewriting, the getter
                    // "$009" is a prefix of the setter string.
                    io.dconTitleList.Add("SET_MODULE_CJC_OFFSET");
                    io.dconCmdList.Add("$009-0005");

                    io.dconTitleList.Add("GET_MODULE_CJC_OFFSET");
                    io.dconCmdList.Add("$009");

                    // This entry is the last of the module-wide entries before the per-channel
                    // reads begin, so its index is fixed at 12 within this block. Anything that
                    // locates entries by position depends on this order.
                    io.dconTitleList.Add("READ_CJC_TEMPERATURE");
                    io.dconCmdList.Add("$003");


                    // There are sixteen reads, one per channel, with the channel as one hex digit
                    // directly after the address. Channel 12 is "#00C", which at netAddress 1 is
                    // stored as "#01C". The title keeps the decimal channel number.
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
                    io.dconTitleList.Add("READ_CH8_AI");
                    io.dconCmdList.Add("#008");
                    io.dconTitleList.Add("READ_CH9_AI");
                    io.dconCmdList.Add("#009");
                    io.dconTitleList.Add("READ_CH10_AI");
                    io.dconCmdList.Add("#00A");
                    io.dconTitleList.Add("READ_CH11_AI");
                    io.dconCmdList.Add("#00B");
                    io.dconTitleList.Add("READ_CH12_AI");
                    io.dconCmdList.Add("#00C");
                    io.dconTitleList.Add("READ_CH13_AI");
                    io.dconCmdList.Add("#00D");
                    io.dconTitleList.Add("READ_CH14_AI");
                    io.dconCmdList.Add("#00E");
                    io.dconTitleList.Add("READ_CH15_AI");
                    io.dconCmdList.Add("#00F");


                    //
                    // CH0 ~ CH15 CJC Offset Command 
                    //

                    io.dconTitleList.Add("SET_CH0_CJC_OFFSET");
                    // Each channel gets a setter followed by a getter. The literal between "+" and
                    // "C" is 0000 for channels 0 to 7 and 0001 for channels 8 to 15. It is
                    // followed by C and the channel as one hex digit, so CH10 ends in "CA" and its
                    // getter is "$009CA".
                    io.dconCmdList.Add("$009+0000C0");
                    io.dconTitleList.Add("GET_CH0_CJC_OFFSET");
                    io.dconCmdList.Add("$009C0");

                    io.dconTitleList.Add("SET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C1");
                    io.dconTitleList.Add("GET_CH1_CJC_OFFSET");
                    io.dconCmdList.Add("$009C1");

                    io.dconTitleList.Add("SET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C2");
                    io.dconTitleList.Add("GET_CH2_CJC_OFFSET");
                    io.dconCmdList.Add("$009C2");

                    io.dconTitleList.Add("SET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C3");
                    io.dconTitleList.Add("GET_CH3_CJC_OFFSET");
                    io.dconCmdList.Add("$009C3");

                    io.dconTitleList.Add("SET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C4");
                    io.dconTitleList.Add("GET_CH4_CJC_OFFSET");
                    io.dconCmdList.Add("$009C4");

                    io.dconTitleList.Add("SET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C5");
                    io.dconTitleList.Add("GET_CH5_CJC_OFFSET");
                    io.dconCmdList.Add("$009C5");

                    io.dconTitleList.Add("SET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C6");
                    io.dconTitleList.Add("GET_CH6_CJC_OFFSET");
                    io.dconCmdList.Add("$009C6");

                    io.dconTitleList.Add("SET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0000C7");
                    io.dconTitleList.Add("GET_CH7_CJC_OFFSET");
                    io.dconCmdList.Add("$009C7");

                    io.dconTitleList.Add("SET_CH8_CJC_OFFSET");
                    // This is the first channel whose setter literal switches from +0000 to +0001.
                    // The getter keeps the same $009C prefix as channels 0 to 7, and only the
                    // final hex digit changes.
                    io.dconCmdList.Add("$009+0001C8");
                    io.dconTitleList.Add("GET_CH8_CJC_OFFSET");
                    io.dconCmdList.Add("$009C8");

                    io.dconTitleList.Add("SET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001C9");
                    io.dconTitleList.Add("GET_CH9_CJC_OFFSET");
                    io.dconCmdList.Add("$009C9");

                    io.dconTitleList.Add("SET_CH10_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CA");
                    io.dconTitleList.Add("GET_CH10_CJC_OFFSET");
                    io.dconCmdList.Add("$009CA");

                    io.dconTitleList.Add("SET_CH11_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CB");
                    io.dconTitleList.Add("GET_CH11_CJC_OFFSET");
                    io.dconCmdList.Add("$009CB");

                    io.dconTitleList.Add("SET_CH12_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CC");
                    io.dconTitleList.Add("GET_CH12_CJC_OFFSET");
                    io.dconCmdList.Add("$009CC");

                    io.dconTitleList.Add("SET_CH13_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CD");
                    io.dconTitleList.Add("GET_CH13_CJC_OFFSET");
                    io.dconCmdList.Add("$009CD");

                    io.dconTitleList.Add("SET_CH14_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CE");
                    io.dconTitleList.Add("GET_CH14_CJC_OFFSET");
                    io.dconCmdList.Add("$009CE");

                    io.dconTitleList.Add("SET_CH15_CJC_OFFSET");
                    io.dconCmdList.Add("$009+0001CF");
                    io.dconTitleList.Add("GET_CH15_CJC_OFFSET");
                    io.dconCmdList.Add("$009CF");



                    // The closing delay setter uses the literal 0F here, while other blocks use 00
                    // or 05. Each value is sent as written, and only the address digits are
                    // replaced later.
                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD0F");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    // Set only after every entry of the block is in place. The same pattern ends
                    // every recognised case, so the final pass runs only on fully built lists.
                    io.hasDCONCmdList = true;
                    break;


                // This block supplies a reply for every command, so all three lists end with the
                // same count. The replies use the address digits 00 or 01 as written, and the
                // final pass does not touch them, so they keep those digits whatever netAddress
                // is.
                case "608832":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!00608832");

                    // Here the reply is added before the command, unlike the neighbouring entries.
                    // Index alignment still holds because each of the three lists receives exactly
                    // one item for this title.
                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconRecList.Add("!00A1.1");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    io.dconRecList.Add("!01000600");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");
                    io.dconRecList.Add("!0001");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");
                    io.dconRecList.Add("!00");


                    // The output command is a fixed sample with the address after "@". At
                    // netAddress 10 it becomes "@0ADO00000007", because ToString("X2") writes 10
                    // as "0A".
                    io.dconTitleList.Add("OUTPUT_PWM");
                    io.dconCmdList.Add("@00DO00000007");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("OUTPUT_SYNC_PWM");
                    io.dconCmdList.Add("$00Y0");
                    io.dconRecList.Add("!01");


                    // Setter and getter share the same sample reply "!0100", so a reply on its own
                    // does not show which of the two was sent. The index in the list tells them
                    // apart.
                    io.dconTitleList.Add("SET_PWM_INVERSE_OPTION");
                    io.dconCmdList.Add("~00D00");
                    io.dconRecList.Add("!0100");

                    io.dconTitleList.Add("GET_PWM_INVERSE_OPTION");
                    io.dconCmdList.Add("~00D");
                    io.dconRecList.Add("!0100");


                    io.dconTitleList.Add("READ_PWM_DIO_STATUS");
                    io.dconCmdList.Add("@00DI");
                    io.dconRecList.Add("!0100000007");


                    // Power-on and safe-status entries share a layout: setters use ~006 and
                    // getters ~004, followed by P or S. After the address pass the 6 or 4 stays at
                    // index 3, so "~004P" at netAddress 5 becomes "~054P".
                    io.dconTitleList.Add("SET_PWM_POWERON_STATUS");
                    io.dconCmdList.Add("~006P00000000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_PWM_POWERON_STATUS");
                    io.dconCmdList.Add("~004P");
                    io.dconRecList.Add("!0100000000");


                    io.dconTitleList.Add("SET_PWM_SAFE_STATUS");
                    io.dconCmdList.Add("~006S00000000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_PWM_SAFE_STATUS");
                    io.dconCmdList.Add("~004S");
                    io.dconRecList.Add("!0100000000");


                    // The period section covers 32 channels, CH0 to CH31, each as a setter then a
                    // getter. The channel is written as two hex digits after "C" and before the
                    // letter W, so CH10 is 0A and CH31 is 1F. Setter and getter for a channel
                    // carry the same sample reply.
                    io.dconTitleList.Add("SET_CH0_PWM_PERIOD");
                    io.dconCmdList.Add("$00C00W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH0_PWM_PERIOD");
                    io.dconCmdList.Add("$00C00W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH1_PWM_PERIOD");
                    io.dconCmdList.Add("$00C01W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH1_PWM_PERIOD");
                    io.dconCmdList.Add("$00C01W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH2_PWM_PERIOD");
                    io.dconCmdList.Add("$00C02W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH2_PWM_PERIOD");
                    io.dconCmdList.Add("$00C02W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH3_PWM_PERIOD");
                    io.dconCmdList.Add("$00C03W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH3_PWM_PERIOD");
                    io.dconCmdList.Add("$00C03W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH4_PWM_PERIOD");
                    io.dconCmdList.Add("$00C04W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH4_PWM_PERIOD");
                    io.dconCmdList.Add("$00C04W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH5_PWM_PERIOD");
                    io.dconCmdList.Add("$00C05W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH5_PWM_PERIOD");
                    io.dconCmdList.Add("$00C05W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH6_PWM_PERIOD");
                    io.dconCmdList.Add("$00C06W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH6_PWM_PERIOD");
                    io.dconCmdList.Add("$00C06W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH7_PWM_PERIOD");
                    io.dconCmdList.Add("$00C07W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH7_PWM_PERIOD");
                    io.dconCmdList.Add("$00C07W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH8_PWM_PERIOD");
                    io.dconCmdList.Add("$00C08W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH8_PWM_PERIOD");
                    io.dconCmdList.Add("$00C08W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH9_PWM_PERIOD");
                    io.dconCmdList.Add("$00C09W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH9_PWM_PERIOD");
                    io.dconCmdList.Add("$00C09W");
                    io.dconRecList.Add("!01010.00");

                    // CH10 is the first channel whose field uses a hex letter: the title says CH10
                    // while the command carries "0A", giving "$00C0AW010.00" for the setter and
                    // "$00C0AW" for the getter.
                    io.dconTitleList.Add("SET_CH10_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0AW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH10_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0AW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH11_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0BW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH11_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0BW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH12_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0CW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH12_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0CW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH13_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0DW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH13_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0DW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH14_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0EW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH14_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0EW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH15_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0FW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH15_PWM_PERIOD");
                    io.dconCmdList.Add("$00C0FW");
                    io.dconRecList.Add("!01010.00");

                    // CH16 is the first channel whose hex field, 10, reads like a decimal number.
                    // The title keeps decimal numbering, so the title and the command digits
                    // diverge from here on, for example CH25 uses "19".
                    io.dconTitleList.Add("SET_CH16_PWM_PERIOD");
                    io.dconCmdList.Add("$00C10W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH16_PWM_PERIOD");
                    io.dconCmdList.Add("$00C10W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH17_PWM_PERIOD");
                    io.dconCmdList.Add("$00C11W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH17_PWM_PERIOD");
                    io.dconCmdList.Add("$00C11W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH18_PWM_PERIOD");
                    io.dconCmdList.Add("$00C12W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH18_PWM_PERIOD");
                    io.dconCmdList.Add("$00C12W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH19_PWM_PERIOD");
                    io.dconCmdList.Add("$00C13W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH19_PWM_PERIOD");
                    io.dconCmdList.Add("$00C13W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH20_PWM_PERIOD");
                    io.dconCmdList.Add("$00C14W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH20_PWM_PERIOD");
                    io.dconCmdList.Add("$00C14W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH21_PWM_PERIOD");
                    io.dconCmdList.Add("$00C15W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH21_PWM_PERIOD");
                    io.dconCmdList.Add("$00C15W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH22_PWM_PERIOD");
                    io.dconCmdList.Add("$00C16W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH22_PWM_PERIOD");
                    io.dconCmdList.Add("$00C16W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH23_PWM_PERIOD");
                    io.dconCmdList.Add("$00C17W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH23_PWM_PERIOD");
                    io.dconCmdList.Add("$00C17W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH24_PWM_PERIOD");
                    io.dconCmdList.Add("$00C18W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH24_PWM_PERIOD");
                    io.dconCmdList.Add("$00C18W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH25_PWM_PERIOD");
                    io.dconCmdList.Add("$00C19W010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH25_PWM_PERIOD");
                    io.dconCmdList.Add("$00C19W");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH26_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1AW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH26_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1AW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH27_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1BW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH27_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1BW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH28_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1CW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH28_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1CW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH29_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1DW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH29_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1DW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH30_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1EW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH30_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1EW");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("SET_CH31_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1FW010.00");
                    io.dconRecList.Add("!01010.00");

                    io.dconTitleList.Add("GET_CH31_PWM_PERIOD");
                    io.dconCmdList.Add("$00C1FW");
                    io.dconRecList.Add("!01010.00");


                    // The duty section repeats the 32-channel layout with the letter D. For CH13
                    // the channel field 0D is directly followed by the duty letter, giving
                    // "$00C0DD50.0" and "$00C0DD", and the string is built purely by position.
                    io.dconTitleList.Add("SET_CH0_PWM_DUTY");
                    io.dconCmdList.Add("$00C00D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH0_PWM_DUTY");
                    io.dconCmdList.Add("$00C00D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH1_PWM_DUTY");
                    io.dconCmdList.Add("$00C01D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH1_PWM_DUTY");
                    io.dconCmdList.Add("$00C01D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH2_PWM_DUTY");
                    io.dconCmdList.Add("$00C02D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH2_PWM_DUTY");
                    io.dconCmdList.Add("$00C02D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH3_PWM_DUTY");
                    io.dconCmdList.Add("$00C03D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH3_PWM_DUTY");
                    io.dconCmdList.Add("$00C03D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH4_PWM_DUTY");
                    io.dconCmdList.Add("$00C04D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH4_PWM_DUTY");
                    io.dconCmdList.Add("$00C04D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH5_PWM_DUTY");
                    io.dconCmdList.Add("$00C05D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH5_PWM_DUTY");
                    io.dconCmdList.Add("$00C05D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH6_PWM_DUTY");
                    io.dconCmdList.Add("$00C06D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH6_PWM_DUTY");
                    io.dconCmdList.Add("$00C06D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH7_PWM_DUTY");
                    io.dconCmdList.Add("$00C07D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH7_PWM_DUTY");
                    io.dconCmdList.Add("$00C07D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH8_PWM_DUTY");
                    io.dconCmdList.Add("$00C08D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH8_PWM_DUTY");
                    io.dconCmdList.Add("$00C08D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH9_PWM_DUTY");
                    io.dconCmdList.Add("$00C09D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH9_PWM_DUTY");
                    io.dconCmdList.Add("$00C09D");
                    io.dconRecList.Add("!0150.0");

                    // From CH10 onward the channel field contains a hex letter, as in "$00C0AD"
                    // for CH10. This matches the period section exactly except for the command
                    // letter.
                    io.dconTitleList.Add("SET_CH10_PWM_DUTY");
                    io.dconCmdList.Add("$00C0AD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH10_PWM_DUTY");
                    io.dconCmdList.Add("$00C0AD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH11_PWM_DUTY");
                    io.dconCmdList.Add("$00C0BD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH11_PWM_DUTY");
                    io.dconCmdList.Add("$00C0BD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH12_PWM_DUTY");
                    io.dconCmdList.Add("$00C0CD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH12_PWM_DUTY");
                    io.dconCmdList.Add("$00C0CD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH13_PWM_DUTY");
                    io.dconCmdList.Add("$00C0DD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH13_PWM_DUTY");
                    io.dconCmdList.Add("$00C0DD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH14_PWM_DUTY");
                    io.dconCmdList.Add("$00C0ED50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH14_PWM_DUTY");
                    io.dconCmdList.Add("$00C0ED");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH15_PWM_DUTY");
                    io.dconCmdList.Add("$00C0FD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH15_PWM_DUTY");
                    io.dconCmdList.Add("$00C0FD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH16_PWM_DUTY");
                    io.dconCmdList.Add("$00C10D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH16_PWM_DUTY");
                    io.dconCmdList.Add("$00C10D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH17_PWM_DUTY");
                    io.dconCmdList.Add("$00C11D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH17_PWM_DUTY");
                    io.dconCmdList.Add("$00C11D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH18_PWM_DUTY");
                    io.dconCmdList.Add("$00C12D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH18_PWM_DUTY");
                    io.dconCmdList.Add("$00C12D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH19_PWM_DUTY");
                    io.dconCmdList.Add("$00C13D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH19_PWM_DUTY");
                    io.dconCmdList.Add("$00C13D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH20_PWM_DUTY");
                    io.dconCmdList.Add("$00C14D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH20_PWM_DUTY");
                    io.dconCmdList.Add("$00C14D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH21_PWM_DUTY");
                    io.dconCmdList.Add("$00C15D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH21_PWM_DUTY");
                    io.dconCmdList.Add("$00C15D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH22_PWM_DUTY");
                    io.dconCmdList.Add("$00C16D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH22_PWM_DUTY");
                    io.dconCmdList.Add("$00C16D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH23_PWM_DUTY");
                    io.dconCmdList.Add("$00C17D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH23_PWM_DUTY");
                    io.dconCmdList.Add("$00C17D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH24_PWM_DUTY");
                    io.dconCmdList.Add("$00C18D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH24_PWM_DUTY");
                    io.dconCmdList.Add("$00C18D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH25_PWM_DUTY");
                    io.dconCmdList.Add("$00C19D50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH25_PWM_DUTY");
                    io.dconCmdList.Add("$00C19D");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH26_PWM_DUTY");
                    io.dconCmdList.Add("$00C1AD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH26_PWM_DUTY");
                    io.dconCmdList.Add("$00C1AD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH27_PWM_DUTY");
                    io.dconCmdList.Add("$00C1BD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH27_PWM_DUTY");
                    io.dconCmdList.Add("$00C1BD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH28_PWM_DUTY");
                    io.dconCmdList.Add("$00C1CD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH28_PWM_DUTY");
                    io.dconCmdList.Add("$00C1CD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH29_PWM_DUTY");
                    io.dconCmdList.Add("$00C1DD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH29_PWM_DUTY");
                    io.dconCmdList.Add("$00C1DD");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH30_PWM_DUTY");
                    io.dconCmdList.Add("$00C1ED50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH30_PWM_DUTY");
                    io.dconCmdList.Add("$00C1ED");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("SET_CH31_PWM_DUTY");
                    io.dconCmdList.Add("$00C1FD50.0");
                    io.dconRecList.Add("!0150.0");

                    io.dconTitleList.Add("GET_CH31_PWM_DUTY");
                    io.dconCmdList.Add("$00C1FD");
                    io.dconRecList.Add("!0150.0");


                    // The pulse-count section follows the same channel numbering with the letter
                    // P. Setters carry the sample count 0000 and expect the short reply "!01",
                    // while getters expect "!010000". The pairs stay interleaved, setter then
                    // getter, for every channel.
                    io.dconTitleList.Add("SET_CH0_PULSE_COUNT");
                    io.dconCmdList.Add("$00C00P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH0_PULSE_COUNT");
                    io.dconCmdList.Add("$00C00P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH1_PULSE_COUNT");
                    io.dconCmdList.Add("$00C01P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH1_PULSE_COUNT");
                    io.dconCmdList.Add("$00C01P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH2_PULSE_COUNT");
                    io.dconCmdList.Add("$00C02P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH2_PULSE_COUNT");
                    io.dconCmdList.Add("$00C02P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH3_PULSE_COUNT");
                    io.dconCmdList.Add("$00C03P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH3_PULSE_COUNT");
                    io.dconCmdList.Add("$00C03P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH4_PULSE_COUNT");
                    io.dconCmdList.Add("$00C04P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH4_PULSE_COUNT");
                    io.dconCmdList.Add("$00C04P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH5_PULSE_COUNT");
                    io.dconCmdList.Add("$00C05P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH5_PULSE_COUNT");
                    io.dconCmdList.Add("$00C05P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH6_PULSE_COUNT");
                    io.dconCmdList.Add("$00C06P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH6_PULSE_COUNT");
                    io.dconCmdList.Add("$00C06P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH7_PULSE_COUNT");
                    io.dconCmdList.Add("$00C07P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH7_PULSE_COUNT");
                    io.dconCmdList.Add("$00C07P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH8_PULSE_COUNT");
                    io.dconCmdList.Add("$00C08P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH8_PULSE_COUNT");
                    io.dconCmdList.Add("$00C08P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH9_PULSE_COUNT");
                    io.dconCmdList.Add("$00C09P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH9_PULSE_COUNT");
                    io.dconCmdList.Add("$00C09P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH10_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0AP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH10_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0AP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH11_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0BP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH11_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0BP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH12_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0CP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH12_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0CP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH13_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0DP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH13_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0DP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH14_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0EP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH14_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0EP");
                    io.dconRecList.Add("!010000");

                    // CH15 is the last channel whose hex field starts with 0; the next entry,
                    // CH16, begins the 10 to 1F range.
                    io.dconTitleList.Add("SET_CH15_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0FP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH15_PULSE_COUNT");
                    io.dconCmdList.Add("$00C0FP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH16_PULSE_COUNT");
                    io.dconCmdList.Add("$00C10P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH16_PULSE_COUNT");
                    io.dconCmdList.Add("$00C10P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH17_PULSE_COUNT");
                    io.dconCmdList.Add("$00C11P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH17_PULSE_COUNT");
                    io.dconCmdList.Add("$00C11P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH18_PULSE_COUNT");
                    io.dconCmdList.Add("$00C12P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH18_PULSE_COUNT");
                    io.dconCmdList.Add("$00C12P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH19_PULSE_COUNT");
                    io.dconCmdList.Add("$00C13P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH19_PULSE_COUNT");
                    io.dconCmdList.Add("$00C13P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH20_PULSE_COUNT");
                    io.dconCmdList.Add("$00C14P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH20_PULSE_COUNT");
                    io.dconCmdList.Add("$00C14P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH21_PULSE_COUNT");
                    io.dconCmdList.Add("$00C15P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH21_PULSE_COUNT");
                    io.dconCmdList.Add("$00C15P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH22_PULSE_COUNT");
                    io.dconCmdList.Add("$00C16P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH22_PULSE_COUNT");
                    io.dconCmdList.Add("$00C16P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH23_PULSE_COUNT");
                    io.dconCmdList.Add("$00C17P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH23_PULSE_COUNT");
                    io.dconCmdList.Add("$00C17P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH24_PULSE_COUNT");
                    io.dconCmdList.Add("$00C18P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH24_PULSE_COUNT");
                    io.dconCmdList.Add("$00C18P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH25_PULSE_COUNT");
                    io.dconCmdList.Add("$00C19P0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH25_PULSE_COUNT");
                    io.dconCmdList.Add("$00C19P");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH26_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1AP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH26_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1AP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH27_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1BP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH27_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1BP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH28_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1CP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH28_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1CP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH29_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1DP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH29_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1DP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH30_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1EP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH30_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1EP");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_CH31_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1FP0000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH31_PULSE_COUNT");
                    io.dconCmdList.Add("$00C1FP");
                    io.dconRecList.Add("!010000");


                    // The sync-state section uses the letter N. Setters append the sample value
                    // 11, and the matching getter reply repeats it after the address, for example
                    // "!0111".
                    io.dconTitleList.Add("SET_CH0_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C00N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH0_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C00N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH1_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C01N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH1_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C01N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH2_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C02N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH2_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C02N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH3_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C03N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH3_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C03N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH4_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C04N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH4_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C04N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH5_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C05N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH5_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C05N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH6_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C06N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH6_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C06N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH7_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C07N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH7_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C07N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH8_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C08N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH8_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C08N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH9_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C09N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH9_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C09N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH10_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0AN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH10_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0AN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH11_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0BN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH11_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0BN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH12_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0CN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH12_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0CN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH13_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0DN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH13_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0DN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH14_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0EN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH14_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0EN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH15_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0FN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH15_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C0FN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH16_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C10N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH16_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C10N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH17_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C11N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH17_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C11N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH18_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C12N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH18_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C12N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH19_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C13N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH19_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C13N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH20_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C14N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH20_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C14N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH21_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C15N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH21_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C15N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH22_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C16N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH22_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C16N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH23_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C17N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH23_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C17N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH24_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C18N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH24_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C18N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH25_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C19N11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH25_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C19N");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH26_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1AN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH26_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1AN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH27_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1BN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH27_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1BN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH28_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1CN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH28_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1CN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH29_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1DN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH29_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1DN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH30_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1EN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH30_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1EN");
                    io.dconRecList.Add("!0111");

                    io.dconTitleList.Add("SET_CH31_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1FN11");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH31_PWM_SYNCSTATE");
                    io.dconCmdList.Add("$00C1FN");
                    io.dconRecList.Add("!0111");


                    // The remaining-count section has only reads, one per channel, with the letter
                    // B. For CH11 the field 0B meets the letter B, giving "$00C0BB". Sample
                    // replies are "!010000" for CH0 to CH15 and "!01FA77" for CH16 to CH31, copied
                    // as written.
                    io.dconTitleList.Add("READ_CH0_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C00B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH1_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C01B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH2_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C02B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH3_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C03B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH4_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C04B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH5_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C05B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH6_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C06B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH7_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C07B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH8_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C08B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH9_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C09B");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH10_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0AB");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH11_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0BB");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH12_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0CB");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH13_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0DB");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH14_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0EB");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_CH15_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C0FB");
                    io.dconRecList.Add("!010000");

                    // From CH16 the sample reply changes to a different literal. The commands keep
                    // the same pattern, so only dconRecList differs between the two halves.
                    io.dconTitleList.Add("READ_CH16_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C10B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH17_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C11B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH18_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C12B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH19_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C13B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH20_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C14B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH21_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C15B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH22_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C16B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH23_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C17B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH24_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C18B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH25_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C19B");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH26_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1AB");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH27_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1BB");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH28_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1CB");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH29_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1DB");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH30_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1EB");
                    io.dconRecList.Add("!01FA77");

                    io.dconTitleList.Add("READ_CH31_REMAINED_COUNT");
                    io.dconCmdList.Add("$00C1FB");
                    io.dconRecList.Add("!01FA77");




                    // These four watchdog commands, ~002, ~0030FA, ~000 and ~001, appear in
                    // several blocks of this method under varying titles. For example, the clear
                    // command is CLEAR_WDT_FLAG here and CLEAR_WDT_ALARM in the tP and tAD4P2C2
                    // blocks, so a search by title can miss matching commands.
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

                    // "~**" is the only command the final pass leaves untouched. Its reply entry
                    // is still added so the reply list stays index-aligned with the title and
                    // command lists.
                    io.dconTitleList.Add("HOST_OK");
                    io.dconCmdList.Add("~**");
                    io.dconRecList.Add("");

                    // The response-delay pair ends this block as in most blocks. The setter
                    // literal here is ~00RD00 and the getter reply "!0100" is fixed text.
                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD00");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");
                    io.dconRecList.Add("!0100");

                    // This marks the block as loaded, so the address pass below runs over all of
                    // its commands, including the 32-channel sections.
                    io.hasDCONCmdList = true;
                    break;


                // Commands and replies in this block are written with address 02, but only the
                // command digits are replaced later. With netAddress 7, "$02L1" becomes "$07L1"
                // while its reply stays as written. Five loops generate most entries, each over
                // channels 0 to 31.
                case "608532":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!00608532");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconRecList.Add("!00A1.2");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    // The config literal holds "02" twice, and only the first pair, at characters
                    // 1 and 2, is the address that gets replaced. At netAddress 5 the setter
                    // becomes "%0502000A80".
                    io.dconRecList.Add("!02000A80");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0202000A80");
                    io.dconRecList.Add("!02");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");
                    io.dconRecList.Add("!0001");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");
                    io.dconRecList.Add("!00");


                    // The DI-reverse, filter-width, period-timeout and response-delay entries come
                    // as setter/getter pairs. Setters expect the bare "!02" reply and getters the
                    // reply with the sample value appended.
                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~02D00");
                    io.dconRecList.Add("!02");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~02D");
                    io.dconRecList.Add("!0200");

                    io.dconTitleList.Add("SET_FILTER_WIDTH");
                    io.dconCmdList.Add("~02SF000A");
                    io.dconRecList.Add("!02");

                    io.dconTitleList.Add("GET_FILTER_WIDTH");
                    io.dconCmdList.Add("~02SF");
                    io.dconRecList.Add("!02000A");

                    io.dconTitleList.Add("SET_DI_PERIOD_TIMEOUT");
                    io.dconCmdList.Add("~02PT0064");
                    io.dconRecList.Add("!02");

                    io.dconTitleList.Add("GET_DI_PERIOD_TIMEOUT");
                    io.dconCmdList.Add("~02PT");
                    io.dconRecList.Add("!020064");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~02RD00");
                    io.dconRecList.Add("!02");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~02RD");
                    io.dconRecList.Add("!0200");


                    // The latch and DI read replies are written without the address digits that
                    // other replies carry, for example "!FFFFFFFF" and ">FFFFFFFE". They are
                    // stored exactly as given.
                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$02L1");
                    io.dconRecList.Add("!FFFFFFFF");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$02L0");
                    io.dconRecList.Add("!00000003");

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$02C");
                    io.dconRecList.Add("!02");

                    // "@02" is exactly three characters, so in the final pass Substring(3) returns
                    // an empty string and the command becomes "@" followed by the address, for
                    // example "@0B" at netAddress 11.
                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@02");
                    io.dconRecList.Add(">FFFFFFFE");


                    // Each of the 32 channels gets a clear then a read entry, interleaved, so
                    // channel n's clear sits at an even offset and its read at the next index.
                    // Channel 26 yields "$02C1A" and "#021A".
                    for (int ch = 0; ch < 32; ch++)
                    {
                        // "X2" gives two upper-case hex digits, so channel 0 is "00", 10 is "0A"
                        // and 31 is "1F". The title keeps the decimal number.
                        string chHex = ch.ToString("X2");

                        io.dconTitleList.Add("CLEAR_CH" + ch + "_DI_COUNTER");
                        io.dconCmdList.Add("$02C" + chHex);
                        io.dconRecList.Add("!02");

                        io.dconTitleList.Add("READ_CH" + ch + "_DI_COUNTER");
                        io.dconCmdList.Add("#02" + chHex);
                        // Channels 0 and 1 get one sample count reply and channels 2 to 31
                        // another. Every iteration adds exactly one reply per command either way.
                        io.dconRecList.Add(ch < 2 ? "!0200000003" : "!0200000000");
                    }

                    // The duty read appends the letter D after the channel field. Channel 13 gives
                    // "$02C0DD", and channels 0 and 1 get a different sample reply from the rest.
                    for (int ch = 0; ch < 32; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_DI_PULSE_DUTY");
                        io.dconCmdList.Add("$02C" + ch.ToString("X2") + "D");
                        io.dconRecList.Add(ch < 2 ? "!02050.0" : "!02100.0");
                    }

                    // The period read puts P before the channel field, so channel 31 gives
                    // "#02P1F". The if/else chain picks one of three sample replies, and each
                    // branch adds exactly one, keeping the lists aligned.
                    for (int ch = 0; ch < 32; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_DI_PULSE_PERIOD");
                        io.dconCmdList.Add("#02P" + ch.ToString("X2"));
                        if (ch == 0)
                            io.dconRecList.Add("!0200002704");
                        else if (ch == 1)
                            io.dconRecList.Add("!0200002705");
                        else
                            io.dconRecList.Add("!02000186A0");
                    }

                    // The high-level period reads use H before the channel field, so channel 5
                    // gives "#02H05". Only channels 0 and 1 get the first sample reply.
                    for (int ch = 0; ch < 32; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_DI_PULSE_HIGH_LEVEL_PERIOD");
                        io.dconCmdList.Add("#02H" + ch.ToString("X2"));
                        io.dconRecList.Add(ch < 2 ? "!0200001382" : "!02000186A0");
                    }

                    // The low-level period reads mirror the high-level ones with L. Because the
                    // loops run one after another, all 32 high-level entries precede all 32
                    // low-level entries in the lists.
                    for (int ch = 0; ch < 32; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_DI_PULSE_LOW_LEVEL_PERIOD");
                        io.dconCmdList.Add("#02L" + ch.ToString("X2"));
                        io.dconRecList.Add(ch < 2 ? "!0200001382" : "!0200000000");
                    }

                    // By this point each list holds 210 entries: 18 written by hand, 64 from the
                    // counter loop and 32 from each of the other four loops.
                    io.hasDCONCmdList = true;
                    break;


                // Nine IDs share this block. No replies are added here, so dconRecList stays
                // empty, and the DI and DO entries depend on io.module.diCh and io.module.doCh, so
                // two IDs in the group can load different lists.
                case "tP3R3":
                case "tPD3R3":
                case "tP3POR3":
                case "tP4A4":
                case "tP4C4":
                case "tR5":
                case "tC8":
                case "tP8":
                case "tPDW8":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001400600");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");


                    // All DI entries, including the counter reads, are added only when diCh is
                    // above zero. With diCh 0 the block goes straight to the DO check.
                    if (io.module.diCh > 0)
                    {
                        io.dconTitleList.Add("READ_DI");
                        io.dconCmdList.Add("@00");

                        io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                        io.dconCmdList.Add("$00L1");

                        io.dconTitleList.Add("READ_DI_LOW_LATCH");
                        io.dconCmdList.Add("$00L0");

                        io.dconTitleList.Add("CLEAR_DI_LATCH");
                        io.dconCmdList.Add("$00C");

                        io.dconTitleList.Add("SET_DI_REVERSE");
                        io.dconCmdList.Add("~00D01");

                        io.dconTitleList.Add("GET_DI_REVERSE");
                        io.dconCmdList.Add("~00D");

                        // The three counter conditions pick disjoint ranges. diCh 3 adds CH0 to
                        // CH2, diCh 4 adds only CH3, and diCh 5 to 8 adds CH4 to CH6. For diCh 9
                        // or more none of the counter reads is added, although the other DI
                        // entries above still are.
                        if (io.module.diCh < 4)
                        {
                            io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                            io.dconCmdList.Add("#000");

                            io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                            io.dconCmdList.Add("#001");

                            io.dconTitleList.Add("READ_CH2_DI_COUNTER");
                            io.dconCmdList.Add("#002");
                        }

                        // For a whole-number diCh this range holds only the value 4, and it adds a
                        // single counter read without the CH0 to CH2 reads of the first range.
                        if (io.module.diCh >= 4 && io.module.diCh < 5)
                        {
                            io.dconTitleList.Add("READ_CH3_DI_COUNTER");
                            io.dconCmdList.Add("#003");
                        }

                        // For diCh 8 this adds CH4 to CH6 only. CH0 to CH3 are not added alongside
                        // them, because each range is tested on its own.
                        if (io.module.diCh >= 5 && io.module.diCh < 9)
                        {
                            io.dconTitleList.Add("READ_CH4_DI_COUNTER");
                            io.dconCmdList.Add("#004");

                            io.dconTitleList.Add("READ_CH5_DI_COUNTER");
                            io.dconCmdList.Add("#005");

                            io.dconTitleList.Add("READ_CH6_DI_COUNTER");
                            io.dconCmdList.Add("#006");
                        }
                    }

                    // All DO entries, and the watchdog and HOST_OK entries grouped with them, are
                    // added only when doCh is above zero. A module with no DO gets no watchdog
                    // entries from this block.
                    if (io.module.doCh > 0)
                    {
                        io.dconTitleList.Add("OUTPUT_DO");
                        // The output template length depends on doCh. With doCh 8 at netAddress 2
                        // it becomes "@0200", and with doCh 3 it becomes "@020".
                        if (io.module.doCh > 4)
                            io.dconCmdList.Add("@0000");
                        else
                            io.dconCmdList.Add("@000");

                        // READ_DO uses the same "@00" as READ_DI, so a module with both DI and DO
                        // loads two titles that map to one identical command string after the
                        // address pass.
                        io.dconTitleList.Add("READ_DO");
                        io.dconCmdList.Add("@00");

                        //---------------------------------------------------
                        io.dconTitleList.Add("SET_DO_POWER_ON");
                        io.dconCmdList.Add("~005P");

                        io.dconTitleList.Add("GET_DO_POWER_ON");
                        io.dconCmdList.Add("~004P");

                        //---------------------------------------------------
                        io.dconTitleList.Add("SET_DO_SAFE_VALUE");
                        io.dconCmdList.Add("~005S");
                        
                        io.dconTitleList.Add("READ_DO_SAFE_VALUE");
                        io.dconCmdList.Add("~004S");

                        //---------------------------------------------------
                        io.dconTitleList.Add("GET_WDT_TIMER_ENABLE");
                        // These watchdog entries carry the same command strings as the 608832
                        // block but under different titles, GET_WDT_TIMER_ENABLE and
                        // CLEAR_WDT_ALARM.
                        io.dconCmdList.Add("~002");

                        io.dconTitleList.Add("SET_WDT_TIMER_ENABLE");
                        io.dconCmdList.Add("~0030FA");

                        io.dconTitleList.Add("READ_WDT_STATUS");
                        io.dconCmdList.Add("~000");

                        io.dconTitleList.Add("CLEAR_WDT_ALARM");
                        io.dconCmdList.Add("~001");

                        io.dconTitleList.Add("HOST_OK");
                        io.dconCmdList.Add("~**");
                    }

                    // The response-delay pair sits outside both the DI and the DO gates, so every
                    // ID in the group gets it, even one with neither DI nor DO.
                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");
                    io.hasDCONCmdList = true;
                    break;

                // Five IDs share this block, and it supplies replies, so the three lists stay the
                // same length. The module-name reply is the same literal for all five IDs, and
                // aiCh decides how many channel reads are added.
                case "tAD2":
                case "tAD5":
                case "tAD5C":
                case "tAD8C":
                case "tAD8":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!00tAD5");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");
                    io.dconRecList.Add("!00A1.4");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    io.dconRecList.Add("!00080000");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001080600");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");
                    io.dconRecList.Add("!0003");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");
                    io.dconRecList.Add("!00");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$0051F");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");
                    io.dconRecList.Add("!011F");

                    // CH0 and CH1 reads are added for every ID in the group. All AI reads share
                    // the same sample reply text.
                    io.dconTitleList.Add("READ_CH0_AI");
                    io.dconCmdList.Add("#000");
                    io.dconRecList.Add(">+00.005");

                    io.dconTitleList.Add("READ_CH1_AI");
                    io.dconCmdList.Add("#001");
                    io.dconRecList.Add(">+00.005");

                    // aiCh 2 adds nothing here. Any aiCh above 2 adds CH2 to CH4, so aiCh 3 yields
                    // reads for CH0 to CH4.
                    if (io.module.aiCh > 2)
                    {
                        io.dconTitleList.Add("READ_CH2_AI");
                        io.dconCmdList.Add("#002");
                        io.dconRecList.Add(">+00.005");

                        io.dconTitleList.Add("READ_CH3_AI");
                        io.dconCmdList.Add("#003");
                        io.dconRecList.Add(">+00.005");

                        io.dconTitleList.Add("READ_CH4_AI");
                        io.dconCmdList.Add("#004");
                        io.dconRecList.Add(">+00.005");
                    }

                    // aiCh 6 or more adds CH5 to CH7 as well. For example, aiCh 8 yields all eight
                    // reads, and aiCh 5 stops at CH4.
                    if (io.module.aiCh > 5)
                    {
                        io.dconTitleList.Add("READ_CH5_AI");
                        io.dconCmdList.Add("#005");
                        io.dconRecList.Add(">+00.005");

                        io.dconTitleList.Add("READ_CH6_AI");
                        io.dconCmdList.Add("#006");
                        io.dconRecList.Add(">+00.005");

                        io.dconTitleList.Add("READ_CH7_AI");
                        io.dconCmdList.Add("#007");
                        io.dconRecList.Add(">+00.005");
                    }

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD00");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");
                    io.dconRecList.Add("!0100");

                    io.hasDCONCmdList = true;
                    break;

                // This block adds no replies. Its entries are mostly hand-written, with loops for
                // the four input-range pairs, the alarm limits of channels 0 and 1, and the four
                // AI reads.
                case "tAD4P2C2":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("OUTPUT_MFDO");
                    // The output template "@00DO00" is rewritten at positions 1 and 2 like the
                    // others, becoming "@04DO00" at netAddress 4.
                    io.dconCmdList.Add("@00DO00");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$0050F");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    // Channels are written in decimal here, a single digit. Channel 3 gives
                    // "$007C3R09", and its getter at netAddress 6 becomes "$068C3".
                    for (int ch = 0; ch < 4; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$007C" + ch + "R09");

                        io.dconTitleList.Add("GET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$008C" + ch);
                    }

                    // Only channels 0 and 1 get alarm limits, four entries each, in the order set
                    // high, get high, set low, get low. At netAddress 4, channel 1's high setter
                    // becomes "@04HI+5.0000C1".
                    for (int ch = 0; ch < 2; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_HIGH_ALARM_LIMIT");
                        io.dconCmdList.Add("@00HI+5.0000C" + ch);

                        io.dconTitleList.Add("GET_CH" + ch + "_HIGH_ALARM_LIMIT");
                        io.dconCmdList.Add("@00RHC" + ch);

                        io.dconTitleList.Add("SET_CH" + ch + "_LOW_ALARM_LIMIT");
                        io.dconCmdList.Add("@00LO-5.0000C" + ch);

                        io.dconTitleList.Add("GET_CH" + ch + "_LOW_ALARM_LIMIT");
                        io.dconCmdList.Add("@00RLC" + ch);
                    }

                    // The power-on/safe value uses a single setter/getter pair here, "~0050000"
                    // and "~004", instead of the separate P and S pairs of the tP block.
                    io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
                    io.dconCmdList.Add("~0050000");

                    io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
                    io.dconCmdList.Add("~004");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~00D01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~00D");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    // The alarm-mode, counter and latch entries for channels 0 and 1 are written
                    // out by hand. The channel is the final digit after C, as in "@00EALC1".
                    io.dconTitleList.Add("SET_CH0_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC0");

                    io.dconTitleList.Add("SET_CH1_ENABLE_AI_ALARM_MODE");
                    io.dconCmdList.Add("@00EALC1");

                    io.dconTitleList.Add("SET_CH0_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC0");

                    io.dconTitleList.Add("SET_CH1_DISABLE_AI_ALARM");
                    io.dconCmdList.Add("@00DAC1");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC0");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("@00REC0");

                    io.dconTitleList.Add("CLEAR_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00CEC1");

                    io.dconTitleList.Add("READ_CH1_DI_COUNTER");
                    io.dconCmdList.Add("@00REC1");

                    io.dconTitleList.Add("CLEAR_CH0_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC0");

                    io.dconTitleList.Add("CLEAR_CH1_HIGH_ALARM_LATCH");
                    io.dconCmdList.Add("@00CHC1");

                    io.dconTitleList.Add("CLEAR_CH0_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC0");

                    io.dconTitleList.Add("CLEAR_CH1_LOW_ALARM_LATCH");
                    io.dconCmdList.Add("@00CLC1");

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$00C");

                    io.dconTitleList.Add("GET_CH0_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC0");

                    io.dconTitleList.Add("GET_CH1_ALARM_MODE");
                    io.dconCmdList.Add("@00RAC1");

                    // The AI reads are added after all configuration entries, so for this module
                    // they sit near the end of the lists, before the DIO, latch and watchdog
                    // reads.
                    for (int ch = 0; ch < 4; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_AI");
                        io.dconCmdList.Add("#00" + ch);
                    }

                    io.dconTitleList.Add("READ_SIMPLE_AI_ALARM_DIO_STATUS");
                    io.dconCmdList.Add("@00DI");

                    io.dconTitleList.Add("READ_ALARM_DO_ON");
                    io.dconCmdList.Add("@00RAO");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$00L1");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$00L0");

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

                    io.hasDCONCmdList = true;
                    break;

                // Commands and replies here are written with address 01, and several commands,
                // such as "$0180" and "@01", appear under two titles each. After the address pass
                // these give identical strings for READ_CH0_AO and READ_CH0_LAST_AO, and for
                // READ_DO and READ_DI.
                case "tDA1P1R1":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!00tDA1P1R1");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconRecList.Add("!00A1.2");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    io.dconRecList.Add("!01000002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0101000600");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");
                    io.dconRecList.Add("!0000");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");
                    io.dconRecList.Add("!00");

                    io.dconTitleList.Add("OUTPUT_CH0_AO");
                    // The address pass replaces the "01" of "#010+00.000". At netAddress 0x20 this
                    // is stored as "#200+00.000", and the channel digit 0 after the address is
                    // left alone.
                    io.dconCmdList.Add("#010+00.000");
                    io.dconRecList.Add(">");

                    io.dconTitleList.Add("READ_CH0_AO");
                    io.dconCmdList.Add("$0180");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("OUTPUT_DO");
                    io.dconCmdList.Add("@010");
                    io.dconRecList.Add(">");

                    io.dconTitleList.Add("READ_DO");
                    io.dconCmdList.Add("@01");
                    io.dconRecList.Add(">0001");

                    io.dconTitleList.Add("SET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$019010");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH0_AO_RANGE_SLEW");
                    io.dconCmdList.Add("$0190");
                    io.dconRecList.Add("!0110");

                    io.dconTitleList.Add("SET_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0140");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_CH0_AO_POWERON");
                    io.dconCmdList.Add("$0170");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_DO_POWER_ON_SAFE_VALUE");
                    io.dconCmdList.Add("~0150000");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_DO_POWER_ON_SAFE_VALUE");
                    io.dconCmdList.Add("~014");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~01D01");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~01D");
                    io.dconRecList.Add("!0101");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~01RD00");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~01RD");
                    io.dconRecList.Add("!0100");

                    // The AO safe-value entry sends "~0140" and expects a reply carrying a value,
                    // as written.
                    io.dconTitleList.Add("SET_CH0_AO_SAFE_VALUE");
                    io.dconCmdList.Add("~0140");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("CLEAR_CH0_DI_COUNTER");
                    io.dconCmdList.Add("$01C0");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("READ_CH0_DI_COUNTER");
                    io.dconCmdList.Add("#010");
                    io.dconRecList.Add("!0100000");

                    io.dconTitleList.Add("CLEAR_DI_LATCH");
                    io.dconCmdList.Add("$01C");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("READ_CH0_LAST_AO");
                    io.dconCmdList.Add("$0180");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("READ_DI");
                    io.dconCmdList.Add("@01");
                    io.dconRecList.Add(">0001");

                    io.dconTitleList.Add("READ_DI_HIGH_LATCH");
                    io.dconCmdList.Add("$01L1");
                    io.dconRecList.Add("!000100");

                    io.dconTitleList.Add("READ_DI_LOW_LATCH");
                    io.dconCmdList.Add("$01L0");
                    io.dconRecList.Add("!010000");

                    io.dconTitleList.Add("GET_MODULE_INIT");
                    io.dconCmdList.Add("$01I");
                    io.dconRecList.Add("!010");

                    // The watchdog and HOST_OK entries here are written with address 00 while the
                    // rest of the block uses 01. The command list ends up uniform after the
                    // address pass, but the replies keep the 00 as written.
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

                    io.hasDCONCmdList = true;
                    break;

                // The thermal block adds no replies. Loops produce the eight input-range pairs,
                // the eight offset pairs and the eight AI reads, and the AI reads are placed last.
                case "tTH8":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%0001000600");

                    io.dconTitleList.Add("GET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P");

                    io.dconTitleList.Add("SET_MODULE_PROTOCOL");
                    io.dconCmdList.Add("$00P1");

                    io.dconTitleList.Add("SET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$005FF");

                    io.dconTitleList.Add("GET_CHANNEL_ENABLE_STATUS");
                    io.dconCmdList.Add("$006");

                    // Each channel 0 to 7 gets a range setter with the fixed suffix R60 and a
                    // getter. Channel 5 gives "$007C5R60" and "$008C5".
                    for (int ch = 0; ch < 8; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$007C" + ch + "R60");

                        io.dconTitleList.Add("GET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$008C" + ch);
                    }

                    // The display-format setter and getter differ only by the final "F". After the
                    // address pass at netAddress 2 they are "~02DF" and "~02D".
                    io.dconTitleList.Add("SET_TEMPERATURE_DISPLAY_FORMAT");
                    io.dconCmdList.Add("~00DF");

                    io.dconTitleList.Add("GET_TEMPERATURE_DISPLAY_FORMAT");
                    io.dconCmdList.Add("~00D");

                    // The offset setter for channel n is "@00A2C" + n + "T01" and the getter
                    // "@00A3C" + n. Channel 7 at netAddress 1 becomes "@01A2C7T01".
                    for (int ch = 0; ch < 8; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_TEMPERATURE_OFFSET");
                        io.dconCmdList.Add("@00A2C" + ch + "T01");

                        io.dconTitleList.Add("GET_CH" + ch + "_TEMPERATURE_OFFSET");
                        io.dconCmdList.Add("@00A3C" + ch);
                    }

                    // The user-defined type literals are sent verbatim apart from the two address
                    // characters. Each setter has a getter keyed by the same short type code.
                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_A");
                    io.dconCmdList.Add("@00SAT70C3A86F00B");

                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_A");
                    io.dconCmdList.Add("@00GAT70");

                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_B");
                    io.dconCmdList.Add("@00SBT70C397AB12C");

                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_B");
                    io.dconCmdList.Add("@00GBT70");

                    io.dconTitleList.Add("SET_USER_DEFINE_TYPE_C");
                    io.dconCmdList.Add("@00SCT70C3428615B");

                    io.dconTitleList.Add("GET_USER_DEFINE_TYPE_C");
                    io.dconCmdList.Add("@00GCT70");

                    io.dconTitleList.Add("SET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD05");

                    io.dconTitleList.Add("GET_RESPONSE_DELAY_TIME");
                    io.dconCmdList.Add("~00RD");

                    // The eight AI reads use "#00" plus the decimal channel, as in "#007", and
                    // come after all configuration entries.
                    for (int ch = 0; ch < 8; ch++)
                    {
                        io.dconTitleList.Add("READ_CH" + ch + "_AI");
                        io.dconCmdList.Add("#00" + ch);
                    }

                    io.hasDCONCmdList = true;
                    break;

                // After the one-port entries from AddComPortCommands, an extra COM3 alias setter
                // is appended with address 02 and suffix 2, the same text the helper would build
                // for port 2. No matching getter is added. At netAddress 1 the command becomes
                // "$016LANNOTRA-752N-2".
                case "7521":
                    AddComPortCommands(ref io, 1);

                    io.dconTitleList.Add("SET_COM3_ALIAS");
                    io.dconCmdList.Add("$026LANNOTRA-752N-2");
                    io.dconRecList.Add("!02");

                    io.hasDCONCmdList = true;
                    break;

                case "7522":
                    // portCount 2 yields per-port entries for COM1 and COM3. The helper maps port
                    // 2 to COM3, and COM2 comes only from its fixed header.
                    AddComPortCommands(ref io, 2);
                    io.hasDCONCmdList = true;
                    break;

                case "7523":
                    AddComPortCommands(ref io, 3);
                    io.hasDCONCmdList = true;
                    break;

                case "7524":
                    // portCount 4 yields per-port entries for COM1, COM3, COM4 and COM5.
                    AddComPortCommands(ref io, 4);
                    io.hasDCONCmdList = true;
                    break;

                case "7527":
                    // portCount 7 yields per-port entries for COM1 and COM3 to COM8, 12 entries
                    // per port on top of the 10-entry header.
                    AddComPortCommands(ref io, 7);
                    io.hasDCONCmdList = true;
                    break;

                // This block has only three header entries, with no config setter or protocol
                // pair. The rest comes from three loops over channels 0 to 3, written with address
                // 01 and the decimal channel after "S0C".
                case "8024":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!008024");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconRecList.Add("!00A100");
                    io.dconCmdList.Add("$00F");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    io.dconRecList.Add("!01000000");

                    // Each channel gets an output entry and a read-back entry. The read appends
                    // "6" directly after the channel digit, so channel 2 reads with "$01S0C26"
                    // and, at netAddress 9, is sent as "$09S0C26".
                    for (int ch = 0; ch < 4; ch++)
                    {
                        io.dconTitleList.Add("OUTPUT_CH" + ch + "_AO");
                        io.dconCmdList.Add("#01S0C" + ch + "+00.000");
                        io.dconRecList.Add(">");

                        io.dconTitleList.Add("READ_CH" + ch + "_AO");
                        io.dconCmdList.Add("$01S0C" + ch + "6");
                        io.dconRecList.Add("!01+00.000");
                    }

                    // The range setter appends the literal "A3300" after the channel digit, and
                    // the getter appends "B". Their replies carry the same sample value.
                    for (int ch = 0; ch < 4; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$01S0C" + ch + "A3300");
                        io.dconRecList.Add("!01");

                        io.dconTitleList.Add("GET_CH" + ch + "_INPUT_RANGE");
                        io.dconCmdList.Add("$01S0C" + ch + "B");
                        io.dconRecList.Add("!013300");
                    }

                    // Only a setter is added for each channel's AO power, with no getter, and each
                    // setter expects the short "!01" reply.
                    for (int ch = 0; ch < 4; ch++)
                    {
                        io.dconTitleList.Add("SET_CH" + ch + "_AO_POWER");
                        io.dconCmdList.Add("$01S0C" + ch + "4");
                        io.dconRecList.Add("!01");
                    }

                    // The slot-ID query is a single entry whose sample reply is copied as written.
                    // Like every other command, its address digits are replaced by netAddress.
                    io.dconTitleList.Add("GET_GetMCURealSlotID");
                    io.dconCmdList.Add("$01S0N");
                    io.dconRecList.Add("!0187024");

                    io.hasDCONCmdList = true;
                    break;

                // The 8431 block has replies for every entry. Its config setter literal
                // "%01000A00" is shorter than the config setters of other blocks, but the address
                // pass treats it the same way, writing "%" + address + "000A00".
                case "8431":

                    io.dconTitleList.Add("GET_MODULE_NAME");
                    io.dconCmdList.Add("$00M");
                    io.dconRecList.Add("!008431");

                    io.dconTitleList.Add("GET_MODULE_FIRMWARE");
                    io.dconCmdList.Add("$00F");
                    io.dconRecList.Add("!00A5.07");

                    io.dconTitleList.Add("GET_MODULE_CONFIG");
                    io.dconCmdList.Add("$002");
                    io.dconRecList.Add("!01400000");

                    io.dconTitleList.Add("SET_MODULE_CONFIG");
                    io.dconCmdList.Add("%01000A00");
                    io.dconRecList.Add("!01");

                    

                    io.dconTitleList.Add("SET_DI_REVERSE");
                    io.dconCmdList.Add("~01D00");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("GET_DI_REVERSE");
                    io.dconCmdList.Add("~01D");
                    io.dconRecList.Add("!0100");




                    // The LED and push-key setters are fixed samples. The LED number and key
                    // number are the digits right after L or KC, as in "~01L20" and "~01KC3".
                    io.dconTitleList.Add("SET_Set8K5LEDMode");
                    io.dconCmdList.Add("~01DMS");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_Set8KLED_2");
                    io.dconCmdList.Add("~01L20");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_Set8KLED_3");
                    io.dconCmdList.Add("~01L30");
                    io.dconRecList.Add("!01");


                    io.dconTitleList.Add("SET_Set8KLED_1");
                    io.dconCmdList.Add("~01L10");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_SetPushKey_1");
                    io.dconCmdList.Add("~01KC1");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_SetPushKey_2");
                    io.dconCmdList.Add("~01KC2");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_SetPushKey_3");
                    io.dconCmdList.Add("~01KC3");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("SET_SetPushKey_4");
                    io.dconCmdList.Add("~01KC4");
                    io.dconRecList.Add("!01");

                    io.dconTitleList.Add("READ_Get8KSystemKey");
                    io.dconCmdList.Add("~01K");
                    io.dconRecList.Add("!010000");



                    // The slot queries differ only in the characters after "$01T". The first has
                    // nothing after the T and the others append 2 or 3, so their order in the list
                    // is the only link to their titles.
                    io.dconTitleList.Add("GET_GetSlotIO_0");
                    io.dconCmdList.Add("$01T");
                    io.dconRecList.Add("!0188558482");

                    io.dconTitleList.Add("GET_GetSlotType");
                    io.dconCmdList.Add("$01T2");
                    io.dconRecList.Add(">0000");

                    io.dconTitleList.Add("GET_GetSlotIO_3");
                    io.dconCmdList.Add("$01T3");
                    io.dconRecList.Add("!01FFFFFFFFFFFF");

                    io.dconTitleList.Add("GET_GetBuidDate");
                    io.dconCmdList.Add("$01O");
                    io.dconRecList.Add("!012.2.14[Sep 11 2019]");

                    io.dconTitleList.Add("GET_Get8KLED");
                    io.dconCmdList.Add("~01LR");
                    io.dconRecList.Add("!01000");

                    io.dconTitleList.Add("GET_GetVxCommStatus_3");
                    io.dconCmdList.Add("$01V3");
                    io.dconRecList.Add("!011");

                    io.dconTitleList.Add("GET_GetVxCommStatus_2");
                    io.dconCmdList.Add("$01V4");
                    io.dconRecList.Add("!011");



                    //---------------------------------------------------

                    io.dconTitleList.Add("GET_WDT_STATUS_TIMER");
                    // This watchdog group repeats the 608832 commands and titles exactly,
                    // including the empty-text reply entry kept for HOST_OK.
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
                    


                // An unrecognised ID adds no entries and leaves the flag false, so the address
                // pass is skipped and the method returns false with all three lists empty.
                default:
                    break;
            }


            // The address pass runs only for a recognised ID. The titles and replies are never
            // changed here, only the command strings.
            if (io.hasDCONCmdList)
            {
                // Each command is replaced in place by index, so list order and alignment with the
                // title and reply lists are kept.
                for (int i = 0; i < io.dconCmdList.Count; i++)
                {
                    string tmpString = io.dconCmdList[i];
                    // "~**" is skipped because it carries "**" where other commands carry the
                    // address. Without this check it would become "~07" at netAddress 7. For any
                    // other command, characters 1 and 2 are replaced, so "$00C1FD" at netAddress 7
                    // becomes "$07C1FD". A non-skipped command shorter than three characters would
                    // make Substring(3) throw, and a netAddress above 255 yields more than two hex
                    // digits and lengthens the command.
                    if (tmpString != "~**")
                        io.dconCmdList[i] = tmpString.Substring(0, 1) + io.netAddress.ToString("X2") + tmpString.Substring(3);
                }
            }
            // Returns the same flag it set, so the result is true only when a case finished its
            // block. The caller can also read the flag from io afterwards.
            return io.hasDCONCmdList;
        }

        /// <summary>
        /// 串列埠轉換模組指令集: COM1 對應位址 01, COM3 以後依序對應位址 02 起.
        /// </summary>
        private static void AddComPortCommands(ref CIO io, int portCount)
        {
            // Appends a fixed 10-entry header with replies, then six loops that each add a
            // setter/getter pair per port for baud rate, data bits, parity, stop bits, transmit
            // mode, delimiter and alias, grouped by setting rather than by port. Each port's
            // commands and replies use aa, the port as two hex digits. The caller's final pass
            // then overwrites the command digits, so at netAddress 5 both "$01B19600" and
            // "$02B19600" become "$05B19600", and only the titles and replies still tell ports
            // apart. portCount 0 or less leaves only the header.
            io.dconTitleList.Add("GET_MODULE_NAME");
            io.dconCmdList.Add("$00M");
            // The name and firmware replies are the same literals for every ID that calls this
            // helper, whatever portCount it passes.
            io.dconRecList.Add("!007527");

            io.dconTitleList.Add("GET_MODULE_FIRMWARE");
            io.dconCmdList.Add("$00F");
            io.dconRecList.Add("!00A3.05");

            io.dconTitleList.Add("SET_START_AA");
            io.dconCmdList.Add("$01A01");
            io.dconRecList.Add("!01");

            io.dconTitleList.Add("SET_CHECKSUM");
            io.dconCmdList.Add("$01K0");
            io.dconRecList.Add("!01");

            // The COM2 entries are fixed, with address 01 and a 0 after the command letter, as in
            // "$01B09600". The loops below use 1 after the letter and never produce COM2, because
            // the COM mapping skips 2.
            io.dconTitleList.Add("SET_COM2_BAUDRATE");
            io.dconCmdList.Add("$01B09600");
            io.dconRecList.Add("!01");

            io.dconTitleList.Add("GET_COM2_BAUDRATE");
            io.dconCmdList.Add("$01B0");
            io.dconRecList.Add("!019600");

            io.dconTitleList.Add("SET_COM2_DATABIT");
            io.dconCmdList.Add("$01D08");
            io.dconRecList.Add("!01");

            io.dconTitleList.Add("GET_COM2_DATABIT");
            io.dconCmdList.Add("$01D0");
            io.dconRecList.Add("!018");

            io.dconTitleList.Add("SET_COM2_PARITY");
            io.dconCmdList.Add("$01P00");
            io.dconRecList.Add("!01");

            io.dconTitleList.Add("GET_COM2_PARITY");
            io.dconCmdList.Add("$01P0");
            io.dconRecList.Add("!010");

            // First loop, baud rate. Port 1 gives aa "01" and COM1, port 2 gives "02" and COM3,
            // and port 7 gives "07" and COM8. The getter reply is "!" + aa + the sample value, for
            // example "!029600" for port 2.
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                // port + 1 for every port after the first shifts the COM number past the fixed
                // COM2 entries: 2 maps to 3 and 3 maps to 4. All six loops repeat this mapping so
                // that titles match across settings.
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_BAUDRATE");
                io.dconCmdList.Add("$" + aa + "B19600");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_BAUDRATE");
                io.dconCmdList.Add("$" + aa + "B1");
                io.dconRecList.Add("!" + aa + "9600");
            }

            // Data-bit loop, same port and COM mapping. The setter is "$" + aa + "D18" and the
            // getter "$" + aa + "D1", so the getter for port 3 is "$03D1".
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_DATABIT");
                io.dconCmdList.Add("$" + aa + "D18");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_DATABIT");
                io.dconCmdList.Add("$" + aa + "D1");
                io.dconRecList.Add("!" + aa + "8");
            }

            // Parity loop, same mapping. The sample setter value 0 follows the 1 after the letter,
            // as in "$02P10", and the getter reply repeats it as "!020".
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_PARITY");
                io.dconCmdList.Add("$" + aa + "P10");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_PARITY");
                io.dconCmdList.Add("$" + aa + "P1");
                io.dconRecList.Add("!" + aa + "0");
            }

            // Stop-bit loop, using the letter O. The setter and the getter differ only by the
            // trailing sample digit, as in "$04O11" and "$04O1".
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_STOPBIT");
                io.dconCmdList.Add("$" + aa + "O11");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_STOPBIT");
                io.dconCmdList.Add("$" + aa + "O1");
                io.dconRecList.Add("!" + aa + "1");
            }

            // Transmit-mode loop, using the letter T. The getter reply for port 1 is "!014",
            // repeating the setter's sample digit.
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_TRANSMIT_MODE");
                io.dconCmdList.Add("$" + aa + "T14");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_TRANSMIT_MODE");
                io.dconCmdList.Add("$" + aa + "T1");
                io.dconRecList.Add("!" + aa + "4");
            }

            // Delimiter loop. The setter sends ":" after C, and the getter "$" + aa + "D" differs
            // from the data-bit getter "$" + aa + "D1" only by the missing trailing 1. The
            // getter's reply ends with the same ":".
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_DELIMITER");
                io.dconCmdList.Add("$" + aa + "C:");
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_DELIMITER");
                io.dconCmdList.Add("$" + aa + "D");
                io.dconRecList.Add("!" + aa + ":");
            }

            // Alias loop, the last of the six, so all alias entries sit at the end of the helper's
            // output. With portCount 1, the 7521 case appends its own COM3 alias setter right
            // after them.
            for (int port = 1; port <= portCount; port++)
            {
                string aa = port.ToString("X2");
                int com = port == 1 ? 1 : port + 1;

                io.dconTitleList.Add("SET_COM" + com + "_ALIAS");
                // The alias suffix is the port number in decimal, not the COM number: port 2,
                // which is COM3, gets "LANNOTRA-752N-2". The reply for the getter repeats the same
                // text.
                io.dconCmdList.Add("$" + aa + "6LANNOTRA-752N-" + port);
                // The setter expects only the bare acknowledgement "!" + aa, while the getter's
                // reply below carries the full alias text.
                io.dconRecList.Add("!" + aa);

                io.dconTitleList.Add("GET_COM" + com + "_ALIAS");
                io.dconCmdList.Add("$" + aa + "7");
                io.dconRecList.Add("!" + aa + "LANNOTRA-752N-" + port);
            }
        }
    }
}
