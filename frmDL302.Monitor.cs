/*
 * Runs the window for a gas and climate I/O module. On load it lays out the controls according to
 * the module and remote flags, records the original control captions and then swaps in translated
 * ones, and reads the configuration, sensor offsets and alarm settings before running one monitor
 * pass. RunMonitor does a single polling step only while runFlag is set. Activated sets runFlag;
 * Closing and timer1 clear it, then finish shutting down only once gIO.updateFinished shows that
 * no pass is in progress. The offset buttons write an adjusted CO or CO2 offset and read it back.
 * CL_212 creates a frmCL212 window and forwards each IPlugin call to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frmDL302 : System.Windows.Forms.Form
	{

        #region Main Area, forntend can only call these

        #region Save Labels
        /// <summary>
        /// Writes the offline command list to an .ini file only for protocols below 1. The file
        /// goes in Document.searchResultPath and is named from Utility.ToIOParameter(gIO). It holds
        /// the [SYSTEM] header, a [COMMENTS] section, a hex TOTAL count and one title=command line
        /// per entry.
        /// </summary>
        public void SaveOffCmd()
        {
            // For a useProtocol of 1 or more the method does nothing and no file is written.
            if (gIO.useProtocol < 1)
            {

                string path = Document.searchResultPath;
                string fileName = Utility.ToIOParameter(gIO) + ".ini";
                Log s = new Log(path, fileName);

                s.OpenOverwrite("[SYSTEM]");

                List<string> offCmds = new List<string>();
                offCmds.Add("[COMMENTS]");
                var des = OffLineIO.INIComment;
                foreach (var str in des)
                    offCmds.Add(str);
                // The count is written in hexadecimal, so 26 offline commands give "TOTAL=1A".
                offCmds.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));

                // i pairs each command with the title at the same position in offlineTitleList, so
                // that list needs at least as many entries as offlineCmdList.
                int i = 0;
                foreach (string cmd in gIO.offlineCmdList)
                {
                    offCmds.Add(String.Format("{0}={1}", gIO.offlineTitleList[i], cmd));
                    i++;
                }

                // All the lines collected after the [SYSTEM] header go to the file in one call.
                s.Overwrite(offCmds);

            }
        }
        #endregion

        /// <summary>
        /// Displays a message in the status bar; the plugin wrapper's OnUpdateMessage forwards
        /// here.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

        #region Form Load Handler
        /// <summary>
        /// Layout comes first, then the UI text pass, then device reads, and finally one monitor
        /// pass and a summary update. Order matters: GetUIText must record the original captions
        /// before LoadUIText overwrites them.
        /// </summary>
        private void frmDL302_Load(object sender, System.EventArgs e)
        {

            // When module.ru87K is false an iniComment control is built and placed. When it is
            // true, no iniComment is created and only the setting button is positioned.
            if(!gIO.module.ru87K)
            {
                // In remote mode the setting button moves off the configuration tab onto the form,
                // to the right of the exit button. It is relabelled, and a visible iniComment
                // control goes 10 px to its right.
                if (gIO.isRemote)
                {
                    tbConfiguration.Controls.Remove(btnSetting);
                    this.Controls.Add(btnSetting);
                    btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                    btnSetting.Text = "Write Configurations to I/O Module";
                    iniCtrl = new iniComment(gIO);
                    this.Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                    iniCtrl.Height = btnSetting.Height + 10;
                }
                else
                {
                    // Locally the button sits 30 px in from the bottom-right corner of the
                    // configuration tab, and the iniComment control is created but hidden.
                    btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                    iniCtrl = new iniComment(gIO);
                    this.Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                    iniCtrl.btnSaveAs.Height = btnExit.Height;
                    iniCtrl.Visible = false;
                }
                
                // AdjustUI receives the button only after the branch above has set its final
                // position and text.
                iniCtrl.AdjustUI(btnSetting);
            }
            else
            {
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
            }			

		    // The form is sized to fit around the exit button and status bar with a 35 px margin,
		    // and is 15 px wider than the tab control's right edge.
		    btnSetting.Height = btnExit.Height;  
            this.Height = btnExit.Top + btnExit.Height+statusBar.Height+35;
            this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

            // Records each control's name and current caption into gIO, so there is a source table
            // to translate from.
            GetUIText();

            // LangSaved makes the English table get saved only once per gIO; later loads of the
            // form skip the save.
            if (!gIO.LangSaved)
            {
                gIO.LangSaved = true;
                Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue,false);
            }

            LoadUIText();

            LoadConfig(gIO);
            LoadSystem();

			// hard coding 
			if(ID.IndexOf("DL301")>=0 || ID.IndexOf("CL201")>=0)
			{
                // Substrings of ID choose which gas offsets are read. DL301 or CL201 reads only
                // CO, DL302 or CL202 reads only CO2, and any other ID reads both.
                GetCOOffset();
			}
			else if(ID.IndexOf("DL302")>=0 || ID.IndexOf("CL202")>=0)
			{
                GetCO2Offset();
			}
			else
			{
                GetCOOffset();
                GetCO2Offset();
			}
            // Temperature and humidity offsets are read for every ID.
            GetTemperatureOffset();
            GetHumidityOffset();

            GetPowerOnSafeConfig();
            GetAlarmConfig();
            // Remote shows the firmware as four hex digits plus an offline tag, so Firmware 261
            // gives "Firmware[0105]". Offline without remote omits the firmware, and online shows
            // only the firmware.
            if (gIO.isRemote)
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else
            this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            // A pass runs here only if runFlag is already set. Otherwise this call just marks
            // gIO.updateFinished.
            RunMonitor();
            UpdateSummarize();

        }
        /// <summary>
        /// Loads the translation table into gIO, then walks the controls and replaces any text that
        /// matches an entry in uiName with the uiValue at the same index. It visits top-level
        /// controls, panel children, tab pages and their controls, one nested level of tab pages,
        /// and panels on those nested pages. Anything deeper is not visited.
        /// </summary>
        void LoadUIText()
        {
            FontStyle fs = FontStyle.Regular;
            float fSize = 10f;
            int i = 0;
            Document.LoadUIText(ref gIO);
            try
            {
                foreach (Control item in Controls)
                {
                    fs = item.Font.Style;
                    fSize = item.Font.Size;
                    // Every top-level control is switched to Tahoma, keeping its size and style,
                    // before the type checks below. Skipped controls therefore still change font.
                    item.Font = new Font("Tahoma", fSize, fs);
                    // Top-level combo boxes, text boxes and radio buttons keep their text
                    // untranslated.
                    if (item is ComboBox)
                        continue;
                    if (item is TextBox)
                        continue;
                    if (item is RadioButton)
                        continue;

                    // Inside a top-level panel every child is compared, with no type filter,
                    // unlike the filtered controls on tab pages.
                    if (item is Panel)
                    {
                        foreach (Control ctrl in item.Controls)
                        {

                            // i is reset before each search so it stays aligned with uiValue. The
                            // first trimmed match wins, so " Exit " matches an entry "Exit".
                            i = 0;
                            foreach (string str in gIO.uiName)
                            {
                                if (ctrl.Text.Trim() == str)
                                {
                                    ctrl.Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }

                        }
                        continue;

                    }
                    if (item is TabControl)
                    {
                        TabControl tbc = (TabControl)item;
                        // Each page title is translated first, then the controls on that page.
                        for(int p=0;p<tbc.TabPages.Count;p++)
                        {
                            i = 0;
                            foreach (string str in gIO.uiName)
                            {
                                if (tbc.TabPages[p].Text.Trim() == str)
                                {
                                    tbc.TabPages[p].Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }

                            foreach (Control ctrl in tbc.TabPages[p].Controls)
                            {
                                // On tab pages, combo boxes, text boxes, numeric up-downs and list
                                // boxes are skipped; radio buttons here are translated.
                                if (ctrl is ComboBox)
                                    continue;
                                if (ctrl is TextBox)
                                    continue;
                                if (ctrl is NumericUpDown)
                                    continue;
                                if (ctrl is ListBox)
                                    continue;
                                // Children of a panel on a tab page are all compared regardless of
                                // type, and the panel itself is not.
                                if (ctrl is Panel)
                                {
                                    foreach (Control p1 in ctrl.Controls)
                                    {
                                        i = 0;
                                        foreach (string str in gIO.uiName)
                                        {
                                            if (p1.Text.Trim() == str)
                                            {
                                                p1.Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                    }
                                    continue;
                                }
                                // A tab control inside a tab page gets the same treatment one
                                // level down: page titles, then filtered controls, with panels
                                // expanded.
                                if (ctrl is TabControl)
                                {
                                    TabControl tbc1 = (TabControl)ctrl;
                                    for (int p2 = 0; p2 < tbc1.TabPages.Count; p2++)
                                    {
                                        i = 0;
                                        foreach (string str in gIO.uiName)
                                        {
                                            if (tbc1.TabPages[p2].Text.Trim() == str)
                                            {
                                                tbc1.TabPages[p2].Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                        foreach (Control ctrl1 in tbc1.TabPages[p2].Controls)
                                        {
                                            if (ctrl1 is ComboBox)
                                                continue;
                                            if (ctrl1 is TextBox)
                                                continue;
                                            if (ctrl1 is NumericUpDown)
                                                continue;
                                            if (ctrl1 is ListBox)
                                                continue;
                                            if (ctrl1 is Panel)
                                            {
                                                foreach (Control p3 in ctrl1.Controls)
                                                {
                                                    i = 0;
                                                    foreach (string str in gIO.uiName)
                                                    {
                                                        if (p3.Text.Trim() == str)
                                                        {
                                                            p3.Text = gIO.uiValue[i];
                                                            break;
                                                        }
                                                        i++;
                                                    }
                                                }
                                                continue;
                                            }
                                            // Any control on a nested page that is not filtered
                                            // out and not a panel is compared directly.
                                            i = 0;
                                            foreach (string str in gIO.uiName)
                                            {
                                                if (ctrl1.Text.Trim() == str)
                                                {
                                                    ctrl1.Text = gIO.uiValue[i];
                                                    break;
                                                }
                                                i++;
                                            }
                                        }
                                    }
                                
                                }
                                else
                                {
                                    // Any control on a first-level page that is not filtered out,
                                    // not a panel and not a tab control is compared directly.
                                    i = 0;
                                    foreach (string str in gIO.uiName)
                                    {
                                        if (ctrl.Text.Trim() == str)
                                        {
                                            ctrl.Text = gIO.uiValue[i];
                                            break;
                                        }
                                        i++;
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    // A top-level list box is skipped; the panel and tab checks above have already
                    // handled their own types.
                    if (item is ListBox)
                        continue;
                    i = 0;
                    foreach (string str in gIO.uiName)
                    {
                        if (item.Text.Trim() == str)
                        {
                            item.Text = gIO.uiValue[i];
                            break;
                        }
                        i++;
                    }

                }
            }
            catch (Exception ee)
            {
                // Any exception ends the rest of the walk, so later controls keep their current
                // text, and the message is raised through EventCenter.
                EventCenter.Raise(ee.Message, "Exception at LoadUILanguage");
            }
        }
        /// <summary>
        /// Mirrors LoadUIText's traversal. It sends the trimmed name and text of each visited
        /// control to Document.AddUITextToIO, but only when the text is non-empty.
        /// </summary>
        void GetUIText()
        {
            string name = string.Empty;
            string value = string.Empty;
            string any = string.Empty;
            try
            {
                foreach (Control item in Controls)
                {
                    // Unlike LoadUIText, top-level radio buttons are not skipped here, so their
                    // captions are recorded.
                    if (item is ComboBox)
                        continue;
                    if (item is TextBox)
                        continue;
                    if (item is Panel)
                    {
                        foreach (Control ctrl in item.Controls)
                        {
                            name = ctrl.Name.Trim();
                            value = ctrl.Text.Trim();
                            if (value!="" && value != null)
                            {
                                // Panel children of every type are recorded, keyed by control
                                // name.
                                Document.AddUITextToIO(name, value, gIO);
                            }
                        }
                        continue;

                    }
                    if (item is TabControl)
                    {
                        TabControl tbc = (TabControl)item;
                        for (int p = 0; p < tbc.TabPages.Count; p++)
                        {

                            name = tbc.TabPages[p].Name.Trim();
                            value = tbc.TabPages[p].Text.Trim();
                            // Tab page titles are recorded even when empty, with no emptiness
                            // check.
                            Document.AddUITextToIO(name, value, gIO);

                            foreach (Control ctrl1 in tbc.TabPages[p].Controls)
                            {
                                if (ctrl1 is ComboBox)
                                    continue;
                                if (ctrl1 is TextBox)
                                    continue;
                                if (ctrl1 is NumericUpDown)
                                    continue;
                                if (ctrl1 is ListBox)
                                    continue;


                                if (ctrl1 is Panel)
                                {
                                    foreach (Control p3 in ctrl1.Controls)
                                    {
                                        name = p3.Name.Trim();
                                        value = p3.Text.Trim();
                                        
                                        if (value != "" && value != null)
                                        {
                                            Document.AddUITextToIO(name, value, gIO);
                                        }
                                    }
                                    continue;
                                }
                                if (ctrl1 is TabControl)
                                {
                                    TabControl tbc1 = (TabControl)ctrl1;
                                    for (int p2 = 0; p2 < tbc1.TabPages.Count; p2++)
                                    {
                                        name = tbc1.TabPages[p2].Name.Trim();
                                        value = tbc1.TabPages[p2].Text.Trim();
                                        
                                        // Nested page titles are likewise recorded
                                        // unconditionally.
                                        Document.AddUITextToIO(name, value, gIO);
                                        
                                        foreach (Control ctrl2 in tbc1.TabPages[p2].Controls)
                                        {
                                            if (ctrl2 is ComboBox)
                                                continue;
                                            if (ctrl2 is TextBox)
                                                continue;
                                            if (ctrl2 is NumericUpDown)
                                                continue;
                                            if (ctrl2 is ListBox)
                                                continue;
                                            if (ctrl2 is Panel)
                                            {
                                                foreach (Control p3 in ctrl2.Controls)
                                                {
                                                    name = p3.Name.Trim();
                                                    value = p3.Text.Trim();
                                                    
                                                    if (value != "" && value != null)
                                                    {
                                                        Document.AddUITextToIO(name, value, gIO);
                                                    }
                                                }
                                                continue;
                                            }
                                            name = ctrl2.Name.Trim();
                                            value = ctrl2.Text.Trim();
                                            if (value != "" && value != null)
                                            {
                                                Document.AddUITextToIO(name, value, gIO);
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    name = ctrl1.Name.Trim();
                                    value = ctrl1.Text.Trim();
                                    if (value != "" && value != null)
                                    {
                                        Document.AddUITextToIO(name, value, gIO);
                                    }
                                }
                            }
                        }
                        continue;
                    }
                    if (item is ListBox)
                        continue;
                    name = item.Name.Trim();
                    value = item.Text.Trim();
                    if (value != "" && value != null)
                    {
                        Document.AddUITextToIO(name, value, gIO);
                    }

                }
            }
            catch (Exception ee)
            {
                // An exception stops recording; captions not yet reached are missing from gIO's
                // table.
                EventCenter.Raise(ee.Message, "Exception at SaveUILanguage");
            }
        }
        #endregion
        #region Common Method Area

        /// <summary>
        /// Static, so one counter is shared by every instance of this form. Both timer1_Tick and
        /// the Closing handler increment it.
        /// </summary>
        static int waitTicks = 0;

        /// <summary>
        /// Performs one polling pass and returns its duration in gIO ticks. When runFlag is false,
        /// startLoopTime is not refreshed, so the value returned measures from the last pass that
        /// did start.
        /// </summary>
        public uint RunMonitor()
		{
            int step = 0;
			#region Local
            // For each DIP switch bit, a set bit shows the cmdLine caption and a cleared bit shows
            // the hwLine caption. Only the first four slots are filled.
            string[] cmdLine = new string[10];
            string[] hwLine = new string[10];
            cmdLine[0] = "DCON";
            cmdLine[1] = "Software Configuration";
            cmdLine[2] = "AA = Base + 16";
            cmdLine[3] = "INIT True";
            hwLine[0] = "Modbus RTU";
            hwLine[1] = "Hardware Configuration";
            hwLine[2] = "AA = Base";
            hwLine[3] = "INIT False";
            bool AA_Changed = false;
            #endregion

			#region Main Body
            if (runFlag)
            {
                // updateFinished is false for the whole pass, so timer1 and the Closing handler
                // hold off shutdown until it ends.
                startLoopTime = gIO.GetTicks();
                gIO.updateFinished = false;
                try
                {
                    #region 2 Call back methods 
                    // step records the last stage reached, for the status message. An exception in
                    // UpdateAlarmDO, for example, reports "step 1".
                    step = 0;
                    // DIP switch state is read only for IDs containing "CL" when useProtocol is
                    // not 2.
                    if (ID.IndexOf("CL") >= 0)
                    {
                        if (gIO.useProtocol != 2)
                        {
                            {
                                step = 0;
                                dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig,
                                                     ref hardwareFormat, ref hardwareTypeCode, ref AA_Changed);
                                step = 1;
                                ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                                step = 101;
                                // With dipArray[2] equal to 1, label 2 reads "AA = Base + 16";
                                // with 0 it reads "AA = Base".
                                if (dipArray[3] == 1) lbBit[3].Text = cmdLine[3];
                                else lbBit[3].Text = hwLine[3];
                                if (dipArray[2] == 1) lbBit[2].Text = cmdLine[2];
                                else lbBit[2].Text = hwLine[2];
                                if (dipArray[1] == 1) lbBit[1].Text = cmdLine[1];
                                else lbBit[1].Text = hwLine[1];
                                if (dipArray[0] == 1) lbBit[0].Text = cmdLine[0];
                                else lbBit[0].Text = hwLine[0];
                            }
                        }
                    }
                    ReadAI();                    
                    step = 1;
                    UpdateAlarmDO();
                    step = 2;
                    getDOAlarmON();
                    step = 3;
                    wdt.UpdateWDT();
                    step = 4;

                    log.UpdateLogStatus();

                    // Offline passes pause 10 ms, which throttles a loop that has no device I/O to
                    // wait on.
                    if (gIO.isOffline)
                        System.Threading.Thread.Sleep(10);

                    #endregion
                }
                catch (Exception ee)
                {
                    // The exception is not rethrown, so the loop time and updateFinished below are
                    // still set.
                    statusBar.Text = "RunMonitor Exception at step  " + ((step).ToString()) + "  " + ee.Message;
                }
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }
            // Set on every call, even when no pass ran, so callers know at least one call has
            // completed.
            gIO.hasFinishFirstUpdate = true;
            return( (uint)(gIO.GetTicks() - startLoopTime));
			#endregion

		}

        #endregion
        #endregion

        /// <summary>
        /// frmActivated makes this run only on the first activation; it turns on polling by setting
        /// runFlag.
        /// </summary>
        private void frmDL302_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
            }
        }

        /// <summary>
        /// Enabled by the Closing handler when a pass was still running. Each tick checks whether
        /// the pass has ended, then finishes shutdown and disables itself.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            waitTicks++;
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;
                // In debug mode the register pool is saved: the Modbus pool for protocol 1 and
                // above, the DCON pool below 1.
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (!gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
				updateFinished = true;
				canShutdown = true;

				// Unsubscribing with a new delegate instance works because delegates compare equal
				// by target and method.
				EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

				timer1.Enabled = false;
            }  
        }

        /// <summary>
        /// Clears runFlag and waits 100 ms for a running pass to end. If gIO reports the pass
        /// finished, shutdown completes here; otherwise timer1 is started to complete it later.
        /// </summary>
        void frmDL302_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            runFlag = false;
            // Reset so that callers see no completed update until polling restarts.
            gIO.hasFinishFirstUpdate = false;
            System.Threading.Thread.Sleep(100);
            waitTicks++;
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (!gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            } 
            else timer1.Enabled = true;
        }

        /// <summary>
        /// Lists each register of the active protocol table as four lines: name, command, reply and
        /// error status.
        /// </summary>
        private void btnShowCmd_Click(object sender, System.EventArgs e)
        {

            // The list is cleared first, so an empty table leaves it empty.
            lstEvent.Items.Clear();
            if (gIO.useProtocol < 1)
            {
                var rows = gIO.ShowDCONTable();
                if (rows.Count > 0)
                {
                    foreach (DCONReg reg in rows)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
            else
            {
                var rows = gIO.ShowModbusTable();
                if (rows.Count > 0)
                {
                    foreach (ModbusReg reg in rows)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Only recomputes the summary; no device command is sent from here.
            UpdateSummarize();

            return;


        }

        /// <summary>
        /// A button whose Tag is "0" raises the offset and any other Tag lowers it. The step is 10
        /// when rdo10 is checked and 1 otherwise. Var.waitFlag is set while this runs and cleared
        /// on every exit path.
        /// </summary>
        private void SetCO2Offset(object sender, System.EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // Text that is not a number writes nothing.
                double value;
                if (!double.TryParse(txtCO2Offset.Text, out value)) { Var.waitFlag = false; return; }

                // sender must be a Button with a non-null Tag, or this line throws.
                string button = ((Button)sender).Tag.ToString();
                if (button == "0")
                {
                    // A box showing 400 with rdo10 checked sends 410.
                    if (rdo10.Checked)
                        value += 10;
                    else
                        value++;
                }
                else
                {
                    if (rdo10.Checked)
                        value -= 10;
                    else
                        value--;
                }

                short ret = 0;
				CmdDebug dbg = new CmdDebug("SetCO2Offset");
				// A result of 0 means the write succeeded, so the device value is read back and
				// displayed. On failure the box keeps the user's text.
				ret = AIProtocol.SetCO2Offset(gIO, ref dbg, value);
                if (ret == 0)
                {
                    GetCO2Offset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Fills the CO2 offset box from the device using Utility.Double2Str(value, 3, 0); a
        /// nonzero result leaves the box unchanged.
        /// </summary>
        private void GetCO2Offset()
        {
            short res = 0;
            double value = 0;
            CmdDebug dbg = new CmdDebug("");
			res = AIProtocol.GetCO2Offset(gIO, ref dbg, ref value);
            if (res == 0)
            {
                txtCO2Offset.Text = Utility.Double2Str(value, 3, 0);
            }
        }

        /// <summary>
        /// Works like SetCO2Offset but for the CO offset, and shares the same rdo10 step choice.
        /// </summary>
        private void SetCOOffset(object sender, System.EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                // Text that does not parse sends nothing and releases the wait flag before
                // returning.
                if (!double.TryParse(txtCOOffset.Text, out value)) { Var.waitFlag = false; return; }

                string button = ((Button)sender).Tag.ToString();
                if (button == "0")
                {
                    if (rdo10.Checked)
                        value += 10;
                    else
                        value++;
                }
                else
                {
                    if (rdo10.Checked)
                        value -= 10;
                    else
                        value--;
                }

                short ret = 0;
                CmdDebug dbg = new CmdDebug("SetCOOffset");
                ret = AIProtocol.SetCOOffset(gIO, ref dbg, value);

                if (ret == 0)
                {
                    // Reads the value back only after a successful write, so the box shows what
                    // the device now holds.
                    GetCOOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Fills the CO offset box from the device; a nonzero result leaves the box unchanged.
        /// </summary>
        private void GetCOOffset()
        {
            short res = 0;
            double value = 0;
            CmdDebug dbg = new CmdDebug("");
			res = AIProtocol.GetCOOffset(gIO, ref dbg, ref value);
            if (res == 0)
            {
                txtCOOffset.Text = Utility.Double2Str(value, 3, 0);
            }
        }

        /// <summary>
        /// Saves the I/O summary through gIO; nothing on the form changes.
        /// </summary>
        private void btnCmdConfig_Click(object sender, System.EventArgs e)
        {
            gIO.SaveIOSummary();
        }
    }
    /// <summary>
    /// Plugin wrapper that owns one frmCL212 in fio. Every member except Execute dereferences fio,
    /// so Execute must run first. Each Execute call replaces fio with a new window.
    /// </summary>
    public class CL_212 : IPlugin
    {
        frmCL212 fio;
        #region IPlugin Members

        /// <summary>
        /// With show false the window is created but not shown, and DoRefresh updates it. With show
        /// true it is displayed. A failure is raised through EventCenter with the module ID.
        /// </summary>
        public void Execute(CIO io, bool ifOffline, bool show)
        {
            try
            {
                fio = new frmCL212(io, ifOffline);

                if (show==false)  //update information
                {
                    DoRefresh();
                }
                else
                {
                    fio.Show();
                }
            }
            catch (Exception ee)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", ee.Message);
            }


        }
        public void SaveOffline()
        {
            // Writes the window's offline command file.
            fio.SaveOffCmd();
        }

        public void DoRefresh()
        {
            fio.UIRefresh();
        }

        public uint Update()
        {
            // Runs one monitor pass on the window and returns its duration in ticks.
            return fio.RunMonitor();
        }

        public bool CanShutDown()
        {
            // True only after the window's shutdown sequence has completed.
            return fio.canShutdown;
        }

        public void Shutdown()
        {
            // Disposes the window; later calls through fio act on a disposed form.
            fio.Dispose();
        }

        #region IPlugin 成员


        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            fio.OnExceptionMessage(exceptionSource, msg);
        }
        public void OnConfigEvent(int grade, string title, string message)
        {
            fio.OnConfigEvent(grade, title, message);
        }
        public void OnUpdateMessage(string msg)
        {
            fio.OnUpdateMessage(msg);
        }
        public CIO GetIO()
        {
            return fio.gIO;
        }
        public bool CanUpdate()
        {
            // Reports the window's own updateFinished field, which its shutdown code sets.
            return fio.updateFinished;
        }
        #endregion
        #endregion
    }






}
