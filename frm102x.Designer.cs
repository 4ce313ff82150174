using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class frm102x : System.Windows.Forms.Form
	{
		#region   Designer generated code

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds every control; several tags and items are read by shared event handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm102x));
			this.cboBuzzerMode = new System.Windows.Forms.ComboBox();
			this.lbTimeSec = new System.Windows.Forms.Label();
			this.txtBuzzerTime = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboModeHumid = new System.Windows.Forms.ComboBox();
			this.txtHLimitHumid = new System.Windows.Forms.TextBox();
			this.ckHHum = new System.Windows.Forms.CheckBox();
			this.cboModeTempC = new System.Windows.Forms.ComboBox();
			this.txtHLimitTempC = new System.Windows.Forms.TextBox();
			this.ckHTemC = new System.Windows.Forms.CheckBox();
			this.cboModePM25 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPM25 = new System.Windows.Forms.TextBox();
			this.ckHPM25 = new System.Windows.Forms.CheckBox();
			this.cboModeCO2 = new System.Windows.Forms.ComboBox();
			this.txtHLimitCO2 = new System.Windows.Forms.TextBox();
			this.ckHCO2 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.cboModeDewC = new System.Windows.Forms.ComboBox();
			this.txtHLimitDewC = new System.Windows.Forms.TextBox();
			this.ckHDewC = new System.Windows.Forms.CheckBox();
			this.txtLLimitDewC = new System.Windows.Forms.TextBox();
			this.txtPM10Offset = new System.Windows.Forms.TextBox();
			this.btnPM10_Down_Offset = new System.Windows.Forms.Button();
			this.btnPM10_Up_Offset = new System.Windows.Forms.Button();
			this.txtPM1Offset = new System.Windows.Forms.TextBox();
			this.btnPM1_Down_Offset = new System.Windows.Forms.Button();
			this.btnPM1_Up_Offset = new System.Windows.Forms.Button();
			this.btnCO2_Down_Offset = new System.Windows.Forms.Button();
			this.btnCO2_Up_Offset = new System.Windows.Forms.Button();
			this.txtCO2Offset = new System.Windows.Forms.TextBox();
			this.txtLLimitTempC = new System.Windows.Forms.TextBox();
			this.cboModePM10 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPM10 = new System.Windows.Forms.TextBox();
			this.ckHPM10 = new System.Windows.Forms.CheckBox();
			this.pic10 = new System.Windows.Forms.PictureBox();
			this.lbPM10Alarm = new System.Windows.Forms.Label();
			this.cboModePM1 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPM1 = new System.Windows.Forms.TextBox();
			this.ckHPM1 = new System.Windows.Forms.CheckBox();
			this.pic1 = new System.Windows.Forms.PictureBox();
			this.lbPM1Alarm = new System.Windows.Forms.Label();
			this.rdo10 = new System.Windows.Forms.RadioButton();
			this.rdo1 = new System.Windows.Forms.RadioButton();
			this.txtLLimitHumid = new System.Windows.Forms.TextBox();
			this.ckBaseLine = new System.Windows.Forms.CheckBox();
			this.txtBuzzer = new System.Windows.Forms.TextBox();
			this.cboBuzzer = new System.Windows.Forms.ComboBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.lbAlmBuzzer = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lbLAlarmHumid = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.btnLClearHumid = new System.Windows.Forms.Button();
			this.txtAIDewF = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lbHAlarmHumid = new System.Windows.Forms.Label();
			this.txtAITempF = new System.Windows.Forms.TextBox();
			this.btnHClearHumid = new System.Windows.Forms.Button();
			this.lbLAlarmDewC = new System.Windows.Forms.Label();
			this.btnLClearDewC = new System.Windows.Forms.Button();
			this.lbLAlarmDewF = new System.Windows.Forms.Label();
			this.btnLClearDewF = new System.Windows.Forms.Button();
			this.lbHAlarmDewF = new System.Windows.Forms.Label();
			this.btnHClearDewF = new System.Windows.Forms.Button();
			this.lbHAlarmDewC = new System.Windows.Forms.Label();
			this.lbLAlarmTempF = new System.Windows.Forms.Label();
			this.btnHClearDewC = new System.Windows.Forms.Button();
			this.btnLClearTempF = new System.Windows.Forms.Button();
			this.lbHAlarmTempF = new System.Windows.Forms.Label();
			this.btnHClearTempF = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.rdo01th = new System.Windows.Forms.RadioButton();
			this.rdo1th = new System.Windows.Forms.RadioButton();
			this.btnHumidityUp = new System.Windows.Forms.Button();
			this.btnHumidityDown = new System.Windows.Forms.Button();
			this.txtHumidityOffset = new System.Windows.Forms.TextBox();
			this.btnTemperatureUp = new System.Windows.Forms.Button();
			this.btnTemperatureDown = new System.Windows.Forms.Button();
			this.txtTemperatureOffset = new System.Windows.Forms.TextBox();
			this.lbHumidity = new System.Windows.Forms.Label();
			this.picDT = new System.Windows.Forms.PictureBox();
			this.lbLAlarmTempC = new System.Windows.Forms.Label();
			this.picDTF = new System.Windows.Forms.PictureBox();
			this.btnLClearTempC = new System.Windows.Forms.Button();
			this.picT = new System.Windows.Forms.PictureBox();
			this.lbDew = new System.Windows.Forms.Label();
			this.txtAIDewC = new System.Windows.Forms.TextBox();
			this.picTF = new System.Windows.Forms.PictureBox();
			this.txtAIHumid = new System.Windows.Forms.TextBox();
			this.lbHAlarmTempC = new System.Windows.Forms.Label();
			this.txtAITempC = new System.Windows.Forms.TextBox();
			this.btnHClearTempC = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnHClearCnt5 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt5 = new System.Windows.Forms.Label();
			this.btnHClearCnt4 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt4 = new System.Windows.Forms.Label();
			this.btnHClearCnt3 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt3 = new System.Windows.Forms.Label();
			this.btnHClearCnt2 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt2 = new System.Windows.Forms.Label();
			this.btnHClearCnt1 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt1 = new System.Windows.Forms.Label();
			this.btnHClearCnt0 = new System.Windows.Forms.Button();
			this.lbHAlarmCnt0 = new System.Windows.Forms.Label();
			this.btnHClearPM10 = new System.Windows.Forms.Button();
			this.lbHAlarmPM10 = new System.Windows.Forms.Label();
			this.btnHClearPM1 = new System.Windows.Forms.Button();
			this.lbHAlarmPM1 = new System.Windows.Forms.Label();
			this.lbPMCnt5 = new System.Windows.Forms.Label();
			this.txtpCnt5 = new System.Windows.Forms.TextBox();
			this.lbPMCnt4 = new System.Windows.Forms.Label();
			this.txtpCnt4 = new System.Windows.Forms.TextBox();
			this.lbPMCnt3 = new System.Windows.Forms.Label();
			this.txtpCnt3 = new System.Windows.Forms.TextBox();
			this.lbPMCnt2 = new System.Windows.Forms.Label();
			this.txtpCnt2 = new System.Windows.Forms.TextBox();
			this.lbPMCnt1 = new System.Windows.Forms.Label();
			this.txtpCnt1 = new System.Windows.Forms.TextBox();
			this.lbPMCnt0 = new System.Windows.Forms.Label();
			this.txtpCnt0 = new System.Windows.Forms.TextBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lbPM10 = new System.Windows.Forms.Label();
			this.txtAIPM10 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbPM1 = new System.Windows.Forms.Label();
			this.txtAIPM1 = new System.Windows.Forms.TextBox();
			this.lbHAlm = new System.Windows.Forms.Label();
			this.lbLAlm = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lbDegree = new System.Windows.Forms.Label();
			this.txtPMOffset = new System.Windows.Forms.TextBox();
			this.btnPM_Down_Offset = new System.Windows.Forms.Button();
			this.btnPM_Up_Offset = new System.Windows.Forms.Button();
			this.txtCOOffset = new System.Windows.Forms.TextBox();
			this.btnCO_Down_Offset = new System.Windows.Forms.Button();
			this.btnCO_Up_Offset = new System.Windows.Forms.Button();
			this.lbCOppm = new System.Windows.Forms.Label();
			this.btnHClearCO = new System.Windows.Forms.Button();
			this.btnHClearCO2 = new System.Windows.Forms.Button();
			this.lbCO = new System.Windows.Forms.Label();
			this.txtAICO = new System.Windows.Forms.TextBox();
			this.lbCO2 = new System.Windows.Forms.Label();
			this.txtAICO2 = new System.Windows.Forms.TextBox();
			this.picPM = new System.Windows.Forms.PictureBox();
			this.lbHAlarmCO = new System.Windows.Forms.Label();
			this.lbPM25 = new System.Windows.Forms.Label();
			this.txtAIPM25 = new System.Windows.Forms.TextBox();
			this.lbHAlarmCO2 = new System.Windows.Forms.Label();
			this.btnHClearPM = new System.Windows.Forms.Button();
			this.lbHAlarmPM25 = new System.Windows.Forms.Label();
			this.cboModePMCnt5 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt5 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt5 = new System.Windows.Forms.CheckBox();
			this.cboModePMCnt4 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt4 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt4 = new System.Windows.Forms.CheckBox();
			this.cboModePMCnt3 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt3 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt3 = new System.Windows.Forms.CheckBox();
			this.cboModePMCnt2 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt2 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt2 = new System.Windows.Forms.CheckBox();
			this.cboModePMCnt1 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt1 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt1 = new System.Windows.Forms.CheckBox();
			this.cboModePMCnt0 = new System.Windows.Forms.ComboBox();
			this.txtHLimitPMCnt0 = new System.Windows.Forms.TextBox();
			this.ckHPMCnt0 = new System.Windows.Forms.CheckBox();
			this.txtLLimitTempF = new System.Windows.Forms.TextBox();
			this.cboModeTempF = new System.Windows.Forms.ComboBox();
			this.txtHLimitTempF = new System.Windows.Forms.TextBox();
			this.ckHTemF = new System.Windows.Forms.CheckBox();
			this.txtLLimitDewF = new System.Windows.Forms.TextBox();
			this.cboModeDewF = new System.Windows.Forms.ComboBox();
			this.txtHLimitDewF = new System.Windows.Forms.TextBox();
			this.ckHDewF = new System.Windows.Forms.CheckBox();
			this.lbBase = new System.Windows.Forms.Label();
			this.cboModeCO = new System.Windows.Forms.ComboBox();
			this.txtHLimitCO = new System.Windows.Forms.TextBox();
			this.ckHCO = new System.Windows.Forms.CheckBox();
			this.lbPM25Alarm = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.tbAlarm = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lbLowLimit = new System.Windows.Forms.Label();
			this.lbAlarmMode = new System.Windows.Forms.Label();
			this.lbHighLimit = new System.Windows.Forms.Label();
			this.lbCO2ppm = new System.Windows.Forms.Label();
			this.pic25 = new System.Windows.Forms.PictureBox();
			this.btnSetAlarm = new System.Windows.Forms.Button();
			this.lbPMAlarmCnt5 = new System.Windows.Forms.Label();
			this.lbPMAlarmCnt4 = new System.Windows.Forms.Label();
			this.lbPMAlarmCnt3 = new System.Windows.Forms.Label();
			this.lbPMAlarmCnt2 = new System.Windows.Forms.Label();
			this.lbPMAlarmCnt1 = new System.Windows.Forms.Label();
			this.lbPMAlarmCnt0 = new System.Windows.Forms.Label();
			this.tbDO = new System.Windows.Forms.TabPage();
			this.tbWDT = new System.Windows.Forms.TabPage();
			this.tbLogger = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.btnShowCmd = new System.Windows.Forms.Button();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbSummary = new System.Windows.Forms.TabPage();
			this.btnCmdConfig = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstFile = new System.Windows.Forms.ListBox();
			this.lstIO = new System.Windows.Forms.ListBox();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.lbSec = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer();
			this.panelDO = new System.Windows.Forms.Panel();
			this.cKDO3 = new System.Windows.Forms.CheckBox();
			this.cKDO2 = new System.Windows.Forms.CheckBox();
			this.cKDO1 = new System.Windows.Forms.CheckBox();
			this.cKDO0 = new System.Windows.Forms.CheckBox();
			this.lbDO = new System.Windows.Forms.Label();
			this.rdo_SA = new System.Windows.Forms.RadioButton();
			this.rdo_PO = new System.Windows.Forms.RadioButton();
			this.rdo_DO = new System.Windows.Forms.RadioButton();
			this.btnSafeValue = new System.Windows.Forms.Button();
			this.btnPowerOn = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabAI.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbAI.SuspendLayout();
			this.tbAlarm.SuspendLayout();
			this.tbDO.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbSummary.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.panelDO.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboBuzzerMode
			// 
			this.cboBuzzerMode.Items.AddRange(new object[] {
            "0~250 Sec",
            "Continuously"});
			this.cboBuzzerMode.Location = new System.Drawing.Point(203, 561);
			this.cboBuzzerMode.Name = "cboBuzzerMode";
			this.cboBuzzerMode.Size = new System.Drawing.Size(91, 23);
			this.cboBuzzerMode.TabIndex = 264;
			this.cboBuzzerMode.SelectedIndexChanged += new System.EventHandler(this.cboBuzzerMode_SelectedIndexChanged);
			// 
			// lbTimeSec
			// 
			this.lbTimeSec.Location = new System.Drawing.Point(391, 564);
			this.lbTimeSec.Name = "lbTimeSec";
			this.lbTimeSec.Size = new System.Drawing.Size(79, 19);
			this.lbTimeSec.Text = "0 ~ 250 sec";
			// 
			// txtBuzzerTime
			// 
			this.txtBuzzerTime.Location = new System.Drawing.Point(298, 561);
			this.txtBuzzerTime.Name = "txtBuzzerTime";
			this.txtBuzzerTime.Size = new System.Drawing.Size(82, 23);
			this.txtBuzzerTime.TabIndex = 263;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 561);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(151, 19);
			this.label4.Text = " Buzzer On Alarm Time";
			// 
			// ckHTemF
			// 
			this.ckHTemF.Location = new System.Drawing.Point(525, 437);
			this.ckHTemF.Name = "ckHTemF";
			this.ckHTemF.Size = new System.Drawing.Size(25, 17);
			this.ckHTemF.TabIndex = 247;
			// 
			// txtLLimitTempF
			// 
			this.txtLLimitTempF.Location = new System.Drawing.Point(285, 431);
			this.txtLLimitTempF.Name = "txtLLimitTempF";
			this.txtLLimitTempF.Size = new System.Drawing.Size(82, 23);
			this.txtLLimitTempF.TabIndex = 246;
			// 
			// cboModeTempF
			// 
			this.cboModeTempF.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeTempF.Location = new System.Drawing.Point(190, 431);
			this.cboModeTempF.Name = "cboModeTempF";
			this.cboModeTempF.Size = new System.Drawing.Size(91, 23);
			this.cboModeTempF.TabIndex = 245;
			// 
			// txtHLimitTempF
			// 
			this.txtHLimitTempF.Location = new System.Drawing.Point(373, 430);
			this.txtHLimitTempF.Name = "txtHLimitTempF";
			this.txtHLimitTempF.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitTempF.TabIndex = 244;
			// 
			// ckHDewF
			// 
			this.ckHDewF.Location = new System.Drawing.Point(525, 494);
			this.ckHDewF.Name = "ckHDewF";
			this.ckHDewF.Size = new System.Drawing.Size(25, 17);
			this.ckHDewF.TabIndex = 241;
			// 
			// cboModeDewF
			// 
			this.cboModeDewF.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeDewF.Location = new System.Drawing.Point(190, 488);
			this.cboModeDewF.Name = "cboModeDewF";
			this.cboModeDewF.Size = new System.Drawing.Size(91, 23);
			this.cboModeDewF.TabIndex = 240;
			// 
			// txtHLimitDewF
			// 
			this.txtHLimitDewF.Location = new System.Drawing.Point(373, 488);
			this.txtHLimitDewF.Name = "txtHLimitDewF";
			this.txtHLimitDewF.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitDewF.TabIndex = 239;
			// 
			// txtLLimitDewF
			// 
			this.txtLLimitDewF.Location = new System.Drawing.Point(285, 488);
			this.txtLLimitDewF.Name = "txtLLimitDewF";
			this.txtLLimitDewF.Size = new System.Drawing.Size(82, 23);
			this.txtLLimitDewF.TabIndex = 238;
			// 
			// ckHCO
			// 
			this.ckHCO.Location = new System.Drawing.Point(527, 32);
			this.ckHCO.Name = "ckHCO";
			this.ckHCO.Size = new System.Drawing.Size(25, 17);
			this.ckHCO.TabIndex = 225;
			// 
			// cboModeCO
			// 
			this.cboModeCO.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeCO.Location = new System.Drawing.Point(192, 30);
			this.cboModeCO.Name = "cboModeCO";
			this.cboModeCO.Size = new System.Drawing.Size(91, 23);
			this.cboModeCO.TabIndex = 224;
			// 
			// txtHLimitCO
			// 
			this.txtHLimitCO.Location = new System.Drawing.Point(375, 29);
			this.txtHLimitCO.Name = "txtHLimitCO";
			this.txtHLimitCO.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitCO.TabIndex = 223;
			// 
			// cboModeHumid
			// 
			this.cboModeHumid.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeHumid.Location = new System.Drawing.Point(190, 372);
			this.cboModeHumid.Name = "cboModeHumid";
			this.cboModeHumid.Size = new System.Drawing.Size(91, 23);
			this.cboModeHumid.TabIndex = 136;
			// 
			// txtHLimitHumid
			// 
			this.txtHLimitHumid.Location = new System.Drawing.Point(373, 372);
			this.txtHLimitHumid.Name = "txtHLimitHumid";
			this.txtHLimitHumid.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitHumid.TabIndex = 135;
			// 
			// ckHHum
			// 
			this.ckHHum.Location = new System.Drawing.Point(525, 377);
			this.ckHHum.Name = "ckHHum";
			this.ckHHum.Size = new System.Drawing.Size(25, 17);
			this.ckHHum.TabIndex = 207;
			// 
			// cboModeTempC
			// 
			this.cboModeTempC.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeTempC.Location = new System.Drawing.Point(190, 402);
			this.cboModeTempC.Name = "cboModeTempC";
			this.cboModeTempC.Size = new System.Drawing.Size(91, 23);
			this.cboModeTempC.TabIndex = 132;
			// 
			// txtHLimitTempC
			// 
			this.txtHLimitTempC.Location = new System.Drawing.Point(373, 401);
			this.txtHLimitTempC.Name = "txtHLimitTempC";
			this.txtHLimitTempC.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitTempC.TabIndex = 131;
			// 
			// ckHTemC
			// 
			this.ckHTemC.Location = new System.Drawing.Point(525, 408);
			this.ckHTemC.Name = "ckHTemC";
			this.ckHTemC.Size = new System.Drawing.Size(25, 17);
			this.ckHTemC.TabIndex = 209;
			// 
			// cboModePM25
			// 
			this.cboModePM25.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePM25.Location = new System.Drawing.Point(192, 89);
			this.cboModePM25.Name = "cboModePM25";
			this.cboModePM25.Size = new System.Drawing.Size(91, 23);
			this.cboModePM25.TabIndex = 128;
			// 
			// txtHLimitPM25
			// 
			this.txtHLimitPM25.Location = new System.Drawing.Point(375, 89);
			this.txtHLimitPM25.Name = "txtHLimitPM25";
			this.txtHLimitPM25.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPM25.TabIndex = 127;
			// 
			// ckHPM25
			// 
			this.ckHPM25.Location = new System.Drawing.Point(527, 93);
			this.ckHPM25.Name = "ckHPM25";
			this.ckHPM25.Size = new System.Drawing.Size(25, 17);
			this.ckHPM25.TabIndex = 204;
			// 
			// cboModeCO2
			// 
			this.cboModeCO2.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeCO2.Location = new System.Drawing.Point(192, 57);
			this.cboModeCO2.Name = "cboModeCO2";
			this.cboModeCO2.Size = new System.Drawing.Size(91, 23);
			this.cboModeCO2.TabIndex = 140;
			// 
			// txtHLimitCO2
			// 
			this.txtHLimitCO2.Location = new System.Drawing.Point(375, 56);
			this.txtHLimitCO2.Name = "txtHLimitCO2";
			this.txtHLimitCO2.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitCO2.TabIndex = 139;
			// 
			// ckHCO2
			// 
			this.ckHCO2.Location = new System.Drawing.Point(527, 59);
			this.ckHCO2.Name = "ckHCO2";
			this.ckHCO2.Size = new System.Drawing.Size(25, 17);
			this.ckHCO2.TabIndex = 205;
			// 
			// cboModeDewC
			// 
			this.cboModeDewC.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModeDewC.Location = new System.Drawing.Point(190, 460);
			this.cboModeDewC.Name = "cboModeDewC";
			this.cboModeDewC.Size = new System.Drawing.Size(91, 23);
			this.cboModeDewC.TabIndex = 144;
			// 
			// txtHLimitDewC
			// 
			this.txtHLimitDewC.Location = new System.Drawing.Point(373, 460);
			this.txtHLimitDewC.Name = "txtHLimitDewC";
			this.txtHLimitDewC.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitDewC.TabIndex = 143;
			// 
			// ckHDewC
			// 
			this.ckHDewC.Location = new System.Drawing.Point(525, 466);
			this.ckHDewC.Name = "ckHDewC";
			this.ckHDewC.Size = new System.Drawing.Size(25, 17);
			this.ckHDewC.TabIndex = 211;
			// 
			// txtLLimitDewC
			// 
			this.txtLLimitDewC.Location = new System.Drawing.Point(285, 460);
			this.txtLLimitDewC.Name = "txtLLimitDewC";
			this.txtLLimitDewC.Size = new System.Drawing.Size(82, 23);
			this.txtLLimitDewC.TabIndex = 142;
			// 
			// txtPM10Offset
			// 
			this.txtPM10Offset.Location = new System.Drawing.Point(51, 164);
			this.txtPM10Offset.Name = "txtPM10Offset";
			this.txtPM10Offset.Size = new System.Drawing.Size(59, 23);
			this.txtPM10Offset.TabIndex = 214;
			// 
			// btnPM10_Down_Offset
			// 
			this.btnPM10_Down_Offset.Location = new System.Drawing.Point(30, 164);
			this.btnPM10_Down_Offset.Name = "btnPM10_Down_Offset";
			this.btnPM10_Down_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM10_Down_Offset.TabIndex = 213;
			this.btnPM10_Down_Offset.Tag = "1";
			this.btnPM10_Down_Offset.Text = "-";
			this.btnPM10_Down_Offset.Click += new System.EventHandler(this.btnPM10_Down_Offset_Click);
			// 
			// btnPM10_Up_Offset
			// 
			this.btnPM10_Up_Offset.Location = new System.Drawing.Point(9, 164);
			this.btnPM10_Up_Offset.Name = "btnPM10_Up_Offset";
			this.btnPM10_Up_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM10_Up_Offset.TabIndex = 212;
			this.btnPM10_Up_Offset.Tag = "0";
			this.btnPM10_Up_Offset.Text = "+";
			this.btnPM10_Up_Offset.Click += new System.EventHandler(this.btnPM10_Up_Offset_Click);
			// 
			// txtPM1Offset
			// 
			this.txtPM1Offset.Location = new System.Drawing.Point(50, 139);
			this.txtPM1Offset.Name = "txtPM1Offset";
			this.txtPM1Offset.Size = new System.Drawing.Size(59, 23);
			this.txtPM1Offset.TabIndex = 211;
			// 
			// btnPM1_Down_Offset
			// 
			this.btnPM1_Down_Offset.Location = new System.Drawing.Point(29, 139);
			this.btnPM1_Down_Offset.Name = "btnPM1_Down_Offset";
			this.btnPM1_Down_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM1_Down_Offset.TabIndex = 210;
			this.btnPM1_Down_Offset.Tag = "1";
			this.btnPM1_Down_Offset.Text = "-";
			this.btnPM1_Down_Offset.Click += new System.EventHandler(this.btnPM1_Down_Offset_Click);
			// 
			// btnPM1_Up_Offset
			// 
			this.btnPM1_Up_Offset.Location = new System.Drawing.Point(8, 139);
			this.btnPM1_Up_Offset.Name = "btnPM1_Up_Offset";
			this.btnPM1_Up_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM1_Up_Offset.TabIndex = 209;
			this.btnPM1_Up_Offset.Tag = "0";
			this.btnPM1_Up_Offset.Text = "+";
			this.btnPM1_Up_Offset.Click += new System.EventHandler(this.btnPM1_Up_Offset_Click);
			// 
			// btnCO2_Down_Offset
			// 
			this.btnCO2_Down_Offset.Location = new System.Drawing.Point(30, 73);
			this.btnCO2_Down_Offset.Name = "btnCO2_Down_Offset";
			this.btnCO2_Down_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnCO2_Down_Offset.TabIndex = 207;
			this.btnCO2_Down_Offset.Tag = "1";
			this.btnCO2_Down_Offset.Text = "-";
			this.btnCO2_Down_Offset.Click += new System.EventHandler(this.SetCO2Offset);
			// 
			// btnCO2_Up_Offset
			// 
			this.btnCO2_Up_Offset.Location = new System.Drawing.Point(9, 73);
			this.btnCO2_Up_Offset.Name = "btnCO2_Up_Offset";
			this.btnCO2_Up_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnCO2_Up_Offset.TabIndex = 206;
			this.btnCO2_Up_Offset.Tag = "0";
			this.btnCO2_Up_Offset.Text = "+";
			this.btnCO2_Up_Offset.Click += new System.EventHandler(this.SetCO2Offset);
			// 
			// txtCO2Offset
			// 
			this.txtCO2Offset.Location = new System.Drawing.Point(51, 73);
			this.txtCO2Offset.Name = "txtCO2Offset";
			this.txtCO2Offset.Size = new System.Drawing.Size(59, 23);
			this.txtCO2Offset.TabIndex = 208;
			// 
			// txtLLimitTempC
			// 
			this.txtLLimitTempC.Location = new System.Drawing.Point(285, 402);
			this.txtLLimitTempC.Name = "txtLLimitTempC";
			this.txtLLimitTempC.Size = new System.Drawing.Size(82, 23);
			this.txtLLimitTempC.TabIndex = 138;
			// 
			// cboModePM10
			// 
			this.cboModePM10.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePM10.Location = new System.Drawing.Point(191, 147);
			this.cboModePM10.Name = "cboModePM10";
			this.cboModePM10.Size = new System.Drawing.Size(91, 23);
			this.cboModePM10.TabIndex = 290;
			// 
			// txtHLimitPM10
			// 
			this.txtHLimitPM10.Location = new System.Drawing.Point(374, 147);
			this.txtHLimitPM10.Name = "txtHLimitPM10";
			this.txtHLimitPM10.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPM10.TabIndex = 289;
			// 
			// ckHPM10
			// 
			this.ckHPM10.Location = new System.Drawing.Point(526, 151);
			this.ckHPM10.Name = "ckHPM10";
			this.ckHPM10.Size = new System.Drawing.Size(25, 17);
			this.ckHPM10.TabIndex = 291;
			// 
			// pic10
			// 
			this.pic10.Image = ((System.Drawing.Image)(resources.GetObject("pic10.Image")));
			this.pic10.Location = new System.Drawing.Point(52, 145);
			this.pic10.Name = "pic10";
			this.pic10.Size = new System.Drawing.Size(33, 23);
			this.pic10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbPM10Alarm
			// 
			this.lbPM10Alarm.Location = new System.Drawing.Point(4, 147);
			this.lbPM10Alarm.Name = "lbPM10Alarm";
			this.lbPM10Alarm.Size = new System.Drawing.Size(49, 19);
			this.lbPM10Alarm.Text = "PM10";
			// 
			// cboModePM1
			// 
			this.cboModePM1.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePM1.Location = new System.Drawing.Point(191, 118);
			this.cboModePM1.Name = "cboModePM1";
			this.cboModePM1.Size = new System.Drawing.Size(91, 23);
			this.cboModePM1.TabIndex = 283;
			// 
			// txtHLimitPM1
			// 
			this.txtHLimitPM1.Location = new System.Drawing.Point(374, 118);
			this.txtHLimitPM1.Name = "txtHLimitPM1";
			this.txtHLimitPM1.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPM1.TabIndex = 282;
			// 
			// ckHPM1
			// 
			this.ckHPM1.Location = new System.Drawing.Point(526, 122);
			this.ckHPM1.Name = "ckHPM1";
			this.ckHPM1.Size = new System.Drawing.Size(25, 17);
			this.ckHPM1.TabIndex = 284;
			// 
			// pic1
			// 
			this.pic1.Image = ((System.Drawing.Image)(resources.GetObject("pic1.Image")));
			this.pic1.Location = new System.Drawing.Point(52, 116);
			this.pic1.Name = "pic1";
			this.pic1.Size = new System.Drawing.Size(33, 23);
			this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbPM1Alarm
			// 
			this.lbPM1Alarm.Location = new System.Drawing.Point(4, 118);
			this.lbPM1Alarm.Name = "lbPM1Alarm";
			this.lbPM1Alarm.Size = new System.Drawing.Size(49, 19);
			this.lbPM1Alarm.Text = "PM1.0";
			// 
			// rdo10
			// 
			this.rdo10.Checked = true;
			this.rdo10.Location = new System.Drawing.Point(7, 21);
			this.rdo10.Name = "rdo10";
			this.rdo10.Size = new System.Drawing.Size(44, 19);
			this.rdo10.TabIndex = 5;
			this.rdo10.Text = "10";
			// 
			// rdo1
			// 
			this.rdo1.Location = new System.Drawing.Point(57, 21);
			this.rdo1.Name = "rdo1";
			this.rdo1.Size = new System.Drawing.Size(48, 19);
			this.rdo1.TabIndex = 6;
			this.rdo1.TabStop = false;
			this.rdo1.Text = "1";
			// 
			// txtLLimitHumid
			// 
			this.txtLLimitHumid.Location = new System.Drawing.Point(285, 373);
			this.txtLLimitHumid.Name = "txtLLimitHumid";
			this.txtLLimitHumid.Size = new System.Drawing.Size(82, 23);
			this.txtLLimitHumid.TabIndex = 146;
			// 
			// ckBaseLine
			// 
			this.ckBaseLine.Location = new System.Drawing.Point(21, 17);
			this.ckBaseLine.Name = "ckBaseLine";
			this.ckBaseLine.Size = new System.Drawing.Size(357, 21);
			this.ckBaseLine.TabIndex = 207;
			this.ckBaseLine.Text = "Automatic baseline correction for CO2 measurement";
			// 
			// txtBuzzer
			// 
			this.txtBuzzer.Location = new System.Drawing.Point(0, 0);
			this.txtBuzzer.Name = "txtBuzzer";
			this.txtBuzzer.Size = new System.Drawing.Size(75, 23);
			this.txtBuzzer.TabIndex = 208;
			// 
			// cboBuzzer
			// 
			this.cboBuzzer.Items.AddRange(new object[] {
            "0~250 Sec",
            "Continuously"});
			this.cboBuzzer.Location = new System.Drawing.Point(176, 59);
			this.cboBuzzer.Name = "cboBuzzer";
			this.cboBuzzer.Size = new System.Drawing.Size(122, 23);
			this.cboBuzzer.TabIndex = 209;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(7, 628);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(126, 28);
			this.btnExit.TabIndex = 206;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lbAlmBuzzer
			// 
			this.lbAlmBuzzer.Location = new System.Drawing.Point(16, 59);
			this.lbAlmBuzzer.Name = "lbAlmBuzzer";
			this.lbAlmBuzzer.Size = new System.Drawing.Size(151, 19);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lbLAlarmHumid);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.btnLClearHumid);
			this.panel2.Controls.Add(this.txtAIDewF);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.lbHAlarmHumid);
			this.panel2.Controls.Add(this.txtAITempF);
			this.panel2.Controls.Add(this.btnHClearHumid);
			this.panel2.Controls.Add(this.lbLAlarmDewC);
			this.panel2.Controls.Add(this.btnLClearDewC);
			this.panel2.Controls.Add(this.lbLAlarmDewF);
			this.panel2.Controls.Add(this.btnLClearDewF);
			this.panel2.Controls.Add(this.lbHAlarmDewF);
			this.panel2.Controls.Add(this.btnHClearDewF);
			this.panel2.Controls.Add(this.lbHAlarmDewC);
			this.panel2.Controls.Add(this.lbLAlarmTempF);
			this.panel2.Controls.Add(this.btnHClearDewC);
			this.panel2.Controls.Add(this.btnLClearTempF);
			this.panel2.Controls.Add(this.lbHAlarmTempF);
			this.panel2.Controls.Add(this.btnHClearTempF);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.lbHumidity);
			this.panel2.Controls.Add(this.picDT);
			this.panel2.Controls.Add(this.lbLAlarmTempC);
			this.panel2.Controls.Add(this.picDTF);
			this.panel2.Controls.Add(this.btnLClearTempC);
			this.panel2.Controls.Add(this.picT);
			this.panel2.Controls.Add(this.lbDew);
			this.panel2.Controls.Add(this.txtAIDewC);
			this.panel2.Controls.Add(this.picTF);
			this.panel2.Controls.Add(this.txtAIHumid);
			this.panel2.Controls.Add(this.lbHAlarmTempC);
			this.panel2.Controls.Add(this.txtAITempC);
			this.panel2.Controls.Add(this.btnHClearTempC);
			this.panel2.Location = new System.Drawing.Point(0, 379);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(900, 208);
			// 
			// lbLAlarmHumid
			// 
			this.lbLAlarmHumid.BackColor = System.Drawing.Color.Red;
			this.lbLAlarmHumid.Location = new System.Drawing.Point(519, 54);
			this.lbLAlarmHumid.Name = "lbLAlarmHumid";
			this.lbLAlarmHumid.Size = new System.Drawing.Size(69, 23);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(7, 176);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(149, 19);
			this.label8.Text = "Dew Point Temperature";
			// 
			// btnLClearHumid
			// 
			this.btnLClearHumid.Location = new System.Drawing.Point(594, 53);
			this.btnLClearHumid.Name = "btnLClearHumid";
			this.btnLClearHumid.Size = new System.Drawing.Size(88, 23);
			this.btnLClearHumid.TabIndex = 182;
			this.btnLClearHumid.Tag = "Humidity";
			this.btnLClearHumid.Text = "Clear Latch";
			this.btnLClearHumid.Click += new System.EventHandler(this.Clear_Low_Latch);
			// 
			// txtAIDewF
			// 
			this.txtAIDewF.Location = new System.Drawing.Point(185, 176);
			this.txtAIDewF.Name = "txtAIDewF";
			this.txtAIDewF.Size = new System.Drawing.Size(99, 23);
			this.txtAIDewF.TabIndex = 288;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(90, 19);
			this.label7.Text = "Temperature";
			// 
			// lbHAlarmHumid
			// 
			this.lbHAlarmHumid.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmHumid.Location = new System.Drawing.Point(695, 54);
			this.lbHAlarmHumid.Name = "lbHAlarmHumid";
			this.lbHAlarmHumid.Size = new System.Drawing.Size(69, 23);
			// 
			// txtAITempF
			// 
			this.txtAITempF.Location = new System.Drawing.Point(185, 108);
			this.txtAITempF.Name = "txtAITempF";
			this.txtAITempF.Size = new System.Drawing.Size(99, 23);
			this.txtAITempF.TabIndex = 285;
			// 
			// btnHClearHumid
			// 
			this.btnHClearHumid.Location = new System.Drawing.Point(770, 53);
			this.btnHClearHumid.Name = "btnHClearHumid";
			this.btnHClearHumid.Size = new System.Drawing.Size(88, 23);
			this.btnHClearHumid.TabIndex = 154;
			this.btnHClearHumid.Tag = "Humidity";
			this.btnHClearHumid.Text = "Clear Latch";
			this.btnHClearHumid.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbLAlarmDewC
			// 
			this.lbLAlarmDewC.BackColor = System.Drawing.Color.Red;
			this.lbLAlarmDewC.Location = new System.Drawing.Point(519, 149);
			this.lbLAlarmDewC.Name = "lbLAlarmDewC";
			this.lbLAlarmDewC.Size = new System.Drawing.Size(69, 23);
			// 
			// btnLClearDewC
			// 
			this.btnLClearDewC.Location = new System.Drawing.Point(594, 149);
			this.btnLClearDewC.Name = "btnLClearDewC";
			this.btnLClearDewC.Size = new System.Drawing.Size(88, 23);
			this.btnLClearDewC.TabIndex = 183;
			this.btnLClearDewC.Tag = "DewC";
			this.btnLClearDewC.Text = "Clear Latch";
			this.btnLClearDewC.Click += new System.EventHandler(this.Clear_Low_Latch);
			// 
			// lbLAlarmDewF
			// 
			this.lbLAlarmDewF.BackColor = System.Drawing.Color.Red;
			this.lbLAlarmDewF.Location = new System.Drawing.Point(519, 178);
			this.lbLAlarmDewF.Name = "lbLAlarmDewF";
			this.lbLAlarmDewF.Size = new System.Drawing.Size(69, 23);
			// 
			// btnLClearDewF
			// 
			this.btnLClearDewF.Location = new System.Drawing.Point(594, 178);
			this.btnLClearDewF.Name = "btnLClearDewF";
			this.btnLClearDewF.Size = new System.Drawing.Size(88, 23);
			this.btnLClearDewF.TabIndex = 281;
			this.btnLClearDewF.Tag = "DewF";
			this.btnLClearDewF.Text = "Clear Latch";
			this.btnLClearDewF.Click += new System.EventHandler(this.Clear_Low_Latch);
			// 
			// lbHAlarmDewF
			// 
			this.lbHAlarmDewF.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmDewF.Location = new System.Drawing.Point(695, 178);
			this.lbHAlarmDewF.Name = "lbHAlarmDewF";
			this.lbHAlarmDewF.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearDewF
			// 
			this.btnHClearDewF.Location = new System.Drawing.Point(770, 178);
			this.btnHClearDewF.Name = "btnHClearDewF";
			this.btnHClearDewF.Size = new System.Drawing.Size(88, 23);
			this.btnHClearDewF.TabIndex = 280;
			this.btnHClearDewF.Tag = "DewF";
			this.btnHClearDewF.Text = "Clear Latch";
			this.btnHClearDewF.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmDewC
			// 
			this.lbHAlarmDewC.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmDewC.Location = new System.Drawing.Point(695, 149);
			this.lbHAlarmDewC.Name = "lbHAlarmDewC";
			this.lbHAlarmDewC.Size = new System.Drawing.Size(69, 23);
			// 
			// lbLAlarmTempF
			// 
			this.lbLAlarmTempF.BackColor = System.Drawing.Color.Red;
			this.lbLAlarmTempF.Location = new System.Drawing.Point(519, 113);
			this.lbLAlarmTempF.Name = "lbLAlarmTempF";
			this.lbLAlarmTempF.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearDewC
			// 
			this.btnHClearDewC.Location = new System.Drawing.Point(770, 149);
			this.btnHClearDewC.Name = "btnHClearDewC";
			this.btnHClearDewC.Size = new System.Drawing.Size(88, 23);
			this.btnHClearDewC.TabIndex = 155;
			this.btnHClearDewC.Tag = "DewC";
			this.btnHClearDewC.Text = "Clear Latch";
			this.btnHClearDewC.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// btnLClearTempF
			// 
			this.btnLClearTempF.Location = new System.Drawing.Point(594, 113);
			this.btnLClearTempF.Name = "btnLClearTempF";
			this.btnLClearTempF.Size = new System.Drawing.Size(88, 23);
			this.btnLClearTempF.TabIndex = 275;
			this.btnLClearTempF.Tag = "TemperatureF";
			this.btnLClearTempF.Text = "Clear Latch";
			this.btnLClearTempF.Click += new System.EventHandler(this.Clear_Low_Latch);
			// 
			// lbHAlarmTempF
			// 
			this.lbHAlarmTempF.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmTempF.Location = new System.Drawing.Point(695, 113);
			this.lbHAlarmTempF.Name = "lbHAlarmTempF";
			this.lbHAlarmTempF.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearTempF
			// 
			this.btnHClearTempF.Location = new System.Drawing.Point(770, 113);
			this.btnHClearTempF.Name = "btnHClearTempF";
			this.btnHClearTempF.Size = new System.Drawing.Size(88, 23);
			this.btnHClearTempF.TabIndex = 274;
			this.btnHClearTempF.Tag = "TemperatureF";
			this.btnHClearTempF.Text = "Clear Latch";
			this.btnHClearTempF.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(7, 85);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(90, 19);
			this.label11.Text = "Temperature";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.rdo01th);
			this.panel3.Controls.Add(this.rdo1th);
			this.panel3.Controls.Add(this.btnHumidityUp);
			this.panel3.Controls.Add(this.btnHumidityDown);
			this.panel3.Controls.Add(this.txtHumidityOffset);
			this.panel3.Controls.Add(this.btnTemperatureUp);
			this.panel3.Controls.Add(this.btnTemperatureDown);
			this.panel3.Controls.Add(this.txtTemperatureOffset);
			this.panel3.Location = new System.Drawing.Point(324, 6);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(166, 147);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 19);
			this.label1.Text = "Degree of offset";
			// 
			// rdo01th
			// 
			this.rdo01th.Location = new System.Drawing.Point(58, 23);
			this.rdo01th.Name = "rdo01th";
			this.rdo01th.Size = new System.Drawing.Size(48, 19);
			this.rdo01th.TabIndex = 291;
			this.rdo01th.TabStop = false;
			this.rdo01th.Text = "0.1";
			// 
			// rdo1th
			// 
			this.rdo1th.Checked = true;
			this.rdo1th.Location = new System.Drawing.Point(8, 23);
			this.rdo1th.Name = "rdo1th";
			this.rdo1th.Size = new System.Drawing.Size(44, 19);
			this.rdo1th.TabIndex = 290;
			this.rdo1th.Text = "1";
			// 
			// btnHumidityUp
			// 
			this.btnHumidityUp.Location = new System.Drawing.Point(8, 48);
			this.btnHumidityUp.Name = "btnHumidityUp";
			this.btnHumidityUp.Size = new System.Drawing.Size(21, 23);
			this.btnHumidityUp.TabIndex = 10;
			this.btnHumidityUp.Text = "+";
			this.btnHumidityUp.Click += new System.EventHandler(this.btnHumidityUp_Click);
			// 
			// btnHumidityDown
			// 
			this.btnHumidityDown.Location = new System.Drawing.Point(29, 48);
			this.btnHumidityDown.Name = "btnHumidityDown";
			this.btnHumidityDown.Size = new System.Drawing.Size(21, 23);
			this.btnHumidityDown.TabIndex = 11;
			this.btnHumidityDown.Text = "-";
			this.btnHumidityDown.Click += new System.EventHandler(this.btnHumidityDown_Click);
			// 
			// txtHumidityOffset
			// 
			this.txtHumidityOffset.Location = new System.Drawing.Point(50, 48);
			this.txtHumidityOffset.Name = "txtHumidityOffset";
			this.txtHumidityOffset.Size = new System.Drawing.Size(59, 23);
			this.txtHumidityOffset.TabIndex = 12;
			// 
			// btnTemperatureUp
			// 
			this.btnTemperatureUp.Location = new System.Drawing.Point(8, 77);
			this.btnTemperatureUp.Name = "btnTemperatureUp";
			this.btnTemperatureUp.Size = new System.Drawing.Size(21, 23);
			this.btnTemperatureUp.TabIndex = 13;
			this.btnTemperatureUp.Text = "+";
			this.btnTemperatureUp.Click += new System.EventHandler(this.btnTemperatureUp_Click);
			// 
			// btnTemperatureDown
			// 
			this.btnTemperatureDown.Location = new System.Drawing.Point(29, 77);
			this.btnTemperatureDown.Name = "btnTemperatureDown";
			this.btnTemperatureDown.Size = new System.Drawing.Size(21, 23);
			this.btnTemperatureDown.TabIndex = 14;
			this.btnTemperatureDown.Text = "-";
			this.btnTemperatureDown.Click += new System.EventHandler(this.btnTemperatureDown_Click);
			// 
			// txtTemperatureOffset
			// 
			this.txtTemperatureOffset.Location = new System.Drawing.Point(50, 77);
			this.txtTemperatureOffset.Name = "txtTemperatureOffset";
			this.txtTemperatureOffset.Size = new System.Drawing.Size(59, 23);
			this.txtTemperatureOffset.TabIndex = 15;
			// 
			// lbHumidity
			// 
			this.lbHumidity.Location = new System.Drawing.Point(3, 58);
			this.lbHumidity.Name = "lbHumidity";
			this.lbHumidity.Size = new System.Drawing.Size(90, 19);
			this.lbHumidity.Text = "Humidity (%)";
			// 
			// picDT
			// 
			this.picDT.Image = ((System.Drawing.Image)(resources.GetObject("picDT.Image")));
			this.picDT.Location = new System.Drawing.Point(288, 149);
			this.picDT.Name = "picDT";
			this.picDT.Size = new System.Drawing.Size(23, 20);
			this.picDT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbLAlarmTempC
			// 
			this.lbLAlarmTempC.BackColor = System.Drawing.Color.Red;
			this.lbLAlarmTempC.Location = new System.Drawing.Point(519, 84);
			this.lbLAlarmTempC.Name = "lbLAlarmTempC";
			this.lbLAlarmTempC.Size = new System.Drawing.Size(69, 23);
			// 
			// picDTF
			// 
			this.picDTF.Image = ((System.Drawing.Image)(resources.GetObject("picDTF.Image")));
			this.picDTF.Location = new System.Drawing.Point(288, 175);
			this.picDTF.Name = "picDTF";
			this.picDTF.Size = new System.Drawing.Size(23, 23);
			this.picDTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// btnLClearTempC
			// 
			this.btnLClearTempC.Location = new System.Drawing.Point(594, 84);
			this.btnLClearTempC.Name = "btnLClearTempC";
			this.btnLClearTempC.Size = new System.Drawing.Size(88, 23);
			this.btnLClearTempC.TabIndex = 181;
			this.btnLClearTempC.Tag = "TemperatureC";
			this.btnLClearTempC.Text = "Clear Latch";
			this.btnLClearTempC.Click += new System.EventHandler(this.Clear_Low_Latch);
			// 
			// picT
			// 
			this.picT.Image = ((System.Drawing.Image)(resources.GetObject("picT.Image")));
			this.picT.Location = new System.Drawing.Point(290, 81);
			this.picT.Name = "picT";
			this.picT.Size = new System.Drawing.Size(23, 23);
			this.picT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbDew
			// 
			this.lbDew.Location = new System.Drawing.Point(5, 149);
			this.lbDew.Name = "lbDew";
			this.lbDew.Size = new System.Drawing.Size(149, 19);
			this.lbDew.Text = "Dew Point Temperature";
			// 
			// txtAIDewC
			// 
			this.txtAIDewC.Location = new System.Drawing.Point(183, 149);
			this.txtAIDewC.Name = "txtAIDewC";
			this.txtAIDewC.Size = new System.Drawing.Size(99, 23);
			this.txtAIDewC.TabIndex = 8;
			// 
			// picTF
			// 
			this.picTF.Image = ((System.Drawing.Image)(resources.GetObject("picTF.Image")));
			this.picTF.Location = new System.Drawing.Point(290, 108);
			this.picTF.Name = "picTF";
			this.picTF.Size = new System.Drawing.Size(23, 23);
			this.picTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// txtAIHumid
			// 
			this.txtAIHumid.Location = new System.Drawing.Point(185, 53);
			this.txtAIHumid.Name = "txtAIHumid";
			this.txtAIHumid.Size = new System.Drawing.Size(99, 23);
			this.txtAIHumid.TabIndex = 7;
			// 
			// lbHAlarmTempC
			// 
			this.lbHAlarmTempC.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmTempC.Location = new System.Drawing.Point(695, 84);
			this.lbHAlarmTempC.Name = "lbHAlarmTempC";
			this.lbHAlarmTempC.Size = new System.Drawing.Size(69, 23);
			// 
			// txtAITempC
			// 
			this.txtAITempC.Location = new System.Drawing.Point(185, 81);
			this.txtAITempC.Name = "txtAITempC";
			this.txtAITempC.Size = new System.Drawing.Size(99, 23);
			this.txtAITempC.TabIndex = 227;
			// 
			// btnHClearTempC
			// 
			this.btnHClearTempC.Location = new System.Drawing.Point(770, 84);
			this.btnHClearTempC.Name = "btnHClearTempC";
			this.btnHClearTempC.Size = new System.Drawing.Size(88, 23);
			this.btnHClearTempC.TabIndex = 153;
			this.btnHClearTempC.Tag = "TemperatureC";
			this.btnHClearTempC.Text = "Clear Latch";
			this.btnHClearTempC.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnHClearCnt5);
			this.panel1.Controls.Add(this.lbHAlarmCnt5);
			this.panel1.Controls.Add(this.btnHClearCnt4);
			this.panel1.Controls.Add(this.lbHAlarmCnt4);
			this.panel1.Controls.Add(this.btnHClearCnt3);
			this.panel1.Controls.Add(this.lbHAlarmCnt3);
			this.panel1.Controls.Add(this.btnHClearCnt2);
			this.panel1.Controls.Add(this.lbHAlarmCnt2);
			this.panel1.Controls.Add(this.btnHClearCnt1);
			this.panel1.Controls.Add(this.lbHAlarmCnt1);
			this.panel1.Controls.Add(this.btnHClearCnt0);
			this.panel1.Controls.Add(this.lbHAlarmCnt0);
			this.panel1.Controls.Add(this.btnHClearPM10);
			this.panel1.Controls.Add(this.lbHAlarmPM10);
			this.panel1.Controls.Add(this.btnHClearPM1);
			this.panel1.Controls.Add(this.lbHAlarmPM1);
			this.panel1.Controls.Add(this.lbPMCnt5);
			this.panel1.Controls.Add(this.txtpCnt5);
			this.panel1.Controls.Add(this.lbPMCnt4);
			this.panel1.Controls.Add(this.txtpCnt4);
			this.panel1.Controls.Add(this.lbPMCnt3);
			this.panel1.Controls.Add(this.txtpCnt3);
			this.panel1.Controls.Add(this.lbPMCnt2);
			this.panel1.Controls.Add(this.txtpCnt2);
			this.panel1.Controls.Add(this.lbPMCnt1);
			this.panel1.Controls.Add(this.txtpCnt1);
			this.panel1.Controls.Add(this.lbPMCnt0);
			this.panel1.Controls.Add(this.txtpCnt0);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Controls.Add(this.lbPM10);
			this.panel1.Controls.Add(this.txtAIPM10);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.lbPM1);
			this.panel1.Controls.Add(this.txtAIPM1);
			this.panel1.Controls.Add(this.lbHAlm);
			this.panel1.Controls.Add(this.lbLAlm);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.btnHClearCO);
			this.panel1.Controls.Add(this.btnHClearCO2);
			this.panel1.Controls.Add(this.lbCO);
			this.panel1.Controls.Add(this.txtAICO);
			this.panel1.Controls.Add(this.lbCO2);
			this.panel1.Controls.Add(this.txtAICO2);
			this.panel1.Controls.Add(this.picPM);
			this.panel1.Controls.Add(this.lbHAlarmCO);
			this.panel1.Controls.Add(this.lbPM25);
			this.panel1.Controls.Add(this.txtAIPM25);
			this.panel1.Controls.Add(this.lbHAlarmCO2);
			this.panel1.Controls.Add(this.btnHClearPM);
			this.panel1.Controls.Add(this.lbHAlarmPM25);
			this.panel1.Location = new System.Drawing.Point(0, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(900, 370);
			// 
			// btnHClearCnt5
			// 
			this.btnHClearCnt5.Location = new System.Drawing.Point(767, 333);
			this.btnHClearCnt5.Name = "btnHClearCnt5";
			this.btnHClearCnt5.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt5.TabIndex = 237;
			this.btnHClearCnt5.Tag = "Cnt5";
			this.btnHClearCnt5.Text = "Clear Latch";
			this.btnHClearCnt5.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt5
			// 
			this.lbHAlarmCnt5.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt5.Location = new System.Drawing.Point(692, 333);
			this.lbHAlarmCnt5.Name = "lbHAlarmCnt5";
			this.lbHAlarmCnt5.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearCnt4
			// 
			this.btnHClearCnt4.Location = new System.Drawing.Point(767, 307);
			this.btnHClearCnt4.Name = "btnHClearCnt4";
			this.btnHClearCnt4.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt4.TabIndex = 236;
			this.btnHClearCnt4.Tag = "Cnt4";
			this.btnHClearCnt4.Text = "Clear Latch";
			this.btnHClearCnt4.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt4
			// 
			this.lbHAlarmCnt4.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt4.Location = new System.Drawing.Point(692, 307);
			this.lbHAlarmCnt4.Name = "lbHAlarmCnt4";
			this.lbHAlarmCnt4.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearCnt3
			// 
			this.btnHClearCnt3.Location = new System.Drawing.Point(768, 281);
			this.btnHClearCnt3.Name = "btnHClearCnt3";
			this.btnHClearCnt3.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt3.TabIndex = 235;
			this.btnHClearCnt3.Tag = "Cnt3";
			this.btnHClearCnt3.Text = "Clear Latch";
			this.btnHClearCnt3.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt3
			// 
			this.lbHAlarmCnt3.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt3.Location = new System.Drawing.Point(693, 281);
			this.lbHAlarmCnt3.Name = "lbHAlarmCnt3";
			this.lbHAlarmCnt3.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearCnt2
			// 
			this.btnHClearCnt2.Location = new System.Drawing.Point(769, 252);
			this.btnHClearCnt2.Name = "btnHClearCnt2";
			this.btnHClearCnt2.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt2.TabIndex = 228;
			this.btnHClearCnt2.Tag = "Cnt2";
			this.btnHClearCnt2.Text = "Clear Latch";
			this.btnHClearCnt2.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt2
			// 
			this.lbHAlarmCnt2.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt2.Location = new System.Drawing.Point(694, 252);
			this.lbHAlarmCnt2.Name = "lbHAlarmCnt2";
			this.lbHAlarmCnt2.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearCnt1
			// 
			this.btnHClearCnt1.Location = new System.Drawing.Point(769, 226);
			this.btnHClearCnt1.Name = "btnHClearCnt1";
			this.btnHClearCnt1.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt1.TabIndex = 227;
			this.btnHClearCnt1.Tag = "Cnt1";
			this.btnHClearCnt1.Text = "Clear Latch";
			this.btnHClearCnt1.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt1
			// 
			this.lbHAlarmCnt1.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt1.Location = new System.Drawing.Point(694, 226);
			this.lbHAlarmCnt1.Name = "lbHAlarmCnt1";
			this.lbHAlarmCnt1.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearCnt0
			// 
			this.btnHClearCnt0.Location = new System.Drawing.Point(770, 200);
			this.btnHClearCnt0.Name = "btnHClearCnt0";
			this.btnHClearCnt0.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCnt0.TabIndex = 226;
			this.btnHClearCnt0.Tag = "Cnt0";
			this.btnHClearCnt0.Text = "Clear Latch";
			this.btnHClearCnt0.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmCnt0
			// 
			this.lbHAlarmCnt0.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCnt0.Location = new System.Drawing.Point(695, 200);
			this.lbHAlarmCnt0.Name = "lbHAlarmCnt0";
			this.lbHAlarmCnt0.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearPM10
			// 
			this.btnHClearPM10.Location = new System.Drawing.Point(769, 174);
			this.btnHClearPM10.Name = "btnHClearPM10";
			this.btnHClearPM10.Size = new System.Drawing.Size(88, 23);
			this.btnHClearPM10.TabIndex = 221;
			this.btnHClearPM10.Tag = "PM10";
			this.btnHClearPM10.Text = "Clear Latch";
			this.btnHClearPM10.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmPM10
			// 
			this.lbHAlarmPM10.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmPM10.Location = new System.Drawing.Point(694, 174);
			this.lbHAlarmPM10.Name = "lbHAlarmPM10";
			this.lbHAlarmPM10.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearPM1
			// 
			this.btnHClearPM1.Location = new System.Drawing.Point(769, 148);
			this.btnHClearPM1.Name = "btnHClearPM1";
			this.btnHClearPM1.Size = new System.Drawing.Size(88, 23);
			this.btnHClearPM1.TabIndex = 218;
			this.btnHClearPM1.Tag = "PM1";
			this.btnHClearPM1.Text = "Clear Latch";
			this.btnHClearPM1.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmPM1
			// 
			this.lbHAlarmPM1.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmPM1.Location = new System.Drawing.Point(694, 148);
			this.lbHAlarmPM1.Name = "lbHAlarmPM1";
			this.lbHAlarmPM1.Size = new System.Drawing.Size(69, 23);
			// 
			// lbPMCnt5
			// 
			this.lbPMCnt5.Location = new System.Drawing.Point(7, 333);
			this.lbPMCnt5.Name = "lbPMCnt5";
			this.lbPMCnt5.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt5.Text = "particle count(7.5-10.0um)";
			// 
			// txtpCnt5
			// 
			this.txtpCnt5.Location = new System.Drawing.Point(189, 333);
			this.txtpCnt5.Name = "txtpCnt5";
			this.txtpCnt5.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt5.TabIndex = 197;
			// 
			// lbPMCnt4
			// 
			this.lbPMCnt4.Location = new System.Drawing.Point(7, 308);
			this.lbPMCnt4.Name = "lbPMCnt4";
			this.lbPMCnt4.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt4.Text = "particle count(5.0-7.5um)";
			// 
			// txtpCnt4
			// 
			this.txtpCnt4.Location = new System.Drawing.Point(189, 308);
			this.txtpCnt4.Name = "txtpCnt4";
			this.txtpCnt4.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt4.TabIndex = 196;
			// 
			// lbPMCnt3
			// 
			this.lbPMCnt3.Location = new System.Drawing.Point(7, 284);
			this.lbPMCnt3.Name = "lbPMCnt3";
			this.lbPMCnt3.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt3.Text = "particle count(2.5-5.0um)";
			// 
			// txtpCnt3
			// 
			this.txtpCnt3.Location = new System.Drawing.Point(189, 284);
			this.txtpCnt3.Name = "txtpCnt3";
			this.txtpCnt3.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt3.TabIndex = 195;
			// 
			// lbPMCnt2
			// 
			this.lbPMCnt2.Location = new System.Drawing.Point(7, 252);
			this.lbPMCnt2.Name = "lbPMCnt2";
			this.lbPMCnt2.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt2.Text = "particle count(1.0-2.5um)";
			// 
			// txtpCnt2
			// 
			this.txtpCnt2.Location = new System.Drawing.Point(189, 252);
			this.txtpCnt2.Name = "txtpCnt2";
			this.txtpCnt2.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt2.TabIndex = 182;
			// 
			// lbPMCnt1
			// 
			this.lbPMCnt1.Location = new System.Drawing.Point(7, 227);
			this.lbPMCnt1.Name = "lbPMCnt1";
			this.lbPMCnt1.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt1.Text = "particle count(0.5-1.0um)";
			// 
			// txtpCnt1
			// 
			this.txtpCnt1.Location = new System.Drawing.Point(189, 227);
			this.txtpCnt1.Name = "txtpCnt1";
			this.txtpCnt1.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt1.TabIndex = 181;
			// 
			// lbPMCnt0
			// 
			this.lbPMCnt0.Location = new System.Drawing.Point(7, 203);
			this.lbPMCnt0.Name = "lbPMCnt0";
			this.lbPMCnt0.Size = new System.Drawing.Size(170, 19);
			this.lbPMCnt0.Text = "particle count(0.3-0.5um)";
			// 
			// txtpCnt0
			// 
			this.txtpCnt0.Location = new System.Drawing.Point(189, 203);
			this.txtpCnt0.Name = "txtpCnt0";
			this.txtpCnt0.Size = new System.Drawing.Size(99, 23);
			this.txtpCnt0.TabIndex = 180;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(56, 172);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(33, 23);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbPM10
			// 
			this.lbPM10.Location = new System.Drawing.Point(7, 176);
			this.lbPM10.Name = "lbPM10";
			this.lbPM10.Size = new System.Drawing.Size(45, 19);
			this.lbPM10.Text = "PM10";
			// 
			// txtAIPM10
			// 
			this.txtAIPM10.Location = new System.Drawing.Point(189, 172);
			this.txtAIPM10.Name = "txtAIPM10";
			this.txtAIPM10.Size = new System.Drawing.Size(99, 23);
			this.txtAIPM10.TabIndex = 171;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(56, 148);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(33, 23);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbPM1
			// 
			this.lbPM1.Location = new System.Drawing.Point(7, 152);
			this.lbPM1.Name = "lbPM1";
			this.lbPM1.Size = new System.Drawing.Size(45, 19);
			this.lbPM1.Text = "PM1.0";
			// 
			// txtAIPM1
			// 
			this.txtAIPM1.Location = new System.Drawing.Point(189, 147);
			this.txtAIPM1.Name = "txtAIPM1";
			this.txtAIPM1.Size = new System.Drawing.Size(99, 23);
			this.txtAIPM1.TabIndex = 166;
			// 
			// lbHAlm
			// 
			this.lbHAlm.Location = new System.Drawing.Point(687, 5);
			this.lbHAlm.Name = "lbHAlm";
			this.lbHAlm.Size = new System.Drawing.Size(76, 19);
			this.lbHAlm.Text = "High Alarm ";
			// 
			// lbLAlm
			// 
			this.lbLAlm.Location = new System.Drawing.Point(512, 8);
			this.lbLAlm.Name = "lbLAlm";
			this.lbLAlm.Size = new System.Drawing.Size(76, 19);
			this.lbLAlm.Text = "Low Alarm ";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnPM10_Up_Offset);
			this.panel4.Controls.Add(this.btnPM10_Down_Offset);
			this.panel4.Controls.Add(this.txtPM10Offset);
			this.panel4.Controls.Add(this.btnPM1_Up_Offset);
			this.panel4.Controls.Add(this.btnPM1_Down_Offset);
			this.panel4.Controls.Add(this.txtPM1Offset);
			this.panel4.Controls.Add(this.lbDegree);
			this.panel4.Controls.Add(this.btnPM_Up_Offset);
			this.panel4.Controls.Add(this.btnPM_Down_Offset);
			this.panel4.Controls.Add(this.txtPMOffset);
			this.panel4.Controls.Add(this.btnCO_Up_Offset);
			this.panel4.Controls.Add(this.btnCO2_Up_Offset);
			this.panel4.Controls.Add(this.btnCO_Down_Offset);
			this.panel4.Controls.Add(this.btnCO2_Down_Offset);
			this.panel4.Controls.Add(this.txtCOOffset);
			this.panel4.Controls.Add(this.txtCO2Offset);
			this.panel4.Controls.Add(this.rdo1);
			this.panel4.Controls.Add(this.rdo10);
			this.panel4.Location = new System.Drawing.Point(308, 9);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(166, 348);
			// 
			// lbDegree
			// 
			this.lbDegree.Location = new System.Drawing.Point(9, 2);
			this.lbDegree.Name = "lbDegree";
			this.lbDegree.Size = new System.Drawing.Size(108, 19);
			this.lbDegree.Text = "Degree of offset";
			// 
			// txtPMOffset
			// 
			this.txtPMOffset.Location = new System.Drawing.Point(51, 114);
			this.txtPMOffset.Name = "txtPMOffset";
			this.txtPMOffset.Size = new System.Drawing.Size(59, 23);
			this.txtPMOffset.TabIndex = 205;
			// 
			// btnPM_Down_Offset
			// 
			this.btnPM_Down_Offset.Location = new System.Drawing.Point(30, 114);
			this.btnPM_Down_Offset.Name = "btnPM_Down_Offset";
			this.btnPM_Down_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM_Down_Offset.TabIndex = 204;
			this.btnPM_Down_Offset.Tag = "1";
			this.btnPM_Down_Offset.Text = "-";
			this.btnPM_Down_Offset.Click += new System.EventHandler(this.btnPM_Down_Offset_Click);
			// 
			// btnPM_Up_Offset
			// 
			this.btnPM_Up_Offset.Location = new System.Drawing.Point(9, 114);
			this.btnPM_Up_Offset.Name = "btnPM_Up_Offset";
			this.btnPM_Up_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnPM_Up_Offset.TabIndex = 203;
			this.btnPM_Up_Offset.Tag = "0";
			this.btnPM_Up_Offset.Text = "+";
			this.btnPM_Up_Offset.Click += new System.EventHandler(this.btnPM_Up_Offset_Click);
			// 
			// txtCOOffset
			// 
			this.txtCOOffset.Location = new System.Drawing.Point(51, 48);
			this.txtCOOffset.Name = "txtCOOffset";
			this.txtCOOffset.Size = new System.Drawing.Size(59, 23);
			this.txtCOOffset.TabIndex = 208;
			// 
			// btnCO_Down_Offset
			// 
			this.btnCO_Down_Offset.Location = new System.Drawing.Point(30, 48);
			this.btnCO_Down_Offset.Name = "btnCO_Down_Offset";
			this.btnCO_Down_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnCO_Down_Offset.TabIndex = 207;
			this.btnCO_Down_Offset.Tag = "1";
			this.btnCO_Down_Offset.Text = "-";
			this.btnCO_Down_Offset.Click += new System.EventHandler(this.SetCOOffset);
			// 
			// btnCO_Up_Offset
			// 
			this.btnCO_Up_Offset.Location = new System.Drawing.Point(9, 48);
			this.btnCO_Up_Offset.Name = "btnCO_Up_Offset";
			this.btnCO_Up_Offset.Size = new System.Drawing.Size(21, 23);
			this.btnCO_Up_Offset.TabIndex = 206;
			this.btnCO_Up_Offset.Tag = "0";
			this.btnCO_Up_Offset.Text = "+";
			this.btnCO_Up_Offset.Click += new System.EventHandler(this.SetCOOffset);
			// 
			// lbCOppm
			// 
			this.lbCOppm.Location = new System.Drawing.Point(5, 34);
			this.lbCOppm.Name = "lbCOppm";
			this.lbCOppm.Size = new System.Drawing.Size(94, 19);
			this.lbCOppm.Text = "CO (ppm)";
			// 
			// btnHClearCO
			// 
			this.btnHClearCO.Location = new System.Drawing.Point(769, 51);
			this.btnHClearCO.Name = "btnHClearCO";
			this.btnHClearCO.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCO.TabIndex = 156;
			this.btnHClearCO.Tag = "CO";
			this.btnHClearCO.Text = "Clear Latch";
			this.btnHClearCO.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// btnHClearCO2
			// 
			this.btnHClearCO2.Location = new System.Drawing.Point(769, 76);
			this.btnHClearCO2.Name = "btnHClearCO2";
			this.btnHClearCO2.Size = new System.Drawing.Size(88, 23);
			this.btnHClearCO2.TabIndex = 156;
			this.btnHClearCO2.Tag = "CO2";
			this.btnHClearCO2.Text = "Clear Latch";
			this.btnHClearCO2.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbCO
			// 
			this.lbCO.Location = new System.Drawing.Point(5, 62);
			this.lbCO.Name = "lbCO";
			this.lbCO.Size = new System.Drawing.Size(94, 19);
			this.lbCO.Text = "CO (ppm)";
			// 
			// txtAICO
			// 
			this.txtAICO.Location = new System.Drawing.Point(189, 58);
			this.txtAICO.Name = "txtAICO";
			this.txtAICO.Size = new System.Drawing.Size(99, 23);
			this.txtAICO.TabIndex = 119;
			// 
			// lbCO2
			// 
			this.lbCO2.Location = new System.Drawing.Point(5, 86);
			this.lbCO2.Name = "lbCO2";
			this.lbCO2.Size = new System.Drawing.Size(94, 19);
			this.lbCO2.Text = "CO2 (ppm)";
			// 
			// txtAICO2
			// 
			this.txtAICO2.Location = new System.Drawing.Point(189, 82);
			this.txtAICO2.Name = "txtAICO2";
			this.txtAICO2.Size = new System.Drawing.Size(99, 23);
			this.txtAICO2.TabIndex = 119;
			// 
			// picPM
			// 
			this.picPM.Image = ((System.Drawing.Image)(resources.GetObject("picPM.Image")));
			this.picPM.Location = new System.Drawing.Point(56, 123);
			this.picPM.Name = "picPM";
			this.picPM.Size = new System.Drawing.Size(33, 23);
			this.picPM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbHAlarmCO
			// 
			this.lbHAlarmCO.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCO.Location = new System.Drawing.Point(694, 53);
			this.lbHAlarmCO.Name = "lbHAlarmCO";
			this.lbHAlarmCO.Size = new System.Drawing.Size(69, 23);
			// 
			// lbPM25
			// 
			this.lbPM25.Location = new System.Drawing.Point(7, 127);
			this.lbPM25.Name = "lbPM25";
			this.lbPM25.Size = new System.Drawing.Size(45, 19);
			this.lbPM25.Text = "PM2.5 ";
			// 
			// txtAIPM25
			// 
			this.txtAIPM25.Location = new System.Drawing.Point(189, 123);
			this.txtAIPM25.Name = "txtAIPM25";
			this.txtAIPM25.Size = new System.Drawing.Size(99, 23);
			this.txtAIPM25.TabIndex = 82;
			// 
			// lbHAlarmCO2
			// 
			this.lbHAlarmCO2.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmCO2.Location = new System.Drawing.Point(694, 78);
			this.lbHAlarmCO2.Name = "lbHAlarmCO2";
			this.lbHAlarmCO2.Size = new System.Drawing.Size(69, 23);
			// 
			// btnHClearPM
			// 
			this.btnHClearPM.Location = new System.Drawing.Point(770, 122);
			this.btnHClearPM.Name = "btnHClearPM";
			this.btnHClearPM.Size = new System.Drawing.Size(88, 23);
			this.btnHClearPM.TabIndex = 152;
			this.btnHClearPM.Tag = "PM";
			this.btnHClearPM.Text = "Clear Latch";
			this.btnHClearPM.Click += new System.EventHandler(this.Clear_High_Latch);
			// 
			// lbHAlarmPM25
			// 
			this.lbHAlarmPM25.BackColor = System.Drawing.Color.Red;
			this.lbHAlarmPM25.Location = new System.Drawing.Point(695, 122);
			this.lbHAlarmPM25.Name = "lbHAlarmPM25";
			this.lbHAlarmPM25.Size = new System.Drawing.Size(69, 23);
			// 
			// tabAI
			// 
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tbAlarm);
			this.tabAI.Controls.Add(this.tbDO);
			this.tabAI.Controls.Add(this.tbWDT);
			this.tabAI.Controls.Add(this.tbLogger);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbSummary);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(3, 3);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(915, 619);
			this.tabAI.TabIndex = 205;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.lbBase);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(907, 590);
			this.tbConfiguration.Text = "Configuration";
			// 
			// lbBase
			// 
			this.lbBase.BackColor = System.Drawing.Color.White;
			this.lbBase.Location = new System.Drawing.Point(700, 494);
			this.lbBase.Name = "lbBase";
			this.lbBase.Size = new System.Drawing.Size(120, 22);
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(625, 535);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(224, 28);
			this.btnSetting.TabIndex = 112;
			this.btnSetting.Text = "Set Module Configurations";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// tbAI
			// 
			this.tbAI.Controls.Add(this.panel2);
			this.tbAI.Controls.Add(this.panel1);
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(907, 590);
			this.tbAI.Text = "AI";
			// 
			// tbAlarm
			// 
			this.tbAlarm.Controls.Add(this.label3);
			this.tbAlarm.Controls.Add(this.label14);
			this.tbAlarm.Controls.Add(this.label15);
			this.tbAlarm.Controls.Add(this.label13);
			this.tbAlarm.Controls.Add(this.lbLowLimit);
			this.tbAlarm.Controls.Add(this.lbAlarmMode);
			this.tbAlarm.Controls.Add(this.lbHighLimit);
			this.tbAlarm.Controls.Add(this.lbCO2ppm);
			this.tbAlarm.Controls.Add(this.pic25);
			this.tbAlarm.Controls.Add(this.cboModeDewF);
			this.tbAlarm.Controls.Add(this.txtLLimitDewF);
			this.tbAlarm.Controls.Add(this.txtHLimitDewF);
			this.tbAlarm.Controls.Add(this.ckHDewF);
			this.tbAlarm.Controls.Add(this.btnSetAlarm);
			this.tbAlarm.Controls.Add(this.cboBuzzerMode);
			this.tbAlarm.Controls.Add(this.lbTimeSec);
			this.tbAlarm.Controls.Add(this.txtBuzzerTime);
			this.tbAlarm.Controls.Add(this.label4);
			this.tbAlarm.Controls.Add(this.txtLLimitTempF);
			this.tbAlarm.Controls.Add(this.cboModeTempF);
			this.tbAlarm.Controls.Add(this.txtHLimitTempF);
			this.tbAlarm.Controls.Add(this.ckHTemF);
			this.tbAlarm.Controls.Add(this.label9);
			this.tbAlarm.Controls.Add(this.label10);
			this.tbAlarm.Controls.Add(this.ckHCO);
			this.tbAlarm.Controls.Add(this.lbCOppm);
			this.tbAlarm.Controls.Add(this.cboModeCO);
			this.tbAlarm.Controls.Add(this.txtHLimitCO);
			this.tbAlarm.Controls.Add(this.lbPM10Alarm);
			this.tbAlarm.Controls.Add(this.pic10);
			this.tbAlarm.Controls.Add(this.ckHPM10);
			this.tbAlarm.Controls.Add(this.txtHLimitPM10);
			this.tbAlarm.Controls.Add(this.cboModePM10);
			this.tbAlarm.Controls.Add(this.lbPM1Alarm);
			this.tbAlarm.Controls.Add(this.pic1);
			this.tbAlarm.Controls.Add(this.ckHPM1);
			this.tbAlarm.Controls.Add(this.txtHLimitPM1);
			this.tbAlarm.Controls.Add(this.cboModePM1);
			this.tbAlarm.Controls.Add(this.cboModeDewC);
			this.tbAlarm.Controls.Add(this.txtHLimitDewC);
			this.tbAlarm.Controls.Add(this.ckHDewC);
			this.tbAlarm.Controls.Add(this.txtLLimitDewC);
			this.tbAlarm.Controls.Add(this.cboModeCO2);
			this.tbAlarm.Controls.Add(this.txtHLimitCO2);
			this.tbAlarm.Controls.Add(this.ckHCO2);
			this.tbAlarm.Controls.Add(this.cboModePM25);
			this.tbAlarm.Controls.Add(this.txtHLimitPM25);
			this.tbAlarm.Controls.Add(this.ckHPM25);
			this.tbAlarm.Controls.Add(this.txtLLimitTempC);
			this.tbAlarm.Controls.Add(this.cboModeTempC);
			this.tbAlarm.Controls.Add(this.txtHLimitTempC);
			this.tbAlarm.Controls.Add(this.ckHTemC);
			this.tbAlarm.Controls.Add(this.txtLLimitHumid);
			this.tbAlarm.Controls.Add(this.lbPM25Alarm);
			this.tbAlarm.Controls.Add(this.cboModeHumid);
			this.tbAlarm.Controls.Add(this.txtHLimitHumid);
			this.tbAlarm.Controls.Add(this.ckHHum);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt5);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt4);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt3);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt2);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt1);
			this.tbAlarm.Controls.Add(this.lbPMAlarmCnt0);
			this.tbAlarm.Controls.Add(this.cboModePMCnt5);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt5);
			this.tbAlarm.Controls.Add(this.ckHPMCnt5);
			this.tbAlarm.Controls.Add(this.cboModePMCnt4);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt4);
			this.tbAlarm.Controls.Add(this.ckHPMCnt4);
			this.tbAlarm.Controls.Add(this.cboModePMCnt3);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt3);
			this.tbAlarm.Controls.Add(this.ckHPMCnt3);
			this.tbAlarm.Controls.Add(this.cboModePMCnt2);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt2);
			this.tbAlarm.Controls.Add(this.ckHPMCnt2);
			this.tbAlarm.Controls.Add(this.cboModePMCnt1);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt1);
			this.tbAlarm.Controls.Add(this.ckHPMCnt1);
			this.tbAlarm.Controls.Add(this.cboModePMCnt0);
			this.tbAlarm.Controls.Add(this.txtHLimitPMCnt0);
			this.tbAlarm.Controls.Add(this.ckHPMCnt0);
			this.tbAlarm.Location = new System.Drawing.Point(4, 25);
			this.tbAlarm.Name = "tbAlarm";
			this.tbAlarm.Size = new System.Drawing.Size(907, 590);
			this.tbAlarm.Text = "Alarm";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(481, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(141, 20);
			this.label3.Text = "Alarm Buzzer On";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(1, 464);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(183, 19);
			this.label14.Text = "Dew Point Temperature (C)";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(1, 406);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(136, 19);
			this.label15.Text = "Temperature (C)";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(1, 373);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(90, 19);
			this.label13.Text = "Humidity (%)";
			// 
			// lbLowLimit
			// 
			this.lbLowLimit.Location = new System.Drawing.Point(296, 5);
			this.lbLowLimit.Name = "lbLowLimit";
			this.lbLowLimit.Size = new System.Drawing.Size(77, 20);
			this.lbLowLimit.Text = "Low Limit";
			this.lbLowLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbAlarmMode
			// 
			this.lbAlarmMode.Location = new System.Drawing.Point(199, 5);
			this.lbAlarmMode.Name = "lbAlarmMode";
			this.lbAlarmMode.Size = new System.Drawing.Size(83, 20);
			this.lbAlarmMode.Text = "Alarm Mode";
			this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbHighLimit
			// 
			this.lbHighLimit.Location = new System.Drawing.Point(382, 5);
			this.lbHighLimit.Name = "lbHighLimit";
			this.lbHighLimit.Size = new System.Drawing.Size(77, 20);
			this.lbHighLimit.Text = "High Limit";
			this.lbHighLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbCO2ppm
			// 
			this.lbCO2ppm.Location = new System.Drawing.Point(5, 61);
			this.lbCO2ppm.Name = "lbCO2ppm";
			this.lbCO2ppm.Size = new System.Drawing.Size(94, 19);
			this.lbCO2ppm.Text = "CO2 (ppm)";
			// 
			// pic25
			// 
			this.pic25.Image = ((System.Drawing.Image)(resources.GetObject("pic25.Image")));
			this.pic25.Location = new System.Drawing.Point(53, 87);
			this.pic25.Name = "pic25";
			this.pic25.Size = new System.Drawing.Size(33, 23);
			this.pic25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			// 
			// lbPM25Alarm
			// 
			this.lbPM25Alarm.Location = new System.Drawing.Point(5, 89);
			this.lbPM25Alarm.Name = "lbPM25Alarm";
			this.lbPM25Alarm.Size = new System.Drawing.Size(49, 19);
			this.lbPM25Alarm.Text = "PM2.5";
			// 
			// btnSetAlarm
			// 
			this.btnSetAlarm.Location = new System.Drawing.Point(527, 549);
			this.btnSetAlarm.Name = "btnSetAlarm";
			this.btnSetAlarm.Size = new System.Drawing.Size(175, 31);
			this.btnSetAlarm.TabIndex = 126;
			this.btnSetAlarm.Text = "Set Alarm Configurations";
			this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
			// 
			// lbPMAlarmCnt5
			// 
			this.lbPMAlarmCnt5.Location = new System.Drawing.Point(4, 336);
			this.lbPMAlarmCnt5.Name = "lbPMAlarmCnt5";
			this.lbPMAlarmCnt5.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt5.Text = "particle count(7.5-10.0um)";
			// 
			// lbPMAlarmCnt4
			// 
			this.lbPMAlarmCnt4.Location = new System.Drawing.Point(5, 307);
			this.lbPMAlarmCnt4.Name = "lbPMAlarmCnt4";
			this.lbPMAlarmCnt4.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt4.Text = "particle count(5.0-7.5um)";
			// 
			// lbPMAlarmCnt3
			// 
			this.lbPMAlarmCnt3.Location = new System.Drawing.Point(5, 273);
			this.lbPMAlarmCnt3.Name = "lbPMAlarmCnt3";
			this.lbPMAlarmCnt3.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt3.Text = "particle count(2.5-5.0um)";
			// 
			// lbPMAlarmCnt2
			// 
			this.lbPMAlarmCnt2.Location = new System.Drawing.Point(5, 249);
			this.lbPMAlarmCnt2.Name = "lbPMAlarmCnt2";
			this.lbPMAlarmCnt2.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt2.Text = "particle count(1.0-2.5um)";
			// 
			// lbPMAlarmCnt1
			// 
			this.lbPMAlarmCnt1.Location = new System.Drawing.Point(3, 222);
			this.lbPMAlarmCnt1.Name = "lbPMAlarmCnt1";
			this.lbPMAlarmCnt1.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt1.Text = "particle count(0.5-1.0um)";
			// 
			// lbPMAlarmCnt0
			// 
			this.lbPMAlarmCnt0.Location = new System.Drawing.Point(5, 192);
			this.lbPMAlarmCnt0.Name = "lbPMAlarmCnt0";
			this.lbPMAlarmCnt0.Size = new System.Drawing.Size(170, 19);
			this.lbPMAlarmCnt0.Text = "particle count(0.3-0.5um)";
			// 
			// cboModePMCnt5
			// 
			this.cboModePMCnt5.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt5.Location = new System.Drawing.Point(191, 334);
			this.cboModePMCnt5.Name = "cboModePMCnt5";
			this.cboModePMCnt5.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt5.TabIndex = 332;
			// 
			// txtHLimitPMCnt5
			// 
			this.txtHLimitPMCnt5.Location = new System.Drawing.Point(374, 334);
			this.txtHLimitPMCnt5.Name = "txtHLimitPMCnt5";
			this.txtHLimitPMCnt5.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt5.TabIndex = 331;
			// 
			// ckHPMCnt5
			// 
			this.ckHPMCnt5.Location = new System.Drawing.Point(526, 338);
			this.ckHPMCnt5.Name = "ckHPMCnt5";
			this.ckHPMCnt5.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt5.TabIndex = 333;
			// 
			// cboModePMCnt4
			// 
			this.cboModePMCnt4.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt4.Location = new System.Drawing.Point(191, 305);
			this.cboModePMCnt4.Name = "cboModePMCnt4";
			this.cboModePMCnt4.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt4.TabIndex = 325;
			// 
			// txtHLimitPMCnt4
			// 
			this.txtHLimitPMCnt4.Location = new System.Drawing.Point(374, 305);
			this.txtHLimitPMCnt4.Name = "txtHLimitPMCnt4";
			this.txtHLimitPMCnt4.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt4.TabIndex = 324;
			// 
			// ckHPMCnt4
			// 
			this.ckHPMCnt4.Location = new System.Drawing.Point(526, 309);
			this.ckHPMCnt4.Name = "ckHPMCnt4";
			this.ckHPMCnt4.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt4.TabIndex = 326;
			// 
			// cboModePMCnt3
			// 
			this.cboModePMCnt3.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt3.Location = new System.Drawing.Point(191, 276);
			this.cboModePMCnt3.Name = "cboModePMCnt3";
			this.cboModePMCnt3.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt3.TabIndex = 318;
			// 
			// txtHLimitPMCnt3
			// 
			this.txtHLimitPMCnt3.Location = new System.Drawing.Point(374, 276);
			this.txtHLimitPMCnt3.Name = "txtHLimitPMCnt3";
			this.txtHLimitPMCnt3.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt3.TabIndex = 317;
			// 
			// ckHPMCnt3
			// 
			this.ckHPMCnt3.Location = new System.Drawing.Point(526, 280);
			this.ckHPMCnt3.Name = "ckHPMCnt3";
			this.ckHPMCnt3.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt3.TabIndex = 319;
			// 
			// cboModePMCnt2
			// 
			this.cboModePMCnt2.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt2.Location = new System.Drawing.Point(191, 247);
			this.cboModePMCnt2.Name = "cboModePMCnt2";
			this.cboModePMCnt2.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt2.TabIndex = 311;
			// 
			// txtHLimitPMCnt2
			// 
			this.txtHLimitPMCnt2.Location = new System.Drawing.Point(374, 247);
			this.txtHLimitPMCnt2.Name = "txtHLimitPMCnt2";
			this.txtHLimitPMCnt2.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt2.TabIndex = 310;
			// 
			// ckHPMCnt2
			// 
			this.ckHPMCnt2.Location = new System.Drawing.Point(526, 251);
			this.ckHPMCnt2.Name = "ckHPMCnt2";
			this.ckHPMCnt2.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt2.TabIndex = 312;
			// 
			// cboModePMCnt1
			// 
			this.cboModePMCnt1.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt1.Location = new System.Drawing.Point(191, 218);
			this.cboModePMCnt1.Name = "cboModePMCnt1";
			this.cboModePMCnt1.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt1.TabIndex = 304;
			// 
			// txtHLimitPMCnt1
			// 
			this.txtHLimitPMCnt1.Location = new System.Drawing.Point(374, 218);
			this.txtHLimitPMCnt1.Name = "txtHLimitPMCnt1";
			this.txtHLimitPMCnt1.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt1.TabIndex = 303;
			// 
			// ckHPMCnt1
			// 
			this.ckHPMCnt1.Location = new System.Drawing.Point(526, 222);
			this.ckHPMCnt1.Name = "ckHPMCnt1";
			this.ckHPMCnt1.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt1.TabIndex = 305;
			// 
			// cboModePMCnt0
			// 
			this.cboModePMCnt0.Items.AddRange(new object[] {
            "Disable",
            "Momentary",
            "Latch"});
			this.cboModePMCnt0.Location = new System.Drawing.Point(191, 189);
			this.cboModePMCnt0.Name = "cboModePMCnt0";
			this.cboModePMCnt0.Size = new System.Drawing.Size(91, 23);
			this.cboModePMCnt0.TabIndex = 297;
			// 
			// txtHLimitPMCnt0
			// 
			this.txtHLimitPMCnt0.Location = new System.Drawing.Point(374, 189);
			this.txtHLimitPMCnt0.Name = "txtHLimitPMCnt0";
			this.txtHLimitPMCnt0.Size = new System.Drawing.Size(82, 23);
			this.txtHLimitPMCnt0.TabIndex = 296;
			// 
			// ckHPMCnt0
			// 
			this.ckHPMCnt0.Location = new System.Drawing.Point(526, 193);
			this.ckHPMCnt0.Name = "ckHPMCnt0";
			this.ckHPMCnt0.Size = new System.Drawing.Size(25, 17);
			this.ckHPMCnt0.TabIndex = 298;
			// 
			// tbDO
			// 
			this.tbDO.Controls.Add(this.panelDO);
			this.tbDO.Location = new System.Drawing.Point(4, 25);
			this.tbDO.Name = "tbDO";
			this.tbDO.Size = new System.Drawing.Size(907, 590);
			this.tbDO.Text = "DO";
			// 
			// tbWDT
			// 
			this.tbWDT.Location = new System.Drawing.Point(4, 25);
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Size = new System.Drawing.Size(907, 590);
			this.tbWDT.Text = "Host WDT";
			// 
			// tbLogger
			// 
			this.tbLogger.Location = new System.Drawing.Point(4, 25);
			this.tbLogger.Name = "tbLogger";
			this.tbLogger.Size = new System.Drawing.Size(907, 590);
			this.tbLogger.Text = "Logger Configuration";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.btnShowCmd);
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(907, 590);
			this.tbEvent.Text = "Commands Log";
			// 
			// btnShowCmd
			// 
			this.btnShowCmd.Location = new System.Drawing.Point(424, 555);
			this.btnShowCmd.Name = "btnShowCmd";
			this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
			this.btnShowCmd.TabIndex = 128;
			this.btnShowCmd.Text = "Export Commands";
			this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(224, 555);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 25);
			this.ckLogOption.TabIndex = 114;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(9, 555);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
			this.btnSaveEvent.TabIndex = 113;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(901, 546);
			this.lstEvent.TabIndex = 109;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(577, 555);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 25);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbSummary
			// 
			this.tbSummary.Controls.Add(this.btnCmdConfig);
			this.tbSummary.Controls.Add(this.label5);
			this.tbSummary.Controls.Add(this.btnRefresh);
			this.tbSummary.Controls.Add(this.label2);
			this.tbSummary.Controls.Add(this.lstFile);
			this.tbSummary.Controls.Add(this.lstIO);
			this.tbSummary.Location = new System.Drawing.Point(4, 25);
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.Size = new System.Drawing.Size(907, 590);
			this.tbSummary.Text = "Summary";
			// 
			// btnCmdConfig
			// 
			this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnCmdConfig.Location = new System.Drawing.Point(158, 552);
			this.btnCmdConfig.Name = "btnCmdConfig";
			this.btnCmdConfig.Size = new System.Drawing.Size(242, 27);
			this.btnCmdConfig.TabIndex = 147;
			this.btnCmdConfig.Text = "save to path\\cmd_config\\";
			this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(1, 435);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 19);
			this.label10.Text = "Temperature (F)";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(1, 492);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(183, 19);
			this.label9.Text = "Dew Point Temperature (F)";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(451, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(275, 22);
			this.label5.Text = "Configurations loaded from file";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnRefresh.Location = new System.Drawing.Point(35, 552);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(91, 28);
			this.btnRefresh.TabIndex = 144;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(282, 22);
			this.label2.Text = "Configurations loaded from module";
			// 
			// lstFile
			// 
			this.lstFile.Location = new System.Drawing.Point(440, 31);
			this.lstFile.Name = "lstFile";
			this.lstFile.Size = new System.Drawing.Size(464, 514);
			this.lstFile.TabIndex = 143;
			// 
			// lstIO
			// 
			this.lstIO.Location = new System.Drawing.Point(3, 31);
			this.lstIO.Name = "lstIO";
			this.lstIO.Size = new System.Drawing.Size(431, 514);
			this.lstIO.TabIndex = 142;
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(907, 590);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(11, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(893, 482);
			this.lstAbout.TabIndex = 0;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 662);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(921, 24);
			// 
			// lbSec
			// 
			this.lbSec.Location = new System.Drawing.Point(385, 61);
			this.lbSec.Name = "lbSec";
			this.lbSec.Size = new System.Drawing.Size(79, 19);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(625, 535);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(224, 28);
			this.button1.TabIndex = 112;
			this.button1.Text = "Set Module Configurations";
			// 
			// panelDO
			// 
			this.panelDO.Controls.Add(this.cKDO3);
			this.panelDO.Controls.Add(this.cKDO2);
			this.panelDO.Controls.Add(this.cKDO1);
			this.panelDO.Controls.Add(this.cKDO0);
			this.panelDO.Controls.Add(this.lbDO);
			this.panelDO.Controls.Add(this.rdo_SA);
			this.panelDO.Controls.Add(this.rdo_PO);
			this.panelDO.Controls.Add(this.rdo_DO);
			this.panelDO.Controls.Add(this.btnSafeValue);
			this.panelDO.Controls.Add(this.btnPowerOn);
			this.panelDO.Location = new System.Drawing.Point(18, 12);
			this.panelDO.Name = "panelDO";
			this.panelDO.Size = new System.Drawing.Size(498, 250);
			// 
			// cKDO3
			// 
			this.cKDO3.Location = new System.Drawing.Point(75, 100);
			this.cKDO3.Name = "cKDO3";
			this.cKDO3.Size = new System.Drawing.Size(26, 22);
			this.cKDO3.TabIndex = 87;
			this.cKDO3.Tag = "3";
			this.cKDO3.Click += new System.EventHandler(this.WriteDOBit);
			// 
			// cKDO2
			// 
			this.cKDO2.Location = new System.Drawing.Point(75, 72);
			this.cKDO2.Name = "cKDO2";
			this.cKDO2.Size = new System.Drawing.Size(26, 22);
			this.cKDO2.TabIndex = 86;
			this.cKDO2.Tag = "2";
			this.cKDO2.Click += new System.EventHandler(this.WriteDOBit);
			// 
			// cKDO1
			// 
			this.cKDO1.Location = new System.Drawing.Point(75, 44);
			this.cKDO1.Name = "cKDO1";
			this.cKDO1.Size = new System.Drawing.Size(26, 22);
			this.cKDO1.TabIndex = 85;
			this.cKDO1.Tag = "1";
			this.cKDO1.Click += new System.EventHandler(this.WriteDOBit);
			// 
			// cKDO0
			// 
			this.cKDO0.Location = new System.Drawing.Point(75, 16);
			this.cKDO0.Name = "cKDO0";
			this.cKDO0.Size = new System.Drawing.Size(26, 22);
			this.cKDO0.TabIndex = 83;
			this.cKDO0.Tag = "0";
			this.cKDO0.Click += new System.EventHandler(this.WriteDOBit);
			// 
			// lbDO
			// 
			this.lbDO.Location = new System.Drawing.Point(19, 16);
			this.lbDO.Name = "lbDO";
			this.lbDO.Size = new System.Drawing.Size(37, 22);
			this.lbDO.Text = "DO";
			// 
			// rdo_SA
			// 
			this.rdo_SA.Location = new System.Drawing.Point(188, 211);
			this.rdo_SA.Name = "rdo_SA";
			this.rdo_SA.Size = new System.Drawing.Size(165, 23);
			this.rdo_SA.TabIndex = 79;
			this.rdo_SA.Text = "Read Safe Value";
			// 
			// rdo_PO
			// 
			this.rdo_PO.Location = new System.Drawing.Point(190, 193);
			this.rdo_PO.Name = "rdo_PO";
			this.rdo_PO.Size = new System.Drawing.Size(165, 19);
			this.rdo_PO.TabIndex = 78;
			this.rdo_PO.Text = "Read Power On Value";
			// 
			// rdo_DO
			// 
			this.rdo_DO.Checked = true;
			this.rdo_DO.Location = new System.Drawing.Point(190, 172);
			this.rdo_DO.Name = "rdo_DO";
			this.rdo_DO.Size = new System.Drawing.Size(84, 20);
			this.rdo_DO.TabIndex = 77;
			this.rdo_DO.Text = "Read DO";
			// 
			// btnSafeValue
			// 
			this.btnSafeValue.Location = new System.Drawing.Point(19, 208);
			this.btnSafeValue.Name = "btnSafeValue";
			this.btnSafeValue.Size = new System.Drawing.Size(163, 26);
			this.btnSafeValue.TabIndex = 76;
			this.btnSafeValue.Text = "Set [Safe Value]";
			this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
			// 
			// btnPowerOn
			// 
			this.btnPowerOn.Location = new System.Drawing.Point(19, 172);
			this.btnPowerOn.Name = "btnPowerOn";
			this.btnPowerOn.Size = new System.Drawing.Size(165, 26);
			this.btnPowerOn.TabIndex = 75;
			this.btnPowerOn.Text = "Set [Power On Value]";
			this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
			// 
			// frm102x
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(921, 686);
			this.Controls.Add(this.tabAI);
			this.Controls.Add(this.cboBuzzer);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lbAlmBuzzer);
			this.Controls.Add(this.txtBuzzer);
			this.Controls.Add(this.ckBaseLine);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.lbSec);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm102x";
			this.Text = "frm102x";
			this.Load += new System.EventHandler(this.frm102x_Load);
			this.Activated += new System.EventHandler(this.frm102x_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm102x_Closing);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabAI.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbAI.ResumeLayout(false);
			this.tbAlarm.ResumeLayout(false);
			this.tbDO.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbSummary.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.panelDO.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
