/*
 * Runs a Windows Forms window that monitors and configures one sensor I/O module through the
 * shared CIO object gIO, and the module ID decides which channels, tabs and labels appear. The
 * constructor builds the designer controls, then ConfigID sets the channel map in the Ch* fields
 * and adds the DIP switch, configuration, watchdog and logger child controls. frmDL110_Load
 * captures and translates the UI text, then reads the offsets, power-on and safe values and alarm
 * settings from the module. RunMonitor is the public poll entry and also runs once at load; it
 * works only while runFlag is true. Button handlers raise Var.waitFlag and wait on Var.waitReady
 * before sending AIProtocol commands, then read the module back so the controls show what it
 * accepted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// One form instance serves one module. The form holds the channel map, the cached DO bits and
	/// the flags that link polling with shutdown, and it reads every module property live through
	/// gIO.module.
	/// </summary>
	public class frmDL110 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Counts the shutdown attempts made by timer1_Tick and frmDL110_Closing. It is static, so
        /// every instance of this form shares the count.
        /// </summary>
        static int waitTicks = 0;
        /// <summary>
        /// Form-level copy of the finish flag. Shutdown cleanup sets it to true, while the poll
        /// itself reports progress through gIO.updateFinished.
        /// </summary>
        public bool updateFinished = true;
        /// <summary>
        /// Shared with every child control built in ConfigID. LoadConfig reassigns it, but the
        /// children keep the reference they were given.
        /// </summary>
        public CIO gIO;
        /// <summary>
        /// Created once in ConfigID. RunMonitor calls it on every poll to fill dipArray and the
        /// hardware fields.
        /// </summary>
        dipSwCtrl dipSW;
        /// <summary>
        /// Lives on the first tab. RunMonitor passes it the hardware-configuration flag, and
        /// btnSetting_Click asks it to write the settings.
        /// </summary>
        ConfigCtrl ioConfig;
        /// <summary>
        /// Stays null for modules whose ID contains DL120, because only the other branch of
        /// ConfigID creates it.
        /// </summary>
        WDTCtrl wdt;
        /// <summary>
        /// Created in ConfigID for every module, then placed on tbLogger. RunMonitor refreshes its
        /// status once per poll.
        /// </summary>
        logCtrl log;
        /// <summary>
        /// Created in frmDL110_Load only when the module is not ru87K. btnSetting_Click calls
        /// ToRemote on it in remote mode.
        /// </summary>
        iniComment iniCtrl;
        
        /// <summary>
        /// Tick count taken at the start of the most recent poll that ran. RunMonitor measures both
        /// oneLoopTime and its return value from it.
        /// </summary>
        double startLoopTime = 0;
        /// <summary>
        /// Starts false and becomes true only after the shutdown cleanup in timer1_Tick or
        /// frmDL110_Closing has run, so code outside the form can poll it.
        /// </summary>
        public bool canShutdown = false;

		private System.Windows.Forms.Label lbTemp;
		private System.Windows.Forms.Button btnLux_Up_Offset;
		private System.Windows.Forms.Button btnLux_Down_Offset;
		
		/// <summary>
		/// Four labels, one per DIP switch. ConfigID creates them, and RunMonitor rewrites their
		/// text from dipArray on each poll.
		/// </summary>
		private System.Windows.Forms.Label[] lbBit = new System.Windows.Forms.Label[4];
		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.TextBox txtLuxOffset;
		private System.Windows.Forms.PictureBox picDTF;
		private System.Windows.Forms.Label lbHumidity;
		private System.Windows.Forms.Label lbDew;
		private System.Windows.Forms.Label lbAmbient;
		private System.Windows.Forms.TextBox txtAIAmbient;
		private System.Windows.Forms.TabPage tbLogger;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelTemp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rdoLux1;
		private System.Windows.Forms.RadioButton rdoLux10;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.Panel panelLatch;
		private System.Windows.Forms.Label lbLAlarmDewC;
		private System.Windows.Forms.Button btnLClearDewC;
		private System.Windows.Forms.Label lbLAlarmHumid;
		private System.Windows.Forms.Button btnLClearHumid;
		private System.Windows.Forms.Label lbLAlarmTempC;
		private System.Windows.Forms.Button btnLClearTempC;
		private System.Windows.Forms.Label lbLAlm;
		private System.Windows.Forms.Button btnHClearCO2;
		private System.Windows.Forms.Label lbHAlarmDewC;
		private System.Windows.Forms.Button btnHClearDewC;
		private System.Windows.Forms.Label lbHAlarmHumid;
		private System.Windows.Forms.Button btnHClearHumid;
		private System.Windows.Forms.Label lbHAlarmTempC;
		private System.Windows.Forms.Button btnHClearTempC;
		private System.Windows.Forms.Label lbLAlarmLux;
		private System.Windows.Forms.Button btnHClearCO;
		private System.Windows.Forms.Label lbHAlarmLux;
		private System.Windows.Forms.Label lbHAlm;
		private System.Windows.Forms.TabPage tbAlarm;
		private System.Windows.Forms.TabPage tbDO;
		private System.Windows.Forms.Panel panelDO;
		private System.Windows.Forms.RadioButton rdo_DO;
		private System.Windows.Forms.CheckBox cKDO0;
		private System.Windows.Forms.Label lbDO0;
		
		private System.Windows.Forms.RadioButton rdo_SA;
		private System.Windows.Forms.RadioButton rdo_PO;
		private System.Windows.Forms.Button btnSafeValue;
		private System.Windows.Forms.Button btnPowerOn;
		private System.Windows.Forms.ComboBox cboBuzzer;
		private System.Windows.Forms.Label lbSec;
		private System.Windows.Forms.TextBox txtBuzzer;
		private System.Windows.Forms.Label lbAlmBuzzer;
		private System.Windows.Forms.CheckBox ckHDewC;
		private System.Windows.Forms.CheckBox ckHTemC;
		private System.Windows.Forms.CheckBox ckHHum;
		private System.Windows.Forms.CheckBox ckHAmb;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lbAlmDewC;
		private System.Windows.Forms.Label lbAlmHum;
		private System.Windows.Forms.Label lbAlmTempC;
		private System.Windows.Forms.Label lbAlmLux;
		private System.Windows.Forms.TextBox txtDewLC;
		private System.Windows.Forms.Button btnSetAlarm;
		private System.Windows.Forms.TextBox txtDewHC;
		private System.Windows.Forms.TextBox txtTempLC;
		private System.Windows.Forms.TextBox txtTempHC;
		private System.Windows.Forms.Label lbAlarmMode;
		private System.Windows.Forms.TextBox txtHumL;
		private System.Windows.Forms.TextBox txtHumH;
		private System.Windows.Forms.ComboBox cboDewC;
		private System.Windows.Forms.TextBox txtAmbL;
		private System.Windows.Forms.ComboBox cboAmbient;
		private System.Windows.Forms.TextBox txtAmbH;
		private System.Windows.Forms.ComboBox cboTempC;
		private System.Windows.Forms.Label lbLowAlarm;
		private System.Windows.Forms.Label lbHighAlarm;
		private System.Windows.Forms.ComboBox cboHumid;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lbTempF;
		private System.Windows.Forms.TextBox txtAIDewF;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbLAlarmDewF;
		private System.Windows.Forms.Button btnLClearDewF;
		private System.Windows.Forms.Label lbLAlarmTempF;
		private System.Windows.Forms.Button btnLClearTempF;
		private System.Windows.Forms.Label lbHAlarmDewF;
		private System.Windows.Forms.Button btnHClearDewF;
		private System.Windows.Forms.Label lbHAlarmTempF;
		private System.Windows.Forms.Button btnHClearTempF;
		private System.Windows.Forms.Label lbDegree;
		private System.Windows.Forms.Button btnHumidityUp;
		private System.Windows.Forms.RadioButton rdo1;
		private System.Windows.Forms.TextBox txtTemperatureOffset;
		private System.Windows.Forms.RadioButton rdo1th;
		private System.Windows.Forms.Button btnTemperatureDown;
		private System.Windows.Forms.Button btnTemperatureUp;
		private System.Windows.Forms.Button btnHumidityDown;
		private System.Windows.Forms.TextBox txtHumidityOffset;
		private System.Windows.Forms.TextBox txtAIDewC;
		private System.Windows.Forms.TextBox txtAIHumid;
		private System.Windows.Forms.PictureBox picDT;
		private System.Windows.Forms.TextBox txtAITempF;
		private System.Windows.Forms.PictureBox picTF;
		private System.Windows.Forms.PictureBox picT;
		private System.Windows.Forms.TextBox txtAITempC;
		private System.Windows.Forms.CheckBox ckHDewF;
		private System.Windows.Forms.CheckBox ckHTemF;
		private System.Windows.Forms.Label lbAlmDewF;
		private System.Windows.Forms.Label lbAlmTempF;
		private System.Windows.Forms.TextBox txtDewLF;
		private System.Windows.Forms.TextBox txtDewHF;
		private System.Windows.Forms.TextBox txtTempLF;
		private System.Windows.Forms.TextBox txtTempHF;
		private System.Windows.Forms.ComboBox cboDewF;
		private System.Windows.Forms.ComboBox cboTempF;
		private System.Windows.Forms.Button btnShowCmd;
		/// <summary>
		/// The designer leaves this timer disabled. frmDL110_Closing enables it when a poll is
		/// still busy, and timer1_Tick turns it off once cleanup succeeds.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TabPage tbSummary;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lstFile;
		private System.Windows.Forms.ListBox lstIO;
        /// <summary>
        /// ConfigID sets this to true. It gates the whole DIP switch section of RunMonitor.
        /// </summary>
        bool hasDipSW = true;
        /// <summary>
        /// Filled by dipSW.UpdateDipSwitch with one byte per switch position. RunMonitor reads
        /// positions 0 to 5 and treats a value of 1 as ON.
        /// </summary>
        byte[] dipArray = new byte[16];
        /// <summary>
        /// This field and the three after it are filled by reference from UpdateDipSwitch. Only
        /// hardwareConfig is passed on, to ioConfig.UpdateHardwareConfigUI.
        /// </summary>
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;
        bool enableSoftwareConfig = false;
		bool timerActivated = false;
		byte useTT = 0;
		byte useFF = 0;
		bool hasWDT = false;
		bool multiTypeCode = false;
        /// <summary>
        /// Holds the low two bits of gIO.FF, as set by LoadConfig.
        /// </summary>
        short useDataFormat = 0;

        /// <summary>
        /// Converts the module's firmware value with DCONDatabase.ToFirmware. frmDL110_Load shows
        /// the result in the title as four hex digits.
        /// </summary>
        int Firmware { get { return DCONDatabase.ToFirmware(gIO.module.Firmware); } }
        /// <summary>
        /// This property and the next two read gIO.module on every access, so they always reflect
        /// the current module object.
        /// </summary>
        string ID { get { return gIO.module.ID; } }
        /// <summary>
        /// The number of analog channels. It sizes the alarm arrays and bounds the alarm loops.
        /// </summary>
        short AICh { get { return gIO.module.aiCh; } }
        /// <summary>
        /// The number of digital outputs. When it is zero, RunMonitor skips the alarm, DO and
        /// watchdog polling, and the power-on and safe loops copy nothing.
        /// </summary>
        short DOCh { get { return gIO.module.doCh; } }

        
		private System.Windows.Forms.Label lbBase;
        private Button btnCmdConfig;

        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version string.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Makes the start-up in frmDL110_Activated run only once per form.
        /// </summary>
        bool frmActivated = false;
        /// <summary>
        /// Gates OnConfigEvent, OnExceptionMessage and WriteDOBit. GetAlarmDIOStatus and
        /// getDOAlarmON clear it while they update controls.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Polling runs only while this is true. Activation sets it, and every close or exit path
        /// clears it.
        /// </summary>
        bool runFlag = false;
        /// <summary>
        /// Copied from the constructor argument and passed to each child control.
        /// </summary>
        bool OfflineFlag = false;
        /// <summary>
        /// This flag and the next three are handed to the ConfigCtrl constructor. ConfigID forces
        /// supportModuleTypeCode to false just before that call.
        /// </summary>
        bool supportParity = true;
        bool supportDelay = true;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = true;
        bool editable = false;

        /// <summary>
        /// The DO word kept by WriteDOBit in offline mode. GetAlarmDIOStatus shows it in place of a
        /// module read.
        /// </summary>
        uint OffLineDO = 0;
        /// <summary>
        /// One byte per DO channel, 0 or 1, with channel i at index i. GetAlarmDIOStatus fills it,
        /// WriteDOBit changes it, and the power-on and safe buttons copy from it.
        /// </summary>
        byte[] doBit = new byte[4];
        /// <summary>
        /// This field and the next cache the packed power-on and safe words. They are updated after
        /// a successful read or write.
        /// </summary>
        ushort powerONValue = 0;
        ushort safeValue = 0;

        /// <summary>
        /// Per-channel bits unpacked from the power-on word. SetPowerOnSafeValue packs them back,
        /// with bit i taken from index i.
        /// </summary>
        public byte[] powerOnBit = new byte[4];
        public byte[] safeBit = new byte[4];

        /// <summary>
        /// Channel numbers for the default layout. ConfigID may renumber them, and every read,
        /// alarm and latch call uses them as module channel indexes.
        /// </summary>
        short ChHumid = 0;
        short ChTempC = 1;
        short ChTempF = 2;
        short ChDewC = 3;
        short ChDewF = 4;
        short ChMain = 5;

        bool useDegreeF = false;

        /// <summary>
        /// Builds the form for the given module. The ifOffline argument decides whether child
        /// controls and reads talk to hardware or to stored data.
        /// </summary>
        public frmDL110(CIO io, bool ifOffline)
        {
            // This must run first, because ConfigID reads and moves designer controls such as
            // lbBase and tbConfiguration.
            InitializeComponent();
            // The local assemName shadows the public field, so the assignments below need this. to
            // reach the field.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

			this.canShutdown = false;
            gIO = io;
            // isOffline is stored on gIO before ConfigID runs, so the child controls built there
            // see the final mode.
            gIO.isOffline = ifOffline;
            // The handler is removed again in timer1_Tick or frmDL110_Closing when cleanup
            // succeeds.
            EventCenter.ProtocolChangedEvent += OnProtocolChanged;
            try
            {
                OfflineFlag = ifOffline;
                // If ConfigID throws part way through, the error is reported and construction goes
                // on, so later child controls such as log may not exist.
                this.ConfigID();
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        /// <summary>
        /// Subscribed in the constructor. For either value of isRemote, the body leaves the form
        /// unchanged.
        /// </summary>
        private void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote) { }
        }
        
        /// <summary>
        /// Sets up the parts of the UI that depend on the module. It fixes the channel map, hides
        /// controls the module lacks, removes tabs and adds the child controls.
        /// </summary>
        void ConfigID()
        {
            int i = 0;

            // This is set before ioConfig is built below, so ConfigCtrl always receives false for
            // the module type code.
            supportModuleTypeCode = false;
            hasDipSW = true;
            // The test is a plain substring match, so any ID containing CL gets the 128 label
            // text.
            if (ID.IndexOf("CL") >= 0)
                lbBase.Text = "Base = 128";
            else
                lbBase.Text = "Base =  96 (0x60)";

            // The switch control starts just below lbBase. It is then right-aligned to the tab
            // page.
            dipSW = new dipSwCtrl(gIO, OfflineFlag, lbBase.Top + lbBase.Height, 4, Color.Red, true);
            tbConfiguration.Controls.Add(dipSW);
            // The control is placed flush with the right edge of the configuration tab.
            dipSW.Left = tbConfiguration.Width - dipSW.Width;

            // Each label uses lbBase's size and left edge, at the vertical position dipSW reports
            // for switch i. Label i therefore lines up with switch i.
            for (i = 0; i < 4; i++)
            {
                lbBit[i] = new Label();
                lbBit[i].Size = lbBase.Size;
                tbConfiguration.Controls.Add(lbBit[i]);
                lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
            }

            // ConfigCtrl receives the four support flags at construction. Changing them after this
            // line has no effect on it.
            ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
            // TabPages[0] is tbConfiguration, because the designer adds that tab to tabAI first.
            tabAI.TabPages[0].Controls.Add(ioConfig);

            // Channel numbers depend on the module. CL205 and CL206 put the gas reading at channel
            // 0 and shift the others up by one. The default layout puts ambient light last, at
            // channel 5. Every alarm array and read below indexes by these fields.
            if (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0) {
                ChMain = 0;
                ChHumid = 1;
                ChTempC = 2;
                ChTempF = 3;
                ChDewC = 4;
                ChDewF = 5;
                // The gas modules have no low alarm on the main channel and no 10-step offset, so
                // those controls are hidden.
                this.rdoLux10.Visible = false;
                this.lbLAlarmLux.Visible = false;
                this.btnHClearCO2.Visible = false;
                this.txtAmbL.Visible = false;
                if (gIO.module.ID.IndexOf("CL205") >= 0) {
                    this.lbAmbient.Text = "NH3 (ppm)";
                    this.lbAlmLux.Text = "NH3 (ppm)";
                }
                if (gIO.module.ID.IndexOf("CL206") >= 0) {
                    this.lbAmbient.Text = "H2S (ppm)";
                    this.lbAlmLux.Text = "H2S (ppm)";
                }
            }
            else if (gIO.module.ID.IndexOf("iSN201") >= 0) {
                // The iSN201 channels repeat the field defaults. Spelling them out keeps the map
                // correct even if the defaults change.
                ChHumid = 0;
                ChTempC = 1;
                ChTempF = 2;
                ChDewC = 3;
                ChDewF = 4;
                ChMain = 5;
                
            }
            
            // The substring test also matches DL120E. The inner check repeats the same condition,
            // so panelTemp is always hidden in this branch.
            if (ID.IndexOf("DL120") >= 0)
            {
                // Modules matching DL120 lose the latch panel, because they read no channels that
                // have latches.
                this.panelLatch.Visible = false;        
                if (gIO.module.ID.IndexOf("DL120") >= 0){
                    this.panelTemp.Visible = false;                    
                }
                else {
                    this.panelTemp.Visible = true;                    
                }
				// Each tab is found by Name, because removing one shifts the indexes of the rest.
				// The search must run again after every removal.
				i = 0;
                // In the loop below, i ends at the matching tab's position. RemoveAt then takes
                // out that tab.
                foreach(TabPage tb in tabAI.TabPages){
                    if(tb.Name == "tbWDT")
                        break;
                    i++;
                }
                tabAI.TabPages.RemoveAt(i);
                i = 0;
                foreach (TabPage tb in tabAI.TabPages)
                {
                    if (tb.Name == "tbAlarm")
                        break;
                    i++;
                }
                tabAI.TabPages.RemoveAt(i);
                i = 0;
                foreach (TabPage tb in tabAI.TabPages) {
                    if (tb.Name == "tbDO")
                        break;
                    i++;
                }
                tabAI.TabPages.RemoveAt(i);
            }
            else
            {
				// wdt exists only for non-DL120 modules. RunMonitor calls it only when the module has
				// DO channels, which the DL120 models lack; UIRefresh checks for null.
				wdt = new WDTCtrl(gIO, OfflineFlag);
				// The watchdog tab keeps its designer position here, so the same name search finds
				// the page that receives wdt.
				i = 0;
                foreach (TabPage tb in tabAI.TabPages)
                {
                    if (tb.Name == "tbWDT")
                        break;
                    i++;
                }
                // The WDT control is added to the tab it found, then pinned to the top edge.
                tabAI.TabPages[i].Controls.Add(wdt);
				wdt.Top = 0;
            }
            // Plain DL120 and DL120E report only the main reading, on channel 0.
            if (this.ID == "DL120" ||
                this.ID == "DL120E") {
                // ChMain moves to 0 after the channel map branches above, so for these exact IDs
                // this assignment wins over any earlier one.
                ChMain = 0;
                this.panelTemp.Visible = false;
            }
            // Every module gets the logger control, and tbLogger is never removed in any branch.
            log = new logCtrl((CIO)gIO, OfflineFlag);
            tbLogger.Controls.Add(log);
        }
        
		/// <summary>
		/// Re-reads settings derived from gIO. It is called from frmDL110_Load, from UIRefresh and
		/// after a successful configuration write.
		/// </summary>
		void LoadConfig(CIO io)
		{
			gIO = io;
            int prot = 0;
            if (gIO.isRemote) prot = gIO.wantSetProtocol;
            else prot = gIO.useProtocol;

            // Only the low two bits of FF carry the data format.
            this.useDataFormat = (short) (gIO.FF & 3);
		}
          
		/// <summary>
		/// One monitoring pass: DIP switches, then analog values, then DO, alarm and watchdog
		/// state, then logger status. It returns the elapsed ticks as an unsigned value.
		/// </summary>
		public uint RunMonitor()
		{
            bool bMatchHWConfig = false;
            // Entry k holds the text for switch label k. The ON text is used when the switch's
            // dipArray byte is 1, and the OFF text otherwise.
            string[] dipValueON = new string[4];
            string[] dipValueOFF = new string[4];
            dipValueON[0] = "DCON";
            dipValueON[1] = "Software Configuration";
            dipValueON[2] = "AA = Base + 16";
            dipValueON[3] = "INIT True";
            dipValueOFF[0] = "Modbus RTU";
            dipValueOFF[1] = "Hardware Configuration";
            dipValueOFF[2] = "AA = Base";
            dipValueOFF[3] = "INIT False";
            // Records which part of the poll was running, so the catch can name it in the status
            // bar.
            int step = 0;
            
			// runFlag is set on first activation and cleared on close. Until then only the finish
			// flags are updated and nothing is polled.
			if( this.runFlag == true )
			{
                // The start time is taken before any I/O, so oneLoopTime covers the whole pass.
                startLoopTime = gIO.GetTicks();
                // The updateFinished flag on gIO tells the close logic a poll is in progress. It
                // is set back after the catch, so it is restored even if a step throws.
                gIO.updateFinished = false;
                try
                {
                    if (hasDipSW)
                    {
                        step = 0;
                        // This first read runs for every module with a DIP switch. On CL modules
                        // with a protocol other than 2, the switches are read a second time below
                        // before the labels are set.
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref bMatchHWConfig);
                        step = 1;
                        // The configuration control enables or disables its fields according to
                        // the hardware-configuration switch.
                        ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                        // On iSN201 the switch bits sit at positions 2 to 5 of dipArray, in
                        // reverse order, mapped to labels 3 down to 0. CL modules use bits 0 to 3
                        // directly.
                        if (gIO.module.ID.IndexOf("iSN201") >= 0)
                        {
                            // Example on iSN201: if dipArray[2] is 1, label 3 reads "INIT True",
                            // and if dipArray[5] is 0, label 0 reads "Modbus RTU".
                            if (dipArray[2] == 1) lbBit[3].Text = dipValueON[3];
                            else lbBit[3].Text = dipValueOFF[3];
                            if (dipArray[3] == 1) { lbBit[2].Text = dipValueON[2]; }
                            else { lbBit[2].Text = dipValueOFF[2]; }
                            // Software configuration may only be written when that DIP switch is
                            // on. Otherwise the setting button stays disabled.
                            if (dipArray[4] == 1)
                            {
                                lbBit[1].Text = dipValueON[1];
                                btnSetting.Enabled = true;
                            }
                            else
                            {
                                lbBit[1].Text = dipValueOFF[1];
                                btnSetting.Enabled = false;
                            }
                            // The switch at position 5 sets label 0, the protocol line.
                            if (dipArray[5] == 1) lbBit[0].Text = dipValueON[0];
                            else lbBit[0].Text = dipValueOFF[0];
                        }
                        else if (ID.IndexOf("CL") >= 0)
                        {
                            // For protocol 2 the switch labels are not refreshed on CL modules.
                            if (gIO.useProtocol != 2)
                            {
                                // step is reset before each stage, so an exception names the stage
                                // that was running.
                                step = 0;
                                dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref bMatchHWConfig);
                                step = 1;
                                ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                                step = 101;
                                // On CL modules, switch k drives label k directly. For example,
                                // dipArray[1] = 1 shows "Software Configuration".
                                if (dipArray[3] == 1) lbBit[3].Text = dipValueON[3]; else lbBit[3].Text = dipValueOFF[3];
                                if (dipArray[2] == 1) lbBit[2].Text = dipValueON[2]; else lbBit[2].Text = dipValueOFF[2];
                                if (dipArray[1] == 1) lbBit[1].Text = dipValueON[1]; else lbBit[1].Text = dipValueOFF[1];
                                if (dipArray[0] == 1) lbBit[0].Text = dipValueON[0]; else lbBit[0].Text = dipValueOFF[0];
                            }
                        }
                    }
                    // Analog values are read on every poll, whether or not the DIP section ran.
                    ReadAI();
                    step = 0;
                    // In offline mode a 10 ms pause follows the analog read.
                    if (gIO.isOffline) System.Threading.Thread.Sleep(10);
                    // Without DO channels the alarm, DO and watchdog polling is skipped. This also
                    // avoids touching the DO checkboxes.
                    if (DOCh > 0)
                    {
                        // The order is DO or stored-value state first, then alarm flags, then the
                        // watchdog. All three clear and restore activated or touch the DO controls
                        // in turn.
                        UpdateAlarmDO();
                        getDOAlarmON();
                        wdt.UpdateWDT();
                    }
                    // Logger status is refreshed last, after the DO block, on every poll that does
                    // not throw earlier.
                    log.UpdateLogStatus();
                }
                catch (Exception ex) { statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + ex.Message; }
                // The loop time is stored before updateFinished is set, so a waiter released by
                // the flag sees the new timing.
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
			else
			{
				// When polling is stopped, the finish flag is still raised, so timer1_Tick and
				// frmDL110_Closing can complete shutdown.
				gIO.updateFinished = true;
			}
            // This is set even when the loop did not run, so whoever waits on the first update is
            // released.
            gIO.hasFinishFirstUpdate = true;
            // When runFlag is false, startLoopTime still holds the previous run's value, so the
            // returned time is measured from then.
            return (uint)(gIO.GetTicks() - startLoopTime);
		}

        /// <summary>
        /// Reads each analog channel through AIProtocol and writes the value, or "Error", into its
        /// text box. Only the main reading is read for DL120 modules.
        /// </summary>
        void ReadAI()
        {
            // ret, fValue and divider are reused for every read. ch stays 0 for all the reads
            // below.
            short ret = -1;
            short ch = 0;
            float fValue = 0;
            short divider = 0;
            int iValue = 0;
            // One debug record named ReadAI is passed to every read in this method.
            CmdDebug debug = new CmdDebug("ReadAI");

            if (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0) {
                // On gas modules the main channel goes through the generic AI read. Other modules
                // use the ambient light call, which returns an integer.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChMain, 0, 14, ref fValue, ref divider);
                // The gas value is shown as returned, without the Modbus division by 100 that the
                // humidity and temperature values get below.
                if (ret == 0) {
                    this.txtAIAmbient.Text = fValue.ToString();
                }
                else
                    txtAIAmbient.Text = "Error";
            }
            else {
                // The ambient light read fills an integer, shown without scaling.
                ret = AIProtocol.ReadAmbientLight(gIO, ref debug, ChMain, ref iValue);
                if (ret == 0)
                    txtAIAmbient.Text = iValue.ToString();
                else
                    txtAIAmbient.Text = "Error";
            }
            // Modules whose ID contains DL120 have no humidity or temperature channels, so those
            // reads are skipped.
            if (ID.IndexOf("DL120") < 0)
            {

                // Humidity is read from the channel number ConfigID chose, so the same code serves
                // both channel layouts.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChHumid, ch, 14, ref fValue, ref divider);
                if (ret == 0)
                {
                    // Modbus readings arrive as hundredths. For example, 2345 is shown as 23.45,
                    // while DCON values are already scaled.
                    if (gIO.useProtocol > 0) txtAIHumid.Text = Utility.Float2Str((fValue / 100), 3, 2);
                    else txtAIHumid.Text = Utility.Float2Str(fValue, 3, 2);
                }
                else
                    txtAIHumid.Text = "Error";

                // Each channel has its own error branch, so one failed read marks only its own box
                // "Error" and the other reads still run.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChTempC, ch, 14, ref fValue, ref divider);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0) txtAITempC.Text = Utility.Float2Str((fValue / 100), 3, 2);
                    else txtAITempC.Text = Utility.Float2Str(fValue, 3, 2);
                }
                else
                    txtAITempC.Text = "Error";

                // Dew point in Celsius is read before the Fahrenheit temperature. Read order does
                // not affect the display.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChDewC, ch, 14, ref fValue, ref divider);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0) txtAIDewC.Text = Utility.Float2Str((fValue / 100), 3, 2);
                    else txtAIDewC.Text = Utility.Float2Str(fValue, 3, 2);
                }
                else
                    txtAIDewC.Text = "Error";

                // Fahrenheit values come from their own channels, as the module reports them, with
                // no conversion from the Celsius readings.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChTempF, ch, 14, ref fValue, ref divider);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0) txtAITempF.Text = Utility.Float2Str((fValue / 100), 3, 2);
                    else txtAITempF.Text = Utility.Float2Str(fValue, 3, 2);
                }
                else
                    txtAITempF.Text = "Error";

                // The last read. Any failure here leaves only txtAIDewF marked as an error.
                ret = AIProtocol.ReadAI(gIO, ref debug, ChDewF, ch, 14, ref fValue, ref divider);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0) txtAIDewF.Text = Utility.Float2Str((fValue / 100), 3, 2);
                    else txtAIDewF.Text = Utility.Float2Str(fValue, 3, 2);
                }
                else
                    txtAIDewF.Text = "Error";
            }
                       
        }

		/// <summary>
		/// Shows exception text only while the form is activated. The first argument goes to the
		/// message body and the second to the caption.
		/// </summary>
		public void OnExceptionMessage(string exceptionSource, string msg )
		{                
			// activated is false before the first activation, during DO and alarm refreshes and
			// after shutdown, so messages raised then are dropped.
			if(this.activated == true)
				MessageBox.Show(exceptionSource, msg);			
		}

		/// <summary>
		/// Routes configuration events by grade. Grades 0 and 4 go to the log and status bar, grade
		/// 2 closes the form, and the others show a message box. A grade with no case, such as 6,
		/// does nothing.
		/// </summary>
		public void OnConfigEvent(int grade, string title, string message)
		{
            // Events arriving before the form is activated, or while activated is cleared during a
            // DO refresh, are dropped.
            if (activated == true)
            {
                // Each case adds the event to lstEvent in the same "title==>message" form.
                switch (grade)
                {
                    // Grades 0 and 4 reach the list only when Log All Commands is ticked.
                    case 0:    //Log event only 
                    case 4:      // Old firmware
                        if (ckLogOption.Checked)
                        {
                            // These frequent range and watchdog titles stay out of the list so
                            // that the list does not flood. They still reach the status bar.
                            if (title.IndexOf("Analog Input Under Range") >= 0 ||
                                title.IndexOf("Analog Input Exceed Range") >= 0 ||
								title.IndexOf("Host WDT Timeout") >= 0)
                            {
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        // The status bar shows grades 0 and 4 whether or not the list took them.
                        statusBar.Text = title + "==>" + message;
                        break;

                    // Grade 1 is always added to the list, whatever the log option says.
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;

                    // Grade 2 shows the communication-configuration text as the message and the
                    // event message as the caption.
                    case 2:				//Open target port failed
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        // A port that cannot be opened ends the session. runFlag is cleared first
                        // so that no poll starts while the form closes.
                        runFlag = false;
                        this.Close();
                        break;

                    // A failed module configuration is always logged, and the form stays open.
                    case 3:            //Config target module failed
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;

                    // Grades 5, 7 and 8 each show a fixed Var message with the event title as
                    // caption, then log the event.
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
        /// Writes the configuration from ioConfig to the module, or sends it to the remote target.
        /// A failed local write closes the form.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            // waitFlag stays raised for the whole handler, so polling code that checks it can hold
            // back while the write runs.
            Var.waitFlag = true;
            // waitFlag is raised before waiting, so that any poll in progress can let the write go
            // first. It is cleared on every path at the end.
            if (gIO.isRemote)
                iniCtrl.ToRemote();
            else if (Var.waitReady())
            {
                // This local write path runs only after Var.waitReady returns true. If it returns
                // false, nothing is written and the flag is cleared below.
                try
                {
                    // formatChanged is passed as 0 and is not read afterwards.
                    byte formatChanged = 0;
                    short ret = 0;
                    // A non-zero result means the configuration write failed, and the form closes
                    // instead of reloading.
                    ret = ioConfig.UpdateModuleConfig(ref gIO, formatChanged);
                    // On failure, waitFlag and runFlag are cleared before Close, so the close
                    // logic sees no pending write or poll.
                    if (ret != 0)
                    {
                        Var.waitFlag = false;
                        runFlag = false;
                        this.Close();
                    }
                    else
                        LoadConfig(gIO);
                }
                catch (Exception ex)
                {
                    // An exception clears the flag and is reported, and the form stays open
                    // without reloading.
                    Var.waitFlag = false;
                    EventCenter.Raise(ex.Message, "Show type code error");
                }
            }
            // This final clear covers the remote path, a false waitReady, and the success path.
            Var.waitFlag = false;
        }

        /// <summary>
        /// Copies every line of the event list to the protocol log through gIO.LogProtocol.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The list is written out in its on-screen order.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    // Items are converted with ToString, so each logged line matches the text
                    // shown in the list.
                    gIO.LogProtocol(lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex) { EventCenter.Raise(ex.Message, "Exception at SaveEventMessage"); }
        }
        /// <summary>
        /// Empties the event list only. Nothing already written to the log is touched.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e) { lstEvent.Items.Clear(); }

        /// <summary>
        /// Stops polling before closing. Close then raises Closing, which runs the shutdown checks.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.runFlag = false;
            this.Close();
        }        
        
        /// <summary>
        /// Fills the Summary tab. In LoadFromIO mode it lists the module's settings in lstIO. In
        /// LoadFromFile mode it lists file and module settings side by side and marks lines that
        /// differ.
        /// </summary>
        public void UpdateSummarize()
        {
            // i is shared between branches. Each branch resets or reuses it as its index into the
            // description lists.
            int i = 0;
            // txtConfig heads lstIO with the module firmware, and txtFile heads lstFile with the
            // firmware recorded in the file.
            string txtConfig = "VERSION = " + gIO.module.Firmware;
            string txtFile = "VERSION = " + gIO.module.configFirmware;

            // In LoadFromIO mode only lstIO is rebuilt, so lstFile keeps whatever it showed
            // before.
            if (gIO.operateMode == (int)OperateMode.LoadFromIO)
            {
                lstIO.Items.Clear();                
                // DCON lists skip entries with an empty description. Modbus lists show every
                // title. Both use the same running index into cmdDescList.
                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                {
                    // cmdDescList is indexed by the title's position, so it must hold at least as
                    // many entries as offlineTitleList.
                    if (gIO.offlineTitleList.Count > 0)
                        foreach (string title in gIO.offlineTitleList) { 
                            // An empty description hides the title, but i still advances, so later
                            // titles stay paired with their own descriptions.
                            string disc = gIO.cmdDescList[i];
                            if (disc.Length > 0)
                            {
                                string strstr = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                lstIO.Items.Add(strstr);
                            }
                            i++;
                        }
                }
                else
                {
                    // In Modbus mode the titles come from modGETTitleList, and every one is
                    // listed, even with an empty description.
                    if (gIO.modGETTitleList.Count > 0)
                        foreach (string title in gIO.modGETTitleList) { 
                            string strstr = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                            lstIO.Items.Add(strstr);
                            i++;
                        }
                }                        
            }
            else if (gIO.operateMode == (int)OperateMode.LoadFromFile)
            {
                // This mode always rebuilds both lists, with each firmware line on top.
                i = 0;
                lstFile.Items.Clear();
                lstFile.Items.Add(txtFile);
                lstIO.Items.Clear();
                // Offline there is no module, so lstIO gets no firmware line and later stays
                // empty.
                if (!gIO.isOffline)
                {
                    lstIO.Items.Add(txtConfig);
                }
                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                {
					// j walks the file lists in step with tempTitleList, while i comes from the
					// lookup below.
					int j=0;
                    if (gIO.tempTitleList.Count > 0 &&
                        gIO.tempDescList.Count > 0)
                        foreach (string title in gIO.tempTitleList)
                        {
                            // GetCmd sets i to the position of the title in the live command list,
                            // or leaves it at -1 when the title is unknown. j tracks the title's
                            // position in the file lists.
                            i = -1;
                            // Titles the live command list does not know are skipped entirely and
                            // appear in neither list.
                            string cmd0 = gIO.GetCmd(title, ref i);
                            if (i != -1)
                            {
                                // A file entry with an empty description is left out of both
                                // lists.
                                if (gIO.tempDescList[j] != "" )
                                {
                                    string txt0 = string.Format("{0} = {1}", title, gIO.tempDescList[j]);
                                    // Offline only the file side is filled, so nothing is
                                    // compared.
                                    if (gIO.isOffline)
                                    {
                                        lstFile.Items.Add(txt0);
                                    }
                                    else
                                    {
                                        if (gIO.offlineTitleList.Count > 0 &&
                                            gIO.cmdDescList.Count > 0)
                                        {
                                            // The module text is built with the same format as the
                                            // file text, so an exact string comparison finds any
                                            // difference. For example, "Baud = 9600" against "Baud
                                            // = 19200" is marked.
                                            string txt1 = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                            // Lines that differ between the module and the file
                                            // are marked ">>" in both lists, so that mismatches
                                            // stand out side by side.
                                            if (txt1 != txt0)
                                            {
                                                lstIO.Items.Add(">> " + txt1);
                                                lstFile.Items.Add(">> " + txt0);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(txt1);
                                                lstFile.Items.Add(txt0);
                                            }
                                        }
                                    }
                                }                                
                            }
							// j advances for every file title, including skipped ones, so
							// tempDescList stays aligned with tempTitleList.
							j++;
                        }

                    // Offline, Refresh is disabled after the file list is built.
                    if (gIO.isOffline)
                        btnRefresh.Enabled = false;					
                }
                else
                {
                    // Here i indexes tempDescList and cmdDescList by position in modGETTitleList,
                    // so all three lists must line up entry for entry.
                    if (gIO.tempTitleList.Count > 0 &&
                        gIO.tempDescList.Count > 0)
                        foreach (string title in gIO.modGETTitleList)
                        {
                            // Unlike the DCON branch, no title lookup or empty-description filter
                            // is applied here.
                            string txt0 = string.Format("{0} = {1}", title, gIO.tempDescList[i]);
                            if (gIO.isOffline)
                            {
                                lstFile.Items.Add(txt0);
                            }
                            else
                            {
                                // The comparison needs both live lists to be non-empty. Otherwise
                                // this title adds nothing to either list.
                                if (gIO.modGETTitleList.Count > 0 &&
                                    gIO.cmdDescList.Count > 0)
                                {
                                    string txt1 = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                    if (txt1 != txt0)
                                    {
                                        lstIO.Items.Add(">> " + txt1);
                                        lstFile.Items.Add(">> " + txt0);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(txt1);
                                        lstFile.Items.Add(txt0);
                                    }
                                }
                            }
                            // i advances once per Modbus title, keeping both description lists in
                            // step.
                            i++;
                        }

                    // The same offline rule as the DCON branch: Refresh is disabled once the file
                    // view is built.
                    if (gIO.isOffline)
                        btnRefresh.Enabled = false;
                }            
            }
        }    

		/// <summary>
		/// Writes the offline command list as an .ini file for DCON modules. For Modbus protocols
		/// it writes nothing.
		/// </summary>
		public void SaveOffCmd()
		{
			if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
			{
                // The file goes into Document.searchResultPath, and its name is built from the
                // module's I/O parameters.
                string path = Document.searchResultPath;
				string fn = Utility.ToIOParameter(gIO) + ".ini";
                
				// This local Log shadows the form's log control inside the method.
				Log log = new Log(path, fn);

				List<string> user_cfg = new List<string>();
				// The file is opened with the [SYSTEM] header. The collected lines are then
				// written in one Overwrite call.
				log.OpenOverwrite("[SYSTEM]");
				user_cfg.Add("[COMMENTS]");

				// The comment lines from OffLineIO.INIComment follow the [COMMENTS] header, in
				// their stored order.
				foreach (string str in OffLineIO.INIComment) user_cfg.Add(str);

				// TOTAL is written in hexadecimal. For example, 26 commands are written as
				// TOTAL=1A.
				user_cfg.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                // i pairs each command with its title from offlineTitleList.
                int i = 0;
                foreach (string str in gIO.offlineCmdList) {
                    // offlineTitleList and offlineCmdList are paired by position and must be the
                    // same length.
                    user_cfg.Add(string.Format("{0}={1}",gIO.offlineTitleList[i],str));
                    i++;
                }					

				// All lines are written together after the list is complete.
				log.Overwrite(user_cfg);
			}
		}

        /// <summary>
        /// Lets other code put a message in the status bar. The text stays until the next update
        /// replaces it.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }

        /// <summary>
        /// Finishes layout, captures and loads the UI language, reads every setting from the
        /// module, sets the title, and runs one poll before the first timer cycle.
        /// </summary>
        private void frmDL110_Load(object sender, System.EventArgs e)
        {
            // On non-ru87K modules the setting button moves out of the tab. For remote
            // configuration it becomes the write button next to Exit.
            if (!gIO.module.ru87K)
            {
                // For remote configuration the setting button and the iniComment control sit
                // beside Exit on the form itself.
                if (gIO.isRemote)
                {
                    // The button is detached from the tab before being added to the form, because
                    // a control has only one parent.
                    tbConfiguration.Controls.Remove(btnSetting);
                    this.Controls.Add(btnSetting);
                    btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                    // The new caption is set in code, so it is in place before GetUIText captures
                    // the English texts below.
                    btnSetting.Text = "Write Configurations to I/O Module";

                    // iniCtrl is created in both branches for non-ru87K modules, placed to the
                    // right of the button it goes with.
                    iniCtrl = new iniComment(gIO);
                    this.Controls.Add(iniCtrl);
                    iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                    iniCtrl.Height = btnSetting.Height + 10;
                }
                else
                {
                    
                    // Locally the button stays on the tab, 30 pixels in from its right and bottom
                    // edges.
                    btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30,
                                                    tbConfiguration.Bottom - btnSetting.Height - 30);

                    iniCtrl = new iniComment(gIO);
                    this.Controls.Add(iniCtrl);                    
                    iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                    iniCtrl.btnSaveAs.Height = btnExit.Height;
                    // Locally the iniComment control is created but starts hidden.
                    iniCtrl.Visible = false;
                }
                // Both branches pass btnSetting to AdjustUI after it has been placed.
                iniCtrl.AdjustUI(btnSetting);
            }
            else {
                
                // ru87K modules keep the button in the tab's lower-right corner and get no
                // iniComment control.
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30,
                                                tbConfiguration.Bottom - btnSetting.Height - 30);
            }
            // Height is matched to Exit, so the buttons line up when btnSetting sits beside it.
            btnSetting.Height = btnExit.Height;
            // With the designer values, 408 + 28 + 24 + 55 gives a form height of 515.
            this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 55;
            // With the designer values, 4 + 841 + 15 gives a form width of 860.
            this.Width = tbConfiguration.Left + tbConfiguration.Width + 15;

            // The control texts are captured in English before translation. The first time, they
            // are saved as the language template, and only then are the translations applied.
            this.GetUIText();
            // LangSaved lives on gIO, so the English template is saved only once per gIO object,
            // even if the form opens again.
            if (!gIO.LangSaved)
            {
                gIO.LangSaved = true;
                // The names and values just captured by GetUIText are saved as the English
                // language file.
                Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }
            // Translation runs after capture. Running it earlier would record translated text as
            // the English template.
            LoadUIText();
            // LoadConfig runs before the module reads, so useDataFormat is current.
            LoadConfig(gIO);
            // Offsets, power-on and safe values, and alarm settings are read one after another,
            // each writing its own controls.
            this.GetSpecialOffset();
            this.GetTemperatureOffset();
            this.GetHumidityOffset();
            GetPowerOnSafeConfig();
            this.GetAlarmConfig();

            // Example: a Firmware value of 258 is shown as "Firmware[0102]".
            if (gIO.isRemote) this.Text = this.ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (gIO.isOffline && !gIO.isRemote)
                this.Text = this.ID + " [Offline Configuration]";
            else
                this.Text = this.ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            // Step size 1 is selected by default for the humidity and temperature offsets.
            rdo1.Checked = true;
            // One poll runs at load, so the fields show values before the first timer cycle.
            RunMonitor();
            
            // The summary is built after the poll, so it reflects the state just read.
            UpdateSummarize();
        }

		/// <summary>
		/// Public re-read of every setting from the module. Unlike frmDL110_Load, it skips UI text
		/// and polling but also reloads the watchdog configuration.
		/// </summary>
		public void UIRefresh()
		{
			// The order matches frmDL110_Load, with the watchdog read added before the alarms.
			LoadConfig(gIO);
			this.GetSpecialOffset();
            this.GetTemperatureOffset();
            this.GetHumidityOffset();
            GetPowerOnSafeConfig();
			// wdt is null for modules whose ID contains DL120, so the call is guarded here.
			if (wdt != null) wdt.GetWDTConfig();
            this.GetAlarmConfig();
            // The summary is rebuilt last, after all settings have been read.
            this.UpdateSummarize();
		}

        /// <summary>
        /// Replaces control texts with translations from gIO.uiName and gIO.uiValue. It walks
        /// top-level controls, panels, tab pages and one nested tab control level.
        /// </summary>
        void LoadUIText()
        {
            FontStyle fontSt = FontStyle.Regular;
            float size = 10;
            int i = 0;
            
            // Translation lists are loaded into gIO before the walk. Every match below indexes
            // uiValue by the position found in uiName.
            Document.LoadUIText(ref gIO);
            try
            {
                // Only the direct children of the form are visited at this level. Deeper controls
                // are reached through the Panel and TabControl branches.
                foreach (Control ctl in this.Controls)
                {
                    // The font is rebuilt in Tahoma with the control's current size and style.
                    // Only the top-level controls get this replacement here.
                    fontSt = ctl.Font.Style;
                    size = ctl.Font.Size;
                    ctl.Font = new Font("Tahoma", size, fontSt);
                    // Input controls and list boxes are skipped, so their contents are never
                    // replaced by translations.
                    if (ctl is ComboBox) ;
                    else if (ctl is TextBox) ;
                    else if (ctl is RadioButton) ;
                    else
                        if (ctl is Panel)
                        {
                            // Inside a top-level panel every child is matched, whatever its type.
                            foreach (Control ctl1 in ctl.Controls)
                            {
                                // The index restarts for each child, so it stays the position of
                                // the matching name.
                                i = 0;
                                foreach (string name in gIO.uiName)
                                {
                                    // uiName and uiValue are parallel lists. The first name
                                    // matching the trimmed text supplies the translation.
                                    if (ctl1.Text.Trim() == name)
                                    {
                                        // A translation replaces the text only on an exact match
                                        // after trimming. For example, "Exit " matches the name
                                        // "Exit".
                                        ctl1.Text = gIO.uiValue[i];
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                        else if (ctl is TabControl)
                        {
                            // Tab page titles are translated first, then the controls on each
                            // page.
                            TabControl tb = (TabControl)ctl;
                            for (i = 0; i < tb.TabPages.Count; i++)
                            {
                                int j = 0;
                                // j counts positions in uiName, so uiValue[j] is the translation
                                // paired with the matched name.
                                foreach (string name in gIO.uiName)
                                {
                                    if (tb.TabPages[i].Text.Trim() == name)
                                    {
                                        tb.TabPages[i].Text = gIO.uiValue[j];
                                        break;
                                    }
                                    j++;
                                }

                                // On a tab page, combo boxes, text boxes, numeric boxes and list
                                // boxes keep their contents.
                                foreach (Control ctrl in tb.TabPages[i].Controls)
                                {
                                    if (ctrl is ComboBox) ;
                                    else if (ctrl is TextBox) ;
                                    else if (ctrl is NumericUpDown) ;
                                    else if (ctrl is ListBox) ;
                                    else if (ctrl is Panel)
                                    {
                                        // Panels on a tab page have all their children matched.
                                        foreach (Control ctl1 in ctrl.Controls)
                                        {
                                            j = 0;
                                            foreach (string name in gIO.uiName)
                                            {
                                                if (ctl1.Text.Trim() == name)
                                                {
                                                    ctl1.Text = gIO.uiValue[j];
                                                    break;
                                                }
                                                j++;
                                            }
                                        }
                                    }
                                    else if (ctrl is TabControl)
                                    {
                                        // Tab controls nested inside a page are handled one more
                                        // level down. Anything nested deeper is not translated.
                                        TabControl tb1 = (TabControl)ctrl;
                                        for (int k = 0; k < tb1.TabPages.Count; k++)
                                        {
                                            j = 0;
                                            foreach (string name in gIO.uiName)
                                            {
                                                if (tb1.TabPages[k].Text.Trim() == name)
                                                {
                                                    tb1.TabPages[k].Text = gIO.uiValue[j];
                                                    break;
                                                }
                                                j++;
                                            }

                                            // The same type filter applies on nested pages as on
                                            // the outer pages.
                                            foreach (Control ctrl1 in tb1.TabPages[k].Controls)
                                            {
                                                if (ctrl1 is ComboBox) ;
                                                else if (ctrl1 is TextBox) ;
                                                else if (ctrl1 is NumericUpDown) ;
                                                else if (ctrl1 is ListBox) ;
                                                else if (ctrl1 is Panel)
                                                {
                                                    foreach (Control ctl1 in ctrl1.Controls)
                                                    {
                                                        j = 0;
                                                        foreach (string name in gIO.uiName)
                                                        {
                                                            if (ctl1.Text.Trim() == name)
                                                            {
                                                                ctl1.Text = gIO.uiValue[j];
                                                                break;
                                                            }
                                                            j++;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other control on a nested page, such as a
                                                    // label or button, is matched by its own text.
                                                    j = 0;
                                                    foreach (string name in gIO.uiName)
                                                    {
                                                        if (ctrl1.Text.Trim() == name)
                                                        {
                                                            ctrl1.Text = gIO.uiValue[j];
                                                            break;
                                                        }
                                                        j++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other control directly on a tab page is matched by
                                        // its own text.
                                        j = 0;
                                        foreach (string name in gIO.uiName)
                                        {
                                            if (ctrl.Text.Trim() == name)
                                            {
                                                ctrl.Text = gIO.uiValue[j];
                                                break;
                                            }
                                            j++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Top-level list boxes keep their contents. All remaining top-level
                            // controls are matched by text.
                            if (ctl is ListBox) ;
                            else
                            {
                                // i restarts here because earlier branches may have left it at any
                                // value.
                                i = 0;
                                foreach (string name in gIO.uiName)
                                {
                                    if (ctl.Text.Trim() == name)
                                    {
                                        ctl.Text = gIO.uiValue[i];
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                }
            }
            catch (Exception ex) { EventCenter.Raise(ex.Message, "Exception at LoadUILanguage"); }
        }

        /// <summary>
        /// Records the current name and text of each control into gIO through
        /// Document.AddUITextToIO. It walks the tree the same way LoadUIText does, so the saved
        /// template covers the controls that can be translated.
        /// </summary>
        void GetUIText()
        {
            // name and value are reused for every control, and each pair is sent before the next
            // overwrites them.
            string name = string.Empty;
            string value = string.Empty;
            string txt = string.Empty;
            // Any exception ends the walk and is reported, so controls after the failing one are
            // not recorded.
            try
            {
                // Only direct children of the form at this level. Panels and tab controls are
                // walked deeper below.
                foreach (Control ctl in this.Controls)
                {                    
                    // At the top level combo boxes and text boxes are skipped. Unlike LoadUIText,
                    // radio buttons are recorded.
                    if (ctl is ComboBox) ;                        
                    else if (ctl is TextBox) ;                        
                    else if (ctl is Panel)
                    {
                        // Each panel child is recorded by name, whatever its type, when its
                        // trimmed text is not empty.
                        foreach (Control ctl1 in ctl.Controls)
                        {
                            name = ctl1.Name.Trim();
                            value = ctl1.Text.Trim();
                            // Controls with empty text are not recorded. Tab pages are recorded
                            // even when their text is empty.
                            if (value != string.Empty && value != null)
                                Document.AddUITextToIO(name, value, gIO);
                        }
                    }                        
                    else if (ctl is TabControl)
                    {
                        // Each tab page's name and title are recorded, then its controls.
                        TabControl tb = (TabControl)ctl;
                        for (int i = 0; i < tb.TabPages.Count; i++)
                        {
                            name = tb.TabPages[i].Name.Trim();
                            value = tb.TabPages[i].Text.Trim();
                            Document.AddUITextToIO(name, value, gIO);
                            // On a tab page, combo boxes, text boxes, numeric boxes and list boxes
                            // are skipped, matching LoadUIText.
                            foreach (Control ctrl in tb.TabPages[i].Controls)
                            {
                                if (ctrl is ComboBox) ;
                                else if (ctrl is TextBox) ;
                                else if (ctrl is NumericUpDown) ;
                                else if (ctrl is ListBox) ;
                                else if (ctrl is Panel)
                                {
                                    foreach (Control ctl1 in ctrl.Controls)
                                    {
                                        name = ctl1.Name.Trim();
                                        value = ctl1.Text.Trim();
                                        if (value != string.Empty && value != null)
                                            Document.AddUITextToIO(name, value, gIO);
                                    }
                                }
                                else if (ctrl is TabControl)
                                {
                                    // One nested tab control level is walked, just as in
                                    // LoadUIText.
                                    TabControl tb1 = (TabControl)ctrl;
                                    for (int j = 0; j < tb1.TabPages.Count; j++)
                                    {
                                        name = tb1.TabPages[j].Name.Trim();
                                        value = tb1.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(name, value, gIO);
                                        foreach (Control ctrl1 in tb1.TabPages[j].Controls)
                                        {
                                            if (ctrl1 is ComboBox) ;
                                            else if (ctrl1 is TextBox) ;
                                            else if (ctrl1 is NumericUpDown) ;
                                            else if (ctrl1 is ListBox) ;
                                            else if (ctrl1 is Panel)
                                            {
                                                foreach (Control ctl1 in ctrl1.Controls)
                                                {
                                                    name = ctl1.Name.Trim();
                                                    value = ctl1.Text.Trim();
                                                    if (value != string.Empty && value != null)
                                                        Document.AddUITextToIO(name, value, gIO);
                                                }
                                            }
                                            else
                                            {
                                                // Other controls on a nested page are recorded by
                                                // name and text.
                                                name = ctrl1.Name.Trim();
                                                value = ctrl1.Text.Trim();
                                                if (value != string.Empty && value != null)
                                                    Document.AddUITextToIO(name, value, gIO);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Other controls directly on a page are recorded by name and
                                    // text.
                                    name = ctrl.Name.Trim();
                                    value = ctrl.Text.Trim();
                                    if (value != string.Empty && value != null)
                                        Document.AddUITextToIO(name, value, gIO);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Top-level list boxes are skipped. All other top-level controls are
                        // recorded when their text is not empty.
                        if (ctl is ListBox) ;
                        else
                        {
                            name = ctl.Name.Trim();
                            value = ctl.Text.Trim();
                            if (value != string.Empty && value != null)
                                Document.AddUITextToIO(name, value, gIO);
                        }
                    }

                }
            }
            catch (Exception ex) { EventCenter.Raise(ex.Message, "Exception at SaveUILanguage"); }
        }
        
        /// <summary>
        /// Picks the offset read that matches the module: NH3 for CL205, H2S for CL206, and lux
        /// otherwise. All three write txtLuxOffset.
        /// </summary>
        void GetSpecialOffset()
        {
            // CL205 is tested first, so an ID containing both CL205 and CL206 reads NH3.
            if (gIO.module.ID.IndexOf("CL205") >= 0)
            {
                this.GetNH3Offset();
            }
            else if (gIO.module.ID.IndexOf("CL206") >= 0)
            {
                this.GetH2SOffset();
            }
            else
                this.GetLuxOffset();
        }

        /// <summary>
        /// Starts polling the first time the form becomes active.
        /// </summary>
        private void frmDL110_Activated(object sender, System.EventArgs e)
		{
			// The monitor starts only on the first activation. Later re-activations leave runFlag
			// alone, so closing stays final.
			if(this.frmActivated == false)
			{
                // All three flags are set together, so polling and event handling start at the
                // same moment.
                this.runFlag = true;
				this.frmActivated =	true;
                this.activated = true;
            }            
		}

        /// <summary>
        /// Retries shutdown after frmDL110_Closing found a poll still running. It runs the same
        /// cleanup steps once gIO.updateFinished is true.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e){
            // Counted on every tick, whether or not cleanup goes ahead.
            waitTicks++;                
            // Shutdown goes ahead only after the current poll has finished. Otherwise the timer
            // tries again on the next tick.
            if (gIO.updateFinished)
            {
                // gIO.quit tells code using gIO that the session is ending. It is set only after
                // the running poll has finished.
                gIO.quit = true;
                // runFlag is cleared again, so a RunMonitor call arriving later returns without
                // polling.
                this.runFlag = false;
                // The command pools are saved only in debug mode. Exactly one save runs: Modbus
                // for protocol 1 or higher, DCON below 1.
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        // Both branches make the same call, so hasModbusTable has no effect here.
                        if (!gIO.hasModbusTable)
                            gIO.SaveModbusPool(true, false);
                        else
                            gIO.SaveModbusPool(true, false);
                    }
                    // Protocol values below 1 are treated as DCON throughout this form.
                    if (gIO.useProtocol < 1) gIO.SaveDCONPool(true, false);
                }
                // Clearing activated stops OnConfigEvent, OnExceptionMessage and WriteDOBit from
                // acting during and after shutdown.
                this.activated = false;
                this.updateFinished = true;
                // canShutdown is set only after all the other cleanup steps, so a caller that sees
                // it true finds them done.
                this.canShutdown = true;
                // Removing the handler ends the subscription made in the constructor, so the event
                // no longer holds this form.
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                // Stopping the timer ensures the cleanup runs once.
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Stops polling and runs shutdown cleanup if no poll is busy. Otherwise it hands the
        /// cleanup to timer1. The close itself is never cancelled.
        /// </summary>
        private void frmDL110_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Clearing runFlag first means any RunMonitor call starting during the pause below
            // only sets its finish flags.
            this.runFlag = false;
            // hasFinishFirstUpdate is reset, so code that waits on it sees a fresh state next
            // time.
            gIO.hasFinishFirstUpdate = false;
            // A short pause gives a running poll time to finish before updateFinished is checked.
            // If the poll is still busy, the cleanup here is skipped.
            Thread.Sleep(100);
            // The cleanup below matches timer1_Tick step for step, except that the timer is
            // started rather than stopped.
            waitTicks++;
            // If the check fails, the else branch starts timer1, which repeats the check on every
            // tick until it succeeds.
            if (gIO.updateFinished){
                gIO.quit = true;
                this.runFlag = false;
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)                      
                    {
                        if (!gIO.hasModbusTable)
                            gIO.SaveModbusPool(true, false);
                        else
                            gIO.SaveModbusPool(true, false);
                    }
                    if (gIO.useProtocol < 1) gIO.SaveDCONPool(true, false);
                }
                this.activated = false;
                this.updateFinished = true;                
				this.canShutdown = true;
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
            }            
            else timer1.Enabled = true;
        }

        /// <summary>
        /// Raises the humidity offset by one step on the module, then reads the stored value back
        /// into the box.
        /// </summary>
        private void btnHumidityUp_Click(object sender, EventArgs e)
        {
            // Every offset handler raises waitFlag and only writes after Var.waitReady returns
            // true.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The offset is computed from the displayed text, so a failed earlier read leaves
                // an old or empty base. Text that cannot be parsed writes nothing.
                double offset;
                // Example: the text "abc" fails to parse, so waitFlag is cleared and nothing is
                // sent.
                if (!double.TryParse(txtHumidityOffset.Text, out offset)) { Var.waitFlag = false; return; }
                // rdo1 picks a step of 1. Otherwise the step is 0.1. For example, 2.30 becomes
                // 2.40.
                if (rdo1.Checked)
                    offset += 1;
                else
                    offset += 0.1;
                // The 0.1 step applies whenever rdo1 is not checked, which in practice means
                // rdo1th is selected.
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetHumidityOffset");
                // The new absolute offset is sent, not the step, so the module gets the full
                // value.
                ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cDebug, offset);

                // The box is refreshed from the module only when the write succeeds. Otherwise it
                // keeps its previous text.
                if (ret == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Reads the humidity offset into txtHumidityOffset. A failed read leaves the box
        /// unchanged.
        /// </summary>
        void GetHumidityOffset()
        {
            short ret = 0;
            double offset = 0;
            CmdDebug cDebug = new CmdDebug("");
            // The module call fills offset by reference. On failure offset keeps 0, but it is not
            // shown.
            ret = AIProtocol.GetDL30xHumidityOffset(gIO, ref cDebug, ref offset);
            if (ret == 0)
            {
                // The box is written only after a successful read, so a failed read leaves the old
                // text in place.
                txtHumidityOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Lowers the humidity offset by one step. For example, 2.30 with step 1 becomes 1.30
        /// before it is sent.
        /// </summary>
        private void btnHumidityDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double offset;
                // Unparsable text ends the handler early, just as in the increase handler.
                if (!double.TryParse(txtHumidityOffset.Text, out offset)) { Var.waitFlag = false; return; }
                if (rdo1.Checked)
                    offset -= 1;
                else
                    offset -= 0.1;
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetHumidityOffset");
                // Sends the lowered value. The box is refreshed only on success.
                ret = AIProtocol.SetDL30xHumidityOffset(gIO, ref cDebug, offset);

                if (ret == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Raises the temperature offset by one step, using the same step choice as humidity.
        /// </summary>
        private void btnTemperatureUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double offset;
                // The base value is the current text of txtTemperatureOffset, so an edit typed
                // into the box becomes the base.
                if (!double.TryParse(txtTemperatureOffset.Text, out offset)) { Var.waitFlag = false; return; }
                if (rdo1.Checked)
                    offset += 1;
                else
                    offset += 0.1;
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetHumidityOffset");
                // The temperature call takes the new absolute offset, just as the humidity call
                // does.
                ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cDebug, offset);

                if (ret == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }
        /// <summary>
        /// Reads the temperature offset into txtTemperatureOffset. A failed read leaves the box
        /// unchanged.
        /// </summary>
        void GetTemperatureOffset()
        {
            short ret = 0;
            double offset = 0;
            CmdDebug cDebug = new CmdDebug("GetTemperatureOffset");
            // ret is the only success signal. The box is written only when it is 0.
            ret = AIProtocol.GetDL30xTemperatureOffset(gIO, ref cDebug, ref offset);
            if (ret == 0)
            {
                txtTemperatureOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Lowers the temperature offset by one step, then re-reads it on success.
        /// </summary>
        private void btnTemperatureDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtTemperatureOffset.Text, out offset)) { Var.waitFlag = false; return; }
                if (rdo1.Checked)
                    offset -= 1;
                else
                    offset -= 0.1;
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetHumidityOffset");
                // The lowered value is sent as an absolute offset.
                ret = AIProtocol.SetDL30xTemperatureOffset(gIO, ref cDebug, offset);

                if (ret == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Raises the main-channel offset. The module ID chooses the NH3, H2S or lux command.
        /// </summary>
        private void btnLux_Up_Offset_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double offset;
                // The main-channel offset is parsed from txtLuxOffset for every module type.
                if (!double.TryParse(txtLuxOffset.Text, out offset)) { Var.waitFlag = false; return; }
                // The step is 1 or 10. For example, 50 becomes 60 with the 10-step option.
                if (rdoLux1.Checked)
                    offset += 1;
                else
                    offset += 10;
                // ret decides whether the matching read-back runs.
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetLuxOffset");
                // The same offset box serves NH3, H2S or lux, depending on the module ID.
                if (gIO.module.ID.IndexOf("CL205") >= 0) {
                    // On CL205 a successful write is followed by reading the NH3 offset back.
                    ret = AIProtocol.Set_NH3_Offset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        this.GetNH3Offset();
                    }
                }
                else if (gIO.module.ID.IndexOf("CL206") >= 0) {
                    // CL206 uses the H2S pair of calls.
                    ret = AIProtocol.Set_H2S_Offset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        this.GetH2SOffset();
                    }
                }
                else {
                    // All other modules use the lux offset pair.
                    ret = AIProtocol.SetDL_LuxOffset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        GetLuxOffset();
                    }
                }                
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Lowers the main-channel offset. On gas modules rdoLux10 is hidden and rdoLux1 starts
        /// checked, so the step there is 1 unless rdoLux10 is set elsewhere.
        /// </summary>
        private void btnLux_Down_Offset_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double offset;
                // Example: 50 becomes 40 with the 10 step, or 49 with the 1 step.
                if (!double.TryParse(txtLuxOffset.Text, out offset)) { Var.waitFlag = false; return; }
                if (rdoLux1.Checked)
                    offset -= 1;
                else
                    offset -= 10;
                short ret = 0;
                CmdDebug cDebug = new CmdDebug("SetLuxOffset");
                // The module test order matches the increase handler, so both directions reach the
                // same command family.
                if (gIO.module.ID.IndexOf("CL205") >= 0) {
                    ret = AIProtocol.Set_NH3_Offset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        this.GetNH3Offset();
                    }
                }
                else if (gIO.module.ID.IndexOf("CL206") >= 0) {
                    ret = AIProtocol.Set_H2S_Offset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        this.GetH2SOffset();
                    }
                }
                else {
                    // Modules that are neither CL205 nor CL206 use the lux offset commands.
                    ret = AIProtocol.SetDL_LuxOffset(gIO, ref cDebug, offset);
                    if (ret == 0) {
                        GetLuxOffset();
                    }
                }                
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the lux offset into the shared offset box. A failed read leaves the box unchanged.
        /// </summary>
        void GetLuxOffset()
        {
            short ret = 0;
            double offset = 0;
            CmdDebug cDebug = new CmdDebug("GetLuxOffset");

            // This read is used for modules that are neither CL205 nor CL206.
            ret = AIProtocol.GetDL_LuxOffset(gIO, ref cDebug, ref offset);

            if (ret == 0)
            {
                txtLuxOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Reads the NH3 offset into the shared offset box.
        /// </summary>
        void GetNH3Offset() {
            short ret = 0;
            double offset = 0;
            CmdDebug cDebug = new CmdDebug("GetNH3Offset");

            // Only a return code of 0 updates the box.
            ret = AIProtocol.Get_NH3_Offset(gIO, ref cDebug, ref offset);

            if (ret == 0) {
                txtLuxOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }
        /// <summary>
        /// Reads the H2S offset into the shared offset box.
        /// </summary>
        void GetH2SOffset() {
            short ret = 0;
            double offset = 0;
            CmdDebug cDebug = new CmdDebug("GetH2SOffset");

            // Only a return code of 0 updates the box.
            ret = AIProtocol.Get_H2S_Offset(gIO, ref cDebug, ref offset);

            if (ret == 0) {
                txtLuxOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Stores the DO state shown in Read DO mode as the power-on value. These buttons are
        /// enabled only in that mode.
        /// </summary>
        private void btnPowerOn_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            // The copy and the write both run only after waitReady.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The displayed DO state becomes the stored power-on pattern. The safe value stays
                // as it was.
                for( i=0;i<DOCh;i++) powerOnBit[i] = doBit[i];                
                // The write also sends the current safeBit, so both words are written together.
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Stores the DO state shown in Read DO mode as the safe value.
        /// </summary>
        private void btnSafeValue_Click(object sender, System.EventArgs e)
        {
            int i = 0;
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The displayed DO state becomes the stored safe pattern. The power-on value stays
                // as it was.
                for (i = 0; i < DOCh; i++) safeBit[i] = doBit[i];
                // The write also sends the current powerOnBit, so the power-on value is written
                // back unchanged.
                SetPowerOnSafeValue();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Packs powerOnBit and safeBit into two words, writes them in one call, then reloads them
        /// from the module. The handlers that call it do not check its return code.
        /// </summary>
        short SetPowerOnSafeValue()
        {
            // A fresh debug record is made for each write.
            short ret = 0;
            CmdDebug cDebug = new CmdDebug("SetPower_Safe_AI");
            // The packed words start at 0, so channels at or above DOCh contribute nothing.
            ushort poValue = 0;
            ushort saValue = 0;

            // The power-on word packs one bit per DO channel, with channel i at bit i. For
            // example, powerOnBit {1} with DOCh 1 gives 1, and bits {1,0,1} would give 5.
            for (int i = 0; i < DOCh; i++) poValue += (ushort)(powerOnBit[i] << i);
            // The safe word is packed the same way. For example, safeBit {0} with DOCh 1 gives 0.
            for (int i = 0; i < DOCh; i++) saValue += (ushort)(safeBit[i] << i);
            // Both words go out in one call, so a failure leaves both cached values unchanged.
            ret = AIProtocol.SetPower_Safe_AI(gIO, ref cDebug, poValue, saValue);

            // The cached values change only when the write succeeds. The re-read below runs either
            // way, so the checkboxes always show what the module reports.
            if (ret == 0)
            {
                // These are the packed words just sent. GetPowerOnSafeConfig below then replaces
                // them with the module's values.
                powerONValue = poValue;
                safeValue = saValue;
            }
            // The read-back runs even after a failed write.
            GetPowerOnSafeConfig();
            // Returns the write's result, not the read-back's.
            return ret;
        }

        /// <summary>
        /// Reads the power-on and safe words from the module, splits them into per-channel bits and
        /// shows the selected set in the DO checkbox.
        /// </summary>
        short GetPowerOnSafeConfig()
        {
            // Only one DO checkbox exists, so any DOCh above 1 would index past the end of this
            // array; the loop below relies on the module reporting a single output.
            CheckBox[] ckBox = new CheckBox[1] { cKDO0 };
            // Returns the read's result code, and exits early on failure.
            short ret = 0;
            ushort po = 0, sa = 0;
            CmdDebug cDebug;

            ret = 0;
            po = 0;
            sa = 0;
            cDebug = new CmdDebug("GetPower_Safe_AI");
            // A single call returns both the power-on and safe words.
            ret = AIProtocol.GetPower_Safe_AI(gIO, ref cDebug, ref po, ref sa);
            // On failure the cached words, bit arrays and checkbox all keep their previous state.
            if (ret != 0) return ret;

            // These are overwritten only when the read succeeds.
            powerONValue = po;
            safeValue = sa;
            // Protocol.toBinary fills powerOnBit and safeBit from the two words for the module's
            // doCh channels.
            Protocol.toBinary(po, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(sa, gIO.module.doCh, safeBit);

            // The checkbox is set only when rdo_PO or rdo_SA is checked. The CheckStateChanged
            // event this fires reaches WriteDOBit with rdo_DO unchecked, so nothing is written.
            for (short i = 0; i < DOCh; i++)
            {                
                // In Read DO mode neither branch runs and the checkbox keeps its live value.
                if (rdo_PO.Checked)
                {
                    if (powerOnBit[i] == 1)
                        ckBox[i].Checked = true;
                    else
                        ckBox[i].Checked = false;
                }
                else if (rdo_SA.Checked)
                {
                    // The safe view sets the checkbox from safeBit in the same way.
                    if (safeBit[i] == 1)
                        ckBox[i].Checked = true;
                    else
                        ckBox[i].Checked = false;
                }
            }
            // Returns 0 here, since the only failing read returned earlier.
            return ret;
        }

        /// <summary>
        /// Called from RunMonitor on each poll for modules with DO channels. The selected radio
        /// button decides whether live outputs or stored values are shown.
        /// </summary>
        public void UpdateAlarmDO()
        {            
            // Read DO mode enables the set buttons and shows live outputs. The power-on and safe
            // views show stored values and disable the buttons.
            if (rdo_DO.Checked)
            {
                // The set buttons are enabled only while live outputs are shown, because they copy
                // doBit.
                this.btnPowerOn.Enabled = true;
                this.btnSafeValue.Enabled = true;
                // This reads the live DO state into doBit and the checkbox.
                GetAlarmDIOStatus();
            }            
            else if (rdo_PO.Checked || rdo_SA.Checked)
            {
                // In the stored-value views the buttons stay disabled, so a stored pattern cannot
                // be copied onto the other.
                this.btnPowerOn.Enabled = false;
                this.btnSafeValue.Enabled = false;
                // The stored-value view re-reads the module on every poll.
                this.GetPowerOnSafeConfig();
            }            
            else
                GetAlarmDIOStatus();
        }

        /// <summary>
        /// Reads the live DO word, or uses the offline copy, then unpacks it into doBit and the
        /// checkbox. It returns the read's result.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            // Only channel 0 has a checkbox. Any doCh above 1 would index past this array in the
            // loop below.
            CheckBox[] ckBox = new CheckBox[1] { cKDO0 };
            // noneed receives both outputs the method does not use. Only masterStatus is kept.
            short ret=0, masterStatus=0, noneed=0;            
            CmdDebug cDebug;            

            cDebug = new CmdDebug("GetAlarmStatus_DIO");
            // Setting checkboxes below fires WriteDOBit. Clearing activated for this span stops
            // those events from sending output commands.
            activated = false;
			// Offline the read always counts as successful.
			if (gIO.isOffline)
			{
				// Offline, the DO state comes from the last value WriteDOBit stored instead of
				// from a module read.
				masterStatus = (short)OffLineDO;
                // ret is set by hand so the offline path reaches the update below.
                ret = 0;
			}
            else ret = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cDebug, ref noneed, ref masterStatus, ref noneed);

			// A failed read leaves doBit and the checkbox as they were.
			if (ret == 0)
			{
                // Example: a masterStatus of 1 with doCh 1 sets doBit[0] to 1.
                Protocol.toBinary((ushort)masterStatus, gIO.module.doCh, doBit);
                // This loop is bounded by gIO.module.doCh, the same value that DOCh reads.
                for (int i = 0; i < gIO.module.doCh; i++)
                {
                    // Any non-zero bit ticks the box. With activated cleared, the event this fires
                    // sends nothing.
                    if (doBit[i] > 0) 
                        ckBox[i].Checked = true;                       
                    else
                        ckBox[i].Checked = false;
                }                                
			}
            // activated is restored whatever the read returned.
            activated = true;
            // Returns the read's result, which is always 0 when offline.
            return ret;
        }

        /// <summary>
        /// Reads the high and low alarm flags for all channels in one call. Each latch label turns
        /// red when its flag is set and white when it is clear.
        /// </summary>
        void getDOAlarmON()
        {
            // addr and ch are declared but not passed to the call below.
            short addr = 0;
            short ch = 0;
            uint value = 0;
            uint divider = 0;
            // Both arrays are sized to AICh and indexed by the Ch* fields. Every channel index set
            // in ConfigID must therefore be below AICh.
            byte[] alarmH = new byte[AICh];
            // The call fills both arrays, one flag byte per channel.
            byte[] alarmL = new byte[AICh];
            short ret = 0;
            // One debug record covers the whole combined read.
            CmdDebug cDebug = new CmdDebug("GetAIAlarmON_HiLo");

            // activated is cleared for the duration of the read and restored at the end, as in
            // GetAlarmDIOStatus.
            activated = false;
            // Channel -1 requests the high and low alarm flags for all channels in one call.
            ret = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cDebug, -1, ref value, ref divider, alarmH, alarmL);
            // A failed read leaves every label its previous color. The designer starts them all
            // red.
            if (ret == 0)
            {
                // Example: alarmH[ChMain] = 1 turns lbHAlarmLux red. On the gas modules that label
                // shows the gas channel, channel 0.
                if (alarmH[ChMain] > 0) { this.lbHAlarmLux.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmLux.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChMain] > 0) { this.lbLAlarmLux.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmLux.BackColor = System.Drawing.Color.White; }

                // Each label pair is indexed by the Ch* field for its reading, so it follows the
                // module's channel layout.
                if (alarmH[ChHumid] > 0) { this.lbHAlarmHumid.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmHumid.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChHumid] > 0) { this.lbLAlarmHumid.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmHumid.BackColor = System.Drawing.Color.White; }

                if (alarmH[ChTempC] > 0) { this.lbHAlarmTempC.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmTempC.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChTempC] > 0) { this.lbLAlarmTempC.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmTempC.BackColor = System.Drawing.Color.White; }

                if (alarmH[ChTempF] > 0) { this.lbHAlarmTempF.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmTempF.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChTempF] > 0) { this.lbLAlarmTempF.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmTempF.BackColor = System.Drawing.Color.White; }

                if (alarmH[ChDewC] > 0) { this.lbHAlarmDewC.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmDewC.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChDewC] > 0) { this.lbLAlarmDewC.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmDewC.BackColor = System.Drawing.Color.White; }

                if (alarmH[ChDewF] > 0) { this.lbHAlarmDewF.BackColor = System.Drawing.Color.Red; }
                else { this.lbHAlarmDewF.BackColor = System.Drawing.Color.White; }
                if (alarmL[ChDewF] > 0) { this.lbLAlarmDewF.BackColor = System.Drawing.Color.Red; }
                else { this.lbLAlarmDewF.BackColor = System.Drawing.Color.White; }
            }
            // Restored even when the read fails.
            activated = true;
        }
        /// <summary>
        /// Handles a click on a DO checkbox by writing the output to the module. It acts only when
        /// the change came from the user in Read DO mode with the DO panel enabled.
        /// </summary>
        void WriteDOBit(object sender, System.EventArgs e){
            // The write waits for waitReady like the other commands. The flag is cleared at the
            // end on every path.
            Var.waitFlag = true;
            // If waitReady returns false, the click is ignored and the checkbox keeps its new
            // state until the next poll redraws it.
            if (Var.waitReady())
            {
                // The array maps the Tag index to its checkbox. cKDO0 has Tag "0".
                CheckBox[] ckBox = new CheckBox[1] { cKDO0 };
                
                // activated is cleared while GetAlarmDIOStatus sets checkboxes from module data.
                // Those programmatic CheckStateChanged events are ignored here, so refreshing the
                // display never writes back to the module.
                if (activated)
                {
                    // GetAlarmConfig disables panelDO when any channel alarm is enabled, so user
                    // clicks are then ignored.
                    if (panelDO.Enabled)
                    {
                        // In the power-on and safe views the checkbox shows stored values, so
                        // changing it writes nothing.
                        if (rdo_DO.Checked)
                        {
                            // The checkbox Tag holds the DO channel index as text. It must parse
                            // as a short and stay within the checkbox array.
                            short bit = Convert.ToInt16(((CheckBox)sender).Tag.ToString());
                            // ret is not checked. A failed write shows up on the next poll, when
                            // the live state is read back.
                            short ret = 0;
                            CmdDebug cDebug = new CmdDebug("");
                            // The first debug record is replaced at once by this named one.
                            cDebug = new CmdDebug("AI_DOOutput");
                            // valueWrite starts at 0, so only the first DOCh bits are set.
                            short valueWrite = 0;

                            // doBit is updated before the write, so later packing includes this
                            // change even if the write fails.
                            if (ckBox[bit].Checked) doBit[bit] = 1; else doBit[bit] = 0;
                            // Example: doBit {1} with DOCh 1 gives valueWrite 1, and doBit {0}
                            // gives 0.
                            for (int i = 0; i < DOCh; i++) valueWrite += (short)(doBit[i] << i);
                            // Modbus writes the single changed coil. DCON writes the whole output
                            // word with channel -1, built from all cached doBit values.
                            if (gIO.useProtocol > 0)
                                ret = AIProtocol.SetAI_DOOutput(gIO, ref cDebug, bit, doBit[bit]);
                            else
                            {
                                // Channel -1 sends the whole packed word in one command.
                                ret = AIProtocol.SetAI_DOOutput(gIO, ref cDebug, -1, valueWrite);
                            }
                            // Offline there is no module to read back. The written word is kept so
                            // that GetAlarmDIOStatus can show it on the next poll.
                            if (gIO.isOffline) OffLineDO = (uint)valueWrite;
                        }
                    }
                }
            }
            // Cleared on every path, including when the write was skipped.
            Var.waitFlag = false;
        }

        /// <summary>
        /// Clears a low-alarm latch. The button's Tag names the reading, and that is mapped to the
        /// module channel from the Ch* fields.
        /// </summary>
        private void Clear_Low_Latch(object sender, System.EventArgs e) {
            // Tag must be one of the strings in the switch below. Any other string sends nothing.
            string source = ((Button)sender).Tag.ToString();
            short ret = 0;
            CmdDebug cDebug = new CmdDebug("");
            Var.waitFlag = true;
            // The command is sent only after waitReady. The result is not checked or shown.
            if (Var.waitReady()) {
                // Each case passes 0 as the first numeric argument, while Clear_High_Latch passes
                // 1 for the same channels.
                switch (source) {
                    // "LUX" maps to ChMain, which on the gas modules is the gas channel, channel
                    // 0.
                    case "LUX":
                        cDebug = new CmdDebug("Clear_PM_Low_Latch");
                        // The channel comes from the Ch* field, so the same button reaches channel
                        // 5 or 0 depending on the module.
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChMain);
                        break;
                    case "Humidity":
                        cDebug = new CmdDebug("Clear_Humidity_Low_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChHumid);
                        break;
                    case "TemperatureC":
                        cDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChTempC);
                        break;
                    case "TemperatureF":
                        cDebug = new CmdDebug("Clear_Temperature_Low_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChTempF);
                        break;
                    case "DewC":
                        cDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChDewC);
                        break;
                    case "DewF":
                        cDebug = new CmdDebug("Clear_Dew_Low_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 0, ChDewF);
                        break;
                }
            }
            // Cleared on every path, including an unknown Tag.
            Var.waitFlag = false;
        }

        /// <summary>
        /// Clears a high-alarm latch. It uses the same Tag-to-channel mapping as Clear_Low_Latch.
        /// </summary>
        private void Clear_High_Latch(object sender, System.EventArgs e) {
            // Each button's Tag picks the case. For example, btnHClearDewF has Tag "DewF", which
            // maps to ChDewF.
            string source = ((Button)sender).Tag.ToString();
            short ret = 0;
            CmdDebug cDebug = new CmdDebug("");
            Var.waitFlag = true;
            if (Var.waitReady()) {
                // The cases mirror Clear_Low_Latch, with 1 as the first numeric argument in place
                // of 0.
                switch (source) {
                    case "LUX":
                        cDebug = new CmdDebug("Clear_PM_High_Latch");
                        // For "LUX" on CL205 or CL206, this clears channel 0.
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChMain);
                        break;
                    case "Humidity":
                        cDebug = new CmdDebug("Clear_Humidity_High_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChHumid);
                        break;
                    case "TemperatureC":
                        cDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChTempC);
                        break;
                    case "TemperatureF":
                        cDebug = new CmdDebug("Clear_Temperature_High_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChTempF);
                        break;
                    case "DewC":
                        cDebug = new CmdDebug("Clear_Dew_High_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChDewC);
                        break;
                    case "DewF":
                        cDebug = new CmdDebug("Clear_Dew_High_Latch");
                        ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref cDebug, 1, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Writes the alarm tab's settings to the module, but only after waitReady.
        /// </summary>
        private void btnSetAlarm_Click(object sender, System.EventArgs e) {
            Var.waitFlag = true;
            if (Var.waitReady()) {
                // UpdateAlarmConfig finishes by reading everything back, so the tab shows the
                // module's values.
                this.UpdateAlarmConfig();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Sends each channel's alarm mode, high and low limits, then the buzzer time and buzzer
        /// enable mask, then reloads the tab from the module.
        /// </summary>
        void UpdateAlarmConfig() {
            // These arrays are rebuilt below per module. The position in each array is the module
            // channel number, so their order must match the Ch* assignments in ConfigID.
            ComboBox[] _cboHA = new ComboBox[6] { this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF, this.cboAmbient };
            // Position i in each array is the control for module channel i, so the arrays are
            // rebuilt below for the gas layout.
            TextBox[] _txtHH = new TextBox[6] { this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF, txtAmbH };
            TextBox[] _txtHL = new TextBox[6] { this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF, txtAmbL };
            // fh and fl hold the limits in the units sent to the module.
            float fh = 0, fl = 0;
            // AlarmMode holds the combo index chosen for the current channel.
            short AlarmMode = 0;
            // Index 0 is never used to look up a letter, because mode 0 takes the disable branch.
            string[] _AlarmMode = new string[3] { "D", "M", "L" };
            // The buzzer checkboxes follow the same channel order as the other arrays.
            CheckBox[] cBox = new CheckBox[6] { this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF, this.ckHAmb };
            

            // ret is overwritten by each call and is not checked in this method.
            short ret = -1;
            // Each command below gets its own named debug record.
            CmdDebug cDebug = new CmdDebug("");
            // On the gas modules the gas reading is channel 0, so the ambient controls move to the
            // front. Elsewhere the ambient reading is the last channel, channel 5.
            if (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0) {
                // On gas modules every array starts with the ambient or gas controls, so index 0
                // is the gas channel.
                _cboHA = new ComboBox[6] { this.cboAmbient, this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF };
                _txtHH = new TextBox[6] { this.txtAmbH, this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF };
                _txtHL = new TextBox[6] { this.txtAmbL, this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF };
                cBox = new CheckBox[6] { this.ckHAmb, this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF };
            }
            else {
                // The default branch repeats the order given in the declarations above.
                _cboHA = new ComboBox[6] { this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF, this.cboAmbient };
                _txtHH = new TextBox[6] { this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF, txtAmbH };
                _txtHL = new TextBox[6] { this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF, txtAmbL };
                cBox = new CheckBox[6] { this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF, this.ckHAmb };
            }
            
            // The loop runs up to AICh but the arrays hold 6 entries. A module reporting more than
            // 6 AI channels would index past them.
            for (short i = 0; i < AICh; i++) {
                // The combo index selects the mode letter. 0 disables the alarm, 1 maps to "M" and
                // 2 to "L", matching the Disable/Momentary/Latched item order.
                AlarmMode = (short)_cboHA[i].SelectedIndex;
                // A combo with no selection reports -1, and the mode calls are skipped for it.
                if (AlarmMode < 0) {
                    // No mode is selected, so the channel's mode is left as the module has it.
                }
                else if (AlarmMode == 0) {
                    // Disabling sends only the channel number. Its limits are still written below.
                    cDebug = new CmdDebug("DisableAI_ChAlarm_" + i.ToString());
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cDebug, i);
                }
                else {
                    cDebug = new CmdDebug("EnableAI_ChAlarmMode_" + i.ToString());
                    // Example: selecting "Latched" gives index 2, which sends "L".
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cDebug, i, _AlarmMode[AlarmMode]);
                }

                // Modbus carries limits as hundredths. For example, 25.5 entered is sent as 2550,
                // while DCON sends the value as typed.
                if (gIO.useProtocol > 0) {
                    // Example: 0.125 typed becomes 12.5, which rounds away from zero to 13. -0.125
                    // becomes -13.
                    fh = (float)Math.Round(Utility.Str2Float(_txtHH[i].Text) * 100, MidpointRounding.AwayFromZero);
                    // The low limit is scaled the same way, even on the gas channel where it is
                    // not sent.
                    fl = (float)Math.Round(Utility.Str2Float(_txtHL[i].Text) * 100, MidpointRounding.AwayFromZero);
                }
                else {
                    // DCON sends the parsed value without scaling or rounding.
                    fh = Utility.Str2Float(_txtHH[i].Text);
                    fl = Utility.Str2Float(_txtHL[i].Text);
                }
                // The high limit is written for every channel, including the gas channel.
                cDebug = new CmdDebug("Set_High_AlarmLimit_" + i.ToString());
                // Channel 0 on the gas modules takes 254 instead of 255 in this call and gets no
                // low limit. This matches the hidden low-alarm controls set up in ConfigID.
                if (i == 0 && (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0)) {
                    // Only the gas channel on CL205 and CL206 passes 254 here.
                    ret = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cDebug, i, 254, 1, fh);
                }
                else {
                    // Every other channel passes 255, with 1 selecting the high limit.
                    ret = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cDebug, i, 255, 1, fh);
                }
                // The low limit is skipped only for channel 0 on the gas modules.
                if (i == 0 && (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0)) {

                }
                else {
                    // Other channels get a low limit, with 0 selecting the low side.
                    cDebug = new CmdDebug("Set_Low_AlarmLimit_" + i.ToString());
                    // Limits are sent whatever the mode, so a disabled channel still gets its
                    // typed values.
                    ret = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cDebug, i, 255, 0, fl);
                }
            }

            // The buzzer time is set once, after all channel settings.
            cDebug = new CmdDebug("SetBuzzerInterval");
            // Index 0 sends the typed seconds, labelled 0 to 250. Any other choice sends 251,
            // which GetAlarmConfig reads back as "Continuously" because it is above 250.
            short buzzerTime = 0;
            // Index 0 uses the seconds in txtBuzzer. Index 1, or no selection at -1, sends 251.
            if (cboBuzzer.SelectedIndex == 0) {
                // Text that does not parse as a short sends no buzzer time at all.
                if (short.TryParse(txtBuzzer.Text, out buzzerTime))
                    ret = AIProtocol.SetDL30xBuzzer(gIO, ref cDebug, buzzerTime);
            }
            else
                ret = AIProtocol.SetDL30xBuzzer(gIO, ref cDebug, 251);

            // bb starts at 0, so channels without a checkbox tick contribute nothing.
            ushort bb = 0;
            // The buzzer enable mask puts channel i at bit i. For example, channels 0 and 2
            // checked give 5.
            for (short i = 0; i < AICh; i++) {
                // Example: channels 0 and 1 ticked give 1 + 2 = 3.
                if (cBox[i].Checked) { bb += (ushort)(1 << i); }
            }
            // The enable mask is written after the buzzer time.
            cDebug = new CmdDebug("EnableBuzzer");
            // The mask covers AICh bits, one per channel in the current channel order.
            ret = AIProtocol.SetDLBuzzerEnStatus(gIO, ref cDebug, bb);
            // The form is reloaded from the module so the controls show what was actually
            // accepted.
            GetAlarmConfig();
        }

        /// <summary>
        /// Reads the buzzer time, each channel's limits and mode, and the buzzer enable flags into
        /// the alarm tab. It also locks or unlocks manual DO control. It returns the result of the
        /// last read.
        /// </summary>
        public short GetAlarmConfig() {
            // enableBuzzr receives the packed enable value, but only the per-channel array is
            // used.
            uint enableBuzzr = 0;
            // This buffer is replaced later by one sized to AICh.
            byte[] enStsMode = new byte[6];
            ComboBox[] _cboHA; TextBox[] _txtHH, _txtHL;
            CheckBox[] cBox; short ret; float fh, fl;
            short ch, i; CmdDebug cDebug;
            bool find;

            // The channel-order arrays are rebuilt below for the gas layout, just as in
            // UpdateAlarmConfig.
            _cboHA = new ComboBox[6] { this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF, this.cboAmbient };
            _txtHH = new TextBox[6] { this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF, txtAmbH };
            _txtHL = new TextBox[6] { this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF, txtAmbL };
            cBox = new CheckBox[6] { this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF, this.ckHAmb };

            // ch starts at 0, so a failed buzzer read shows "0" and selects the seconds option.
            ret = 0; fh = 0; fl = 0; ch = 0; ch = 0; find = false;
            // The array order here must match UpdateAlarmConfig, or values would be read into the
            // wrong rows.
            if (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0) {
                _cboHA = new ComboBox[6] { this.cboAmbient, this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF };
                _txtHH = new TextBox[6] { this.txtAmbH, this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF };
                _txtHL = new TextBox[6] { this.txtAmbL, this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF };
                cBox = new CheckBox[6] { this.ckHAmb, this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF };
            }
            else {
                // Default layout: ambient light is last, at channel 5.
                _cboHA = new ComboBox[6] { this.cboHumid, this.cboTempC, this.cboTempF, this.cboDewC, this.cboDewF, this.cboAmbient };
                _txtHH = new TextBox[6] { this.txtHumH, this.txtTempHC, this.txtTempHF, this.txtDewHC, this.txtDewHF, txtAmbH };
                _txtHL = new TextBox[6] { this.txtHumL, this.txtTempLC, this.txtTempLF, this.txtDewLC, this.txtDewLF, txtAmbL };
                cBox = new CheckBox[6] { this.ckHHum, this.ckHTemC, this.ckHTemF, this.ckHDewC, this.ckHDewF, this.ckHAmb };
            }

            // The buzzer interval is read first, and its result is not checked.
            cDebug = new CmdDebug("GetBuzzerInterval");
            // ch is reused later for each channel's mode. The buzzer value is used only in the
            // lines just below.
            ret = AIProtocol.GetDL30xBuzzer(gIO, ref cDebug, ref ch);
            // The raw value is shown even when it is above 250, such as 251.
            this.txtBuzzer.Text = ch.ToString();
            // Values above 250 mean the buzzer sounds continuously. Otherwise the value is a time
            // in seconds.
            if (ch > 250) {
                // Example: 251 selects "Continuously", while 30 selects "0~250 Sec".
                this.cboBuzzer.SelectedIndex = 1;
            }
            else {
                // Values from 0 to 250 select the seconds option.
                this.cboBuzzer.SelectedIndex = 0;
            }

            // The loop runs once per reported channel, from 0 up to AICh minus 1.
            for (i = 0; i < AICh; i++) {
                // Channel 0 on the gas modules has no low limit, so its low box is left as it is.
                if (i == 0 && (gIO.module.ID.IndexOf("CL205") >= 0 || gIO.module.ID.IndexOf("CL206") >= 0)) {

                }
                else {
                    // Low limit reads use 0 for the low side, matching the writes.
                    cDebug = new CmdDebug("Get_Low_AlarmLimit_" + i.ToString());
                    // fl is overwritten only by a successful read. A failed read leaves the text
                    // box alone.
                    ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cDebug, i, 0, ref fl);
                    // Boxes are written only after a successful read, so a failed channel keeps
                    // its old text.
                    if (ret == 0) {
                        // Modbus returns hundredths. For example, 2550 is shown as 25.5.
                        if (gIO.useProtocol > 0) _txtHL[i].Text = (fl / 100).ToString();
                        else _txtHL[i].Text = fl.ToString();
                    }
                }

                // The high limit is read for every channel, including the gas channel.
                cDebug = new CmdDebug("Get_High_AlarmLimit_" + i.ToString());
                // 1 selects the high side, as in the write.
                ret = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cDebug, i, 1, ref fh);
                // A failed high-limit read leaves the box unchanged.
                if (ret == 0) {
                    // Example: a Modbus value of 3000 is shown as 30.
                    if (gIO.useProtocol > 0) _txtHH[i].Text = (fh / 100).ToString();
                    else _txtHH[i].Text = fh.ToString();
                }
                // The mode is read last for each channel, into the shared ch.
                cDebug = new CmdDebug("GetAI_ChAlarmMode_" + i.ToString());
                // ch keeps its previous value if this read fails, but it is used only on success.
                ret = AIProtocol.GetAI_ChAlarmMode(gIO, ref cDebug, i, ref ch);
                // Only a successful read moves the combo selection.
                if (ret == 0) {
                    // The mode number is used directly as the combo index, so it must stay 0 to 2
                    // to match the three items.
                    _cboHA[i].SelectedIndex = ch;
                    // find records whether any channel has a mode other than disabled.
                    if (ch != 0) find = true;
                }
            }
            // When any channel has an alarm enabled, manual DO control is locked, since the module
            // drives the output from alarms then.
            if (find) this.panelDO.Enabled = false;
            else
                this.panelDO.Enabled = true;

            // This debug record is replaced two lines later before any call uses it.
            cDebug = new CmdDebug("GetBuzzerEnStatus");


            // The earlier 6-byte buffer is replaced so the status array matches the channel count
            // the module reports.
            enStsMode = new byte[AICh];
            // The debug record for the buzzer status read.
            cDebug = new CmdDebug("GetBuzzerEnStatus");
            // The return code is not checked before the loop, so the checkboxes follow whatever
            // the array holds after the call.
            ret = AIProtocol.GetDLBuzzerEnStatus(gIO, ref cDebug, ref enableBuzzr, enStsMode);
            // One checkbox per channel, in the same order as the arrays above.
            for (i = 0; i < AICh; i++) {
                // Only the exact value 1 ticks a box. Any other value clears it.
                if (enStsMode[i] == 1) cBox[i].Checked = true; else cBox[i].Checked = false;
            }
            // Only the buzzer status result is returned. Failures of earlier reads are not
            // reported.
            return ret;
        }
		
		/// <summary>
		/// Replaces the event list with the stored command table. Each entry appears as four lines:
		/// name, command, reply and status.
		/// </summary>
		private void btnShowCmd_Click(object sender, System.EventArgs e)
		{
			// The list is cleared first, so earlier events disappear even if the table is empty.
			lstEvent.Items.Clear();
			// Protocol values below 1 use the DCON table, and the rest use the Modbus table.
			if(gIO.useProtocol < 1)
			{
				// The returned list is read in order, and its entries are listed as they are
				// stored.
				List<DCONReg> DCONList = gIO.ShowDCONTable();
				// An empty table leaves the list empty.
				if(DCONList.Count > 0)
				{					
					// Each register adds four rows, so n registers give 4n items.
					foreach(DCONReg reg in DCONList)
					{
						lstEvent.Items.Add(reg.cmdName);
						lstEvent.Items.Add("cmd = "  + reg.cmd);
						lstEvent.Items.Add("rec = "  + reg.rec);
						lstEvent.Items.Add("err = "  +  reg.recStatus);
					}						
				}
			}
			else
			{
				// Modbus registers use the same four-line layout as DCON.
				List<ModbusReg> mReg = gIO.ShowModbusTable();
				if(mReg.Count > 0)
				{					
					foreach(ModbusReg reg in mReg)
					{
						// The name line comes first, followed by the command, reply and status
						// lines.
						lstEvent.Items.Add(reg.cmdName);
						lstEvent.Items.Add("cmd = "  + reg.cmd);
						lstEvent.Items.Add("rec = "  + reg.rec);
						lstEvent.Items.Add("err = "  +  reg.recStatus);						
					}						
				}
			}
		}

        /// <summary>
        /// Rebuilds the Summary tab from the current gIO lists without polling the module.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh is disabled offline once a file summary has been built.
            UpdateSummarize();
        }

        /// <summary>
        /// Hands the summary save to gIO, so the file contents come from gIO.
        /// </summary>
        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // The form does not re-read the module before saving.
            gIO.SaveIOSummary();
        }

        /// <summary>
        /// Releases the designer component container when one exists, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and the container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs in every case, including finalization with disposing false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every designer control and wires their events. ConfigID relies on
        /// tbConfiguration being added to tabAI first. Clear_Low_Latch and Clear_High_Latch rely on
        /// each latch button's Tag, and WriteDOBit parses cKDO0's Tag "0".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDL110));
            this.lbTemp = new System.Windows.Forms.Label();
            this.btnLux_Up_Offset = new System.Windows.Forms.Button();
            this.btnLux_Down_Offset = new System.Windows.Forms.Button();
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBase = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.panelLatch = new System.Windows.Forms.Panel();
            this.lbLAlarmDewF = new System.Windows.Forms.Label();
            this.btnLClearDewF = new System.Windows.Forms.Button();
            this.lbLAlarmTempF = new System.Windows.Forms.Label();
            this.btnLClearTempF = new System.Windows.Forms.Button();
            this.lbHAlarmDewF = new System.Windows.Forms.Label();
            this.btnHClearDewF = new System.Windows.Forms.Button();
            this.lbHAlarmTempF = new System.Windows.Forms.Label();
            this.btnHClearTempF = new System.Windows.Forms.Button();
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
            this.lbLAlarmLux = new System.Windows.Forms.Label();
            this.btnHClearCO = new System.Windows.Forms.Button();
            this.lbHAlarmLux = new System.Windows.Forms.Label();
            this.lbHAlm = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoLux1 = new System.Windows.Forms.RadioButton();
            this.rdoLux10 = new System.Windows.Forms.RadioButton();
            this.txtLuxOffset = new System.Windows.Forms.TextBox();
            this.txtAIAmbient = new System.Windows.Forms.TextBox();
            this.lbAmbient = new System.Windows.Forms.Label();
            this.panelTemp = new System.Windows.Forms.Panel();
            this.lbDegree = new System.Windows.Forms.Label();
            this.btnHumidityUp = new System.Windows.Forms.Button();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.txtTemperatureOffset = new System.Windows.Forms.TextBox();
            this.rdo1th = new System.Windows.Forms.RadioButton();
            this.btnTemperatureDown = new System.Windows.Forms.Button();
            this.btnTemperatureUp = new System.Windows.Forms.Button();
            this.btnHumidityDown = new System.Windows.Forms.Button();
            this.txtHumidityOffset = new System.Windows.Forms.TextBox();
            this.txtAIDewC = new System.Windows.Forms.TextBox();
            this.txtAIHumid = new System.Windows.Forms.TextBox();
            this.picDT = new System.Windows.Forms.PictureBox();
            this.txtAITempF = new System.Windows.Forms.TextBox();
            this.picTF = new System.Windows.Forms.PictureBox();
            this.picT = new System.Windows.Forms.PictureBox();
            this.txtAITempC = new System.Windows.Forms.TextBox();
            this.lbTempF = new System.Windows.Forms.Label();
            this.txtAIDewF = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.picDTF = new System.Windows.Forms.PictureBox();
            this.lbDew = new System.Windows.Forms.Label();
            this.lbHumidity = new System.Windows.Forms.Label();
            this.tbAlarm = new System.Windows.Forms.TabPage();
            this.ckHDewF = new System.Windows.Forms.CheckBox();
            this.ckHTemF = new System.Windows.Forms.CheckBox();
            this.lbAlmDewF = new System.Windows.Forms.Label();
            this.lbAlmTempF = new System.Windows.Forms.Label();
            this.txtDewLF = new System.Windows.Forms.TextBox();
            this.txtDewHF = new System.Windows.Forms.TextBox();
            this.txtTempLF = new System.Windows.Forms.TextBox();
            this.txtTempHF = new System.Windows.Forms.TextBox();
            this.cboDewF = new System.Windows.Forms.ComboBox();
            this.cboTempF = new System.Windows.Forms.ComboBox();
            this.cboBuzzer = new System.Windows.Forms.ComboBox();
            this.lbSec = new System.Windows.Forms.Label();
            this.txtBuzzer = new System.Windows.Forms.TextBox();
            this.lbAlmBuzzer = new System.Windows.Forms.Label();
            this.ckHDewC = new System.Windows.Forms.CheckBox();
            this.ckHTemC = new System.Windows.Forms.CheckBox();
            this.ckHHum = new System.Windows.Forms.CheckBox();
            this.ckHAmb = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbAlmDewC = new System.Windows.Forms.Label();
            this.lbAlmHum = new System.Windows.Forms.Label();
            this.lbAlmTempC = new System.Windows.Forms.Label();
            this.lbAlmLux = new System.Windows.Forms.Label();
            this.txtDewLC = new System.Windows.Forms.TextBox();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.txtDewHC = new System.Windows.Forms.TextBox();
            this.txtTempLC = new System.Windows.Forms.TextBox();
            this.txtTempHC = new System.Windows.Forms.TextBox();
            this.lbAlarmMode = new System.Windows.Forms.Label();
            this.txtHumL = new System.Windows.Forms.TextBox();
            this.txtHumH = new System.Windows.Forms.TextBox();
            this.cboDewC = new System.Windows.Forms.ComboBox();
            this.txtAmbL = new System.Windows.Forms.TextBox();
            this.cboAmbient = new System.Windows.Forms.ComboBox();
            this.txtAmbH = new System.Windows.Forms.TextBox();
            this.cboTempC = new System.Windows.Forms.ComboBox();
            this.lbLowAlarm = new System.Windows.Forms.Label();
            this.lbHighAlarm = new System.Windows.Forms.Label();
            this.cboHumid = new System.Windows.Forms.ComboBox();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.panelDO = new System.Windows.Forms.Panel();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.cKDO0 = new System.Windows.Forms.CheckBox();
            this.lbDO0 = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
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
            this.label5 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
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
            this.panelLatch.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelTemp.SuspendLayout();
            this.tbAlarm.SuspendLayout();
            this.tbDO.SuspendLayout();
            this.panelDO.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTemp
            // 
            this.lbTemp.Location = new System.Drawing.Point(12, 89);
            this.lbTemp.Name = "lbTemp";
            this.lbTemp.Size = new System.Drawing.Size(131, 19);
            this.lbTemp.Text = "Temperature (C)";
            // 
            // btnLux_Up_Offset
            // 
            this.btnLux_Up_Offset.Location = new System.Drawing.Point(15, 53);
            this.btnLux_Up_Offset.Name = "btnLux_Up_Offset";
            this.btnLux_Up_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnLux_Up_Offset.TabIndex = 203;
            this.btnLux_Up_Offset.Tag = "0";
            this.btnLux_Up_Offset.Text = "+";
            this.btnLux_Up_Offset.Click += new System.EventHandler(this.btnLux_Up_Offset_Click);
            // 
            // btnLux_Down_Offset
            // 
            this.btnLux_Down_Offset.Location = new System.Drawing.Point(36, 53);
            this.btnLux_Down_Offset.Name = "btnLux_Down_Offset";
            this.btnLux_Down_Offset.Size = new System.Drawing.Size(21, 23);
            this.btnLux_Down_Offset.TabIndex = 204;
            this.btnLux_Down_Offset.Tag = "1";
            this.btnLux_Down_Offset.Text = "-";
            this.btnLux_Down_Offset.Click += new System.EventHandler(this.btnLux_Down_Offset_Click);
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
            this.tabAI.Location = new System.Drawing.Point(3, 2);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(849, 384);
            this.tabAI.TabIndex = 134;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(841, 355);
            this.tbConfiguration.Text = "Configuration";
            // 
            // lbBase
            // 
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(608, 272);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(120, 22);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(524, 309);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(224, 28);
            this.btnSetting.TabIndex = 112;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // tbAI
            // 
            this.tbAI.Controls.Add(this.panelLatch);
            this.tbAI.Controls.Add(this.panel2);
            this.tbAI.Controls.Add(this.panelTemp);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(841, 355);
            this.tbAI.Text = "AI";
            // 
            // panelLatch
            // 
            this.panelLatch.Controls.Add(this.lbLAlarmDewF);
            this.panelLatch.Controls.Add(this.btnLClearDewF);
            this.panelLatch.Controls.Add(this.lbLAlarmTempF);
            this.panelLatch.Controls.Add(this.btnLClearTempF);
            this.panelLatch.Controls.Add(this.lbHAlarmDewF);
            this.panelLatch.Controls.Add(this.btnHClearDewF);
            this.panelLatch.Controls.Add(this.lbHAlarmTempF);
            this.panelLatch.Controls.Add(this.btnHClearTempF);
            this.panelLatch.Controls.Add(this.lbLAlarmDewC);
            this.panelLatch.Controls.Add(this.btnLClearDewC);
            this.panelLatch.Controls.Add(this.lbLAlarmHumid);
            this.panelLatch.Controls.Add(this.btnLClearHumid);
            this.panelLatch.Controls.Add(this.lbLAlarmTempC);
            this.panelLatch.Controls.Add(this.btnLClearTempC);
            this.panelLatch.Controls.Add(this.lbLAlm);
            this.panelLatch.Controls.Add(this.btnHClearCO2);
            this.panelLatch.Controls.Add(this.lbHAlarmDewC);
            this.panelLatch.Controls.Add(this.btnHClearDewC);
            this.panelLatch.Controls.Add(this.lbHAlarmHumid);
            this.panelLatch.Controls.Add(this.btnHClearHumid);
            this.panelLatch.Controls.Add(this.lbHAlarmTempC);
            this.panelLatch.Controls.Add(this.btnHClearTempC);
            this.panelLatch.Controls.Add(this.lbLAlarmLux);
            this.panelLatch.Controls.Add(this.btnHClearCO);
            this.panelLatch.Controls.Add(this.lbHAlarmLux);
            this.panelLatch.Controls.Add(this.lbHAlm);
            this.panelLatch.Location = new System.Drawing.Point(481, 4);
            this.panelLatch.Name = "panelLatch";
            this.panelLatch.Size = new System.Drawing.Size(348, 328);
            // 
            // lbLAlarmDewF
            // 
            this.lbLAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewF.Location = new System.Drawing.Point(12, 288);
            this.lbLAlarmDewF.Name = "lbLAlarmDewF";
            this.lbLAlarmDewF.Size = new System.Drawing.Size(50, 23);
            // 
            // btnLClearDewF
            // 
            this.btnLClearDewF.Location = new System.Drawing.Point(70, 288);
            this.btnLClearDewF.Name = "btnLClearDewF";
            this.btnLClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearDewF.TabIndex = 382;
            this.btnLClearDewF.Tag = "DewF";
            this.btnLClearDewF.Text = "Clear Latch";
            this.btnLClearDewF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlarmTempF
            // 
            this.lbLAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmTempF.Location = new System.Drawing.Point(12, 220);
            this.lbLAlarmTempF.Name = "lbLAlarmTempF";
            this.lbLAlarmTempF.Size = new System.Drawing.Size(50, 23);
            // 
            // btnLClearTempF
            // 
            this.btnLClearTempF.Location = new System.Drawing.Point(70, 220);
            this.btnLClearTempF.Name = "btnLClearTempF";
            this.btnLClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempF.TabIndex = 381;
            this.btnLClearTempF.Tag = "TemperatureF";
            this.btnLClearTempF.Text = "Clear Latch";
            this.btnLClearTempF.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmDewF
            // 
            this.lbHAlarmDewF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewF.Location = new System.Drawing.Point(194, 288);
            this.lbHAlarmDewF.Name = "lbHAlarmDewF";
            this.lbHAlarmDewF.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearDewF
            // 
            this.btnHClearDewF.Location = new System.Drawing.Point(252, 288);
            this.btnHClearDewF.Name = "btnHClearDewF";
            this.btnHClearDewF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearDewF.TabIndex = 380;
            this.btnHClearDewF.Tag = "DewF";
            this.btnHClearDewF.Text = "Clear Latch";
            this.btnHClearDewF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmTempF
            // 
            this.lbHAlarmTempF.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTempF.Location = new System.Drawing.Point(194, 221);
            this.lbHAlarmTempF.Name = "lbHAlarmTempF";
            this.lbHAlarmTempF.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearTempF
            // 
            this.btnHClearTempF.Location = new System.Drawing.Point(252, 221);
            this.btnHClearTempF.Name = "btnHClearTempF";
            this.btnHClearTempF.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempF.TabIndex = 379;
            this.btnHClearTempF.Tag = "TemperatureF";
            this.btnHClearTempF.Text = "Clear Latch";
            this.btnHClearTempF.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbLAlarmDewC
            // 
            this.lbLAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmDewC.Location = new System.Drawing.Point(12, 258);
            this.lbLAlarmDewC.Name = "lbLAlarmDewC";
            this.lbLAlarmDewC.Size = new System.Drawing.Size(50, 23);
            // 
            // btnLClearDewC
            // 
            this.btnLClearDewC.Location = new System.Drawing.Point(70, 258);
            this.btnLClearDewC.Name = "btnLClearDewC";
            this.btnLClearDewC.Size = new System.Drawing.Size(88, 23);
            this.btnLClearDewC.TabIndex = 357;
            this.btnLClearDewC.Tag = "DewC";
            this.btnLClearDewC.Text = "Clear Latch";
            this.btnLClearDewC.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlarmHumid
            // 
            this.lbLAlarmHumid.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmHumid.Location = new System.Drawing.Point(12, 154);
            this.lbLAlarmHumid.Name = "lbLAlarmHumid";
            this.lbLAlarmHumid.Size = new System.Drawing.Size(50, 23);
            // 
            // btnLClearHumid
            // 
            this.btnLClearHumid.Location = new System.Drawing.Point(70, 153);
            this.btnLClearHumid.Name = "btnLClearHumid";
            this.btnLClearHumid.Size = new System.Drawing.Size(88, 23);
            this.btnLClearHumid.TabIndex = 356;
            this.btnLClearHumid.Tag = "Humidity";
            this.btnLClearHumid.Text = "Clear Latch";
            this.btnLClearHumid.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlarmTempC
            // 
            this.lbLAlarmTempC.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmTempC.Location = new System.Drawing.Point(12, 191);
            this.lbLAlarmTempC.Name = "lbLAlarmTempC";
            this.lbLAlarmTempC.Size = new System.Drawing.Size(50, 23);
            // 
            // btnLClearTempC
            // 
            this.btnLClearTempC.Location = new System.Drawing.Point(70, 191);
            this.btnLClearTempC.Name = "btnLClearTempC";
            this.btnLClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnLClearTempC.TabIndex = 355;
            this.btnLClearTempC.Tag = "TemperatureC";
            this.btnLClearTempC.Text = "Clear Latch";
            this.btnLClearTempC.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbLAlm
            // 
            this.lbLAlm.Location = new System.Drawing.Point(12, 11);
            this.lbLAlm.Name = "lbLAlm";
            this.lbLAlm.Size = new System.Drawing.Size(76, 19);
            this.lbLAlm.Text = "Low Alarm ";
            // 
            // btnHClearCO2
            // 
            this.btnHClearCO2.Location = new System.Drawing.Point(70, 56);
            this.btnHClearCO2.Name = "btnHClearCO2";
            this.btnHClearCO2.Size = new System.Drawing.Size(88, 23);
            this.btnHClearCO2.TabIndex = 354;
            this.btnHClearCO2.Tag = "LUX";
            this.btnHClearCO2.Text = "Clear Latch";
            this.btnHClearCO2.Click += new System.EventHandler(this.Clear_Low_Latch);
            // 
            // lbHAlarmDewC
            // 
            this.lbHAlarmDewC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmDewC.Location = new System.Drawing.Point(194, 258);
            this.lbHAlarmDewC.Name = "lbHAlarmDewC";
            this.lbHAlarmDewC.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearDewC
            // 
            this.btnHClearDewC.Location = new System.Drawing.Point(252, 258);
            this.btnHClearDewC.Name = "btnHClearDewC";
            this.btnHClearDewC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearDewC.TabIndex = 353;
            this.btnHClearDewC.Tag = "DewC";
            this.btnHClearDewC.Text = "Clear Latch";
            this.btnHClearDewC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmHumid
            // 
            this.lbHAlarmHumid.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmHumid.Location = new System.Drawing.Point(194, 155);
            this.lbHAlarmHumid.Name = "lbHAlarmHumid";
            this.lbHAlarmHumid.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearHumid
            // 
            this.btnHClearHumid.Location = new System.Drawing.Point(252, 154);
            this.btnHClearHumid.Name = "btnHClearHumid";
            this.btnHClearHumid.Size = new System.Drawing.Size(88, 23);
            this.btnHClearHumid.TabIndex = 352;
            this.btnHClearHumid.Tag = "Humidity";
            this.btnHClearHumid.Text = "Clear Latch";
            this.btnHClearHumid.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmTempC
            // 
            this.lbHAlarmTempC.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmTempC.Location = new System.Drawing.Point(194, 192);
            this.lbHAlarmTempC.Name = "lbHAlarmTempC";
            this.lbHAlarmTempC.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearTempC
            // 
            this.btnHClearTempC.Location = new System.Drawing.Point(252, 192);
            this.btnHClearTempC.Name = "btnHClearTempC";
            this.btnHClearTempC.Size = new System.Drawing.Size(88, 23);
            this.btnHClearTempC.TabIndex = 351;
            this.btnHClearTempC.Tag = "TemperatureC";
            this.btnHClearTempC.Text = "Clear Latch";
            this.btnHClearTempC.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbLAlarmLux
            // 
            this.lbLAlarmLux.BackColor = System.Drawing.Color.Red;
            this.lbLAlarmLux.Location = new System.Drawing.Point(12, 58);
            this.lbLAlarmLux.Name = "lbLAlarmLux";
            this.lbLAlarmLux.Size = new System.Drawing.Size(50, 23);
            // 
            // btnHClearCO
            // 
            this.btnHClearCO.Location = new System.Drawing.Point(252, 59);
            this.btnHClearCO.Name = "btnHClearCO";
            this.btnHClearCO.Size = new System.Drawing.Size(88, 23);
            this.btnHClearCO.TabIndex = 350;
            this.btnHClearCO.Tag = "LUX";
            this.btnHClearCO.Text = "Clear Latch";
            this.btnHClearCO.Click += new System.EventHandler(this.Clear_High_Latch);
            // 
            // lbHAlarmLux
            // 
            this.lbHAlarmLux.BackColor = System.Drawing.Color.Red;
            this.lbHAlarmLux.Location = new System.Drawing.Point(194, 59);
            this.lbHAlarmLux.Name = "lbHAlarmLux";
            this.lbHAlarmLux.Size = new System.Drawing.Size(50, 23);
            // 
            // lbHAlm
            // 
            this.lbHAlm.Location = new System.Drawing.Point(193, 8);
            this.lbHAlm.Name = "lbHAlm";
            this.lbHAlm.Size = new System.Drawing.Size(76, 19);
            this.lbHAlm.Text = "High Alarm ";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.txtAIAmbient);
            this.panel2.Controls.Add(this.lbAmbient);
            this.panel2.Location = new System.Drawing.Point(5, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(470, 98);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.rdoLux1);
            this.panel3.Controls.Add(this.rdoLux10);
            this.panel3.Controls.Add(this.btnLux_Up_Offset);
            this.panel3.Controls.Add(this.btnLux_Down_Offset);
            this.panel3.Controls.Add(this.txtLuxOffset);
            this.panel3.Location = new System.Drawing.Point(312, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(136, 90);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 19);
            this.label1.Text = "Degree of offset";
            // 
            // rdoLux1
            // 
            this.rdoLux1.Checked = true;
            this.rdoLux1.Location = new System.Drawing.Point(15, 26);
            this.rdoLux1.Name = "rdoLux1";
            this.rdoLux1.Size = new System.Drawing.Size(44, 19);
            this.rdoLux1.TabIndex = 279;
            this.rdoLux1.Text = "1";
            // 
            // rdoLux10
            // 
            this.rdoLux10.Location = new System.Drawing.Point(65, 26);
            this.rdoLux10.Name = "rdoLux10";
            this.rdoLux10.Size = new System.Drawing.Size(48, 19);
            this.rdoLux10.TabIndex = 280;
            this.rdoLux10.TabStop = false;
            this.rdoLux10.Text = "10";
            // 
            // txtLuxOffset
            // 
            this.txtLuxOffset.Location = new System.Drawing.Point(57, 53);
            this.txtLuxOffset.Name = "txtLuxOffset";
            this.txtLuxOffset.Size = new System.Drawing.Size(59, 23);
            this.txtLuxOffset.TabIndex = 205;
            // 
            // txtAIAmbient
            // 
            this.txtAIAmbient.Location = new System.Drawing.Point(190, 59);
            this.txtAIAmbient.Name = "txtAIAmbient";
            this.txtAIAmbient.Size = new System.Drawing.Size(85, 23);
            this.txtAIAmbient.TabIndex = 82;
            // 
            // lbAmbient
            // 
            this.lbAmbient.Location = new System.Drawing.Point(4, 59);
            this.lbAmbient.Name = "lbAmbient";
            this.lbAmbient.Size = new System.Drawing.Size(149, 19);
            this.lbAmbient.Text = "Ambient Light (lux)";
            // 
            // panelTemp
            // 
            this.panelTemp.Controls.Add(this.lbDegree);
            this.panelTemp.Controls.Add(this.btnHumidityUp);
            this.panelTemp.Controls.Add(this.rdo1);
            this.panelTemp.Controls.Add(this.txtTemperatureOffset);
            this.panelTemp.Controls.Add(this.rdo1th);
            this.panelTemp.Controls.Add(this.btnTemperatureDown);
            this.panelTemp.Controls.Add(this.btnTemperatureUp);
            this.panelTemp.Controls.Add(this.btnHumidityDown);
            this.panelTemp.Controls.Add(this.txtHumidityOffset);
            this.panelTemp.Controls.Add(this.txtAIDewC);
            this.panelTemp.Controls.Add(this.txtAIHumid);
            this.panelTemp.Controls.Add(this.picDT);
            this.panelTemp.Controls.Add(this.txtAITempF);
            this.panelTemp.Controls.Add(this.picTF);
            this.panelTemp.Controls.Add(this.picT);
            this.panelTemp.Controls.Add(this.txtAITempC);
            this.panelTemp.Controls.Add(this.lbTempF);
            this.panelTemp.Controls.Add(this.txtAIDewF);
            this.panelTemp.Controls.Add(this.label2);
            this.panelTemp.Controls.Add(this.picDTF);
            this.panelTemp.Controls.Add(this.lbDew);
            this.panelTemp.Controls.Add(this.lbHumidity);
            this.panelTemp.Controls.Add(this.lbTemp);
            this.panelTemp.Location = new System.Drawing.Point(5, 107);
            this.panelTemp.Name = "panelTemp";
            this.panelTemp.Size = new System.Drawing.Size(470, 225);
            // 
            // lbDegree
            // 
            this.lbDegree.Location = new System.Drawing.Point(324, 12);
            this.lbDegree.Name = "lbDegree";
            this.lbDegree.Size = new System.Drawing.Size(108, 19);
            this.lbDegree.Text = "Degree of offset";
            // 
            // btnHumidityUp
            // 
            this.btnHumidityUp.Location = new System.Drawing.Point(327, 55);
            this.btnHumidityUp.Name = "btnHumidityUp";
            this.btnHumidityUp.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityUp.TabIndex = 299;
            this.btnHumidityUp.Text = "+";
            this.btnHumidityUp.Click += new System.EventHandler(this.btnHumidityUp_Click);
            // 
            // rdo1
            // 
            this.rdo1.Checked = true;
            this.rdo1.Location = new System.Drawing.Point(326, 30);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(44, 19);
            this.rdo1.TabIndex = 297;
            this.rdo1.Text = "1";
            // 
            // txtTemperatureOffset
            // 
            this.txtTemperatureOffset.Location = new System.Drawing.Point(369, 89);
            this.txtTemperatureOffset.Name = "txtTemperatureOffset";
            this.txtTemperatureOffset.Size = new System.Drawing.Size(59, 23);
            this.txtTemperatureOffset.TabIndex = 304;
            // 
            // rdo1th
            // 
            this.rdo1th.Location = new System.Drawing.Point(376, 30);
            this.rdo1th.Name = "rdo1th";
            this.rdo1th.Size = new System.Drawing.Size(48, 19);
            this.rdo1th.TabIndex = 298;
            this.rdo1th.TabStop = false;
            this.rdo1th.Text = "0.1";
            // 
            // btnTemperatureDown
            // 
            this.btnTemperatureDown.Location = new System.Drawing.Point(348, 89);
            this.btnTemperatureDown.Name = "btnTemperatureDown";
            this.btnTemperatureDown.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureDown.TabIndex = 303;
            this.btnTemperatureDown.Text = "-";
            this.btnTemperatureDown.Click += new System.EventHandler(this.btnTemperatureDown_Click);
            // 
            // btnTemperatureUp
            // 
            this.btnTemperatureUp.Location = new System.Drawing.Point(327, 89);
            this.btnTemperatureUp.Name = "btnTemperatureUp";
            this.btnTemperatureUp.Size = new System.Drawing.Size(21, 23);
            this.btnTemperatureUp.TabIndex = 302;
            this.btnTemperatureUp.Text = "+";
            this.btnTemperatureUp.Click += new System.EventHandler(this.btnTemperatureUp_Click);
            // 
            // btnHumidityDown
            // 
            this.btnHumidityDown.Location = new System.Drawing.Point(348, 55);
            this.btnHumidityDown.Name = "btnHumidityDown";
            this.btnHumidityDown.Size = new System.Drawing.Size(21, 23);
            this.btnHumidityDown.TabIndex = 300;
            this.btnHumidityDown.Text = "-";
            this.btnHumidityDown.Click += new System.EventHandler(this.btnHumidityDown_Click);
            // 
            // txtHumidityOffset
            // 
            this.txtHumidityOffset.Location = new System.Drawing.Point(369, 55);
            this.txtHumidityOffset.Name = "txtHumidityOffset";
            this.txtHumidityOffset.Size = new System.Drawing.Size(59, 23);
            this.txtHumidityOffset.TabIndex = 301;
            // 
            // txtAIDewC
            // 
            this.txtAIDewC.Location = new System.Drawing.Point(190, 152);
            this.txtAIDewC.Name = "txtAIDewC";
            this.txtAIDewC.Size = new System.Drawing.Size(85, 23);
            this.txtAIDewC.TabIndex = 290;
            // 
            // txtAIHumid
            // 
            this.txtAIHumid.Location = new System.Drawing.Point(190, 51);
            this.txtAIHumid.Name = "txtAIHumid";
            this.txtAIHumid.Size = new System.Drawing.Size(85, 23);
            this.txtAIHumid.TabIndex = 289;
            // 
            // picDT
            // 
            this.picDT.Image = ((System.Drawing.Image)(resources.GetObject("picDT.Image")));
            this.picDT.Location = new System.Drawing.Point(281, 152);
            this.picDT.Name = "picDT";
            this.picDT.Size = new System.Drawing.Size(23, 23);
            this.picDT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAITempF
            // 
            this.txtAITempF.Location = new System.Drawing.Point(190, 114);
            this.txtAITempF.Name = "txtAITempF";
            this.txtAITempF.Size = new System.Drawing.Size(85, 23);
            this.txtAITempF.TabIndex = 292;
            // 
            // picTF
            // 
            this.picTF.Image = ((System.Drawing.Image)(resources.GetObject("picTF.Image")));
            this.picTF.Location = new System.Drawing.Point(281, 114);
            this.picTF.Name = "picTF";
            this.picTF.Size = new System.Drawing.Size(23, 23);
            this.picTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // picT
            // 
            this.picT.Image = ((System.Drawing.Image)(resources.GetObject("picT.Image")));
            this.picT.Location = new System.Drawing.Point(281, 85);
            this.picT.Name = "picT";
            this.picT.Size = new System.Drawing.Size(23, 23);
            this.picT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // txtAITempC
            // 
            this.txtAITempC.Location = new System.Drawing.Point(190, 85);
            this.txtAITempC.Name = "txtAITempC";
            this.txtAITempC.Size = new System.Drawing.Size(85, 23);
            this.txtAITempC.TabIndex = 291;
            // 
            // lbTempF
            // 
            this.lbTempF.Location = new System.Drawing.Point(12, 114);
            this.lbTempF.Name = "lbTempF";
            this.lbTempF.Size = new System.Drawing.Size(146, 19);
            this.lbTempF.Text = "Temperature (F)";
            // 
            // txtAIDewF
            // 
            this.txtAIDewF.Location = new System.Drawing.Point(190, 181);
            this.txtAIDewF.Name = "txtAIDewF";
            this.txtAIDewF.Size = new System.Drawing.Size(85, 23);
            this.txtAIDewF.TabIndex = 284;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 19);
            this.label2.Text = "Dew Point Temperature (F)";
            // 
            // picDTF
            // 
            this.picDTF.Image = ((System.Drawing.Image)(resources.GetObject("picDTF.Image")));
            this.picDTF.Location = new System.Drawing.Point(281, 181);
            this.picDTF.Name = "picDTF";
            this.picDTF.Size = new System.Drawing.Size(23, 23);
            this.picDTF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbDew
            // 
            this.lbDew.Location = new System.Drawing.Point(12, 156);
            this.lbDew.Name = "lbDew";
            this.lbDew.Size = new System.Drawing.Size(158, 19);
            this.lbDew.Text = "Dew Point Temperature (C)";
            // 
            // lbHumidity
            // 
            this.lbHumidity.Location = new System.Drawing.Point(12, 55);
            this.lbHumidity.Name = "lbHumidity";
            this.lbHumidity.Size = new System.Drawing.Size(90, 19);
            this.lbHumidity.Text = "Humidity (%)";
            // 
            // tbAlarm
            // 
            this.tbAlarm.Controls.Add(this.ckHDewF);
            this.tbAlarm.Controls.Add(this.ckHTemF);
            this.tbAlarm.Controls.Add(this.lbAlmDewF);
            this.tbAlarm.Controls.Add(this.lbAlmTempF);
            this.tbAlarm.Controls.Add(this.txtDewLF);
            this.tbAlarm.Controls.Add(this.txtDewHF);
            this.tbAlarm.Controls.Add(this.txtTempLF);
            this.tbAlarm.Controls.Add(this.txtTempHF);
            this.tbAlarm.Controls.Add(this.cboDewF);
            this.tbAlarm.Controls.Add(this.cboTempF);
            this.tbAlarm.Controls.Add(this.cboBuzzer);
            this.tbAlarm.Controls.Add(this.lbSec);
            this.tbAlarm.Controls.Add(this.txtBuzzer);
            this.tbAlarm.Controls.Add(this.lbAlmBuzzer);
            this.tbAlarm.Controls.Add(this.ckHDewC);
            this.tbAlarm.Controls.Add(this.ckHTemC);
            this.tbAlarm.Controls.Add(this.ckHHum);
            this.tbAlarm.Controls.Add(this.ckHAmb);
            this.tbAlarm.Controls.Add(this.label7);
            this.tbAlarm.Controls.Add(this.lbAlmDewC);
            this.tbAlarm.Controls.Add(this.lbAlmHum);
            this.tbAlarm.Controls.Add(this.lbAlmTempC);
            this.tbAlarm.Controls.Add(this.lbAlmLux);
            this.tbAlarm.Controls.Add(this.txtDewLC);
            this.tbAlarm.Controls.Add(this.btnSetAlarm);
            this.tbAlarm.Controls.Add(this.txtDewHC);
            this.tbAlarm.Controls.Add(this.txtTempLC);
            this.tbAlarm.Controls.Add(this.txtTempHC);
            this.tbAlarm.Controls.Add(this.lbAlarmMode);
            this.tbAlarm.Controls.Add(this.txtHumL);
            this.tbAlarm.Controls.Add(this.txtHumH);
            this.tbAlarm.Controls.Add(this.cboDewC);
            this.tbAlarm.Controls.Add(this.txtAmbL);
            this.tbAlarm.Controls.Add(this.cboAmbient);
            this.tbAlarm.Controls.Add(this.txtAmbH);
            this.tbAlarm.Controls.Add(this.cboTempC);
            this.tbAlarm.Controls.Add(this.lbLowAlarm);
            this.tbAlarm.Controls.Add(this.lbHighAlarm);
            this.tbAlarm.Controls.Add(this.cboHumid);
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(841, 355);
            this.tbAlarm.Text = "Alarm";
            // 
            // ckHDewF
            // 
            this.ckHDewF.Location = new System.Drawing.Point(576, 230);
            this.ckHDewF.Name = "ckHDewF";
            this.ckHDewF.Size = new System.Drawing.Size(25, 17);
            this.ckHDewF.TabIndex = 390;
            // 
            // ckHTemF
            // 
            this.ckHTemF.Location = new System.Drawing.Point(576, 164);
            this.ckHTemF.Name = "ckHTemF";
            this.ckHTemF.Size = new System.Drawing.Size(25, 17);
            this.ckHTemF.TabIndex = 389;
            // 
            // lbAlmDewF
            // 
            this.lbAlmDewF.Location = new System.Drawing.Point(13, 228);
            this.lbAlmDewF.Name = "lbAlmDewF";
            this.lbAlmDewF.Size = new System.Drawing.Size(182, 19);
            this.lbAlmDewF.Text = " Dew Point Temperature (F)";
            // 
            // lbAlmTempF
            // 
            this.lbAlmTempF.Location = new System.Drawing.Point(13, 162);
            this.lbAlmTempF.Name = "lbAlmTempF";
            this.lbAlmTempF.Size = new System.Drawing.Size(161, 19);
            this.lbAlmTempF.Text = "Temperature (F)";
            // 
            // txtDewLF
            // 
            this.txtDewLF.Location = new System.Drawing.Point(409, 227);
            this.txtDewLF.Name = "txtDewLF";
            this.txtDewLF.Size = new System.Drawing.Size(99, 23);
            this.txtDewLF.TabIndex = 388;
            // 
            // txtDewHF
            // 
            this.txtDewHF.Location = new System.Drawing.Point(292, 228);
            this.txtDewHF.Name = "txtDewHF";
            this.txtDewHF.Size = new System.Drawing.Size(99, 23);
            this.txtDewHF.TabIndex = 387;
            // 
            // txtTempLF
            // 
            this.txtTempLF.Location = new System.Drawing.Point(409, 162);
            this.txtTempLF.Name = "txtTempLF";
            this.txtTempLF.Size = new System.Drawing.Size(99, 23);
            this.txtTempLF.TabIndex = 386;
            // 
            // txtTempHF
            // 
            this.txtTempHF.Location = new System.Drawing.Point(292, 162);
            this.txtTempHF.Name = "txtTempHF";
            this.txtTempHF.Size = new System.Drawing.Size(99, 23);
            this.txtTempHF.TabIndex = 385;
            // 
            // cboDewF
            // 
            this.cboDewF.Items.Add("Disable");
            this.cboDewF.Items.Add("Momentary");
            this.cboDewF.Items.Add("Latched");
            this.cboDewF.Location = new System.Drawing.Point(201, 227);
            this.cboDewF.Name = "cboDewF";
            this.cboDewF.Size = new System.Drawing.Size(83, 23);
            this.cboDewF.TabIndex = 384;
            // 
            // cboTempF
            // 
            this.cboTempF.Items.Add("Disable");
            this.cboTempF.Items.Add("Momentary");
            this.cboTempF.Items.Add("Latched");
            this.cboTempF.Location = new System.Drawing.Point(201, 162);
            this.cboTempF.Name = "cboTempF";
            this.cboTempF.Size = new System.Drawing.Size(83, 23);
            this.cboTempF.TabIndex = 383;
            // 
            // cboBuzzer
            // 
            this.cboBuzzer.Items.Add("0~250 Sec");
            this.cboBuzzer.Items.Add("Continuously");
            this.cboBuzzer.Location = new System.Drawing.Point(201, 264);
            this.cboBuzzer.Name = "cboBuzzer";
            this.cboBuzzer.Size = new System.Drawing.Size(122, 23);
            this.cboBuzzer.TabIndex = 370;
            // 
            // lbSec
            // 
            this.lbSec.Location = new System.Drawing.Point(425, 269);
            this.lbSec.Name = "lbSec";
            this.lbSec.Size = new System.Drawing.Size(79, 19);
            this.lbSec.Text = "0 ~ 250 sec";
            // 
            // txtBuzzer
            // 
            this.txtBuzzer.Location = new System.Drawing.Point(344, 266);
            this.txtBuzzer.Name = "txtBuzzer";
            this.txtBuzzer.Size = new System.Drawing.Size(75, 23);
            this.txtBuzzer.TabIndex = 369;
            // 
            // lbAlmBuzzer
            // 
            this.lbAlmBuzzer.Location = new System.Drawing.Point(13, 266);
            this.lbAlmBuzzer.Name = "lbAlmBuzzer";
            this.lbAlmBuzzer.Size = new System.Drawing.Size(182, 19);
            this.lbAlmBuzzer.Text = " Buzzer On Alarm Time";
            // 
            // ckHDewC
            // 
            this.ckHDewC.Location = new System.Drawing.Point(576, 196);
            this.ckHDewC.Name = "ckHDewC";
            this.ckHDewC.Size = new System.Drawing.Size(25, 17);
            this.ckHDewC.TabIndex = 368;
            // 
            // ckHTemC
            // 
            this.ckHTemC.Location = new System.Drawing.Point(576, 131);
            this.ckHTemC.Name = "ckHTemC";
            this.ckHTemC.Size = new System.Drawing.Size(25, 17);
            this.ckHTemC.TabIndex = 367;
            // 
            // ckHHum
            // 
            this.ckHHum.Location = new System.Drawing.Point(576, 97);
            this.ckHHum.Name = "ckHHum";
            this.ckHHum.Size = new System.Drawing.Size(25, 17);
            this.ckHHum.TabIndex = 366;
            // 
            // ckHAmb
            // 
            this.ckHAmb.Location = new System.Drawing.Point(576, 57);
            this.ckHAmb.Name = "ckHAmb";
            this.ckHAmb.Size = new System.Drawing.Size(25, 17);
            this.ckHAmb.TabIndex = 365;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(521, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(141, 20);
            this.label7.Text = "Alarm Buzzer On";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbAlmDewC
            // 
            this.lbAlmDewC.Location = new System.Drawing.Point(13, 194);
            this.lbAlmDewC.Name = "lbAlmDewC";
            this.lbAlmDewC.Size = new System.Drawing.Size(182, 19);
            this.lbAlmDewC.Text = "Dew Point Temperature (C)";
            // 
            // lbAlmHum
            // 
            this.lbAlmHum.Location = new System.Drawing.Point(13, 95);
            this.lbAlmHum.Name = "lbAlmHum";
            this.lbAlmHum.Size = new System.Drawing.Size(90, 19);
            this.lbAlmHum.Text = "Humidity (%)";
            // 
            // lbAlmTempC
            // 
            this.lbAlmTempC.Location = new System.Drawing.Point(13, 129);
            this.lbAlmTempC.Name = "lbAlmTempC";
            this.lbAlmTempC.Size = new System.Drawing.Size(161, 19);
            this.lbAlmTempC.Text = "Temperature (C)";
            // 
            // lbAlmLux
            // 
            this.lbAlmLux.Location = new System.Drawing.Point(13, 55);
            this.lbAlmLux.Name = "lbAlmLux";
            this.lbAlmLux.Size = new System.Drawing.Size(149, 19);
            this.lbAlmLux.Text = "Ambient Light (lux)";
            // 
            // txtDewLC
            // 
            this.txtDewLC.Location = new System.Drawing.Point(409, 193);
            this.txtDewLC.Name = "txtDewLC";
            this.txtDewLC.Size = new System.Drawing.Size(99, 23);
            this.txtDewLC.TabIndex = 364;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(576, 298);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(175, 23);
            this.btnSetAlarm.TabIndex = 352;
            this.btnSetAlarm.Text = "Set Alarm Configurations";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // txtDewHC
            // 
            this.txtDewHC.Location = new System.Drawing.Point(292, 194);
            this.txtDewHC.Name = "txtDewHC";
            this.txtDewHC.Size = new System.Drawing.Size(99, 23);
            this.txtDewHC.TabIndex = 363;
            // 
            // txtTempLC
            // 
            this.txtTempLC.Location = new System.Drawing.Point(409, 129);
            this.txtTempLC.Name = "txtTempLC";
            this.txtTempLC.Size = new System.Drawing.Size(99, 23);
            this.txtTempLC.TabIndex = 362;
            // 
            // txtTempHC
            // 
            this.txtTempHC.Location = new System.Drawing.Point(292, 129);
            this.txtTempHC.Name = "txtTempHC";
            this.txtTempHC.Size = new System.Drawing.Size(99, 23);
            this.txtTempHC.TabIndex = 361;
            // 
            // lbAlarmMode
            // 
            this.lbAlarmMode.Location = new System.Drawing.Point(201, 23);
            this.lbAlarmMode.Name = "lbAlarmMode";
            this.lbAlarmMode.Size = new System.Drawing.Size(83, 18);
            this.lbAlarmMode.Text = "Alarm Mode";
            // 
            // txtHumL
            // 
            this.txtHumL.Location = new System.Drawing.Point(409, 91);
            this.txtHumL.Name = "txtHumL";
            this.txtHumL.Size = new System.Drawing.Size(99, 23);
            this.txtHumL.TabIndex = 360;
            // 
            // txtHumH
            // 
            this.txtHumH.Location = new System.Drawing.Point(292, 91);
            this.txtHumH.Name = "txtHumH";
            this.txtHumH.Size = new System.Drawing.Size(99, 23);
            this.txtHumH.TabIndex = 358;
            // 
            // cboDewC
            // 
            this.cboDewC.Items.Add("Disable");
            this.cboDewC.Items.Add("Momentary");
            this.cboDewC.Items.Add("Latched");
            this.cboDewC.Location = new System.Drawing.Point(201, 193);
            this.cboDewC.Name = "cboDewC";
            this.cboDewC.Size = new System.Drawing.Size(83, 23);
            this.cboDewC.TabIndex = 359;
            // 
            // txtAmbL
            // 
            this.txtAmbL.Location = new System.Drawing.Point(409, 56);
            this.txtAmbL.Name = "txtAmbL";
            this.txtAmbL.Size = new System.Drawing.Size(99, 23);
            this.txtAmbL.TabIndex = 356;
            // 
            // cboAmbient
            // 
            this.cboAmbient.Items.Add("Disable");
            this.cboAmbient.Items.Add("Momentary");
            this.cboAmbient.Items.Add("Latched");
            this.cboAmbient.Location = new System.Drawing.Point(201, 55);
            this.cboAmbient.Name = "cboAmbient";
            this.cboAmbient.Size = new System.Drawing.Size(83, 23);
            this.cboAmbient.TabIndex = 353;
            // 
            // txtAmbH
            // 
            this.txtAmbH.Location = new System.Drawing.Point(292, 56);
            this.txtAmbH.Name = "txtAmbH";
            this.txtAmbH.Size = new System.Drawing.Size(99, 23);
            this.txtAmbH.TabIndex = 355;
            // 
            // cboTempC
            // 
            this.cboTempC.Items.Add("Disable");
            this.cboTempC.Items.Add("Momentary");
            this.cboTempC.Items.Add("Latched");
            this.cboTempC.Location = new System.Drawing.Point(201, 129);
            this.cboTempC.Name = "cboTempC";
            this.cboTempC.Size = new System.Drawing.Size(83, 23);
            this.cboTempC.TabIndex = 357;
            // 
            // lbLowAlarm
            // 
            this.lbLowAlarm.Location = new System.Drawing.Point(409, 23);
            this.lbLowAlarm.Name = "lbLowAlarm";
            this.lbLowAlarm.Size = new System.Drawing.Size(104, 18);
            this.lbLowAlarm.Text = "Low Alarm Limit";
            // 
            // lbHighAlarm
            // 
            this.lbHighAlarm.Location = new System.Drawing.Point(292, 23);
            this.lbHighAlarm.Name = "lbHighAlarm";
            this.lbHighAlarm.Size = new System.Drawing.Size(108, 18);
            this.lbHighAlarm.Text = "High Alarm Limit";
            // 
            // cboHumid
            // 
            this.cboHumid.Items.Add("Disable");
            this.cboHumid.Items.Add("Momentary");
            this.cboHumid.Items.Add("Latched");
            this.cboHumid.Location = new System.Drawing.Point(201, 91);
            this.cboHumid.Name = "cboHumid";
            this.cboHumid.Size = new System.Drawing.Size(83, 23);
            this.cboHumid.TabIndex = 354;
            // 
            // tbDO
            // 
            this.tbDO.Controls.Add(this.panelDO);
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(841, 355);
            this.tbDO.Text = "DO";
            // 
            // panelDO
            // 
            this.panelDO.Controls.Add(this.rdo_DO);
            this.panelDO.Controls.Add(this.cKDO0);
            this.panelDO.Controls.Add(this.lbDO0);
            this.panelDO.Controls.Add(this.rdo_SA);
            this.panelDO.Controls.Add(this.rdo_PO);
            this.panelDO.Controls.Add(this.btnSafeValue);
            this.panelDO.Controls.Add(this.btnPowerOn);
            this.panelDO.Location = new System.Drawing.Point(16, 22);
            this.panelDO.Name = "panelDO";
            this.panelDO.Size = new System.Drawing.Size(421, 292);
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(247, 134);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 97;
            this.rdo_DO.Text = "Read DO";
            // 
            // cKDO0
            // 
            this.cKDO0.Location = new System.Drawing.Point(74, 27);
            this.cKDO0.Name = "cKDO0";
            this.cKDO0.Size = new System.Drawing.Size(26, 22);
            this.cKDO0.TabIndex = 83;
            this.cKDO0.Tag = "0";
            this.cKDO0.CheckStateChanged += new System.EventHandler(this.WriteDOBit);
            // 
            // lbDO0
            // 
            this.lbDO0.Location = new System.Drawing.Point(18, 28);
            this.lbDO0.Name = "lbDO0";
            this.lbDO0.Size = new System.Drawing.Size(37, 22);
            this.lbDO0.Text = "DO0";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(247, 175);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(148, 23);
            this.rdo_SA.TabIndex = 79;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(247, 157);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(157, 19);
            this.rdo_PO.TabIndex = 78;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(13, 157);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(190, 26);
            this.btnSafeValue.TabIndex = 76;
            this.btnSafeValue.Text = "Set [Safe Value]";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(13, 125);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(190, 26);
            this.btnPowerOn.TabIndex = 75;
            this.btnPowerOn.Text = "Set [Power On Value]";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(841, 355);
            this.tbWDT.Text = "Host WDT";
            // 
            // tbLogger
            // 
            this.tbLogger.Location = new System.Drawing.Point(4, 25);
            this.tbLogger.Name = "tbLogger";
            this.tbLogger.Size = new System.Drawing.Size(841, 355);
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
            this.tbEvent.Size = new System.Drawing.Size(841, 355);
            this.tbEvent.Text = "Commands Log";
            // 
            // btnShowCmd
            // 
            this.btnShowCmd.Location = new System.Drawing.Point(389, 319);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(211, 319);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 319);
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
            this.lstEvent.Size = new System.Drawing.Size(817, 306);
            this.lstEvent.TabIndex = 109;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(534, 319);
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
            this.tbSummary.Size = new System.Drawing.Size(841, 355);
            this.tbSummary.Text = "Summary";
            // 
            // btnCmdConfig
            // 
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(109, 324);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(228, 27);
            this.btnCmdConfig.TabIndex = 147;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(411, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(232, 22);
            this.label5.Text = "Configurations loaded from file";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(3, 324);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 144;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(289, 22);
            this.label4.Text = "Configurations loaded from module";
            // 
            // lstFile
            // 
            this.lstFile.Location = new System.Drawing.Point(405, 31);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(415, 290);
            this.lstFile.TabIndex = 143;
            // 
            // lstIO
            // 
            this.lstIO.Location = new System.Drawing.Point(3, 31);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(396, 290);
            this.lstIO.TabIndex = 142;
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(841, 355);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(755, 322);
            this.lstAbout.TabIndex = 0;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 451);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(855, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 408);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 28);
            this.btnExit.TabIndex = 136;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDL110
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(855, 475);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDL110";
            this.Load += new System.EventHandler(this.frmDL110_Load);
            this.Activated += new System.EventHandler(this.frmDL110_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDL110_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbAI.ResumeLayout(false);
            this.panelLatch.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelTemp.ResumeLayout(false);
            this.tbAlarm.ResumeLayout(false);
            this.tbDO.ResumeLayout(false);
            this.panelDO.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbSummary.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
