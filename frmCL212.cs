/*
 * Builds and drives a monitoring form for one module whose ID contains CL210, CL211, CL212 or
 * CL213. The constructor stores the shared CIO object and calls ConfigID, which maps measurement
 * kinds to channel numbers, hides the rows a model lacks and adds the configuration, DIP-switch,
 * watchdog and logger controls. RunMonitor is the per-cycle entry point: it refreshes the
 * DIP-switch labels, reads every analog channel into its text box, updates the alarm outputs, the
 * log status and the watchdog, and reports progress through gIO. Button handlers raise
 * Var.waitFlag around writes to the module. OnConfigEvent routes configuration messages to message
 * boxes, the event list or the status bar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA
{
    /// <summary>
    /// frmCL212 的摘要描述
    /// </summary>
    public partial class frmCL212 : System.Windows.Forms.Form
    {
        #region Class Datas
        /// <summary>
        /// Shared I/O object. It is replaced by LoadConfig, and every read, write, timing and
        /// completion flag in this form goes through it.
        /// </summary>
        public CIO gIO;
        private ConfigCtrl ioConfig;
        private WDTCtrl wdt;
        private logCtrl log;
        private wifiConfig wifiCtrl;
        private bleCtrl ble;
        private iniComment iniCtrl;
       private dipSwCtrl dipSW;

        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.Panel panelDO;
        private System.Windows.Forms.CheckBox cKDO;
        private System.Windows.Forms.Label lbDO;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.Button btnHClearCO2;
        private System.Windows.Forms.Label lbHAlarmDewC;
        private System.Windows.Forms.Button btnHClearDewC;
        private System.Windows.Forms.Label lbHAlarmHumid;
        private System.Windows.Forms.Button btnHClearHumid;
        private System.Windows.Forms.Label lbHAlarmTempC;
        private System.Windows.Forms.Button btnHClearTempC;
        private System.Windows.Forms.Label lbHAlarmCO2;
        private System.Windows.Forms.Button btnHClearPM;
        private System.Windows.Forms.Label lbHAlarmPM;
        private System.Windows.Forms.Label lbHAlm;
        private System.Windows.Forms.Label lbCO2;
        private System.Windows.Forms.TextBox txtAICO2;
        private System.Windows.Forms.PictureBox picDTF;
        private System.Windows.Forms.Button btnHumidityUp;
        private System.Windows.Forms.TextBox txtAIHumid;
        private System.Windows.Forms.Button btnHumidityDown;
        private System.Windows.Forms.PictureBox picPM;
        private System.Windows.Forms.TextBox txtHumidityOffset;
        private System.Windows.Forms.PictureBox picDT;
        private System.Windows.Forms.Label lbHumidity;
        private System.Windows.Forms.TextBox txtAIDewC;
        private System.Windows.Forms.Label lbDew;
        private System.Windows.Forms.Label lbPM25;
        private System.Windows.Forms.TextBox txtAIPM;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdo10;
        private System.Windows.Forms.Label lbDegree;
        private System.Windows.Forms.Label lbCO2ppm;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbPM25Alarm;
        private System.Windows.Forms.TextBox txtLLimitHumid;
        private System.Windows.Forms.ComboBox cboModeDewC;
        private System.Windows.Forms.TextBox txtHLimitDewC;
        private System.Windows.Forms.TextBox txtLLimitDewC;
        private System.Windows.Forms.ComboBox cboModeCO2;
        private System.Windows.Forms.TextBox txtHLimitCO2;
        private System.Windows.Forms.TextBox txtLLimitTempC;
        private System.Windows.Forms.ComboBox cboModeHumid;
        private System.Windows.Forms.TextBox txtHLimitHumid;
        private System.Windows.Forms.ComboBox cboModeTempC;
        private System.Windows.Forms.TextBox txtHLimitTempC;
        private System.Windows.Forms.ComboBox cboModePM;
        private System.Windows.Forms.TextBox txtHLimitPM;
        private System.Windows.Forms.Button btnSetAlarm;
        private System.Windows.Forms.Label lbLowLimit;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbHighLimit;
        private System.Windows.Forms.Label lbLAlarmDewC;
        private System.Windows.Forms.Button btnLClearDewC;
        private System.Windows.Forms.Label lbLAlarmHumid;
        private System.Windows.Forms.Button btnLClearHumid;
        private System.Windows.Forms.Label lbLAlarmTempC;
        private System.Windows.Forms.Button btnLClearTempC;
        private System.Windows.Forms.Label lbLAlm;
        private System.Windows.Forms.PictureBox picTF;
        private System.Windows.Forms.PictureBox picT;
        private System.Windows.Forms.TextBox txtAITempC;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnPM_Up_Offset;
        private System.Windows.Forms.Button btnPM_Down_Offset;
        private System.Windows.Forms.TextBox txtPMOffset;
        private System.Windows.Forms.Button btnCO2_Up_Offset;
        private System.Windows.Forms.Button btnCO2_Down_Offset;
        private System.Windows.Forms.TextBox txtCO2Offset;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button btnTemperatureUp;
        private System.Windows.Forms.Button btnTemperatureDown;
        private System.Windows.Forms.TextBox txtTemperatureOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ckHDewC;
        private System.Windows.Forms.CheckBox ckHTemC;
        private System.Windows.Forms.CheckBox ckHHum;
        private System.Windows.Forms.CheckBox ckHCO2;
        private System.Windows.Forms.CheckBox ckHPM;
        private System.Windows.Forms.TabPage tbLogger;
        private System.Windows.Forms.Button btnCO_Up_Offset;
        private System.Windows.Forms.Button btnCO_Down_Offset;
        private System.Windows.Forms.TextBox txtCOOffset;
        private System.Windows.Forms.Button btnHClearCO;
        private System.Windows.Forms.Label lbHAlarmCO;
        private System.Windows.Forms.Label lbCO;
        private System.Windows.Forms.TextBox txtAICO;
        private System.Windows.Forms.CheckBox ckHCO;
        private System.Windows.Forms.Label lbCOppm;
        private System.Windows.Forms.ComboBox cboModeCO;
        private System.Windows.Forms.TextBox txtHLimitCO;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdo01th;
        private System.Windows.Forms.RadioButton rdo1th;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAITempF;
        private System.Windows.Forms.Label lbLAlarmDewF;
        private System.Windows.Forms.Button btnLClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewF;
        private System.Windows.Forms.Button btnHClearDewF;
        private System.Windows.Forms.Label lbLAlarmTempF;
        private System.Windows.Forms.Button btnLClearTempF;
        private System.Windows.Forms.Label lbHAlarmTempF;
        private System.Windows.Forms.Button btnHClearTempF;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAIDewF;
        private System.Windows.Forms.CheckBox ckHTemF;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtLLimitTempF;
        private System.Windows.Forms.ComboBox cboModeTempF;
        private System.Windows.Forms.TextBox txtHLimitTempF;
        private System.Windows.Forms.CheckBox ckHDewF;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboModeDewF;
        private System.Windows.Forms.TextBox txtHLimitDewF;
        private System.Windows.Forms.TextBox txtLLimitDewF;
        private System.Windows.Forms.CheckBox ckBaseLine;
        private System.Windows.Forms.Label lbAlmBuzzer;
        private System.Windows.Forms.TextBox txtBuzzer;
        private System.Windows.Forms.Label lbSec;
        private System.Windows.Forms.ComboBox cboBuzzer;
        private System.Windows.Forms.ComboBox cboBuzzerMode;
        private System.Windows.Forms.Label lbTimeSec;
        private System.Windows.Forms.TextBox txtBuzzerTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Label lbCO2MaxRange;
        private System.Windows.Forms.Label lbCOMaxRange;
        private System.Windows.Forms.Label lbPM25MaxRange;
        private System.Windows.Forms.Button btnCmdConfig;

        public bool updateFinished = true;
        /// <summary>
        /// Tick count at the start of the latest RunMonitor cycle. It is only set when runFlag is
        /// true, so a skipped cycle measures from the previous start, or from zero before any cycle
        /// has run.
        /// </summary>
        private double startLoopTime = 0;
        public bool canShutdown = false;
        private bool timerActivated = false;

        private byte useTT = 0, useFF = 0;
        private bool hasWDT = false;
        private bool multiTypeCode = false;
        /// <summary>
        /// Holds the lowest two bits taken by LoadConfig, so it ranges from 0 to 3.
        /// </summary>
        private short useDataFormat = 0;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private bool frmActivated =false;
        private bool activated = false;
        /// <summary>
        /// Gates the body of RunMonitor. Exit, a nonzero result from the configuration update and
        /// grade 2 events clear it before closing the form, so no further reads run against a
        /// closing form.
        /// </summary>
        private bool runFlag = false;
        private bool OfflineFlag = false;

        private bool supportParity = true;
        private bool supportDelay = true;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = true;

        private bool editable = false;

        /// <summary>
        /// Default channel numbers for each measurement. ConfigID overwrites them per model, and
        /// ReadAI passes them straight to AIProtocol.ReadAI, so they must match the model's channel
        /// order.
        /// </summary>
        private short ChPM = 1;
        private short ChCO2 = 0;
        private short ChHumid = 2;
        private short ChTempC = 3;
        private short ChTempF = 4;
        private short ChDewC = 5;
        private short ChDewF = 6;
        private short ChCO = 7;

        private uint OffLineDO = 0;

        // UI
        private byte[] doBit = new byte[4];
        private ushort powerONValue = 0;
        private ushort safeValue = 0;

        // Power-On and Safe Value
        public byte[] powerOnBit = new byte[4];
        public byte[] safeBit = new byte[4];

        private bool useDegreeF = false;


        /// <summary>
        /// Per-switch description labels. ConfigID fills only indexes 0 to 3, one beside each
        /// switch, and RunMonitor rewrites their text every cycle.
        /// </summary>
        private Label[] lbBit = new Label[10];

        private bool hasDipSW = true;
        /// <summary>
        /// Switch states filled by dipSW.UpdateDipSwitch. RunMonitor treats a value of 1 as on for
        /// entries 0 to 3.
        /// </summary>
        private byte[] dipArray = new byte[16];

        // DIP Switch
        private int hardwareAddress = 0;
        /// <summary>
        /// These fields receive their values by ref from UpdateDipSwitch on each cycle.
        /// hardwareConfig is then passed on to ioConfig.UpdateHardwareConfigUI.
        /// </summary>
        private bool hardwareConfig =false;
        private int hardwareFormat = 0;
        private int hardwareTypeCode = 0;
        private bool enableSoftwareConfig = false;
        private bool preSoftwareFlag = false;

        #endregion

        #region Class 建構式及解構式
        /// <summary> 
        /// 必要的設計工具變數。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Builds the form for an existing CIO. Offline mode is stored both on gIO and in
        /// OfflineFlag before ConfigID runs, because the child controls are constructed with that
        /// flag. A failure inside ConfigID is reported through EventCenter.Raise rather than
        /// thrown, so the form can still open with only part of its layout.
        /// </summary>
        public frmCL212(CIO io, bool ifOffline)
        {
            //
            // Windows Form 設計工具支援必要項
            //
            InitializeComponent();
            // The local variable assemName hides the field of the same name, which is why the
            // field is written through this.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            this.canShutdown = false;
            this.gIO = io;
            // Must come after gIO is assigned. ConfigID also depends on gIO, because the ID
            // property reads gIO.module.ID.
            this.gIO.isOffline = ifOffline;
            // Subscribed before the try block, so the handler stays attached even when ConfigID
            // throws.
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(this.OnProtocolChanged);
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch(Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        private void OnProtocolChanged(int protocol)
        {
            if (this.gIO.isRemote)
            {
            }
        }

 
        /// <summary>
        /// Lays out the configuration tab and picks channel numbers from the module ID. The ID
        /// tests are substring checks made in order, so an ID containing CL211 never reaches the
        /// later branches. The protocol value then chooses which configuration control fills the
        /// first tab page. The watchdog control is added to the page named tbWDT and the logger to
        /// tbLogger.
        /// </summary>
        private void ConfigID() {
            this.lbBase.Text = "Base = 128";
            // The switch control starts just below lbBase and is then right-aligned inside the
            // configuration tab.
            this.dipSW = new dipSwCtrl(this.gIO, this.OfflineFlag, this.lbBase.Top + this.lbBase.Height, 4, Color.Red, true);
            this.tbConfiguration.Controls.Add(this.dipSW);
            this.dipSW.Left = this.tbConfiguration.Width - this.dipSW.Width;

            // Creates four labels the same size as lbBase. Each is placed at the vertical position
            // that dipSW reports for its switch, so the label text lines up with its switch.
            for (int i = 0; i < 4; i++)
            {
                lbBit[i] = new Label();
                lbBit[i].Size = this.lbBase.Size;
                this.tbConfiguration.Controls.Add(this.lbBit[i]);
                this.lbBit[i].Location = new Point(this.lbBase.Left, this.dipSW.SwitchLocation(i));
            }

            // CL211 reads CO on channel 0 and PM on channel 1, and hides the CO2 row. ChCO2 keeps
            // its default of 0 here.
            if (ID.IndexOf("CL211") >= 0)
            {
                ChPM = 1; ChCO = 0; ChHumid = 2; ChTempC = 3; ChTempF = 4; ChDewC = 5; ChDewF = 6;
                this.lbCO2.Visible = false; this.cboModeCO2.Visible = false; this.txtAICO2.Visible = false; this.txtHLimitCO2.Visible = false; this.ckHCO2.Visible = false; this.lbCO2ppm.Visible = false;
                this.btnCO2_Down_Offset.Visible = false; this.btnCO2_Up_Offset.Visible = false; this.txtCO2Offset.Visible = false;
                this.lbHAlarmCO2.Visible = false; this.btnHClearCO2.Visible = false;
                this.lbCO2MaxRange.Visible = false;
            }
            else if (ID.IndexOf("CL210") >= 0)
            {
                // CL210 has neither CO nor CO2, so every later channel moves down by one, starting
                // with PM on channel 0.
                ChPM = 0; ChHumid = 1; ChTempC = 2; ChTempF = 3; ChDewC = 4; ChDewF = 5;
                this.lbCO2.Visible = false; this.cboModeCO2.Visible = false; this.txtAICO2.Visible = false; this.txtHLimitCO2.Visible = false; this.ckHCO2.Visible = false; this.lbCO2ppm.Visible = false;
                this.btnCO2_Down_Offset.Visible = false; this.btnCO2_Up_Offset.Visible = false; this.txtCO2Offset.Visible = false;
                this.lbHAlarmCO2.Visible = false; this.btnHClearCO2.Visible = false;
                this.lbCO2MaxRange.Visible = false;


                this.lbCO.Visible = false; this.cboModeCO.Visible = false; this.txtAICO.Visible = false; this.txtHLimitCO.Visible = false; this.ckHCO.Visible = false; this.lbCOppm.Visible = false;
                this.btnCO_Down_Offset.Visible = false; this.btnCO_Up_Offset.Visible = false; this.txtCOOffset.Visible = false;
                this.lbHAlarmCO.Visible = false; this.btnHClearCO.Visible = false;
                this.lbCOMaxRange.Visible = false;
            }
            else if (ID.IndexOf("CL212") >= 0)
            {
                ChPM = 1; ChCO2 = 0; ChHumid = 2; ChTempC = 3; ChTempF = 4; ChDewC = 5; ChDewF = 6;

                this.lbCO.Visible = false; this.cboModeCO.Visible = false; this.txtAICO.Visible = false; this.txtHLimitCO.Visible = false; this.ckHCO.Visible = false; this.lbCOppm.Visible = false;
                this.btnCO_Down_Offset.Visible = false; this.btnCO_Up_Offset.Visible = false; this.txtCOOffset.Visible = false;
                this.lbHAlarmCO.Visible = false; this.btnHClearCO.Visible = false;
                this.lbCOMaxRange.Visible = false;
            }
            else if (ID.IndexOf("CL213") >= 0)
            {
                // CL213 is the only branch that keeps both the CO and CO2 rows visible, with CO on
                // 0, CO2 on 1 and PM on 2.
                ChPM = 2; ChCO = 0; ChCO2 = 1; ChHumid = 3; ChTempC = 4; ChTempF = 5; ChDewC = 6; ChDewF = 7;
            }
            // Cleared before ConfigCtrl is constructed below, so the module type-code option is
            // passed as false whatever the field held before.
            supportModuleTypeCode = false;
            // When useProtocol is 2, the first tab holds a wifiConfig if the ID contains WF, or a
            // bleCtrl with the Setting button hidden if it contains BLE. In every other case a
            // ConfigCtrl is used. Only that other case creates ioConfig, which RunMonitor and
            // btnSetting_Click depend on.
            if (this.gIO.useProtocol == 2)
            {
                if (gIO.module.ID.IndexOf("WF") >= 0)
                {
                    this.wifiCtrl = new wifiConfig((CIO)gIO, OfflineFlag);
                    this.tabAI.TabPages[0].Controls.Add(wifiCtrl);
                    this.wifiCtrl.LoadConfig();
                }
                else if (gIO.module.ID.IndexOf("BLE") >= 0)
                {
                    this.ble = new bleCtrl(gIO, OfflineFlag);
                    this.tabAI.TabPages[0].Controls.Add(ble);
                    this.btnSetting.Visible = false;
                }
            }
            else
            {
                this.ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                this.tabAI.TabPages[0].Controls.Add(this.ioConfig);
            }

            this.wdt = new WDTCtrl(gIO, OfflineFlag);

            // Counts the pages before the one named tbWDT. If no page has that name, n equals the
            // page count and the indexer below throws. That exception reaches the constructor's
            // catch.
            int n = 0;
            foreach (TabPage tp in this.tabAI.TabPages)
            {
                if (tp.Name == "tbWDT")
                {
                    break;
                }
                n++;
            }

            this.tabAI.TabPages[n].Controls.Add(wdt);
            wdt.Top = 0;
            this.log = new logCtrl((CIO)gIO, OfflineFlag);
            this.tbLogger.Controls.Add(log);
        }

        /// <summary>
        /// Runs one monitoring cycle and returns the ticks elapsed since startLoopTime. When
        /// runFlag is false it does no I/O, but it still marks gIO as finished and first-updated.
        /// Any exception in the body is shown in the status bar with the step reached, and the
        /// cycle time and completion flag are then still recorded.
        /// </summary>
        public uint RunMonitor()
        {
            int step = 0;
            // The two arrays give, per switch index, the text used when that switch reads 1
            // (strHW) or any other value (strSW). For example, dipArray[2] == 1 shows "AA = Base +
            // 16".
            string[] strHW = new string[10] { "DCON", "Software Configuration", "AA = Base + 16", "INIT True", null, null, null, null, null, null };
            string[] strSW = new string[10] { "Modbus RTU", "Hardware Configuration", "AA = Base", "INIT False", null, null, null, null, null, null };
            // Receives a value by ref from UpdateDipSwitch that is not used afterwards in this
            // method.
            bool supportFreeProtcol = false;
            if (runFlag)
            {
                startLoopTime = gIO.GetTicks();
                // Set to false while the cycle runs and back to true after it, including after a
                // caught exception, so other code can tell whether an update is in progress.
                gIO.updateFinished = false;

                try
                {
                    // The DIP-switch and ioConfig updates are skipped when useProtocol is 2,
                    // because ioConfig is only created for the other protocols.
                    if (this.gIO.useProtocol != 2)
                    {
                        step = 0;

                        // Must run before UpdateHardwareConfigUI, because it fills hardwareConfig
                        // and dipArray for the current cycle.
                        this.dipSW.UpdateDipSwitch(this.dipArray, ref this.hardwareAddress, ref this.hardwareConfig, ref this.hardwareFormat, ref this.hardwareTypeCode, ref supportFreeProtcol);

                        step = 1;
                        this.ioConfig.UpdateHardwareConfigUI(hardwareConfig);

                        step = 101;
                        // Labels are filled from switch 3 down to 0. Each one reflects only its
                        // own dipArray entry.
                        if (dipArray[3] == 1) this.lbBit[3].Text = strHW[3]; else this.lbBit[3].Text = strSW[3];
                        if (dipArray[2] == 1) this.lbBit[2].Text = strHW[2]; else this.lbBit[2].Text = strSW[2];
                        if (dipArray[1] == 1) this.lbBit[1].Text = strHW[1]; else this.lbBit[1].Text = strSW[1];
                        if (dipArray[0] == 1) this.lbBit[0].Text = strHW[0]; else this.lbBit[0].Text = strSW[0];

                    }


                    // Readings come first, and the alarm and output updates that follow run after
                    // the text boxes hold the new values.
                    ReadAI();

                    // The step number restarts here. A reported step of 0 or 1 can therefore come
                    // from either the DIP-switch part or this part of the cycle.
                    step = 0;
                    UpdateAlarmDO();
                    getDOAlarmON();

                    step = 1;
                    this.log.UpdateLogStatus();

                    step = 2;
                    this.wdt.UpdateWDT();
                    step = 3;

                    // Offline cycles pause for 5 ms.
                    if (gIO.isOffline) Thread.Sleep(5);

                }
                catch (Exception ex)
                {
                    this.statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + ex.Message;
                }

                // Stores the cycle duration on gIO, using the same tick source as startLoopTime.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;

                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }
            // Set on both branches, so it becomes true after the first call even if runFlag was
            // false.
            gIO.hasFinishFirstUpdate = true;
            return (uint)(gIO.GetTicks() - startLoopTime);
        }

        
        #endregion


        #region Event Process

        /// <summary>
        /// Shows the message only after activated is set. MessageBox.Show takes text then caption,
        /// so exceptionSource is the body and msg is the title.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Dispatches on grade. Events arriving while activated is false are dropped, and grades
        /// with no case (6, or above 8) do nothing. Most cases add "title==&gt;message" to
        /// lstEvent, but grades 0 and 4 add only when ckLogOption is checked, and grade 2 likewise
        /// adds only when it is checked.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    // Grades 0 and 4 never open a dialog. The status bar always shows the event,
                    // while the event list skips titles containing the three range or watchdog
                    // phrases, even with logging enabled.
                    case 0:
                    case 4:
                        {
                            if (ckLogOption.Checked)
                            {
                                if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 || title.IndexOf("Host WDT Timeout") >= 0) { }
                                else this.lstEvent.Items.Add(title + "==>" + message);
                            }
                            this.statusBar.Text = title + "==>" + message;
                        } break;
                    case 1:
                        {
                            MessageBox.Show(message, title);
                            this.lstEvent.Items.Add(title + "==>" + message);
                        } break;
                    // Grade 2 shows a fixed communication message, stops the monitor loop and
                    // closes the form, so it ends the session.
                    case 2:
                        {
                            if (ckLogOption.Checked) this.lstEvent.Items.Add(title + "==>" + message);
                            MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                            // Cleared before Close so RunMonitor stops doing I/O while the form
                            // shuts down.
                            runFlag = false;
                            this.Close();
                        } break;
                    case 3:
                        {
                            this.lstEvent.Items.Add(title + "==>" + message);
                            MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        } break;
                    case 5:
                        {
                            MessageBox.Show(Var.msg_ModbusConfigInfo, title);
                            this.lstEvent.Items.Add(title + "==>" + message);
                        } break;
                    case 7:
                        {
                            MessageBox.Show(Var.msg_DetectInitInfo, title);
                            this.lstEvent.Items.Add(title + "==>" + message);
                        } break;
                    case 8:
                        {
                            MessageBox.Show(Var.msg_DetectHardwareConfig, title);
                            this.lstEvent.Items.Add(title + "==>" + message);
                        } break;
                }
            }
            return;
        }

        #endregion

        #region Basic UI Control

        
        /// <summary>
        /// Writes the configuration to the module. For a remote gIO it calls iniCtrl.ToRemote
        /// without waiting. Otherwise it proceeds only if Var.waitReady returns true. A nonzero
        /// result from ConfigCtrl stops the loop and closes the form, while zero reloads settings
        /// through LoadConfig.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Raised before waiting and lowered again on every path at the end of the method,
            // including after a caught exception.
            Var.waitFlag = true;

            if (gIO.isRemote)
                iniCtrl.ToRemote();
            else if(Var.waitReady())
            {
                try
                {
                    byte useFT = 0;


                    short ret = 0;

                    // When useProtocol is 2, only WF modules are written. A BLE module, or any
                    // other ID, leaves ret at 0 and does nothing else.
                    if (this.gIO.useProtocol == 2)
                    {
                        if (gIO.module.ID.IndexOf("WF") >= 0) {
                            ret = this.wifiCtrl.UpdateWiFiConfig();
                        }
                    }
                    else
                    {
                        // gIO is passed by ref, so ConfigCtrl may replace the shared object;
                        // LoadConfig then stores whatever it holds.
                        ret = this.ioConfig.UpdateModuleConfig(ref gIO, useFT);
                        if (ret != 0)
                        {
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                        }
                        else
                        {
                            // Runs only after a successful write, so the alarm settings are read
                            // back against the updated configuration.
                            LoadConfig(gIO);
                        }
                    }

                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Show type code error");
                }

            }
            Var.waitFlag = false;

        }
        /// <summary>
        /// Adopts io as gIO, takes the data format from its lowest two bits and then calls
        /// GetAlarmConfig. useID is chosen from wantSetProtocol when remote and useProtocol
        /// otherwise, but it is not read again in this method.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            this.gIO = io;
            int useID = 0;
            if (this.gIO.isRemote) useID = this.gIO.wantSetProtocol;
            else useID = this.gIO.useProtocol;
            
            // The mask keeps bits 0 and 1; for example, 0x06 gives 2 and 0x07 gives 3.
            this.useDataFormat = (short)(this.gIO.FF & 0x03);

            // Called after gIO and useDataFormat are updated, so it sees the new values.
            GetAlarmConfig();           



        }



        /// <summary>
        /// Passes each event-list line to gIO.LogProtocol in list order. An exception stops the
        /// loop, so later lines are not passed, and it is reported through EventCenter.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try{
                for(int i=0;i< this.lstEvent.Items.Count ;i++)
                {
                    
                    this.gIO.LogProtocol(this.lstEvent.Items[i].ToString());

                }

            }
            catch(Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.lstEvent.Items.Clear();
        }

        /// <summary>
        /// Clears runFlag before closing so no further monitor cycle performs I/O.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            this.Close();	
        }

        #endregion

        #region Utility ::
        
        /// <summary>
        /// Converts the module's firmware field with DCONDatabase.ToFirmware on each read; nothing
        /// is cached.
        /// </summary>
        private int Firmware
        {
            get { return DCONDatabase.ToFirmware(gIO.module.Firmware); }
        }

        /// <summary>
        /// Read on each use, so the model checks in ConfigID and ReadAI follow whatever module gIO
        /// currently holds.
        /// </summary>
        private string ID
        {
            get { return gIO.module.ID; }
        }

        private short AICh
        {
            get { return gIO.module.aiCh; }
        }

        private short DOCh
        {
            get { return gIO.module.doCh; }
        }

        #endregion


        #region Read Module Information


        /// <summary>
        /// Reads PM, then CO and CO2 for the models that have them, then humidity, temperature °C,
        /// dew point °C, temperature °F and dew point °F. Each uses the channel chosen by ConfigID.
        /// A nonzero return shows "Error" in that box only and the remaining channels are still
        /// read. The same ohm and state variables are overwritten by each call.
        /// </summary>
        private void ReadAI()
        {
            short ret = -1;
            short dataFormat = 0;
            float ohm = 0;
            short state = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadAI");
            // Every read passes dataFormat 0 and the value 14, and takes the result from ohm. PM
            // is shown unscaled.
            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChPM, dataFormat, 14, ref ohm, ref state);
            if (ret == 0) this.txtAIPM.Text = ohm.ToString();
            else this.txtAIPM.Text = "Error";

            // CO is read for CL211 and CL213, and CO2 for CL212 and CL213, matching the rows
            // ConfigID leaves visible.
            if (ID.IndexOf("CL211") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChCO, dataFormat, 14, ref ohm, ref state);
                if (ret == 0) this.txtAICO.Text = ohm.ToString();
                else this.txtAICO.Text = "Error";
            }

            if (ID.IndexOf("CL212") >= 0 || ID.IndexOf("CL213") >= 0)
            {
                ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChCO2, dataFormat, 14, ref ohm, ref state);
                if (ret == 0) this.txtAICO2.Text = ohm.ToString();
                else this.txtAICO2.Text = "Error";
            }


            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChHumid, dataFormat, 14, ref ohm, ref state);
            if (ret == 0)
            {
                // For any useProtocol above 0, the raw value is divided by 100 before formatting.
                // For example, 2534 becomes 25.34, while protocol 0 formats the value as read. The
                // same rule is applied to the dew point and °F readings below.
                if (gIO.useProtocol > 0)this.txtAIHumid.Text = Utility.Float2Str((ohm / 100), 3, 2);
                else this.txtAIHumid.Text = Utility.Float2Str(ohm, 3, 2);
            }
            else
            {
                this.txtAIHumid.Text = "Error";
            }

            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChTempC, dataFormat, 14, ref ohm, ref state);
            if (ret == 0)
            {
                if (gIO.useProtocol > 0) this.txtAITempC.Text = Utility.Float2Str((ohm / 100), 3, 2);
                else this.txtAITempC.Text = Utility.Float2Str(ohm, 3, 2);
            }
            else
            {
                this.txtAITempC.Text = "Error";
            }

            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChDewC, dataFormat, 14, ref ohm, ref state);
            if (ret == 0)
            {
                if(gIO.useProtocol > 0) this.txtAIDewC.Text = Utility.Float2Str((ohm / 100), 3, 2);
                else this.txtAIDewC.Text = Utility.Float2Str(ohm, 3, 2);
            }
            else
            {
                this.txtAIDewC.Text = "Error";
            }

            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChTempF, dataFormat, 14, ref ohm, ref state);
            if (ret == 0)
            {
                if (gIO.useProtocol > 0) this.txtAITempF.Text = Utility.Float2Str((ohm / 100), 3, 2);
                else this.txtAITempF.Text = Utility.Float2Str(ohm, 3, 2);
            }
            else
            {
                this.txtAITempF.Text = "Error";
            }

            ret = AIProtocol.ReadAI(this.gIO, ref cmdDebug, (short)ChDewF, dataFormat, 14, ref ohm, ref state);
            if (ret == 0)
            {
                if (gIO.useProtocol > 0) this.txtAIDewF.Text = Utility.Float2Str((ohm / 100), 3, 2);
                else this.txtAIDewF.Text = Utility.Float2Str(ohm, 3, 2);
            }
            else
            {
                this.txtAIDewF.Text = "Error";
            }
        }
        #endregion

        #region Configration Alarm

        /// <summary>
        /// Writes the alarm settings through UpdateAlarmConfig only when Var.waitReady returns
        /// true. waitFlag is raised before the wait and lowered afterwards, even when the update
        /// throws and the exception is reported through EventCenter.
        /// </summary>
        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if(Var.waitReady())
            {
                try
                {
                    UpdateAlarmConfig();
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Exception at UpdateAlarmConfig");
                }
            }
            Var.waitFlag = false;
        }

        #endregion



    }
}
