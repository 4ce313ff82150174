/*
 * Clears alarm latches on sensor channels and steps particulate, CO2 and CO offsets up or down by
 * 1 or 10. It also reloads every setting and fills two summary lists that set file values beside
 * values read from the module. Each command sent to the module is wrapped the same way:
 * Var.waitFlag is set, Var.waitReady is checked, and the flag is cleared afterwards. Each offset
 * setter reads its value back through the matching getter when the call succeeds, so the text
 * boxes show what the module holds rather than what was typed. Form load translates control texts,
 * loads configuration, sets the window title and lays out the settings and INI-comment controls.
 * UIRefresh repeats the loading steps, and both call UpdateSummarize once the values are read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frm102x : Form
    {
        #region Event
        /// <summary>
        /// Maps the clicked button's Tag to one analog-input channel and asks AIProtocol to clear
        /// that channel's alarm latch, passing 1 as the latch selector. Clear_Low_Latch passes 0
        /// for its channels. A tag that matches no case sends nothing, and the flag is still
        /// cleared. For example, Tag "CO2" builds a CmdDebug labelled Clear_CO2_High_Latch and
        /// clears the latch on ChCO2.
        /// </summary>
        private void Clear_High_Latch(object sender, EventArgs e)
        {
            // The cast throws if the handler is wired to something other than a Button, and
            // ToString throws on a null Tag. Either way this happens before the wait flag is
            // touched.
            string strTag = ((Button)sender).Tag.ToString();
            short wRetVal = 0;

            // The flag is raised before the readiness check and lowered at the end whether or not
            // a command ran, so every normal path leaves it false.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // Placeholder only: every matched case replaces it with a labelled CmdDebug before
                // passing it by reference.
                CmdDebug dbgI = new CmdDebug("");
                switch (strTag)
                {
                    // The three particulate tags and the six count tags all reuse the
                    // Clear_PM_High_Latch label; only the channel constant differs between them.
                    case "PM":                          
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPM25);                                                
                        break;
                    case "PM1":                        
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPM1);                       
                        break;
                    case "PM10":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPM10);
                        break;     
                    case "Cnt0":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt0);
                        break; 
                    case "Cnt1":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt1);
                        break; 
                    case "Cnt2":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt2);
                        break; 
                    case "Cnt3":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt3);
                        break;                          
                    case "Cnt4":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt4);
                        break; 
                    case "Cnt5":
                        dbgI = new CmdDebug("Clear_PM_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChPCnt5);
                        break; 
                    case "CO":
                        dbgI = new CmdDebug("Clear_CO_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChCO);
                        break; 
                    case "CO2":
                        dbgI = new CmdDebug("Clear_CO2_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChCO2);
                        break;   
                    case "Humidity":
                        dbgI = new CmdDebug("Clear_Humidity_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChHumid);
                        break;
                    // Celsius and Fahrenheit temperature and dew readings sit on separate
                    // channels, so each unit's latch is cleared on its own.
                    case "TemperatureC":
                        dbgI = new CmdDebug("Clear_Temperature_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChTempC);
                        break;
                    case "TemperatureF":
                        dbgI = new CmdDebug("Clear_Temperature_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChTempF);
                        break;
                    case "DewC":
                        dbgI = new CmdDebug("Clear_Dew_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChDewC);
                        break;
                    case "DewF":
                        dbgI = new CmdDebug("Clear_Dew_High_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 1, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Low-latch counterpart of Clear_High_Latch. Only humidity, temperature and dew tags are
        /// handled here. Particulate, count, CO and CO2 tags fall through and send nothing.
        /// </summary>
        private void Clear_Low_Latch(object sender, EventArgs e)
        {
            string strTag = ((Button)sender).Tag.ToString();
            short wRetVal = 0;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                CmdDebug dbgI = new CmdDebug("");
                switch (strTag)
                {
                    case "Humidity":
                        dbgI = new CmdDebug("Clear_Humidity_Low_Latch");
                        // The latch selector 0 here, against 1 in Clear_High_Latch, is the only
                        // difference in the call for the same channel.
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 0, ChHumid);
                        break;
                    case "TemperatureC":
                        dbgI = new CmdDebug("Clear_Temperature_Low_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 0, ChTempC);
                        break;
                    case "TemperatureF":
                        dbgI = new CmdDebug("Clear_Temperature_Low_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 0, ChTempF);
                        break;
                    case "DewC":
                        dbgI = new CmdDebug("Clear_Dew_Low_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 0, ChDewC);
                        break;
                    case "DewF":
                        dbgI = new CmdDebug("Clear_Dew_Low_Latch");
                        wRetVal = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgI, 0, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Selection index 1 hides the seconds box and its label. Any other index, including -1
        /// when nothing is selected, shows them.
        /// </summary>
        private void cboBuzzerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboBuzzer.SelectedIndex == 1)
            {
                txtBuzzer.Visible = false;
                lbSec.Visible = false;
            }
            else
            {
                txtBuzzer.Visible = true;
                lbSec.Visible = true;
            }
        }
        #endregion

        #region PM offset
        /// <summary>
        /// Sends one absolute particulate offset, with callers adding their step to the current box
        /// value first. On a zero return it reads the offset back so the box for that type shows
        /// the module's value. Types 0, 1 and 2 pick txtPMOffset, txtPM1Offset and txtPM10Offset in
        /// GetPMOffset.
        /// </summary>
        private void SetPMOffset(int type, double offset)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                short wRetVal = 0;

                CmdDebug dbgI = new CmdDebug("SetHumidityOffset");
                wRetVal = AIProtocol.SetPM25Offset(gIO, ref dbgI, type, offset);

                // The read-back runs while the wait flag is still set, so it belongs to the same
                // guarded exchange. A nonzero return leaves the box as it was before the click,
                // without the step.
                if (wRetVal == 0) GetPMOffset(type);
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Reads one particulate offset and writes it into the box chosen by type. It raises no
        /// wait flag of its own: SetPMOffset calls it under its flag, while load and refresh call
        /// it directly. A nonzero return, or a type outside 0 to 2, leaves every box unchanged.
        /// </summary>
        private void GetPMOffset(int type)
        {
            short wRetVal = 0;
            double hValue = 0.0;

            CmdDebug dbgI = new CmdDebug("");
            wRetVal = AIProtocol.GetPM25Offset(gIO, ref dbgI, type, ref hValue);

            if (wRetVal == 0)
                switch (type)
                {
                    case 0:
                        txtPMOffset.Text = Utility.Double2Str(hValue, 3, 0);
                        break;
                    case 1:
                        txtPM1Offset.Text = Utility.Double2Str(hValue, 3, 0);
                        break;
                    case 2:
                        txtPM10Offset.Text = Utility.Double2Str(hValue, 3, 0);
                        break;
                }
        }
        private void btnPM_Up_Offset_Click(object sender, EventArgs e)
        {
            // This read happens before SetPMOffset takes the wait flag; a box that holds no
            // number sends nothing.
            double hOffset;
            if (!double.TryParse(txtPMOffset.Text, out hOffset)) return;
            // The step is 10 when rdo10 is checked, else 1. With the box at 12.5, checking rdo10
            // sends 22.5, while the other choice sends 13.5.
            if (rdo10.Checked) hOffset = hOffset + 10;
            else hOffset = hOffset + 1;

            SetPMOffset(0,hOffset);
        }
        /// <summary>
        /// Mirrors the up handler with the step subtracted. A box at 12.5 with a step of 1 sends
        /// 11.5, and a negative result such as -0.5 from 0.5 is sent as is.
        /// </summary>
        private void btnPM_Down_Offset_Click(object sender, EventArgs e)
        {
            double hOffset;
            if (!double.TryParse(txtPMOffset.Text, out hOffset)) return;
            if (rdo10.Checked) hOffset = hOffset - 10;
            else hOffset = hOffset - 1;

            SetPMOffset(0, hOffset);
        }
        /// <summary>
        /// Same step rule as the type 0 buttons, aimed at type 1 and txtPM1Offset.
        /// </summary>
        private void btnPM1_Up_Offset_Click(object sender, EventArgs e)
        {
            double hOffset;
            if (!double.TryParse(txtPM1Offset.Text, out hOffset)) return;
            if (rdo10.Checked) hOffset = hOffset + 10;
            else hOffset = hOffset + 1;

            SetPMOffset(1, hOffset);
        }
        private void btnPM1_Down_Offset_Click(object sender, EventArgs e)
        {
            double hOffset;
            if (!double.TryParse(txtPM1Offset.Text, out hOffset)) return;
            if (rdo10.Checked) hOffset = hOffset - 10;
            else hOffset = hOffset - 1;

            SetPMOffset(1, hOffset);
        }
        /// <summary>
        /// Type 2 parses and refreshes txtPM10Offset.
        /// </summary>
        private void btnPM10_Up_Offset_Click(object sender, EventArgs e)
        {
            double hOffset;
            if (!double.TryParse(txtPM10Offset.Text, out hOffset)) return;
            if (rdo10.Checked) hOffset = hOffset + 10;
            else hOffset = hOffset + 1;

            SetPMOffset(2, hOffset);
        }
        private void btnPM10_Down_Offset_Click(object sender, EventArgs e)
        {
            double hOffset;
            if (!double.TryParse(txtPM10Offset.Text, out hOffset)) return;
            if (rdo10.Checked) hOffset = hOffset - 10;
            else hOffset = hOffset - 1;

            SetPMOffset(2, hOffset);
        }
        #endregion

        #region CO2 offset
        /// <summary>
        /// Shared handler for both CO2 offset buttons. Tag "0" adds the step and any other Tag
        /// subtracts it, with a step of 10 when rdo10 is checked and 1 otherwise. For example, a
        /// box at 400 with Tag "1" and a step of 10 sends 390, then reads the result back into
        /// txtCO2Offset.
        /// </summary>
        private void SetCO2Offset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double hOffset;
                // Unlike the particulate buttons, the box is parsed after the flag is raised. This
                // early return must therefore clear the flag itself, because the release at the
                // end is skipped.
                if (!double.TryParse(txtCO2Offset.Text, out hOffset)) { Var.waitFlag = false; return; }
                string strTag = ((Button)sender).Tag.ToString();

                if (strTag == "0")
                {
                    if (rdo10.Checked) hOffset = hOffset + 10;
                    else hOffset = hOffset + 1;
                }
                else
                {
                    if (rdo10.Checked) hOffset = hOffset - 10;
                    else hOffset = hOffset - 1;
                }

                short wRetVal = 0;

                CmdDebug dbgI = new CmdDebug("SetCO2Offset");
                wRetVal = AIProtocol.SetCO2Offset(gIO, ref dbgI, hOffset);

                // The box is rewritten only from the read-back. On a nonzero return it keeps its
                // text from before the click.
                if (wRetVal == 0) GetCO2Offset();
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Reads the CO2 offset into its box; a nonzero return leaves the box untouched. Load and
        /// refresh call it without the wait flag, and SetCO2Offset calls it while holding the flag.
        /// </summary>
        private void GetCO2Offset()
        {
            short wRetVal = 0;
            double hValue = 0.0;

            CmdDebug dbgI = new CmdDebug("");
            wRetVal = AIProtocol.GetCO2Offset(gIO, ref dbgI, ref hValue);

            if (wRetVal == 0)
                txtCO2Offset.Text = Utility.Double2Str(hValue, 3, 0);
        }
        #endregion

        #region CO offset
        /// <summary>
        /// Same pattern as SetCO2Offset for the CO channel. Tag "0" raises the offset by the step,
        /// any other Tag lowers it, and success is followed by a read-back through GetCOOffset.
        /// </summary>
        private void SetCOOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double hOffset;
                // An unparsable box releases the flag before leaving, since the release at the end
                // would otherwise be skipped.
                if (!double.TryParse(txtCOOffset.Text, out hOffset)) { Var.waitFlag = false; return; }
                string strTag = ((Button)sender).Tag.ToString();

                if (strTag == "0")
                {
                    if (rdo10.Checked) hOffset = hOffset + 10;
                    else hOffset = hOffset + 1;
                }
                else
                {
                    if (rdo10.Checked) hOffset = hOffset - 10;
                    else hOffset = hOffset - 1;
                }

                short wRetVal = 0;

                CmdDebug dbgI = new CmdDebug("SetCOOffset");
                wRetVal = AIProtocol.SetCOOffset(gIO, ref dbgI, hOffset);

                if (wRetVal == 0) GetCOOffset();
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Writes txtCOOffset only on a zero return, and holds no wait flag of its own.
        /// </summary>
        private void GetCOOffset()
        {
            short wRetVal = 0;
            double hValue = 0.0;

            CmdDebug dbgI = new CmdDebug("");
            wRetVal = AIProtocol.GetCOOffset(gIO, ref dbgI, ref hValue);

            if (wRetVal == 0)
                txtCOOffset.Text = Utility.Double2Str(hValue, 3, 0);
        }
        #endregion

        /// <summary>
        /// Reloads configuration, system settings, every offset, power-on safe values, watchdog and
        /// alarm settings, then rebuilds the summary lists. The gas offsets depend on the model
        /// string in ID: a match on DL1022 reads CO2 only, DL1021 reads CO only, DL1023 reads both,
        /// and any other ID reads neither. The checks run in that order, so the first substring
        /// found wins.
        /// </summary>
        public void UIRefresh()
        {
            LoadConfig(this.gIO);
            LoadSystem();
            GetTemperatureOffset();
            GetHumidityOffset();
            GetPMOffset(0);
            GetPMOffset(1);
            GetPMOffset(2);
            if (ID.IndexOf("DL1022") >= 0) GetCO2Offset();
            else if (ID.IndexOf("DL1021") >= 0) GetCOOffset();
            else if (ID.IndexOf("DL1023") >= 0)
            {
                GetCO2Offset();
                GetCOOffset();
            }
            GetPowerOnSafeConfig();
            wdt.GetWDTConfig();
            GetAlarmConfig();
            UpdateSummarize();
        }
        /// <summary>
        /// Fills lstIO and lstFile with "title = value" lines chosen by gIO.operateMode; any other
        /// mode leaves both lists as they were. When loading from the module, only lstIO is filled,
        /// with the module's values. When loading from a file, lstFile lists the file's values and,
        /// if a module is connected, lstIO lists the module's values beside them row for row.
        /// </summary>
        public void UpdateSummarize()
        {
            int idx = 0;
            // In file mode, module firmware heads lstIO when a module is connected, and the
            // configuration's firmware heads lstFile.
            string strInfo = "VERSION = " + this.gIO.module.Firmware;
            string strCmdInfo = "VERSION = " + this.gIO.module.configFirmware;
            string temp;
            string desc;
            string cmdDesc;
            int num;
            string code;
            string titleStr;

            if (gIO.operateMode == (int)OperateMode.LoadFromIO)
            {
                lstIO.Items.Clear();
                // A useProtocol value below 1 takes titles from offlineTitleList; otherwise they
                // come from modGETTitleList. In both cases cmdDescList is read at the title's
                // position, so it needs an entry for every title or the indexer throws.
                if (gIO.useProtocol < 1)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string item in gIO.offlineTitleList)
                        {
                            temp = item;
                            cmdDesc = gIO.cmdDescList[idx];
                            // A title with an empty description is left out, but idx still
                            // advances so the next title stays paired with its own description.
                            if (cmdDesc.Length > 0)
                            {
                                desc = string.Format("{0} = {1}", temp, gIO.cmdDescList[idx]);
                                lstIO.Items.Add(desc);
                            }
                            idx++;
                        }
                    }
                }
                else
                {
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string item in gIO.modGETTitleList)
                        {
                            titleStr = item;
                            // This branch lists every title, including those with empty
                            // descriptions.
                            desc = string.Format("{0} = {1}", titleStr, gIO.cmdDescList[idx]);
                            lstIO.Items.Add(desc);
                            idx++;
                        }
                    }
                }
            }
            else if (gIO.operateMode == (int)OperateMode.LoadFromFile)
            {
                idx = 0;
                lstFile.Items.Clear();
                lstFile.Items.Add(strCmdInfo);
                lstIO.Items.Clear();
                // Offline, lstIO gets no firmware line and, below, no rows at all.
                if (gIO.isOffline == false)
                {
                    lstIO.Items.Add(strInfo);
                }
                if (gIO.useProtocol < 1)
                {
                    // num keeps tempDescList in step with tempTitleList, while the idx that GetCmd
                    // sets for the same title indexes cmdDescList. The file value and the module
                    // value are therefore paired through the title rather than by one shared
                    // position.
                    num = 0;
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string item in gIO.tempTitleList)
                        {
                            temp = item;
                            // Reset to -1 before each lookup. A title for which GetCmd leaves it
                            // at -1 is skipped, though num still advances.
                            idx = -1;
                            code = gIO.GetCmd(temp, ref idx);
                            if (idx != -1)
                            {
                                // File entries with an empty value are left out of both lists.
                                if (gIO.tempDescList[num] != "")
                                {
                                    desc = string.Format("{0} = {1}", temp, gIO.tempDescList[num]);
                                    if (gIO.isOffline)
                                    {
                                        lstFile.Items.Add(desc);
                                    }
                                    else
                                    {
                                        // When connected, a row is added only if offlineTitleList
                                        // and cmdDescList both hold entries; otherwise the title
                                        // appears in neither list.
                                        if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                        {
                                            cmdDesc = string.Format("{0} = {1}", temp, gIO.cmdDescList[idx]);
                                            // A differing pair is marked in both lists on the same
                                            // row. With file value 5 and module value 7 for title
                                            // A, lstIO gets ">> A = 7" and lstFile gets ">> A =
                                            // 5"; equal values are added unmarked.
                                            if (cmdDesc != desc)
                                            {
                                                lstIO.Items.Add(">> " + cmdDesc);
                                                lstFile.Items.Add(">> " + desc);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(cmdDesc);
                                                lstFile.Items.Add(desc);
                                            }
                                        }
                                    }
                                }
                            }
                            num++;
                        }
                    }
                    // Offline file mode disables the refresh button, and this method never enables
                    // it again.
                    if (gIO.isOffline)
                        btnRefresh.Enabled = false;
                }
                else
                {
                    // Walks modGETTitleList and reads tempDescList and cmdDescList at the same
                    // running position idx, which starts at 0. Both lists must therefore be stored
                    // in modGETTitleList order with at least as many entries. Rows here are not
                    // filtered for empty values.
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string item in gIO.modGETTitleList)
                        {
                            titleStr = item;
                            desc = string.Format("{0} = {1}", titleStr, gIO.tempDescList[idx]);
                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(desc);
                            }
                            else
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    cmdDesc = string.Format("{0} = {1}", titleStr, gIO.cmdDescList[idx]);
                                    if (cmdDesc != desc)
                                    {
                                        lstIO.Items.Add(">> " + cmdDesc);
                                        lstFile.Items.Add(">> " + desc);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(cmdDesc);
                                        lstFile.Items.Add(desc);
                                    }
                                }
                            }
                            idx++;
                        }
                    }

                    if (gIO.isOffline)
                        btnRefresh.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Writes the command list to a file named by Utility.ToIOParameter(gIO) plus ".ini" in
        /// Document.searchResultPath, and does nothing when useProtocol is 1 or more. OpenOverwrite
        /// is handed "[SYSTEM]" first. Overwrite then gets a [COMMENTS] header, the
        /// OffLineIO.INIComment lines, a TOTAL line and one title=command line per command.
        /// </summary>
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < 1)
            {
                string filePath = Document.searchResultPath;
                string fileName = Utility.ToIOParameter(gIO) + ".ini";
                Log ini = new Log(filePath, fileName);
                int i;
                string line;

                ini.OpenOverwrite("[SYSTEM]");

                List<string> tText = new List<string>();
                tText.Add("[COMMENTS]");
                foreach (string item in OffLineIO.INIComment)
                {
                    line = item;
                    tText.Add(line);
                }
                // The count is written in unpadded hexadecimal: 26 commands give TOTAL=1A and 10
                // give TOTAL=A.
                tText.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                i = 0;
                foreach (string item in gIO.offlineCmdList)
                {
                    line = item;
                    // Each title is taken at the same position as its command, so offlineTitleList
                    // needs at least as many entries as offlineCmdList.
                    tText.Add(string.Format("{0}={1}", gIO.offlineTitleList[i], line));
                    i++;
                }
                ini.Overwrite(tText);
            }
        }
        /// <summary>
        /// Replaces whatever the status bar showed with msg.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

        /// <summary>
        /// UI text is read and, on the first load for this gIO, passed to Document.SaveUILanguage
        /// with "English" before LoadUIText applies the translations. Configuration and offsets are
        /// then read before the title, the monitor and the summary lists are set up. Finally the
        /// settings button and an iniComment control are placed depending on ru87K and on whether
        /// the module is remote, and the form is sized around btnExit and the tab control.
        /// </summary>
        private void frm102x_Load(object sender, EventArgs e)
        {
            GetUIText();
            // LangSaved is set before the save call, so while it stays true, later loads with this
            // gIO skip the save.
            if (gIO.LangSaved == false)
            {
                gIO.LangSaved = true;
                Document.SaveUILanguage(this.gIO, "English", this.gIO.uiName, this.gIO.uiValue, false);
            }
            LoadUIText();
            LoadConfig(this.gIO);
            LoadSystem();
            GetTemperatureOffset();
            GetHumidityOffset();           
            GetPMOffset(0);
            GetPMOffset(1);
            GetPMOffset(2);           
            if (ID.IndexOf("DL1022") >= 0) GetCO2Offset();
            else if (ID.IndexOf("DL1021") >= 0) GetCOOffset();
            else if (ID.IndexOf("DL1023") >= 0)
            {
                GetCO2Offset();
                GetCOOffset();
            }
            GetAlarmConfig();
            GetPowerOnSafeConfig();
            // Firmware is shown as four hex digits, so 4660 becomes 1234 and 18 becomes 0012. A
            // remote module shows firmware and the offline tag, a local offline one shows only the
            // tag, and a connected one shows firmware only.
            if (gIO.isRemote)
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", this.Firmware) + "]";
            this.RunMonitor();
            this.UpdateSummarize();
            // rdo10 is checked on every load, so the offset buttons start with a step of 10
            // whatever was chosen before.
            rdo10.Checked = true;
            rdo1th.Checked = true;
            if (!gIO.module.ru87K)
            {
                if (gIO.isRemote)
                {
                    // For a remote module, the settings button is moved off tbConfiguration onto
                    // the form so that its location is in form coordinates beside btnExit, and it
                    // is relabelled. The iniComment control then sits 10 pixels to its right and
                    // stays visible.
                    this.tbConfiguration.Controls.Remove(this.btnSetting);
                    this.Controls.Add(this.btnSetting);
                    this.btnSetting.Location = new System.Drawing.Point(this.btnExit.Left + this.btnExit.Width + 10, this.btnExit.Top);
                    this.btnSetting.Text = "Write Configurations to I/O Module";
                    iniCtrl = new iniComment(this.gIO);
                    this.Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(this.btnSetting.Left + this.btnSetting.Width + 10, this.btnSetting.Top);
                    iniCtrl.Height = btnSetting.Height + 10;
                }
                else
                {
                    // Locally, the button stays on tbConfiguration 30 pixels in from the right and
                    // bottom: with tbConfiguration 600 wide and the button 120 wide, its left edge
                    // is 450. The iniComment control is built beside btnExit but kept hidden.
                    this.btnSetting.Location = new System.Drawing.Point(this.tbConfiguration.Width - this.btnSetting.Width - 30, this.tbConfiguration.Bottom - this.btnSetting.Height - 30);
                    iniCtrl = new iniComment(this.gIO);
                    this.Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(this.btnExit.Left + this.btnExit.Width + 20, this.btnExit.Top);
                    iniCtrl.btnSaveAs.Height = this.btnExit.Height;
                    iniCtrl.Visible = false;
                }                
            }            
            else
            {
                this.btnSetting.Location = new System.Drawing.Point(this.tbConfiguration.Width - this.btnSetting.Width - 30, this.tbConfiguration.Bottom - this.btnSetting.Height - 30);
            }
            // The height is matched to btnExit before iniCtrl.AdjustUI is given the button.
            this.btnSetting.Height = btnExit.Height;
            iniCtrl.AdjustUI(this.btnSetting);
            // The form is sized to its lowest and rightmost controls. With btnExit at top 500 and
            // height 30 and a 22-pixel status bar, the height is 587.
            this.Height = this.btnExit.Top + this.btnExit.Height + this.statusBar.Height + 35;
            this.Width = this.tbConfiguration.Left + this.tbConfiguration.Width + 15;
        }
        /// <summary>
        /// Gives every control directly on the form Tahoma at its existing size and style. It then
        /// translates texts: each trimmed text is matched against gIO.uiName, and the first match
        /// at position k writes gIO.uiValue[k]. The walk reaches panels, tab pages, one nested tab
        /// control and panels on its pages; children of any other container keep their text. Form
        /// level skips combo boxes, text boxes, radio buttons and list boxes, tab pages skip combo
        /// boxes, text boxes, numeric up-downs and list boxes, and inside a panel every child is
        /// translated whatever its type.
        /// </summary>
        private void LoadUIText()            //loading language and cover UI text
        {
            FontStyle fs = FontStyle.Regular;
            float fsize = 10.0f;
            int k = 0;
            // Runs before the walk, which reads gIO.uiName and gIO.uiValue.
            Document.LoadUIText(ref this.gIO);
            try
            {
                foreach (Control c in base.Controls)
                {
                    fs = c.Font.Style;
                    fsize = c.Font.Size;
                    // Only form-level controls get a new font here; children that don't set their
                    // own font inherit it through the ambient Font property of WinForms.
                    c.Font = new Font("Tahoma", fsize, fs);

                    if (c is ComboBox)
                    {
                        continue;
                    }
                    else if (c is TextBox)
                    {
                        continue;
                    }
                    else if (c is RadioButton)
                    {
                        continue;
                    }
                    else if (c is Panel)
                    {
                        foreach (Control c3 in c.Controls)
                        {
                            // k restarts at 0 for each control so it tracks the position in
                            // uiName, and uiValue must hold an entry at every position that can
                            // match. With uiName holding Exit then Refresh, a control whose text
                            // is " Refresh " matches at k = 1 and takes uiValue[1].
                            k = 0;
                            foreach (string s in this.gIO.uiName)
                            {
                                if (c3.Text.Trim() == s)
                                {
                                    c3.Text = this.gIO.uiValue[k];
                                    break;
                                }
                                k++;
                            }
                        }
                    }
                    else if (c is TabControl)
                    {
                        // Each tab page's own caption is translated before its child controls are
                        // visited.
                        TabControl t = (TabControl)c;
                        for (int i = 0; i < t.TabPages.Count; i++)
                        {
                            k = 0;
                            foreach (string s in this.gIO.uiName)
                            {
                                if (t.TabPages[i].Text.Trim() == s)
                                {
                                    t.TabPages[i].Text = this.gIO.uiValue[k];
                                    break;
                                }
                                k++;
                            }
                            foreach (Control c2 in t.TabPages[i].Controls)
                            {
                                if (c2 is ComboBox)
                                {
                                    continue;
                                }
                                else if (c2 is TextBox)
                                {
                                    continue;
                                }
                                else if (c2 is NumericUpDown)
                                {
                                    continue;
                                }
                                else if (c2 is ListBox)
                                {
                                    continue;
                                }
                                else if (c2 is Panel)
                                {
                                    foreach (Control c3 in c2.Controls)
                                    {
                                        k = 0;
                                        foreach (string s in this.gIO.uiName)
                                        {
                                            if (c3.Text.Trim() == s)
                                            {
                                                c3.Text = this.gIO.uiValue[k];
                                                break;
                                            }
                                            k++;
                                        }
                                    }
                                }
                                else if (c2 is TabControl)
                                {
                                    // Inner tab pages follow the same caption lookup and skip
                                    // rules as the outer ones, with panels on them walked one
                                    // level further down.
                                    TabControl t2 = (TabControl)c2;
                                    for (int j = 0; j < t2.TabPages.Count; j++)
                                    {
                                        k = 0;
                                        foreach (string s in this.gIO.uiName)
                                        {
                                            if (t2.TabPages[j].Text.Trim() == s)
                                            {
                                                t2.TabPages[j].Text = this.gIO.uiValue[k];
                                                break;
                                            }
                                            k++;
                                        }
                                        foreach (Control c3 in t2.TabPages[j].Controls)
                                        {
                                            if (c3 is ComboBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is TextBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is NumericUpDown)
                                            {
                                                continue;
                                            }
                                            else if (c3 is ListBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is Panel)
                                            {
                                                foreach (Control c4 in c3.Controls)
                                                {
                                                    k = 0;
                                                    foreach (string s in this.gIO.uiName)
                                                    {
                                                        if (c4.Text.Trim() == s)
                                                        {
                                                            c4.Text = this.gIO.uiValue[k];
                                                            break;
                                                        }
                                                        k++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Any other control has its own text translated, but
                                                // its children are not visited.
                                                k = 0;
                                                foreach (string s in this.gIO.uiName)
                                                {
                                                    if (c3.Text.Trim() == s)
                                                    {
                                                        c3.Text = this.gIO.uiValue[k];
                                                        break;
                                                    }
                                                    k++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    k = 0;
                                    foreach (string s in this.gIO.uiName)
                                    {
                                        if (c2.Text.Trim() == s)
                                        {
                                            c2.Text = this.gIO.uiValue[k];
                                            break;
                                        }
                                        k++;
                                    }

                                }
                            }
                        }
                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        k = 0;
                        foreach (string s in this.gIO.uiName)
                        {
                            if (c.Text.Trim() == s)
                            {
                                c.Text = this.gIO.uiValue[k];
                                break;
                            }
                            k++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the walk and leaves later controls untranslated. It is
                // reported through EventCenter instead of reaching the caller.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }
    }
}
