/*
 * Builds a configuration and monitoring dialog for one I/O module held in a shared CIO object; the
 * module ID, channel counts and protocol decide which tab pages survive and which user controls
 * are placed on them. The constructor runs the designer layout and then ConfigID. Load then
 * positions the write button, captures and translates control texts, reads the module settings
 * through LoadConfig and fills the Summary lists. RunMonitor performs one polling pass, reading
 * the DIP switch and refreshing each placed control, but only while runFlag is set, which first
 * happens on the first Activated event. Writes go through btnSetting_Click under the Var.waitFlag
 * handshake, and closing waits until gIO.updateFinished shows no pass is running before it sets
 * canShutdown and unsubscribes from EventCenter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA
{
	public class frm_LC : System.Windows.Forms.Form
	{
		//======================================================
		#region Private property
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.Label lbDelayLimit;
		private System.Windows.Forms.TextBox txtOnDelay;
		private System.Windows.Forms.Label lbONDelay;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbDI;
		private System.Windows.Forms.TabPage tbAO;
		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.TabPage tbDO;
		private System.Windows.Forms.Label lbBase;
		private System.Windows.Forms.PictureBox pF;
		private System.Windows.Forms.RadioButton rdoF;
		private System.Windows.Forms.PictureBox pC;
		private System.Windows.Forms.RadioButton rdoC;
		private System.Windows.Forms.Label lbDisplayFormat;
		private System.Windows.Forms.ComboBox cboDIConnect;
		private System.Windows.Forms.Label lbDIConnection;
		private System.Windows.Forms.CheckBox cKDIConnection;
		private System.Windows.Forms.Button btnShowCmd;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TabPage tbSummary;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstFile;
		private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Button btnCmdConfig;

		#endregion
		#region Public property
		/// <summary>
		/// The shared module description and communication object. Every child control is built
		/// around it, and this form also sets its isOffline, quit, updateFinished and
		/// hasFinishFirstUpdate flags.
		/// </summary>
		public CIO gIO;
		/// <summary>
		/// Per-function user controls that ConfigID creates only for the models that need them, so
		/// for a given module most stay null. RunMonitor, LoadConfig, LoadVer and UIRefresh reach
		/// them through the same model checks or through null checks.
		/// </summary>
		private AOCtrl ao;
		private AICtrl ai;
		private ConfigCtrl ioConfig;
		private WDTCtrl wdt;
		private DOCtrl doCtl;
		private DICtrl di;
		private DICntCtrl diCnt;
		private DILatchCtrl diLatch;
		private aiAlarmCtrl aiAlm;
		private DOAlarmCtrl doAlm;
		private iniComment iniCtrl;
		private TemperOffsetCtrl temper;
		private DIAlarmCtrl diAlm;
		private pirCtrl pir;
		private SC_TempAlarmCtrl tAlarm;
		private LCAlarmCtrl lcAlm;
		private wifiConfig wifi;
		private dipSwCtrl dipSW;
		#endregion
		//======================================================
		#region Local public property
		public bool updateFinished = true;		// IO module read/write is finished
		double startLoopTime = 0;				// Host computer time: start time of each IO module read/write
		public bool canShutdown = false;		// For closing the fom
		private bool timerActivated = false;
		/// <summary>
		/// Passed by reference to ioConfig.GetConfig in LoadConfig and UIRefresh, which fills them
		/// from the module.
		/// </summary>
		byte useTT = 0;
		byte useFF = 0;
		/// <summary>
		/// Decided per model in ConfigID. When false, the Host WDT page is removed and wdt stays
		/// null, so RunMonitor and LoadVer test this flag before touching wdt.
		/// </summary>
		private bool hasWDT = false;
		bool multiTypeCode = false;
		/// <summary>
		/// Starts true and is cleared only for PIR modules on protocol 2, which get a WiFi control
		/// instead of a DIP switch control.
		/// </summary>
		private bool hasDipSW = true;
		/// <summary>
		/// One entry per DIP switch, filled by dipSW.UpdateDipSwitch in RunMonitor. An entry equal
		/// to 1 selects the onlyF text for that switch's label; any other value selects the onlyM
		/// text.
		/// </summary>
		private byte[] dipArray = new Byte[16];
		int hardwareAddress = 0;
		/// <summary>
		/// Refreshed from the DIP switch on each RunMonitor pass. For LC104, SC4104 and SC6104,
		/// btnSetting_Click skips ioConfig.UpdateModuleConfig while this is true.
		/// </summary>
		bool hardwareConfig = false;
		int hardwareFormat = 0;
		int hardwareTypeCode = 0;
		bool enableSoftwareConfig = false;
		bool preSoftwareFlag = false;
		/// <summary>
		/// Sized to the DO channel count in the constructor. For LC131, each polling pass replaces
		/// it with diAlm's alarm status and hands it to doCtl.EnableAlarmLock.
		/// </summary>
		byte[] lockBit;
		/// <summary>
		/// LoadConfig keeps the low two bits of gIO.FF here; for example, an FF of 0x86 gives 2.
		/// </summary>
		short useDataFormat = 0;
		#endregion
		//======================================================
		#region form private property
		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		/// <summary>
		/// frmActivated makes frm_LC_Activated act only once. activated gates OnExceptionMessage
		/// and OnConfigEvent and is cleared again during shutdown.
		/// </summary>
		private bool frmActivated = false;
		private bool activated = false;
		//UpateUI runflag
		private bool runFlag = false;
		/// <summary>
		/// Copy of the constructor's offline argument, handed to every child control that ConfigID
		/// creates.
		/// </summary>
		private bool OfflineFlag = false;
		/// <summary>
		/// Handed to AICtrl when it is created, then replaced on each polling pass by the array
		/// that ai.UpdateAI returns.
		/// </summary>
		private byte[] useChannelTypeCode = new Byte[256];
		/// <summary>
		/// ConfigID replaces this with a one-element array for the LC104 group and the PIR models
		/// before AICtrl is built.
		/// </summary>
		private byte[] supportChannelTypeCode = new Byte[256];
		private byte[] useAoChannelTypeCode = new Byte[256];
		private byte[] supportAoChannelTypeCode = new Byte[256];

		/// <summary>
		/// Feature switches that ConfigID sets per model and passes to the ConfigCtrl constructor,
		/// so they must be set before ioConfig is created.
		/// </summary>
		private bool supportParity = false;
		private bool supportDelay = false;
		private bool supportModbusEngineer = false;
		/// <summary>
		/// Labels beside the DIP switch rows. ConfigID creates four of them, or all ten for PIR
		/// modules on DCON, and RunMonitor writes each switch's meaning into them; entries that are
		/// never created stay null.
		/// </summary>
		System.Windows.Forms.Label[] lbBit = new Label[10];
		private bool supportModuleTypeCode = false;
		#endregion
		#region PIR Alarm
		/// <summary>
		/// Sixteen-entry table filled in the constructor. RunMonitor uses its own eight-entry table
		/// for the ON time it shows beside the switches.
		/// </summary>
		short[] pirONDelayT=new Int16[16];
		short[] pirSensitivity=new Int16[16];
		/// <summary>
		/// Five levels, filled in the constructor.
		/// </summary>
		short[] pirLuminance=new Int16[5];
		#endregion
		//======================================================
		#region "Componet Designer generated code"
		protected override void Dispose( bool disposing )
		{
			// The component container is released only when disposing is true; base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_LC));
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.cKDIConnection = new System.Windows.Forms.CheckBox();
			this.lbDIConnection = new System.Windows.Forms.Label();
			this.cboDIConnect = new System.Windows.Forms.ComboBox();
			this.pF = new System.Windows.Forms.PictureBox();
			this.rdoF = new System.Windows.Forms.RadioButton();
			this.pC = new System.Windows.Forms.PictureBox();
			this.rdoC = new System.Windows.Forms.RadioButton();
			this.lbDisplayFormat = new System.Windows.Forms.Label();
			this.lbBase = new System.Windows.Forms.Label();
			this.btnSetting = new System.Windows.Forms.Button();
			this.lbDelayLimit = new System.Windows.Forms.Label();
			this.txtOnDelay = new System.Windows.Forms.TextBox();
			this.lbONDelay = new System.Windows.Forms.Label();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.tbDI = new System.Windows.Forms.TabPage();
			this.tbAO = new System.Windows.Forms.TabPage();
			this.tbDO = new System.Windows.Forms.TabPage();
			this.tbWDT = new System.Windows.Forms.TabPage();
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
			this.label4 = new System.Windows.Forms.Label();
			this.lstFile = new System.Windows.Forms.ListBox();
			this.lstIO = new System.Windows.Forms.ListBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.timer1 = new System.Windows.Forms.Timer();
			this.tbConfiguration.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.tabAI.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbSummary.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.cKDIConnection);
			this.tbConfiguration.Controls.Add(this.lbDIConnection);
			this.tbConfiguration.Controls.Add(this.cboDIConnect);
			this.tbConfiguration.Controls.Add(this.pF);
			this.tbConfiguration.Controls.Add(this.rdoF);
			this.tbConfiguration.Controls.Add(this.pC);
			this.tbConfiguration.Controls.Add(this.rdoC);
			this.tbConfiguration.Controls.Add(this.lbDisplayFormat);
			this.tbConfiguration.Controls.Add(this.lbBase);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Controls.Add(this.lbDelayLimit);
			this.tbConfiguration.Controls.Add(this.txtOnDelay);
			this.tbConfiguration.Controls.Add(this.lbONDelay);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(865, 391);
			this.tbConfiguration.Text = "Configuration";
			// 
			// cKDIConnection
			// 
			this.cKDIConnection.Location = new System.Drawing.Point(7, 179);
			this.cKDIConnection.Name = "cKDIConnection";
			this.cKDIConnection.Size = new System.Drawing.Size(165, 18);
			this.cKDIConnection.TabIndex = 136;
			this.cKDIConnection.Text = "Enable DI Connection";
			this.cKDIConnection.Visible = false;
			// 
			// lbDIConnection
			// 
			this.lbDIConnection.Location = new System.Drawing.Point(8, 177);
			this.lbDIConnection.Name = "lbDIConnection";
			this.lbDIConnection.Size = new System.Drawing.Size(91, 20);
			this.lbDIConnection.Text = "DI Connection";
			this.lbDIConnection.Visible = false;
			// 
			// cboDIConnect
			// 
			this.cboDIConnect.Items.Add("[0] NONE");
			this.cboDIConnect.Items.Add("[1] 1000->1100->1110->1111");
			this.cboDIConnect.Items.Add("[2] 1000->0100->0010->0001");
			this.cboDIConnect.Items.Add("[3] 1100->1110->1111");
			this.cboDIConnect.Items.Add("[4] 1100->1010->1001");
			this.cboDIConnect.Items.Add("[5] X100->X110->X110");
			this.cboDIConnect.Items.Add("[6] X100->X010->X001");
			this.cboDIConnect.Items.Add("[7] 1XXX");
			this.cboDIConnect.Location = new System.Drawing.Point(126, 175);
			this.cboDIConnect.Name = "cboDIConnect";
			this.cboDIConnect.Size = new System.Drawing.Size(249, 23);
			this.cboDIConnect.TabIndex = 134;
			this.cboDIConnect.Visible = false;
			// 
			// pF
			// 
			this.pF.Image = ((System.Drawing.Image)(resources.GetObject("pF.Image")));
			this.pF.Location = new System.Drawing.Point(212, 203);
			this.pF.Name = "pF";
			this.pF.Size = new System.Drawing.Size(22, 22);
			this.pF.Visible = false;
			// 
			// rdoF
			// 
			this.rdoF.Location = new System.Drawing.Point(191, 205);
			this.rdoF.Name = "rdoF";
			this.rdoF.Size = new System.Drawing.Size(20, 19);
			this.rdoF.TabIndex = 124;
			this.rdoF.TabStop = false;
			this.rdoF.Visible = false;
			// 
			// pC
			// 
			this.pC.Image = ((System.Drawing.Image)(resources.GetObject("pC.Image")));
			this.pC.Location = new System.Drawing.Point(148, 204);
			this.pC.Name = "pC";
			this.pC.Size = new System.Drawing.Size(22, 22);
			this.pC.Visible = false;
			// 
			// rdoC
			// 
			this.rdoC.Checked = true;
			this.rdoC.Location = new System.Drawing.Point(127, 206);
			this.rdoC.Name = "rdoC";
			this.rdoC.Size = new System.Drawing.Size(20, 19);
			this.rdoC.TabIndex = 123;
			this.rdoC.Visible = false;
			// 
			// lbDisplayFormat
			// 
			this.lbDisplayFormat.Location = new System.Drawing.Point(8, 206);
			this.lbDisplayFormat.Name = "lbDisplayFormat";
			this.lbDisplayFormat.Size = new System.Drawing.Size(101, 20);
			this.lbDisplayFormat.Text = "Display Format";
			this.lbDisplayFormat.Visible = false;
			// 
			// lbBase
			// 
			this.lbBase.BackColor = System.Drawing.Color.White;
			this.lbBase.Location = new System.Drawing.Point(586, 306);
			this.lbBase.Name = "lbBase";
			this.lbBase.Size = new System.Drawing.Size(120, 22);
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(456, 344);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(215, 28);
			this.btnSetting.TabIndex = 112;
			this.btnSetting.Text = "Set Module Configurations";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// lbDelayLimit
			// 
			this.lbDelayLimit.Location = new System.Drawing.Point(216, 148);
			this.lbDelayLimit.Name = "lbDelayLimit";
			this.lbDelayLimit.Size = new System.Drawing.Size(93, 21);
			this.lbDelayLimit.Text = "1 ~ 3000 ms";
			// 
			// txtOnDelay
			// 
			this.txtOnDelay.Location = new System.Drawing.Point(126, 146);
			this.txtOnDelay.Name = "txtOnDelay";
			this.txtOnDelay.Size = new System.Drawing.Size(84, 23);
			this.txtOnDelay.TabIndex = 109;
			this.txtOnDelay.Text = "  ";
			this.txtOnDelay.Visible = false;
			// 
			// lbONDelay
			// 
			this.lbONDelay.Location = new System.Drawing.Point(7, 148);
			this.lbONDelay.Name = "lbONDelay";
			this.lbONDelay.Size = new System.Drawing.Size(107, 21);
			this.lbONDelay.Text = "ON Delay Time ";
			this.lbONDelay.Visible = false;
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(803, 391);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(3, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(797, 338);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(3, 427);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(126, 28);
			this.btnExit.TabIndex = 130;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// tabAI
			// 
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tbDI);
			this.tabAI.Controls.Add(this.tbAO);
			this.tabAI.Controls.Add(this.tbDO);
			this.tabAI.Controls.Add(this.tbWDT);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbSummary);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(3, 1);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(873, 420);
			this.tabAI.TabIndex = 129;
			// 
			// tbAI
			// 
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(803, 391);
			this.tbAI.Text = "AI";
			// 
			// tbDI
			// 
			this.tbDI.Location = new System.Drawing.Point(4, 25);
			this.tbDI.Name = "tbDI";
			this.tbDI.Size = new System.Drawing.Size(803, 391);
			this.tbDI.Text = "DI";
			// 
			// tbAO
			// 
			this.tbAO.Location = new System.Drawing.Point(4, 25);
			this.tbAO.Name = "tbAO";
			this.tbAO.Size = new System.Drawing.Size(803, 391);
			this.tbAO.Text = "AO";
			// 
			// tbDO
			// 
			this.tbDO.Location = new System.Drawing.Point(4, 25);
			this.tbDO.Name = "tbDO";
			this.tbDO.Size = new System.Drawing.Size(803, 391);
			this.tbDO.Text = "DO";
			// 
			// tbWDT
			// 
			this.tbWDT.Location = new System.Drawing.Point(4, 25);
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Size = new System.Drawing.Size(803, 391);
			this.tbWDT.Text = "Host WDT";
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
			this.tbEvent.Size = new System.Drawing.Size(803, 391);
			this.tbEvent.Text = "Commands Log";
			// 
			// btnShowCmd
			// 
			this.btnShowCmd.Location = new System.Drawing.Point(362, 356);
			this.btnShowCmd.Name = "btnShowCmd";
			this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
			this.btnShowCmd.TabIndex = 128;
			this.btnShowCmd.Text = "Export Commands";
			this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(199, 356);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(166, 25);
			this.ckLogOption.TabIndex = 114;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 356);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(190, 25);
			this.btnSaveEvent.TabIndex = 113;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(797, 338);
			this.lstEvent.TabIndex = 109;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(536, 356);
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
			this.tbSummary.Controls.Add(this.label4);
			this.tbSummary.Controls.Add(this.lstFile);
			this.tbSummary.Controls.Add(this.lstIO);
			this.tbSummary.Location = new System.Drawing.Point(4, 25);
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.Size = new System.Drawing.Size(803, 391);
			this.tbSummary.Text = "Summary";
			// 
			// btnCmdConfig
			// 
			this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnCmdConfig.Location = new System.Drawing.Point(100, 360);
			this.btnCmdConfig.Name = "btnCmdConfig";
			this.btnCmdConfig.Size = new System.Drawing.Size(197, 27);
			this.btnCmdConfig.TabIndex = 147;
			this.btnCmdConfig.Text = "save to path\\cmd_config\\";
			this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(405, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(226, 22);
			this.label5.Text = "Configurations loaded from file";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnRefresh.Location = new System.Drawing.Point(3, 360);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(91, 28);
			this.btnRefresh.TabIndex = 139;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(255, 22);
			this.label4.Text = "Configurations loaded from module";
			// 
			// lstFile
			// 
			this.lstFile.Location = new System.Drawing.Point(405, 26);
			this.lstFile.Name = "lstFile";
			this.lstFile.Size = new System.Drawing.Size(395, 322);
			this.lstFile.TabIndex = 138;
			// 
			// lstIO
			// 
			this.lstIO.Location = new System.Drawing.Point(3, 26);
			this.lstIO.Name = "lstIO";
			this.lstIO.Size = new System.Drawing.Size(396, 322);
			this.lstIO.TabIndex = 137;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 461);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(877, 24);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frm_LC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(877, 485);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.tabAI);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_LC";
			this.Text = "frm_LC";
			this.Load += new System.EventHandler(this.frm_LC_Load);
			this.Activated += new System.EventHandler(this.frm_LC_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_LC_Closing);
			this.tbConfiguration.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.tabAI.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbSummary.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Nothing in InitializeComponent assigns this container (timer1 is created without one),
		/// so it stays null here and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		//============================
		//		Local Code
		//============================
		#region Init
		public frm_LC(CIO io, bool ifOffline)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The assembly name and version read here are listed on the About page by LoadVer.
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName asmName = asm.GetName();
			assemName = asmName.Name;
			assemVer = asmName.Version.ToString();

			canShutdown = false;
			gIO = io;
			// The offline state is written onto the shared CIO before ConfigID runs, so the
			// controls it builds already see it.
			gIO.isOffline=ifOffline;
			#region PIR parameter
			// Delay values for indices 0 to 15, set once here and not changed later in this form.
			pirONDelayT[0]=2;
			pirONDelayT[1]=4;
			pirONDelayT[2]=6;
			pirONDelayT[3]=8;
			pirONDelayT[4]=16;
			pirONDelayT[5]=33;
			pirONDelayT[6]=49;
			pirONDelayT[7]=66;
			pirONDelayT[8]=131;
			pirONDelayT[9]=262;
			pirONDelayT[10]=393;
			pirONDelayT[11]=524;
			pirONDelayT[12]=1049;
			pirONDelayT[13]=2097;
			pirONDelayT[14]=3146;
			pirONDelayT[15]=4194;

			// Five luminance levels, indices 0 to 4.
			pirLuminance[0]=0;
			pirLuminance[1]=100;
			pirLuminance[2]=200;
			pirLuminance[3]=500;
			pirLuminance[4]=1000;
			#endregion

			// Unsubscribed in timer1_Tick or frm_LC_Closing once no polling pass is running.
			EventCenter.ProtocolChangedEvent += new LANNOTRA.EventCenter.ProtocolChangedHandler(OnProtocolChanged);

			try{
				OfflineFlag=ifOffline;
				// Sized from doCh, so a module with no DO channels gets an empty array.
				lockBit=new byte[gIO.module.doCh];
				// If ConfigID throws part-way, the controls it has not yet built stay null. The
				// exception is reported through EventCenter.Raise and the constructor still
				// returns, so the form can open.
				ConfigID();
			}
			catch(Exception e){
				EventCenter.Raise(e.Message,"Init UI failed ");
			}

		}
		//=============================================
		//				Event handler
		//=============================================
		private void OnProtocolChanged(int protocol){
			if(gIO.isRemote){
			}
		}
		#endregion
		#region btnExit
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Clearing runFlag first makes any later RunMonitor call skip I/O. frm_LC_Closing then
			// decides whether shutdown finishes at once or through timer1.
			runFlag = false;
			Close();
		}
		#endregion
		#region btnSummary
		/// <summary>
		/// Fills the Summary page with "title = value" lines: lstIO holds module values and lstFile
		/// holds file values. operateMode 0 lists only module values. operateMode 1 compares the
		/// file values with the module values and marks differing pairs with "&gt;&gt; " in both
		/// lists. Any other mode leaves both lists untouched.
		/// </summary>
		public void UpdateSummarize(){
			int r=0;
			string v4=string.Format("VERSION = {0}",gIO.module.Firmware);
			string v4c=string.Format("VERSION = {0}",gIO.module.configFirmware);
			if(gIO.operateMode==0){
				lstIO.Items.Clear();
				// On DCON (useProtocol below 1), titles are paired by position with cmdDescList,
				// and entries with an empty description are skipped. r still counts every title,
				// so later titles stay aligned with their descriptions. Other protocols list
				// modGETTitleList without that skip.
				if(gIO.useProtocol<1){
					if(gIO.offlineTitleList.Count>0 ){
						foreach(string com in gIO.offlineTitleList){
							string s=gIO.cmdDescList[r];
							if(s.Length>0){
								string s1=string.Format("{0} = {1}",com,gIO.cmdDescList[r]);
								lstIO.Items.Add(s1);
							}
							r++;
						}
					}
				}
				else{
					if(gIO.modGETTitleList.Count>0 ){
						foreach(string com in gIO.modGETTitleList){
							string s1=string.Format("{0} = {1}",com,gIO.cmdDescList[r]);
							lstIO.Items.Add(s1);
							r++;
						}
					}
				}
			}
			else if(gIO.operateMode==1){
				// Mode 1 puts a firmware version line at the top of each list. lstIO gets the
				// module's version only when online.
				r=0;
				lstFile.Items.Clear();
				lstFile.Items.Add(v4c);
				lstIO.Items.Clear();
				if(!gIO.isOffline){
					lstIO.Items.Add(v4);
				}

				if(gIO.useProtocol<1){
					int t=0;
					string s,s1;
					if(gIO.tempTitleList.Count>0 && gIO.tempDescList.Count>0){
						foreach(string com in gIO.tempTitleList){
							// GetCmd sets r to the title's index in the module lists; a title the
							// module does not know leaves r at -1 and is skipped. t follows the
							// position in tempTitleList because tempDescList is aligned with it.
							r=-1;
							s=gIO.GetCmd(com,ref r);
							if(r!=-1){
								if(gIO.tempDescList[t]!=""){
									s1=string.Format("{0} = {1}",com,(string)gIO.tempDescList[t]);	//Pro_1.X No DCONOrderList
									if(gIO.isOffline){
										lstFile.Items.Add(s1);
									}
									else{
										if(gIO.offlineTitleList.Count>0 && gIO.cmdDescList.Count>0) {
											string s2=string.Format("{0} = {1}",com,gIO.cmdDescList[r]);	//Pro_1.X
											// Example: a file value of 1 and a module value of 2
											// for the same title give ">> title = 2" in lstIO and
											// ">> title = 1" in lstFile on matching rows. Equal
											// strings are added unmarked.
											if(s2!=s1){
												lstIO.Items.Add(">> "+s2);
												lstFile.Items.Add(">> "+s1);
											}
											else{
												lstIO.Items.Add(s2);
												lstFile.Items.Add(s1);
											}
										}
									}
								}
							}
							t++;
						}
					}

					// Offline there is no module to read again, so Refresh is disabled.
					if(gIO.isOffline)
						btnRefresh.Enabled=false;
				}
				else{
					if(gIO.tempTitleList.Count>0 && gIO.tempDescList.Count>0){
						string s1,s2;
						// r is the position in modGETTitleList and indexes both tempDescList and
						// cmdDescList, so all three lists must share one order and be at least as
						// long as the title list.
						foreach(string com in gIO.modGETTitleList){
							s1=string.Format("{0} = {1}",com,(string)gIO.tempDescList[r]);	//Pro_2.X Modbus has no title
							if(gIO.isOffline){
								lstFile.Items.Add(s1);
							}
							else{
								if(gIO.modGETTitleList.Count>0 && gIO.cmdDescList.Count>0) {
									s2=string.Format("{0} = {1}",com,gIO.cmdDescList[r]); //Pro_2.X
									if(s2!=s1){
										lstIO.Items.Add(">> "+s2);
										lstFile.Items.Add(">> "+s1);
									}
									else{
										lstIO.Items.Add(s2);
										lstFile.Items.Add(s1);
									}
								}
							}
							r++;
						}
					}
					if(gIO.isOffline)
						btnRefresh.Enabled=false;
				}
			}
		}
		/// <summary>
		/// DCON only. Writes the offline command list to an ini file in Document.searchResultPath,
		/// named from Utility.ToIOParameter. The file holds a [SYSTEM] header, a [COMMENTS] section
		/// with the INI comment lines, a TOTAL line, then one title=command line per entry, paired
		/// by position with offlineTitleList.
		/// </summary>
		public void SaveOffCmd(){
			if(gIO.useProtocol<1){
				string p = Document.searchResultPath;
				string n = Utility.ToIOParameter(gIO) + ".ini";
				Log log = new Log(p ,n);
				log.OpenOverwrite("[SYSTEM]");
				System.Collections.Generic.List<string> cplist = new System.Collections.Generic.List<string>();
				cplist.Add("[COMMENTS]");
				foreach(string txt in OffLineIO.INIComment)
					cplist.Add(txt);
				// The count is written in hex, so 26 commands give TOTAL=1A.
				cplist.Add( "TOTAL=" + String.Format("{0:X}", gIO.offlineCmdList.Count));
				int u=0;
				foreach(string txt in gIO.offlineCmdList){
					cplist.Add(string.Format("{0}={1}",gIO.offlineTitleList[u],txt));
					u++;
				}
				log.Overwrite(cplist);
			}
		}
		#endregion
		//=============================================
		#region UI related
		#region UI
		public void OnUpdateMessage(string msg){
			statusBar.Text = msg;
		}
		#region Load UI
		/// <summary>
		/// Positions the write button by connection type, sizes the form, translates texts, fills
		/// About and reads the configuration. That block catches its own exceptions, so the title,
		/// RunMonitor and the summary still run after a failure.
		/// </summary>
		private void frm_LC_Load(object sender, System.EventArgs e)
		{
			try{
				// For remote modules, btnSetting moves from the Configuration page onto the form
				// beside Exit, so it can be used from any page, and iniComment goes to its right.
				// Local modules keep btnSetting at the bottom right of the Configuration page and
				// get a hidden iniComment.
				if(!gIO.module.ru87K){
					if(gIO.isRemote){
						tbConfiguration.Controls.Remove(btnSetting);
						Controls.Add(btnSetting);
						btnSetting.Location = new System.Drawing.Point(btnExit.Left+btnExit.Width+10, btnExit.Top);
						btnSetting.Text = "Write Configurations to I/O Module";
						iniCtrl = new iniComment(gIO);
						Controls.Add(iniCtrl);
						iniCtrl.Location = new System.Drawing.Point(btnSetting.Left+btnSetting.Width+10,btnSetting.Top);
						iniCtrl.Height = btnSetting.Height+10;
					}
					else{
						btnSetting.Location=new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30,tbConfiguration.Bottom - btnSetting.Height - 30);
						iniCtrl = new iniComment(gIO);
						Controls.Add(iniCtrl);
						iniCtrl.Location = new System.Drawing.Point(btnExit.Left  +btnExit.Width+20,btnExit.Top);
						iniCtrl.btnSaveAs.Height= btnExit.Height;
						iniCtrl.Visible= false;
					}
					iniCtrl.AdjustUI(btnSetting);
				}
				else{
					btnSetting.Location=new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30,tbConfiguration.Bottom - btnSetting.Height - 30);
				}

				// Form height and width are derived from the Exit button and the Configuration
				// page so both fit with a margin.
				btnSetting.Height= btnExit.Height;
				Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
				Width = tbConfiguration.Left + tbConfiguration.Width  + 15;

				// GetUIText must run before LoadUIText: it records the untranslated texts in gIO,
				// which are saved once per CIO as the English set (the LangSaved guard), before
				// LoadUIText replaces them.
				GetUIText();
				if (!gIO.LangSaved) {
					gIO.LangSaved = true;
					Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);	//save the ui language to CFG Folder                          
				}
				LoadUIText();			//load form UI all controls                                                 
				// LoadVer reads ioConfig or wifi, so it depends on ConfigID having created them.
				LoadVer();
				LoadConfig();
			}catch(Exception ex){
				EventCenter.Raise(ex.Message,"Exception at Form Load");
			}

			// The firmware appears as four hex digits, so a Firmware of 0x107 shows as
			// "Firmware[0107]". Offline local modules show no firmware.
			if(gIO.isRemote)
				this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
			else if((gIO.isOffline)&&(!gIO.isRemote))
				this.Text = ID+" [Offline Configuration]";
			else
				this.Text = ID + " Firmware[" +  String.Format("{0:X4}", Firmware) + "]";
			tabAI.SelectedIndex = 0;
			// Load comes before the first Activated event, so runFlag is still false here and this
			// call only sets updateFinished and hasFinishFirstUpdate, without any module I/O.
			RunMonitor();
			UpdateSummarize();
		}
		/// <summary>
		/// Reads the configuration, WDT settings and DI counter bytes again, then rebuilds the
		/// summary. The null checks let it run for models without those controls, and the counter
		/// check runs only when the module has DI channels.
		/// </summary>
		public void UIRefresh(){
			if(ioConfig!=null)
				ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
			LoadConfig();
			if(wdt!=null)
				wdt.GetWDTConfig();
			if(gIO.module.diCh>0){
				if(diCnt!=null){
					diCnt.CheckDICntBytes(0);
				}
			}
			UpdateSummarize();
		}
		#endregion
		#region btnSetting
		/// <summary>
		/// Sets Var.waitFlag and writes only if Var.waitReady() returns true; the flag is cleared
		/// again at the end in every case. Remote modules write through iniCtrl.ToRemote. Otherwise
		/// the model-specific settings are written first, followed by the common configuration
		/// write.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			Var.waitFlag = true;
			if (Var.waitReady()) {
				try {
					if (gIO.isRemote)
						iniCtrl.ToRemote();
					else {
						#region ID LC104
						if (ID == "LC104" || ID == "SC4104" || ID == "SC6104") {
							// With no selection (-1), mode 1 is written. The DI connection write
							// is sent only over DCON.
							int sel=cboDIConnect.SelectedIndex;
							if(sel<0)
								sel=1;
							if(gIO.useProtocol<1)
								EnableDIConnection(sel);
							if (rdoC.Checked)
								SetDisplayFormat("C");
							else
								SetDisplayFormat("F");

							// Convert.ToInt16 throws on empty, non-numeric or out-of-range text
							// (outside -32768 to 32767). The catch below reports it and skips the
							// remaining writes.
							short oldOn=System.Convert.ToInt16(txtOnDelay.Text);		//Read old value
							SetONDelay(oldOn);
						}

						#endregion
						#region ID LC103
						else if(ID == "LC103"){
							// The LC103 checkbox maps to DI connection mode 1 when checked and
							// mode 0 otherwise.
							if (cKDIConnection.Checked)
								EnableDIConnection(1);
							else
								EnableDIConnection(0);
						}
						#endregion
						#region ID LC101 or LC102
						// IndexOf matches any ID that contains these names, not only exact equals.
						if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
							short oldOn=System.Convert.ToInt16(txtOnDelay.Text);		//Read old value
							SetONDelay(oldOn);
						}
						#endregion
						#region ID PIR130 or PIR230
						if(ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0){
							//PIR Sensitivity and ONTime control
							short oldOn=System.Convert.ToInt16(txtOnDelay.Text);		//Read old value
							SetONDelay(oldOn);
						}
						#endregion
						#region Common
						// LC131 passes 64 (bit 6 set) to UpdateModuleConfig; every other model
						// passes 0.
						byte forceUpdateUseInitPin=0;
						short ret = 0;

						if(ID == "LC131")
							forceUpdateUseInitPin = (byte)64;					// 0100 0000
						// Protocol 2 writes through the WiFi control and other protocols through
						// ioConfig. The LC104 group writes only when the last RunMonitor pass
						// found the DIP switch not in hardware configuration; otherwise ret stays
						// 0 and the settings are simply read back.
						if (ID != "LC104" && ID != "SC4104" && ID != "SC6104"){
							if(gIO.useProtocol==2)
								ret=wifi.UpdateWiFiConfig();
							else
								ret = ioConfig.UpdateModuleConfig(ref gIO,forceUpdateUseInitPin);
						}
						else {
							if(!hardwareConfig)
								ret=ioConfig.UpdateModuleConfig(ref gIO,forceUpdateUseInitPin);
						}
						// A non-zero result clears the flags and closes the form. Zero reloads the
						// settings, so the UI shows what the module accepted.
						if (ret != 0) {
							Var.waitFlag = false;
							runFlag = false;
							Close(); // timeout error, 0xeeee, or firmware update
						}
						else{
							LoadConfig();
						}
						#endregion

					}
				}catch(Exception ex){
					Var.waitFlag = false;
					EventCenter.Raise(ex.Message,"Show type code error");
				}
			}
			Var.waitFlag = false;
		}

		/// <summary>
		/// Reads the general configuration, then the model-specific settings, into the controls.
		/// The general read is skipped on protocol 2, where PIR modules use the WiFi control and no
		/// ioConfig exists.
		/// </summary>
		private void LoadConfig(){
			if(gIO.useProtocol != 2)
				ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

			#region ID PIR130 ,PIR230
			if(ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0){
				GetONDelay();
			}
			#endregion
			#region ID LC104,SC4104,SC6104
			if (ID == "LC104" || ID == "SC4104" || ID == "SC6104"){
				GetDisplayFormat();
			}
			#endregion
			#region ID LC104,LC103, SC4104,SC6104
			// LC103 has a DI connection setting but no ON delay.
			if ((ID == "LC104") || (ID == "SC4104") || (ID == "SC6104") || (ID == "LC103")){
				CheckDIConnection();
				if(ID!="LC103")
					GetONDelay();
			}

			else if(ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0 || ID.IndexOf("PIR231")>=0 || ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
				GetONDelay();
			}
			#endregion
			// The counting edges (Modbus only), read as the other windows with DI counters do.
			if(diCnt!=null)
				diCnt.LoadCntEdgeUI();
			//use ONDelayTime,DI connection, DisplayFormat(F/Co)
			int protocol = 0;
			if(gIO.isRemote)
				protocol = gIO.wantSetProtocol;
			else
				protocol = gIO.useProtocol;

			useDataFormat = (short)(gIO.FF & 0x03);
		}
		#region IO Function
		/// <summary>
		/// Writes the mode and, on success, reads it back so the combo or checkbox shows the
		/// module's stored mode. A non-zero status is returned unchanged.
		/// </summary>
		short EnableDIConnection(int flag){
			short ret = 0;
			CmdDebug cmdDbg = new CmdDebug("EnableDIConnection");
			ret = DIOProtocol.SetDIConnection(gIO,ref cmdDbg,(short)flag);
			if(ret == 0)
				CheckDIConnection();
			return ret;
		}
		short CheckDIConnection(){
			short ret = 0;
			short mode = 0;
			CmdDebug cmdDbg = new CmdDebug("GetDIConnection");
			ret = DIOProtocol.GetDIConnection(gIO,ref cmdDbg,ref mode);
			// For the LC104 group the combo index equals the mode, so mode 9 selects the "[9]"
			// entry, which exists only when ConfigID added the extra modes. Other models show any
			// non-zero mode as checked.
			if(ret == 0){
				if ((ID == "LC104") || (ID == "SC4104") || (ID == "SC6104")){
					cboDIConnect.SelectedIndex = (int)mode;
				}
				else {
					if(mode==0)
						cKDIConnection.Checked=false;
					else
						cKDIConnection.Checked=true;
				}
			}
			return ret;
		}

		/// <summary>
		/// The value sent is parsed again from txtOnDelay. On success, GetONDelay writes the
		/// module's stored value back into the box.
		/// </summary>
		short SetONDelay(short dly){
			short ret = 0;
			CmdDebug cmdDbg = new CmdDebug("SetONDelayTime");
			ret = DIOProtocol.SetONDelayTime(gIO,ref cmdDbg,System.Convert.ToInt16(txtOnDelay.Text));
			if(ret == 0)
				GetONDelay();
			return ret;
		}
		short GetONDelay(){
			short ret = 0;
			short dly = 0;
			CmdDebug cmdDbg = new CmdDebug("GetONDelayTime");
			ret = DIOProtocol.GetONDelayTime(gIO,ref cmdDbg,ref dly);
			if(ret == 0)
				txtOnDelay.Text = dly.ToString();
			return ret;
		}
		/// <summary>
		/// btnSetting_Click passes "C" when the Celsius radio button is checked and "F" otherwise.
		/// </summary>
		public short SetDisplayFormat(string format){
			short ret = 0;
			CmdDebug cmdDbg = new CmdDebug("SetDisplayFormat");
			ret = AIProtocol.SetDisplayFormat(gIO,ref cmdDbg,format);
			return ret;
		}
		public short GetDisplayFormat(){			//analog input display types:(00H: Celsius, 01H: Fahrenheit)
			short ret = 0;
			short format = 0;
			CmdDebug cmdDbg = new CmdDebug("GetDisplayFormat");
			ret = AIProtocol.GetDisplayFormat(gIO,ref cmdDbg,ref format);
			if(ret == 0){
				// Any non-zero format selects the Fahrenheit button.
				if(format == 0)
					rdoC.Checked = true;
				else
					rdoF.Checked = true;
			}
			return ret;
		}
		#endregion
		#endregion

		/// <summary>
		/// Tailors the designer layout to the module. It removes pages for absent channel types;
		/// then, per model, it shows the Configuration fields and creates the DIP switch, its
		/// labels, ConfigCtrl and the I/O controls; finally it applies the remote layout and the
		/// WDT page. The whole body is in one try, so the first exception stops every remaining
		/// step.
		/// </summary>
		private void ConfigID()
		{
			int y=0;
			try{
			lbBase.Width+=10;
			int h;
			// Set on the module for every ID.
			gIO.module.hasHardwareConfig = true;
			// Pages are found by Name. If no page matches, h ends equal to the page count and
			// RemoveAt throws, which ends ConfigID through the catch.
			if(gIO.module.diCh == 0){//if DI == 0
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbDI"){
						break;
					}
					h++;
				}
				tabAI.TabPages.RemoveAt(h);
			}

			// LC101 keeps the AI page even with no AI channels, because that page becomes the "I/O
			// Configuration" page holding LCAlarmCtrl.
			if(gIO.module.ID.IndexOf("LC101")<0) {
				if(gIO.module.aiCh == 0){//if AI == 0
					h=0;
					foreach(TabPage t in tabAI.TabPages){
						if(t.Name=="tbAI"){
							break;
						}
						h++;
					}
					tabAI.TabPages.RemoveAt(h);
				}
			}

			if(gIO.module.aoCh == 0){//if AO == 0
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbAO"){
						break;
					}
					h++;
				}
				tabAI.TabPages.RemoveAt(h);
			}
			// PIR models lose the DO page whatever doCh is.
			if(gIO.module.doCh == 0 || ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0 || ID.IndexOf("PIR231")>=0){//if DO == 0
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbDO"){
						break;
					}
					h++;
				}
				tabAI.TabPages.RemoveAt(h);
			}
			#region LC101
			if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0 || ID == "LC103"){
				cKDIConnection.Visible = false;

				if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
					cKDIConnection.Visible = false;
					lbDelayLimit.Visible=true;
					lbONDelay.Visible=true;
					txtOnDelay.Visible=true;
				}
				else{
					cKDIConnection.Visible=true;
					lbDelayLimit.Visible=false;
					lbONDelay.Visible=false;
					txtOnDelay.Visible=false;
				}

				// Among these three, only LC101 and LC102 with firmware at or above 0xA100 get a
				// watchdog; LC103 never does.
				if((ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0) && DCONDatabase.ToFirmware(gIO.module.Firmware) >= 0xA100)
					hasWDT = true;
				else
					hasWDT = false;
				supportModuleTypeCode=false;

				multiTypeCode = false;
				supportDelay = true;
				supportParity = true;

				// On DCON a four-switch DIP control goes below lbBase at the right edge of the
				// Configuration page. LC101/LC102 and LC103 differ in colour, in the last
				// constructor flag and in the base text.
				if(gIO.useProtocol<1){
					if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
						dipSW = new dipSwCtrl(gIO,OfflineFlag,lbBase.Top+lbBase.Height,4,Color.Black,false);
						tbConfiguration.Controls.Add(dipSW);

						dipSW.Left = tbConfiguration.Width - dipSW.Width;
						lbBase.Text = "Base = Rotary + 32";
					}
					else{
						dipSW = new dipSwCtrl(gIO,OfflineFlag,lbBase.Top+lbBase.Height,4,Color.Red,true);
						tbConfiguration.Controls.Add(dipSW);

						dipSW.Left = tbConfiguration.Width - dipSW.Width;
                        if(gIO.useProtocol<1)
						    lbBase.Text = "Base = Rotary + 0";
						else
						    lbBase.Text = "Base = Rotary + 1";
					}

					// One label per switch row at lbBase.Left; RunMonitor fills in the text.
					for (int i = 0; i < 4; i++){
						lbBit[i] = new Label();
						lbBit[i].Size= lbBase.Size;
						tbConfiguration.Controls.Add(lbBit[i]);
						lbBit[i].Location =  new Point(lbBase.Left,dipSW.SwitchLocation(i));
					}
				}
				else{
					// On other protocols these models get no DIP switch, and the base label is
					// hidden.
					lbBase.Visible=false;
				}
				#region ID LC101
				// LC101 and LC102 drop the DI and DO pages; their I/O is handled by LCAlarmCtrl on
				// the AI page, which is renamed.
				if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){

					h=0;
					foreach(TabPage t in tabAI.TabPages){
						if(t.Name=="tbDI"){
							break;
						}
						h++;
					}
					tabAI.TabPages.RemoveAt(h);
					h=0;
					foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbDO"){
							break;
						}
						h++;
					}
					tabAI.TabPages.RemoveAt(h);
					tbAI.Text="I/O Configuration";
					lcAlm = new LCAlarmCtrl(gIO,OfflineFlag);
					tbAI.Controls.Add(lcAlm);
					lcAlm.Location =  new Point(0,0);
				}
				else{
					// LC103 gets DICtrl on the DI page and DOCtrl on the DO page.
					di = new DICtrl(gIO,OfflineFlag);
					tbDI.Controls.Add(di);
					di.Top=10;
					doCtl = new DOCtrl(gIO,OfflineFlag);
					tbDO.Controls.Add(doCtl);
					doCtl.Width=tabAI.Width;
					doCtl.Top=di.Top+di.Height+5;
				}
				#endregion
				// Created after the support flags are set and added to TabPages[0], the
				// Configuration page, which ConfigID never removes.
				ioConfig = new ConfigCtrl(gIO,OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				tabAI.TabPages[0].Controls.Add(ioConfig);
			}
			#endregion
			#region LC131
			else if(ID == "LC131"){
				lbBase.Text = "Base = Rotary + 96";
				hasWDT = true;
				supportModuleTypeCode = false;
				// Marks the module as having DI active, for LC131 only.
				gIO.module.hasDIActive = true;
				multiTypeCode = false;
				supportDelay = true;
				supportParity = true;
				if(gIO.useProtocol<1){
					// The DIP switch's vertical position comes from btnSetting, and lbBase is
					// placed to its left.
					dipSW = new dipSwCtrl(gIO,OfflineFlag, btnSetting.Top-tbConfiguration.Top,4,Color.Black,false);
					tbConfiguration.Controls.Add(dipSW);

					dipSW.Left = tbConfiguration.Width - dipSW.Width;
					lbBase.Location =  new Point(dipSW.Left - lbBase.Width - 5,dipSW.Height - dipSW.Top - lbBase.Height);
					for (int i = 0; i < 4; i++){
						lbBit[i] = new Label();
						lbBit[i].Size= lbBase.Size;
						tbConfiguration.Controls.Add(lbBit[i]);
						lbBit[i].Location =  new Point(lbBase.Left,dipSW.SwitchLocation(i));
					}
				}
				else{
					lbBase.Visible=false;
				}
				di = new DICtrl(gIO,OfflineFlag);
				// Every LC131 DI/DO control stacks on TabPages[1]. The DI status, counters and
				// latches form one column; the alarm control sits right of the wider of counters
				// and latches plus 10, and DO sits below the alarm. For example, a counter control
				// 300 wide and a latch control 350 wide put diAlm.Left at di.Left + 360.
				tabAI.TabPages[1].Controls.Add(di);
				di.Top=10;

				diCnt = new DICntCtrl(gIO,OfflineFlag,false);
				tabAI.TabPages[1].Controls.Add(diCnt);
				diCnt.Left=di.Left;
				diCnt.Top=di.Top+di.Height+5;

				diLatch = new DILatchCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(diLatch);
				diLatch.Left=di.Left;
				diLatch.Top=diCnt.Top+diCnt.Height+5;

				diAlm= new DIAlarmCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(diAlm);
				diAlm.Left=diCnt.Left+Math.Max(diCnt.Width,diLatch.Width)+10;
				diAlm.Top=di.Top;

				doCtl= new DOCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(doCtl);
				doCtl.Location=new Point(diAlm.Left,diAlm.Top+diAlm.Height+5);

				tabAI.TabPages[1].Text = "I/O Configuration";
				// Over Modbus the counters' edge boxes make the DI column taller than the page: the
				// page then scrolls to the latches.
				tabAI.TabPages[1].AutoScroll = diLatch.Bottom > tabAI.TabPages[1].Height;
				ioConfig=new ConfigCtrl(gIO,OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				tabAI.TabPages[0].Controls.Add(ioConfig);
				lbONDelay.Visible=false;
				txtOnDelay.Visible=false;
				lbDelayLimit.Visible=false;
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbDO"){
						break;
					}
					h++;
				}
				// The DO page is removed because the DO control already sits on page 1.
				tabAI.TabPages.RemoveAt(h);
			}
			#endregion
			#region LC221 support Modbus
			else if(ID == "LC221"){
				// LC221 gets only its base text here; no ConfigCtrl or I/O controls are created in
				// this branch.
				lbBase.Text = "Base = Rotary + 64";
			}
			#endregion
			#region LC104,SC4104,SC6104
			#region Item
			else if (ID == "LC104" || ID == "SC4104" || ID == "SC6104") {
				lbDisplayFormat.Visible=true;
				lbDIConnection.Visible=true;
				cboDIConnect.Visible=true;
				lbONDelay.Visible=true;
				txtOnDelay.Visible=true;
				rdoC.Visible=true;
				rdoF.Visible=true;
				pC.Visible=true;
				pF.Visible=true;
				hasWDT = true;
				supportModuleTypeCode = false;
				multiTypeCode = false;
				supportDelay = true;
				supportParity = true;
				supportModbusEngineer = false;
				// A fixed base with no rotary part.
				lbBase.Text = "Base = 128";
				dipSW = new dipSwCtrl(gIO,OfflineFlag, lbBase.Top+lbBase.Height,4,Color.Red,false);
				tbConfiguration.Controls.Add(dipSW);

				dipSW.Left = tbConfiguration.Width - dipSW.Width;
				for (int i = 0; i < 4; i++){
					lbBit[i] = new Label();
					lbBit[i].Size= lbBase.Size;
					tbConfiguration.Controls.Add(lbBit[i]);
					lbBit[i].Location =  new Point(lbBase.Left,dipSW.SwitchLocation(i));
				}
				ioConfig=new ConfigCtrl(gIO,OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				tabAI.TabPages[0].Controls.Add(ioConfig);
				#region DI connection items
				// Firmware above 0x100 appends 18 more modes, making 26 entries. Each label gives
				// its index in hex, e.g. "[10]" is index 16, which keeps them aligned with the
				// modes CheckDIConnection reads back.
				if(DCONDatabase.ToFirmware(gIO.module.Firmware) > 0x100){
					cboDIConnect.Items.Add("[8]T100->T010->T001");
					cboDIConnect.Items.Add("[9]T100->T010->T001(Retentive)");
					cboDIConnect.Items.Add("[A]TXXX");
					cboDIConnect.Items.Add("[B]TXXX(Retentive)");
					cboDIConnect.Items.Add("[C]T100->T110->T111");
					cboDIConnect.Items.Add("[D]T100->T110->T111(Retentive)");
					cboDIConnect.Items.Add("[E]T100->T010->T001");
					cboDIConnect.Items.Add("[F]T100->T010->T001(Retentive)");
					cboDIConnect.Items.Add("[10]T100->T110->T111");
					cboDIConnect.Items.Add("[11]TXXX");
					cboDIConnect.Items.Add("[12]T100->T110->T111");
					cboDIConnect.Items.Add("[13]T100->T110->T111");
					cboDIConnect.Items.Add("[14]T100->T010->T001");
					cboDIConnect.Items.Add("[15]TXXX");
					cboDIConnect.Items.Add("[16]T100->T110->T111");
					cboDIConnect.Items.Add("[17]TTT1");
					cboDIConnect.Items.Add("[18]TTT1");
					cboDIConnect.Items.Add("[19]XXXX");
				}
				// The combo is disabled when the network address is non-zero and the protocol is
				// not DCON.
				if (gIO.netAddress != 0 && gIO.useProtocol != 0)
					cboDIConnect.Enabled = false;
				#endregion
				#endregion
				#region AI
				// AICtrl receives a one-element supported type code array.
				supportChannelTypeCode=new Byte[1];
				supportChannelTypeCode[0]=0x20;
				ai=new AICtrl(gIO,OfflineFlag,multiTypeCode,supportChannelTypeCode,useChannelTypeCode);
				tabAI.TabPages[1].Controls.Add(ai);
				ai.Top=10;
				#endregion
				#region Temperture
				temper= new TemperOffsetCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(temper);
				temper.Location=new Point(ai.Left+ai.Width+10,10);
				#endregion
				// y tracks the next free vertical position. The temperature alarm, added only for
				// firmware 0x0100 and above, takes that spot and pushes the DI control down.
				y=ai.Top+ai.Height+5;
				#region SC_TempAlarm
				if(Firmware>=0x0100){
					tAlarm= new SC_TempAlarmCtrl((CIO)gIO,OfflineFlag);
					tabAI.TabPages[1].Controls.Add(tAlarm);
					tAlarm.Top=y;
					y=tAlarm.Top+tAlarm.Height+5;
				}
				#endregion
				#region DI 104
				di = new DICtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(di);
				di.Top=y;
				#endregion
				#region DO 104
				doCtl = new DOCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(doCtl);
				doCtl.Top=di.Top+di.Height+5;
				doCtl.Width=tabAI.Width;
				#endregion
				tabAI.TabPages[1].Text = "I/O Status";
				// The DI and DO controls are stacked below the AI readings and the temperature alarm,
				// past the bottom of the page: the page scrolls to them.
				tabAI.TabPages[1].AutoScroll = true;
				// Removal here is by position: it drops the two pages that follow page 1 in the
				// current order, and that order depends on the earlier removals.
				tabAI.TabPages.RemoveAt(2);
				tabAI.TabPages.RemoveAt(2);
			}
			#endregion
			#region ID PIR130 ,ID PIR230,,ID PIR231
			else if(ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0 || ID.IndexOf("PIR231")>=0){
				#region Item
				lbDIConnection.Visible=false;
				cboDIConnect.Visible=false;
				lbONDelay.Visible=false;
				txtOnDelay.Visible=false;
				lbDelayLimit.Visible=false;
				rdoC.Visible=false;
				rdoF.Visible=false;
				pC.Visible=false;
				pF.Visible=false;
				hasWDT = false;
				supportModuleTypeCode = false;
				multiTypeCode = false;
				supportModbusEngineer = true;
				// On protocol 2, a WiFi control replaces the DIP switch and ConfigCtrl. hasDipSW
				// becomes false, so RunMonitor's switch reading is skipped for this case.
				if(gIO.useProtocol==2){
					#region LC Modbus
					lbONDelay.Visible=false;
					txtOnDelay.Visible=false;
					lbDelayLimit.Visible=false;

					lbBase.Visible=false;
					hasDipSW = false;
					supportDelay=false;
					supportParity=false;

					wifi = new wifiConfig(gIO,OfflineFlag);
					tbConfiguration.Controls.Add(wifi);
					wifi.LoadConfig();
					#endregion
				}
				else{
					#region LC DCON
                    lbBase.Text = "Base = Rotary + 160";
					if(gIO.useProtocol!=2){
						// Ten-switch DIP control, with btnSetting aligned to lbBase.
						dipSW = new dipSwCtrl(gIO,OfflineFlag, lbBase.Top+lbBase.Height,10,Color.Red);
						tbConfiguration.Controls.Add(dipSW);

						dipSW.Left = tbConfiguration.Width - dipSW.Width;
						btnSetting.Left = lbBase.Left;
						// For PIR130 below firmware 0x0107 on a non-DCON protocol, the switch and
						// its labels are hidden but still created, so RunMonitor can still write
						// to them.
						if(gIO.useProtocol>0){
							if(gIO.module.ID.IndexOf("PIR130")>=0 && DCONDatabase.ToFirmware(gIO.module.Firmware)<0x0107){
								dipSW.Visible=false;
								lbBase.Visible=false;
							}
						}
						// All ten labels exist for PIR modules, 120 by 14 on a white background.
						for (int i = 0; i < 10; i++){
							lbBit[i] = new Label();
							tbConfiguration.Controls.Add(lbBit[i]);
							lbBit[i].Location =  new Point(lbBase.Left,dipSW.SwitchLocation(i));
							lbBit[i].Width=120;
							lbBit[i].Height=14;
							lbBit[i].BackColor=Color.White;
							if(gIO.useProtocol>0){
								if(gIO.module.ID.IndexOf("PIR130")>=0 && DCONDatabase.ToFirmware(gIO.module.Firmware)<0x0107){
									lbBit[i].Visible=false;
								}
							}
						}
					}
					supportDelay=true;
					supportParity=true;

					ioConfig=new ConfigCtrl(gIO,OfflineFlag,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
					tabAI.TabPages[0].Controls.Add(ioConfig);
					#endregion
				}
				#endregion
				supportChannelTypeCode=new Byte[1];
				supportChannelTypeCode[0]=0x20;
				#region PIR_Alarm
				pir=new pirCtrl(gIO,OfflineFlag);
				tabAI.TabPages[1].Controls.Add(pir);
				#endregion
				tabAI.TabPages[1].Text = "I/O Status";
				// PIR models remove only the page at position 2.
				tabAI.TabPages.RemoveAt(2);
			}
			#endregion
			#region 540
			// Remote or slot-mounted modules (other than ru87K) hide the DIP switch and its first
			// four labels and get an iniComment control above btnSetting, which takes its width;
			// all others label the button "Set".
			if((gIO.isRemote||gIO.slotLocate>=0) && !gIO.module.ru87K) {
				lbBase.Visible=false;
				lbBit[0].Visible=false;
				lbBit[1].Visible=false;
				lbBit[2].Visible=false;
				lbBit[3].Visible=false;
				dipSW.Visible = false;
				iniCtrl = new iniComment(gIO);
				tabAI.TabPages[0].Controls.Add(iniCtrl);
				iniCtrl.Location= new Point(btnSetting.Left,btnSetting.Top-btnSetting.Height-10);
				btnSetting.Width= iniCtrl.Width;
				btnSetting.Text = "Write Configurations to I/O Module";
			}
			else
				btnSetting.Text = "Set";
			#endregion
			#region has WDT
			// The WDT control goes on the page named tbWDT. Without a watchdog, that page is
			// removed.
			if(hasWDT){
				wdt = new WDTCtrl(gIO,OfflineFlag);
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbWDT"){
						break;
					}
					h++;
				}
				tabAI.TabPages[h].Controls.Add(wdt);
				wdt.Top = 0 ;
			}
			else{
				h=0;
				foreach(TabPage t in tabAI.TabPages){
					if(t.Name=="tbWDT"){
						break;
					}
					h++;
				}
				tabAI.TabPages.RemoveAt(h);
			}
			#endregion
			}catch(Exception ex){
				EventCenter.Raise(ex.Message,"ConfigID failed ");
			}
		}
		#endregion
		#region Update
		/// <summary>
		/// Incremented by timer1_Tick and frm_LC_Closing; this form never reads it.
		/// </summary>
		private static int waitTicks = 0;
		/// <summary>
		/// Runs one polling pass: it reads the DIP switch, updates its labels and refreshes every
		/// I/O control for the model. With runFlag false it only sets the finish flags. It returns
		/// the GetTicks difference since startLoopTime as uint; when no pass ran, that is measured
		/// from the previous pass, or from 0 before the first one.
		/// </summary>
		public uint RunMonitor()
		{
			short step = 0;
			string[] onlyF=new string[10];
			string[] onlyM=new string[10];

			// onlyF texts apply to a switch reading 1 and onlyM texts to any other value. Indices
			// 0 to 3 serve the four-switch models and index 4 the PIR dust switch. PIR labels 6
			// and 9 are computed instead of taken from these arrays.
			onlyF[0]="DCON";	//Software Configuration
			onlyF[1]="Software Configuration";	//Software Configuration
			onlyF[2]="AA = Base + 16";
			onlyF[3]="INIT True";
			onlyF[4]="Dust";			//PIR--	4
			onlyF[5]="Sensitivity";			//PIR--	5
			onlyF[6]="Sensitivity";			//PIR--	6
			onlyF[7]="ON Time Control";			//PIR--	7
			onlyF[8]="ON Time Control";			//PIR--	8
			onlyF[9]="ON Time Control";			//PIR--	9
			onlyM[0]="Modbus RTU";	//Hardware Configuration
			onlyM[1]="Hardware Configuration";	//Hardware Configuration
			onlyM[2]="AA = Base";
			onlyM[3]="INIT False";
			onlyM[4]="Dawn";			//PIR--	4
			onlyM[5]="MSB";			//PIR--	5
			onlyM[6]="LSB";			//PIR--	6
			onlyM[7]="MSB";			//PIR--	7
			onlyM[8]="-";			//PIR--	8
			onlyM[9]="LSB";			//PIR--	9
			bool OnlyForInit = false;

			if (runFlag)
			{
				try
				{
					#region Host computer time and IO module update flag
					startLoopTime = gIO.GetTicks();			// Host computer time of the start of each IO module read/write
					gIO.updateFinished = false;				// IO module is being read/write
					#endregion

					// A remote offline module has no switch to read, so only the polling block
					// below runs.
					if (gIO.isRemote && gIO.isOffline) {
					}
					else {
						// && binds tighter than ||, so the test reads as (hasDipSW and DCON) or
						// LC104 group or PIR. Those models read the switch on any protocol except
						// protocol 2, which the inner check excludes.
						if (hasDipSW && gIO.useProtocol == 0 || (ID == "LC104" || ID == "SC4104" || ID == "SC6104" || ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0) || ID.IndexOf("PIR231")>=0) {
							if (gIO.useProtocol!=2) {
								// step records progress for the status bar message in the catch.
								step = 0;
								dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref OnlyForInit);
								step = 1;
								ioConfig.UpdateHardwareConfigUI(hardwareConfig);
								step = 100;
								// Each model maps switches to labels in its own order. For
								// LC101/LC102, switch 0 drives the fourth label lbBit[3], so a set
								// switch 0 shows onlyF[0] there.
								if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
									if(dipArray[0]==1)
										lbBit[3].Text=onlyF[0];
									else
										lbBit[3].Text=onlyM[0];

									if(dipArray[1]==1)
										lbBit[2].Text=onlyF[1];
									else
										lbBit[2].Text=onlyM[1];

									if(dipArray[2]==1)
										lbBit[1].Text=onlyF[2];
									else
										lbBit[1].Text=onlyM[2];

									if(dipArray[3]==1)
										lbBit[0].Text=onlyF[3];
									else
										lbBit[0].Text=onlyM[3];

								}
								else if(ID == "LC103"){
									if(dipArray[0]==1)
										lbBit[2].Text=onlyF[2];
									else
										lbBit[2].Text=onlyM[2];

									if(dipArray[1]==1)
										lbBit[3].Text=onlyF[3];
									else
										lbBit[3].Text=onlyM[3];

									if(dipArray[2]==1)
										lbBit[1].Text=onlyF[1];
									else
										lbBit[1].Text=onlyM[1];

									if(dipArray[3]==1)
										lbBit[0].Text=onlyF[0];
									else
										lbBit[0].Text=onlyM[0];
								}
								else if(ID == "LC104" || ID == "SC4104" || ID == "SC6104"){
									step = 101;
									if(dipArray[3] == 1)
										lbBit[3].Text = onlyF[3];
									else
										lbBit[3].Text = onlyM[3];

									if(dipArray[2] == 1)
										lbBit[2].Text = onlyF[2];
									else
										lbBit[2].Text = onlyM[2];

									if(dipArray[1] == 1)
										lbBit[1].Text = onlyF[1];
									else
										lbBit[1].Text = onlyM[1];

									if(dipArray[0] == 1)
										lbBit[0].Text = onlyF[0];
									else
										lbBit[0].Text = onlyM[0];
								}
								else if(ID == "LC131"){
									// LC131 asks dipSW for each switch state directly instead of
									// reading dipArray.
									if(dipSW.GetDipStatus(0) == 1)
										lbBit[0].Text = onlyF[3];
									else
										lbBit[0].Text = onlyM[3];

									if(dipSW.GetDipStatus(1) == 1)
										lbBit[1].Text = onlyF[2];
									else
										lbBit[1].Text = onlyM[2];

									if(dipSW.GetDipStatus(2) == 1)
										lbBit[2].Text = onlyF[1];
									else
										lbBit[2].Text = onlyM[1];

									if(dipSW.GetDipStatus(3) == 1)
										lbBit[3].Text = onlyF[0];
									else
										lbBit[3].Text = onlyM[0];
								}
								else if(ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0 || ID.IndexOf("PIR231")>=0){
									Int16[] pirONDelayTime1=new Int16[]{6,16,33,66,131,262,524,1049};
									string[] pirSenv=new string[]{"Maximum","High","Low","Minimum"};
									short pirSt,pirDl;
									#region Show Sensitivity and ONTime Front-End
									// Labels 5, 7 and 8 are hidden; label 6 shows the combined
									// sensitivity and label 9 the combined ON time.
									lbBit[5].Visible=false;
									lbBit[7].Visible=false;
									lbBit[8].Visible=false;
									if(dipArray[0]==1)
										lbBit[0].Text=onlyF[0];
									else
										lbBit[0].Text=onlyM[0];
									if(dipArray[1]==1)
										lbBit[1].Text=onlyF[1];
									else
										lbBit[1].Text=onlyM[1];
									if(dipArray[2]==1)
										lbBit[2].Text=onlyF[2];
									else
										lbBit[2].Text=onlyM[2];
									if(dipArray[3]==1)
										lbBit[3].Text=onlyF[3];
									else
										lbBit[3].Text=onlyM[3];
									if(dipArray[4]==1)
										lbBit[4].Text=onlyF[4];
									else
										lbBit[4].Text=onlyM[4];
									// Switches 5 and 6 form a two-bit index with switch 5 as the
									// high bit. For example, switch 5 = 1 and switch 6 = 0 give 2,
									// which shows "Low Sensitivity".
									pirSt=(Int16)(dipArray[6]+dipArray[5]*2);
									lbBit[6].Text=pirSenv[pirSt]+" Sensitivity";
									// Switches 7 to 9 form a three-bit index with switch 7 as the
									// high bit. For example, 1, 0, 1 give 5, which shows "ON Time
									// 262 Sec".
									pirDl=(Int16)(dipArray[9]+dipArray[8]*2+dipArray[7]*4);
									lbBit[9].Text="ON Time "+pirONDelayTime1[pirDl].ToString()+" Sec";
									#endregion
								}
							}
							step = 5;
						}
					}
					#region IO module update monitor
					if(gIO.module.ID.IndexOf("PIR130")>=0 || ID.IndexOf("PIR230")>=0 || ID.IndexOf("PIR231")>=0){

						pir.UpdateIOStatus(gIO);
					}
					else if(ID.IndexOf("LC101")>=0 || ID.IndexOf("LC102")>=0){
						// LC101/LC102 update DI, latches, counters and DO, with 2 ms pauses
						// between some reads. AI is read only at firmware 0xA100 and above, and
						// the watchdog only when present, with an extra pause when offline.
						lcAlm.UpdateDI();
						lcAlm.UpdateDILatch();
						Thread.Sleep(2);
						lcAlm.UpdateCnt();
						lcAlm.UpdateDO();
						if (Firmware >= 0xA100) {
							Thread.Sleep(2);
							lcAlm.UpdateLCAI();
						}
						if (hasWDT) {
							wdt.UpdateWDT();
							if(gIO.isOffline)
								Thread.Sleep(5);
						}
					}
					else{
						if(gIO.module.ID == "LC131") {
							// The LC131 alarm lock bits are refreshed before the DO update, so the
							// DO control reflects the current locks.
							lockBit = diAlm.UpdateAlarmStatus();
							doCtl.EnableAlarmLock(lockBit);
						}
						if(gIO.module.aiCh > 0) {
							useChannelTypeCode=ai.UpdateAI();
						}
						if (hasWDT) {
							wdt.UpdateWDT();
							if(gIO.isOffline)
								Thread.Sleep(10);
						}
						if(gIO.module.diCh > 0) {
							step = 6;
							di.UpdateDI();
							// Counter and latch updates need both controls; among the branches in
							// ConfigID, only LC131 creates them.
							if(diCnt!=null && diLatch!=null && ID != "LC104" && ID != "SC4104" && ID != "LC103"&& ID != "SC6104" && ID.IndexOf("PIR130")<0 && ID.IndexOf("PIR230")<0 && ID.IndexOf("PIR231")<0){
								#region DICnt,DILatch
								step = 7;
								diCnt.UpdateCnt();
								step = 8;
								diLatch.UpdateDILatch();
								#endregion
							}
						}
						#region DO
						if(gIO.module.doCh > 0) {
							step = 7;
							doCtl.UpdateDO();
						}
						#endregion
					}
					#endregion
					// Every pass that reaches here ends with a 20 ms pause.
					Thread.Sleep(20);
				} catch (Exception e) {
					// An exception ends the rest of the pass and shows the last step reached; the
					// flags below are still set.
					statusBar.Text = "RunMonitor Exception at step  " + step + "  "+ e.Message;
				}
				// oneLoopTime and updateFinished are set even after an exception, so shutdown is
				// never left waiting on a failed pass.
				gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;			// Time taken for read once
				gIO.updateFinished = true;			// IO module read/write is finished
			} else
				gIO.updateFinished = true;
			// Set on every call, including calls where runFlag is false.
			gIO.hasFinishFirstUpdate = true;
			return (uint)(gIO.GetTicks() - startLoopTime);	// return the time of read/write
		}
		//------------AA LC Error Information Catch-------------
		public void OnExceptionMessage(string exceptionSource, string msg)
		{
			// Messages are shown only between the first activation and shutdown.
			if(activated){
				MessageBox.Show(exceptionSource,msg);
			}
		}
		public void OnConfigEvent(int grade, string title, string message)
		{
			if(activated){
				// Grades 0 and 4 update the status bar and log if logging is enabled. Grade 1
				// shows a box and logs. Grade 2 closes the form. Grade 3 logs and shows a box.
				// Grades 5, 7 and 8 show fixed Var messages titled with the title. Any other grade
				// is ignored.
				switch(grade){
					case 0://Show the information in status
					case 4:
						if(ckLogOption.Checked){
							// Titles about AI range and host watchdog timeouts are never logged,
							// but they still reach the status bar.
							if(title.IndexOf("Analog Input Under Range")>=0 || title.IndexOf("Analog Input Exceed Range")>=0 || title.IndexOf("Host WDT Timeout")>=0){
							}
							else
								lstEvent.Items.Add(title + "==>" + message);
						}
						statusBar.Text=title + "==>" + message; //status
						break;
					case 1://Show the message
						MessageBox.Show(message, title);
						lstEvent.Items.Add(title + "==>" + message);
						break;
					case 2://Force to close the software
						if(ckLogOption.Checked)
							lstEvent.Items.Add(title + "==>" + message);
						MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
						// runFlag is cleared before Close, so no further pass talks to the module.
						runFlag = false;
						Close();
						break;
					case 3:
						lstEvent.Items.Add(title + "==>" + message);
						MessageBox.Show(Var.msg_CommunicationConfigError,  message);
						break;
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
		}
		/// <summary>
		/// Relies on the objects ConfigID created: wifi on protocol 2 and ioConfig otherwise. PIR
		/// modules list no LC alarm or WDT version.
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
			if(gIO.useProtocol==2){
				lstAbout.Items.Add(wifi.assemName + ".dll Version :" + wifi.assemVer);
			}
			else{
				lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
			}
			if(gIO.module.ID.IndexOf("PIR130") >= 0 || gIO.module.ID.IndexOf("PIR230") >= 0 || gIO.module.ID.IndexOf("PIR231") >= 0 ){
			}
			else{
				if(gIO.module.ID.IndexOf("LC101") >= 0 || gIO.module.ID.IndexOf("LC102") >= 0)
				lstAbout.Items.Add(lcAlm.assemName + ".dll Version :" + lcAlm.assemVer);
				if(hasWDT)
					lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
			}
		}

		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try{
				int i;
				// Each log line is passed to gIO.LogProtocol in list order; an exception stops the
				// remaining lines.
				for(i = 0; i<lstEvent.Items.Count; i++){
					gIO.LogProtocol(lstEvent.Items[i].ToString());
				}
			}
			catch(Exception ex){
				EventCenter.Raise(ex.Message,"Exception at SaveEventMessage");
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}
		#endregion
		#region form Properties
		/// <summary>
		/// Converted so it can be compared numerically with thresholds such as 0x0100 and 0xA100.
		/// </summary>
		private int Firmware{
			get { return (DCONDatabase.ToFirmware(gIO.module.Firmware));}
		}
		private string ID{
			get { return gIO.module.ID;}
		}
		private short AICh{
			get { return gIO.module.aiCh;}
		}
		private short DOCh{
			get { return gIO.module.doCh;}
		}
		#endregion
		private void frm_LC_Activated(object sender, System.EventArgs e)
		{
			// Only the first activation starts polling and enables event display.
			if(!frmActivated){
				frmActivated = true;
				runFlag = true;
				activated=true;
			}
		}
		/// <summary>
		/// Enabled by frm_LC_Closing when a pass was still running. Each tick retries the shutdown;
		/// once updateFinished is true it sets quit, optionally saves the command pool, sets
		/// canShutdown, unsubscribes and stops itself.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			waitTicks++;
			if (gIO.updateFinished) {
				gIO.quit = true;
				runFlag = false;
				// In debug mode the command pool for the active protocol is saved.
				if(Utility.Debug){
					if(gIO.useProtocol >= 1){
						if(!gIO.hasModbusTable){
							gIO.SaveModbusPool(true,false);
						}else{
							gIO.SaveModbusPool(true,false);
						}
					}
					if(gIO.useProtocol < 1){
						gIO.SaveDCONPool(true,false);
					}
				}
				activated=false;
				updateFinished = true;
				canShutdown = true;
				EventCenter.ProtocolChangedEvent -= new LANNOTRA.EventCenter.ProtocolChangedHandler(OnProtocolChanged);
				timer1.Enabled=false;
			}
		}

		/// <summary>
		/// Stops polling, clears hasFinishFirstUpdate and waits 100 ms. If no pass is running it
		/// finishes shutdown at once; otherwise timer1 finishes it. e.Cancel is never set, so the
		/// form closes in both cases.
		/// </summary>
		private void frm_LC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Stop for UIUpadate
			runFlag=false;							//close updateFinished in runmonitor
            gIO.hasFinishFirstUpdate = false;
			Thread.Sleep(100);
			waitTicks++;
			if (gIO.updateFinished) {
				gIO.quit = true;
				runFlag = false;
				if(Utility.Debug){
					if(gIO.useProtocol >= 1){
						if(!gIO.hasModbusTable){
							gIO.SaveModbusPool(true,false);
						}else{
							gIO.SaveModbusPool(true,false);
						}
					}
					if(gIO.useProtocol < 1){
						gIO.SaveDCONPool(true,false);
					}
				}
				activated=false;
				updateFinished = true;
				canShutdown = true;
				EventCenter.ProtocolChangedEvent -= new LANNOTRA.EventCenter.ProtocolChangedHandler(OnProtocolChanged);
			}
			else timer1.Enabled = true;
		}

		/// <summary>
		/// Replaces the log list with four lines per register of the DCON or Modbus table: name,
		/// command, reply and status.
		/// </summary>
		private void btnShowCmd_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
			if(gIO.useProtocol < 1){
				System.Collections.Generic.List<DCONReg> list=gIO.ShowDCONTable();
				if(list.Count>0){
					foreach (DCONReg rg in list) {
						lstEvent.Items.Add(rg.cmdName);
						lstEvent.Items.Add("cmd = " + rg.cmd);
						lstEvent.Items.Add("rec = " + rg.rec);
						lstEvent.Items.Add("err = " + rg.recStatus);
					}
				}
			}
			else{
				System.Collections.Generic.List<ModbusReg> list=gIO.ShowModbusTable();
				if(list.Count>0){
					foreach (ModbusReg rg in list) {
						lstEvent.Items.Add(rg.cmdName);
						lstEvent.Items.Add("cmd = " + rg.cmd);
						lstEvent.Items.Add("rec = " + rg.rec);
						lstEvent.Items.Add("err = " + rg.recStatus);
					}
				}
			}
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			UpdateSummarize();
		}
		#region Button CHT <-> ENG
		#region LoadUIText
		/// <summary>
		/// Applies the language loaded by Document.LoadUIText to control texts and sets Tahoma
		/// fonts.
		/// </summary>
		private void LoadUIText()
		{
            FontStyle style = new FontStyle();	//Font Style
            float size = 10;					//Font Size

			int y=0;
			Document.LoadUIText(ref gIO);

			try{
				#region Set UI Language & Format
				// Only the form's top-level controls get Tahoma, keeping their existing size and
				// style; nested controls keep their fonts.
				foreach (Control c in base.Controls) {
					style = c.Font.Style;
					size = c.Font.Size;
					c.Font = new Font("Tahoma",size,style);

					// Combo, text, radio and list controls are left untouched, so user values and
					// list contents are never translated.
					if (c is ComboBox){}
					else if (c is TextBox){}
					else if (c is RadioButton){}
					else if(c is Panel){
						foreach(Control c1 in c.Controls)
						{
							y=0;
							// The trimmed text is compared with each uiName entry and the first
							// match is replaced with uiValue at the same index. For example, if
							// uiName[3] is "Exit", a button reading "Exit" becomes uiValue[3];
							// uiValue must therefore be at least as long as uiName.
							foreach(string txt in gIO.uiName)
							{
								if (c1.Text.Trim()== txt) { c1.Text = gIO.uiValue[y];break;}
								y++;
							}
						}
					}
					else if (c is TabControl){
						//----------------TabControl(First level)
						TabControl tab=(TabControl)c;
						// The walk descends into tab pages, Panels and nested TabControls up to
						// three levels deep; anything deeper keeps its text.
						for (int j = 0; j < tab.TabPages.Count; j++) {//Replace the first level TapPage Constraint
							y=0;
							foreach(string txt in gIO.uiName)
							{
								if (tab.TabPages[j].Text.Trim() == txt) {tab.TabPages[j].Text = gIO.uiValue[y];break;}
								y++;
							}

							foreach(Control c1 in tab.TabPages[j].Controls)
							{
								if (c1 is ComboBox){continue;}
								else if (c1 is TextBox){continue;}
								else if (c1 is NumericUpDown){continue;}
								else if (c1 is ListBox){continue;}
								else if(c1 is Panel){//Replace the second level Panel Constraint
									foreach(Control c2 in c1.Controls)
									{
										y=0;
										foreach(string txt in gIO.uiName)
										{
											if (c2.Text.Trim()== txt) { c2.Text = gIO.uiValue[y];break;}
											y++;
										}
									}
								}
								else if (c1 is TabControl){
									//----------------TabControl(Second level)
									TabControl tab1=(TabControl)c1;
									for (int i = 0; i < tab1.TabPages.Count; i++) {
										y=0;
										foreach(string txt in gIO.uiName)
										{
											if (tab1.TabPages[i].Text.Trim() == txt) {tab1.TabPages[i].Text = gIO.uiValue[y];break;}
											y++;
										}

										foreach(Control c2 in tab1.TabPages[i].Controls)
										{
											if (c2 is ComboBox){continue;}
											else if (c2 is TextBox){continue;}
											else if (c2 is NumericUpDown){continue;}
											else if (c2 is ListBox){continue;}
											else if (c2 is Panel){//Replace the second level Panel Constraint
												foreach(Control c3 in c2.Controls)
												{
													y=0;
													foreach(string txt in gIO.uiName)
													{
														if (c3.Text.Trim()== txt) { c3.Text = gIO.uiValue[y];break;}
														y++;
													}

												}
											}
											else if (c2 is TabControl){
												//----------------TabControl(Third Level)
												TabControl tab2=(TabControl)c2;
												for (int x = 0; x < tab2.TabPages.Count; x++) {
													y=0;
													foreach(string txt in gIO.uiName)
													{
														if (tab2.TabPages[x].Text.Trim() == txt) {tab2.TabPages[x].Text = gIO.uiValue[y];break;}
														y++;
													}

													foreach(Control c3 in tab2.TabPages[x].Controls)
													{
														if (c3 is ComboBox){continue;}
														else if (c3 is TextBox){continue;}
														else if (c3 is NumericUpDown){continue;}
														else if (c3 is ListBox){continue;}
														else if (c3 is Panel){
															//Replace the third level  Panel Constraint
															foreach(Control c4 in c3.Controls)
															{
																y=0;
																foreach(string txt in gIO.uiName)
																{
																	if (c4.Text.Trim()== txt) { c4.Text = gIO.uiValue[y];break;}
																	y++;
																}

															}
														}
														else
														{
															y=0;
															foreach(string txt in gIO.uiName)
															{
																if (c3.Text.Trim() == txt) {c3.Text = gIO.uiValue[y];break;}
																y++;
															}
														}

													}
												}
											}
											else
											{
												y=0;
												foreach(string txt in gIO.uiName)
												{
													if (c2.Text.Trim() == txt) {c2.Text = gIO.uiValue[y];break;}
													y++;
												}
											}

										}
									}
								}
								else
								{
									y=0;
									foreach(string txt in gIO.uiName)
									{
										if (c1.Text.Trim() == txt) {c1.Text = gIO.uiValue[y];break;}
										y++;
									}
								}
							}
						}
					}
					else if(c is ListBox){}
					else
					{
						y=0;
						foreach(string txt in gIO.uiName)
						{
							if (c.Text.Trim() == txt) {c.Text = gIO.uiValue[y];break;}
							y++;
						}
					}
				}
				#endregion
			}
			catch(Exception ex){
				EventCenter.Raise(ex.Message,"Exception at LoadUILanguage");
			}
		}
		#endregion
		#region GetUIText
		/// <summary>
		/// Mirrors LoadUIText's walk, passing each control's Name and trimmed Text to
		/// Document.AddUITextToIO. Empty texts are skipped, except tab page texts, which are always
		/// passed.
		/// </summary>
		private void GetUIText()
		{
			string key=string.Empty;
			string name=string.Empty;
			string v=string.Empty;
			try{
				#region Retreve String from UI
				foreach (Control c in base.Controls) {

					if (c is ComboBox){}
					else if (c is TextBox){}
					else if(c is Panel){
						foreach(Control c1 in c.Controls)
						{
							key=c1.Name.Trim();
							v=c1.Text.Trim();
							if (v !="" && v != null){
								Document.AddUITextToIO(key,v,gIO);
							}
						}
					}
					else if (c is TabControl){
						//----------------TabControl(First level)
						TabControl tab=(TabControl)c;
						for (int j = 0; j < tab.TabPages.Count; j++) {//Replace the first level TapPage Constraint
							key=tab.TabPages[j].Name.Trim();
							v=tab.TabPages[j].Text.Trim();
							Document.AddUITextToIO(key,v,gIO);

							foreach(Control c1 in tab.TabPages[j].Controls)
							{
								if (c1 is ComboBox){continue;}
								else if (c1 is TextBox){continue;}
								else if (c1 is NumericUpDown){continue;}
								else if (c1 is ListBox){continue;}
								else if(c1 is Panel){//Replace the second level Panel Constraint
									foreach(Control c2 in c1.Controls)
									{
										key=c2.Name.Trim();
										v=c2.Text.Trim();
										if (v !="" && v != null){
											Document.AddUITextToIO(key,v,gIO);
										}
									}
								}
								else if (c1 is TabControl){
									//----------------TabControl(Second level)
									TabControl tab1=(TabControl)c1;
									for (int i = 0; i < tab1.TabPages.Count; i++) {
										key=tab1.TabPages[i].Name.Trim();
										v=tab1.TabPages[i].Text.Trim();
										Document.AddUITextToIO(key,v,gIO);

										foreach(Control c2 in tab1.TabPages[i].Controls)
										{
											if (c2 is ComboBox){continue;}
											else if (c2 is TextBox){continue;}
											else if (c2 is NumericUpDown){continue;}
											else if (c2 is ListBox){continue;}
											else if (c2 is Panel){//Replace the second level Panel Constraint
												foreach(Control c3 in c2.Controls)
												{
													key=c3.Name.Trim();
													v=c3.Text.Trim();
													if (v !="" && v != null){
														Document.AddUITextToIO(key,v,gIO);
													}
												}
											}
											else if (c2 is TabControl){
												//----------------TabControl(Third Level)
												TabControl tab2=(TabControl)c2;
												for (int x = 0; x < tab2.TabPages.Count; x++) {
													key=tab2.TabPages[x].Name.Trim();
													v=tab2.TabPages[x].Text.Trim();
													Document.AddUITextToIO(key,v,gIO);

													foreach(Control c3 in tab2.TabPages[x].Controls)
													{
														if (c3 is ComboBox){continue;}
														else if (c3 is TextBox){continue;}
														else if (c3 is NumericUpDown){continue;}
														else if (c3 is ListBox){continue;}
														else if (c3 is Panel){
															//Replace the third level  Panel Constraint
															foreach(Control c4 in c3.Controls)
															{
																key=c4.Name.Trim();
																v=c4.Text.Trim();
																if (v !="" && v != null){
																	Document.AddUITextToIO(key,v,gIO);
																}
															}
														}
														else
														{
															key=c3.Name.Trim();
															v=c3.Text.Trim();
															if (v !="" && v != null){
																Document.AddUITextToIO(key,v,gIO);
															}
														}

													}
												}
											}
											else{
												key=c2.Name.Trim();
												v=c2.Text.Trim();
												if (v !="" && v != null){
													Document.AddUITextToIO(key,v,gIO);
												}

											}

										}
									}
								}
								else
								{
									key=c1.Name.Trim();
									v=c1.Text.Trim();
									if (v !="" && v != null){
										Document.AddUITextToIO(key,v,gIO);
									}
								}
							}
						}
					}
					else if(c is ListBox){}
					else{
						key=c.Name.Trim();
						v=c.Text.Trim();
						if (v !="" && v != null){
							Document.AddUITextToIO(key,v,gIO);
						}
					}
				}
				#endregion

			}
			catch(Exception ex){
				EventCenter.Raise(ex.Message,"Exception at SaveUILanguage");
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// The Summary page button saves the I/O summary through gIO.
		/// </summary>
		private void btnCmdConfig_Click(object sender, System.EventArgs e)
		{
			gIO.SaveIOSummary();
		}
		#endregion
	}
}
