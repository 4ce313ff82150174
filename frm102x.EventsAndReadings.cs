/*
 * Routes configuration and exception events to message boxes, the event list box and the status
 * bar, but only while the form's activated flag is set. It also handles buttons that push module
 * settings, save or clear the event log, and close the form. ReadAI fills one text box per sensor
 * channel of the module in gIO. UpdateAlarmConfig writes per-channel alarm modes, limits and a
 * buzzer mask to the device. State shared across the handlers is gIO, runFlag, activated,
 * ckLogOption and Var.waitFlag, which the button handlers raise while they talk to the device and
 * lower again afterwards.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using LANNOTRA;
using System.Threading;

namespace LANNOTRA
{
    public partial class frm102x : System.Windows.Forms.Form
    {
        #region OnException EventCenter
        /// <summary>
        /// MessageBox.Show takes text then caption, so exceptionSource becomes the body and msg the
        /// caption. Nothing is shown while activated is false.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
                MessageBox.Show(exceptionSource, msg);
        }
        /// <summary>
        /// Grade selects how an event is surfaced. Grade 6 and any grade not listed fall through
        /// the switch and do nothing. When activated is false, nothing happens, including the
        /// status bar update.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
                switch (grade)
                {
                    // Grades 0 and 4 are the quiet path: no dialog, an event list entry only when
                    // ckLogOption is checked, and the status bar always updated.
                    case 0:
                    case 4:
                        if (ckLogOption.Checked == true)
                        {
                            // IndexOf matches substrings, so any title containing one of these
                            // three phrases is kept out of the list, for example "Ch3 Analog Input
                            // Under Range". Such titles still reach the status bar.
                            if (title.IndexOf("Analog Input Under Range") >= 0 ||
                                title.IndexOf("Analog Input Exceed Range") >= 0 ||
                                title.IndexOf("Host WDT Timeout") >= 0)
                            {
                                //Don't Add to Event List
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        // Status bar shows only the latest quiet event; each one overwrites the
                        // previous text.
                        statusBar.Text = title + "==>" + message;
                        break;
                    // Grade 1 logs to the list whether or not ckLogOption is checked, after the
                    // modal dialog is dismissed.
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // Grade 2 is fatal for this form. It logs only if ckLogOption is checked,
                    // shows the fixed Var text with message as caption, then clears runFlag before
                    // Close.
                    case 2:
                        if (ckLogOption.Checked == true) lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        // runFlag is cleared before Close, the same order btnExit_Click uses.
                        runFlag = false;
                        this.Close();
                        break;
                    // Grade 3 always logs and uses the fixed error text as the dialog body with
                    // message as caption. The form stays open.
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;
                    // Grades 5, 7 and 8 show a fixed Var text with title as the caption. The
                    // message itself appears only in the event list.
                    case 5:
                        MessageBox.Show(Var.msg_ModbusConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 7:
                        MessageBox.Show(Var.msg_DetectInitInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 8:
                        MessageBox.Show(Var.msg_DetectHardwareConfig, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
        }
        #endregion

        #region BasicConfigure
        /// <summary>
        /// Pushes the configuration to the module, either through iniCtrl for a remote module or
        /// directly after Var.waitReady succeeds. Var.waitFlag is raised for the duration and
        /// lowered at the end on every path, because exceptions are caught and not rethrown.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            Var.waitFlag = true;
            // A remote module skips the Var.waitReady check and the try block entirely.
            if (gIO.isRemote)
                iniCtrl.ToRemote();
            else if (Var.waitReady())
            {
                try
                {
                    short RetVal = 0;
                    byte tout = 0;
                    // Protocol 2 only sends WiFi settings, and only when the module ID contains
                    // "WF". Other IDs under protocol 2 send nothing, and LoadConfig is not called
                    // on this path.
                    if (gIO.useProtocol == 2)
                    {
                        if (gIO.module.ID.IndexOf("WF") >= 0)
                        {
                            RetVal = wifiCtrl.UpdateWiFiConfig();
                        }
                    }
                    else
                    {
                        //2.0 update config to io
                        RetVal = ioConfig.UpdateModuleConfig(ref gIO, tout);
                        // A non-zero result from UpdateModuleConfig closes the form with runFlag
                        // cleared. Zero reloads the derived settings from gIO through LoadConfig.
                        if (RetVal != 0)
                        {
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                        }
                        else
                        {
                            //Load Device Configure
                            LoadConfig(gIO);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions are reported through EventCenter rather than rethrown, so
                    // waitFlag is still lowered below.
                    EventCenter.Raise(ex.Message, "Show type code error");
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Replaces gIO with the given object and derives useDataFormat from it. The ID, AICh and
        /// other properties below read through gIO, so they reflect the new object afterwards.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            gIO = io;
            int idx=0;
            if (gIO.isRemote) idx = gIO.wantSetProtocol; else idx = gIO.useProtocol;

            // Keeps only the two low bits of FF, giving 0 to 3. For example, FF = 0x07 gives 3 and
            // FF = 0x04 gives 0.
            useDataFormat = (short)(gIO.FF & 0x03);
        }
        /// <summary>
        /// Writes every event list entry, in list order, through gIO.LogProtocol. An exception
        /// stops the loop at the failing entry; entries before it have already been written.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    gIO.LogProtocol(lstEvent.Items[i].ToString());
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Clears only the on-screen list; entries already written by btnSaveEvent_Click are
            // unaffected.
            this.lstEvent.Items.Clear();
        }
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            this.Close();
        }
        #endregion

        #region Push Button control
        /// <summary>
        /// These properties read gIO.module on every access instead of caching, so they follow
        /// whatever gIO currently holds.
        /// </summary>
        private int Firmware
        {
            get { return DCONDatabase.ToFirmware(gIO.module.Firmware); }
        }
        private string ID
        {
            get { return gIO.module.ID; }
        }
        private short AICh
        {
            get { return gIO.module.aiCh; }
        }
        private short DOCh
        {
            get { return gIO.module.doCh; }
        }
        /// <summary>
        /// Reads each sensor channel in turn and writes the value, or "Error" when the call returns
        /// non-zero, into its text box. The aL and state variables are reused across calls, so a
        /// failed read shows "Error" rather than the previous channel's value.
        /// </summary>
        private void ReadAI()
        {
            short RetVal = -1, chCO = 0;
            float aL = 0;
            short state = 0;
            CmdDebug oDbg = new CmdDebug("ReadAI");
            // CO is read only for IDs containing DL1021 or DL1023, and CO2 below only for DL1022
            // or DL1023, so a DL1023 reads both.
            if (ID.IndexOf("DL1023") >= 0 || ID.IndexOf("DL1021") >= 0)
            {
                RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChCO, chCO, 0x0e, ref aL, ref state);
                if (RetVal == 0) txtAICO.Text = aL.ToString(); else txtAICO.Text = "Error";
            }
            if (ID.IndexOf("DL1022") >= 0 || ID.IndexOf("DL1023") >= 0)
            {
                RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChCO2, chCO, 0x0e, ref aL, ref state);
                if (RetVal == 0) txtAICO2.Text = aL.ToString(); else txtAICO2.Text = "Error";
            }
            // The PM and particle-count channels are read for every module ID and shown with
            // aL.ToString(), without scaling.
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPM25, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtAIPM25.Text = aL.ToString(); else txtAIPM25.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPM1, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtAIPM1.Text = aL.ToString(); else txtAIPM1.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPM10, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtAIPM10.Text = aL.ToString(); else txtAIPM10.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt0, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt0.Text = aL.ToString(); else txtpCnt0.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt1, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt1.Text = aL.ToString(); else txtpCnt1.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt2, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt2.Text = aL.ToString(); else txtpCnt2.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt3, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt3.Text = aL.ToString(); else txtpCnt3.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt4, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt4.Text = aL.ToString(); else txtpCnt4.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChPCnt5, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0) txtpCnt5.Text = aL.ToString(); else txtpCnt5.Text = "Error";
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChHumid, chCO, 0x0e, ref aL, ref state);
            // Humidity, temperature and dew point values are divided by 100 when useProtocol is
            // greater than 0, then formatted by Utility.Float2Str. For example, a raw 2534 is
            // passed on as 25.34. With useProtocol 0 the raw value is formatted as is.
            if (RetVal == 0)
            {
                if (gIO.useProtocol > 0) txtAIHumid.Text = Utility.Float2Str(aL / 100, 3, 2); else txtAIHumid.Text = Utility.Float2Str(aL, 3, 2);
            }
            else
            {
                txtAIHumid.Text = "Error";
            }
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChTempC, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0)
            {
                if (gIO.useProtocol > 0) txtAITempC.Text = Utility.Float2Str(aL / 100, 3, 2); else txtAITempC.Text = Utility.Float2Str(aL, 3, 2);
            }
            else
            {
                txtAITempC.Text = "Error";
            }
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChDewC, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0)
            {
                if (gIO.useProtocol > 0) txtAIDewC.Text = Utility.Float2Str(aL / 100, 3, 2); else txtAIDewC.Text = Utility.Float2Str(aL, 3, 2);
            }
            else
            {
                txtAIDewC.Text = "Error";
            }
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChTempF, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0)
            {
                if (gIO.useProtocol > 0) txtAITempF.Text = Utility.Float2Str(aL / 100, 3, 2); else txtAITempF.Text = Utility.Float2Str(aL, 3, 2);
            }
            else
            {
                txtAITempF.Text = "Error";
            }
            RetVal = AIProtocol.ReadAI(gIO, ref oDbg, ChDewF, chCO, 0x0e, ref aL, ref state);
            if (RetVal == 0)
            {
                if (gIO.useProtocol > 0) txtAIDewF.Text = Utility.Float2Str(aL / 100, 3, 2); else txtAIDewF.Text = Utility.Float2Str(aL, 3, 2);
            }
            else
            {
                txtAIDewF.Text = "Error";
            }

        }
        /// <summary>
        /// Same wait pattern as btnSetting_Click. waitFlag is raised, the work runs only if
        /// Var.waitReady succeeds, and any exception from UpdateAlarmConfig is reported and
        /// waitFlag lowered.
        /// </summary>
        private void btnSetAlarm_Click(object sender, System.EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                try
                {
                    UpdateAlarmConfig();
                }
                catch (System.Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Exception at UpdateAlarmConfig");
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// For each channel, the mode combo index 0 disables the alarm; any other index enables it
        /// with mode[index]. The high limit from the matching text box is then written. Humidity,
        /// temperature and dew point channels also get a low limit. The sequence moves on whatever
        /// each call returns; only an exception stops it.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float HighLimit = 0, LowLimit = 0;
            short idx = 0;
            // Only indexes 1 and 2 are ever sent, since index 0 takes the disable branch. With no
            // selection, SelectedIndex is -1, mode[-1] throws, and btnSetAlarm_Click reports it
            // with nothing after that point written.
            string[] mode = { "D", "M", "L" };
            short RetVal = -1;
            // The order of this array fixes the buzzer mask bit for each channel: the element at
            // position n sets bit n. This default 16-entry list stays in effect for any ID not
            // matched by the switch below.
            CheckBox[] ckAlarm = new CheckBox[] { ckHCO, ckHCO2, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
            CmdDebug oDbg = new CmdDebug("");
            // An exact string match, unlike the IndexOf tests elsewhere in this file, so only the
            // twelve listed IDs pick a model-specific list.
            switch (ID)
            {
                case "DL1020":
                case "DL1020E":
                case "DL1020WF":
                    // Without CO and CO2 in the list, PM2.5 moves to bit 0. DL1021 and DL1022 keep
                    // one gas checkbox at bit 0, and DL1023 keeps both, at bits 0 and 1.
                    ckAlarm = new CheckBox[] { ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
                case "DL1021":
                case "DL1021E":
                case "DL1021WF":
                    ckAlarm = new CheckBox[] { ckHCO, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
                case "DL1022":
                case "DL1022E":
                case "DL1022WF":
                    ckAlarm = new CheckBox[] { ckHCO2, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
                case "DL1023":
                case "DL1023E":
                case "DL1023WF":
                    ckAlarm = new CheckBox[] { ckHCO, ckHCO2, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
            }
            // Each channel block below follows the same pattern. It reads the combo index,
            // disables or enables the alarm with a mode, then writes the high limit.
            idx = (short)cboModePM25.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPM25);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPM25, mode[idx]);
            }
            // The limit is written even when the alarm is disabled, so the device receives the
            // text box value in either case.
            HighLimit = Utility.Str2Float(txtHLimitPM25.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            // The fourth argument selects the limit: 1 is the high limit here, and 0 is the low
            // limit used for humidity and temperatures.
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPM25, (short)1, HighLimit);

            idx = (short)cboModePM1.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPM1);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPM1, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPM1.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPM1, (short)1, HighLimit);

            idx = (short)cboModePM10.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPM10);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPM10, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPM10.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPM10, (short)1, HighLimit);

            idx = (short)cboModePMCnt0.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt0);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt0, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt0.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt0, (short)1, HighLimit);

            idx = (short)cboModePMCnt1.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt1);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt1, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt1.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt1, (short)1, HighLimit);

            idx = (short)cboModePMCnt2.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt2);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt2, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt2.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt2, (short)1, HighLimit);

            idx = (short)cboModePMCnt3.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt3);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt3, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt3.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt3, (short)1, HighLimit);

            idx = (short)cboModePMCnt4.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt4);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt4, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt4.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt4, (short)1, HighLimit);

            idx = (short)cboModePMCnt5.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChPCnt5);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChPCnt5, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitPMCnt5.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChPCnt5, (short)1, HighLimit);

            // CO2 is configured only for IDs containing DL1022 or DL1023, and CO below only for
            // DL1021 or DL1023. The order of these commands does not affect the buzzer bit
            // positions, which come from ckAlarm.
            if (ID.IndexOf("DL1022") >= 0 || ID.IndexOf("DL1023") >= 0)
            {
                idx = (short)cboModeCO2.SelectedIndex;
                if (idx == 0)
                {
                    oDbg = new CmdDebug("DisableAI_ChAlarm");
                    RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChCO2);
                }
                else
                {
                    oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                    RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChCO2, mode[idx]);
                }
                HighLimit = Utility.Str2Float(txtHLimitCO2.Text);
                oDbg = new CmdDebug("Set_High_AlarmLimit");
                RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChCO2, (short)1, HighLimit);
            }
            if (ID.IndexOf("DL1021") >= 0 || ID.IndexOf("DL1023") >= 0)
            {
                idx = (short)cboModeCO.SelectedIndex;
                if (idx == 0)
                {
                    oDbg = new CmdDebug("DisableAI_ChAlarm");
                    RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChCO);
                }
                else
                {
                    oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                    RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChCO, mode[idx]);
                }
                HighLimit = Utility.Str2Float(txtHLimitCO.Text);
                oDbg = new CmdDebug("Set_High_AlarmLimit");
                RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChCO, (short)1, HighLimit);
            }

            // From here on each channel receives both a high limit and a low limit, each built as
            // its own CmdDebug.
            idx = (short)cboModeHumid.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChHumid);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChHumid, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitHumid.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChHumid, (short)1, HighLimit);
            LowLimit = Utility.Str2Float(txtLLimitHumid.Text);
            oDbg = new CmdDebug("Set_Low_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChHumid, (short)0, LowLimit);

            idx = (short)cboModeTempC.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChTempC);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChTempC, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitTempC.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChTempC, (short)1, HighLimit);
            LowLimit = Utility.Str2Float(txtLLimitTempC.Text);
            oDbg = new CmdDebug("Set_Low_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChTempC, (short)0, LowLimit);

            idx = (short)cboModeTempF.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChTempF);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChTempF, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitTempF.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChTempF, (short)1, HighLimit);
            LowLimit = Utility.Str2Float(txtLLimitTempF.Text);
            oDbg = new CmdDebug("Set_Low_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChTempF, (short)0, LowLimit);

            idx = (short)cboModeDewC.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChDewC);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChDewC, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitDewC.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChDewC, (short)1, HighLimit);
            LowLimit = Utility.Str2Float(txtLLimitDewC.Text);
            oDbg = new CmdDebug("Set_Low_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChDewC, (short)0, LowLimit);

            idx = (short)cboModeDewF.SelectedIndex;
            if (idx == 0)
            {
                oDbg = new CmdDebug("DisableAI_ChAlarm");
                RetVal = AIProtocol.DisableAI_ChAlarm(gIO, ref oDbg, ChDewF);
            }
            else
            {
                oDbg = new CmdDebug("EnableAI_ChAlarmMode");
                RetVal = AIProtocol.EnableAI_ChAlarmMode(gIO, ref oDbg, ChDewF, mode[idx]);
            }
            HighLimit = Utility.Str2Float(txtHLimitDewF.Text);
            oDbg = new CmdDebug("Set_High_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChDewF, (short)1, HighLimit);
            LowLimit = Utility.Str2Float(txtLLimitDewF.Text);
            oDbg = new CmdDebug("Set_Low_AlarmLimit");
            RetVal = AIProtocol.SetDL30xAlarmLimit(gIO, ref oDbg, (short)ChDewF, (short)0, LowLimit);

            // Builds the buzzer enable mask by setting bit n when ckAlarm[n] is checked, for n
            // from 0 to AICh - 1. Each bit is added once, so += acts like OR. AICh must not exceed
            // the length of ckAlarm.
            UInt16 value = 0;
            for (idx = 0; idx < AICh; idx++)
            {
                if (ckAlarm[idx].Checked)
                {
                    // Example for a DL1021: ckHCO is at index 0 and ckHHum at index 10, so
                    // checking just those two gives 1 + 1024 = 1025.
                    value += (UInt16)(1 << idx);
                }
            }
            // The mask is sent after all channel alarm modes and limits have been written.
            oDbg = new CmdDebug("EnableBuzzer");
            RetVal = AIProtocol.SetDLBuzzerEnStatus(gIO, ref oDbg, value);

            oDbg = new CmdDebug("SetBuzzerInterval");
            // Buzzer mode index 0 sends the number typed in txtBuzzerTime. Any other mode sends
            // the fixed value 251 in place of a typed time. Convert.ToInt16 throws on empty or
            // non-numeric text, and btnSetAlarm_Click catches it.
            if (cboBuzzerMode.SelectedIndex == 0)
                RetVal = AIProtocol.SetDL30xBuzzer(gIO, ref oDbg, Convert.ToInt16(txtBuzzerTime.Text));
            else
                RetVal = AIProtocol.SetDL30xBuzzer(gIO, ref oDbg, 251);

            // Runs only when every write above completed without throwing.
            GetAlarmConfig();
        }
        #endregion
    }  //frm102x
}   //LANNOTRA
