/*
 * Shows live humidity, Celsius and Fahrenheit temperature and, from firmware 304, dew point
 * readings of the connected module. It also steps the module's temperature and humidity offsets,
 * hosts a ConfigCtrl for writing settings, and compares module and file configuration. The
 * constructor stores the shared CIO and runs ConfigID after InitializeComponent. Load then lays
 * out the buttons, collects and translates the UI texts, and calls UIRefresh, RunMonitor and
 * UpdateSummarize. RunMonitor reads channels only while runFlag, set on first activation, is true.
 * Closing clears runFlag and finishes shutdown once gIO.updateFinished is true, handing off to
 * timer1 otherwise; the offset and write handlers hold Var.waitFlag while they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// Works on one CIO shared with other code: it reads module data from it and writes flags such
	/// as isOffline, updateFinished, quit, hasFinishFirstUpdate and LangSaved onto it, so this
	/// form's state is visible through that object.
	/// </summary>
	public class frmDL10 : System.Windows.Forms.Form
	{
		#region "Windows Form Designer generated code "

		/// <summary>
		/// Order matters here: gIO must be set before ConfigID, which reads gIO.module for the ID
		/// and firmware. ConfigID also needs the designer controls, so it runs after
		/// InitializeComponent. If ConfigID throws, the error is raised through EventCenter and the
		/// form is still constructed, possibly without its ConfigCtrl on the configuration tab.
		/// </summary>
		public frmDL10(CIO io, bool ifOffline)
			: base()
		{

			Assembly asm = Assembly.GetExecutingAssembly();
			AssemblyName aName = asm.GetName();

			assemName = aName.Name;
			assemVer = aName.Version.ToString();

			canShutdown = false;

			gIO = io;
			// isOffline is written onto the shared CIO as well as into OfflineFlag, because
			// UpdateSummarize and the title logic in Load read it from gIO.
			gIO.isOffline = ifOffline;

			// The handler is removed again only in the shutdown block shared by timer1_Tick and
			// frmDL10_Closing, which runs only once gIO.updateFinished is true.
			EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

			InitializeComponent();
			try
			{
				OfflineFlag = ifOffline;

				ConfigID();

			}
			catch (Exception exc)
			{
				// EventCenter.Raise takes the exception message first and a caption second; each
				// catch in this form uses that order.
				EventCenter.Raise(exc.Message, "Init UI failed ");
			}
		}

		private void OnProtocolChanged(int protocol)
		{
			if (gIO.isRemote)
			{
			}
		}

		/// <summary>
		/// Sets the channel map and which offset and dew point controls are shown by firmware
		/// level, then builds the configuration control; must run after InitializeComponent because
		/// it touches designer controls.
		/// </summary>
		private void ConfigID()
		{
			// For any other ID, the channel fields keep their initial values and none of the
			// hidden offset or dew point controls is shown.
			if (ID == "DL10")
			{
				// Channel map used by ReadAI: humidity on 0, Celsius on 1, Fahrenheit on 2. ChDewC
				// and ChDewF are not assigned here and keep 3 and 4.
				ChHumid = 0;
				ChTempC = 1;
				ChTempF = 2;
				// Humidity offset controls are hidden in the designer and shown only for DL10
				// firmware 288 or later; UIRefresh reads the humidity offset under the same
				// threshold.
				if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 288)
				{
					btnHumidityDown.Visible = true;
					btnHumidityUp.Visible = true;
					txtHumidityOffset.Visible = true;
				}
				// This threshold is checked independently of the 288 one, so firmware 304 or later
				// shows both the humidity offset and the dew point controls.
				if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 304)
				{
					lbDew.Visible = true;
					lbDewF.Visible = true;
					txtAIDewC.Visible = true;
					txtAIDewF.Visible = true;
					picDT.Visible = true;
					picDTF.Visible = true;
				}
			}
			supportModuleTypeCode = false;
			// supportModuleTypeCode is forced false just before it is passed, so the field's
			// initial true value has no effect here.
			ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
			// ConfigCtrl joins the designer's btnSetting on the configuration tab; Load later
			// moves btnSetting off this tab in remote mode.
			tbConfiguration.Controls.Add(ioConfig);
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. Controls added in code, such as
			// ioConfig and iniCtrl, sit in Controls collections and are disposed by base.Dispose
			// along with the other child controls.
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDL10));
			this.btnExit = new System.Windows.Forms.Button();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.btnShowCmd = new System.Windows.Forms.Button();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.txtAIHumid = new System.Windows.Forms.TextBox();
			this.btnTemperatureUp = new System.Windows.Forms.Button();
			this.btnTemperatureDown = new System.Windows.Forms.Button();
			this.txtTemperatureOffset = new System.Windows.Forms.TextBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.txtAITempF = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtAIDewF = new System.Windows.Forms.TextBox();
			this.lbDewF = new System.Windows.Forms.Label();
			this.picTF = new System.Windows.Forms.PictureBox();
			this.picT = new System.Windows.Forms.PictureBox();
			this.txtAITempC = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.picDTF = new System.Windows.Forms.PictureBox();
			this.picDT = new System.Windows.Forms.PictureBox();
			this.txtAIDewC = new System.Windows.Forms.TextBox();
			this.lbDew = new System.Windows.Forms.Label();
			this.txtHumidityOffset = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdo1 = new System.Windows.Forms.RadioButton();
			this.rdo1th = new System.Windows.Forms.RadioButton();
			this.lbDegree = new System.Windows.Forms.Label();
			this.btnHumidityDown = new System.Windows.Forms.Button();
			this.btnHumidityUp = new System.Windows.Forms.Button();
			this.lbHumidity = new System.Windows.Forms.Label();
			this.tbSummary = new System.Windows.Forms.TabPage();
			this.btnCmdConfig = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lstFile = new System.Windows.Forms.ListBox();
			this.lstIO = new System.Windows.Forms.ListBox();
			this.timer1 = new System.Windows.Forms.Timer();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.tabAI.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbAI.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tbSummary.SuspendLayout();
			this.SuspendLayout();
			this.btnExit.Location = new System.Drawing.Point(7, 301);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(126, 28);
			this.btnExit.TabIndex = 136;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			this.tbEvent.Controls.Add(this.btnShowCmd);
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(630, 263);
			this.tbEvent.Text = "Commands Log";
			this.btnShowCmd.Location = new System.Drawing.Point(357, 235);
			this.btnShowCmd.Name = "btnShowCmd";
			this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
			this.btnShowCmd.TabIndex = 128;
			this.btnShowCmd.Text = "Export Commands";
			this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
			this.ckLogOption.Location = new System.Drawing.Point(185, 235);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 25);
			this.ckLogOption.TabIndex = 114;
			this.ckLogOption.Text = "Log All Commands";
			this.btnSaveEvent.Location = new System.Drawing.Point(0, 237);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
			this.btnSaveEvent.TabIndex = 113;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(625, 226);
			this.lstEvent.TabIndex = 109;
			this.btnClear.Location = new System.Drawing.Point(508, 235);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 25);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.lstAbout.Location = new System.Drawing.Point(11, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(616, 226);
			this.lstAbout.TabIndex = 0;
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(630, 263);
			this.tbAbout.Text = "About";
			this.txtAIHumid.Location = new System.Drawing.Point(185, 62);
			this.txtAIHumid.Name = "txtAIHumid";
			this.txtAIHumid.Size = new System.Drawing.Size(99, 23);
			this.txtAIHumid.TabIndex = 7;
			this.btnTemperatureUp.Location = new System.Drawing.Point(346, 104);
			this.btnTemperatureUp.Name = "btnTemperatureUp";
			this.btnTemperatureUp.Size = new System.Drawing.Size(21, 23);
			this.btnTemperatureUp.TabIndex = 13;
			this.btnTemperatureUp.Text = "+";
			this.btnTemperatureUp.Click += new System.EventHandler(this.btnTemperatureUp_Click);
			this.btnTemperatureDown.Location = new System.Drawing.Point(367, 104);
			this.btnTemperatureDown.Name = "btnTemperatureDown";
			this.btnTemperatureDown.Size = new System.Drawing.Size(21, 23);
			this.btnTemperatureDown.TabIndex = 14;
			this.btnTemperatureDown.Text = "-";
			this.btnTemperatureDown.Click += new System.EventHandler(this.btnTemperatureDown_Click);
			this.txtTemperatureOffset.Location = new System.Drawing.Point(388, 104);
			this.txtTemperatureOffset.Name = "txtTemperatureOffset";
			this.txtTemperatureOffset.Size = new System.Drawing.Size(59, 23);
			this.txtTemperatureOffset.TabIndex = 15;
			this.statusBar.Location = new System.Drawing.Point(0, 339);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(644, 24);
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbSummary);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(3, 3);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(638, 292);
			this.tabAI.TabIndex = 135;
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(630, 263);
			this.tbConfiguration.Text = "Configuration";
			this.btnSetting.Location = new System.Drawing.Point(381, 216);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(224, 28);
			this.btnSetting.TabIndex = 112;
			this.btnSetting.Text = "Set Module Configurations";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			this.tbAI.Controls.Add(this.txtAITempF);
			this.tbAI.Controls.Add(this.label5);
			this.tbAI.Controls.Add(this.txtAIDewF);
			this.tbAI.Controls.Add(this.lbDewF);
			this.tbAI.Controls.Add(this.picTF);
			this.tbAI.Controls.Add(this.picT);
			this.tbAI.Controls.Add(this.txtAITempC);
			this.tbAI.Controls.Add(this.label7);
			this.tbAI.Controls.Add(this.picDTF);
			this.tbAI.Controls.Add(this.picDT);
			this.tbAI.Controls.Add(this.txtAIDewC);
			this.tbAI.Controls.Add(this.lbDew);
			this.tbAI.Controls.Add(this.txtHumidityOffset);
			this.tbAI.Controls.Add(this.panel1);
			this.tbAI.Controls.Add(this.lbDegree);
			this.tbAI.Controls.Add(this.btnHumidityDown);
			this.tbAI.Controls.Add(this.btnHumidityUp);
			this.tbAI.Controls.Add(this.txtAIHumid);
			this.tbAI.Controls.Add(this.lbHumidity);
			this.tbAI.Controls.Add(this.btnTemperatureUp);
			this.tbAI.Controls.Add(this.btnTemperatureDown);
			this.tbAI.Controls.Add(this.txtTemperatureOffset);
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(630, 263);
			this.tbAI.Text = "AI";
			this.txtAITempF.Location = new System.Drawing.Point(185, 134);
			this.txtAITempF.Name = "txtAITempF";
			this.txtAITempF.Size = new System.Drawing.Size(99, 23);
			this.txtAITempF.TabIndex = 324;
			this.label5.Location = new System.Drawing.Point(3, 134);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 19);
			this.label5.Text = "Temperature (F)";
			this.txtAIDewF.Location = new System.Drawing.Point(185, 206);
			this.txtAIDewF.Name = "txtAIDewF";
			this.txtAIDewF.Size = new System.Drawing.Size(99, 23);
			this.txtAIDewF.TabIndex = 323;
			this.txtAIDewF.Visible = false;
			this.lbDewF.Location = new System.Drawing.Point(3, 210);
			this.lbDewF.Name = "lbDewF";
			this.lbDewF.Size = new System.Drawing.Size(172, 19);
			this.lbDewF.Text = "Dew Point Temperature (F)";
			this.lbDewF.Visible = false;
			this.picTF.Image = ((System.Drawing.Image)(resources.GetObject("picTF.Image")));
			this.picTF.Location = new System.Drawing.Point(285, 134);
			this.picTF.Name = "picTF";
			this.picTF.Size = new System.Drawing.Size(23, 23);
			this.picTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picT.Image = ((System.Drawing.Image)(resources.GetObject("picT.Image")));
			this.picT.Location = new System.Drawing.Point(285, 104);
			this.picT.Name = "picT";
			this.picT.Size = new System.Drawing.Size(23, 23);
			this.picT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.txtAITempC.Location = new System.Drawing.Point(185, 104);
			this.txtAITempC.Name = "txtAITempC";
			this.txtAITempC.Size = new System.Drawing.Size(99, 23);
			this.txtAITempC.TabIndex = 322;
			this.label7.Location = new System.Drawing.Point(3, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(123, 19);
			this.label7.Text = "Temperature (C)";
			this.picDTF.Image = ((System.Drawing.Image)(resources.GetObject("picDTF.Image")));
			this.picDTF.Location = new System.Drawing.Point(285, 206);
			this.picDTF.Name = "picDTF";
			this.picDTF.Size = new System.Drawing.Size(23, 23);
			this.picDTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picDTF.Visible = false;
			this.picDT.Image = ((System.Drawing.Image)(resources.GetObject("picDT.Image")));
			this.picDT.Location = new System.Drawing.Point(285, 176);
			this.picDT.Name = "picDT";
			this.picDT.Size = new System.Drawing.Size(23, 23);
			this.picDT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picDT.Visible = false;
			this.txtAIDewC.Location = new System.Drawing.Point(185, 176);
			this.txtAIDewC.Name = "txtAIDewC";
			this.txtAIDewC.Size = new System.Drawing.Size(99, 23);
			this.txtAIDewC.TabIndex = 321;
			this.txtAIDewC.Visible = false;
			this.lbDew.Location = new System.Drawing.Point(3, 180);
			this.lbDew.Name = "lbDew";
			this.lbDew.Size = new System.Drawing.Size(172, 19);
			this.lbDew.Text = "Dew Point Temperature (C)";
			this.lbDew.Visible = false;
			this.txtHumidityOffset.Location = new System.Drawing.Point(388, 62);
			this.txtHumidityOffset.Name = "txtHumidityOffset";
			this.txtHumidityOffset.Size = new System.Drawing.Size(59, 23);
			this.txtHumidityOffset.TabIndex = 282;
			this.txtHumidityOffset.Visible = false;
			this.panel1.Controls.Add(this.rdo1);
			this.panel1.Controls.Add(this.rdo1th);
			this.panel1.Location = new System.Drawing.Point(339, 29);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(123, 26);
			this.rdo1.Checked = true;
			this.rdo1.Location = new System.Drawing.Point(7, 3);
			this.rdo1.Name = "rdo1";
			this.rdo1.Size = new System.Drawing.Size(44, 19);
			this.rdo1.TabIndex = 7;
			this.rdo1.Text = "1";
			this.rdo1th.Location = new System.Drawing.Point(67, 3);
			this.rdo1th.Name = "rdo1th";
			this.rdo1th.Size = new System.Drawing.Size(53, 19);
			this.rdo1th.TabIndex = 279;
			this.rdo1th.TabStop = false;
			this.rdo1th.Text = "0.1";
			this.lbDegree.Location = new System.Drawing.Point(339, 7);
			this.lbDegree.Name = "lbDegree";
			this.lbDegree.Size = new System.Drawing.Size(108, 19);
			this.lbDegree.Text = "Degree of offset";
			this.btnHumidityDown.Location = new System.Drawing.Point(367, 62);
			this.btnHumidityDown.Name = "btnHumidityDown";
			this.btnHumidityDown.Size = new System.Drawing.Size(21, 23);
			this.btnHumidityDown.TabIndex = 276;
			this.btnHumidityDown.Text = "-";
			this.btnHumidityDown.Visible = false;
			this.btnHumidityDown.Click += new System.EventHandler(this.btnHumidityDown_Click);
			this.btnHumidityUp.Location = new System.Drawing.Point(346, 62);
			this.btnHumidityUp.Name = "btnHumidityUp";
			this.btnHumidityUp.Size = new System.Drawing.Size(21, 23);
			this.btnHumidityUp.TabIndex = 275;
			this.btnHumidityUp.Text = "+";
			this.btnHumidityUp.Visible = false;
			this.btnHumidityUp.Click += new System.EventHandler(this.btnHumidityUp_Click);
			this.lbHumidity.Location = new System.Drawing.Point(3, 70);
			this.lbHumidity.Name = "lbHumidity";
			this.lbHumidity.Size = new System.Drawing.Size(90, 19);
			this.lbHumidity.Text = "Humidity (%)";
			this.tbSummary.Controls.Add(this.btnCmdConfig);
			this.tbSummary.Controls.Add(this.label2);
			this.tbSummary.Controls.Add(this.label3);
			this.tbSummary.Controls.Add(this.label1);
			this.tbSummary.Controls.Add(this.btnRefresh);
			this.tbSummary.Controls.Add(this.label4);
			this.tbSummary.Controls.Add(this.lstFile);
			this.tbSummary.Controls.Add(this.lstIO);
			this.tbSummary.Location = new System.Drawing.Point(4, 25);
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.Size = new System.Drawing.Size(630, 263);
			this.tbSummary.Text = "Summary";
			this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnCmdConfig.Location = new System.Drawing.Point(100, 234);
			this.btnCmdConfig.Name = "btnCmdConfig";
			this.btnCmdConfig.Size = new System.Drawing.Size(197, 27);
			this.btnCmdConfig.TabIndex = 147;
			this.btnCmdConfig.Text = "save to path\\cmd_config\\";
			this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
			this.label2.Location = new System.Drawing.Point(303, 1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(194, 22);
			this.label2.Text = "Configurations loaded from file";
			this.label3.Location = new System.Drawing.Point(3, 1);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(241, 22);
			this.label3.Text = "Configurations loaded from module";
			this.label1.Location = new System.Drawing.Point(315, -14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 14);
			this.label1.Text = "Configurations loaded from file";
			this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnRefresh.Location = new System.Drawing.Point(3, 233);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(91, 28);
			this.btnRefresh.TabIndex = 144;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			this.label4.Location = new System.Drawing.Point(32, -14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(194, 14);
			this.label4.Text = "Configurations loaded from module";
			this.lstFile.Location = new System.Drawing.Point(303, 22);
			this.lstFile.Name = "lstFile";
			this.lstFile.Size = new System.Drawing.Size(325, 210);
			this.lstFile.TabIndex = 143;
			this.lstIO.Location = new System.Drawing.Point(3, 22);
			this.lstIO.Name = "lstIO";
			this.lstIO.Size = new System.Drawing.Size(294, 210);
			this.lstIO.TabIndex = 142;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(644, 363);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.tabAI);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDL10";
			this.Text = "frmDL10";
			this.Load += new System.EventHandler(this.frmDL10_Load);
			this.Activated += new System.EventHandler(this.frmDL10_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDL10_Closing);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.tabAI.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbAI.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tbSummary.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer-created controls; ConfigID, ReadAI, the offset handlers and the summary code
		/// use them by field name, so renaming one here means changing those uses too.
		/// </summary>
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.TextBox txtAIHumid;
		private System.Windows.Forms.Button btnTemperatureUp;
		private System.Windows.Forms.Button btnTemperatureDown;
		private System.Windows.Forms.TextBox txtTemperatureOffset;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.Label lbHumidity;
		private System.Windows.Forms.Button btnShowCmd;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TabPage tbSummary;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstFile;
		private System.Windows.Forms.ListBox lstIO;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnHumidityUp;
		private System.Windows.Forms.TextBox txtHumidityOffset;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdo1;
		private System.Windows.Forms.RadioButton rdo1th;

		private System.Windows.Forms.Label lbDegree;
		private System.Windows.Forms.Button btnHumidityDown;
		private System.Windows.Forms.Button btnCmdConfig;
		private System.Windows.Forms.TextBox txtAITempF;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtAIDewF;
		private System.Windows.Forms.Label lbDewF;
		private System.Windows.Forms.PictureBox picTF;
		private System.Windows.Forms.PictureBox picT;
		private System.Windows.Forms.TextBox txtAITempC;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox picDTF;
		private System.Windows.Forms.PictureBox picDT;
		private System.Windows.Forms.TextBox txtAIDewC;
		private System.Windows.Forms.Label lbDew;
		

		/// <summary>
		/// This is separate from gIO.updateFinished. The form's copy is only set true at shutdown,
		/// while RunMonitor and the closing logic test the CIO's flag.
		/// </summary>
		public bool updateFinished = true;

		/// <summary>
		/// Tick count at the start of the last pass that ran with runFlag set. RunMonitor subtracts
		/// it from GetTicks both for gIO.oneLoopTime and for its return value.
		/// </summary>
		private double startLoopTime = 0;
		/// <summary>
		/// Public flag that turns true only when the shutdown block has run, after gIO.quit is set
		/// and the monitor is stopped.
		/// </summary>
		public bool canShutdown = false;

		private bool timerActivated = false;

		/// <summary>
		/// Filled by ioConfig.GetConfig through ref parameters when UIRefresh runs.
		/// </summary>
		private byte useTT = 0;
		private byte useFF = 0;
		private bool hasWDT = false;

		private bool multiTypeCode = false;
		private Int16 useDataFormat = 0;

		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		/// <summary>
		/// frmActivated guards the one-time work in frmDL10_Activated. activated gates
		/// OnExceptionMessage and OnConfigEvent and is cleared at shutdown, so messages arriving
		/// before first activation or after shutdown are dropped.
		/// </summary>
		private bool frmActivated = false;

		private bool activated = false;
		/// <summary>
		/// runFlag allows RunMonitor to read channels. First activation sets it; Exit, closing, the
		/// shutdown block, grade 2 events and a failed configuration write clear it.
		/// </summary>
		private bool runFlag = false;
		public CIO gIO;
		private ConfigCtrl ioConfig;
		private bool OfflineFlag = false;

		/// <summary>
		/// These flags are passed to the ConfigCtrl constructor in ConfigID: parity on, delay and
		/// Modbus engineer options off.
		/// </summary>
		private bool supportParity = true;
		private bool supportDelay = false;
		private bool supportModbusEngineer = false;
		private bool supportModuleTypeCode = true;

		private iniComment iniCtrl;

		private bool editable = false;

		/// <summary>
		/// Channel numbers passed to AIProtocol.ReadAI. The dew point pair is read only from
		/// firmware 304.
		/// </summary>
		private Int16 ChHumid = 0;
		private Int16 ChTempC = 1;
		private Int16 ChTempF = 2;
		private Int16 ChDewC = 3;
		private Int16 ChDewF = 4;

		//对自定义温度用的的单位
		private bool useDegreeF = false;


		/// <summary>
		/// exceptionSource is shown as the box text and msg as its caption, and only while
		/// activated is true.
		/// </summary>
		public void OnExceptionMessage(string exceptionSource, string msg)
		{
			if ((activated))
			{
				System.Windows.Forms.MessageBox.Show(exceptionSource, msg);
			}
		}

		/// <summary>
		/// Grade selects handling: 0 and 4 update the status bar and log only when logging is on,
		/// skipping range and watchdog messages; 2 shows a message and closes the form; the rest
		/// show a box and log.
		/// </summary>
		public void OnConfigEvent(int grade, string title, string message)
		{
			if ((activated))
			{
				// Grades not listed here, such as 6, or anything negative or above 8, are ignored
				// without a message or log entry.
				switch (grade)
				{
					case 0:
					case 4:
						if (ckLogOption.Checked)
						{
							// Range and watchdog titles are matched by substring and never reach
							// the log list, even with logging on. They still replace the status
							// bar text below.
							if ((title.IndexOf("Analog Input Under Range") >= 0) || (title.IndexOf("Analog Input Exceed Range") >= 0) || (title.IndexOf("Host WDT Timeout") >= 0))
							{
							}
							else
							{
								lstEvent.Items.Add(title + "==>" + message);
							}
						}
						statusBar.Text = title + "==>" + message;
						break;
					case 1:
						System.Windows.Forms.MessageBox.Show(message, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
					case 2://close
						if (ckLogOption.Checked)
							lstEvent.Items.Add(title + "==>" + message);
						// The fixed Var text is the box body and the event message is the caption,
						// the reverse of grade 1, which shows the message as the body.
						System.Windows.Forms.MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
						// runFlag is cleared before Close so that no new read starts while
						// frmDL10_Closing waits for the last one.
						runFlag = false;
						this.Close();
						break;
					case 3:
						lstEvent.Items.Add(title + "==>" + message);
						System.Windows.Forms.MessageBox.Show(Var.msg_CommunicationConfigError, message);
						break;
					case 5://modbus 
						System.Windows.Forms.MessageBox.Show(Var.msg_ModbusConfigInfo, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
					case 7:
						System.Windows.Forms.MessageBox.Show(Var.msg_DetectInitInfo, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
					case 8:
						System.Windows.Forms.MessageBox.Show(Var.msg_DetectHardwareConfig, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
				}
			}
		}

		/// <summary>
		/// One monitor pass: reads all AI channels while gIO.updateFinished is false, records the
		/// loop time, and always sets hasFinishFirstUpdate, even after an exception.
		/// </summary>
		public UInt32 RunMonitor()
		{
			int step = 0;
			try
			{
				if (runFlag)
				{
					startLoopTime = gIO.GetTicks();
					// updateFinished is false only for the duration of a read; the closing logic
					// waits on this flag before shutting down.
					gIO.updateFinished = false;

					step = 0;
					ReadAI();
					// The 5 ms sleep falls inside the measured interval, so oneLoopTime is the
					// channel reads plus that pause.
					System.Threading.Thread.Sleep(5);
					gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
					gIO.updateFinished = true;
				}
				else
				{
					gIO.updateFinished = true;
				}

			}
			catch (Exception e)
			{
				// step is never advanced past 0, so the message always reports step 0.
				statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + e.Message;
			}
			// frmDL10_Closing resets this flag to false, so it reads true only between a finished
			// pass and closing.
			gIO.hasFinishFirstUpdate = true;
			// Returns elapsed ticks since the last loop start; when runFlag is false startLoopTime
			// is not reset, so the result measures from the previous pass.
			return (UInt32)(gIO.GetTicks() - startLoopTime);
		}

		/// <summary>
		/// Writes the module configuration while holding Var.waitFlag; a nonzero result from
		/// UpdateModuleConfig closes the form instead of reloading.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			// waitFlag is raised before the remote check, so the remote path, which only calls
			// iniCtrl.ToRemote, also runs with it set.
			Var.waitFlag = true;
			// iniCtrl exists only when Load ran with gIO.module.ru87K false; in remote mode it is
			// the control placed beside the moved setting button.
			if (gIO.isRemote)
				iniCtrl.ToRemote();
			else if (Var.waitReady())
			{
				try
				{
					byte fromEEPROM = 0;

					short bRet = 0;
					// gIO is passed by ref, so UpdateModuleConfig can replace the form's CIO
					// reference. The int result is narrowed to short before the nonzero test.
					bRet = (short)ioConfig.UpdateModuleConfig(ref gIO, fromEEPROM);

					// A nonzero result releases waitFlag early and stops the monitor before
					// closing. A zero result reloads the configuration instead.
					if (bRet != 0)
					{
						Var.waitFlag = false;
						runFlag = false;
						this.Close();
					}

					else
					{
						LoadConfig(gIO);
					}
				}
				catch (Exception ex)
				{
					EventCenter.Raise(ex.Message, "Show type code error");
				}
			}
			// waitFlag is cleared here as well so it is released whatever path the click took.
			Var.waitFlag = false;
		}

		private void LoadConfig(CIO io)
		{

		}

		/// <summary>
		/// Passes each log entry to gIO.LogProtocol in list order. If one call throws, the loop
		/// stops at that entry, the error is raised, and the entries before it have already been
		/// passed on.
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
			catch (Exception exc)
			{
				EventCenter.Raise(exc.Message, "Exception at SaveEventMessage");
			}

		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		/// <summary>
		/// runFlag is cleared before Close so that frmDL10_Closing finds no new pass starting
		/// during its 100 ms wait.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			this.Close();
		}

		/// <summary>
		/// Converted from the module's raw firmware value by DCONDatabase.ToFirmware on every
		/// access. The window title shows it as four hex digits.
		/// </summary>
		private int Firmware
		{
			get { return DCONDatabase.ToFirmware(gIO.module.Firmware); }
		}
		private string ID
		{
			get { return gIO.module.ID; }
		}
		private Int16 AICh
		{
			get { return gIO.module.aiCh; }
		}
		private Int16 DOCh
		{
			get { return gIO.module.doCh; }
		}

		/// <summary>
		/// Each channel fills its own text box independently. A failing channel shows Error while
		/// the others still update, and values are formatted with Utility.Float2Str using 3 and 2
		/// as its digit arguments.
		/// </summary>
		private void ReadAI()
		{
			Int16 Ret = -1;

			Int16 aiEnable = 0;
			float aiValue = 0;
			Int16 aiStatus = 0;

			aiEnable = 0;

			// One CmdDebug is created per pass and passed by ref to every channel read in it.
			CmdDebug cmdDebug = new CmdDebug("ReadAI");

			// Every channel read passes the same ref aiValue and aiStatus, so a failed read leaves
			// the previous channel's value in aiValue; only Ret decides whether the box shows a
			// number or "Error".
			Ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChHumid, aiEnable, (Int16)14, ref aiValue, ref aiStatus);
			if (Ret == 0)
			{
				// From Modbus RTU upward the value arrives scaled by 100, e.g. a raw 4567 shows as
				// 45.67; lower protocols give the value unscaled.
				if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
					txtAIHumid.Text = Utility.Float2Str(aiValue / 100, 3, 2);
				else
					txtAIHumid.Text = Utility.Float2Str(aiValue, 3, 2);
			}
			else
			{
				txtAIHumid.Text = "Error";
			}
			// Celsius follows the humidity pattern; for example, under Modbus RTU or higher a raw
			// 2345 is divided by 100 and shown as 23.45.
			Ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempC, aiEnable, (Int16)14, ref aiValue, ref aiStatus);
			if (Ret == 0)
			{
				if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
					txtAITempC.Text = Utility.Float2Str(aiValue / 100, 3, 2);
				else
					txtAITempC.Text = Utility.Float2Str(aiValue, 3, 2);
			}
			else
			{
				txtAITempC.Text = "Error";
			}
			// Fahrenheit on ChTempF uses the same scaling rule; below Modbus RTU a value of 74.21
			// is shown as received.
			Ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempF, aiEnable, (Int16)14, ref aiValue, ref aiStatus);
			if (Ret == 0)
			{
				if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
					txtAITempF.Text = Utility.Float2Str(aiValue / 100, 3, 2);
				else
					txtAITempF.Text = Utility.Float2Str(aiValue, 3, 2);
			}
			else
			{
				txtAITempF.Text = "Error";
			}

			// Dew point channels are read only from firmware 304, matching ConfigID, which only
			// makes the dew point controls visible from that version.
			if (DCONDatabase.ToFirmware( gIO.module.Firmware ) >= 304)
			{
				// ChDewC is not reassigned by ConfigID, so this reads channel 3, and the
				// Fahrenheit dew point below reads channel 4.
				Ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewC, aiEnable, (Int16)14, ref aiValue, ref aiStatus);
				if (Ret == 0)
				{
					if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
						txtAIDewC.Text = Utility.Float2Str(aiValue / 100, 3, 2);
					else
						txtAIDewC.Text = Utility.Float2Str(aiValue, 3, 2);
				}
				else
				{
					txtAIDewC.Text = "Error";
				}
				Ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewF, aiEnable, (Int16)14, ref aiValue, ref aiStatus);
				if (Ret == 0)
				{
					if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
						txtAIDewF.Text = Utility.Float2Str(aiValue / 100, 3, 2);
					else
						txtAIDewF.Text = Utility.Float2Str(aiValue, 3, 2);
				}
				else
				{
					txtAIDewF.Text = "Error";
				}
			}

		}

		private void btnTemperatureUp_Click(object sender, System.EventArgs e)
		{
			// waitFlag is raised before waitReady. Every way out, including a text that does not
			// parse, clears it again.
			Var.waitFlag = true;
			if (Var.waitReady())
			{
				double offset;
				// A box that does not parse as a double aborts without writing. The box starts
				// empty and is filled only by a successful GetTemperatureOffset, so a failed first
				// read leaves it empty and unusable until the user types a number.
				if (!double.TryParse(txtTemperatureOffset.Text, out offset))
				{
					Var.waitFlag = false;
					return;
				}
				// Step size comes from the radio pair: 1 when rdo1 is checked, otherwise 0.1; e.g.
				// 2.30 becomes 2.40 with the 0.1 step.
				if (rdo1.Checked)
					offset = offset + 1;
				else
					offset = offset + 0.1;

				Int16 Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, offset);

				// On success the offset is read back from the module, so the box shows the value
				// the module holds, not the value computed here.
				if (Ret == 0)
				{
					GetTemperatureOffset();
				}
			}
			Var.waitFlag = false;
		}

		/// <summary>
		/// On success the box shows Utility.Double2Str(offset, 3, 2). On failure the box keeps its
		/// previous text, which the +/- handlers then step from.
		/// </summary>
		private void GetTemperatureOffset()
		{
			Int16 Ret = 0;
			double offset = 0;
			CmdDebug cmdDebug = new CmdDebug("GetTemperatureOffset");
			Ret = AIProtocol.GetDL30xTemperatureOffset(gIO, ref cmdDebug, ref offset);
			if (Ret == 0)
			{
				txtTemperatureOffset.Text = Utility.Double2Str(offset, 3, 2);
			}
		}

		/// <summary>
		/// Mirror of btnTemperatureUp_Click that subtracts the step; for example, 2.30 with the
		/// step of 1 becomes 1.30. No lower limit is applied before the value is sent.
		/// </summary>
		private void btnTemperatureDown_Click(object sender, System.EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady())
			{
				double offset;
				if (!double.TryParse(txtTemperatureOffset.Text, out offset))
				{
					Var.waitFlag = false;
					return;
				}
				if (rdo1.Checked)
					offset = offset - 1;
				else
					offset = offset - 0.1;

				Int16 Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, offset);

				if (Ret == 0)
				{
					GetTemperatureOffset();
				}
			}
			Var.waitFlag = false;
		}

		/// <summary>
		/// GetConfig runs first and takes gIO by ref, so the offset reads and the summary that
		/// follow work on whatever CIO and lists it leaves behind.
		/// </summary>
		public void UIRefresh()
		{
			ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
			LoadConfig(gIO);
			GetTemperatureOffset();
			if (DCONDatabase.ToFirmware( gIO.module.Firmware ) >= 288)
			{
				GetHumidityOffset();
			}
			UpdateSummarize();
		}

		/// <summary>
		/// Fills the module and file summary lists; in LoadFromFile mode, entries whose module and
		/// file text differ are prefixed with "&gt;&gt; " in both lists.
		/// </summary>
		public void UpdateSummarize()
		{
			int nut = 0;
			// The VERSION lines are added only in the LoadFromFile branch. msgIO is later reused
			// for the Modbus comparison lines.
			string msgIO = "VERSION = " + gIO.module.Firmware;
			string msgFile = "VERSION = " + gIO.module.configFirmware;
			string title;

			// Any operate mode other than LoadFromIO and LoadFromFile leaves both lists as they
			// were.
			if (gIO.operateMode == (int)OperateMode.LoadFromIO)
			{
				// In LoadFromIO mode only lstIO is rebuilt, and lstFile keeps its previous
				// contents.
				lstIO.Items.Clear();
				if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
				{
					if (gIO.offlineTitleList.Count > 0)
					{
						foreach (string titleName in gIO.offlineTitleList)
						{
							// cmdDescList is indexed in step with offlineTitleList, so both lists
							// must have the same order and at least as many descriptions as
							// titles.
							string strDesc = gIO.cmdDescList[nut];
							// Titles with an empty description are left out of the list but still
							// advance nut, keeping the two lists aligned.
							if (strDesc.Length > 0)
							{
								title = string.Format("{0} = {1}", titleName, gIO.cmdDescList[nut]);
								lstIO.Items.Add(title);
							}
							nut++;
						}
					}
				}
				else
				{
					// The Modbus branch lists every title, including those whose description is
					// empty.
					if (gIO.modGETTitleList.Count > 0)
					{
						foreach (string titleName in gIO.modGETTitleList)
						{
							title = string.Format("{0} = {1}", titleName, gIO.cmdDescList[nut]);
							lstIO.Items.Add(title);
							nut++;
						}
					}
				}
			}
			else if (gIO.operateMode == (int)OperateMode.LoadFromFile)
			{
				nut = 0;
				lstFile.Items.Clear();
				lstFile.Items.Add(msgFile);
				
				lstIO.Items.Clear();
				// Offline there is no module side to show, so only the file version line appears
				// at the top.
				if (!gIO.isOffline)
				{
					lstIO.Items.Add(msgIO);
				}

				if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
				{
					int nutOff = 0;
					string titleOff = string.Empty;
					if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
					{
						foreach (string titleName in gIO.tempTitleList)
						{
							// GetCmd reports the matching command index through nut; -1 means the
							// title has no command and the entry is skipped.
							nut = -1;
							string cmd = gIO.GetCmd(titleName, ref nut);
							if (nut != -1)
							{
								// tempDescList is indexed by position in tempTitleList (nutOff),
								// while the module value uses the index found by GetCmd.
								if (gIO.tempDescList[nutOff] != "")
								{
									titleOff = string.Format("{0} = {1}", titleName, gIO.tempDescList[nutOff]);
									if (gIO.isOffline)
									{
										lstFile.Items.Add(titleOff);
									}
									else
									{
										// Lines are compared whole. For example, module text "X =
										// 1" against file text "X = 2" differ, so both lists get
										// the ">> " entry, while identical lines are added plain
										// in both.
										if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
										{
											title = string.Format("{0} = {1}", titleName, gIO.cmdDescList[nut]);
											if (title != titleOff)
											{
												lstIO.Items.Add(">> " + title);
												lstFile.Items.Add(">> " + titleOff);
											}
											else
											{
												lstIO.Items.Add(title);
												lstFile.Items.Add(titleOff);
											}
										}

									}

								}
							}
							nutOff++;
						}
					}
					// Offline, the Refresh button is disabled and the summary keeps what this call
					// produced.
					if (gIO.isOffline)
						btnRefresh.Enabled = false;
				}
				else
				{
					if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
					{
						// This branch walks modGETTitleList but indexes tempDescList and
						// cmdDescList by the same counter, so those lists must be at least as long
						// as modGETTitleList.
						foreach (string titleName in gIO.modGETTitleList)
						{
							title = string.Format("{0} = {1}", titleName, gIO.tempDescList[nut]);
							// Offline, every Modbus title goes into lstFile, including titles
							// whose file description is empty.
							if (gIO.isOffline)
							{
								lstFile.Items.Add(title);
							}
							else
							{
								if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
								{
									msgIO = string.Format("{0} = {1}", titleName, gIO.cmdDescList[nut]);
									if (msgIO != title)
									{
										lstIO.Items.Add(">> " + msgIO);
										lstFile.Items.Add(">> " + title);
									}
									else
									{
										lstIO.Items.Add(msgIO);
										lstFile.Items.Add(title);
									}
								}

							}
							nut++;
						}
					}
					if (gIO.isOffline)
						btnRefresh.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Rewrites the offline command file only for protocols below Modbus RTU; the file name is
		/// derived from the I/O parameters.
		/// </summary>
		public void SaveOffCmd()
		{
			if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
			{
				//暫存路徑
				string fPath = Document.searchResultPath;
				//文件名為IO配置參數
				string fileName = Utility.ToIOParameter(gIO) + ".ini";
				//重寫文件
				Log log = new Log(fPath, fileName);
				//打開ini文件
				log.OpenOverwrite("[SYSTEM]");
				// Lines are collected first and written in one Overwrite call after the [SYSTEM]
				// header written by OpenOverwrite. The order is [COMMENTS], the
				// OffLineIO.INIComment lines, TOTAL, then one title=command line per offline
				// command.
				List<string> tempC = new List<string>();
				tempC.Add("[COMMENTS]");
				foreach (string comment in OffLineIO.INIComment)
					tempC.Add(comment);

				// TOTAL is written in hexadecimal, e.g. 26 commands gives TOTAL=1A.
				tempC.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));

				int nut = 0;
				foreach (string cmd in gIO.offlineCmdList)
				{
					// offlineTitleList is indexed in step with offlineCmdList, so both must have
					// the same order and count.
					tempC.Add(string.Format("{0}={1}", gIO.offlineTitleList[nut], cmd));
					nut++;
				}
				log.Overwrite(tempC);
			}
		}

		#endregion

		public void OnUpdateMessage(string msg)
		{
			this.statusBar.Text = msg;
		}

		/// <summary>
		/// Order matters: layout first, then collect the English texts with GetUIText, save them
		/// once, then apply translations, then read the module and fill the summary.
		/// </summary>
		private void frmDL10_Load(object sender, System.EventArgs e)
		{
			//使配置栏中的设置按钮放在右下角，防止在使用外置修改语言后，出现自适应大小的情况

			if (gIO.module.ru87K == false)
			{
				// Reached only when module.ru87K is false. For ru87K modules the else branch only
				// places btnSetting, so iniCtrl stays null for them.
				if (gIO.isRemote)
				{
					//修改remote的设置按钮
					tbConfiguration.Controls.Remove(btnSetting);
					this.Controls.Add(btnSetting);
					// In remote mode the setting button moves from the configuration tab onto the
					// form beside Exit, and the ini comment control is placed right of it.
					btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
					btnSetting.Text = "Write Configurations to I/O Module";

					iniCtrl = new iniComment(gIO);
					this.Controls.Add(iniCtrl);
					iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
					iniCtrl.Height = btnSetting.Height + 10;//添加一点以下线映照到窗口里面
				}
				else
				{

					// The button stays on the tab, 30 px in from the page's right and bottom
					// edges; with the designer sizes its left edge is 630 - 224 - 30 = 376.
					btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);

					iniCtrl = new iniComment(gIO);
					this.Controls.Add(iniCtrl);
					iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
					iniCtrl.btnSaveAs.Height = btnExit.Height;
					iniCtrl.Visible = false;//隐藏配置ini文件用的按钮。
				}
				// AdjustUI receives btnSetting in both branches, after the button's final position
				// is set.
				iniCtrl.AdjustUI(btnSetting);

			}
			else
			{
				btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
			}

			// The window height follows the Exit button; with the designer values it is 301 + 28 +
			// 24 (status bar) + 35 = 388.
			btnSetting.Height = btnExit.Height;
			this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
			// The width uses the page's left offset inside the tab control; with the designer
			// values it is 4 + 630 + 15 = 649.
			this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

			GetUIText();
			// LangSaved ensures the English name and text list is saved only once per I/O object,
			// not on each form load.
			if (gIO.LangSaved == false)
			{
				gIO.LangSaved = true;
				Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
			}
			LoadUIText();

			UIRefresh();

			// Remote shows the firmware plus an offline tag, local offline shows only the ID, and
			// otherwise the ID and firmware are shown; for example, a firmware value of 304
			// formats as 0130.
			if (gIO.isRemote)
				this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
			else if (gIO.isOffline && (!gIO.isRemote))
				this.Text = ID + " [Offline Configuration]";
			else
				this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";

			// Load runs before the first Activated event, so runFlag is still false here. This
			// pass reads no channels and only sets the update flags.
			RunMonitor();

			// UIRefresh already called UpdateSummarize once, so the summary is built a second time
			// here.
			UpdateSummarize();
		}

		#region "for_language"

		/// <summary>
		/// Fonts are reset to Tahoma at their current size and style; texts are translated by exact
		/// match of the trimmed text against gIO.uiName, using the value at the same index in
		/// uiValue.
		/// </summary>
		private void LoadUIText()
		{
			FontStyle fs = 0;
			float fSize = 10;
			int nut = 0;

			// Runs before the loops below, which search gIO.uiName and take the translation from
			// gIO.uiValue at the matching index.
			Document.LoadUIText(ref gIO);

			try
			{
				// Only Controls of the form, their tab pages and one level of nested panels or
				// tabs are visited; deeper controls keep their text.
				foreach (Control ct in this.Controls)
				{
					// Only top-level controls get a new Tahoma font. Nested controls take it
					// through the WinForms ambient font unless they set their own, as btnRefresh
					// and btnCmdConfig do.
					fs = ct.Font.Style;
					fSize = ct.Font.Size;
					ct.Font = new Font("Tahoma", fSize, fs);

					// Top-level ComboBox, TextBox and RadioButton controls keep their text, and so
					// do ListBoxes further down.
					if (ct is ComboBox)
					{ }//ComboBox
					else if (ct is TextBox)
					{ }//TextBox
					else if (ct is RadioButton)
					{}//RadioButton
					else if (ct is Panel)
					{
						foreach (Control sub in ct.Controls)
						{
							nut = 0;
							foreach (string name in gIO.uiName)
							{
								// The scan stops at the first match, so with duplicate names in
								// uiName the first wins. uiValue must have an entry at every index
								// where uiName matches.
								if (sub.Text.Trim() == name)
								{
									sub.Text = gIO.uiValue[nut];
									break;
								}
								nut++;
							}
						}
					}
					else if (ct is TabControl)
					{
						TabControl tb = (TabControl)ct;
						// Each tab page's own text is translated first, then its children.
						// ComboBox, TextBox, NumericUpDown and ListBox children keep their text.
						for (int tbPage = 0; tbPage < tb.TabPages.Count; tbPage++)
						{
							nut = 0;
							foreach (string name in gIO.uiName)
							{
								if (tb.TabPages[tbPage].Text.Trim() == name)
								{
									tb.TabPages[tbPage].Text = gIO.uiValue[nut];
									break;
								}
								nut++;
							}
							foreach (Control sub in tb.TabPages[tbPage].Controls)
							{
								if (sub is ComboBox)
								{ }//ComboBox
								else if (sub is TextBox)
								{ }//TextBox
								else if (sub is NumericUpDown)
								{ }//nud
								else if (sub is ListBox)
								{ }//ListBox
								else if (sub is Panel)
								{
									// The loop variable named panel holds each child of the panel,
									// whose text is translated.
									foreach (Control panel in sub.Controls)
									{
										nut = 0;
										foreach (string name in gIO.uiName)
										{
											if (panel.Text.Trim() == name)
											{
												panel.Text = gIO.uiValue[nut];
												break;
											}
											nut++;
										}
									}
								}
								else if (sub is TabControl)
								{
									// None of this form's designer pages holds a TabControl, so
									// this nested walk applies only to controls added to a page.
									TabControl tbAI = (TabControl)sub;
									for (int tbAIPage = 0; tbAIPage < tbAI.TabPages.Count; tbAIPage++)
									{
										nut = 0;
										foreach (string name in gIO.uiName)
										{
											if (tbAI.TabPages[tbAIPage].Text.Trim() == name)
											{
												tbAI.TabPages[tbAIPage].Text = gIO.uiValue[nut];
												break;
											}
											nut++;
										}
										foreach (Control subAI in tbAI.TabPages[tbAIPage].Controls)
										{
											if (subAI is ComboBox)
											{ }//ComboBox
											else if (subAI is TextBox)
											{ }//TextBox
											else if (subAI is NumericUpDown)
											{ }//nud
											else if (subAI is ListBox)
											{ }//ListBox
											else if (subAI is Panel)
											{
												foreach (Control panel in subAI.Controls)
												{
													nut = 0;
													foreach (string name in gIO.uiName)
													{
														if (panel.Text.Trim() == name)
														{
															panel.Text = gIO.uiValue[nut];
															break;
														}
														nut++;
													}
												}
											}
											else
											{
												nut = 0;
												foreach (string name in gIO.uiName)
												{
													if (subAI.Text.Trim() == name)
													{
														subAI.Text = gIO.uiValue[nut];
														break;
													}
													nut++;
												}
											}
										}
									}
								}
								else
								{
									nut = 0;
									foreach (string name in gIO.uiName)
									{
										if (sub.Text.Trim() == name)
										{
											sub.Text = gIO.uiValue[nut];
											break;
										}
										nut++;
									}
								}
							}
						}
					}
					else if (ct is ListBox)
					{ }//ListBox
					else
					{
						// Remaining top-level controls, such as btnExit and the status bar, are
						// matched on their own text.
						nut = 0;
						foreach (string name in gIO.uiName)
						{
							if (ct.Text.Trim() == name)
							{
								ct.Text = gIO.uiValue[nut];
								break;
							}
							nut++;
						}
					}
				}
			}
			catch (Exception exc)
			{
				EventCenter.Raise(exc.Message, "Exception at LoadUILanguage");
			}
		}

		/// <summary>
		/// Records the name and trimmed text of each reachable control into gIO; tab page texts are
		/// added even when empty, other controls only when non-empty.
		/// </summary>
		private void GetUIText()
		{
			// Each entry pairs the control name with its current English text, and LoadUIText
			// later matches on that text.
			string name = string.Empty;
			string value = string.Empty;
			string msg = string.Empty;
			try
			{
				foreach (Control ct in this.Controls)
				{
					// This walk follows LoadUIText's shape, except that top-level RadioButtons are
					// recorded here rather than skipped.
					if (ct is ComboBox)
					{ }//ComboBox
					else if (ct is TextBox)
					{ }//TextBox
					else if (ct is Panel)
					{
						foreach (Control sub in ct.Controls)
						{
							name = sub.Name.Trim();
							value = sub.Text.Trim();
							if ((value != "") && (value != null))
							{
								Document.AddUITextToIO(name, value, gIO);
							}
						}
					}
					else if (ct is TabControl)
					{
						TabControl tb = (TabControl)ct;
						for (int tbPage = 0; tbPage < tb.TabPages.Count; tbPage++)
						{
							name = tb.TabPages[tbPage].Name.Trim();
							value = tb.TabPages[tbPage].Text.Trim();
							Document.AddUITextToIO(name, value, gIO);
							foreach (Control sub in tb.TabPages[tbPage].Controls)
							{
								if (sub is ComboBox)
								{ }//ComboBox
								else if (sub is TextBox)
								{ }//TextBox
								else if (sub is NumericUpDown)
								{ }//nud
								else if (sub is ListBox)
								{ }//ListBox
								else if (sub is Panel)
								{
									foreach (Control panel in sub.Controls)
									{
										name = panel.Name.Trim();
										value = panel.Text.Trim();
										if ((value != "") && (value != null))
										{
											Document.AddUITextToIO(name, value, gIO);
										}
									}
								}
								else if (sub is TabControl)
								{
									TabControl tbAI = (TabControl)sub;
									for (int tbAIPage = 0; tbAIPage < tbAI.TabPages.Count; tbAIPage++)
									{
										name = tbAI.TabPages[tbAIPage].Name.Trim();
										value = tbAI.TabPages[tbAIPage].Text.Trim();
										Document.AddUITextToIO(name, value, gIO);
										foreach (Control subAI in tbAI.TabPages[tbAIPage].Controls)
										{
											if (subAI is ComboBox)
											{ }//ComboBox
											else if (subAI is TextBox)
											{ }//TextBox
											else if (subAI is NumericUpDown)
											{ }//nud
											else if (subAI is ListBox)
											{ }//ListBox
											else if (subAI is Panel)
											{
												foreach (Control panel in subAI.Controls)
												{
													name = panel.Name.Trim();
													value = panel.Text.Trim();
													if ((value != "") && (value != null))
													{
														Document.AddUITextToIO(name, value, gIO);
													}
												}
											}
											else
											{
												name = subAI.Name.Trim();
												value = subAI.Text.Trim();
												if ((value != "") && (value != null))
												{
													Document.AddUITextToIO(name, value, gIO);
												}
											}
										}
									}
								}
								else
								{
									name = sub.Name.Trim();
									value = sub.Text.Trim();
									if ((value != "") && (value != null))
									{
										Document.AddUITextToIO(name, value, gIO);
									}
								}
							}
						}
					}
					else if (ct is ListBox)
					{ }//ListBox
					else
					{
						name = ct.Name.Trim();
						value = ct.Text.Trim();
						if ((value != "") && (value != null))
						{
							Document.AddUITextToIO(name, value, gIO);
						}
					}
				}
			}
			catch (Exception exc)
			{
				EventCenter.Raise(exc.Message, "Exception at SaveUILanguage");
			}
		}

		#endregion

		/// <summary>
		/// Activation turns on the monitor and event display only on the first activation; later
		/// activations change nothing.
		/// </summary>
		private void frmDL10_Activated(object sender, System.EventArgs e)
		{
			if (!frmActivated)
			{
				frmActivated = true;
				runFlag = true;
				activated = true;
			}
		}

		/// <summary>
		/// Static, so the count is shared by every frmDL10 instance and is incremented by both the
		/// timer and closing.
		/// </summary>
		private static int waitTicks = 0;

		/// <summary>
		/// Polls until the I/O object reports its last update finished, then stops the monitor,
		/// unhooks the protocol handler and disables itself, so the shutdown block runs at most
		/// once per enable.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			waitTicks++;
			if (gIO.updateFinished)
			{
				// quit is set on the CIO before the optional pool save and before the form's flags
				// are changed.
				gIO.quit = true;
				runFlag = false;
				// In debug mode the recorded command pool for the active protocol family is saved:
				// the Modbus pool from Modbus RTU up, the DCON pool below it.
				if (Utility.Debug)
				{
					if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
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
					if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
					{
						gIO.SaveDCONPool(true, false);
					}
				}

				activated = false;
				updateFinished = true;
				canShutdown = true;

				// Removing a freshly constructed delegate works because delegate equality compares
				// target and method, so it matches the one added in the constructor.
				EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

				// This is the only place the timer is stopped; frmDL10_Closing enables it when the
				// monitor was still busy.
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Closing handler runs the same shutdown as the timer tick, but only when
		/// gIO.updateFinished is already true; otherwise canShutdown stays false and the protocol
		/// handler stays subscribed.
		/// </summary>
		private void frmDL10_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// e.Cancel is never set, so the form proceeds to close even when the shutdown block is
			// left to timer1_Tick.
			runFlag = false;
			// This flag is cleared here and set again only by RunMonitor.
			gIO.hasFinishFirstUpdate = false;
			// Clearing runFlag first and then sleeping 100 ms gives a RunMonitor pass already
			// under way the chance to set gIO.updateFinished back to true before it is tested
			// below.
			System.Threading.Thread.Sleep(100);

			waitTicks++;
			if (gIO.updateFinished)
			{
				gIO.quit = true;
				runFlag = false;
				if (Utility.Debug)
				{
					if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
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
					if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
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
		/// Replaces the command log with the recorded command table, four lines per command: name,
		/// sent command, reply and error status.
		/// </summary>
		private void btnShowCmd_Click(object sender, System.EventArgs e)
		{
			// The event log is cleared first, so entries not saved beforehand with btnSaveEvent
			// are lost.
			lstEvent.Items.Clear();
			if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
			{
				// The DCON table is used below Modbus RTU and the Modbus table otherwise; an empty
				// table leaves the list empty.
				List<DCONReg> results = gIO.ShowDCONTable();
				if (results.Count > 0)
				{
					foreach (DCONReg reg in results)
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
				List<ModbusReg> results = gIO.ShowModbusTable();
				if (results.Count > 0)
				{
					foreach (ModbusReg reg in results)
					{
						lstEvent.Items.Add(reg.cmdName);
						lstEvent.Items.Add("cmd = " + reg.cmd);
						lstEvent.Items.Add("rec = " + reg.rec);
						lstEvent.Items.Add("err = " + reg.recStatus);
					}
				}
			}
		}



		/// <summary>
		/// Rebuilds both summary lists from gIO's current lists. The button is disabled in offline
		/// file mode.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			UpdateSummarize();
		}

		/// <summary>
		/// Same flow as the temperature buttons, but the value is written through
		/// SetDL30xHumidityOffset and read back through GetHumidityOffset; for example, 5.00 with
		/// the 0.1 step becomes 5.10.
		/// </summary>
		private void btnHumidityUp_Click(object sender, System.EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady())
			{
				double offset;
				if (!double.TryParse(txtHumidityOffset.Text, out offset))
				{
					Var.waitFlag = false;
					return;
				}
				if (rdo1.Checked)
					offset = offset + 1;
				else
					offset = offset + 0.1;

				Int16 Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, offset);

				if (Ret == 0)
				{
					GetHumidityOffset();
				}
			}
			Var.waitFlag = false;
		}

		/// <summary>
		/// Leaves the box unchanged when the read fails, so it keeps the last good offset.
		/// </summary>
		private void GetHumidityOffset()
		{
			Int16 Ret = 0;
			double offset = 0;
			// Unlike the other module calls in this form, this CmdDebug is created with an empty
			// name.
			CmdDebug cmdDebug = new CmdDebug("");
			Ret = AIProtocol.GetDL30xHumidityOffset(gIO, ref cmdDebug, ref offset);
			if (Ret == 0)
			{
				txtHumidityOffset.Text = Utility.Double2Str(offset, 3, 2);
			}
		}

		/// <summary>
		/// Mirror of btnHumidityUp_Click that subtracts the step; for example, 5.00 with the step
		/// of 1 becomes 4.00.
		/// </summary>
		private void btnHumidityDown_Click(object sender, System.EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady())
			{
				double offset;
				if (!double.TryParse(txtHumidityOffset.Text, out offset))
				{
					Var.waitFlag = false;
					return;
				}
				if (rdo1.Checked)
					offset = offset - 1;
				else
					offset = offset - 0.1;

				Int16 Ret = 0;
				CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
				Ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, offset);

				if (Ret == 0)
				{
					GetHumidityOffset();
				}
			}
			Var.waitFlag = false;
		}

		/// <summary>
		/// Delegates to gIO.SaveIOSummary; the button text names the cmd_config folder under the
		/// program path.
		/// </summary>
		private void btnCmdConfig_Click(object sender, System.EventArgs e)
		{
			gIO.SaveIOSummary();
		}


	}
}
