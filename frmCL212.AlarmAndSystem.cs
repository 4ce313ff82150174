/*
 * Moves alarm and digital-output settings between this form's controls and the connected device,
 * always through AIProtocol calls on the shared gIO connection. UpdateAlarmConfig sends each
 * channel's alarm mode and limits, the buzzer enable mask and the buzzer interval, then calls
 * GetAlarmConfig to read all of them back into the controls. getDOAlarmON colours the alarm labels
 * from the device's high/low alarm flags. The DO part keeps the bit arrays doBit, powerOnBit and
 * safeBit: values are packed into masks to write and unpacked after reading. The activated flag is
 * cleared while code sets cKDO itself, so cKDO_CheckStateChanged writes to the device only for
 * user clicks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

namespace LANNOTRA
{
    public partial class frmCL212 : Form
    {
        /// <summary>
        /// Writes the whole alarm page to the device, one channel at a time, and then re-reads it
        /// so the form shows what the device now holds.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float hLimit = 0, lLimit = 0;
            short mode = 0;
            string[] alarmModeString = { "D", "M", "L" };
            short ret = -1;
            CheckBox[] AIMode;

            CmdDebug debug = new CmdDebug("");

            int alarmStatus;

            // Picks the buzzer checkboxes for the model, keeping the order CO, CO2, PM, Hum,
            // TempC, TempF, DewC, DewF and dropping sensors the model lacks. CL210 has neither CO
            // nor CO2, CL211 adds CO, CL212 adds CO2, and CL213 or any unmatched ID gets both.
            // Position j in this array becomes bit j of the buzzer mask below.
            switch (ID)
            {
                case "CL210":
                case "CL210E":
                case "CL210WF":
                    AIMode = new CheckBox[] { ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL211":
                case "CL211E":
                case "CL211WF":
                    AIMode = new CheckBox[] { ckHCO, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL212":
                case "CL212E":
                case "CL212WF":
                    AIMode = new CheckBox[] { ckHCO2, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL213":
                case "CL213E":
                case "CL213WF":
                default:
                    AIMode = new CheckBox[] { ckHCO, ckHCO2, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
            }

            //----- PM -----
            mode = (short)cboModePM.SelectedIndex;
            // Combo index 0 disables the channel alarm, so alarmModeString[0] is never sent;
            // indexes 1 and 2 send "M" and "L". The combo must therefore hold no more than three
            // items.
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChPM);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChPM, alarmModeString[mode]);
            }

            // The PM high limit is clamped to 0..400 and the clamped value is written back to the
            // textbox so it matches what is sent; for example "450" becomes 400. The 1 argument
            // selects the high limit and 0 the low limit, as the paired debug labels show.
            hLimit = Utility.Str2Float(txtHLimitPM.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            if (hLimit < 0) hLimit = 0;
            if (hLimit > 400) hLimit = 400;
            txtHLimitPM.Text = hLimit.ToString();
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChPM, 1, hLimit);

            // Only IDs containing CL212 or CL213 have a CO2 channel; the same test decides whether
            // GetAlarmConfig and getDOAlarmON touch the CO2 controls.
            if (ID.IndexOf("CL212") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                //----- CO2 -----
                mode = (short)cboModeCO2.SelectedIndex;
                if (mode == 0)
                {
                    debug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChCO2);
                }
                else
                {
                    debug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChCO2, alarmModeString[mode]);
                }

                // CO2 high limit is clamped to 0..9999 before sending, and the textbox is updated
                // to the clamped value.
                hLimit = Utility.Str2Float(txtHLimitCO2.Text);
                if (hLimit < 0) hLimit = 0;
                if (hLimit > 9999) hLimit = 9999;
                txtHLimitCO2.Text = hLimit.ToString();
                debug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChCO2, 1, hLimit);
            }
            // Only IDs containing CL211 or CL213 have a CO channel.
            if (ID.IndexOf("CL211") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                //----- CO -----
                mode = (short)cboModeCO.SelectedIndex;
                if (mode == 0)
                {
                    debug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChCO);
                }
                else
                {
                    debug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChCO, alarmModeString[mode]);
                }

                // CO high limit is clamped to 0..1000, for example "-5" becomes 0.
                hLimit = Utility.Str2Float(txtHLimitCO.Text);
                if (hLimit < 0) hLimit = 0;
                if (hLimit > 1000) hLimit = 1000;
                txtHLimitCO.Text = hLimit.ToString();
                debug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChCO, 1, hLimit);
            }

            //----- Humidity -----
            mode = (short)cboModeHumid.SelectedIndex;
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChHumid);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChHumid, alarmModeString[mode]);
            }

            // Humidity, temperature and dew channels send both a high and a low limit, with no
            // clamping; the value is whatever Str2Float makes of the text.
            hLimit = Utility.Str2Float(txtHLimitHumid.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChHumid, 1, hLimit);
            lLimit = Utility.Str2Float(txtLLimitHumid.Text);
            debug = new CmdDebug("Set_Low_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChHumid, 0, lLimit);

            //----- TempC -----
            mode = (short)cboModeTempC.SelectedIndex;
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChTempC);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChTempC, alarmModeString[mode]);
            }

            hLimit = Utility.Str2Float(txtHLimitTempC.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChTempC, 1, hLimit);
            lLimit = Utility.Str2Float(txtLLimitTempC.Text);
            debug = new CmdDebug("Set_Low_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChTempC, 0, lLimit);

            //----- TempF -----
            mode = (short)cboModeTempF.SelectedIndex;
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChTempF);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChTempF, alarmModeString[mode]);
            }

            // Fahrenheit temperature uses its own channel and textboxes, separate from the Celsius
            // ones.
            hLimit = Utility.Str2Float(txtHLimitTempF.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChTempF, 1, hLimit);
            lLimit = Utility.Str2Float(txtLLimitTempF.Text);
            debug = new CmdDebug("Set_Low_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChTempF, 0, lLimit);

            //----- DewC -----
            mode = (short)cboModeDewC.SelectedIndex;
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChDewC);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChDewC, alarmModeString[mode]);
            }

            hLimit = Utility.Str2Float(txtHLimitDewC.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChDewC, 1, hLimit);
            lLimit = Utility.Str2Float(txtLLimitDewC.Text);
            debug = new CmdDebug("Set_Low_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChDewC, 0, lLimit);

            //----- DewF -----
            mode = (short)cboModeDewF.SelectedIndex;
            if (mode == 0)
            {
                debug = new CmdDebug("DisableAI_ChAlarm");
                ret = AIProtocol.DisableAI_ChAlarm(gIO, ref debug, ChDewF);
            }
            else
            {
                debug = new CmdDebug("EnableAI_ChAlarmMode");
                ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref debug, ChDewF, alarmModeString[mode]);
            }

            hLimit = Utility.Str2Float(txtHLimitDewF.Text);
            debug = new CmdDebug("Set_High_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChDewF, 1, hLimit);
            lLimit = Utility.Str2Float(txtLLimitDewF.Text);
            debug = new CmdDebug("Set_Low_AlarmLimit");
            ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref debug, ChDewF, 0, lLimit);

            // Builds the buzzer enable mask with bit j set when AIMode[j] is checked. For example,
            // on a CL212 with ckHCO2 and ckHHum checked, bits 0 and 2 give mask 5. AICh must not
            // exceed the length of AIMode for this model, or indexing throws.
            ushort mask = 0;
            short j = 0;
            for (; j < AICh; j++)
            {
                if (AIMode[j].Checked)
                {
                    mask += (ushort)(1 << j);
                }
            }
            debug = new CmdDebug("EnableBuzzer");
            ret = AIProtocol.SetDLBuzzerEnStatus(gIO, ref debug, mask);

            debug = new CmdDebug("SetBuzzerInterval");
            // Buzzer mode 0 sends the seconds typed in txtBuzzerTime; Convert.ToInt16 throws on
            // text that is not a whole number within short range. Any other mode sends 251, which
            // GetAlarmConfig reads back as the second mode because it is above 250.
            if (cboBuzzerMode.SelectedIndex == 0)
                ret = AIProtocol.SetDL30xBuzzer(gIO, ref debug, System.Convert.ToInt16(txtBuzzerTime.Text));
            else
                ret = AIProtocol.SetDL30xBuzzer(gIO, ref debug, 251);  // CLOSE

            //--- Update AlarmConfig & Status ---
            GetAlarmConfig();

        }  //--- End of private void UpdateAlarmConfig()---

        /// <summary>
        /// Reads every alarm setting from the device into the form and returns the result code of
        /// the last call made, the buzzer interval read. Each control is updated only when its own
        /// read returns 0, so a failed read leaves that control showing its previous value. It also
        /// disables the manual DO panel whenever any channel has an alarm mode other than 0.
        /// </summary>
        public short GetAlarmConfig()
        {
            short ret = 0;
            uint chMask = 0;
            byte[] enableStatus = new byte[7];
            float limit = 0, limit2 = 0;
            short mode = 0;

            CmdDebug debug = new CmdDebug("");
            bool isDI_AIGroup = false;

            int alarmStatus;
            CheckBox[] AIMode;

            // Same model-to-checkbox mapping as in UpdateAlarmConfig, so bit j read here lands on
            // the same checkbox that bit j was written from.
            switch (ID)
            {
                case "CL210":
                case "CL210E":
                case "CL210WF":
                    AIMode = new CheckBox[] { ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL211":
                case "CL211E":
                case "CL211WF":
                    AIMode = new CheckBox[] { ckHCO, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL212":
                case "CL212E":
                case "CL212WF":
                    AIMode = new CheckBox[] { ckHCO2, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;

                case "CL213":
                case "CL213E":
                case "CL213WF":
                default:
                    AIMode = new CheckBox[] { ckHCO, ckHCO2, ckHPM, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    break;
            }

            //----- PM -----
            debug = new CmdDebug("Get_PM_High_AlarmLimit");
            // limit is reused for every high-limit read and limit2 for every low-limit read; the
            // guard on ret keeps a stale value from reaching a textbox.
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChPM, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitPM.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_PM_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChPM, ref mode);
            if (ret == 0)
            {
                // The mode number from the device is used directly as the combo index, so it must
                // be within the combo's item count or WinForms throws ArgumentOutOfRangeException.
                cboModePM.SelectedIndex = mode;
                // Any channel with an active alarm mode marks the DO output as alarm-driven, which
                // disables panelDO at the end.
                if (mode != 0) isDI_AIGroup = true;
            }

            if (ID.IndexOf("CL211") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                //----- CO -----
                debug = new CmdDebug("Get_CO_High_AlarmLimit");
                ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChCO, 1, ref limit);
                if (ret == 0)
                {
                    txtHLimitCO.Text = limit.ToString();
                }

                debug = new CmdDebug("Get_CO_ChAlarmMode");
                ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChCO, ref mode);
                if (ret == 0)
                {
                    cboModeCO.SelectedIndex = mode;
                    if (mode != 0) isDI_AIGroup = true;
                }
            }
            if (ID.IndexOf("CL212") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                //----- CO2 -----
                debug = new CmdDebug("Get_CO2_High_AlarmLimit");
                ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChCO2, 1, ref limit);
                if (ret == 0)
                {
                    txtHLimitCO2.Text = limit.ToString();
                }

                debug = new CmdDebug("Get_CO2_ChAlarmMode");
                ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChCO2, ref mode);
                if (ret == 0)
                {
                    cboModeCO2.SelectedIndex = mode;
                    if (mode != 0) isDI_AIGroup = true;
                }
            }

            //----- Humidity -----
            debug = new CmdDebug("Get_Humidity_High_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChHumid, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitHumid.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_Humidity_Low_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChHumid, 0, ref limit2);
            if (ret == 0)
            {
                txtLLimitHumid.Text = limit2.ToString();
            }

            debug = new CmdDebug("Get_Humidity_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChHumid, ref mode);
            if (ret == 0)
            {
                cboModeHumid.SelectedIndex = mode;
                if (mode != 0) isDI_AIGroup = true;
            }

            //----- TempC -----
            debug = new CmdDebug("Get_Temperature_High_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChTempC, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitTempC.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChTempC, 0, ref limit2);
            if (ret == 0)
            {
                txtLLimitTempC.Text = limit2.ToString();
            }

            debug = new CmdDebug("Get_Temperature_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChTempC, ref mode);
            if (ret == 0)
            {
                cboModeTempC.SelectedIndex = mode;
                if (mode != 0) isDI_AIGroup = true;
            }

            //----- TempF -----
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChTempF, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitTempF.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChTempF, 0, ref limit2);
            if (ret == 0)
            {
                txtLLimitTempF.Text = limit2.ToString();
            }

            debug = new CmdDebug("Get_Temperature_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChTempF, ref mode);
            if (ret == 0)
            {
                cboModeTempF.SelectedIndex = mode;
                if (mode != 0) isDI_AIGroup = true;
            }

            //----- DewC -----
            debug = new CmdDebug("Get_Dew_High_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChDewC, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitDewC.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChDewC, 0, ref limit2);
            if (ret == 0)
            {
                txtLLimitDewC.Text = limit2.ToString();
            }

            debug = new CmdDebug("Get_Temperature_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChDewC, ref mode);
            if (ret == 0)
            {
                cboModeDewC.SelectedIndex = mode;
                if (mode != 0) isDI_AIGroup = true;
            }

            //----- DewF -----
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChDewF, 1, ref limit);
            if (ret == 0)
            {
                txtHLimitDewF.Text = limit.ToString();
            }

            debug = new CmdDebug("Get_Dew_Low_AlarmLimit");
            ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref debug, ChDewF, 0, ref limit2);
            if (ret == 0)
            {
                txtLLimitDewF.Text = limit2.ToString();
            }

            debug = new CmdDebug("Get_Dew_ChAlarmMode");
            ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref debug, ChDewF, ref mode);
            if (ret == 0)
            {
                cboModeDewF.SelectedIndex = mode;
                if (mode != 0) isDI_AIGroup = true;
            }

            // Sized to AICh so the loop below can read one flag per buzzer checkbox.
            enableStatus = new byte[AICh];

            debug = new CmdDebug("GetBuzzerEnStatus");

            ret = AIProtocol.GetDLBuzzerEnStatus(gIO, ref debug, ref chMask, enableStatus);

            // A flag of exactly 1 checks the box; any other value clears it.
            for (short j = 0; j < AICh; j++)
            {
                if (enableStatus[j] == 1)
                    AIMode[j].Checked = true;
                else
                    AIMode[j].Checked = false;
            }

            short buzzerTime = 0;

            debug = new CmdDebug("GetBuzzerInterval");
            ret = AIProtocol.GetDL30xBuzzer(gIO, ref debug, ref buzzerTime);
            // An interval above 250 is treated as the second buzzer mode, for example the 251 that
            // UpdateAlarmConfig sends. The seconds box and its label are then hidden; values
            // 0..250 show them and display the number.
            if (buzzerTime > 250)
            {
                txtBuzzerTime.Visible = false;
                lbTimeSec.Visible = false;
                cboBuzzerMode.SelectedIndex = 1;
            }
            else
            {
                txtBuzzerTime.Visible = true;
                lbTimeSec.Visible = true;
                cboBuzzerMode.SelectedIndex = 0;
                txtBuzzerTime.Text = buzzerTime.ToString();
            }

            // panelDO is enabled only when no channel read back a nonzero alarm mode;
            // cKDO_CheckStateChanged writes nothing while this panel is disabled.
            if (isDI_AIGroup)
                panelDO.Enabled = false;
            else
                panelDO.Enabled = true;

            return ret;
        }   // --- End of public short GetAlarmConfig() ---

        /// <summary>
        /// Reads the current DO state and mirrors it into cKDO, returning 0 on success or the
        /// protocol's code.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            short ret = 0;
            short index = 0;
            short status = 0, alarmEdge = 0;

            CmdDebug debug = new CmdDebug("GetAlarmStatus_DIO");
            // Cleared while cKDO.Checked is set in code so cKDO_CheckStateChanged does not send
            // the change back to the device. It is set again at the end even if the read failed.
            activated = false;

            // Offline, the state comes from OffLineDO, the word that cKDO_CheckStateChanged stores
            // when the user toggles the output.
            if (gIO.isOffline)
            {
                status = (short)OffLineDO;
                ret = 0;
            }
            else
                ret = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref debug, ref index, ref status, ref alarmEdge);

            if (ret == 0)
            {
                // Any positive status checks the box; 0 or negative clears it.
                if ((status > 0))
                {
                    cKDO.Checked = true;
                }
                else
                {
                    cKDO.Checked = false;
                }
            }

            activated = true;
            return ret;
        }  // --- End of public short GetAlarmDIOStatus() ---

        /// <summary>
        /// Fetches the high and low alarm flags for all channels at once and paints each alarm
        /// label red when its flag is nonzero, white otherwise.
        /// </summary>
        private void getDOAlarmON()
        {
            short max = 0;
            short value = 0;
            uint alarmHiMask = 0, alarmLoMask = 0;
            // Arrays are indexed by the channel numbers ChPM, ChCO and the others, so each of
            // those numbers must be below AICh.
            byte[] hiMode = new byte[AICh];
            byte[] loMode = new byte[AICh];
            short ret = 0;

            CmdDebug debug = new CmdDebug("GetAIAlarmON_HiLo");
            activated = false;

            ret = AIProtocol.GetAIAlarmON_HiLo(gIO, ref debug, -1,
                 ref alarmHiMask, ref alarmLoMask,
                hiMode, loMode);

            // On a failed read no label changes colour, so the previous alarm display stays.
            if (ret == 0)
            {
                // PM, CO and CO2 have only a high-alarm label; the other channels below show both
                // high and low.
                if ((hiMode[ChPM] > 0))
                {
                    lbHAlarmPM.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmPM.BackColor = Color.White;
                }
                if (ID.IndexOf("CL211") >= 0 || ID.IndexOf("CL213") >= 0)
                {
                    if ((hiMode[ChCO] > 0))
                    {
                        lbHAlarmCO.BackColor = Color.Red;
                    }
                    else
                    {
                        lbHAlarmCO.BackColor = Color.White;
                    }
                }
                if (ID.IndexOf("CL212") >= 0 || ID.IndexOf("CL213") >= 0)
                {
                    if ((hiMode[ChCO2] > 0))
                    {
                        lbHAlarmCO2.BackColor = Color.Red;
                    }
                    else
                    {
                        lbHAlarmCO2.BackColor = Color.White;
                    }
                }

                if ((hiMode[ChHumid] > 0))
                {
                    lbHAlarmHumid.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmHumid.BackColor = Color.White;
                }
                if ((loMode[ChHumid] > 0))
                {
                    lbLAlarmHumid.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmHumid.BackColor = Color.White;
                }

                if ((hiMode[ChTempC] > 0))
                {
                    lbHAlarmTempC.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmTempC.BackColor = Color.White;
                }
                if ((loMode[ChTempC] > 0))
                {
                    lbLAlarmTempC.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmTempC.BackColor = Color.White;
                }

                if ((hiMode[ChTempF] > 0))
                {
                    lbHAlarmTempF.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmTempF.BackColor = Color.White;
                }
                if ((loMode[ChTempF] > 0))
                {
                    lbLAlarmTempF.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmTempF.BackColor = Color.White;
                }

                if ((hiMode[ChDewC] > 0))
                {
                    lbHAlarmDewC.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmDewC.BackColor = Color.White;
                }
                if ((loMode[ChDewC] > 0))
                {
                    lbLAlarmDewC.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmDewC.BackColor = Color.White;
                }

                if ((hiMode[ChDewF] > 0))
                {
                    lbHAlarmDewF.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmDewF.BackColor = Color.White;
                }
                if ((loMode[ChDewF] > 0))
                {
                    lbLAlarmDewF.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmDewF.BackColor = Color.White;
                }

            }

            activated = true;

        }  // --- End of private void getDOAlarmON() ---

        private bool UpdateSystem()
        {
            bool okRecords = false;

            short k;
            short ret = 0;

            if (ret == 0)
            {
                okRecords = true;
            }

            return okRecords;

        }   // --- End of private bool UpdateSystem() ---

        private void LoadSystem()
        {
            short ChNumbers = 0;
            short ret = 0, max = 0, mode = 0, edge = 0;
            short buzzerTime = 0;

            CmdDebug debug = new CmdDebug("GetBuzzerInterval");
            ret = AIProtocol.GetDL30xBuzzer(gIO, ref debug, ref buzzerTime);
            if (buzzerTime > 250)
            {
                txtBuzzer.Visible = false;
                lbSec.Visible = false;
                cboBuzzer.SelectedIndex = 1;
            }
            else
            {
                txtBuzzer.Visible = true;
                lbSec.Visible = true;
                cboBuzzer.SelectedIndex = 0;
                txtBuzzer.Text = buzzerTime.ToString();
            }

        }   // --- End of private void LoadSystem() ---

        /// <summary>
        /// Stores the current DO bits as the power-on value and writes both the power-on and safe
        /// words; safeBit is sent unchanged.
        /// </summary>
        private void btnPowerOn_Click(object sender, System.EventArgs e)
        {
            int j = 0;

            // waitFlag is raised around the device exchange and lowered afterwards, even when
            // waitReady returns false and nothing is sent.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                for (j = 0; j < DOCh; j++)
                {
                    powerOnBit[j] = doBit[j];
                }
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }   // --- End of private btnPowerOn_Click() ---

        /// <summary>
        /// Mirror of btnPowerOn_Click: copies the current DO bits into safeBit and writes both
        /// words, with powerOnBit resent unchanged.
        /// </summary>
        private void btnSafeValue_Click(object sender, System.EventArgs e)
        {
            int j = 0;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                for (j = 0; j < DOCh; j++)
                {
                    safeBit[j] = doBit[j];
                }
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }   // --- End of private btnSafeValue_Click() ---

        /// <summary>
        /// Packs powerOnBit and safeBit into words with element j as bit j and sends both in one
        /// call. For example, with DOCh 2, powerOnBit {1,0} gives 1 and safeBit {1,1} gives 3.
        /// Elements are expected to be 0 or 1, because the bits are added, not OR-ed.
        /// </summary>
        private short SetPowerOnSafeValue()
        {
            short ret = 0;
            CmdDebug debug = new CmdDebug("SetPower_Safe_AI");

            ushort powerOnValue = 0, safeValue = 0;
            int j = 0;

            for (j = 0; j < DOCh; j++)  powerOnValue += (ushort)(powerOnBit[j] << j);
            for (j = 0; j < DOCh; j++) safeValue += (ushort)(safeBit[j] << j);

            ret = AIProtocol.SetPower_Safe_AI(gIO, ref debug, powerOnValue, safeValue);

            // Only after a successful write are the cached fields updated; GetPowerOnSafeConfig
            // then re-reads the device so the bit arrays and cKDO match what it holds.
            if (ret == 0)
            {
                powerONValue = powerOnValue;
                this.safeValue = safeValue;
                GetPowerOnSafeConfig();
            }

            return ret;
        }   // --- End of private SetPowerOnSafeValue() ---

        /// <summary>
        /// Reads the power-on and safe words from the device, unpacks them into powerOnBit and
        /// safeBit, and shows the chosen one in cKDO.
        /// </summary>
        private short GetPowerOnSafeConfig()
        {
            short ret = 0;
            ushort powerOnMask = 0, safeValueMask = 0;

            CmdDebug debug = new CmdDebug("GetPower_Safe_AI");

            ret = AIProtocol.GetPower_Safe_AI(gIO, ref debug, ref powerOnMask, ref safeValueMask);

            // The cached fields and bit arrays are overwritten from the read values whether or not
            // ret is 0.
            powerONValue = powerOnMask;
            safeValue = safeValueMask;

            // Splits each word into gIO.module.doCh bits, element j taking bit j, the reverse of
            // the packing in SetPowerOnSafeValue.
            Protocol.toBinary(powerOnMask, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(safeValueMask, gIO.module.doCh, safeBit);

            // rdo_PO shows the power-on bits and rdo_SA the safe bits. Each pass overwrites cKDO,
            // so after the loop it shows the bit at index DOCh-1.
            for (short j = 0; j < DOCh; j++)
            {
                if (rdo_PO.Checked)
                {
                    if (powerOnBit[j] == 1)
                        cKDO.Checked = true;
                    else
                        cKDO.Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[j] == 1)
                        cKDO.Checked = true;
                    else
                        cKDO.Checked = false;
                }
            }

            return ret;
        }   // --- End of private short GetPowerOnSafeConfig() ---

        /// <summary>
        /// Sends the user's toggle of cKDO to the device as a live DO output. This happens only
        /// when activated is set, panelDO is enabled (no channel alarm mode active) and rdo_DO is
        /// selected.
        /// </summary>
        private void cKDO_CheckStateChanged(object sender, EventArgs e)
        {
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    if (panelDO.Enabled)
                    {
                        if (rdo_DO.Checked)
                        {
                            short ch = 0;
                            short ret = 0;

                            CmdDebug debug = new CmdDebug("");
                            debug = new CmdDebug("AI_DOOutput");

                            short aBit = 0;

                            // The checkbox drives only doBit[0]; the other DO bits keep their
                            // current values and are still packed into aBit.
                            if (cKDO.Checked)
                                doBit[0] = 1;
                            else
                                doBit[0] = 0;

                            // Packs all DO bits with element j as bit j; for example doBit {1,0,1}
                            // gives aBit 5.
                            for (int j = 0; j < DOCh; j++) aBit += (short)(doBit[j] << j);

                            // With useProtocol above 0 the single channel ch (0) is written with
                            // its own bit. Otherwise the whole packed word is written, with -1 as
                            // the channel argument.
                            if (gIO.useProtocol > 0)
                                ret = AIProtocol.SetAI_DOOutput(gIO, ref debug, ch, doBit[ch]);
                            else
                            {
                                ret = AIProtocol.SetAI_DOOutput(gIO, ref debug, -1, aBit);
                            }
                            // Offline, the packed word is kept in OffLineDO so GetAlarmDIOStatus
                            // can show it back without a device.
                            if (gIO.isOffline) OffLineDO = (uint)aBit;
                        }
                    }

                }
                Var.waitFlag = false;
            }
        }   // --- end of private void cKDO_CheckStateChanged() ---

        /// <summary>
        /// Refreshes the DO area for the selected radio button. Live DO mode enables the power-on
        /// and safe buttons and reads the current output. Power-on or safe mode disables those
        /// buttons and shows the stored word instead. With no recognised selection, it reads the
        /// live output.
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
                GetAlarmDIOStatus();
            }
        }   // --- End of public void UpdateAlarmDO() ---
    }
}
