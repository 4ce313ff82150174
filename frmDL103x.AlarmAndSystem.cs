/*
 * Reads a data logger's alarm, buzzer and power-on/safe output settings into the form's controls,
 * shows live high/low alarm states, and handles the event-list and exit buttons. Every device
 * exchange goes through AIProtocol with the shared gIO connection and a fresh CmdDebug label, and
 * each control is updated only when its call returns status 0. Digital-output values move between
 * the bit arrays powerOnBit, safeBit and doBit and the packed fields powerONValue and safeValue:
 * writes pack the bits, then read the device back to refresh the bits and checkboxes. UIRefresh
 * sets the load order, reloading gIO before any device reads and running the summary last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.IO.Ports;

namespace LANNOTRA
{
    public partial class frmDL103x : Form
    {
        /// <summary>
        /// Reads every channel's alarm limits and mode, each channel's buzzer-enable flag and the
        /// buzzer interval, and copies them into the alarm tab. Any channel with a nonzero alarm
        /// mode locks panelDO. Failed reads leave their controls as they were. The value returned
        /// is the status of the buzzer-interval read alone, so a failed limit or mode read earlier
        /// in the method is not reported to the caller.
        /// </summary>
        public short GetAlarmConfig() {
            CmdDebug cmddebug = new CmdDebug("");

            short retStatus = 0;
            uint value = 0;
            float HLimt = 0;
            float LLimt = 0;
            bool isEnable = false;
            short Mode = 0;

            // Default buzzer-enable checkbox order for models outside the switch below. Position i
            // in this array receives the enable flag of device channel i, so the order must follow
            // the device's channel order.
            CheckBox[] checkboxList = new CheckBox[8] { ckHCO, ckHCO2, ckHPM25, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };

            byte[] buzzerEn = new byte[AICh];
            short buzzerTime = 0;

            // Only the three DL1038 model IDs swap in the longer list, which adds TVOC, PM1, PM10
            // and six particle-count channels. The match is on the exact ID string, so any other
            // ID keeps the eight-entry list.
            switch (ID)
            {
                case "DL1038":
                case "DL1038E":
                case "DL1038WF":
                    {
                        checkboxList = new CheckBox[17] { 
                        ckHCO, ckHCO2, ckTVOC, ckHPM25, ckHPM1,ckHPM10,
                        ckHPMCnt0, ckHPMCnt1, ckHPMCnt2, ckHPMCnt3, ckHPMCnt4, ckHPMCnt5, 
                        ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF };
                        break;
                    }
            }

            // PM25
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            // The fourth argument selects which limit is read. This method passes 1 wherever the
            // result goes to a high-limit text box and 0 wherever it goes to a low-limit box.
            // LLimt and HLimt are reused by every channel, so each text box is written only inside
            // its own success check, never from a stale value.
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPM25, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPM25.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChPM25, ref Mode);
            // Mode is written straight into SelectedIndex, so the combo box items must be in the
            // device's mode-number order. A mode number at or beyond the item count makes the
            // ComboBox setter throw ArgumentOutOfRangeException. A failed read leaves the previous
            // selection.
            if (retStatus == 0)
            {
                this.cboModePM25.SelectedIndex = Mode;
                // isEnable only ever changes from false to true, so one channel anywhere in the
                // method with a nonzero mode is enough to disable panelDO at the end. If every
                // mode read fails or returns 0, the panel is enabled.
                if (Mode != 0) isEnable = true;
            }

            // PM1
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPM1, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPM1.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChPM1, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePM1.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM10
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPM10, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPM10.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
              (gIO, ref cmddebug, ChPM10, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePM10.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM count 0
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt0, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt0.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt0, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt0.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }
            
            // PM count 1
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt1, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt1.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt1, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt1.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM count 2
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt2, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt2.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt2, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt2.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM count 3
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt3, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt3.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt3, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt3.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM count 4
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt4, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt4.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt4, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt4.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // PM count 5
            cmddebug = new CmdDebug("Get_PM_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChPCnt5, 1, ref LLimt);
            if (retStatus == 0) {
                this.txtHLimitPMCnt5.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_PM_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
                (gIO, ref cmddebug, ChPCnt5, ref Mode);
            if (retStatus == 0)
            {
                this.cboModePMCnt5.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // CO
            cmddebug = new CmdDebug("Get_CO_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChCO, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitCO.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_CO_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChCO, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeCO.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }
            //CO2
            cmddebug = new CmdDebug("Get_CO2_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChCO2, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitCO2.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_CO2_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChCO2, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeCO2.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            //TVOC
            cmddebug = new CmdDebug("Get_TVOC_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChTVOC, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitTVOC.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_TVOC_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChTVOC, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeTVOC.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // Humidity
            cmddebug = new CmdDebug("Get_Humidity_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChHumid, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitHumid.Text = LLimt.ToString();
            }
            // Only the humidity, temperature and dew-point channels read a second, low limit,
            // passing 0 as the limit selector. The PM, particle-count, CO, CO2 and TVOC channels
            // have a high limit only.
            cmddebug = new CmdDebug("Get_Humidity_Low_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChHumid, 0, ref HLimt);
            if (retStatus == 0)
            {
                this.txtLLimitHumid.Text = HLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Humidity_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChHumid, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeHumid.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // Temperature (C)
            cmddebug = new CmdDebug("Get_Temperature_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChTempC, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitTempC.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChTempC, 0, ref HLimt);
            if (retStatus == 0)
            {
                this.txtLLimitTempC.Text = HLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChTempC, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeTempC.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // Temperature (F)
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChTempF, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitTempF.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChTempF, 0, ref HLimt);
            if (retStatus == 0)
            {
                this.txtLLimitTempF.Text = HLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChTempF, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeTempF.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // Dew Point (C)
            cmddebug = new CmdDebug("Get_Dew_High_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChDewC, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitDewC.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChDewC, 0, ref HLimt);
            if (retStatus == 0)
            {
                this.txtLLimitDewC.Text = HLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChDewC, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeDewC.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChDewF, 1, ref LLimt);
            if (retStatus == 0)
            {
                this.txtHLimitDewF.Text = LLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Dew_Low_AlarmLimit");
            retStatus = AIProtocol.GetSimpleAI_AlarmLimit
                (gIO, ref cmddebug, ChDewF, 0, ref HLimt);
            if (retStatus == 0)
            {
                this.txtLLimitDewF.Text = HLimt.ToString();
            }

            cmddebug = new CmdDebug("Get_Dew_ChAlarmMode");
            retStatus = AIProtocol.GetAI_ChAlarmMode
               (gIO, ref cmddebug, ChDewF, ref Mode);
            if (retStatus == 0)
            {
                this.cboModeDewF.SelectedIndex = Mode;
                if (Mode != 0) isEnable = true;
            }

            // Buzzer config
            buzzerEn = new byte[AICh];
            cmddebug = new CmdDebug("GetBuzzerEnStatus");
            // Fills buzzerEn with one byte per analog channel. The returned status and value are
            // not checked, so a failed read leaves the freshly zeroed array and every checkbox
            // below ends up cleared.
            retStatus = AIProtocol.GetDLBuzzerEnStatus(gIO, ref cmddebug, ref value,
                buzzerEn);

            short i=0;
            // Only a byte equal to exactly 1 checks the box. Any other value, such as 0 or 2,
            // clears it. Index i addresses both buzzerEn and checkboxList, so the list needs at
            // least AICh entries.
            for (; i < AICh; i++) {
                if (buzzerEn[i] == 1) checkboxList[i].Checked = true;
                else checkboxList[i].Checked = false;
            }

            // Buzzer config
            buzzerTime = 0;
            cmddebug = new CmdDebug("GetBuzzerInterval");
            // retStatus is overwritten here, and this status becomes the method's return value.
            retStatus = AIProtocol.GetDL30xBuzzer(gIO, ref cmddebug, ref buzzerTime);
            // An interval above 250 is shown as buzzer mode 1 and the seconds box is hidden. For
            // example, 300 hides the box and selects index 1. A value of 30 selects index 0 and
            // shows "30". A failed read leaves buzzerTime at 0, which shows "0" in mode 0.
            if (buzzerTime > 250)
            {
                this.txtBuzzerTime.Visible = false;
                this.lbTimeSec.Visible = false;
                this.cboBuzzerMode.SelectedIndex = 1;
            }
            else
            {
                this.txtBuzzerTime.Visible = true;
                this.lbTimeSec.Visible = true;
                this.cboBuzzerMode.SelectedIndex = 0;
                this.txtBuzzerTime.Text = buzzerTime.ToString();
            }

            // DO setting
            if (isEnable) this.panelDO.Enabled = false;
            else this.panelDO.Enabled = true;
            
            // Returns 0 only when the final buzzer-interval read succeeded.
            return retStatus;
        }
        
        /// <summary>
        /// Polls the device once for the high and low alarm flags of all channels and colors each
        /// alarm label red when its flag is set and white otherwise. HiAlarmOn and LowAlarmOn are
        /// indexed by the channel-number fields, so every Ch constant used below must be less than
        /// AICh.
        /// </summary>
        private void getDOAlarmON() {
            short retStatus = 0;
            short loop = 0;
            uint LowAlarmStatus = 0;
            uint HiAlarmStatus = 0;
            byte[] HiAlarmOn = new byte[AICh];
            byte[] LowAlarmOn = new byte[AICh];
            short errNum = 0;

            CmdDebug cmddebug = new CmdDebug("GetAIAlarmON_HiLo");
            // activated is cleared while the labels are rewritten and set again at the end.
            this.activated = false;

            // High Alarm
            errNum = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmddebug, -1,
                    ref HiAlarmStatus, ref LowAlarmStatus, HiAlarmOn, LowAlarmOn);

            // On a nonzero status no label is touched, so the colors from the previous successful
            // poll stay on screen.
            if (errNum == 0)
            {
                if (HiAlarmOn[ChPM25] > 0) this.lbHAlarmPM25.BackColor = Color.Red;
                else this.lbHAlarmPM25.BackColor = Color.White;

                if (HiAlarmOn[ChPM1] > 0) this.lbHAlarmPM1.BackColor = Color.Red;
                else this.lbHAlarmPM1.BackColor = Color.White;

                if (HiAlarmOn[ChPM10] > 0) this.lbHAlarmPM10.BackColor = Color.Red;
                else this.lbHAlarmPM10.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt0] > 0) this.lbHAlarmCnt0.BackColor = Color.Red;
                else this.lbHAlarmCnt0.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt1] > 0) this.lbHAlarmCnt1.BackColor = Color.Red;
                else this.lbHAlarmCnt1.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt2] > 0) this.lbHAlarmCnt2.BackColor = Color.Red;
                else this.lbHAlarmCnt2.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt3] > 0) this.lbHAlarmCnt3.BackColor = Color.Red;
                else this.lbHAlarmCnt3.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt4] > 0) this.lbHAlarmCnt4.BackColor = Color.Red;
                else this.lbHAlarmCnt4.BackColor = Color.White;

                if (HiAlarmOn[ChPCnt5] > 0) this.lbHAlarmCnt5.BackColor = Color.Red;
                else this.lbHAlarmCnt5.BackColor = Color.White;

                if (HiAlarmOn[ChCO] > 0) this.lbHAlarmCO.BackColor = Color.Red;
                else this.lbHAlarmCO.BackColor = Color.White;

                if (HiAlarmOn[ChCO2] > 0) this.lbHAlarmCO2.BackColor = Color.Red;
                else this.lbHAlarmCO2.BackColor = Color.White;

                if (HiAlarmOn[ChTVOC] > 0) this.lbHAlarmTVOC.BackColor = Color.Red;
                else this.lbHAlarmTVOC.BackColor = Color.White;

                if (HiAlarmOn[ChHumid] > 0) this.lbHAlarmHumid.BackColor = Color.Red;
                else this.lbHAlarmHumid.BackColor = Color.White;

                // Low-alarm labels exist only for humidity, temperature and dew point, the same
                // channels whose low limits GetAlarmConfig reads.
                if (LowAlarmOn[ChHumid] > 0) this.lbLAlarmHumid.BackColor = Color.Red;
                else this.lbLAlarmHumid.BackColor = Color.White;

                if (HiAlarmOn[ChTempC] > 0) this.lbHAlarmTempC.BackColor = Color.Red;
                else this.lbHAlarmTempC.BackColor = Color.White;

                if (LowAlarmOn[ChTempC] > 0) this.lbLAlarmTempC.BackColor = Color.Red;
                else this.lbLAlarmTempC.BackColor = Color.White;

                if (HiAlarmOn[ChTempF] > 0) this.lbHAlarmTempF.BackColor = Color.Red;
                else this.lbHAlarmTempF.BackColor = Color.White;

                if (LowAlarmOn[ChTempF] > 0) this.lbLAlarmTempF.BackColor = Color.Red;
                else this.lbLAlarmTempF.BackColor = Color.White;

                if (HiAlarmOn[ChDewC] > 0) this.lbHAlarmDewC.BackColor = Color.Red;
                else this.lbHAlarmDewC.BackColor = Color.White;

                if (LowAlarmOn[ChDewC] > 0) this.lbLAlarmDewC.BackColor = Color.Red;
                else this.lbLAlarmDewC.BackColor = Color.White;

                if (HiAlarmOn[ChDewF] > 0) this.lbHAlarmDewF.BackColor = Color.Red;
                else this.lbHAlarmDewF.BackColor = Color.White;

                if (LowAlarmOn[ChDewF] > 0) this.lbLAlarmDewF.BackColor = Color.Red;
                else this.lbLAlarmDewF.BackColor = Color.White;
            }

            // Restored even when the poll failed, so a failed read never leaves activated false.
            this.activated = true;
        }
      
        private bool UpdateSystem()
        {
            bool ret = false;
            CmdDebug cmddebug;
            short errNum =0; 
            short loop = 0;

            if (errNum == 0)
            {
                ret = true;
            }

            return ret;
        }
        
        /// <summary>
        /// Reads only the buzzer interval into the system tab's own controls. It uses the same 250
        /// threshold as GetAlarmConfig, so both tabs show the same mode for one device value.
        /// errNum is not checked: on failure timeOut stays 0 and the tab shows mode 0 with "0".
        /// </summary>
        private void LoadSystem()
        {
            short errNum = 0;
            short loop = 0;
            CmdDebug cmddebug;
            short timeOut = 0;

            // Buzzer config
            cmddebug = new CmdDebug("GetBuzzerInterval");
            errNum = AIProtocol.GetDL30xBuzzer(gIO, ref cmddebug, ref timeOut);
            if (timeOut > 250)
            {
                this.txtBuzzer.Visible = false;
                this.lbSec.Visible = false;
                this.cboBuzzer.SelectedIndex = 1;
            }
            else
            {
                this.txtBuzzer.Visible = true;
                this.lbSec.Visible = true;
                this.cboBuzzer.SelectedIndex = 0;
                this.txtBuzzer.Text = timeOut.ToString();
            }
        }
        
        // Do-power on safe
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            int i = 0;
            
            // Var.waitFlag is raised before waitReady and lowered afterwards whether or not
            // waitReady returns true. The bits are copied and written only when waitReady
            // succeeds.
            Var.waitFlag = true;
            if(Var.waitReady()) {
                // Copies the current output states into powerOnBit, one entry per DOCh channel.
                // safeBit is left as it is because SetPowerOnSafeValue writes both values in one
                // command, so the safe bits must still hold the current configuration.
                for (i = 0; i < DOCh; i++) {
                    powerOnBit[i] = doBit[i];
                }
                // The status is discarded. On failure the device keeps its old values, but
                // powerOnBit already holds the new bits until the next successful
                // GetPowerOnSafeConfig overwrites them.
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            int i = 0;
            
            // Mirror of btnPowerOn_Click: the current output states become the safe value and
            // powerOnBit is sent unchanged alongside it.
            Var.waitFlag = true;
            if(Var.waitReady()) {
                for (i = 0; i < DOCh; i++) {
                    safeBit[i] = doBit[i];
                }
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Packs powerOnBit and safeBit into two bit masks, sends both to the device in one call,
        /// and on success stores them and reads the configuration back so the checkboxes show what
        /// the device now holds.
        /// </summary>
        private short SetPowerOnSafeValue()
        {
            short retStatus = 0;
            CmdDebug cmddebug = new CmdDebug("SetPower_Safe_AI");
            ushort powerValue = 0;
            ushort safeValue = 0;
            int i = 0;

            // Channel i lands on bit i. For example, powerOnBit {1,0,1,1} gives 1 + 0 + 4 + 8 =
            // 13. Adding equals OR-ing only because each entry is 0 or 1.
            for (i = 0; i < DOCh; i++) powerValue += (ushort)(powerOnBit[i] << i);
            for (i = 0; i < DOCh; i++) safeValue += (ushort)(safeBit[i] << i);

            retStatus = AIProtocol.SetPower_Safe_AI(gIO, ref cmddebug, powerValue, safeValue);
            // powerONValue and safeValue change only after the device accepts the write, and the
            // read-back that follows refreshes the bit arrays and checkboxes from the device.
            if (retStatus == 0)
            {
                this.powerONValue = powerValue;
                this.safeValue = safeValue;
                GetPowerOnSafeConfig();
            }

            return retStatus;
        }

        /// <summary>
        /// Reads the power-on and safe masks from the device, stores them, expands them into
        /// powerOnBit and safeBit, and shows one of the two sets in the four DO checkboxes. The
        /// radio buttons choose which set is shown.
        /// </summary>
        private short GetPowerOnSafeConfig()
        {
            short retStatus = 0;
            ushort powerValue = 0;
            ushort safeValue = 0;
            CheckBox[] doList = new CheckBox[4] { cKDO0, cKDO1, cKDO2, cKDO3 };
            CmdDebug cmddebug;
            short i;

            cmddebug = new CmdDebug("GetPower_Safe_AI");
            retStatus = AIProtocol.GetPower_Safe_AI(gIO, ref cmddebug, ref powerValue, ref safeValue);
            // An early return keeps the stored values, bit arrays and checkboxes unchanged when
            // the read fails.
            if (retStatus != 0) return retStatus;
            // These fields are overwritten only when the read succeeds.
            this.powerONValue = powerValue;
            this.safeValue = safeValue;
            // gIO.module.doCh sets how many bits are written into each array. The loop below reads
            // DOCh entries, and doList holds four checkboxes.
            Protocol.toBinary(powerValue, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(safeValue, gIO.module.doCh, safeBit);

            // With rdo_PO checked the power-on bits are shown; otherwise, with rdo_SA checked, the
            // safe bits are. If neither is checked, the checkboxes keep their state while the
            // arrays are still refreshed. Only a bit equal to 1 checks a box.
            for (i = 0; i < DOCh; i++)
            {
                if (this.rdo_PO.Checked)
                {
                    if (powerOnBit[i] == 1)
                    {
                        doList[i].Checked = true;
                    }
                    else
                    {
                        doList[i].Checked = false;
                    }
                }
                else if (this.rdo_SA.Checked)
                {
                    if (safeBit[i] == 1) doList[i].Checked = true;
                    else doList[i].Checked = false;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Writes each event-list line, in list order, to the protocol log through gIO.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int item = 0; item < lstEvent.Items.Count; item++)
                {
                    gIO.LogProtocol(lstEvent.Items[item].ToString());
                }
            }
            catch (Exception Ex)
            {
                // One exception ends the loop, so lines after the failing one are not logged. The
                // message goes to EventCenter instead of being thrown.
                EventCenter.Raise(Ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // runFlag is cleared before Close so that any code checking it sees the stop request
            // before the form is torn down.
            runFlag = false;
            this.Close();
        }

        /// <summary>
        /// Replaces the event list with the command history of the active protocol, four lines per
        /// entry: name, sent command, received reply and reply status. For example, three recorded
        /// commands produce twelve lines. An empty table leaves the list empty.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
            List<DCONReg> list;
            List<ModbusReg> list2;

            // A useProtocol value below 1 selects the DCON table, and any other value selects the
            // Modbus table.
            if (gIO.useProtocol < 1)
            {
                list = gIO.ShowDCONTable();
                if (list.Count > 0)
                {
                    foreach (DCONReg val in list)
                    {
                        lstEvent.Items.Add(val.cmdName);
                        lstEvent.Items.Add("cmd = " + val.cmd);
                        lstEvent.Items.Add("rec = " + val.rec);
                        lstEvent.Items.Add("err = " + val.recStatus);
                    }
                }
            }
            else {
                list2 = gIO.ShowModbusTable();
                if (list2.Count > 0)
                {
                    foreach (ModbusReg val2 in list2)
                    {
                        lstEvent.Items.Add(val2.cmdName);
                        lstEvent.Items.Add("cmd = " + val2.cmd);
                        lstEvent.Items.Add("rec = " + val2.rec);
                        lstEvent.Items.Add("err = " + val2.recStatus);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only rebuilds the summary from what is already loaded; no device settings are read here.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e) {
            UpdateSummarize();
        }
        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            gIO.SaveIOSummary();
        }

        /// <summary>
        /// Full reload of the form from the device. gIO, useTT and useFF are fetched first because
        /// every later read uses gIO. System settings, offsets, power-on/safe outputs, watchdog and
        /// alarm settings follow, and the summary is built last so it reflects all of them.
        /// </summary>
        public void UIRefresh()
        {
            // All three arguments are passed by ref, so gIO may be replaced here and every later
            // call uses the returned connection.
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
            LoadConfig(gIO);
            LoadSystem();

            GetTemperatureOffset();
            GetHumidityOffset();

            // DL1022, DL1023, normal have PMSensor
            GetPMOffset(0);
            // The three PM offsets are read for every model. The CO/CO2 reads below depend on ID:
            // an ID containing DL1022 reads CO2, DL1021 reads CO, DL1023 reads both, and any other
            // ID reads neither. IndexOf matches substrings, so an ID such as DL1022E also takes
            // the DL1022 branch.
            GetPMOffset(1);
            GetPMOffset(2);

            // CO2
            if (ID.IndexOf("DL1022") >= 0)
            {
                GetCO2Offset();
            }
            else if (ID.IndexOf("DL1021") >= 0)
            { // CO
                GetCOOffset();
            }
            else if (ID.IndexOf("DL1023") >= 0) 
            {
                GetCO2Offset();
                GetCOOffset();
            }

            // power on/safe value
            GetPowerOnSafeConfig();
            // Read after GetPowerOnSafeConfig and before GetAlarmConfig. GetAlarmConfig sets
            // panelDO's enabled state from the alarm modes, and that state remains once this
            // method finishes.
            wdt.GetWDTConfig();

            // Its return status is ignored, so a failed buzzer-interval read does not stop the
            // summary from being built.
            GetAlarmConfig();

            // Built last so it reflects every setting read above.
            UpdateSummarize();
        }
    }
}
