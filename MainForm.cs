/*
 * Provides the window for one I/O module: configuration controls, live analog-input readings, a
 * command log, a summary that compares module settings with file settings, and version
 * information. The constructor stores the CIO device, subscribes to protocol changes, builds the
 * designer controls, and then ConfigID adds the configuration and DIP-switch controls. Load lays
 * out the buttons, collects and translates control captions, reads the configuration, sets the
 * title and fills the summary. The first Activated event sets runFlag and activated, which gate
 * RunMonitor passes and event display. Closing and timer1_Tick share the shutdown steps and run
 * them only once Device.updateFinished shows that no monitor pass is in progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
namespace LANNOTRA{
	/// <summary>
	/// Holds the device, the UI state and the flags shared between monitoring and shutdown.
	/// RunMonitor and UIRefresh are public so that a caller outside the form can drive updates.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form{
		/// <summary>
		/// Static, so every instance shares it. It is incremented once per close attempt and once
		/// per timer tick.
		/// </summary>
		static int waitTicks = 0;
		/// <summary>
		/// The module every handler reads and writes. LoadConfig reassigns it, and
		/// UpdateModuleConfig and GetConfig receive it by ref, so it can be replaced after
		/// construction.
		/// </summary>
		public CIO Device;
		/// <summary>
		/// Form-level flag set true by the shutdown steps. It is separate from
		/// Device.updateFinished, which RunMonitor toggles.
		/// </summary>
		public bool updateFinished = true;
        /// <summary>
        /// Tick count taken at the start of the latest running RunMonitor pass. A pass with runFlag
        /// false leaves it unchanged.
        /// </summary>
        double startLoopTime = 0;
        /// <summary>
        /// Becomes true only after the shutdown steps in MainForm_Closing or timer1_Tick have run,
        /// so the owner can tell when the device has been released.
        /// </summary>
        public bool canShutdown = false;
        bool timerActivated = false;
        /// <summary>
        /// The assembly name and version are read before anything else so LoadVer can show them on
        /// the About tab. isOffline is set on the device before any control reads it.
        /// </summary>
        public MainForm(CIO io,bool ifOffline){
			System.Reflection.Assembly selfAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName aname = selfAssembly.GetName();
            this.assemName = aname.Name;
            this.assemVer = aname.Version.ToString();
            Device = io;
            Device.isOffline = ifOffline;									
            canShutdown = false;
			// Subscribed before the controls exist. The handler is removed again by the shutdown
			// steps in timer1_Tick or MainForm_Closing.
			EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            // Must run before ConfigID, which positions its controls relative to tbConfiguration
            // and btnSetting.
            InitializeComponent();            
            try
            {                
                // Failures are reported through EventCenter instead of being thrown, so the form
                // is still created with whatever controls were built.
                ConfigID();
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message,"Init UI failed ");
            }             
        }
        void OnProtocolChanged(int protocol)
        {
            if (Device.isRemote)
            {
            }
        }
        /// <summary>
        /// Shows a message box only while activated is true, that is, after the first activation
        /// and before shutdown clears the flag.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Makes MainForm_Activated do its work only on the first activation.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Filled in the constructor from the executing assembly and listed by LoadVer.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Each of these properties reads through Device.module on every access, so a replaced
        /// Device is seen immediately.
        /// </summary>
        string ID{get{return Device.module.ID;}}
        short AICh { get { return Device.module.aiCh; } }
        short DOCh { get { return Device.module.doCh; } }
        /// <summary>
        /// Converted by DCONDatabase.ToFirmware, and shown in the window title as four hex digits,
        /// for example 0x1A3 becomes 01A3.
        /// </summary>
        int Firmware{get{return DCONDatabase.ToFirmware(Device.module.Firmware);}}
        /// <summary>
        /// Routes a configuration event by grade, and only while the form is activated. Grades 0
        /// and 4 update the status bar and may be logged. Grades 1, 3, 5, 7 and 8 show a box and
        /// always log. Grade 2 shows a box and closes the form. Any other grade, such as 6 or a
        /// negative value, is ignored.
        /// </summary>
        public void OnConfigEvent(int grade,string title,string message){
            if (activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        // Logging for grades 0 and 4 depends on the "Log All Commands" check box.
                        // Titles are matched as substrings, so any title containing one of the
                        // three phrases is kept out of the list.
                        if (ckLogOption.Checked)
                        {
                            if (title.IndexOf("Analog Input Under Range") >= 0 ||
                                title.IndexOf("Analog Input Exceed Range") >= 0 ||
                                title.IndexOf("Host WDT Timeout") >= 0)
                            {
                                //dont log temp refresh
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        // The status bar is updated whether or not the entry was logged.
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        // Here the fixed text is the box body and the event message is its
                        // caption. Unlike grade 3, the log entry for grade 2 depends on the check
                        // box.
                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        // runFlag is cleared before Close so that any further RunMonitor call only
                        // marks the device finished. The Closing handler then runs the shutdown
                        // steps.
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.msg_CommunicationConfigError, message);
                        break;
                    case 5:
                        // Grades 5, 7 and 8 each show a fixed info text with the event title as
                        // caption, then log the entry.
                        MessageBox.Show(Var.msg_ModbusConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 7:// Init state
                        MessageBox.Show(Var.msg_DetectInitInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 8:// show hardware
                        MessageBox.Show(Var.msg_DetectHardwareConfig, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
            }                
        }
        /// <summary>
        /// Fills the About list from the static assembly names and versions. It reads ioConfig, so
        /// it must run after ConfigID has created it, which MainForm_Load does.
        /// </summary>
        void LoadVer()
        {
            this.lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.lstAbout.Items.Add(IOModule.assemName + ".dll Version :" + IOModule.assemVer);
            this.lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
        }                
        /// <summary>
        /// Clears runFlag before closing, so monitoring stops and the Closing handler can finish
        /// the shutdown.
        /// </summary>
        private void btnExit_Click(object sender,System.EventArgs e){				
			runFlag = false;
			this.Close();
		}
		/// <summary>
		/// Writes the configuration to the module. Var.waitFlag is raised first, and the write only
		/// happens if Var.waitReady returns true. A non-zero error closes the form. Otherwise
		/// LoadConfig picks up the device state, which the call may have changed. waitFlag is
		/// cleared on every path out of the method.
		/// </summary>
		private void btnSetting_Click(object sender, System.EventArgs e) {
            byte protocol = 0;            
            short err = 0;
            // Passed unchanged to UpdateModuleConfig as its protocol argument.
            protocol = 64;
            Var.waitFlag = true;
			if(Var.waitReady()){
	            try {                    
                    // Device is passed by ref, so the call may replace it before LoadConfig reads
                    // it.
                    err = ioConfig.UpdateModuleConfig(ref Device, protocol);
					if (err != 0) {							
						Var.waitFlag = false;							
						runFlag = false;
						this.Close();
						return;
					}
					LoadConfig(Device);		
	            }
	            catch(Exception ee){
	                Var.waitFlag = false;
		            EventCenter.Raise(ee.Message,"Show type code error");
	            }
	        }
	        Var.waitFlag = false;
		}
        /// <summary>
        /// Adopts the given device and keeps only the low two bits of its FF value. For example, an
        /// FF of 0x0E gives a useDataFormat of 2.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            Device = io;
            int protocol = 0;
            if (Device.isRemote)
                protocol = Device.wantSetProtocol;
            else
                protocol = Device.useProtocol;
            useDataFormat = (short)(Device.FF & 3);            
        }
        /// <summary>
        /// Passes each log line to Device.LogProtocol in list order. An exception stops at that
        /// line, and later lines are not written.
        /// </summary>
        private void btnSaveEvent_Click(object sender,System.EventArgs e){			
	        try{
		        for(int i = 0 ; i < this.lstEvent.Items.Count ; i++){
			        Device.LogProtocol(this.lstEvent.Items[i].ToString());
		        }
	        }
            catch (Exception ee)
            {
                EventCenter.Raise(ee.Message, "Exception at SaveEventMessage");
            }
        }
        private void btnClear_Click(object sender,System.EventArgs e) {
	        this.lstEvent.Items.Clear();
        }
		/// <summary>
		/// Builds the hardware part of the Configuration tab: a ConfigCtrl on the first tab page, a
		/// four-switch DIP control aligned with btnSetting, and one label beside each switch. Any
		/// exception is raised through EventCenter, leaving the controls built so far in place.
		/// </summary>
		private void ConfigID() {
            int protocol = 0;
            try
            {                                
                lbBase.Text = "Base =  96 (0x60)";
                // Places the button 30 pixels in from the right and bottom edges of the
                // configuration page. MainForm_Load repeats this for the non-remote layouts.
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                // Both flags must be set before ConfigCtrl is constructed, because they are passed
                // to its constructor.
                supportDelay = true;
                supportParity = true;
                ioConfig = new ConfigCtrl(Device, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                // TabPages[0] is tbConfiguration, because InitializeComponent adds that page to
                // tabAI first.
                tabAI.TabPages[0].Controls.Add(ioConfig);
                // The DIP control's height is the distance from the top of the page to btnSetting,
                // so it fills the space above the button. It has four switches.
                dipSW = new dipSwCtrl(Device, OfflineFlag, (btnSetting.Top - tbConfiguration.Top), 4, System.Drawing.Color.Black,false);
                tbConfiguration.Controls.Add(dipSW);
                // Right-aligns the DIP control with the right edge of btnSetting.
                dipSW.Left = btnSetting.Left + btnSetting.Width - dipSW.Width;
                // Puts the base label just left of the DIP control.
                lbBase.Location = new Point(dipSW.Left - lbBase.Width - 5, dipSW.Height - dipSW.Top - lbBase.Height);                
                // lbBit[i] sits level with switch i, so RunMonitor can show the meaning of
                // dipArray[i] next to that switch.
                for (int i = 0; i < 4; i++)
                {
                    lbBit[i] = new Label();
                    lbBit[i].Size = lbBase.Size;
                    tbConfiguration.Controls.Add(lbBit[i]);
                    lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
                }
                hasDipSW = true;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "ConfigID failed ");
            }            
        }
        /// <summary>
        /// Four labels created in ConfigID, one per DIP switch.
        /// </summary>
        Label[] lbBit = new Label[4];
        /// <summary>
        /// Passed to the ConfigCtrl constructor. ConfigID sets parity and delay to true just before
        /// the call.
        /// </summary>
        bool supportParity = false;
        bool supportDelay = false;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = false;
        #region updateIO
        /// <summary>
        /// Gates the work in RunMonitor. It is set on the first activation and cleared by Exit, by
        /// a grade-2 event, by Closing and by the timer shutdown.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Passed to both ConfigCtrl and dipSwCtrl when they are constructed.
        /// </summary>
        private bool OfflineFlag = false;
        /// <summary>
        /// Filled by ref from ioConfig.GetConfig in MainForm_Load and UIRefresh.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;
        private bool hasWDT = false;
        bool multiTypeCode = false;
        bool hasDipSW = true;
        /// <summary>
        /// Filled by dipSW.UpdateDipSwitch. RunMonitor reads only indices 0 to 3.
        /// </summary>
        byte[] dipArray = new byte[16];
        /// <summary>
        /// These outputs of UpdateDipSwitch are refreshed on each pass. Only hardwareConfig is
        /// passed on, to ioConfig.
        /// </summary>
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;
        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        /// <summary>
        /// Low two bits of Device.FF, set by LoadConfig.
        /// </summary>
        short useDataFormat = 0;
        /// <summary>
        /// Performs one monitoring pass and returns the elapsed ticks. While running, it marks the
        /// device busy, reads the DIP switches into the configuration UI, labels the switches on
        /// modules whose ID contains "LC", reads each analog channel into its text box, then waits
        /// 20 ms. Exceptions go to the status bar with the current step. When runFlag is false it
        /// only marks the device finished. Every call sets hasFinishFirstUpdate.
        /// </summary>
        public uint RunMonitor(){
            bool customTempFunc = false;                        
            short err = 0;
            short step = 0;
            // Entry k of each array describes switch 3-k. For example, entry 0 labels lbBit[3] and
            // entry 3 labels lbBit[0]. A switch value of 1 picks the first array, and any other
            // value picks the second.
            string[] DCONString = new string[4] {"DCON","Software Configure", "AA = 96 + Rotoary + 16", "INIT True"};
            string[] ModbusString = new string[4] {"Modbus RTU","Hardware Configure", "AA =96 + Rotoary","INIT False"};
            CmdDebug cmdValue = new CmdDebug("ReadAI");
            float aiValue = 0f;
            short aiCode = 0;
            if (runFlag){
                try{
                    startLoopTime = Device.GetTicks();
                    // While this is false, MainForm_Closing and timer1_Tick postpone releasing the
                    // device.
                    Device.updateFinished = false;
                    if (hasDipSW) {
                        // step records progress for the exception message: 0 while reading
                        // switches, 1 from then on, including the channel reads.
                        step = 0;
                        dipSW.UpdateDipSwitch(dipArray, ref hardwareAddress, ref hardwareConfig, ref hardwareFormat, ref hardwareTypeCode, ref customTempFunc);
                        step = 1;
                        ioConfig.UpdateHardwareConfigUI(hardwareConfig);
                        // The switch labels are only updated for module IDs that contain "LC". For
                        // other modules the labels keep their previous text.
                        if (Device.module.ID.IndexOf("LC") >= 0)
                        {
                            if (dipArray[3] == 1)
                                lbBit[3].Text = DCONString[0];
                            else
                                lbBit[3].Text = ModbusString[0];
                            // Switch 2 also decides whether the "Set" button is usable.
                            if (dipArray[2] == 1)
                            {
                                btnSetting.Enabled = true;
                                lbBit[2].Text = DCONString[1];
                            }
                            else
                            {
                                btnSetting.Enabled = false;
                                lbBit[2].Text = ModbusString[1];
                            }
                            if (dipArray[1] == 1)
                            {
                                lbBit[1].Text = DCONString[2];
                            }
                            else
                                lbBit[1].Text = ModbusString[2];
                            if (dipArray[0] == 1)
                                lbBit[0].Text = DCONString[3];
                            else
                                lbBit[0].Text = ModbusString[3];
                        }                        
                    }                                        
                    short ch = 0;
                    // Five boxes, one for each of channels 0 to 4, indexed directly by the channel
                    // number.
                    TextBox[] txtAI = { txtAI0, txtAI1, txtAI2, txtAI3, txtAI4 };
                    for (ch = 0; ch < Device.module.aiCh; ch++)
                    {

                        // An err of 0 means a valid reading. The branches below treat 19 as under
                        // range and 20 as exceeding range. Any other code clears the box.
                        err = AIProtocol.ReadAI(Device, ref cmdValue, ch, 0, 14, ref aiValue, ref aiCode);
                        if (err == 0)
                        {
                            // Non-negative readings get an explicit "+", and negative ones get "-"
                            // from the format. With useProtocol at 1 or more, aiCode 1234 and
                            // aiValue 5250 display as "01234 [+05.250]". With DCON, aiValue 5.25
                            // displays as "+05.250".
                            if (aiValue >= 0)
                            {
                                if (Device.useProtocol >= 1)
                                {
                                    txtAI[ch].Text = string.Format("{0:00000} [+{1:00.000}]", aiCode, aiValue / 1000f);
                                }
                                else
                                {
                                    txtAI[ch].Text = string.Format("+{0:00.000}", aiValue);
                                }
                            }
                            else
                            {
                                if (Device.useProtocol >= 1)
                                {
                                    // Negative Modbus example: aiCode 200 and aiValue -1500
                                    // display as "00200 [-01.500]".
                                    txtAI[ch].Text = string.Format("{0:00000} [{1:00.000}]", aiCode, aiValue / 1000f);
                                }
                                else
                                {
                                    txtAI[ch].Text = string.Format("{0:00.000}", aiValue);
                                }
                            }

                        }
                        else if (err == 19)
                        {
                            // Out-of-range readings still show the returned value, followed by a
                            // tag.
                            txtAI[ch].Text = Utility.Float2Str(aiValue, 3, 2) + " [UnderRange]";
                        }
                        else if (err == 20)
                        {
                            txtAI[ch].Text = Utility.Float2Str(aiValue, 3, 2) + " [ExceedRange]";
                        }
                        else
                        {
                            txtAI[ch].Text = "";
                        }
                    }
                    // The 20 ms pause falls inside the measured loop time below.
                    System.Threading.Thread.Sleep(20);				    
                }
                catch (Exception e){
                    // The exception is not rethrown, so the pass still records its time and marks
                    // the device finished.
                    statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + e.Message;
                }                
                // oneLoopTime includes the 20 ms sleep.
                Device.oneLoopTime = Device.GetTicks()- startLoopTime;
                Device.updateFinished = true;
            }
            else{
                Device.updateFinished = true;
            }
            Device.hasFinishFirstUpdate = true;            
            // When runFlag is false, startLoopTime still holds the start of the last running pass,
            // or 0 before any pass, so the result spans from that point. For example, a start of
            // 1480 and a current time of 1500 return 20.
            return (uint)(Device.GetTicks()- startLoopTime);
        }
        #endregion
        /// <summary>
        /// Fills the Summary tab. In offline mode (operateMode 0) it lists the device's own
        /// settings in lstIO. In online mode (operateMode 1) it lists module values in lstIO and
        /// file values in lstFile, and marks mismatches with "&gt;&gt; " in both lists. Other modes
        /// leave both lists untouched.
        /// </summary>
        public void UpdateSummarize() {
            int i = 0;
            // aa carries the module firmware and bb the configuration firmware. bb always heads
            // lstFile in online mode, and aa heads lstIO only when the device is not offline.
            string aa = "VERSION = " + Device.module.Firmware;
            string bb = "VERSION = " + Device.module.configFirmware;
            if (Device.operateMode == 0) // offline mode
            {
                this.lstIO.Items.Clear();				
                if (Device.useProtocol < 1)
                {
                    //****DCON
                    if (Device.offlineTitleList.Count > 0)
                    {
                        // i moves in step with offlineTitleList over cmdDescList. Empty
                        // descriptions are skipped, but i still advances to keep the pairs
                        // aligned. For example, titles A, B, C with descriptions "x", "", "z" list
                        // "A = x" and "C = z".
                        foreach (string title in Device.offlineTitleList)
                        {
                            var desc = Device.cmdDescList[i];                            
                            if (desc.Length > 0)
                            {
                                var desc2 = string.Format("{0} = {1}", title, Device.cmdDescList[i]);
                                this.lstIO.Items.Add(desc2);
                            }
                            ++i;
                        }
                    }
                }

                else
                {
                    //****modbus
                    if (Device.modGETTitleList.Count > 0)
                    {
                        // Modbus titles pair with cmdDescList by position, and empty values are
                        // still listed.
                        foreach (string s in Device.modGETTitleList)
                        {
                            var desc = string.Format("{0} = {1}", s, Device.cmdDescList[i]);
                            this.lstIO.Items.Add(desc);
                            ++i;
                        }

                    }                    
                }
            }
            else if (Device.operateMode == 1) // online mode
            {
                i = 0;
                this.lstFile.Items.Clear();
                this.lstFile.Items.Add(bb);
                this.lstIO.Items.Clear();
                if (!Device.isOffline)
                {
                    this.lstIO.Items.Add(aa);
                }
                
                if (Device.useProtocol < 1){
                    //****DCON
                    int j = 0;
                    if (Device.tempTitleList.Count > 0 && Device.tempDescList.Count > 0){
                        foreach (string title in Device.tempTitleList)
                        {
                            // GetCmd writes the command's index into i. i stays -1 when the title
                            // is not found, and such titles are skipped. j still advances to keep
                            // tempDescList aligned with tempTitleList.
                            i = -1;
                            string cmd = Device.GetCmd(title, ref i);
                            if (i != -1)
                            {
                                // Titles whose file value is empty are not listed in either list.
                                if (Device.tempDescList[j] != "")
                                {
                                    var desc = string.Format("{0} = {1}", title, Device.tempDescList[j]);
                                    // Offline devices have no module values to compare, so only
                                    // the file side is listed.
                                    if (Device.isOffline)
                                    {
                                        this.lstFile.Items.Add(desc);
                                    }
                                    else
                                    {
                                        if (Device.offlineTitleList.Count > 0 && Device.cmdDescList.Count > 0)
                                        {
                                            var desc2 = string.Format("{0} = {1}", title, Device.cmdDescList[i]);
                                            // Both strings use the same title, so they differ only
                                            // when the module value and the file value differ. For
                                            // example, "Baud = 9600" against "Baud = 19200" marks
                                            // both entries with ">> ".
                                            if (desc2 != desc)
                                            {
                                                this.lstIO.Items.Add(">> " + desc2);
                                                this.lstFile.Items.Add(">> " + desc);
                                            }
                                            else
                                            {
                                                this.lstIO.Items.Add(desc2);
                                                this.lstFile.Items.Add(desc);
                                            }
                                            
                                        }
                                    }
                                }                                
                            }
                            j++;
                        }
                    }
                    
                    // Refresh is disabled for offline devices, because their module side never
                    // changes.
                    if(Device.isOffline)btnRefresh.Enabled = false;                    
                }
                else{
                    //****modbus
                    if (Device.tempTitleList.Count > 0 && Device.tempDescList.Count > 0)
                    {
                        // The guard checks the temp lists, while the loop walks modGETTitleList.
                        // The same i indexes tempDescList and cmdDescList.
                        foreach (string title in Device.modGETTitleList)
                        {
                            var desc = string.Format("{0} = {1}", title, Device.tempDescList[i]);
                            if (Device.isOffline)
                            {
                                this.lstFile.Items.Add(desc);
                            }
                            else
                            {
                                if (Device.modGETTitleList.Count > 0 && Device.cmdDescList.Count > 0)
                                {
                                    var desc2 = string.Format("{0} = {1}", title, Device.cmdDescList[i]);
                                    if (desc2 != desc)
                                    {
                                        this.lstIO.Items.Add(">> " + desc2);
                                        this.lstFile.Items.Add(">> " + desc);
                                    }
                                    else
                                    {
                                        this.lstIO.Items.Add(desc2);
                                        this.lstFile.Items.Add(desc);
                                    }
                                }
                            }
                            ++i;
                        }
                    }

                    if (Device.isOffline) btnRefresh.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Writes the DCON offline commands to an .ini file named from the device parameters in
        /// Document.searchResultPath. Modbus devices write nothing. The file contains a [SYSTEM]
        /// header, a [COMMENTS] section from OffLineIO.INIComment, a hex TOTAL line, and one
        /// title=command line per command. For example, 26 commands give "TOTAL=1A".
        /// </summary>
        public void SaveOffCmd() {
            if (Device.useProtocol < 1)
            {
                string outPath = Document.searchResultPath;
                string outFile = Utility.ToIOParameter(Device) + ".ini";
                Log fs = new Log(outPath, outFile);
                fs.OpenOverwrite("[SYSTEM]");
                List<string> slist = new List<string>();
                slist.Add("[COMMENTS]");
                foreach (string s in OffLineIO.INIComment)
                {
                    slist.Add(s);
                }
                slist.Add("TOTAL=" + string.Format("{0:X}", Device.offlineCmdList.Count));
                int i = 0;
                foreach (string s in Device.offlineCmdList)
                {
                    // offlineTitleList is read at the same position as offlineCmdList, so it needs
                    // at least as many entries.
                    slist.Add(string.Format("{0}={1}", Device.offlineTitleList[i], s));
                    ++i;
                }
                fs.Overwrite(slist);
            }
        }
        #region Form Event Handler        
        public void OnUpdateMessage(string msg) {
            statusBar.Text = msg;
        }
        /// <summary>
        /// Arranges the layout for the module type, sizes the window, gathers and applies UI texts,
        /// reads the configuration, sets the title and shows the first data. Any failure during
        /// setup is raised through EventCenter, and the title and first refresh still run
        /// afterwards.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e){
            try
            {
                // Without ru87K, remote devices move the "Set" button beside Exit and show an
                // iniComment control. Local devices keep the button on the configuration page and
                // add a hidden iniComment. With ru87K no iniComment is created, and iniCtrl stays
                // null.
                if (Device.module.ru87K == false)
                {
                    if (Device.isRemote)
                    {
                        // The button is moved from the tab page to the form itself so it stays
                        // visible on every tab.
                        this.tbConfiguration.Controls.Remove(btnSetting);
                        this.Controls.Add(btnSetting);
                        btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                        btnSetting.Text = "Write Configurations to I/O Module";
                        iniCtrl = new iniComment(Device);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                        iniCtrl.Height = btnSetting.Height + 10;
                    }
                    else
                    {
                        btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                        iniCtrl = new iniComment(Device);
                        this.Controls.Add(iniCtrl);
                        iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                        iniCtrl.btnSaveAs.Height = btnExit.Height;
                        iniCtrl.Visible = false;
                    }
                    // Called for both non-ru87K layouts once iniCtrl exists.
                    iniCtrl.AdjustUI(btnSetting);
                }
                else//have ru87K
                    btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
                btnSetting.Height = btnExit.Height;                
                // Fits the window below the Exit button and status bar. With the designer values
                // 415 + 28 + 24 + 45, that gives 512.
                this.Height = btnExit.Top + btnExit.Height + statusBar.Height + 45;
                // With the designer values, 3 + 697 + 25 gives a width of 725.
                this.Width = tbConfiguration.Left + tbConfiguration.Width + 25;
                LoadVer();
                // The default captions are collected before LoadUIText replaces them, so the
                // device table keys on the original texts.
                GetUIText();
                // LangSaved makes the English table get saved only once per device.
                if (!Device.LangSaved)
                {
                    Device.LangSaved = true;
                    Document.SaveUILanguage(Device, "English", Device.uiName, Device.uiValue, false);
                }
                LoadUIText();
                // GetConfig fills useTT and useFF. LoadConfig then derives useDataFormat from the
                // device.
                ioConfig.GetConfig(ref Device, ref useTT, ref useFF);                
                LoadConfig(Device);                
            }
            catch (Exception ee)
            {
                EventCenter.Raise(ee.Message, "Exception at FormLoad");
            }
            // Remote devices show firmware plus an offline tag. Local offline devices show only
            // the ID. Online devices show ID and firmware, for example "[01A3]".
            if (Device.isRemote)
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if (Device.isOffline && !Device.isRemote)
                this.Text = ID + " [Offline Configuration]";
            else
                this.Text = ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            tabAI.SelectedIndex = 0;
            // Load is raised before Activated, so runFlag is normally still false here. This pass
            // then only marks the device finished and sets hasFinishFirstUpdate.
            RunMonitor();
            UpdateSummarize();
        }
        /// <summary>
        /// Re-reads the configuration and rebuilds the summary, the same way MainForm_Load ends.
        /// </summary>
        public void UIRefresh() {
            ioConfig.GetConfig(ref Device, ref useTT, ref useFF);
            LoadConfig(Device);
            UpdateSummarize();
        }
        /// <summary>
        /// Loads the language table into the device and applies it to the form. Each top-level
        /// control gets Tahoma at its current size and style. A caption is replaced when its
        /// trimmed text equals an entry of Device.uiName, and the first match wins. Panels and tab
        /// controls are searched two levels deep. Combo boxes, text boxes, list boxes, numeric
        /// inputs and top-level radio buttons keep their text.
        /// </summary>
        private void LoadUIText() {            
            FontStyle fontStyle = FontStyle.Regular;
            float fontSize = 10;
            int i = 0;            
            Document.LoadUIText(ref Device);            
            try
            {                
                foreach (Control item in this.Controls)
                {                    
                    fontStyle = item.Font.Style;
                    fontSize = item.Font.Size;
                    // The font is set before the type checks, so even skipped top-level controls
                    // get Tahoma.
                    item.Font = new Font("Tahoma", fontSize, fontStyle);
                    if (item is ComboBox) continue;
                    else if (item is TextBox) continue;
                    else if(item is RadioButton)continue;
                    else if (item is Panel)
                    {
                        foreach (Control ctrl in item.Controls)
                        {
                            i = 0;
                            // Linear search. i is the position in uiName and picks the value at
                            // the same position in uiValue, so both lists must stay aligned.
                            foreach (string key in Device.uiName)
                            {
                                if (ctrl.Text.Trim() == key)
                                {
                                    ctrl.Text = Device.uiValue[i];
                                    break;
                                }
                                ++i;
                            }
                        }                    
                    }
                    else if (item is TabControl)
                    {
                        
                        TabControl tab = (TabControl)item;
                        // Tab page captions are translated as well as the controls on each page.
                        for (int p = 0; p < tab.TabPages.Count; p++)
                        {
                            i = 0;
                            foreach (string key in Device.uiName)
                            {
                                if (tab.TabPages[p].Text.Trim() == key)
                                {
                                    tab.TabPages[p].Text = Device.uiValue[i];
                                    break;
                                }
                                ++i;
                            }
                            

                            foreach (Control ctrl in tab.TabPages[p].Controls)
                            {
                                if (ctrl is ComboBox) continue;
                                else if (ctrl is TextBox) continue;
                                else if (ctrl is NumericUpDown) continue;
                                else if (ctrl is ListBox) continue;
                                else if (ctrl is Panel)
                                {
                                    foreach (Control c in ctrl.Controls)
                                    {
                                        i = 0;
                                        foreach (string key in Device.uiName)
                                        {
                                            if (c.Text.Trim() == key)
                                            {
                                                c.Text = Device.uiValue[i];
                                                break;
                                            }
                                            ++i;
                                        }
                                    }                                    
                                }
                                else if (ctrl is TabControl)
                                {
                                    TabControl tab2 = (TabControl)ctrl;
                                    for (int j = 0; j < tab2.TabPages.Count; j++)
                                    {
                                        i = 0;
                                        foreach (string key in Device.uiName)
                                        {
                                            if (tab2.TabPages[j].Text.Trim() == key)
                                            {
                                                tab2.TabPages[j].Text = Device.uiValue[i];
                                                break;
                                            }
                                            ++i;
                                        }
                                        foreach (Control cc in tab2.TabPages[j].Controls)
                                        {
                                            if (cc is ComboBox) continue;
                                            else if (cc is TextBox) continue;
                                            else if (cc is NumericUpDown) continue;
                                            else if (cc is ListBox) continue;
                                            else if (cc is Panel)
                                            {
                                                foreach (Control c in cc.Controls)
                                                {
                                                    i = 0;
                                                    foreach (string key in Device.uiName)
                                                    {
                                                        if (c.Text.Trim() == key)
                                                        {
                                                            c.Text = Device.uiValue[i];
                                                            break;
                                                        }
                                                        ++i;
                                                    }
                                                }                                                                                                
                                            }                                            
                                            else
                                            {
                                                i = 0;
                                                foreach (string key in Device.uiName)
                                                {
                                                    if (cc.Text.Trim() == key)
                                                    {
                                                        cc.Text = Device.uiValue[i];
                                                        break;
                                                    }
                                                    ++i;
                                                }
                                            }
                                        }
                                    }                                
                                }
                                else
                                {
                                    i = 0;
                                    foreach (string key in Device.uiName)
                                    {
                                        if (ctrl.Text.Trim() == key)
                                        {
                                            ctrl.Text = Device.uiValue[i];
                                            break;
                                        }
                                        ++i;
                                    }
                                }
                            }
                        }
                    }
                    else if (item is ListBox) continue;
                    else
                    {
                        i = 0;
                        foreach (string key in Device.uiName)
                        {
                            if (item.Text.Trim() == key)
                            {
                                item.Text = Device.uiValue[i];
                                break;
                            }
                            ++i;
                        }
                    }
                }                
            }
            catch (System.Exception ex)
            {                
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }        
        }
        /// <summary>
        /// Records the form's default captions in the device through Document.AddUITextToIO, keyed
        /// by control Name. It walks the same levels as LoadUIText. Empty captions are skipped,
        /// except tab page titles, which are always recorded. At the top level only combo boxes,
        /// text boxes and list boxes are excluded here.
        /// </summary>
        private void GetUIText() 
        {
            string sID = string.Empty;
            string defaultValue = string.Empty;
            string key = string.Empty;
            try
            {
                foreach (Control item in this.Controls)
                {
                    if (item is ComboBox) continue;
                    else if (item is TextBox) continue;
                    else if (item is Panel)
                    {
                        foreach (Control o in item.Controls)
                        {
                            sID = o.Name.Trim();
                            defaultValue = o.Text.Trim();
                            if (defaultValue != "" && defaultValue != null)
                            {
                                Document.AddUITextToIO(sID, defaultValue, Device);
                            }
                        }
                    }
                    else if (item is TabControl)
                    {
                        TabControl tab = (TabControl)item;
                        for (int i = 0; i < tab.TabPages.Count; i++)
                        {
                            sID = tab.TabPages[i].Name.Trim();
                            defaultValue = tab.TabPages[i].Text.Trim();
                            // Tab pages are recorded even when their title is empty.
                            Document.AddUITextToIO(sID, defaultValue, Device);
                            foreach (Control ctrl in tab.TabPages[i].Controls)
                            {
                                if (ctrl is ComboBox) continue;
                                else if (ctrl is TextBox) continue;
                                else if (ctrl is NumericUpDown) continue;
                                else if (ctrl is ListBox) continue;
                                else if (ctrl is Panel)
                                {
                                    foreach (Control c in ctrl.Controls)
                                    {
                                        sID = c.Name.Trim();
                                        defaultValue = c.Text.Trim();
                                        if (defaultValue != "" && defaultValue != null)
                                        {
                                            Document.AddUITextToIO(sID, defaultValue, Device);
                                        }
                                    }
                                }
                                else if (ctrl is TabControl)
                                {
                                    TabControl tab2 = (TabControl)ctrl;
                                    for (int j = 0; j < tab2.TabPages.Count; j++)
                                    {
                                        sID = tab2.TabPages[j].Name.Trim();
                                        defaultValue = tab2.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(sID, defaultValue, Device);
                                        foreach (Control cc in tab2.TabPages[j].Controls)
                                        {
                                            if (cc is ComboBox) continue;
                                            else if (cc is TextBox) continue;
                                            else if (cc is NumericUpDown) continue;
                                            else if (cc is ListBox) continue;
                                            else if (cc is Panel)
                                            {
                                                foreach (Control c in cc.Controls)
                                                {
                                                    sID = c.Name.Trim();
                                                    defaultValue = c.Text.Trim();
                                                    if (defaultValue != "" && defaultValue != null)
                                                    {
                                                        Document.AddUITextToIO(sID, defaultValue, Device);
                                                    }
                                                }                                                
                                            }                                            
                                            else
                                            {
                                                sID = cc.Name.Trim();
                                                defaultValue = cc.Text.Trim();
                                                if (defaultValue != "" && defaultValue != null)
                                                {
                                                    Document.AddUITextToIO(sID, defaultValue, Device);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    sID = ctrl.Name.Trim();
                                    defaultValue = ctrl.Text.Trim();
                                    if (defaultValue != "" && defaultValue != null)
                                    {
                                        Document.AddUITextToIO(sID, defaultValue, Device);
                                    }
                                }
                            }
                        }
                    }
                    else if (item is ListBox) continue;
                    else
                    {
                        sID = item.Name.Trim();
                        defaultValue = item.Text.Trim();
                        if (defaultValue != "" && defaultValue != null)
                        {
                            Document.AddUITextToIO(sID, defaultValue, Device);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }            
        }
        /// <summary>
        /// Only the first activation starts monitoring and event display. After shutdown clears
        /// these flags, later activations do not set them again.
        /// </summary>
        private void MainForm_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
            }
        }
        #endregion
        /// <summary>
        /// Gates OnConfigEvent and OnExceptionMessage. It is cleared by the shutdown steps.
        /// </summary>
        bool activated = false;
        #region Timer event handle
        /// <summary>
        /// Runs after Closing found a pass still in progress. Each tick checks
        /// Device.updateFinished, and once it is true performs the same shutdown steps as
        /// MainForm_Closing and stops the timer. Until then each tick only increments waitTicks.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            waitTicks += 1;
            if(Device.updateFinished){
                // quit tells the device to stop, and runFlag keeps RunMonitor from starting
                // another read.
                Device.quit = true;
                runFlag = false;
                //如果是Debug Mode=>紀錄Event IO
                if (Utility.Debug)
                {
                    if (Device.useProtocol >= 1)
                    {
                        if (!Device.hasModbusTable)
                        {
                            Device.SaveModbusPool(true,false);
                        }
                        else{
                            Device.SaveModbusPool(true,false);
                        }
                    }
                    if (Device.useProtocol < 1)
                    {
                        Device.SaveDCONPool(true,false);
                    }
                }
                activated = false;
                updateFinished = true;
                // Tells the owner the device has been released.
                canShutdown = true;
				EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                // Stopping the timer keeps the shutdown steps from running again.
                timer1.Enabled = false;
            }
        }
        /// <summary>
        /// Stops monitoring and clears hasFinishFirstUpdate, then blocks for 100 ms before checking
        /// Device.updateFinished. If no pass is running it releases the device at once. Otherwise
        /// it starts timer1 to retry. e.Cancel is never set, so the close is not cancelled on
        /// either path.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {                    
            runFlag = false;
            Device.hasFinishFirstUpdate = false;
            Thread.Sleep(100);
            waitTicks += 1;
            if(Device.updateFinished){
                Device.quit = true;
                runFlag = false;
                //如果是Debug Mode=>紀錄Event IO
                if (Utility.Debug)
                {
                    if (Device.useProtocol >= 1)
                    {
                        if (!Device.hasModbusTable)
                        {
                            Device.SaveModbusPool(true,false);
                        }
                        else
                        {
                            Device.SaveModbusPool(true,false);
                        }
                    }
                    if (Device.useProtocol < 1)
                    {
                        //DCON Record 
                        Device.SaveDCONPool(true,false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
				EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
            }
            else timer1.Enabled = true;
        }        
        #endregion        
        /// <summary>
        /// Replaces the log with the recorded command table of the active protocol. Each entry
        /// produces four lines: name, sent command, reply and status.
        /// </summary>
        private void btnShowCmd_Click(object sender, System.EventArgs e) {
            lstEvent.Items.Clear();
            if (Device.useProtocol < 1)
            {
                var list = Device.ShowDCONTable();
                if (list.Count > 0)
                {
                    foreach (var dconReg in list)
                    {
                        lstEvent.Items.Add(dconReg.cmdName);
                        lstEvent.Items.Add("cmd = " + dconReg.cmd);
                        lstEvent.Items.Add("rec = " + dconReg.rec);
                        lstEvent.Items.Add("err = " + dconReg.recStatus);
                    }
                }
            }
            else
            {
                var list = Device.ShowModbusTable();
                if (list.Count > 0)
                {
                    foreach (var modReg in list)
                    {
                        lstEvent.Items.Add(modReg.cmdName);
                        lstEvent.Items.Add("cmd = " + modReg.cmd);
                        lstEvent.Items.Add("rec = " + modReg.rec);
                        lstEvent.Items.Add("err = " + modReg.recStatus);
                    }
                }
            }            
        }
        //summ. refresh click
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Rebuilds both summary lists from the current device lists.
            UpdateSummarize();
        }
        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            Device.SaveIOSummary();
        }
        #region Designer
        /// <summary>
        /// Created in MainForm_Load only when the module has no ru87K.
        /// </summary>
        private iniComment iniCtrl;
        /// <summary>
        /// Created in ConfigID. LoadVer, MainForm_Load and UIRefresh use it.
        /// </summary>
        private ConfigCtrl ioConfig;
        /// <summary>
        /// Created in ConfigID and read on every RunMonitor pass while hasDipSW is true.
        /// </summary>
        private dipSwCtrl dipSW;
        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.TextBox txtAI0;
        private System.Windows.Forms.Label lbCh0;
        private System.Windows.Forms.TextBox txtAI4;
        private System.Windows.Forms.Label lbCh4;
        private System.Windows.Forms.TextBox txtAI3;
        private System.Windows.Forms.Label lbCh3;
        private System.Windows.Forms.TextBox txtAI2;
        private System.Windows.Forms.Label lbCh2;
        private System.Windows.Forms.TextBox txtAI1;
        private System.Windows.Forms.Label lbCh1;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Button btnShowCmd;
        /// <summary>
        /// Left disabled by InitializeComponent, with no Interval set, so it uses the WinForms
        /// default of 100 ms once MainForm_Closing enables it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tbSummary;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lstFile;
        private System.Windows.Forms.ListBox lstIO;
        private System.Windows.Forms.Button btnCmdConfig;
        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose only disposes the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds the tab pages in the order Configuration, AI, Commands Log, Summary, About.
        /// ConfigID relies on Configuration being TabPages[0]. Creates the five AI boxes that
        /// RunMonitor indexes by channel, and wires the button, Load, Activated, Closing and timer
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.lbBase = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.txtAI4 = new System.Windows.Forms.TextBox();
            this.lbCh4 = new System.Windows.Forms.Label();
            this.txtAI3 = new System.Windows.Forms.TextBox();
            this.lbCh3 = new System.Windows.Forms.Label();
            this.txtAI2 = new System.Windows.Forms.TextBox();
            this.lbCh2 = new System.Windows.Forms.Label();
            this.txtAI1 = new System.Windows.Forms.TextBox();
            this.lbCh1 = new System.Windows.Forms.Label();
            this.txtAI0 = new System.Windows.Forms.TextBox();
            this.lbCh0 = new System.Windows.Forms.Label();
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
            this.btnExit = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.timer1 = new System.Windows.Forms.Timer();
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbAI.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbSummary.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // tabAI
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbSummary);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(697, 406);
            this.tabAI.TabIndex = 132;
            // tbConfiguration
            this.tbConfiguration.Controls.Add(this.lbBase);
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(689, 377);
            this.tbConfiguration.Text = "Configuration";
            // lbBase
            this.lbBase.BackColor = System.Drawing.Color.White;
            this.lbBase.Location = new System.Drawing.Point(538, 274);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(120, 22);
            // btnSetting
            this.btnSetting.Location = new System.Drawing.Point(306, 274);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(215, 28);
            this.btnSetting.TabIndex = 112;
            this.btnSetting.Text = "Set Module Configurations";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // tbAI
            this.tbAI.Controls.Add(this.txtAI4);
            this.tbAI.Controls.Add(this.lbCh4);
            this.tbAI.Controls.Add(this.txtAI3);
            this.tbAI.Controls.Add(this.lbCh3);
            this.tbAI.Controls.Add(this.txtAI2);
            this.tbAI.Controls.Add(this.lbCh2);
            this.tbAI.Controls.Add(this.txtAI1);
            this.tbAI.Controls.Add(this.lbCh1);
            this.tbAI.Controls.Add(this.txtAI0);
            this.tbAI.Controls.Add(this.lbCh0);
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(689, 377);
            this.tbAI.Text = "AI";
            // txtAI4
            this.txtAI4.Location = new System.Drawing.Point(78, 177);
            this.txtAI4.Name = "txtAI4";
            this.txtAI4.Size = new System.Drawing.Size(117, 23);
            this.txtAI4.TabIndex = 123;
            this.txtAI4.Text = "  ";
            // lbCh4
            this.lbCh4.Location = new System.Drawing.Point(19, 179);
            this.lbCh4.Name = "lbCh4";
            this.lbCh4.Size = new System.Drawing.Size(43, 21);
            this.lbCh4.Text = "CH:4";
            // txtAI3
            this.txtAI3.Location = new System.Drawing.Point(78, 138);
            this.txtAI3.Name = "txtAI3";
            this.txtAI3.Size = new System.Drawing.Size(117, 23);
            this.txtAI3.TabIndex = 120;
            this.txtAI3.Text = "  ";
            // lbCh3
            this.lbCh3.Location = new System.Drawing.Point(19, 140);
            this.lbCh3.Name = "lbCh3";
            this.lbCh3.Size = new System.Drawing.Size(43, 21);
            this.lbCh3.Text = "CH:3";
            // txtAI2
            this.txtAI2.Location = new System.Drawing.Point(78, 97);
            this.txtAI2.Name = "txtAI2";
            this.txtAI2.Size = new System.Drawing.Size(117, 23);
            this.txtAI2.TabIndex = 117;
            this.txtAI2.Text = "  ";
            // lbCh2
            this.lbCh2.Location = new System.Drawing.Point(19, 99);
            this.lbCh2.Name = "lbCh2";
            this.lbCh2.Size = new System.Drawing.Size(43, 21);
            this.lbCh2.Text = "CH:2";
            // txtAI1
            this.txtAI1.Location = new System.Drawing.Point(78, 58);
            this.txtAI1.Name = "txtAI1";
            this.txtAI1.Size = new System.Drawing.Size(117, 23);
            this.txtAI1.TabIndex = 114;
            this.txtAI1.Text = "  ";
            // lbCh1
            this.lbCh1.Location = new System.Drawing.Point(19, 60);
            this.lbCh1.Name = "lbCh1";
            this.lbCh1.Size = new System.Drawing.Size(43, 21);
            this.lbCh1.Text = "CH:1";
            // txtAI0
            this.txtAI0.Location = new System.Drawing.Point(78, 20);
            this.txtAI0.Name = "txtAI0";
            this.txtAI0.Size = new System.Drawing.Size(117, 23);
            this.txtAI0.TabIndex = 111;
            this.txtAI0.Text = "  ";
            // lbCh0
            this.lbCh0.Location = new System.Drawing.Point(19, 22);
            this.lbCh0.Name = "lbCh0";
            this.lbCh0.Size = new System.Drawing.Size(43, 21);
            this.lbCh0.Text = "CH:0 ";
            // tbEvent
            this.tbEvent.Controls.Add(this.btnShowCmd);
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(689, 377);
            this.tbEvent.Text = "Commands Log";
            // btnShowCmd
            this.btnShowCmd.Location = new System.Drawing.Point(402, 340);
            this.btnShowCmd.Name = "btnShowCmd";
            this.btnShowCmd.Size = new System.Drawing.Size(130, 25);
            this.btnShowCmd.TabIndex = 128;
            this.btnShowCmd.Text = "Export Commands";
            this.btnShowCmd.Click += new System.EventHandler(this.btnShowCmd_Click);
            // ckLogOption
            this.ckLogOption.Location = new System.Drawing.Point(194, 340);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 25);
            this.ckLogOption.TabIndex = 114;
            this.ckLogOption.Text = "Log All Commands";
            // btnSaveEvent
            this.btnSaveEvent.Location = new System.Drawing.Point(0, 340);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 25);
            this.btnSaveEvent.TabIndex = 113;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // lstEvent
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(683, 322);
            this.lstEvent.TabIndex = 109;
            // btnClear
            this.btnClear.Location = new System.Drawing.Point(558, 339);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 25);
            this.btnClear.TabIndex = 107;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // tbSummary
            this.tbSummary.Controls.Add(this.btnCmdConfig);
            this.tbSummary.Controls.Add(this.label5);
            this.tbSummary.Controls.Add(this.btnRefresh);
            this.tbSummary.Controls.Add(this.label4);
            this.tbSummary.Controls.Add(this.lstFile);
            this.tbSummary.Controls.Add(this.lstIO);
            this.tbSummary.Location = new System.Drawing.Point(4, 25);
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.Size = new System.Drawing.Size(689, 377);
            this.tbSummary.Text = "Summary";
            // btnCmdConfig
            this.btnCmdConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCmdConfig.Location = new System.Drawing.Point(101, 347);
            this.btnCmdConfig.Name = "btnCmdConfig";
            this.btnCmdConfig.Size = new System.Drawing.Size(217, 27);
            this.btnCmdConfig.TabIndex = 147;
            this.btnCmdConfig.Text = "save to path\\cmd_config\\";
            this.btnCmdConfig.Click += new System.EventHandler(this.btnCmdConfig_Click);
            // label5
            this.label5.Location = new System.Drawing.Point(354, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(234, 22);
            this.label5.Text = "Configurations loaded from file";
            // btnRefresh
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(4, 346);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(91, 28);
            this.btnRefresh.TabIndex = 144;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // label4
            this.label4.Location = new System.Drawing.Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(235, 22);
            this.label4.Text = "Configurations loaded from module";
            // lstFile
            this.lstFile.Location = new System.Drawing.Point(343, 26);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new System.Drawing.Size(343, 306);
            this.lstFile.TabIndex = 143;
            // lstIO
            this.lstIO.Location = new System.Drawing.Point(3, 26);
            this.lstIO.Name = "lstIO";
            this.lstIO.Size = new System.Drawing.Size(334, 306);
            this.lstIO.TabIndex = 142;
            // tbAbout
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(689, 377);
            this.tbAbout.Text = "About";
            // lstAbout
            this.lstAbout.Location = new System.Drawing.Point(11, 8);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(675, 322);
            this.lstAbout.TabIndex = 0;
            // btnExit
            this.btnExit.Location = new System.Drawing.Point(3, 415);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 28);
            this.btnExit.TabIndex = 133;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // statusBar
            this.statusBar.Location = new System.Drawing.Point(0, 449);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(707, 24);
            // timer1
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // MainForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(707, 473);
            this.Controls.Add(this.tabAI);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.statusBar);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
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
