/*
 * Runs the DL103x configuration form from opening to closing. On load it sets the title and layout
 * from the remote, offline and ru87K flags, records the designer captions into gIO, saves them
 * once as English and then applies the loaded language. It then reads configuration, offsets,
 * alarm and power-on settings from the module and builds the summary lists. UpdateSummarize shows
 * online values, or sets file values beside online values and marks the rows that differ. Closing
 * and timer1_Tick share runFlag, gIO.updateFinished and gIO.quit with the update thread so that
 * shutdown waits until that thread reports it has finished.
 */
namespace LANNOTRA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;

    public partial class frmDL103x : Form
    {
        /// <summary>
        /// Fills lstIO, and in LoadFromFile mode also lstFile, with "title = value" rows. In
        /// LoadFromIO mode titles are paired with cmdDescList by position. In LoadFromFile mode
        /// each file value from tempDescList is set beside the online value, and both rows get
        /// "&gt;&gt; " when they differ, so mismatches line up across the two lists.
        /// </summary>
        public void UpdateSummarize()
        {
            // In LoadFromIO mode q is the running position into cmdDescList. In file mode the DCON
            // path reuses q as the position that GetCmd returns, and the Modbus path uses it as a
            // running index again.
            var q = 0;
            // softFW is the firmware read from the module and fileFW is the firmware stored in the
            // loaded configuration, so the two list headers can be compared by eye.
            var softFW = string.Concat("VERSION = ", gIO.module.Firmware);
            var fileFW = string.Concat("VERSION = ", gIO.module.configFirmware);

            if (gIO.operateMode == (int)OperateMode.LoadFromIO) {
                //Online
                lstIO.Items.Clear();
                // Relies on the order of ProtocolID: every protocol numbered below Modbus_RTU
                // takes the DCON-style path, and Modbus_RTU and above take the Modbus path.
                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU) {
                    if (0 < gIO.offlineTitleList.Count) {
                        foreach (var title in gIO.offlineTitleList) {
                            // cmdDescList must hold at least as many entries as offlineTitleList,
                            // because entries are read by the same position q.
                            var msg = gIO.cmdDescList[q];
                            if (0 < msg.Length) {
                                var itemMsg = string.Format("{0} = {1}", title, gIO.cmdDescList[q]);
                                lstIO.Items.Add(itemMsg);
                            }

                            // q advances even when a description is empty and skipped, which keeps
                            // later titles paired with the right descriptions.
                            q++;
                        }
                    }
                } else {
                    if (0 < gIO.modGETTitleList.Count) {
                        foreach (var title in gIO.modGETTitleList) {
                            // Unlike the DCON path, Modbus rows are added even when the value is
                            // empty.
                            var itemMsg = string.Format("{0} = {1}", title, gIO.cmdDescList[q]);
                            lstIO.Items.Add(itemMsg);

                            q++;
                        }
                    }
                }
            } else if (gIO.operateMode == (int)OperateMode.LoadFromFile) {
                //Configuration
                q = 0;
                lstFile.Items.Clear();
                // lstFile is headed by the firmware from the file. lstIO gets the module firmware
                // only when online, because offline there is no module to report one.
                lstFile.Items.Add(fileFW);

                lstIO.Items.Clear();

                //==================================================================
                if (!gIO.isOffline) lstIO.Items.Add(softFW);
                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU) {
                    // n walks tempDescList in step with tempTitleList, while q is set separately
                    // by GetCmd for each title.
                    var n = 0;
                    if (0 < gIO.tempTitleList.Count && 0 < gIO.tempDescList.Count) {
                        foreach (var title in gIO.tempTitleList) {
                            // q is reset to -1 before every GetCmd call, so a title whose lookup
                            // leaves q unchanged is left out of both lists.
                            q = -1;
                            var cmd = gIO.GetCmd(title, ref q);
                            if (q != -1) {
                                // Titles with an empty file value are not listed at all.
                                if (gIO.tempDescList[n] != "") {
                                    var msg = string.Format("{0} = {1}", title, gIO.tempDescList[n]);
                                    if (gIO.isOffline) {
                                        lstFile.Items.Add(msg);
                                    } else {
                                        // Rows are compared only once online data is present.
                                        // Otherwise, when online, this title is added to neither
                                        // list.
                                        if (0 < gIO.offlineTitleList.Count && 0 < gIO.cmdDescList.Count) {
                                            var onlineMsg = string.Format("{0} = {1}", title, gIO.cmdDescList[q]);
                                            // Example: file value "9600" and online value "19200"
                                            // for the same title give ">> title = 19200" in lstIO
                                            // and ">> title = 9600" in lstFile.
                                            if (onlineMsg != msg) {
                                                lstIO.Items.Add(">> " + onlineMsg);
                                                lstFile.Items.Add(">> " + msg);
                                            } else {
                                                lstIO.Items.Add(onlineMsg);
                                                lstFile.Items.Add(msg);
                                            }
                                        }
                                    }
                                }
                            }

                            n++;
                        }
                    }
                    // Offline there is no module to read back from, so refreshing is disabled.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                } else {
                    // This path iterates modGETTitleList but checks tempTitleList, and q indexes
                    // both tempDescList and cmdDescList by position, starting from 0.
                    if (0 < gIO.tempTitleList.Count && 0 < gIO.tempDescList.Count) {
                        foreach (var title in gIO.modGETTitleList) {
                            var msg = string.Format("{0} = {1}", title, gIO.tempDescList[q]);
                            if (gIO.isOffline) {
                                lstFile.Items.Add(msg);
                            } else {
                                // Same compare-and-mark step as the DCON path, using the position
                                // q for both value lists.
                                if (0 < gIO.modGETTitleList.Count && 0 < gIO.cmdDescList.Count) {
                                    var onlineMsg = string.Format("{0} = {1}", title, gIO.cmdDescList[q]);
                                    if (onlineMsg != msg) {
                                        lstIO.Items.Add(">> " + onlineMsg);
                                        lstFile.Items.Add(">> " + msg);
                                    } else {
                                        lstIO.Items.Add(onlineMsg);
                                        lstFile.Items.Add(msg);
                                    }
                                }
                            }

                            q++;
                        }
                    }
                    // As on the DCON path, refresh is turned off when working offline.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
            }
        }

        /// <summary>
        /// For DCON protocols only, writes the offline command list to an .ini file under
        /// Document.searchResultPath. The file name is built from Utility.ToIOParameter(gIO).
        /// Modbus protocols write nothing.
        /// </summary>
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU) {

                var fullPath = Document.searchResultPath;
                var fileName = Utility.ToIOParameter(gIO) + ".ini";
                var command = new Log(fullPath, fileName);
                // The [SYSTEM] header goes through OpenOverwrite, and all remaining lines are then
                // passed together in one Overwrite call.
                command.OpenOverwrite("[SYSTEM]");
                var rlt = new List<string>();
                rlt.Add("[COMMENTS]");
                foreach (var comment in OffLineIO.INIComment) //Add Comments to ini
                    rlt.Add(comment);
                // The count is written in hexadecimal, so 26 commands become "TOTAL=1A".
                rlt.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count)); //Total Command Count
                var i = 0;
                foreach (var cmd in gIO.offlineCmdList) {
                    // Commands are paired with offlineTitleList by position, so that list must be
                    // at least as long as offlineCmdList.
                    rlt.Add(string.Format("{0}={1}", gIO.offlineTitleList[i], cmd)); //Command:Msg
                    i++;
                }
                command.Overwrite(rlt);
            }
        }

        public void OnUpdateMessage(string msg)
        {
            this.statusBar.Text = msg;
        }

        /// <summary>
        /// Converts the module's firmware value with DCONDatabase.ToFirmware. The form title shows
        /// it as four hex digits, so 261 appears as "0105".
        /// </summary>
        private int Firmware
        {
            get
            {
                return DCONDatabase.ToFirmware(gIO.module.Firmware);
            }
        }
        private string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }
        private short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        private short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        /// <summary>
        /// Polls until the update thread finishes. Closing enables this timer only when
        /// gIO.updateFinished was not yet set. Each tick counts waitTicks, and once the thread is
        /// done it runs the same shutdown block as Closing, then disables itself so that block runs
        /// once.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            waitTicks++;

            if (gIO.updateFinished) {
                gIO.quit = true;
                runFlag = false;
                // When Utility.Debug is set, the data pool of the active protocol family is saved,
                // using the same ProtocolID split as elsewhere.
                if (Utility.Debug) {
                    if ((int)ProtocolID.Modbus_RTU <= gIO.useProtocol) {
                        if (gIO.hasModbusTable == false) {
                            gIO.SaveModbusPool(true, false);
                        } else {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU) {
                        gIO.SaveDCONPool(true, false);
                    }
                }

                // These flags record that the form is no longer active and may shut down.
                activated = false;
                updateFinished = true;
                canShutdown = true;

                // Unsubscribing stops the event source from holding a reference to this form and
                // calling it after it closes.
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Order matters here. GetUIText must record the designer captions before LoadUIText
        /// replaces them. The module reads follow, and UpdateSummarize comes last so the lists show
        /// the values just loaded.
        /// </summary>
        private void frmDL103x_Load(object sender, EventArgs e)
        {
            //==================================================================
            if (gIO.isRemote)
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";

            // For modules without ru87K, remote mode moves btnSetting beside Exit and shows the
            // ini comment control. Local mode places btnSetting at the lower right of the tab and
            // hides the ini control.
            if (!gIO.module.ru87K) {
                //==================================================================
                if (gIO.isRemote) {
                    // Moving the button from the tab page into the form's Controls makes it
                    // visible whatever tab is selected. Its Location is then set in form
                    // coordinates.
                    tbConfiguration.Controls.Remove(btnSetting);
                    Controls.Add(btnSetting);
                    btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                    btnSetting.Text = "Write Configurations to I/O Module";

                    // iniCtrl is created only in the non-ru87K branches. The AdjustUI call below
                    // uses it in every branch.
                    iniCtrl = new iniComment(gIO);
                    Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                    iniCtrl.Height = btnSetting.Height + 10;
                } else {
                    btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                    iniCtrl = new iniComment(gIO);
                    Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                    iniCtrl.btnSaveAs.Height = btnExit.Height;
                    iniCtrl.Visible = false;
                }
            } else {
                //===================================================================
                //DL302/304
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
            }

            // Matching the Exit button height keeps the bottom row even before AdjustUI sizes the
            // ini control against btnSetting.
            this.btnSetting.Height = btnExit.Height;
            iniCtrl.AdjustUI(this.btnSetting);
            // Sizes the form to fit its contents: the bottom of Exit plus the status bar plus a
            // 35-pixel margin, and the right edge of the tab control plus 15.
            this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
            this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

            // Records the current captions into gIO. The first time only, they are saved as the
            // English language file, and LangSaved stops later opens with the same gIO from saving
            // again.
            GetUIText();
            if (!gIO.LangSaved) {
                gIO.LangSaved = true;
                Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }

            // Applies the translated captions before any module data is written into the controls.
            LoadUIText();
            LoadConfig(gIO);
            LoadSystem();
            GetTemperatureOffset();
            GetHumidityOffset();
            // GetPMOffset is called for indexes 0, 1 and 2, once per PM offset.
            GetPMOffset(0);
            GetPMOffset(1);
            GetPMOffset(2);
            GetCO2Offset();
            GetCOOffset();
            GetTVOCOffset();
            GetAlarmConfig();
            GetPowerOnSafeConfig();
            RunMonitor();
            UpdateSummarize();

            // Default radio selections are set after all loads, so they are the state the user
            // first sees.
            rdo10.Checked = true;
            rdo1th.Checked = true;

        }

        /// <summary>
        /// Reads the TVOC offset from the module. The text box is updated only when the call
        /// returns 0, so on failure it keeps its previous text.
        /// </summary>
        private void GetTVOCOffset()
        {
            var rlt = (short)0;
            var val = (double)0;
            var dbg = new CmdDebug("");
            rlt = AIProtocol.Get_TVOC_Offset(gIO, ref dbg, ref val);
            if (rlt == 0) {
                txtTVOCOffset.Text = Utility.Double2Str(val, 3, 0);
            }
        }

        /// <summary>
        /// Document.LoadUIText fills the parallel lists gIO.uiName and gIO.uiValue. Each visited
        /// control whose trimmed Text equals a uiName entry takes the uiValue at the same index,
        /// and the first match wins. Top-level controls also get the Tahoma font with their own
        /// size and style. The walk covers panels and tab pages down to a tab control nested inside
        /// a tab page. Children of other containers are not visited.
        /// </summary>
        private void LoadUIText()
        {
            var myFont = FontStyle.Regular;
            var size = (float)10;
            var n = 0;
            Document.LoadUIText(ref gIO);

            // Any exception stops the walk and is reported through EventCenter.Raise, so controls
            // after that point keep their current text.
            try {
                foreach (Control ctrlA in Controls) {
                    myFont = ctrlA.Font.Style;
                    size = ctrlA.Font.Size;
                    // The font is set before the type checks, so top-level combo boxes, text
                    // boxes, radio buttons and list boxes still get Tahoma even though their text
                    // is not changed.
                    ctrlA.Font = new System.Drawing.Font("Tahoma", size, myFont);
                    if (ctrlA is ComboBox) continue;
                    if (ctrlA is TextBox) continue;
                    if (ctrlA is RadioButton) continue;
                    //=== Form ======
                    if (ctrlA is Panel) {
                        foreach (Control ctrl in ctrlA.Controls) {
                            //=== Panel ======
                            n = 0;
                            // Linear search through the parallel lists. If uiName[2] equals the
                            // control's text, the text becomes uiValue[2] and the search stops.
                            foreach (string name in gIO.uiName) {
                                if (ctrl.Text.Trim() == name) {
                                    ctrl.Text = gIO.uiValue[n];
                                    break;
                                }
                                n++;
                            }
                        }
                    } else if (ctrlA is TabControl) {
                        var ctrl = (TabControl)ctrlA;
                        for (var i = 0; i < ctrl.TabPages.Count; i++) {
                            //==== TabPage====
                            n = 0;
                            foreach (string name in gIO.uiName) {
                                if (ctrl.TabPages[i].Text.Trim() == name) {
                                    ctrl.TabPages[i].Text = gIO.uiValue[n];
                                    break;
                                }
                                n++;
                            }

                            // Inside tab pages, input controls and list boxes are skipped so that
                            // user values are never matched as captions.
                            foreach (Control ctrlB in ctrl.TabPages[i].Controls) {
                                if (ctrlB is ComboBox) continue;
                                if (ctrlB is TextBox) continue;
                                if (ctrlB is NumericUpDown) continue;
                                if (ctrlB is ListBox) continue;
                                //====================
                                if (ctrlB is Panel) {
                                    foreach (Control ctrlC in ctrlB.Controls) {
                                        //===Panel===
                                        n = 0;
                                        foreach (string name in gIO.uiName) {
                                            if (ctrlC.Text.Trim() == name) {
                                                ctrlC.Text = gIO.uiValue[n];
                                                break;
                                            }
                                            n++;
                                        }
                                    }

                                } else if (ctrlB is TabControl) {
                                    var ctrlC = (TabControl)ctrlB;
                                    for (var j = 0; j < ctrlC.TabPages.Count; j++) {
                                        n = 0;
                                        foreach (string name in gIO.uiName) {
                                            if (ctrlC.TabPages[j].Text.Trim() == name) {
                                                ctrlC.TabPages[j].Text = gIO.uiValue[n];
                                                break;
                                            }
                                            n++;
                                        }
                                        foreach (Control ctrlD in ctrlC.TabPages[j].Controls) {
                                            //==TabPage===
                                            if (ctrlD is ComboBox) continue;
                                            if (ctrlD is TextBox) continue;
                                            if (ctrlD is NumericUpDown) continue;
                                            if (ctrlD is ListBox) continue;

                                            if (ctrlD is Panel) {
                                                foreach (Control ctrlE in ctrlD.Controls) {
                                                    //===Panel===
                                                    n = 0;
                                                    foreach (string name in gIO.uiName) {
                                                        if (ctrlE.Text.Trim() == name) {
                                                            ctrlE.Text = gIO.uiValue[n];
                                                            break;
                                                        }
                                                        n++;
                                                    }
                                                }
                                            } else {
                                                // Any non-panel control here, including a group box,
                                                // has only its own text translated. Its children are
                                                // not visited.
                                                n = 0;
                                                foreach (string name in gIO.uiName) {
                                                    if (ctrlD.Text.Trim() == name) {
                                                        ctrlD.Text = gIO.uiValue[n];
                                                        break;
                                                    }
                                                    n++;
                                                }
                                            }
                                        }
                                    }
                                } else {
                                    n = 0;
                                    foreach (string name in gIO.uiName) {
                                        if (ctrlB.Text.Trim() == name) {
                                            ctrlB.Text = gIO.uiValue[n];
                                            break;
                                        }
                                        n++;
                                    }
                                }
                            }
                        }
                    } else {
                        // Top-level list boxes are skipped for text, after their font has already
                        // been changed above.
                        if (ctrlA is ListBox) continue;
                        n = 0;
                        foreach (string name in gIO.uiName) {
                            if (ctrlA.Text.Trim() == name) {
                                ctrlA.Text = gIO.uiValue[n];
                                break;
                            }
                            n++;
                        }
                    }
                }
            } catch (System.Exception ex) {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Walks the same control tree as LoadUIText and passes each control's Name and trimmed
        /// Text to Document.AddUITextToIO. Empty texts are skipped for ordinary controls, while tab
        /// pages are always passed. Top-level radio buttons are not skipped here, unlike in
        /// LoadUIText.
        /// </summary>
        private void GetUIText()
        {
            var name = String.Empty;
            var value = string.Empty;
            var value2 = string.Empty;
            try {
                foreach (Control ctrlA in Controls) {
                    if (ctrlA is ComboBox) continue;
                    if (ctrlA is TextBox) continue;

                    //=== Form ======
                    if (ctrlA is Panel) {
                        //=== Panel ======
                        foreach (Control ctrlB in ctrlA.Controls) {
                            name = ctrlB.Name.Trim();
                            value = ctrlB.Text.Trim();
                            if (value != "" && value != null)
                                Document.AddUITextToIO(name, value, gIO);
                        }
                    } else if (ctrlA is TabControl) {
                        var ctrl = (TabControl)ctrlA;
                        for (var i = 0; i < ctrl.TabPages.Count; i++) {
                            //==== TabPage====
                            name = ctrl.TabPages[i].Name.Trim();
                            value = ctrl.TabPages[i].Text.Trim();
                            // Tab page captions are passed without the empty-text check used for
                            // other controls.
                            Document.AddUITextToIO(name, value, gIO);

                            foreach (Control ctrlB in ctrl.TabPages[i].Controls) {
                                if (ctrlB is ComboBox) continue;
                                if (ctrlB is TextBox) continue;
                                if (ctrlB is NumericUpDown) continue;
                                if (ctrlB is ListBox) continue;
                                //====================
                                if (ctrlB is Panel) {
                                    foreach (Control ctrlC in ctrlB.Controls) { //Panel
                                        name = ctrlC.Name.Trim();
                                        value = ctrlC.Text.Trim();
                                        if (value != "" && value != null)
                                            Document.AddUITextToIO(name, value, gIO);
                                    }
                                } else if (ctrlB is TabControl) {
                                    var ctrlC = (TabControl)ctrlB;
                                    for (var j = 0; j < ctrlC.TabPages.Count; j++) {
                                        name = ctrlC.TabPages[j].Name.Trim();
                                        value = ctrlC.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(name, value, gIO);

                                        foreach (Control ctrlD in ctrlC.TabPages[j].Controls) {
                                            //==TabPage===
                                            if (ctrlD is ComboBox) continue;
                                            if (ctrlD is TextBox) continue;
                                            if (ctrlD is NumericUpDown) continue;
                                            if (ctrlD is ListBox) continue;

                                            if (ctrlD is Panel) {
                                                foreach (Control ctrlE in ctrlD.Controls) {
                                                    //===Panel===
                                                    name = ctrlE.Name.Trim();
                                                    value = ctrlE.Text.Trim();
                                                    if (value != "" && value != null)
                                                        Document.AddUITextToIO(name, value, gIO);
                                                }
                                            } else {
                                                name = ctrlD.Name.Trim();
                                                value = ctrlD.Text.Trim();
                                                if (value != "" && value != null)
                                                    Document.AddUITextToIO(name, value, gIO);
                                            }
                                        }
                                    }
                                } else {
                                    name = ctrlB.Name.Trim();
                                    value = ctrlB.Text.Trim();
                                    if (value != "" && value != null)
                                        Document.AddUITextToIO(name, value, gIO);
                                }
                            }
                        }
                    } else {
                        if (ctrlA is ListBox) continue;
                        name = ctrlA.Name.Trim();
                        value = ctrlA.Text.Trim();
                        if (value != "" && value != null) Document.AddUITextToIO(name, value, gIO);
                    }
                }
            } catch (System.Exception ex) {
                // Any exception ends the walk, and the entries recorded before it remain in gIO.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Activated fires every time the form gains focus. The frmActivated guard makes runFlag
        /// and activated be set only on the first activation.
        /// </summary>
        private void frmDL103x_Activated(object sender, EventArgs e)
        {
            if (!this.frmActivated) {
                runFlag = true;
                this.frmActivated = true;
                activated = true;
            }
        }
        /// <summary>
        /// Clears runFlag so the update thread can stop, then waits 100 ms on the UI thread. If the
        /// thread has already reported it finished, shutdown is done here at once. Otherwise timer1
        /// is enabled to finish it later. This handler does not set e.Cancel.
        /// </summary>
        private void frmDL103x_Closing(object sender, CancelEventArgs e)
        {
            runFlag = false;
            gIO.hasFinishFirstUpdate = false;
            System.Threading.Thread.Sleep(100); //Wait UpdateThread to shutdown.
            waitTicks++;
            if (gIO.updateFinished) {
                gIO.quit = true;
                runFlag = false;
                if (Utility.Debug) {
                    if ((int)ProtocolID.Modbus_RTU <= gIO.useProtocol) {
                        if (gIO.hasModbusTable == false) {
                            gIO.SaveModbusPool(true, false);
                        } else {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU) {
                        gIO.SaveDCONPool(true, false);
                    }
                }

                activated = false;
                updateFinished = true;
                canShutdown = true;

                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
            }
            else timer1.Enabled = true;
        }

        /// <summary>
        /// Shared click handler for the clear-latch buttons. The button's Tag picks the channel,
        /// and every case calls ClearAI_AlarmLatch with 1 as its third argument.
        /// </summary>
        private void Clear_High_Latch(object sender, EventArgs e)
        {
            // Every button wired to this handler needs a non-null Tag, because ToString is called
            // on it directly. A tag that matches no case sends nothing.
            var sTag = ((Button)sender).Tag.ToString();
            var rlt = (short)0;
            // waitFlag is raised before waitReady is checked and lowered after the switch,
            // bracketing the module command.
            Var.waitFlag = true;

            // A command is sent only when Var.waitReady() returns true.
            if (Var.waitReady()) {
                var dbg = new CmdDebug("");
                switch (sTag) {
                    // "PM" maps to ChPM25, separate from "PM1" and "PM10". The particle-count tags
                    // reuse the PM debug label.
                    case "PM":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPM25);
                        break;
                    case "PM1":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPM1);
                        break;
                    case "PM10":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPM10);
                        break;
                    case "Cnt0":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt0);
                        break;
                    case "Cnt1":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt1);
                        break;
                    case "Cnt2":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt2);
                        break;
                    case "Cnt3":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt3);
                        break;
                    case "Cnt4":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt4);
                        break;
                    case "Cnt5":
                        dbg = new CmdDebug("Clear_PM_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChPCnt5);
                        break;
                    case "CO":
                        dbg = new CmdDebug("Clear_CO_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChCO);
                        break;
                    case "CO2":
                        dbg = new CmdDebug("Clear_CO2_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChCO2);
                        break;
                    case "TVOC":
                        dbg = new CmdDebug("Clear_TVOC_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChTVOC);
                        break;
                    case "Humidity":
                        dbg = new CmdDebug("Clear_Humidity_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChHumid);
                        break;
                    // The Celsius and Fahrenheit tags clear separate channels but share one debug
                    // label. The dew point cases below do the same.
                    case "TemperatureC":
                        dbg = new CmdDebug("Clear_Temperature_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChTempC);
                        break;
                    case "TemperatureF":
                        dbg = new CmdDebug("Clear_Temperature_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChTempF);
                        break;
                    case "DewC":
                        dbg = new CmdDebug("Clear_Dew_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChDewC);
                        break;
                    case "DewF":
                        dbg = new CmdDebug("Clear_Dew_High_Latch");
                        rlt = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbg, 1, ChDewF);
                        break;
                }
            }
            // Reset after the switch whether or not a command was sent.
            Var.waitFlag = false;

        }

    }
}
