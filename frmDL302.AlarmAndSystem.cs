/*
 * Reads and writes a module's alarm, digital-output, system, offset and latch settings through
 * AIProtocol calls, and shows the results in this form's controls. Each device call gets a new
 * CmdDebug named after the operation, and controls are updated only when the call returns 0. The
 * CO and CO2 channels are handled only when ID contains certain model strings, while the humidity,
 * temperature and dew channels are always handled. Button handlers set Var.waitFlag, do their work
 * only if Var.waitReady() returns true, and clear the flag at the end. The activated flag is
 * cleared while code sets the DO checkboxes, so WriteDOBit ignores those changes. UIRefresh runs
 * the full read sequence and ends with UpdateSummarize, which lists device values beside file
 * values.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Windows;
using System.Drawing;


namespace LANNOTRA
{
    public partial class frmDL302
    {
        /// <summary>
        /// Reads the high limit and alarm mode of each channel, plus the low limit of the humidity,
        /// temperature and dew channels, and fills the matching text boxes and combos. CO is read
        /// only when ID contains DL301, DL303, CL203 or CL201, and CO2 only when it contains DL302,
        /// DL303, CL203 or CL202. Each call overwrites error, so the value returned is the status
        /// of the last mode read (DewF) only.
        /// </summary>
        public short GetAlarmConfig()
        {
            short error = 0;
            short selectedType = 0;
            float low = 0;
            float high = 0;
            short mode = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            // Set to true when any mode that was read successfully is nonzero. For example,
            // humidity mode 1 with every other mode 0 still disables panelDO at the end.
            bool allDisable = false;

            //Co Config
            if (ID.IndexOf("DL301") >= 0 || ID.IndexOf("DL303") >= 0 || ID.IndexOf("CL203") >= 0 || ID.IndexOf("CL201") >= 0)
            {
                cmdDebug = new CmdDebug("Get_CO_High_AlarmLimit");
                // The fourth argument selects the limit. Calls that pass 1 fill the txtHLimit
                // boxes, and calls that pass 0 fill the txtLLimit boxes.
                error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChCO, 1, ref high);
                if (error == 0)
                {
                    txtHLimitCO.Text = high.ToString();
                }

                cmdDebug = new CmdDebug("GetCO_ChAlarmMode");
                error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChCO, ref mode);
                if (error == 0)
                {
                    // The device mode is used directly as the combo index, so it must be within
                    // the combo's item range. If the read fails, the combo keeps its previous
                    // selection.
                    cboModeCO.SelectedIndex = mode;
                    if (mode != 0) allDisable = true;
                }
            }

            //Co2 Config
            if (ID.IndexOf("DL302") >= 0 || ID.IndexOf("DL303") >= 0 || ID.IndexOf("CL203") >= 0 || ID.IndexOf("CL202") >= 0)
            {
                cmdDebug = new CmdDebug("Get_CO2_High_AlarmLimit");
                error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChCO2, 1, ref high);
                if (error == 0)
                {
                    txtHLimitCO2.Text = high.ToString();
                }

                cmdDebug = new CmdDebug("Get_CO2_ChAlarmMode");
                error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChCO2, ref mode);
                if (error == 0)
                {
                    cboModeCO2.SelectedIndex = mode;
                    if (mode != 0) allDisable = true;
                }
            }

            //Humidity Config
            cmdDebug = new CmdDebug("Get_Humidity_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 1, ref high);
            if (error == 0)
            {
                txtHLimitHumid.Text = high.ToString();
            }

            cmdDebug = new CmdDebug("Get_Humidity_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 0, ref low);
            if (error == 0)
            {
                txtLLimitHumid.Text = low.ToString();
            }

            cmdDebug = new CmdDebug("Get_Humidity_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChHumid, ref mode);
            if (error == 0)
            {
                cboModeHumid.SelectedIndex = mode;
                if (mode != 0) allDisable = true;
            }


            //Temperature_C Config
            cmdDebug = new CmdDebug("Get_Temperature_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC, 1, ref high);
            if (error == 0)
            {
                txtHLimitTempC.Text = high.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC , 0, ref low);
            if (error == 0)
            {
                txtLLimitTempC.Text = low.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempC, ref mode);
            if (error == 0)
            {
                cboModeTempC.SelectedIndex = mode;
                if (mode != 0) allDisable = true;
            }


            //Temperature_F Config
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 1, ref high);
            if (error == 0)
            {
                txtHLimitTempF.Text = high.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 0, ref low);
            if (error == 0)
            {
                txtLLimitTempF.Text = low.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempF, ref mode);
            if (error == 0)
            {
                cboModeTempF.SelectedIndex = mode;
                if (mode != 0) allDisable = true;
            }


            //Dew_C Config
            cmdDebug = new CmdDebug("Get_Dew_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 1, ref high);
            if (error == 0)
            {
                txtHLimitDewC.Text = high.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 0, ref low);
            if (error == 0)
            {
                txtLLimitDewC.Text = low.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewC, ref mode);
            if (error == 0)
            {
                cboModeDewC.SelectedIndex = mode;
                if (mode != 0) allDisable = true;
            }


            //Dew_F Config
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 1, ref high);
            if (error == 0)
            {
                txtHLimitDewF.Text = high.ToString();
            }

            cmdDebug = new CmdDebug("Get_Dew_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 0, ref low);
            if (error == 0)
            {
                txtLLimitDewF.Text = low.ToString();
            }

            cmdDebug = new CmdDebug("Get_Dew_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewF, ref mode);
            if (error == 0)
            {
                cboModeDewF.SelectedIndex = mode;
                if (mode != 0) allDisable = true;
            }


            // WriteDOBit writes only while panelDO is enabled, so a nonzero alarm mode on any
            // channel blocks manual DO changes.
            if (allDisable) panelDO.Enabled = false;
            else panelDO.Enabled = true;
            return error;
        }

        /// <summary>
        /// Reads the DO status word, from the device or from OffLineDO when offline, and mirrors it
        /// into the four DO checkboxes. While this runs, activated is false so the checkbox change
        /// handler (WriteDOBit) does nothing.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            CheckBox[] chkDO = new CheckBox[4]{cKDO0, cKDO1, cKDO2, cKDO3};
            short error = 0;
            short index = 0;
            short type = 0;
            short alarmStatus = 0;
            CmdDebug cmdDebug = new CmdDebug("GetAlarmStatus_DIO");
            activated = false;

            if (gIO.isOffline)
            {
                // Offline there is no device to ask, so the word comes from OffLineDO, which
                // WriteDOBit stores on each offline write.
                alarmStatus = (short)OffLineDO;
                type = 0;
            }
            else
            {
                error = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdDebug, ref index, ref alarmStatus, ref type);
            }

            if (error == 0)
            {
                // The cast through UInt16 stops sign extension. A short of -1 becomes 0xFFFF
                // rather than 0xFFFFFFFF before it is split into doBit.
                Protocol.toBinary((UInt32)(UInt16)alarmStatus, gIO.module.doCh, doBit );

                // The loop runs to gIO.module.doCh, but chkDO holds four boxes, so the module's DO
                // count must not exceed 4.
                for (int i = 0; i < gIO.module.doCh; i++)
                {
                    if (doBit[i] > 0)
                    {
                        chkDO[i].Checked = true;
                    }
                    else
                    {
                        chkDO[i].Checked = false;
                    }
                }

            }

            // activated is restored even when the read failed, so user clicks are handled again.
            activated = true;
            return error;
        }

        /// <summary>
        /// Reads the high and low alarm-on flags of the AI channels and colors each alarm label red
        /// when its flag is nonzero and white otherwise. The call's return value is treated as a
        /// status, with 0 meaning success. On failure the labels keep their colors.
        /// </summary>
        private void getDOAlarmON()
        {
            short error = 0;
            short doStatus = 0;
            UInt32 hiAlarm = 0;
            UInt32 loAlarm = 0;
            // The arrays are sized AICh, so every channel constant used as an index below must be
            // less than AICh.
            Byte[] hiAlarmOn = new Byte[AICh];
            Byte[] loAlarmOn = new Byte[AICh];

            short selectedType = 0;
            CmdDebug cmdDebug = new CmdDebug("GetAIAlarmON_HiLo");

            activated = false;

            // Channel -1 is passed, and the arrays are then read at every channel index, so this
            // single call serves all the labels.
            selectedType = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdDebug, -1 ,ref hiAlarm, ref loAlarm, hiAlarmOn, loAlarmOn);
            if (selectedType == 0)
            {
                // The CO and CO2 labels follow the same ID tests as GetAlarmConfig, so a model
                // without that sensor never has its label recolored.
                if (ID.IndexOf("DL301") >= 0 || ID.IndexOf("DL303") >= 0 || ID.IndexOf("CL203") >= 0 || ID.IndexOf("CL201") >= 0)
                {
                    if (hiAlarmOn[ChCO] > 0) lbHAlarmCO.BackColor = Color.Red;
                    else lbHAlarmCO.BackColor = Color.White;
                }

                if (ID.IndexOf("DL302") >= 0 || ID.IndexOf("DL303") >= 0 || ID.IndexOf("CL203") >= 0 || ID.IndexOf("CL202") >= 0)
                {
                    if (hiAlarmOn[ChCO2] > 0) lbHAlarmCO2.BackColor = Color.Red;
                    else lbHAlarmCO2.BackColor = Color.White;
                }

                if (hiAlarmOn[ChHumid] > 0) lbHAlarmHumid.BackColor = Color.Red;
                else lbHAlarmHumid.BackColor = Color.White;

                if (loAlarmOn[ChHumid] > 0) lbLAlarmHumid.BackColor = Color.Red;
                else lbLAlarmHumid.BackColor = Color.White;

                if (hiAlarmOn[ChTempC] > 0) lbHAlarmTempC.BackColor = Color.Red;
                else lbHAlarmTempC.BackColor = Color.White;

                if (loAlarmOn[ChTempC] > 0) lbLAlarmTempC.BackColor = Color.Red;
                else lbLAlarmTempC.BackColor = Color.White;

                if (hiAlarmOn[ChTempF] > 0) lbHAlarmTempF.BackColor = Color.Red;
                else lbHAlarmTempF.BackColor = Color.White;

                if (loAlarmOn[ChTempF] > 0) lbLAlarmTempF.BackColor = Color.Red;
                else lbLAlarmTempF.BackColor = Color.White;

                if (hiAlarmOn[ChDewC] > 0) lbHAlarmDewC.BackColor = Color.Red;
                else lbHAlarmDewC.BackColor = Color.White;

                if (loAlarmOn[ChDewC] > 0) lbLAlarmDewC.BackColor = Color.Red;
                else lbLAlarmDewC.BackColor = Color.White;

                if (hiAlarmOn[ChDewF] > 0) lbHAlarmDewF.BackColor = Color.Red;
                else lbHAlarmDewF.BackColor = Color.White;

                if (loAlarmOn[ChDewF] > 0) lbLAlarmDewF.BackColor = Color.Red;
                else lbLAlarmDewF.BackColor = Color.White;



            }


            activated = true;
        }


        #region Backlight & Buzzer
        /// <summary>
        /// Shows the trackbar value in the text box. The resulting TextChanged sets the same value
        /// back, and because TrackBar raises ValueChanged only on a real change, this does not
        /// loop.
        /// </summary>
        private void trkBuzzer_ValueChanged(object sender, EventArgs e)
        {
            txtBuzzer.Text = trkBuzzer.Value.ToString();
        }

        /// <summary>
        /// Empty or non-numeric text, or a value outside the trackbar range, leaves the trackbar
        /// where it is.
        /// </summary>
        private void txtBuzzer_TextChanged(object sender, EventArgs e)
        {
            short value;
            if (short.TryParse(txtBuzzer.Text, out value) && value >= trkBuzzer.Minimum && value <= trkBuzzer.Maximum)
                trkBuzzer.Value = value;
        }

        /// <summary>
        /// Mirrors the backlight trackbar into its text box, in the same way as the buzzer pair.
        /// </summary>
        private void trkBackLight_ValueChanged(object sender, EventArgs e)
        {
            txtBackLight.Text = trkBackLight.Value.ToString();
        }

        private void txtBackLight_TextChanged(object sender, EventArgs e)
        {
            short value;
            // The range check matters because the TrackBar.Value setter throws for values outside
            // Minimum..Maximum. Typing 999 on a 0..100 bar is ignored instead.
            if (short.TryParse(txtBackLight.Text, out value) && value >= trkBackLight.Minimum && value <= trkBackLight.Maximum)
                trkBackLight.Value = value;
        }

        #endregion

        #region System
        private void tbConfiguration_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the system settings and reads them back from the device only when UpdateSystem
        /// reports success. waitFlag is cleared whether or not waitReady succeeded.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;

            if (Var.waitReady())
            {
                if (UpdateSystem())
                {
                    LoadSystem();
                }
            }

            Var.waitFlag = false;
        }

        /// <summary>
        /// Writes the auto-baseline flag (except when ID contains DL301 or CL201), the backlight
        /// (only when ID contains "DL") and the buzzer interval. The result is true only when the
        /// buzzer write returns 0; errors from the earlier writes are overwritten and do not affect
        /// it.
        /// </summary>
        private bool UpdateSystem()
        {
            bool OK = false;
            short error = 0;
            short flag = 0;
            short backlight = 0;
            CmdDebug cmdDebug;

            if (ID.IndexOf("DL301") < 0 && ID.IndexOf("CL201") < 0)
            {
                cmdDebug = new CmdDebug("SetBaseLineStatus");
                // The checkbox maps to flag 1 (checked) or 0 (unchecked).
                if (ckBaseLine.Checked) flag = 1;
                else flag = 0;
                error = AIProtocol.SetDL30xAutoBaseline(gIO, ref cmdDebug, flag);
            }

            if (ID.IndexOf("DL") >= 0)
            {
                backlight = (short)trkBackLight.Value;
                cmdDebug = new CmdDebug("SetDL30xBackLight");
                error = AIProtocol.SetDL30xBackLight(gIO, ref cmdDebug, backlight);
                if (error == 0)
                {
                    // Setting the same value again raises no ValueChanged, so the text box is not
                    // rewritten.
                    trkBackLight.Value = backlight;
                }
            }

            cmdDebug = new CmdDebug("SetBuzzerInterval");
            error = AIProtocol.SetDL30xBuzzer(gIO, ref cmdDebug, (short)trkBuzzer.Value);
            if (error == 0)
            {
                OK = true;
            }

            return OK;
        }

        /// <summary>
        /// Reads the baseline flag, backlight and buzzer interval from the device, under the same
        /// ID conditions as UpdateSystem, and shows them.
        /// </summary>
        private void LoadSystem()
        {
            short error = 0;
            short flag = 0;
            short backlight = 0;
            short buzzer = 0;
            CmdDebug cmdDebug;

            if (ID.IndexOf("DL301") < 0 && ID.IndexOf("CL201") < 0)
            {
                cmdDebug = new CmdDebug("GetBaseLineStatus");
                error = AIProtocol.GetDL30xAutoBaseline(gIO, ref cmdDebug, ref flag);
                if (error == 0)
                {
                    // Flag values 0 and 2 both clear the checkbox, and any other value checks it.
                    // For example, 1 checks it and 2 does not.
                    if (flag == 0 || flag == 2)
                    {
                        ckBaseLine.Checked = false;
                    }
                    else
                    {
                        ckBaseLine.Checked = true;
                    }
                }
            }

            if (ID.IndexOf("DL") >= 0)
            {
                cmdDebug = new CmdDebug("GetDL30xBackLight");
                error = AIProtocol.GetDL30xBackLight(gIO, ref cmdDebug, ref backlight);
                if (error == 0)
                {
                    // The device value must fall within the trackbar's range, because the Value
                    // setter throws otherwise. ValueChanged then copies it into txtBackLight.
                    trkBackLight.Value = backlight;
                }
            }

            cmdDebug = new CmdDebug("GetBuzzerInterval");
            error = AIProtocol.GetDL30xBuzzer(gIO, ref cmdDebug, ref buzzer);
            // Setting Value also updates txtBuzzer through ValueChanged when the value changes,
            // and the next line writes the text in every case.
            trkBuzzer.Value = buzzer;
            txtBuzzer.Text = buzzer.ToString();



        }
        #endregion

        #region PowerOn Safe Value
        /// <summary>
        /// Copies the current DO states in doBit into powerOnBit and writes both words. The safe
        /// word is sent from safeBit unchanged.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            int i;

            Var.waitFlag = true;

            if (Var.waitReady())
            {
                for (i = 0; i < DOCh; i++)
                {
                    powerOnBit[i] = doBit[i];
                }

                SetPowerOnSafeValue();
            }

            Var.waitFlag = false;
        }

        /// <summary>
        /// The counterpart of btnPowerOn_Click. It copies doBit into safeBit and resends the
        /// power-on word unchanged.
        /// </summary>
        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            int i;

            Var.waitFlag = true;

            if (Var.waitReady())
            {
                for (i = 0; i < DOCh; i++)
                {
                    safeBit[i] = doBit[i];
                }

                SetPowerOnSafeValue();
            }

            Var.waitFlag = false;
        }

        /// <summary>
        /// Packs powerOnBit and safeBit into 16-bit words and writes both in one call. On success
        /// it stores them in powerONValue and safeValue and reads them back to refresh the
        /// checkboxes. Returns the write status.
        /// </summary>
        private short SetPowerOnSafeValue()
        {
            short error = 0;
            CmdDebug cmdDebug = new CmdDebug("SetPower_Safe_AI");

            UInt16 valPower = 0;
            UInt16 valSafe = 0;
            int j = 0;

            // Element j is weighted 2^j. For example, powerOnBit {1,0,1,1} packs to 1 + 4 + 8 =
            // 13. Each element must be 0 or 1, and DOCh must not exceed 16 to fit the UInt16.
            for (j = 0; j < DOCh; j++) valPower += (UInt16)(powerOnBit[j] << j);
            for (j = 0; j < DOCh; j++) valSafe += (UInt16)(safeBit[j] << j);

            error = AIProtocol.SetPower_Safe_AI(gIO,ref cmdDebug, valPower, valSafe);

            if (error == 0)
            {
                powerONValue = valPower;
                safeValue = valSafe;
                GetPowerOnSafeConfig();
            }

            return error;
        }

        /// <summary>
        /// Reads the power-on and safe words and shows whichever one the radio buttons select. The
        /// fields and bit arrays are updated only when the read succeeds.
        /// </summary>
        private short GetPowerOnSafeConfig()
        {
            CheckBox[] chkDO = new CheckBox[4] { cKDO0, cKDO1, cKDO2, cKDO3 };
            short error = 0;
            UInt16 valPower = 0;
            UInt16 valSafe = 0;
            CmdDebug cmdDebug = new CmdDebug("GetPower_Safe_AI");

            error = AIProtocol.GetPower_Safe_AI(gIO, ref cmdDebug, ref valPower, ref valSafe);
            // On failure, powerONValue, safeValue and the bit arrays keep their previous contents.
            if (error != 0) return error;
            powerONValue = valPower;
            safeValue = valSafe;

            // The words are split using the module's doCh count, while the loop below uses DOCh,
            // so the bit arrays and the four checkboxes must cover both counts.
            Protocol.toBinary((UInt32)valPower, gIO.module.doCh, powerOnBit);
            Protocol.toBinary((UInt32)valSafe, gIO.module.doCh, safeBit);

            // activated is not cleared here. WriteDOBit writes only when rdo_DO is checked, and
            // this loop changes boxes only when rdo_PO or rdo_SA is checked. When neither of those
            // is checked, the boxes are left as they are.
            for (short i = 0; i < DOCh; i++)
            {
                if (rdo_PO.Checked)
                {
                    if (powerOnBit[i] == 1) chkDO[i].Checked = true;
                    else chkDO[i].Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[i] == 1) chkDO[i].Checked = true;
                    else chkDO[i].Checked = false;
                }
            }

            return error;
        }


        /// <summary>
        /// The radio buttons choose what the DO checkboxes show: the live DO status (rdo_DO) or the
        /// stored power-on or safe word. The copy buttons are enabled only in the live view,
        /// because they copy doBit, which that view fills.
        /// </summary>
        public void UpdateAlarmDO()
        {
            if (rdo_DO.Checked)
            {
                btnPowerOn.Enabled = true;
                btnSafeValue.Enabled = true;
                GetAlarmDIOStatus();
            }
            else if (rdo_PO.Checked || rdo_SA.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                GetPowerOnSafeConfig();
            }
            else
            {
                // When no radio button is checked, the live status is shown and the button states
                // are left unchanged.
                GetAlarmDIOStatus();
            }

        }
        #endregion

        #region Offset
        #region Humidity Offset
        private void btnHumidityUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The step is relative to the displayed offset, not to a fresh read; text that is not
                // a number writes nothing. With rdo1 selected the step is 1, otherwise it is 0.1.
                // For example, 2.30 becomes 2.40.
                double val;
                // waitFlag is cleared here because this early return skips the clear at the end of
                // the handler.
                if (!double.TryParse(txtHumidityOffset.Text, out val)) { Var.waitFlag = false; return; }
                if (rdo1.Checked) val = val + 1;
                else val = val + 0.1;

                short error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                // After a successful write, the offset is read back so the box shows the device's
                // value rather than the computed one.
                error = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, val);
                if (error == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// The text box is overwritten only when the read returns 0, so after a failure it keeps
        /// the last value shown.
        /// </summary>
        private void GetHumidityOffset()
        {
            short error = 0;
            double val = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            error = AIProtocol.GetDL30xHumidityOffset(gIO, ref cmdDebug, ref val);
            if (error == 0)
            {
                txtHumidityOffset.Text = Utility.Double2Str(val, 3, 2);
            }

        }

        /// <summary>
        /// Mirrors btnHumidityUp_Click with subtraction. For example, 2.30 becomes 1.30 with rdo1
        /// selected, or 2.20 otherwise.
        /// </summary>
        private void btnHumidityDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double val;
                if (!double.TryParse(txtHumidityOffset.Text, out val)) { Var.waitFlag = false; return; }
                if (rdo1.Checked) val = val - 1;
                else val = val - 0.1;

                short error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, val);
                if (error == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        #endregion

        #region Temperature Offset
        /// <summary>
        /// Same step, write and read-back sequence as the humidity buttons, applied to the
        /// temperature offset.
        /// </summary>
        private void btnTemperatureUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double val;
                if (!double.TryParse(txtTemperatureOffset.Text, out val)) { Var.waitFlag = false; return; }
                if (rdo1.Checked) val = val + 1;
                else val = val + 0.1;

                short error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, val);
                if (error == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Like GetHumidityOffset, it changes the text box only on a successful read.
        /// </summary>
        private void GetTemperatureOffset()
        {
            short error = 0;
            double val = 0;
            CmdDebug cmdDebug = new CmdDebug("GetTemperatureOffset");
            error = AIProtocol.GetDL30xTemperatureOffset(gIO, ref cmdDebug, ref val);
            if (error == 0)
            {
                txtTemperatureOffset.Text = Utility.Double2Str(val, 3, 2);
            }

        }

        /// <summary>
        /// Lowers the temperature offset by 1 or 0.1 from the displayed text. Text that is not a
        /// number sends nothing.
        /// </summary>
        private void btnTemperatureDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double val;
                if (!double.TryParse(txtTemperatureOffset.Text, out val)) { Var.waitFlag = false; return; }
                if (rdo1.Checked) val = val - 1;
                else val = val - 0.1;

                short error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, val);
                if (error == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }

        #endregion 


        #endregion

        #region Latch
        /// <summary>
        /// Shared Click handler. The sending button's Tag string chooses the channel, and mode 1
        /// clears that channel's high latch. A Tag that matches no case sends nothing, and a null
        /// Tag would throw at ToString. The error is not shown to the user.
        /// </summary>
        private void Clear_High_Latch(object sender, EventArgs e)
        {
            string type = ((Button)sender).Tag.ToString();
            short mode = 1;
            short error = 0;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                CmdDebug cmdDebug = new CmdDebug("");
                switch (type)
                {
                    case "CO":
                        cmdDebug = new CmdDebug("Clear_CO_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChCO);
                        break;
                    case "CO2":
                        cmdDebug = new CmdDebug("Clear_CO2_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChCO2);
                        break;
                    case "Humidity":
                        cmdDebug = new CmdDebug("Clear_Humidity_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChHumid);
                        break;
                    case "TemperatureC":
                        cmdDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChTempC);
                        break;
                    case "TemperatureF":
                        cmdDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChTempF);
                        break;
                    case "DewC":
                        cmdDebug = new CmdDebug("Clear_Dew_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChDewC);
                        break;
                    case "DewF":
                        cmdDebug = new CmdDebug("Clear_Dew_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChDewF);
                        break;
                    default:
                        break;
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Same dispatch as Clear_High_Latch, but mode 0 clears the low latch.
        /// </summary>
        private void Clear_Low_Latch(object sender, EventArgs e)
        {
            string type = ((Button)sender).Tag.ToString();
            short mode = 0;
            short error = 0;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                CmdDebug cmdDebug = new CmdDebug("");
                switch (type)
                {
                    case "CO":
                        cmdDebug = new CmdDebug("Clear_CO_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChCO);
                        break;
                    case "CO2":
                        cmdDebug = new CmdDebug("Clear_CO2_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChCO2);
                        break;
                    case "Humidity":
                        cmdDebug = new CmdDebug("Clear_Humidity_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChHumid);
                        break;
                    case "TemperatureC":
                        cmdDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChTempC);
                        break;
                    case "TemperatureF":
                        cmdDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChTempF);
                        break;
                    case "DewC":
                        cmdDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChDewC);
                        break;
                    case "DewF":
                        cmdDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, mode, ChDewF);
                        break;
                    default:
                        break;
                }
            }
            Var.waitFlag = false;
        }

        #endregion

        #region DControl
        /// <summary>
        /// Performs the same text-box mirroring as trkBuzzer_ValueChanged.
        /// </summary>
        private void trkBuzzer_ValueChanged_1(object sender, EventArgs e)
        {
            txtBuzzer.Text = trkBuzzer.Value.ToString();
        }

        /// <summary>
        /// Checkbox change handler that writes one DO channel. It acts only when activated is true,
        /// panelDO is enabled and rdo_DO is checked, so programmatic checkbox updates and the
        /// power-on/safe views send nothing. The checkbox Tag gives the channel index, which must
        /// be 0 to 3.
        /// </summary>
        private void WriteDOBit(object sender, EventArgs e)
        {
            CheckBox[] chkDO = new CheckBox[4] { cKDO0, cKDO1, cKDO2, cKDO3 };

            short index = 0;
            short error = 0;
            short cmdType = 0;
            CmdDebug cmdDebug;
            short myValue = 0;
            int i;

            if (activated)
            {
                Var.waitFlag = true;

                if (Var.waitReady())
                {
                    if (panelDO.Enabled)
                    {
                        if (rdo_DO.Checked) //Digital Output
                        {
                            index = Convert.ToInt16(((CheckBox)sender).Tag.ToString());
                            error = 0;
                            cmdDebug = new CmdDebug("");
                            cmdDebug = new CmdDebug("AI_DOOutput");

                            // doBit is updated before the write so that the packed word below
                            // includes this change.
                            if (chkDO[index].Checked) doBit[index] = 1;
                            else doBit[index] = 0;

                            // myValue starts at 0 on each call. For example, doBit {1,1,0,0} packs
                            // to 1 + 2 = 3.
                            for (i = 0; i < DOCh; i++) myValue += (short)(doBit[i] << i);

                            // When useProtocol is positive, only the changed channel is written.
                            // Otherwise the whole word is sent with channel -1.
                            if (gIO.useProtocol > 0) error = AIProtocol.SetAI_DOOutput(gIO, ref cmdDebug, index, doBit[index]);
                            else
                            {
                                error = AIProtocol.SetAI_DOOutput(gIO,ref cmdDebug, -1, myValue);
                            }

                            // Offline, the packed word is kept in OffLineDO so that
                            // GetAlarmDIOStatus can show it later.
                            if (gIO.isOffline) OffLineDO = (UInt32)myValue;

                        }

                    }

                }

                Var.waitFlag = false;
            }
        }
        #endregion


        #region // PAGE
        /// <summary>
        /// Reloads the configuration into gIO first, because every later read uses gIO. It then
        /// reads the offsets, the power-on/safe words, the watchdog, the alarm settings and the
        /// system settings, and finally rebuilds the summary lists.
        /// </summary>
        public void UIRefresh()
        {
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

            LoadConfig(gIO);

            // ID containing DL301 or CL201 reads only the CO offset, and DL302 or CL202 reads only
            // the CO2 offset. Any other ID reads both.
            if (ID.IndexOf("DL301") >= 0 || ID.IndexOf("CL201") >= 0)
            {
                GetCOOffset();
            }
            else if (ID.IndexOf("DL302") >= 0 || ID.IndexOf("CL202") >= 0)
            {
                GetCO2Offset();
            }
            else
            {
                GetCOOffset();
                GetCO2Offset();
            }


            GetTemperatureOffset();
            GetHumidityOffset();

            GetPowerOnSafeConfig();

            wdt.GetWDTConfig();
            GetAlarmConfig();
            LoadSystem();

            UpdateSummarize();

        }

        /// <summary>
        /// With operateMode 0 it lists the device values in lstIO. With operateMode 1 it lists file
        /// values in lstFile beside device values in lstIO, marking differences. Other modes change
        /// nothing.
        /// </summary>
        public void UpdateSummarize()
        {
            int i = 0;
            // The device firmware heads lstIO (online only), and the configuration's firmware
            // heads lstFile.
            string strVersion = "VERSION = " + gIO.module.Firmware;
            string strVersion1 = "VERSION = " + gIO.module.configFirmware;

            if (gIO.operateMode == 0)
            {
                lstIO.Items.Clear();

                // Without a protocol, titles come from offlineTitleList and entries with an empty
                // description are skipped. cmdDescList is indexed in step with the titles, so it
                // needs at least as many entries as there are titles.
                if (gIO.useProtocol < 1)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string title in gIO.offlineTitleList)
                        {
                            string description = gIO.cmdDescList[i];
                            if (description.Length > 0)
                            {
                                string text = String.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                lstIO.Items.Add(text);

                            }
                            i++;
                        }
                    }

                }
                else
                {
                    // With a protocol, every title in modGETTitleList is listed, even when its
                    // description is empty.
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            string text = String.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                            lstIO.Items.Add(text);

                            i++;
                        }

                    }
                }
            }
            else if (gIO.operateMode == 1)
            {
                int j = 0;

                i = 0;
                lstFile.Items.Clear();
                lstFile.Items.Add(strVersion1);

                lstIO.Items.Clear();
                if (!gIO.isOffline)
                {
                    lstIO.Items.Add(strVersion);
                }

                

                if (gIO.useProtocol < 1)
                {
                    j = 0;
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string title in gIO.tempTitleList)
                        {
                            // GetCmd reports through i the position used to index cmdDescList.
                            // When it leaves i at -1, the title is skipped.
                            i = -1;
                            string cmd = gIO.GetCmd(title, ref i);

                            if (i != -1)
                            {
                                // Titles whose file description is empty are skipped. j still
                                // advances for every title, so tempDescList stays aligned with
                                // tempTitleList.
                                if (gIO.tempDescList[j] != "")
                                {
                                    string text = String.Format("{0} = {1}", title, gIO.tempDescList[j]);

                                    if (gIO.isOffline)
                                    {
                                        lstFile.Items.Add(text);
                                    }
                                    else
                                    {
                                        if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                        {
                                            string text1 = String.Format("{0} = {1}", title, gIO.cmdDescList[i]);

                                            // A mismatch prefixes ">> " to both lines. For
                                            // example, a device value "X = 2" against a file value
                                            // "X = 1" gives ">> X = 2" in lstIO and ">> X = 1" in
                                            // lstFile.
                                            if (text1 != text)
                                            {
                                                lstIO.Items.Add(">> " + text1);
                                                lstFile.Items.Add(">> " + text);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(text1);
                                                lstFile.Items.Add(text);
                                            }

                                        }
                                    }
                                }
                            }

                            j++;
                        }
                    }

                    // Offline there are no device values to compare against, so the refresh button
                    // is disabled.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
                else
                {
                    // The guard checks the temp lists, but the loop walks modGETTitleList with one
                    // index j into both tempDescList and cmdDescList. Both lists need an entry for
                    // each of those titles.
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            string text = String.Format("{0} = {1}", title, gIO.tempDescList[j]);

                            // Offline, only the file side is listed, with no comparison.
                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(text);
                            }
                            else
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    string text1 = String.Format("{0} = {1}", title, gIO.cmdDescList[j]);

                                    if (text1 != text)
                                    {
                                        lstIO.Items.Add(">> " + text1);
                                        lstFile.Items.Add(">> " + text);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(text1);
                                        lstFile.Items.Add(text);
                                    }

                                }
                            }

                            j++;
                        }
                    }

                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }

            }
        }
        #endregion
    }
}
