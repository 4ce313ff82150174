/*
 * Builds one module's table of titled command strings. LoadOfflineCmd first resets the flag and
 * four of the module's lists. It then picks a fixed run of title/command pairs by exact match on
 * the module ID string; a few IDs branch further on TT, aiCh, a converted firmware value or
 * hVersion. Finally it sizes the description, response and status lists to the number of commands.
 * The title and command lists are parallel, so entry i of one belongs with entry i of the other,
 * and the same index is used in the three lists filled at the end. The return value and
 * io.hasOfflineCmdList both report whether the ID matched a case; for an unknown ID every list
 * created here stays empty.
 */
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class OfflineCmdList
    {
        /// <summary>
        /// Load the offline command of the module.
        /// </summary>
        /// <param name="io">
        /// [Input / Output]
        /// The module whose offline command titles, commands, descriptions,
        /// response texts and states are rebuilt.
        /// </param>
        /// <param name="needNotify">
        /// [Input]
        /// Need to notify the state to host or not.
        /// </param>
        /// <returns>True if the module supports offline commands.</returns>
        public static
        bool LoadOfflineCmd(ref CIO io,
                            bool needNotify)
        {
            // The flag starts false, and every case label except default sets it back to true.
            // After the switch it is therefore true exactly when the module ID appears in one of
            // the labels below. Clearing it here, rather than only in default, also matters on a
            // repeated call: if the ID has changed to one with no table, the result is false
            // instead of a true left over from an earlier call.
            io.hasOfflineCmdList = false;
            // Each call gives the module a new, empty status list instead of clearing the old one,
            // so a second load never appends to a previous table. A caller that kept a reference
            // to the old list still sees the old contents, because only io's field now points at
            // the new object. io is passed by ref, so the caller sees these assignments whether
            // CIO is a class or a struct.
            io.offlineCmdStatus = new List<int>();
            // The response-text list also starts empty. It gets one entry per command only in the
            // loop after the switch. On the default path that loop does not run, so the list ends
            // with zero entries, matching the empty command list.
            io.offlineRecList = new List<string>();
            // The command list and the title list grow together. Every case adds a title and then
            // its command string, one pair at a time, so index i in one list always matches index
            // i in the other. Any edit to a case must add or remove both lines of a pair;
            // otherwise every later title sits beside the wrong command. The strings are stored
            // exactly as written, and this method never parses, checks or formats them.
            io.offlineCmdList = new List<string>();
            // Titles are labels stored beside each command and are never read back inside this
            // method. The same title text appears in many cases, often at different indexes from
            // one module to the next. Position, not title text, ties a title to its command and to
            // the description, response and status slots created after the switch.
            io.offlineTitleList = new List<string>();
            // The switch compares io.module.ID with each label using ordinary string equality,
            // which is exact and case-sensitive. An ID written in another case, or with extra
            // spaces, falls through to default and yields no table. A null ID also reaches default
            // without an exception, but a null io.module throws before any label is tried. Stacked
            // labels share one body and always get identical tables. IDs with separate bodies keep
            // separate literals even when the text is the same, so editing one body leaves the
            // others unchanged.
            switch (io.module.ID)
            {
                // This ID gets either 4 or 22 entries, depending on io.TT. With TT equal to 81 the
                // table holds MODULE_CONFIG, INPUT_MODE, LOW_TRIGGER_LEVEL and HIGH_TRIGGER_LEVEL.
                // With any other TT those same four come first and eighteen more are added by the
                // block guarded further down.
                case "87082":
                    io.hasOfflineCmdList = true;
                    // TT is tested twice in this case: here, and again after the trigger-level
                    // entries. Both tests read the same value and nothing in between changes it. A
                    // module therefore either takes this branch and skips the later block, or
                    // takes the else branch and then also gets the later block; the two are never
                    // mixed.
                    if (io.TT == 81)
                    {
                        // MODULE_CONFIG
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // The title is the same in both branches. Only this command string differs
                        // from the else branch, and by a single character. MODULE_CONFIG is
                        // therefore at index 0 either way, while the text stored there depends on
                        // TT. No other case in this method stores this particular string.
                        io.offlineCmdList.Add("2501510A0021F");
                    }
                    else
                    {
                        // MODULE_CONFIG
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // This MODULE_CONFIG string is the same text that 87084 and 87088 store as
                        // their first entry. Each case holds its own copy of the literal, so
                        // editing it here does not change those two modules' tables.
                        io.offlineCmdList.Add("2501500A0021F");
                    }
                    // INPUT_MODE
                    io.offlineTitleList.Add("INPUT_MODE");
                    // The next three pairs are outside the if/else and are added for every TT
                    // value. With TT 81 the table is complete after HIGH_TRIGGER_LEVEL at index 3,
                    // and control goes straight to the break with four entries.
                    io.offlineCmdList.Add("24B021F");
                    // LOW_TRIGGER_LEVEL
                    io.offlineTitleList.Add("LOW_TRIGGER_LEVEL");
                    // LOW_TRIGGER_LEVEL and HIGH_TRIGGER_LEVEL always sit at indexes 2 and 3.
                    // Their positions are the same for every TT value; only entries from index 4
                    // onward depend on TT.
                    io.offlineCmdList.Add("241L0821F");
                    // HIGH_TRIGGER_LEVEL
                    io.offlineTitleList.Add("HIGH_TRIGGER_LEVEL");
                    io.offlineCmdList.Add("241H2421F");
                    // Worked example: TT 81 skips this block, leaving titles at indexes 0 to 3
                    // only. TT 0, or any other value, enters it and adds FILTER_STATUS at index 4
                    // through CH1_CF_ALARM_STATUS at index 21, for 22 entries in total.
                    if (io.TT != 81)
                    {
                        // FILTER_STATUS
                        io.offlineTitleList.Add("FILTER_STATUS");
                        // FILTER_STATUS and the two width entries take indexes 4 to 6. They come
                        // before all per-channel entries, so inserting anything here would shift
                        // every channel entry that follows.
                        io.offlineCmdList.Add("244121F");
                        // LOW_LEVEL_MIN_WIDTH
                        io.offlineTitleList.Add("LOW_LEVEL_MIN_WIDTH");
                        io.offlineCmdList.Add("240L0000221F");
                        // HIGH_LEVEL_MAX_WIDTH
                        io.offlineTitleList.Add("HIGH_LEVEL_MAX_WIDTH");
                        io.offlineCmdList.Add("240H0000221F");

                        // CH0_MAX_COUNTER
                        io.offlineTitleList.Add("CH0_MAX_COUNTER");
                        // From here, channel entries come in CH0/CH1 pairs for each property:
                        // maximum (7, 8), preset (9, 10), count status (11, 12) and reset (13,
                        // 14). Within each pair the two strings differ only in the character that
                        // matches the channel number in the title.
                        io.offlineCmdList.Add("2430FFFFFFFF21F");
                        // CH1_MAX_COUNTER
                        io.offlineTitleList.Add("CH1_MAX_COUNTER");
                        io.offlineCmdList.Add("2431FFFFFFFF21F");
                        // CH0_PRESET_COUNTER
                        io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                        // These preset strings are the same text as the CH0 and CH1 preset entries
                        // of 87084 and 87088. Each case holds its own literal, so changing one
                        // copy leaves the other modules' tables as they were.
                        io.offlineCmdList.Add("40P00000000021F");
                        // CH1_PRESET_COUNTER
                        io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P10000000021F");
                        // CH0_COUNT_STATUS
                        io.offlineTitleList.Add("CH0_COUNT_STATUS");
                        // Count status is kept per channel here. 87084 instead has a single
                        // ENABLE_COUNTSTATUS entry and no per-channel count-status titles, so the
                        // same kind of setting has a different table shape in the two modules.
                        io.offlineCmdList.Add("2450121F");
                        // CH1_COUNT_STATUS
                        io.offlineTitleList.Add("CH1_COUNT_STATUS");
                        io.offlineCmdList.Add("2451121F");
                        // CH0_RESET_COUNTER
                        io.offlineTitleList.Add("CH0_RESET_COUNTER");
                        // The reset pair takes indexes 13 and 14. Its strings are the same text as
                        // the CH0 and CH1 resets in 87084 and 87088.
                        io.offlineCmdList.Add("246021F");
                        // CH1_RESET_COUNTER
                        io.offlineTitleList.Add("CH1_RESET_COUNTER");
                        io.offlineCmdList.Add("246121F");
                        // GATE_MODE
                        io.offlineTitleList.Add("GATE_MODE");
                        // GATE_MODE sits at index 15, between the reset pair and the CF_ entries.
                        // Its string is used in no other case.
                        io.offlineCmdList.Add("24A221F");
                        // CF_ALARM_MODE
                        io.offlineTitleList.Add("CF_ALARM_MODE");
                        // CF_ALARM_MODE at 16 and CF_DO_OUTPUT at 17 are module-wide entries that
                        // come before the per-channel CF values and statuses.
                        io.offlineCmdList.Add("7EA021F");
                        // CF_DO_OUTPUT
                        io.offlineTitleList.Add("CF_DO_OUTPUT");
                        io.offlineCmdList.Add("40DO0021F");
                        // CH0_CF_ALARM_VALUE
                        io.offlineTitleList.Add("CH0_CF_ALARM_VALUE");
                        // Unlike the other CH0/CH1 pairs in this case, the two CF alarm value
                        // strings differ in a letter rather than in the channel digit. The channel
                        // therefore cannot be produced by putting the title's number into the
                        // string; both literals have to be kept as written. They take indexes 18
                        // and 19.
                        io.offlineCmdList.Add("40PAFFFFFFFF21F");
                        // CH1_CF_ALARM_VALUE
                        io.offlineTitleList.Add("CH1_CF_ALARM_VALUE");
                        io.offlineCmdList.Add("40SAFFFFFFFF21F");
                        // CH0_CF_ALARM_STATUS
                        io.offlineTitleList.Add("CH0_CF_ALARM_STATUS");
                        // The two CF alarm status strings do differ only in the channel digit.
                        // They take indexes 20 and 21, the last two of the 22 entries.
                        io.offlineCmdList.Add("40DA021F");
                        // CH1_CF_ALARM_STATUS
                        io.offlineTitleList.Add("CH1_CF_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA121F");
                    }
                    // The case ends with 4 entries for TT 81 and 22 otherwise. The shared code
                    // after the switch then creates the same number of description, response and
                    // status slots.
                    break;
                // 87084 gets a fixed table of 49 entries, with no test on TT, firmware or channel
                // count. The order is: module config; eight input ranges; module XOR and filter
                // status; eight low-pass times; three module frequency and overflow settings;
                // eight maximum counts; eight presets; one count-status enable; eight resets;
                // battery backup; response delay.
                case "87084":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // MODULE_CONFIG is index 0, the same text as 87082's non-81 branch and 87088's
                    // first entry.
                    io.offlineCmdList.Add("2501500A0021F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // The eight CHn_INPUT_RANGE strings are identical apart from the one character
                    // that matches the channel number in the title. CH0 to CH7 take indexes 1 to 8
                    // in channel order. No other case stores these range strings.
                    io.offlineCmdList.Add("247C0R5021F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R5021F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R5021F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R5021F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R5021F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R5021F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R5021F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R5021F");
                    // MODULE_XOR
                    io.offlineTitleList.Add("MODULE_XOR");
                    // MODULE_XOR and FILTER_STATUS sit at indexes 9 and 10, between the range
                    // block and the low-pass block. Adding a channel to either block would shift
                    // these two and every later index.
                    io.offlineCmdList.Add("24X0021F");
                    // FILTER_STATUS
                    io.offlineTitleList.Add("FILTER_STATUS");
                    io.offlineCmdList.Add("2440021F");
                    // CH0_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH0_LOWPASS_FILTERTIME");
                    // The eight low-pass entries take indexes 11 to 18, in channel order. As with
                    // the ranges, only the character matching the channel number changes from one
                    // string to the next.
                    io.offlineCmdList.Add("24000000121F");
                    // CH1_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH1_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24010000121F");
                    // CH2_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH2_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24020000121F");
                    // CH3_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH3_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24030000121F");
                    // CH4_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH4_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24040000121F");
                    // CH5_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH5_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24050000121F");
                    // CH6_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH6_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24060000121F");
                    // CH7_LOWPASS_FILTERTIME
                    io.offlineTitleList.Add("CH7_LOWPASS_FILTERTIME");
                    io.offlineCmdList.Add("24070000121F");
                    // MODULE_FREQMODE
                    io.offlineTitleList.Add("MODULE_FREQMODE");
                    // MODULE_FREQMODE, MODULE_FREQTIMEOUT and MODULE_STOPONOVERFLOW are
                    // module-wide settings at indexes 19 to 21. They come between the low-pass
                    // block and the counter blocks, and their strings appear in no other case.
                    io.offlineCmdList.Add("40FH0021F");
                    // MODULE_FREQTIMEOUT
                    io.offlineTitleList.Add("MODULE_FREQTIMEOUT");
                    io.offlineCmdList.Add("40FT0A21F");
                    // MODULE_STOPONOVERFLOW
                    io.offlineTitleList.Add("MODULE_STOPONOVERFLOW");
                    io.offlineCmdList.Add("40SCFF21F");
                    // CH0_MAX_COUNTER
                    io.offlineTitleList.Add("CH0_MAX_COUNTER");
                    // Counter maxima for CH0 to CH7 take indexes 22 to 29. The CH0 and CH1 strings
                    // are the same text 87082 uses, and 87088 repeats all eight. Each case still
                    // owns its own literals.
                    io.offlineCmdList.Add("2430FFFFFFFF21F");
                    // CH1_MAX_COUNTER
                    io.offlineTitleList.Add("CH1_MAX_COUNTER");
                    io.offlineCmdList.Add("2431FFFFFFFF21F");
                    // CH2_MAX_COUNTER
                    io.offlineTitleList.Add("CH2_MAX_COUNTER");
                    io.offlineCmdList.Add("2432FFFFFFFF21F");
                    // CH3_MAX_COUNTER
                    io.offlineTitleList.Add("CH3_MAX_COUNTER");
                    io.offlineCmdList.Add("2433FFFFFFFF21F");
                    // CH4_MAX_COUNTER
                    io.offlineTitleList.Add("CH4_MAX_COUNTER");
                    io.offlineCmdList.Add("2434FFFFFFFF21F");
                    // CH5_MAX_COUNTER
                    io.offlineTitleList.Add("CH5_MAX_COUNTER");
                    io.offlineCmdList.Add("2435FFFFFFFF21F");
                    // CH6_MAX_COUNTER
                    io.offlineTitleList.Add("CH6_MAX_COUNTER");
                    io.offlineCmdList.Add("2436FFFFFFFF21F");
                    // CH7_MAX_COUNTER
                    io.offlineTitleList.Add("CH7_MAX_COUNTER");
                    io.offlineCmdList.Add("2437FFFFFFFF21F");
                    // CH0_PRESET_COUNTER
                    io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                    // Presets for CH0 to CH7 follow at indexes 30 to 37, in channel order. Each
                    // string differs from its neighbours only in the channel character.
                    io.offlineCmdList.Add("40P00000000021F");
                    // CH1_PRESET_COUNTER
                    io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P10000000021F");
                    // CH2_PRESET_COUNTER
                    io.offlineTitleList.Add("CH2_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P20000000021F");
                    // CH3_PRESET_COUNTER
                    io.offlineTitleList.Add("CH3_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P30000000021F");
                    // CH4_PRESET_COUNTER
                    io.offlineTitleList.Add("CH4_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P40000000021F");
                    // CH5_PRESET_COUNTER
                    io.offlineTitleList.Add("CH5_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P50000000021F");
                    // CH6_PRESET_COUNTER
                    io.offlineTitleList.Add("CH6_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P60000000021F");
                    // CH7_PRESET_COUNTER
                    io.offlineTitleList.Add("CH7_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P70000000021F");
                    // ENABLE_COUNTSTATUS
                    io.offlineTitleList.Add("ENABLE_COUNTSTATUS");
                    // A single module-wide ENABLE_COUNTSTATUS entry at index 38 sits between the
                    // presets and the resets. Its string is the same text that 87088 and several
                    // analog input cases store under CHANNEL_ENABLE_STATUS, so the same command
                    // text can carry different titles in different tables.
                    io.offlineCmdList.Add("245FF21F");
                    // CH0_RESET_COUNTER
                    io.offlineTitleList.Add("CH0_RESET_COUNTER");
                    // Resets for CH0 to CH7 take indexes 39 to 46, again differing only in the
                    // channel character.
                    io.offlineCmdList.Add("246021F");
                    // CH1_RESET_COUNTER
                    io.offlineTitleList.Add("CH1_RESET_COUNTER");
                    io.offlineCmdList.Add("246121F");
                    // CH2_RESET_COUNTER
                    io.offlineTitleList.Add("CH2_RESET_COUNTER");
                    io.offlineCmdList.Add("246221F");
                    // CH3_RESET_COUNTER
                    io.offlineTitleList.Add("CH3_RESET_COUNTER");
                    io.offlineCmdList.Add("246321F");
                    // CH4_RESET_COUNTER
                    io.offlineTitleList.Add("CH4_RESET_COUNTER");
                    io.offlineCmdList.Add("246421F");
                    // CH5_RESET_COUNTER
                    io.offlineTitleList.Add("CH5_RESET_COUNTER");
                    io.offlineCmdList.Add("246521F");
                    // CH6_RESET_COUNTER
                    io.offlineTitleList.Add("CH6_RESET_COUNTER");
                    io.offlineCmdList.Add("246621F");
                    // CH7_RESET_COUNTER
                    io.offlineTitleList.Add("CH7_RESET_COUNTER");
                    io.offlineCmdList.Add("246721F");
                    // BATTERY_BACKUP_STATUS
                    io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                    // BATTERY_BACKUP_STATUS is index 47. The 87028U and 87024U groups store the
                    // same string under the same title.
                    io.offlineCmdList.Add("40BB0021F");
                    // RESPONSE_DELAY_TIME
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // RESPONSE_DELAY_TIME is the last of the 49 entries, at index 48. Its final
                    // character differs from the entries before it; this method stores it
                    // unchanged like all the others. The same string also closes the 87024U
                    // group's table.
                    io.offlineCmdList.Add("7ERD0021W");
                    // 87084 leaves the switch with 49 titles and 49 commands.
                    break;
                // 87088 gets a fixed table of 79 entries, with no conditions. The order is: four
                // module-level entries, three counter blocks of eight, six PWM blocks of eight,
                // the watchdog pair, and SAVE_PWM last.
                case "87088":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // MODULE_CONFIG at index 0 uses the same text as 87084 and the non-81 branch
                    // of 87082.
                    io.offlineCmdList.Add("2501500A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // CHANNEL_ENABLE_STATUS, DI_REVERSE and DIO_CONFIG take indexes 1 to 3, before
                    // any per-channel entry. The DI_REVERSE string is the same text 87026P and
                    // 87002 store under that title.
                    io.offlineCmdList.Add("245FF21F");
                    // DI_REVERSE
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");
                    // DIO_CONFIG
                    io.offlineTitleList.Add("DIO_CONFIG");
                    io.offlineCmdList.Add("7ED0021F");
                    // CH0_MAX_COUNTER
                    io.offlineTitleList.Add("CH0_MAX_COUNTER");
                    // The maximum, preset and reset blocks, eight entries each, fill indexes 4 to
                    // 27 in that order, each in channel order CH0 to CH7. Their strings are the
                    // same text as 87084's matching blocks, though 87084 places other entries
                    // between them.
                    io.offlineCmdList.Add("2430FFFFFFFF21F");
                    // CH1_MAX_COUNTER
                    io.offlineTitleList.Add("CH1_MAX_COUNTER");
                    io.offlineCmdList.Add("2431FFFFFFFF21F");
                    // CH2_MAX_COUNTER
                    io.offlineTitleList.Add("CH2_MAX_COUNTER");
                    io.offlineCmdList.Add("2432FFFFFFFF21F");
                    // CH3_MAX_COUNTER
                    io.offlineTitleList.Add("CH3_MAX_COUNTER");
                    io.offlineCmdList.Add("2433FFFFFFFF21F");
                    // CH4_MAX_COUNTER
                    io.offlineTitleList.Add("CH4_MAX_COUNTER");
                    io.offlineCmdList.Add("2434FFFFFFFF21F");
                    // CH5_MAX_COUNTER
                    io.offlineTitleList.Add("CH5_MAX_COUNTER");
                    io.offlineCmdList.Add("2435FFFFFFFF21F");
                    // CH6_MAX_COUNTER
                    io.offlineTitleList.Add("CH6_MAX_COUNTER");
                    io.offlineCmdList.Add("2436FFFFFFFF21F");
                    // CH7_MAX_COUNTER
                    io.offlineTitleList.Add("CH7_MAX_COUNTER");
                    io.offlineCmdList.Add("2437FFFFFFFF21F");
                    // CH0_PRESET_COUNTER
                    io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                    // Presets take indexes 12 to 19.
                    io.offlineCmdList.Add("40P00000000021F");
                    // CH1_PRESET_COUNTER
                    io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P10000000021F");
                    // CH2_PRESET_COUNTER
                    io.offlineTitleList.Add("CH2_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P20000000021F");
                    // CH3_PRESET_COUNTER
                    io.offlineTitleList.Add("CH3_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P30000000021F");
                    // CH4_PRESET_COUNTER
                    io.offlineTitleList.Add("CH4_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P40000000021F");
                    // CH5_PRESET_COUNTER
                    io.offlineTitleList.Add("CH5_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P50000000021F");
                    // CH6_PRESET_COUNTER
                    io.offlineTitleList.Add("CH6_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P60000000021F");
                    // CH7_PRESET_COUNTER
                    io.offlineTitleList.Add("CH7_PRESET_COUNTER");
                    io.offlineCmdList.Add("40P70000000021F");
                    // CH0_RESET_COUNTER
                    io.offlineTitleList.Add("CH0_RESET_COUNTER");
                    // Resets take indexes 20 to 27. Unlike 87084, no count-status entry sits
                    // between the presets and the resets here.
                    io.offlineCmdList.Add("246021F");
                    // CH1_RESET_COUNTER
                    io.offlineTitleList.Add("CH1_RESET_COUNTER");
                    io.offlineCmdList.Add("246121F");
                    // CH2_RESET_COUNTER
                    io.offlineTitleList.Add("CH2_RESET_COUNTER");
                    io.offlineCmdList.Add("246221F");
                    // CH3_RESET_COUNTER
                    io.offlineTitleList.Add("CH3_RESET_COUNTER");
                    io.offlineCmdList.Add("246321F");
                    // CH4_RESET_COUNTER
                    io.offlineTitleList.Add("CH4_RESET_COUNTER");
                    io.offlineCmdList.Add("246421F");
                    // CH5_RESET_COUNTER
                    io.offlineTitleList.Add("CH5_RESET_COUNTER");
                    io.offlineCmdList.Add("246521F");
                    // CH6_RESET_COUNTER
                    io.offlineTitleList.Add("CH6_RESET_COUNTER");
                    io.offlineCmdList.Add("246621F");
                    // CH7_RESET_COUNTER
                    io.offlineTitleList.Add("CH7_RESET_COUNTER");
                    io.offlineCmdList.Add("246721F");

                    // CH0_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH0_PWM_FREQUENCY");
                    // The six PWM properties are laid out property by property, not channel by
                    // channel. All eight frequencies come first (indexes 28 to 35), then all eight
                    // duties, pulse counts, pulse modes, trigger states and sync states. Channel n
                    // of PWM property k is therefore at 28 + 8k + n. For example,
                    // CH3_PWM_PULSEMODE is property 3, so it sits at 28 + 24 + 3 = 55.
                    io.offlineCmdList.Add("24C0F00100021F");
                    // CH1_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH1_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C1F00100021F");
                    // CH2_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH2_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C2F00100021F");
                    // CH3_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH3_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C3F00100021F");
                    // CH4_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH4_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C4F00100021F");
                    // CH5_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH5_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C5F00100021F");
                    // CH6_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH6_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C6F00100021F");
                    // CH7_PWM_FREQUENCY
                    io.offlineTitleList.Add("CH7_PWM_FREQUENCY");
                    io.offlineCmdList.Add("24C7F00100021F");
                    // CH0_PWM_DUTY
                    io.offlineTitleList.Add("CH0_PWM_DUTY");
                    // The duty strings contain a decimal point as literal text. The value is
                    // written into the string rather than formatted from a number, so the
                    // machine's culture settings cannot change what is stored. Duties take indexes
                    // 36 to 43.
                    io.offlineCmdList.Add("24C0D50.021F");
                    // CH1_PWM_DUTY
                    io.offlineTitleList.Add("CH1_PWM_DUTY");
                    io.offlineCmdList.Add("24C1D50.021F");
                    // CH2_PWM_DUTY
                    io.offlineTitleList.Add("CH2_PWM_DUTY");
                    io.offlineCmdList.Add("24C2D50.021F");
                    // CH3_PWM_DUTY
                    io.offlineTitleList.Add("CH3_PWM_DUTY");
                    io.offlineCmdList.Add("24C3D50.021F");
                    // CH4_PWM_DUTY
                    io.offlineTitleList.Add("CH4_PWM_DUTY");
                    io.offlineCmdList.Add("24C4D50.021F");
                    // CH5_PWM_DUTY
                    io.offlineTitleList.Add("CH5_PWM_DUTY");
                    io.offlineCmdList.Add("24C5D50.021F");
                    // CH6_PWM_DUTY
                    io.offlineTitleList.Add("CH6_PWM_DUTY");
                    io.offlineCmdList.Add("24C6D50.021F");
                    // CH7_PWM_DUTY
                    io.offlineTitleList.Add("CH7_PWM_DUTY");
                    io.offlineCmdList.Add("24C7D50.021F");
                    // CH0_PWM_PULSECNT
                    io.offlineTitleList.Add("CH0_PWM_PULSECNT");
                    // Pulse-count entries take indexes 44 to 51, directly after the duty block.
                    io.offlineCmdList.Add("24C0P000121F");
                    // CH1_PWM_PULSECNT
                    io.offlineTitleList.Add("CH1_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C1P000121F");
                    // CH2_PWM_PULSECNT
                    io.offlineTitleList.Add("CH2_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C2P000121F");
                    // CH3_PWM_PULSECNT
                    io.offlineTitleList.Add("CH3_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C3P000121F");
                    // CH4_PWM_PULSECNT
                    io.offlineTitleList.Add("CH4_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C4P000121F");
                    // CH5_PWM_PULSECNT
                    io.offlineTitleList.Add("CH5_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C5P000121F");
                    // CH6_PWM_PULSECNT
                    io.offlineTitleList.Add("CH6_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C6P000121F");
                    // CH7_PWM_PULSECNT
                    io.offlineTitleList.Add("CH7_PWM_PULSECNT");
                    io.offlineCmdList.Add("24C7P000121F");
                    // CH0_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH0_PWM_PULSEMODE");
                    // Pulse-mode entries take indexes 52 to 59. The eight strings differ only in
                    // the channel character.
                    io.offlineCmdList.Add("24C0M021F");
                    // CH1_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH1_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C1M021F");
                    // CH2_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH2_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C2M021F");
                    // CH3_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH3_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C3M021F");
                    // CH4_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH4_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C4M021F");
                    // CH5_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH5_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C5M021F");
                    // CH6_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH6_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C6M021F");
                    // CH7_PWM_PULSEMODE
                    io.offlineTitleList.Add("CH7_PWM_PULSEMODE");
                    io.offlineCmdList.Add("24C7M021F");
                    // CH0_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH0_PWM_TRIGSTATE");
                    // Trigger-state entries take indexes 60 to 67, and the sync-state block that
                    // follows takes 68 to 75.
                    io.offlineCmdList.Add("24C0T021F");
                    // CH1_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH1_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C1T021F");
                    // CH2_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH2_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C2T021F");
                    // CH3_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH3_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C3T021F");
                    // CH4_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH4_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C4T021F");
                    // CH5_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH5_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C5T021F");
                    // CH6_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH6_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C6T021F");
                    // CH7_PWM_TRIGSTATE
                    io.offlineTitleList.Add("CH7_PWM_TRIGSTATE");
                    io.offlineCmdList.Add("24C7T021F");
                    // CH0_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH0_PWM_SYNCSTATE");
                    // Sync-state entries are the last PWM block. After CH7 at index 75, only the
                    // watchdog pair and SAVE_PWM remain.
                    io.offlineCmdList.Add("24C0N021F");
                    // CH1_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH1_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C1N021F");
                    // CH2_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH2_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C2N021F");
                    // CH3_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH3_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C3N021F");
                    // CH4_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH4_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C4N021F");
                    // CH5_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH5_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C5N021F");
                    // CH6_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH6_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C6N021F");
                    // CH7_PWM_SYNCSTATE
                    io.offlineTitleList.Add("CH7_PWM_SYNCSTATE");
                    io.offlineCmdList.Add("24C7N021F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // SET_WDT_STATUS_TIMER and CLEAR_WDT_FLAG use the same two strings in every
                    // case that has them, always timer first. Here they sit at indexes 76 and 77.
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // SAVE_PWM
                    io.offlineTitleList.Add("SAVE_PWM");
                    // SAVE_PWM is the last entry, index 78, after every PWM property block. Its
                    // string is used by no other case.
                    io.offlineCmdList.Add("24W21F");
                    // 87088 leaves the switch with 79 entries, so 79 description, response and
                    // status slots are created below.
                    break;
                // 87004 gets a one-entry table holding only MODULE_CONFIG. After the switch this
                // produces one empty description, one empty response and one status of -1.
                case "87004":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // This MODULE_CONFIG string is the most widely repeated one in the method.
                    // Many later cases store the same text as their first entry.
                    io.offlineCmdList.Add("2501000A0021F");
                    break;
                // 87H17 also gets only MODULE_CONFIG. Its string is the same one that 87017,
                // 87017R and the short branch of 87017RM store, but here without the
                // CHANNEL_ENABLE_STATUS entry those cases add.
                case "87H17":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501080A0021F");
                    break;
                // 87013 gets two entries, config and channel enable.
                case "87013":
                    io.hasOfflineCmdList = true;
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501200A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // This enable string differs from the one the 87017 cases use and matches the
                    // one 87002 stores under the same title.
                    io.offlineCmdList.Add("2450F21F");
                    break;
                // 87017 and the next few sections all build the same two-entry shape:
                // MODULE_CONFIG, then CHANNEL_ENABLE_STATUS. They share the enable string and
                // differ at most in the MODULE_CONFIG string.
                case "87017":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // The same text as 87H17's only entry and as 87017R's first entry.
                    io.offlineCmdList.Add("2501080A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // The enable string at index 1 is shared by most eight-channel input cases in
                    // this method.
                    io.offlineCmdList.Add("245FF21F");
                    break;
                // 87017RC differs from 87017 only in its MODULE_CONFIG string; the enable entry is
                // identical.
                case "87017RC":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25010D0A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    break;
                // 87017ML stores exactly the same two strings as the stacked 87017A5 and 87017E5
                // labels below, but it has its own body. An edit to one of these two sections must
                // also be made in the other if the tables are to stay equal.
                case "87017ML":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25011B0A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    break;
                // These two stacked labels share one body, so 87017A5 and 87017E5 always get
                // identical two-entry tables.
                case "87017A5":
                case "87017E5":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25011B0A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    break;
                // 87017R stores the same two strings as 87017, in a separate body.
                case "87017R":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501080A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    break;
                // 87017RM and 87017RMS share one body whose size depends on the firmware value. It
                // holds 10 entries (config, enable and eight input ranges) or 2 entries (config
                // and enable).
                case "87017RM":
                case "87017RMS":
                    io.hasOfflineCmdList = true;
                    // The flag is declared without a value. Both arms of the following if/else
                    // assign it before it is read, as the compiler's definite-assignment rule
                    // requires. True selects the short two-entry table.
                    bool onlyOfflineCmdList;
                    // ToFirmware is applied to io.module.Firmware and the result is compared with
                    // two thresholds. Values below 45833 set the flag true; values from 45833 to
                    // 62207 set it false; values of 62208 or more set it true again. Worked
                    // examples: 50000 gives false and the long table, while 40000 and 70000 give
                    // true and the short one. Only the middle band gets per-channel range entries.
                    if (ToFirmware(io.module.Firmware) >= 45833)
                        onlyOfflineCmdList = ToFirmware(io.module.Firmware) >= 62208;
                    else
                        onlyOfflineCmdList = true;
                    // The test is negated, so the long list is built when the flag is false, which
                    // happens only in the middle firmware band.
                    if (!onlyOfflineCmdList)
                    {
                        // MODULE_CONFIG
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // In the long variant, MODULE_CONFIG uses a different string from the
                        // short variant. The same title at index 0 therefore holds different text
                        // depending on firmware.
                        io.offlineCmdList.Add("2501FF0A0021F");
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // The enable entry at index 1 is identical in both variants.
                        io.offlineCmdList.Add("245FF21F");
                        // CH0_INPUT_RANGE
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        // Ranges for CH0 to CH7 take indexes 2 to 9. These eight strings are the
                        // same text as 87017D's and the 87019 group's range entries for the same
                        // channels.
                        io.offlineCmdList.Add("247C0R0821F");
                        // CH1_INPUT_RANGE
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        // CH2_INPUT_RANGE
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        // CH3_INPUT_RANGE
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        // CH4_INPUT_RANGE
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        // CH5_INPUT_RANGE
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        // CH6_INPUT_RANGE
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0821F");
                        // CH7_INPUT_RANGE
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0821F");
                    }
                    else
                    {
                        // MODULE_CONFIG
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // In the short variant, these two strings are the same as 87017's two
                        // entries.
                        io.offlineCmdList.Add("2501080A0021F");
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                    }
                    // 87017RM and 87017RMS leave the switch with 10 entries in the middle firmware
                    // band and 2 otherwise.
                    break;
                // 87017D adds config, enable and eight ranges, then eight more ranges when aiCh is
                // 16. That gives 18 entries for aiCh 16 and 10 for any other value, including 8 or
                // 0.
                case "87017D":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // Only the exact value 16 counts. aiCh is tested again further down with the
                    // same comparison, and nothing between the two tests changes it, so the longer
                    // enable string and the extra eight ranges always come together.
                    if(io.module.aiCh == 16)
                    {
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // The 16-channel enable string is two characters longer than the one in
                        // the else branch. In both cases the title is the same and sits at index
                        // 1.
                        io.offlineCmdList.Add("245FFFF21F");
                    }
                    else
                    {
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // The eight-channel enable string is the common one shared with 87017 and
                        // most other eight-channel input cases.
                        io.offlineCmdList.Add("245FF21F");
                    }
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Ranges CH0 to CH7 take indexes 2 to 9 for every aiCh value.
                    io.offlineCmdList.Add("247C0R0821F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0821F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0821F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0821F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0821F");
                    // Adding CH8 to CH15 after CH0 to CH7 keeps the whole range block in ascending
                    // channel order, at indexes 2 to 17.
                    if(io.module.aiCh == 16)
                    {
                        // CH8_INPUT_RANGE
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        // CH8 and CH9 follow the same pattern as the first eight, with the channel
                        // digit as the only change.
                        io.offlineCmdList.Add("247C8R0821F");
                        // CH9_INPUT_RANGE
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        io.offlineCmdList.Add("247C9R0821F");
                        // CH10_INPUT_RANGE
                        io.offlineTitleList.Add("CH10_INPUT_RANGE");
                        // From CH10 onward the changing character in the string is a letter, A for
                        // CH10 through F for CH15. The title's decimal number therefore cannot
                        // simply be placed into the string.
                        io.offlineCmdList.Add("247CAR0821F");
                        // CH11_INPUT_RANGE
                        io.offlineTitleList.Add("CH11_INPUT_RANGE");
                        io.offlineCmdList.Add("247CBR0821F");
                        // CH12_INPUT_RANGE
                        io.offlineTitleList.Add("CH12_INPUT_RANGE");
                        io.offlineCmdList.Add("247CCR0821F");
                        // CH13_INPUT_RANGE
                        io.offlineTitleList.Add("CH13_INPUT_RANGE");
                        io.offlineCmdList.Add("247CDR0821F");
                        // CH14_INPUT_RANGE
                        io.offlineTitleList.Add("CH14_INPUT_RANGE");
                        io.offlineCmdList.Add("247CER0821F");
                        // CH15_INPUT_RANGE
                        io.offlineTitleList.Add("CH15_INPUT_RANGE");
                        io.offlineCmdList.Add("247CFR0821F");
                    }
                    // 87017D leaves the switch with 18 or 10 entries.
                    break;
                // 87017Z and 97017Z share one body with two layouts chosen by aiCh. Exactly 10
                // gives config, enable and ten ranges (12 entries). Any other value gives config,
                // enable and twenty ranges (22 entries).
                case "87017Z":
                case "97017Z":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // Only aiCh 10 takes this branch. Every other value, whether 20, 0, 8 or 16,
                    // gets the twenty-channel table.
                    if (io.module.aiCh == 10)
                    {
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // The ten-channel enable string is the same text that 87019Z and
                        // 87018Z/97018Z use.
                        io.offlineCmdList.Add("24503FF21F");
                        // CH0_INPUT_RANGE
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        // In this layout each range string has a one-character channel field. For
                        // CH0 to CH9 this gives the same strings as 87019Z's range entries.
                        io.offlineCmdList.Add("247C0R0821F");
                        // CH1_INPUT_RANGE
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        // CH2_INPUT_RANGE
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        // CH3_INPUT_RANGE
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        // CH4_INPUT_RANGE
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        // CH5_INPUT_RANGE
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        // CH6_INPUT_RANGE
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0821F");
                        // CH7_INPUT_RANGE
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0821F");
                        // CH8_INPUT_RANGE
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        io.offlineCmdList.Add("247C8R0821F");
                        // CH9_INPUT_RANGE
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        // CH9 is index 11, the last of the 12 entries in this branch.
                        io.offlineCmdList.Add("247C9R0821F");
                    }
                    else
                    {
                        // CHANNEL_ENABLE_STATUS
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        // The twenty-channel enable string is longer again than the ten-channel
                        // one.
                        io.offlineCmdList.Add("2450FFFFF21F");
                        // CH0_INPUT_RANGE
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        // The twenty-channel layout uses a two-character channel field, so CH0's
                        // string here is one character longer than CH0's string in the ten-channel
                        // branch. The two layouts never share a string, even for the same channel.
                        io.offlineCmdList.Add("247C00R0821F");
                        // CH1_INPUT_RANGE
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C01R0821F");
                        // CH2_INPUT_RANGE
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C02R0821F");
                        // CH3_INPUT_RANGE
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C03R0821F");
                        // CH4_INPUT_RANGE
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C04R0821F");
                        // CH5_INPUT_RANGE
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C05R0821F");
                        // CH6_INPUT_RANGE
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C06R0821F");
                        // CH7_INPUT_RANGE
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C07R0821F");
                        // CH8_INPUT_RANGE
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        io.offlineCmdList.Add("247C08R0821F");
                        // CH9_INPUT_RANGE
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        io.offlineCmdList.Add("247C09R0821F");
                        // CH10_INPUT_RANGE
                        io.offlineTitleList.Add("CH10_INPUT_RANGE");
                        // CH10 pairs with the field 0A, and CH16 below pairs with 10. From CH10
                        // onward the field does not repeat the title's decimal number, so the
                        // strings must be kept as literals.
                        io.offlineCmdList.Add("247C0AR0821F");
                        // CH11_INPUT_RANGE
                        io.offlineTitleList.Add("CH11_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0BR0821F");
                        // CH12_INPUT_RANGE
                        io.offlineTitleList.Add("CH12_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0CR0821F");
                        // CH13_INPUT_RANGE
                        io.offlineTitleList.Add("CH13_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0DR0821F");
                        // CH14_INPUT_RANGE
                        io.offlineTitleList.Add("CH14_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0ER0821F");
                        // CH15_INPUT_RANGE
                        io.offlineTitleList.Add("CH15_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0FR0821F");
                        // CH16_INPUT_RANGE
                        io.offlineTitleList.Add("CH16_INPUT_RANGE");
                        // CH16 to CH19 take indexes 18 to 21.
                        io.offlineCmdList.Add("247C10R0821F");
                        // CH17_INPUT_RANGE
                        io.offlineTitleList.Add("CH17_INPUT_RANGE");
                        io.offlineCmdList.Add("247C11R0821F");
                        // CH18_INPUT_RANGE
                        io.offlineTitleList.Add("CH18_INPUT_RANGE");
                        io.offlineCmdList.Add("247C12R0821F");
                        // CH19_INPUT_RANGE
                        io.offlineTitleList.Add("CH19_INPUT_RANGE");
                        // CH19 is index 21, the last of the 22 entries.
                        io.offlineCmdList.Add("247C13R0821F");
                    }
                    // 87017Z and 97017Z leave the switch with 12 entries when aiCh is 10 and 22
                    // otherwise.
                    break;
                // 87018 and 87018R share a 12-entry table: config, enable, CJC enable, a module
                // CJC offset and eight per-channel CJC offsets. This table has no input-range
                // entries.
                case "87018":
                case "87018R":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // This MODULE_CONFIG string is used only by these two IDs.
                    io.offlineCmdList.Add("2501050A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    // CJC_ENABLE_STATUS uses the same string in every case that has it:
                    // 87018/87018R, 87018P, the 87019 group, 87019Z, 87018Z/97018Z and 97018. Its
                    // index differs between those tables.
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    // The module-wide CJC offset comes before the per-channel ones. Each
                    // per-channel string is the module string with two extra characters inserted
                    // before the last three, the second of them being the channel digit. CH0 to
                    // CH7 take indexes 4 to 11.
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    // CH7_CJC_OFFSET, index 11, is the last entry for these IDs.
                    io.offlineCmdList.Add("249+0000C721F");     
                    // 87018 and 87018R leave the switch with 12 entries.
                    break;
                // 87018P builds 20 entries. Unlike 87018 and 87018R it also has eight input
                // ranges, and they come before the CJC entries, at indexes 2 to 9. 97018 has the
                // same kinds of entries but puts the CJC block first, so the same title sits at
                // different indexes in the two tables.
                case "87018P":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // These range strings differ from the 87019 group's strings for the same
                    // channel in two characters. They match the range strings of 87018Z, 97018 and
                    // 87016.
                    io.offlineCmdList.Add("247C0R0521F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0521F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0521F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0521F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0521F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0521F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0521F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0521F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    // The CJC block here takes indexes 10 to 19 and holds the same ten strings
                    // that 87018 has at indexes 2 to 11.
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C721F");
                    // 87018P leaves the switch with 20 entries.
                    break;
                // Four IDs share this 28-entry table: config, enable, CJC enable and module CJC
                // offset, then eight CJC offsets (indexes 4 to 11), eight input ranges (12 to 19)
                // and eight temperature offsets (20 to 27).
                case "97019":
                case "87019R":
                case "87019":
                case "87019P":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    // CJC_ENABLE_STATUS is index 2 here, the same position it has in 87018, 87018Z
                    // and 97018.
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    // The last CJC offset is index 11; the range block begins right after it.
                    io.offlineCmdList.Add("249+0000C721F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // These range strings are the same text as the 87017D, 87017RM long-variant,
                    // 87026P and 87002 range entries for the same channel.
                    io.offlineCmdList.Add("247C0R0821F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0821F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0821F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0821F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0821F");
                    // CH0_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    // Temperature offsets CH0 to CH7 fill indexes 20 to 27. 87005 uses the same
                    // eight strings, and the 97015 group uses the first seven or all eight.
                    io.offlineCmdList.Add("40A2C0T0021F");
                    // CH1_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C1T0021F");
                    // CH2_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C2T0021F");
                    // CH3_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C3T0021F");
                    // CH4_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C4T0021F");
                    // CH5_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C5T0021F");
                    // CH6_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C6T0021F");
                    // CH7_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C7T0021F");
                    // The group leaves the switch with 28 entries.
                    break;
                // 87019Z extends the 87019 layout to ten channels but changes the order: ranges
                // (indexes 2 to 11) come before the CJC block, giving 34 entries in all.
                case "87019Z":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // This is the ten-channel enable string, the same as in 87017Z's ten-channel
                    // branch and in 87018Z/97018Z.
                    io.offlineCmdList.Add("24503FF21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // The range strings for CH0 to CH9 match 87017Z's ten-channel branch exactly.
                    io.offlineCmdList.Add("247C0R0821F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0821F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0821F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0821F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0821F");
                    // CH8_INPUT_RANGE
                    io.offlineTitleList.Add("CH8_INPUT_RANGE");
                    io.offlineCmdList.Add("247C8R0821F");
                    // CH9_INPUT_RANGE
                    io.offlineTitleList.Add("CH9_INPUT_RANGE");
                    io.offlineCmdList.Add("247C9R0821F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    // The CJC block takes indexes 12 to 23: CJC enable, module offset, then the
                    // CH0 to CH9 offsets.
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C721F");
                    // CH8_CJC_OFFSET
                    io.offlineTitleList.Add("CH8_CJC_OFFSET");
                    // CH8 and CH9 offsets follow the pattern of CH0 to CH7, differing only in the
                    // channel digit.
                    io.offlineCmdList.Add("249+0000C821F");
                    // CH9_CJC_OFFSET
                    io.offlineTitleList.Add("CH9_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C921F");
                    // CH0_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    // Temperature offsets for CH0 to CH9 are indexes 24 to 33, the last block of
                    // this table.
                    io.offlineCmdList.Add("40A2C0T0021F");
                    // CH1_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C1T0021F");
                    // CH2_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C2T0021F");
                    // CH3_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C3T0021F");
                    // CH4_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C4T0021F");
                    // CH5_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C5T0021F");
                    // CH6_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C6T0021F");
                    // CH7_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C7T0021F");
                    // CH8_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH8_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C8T0021F");
                    // CH9_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH9_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C9T0021F");
                    // 87019Z leaves the switch with 34 entries.
                    break;
                // 87018Z and 97018Z share 24 entries: config, ten-channel enable, CJC enable,
                // module CJC offset, ten CJC offsets (indexes 4 to 13) and ten ranges (14 to 23).
                // Unlike 87019Z, there are no temperature-offset entries.
                case "97018Z":
                case "87018Z":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // This enable string matches 87019Z's.
                    io.offlineCmdList.Add("24503FF21F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C721F");
                    // CH8_CJC_OFFSET
                    io.offlineTitleList.Add("CH8_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C821F");
                    // CH9_CJC_OFFSET
                    io.offlineTitleList.Add("CH9_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C921F");

                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // These range strings, for CH0 to CH9, are the same as in 87018P.
                    io.offlineCmdList.Add("247C0R0521F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0521F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0521F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0521F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0521F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0521F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0521F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0521F");
                    // CH8_INPUT_RANGE
                    io.offlineTitleList.Add("CH8_INPUT_RANGE");
                    io.offlineCmdList.Add("247C8R0521F");
                    // CH9_INPUT_RANGE
                    io.offlineTitleList.Add("CH9_INPUT_RANGE");
                    io.offlineCmdList.Add("247C9R0521F");
                    // 87018Z and 97018Z leave the switch with 24 entries.
                    break;
                // 97018 is the eight-channel form of the 97018Z layout. It keeps the same order
                // without CH8 and CH9 and uses the common eight-channel enable string, for 20
                // entries.
                case "97018":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CJC_ENABLE_STATUS
                    io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                    io.offlineCmdList.Add("7EC121F");
                    // MODULE_CJC_OFFSET
                    io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                    io.offlineCmdList.Add("249+000021F");
                    // CH0_CJC_OFFSET
                    io.offlineTitleList.Add("CH0_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C021F");
                    // CH1_CJC_OFFSET
                    io.offlineTitleList.Add("CH1_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C121F");
                    // CH2_CJC_OFFSET
                    io.offlineTitleList.Add("CH2_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C221F");
                    // CH3_CJC_OFFSET
                    io.offlineTitleList.Add("CH3_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C321F");
                    // CH4_CJC_OFFSET
                    io.offlineTitleList.Add("CH4_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C421F");
                    // CH5_CJC_OFFSET
                    io.offlineTitleList.Add("CH5_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C521F");
                    // CH6_CJC_OFFSET
                    io.offlineTitleList.Add("CH6_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C621F");
                    // CH7_CJC_OFFSET
                    io.offlineTitleList.Add("CH7_CJC_OFFSET");
                    io.offlineCmdList.Add("249+0000C721F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Ranges take indexes 12 to 19, after the CJC block. In 87018P they come
                    // before it.
                    io.offlineCmdList.Add("247C0R0521F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0521F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0521F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0521F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0521F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0521F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R0521F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R0521F");
                    // 97018 leaves the switch with 20 entries.
                    break;
                // 97015, 87015 and 87015P share a body that checks the ID again to decide whether
                // channel 7 is present. 87015 and 87015P get 16 entries: config, enable, ranges
                // CH0 to CH6 and temperature offsets CH0 to CH6. 97015 gets 18, with CH7 added to
                // both blocks.
                case "97015":
                case "87015":
                case "87015P":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("2457F21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // These range strings are used only by this group. 87015T and 87005 use a
                    // different pair of characters at the same position.
                    io.offlineCmdList.Add("247C0R2021F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R2021F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R2021F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R2021F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R2021F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R2021F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R2021F");
                    // Of the three IDs that reach this body, only 97015 adds CH7_INPUT_RANGE. It
                    // goes at index 8, directly after CH6, so the range block stays in channel
                    // order.
                    if (io.module.ID == "97015")
                    {
                        // CH7_INPUT_RANGE
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R2021F");
                    }
                    // CH0_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    // The temperature-offset block starts at index 9 for 87015 and 87015P, and at
                    // index 10 for 97015, because the CH7 range entry shifts it by one.
                    io.offlineCmdList.Add("40A2C0T0021F");
                    // CH1_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C1T0021F");
                    // CH2_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C2T0021F");
                    // CH3_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C3T0021F");
                    // CH4_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C4T0021F");
                    // CH5_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C5T0021F");
                    // CH6_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C6T0021F");
                    // This is the same ID test as above. 97015 gets CH7 at the end of the
                    // temperature block, index 17, while the other two IDs stop at CH6, index 15.
                    if (io.module.ID == "97015")
                    {
                        // CH7_TEMPERATURE_OFFSET
                        io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C7T0021F");
                    }
                    // The group leaves the switch with 16 or 18 entries, depending on the ID.
                    break;
                // 87015T gets 10 entries: config, enable and eight ranges, with no temperature
                // offsets. Its range strings match 87005's.
                case "87015T":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    io.offlineCmdList.Add("247C0R6021F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R6021F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R6021F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R6021F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R6021F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R6021F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R6021F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R6021F");
                    // 87015T leaves the switch with 10 entries.
                    break;
                // 87016 gets a fixed 23-entry table covering two input channels, excitation and
                // output power-on values, linear mapping, alarm limits, a digital output value and
                // the watchdog pair.
                case "87016":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // No other case uses this enable string.
                    io.offlineCmdList.Add("2450321F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Only CH0 and CH1 ranges are added, at indexes 2 and 3; the strings match
                    // 87018P's.
                    io.offlineCmdList.Add("247C0R0521F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0521F");
                    // MODULE_SAMPLERATE
                    io.offlineTitleList.Add("MODULE_SAMPLERATE");
                    io.offlineCmdList.Add("7ED0021F");
                    // HALF_BRIGDE
                    io.offlineTitleList.Add("HALF_BRIGDE");
                    io.offlineCmdList.Add("7EHB0021F");
                    // EXCITATION_AO
                    io.offlineTitleList.Add("EXCITATION_AO");
                    // EXCITATION_AO and AO_POWER_ON_VALUE take indexes 6 and 7. The excitation
                    // string contains a sign and a decimal point as literal text.
                    io.offlineCmdList.Add("24S+00.00021F");
                    // AO_POWER_ON_VALUE
                    io.offlineTitleList.Add("AO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("24S21F");
                    // LINEAR_MAPPING_STATUS
                    io.offlineTitleList.Add("LINEAR_MAPPING_STATUS");
                    // LINEAR_MAPPING_STATUS at index 8 comes before the mapping values.
                    io.offlineCmdList.Add("40A021F");
                    // CH0_LO_SOURCE_LINEAR_MAP
                    io.offlineTitleList.Add("CH0_LO_SOURCE_LINEAR_MAP");
                    // Mapping entries go channel by channel, four per channel in the order low
                    // source, high source, low target, high target. CH0 takes indexes 9 to 12 and
                    // CH1 takes 13 to 16. This is the opposite of the property-by-property layout
                    // 87088 uses for its PWM entries.
                    io.offlineCmdList.Add("406C0L-2.500021F");
                    // CH0_HI_SOURCE_LINEAR_MAP
                    io.offlineTitleList.Add("CH0_HI_SOURCE_LINEAR_MAP");
                    io.offlineCmdList.Add("406C0H+2.500021F");
                    // CH0_LO_TARGET_LINEAR_MAP
                    io.offlineTitleList.Add("CH0_LO_TARGET_LINEAR_MAP");
                    io.offlineCmdList.Add("407C0L-2.500021F");
                    // CH0_HI_TARGET_LINEAR_MAP
                    io.offlineTitleList.Add("CH0_HI_TARGET_LINEAR_MAP");
                    io.offlineCmdList.Add("407C0H+2.500021F");
                    // CH1_LO_SOURCE_LINEAR_MAP
                    io.offlineTitleList.Add("CH1_LO_SOURCE_LINEAR_MAP");
                    io.offlineCmdList.Add("406C1L-2.500021F");
                    // CH1_HI_SOURCE_LINEAR_MAP
                    io.offlineTitleList.Add("CH1_HI_SOURCE_LINEAR_MAP");
                    io.offlineCmdList.Add("406C1H+2.500021F");
                    // CH1_LO_TARGET_LINEAR_MAP
                    io.offlineTitleList.Add("CH1_LO_TARGET_LINEAR_MAP");
                    io.offlineCmdList.Add("407C1L-2.500021F");
                    // CH1_HI_TARGET_LINEAR_MAP
                    io.offlineTitleList.Add("CH1_HI_TARGET_LINEAR_MAP");
                    io.offlineCmdList.Add("407C1H+2.500021F");
                    // SET_LOW_ALARM_LIMIT
                    io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                    // The low and high alarm limits, then the alarm status, fill indexes 17 to 19.
                    io.offlineCmdList.Add("40LO-2.500021F");
                    // SET_HIGH_ALARM_LIMIT
                    io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+2.500021F");
                    // SET_ALARM_STATUS
                    io.offlineTitleList.Add("SET_ALARM_STATUS");
                    io.offlineCmdList.Add("40DA21F");
                    // DO_POWER_ON_SAFE_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // DO_POWER_ON_SAFE_VALUE, index 20, uses the same string as the entries with
                    // this title in 87026P, 87005 and 87002.
                    io.offlineCmdList.Add("7E5000021F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87016 leaves the switch with 23 entries; the watchdog pair sits at 21 and
                    // 22.
                    break;
                // Eleven IDs share a one-entry MODULE_CONFIG table. The string is the same as the
                // first entry of the digital output cases below, which add more entries after it.
                case "87040":
                case "87046":
                case "87046W":
                case "87051":
                case "87052":
                case "87053":
                case "87053ML":
                case "87053A5":
                case "87053E5":
                case "87058":
                case "87059":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // Each of these IDs ends up with a single title, command, description,
                    // response and status slot.
                    break;
                // 87041 gets 13 entries: config, five safe-value entries, five power-on-value
                // entries and the watchdog pair. The safe and power-on runs have the same title
                // shape: read, compare, store to EEP, the value itself, then set.
                case "87041":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // READ_DO_SAFE_VALUE
                    io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                    // The read strings end with a different last character from the set strings;
                    // this method keeps each string exactly as written.
                    io.offlineCmdList.Add("7E4S21R");
                    // COMPARE_DO_SAFE_VALUE
                    io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                    // In this case the compare and value entries of both runs hold the identical
                    // string, at indexes 2, 4, 7 and 9. Only their titles and positions tell them
                    // apart.
                    io.offlineCmdList.Add("40000000003EF");
                    // SET_DO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                    // The two EEP strings, at indexes 3 and 8, differ in one letter and are the
                    // longest strings in this case.
                    io.offlineCmdList.Add("7E6S0000000021P");
                    // DO_SAFE_VALUE
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("40000000003EF");
                    // SET_DO_SAFE_VALUE
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
                    // GET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                    // The power-on run starts at index 6 and mirrors the safe-value run at 1 to 5,
                    // entry for entry.
                    io.offlineCmdList.Add("7E4P21R");
                    // COMPARE_DO_POWER
                    io.offlineTitleList.Add("COMPARE_DO_POWER");
                    io.offlineCmdList.Add("40000000003EF");
                    // SET_DO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0000000021P");
                    // DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("40000000003EF");
                    // SET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // The watchdog pair takes indexes 11 and 12.
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87041 leaves the switch with 13 entries.
                    break;
                // Five IDs share a 13-entry table with the same titles and order as 87041, but
                // with shorter strings in the compare, EEP and value entries. The two bodies
                // cannot be merged without changing what is stored.
                case "87037":
                case "87057P":
                case "87057":
                case "87061":
                case "87042":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // READ_DO_SAFE_VALUE
                    io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4S21R");
                    // COMPARE_DO_SAFE_VALUE
                    io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                    // The compare and value strings here are nine characters long, against
                    // thirteen in 87041.
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                    // The EEP strings are likewise shorter than 87041's, and differ between the
                    // safe and power-on runs only in one letter.
                    io.offlineCmdList.Add("7E6S000021P");
                    // DO_SAFE_VALUE
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_SAFE_VALUE
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
                    // GET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E4P21R");
                    // COMPARE_DO_POWER
                    io.offlineTitleList.Add("COMPARE_DO_POWER");
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P000021P");
                    // DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // The group leaves the switch with 13 entries.
                    break;
                // This is another 13-entry group with 87041's titles. Its compare and value
                // strings are seven characters long and its EEP strings are shorter again.
                case "87064":
                case "87065":
                case "87066":
                case "87068":
                case "87069":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // READ_DO_SAFE_VALUE
                    io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4S21R");
                    // COMPARE_DO_SAFE_VALUE
                    io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0021P");
                    // DO_SAFE_VALUE
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_SAFE_VALUE
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
                    // GET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E4P21R");
                    // COMPARE_DO_POWER
                    io.offlineTitleList.Add("COMPARE_DO_POWER");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0021P");
                    // DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // The group leaves the switch with 13 entries.
                    break;
                // 87054, 87055 and 87063 use 87041's titles with a string set of their own. The
                // compare entries match the 87037 group's length, while the value and EEP entries
                // match the 87064 group's. Merging this body into either neighbour would change
                // some stored strings.
                case "87054":
                case "87055":
                case "87063":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // READ_DO_SAFE_VALUE
                    io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4S21R");
                    // COMPARE_DO_SAFE_VALUE
                    io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0021P");
                    // DO_SAFE_VALUE
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_SAFE_VALUE
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
                    // GET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E4P21R");
                    // COMPARE_DO_POWER
                    io.offlineTitleList.Add("COMPARE_DO_POWER");
                    io.offlineCmdList.Add("4000003EF");
                    // SET_DO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0021P");
                    // DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("40003EF");
                    // SET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // The group leaves the switch with 13 entries.
                    break;
                // 87211 gets 14 entries: 87041's layout with the shortest strings of the four
                // digital output groups, plus GPS_MODE inserted at index 11 before the watchdog
                // pair, which moves to indexes 12 and 13.
                case "87211":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // READ_DO_SAFE_VALUE
                    io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4S21R");
                    // COMPARE_DO_SAFE_VALUE
                    io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("4003EF");
                    // SET_DO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S021P");
                    // DO_SAFE_VALUE
                    io.offlineTitleList.Add("DO_SAFE_VALUE");
                    io.offlineCmdList.Add("4003EF");
                    // SET_DO_SAFE_VALUE
                    io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5S21F");
                    // GET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E4P21R");
                    // COMPARE_DO_POWER
                    io.offlineTitleList.Add("COMPARE_DO_POWER");
                    io.offlineCmdList.Add("4003EF");
                    // SET_DO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P021P");
                    // DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("4003EF");
                    // SET_DO_POWER_ON_VALUE
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    // GPS_MODE
                    io.offlineTitleList.Add("GPS_MODE");
                    // GPS_MODE is used only by 87211.
                    io.offlineCmdList.Add("7EM021F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87211 leaves the switch with 14 entries.
                    break;
                // 87089 gets 3 entries: config plus two entries whose strings appear in no other
                // case.
                case "87089":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501400A0021F");
                    // VW_FREQUENCY_INDEX
                    io.offlineTitleList.Add("VW_FREQUENCY_INDEX");
                    io.offlineCmdList.Add("24VS021F");
                    // VW_TRIGGER_TIME
                    io.offlineTitleList.Add("VW_TRIGGER_TIME");
                    io.offlineCmdList.Add("24G0021F");
                    // 87089 leaves the switch with 3 entries.
                    break;
                // 87022 and 87026 share a 21-entry table for two output channels. It holds config,
                // then nine entries per channel (slew, four safe-value entries without an EEP
                // step, four power-on entries), then the watchdog pair. CH0 takes indexes 1 to 9
                // and CH1 takes 10 to 18.
                case "87022":
                case "87026":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // This MODULE_CONFIG string is also used by 87028C, 87028V, 87028V2 and
                    // 87024C.
                    io.offlineCmdList.Add("25013F0A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24900021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    // Both channels' compare entries store the same string, while the AO_FOR
                    // entries differ by the channel digit. Only the title and index show which
                    // channel a compare entry belongs to.
                    io.offlineCmdList.Add("2300.0003EF");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("23000.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    // This power-on read string starts differently from the form 87028C uses. It
                    // matches the 87024, 87028U, 87024U and 87026P cases.
                    io.offlineCmdList.Add("247021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("2300.0003EF");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("23000.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    // CH1's block repeats CH0's nine titles in the same order, at indexes 10 to
                    // 18, with the channel digit changed where the strings contain one.
                    io.offlineCmdList.Add("24910021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("2300.0003EF");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("23100.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("2300.0003EF");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("23100.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87022 and 87026 leave the switch with 21 entries; the watchdog entries are
                    // at 19 and 20.
                    break;
                // 87024 and 87024D share 43 entries: config, ten per channel for four channels,
                // and the watchdog pair. Compared with 87022 there is no slew entry, and each
                // channel gains EEP entries for the safe and power-on values.
                case "87024":
                case "87024D":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501330A0021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    // Compare strings have the same text for every channel, here and in each later
                    // analog output case. The channel is identified only by position.
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    // Each channel's block spans indexes 1 + 10n to 10 + 10n, with the EEP entry
                    // third. CH2_AO_SAFE_VALUE_EEP is therefore at 1 + 20 + 2 = 23. The EEP
                    // strings differ between channels only in the digit that follows the S or P.
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    // CH0_SET_AO_POWER closes CH0's block at index 10; CH1's block starts at 11.
                    io.offlineCmdList.Add("244021F");

                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("244321F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87024 and 87024D leave the switch with 43 entries; the watchdog pair is at
                    // 41 and 42.
                    break;
                // 87028C and 87028CD share 91 entries: config, eleven per channel for eight
                // channels, and the watchdog pair. Channel n's block spans indexes 1 + 11n to 11 +
                // 11n, so CH7_SET_AO_POWER is at 88 and the watchdog entries are at 89 and 90.
                case "87028C":
                case "87028CD":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25013F0A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // The slew strings differ from channel to channel only in the channel digit.
                    // 87028V and 87028V2 use this same layout and differ from this case only in
                    // one character of each slew string.
                    io.offlineCmdList.Add("24900021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    // This power-on read string starts differently from the 87022 and 87024 form.
                    // The same form is used by 87028V, 87028V2 and 87024C.
                    io.offlineCmdList.Add("7E7021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    // CH1's slew entry opens its block at index 12, following the 1 + 11n rule.
                    io.offlineCmdList.Add("24910021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24920021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24930021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("244321F");

                    // CH4_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH4_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24940021F");
                    // CH4_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4421R");
                    // CH4_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S4+00.00021P");
                    // CH4_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH4_AO_FOR_SAFE");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_SAFE
                    io.offlineTitleList.Add("CH4_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5421F");
                    // CH4_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7421R");
                    // CH4_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P4+00.00021P");
                    // CH4_AO_FOR_POWER
                    io.offlineTitleList.Add("CH4_AO_FOR_POWER");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_POWER
                    io.offlineTitleList.Add("CH4_SET_AO_POWER");
                    io.offlineCmdList.Add("244421F");

                    // CH5_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH5_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24950021F");
                    // CH5_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4521R");
                    // CH5_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S5+00.00021P");
                    // CH5_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH5_AO_FOR_SAFE");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_SAFE
                    io.offlineTitleList.Add("CH5_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5521F");
                    // CH5_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7521R");
                    // CH5_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P5+00.00021P");
                    // CH5_AO_FOR_POWER
                    io.offlineTitleList.Add("CH5_AO_FOR_POWER");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_POWER
                    io.offlineTitleList.Add("CH5_SET_AO_POWER");
                    io.offlineCmdList.Add("244521F");

                    // CH6_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH6_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24960021F");
                    // CH6_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4621R");
                    // CH6_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S6+00.00021P");
                    // CH6_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH6_AO_FOR_SAFE");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_SAFE
                    io.offlineTitleList.Add("CH6_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5621F");
                    // CH6_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7621R");
                    // CH6_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P6+00.00021P");
                    // CH6_AO_FOR_POWER
                    io.offlineTitleList.Add("CH6_AO_FOR_POWER");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_POWER
                    io.offlineTitleList.Add("CH6_SET_AO_POWER");
                    io.offlineCmdList.Add("244621F");

                    // CH7_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH7_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24970021F");
                    // CH7_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4721R");
                    // CH7_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S7+00.00021P");
                    // CH7_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH7_AO_FOR_SAFE");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_SAFE
                    io.offlineTitleList.Add("CH7_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5721F");
                    // CH7_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7721R");
                    // CH7_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P7+00.00021P");
                    // CH7_AO_FOR_POWER
                    io.offlineTitleList.Add("CH7_AO_FOR_POWER");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_POWER
                    io.offlineTitleList.Add("CH7_SET_AO_POWER");
                    // CH7_SET_AO_POWER is index 88, the last per-channel entry.
                    io.offlineCmdList.Add("244721F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87028C and 87028CD leave the switch with 91 entries.
                    break;
                // 87028V matches 87028C entry for entry except for the eight slew strings, which
                // differ in one character. Because the bodies are separate, those strings can be
                // changed independently.
                case "87028V":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25013F0A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // This slew string differs from 87028C's CH0 slew string in one character; the
                    // same is true for each later channel.
                    io.offlineCmdList.Add("24902021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24912021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24922021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24932021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("244321F");

                    // CH4_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH4_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24942021F");
                    // CH4_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4421R");
                    // CH4_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S4+00.00021P");
                    // CH4_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH4_AO_FOR_SAFE");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_SAFE
                    io.offlineTitleList.Add("CH4_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5421F");
                    // CH4_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7421R");
                    // CH4_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P4+00.00021P");
                    // CH4_AO_FOR_POWER
                    io.offlineTitleList.Add("CH4_AO_FOR_POWER");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_POWER
                    io.offlineTitleList.Add("CH4_SET_AO_POWER");
                    io.offlineCmdList.Add("244421F");

                    // CH5_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH5_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24952021F");
                    // CH5_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4521R");
                    // CH5_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S5+00.00021P");
                    // CH5_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH5_AO_FOR_SAFE");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_SAFE
                    io.offlineTitleList.Add("CH5_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5521F");
                    // CH5_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7521R");
                    // CH5_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P5+00.00021P");
                    // CH5_AO_FOR_POWER
                    io.offlineTitleList.Add("CH5_AO_FOR_POWER");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_POWER
                    io.offlineTitleList.Add("CH5_SET_AO_POWER");
                    io.offlineCmdList.Add("244521F");

                    // CH6_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH6_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24962021F");
                    // CH6_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4621R");
                    // CH6_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S6+00.00021P");
                    // CH6_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH6_AO_FOR_SAFE");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_SAFE
                    io.offlineTitleList.Add("CH6_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5621F");
                    // CH6_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7621R");
                    // CH6_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P6+00.00021P");
                    // CH6_AO_FOR_POWER
                    io.offlineTitleList.Add("CH6_AO_FOR_POWER");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_POWER
                    io.offlineTitleList.Add("CH6_SET_AO_POWER");
                    io.offlineCmdList.Add("244621F");

                    // CH7_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH7_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24972021F");
                    // CH7_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4721R");
                    // CH7_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S7+00.00021P");
                    // CH7_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH7_AO_FOR_SAFE");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_SAFE
                    io.offlineTitleList.Add("CH7_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5721F");
                    // CH7_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7721R");
                    // CH7_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P7+00.00021P");
                    // CH7_AO_FOR_POWER
                    io.offlineTitleList.Add("CH7_AO_FOR_POWER");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_POWER
                    io.offlineTitleList.Add("CH7_SET_AO_POWER");
                    io.offlineCmdList.Add("244721F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87028V leaves the switch with 91 entries.
                    break;
                // 87028V2 again uses the 87028C layout, 91 entries, with its own slew strings.
                case "87028V2":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25013F0A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // The only difference from 87028C and 87028V is a single character in each
                    // slew string.
                    io.offlineCmdList.Add("24906021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24916021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24926021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24936021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("244321F");

                    // CH4_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH4_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24946021F");
                    // CH4_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4421R");
                    // CH4_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S4+00.00021P");
                    // CH4_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH4_AO_FOR_SAFE");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_SAFE
                    io.offlineTitleList.Add("CH4_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5421F");
                    // CH4_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7421R");
                    // CH4_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P4+00.00021P");
                    // CH4_AO_FOR_POWER
                    io.offlineTitleList.Add("CH4_AO_FOR_POWER");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_POWER
                    io.offlineTitleList.Add("CH4_SET_AO_POWER");
                    io.offlineCmdList.Add("244421F");

                    // CH5_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH5_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24956021F");
                    // CH5_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4521R");
                    // CH5_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S5+00.00021P");
                    // CH5_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH5_AO_FOR_SAFE");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_SAFE
                    io.offlineTitleList.Add("CH5_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5521F");
                    // CH5_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7521R");
                    // CH5_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P5+00.00021P");
                    // CH5_AO_FOR_POWER
                    io.offlineTitleList.Add("CH5_AO_FOR_POWER");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_POWER
                    io.offlineTitleList.Add("CH5_SET_AO_POWER");
                    io.offlineCmdList.Add("244521F");

                    // CH6_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH6_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24966021F");
                    // CH6_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4621R");
                    // CH6_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S6+00.00021P");
                    // CH6_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH6_AO_FOR_SAFE");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_SAFE
                    io.offlineTitleList.Add("CH6_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5621F");
                    // CH6_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7621R");
                    // CH6_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P6+00.00021P");
                    // CH6_AO_FOR_POWER
                    io.offlineTitleList.Add("CH6_AO_FOR_POWER");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_POWER
                    io.offlineTitleList.Add("CH6_SET_AO_POWER");
                    io.offlineCmdList.Add("244621F");

                    // CH7_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH7_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24976021F");
                    // CH7_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4721R");
                    // CH7_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S7+00.00021P");
                    // CH7_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH7_AO_FOR_SAFE");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_SAFE
                    io.offlineTitleList.Add("CH7_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5721F");
                    // CH7_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7721R");
                    // CH7_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P7+00.00021P");
                    // CH7_AO_FOR_POWER
                    io.offlineTitleList.Add("CH7_AO_FOR_POWER");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_POWER
                    io.offlineTitleList.Add("CH7_SET_AO_POWER");
                    io.offlineCmdList.Add("244721F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87028V2 leaves the switch with 91 entries.
                    break;
                // 87028U, 97028 and 97028U share the 91-entry eight-channel layout, but with a
                // different MODULE_CONFIG string, their own slew strings and the 87022-style
                // power-on read strings. One battery entry may be added at the end.
                case "87028U":
                case "97028":
                case "97028U":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    // This MODULE_CONFIG string is the widely shared one, not the one the 87028C
                    // family uses.
                    io.offlineCmdList.Add("2501000A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // The slew strings here are identical to the 87024U group's for CH0 to CH3.
                    io.offlineCmdList.Add("24903021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24913021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24923021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24933021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    io.offlineCmdList.Add("244321F");

                    // CH4_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH4_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24943021F");
                    // CH4_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4421R");
                    // CH4_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S4+00.00021P");
                    // CH4_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH4_AO_FOR_SAFE");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_SAFE
                    io.offlineTitleList.Add("CH4_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5421F");
                    // CH4_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247421R");
                    // CH4_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH4_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH4_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P4+00.00021P");
                    // CH4_AO_FOR_POWER
                    io.offlineTitleList.Add("CH4_AO_FOR_POWER");
                    io.offlineCmdList.Add("234+00.0003EF");
                    // CH4_SET_AO_POWER
                    io.offlineTitleList.Add("CH4_SET_AO_POWER");
                    io.offlineCmdList.Add("244421F");

                    // CH5_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH5_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24953021F");
                    // CH5_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4521R");
                    // CH5_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S5+00.00021P");
                    // CH5_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH5_AO_FOR_SAFE");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_SAFE
                    io.offlineTitleList.Add("CH5_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5521F");
                    // CH5_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247521R");
                    // CH5_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH5_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH5_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P5+00.00021P");
                    // CH5_AO_FOR_POWER
                    io.offlineTitleList.Add("CH5_AO_FOR_POWER");
                    io.offlineCmdList.Add("235+00.0003EF");
                    // CH5_SET_AO_POWER
                    io.offlineTitleList.Add("CH5_SET_AO_POWER");
                    io.offlineCmdList.Add("244521F");

                    // CH6_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH6_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24963021F");
                    // CH6_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4621R");
                    // CH6_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S6+00.00021P");
                    // CH6_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH6_AO_FOR_SAFE");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_SAFE
                    io.offlineTitleList.Add("CH6_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5621F");
                    // CH6_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247621R");
                    // CH6_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH6_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH6_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P6+00.00021P");
                    // CH6_AO_FOR_POWER
                    io.offlineTitleList.Add("CH6_AO_FOR_POWER");
                    io.offlineCmdList.Add("236+00.0003EF");
                    // CH6_SET_AO_POWER
                    io.offlineTitleList.Add("CH6_SET_AO_POWER");
                    io.offlineCmdList.Add("244621F");

                    // CH7_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH7_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24973021F");
                    // CH7_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4721R");
                    // CH7_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S7+00.00021P");
                    // CH7_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH7_AO_FOR_SAFE");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_SAFE
                    io.offlineTitleList.Add("CH7_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5721F");
                    // CH7_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247721R");
                    // CH7_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH7_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH7_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P7+00.00021P");
                    // CH7_AO_FOR_POWER
                    io.offlineTitleList.Add("CH7_AO_FOR_POWER");
                    io.offlineCmdList.Add("237+00.0003EF");
                    // CH7_SET_AO_POWER
                    io.offlineTitleList.Add("CH7_SET_AO_POWER");
                    io.offlineCmdList.Add("244721F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // The watchdog pair sits at indexes 89 and 90, as in 87028C.
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");

                    // Either condition adds the battery entry: the converted firmware value at or
                    // above 41474, or hVersion at or above 41474. Worked example: a firmware value
                    // of 40000 with hVersion 41474 adds it, giving 92 entries with
                    // BATTERY_BACKUP_STATUS at index 91. With both at 41473, the table stays at
                    // 91.
                    if (ToFirmware(io.module.Firmware) >= 41474 ||
                        io.module.hVersion >= 41474)
                    {
                        // BATTERY_BACKUP_STATUS
                        io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                        // This string is the same as the battery entries of 87084 and the 87024U
                        // group.
                        io.offlineCmdList.Add("40BB0021F");
                    }
                    // The group leaves the switch with 91 or 92 entries.
                    break;
                // 87024U, 97024 and 97024U use the first 45 entries of the 87028U layout (config
                // plus CH0 to CH3). Then come the watchdog pair and, unconditionally, battery
                // backup and response delay, for 49 entries in total.
                case "87024U":
                case "97024":
                case "97024U":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24903021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    // CH0's block ends at index 11, following the same eleven-per-channel rule as
                    // the eight-channel cases.
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24913021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24923021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24933021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    // CH3_SET_AO_POWER is index 44, the last per-channel entry.
                    io.offlineCmdList.Add("244321F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // The watchdog pair takes indexes 45 and 46.
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");

                    // BATTERY_BACKUP_STATUS
                    io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                    // Unlike the 87028U group, the battery entry is added here without any
                    // firmware or version check, at index 47.
                    io.offlineCmdList.Add("40BB0021F");

                    // RESPONSE_DELAY_TIME
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // RESPONSE_DELAY_TIME is index 48, the last entry. The same string ends
                    // 87084's table.
                    io.offlineCmdList.Add("7ERD0021W");
                    // The group leaves the switch with 49 entries.
                    break;
                // 87024C is the four-channel form of 87028C. Its config and CH0 to CH3 blocks
                // equal that case's first 45 entries, and the watchdog pair follows, for 47
                // entries in total.
                case "87024C":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25013F0A0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // The slew strings match 87028C's CH0 to CH3 slew strings.
                    io.offlineCmdList.Add("24900021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24910021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    io.offlineCmdList.Add("244121F");

                    // CH2_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24920021F");
                    // CH2_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4221R");
                    // CH2_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S2+00.00021P");
                    // CH2_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_SAFE
                    io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5221F");
                    // CH2_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7221R");
                    // CH2_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH2_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P2+00.00021P");
                    // CH2_AO_FOR_POWER
                    io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                    io.offlineCmdList.Add("232+00.0003EF");
                    // CH2_SET_AO_POWER
                    io.offlineTitleList.Add("CH2_SET_AO_POWER");
                    io.offlineCmdList.Add("244221F");

                    // CH3_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24930021F");
                    // CH3_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4321R");
                    // CH3_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S3+00.00021P");
                    // CH3_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_SAFE
                    io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5321F");
                    // CH3_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("7E7321R");
                    // CH3_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH3_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P3+00.00021P");
                    // CH3_AO_FOR_POWER
                    io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                    io.offlineCmdList.Add("233+00.0003EF");
                    // CH3_SET_AO_POWER
                    io.offlineTitleList.Add("CH3_SET_AO_POWER");
                    // CH3_SET_AO_POWER is index 44; the watchdog pair follows at 45 and 46.
                    io.offlineCmdList.Add("244321F");

                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87024C leaves the switch with 47 entries.
                    break;
                // 87026P gets 47 entries mixing outputs and inputs. It has config and DI_REVERSE,
                // two eleven-entry output blocks (indexes 2 to 23), then enable and six input
                // ranges, six low and six high alarms, a digital output value, the watchdog pair
                // and a counter edge entry.
                case "87026P":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // DI_REVERSE
                    io.offlineTitleList.Add("DI_REVERSE");
                    // DI_REVERSE is index 1 here, before the output blocks; its string matches
                    // 87088's and 87002's DI_REVERSE.
                    io.offlineCmdList.Add("7ED0021F");
                    // CH0_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    // These slew strings are one character longer than in any other case, so they
                    // cannot be copied from the 87022 or 87028 bodies.
                    io.offlineCmdList.Add("249033021F");
                    // CH0_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4021R");
                    // CH0_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S0+00.00021P");
                    // CH0_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_SAFE
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    // CH0_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247021R");
                    // CH0_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH0_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P0+00.00021P");
                    // CH0_AO_FOR_POWER
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("230+00.0003EF");
                    // CH0_SET_AO_POWER
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");

                    // CH1_SET_RANGE_SLEW
                    io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("249133021F");
                    // CH1_READ_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("7E4121R");
                    // CH1_COMPARE_AO_SAFE_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_SAFE_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                    io.offlineCmdList.Add("7E6S1+00.00021P");
                    // CH1_AO_FOR_SAFE
                    io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_SAFE
                    io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5121F");
                    // CH1_READ_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                    io.offlineCmdList.Add("247121R");
                    // CH1_COMPARE_AO_POWER_VALUE
                    io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    // CH1_AO_POWER_ON_VALUE_EEP
                    io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    io.offlineCmdList.Add("7E6P1+00.00021P");
                    // CH1_AO_FOR_POWER
                    io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                    io.offlineCmdList.Add("231+00.0003EF");
                    // CH1_SET_AO_POWER
                    io.offlineTitleList.Add("CH1_SET_AO_POWER");
                    // CH1_SET_AO_POWER is index 23, closing the output blocks.
                    io.offlineCmdList.Add("244121F");

                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // CHANNEL_ENABLE_STATUS comes after the output blocks, at index 24, rather
                    // than at index 1 as in the input-only cases. Its string is used by no other
                    // case.
                    io.offlineCmdList.Add("2453F21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Input ranges CH0 to CH5 take indexes 25 to 30, with the same strings as the
                    // 87019 group's first six ranges.
                    io.offlineCmdList.Add("247C0R0821F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R0821F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R0821F");
                    // CH0_LOW_ALARM
                    io.offlineTitleList.Add("CH0_LOW_ALARM");
                    // Low alarms CH0 to CH5 take indexes 31 to 36 and high alarms take 37 to 42.
                    // The two runs differ in one letter and in the channel digit.
                    io.offlineCmdList.Add("40DLC021F");
                    // CH1_LOW_ALARM
                    io.offlineTitleList.Add("CH1_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC121F");
                    // CH2_LOW_ALARM
                    io.offlineTitleList.Add("CH2_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC221F");
                    // CH3_LOW_ALARM
                    io.offlineTitleList.Add("CH3_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC321F");
                    // CH4_LOW_ALARM
                    io.offlineTitleList.Add("CH4_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC421F");
                    // CH5_LOW_ALARM
                    io.offlineTitleList.Add("CH5_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC521F");
                    // CH0_HIGH_ALARM
                    io.offlineTitleList.Add("CH0_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC021F");
                    // CH1_HIGH_ALARM
                    io.offlineTitleList.Add("CH1_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC121F");
                    // CH2_HIGH_ALARM
                    io.offlineTitleList.Add("CH2_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC221F");
                    // CH3_HIGH_ALARM
                    io.offlineTitleList.Add("CH3_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC321F");
                    // CH4_HIGH_ALARM
                    io.offlineTitleList.Add("CH4_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC421F");
                    // CH5_HIGH_ALARM
                    io.offlineTitleList.Add("CH5_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC521F");
                    // DO_POWER_ON_SAFE_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // DO_POWER_ON_SAFE_VALUE is at 43, and the watchdog entries are at 44 and 45.
                    io.offlineCmdList.Add("7E5000021F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // SET_DI_COUNTER_EDGE
                    io.offlineTitleList.Add("SET_DI_COUNTER_EDGE");
                    // SET_DI_COUNTER_EDGE is the last entry, index 46; its string appears in no
                    // other case.
                    io.offlineCmdList.Add("24E0321F");
                    // 87026P leaves the switch with 47 entries.
                    break;
                // 87005 gets 62 entries: config, enable, eight ranges, eight temperature offsets,
                // eight low and eight high alarms, a digital output value, a temperature format
                // entry, 24 user-defined value entries, and the watchdog pair.
                case "87005":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    io.offlineCmdList.Add("245FF21F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Ranges CH0 to CH7 take indexes 2 to 9, with the same strings 87015T uses.
                    io.offlineCmdList.Add("247C0R6021F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R6021F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R6021F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R6021F");
                    // CH4_INPUT_RANGE
                    io.offlineTitleList.Add("CH4_INPUT_RANGE");
                    io.offlineCmdList.Add("247C4R6021F");
                    // CH5_INPUT_RANGE
                    io.offlineTitleList.Add("CH5_INPUT_RANGE");
                    io.offlineCmdList.Add("247C5R6021F");
                    // CH6_INPUT_RANGE
                    io.offlineTitleList.Add("CH6_INPUT_RANGE");
                    io.offlineCmdList.Add("247C6R6021F");
                    // CH7_INPUT_RANGE
                    io.offlineTitleList.Add("CH7_INPUT_RANGE");
                    io.offlineCmdList.Add("247C7R6021F");
                    // CH0_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    // Temperature offsets take indexes 10 to 17 and use the same strings as the
                    // 87019 group.
                    io.offlineCmdList.Add("40A2C0T0021F");
                    // CH1_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C1T0021F");
                    // CH2_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C2T0021F");
                    // CH3_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C3T0021F");
                    // CH4_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C4T0021F");
                    // CH5_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C5T0021F");
                    // CH6_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C6T0021F");
                    // CH7_TEMPERATURE_OFFSET
                    io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C7T0021F");
                    // CH0_LOW_ALARM
                    io.offlineTitleList.Add("CH0_LOW_ALARM");
                    // Low alarms take indexes 18 to 25 and high alarms 26 to 33. For CH0 to CH5
                    // the strings are the same as in 87026P.
                    io.offlineCmdList.Add("40DLC021F");
                    // CH1_LOW_ALARM
                    io.offlineTitleList.Add("CH1_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC121F");
                    // CH2_LOW_ALARM
                    io.offlineTitleList.Add("CH2_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC221F");
                    // CH3_LOW_ALARM
                    io.offlineTitleList.Add("CH3_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC321F");
                    // CH4_LOW_ALARM
                    io.offlineTitleList.Add("CH4_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC421F");
                    // CH5_LOW_ALARM
                    io.offlineTitleList.Add("CH5_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC521F");
                    // CH6_LOW_ALARM
                    io.offlineTitleList.Add("CH6_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC621F");
                    // CH7_LOW_ALARM
                    io.offlineTitleList.Add("CH7_LOW_ALARM");
                    io.offlineCmdList.Add("40DLC721F");
                    // CH0_HIGH_ALARM
                    io.offlineTitleList.Add("CH0_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC021F");
                    // CH1_HIGH_ALARM
                    io.offlineTitleList.Add("CH1_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC121F");
                    // CH2_HIGH_ALARM
                    io.offlineTitleList.Add("CH2_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC221F");
                    // CH3_HIGH_ALARM
                    io.offlineTitleList.Add("CH3_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC321F");
                    // CH4_HIGH_ALARM
                    io.offlineTitleList.Add("CH4_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC421F");
                    // CH5_HIGH_ALARM
                    io.offlineTitleList.Add("CH5_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC521F");
                    // CH6_HIGH_ALARM
                    io.offlineTitleList.Add("CH6_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC621F");
                    // CH7_HIGH_ALARM
                    io.offlineTitleList.Add("CH7_HIGH_ALARM");
                    io.offlineCmdList.Add("40DHC721F");
                    // DO_POWER_ON_SAFE_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // DO_POWER_ON_SAFE_VALUE is at 34 and TEMPERATURE_FORMAT at 35.
                    io.offlineCmdList.Add("7E5000021F");
                    // TEMPERATURE_FORMAT
                    io.offlineTitleList.Add("TEMPERATURE_FORMAT");
                    io.offlineCmdList.Add("7EDC21F");
                    // T70_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_A");
                    // The 24 user-defined entries run from T70 to T77, three per number in the
                    // order A, B, C, at indexes 36 to 59. Across numbers only the T-number changes
                    // in the strings, so T7k's B entry is at 36 + 3k + 1; for example, T74's B is
                    // at 49.
                    io.offlineCmdList.Add("40SAT70C3A86F00B21F");
                    // T70_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT70C397AB12C21F");
                    // T70_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT70C3428615B21F");
                    // T71_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT71C3A86F00B21F");
                    // T71_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT71C397AB12C21F");
                    // T71_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT71C3428615B21F");
                    // T72_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT72C3A86F00B21F");
                    // T72_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT72C397AB12C21F");
                    // T72_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT72C3428615B21F");
                    // T73_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT73C3A86F00B21F");
                    // T73_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT73C397AB12C21F");
                    // T73_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT73C3428615B21F");
                    // T74_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT74C3A86F00B21F");
                    // T74_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT74C397AB12C21F");
                    // T74_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT74C3428615B21F");
                    // T75_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT75C3A86F00B21F");
                    // T75_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT75C397AB12C21F");
                    // T75_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT75C3428615B21F");
                    // T76_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT76C3A86F00B21F");
                    // T76_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT76C397AB12C21F");
                    // T76_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_C");
                    io.offlineCmdList.Add("40SCT76C3428615B21F");
                    // T77_USER_DEFINE_VALUE_A
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_A");
                    io.offlineCmdList.Add("40SAT77C3A86F00B21F");
                    // T77_USER_DEFINE_VALUE_B
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_B");
                    io.offlineCmdList.Add("40SBT77C397AB12C21F");
                    // T77_USER_DEFINE_VALUE_C
                    io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_C");
                    // T77's C entry is index 59, the last user-defined entry.
                    io.offlineCmdList.Add("40SCT77C3428615B21F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87005 leaves the switch with 62 entries.
                    break;
                // 87002 builds 22 entries: config, enable and DI_REVERSE, four input ranges, four
                // alarm modes, four low and four high alarm limits, a digital output value and the
                // watchdog pair.
                case "87002":
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("2501000A0021F");
                    // CHANNEL_ENABLE_STATUS
                    io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                    // Its enable string matches 87013's, not the common eight-channel one.
                    io.offlineCmdList.Add("2450F21F");
                    // DI_REVERSE
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");
                    // CH0_INPUT_RANGE
                    io.offlineTitleList.Add("CH0_INPUT_RANGE");
                    // Ranges CH0 to CH3 take indexes 3 to 6.
                    io.offlineCmdList.Add("247C0R0821F");
                    // CH1_INPUT_RANGE
                    io.offlineTitleList.Add("CH1_INPUT_RANGE");
                    io.offlineCmdList.Add("247C1R0821F");
                    // CH2_INPUT_RANGE
                    io.offlineTitleList.Add("CH2_INPUT_RANGE");
                    io.offlineCmdList.Add("247C2R0821F");
                    // CH3_INPUT_RANGE
                    io.offlineTitleList.Add("CH3_INPUT_RANGE");
                    io.offlineCmdList.Add("247C3R0821F");
                    // CH0_ALARM_MODE
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    // For this ID the alarm modes CH0 to CH3 end up at indexes 7 to 10.
                    io.offlineCmdList.Add("40DAC021F");
                    // CH1_ALARM_MODE
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    if (io.module.ID == "87002")
                    {
                        // CH2_ALARM_MODE
                        io.offlineTitleList.Add("CH2_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC221F");
                        // CH3_ALARM_MODE
                        io.offlineTitleList.Add("CH3_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC321F");
                    }

                    // CH0_LOW_ALARM_LIMIT
                    io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                    // Low alarm limits for all four channels follow at indexes 11 to 14. The limit
                    // text is literal, with the sign and decimal point written into the string.
                    io.offlineCmdList.Add("40LO-10.000C021F");
                    // CH1_LOW_ALARM_LIMIT
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-10.000C121F");
                    // CH2_LOW_ALARM_LIMIT
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-10.000C221F");
                    // CH3_LOW_ALARM_LIMIT
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-10.000C321F");
                    // CH0_HIGH_ALARM_LIMIT
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    // High limits CH0 to CH3 end up at indexes 15 to 18 for this ID.
                    io.offlineCmdList.Add("40HI+10.000C021F");
                    // CH1_HIGH_ALARM_LIMIT
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10.000C121F");
                    if (io.module.ID == "87002" || io.module.ID == "7002")
                    {
                        // CH2_HIGH_ALARM_LIMIT
                        io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C221F");
                        // CH3_HIGH_ALARM_LIMIT
                        io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C321F");
                    }
                    // DO_POWER_ON_SAFE_VALUE
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // DO_POWER_ON_SAFE_VALUE is at 19 and the watchdog pair at 20 and 21.
                    io.offlineCmdList.Add("7E5000021F");
                    // SET_WDT_STATUS_TIMER
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FF21F");
                    // CLEAR_WDT_FLAG
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    // 87002 leaves the switch with 22 entries.
                    break;
                // Any ID not listed above, including a null ID, lands here. The four lists created
                // above stay empty, cmdDescList is left as it was, the initialisation below is
                // skipped, and the method returns false.
                default:
                    io.hasOfflineCmdList = false;
                    break;
            }

            // Initial the status
            if (io.hasOfflineCmdList)
            {
                // cmdDescList is cleared rather than replaced, so it must already exist when this
                // line runs. Clearing it first keeps a reload from appending to the previous
                // table's descriptions. It is cleared only when a table was found.
                io.cmdDescList.Clear();
                // The loop uses only the number of commands, not their text, to size the other
                // lists. Afterwards cmdDescList, offlineRecList, offlineCmdStatus, offlineCmdList
                // and offlineTitleList all hold the same count. Worked example: 87089 yields 3
                // commands, so each list ends with 3 entries.
                foreach (string cmd in io.offlineCmdList)
                {
                    // Descriptions start as empty strings, one per command, at the same index as
                    // the command they belong to.
                    io.cmdDescList.Add("");
                    // offlineRecList was created empty at the top of the method, so without any
                    // clearing it ends with exactly one empty response slot per command.
                    io.offlineRecList.Add("");
                    // Every command starts with status -1, and nothing in this method sets any
                    // other value. For an 87016 module the list ends as 23 entries of -1.
                    io.offlineCmdStatus.Add(-1);
                }
            }

            // The method returns the same flag it stored on io, so io.hasOfflineCmdList and the
            // result always agree. On the default path both are false and every list this method
            // created is empty.
            return io.hasOfflineCmdList;
        }
    }
}
