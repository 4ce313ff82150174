/*
 * Drives a counter/frequency I/O module's configuration window over a shared CIO object, gIO,
 * which holds the module description, protocol choice, command lists and update flags. The
 * constructor builds the controls and ConfigID fills the type-code and gate-time lists, then
 * places the ConfigCtrl, i7080Ctrl and i7080Alarm child controls on the first three tab pages. On
 * Load the form arranges its buttons, captures and applies UI text for language support, then
 * calls UIRefresh, which reads the module configuration into gIO and spreads it to every child
 * control and the Summary lists. Settings reach the module through btnSetting_Click and the
 * combo-box handlers, each of which writes through ioConfig or gIO. Closing waits for
 * gIO.updateFinished, polling with timer1 if needed, before setting gIO.quit and canShutdown.
 */
using System;
using System.Drawing;
using System.Threading;
using System.IO.Ports;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class UI_CntFreq : Form
    {
        //for update summary
        //for data process
        public bool updateFinished = true;

        static int waitTicks = 0;
        /// <summary>
        /// Tick count taken at the start of RunMonitor; the loop time and the return value are both
        /// measured from it.
        /// </summary>
        double startLoopTime = 0;
        /// <summary>
        /// Becomes true only when the form has finished shutting down, either directly in the
        /// Closing handler or later in timer1_Tick.
        /// </summary>
        public bool canShutdown = false;
        bool timerActivated = false;

        public string assemName = String.Empty;
        public string assemVer = String.Empty;


        /// <summary>
        /// frmActivated is set once, on the first Activated event, and gates OnConfigEvent;
        /// activated is cleared during Load and on exit, and gates OnExceptionMessage and gate-time
        /// writes.
        /// </summary>
        bool frmActivated = false;
        bool activated = false;
        /// <summary>
        /// Read by RunMonitor to decide whether to poll the child controls; only the Activated
        /// handler sets it true.
        /// </summary>
        bool runFlag = false;
        /// <summary>
        /// Passed to every child control at construction so each one knows whether it works against
        /// a live module.
        /// </summary>
        bool OfflineFlag = false;
        /// <summary>
        /// Feature flags handed to the ConfigCtrl constructor; the first two are set in ConfigID
        /// from firmware thresholds, the Modbus one stays false here and the type-code one stays
        /// true.
        /// </summary>
        bool supportParity = false;
        bool supportDelay = false;
        bool supportModbusEngineer = false;
        List<String> originalConfigCmd = new List<string>();
        bool supportModuleTypeCode = true;


        /// <summary>
        /// Filled by reference through ioConfig.GetConfig in UIRefresh; the form itself reads TT
        /// and FF from gIO instead.
        /// </summary>
        byte useTT = 0;
        byte useFF = 0;

        //Device Server remote
        public CIO gIO;
        /// <summary>
        /// Created in ConfigID only when the firmware value passes its threshold; UIRefresh and
        /// RunMonitor check for it before use.
        /// </summary>
        WDTCtrl wdt;

        /// <summary>
        /// Child controls that do the actual module reads and writes; ConfigID creates all three,
        /// so later methods use them without null checks.
        /// </summary>
        ConfigCtrl ioConfig;
        i7080Ctrl i7080;
        i7080Alarm alarmConfig;
        /// <summary>
        /// Created in the Load handler only when the module is not flagged ru87K; btnSetting_Click
        /// and LoadVer use it on the remote path.
        /// </summary>
        iniComment iniCtrl;

        private TabControl tabCF;
        private TabPage tbConfiguration;
        private Button btnSetting;
        private Label lbCntMode;
        private Label label1;
        private ComboBox cboGateTime;
        private ComboBox cboTypeCode;
        private TabPage tbCF;
        private TabPage tabDO;
        private TabPage tbEvent;
        private TabPage tbAbout;
        private ListBox lstAbout;
        private Button btnExit;
        private StatusBar statusBar;
        private CheckBox ckLogOption;
        private Button btnSaveEvent;
        private ListBox lstEvent;
        private Button btnClear;
        private Label lbFreqDisable;
        private TabPage tbHelp;
        private PictureBox picFreq;
        private TabPage tbWDT;
        
        bool hasWDT = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private Button btnShowCmd;
        private TabPage tbSummary;
        private Label label5;
        private Button btnRefresh;
        private Label label6;
        private ListBox lstIO;
        private ListBox lstFile;
        private Button btnCmdConfig;

        /// <summary>
        /// Disposes the designer component container when the form is disposed explicitly, then
        /// defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The order in which pages are added to tabCF matters:
        /// ConfigID puts child controls into TabPages[0], [1] and [2] by position, so
        /// Configuration, Counter/Frequency and DO/Alarm/LED must stay first, second and third. The
        /// Help page picture comes from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_CntFreq));
            this.tabCF = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbFreqDisable = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboGateTime = new System.Windows.Forms.ComboBox();
            this.lbCntMode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbCF = new System.Windows.Forms.TabPage();
            this.tabDO = new System.Windows.Forms.TabPage();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.btnShowCmd = new System.Windows.Forms.Button();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbSummary = new System.Windows.Forms.TabPage();
            this.btnCmdConfig = new System.Windows.Forms.Button();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lstIO = new System.Windows.Forms.ListBox();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.tbHelp = new System.Windows.Forms.TabPage();
            this.picFreq = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.tabCF.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.tbHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCF
            // 
            this.tabCF.Controls.Add(this.tbConfiguration);
            this.tabCF.Controls.Add(this.tbCF);
            this.tabCF.Controls.Add(this.tabDO);
            this.tabCF.Controls.Add(this.tbWDT);
            this.tabCF.Controls.Add(this.tbEvent);
            this.tabCF.Controls.Add(this.tbSummary);
            this.tabCF.Controls.Add(this.tbAbout);
            this.tabCF.Controls.Add(this.tbHelp);
            this.tabCF.Location = new System.Drawing.Point(3, 3);
            this.tabCF.Name = "tabCF";
            this.tabCF.SelectedIndex = 0;
            this.tabCF.Size = new System.Drawing.Size(874, 328);
            this.tabCF.TabIndex = 126;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.lbFreqDisable);
            this.tbConfiguration.Controls.Add(this.label1);
            this.tbConfiguration.Controls.Add(this.cboGateTime);
            this.tbConfiguration.Controls.Add(this.lbCntMode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(866, 299);
            this.tbConfiguration.Text = "Configuration";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(369, 187);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(250, 28);
            this.btnSetting.TabIndex = 118;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbFreqDisable
            // 
            this.lbFreqDisable.Location = new System.Drawing.Point(252, 11);
            this.lbFreqDisable.Name = "lbFreqDisable";
            this.lbFreqDisable.Size = new System.Drawing.Size(411, 16);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.Text = "Freq. GateTime";
            // 
            // cboGateTime
            // 
            this.cboGateTime.Location = new System.Drawing.Point(127, 164);
            this.cboGateTime.Name = "cboGateTime";
            this.cboGateTime.Size = new System.Drawing.Size(124, 23);
            this.cboGateTime.TabIndex = 116;
            this.cboGateTime.SelectedIndexChanged += new System.EventHandler(this.cboGateTime_SelectedIndexChanged);
            // 
            // lbCntMode
            // 
            this.lbCntMode.Location = new System.Drawing.Point(10, 148);
            this.lbCntMode.Name = "lbCntMode";
            this.lbCntMode.Size = new System.Drawing.Size(90, 16);
            this.lbCntMode.Text = "Mode Select";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(127, 139);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 78;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            // 
            // tbCF
            // 
            this.tbCF.Location = new System.Drawing.Point(4, 25);
            this.tbCF.Name = "tbCF";
            this.tbCF.Size = new System.Drawing.Size(866, 299);
            this.tbCF.Text = "Counter/Frequency";
            // 
            // tabDO
            // 
            this.tabDO.Location = new System.Drawing.Point(4, 25);
            this.tabDO.Name = "tabDO";
            this.tabDO.Size = new System.Drawing.Size(866, 299);
            this.tabDO.Text = "DO/Alarm/LED";
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(866, 299);
            this.tbWDT.Text = "WDT";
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
            this.tbEvent.Size = new System.Drawing.Size(866, 299);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(360, 266);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(136, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(198, 266);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 122;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 268);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
            this.btnSaveEvent.TabIndex = 121;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(860, 258);
            this.lstEvent.TabIndex = 120;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(519, 266);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 119;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbSummary
            // 
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.label5);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label6);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(866, 299);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(100, 269);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(231, 27);
            this.btnCmdConfig.TabIndex = 153;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(420, 26);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(443, 242);
            this.lstFile.TabIndex = 150;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(420, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(222, 21);
            this.label5.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(3, 268);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 148;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(256, 21);
            this.label6.Text = "Configurations loaded from module";
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 26);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(411, 242);
            this.lstIO.TabIndex = 147;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(866, 299);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(852, 274);
            this.lstAbout.TabIndex = 0;
            // 
            // tbHelp
            // 
            this.tbHelp.Controls.Add(this.picFreq);
            this.tbHelp.Location = new System.Drawing.Point(4, 25);
            this.tbHelp.Name = "tbHelp";
            this.tbHelp.Size = new System.Drawing.Size(866, 299);
            this.tbHelp.Text = "Disabled Options under Frequency Mode";
            // 
            // picFreq
            // 
            this.picFreq.Image = ((System.Drawing.Image)(resources.GetObject("picFreq.Image")));
            this.picFreq.Location = new System.Drawing.Point(3, 3);
            this.picFreq.Name = "picFreq";
            this.picFreq.Size = new System.Drawing.Size(667, 293);
            this.picFreq.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 335);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(79, 24);
            this.btnExit.TabIndex = 127;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 369);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(880, 24);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UI_CntFreq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(880, 393);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabCF);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_CntFreq";
            this.Text = "UI_CntFreq";
            this.Load += new System.EventHandler(this.UI_CntFreq_Load);
            this.Activated += new System.EventHandler(this.UI_CntFreq_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_CntFreq_Closing);
            this.tabCF.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.tbHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stores the shared CIO, records this assembly's name and version for the About tab,
        /// builds the controls and then runs ConfigID. Exceptions from ConfigID are reported
        /// through EventCenter.Raise rather than thrown, so the form can still be constructed when
        /// module setup fails.
        /// </summary>
        public UI_CntFreq(CIO io, bool ifOffline)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            gIO = io;
            canShutdown = false;
            activated = false;
            frmActivated = false;

            InitializeComponent();
            {
                // The matching unsubscribe in timer1_Tick and the Closing handler removes a new
                // delegate with the same target and method, which .NET treats as equal, so the
                // subscription is dropped.
                EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
                try
                {
                    OfflineFlag = ifOffline;
                    ConfigID();	
                }
                catch (Exception e)
                {
                    EventCenter.Raise(e.Message, "Init UI failed ");
                }
            }
        }

        /// <summary>
        /// Handler for protocol-change notifications; its body is empty, so the subscription has no
        /// effect on the form.
        /// </summary>
        void OnProtocolChanged(int protocol)
        {
        }

        /// <summary>
        /// Fills the combo boxes, sets hex display on the counter patterns, derives feature flags
        /// from the firmware value and creates the child controls. Any exception stops the
        /// remaining setup and is raised through EventCenter, which can leave later child fields
        /// null.
        /// </summary>
        private void ConfigID()
        {
            try
            {
                string id = gIO.module.ID;

                // 2. Check type code
                cboGateTime.Items.Add("0.1 Second");
                // Item order follows bit 2 of FF: index 0 is 0.1 s, index 1 is 1.0 s, as
                // LoadConfig and cboGateTime_SelectedIndexChanged expect.
                cboGateTime.Items.Add("1.0 Second");

                // Each item starts with "[", two hex characters and "]"; btnSetting_Click,
                // LoadConfig and cboTypeCode_SelectedIndexChanged parse Substring(1, 2) back to a
                // byte, so the prefix format must not change.
                cboTypeCode.Items.Add("[" + Utility.Hex(0x50, 2) + "] " + Var.gsRangeCode[0x50]);
                cboTypeCode.Items.Add("[" + Utility.Hex(0x51, 2) + "] " + Var.gsRangeCode[0x51]);
                // Code 0x52 is offered only when the module ID contains "B", so the list holds
                // either two or three codes in ascending order.
                if (ID.IndexOf("B") >= 0)
                    cboTypeCode.Items.Add("[" + Utility.Hex(0x52, 2) + "] " + Var.gsRangeCode[0x52]);

                // Counter patterns for every counter/frequency channel show values as 4 hex bytes.
                for (int i = 0; i < gIO.module.cfCh; i++)
                {
                    gIO.module.piPattern[i].UseHexFormat = true;
                    gIO.module.piPattern[i].HexBytes = 4;
                }

                // Firmware is the converted value from the Firmware property; two thresholds
                // enable delay and parity support separately and are passed to ConfigCtrl.
                if (Firmware >= 41476)
                    supportDelay = true;

                if (Firmware >= 41475)
                {
                    supportParity = true;
                }

                // ioConfig must exist before UIRefresh and btnSetting_Click run, because both call
                // into it without checks.
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer,supportModuleTypeCode);
                tabCF.TabPages[0].Controls.Add(this.ioConfig);

                i7080 = new i7080Ctrl(gIO, OfflineFlag);
                tabCF.TabPages[1].Controls.Add(this.i7080);
                // Only the counter control is offset; the other two child controls keep their
                // default position.
                this.i7080.Location = new System.Drawing.Point(10, 0);

                alarmConfig = new i7080Alarm(gIO, OfflineFlag);
                tabCF.TabPages[2].Controls.Add(this.alarmConfig);

                if (Firmware > 45574)
                {
                    hasWDT=true;
                    wdt = new WDTCtrl(gIO, OfflineFlag);
                    tbWDT.Controls.Add(this.wdt);
                }

                //delete tbWDT tabPage
                int i0 = 0;
                // Finds the position of the page named tbWDT among the tab pages; that page is
                // then removed from the tab control.
                foreach (TabPage page in tabCF.TabPages)
                {
                    if (page.Name == "tbWDT")
                        break;
                    i0++;
                }
                tabCF.TabPages.RemoveAt(i0);

                // With auto-configuration on a live module, the type code, gate time and write
                // button are locked so the user cannot change the setup.
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    this.cboTypeCode.Enabled = false;
                    this.cboGateTime.Enabled = false;
                    this.btnSetting.Enabled = false;
                }
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "ConfigID failed ");
            }
        }

        /// <summary>
        /// Writes the selected configuration to the module. Var.waitFlag is raised first and
        /// cleared on every exit path so other work can coordinate with the write. On a remote
        /// module the INI control sends the settings; otherwise the type code is parsed from the
        /// combo text and handed to ioConfig.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                try
                {
                    // The type code before the write is kept so a change can be detected
                    // afterwards.
                    byte aa = (byte)(gIO.TT);
                    byte newTT = 0;
                    Int16 result = 0;

                    if (gIO.isRemote)
                    {
                        iniCtrl.ToRemote();
                    }
                    else
                    {
                        string text = (string)cboTypeCode.Items[this.cboTypeCode.SelectedIndex];
                        // Takes the two characters after "[" as hex; for an item starting "[51]"
                        // this gives 0x51.
                        newTT = Convert.ToByte(text.Substring(1, 2), 16);

                        // A nonzero result ends the session: the wait flag is cleared, monitoring
                        // stops and the form closes.
                        result = ioConfig.UpdateModuleConfig(ref gIO, newTT);
                        if (result != 0)
                        {
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                            return;
                        }


                        // Only a type-code change forces a new command list and a full refresh,
                        // since the commands and disabled options depend on the mode.
                        if (gIO.TT != aa)
                        {
                            //update tt cmd
                            gIO.hasOfflineCmdList = false;
                            // hasOfflineCmdList is cleared first so CheckProtocolSupport rebuilds
                            // the command list for the new type code.
                            gIO.CheckProtocolSupport(ref gIO, false);
                            UIRefresh();
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Show type code error");
                }
            }
            // Reached on success, on an exception and when waitReady fails, so the flag is never
            // left raised.
            Var.waitFlag = false;
        }

    
        /// <summary>
        /// Shows gIO's current TT and FF in the combo boxes and child controls. The type combo is
        /// matched by parsing each item's hex prefix; if none equals TT, the selection is left
        /// unchanged and an error box names the missing code.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            bool isTT = false;
            gIO = io;

            // Bit 2 of FF selects the gate time: FF = 0x04 gives (0x04 & 0x04) >> 2 = 1, the 1.0 s
            // entry; FF = 0x00 gives 0.1 s.
            this.cboGateTime.SelectedIndex = (gIO.FF & 0x04) >> 2;
            //check type code
            for (int i = 0; i < this.cboTypeCode.Items.Count; i++)
            {
                string text = (string)this.cboTypeCode.Items[i];
                if (Convert.ToByte(text.Substring(1, 2), 16) == gIO.TT)
                {
                    this.cboTypeCode.SelectedIndex = i;
                    isTT = true;
                }
            }
            //load alarm
            i7080.UpdateTT((byte)gIO.TT);
            alarmConfig.UpdateTT((byte)(gIO.TT));
            //update frequency gate time
            if (gIO.TT == 0x51)
            {
                // Code 0x51 shows the frequency-mode notice and the picture of disabled options;
                // every other code hides them.
                lbFreqDisable.Visible = true;
                picFreq.Visible = true;
            }
            else
            {
                lbFreqDisable.Visible = false;
                picFreq.Visible = false;
            }

            if (!isTT)
                MessageBox.Show(gIO.module.ID + "has not type " + string.Format("{0:X2}h", gIO.TT), "Error");
        }

        /// <summary>
        /// Shows exception messages only while the form is marked active, so messages arriving
        /// during load or after exit are dropped.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Routes configuration events by grade, and only after the first activation. Grades 0 and
        /// 4 go to the status bar and are logged only when Log All Commands is checked; 1, 3, 5, 7
        /// and 8 show a message box and log the event; 2 shows the communication information and
        /// closes the form. Any other grade is ignored.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (frmActivated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked)
                        {
                            // Routine range and watchdog timeout events are not logged even with
                            // logging on, so they cannot flood the list; they still reach the
                            // status bar.
                            if (title.IndexOf("Analog Input Under Range") >= 0 ||
                               title.IndexOf("Analog Input Exceed Range") >= 0 || title.IndexOf("Host WDT Timeout") >= 0)
                            {
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        break;

                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;

                    // Grade 2 stops monitoring before closing so RunMonitor does not poll during
                    // shutdown.
                    case 2:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);

                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;

                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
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
        /// Lists the name and version of this assembly and of each child control's assembly on the
        /// About tab; the INI control is listed only for remote modules, where it is shown.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(this.i7080.assemName + ".dll Version :" + i7080.assemVer);
            lstAbout.Items.Add(this.alarmConfig.assemName + ".dll Version :" + alarmConfig.assemVer);

            if (gIO.isRemote)
                lstAbout.Items.Add(iniCtrl.assemName + ".dll Version :" + iniCtrl.assemVer);
        }

        /// <summary>
        /// Clearing runFlag and activated first keeps monitoring and gate-time writes from acting
        /// while the Closing handler runs.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            activated = false;
            this.Close();
        }

        /// <summary>
        /// Rereads the module configuration into gIO, then pushes it to the combos, child controls,
        /// watchdog control and Summary tab. Callers depend on this order, because every later step
        /// reads the TT and FF that GetConfig just loaded.
        /// </summary>
        public void UIRefresh()
        {
            // useTT and useFF are filled by reference alongside gIO.
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
            LoadConfig(gIO);
            i7080.LoadCntConfig();

            this.cboGateTime.SelectedIndex = (gIO.FF & 0x04) >> 2;
            // Maps type code to combo position by offset from 0x50: TT 0x51 selects index 1. This
            // works only because ConfigID adds codes in ascending order starting at 0x50.
            this.cboTypeCode.SelectedIndex = (gIO.TT - 0x50);

            i7080.UpdateTT((byte)gIO.TT);
            this.alarmConfig.UpdateTT((byte)(gIO.TT));
            //update frequency gate time
            if (gIO.TT == 0x51)
            {
                lbFreqDisable.Visible = true;
                picFreq.Visible = true;
            }
            else
            {
                lbFreqDisable.Visible = false;
                picFreq.Visible = false;
            }
            // The watchdog control exists only on firmware above its threshold.
            if (wdt != null)
                wdt.GetWDTConfig();

            UpdateSummarize();
        }

        /// <summary>
        /// Fills the Summary lists. In LoadFromIO mode only the module list is filled. In
        /// LoadFromFile mode the file configuration goes on the right and, for an offline module,
        /// the module values go on the left, with "&gt;&gt; " marking lines that differ. DCON
        /// protocols pair titles with descriptions by command index; Modbus pairs them by position.
        /// </summary>
        public void UpdateSummarize()
        {
            int j = 0;
            string configVer, moduleVer;
            moduleVer = "VERSION = " + gIO.module.Firmware;
            configVer = "VERSION = " + gIO.module.configFirmware;

            // Other operate modes leave both lists unchanged.
            if (gIO.operateMode == (byte)OperateMode.LoadFromIO)
            {
                lstIO.Items.Clear();
                // Protocol IDs below Modbus_RTU are DCON, which keeps titles in offlineTitleList;
                // Modbus keeps them in modGETTitleList.
                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {                        
                        foreach (string title in gIO.offlineTitleList)
                        {
                            // Titles and descriptions are parallel lists indexed by j; an empty
                            // description hides that command but still advances j to keep the
                            // pairing.
                            string desc = gIO.cmdDescList[j];
                            if (desc.Length > 0)
                            {
                                string newCmd = String.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                lstIO.Items.Add(newCmd);
                            }
                            j++;
                        }
                    }
                }
                else
                {
                    // Every Modbus title is listed, including ones with an empty description.
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            string newCmd = String.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                            lstIO.Items.Add(newCmd);
                            j++;
                        }
                    }
                }
            }
            else if (gIO.operateMode == (byte)OperateMode.LoadFromFile)
            {                
                //for LoadConfigFromIO
                {
                    // j is reset because the file branch reuses it as its position counter.
                    j = 0;
                    lstFile.Items.Clear();
                    lstFile.Items.Add(configVer);
                    lstIO.Items.Clear();
                    // A live module gets only a version header here; the module's own values are
                    // compared line by line only when offline.
                    if (!gIO.isOffline)
                    {
                        lstIO.Items.Add(moduleVer);
                    }
                    if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                    {
                        int docfCount = 0;
                        if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                        {
                            foreach (string title in gIO.tempTitleList)
                            {
                                // GetCmd reports the command's position in gIO's lists through
                                // getindex; -1 means the file title has no matching command and
                                // the entry is skipped.
                                int getindex = -1;
                                string cmd = gIO.GetCmd(title, ref getindex);
                                if (getindex != -1)
                                {
                                    // Empty file descriptions are skipped so unused commands do
                                    // not show.
                                    if (gIO.tempDescList[docfCount] != "")
                                    {
                                        string newCmd = String.Format("{0} = {1}", title, gIO.tempDescList[docfCount]);
                                        if (!gIO.isOffline)
                                            lstFile.Items.Add(newCmd);
                                        else
                                        {
                                            // Offline, the module-side text is built from
                                            // cmdDescList at the command's own index, not at the
                                            // file position.
                                            if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                            {
                                                String index = String.Format("{0} = {1}", title, gIO.cmdDescList[getindex]);
                                                // A mismatch marks both sides: file "X = 1" against
                                                // module "X = 2" shows ">> X = 2" and ">> X = 1".
                                                if (index != newCmd)
                                                {
                                                    lstIO.Items.Add(">> " + index);
                                                    lstFile.Items.Add(">> " + newCmd);
                                                }
                                                else
                                                {
                                                    lstIO.Items.Add(index);
                                                    lstFile.Items.Add(newCmd);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Advanced for every title, matched or not, so it stays aligned
                                // with tempDescList.
                                docfCount++;
                            }
                        }
                        // Offline, Refresh is disabled.
                        if (gIO.isOffline)
                            btnRefresh.Enabled = false;
                    }
                    else
                    {

                        // The Modbus branch iterates modGETTitleList but reads tempDescList and
                        // cmdDescList at the same position j, so all three lists are assumed to
                        // share one order.
                        if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                        {
                            foreach (string title in gIO.modGETTitleList)
                            {
                                String newCmd = String.Format("{0} = {1}", title, gIO.tempDescList[j]);
                                if (!gIO.isOffline)
                                    lstFile.Items.Add(newCmd);
                                else
                                {
                                    if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                    {
                                        String index = String.Format("{0} = {1}", title, gIO.cmdDescList[j]);
                                        if (index != newCmd)
                                        {
                                            lstIO.Items.Add(">> " + index);
                                            lstFile.Items.Add(">> " + newCmd);
                                        }
                                        else
                                        {
                                            lstIO.Items.Add(index);
                                            lstFile.Items.Add(newCmd);
                                        }
                                    }
                                }
                                j++;
                            }
                        }
                        if (gIO.isOffline)
                            btnRefresh.Enabled = false;
                    }
                }
            }
        }

        //Save Offline Commands
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
            {
                // Writes the DCON offline command list as an INI file in the search-result folder,
                // named from the I/O parameters; Modbus protocols write nothing here.
                string path = Document.searchResultPath;
                string file = Utility.ToIOParameter(gIO)+".ini";

                // OpenOverwrite starts the file with the [SYSTEM] section, and Overwrite then adds
                // the collected lines.
                Log offlineIni = new Log(path,file);
                offlineIni.OpenOverwrite("[SYSTEM]");

                List<string> lines = new List<string>();
                lines.Add("[COMMENTS]");
                {
                    foreach (string comment in OffLineIO.INIComment)
                    {
                        lines.Add(comment);                       
                    }
                    // The count is written in hex: 26 commands give "TOTAL=1A".
                    lines.Add("TOTAL=" + String.Format("{0:X}", gIO.offlineCmdList.Count)); 
                    int c = 0;
                    // Commands pair with titles by position, so offlineTitleList must be at least
                    // as long as offlineCmdList.
                    foreach (string cmd in gIO.offlineCmdList)
                    {
                        lines.Add(String.Format("{0}={1}", gIO.offlineTitleList[c], cmd));
                        c++;
                    }
                        
                }
                offlineIni.Overwrite(lines);
            }
        }
    
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

        /// <summary>
        /// Arranges the buttons, captures and applies UI text, loads the configuration, sets the
        /// title, lists versions and runs one monitoring pass. UpdateSummarize sits outside the try
        /// so the Summary tab is filled even when an earlier step throws.
        /// </summary>
        private void UI_CntFreq_Load(object sender, EventArgs e)
        {
            try
            {
                tabCF.SelectedIndex = 0;
                // Modules not flagged ru87K get an iniComment control; on a remote module it is
                // visible and btnSetting moves off the Configuration tab to sit beside Exit.
                if (!gIO.module.ru87K)
                {
                    if (gIO.isRemote)
                    {
                        // The button must leave the tab page's collection before joining the
                        // form's, since a control has one parent.
                        tbConfiguration.Controls.Remove(btnSetting);
                        base.Controls.Add(btnSetting);
                        btnSetting.Location = new System.Drawing.Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                        btnSetting.Text = "Write Configurations to I/O Module";

                        iniCtrl = new iniComment(gIO);
                        Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                        iniCtrl.Height = btnSetting.Height + 10;
                    }
                    else
                    {
                        // Locally the write button goes to the bottom-right of the Configuration
                        // tab and the INI control is created hidden next to Exit.
                        btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30,
                                                                        tbConfiguration.Bottom - btnSetting.Height - 30);
                        iniCtrl = new iniComment(gIO);
                        Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                        iniCtrl.btnSaveAs.Height = btnExit.Height;
                        iniCtrl.Visible = false;
                    }
                    // Applied on both paths so the INI control matches the button's size and
                    // position.
                    iniCtrl.AdjustUI(btnSetting);
                }
                else
                {
                    btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30,
                                                                            tbConfiguration.Bottom - btnSetting.Height - 30);
                }

                // Same auto-configuration lock as in ConfigID; repeated because the button may
                // have been reparented above.
                if (gIO.module.autoConfig && !gIO.isOffline)
                {
                    this.btnSetting.Enabled = false;
                }

                // The form's size follows from the Exit button and the status bar, so the layout
                // must be final before these lines.
                btnSetting.Height = btnExit.Height;
                Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
                this.Width = this.tbConfiguration.Left + this.tbConfiguration.Width + 15;

                activated = false;
                // Captures control names and current texts into gIO before translation; on the
                // first run for this gIO they are saved as the English set, and LoadUIText then
                // replaces texts from the loaded language.
                GetUIText();
                if (!gIO.LangSaved)
                {
                    gIO.LangSaved = true;
                    Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
                }
                LoadUIText();

                // Runs while activated is false, so setting the gate-time combo here does not
                // write an FF bit back to the module.
                UIRefresh();

                // Remote modules show the firmware and the offline tag; other offline modules show
                // only the ID; live modules show the firmware in four hex digits.
                if (gIO.isRemote)
                {
                    this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
                }
                else
                {
                    if (gIO.isOffline && !gIO.isRemote)
                        this.Text = ID + " [Offline Configuration]";
                    else
                        this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]";
                }

                LoadVer();
                RunMonitor();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }

            UpdateSummarize();
        }

        /// <summary>
        /// Sets every top-level control's font to Tahoma at its own size and style, then walks
        /// top-level controls, panels, tab pages and nested tab controls, replacing any trimmed
        /// text equal to an entry in gIO.uiName with the uiValue at the same index. Combo boxes,
        /// text boxes, numeric boxes and list boxes keep their text, and the first matching name
        /// wins.
        /// </summary>
        private void LoadUIText()
        {
            FontStyle fs = new FontStyle();
            float oriSize = 10;
            int i = 0;
            Document.LoadUIText(ref gIO);

            try
            {
                foreach (Control c in this.Controls)
                {
                    fs = c.Font.Style;
                    oriSize = c.Font.Size;
                    // Only controls directly on the form get a new font object; nested controls
                    // inherit through the WinForms ambient font unless they set their own.
                    c.Font = new Font("Tahoma", oriSize, fs);
                    if (c is ComboBox)
                    {
                        continue;
                    }
                    else if (c is TextBox)
                    {
                        continue;
                    }
                    else if (c is RadioButton)
                    {
                        continue;
                    }
                    else if (c is System.Windows.Forms.Panel)
                    {
                        // Panel children are matched without the type filter applied elsewhere.
                        foreach (Control sc in c.Controls)
                        {
                            i = 0;
                            foreach (String title in gIO.uiName)
                            {
                                // The uiName and uiValue lists are parallel: the name at index i
                                // is replaced by the value at index i, so both must have the same
                                // order and length.
                                if (sc.Text.Trim() == title)
                                {
                                    sc.Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }
                        }
                    }
                    else if (c is System.Windows.Forms.TabControl)
                    {
                        // Tab page captions are translated first, then each page's controls; a
                        // nested tab control goes one level deeper and no further.
                        TabControl tc = (TabControl)c;
                        for (int t = 0; t < tc.TabPages.Count; t++)
                        {
                            i = 0;
                            foreach (String title in gIO.uiName)
                            {
                                if (tc.TabPages[t].Text.Trim() == title)
                                {
                                    tc.TabPages[t].Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }
                            foreach (Control tsc in tc.TabPages[t].Controls)
                            {
                                if (tsc is ComboBox)
                                {
                                    continue;
                                }
                                if (tsc is TextBox)
                                {
                                    continue;
                                }
                                if (tsc is NumericUpDown)
                                {
                                    continue;
                                }
                                if (tsc is ListBox)
                                {
                                    continue;
                                }
                                if (tsc is System.Windows.Forms.Panel)
                                {
                                    foreach (Control tsd in tsc.Controls)
                                    {
                                        i = 0;
                                        foreach (String title in gIO.uiName)
                                        {
                                            if (tsd.Text.Trim() == title)
                                            {
                                                tsd.Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                    }
                                    continue;
                                }
                                if (tsc is System.Windows.Forms.TabControl)
                                {
                                    TabControl itc = (TabControl)tsc;
                                    for (int it = 0; it < itc.TabPages.Count; it++)
                                    {
                                        i = 0;
                                        foreach (String title in gIO.uiName)
                                        {
                                            if (itc.TabPages[it].Text.Trim() == title)
                                            {
                                                itc.TabPages[it].Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                        foreach (Control pageControl in itc.TabPages[it].Controls)
                                        {
                                            if (pageControl is ComboBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is TextBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is NumericUpDown)
                                            {
                                                continue;
                                            }
                                            if (pageControl is ListBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is System.Windows.Forms.Panel)
                                            {
                                                foreach (Control itd in pageControl.Controls)
                                                {
                                                    i = 0;
                                                    foreach (String title in gIO.uiName)
                                                    {
                                                        if (itd.Text.Trim() == title)
                                                        {
                                                            itd.Text = gIO.uiValue[i];
                                                            break;
                                                        }
                                                        i++;
                                                    }
                                                }
                                                continue;
                                            }
                                            i = 0;
                                            foreach (String title in gIO.uiName)
                                            {
                                                if (pageControl.Text.Trim() == title)
                                                {
                                                    pageControl.Text = gIO.uiValue[i];
                                                    break;
                                                }
                                                i++;
                                            }
                                        }
                                    }
                                    continue;
                                }
                                i = 0;
                                foreach (String title in gIO.uiName)
                                {
                                    if (tsc.Text.Trim() == title)
                                    {
                                        tsc.Text = gIO.uiValue[i];
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                        continue;
                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    i = 0;
                    foreach (String title in gIO.uiName)
                    {
                        if (c.Text.Trim() == title)
                        {
                            c.Text = gIO.uiValue[i];
                            break;
                        }
                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Walks the same control tree as LoadUIText and records each control's name with its
        /// trimmed text through Document.AddUITextToIO, skipping empty texts and input or list
        /// controls. This captured set is what Load saves as English and what LoadUIText later
        /// matches against.
        /// </summary>
        private void GetUIText()
        {
            string name = string.Empty;
            string value = string.Empty;
            string text = string.Empty;

            try
            {
                foreach (Control c in this.Controls)
                {
                    if (c is ComboBox)
                    {
                        continue;
                    }
                    else if (c is TextBox)
                    {
                        continue;
                    }
                    else if (c is System.Windows.Forms.Panel)
                    {
                        foreach (Control sc in c.Controls)
                        {
                            name = sc.Name.Trim();
                            value = sc.Text.Trim();
                            // The null test follows Trim, which would already have thrown on null,
                            // so in practice this skips empty texts only.
                            if (value != "" && value != null)
                            {
                                Document.AddUITextToIO(name, value, gIO);
                            }
                        }
                    }
                    else if (c is System.Windows.Forms.TabControl)
                    {
                        TabControl tc = (TabControl)c;
                        for (int t = 0; t < tc.TabPages.Count; t++)
                        {
                            name = tc.TabPages[t].Name.Trim();
                            value = tc.TabPages[t].Text.Trim();
                            // Tab page captions are recorded even when empty, unlike other
                            // controls.
                            Document.AddUITextToIO(name, value, gIO);
                            foreach (Control tsc in tc.TabPages[t].Controls)
                            {
                                if (tsc is ComboBox)
                                {
                                    continue;
                                }
                                if (tsc is TextBox)
                                {
                                    continue;
                                }
                                if (tsc is NumericUpDown)
                                {
                                    continue;
                                }
                                if (tsc is ListBox)
                                {
                                    continue;
                                }
                                if (tsc is System.Windows.Forms.Panel)
                                {
                                    foreach (Control tsd in tsc.Controls)
                                    {
                                        name = tsd.Name.Trim();
                                        value = tsd.Text.Trim();
                                        if (value != "" && value != null)
                                        {
                                            Document.AddUITextToIO(name, value, gIO);
                                        }
                                    }
                                    continue;
                                }
                                if (tsc is System.Windows.Forms.TabControl)
                                {
                                    TabControl itc = (TabControl)tsc;
                                    for (int it = 0; it < itc.TabPages.Count; it++)
                                    {
                                        name = itc.TabPages[it].Name.Trim();
                                        value = itc.TabPages[it].Text.Trim();
                                        Document.AddUITextToIO(name, value, gIO);
                                        foreach (Control pageControl in itc.TabPages[it].Controls)
                                        {
                                            if (pageControl is ComboBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is TextBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is NumericUpDown)
                                            {
                                                continue;
                                            }
                                            if (pageControl is ListBox)
                                            {
                                                continue;
                                            }
                                            if (pageControl is System.Windows.Forms.Panel)
                                            {
                                                foreach (Control itd in pageControl.Controls)
                                                {
                                                    name = itd.Name.Trim();
                                                    value = itd.Text.Trim();
                                                    if (value != "" && value != null)
                                                    {
                                                        Document.AddUITextToIO(name, value, gIO);
                                                    }
                                                }
                                                continue;
                                            }

                                            name = pageControl.Name.Trim();
                                            value = pageControl.Text.Trim();
                                            if (value != "" && value != null)
                                            {
                                                Document.AddUITextToIO(name, value, gIO);
                                            }
                                        }
                                    }
                                    continue;
                                }

                                name = tsc.Name.Trim();
                                value = tsc.Text.Trim();
                                if (value != "" && value != null)
                                {
                                    Document.AddUITextToIO(name, value, gIO);
                                }
                            }
                        }
                        continue;
                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    name = c.Name.Trim();
                    value = c.Text.Trim();
                    if (value != "" && value != null)
                    {
                        Document.AddUITextToIO(name, value, gIO);
                    }
                }
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Runs only after the Closing handler found an update in progress. Each tick checks
        /// gIO.updateFinished again; once it is set, the same shutdown steps as in Closing run and
        /// the timer stops itself so they run only once.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            waitTicks++;
            // Setting gIO.quit tells the shared I/O object to stop; in debug mode the protocol's
            // command pool is saved first.
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
                    {
                        if (gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                            gIO.SaveModbusPool(true, false);
                    }
                    if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }

                activated = false;
                updateFinished = true;
                this.canShutdown = true;

                // Both the unsubscribe and the timer stop are needed so a later tick or protocol
                // change cannot reach the closed form.
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Stops monitoring and clears the first-update flag, waits briefly, then shuts down at
        /// once if gIO is idle; otherwise it starts timer1 to finish the same steps when the update
        /// ends. The close itself is not cancelled.
        /// </summary>
        void UI_CntFreq_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            runFlag = false;
            gIO.hasFinishFirstUpdate = false;
            // The 100 ms pause gives a running update a chance to finish before updateFinished is
            // checked.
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
                        if (gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                            gIO.SaveModbusPool(true, false);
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
        /// Only the first activation sets the three flags, so later focus changes do not restart
        /// monitoring after exit has cleared them.
        /// </summary>
        private void UI_CntFreq_Activated(object sender, EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
            }
        }

        /// <summary>
        /// Performs one monitoring pass: watchdog update if present, counter read, alarm status.
        /// gIO.updateFinished is false during the pass so shutdown waits, and step records which
        /// stage an exception came from for the status bar. The return value is the elapsed tick
        /// count.
        /// </summary>
        public uint RunMonitor()
        {
            int step = 0;
            try
            {
                startLoopTime = gIO.GetTicks();
                // Cleared before any device access; the Closing handler and timer1 poll this flag.
                gIO.updateFinished = false;
                if (runFlag)
                {
                    step = 0;
                    if(hasWDT) wdt.UpdateWDT();

                    step = 1;
                    i7080.ReadCnt();

                    step = 2;
                    alarmConfig.GetAlarmStatus();

                    // oneLoopTime is recorded only when the three reads ran.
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
                statusBar.Text = "RunMonitor Exception at step  " + step + e.Message;
            }
            // Set even after an exception, so anything waiting for the first update is not
            // blocked.
            gIO.hasFinishFirstUpdate = true;
            return (uint)(gIO.GetTicks() - startLoopTime);
        }

        /// <summary>
        /// Writes the new gate time as bit 2 of FF through ioConfig, but only after the form is
        /// active, so selections made while loading do not reach the module.
        /// </summary>
        private void cboGateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (frmActivated && activated)
            {
                byte value = (byte)this.cboGateTime.SelectedIndex;
                ioConfig.SetFFBit(2, value);
            }
        }

        /// <summary>
        /// Sends each line of the command log to gIO.LogProtocol in list order; the first failure
        /// stops the loop and is raised through EventCenter.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    gIO.LogProtocol(lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Converts the module's firmware value through DCONDatabase.ToFirmware into the integer
        /// that ConfigID compares against its thresholds.
        /// </summary>
        public int Firmware
        {
            get
            {                
                return DCONDatabase.ToFirmware(gIO.module.Firmware);
            }
        }

        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        /// <summary>
        /// Read-only views of channel counts and connection settings, taken from gIO at each read.
        /// </summary>
        public Int16 DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        public Int16 CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }

        public Int16 CommunicationInterface
        {
            get
            {
                return gIO.useInterface;
            }
        }

        public Int16 Comport
        {
            get
            {
                return gIO.usePort;
            }
        }

        public Int16 SupportProtocol
        {
            get
            {
                return gIO.supportedProtocol;
            }
        }

        public Int16 SlotLocate
        {
            get
            {
                return gIO.slotLocate;
            }
        }

        /// <summary>
        /// Only on a remote module, replaces the type-code byte inside the MODULE_CONFIG command so
        /// the INI output carries the new code; local changes wait for btnSetting_Click.
        /// </summary>
        private void cboTypeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = -1;
            string configStr = string.Empty;
            string newCfg = string.Empty;
            if (gIO.isRemote)
            {
                byte newTT = 0;
                string text = (string)cboTypeCode.Items[this.cboTypeCode.SelectedIndex];
                newTT = Convert.ToByte(text.Substring(1, 2), 16);

                configStr = gIO.GetCmd("MODULE_CONFIG", ref index);
                if(index!=-1)
                {
                    // Takes eight characters after the first two of the stored command; the type
                    // code is the second pair within them.
                    string cfgValue = configStr.Substring(2, 8);
                    // Example: a value of "AABBCCDD" with type 0x51 becomes "AA" + "51" + "CCDD".
                    cfgValue = cfgValue.Substring(0, 2) + newTT.ToString("X2") + cfgValue.Substring(4, 4);
                    gIO.SetCmd(ref index, "25", "MODULE_CONFIG", cfgValue, ref newCfg);
                }
            }
        }

        /// <summary>
        /// Replaces the command log with the current command table for the active protocol: DCON or
        /// Modbus, each entry listed as its name followed by its command, reply and error status.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
            if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
            {
                List<DCONReg> regs = gIO.ShowDCONTable();
                if (regs.Count > 0)
                {
                    foreach (DCONReg reg in regs)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = "+reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
            else
            {
                List<ModbusReg> regs = gIO.ShowModbusTable();
                if (regs.Count > 0)
                {
                    foreach (ModbusReg reg in regs)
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
        /// Rebuilds the Summary lists from gIO's current data without reading the module again.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UpdateSummarize();
        }

        /// <summary>
        /// Saves the I/O summary through gIO.
        /// </summary>
        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            gIO.SaveIOSummary();
        }

    }
}
