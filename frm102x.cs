/*
 * A Windows Forms window that sets up and monitors a multi-channel input module through the shared
 * CIO object gIO, chosen as online or offline when the form is built. The constructor runs
 * ConfigID. ConfigID places a DIP-switch view with labels, remaps channel indices from substrings
 * of ID, and hides the controls for sensors that the matched model lacks. It then adds the
 * protocol-specific setup, watchdog and logger controls. RunMonitor performs one pass per call: it
 * reads the DIP switches, reads inputs, refreshes the digital outputs, the log and the watchdog,
 * and signals progress through gIO.updateFinished. The DO checkboxes are read by GetAlarmDIOStatus
 * and written by WriteDOBit, and the shared activated flag keeps the two from feeding into each
 * other.
 */
using System;
using System.Net.Sockets;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace LANNOTRA
{
    public partial class frm102x : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared device object handed to every child control. Its isOffline value is set from the
        /// constructor argument before any child control is created.
        /// </summary>
        public CIO gIO;
        /// <summary>
        /// Assigned only when gIO.useProtocol is not 2. RunMonitor reaches it only under that same
        /// condition, so it is never used while still null.
        /// </summary>
        ConfigCtrl ioConfig;
        WDTCtrl wdt;
        logCtrl log;
        /// <summary>
        /// Assigned only when useProtocol is 2 and the module ID contains "WF". Otherwise it stays
        /// null.
        /// </summary>
        wifiConfig wifiCtrl;
        /// <summary>
        /// Assigned only when useProtocol is 2, the module ID contains "BLE" and does not contain
        /// "WF".
        /// </summary>
        bleCtrl ble;
        iniComment iniCtrl;
        dipSwCtrl dipSW;

        private System.Windows.Forms.ComboBox cboBuzzerMode;
        private System.Windows.Forms.Label lbTimeSec;
        private System.Windows.Forms.TextBox txtBuzzerTime;
        private System.Windows.Forms.Label label4;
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
        private System.Windows.Forms.CheckBox ckHCO;
        private System.Windows.Forms.Label lbCOppm;
        private System.Windows.Forms.ComboBox cboModeCO;
        private System.Windows.Forms.TextBox txtHLimitCO;
        private System.Windows.Forms.CheckBox ckHDewC;
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbAI;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbLAlarmHumid;
        private System.Windows.Forms.Label label8;

        private System.Windows.Forms.Button btnLClearHumid;
        private System.Windows.Forms.TextBox txtAIDewF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbHAlarmHumid;
        private System.Windows.Forms.TextBox txtAITempF;
        private System.Windows.Forms.Button btnHClearHumid;
        private System.Windows.Forms.Label lbLAlarmDewC;
        private System.Windows.Forms.Button btnLClearDewC;
        private System.Windows.Forms.Label lbLAlarmDewF;
        private System.Windows.Forms.Button btnLClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewF;
        private System.Windows.Forms.Button btnHClearDewF;
        private System.Windows.Forms.Label lbHAlarmDewC;
        private System.Windows.Forms.Label lbLAlarmTempF;
        private System.Windows.Forms.Button btnHClearDewC;
        private System.Windows.Forms.Button btnLClearTempF;
        private System.Windows.Forms.Label lbHAlarmTempF;
        private System.Windows.Forms.Button btnHClearTempF;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdo01th;
        private System.Windows.Forms.RadioButton rdo1th;
        private System.Windows.Forms.Button btnHumidityUp;
        private System.Windows.Forms.Button btnHumidityDown;
        private System.Windows.Forms.TextBox txtHumidityOffset;
        private System.Windows.Forms.Button btnTemperatureUp;
        private System.Windows.Forms.Button btnTemperatureDown;
        private System.Windows.Forms.TextBox txtTemperatureOffset;
        private System.Windows.Forms.Label lbHumidity;
        private System.Windows.Forms.PictureBox picDT;
        private System.Windows.Forms.Label lbLAlarmTempC;
        private System.Windows.Forms.PictureBox picDTF;
        private System.Windows.Forms.Button btnLClearTempC;
        private System.Windows.Forms.PictureBox picT;
        private System.Windows.Forms.Label lbDew;
        private System.Windows.Forms.TextBox txtAIDewC;
        private System.Windows.Forms.PictureBox picTF;
        private System.Windows.Forms.TextBox txtAIHumid;
        private System.Windows.Forms.Label lbHAlarmTempC;
        private System.Windows.Forms.TextBox txtAITempC;
        private System.Windows.Forms.Button btnHClearTempC;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbHAlm;
        private System.Windows.Forms.Label lbLAlm;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lbDegree;
        private System.Windows.Forms.Button btnPM_Up_Offset;
        private System.Windows.Forms.Button btnPM_Down_Offset;
        private System.Windows.Forms.TextBox txtPMOffset;
        private System.Windows.Forms.Button btnCO_Up_Offset;
        private System.Windows.Forms.Button btnCO2_Up_Offset;
        private System.Windows.Forms.Button btnCO_Down_Offset;
        private System.Windows.Forms.Button btnCO2_Down_Offset;
        private System.Windows.Forms.TextBox txtCOOffset;
        private System.Windows.Forms.TextBox txtCO2Offset;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdo10;

        private System.Windows.Forms.Button btnHClearCO;
        private System.Windows.Forms.Button btnHClearCO2;
        private System.Windows.Forms.Label lbCO;
        private System.Windows.Forms.TextBox txtAICO;
        private System.Windows.Forms.Label lbCO2;
        private System.Windows.Forms.TextBox txtAICO2;
        private System.Windows.Forms.PictureBox picPM;
        private System.Windows.Forms.Label lbHAlarmCO;
        private System.Windows.Forms.Label lbPM25;
        private System.Windows.Forms.TextBox txtAIPM25;
        private System.Windows.Forms.Label lbHAlarmCO2;
        private System.Windows.Forms.Button btnHClearPM;
        private System.Windows.Forms.Label lbHAlarmPM25;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.CheckBox ckHTemC;
        private System.Windows.Forms.CheckBox ckHHum;
        private System.Windows.Forms.CheckBox ckHCO2;
        private System.Windows.Forms.CheckBox ckHPM25;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pic25;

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

        private System.Windows.Forms.ComboBox cboModePM25;
        private System.Windows.Forms.TextBox txtHLimitPM25;

        private System.Windows.Forms.Button btnSetAlarm;
        private System.Windows.Forms.Label lbLowLimit;
        private System.Windows.Forms.Label lbAlarmMode;
        private System.Windows.Forms.Label lbHighLimit;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.Panel panelDO;
        private System.Windows.Forms.CheckBox cKDO0;
        private System.Windows.Forms.Label lbDO;
        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;

        private System.Windows.Forms.TabPage tbWDT;

        private System.Windows.Forms.TabPage tbLogger;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.Button btnShowCmd;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;

        private System.Windows.Forms.ComboBox cboBuzzer;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lbAlmBuzzer;
        private System.Windows.Forms.TextBox txtBuzzer;
        private System.Windows.Forms.CheckBox ckBaseLine;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Label lbSec;

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbPM10;
        private System.Windows.Forms.TextBox txtAIPM10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbPM1;
        private System.Windows.Forms.TextBox txtAIPM1;

        private System.Windows.Forms.Label lbPMCnt5;
        private System.Windows.Forms.TextBox txtpCnt5;
        private System.Windows.Forms.Label lbPMCnt4;
        private System.Windows.Forms.TextBox txtpCnt4;
        private System.Windows.Forms.Label lbPMCnt3;
        private System.Windows.Forms.TextBox txtpCnt3;
        private System.Windows.Forms.Label lbPMCnt2;
        private System.Windows.Forms.TextBox txtpCnt2;
        private System.Windows.Forms.Label lbPMCnt1;
        private System.Windows.Forms.TextBox txtpCnt1;
        private System.Windows.Forms.Label lbPMCnt0;
        private System.Windows.Forms.TextBox txtpCnt0;
        private System.Windows.Forms.Button btnPM10_Up_Offset;
        private System.Windows.Forms.Button btnPM10_Down_Offset;
        private System.Windows.Forms.TextBox txtPM10Offset;
        private System.Windows.Forms.Button btnPM1_Up_Offset;
        private System.Windows.Forms.Button btnPM1_Down_Offset;
        private System.Windows.Forms.TextBox txtPM1Offset;
        private System.Windows.Forms.CheckBox cKDO3;
        private System.Windows.Forms.CheckBox cKDO2;
        private System.Windows.Forms.CheckBox cKDO1;
        private System.Windows.Forms.Button btnHClearCnt5;
        private System.Windows.Forms.Label lbHAlarmCnt5;
        private System.Windows.Forms.Button btnHClearCnt4;
        private System.Windows.Forms.Label lbHAlarmCnt4;
        private System.Windows.Forms.Button btnHClearCnt3;
        private System.Windows.Forms.Label lbHAlarmCnt3;
        private System.Windows.Forms.Button btnHClearCnt2;
        private System.Windows.Forms.Label lbHAlarmCnt2;
        private System.Windows.Forms.Button btnHClearCnt1;
        private System.Windows.Forms.Label lbHAlarmCnt1;
        private System.Windows.Forms.Button btnHClearCnt0;
        private System.Windows.Forms.Label lbHAlarmCnt0;
        private System.Windows.Forms.Button btnHClearPM10;
        private System.Windows.Forms.Label lbHAlarmPM10;
        private System.Windows.Forms.Button btnHClearPM1;
        private System.Windows.Forms.Label lbHAlarmPM1;
        private System.Windows.Forms.CheckBox ckHPMCnt5;
        private System.Windows.Forms.ComboBox cboModePMCnt5;
        private System.Windows.Forms.TextBox txtHLimitPMCnt5;
        private System.Windows.Forms.CheckBox ckHPMCnt4;
        private System.Windows.Forms.ComboBox cboModePMCnt4;
        private System.Windows.Forms.TextBox txtHLimitPMCnt4;
        private System.Windows.Forms.CheckBox ckHPMCnt3;
        private System.Windows.Forms.ComboBox cboModePMCnt3;
        private System.Windows.Forms.TextBox txtHLimitPMCnt3;
        private System.Windows.Forms.CheckBox ckHPMCnt2;
        private System.Windows.Forms.ComboBox cboModePMCnt2;
        private System.Windows.Forms.TextBox txtHLimitPMCnt2;
        private System.Windows.Forms.CheckBox ckHPMCnt1;
        private System.Windows.Forms.ComboBox cboModePMCnt1;
        private System.Windows.Forms.TextBox txtHLimitPMCnt1;
        private System.Windows.Forms.CheckBox ckHPMCnt0;
        private System.Windows.Forms.ComboBox cboModePMCnt0;
        private System.Windows.Forms.TextBox txtHLimitPMCnt0;
        private System.Windows.Forms.CheckBox ckHPM10;
        private System.Windows.Forms.PictureBox pic10;
        private System.Windows.Forms.Label lbPM10Alarm;
        private System.Windows.Forms.ComboBox cboModePM10;
        private System.Windows.Forms.TextBox txtHLimitPM10;
        private System.Windows.Forms.CheckBox ckHPM1;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.Label lbPM1Alarm;
        private System.Windows.Forms.ComboBox cboModePM1;
        private System.Windows.Forms.TextBox txtHLimitPM1;
        private System.Windows.Forms.Label lbPMAlarmCnt5;
        private System.Windows.Forms.Label lbPMAlarmCnt4;
        private System.Windows.Forms.Label lbPMAlarmCnt3;
        private System.Windows.Forms.Label lbPMAlarmCnt2;
        private System.Windows.Forms.Label lbPMAlarmCnt1;
        private System.Windows.Forms.Label lbPMAlarmCnt0;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Label lbBase;
        private Button button1;
        private Button btnCmdConfig;

        public bool updateFinished = true;//for close form when thread is unfinished.
        /// <summary>
        /// Set from gIO.GetTicks() at the start of each running pass. When runFlag is false it
        /// keeps its last value (0 before any running pass), so RunMonitor then returns the time
        /// since that older start.
        /// </summary>
        private double startLoopTime = 0;
        public bool canShutdown = false;

        /// <summary>
        /// The defaults match the layout that ConfigID assigns for "DL1023", where both gas
        /// channels come first. An ID that matches no model branch keeps these values.
        /// </summary>
        short ChCO = 0;
        short ChCO2 = 1;
        short ChPM25 = 2;
        short ChHumid = 3;
        short ChTempC = 4;
        short ChTempF = 5;
        short ChDewC = 6;
        short ChDewF = 7;

        short ChPM1 = 8;
        short ChPM10 = 9;
        short ChPCnt0 = 10;
        short ChPCnt1 = 11;
        short ChPCnt2 = 12;
        short ChPCnt3 = 13;
        short ChPCnt4 = 14;
        short ChPCnt5 = 15;
        /// <summary>
        /// By default this shares index 2 with ChPM25. Only the "DL1038" branch gives it a separate
        /// index.
        /// </summary>
        short ChTVOC = 2;
        bool timerActivated = false;
        byte useTT = 0;
        byte useFF = 0;
        bool hasWDT = false;
        bool multiTypeCode = false;
        short useDataFormat = 0;//0:16Bit 1:2's complement

        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private bool frmActivated = false;
        private bool activated = false;
        bool runFlag = false;
        bool OfflineFlag = false;
        bool supportParity = true;
        bool supportDelay = true;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = true;
        bool editable = false;
        /// <summary>
        /// Holds the packed output word while offline. WriteDOBit stores into it and
        /// GetAlarmDIOStatus reads it back, so the checkboxes keep their state without a device.
        /// </summary>
        uint OffLineDO = 0;
        /// <summary>
        /// One 0/1 entry per digital output. GetAlarmDIOStatus fills it from the device word and
        /// WriteDOBit edits one entry before repacking. With four entries and four DO checkboxes,
        /// DOCh must not exceed 4.
        /// </summary>
        byte[] doBit = new byte[4];
        ushort powerONValue = 0;
        ushort safeValue = 0;
        public byte[] powerOnBit = new byte[4];
        public byte[] safeBit = new byte[4];

        /// <summary>
        /// Only entries 0 to 3 are created, in ConfigID, and only those are written by RunMonitor.
        /// The remaining slots stay null.
        /// </summary>
        System.Windows.Forms.Label[] lbBit = new System.Windows.Forms.Label[10];
        bool hasDipSW = true;
        /// <summary>
        /// Filled by dipSW.UpdateDipSwitch on each pass. RunMonitor reads entries 0 to 3 and treats
        /// a value of 1 as the "on" position.
        /// </summary>
        byte[] dipArray = new byte[16];
        /// <summary>
        /// Written through ref parameters by UpdateDipSwitch on every pass. Of this group, only
        /// hardwareConfig is passed on, to ioConfig.
        /// </summary>
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;
        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        bool useDegreeF = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the form and then configures it. InitializeComponent must run first because
        /// ConfigID positions the new controls relative to designer controls such as lbBase and
        /// tbConfiguration. Any exception from ConfigID is reported through EventCenter.Raise and
        /// is not rethrown, so the form can still open with only part of its setup done.
        /// </summary>
        public frm102x(CIO io, bool ifOffline)
        {
            InitializeComponent();
            System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName exeAssemblyName = exeAssembly.GetName();
            assemName = exeAssemblyName.Name;
            // The assembly name and version are kept in public fields so other code can read them.
            assemVer = exeAssemblyName.Version.ToString();
            canShutdown = false;
            gIO = io;
            gIO.isOffline = ifOffline;
            // The handler body is empty, so a protocol change event has no effect on this form.
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);

            try
            {
                // Must be set before ConfigID, because ConfigID passes it to every child control
                // it creates.
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (System.Exception e)
            {
                EventCenter.Raise(e.Message, "Init UI failed ");
            }
        }
        private void OnProtocolChanged(int protocol)
        {
        }

        /// <summary>
        /// Builds the parts of the UI that depend on the model and protocol. It adds a four-switch
        /// DIP view on the right edge of the configuration tab and one label beside each switch
        /// row. It then remaps the channel indices by checking the ID substrings in order, where
        /// the first match wins, and hides the controls of sensors the model lacks. Finally it adds
        /// the protocol-specific setup control, the watchdog control on the page named "tbWDT", and
        /// the logger control.
        /// </summary>
        private void ConfigID()
        {
            lbBase.Text = "Base = 128";
            // The switch view starts just below lbBase (its Top plus its Height) and has 4
            // switches.
            dipSW = new dipSwCtrl(gIO, OfflineFlag, lbBase.Top + lbBase.Height, 4, System.Drawing.Color.Red, hasDipSW);
            tbConfiguration.Controls.Add(dipSW);
            // Aligns the switch view flush with the right edge of the tab page.
            dipSW.Left = tbConfiguration.Width - dipSW.Width;
            for (int i = 0; i < 4; i++)
            {
                lbBit[i] = new Label();
                lbBit[i].Size = lbBase.Size;
                tbConfiguration.Controls.Add(lbBit[i]);
                // Each label shares lbBase's column and takes the vertical position of switch i,
                // so label i sits beside switch i. RunMonitor fills in the label text later.
                lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
            }
            // IndexOf matches anywhere in ID, and the branches are tested in order. An ID that
            // contains none of the model strings keeps the default indices and shows every
            // control.
            if (ID.IndexOf("DL1020") >= 0)
            {
                // No CO or CO2 channel here, so PM2.5 moves to 0 and every later channel shifts
                // down by two, for example PM10 goes from 9 to 7. ChCO and ChCO2 keep 0 and 1, the
                // same indices now used by ChPM25 and ChHumid, while their controls are hidden.
                ChPM25 = 0;
                ChHumid = 1;
                ChTempC = 2;
                ChTempF = 3;
                ChDewC = 4;
                ChDewF = 5;
                ChPM1 = 6;
                ChPM10 = 7;
                ChPCnt0 = 8;
                ChPCnt1 = 9;
                ChPCnt2 = 10;
                ChPCnt3 = 11;
                ChPCnt4 = 12;
                ChPCnt5 = 13;
                lbCO2.Visible = false;
                cboModeCO2.Visible = false;
                txtAICO2.Visible = false;
                txtHLimitCO2.Visible = false;
                ckHCO2.Visible = false;
                lbCO2ppm.Visible = false;
                btnCO2_Down_Offset.Visible = false;
                btnCO2_Up_Offset.Visible = false;
                txtCO2Offset.Visible = false;
                lbHAlarmCO2.Visible = false;
                btnHClearCO2.Visible = false;
                lbCO.Visible = false;
                cboModeCO.Visible = false;
                txtAICO.Visible = false;
                txtHLimitCO.Visible = false;
                ckHCO.Visible = false;
                lbCOppm.Visible = false;
                btnCO_Down_Offset.Visible = false;
                btnCO_Up_Offset.Visible = false;
                txtCOOffset.Visible = false;
                lbHAlarmCO.Visible = false;
                btnHClearCO.Visible = false;
                // The baseline checkbox is hidden only for this model.
                ckBaseLine.Visible = false;
            }
            else if (ID.IndexOf("DL1021") >= 0)
            {
                // CO only, so every channel after it shifts down by one: PM2.5 goes from 2 to 1
                // and the last particle count from 15 to 14.
                ChCO = 0;
                ChPM25 = 1;
                ChHumid = 2;
                ChTempC = 3;
                ChTempF = 4;
                ChDewC = 5;
                ChDewF = 6;
                ChPM1 = 7;
                ChPM10 = 8;
                ChPCnt0 = 9;
                ChPCnt1 = 10;
                ChPCnt2 = 11;
                ChPCnt3 = 12;
                ChPCnt4 = 13;
                ChPCnt5 = 14;
                lbCO2.Visible = false;
                cboModeCO2.Visible = false;
                txtAICO2.Visible = false;
                txtHLimitCO2.Visible = false;
                ckHCO2.Visible = false;
                lbCO2ppm.Visible = false;
                btnCO2_Down_Offset.Visible = false;
                btnCO2_Up_Offset.Visible = false;
                txtCO2Offset.Visible = false;
                lbHAlarmCO2.Visible = false;
                btnHClearCO2.Visible = false;
            }
            else if (ID.IndexOf("DL1022") >= 0)
            {
                // CO2 takes index 0, and the remaining channels follow the same one-step shift as
                // the CO-only branch.
                ChCO2 = 0;
                ChPM25 = 1;
                ChHumid = 2;
                ChTempC = 3;
                ChTempF = 4;
                ChDewC = 5;
                ChDewF = 6;
                ChPM1 = 7;
                ChPM10 = 8;
                ChPCnt0 = 9;
                ChPCnt1 = 10;
                ChPCnt2 = 11;
                ChPCnt3 = 12;
                ChPCnt4 = 13;
                ChPCnt5 = 14;
                lbCO.Visible = false;
                cboModeCO.Visible = false;
                txtAICO.Visible = false;
                txtHLimitCO.Visible = false;
                ckHCO.Visible = false;
                lbCOppm.Visible = false;
                btnCO_Down_Offset.Visible = false;
                btnCO_Up_Offset.Visible = false;
                txtCOOffset.Visible = false;
                lbHAlarmCO.Visible = false;
                btnHClearCO.Visible = false;
            }
            else if (ID.IndexOf("DL1023") >= 0)
            {
                // Both gas channels are present, and these values restate the field defaults.
                ChCO = 0;
                ChCO2 = 1;
                ChPM25 = 2;
                ChHumid = 3;
                ChTempC = 4;
                ChTempF = 5;
                ChDewC = 6;
                ChDewF = 7;
                ChPM1 = 8;
                ChPM10 = 9;
                ChPCnt0 = 10;
                ChPCnt1 = 11;
                ChPCnt2 = 12;
                ChPCnt3 = 13;
                ChPCnt4 = 14;
                ChPCnt5 = 15;
            }
            else if (ID.IndexOf("DL1038") >= 0)
            {
                // TVOC gets its own index 2, which pushes PM2.5 and every later channel up by one,
                // so the last particle count ends at 16.
                ChCO = 0;
                ChCO2 = 1;
                ChTVOC = 2;
                ChPM25 = 3;
                ChHumid = 4;
                ChTempC = 5;
                ChTempF = 6;
                ChDewC = 7;
                ChDewF = 8;
                ChPM1 = 9;
                ChPM10 = 10;
                ChPCnt0 = 11;
                ChPCnt1 = 12;
                ChPCnt2 = 13;
                ChPCnt3 = 14;
                ChPCnt4 = 15;
                ChPCnt5 = 16;
            }
            // Overrides the field's initial true before the value is passed to ConfigCtrl below.
            supportModuleTypeCode = false;

            // Protocol 2 uses a wireless setup control chosen from the module ID, with "WF"
            // checked before "BLE". If neither substring is present, the first tab gets no setup
            // control. Any other protocol gets ConfigCtrl with the support flags set above.
            if (gIO.useProtocol == 2)
            {
                if (gIO.module.ID.IndexOf("WF") >= 0)
                {
                    wifiCtrl = new wifiConfig(gIO, OfflineFlag);
                    tabAI.TabPages[0].Controls.Add(wifiCtrl);
                    // The configuration is loaded after the control has been added to the tab
                    // page.
                    wifiCtrl.LoadConfig();
                }
                else if (gIO.module.ID.IndexOf("BLE") >= 0)
                {
                    ble = new bleCtrl(gIO, OfflineFlag);
                    tabAI.TabPages[0].Controls.Add(ble);
                    // Hides the settings button for the BLE variant.
                    btnSetting.Visible = false;
                }
            }
            else
            {
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tabAI.TabPages[0].Controls.Add(ioConfig);
            }          
            // The watchdog page is found by its Name rather than by a fixed index. If no page is
            // named "tbWDT", index ends equal to TabPages.Count, and the indexer below throws.
            // That exception reaches the constructor's catch.
            wdt = new WDTCtrl(gIO, OfflineFlag);
            int index = 0;
            foreach (TabPage page in tabAI.TabPages)
            {
                if (page.Name == "tbWDT")
                    break;
                index += 1;
            }
            tabAI.TabPages[index].Controls.Add(wdt);
            // Pins the watchdog control to the top of its page.
            wdt.Top = 0;
            log = new logCtrl(gIO, OfflineFlag);
            tbLogger.Controls.Add(log);
        }
        #region Get/Update Alarm DO
        /// <summary>
        /// Refreshes the DO tab according to the selected mode. In DO mode the power-on and
        /// safe-value buttons are enabled and live output states are read. In power-on or safe mode
        /// the buttons are disabled and the stored configuration is loaded. With no mode checked,
        /// outputs are read and the buttons are left as they are.
        /// </summary>
        public void UpdateAlarmDO()
        {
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
                GetAlarmDIOStatus();
            }
        }
        /// <summary>
        /// Reads the output states and mirrors them into the four DO checkboxes. Offline it uses
        /// OffLineDO in place of a device read. It returns the protocol error code, and on a
        /// non-zero code the checkboxes are left unchanged.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            CheckBox[] cKDO = new CheckBox[] { cKDO0, cKDO1, cKDO2, cKDO3 };
            short err_code = 0;
            short H_AlarmStatus = 0, DIOStatus = 0, L_AlarmStatus = 0;
            CmdDebug cmdDebug = new CmdDebug("GetAlarmStatus_DIO");
            // Clearing activated makes any WriteDOBit call that happens while the boxes are being
            // set here do nothing, so mirroring device state does not send output commands. The
            // flag is restored only when the method returns normally.
            activated = false;
            if (gIO.isOffline)
            {
                DIOStatus = (short)OffLineDO;
                err_code = 0;
            }
            else
                err_code = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdDebug, ref H_AlarmStatus, ref DIOStatus, ref L_AlarmStatus);
            if (err_code == 0)
            {
                // Splits the status word into DOCh entries of doBit. Each entry equal to 1 checks
                // the matching box, and any other value clears it.
                Protocol.toBinary((ushort)DIOStatus, DOCh, doBit);
                for (int i = 0; i < DOCh; i++)
                {
                    if (doBit[i] == 1)
                    {
                        cKDO[i].Checked = true;
                    }
                    else
                    {
                        cKDO[i].Checked = false;
                    }
                }
            }
            activated = true;
            return err_code;
        }
        /// <summary>
        /// Writes the output for the clicked checkbox. Its channel number comes from the sender's
        /// Tag, which must be a numeric string from 0 to 3. Parse runs before Var.waitFlag is set,
        /// so a bad Tag throws without leaving the flag set. A write happens only when activated is
        /// true, Var.waitReady() succeeds, panelDO is enabled and DO mode is selected.
        /// </summary>
        private void WriteDOBit(object sender, System.EventArgs e)
        {
            short chNo = 0;
            CheckBox[] cKDO = new CheckBox[] { cKDO0, cKDO1, cKDO2, cKDO3 };
            if (activated)
            {
                chNo = short.Parse(((CheckBox)sender).Tag.ToString());
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    if (panelDO.Enabled)
                    {
                        if (rdo_DO.Checked)
                        {
                            short err_code = 0;
                            CmdDebug cmdDebug = new CmdDebug("");
                            cmdDebug = new CmdDebug("AI_DOOutput");
                            short DIOOutput = 0;
                            // Updates only the clicked channel's entry in doBit. The other entries
                            // keep the values from the last read or write.
                            if (cKDO[chNo].Checked)
                                doBit[chNo] = 1;
                            else
                                doBit[chNo] = 0;
                            // Packs entry i into bit i. For example, doBit {1,0,1,1} with DOCh 4
                            // gives 1 + 0 + 4 + 8 = 13.
                            for (int i = 0; i < DOCh; i++)
                                DIOOutput += (short)(doBit[i] << i);
                            // A nonzero protocol sends a single-channel write with that channel's
                            // bit. Protocol 0 sends channel -1 with the whole packed word.
                            if (gIO.useProtocol > 0)
                                err_code = AIProtocol.SetAI_DOOutput(gIO, ref cmdDebug, chNo, (short)doBit[chNo]);
                            else
                            {
                                err_code = AIProtocol.SetAI_DOOutput(gIO, ref cmdDebug, (short)(-1), DIOOutput);
                            }
                            // Offline, the packed word is stored so the next GetAlarmDIOStatus
                            // shows the same states.
                            if (gIO.isOffline)
                                OffLineDO = (uint)DIOOutput;
                        }
                    }
                }
                // Cleared whenever activated was true, even if waitReady failed or no write was
                // made.
                Var.waitFlag = false;
            }
        }
        #endregion Get/Update Alarm DO
        /// <summary>
        /// Runs one monitoring pass and returns the elapsed ticks as an unsigned value. When
        /// runFlag is false it only marks the update finished and returns the time since the last
        /// recorded start. Exceptions inside a pass are caught and shown in the status bar, so a
        /// failed pass still sets the finish flags.
        /// </summary>
        public uint RunMonitor()
        {
            int step = 0;
            // Entry i holds the label text for switch i in the "on" position, and the matching
            // strReset entry holds the "off" text. For example, dipArray[2] == 1 shows "AA = Base
            // + 16", and any other value shows "AA = Base".
            string[] strDipSwitch = new string[10];
            string[] strReset = new string[10];
            strDipSwitch[0] = "DCON";
            strDipSwitch[1] = "Software Configuration";
            strDipSwitch[2] = "AA = Base + 16";
            strDipSwitch[3] = "INIT True";
            strReset[0] = "Modbus RTU";
            strReset[1] = "Hardware Configuration";
            strReset[2] = "AA = Base";
            strReset[3] = "INIT False";
            // A fresh local on every call. Whatever UpdateDipSwitch writes into it is discarded
            // when the method returns.
            bool preDipStatus = false;

            if (runFlag)
            {
                startLoopTime = gIO.GetTicks();
                // Cleared for the length of the pass so that code watching gIO can tell that a
                // pass is still in progress.
                gIO.updateFinished = false;
                try
                {
                    // The DIP-switch section is skipped for protocol 2 because ioConfig is never
                    // created in that case.
                    if (gIO.useProtocol != 2)
                    {
                        // The step values only label the status-bar message, and 0 and 1 are
                        // reused later. An exception in UpdateHardwareConfigUI and one in
                        // log.UpdateLogStatus both report step 1. A failure in ReadAI reports 101,
                        // or 0 under protocol 2.
                        step = 0;
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref preDipStatus);
                        step = 1;
                        ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                        step = 101;
                        if (dipArray[3] == 1)
                            lbBit[3].Text = strDipSwitch[3];
                        else
                            lbBit[3].Text = strReset[3];
                        if (dipArray[2] == 1)
                            lbBit[2].Text = strDipSwitch[2];
                        else
                            lbBit[2].Text = strReset[2];
                        if (dipArray[1] == 1)
                            lbBit[1].Text = strDipSwitch[1];
                        else
                            lbBit[1].Text = strReset[1];
                        if (dipArray[0] == 1)
                            lbBit[0].Text = strDipSwitch[0];
                        else
                            lbBit[0].Text = strReset[0];
                    }
                    ReadAI();
                    step = 0;
                    UpdateAlarmDO();
                    getDOAlarmON();
                    step = 1;
                    log.UpdateLogStatus();
                    step = 2;
                    wdt.UpdateWDT();
                    step = 3;
                    // Offline there is no device round trip, so this short sleep paces the loop.
                    if (gIO.isOffline)
                        Thread.Sleep(5);
                }
                catch (System.Exception e)
                {
                    statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + e.Message;
                }
                // Stored on gIO so other code can read the duration of the last running pass.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                // Marks the update finished even though nothing ran, so code waiting on the flag
                // is released.
                gIO.updateFinished = true;
            }
            // Set on every call, including calls where runFlag is false.
            gIO.hasFinishFirstUpdate = true;
            // Computed from a fresh tick reading, so it is slightly later than oneLoopTime.
            return (uint)(gIO.GetTicks() - startLoopTime);
        }
    }
}
