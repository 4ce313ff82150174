/*
 * Sends the alarm and buzzer settings entered on the form to the connected module through
 * AIProtocol calls on gIO, then reads the configuration back. For each of seventeen sensor
 * channels it first applies the chosen alarm mode and then sends a high limit. The humidity,
 * temperature and dew-point channels also get a low limit. After the channels it builds a bitmask
 * from the buzzer checkboxes, sends it, and sends a buzzer interval. Every protocol call shares
 * the same gIO handle and gets its own CmdDebug named after the command.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;


namespace LANNOTRA
{
    public partial class frmDL103x : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs every write in a fixed sequence. For each channel the mode call comes before its
        /// limit calls, and the buzzer mask comes before the interval. GetAlarmConfig is called
        /// only after all writes have been issued. The method takes no arguments and reads its
        /// input from the form's controls and from the fields ID, gIO, AICh and the Ch channel
        /// fields.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            // HL and LL are reused for every channel. Each is reassigned from its text box just
            // before the call that sends it, so no value carries over from one channel to the
            // next.
            float HL = 0f, LL = 0f;
            short st = 0;

            // Mode index 0 disables the alarm, so entry 0 is never sent; index 1 sends "M" and
            // index 2 sends "L". With nothing selected (-1) the channel's mode is left as the
            // module has it. A combo index of 3 or more throws IndexOutOfRangeException at C[st].
            string[] C =  { "D", "M", "L" };
            short r = -1;
            // Bit k of the buzzer mask built below corresponds to Checkbox[k], so this order sets
            // the bit layout. For example, bit 0 is ckHCO, bit 1 is ckHCO2 and bit 12 is ckHHum.
            // Reordering the array changes which checkbox drives which bit sent to the module.
            CheckBox[] Checkbox =  { ckHCO, ckHCO2, ckTVOC, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1,ckHPMCnt2,
                ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
            // Each command gets a fresh CmdDebug named after it. The CmdDebug is passed by ref, so
            // the protocol method may update or replace it.
            CmdDebug Cmd = new CmdDebug("");

            int iCnt = 0;
            // For the three DL1038 model IDs the mask is built from DL302_Checkbox. Any other ID
            // keeps the array declared above.
            switch (ID)
            {
                case "DL1038":
                case "DL1038E":
                case "DL1038WF":
                    CheckBox[]  DL302_Checkbox =  { ckHCO, ckHCO2, ckTVOC, ckHPM25, ckHPM1, ckHPM10, ckHPMCnt0, ckHPMCnt1,ckHPMCnt2,
                                    ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                    Checkbox = DL302_Checkbox;
                    break;
                default:
                    break;
            }

             // SelectedIndex is an int. Casting it to short keeps -1 as -1, so when nothing is
             // selected the code falls through both branches below.
             st = (short)this.cboModeCO2.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChCO2);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                // Enabling a mode does not touch the limits; those are sent by separate calls
                // right after.
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChCO2, C[st]);
            }

            // The high limit is sent whatever the mode outcome, including right after the alarm
            // was disabled or when no mode was selected. A limit call therefore goes out for every
            // channel on each update.
            HL = Utility.Str2Float(txtHLimitCO2.Text);

            Cmd = new CmdDebug("Set_High_AlarmLimit");
            // The fourth argument picks the limit. 1 sends the high limit; 0, used only for the
            // humidity, temperature and dew-point channels, sends the low limit.
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChCO2, 1, HL);

            // The CO and TVOC blocks repeat the CO2 pattern exactly, each with its own combo box,
            // text box and Ch field.
            st = (short)this.cboModeCO.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChCO);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChCO, C[st]);
            }

            HL = Utility.Str2Float(txtHLimitCO.Text);

            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChCO, 1, HL);


            st = (short)this.cboModeTVOC.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChTVOC);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChTVOC, C[st]);
            }

            HL = Utility.Str2Float(txtHLimitTVOC.Text);

            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChTVOC, 1, HL);

             // Humidity, both temperature scales and both dew-point scales add a low-limit write
             // after the high limit. The gas and particulate channels send a high limit only.
             st = (short)this.cboModeHumid.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChHumid);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChHumid, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitHumid.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChHumid, 1, HL);
            // The low limit goes out as its own call after the high limit, with the value as
            // parsed from its text box.
            LL = Utility.Str2Float(txtLLimitHumid.Text);
            Cmd = new CmdDebug("Set_Low_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChHumid, 0, LL);

             st = (short)this.cboModeTempC.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChTempC);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChTempC, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitTempC.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChTempC, 1, HL);
            LL = Utility.Str2Float(txtLLimitTempC.Text);
            Cmd = new CmdDebug("Set_Low_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChTempC, 0, LL);

             // The Celsius and Fahrenheit channels are written independently, each from its own
             // combo box and text boxes; this method does no conversion between them.
             st = (short)this.cboModeTempF.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChTempF);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChTempF, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitTempF.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChTempF, 1, HL);
            LL = Utility.Str2Float(txtLLimitTempF.Text);
            Cmd = new CmdDebug("Set_Low_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChTempF, 0, LL);

             st = (short)this.cboModeDewC.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChDewC);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChDewC, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitDewC.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChDewC, 1, HL);
            LL = Utility.Str2Float(txtLLimitDewC.Text);
            Cmd = new CmdDebug("Set_Low_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChDewC, 0, LL);

             st = (short)this.cboModeDewF.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChDewF);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChDewF, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitDewF.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChDewF, 1, HL);
            LL = Utility.Str2Float(txtLLimitDewF.Text);
            Cmd = new CmdDebug("Set_Low_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChDewF, 0, LL);

            // From here to the buzzer section, the particulate mass and count channels get a mode
            // and a high limit only.
            st = (short)this.cboModePM25.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPM25);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPM25, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPM25.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPM25, 1, HL);

            st = (short)this.cboModePM1.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPM1);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPM1, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPM1.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPM1, 1, HL);

             st = (short)this.cboModePM10.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPM10);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPM10, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPM10.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPM10, 1, HL);

             // The six count channels use fields named ChPCnt0 to ChPCnt5 and controls named
             // PMCnt0 to PMCnt5. Each block pairs a field and a control with the same digit.
             st = (short)this.cboModePMCnt0.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt0);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt0, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt0.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt0, 1, HL);

            st = (short)this.cboModePMCnt1.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt1);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt1, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt1.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt1, 1, HL);

             st = (short)this.cboModePMCnt2.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt2);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt2, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt2.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt2, 1, HL);

             st = (short)this.cboModePMCnt3.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt3);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt3, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt3.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt3, 1, HL);

             st = (short)this.cboModePMCnt4.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt4);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt4, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt4.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt4, 1, HL);

            st = (short)this.cboModePMCnt5.SelectedIndex;
            if (st == 0)
            {
                Cmd = new CmdDebug("DisableAI_ChAlarm");
                r = AIProtocol.DisableAI_ChAlarm(gIO, ref Cmd, ChPCnt5);
            }
            else if (st > 0)
            {
                Cmd = new CmdDebug("EnableAI_ChAlarmMode");
                r = AIProtocol.EnableAI_ChAlarmMode(gIO, ref Cmd, ChPCnt5, C[st]);
            }
            HL = Utility.Str2Float(txtHLimitPMCnt5.Text);
            Cmd = new CmdDebug("Set_High_AlarmLimit");
            r = AIProtocol.SetDL30xAlarmLimit(gIO, ref Cmd, ChPCnt5, 1, HL);

            //Buzzer
            uint iBuzzerEn = 0;
            // Each checked box adds 1 << k, which sets a distinct bit, so the sum equals a bitwise
            // OR. Example: with only ckHCO2 (k=1) and ckHHum (k=12) checked, the mask is 2 + 4096
            // = 4098. AICh must not exceed 17, the length of Checkbox, or Checkbox[k] throws
            // IndexOutOfRangeException. Boxes at index AICh or above add nothing.
            for (short k = 0; k < AICh; k++)
            {
                if (Checkbox[k].Checked)
                    iBuzzerEn = iBuzzerEn + (uint)(0x1 << k);
            }
            Cmd = new CmdDebug("EnableBuzzer");
            // The mask is sent as one value covering bits 0 to AICh-1 at once, and the bits for
            // unchecked boxes are 0.
            r = AIProtocol.SetDLBuzzerEnStatus(gIO, ref Cmd, iBuzzerEn);

            // One CmdDebug is created before the branch and used by whichever SetDL30xBuzzer call
            // runs. Only buzzer mode index 0 reads the time box. Any other index, including -1 for
            // no selection, takes the else branch and sends the fixed value 251 without reading
            // txtBuzzerTime.
            Cmd = new CmdDebug("SetBuzzerInterval");
            // Empty, non-numeric or out-of-range (-32768..32767) text leaves the buzzer interval
            // unsent; the alarm settings and mask are already sent at this point.
            if (this.cboBuzzerMode.SelectedIndex== 0)
            {
                // The parsed value is passed on unchanged, so zero or negative input within the
                // short range is sent as well.
                short iBuzzerTime;
                if (short.TryParse(txtBuzzerTime.Text, out iBuzzerTime))
                    r = AIProtocol.SetDL30xBuzzer(gIO, ref Cmd, iBuzzerTime);
            }
            else// 0xfb
                r = AIProtocol.SetDL30xBuzzer(gIO, ref Cmd,251);
            // GetAlarmConfig is called last, so the read-back follows every write issued above,
            // including the buzzer mask and interval.
            GetAlarmConfig(); //Update From Module to verify

        }
    }
}
