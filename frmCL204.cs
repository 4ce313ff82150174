/*
 * Provides the dialog that monitors and configures one sensor module through the shared CIO object
 * gIO, which every protocol call receives. The constructor builds the designer controls, and
 * ConfigID maps each reading to a module channel from the module ID, hides the rows the module
 * lacks, and attaches the configuration, WDT and logger controls. Load then translates captions,
 * reads back stored settings and builds the summary lists. Each RunMonitor call is one pass that
 * reads the readings, DO and alarm latches, and it only touches the module after the first
 * Activated event sets runFlag. Handlers that write raise Var.waitFlag, act only when
 * Var.waitReady returns true, and lower it afterwards. The activated flag keeps checkbox changes
 * made by code, and messages raised during reads, from turning into writes or message boxes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace LANNOTRA
{
    public class frmCL204 : System.Windows.Forms.Form
    {
        #region << Windows Object >>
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
        private System.Windows.Forms.Button btnHClearHCHO;
        private System.Windows.Forms.Label lbHAlarmDewC;
        private System.Windows.Forms.Button btnHClearDewC;
        private System.Windows.Forms.Label lbHAlarmHumid;
        private System.Windows.Forms.Button btnHClearHumid;
        private System.Windows.Forms.Label lbHAlarmTempC;
        private System.Windows.Forms.Button btnHClearTempC;
        private System.Windows.Forms.Label lbHAlarmHCHO;
        private System.Windows.Forms.Label lbHAlm;
        private System.Windows.Forms.Label lbTVOC;
        private System.Windows.Forms.TextBox txtAIHCHO;
        private System.Windows.Forms.PictureBox picDTF;
        private System.Windows.Forms.Button btnHumidityUp;
        private System.Windows.Forms.TextBox txtAIHumid;
        private System.Windows.Forms.Button btnHumidityDown;
        private System.Windows.Forms.TextBox txtHumidityOffset;
        private System.Windows.Forms.PictureBox picDT;
        private System.Windows.Forms.Label lbHumidity;
        private System.Windows.Forms.TextBox txtAIDewC;
        private System.Windows.Forms.Label lbDew;
        private System.Windows.Forms.RadioButton rdo01th;
        private System.Windows.Forms.RadioButton rdo1th;
        private System.Windows.Forms.Label lbDegree;
        private System.Windows.Forms.Label lbHCHOppb;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLLimitHumid;
        private System.Windows.Forms.ComboBox cboModeDewC;
        private System.Windows.Forms.TextBox txtHLimitDewC;
        private System.Windows.Forms.TextBox txtLLimitDewC;
        private System.Windows.Forms.ComboBox cboModeHCHO;
        private System.Windows.Forms.TextBox txtHLimitHCHO;
        private System.Windows.Forms.TextBox txtLLimitTempC;
        private System.Windows.Forms.ComboBox cboModeHumid;
        private System.Windows.Forms.TextBox txtHLimitHumid;
        private System.Windows.Forms.ComboBox cboModeTempC;
        private System.Windows.Forms.TextBox txtHLimitTempC;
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
        private System.Windows.Forms.Button btnHCHO_Up_Offset;
        private System.Windows.Forms.Button btnHCHO_Down_Offset;
        private System.Windows.Forms.TextBox txtHCHOOffset;
        private System.Windows.Forms.Button btnTemperatureUp;
        private System.Windows.Forms.Button btnTemperatureDown;
        private System.Windows.Forms.TextBox txtTemperatureOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ckHDewC;
        private System.Windows.Forms.CheckBox ckHTemC;
        private System.Windows.Forms.CheckBox ckHHum;
        private System.Windows.Forms.CheckBox ckHHCHO;
        private System.Windows.Forms.TabPage tbLogger;
        private System.Windows.Forms.Button btnTVOC_Up_Offset;
        private System.Windows.Forms.Button btnTVOC_Down_Offset;
        private System.Windows.Forms.TextBox txtTVOCOffset;
        private System.Windows.Forms.Button btnHClearTVOC;
        private System.Windows.Forms.Label lbHAlarmTVOC;
        private System.Windows.Forms.Label lbHCHO;
        private System.Windows.Forms.TextBox txtAITVOC;
        private System.Windows.Forms.CheckBox ckHTVOC;
        private System.Windows.Forms.Label lbTVOCppb;
        private System.Windows.Forms.ComboBox cboModeTVOC;
        private System.Windows.Forms.TextBox txtHLimitTVOC;
        private System.Windows.Forms.TextBox txtAITempF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbLAlarmTempF;
        private System.Windows.Forms.Button btnLClearTempF;
        private System.Windows.Forms.Label lbHAlarmTempF;
        private System.Windows.Forms.Button btnHClearTempF;
        private System.Windows.Forms.Label lbLAlarmDewF;
        private System.Windows.Forms.Button btnLClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewF;
        private System.Windows.Forms.Button btnHClearDewF;
        private System.Windows.Forms.TextBox txtAIDewF;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox ckHTemF;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLLimitTempF;
        private System.Windows.Forms.ComboBox cboModeTempF;
        private System.Windows.Forms.TextBox txtHLimitTempF;
        private System.Windows.Forms.CheckBox ckHDewF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboModeDewF;
        private System.Windows.Forms.TextBox txtHLimitDewF;
        private System.Windows.Forms.TextBox txtLLimitDewF;
        private System.Windows.Forms.ComboBox cboBuzzer;
        private System.Windows.Forms.Label lbSec;
        private System.Windows.Forms.TextBox txtBuzzer;
        private System.Windows.Forms.Label lbAlmBuzzer;
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Button btnCmdConfig;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdo10;
        #endregion
        #region << private & public variables >>

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared I/O object. Every protocol call, sub-control and summary list in this form goes
        /// through it. LoadConfig reassigns it from its argument, and every caller in this form
        /// passes gIO itself back in, so the object stays the same one the constructor received.
        /// </summary>
        public CIO gIO;
        private ConfigCtrl ioConfig;
        private WDTCtrl wdt;
        private iniComment iniCtrl;
        private logCtrl log;
        private dipSwCtrl dipSW;
        /// <summary>
        /// Form-level finish flag, set to true by both shutdown paths. RunMonitor and the shutdown
        /// checks use gIO.updateFinished instead, so the two flags are kept separately and do not
        /// mirror each other.
        /// </summary>
        public bool updateFinished = true;
        /// <summary>
        /// Tick value at the start of the latest monitor pass, in the units of gIO.GetTicks.
        /// RunMonitor's return value and gIO.oneLoopTime are both measured from it. It is not reset
        /// when runFlag is false, so a later return value spans the time since the last real pass.
        /// </summary>
        private double startLoopTime = 0;
        /// <summary>
        /// Becomes true only after the closing cleanup has run, either directly in frmCL204_Closing
        /// or later in timer1_Tick. By then gIO.quit is set and the protocol handler has been
        /// removed.
        /// </summary>
        public bool canShutdown = false;
        private bool timerActivated = false;
        /// <summary>
        /// Filled by reference from ioConfig.GetConfig in UIRefresh, before LoadConfig derives the
        /// data format from gIO.FF.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;
        private bool hasWDT = false;
        private bool multiTypeCode = false;
        /// <summary>
        /// Set in LoadConfig from the low two bits of gIO.FF, so it always lies in the range 0 to
        /// 3.
        /// </summary>
        private Int16 useDataFormat = 0;
        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version, before any
        /// module code runs.
        /// </summary>
        public String assemName = String.Empty;
        public String assemVer = String.Empty;
        /// <summary>
        /// Guards the Activated handler so that only the first activation starts monitoring. Later
        /// activations, such as returning to the window, leave runFlag and activated unchanged.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Gate for user-driven effects. While it is false, OnConfigEvent and OnExceptionMessage
        /// show nothing and cKDO_CheckStateChanged writes nothing. GetAlarmDIOStatus and
        /// getDOAlarmON clear it around their updates and set it back to true at the end, whatever
        /// the result of the read.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// RunMonitor reads the module only while this is true. The first Activated event sets it.
        /// Exit, closing, a grade 2 config event and a nonzero result from the module configuration
        /// write clear it.
        /// </summary>
        private bool runFlag = false;
        #region IT-8750KA
        /// <summary>
        /// Copy of the constructor's offline argument. It is passed to each sub-control built in
        /// ConfigID: the dip-switch control, ConfigCtrl, WDTCtrl and logCtrl.
        /// </summary>
        private bool OfflineFlag = false;
        /// <summary>
        /// These four flags are handed to the ConfigCtrl constructor in ConfigID.
        /// supportModuleTypeCode is forced to false there just before the call, so its initial true
        /// never reaches ConfigCtrl.
        /// </summary>
        private bool supportParity = true;
        private bool supportDelay = true;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = true;
        private bool editable = false;
        /// <summary>
        /// Channel numbers for each reading, used by every read, write and latch call. The defaults
        /// equal the layout ConfigID assigns when ID contains "CL204". A field that a branch does
        /// not reassign keeps its default, so ChTVOC stays 1 for "CL207" and ChHCHO stays 0 for
        /// "CL208".
        /// </summary>
        private Int16 ChHCHO = 0;
        private Int16 ChTVOC = 1;
        private Int16 ChHumid = 2;
        private Int16 ChTempC = 3;
        private Int16 ChTempF = 4;
        private Int16 ChDewC = 5;
        private Int16 ChDewF = 6;
        /// <summary>
        /// DO level that GetAlarmDIOStatus shows when gIO.isOffline is true. It replaces the module
        /// read in that case, and any nonzero value checks cKDO.
        /// </summary>
        private uint OffLineDO = 0;
        /// <summary>
        /// One byte per DO channel, each 0 or 1. cKDO_CheckStateChanged writes entry 0. The two Set
        /// buttons copy the first DOCh entries into powerOnBit or safeBit, so DOCh must not exceed
        /// the array length of 4.
        /// </summary>
        private byte[] doBit = new byte[4];
        /// <summary>
        /// Cached power-on and safe-value masks. A successful SetPowerOnSafeValue replaces them,
        /// and so does every GetPowerOnSafeConfig read, including one that fails and returns zeros.
        /// </summary>
        private ushort powerONValue = 0;
        private ushort safeValue = 0;
        /// <summary>
        /// Per-channel power-on and safe-value bits, each 0 or 1. GetPowerOnSafeConfig rebuilds
        /// them from the module masks, and SetPowerOnSafeValue packs them back with bit i for
        /// channel i. Both arrays are public, so outside code can read them.
        /// </summary>
        public byte[] powerOnBit = new byte[4];
        public byte[] safeBit = new byte[4];
        private bool useDegreeF = false;
        #endregion
        #endregion
        #region << dipSwitch >>
        private System.Windows.Forms.Label[] lbBit = new System.Windows.Forms.Label[10];
        private bool hasDipSW = true;
        /// <summary>
        /// Switch states written by dipSW.UpdateDipSwitch during each pass where gIO.useProtocol is
        /// not 2. The array holds 16 entries, but only entries 0 to 3 drive the lbBit captions.
        /// </summary>
        private byte[] dipArray = new byte[16];
        /// <summary>
        /// Outputs of UpdateDipSwitch, passed by reference on each pass. hardwareConfig is then
        /// handed to ioConfig.UpdateHardwareConfigUI. The address, format and type code stay in
        /// these fields for the next pass.
        /// </summary>
        private Int32 hardwareAddress = 0;
        private bool hardwareConfig = false;
        private Int32 hardwareFormat = 0;
        private Int32 hardwareTypeCode = 0;
        private bool enableSoftwareConfig = false;
        private bool preSoftwareFlag = false;
        #endregion

        #region << constructor/destructor >>
        /// <summary>
        /// The order matters here. Controls are built first, then gIO and its offline flag are
        /// stored, then the protocol handler is subscribed, and ConfigID runs last, since it reads
        /// gIO.module and moves designer controls. An exception from ConfigID is reported through
        /// EventCenter.Raise and the form is still constructed, with the ConfigID steps after the
        /// failing one skipped.
        /// </summary>
        public frmCL204(CIO io, bool ifOffline)
        {
            InitializeComponent();

            System.Reflection.Assembly ExecutingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = ExecutingAssembly.GetName();
            this.assemName = myAssemblyName.Name;
            // Version.ToString gives the dotted form of the assembly version. It is kept in a
            // public field next to the name.
            this.assemVer = myAssemblyName.Version.ToString();

            gIO = io;
            // The offline flag is stored on gIO as well as in OfflineFlag. RunMonitor,
            // GetAlarmDIOStatus and UpdateSummarize read it from gIO.
            gIO.isOffline = ifOffline;
            canShutdown = false;
            // The handler is removed again by the shutdown cleanup in frmCL204_Closing or
            // timer1_Tick, once no monitor pass is running.
            EventCenter.ProtocolChangedEvent += OnProtocolChanged;      // 增加事件
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();  // Initial IO module
            }
            catch (System.Exception exc)
            {
                EventCenter.Raise(exc.Message, "Init UI failed ");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates timer1 without a container and never assigns components.
            // This check therefore lets Dispose skip straight to the base call when components is
            // null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Besides positions, it sets values the handlers rely on. Each Clear
        /// Latch button's Tag names its reading, and the HCHO and TVOC offset buttons carry Tag "0"
        /// for + and "1" for -. rdo_DO, rdo10 and rdo1th start checked. timer1 is created disabled,
        /// so its handler runs only after frmCL204_Closing enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCL204));
            this.tbDO = new System.Windows.Forms.TabPage();
            this.panelDO = new System.Windows.Forms.Panel();
            this.cKDO = new System.Windows.Forms.CheckBox();
            this.lbDO = new System.Windows.Forms.Label();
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.rdo10 = new System.Windows.Forms.RadioButton();
            this.btnTVOC_Up_Offset = new System.Windows.Forms.Button();
            this.btnHCHO_Up_Offset = new System.Windows.Forms.Button();
            this.btnTVOC_Down_Offset = new System.Windows.Forms.Button();
            this.btnHCHO_Down_Offset = new System.Windows.Forms.Button();
            this.txtTVOCOffset = new System.Windows.Forms.TextBox();
            this.txtHCHOOffset = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnHumidityUp = new System.Windows.Forms.Button();
            this.btnHumidityDown = new System.Windows.Forms.Button();
            this.txtHumidityOffset = new System.Windows.Forms.TextBox();
            this.btnTemperatureUp = new System.Windows.Forms.Button();
            this.btnTemperatureDown = new System.Windows.Forms.Button();
            this.txtTemperatureOffset = new System.Windows.Forms.TextBox();
            this.rdo01th = new System.Windows.Forms.RadioButton();
            this.rdo1th = new System.Windows.Forms.RadioButton();
            this.lbDegree = new System.Windows.Forms.Label();
            this.txtAITempF = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbLAlarmTempF = new System.Windows.Forms.Label();
            this.btnLClearTempF = new System.Windows.Forms.Button();
            this.lbHAlarmTempF = new System.Windows.Forms.Label();
            this.btnHClearTempF = new System.Windows.Forms.Button();
            this.lbLAlarmDewF = new System.Windows.Forms.Label();
            this.btnLClearDewF = new System.Windows.Forms.Button();
            this.lbHAlarmDewF = new System.Windows.Forms.Label();
            this.btnHClearDewF = new System.Windows.Forms.Button();
            this.txtAIDewF = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.picTF = new System.Windows.Forms.PictureBox();
            this.picT = new System.Windows.Forms.PictureBox();
            this.txtAITempC = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lbLAlarmDewC = new System.Windows.Forms.Label();
            this.btnLClearDewC = new System.Windows.Forms.Button();
            this.lbLAlarmHumid = new System.Windows.Forms.Label();
            this.btnLClearHumid = new System.Windows.Forms.Button();
            this.lbLAlarmTempC = new System.Windows.Forms.Label();
            this.btnLClearTempC = new System.Windows.Forms.Button();
            this.lbLAlm = new System.Windows.Forms.Label();
            this.btnHClearTVOC = new System.Windows.Forms.Button();
            this.btnHClearHCHO = new System.Windows.Forms.Button();
            this.lbHAlarmDewC = new System.Windows.Forms.Label();
            this.btnHClearDewC = new System.Windows.Forms.Button();
            this.lbHAlarmHumid = new System.Windows.Forms.Label();
            this.btnHClearHumid = new System.Windows.Forms.Button();
            this.lbHAlarmTempC = new System.Windows.Forms.Label();
            this.lbHAlarmTVOC = new System.Windows.Forms.Label();
            this.btnHClearTempC = new System.Windows.Forms.Button();
            this.lbHAlarmHCHO = new System.Windows.Forms.Label();
            this.lbHCHO = new System.Windows.Forms.Label();
            this.lbHAlm = new System.Windows.Forms.Label();
            this.txtAITVOC = new System.Windows.Forms.TextBox();
            this.lbTVOC = new System.Windows.Forms.Label();
            this.txtAIHCHO = new System.Windows.Forms.TextBox();
            this.picDTF = new System.Windows.Forms.PictureBox();
            this.txtAIHumid = new System.Windows.Forms.TextBox();
            this.picDT = new System.Windows.Forms.PictureBox();
            this.lbHumidity = new System.Windows.Forms.Label();
            this.txtAIDewC = new System.Windows.Forms.TextBox();
            this.lbDew = new System.Windows.Forms.Label();
            this.tbAlarm = new System.Windows.Forms.TabPage();
            this.cboBuzzer = new System.Windows.Forms.ComboBox();
            this.lbSec = new System.Windows.Forms.Label();
            this.txtBuzzer = new System.Windows.Forms.TextBox();
            this.lbAlmBuzzer = new System.Windows.Forms.Label();
            this.ckHTemF = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLLimitTempF = new System.Windows.Forms.TextBox();
            this.cboModeTempF = new System.Windows.Forms.ComboBox();
            this.txtHLimitTempF = new System.Windows.Forms.TextBox();
            this.ckHDewF = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboModeDewF = new System.Windows.Forms.ComboBox();
            this.txtHLimitDewF = new System.Windows.Forms.TextBox();
            this.txtLLimitDewF = new System.Windows.Forms.TextBox();
            this.ckHTVOC = new System.Windows.Forms.CheckBox();
            this.lbTVOCppb = new System.Windows.Forms.Label();
            this.cboModeTVOC = new System.Windows.Forms.ComboBox();
            this.txtHLimitTVOC = new System.Windows.Forms.TextBox();
            this.ckHDewC = new System.Windows.Forms.CheckBox();
            this.ckHTemC = new System.Windows.Forms.CheckBox();
            this.ckHHum = new System.Windows.Forms.CheckBox();
            this.ckHHCHO = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbHCHOppb = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLLimitHumid = new System.Windows.Forms.TextBox();
            this.cboModeDewC = new System.Windows.Forms.ComboBox();
            this.txtHLimitDewC = new System.Windows.Forms.TextBox();
            this.txtLLimitDewC = new System.Windows.Forms.TextBox();
            this.cboModeHCHO = new System.Windows.Forms.ComboBox();
            this.txtHLimitHCHO = new System.Windows.Forms.TextBox();
            this.txtLLimitTempC = new System.Windows.Forms.TextBox();
            this.cboModeHumid = new System.Windows.Forms.ComboBox();
            this.txtHLimitHumid = new System.Windows.Forms.TextBox();
            this.cboModeTempC = new System.Windows.Forms.ComboBox();
            this.txtHLimitTempC = new System.Windows.Forms.TextBox();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.lbLowLimit = new System.Windows.Forms.Label();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.lbHighLimit = new System.Windows.Forms.Label();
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
            this.label6 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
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
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbAlarm.SuspendLayout();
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
            this.tbDO.Size = new System.Drawing.Size(818, 447);
            this.tbDO.Text = "DO";
            // 
            // panelDO
            // 
            this.panelDO.Controls.Add(this.cKDO);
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
            // cKDO
            // 
            this.cKDO.Location = new System.Drawing.Point(75, 16);
            this.cKDO.Name = "cKDO";
            this.cKDO.Size = new System.Drawing.Size(26, 22);
            this.cKDO.TabIndex = 83;
            this.cKDO.CheckStateChanged += new System.EventHandler(this.cKDO_CheckStateChanged);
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
            this.rdo_SA.Location = new System.Drawing.Point(293, 205);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 79;
            this.rdo_SA.Text = "Read Safe Value";
            this.rdo_SA.CheckedChanged += new System.EventHandler(this.rdo_SA_CheckedChanged);
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(295, 187);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 78;
            this.rdo_PO.Text = "Read Power On Value";
            this.rdo_PO.CheckedChanged += new System.EventHandler(this.rdo_PO_CheckedChanged);
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(295, 166);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 77;
            this.rdo_DO.Text = "Read DO";
            this.rdo_DO.CheckedChanged += new System.EventHandler(this.rdo_DO_CheckedChanged);
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(19, 202);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(162, 26);
            this.btnSafeValue.TabIndex = 76;
            this.btnSafeValue.Text = "Set [Safe Value]";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(19, 166);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(162, 26);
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
            this.tabAI.Controls.Add(this.tbLogger);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbSummary);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(826, 476);
            this.tabAI.TabIndex = 132;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(818, 447);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbBase
            // 
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(604, 280);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(120, 22);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(552, 324);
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
            this.tbAI.Controls.Add(this.txtAITempF);
            this.tbAI.Controls.Add(this.label5);
            this.tbAI.Controls.Add(this.lbLAlarmTempF);
            this.tbAI.Controls.Add(this.btnLClearTempF);
            this.tbAI.Controls.Add(this.lbHAlarmTempF);
            this.tbAI.Controls.Add(this.btnHClearTempF);
            this.tbAI.Controls.Add(this.lbLAlarmDewF);
            this.tbAI.Controls.Add(this.btnLClearDewF);
            this.tbAI.Controls.Add(this.lbHAlarmDewF);
            this.tbAI.Controls.Add(this.btnHClearDewF);
            this.tbAI.Controls.Add(this.txtAIDewF);
            this.tbAI.Controls.Add(this.label4);
            this.tbAI.Controls.Add(this.picTF);
            this.tbAI.Controls.Add(this.picT);
            this.tbAI.Controls.Add(this.txtAITempC);
            this.tbAI.Controls.Add(this.label11);
            this.tbAI.Controls.Add(this.lbLAlarmDewC);
            this.tbAI.Controls.Add(this.btnLClearDewC);
            this.tbAI.Controls.Add(this.lbLAlarmHumid);
            this.tbAI.Controls.Add(this.btnLClearHumid);
            this.tbAI.Controls.Add(this.lbLAlarmTempC);
            this.tbAI.Controls.Add(this.btnLClearTempC);
            this.tbAI.Controls.Add(this.lbLAlm);
            this.tbAI.Controls.Add(this.btnHClearTVOC);
            this.tbAI.Controls.Add(this.btnHClearHCHO);
            this.tbAI.Controls.Add(this.lbHAlarmDewC);
            this.tbAI.Controls.Add(this.btnHClearDewC);
            this.tbAI.Controls.Add(this.lbHAlarmHumid);
            this.tbAI.Controls.Add(this.btnHClearHumid);
            this.tbAI.Controls.Add(this.lbHAlarmTempC);
            this.tbAI.Controls.Add(this.lbHAlarmTVOC);
            this.tbAI.Controls.Add(this.btnHClearTempC);
            this.tbAI.Controls.Add(this.lbHAlarmHCHO);
            this.tbAI.Controls.Add(this.lbHCHO);
            this.tbAI.Controls.Add(this.lbHAlm);
            this.tbAI.Controls.Add(this.txtAITVOC);
            this.tbAI.Controls.Add(this.lbTVOC);
            this.tbAI.Controls.Add(this.txtAIHCHO);
            this.tbAI.Controls.Add(this.picDTF);
            this.tbAI.Controls.Add(this.txtAIHumid);
            this.tbAI.Controls.Add(this.picDT);
            this.tbAI.Controls.Add(this.lbHumidity);
            this.tbAI.Controls.Add(this.txtAIDewC);
            this.tbAI.Controls.Add(this.lbDew);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(818, 447);
            this.tbAI.Text = "AI";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.rdo1);
            this.panel2.Controls.Add(this.rdo10);
            this.panel2.Controls.Add(this.btnTVOC_Up_Offset);
            this.panel2.Controls.Add(this.btnHCHO_Up_Offset);
            this.panel2.Controls.Add(this.btnTVOC_Down_Offset);
            this.panel2.Controls.Add(this.btnHCHO_Down_Offset);
            this.panel2.Controls.Add(this.txtTVOCOffset);
            this.panel2.Controls.Add(this.txtHCHOOffset);
            this.panel2.Location = new System.Drawing.Point(318, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(135, 111);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 19);
            this.label8.Text = "Degree of offset";
            // 
            // rdo1
            // 
            this.rdo1.Location = new System.Drawing.Point(60, 24);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(48, 19);
            this.rdo1.TabIndex = 211;
            this.rdo1.TabStop = false;
            this.rdo1.Text = "1";
            // 
            // rdo10
            // 
            this.rdo10.Checked = true;
            this.rdo10.Location = new System.Drawing.Point(10, 24);
            this.rdo10.Name = "rdo10";
            this.rdo10.Size = new System.Drawing.Size(44, 19);
            this.rdo10.TabIndex = 210;
            this.rdo10.Text = "10";
            // 
            // btnTVOC_Up_Offset
            // 
            this.btnTVOC_Up_Offset.Location = new System.Drawing.Point(12, 76);
            this.btnTVOC_Up_Offset.Name = "btnTVOC_Up_Offset";
            this.btnTVOC_Up_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnTVOC_Up_Offset.TabIndex = 206;
            this.btnTVOC_Up_Offset.Tag = "0";
            this.btnTVOC_Up_Offset.Text = "+";
            this.btnTVOC_Up_Offset.Click += new System.EventHandler(this.SetTVOCOffset);
            // 
            // btnHCHO_Up_Offset
            // 
            this.btnHCHO_Up_Offset.Location = new System.Drawing.Point(12, 47);
            this.btnHCHO_Up_Offset.Name = "btnHCHO_Up_Offset";
            this.btnHCHO_Up_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnHCHO_Up_Offset.TabIndex = 206;
            this.btnHCHO_Up_Offset.Tag = "0";
            this.btnHCHO_Up_Offset.Text = "+";
            this.btnHCHO_Up_Offset.Click += new System.EventHandler(this.SetHCHOOffset);
            // 
            // btnTVOC_Down_Offset
            // 
            this.btnTVOC_Down_Offset.Location = new System.Drawing.Point(33, 76);
            this.btnTVOC_Down_Offset.Name = "btnTVOC_Down_Offset";
            this.btnTVOC_Down_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnTVOC_Down_Offset.TabIndex = 207;
            this.btnTVOC_Down_Offset.Tag = "1";
            this.btnTVOC_Down_Offset.Text = "-";
            this.btnTVOC_Down_Offset.Click += new System.EventHandler(this.SetTVOCOffset);
            // 
            // btnHCHO_Down_Offset
            // 
            this.btnHCHO_Down_Offset.Location = new System.Drawing.Point(33, 47);
            this.btnHCHO_Down_Offset.Name = "btnHCHO_Down_Offset";
            this.btnHCHO_Down_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnHCHO_Down_Offset.TabIndex = 207;
            this.btnHCHO_Down_Offset.Tag = "1";
            this.btnHCHO_Down_Offset.Text = "-";
            this.btnHCHO_Down_Offset.Click += new System.EventHandler(this.SetHCHOOffset);
            // 
            // txtTVOCOffset
            // 
            this.txtTVOCOffset.Location = new System.Drawing.Point(54, 76);
            this.txtTVOCOffset.Name = "txtTVOCOffset";
            this.txtTVOCOffset.Size = new System.Drawing.Size(59, 23);
            this.txtTVOCOffset.TabIndex = 208;
            // 
            // txtHCHOOffset
            // 
            this.txtHCHOOffset.Location = new System.Drawing.Point(54, 47);
            this.txtHCHOOffset.Name = "txtHCHOOffset";
            this.txtHCHOOffset.Size = new System.Drawing.Size(59, 23);
            this.txtHCHOOffset.TabIndex = 208;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnHumidityUp);
            this.panel1.Controls.Add(this.btnHumidityDown);
            this.panel1.Controls.Add(this.txtHumidityOffset);
            this.panel1.Controls.Add(this.btnTemperatureUp);
            this.panel1.Controls.Add(this.btnTemperatureDown);
            this.panel1.Controls.Add(this.txtTemperatureOffset);
            this.panel1.Controls.Add(this.rdo01th);
            this.panel1.Controls.Add(this.rdo1th);
            this.panel1.Controls.Add(this.lbDegree);
            this.panel1.Location = new System.Drawing.Point(318, 161);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(124, 131);
            // 
            // btnHumidityUp
            // 
            this.btnHumidityUp.Location = new System.Drawing.Point(9, 56);
            this.btnHumidityUp.Name = "btnHumidityUp";
            this.btnHumidityUp.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityUp.TabIndex = 10;
            this.btnHumidityUp.Text = "+";
            this.btnHumidityUp.Click += new System.EventHandler(this.btnHumidityUp_Click);
            // 
            // btnHumidityDown
            // 
            this.btnHumidityDown.Location = new System.Drawing.Point(30, 56);
            this.btnHumidityDown.Name = "btnHumidityDown";
            this.btnHumidityDown.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityDown.TabIndex = 11;
            this.btnHumidityDown.Text = "-";
            this.btnHumidityDown.Click += new System.EventHandler(this.btnHumidityDown_Click);
            // 
            // txtHumidityOffset
            // 
            this.txtHumidityOffset.Location = new System.Drawing.Point(51, 56);
            this.txtHumidityOffset.Name = "txtHumidityOffset";
            this.txtHumidityOffset.Size = new System.Drawing.Size(59, 23);
            this.txtHumidityOffset.TabIndex = 12;
            // 
            // btnTemperatureUp
            // 
            this.btnTemperatureUp.Location = new System.Drawing.Point(9, 84);
            this.btnTemperatureUp.Name = "btnTemperatureUp";
            this.btnTemperatureUp.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureUp.TabIndex = 13;
            this.btnTemperatureUp.Text = "+";
            this.btnTemperatureUp.Click += new System.EventHandler(this.btnTemperatureUp_Click);
            // 
            // btnTemperatureDown
            // 
            this.btnTemperatureDown.Location = new System.Drawing.Point(30, 84);
            this.btnTemperatureDown.Name = "btnTemperatureDown";
            this.btnTemperatureDown.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureDown.TabIndex = 14;
            this.btnTemperatureDown.Text = "-";
            this.btnTemperatureDown.Click += new System.EventHandler(this.btnTemperatureDown_Click);
            // 
            // txtTemperatureOffset
            // 
            this.txtTemperatureOffset.Location = new System.Drawing.Point(51, 84);
            this.txtTemperatureOffset.Name = "txtTemperatureOffset";
            this.txtTemperatureOffset.Size = new System.Drawing.Size(59, 23);
            this.txtTemperatureOffset.TabIndex = 15;
            // 
            // rdo01th
            // 
            this.rdo01th.Location = new System.Drawing.Point(59, 28);
            this.rdo01th.Name = "rdo01th";
            this.rdo01th.Size = new System.Drawing.Size(48, 19);
            this.rdo01th.TabIndex = 6;
            this.rdo01th.TabStop = false;
            this.rdo01th.Text = "0.1";
            // 
            // rdo1th
            // 
            this.rdo1th.Checked = true;
            this.rdo1th.Location = new System.Drawing.Point(9, 28);
            this.rdo1th.Name = "rdo1th";
            this.rdo1th.Size = new System.Drawing.Size(44, 19);
            this.rdo1th.TabIndex = 5;
            this.rdo1th.Text = "1";
            // 
            // lbDegree
            // 
            this.lbDegree.Location = new System.Drawing.Point(7, 10);
            this.lbDegree.Name = "lbDegree";
            this.lbDegree.Size = new System.Drawing.Size(108, 19);
            this.lbDegree.Text = "Degree of offset";
            // 
            // txtAITempF
            // 
            this.txtAITempF.Location = new System.Drawing.Point(187, 274);
            this.txtAITempF.Name = "txtAITempF";
            this.txtAITempF.Size = new System.Drawing.Size(99, 23);
            this.txtAITempF.TabIndex = 312;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 274);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 19);
            this.label5.Text = "Temperature (F)";
            // 
            // lbLAlarmTempF
            // 
            this.lbLAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmTempF.Location = new System.Drawing.Point(455, 274);
            this.lbLAlarmTempF.Name = "lbLAlarmTempF";
            this.lbLAlarmTempF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearTempF
            // 
            this.btnLClearTempF.Location = new System.Drawing.Point(530, 274);
            this.btnLClearTempF.Name = "btnLClearTempF";
            this.btnLClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempF.TabIndex = 311;
            this.btnLClearTempF.Tag = "TemperatureF";
            this.btnLClearTempF.Text = "Clear Latch";
            this.btnLClearTempF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmTempF
            // 
            this.lbHAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTempF.Location = new System.Drawing.Point(631, 274);
            this.lbHAlarmTempF.Name = "lbHAlarmTempF";
            this.lbHAlarmTempF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearTempF
            // 
            this.btnHClearTempF.Location = new System.Drawing.Point(706, 274);
            this.btnHClearTempF.Name = "btnHClearTempF";
            this.btnHClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempF.TabIndex = 310;
            this.btnHClearTempF.Tag = "TemperatureF";
            this.btnHClearTempF.Text = "Clear Latch";
            this.btnHClearTempF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbLAlarmDewF
            // 
            this.lbLAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewF.Location = new System.Drawing.Point(453, 343);
            this.lbLAlarmDewF.Name = "lbLAlarmDewF";
            this.lbLAlarmDewF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearDewF
            // 
            this.btnLClearDewF.Location = new System.Drawing.Point(528, 343);
            this.btnLClearDewF.Name = "btnLClearDewF";
            this.btnLClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearDewF.TabIndex = 296;
            this.btnLClearDewF.Tag = "DewF";
            this.btnLClearDewF.Text = "Clear Latch";
            this.btnLClearDewF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmDewF
            // 
            this.lbHAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewF.Location = new System.Drawing.Point(629, 343);
            this.lbHAlarmDewF.Name = "lbHAlarmDewF";
            this.lbHAlarmDewF.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearDewF
            // 
            this.btnHClearDewF.Location = new System.Drawing.Point(704, 343);
            this.btnHClearDewF.Name = "btnHClearDewF";
            this.btnHClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearDewF.TabIndex = 295;
            this.btnHClearDewF.Tag = "DewF";
            this.btnHClearDewF.Text = "Clear Latch";
            this.btnHClearDewF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // txtAIDewF
            // 
            this.txtAIDewF.Location = new System.Drawing.Point(185, 343);
            this.txtAIDewF.Name = "txtAIDewF";
            this.txtAIDewF.Size = new System.Drawing.Size(99, 23);
            this.txtAIDewF.TabIndex = 294;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 347);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(172, 19);
            this.label4.Text = "Dew Point Temperature (F)";
            // 
            // picTF
            // 
            this.picTF.Image = ((System.Drawing.Image)(resources.GetObject("picTF.Image")));
            this.picTF.Location = new System.Drawing.Point(287, 274);
            this.picTF.Name = "picTF";
            this.picTF.Size = new System.Drawing.Size(23, 23);
            this.picTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // picT
            // 
            this.picT.Image = ((System.Drawing.Image)(resources.GetObject("picT.Image")));
            this.picT.Location = new System.Drawing.Point(287, 245);
            this.picT.Name = "picT";
            this.picT.Size = new System.Drawing.Size(23, 23);
            this.picT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAITempC
            // 
            this.txtAITempC.Location = new System.Drawing.Point(187, 245);
            this.txtAITempC.Name = "txtAITempC";
            this.txtAITempC.Size = new System.Drawing.Size(99, 23);
            this.txtAITempC.TabIndex = 227;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 245);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(123, 19);
            this.label11.Text = "Temperature (C)";
            // 
            // lbLAlarmDewC
            // 
            this.lbLAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewC.Location = new System.Drawing.Point(453, 313);
            this.lbLAlarmDewC.Name = "lbLAlarmDewC";
            this.lbLAlarmDewC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearDewC
            // 
            this.btnLClearDewC.Location = new System.Drawing.Point(528, 313);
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
            this.lbLAlarmHumid.Location = new System.Drawing.Point(458, 217);
            this.lbLAlarmHumid.Name = "lbLAlarmHumid";
            this.lbLAlarmHumid.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearHumid
            // 
            this.btnLClearHumid.Location = new System.Drawing.Point(533, 216);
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
            this.lbLAlarmTempC.Location = new System.Drawing.Point(455, 245);
            this.lbLAlarmTempC.Name = "lbLAlarmTempC";
            this.lbLAlarmTempC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnLClearTempC
            // 
            this.btnLClearTempC.Location = new System.Drawing.Point(530, 245);
            this.btnLClearTempC.Name = "btnLClearTempC";
            this.btnLClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempC.TabIndex = 181;
            this.btnLClearTempC.Tag = "TemperatureC";
            this.btnLClearTempC.Text = "Clear Latch";
            this.btnLClearTempC.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlm
            // 
            this.lbLAlm.Location = new System.Drawing.Point(453, 8);
            this.lbLAlm.Name = "lbLAlm";
            this.lbLAlm.Size = new System.Drawing.Size(76, 19);
            this.lbLAlm.Text = "Low Alarm ";
            // 
            // btnHClearTVOC
            // 
            this.btnHClearTVOC.Location = new System.Drawing.Point(707, 86);
            this.btnHClearTVOC.Name = "btnHClearTVOC";
            this.btnHClearTVOC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTVOC.TabIndex = 156;
            this.btnHClearTVOC.Tag = "TVOC";
            this.btnHClearTVOC.Text = "Clear Latch";
            this.btnHClearTVOC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // btnHClearHCHO
            // 
            this.btnHClearHCHO.Location = new System.Drawing.Point(707, 57);
            this.btnHClearHCHO.Name = "btnHClearHCHO";
            this.btnHClearHCHO.Size = new System.Drawing.Size(88, 23);
            this.btnHClearHCHO.TabIndex = 156;
            this.btnHClearHCHO.Tag = "HCHO";
            this.btnHClearHCHO.Text = "Clear Latch";
            this.btnHClearHCHO.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmDewC
            // 
            this.lbHAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewC.Location = new System.Drawing.Point(629, 313);
            this.lbHAlarmDewC.Name = "lbHAlarmDewC";
            this.lbHAlarmDewC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearDewC
            // 
            this.btnHClearDewC.Location = new System.Drawing.Point(704, 313);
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
            this.lbHAlarmHumid.Location = new System.Drawing.Point(634, 217);
            this.lbHAlarmHumid.Name = "lbHAlarmHumid";
            this.lbHAlarmHumid.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearHumid
            // 
            this.btnHClearHumid.Location = new System.Drawing.Point(709, 216);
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
            this.lbHAlarmTempC.Location = new System.Drawing.Point(631, 245);
            this.lbHAlarmTempC.Name = "lbHAlarmTempC";
            this.lbHAlarmTempC.Size = new System.Drawing.Size(69, 23);
            // 
            // lbHAlarmTVOC
            // 
            this.lbHAlarmTVOC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTVOC.Location = new System.Drawing.Point(632, 88);
            this.lbHAlarmTVOC.Name = "lbHAlarmTVOC";
            this.lbHAlarmTVOC.Size = new System.Drawing.Size(69, 23);
            // 
            // btnHClearTempC
            // 
            this.btnHClearTempC.Location = new System.Drawing.Point(706, 245);
            this.btnHClearTempC.Name = "btnHClearTempC";
            this.btnHClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempC.TabIndex = 153;
            this.btnHClearTempC.Tag = "TemperatureC";
            this.btnHClearTempC.Text = "Clear Latch";
            this.btnHClearTempC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmHCHO
            // 
            this.lbHAlarmHCHO.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmHCHO.Location = new System.Drawing.Point(632, 59);
            this.lbHAlarmHCHO.Name = "lbHAlarmHCHO";
            this.lbHAlarmHCHO.Size = new System.Drawing.Size(69, 23);
            // 
            // lbHCHO
            // 
            this.lbHCHO.Location = new System.Drawing.Point(3, 62);
            this.lbHCHO.Name = "lbHCHO";
            this.lbHCHO.Size = new System.Drawing.Size(94, 19);
            this.lbHCHO.Text = "HCHO (ppb)";
            // 
            // lbHAlm
            // 
            this.lbHAlm.Location = new System.Drawing.Point(629, 8);
            this.lbHAlm.Name = "lbHAlm";
            this.lbHAlm.Size = new System.Drawing.Size(76, 19);
            this.lbHAlm.Text = "High Alarm ";
            // 
            // txtAITVOC
            // 
            this.txtAITVOC.Location = new System.Drawing.Point(185, 86);
            this.txtAITVOC.Name = "txtAITVOC";
            this.txtAITVOC.Size = new System.Drawing.Size(99, 23);
            this.txtAITVOC.TabIndex = 119;
            // 
            // lbTVOC
            // 
            this.lbTVOC.Location = new System.Drawing.Point(3, 90);
            this.lbTVOC.Name = "lbTVOC";
            this.lbTVOC.Size = new System.Drawing.Size(94, 19);
            this.lbTVOC.Text = "TVOC (ppb)";
            // 
            // txtAIHCHO
            // 
            this.txtAIHCHO.Location = new System.Drawing.Point(185, 57);
            this.txtAIHCHO.Name = "txtAIHCHO";
            this.txtAIHCHO.Size = new System.Drawing.Size(99, 23);
            this.txtAIHCHO.TabIndex = 119;
            // 
            // picDTF
            // 
            this.picDTF.Image = ((System.Drawing.Image)(resources.GetObject("picDTF.Image")));
            this.picDTF.Location = new System.Drawing.Point(285, 343);
            this.picDTF.Name = "picDTF";
            this.picDTF.Size = new System.Drawing.Size(23, 23);
            this.picDTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAIHumid
            // 
            this.txtAIHumid.Location = new System.Drawing.Point(187, 217);
            this.txtAIHumid.Name = "txtAIHumid";
            this.txtAIHumid.Size = new System.Drawing.Size(99, 23);
            this.txtAIHumid.TabIndex = 7;
            // 
            // picDT
            // 
            this.picDT.Image = ((System.Drawing.Image)(resources.GetObject("picDT.Image")));
            this.picDT.Location = new System.Drawing.Point(285, 313);
            this.picDT.Name = "picDT";
            this.picDT.Size = new System.Drawing.Size(23, 23);
            this.picDT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbHumidity
            // 
            this.lbHumidity.Location = new System.Drawing.Point(7, 221);
            this.lbHumidity.Name = "lbHumidity";
            this.lbHumidity.Size = new System.Drawing.Size(90, 19);
            this.lbHumidity.Text = "Humidity (%)";
            // 
            // txtAIDewC
            // 
            this.txtAIDewC.Location = new System.Drawing.Point(185, 313);
            this.txtAIDewC.Name = "txtAIDewC";
            this.txtAIDewC.Size = new System.Drawing.Size(99, 23);
            this.txtAIDewC.TabIndex = 8;
            // 
            // lbDew
            // 
            this.lbDew.Location = new System.Drawing.Point(7, 317);
            this.lbDew.Name = "lbDew";
            this.lbDew.Size = new System.Drawing.Size(172, 19);
            this.lbDew.Text = "Dew Point Temperature (C)";
            // 
            // tbAlarm
            // 
            this.tbAlarm.Controls.Add(this.cboBuzzer);
            this.tbAlarm.Controls.Add(this.lbSec);
            this.tbAlarm.Controls.Add(this.txtBuzzer);
            this.tbAlarm.Controls.Add(this.lbAlmBuzzer);
            this.tbAlarm.Controls.Add(this.ckHTemF);
            this.tbAlarm.Controls.Add(this.label2);
            this.tbAlarm.Controls.Add(this.txtLLimitTempF);
            this.tbAlarm.Controls.Add(this.cboModeTempF);
            this.tbAlarm.Controls.Add(this.txtHLimitTempF);
            this.tbAlarm.Controls.Add(this.ckHDewF);
            this.tbAlarm.Controls.Add(this.label1);
            this.tbAlarm.Controls.Add(this.cboModeDewF);
            this.tbAlarm.Controls.Add(this.txtHLimitDewF);
            this.tbAlarm.Controls.Add(this.txtLLimitDewF);
            this.tbAlarm.Controls.Add(this.ckHTVOC);
            this.tbAlarm.Controls.Add(this.lbTVOCppb);
            this.tbAlarm.Controls.Add(this.cboModeTVOC);
            this.tbAlarm.Controls.Add(this.txtHLimitTVOC);
            this.tbAlarm.Controls.Add(this.ckHDewC);
            this.tbAlarm.Controls.Add(this.ckHTemC);
            this.tbAlarm.Controls.Add(this.ckHHum);
            this.tbAlarm.Controls.Add(this.ckHHCHO);
            this.tbAlarm.Controls.Add(this.label3);
            this.tbAlarm.Controls.Add(this.lbHCHOppb);
            this.tbAlarm.Controls.Add(this.label13);
            this.tbAlarm.Controls.Add(this.label14);
            this.tbAlarm.Controls.Add(this.label15);
            this.tbAlarm.Controls.Add(this.txtLLimitHumid);
            this.tbAlarm.Controls.Add(this.cboModeDewC);
            this.tbAlarm.Controls.Add(this.txtHLimitDewC);
            this.tbAlarm.Controls.Add(this.txtLLimitDewC);
            this.tbAlarm.Controls.Add(this.cboModeHCHO);
            this.tbAlarm.Controls.Add(this.txtHLimitHCHO);
            this.tbAlarm.Controls.Add(this.txtLLimitTempC);
            this.tbAlarm.Controls.Add(this.cboModeHumid);
            this.tbAlarm.Controls.Add(this.txtHLimitHumid);
            this.tbAlarm.Controls.Add(this.cboModeTempC);
            this.tbAlarm.Controls.Add(this.txtHLimitTempC);
            this.tbAlarm.Controls.Add(this.btnSetAlarm);
            this.tbAlarm.Controls.Add(this.lbLowLimit);
            this.tbAlarm.Controls.Add(this.lbAlarmMode);
            this.tbAlarm.Controls.Add(this.lbHighLimit);
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(818, 447);
            this.tbAlarm.Text = "Alarm";
            // 
            // cboBuzzer
            // 
            this.cboBuzzer.Items.Add("0~250 Sec");
            this.cboBuzzer.Items.Add("Continuously");
            this.cboBuzzer.Location = new System.Drawing.Point(193, 275);
            this.cboBuzzer.Name = "cboBuzzer";
            this.cboBuzzer.Size = new System.Drawing.Size(91, 23);
            this.cboBuzzer.TabIndex = 260;
            // 
            // lbSec
            // 
            this.lbSec.Location = new System.Drawing.Point(381, 278);
            this.lbSec.Name = "lbSec";
            this.lbSec.Size = new System.Drawing.Size(79, 19);
            this.lbSec.Text = "0 ~ 250 sec";
            // 
            // txtBuzzer
            // 
            this.txtBuzzer.Location = new System.Drawing.Point(288, 277);
            this.txtBuzzer.Name = "txtBuzzer";
            this.txtBuzzer.Size = new System.Drawing.Size(82, 23);
            this.txtBuzzer.TabIndex = 259;
            // 
            // lbAlmBuzzer
            // 
            this.lbAlmBuzzer.Location = new System.Drawing.Point(12, 275);
            this.lbAlmBuzzer.Name = "lbAlmBuzzer";
            this.lbAlmBuzzer.Size = new System.Drawing.Size(151, 19);
            this.lbAlmBuzzer.Text = " Buzzer On Alarm Time";
            // 
            // ckHTemF
            // 
            this.ckHTemF.Location = new System.Drawing.Point(528, 176);
            this.ckHTemF.Name = "ckHTemF";
            this.ckHTemF.Size = new System.Drawing.Size(25, 17);
            this.ckHTemF.TabIndex = 245;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 170);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 19);
            this.label2.Text = "Temperature (F)";
            // 
            // txtLLimitTempF
            // 
            this.txtLLimitTempF.Location = new System.Drawing.Point(288, 170);
            this.txtLLimitTempF.Name = "txtLLimitTempF";
            this.txtLLimitTempF.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitTempF.TabIndex = 244;
            // 
            // cboModeTempF
            // 
            this.cboModeTempF.Items.Add("Disable");
            this.cboModeTempF.Items.Add("Momentary");
            this.cboModeTempF.Items.Add("Latch");
            this.cboModeTempF.Location = new System.Drawing.Point(193, 170);
            this.cboModeTempF.Name = "cboModeTempF";
            this.cboModeTempF.Size = new System.Drawing.Size(91, 23);
            this.cboModeTempF.TabIndex = 243;
            // 
            // txtHLimitTempF
            // 
            this.txtHLimitTempF.Location = new System.Drawing.Point(376, 169);
            this.txtHLimitTempF.Name = "txtHLimitTempF";
            this.txtHLimitTempF.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitTempF.TabIndex = 242;
            // 
            // ckHDewF
            // 
            this.ckHDewF.Location = new System.Drawing.Point(528, 244);
            this.ckHDewF.Name = "ckHDewF";
            this.ckHDewF.Size = new System.Drawing.Size(25, 17);
            this.ckHDewF.TabIndex = 239;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 19);
            this.label1.Text = "Dew Point Temperature (F)";
            // 
            // cboModeDewF
            // 
            this.cboModeDewF.Items.Add("Disable");
            this.cboModeDewF.Items.Add("Momentary");
            this.cboModeDewF.Items.Add("Latch");
            this.cboModeDewF.Location = new System.Drawing.Point(193, 238);
            this.cboModeDewF.Name = "cboModeDewF";
            this.cboModeDewF.Size = new System.Drawing.Size(91, 23);
            this.cboModeDewF.TabIndex = 238;
            // 
            // txtHLimitDewF
            // 
            this.txtHLimitDewF.Location = new System.Drawing.Point(376, 238);
            this.txtHLimitDewF.Name = "txtHLimitDewF";
            this.txtHLimitDewF.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitDewF.TabIndex = 237;
            // 
            // txtLLimitDewF
            // 
            this.txtLLimitDewF.Location = new System.Drawing.Point(288, 238);
            this.txtLLimitDewF.Name = "txtLLimitDewF";
            this.txtLLimitDewF.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitDewF.TabIndex = 236;
            // 
            // ckHTVOC
            // 
            this.ckHTVOC.Location = new System.Drawing.Point(528, 68);
            this.ckHTVOC.Name = "ckHTVOC";
            this.ckHTVOC.Size = new System.Drawing.Size(25, 17);
            this.ckHTVOC.TabIndex = 225;
            // 
            // lbTVOCppb
            // 
            this.lbTVOCppb.Location = new System.Drawing.Point(12, 66);
            this.lbTVOCppb.Name = "lbTVOCppb";
            this.lbTVOCppb.Size = new System.Drawing.Size(94, 19);
            this.lbTVOCppb.Text = "TVOC (ppb)";
            // 
            // cboModeTVOC
            // 
            this.cboModeTVOC.Items.Add("Disable");
            this.cboModeTVOC.Items.Add("Momentary");
            this.cboModeTVOC.Items.Add("Latch");
            this.cboModeTVOC.Location = new System.Drawing.Point(193, 66);
            this.cboModeTVOC.Name = "cboModeTVOC";
            this.cboModeTVOC.Size = new System.Drawing.Size(91, 23);
            this.cboModeTVOC.TabIndex = 224;
            // 
            // txtHLimitTVOC
            // 
            this.txtHLimitTVOC.Location = new System.Drawing.Point(376, 65);
            this.txtHLimitTVOC.Name = "txtHLimitTVOC";
            this.txtHLimitTVOC.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitTVOC.TabIndex = 223;
            // 
            // ckHDewC
            // 
            this.ckHDewC.Location = new System.Drawing.Point(528, 214);
            this.ckHDewC.Name = "ckHDewC";
            this.ckHDewC.Size = new System.Drawing.Size(25, 17);
            this.ckHDewC.TabIndex = 211;
            // 
            // ckHTemC
            // 
            this.ckHTemC.Location = new System.Drawing.Point(528, 147);
            this.ckHTemC.Name = "ckHTemC";
            this.ckHTemC.Size = new System.Drawing.Size(25, 17);
            this.ckHTemC.TabIndex = 209;
            // 
            // ckHHum
            // 
            this.ckHHum.Location = new System.Drawing.Point(528, 109);
            this.ckHHum.Name = "ckHHum";
            this.ckHHum.Size = new System.Drawing.Size(25, 17);
            this.ckHHum.TabIndex = 207;
            // 
            // ckHHCHO
            // 
            this.ckHHCHO.Location = new System.Drawing.Point(528, 40);
            this.ckHHCHO.Name = "ckHHCHO";
            this.ckHHCHO.Size = new System.Drawing.Size(25, 17);
            this.ckHHCHO.TabIndex = 205;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(475, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 20);
            this.label3.Text = "Alarm Buzzer On";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHCHOppb
            // 
            this.lbHCHOppb.Location = new System.Drawing.Point(12, 38);
            this.lbHCHOppb.Name = "lbHCHOppb";
            this.lbHCHOppb.Size = new System.Drawing.Size(94, 19);
            this.lbHCHOppb.Text = "HCHO (ppb)";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 101);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 19);
            this.label13.Text = "Humidity (%)";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(10, 208);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(177, 19);
            this.label14.Text = "Dew Point Temperature (C)";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 141);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(128, 19);
            this.label15.Text = "Temperature (C)";
            // 
            // txtLLimitHumid
            // 
            this.txtLLimitHumid.Location = new System.Drawing.Point(288, 105);
            this.txtLLimitHumid.Name = "txtLLimitHumid";
            this.txtLLimitHumid.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitHumid.TabIndex = 146;
            // 
            // cboModeDewC
            // 
            this.cboModeDewC.Items.Add("Disable");
            this.cboModeDewC.Items.Add("Momentary");
            this.cboModeDewC.Items.Add("Latch");
            this.cboModeDewC.Location = new System.Drawing.Point(193, 208);
            this.cboModeDewC.Name = "cboModeDewC";
            this.cboModeDewC.Size = new System.Drawing.Size(91, 23);
            this.cboModeDewC.TabIndex = 144;
            // 
            // txtHLimitDewC
            // 
            this.txtHLimitDewC.Location = new System.Drawing.Point(376, 208);
            this.txtHLimitDewC.Name = "txtHLimitDewC";
            this.txtHLimitDewC.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitDewC.TabIndex = 143;
            // 
            // txtLLimitDewC
            // 
            this.txtLLimitDewC.Location = new System.Drawing.Point(288, 208);
            this.txtLLimitDewC.Name = "txtLLimitDewC";
            this.txtLLimitDewC.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitDewC.TabIndex = 142;
            // 
            // cboModeHCHO
            // 
            this.cboModeHCHO.Items.Add("Disable");
            this.cboModeHCHO.Items.Add("Momentary");
            this.cboModeHCHO.Items.Add("Latch");
            this.cboModeHCHO.Location = new System.Drawing.Point(193, 38);
            this.cboModeHCHO.Name = "cboModeHCHO";
            this.cboModeHCHO.Size = new System.Drawing.Size(91, 23);
            this.cboModeHCHO.TabIndex = 140;
            // 
            // txtHLimitHCHO
            // 
            this.txtHLimitHCHO.Location = new System.Drawing.Point(376, 37);
            this.txtHLimitHCHO.Name = "txtHLimitHCHO";
            this.txtHLimitHCHO.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitHCHO.TabIndex = 139;
            // 
            // txtLLimitTempC
            // 
            this.txtLLimitTempC.Location = new System.Drawing.Point(288, 141);
            this.txtLLimitTempC.Name = "txtLLimitTempC";
            this.txtLLimitTempC.Size = new System.Drawing.Size(82, 23);
            this.txtLLimitTempC.TabIndex = 138;
            // 
            // cboModeHumid
            // 
            this.cboModeHumid.Items.Add("Disable");
            this.cboModeHumid.Items.Add("Momentary");
            this.cboModeHumid.Items.Add("Latch");
            this.cboModeHumid.Location = new System.Drawing.Point(193, 104);
            this.cboModeHumid.Name = "cboModeHumid";
            this.cboModeHumid.Size = new System.Drawing.Size(91, 23);
            this.cboModeHumid.TabIndex = 136;
            // 
            // txtHLimitHumid
            // 
            this.txtHLimitHumid.Location = new System.Drawing.Point(376, 104);
            this.txtHLimitHumid.Name = "txtHLimitHumid";
            this.txtHLimitHumid.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitHumid.TabIndex = 135;
            // 
            // cboModeTempC
            // 
            this.cboModeTempC.Items.Add("Disable");
            this.cboModeTempC.Items.Add("Momentary");
            this.cboModeTempC.Items.Add("Latch");
            this.cboModeTempC.Location = new System.Drawing.Point(193, 141);
            this.cboModeTempC.Name = "cboModeTempC";
            this.cboModeTempC.Size = new System.Drawing.Size(91, 23);
            this.cboModeTempC.TabIndex = 132;
            // 
            // txtHLimitTempC
            // 
            this.txtHLimitTempC.Location = new System.Drawing.Point(376, 140);
            this.txtHLimitTempC.Name = "txtHLimitTempC";
            this.txtHLimitTempC.Size = new System.Drawing.Size(82, 23);
            this.txtHLimitTempC.TabIndex = 131;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(376, 310);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(175, 31);
            this.btnSetAlarm.TabIndex = 126;
            this.btnSetAlarm.Text = "Set Alarm Configurations";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // lbLowLimit
            // 
            this.lbLowLimit.Location = new System.Drawing.Point(290, 9);
            this.lbLowLimit.Name = "lbLowLimit";
            this.lbLowLimit.Size = new System.Drawing.Size(77, 20);
            this.lbLowLimit.Text = "Low Limit";
            this.lbLowLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(193, 9);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(83, 20);
            this.lbAlarmMode.Text = "Alarm Mode";
            this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbHighLimit
            // 
            this.lbHighLimit.Location = new System.Drawing.Point(376, 9);
            this.lbHighLimit.Name = "lbHighLimit";
            this.lbHighLimit.Size = new System.Drawing.Size(77, 20);
            this.lbHighLimit.Text = "High Limit";
            this.lbHighLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(818, 447);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbLogger
            // 
            this.tbLogger.Location = new System.Drawing.Point(4, 25);
            this.tbLogger.Name = "tbLogger";
            this.tbLogger.Size = new System.Drawing.Size(818, 447);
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
            this.tbEvent.Size = new System.Drawing.Size(818, 447);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(412, 412);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(211, 412);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(12, 412);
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
            this.lstEvent.Size = new System.Drawing.Size(812, 402);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(565, 411);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbSummary
            // 
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.label6);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label7);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(818, 447);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(101, 417);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(197, 27);
            this.btnCmdConfig.TabIndex = 147;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(405, 2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(194, 22);
            this.label6.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(4, 416);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 144;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(250, 22);
            this.label7.Text = "Configurations loaded from module";
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(405, 27);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(413, 386);
            this.lstFile.TabIndex = 143;
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 25);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(396, 386);
            this.lstIO.TabIndex = 142;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(818, 447);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(755, 322);
            this.lstAbout.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(0, 485);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 28);
            this.btnExit.TabIndex = 133;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 519);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(832, 24);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmCL204
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(832, 543);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.statusBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCL204";
            this.Text = "frmLC204";
            this.Load += new System.EventHandler(this.frmCL204_Load);
            this.Activated += new System.EventHandler(this.frmCL204_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCL204_Closing);
            this.tbDO.ResumeLayout(false);
            this.panelDO.ResumeLayout(false);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbAI.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbAlarm.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region << Event Process >>

        /// <summary>
        /// Handler for EventCenter.ProtocolChangedEvent. It is subscribed in the constructor and
        /// removed by the shutdown cleanup.
        /// </summary>
        private void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote)
            {
            }
        }

        /// <summary>
        /// Runs once, from the constructor, before Load. It builds the dip-switch control and its
        /// four labels on the Configuration page. It then sets the Ch* numbers and control
        /// visibility from ID, and attaches ConfigCtrl, WDTCtrl and logCtrl, each given gIO and
        /// OfflineFlag.
        /// </summary>
        private void ConfigID()
        {
            // 在 CIO中 模組並未被建立在UI 中,只有模組名稱
            // 在這邊 建立 Module

#region << Basic Setting about IT-8750 series   on dipSwitch 1,2 >>
            lbBase.Text = "Base = 128";
            // The dip-switch control is placed just below lbBase and aligned to the right edge of
            // the Configuration page.
            dipSW = new dipSwCtrl(gIO, OfflineFlag, lbBase.Top + lbBase.Height, 4, System.Drawing.Color.Red, true);
            tbConfiguration.Controls.Add(dipSW);
            dipSW.Left = tbConfiguration.Width - dipSW.Width;
#endregion


            // Four description labels, one per dip switch, are lined up with each switch's
            // vertical position. RunMonitor fills their text from dipArray[0..3], so only
            // lbBit[0..3] are ever created or used.
            for (int iCh = 0; iCh < 4; iCh++)
            {
                lbBit[iCh] = new Label();                             // 建立
                lbBit[iCh].Size = lbBase.Size;                          // 指定大小
                this.tbConfiguration.Controls.Add(lbBit[iCh]);      // 放入Panel
                // The x position follows lbBase, so the labels form one column under it. The y
                // position comes from dipSW.SwitchLocation, so dipSW must already exist before
                // this loop runs.
                lbBit[iCh].Location = new Point(lbBase.Left, dipSW.SwitchLocation(iCh));
            }

            #region 建立模組
            // Channel numbers depend on the module ID. CL204 carries all seven readings in fields
            // order 0..6. CL207 has no TVOC, so every later channel moves down by one. CL208 has
            // no HCHO, so TVOC takes channel 0. Every read, write and latch call below uses these
            // fields, so the mapping must stay consistent with them.
            if (ID.IndexOf("CL204") >= 0)  // CL204
            {
                // These are the same values as the field defaults, so this branch changes nothing.
                // An ID that matches none of the three checks also keeps these channels and leaves
                // every row visible.
                ChHCHO      = 0;
                ChTVOC      = 1;
                ChHumid     = 2;
                ChTempC     = 3;
                ChTempF     = 4;
                ChDewC      = 5;
                ChDewF      = 6;

            }
            else if (ID.IndexOf("CL207") >= 0)  // CL207
            {
                // ChTVOC is left at 1 here, the same number as ChHumid. The TVOC reads, alarm
                // writes and latch colors sit behind "CL207" checks elsewhere, so those paths
                // never use the shared number for TVOC.
                ChHCHO      = 0;
                ChHumid     = 1;
                ChTempC     = 2;
                ChTempF     = 3;
                ChDewC      = 4;
                ChDewF      = 5;

                // On CL207, every TVOC control on the AI and Alarm pages is hidden rather than
                // removed. The rest of the code still touches these controls, so they must
                // continue to exist.
                this.lbTVOC.Visible = false;
                this.txtAITVOC.Visible = false;
                this.btnTVOC_Down_Offset.Visible = false;
                this.btnTVOC_Up_Offset.Visible = false;
                this.txtTVOCOffset.Visible = false;
                this.lbHAlarmTVOC.Visible = false;
                this.btnHClearTVOC.Visible = false;
                this.lbTVOCppb.Visible = false;
                this.cboModeTVOC.Visible = false;
                this.txtHLimitTVOC.Visible = false;
                this.ckHTVOC.Visible = false;
            }
            else if (ID.IndexOf("CL208") >= 0)  // CL208
            {
                // ChHCHO keeps its default 0 here, the same number as ChTVOC. Every HCHO read,
                // alarm write and latch color sits behind a "CL208" check, so only TVOC uses that
                // channel through those paths.
                ChTVOC      = 0;
                ChHumid     = 1;
                ChTempC     = 2;
                ChTempF     = 3;
                ChDewC      = 4;
                ChDewF      = 5;

                // On CL208, each TVOC control is moved onto the spot of its HCHO twin before that
                // twin is hidden, so the TVOC row fills the first row's place. This needs the
                // designer positions, so it must run before any layout change to the HCHO
                // controls.
                this.lbTVOC.Location = this.lbHCHO.Location;
                this.lbHCHO.Visible = false;

                this.txtAITVOC.Location = this.txtAIHCHO.Location;
                this.txtAIHCHO.Visible = false;

                this.btnTVOC_Down_Offset.Location = this.btnHCHO_Down_Offset.Location;
                this.btnHCHO_Down_Offset.Visible = false;

                this.btnTVOC_Up_Offset.Location = this.btnHCHO_Up_Offset.Location;
                this.btnHCHO_Up_Offset.Visible = false;

                this.txtTVOCOffset.Location = this.txtHCHOOffset.Location;
                this.txtHCHOOffset.Visible = false;

                this.lbHAlarmTVOC.Location = this.lbHAlarmHCHO.Location;
                this.lbHAlarmHCHO.Visible = false;

                this.btnHClearTVOC.Location = this.btnHClearHCHO.Location;
                this.btnHClearHCHO.Visible = false;

                this.lbTVOCppb.Location = this.lbHCHOppb.Location;
                this.lbHCHOppb.Visible = false;

                this.cboModeTVOC.Location = this.cboModeHCHO.Location;
                this.cboModeHCHO.Visible = false;

                this.txtHLimitTVOC.Location = this.txtHLimitHCHO.Location;
                this.txtHLimitHCHO.Visible = false;

                this.ckHTVOC.Location = this.ckHHCHO.Location;
                this.ckHHCHO.Visible = false;
            }

            // Module type code is turned off for this form before ConfigCtrl is built. The flag is
            // passed in at construction, so it must be set before the constructor call.
            supportModuleTypeCode = false;  
            // ioConfig is used later by RunMonitor, btnSetting_Click and UIRefresh, so it must
            // exist before the first monitor pass and before any configuration button is pressed.
            this.ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
            // TabPages[0] is tbConfiguration in the designer order, so ioConfig shares that page
            // with dipSW and the four lbBit labels.
            this.tabAI.TabPages[0].Controls.Add(this.ioConfig);

            wdt = new WDTCtrl(gIO, OfflineFlag);
            // The WDT page is located by its Name rather than a fixed index, so reordering tabs in
            // the designer still attaches the WDT control to the right page. If no page is named
            // tbWDT, the index ends at TabPages.Count.
            Int32 wtdTabIndex = 0;
            foreach (TabPage tp in tabAI.TabPages)
            {
                if (tp.Name == "tbWDT") break;
                wtdTabIndex++;
            }
            // With the designer's tab order, the search stops at index 4, the fifth page. Adding a
            // page in front of tbWDT only shifts that number, and the control still lands on the
            // named page.
            this.tabAI.TabPages[wtdTabIndex].Controls.Add(wdt);
            // Top 0 puts the WDT control at the upper edge of its page. Its Left is not set here,
            // so it keeps whatever position the control gives itself.
            wdt.Top = 0;

            log = new logCtrl(gIO, OfflineFlag);
            // The logger control is added straight to tbLogger by reference, without the index
            // search used for the WDT page.
            this.tbLogger.Controls.Add(log);


            #endregion
        }

        
        /// <summary>
        /// One monitor pass. It reads the dip switches (non-Modbus only), the AI values, the DO and
        /// alarm latches, the logger and the WDT. gIO.updateFinished is false only while a pass is
        /// running, and closing code waits on it. The return value is the elapsed ticks since
        /// startLoopTime.
        /// </summary>
        public UInt32 RunMonitor()
        {
            // Records which call was running, so the catch block can name that step in the status
            // bar message.
            Int32 step = 0;
            // Captions for switches 0 to 3. dipDesc1 is shown for a switch value of 1 and dipDesc2
            // otherwise, always taken at the same index as the switch.
            string[] dipDesc1 = new string[]{  "DCON", "Software Configuration",  "AA = Base + 16", "INIT True"};
            string[] dipDesc2 = new string[]{  "Modbus RTU", "Hardware Configuration", "AA = Base", "INIT False" };
            // The same step number is reused in the two stages, so a step shown in the status bar
            // can point to either stage.
            bool checkResultFirstTime = false;
#region << Monitor UI >>
            // When runFlag is false, no module I/O happens. Only the finish flags are updated, and
            // the time since the last real pass start is returned.
            if (runFlag)
            {
                startLoopTime = gIO.GetTicks();
                gIO.updateFinished = false;
                try
                {
#region << Display Some Status >>
                    // Protocol 2 skips the dip-switch block entirely, so on that protocol the dip
                    // labels keep their last text.
                    if (gIO.useProtocol != 2)
                    {        // 只有非Modbus需要考量DCON Config

                        // UpdateDipSwitch fills dipArray and the four hardware fields by
                        // reference. checkResultFirstTime is a local that starts as false on every
                        // pass.
                        step = 0; dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref checkResultFirstTime);
                        step = 1; ioConfig.UpdateHardwareConfigUI(hardwareConfig);          // 只讀，不寫入 

                        step = 101;
                        // A switch value of 1 selects the dipDesc1 text for that switch, and any
                        // other value selects dipDesc2. For example, dipArray[2]==1 shows "AA =
                        // Base + 16".
                        if (dipArray[3] == 1) { lbBit[3].Text = dipDesc1[3]; } else { lbBit[3].Text = dipDesc2[3]; }
                        if (dipArray[2] == 1) { lbBit[2].Text = dipDesc1[2]; } else { lbBit[2].Text = dipDesc2[2]; }
                        if (dipArray[1] == 1) { lbBit[1].Text = dipDesc1[1]; } else { lbBit[1].Text = dipDesc2[1]; }
                        if (dipArray[0] == 1) { lbBit[0].Text = dipDesc1[0]; } else { lbBit[0].Text = dipDesc2[0]; }

                    }
#endregion

                    // ReadAI runs on every protocol and is given no step number of its own. An
                    // exception inside it therefore reports the step last set, which is 101 after
                    // the dip-switch block or 0 when that block was skipped.
                    ReadAI();
                    
                    // UpdateAlarmDO reads either the live DO level or the stored masks, depending
                    // on the radio choice. getDOAlarmON then repaints the latch labels. Both clear
                    // activated while they update controls, so checkbox changes made here send no
                    // writes.
                    step = 0; UpdateAlarmDO();
                    getDOAlarmON();

                    // Short pause between the alarm reads and the logger update.
                    step = 1; System.Threading.Thread.Sleep(2);

                    // The logger control refreshes its own status once per pass, after the alarm
                    // reads and the short pause.
                    log.UpdateLogStatus();
                    step = 2;

                    step = 3; wdt.UpdateWDT();
                    // In offline mode, no module I/O paces the loop, so a 20 ms sleep keeps the
                    // pass from spinning.
                    step = 4; if (gIO.isOffline) System.Threading.Thread.Sleep(20);


                }
                catch (Exception exc)
                {
                    // An exception stops the rest of the pass but still falls through, so
                    // updateFinished is set back to true below.
                    this.statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + exc.Message;
                }
                
                // Measured from the start of this pass, in the units of gIO.GetTicks.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }
#endregion
            // Set even when runFlag is false, so callers waiting for the first update are released
            // either way.
            gIO.hasFinishFirstUpdate = true;
            // When runFlag is false, startLoopTime still holds the previous pass's start, so the
            // value returned then covers the time since that pass.
            return (UInt32)(gIO.GetTicks() - startLoopTime);

        }

        /// <summary>
        /// Messages are shown only while the form is activated. getDOAlarmON and GetAlarmDIOStatus
        /// clear that flag during their reads.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource , string msg)
        {
            // exceptionSource becomes the box text and msg becomes its caption, following the
            // MessageBox.Show(text, caption) argument order.
            if (activated == true)
              MessageBox.Show(exceptionSource, msg);
        }

        public void OnConfigEvent(Int32 grade, String title, String message)
        {
            if (activated == true)
            {
                // Grade decides the reaction. 0 and 4 go to the status bar, and to the log only
                // when "Log All Commands" is checked. 1, 3, 5, 7 and 8 show a box and always log.
                // 2 shows a box and closes the form. Other grades are ignored.
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked == true)
                        {
                            // Range and Host WDT timeout messages can repeat on every pass. They
                            // are kept out of the log list even when full logging is on, but they
                            // still reach the status bar.
                            if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 || title.IndexOf("Host WDT Timeout") >= 0)
                            {

                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        // Grade 1 shows the box before logging, so the log line appears only after
                        // the user dismisses the modal box.
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked == true)
                            lstEvent.Items.Add(title + "==>" + message);

                        // The fixed Var.msg_CommunicationConfigInfo text is the box body, and the
                        // incoming message is used as the caption.
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        // runFlag is cleared before Close so that no further monitor pass starts
                        // while the form shuts down.
                        runFlag = false;
                        Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        // Grade 3 logs first and then shows Var.msg_CommunicationConfigError,
                        // again with the incoming message as the caption.
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;
                    case 5:
                        // Grades 5, 7 and 8 each show a fixed Var text with the title as caption.
                        // The incoming message reaches only the log list.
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
                    default:
                        break;
                }
            }
        }
#endregion

#region << button Function >>

        /// <summary>
        /// Write path for the module configuration. waitFlag is raised before waitReady and cleared
        /// on every path, including the exception path, so the monitor loop is never left paused.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e) 
        {
            // Raised before the remote branch as well, so the monitor stays paused while
            // iniCtrl.ToRemote runs. The remote path does not call waitReady, so it writes without
            // waiting for the monitor.
            Var.waitFlag = true;
            if (gIO.isRemote)
                iniCtrl.ToRemote();
            else if (Var.waitReady() == true)
            {
                try
                {
                    // Set Module Configuration
                    byte bAA = 0;
                    Int16 error = 0;
                    
                    // A nonzero result from the module configuration write closes the form. A zero
                    // result reloads the configuration from gIO so the pages show what the module
                    // now holds.
                    error = ioConfig.UpdateModuleConfig(ref gIO, bAA);       //Set PortConfig
                    if (error != 0)
                    {
                        // Lowered here before Close, and again after the if block when control
                        // returns to this method.
                        Var.waitFlag = false;
                        runFlag = false;
                        Close();
                    }
                    else
                    {
                        // 讀取最新的資料，並更新頁面
                        LoadConfig(gIO);
                    }
    
                }
                catch (Exception exc)
                {
                    Var.waitFlag = false;
                    // The message is raised with a fixed title, and on this path the configuration
                    // pages are not reloaded from gIO.
                    EventCenter.Raise(exc.Message, "Show type code error");
                } 
            }

            // Reached on every path, including the remote one and the case where waitReady returns
            // false, so the monitor is always released.
            Var.waitFlag = false;
        }
        /// <summary>
        ///  每個模組的項目各不相同, 可從IOModule中找尋
        /// </summary>
        private void LoadConfig(CIO io)
        {
            // Replaces the field with the given object. Every caller in this form passes gIO
            // itself, so the reference does not change in practice.
            gIO = io;

            Int32 error = 0;
            if (gIO.isRemote) error = gIO.wantSetProtocol;
            else error = gIO.useProtocol;

            // Only the low two bits of FF give the data format. For example, FF = 0x12 gives 0x12
            // & 0x3 = 2.
            useDataFormat = (Int16)(gIO.FF & 0x3);

            // Alarm settings are re-read as part of every configuration load.
            GetAlarmConfig();
        }

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each log line is passed to gIO.LogProtocol in list order. An empty list writes
                // nothing.
                for (Int32 i = 0; i < lstEvent.Items.Count; i++)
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

        private void btnExit_Click(object sender, System.EventArgs e)
        {

            // runFlag is cleared before Close so that RunMonitor does nothing during shutdown.
            runFlag = false;
            Close();
        }

#endregion

        #region << special Function for CL208 >>
        
        /// <summary>
        /// Used in the window title, formatted as four hex digits.
        /// </summary>
        private Int32 Firmware { get { return DCONDatabase.ToFirmware(gIO.module.Firmware); } }

        /// <summary>
        /// Every channel, visibility and alarm decision tests this string with IndexOf. An ID
        /// containing "CL208" anywhere in it therefore selects that layout.
        /// </summary>
        private String ID { get { return gIO.module.ID; } }
        /// <summary>
        /// Used as the size of the latch and buzzer arrays. Every Ch* index in use must be below
        /// it.
        /// </summary>
        private Int16 AICh { get { return gIO.module.aiCh; } }  // CL204-MR(6), CL207-MR(5), CL208-MR(4)，
        /// <summary>
        /// Bounds every DO loop over doBit, powerOnBit and safeBit. The same module value is the
        /// width passed to Protocol.toBinary in GetPowerOnSafeConfig.
        /// </summary>
        private Int16 DOCh { get { return gIO.module.doCh; } }  // CL204-MR(2), CL207-MR(2), CL208-MR(4)，


        /// <summary>
        /// 讀取 CHx 的值
        /// </summary>
        private void ReadAI()
        {
            // The same value and outside variables are reused for each channel. A failed read
            // shows "Error" instead of the value left over from the previous channel.
            Int16 error = -1;
            // developerID stays 0 for every read in this method.
            Int16 developerID = 0;
            float value = 0;
            Int16 outside = 0;
            
            // A single CmdDebug named "ReadAI" is shared by all channel reads in this pass.
            CmdDebug cmdDebug = new CmdDebug("ReadAI");

            // The HCHO and TVOC checks here must match the ID branches in ConfigID. Otherwise a
            // channel that was hidden there would be read here.
            if (ID.IndexOf("CL208") < 0)     // 有 HCHO
            {                               // 
                // The argument 14 is passed unchanged on every AI read in this form.
                error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChHCHO, developerID, 14, ref value, ref outside);
                // HCHO and TVOC values go into their boxes through float.ToString, with no scaling
                // and no fixed number of decimals.
                if (error == 0)
                    txtAIHCHO.Text = value.ToString();
                else
                    txtAIHCHO.Text = "Error";
            }

            if (ID.IndexOf("CL207") < 0)    // 有 TVOC
            {
                error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTVOC, developerID, 14, ref value, ref outside);
                if (error == 0)
                    txtAITVOC.Text = value.ToString();
                else
                    txtAITVOC.Text = "Error";
            }

            error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChHumid, developerID, 14, ref value, ref outside);
            if (error == 0)
            {
                // When the protocol is above 0, the value arrives scaled by 100. For example, a
                // raw 2534 is shown as 25.34. Protocol 0 values are shown as read. HCHO and TVOC
                // are never scaled.
                if(gIO.useProtocol > 0)
                    txtAIHumid.Text = Utility.Float2Str(value / (float)100.0, 3, 2);
                else
                    txtAIHumid.Text = Utility.Float2Str(value,3,2);
            }
            else
            {
                txtAIHumid.Text = "Error";
            }

            // Same scaling rule as humidity. Above protocol 0, a raw 2315 is shown as 23.15, and
            // protocol 0 shows the value as read.
            error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempC, developerID, 14, ref value, ref outside);
            if (error == 0)
            {
                if (gIO.useProtocol > 0)
                    txtAITempC.Text = Utility.Float2Str(value / (float)100.0, 3, 2);
                else
                    txtAITempC.Text = Utility.Float2Str(value, 3, 2);
            }
            else
            {
                txtAITempC.Text = "Error";

            }

            // The Celsius dew point follows the same divide-by-100 rule whenever gIO.useProtocol
            // is above 0.
            error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewC, developerID, 14, ref value, ref outside);
            if (error == 0)
            {
                if (gIO.useProtocol > 0)
                    txtAIDewC.Text = Utility.Float2Str(value / (float)100.0, 3, 2);
                else
                    txtAIDewC.Text = Utility.Float2Str(value, 3, 2);
            }
            else
            {
                txtAIDewC.Text = "Error";

            }

            // Fahrenheit comes from its own channel and is scaled the same way. It is not computed
            // from the Celsius reading.
            error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempF, developerID, 14, ref value, ref outside);
            if (error == 0)
            {
                if (gIO.useProtocol > 0)
                    txtAITempF.Text = Utility.Float2Str(value / (float)100.0, 3, 2);
                else
                    txtAITempF.Text = Utility.Float2Str(value, 3, 2);
            }
            else
            {
                txtAITempF.Text = "Error";

            }

            error = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewF, developerID, 14, ref value, ref outside);
            if (error == 0)
            {
                if (gIO.useProtocol > 0)
                    txtAIDewF.Text = Utility.Float2Str(value / (float)100.0, 3, 2);
                else
                    txtAIDewF.Text = Utility.Float2Str(value, 3, 2);
            }
            else
            {
                txtAIDewF.Text = "Error";

            }
        }

        #region Alarm Page
        /// <summary>
        /// Writes every alarm setting to the module, then re-reads them (see UpdateAlarmConfig).
        /// The waitFlag bracket pauses the monitor loop meanwhile.
        /// </summary>
        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                // Set IO module
                try
                {
                    // Any exception from a write, including a failed text conversion, stops the
                    // remaining settings and skips the read-back at the end.
                    UpdateAlarmConfig();
                }
                catch (Exception exc)
                {
                    EventCenter.Raise(exc.Message, "Exception at SetAlarm");
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Sends mode, limits, buzzer mask and buzzer time for every channel the module has. The
        /// result of each call is overwritten by the next, so a failed write is not reported here;
        /// only the GetAlarmConfig read-back at the end shows what the module really holds.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float highAlarmLimit = 0;
            float lowAlarmLimit = 0;
            Int16 retVal = 0;
            // The index follows the combo order Disable / Momentary / Latch. Index 0 never uses
            // this table because a Disable goes through DisableAI_ChAlarm instead.
            string[] modeCommand = new string[3] { "D", "M", "L" };
            Int16 error = -1;
            CmdDebug cmdDebug = new CmdDebug("");
            // Each box sits at its channel's bit in the buzzer mask. On CL207 and CL208 the missing
            // gas's box shares its number with the next channel, which is set after it and takes
            // the place; GetAlarmConfig sets them the same way.
            CheckBox[] ckBuzzer = new CheckBox[7];
            ckBuzzer[ChHCHO] = ckHHCHO; ckBuzzer[ChTVOC] = ckHTVOC; ckBuzzer[ChHumid] = ckHHum; ckBuzzer[ChTempC] = ckHTemC;
            ckBuzzer[ChTempF] = ckHTemF; ckBuzzer[ChDewC] = ckHDewC; ckBuzzer[ChDewF] = ckHDewF;


            if (ID.IndexOf("CL208") < 0) // 有 HCHO
            {                               // 
                // With no item selected, SelectedIndex is -1. That is not 0 and lies outside
                // modeCommand, so an exception ends the method and btnSetAlarm_Click reports it.
                // Index 1 sends "M" and index 2 sends "L".
                retVal = (Int16)cboModeHCHO.SelectedIndex;
                if (retVal == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChHCHO);
                }
                else
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChHCHO, modeCommand[retVal]);
                }

                highAlarmLimit = Utility.Str2Float(txtHLimitHCHO.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                // The fourth argument picks the limit: 1 is high, 0 is low. HCHO and TVOC only
                // have a high limit, so no low limit is sent for them.
                error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChHCHO, 1, highAlarmLimit);
            }

            if (ID.IndexOf("CL207") < 0) // 有 TVOC
            {

                retVal = (Int16)cboModeTVOC.SelectedIndex;
                if (retVal == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChTVOC);
                }
                else
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChTVOC, modeCommand[retVal]);
                }

                highAlarmLimit = Utility.Str2Float(txtHLimitTVOC.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTVOC, 1, highAlarmLimit);
            }

            // Humidity and the four temperature readings have both limits. For each of them, the
            // high limit is sent before the low one.
            retVal = (Int16)cboModeHumid.SelectedIndex;
            if (retVal == 0)
            {
                cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChHumid);
            }
            else
            {
                cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChHumid, modeCommand[retVal]);
            }
            highAlarmLimit = Utility.Str2Float(txtHLimitHumid.Text);
            cmdDebug = new CmdDebug("Set_High_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChHumid, 1, highAlarmLimit);
            lowAlarmLimit = Utility.Str2Float(txtLLimitHumid.Text);
            cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChHumid, 0, lowAlarmLimit);


            retVal = (Int16)cboModeTempC.SelectedIndex;
            if (retVal == 0)
            {
                cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChTempC);
            }
            else
            {
                cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChTempC, modeCommand[retVal]);
            }
            highAlarmLimit = Utility.Str2Float(txtHLimitTempC.Text);
            cmdDebug = new CmdDebug("Set_High_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempC, 1, highAlarmLimit);
            lowAlarmLimit = Utility.Str2Float(txtLLimitTempC.Text);
            cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempC, 0, lowAlarmLimit);


            // The Fahrenheit mode and limits are written as entered, separately from the Celsius
            // ones. Nothing here converts between the two units.
            retVal = (Int16)cboModeTempF.SelectedIndex;
            if (retVal == 0)
            {
                cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChTempF);
            }
            else
            {
                cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChTempF, modeCommand[retVal]);
            }
            highAlarmLimit = Utility.Str2Float(txtHLimitTempF.Text);
            cmdDebug = new CmdDebug("Set_High_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempF, 1, highAlarmLimit);
            lowAlarmLimit = Utility.Str2Float(txtLLimitTempF.Text);
            cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempF, 0, lowAlarmLimit);


            retVal = (Int16)cboModeDewC.SelectedIndex;
            if (retVal == 0)
            {
                cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChDewC);
            }
            else
            {
                cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChDewC, modeCommand[retVal]);
            }
            highAlarmLimit = Utility.Str2Float(txtHLimitDewC.Text);
            cmdDebug = new CmdDebug("Set_High_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewC, 1, highAlarmLimit);
            lowAlarmLimit = Utility.Str2Float(txtLLimitDewC.Text);
            cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewC, 0, lowAlarmLimit);



            retVal = (Int16)cboModeDewF.SelectedIndex;
            if (retVal == 0)
            {
                cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                error = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChDewF);
            }
            else
            {
                cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                error = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChDewF, modeCommand[retVal]);
            }
            highAlarmLimit = Utility.Str2Float(txtHLimitDewF.Text);
            cmdDebug = new CmdDebug("Set_High_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewF, 1, highAlarmLimit);
            lowAlarmLimit = Utility.Str2Float(txtLLimitDewF.Text);
            cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
            error = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewF, 0, lowAlarmLimit);

            //===========================================================

            ushort buzval = 0;
            // Only the first AICh checkboxes are packed. For example, with HCHO and Humid checked,
            // buzval = 0x01 + 0x04 = 5.
            for (short chIndex = 0; chIndex < AICh; chIndex++)
            {
                // Each index below AICh must hold a checkbox. Slot 6 is filled only when ChDewF is
                // 6, and a slot that no Ch* field points to stays null.
                if (ckBuzzer[chIndex].Checked)
                {
                    buzval += (ushort)(0x01 << chIndex);
                }
            }
            cmdDebug = new CmdDebug("EnableBuzzer");
            // One call sends the packed mask covering every channel at once.
            error = AIProtocol.SetDLBuzzerEnStatus(gIO, ref cmdDebug, buzval);

            cmdDebug = new CmdDebug("SetBuzzerInterval");
            // Index 0 sends the typed seconds (0 to 250). Convert.ToInt16 throws on empty or
            // non-numeric text. Any other index sends 251, which GetAlarmConfig reads back as
            // "Continuously" because it is above 250.
            if (cboBuzzer.SelectedIndex == 0)
                error = AIProtocol.SetDL30xBuzzer(gIO, ref cmdDebug, Convert.ToInt16(txtBuzzer.Text));
            else
                error = AIProtocol.SetDL30xBuzzer(gIO, ref cmdDebug, 251);

            // The read-back makes the page show what the module accepted, not what was typed.
            GetAlarmConfig();
        }

        /// <summary>
        /// Get Alarm Config
        /// </summary>
        /// <returns></returns>
        public Int16 GetAlarmConfig()
        {
            // The returned code is from the last read, the buzzer interval. A failure in an
            // earlier read is not reflected in it.
            Int16 error = 0;
            UInt32 onoff = 0;
            byte[] chEnable = new byte[7];
            float highAlarmLimit = 0;
            float lowAlarmLimit = 0;
            
            short outside = 0;

            CmdDebug cmdDebug = new CmdDebug("");
            // True when any mode read back is nonzero. It decides at the end whether panelDO is
            // enabled.
            bool anyAlarm = false;
            CheckBox[] ckBuzzer = new CheckBox[7];
            ckBuzzer[ChHCHO] = ckHHCHO; ckBuzzer[ChTVOC] = ckHTVOC; ckBuzzer[ChHumid] = ckHHum; ckBuzzer[ChTempC] = ckHTemC;
            ckBuzzer[ChTempF] = ckHTemF; ckBuzzer[ChDewC] = ckHDewC; ckBuzzer[ChDewF] = ckHDewF;


            if (ID.IndexOf("CL208") < 0) // 有 HCHO
            {                               // 
                cmdDebug = new CmdDebug("Get_HCHO_High_AlarmLimit");
                // Limits are shown through float.ToString without the divide-by-100 that ReadAI
                // applies. A failed read leaves the box text unchanged.
                error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHCHO, 1, ref highAlarmLimit);
                if (error == 0)
                {
                    txtHLimitHCHO.Text = highAlarmLimit.ToString();
                }

                cmdDebug = new CmdDebug("Get_HCHO_ChAlarmMode");
                error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChHCHO, ref outside);
                if (error == 0)
                {
                    // The mode read is used directly as the combo index, so it must be 0 to 2 to
                    // match the Disable / Momentary / Latch items.
                    cboModeHCHO.SelectedIndex = (int)outside;
                    if (outside != 0) anyAlarm = true;
                }
            }

            if (ID.IndexOf("CL207") < 0) // 有 TVOC
            {

                cmdDebug = new CmdDebug("Get_TVOC_High_AlarmLimit");
                error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTVOC, 1, ref highAlarmLimit);
                if (error == 0)
                {
                    txtHLimitTVOC.Text = highAlarmLimit.ToString();
                }

                cmdDebug = new CmdDebug("Get_TVOC_ChAlarmMode");
                error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTVOC, ref outside);
                if (error == 0)
                {
                    cboModeTVOC.SelectedIndex = outside;
                    if (outside != 0) anyAlarm = true;
                }
            }

            cmdDebug = new CmdDebug("Get_Humidity_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 1, ref highAlarmLimit);
            if (error == 0)
            {
                txtHLimitHumid.Text = highAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Humidity_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChHumid, 0, ref lowAlarmLimit);
            if (error == 0)
            {
                txtLLimitHumid.Text = lowAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Humidity_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChHumid, ref outside);
            if (error == 0)
            {
                cboModeHumid.SelectedIndex = outside;
                if (outside != 0) anyAlarm = true;
            }


            cmdDebug = new CmdDebug("Get_Temperature_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC, 1, ref highAlarmLimit);
            if (error == 0)
            {
                txtHLimitTempC.Text = highAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempC, 0, ref lowAlarmLimit);
            if (error == 0)
            {
                txtLLimitTempC.Text = lowAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempC, ref outside);
            if (error == 0)
            {
                cboModeTempC.SelectedIndex = outside;
                if (outside != 0) anyAlarm = true;
            }

            // The TempF and DewF high-limit reads reuse the previous cmdDebug label, so their
            // debug entries carry the preceding command's name.
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 1, ref highAlarmLimit);
            if (error == 0)
            {
                txtHLimitTempF.Text = highAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChTempF, 0, ref lowAlarmLimit);
            if (error == 0)
            {
                txtLLimitTempF.Text = lowAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChTempF, ref outside);
            if (error == 0)
            {
                cboModeTempF.SelectedIndex = outside;
                if (outside != 0) anyAlarm = true;
            }

            cmdDebug = new CmdDebug("Get_Dew_High_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 1, ref highAlarmLimit);
            if (error == 0)
            {
                txtHLimitDewC.Text = highAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewC, 0, ref lowAlarmLimit);
            if (error == 0)
            {
                txtLLimitDewC.Text = lowAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Temperature_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewC, ref outside);
            if (error == 0)
            {
                cboModeDewC.SelectedIndex = outside;
                if (outside != 0) anyAlarm = true;
            }


            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 1, ref highAlarmLimit);
            if (error == 0)
            {
                txtHLimitDewF.Text = highAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Dew_Low_AlarmLimit");
            error = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdDebug, ChDewF, 0, ref lowAlarmLimit);
            if (error == 0)
            {
                txtLLimitDewF.Text = lowAlarmLimit.ToString();
            }

            cmdDebug = new CmdDebug("Get_Dew_ChAlarmMode");
            error = AIProtocol.GetAI_ChAlarmMode(gIO, ref cmdDebug, ChDewF, ref outside);
            if (error == 0)
            {
                cboModeDewF.SelectedIndex = outside;
                if (outside != 0) anyAlarm = true;
            }

            //==========================================================
            chEnable = new byte[AICh];
            cmdDebug = new CmdDebug("GetBuzzerEnStatus");
            error = AIProtocol.GetDLBuzzerEnStatus(gIO, ref cmdDebug, ref onoff, chEnable);
            for (short chIndex = 0; chIndex < AICh; chIndex++)
            {
                if (chEnable[chIndex] == 1) ckBuzzer[chIndex].Checked = true;
                else ckBuzzer[chIndex].Checked = false;
            }

            // Reset before the read. If the read fails, 0 is shown in seconds mode.
            outside = 0;
            cmdDebug = new CmdDebug("GetBuzzerInterval");
            error = AIProtocol.GetDL30xBuzzer(gIO, ref cmdDebug, ref outside);
            // 251 and above means continuous, so the seconds box is hidden. 0 to 250 shows the box
            // with that value.
            if (outside > 250)
            {
                txtBuzzer.Visible = false;
                lbSec.Visible = false;
                cboBuzzer.SelectedIndex = 1;
            }
            else
            {
                txtBuzzer.Visible = true;
                lbSec.Visible = true;
                cboBuzzer.SelectedIndex = 0;
                // For example, a read of 30 selects "0~250 Sec" and shows 30 in the seconds box.
                txtBuzzer.Text = outside.ToString();
            }

            // While any channel alarm is active, the DO may be driven by alarms. The panel is
            // disabled so that manual DO writes in cKDO_CheckStateChanged are skipped.
            if (anyAlarm) panelDO.Enabled = false;
            else panelDO.Enabled = true;
            return error;
        }

        /// <summary>
        /// Reads the live DO level into cKDO while activated is off. Offline, it uses OffLineDO
        /// instead of a module call. It returns the read's error code, which is 0 offline.
        /// </summary>
        public Int16 GetAlarmDIOStatus()
        {
            Int16 error = 0;
            Int16 enable = 0;
            Int16 _DOLevel = 0;
            Int16 _outside = 0;

            CmdDebug cmdDebug = new CmdDebug("GetAlarmStatus_DIO");
            // activated is held false while cKDO.Checked is set. This keeps cKDO_CheckStateChanged
            // from sending the read value back to the module as a new DO write.
            activated = false;
            if (gIO.isOffline == true)
            {
                // Offline, the DO level comes from OffLineDO instead of the module.
                _DOLevel = (Int16)OffLineDO;
                error = 0;
            }
            else
                error = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdDebug, ref enable, ref _DOLevel, ref _outside);
            if (error == 0)
            {
                // Any nonzero level shows as checked, so the single checkbox covers the whole DO
                // level.
                if (_DOLevel > 0)
                {
                    cKDO.Checked = true;
                }
                else
                {
                    cKDO.Checked = false;
                }
            }

            // Restored even after a failed read. A failed read leaves cKDO as it was.
            activated = true;
            return error;
        }


        /// <summary>
        /// Reads every high and low latch in one call and paints each reading's labels. HCHO and
        /// TVOC only have high-latch labels. On a failed read, every label keeps its color.
        /// </summary>
        private void getDOAlarmON()
        {
            Int16 error = 0;
            Int16 channel = 0;
            UInt32 DI_level_latch = 0;
            UInt32 DO_level_latch = 0;
            // Latch arrays are sized by AICh and indexed by the Ch* fields. A channel the module
            // lacks is not read, thanks to the ID checks.
            byte[] high_alarm_latch = new byte[AICh];
            byte[] low_alarm_latch = new byte[AICh];


            CmdDebug cmdDebug = new CmdDebug("GetAIAlarmON_HiLo");
            // activated is held false during the read so status messages raised meanwhile are not
            // shown as message boxes.
            activated = false;
            // -1 asks for all channels at once.
            error = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdDebug, -1, ref DI_level_latch, ref DO_level_latch,
                high_alarm_latch, low_alarm_latch);

            if (error == 0)
            {
                // A set latch byte paints the label red, and zero paints it white.
                if(ID.IndexOf("CL208") < 0) // 有 HCHO
                {
                    if (high_alarm_latch[ChHCHO] > 0)
                    {
                        lbHAlarmHCHO.BackColor = Color.Red;
                    }
                    else
                    {
                        lbHAlarmHCHO.BackColor = Color.White;
                    }
                }
                
                if (ID.IndexOf("CL207") < 0) // 有 TVOC
                {
                    if (high_alarm_latch[ChTVOC] > 0)
                    {
                        lbHAlarmTVOC.BackColor = Color.Red;
                    }
                    else
                    {
                        lbHAlarmTVOC.BackColor = Color.White;
                    }
                }
                // Humidity and the temperature readings check both latch arrays, each at its own
                // Ch* index.
                if (high_alarm_latch[ChHumid] > 0)
                {
                    lbHAlarmHumid.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmHumid.BackColor = Color.White;
                }

                if (low_alarm_latch[ChHumid] > 0)
                {
                    lbLAlarmHumid.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmHumid.BackColor = Color.White;
                }

                if (high_alarm_latch[ChTempC] > 0)
                {
                    lbHAlarmTempC.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmTempC.BackColor = Color.White;
                }

                if (low_alarm_latch[ChTempC] > 0)
                {
                    lbLAlarmTempC.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmTempC.BackColor = Color.White;
                }


                if (high_alarm_latch[ChDewC] > 0)
                {
                    lbHAlarmDewC.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmDewC.BackColor = Color.White;
                }

                if (low_alarm_latch[ChDewC] > 0)
                {
                    lbLAlarmDewC.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmDewC.BackColor = Color.White;
                }

                if (high_alarm_latch[ChTempF] > 0)
                {
                    lbHAlarmTempF.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmTempF.BackColor = Color.White;
                }

                if (low_alarm_latch[ChTempF] > 0)
                {
                    lbLAlarmTempF.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmTempF.BackColor = Color.White;
                }


                if (high_alarm_latch[ChDewF] > 0)
                {
                    lbHAlarmDewF.BackColor = Color.Red;
                }
                else
                {
                    lbHAlarmDewF.BackColor = Color.White;
                }

                if (low_alarm_latch[ChDewF] > 0)
                {
                    lbLAlarmDewF.BackColor = Color.Red;
                }
                else
                {
                    lbLAlarmDewF.BackColor = Color.White;
                }

            }

            // Set back to true whether or not the read succeeded.
            activated = true;
        }

        #endregion
        
        #region << DO >>
        /// <summary>
        /// Copies the current DO bits into powerOnBit, then writes both the power-on and safe
        /// masks. The safe mask is sent again unchanged.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            Int32 index = 0;

            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                // Only the first DOCh entries are copied. Any higher entries of powerOnBit keep
                // their old values.
                for (index = 0; index < DOCh; index++)
                {
                    powerOnBit[index] = doBit[index];
                }
                // Both masks are written. On success, SetPowerOnSafeValue reads them back.
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Copies the current DO bits into safeBit, then writes both masks. The power-on mask is
        /// sent again unchanged.
        /// </summary>
        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            Int32 index = 0;
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                for (index = 0; index < DOCh; index++)
                {
                    safeBit[index] = doBit[index];
                }
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Shared by both Set buttons. It returns the write's error code. On a nonzero code, the
        /// caches and the bit arrays are left as they were.
        /// </summary>
        private Int16 SetPowerOnSafeValue()
        {
            Int16 error = 0;

            CmdDebug cmdDebug = new CmdDebug("SetPower_Safe_AI");

            ushort pVal=0;
            ushort sVal=0;


            // Bit i of the mask is channel i. For example, powerOnBit {1,0} gives 1 and {1,1}
            // gives 3. Entries should be 0 or 1; a larger value would spill into the next bit.
            for (int i = 0; i < DOCh; i++) pVal += (ushort)(powerOnBit[i] << i);
            for (int i = 0; i < DOCh; i++) sVal += (ushort)(safeBit[i] << i);


            error = AIProtocol.SetPower_Safe_AI(gIO, ref cmdDebug, pVal, sVal);
            // The cached values change only after a write the module accepts, and are then
            // confirmed by reading them back.
            if (error == 0)
            {
                powerONValue = pVal;
                safeValue = sVal;
                GetPowerOnSafeConfig();
            }
            return error;
        }

        /// <summary>
        /// Reads both masks, splits them into the bit arrays and, in the power-on or safe-value
        /// view, reflects a bit in cKDO. It is called from Load, UIRefresh and each monitor pass
        /// made in those views.
        /// </summary>
        private Int16 GetPowerOnSafeConfig()
        {
            Int16 error = 0;

            ushort pVal = 0;
            ushort sVal = 0;

            CmdDebug cmdDebug = new CmdDebug("GetPower_Safe_AI");
            error = AIProtocol.GetPower_Safe_AI(gIO, ref cmdDebug, ref pVal, ref sVal);
            // The cache and the bit arrays are taken from pVal and sVal even when the read fails;
            // in that case both are 0.
            powerONValue = pVal;
            safeValue = sVal;

            // Splits the masks back into one byte per DO channel, the inverse of
            // SetPowerOnSafeValue.
            Protocol.toBinary((uint)pVal, gIO.module.doCh, powerOnBit);
            Protocol.toBinary((uint)sVal, gIO.module.doCh, safeBit);

            // There is only one checkbox, so each pass of this loop overwrites it. The bit of the
            // last DO channel is what stays shown.
            for (Int16 i = 0; i < DOCh; i++)
            {
                if (rdo_PO.Checked)
                {
                    // These cKDO changes are not wrapped in an activated guard.
                    // cKDO_CheckStateChanged still sends nothing unless rdo_DO is checked, and in
                    // these two views it is not.
                    if (powerOnBit[i] == 1) cKDO.Checked = true;
                    else cKDO.Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    if (safeBit[i] == 1) cKDO.Checked = true;
                    else cKDO.Checked = false;
                }
            }

            return error;
        }

        /// <summary>
        /// Handles changes to cKDO. A write is sent only when activated is true, waitReady
        /// succeeds, panelDO is enabled and the live DO view is selected.
        /// </summary>
        private void cKDO_CheckStateChanged(object sender, EventArgs e)
        {
            // Skipped whenever activated is false, which is how programmatic changes to cKDO avoid
            // sending writes.
            if (this.activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady() == true)
                {
                    if (panelDO.Enabled)
                    {
                        // Only the "Read DO" view writes outputs. In the power-on and safe views,
                        // the checkbox only shows the stored values.
                        if (rdo_DO.Checked)
                        {
                            // Only DO index 0 follows the checkbox. doBit entries above 0 keep
                            // their earlier values.
                            Int16 _index = 0;
                            Int16 error = 0;
                            CmdDebug cmdDebug = new CmdDebug("");
                            cmdDebug = new CmdDebug("AI_DOOutput");
                            Int16 _value = 0;
                            if (cKDO.Checked) doBit[_index] = 1; else doBit[_index] = 0;
                            // When the protocol is above 0, the single channel is written by
                            // index. Otherwise the whole mask is sent with index -1. For example,
                            // doBit {1,1} gives _value 3.
                            if (gIO.useProtocol > 0) error = AIProtocol.SetAI_DOOutput(gIO, ref cmdDebug, _index, doBit[_index]);
                            else
                            {
                                // For example, doBit {1,0} gives 1 and {0,1} gives 2.
                                for (int i = 0; i < DOCh; i++) _value += (Int16)(doBit[i] << i);
                                error = AIProtocol.SetAI_DOOutput(gIO, ref cmdDebug, -1, _value);
                            }
                        }
                    }
                }
                // Lowered inside the activated check, so waitFlag is touched only when it was
                // raised above.
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Called every monitor pass. The Set buttons are usable only in the live DO view, since in
        /// the other views the checkbox shows stored values rather than the output.
        /// </summary>
        public void UpdateAlarmDO()
        {
            
            // The live view enables both Set buttons and reads the DO level, while either stored
            // view disables them and reads the masks instead.
            if (rdo_DO.Checked)
            {
                btnPowerOn.Enabled = true;
                btnSafeValue.Enabled = true;
                GetAlarmDIOStatus();
            }
            else if (rdo_PO.Checked || rdo_SA.Checked)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                GetPowerOnSafeConfig();
            }
            else
            {
                // Reached only when no DO radio is checked. It reads the live level but leaves the
                // buttons as they were.
                GetAlarmDIOStatus();
            }
        }

        #endregion
       


        #region Humidity Offset
        private void btnHumidityUp_Click(object sender, EventArgs e)
        {
            double newVal;
            // Parsed before waitFlag is raised, so text that fails to parse returns without
            // pausing the monitor. Double.TryParse follows the current culture's number format.
            if (!Double.TryParse(txtHumidityOffset.Text, out newVal)) return;

            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                // The step is 1 or 0.1 depending on the radio choice. For example, 2.50 becomes
                // 3.50 or 2.60.
                if (rdo1th.Checked) newVal = newVal + 1;
                else newVal = newVal + 0.1;


                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                // The module receives the new absolute value, which is the box value plus or minus
                // the step, not the step itself.
                error = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, newVal);
                // The box is refreshed from the module only on success, so it always shows a value
                // the module reported.
                if (error == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the humidity offset and shows it in its box. A failed read leaves the box text as
        /// it is.
        /// </summary>
        private void GetHumidityOffset()
        {
            Int16 error = 0;
            double value = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            error = AIProtocol.GetDL30xHumidityOffset(gIO, ref cmdDebug, ref value);
            if (error == 0)
            {
                // Shown with 2 decimals. The HCHO and TVOC offsets use 0 decimals.
                txtHumidityOffset.Text = Utility.Double2Str(value, 3, 2);
            }
        }

        private void btnHumidityDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                double newVal = 0;
                // Here the parse happens after waitReady, so the early return must lower waitFlag
                // itself.
                if (!Double.TryParse(txtHumidityOffset.Text, out newVal))
                {
                    Var.waitFlag = false;
                    return;
                }
                // For example, 2.50 becomes 1.50 with the 1 step or 2.40 with the 0.1 step.
                if (rdo1th.Checked) newVal = newVal - 1;
                else newVal = newVal - 0.1;
                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xHumidityOffset(gIO, ref cmdDebug, newVal);
                if (error == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        private void btnTemperatureUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                double newVal = 0;
                if (!Double.TryParse(txtTemperatureOffset.Text, out newVal))
                {
                    Var.waitFlag = false;
                    return;
                }
                // The temperature offset uses the same rdo1th and rdo01th choice as humidity, so
                // one step setting applies to both.
                if (rdo1th.Checked) newVal = newVal + 1;
                else newVal = newVal + 0.1;

                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, newVal);
                if (error == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the temperature offset into its box with 2 decimals. A failed read leaves the box
        /// as it is.
        /// </summary>
        private void GetTemperatureOffset()
        {
            Int16 error = 0;
            double value = 0;
            CmdDebug cmdDebug = new CmdDebug("GetTemperatureOffset");
            error = AIProtocol.GetDL30xTemperatureOffset(gIO, ref cmdDebug, ref value);
            if (error == 0)
            {
                txtTemperatureOffset.Text = Utility.Double2Str(value, 3, 2);
            }
        }

        private void btnTemperatureDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                double newVal = 0;
                if (!Double.TryParse(txtTemperatureOffset.Text, out newVal))
                {
                    Var.waitFlag = false;
                    return;
                }
                if (rdo1th.Checked) newVal = newVal - 1;
                else newVal = newVal - 0.1;
                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHumidityOffset");
                error = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cmdDebug, newVal);
                if (error == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }


        /// <summary>
        /// Shared by every high Clear Latch button, which is why the reading is taken from the Tag
        /// rather than from which button raised the event.
        /// </summary>
        private void Clear_High_Latch(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                // The button Tag names the reading. The first argument 1 clears the high latch. An
                // unknown tag sends nothing.
                string tag = ((System.Windows.Forms.Button)sender).Tag.ToString();
                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("");
                switch (tag)
                {
                    case "HCHO":
                        cmdDebug = new CmdDebug("Clear_HCHO_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChHCHO);
                        break;
                    case "TVOC":
                        cmdDebug = new CmdDebug("Clear_TVOC_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChTVOC);
                        break;
                    case "Humidity":
                        cmdDebug = new CmdDebug("Clear_Humidity_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChHumid);
                        break;
                    case "TemperatureC":
                        cmdDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChTempC);
                        break;
                    case "TemperatureF":
                        cmdDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        // TemperatureF uses ChTempF, so the Fahrenheit latch is cleared separately
                        // from the Celsius one.
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChTempF);
                        break;
                    case "DewC":
                        cmdDebug = new CmdDebug("Clear_Dew_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChDewC);
                        break;
                    case "DewF":
                        cmdDebug = new CmdDebug("Clear_Dew_High_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 1, ChDewF);
                        break;
                    default:
                        break;
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Shared by the low Clear Latch buttons. The designer gives them the tags Humidity,
        /// TemperatureC, TemperatureF, DewC and DewF.
        /// </summary>
        private void Clear_Low_Latch(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                // Same tag mapping as Clear_High_Latch, with 0 selecting the low latch.
                string tag = ((System.Windows.Forms.Button)sender).Tag.ToString();
                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("");
                switch (tag)
                {
                    case "HCHO":
                        cmdDebug = new CmdDebug("Clear_HCHO_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChHCHO);
                        break;
                    case "TVOC":
                        cmdDebug = new CmdDebug("Clear_ChTVOC_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChTVOC);
                        break;
                    case "Humidity":
                        cmdDebug = new CmdDebug("Clear_Humidity_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChHumid);
                        break;
                    case "TemperatureC":
                        cmdDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChTempC);
                        break;
                    case "TemperatureF":
                        cmdDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChTempF);
                        break;
                    case "DewC":
                        cmdDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChDewC);
                        break;
                    case "DewF":
                        cmdDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        error = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdDebug, 0, ChDewF);
                        break;
                    default:
                        break;
                }
            }
            Var.waitFlag = false;

        }

        #endregion
        /// <summary>
        /// Index 1 is "Continuously", where no seconds value applies.
        /// </summary>
        private void cboBuzzer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 1, including -1 for no selection, shows the seconds box, the
            // same split GetAlarmConfig uses.
            if (cboBuzzer.SelectedIndex == 1)
            {
                txtBuzzer.Visible = false;
                lbSec.Visible = false;
            }
            else
            {
                txtBuzzer.Visible = true;
                lbSec.Visible = true;
            }
        }

        /// <summary>
        /// Handles both TVOC offset buttons. The direction comes from the sender's Tag and the step
        /// size from rdo10.
        /// </summary>
        private void SetTVOCOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                double newVal = 0;
                // Parsed after waitReady, so this early return lowers waitFlag itself.
                if (!Double.TryParse(txtTVOCOffset.Text, out newVal))
                {
                    Var.waitFlag = false;
                    return;
                }
                String sign = ((System.Windows.Forms.Button)sender).Tag.ToString();
                // Tag "0" is the + button and anything else is -. The step is 10 or 1 depending on
                // the rdo10 choice. For example, 20 becomes 30 or 21.
                if (sign == "0")
                {
                    if (rdo10.Checked) newVal = newVal + 10;
                    else newVal = newVal + 1;
                }
                else
                {
                    if (rdo10.Checked) newVal = newVal - 10;
                    else newVal = newVal - 1;
                }

                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetTVOCOffset");
                // The full new value is sent, and the box is refreshed from the module only if the
                // write succeeds.
                error = AIProtocol.Set_TVOC_Offset(gIO, ref cmdDebug, newVal);
                if (error == 0)
                {
                    GetTVOCOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the TVOC offset. A failed read leaves the box as it is.
        /// </summary>
        private void GetTVOCOffset()
        {
            Int16 error = 0;
            double value = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            error = AIProtocol.Get_TVOC_Offset(gIO, ref cmdDebug, ref value);
            if (error == 0)
            {
                // The HCHO and TVOC offsets are shown as whole numbers.
                txtTVOCOffset.Text = Utility.Double2Str(value, 3, 0);
            }
        }


        /// <summary>
        /// ioConfig.GetConfig runs first so LoadConfig sees the fresh TT and FF values. Offsets,
        /// power-on/safe values, WDT and alarms are then re-read, and the summary is rebuilt from
        /// the results.
        /// </summary>
        public void UIRefresh()
        {
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
            LoadConfig(this.gIO);
            GetTemperatureOffset();
            GetHumidityOffset();
            GetHCHOOffset();
            GetTVOCOffset();

            // Runs whatever the DO radio choice is, so in the power-on or safe-value view cKDO is
            // set from the stored bits.
            GetPowerOnSafeConfig();

            // The WDT control reads its own settings.
            wdt.GetWDTConfig();
            GetAlarmConfig();

            // Built last so that the lists reflect the values just re-read.
            UpdateSummarize();
        }

        /// <summary>
        /// Fills lstIO, and lstFile in comparison mode, from the title and description lists
        /// already held in gIO. Nothing is read from the module here.
        /// </summary>
        public void UpdateSummarize()
        {
            // Position in the description lists, shared by the runtime branches. The file branch
            // resets it before use.
            Int32 index = 0;
            
            // Header lines for the two lists: the module's firmware for lstIO and
            // gIO.module.configFirmware for lstFile.
            string useHardcodeID = "VERSION = " + gIO.module.Firmware;
            string useConfigID = "VERSION = " + gIO.module.configFirmware;
            string title;
            Int32 errorCode;
            string desc;
            string cmdVal;
            // operateMode 0 lists the runtime values only. Mode 1 compares values loaded from file
            // (lstFile) with values from the module (lstIO).
            if (gIO.operateMode == 0)
            {
                lstIO.Items.Clear();
                // A protocol below 1 walks offlineTitleList. Any other protocol walks
                // modGETTitleList.
                if (gIO.useProtocol < 1)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        #region  < Get RunTime Info DCON >
                        foreach (String _title in gIO.offlineTitleList)
                        {
                            title = _title;
                            // cmdDescList is indexed in step with offlineTitleList, so both lists
                            // must have the same order and length. Empty descriptions are skipped.
                            string cmd = gIO.cmdDescList[index];
                            if (cmd.Length > 0)
                            {
                                desc = string.Format("{0} = {1}", _title, gIO.cmdDescList[index]);
                                lstIO.Items.Add(desc);
                            }
                            index++;
                        }

                        #endregion
                    }

                }
                else
                {
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        #region << Slave Information >>

                        foreach (String _title in gIO.modGETTitleList)
                        {
                            title = _title;
                            // Unlike the branch above, empty descriptions are listed here too.
                            desc = string.Format("{0} = {1}", _title, gIO.cmdDescList[index]);
                            lstIO.Items.Add(desc);
                            index++;
                        }

                        #endregion
                    }
                }
            }
            else if (gIO.operateMode == 1)
            {
                #region << Load File >>
                index = 0;
                lstFile.Items.Clear();
                // The file header is always added. The module header is added only when online.
                lstFile.Items.Add(useConfigID);
                lstIO.Items.Clear();
                if (!gIO.isOffline)
                {
                    lstIO.Items.Add(useHardcodeID);
                }

                if (gIO.useProtocol < 1)
                {
                    Int32 cmdIndex = 0;

                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        #region  < Get RunTime Info >
                        foreach (String _title in gIO.tempTitleList)
                        {
                            title = _title;
                            errorCode = -1;
                            // GetCmd reports the title's position through errorCode. -1 means not
                            // found, and that title is skipped.
                            cmdVal = gIO.GetCmd(title, ref errorCode);

                            if (errorCode != -1)
                            {
                                #region   < Get Offline Info >

                                // Titles with an empty file description are skipped in both lists.
                                if (gIO.tempDescList[cmdIndex] != "")
                                {
                                    desc = string.Format("{0} = {1}", title, gIO.tempDescList[cmdIndex]);
                                    if (gIO.isOffline)
                                    {
                                        lstFile.Items.Add(desc);
                                    }
                                    else
                                    {
                                        if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                        {
                                            // errorCode, not cmdIndex, indexes the module-side
                                            // list, so the two lists may be in different orders.
                                            string valCmd = string.Format("{0} = {1}", title, gIO.cmdDescList[errorCode]);
                                            // Entries that differ between module and file are
                                            // prefixed with ">>" in both lists so they line up as
                                            // a pair.
                                            if (valCmd != desc)
                                            {
                                                lstIO.Items.Add(">> " + valCmd);
                                                lstFile.Items.Add(">> " + desc);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(valCmd);
                                                lstFile.Items.Add(desc);
                                            }

                                        }

                                    }
                                }

                                #endregion
                            }
                            // Advances for every title, including skipped ones, so cmdIndex stays
                            // aligned with tempDescList.
                            cmdIndex++;
                        }
                        // Offline there is no module to re-read, so Refresh is disabled.
                        if (gIO.isOffline) btnRefresh.Enabled = false;
                        #endregion
                    }
                }
                else
                {
                    if (gIO.tempTitleList.Count > 0 && gIO.tempDescList.Count > 0)
                    {
                        #region << Slave Information >>

                        // The Modbus branch pairs modGETTitleList with tempDescList and
                        // cmdDescList by position, so all three must share the same order.
                        foreach (String _title in gIO.modGETTitleList)
                        {
                            title = _title;
                            // tempDescList is indexed by position in modGETTitleList, even though
                            // the guard above checked tempTitleList.
                            desc = string.Format("{0} = {1}", _title, gIO.tempDescList[index]);
                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(desc);
                            }
                            else
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    string valCmd = string.Format("{0} = {1}", _title, gIO.cmdDescList[index]);
                                    if (valCmd != desc)
                                    {
                                        lstIO.Items.Add(">> " + valCmd);
                                        lstFile.Items.Add(">> " + desc);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(valCmd);
                                        lstFile.Items.Add(desc);
                                    }


                                }
                            }
                            index++;
                        }
                        if (gIO.isOffline) btnRefresh.Enabled = false;
                        #endregion
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Writes the runtime commands to an .ini file in Document.searchResultPath when the
        /// protocol is below 1. With protocol 1 or above, it writes nothing.
        /// </summary>
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < 1)
            {
                #region << Save RunTime to IT8750 Title==>Cmd >>
                string folderName = Document.searchResultPath;
                // The file name is Utility.ToIOParameter(gIO) followed by ".ini".
                string fileName = Utility.ToIOParameter(gIO) + ".ini";
                // This local Log hides the logCtrl field named log for the rest of the method.
                Log log = new Log(folderName, fileName);
                // The file is opened for overwrite with "[SYSTEM]", and the collected lines are
                // written in one Overwrite call at the end.
                log.OpenOverwrite("[SYSTEM]");
                List<String> lstTitle = new List<String>();
                lstTitle.Add("[COMMENTS]");
                foreach (String line in OffLineIO.INIComment)
                    lstTitle.Add(line);
                
                // The count is written in hex. For example, 26 commands give "TOTAL=1A".
                lstTitle.Add("TOTAL=" + String.Format("{0:X}", gIO.offlineCmdList.Count));
                Int32 index = 0;
                // offlineTitleList must hold at least as many entries as offlineCmdList, since
                // each title is read at the same index as its command.
                foreach (String encode in gIO.offlineCmdList)
                {
                    // Each command is written under the title at the same index.
                    lstTitle.Add((gIO.offlineTitleList[index] + "=" + encode));
                    index++;
                }
                log.Overwrite(lstTitle);
                #endregion
            }
        }


        #region << UpdateMessage from Document (in UpdateEvent ) >>
        /// <summary>
        /// Replaces the status bar text with msg. Nothing is added to the log list.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

#endregion

        #region << Others >>

        /// <summary>
        /// Runs after the constructor and before the first Activated event. It places the Setting
        /// button and INI control, sizes the form, collects and translates captions, reads the
        /// offsets and stored DO masks, sets the title and builds the summary.
        /// </summary>
        private void frmCL204_Load(object sender, System.EventArgs e)
        {
	        // Placement of the Setting button and the INI control depends on ru87K and remote
	        // mode. In remote mode, the button moves from the Configuration page onto the form
	        // beside Exit.
	        if( !gIO.module.ru87K )
	        {
		        if( gIO.isRemote )
		        {
		            tbConfiguration.Controls.Remove(btnSetting);
		            base.Controls.Add(btnSetting);
		            btnSetting.Location = new System.Drawing.Point(btnExit.Left + btnExit.Width +10, btnExit.Top);
		            btnSetting.Text = "Write Configurations to I/O Module";
		            iniCtrl = new iniComment(gIO);
		            base.Controls.Add(iniCtrl);

		            iniCtrl.Location = new System.Drawing.Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
		            // The INI control is made 10 px taller than the button beside it.
		            iniCtrl.Height = btnSetting.Height + 10;
		        }
		        else
		        {
		            // 位置
		            btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
		            // Development INI
		            iniCtrl = new iniComment(gIO);
		            base.Controls.Add(iniCtrl);
		            iniCtrl.Location = new System.Drawing.Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
		            iniCtrl.btnSaveAs.Height = btnExit.Height;
		            // When local, the INI control is created and positioned but hidden.
		            iniCtrl.Visible = false;
		        }
		        // Runs for both layouts once iniCtrl exists. It is skipped for ru87K, where no
		        // iniCtrl is created.
		        iniCtrl.AdjustUI(btnSetting);
	        }
	        else
		        btnSetting.Location = new System.Drawing.Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);


	        // 調整物件大小
	        btnSetting.Height = btnExit.Height;
					
	        #region   < 調整 Form 大小 >
	        // The form is sized to fit Exit, the status bar and the tab page, with a fixed margin.
	        this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
	        // With the designer sizes, Exit at 485 with height 28 and a 24 px status bar give 572.
	        // The page at 4 with width 818 gives a width of 837.
	        this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

	        #endregion

			// Default captions are collected before any translation, so the names saved below are
			// paired with the original English text.
			GetUIText();
			// 規範語言檔格式
			if (!gIO.LangSaved)
			{
				gIO.LangSaved = true;
				// The English caption file is written only once per gIO.
				Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
			}

			// LoadUIText also reloads gIO's caption tables through Document.LoadUIText and
			// switches the top-level fonts to Tahoma.
			LoadUIText();

            LoadConfig(this.gIO);  // 由於使用需先知道語系，所以一定得在讀到語言檔後執行
	        // The four offset boxes are read before any monitor pass. Each box keeps its designer
	        // text if its read fails.
	        GetTemperatureOffset();
	        GetHumidityOffset();
            GetHCHOOffset();
            GetTVOCOffset();

	        // Reads the stored DO masks. rdo_DO starts checked, so on a fresh form this call does
	        // not change cKDO.
	        GetPowerOnSafeConfig();

	        // 顯示標題
	        if (gIO.isRemote)
		        this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
	        else if (gIO.isOffline && !gIO.isRemote)
		        this.Text = ID + " [Offline Configuration]";
	        else
		        this.Text = ID + " Firmware[" + String.Format("{0:X4}", Firmware) + "]";

	        // Sets the 1-step default each time the form loads. The first RunMonitor pass fills
	        // the page before UpdateSummarize runs.
	        rdo1th.Checked = true;
	        // runFlag is set only by the Activated handler. While it is still false, this call
	        // reads nothing and only sets the finish flags.
	        RunMonitor();
	        // Later, only UIRefresh and btnRefresh_Click rebuild the summary.
	        UpdateSummarize();

        }





        /// <summary>
        /// 讀取語言檔
        /// </summary>
        private void LoadUIText()
        {
            // Font style and size are captured per control, so the switch to Tahoma keeps them.
            FontStyle someStyle = FontStyle.Regular;
            float fontSize = 10.0F;
            Int32 index = 0;

            // Translation matches a control's current text against uiName and replaces it with
            // uiValue at the same index. The first match wins, and text with no match stays
            // unchanged.
            Document.LoadUIText(ref gIO);
            try
            {
                #region << 與語言相關物件 >>
                // Top-level controls are the tab control, Exit and the status bar, plus iniCtrl
                // and, in remote mode, btnSetting, because Load places those before GetUIText and
                // LoadUIText run.
                foreach (System.Windows.Forms.Control ctrl in base.Controls)
                {
                    someStyle = ctrl.Font.Style;
                    fontSize = ctrl.Font.Size;
                    // Every top-level control is switched to Tahoma while keeping its size and
                    // style. Nested controls are not changed here.
                    ctrl.Font = new Font("Tahoma", fontSize, someStyle);

                    #region 第一階
                    // TextBoxes, RadioButtons and ListBoxes are skipped because their text is
                    // data, not a caption. ComboBoxes fall through to the caption lookup.
                    if (ctrl is System.Windows.Forms.ComboBox)
                    { }
                    else if (ctrl is System.Windows.Forms.TextBox)
                        continue;
                    else if (ctrl is System.Windows.Forms.RadioButton)
                        continue;
                    else if (ctrl is System.Windows.Forms.Panel)
                    {

                        // Children of a top-level panel are matched with no type filter, so text
                        // boxes inside such a panel can be renamed too.
                        foreach (System.Windows.Forms.Control ctrl02 in ctrl.Controls)
                        {
                            index = 0;
                            foreach (String value in gIO.uiName)
                            {
                                if (ctrl02.Text.Trim() == value)
                                {
                                    ctrl02.Text = gIO.uiValue[index];
                                    break;
                                }
                                index++;
                            }
                        }

                    }
                    else if (ctrl is System.Windows.Forms.TabControl)
                    {   
                        #region Second step
                        // 第一階
                        System.Windows.Forms.TabControl captionLevel01 = (System.Windows.Forms.TabControl)ctrl;
                        // Each tab title is matched first, then the page's children.
                        for (Int32 i = 0; i < captionLevel01.TabPages.Count; i++)
                        {
                            index = 0;
                            foreach (String value in gIO.uiName)
                            {
                                if (captionLevel01.TabPages[i].Text.Trim() == value)
                                {
                                    captionLevel01.TabPages[i].Text = gIO.uiValue[index];
                                    break;
                                }
                                index++;
                            }
                            foreach (System.Windows.Forms.Control ctrl02 in captionLevel01.TabPages[i].Controls)
                            {   // 第二階
                                // A ComboBox takes this empty branch and none of the later ones,
                                // so neither its text nor its items are translated.
                                if (ctrl02 is System.Windows.Forms.ComboBox)
                                { }
                                else if (ctrl02 is System.Windows.Forms.TextBox)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.NumericUpDown)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.ListBox)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.Panel)
                                {   // lbUseDelay、plUseDelay
                                    // Children of a panel on a tab page, such as the DO, offset
                                    // and degree panels, are matched with no type filter, so their
                                    // radio buttons and text boxes can be renamed too.
                                    foreach (System.Windows.Forms.Control ctrl03 in ctrl02.Controls)
                                    {
                                        index = 0;
                                        foreach (String value in gIO.uiName)
                                        {
                                            if (ctrl03.Text.Trim() == value)
                                            {
                                                ctrl03.Text = gIO.uiValue[index];
                                                break;
                                            }
                                            index++;
                                        }
                                    }
                                }
                                else if (ctrl02 is System.Windows.Forms.TabControl)
                                {   // 第三階抄完成
                                    // A tab control nested in a page gets the same treatment one
                                    // level deeper. Nothing below that level is visited.
                                    System.Windows.Forms.TabControl captionLevel02 = (System.Windows.Forms.TabControl)ctrl02;
                                    for (Int32 k = 0; k < captionLevel02.TabPages.Count; k++)
                                    {
                                        index = 0;
                                        foreach (String value in gIO.uiName)
                                        {
                                            if (captionLevel02.TabPages[k].Text.Trim() == value)
                                            {
                                                captionLevel02.TabPages[k].Text = gIO.uiValue[index];
                                                break;
                                            }
                                            index++;
                                        }

                                        foreach (System.Windows.Forms.Control ctrl03 in captionLevel02.TabPages[k].Controls)
                                        {   // 第四階
                                            if (ctrl03 is System.Windows.Forms.ComboBox)
                                            { }
                                            else if (ctrl03 is System.Windows.Forms.TextBox)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.NumericUpDown)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.ListBox)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.Panel)
                                            {
                                                foreach (System.Windows.Forms.Control ctrl04 in ctrl03.Controls)
                                                {
                                                    index = 0;
                                                    foreach (String value in gIO.uiName)
                                                    {
                                                        if (ctrl04.Text.Trim() == value)
                                                        {
                                                            ctrl04.Text = gIO.uiValue[index];
                                                            break;
                                                        }
                                                        index++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                index = 0;
                                                foreach (String value in gIO.uiName)
                                                {
                                                    if (ctrl03.Text.Trim() == value)
                                                    {
                                                        ctrl03.Text = gIO.uiValue[index];
                                                        break;
                                                    }
                                                    index++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    index = 0;
                                    foreach (String value in gIO.uiName)
                                    {
                                        if (ctrl02.Text.Trim() == value)
                                        {
                                            ctrl02.Text = gIO.uiValue[index];
                                            break;
                                        }
                                        index++;
                                    }
                                }
                            }   // end for...
                        }
                        #endregion
                    }
                    else if (ctrl is System.Windows.Forms.ListBox)
                        continue;
                    else
                    {
                        // Exit and the other top-level controls that are not containers are
                        // matched here.
                        index = 0;
                        foreach (String value in gIO.uiName)
                        {
                            if (ctrl.Text.Trim() == value)
                            {
                                ctrl.Text = gIO.uiValue[index];
                                break;
                            }
                            index++;
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception exc)
            {
                // An exception stops translation at the control that raised it. Changes made
                // before it stay.
                EventCenter.Raise(exc.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// 儲存語言檔
        /// </summary>
        private void GetUIText()
        {
            // Records each caption together with its control Name in gIO through
            // Document.AddUITextToIO. Load then saves the list as the English file once per gIO.
            string captionName = string.Empty;
            string captionValue = string.Empty;
            string captionOriginValue = string.Empty;
            try
            {
                #region << Select For TextBox Enable >>
                // Collects name and caption pairs down to four nesting levels. Empty captions are
                // skipped, except tab page titles, which are always added.
                foreach (System.Windows.Forms.Control ctrl in base.Controls)
                {
                    #region 第一階
                    // A top-level ComboBox takes this empty branch and none of the later ones, so
                    // it is not recorded.
                    if (ctrl is System.Windows.Forms.ComboBox)
                    { }
                    else if (ctrl is System.Windows.Forms.TextBox)
                        continue;
                    else if (ctrl is System.Windows.Forms.Panel)
                    {
                        foreach (System.Windows.Forms.Control ctrl02 in ctrl.Controls)
                        {
                            captionName = ctrl02.Name.Trim();
                            captionValue = ctrl02.Text.Trim();
                            if (captionValue != "" && captionValue != null)
                            {
                                Document.AddUITextToIO(captionName, captionValue, gIO);
                            }
                        }

                    }
                    else if (ctrl is System.Windows.Forms.TabControl)
                    {   // TabPage01 、TabPage02
                        #region Second step
                        // 第一階
                        System.Windows.Forms.TabControl captionLevel01 = (System.Windows.Forms.TabControl)ctrl;
                        for (Int32 i = 0; i < captionLevel01.TabPages.Count; i++)
                        {
                            captionName = captionLevel01.TabPages[i].Name.Trim();
                            captionValue = captionLevel01.TabPages[i].Text.Trim();
                            Document.AddUITextToIO(captionName, captionValue, gIO);

                            foreach (System.Windows.Forms.Control ctrl02 in captionLevel01.TabPages[i].Controls)
                            {   // 第二階
                                if (ctrl02 is System.Windows.Forms.ComboBox)
                                { }
                                else if (ctrl02 is System.Windows.Forms.TextBox)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.NumericUpDown)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.ListBox)
                                { continue; }
                                else if (ctrl02 is System.Windows.Forms.Panel)
                                {
                                    // Panel children are recorded with no type filter, the same
                                    // way LoadUIText handles panels.
                                    foreach (System.Windows.Forms.Control ctrl03 in ctrl02.Controls)
                                    {
                                        captionName = ctrl03.Name.Trim();
                                        captionValue = ctrl03.Text.Trim();
                                        if (captionValue != "" && captionValue != null)
                                        {
                                            Document.AddUITextToIO(captionName, captionValue, gIO);
                                        }
                                    }
                                }
                                else if (ctrl02 is System.Windows.Forms.TabControl)
                                {
                                    #region Third step
                                    // 第二階
                                    System.Windows.Forms.TabControl captionLevel02 = (System.Windows.Forms.TabControl)ctrl02;
                                    for (Int32 j = 0; j < captionLevel02.TabPages.Count; j++)
                                    {
                                        captionName = captionLevel02.TabPages[j].Name.Trim();
                                        captionValue = captionLevel02.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(captionName, captionValue, gIO);

                                        foreach (System.Windows.Forms.Control ctrl03 in captionLevel02.TabPages[j].Controls)
                                        {   // 第三階
                                            if (ctrl03 is System.Windows.Forms.ComboBox)
                                            { }
                                            else if (ctrl03 is System.Windows.Forms.TextBox)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.NumericUpDown)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.ListBox)
                                            { continue; }
                                            else if (ctrl03 is System.Windows.Forms.Panel)
                                            {
                                                foreach (System.Windows.Forms.Control ctrl04 in ctrl03.Controls)
                                                {
                                                    captionName = ctrl04.Name.Trim();
                                                    captionValue = ctrl04.Text.Trim();
                                                    if (captionValue != "" && captionValue != null)
                                                    {
                                                        Document.AddUITextToIO(captionName, captionValue, gIO);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                captionName = ctrl03.Name.Trim();
                                                captionValue = ctrl03.Text.Trim();
                                                if (captionValue != "" && captionValue != null)
                                                {
                                                    Document.AddUITextToIO(captionName, captionValue, gIO);
                                                }
                                            }
                                        }   // end for...
                                    }
                                    #endregion
                                }
                                else
                                {
                                    captionName = ctrl02.Name.Trim();
                                    captionValue = ctrl02.Text.Trim();
                                    if (captionValue != "" && captionValue != null)
                                    {
                                        Document.AddUITextToIO(captionName, captionValue, gIO);
                                    }
                                }
                            }   // end for...
                        }
                        #endregion
                    }
                    else if (ctrl is System.Windows.Forms.ListBox)
                        continue;
                    else
                    {
                        captionName = ctrl.Name.Trim();
                        captionValue = ctrl.Text.Trim();
                        if (captionValue != "" && captionValue != null)
                        {
                            Document.AddUITextToIO(captionName, captionValue, gIO);
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception exc)
            {
                // An exception stops collection at that control. Pairs already added stay in gIO.
                EventCenter.Raise(exc.Message, "Exception at SaveUILanguage");
            }
        }


       
        #endregion

      
        
        /// <summary>
        /// Only the first activation starts the monitor, so returning to the window does not reset
        /// runFlag.
        /// </summary>
        private void frmCL204_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                runFlag = true;
                frmActivated = true;
                // activated is turned on together with runFlag, so messages and DO writes start at
                // the same moment as monitoring.
                activated = true;
            }
        }
        /// <summary>
        /// This is static, so the count is shared by every instance of this form.
        /// </summary>
        private static int waitTicks = 0;
        /// <summary>
        /// Once the current pass has finished, this stops monitoring, optionally saves the command
        /// pools, unsubscribes the event and disables itself, so the cleanup runs once.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            waitTicks++;
            // Cleanup waits until the monitor reports that no pass is running. Until then, the
            // timer keeps ticking.
            if (gIO.updateFinished == true)
            {
                gIO.quit = true;
                runFlag = false;

                // Command pools are saved only when Utility.Debug is on. The protocol decides
                // whether the Modbus pool or the DCON pool is saved.
                if (Utility.Debug == true)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (gIO.hasModbusTable == false)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                // Disabling the timer last ends the retries after one complete cleanup.
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// runFlag is cleared and 100 ms allowed for a running pass to finish. Cleanup here runs
        /// only if the pass has finished by then; otherwise canShutdown stays false.
        /// </summary>
        private void frmCL204_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            runFlag = false;
            // Cleared so that code waiting on the first update waits again until a later pass sets
            // it.
            gIO.hasFinishFirstUpdate = false;
            System.Threading.Thread.Sleep(100);
            waitTicks++;
            // Runs the same cleanup as timer1_Tick when no pass is running. Otherwise the timer is
            // started instead. e.Cancel is never set here, so the close goes ahead either way.
            if (gIO.updateFinished == true)
            {
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug == true)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (gIO.hasModbusTable == false)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                // Unsubscribed so that the event source no longer holds this form after it closes.
                EventCenter.ProtocolChangedEvent -=OnProtocolChanged;
            }
            else timer1.Enabled = true;
        }

        /// <summary>
        /// Reads the HCHO offset and shows it as a whole number. A failed read leaves the box as it
        /// is.
        /// </summary>
        private void GetHCHOOffset()
        {
            Int16 error = 0;
            double value = 0;
            CmdDebug cmdDebug = new CmdDebug("");
            error = AIProtocol.Get_HCHO_Offset(gIO, ref cmdDebug, ref value);
            if (error == 0)
            {
                txtHCHOOffset.Text = Utility.Double2Str(value, 3, 0);
            }
        }

        /// <summary>
        /// Same scheme as SetTVOCOffset: Tag "0" is +, and the step is 10 or 1. The value is
        /// re-read from the module only on success.
        /// </summary>
        private void SetHCHOOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                double newVal = 0;
                if (!Double.TryParse(txtHCHOOffset.Text, out newVal))
                {
                    Var.waitFlag = false;
                    return;
                }
                // Tag.ToString needs a Tag on the sender. Both HCHO offset buttons have one from
                // the designer.
                String sign = ((System.Windows.Forms.Button)sender).Tag.ToString();
                if (sign == "0")
                {
                    if (rdo10.Checked) newVal = newVal + 10;
                    else newVal = newVal + 1;
                }
                else
                {
                    if (rdo10.Checked) newVal = newVal - 10;
                    else newVal = newVal - 1;
                }

                Int16 error = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHCHOOffset");
                // The full new value is sent, not the step.
                error = AIProtocol.Set_HCHO_Offset(gIO, ref cmdDebug, newVal);
                if (error == 0)
                {
                    GetHCHOOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Lists each logged command as four lines: name, cmd, rec and err. The table used depends
        /// on the protocol. The log list is cleared first.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            this.lstEvent.Items.Clear();
            if (gIO.useProtocol < 1)
            {
                // ShowDCONTable supplies the entries when the protocol is below 1, and
                // ShowModbusTable supplies them otherwise. An empty table leaves the list empty.
                List<DCONReg> dcon = gIO.ShowDCONTable();
                if (dcon.Count > 0)
                {
                    foreach (DCONReg reg in dcon)
                    {

                        this.lstEvent.Items.Add(reg.cmdName);
                        this.lstEvent.Items.Add("cmd = " + reg.cmd);
                        this.lstEvent.Items.Add("rec = " + reg.rec);
                        this.lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }

            }
            else
            {
                List<ModbusReg> mod = gIO.ShowModbusTable();
                if (mod.Count > 0)
                {
                    foreach (ModbusReg reg in mod)
                    {

                        this.lstEvent.Items.Add(reg.cmdName);
                        this.lstEvent.Items.Add("cmd = " + reg.cmd);
                        this.lstEvent.Items.Add("rec = " + reg.rec);
                        this.lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the lists from values already in gIO. It does not re-read the module.
            UpdateSummarize();
        }

        private void rdo_PO_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdo_DO_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdo_SA_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // Saving is left entirely to gIO.SaveIOSummary.
            gIO.SaveIOSummary();
        }



        #endregion


    }
}
