/*
 * Reads and writes a data logger's alarm, buzzer, digital-output power-on/safe and sensor-offset
 * settings through AIProtocol calls over gIO, and mirrors them in the form's controls.
 * GetAlarmConfig pulls each channel's limits, alarm mode, buzzer-enable flag and the buzzer
 * interval, and disables panelDO when any alarm mode is active. getDOAlarmON colours alarm labels
 * from live high/low alarm status while the activated flag is held false. The power-on and safe
 * buttons copy doBit into powerOnBit or safeBit, then SetPowerOnSafeValue packs both arrays into
 * masks, writes them and re-reads them through GetPowerOnSafeConfig. The offset buttons step the
 * shown offset, write it, then read it back so the text box shows what the device holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{	public partial class frm102x : Form
	{
		/// <summary>
		/// Fills the alarm tab from the device. Each reading updates its control only when its own
		/// call returns 0, so a failed reading leaves the previous text or selection in place. Any
		/// non-zero channel alarm mode disables panelDO. The returned code comes only from the
		/// final buzzer-interval call, so earlier failures are not reported to the caller.
		/// </summary>
		public short
		GetAlarmConfig()
		{
            short Ret = 0;
            uint RawData = 0;
            Byte[] nAlarmON = new Byte[7];
            float fLimit = 0f;
            float fLo = 0f;
            short nMode = 0;
            CmdDebug cmdDebug = new CmdDebug("");
			bool OnAlarm = false;
			int i = 0;
            CheckBox[] ckArr;

            // Default buzzer-enable checkbox order, used when ID matches none of the cases below.
            // Position ch in the chosen array pairs with byte ch of the buzzer-enable status, and
            // the loop near the end indexes it up to AICh, so the array must hold at least AICh
            // boxes or an IndexOutOfRangeException is thrown.
            CheckBox[] cArrAI = {ckHCO, ckHCO2, ckHPM25, ckHHum, ckHTemC, ckHTemF, ckHDewC, ckHDewF};
            // Exact string match, so each base model and its E and WF variants share one checkbox
            // list. DL1020 has 14 boxes with no CO or CO2, DL1021 adds CO (15), DL1022 adds CO2
            // (15), and DL1023 has both (16).
            switch (ID) {
				case "DL1020":
				case "DL1020E":
				case "DL1020WF":
					CheckBox[] cArr20 = {ckHPM25,ckHPM1,ckHPM10,ckHPMCnt0,ckHPMCnt1,ckHPMCnt2,ckHPMCnt3,ckHPMCnt4,ckHPMCnt5,ckHHum,ckHTemC,ckHTemF,ckHDewC,ckHDewF};
					ckArr = cArr20;
					break;
				case "DL1021":
				case "DL1021E":
				case "DL1021WF":
					CheckBox[] cArr21 = {ckHCO,ckHPM25,ckHPM1,ckHPM10,ckHPMCnt0,ckHPMCnt1,ckHPMCnt2,ckHPMCnt3,ckHPMCnt4,ckHPMCnt5,ckHHum,ckHTemC,ckHTemF,ckHDewC,ckHDewF};
					ckArr = cArr21;
					break;
				case "DL1022":
				case "DL1022E":
				case "DL1022WF":
					CheckBox[] cArr22 = {ckHCO2,ckHPM25,ckHPM1,ckHPM10,ckHPMCnt0,ckHPMCnt1,ckHPMCnt2,ckHPMCnt3,ckHPMCnt4,ckHPMCnt5,ckHHum,ckHTemC,ckHTemF,ckHDewC,ckHDewF};
					ckArr = cArr22;
					break;
				case "DL1023":
				case "DL1023E":
				case "DL1023WF":
					CheckBox[] cArr23 = {ckHCO,ckHCO2,ckHPM25,ckHPM1,ckHPM10,ckHPMCnt0,ckHPMCnt1,ckHPMCnt2,ckHPMCnt3,ckHPMCnt4,ckHPMCnt5,ckHHum,ckHTemC,ckHTemF,ckHDewC,ckHDewF};
					ckArr = cArr23;
					break;
				default:
					ckArr = cArrAI;
					break;
			}

			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
            // The 1 argument selects the high limit; the humidity, temperature and dew channels
            // further down pass 0 for their low limit. fLimit is shared by every channel, but it
            // reaches a text box only after a successful call.
            Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPM25, 1, ref fLimit);
            if (Ret == 0) txtHLimitPM25.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
            Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPM25, ref nMode);
            if (Ret == 0) { 
				// The device's mode number is used directly as the combo index, so a mode outside
				// the combo's item range throws ArgumentOutOfRangeException.
				cboModePM25.SelectedIndex = nMode;
				// OnAlarm only ever turns true here and in the matching lines below, so one active
				// channel is enough to disable panelDO at the end.
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
            Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPM1, 1, ref fLimit);
            if (Ret == 0) txtHLimitPM1.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
            Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPM1, ref nMode);
            if (Ret == 0) { 
				cboModePM1.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPM10, 1, ref fLimit);
			if (Ret == 0) txtHLimitPM10.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPM10, ref nMode);
			if (Ret == 0) { 
				cboModePM10.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}

			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt0, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt0.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
            Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt0, ref nMode);
            if (Ret == 0) { 
				cboModePMCnt0.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}

			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt1, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt1.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt1, ref nMode);
			if (Ret == 0) { 
				cboModePMCnt1.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt2, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt2.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt2, ref nMode);
			if (Ret == 0) { 
				cboModePMCnt2.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt3, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt3.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt3, ref nMode);
			if (Ret == 0) { 
				cboModePMCnt3.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt4, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt4.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt4, ref nMode);
			if (Ret == 0) { 
				cboModePMCnt4.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_PM_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChPCnt5, 1, ref fLimit);
			if (Ret == 0) txtHLimitPMCnt5.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_PM_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChPCnt5, ref nMode);
			if (Ret == 0) { 
				cboModePMCnt5.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}

			// Substring match, unlike the switch above, so any ID containing DL1021 or DL1023,
			// including the E and WF variants, reads the CO channel. Other models skip it, and
			// their CO controls keep whatever they held before.
			if (ID.IndexOf ("DL1021") >= 0 || ID.IndexOf ("DL1023") >= 0) {
				cmdDebug = new CmdDebug ("Get_CO_High_AlarmLimit");
				Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChCO, 1, ref fLimit);
				if (Ret == 0) txtHLimitCO.Text = fLimit.ToString ();			
				cmdDebug = new CmdDebug ("Get_CO_ChAlarmMode");
				Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChCO, ref nMode);
				if (Ret == 0) { 
					cboModeCO.SelectedIndex = nMode;
					if (nMode != 0) OnAlarm = true;
				}
			}
			// Same substring rule for CO2, which only DL1022 and DL1023 IDs read.
			if (ID.IndexOf ("DL1022") >= 0 || ID.IndexOf ("DL1023") >= 0) {
				cmdDebug = new CmdDebug ("Get_CO2_High_AlarmLimit");
				Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChCO2, 1, ref fLimit);
				if (Ret == 0) txtHLimitCO2.Text = fLimit.ToString ();			
				cmdDebug = new CmdDebug ("Get_CO2_ChAlarmMode");
				Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChCO2, ref nMode);
				if (Ret == 0) { 
					cboModeCO2.SelectedIndex = nMode;
					if (nMode != 0) OnAlarm = true;
				}
			}

			// Humidity, temperature and dew channels carry both a high limit (argument 1, into
			// fLimit) and a low limit (argument 0, into fLo), unlike the particle channels above,
			// which have only a high limit.
			cmdDebug = new CmdDebug ("Get_Humidity_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 1, ref fLimit);
			if (Ret == 0) txtHLimitHumid.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_Humidity_Low_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 0, ref fLo);
			if (Ret == 0) txtLLimitHumid.Text = fLo.ToString ();			
			cmdDebug = new CmdDebug ("Get_Humidity_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChHumid, ref nMode);
			if (Ret == 0) {	
				cboModeHumid.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_Temperature_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC, 1, ref fLimit);
			if (Ret == 0) txtHLimitTempC.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_Low_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC, 0, ref fLo);
			if (Ret == 0) txtLLimitTempC.Text = fLo.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempC, ref nMode);
			if (Ret == 0) {	
				cboModeTempC.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			// The Fahrenheit temperature channel has its own limits and mode, read and displayed
			// separately from the Celsius channel.
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 1, ref fLimit);
			if (Ret == 0) txtHLimitTempF.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_Low_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 0, ref fLo);
			if (Ret == 0) txtLLimitTempF.Text = fLo.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempF, ref nMode);
			if (Ret == 0) {	
				cboModeTempF.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			cmdDebug = new CmdDebug ("Get_Dew_High_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 1, ref fLimit);
			if (Ret == 0) txtHLimitDewC.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_Low_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 0, ref fLo);
			if (Ret == 0) txtLLimitDewC.Text = fLo.ToString ();			
			cmdDebug = new CmdDebug ("Get_Temperature_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewC, ref nMode);
			if (Ret == 0) {	
				cboModeDewC.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 1, ref fLimit);
			if (Ret == 0) txtHLimitDewF.Text = fLimit.ToString ();			
			cmdDebug = new CmdDebug ("Get_Dew_Low_AlarmLimit");
			Ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 0, ref fLo);
			if (Ret == 0) txtLLimitDewF.Text = fLo.ToString ();			
			cmdDebug = new CmdDebug ("Get_Dew_ChAlarmMode");
			Ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewF, ref nMode);
			if (Ret == 0) {	
				cboModeDewF.SelectedIndex = nMode;
				if (nMode != 0) OnAlarm = true;
			}

			// Replaces the seven-byte buffer with one sized to the channel count. The loop below
			// runs whatever Ret the call returns. Each byte equal to 1 checks the matching box,
			// and any other value, including the zeros of a fresh buffer, clears it.
			nAlarmON = new byte[AICh];
			cmdDebug = new CmdDebug ("GetBuzzerEnStatus");
            Ret = AIProtocol.GetDLBuzzerEnStatus(gIO, ref cmdDebug, ref RawData, nAlarmON);
			for (short ch = 0; ch < AICh; ch++) { 
				if (nAlarmON [ch] == 1) ckArr [ch].Checked = true; else ckArr [ch].Checked = false;
			}

			short nBuzzerTime = 0;
			cmdDebug = new CmdDebug ("GetBuzzerInterval");
            Ret = AIProtocol.GetDL30xBuzzer(gIO, ref cmdDebug, ref nBuzzerTime);
			// Intervals above 250 are shown as the second buzzer mode with the seconds field
			// hidden. For example, 255 selects index 1, while 30 selects index 0 and shows "30" in
			// the time box.
			if (nBuzzerTime > 250) { 
				txtBuzzerTime.Visible = false;
				lbTimeSec.Visible = false;
				cboBuzzerMode.SelectedIndex = 1;

			} else {
				txtBuzzerTime.Visible = true;
				lbTimeSec.Visible = true;
                cboBuzzerMode.SelectedIndex = 0;
				txtBuzzerTime.Text = nBuzzerTime.ToString ();
			}

			// The digital-output panel is editable only when every channel read here reported
			// alarm mode 0.
			if (OnAlarm) panelDO.Enabled = false; else panelDO.Enabled = true;
            return Ret;
        }

		/// <summary>
		/// Refreshes the high and low alarm indicator labels from one status read. activated is
		/// held false for the whole read and restored at the end whether or not the call succeeds.
		/// On failure every label keeps its previous colour.
		/// </summary>
		private void
		getDOAlarmON ()
		{
            short Ret = 0;
            Byte H, L;
            uint RawDataHI = 0;
            uint RawDataLO = 0;
            Byte[] HAlarmON = new Byte[AICh];
            Byte[] LAlarmON = new Byte[AICh];
            ushort WDTRestart = 0;
            short nMode = 0;
            CmdDebug cmdDebug = new CmdDebug("GetAIAlarmON_HiLo");
			activated = false;	// 停止timer1Tick
			// Fills the two per-channel arrays, which are indexed by the channel constants below.
			// A value above 0 turns a label red, and 0 turns it white.
			Ret = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdDebug, -1, ref RawDataHI, ref RawDataLO, HAlarmON, LAlarmON);
            if (Ret == 0)
            {
				if (HAlarmON [ChPM25] > 0) lbHAlarmPM25.BackColor = Color.Red; else lbHAlarmPM25.BackColor = Color.White;
				if (HAlarmON [ChPM1] > 0) lbHAlarmPM1.BackColor = Color.Red; else lbHAlarmPM1.BackColor = Color.White;
				if (HAlarmON [ChPM10] > 0) lbHAlarmPM10.BackColor = Color.Red; else lbHAlarmPM10.BackColor = Color.White;
				if (HAlarmON [ChPCnt0] > 0) lbHAlarmCnt0.BackColor = Color.Red; else lbHAlarmCnt0.BackColor = Color.White;
				if (HAlarmON [ChPCnt1] > 0) lbHAlarmCnt1.BackColor = Color.Red; else lbHAlarmCnt1.BackColor = Color.White;
				if (HAlarmON [ChPCnt2] > 0) lbHAlarmCnt2.BackColor = Color.Red; else lbHAlarmCnt2.BackColor = Color.White;
				if (HAlarmON [ChPCnt3] > 0) lbHAlarmCnt3.BackColor = Color.Red; else lbHAlarmCnt3.BackColor = Color.White;
				if (HAlarmON [ChPCnt4] > 0) lbHAlarmCnt4.BackColor = Color.Red; else lbHAlarmCnt4.BackColor = Color.White;
				if (HAlarmON [ChPCnt5] > 0) lbHAlarmCnt5.BackColor = Color.Red; else lbHAlarmCnt5.BackColor = Color.White;
				// CO and CO2 labels are only updated on models that have those channels, using the
				// same substring tests as GetAlarmConfig.
				if (ID.IndexOf ("DL1021") >= 0 || ID.IndexOf ("DL1023") >= 0) {
					if (HAlarmON [ChCO] > 0) lbHAlarmCO.BackColor = Color.Red; else lbHAlarmCO.BackColor = Color.White;
				}
				if (ID.IndexOf ("DL1022") >= 0 || ID.IndexOf ("DL1023") >= 0) {
					if (HAlarmON [ChCO2] > 0) lbHAlarmCO2.BackColor = Color.Red; else lbHAlarmCO2.BackColor = Color.White;
				}
				// Low-alarm labels exist only for the humidity, temperature and dew channels,
				// matching the channels that have low limits.
				if (HAlarmON [ChHumid] > 0) lbHAlarmHumid.BackColor = Color.Red; else lbHAlarmHumid.BackColor = Color.White;
				if (LAlarmON [ChHumid] > 0) lbLAlarmHumid.BackColor = Color.Red; else lbLAlarmHumid.BackColor = Color.White;
				if (HAlarmON [ChTempC] > 0) lbHAlarmTempC.BackColor = Color.Red; else lbHAlarmTempC.BackColor = Color.White;
				if (LAlarmON [ChTempC] > 0) lbLAlarmTempC.BackColor = Color.Red; else lbLAlarmTempC.BackColor = Color.White;
				if (HAlarmON [ChTempF] > 0) lbHAlarmTempF.BackColor = Color.Red; else lbHAlarmTempF.BackColor = Color.White;
				if (LAlarmON [ChTempF] > 0) lbLAlarmTempF.BackColor = Color.Red; else lbLAlarmTempF.BackColor = Color.White;
				if (HAlarmON [ChDewC] > 0) lbHAlarmDewC.BackColor = Color.Red; else lbHAlarmDewC.BackColor = Color.White;
				if (LAlarmON [ChDewC] > 0) lbLAlarmDewC.BackColor = Color.Red; else lbLAlarmDewC.BackColor = Color.White;
				if (HAlarmON [ChDewF] > 0) lbHAlarmDewF.BackColor = Color.Red; else lbHAlarmDewF.BackColor = Color.White;
				if (LAlarmON [ChDewF] > 0) lbLAlarmDewF.BackColor = Color.Red; else lbLAlarmDewF.BackColor = Color.White;
			}
			activated = true;	// 啟動timer1Tick
        }

		private bool
		UpdateSystem()
		{
            bool blRet = false;
			short Ret = 0;
            CmdDebug cmdDebug;
			
			if (Ret == 0) { 
				blRet = true;
			}
			return blRet;
        }
		/// <summary>
		/// Shows the buzzer interval on the system tab with the same rule as GetAlarmConfig: above
		/// 250 selects index 1 and hides the seconds field, anything else selects index 0 and shows
		/// the number. The two copies use different controls, so a change to the threshold must be
		/// made in both places.
		/// </summary>
		private void
		LoadSystem ()
		{
            short Ret = 0;
            short CH = 0;
			bool nSave = false, nBuzzer = false;
			short nPage = 0, nTemp = 0, nDO = 0;
			int nDebug = 0;
			short nBuzzerTime = 0;
			CmdDebug cmdDebug = new CmdDebug ("GetBuzzerInterval");
			Ret = AIProtocol.GetDL30xBuzzer(gIO, ref cmdDebug, ref nBuzzerTime);
			if (nBuzzerTime > 250) { 
				txtBuzzer.Visible = false;
				lbSec.Visible = false;
				cboBuzzer.SelectedIndex = 1;
			} else {
				txtBuzzer.Visible = true;
				lbSec.Visible = true;
				cboBuzzer.SelectedIndex = 0;
				txtBuzzer.Text = nBuzzerTime.ToString ();
			}
		}

		//=========================================================================
		// SET POWER ON & SAFE
		//=========================================================================
		private void
		btnPowerOn_Click (object sender, EventArgs e)
		{
			// waitFlag is raised before waitReady is checked and lowered afterwards on every path.
			// The DO bits are captured and written only when waitReady returns true.
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				for (int i = 0; i < DOCh; i++) { 
					// Snapshots the current output bits as the power-on pattern. The safe pattern
					// is re-sent from safeBit unchanged, because SetPowerOnSafeValue always writes
					// both.
					powerOnBit [i] = doBit [i];
				}
				SetPowerOnSafeValue ();
			}
			Var.waitFlag = false;
		}

		private void
		btnSafeValue_Click (object sender, EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				for (int i = 0; i < DOCh; i++) { 
					// Same flow as the power-on button, but the snapshot goes into safeBit, and
					// powerOnBit is re-sent as it stands.
					safeBit [i] = doBit [i];
				}
				SetPowerOnSafeValue ();
			}
			Var.waitFlag = false;
		}

		private short 
		SetPowerOnSafeValue ()
		{
            short Ret = 0;
            CmdDebug cmdDebug = new CmdDebug("SetPower_Safe_AI");
            ushort nPowerOn, nSafe;
            nPowerOn = nSafe = 0;
			// Packs bit i into position i. For example, with four channels and powerOnBit
			// {1,0,1,1}, nPowerOn = 1 + 0 + 4 + 8 = 13. Because the shifted values are added,
			// every entry must be 0 or 1; a 2 would carry into the next bit.
			for (int i = 0; i < DOCh; i++) nPowerOn += (ushort)(powerOnBit [i] << i);
			for (int i = 0; i < DOCh; i++) nSafe += (ushort)(safeBit [i] << i);
            Ret = AIProtocol.SetPower_Safe_AI(gIO, ref cmdDebug, nPowerOn, nSafe);
			// The cached values are updated only after a successful write. The re-read then
			// refreshes the bit arrays and checkboxes from what the device reports back.
			if (Ret == 0) { 
				powerONValue = nPowerOn;
				safeValue = nSafe;
				GetPowerOnSafeConfig ();
			}
			return Ret;
		}

		private short
		GetPowerOnSafeConfig()
		{
            short Ret = 0;
            ushort nPowerOn = 0;
            ushort nSafe = 0;
            // Only four output checkboxes exist, and the loop below indexes them up to DOCh, so
            // DOCh must not exceed 4.
            CheckBox[] ckDO = { cKDO0, cKDO1, cKDO2, cKDO3 };
            CmdDebug cmdDebug = new CmdDebug("GetPower_Safe_AI");
            // Ret is not checked before the results are cached and unpacked, so the caller gets
            // the code but the form shows whatever values the call left in nPowerOn and nSafe.
            Ret = AIProtocol.GetPower_Safe_AI(gIO, ref cmdDebug, ref nPowerOn, ref nSafe);
			powerONValue = nPowerOn;
			safeValue = nSafe;
            // Unpacks with gIO.module.doCh as the bit count, while the loop below reads DOCh
            // entries of each array.
            Protocol.toBinary(nPowerOn, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(nSafe, gIO.module.doCh, safeBit);

            for (short ch = 0; ch < DOCh; ch++)
            {
                // The radio buttons pick which mask the four checkboxes show. If neither is
                // checked, the boxes are left unchanged.
                if (rdo_PO.Checked)
                {
					if (powerOnBit [ch] == 1) { 
						ckDO [ch].Checked = true;
					} else { 
						ckDO [ch].Checked = false;
					}
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[ch] == 1)
                        ckDO[ch].Checked = true;
                    else
                        ckDO[ch].Checked = false;
                }
            }
			return Ret;
		}

		//-------------------------------------------------------------------------
		// HUMIDITY OFFSET
		//-------------------------------------------------------------------------
		private void
		btnHumidityUp_Click (object sender, EventArgs e)
		{ 
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				double nValue;
				// Text that is not a number lowers waitFlag itself and returns before any device
				// call, because this early exit skips the final reset line.
				if (!double.TryParse (txtHumidityOffset.Text, out nValue)) { Var.waitFlag = false; return; }
				// rdo1th selects a step of 1; otherwise the step is 0.1. For example, a shown
				// offset of 2 becomes 3 or 2.1 before it is written.
				if (rdo1th.Checked) nValue += 1 ;else nValue += 0.1;
				short Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, nValue);
				if (Ret == 0) {
					// Reads the offset back after a successful write, so the text box shows the
					// device's value formatted by Double2Str rather than the locally computed sum.
					GetHumidityOffset ();
				}
			}
			Var.waitFlag = false;
		}

		private void
		GetHumidityOffset()
		{
            short Ret = 0;
            double nOffset = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            // Used after each successful humidity write. A failed read leaves the text box with
            // its previous contents.
            Ret = AIProtocol.GetDL30xHumidityOffset(gIO, ref cmdDebug, ref nOffset);
			if (Ret == 0) { 
				txtHumidityOffset.Text = Utility.Double2Str (nOffset, 3, 2);
			}
        }

		private void
		btnHumidityDown_Click (object sender, EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				double nValue;
				if (!double.TryParse (txtHumidityOffset.Text, out nValue)) { Var.waitFlag = false; return; }
				// Mirror of the up button. For example, 2 becomes 1 with the 1 step or 1.9 with
				// the 0.1 step. This code places no lower bound on the result, so it can go
				// negative.
				if (rdo1th.Checked) nValue -= 1 ;else nValue -= 0.1;
				short Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, nValue);
				if (Ret == 0) {
					GetHumidityOffset ();
				}
			}
			Var.waitFlag = false;
		}
		//-------------------------------------------------------------------------
		// TEMPERATURE OFFSET
		//-------------------------------------------------------------------------
		private void
		btnTemperatureUp_Click (object sender, EventArgs e)
		{ 
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				double nValue;
				if (!double.TryParse (txtTemperatureOffset.Text, out nValue)) { Var.waitFlag = false; return; }
				// Temperature shares the rdo1th step selector with humidity, so one radio choice
				// sets the step size for both offsets.
				if (rdo1th.Checked) nValue += 1 ;else nValue += 0.1;
				short Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, nValue);
				if (Ret == 0) {
					GetTemperatureOffset ();
				}
			}
			Var.waitFlag = false;
		}

		private void
		GetTemperatureOffset()
		{
            short Ret = 0;
            double nOffset = 0;
            CmdDebug cmdDebug = new CmdDebug("GetTemperatureOffset");
            // Used after each successful temperature write. It formats the value the same way as
            // the humidity read-back, and on failure it leaves the text box unchanged.
            Ret = AIProtocol.GetDL30xTemperatureOffset(gIO, ref cmdDebug, ref nOffset);
			if (Ret == 0) { 
				txtTemperatureOffset.Text = Utility.Double2Str (nOffset, 3, 2);
			}
        }

		private void
		btnTemperatureDown_Click (object sender, EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady ()) {
				double nValue;
				if (!double.TryParse (txtTemperatureOffset.Text, out nValue)) { Var.waitFlag = false; return; }
				// Decrements the temperature offset by the selected step. The result is then
				// written and read back, exactly as in the up button.
				if (rdo1th.Checked) nValue -= 1 ;else nValue -= 0.1;
				short Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, nValue);
				if (Ret == 0) {
					GetTemperatureOffset ();
				}
			}
			Var.waitFlag = false;
		}
	}
}
