/*
 * Load_Sensor_OfflineCmd picks a fixed, ordered set of offline commands for the module named by
 * io.module.ID and stores it in io as parallel lists: offlineTitleList holds a name for each entry
 * and offlineCmdList holds the command string at the same index. It first clears the flag and
 * gives io four new empty lists. One switch case, often shared by several spellings of an ID, then
 * appends title and command pairs, and a few cases add entries depending on a firmware number, the
 * exact ID or whether the ID contains "DL". For a module with a list, a closing pass gives every
 * command an empty description, an empty record and a status of -1, so all five per-command lists
 * end with the same count. The method returns the same flag it stores in io.hasOfflineCmdList.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class OfflineCmdList
    {
        /// <summary>
        /// Fills io with the offline command set for io.module.ID and returns true when that ID has
        /// one. Titles and commands are appended in pairs, so one index names one entry in
        /// offlineTitleList and offlineCmdList and, after the closing loop, in cmdDescList,
        /// offlineRecList and offlineCmdStatus too. Because io is passed by ref, the assignments
        /// reach the caller's variable whether CIO is a class or a struct. io and io.module must be
        /// non-null, and io.cmdDescList must already exist, because it is cleared rather than
        /// replaced. Repeat calls for the same module rebuild the lists, so entries never pile up.
        /// </summary>
        public static bool Load_Sensor_OfflineCmd(ref CIO io, bool needNotify)
        {
            // The flag starts false so that only a matching case can set it. The default branch
            // sets it false again, so an ID without a case returns false and skips the closing
            // loop.
            io.hasOfflineCmdList = false;
            // All four lists get new instances instead of being cleared. A list object that a
            // caller kept from an earlier call keeps its old contents, while io now points at an
            // empty one. offlineCmdStatus holds Int32 values and gets one -1 per command at the
            // end of the method.
            io.offlineCmdStatus = new List<Int32>();
            // offlineRecList gets one empty string per command in the closing loop. Nothing in
            // this method writes any other value into it.
            io.offlineRecList = new List<string>();
            // offlineTitleList and offlineCmdList are filled together below, title first and then
            // command, so their counts stay equal and entry i of one belongs to entry i of the
            // other. A new entry must be added to both at the same place, or every later title is
            // paired with the wrong command.
            io.offlineCmdList = new List<string>();
            io.offlineTitleList = new List<string>();
            // The switch compares io.module.ID with each case label by exact, case-sensitive
            // string equality, so "lc221" or an ID with a trailing space falls through to default,
            // and so does a null ID. Many labels share one body, so the spelling variants of a
            // module, with an E or WF suffix or with hyphens, get identical lists.
            switch (io.module.ID)
            {
                // LC221 gets 11 commands. CH0_AO_FOR_SAFE at index 3 and CH0_AO_FOR_POWER at index
                // 5 carry the same command string, so the two entries can be told apart only by
                // index or by title, not by command text. Each is followed by its own setter
                // entry: CH0_SET_AO_SAFE at index 4 and CH0_SET_AO_POWER at index 6.
                case "LC221":
                    // Each matching case sets the flag to true before it adds entries. This makes
                    // the closing block run and the method return true.
                    io.hasOfflineCmdList = true;
                    // MODULE_CONFIG is index 0 in every list except the one shared by DL110, DL120
                    // and the iSN201 spellings, which starts with a sensor offset instead.
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24902021F");
                    io.offlineTitleList.Add("CH0_AO_FOR_SAFE");
                    io.offlineCmdList.Add("23+00.0003EF");
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    io.offlineTitleList.Add("CH0_AO_FOR_POWER");
                    io.offlineCmdList.Add("23+00.0003EF");
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    // RESPONSE_DELAY_TIME is in every list except DL10's, but its position varies.
                    // Here it is index 8, before the watchdog pair. LC131, SC6104, CL213, DL1023
                    // and DL1038 put it after the watchdog pair, and the LC101 and PIR lists,
                    // which have no watchdog entries, end with it.
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    // Wherever SET_WDT_STATUS_TIMER and CLEAR_WDT_FLAG appear, the timer entry
                    // comes directly before the clear entry. The two strings used here are the
                    // ones repeated in every later list that has the pair, except that LC131 uses
                    // its own timer string.
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // LC223 gets 9 commands. It has no CH0_AO_FOR_ entries, puts CH0_SET_AO_POWER
                // before CH0_SET_AO_SAFE, and moves DI_REVERSE from index 1 to index 5 with a
                // different string than LC221's. Positions taken from the LC221 list therefore
                // cannot be reused here. A lookup by title finds the matching entry in both lists.
                case "LC223":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("25013F060021F");
                    io.offlineTitleList.Add("CH0_SET_RANGE_SLEW");
                    io.offlineCmdList.Add("24902021F");
                    io.offlineTitleList.Add("CH0_SET_AO_POWER");
                    io.offlineCmdList.Add("244021F");
                    io.offlineTitleList.Add("CH0_SET_AO_SAFE");
                    io.offlineCmdList.Add("7E5021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // iSN101 gets 8 commands, or 9 when the firmware check below passes. Where the CL
                // and DL lists have sensor offsets and limit entries, this list has BEEP_CONFIG
                // and LEAKAGE_INDEX.
                case "iSN101":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("256000060021F");
                    io.offlineTitleList.Add("BEEP_CONFIG");
                    // BEEP_CONFIG's string starts with the same 40BA prefix as the BUZZER_INTERVAL
                    // strings in the CL and DL lists, but it matches none of them.
                    io.offlineCmdList.Add("40BA0021F");
                    io.offlineTitleList.Add("LEAKAGE_INDEX");
                    io.offlineCmdList.Add("40LT0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    // ToFirmware turns io.module.Firmware into a number that is compared with
                    // 41219. At 41219 or higher, CH1_ALARM_MODE is inserted at index 4, which
                    // moves DO_POWER_ON_SAFE_VALUE from index 4 to index 5 and grows the list from
                    // 8 entries to 9. Below that value, the list has 8 entries and no CH1 entry.
                    // Code that reads this list by index has to allow for both layouts.
                    if (ToFirmware(io.module.Firmware) >= 41219)
                    {
                        io.offlineTitleList.Add("CH1_ALARM_MODE");
                        io.offlineCmdList.Add("40DAC121F");
                    }
                    // The entries after the firmware check are appended in the same order in both
                    // cases. Only their indexes change, never their order relative to each other.
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // Five IDs share one list, which differs only for LC103 (see below).
                case "LC101":
                case "LC103":
                case "LC101H":
                case "LC102":
                case "LC102H":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("252000060021F");
                    // DO_POWER_ON_VALUE is a different title from the DO_POWER_ON_SAFE_VALUE used
                    // by the other lists, and it is followed by SET_DO_POWER_ON_VALUE at index 2.
                    // A search for DO_POWER_ON_SAFE_VALUE finds nothing in this list.
                    io.offlineTitleList.Add("DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("4003EF");
                    io.offlineTitleList.Add("SET_DO_POWER_ON_VALUE");
                    io.offlineCmdList.Add("7E5P21F");
                    io.offlineTitleList.Add("ENABLE_DI_CONNECTION");
                    io.offlineCmdList.Add("24LC0021F");
                    // All but LC103 get POWERON_DELAY_TIME, as frm_LC reads and shows it for
                    // LC101, LC101H, LC102 and LC102H. They end with 6 commands and LC103 with 5,
                    // and RESPONSE_DELAY_TIME moves from index 4 to index 5.
                    if (io.module.ID != "LC103")
                    {
                        io.offlineTitleList.Add("POWERON_DELAY_TIME");
                        io.offlineCmdList.Add("24LC20BB821F");
                    }
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    // This RESPONSE_DELAY_TIME string ends in W, where most lists end it in F. The
                    // LC131 list uses the same W form, so copying the string from another block
                    // changes the command stored for these five IDs.
                    io.offlineCmdList.Add("7ERD0021W");
                    break;
                // LC131 gets 9 commands. Its SET_ALARM_STATUS string differs from the one stored
                // under the same title in the PIR lists, so the title alone does not fix the
                // command text across modules. As in SC6104, CL213, DL1023 and DL1038,
                // RESPONSE_DELAY_TIME comes last, after the watchdog pair.
                case "LC131":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("256040060021F");
                    io.offlineTitleList.Add("DI_REVERSE");
                    io.offlineCmdList.Add("7ED0021F");
                    io.offlineTitleList.Add("SET_ALARM_STATUS");
                    io.offlineCmdList.Add("40DA21F");
                    io.offlineTitleList.Add("DI_CHALARM");
                    io.offlineCmdList.Add("40AD0021F");
                    io.offlineTitleList.Add("DI_CHSHORTALARM");
                    io.offlineCmdList.Add("40AS0021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    // This timer string differs from 7E30FA21F, which every other list with
                    // SET_WDT_STATUS_TIMER uses. Code that matches the watchdog command by its
                    // text will not find it here.
                    io.offlineCmdList.Add("7E30FF21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021W");
                    break;
                // LC305 gets only 2 commands: MODULE_CONFIG at index 0 and RESPONSE_DELAY_TIME at
                // index 1. The closing loop therefore adds two descriptions, two records and two
                // -1 statuses.
                case "LC305":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250140060021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // Three IDs share this list of 12 commands. CH0_TEMPERATURE_OFFSET and the SC_
                // titles appear only in this block.
                case "SC6104":
                case "LC104":
                case "SC4104":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250000060021F");
                    io.offlineTitleList.Add("TEMPERATURE_FORMAT");
                    // TEMPERATURE_FORMAT and CH0_TEMPERATURE_OFFSET sit at indexes 1 and 2. The
                    // other lists name their temperature offset SENSOR_TEMPERATURE_OFFSET, so a
                    // title search for one form will not find the other.
                    io.offlineCmdList.Add("7EDC21F");
                    io.offlineTitleList.Add("CH0_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40A2C0T0021F");
                    io.offlineTitleList.Add("SC_TEMPERATURE_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+026.0021F");
                    io.offlineTitleList.Add("SC_TEMPERATURE_ALARM_RANGE");
                    io.offlineCmdList.Add("40DT+000.5021F");
                    // POWERON_DELAY_TIME at index 5 uses the same string as in the LC101 list.
                    // ENABLE_DI_CONNECTION at index 8 uses a different string from the LC101 entry
                    // at index 3, even though the two titles match.
                    io.offlineTitleList.Add("POWERON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC20BB821F");
                    io.offlineTitleList.Add("SC_RELAY_PROTECT_TIME");
                    io.offlineCmdList.Add("40PT0A21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("ENABLE_DI_CONNECTION");
                    io.offlineCmdList.Add("24LC01921F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // PIR130 gets 9 commands with the same nine titles as the PIR230 group, in a
                // different order. Here PIR_SENSITIVITY and PIR_LUMINANCE come before
                // PIR_ON_DELAY_TIME, at indexes 3 to 5, while the PIR230 list puts
                // PIR_ON_DELAY_TIME first, at index 3. The MODULE_CONFIG string matches the SC6104
                // group's, not the one used by the other PIR groups.
                case "PIR130":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250000060021F");
                    io.offlineTitleList.Add("SET_ALARM_STATUS");
                    io.offlineCmdList.Add("40EAL21F");
                    io.offlineTitleList.Add("HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+000.0021F");
                    io.offlineTitleList.Add("PIR_SENSITIVITY");
                    io.offlineCmdList.Add("24LCBC00121F");
                    io.offlineTitleList.Add("PIR_LUMINANCE");
                    io.offlineCmdList.Add("24LC5C00021F");
                    io.offlineTitleList.Add("PIR_ON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC7C00621F");
                    io.offlineTitleList.Add("PIR_BUZZER_MODE");
                    io.offlineCmdList.Add("24LC9C00021F");
                    io.offlineTitleList.Add("POWERON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC2006421F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // The four PIR231 spellings share 7 commands: the PIR130 titles without
                // PIR_SENSITIVITY and PIR_LUMINANCE. PIR_ON_DELAY_TIME, PIR_BUZZER_MODE,
                // POWERON_DELAY_TIME and HIGH_ALARM_LIMIT carry different strings from PIR130's,
                // so the groups cannot be merged just because their titles match.
                case "PIR231E":
                case "PIR231":
                case "PIR231WF":
                case "PIR-231-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SET_ALARM_STATUS");
                    // SET_ALARM_STATUS and HIGH_ALARM_LIMIT in the PIR lists have no channel part
                    // in either the title or the string, unlike the CHn_ titles of the
                    // multi-channel lists. The same string is stored under SET_ALARM_STATUS in all
                    // three PIR groups.
                    io.offlineCmdList.Add("40EAL21F");
                    io.offlineTitleList.Add("HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+065.0021F");
                    io.offlineTitleList.Add("PIR_ON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC7C00221F");
                    io.offlineTitleList.Add("PIR_BUZZER_MODE");
                    io.offlineCmdList.Add("24LC9C00321F");
                    io.offlineTitleList.Add("POWERON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC2000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // The PIR230 group gets 9 commands. Its MODULE_CONFIG, alarm, high-limit,
                // on-delay, power-on-delay and response-delay strings match the PIR231 group's.
                // PIR_SENSITIVITY and PIR_LUMINANCE are inserted after PIR_ON_DELAY_TIME, and
                // PIR_BUZZER_MODE uses a different string from PIR231's.
                case "PIR230E":
                case "PIR230":
                case "PIR230WF":
                case "PIR-230-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SET_ALARM_STATUS");
                    io.offlineCmdList.Add("40EAL21F");
                    io.offlineTitleList.Add("HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+065.0021F");
                    io.offlineTitleList.Add("PIR_ON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC7C00221F");
                    io.offlineTitleList.Add("PIR_SENSITIVITY");
                    io.offlineCmdList.Add("24LCBC00021F");
                    io.offlineTitleList.Add("PIR_LUMINANCE");
                    io.offlineCmdList.Add("24LC5C00021F");
                    io.offlineTitleList.Add("PIR_BUZZER_MODE");
                    io.offlineCmdList.Add("24LC9C00021F");
                    io.offlineTitleList.Add("POWERON_DELAY_TIME");
                    io.offlineCmdList.Add("24LC2000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // The iSN201 family, and the DL110 and DL120 with the same light, humidity and
                // temperature channels, have 32 commands: 3 sensor offsets; alarm mode, high limit and
                // low limit for CH0 to CH5 (18 entries); then 11 buzzer, DO, logging,
                // response-delay and watchdog entries.
                case "DL110":
                case "DL120":
                case "DL120E":
                case "iSN201E":
                case "iSN201":
                case "iSN201WF":
                case "iSN-201-WF":
                    io.hasOfflineCmdList = true;
                    // This list has no MODULE_CONFIG entry, so index 0 is SENSOR_LUX_OFFSET. Code
                    // that expects MODULE_CONFIG at index 0 gets a sensor offset for these seven
                    // IDs. The offsets fill indexes 0 to 2, and the alarm modes start at index 3.
                    io.offlineTitleList.Add("SENSOR_LUX_OFFSET");
                    io.offlineCmdList.Add("40LO+00000021F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    // The alarm-mode strings here use the 40EALC form, as the CL204, CL207 and
                    // CL208 lists do. Most other multi-channel lists use a 40DAC form under the
                    // same titles, so the string form cannot be inferred from the title.
                    io.offlineCmdList.Add("40EALC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    // The channel in each limit string follows the C near its end and must match
                    // the CHn in the title at the same index. Editing one without the other pairs
                    // a title with another channel's command.
                    io.offlineCmdList.Add("40HI+100.00C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+020000C521F");
                    io.offlineTitleList.Add("CH0_LOW_ALARM_LIMIT");
                    // Here every channel from CH0 to CH5 has a low limit to go with its high
                    // limit. In the CL lists, the first one to three channels have only a high
                    // limit.
                    io.offlineCmdList.Add("40LO+000.00C021F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000000C521F");
                    // In this list BUZZER_INTERVAL comes before BUZZER_STATUS. Some lists, such as
                    // CL204 and DL1038, put BUZZER_STATUS first, so the order of the two is not
                    // fixed across modules.
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // The sensor lists use two strings for DO_POWER_ON_SAFE_VALUE, plus a third in
                    // DL1023 and DL1038. This list shares its string with the CL203, CL207, CL208,
                    // CL210, CL211 and CL212 lists.
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    // In every list that has them, the five LOG_ entries appear together in this
                    // order: mode, overwrite, period, start, end. Their strings match across those
                    // lists, except that DL1038 has its own strings for all of them but
                    // LOG_OVERWRITE.
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL201 family, and the DL301 with the same CO, humidity and temperature
                // channels, has 31 commands. Low limits start at CH1, so CH0 has a high
                // limit but no low-limit entry. There is no BUZZER_STATUS entry in this block.
                case "DL301":
                case "CL201E":
                case "CL201":
                case "CL201WF":
                case "CL-201-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    // The gas offsets in the CL and DL blocks use a string that ends with a
                    // decimal point just before 21F, while the humidity and temperature offsets
                    // keep the 000.00 form. Take the form from an entry with the same title when
                    // adding one.
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    // CH1 is the first low limit, at index 16. CH0 has only its alarm mode at
                    // index 4 and its high limit at index 10, and the list closes with
                    // CLEAR_WDT_FLAG at index 30.
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    // CL201 and CL202 share this BUZZER_INTERVAL string. CL203 and DL1038 each
                    // have their own, and the remaining lists with this title share another.
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA3C21F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL202 group gets 32 commands: the CL201 layout with SENSOR_CO2_OFFSET in
                // place of SENSOR_CO_OFFSET, and AUTO_BASELINE inserted at index 27. Wherever
                // CL202 has a title that CL201 also has, the string is the same, so from index 27
                // on each CL201 entry sits one index later.
                case "CL202E":
                case "CL202":
                case "CL202WF":
                case "CL-202-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    // SENSOR_CO2_OFFSET takes index 1, the slot that SENSOR_CO_OFFSET holds in
                    // CL201. Apart from this entry, indexes 0 to 26 match CL201 title for title.
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    io.offlineCmdList.Add("40C2+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    // AUTO_BASELINE appears only in the CL202 and CL203 lists, and in both it
                    // comes directly before BUZZER_INTERVAL.
                    io.offlineTitleList.Add("AUTO_BASELINE");
                    io.offlineCmdList.Add("40ABC021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA3C21F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL203 group gets 35 commands: MODULE_CONFIG, CO and CO2 offsets, humidity
                // and temperature offsets, seven channels CH0 to CH6, then DO, the logging
                // entries, AUTO_BASELINE, BUZZER_INTERVAL, RESPONSE_DELAY_TIME and the watchdog
                // pair. CH0 and CH1 both use the high-limit string form that CH0 uses in the
                // one-offset lists, and neither has a low limit.
                case "CL203E":
                case "CL203":
                case "CL203WF":
                case "CL-203-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    // With CO at index 1 and CO2 at index 2, the humidity and temperature offsets
                    // move to indexes 3 and 4. Every alarm-mode entry therefore starts one index
                    // later than in CL201.
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    io.offlineCmdList.Add("40C2+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    // The CL lists follow one pattern: each extra gas offset shifts every later
                    // index by one and adds one alarm mode and one high limit, while the number of
                    // low limits stays at five. Six channels go with one gas offset, seven with
                    // two and eight with three.
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC621F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C621F");
                    // CH2_LOW_ALARM_LIMIT at index 19 opens the low limits. Its string carries the
                    // value text that CL201 gives CH1, and each later low and high limit likewise
                    // repeats CL201's text one channel number higher.
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C621F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("AUTO_BASELINE");
                    io.offlineCmdList.Add("40ABC021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA2521F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL204 group gets 35 commands: HCHO and TVOC offsets and seven channels with
                // 40EALC alarm-mode strings. BUZZER_STATUS and BUZZER_INTERVAL come right after
                // the low limits, at indexes 24 and 25, and DO_POWER_ON_SAFE_VALUE follows at
                // index 26, before the logging entries. There is no AUTO_BASELINE entry.
                case "CL204E":
                case "CL204":
                case "CL204WF":
                case "CL-204-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_HCHO_OFFSET");
                    // SENSOR_TVOC_OFFSET at index 2 uses the same string as the TVOC offset in the
                    // CL208 list. DL1038 uses a different one.
                    io.offlineCmdList.Add("40H2+00000.21F");
                    io.offlineTitleList.Add("SENSOR_TVOC_OFFSET");
                    io.offlineCmdList.Add("40VO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC621F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    // The CH0 and CH1 high-limit strings here differ from CL203's entries with the
                    // same titles, although the remaining limits match CL203's.
                    io.offlineCmdList.Add("40HI+00000.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00000.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C621F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C621F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL205 group gets 32 commands in the one-offset layout of CL201, with the NH3
                // offset at index 1. BUZZER_INTERVAL is at index 21 and BUZZER_STATUS at index 22,
                // ahead of DO_POWER_ON_SAFE_VALUE at index 23.
                case "CL205E":
                case "CL205":
                case "CL205WF":
                case "CL-205-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_NH3_OFFSET");
                    // SENSOR_NH3_OFFSET appears only in this list, and SENSOR_H2S_OFFSET appears
                    // only in CL206's.
                    io.offlineCmdList.Add("40NO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00000.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL206 group gets 32 commands. Unlike the other one-offset CL lists, it puts
                // DO_POWER_ON_SAFE_VALUE after the five logging entries, at index 28, directly
                // before RESPONSE_DELAY_TIME at index 29.
                case "CL206E":
                case "CL206":
                case "CL206WF":
                case "CL-206-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_H2S_OFFSET");
                    io.offlineCmdList.Add("40SO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    // The CL207, CL208 and DL1023 lists use this same temperature-offset string.
                    // DL1038 and the remaining lists use other strings for
                    // SENSOR_TEMPERATURE_OFFSET.
                    io.offlineCmdList.Add("40TO-001.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00000.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL207 group gets 32 commands: the HCHO offset, six channels with 40EALC
                // alarm modes, and BUZZER_STATUS, BUZZER_INTERVAL and DO_POWER_ON_SAFE_VALUE at
                // indexes 21 to 23, before the logging entries.
                case "CL207E":
                case "CL207":
                case "CL207WF":
                case "CL-207-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_HCHO_OFFSET");
                    // This SENSOR_HCHO_OFFSET string differs from the one CL204 stores under the
                    // same title, so the two HCHO lists do not share their offset entry.
                    io.offlineCmdList.Add("40H2+00001.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO-001.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00000.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL208 group gets 32 commands: the TVOC offset and 40EALC alarm modes, with
                // DO_POWER_ON_SAFE_VALUE at index 21, ahead of BUZZER_STATUS at index 22 and
                // BUZZER_INTERVAL at index 23.
                case "CL208E":
                case "CL208":
                case "CL208WF":
                case "CL-208-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_TVOC_OFFSET");
                    io.offlineCmdList.Add("40VO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO-001.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40EALC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00000.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL210 group gets 32 commands in the same title order as CL208, but with the
                // PM25 offset, 40DAC alarm-mode strings and the CH0 high-limit string that CL201
                // uses.
                case "CL210E":
                case "CL210":
                case "CL210WF":
                case "CL-210-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    // CL210 to CL213 all use this SENSOR_PM25_OFFSET string. DL1023 and DL1038
                    // each use a different one.
                    io.offlineCmdList.Add("40PO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH1_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C121F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL211 group gets 35 commands: PM25 and CO offsets and seven channels, with
                // low limits for CH2 to CH6 at indexes 19 to 23. Its MODULE_CONFIG string matches
                // the one used by PIR130 and the SC6104 group, not the one in the other CL lists.
                case "CL211E":
                case "CL211":
                case "CL211WF":
                case "CL-211-WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250000060021F");
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    io.offlineCmdList.Add("40PO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC621F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C621F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C621F");
                    if (io.module.ID.IndexOf("DL") >= 0)
                    {
                        io.offlineTitleList.Add("BACK_LIGHT");
                        io.offlineCmdList.Add("40BLB421F");
                    }
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // Four CL212 spellings and five DL302 spellings share this body, which differs
                // between them only by the BACK_LIGHT entry below. The list has PM25 and CO2
                // offsets and seven channels: 35 entries for a CL212 ID and 36 for a DL302 ID.
                case "CL212":
                case "CL212E":
                case "CL212WF":
                case "CL-212-WF":
                case "DL302E":
                case "DL302":
                case "DL302WF":
                case "DL-302-WF":
                case "DL302IP65":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    io.offlineCmdList.Add("40PO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    io.offlineCmdList.Add("40C2+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC621F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C621F");
                    io.offlineTitleList.Add("CH2_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C221F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C621F");
                    // IndexOf returns -1 when "DL" is absent, so the test passes when the ID
                    // contains it anywhere. Every DL302 label contains it and no CL212 label does.
                    // For DL302, BACK_LIGHT is inserted at index 24, which moves BUZZER_STATUS
                    // from index 24 to index 25 and pushes every later entry on by one, so
                    // CLEAR_WDT_FLAG ends at index 35 instead of 34.
                    if (io.module.ID.IndexOf("DL") >= 0)
                    {
                        io.offlineTitleList.Add("BACK_LIGHT");
                        io.offlineCmdList.Add("40BLB421F");
                    }
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5010121F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    break;
                // The CL213 and DL303 spellings share a list with PM25, CO and CO2 offsets and
                // eight channels, CH0 to CH7. The first three channels have only high limits, so
                // the low limits run from CH3 to CH7 at indexes 22 to 26.
                case "CL213":
                case "CL213E":
                case "CL213WF":
                case "CL-213-WF":
                case "DL303E":
                case "DL303":
                case "DL303WF":
                case "DL-303-WF":
                case "DL303IP65":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    // With three gas offsets ahead of humidity and temperature, the alarm modes
                    // start at index 6, one later than in the CL211 and CL212 lists.
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    io.offlineCmdList.Add("40PO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    io.offlineCmdList.Add("40C2+00000.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC621F");
                    io.offlineTitleList.Add("CH7_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC721F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00010.C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C621F");
                    io.offlineTitleList.Add("CH7_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C721F");
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C621F");
                    io.offlineTitleList.Add("CH7_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C721F");
                    // This is the same DL test as in the CL212 block. Every DL303 label contains
                    // DL, so DL303 IDs get 39 entries with BACK_LIGHT at index 27, and CL213 IDs
                    // get 38. RESPONSE_DELAY_TIME is last, at index 38 or 37.
                    if (io.module.ID.IndexOf("DL") >= 0)
                    {
                        io.offlineTitleList.Add("BACK_LIGHT");
                        io.offlineCmdList.Add("40BLB421F");
                    }
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE0021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    // Here DO_POWER_ON_SAFE_VALUE uses the same string as in the CL201 group and
                    // comes after the logging entries, followed by the watchdog pair and then
                    // RESPONSE_DELAY_TIME.
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E5000021F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // DL10 has 3 commands: MODULE_CONFIG and its humidity and temperature offsets.
                case "DL10":
                    io.hasOfflineCmdList = true;
                    // DL10's list has no alarm, logging, buzzer, watchdog or response-delay
                    // entries, so the closing loop creates three slots in each per-command list.
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO+000.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO+000.0021F");
                    break;
                // The three DL1023 spellings share 56 commands. MODULE_CONFIG is followed by seven
                // offsets at indexes 1 to 7, including PM1 and PM10. Alarm modes for CH0 to CH15
                // fill indexes 8 to 23, high limits fill 24 to 39 and low limits fill 40 to 44.
                // The logging entries, the buzzer pair, DO, the watchdog pair and
                // RESPONSE_DELAY_TIME fill indexes 45 to 55.
                case "DL1023":
                case "DL1023E":
                case "DL1023WF":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00000.21F");
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    // The CO2, PM and humidity offset strings here carry a minus sign, unlike the
                    // CL lists' strings under the same titles. The CO offset matches the CL lists'
                    // string, and DL1038 uses different strings again.
                    io.offlineCmdList.Add("40C2-00010.21F");
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    io.offlineCmdList.Add("40PO-00010.21F");
                    io.offlineTitleList.Add("SENSOR_PM1_OFFSET");
                    io.offlineCmdList.Add("40P1O-00010.21F");
                    io.offlineTitleList.Add("SENSOR_PM10_OFFSET");
                    io.offlineCmdList.Add("40P10O-00010.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO-001.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO-001.0021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC621F");
                    io.offlineTitleList.Add("CH7_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC721F");
                    io.offlineTitleList.Add("CH8_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC821F");
                    io.offlineTitleList.Add("CH9_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC921F");
                    // From CH10 on, the channel part of each alarm-mode and high-limit string
                    // continues with the single characters A to F, so CH10 pairs with CA and CH15
                    // with CF. DL1038 writes every channel with two characters instead.
                    io.offlineTitleList.Add("CH10_ALARM_MODE");
                    io.offlineCmdList.Add("40DACA21F");
                    io.offlineTitleList.Add("CH11_ALARM_MODE");
                    io.offlineCmdList.Add("40DACB21F");
                    io.offlineTitleList.Add("CH12_ALARM_MODE");
                    io.offlineCmdList.Add("40DACC21F");
                    io.offlineTitleList.Add("CH13_ALARM_MODE");
                    io.offlineCmdList.Add("40DACD21F");
                    io.offlineTitleList.Add("CH14_ALARM_MODE");
                    io.offlineCmdList.Add("40DACE21F");
                    io.offlineTitleList.Add("CH15_ALARM_MODE");
                    io.offlineCmdList.Add("40DACF21F");
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00050.C021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+01000.C121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00100.C221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+100.00C621F");
                    io.offlineTitleList.Add("CH7_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+212.00C721F");
                    io.offlineTitleList.Add("CH8_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00100.C821F");
                    io.offlineTitleList.Add("CH9_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00100.C921F");
                    io.offlineTitleList.Add("CH10_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CA21F");
                    io.offlineTitleList.Add("CH11_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CB21F");
                    io.offlineTitleList.Add("CH12_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CC21F");
                    io.offlineTitleList.Add("CH13_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CD21F");
                    io.offlineTitleList.Add("CH14_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CE21F");
                    io.offlineTitleList.Add("CH15_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+30000.CF21F");
                    // Low limits exist only for CH3 to CH7, at indexes 40 to 44, even though alarm
                    // modes and high limits cover all sixteen channels.
                    io.offlineTitleList.Add("CH3_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+000.00C321F");
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-050.00C621F");
                    io.offlineTitleList.Add("CH7_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-058.00C721F");
                    // Unlike the CL lists, this list puts the logging entries straight after the
                    // limits, before the buzzer pair and DO_POWER_ON_SAFE_VALUE.
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    io.offlineCmdList.Add("40DLC021F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP00001021F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2014060100000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2014060200000021F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA1E21F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    // BUZZER_STATUS and DO_POWER_ON_SAFE_VALUE use longer strings here than in the
                    // CL lists. DL1038 stores the same DO_POWER_ON_SAFE_VALUE string but a
                    // different BUZZER_STATUS string.
                    io.offlineCmdList.Add("40BEFFFF21F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    io.offlineCmdList.Add("7E50F0F21F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // DL1038 gets 59 commands. MODULE_CONFIG is followed by eight offsets (TVOC, CO,
                // CO2, PM25, PM1, PM10, humidity and temperature) at indexes 1 to 8 and alarm
                // modes for CH0 to CH16 at indexes 9 to 25. Low limits fill 26 to 30 and high
                // limits fill 31 to 47. The buzzer pair, the logging entries, DO, the watchdog
                // pair and RESPONSE_DELAY_TIME fill indexes 48 to 58.
                case "DL1038":
                    io.hasOfflineCmdList = true;
                    io.offlineTitleList.Add("MODULE_CONFIG");
                    io.offlineCmdList.Add("250100060021F");
                    io.offlineTitleList.Add("SENSOR_TVOC_OFFSET");
                    // Each offset string here differs from the strings other lists store under the
                    // same title. Offsets copied from DL1023 or the CL lists would change what
                    // DL1038 stores.
                    io.offlineCmdList.Add("40VO+00009.21F");
                    io.offlineTitleList.Add("SENSOR_CO_OFFSET");
                    io.offlineCmdList.Add("40CO+00019.21F");
                    io.offlineTitleList.Add("SENSOR_CO2_OFFSET");
                    io.offlineCmdList.Add("40C2+00010.21F");
                    io.offlineTitleList.Add("SENSOR_PM25_OFFSET");
                    io.offlineCmdList.Add("40PO+00009.21F");
                    io.offlineTitleList.Add("SENSOR_PM1_OFFSET");
                    io.offlineCmdList.Add("40P1O-00001.21F");
                    io.offlineTitleList.Add("SENSOR_PM10_OFFSET");
                    io.offlineCmdList.Add("40P10O+00009.21F");
                    io.offlineTitleList.Add("SENSOR_HUMIDITY_OFFSET");
                    io.offlineCmdList.Add("40HO-030.0021F");
                    io.offlineTitleList.Add("SENSOR_TEMPERATURE_OFFSET");
                    io.offlineCmdList.Add("40TO-000.3021F");
                    io.offlineTitleList.Add("CH0_ALARM_MODE");
                    // Channel numbers take two characters here, so each string is one character
                    // longer than its DL1023 counterpart. CH10 pairs with C0A and CH16 with C10.
                    io.offlineCmdList.Add("40DAC0021F");
                    io.offlineTitleList.Add("CH1_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0121F");
                    io.offlineTitleList.Add("CH2_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0221F");
                    io.offlineTitleList.Add("CH3_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0321F");
                    io.offlineTitleList.Add("CH4_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0421F");
                    io.offlineTitleList.Add("CH5_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0521F");
                    io.offlineTitleList.Add("CH6_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0621F");
                    io.offlineTitleList.Add("CH7_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0721F");
                    io.offlineTitleList.Add("CH8_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0821F");
                    io.offlineTitleList.Add("CH9_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0921F");
                    io.offlineTitleList.Add("CH10_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0A21F");
                    io.offlineTitleList.Add("CH11_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0B21F");
                    io.offlineTitleList.Add("CH12_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0C21F");
                    io.offlineTitleList.Add("CH13_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0D21F");
                    io.offlineTitleList.Add("CH14_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0E21F");
                    io.offlineTitleList.Add("CH15_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC0F21F");
                    io.offlineTitleList.Add("CH16_ALARM_MODE");
                    io.offlineCmdList.Add("40DAC1021F");
                    // In this list the low limits come before the high limits, the reverse of
                    // every other list that has both, and they cover only CH4 to CH8. The first
                    // limit entry here is CH4_LOW_ALARM_LIMIT, not CH0_HIGH_ALARM_LIMIT.
                    io.offlineTitleList.Add("CH4_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+020.00C0421F");
                    io.offlineTitleList.Add("CH5_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+015.55C0521F");
                    io.offlineTitleList.Add("CH6_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+060.00C0621F");
                    io.offlineTitleList.Add("CH7_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO-001.11C0721F");
                    io.offlineTitleList.Add("CH8_LOW_ALARM_LIMIT");
                    io.offlineCmdList.Add("40LO+030.00C0821F");
                    // The high limits then run from CH0 to CH16 at indexes 31 to 47. Each carries
                    // the same two-character channel form as the alarm modes at the matching
                    // channel.
                    io.offlineTitleList.Add("CH0_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00200.C0021F");
                    io.offlineTitleList.Add("CH1_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0121F");
                    io.offlineTitleList.Add("CH2_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00200.C0221F");
                    io.offlineTitleList.Add("CH3_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00200.C0321F");
                    io.offlineTitleList.Add("CH4_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+075.00C0421F");
                    io.offlineTitleList.Add("CH5_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+060.00C0521F");
                    io.offlineTitleList.Add("CH6_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+140.00C0621F");
                    io.offlineTitleList.Add("CH7_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+060.00C0721F");
                    io.offlineTitleList.Add("CH8_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+140.00C0821F");
                    io.offlineTitleList.Add("CH9_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00200.C0921F");
                    io.offlineTitleList.Add("CH10_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+00200.C0A21F");
                    io.offlineTitleList.Add("CH11_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0B21F");
                    io.offlineTitleList.Add("CH12_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0C21F");
                    io.offlineTitleList.Add("CH13_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0D21F");
                    io.offlineTitleList.Add("CH14_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0E21F");
                    io.offlineTitleList.Add("CH15_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C0F21F");
                    io.offlineTitleList.Add("CH16_HIGH_ALARM_LIMIT");
                    io.offlineCmdList.Add("40HI+10000.C1021F");
                    io.offlineTitleList.Add("BUZZER_STATUS");
                    io.offlineCmdList.Add("40BE01FFFF21F");
                    io.offlineTitleList.Add("BUZZER_INTERVAL");
                    io.offlineCmdList.Add("40BA0221F");
                    io.offlineTitleList.Add("LOG_SAMPLE_MODE");
                    // LOG_SAMPLE_MODE, LOG_SAMPLE_PERIOD and the start and end entries use strings
                    // found only in this list. LOG_OVERWRITE matches the other lists.
                    io.offlineCmdList.Add("40DLC121F");
                    io.offlineTitleList.Add("LOG_OVERWRITE");
                    io.offlineCmdList.Add("40DLO021F");
                    io.offlineTitleList.Add("LOG_SAMPLE_PERIOD");
                    io.offlineCmdList.Add("40DLP12010121F");
                    io.offlineTitleList.Add("LOG_START_TIME");
                    io.offlineCmdList.Add("40DLB2020081812000021F");
                    io.offlineTitleList.Add("LOG_END_TIME");
                    io.offlineCmdList.Add("40DLE2020081814000021F");
                    io.offlineTitleList.Add("DO_POWER_ON_SAFE_VALUE");
                    // DO_POWER_ON_SAFE_VALUE sits at index 55, after the logging entries. It is
                    // followed by the watchdog pair at indexes 56 and 57 and by
                    // RESPONSE_DELAY_TIME, last at index 58.
                    io.offlineCmdList.Add("7E50F0F21F");
                    io.offlineTitleList.Add("SET_WDT_STATUS_TIMER");
                    io.offlineCmdList.Add("7E30FA21F");
                    io.offlineTitleList.Add("CLEAR_WDT_FLAG");
                    io.offlineCmdList.Add("7E121F");
                    io.offlineTitleList.Add("RESPONSE_DELAY_TIME");
                    io.offlineCmdList.Add("7ERD0021F");
                    break;
                // Any ID without a case, a null ID included, lands here. The flag stays false, the
                // title, command, record and status lists stay empty, and the closing block is
                // skipped.
                default:
                    {
                        io.hasOfflineCmdList = false;
                        break;
                    }
            }
            // The closing block runs only for a module with a list. For an ID with no case,
            // cmdDescList keeps whatever it held before the call, while the other four lists are
            // new and empty.
            if (io.hasOfflineCmdList)
            {
                // cmdDescList is cleared in place rather than replaced, so it must already exist.
                // Any code holding the same list object sees it emptied and refilled.
                io.cmdDescList.Clear();
                // Each pass gives one index a slot in the three side lists, using only the count
                // of commands, never their text. Example: LC305 has 2 commands, so cmdDescList and
                // offlineRecList each end as two empty strings and offlineCmdStatus as [-1, -1].
                // For DL1038, each of them ends with 59 entries.
                foreach (string cmd in io.offlineCmdList)
                {
                    io.cmdDescList.Add("");
                    io.offlineRecList.Add("");
                    // -1 is the starting status for every command. This method sets no other value
                    // in offlineCmdStatus.
                    io.offlineCmdStatus.Add(-1);
                }
            }
            // The method returns the stored flag, so the result and io.hasOfflineCmdList agree
            // when the call completes: true for any ID with a case, false for the default branch.
            return io.hasOfflineCmdList;
        }
    }
}
