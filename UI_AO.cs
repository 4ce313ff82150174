/*
 * Shows and edits one analog-output module in a tabbed window. The constructor hands the module to
 * ConfigID, which uses the module ID to pick the pages, option flags and supported type codes,
 * remove the unused tabs and place the child controls. On Load the base texts are recorded and
 * translated, LoadConfig copies the module's TT and FF bytes into the configuration boxes, and
 * RunMonitor makes one read pass over whichever child controls exist. The first Activated event
 * sets runFlag, frmActivated and activated, which gate the monitor and every change handler that
 * writes FF bits or dimming settings back through gIO. Closing and timer1_Tick finish the shutdown
 * only once gIO.updateFinished shows no monitor pass is running, and then drop the protocol-change
 * subscription.
 */
namespace LANNOTRA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics;
    using System.Threading;
    using System.IO; //for StreamReader
    using System.Windows.Forms;

    //IO
    using System.Reflection;
    using System.Collections.Generic;//for list cmd

    /// <summary>
    /// One instance serves one module window. gIO is the module object that every child control is
    /// built on, and the change handlers, the summary lists and the shutdown flags all read and
    /// write it, so replacing gIO outside LoadConfig would leave the child controls pointing at the
    /// old object.
    /// </summary>
    public class UI_AO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Counted by the timer and the closing handler; nothing shown reads it.
        /// </summary>
        private static int waitTicks = 0;
        /// <summary>
        /// Closes the window through btnExit_Click, which first clears runFlag so no further
        /// monitor pass does work.
        /// </summary>
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbAO;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.TabControl tabAO;
        private System.Windows.Forms.Label lbDataFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Label lbSlewRate;
        private System.Windows.Forms.ComboBox cboSlewRate;
        private System.Windows.Forms.Label lbTypeCode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.TabPage tbDI;
        private System.Windows.Forms.Label lbFastMode;
        private System.Windows.Forms.ComboBox cboFastMode;
        private System.Windows.Forms.Label lbDimCtrl;
        private System.Windows.Forms.ComboBox cboDimCtrl;
        private System.Windows.Forms.Label lbDI1Rise;
        private System.Windows.Forms.Label lbDI1Fall;
        private System.Windows.Forms.ComboBox cboDI1Fall;
        private System.Windows.Forms.Label lbDI2Rise;
        private System.Windows.Forms.Label lbDI2Fall;
        private System.Windows.Forms.Label lbDimBright;
        private System.Windows.Forms.ComboBox cboToggleTime;
        private System.Windows.Forms.Label lbToggleOffTime;
        private System.Windows.Forms.Label lbOfftimeunit;
        private System.Windows.Forms.Label lbVoltage;
        private System.Windows.Forms.Label lbMinVoltage;
        private System.Windows.Forms.ComboBox cboVoltage;
        /// <summary>
        /// Visible only when ConfigID set hasDSub (87024D and 87028CD IDs). GetDSubStatus writes
        /// "Connected" or "Disconnected" here only after a successful read.
        /// </summary>
        private System.Windows.Forms.TextBox txtDSub;
        private System.Windows.Forms.Label lbDSub;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Button btnShowCmd;
        /// <summary>
        /// Enabled by frmAO_Closing only when a monitor pass was still running. timer1_Tick then
        /// polls gIO.updateFinished and finishes the shutdown.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox lstIO;
        private Button btnCmdConfig;
        /// <summary>
        /// Stays null because InitializeComponent creates the image list and the timer without a
        /// container, so Dispose passes straight to base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The module being shown. It is set in the constructor before ConfigID, because the ID,
        /// Firmware and channel-count properties all read gIO.module. LoadConfig reassigns it to
        /// the object it is given.
        /// </summary>
        public CIO gIO;
        /// <summary>
        /// The form's own flag, set true by the shutdown paths. It is separate from
        /// gIO.updateFinished, which RunMonitor clears at the start of a pass and sets at its end.
        /// </summary>
        public bool updateFinished = true;
        /// <summary>
        /// The tick count taken at the start of the last pass that did work. RunMonitor measures
        /// both gIO.oneLoopTime and its return value from here.
        /// </summary>
        private double startLoopTime = 0;
        /// <summary>
        /// Becomes true only when timer1_Tick or frmAO_Closing has found no pass running and
        /// unsubscribed from protocol changes.
        /// </summary>
        public bool canShutdown = false;
        /// <summary>
        /// Filled with the module's type code by ioConfig.GetConfig in each ConfigID branch.
        /// </summary>
        private byte useTT = 0;
        /// <summary>
        /// Filled with the module's format byte by ioConfig.GetConfig in each ConfigID branch, next
        /// to useTT.
        /// </summary>
        private byte useFF = 0;

        /// <summary>
        /// The has* flags record which child controls ConfigID created. RunMonitor and LoadVer test
        /// them before touching a control, so a flag set without its control leads to a null
        /// dereference.
        /// </summary>
        private bool hasDILatch = false;
        private bool hasWDT = false;
        private bool hasCnt = false;
        private bool hasAI = false;
        private bool hasDI = false;
        private bool hasDO = false;
        /// <summary>
        /// When set, LoadConfig selects cboFastMode from FF bit 5, and the fast-mode label and box
        /// stay visible.
        /// </summary>
        private bool hasFastMode = false;
        /// <summary>
        /// True for modules whose AO channels each carry a type code. When false, the module-wide
        /// code comes from cboTypeCode, and LoadConfig and btnSetting_Click parse it from the
        /// "[HH]" prefix.
        /// </summary>
        private bool multiTypeCode = false;
        /// <summary>
        /// The format bits FF &amp; 3, refreshed by LoadConfig and by the DIP-switch path of
        /// RunMonitor.
        /// </summary>
        private Int16 useDataFormat = 0;

        public string assemName=string.Empty;
        public string assemVer=string.Empty;
        /// <summary>
        /// Set once, by the first Activated event. OnConfigEvent shows nothing until then, and the
        /// format, fast-mode and slew-rate handlers also require it.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Cleared for the duration of each Load* dimming reader, so that setting SelectedIndex in
        /// code does not re-enter the matching change handler and write the same value back.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// RunMonitor does its reads only while this is true. The Activated event sets it; exit, a
        /// Quit event, a failed configuration write and the closing paths clear it.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Passed unchanged to every child control's constructor.
        /// </summary>
        public bool OfflineFlag = false;
        /// <summary>
        /// Index 0 holds the module-wide AO type code when a single type code is used.
        /// </summary>
        private byte[] useAoChannelTypeCode = new byte[256];
        /// <summary>
        /// Replaced in ConfigID by an array sized to the codes the module accepts, which is then
        /// handed to AOCtrl. The 256-byte initial array is what AOCtrl gets only if a branch leaves
        /// it untouched.
        /// </summary>
        private byte[] supportAoChannelTypeCode = new byte[256];
        /// <summary>
        /// Replaced by ai.UpdateAI() during ConfigID and on every monitor pass, and then fed to the
        /// alarm controls.
        /// </summary>
        private byte[] useAiChannelTypeCode = new byte[256];
        /// <summary>
        /// The AI type codes offered by the 26-family AICtrl: ConfigID replaces this with eight
        /// entries.
        /// </summary>
        private byte[] supportAiChannelTypeCode = new byte[256];
        /// <summary>
        /// The four support flags below are passed by value to ConfigCtrl's constructor, so any
        /// change made after that constructor runs reaches only this form's own format list.
        /// </summary>
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportSafeValue = false;
        private bool supportModuleTypeCode = false;
        private byte useSlewRate = 0;
        /// <summary>
        /// Set for the 87024D and 87028CD IDs. It shows the D-Sub box and makes RunMonitor call
        /// GetDSubStatus at the end of each pass.
        /// </summary>
        private bool hasDSub = false;
        /// <summary>
        /// Set where a dipSwCtrl exists: LC221 and LC223 under DCON, Z2024/ZT-2024 and
        /// Z2026/ZT-2026. RunMonitor reads the switches only when it is true.
        /// </summary>
        private bool hasDipSW = false;
        /// <summary>
        /// Filled by the DIP-switch control. Entries 0-3 drive the LC bit labels in RunMonitor.
        /// </summary>
        byte[] dipArray = new byte[16];
        /// <summary>
        /// The four hardware* fields are outputs of dipSW.UpdateDipSwitch. hardwareConfig decides
        /// whether the switch format overrides FF and whether the format box is locked.
        /// </summary>
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;
        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        private string savePath = string.Empty;
        //UserDefine
        Label[] lbBit = new Label[4];
        /// <summary>
        /// The largest bottom edge among the controls placed in the LC221 branch of ConfigID.
        /// </summary>
        private int maxHiUI = 0;

        /// <summary>
        /// The child controls below are created only by the ConfigID branches that need them, so
        /// any of them may be null for a given module.
        /// </summary>
        ConfigCtrl ioConfig;
        WDTCtrl wdt;
        MultiAIAlarmCtrl aiAlarm;
        MultiDOAlarmCtrl alarmDO;
        aiAlarmCtrl simpleAIAlrm;
        DOAlarmCtrl simpleDOAlrm;
        iniComment iniCtrl;
        dipSwCtrl dipSW;
        DICntCtrl diCnt;
        DICtrl di;
        DILatchCtrl diLatch;
        AICtrl ai;
        AOCtrl ao;
        DOCtrl dout;

        /// <summary>
        /// The protocol handler is registered before ConfigID, and the unsubscribe happens in
        /// timer1_Tick or frmAO_Closing. A failure in ConfigID is only reported, so the form may
        /// open without its controls.
        /// </summary>
        public UI_AO(CIO io, bool ifOffline)
        {
            // Its name and version are listed on the About page by LoadVer.
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName aName = asm.GetName();

            assemName = aName.Name;
            assemVer = aName.Version.ToString();
            canShutdown = false;
            // Builds the designer controls first, because ConfigID adds to and removes from tabAO
            // and positions controls against btnSetting.
            InitializeComponent();

            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            try
            {
                // Assigned before ConfigID, because every ID test there reads gIO.module.ID.
                gIO = io;
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch(Exception se)
            {
                EventCenter.Raise(se.Message, "Init UI failed ");
            }
        }
        /// <summary>
        /// Writes the offline command list as an ini file named from the module's parameters, under
        /// Document.searchResultPath. useGET is true for protocol values 1 and above (the Modbus
        /// values), and then nothing is written.
        /// </summary>
        public void SaveOffCmd()
        {
            bool useGET = (gIO.useProtocol >= 1);
            if (!useGET)
            {
                string savePath = Document.searchResultPath;
                // For example, a module whose parameter text is P gets the file "P.ini"; the text
                // itself comes from Utility.ToIOParameter.
                string fileName = Utility.ToIOParameter(gIO) + ".ini";
                Log saveLog = new Log(savePath, fileName);
                // The file is opened with a [SYSTEM] header, and the collected lines are then
                // written in one Overwrite call.
                saveLog.OpenOverwrite("[SYSTEM]");

                List<string> str = new List<string>();
                str.Add("[COMMENTS]");
                // The comment lines kept by OffLineIO.INIComment go directly under [COMMENTS],
                // before the count.
                foreach (string comment in OffLineIO.INIComment)
                {
                    str.Add(comment);
                }

                // The count is written in hex. For example, 26 commands give "TOTAL=1A".
                str.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));

                int cnt = 0;
                // offlineTitleList is indexed by cnt, so it must hold at least as many entries as
                // offlineCmdList.
                foreach (string sLine in gIO.offlineCmdList)
                {
                    // Each line is "title=command", pairing entries by position.
                    str.Add(string.Format("{0}={1}", gIO.offlineTitleList[cnt], sLine));
                    cnt++;
                }
                saveLog.Overwrite(str);
            }
        }
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Only rebuilds the two lists from what gIO already holds; no command is sent to the
            // module here.
            UpdateSummarize();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so this branch does not run and only the
            // base disposal happens.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_AO));
            this.btnExit = new System.Windows.Forms.Button();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.btnShowCmd = new System.Windows.Forms.Button();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbAO = new System.Windows.Forms.TabPage();
            this.txtDSub = new System.Windows.Forms.TextBox();
            this.lbDSub = new System.Windows.Forms.Label();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBase = new System.Windows.Forms.Label();
            this.lbFastMode = new System.Windows.Forms.Label();
            this.cboFastMode = new System.Windows.Forms.ComboBox();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbSlewRate = new System.Windows.Forms.Label();
            this.cboSlewRate = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbAddress = new System.Windows.Forms.Label();
            this.tabAO = new System.Windows.Forms.TabControl();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tbAlarm = new System.Windows.Forms.TabPage();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.tbDI = new System.Windows.Forms.TabPage();
            this.lbVoltage = new System.Windows.Forms.Label();
            this.lbMinVoltage = new System.Windows.Forms.Label();
            this.cboVoltage = new System.Windows.Forms.ComboBox();
            this.lbOfftimeunit = new System.Windows.Forms.Label();
            this.lbToggleOffTime = new System.Windows.Forms.Label();
            this.cboToggleTime = new System.Windows.Forms.ComboBox();
            this.lbDimBright = new System.Windows.Forms.Label();
            this.lbDI2Rise = new System.Windows.Forms.Label();
            this.lbDI2Fall = new System.Windows.Forms.Label();
            this.lbDI1Rise = new System.Windows.Forms.Label();
            this.lbDI1Fall = new System.Windows.Forms.Label();
            this.cboDI1Fall = new System.Windows.Forms.ComboBox();
            this.lbDimCtrl = new System.Windows.Forms.Label();
            this.cboDimCtrl = new System.Windows.Forms.ComboBox();
            this.tbSummary = new System.Windows.Forms.TabPage();
            this.btnCmdConfig = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lstIO = new System.Windows.Forms.ListBox();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.imgList = new System.Windows.Forms.ImageList();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.tbEvent.SuspendLayout();
            this.tbAO.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tabAO.SuspendLayout();
            this.tbDI.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(6, 394);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(74, 24);
            this.btnExit.TabIndex = 50;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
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
            this.tbEvent.Size = new System.Drawing.Size(861, 355);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(375, 323);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(200, 323);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 323);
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
            this.lstEvent.Size = new System.Drawing.Size(855, 306);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(531, 323);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(861, 355);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbAO
            // 
            this.tbAO.Controls.Add(this.txtDSub);
            this.tbAO.Controls.Add(this.lbDSub);
            this.tbAO.Location = new System.Drawing.Point(4, 25);
            this.tbAO.Name = "tbAO";
            this.tbAO.Size = new System.Drawing.Size(861, 355);
            this.tbAO.Text = "AO";
            // 
            // txtDSub
            // 
            this.txtDSub.Location = new System.Drawing.Point(518, 363);
            this.txtDSub.Name = "txtDSub";
            this.txtDSub.Size = new System.Drawing.Size(94, 23);
            this.txtDSub.TabIndex = 116;
            this.txtDSub.Text = "0";
            this.txtDSub.Visible = false;
            // 
            // lbDSub
            // 
            this.lbDSub.Location = new System.Drawing.Point(391, 363);
            this.lbDSub.Name = "lbDSub";
            this.lbDSub.Size = new System.Drawing.Size(109, 23);
            this.lbDSub.Text = "DSub Connector";
            this.lbDSub.Visible = false;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.lbFastMode);
            this.tbConfiguration.Controls.Add(this.cboFastMode);
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbSlewRate);
            this.tbConfiguration.Controls.Add(this.cboSlewRate);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(861, 355);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbBase
            // 
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(473, 205);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(120, 22);
            this.lbBase.Visible = false;
            // 
            // lbFastMode
            // 
            this.lbFastMode.Location = new System.Drawing.Point(8, 230);
            this.lbFastMode.Name = "lbFastMode";
            this.lbFastMode.Size = new System.Drawing.Size(110, 16);
            this.lbFastMode.Text = "Fast Mode";
            // 
            // cboFastMode
            // 
            this.cboFastMode.Items.Add("Normal Mode");
            this.cboFastMode.Items.Add("Fast Mode");
            this.cboFastMode.Location = new System.Drawing.Point(125, 225);
            this.cboFastMode.Name = "cboFastMode";
            this.cboFastMode.Size = new System.Drawing.Size(124, 23);
            this.cboFastMode.TabIndex = 99;
            this.cboFastMode.SelectedIndexChanged += new System.EventHandler(this.cboFastMode_SelectedIndexChanged);
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Location = new System.Drawing.Point(8, 142);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(93, 16);
            this.lbDataFormat.Text = "Analog Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Location = new System.Drawing.Point(125, 138);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 84;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // lbSlewRate
            // 
            this.lbSlewRate.Location = new System.Drawing.Point(8, 172);
            this.lbSlewRate.Name = "lbSlewRate";
            this.lbSlewRate.Size = new System.Drawing.Size(76, 16);
            this.lbSlewRate.Text = "Slew Rate";
            // 
            // cboSlewRate
            // 
            this.cboSlewRate.Location = new System.Drawing.Point(125, 167);
            this.cboSlewRate.Name = "cboSlewRate";
            this.cboSlewRate.Size = new System.Drawing.Size(124, 23);
            this.cboSlewRate.TabIndex = 83;
            this.cboSlewRate.SelectedIndexChanged += new System.EventHandler(this.cboSlewRate_SelectedIndexChanged);
            // 
            // lbTypeCode
            // 
            this.lbTypeCode.Location = new System.Drawing.Point(8, 201);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(125, 196);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 82;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(453, 311);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(250, 27);
            this.btnSetting.TabIndex = 60;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbAddress
            // 
            this.lbAddress.Location = new System.Drawing.Point(8, 43);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(65, 17);
            this.lbAddress.Text = "Address";
            // 
            // tabAO
            // 
            this.tabAO.Controls.Add(this.tbConfiguration);
            this.tabAO.Controls.Add(this.tbAO);
            this.tabAO.Controls.Add(this.tbAI);
            this.tabAO.Controls.Add(this.tbAlarm);
            this.tabAO.Controls.Add(this.tbDO);
            this.tabAO.Controls.Add(this.tbDI);
            this.tabAO.Controls.Add(this.tbWDT);
            this.tabAO.Controls.Add(this.tbEvent);
            this.tabAO.Controls.Add(this.tbSummary);
            this.tabAO.Controls.Add(this.tbAbout);
            this.tabAO.Location = new System.Drawing.Point(2, 4);
            this.tabAO.Name = "tabAO";
            this.tabAO.SelectedIndex = 0;
            this.tabAO.Size = new System.Drawing.Size(869, 384);
            this.tabAO.TabIndex = 51;
            // 
            // tbAI
            // 
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(861, 355);
            this.tbAI.Text = "AI";
            // 
            // tbAlarm
            // 
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(861, 355);
            this.tbAlarm.Text = "AI Alarm";
            // 
            // tbDO
            // 
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(861, 355);
            this.tbDO.Text = "DO/Alarm Status";
            // 
            // tbDI
            // 
            this.tbDI.Controls.Add(this.lbVoltage);
            this.tbDI.Controls.Add(this.lbMinVoltage);
            this.tbDI.Controls.Add(this.cboVoltage);
            this.tbDI.Controls.Add(this.lbOfftimeunit);
            this.tbDI.Controls.Add(this.lbToggleOffTime);
            this.tbDI.Controls.Add(this.cboToggleTime);
            this.tbDI.Controls.Add(this.lbDimBright);
            this.tbDI.Controls.Add(this.lbDI2Rise);
            this.tbDI.Controls.Add(this.lbDI2Fall);
            this.tbDI.Controls.Add(this.lbDI1Rise);
            this.tbDI.Controls.Add(this.lbDI1Fall);
            this.tbDI.Controls.Add(this.cboDI1Fall);
            this.tbDI.Controls.Add(this.lbDimCtrl);
            this.tbDI.Controls.Add(this.cboDimCtrl);
            this.tbDI.Location = new System.Drawing.Point(4, 25);
            this.tbDI.Name = "tbDI";
            this.tbDI.Size = new System.Drawing.Size(861, 355);
            this.tbDI.Text = "DI";
            // 
            // lbVoltage
            // 
            this.lbVoltage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbVoltage.Location = new System.Drawing.Point(582, 212);
            this.lbVoltage.Name = "lbVoltage";
            this.lbVoltage.Size = new System.Drawing.Size(138, 16);
            this.lbVoltage.Text = "V";
            this.lbVoltage.Visible = false;
            // 
            // lbMinVoltage
            // 
            this.lbMinVoltage.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbMinVoltage.Location = new System.Drawing.Point(426, 184);
            this.lbMinVoltage.Name = "lbMinVoltage";
            this.lbMinVoltage.Size = new System.Drawing.Size(253, 24);
            this.lbMinVoltage.Text = "Minimal voltage for dimming control";
            this.lbMinVoltage.Visible = false;
            // 
            // cboVoltage
            // 
            this.cboVoltage.Items.Add("1");
            this.cboVoltage.Items.Add("2");
            this.cboVoltage.Items.Add("3");
            this.cboVoltage.Items.Add("4");
            this.cboVoltage.Items.Add("5");
            this.cboVoltage.Items.Add("6");
            this.cboVoltage.Items.Add("7");
            this.cboVoltage.Items.Add("8");
            this.cboVoltage.Items.Add("9");
            this.cboVoltage.Location = new System.Drawing.Point(427, 211);
            this.cboVoltage.Name = "cboVoltage";
            this.cboVoltage.Size = new System.Drawing.Size(149, 23);
            this.cboVoltage.TabIndex = 108;
            this.cboVoltage.Visible = false;
            this.cboVoltage.SelectedIndexChanged += new System.EventHandler(this.cboVoltage_SelectedIndexChanged);
            // 
            // lbOfftimeunit
            // 
            this.lbOfftimeunit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbOfftimeunit.Location = new System.Drawing.Point(582, 138);
            this.lbOfftimeunit.Name = "lbOfftimeunit";
            this.lbOfftimeunit.Size = new System.Drawing.Size(138, 16);
            this.lbOfftimeunit.Text = "ms";
            this.lbOfftimeunit.Visible = false;
            // 
            // lbToggleOffTime
            // 
            this.lbToggleOffTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbToggleOffTime.Location = new System.Drawing.Point(426, 110);
            this.lbToggleOffTime.Name = "lbToggleOffTime";
            this.lbToggleOffTime.Size = new System.Drawing.Size(253, 24);
            this.lbToggleOffTime.Text = "Toggle off time to turn off the lamp";
            this.lbToggleOffTime.Visible = false;
            // 
            // cboToggleTime
            // 
            this.cboToggleTime.Location = new System.Drawing.Point(427, 137);
            this.cboToggleTime.Name = "cboToggleTime";
            this.cboToggleTime.Size = new System.Drawing.Size(149, 23);
            this.cboToggleTime.TabIndex = 101;
            this.cboToggleTime.Visible = false;
            this.cboToggleTime.SelectedIndexChanged += new System.EventHandler(this.cboToggleTime_SelectedIndexChanged);
            // 
            // lbDimBright
            // 
            this.lbDimBright.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDimBright.Location = new System.Drawing.Point(426, 102);
            this.lbDimBright.Name = "lbDimBright";
            this.lbDimBright.Size = new System.Drawing.Size(308, 24);
            this.lbDimBright.Text = "Specific Dimming Brightness for DI 1/DI 2";
            this.lbDimBright.Visible = false;
            // 
            // lbDI2Rise
            // 
            this.lbDI2Rise.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDI2Rise.Location = new System.Drawing.Point(582, 211);
            this.lbDI2Rise.Name = "lbDI2Rise";
            this.lbDI2Rise.Size = new System.Drawing.Size(138, 16);
            this.lbDI2Rise.Text = "DI 2 Rising Edge";
            this.lbDI2Rise.Visible = false;
            // 
            // lbDI2Fall
            // 
            this.lbDI2Fall.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDI2Fall.Location = new System.Drawing.Point(426, 211);
            this.lbDI2Fall.Name = "lbDI2Fall";
            this.lbDI2Fall.Size = new System.Drawing.Size(131, 16);
            this.lbDI2Fall.Text = "DI 2 Falling Edge";
            this.lbDI2Fall.Visible = false;
            // 
            // lbDI1Rise
            // 
            this.lbDI1Rise.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDI1Rise.Location = new System.Drawing.Point(582, 139);
            this.lbDI1Rise.Name = "lbDI1Rise";
            this.lbDI1Rise.Size = new System.Drawing.Size(138, 16);
            this.lbDI1Rise.Text = "DI 1 Rising Edge";
            this.lbDI1Rise.Visible = false;
            // 
            // lbDI1Fall
            // 
            this.lbDI1Fall.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDI1Fall.Location = new System.Drawing.Point(426, 139);
            this.lbDI1Fall.Name = "lbDI1Fall";
            this.lbDI1Fall.Size = new System.Drawing.Size(131, 16);
            this.lbDI1Fall.Text = "DI 1 Falling Edge";
            this.lbDI1Fall.Visible = false;
            // 
            // cboDI1Fall
            // 
            this.cboDI1Fall.Items.Add("OFF");
            this.cboDI1Fall.Items.Add("10 %");
            this.cboDI1Fall.Items.Add("20 %");
            this.cboDI1Fall.Items.Add("30 %");
            this.cboDI1Fall.Items.Add("40 %");
            this.cboDI1Fall.Items.Add("50 %");
            this.cboDI1Fall.Items.Add("60 %");
            this.cboDI1Fall.Items.Add("70 %");
            this.cboDI1Fall.Items.Add("80 %");
            this.cboDI1Fall.Items.Add("90 %");
            this.cboDI1Fall.Items.Add("100 %");
            this.cboDI1Fall.Items.Add("No Action");
            this.cboDI1Fall.Location = new System.Drawing.Point(426, 167);
            this.cboDI1Fall.Name = "cboDI1Fall";
            this.cboDI1Fall.Size = new System.Drawing.Size(102, 23);
            this.cboDI1Fall.TabIndex = 88;
            this.cboDI1Fall.Tag = "0";
            this.cboDI1Fall.Visible = false;
            this.cboDI1Fall.SelectedIndexChanged += new System.EventHandler(this.SetDimmingRange);
            // 
            // lbDimCtrl
            // 
            this.lbDimCtrl.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.lbDimCtrl.Location = new System.Drawing.Point(426, 20);
            this.lbDimCtrl.Name = "lbDimCtrl";
            this.lbDimCtrl.Size = new System.Drawing.Size(221, 23);
            this.lbDimCtrl.Text = "Dimming control for DI 0/DI 1";
            this.lbDimCtrl.Visible = false;
            // 
            // cboDimCtrl
            // 
            this.cboDimCtrl.Items.Add("DI 0 Push Button");
            this.cboDimCtrl.Items.Add("DI 0 Toggle");
            this.cboDimCtrl.Items.Add("DI 1 Push Button");
            this.cboDimCtrl.Items.Add("DI 1 Toggle");
            this.cboDimCtrl.Location = new System.Drawing.Point(426, 53);
            this.cboDimCtrl.Name = "cboDimCtrl";
            this.cboDimCtrl.Size = new System.Drawing.Size(187, 23);
            this.cboDimCtrl.TabIndex = 86;
            this.cboDimCtrl.Visible = false;
            this.cboDimCtrl.SelectedIndexChanged += new System.EventHandler(this.cboDimCtrl_SelectedIndexChanged);
            // 
            // tbSummary
            // 
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.label5);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label6);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(861, 355);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(100, 325);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(227, 27);
            this.btnCmdConfig.TabIndex = 154;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(429, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(222, 22);
            this.label5.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(3, 324);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 152;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(297, 22);
            this.label6.Text = "Configurations loaded from module";
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 28);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(420, 290);
            this.lstIO.TabIndex = 151;
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(429, 28);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(429, 290);
            this.lstFile.TabIndex = 144;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(861, 355);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 3);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(855, 338);
            this.lstAbout.TabIndex = 0;
            // 
            // imgList
            // 
            this.imgList.Images.Clear();
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 437);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(874, 24);
            this.statusBar.ParentChanged += new System.EventHandler(this.statusBar_ParentChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UI_AO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(874, 461);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabAO);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_AO";
            this.Text = "frmAO";
            this.Load += new System.EventHandler(this.frmAO_Load);
            this.Activated += new System.EventHandler(this.frmAO_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAO_Closing);
            this.tbEvent.ResumeLayout(false);
            this.tbAO.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tabAO.ResumeLayout(false);
            this.tbDI.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Shows a status message from outside the form.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }
        /// <summary>
        /// The order matters. Base texts are captured, then translated, then the module
        /// configuration is loaded, and only then does the monitor read the module.
        /// </summary>
        private void frmAO_Load(object sender, System.EventArgs e)
        {
            Int16 status = 0;
            try
            {
                // In remote mode the write button moves from the configuration page to the form
                // beside Exit, and the ini control is placed next to it. Otherwise the ini control
                // is created but hidden.
                if (!gIO.module.ru87K)
                {
                    // In remote mode the write button leaves the configuration page and sits
                    // beside Exit, so it is reachable from every page. The ini control is placed
                    // to its right, with room for the button height plus 10.
                    if (gIO.isRemote)
                    {
                        tbConfiguration.Controls.Remove(this.btnSetting);
                        this.Controls.Add(this.btnSetting);
                        this.btnSetting.Location = new System.Drawing.Point(this.btnExit.Left + this.btnExit.Width + 10, this.btnExit.Top);
                        this.btnSetting.Text = "Write Configurations to I/O Module";
                        iniCtrl = new iniComment(gIO);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new System.Drawing.Point(this.btnSetting.Left + this.btnSetting.Width + 10, this.btnSetting.Top);
                        iniCtrl.Height = this.btnSetting.Height + 10;
                    }
                    else
                    {
                        // The button goes 30 pixels in from the right and bottom edges of the
                        // configuration page.
                        btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);//For All Drill Down Message, Non Screen Oriented Display
                        iniCtrl = new iniComment(gIO);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new System.Drawing.Point(this.btnExit.Left + this.btnExit.Width + 20, this.btnExit.Top);
                        iniCtrl.btnSaveAs.Height = this.btnExit.Height;
                        iniCtrl.Visible = false;
                    }
                    // Called in both cases so that the ini control can adjust itself against the
                    // button's final place.
                    iniCtrl.AdjustUI(btnSetting);
                }

                else
                {
                    // RU-87 carriers get no ini control, so iniCtrl stays null for them.
                    btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);//For All Drill Down Message, Non Screen Oriented Display
                }
                // In auto-config mode with a live module the write button is disabled.
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    btnSetting.Enabled = false;
                }
                //-----------------------------Adjust Screen Location
                btnSetting.Height = btnExit.Height;
                // The window is sized to end just below Exit and the status bar, and to be as wide
                // as the configuration page plus a margin.
                this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
                this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

                // Runs while the controls still hold their designer texts.
                GetUIText();
                // Base texts are saved only once per gIO, as English.
                if (!gIO.LangSaved)
                {
                    gIO.LangSaved = true;
                    // The texts recorded by GetUIText are stored under "English" the first time
                    // this gIO opens a window. Windows opened later for the same gIO skip this.
                    Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
                }

                // Now the texts are replaced by their translations.
                LoadUIText();
                //-----------------------------Load Device Config
                LoadConfig(gIO);
                // Remote mode always shows the firmware and the offline tag. For example, firmware
                // 41221 shows as "Firmware[A105] [Offline Configuration]".
                if (gIO.isRemote)
                {
                    // The firmware number is shown as four hex digits. For example, 41221 is shown
                    // as A105.
                    this.Text = this.ID + " Firmware[" + string.Format("{0:X4}",this.Firmware) + "] [Offline Configuration]";
                }
                else
                {
                    // A plain offline module shows only its ID and the tag. A live one shows the
                    // firmware in four hex digits.
                    if (gIO.isOffline && !gIO.isRemote) this.Text = this.ID + " [Offline Configuration]";
                    else this.Text = this.ID + " Firmware[" + string.Format("{0:X4}",this.Firmware) + "]";
                }
                //-----------------------------About
                LoadVer();

                //-----------------------------Load Device Monitor

                RunMonitor();
            }
            catch(Exception se)
            {
                // Any exception from the steps above is reported and the remaining steps are
                // skipped, including the monitor pass.
                EventCenter.Raise(se.Message, "Exception at FormLoad");
            }
            // Runs even after a load failure, so the first tab and a summary are always shown.
            this.tabAO.SelectedIndex = 0;
            UpdateSummarize();
        }
        /// <summary>
        /// Rereads TT/FF from the module and refreshes every page that exists for this module. The
        /// DI counter check uses DICh, so diCnt must exist whenever the module reports DI channels.
        /// </summary>
        public void UIRefresh()
        {
            // The configuration is read into temporaries and copied into gIO afterwards, so gIO.TT
            // and FF change only after GetConfig returns.
            byte tmpTT = 0;
            byte tmpFF = 0;
            ioConfig.GetConfig(ref gIO,ref tmpTT, ref tmpFF);
            gIO.TT = tmpTT;
            gIO.FF = tmpFF;
            // Pushes the new TT and FF into the boxes. Because activated is set by now, the format
            // and slew-rate handlers can fire on the new selections.
            LoadConfig(gIO);
            // The DI page and the counter edge settings are refreshed together. This assumes di
            // and diCnt were created whenever the module reports DI channels.
            if (gIO.module.diCh > 0)
            {
                di.updateRefresh();
                diCnt.LoadCntEdgeUI();
            }
            // Like the DI case, ao and ai are assumed to exist whenever the module reports AO or
            // AI channels.
            if (gIO.module.aoCh > 0) ao.updateRefresh();
            if (gIO.module.aiCh > 0) ai.updateRefresh();
            // The alarm and DO controls are refreshed only when their branch of ConfigID created
            // them, hence the null tests.
            if (aiAlarm != null) aiAlarm.ShowAlarmConfig();
            if (simpleDOAlrm != null) simpleDOAlrm.GetPowerOnSafeConfig();
            if (dout != null)
            {
                dout.LoadPO();
                dout.LoadSafe();
            }
            if (alarmDO != null) alarmDO.ReadPowerON();
            if (wdt != null) wdt.GetWDTConfig();
            if (DICh > 0) diCnt.CheckDICntBytes(0);
            // Finally rebuilds the summary from the lists the reloads above have filled.
            UpdateSummarize();
        }
        /// <summary>
        /// With operateMode 0 only the module's settings are listed. With operateMode 1 they are
        /// set beside the loaded file settings, and each differing pair is prefixed with "&gt;&gt;
        /// " in both lists.
        /// </summary>
        public void UpdateSummarize()
        {
            // j indexes the description lists in step with the title being listed.
            int j = 0;
            // Module and file firmware head the two lists in mode 1. A live module shows its
            // version line; an offline one does not.
            string TTFF_Title = "VERSION = " + gIO.module.Firmware;
            string fileValue = "VERSION = " + gIO.module.configFirmware;
            if (gIO.operateMode == 0)
            {
                lstIO.Items.Clear();
                // DCON modules take their titles from offlineTitleList; the Modbus protocols take
                // them from modGETTitleList.
                if (gIO.useProtocol < 1)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string title in gIO.offlineTitleList)
                        {
                            // Descriptions are looked up by the same position as the titles, so
                            // cmdDescList must be at least as long as the title list. Empty
                            // descriptions are skipped.
                            string cmdDesc = gIO.cmdDescList[j];
                            if (cmdDesc.Length > 0)
                            {
                                string str = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                lstIO.Items.Add(str);
                            }
                            j++;
                        }
                    }
                }
                else
                {
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            // Unlike the DCON path, empty descriptions are listed here, so
                            // cmdDescList must cover every entry of modGETTitleList.
                            string str = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                            lstIO.Items.Add(str);
                            j++;
                        }
                    }
                }
                //-------------------------------------------
            }
            else if (gIO.operateMode == 1)
            {
                j = 0;
                lstFile.Items.Clear();
                // The file list always starts with the configuration file's firmware line.
                lstFile.Items.Add(fileValue);
                lstIO.Items.Clear();
                if (!gIO.isOffline)
                {
                    lstIO.Items.Add(TTFF_Title);
                }
                if (gIO.useProtocol < 1)
                {
                    // tempIndex tracks the position in tempTitleList, so it picks the matching
                    // file value from tempDescList even when j comes from the module's list.
                    int tempIndex = 0;
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string title in gIO.tempTitleList)
                        {
                            string str1 = string.Empty;
                            string str2 = string.Empty;
                            j = -1;
                            // GetCmd gives the module's index for this title in j, or -1 when the
                            // module holds no such command. File entries without a module
                            // counterpart are left out.
                            str1 = gIO.GetCmd(title, ref j);
                            if (j != -1)
                            {
                                // For example, title "MODULE_CONFIG" with file value "11223344"
                                // gives "MODULE_CONFIG = 11223344".
                                str2 = string.Format("{0} = {1}", title, gIO.tempDescList[tempIndex]);
                                // Offline there is no module to compare with, so only the file
                                // side is filled.
                                if (gIO.isOffline)
                                {
                                    lstFile.Items.Add(str2);
                                }
                                else
                                {
                                    if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                    {
                                        string str3 = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                        // For example, a module value "A" against a file value "B"
                                        // lists ">> T = A" and ">> T = B" side by side; equal
                                        // values are listed without the marker.
                                        if (str3 != str2)
                                        {
                                            lstIO.Items.Add(">> " + str3);
                                            lstFile.Items.Add(">> " + str2);
                                        }
                                        else
                                        {
                                            lstIO.Items.Add(str3);
                                            lstFile.Items.Add(str2);
                                        }
                                    }
                                }
                            }
                            // Advanced for every file entry, including those left out, so
                            // tempIndex stays aligned with tempDescList.
                            tempIndex++;
                        }
                    }
                    // Offline there is no module to reread, so Refresh is disabled.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
                else
                {
                    //--------------------------------------------											
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        j = 0;
                        // The Modbus path takes the titles from modGETTitleList but the file
                        // values from tempDescList by the same position, so both lists must be in
                        // the same order.
                        foreach (string title in gIO.modGETTitleList)
                        {
                            // The file value is taken by the module title's position, so
                            // tempDescList must have at least as many entries as modGETTitleList.
                            string str2 = string.Format("{0} = {1}", title, gIO.tempDescList[j]);
                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(str2);
                            }
                            else
                            {
                                // The count tests guard only against empty lists; a shorter
                                // cmdDescList still fails on indexing.
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    string str3 = string.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                    if (str3 != str2)
                                    {
                                        lstIO.Items.Add(">> " + str3);
                                        lstFile.Items.Add(">> " + str2);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(str3);
                                        lstFile.Items.Add(str2);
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
        /// <summary>
        /// Replaces each control's text with the translated text of the first matching entry in
        /// gIO.uiName, using the same index in uiValue. Combo boxes, text boxes, up-down controls
        /// and list boxes are skipped so their data is never translated.
        /// </summary>
        private void LoadUIText()
        {
            // Each control keeps its own size and style when the font family changes.
            FontStyle tempFontStyle = FontStyle.Regular;
            float tempFontSize = 10;
            int j = 0;
            // gIO.uiName and uiValue, which the walk below pairs by index, are loaded here.
            Document.LoadUIText(ref gIO);//Load all titles of drill menu into tagTitle
            try
            {
                // The walk covers the top-level controls, the pages of a TabControl, panels on
                // those pages, and one more level of nested TabControls with their pages and
                // panels. Controls nested deeper than that keep their text.
                foreach (Control ctrl in this.Controls)
                {
                    tempFontStyle = ctrl.Font.Style;
                    tempFontSize = ctrl.Font.Size;
                    // Every top-level control is switched to Tahoma at its existing size and
                    // style.
                    ctrl.Font = new Font("Tahoma", tempFontSize, tempFontStyle);
                    // Top-level combo boxes, text boxes and radio buttons keep their texts.
                    if (ctrl is ComboBox)
                    {
                    }
                    else if (ctrl is TextBox)
                    {
                    }
                    else if (ctrl is RadioButton)
                    {
                    }
                    else if (ctrl is Panel)
                    {
                        // Inside a top-level panel every child is translated, whatever its type.
                        foreach (Control subCtrl in ctrl.Controls)
                        {
                            j = 0;
                            // Linear search with the first match winning. For example, with uiName
                            // {"AO","Exit"} and uiValue {"X","Y"}, a control reading "Exit"
                            // becomes "Y".
                            foreach (string title in gIO.uiName)
                            {
                                if (subCtrl.Text.Trim() == title)
                                {
                                    subCtrl.Text = gIO.uiValue[j];
                                    break;
                                }
                                j++;
                            }
                        }//End for foreach
                    }
                    else if (ctrl is TabControl)
                    {
                        // tabAO is the TabControl met here. Each page title is translated, then
                        // the page's children.
                        TabControl tabMenu = (TabControl)ctrl;
                        for (int i = 0; i < tabMenu.TabPages.Count; i++)
                        {
                            j = 0;
                            foreach (string title in gIO.uiName)
                            {
                                if (tabMenu.TabPages[i].Text.Trim() == title)
                                {
                                    tabMenu.TabPages[i].Text = gIO.uiValue[j];
                                    break;
                                }
                                j++;
                            }
                            // On a page, data-holding controls (combo, text, up-down and list
                            // boxes) are passed over.
                            foreach (Control subCtrl in tabMenu.TabPages[i].Controls)
                            {
                                if (subCtrl is ComboBox)
                                {
                                }
                                else if (subCtrl is TextBox)
                                {
                                }
                                else if (subCtrl is NumericUpDown)
                                {
                                }
                                else if (subCtrl is ListBox)
                                {
                                }
                                else if (subCtrl is Panel)
                                {
                                    // Panels on a page have every child translated, with no type
                                    // filter.
                                    foreach (Control subSubCtrl in subCtrl.Controls)
                                    {
                                        j = 0;
                                        foreach (string title in gIO.uiName)
                                        {
                                            if (subSubCtrl.Text.Trim() == title)
                                            {
                                                subSubCtrl.Text = gIO.uiValue[j];
                                                break;
                                            }
                                            j++;
                                        }
                                    }//End for foreach
                                }
                                else if (subCtrl is TabControl)
                                {
                                    // A TabControl placed on a page gets the same treatment one
                                    // level down.
                                    TabControl tabSubMenu = (TabControl)subCtrl;
                                    for (int k = 0; k < tabSubMenu.TabPages.Count; k++)
                                    {
                                        j = 0;
                                        foreach (string title in gIO.uiName)
                                        {
                                            if (tabSubMenu.TabPages[k].Text.Trim() == title)
                                            {
                                                tabSubMenu.TabPages[k].Text = gIO.uiValue[j];
                                                break;
                                            }
                                            j++;
                                        }
                                        foreach (Control subsubCtrl in tabSubMenu.TabPages[k].Controls)
                                        {
                                            if (subsubCtrl is ComboBox)
                                            {
                                            }
                                            else if (subsubCtrl is TextBox)
                                            {
                                            }
                                            else if (subsubCtrl is NumericUpDown)
                                            {
                                            }
                                            else if (subsubCtrl is ListBox)
                                            {
                                            }
                                            else if (subsubCtrl is Panel)
                                            {
                                                foreach (Control subsubsubCtrl in subsubCtrl.Controls)
                                                {
                                                    j = 0;
                                                    foreach (string title in gIO.uiName)
                                                    {
                                                        if (subsubsubCtrl.Text.Trim() == title)
                                                        {
                                                            subsubsubCtrl.Text = gIO.uiValue[j];
                                                            break;
                                                        }
                                                        j++;
                                                    }
                                                }//End for foreach
                                            }
                                            else
                                            {
                                                // Any other control on a nested page is translated
                                                // directly.
                                                j = 0;
                                                foreach (string title in gIO.uiName)
                                                {
                                                    if (subsubCtrl.Text.Trim() == title)
                                                    {
                                                        subsubCtrl.Text = gIO.uiValue[j];
                                                        break;
                                                    }
                                                    j++;
                                                }
                                            }
                                        }
                                    }//End for foreach
                                }
                                else
                                {
                                    // Labels, buttons, check boxes and similar controls on a page
                                    // are matched by their trimmed text.
                                    j = 0;
                                    foreach (string title in gIO.uiName)
                                    {
                                        if (subCtrl.Text.Trim() == title)
                                        {
                                            subCtrl.Text = gIO.uiValue[j];
                                            break;
                                        }
                                        j++;
                                    }
                                }
                            }//End for foreach
                        }//End for i
                    }//End If
                    else if (ctrl is ListBox)
                    {
                    }
                    else
                    {
                        // Remaining top-level controls, such as Exit, are matched the same way.
                        j = 0;
                        foreach (string title in gIO.uiName)
                        {
                            if (ctrl.Text.Trim() == title)
                            {
                                ctrl.Text = gIO.uiValue[j];
                                break;
                            }
                            j++;
                        }
                    }
                }//End for foreach
            }
            catch (Exception se)
            {
                // A failure is reported and the walk stops, so controls after the failing one keep
                // their base text.
                EventCenter.Raise(se.Message, "Exception at LoadUILanguage");
            }
        }
        /// <summary>
        /// Records each control's name and current text as the base language. It must run before
        /// LoadUIText, because translation overwrites the texts this reads.
        /// </summary>
        private void GetUIText()
        {
            // Records each control's name and trimmed text through Document.AddUITextToIO, walking
            // the same tree shape that LoadUIText later translates.
            string ctrlName = string.Empty;
            string ctrlValue = string.Empty;
            string objectValue = string.Empty;
            try
            {
                // In remote mode frmAO_Load has already moved btnSetting onto the form, so it is
                // recorded here as a top-level control.
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is ComboBox)
                    {
                    }
                    else if (ctrl is TextBox)
                    {
                    }
                    else if (ctrl is Panel)
                    {
                        // A top-level panel's children are all recorded if they have text.
                        foreach (Control subCtrl in ctrl.Controls)
                        {
                            ctrlName = subCtrl.Name.Trim();
                            ctrlValue = subCtrl.Text.Trim();
                            // Blank texts are not recorded, so empty labels never become
                            // translation keys. Tab pages are recorded even when blank.
                            if (ctrlValue != "" && ctrlValue != null)
                            {
                                Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                            }
                        }
                    }
                    else if (ctrl is TabControl)
                    {
                        TabControl tabMenu = (TabControl)ctrl;
                        for (int i = 0; i < tabMenu.TabPages.Count; i++)
                        {
                            ctrlName = tabMenu.TabPages[i].Name.Trim();
                            ctrlValue = tabMenu.TabPages[i].Text.Trim();
                            // The page title is recorded before its children.
                            Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                            foreach (Control subCtrl in tabMenu.TabPages[i].Controls)
                            {
                                // Data-holding controls are skipped here as in LoadUIText, so
                                // their contents never become translation keys.
                                if (subCtrl is ComboBox)
                                {
                                }
                                else if (subCtrl is TextBox)
                                {
                                }
                                else if (subCtrl is NumericUpDown)
                                {
                                }
                                else if (subCtrl is ListBox)
                                {
                                }
                                else if (subCtrl is Panel)
                                {
                                    // Children of a panel on a page are recorded.
                                    foreach (Control subSubCtrl in subCtrl.Controls)
                                    {
                                        ctrlName = subSubCtrl.Name.Trim();
                                        ctrlValue = subSubCtrl.Text.Trim();
                                        if (ctrlValue != "" && ctrlValue != null)
                                        {
                                            Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                                        }
                                    }
                                }
                                else if (subCtrl is TabControl)
                                {
                                    // The nested TabControl case records its page titles and their
                                    // children, one level deeper.
                                    TabControl tabSubMenu = (TabControl)subCtrl;
                                    for (int j = 0; j < tabSubMenu.TabPages.Count; j++)
                                    {
                                        ctrlName = tabSubMenu.TabPages[j].Name.Trim();
                                        ctrlValue = tabSubMenu.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                                        foreach (Control subsubCtrl in tabSubMenu.TabPages[j].Controls)
                                        {
                                            if (subsubCtrl is ComboBox)
                                            {
                                            }
                                            else if (subsubCtrl is TextBox)
                                            {
                                            }
                                            else if (subsubCtrl is NumericUpDown)
                                            {
                                            }
                                            else if (subsubCtrl is ListBox)
                                            {
                                            }
                                            else if (subsubCtrl is Panel)
                                            {
                                                foreach (Control subsubsubCtrl in subsubCtrl.Controls)
                                                {
                                                    ctrlName = subsubsubCtrl.Name.Trim();
                                                    ctrlValue = subsubsubCtrl.Text.Trim();
                                                    if (ctrlValue != "" && ctrlValue != null)
                                                    {
                                                        Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Remaining controls on a nested page are recorded
                                                // by name and text.
                                                ctrlName = subsubCtrl.Name.Trim();
                                                ctrlValue = subsubCtrl.Text.Trim();
                                                if (ctrlValue != "" && ctrlValue != null)
                                                {
                                                    Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                                                }
                                            }
                                        }
                                    }//End for foreach
                                }
                                else
                                {
                                    // Remaining controls on a page are recorded by name and text.
                                    ctrlName = subCtrl.Name.Trim();
                                    ctrlValue = subCtrl.Text.Trim();
                                    if (ctrlValue != "" && ctrlValue != null)
                                    {
                                        Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                                    }
                                }
                            }//End for foreach
                        }//End for i
                    }//End If
                    else if (ctrl is ListBox)
                    {
                    }
                    else
                    {
                        // Top-level buttons and labels are recorded here.
                        ctrlName = ctrl.Name.Trim();
                        ctrlValue = ctrl.Text.Trim();
                        if (ctrlValue != "" && ctrlValue != null)
                        {
                            Document.AddUITextToIO(ctrlName, ctrlValue, gIO);
                        }
                    }
                }//End for foreach
            }
            catch (Exception se)
            {
                // A failure stops the walk, so later controls are never recorded.
                EventCenter.Raise(se.Message, "Exception at SaveUILanguage");
            }
        }
        /// <summary>
        /// Rebuilds the format list when the protocol changes, but only in remote mode. The list
        /// order must match the order LoadConfig and cboDataFormat_SelectedIndexChanged assume for
        /// each protocol.
        /// </summary>
        private void OnProtocolChanged(int protocol)
        {
            int i;
            // Outside remote mode the protocol is fixed when the window is built, and ConfigID has
            // already filled the list.
            if (gIO.isRemote)
            {
                // The list is rebuilt from nothing, so the previous selection is lost until
                // LoadConfig selects again.
                cboDataFormat.Items.Clear();

                #region[LC221 System Configuration]
                //-------------------------------------LC221 System Configuration

                if (ID == "LC221" || ID == "tDA1P1R1" || ID == "LC223")
                {

                    // protocol below 1 is DCON, which lists the formats in value order 0, 1, 2;
                    // Modbus lists format 2 first and then format 0.
                    if (protocol < 1)
                    {
                        supportModbusEngineer = false;
                        cboDataFormat.Items.Add(Var.formatString[0]);
                        cboDataFormat.Items.Add(Var.formatString[1]);
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    else
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                }

                #endregion



                #region[Analog Configuration]

                //-------------------------------------Analog Configuration
                //For 7021/7021P
                else if (ID == "7021" || ID == "7021P")
                {

                    // 7021 and 7021P list all three formats whatever the protocol.
                    supportModbusEngineer = false;
                    cboDataFormat.Items.Add(Var.formatString[0]);
                    cboDataFormat.Items.Add(Var.formatString[1]);
                    cboDataFormat.Items.Add(Var.formatString[2]);

                }
                //-------------------------------------suppose 7021A
                else if (ID == "7021A")
                {
                    // 7021A follows the same protocol rule as the LC models.
                    if (protocol < 1)
                    {
                        supportModbusEngineer = false;
                        cboDataFormat.Items.Add(Var.formatString[0]);
                        cboDataFormat.Items.Add(Var.formatString[1]);
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    else
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                }
                //-------------------------------------suppose 7022A/7022B
                else if (ID.IndexOf("022") >= 0 || ID == "87026")
                {
                    // The "022" test comes before the "24", "26" and "28" tests, so an ID
                    // containing "022" always takes this branch, and so does 87026.
                    if (protocol < 1)
                    {
                        supportModbusEngineer = false;
                        cboDataFormat.Items.Add(Var.formatString[0]);
                        cboDataFormat.Items.Add(Var.formatString[1]);
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    else
                    {
                        // Engineer format over Modbus needs firmware 45314 or later; older
                        // firmware lists only format 2.
                        if (Firmware >= 45314)
                        {
                            // Firmware is the number returned by DCONDatabase.ToFirmware, compared
                            // as a plain integer.
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                        else//Not Supportyet
                        {
                            // With only format 2 listed, index 0 is the only choice.
                            supportModbusEngineer = false;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        }
                    }
                }
                //-------------------------------------suppose 7024/7024D/7024R/7028/7028D/Z2024
                else if (ID.IndexOf("24") >= 0 && ID != "97024" && ID.IndexOf("24C") < 0 && ID.IndexOf("24U") < 0)
                {
                    // The 24 family lists format 0 under DCON and format 2 under Modbus. IDs such
                    // as 7024C, 7024U and 97024 are excluded here and handled by the last branch.
                    if (protocol < 1)
                    {
                        supportModbusEngineer = false;
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                    else
                    {
                        supportModbusEngineer = false; cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                }
                //-------------------------------------suppose	87026/87026P/Z2026, just have Hex and binary
                else if (ID.IndexOf("26") >= 0 && ID != "87026")
                {
                    // The plain 26 family lists formats 0, 1 and 2 under DCON.
                    if (protocol < 1)
                    {
                        for (i = 0; i < 3; i++)
                        {
                            cboDataFormat.Items.Add(Var.formatString[i]);
                        }
                    }
                    else
                    {
                        // Modbus gets format 2 and then format 0.
                        supportModbusEngineer = true; cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                    }
                }
                //-------------------------------------suppose 28XX, just have Engineer and Hex
                else if (ID.IndexOf("28") >= 0 || ID.IndexOf("24C") >= 0 || ID.IndexOf("24U") >= 0 || ID == "97024")
                {
                    // The last branch lists all three formats whatever the protocol. An ID
                    // matching none of the branches gets an empty list.
                    supportModbusEngineer = false; cboDataFormat.Items.Add(Var.formatString[0]);
                    cboDataFormat.Items.Add(Var.formatString[1]);
                    cboDataFormat.Items.Add(Var.formatString[2]);
                }
                #endregion
            }
        }
        /// <summary>
        /// Builds the pages and option flags for the module ID. Which tabs are removed, and the
        /// order of removal, fixes the page indexes used to place each control in the same branch.
        /// </summary>
        private void ConfigID()
        {
            // Receives the ready flag from the DIP-switch reads below.
            bool dipChanged = false;
            // The list is rebuilt here for every non-remote branch. In remote mode it stays empty
            // until OnProtocolChanged runs.
            cboDataFormat.Items.Clear();

            try
            {

                #region[combonent: Dipswitch]
                // The button is positioned first because the DIP-switch controls below are sized
                // and placed from its position.
                btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);

                #endregion
                #region[Lc221]
                // LC221 and tDA1P1R1 share this branch. Only LC221 under DCON gets the DIP
                // switches.
                if (ID == "LC221" || ID == "tDA1P1R1")
                {
                    if (ID == "LC221" && gIO.useProtocol < 1)
                    {
                        hasDipSW = true;
                        // The base address text is fixed for these models.
                        lbBase.Text = "Base =  64 (0x40)";
                        lbBase.Visible = true;
                        // The switch block is given the distance from the page top to the Set
                        // button, and four switches.
                        dipSW = new dipSwCtrl(gIO, OfflineFlag, btnSetting.Top - tbConfiguration.Top, 4, Color.Black, false);
                        this.tbConfiguration.Controls.Add(dipSW);
                        // Right-aligned with the Set button.
                        dipSW.Left = btnSetting.Left + btnSetting.Width - dipSW.Width;
                        // The base label is placed to the left of the switch block, and each bit
                        // label is aligned with its switch row.
                        lbBase.Location = new System.Drawing.Point(dipSW.Left - lbBase.Width - 5, dipSW.Height - dipSW.Top - lbBase.Height);
                        // The four bit labels are created only here and in the LC223 branch.
                        // RunMonitor writes them when the ID contains "LC".
                        for (int i = 0; i < 4; i++)
                        {
                            lbBit[i] = new Label();
                            // Each bit label takes the base label's size and sits in its column,
                            // at the height of its switch.
                            this.lbBit[i].Size = lbBase.Size;
                            
                            this.tbConfiguration.Controls.Add(this.lbBit[i]);
                            this.lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
                        }
                    }
                    else
                    {
                        // Without switches the base label is hidden.
                        lbBase.Visible = false;
                        hasDipSW = false;
                    }
                    // Removing index 2 twice drops AI and then AI Alarm, since the list closes up
                    // after each removal. Afterwards 2 is DO, 3 is DI and 4 is WDT, and the code
                    // below relies on that.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    // No module-wide type code and no fast mode: each channel keeps its own type
                    // code, chosen on the AO page.
                    supportModuleTypeCode = false;
                    supportModbusEngineer = true;
                    hasFastMode = false;
                    multiTypeCode = true;
                    supportDelay = true;
                    supportParity = true;
                    hasDO = true;
                    // After the two removals page 2 is the DO/Alarm Status page, renamed "DO" here
                    // because it shows plain outputs.
                    dout = new LANNOTRA.DOCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[2].Controls.Add(this.dout);
                    dout.Location = new Point(20, 0);
                    this.tabAO.TabPages[2].Text = "DO";

                    // Set before DICtrl is built, since the DI control receives gIO.
                    gIO.module.hasDIActive = true;
                    hasDI = true;
                    di = new LANNOTRA.DICtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[3].Controls.Add(this.di);
                    di.Location = new Point(20, 0);

                    // Latch and counter controls are stacked under the DI control, 20 pixels
                    // apart.
                    hasDILatch = true;
                    diLatch = new LANNOTRA.DILatchCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[3].Controls.Add(this.diLatch);
                    diLatch.Location = new Point(di.Left, di.Top + di.Height + 20);

                    hasCnt = true;
                    diCnt = new LANNOTRA.DICntCtrl(gIO, OfflineFlag, false);
                    this.tabAO.TabPages[3].Controls.Add(this.diCnt);
                    diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height + 20);
                    if (diCnt.Top + diCnt.Height > maxHiUI) maxHiUI = diCnt.Top + diCnt.Height;

                    // After the removals page 4 is Host WDT.
                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[4].Controls.Add(wdt);
                    if (wdt.Top + wdt.Height > maxHiUI) maxHiUI = wdt.Top + wdt.Height;

                    // Firmware 41221 and later adds type code 7 to the list. The result is
                    // {0,1,2,4,7}; older firmware gets {0,1,2,4}.
                    if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 41221)
                    {
                        // {0,1,2,4,7}: codes 0-2 from the loop, then 4, then 7.
                        supportAoChannelTypeCode = new byte[5];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        supportAoChannelTypeCode[3] = 4;
                        supportAoChannelTypeCode[4] = 7;
                    }
                    else
                    {
                        // Older firmware: {0,1,2,4}.
                        supportAoChannelTypeCode = new byte[4];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        supportAoChannelTypeCode[3] = 4;
                    }


                    // Repeated on purpose? No: it is set a second time here and already holds true
                    // from above.
                    gIO.module.hasDIActive = true;
                    // The support flags must be final before this call, because ConfigCtrl
                    // receives them as values at construction.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    // Reads the module's TT and FF into useTT and useFF before the format list is
                    // built.
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                    if (ioConfig.Top + ioConfig.Height > maxHiUI) maxHiUI = ioConfig.Top + ioConfig.Height;
                    // Remote windows leave the format list to OnProtocolChanged.
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            supportModbusEngineer = false;
                            cboDataFormat.Items.Add(Var.formatString[0]);
                            cboDataFormat.Items.Add(Var.formatString[1]);
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        }
                        else
                        {
                            // Under Modbus index 0 is format 2 and index 1 is format 0, the order
                            // LoadConfig assumes.
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);

                            // The dimming controls are shown only from firmware 41223 over Modbus.
                            // LoadConfig reads their values under the same conditions.
                            if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 41223)
                            {
                                lbDimCtrl.Visible = true;
                                cboDimCtrl.Visible = true;
                                lbToggleOffTime.Visible = true;
                                cboToggleTime.Visible = true;
                                lbOfftimeunit.Visible = true;
                                lbVoltage.Visible = true;
                                lbMinVoltage.Visible = true;
                                cboVoltage.Visible = true;
                                lbDimCtrl.Text = "Dimming Switch Type";
                                // LC221 offers only the two DI 0 entries, so LoadDimmConfig's
                                // index MODE + TYPE stays within 0 and 1.
                                cboDimCtrl.Items.Clear();
                                cboDimCtrl.Items.Add("DI 0 Push Button");
                                cboDimCtrl.Items.Add("DI 0 Toggle");
                                // Items are 300 to 5000 in steps of 100, giving 48 entries. Item
                                // index i stands for a value of i + 3 in units of 100 ms, which
                                // cboToggleTime_SelectedIndexChanged and LoadToggleOffTime depend
                                // on.
                                for (int m = 3; m <= 50; m++)
                                {
                                    cboToggleTime.Items.Add((m * 100).ToString());
                                }
                            }
                        }
                    }
                    // AOCtrl is built last so that it receives the final supportAoChannelTypeCode.
                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                    if (ao.Top + ao.Height > maxHiUI) maxHiUI = ao.Top + ao.Height;

                }
                #endregion

                #region[7020 or LC223 7021/7021P]
                else if (ID == "LC223")
                {
                    // The base label is set up for LC223 too, but hidden under Modbus.
                    lbBase.Text = "Base =  64 (0x40)";
                    if (gIO.useProtocol > 0) lbBase.Visible = false;

                    // The ID test repeats the branch condition, so only the protocol decides here.
                    if (ID == "LC223" && gIO.useProtocol < 1)
                    {
                        hasDipSW = true;
                        dipSW = new dipSwCtrl(gIO, OfflineFlag, btnSetting.Top - tbConfiguration.Top, 4, Color.Black, false);
                        this.tbConfiguration.Controls.Add(dipSW);
                        dipSW.Left = btnSetting.Left + btnSetting.Width - dipSW.Width;
                        lbBase.Location = new System.Drawing.Point(dipSW.Left - lbBase.Width - 5, dipSW.Height - dipSW.Top - lbBase.Height);
                        for (int i = 0; i < 4; i++)
                        {
                            lbBit[i] = new Label();
                            this.lbBit[i].Size = lbBase.Size;
                            this.tbConfiguration.Controls.Add(this.lbBit[i]);
                            this.lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
                        }
                    }
                    else
                    {
                        // Under Modbus the dimming controls show instead, with the four-item
                        // designer list (DI 0/DI 1, push button/toggle) that LoadDimmConfig
                        // indexes by MODE * 2 + TYPE.
                        hasDipSW = false;
                        lbDI1Fall.Visible = true;
                        cboDI1Fall.Visible = true;
                        cboDimCtrl.Visible = true;
                        lbDimBright.Visible = true;
                        lbDimCtrl.Visible = true;
                    }


                    // The same two removals as LC221, giving DO at 2, DI at 3 and WDT at 4.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    supportModuleTypeCode = false;
                    supportModbusEngineer = true;
                    hasFastMode = false;
                    multiTypeCode = true;
                    supportDelay = true;
                    supportParity = true;
                    hasDO = true;
                    dout = new LANNOTRA.DOCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[2].Controls.Add(this.dout);
                    // The DO control is widened to the whole tab control.
                    dout.Location = new Point(20, 10);
                    dout.Width = tabAO.Width;
                    this.tabAO.TabPages[2].Text = "DO";

                    gIO.module.hasDIActive = true;
                    hasDI = true;
                    di = new LANNOTRA.DICtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[3].Controls.Add(this.di);
                    di.Location = new Point(20, 10);

                    hasDILatch = true;
                    diLatch = new LANNOTRA.DILatchCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[3].Controls.Add(this.diLatch);
                    diLatch.Location = new Point(di.Left, di.Top + di.Height + 20);

                    hasCnt = true;
                    diCnt = new LANNOTRA.DICntCtrl(gIO, OfflineFlag, false);
                    this.tabAO.TabPages[3].Controls.Add(this.diCnt);
                    diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height + 20);


                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[4].Controls.Add(wdt);


                    // Same type-code rule as LC221: firmware 41221 and later adds code 7.
                    if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 41221)
                    {
                        supportAoChannelTypeCode = new byte[5];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        supportAoChannelTypeCode[3] = 4;
                        supportAoChannelTypeCode[4] = 7;
                    }
                    else
                    {
                        supportAoChannelTypeCode = new byte[4];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        supportAoChannelTypeCode[3] = 4;
                    }


                    // The support flags are still the values set above, so ConfigCtrl sees
                    // engineering format supported.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                    // Non-remote windows get the protocol's format list here.
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            supportModbusEngineer = false;
                            cboDataFormat.Items.Add(Var.formatString[0]);
                            cboDataFormat.Items.Add(Var.formatString[1]);
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        }
                        else
                        {
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                    }
                    // The AO control goes on page 1 with the final code list.
                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                }


                else if (ID == "7021" || ID == "7021P")
                {
                    // Four removals at index 2 drop AI, AI Alarm, DO and DI, leaving WDT at index
                    // 2.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    // A module-wide type code, so the type and slew-rate boxes are shown below.
                    supportModuleTypeCode = true;
                    hasFastMode = false;
                    multiTypeCode = false;
                    supportDelay = false;
                    supportParity = false;
                    supportModbusEngineer = false;

                    // After four removals page 2 is Host WDT.
                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[2].Controls.Add(wdt);

                    // The codes start at 0x30, so this array holds 0x30, 0x31 and 0x32.
                    supportAoChannelTypeCode = new byte[3];
                    for (int y = 0; y < 3; y++)
                    {
                        // Module-wide type codes start at 0x30, so the 7021 list holds 0x30, 0x31
                        // and 0x32.
                        supportAoChannelTypeCode[y] = (byte)(y + 48);
                    }
                    for (int y = 0; y < 3; y++)
                    {
                        // Each entry is "[HH] text". LoadConfig and btnSetting_Click parse the
                        // type code back from characters 1-2 as hex, so this format must not
                        // change.
                        cboTypeCode.Items.Add("[" + Utility.Hex(48 + y, 2) + "] " + Var.gsRangeCode[48 + y]);
                    }
                    // ConfigCtrl is told there is no delay, parity or engineering format over
                    // Modbus.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                    // 7021 lists all three formats under either protocol.
                    if (!gIO.isRemote)
                    {
                        cboDataFormat.Items.Add(Var.formatString[0]);
                        cboDataFormat.Items.Add(Var.formatString[1]);
                        cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                    // Single-type AO control; its codes are the 0x30 block above.
                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                }
                else if (ID == "7021A")
                {
                    // Same page layout as 7021: Config, AO, WDT and the rest.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    // 7021A supports delay, parity and Modbus engineering format, unlike 7021.
                    supportModuleTypeCode = true;
                    hasFastMode = false;
                    multiTypeCode = false;
                    supportDelay = true;
                    supportParity = true;
                    supportModbusEngineer = true;

                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[2].Controls.Add(wdt);

                    // Six codes, 0x30 to 0x35, in both the array and the list.
                    supportAoChannelTypeCode = new byte[6];
                    for (int y = 0; y < 6; y++)
                    {
                        supportAoChannelTypeCode[y] = (byte)(y + 48);
                    }
                    for (int y = 0; y < 6; y++)
                    {
                        cboTypeCode.Items.Add("[" + Utility.Hex(48 + y, 2) + "] " + Var.gsRangeCode[48 + y]);
                    }
                    // Here ConfigCtrl and AOCtrl are built before the format list. They do not
                    // depend on cboDataFormat, so the order does not matter for them.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            supportModbusEngineer = false;
                            cboDataFormat.Items.Add(Var.formatString[0]);
                            cboDataFormat.Items.Add(Var.formatString[1]);
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        }
                        else
                        {
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                    }

                }
                else if (ID.IndexOf("022") >= 0 || ID == "87026")
                {
                    // The 022 family and 87026 have per-channel codes and no module-wide type box.
                    hasFastMode = false;
                    supportModuleTypeCode = false;
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    multiTypeCode = true;

                    // After four removals page 2 is Host WDT.
                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[2].Controls.Add(wdt);

                    //-------------------------------- only 7022 supports Delay/Parity
                    if (ID == "7022" && Firmware >= 45314)
                    {
                        supportDelay = true;
                        supportParity = true;
                        supportAoChannelTypeCode = new byte[4];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        supportAoChannelTypeCode[3] = 4;
                    }
                    else if (ID == "7022A")
                    {
                        supportDelay = true;
                        supportParity = true;
                        supportAoChannelTypeCode = new byte[6];
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                    }
                    else//7022B
                    {
                        // Every other ID here, 87026 included, gets codes 0-2 without delay or
                        // parity.
                        supportDelay = false;
                        supportParity = false;
                        supportAoChannelTypeCode = new byte[3];
                        for (int y = 0; y < 3; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                    }
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            supportModbusEngineer = false;
                            cboDataFormat.Items.Add(Var.formatString[0]);
                            cboDataFormat.Items.Add(Var.formatString[1]);
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        }
                        else
                        {
                            // Modbus engineering format is offered only from firmware 45314.
                            if (Firmware >= 45314)
                            {
                                supportModbusEngineer = true;
                                cboDataFormat.Items.Add(Var.formatString[2]);
                                cboDataFormat.Items.Add(Var.formatString[0]);
                            }
                            else//Not Supportyet
                            {
                                supportModbusEngineer = false;
                                cboDataFormat.Items.Add(Var.formatString[2]);
                            }
                        }
                    }
                    // ConfigCtrl receives supportModbusEngineer as decided just above.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                }
                else if (ID.IndexOf("24") >= 0 && ID != "97024" && ID.IndexOf("24C") < 0 && ID.IndexOf("24U") < 0)
                {
                    // 87024D and any ID containing it show the D-Sub connector box.
                    if (ID.IndexOf("87024D") >= 0) hasDSub = true;
                    hasFastMode = false;
                    // Three removals leave 2 as DI and 3 as WDT. Only 7024R keeps the DI page;
                    // other IDs remove it below, so WDT moves to index 2.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);

                    // 2024 modules under hardware config list only formats 0 and 2. Note that
                    // hardwareConfig is still at its initial value here, because the DIP switches
                    // are read later in this branch.
                    if (ID.IndexOf("2024") >= 0)
                    {
                        // For a 2024 ID, hardwareConfig is still false here, so the full list is
                        // built: formats 0, 1, 2 under DCON, or 2 then 0 under Modbus.
                        if (gIO.useProtocol < 1)
                        {
                            supportModbusEngineer = false;
                            if (hardwareConfig)
                            {

                                cboDataFormat.Items.Add(Var.formatString[0]);
                                cboDataFormat.Items.Add(Var.formatString[2]);
                            }
                            else
                            {
                                cboDataFormat.Items.Add(Var.formatString[0]);
                                cboDataFormat.Items.Add(Var.formatString[1]);
                                cboDataFormat.Items.Add(Var.formatString[2]);
                            }
                        }
                        else
                        {
                            supportModbusEngineer = true;
                            if (hardwareConfig)
                            {
                                cboDataFormat.Items.Add(Var.formatString[0]);
                                cboDataFormat.Items.Add(Var.formatString[2]);
                            }
                            else
                            {
                                cboDataFormat.Items.Add(Var.formatString[2]);
                                cboDataFormat.Items.Add(Var.formatString[0]);
                            }
                        }
                    }
                    else
                    {
                        // Other 24 IDs list only format 0 under DCON.
                        if (!gIO.isRemote)
                        {
                            if (gIO.useProtocol < 1)
                            {
                                supportModbusEngineer = false;
                                cboDataFormat.Items.Add(Var.formatString[0]);
                            }
                            else
                            {
                                // Under Modbus, firmware 41224 and later list formats 2 and 0.
                                if (Firmware >= 41224)
                                {
                                    supportModbusEngineer = true;
                                    cboDataFormat.Items.Add(Var.formatString[2]);
                                    cboDataFormat.Items.Add(Var.formatString[0]);
                                }
                                else//Not Supportyet
                                {
                                    supportModbusEngineer = false;
                                    cboDataFormat.Items.Add(Var.formatString[2]);
                                }
                            }
                        }

                    }


                    // Only 7024R keeps the DI page, which after the removals is tbDI at index 2.
                    if (ID == "7024R")
                    {
                        hasDI = true;
                        di = new LANNOTRA.DICtrl(gIO, OfflineFlag);
                        // The DI, latch and counter controls are stacked 5 pixels apart.
                        this.tbDI.Controls.Add(this.di);
                        di.Location = new Point(20, 0);

                        hasDILatch = true;
                        diLatch = new LANNOTRA.DILatchCtrl(gIO, OfflineFlag);
                        this.tbDI.Controls.Add(this.diLatch);
                        diLatch.Location = new Point(di.Left, di.Top + di.Height + 5);

                        hasCnt = true;
                        diCnt = new LANNOTRA.DICntCtrl(gIO, OfflineFlag, false);
                        this.tbDI.Controls.Add(this.diCnt);
                        diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height + 5);

                        hasWDT = true;
                        wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                        // With DI at index 2, Host WDT is index 3.
                        this.tabAO.TabPages[3].Controls.Add(wdt);
                    }
                    else
                    {
                        // Removing DI puts Host WDT at index 2.
                        tabAO.TabPages.RemoveAt(2);
                        if (gIO.useProtocol < 1)
                        {
                            hasWDT = true;
                        }
                        else
                        {
                            // Over Modbus, 7024 firmware older than 41224 gets no WDT page
                            // control.
                            if (ID == "7024" && Firmware < 41224) hasWDT = false;
                            else hasWDT = true;
                        }
                        // The WDT control is created only when the firmware rule above allows it,
                        // which RunMonitor and LoadVer check through hasWDT.
                        if (hasWDT)
                        {
                            wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                            this.tabAO.TabPages[2].Controls.Add(wdt);
                        }
                    }
                    //------------------------End Create DI DIL DIC Controller
                    //Set SwitchLabel
                    if (ID.IndexOf("2024") >= 0)
                    {
                        // 2024 IDs use per-channel codes and have no delay or parity.
                        supportModuleTypeCode = false;
                        supportDelay = false;
                        supportParity = false;
                        multiTypeCode = true;
                    }
                    else
                    {
                        // Other 24 IDs use one module-wide code, shown in cboTypeCode.
                        supportModuleTypeCode = true;
                        multiTypeCode = false;
                        if (gIO.useProtocol < 1)
                        {
                            // Under DCON, delay needs firmware 41472 and parity needs 41224.
                            if (Firmware >= 41472) supportDelay = true;
                            if (Firmware >= 41224) supportParity = true;
                            else supportParity = false;
                            // Under DCON the safe value is supported whatever the firmware; under
                            // Modbus it follows the parity rule.
                            supportSafeValue = true;
                        }
                        else
                        {
                            supportDelay = true;
                            if (Firmware >= 41224)
                            {
                                supportParity = true;
                                supportSafeValue = true;
                            }
                            else
                            {
                                supportParity = false;
                                supportSafeValue = false;
                            }
                        }

                    }

                    // Built after the flags above are final.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

                    supportAoChannelTypeCode = new byte[6];
                    // Z2024 and ZT-2024 get codes 0-5 and a 12-switch DIP block drawn in red.
                    if (ID == "Z2024" || ID == "ZT-2024")
                    {
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                        // The 12-switch DIP control is placed at the right edge of the
                        // configuration page, above where the Set button goes.
                        dipSW = new dipSwCtrl(gIO, OfflineFlag, tbConfiguration.Bottom - btnSetting.Height - 30, 12, Color.Red);
                        this.tbConfiguration.Controls.Add(dipSW);
                        dipSW.Left = tbConfiguration.Width - dipSW.Width;
                        hasDipSW = true;
                        // Reads the switch state once so that FF can be fixed before AOCtrl reads
                        // gIO.
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref dipChanged);
                        // When the switches force hardware configuration, FF is set before the AO
                        // control is created. A switch format of 1 becomes FF 2 (Engineer);
                        // anything else becomes FF 0 (Hex).
                        if (hardwareConfig)
                        {
                            if (hardwareFormat == 1) gIO.FF = 2;
                            else gIO.FF = 0;
                        }
                    }
                    else
                    {
                        // Other 24 IDs get codes 0x30-0x35 and a matching type list; for 2024 IDs
                        // the list is filled, but the type box stays hidden, because
                        // supportModuleTypeCode is false for them.
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(48 + y);
                        }
                        for (int y = 0; y < 6; y++)
                        {
                            cboTypeCode.Items.Add("[" + Utility.Hex(48 + y, 2) + "] " + Var.gsRangeCode[48 + y]);
                        }
                    }

                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                }

                else if (ID.IndexOf("26") >= 0 && ID != "87026")//----for Analog Ouput Module
                {
                    // The 26 family removes no tabs here. Its pages are Config, AO, AI, AI Alarm,
                    // DO, DI and WDT, in that order.
                    multiTypeCode = true;
                    hasAI = true;
                    // Fast mode is available unless the Z2026 test below turns it off.
                    hasFastMode = true;
                    // The fast-mode controls take the slew-rate position, since slew rate is
                    // hidden for these multi-type modules.
                    lbFastMode.Location = lbSlewRate.Location;
                    cboFastMode.Location = cboSlewRate.Location;
                    supportModuleTypeCode = false;
                    // Non-remote windows list formats 0-2 under DCON, or 2 then 0 under Modbus.
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            for (int y = 0; y < 3; y++)
                            {
                                cboDataFormat.Items.Add(Var.formatString[y]);
                            }
                        }
                        else
                        {
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                    }
                    multiTypeCode = true;
                    //--------------Remove Tab 
                    if (ID == "Z2026" || ID == "ZT-2026")
                    {
                        // Z2026/ZT-2026 have no fast mode and no delay setting.
                        supportDelay = false;
                        hasFastMode = false;
                        lbFastMode.Visible = false;
                        cboFastMode.Visible = false;
                    }
                    else supportDelay = true;

                    // Parity and Modbus engineering format are supported for every 26-family ID.
                    supportParity = true;
                    supportModbusEngineer = true;
                    gIO.module.hasDIActive = true;
                    // Built after the delay decision above.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

                    supportAoChannelTypeCode = new byte[6];
                    // 87026P uses codes 0x30-0x35.
                    if (ID == "87026P")
                    {
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y + 48);
                        }
                    }
                    else if (ID == "Z2026" || ID == "ZT-2026")
                    {
                        // Z2026 supports AO codes 2 to 5 in slots 0-3. Slots 4 and 5 of the
                        // six-byte array stay 0.
                        for (int y = 2; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y - 2] = (byte)y;
                        }
                        // Z2026 and ZT-2026 get the same 12-switch block as Z2024, and FF follows
                        // the switches when they force hardware configuration.
                        dipSW = new dipSwCtrl(gIO, OfflineFlag, tbConfiguration.Bottom - btnSetting.Height - 30, 12, Color.Red);
                        this.tbConfiguration.Controls.Add(dipSW);
                        dipSW.Left = tbConfiguration.Width - dipSW.Width;
                        hasDipSW = true;
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref dipChanged);
                        if (hardwareConfig)
                        {
                            if (hardwareFormat == 1) gIO.FF = 2;
                            else gIO.FF = 0;
                        }
                    }
                    else if (ID == "7026")
                    {
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)y;
                        }
                    }

                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);

                    // The AI code list is 7 through 13 followed by 26 (0x1A), eight entries in
                    // all.
                    supportAiChannelTypeCode = new byte[8];
                    for (int y = 0; y < 7; y++)
                    {
                        supportAiChannelTypeCode[y] = (byte)(y + 7);
                    }
                    supportAiChannelTypeCode[7] = 26;
                    // AICtrl also receives the current useAiChannelTypeCode.
                    ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportAiChannelTypeCode, useAiChannelTypeCode);
                    this.tabAO.TabPages[2].Controls.Add(ai);
                    // The AI page is index 2 here because the 26-family branch removes no tabs. At
                    // this point pages are 0 Config, 1 AO, 2 AI, 3 AI Alarm, 4 DO, 5 DI, 6 WDT.
                    ai.Top = 0;

                    if (ID == "Z2026" || ID == "ZT-2026" || ID == "87026P")
                    {
                        // The multi-channel alarm controls get their own pages: DO alarms on page
                        // 4, AI alarms on page 3.
                        alarmDO = new LANNOTRA.MultiDOAlarmCtrl(gIO, OfflineFlag);
                        this.tabAO.TabPages[4].Controls.Add(alarmDO);
                        aiAlarm = new LANNOTRA.MultiAIAlarmCtrl(gIO, OfflineFlag);
                        this.tabAO.TabPages[3].Controls.Add(aiAlarm);
                        // The AI type codes must be read before the alarm control is given them,
                        // or it starts with the zeroed initial array.
                        useAiChannelTypeCode = ai.UpdateAI();							//Init AI when creating Alarm conroller
                        aiAlarm.UpdateAlarmTypeCode(useAiChannelTypeCode);		//Init AIAlarm when creating Alarm conroller
                        aiAlarm.ShowAlarmConfig();
                    }
                    else
                    {
                        // Other IDs get the simple alarm controls on the AI page, to the right of
                        // the AI control, with the DO alarm below the AI alarm.
                        simpleAIAlrm = new aiAlarmCtrl(gIO, OfflineFlag, supportAiChannelTypeCode);
                        this.tabAO.TabPages[2].Controls.Add(simpleAIAlrm);
                        simpleAIAlrm.Location = new System.Drawing.Point(ai.Left + ai.Width + 10, ai.Top - 5);

                        // Sized by the module's DO channel count.
                        simpleDOAlrm = new LANNOTRA.DOAlarmCtrl(gIO, OfflineFlag, gIO.module.doCh);
                        this.tabAO.TabPages[2].Controls.Add(simpleDOAlrm);
                        simpleDOAlrm.Location = new System.Drawing.Point(simpleAIAlrm.Left, simpleAIAlrm.Top + simpleAIAlrm.Height + 5);
                    }




                    // DI, latch and counter controls go on tbDI, 5 pixels apart.
                    hasDI = true;
                    di = new LANNOTRA.DICtrl(gIO, OfflineFlag);
                    this.tbDI.Controls.Add(this.di);
                    hasDILatch = true;
                    diLatch = new LANNOTRA.DILatchCtrl(gIO, OfflineFlag);
                    this.tbDI.Controls.Add(this.diLatch);
                    diLatch.Location = new Point(di.Left, di.Top + di.Height + 5);


                    hasCnt = true;
                    diCnt = new LANNOTRA.DICntCtrl(gIO, OfflineFlag, false);
                    this.tbDI.Controls.Add(this.diCnt);
                    diCnt.Location = new Point(di.Left, diLatch.Top + diLatch.Height + 5);

                    hasWDT = true;
                    // Page 6 is Host WDT at this point; the 7026 removals below come after the
                    // control is placed.
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    this.tabAO.TabPages[6].Controls.Add(wdt);
                    wdt.Top = 0;

                    if (ID == "7026")
                    {
                        // For 7026 the AI Alarm and DO pages are removed after the alarm controls
                        // were placed on page 2. Both RemoveAt(3) calls hit the same index because
                        // the list shifts: the first removes AI Alarm, then DO moves to 3.
                        tabAO.TabPages.RemoveAt(3);
                        tabAO.TabPages.RemoveAt(3);
                    }
                }

                else if (ID.IndexOf("28") >= 0 || ID.IndexOf("24C") >= 0 || ID.IndexOf("24U") >= 0 || ID == "97024")
                {

                    // 87028CD and IDs containing it show the D-Sub box.
                    if (ID.IndexOf("87028CD") >= 0) hasDSub = true;
                    // Two removals leave 2 as DO, 3 as DI and 4 as WDT. 7024U/UD keep that layout;
                    // the others drop DO and DI so WDT lands at 2.
                    tabAO.TabPages.RemoveAt(2);
                    tabAO.TabPages.RemoveAt(2);
                    // 7024U and 7024UD keep DO at index 2 and DI at index 3, with WDT at 4.
                    if (ID == "7024U" || ID == "7024UD")
                    {
                        hasDI = true;
                        hasDO = true;
                        gIO.module.hasDIActive = true;
                        // The DO page is renamed because on this module it shows plain DO rather
                        // than alarm status.
                        this.tabAO.TabPages[2].Text = "DO";
                        dout = new LANNOTRA.DOCtrl(gIO, OfflineFlag);
                        this.tabAO.TabPages[2].Controls.Add(this.dout);

                        di = new LANNOTRA.DICtrl(gIO, OfflineFlag);
                        this.tabAO.TabPages[3].Controls.Add(this.di);
                        di.Top = 0;

                        diLatch = new LANNOTRA.DILatchCtrl(gIO, OfflineFlag);
                        this.tabAO.TabPages[3].Controls.Add(this.diLatch);
                        diLatch.Location = new Point(di.Left, di.Top + di.Height + 5);

                        diCnt = new LANNOTRA.DICntCtrl(gIO, OfflineFlag, false);
                        this.tabAO.TabPages[3].Controls.Add(this.diCnt);
                        diCnt.Location = new Point(diLatch.Left, diLatch.Top + diLatch.Height + 5);
                    }
                    else
                    {
                        // Other IDs drop DO and DI, leaving WDT at index 2.
                        tabAO.TabPages.RemoveAt(2);
                        tabAO.TabPages.RemoveAt(2);
                    }

                    hasWDT = true;
                    wdt = new LANNOTRA.WDTCtrl(gIO, OfflineFlag);
                    // The WDT control goes on page 4 for 7024U/UD and on page 2 otherwise. Modbus
                    // engineering format is supported only for 7024U/UD and 7028.
                    if (ID == "7024U" || ID == "7024UD")
                    {
                        supportModbusEngineer = true;
                        this.tabAO.TabPages[4].Controls.Add(wdt);
                    }
                    else if (ID == "7028")
                    {
                        supportModbusEngineer = true;
                        this.tabAO.TabPages[2].Controls.Add(wdt);
                    }
                    else
                    {
                        supportModbusEngineer = false;
                        this.tabAO.TabPages[2].Controls.Add(wdt);
                    }

                    // Per-channel codes with delay and parity.
                    multiTypeCode = true;
                    supportDelay = true;
                    supportParity = true;
                    supportDelay = true;
                    supportModuleTypeCode = false;

                    // Non-remote windows list formats 0-2 under DCON, or 2 then 0 under Modbus.
                    if (!gIO.isRemote)
                    {
                        if (gIO.useProtocol < 1)
                        {
                            for (int y = 0; y < 3; y++)
                            {
                                cboDataFormat.Items.Add(Var.formatString[y]);
                            }
                        }
                        else
                        {
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                    }


                    // ConfigCtrl reads the module before the code list is chosen, and AOCtrl is
                    // built after it.
                    ioConfig = new LANNOTRA.ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAO.TabPages[0].Controls.Add(ioConfig);
                    ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

                    // Any ID containing "C" gets codes {0,1}. IDs with "V" get a single code, 2
                    // for 87028V or 6 for 87028V2, and any other V model is left at 0. All
                    // remaining IDs get 0-5.
                    if (ID.IndexOf("C") >= 0)
                    {
                        // For example, 7024C gets {0,1}.
                        supportAoChannelTypeCode = new byte[2];
                        for (int y = 0; y < 2; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                    }
                    else if (ID.IndexOf("V") >= 0)
                    {
                        // For example, 87028V gets {2} and 87028V2 gets {6}.
                        supportAoChannelTypeCode = new byte[1];
                        if (ID == "87028V") supportAoChannelTypeCode[0] = 2;
                        else if (ID == "87028V2") supportAoChannelTypeCode[0] = 6;
                    }
                    else
                    {
                        // For example, 7028 gets {0,1,2,3,4,5}.
                        supportAoChannelTypeCode = new byte[6];
                        for (int y = 0; y < 6; y++)
                        {
                            supportAoChannelTypeCode[y] = (byte)(y);
                        }
                    }

                    ao = new LANNOTRA.AOCtrl(gIO, OfflineFlag, multiTypeCode, supportAoChannelTypeCode);
                    this.tabAO.TabPages[1].Controls.Add(ao);
                }
                #endregion

                #region[Select Visible item]
                //----------------------------------------------------------------------

                cboFastMode.Visible = hasFastMode;
                // The type-code and slew-rate controls appear only for modules with a single
                // module-wide type code. Fast mode is shown only where hasFastMode survived the
                // branch above.
                cboTypeCode.Visible = supportModuleTypeCode;

                // The label and box visibilities follow the flags left by the branch that ran.
                lbFastMode.Visible = hasFastMode;
                lbTypeCode.Visible = supportModuleTypeCode;
                lbSlewRate.Visible = supportModuleTypeCode;
                cboSlewRate.Visible = supportModuleTypeCode;
                //-------------------------------------Auto Configure Mode
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    // A live module in auto-configuration mode gets every configuration box and
                    // the write button disabled.
                    cboFastMode.Enabled = false;
                    cboDataFormat.Enabled = false;
                    cboTypeCode.Enabled = false;
                    cboDataFormat.Enabled = false;
                    btnSetting.Enabled = false;
                    cboSlewRate.Enabled = false;
                }
                #endregion
                // The D-Sub label and box follow hasDSub.
                lbDSub.Visible = hasDSub;
                txtDSub.Visible = hasDSub;
            }
            catch(Exception se)
            {
                EventCenter.Raise(se.Message, "ConfigID failed ");
            }
        }
        /// <summary>
        /// One pass of the live monitor. The shown callers are the form load and the button
        /// handlers. It does work only while runFlag is set, which the first Activated event does.
        /// It returns the elapsed ticks since startLoopTime, the same span it stores in
        /// gIO.oneLoopTime.
        /// </summary>
        public uint RunMonitor()
        {
            // Each pair holds the two texts of one bit label: the title text when the switch reads
            // 1, otherwise the alternate text.
            string[] preConfigTitle = new string[4];
            string[] preConfigText = new string[4];
            preConfigTitle[3] = "DCON";
            preConfigTitle[2] = "Software Configure";
            preConfigTitle[1] = "AA = 64 + Rotoary + 16";
            preConfigTitle[0] = "INIT True(AA=0)";
            preConfigText[3] = "Modbus RTU";
            preConfigText[2] = "Hardware Configure";
            preConfigText[1] = "AA =64 + Rotoary";
            preConfigText[0] = "INIT False";
			// The step number is put in the status bar if any read throws, so a failure can be
			// traced to the read that raised it without a debugger.
			int step=0;
            // Filled by UpdateDipSwitch and passed on to the control that shows the switch state.
            bool readReady=false;
            byte tmpTT = 0;
            byte tmpFF = 0;
            uint ts, te;
            // Sized from the module's DO channel count. It is replaced by the array returned from
            // the simple AI alarm control when that path runs.
            short[] doData = new short[gIO.module.doCh];
            // frmAO_Load runs before the first Activated event, so the call there finds runFlag
            // false and only marks gIO's update flags.
            if (runFlag)
            {
                // Marks the pass start. gIO.updateFinished stays false until the pass ends, which
                // the closing paths wait on.
                startLoopTime = gIO.GetTicks();
                //====================================Read System Status==========================				
                gIO.updateFinished = false;
                //------------------------------------read Safe Value Flag-------
                try 
                {
                    // The switches are read first, because the format handling and the controls
                    // below depend on hardwareConfig.
                    if (hasDipSW)
                    {
                        step = 0;
                        // readReady is filled here by the DIP-switch read. Below it decides
                        // whether the software configuration is read back into the format box.
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref readReady);
                        step =1;
                        // Only IDs starting with "Z" or "LC" get the hardware-config UI refresh
                        // and the LC bit labels. Other DIP-switch modules skip straight to the
                        // format handling.
                        if (gIO.module.ID.Substring(0, 1) == "Z" || gIO.module.ID.Substring(0, 2) == "LC")
                        {
                            step = 4;
                            // LC221 is left out of the hardware-configuration refresh of ioConfig.
                            if (gIO.module.ID != "LC221")
                            {
                                ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                            }
                            if (gIO.module.ID.IndexOf("LC") >= 0)
                            {
                                // The label order is not the switch order. Switch 0 goes to label
                                // 0, switch 1 to label 2, switch 2 to label 3 and switch 3 to
                                // label 1. A switch value of 1 shows the title text and anything
                                // else shows the alternate text.
                                if (dipArray[0] == 1) lbBit[0].Text = preConfigTitle[0]; else lbBit[0].Text = preConfigText[0];
                                if (dipArray[1] == 1) lbBit[2].Text = preConfigTitle[2]; else lbBit[2].Text = preConfigText[2];
                                if (dipArray[2] == 1) lbBit[3].Text = preConfigTitle[3]; else lbBit[3].Text = preConfigText[3];
                                if (dipArray[3] == 1) lbBit[1].Text = preConfigTitle[1]; else lbBit[1].Text = preConfigText[1];
                            }
                        }

                        // When the switches select hardware configuration, the switch format
                        // overrides the FF byte, so the combo box shows what the module really
                        // uses.
                        if (hardwareConfig)
                        {
                            // The raw switch format is copied into FF here, whereas ConfigID maps
                            // a switch format of 1 to FF 2. Only 2024 IDs get a format selection
                            // in this block.
                            gIO.FF = (byte)hardwareFormat;
                            if (gIO.useProtocol < 1)
                            {
                                if (ID.IndexOf("2024") >= 0)
                                {
                                    if (hardwareConfig)
                                    {
                                        // For 2024 modules under hardware config the entry is
                                        // looked up by its text, since the list may hold more than
                                        // format 0 and format 2. FF 0 selects format 0 and any
                                        // other value selects format 2.
                                        if (gIO.FF == 0) cboDataFormat.SelectedIndex = cboDataFormat.Items.IndexOf(Var.formatString[0]);
                                        else cboDataFormat.SelectedIndex = cboDataFormat.Items.IndexOf(Var.formatString[2]);
                                    }
                                    else
                                    {
                                        cboDataFormat.SelectedIndex = gIO.FF & 3;
                                    }
                                }
                            }
                            else 
                            {
                                if (ID.IndexOf("2024") >= 0)
                                {
                                    if (hardwareConfig)
                                    {
                                        if (gIO.FF == 0) cboDataFormat.SelectedIndex = cboDataFormat.Items.IndexOf(Var.formatString[0]);
                                        else cboDataFormat.SelectedIndex = cboDataFormat.Items.IndexOf(Var.formatString[2]);
                                    }
                                    else
                                    {
                                        // Modbus list order is [Engineer, Hex]. Format bits 00
                                        // select Hex at index 1, and any other value selects
                                        // Engineer at index 0.
                                        if ((gIO.FF & 3) == 0) cboDataFormat.SelectedIndex = 1;
                                        else cboDataFormat.SelectedIndex = 0;
                                    }
                                }
                            }

                        }
                        else if (readReady)
                        {
                            // Hardware configuration is off and the switches reported new data, so
                            // the software configuration is reread and the format box follows it.
                            step = 2;
                            ioConfig.GetConfig(ref gIO,ref tmpTT, ref tmpFF);
                            step =3;
                            if (gIO.useProtocol < 1)
                            {
                                // DCON list order follows the format value, so index = FF & 3. For
                                // example, FF 0x06 gives index 2.
                                cboDataFormat.SelectedIndex = gIO.FF & 3;
                            }
                            else
                            {
                                if ((gIO.FF & 3) == 0) cboDataFormat.SelectedIndex = 1;
                                else cboDataFormat.SelectedIndex = 0;
                            }
                            // Cleared so the software configuration is read back only once per
                            // DIP-switch report that set it.
                            readReady = false;
                        }

                        // Z2024/ZT-2024 take this path even without AI channels. Their switch
                        // settings are pushed to the AO control; other modules push them to the AI
                        // control.
                        if (AICh > 0 || ID == "Z2024" || ID == "ZT-2024")
                        {
                            // The format bits are kept in useDataFormat before the switch state is
                            // pushed on.
                            useDataFormat = (Int16)(gIO.FF & 3);
                            //Disable Dip SW
                            step =4;
                            if (hardwareConfig)
                            {
                                // The format box is locked while the switches set the
                                // configuration, because a software write would not take effect.
                                cboDataFormat.Enabled = false;
                            }
                            else
                            {
                                cboDataFormat.Enabled = true;
                            }
                            // The Z2024 path passes true as the first argument, the others false.
                            if (ID == "Z2024" || ID == "ZT-2024") ao.UpdateZTDipswitchConfig(true,hardwareAddress, hardwareConfig, hardwareTypeCode, readReady);
                            else ai.UpdateZTDipswitchConfig(false, hardwareAddress, hardwareConfig, hardwareTypeCode, readReady);
                            step =5;
                        }
                    }

                    step = 6;
                    // Refreshes the AI type codes first. The alarm updates below use
                    // useAiChannelTypeCode, so moving this line after them would feed them stale
                    // codes.
                    if (hasAI) useAiChannelTypeCode = ai.UpdateAI();		//Init AI when creating Alarm conroller
                    step = 7;
                    // The alarm updates run only inside the WDT block, because each ID that has
                    // them also has a WDT control.
                    if (hasWDT) 
                    {
                        wdt.UpdateWDT();
                        step = 8;
                        if (ID == "87026P" || ID == "Z2026" || ID == "ZT-2026")
                        {
                            step = 9;
                            // Only these IDs created alarmDO and aiAlarm in ConfigID. Any other ID
                            // here would dereference null.
                            alarmDO.UpdateMultiDOAlarmStatus(useAiChannelTypeCode);
                            step = 10;
                            aiAlarm.UpdateAlarmTypeCode(useAiChannelTypeCode);		//Update AIAlarm when first creating Alarm conroller
                            step =11;
                        }
                        else if (ID == "7026")
                        {
                            step = 9;
                            // simpleAIAlrm and simpleDOAlrm exist only for the plain 26-family
                            // path. The AI alarm state is turned into DO data and then shown.
                            if (DOCh > 0)
                            {
                                // The simple AI alarm control turns the AI type codes into one
                                // value per DO channel, which the DO alarm control shows.
                                doData = simpleAIAlrm.UpdateUseTypeCode(useAiChannelTypeCode);
                                simpleDOAlrm.UpdateAlarmDO(doData);
                            }
                        }
                    }


                    if (hasDI)
                    {
                        step = 12;
                        // DI, latch and counter are read in that order.
                        di.UpdateDI();
                        // A short pause between consecutive module reads.
                        System.Threading.Thread.Sleep(2);
                        step = 13;
                        diLatch.UpdateDILatch();
                        step = 14;
                        diCnt.UpdateCnt();
                        step = 15;
                        System.Threading.Thread.Sleep(2);
                    }
                    // Plain DO is read only where the DO page holds a DOCtrl.
                    if (hasDO) dout.UpdateDO();
                    step = 16;
                    // The AO read always runs. Every branch of ConfigID creates ao, so this
                    // assumes ConfigID completed.
                    useAoChannelTypeCode=ao.UpdateAO();
                    System.Threading.Thread.Sleep(2);
                    step = 17;
                    // Runs last in the pass, only for D-Sub models.
                    if (hasDSub) GetDSubStatus();
                }
                catch (Exception se)
                {
                    // The remaining steps are skipped after an exception, but the timing and the
                    // finished flag below are still set, so shutdown is not blocked.
                    statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + se.Message;
                }
                // The time spent on this pass, in GetTicks units.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                // A pass that does no work still reports finished, so a closing window does not
                // wait on it.
                gIO.updateFinished = true;
            }
            // Set whether or not a pass ran.
            gIO.hasFinishFirstUpdate = true;
            // Ticks since this pass started. If runFlag was off, startLoopTime still holds the
            // last pass start.
            te = (uint)(gIO.GetTicks() - startLoopTime);
            return (te);
        }
        private void LoadVer()
        {
            // Each line is "name.dll Version :version".
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            // ioConfig exists once any ConfigID branch has run.
            lstAbout.Items.Add(ioConfig.assemName  + ".dll Version :" + ioConfig.assemVer);
            // The AI line is added when the module reports AI channels, which assumes ai was
            // created.
            if (gIO.module.aiCh > 0) lstAbout.Items.Add(ai.assemName  + ".dll Version :" + ai.assemVer);
            if (hasWDT) 
            {
                // The multi AI alarm line can appear here and again below for 2026 and 87026P IDs.
                if(aiAlarm != null)lstAbout.Items.Add(aiAlarm.assemName  + ".dll Version :" + aiAlarm.assemVer); 
                lstAbout.Items.Add(wdt.assemName+ ".dll Version :" + wdt.assemVer); 
                // The alarm controls are listed by ID, matching the branches that created them.
                if (ID.IndexOf("2026") >= 0 || ID=="87026P")
                {
                    lstAbout.Items.Add(alarmDO.assemName + ".dll Version :" + alarmDO.assemVer);
                    lstAbout.Items.Add(aiAlarm.assemName + ".dll Version :" + aiAlarm.assemVer);
                }
                else if (ID == "7026")
                {
                    // 7026 lists its simple DO and AI alarm controls.
                    lstAbout.Items.Add(simpleDOAlrm.assemName + ".dll Version :" + simpleDOAlrm.assemVer);
                    lstAbout.Items.Add(simpleAIAlrm.assemName + ".dll Version :" + simpleAIAlrm.assemVer);
                }
            }            
            // The counter and latch lines depend on their own flags.
            if (hasDI)
            {
                lstAbout.Items.Add(di.assemName + ".dll Version :" + di.assemVer);
                if (hasCnt) lstAbout.Items.Add(diCnt.assemName + ".dll Version :" + diCnt.assemVer);
                if (hasDILatch) lstAbout.Items.Add(diLatch.assemName + ".dll Version :" + diLatch.assemVer);
            }

            // Remote windows list the ini control.
            if (gIO.isRemote)lstAbout.Items.Add(iniCtrl.assemName + ".dll Version :" + iniCtrl.assemVer);

        }
        /// <summary>
        /// The firmware number ToFirmware returns for the module's firmware. The ID branches
        /// compare it with constants such as 41221 and 45314.
        /// </summary>
        public int Firmware
        {
            get
            {
                return DCONDatabase.ToFirmware(gIO.module.Firmware);
            }
            
        }
        /// <summary>
        /// Every ID test in this form reads the module's ID through here.
        /// </summary>
        public string ID
        {
            get 
            {
                return gIO.module.ID;
            }
        }
        public Int16 DOCh
        {
            get { return gIO.module.doCh; }
        }
        public Int16 DICh
        {
            get { return gIO.module.diCh; }
        }
        public Int16 AICh
        {
            get { return gIO.module.aiCh; }
        }
        #region[config.lsv output setting]
        //--------------------------Analog Data Format
        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Converts the chosen list index back to format bits 0-1 and writes them. The
            // frmActivated/activated guard keeps programmatic selection during load from writing
            // to the module.
            byte tmpFF;
            // Also skipped while a Load* reader has cleared activated.
            if (frmActivated && activated)
            {
               tmpFF = 0;
                
                // Var.waitFlag and Var.waitReady hold off the polling while the write runs; the
                // flag is cleared after the block whether or not waitReady succeeded.
                Var.waitFlag = true; if (Var.waitReady())
                {
    				
                    // In remote mode the FF bits are changed and gIO.FF is updated directly.
                    if (gIO.isRemote)
                    {
                        // In remote mode a wanted Modbus protocol uses the [Engineer, Hex] order:
                        // index 0 gives FF 2 and index 1 gives FF 0.
                        if (gIO.wantSetProtocol > 0)
                        {
                            // In remote mode the wanted protocol decides the list order, not the
                            // protocol currently in use, matching LoadConfig.
                            switch (cboDataFormat.SelectedIndex)
                            {
                                case 0: tmpFF = 2; break;//Engineer
                                case 1: tmpFF = 0; break;//HEX
                            }
                            // Any other index leaves tmpFF at 0.
                            gIO.FF = tmpFF;
                        }
                        else
                        {
                            // DCON order: the index is the format value, so index 2 gives FF 2.
                            tmpFF = (byte)cboDataFormat.SelectedIndex;
                            gIO.FF = tmpFF;
                        }
                        // For example, tmpFF 2 clears bit 0 and sets bit 1, making the format bits
                        // 10.
                        switch (tmpFF)
                        {
                            // Values 0 and 1 set bit 0 to the value and clear bit 1. Value 2 sets
                            // only bit 1, and 3 sets both.
                            case 0: // Hex 
                            case 1:
                                ioConfig.SetFFBit(0, tmpFF);
                                ioConfig.SetFFBit(1, 0);
                                break;
                            case 2: //Engineer 
                                ioConfig.SetFFBit(0, 0);
                                ioConfig.SetFFBit(1, 1);
                                break;
                            case 3: //Engineer  + Hex 
                                ioConfig.SetFFBit(0, 1);
                                ioConfig.SetFFBit(1, 1);
                                break;
                        }

                            
                    
                    }
                    else
                    {
                        // Outside remote mode the protocol in use decides the order, and gIO.FF is
                        // left to ioConfig.
                        if (gIO.useProtocol > 0)
                        {
                            switch (cboDataFormat.SelectedIndex)
                            {
                                case 0: tmpFF = 2; break;//Engineer
                                case 1: tmpFF = 0; break;//HEX
                            }
                        }
                        else tmpFF = (byte)cboDataFormat.SelectedIndex;

                        // Only values 0-2 are handled here; format 3 is not in the non-remote
                        // lists.
                        switch (tmpFF)
                        {
                            case 0: // Hex base Engineer & Percent
                            case 1:
                                ioConfig.SetFFBit(0, tmpFF);
                                ioConfig.SetFFBit(1, 0);
                                break;
                            case 2: //Engineer base Hex
                                ioConfig.SetFFBit(0, 0);
                                ioConfig.SetFFBit(1, 1);
                                break;
                        }
                    }
                    // The AO page in remote mode is refreshed with the new format.
                    if (gIO.isRemote)
                    {
                        // In remote mode the AO page is refreshed so its offline output values
                        // follow the new format.
                        ao.UpdateOfflineOutput();
                    }
                    
                } Var.waitFlag = false; 
            }
        }
        /// <summary>
        /// Writes fast mode into FF bit 5 through ioConfig.
        /// </summary>
        private void cboFastMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            byte tmp = 0;
            if (frmActivated && activated)
            {
                // Index 0 is "Normal Mode" and index 1 is "Fast Mode".
                tmp = (byte)cboFastMode.SelectedIndex;
                // The chosen index 0 or 1 is written straight into FF bit 5.
                ioConfig.SetFFBit(5, tmp);

            }
        }
        /// <summary>
        /// Writes the slew-rate index into FF bits 2-5.
        /// </summary>
        private void cboSlewRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            byte[] tmp;
            int i;
            if (frmActivated && activated)
            {
                tmp = new byte[4];
                // The index is split into four bits written to FF bits 2-5, the same field
                // LoadConfig reads with mask 0x3C. For example, index 5 sets bits 2 and 4.
                Protocol.toBinary((uint)cboSlewRate.SelectedIndex, 4, tmp);
                for (i = 0; i < 4; i++)
                {
                    // tmp[0] is the lowest bit and goes to FF bit 2, tmp[3] to FF bit 5.
                    ioConfig.SetFFBit(i + 2, tmp[i]);
                }
            }


        }
        #endregion
        /// <summary>
        /// Writes the configuration to the module, or in remote mode hands it to the ini control. A
        /// non-zero write status closes the form after stopping the monitor.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            // The polling is held off while the configuration is written.
            Var.waitFlag = true; if (Var.waitReady())
            {
                try
                {
                    byte TT = 0;
                    short status = 0;
                    // In remote mode the configuration goes to the ini control instead of the
                    // module.
                    if (gIO.isRemote)
                    {
                        iniCtrl.ToRemote();
                    }
                    else
                    {
                        // A module-wide type code comes from the selected list entry.
                        if (!multiTypeCode)
                        {
                            string tempCode = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                            // Characters 1-2 of "[HH] text" give the type code, for example "[32]
                            // ..." gives 0x32. This throws if nothing is selected, and the catch
                            // reports it.
                            TT = Convert.ToByte(tempCode.Substring(1, 2), 16);
                            // Kept as the module-wide AO code, slot 0.
                            useAoChannelTypeCode[0] = TT;
                        }
                        else
                        {
                            // For these multi-type modules the module-wide type byte is sent as
                            // 0x3F; other multi-type modules send 0.
                            if (ID.IndexOf("28") >= 0 || ID.IndexOf("22") >= 0 || ID == "87026" || ID.IndexOf("24C") >= 0)
                            {
                                TT = 0x3F;
                            }
                            else
                            {
                                TT = 0;
                            }
                        }
                        // UpdateModuleConfig sends the configuration with the TT chosen above. A
                        // non-zero status closes the window.
                        status = ioConfig.UpdateModuleConfig(ref gIO,TT);
                        if (status != 0)
                        {
                            // The wait flag is released before closing because the return skips
                            // the release at the end.
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                            return;
                        }
                        //--------------------------Reload Config 
                        LoadConfig(gIO);
                        ao.UpdateOfflineOutput();
                    }
                }
                catch (Exception e1)
                {
                    // A failure here, such as parsing a type entry with nothing selected, is
                    // reported and the window stays open.
                    Var.waitFlag = false;
                    EventCenter.Raise(e1.Message, "Show type code error");
                }
            } Var.waitFlag = false;
        }
        /// <summary>
        /// Shows the D-Sub connector state only when the read succeeds. A status of 1 means
        /// disconnected; any other value is shown as connected. A failed read leaves the old text.
        /// </summary>
        public short GetDSubStatus()
        {
            // The status stays 0 unless the read fills it.
            byte status = 0;
            short ret = 0;
            CmdDebug cd = new CmdDebug("GetDSubStatus");
            // Protocol.GetDSubConnector logs the request as not supported and returns
            // ERR_OfflineIgnore without sending, which callers take as no reading, so the box
            // keeps its text.
            ret = Protocol.GetDSubConnector(gIO, ref cd, ref status);
            if (ret == 0)
            {
                if (status == 1) txtDSub.Text = "Disconnected";
                else txtDSub.Text = "Connected";
            }
            return (ret);
        }
        #region[Load Config]
        /// <summary>
        /// Copies the module's TT/FF bytes into the configuration controls. Callers that need the
        /// write handlers to ignore these changes must keep the form's event-handling flags
        /// cleared. The dimming loaders clear activated themselves.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            // Set when cboTypeCode holds an entry equal to the module's TT.
            bool foundTypeCode = false;
            // The form adopts the module object it is given.
            gIO = io;
			
            int tempProtocol=0;
            // In remote mode the wanted protocol decides the list order, the same as
            // cboDataFormat_SelectedIndexChanged.
            if (gIO.isRemote) tempProtocol = gIO.wantSetProtocol; else tempProtocol = gIO.useProtocol;
            // DCON lists the formats in value order, so index = FF & 3. Modbus lists [Engineer,
            // Hex], so FF & 3 = 0 selects index 1. For example, FF 0x02 selects index 2 under DCON
            // but index 0 under Modbus.
            if (tempProtocol < 1)
            {
                cboDataFormat.SelectedIndex = gIO.FF & 3;
            }
            else
            {
                if ((gIO.FF & 3) == 0) cboDataFormat.SelectedIndex = 1; else cboDataFormat.SelectedIndex = 0;
            }
            // The format bits, kept for the monitor.
            useDataFormat = (Int16)(gIO.FF & 3);

            // Fast mode is FF bit 5. For example, FF 0x22 gives index 1 (Fast Mode).
            if (hasFastMode) cboFastMode.SelectedIndex = (gIO.FF & 0x20) >> 5;
            if (!multiTypeCode)
            {
                // The whole list is scanned; the matching entry is selected and its slew-rate list
                // loaded.
                for (int i = 0; i < cboTypeCode.Items.Count; i++)
                {
                    string tempCode = (string)cboTypeCode.Items[i];

                    // The "[HH]" prefix of each item is parsed as hex and compared with the
                    // module's TT to find the matching entry.
                    if (Convert.ToByte(tempCode.Substring(1, 2), 16) == gIO.TT)
                    {
                        // The matched code becomes the module-wide AO code.
                        useAoChannelTypeCode[0] = (byte)gIO.TT;
                        cboTypeCode.SelectedIndex = i;
                        foundTypeCode = true;
                        // The slew list is rebuilt each time so that it matches the current code's
                        // kind.
                        cboSlewRate.Items.Clear();
                        // The slew-rate list depends on the code within its 0x30 block. Remainders
                        // 0 and 1 (such as 0x30 and 0x31) get the current list; others (such as
                        // 0x32) get the voltage list.
                        if((byte)gIO.TT %0x30 < 2)
                        {
                            for (int k = 0; k < Var.gsSlewRate_Current.Length; k++)
                            {
                                cboSlewRate.Items.Add(Var.gsSlewRate_Current[k]);
                            }
                        }
                        else
                        {
                            for (int k = 0; k < Var.gsSlewRate_Voltage.Length; k++)
                            {
                                cboSlewRate.Items.Add(Var.gsSlewRate_Voltage[k]);
                            }
                        }
                        // Slew rate is FF bits 2-5. For example, FF 0x16 & 0x3C = 0x14, and 0x14
                        // >> 2 gives index 5.
                        cboSlewRate.SelectedIndex = (gIO.FF & 0x3C) >> 2;

                    }
                }
                // A TT missing from the list leaves the type box unselected and only warns. Later
                // code that reads SelectedIndex must allow for -1.
                if (!foundTypeCode) System.Windows.Forms.MessageBox.Show(gIO.module.ID + "has not type " + string.Format("{0:X2}h", gIO.TT), "Error");

            }

            // LC223 reads dimming settings only over Modbus. LC221 reads them only from firmware
            // 41223 over Modbus outside remote mode, which matches when ConfigID shows those
            // controls.
            if (gIO.module.ID == "LC223")
            {
                if (gIO.useProtocol > 0)
                {
                    LoadDimmConfig();
                    LoadDimmBrighten(1, 0);
                    LoadDimmBrighten(1, 1);
                    LoadDimmBrighten(2, 0);
                    LoadDimmBrighten(2, 1);
                }
            }
            else if (gIO.module.ID == "LC221" && Firmware >= 41223 && !gIO.isRemote && gIO.useProtocol > 0)
            {
                // LC221 reads the switch type, the toggle off time and the minimum voltage.
                LoadDimmConfig();
                LoadToggleOffTime();
                LoadMiniVoltage();
            }
        }
        #endregion
        #region[LC221 Fixed variable above line]
        private void LoadDimmConfig()
        {
            // MODE starts at 0, so an LC221 read uses TYPE alone.
            Int16 status = 0;
            Int16 DIMCH = 0;
            Int16 DIORISE = 0;
            Int16 MODE = 0;
            Int16 TYPE = 0;
            CmdDebug cd = new CmdDebug("");
            // Cleared so the SelectedIndex changes below do not trigger
            // cboDimCtrl_SelectedIndexChanged and write back to the module. It is set again at the
            // end, even if the reads failed.
            activated = false;
            if (gIO.module.ID == "LC223")
            {
                // LC223 reads the mode first; the type is read only if the mode read succeeded.
                status = DIOProtocol.Get_DI_Dimming(gIO, ref cd, ref MODE);
                if (status == 0)
                {
                    status = DIOProtocol.Get_DI_Dimming_type(gIO, ref cd, ref TYPE);
                    // LC223 combines mode and type as MODE * 2 + TYPE. For example, MODE 1 and
                    // TYPE 1 give index 3. The type read's status is not checked, so a failed read
                    // uses TYPE 0.
                    int idx = MODE * 2 + TYPE;
                    cboDimCtrl.SelectedIndex = idx;
                }
            }
            else if (gIO.module.ID == "LC221")
            {
                // LC221 reads only the type.
                status = DIOProtocol.Get_DI_Dimming_type(gIO, ref cd, ref TYPE);
                // MODE stays 0 on LC221, so the index equals TYPE. That fits the two-item list
                // ConfigID builds for LC221.
                int idx = MODE + TYPE;
                cboDimCtrl.SelectedIndex = idx;
            }
            // Set again here, so the change handlers answer the user once more.
            activated = true;
        }
        private void LoadDimmBrighten(Int16 dimCh, Int16 edge)//here dimCh is fixed to 1, edge is 0 or 1, but in I-87024/25/26 dimCh is 1/2 , edge is 0 or 1
        {
            // status is not tested, so a failed read leaves staus at 0 and OFF is shown.
            Int16 status = 0;
            Int16 staus = 0;
            CmdDebug cd = new CmdDebug("");
            // Cleared so setting cboDI1Fall does not re-enter SetDimmingRange.
            activated = false;
            // Only channel 1 on the falling edge (edge 0) changes the display; other channel and
            // edge reads set nothing.
            status = DIOProtocol.Get_DI_Dimming_Range(gIO, ref cd, dimCh, edge, ref staus);
            if (dimCh == 1)//只有1路可设
            {
                if (edge == 0)
                {
                    // Values 0-10 map directly to OFF through 100 %. Anything above 10, including
                    // the 0xFF written for "No Action", shows as index 11.
                    if (staus > 10) cboDI1Fall.SelectedIndex = 11;
                    else cboDI1Fall.SelectedIndex = staus;
                }
            }
            activated = true;
        }
        #endregion
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each line of the command log is written through gIO.LogProtocol in list order.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    gIO.LogProtocol(lstEvent.Items[i].ToString());
                }
            }
            catch (Exception se)
            {
                EventCenter.Raise(se.Message, "Exception at SaveEventMessage");
            }
        }
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Clears the log shown on this page only.
            lstEvent.Items.Clear();
        }
        /// <summary>
        /// Shows the message box only while activated is set, with the source as text and msg as
        /// caption.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                System.Windows.Forms.MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Grades 0 and 4 only update the status bar and optionally log. Grade 2 ends monitoring
        /// and closes the form. The others show a box and log. Nothing is shown until the form has
        /// first been activated.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            // Before the first activation every event is dropped.
            if (frmActivated)
            {
                switch (grade)
                {
                    case 0://MSGGroup.Info:
                    case 4://MSGGroup.StatusBar:
                        if (ckLogOption.Checked)
                        {
                            // Range and WDT messages are never added to the log, even with "Log
                            // All Commands" on.
                            if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 || title.IndexOf("Host WDT Timeout") >= 0)
                            {
                                //Not recording DIO Counter, Outside Range of AI
                            }
                            else lstEvent.Items.Add(title + "==>" + message);
                        }
                        // Info and StatusBar events always reach the status bar, logged or not.
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1://MSGGroup.Warning:
                        // Warnings show a box and are logged whatever the log option.
                        System.Windows.Forms.MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2://MSGGroup.Quit:
                        // A Quit event is logged only with the option on, then shown, then closes
                        // the window after stopping the monitor.
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;
                    case 3://MSGGroup.Error:
                        // Errors are logged and shown with the communication error text.
                        lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;
                    // Grades 5-8 show a fixed message from Var, with the event title as caption,
                    // and are logged.
                    case 5:
                        System.Windows.Forms.MessageBox.Show(Var.msg_ModbusConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 6:
                        System.Windows.Forms.MessageBox.Show(Var.msg_ZTConfigInfo, title);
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
        /// Clearing runFlag before Close stops further monitor passes.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            this.Close();
        }
        private void statusBar_ParentChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Only remote mode edits the stored configuration command; outside it a type change waits
        /// for btnSetting_Click.
        /// </summary>
        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int p = -1;
            string cffString = string.Empty;
            string tmp = string.Empty;
            if (gIO.isRemote)
            {
                byte TT = 0;

                string tempCode = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                // For example, the entry "[32] ..." gives TT 0x32.
                TT = Convert.ToByte(tempCode.Substring(1, 2), 16);

                // Gets the stored MODULE_CONFIG command and its index p. p stays -1 when no such
                // command is held, and then nothing is changed.
                cffString = gIO.GetCmd("MODULE_CONFIG", ref p);
                if (p != -1)
                {
                    // Takes eight characters from position 2 of the command and replaces the
                    // second pair with the new type code, keeping the other six. For example,
                    // "11223344" with TT 0x32 becomes "11323344".
                    tempCode = cffString.Substring(2, 8);
                    tempCode = tempCode.Substring(0, 2) + TT.ToString("X2") + tempCode.Substring(4, 4);
                    // The edited eight characters are stored back under MODULE_CONFIG with the
                    // prefix "25".
                    gIO.SetCmd(ref p, "25", "MODULE_CONFIG", tempCode, ref tmp);
                }
            }
        }

        #region[Dimming Control]
        /// <summary>
        /// Writes the chosen dimming channel and switch type, then reads them back.
        /// </summary>
        private void cboDimCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Int16 status = 0;
            Int16 typeStatus = 0;
            Int16 DIMCH = 0;
            Int16 DIMDIS = 0;
            Int16 MODE = 1;
            Int16 TYPE = 0;
            CmdDebug cd = new CmdDebug("");
            if (activated)
            {
                Var.waitFlag = true; if (Var.waitReady())
                {
                    // List index to channel and switch type: indexes 0 and 1 are DI 0, indexes 2
                    // and 3 are DI 1. Odd indexes select toggle (DIMDIS 1), even ones push button.
                    switch (cboDimCtrl.SelectedIndex)
                    {
                        case 0:
                            // An index of -1 matches no case and writes channel 0 with push
                            // button.
                            DIMCH = 0; DIMDIS = 0; break;
                        case 1:
                            DIMCH = 0; DIMDIS = 1; break;
                        case 2:
                            DIMCH = 1; DIMDIS = 0; break;
                        case 3:
                            DIMCH = 1; DIMDIS = 1; break;
                    }
                    // Both writes are sent even if the first one fails.
                    status = DIOProtocol.Set_DI_Dimming(gIO, ref cd, DIMCH);
                    typeStatus = DIOProtocol.Set_DI_Dimming_Type(gIO, ref cd, DIMDIS);// 1 for toggle
                    // The settings are read back only when both writes succeeded. Otherwise the
                    // list keeps the user's choice.
                    if (status == 0 && typeStatus == 0) LoadDimmConfig();
                } Var.waitFlag = false; 
            }
        }

        /// <summary>
        /// Writes one brightness step for the channel and edge chosen by the sender's Tag.
        /// </summary>
        private void SetDimmingRange(object sender, System.EventArgs e)
        {
            // The Tag selects channel and edge. The only shown user is cboDI1Fall with Tag "0",
            // which means channel 1, falling edge.
            Int16 DIMCH = Convert.ToInt16(((ComboBox)sender).Tag); //1 or 2
            ComboBox c = (ComboBox)sender;
            Int16 BRIGHT = 0;

            Int16 DIORISE = 0;
            Int16 DIORISE_CH = 0;
            Int16 DIORISE_EDGE = 0;
            Int16 status = 0;
            CmdDebug cd = new CmdDebug("");
            if (activated)
            {
                Var.waitFlag = true; if (Var.waitReady())
                {
                    // Tag 0 and 1 are channel 1, Tag 2 and 3 channel 2; even tags are the falling
                    // edge (0), odd ones the rising edge (1).
                    switch (DIMCH)
                    {
                        case 0:
                            DIORISE_CH = 1; DIORISE_EDGE = 0;
                            break;
                        case 1:
                            DIORISE_CH = 1; DIORISE_EDGE = 1;
                            break;
                        case 2:
                            DIORISE_CH = 2; DIORISE_EDGE = 0;
                            break;
                        case 3:
                            DIORISE_CH = 2; DIORISE_EDGE = 1;
                            break;
                    }
                    status = 0;
                    cd = new CmdDebug("");

                    // Index 11 ("No Action") is sent as 0xFF; 0-10 go as the brightness step.
                    if (c.SelectedIndex > 10) BRIGHT = 0xFF;
                    else BRIGHT = (Int16)c.SelectedIndex;
                    // For example, choosing "50 %" (index 5) sends brightness 5 for channel 1,
                    // edge 0.
                    status = DIOProtocol.Set_DI_Dimming_Range(gIO, ref cd, DIORISE_CH, DIORISE_EDGE, BRIGHT);
                    // After a successful write the value is read back so the list shows what the
                    // module stored.
                    if (status == 0) LoadDimmBrighten(DIORISE_CH, DIORISE_EDGE);
                } Var.waitFlag = false; 
            }
        }
        #endregion
        #region[Property for Switch button or toggle switch]

        /// <summary>
        /// Writes the toggle off time as a count of 100 ms.
        /// </summary>
        private void cboToggleTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Int16 status = 0;
            Int16 I16OFFTIME_TURNOFF;
            CmdDebug cd = new CmdDebug("");
            if (activated)
            {
                Var.waitFlag = true; if (Var.waitReady())
                {
                    // Index 0 stands for 3, so the value sent is the 100 ms count. For example,
                    // item "500" at index 2 sends 5.
                    I16OFFTIME_TURNOFF = (Int16)(cboToggleTime.SelectedIndex + 3);
                    // The value is read back only after a successful write.
                    status = DIOProtocol.Set_DI_Toggle_offtime_turnoff(gIO, ref cd, I16OFFTIME_TURNOFF);
                    if (status == 0) LoadToggleOffTime();
                } Var.waitFlag = false; 
            }
        }
        /// <summary>
        /// Shows the module's toggle off time, with activated cleared so the change handler stays
        /// quiet.
        /// </summary>
        private void LoadToggleOffTime()
        {
            Int16 status = 0;
            Int16 BV_OFFTIME_TURNOFF = 0;
            CmdDebug cd = new CmdDebug("");
            activated = false;
            status = DIOProtocol.Get_DI_Toggle_offtime_turnoff(gIO, ref cd, ref BV_OFFTIME_TURNOFF);
            // Reverses the +3 mapping. A returned value below 3 or above 50 gives an index outside
            // the list and throws.
            if (status == 0) cboToggleTime.SelectedIndex = BV_OFFTIME_TURNOFF - 3;
            activated = true;
        }

        #endregion
        #region[min dimming Voltage]
        /// <summary>
        /// Writes the minimum dimming voltage.
        /// </summary>
        private void cboVoltage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Int16 status = 0;
            Int16 V16MINI;
            CmdDebug cd = new CmdDebug("");
            if (activated)
            {
                Var.waitFlag = true; if (Var.waitReady())
                {
                    // Index 0 ("1") sends 1, so the value equals the text shown, 1 to 9 V.
                    V16MINI = (Int16)(cboVoltage.SelectedIndex + 1);
                    status = DIOProtocol.Set_Dimming_MiniVoltage(gIO, ref cd, V16MINI);
                    if (status == 0) LoadMiniVoltage();
                } Var.waitFlag = false; 
            }
        }
        /// <summary>
        /// Shows the module's minimum dimming voltage, with activated cleared so the change handler
        /// stays quiet.
        /// </summary>
        private void LoadMiniVoltage()
        {
            Int16 status = 0;
            Int16 V16MINI = 0;
            CmdDebug cd = new CmdDebug("");
            activated = false;
            status = DIOProtocol.Get_Dimming_MiniVoltage(gIO, ref cd, ref V16MINI);
            // A returned value of 0 or above 9 gives an out-of-range index and throws.
            if (status == 0) cboVoltage.SelectedIndex = V16MINI - 1;
            activated = true;
        }
        #endregion

 
        #region[Active and Closing Event]
        /// <summary>
        /// Monitoring and the change handlers are enabled only on the first activation; later
        /// activations change nothing.
        /// </summary>
        private void frmAO_Activated(object sender, System.EventArgs e)
        {
            // The three flags are set together, so monitoring and writes start at the same time.
            if (!frmActivated)
            {


                runFlag = true;
                frmActivated = true;
                activated = true;

            }
        }
        /// <summary>
        /// Shutdown finishes only once the current monitor pass reports updateFinished. Until then
        /// each tick only counts. The handler is removed so a protocol change no longer reaches
        /// this disposed form.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Each tick waits for the running pass to report finished.
            waitTicks++;
            if (gIO.updateFinished)
            {
                // gIO.quit is set and runFlag cleared before the flags below mark the shutdown
                // done.
                gIO.quit = true;
                runFlag = false;

                // With Utility.Debug on, the command pool of the protocol in use is saved.
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (!gIO.hasModbusTable) //no GET
                        {
                            // Both branches save the Modbus pool the same way, whether or not a
                            // table is held.
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        // DCON modules save their DCON pool.
                        gIO.SaveDCONPool(true, false);
                    }
                }
                // Mirrors the finished branch of frmAO_Closing.
                activated = false;
                updateFinished = true;
                canShutdown = true;
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(this.OnProtocolChanged);
                // The timer stops itself once the shutdown is done.
                this.timer1.Enabled = false;
            }
        }
        private void frmAO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No further pass does work after this.
            runFlag = false;
            // Cleared so other code sees that this form no longer has a completed first update.
            gIO.hasFinishFirstUpdate = false;

            // Gives a running monitor pass a moment to finish before updateFinished is checked
            // below.
            System.Threading.Thread.Sleep(100);

            // Counted the same way as a timer tick.
            waitTicks++;
            // If a pass is still running, the flags stay unset here and timer1_Tick is left to
            // finish the shutdown.
            if (gIO.updateFinished)
            {
                // No pass is running, so the shutdown finishes at once and no timer is needed.
                gIO.quit = true;
                runFlag = false;
                activated = false;
                updateFinished = true;
                canShutdown = true;
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(this.OnProtocolChanged);
            }
            else timer1.Enabled = true;
        }
        #endregion
        private void btnShowCmd_Click(object sender, System.EventArgs e)
        {
            // The log page is reused to show the command table.
            lstEvent.Items.Clear();
            if (gIO.useProtocol < 1)
            {
                // DCON modules list their DCON table; the Modbus protocols list their Modbus
                // table. Each entry takes four lines: name, command, reply and status.
                List<DCONReg> cmdList = gIO.ShowDCONTable();
                if (cmdList.Count > 0)
                {
                    foreach (DCONReg a in cmdList)
                    {
                        lstEvent.Items.Add(a.cmdName);
                        lstEvent.Items.Add("cmd = " + a.cmd);
                        lstEvent.Items.Add("rec = " + a.rec);
                        lstEvent.Items.Add("err = " + a.recStatus);
                    }
                }
            }
            else
            {
                // Same four-line layout for Modbus entries.
                List<ModbusReg> cmdList = gIO.ShowModbusTable();
                if (cmdList.Count > 0)
                {
                    foreach (ModbusReg a in cmdList)
                    {
                        lstEvent.Items.Add(a.cmdName);
                        lstEvent.Items.Add("cmd = " + a.cmd);
                        lstEvent.Items.Add("rec = " + a.rec);
                        lstEvent.Items.Add("err = " + a.recStatus);
                    }
                }
            }
        }
        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // Saves the module's summary through gIO.
            gIO.SaveIOSummary();
        }
    }
}
