using System;
using System.Drawing;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.IO.Ports;



namespace LANNOTRA
{
    public partial class frmDL302 : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDL302));
            this.tbDO = new System.Windows.Forms.TabPage();
            this.panelDO = new System.Windows.Forms.Panel();
            this.cKDO3 = new System.Windows.Forms.CheckBox();
            this.lbDO3 = new System.Windows.Forms.Label();
            this.cKDO2 = new System.Windows.Forms.CheckBox();
            this.lbDO2 = new System.Windows.Forms.Label();
            this.cKDO1 = new System.Windows.Forms.CheckBox();
            this.lbDO1 = new System.Windows.Forms.Label();
            this.cKDO0 = new System.Windows.Forms.CheckBox();
            this.lbDO0 = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBase = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnHumidityUp = new System.Windows.Forms.Button();
            this.btnHumidityDown = new System.Windows.Forms.Button();
            this.txtHumidityOffset = new System.Windows.Forms.TextBox();
            this.btnTemperatureUp = new System.Windows.Forms.Button();
            this.btnTemperatureDown = new System.Windows.Forms.Button();
            this.txtTemperatureOffset = new System.Windows.Forms.TextBox();
            this.rdo1th = new System.Windows.Forms.RadioButton();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.lbDegree = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCO_Up_Offset = new System.Windows.Forms.Button();
            this.btnCO2_Up_Offset = new System.Windows.Forms.Button();
            this.btnCO_Down_Offset = new System.Windows.Forms.Button();
            this.btnCO2_Down_Offset = new System.Windows.Forms.Button();
            this.txtCOOffset = new System.Windows.Forms.TextBox();
            this.txtCO2Offset = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rdo10 = new System.Windows.Forms.RadioButton();
            this.lbLAlarmTempF = new System.Windows.Forms.Label();
            this.btnLClearTempF = new System.Windows.Forms.Button();
            this.lbHAlarmTempF = new System.Windows.Forms.Label();
            this.btnHClearTempF = new System.Windows.Forms.Button();
            this.txtAITempF = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbLAlarmDewF = new System.Windows.Forms.Label();
            this.btnLClearDewF = new System.Windows.Forms.Button();
            this.lbHAlarmDewF = new System.Windows.Forms.Label();
            this.btnHClearDewF = new System.Windows.Forms.Button();
            this.txtAIDewF = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbLAlarmDewC = new System.Windows.Forms.Label();
            this.btnLClearDewC = new System.Windows.Forms.Button();
            this.lbLAlarmHumid = new System.Windows.Forms.Label();
            this.btnLClearHumid = new System.Windows.Forms.Button();
            this.lbLAlarmTempC = new System.Windows.Forms.Label();
            this.btnLClearTempC = new System.Windows.Forms.Button();
            this.lbLAlm = new System.Windows.Forms.Label();
            this.btnHClearCO2 = new System.Windows.Forms.Button();
            this.lbHAlarmDewC = new System.Windows.Forms.Label();
            this.btnHClearDewC = new System.Windows.Forms.Button();
            this.lbHAlarmHumid = new System.Windows.Forms.Label();
            this.btnHClearHumid = new System.Windows.Forms.Button();
            this.lbHAlarmTempC = new System.Windows.Forms.Label();
            this.btnHClearTempC = new System.Windows.Forms.Button();
            this.lbHAlarmCO2 = new System.Windows.Forms.Label();
            this.btnHClearCO = new System.Windows.Forms.Button();
            this.lbHAlarmCO = new System.Windows.Forms.Label();
            this.lbHAlm = new System.Windows.Forms.Label();
            this.lbCO2 = new System.Windows.Forms.Label();
            this.txtAICO2 = new System.Windows.Forms.TextBox();
            this.picDTF = new System.Windows.Forms.PictureBox();
            this.txtAIHumid = new System.Windows.Forms.TextBox();
            this.picTF = new System.Windows.Forms.PictureBox();
            this.picDT = new System.Windows.Forms.PictureBox();
            this.lbHumidity = new System.Windows.Forms.Label();
            this.txtAIDewC = new System.Windows.Forms.TextBox();
            this.lbDew = new System.Windows.Forms.Label();
            this.picT = new System.Windows.Forms.PictureBox();
            this.txtAITempC = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbCO = new System.Windows.Forms.Label();
            this.txtAICO = new System.Windows.Forms.TextBox();
            this.tbAlarm = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cboModeDewF = new System.Windows.Forms.ComboBox();
            this.txtHLimitDewF = new System.Windows.Forms.TextBox();
            this.txtLLimitDewF = new System.Windows.Forms.TextBox();
            this.txtLLimitTempF = new System.Windows.Forms.TextBox();
            this.cboModeTempF = new System.Windows.Forms.ComboBox();
            this.txtHLimitTempF = new System.Windows.Forms.TextBox();
            this.lbCO2ppm = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lbCOppm = new System.Windows.Forms.Label();
            this.txtLLimitHumid = new System.Windows.Forms.TextBox();
            this.cboModeDewC = new System.Windows.Forms.ComboBox();
            this.txtHLimitDewC = new System.Windows.Forms.TextBox();
            this.txtLLimitDewC = new System.Windows.Forms.TextBox();
            this.cboModeCO2 = new System.Windows.Forms.ComboBox();
            this.txtHLimitCO2 = new System.Windows.Forms.TextBox();
            this.txtLLimitTempC = new System.Windows.Forms.TextBox();
            this.cboModeHumid = new System.Windows.Forms.ComboBox();
            this.txtHLimitHumid = new System.Windows.Forms.TextBox();
            this.cboModeTempC = new System.Windows.Forms.ComboBox();
            this.txtHLimitTempC = new System.Windows.Forms.TextBox();
            this.cboModeCO = new System.Windows.Forms.ComboBox();
            this.txtHLimitCO = new System.Windows.Forms.TextBox();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.lbLowLimit = new System.Windows.Forms.Label();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.lbHighLimit = new System.Windows.Forms.Label();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbBlueTooth = new System.Windows.Forms.TabPage();
            this.tbLogger = new System.Windows.Forms.TabPage();
            this.tbSystem = new System.Windows.Forms.TabPage();
            this.btnEdit = new System.Windows.Forms.Button();
            this.panelSys = new System.Windows.Forms.Panel();
            this.lbSec = new System.Windows.Forms.Label();
            this.txtBuzzer = new System.Windows.Forms.TextBox();
            this.lbAlmBuzzer = new System.Windows.Forms.Label();
            this.trkBuzzer = new System.Windows.Forms.TrackBar();
            this.lbLCD = new System.Windows.Forms.Label();
            this.ckBaseLine = new System.Windows.Forms.CheckBox();
            this.lbBackLigh = new System.Windows.Forms.Label();
            this.txtBackLight = new System.Windows.Forms.TextBox();
            this.trkBackLight = new System.Windows.Forms.TrackBar();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.btnShowCmd = new System.Windows.Forms.Button();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbSummary = new System.Windows.Forms.TabPage();
            this.btnCmdConfig = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.lstIO = new System.Windows.Forms.ListBox();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer();

            this.tbDO.SuspendLayout();
            this.panelDO.SuspendLayout();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbAI.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tbAlarm.SuspendLayout();
            this.tbSystem.SuspendLayout();
            this.panelSys.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbDO
            // 
            this.tbDO.Controls.Add(this.panelDO);
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(830, 382);
            this.tbDO.Text = "DO";
            // 
            // panelDO
            // 
            this.panelDO.Controls.Add(this.cKDO3);
            this.panelDO.Controls.Add(this.lbDO3);
            this.panelDO.Controls.Add(this.cKDO2);
            this.panelDO.Controls.Add(this.lbDO2);
            this.panelDO.Controls.Add(this.cKDO1);
            this.panelDO.Controls.Add(this.lbDO1);
            this.panelDO.Controls.Add(this.cKDO0);
            this.panelDO.Controls.Add(this.lbDO0);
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
            this.cKDO3.Location = new System.Drawing.Point(75, 79);
            this.cKDO3.Name = "cKDO3";
            this.cKDO3.Size = new System.Drawing.Size(26, 22);
            this.cKDO3.TabIndex = 92;
            this.cKDO3.Tag = "3";
            this.cKDO3.Click += new System.EventHandler(this.WriteDOBit);
            // 
            // lbDO3
            // 
            this.lbDO3.Location = new System.Drawing.Point(19, 82);
            this.lbDO3.Name = "lbDO3";
            this.lbDO3.Size = new System.Drawing.Size(37, 22);
            this.lbDO3.Text = "DO3";
            // 
            // cKDO2
            // 
            this.cKDO2.Location = new System.Drawing.Point(75, 57);
            this.cKDO2.Name = "cKDO2";
            this.cKDO2.Size = new System.Drawing.Size(26, 22);
            this.cKDO2.TabIndex = 89;
            this.cKDO2.Tag = "2";
            this.cKDO2.Click += new System.EventHandler(this.WriteDOBit);
            // 
            // lbDO2
            // 
            this.lbDO2.Location = new System.Drawing.Point(19, 60);
            this.lbDO2.Name = "lbDO2";
            this.lbDO2.Size = new System.Drawing.Size(37, 22);
            this.lbDO2.Text = "DO2";
            // 
            // cKDO1
            // 
            this.cKDO1.Location = new System.Drawing.Point(75, 35);
            this.cKDO1.Name = "cKDO1";
            this.cKDO1.Size = new System.Drawing.Size(26, 22);
            this.cKDO1.TabIndex = 86;
            this.cKDO1.Tag = "1";
            this.cKDO1.Click += new System.EventHandler(this.WriteDOBit);
            // 
            // lbDO1
            // 
            this.lbDO1.Location = new System.Drawing.Point(19, 38);
            this.lbDO1.Name = "lbDO1";
            this.lbDO1.Size = new System.Drawing.Size(37, 22);
            this.lbDO1.Text = "DO1";
            // 
            // cKDO0
            // 
            this.cKDO0.Location = new System.Drawing.Point(75, 13);
            this.cKDO0.Name = "cKDO0";
            this.cKDO0.Size = new System.Drawing.Size(26, 22);
            this.cKDO0.TabIndex = 83;
            this.cKDO0.Tag = "0";
            this.cKDO0.Click += new System.EventHandler(this.WriteDOBit);
            // 
            // lbDO0
            // 
            this.lbDO0.Location = new System.Drawing.Point(19, 16);
            this.lbDO0.Name = "lbDO0";
            this.lbDO0.Size = new System.Drawing.Size(37, 22);
            this.lbDO0.Text = "DO0";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(233, 200);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 79;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(235, 182);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 78;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(235, 161);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 77;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(19, 197);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(166, 26);
            this.btnSafeValue.TabIndex = 76;
            this.btnSafeValue.Text = "Set [Safe Value]";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(19, 161);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(166, 26);
            this.btnPowerOn.TabIndex = 75;
            this.btnPowerOn.Text = "Set [Power On Value]";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tbAlarm);
            this.tabAI.Controls.Add(this.tbDO);
            this.tabAI.Controls.Add(this.tbWDT);
            this.tabAI.Controls.Add(this.tbBlueTooth);
            this.tabAI.Controls.Add(this.tbLogger);
            this.tabAI.Controls.Add(this.tbSystem);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbSummary);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(838, 411);
            this.tabAI.TabIndex = 132;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(830, 382);
            this.tbConfiguration.Text = "Configuration";
            this.tbConfiguration.Click += new System.EventHandler(this.tbConfiguration_Click);
            // 
            // lbBase
            // 
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(618, 261);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(135, 24);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(586, 297);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(224, 28);
            this.btnSetting.TabIndex = 112;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tbAI
            // 
            this.tbAI.Controls.Add(this.panel1);
            this.tbAI.Controls.Add(this.panel4);
            this.tbAI.Controls.Add(this.lbLAlarmTempF);
            this.tbAI.Controls.Add(this.btnLClearTempF);
            this.tbAI.Controls.Add(this.lbHAlarmTempF);
            this.tbAI.Controls.Add(this.btnHClearTempF);
            this.tbAI.Controls.Add(this.txtAITempF);
            this.tbAI.Controls.Add(this.label7);
            this.tbAI.Controls.Add(this.lbLAlarmDewF);
            this.tbAI.Controls.Add(this.btnLClearDewF);
            this.tbAI.Controls.Add(this.lbHAlarmDewF);
            this.tbAI.Controls.Add(this.btnHClearDewF);
            this.tbAI.Controls.Add(this.txtAIDewF);
            this.tbAI.Controls.Add(this.label4);
            this.tbAI.Controls.Add(this.lbLAlarmDewC);
            this.tbAI.Controls.Add(this.btnLClearDewC);
            this.tbAI.Controls.Add(this.lbLAlarmHumid);
            this.tbAI.Controls.Add(this.btnLClearHumid);
            this.tbAI.Controls.Add(this.lbLAlarmTempC);
            this.tbAI.Controls.Add(this.btnLClearTempC);
            this.tbAI.Controls.Add(this.lbLAlm);
            this.tbAI.Controls.Add(this.btnHClearCO2);
            this.tbAI.Controls.Add(this.lbHAlarmDewC);
            this.tbAI.Controls.Add(this.btnHClearDewC);
            this.tbAI.Controls.Add(this.lbHAlarmHumid);
            this.tbAI.Controls.Add(this.btnHClearHumid);
            this.tbAI.Controls.Add(this.lbHAlarmTempC);
            this.tbAI.Controls.Add(this.btnHClearTempC);
            this.tbAI.Controls.Add(this.lbHAlarmCO2);
            this.tbAI.Controls.Add(this.btnHClearCO);
            this.tbAI.Controls.Add(this.lbHAlarmCO);
            this.tbAI.Controls.Add(this.lbHAlm);
            this.tbAI.Controls.Add(this.lbCO2);
            this.tbAI.Controls.Add(this.txtAICO2);
            this.tbAI.Controls.Add(this.picDTF);
            this.tbAI.Controls.Add(this.txtAIHumid);
            this.tbAI.Controls.Add(this.picTF);
            this.tbAI.Controls.Add(this.picDT);
            this.tbAI.Controls.Add(this.lbHumidity);
            this.tbAI.Controls.Add(this.txtAIDewC);
            this.tbAI.Controls.Add(this.lbDew);
            this.tbAI.Controls.Add(this.picT);
            this.tbAI.Controls.Add(this.txtAITempC);
            this.tbAI.Controls.Add(this.label3);
            this.tbAI.Controls.Add(this.lbCO);
            this.tbAI.Controls.Add(this.txtAICO);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(830, 382);
            this.tbAI.Text = "AI";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnHumidityUp);
            this.panel1.Controls.Add(this.btnHumidityDown);
            this.panel1.Controls.Add(this.txtHumidityOffset);
            this.panel1.Controls.Add(this.btnTemperatureUp);
            this.panel1.Controls.Add(this.btnTemperatureDown);
            this.panel1.Controls.Add(this.txtTemperatureOffset);
            this.panel1.Controls.Add(this.rdo1th);
            this.panel1.Controls.Add(this.rdo1);
            this.panel1.Controls.Add(this.lbDegree);
            this.panel1.Location = new System.Drawing.Point(329, 120);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(143, 160);
            // 
            // btnHumidityUp
            // 
            this.btnHumidityUp.Location = new System.Drawing.Point(15, 50);
            this.btnHumidityUp.Name = "btnHumidityUp";
            this.btnHumidityUp.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityUp.TabIndex = 10;
            this.btnHumidityUp.Text = "+";
            this.btnHumidityUp.Click += new System.EventHandler(this.btnHumidityUp_Click);
            // 
            // btnHumidityDown
            // 
            this.btnHumidityDown.Location = new System.Drawing.Point(36, 50);
            this.btnHumidityDown.Name = "btnHumidityDown";
            this.btnHumidityDown.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityDown.TabIndex = 11;
            this.btnHumidityDown.Text = "-";
            this.btnHumidityDown.Click += new System.EventHandler(this.btnHumidityDown_Click);
            // 
            // txtHumidityOffset
            // 
            this.txtHumidityOffset.Location = new System.Drawing.Point(57, 50);
            this.txtHumidityOffset.Name = "txtHumidityOffset";
            this.txtHumidityOffset.Size = new System.Drawing.Size(59, 23);
            this.txtHumidityOffset.TabIndex = 12;
            // 
            // btnTemperatureUp
            // 
            this.btnTemperatureUp.Location = new System.Drawing.Point(15, 86);
            this.btnTemperatureUp.Name = "btnTemperatureUp";
            this.btnTemperatureUp.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureUp.TabIndex = 13;
            this.btnTemperatureUp.Text = "+";
            this.btnTemperatureUp.Click += new System.EventHandler(this.btnTemperatureUp_Click);
            // 
            // btnTemperatureDown
            // 
            this.btnTemperatureDown.Location = new System.Drawing.Point(36, 86);
            this.btnTemperatureDown.Name = "btnTemperatureDown";
            this.btnTemperatureDown.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureDown.TabIndex = 14;
            this.btnTemperatureDown.Text = "-";
            this.btnTemperatureDown.Click += new System.EventHandler(this.btnTemperatureDown_Click);
            // 
            // txtTemperatureOffset
            // 
            this.txtTemperatureOffset.Location = new System.Drawing.Point(57, 86);
            this.txtTemperatureOffset.Name = "txtTemperatureOffset";
            this.txtTemperatureOffset.Size = new System.Drawing.Size(59, 23);
            this.txtTemperatureOffset.TabIndex = 15;
            // 
            // rdo1th
            // 
            this.rdo1th.Location = new System.Drawing.Point(63, 21);
            this.rdo1th.Name = "rdo1th";
            this.rdo1th.Size = new System.Drawing.Size(48, 19);
            this.rdo1th.TabIndex = 6;
            this.rdo1th.TabStop = false;
            this.rdo1th.Text = "0.1";
            // 
            // rdo1
            // 
            this.rdo1.Checked = true;
            this.rdo1.Location = new System.Drawing.Point(13, 21);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(44, 19);
            this.rdo1.TabIndex = 5;
            this.rdo1.Text = "1";
            // 
            // lbDegree
            // 
            this.lbDegree.Location = new System.Drawing.Point(14, 3);
            this.lbDegree.Name = "lbDegree";
            this.lbDegree.Size = new System.Drawing.Size(108, 19);
            this.lbDegree.Text = "Degree of offset";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.btnCO_Up_Offset);
            this.panel4.Controls.Add(this.btnCO2_Up_Offset);
            this.panel4.Controls.Add(this.btnCO_Down_Offset);
            this.panel4.Controls.Add(this.btnCO2_Down_Offset);
            this.panel4.Controls.Add(this.txtCOOffset);
            this.panel4.Controls.Add(this.txtCO2Offset);
            this.panel4.Controls.Add(this.radioButton1);
            this.panel4.Controls.Add(this.rdo10);
            this.panel4.Location = new System.Drawing.Point(329, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(143, 105);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 19);
            this.label2.Text = "Degree of offset";
            // 
            // btnCO_Up_Offset
            // 
            this.btnCO_Up_Offset.Location = new System.Drawing.Point(14, 43);
            this.btnCO_Up_Offset.Name = "btnCO_Up_Offset";
            this.btnCO_Up_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnCO_Up_Offset.TabIndex = 206;
            this.btnCO_Up_Offset.Tag = "0";
            this.btnCO_Up_Offset.Text = "+";
            this.btnCO_Up_Offset.Click += new System.EventHandler(this.SetCOOffset);
            // 
            // btnCO2_Up_Offset
            // 
            this.btnCO2_Up_Offset.Location = new System.Drawing.Point(14, 74);
            this.btnCO2_Up_Offset.Name = "btnCO2_Up_Offset";
            this.btnCO2_Up_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnCO2_Up_Offset.TabIndex = 206;
            this.btnCO2_Up_Offset.Tag = "0";
            this.btnCO2_Up_Offset.Text = "+";
            this.btnCO2_Up_Offset.Click += new System.EventHandler(this.SetCO2Offset);
            // 
            // btnCO_Down_Offset
            // 
            this.btnCO_Down_Offset.Location = new System.Drawing.Point(35, 43);
            this.btnCO_Down_Offset.Name = "btnCO_Down_Offset";
            this.btnCO_Down_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnCO_Down_Offset.TabIndex = 207;
            this.btnCO_Down_Offset.Tag = "1";
            this.btnCO_Down_Offset.Text = "-";
            this.btnCO_Down_Offset.Click += new System.EventHandler(this.SetCOOffset);
            // 
            // btnCO2_Down_Offset
            // 
            this.btnCO2_Down_Offset.Location = new System.Drawing.Point(35, 74);
            this.btnCO2_Down_Offset.Name = "btnCO2_Down_Offset";
            this.btnCO2_Down_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnCO2_Down_Offset.TabIndex = 207;
            this.btnCO2_Down_Offset.Tag = "1";
            this.btnCO2_Down_Offset.Text = "-";
            this.btnCO2_Down_Offset.Click += new System.EventHandler(this.SetCO2Offset);
            // 
            // txtCOOffset
            // 
            this.txtCOOffset.Location = new System.Drawing.Point(56, 43);
            this.txtCOOffset.Name = "txtCOOffset";
            this.txtCOOffset.Size = new System.Drawing.Size(59, 23);
            this.txtCOOffset.TabIndex = 208;
            // 
            // txtCO2Offset
            // 
            this.txtCO2Offset.Location = new System.Drawing.Point(56, 74);
            this.txtCO2Offset.Name = "txtCO2Offset";
            this.txtCO2Offset.Size = new System.Drawing.Size(59, 23);
            this.txtCO2Offset.TabIndex = 208;
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(62, 21);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(48, 19);
            this.radioButton1.TabIndex = 6;
            this.radioButton1.TabStop = false;
            this.radioButton1.Text = "1";
            // 
            // rdo10
            // 
            this.rdo10.Checked = true;
            this.rdo10.Location = new System.Drawing.Point(12, 21);
            this.rdo10.Name = "rdo10";
            this.rdo10.Size = new System.Drawing.Size(44, 19);
            this.rdo10.TabIndex = 5;
            this.rdo10.Text = "10";
            // 
            // lbLAlarmTempF
            // 
            this.lbLAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmTempF.Location = new System.Drawing.Point(478, 231);
            this.lbLAlarmTempF.Name = "lbLAlarmTempF";
            this.lbLAlarmTempF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearTempF
            // 
            this.btnLClearTempF.Location = new System.Drawing.Point(553, 231);
            this.btnLClearTempF.Name = "btnLClearTempF";
            this.btnLClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempF.TabIndex = 254;
            this.btnLClearTempF.Tag = "TemperatureF";
            this.btnLClearTempF.Text = "Clear Latch";
            this.btnLClearTempF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmTempF
            // 
            this.lbHAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTempF.Location = new System.Drawing.Point(654, 231);
            this.lbHAlarmTempF.Name = "lbHAlarmTempF";
            this.lbHAlarmTempF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearTempF
            // 
            this.btnHClearTempF.Location = new System.Drawing.Point(729, 231);
            this.btnHClearTempF.Name = "btnHClearTempF";
            this.btnHClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempF.TabIndex = 253;
            this.btnHClearTempF.Tag = "TemperatureF";
            this.btnHClearTempF.Text = "Clear Latch";
            this.btnHClearTempF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // txtAITempF
            // 
            this.txtAITempF.Location = new System.Drawing.Point(193, 235);
            this.txtAITempF.Name = "txtAITempF";
            this.txtAITempF.Size = new System.Drawing.Size(99, 23);
            this.txtAITempF.TabIndex = 249;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 235);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 19);
            this.label7.Text = "Temperature (F)";
            // 
            // lbLAlarmDewF
            // 
            this.lbLAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewF.Location = new System.Drawing.Point(478, 307);
            this.lbLAlarmDewF.Name = "lbLAlarmDewF";
            this.lbLAlarmDewF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearDewF
            // 
            this.btnLClearDewF.Location = new System.Drawing.Point(553, 307);
            this.btnLClearDewF.Name = "btnLClearDewF";
            this.btnLClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearDewF.TabIndex = 238;
            this.btnLClearDewF.Tag = "DewF";
            this.btnLClearDewF.Text = "Clear Latch";
            this.btnLClearDewF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmDewF
            // 
            this.lbHAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewF.Location = new System.Drawing.Point(654, 307);
            this.lbHAlarmDewF.Name = "lbHAlarmDewF";
            this.lbHAlarmDewF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearDewF
            // 
            this.btnHClearDewF.Location = new System.Drawing.Point(729, 307);
            this.btnHClearDewF.Name = "btnHClearDewF";
            this.btnHClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearDewF.TabIndex = 237;
            this.btnHClearDewF.Tag = "DewF";
            this.btnHClearDewF.Text = "Clear Latch";
            this.btnHClearDewF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // txtAIDewF
            // 
            this.txtAIDewF.Location = new System.Drawing.Point(193, 303);
            this.txtAIDewF.Name = "txtAIDewF";
            this.txtAIDewF.Size = new System.Drawing.Size(99, 23);
            this.txtAIDewF.TabIndex = 236;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 307);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(176, 19);
            this.label4.Text = "Dew Point Temperature (F)";
            // 
            // lbLAlarmDewC
            // 
            this.lbLAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewC.Location = new System.Drawing.Point(478, 274);
            this.lbLAlarmDewC.Name = "lbLAlarmDewC";
            this.lbLAlarmDewC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearDewC
            // 
            this.btnLClearDewC.Location = new System.Drawing.Point(553, 274);
            this.btnLClearDewC.Name = "btnLClearDewC";
            this.btnLClearDewC.Size = new System.Drawing.Size(88, 23);
            this.btnLClearDewC.TabIndex = 183;
            this.btnLClearDewC.Tag = "DewC";
            this.btnLClearDewC.Text = "Clear Latch";
            this.btnLClearDewC.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlarmHumid
            // 
            this.lbLAlarmHumid.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmHumid.Location = new System.Drawing.Point(478, 170);
            this.lbLAlarmHumid.Name = "lbLAlarmHumid";
            this.lbLAlarmHumid.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearHumid
            // 
            this.btnLClearHumid.Location = new System.Drawing.Point(553, 169);
            this.btnLClearHumid.Name = "btnLClearHumid";
            this.btnLClearHumid.Size = new System.Drawing.Size(88, 23);
            this.btnLClearHumid.TabIndex = 182;
            this.btnLClearHumid.Tag = "Humidity";
            this.btnLClearHumid.Text = "Clear Latch";
            this.btnLClearHumid.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlarmTempC
            // 
            this.lbLAlarmTempC.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmTempC.Location = new System.Drawing.Point(478, 202);
            this.lbLAlarmTempC.Name = "lbLAlarmTempC";
            this.lbLAlarmTempC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearTempC
            // 
            this.btnLClearTempC.Location = new System.Drawing.Point(553, 202);
            this.btnLClearTempC.Name = "btnLClearTempC";
            this.btnLClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempC.TabIndex = 181;
            this.btnLClearTempC.Tag = "TemperatureC";
            this.btnLClearTempC.Text = "Clear Latch";
            this.btnLClearTempC.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlm
            // 
            this.lbLAlm.Location = new System.Drawing.Point(478, 8);
            this.lbLAlm.Name = "lbLAlm";
            this.lbLAlm.Size = new System.Drawing.Size(76, 19);
            this.lbLAlm.Text = "Low Alarm ";
            // 
            // btnHClearCO2
            // 
            this.btnHClearCO2.Location = new System.Drawing.Point(729, 80);
            this.btnHClearCO2.Name = "btnHClearCO2";
            this.btnHClearCO2.Size = new System.Drawing.Size(88, 23);
            this.btnHClearCO2.TabIndex = 156;
            this.btnHClearCO2.Tag = "CO2";
            this.btnHClearCO2.Text = "Clear Latch";
            this.btnHClearCO2.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmDewC
            // 
            this.lbHAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewC.Location = new System.Drawing.Point(654, 274);
            this.lbHAlarmDewC.Name = "lbHAlarmDewC";
            this.lbHAlarmDewC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearDewC
            // 
            this.btnHClearDewC.Location = new System.Drawing.Point(729, 274);
            this.btnHClearDewC.Name = "btnHClearDewC";
            this.btnHClearDewC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearDewC.TabIndex = 155;
            this.btnHClearDewC.Tag = "DewC";
            this.btnHClearDewC.Text = "Clear Latch";
            this.btnHClearDewC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmHumid
            // 
            this.lbHAlarmHumid.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmHumid.Location = new System.Drawing.Point(654, 170);
            this.lbHAlarmHumid.Name = "lbHAlarmHumid";
            this.lbHAlarmHumid.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearHumid
            // 
            this.btnHClearHumid.Location = new System.Drawing.Point(729, 169);
            this.btnHClearHumid.Name = "btnHClearHumid";
            this.btnHClearHumid.Size = new System.Drawing.Size(88, 23);
            this.btnHClearHumid.TabIndex = 154;
            this.btnHClearHumid.Tag = "Humidity";
            this.btnHClearHumid.Text = "Clear Latch";
            this.btnHClearHumid.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmTempC
            // 
            this.lbHAlarmTempC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTempC.Location = new System.Drawing.Point(654, 202);
            this.lbHAlarmTempC.Name = "lbHAlarmTempC";
            this.lbHAlarmTempC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearTempC
            // 
            this.btnHClearTempC.Location = new System.Drawing.Point(729, 202);
            this.btnHClearTempC.Name = "btnHClearTempC";
            this.btnHClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempC.TabIndex = 153;
            this.btnHClearTempC.Tag = "TemperatureC";
            this.btnHClearTempC.Text = "Clear Latch";
            this.btnHClearTempC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmCO2
            // 
            this.lbHAlarmCO2.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmCO2.Location = new System.Drawing.Point(654, 82);
            this.lbHAlarmCO2.Name = "lbHAlarmCO2";
            this.lbHAlarmCO2.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearCO
            // 
            this.btnHClearCO.Location = new System.Drawing.Point(729, 51);
            this.btnHClearCO.Name = "btnHClearCO";
            this.btnHClearCO.Size = new System.Drawing.Size(88, 23);
            this.btnHClearCO.TabIndex = 152;
            this.btnHClearCO.Tag = "CO";
            this.btnHClearCO.Text = "Clear Latch";
            this.btnHClearCO.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmCO
            // 
            this.lbHAlarmCO.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmCO.Location = new System.Drawing.Point(654, 51);
            this.lbHAlarmCO.Name = "lbHAlarmCO";
            this.lbHAlarmCO.Size = new System.Drawing.Size(69, 23);
            // 
            // lbHAlm
            // 
            this.lbHAlm.Location = new System.Drawing.Point(647, 8);
            this.lbHAlm.Name = "lbHAlm";
            this.lbHAlm.Size = new System.Drawing.Size(76, 19);
            this.lbHAlm.Text = "High Alarm ";
            // 
            // lbCO2
            // 
            this.lbCO2.Location = new System.Drawing.Point(7, 82);
            this.lbCO2.Name = "lbCO2";
            this.lbCO2.Size = new System.Drawing.Size(94, 19);
            this.lbCO2.Text = "CO2 (ppm)";
            // 
            // txtAICO2
            // 
            this.txtAICO2.Location = new System.Drawing.Point(193, 78);
            this.txtAICO2.Name = "txtAICO2";
            this.txtAICO2.Size = new System.Drawing.Size(99, 23);
            this.txtAICO2.TabIndex = 119;
            // 
            // picDTF
            // 
            this.picDTF.Image = ((System.Drawing.Image)(resources.GetObject("picDTF.Image")));
            this.picDTF.Location = new System.Drawing.Point(293, 303);
            this.picDTF.Name = "picDTF";
            this.picDTF.Size = new System.Drawing.Size(23, 23);
            this.picDTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAIHumid
            // 
            this.txtAIHumid.Location = new System.Drawing.Point(193, 170);
            this.txtAIHumid.Name = "txtAIHumid";
            this.txtAIHumid.Size = new System.Drawing.Size(99, 23);
            this.txtAIHumid.TabIndex = 7;
            // 
            // picTF
            // 
            this.picTF.Image = ((System.Drawing.Image)(resources.GetObject("picTF.Image")));
            this.picTF.Location = new System.Drawing.Point(293, 235);
            this.picTF.Name = "picTF";
            this.picTF.Size = new System.Drawing.Size(23, 23);
            this.picTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // picDT
            // 
            this.picDT.Image = ((System.Drawing.Image)(resources.GetObject("picDT.Image")));
            this.picDT.Location = new System.Drawing.Point(293, 274);
            this.picDT.Name = "picDT";
            this.picDT.Size = new System.Drawing.Size(23, 23);
            this.picDT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbHumidity
            // 
            this.lbHumidity.Location = new System.Drawing.Point(9, 174);
            this.lbHumidity.Name = "lbHumidity";
            this.lbHumidity.Size = new System.Drawing.Size(90, 19);
            this.lbHumidity.Text = "Humidity (%)";
            // 
            // txtAIDewC
            // 
            this.txtAIDewC.Location = new System.Drawing.Point(193, 274);
            this.txtAIDewC.Name = "txtAIDewC";
            this.txtAIDewC.Size = new System.Drawing.Size(99, 23);
            this.txtAIDewC.TabIndex = 8;
            // 
            // lbDew
            // 
            this.lbDew.Location = new System.Drawing.Point(11, 278);
            this.lbDew.Name = "lbDew";
            this.lbDew.Size = new System.Drawing.Size(176, 19);
            this.lbDew.Text = "Dew Point Temperature (C)";
            // 
            // picT
            // 
            this.picT.Image = ((System.Drawing.Image)(resources.GetObject("picT.Image")));
            this.picT.Location = new System.Drawing.Point(293, 206);
            this.picT.Name = "picT";
            this.picT.Size = new System.Drawing.Size(23, 23);
            this.picT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAITempC
            // 
            this.txtAITempC.Location = new System.Drawing.Point(193, 206);
            this.txtAITempC.Name = "txtAITempC";
            this.txtAITempC.Size = new System.Drawing.Size(99, 23);
            this.txtAITempC.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 206);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 19);
            this.label3.Text = "Temperature (C)";
            // 
            // lbCO
            // 
            this.lbCO.Location = new System.Drawing.Point(7, 47);
            this.lbCO.Name = "lbCO";
            this.lbCO.Size = new System.Drawing.Size(94, 19);
            this.lbCO.Text = "CO (ppm)";
            // 
            // txtAICO
            // 
            this.txtAICO.Location = new System.Drawing.Point(193, 47);
            this.txtAICO.Name = "txtAICO";
            this.txtAICO.Size = new System.Drawing.Size(99, 23);
            this.txtAICO.TabIndex = 82;
            // 
            // tbAlarm
            // 
            this.tbAlarm.Controls.Add(this.label8);
            this.tbAlarm.Controls.Add(this.label9);
            this.tbAlarm.Controls.Add(this.cboModeDewF);
            this.tbAlarm.Controls.Add(this.txtHLimitDewF);
            this.tbAlarm.Controls.Add(this.txtLLimitDewF);
            this.tbAlarm.Controls.Add(this.txtLLimitTempF);
            this.tbAlarm.Controls.Add(this.cboModeTempF);
            this.tbAlarm.Controls.Add(this.txtHLimitTempF);
            this.tbAlarm.Controls.Add(this.lbCO2ppm);
            this.tbAlarm.Controls.Add(this.label13);
            this.tbAlarm.Controls.Add(this.label14);
            this.tbAlarm.Controls.Add(this.label15);
            this.tbAlarm.Controls.Add(this.lbCOppm);
            this.tbAlarm.Controls.Add(this.txtLLimitHumid);
            this.tbAlarm.Controls.Add(this.cboModeDewC);
            this.tbAlarm.Controls.Add(this.txtHLimitDewC);
            this.tbAlarm.Controls.Add(this.txtLLimitDewC);
            this.tbAlarm.Controls.Add(this.cboModeCO2);
            this.tbAlarm.Controls.Add(this.txtHLimitCO2);
            this.tbAlarm.Controls.Add(this.txtLLimitTempC);
            this.tbAlarm.Controls.Add(this.cboModeHumid);
            this.tbAlarm.Controls.Add(this.txtHLimitHumid);
            this.tbAlarm.Controls.Add(this.cboModeTempC);
            this.tbAlarm.Controls.Add(this.txtHLimitTempC);
            this.tbAlarm.Controls.Add(this.cboModeCO);
            this.tbAlarm.Controls.Add(this.txtHLimitCO);
            this.tbAlarm.Controls.Add(this.btnSetAlarm);
            this.tbAlarm.Controls.Add(this.lbLowLimit);
            this.tbAlarm.Controls.Add(this.lbAlarmMode);
            this.tbAlarm.Controls.Add(this.lbHighLimit);
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(830, 382);
            this.tbAlarm.Text = "Alarm";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 248);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(173, 19);
            this.label8.Text = "Dew Point Temperature (F)";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 176);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(158, 19);
            this.label9.Text = "Temperature (F)";
            // 
            // cboModeDewF
            // 
            this.cboModeDewF.Items.Add("Disable");
            this.cboModeDewF.Items.Add("Momentary");
            this.cboModeDewF.Items.Add("Latch");
            this.cboModeDewF.Location = new System.Drawing.Point(191, 244);
            this.cboModeDewF.Name = "cboModeDewF";
            this.cboModeDewF.Size = new System.Drawing.Size(91, 23);
            this.cboModeDewF.TabIndex = 157;
            // 
            // txtHLimitDewF
            // 
            this.txtHLimitDewF.Location = new System.Drawing.Point(374, 244);
            this.txtHLimitDewF.Name = "txtHLimitDewF";
            this.txtHLimitDewF.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitDewF.TabIndex = 156;
            // 
            // txtLLimitDewF
            // 
            this.txtLLimitDewF.Location = new System.Drawing.Point(286, 244);
            this.txtLLimitDewF.Name = "txtLLimitDewF";
            this.txtLLimitDewF.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitDewF.TabIndex = 155;
            // 
            // txtLLimitTempF
            // 
            this.txtLLimitTempF.Location = new System.Drawing.Point(284, 172);
            this.txtLLimitTempF.Name = "txtLLimitTempF";
            this.txtLLimitTempF.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitTempF.TabIndex = 154;
            // 
            // cboModeTempF
            // 
            this.cboModeTempF.Items.Add("Disable");
            this.cboModeTempF.Items.Add("Momentary");
            this.cboModeTempF.Items.Add("Latch");
            this.cboModeTempF.Location = new System.Drawing.Point(189, 172);
            this.cboModeTempF.Name = "cboModeTempF";
            this.cboModeTempF.Size = new System.Drawing.Size(91, 23);
            this.cboModeTempF.TabIndex = 153;
            // 
            // txtHLimitTempF
            // 
            this.txtHLimitTempF.Location = new System.Drawing.Point(372, 171);
            this.txtHLimitTempF.Name = "txtHLimitTempF";
            this.txtHLimitTempF.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitTempF.TabIndex = 152;
            // 
            // lbCO2ppm
            // 
            this.lbCO2ppm.Location = new System.Drawing.Point(12, 61);
            this.lbCO2ppm.Name = "lbCO2ppm";
            this.lbCO2ppm.Size = new System.Drawing.Size(94, 19);
            this.lbCO2ppm.Text = "CO2 (ppm)";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 100);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 19);
            this.label13.Text = "Humidity (%)";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(12, 219);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(173, 19);
            this.label14.Text = "Dew Point Temperature (C)";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 147);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(158, 19);
            this.label15.Text = "Temperature (C)";
            // 
            // lbCOppm
            // 
            this.lbCOppm.Location = new System.Drawing.Point(12, 28);
            this.lbCOppm.Name = "lbCOppm";
            this.lbCOppm.Size = new System.Drawing.Size(94, 19);
            this.lbCOppm.Text = "CO (ppm)";
            // 
            // txtLLimitHumid
            // 
            this.txtLLimitHumid.Location = new System.Drawing.Point(284, 100);
            this.txtLLimitHumid.Name = "txtLLimitHumid";
            this.txtLLimitHumid.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitHumid.TabIndex = 146;
            // 
            // cboModeDewC
            // 
            this.cboModeDewC.Items.Add("Disable");
            this.cboModeDewC.Items.Add("Momentary");
            this.cboModeDewC.Items.Add("Latch");
            this.cboModeDewC.Location = new System.Drawing.Point(191, 215);
            this.cboModeDewC.Name = "cboModeDewC";
            this.cboModeDewC.Size = new System.Drawing.Size(91, 23);
            this.cboModeDewC.TabIndex = 144;
            // 
            // txtHLimitDewC
            // 
            this.txtHLimitDewC.Location = new System.Drawing.Point(374, 213);
            this.txtHLimitDewC.Name = "txtHLimitDewC";
            this.txtHLimitDewC.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitDewC.TabIndex = 143;
            // 
            // txtLLimitDewC
            // 
            this.txtLLimitDewC.Location = new System.Drawing.Point(286, 213);
            this.txtLLimitDewC.Name = "txtLLimitDewC";
            this.txtLLimitDewC.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitDewC.TabIndex = 142;
            // 
            // cboModeCO2
            // 
            this.cboModeCO2.Items.Add("Disable");
            this.cboModeCO2.Items.Add("Momentary");
            this.cboModeCO2.Items.Add("Latch");
            this.cboModeCO2.Location = new System.Drawing.Point(189, 57);
            this.cboModeCO2.Name = "cboModeCO2";
            this.cboModeCO2.Size = new System.Drawing.Size(91, 23);
            this.cboModeCO2.TabIndex = 140;
            // 
            // txtHLimitCO2
            // 
            this.txtHLimitCO2.Location = new System.Drawing.Point(372, 56);
            this.txtHLimitCO2.Name = "txtHLimitCO2";
            this.txtHLimitCO2.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitCO2.TabIndex = 139;
            // 
            // txtLLimitTempC
            // 
            this.txtLLimitTempC.Location = new System.Drawing.Point(284, 143);
            this.txtLLimitTempC.Name = "txtLLimitTempC";
            this.txtLLimitTempC.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitTempC.TabIndex = 138;
            // 
            // cboModeHumid
            // 
            this.cboModeHumid.Items.Add("Disable");
            this.cboModeHumid.Items.Add("Momentary");
            this.cboModeHumid.Items.Add("Latch");
            this.cboModeHumid.Location = new System.Drawing.Point(189, 99);
            this.cboModeHumid.Name = "cboModeHumid";
            this.cboModeHumid.Size = new System.Drawing.Size(91, 23);
            this.cboModeHumid.TabIndex = 136;
            // 
            // txtHLimitHumid
            // 
            this.txtHLimitHumid.Location = new System.Drawing.Point(372, 99);
            this.txtHLimitHumid.Name = "txtHLimitHumid";
            this.txtHLimitHumid.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitHumid.TabIndex = 135;
            // 
            // cboModeTempC
            // 
            this.cboModeTempC.Items.Add("Disable");
            this.cboModeTempC.Items.Add("Momentary");
            this.cboModeTempC.Items.Add("Latch");
            this.cboModeTempC.Location = new System.Drawing.Point(189, 143);
            this.cboModeTempC.Name = "cboModeTempC";
            this.cboModeTempC.Size = new System.Drawing.Size(91, 23);
            this.cboModeTempC.TabIndex = 132;
            // 
            // txtHLimitTempC
            // 
            this.txtHLimitTempC.Location = new System.Drawing.Point(372, 142);
            this.txtHLimitTempC.Name = "txtHLimitTempC";
            this.txtHLimitTempC.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitTempC.TabIndex = 131;
            // 
            // cboModeCO
            // 
            this.cboModeCO.Items.Add("Disable");
            this.cboModeCO.Items.Add("Momentary");
            this.cboModeCO.Items.Add("Latch");
            this.cboModeCO.Location = new System.Drawing.Point(189, 28);
            this.cboModeCO.Name = "cboModeCO";
            this.cboModeCO.Size = new System.Drawing.Size(91, 23);
            this.cboModeCO.TabIndex = 128;
            // 
            // txtHLimitCO
            // 
            this.txtHLimitCO.Location = new System.Drawing.Point(372, 28);
            this.txtHLimitCO.Name = "txtHLimitCO";
            this.txtHLimitCO.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitCO.TabIndex = 127;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(286, 284);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(175, 28);
            this.btnSetAlarm.TabIndex = 126;
            this.btnSetAlarm.Text = "Set Alarm Configurations";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // lbLowLimit
            // 
            this.lbLowLimit.Location = new System.Drawing.Point(286, 5);
            this.lbLowLimit.Name = "lbLowLimit";
            this.lbLowLimit.Size = new System.Drawing.Size(77, 20);
            this.lbLowLimit.Text = "Low Limit";
            this.lbLowLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(189, 5);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(83, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHighLimit
            // 
            this.lbHighLimit.Location = new System.Drawing.Point(372, 5);
            this.lbHighLimit.Name = "lbHighLimit";
            this.lbHighLimit.Size = new System.Drawing.Size(77, 20);
            this.lbHighLimit.Text = "High Limit";
            this.lbHighLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(830, 382);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbBlueTooth
            // 
            this.tbBlueTooth.Location = new System.Drawing.Point(4, 25);
            this.tbBlueTooth.Name = "tbBlueTooth";
            this.tbBlueTooth.Size = new System.Drawing.Size(830, 382);
            this.tbBlueTooth.Text = "Blue Tooth ";
            // 
            // tbLogger
            // 
            this.tbLogger.Location = new System.Drawing.Point(4, 25);
            this.tbLogger.Name = "tbLogger";
            this.tbLogger.Size = new System.Drawing.Size(830, 382);
            this.tbLogger.Text = "Data Logger";
            // 
            // tbSystem
            // 
            this.tbSystem.Controls.Add(this.btnEdit);
            this.tbSystem.Controls.Add(this.panelSys);
            this.tbSystem.Location = new System.Drawing.Point(4, 25);
            this.tbSystem.Name = "tbSystem";
            this.tbSystem.Size = new System.Drawing.Size(830, 382);
            this.tbSystem.Text = "System";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(683, 294);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(89, 42);
            this.btnEdit.TabIndex = 174;
            this.btnEdit.Text = "Apply";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // panelSys
            // 
            this.panelSys.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelSys.Controls.Add(this.lbSec);
            this.panelSys.Controls.Add(this.txtBuzzer);
            this.panelSys.Controls.Add(this.lbAlmBuzzer);
            this.panelSys.Controls.Add(this.trkBuzzer);
            this.panelSys.Controls.Add(this.lbLCD);
            this.panelSys.Controls.Add(this.ckBaseLine);
            this.panelSys.Controls.Add(this.lbBackLigh);
            this.panelSys.Controls.Add(this.txtBackLight);
            this.panelSys.Controls.Add(this.trkBackLight);
            this.panelSys.Location = new System.Drawing.Point(14, 22);
            this.panelSys.Name = "panelSys";
            this.panelSys.Size = new System.Drawing.Size(647, 278);
            // 
            // lbSec
            // 
            this.lbSec.Location = new System.Drawing.Point(241, 147);
            this.lbSec.Name = "lbSec";
            this.lbSec.Size = new System.Drawing.Size(79, 19);
            this.lbSec.Text = "0~250 Sec";
            // 
            // txtBuzzer
            // 
            this.txtBuzzer.Location = new System.Drawing.Point(150, 143);
            this.txtBuzzer.Name = "txtBuzzer";
            this.txtBuzzer.Size = new System.Drawing.Size(75, 23);
            this.txtBuzzer.TabIndex = 184;
            this.txtBuzzer.TextChanged += new System.EventHandler(this.txtBuzzer_TextChanged);
            // 
            // lbAlmBuzzer
            // 
            this.lbAlmBuzzer.Location = new System.Drawing.Point(30, 144);
            this.lbAlmBuzzer.Name = "lbAlmBuzzer";
            this.lbAlmBuzzer.Size = new System.Drawing.Size(94, 19);
            this.lbAlmBuzzer.Text = "Alarm Buzzer";
            // 
            // trkBuzzer
            // 
            this.trkBuzzer.Location = new System.Drawing.Point(17, 166);
            this.trkBuzzer.Maximum = 251;
            this.trkBuzzer.Name = "trkBuzzer";
            this.trkBuzzer.Size = new System.Drawing.Size(591, 35);
            this.trkBuzzer.TabIndex = 183;
            this.trkBuzzer.ValueChanged += new System.EventHandler(this.trkBuzzer_ValueChanged_1);
            // 
            // lbLCD
            // 
            this.lbLCD.Location = new System.Drawing.Point(25, 65);
            this.lbLCD.Name = "lbLCD";
            this.lbLCD.Size = new System.Drawing.Size(110, 19);
            this.lbLCD.Text = "LCD Back Light";
            // 
            // ckBaseLine
            // 
            this.ckBaseLine.Location = new System.Drawing.Point(17, 6);
            this.ckBaseLine.Name = "ckBaseLine";
            this.ckBaseLine.Size = new System.Drawing.Size(357, 21);
            this.ckBaseLine.TabIndex = 124;
            this.ckBaseLine.Text = "Automatic baseline correction for CO2 measurement";
            // 
            // lbBackLigh
            // 
            this.lbBackLigh.Location = new System.Drawing.Point(254, 70);
            this.lbBackLigh.Name = "lbBackLigh";
            this.lbBackLigh.Size = new System.Drawing.Size(51, 19);
            this.lbBackLigh.Text = "0~255";
            // 
            // txtBackLight
            // 
            this.txtBackLight.Location = new System.Drawing.Point(162, 66);
            this.txtBackLight.Name = "txtBackLight";
            this.txtBackLight.Size = new System.Drawing.Size(75, 23);
            this.txtBackLight.TabIndex = 123;
            this.txtBackLight.Text = "255";
            this.txtBackLight.TextChanged += new System.EventHandler(this.txtBackLight_TextChanged);
            // 
            // trkBackLight
            // 
            this.trkBackLight.Location = new System.Drawing.Point(17, 88);
            this.trkBackLight.Maximum = 255;
            this.trkBackLight.Name = "trkBackLight";
            this.trkBackLight.Size = new System.Drawing.Size(591, 48);
            this.trkBackLight.TabIndex = 122;
            this.trkBackLight.ValueChanged += new System.EventHandler(this.trkBackLight_ValueChanged);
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
            this.tbEvent.Size = new System.Drawing.Size(830, 382);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(449, 345);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(138, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(231, 344);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(172, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 345);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(204, 25);
            this.btnSaveEvent.TabIndex = 113;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(824, 322);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(603, 344);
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
            this.tbSummary.Controls.Add(this.label1);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(830, 382);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(105, 352);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(237, 27);
            this.btnCmdConfig.TabIndex = 146;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(399, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 22);
            this.label5.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(8, 352);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 144;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(266, 22);
            this.label1.Text = "Configurations loaded from module";
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(395, 27);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(432, 322);
            this.lstFile.TabIndex = 143;
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 27);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(386, 322);
            this.lstIO.TabIndex = 142;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(830, 382);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(803, 322);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(3, 420);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 28);
            this.btnExit.TabIndex = 133;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 454);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(844, 24);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDL302
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(844, 478);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDL302";
            this.Text = "frmDL302";
            this.Load += new System.EventHandler(this.frmDL302_Load);
            this.Activated += new System.EventHandler(this.frmDL302_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDL302_Closing);
            this.tbDO.ResumeLayout(false);
            this.panelDO.ResumeLayout(false);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbAI.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tbAlarm.ResumeLayout(false);
            this.tbSystem.ResumeLayout(false);
            this.panelSys.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
