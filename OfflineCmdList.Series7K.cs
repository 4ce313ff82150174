/*
 * Builds, for one module, an ordered table of configuration commands for offline use. A switch on
 * the exact module ID string picks a fixed run of title and command-string pairs. Inside some
 * cases, entries are added, dropped or swapped depending on the firmware value, hVersion, TT,
 * aiCh, diCh or supportedProtocol. Titles go to offlineTitleList and commands to offlineCmdList in
 * lockstep, so equal indexes describe one entry. For a matched ID, cmdDescList, offlineRecList and
 * offlineCmdStatus are then padded to the same length, giving five parallel lists. An unmatched ID
 * leaves the lists empty and the method returns false.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class OfflineCmdList
    {
        /// <summary>
        /// Rebuilds io's offline command lists from nothing and returns whether the ID has a case
        /// here. The return value is io.hasOfflineCmdList: every matching case sets it to true, and
        /// the default case sets it to false. Matching is exact and case-sensitive, so an ID
        /// spelled any other way falls to default. io.module must be set before the call. For a
        /// matched ID, io.cmdDescList must also already exist, because it is cleared rather than
        /// replaced. Firmware thresholds compare the integer that DCONDatabase.ToFirmware returns
        /// for io.module.Firmware. Because io is passed by ref, all assignments land on the
        /// caller's variable.
        /// </summary>
        public static bool Load_7K_OfflineCmd(ref CIO io, bool needNotify)
        {
            // Reset first so the flag cannot carry over from an earlier call for another module.
            // Each matching case sets it back to true before adding anything.
            io.hasOfflineCmdList = false;
            // New lists are created instead of clearing the old ones. Any reference still held to
            // the previous lists keeps the old contents, while io now points at empty ones. This
            // list and offlineRecList stay empty until the padding loop at the end gives them one
            // slot per command.
            io.offlineCmdStatus = new List<int>();
            io.offlineRecList = new List<string>();
            // This list and the title list below are filled in pairs. Every title Add is followed
            // at once by its command Add, so index i in one always belongs to index i in the
            // other. Adding to one list without the other would shift every later pair out of
            // step.
            io.offlineCmdList = new List<string>();
            io.offlineTitleList = new List<string>();

            // Several IDs share one case through stacked labels. Checks inside a case can then
            // tell those IDs apart, or test firmware and other module fields, to extend or vary
            // the list.
            switch (io.module.ID)
            {
                // Four counter IDs share one list. io.TT picks the MODULE_CONFIG string and
                // decides whether the long counter block further down is added.
                case "7080":
                case "7080D":
                case "7080B":
                case "7080BD":
                    {
                        io.hasOfflineCmdList = true;
                        // When TT equals 0x51, the list ends up with just four entries:
                        // MODULE_CONFIG, INPUT_MODE and the two trigger levels. Any other TT value
                        // gives the other MODULE_CONFIG string plus the eighteen entries of the
                        // block below, 22 entries in all.
                        if (io.TT == 0x51)
                        {
                            // MODULE_CONFIG is the first entry in every matched case, so index 0
                            // of both lists holds it whenever the method returns true. Here the
                            // two branches differ only in its command string.
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("2501510A0021F");
                        }
                        else
                        {
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("2501500A0021F");
                        }

                        // These three entries are added for every TT value. They always sit at
                        // indexes 1 to 3, between MODULE_CONFIG and the TT-dependent block.
                        io.offlineTitleList.Add("INPUT_MODE");
                        io.offlineCmdList.Add("24B021F");
                        io.offlineTitleList.Add("LOW_TRIGGER_LEVEL");
                        io.offlineCmdList.Add("241L0821F");
                        io.offlineTitleList.Add("HIGH_TRIGGER_LEVEL");
                        io.offlineCmdList.Add("241H2421F");
                        // This is the inverse of the TT test above. Both tests must change
                        // together: TT 0x51 gets the first MODULE_CONFIG string and none of this
                        // block, and every other value gets the second string and all of it.
                        if (io.TT != 0x51)
                        {
                            // FILTER_STATUS here uses a different command string from the
                            // FILTER_STATUS entry in the 7084 case. The command is chosen per
                            // case, not per title.
                            io.offlineTitleList.Add("FILTER_STATUS");
                            io.offlineCmdList.Add("244121F");
                            io.offlineTitleList.Add("LOW_LEVEL_MIN_WIDTH");
                            io.offlineCmdList.Add("240L0000221F");
                            io.offlineTitleList.Add("HIGH_LEVEL_MAX_WIDTH");
                            io.offlineCmdList.Add("240H0000221F");
                            // From here on, CH0 and CH1 entries come in pairs. Their command
                            // strings differ only in the fourth character, 0 or 1, matching the
                            // channel in the title.
                            io.offlineTitleList.Add("CH0_MAX_COUNTER");
                            io.offlineCmdList.Add("2430FFFFFFFF21F");
                            io.offlineTitleList.Add("CH1_MAX_COUNTER");
                            io.offlineCmdList.Add("2431FFFFFFFF21F");
                            io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                            // These preset strings for CH0 and CH1 are the same text used in the
                            // 7083, 7084 and 7088 cases. Changing one case's copy does not change
                            // the others.
                            io.offlineCmdList.Add("40P00000000021F");
                            io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                            io.offlineCmdList.Add("40P10000000021F");
                            io.offlineTitleList.Add("CH0_COUNT_STATUS");
                            io.offlineCmdList.Add("2450121F");
                            io.offlineTitleList.Add("CH1_COUNT_STATUS");
                            io.offlineCmdList.Add("2451121F");
                            // The reset entries are the shortest per-channel commands in this
                            // block. They also match the CH0 and CH1 reset strings of the 7084 and
                            // 7088 cases.
                            io.offlineTitleList.Add("CH0_RESET_COUNTER");
                            io.offlineCmdList.Add("246021F");
                            io.offlineTitleList.Add("CH1_RESET_COUNTER");
                            io.offlineCmdList.Add("246121F");
                            io.offlineTitleList.Add("GATE_MODE");
                            io.offlineCmdList.Add("24A221F");
                            // The CF entries close the list. CH0 and CH1 alarm values differ in
                            // the letter after 40 rather than in a channel digit, while the two
                            // alarm-status entries differ only in their last character before 21F.
                            io.offlineTitleList.Add("CF_ALARM_MODE");
                            io.offlineCmdList.Add("7EA021F");
                            io.offlineTitleList.Add("CF_DO_OUTPUT");
                            io.offlineCmdList.Add("40DO0021F");
                            io.offlineTitleList.Add("CH0_CF_ALARM_VALUE");
                            io.offlineCmdList.Add("40PAFFFFFFFF21F");
                            io.offlineTitleList.Add("CH1_CF_ALARM_VALUE");
                            io.offlineCmdList.Add("40SAFFFFFFFF21F");
                            io.offlineTitleList.Add("CH0_CF_ALARM_STATUS");
                            io.offlineCmdList.Add("40DA021F");
                            io.offlineTitleList.Add("CH1_CF_ALARM_STATUS");
                            io.offlineCmdList.Add("40DA121F");
                        }
                        break;
                    }

                // There is no inner test in this case, so all four IDs get the same seven entries
                // in the same order: MODULE_CONFIG, three presets, then three encoder modes.
                case "7083":
                case "7083D":
                case "7083B":
                case "7083BD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501500A0021F");
                        // The preset entries for three channels differ only in the fourth
                        // character, 0 to 2. All presets come before any encoder-mode entry, so
                        // the list is grouped by kind, not by channel.
                        io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P00000000021F");
                        io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P10000000021F");
                        io.offlineTitleList.Add("CH2_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P20000000021F");
                        // In the encoder-mode entries, the channel digit is also the fourth
                        // character of the command. CH2 ends up at index 6, the last entry.
                        io.offlineTitleList.Add("CH0_ENCODER_MODE");
                        io.offlineCmdList.Add("24D0021F");
                        io.offlineTitleList.Add("CH1_ENCODER_MODE");
                        io.offlineCmdList.Add("24D1021F");
                        io.offlineTitleList.Add("CH2_ENCODER_MODE");
                        io.offlineCmdList.Add("24D2021F");
                        break;
                    }
                // Only the exact ID 7084 reaches this case. It adds 49 entries with no condition
                // at all: MODULE_CONFIG, eight ranges, two module-wide entries, eight filter
                // times, three frequency settings, eight max counters, eight presets, one
                // count-status entry, eight resets, battery status and RESPONSE_DELAY_TIME.
                case "7084":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501500A0021F");
                        // The eight range commands differ only in the character after C, which
                        // steps from 0 to 7 with the channel number in the title. The range value
                        // part is the same for every channel.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R5021F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R5021F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R5021F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R5021F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R5021F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R5021F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R5021F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R5021F");
                        // MODULE_XOR and FILTER_STATUS are module-wide entries placed between the
                        // range block and the low-pass block. Their indexes, 9 and 10, follow from
                        // the eight range entries before them.
                        io.offlineTitleList.Add("MODULE_XOR");
                        io.offlineCmdList.Add("24X0021F");
                        io.offlineTitleList.Add("FILTER_STATUS");
                        io.offlineCmdList.Add("2440021F");
                        // In the low-pass filter-time commands, the fourth character carries the
                        // channel, 0 through 7. The rest of each string is shared.
                        io.offlineTitleList.Add("CH0_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24000000121F");
                        io.offlineTitleList.Add("CH1_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24010000121F");
                        io.offlineTitleList.Add("CH2_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24020000121F");
                        io.offlineTitleList.Add("CH3_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24030000121F");
                        io.offlineTitleList.Add("CH4_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24040000121F");
                        io.offlineTitleList.Add("CH5_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24050000121F");
                        io.offlineTitleList.Add("CH6_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24060000121F");
                        io.offlineTitleList.Add("CH7_LOWPASS_FILTERTIME");
                        io.offlineCmdList.Add("24070000121F");
                        // The frequency mode, timeout and stop-on-overflow entries sit between the
                        // filter block and the max-counter block. Their place in the list fixes
                        // their index in all five parallel lists.
                        io.offlineTitleList.Add("MODULE_FREQMODE");
                        io.offlineCmdList.Add("40FH0021F");
                        io.offlineTitleList.Add("MODULE_FREQTIMEOUT");
                        io.offlineCmdList.Add("40FT0A21F");
                        io.offlineTitleList.Add("MODULE_STOPONOVERFLOW");
                        io.offlineCmdList.Add("40SCFF21F");
                        // The max-counter commands for CH0 to CH7 differ only in the fourth
                        // character. The CH0 and CH1 strings are the same as in the 7080 case.
                        io.offlineTitleList.Add("CH0_MAX_COUNTER");
                        io.offlineCmdList.Add("2430FFFFFFFF21F");
                        io.offlineTitleList.Add("CH1_MAX_COUNTER");
                        io.offlineCmdList.Add("2431FFFFFFFF21F");
                        io.offlineTitleList.Add("CH2_MAX_COUNTER");
                        io.offlineCmdList.Add("2432FFFFFFFF21F");
                        io.offlineTitleList.Add("CH3_MAX_COUNTER");
                        io.offlineCmdList.Add("2433FFFFFFFF21F");
                        io.offlineTitleList.Add("CH4_MAX_COUNTER");
                        io.offlineCmdList.Add("2434FFFFFFFF21F");
                        io.offlineTitleList.Add("CH5_MAX_COUNTER");
                        io.offlineCmdList.Add("2435FFFFFFFF21F");
                        io.offlineTitleList.Add("CH6_MAX_COUNTER");
                        io.offlineCmdList.Add("2436FFFFFFFF21F");
                        io.offlineTitleList.Add("CH7_MAX_COUNTER");
                        io.offlineCmdList.Add("2437FFFFFFFF21F");
                        // The preset block covers all eight channels. Each command differs only in
                        // the fourth character, the digit after P.
                        io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P00000000021F");
                        io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P10000000021F");
                        io.offlineTitleList.Add("CH2_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P20000000021F");
                        io.offlineTitleList.Add("CH3_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P30000000021F");
                        io.offlineTitleList.Add("CH4_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P40000000021F");
                        io.offlineTitleList.Add("CH5_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P50000000021F");
                        io.offlineTitleList.Add("CH6_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P60000000021F");
                        io.offlineTitleList.Add("CH7_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P70000000021F");
                        // This is a single module-wide entry between the preset and reset blocks.
                        // Its command text is the same one titled CHANNEL_ENABLE_STATUS in the
                        // 7088 and 7017 families, so only the title differs.
                        io.offlineTitleList.Add("ENABLE_COUNTSTATUS");
                        io.offlineCmdList.Add("245FF21F");
                        // The reset entries for eight channels differ only in the fourth
                        // character. They come after ENABLE_COUNTSTATUS, at indexes 39 to 46.
                        io.offlineTitleList.Add("CH0_RESET_COUNTER");
                        io.offlineCmdList.Add("246021F");
                        io.offlineTitleList.Add("CH1_RESET_COUNTER");
                        io.offlineCmdList.Add("246121F");
                        io.offlineTitleList.Add("CH2_RESET_COUNTER");
                        io.offlineCmdList.Add("246221F");
                        io.offlineTitleList.Add("CH3_RESET_COUNTER");
                        io.offlineCmdList.Add("246321F");
                        io.offlineTitleList.Add("CH4_RESET_COUNTER");
                        io.offlineCmdList.Add("246421F");
                        io.offlineTitleList.Add("CH5_RESET_COUNTER");
                        io.offlineCmdList.Add("246521F");
                        io.offlineTitleList.Add("CH6_RESET_COUNTER");
                        io.offlineCmdList.Add("246621F");
                        io.offlineTitleList.Add("CH7_RESET_COUNTER");
                        io.offlineCmdList.Add("246721F");
                        // Battery status and the delay entry close the list. Unlike the 7017, 7018
                        // and 7019 families, 7084 gets RESPONSE_DELAY_TIME with no firmware check.
                        io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                        io.offlineCmdList.Add("40BB0021F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }


                // This eight-channel list has counter and PWM blocks and no conditions, 79 entries
                // in all. Entries are grouped by kind, not by channel: all max counters, then all
                // presets, resets and each PWM setting across CH0 to CH7. One channel's settings
                // are therefore spread through the whole list.
                case "7088":
                case "7088D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501500A0021F");
                        // CHANNEL_ENABLE_STATUS and DI_REVERSE are module-wide and come right
                        // after MODULE_CONFIG, at indexes 1 and 2, before any per-channel entry.
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        io.offlineTitleList.Add("DI_REVERSE");
                        io.offlineCmdList.Add("7ED0021F");

                        // The max-counter, preset and reset strings are the same text as in the
                        // 7084 case. Here, though, no ENABLE_COUNTSTATUS entry sits between the
                        // presets and the resets.
                        io.offlineTitleList.Add("CH0_MAX_COUNTER");
                        io.offlineCmdList.Add("2430FFFFFFFF21F");
                        io.offlineTitleList.Add("CH1_MAX_COUNTER");
                        io.offlineCmdList.Add("2431FFFFFFFF21F");
                        io.offlineTitleList.Add("CH2_MAX_COUNTER");
                        io.offlineCmdList.Add("2432FFFFFFFF21F");
                        io.offlineTitleList.Add("CH3_MAX_COUNTER");
                        io.offlineCmdList.Add("2433FFFFFFFF21F");
                        io.offlineTitleList.Add("CH4_MAX_COUNTER");
                        io.offlineCmdList.Add("2434FFFFFFFF21F");
                        io.offlineTitleList.Add("CH5_MAX_COUNTER");
                        io.offlineCmdList.Add("2435FFFFFFFF21F");
                        io.offlineTitleList.Add("CH6_MAX_COUNTER");
                        io.offlineCmdList.Add("2436FFFFFFFF21F");
                        io.offlineTitleList.Add("CH7_MAX_COUNTER");
                        io.offlineCmdList.Add("2437FFFFFFFF21F");
                        io.offlineTitleList.Add("CH0_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P00000000021F");
                        io.offlineTitleList.Add("CH1_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P10000000021F");
                        io.offlineTitleList.Add("CH2_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P20000000021F");
                        io.offlineTitleList.Add("CH3_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P30000000021F");
                        io.offlineTitleList.Add("CH4_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P40000000021F");
                        io.offlineTitleList.Add("CH5_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P50000000021F");
                        io.offlineTitleList.Add("CH6_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P60000000021F");
                        io.offlineTitleList.Add("CH7_PRESET_COUNTER");
                        io.offlineCmdList.Add("40P70000000021F");

                        io.offlineTitleList.Add("CH0_RESET_COUNTER");
                        io.offlineCmdList.Add("246021F");
                        io.offlineTitleList.Add("CH1_RESET_COUNTER");
                        io.offlineCmdList.Add("246121F");
                        io.offlineTitleList.Add("CH2_RESET_COUNTER");
                        io.offlineCmdList.Add("246221F");
                        io.offlineTitleList.Add("CH3_RESET_COUNTER");
                        io.offlineCmdList.Add("246321F");
                        io.offlineTitleList.Add("CH4_RESET_COUNTER");
                        io.offlineCmdList.Add("246421F");
                        io.offlineTitleList.Add("CH5_RESET_COUNTER");
                        io.offlineCmdList.Add("246521F");
                        io.offlineTitleList.Add("CH6_RESET_COUNTER");
                        io.offlineCmdList.Add("246621F");
                        io.offlineTitleList.Add("CH7_RESET_COUNTER");
                        io.offlineCmdList.Add("246721F");

                        // The PWM blocks follow the counter blocks. Within each block, the eight
                        // commands differ only in the fourth character, the channel digit that
                        // also appears in the title.
                        io.offlineTitleList.Add("CH0_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C0F00100021F");
                        io.offlineTitleList.Add("CH1_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C1F00100021F");
                        io.offlineTitleList.Add("CH2_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C2F00100021F");
                        io.offlineTitleList.Add("CH3_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C3F00100021F");
                        io.offlineTitleList.Add("CH4_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C4F00100021F");
                        io.offlineTitleList.Add("CH5_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C5F00100021F");
                        io.offlineTitleList.Add("CH6_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C6F00100021F");
                        io.offlineTitleList.Add("CH7_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C7F00100021F");
                        // The duty commands carry a value written with a decimal point. The
                        // frequency and pulse-count commands carry plain digits.
                        io.offlineTitleList.Add("CH0_PWM_DUTY");
                        io.offlineCmdList.Add("24C0D50.021F");
                        io.offlineTitleList.Add("CH1_PWM_DUTY");
                        io.offlineCmdList.Add("24C1D50.021F");
                        io.offlineTitleList.Add("CH2_PWM_DUTY");
                        io.offlineCmdList.Add("24C2D50.021F");
                        io.offlineTitleList.Add("CH3_PWM_DUTY");
                        io.offlineCmdList.Add("24C3D50.021F");
                        io.offlineTitleList.Add("CH4_PWM_DUTY");
                        io.offlineCmdList.Add("24C4D50.021F");
                        io.offlineTitleList.Add("CH5_PWM_DUTY");
                        io.offlineCmdList.Add("24C5D50.021F");
                        io.offlineTitleList.Add("CH6_PWM_DUTY");
                        io.offlineCmdList.Add("24C6D50.021F");
                        io.offlineTitleList.Add("CH7_PWM_DUTY");
                        io.offlineCmdList.Add("24C7D50.021F");
                        // The pulse-count, pulse-mode, trigger-state and sync-state blocks follow
                        // in that order, eight entries each, all with the same one-character
                        // channel position.
                        io.offlineTitleList.Add("CH0_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C0P000121F");
                        io.offlineTitleList.Add("CH1_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C1P000121F");
                        io.offlineTitleList.Add("CH2_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C2P000121F");
                        io.offlineTitleList.Add("CH3_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C3P000121F");
                        io.offlineTitleList.Add("CH4_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C4P000121F");
                        io.offlineTitleList.Add("CH5_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C5P000121F");
                        io.offlineTitleList.Add("CH6_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C6P000121F");
                        io.offlineTitleList.Add("CH7_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C7P000121F");
                        io.offlineTitleList.Add("CH0_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C0M021F");
                        io.offlineTitleList.Add("CH1_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C1M021F");
                        io.offlineTitleList.Add("CH2_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C2M021F");
                        io.offlineTitleList.Add("CH3_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C3M021F");
                        io.offlineTitleList.Add("CH4_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C4M021F");
                        io.offlineTitleList.Add("CH5_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C5M021F");
                        io.offlineTitleList.Add("CH6_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C6M021F");
                        io.offlineTitleList.Add("CH7_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C7M021F");
                        io.offlineTitleList.Add("CH0_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C0T021F");
                        io.offlineTitleList.Add("CH1_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C1T021F");
                        io.offlineTitleList.Add("CH2_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C2T021F");
                        io.offlineTitleList.Add("CH3_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C3T021F");
                        io.offlineTitleList.Add("CH4_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C4T021F");
                        io.offlineTitleList.Add("CH5_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C5T021F");
                        io.offlineTitleList.Add("CH6_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C6T021F");
                        io.offlineTitleList.Add("CH7_PWM_TRIGSTATE");
                        io.offlineCmdList.Add("24C7T021F");
                        // Sync-state commands in this case have one character after N. The
                        // sixteen-channel case below has two characters there.
                        io.offlineTitleList.Add("CH0_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C0N021F");
                        io.offlineTitleList.Add("CH1_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C1N021F");
                        io.offlineTitleList.Add("CH2_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C2N021F");
                        io.offlineTitleList.Add("CH3_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C3N021F");
                        io.offlineTitleList.Add("CH4_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C4N021F");
                        io.offlineTitleList.Add("CH5_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C5N021F");
                        io.offlineTitleList.Add("CH6_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C6N021F");
                        io.offlineTitleList.Add("CH7_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C7N021F");

                        // The watchdog timer and clear-flag entries come after every PWM block.
                        // They are followed by SAVE_PWM, with RESPONSE_DELAY_TIME last.
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // SAVE_PWM comes after all per-channel PWM entries, so in list order every
                        // PWM setting comes before it.
                        io.offlineTitleList.Add("SAVE_PWM");
                        io.offlineCmdList.Add("24W21F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }

                // This sixteen-channel PWM list has no counter blocks, no trigger-state block, no
                // watchdog entries and no conditions. It has MODULE_CONFIG, five PWM blocks of
                // sixteen, SAVE_PWM and RESPONSE_DELAY_TIME, 83 entries in all.
                case "708816":
                    {
                        io.hasOfflineCmdList = true;
                        // MODULE_CONFIG is the only entry before the PWM blocks. The
                        // channel-enable and DI_REVERSE entries of the 7088 case are not added
                        // here.
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501500A0021F");
                        io.offlineTitleList.Add("CH0_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C0F00100021F");
                        io.offlineTitleList.Add("CH1_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C1F00100021F");
                        io.offlineTitleList.Add("CH2_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C2F00100021F");
                        io.offlineTitleList.Add("CH3_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C3F00100021F");
                        io.offlineTitleList.Add("CH4_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C4F00100021F");
                        io.offlineTitleList.Add("CH5_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C5F00100021F");
                        io.offlineTitleList.Add("CH6_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C6F00100021F");
                        io.offlineTitleList.Add("CH7_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C7F00100021F");
                        io.offlineTitleList.Add("CH8_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C8F00100021F");
                        io.offlineTitleList.Add("CH9_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24C9F00100021F");
                        // From CH10 on, the channel position holds a letter: A for CH10 through F
                        // for CH15. Each command therefore keeps the same length as for CH0 to
                        // CH9.
                        io.offlineTitleList.Add("CH10_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CAF00100021F");
                        io.offlineTitleList.Add("CH11_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CBF00100021F");
                        io.offlineTitleList.Add("CH12_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CCF00100021F");
                        io.offlineTitleList.Add("CH13_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CDF00100021F");
                        io.offlineTitleList.Add("CH14_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CEF00100021F");
                        io.offlineTitleList.Add("CH15_PWM_FREQUENCY");
                        io.offlineCmdList.Add("24CFF00100021F");
                        // The duty block repeats the 7088 duty strings for CH0 to CH7 and uses A
                        // to F for CH10 to CH15.
                        io.offlineTitleList.Add("CH0_PWM_DUTY");
                        io.offlineCmdList.Add("24C0D50.021F");
                        io.offlineTitleList.Add("CH1_PWM_DUTY");
                        io.offlineCmdList.Add("24C1D50.021F");
                        io.offlineTitleList.Add("CH2_PWM_DUTY");
                        io.offlineCmdList.Add("24C2D50.021F");
                        io.offlineTitleList.Add("CH3_PWM_DUTY");
                        io.offlineCmdList.Add("24C3D50.021F");
                        io.offlineTitleList.Add("CH4_PWM_DUTY");
                        io.offlineCmdList.Add("24C4D50.021F");
                        io.offlineTitleList.Add("CH5_PWM_DUTY");
                        io.offlineCmdList.Add("24C5D50.021F");
                        io.offlineTitleList.Add("CH6_PWM_DUTY");
                        io.offlineCmdList.Add("24C6D50.021F");
                        io.offlineTitleList.Add("CH7_PWM_DUTY");
                        io.offlineCmdList.Add("24C7D50.021F");
                        io.offlineTitleList.Add("CH8_PWM_DUTY");
                        io.offlineCmdList.Add("24C8D50.021F");
                        io.offlineTitleList.Add("CH9_PWM_DUTY");
                        io.offlineCmdList.Add("24C9D50.021F");
                        io.offlineTitleList.Add("CH10_PWM_DUTY");
                        io.offlineCmdList.Add("24CAD50.021F");
                        io.offlineTitleList.Add("CH11_PWM_DUTY");
                        io.offlineCmdList.Add("24CBD50.021F");
                        io.offlineTitleList.Add("CH12_PWM_DUTY");
                        io.offlineCmdList.Add("24CCD50.021F");
                        io.offlineTitleList.Add("CH13_PWM_DUTY");
                        io.offlineCmdList.Add("24CDD50.021F");
                        io.offlineTitleList.Add("CH14_PWM_DUTY");
                        io.offlineCmdList.Add("24CED50.021F");
                        io.offlineTitleList.Add("CH15_PWM_DUTY");
                        io.offlineCmdList.Add("24CFD50.021F");
                        // The pulse-count block follows the duty block. Its CH0 to CH7 strings are
                        // identical to the 7088 case's, so the two cases share that text for the
                        // first eight channels.
                        io.offlineTitleList.Add("CH0_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C0P000121F");
                        io.offlineTitleList.Add("CH1_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C1P000121F");
                        io.offlineTitleList.Add("CH2_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C2P000121F");
                        io.offlineTitleList.Add("CH3_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C3P000121F");
                        io.offlineTitleList.Add("CH4_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C4P000121F");
                        io.offlineTitleList.Add("CH5_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C5P000121F");
                        io.offlineTitleList.Add("CH6_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C6P000121F");
                        io.offlineTitleList.Add("CH7_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C7P000121F");
                        io.offlineTitleList.Add("CH8_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C8P000121F");
                        io.offlineTitleList.Add("CH9_PWM_PULSECNT");
                        io.offlineCmdList.Add("24C9P000121F");
                        io.offlineTitleList.Add("CH10_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CAP000121F");
                        io.offlineTitleList.Add("CH11_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CBP000121F");
                        io.offlineTitleList.Add("CH12_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CCP000121F");
                        io.offlineTitleList.Add("CH13_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CDP000121F");
                        io.offlineTitleList.Add("CH14_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CEP000121F");
                        io.offlineTitleList.Add("CH15_PWM_PULSECNT");
                        io.offlineCmdList.Add("24CFP000121F");
                        // The pulse-mode block has the same shape, sixteen entries from CH0 to
                        // CH15, with the channel as the fourth character.
                        io.offlineTitleList.Add("CH0_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C0M021F");
                        io.offlineTitleList.Add("CH1_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C1M021F");
                        io.offlineTitleList.Add("CH2_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C2M021F");
                        io.offlineTitleList.Add("CH3_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C3M021F");
                        io.offlineTitleList.Add("CH4_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C4M021F");
                        io.offlineTitleList.Add("CH5_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C5M021F");
                        io.offlineTitleList.Add("CH6_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C6M021F");
                        io.offlineTitleList.Add("CH7_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C7M021F");
                        io.offlineTitleList.Add("CH8_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C8M021F");
                        io.offlineTitleList.Add("CH9_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24C9M021F");
                        io.offlineTitleList.Add("CH10_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CAM021F");
                        io.offlineTitleList.Add("CH11_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CBM021F");
                        io.offlineTitleList.Add("CH12_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CCM021F");
                        io.offlineTitleList.Add("CH13_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CDM021F");
                        io.offlineTitleList.Add("CH14_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CEM021F");
                        io.offlineTitleList.Add("CH15_PWM_PULSEMODE");
                        io.offlineCmdList.Add("24CFM021F");
                        // Sync-state commands here have two characters after N, one more than in
                        // the eight-channel case above.
                        io.offlineTitleList.Add("CH0_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C0N0021F");
                        io.offlineTitleList.Add("CH1_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C1N0021F");
                        io.offlineTitleList.Add("CH2_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C2N0021F");
                        io.offlineTitleList.Add("CH3_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C3N0021F");
                        io.offlineTitleList.Add("CH4_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C4N0021F");
                        io.offlineTitleList.Add("CH5_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C5N0021F");
                        io.offlineTitleList.Add("CH6_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C6N0021F");
                        io.offlineTitleList.Add("CH7_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C7N0021F");
                        io.offlineTitleList.Add("CH8_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C8N0021F");
                        io.offlineTitleList.Add("CH9_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24C9N0021F");
                        io.offlineTitleList.Add("CH10_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CAN0021F");
                        io.offlineTitleList.Add("CH11_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CBN0021F");
                        io.offlineTitleList.Add("CH12_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CCN0021F");
                        io.offlineTitleList.Add("CH13_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CDN0021F");
                        io.offlineTitleList.Add("CH14_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CEN0021F");
                        io.offlineTitleList.Add("CH15_PWM_SYNCSTATE");
                        io.offlineCmdList.Add("24CFN0021F");
                        // SAVE_PWM and RESPONSE_DELAY_TIME end this list, in the same order as in
                        // the 7088 case but without the watchdog entries before them.
                        io.offlineTitleList.Add("SAVE_PWM");
                        io.offlineCmdList.Add("24W21F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }

                // Both IDs get two fixed entries, plus RESPONSE_DELAY_TIME when the version test
                // below holds, so the list has two or three entries.
                case "7017":
                case "7017F":
                    {
                        io.hasOfflineCmdList = true;
                        // This MODULE_CONFIG text is also used by 7012, 7014 and the fallback
                        // branch of the 7017R case.
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501080A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        // && binds tighter than ||, so this reads as: ID starts with t, or (ID
                        // starts with 7017 and firmware >= 45825), or (ID starts with 7017 and
                        // hVersion >= 45825). With ID 7017 or 7017F the prefix tests hold, so
                        // either version value reaching 45825 adds the entry. For example,
                        // firmware 45000 with hVersion 45825 still adds it. Substring(0, 4) needs
                        // at least four characters, which both IDs have.
                        if (io.module.ID.Substring(0, 1) == "t" || io.module.ID.Substring(0, 4) == "7017" && DCONDatabase.ToFirmware(io.module.Firmware) >= 45825 || io.module.ID.Substring(0, 4) == "7017" && io.module.hVersion >= 45825)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This has the same shape as the 7017 case but a different MODULE_CONFIG string,
                // and its delay test has no check for a t prefix.
                case "7017C":
                case "7017FC":
                case "7017RC":
                    {
                        io.hasOfflineCmdList = true;
                        // Only these three IDs use this MODULE_CONFIG string.
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("25010D0A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");

                        // The test groups as (prefix and firmware) or (prefix and hVersion). All
                        // three IDs here start with 7017, so a firmware or hVersion value of 45825
                        // or more adds the entry. If neither value reaches it, the list keeps just
                        // its two fixed entries.
                        if (io.module.ID.Substring(0, 4) == "7017" && DCONDatabase.ToFirmware(io.module.Firmware) >= 45825 || io.module.ID.Substring(0, 4) == "7017" && io.module.hVersion >= 45825)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // 7017A5 gets exactly two entries and has no version test, so it never gets
                // RESPONSE_DELAY_TIME.
                case "7017A5":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        // This MODULE_CONFIG string is also used only by this ID.
                        io.offlineCmdList.Add("25011B0A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        break;
                    }
                // Three IDs share two layouts chosen by a firmware window, then a separate
                // firmware test for the delay entry.
                case "7017R":
                case "7017RM":
                case "7017RMS":
                    {
                        io.hasOfflineCmdList = true;
                        // The window is half-open: 45833 is included and 62208 is excluded. Inside
                        // it, the list gets a different MODULE_CONFIG string and eight input-range
                        // entries, ten entries before the delay test. Outside it, in either
                        // direction, only the two base entries are added.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45833 && DCONDatabase.ToFirmware(io.module.Firmware) < 62208)
                        {
                            // Inside the window, MODULE_CONFIG uses a string found nowhere else,
                            // and the ranges follow the channel-enable entry at indexes 2 to 9.
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("2501FF0A0021F");
                            io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                            io.offlineCmdList.Add("245FF21F");
                            io.offlineTitleList.Add("CH0_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0R0821F");
                            io.offlineTitleList.Add("CH1_INPUT_RANGE");
                            io.offlineCmdList.Add("247C1R0821F");
                            io.offlineTitleList.Add("CH2_INPUT_RANGE");
                            io.offlineCmdList.Add("247C2R0821F");
                            io.offlineTitleList.Add("CH3_INPUT_RANGE");
                            io.offlineCmdList.Add("247C3R0821F");
                            io.offlineTitleList.Add("CH4_INPUT_RANGE");
                            io.offlineCmdList.Add("247C4R0821F");
                            io.offlineTitleList.Add("CH5_INPUT_RANGE");
                            io.offlineCmdList.Add("247C5R0821F");
                            io.offlineTitleList.Add("CH6_INPUT_RANGE");
                            io.offlineCmdList.Add("247C6R0821F");
                            io.offlineTitleList.Add("CH7_INPUT_RANGE");
                            io.offlineCmdList.Add("247C7R0821F");
                        }
                        else
                        {
                            // This is the fallback for firmware below 45833 or at 62208 and above.
                            // It uses the same two strings as the 7017 case.
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("2501080A0021F");
                            io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                            io.offlineCmdList.Add("245FF21F");
                        }
                        // This test is independent of the window above. Firmware 45830 falls
                        // outside the window and gets only the two base entries, yet is at least
                        // 45825, so the delay entry is added. Firmware 62208 or more also takes
                        // the short list and still gets the delay entry, for three entries in all.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45825)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // The channel layout of this ID is chosen by io.module.aiCh rather than by
                // firmware or ID.
                case "7017Z":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        // SINGLEENDED_DIFFERENTIAL is the second entry here and in the 7017mC16
                        // case. That puts CHANNEL_ENABLE_STATUS at index 2 instead of the index 1
                        // it has in most other cases.
                        io.offlineTitleList.Add("SINGLEENDED_DIFFERENTIAL");
                        io.offlineCmdList.Add("40S021F");
                        // Only an aiCh of exactly 10 takes this branch: ten range entries with a
                        // one-character channel code. Any other count, zero included, takes the
                        // else branch with twenty entries and a longer channel-enable string.
                        if (io.module.aiCh == 10)
                        {
                            // The channel-enable string here is the same as in the 7018Z and 7019Z
                            // cases, which also have ten channels.
                            io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                            io.offlineCmdList.Add("24503FF21F");
                            io.offlineTitleList.Add("CH0_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0R0821F");
                            io.offlineTitleList.Add("CH1_INPUT_RANGE");
                            io.offlineCmdList.Add("247C1R0821F");
                            io.offlineTitleList.Add("CH2_INPUT_RANGE");
                            io.offlineCmdList.Add("247C2R0821F");
                            io.offlineTitleList.Add("CH3_INPUT_RANGE");
                            io.offlineCmdList.Add("247C3R0821F");
                            io.offlineTitleList.Add("CH4_INPUT_RANGE");
                            io.offlineCmdList.Add("247C4R0821F");
                            io.offlineTitleList.Add("CH5_INPUT_RANGE");
                            io.offlineCmdList.Add("247C5R0821F");
                            io.offlineTitleList.Add("CH6_INPUT_RANGE");
                            io.offlineCmdList.Add("247C6R0821F");
                            io.offlineTitleList.Add("CH7_INPUT_RANGE");
                            io.offlineCmdList.Add("247C7R0821F");
                            io.offlineTitleList.Add("CH8_INPUT_RANGE");
                            io.offlineCmdList.Add("247C8R0821F");
                            io.offlineTitleList.Add("CH9_INPUT_RANGE");
                            io.offlineCmdList.Add("247C9R0821F");
                        }
                        else
                        {
                            // In the twenty-channel layout, channel codes are two characters after
                            // C: 00 to 09, then 0A to 0F, then 10 to 13 for CH16 to CH19.
                            io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                            io.offlineCmdList.Add("2450FFFFF21F");
                            io.offlineTitleList.Add("CH0_INPUT_RANGE");
                            io.offlineCmdList.Add("247C00R0821F");
                            io.offlineTitleList.Add("CH1_INPUT_RANGE");
                            io.offlineCmdList.Add("247C01R0821F");
                            io.offlineTitleList.Add("CH2_INPUT_RANGE");
                            io.offlineCmdList.Add("247C02R0821F");
                            io.offlineTitleList.Add("CH3_INPUT_RANGE");
                            io.offlineCmdList.Add("247C03R0821F");
                            io.offlineTitleList.Add("CH4_INPUT_RANGE");
                            io.offlineCmdList.Add("247C04R0821F");
                            io.offlineTitleList.Add("CH5_INPUT_RANGE");
                            io.offlineCmdList.Add("247C05R0821F");
                            io.offlineTitleList.Add("CH6_INPUT_RANGE");
                            io.offlineCmdList.Add("247C06R0821F");
                            io.offlineTitleList.Add("CH7_INPUT_RANGE");
                            io.offlineCmdList.Add("247C07R0821F");
                            io.offlineTitleList.Add("CH8_INPUT_RANGE");
                            io.offlineCmdList.Add("247C08R0821F");
                            io.offlineTitleList.Add("CH9_INPUT_RANGE");
                            io.offlineCmdList.Add("247C09R0821F");
                            io.offlineTitleList.Add("CH10_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0AR0821F");
                            io.offlineTitleList.Add("CH11_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0BR0821F");
                            io.offlineTitleList.Add("CH12_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0CR0821F");
                            io.offlineTitleList.Add("CH13_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0DR0821F");
                            io.offlineTitleList.Add("CH14_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0ER0821F");
                            io.offlineTitleList.Add("CH15_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0FR0821F");
                            io.offlineTitleList.Add("CH16_INPUT_RANGE");
                            io.offlineCmdList.Add("247C10R0821F");
                            io.offlineTitleList.Add("CH17_INPUT_RANGE");
                            io.offlineCmdList.Add("247C11R0821F");
                            io.offlineTitleList.Add("CH18_INPUT_RANGE");
                            io.offlineCmdList.Add("247C12R0821F");
                            io.offlineTitleList.Add("CH19_INPUT_RANGE");
                            io.offlineCmdList.Add("247C13R0821F");
                        }
                        // This is added after whichever layout was chosen, when firmware reaches
                        // 45825. A module with aiCh 10 and firmware 45825 ends with 13 entries;
                        // one with aiCh 20 and firmware 45824 ends with 23.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45825)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This fixed list of 25 entries has no conditions: three module entries, sixteen
                // input ranges, five log settings and RESPONSE_DELAY_TIME.
                case "7017mC16":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("SINGLEENDED_DIFFERENTIAL");
                        io.offlineCmdList.Add("40S021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("2450FFFF21F");
                        // The sixteen ranges use A to F in the channel position for CH10 to CH15.
                        // The 7017Z twenty-channel layout uses two-character codes instead.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0721F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0721F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0721F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0721F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0721F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0721F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0721F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0721F");
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        io.offlineCmdList.Add("247C8R0721F");
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        io.offlineCmdList.Add("247C9R0721F");
                        io.offlineTitleList.Add("CH10_INPUT_RANGE");
                        io.offlineCmdList.Add("247CAR0721F");
                        io.offlineTitleList.Add("CH11_INPUT_RANGE");
                        io.offlineCmdList.Add("247CBR0721F");
                        io.offlineTitleList.Add("CH12_INPUT_RANGE");
                        io.offlineCmdList.Add("247CCR0721F");
                        io.offlineTitleList.Add("CH13_INPUT_RANGE");
                        io.offlineCmdList.Add("247CDR0721F");
                        io.offlineTitleList.Add("CH14_INPUT_RANGE");
                        io.offlineCmdList.Add("247CER0721F");
                        io.offlineTitleList.Add("CH15_INPUT_RANGE");
                        io.offlineCmdList.Add("247CFR0721F");
                        // The log entries follow the range block and come before
                        // RESPONSE_DELAY_TIME. This case adds the delay entry with no firmware
                        // check.
                        io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                        io.offlineCmdList.Add("40DLC021F");
                        io.offlineTitleList.Add("LOG_OVERWRITE");
                        io.offlineCmdList.Add("40DLO121F");
                        io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                        io.offlineCmdList.Add("40DLP00000121F");
                        io.offlineTitleList.Add("LOG_START_TIME");
                        io.offlineCmdList.Add("40DLB2016101000000121F");
                        io.offlineTitleList.Add("LOG_END_TIME");
                        io.offlineCmdList.Add("40DLE2016101000000121F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }

                // Three IDs get the CJC block and a firmware-gated delay entry. No range entries
                // are added here, unlike the 7018R case.
                case "7018":
                case "7018BL":
                case "7018P":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501050A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        // The CJC entries are one enable entry, one module-wide offset and eight
                        // per-channel offsets. The per-channel offsets differ only in the
                        // character after C.
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        // All three IDs start with 7018, so this reduces to firmware >= 45830. For
                        // example, firmware 45829 leaves the list at 12 entries and 45830 makes it
                        // 13.
                        if (io.module.ID.Substring(0, 4) == "7018" && DCONDatabase.ToFirmware(io.module.Firmware) >= 45830)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // Three independent firmware thresholds shape this list. The IDs of the 7018 case
                // above share none of them except the delay threshold.
                case "7018R":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501050A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");

                        // With firmware 46081 or more, eight input-range entries go between
                        // CJC_ENABLE_STATUS and the CJC offsets. This shifts the index of every
                        // later entry by eight.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 46081)
                        {
                            io.offlineTitleList.Add("CH0_INPUT_RANGE");
                            io.offlineCmdList.Add("247C0R0521F");
                            io.offlineTitleList.Add("CH1_INPUT_RANGE");
                            io.offlineCmdList.Add("247C1R0521F");
                            io.offlineTitleList.Add("CH2_INPUT_RANGE");
                            io.offlineCmdList.Add("247C2R0521F");
                            io.offlineTitleList.Add("CH3_INPUT_RANGE");
                            io.offlineCmdList.Add("247C3R0521F");
                            io.offlineTitleList.Add("CH4_INPUT_RANGE");
                            io.offlineCmdList.Add("247C4R0521F");
                            io.offlineTitleList.Add("CH5_INPUT_RANGE");
                            io.offlineCmdList.Add("247C5R0521F");
                            io.offlineTitleList.Add("CH6_INPUT_RANGE");
                            io.offlineCmdList.Add("247C6R0521F");
                            io.offlineTitleList.Add("CH7_INPUT_RANGE");
                            io.offlineCmdList.Add("247C7R0521F");
                        }

                        // The CJC offsets always come after the optional range block. The nine
                        // offset entries span indexes 3 to 11 below firmware 46081, and 11 to 19
                        // from it.
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        // Firmware 46082, for example, gets the ranges and the delay entry but not
                        // open detection. Firmware 45830 gets only the delay entry, and 46085 gets
                        // all three additions.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45830)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }

                        // Open detection is added after RESPONSE_DELAY_TIME, so when present it is
                        // the last entry.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 46085)
                        {
                            io.offlineTitleList.Add("ENABLE_THERMOCOUPLE_OPEN_DETECTION");
                            io.offlineCmdList.Add("7EEO021W");
                        }
                        break;
                    }
                // This sixteen-channel CJC list is shared by two IDs. Only the leading
                // MODULE_CONFIG string depends on which one matched.
                case "701816":
                case "701816K":
                    {
                        io.hasOfflineCmdList = true;
                        // Only 701816K takes the first string; 701816 takes the second, which is
                        // the same text used by the 7018 family. Everything added after this test
                        // is the same for both IDs.
                        if (io.module.ID == "701816K")
                        {
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("25010F0A0021F");
                        }
                        else
                        {
                            io.offlineTitleList.Add("MODULE_CONFIG");
                            io.offlineCmdList.Add("2501050A0021F");
                        }

                        // The channel-enable command here is longer than 245FF21F, the string used
                        // by the eight-channel cases. CH10 to CH15 CJC offsets use A to F as the
                        // channel character.
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FFFF21F");
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        io.offlineTitleList.Add("CH8_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C821F");
                        io.offlineTitleList.Add("CH9_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C921F");
                        io.offlineTitleList.Add("CH10_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CA21F");
                        io.offlineTitleList.Add("CH11_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CB21F");
                        io.offlineTitleList.Add("CH12_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CC21F");
                        io.offlineTitleList.Add("CH13_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CD21F");
                        io.offlineTitleList.Add("CH14_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CE21F");
                        io.offlineTitleList.Add("CH15_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000CF21F");
                        // RESPONSE_DELAY_TIME is added for both IDs with no firmware test, making
                        // 20 entries in all.
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }

                // This eight-channel list has the CJC block, input ranges, then temperature
                // offsets, with the delay entry gated by firmware.
                case "7019R":
                case "7019":
                    {
                        io.hasOfflineCmdList = true;
                        // The channel-enable and CJC strings match the 7018 case's, but the
                        // MODULE_CONFIG string does not.
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        // The range block comes after the CJC offsets here, the reverse of the
                        // order in the 7019Z case.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0821F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0821F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0821F");
                        // The temperature-offset commands differ only in the character after C,
                        // which matches the channel number. The same strings appear in the 7015,
                        // 7019Z and 7005 cases.
                        io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C0T0021F");
                        io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C1T0021F");
                        io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C2T0021F");
                        io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C3T0021F");
                        io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C4T0021F");
                        io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C5T0021F");
                        io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C6T0021F");
                        io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C7T0021F");
                        // Both IDs start with 7019, so this is a plain firmware >= 45829 test.
                        // Firmware 45828 leaves 34 entries; 45829 adds a 35th.
                        if (io.module.ID.Substring(0, 4) == "7019" && DCONDatabase.ToFirmware(io.module.Firmware) >= 45829)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This ten-channel list puts the input ranges first, then CJC and temperature
                // offsets. The delay entry depends on supportedProtocol, not firmware: 34 entries
                // without it, 35 with it.
                case "7019Z":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("24503FF21F");
                        // Ranges come right after the channel-enable entry, at indexes 2 to 11,
                        // before CJC_ENABLE_STATUS.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0821F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0821F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0821F");
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        io.offlineCmdList.Add("247C8R0821F");
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        io.offlineCmdList.Add("247C9R0821F");
                        // The CJC block follows the ten ranges and covers CH0 to CH9 with
                        // single-character channel codes.
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        io.offlineTitleList.Add("CH8_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C821F");
                        io.offlineTitleList.Add("CH9_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C921F");
                        // The ten temperature-offset entries close the fixed part of the list.
                        io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C0T0021F");
                        io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C1T0021F");
                        io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C2T0021F");
                        io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C3T0021F");
                        io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C4T0021F");
                        io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C5T0021F");
                        io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C6T0021F");
                        io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C7T0021F");
                        io.offlineTitleList.Add("CH8_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C8T0021F");
                        io.offlineTitleList.Add("CH9_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C9T0021F");
                        // Any positive supportedProtocol adds the entry; zero or a negative value
                        // leaves it out. Firmware is not read anywhere in this case.
                        if (io.supportedProtocol > 0)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }

                // This has the same ten-channel size as 7019Z, but the CJC entries come before the
                // ranges, the range string differs, and there are no temperature offsets.
                case "7018Z":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("24503FF21F");
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        io.offlineTitleList.Add("CH0_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C021F");
                        io.offlineTitleList.Add("CH1_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C121F");
                        io.offlineTitleList.Add("CH2_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C221F");
                        io.offlineTitleList.Add("CH3_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C321F");
                        io.offlineTitleList.Add("CH4_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C421F");
                        io.offlineTitleList.Add("CH5_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C521F");
                        io.offlineTitleList.Add("CH6_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C621F");
                        io.offlineTitleList.Add("CH7_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C721F");
                        io.offlineTitleList.Add("CH8_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C821F");
                        io.offlineTitleList.Add("CH9_CJC_OFFSET");
                        io.offlineCmdList.Add("249+0000C921F");
                        // The ranges here use the same string as the 7018R firmware-gated block,
                        // not the 7019Z one.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0521F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0521F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0521F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0521F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0521F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0521F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0521F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0521F");
                        io.offlineTitleList.Add("CH8_INPUT_RANGE");
                        io.offlineCmdList.Add("247C8R0521F");
                        io.offlineTitleList.Add("CH9_INPUT_RANGE");
                        io.offlineCmdList.Add("247C9R0521F");
                        // This uses the same supportedProtocol test as the 7019Z case, so the list
                        // has 33 or 34 entries.
                        if (io.supportedProtocol > 0)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This six-channel list has a shorter channel-enable string, six ranges and six
                // temperature offsets.
                case "7015":
                case "7015P":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("2453F21F");
                        // The six ranges use a range string that appears only in this case.
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R2021F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R2021F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R2021F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R2021F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R2021F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R2021F");
                        io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C0T0021F");
                        io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C1T0021F");
                        io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C2T0021F");
                        io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C3T0021F");
                        io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C4T0021F");
                        io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C5T0021F");
                        // Both IDs start with 7015, so firmware 518 or more adds the entry and 517
                        // does not.
                        if (io.module.ID.Substring(0, 4) == "7015" && DCONDatabase.ToFirmware(io.module.Firmware) >= 518)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This single-channel list has an excitation output, linear mapping, alarm limits,
                // DO and watchdog entries, with the delay entry gated by firmware.
                case "7016":
                case "7016D":
                case "7016P":
                case "7016PD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501050A0021F");
                        io.offlineTitleList.Add("CHANNEL_SELECTED");
                        io.offlineCmdList.Add("243021F");
                        // EXCITATION_AO and AO_POWER_ON_VALUE come right after CHANNEL_SELECTED,
                        // before the mapping entries.
                        io.offlineTitleList.Add("EXCITATION_AO");
                        io.offlineCmdList.Add("247+00.00021F");
                        io.offlineTitleList.Add("AO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("24S21F");
                        io.offlineTitleList.Add("LINEAR_MAPPING_STATUS");
                        io.offlineCmdList.Add("40A021F");
                        // The source and target mapping entries follow LINEAR_MAPPING_STATUS.
                        // Their titles carry the model number, so they are separate titles from
                        // the 7014 case's.
                        io.offlineTitleList.Add("7016_SOURCE_LINEAR_MAP");
                        io.offlineCmdList.Add("406-10.000+10.00021F");
                        io.offlineTitleList.Add("7016_TARGET_LINEAR_MAP");
                        io.offlineCmdList.Add("407-10.000+10.00021F");
                        // The low and high limit entries are followed by SET_ALARM_STATUS. The
                        // limit strings are shared with 7012 and 7014 but not with 7011 or 7013P.
                        io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.00021F");
                        io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.00021F");
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        // DO_POWER_ON_SAFE_VALUE, SET_WDT_STATUS_TIMER and CLEAR_WDT_FLAG use the
                        // same three command strings as in the 7011, 7012, 7013P and 7014 cases.
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // All four IDs start with 7016, so firmware 264 or more adds the delay
                        // entry, giving 16 entries instead of 15.
                        if (io.module.ID.Substring(0, 4) == "7016" && DCONDatabase.ToFirmware(io.module.Firmware) >= 264)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }


                // This list has CJC, alarm, DO and watchdog entries. There is no firmware test and
                // no RESPONSE_DELAY_TIME entry, whatever the module reports.
                case "7011":
                case "7011P":
                case "7011D":
                case "7011PD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501050A0021F");
                        io.offlineTitleList.Add("CJC_ENABLE_STATUS");
                        io.offlineCmdList.Add("7EC121F");
                        io.offlineTitleList.Add("MODULE_CJC_OFFSET");
                        io.offlineCmdList.Add("249+000021F");
                        // The limit strings here differ from those in the 7012, 7014 and 7016
                        // cases.
                        io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-2.500021F");
                        io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+2.500021F");
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // IndexOf returns -1 when there is no D. 7011D gives 4 and 7011PD gives 5,
                        // so both get SET_LED_MODE, while 7011 and 7011P do not. The test finds an
                        // uppercase D anywhere in the ID, not only at the end.
                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }
                        break;
                    }
                // This is an alarm, DO and watchdog list without CJC entries. As in the 7011 case,
                // there is no delay entry, and the IDs containing D get SET_LED_MODE.
                case "7012":
                case "7012D":
                case "7012F":
                case "7012FD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501080A0021F");
                        io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.00021F");
                        io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.00021F");
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // 7012D and 7012FD contain D and get the LED entry, for eight entries.
                        // 7012 and 7012F stay at seven.
                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }
                        break;
                    }
                // This is a short list: MODULE_CONFIG, SET_LED_MODE for 7013D, then two entries
                // gated by firmware. No alarm or watchdog entries are added, unlike the 7013P
                // case.
                case "7013":
                case "7013D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501200A0021F");

                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }

                        // Firmware 45321 or more adds MODULE_SAMPLERATE. The next test needs only
                        // 512, so any firmware high enough for this entry also gets
                        // RESPONSE_DELAY_TIME. Firmware 600 gives the delay entry alone; 45321
                        // gives both, sample rate first. The sample-rate command text is the same
                        // one titled DI_REVERSE elsewhere.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45321)
                        {
                            io.offlineTitleList.Add("MODULE_SAMPLERATE");
                            io.offlineCmdList.Add("7ED0021F");
                        }
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This is the 7013 list with alarm, DO and watchdog entries added before the LED
                // entry. The two firmware gates are kept and come after them.
                case "7013P":
                case "7013PD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501200A0021F");
                        // The limit strings here are used only by this case.
                        io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-100.0021F");
                        io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+100.0021F");
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }

                        // These are the same two firmware gates as in the 7013 case, in the same
                        // order, after the alarm and LED entries. 7013PD with firmware 45321 ends
                        // with 11 entries.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45321)
                        {
                            io.offlineTitleList.Add("MODULE_SAMPLERATE");
                            io.offlineCmdList.Add("7ED0021F");
                        }
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }

                        break;
                    }
                // This list has linear mapping, alarm, DO and watchdog entries. There is no delay
                // entry and no firmware test; 7014D also gets the LED entry.
                case "7014":
                case "7014D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501080A0021F");
                        // The 7014 mapping titles are separate strings from the 7016 titles, so
                        // each family's entries keep their own titles even though the entry kinds
                        // match.
                        io.offlineTitleList.Add("7014_LINEAR_MAPPING_STATUS");
                        io.offlineCmdList.Add("24A021F");
                        io.offlineTitleList.Add("7014_SOURCE_LINEAR_MAP");
                        io.offlineCmdList.Add("246-10.000+10.00021F");
                        io.offlineTitleList.Add("7014_TARGET_LINEAR_MAP");
                        io.offlineCmdList.Add("247-10.000+10.00021F");
                        io.offlineTitleList.Add("SET_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.00021F");
                        io.offlineTitleList.Add("SET_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.00021F");
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }
                        break;
                    }

                // This list has up to three entries: MODULE_CONFIG, SET_LED_MODE for 7033D, and
                // RESPONSE_DELAY_TIME for firmware 512 or more. 7033D with firmware 512 gives
                // three; 7033 with 511 gives one.
                case "7033":
                case "7033D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        if (io.module.ID.IndexOf("D") >= 0)
                        {
                            io.offlineTitleList.Add("SET_LED_MODE");
                            io.offlineCmdList.Add("248121F");
                        }
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }

                // This fixed list serves four IDs. RESPONSE_DELAY_TIME comes second here rather
                // than last, and there is no firmware test.
                case "705816":
                case "705916":
                case "705816D":
                case "705916D":
                    {
                        io.hasOfflineCmdList = true;
                        // This MODULE_CONFIG string is used by every case from here through
                        // GPS721.
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        // Each DO value entry is followed by a SET entry. DO_SAFE_VALUE and
                        // DO_POWER_ON_VALUE carry the same command text, so only their index and
                        // title tell them apart.
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        break;
                    }

                // This list has MODULE_CONFIG plus RESPONSE_DELAY_TIME at firmware 41219 or more,
                // so it holds one or two entries.
                case "7058":
                case "7058D":
                case "7059":
                case "7059D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");

                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 41219)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }

                // Eight IDs share this case. MODULE_CONFIG is always added, then DI_REVERSE,
                // RESPONSE_DELAY_TIME and FILTER_WIDTH, each behind its own test, in that order.
                case "7041":
                case "7041D":
                case "7051":
                case "7051D":
                case "7052":
                case "7052D":
                case "7053":
                case "7053D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");

                        // The else-if adds DI_REVERSE at most once. A positive supportedProtocol
                        // adds it whatever the firmware; otherwise firmware 45319 or more adds it.
                        // Protocol 0 with firmware 45318 gives no DI_REVERSE.
                        if (io.supportedProtocol > 0)
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                        }
                        else if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45319)
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                        }

                        // This test is separate from the one above. Firmware 45568 or more adds
                        // the delay entry whatever supportedProtocol is, so a module can get
                        // DI_REVERSE through the protocol path and still lack the delay entry.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45568)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }

                        // Only 7051 and 7051D start with 7051. Firmware from 517 up to 45567 gives
                        // them FILTER_WIDTH without RESPONSE_DELAY_TIME; from 45568 on they get
                        // both, with FILTER_WIDTH last.
                        if (io.module.ID.Substring(0, 4) == "7051" && DCONDatabase.ToFirmware(io.module.Firmware) >= 517)
                        {
                            io.offlineTitleList.Add("FILTER_WIDTH");
                            io.offlineCmdList.Add("7ESF0321W");
                        }
                        break;
                    }
                // Fourteen IDs share the DO and watchdog entries here. Their DO value strings are
                // longer than those of the 7066 and 7055 groups.
                case "7043":
                case "7043D":
                case "7045":
                case "7045D":
                case "7046":
                case "7046D":
                case "7042":
                case "7042D":
                case "7054":
                case "7054D":
                case "7054P":
                case "7054PD":
                case "7061":
                case "7061D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        // DO_SAFE_VALUE and DO_POWER_ON_VALUE carry identical command text, and
                        // each is followed by its own SET entry. Only the position of each pair
                        // tells them apart.
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4000003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("4000003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        // Firmware 45318 or more adds the delay entry as the eighth and last
                        // entry.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45318)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // Ten IDs share this case. Its entries match the 7055 group's first seven, and the
                // delay entry is gated by firmware 512.
                case "7066":
                case "7066D":
                case "7067":
                case "7067D":
                case "7064":
                case "7064D":
                case "7068":
                case "7069":
                case "7068D":
                case "7069D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("40003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("40003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        // This reads as: ID starts with t, or (ID starts with 7 and firmware >=
                        // 512). Every ID in this case starts with 7, so firmware 512 or more adds
                        // the entry and 511 does not.
                        if (io.module.ID.Substring(0, 1) == "t" || io.module.ID.Substring(0, 1) == "7" && DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // These are the same DO and watchdog entries as in the 7066 group, then DI_REVERSE
                // and RESPONSE_DELAY_TIME behind one threshold.
                case "7055":
                case "7055D":
                case "7044":
                case "7044D":
                case "7050":
                case "7050A":
                case "7050AD":
                case "7050D":
                case "7065":
                case "7065A":
                case "7065AD":
                case "7065B":
                case "7065BD":
                case "7065D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("40003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("40003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // Both tests use 45568, so the two entries are added together or not at
                        // all, with DI_REVERSE first. The list has seven or nine entries.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45568)
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                        }
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 45568)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // Each DO value is handled by five neighbouring entries in a fixed order: a read,
                // a compare, an EEPROM set, the value, then its SET entry. The safe-value run
                // comes first, then the power-on run, then the watchdog entries.
                case "7063":
                case "7063A":
                case "7063AD":
                case "7063B":
                case "7063BD":
                case "7063D":
                case "7060":
                case "7060D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        // The read entry's command ends in R, which sets it apart from the value
                        // entries ending in EF and the SET entries ending in F or P within this
                        // run.
                        io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4S21R");
                        io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4000003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S021P");
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        // The power-on run mirrors the safe-value run with P in place of S in its
                        // read and EEPROM commands.
                        io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E4P21R");
                        io.offlineTitleList.Add("COMPARE_DO_POWER");
                        io.offlineCmdList.Add("4000003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P021P");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // DI_REVERSE is added at most once. With a positive supportedProtocol and
                        // at least one DI channel, it is added whatever the firmware. Otherwise,
                        // since every ID here starts with 7060 or 7063, firmware 512 or more adds
                        // it. A positive protocol with diCh 0 falls through to the firmware test.
                        if (io.supportedProtocol > 0 && io.module.diCh > 0)
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                        }
                        else if ((io.module.ID.Substring(0, 4) == "7060" || io.module.ID.Substring(0, 4) == "7063") && DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                        }

                        // This groups as: ID starts with t, or (length at least 4, prefix 7060 or
                        // 7063, and firmware >= 512). All IDs here meet the prefix test, so
                        // firmware 512 decides. Short-circuiting runs the Length check before
                        // Substring(0, 4).
                        if (io.module.ID.Substring(0, 1) == "t" || io.module.ID.Length >= 4 && (io.module.ID.Substring(0, 4) == "7060" || io.module.ID.Substring(0, 4) == "7063") && DCONDatabase.ToFirmware(io.module.Firmware) >= 512)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }

                        break;
                    }
                // This follows the 7063 group's read, compare and EEPROM pattern, but with shorter
                // compare strings. GPS_MODE is added before the watchdog entries. There is no
                // firmware or protocol test and no delay entry, so there are always 15 entries.
                case "GPS721":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501400A0021F");
                        io.offlineTitleList.Add("READ_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4S21R");
                        io.offlineTitleList.Add("COMPARE_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S021P");
                        io.offlineTitleList.Add("DO_SAFE_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5S21F");
                        io.offlineTitleList.Add("GET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E4P21R");
                        io.offlineTitleList.Add("COMPARE_DO_POWER");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P021P");
                        io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("4003EF");
                        io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                        io.offlineCmdList.Add("7E5P21F");
                        // GPS_MODE sits between the power-on run and the watchdog pair, so the
                        // watchdog entries end the list.
                        io.offlineTitleList.Add("GPS_MODE");
                        io.offlineCmdList.Add("7EM021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        break;
                    }
                // This single-channel list has AO safe and power-on entries, each followed by its
                // SET entry, then watchdog entries. No delay entry is added.
                case "7021":
                case "7021P":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501320A0021F");
                        // CH0_AO_FOR_SAFE and CH0_AO_FOR_POWER share the same command text; which
                        // SET entry follows each one is what tells them apart.
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("2300.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E521F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("2300.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("24421F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        break;
                    }
                // This is like 7021 with a different MODULE_CONFIG string and different value
                // strings. RESPONSE_DELAY_TIME sits between SET_WDT_STATUS_TIMER and
                // CLEAR_WDT_FLAG rather than at the end.
                case "7021A":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501330A0021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E521F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("24421F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        break;
                    }
                // Each of the two channels gets a range/slew entry, then a safe pair and a
                // power-on pair. The watchdog and delay entries end the list with no condition, 14
                // entries in all.
                case "7022":
                case "7022A":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("25013F0A0021F");
                        // The range/slew entry comes first within each channel's group of five.
                        // Its channel digit follows 249.
                        io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24900021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("244021F");
                        io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24910021F");
                        io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5121F");
                        io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_POWER");
                        io.offlineCmdList.Add("244121F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }
                // This four-channel list has no range/slew entries. Entries are grouped per
                // channel: all four for CH0, then all four for CH1, and so on. The delay entry is
                // added at firmware 41472 or more.
                case "7024L":
                case "7024":
                case "7024R":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501330A0021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("244021F");
                        io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5121F");
                        io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_POWER");
                        io.offlineCmdList.Add("244121F");
                        io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5221F");
                        io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_POWER");
                        io.offlineCmdList.Add("244221F");
                        io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5321F");
                        io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_POWER");
                        io.offlineCmdList.Add("244321F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // Firmware 41472 or more appends RESPONSE_DELAY_TIME, making 20 entries
                        // instead of 19.
                        if (DCONDatabase.ToFirmware(io.module.Firmware) >= 41472)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // Each channel gets eleven entries: range/slew, then a read, compare, EEPROM,
                // value and SET run for the safe value, and another such run for the power-on
                // value. Four channels give 44 entries after MODULE_CONFIG; then come the watchdog
                // pair, the ID-dependent pair, battery status and the delay entry, 51 entries in
                // all.
                case "7024U":
                case "7024UD":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24903021F");
                        // The read commands end in R, and the EEPROM commands end in P and carry
                        // the value inline. The compare entries that follow use the same text for
                        // every channel.
                        io.offlineTitleList.Add("CH0_READ_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4021R");
                        io.offlineTitleList.Add("CH0_COMPARE_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH0_AO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S0+00.00021P");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5021F");
                        // For the power-on run, the read command uses the 247 prefix rather than
                        // 7E4, but otherwise keeps the channel digit in the same position.
                        io.offlineTitleList.Add("CH0_READ_AO_POWER_VALUE");
                        io.offlineCmdList.Add("247021R");
                        io.offlineTitleList.Add("CH0_COMPARE_AO_POWER_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH0_AO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P0+00.00021P");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("244021F");
                        io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24913021F");
                        io.offlineTitleList.Add("CH1_READ_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4121R");
                        io.offlineTitleList.Add("CH1_COMPARE_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH1_AO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S1+00.00021P");
                        io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5121F");
                        io.offlineTitleList.Add("CH1_READ_AO_POWER_VALUE");
                        io.offlineCmdList.Add("247121R");
                        io.offlineTitleList.Add("CH1_COMPARE_AO_POWER_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH1_AO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P1+00.00021P");
                        io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_POWER");
                        io.offlineCmdList.Add("244121F");
                        io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24923021F");
                        io.offlineTitleList.Add("CH2_READ_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4221R");
                        io.offlineTitleList.Add("CH2_COMPARE_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH2_AO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S2+00.00021P");
                        io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5221F");
                        io.offlineTitleList.Add("CH2_READ_AO_POWER_VALUE");
                        io.offlineCmdList.Add("247221R");
                        io.offlineTitleList.Add("CH2_COMPARE_AO_POWER_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH2_AO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P2+00.00021P");
                        io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_POWER");
                        io.offlineCmdList.Add("244221F");
                        io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24933021F");
                        io.offlineTitleList.Add("CH3_READ_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("7E4321R");
                        io.offlineTitleList.Add("CH3_COMPARE_AO_SAFE_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH3_AO_SAFE_VALUE_EEP");
                        io.offlineCmdList.Add("7E6S3+00.00021P");
                        io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5321F");
                        io.offlineTitleList.Add("CH3_READ_AO_POWER_VALUE");
                        io.offlineCmdList.Add("247321R");
                        io.offlineTitleList.Add("CH3_COMPARE_AO_POWER_VALUE");
                        io.offlineCmdList.Add("23+00.0003EF");
                        io.offlineTitleList.Add("CH3_AO_POWER_ON_VALUE_EEP");
                        io.offlineCmdList.Add("7E6P3+00.00021P");
                        io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_POWER");
                        io.offlineCmdList.Add("244321F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // Both case labels meet this test, so for either ID DI_REVERSE and
                        // DO_POWER_ON_SAFE_VALUE go between CLEAR_WDT_FLAG and
                        // BATTERY_BACKUP_STATUS.
                        if (io.module.ID == "7024U" || io.module.ID == "7024UD")
                        {
                            io.offlineTitleList.Add("DI_REVERSE");
                            io.offlineCmdList.Add("7ED0021F");
                            io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                            io.offlineCmdList.Add("7E5000021F");
                        }
                        // Battery status and the delay entry are added with no test, after the
                        // ID-dependent pair.
                        io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                        io.offlineCmdList.Add("40BB0021F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }
                // This is the eight-channel form of the 7022 layout: each channel gets a
                // range/slew entry and two value/SET pairs. The watchdog, battery and delay
                // entries follow, all unconditional, for 1 + 8×5 + 4 = 45 entries.
                case "7028":
                case "7028D":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24903021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("244021F");
                        io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24913021F");
                        io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5121F");
                        io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_POWER");
                        io.offlineCmdList.Add("244121F");
                        io.offlineTitleList.Add("CH2_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24923021F");
                        io.offlineTitleList.Add("CH2_AO_FOR_SAFE");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5221F");
                        io.offlineTitleList.Add("CH2_AO_FOR_POWER");
                        io.offlineCmdList.Add("232+00.0003EF");
                        io.offlineTitleList.Add("CH2_SET_AO_POWER");
                        io.offlineCmdList.Add("244221F");
                        io.offlineTitleList.Add("CH3_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24933021F");
                        io.offlineTitleList.Add("CH3_AO_FOR_SAFE");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5321F");
                        io.offlineTitleList.Add("CH3_AO_FOR_POWER");
                        io.offlineCmdList.Add("233+00.0003EF");
                        io.offlineTitleList.Add("CH3_SET_AO_POWER");
                        io.offlineCmdList.Add("244321F");
                        // From CH4 on the pattern continues unchanged. Each command differs from
                        // CH0's only in its channel character.
                        io.offlineTitleList.Add("CH4_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24943021F");
                        io.offlineTitleList.Add("CH4_AO_FOR_SAFE");
                        io.offlineCmdList.Add("234+00.0003EF");
                        io.offlineTitleList.Add("CH4_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5421F");
                        io.offlineTitleList.Add("CH4_AO_FOR_POWER");
                        io.offlineCmdList.Add("234+00.0003EF");
                        io.offlineTitleList.Add("CH4_SET_AO_POWER");
                        io.offlineCmdList.Add("244421F");
                        io.offlineTitleList.Add("CH5_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24953021F");
                        io.offlineTitleList.Add("CH5_AO_FOR_SAFE");
                        io.offlineCmdList.Add("235+00.0003EF");
                        io.offlineTitleList.Add("CH5_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5521F");
                        io.offlineTitleList.Add("CH5_AO_FOR_POWER");
                        io.offlineCmdList.Add("235+00.0003EF");
                        io.offlineTitleList.Add("CH5_SET_AO_POWER");
                        io.offlineCmdList.Add("244521F");
                        io.offlineTitleList.Add("CH6_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24963021F");
                        io.offlineTitleList.Add("CH6_AO_FOR_SAFE");
                        io.offlineCmdList.Add("236+00.0003EF");
                        io.offlineTitleList.Add("CH6_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5621F");
                        io.offlineTitleList.Add("CH6_AO_FOR_POWER");
                        io.offlineCmdList.Add("236+00.0003EF");
                        io.offlineTitleList.Add("CH6_SET_AO_POWER");
                        io.offlineCmdList.Add("244621F");
                        io.offlineTitleList.Add("CH7_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24973021F");
                        io.offlineTitleList.Add("CH7_AO_FOR_SAFE");
                        io.offlineCmdList.Add("237+00.0003EF");
                        io.offlineTitleList.Add("CH7_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5721F");
                        io.offlineTitleList.Add("CH7_AO_FOR_POWER");
                        io.offlineCmdList.Add("237+00.0003EF");
                        io.offlineTitleList.Add("CH7_SET_AO_POWER");
                        io.offlineCmdList.Add("244721F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");
                        io.offlineTitleList.Add("BATTERY_BACKUP_STATUS");
                        io.offlineCmdList.Add("40BB0021F");
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }
                // This mixed list is grouped by kind rather than by channel: range/slew for both
                // outputs, then both safe pairs, then both power-on pairs, then inputs, alarms, DO
                // and watchdog entries.
                case "7026":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("250100060021F");
                        // DI_REVERSE comes right after MODULE_CONFIG, before any output entry.
                        io.offlineTitleList.Add("DI_REVERSE");
                        io.offlineCmdList.Add("7ED0021F");
                        io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24903021F");
                        io.offlineTitleList.Add("CH1_SET_RANGE_SLEW");
                        io.offlineCmdList.Add("24913021F");
                        io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5021F");
                        io.offlineTitleList.Add("CH1_AO_FOR_SAFE");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_SAFE");
                        io.offlineCmdList.Add("7E5121F");
                        io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                        io.offlineCmdList.Add("230+00.0003EF");
                        io.offlineTitleList.Add("CH0_SET_AO_POWER");
                        io.offlineCmdList.Add("244021F");
                        io.offlineTitleList.Add("CH1_AO_FOR_POWER");
                        io.offlineCmdList.Add("231+00.0003EF");
                        io.offlineTitleList.Add("CH1_SET_AO_POWER");
                        io.offlineCmdList.Add("244121F");
                        // The input entries follow all output entries. The channel-enable string
                        // matches the 7015 case's, and the six ranges use the same text as 7002
                        // and 7003.
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("2453F21F");
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0821F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        // Alarm entries cover CH0 to CH2, with the high limit before the low limit
                        // for each channel. The 7002 and 7003 cases list all low limits first.
                        io.offlineTitleList.Add("CH0_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC021F");
                        io.offlineTitleList.Add("CH1_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC121F");
                        io.offlineTitleList.Add("CH2_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC221F");
                        io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C021F");
                        io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.000C021F");
                        io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+00.000C121F");
                        io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO+00.000C121F");
                        io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C221F");
                        io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.000C221F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FA21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // RESPONSE_DELAY_TIME closes the list with no condition, making 35
                        // entries.
                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021F");
                        break;
                    }
                // This eight-channel list holds ranges, temperature offsets, low and high alarm
                // entries per channel, then DO, TEMPERATURE_FORMAT and three user-defined values
                // for each of T70 to T77. That is 62 entries before the final ID test.
                case "7005":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R6021F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R6021F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R6021F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R6021F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R6021F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R6021F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R6021F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R6021F");
                        // The temperature-offset strings are the same text as in the 7019 case for
                        // CH0 to CH7.
                        io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C0T0021F");
                        io.offlineTitleList.Add("CH1_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C1T0021F");
                        io.offlineTitleList.Add("CH2_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C2T0021F");
                        io.offlineTitleList.Add("CH3_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C3T0021F");
                        io.offlineTitleList.Add("CH4_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C4T0021F");
                        io.offlineTitleList.Add("CH5_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C5T0021F");
                        io.offlineTitleList.Add("CH6_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C6T0021F");
                        io.offlineTitleList.Add("CH7_TEMPERATURE_OFFSET");
                        io.offlineCmdList.Add("40A2C7T0021F");

                        // All eight low-alarm entries come before any high-alarm entry. Within
                        // each block the channel digit follows C.
                        io.offlineTitleList.Add("CH0_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC021F");
                        io.offlineTitleList.Add("CH1_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC121F");
                        io.offlineTitleList.Add("CH2_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC221F");
                        io.offlineTitleList.Add("CH3_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC321F");
                        io.offlineTitleList.Add("CH4_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC421F");
                        io.offlineTitleList.Add("CH5_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC521F");
                        io.offlineTitleList.Add("CH6_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC621F");
                        io.offlineTitleList.Add("CH7_LOW_ALARM");
                        io.offlineCmdList.Add("40DLC721F");
                        io.offlineTitleList.Add("CH0_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC021F");
                        io.offlineTitleList.Add("CH1_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC121F");
                        io.offlineTitleList.Add("CH2_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC221F");
                        io.offlineTitleList.Add("CH3_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC321F");
                        io.offlineTitleList.Add("CH4_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC421F");
                        io.offlineTitleList.Add("CH5_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC521F");
                        io.offlineTitleList.Add("CH6_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC621F");
                        io.offlineTitleList.Add("CH7_HIGH_ALARM");
                        io.offlineCmdList.Add("40DHC721F");
                        // DO_POWER_ON_SAFE_VALUE and TEMPERATURE_FORMAT sit between the alarm
                        // blocks and the user-defined values.
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("TEMPERATURE_FORMAT");
                        io.offlineCmdList.Add("7EDC21F");
                        // Each of T70 to T77 gets entries A, B and C, in that order. Within one
                        // letter, the eight commands differ only in the digit after T7.
                        io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT70C3A86F00B21F");
                        io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT70C397AB12C21F");
                        io.offlineTitleList.Add("T70_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT70C3428615B21F");
                        io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT71C3A86F00B21F");
                        io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT71C397AB12C21F");
                        io.offlineTitleList.Add("T71_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT71C3428615B21F");
                        io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT72C3A86F00B21F");
                        io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT72C397AB12C21F");
                        io.offlineTitleList.Add("T72_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT72C3428615B21F");
                        io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT73C3A86F00B21F");
                        io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT73C397AB12C21F");
                        io.offlineTitleList.Add("T73_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT73C3428615B21F");
                        io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT74C3A86F00B21F");
                        io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT74C397AB12C21F");
                        io.offlineTitleList.Add("T74_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT74C3428615B21F");
                        io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT75C3A86F00B21F");
                        io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT75C397AB12C21F");
                        io.offlineTitleList.Add("T75_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT75C3428615B21F");
                        io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT76C3A86F00B21F");
                        io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT76C397AB12C21F");
                        io.offlineTitleList.Add("T76_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT76C3428615B21F");
                        io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_A");
                        io.offlineCmdList.Add("40SAT77C3A86F00B21F");
                        io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_B");
                        io.offlineCmdList.Add("40SBT77C397AB12C21F");
                        io.offlineTitleList.Add("T77_USER_DEFINE_VALUE_C");
                        io.offlineCmdList.Add("40SCT77C3428615B21F");
                        // The watchdog pair comes after all 24 user-defined entries.
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // When the ID is exactly 7005, RESPONSE_DELAY_TIME is added after the
                        // watchdog entries as entry 63.
                        if (io.module.ID == "7005")
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This list has four input ranges and an ID-dependent alarm section, then DO,
                // watchdog and a delay entry gated by protocol.
                case "7002":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("2450F21F");
                        // DI_REVERSE comes before the ranges here, at index 2.
                        io.offlineTitleList.Add("DI_REVERSE");
                        io.offlineCmdList.Add("7ED0021F");
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0821F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        // When the ID is exactly 7002, one SET_ALARM_STATUS entry is added. Any
                        // other ID gets per-channel CH0 and CH1 alarm-mode entries in its place.
                        if (io.module.ID == "7002")
                        {
                            io.offlineTitleList.Add("SET_ALARM_STATUS");
                            io.offlineCmdList.Add("40DA21F");
                        }
                        else
                        {
                            io.offlineTitleList.Add("CH0_ALARM_MODE");
                            io.offlineCmdList.Add("40DAC021F");
                            io.offlineTitleList.Add("CH1_ALARM_MODE");
                            io.offlineCmdList.Add("40DAC121F");
                        }
                        io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.000C021F");
                        io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO-10.000C121F");

                        // For 87002 or 7002, CH2 and CH3 low limits follow CH0 and CH1, so all low
                        // limits come before any high limit. For other IDs only CH0 and CH1 limits
                        // appear.
                        if (io.module.ID == "87002" || io.module.ID == "7002")
                        {
                            io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                            io.offlineCmdList.Add("40LO-10.000C221F");
                            io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                            io.offlineCmdList.Add("40LO-10.000C321F");
                        }

                        io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C021F");
                        io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+10.000C121F");

                        // This is the same ID test as for the low limits, so the high-limit block
                        // has the same number of channels as the low-limit block.
                        if (io.module.ID == "87002" || io.module.ID == "7002")
                        {
                            io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                            io.offlineCmdList.Add("40HI+10.000C221F");
                            io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                            io.offlineCmdList.Add("40HI+10.000C321F");
                        }

                        // The DO and watchdog entries come after both limit blocks.
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        // A positive supportedProtocol adds the delay entry last. For ID 7002, the
                        // list then has 20 entries, or 19 without it.
                        if (io.supportedProtocol > 0)
                        {
                            io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                            io.offlineCmdList.Add("7ERD0021W");
                        }
                        break;
                    }
                // This list has eight input ranges but alarm limits for CH0 to CH3 only, all lows
                // before all highs. The delay entry is unconditional, for 23 entries, and no
                // DI_REVERSE entry is added.
                case "7003":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("2501000A0021F");
                        io.offlineTitleList.Add("CHANNEL_ENABLE_STATUS");
                        io.offlineCmdList.Add("245FF21F");
                        io.offlineTitleList.Add("CH0_INPUT_RANGE");
                        io.offlineCmdList.Add("247C0R0821F");
                        io.offlineTitleList.Add("CH1_INPUT_RANGE");
                        io.offlineCmdList.Add("247C1R0821F");
                        io.offlineTitleList.Add("CH2_INPUT_RANGE");
                        io.offlineCmdList.Add("247C2R0821F");
                        io.offlineTitleList.Add("CH3_INPUT_RANGE");
                        io.offlineCmdList.Add("247C3R0821F");
                        io.offlineTitleList.Add("CH4_INPUT_RANGE");
                        io.offlineCmdList.Add("247C4R0821F");
                        io.offlineTitleList.Add("CH5_INPUT_RANGE");
                        io.offlineCmdList.Add("247C5R0821F");
                        io.offlineTitleList.Add("CH6_INPUT_RANGE");
                        io.offlineCmdList.Add("247C6R0821F");
                        io.offlineTitleList.Add("CH7_INPUT_RANGE");
                        io.offlineCmdList.Add("247C7R0821F");
                        // A single module-wide SET_ALARM_STATUS entry comes before the limits.
                        io.offlineTitleList.Add("SET_ALARM_STATUS");
                        io.offlineCmdList.Add("40DA21F");
                        io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO+00.000C021F");
                        io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO+00.000C121F");
                        io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO+00.000C221F");
                        io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                        io.offlineCmdList.Add("40LO+00.000C321F");
                        io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+00.000C021F");
                        io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+00.000C121F");
                        io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+00.000C221F");
                        io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                        io.offlineCmdList.Add("40HI+00.000C321F");
                        io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                        io.offlineCmdList.Add("7E5000021F");
                        io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                        io.offlineCmdList.Add("7E30FF21F");
                        io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                        io.offlineCmdList.Add("7E121F");

                        io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                        io.offlineCmdList.Add("7ERD0021W");
                        break;
                    }

                // This list has a single entry, MODULE_CONFIG, with no channel, watchdog or delay
                // entries. After the padding loop, each of the five lists has length 1.
                case "7004":
                    {
                        io.hasOfflineCmdList = true;
                        io.offlineTitleList.Add("MODULE_CONFIG");
                        io.offlineCmdList.Add("250140060021F");
                        break;
                    }
                // Unknown IDs land here. The lists were replaced with empty ones at the top, so
                // they stay empty, and cmdDescList keeps whatever it held because the padding
                // below is skipped.
                default:
                    {
                        io.hasOfflineCmdList = false;
                        break;
                    }
            }

            // This runs only for a matched case. cmdDescList is cleared rather than replaced, so
            // it must already exist. The other two lists were created empty at the top and only
            // need filling.
            if (io.hasOfflineCmdList)
            {
                io.cmdDescList.Clear();

                // One slot per command keeps all five lists the same length. For example, 7033D
                // with firmware 512 has three commands, so cmdDescList and offlineRecList get
                // three empty strings and offlineCmdStatus becomes [-1, -1, -1]. The loop variable
                // is never read; only the count matters.
                foreach (string str in io.offlineCmdList)
                {
                    io.cmdDescList.Add("");
                    io.offlineRecList.Add("");
                    io.offlineCmdStatus.Add(-1);
                }
            }
            // True only when a case matched and the lists were padded. False means the caller gets
            // empty title, command, record and status lists.
            return io.hasOfflineCmdList;
        }
    }
}
