/*
 * Builds a Windows Forms dialog that configures and monitors one leakage-detection module through
 * the shared CIO object gIO, with AIProtocol calls doing every module read and write. The
 * constructor sizes the DO bit arrays, and ConfigID builds the module-dependent UI: the beeper and
 * threshold lists, the DIP switch view with its labels, ConfigCtrl and the WDT page. The Load
 * handler then gathers and applies UI text, lists versions, reads the configuration and runs one
 * monitoring pass. Monitoring is gated by runFlag, which only the first Activated event sets.
 * Write handlers act only while activated is true and wrap each call in Var.waitFlag and
 * Var.waitReady, while the Get methods clear activated as they fill controls. Closing waits for
 * gIO.updateFinished, falling back to timer1 until a running pass ends, before setting
 * canShutdown.
 */
using LANNOTRA;
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LANNOTRA
{
    /// <summary>
    /// Holds the module's cached settings and the UI state kept between calls. gIO is the device
    /// object that every protocol call receives, and the boolean fields coordinate the monitoring
    /// pass with the event handlers and with shutdown.
    /// </summary>
    public class frmLeakage : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLeakage;
        private System.Windows.Forms.Label lbLeakage;
        private System.Windows.Forms.ComboBox cboAlarmThreshold;
        private System.Windows.Forms.Label lbSensitive;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboAlarmWiring;
        private System.Windows.Forms.Label lbWiring;
        private System.Windows.Forms.ComboBox cboBeepTime;
        private System.Windows.Forms.Label lbBtn;
        private System.Windows.Forms.Label lbStatusLeak;
        private System.Windows.Forms.Button btnSafe;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.CheckBox ckDO;
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoDO;
        private System.Windows.Forms.Button btnClearLeakLatch;
        private System.Windows.Forms.Label lbAlarmLeakStatus;
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Button btnCmdConfig;
        private System.Windows.Forms.Label lbLeak;
        private System.Windows.Forms.ComboBox cboAlarmLeak;
        private System.Windows.Forms.Button btnClearWiringLatch;
        private System.Windows.Forms.Label lbWiringAlarmStatus;
        private System.Windows.Forms.Label lbStatusWiring;
        /// <summary>
        /// Public and shared with the caller; the constructor and LoadConfig assign it, and every
        /// AIProtocol, Document and EventCenter call in this form goes through it.
        /// </summary>
        public CIO gIO;
        /// <summary>
        /// Created in ConfigID and added to the first tab page. The Load handler calls its
        /// GetConfig to fill useTT and useFF, and the Set button calls its UpdateModuleConfig.
        /// </summary>
        private ConfigCtrl ioConfig;
        /// <summary>
        /// Created in ConfigID when hasWDT is true and placed on the page named tbWDT; RunMonitor
        /// calls its UpdateWDT on each pass.
        /// </summary>
        private WDTCtrl wdt;
        /// <summary>
        /// GetDIPInfo passes dipArray and the hardware fields to its UpdateDipSwitch, and ConfigID
        /// aligns it with the Set button.
        /// </summary>
        private dipSwCtrl dipSW;
        /// <summary>
        /// Assigned in ConfigID for remote or slot-mounted modules, and again in the Load handler
        /// for every module that is not ru87K, where the later assignment replaces the reference.
        /// </summary>
        private iniComment iniCtrl;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This form-level flag is only set to true in the shutdown paths; the handshake with the
        /// monitoring pass uses gIO.updateFinished instead.
        /// </summary>
        public bool updateFinished = true;
        /// <summary>
        /// Tick value taken at the start of each running pass; RunMonitor subtracts it from
        /// gIO.GetTicks() both for gIO.oneLoopTime and for its return value.
        /// </summary>
        double startLoopTime = 0;
  
        /// <summary>
        /// Becomes true only after a shutdown path has seen gIO.updateFinished, saved the debug
        /// pools and unsubscribed from ProtocolChangedEvent. It is public, so code outside the form
        /// can read it.
        /// </summary>
        public bool canShutdown = false;
        bool timerActivated = false;
        /// <summary>
        /// Filled by ioConfig.GetConfig in the Load handler, which receives both by reference.
        /// </summary>
        byte useTT = 0, useFF = 0;
        /// <summary>
        /// Set in ConfigID; it decides whether the WDT control is added to the tbWDT page or the
        /// page is removed.
        /// </summary>
        bool hasWDT = false;
        bool multiTypeCode = false;
        /// <summary>
        /// Starts true and is only read in RunMonitor, which skips all DIP switch handling when it
        /// is false.
        /// </summary>
        bool hasDipSW = true;
        /// <summary>
        /// One byte per switch position as filled by dipSW.UpdateDipSwitch; RunMonitor tests
        /// elements 0 to 3 for the value 1.
        /// </summary>
        byte[] dipArray = new byte[16];
        int hardwareAddress = 0;
        /// <summary>
        /// True when the switches select hardware configuration; it picks the page read by
        /// GetLeakageIndex and locks cboAlarmThreshold in GetDIPInfo.
        /// </summary>
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;
        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        /// <summary>
        /// The low two bits of gIO.FF, set in LoadConfig and passed to every ReadAI call in
        /// RunMonitor.
        /// </summary>
        short useDataFormat = 0;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Guards frmLeakage_Activated so that monitoring is switched on by the first activation
        /// only.
        /// </summary>
        bool frmActivated = false;
        /// <summary>
        /// Gate for every write handler and for OnExceptionMessage and OnConfigEvent. The Get
        /// methods clear it while they set controls and set it again when they finish.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Set by the first Activated event and cleared by Exit, closing, a failed Set, a grade 2
        /// config event or the shutdown tick; RunMonitor does no work while it is false.
        /// </summary>
        bool runFlag = false;
        /// <summary>
        /// Counts shutdown ticks and close attempts. Because it is static, one count is shared by
        /// every instance of the form.
        /// </summary>
        static int waitTicks = 0;
        /// <summary>
        /// Copy of the constructor's ifOffline, passed to dipSwCtrl, ConfigCtrl and WDTCtrl.
        /// </summary>
        bool OfflineFlag = false;
        bool supportParity = false;
        bool supportDelay = false;
        bool supportModbusEngineer = false;
        /// <summary>
        /// Four labels created in ConfigID beside the DIP switch, one per switch; RunMonitor writes
        /// the meaning of each switch into them.
        /// </summary>
        Label[] lbBit = new Label[4];
        bool supportModuleTypeCode = false;

        /// <summary>
        /// Index 0 holds the leak alarm mode and index 1 the open-wire alarm mode, each as read in
        /// LoadAlarmConfig (0, 1 or 2).
        /// </summary>
        public short[] alarmMode = new short[2];
        /// <summary>
        /// True when either alarm mode read by LoadAlarmConfig is nonzero; it disables manual
        /// control of ckDO.
        /// </summary>
        public bool hasAlarm = false;
        /// <summary>
        /// Records the last DO value written by ckDO_CheckStateChanged while gIO.isOffline is true.
        /// </summary>
        uint OffLineDO = 0;
        byte[] doBit = new byte[4];
        /// <summary>
        /// Packed power-on word with bit i for DO channel i. SetPowerOnSafeValue updates it only on
        /// success, while GetPowerOnSafeConfig updates it after every read.
        /// </summary>
        UInt16 powerONValue = 0;
        /// <summary>
        /// Packed safe word, kept the same way as powerONValue.
        /// </summary>
        UInt16 safeValue = 0;
        /// <summary>
        /// One byte per DO channel, each 0 or 1. Protocol.toBinary unpacks the module's value into
        /// it, and SetPowerOnSafeValue packs it back.
        /// </summary>
        public byte[] powerOnBit = new byte[4];
        /// <summary>
        /// Safe-value counterpart of powerOnBit, unpacked and packed the same way.
        /// </summary>
        public byte[] safeBit = new byte[4];

        /// <summary>
        /// Twenty-five label values, one shown beside each threshold index in cboAlarmThreshold. A
        /// value's position in the table is the index written to the module, so the order must not
        /// change.
        /// </summary>
        public double[] leakTable = new double[25] { 25.019, 50.005, 75.076, 100.053, 125.3, 150.518, 175.242, 200.789, 225.776, 250.455, 
            276.694, 301.324, 327.684, 352.209, 376.78, 400.651, 427.655, 453.021, 475.529, 500.333, 527.802, 550.422, 575.025, 601.884, 631.324 };

        /// <summary>
        /// Reads this assembly's name and version for the About list, binds the shared CIO and the
        /// offline flag, and then builds the designer UI followed by the module-dependent UI.
        /// </summary>
        public frmLeakage(CIO io, bool ifOffline)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            AssemblyName myAssemName = a.GetName();
            assemName = myAssemName.Name;
            // Version.ToString() gives the full dotted version string that LoadVer shows.
            assemVer = myAssemName.Version.ToString();

            // gIO must be assigned before the DOCh reads below, because DOCh reads
            // gIO.module.doCh.
            gIO = io;
            gIO.isOffline = ifOffline;

            // These arrays are sized to the module's DO channel count, replacing the 4-element
            // defaults, and the loops in SetPowerOnSafeValue and GetPowerOnSafeConfig index up to
            // DOCh.
            doBit = new byte[DOCh];
            powerOnBit = new byte[DOCh];
            safeBit = new byte[DOCh];

            // canShutdown starts false so outside code sees the form as running until a shutdown
            // path completes.
            canShutdown = false;
            // InitializeComponent must run before ConfigID, which positions and fills the
            // designer's controls.
            InitializeComponent();
            // Subscribed here and removed in both shutdown paths, but only once gIO.updateFinished
            // has been seen.
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged); 
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (Exception ex)
            {
                // A failure while building the UI is reported through EventCenter and the
                // constructor still returns, so the form opens with whatever parts were built.
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote)
            {
            }
        }

        /// <summary>
        /// Builds the parts of the UI that depend on this module: fixed capability flags, the
        /// beeper and threshold items, the DIP switch view and its labels, ConfigCtrl, the
        /// firmware-dependent open-wire controls, the remote or slot layout and the WDT page. An
        /// exception skips the remaining steps and is reported through EventCenter.
        /// </summary>
        private void ConfigID()
        {
            int i = 0;

            try
            {
                //initial button
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);

                // These capability flags are fixed for this module; the support flags go to
                // ConfigCtrl and hasWDT decides the WDT setup further down.
                hasWDT = true;
                supportModuleTypeCode = false;
                // Shown beside the DIP switch and hidden below for remote or slot-mounted modules.
                lbBase.Text = "Base =  96 (0x60)";
                multiTypeCode = false;
                supportDelay = true;
                supportParity = true;
                supportModbusEngineer = true;

                cboBeepTime.Items.Add("Beep Disabled");
                // Beeper items are ordered so that SelectedIndex is the value written: 0 means
                // disabled, 1 to 250 are seconds, and 251 means continuous.
                for (i = 1; i < 251; i++) cboBeepTime.Items.Add(i.ToString() + " sec");
                // Item index i is the threshold index sent to the module, so the combo box order
                // has to match leakTable; for example, item 3 reads "[3] 100.053".
                for (i = 0; i < 25; i++) cboAlarmThreshold.Items.Add("[" + i.ToString() + "] " + leakTable[i]);
                // Added after both loops but to cboBeepTime, so it becomes item 251, after "Beep
                // Disabled" at 0 and the 250 second entries.
                cboBeepTime.Items.Add("Beep Continuously");

                //init dip switch
                dipSW = new dipSwCtrl(gIO, OfflineFlag, btnSetting.Top - tbConfiguration.Top, 4, Color.Black, false);
                // The DIP switch height is the space above the Set button on the configuration
                // page, with four switches in black.
                tbConfiguration.Controls.Add(dipSW);
                // Right-aligns the DIP switch with the Set button: its left edge is the button's
                // right edge minus its own width.
                dipSW.Left = btnSetting.Left + btnSetting.Width - dipSW.Width;

                //init dip switch label
                lbBase.Location = new Point(dipSW.Left - lbBase.Width - 5, dipSW.Height - dipSW.Top - lbBase.Height);
                // Each bit label takes lbBase's size and x position and the y position that
                // dipSW.SwitchLocation reports for switch i, so labels 0 to 3 line up with their
                // switches.
                for (i = 0; i < 4; i++)
                {
                    lbBit[i] = new Label();
                    lbBit[i].Size = lbBase.Size;
                    tbConfiguration.Controls.Add(lbBit[i]);
                    lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
                }

                //init ConfigCtrl
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                // TabPages[0] is the Configuration page, as ordered in InitializeComponent.
                tabAI.TabPages[0].Controls.Add(ioConfig);

                //open wire alarm is only supported by newer firmware
                if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 0xA103)
                {
                    // All five open-wire controls are shown or hidden together; LoadAlarmConfig
                    // applies the same firmware test before it reads alarm 1.
                    lbWiring.Visible = true;
                    cboAlarmWiring.Visible = true;
                    lbStatusWiring.Visible = true;
                    lbWiringAlarmStatus.Visible = true;
                    btnClearWiringLatch.Visible = true;
                }
                else
                {
                    lbWiring.Visible = false;
                    cboAlarmWiring.Visible = false;
                    lbStatusWiring.Visible = false;
                    lbWiringAlarmStatus.Visible = false;
                    btnClearWiringLatch.Visible = false;
                }

                //set banner for self editing I/O
                if ((gIO.isRemote || (gIO.slotLocate >= 0)) && !gIO.module.ru87K)
                {
                    // For remote or slot-mounted modules other than ru87K, the DIP switch and its
                    // labels are hidden, an iniComment control is placed above the Set button, and
                    // the button is widened to match it.
                    lbBase.Visible = false;
                    lbBit[0].Visible = false;
                    lbBit[1].Visible = false;
                    lbBit[2].Visible = false;
                    lbBit[3].Visible = false;
                    dipSW.Visible = false;

                    // The Load handler assigns a second iniComment to iniCtrl for non-ru87K
                    // modules, and AdjustUI is called on that later instance.
                    iniCtrl = new iniComment(gIO);
                    tabAI.TabPages[0].Controls.Add(iniCtrl);
                    iniCtrl.Location = new System.Drawing.Point(btnSetting.Left, btnSetting.Top - btnSetting.Height - 10);
                    btnSetting.Width = iniCtrl.Width;
                    btnSetting.Text = "Write Configurations to I/O Module";
                }
                else btnSetting.Text = "Set";

                //init wdt
                if (hasWDT)
                {
                    // WDTCtrl receives the same CIO and offline flag as the other sub-controls.
                    wdt = new WDTCtrl(gIO, OfflineFlag);
                    i = 0;
                    // The WDT page is found by name rather than by a fixed index, so reordering
                    // the tabs does not break this lookup.
                    foreach (TabPage tb in tabAI.TabPages)
                    {
                        if (tb.Name == "tbWDT") break;
                        i++;
                    }
                    tabAI.TabPages[i].Controls.Add(wdt);
                    // The WDT control is pinned to the top edge of its page.
                    wdt.Top = 0;
                }
                else
                {
                    i = 0;
                    foreach (TabPage tb in tabAI.TabPages)
                    {
                        if (tb.Name == "tbWDT") break;
                        i++;
                    }
                    // Without WDT support the page is removed rather than left empty.
                    tabAI.TabPages.RemoveAt(i);
                }

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        }

        /// <summary>
        /// Writes the configuration held by ioConfig to module page 0. A nonzero result clears the
        /// wait and run flags and closes the form, and a zero result refreshes useDataFormat
        /// through LoadConfig. An exception stops monitoring and is reported through EventCenter,
        /// but the form stays open.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            byte mPage = 0;
            short retVal = 0;
            mPage = 0;
            // Var.waitFlag is raised before Var.waitReady and lowered on every path afterwards,
            // the same pattern every write handler in this form follows.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                try
                {
                    retVal = ioConfig.UpdateModuleConfig(ref gIO, mPage);
                    if (retVal != 0)
                    {

                        Var.waitFlag = false;
                        runFlag = false;
                        Close();
                    }
                    else
                    {
                        LoadConfig(gIO);
                    }
                }
                catch (Exception exc)
                {
                    runFlag = false;
                    EventCenter.Raise(exc.Message, "Show type code error");
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Rebinds gIO and derives useDataFormat from the low two bits of FF; for example, FF =
        /// 0x06 gives 0x06 &amp; 3 = 2.
        /// </summary>
        void LoadConfig(CIO io)
        {
            gIO = io;

            int iProtocol = 0;
            //1. protocol
            if (gIO.isRemote) iProtocol = gIO.wantSetProtocol;
            else iProtocol = gIO.useProtocol;

            //DataFormat 0=Engineering Units, 1=% of FSR(Full Scale Range), 2=2's complement HEX, 3=Ohms
            useDataFormat = (short)(gIO.FF & 3);
        }

        /// <summary>
        /// Passes each event line to gIO.LogProtocol in list order. An exception stops at that
        /// line, leaving the later lines unsaved, and is reported through EventCenter.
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
        /// runFlag is cleared first, so no further monitoring pass does work before the Closing
        /// handler runs.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            Close();
        }

        /// <summary>
        /// Rereads every module setting shown in the form, in the same order as the Load handler,
        /// and then rebuilds the summary. Unlike Load, it does not call ioConfig.GetConfig, so
        /// useTT and useFF keep their values.
        /// </summary>
        public void UIRefresh()
        {
            LoadConfig(gIO);
            GetBeepConfig();
            GetDIPInfo();
            GetPowerOnSafeConfig();
            LoadAlarmConfig();
            GetSoundOffStatus();
            // GetWDTConfig is only called when hasWDT is set, since wdt exists only in that case.
            if (hasWDT) wdt.GetWDTConfig();
            UpdateSummarize();
        }

        /// <summary>
        /// Fills the Summary tab. With operateMode 0 it lists the module's current settings in
        /// lstIO. With operateMode 1 it compares settings loaded from a file, shown in lstFile,
        /// with the module's, shown in lstIO, and marks differing pairs with "&gt;&gt; ". Protocol
        /// values below 1 use the offline title list, and others use the Modbus GET title list. Any
        /// other operateMode leaves both lists as they were.
        /// </summary>
        public void UpdateSummarize()
        {
            int i = 0;
            string titleCh = "", descr = "";
            // The firmware versions of the module and of the configuration file head the two lists
            // in operateMode 1.
            string moduleID = ("VERSION = " + gIO.module.Firmware);
            string configID = ("VERSION = " + gIO.module.configFirmware);
            if (gIO.operateMode == 0) //Different I/O, No action
            {
                lstIO.Items.Clear();
                // In operateMode 0 lstFile is not cleared, so it keeps whatever it held.
                if (gIO.useProtocol < 1)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string str in gIO.offlineTitleList)
                        {
                            titleCh = str;
                            // cmdDescList is indexed in step with the title list, so both lists
                            // must have the same order and length.
                            descr = gIO.cmdDescList[i];
                            // An entry with an empty description is skipped, but i still advances
                            // so it stays aligned with the title list.
                            if (descr.Length > 0)
                            {
                                string content = string.Format("{0} = {1}", titleCh, gIO.cmdDescList[i]);
                                lstIO.Items.Add(content);
                            }
                            i++;
                        }
                    }
                }
                else
                {
                    // The Modbus branch lists every title, including those with empty
                    // descriptions.
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string str in gIO.modGETTitleList)
                        {
                            titleCh = str;
                            // cmdDescList is indexed in step with modGETTitleList here, so it
                            // needs at least as many entries as there are titles.
                            string content = string.Format("{0} = {1}", titleCh, gIO.cmdDescList[i]);
                            lstIO.Items.Add(content);
                            i++;
                        }
                    }                    
                }
            }
            else  if (gIO.operateMode == 1)//Different Configuration loaded from file
            {
                i = 0;
                lstFile.Items.Clear();
                lstFile.Items.Add(configID);
                lstIO.Items.Clear();
                // Offline there is no module reading, so lstIO gets no version line and only
                // lstFile is filled below.
                if (!gIO.isOffline) lstIO.Items.Add(moduleID);

                if (gIO.useProtocol < 1)
                {
                    int i2 = 0;
                    string title = "", content, content2;

                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string str in gIO.tempTitleList)
                        {
                            title = str;
                            // GetCmd sets i to the command's position in the module lists, or
                            // leaves it at -1 when the title is not found, in which case the entry
                            // is skipped.
                            i = -1;
                            string cmd = gIO.GetCmd(title, ref i);

                            if (i != -1)
                            {
                                content = string.Format("{0} = {1}", title, gIO.tempDescList[i2]);
                                if (gIO.isOffline)
                                {
                                    lstFile.Items.Add(content);
                                }
                                else
                                {
                                    if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                    {
                                        content2 = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                        // Both strings carry the same title, so they differ only
                                        // when the file's description differs from the module's;
                                        // for example, "Beeper = 5" against "Beeper = 10" is shown
                                        // with ">> " on both sides.
                                        if (content2 != content)
                                        {
                                            lstIO.Items.Add(">> " + content2);
                                            lstFile.Items.Add(">> " + content);
                                        }
                                        else
                                        {
                                            lstIO.Items.Add(content2);
                                            lstFile.Items.Add(content);
                                        }
                                    }
                                }
                            }
                            // i2 advances for every file title, including skipped ones, so it
                            // stays aligned with tempDescList.
                            i2++;
                        }
                    }
                    // Offline, the Refresh button is disabled once the file listing is built.
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
                else
                {
                    string title, content, content2;

                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        foreach (string str in gIO.modGETTitleList)
                        {
                            title = str;
                            // In the Modbus branch a single index i addresses tempDescList and
                            // cmdDescList alike, so both must follow the order of modGETTitleList.
                            content = string.Format("{0} = {1}", title, gIO.tempDescList[i]);

                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(content);
                            }
                            else
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    content2 = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                    if (content2 != content)
                                    {
                                        lstIO.Items.Add(">> " + content2);
                                        lstFile.Items.Add(">> " + content);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(content2);
                                        lstFile.Items.Add(content);
                                    }

                                }
                            }
                            i++;
                        }
                    }
                    if (gIO.isOffline) btnRefresh.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Writes the offline command set as an INI file under Document.searchResultPath, named
        /// from Utility.ToIOParameter(gIO), but only under DCON (useProtocol below 1); other
        /// protocols write nothing. After the [SYSTEM] header come a [COMMENTS] section with each
        /// OffLineIO.INIComment line, a TOTAL line and one title=command line per offline command.
        /// </summary>
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < 1)
            {
                //search result file                
                string filePath = Document.searchResultPath;
                string fileName = Utility.ToIOParameter(gIO) + ".ini";

                LANNOTRA.Log offFile = new Log(filePath, fileName);

                // OpenOverwrite receives the [SYSTEM] header and Overwrite receives the rest of
                // the lines, collected in messageList.
                offFile.OpenOverwrite("[SYSTEM]");
                List<string> messageList = new List<string>();

                messageList.Add("[COMMENTS]");
                foreach (string str in OffLineIO.INIComment) messageList.Add(str);

                // The TOTAL count is written in hexadecimal.
                messageList.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                int i = 0;
                foreach (string str2 in gIO.offlineCmdList)
                {
                    // offlineTitleList is indexed in step with offlineCmdList, so it must follow
                    // the same order and hold at least as many entries.
                    messageList.Add(string.Format("{0}={1}", gIO.offlineTitleList[i], str2));
                    i++;
                }

                offFile.Overwrite(messageList);
            }
        }

        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

        /// <summary>
        /// Finishes the layout, gathers and applies UI text, lists versions, reads the module
        /// configuration and runs one monitoring pass, then sets the title and shows the first tab
        /// with a fresh summary. The steps inside the try stop at the first exception, but the
        /// title and summary steps after it always run.
        /// </summary>
        private void frmLeakage_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (! gIO.module.ru87K)
                {
                    if (gIO.isRemote)
                    {
                        // Remote modules move the Set button off the configuration page to sit
                        // beside Exit, and the iniComment control goes to the right of the button,
                        // 10 pixels taller.
                        tbConfiguration.Controls.Remove(btnSetting);
                        Controls.Add(btnSetting);
                        btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                        btnSetting.Text = "Write Configurations to I/O Module";

                        iniCtrl = new iniComment(gIO);
                        Controls.Add(iniCtrl);
                        iniCtrl.Location = new System.Drawing.Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                        iniCtrl.Height = btnSetting.Height + 10;
                    }
                    else
                    {
                        // Local modules keep the Set button on the configuration page; an
                        // iniComment control is created beside Exit but hidden.
                        btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                        iniCtrl = new iniComment(gIO);
                        Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                        iniCtrl.btnSaveAs.Height = btnExit.Height;
                        iniCtrl.Visible = false;
                    }

                    // AdjustUI runs in both branches, after iniCtrl has been created and placed.
                    iniCtrl.AdjustUI(btnSetting);
                }
                else btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);

                btnSetting.Height = btnExit.Height;
                // The height fits the form to the bottom of the Exit button plus the status bar
                // and a 40-pixel margin, and the width fits it to the configuration page plus 20
                // pixels.
                Height = btnExit.Top + btnExit.Height + statusBar.Height + 40;
                Width = tbConfiguration.Left + tbConfiguration.Width + 20;

                // GetUIText records each control's current text in gIO before LoadUIText replaces
                // any text, so the texts set by the designer and ConfigID are what gets
                // registered.
                GetUIText();
                // The English set is saved at most once per CIO object, tracked by gIO.LangSaved.
                if (!gIO.LangSaved)
                {
                    gIO.LangSaved = true;
                    Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
                }
                LoadUIText();

                LoadVer();
                // GetConfig fills useTT and useFF, and it has to run before LoadConfig and the
                // other reads that depend on the module's configuration.
                ioConfig.GetConfig(ref gIO, ref  useTT, ref useFF);
                LoadConfig(gIO);
                GetBeepConfig();
                GetDIPInfo();
                GetPowerOnSafeConfig();
                LoadAlarmConfig();

                // While runFlag is still false, as it is until the first Activated event, this
                // call only sets gIO.updateFinished and gIO.hasFinishFirstUpdate to true.
                RunMonitor();
                
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }

            // Remote modules are titled as offline configuration with their firmware; local
            // offline modules omit the firmware. Firmware is printed as four hexadecimal digits,
            // so the value 0xA103 appears as "A103".
            if (gIO.isRemote)
                Text = ID + " Firmware[" + Firmware.ToString("X4") + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else
                Text = ID + " Firmware[" + Firmware.ToString("X4") + "]";

            // The first tab is selected and the summary built only after all reads, so the summary
            // reflects the state just loaded.
            tabAI.SelectedIndex = 0;
            UpdateSummarize();
        }

        /// <summary>
        /// This performs one monitoring pass, and only once runFlag has been set by the first
        /// Activated event. It returns the elapsed ticks; when runFlag is false, startLoopTime is
        /// not reset, so the result counts from the last pass.
        /// </summary>
        public UInt32 RunMonitor()
        {
            short retVal = 0;
            ushort mPage = 0;
            // Entry k of each array is shown on lbBit[3 - k], so switch 3 uses entry 0 and switch
            // 0 uses entry 3; hardwareStr applies when the switch byte is 1 and modbusStr
            // otherwise.
            string[] hardwareStr = new string[4] { "DCON", "Software Configure", "AA = 96 + Rotoary + 16", "INIT True" };
            string[] modbusStr = new string[4] { "Modbus RTU", "Hardware Configure", "AA =96 + Rotoary", "INIT False" };

            // One CmdDebug is created per pass and passed by reference to every channel read.
            CmdDebug cmd = new CmdDebug("ReadAI");
            int[] iAIorg = new int[32];
            float[] AI = new float[32];
            float valueORange = 0;
            short valueWColorIndex = 0;

            if (runFlag)
            {
                try
                {
                    // The pass start is taken before any module traffic, so gIO.oneLoopTime covers
                    // the DIP reads, the AI reads, the status reads, the WDT update and the sleep.
                    startLoopTime = gIO.GetTicks();
                    // Execution for once, make sure UI responds 
                    gIO.updateFinished = false;

                    #region get state
                    if (hasDipSW)
                    {
                        mPage = 0;
                        GetDIPInfo();

                        // In hardware-configuration mode the threshold comes from the DIP
                        // switches, so it is read back on every pass.
                        if (hardwareConfig)
                        {
                            GetLeakageIndex();
                        }

                        // The switch labels are rewritten only for modules whose ID contains "iSN"
                        // or "LC291"; for other IDs they keep their previous text.
                        if (gIO.module.ID.IndexOf("iSN") >= 0 || gIO.module.ID.IndexOf("LC291") >= 0)
                        {
                            if (dipArray[3] == 1) lbBit[3].Text = hardwareStr[0];
                            else lbBit[3].Text = modbusStr[0];

                            // Switch 2 being on enables the Set button; otherwise the
                            // configuration is locked to hardware.
                            if (dipArray[2] == 1)
                            {
                                btnSetting.Enabled = true;
                                lbBit[2].Text = hardwareStr[1];
                            }
                            else
                            {
                                btnSetting.Enabled = false;
                                lbBit[2].Text = modbusStr[1];
                            }

                            if (dipArray[1] == 1)
                            {
                                lbBit[1].Text = hardwareStr[2];
                            }
                            else
                            {
                                lbBit[1].Text = modbusStr[2];
                            }

                            if (dipArray[0] == 1) lbBit[0].Text = hardwareStr[3];
                            else lbBit[0].Text = modbusStr[3];
                        }
                    }
                    #endregion

                    #region Read and Update AI

                    // Every AI channel up to gIO.module.aiCh is read, but only channel 0's value
                    // reaches txtLeakage.
                    for (short i = 0; i < gIO.module.aiCh; i++)
                    {
                        retVal = AIProtocol.ReadAI(gIO, ref cmd, i, useDataFormat, 0, ref valueORange, ref valueWColorIndex);
                        // A failed read leaves txtLeakage showing its previous text.
                        if (retVal == 0)
                        {
                            if (i == 0)
                            {
                                // In DCON mode the value is shown as read. Under Modbus the raw
                                // integer is scaled by 1/10; for example, 1234 is shown as 123.4.
                                if (gIO.useProtocol == 0)
                                    txtLeakage.Text = valueORange.ToString();
                                else
                                    txtLeakage.Text = (valueWColorIndex / 10f).ToString();
                            }

                        }
                    }
                    #endregion

                    // The status indicators are refreshed after the AI reads in the same pass, and
                    // the WDT control after them.
                    GetSoundOffStatus();
                    wdt.UpdateWDT();
                    // The 20 ms pause is counted in gIO.oneLoopTime because the end time is taken
                    // after it.
                    Thread.Sleep(20);
                }
                catch (System.Exception exc)
                {
                    statusBar.Text = "RunMonitor Exception at step  " + mPage.ToString() + "  " + exc.Message;
                }
                // This runs after the catch, so the loop time is also recorded for a pass that
                // ended in an exception.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }

            // Set on every call, whether or not a pass ran; the Closing handler clears it again.
            gIO.hasFinishFirstUpdate = true;
            return (uint)(gIO.GetTicks() - startLoopTime);
        }
            
        /// <summary>
        /// Reads both alarm modes into their combo boxes and alarmMode, enables each Clear Latch
        /// button only for Latched, and reads the threshold index. It then allows manual DO control
        /// only when neither alarm is on. It runs on load, on refresh and after each successful
        /// mode change.
        /// </summary>
        private void LoadAlarmConfig()
        {
            // activated is held false while the combo boxes are filled from the module, so their
            // change handlers do not write the values straight back.
            hasAlarm = false;
            CmdDebug cmd = new CmdDebug("");
            short data = 0;               
            activated = false;
            // Channel 0 is the leak alarm; a failed read leaves cboAlarmLeak, alarmMode[0], its
            // Clear Latch button and the threshold selection unchanged.
            short err = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmd, 0, ref data);
            if (err == 0)
            {
                // The alarm mode value is used directly as the combo box index: 0 Disabled, 1
                // Momentary, 2 Latched. Only Latched enables Clear Latch.
                cboAlarmLeak.SelectedIndex = data;
                alarmMode[0] = data;

                if (alarmMode[0] == 0) { }
                else hasAlarm = true;

                if (data == 2) btnClearLeakLatch.Enabled = true;
                else btnClearLeakLatch.Enabled = false;
                GetLeakageIndex();
            }

            if (DCONDatabase.ToFirmware(gIO.module.Firmware) >= 0xA103)
            {
                // Channel 1 is the open-wire alarm and data is reused for it; if this read fails,
                // alarmMode[1] and cboAlarmWiring keep their earlier values.
                err = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmd, 1, ref data);
                if (err == 0)
                {
                    cboAlarmWiring.SelectedIndex = data;
                    alarmMode[1] = data;

                    if (alarmMode[1] == 0) { }
                    else hasAlarm = true;

                    if (data == 2) btnClearWiringLatch.Enabled = true;
                    else btnClearWiringLatch.Enabled = false;
                }
            }
            // While either alarm is enabled, the DO is driven by the alarm and cannot be set by
            // hand.
            if (hasAlarm) ckDO.Enabled = false;
            else ckDO.Enabled = true;

            // activated is restored on every path, including when one or both reads failed.
            activated = true;
        }

        /// <summary>
        /// Reads the module's threshold index and selects it in cboAlarmThreshold; a failed read
        /// leaves the selection unchanged. The value is used directly as the item index, so it must
        /// lie from 0 to 24 to match leakTable, because SelectedIndex throws for an index outside
        /// the item range.
        /// </summary>
        private void GetLeakageIndex()
        {
            CmdDebug cmd = new CmdDebug("");
            short data = 0;
            short mPage = 0;
            // Page 1 is read under software configuration and page 0 under hardware configuration.
            if (!hardwareConfig) mPage = 1;
            else mPage = 0;
            short err = AIProtocol.GetLeakIndex(gIO, ref cmd, mPage, ref data);
            if (err == 0)
            {
                cboAlarmThreshold.SelectedIndex = data;
            }
        }

        /// <summary>
        /// Reads the sound-off button, the DO state and both alarm states in two module calls and
        /// paints the indicators: lbBtn is green while the button reads 1, and each alarm label is
        /// red while its bit is set. With Read DO selected, ckDO mirrors the live DO state; with a
        /// power-on or safe reading selected, GetPowerOnSafeConfig shows that value instead.
        /// </summary>
        private void GetSoundOffStatus()
        {
            CmdDebug cmd = new CmdDebug("");
            short retVal = 0;
            short data = 0;
            short swData = 0;
            short alarmData = 0;
            byte[] theData = new byte[32];
            activated = false;
            // swData reports the sound-off button and data reports the DO state. The call returns
            // nonzero on failure, and in that case the indicators keep their previous colours.
            retVal = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmd, ref alarmData, ref data, ref swData);
            if (retVal == 0)
            {
                if (swData == 1) lbBtn.BackColor = System.Drawing.Color.Green;
                else lbBtn.BackColor = System.Drawing.Color.White;

                if (rdoDO.Checked)
                {
                    // The Power-On and Safe buttons are disabled for an auto-configured module
                    // that is online; offline they stay usable.
                    if (gIO.module.autoConfig && !gIO.isOffline)
                    {
                        btnPowerOn.Enabled = false;
                        btnSafe.Enabled = false;
                    }
                    else {
                        btnPowerOn.Enabled = true;
                        btnSafe.Enabled = true;
                    }

                    ckDO.Text = "DO Status";
                    if (data == 1)
                    {
                        // ckDO is changed while activated is false, so ckDO_CheckStateChanged does
                        // not send the value back to the module.
                        ckDO.Checked = true;
                    }
                    else
                    {
                        ckDO.Checked = false;
                    }

                }
                else if (rdoPO.Checked || rdoSA.Checked)
                {
                    // In power-on or safe mode both Set buttons are disabled, so only the Read DO
                    // mode can store new values.
                    btnPowerOn.Enabled = false;
                    btnSafe.Enabled = false;
                    GetPowerOnSafeConfig();
                }
            }

            uint iData1 = 0;
            uint iData2 = 0;
            byte[] hiAlarmBits = new byte[2];
            byte[] loAlarmBits = new byte[2];

            // Channel -1 reads both alarms at once; loAlarmBits[0] is the leak status and loAlarmBits[1] the
            // open-wire status.
            retVal = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmd, -1, ref iData1, ref iData2, hiAlarmBits, loAlarmBits);
            if (retVal == 0)
            {
                // A failed alarm read leaves both alarm labels with their previous colours.
                if (loAlarmBits[0] != 0) lbAlarmLeakStatus.BackColor = System.Drawing.Color.Red;
                else lbAlarmLeakStatus.BackColor = System.Drawing.Color.White;

                if (loAlarmBits[1] != 0) lbWiringAlarmStatus.BackColor = System.Drawing.Color.Red;
                else lbWiringAlarmStatus.BackColor = System.Drawing.Color.White;
            }

            activated = true;
        }

        /// <summary>
        /// Fills the About list with name and version lines taken from this assembly, from IOModule
        /// and from ioConfig.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
        }

        /// <summary>
        /// Retries shutdown after the Closing handler found a pass still running. Once
        /// gIO.updateFinished is true, it sets gIO.quit, saves the debug pools, marks canShutdown,
        /// unsubscribes and stops the timer; until then each tick only advances waitTicks.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            waitTicks++;
            // Shutdown happens only after a monitoring pass has finished. If a pass is still
            // running, the next tick checks again.
            if (gIO.updateFinished)
            {               
                gIO.quit = true;
                runFlag = false;

                // The command pools are saved only when Utility.Debug is on: the Modbus pool for
                // protocol 1 or above and the DCON pool for protocol 0 or below.
                if (Utility.Debug)
                {
                    //record log report
                    if (gIO.useProtocol >= 1)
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

                    //record log report
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }

                activated = false;
                updateFinished = true;
                canShutdown = true;
                // Removing a handler with a new delegate works because delegates for the same
                // method and target compare equal.
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
                // Disabling the timer ends the retries once shutdown has completed here.
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Stops monitoring and tries to complete shutdown immediately. If gIO.updateFinished is
        /// still false after the 100 ms pause, it enables timer1 instead, whose Tick handler
        /// performs the same steps once the pass ends.
        /// </summary>
        private void frmLeakage_Closing(object sender,
                System.ComponentModel.CancelEventArgs e)
        {
            runFlag = false;
            // hasFinishFirstUpdate is cleared here and set again by the next RunMonitor call.
            gIO.hasFinishFirstUpdate = false;

            // The short pause gives a running monitor pass time to set updateFinished before the
            // check below.
            System.Threading.Thread.Sleep(100);
            waitTicks++;
            if (gIO.updateFinished)
            {             
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug)
                {
                    //record log report
                    if (gIO.useProtocol >= 1)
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

                    //record log report
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                // The handler is removed only when this branch runs; otherwise timer1_Tick removes
                // it later.
                EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            }
            else timer1.Enabled = true;
        }

        /// <summary>
        /// Sends the selected threshold index to the module when the user changes it, then reads it
        /// back on success so the combo box shows the value the module holds. Changes made while
        /// activated is false, as during loading, are not sent.
        /// </summary>
        private void cboAlarmThreshold_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    CmdDebug cmd = new CmdDebug("");
                    short retVal = -1;

                    // The selected index is the threshold index; the displayed resistance is only
                    // a label taken from leakTable.
                    short data = (short)cboAlarmThreshold.SelectedIndex;


                    cmd = new CmdDebug("");
                    // SetLeakIndex takes only the index and no page, while GetLeakageIndex reads
                    // page 1 or page 0 depending on hardwareConfig.
                    retVal = AIProtocol.SetLeakIndex(gIO, ref cmd, data);
                    if (retVal == 0)
                    {
                        GetLeakageIndex();
                    }
                }
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Sends the selected beeper index, from 0 to 251, and reads it back on success; for
        /// example, choosing "30 sec" sends 30, and "Beep Continuously" sends 251.
        /// </summary>
        private void cboBeepTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("");
            short retVal = -1;
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    UInt16 idata = (UInt16)cboBeepTime.SelectedIndex;
                    cmd = new CmdDebug("");
                    retVal = AIProtocol.SetBeeperConfig(gIO, ref cmd, idata);
                    if (retVal == 0)
                    {
                        GetBeepConfig();
                    }
                }
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Reads the beeper setting into cboBeepTime with activated cleared, so the change handler
        /// does not write it back; a failed read leaves the selection unchanged.
        /// </summary>
        private void GetBeepConfig()
        {
            activated = false;
            CmdDebug cmd = new CmdDebug("");
            UInt16 data = 0;
            short retVal = AIProtocol.GetBeeperConfig(gIO, ref cmd, ref data);
            if (retVal == 0) cboBeepTime.SelectedIndex = data;
            activated = true;
        }

        /// <summary>
        /// Disables the leak alarm for index 0, or enables it in mode "M" or "L" for index 1 or 2,
        /// and on success reloads all alarm state.
        /// </summary>
        private void cboAlarmLeak_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The mode letters are indexed by the combo box position; index 0 is handled
            // separately as Disable, so "D" is never sent.
            string[] mode = new string[3] { "D", "M", "L" };
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    CmdDebug cmd = new CmdDebug("");
                    short err = -1;
                    int i = cboAlarmLeak.SelectedIndex;
                    if (i == 0) err = AIProtocol.DisableAI_ChAlarm(gIO, ref cmd, 0);
                    else err = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmd, 0, mode[cboAlarmLeak.SelectedIndex]);
                    // LoadAlarmConfig rereads both alarms, which also updates hasAlarm, both Clear
                    // Latch buttons and whether ckDO can be used.
                    if (err == 0) LoadAlarmConfig();
                }
                Var.waitFlag = false;
            }
        }
        /// <summary>
        /// Clears the leak alarm latch on the module while the wait flag is held; the status label
        /// is repainted by the next GetSoundOffStatus call.
        /// </summary>
        private void btnClearLeakLatch_Click(object sender, EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("");
            short err = -1;
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The last argument chooses the alarm: 0 is the leak alarm and 1 is the open-wire
                // alarm.
                err = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmd, 0, 0);
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Works like btnClearLeakLatch_Click, but the last argument 1 selects the open-wire alarm.
        /// </summary>
        private void btnClearWiringLatch_Click(object sender, System.EventArgs e)
        {
            CmdDebug cmd = new CmdDebug("");
            short err = -1;
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                err = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmd, 0, 1);
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Same flow as cboAlarmLeak_SelectedIndexChanged, but for alarm 1, the open-wire alarm.
        /// </summary>
        private void cboAlarmWiring_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string[] mode = new string[3] { "D", "M", "L" };
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    CmdDebug cmd = new CmdDebug("");
                    short err = -1;
                    int i = cboAlarmWiring.SelectedIndex;
                    if (i == 0) err = AIProtocol.DisableAI_ChAlarm(gIO, ref cmd, 1);
                    else err = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmd, 1, mode[cboAlarmWiring.SelectedIndex]);
                    if (err == 0) LoadAlarmConfig();
                }
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Packs powerOnBit and safeBit into two words and writes both in one SetPower_Safe_AI
        /// call, so setting either value also rewrites the other from the cached bits. Returns the
        /// protocol result, where 0 means success.
        /// </summary>
        short SetPowerOnSafeValue()
        {
            short retValue = 0;
            CmdDebug cmd = new CmdDebug("SetPower_Safe_AI");
            UInt16 pwTmp = 0;
            UInt16 saveTmp = 0;

            // Packs the per-channel flags into one word, bit i from powerOnBit[i]; with DOCh = 4
            // and bits {1,0,1,1} the value is 1 + 4 + 8 = 13. Each entry is expected to be 0 or 1,
            // since a larger value would carry into the next bit.
            for (int i = 0; i < DOCh; i++) pwTmp += (UInt16)(powerOnBit[i] << i);
            // The safe word is packed the same way, from safeBit.
            for (int i = 0; i < DOCh; i++) saveTmp += (UInt16)(safeBit[i] << i);

            retValue = AIProtocol.SetPower_Safe_AI(gIO, ref cmd, pwTmp, saveTmp);

            if (retValue == 0)
            {
                // The cached values change only after the module accepts the write, so a failed
                // write leaves the previous power-on and safe values in place.
                powerONValue = pwTmp;
                safeValue = saveTmp;
            }
            return retValue;
        }

        /// <summary>
        /// Reads both packed words, caches them, and unpacks them into powerOnBit and safeBit over
        /// gIO.module.doCh bits. When Read Power On Value or Read Safe Value is selected, ckDO
        /// shows the matching bit. Returns the protocol result.
        /// </summary>
        short GetPowerOnSafeConfig()
        {           
            short retValue = 0;
            UInt16 powerValue = 0;
            UInt16 safeValue = 0;
            CmdDebug cmd = new CmdDebug("GetPower_Safe_AI");

            retValue = AIProtocol.GetPower_Safe_AI(gIO, ref cmd, ref powerValue, ref safeValue);

            // These assignments run even when the read fails, in which case the cached values and
            // bit arrays fall back to zero.
            powerONValue = powerValue;
            // The local safeValue hides the field here, so this.safeValue is needed to update the
            // field.
            this.safeValue = safeValue;
            // The arrays were sized from the same doCh count in the constructor, so the unpacked
            // bits fit them.
            Protocol.toBinary(powerValue, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(safeValue, gIO.module.doCh, safeBit);

            // ckDO is a single check box, so on a multi-channel module it ends up showing the last
            // channel's bit.
            for (short i = 0; i < DOCh; i++)
            {
                // The check box is disabled while it shows a power-on or safe value, which keeps a
                // click from being sent as a live DO write.
                ckDO.Enabled = false;
                if (rdoPO.Checked)
                {
                    ckDO.Text = "Power On Value";
                    if (powerOnBit[i] == 1) ckDO.Checked = true;
                    else ckDO.Checked = false;
                }
                else if (rdoSA.Checked)
                {
                    ckDO.Text = "Safe Value";
                    if (safeBit[i] == 1) ckDO.Checked = true;
                    else ckDO.Checked = false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Writes the check box state to DO channel 0, 1 when checked and 0 when not, only while
        /// activated is true. Offline, the value is also kept in OffLineDO.
        /// </summary>
        private void ckDO_CheckStateChanged(object sender, EventArgs e)
        {
            uint DOdata = 0;
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    short retVal = -1;

                    CmdDebug cmd = new CmdDebug("");
                    if (ckDO.Checked) DOdata = 1;
                    else DOdata = 0;
                    retVal = AIProtocol.SetAI_DOOutput(gIO, ref cmd, 0, (short)DOdata);

                    if (gIO.isOffline) OffLineDO = DOdata;
                }
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// In Read DO mode, stores the check box state as channel 0's power-on bit, then writes
        /// both packed words. In the other modes no bit changes, so the cached bits are written
        /// back as they are.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                if (rdoDO.Checked)
                {
                    // Only bit 0 is updated from the check box; the other channels keep the values
                    // last read from the module.
                    if (ckDO.Checked) powerOnBit[0] = 1;
                    else powerOnBit[0] = 0;
                }

                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Same as btnPowerOn_Click but updates safeBit[0]; the power-on bits are written back
        /// unchanged.
        /// </summary>
        private void btnSafe_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                if (rdoDO.Checked)
                {
                    if (ckDO.Checked) safeBit[0] = 1;
                    else safeBit[0] = 0;

                }
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Replaces the event list with the recorded command table, four lines per entry: command
        /// name, sent command, reply and status. The DCON table is used for protocol 0 or below and
        /// the Modbus table otherwise.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
            if (gIO.useProtocol < 1)
            {
                List<DCONReg> dconRegList = gIO.ShowDCONTable();
                if (dconRegList.Count > 0)
                {
                    foreach (DCONReg reg in dconRegList)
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
                List<ModbusReg> modbusRegList = gIO.ShowModbusTable();
                if (modbusRegList.Count > 0)
                {
                    foreach (ModbusReg reg in modbusRegList)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UpdateSummarize();
        }

        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            gIO.SaveIOSummary();
        }

        /// <summary>
        /// After Document.LoadUIText(ref gIO), replaces control texts that match an entry of
        /// gIO.uiName with the uiValue at the same position. It visits top-level controls, panels,
        /// each page of a tab control with that page's controls, and one further level of nested
        /// tab controls.
        /// </summary>
        private void LoadUIText()
        {
            FontStyle fStyle = FontStyle.Regular;
            float fSize = 10;
            int i = 0;
            //Static Text - TextBox - ComboBox - CheckBox - TabPage - TabControl
            Document.LoadUIText(ref gIO);

            try
            {
                // Only top-level controls get the Tahoma font. Combo boxes, text boxes and radio
                // buttons are skipped, so their text is never translated.
                foreach (Control c in Controls)
                {
                    fStyle = c.Font.Style;
                    fSize = c.Font.Size;
                    // The font is changed before the type checks, so the top-level control types
                    // that are skipped below still get Tahoma.
                    c.Font = new System.Drawing.Font("Tahoma", fSize, fStyle);

                    string name = string.Empty;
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
                    else if (c is Panel)
                    {
                        foreach (Control co in c.Controls)
                        {
                            // i is reset for each control, so uiValue[i] pairs with the uiName
                            // entry just compared.
                            i = 0;
                            foreach (string str in gIO.uiName)
                            {
                                name = str;
                                // Control text is matched by exact trimmed text against uiName,
                                // and uiValue at the same position replaces it. The first match
                                // wins.
                                if (co.Text.Trim() == name)
                                {
                                    co.Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }
                        }
                    }
                    else if (c is TabControl)
                    {
                        // Each page's caption is translated before the controls on that page.
                        TabControl tbc = (TabControl)c;
                        for (int j = 0; j < tbc.TabPages.Count; j++)
                        {                          
                            i = 0;
                            foreach (string str in gIO.uiName)
                            {
                                name = str;
                                if (tbc.TabPages[j].Text.Trim() == name)
                                {
                                    tbc.TabPages[j].Text = gIO.uiValue[i];
                                    break;
                                }
                                i++;
                            }

                            foreach (Control c2 in tbc.TabPages[j].Controls)
                            {
                                if (c2 is ComboBox)
                                {
                                    continue;
                                }
                                else if (c2 is TextBox)
                                {
                                    continue;
                                }
                                else if (c2 is NumericUpDown)
                                {
                                    continue;
                                }
                                else if (c2 is ListBox)
                                {
                                    continue;
                                }
                                else if (c2 is Panel)
                                {
                                    foreach (Control co in c2.Controls)
                                    {
                                        i = 0;
                                        foreach (string str in gIO.uiName)
                                        {
                                            name = str;
                                            if (co.Text.Trim() == name)
                                            {
                                                co.Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }
                                    }
                                }
                                else if (c2 is TabControl)
                                {
                                    // Nested tab controls are visited one level deep; tab controls
                                    // nested further are not.
                                    TabControl tbc2 = (TabControl)c2;
                                    for (int j2 = 0; j2 < tbc2.TabPages.Count; j2++)
                                    {
                                        i = 0;
                                        foreach (string str in gIO.uiName)
                                        {
                                            name = str;
                                            if (tbc2.TabPages[j2].Text.Trim() == name)
                                            {
                                                tbc2.TabPages[j2].Text = gIO.uiValue[i];
                                                break;
                                            }
                                            i++;
                                        }

                                        foreach (Control c3 in tbc2.TabPages[j2].Controls)
                                        {
                                            if (c3 is ComboBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is TextBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is NumericUpDown)
                                            {
                                                continue;
                                            }
                                            else if (c3 is ListBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is Panel)
                                            {
                                                foreach (Control co in c3.Controls)
                                                {
                                                    i = 0;
                                                    foreach (string str in gIO.uiName)
                                                    {
                                                        name = str;
                                                        if (co.Text.Trim() == name)
                                                        {
                                                            co.Text = gIO.uiValue[i];
                                                            break;
                                                        }
                                                        i++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                i = 0;
                                                foreach (string str in gIO.uiName)
                                                {
                                                    name = str;
                                                    if (c3.Text.Trim() == name)
                                                    {
                                                        c3.Text = gIO.uiValue[i];
                                                        break;
                                                    }
                                                    i++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Labels, buttons, check boxes and other page controls reach
                                    // this branch, including radio buttons, which are skipped only
                                    // at top level.
                                    i = 0;
                                    foreach (string str in gIO.uiName)
                                    {
                                        name = str;
                                        if (c2.Text.Trim() == name)
                                        {  
                                            c2.Text = gIO.uiValue[i];
                                            break;
                                        }
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        i = 0;
                        foreach (string str in gIO.uiName)
                        {
                            name = str;
                            if (c.Text.Trim() == name)
                            {
                                c.Text = gIO.uiValue[i];
                                break;
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the walk, leaving earlier controls translated and later ones
                // unchanged.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Registers each control's name and trimmed text with gIO through Document.AddUITextToIO,
        /// walking the same control tree as LoadUIText. Top-level combo boxes, text boxes and list
        /// boxes are skipped, and on pages numeric fields are skipped as well. Unlike LoadUIText,
        /// top-level radio buttons are registered.
        /// </summary>
        private void GetUIText()
        {
            string name = string.Empty, text = string.Empty, addVal = string.Empty;

            try
            {
                foreach (Control c in Controls)
                {
                    if (c is ComboBox)
                    {
                    }
                    else if (c is TextBox)
                    {
                    }
                    else if (c is Panel)
                    {
                        foreach (Control co in c.Controls)
                        {
                            name = co.Name.Trim();
                            text = co.Text.Trim();                            
                            // Empty text is not registered, but tab page captions are added even
                            // when empty.
                            if (text != "" && text != null)
                            {
                                Document.AddUITextToIO(name, text, gIO);                             
                            }
                        }
                    }
                    else if (c is TabControl)
                    {
                        TabControl tbc = (TabControl)c;
                        for (int j = 0; j < tbc.TabPages.Count; j++)
                        {
                            name = tbc.TabPages[j].Name.Trim();
                            text = tbc.TabPages[j].Text.Trim();                            
                            Document.AddUITextToIO(name, text, gIO);
                            foreach (Control c2 in tbc.TabPages[j].Controls)
                            {
                                if (c2 is ComboBox)
                                {
                                    continue;
                                }
                                else if (c2 is TextBox)
                                {
                                    continue;
                                }
                                else if (c2 is NumericUpDown)
                                {
                                    continue;
                                }
                                else if (c2 is ListBox)
                                {
                                    continue;
                                }
                                else if (c2 is Panel)
                                {
                                    foreach (Control co in c2.Controls)
                                    {
                                        name = co.Name.Trim();
                                        text = co.Text.Trim();                                        
                                        if (text != "" && text != null)
                                        {
                                            Document.AddUITextToIO(name, text, gIO);                                            
                                        }
                                    }
                                }
                                else if (c2 is TabControl)
                                {
                                    TabControl tbc2 = (TabControl)c2;
                                    for (int j2 = 0; j2 < tbc2.TabPages.Count; j2++)
                                    {
                                        name = tbc2.TabPages[j2].Name.Trim();
                                        text = tbc2.TabPages[j2].Text.Trim();                                       
                                        Document.AddUITextToIO(name, text, gIO);
                                        foreach (Control c3 in tbc2.TabPages[j2].Controls)
                                        {
                                            if (c3 is ComboBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is TextBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is NumericUpDown)
                                            {
                                                continue;
                                            }
                                            else if (c3 is ListBox)
                                            {
                                                continue;
                                            }
                                            else if (c3 is Panel)
                                            {
                                                foreach (Control co in c3.Controls)
                                                {
                                                    name = co.Name.Trim();
                                                    text = co.Text.Trim();                                                  
                                                    if (text != "" && text != null)
                                                    {
                                                        Document.AddUITextToIO(name, text, gIO);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                name = c3.Name.Trim();
                                                text = c3.Text.Trim();
                                                if (text != "" && text != null)
                                                {
                                                    Document.AddUITextToIO(name, text, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    name = c2.Name.Trim();
                                    text = c2.Text.Trim();
                                    if (text != "" && text != null)
                                    {
                                        Document.AddUITextToIO(name, text, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (c is ListBox)
                    {
                    }
                    else
                    {
                        name = c.Name.Trim();
                        text = c.Text.Trim();                        
                        if (text != "" && text != null)
                        {
                            Document.AddUITextToIO(name, text, gIO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the walk at that control, and entries added before it stay
                // registered.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Shows the exception only while activated is true. exceptionSource becomes the message
        /// text and msg the caption, following MessageBox.Show(text, caption).
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Routes configuration events by grade while activated is true. Grades 0 and 4 go to the
        /// status bar, and also to the event list when Log All Commands is checked. Grade 1 shows a
        /// box and logs. Grade 2 optionally logs, shows the communication info text and closes the
        /// form. Grades 3, 5, 7 and 8 show their fixed texts and log; grade 6 and any others are
        /// ignored.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked)
                        {
                            // These three titles are kept out of the event list, but they still
                            // reach the status bar below.
                            if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 ||
                                title.IndexOf("Host WDT Timeout") >= 0)
                            { }
                            else
                            {
                                lstEvent.Items.Add(title + "==>" + message);
                            }
                        }
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        // runFlag is cleared before Close, so no monitoring pass does work while
                        // the form shuts down.
                        runFlag = false;
                        Close();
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

        #region internal property;

        /// <summary>
        /// Firmware as the integer DCONDatabase.ToFirmware returns; it is compared against 0xA103
        /// and printed in hexadecimal in the title.
        /// </summary>
        int Firmware { get { return DCONDatabase.ToFirmware(gIO.module.Firmware); } }
        string ID { get { return (gIO.module.ID); } }
        short AICh { get { return (gIO.module.aiCh); } }
        /// <summary>
        /// DOCh sizes the DO bit arrays in the constructor and bounds the packing loops, so
        /// gIO.module must be set before the form is constructed.
        /// </summary>
        short DOCh { get { return (gIO.module.doCh); } }
        #endregion

        void frmLeakage_Activated(object sender, EventArgs e)
        {
            // Only the first activation starts monitoring; later focus changes leave runFlag and
            // activated unchanged.
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
            }
        }

        /// <summary>
        /// Refreshes dipArray and the hardware fields from the DIP switch control, then tells
        /// ioConfig whether hardware configuration is active.
        /// </summary>
        void GetDIPInfo()
        {
            bool enableDHCP = false;
            dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat,
                ref hardwareTypeCode, ref enableDHCP);
            ioConfig.UpdateHardwareConfigUI(hardwareConfig);
            // Under hardware configuration the threshold is fixed by the switches, so the combo
            // box is disabled.
            if (!hardwareConfig) cboAlarmThreshold.Enabled = true;
            else cboAlarmThreshold.Enabled = false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's components only on an explicit dispose, then lets the base form
        /// release its own resources.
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
        /// Designer layout with six tab pages in the order Configuration, AI, Host WDT, Commands
        /// Log, Summary and About, which ConfigID's TabPages[0] and its search for tbWDT rely on.
        /// Both alarm combo boxes get Disabled, Momentary and Latched as items 0 to 2, matching the
        /// mode values LoadAlarmConfig reads, and rdoDO starts checked. Only timer1's Tick handler
        /// is set here, so the timer stays off until the Closing handler enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLeakage));
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBase = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.lbWiringAlarmStatus = new System.Windows.Forms.Label();
            this.lbStatusWiring = new System.Windows.Forms.Label();
            this.btnClearWiringLatch = new System.Windows.Forms.Button();
            this.lbLeak = new System.Windows.Forms.Label();
            this.cboAlarmLeak = new System.Windows.Forms.ComboBox();
            this.rdoSA = new System.Windows.Forms.RadioButton();
            this.rdoPO = new System.Windows.Forms.RadioButton();
            this.rdoDO = new System.Windows.Forms.RadioButton();
            this.btnClearLeakLatch = new System.Windows.Forms.Button();
            this.lbAlarmLeakStatus = new System.Windows.Forms.Label();
            this.lbStatusLeak = new System.Windows.Forms.Label();
            this.btnSafe = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.ckDO = new System.Windows.Forms.CheckBox();
            this.lbBtn = new System.Windows.Forms.Label();
            this.cboBeepTime = new System.Windows.Forms.ComboBox();
            this.lbWiring = new System.Windows.Forms.Label();
            this.cboAlarmWiring = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLeakage = new System.Windows.Forms.TextBox();
            this.lbLeakage = new System.Windows.Forms.Label();
            this.cboAlarmThreshold = new System.Windows.Forms.ComboBox();
            this.lbSensitive = new System.Windows.Forms.Label();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.btnShowCmd = new System.Windows.Forms.Button();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbSummary = new System.Windows.Forms.TabPage();
            this.btnCmdConfig = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lstFile = new System.Windows.Forms.ListBox();
            this.lstIO = new System.Windows.Forms.ListBox();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbAI.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tbWDT);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbSummary);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(763, 360);
            this.tabAI.TabIndex = 131;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(755, 331);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbBase
            // 
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(489, 274);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(120, 22);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(255, 274);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(215, 28);
            this.btnSetting.TabIndex = 112;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tbAI
            // 
            this.tbAI.Controls.Add(this.lbWiringAlarmStatus);
            this.tbAI.Controls.Add(this.lbStatusWiring);
            this.tbAI.Controls.Add(this.btnClearWiringLatch);
            this.tbAI.Controls.Add(this.lbLeak);
            this.tbAI.Controls.Add(this.cboAlarmLeak);
            this.tbAI.Controls.Add(this.rdoSA);
            this.tbAI.Controls.Add(this.rdoPO);
            this.tbAI.Controls.Add(this.rdoDO);
            this.tbAI.Controls.Add(this.btnClearLeakLatch);
            this.tbAI.Controls.Add(this.lbAlarmLeakStatus);
            this.tbAI.Controls.Add(this.lbStatusLeak);
            this.tbAI.Controls.Add(this.btnSafe);
            this.tbAI.Controls.Add(this.btnPowerOn);
            this.tbAI.Controls.Add(this.ckDO);
            this.tbAI.Controls.Add(this.lbBtn);
            this.tbAI.Controls.Add(this.cboBeepTime);
            this.tbAI.Controls.Add(this.lbWiring);
            this.tbAI.Controls.Add(this.cboAlarmWiring);
            this.tbAI.Controls.Add(this.label3);
            this.tbAI.Controls.Add(this.label2);
            this.tbAI.Controls.Add(this.label1);
            this.tbAI.Controls.Add(this.txtLeakage);
            this.tbAI.Controls.Add(this.lbLeakage);
            this.tbAI.Controls.Add(this.cboAlarmThreshold);
            this.tbAI.Controls.Add(this.lbSensitive);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(755, 331);
            this.tbAI.Text = "AI";
            // 
            // lbWiringAlarmStatus
            // 
            this.lbWiringAlarmStatus.BackColor = System.Drawing.Color.White;
            this.lbWiringAlarmStatus.Location = new System.Drawing.Point(584, 131);
            this.lbWiringAlarmStatus.Name = "lbWiringAlarmStatus";
            this.lbWiringAlarmStatus.Size = new System.Drawing.Size(20, 19);
            // 
            // lbStatusWiring
            // 
            this.lbStatusWiring.Location = new System.Drawing.Point(396, 131);
            this.lbStatusWiring.Name = "lbStatusWiring";
            this.lbStatusWiring.Size = new System.Drawing.Size(157, 20);
            this.lbStatusWiring.Text = "Open Wire Alarm Status";
            // 
            // btnClearWiringLatch
            // 
            this.btnClearWiringLatch.Location = new System.Drawing.Point(628, 131);
            this.btnClearWiringLatch.Name = "btnClearWiringLatch";
            this.btnClearWiringLatch.Size = new System.Drawing.Size(104, 22);
            this.btnClearWiringLatch.TabIndex = 192;
            this.btnClearWiringLatch.Text = "Clear Latch";
            this.btnClearWiringLatch.Click += new System.EventHandler(this.btnClearWiringLatch_Click);
            // 
            // lbLeak
            // 
            this.lbLeak.Location = new System.Drawing.Point(18, 99);
            this.lbLeak.Name = "lbLeak";
            this.lbLeak.Size = new System.Drawing.Size(128, 19);
            this.lbLeak.Text = "Leak Alarm Mode";
            // 
            // cboAlarmLeak
            // 
            this.cboAlarmLeak.Items.Add("Disabled");
            this.cboAlarmLeak.Items.Add("Momentary");
            this.cboAlarmLeak.Items.Add("Latched");
            this.cboAlarmLeak.Location = new System.Drawing.Point(205, 99);
            this.cboAlarmLeak.Name = "cboAlarmLeak";
            this.cboAlarmLeak.Size = new System.Drawing.Size(111, 23);
            this.cboAlarmLeak.TabIndex = 190;
            this.cboAlarmLeak.SelectedIndexChanged += new System.EventHandler(this.cboAlarmLeak_SelectedIndexChanged);
            // 
            // rdoSA
            // 
            this.rdoSA.Location = new System.Drawing.Point(16, 307);
            this.rdoSA.Name = "rdoSA";
            this.rdoSA.Size = new System.Drawing.Size(158, 16);
            this.rdoSA.TabIndex = 179;
            this.rdoSA.Text = "Read Safe Value";
            // 
            // rdoPO
            // 
            this.rdoPO.Location = new System.Drawing.Point(16, 285);
            this.rdoPO.Name = "rdoPO";
            this.rdoPO.Size = new System.Drawing.Size(158, 16);
            this.rdoPO.TabIndex = 179;
            this.rdoPO.Text = "Read Power On Value";
            // 
            // rdoDO
            // 
            this.rdoDO.Checked = true;
            this.rdoDO.Location = new System.Drawing.Point(16, 263);
            this.rdoDO.Name = "rdoDO";
            this.rdoDO.Size = new System.Drawing.Size(158, 16);
            this.rdoDO.TabIndex = 179;
            this.rdoDO.Text = "Read DO";
            // 
            // btnClearLeakLatch
            // 
            this.btnClearLeakLatch.Location = new System.Drawing.Point(628, 97);
            this.btnClearLeakLatch.Name = "btnClearLeakLatch";
            this.btnClearLeakLatch.Size = new System.Drawing.Size(104, 22);
            this.btnClearLeakLatch.TabIndex = 178;
            this.btnClearLeakLatch.Text = "Clear Latch";
            this.btnClearLeakLatch.Click += new System.EventHandler(this.btnClearLeakLatch_Click);
            // 
            // lbAlarmLeakStatus
            // 
            this.lbAlarmLeakStatus.BackColor = System.Drawing.Color.White;
            this.lbAlarmLeakStatus.Location = new System.Drawing.Point(584, 99);
            this.lbAlarmLeakStatus.Name = "lbAlarmLeakStatus";
            this.lbAlarmLeakStatus.Size = new System.Drawing.Size(20, 19);
            // 
            // lbStatusLeak
            // 
            this.lbStatusLeak.Location = new System.Drawing.Point(396, 99);
            this.lbStatusLeak.Name = "lbStatusLeak";
            this.lbStatusLeak.Size = new System.Drawing.Size(147, 20);
            this.lbStatusLeak.Text = "Leak Alarm Status";
            // 
            // btnSafe
            // 
            this.btnSafe.Location = new System.Drawing.Point(194, 233);
            this.btnSafe.Name = "btnSafe";
            this.btnSafe.Size = new System.Drawing.Size(133, 24);
            this.btnSafe.TabIndex = 173;
            this.btnSafe.Text = "Set to [Safe Value]";
            this.btnSafe.Click += new System.EventHandler(this.btnSafe_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(16, 233);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(169, 24);
            this.btnPowerOn.TabIndex = 172;
            this.btnPowerOn.Text = "Set to [Power-On Value]";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // ckDO
            // 
            this.ckDO.Location = new System.Drawing.Point(16, 209);
            this.ckDO.Name = "ckDO";
            this.ckDO.Size = new System.Drawing.Size(183, 18);
            this.ckDO.TabIndex = 171;
            this.ckDO.Text = "DO for Alarm Output";
            this.ckDO.CheckStateChanged += new System.EventHandler(this.ckDO_CheckStateChanged);
            // 
            // lbBtn
            // 
            this.lbBtn.BackColor = System.Drawing.Color.White;
            this.lbBtn.Location = new System.Drawing.Point(584, 9);
            this.lbBtn.Name = "lbBtn";
            this.lbBtn.Size = new System.Drawing.Size(20, 19);
            // 
            // cboBeepTime
            // 
            this.cboBeepTime.Location = new System.Drawing.Point(207, 9);
            this.cboBeepTime.Name = "cboBeepTime";
            this.cboBeepTime.Size = new System.Drawing.Size(109, 23);
            this.cboBeepTime.TabIndex = 169;
            this.cboBeepTime.SelectedIndexChanged += new System.EventHandler(this.cboBeepTime_SelectedIndexChanged);
            // 
            // lbWiring
            // 
            this.lbWiring.Location = new System.Drawing.Point(18, 127);
            this.lbWiring.Name = "lbWiring";
            this.lbWiring.Size = new System.Drawing.Size(156, 19);
            this.lbWiring.Text = "Open Wire Alarm Mode";
            // 
            // cboAlarmWiring
            // 
            this.cboAlarmWiring.Items.Add("Disabled");
            this.cboAlarmWiring.Items.Add("Momentary");
            this.cboAlarmWiring.Items.Add("Latched");
            this.cboAlarmWiring.Location = new System.Drawing.Point(205, 128);
            this.cboAlarmWiring.Name = "cboAlarmWiring";
            this.cboAlarmWiring.Size = new System.Drawing.Size(111, 23);
            this.cboAlarmWiring.TabIndex = 162;
            this.cboAlarmWiring.SelectedIndexChanged += new System.EventHandler(this.cboAlarmWiring_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(387, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 20);
            this.label3.Text = "Sound Off Button Status";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 20);
            this.label2.Text = "Beeper On Alarm Time";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(324, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 21);
            this.label1.Text = "Kohm";
            // 
            // txtLeakage
            // 
            this.txtLeakage.Location = new System.Drawing.Point(205, 41);
            this.txtLeakage.Name = "txtLeakage";
            this.txtLeakage.Size = new System.Drawing.Size(111, 23);
            this.txtLeakage.TabIndex = 149;
            this.txtLeakage.Text = "  ";
            // 
            // lbLeakage
            // 
            this.lbLeakage.Location = new System.Drawing.Point(16, 41);
            this.lbLeakage.Name = "lbLeakage";
            this.lbLeakage.Size = new System.Drawing.Size(183, 20);
            this.lbLeakage.Text = "Leakage Detect Resistance";
            // 
            // cboAlarmThreshold
            // 
            this.cboAlarmThreshold.Location = new System.Drawing.Point(205, 70);
            this.cboAlarmThreshold.Name = "cboAlarmThreshold";
            this.cboAlarmThreshold.Size = new System.Drawing.Size(111, 23);
            this.cboAlarmThreshold.TabIndex = 148;
            this.cboAlarmThreshold.SelectedIndexChanged += new System.EventHandler(this.cboAlarmThreshold_SelectedIndexChanged);
            // 
            // lbSensitive
            // 
            this.lbSensitive.Location = new System.Drawing.Point(16, 72);
            this.lbSensitive.Name = "lbSensitive";
            this.lbSensitive.Size = new System.Drawing.Size(183, 21);
            this.lbSensitive.Text = "Threshold Index (Sensitivity)";
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(755, 331);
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
            this.tbEvent.Size = new System.Drawing.Size(755, 331);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(336, 299);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(149, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(183, 300);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(-3, 300);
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
            this.lstEvent.Size = new System.Drawing.Size(749, 290);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(502, 298);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbSummary
            // 
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.label4);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label7);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(755, 331);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(100, 300);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(197, 27);
            this.btnCmdConfig.TabIndex = 147;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(387, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(225, 22);
            this.label4.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(3, 300);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 144;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(253, 22);
            this.label7.Text = "Configurations loaded from module";
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(387, 27);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(365, 258);
            this.lstFile.TabIndex = 143;
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 27);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(378, 258);
            this.lstIO.TabIndex = 142;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(755, 331);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(622, 242);
            this.lstAbout.TabIndex = 0;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 403);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(769, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(4, 369);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(87, 28);
            this.btnExit.TabIndex = 133;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmLeakage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(769, 427);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLeakage";
            this.Text = "frmLeakage";
            this.Load += new System.EventHandler(this.frmLeakage_Load);
            this.Activated += new System.EventHandler(this.frmLeakage_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmLeakage_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbAI.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
