/*
 * Builds the offline command table for one module, picked by io.module.ID, and reports whether
 * that module has one. The method first clears the flag and puts fresh empty lists into io for
 * status, records, commands and titles. A switch on the ID then appends title and command pairs in
 * a fixed order, sometimes checking protocol, channel or firmware fields first. When a table was
 * built, a final loop clears cmdDescList and pads it, the record list and the status list with one
 * placeholder per command, so all five lists line up by index. IDs with no table, including the
 * RU-87P and USB-87P family, leave the flag false, the lists empty and cmdDescList untouched.
 */
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class OfflineCmdList
    {
        /// <summary>
        /// Returns true only when the switch built a table for the current ID, and the return value
        /// is the same flag left in io.hasOfflineCmdList. Because io is passed by ref, the list
        /// reassignments below are seen through the caller's variable whether CIO is a class or a
        /// struct. Besides io.module.ID, some cases also read io.supportedProtocol, io.module.diCh,
        /// io.module.Firmware and io.module.hVersion. Those fields must hold current values before
        /// the call, or those cases add or drop entries.
        /// </summary>
        public static bool Load_tM_75_8K_ZT_6K_2K_OfflineCmd(ref CIO io, bool needNotify)
        {
            // Cleared before anything else, so an unmatched ID, or one routed to a case that only
            // breaks, returns false and does not keep the value left from the previous module.
            // Every case that builds a table sets it back to true before its first Add.
            io.hasOfflineCmdList = false;
            // The lists get new instances rather than Clear(). Any reference a caller kept from an
            // earlier call still holds the old entries, while io now points at new empty lists.
            // The status list stays empty here and only gets its -1 placeholders in the padding
            // loop after the switch.
            io.offlineCmdStatus = new List<int>();
            // Left empty by every case. It gets one empty-string placeholder per command after the
            // switch, so a record always sits at the same index as the command it belongs to.
            io.offlineRecList = new List<string>();
            // Command strings go in exactly as written in each case. Nothing in this method
            // builds, checks or escapes them, so a literal changed here reaches whatever reads
            // this list unchanged. Duplicate strings are allowed and common: several titles share
            // one literal, so entries must be found by index, not by searching for the string.
            io.offlineCmdList = new List<string>();
            // Kept parallel to offlineCmdList: every pair below adds the title first and then its
            // command, so title i always names command i. If a title is added without its command,
            // or the other way round, every later pairing shifts by one. The padding loop counts
            // only commands, so it would not catch the mismatch.
            io.offlineTitleList = new List<string>();

            // C# matches string cases by ordinal comparison, case-sensitive, so "tad5" or "TAD5"
            // would fall to default and get no table. A null ID also goes to default without
            // throwing, but a null io.module throws NullReferenceException when ID is read.
            switch(io.module.ID)
            {
                // Five entries: MODULE_CONFIG, DI_REVERSE, FILTER_WIDTH, DI_PERIOD_TIMEOUT and
                // RESPONSE_DELAY_TIME, at indices 0 to 4. The braces around the body only form a
                // statement block. The break after the closing brace still ends the case as usual.
                case "608532":
                    {
                        // Each table-building case sets the flag as its first statement. Without
                        // it, the entries would still be added, but the method would return false
                        // and the padding loop would not run.
                        io.hasOfflineCmdList = true;
                        //[MODULE_CONFIG]
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // Each case carries its own MODULE_CONFIG literal; this one differs from
                        // the 608832 literal below in one character. Copying a case to make a new
                        // one means checking this string separately rather than assuming it is
                        // shared.
                        io.offlineCmdList.Add("2501000A0021F");

                        //[DI_REVERSE]
                        io.offlineTitleList.Add("DI_REVERSE");
                        // The same literal "7ED0021F" appears under DI_REVERSE in several cases
                        // and under PWM_INVERSE_OPTION in 608832. Only the title at the same index
                        // tells these entries apart.
                        io.offlineCmdList.Add("7ED0021F");

                        //[FILTER_WIDTH]
                        io.offlineTitleList.Add("FILTER_WIDTH");
                        io.offlineCmdList.Add("7ESF000A21F");

                        //[DI_PERIOD_TIMEOUT]
                        io.offlineTitleList.Add("DI_PERIOD_TIMEOUT");
                        io.offlineCmdList.Add("7EPT006421F");

                        //[RESPONSE_DELAY_TIME]
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        // Last of the five entries, index 4. After the padding loop, each of the
                        // five lists holds 5 items.
                        io.offlineCmdList.Add("7ERD0021F");
                    }
                    break;

                // The largest table in the method: one MODULE_CONFIG entry, four 32-entry
                // per-channel blocks (period, duty, pulse count, sync state) and seven trailing
                // entries. That makes 1 + 128 + 7 = 136 entries, so every list ends up with 136
                // items after padding.
                case "608832":
                    io.hasOfflineCmdList = true;
                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // Index 0. The period block that follows fills indices 1 to 32, so CHn's
                    // period is at index 1 + n.
                    io.offlineCmdList.Add("2501500A0021F");

                    //[CH0_PWM_PERIOD]
                    io.offlineTitleList.Add("CH0_PWM_PERIOD");
                    // In each 32-line block, the strings differ only in the two characters after
                    // the leading "24C". Those two characters follow the channel number in
                    // hexadecimal: CH0 gives 00, CH9 gives 09, CH10 gives 0A and CH31 gives 1F.
                    // The decimal number in the title and the hex pair in the string must be
                    // changed together.
                    io.offlineCmdList.Add("24C00W000.0021F");
                    //[CH1_PWM_PERIOD]
                    io.offlineTitleList.Add("CH1_PWM_PERIOD");
                    io.offlineCmdList.Add("24C01W000.0021F");
                    //[CH2_PWM_PERIOD]
                    io.offlineTitleList.Add("CH2_PWM_PERIOD");
                    io.offlineCmdList.Add("24C02W000.0021F");
                    //[CH3_PWM_PERIOD]
                    io.offlineTitleList.Add("CH3_PWM_PERIOD");
                    io.offlineCmdList.Add("24C03W000.0021F");
                    //[CH4_PWM_PERIOD]
                    io.offlineTitleList.Add("CH4_PWM_PERIOD");
                    io.offlineCmdList.Add("24C04W000.0021F");
                    //[CH5_PWM_PERIOD]
                    io.offlineTitleList.Add("CH5_PWM_PERIOD");
                    io.offlineCmdList.Add("24C05W000.0021F");
                    //[CH6_PWM_PERIOD]
                    io.offlineTitleList.Add("CH6_PWM_PERIOD");
                    io.offlineCmdList.Add("24C06W000.0021F");
                    //[CH7_PWM_PERIOD]
                    io.offlineTitleList.Add("CH7_PWM_PERIOD");
                    io.offlineCmdList.Add("24C07W000.0021F");
                    //[CH8_PWM_PERIOD]
                    io.offlineTitleList.Add("CH8_PWM_PERIOD");
                    io.offlineCmdList.Add("24C08W000.0021F");
                    //[CH9_PWM_PERIOD]
                    io.offlineTitleList.Add("CH9_PWM_PERIOD");
                    io.offlineCmdList.Add("24C09W000.0021F");
                    //[CH10_PWM_PERIOD]
                    io.offlineTitleList.Add("CH10_PWM_PERIOD");
                    // CH10 is the first place where the decimal title and the hex pair look
                    // different: title CH10, string segment 0A. Writing 10 here would repeat
                    // CH16's segment.
                    io.offlineCmdList.Add("24C0AW000.0021F");
                    //[CH11_PWM_PERIOD]
                    io.offlineTitleList.Add("CH11_PWM_PERIOD");
                    io.offlineCmdList.Add("24C0BW000.0021F");
                    //[CH12_PWM_PERIOD]
                    io.offlineTitleList.Add("CH12_PWM_PERIOD");
                    io.offlineCmdList.Add("24C0CW000.0021F");
                    //[CH13_PWM_PERIOD]
                    io.offlineTitleList.Add("CH13_PWM_PERIOD");
                    io.offlineCmdList.Add("24C0DW000.0021F");
                    //[CH14_PWM_PERIOD]
                    io.offlineTitleList.Add("CH14_PWM_PERIOD");
                    io.offlineCmdList.Add("24C0EW000.0021F");
                    //[CH15_PWM_PERIOD]
                    io.offlineTitleList.Add("CH15_PWM_PERIOD");
                    io.offlineCmdList.Add("24C0FW000.0021F");
                    //[CH16_PWM_PERIOD]
                    io.offlineTitleList.Add("CH16_PWM_PERIOD");
                    // CH16 is written as 10 in hex, which is why its segment looks like the
                    // decimal title of CH10. The pairs 10 to 1F belong to CH16 to CH31.
                    io.offlineCmdList.Add("24C10W000.0021F");
                    //[CH17_PWM_PERIOD]
                    io.offlineTitleList.Add("CH17_PWM_PERIOD");
                    io.offlineCmdList.Add("24C11W000.0021F");
                    //[CH18_PWM_PERIOD]
                    io.offlineTitleList.Add("CH18_PWM_PERIOD");
                    io.offlineCmdList.Add("24C12W000.0021F");
                    //[CH19_PWM_PERIOD]
                    io.offlineTitleList.Add("CH19_PWM_PERIOD");
                    io.offlineCmdList.Add("24C13W000.0021F");
                    //[CH20_PWM_PERIOD]
                    io.offlineTitleList.Add("CH20_PWM_PERIOD");
                    io.offlineCmdList.Add("24C14W000.0021F");
                    //[CH21_PWM_PERIOD]
                    io.offlineTitleList.Add("CH21_PWM_PERIOD");
                    io.offlineCmdList.Add("24C15W000.0021F");
                    //[CH22_PWM_PERIOD]
                    io.offlineTitleList.Add("CH22_PWM_PERIOD");
                    io.offlineCmdList.Add("24C16W000.0021F");
                    //[CH23_PWM_PERIOD]
                    io.offlineTitleList.Add("CH23_PWM_PERIOD");
                    io.offlineCmdList.Add("24C17W000.0021F");
                    //[CH24_PWM_PERIOD]
                    io.offlineTitleList.Add("CH24_PWM_PERIOD");
                    io.offlineCmdList.Add("24C18W000.0021F");
                    //[CH25_PWM_PERIOD]
                    io.offlineTitleList.Add("CH25_PWM_PERIOD");
                    io.offlineCmdList.Add("24C19W000.0021F");
                    //[CH26_PWM_PERIOD]
                    io.offlineTitleList.Add("CH26_PWM_PERIOD");
                    io.offlineCmdList.Add("24C1AW000.0021F");
                    //[CH27_PWM_PERIOD]
                    io.offlineTitleList.Add("CH27_PWM_PERIOD");
                    io.offlineCmdList.Add("24C1BW000.0021F");
                    //[CH28_PWM_PERIOD]
                    io.offlineTitleList.Add("CH28_PWM_PERIOD");
                    io.offlineCmdList.Add("24C1CW000.0021F");
                    //[CH29_PWM_PERIOD]
                    io.offlineTitleList.Add("CH29_PWM_PERIOD");
                    io.offlineCmdList.Add("24C1DW000.0021F");
                    //[CH30_PWM_PERIOD]
                    io.offlineTitleList.Add("CH30_PWM_PERIOD");
                    io.offlineCmdList.Add("24C1EW000.0021F");
                    //[CH31_PWM_PERIOD]
                    io.offlineTitleList.Add("CH31_PWM_PERIOD");
                    // Last period entry, index 32, with segment 1F for channel 31. Any period
                    // added or removed here moves every duty, pulse, sync and trailing entry to a
                    // new index.
                    io.offlineCmdList.Add("24C1FW000.0021F");

                    //[CH0_PWM_DUTY]
                    io.offlineTitleList.Add("CH0_PWM_DUTY");
                    // The duty block takes indices 33 to 64, so CH0 duty is at 1 + 32 = 33 and CHn
                    // duty is at 33 + n. Its strings are two characters shorter than the period
                    // strings but use the same hex channel pair after "24C".
                    io.offlineCmdList.Add("24C00D00.021F");
                    //[CH1_PWM_DUTY]
                    io.offlineTitleList.Add("CH1_PWM_DUTY");
                    io.offlineCmdList.Add("24C01D00.021F");
                    //[CH2_PWM_DUTY]
                    io.offlineTitleList.Add("CH2_PWM_DUTY");
                    io.offlineCmdList.Add("24C02D00.021F");
                    //[CH3_PWM_DUTY]
                    io.offlineTitleList.Add("CH3_PWM_DUTY");
                    io.offlineCmdList.Add("24C03D00.021F");
                    //[CH4_PWM_DUTY]
                    io.offlineTitleList.Add("CH4_PWM_DUTY");
                    io.offlineCmdList.Add("24C04D00.021F");
                    //[CH5_PWM_DUTY]
                    io.offlineTitleList.Add("CH5_PWM_DUTY");
                    io.offlineCmdList.Add("24C05D00.021F");
                    //[CH6_PWM_DUTY]
                    io.offlineTitleList.Add("CH6_PWM_DUTY");
                    io.offlineCmdList.Add("24C06D00.021F");
                    //[CH7_PWM_DUTY]
                    io.offlineTitleList.Add("CH7_PWM_DUTY");
                    io.offlineCmdList.Add("24C07D00.021F");
                    //[CH8_PWM_DUTY]
                    io.offlineTitleList.Add("CH8_PWM_DUTY");
                    io.offlineCmdList.Add("24C08D00.021F");
                    //[CH9_PWM_DUTY]
                    io.offlineTitleList.Add("CH9_PWM_DUTY");
                    io.offlineCmdList.Add("24C09D00.021F");
                    //[CH10_PWM_DUTY]
                    io.offlineTitleList.Add("CH10_PWM_DUTY");
                    // CH10 duty uses 0A, the same hex step as in the period block. Its index is 33
                    // + 10 = 43.
                    io.offlineCmdList.Add("24C0AD00.021F");
                    //[CH11_PWM_DUTY]
                    io.offlineTitleList.Add("CH11_PWM_DUTY");
                    io.offlineCmdList.Add("24C0BD00.021F");
                    //[CH12_PWM_DUTY]
                    io.offlineTitleList.Add("CH12_PWM_DUTY");
                    io.offlineCmdList.Add("24C0CD00.021F");
                    //[CH13_PWM_DUTY]
                    io.offlineTitleList.Add("CH13_PWM_DUTY");
                    io.offlineCmdList.Add("24C0DD00.021F");
                    //[CH14_PWM_DUTY]
                    io.offlineTitleList.Add("CH14_PWM_DUTY");
                    io.offlineCmdList.Add("24C0ED00.021F");
                    //[CH15_PWM_DUTY]
                    io.offlineTitleList.Add("CH15_PWM_DUTY");
                    io.offlineCmdList.Add("24C0FD00.021F");
                    //[CH16_PWM_DUTY]
                    io.offlineTitleList.Add("CH16_PWM_DUTY");
                    io.offlineCmdList.Add("24C10D00.021F");
                    //[CH17_PWM_DUTY]
                    io.offlineTitleList.Add("CH17_PWM_DUTY");
                    io.offlineCmdList.Add("24C11D00.021F");
                    //[CH18_PWM_DUTY]
                    io.offlineTitleList.Add("CH18_PWM_DUTY");
                    io.offlineCmdList.Add("24C12D00.021F");
                    //[CH19_PWM_DUTY]
                    io.offlineTitleList.Add("CH19_PWM_DUTY");
                    io.offlineCmdList.Add("24C13D00.021F");
                    //[CH20_PWM_DUTY]
                    io.offlineTitleList.Add("CH20_PWM_DUTY");
                    io.offlineCmdList.Add("24C14D00.021F");
                    //[CH21_PWM_DUTY]
                    io.offlineTitleList.Add("CH21_PWM_DUTY");
                    io.offlineCmdList.Add("24C15D00.021F");
                    //[CH22_PWM_DUTY]
                    io.offlineTitleList.Add("CH22_PWM_DUTY");
                    io.offlineCmdList.Add("24C16D00.021F");
                    //[CH23_PWM_DUTY]
                    io.offlineTitleList.Add("CH23_PWM_DUTY");
                    io.offlineCmdList.Add("24C17D00.021F");
                    //[CH24_PWM_DUTY]
                    io.offlineTitleList.Add("CH24_PWM_DUTY");
                    io.offlineCmdList.Add("24C18D00.021F");
                    //[CH25_PWM_DUTY]
                    io.offlineTitleList.Add("CH25_PWM_DUTY");
                    io.offlineCmdList.Add("24C19D00.021F");
                    //[CH26_PWM_DUTY]
                    io.offlineTitleList.Add("CH26_PWM_DUTY");
                    io.offlineCmdList.Add("24C1AD00.021F");
                    //[CH27_PWM_DUTY]
                    io.offlineTitleList.Add("CH27_PWM_DUTY");
                    io.offlineCmdList.Add("24C1BD00.021F");
                    //[CH28_PWM_DUTY]
                    io.offlineTitleList.Add("CH28_PWM_DUTY");
                    io.offlineCmdList.Add("24C1CD00.021F");
                    //[CH29_PWM_DUTY]
                    io.offlineTitleList.Add("CH29_PWM_DUTY");
                    io.offlineCmdList.Add("24C1DD00.021F");
                    //[CH30_PWM_DUTY]
                    io.offlineTitleList.Add("CH30_PWM_DUTY");
                    io.offlineCmdList.Add("24C1ED00.021F");
                    //[CH31_PWM_DUTY]
                    io.offlineTitleList.Add("CH31_PWM_DUTY");
                    io.offlineCmdList.Add("24C1FD00.021F");

                    //[CH0_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH0_PWM_PULSECNT");
                    // The pulse-count block takes indices 65 to 96, so CHn is at 65 + n. Only the
                    // two characters after "24C" change from line to line.
                    io.offlineCmdList.Add("24C00P000021F");
                    //[CH1_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH1_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C01P000021F");
                    //[CH2_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH2_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C02P000021F");
                    //[CH3_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH3_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C03P000021F");
                    //[CH4_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH4_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C04P000021F");
                    //[CH5_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH5_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C05P000021F");
                    //[CH6_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH6_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C06P000021F");
                    //[CH7_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH7_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C07P000021F");
                    //[CH8_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH8_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C08P000021F");
                    //[CH9_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH9_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C09P000021F");
                    //[CH10_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH10_PWM_PULSECNT");
                    // CH10 pulse count: segment 0A, index 65 + 10 = 75.
                    io.offlineCmdList.Add("24C0AP000021F");
                    //[CH11_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH11_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C0BP000021F");
                    //[CH12_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH12_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C0CP000021F");
                    //[CH13_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH13_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C0DP000021F");
                    //[CH14_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH14_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C0EP000021F");
                    //[CH15_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH15_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C0FP000021F");
                    //[CH16_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH16_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C10P000021F");
                    //[CH17_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH17_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C11P000021F");
                    //[CH18_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH18_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C12P000021F");
                    //[CH19_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH19_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C13P000021F");
                    //[CH20_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH20_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C14P000021F");
                    //[CH21_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH21_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C15P000021F");
                    //[CH22_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH22_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C16P000021F");
                    //[CH23_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH23_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C17P000021F");
                    //[CH24_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH24_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C18P000021F");
                    //[CH25_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH25_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C19P000021F");
                    //[CH26_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH26_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1AP000021F");
                    //[CH27_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH27_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1BP000021F");
                    //[CH28_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH28_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1CP000021F");
                    //[CH29_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH29_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1DP000021F");
                    //[CH30_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH30_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1EP000021F");
                    //[CH31_PWM_PULSECNT]
                    io.offlineTitleList.Add("CH31_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1FP000021F");

                    //[CH0_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH0_PWM_SYNCSTATE");
                    // The sync-state block takes indices 97 to 128, so CHn is at 97 + n. It is the
                    // shortest of the four per-channel string patterns and uses the same hex
                    // channel pair.
                    io.offlineCmdList.Add("24C00N0021F");
                    //[CH1_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH1_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C01N0021F");
                    //[CH2_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH2_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C02N0021F");
                    //[CH3_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH3_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C03N0021F");
                    //[CH4_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH4_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C04N0021F");
                    //[CH5_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH5_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C05N0021F");
                    //[CH6_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH6_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C06N0021F");
                    //[CH7_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH7_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C07N0021F");
                    //[CH8_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH8_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C08N0021F");
                    //[CH9_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH9_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C09N0021F");
                    //[CH10_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH10_PWM_SYNCSTATE");
                    // CH10 sync state: segment 0A, index 97 + 10 = 107.
                    io.offlineCmdList.Add("24C0AN0021F");
                    //[CH11_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH11_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C0BN0021F");
                    //[CH12_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH12_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C0CN0021F");
                    //[CH13_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH13_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C0DN0021F");
                    //[CH14_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH14_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C0EN0021F");
                    //[CH15_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH15_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C0FN0021F");
                    //[CH16_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH16_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C10N0021F");
                    //[CH17_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH17_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C11N0021F");
                    //[CH18_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH18_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C12N0021F");
                    //[CH19_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH19_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C13N0021F");
                    //[CH20_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH20_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C14N0021F");
                    //[CH21_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH21_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C15N0021F");
                    //[CH22_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH22_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C16N0021F");
                    //[CH23_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH23_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C17N0021F");
                    //[CH24_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH24_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C18N0021F");
                    //[CH25_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH25_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C19N0021F");
                    //[CH26_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH26_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1AN0021F");
                    //[CH27_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH27_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1BN0021F");
                    //[CH28_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH28_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1CN0021F");
                    //[CH29_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH29_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1DN0021F");
                    //[CH30_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH30_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1EN0021F");
                    //[CH31_PWM_SYNCSTATE]
                    io.offlineTitleList.Add("CH31_PWM_SYNCSTATE");
                    // CH31 sync state at index 128, the last of the 128 per-channel entries.
                    io.offlineCmdList.Add("24C1FN0021F");

                    //[SAVE_PWM]
                    io.offlineTitleList.Add("SAVE_PWM");
                    // SAVE_PWM comes at index 129, after every per-channel entry. Inserting
                    // channels or blocks above it changes its index, and moving it changes where
                    // it falls in the list's order.
                    io.offlineCmdList.Add("24W21F");

                    //[PWM_INVERSE_OPTION]
                    io.offlineTitleList.Add("PWM_INVERSE_OPTION");
                    // Index 130. The literal is the same one used as DI_REVERSE in other cases;
                    // here the title says PWM_INVERSE_OPTION.
                    io.offlineCmdList.Add("7ED0021F");

                    //[PWM_SAFE_STATUS]
                    io.offlineTitleList.Add("PWM_SAFE_STATUS");
                    // Index 131. The safe-status and power-on-status literals below differ only in
                    // one letter after "7E6".
                    io.offlineCmdList.Add("7E6S0000000021F");

                    //[PWM_POWERON_STATUS]
                    io.offlineTitleList.Add("PWM_POWERON_STATUS");
                    // Index 132, right after the safe-status entry it mirrors.
                    io.offlineCmdList.Add("7E6P0000000021F");
           
                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // Index 133. The same SET_WDT_STATUS_TIMER literal is used in the tC8, tP4A4,
                    // tDA1P1R1 and tAD4P2C2 tables; the 8431 group uses a different one.
                    io.offlineCmdList.Add("7E30FF21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    // Index 134. The CLEAR_WDT_FLAG literal "7E121F" is the same in every case
                    // that has this entry.
                    io.offlineCmdList.Add("7E121F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 135, the last entry, which gives the total of 136. Unlike the 608532
                    // case above, this RESPONSE_DELAY_TIME string ends in W.
                    io.offlineCmdList.Add("7ERD0021W");

                    // The padding loop after the switch will add 136 empty descriptions, 136 empty
                    // records and 136 statuses of -1.
                    break;

                // Two IDs share one table of 21 entries: MODULE_CONFIG, CHANNEL_ENABLE_STATUS,
                // CJC_ENABLE_STATUS, MODULE_CJC_OFFSET, sixteen per-channel CJC offsets and
                // RESPONSE_DELAY_TIME. The two IDs get identical lists.
                case "601816":
                case "201816":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // Index 0. This MODULE_CONFIG literal is shared by no other case in this
                    // method.
                    io.offlineCmdList.Add("2501050A0021F");

                    //[CHANNEL_ENABLE_STATUS]
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // Index 1. Each case supplies its own channel-enable literal. The tAD5 and
                    // tAD8 branches below show that this can be the only entry that differs
                    // between two otherwise identical tables.
                    io.offlineCmdList.Add("245FFFF21F");

                    //[CJC_ENABLE_STATUS]
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    // Index 2. Two blank lines follow in the source, but they have no effect on
                    // the list order.
                    io.offlineCmdList.Add("7EC121F");


                    //[MODULE_CJC_OFFSET]
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    // Index 3. The per-channel strings below are this one with "C" and a hex
                    // channel digit inserted before the final "21F". For example, "249+0000" +
                    // "C0" + "21F" gives CH0's entry.
                    io.offlineCmdList.Add("249+000021F");

                    //[CH0_CJC_OFFSET]
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    // The per-channel offsets take indices 4 to 19, so CHn is at 4 + n. A single
                    // hex digit follows "C", so CH0 to CH15 use C0 to CF.
                    io.offlineCmdList.Add("249+0000C021F");
                    //[CH1_CJC_OFFSET]
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    //[CH2_CJC_OFFSET]
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    //[CH3_CJC_OFFSET]
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    //[CH4_CJC_OFFSET]
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    //[CH5_CJC_OFFSET]
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    //[CH6_CJC_OFFSET]
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    //[CH7_CJC_OFFSET]
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C721F");
                    //[CH8_CJC_OFFSET]
                    io.offlineTitleList.Add("CH8_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C821F");
                    //[CH9_CJC_OFFSET]
                    io.offlineTitleList.Add("CH9_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C921F");
                    //[CH10_CJC_OFFSET]
                    io.offlineTitleList.Add("CH10_CJC_OFFSET");
                    // CH10 uses the hex digit A, giving CA; index 4 + 10 = 14.
                    io.offlineCmdList.Add("249+0000CA21F");
                    //[CH11_CJC_OFFSET]
                    io.offlineTitleList.Add("CH11_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000CB21F");
                    //[CH12_CJC_OFFSET]
                    io.offlineTitleList.Add("CH12_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000CC21F");
                    //[CH13_CJC_OFFSET]
                    io.offlineTitleList.Add("CH13_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000CD21F");
                    //[CH14_CJC_OFFSET]
                    io.offlineTitleList.Add("CH14_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000CE21F");
                    //[CH15_CJC_OFFSET]
                    io.offlineTitleList.Add("CH15_CJC_OFFSET");
                    // CH15 uses CF, the last single hex digit, at index 19. A sixteenth channel
                    // number would not fit this one-digit pattern.
                    io.offlineCmdList.Add("249+0000CF21F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 20, the last entry of the 21.
                    io.offlineCmdList.Add("7ERD0021W");

                    // The lists will hold 21 entries each once padding runs.
                    break;

                // Five entries: MODULE_CONFIG, CHANNEL_ENABLE_STATUS, input ranges for CH0 and
                // CH1, and RESPONSE_DELAY_TIME.
                case "tAD2":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");

                    //[CHANNEL_ENABLE_STATUS]
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // Index 1. This channel-enable literal is shorter than the tAD8 and tTH8 ones,
                    // and each case keeps its own.
                    io.offlineCmdList.Add("2450321F");

                    //[CH0_INPUT_RANGE]
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // The input-range strings differ only in the digit after "C", 0 or 1, which is
                    // the channel number. The range part after "R" is the same for both channels.
                    io.offlineCmdList.Add("247C0R0821F");
                    //[CH1_INPUT_RANGE]
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 4, last of five.
                    io.offlineCmdList.Add("7ERD0021W");

                    break;

                // Two IDs share one case. The MODULE_CONFIG and RESPONSE_DELAY_TIME entries are
                // common to both, and only the channel-enable entry depends on which ID matched.
                case "tAD5":
                case "tAD8":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // Index 0 for both IDs. The tAD5C/tAD8C case below has the same layout but a
                    // different literal here.
                    io.offlineCmdList.Add("250108060021F");

                    // The ID is tested again inside the shared case. Only "tAD5" or "tAD8" can
                    // reach this point and each matches one branch, so exactly one channel-enable
                    // entry is added. The table is then always 3 entries, with RESPONSE_DELAY_TIME
                    // at index 2.
                    if (io.module.ID == "tAD5")
                    {

                        //[CHANNEL_ENABLE_STATUS]
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // tAD5's channel-enable literal "2451F21F" is the same one used by tAD5C
                        // below.
                        io.offlineCmdList.Add("2451F21F");
                    }
                    else if (io.module.ID == "tAD8")
                    {

                        //[CHANNEL_ENABLE_STATUS]
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // tAD8's literal "245FF21F" is the same one used by tAD8C and tTH8.
                        io.offlineCmdList.Add("245FF21F");
                    }

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 2 for both IDs. The final count is 3 whichever branch ran.
                    io.offlineCmdList.Add("7ERD0021W");

                    break;

                // Same shape as tAD5/tAD8: three entries, with the channel-enable literal chosen
                // by a second ID test. Only the MODULE_CONFIG literal differs from that case.
                case "tAD5C":
                case "tAD8C":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25010D060021F");

                    // Only "tAD5C" and "tAD8C" reach here, so one of the two branches always runs.
                    // The list therefore always has 3 entries, with CHANNEL_ENABLE_STATUS at index
                    // 1.
                    if (io.module.ID == "tAD5C")
                    {

                        //[CHANNEL_ENABLE_STATUS]
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("2451F21F");
                    }
                    else if (io.module.ID == "tAD8C")
                    {
                        //[CHANNEL_ENABLE_STATUS]
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                    }

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021W");

                    break;

                // Three entries for both IDs: MODULE_CONFIG, DI_REVERSE and RESPONSE_DELAY_TIME.
                case "tP8":
                case "tPDW8":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250140060021F");

                    //[DI_REVERSE]
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 2. As in 608532, this RESPONSE_DELAY_TIME string ends in F instead of
                    // W.
                    io.offlineCmdList.Add("7ERD0021F");
                    break;

                // Seven fixed entries plus one RESPONSE_DELAY_TIME entry added behind an ID-prefix
                // check.
                case "tC8":
                case "tR5":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");

                    //[DO_SAFE_VALUE]
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    // DO_SAFE_VALUE and DO_POWER_ON_VALUE carry the same literal "40003EF". Each
                    // is followed straight away by its SET_ entry, and the list keeps them in that
                    // adjacent order.
                    io.offlineCmdList.Add("40003EF");

                    //[SET_DO_SAFE_VALUE]
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    // Index 2, directly after the safe value at index 1.
                    io.offlineCmdList.Add("7E5S21F");
            
                    //[DO_POWER_ON_VALUE]
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    // Index 3. Editing this literal does not change the safe-value literal above,
                    // even though they are equal now.
                    io.offlineCmdList.Add("40003EF");

                    //[SET_DO_POWER_ON_VALUE]
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    // Index 4, paired with the power-on value at index 3.
                    io.offlineCmdList.Add("7E5P21F");
                           
                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // Index 5. The same literal is used in 608832 and the other 't' tables.
                    io.offlineCmdList.Add("7E30FF21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    // Index 6, the last fixed entry of this case.
                    io.offlineCmdList.Add("7E121F");

                    // Substring(0, 1) takes the first character of the ID. Both IDs that reach
                    // this case, "tC8" and "tR5", start with 't', so this branch adds
                    // RESPONSE_DELAY_TIME at index 7 and the table has 8 entries. Substring would
                    // throw on an empty ID, but an empty string cannot match these case labels.
                    if (io.module.ID.Substring(0, 1) == "t")
                    {
                        //[RESPONSE_DELAY_TIME]
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                    }
                    else if (io.module.ID.Substring(0, 1) == "7" && (ToFirmware(io.module.Firmware) >= 512 || io.module.hVersion >= 512))
                    {
                        //[RESPONSE_DELAY_TIME]
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        // This branch needs an ID starting with "7" and either
                        // ToFirmware(io.module.Firmware) or io.module.hVersion to be at least 512.
                        // The || is evaluated left to right and stops early, so hVersion is only
                        // read when the firmware test is false. ToFirmware is defined in another
                        // part of this partial class.
                        io.offlineCmdList.Add("7ERD0021W");
                    }

                    // The table holds 8 entries when the first branch ran.
                    break;

                // Eight IDs share this table. It has the same seven leading entries as tC8/tR5, an
                // optional DI_REVERSE and a final RESPONSE_DELAY_TIME, so 8 or 9 entries in all.
                case "tP4A4":
                case "tP4C4":
                case "tZT-P4C4":
                case "tP3R3":
                case "tPD3R3":
                case "tP2POR2":
                case "tP2R2":
                case "tP3POR3":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");

                    //[DO_SAFE_VALUE]
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    // The literal is one character shorter than the "40003EF" used by tC8/tR5. The
                    // two cases keep separate literals for otherwise matching titles.
                    io.offlineCmdList.Add("4003EF");

                    //[SET_DO_SAFE_VALUE]
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
            
                    //[DO_POWER_ON_VALUE]
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    // The same literal as DO_SAFE_VALUE at index 1. Only the title at index 3
                    // tells them apart.
                    io.offlineCmdList.Add("4003EF");

                    //[SET_DO_POWER_ON_VALUE]
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                           
                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");

                    // DI_REVERSE is added only when both supportedProtocol and module.diCh are
                    // above zero. For example, with supportedProtocol 1 and diCh 3 there are 9
                    // entries, DI_REVERSE at index 7 and RESPONSE_DELAY_TIME at index 8. With diCh
                    // 0 there are 8 entries and RESPONSE_DELAY_TIME moves to index 7.
                    if (io.supportedProtocol > 0 && io.module.diCh > 0)
                    {
                        //[DI_REVERSE]
                        io.offlineTitleList.Add("DI_REVERSE");
                        io.offlineCmdList.Add("7ED0021F");
                    }

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Added unconditionally, after the optional DI_REVERSE, so its index depends
                    // on the check above.
                    io.offlineCmdList.Add("7ERD0021W");

                    // Padding uses the final command count, 8 or 9, so the extra lists follow
                    // whichever branch was taken.
                    break;

                // Eleven fixed entries with no conditions: configuration, DI_REVERSE, an
                // analog-output block for CH0, a DO power-on/safe value and the watchdog and delay
                // entries.
                case "tDA1P1R1":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");

                    //[DI_REVERSE]
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");

                    //[CH0_SET_RANGE_SLEW]
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // Index 2. It is the only range/slew entry, for CH0 only, and it comes before
                    // the analog-output values.
                    io.offlineCmdList.Add("24902021F");

                    //[CH0_AO_FOR_SAFE]
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    // CH0_AO_FOR_SAFE and CH0_AO_FOR_POWER share the literal "230+00.0003EF". Each
                    // is followed straight away by its own SET_ entry, at indices 4 and 6.
                    io.offlineCmdList.Add("230+00.0003EF");

                    //[CH0_SET_AO_SAFE]
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");

                    //[CH0_AO_FOR_POWER]
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    // Index 5. This literal is equal to the one at index 3 but is kept separately.
                    io.offlineCmdList.Add("230+00.0003EF");

                    //[CH0_SET_AO_POWER]
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    // Index 6. Unlike the safe-value setter at index 4, this string starts with
                    // "24" instead of "7E".
                    io.offlineCmdList.Add("244021F");

                    //[DO_POWER_ON_SAFE_VALUE]
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // Index 7. The same literal "7E5000021F" is used for this title in tAD4P2C2.
                    io.offlineCmdList.Add("7E5000021F");

                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 10, last of 11.
                    io.offlineCmdList.Add("7ERD0021W");

                    break;

                // 44 entries: MODULE_CONFIG, CHANNEL_ENABLE_STATUS, eight input ranges, eight
                // temperature offsets, TEMPERATURE_FORMAT, 24 user-defined values and
                // RESPONSE_DELAY_TIME. That is 1 + 1 + 8 + 8 + 1 + 24 + 1 = 44.
                case "tTH8":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");

                    //[CHANNEL_ENABLE_STATUS]
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // Index 1, the same channel-enable literal as tAD8.
                    io.offlineCmdList.Add("245FF21F");

                    //[CH0_INPUT_RANGE]
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Input ranges take indices 2 to 9. Only the single digit after "C" changes, 0
                    // to 7, and the part after "R" is the same for every channel.
                    io.offlineCmdList.Add("247C0R6021F");
                    //[CH1_INPUT_RANGE]
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R6021F");
                    //[CH2_INPUT_RANGE]
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R6021F");
                    //[CH3_INPUT_RANGE]
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R6021F");
                    //[CH4_INPUT_RANGE]
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R6021F");
                    //[CH5_INPUT_RANGE]
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R6021F");
                    //[CH6_INPUT_RANGE]
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R6021F");
                    //[CH7_INPUT_RANGE]
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R6021F");

                    //[CH0_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    // Temperature offsets take indices 10 to 17. As with the ranges, the digit
                    // after "C" is the channel number, so CHn is at 10 + n.
                    io.offlineCmdList.Add("40A2C0T0021F");
                    //[CH1_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C1T0021F");
                    //[CH2_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C2T0021F");
                    //[CH3_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C3T0021F");
                    //[CH4_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C4T0021F");
                    //[CH5_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C5T0021F");
                    //[CH6_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C6T0021F");
                    //[CH7_TEMPERATURE_OFFSET]
                    io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C7T0021F");

                    //[TEMPERATURE_FORMAT]
                    io.offlineTitleList.Add("TEMPERATURE_FORMAT");
                    // Index 18, a single entry that comes between the per-channel offsets and the
                    // user-defined values.
                    io.offlineCmdList.Add("7EDC21F");

                    //[T70_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_A");
                    // The user-defined values take indices 19 to 42, in eight groups (T70 to T77)
                    // of three (A, B, C). Within a group, A, B and C differ in the letter after
                    // "40S" and in the tail of the literal. Across groups, the same letter has the
                    // same literal except for the T7n digit.
                    io.offlineCmdList.Add("40SAT70C3A86F00B21F");
                    //[T70_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT70C397AB12C21F");
                    //[T70_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT70C3428615B21F");

                    //[T71_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_A");
                    // The T71 group repeats the T70 literals with only the digit after "T7"
                    // changed. The A entry is at index 22, three past T70's A.
                    io.offlineCmdList.Add("40SAT71C3A86F00B21F");
                    //[T71_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT71C397AB12C21F");
                    //[T71_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT71C3428615B21F");

                    //[T72_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT72C3A86F00B21F");
                    //[T72_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT72C397AB12C21F");
                    //[T72_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT72C3428615B21F");

                    //[T73_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT73C3A86F00B21F");
                    //[T73_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT73C397AB12C21F");
                    //[T73_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT73C3428615B21F");

                    //[T74_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT74C3A86F00B21F");
                    //[T74_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT74C397AB12C21F");
                    //[T74_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT74C3428615B21F");

                    //[T75_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_A");
                    // The T75 A entry is at index 19 + 5 × 3 = 34.
                    io.offlineCmdList.Add("40SAT75C3A86F00B21F");
                    //[T75_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT75C397AB12C21F");
                    //[T75_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT75C3428615B21F");

                    //[T76_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT76C3A86F00B21F");
                    //[T76_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT76C397AB12C21F");
                    //[T76_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT76C3428615B21F");

                    //[T77_USER_DEFINE_VALUE_A]
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_A");
                    // The T77 group takes indices 40 to 42, the last of the 24 user-defined
                    // entries.
                    io.offlineCmdList.Add("40SAT77C3A86F00B21F");
                    //[T77_USER_DEFINE_VALUE_B]
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT77C397AB12C21F");
                    //[T77_USER_DEFINE_VALUE_C]
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT77C3428615B21F");

                    //[RESPONSE_DELAY_TIME]
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // Index 43, which closes the 44-entry table.
                    io.offlineCmdList.Add("7ERD0021W");

                    break;

                // 16 fixed entries plus a RESPONSE_DELAY_TIME entry that depends on the protocol
                // level, so 16 or 17.
                case "tAD4P2C2":
                    io.hasOfflineCmdList = true;

                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");

                    //[CHANNEL_ENABLE_STATUS]
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // Index 1. This channel-enable literal sits between the tAD2 and tAD8 forms in
                    // length and is used only by this case.
                    io.offlineCmdList.Add("2450F21F");

                    //[DI_REVERSE]
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");

                    //[CH0_INPUT_RANGE]
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Four input ranges at indices 3 to 6, channel digit 0 to 3 after "C", with
                    // the same range part throughout.
                    io.offlineCmdList.Add("247C0R0821F");
                    //[CH1_INPUT_RANGE]
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    //[CH2_INPUT_RANGE]
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    //[CH3_INPUT_RANGE]
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");

                    //[CH0_ALARM_MODE]
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    // The alarm entries cover only CH0 and CH1, even though four ranges are listed
                    // above. They are grouped by setting: two modes, then two low limits, then two
                    // high limits, at indices 7 to 12.
                    io.offlineCmdList.Add("40DAC021F");
                    //[CH1_ALARM_MODE]
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    //[CH0_LOW_ALARM_LIMIT]
                    io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                    // The low and high limit literals carry a signed value with a decimal point,
                    // followed by C0 or C1 for the channel. Editing a limit means changing only
                    // the number part and keeping the sign and channel suffix.
                    io.offlineCmdList.Add("40LO-10.000C021F");
                    //[CH1_LOW_ALARM_LIMIT]
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-10.000C121F");
                    //[CH0_HIGH_ALARM_LIMIT]
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10.000C021F");
                    //[CH1_HIGH_ALARM_LIMIT]
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10.000C121F");

                    //[DO_POWER_ON_SAFE_VALUE]
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // Index 13, the same DO power-on/safe literal as tDA1P1R1.
                    io.offlineCmdList.Add("7E5000021F");

                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    // Index 15, which is the last entry when the check below fails.
                    io.offlineCmdList.Add("7E121F");

                    // With supportedProtocol 0 or lower, the table stops at 16 entries, ending
                    // with CLEAR_WDT_FLAG. With 1 or more, RESPONSE_DELAY_TIME is added at index
                    // 16, making 17. This check uses >= 1 while the tP4A4 case uses > 0.
                    if (io.supportedProtocol >= 1)
                    {
                        //[RESPONSE_DELAY_TIME]
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                    }
                    break;

                // A table with no MODULE_CONFIG or RESPONSE_DELAY_TIME. It has START_AA and
                // CHECKSUM, three settings for COM2, then seven settings for each of COM1 and COM3
                // to COM8: 2 + 3 + 7 × 7 = 54 entries.
                case "7527":
                    io.hasOfflineCmdList = true;

                    //[START_AA]
                    io.offlineTitleList.Add("START_AA");
                    // Index 0. The START_AA and CHECKSUM literals are the same across 7521 to
                    // 7527.
                    io.offlineCmdList.Add("24A0121F");

                    //[CHECKSUM]
                    io.offlineTitleList.Add("CHECKSUM");
                    io.offlineCmdList.Add("24K021F");
                    //[COM2_BAUDRATE]
                    io.offlineTitleList.Add("COM2_BAUDRATE");
                    // COM2 gets only baud rate, data bit and parity, at indices 2 to 4. Its
                    // strings have 0 in the position where the other ports' strings have 1, for
                    // example "24B0960021F" against "24B1960021F".
                    io.offlineCmdList.Add("24B0960021F");
                    //[COM2_DATABIT]
                    io.offlineTitleList.Add("COM2_DATABIT");
                    io.offlineCmdList.Add("24D0821F");
                    //[COM2_PARITY]
                    io.offlineTitleList.Add("COM2_PARITY");
                    io.offlineCmdList.Add("24P0021F");

                    //[COM1_BAUDRATE]
                    io.offlineTitleList.Add("COM1_BAUDRATE");
                    // The remaining ports are grouped by setting, not by port: seven baud-rate
                    // entries (COM1, COM3 to COM8), then seven data-bit entries, and so on. All
                    // seven baud literals are identical, so the port is known only from the title
                    // at the same index.
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM3_BAUDRATE]
                    io.offlineTitleList.Add("COM3_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM4_BAUDRATE]
                    io.offlineTitleList.Add("COM4_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM5_BAUDRATE]
                    io.offlineTitleList.Add("COM5_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM6_BAUDRATE]
                    io.offlineTitleList.Add("COM6_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM7_BAUDRATE]
                    io.offlineTitleList.Add("COM7_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM8_BAUDRATE]
                    io.offlineTitleList.Add("COM8_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM1_DATABIT]
                    io.offlineTitleList.Add("COM1_DATABIT");
                    // The data-bit entries take indices 12 to 18, right after the seven baud-rate
                    // entries at 5 to 11.
                    io.offlineCmdList.Add("24D1821F");
                    //[COM3_DATABIT]
                    io.offlineTitleList.Add("COM3_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM4_DATABIT]
                    io.offlineTitleList.Add("COM4_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM5_DATABIT]
                    io.offlineTitleList.Add("COM5_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM6_DATABIT]
                    io.offlineTitleList.Add("COM6_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM7_DATABIT]
                    io.offlineTitleList.Add("COM7_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM8_DATABIT]
                    io.offlineTitleList.Add("COM8_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM1_PARITY]
                    io.offlineTitleList.Add("COM1_PARITY");
                    // The parity entries take indices 19 to 25. They use the same literal for
                    // every port.
                    io.offlineCmdList.Add("24P1021F");
                    //[COM3_PARITY]
                    io.offlineTitleList.Add("COM3_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM4_PARITY]
                    io.offlineTitleList.Add("COM4_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM5_PARITY]
                    io.offlineTitleList.Add("COM5_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM6_PARITY]
                    io.offlineTitleList.Add("COM6_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM7_PARITY]
                    io.offlineTitleList.Add("COM7_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM8_PARITY]
                    io.offlineTitleList.Add("COM8_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM1_STOPBIT]
                    io.offlineTitleList.Add("COM1_STOPBIT");
                    // The stop-bit entries take indices 26 to 32. COM2 has no stop-bit entry in
                    // any of the 752x tables.
                    io.offlineCmdList.Add("24O1121F");
                    //[COM3_STOPBIT]
                    io.offlineTitleList.Add("COM3_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM4_STOPBIT]
                    io.offlineTitleList.Add("COM4_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM5_STOPBIT]
                    io.offlineTitleList.Add("COM5_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM6_STOPBIT]
                    io.offlineTitleList.Add("COM6_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM7_STOPBIT]
                    io.offlineTitleList.Add("COM7_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM8_STOPBIT]
                    io.offlineTitleList.Add("COM8_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM1_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM1_TRANSMIT_MODE");
                    // The transmit-mode entries take indices 33 to 39, with one shared literal.
                    io.offlineCmdList.Add("24T1421F");
                    //[COM3_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM3_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM4_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM4_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM5_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM5_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM6_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM6_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM7_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM7_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM8_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM8_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM1_DELIMITER]
                    io.offlineTitleList.Add("COM1_DELIMITER");
                    // The delimiter entries take indices 40 to 46. The ':' inside the literal is
                    // part of the command text.
                    io.offlineCmdList.Add("24C:21F");
                    //[COM3_DELIMITER]
                    io.offlineTitleList.Add("COM3_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM4_DELIMITER]
                    io.offlineTitleList.Add("COM4_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM5_DELIMITER]
                    io.offlineTitleList.Add("COM5_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM6_DELIMITER]
                    io.offlineTitleList.Add("COM6_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM7_DELIMITER]
                    io.offlineTitleList.Add("COM7_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM8_DELIMITER]
                    io.offlineTitleList.Add("COM8_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM1_ALIAS]
                    io.offlineTitleList.Add("COM1_ALIAS");
                    // The alias entries take indices 47 to 53. Alias is the only per-port setting
                    // whose literal changes from port to port: the number after "752N-" counts up
                    // by one with each entry in list order, from 1 to 7.
                    io.offlineCmdList.Add("246LANNOTRA-752N-121F");
                    //[COM3_ALIAS]
                    io.offlineTitleList.Add("COM3_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-221F");
                    //[COM4_ALIAS]
                    io.offlineTitleList.Add("COM4_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-321F");
                    //[COM5_ALIAS]
                    io.offlineTitleList.Add("COM5_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-421F");
                    //[COM6_ALIAS]
                    io.offlineTitleList.Add("COM6_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-521F");
                    //[COM7_ALIAS]
                    io.offlineTitleList.Add("COM7_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-621F");
                    //[COM8_ALIAS]
                    io.offlineTitleList.Add("COM8_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-721F");
                    // 54 entries in total. Every list has 54 items after padding.
                    break;

                // The same layout as 7527 with fewer ports: COM2's three settings, then COM1 and
                // COM3 to COM5 grouped by setting, for 2 + 3 + 4 × 7 = 33 entries.
                case "7524":
                    io.hasOfflineCmdList = true;

                    //[START_AA]
                    io.offlineTitleList.Add("START_AA");
                    io.offlineCmdList.Add("24A0121F");
             
                    //[CHECKSUM]
                    io.offlineTitleList.Add("CHECKSUM");
                    io.offlineCmdList.Add("24K021F");

                    //[COM2_BAUDRATE]
                    io.offlineTitleList.Add("COM2_BAUDRATE");
                    io.offlineCmdList.Add("24B0960021F");
                    //[COM2_DATABIT]
                    io.offlineTitleList.Add("COM2_DATABIT");
                    io.offlineCmdList.Add("24D0821F");
                    //[COM2_PARITY]
                    io.offlineTitleList.Add("COM2_PARITY");
                    io.offlineCmdList.Add("24P0021F");

                    //[COM1_BAUDRATE]
                    io.offlineTitleList.Add("COM1_BAUDRATE");
                    // Four baud-rate entries at indices 5 to 8. Each later setting group has four
                    // entries too, so data bits start at 9.
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM3_BAUDRATE]
                    io.offlineTitleList.Add("COM3_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM4_BAUDRATE]
                    io.offlineTitleList.Add("COM4_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM5_BAUDRATE]
                    io.offlineTitleList.Add("COM5_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM1_DATABIT]
                    io.offlineTitleList.Add("COM1_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM3_DATABIT]
                    io.offlineTitleList.Add("COM3_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM4_DATABIT]
                    io.offlineTitleList.Add("COM4_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM5_DATABIT]
                    io.offlineTitleList.Add("COM5_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM1_PARITY]
                    io.offlineTitleList.Add("COM1_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM3_PARITY]
                    io.offlineTitleList.Add("COM3_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM4_PARITY]
                    io.offlineTitleList.Add("COM4_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM5_PARITY]
                    io.offlineTitleList.Add("COM5_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM1_STOPBIT]
                    io.offlineTitleList.Add("COM1_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM3_STOPBIT]
                    io.offlineTitleList.Add("COM3_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM4_STOPBIT]
                    io.offlineTitleList.Add("COM4_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM5_STOPBIT]
                    io.offlineTitleList.Add("COM5_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM1_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM1_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM3_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM3_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM4_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM4_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM5_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM5_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM1_DELIMITER]
                    io.offlineTitleList.Add("COM1_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM3_DELIMITER]
                    io.offlineTitleList.Add("COM3_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM4_DELIMITER]
                    io.offlineTitleList.Add("COM4_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM5_DELIMITER]
                    io.offlineTitleList.Add("COM5_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM1_ALIAS]
                    io.offlineTitleList.Add("COM1_ALIAS");
                    // The alias suffixes count 1 to 4 in list order, as in 7527.
                    io.offlineCmdList.Add("246LANNOTRA-752N-121F");
                    //[COM3_ALIAS]
                    io.offlineTitleList.Add("COM3_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-221F");
                    //[COM4_ALIAS]
                    io.offlineTitleList.Add("COM4_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-321F");
                    //[COM5_ALIAS]
                    io.offlineTitleList.Add("COM5_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-421F");
                    // 33 entries in total.
                    break;

                // The same pattern with COM1, COM3 and COM4 after COM2's settings: 2 + 3 + 3 × 7 =
                // 26 entries.
                case "7523":
                    io.hasOfflineCmdList = true;

                    //[START_AA]
                    io.offlineTitleList.Add("START_AA");
                    io.offlineCmdList.Add("24A0121F");

                    //[CHECKSUM]
                    io.offlineTitleList.Add("CHECKSUM");
                    io.offlineCmdList.Add("24K021F");

                    //[COM2_BAUDRATE]
                    io.offlineTitleList.Add("COM2_BAUDRATE");
                    io.offlineCmdList.Add("24B0960021F");
                    //[COM2_DATABIT]
                    io.offlineTitleList.Add("COM2_DATABIT");
                    io.offlineCmdList.Add("24D0821F");
                    //[COM2_PARITY]
                    io.offlineTitleList.Add("COM2_PARITY");
                    io.offlineCmdList.Add("24P0021F");

                    //[COM1_BAUDRATE]
                    io.offlineTitleList.Add("COM1_BAUDRATE");
                    // Three-entry setting groups start here at index 5, so data bits start at 8
                    // and parity at 11.
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM3_BAUDRATE]
                    io.offlineTitleList.Add("COM3_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM4_BAUDRATE]
                    io.offlineTitleList.Add("COM4_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM1_DATABIT]
                    io.offlineTitleList.Add("COM1_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM3_DATABIT]
                    io.offlineTitleList.Add("COM3_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM4_DATABIT]
                    io.offlineTitleList.Add("COM4_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM1_PARITY]
                    io.offlineTitleList.Add("COM1_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM3_PARITY]
                    io.offlineTitleList.Add("COM3_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM4_PARITY]
                    io.offlineTitleList.Add("COM4_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM1_STOPBIT]
                    io.offlineTitleList.Add("COM1_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM3_STOPBIT]
                    io.offlineTitleList.Add("COM3_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM4_STOPBIT]
                    io.offlineTitleList.Add("COM4_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM1_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM1_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM3_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM3_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM4_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM4_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM1_DELIMITER]
                    io.offlineTitleList.Add("COM1_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM3_DELIMITER]
                    io.offlineTitleList.Add("COM3_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM4_DELIMITER]
                    io.offlineTitleList.Add("COM4_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM1_ALIAS]
                    io.offlineTitleList.Add("COM1_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-121F");
                    //[COM3_ALIAS]
                    io.offlineTitleList.Add("COM3_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-221F");
                    //[COM4_ALIAS]
                    io.offlineTitleList.Add("COM4_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-321F");
                    // 26 entries in total.
                    break;

                // The same pattern with COM1 and COM3 only: 2 + 3 + 2 × 7 = 19 entries.
                case "7522":
                    io.hasOfflineCmdList = true;

                    //[START_AA]
                    io.offlineTitleList.Add("START_AA");
                    io.offlineCmdList.Add("24A0121F");

                    //[CHECKSUM]
                    io.offlineTitleList.Add("CHECKSUM");
                    io.offlineCmdList.Add("24K021F");

                    //[COM2_BAUDRATE]
                    io.offlineTitleList.Add("COM2_BAUDRATE");
                    io.offlineCmdList.Add("24B0960021F");
                    //[COM2_DATABIT]
                    io.offlineTitleList.Add("COM2_DATABIT");
                    io.offlineCmdList.Add("24D0821F");
                    //[COM2_PARITY]
                    io.offlineTitleList.Add("COM2_PARITY");
                    io.offlineCmdList.Add("24P0021F");
             
                    //[COM1_BAUDRATE]
                    io.offlineTitleList.Add("COM1_BAUDRATE");
                    // Two-entry setting groups start at index 5, with COM1 before COM3 in each
                    // group.
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM3_BAUDRATE]
                    io.offlineTitleList.Add("COM3_BAUDRATE");
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM1_DATABIT]
                    io.offlineTitleList.Add("COM1_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM3_DATABIT]
                    io.offlineTitleList.Add("COM3_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM1_PARITY]
                    io.offlineTitleList.Add("COM1_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM3_PARITY]
                    io.offlineTitleList.Add("COM3_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM1_STOPBIT]
                    io.offlineTitleList.Add("COM1_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM3_STOPBIT]
                    io.offlineTitleList.Add("COM3_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM1_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM1_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM3_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM3_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM1_DELIMITER]
                    io.offlineTitleList.Add("COM1_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM3_DELIMITER]
                    io.offlineTitleList.Add("COM3_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM1_ALIAS]
                    io.offlineTitleList.Add("COM1_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-121F");
                    //[COM3_ALIAS]
                    io.offlineTitleList.Add("COM3_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-221F");
                    // 19 entries in total.
                    break;

                // The smallest 752x table: START_AA, CHECKSUM, COM2's three settings and COM1's
                // seven, so 2 + 3 + 7 = 12 entries.
                case "7521":
                    io.hasOfflineCmdList = true;

                    //[START_AA]
                    io.offlineTitleList.Add("START_AA");
                    io.offlineCmdList.Add("24A0121F");

                    //[CHECKSUM]
                    io.offlineTitleList.Add("CHECKSUM");
                    io.offlineCmdList.Add("24K021F");

                    //[COM2_BAUDRATE]
                    io.offlineTitleList.Add("COM2_BAUDRATE");
                    io.offlineCmdList.Add("24B0960021F");
                    //[COM2_DATABIT]
                    io.offlineTitleList.Add("COM2_DATABIT");
                    io.offlineCmdList.Add("24D0821F");
                    //[COM2_PARITY]
                    io.offlineTitleList.Add("COM2_PARITY");
                    io.offlineCmdList.Add("24P0021F");

                    //[COM1_BAUDRATE]
                    io.offlineTitleList.Add("COM1_BAUDRATE");
                    // With only one port after COM2, grouping by setting and by port give the same
                    // order here, indices 5 to 11.
                    io.offlineCmdList.Add("24B1960021F");
                    //[COM1_DATABIT]
                    io.offlineTitleList.Add("COM1_DATABIT");
                    io.offlineCmdList.Add("24D1821F");
                    //[COM1_PARITY]
                    io.offlineTitleList.Add("COM1_PARITY");
                    io.offlineCmdList.Add("24P1021F");
                    //[COM1_STOPBIT]
                    io.offlineTitleList.Add("COM1_STOPBIT");
                    io.offlineCmdList.Add("24O1121F");
                    //[COM1_TRANSMIT_MODE]
                    io.offlineTitleList.Add("COM1_TRANSMIT_MODE");
                    io.offlineCmdList.Add("24T1421F");
                    //[COM1_DELIMITER]
                    io.offlineTitleList.Add("COM1_DELIMITER");
                    io.offlineCmdList.Add("24C:21F");
                    //[COM1_ALIAS]
                    io.offlineTitleList.Add("COM1_ALIAS");
                    io.offlineCmdList.Add("246LANNOTRA-752N-121F");
                    // 12 entries in total.
                    break;

                // These eight IDs are listed explicitly but only break. The flag stays false, the
                // method returns false, the new lists stay empty and cmdDescList keeps its earlier
                // contents, the same result as default. Entries added here would also need
                // hasOfflineCmdList = true, or the padding loop would be skipped.
                case "RU-87P1":
                case "RU-87P2":
                case "RU-87P4":
                case "RU-87P8":
                case "USB-87P1":
                case "USB-87P2":
                case "USB-87P4":
                case "USB-87P8":
                    break;

                // Eight entries: four input ranges and four analog-output power entries, with no
                // MODULE_CONFIG, watchdog or delay entry.
                case "8024":
                    io.hasOfflineCmdList = true;

                    //[CH0_INPUT_RANGE]
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // The channel digit follows "24S0C" (0 to 3), and the rest of the literal is
                    // the same for every channel.
                    io.offlineCmdList.Add("24S0C0A330021F");
                    //[CH1_INPUT_RANGE]
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("24S0C1A330021F");
                    //[CH2_INPUT_RANGE]
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("24S0C2A330021F");
                    //[CH3_INPUT_RANGE]
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("24S0C3A330021F");

                    //[CH0_SET_AO_POWER]
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    // The power entries reuse the "24S0C" + channel prefix with a shorter tail.
                    // CHn is at index 4 + n.
                    io.offlineCmdList.Add("24S0C0421F");
                    //[CH1_SET_AO_POWER]
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("24S0C1421F");
                    //[CH2_SET_AO_POWER]
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("24S0C2421F");
                    //[CH3_SET_AO_POWER]
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("24S0C3421F");

                    break;

                // Fourteen IDs share one 4-entry table: MODULE_CONFIG, DI_REVERSE,
                // SET_WDT_STATUS_TIMER and CLEAR_WDT_FLAG, with no RESPONSE_DELAY_TIME.
                case "8431":
                case "8831":
                case "8430":
                case "8830":
                case "8410":
                case "8411":
                case "8810":
                case "8811":
                case "8KE4":
                case "8KE8":
                case "iP-8811":
                case "iP-8411":
                case "iP-8441":
                case "iP-8841":
                    io.hasOfflineCmdList = true;
                    //[MODULE_CONFIG]
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // This MODULE_CONFIG literal is shorter than the 25010... form used by the 't'
                    // modules, and the two are not interchangeable.
                    io.offlineCmdList.Add("25000A0021F");

                    //[DI_REVERSE]
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");

                    //[SET_WDT_STATUS_TIMER]
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // Index 2. This watchdog literal differs in its last characters from the
                    // "7E30FF21F" used by the other cases, so it is kept separate.
                    io.offlineCmdList.Add("7E30FA21F");

                    //[CLEAR_WDT_FLAG]
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // Each list holds 4 items after padding.
                    break;

                // Three entries whose titles use a different naming style from the other cases.
                // The channel digit after "24S0C" runs 0 to 2 and the rest of each literal
                // matches.
                case "8093":
                    io.hasOfflineCmdList = true;

                    //[Set8KConfig_0]
                    io.offlineTitleList.Add("Set8KConfig_0");
                    io.offlineCmdList.Add("24S0C0A010121F");
                    //[Set8KConfig_1]
                    io.offlineTitleList.Add("Set8KConfig_1");
                    io.offlineCmdList.Add("24S0C1A010121F");
                    //[Set8KConfig_2]
                    io.offlineTitleList.Add("Set8KConfig_2");
                    io.offlineCmdList.Add("24S0C2A010121F");

                    break;

                // Two entries: a power-on value and a safe value. Their literals differ only in
                // the letter before the final "21F".
                case "8055":
                    io.hasOfflineCmdList = true;

                    //[DO_POWER_ON]
                    io.offlineTitleList.Add("DO_POWER_ON");
                    io.offlineCmdList.Add("7ES15P21F");

                    //[DO_SAFE_VALUE]
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7ES15S21F");

                    break;

                // Unknown IDs land here. The flag stays false and all four new lists stay empty.
                default:
                    break;
            }

            // Only a built table is padded. On the false path, cmdDescList is neither cleared nor
            // filled, so it still holds whatever the previous call left in it.
            if (io.hasOfflineCmdList)
            {
                // cmdDescList is emptied and kept as the same instance, unlike the four lists
                // above, which were replaced. It must already be non-null when a table is built,
                // since Clear() on a null reference throws.
                io.cmdDescList.Clear();
                // Runs once per command, so the number of padding entries is offlineCmdList.Count.
                // The command text itself is not used, and the title count is not checked.
                foreach (var cmd in io.offlineCmdList)
                {
                    // An empty description per command keeps cmdDescList aligned with
                    // offlineCmdList by index. For tAD5 that gives three entries: "", "", "".
                    io.cmdDescList.Add("");
                    // One empty record per command. The record list was emptied at the start of
                    // the method, so it ends with exactly Count items.
                    io.offlineRecList.Add("");
                    // -1 marks each command's status before anything else updates it. For the
                    // 608832 table this adds 136 values of -1.
                    io.offlineCmdStatus.Add(-1);
                }
            }
            // Returns the flag set by the switch. true means all five lists have at least one
            // entry and the same length, because every case that sets the flag also adds commands;
            // false means no table was built for this ID.
            return io.hasOfflineCmdList;
        }
    }

}
