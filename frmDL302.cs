/*
 * Drives a settings and monitoring window for a sensor module reached through a shared CIO object,
 * covering CO, CO2, humidity, temperature and dew-point channels. The constructor stores the CIO
 * and calls ConfigID, which reads the module ID. Based on substrings in that ID it shows or hides
 * controls, assigns the channel-number fields and adds child controls for configuration, WiFi or
 * BLE, the watchdog, logging and a DIP switch. ReadAI and UpdateAlarmConfig later send those
 * channel numbers through AIProtocol, so ConfigID must run before either of them. Button handlers
 * use Var.waitFlag and Var.waitReady as a gate around device traffic, and OnConfigEvent routes
 * events by grade to the event list, the status bar or message boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


namespace LANNOTRA
{
    public partial class frmDL302 : Form
    {
        public bool updateFinished = true;
        private double startLoopTime = 0;
        public bool canShutdown = false;
        private bool timerActivated = false;
        private byte useTT = 0, useFF = 0;
        private bool hasWDT = false;
        private bool multiTypeCode = false;
        private short useDataFormat = 0;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private bool frmActivated = false;
        private bool activated = false;
        private bool runFlag = false;
        private bool OfflineFlag = false;
        private bool supportParity = true, supportDelay = true, supportModbusEngineer = false, supportModuleTypeCode = true;
        private bool editable = false;
        /// <summary>
        /// Default channel numbers 0 to 6 in the device's order. ConfigID renumbers them per ID,
        /// and ReadAI and UpdateAlarmConfig pass them as the channel argument of every AIProtocol
        /// call.
        /// </summary>
        private short ChCO = 0;
        private short ChCO2 = 1;
        private short ChHumid = 2;
        private short ChTempC = 3;
        private short ChTempF = 4;
        private short ChDewC = 5;
        private short ChDewF = 6;

        uint OffLineDO = 0;
        byte[] doBit = new byte[4];
        ushort powerONValue = 0, safeValue = 0;
        public byte[] powerOnBit = new byte[4], safeBit = new byte[4];
        private bool useDegreeF = false;
        /// <summary>
        /// Room for ten labels, but ConfigID creates only the first four, one beside each DIP
        /// switch position.
        /// </summary>
        private Label[] lbBit = new Label[10];

        private bool hasDipSW = true;
        private byte[] dipArray = new byte[16];

        private int hardwareAddress = 0x00;
        private bool hardwareConfig = false;
        private int hardwareFormat = 0x00;
        private int hardwareTypeCode = 0x00;
        private bool enableSoftwareConfig = false;
        private bool preSoftwareFlag = false;

        /// <summary>
        /// Only the ConfigID call is inside the try. A null io throws at the gIO.isOffline
        /// assignment and escapes the constructor. A failure inside ConfigID is reported through
        /// EventCenter instead, and the form is still built, possibly with only some controls
        /// added.
        /// </summary>
        public frmDL302(CIO io, bool ifOffline)
        {
            InitializeComponent();
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            this.assemName = asmName.Name;
            this.assemVer = asmName.Version.ToString();
            this.gIO = io;
            // Set before ConfigID because the child controls created there receive the same
            // offline flag and share this CIO.
            gIO.isOffline = ifOffline;
            this.canShutdown = false;
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (Exception ex) 
            { 
                EventCenter.Raise(ex.Message, "Init UI failed "); 
            }
        }
        private void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote)
            { }
        }

        #region function for each ID
        /// <summary>
        /// Lays out the form for the connected module by testing the ID with IndexOf, which matches
        /// substrings, so any ID that contains a tested string matches. The channel-number fields
        /// are assigned before GetCO2Offset and GetCOOffset run, so those offset reads use the
        /// renumbered channels.
        /// </summary>
        private void ConfigID()
        {
            // Any ID containing "IP65" shows the three DO labels and check boxes. Every other ID
            // hides them.
            if (ID.IndexOf("IP65") >= 0) // DL302-IP65
            {
                this.lbDO1.Visible = true;
                this.lbDO2.Visible = true;
                this.lbDO3.Visible = true;
                this.cKDO1.Visible = true;
                this.cKDO2.Visible = true;
                this.cKDO3.Visible = true;
            }
            else
            {
                this.lbDO1.Visible = false;
                this.lbDO2.Visible = false;
                this.lbDO3.Visible = false;
                this.cKDO1.Visible = false;
                this.cKDO2.Visible = false;
                this.cKDO3.Visible = false;
            }

            // For IDs containing "CL", a four-switch DIP control is placed under lbBase and flush
            // with the right edge of the configuration tab. The label loop runs after the control
            // is added, so SwitchLocation(i) gives each label the vertical position of switch i.
            if (ID.IndexOf("CL") >= 0) // CL202
            {
                lbBase.Text = "Base = 128";           
                    //dipsw initial
                dipSW = new dipSwCtrl(gIO, OfflineFlag, lbBase.Top + lbBase.Height, 4, System.Drawing.Color.Red, true);
                this.tbConfiguration.Controls.Add(dipSW);    
                // Computed from the tab width after the control is added, so the right edge of the
                // switch block lines up with the right edge of the tab.
                dipSW.Left = this.tbConfiguration.Width - dipSW.Width;
                for (int i = 0; i < 4; i++)
                {
                    lbBit[i] = new Label();
                    lbBit[i].Size = lbBase.Size;
                    this.tbConfiguration.Controls.Add(lbBit[i]);
                    lbBit[i].Location = new Point(lbBase.Left, dipSW.SwitchLocation(i));
                }
            }
            else
                lbBase.Visible = false;

            // The same "CL" substring test as above also hides the LCD backlight controls, so
            // every CL-family ID loses them.
            if (ID.IndexOf("CL") >= 0)
            {
                lbLCD.Visible = false;
                txtBackLight.Visible = false;
                lbBackLigh.Visible = false;
                trkBackLight.Visible = false;
            }



            // CO-only layout: CO is channel 0 and humidity through dew point F shift down to 1 to
            // 5. ChCO2 keeps its default of 1, the same value as ChHumid, but ReadAI and
            // UpdateAlarmConfig skip CO2 for these IDs, so channel 1 is only used as humidity.
            if ((ID.IndexOf("DL301") >= 0) || (ID.IndexOf("CL201") >= 0)) // DL301
            {
                lbCO2.Visible = false;
                txtAICO2.Visible = false;
                lbHAlarmCO2.Visible = false;
                btnHClearCO2.Visible = false;
                btnCO2_Down_Offset.Visible = false;
                btnCO2_Up_Offset.Visible = false;
                txtCO2Offset.Visible = false;
                lbCO2ppm.Visible = false;
                cboModeCO2.Visible = false;
                txtHLimitCO2.Visible = false;
                ckBaseLine.Visible = false;
                ChCO = 0;
                ChHumid = 1;
                ChTempC = 2;
                ChTempF = 3;
                ChDewC = 4;
                ChDewF = 5;
                GetCOOffset();
            }
            else if ((ID.IndexOf("DL302") >= 0)|| (ID.IndexOf("CL202") >= 0)) // DL302
            {
                // The CO row is hidden here, so the alarm column headers move up to the CO row's
                // position to keep them above the first visible row.
                lbHAlm.Top = lbCO.Top;
                lbLAlm.Top = lbCO.Top;
                lbAlarmMode.Top = lbCOppm.Top;
                lbLowLimit.Top = lbCOppm.Top;
                lbHighLimit.Top = lbCOppm.Top;
                lbCO.Visible = false;
                txtAICO.Visible = false;
                lbHAlarmCO.Visible = false;
                btnHClearCO.Visible = false;
                btnCO_Down_Offset.Visible = false;
                btnCO_Up_Offset.Visible = false;
                txtCOOffset.Visible = false;
                lbCOppm.Visible = false;
                cboModeCO.Visible = false;
                txtHLimitCO.Visible = false;

                // CO2-only layout: CO2 takes channel 0. ChCO also stays 0, but ReadAI and
                // UpdateAlarmConfig never touch CO for these IDs.
                ChCO2 = 0;
                ChHumid = 1;
                ChTempC = 2;
                ChTempF = 3;
                ChDewC = 4;
                ChDewF = 5;
                GetCO2Offset();
            }
            else if ((ID.IndexOf("DL303") >= 0)|| (ID.IndexOf("CL203") >= 0)) // DL303-B / BG / B4/DL303-BT
            {
                // Restores the full seven-channel order. An ID that matches none of these three
                // branches, for example one containing "CL205", keeps the field defaults: ReadAI
                // then reads CO on 0 and humidity on 2.
                ChCO = 0;
                ChCO2 = 1;
                ChHumid = 2;
                ChTempC = 3;
                ChTempF = 4;
                ChDewC = 5;
                ChDewF = 6;
                GetCO2Offset();
                GetCOOffset();
            }   
            // Overrides the field's initial true before ConfigCtrl is constructed, so the
            // configuration control is always built without module type code support.
            supportModuleTypeCode = false;

            // Under protocol 2 only WF and BLE IDs get a first-tab control, and ioConfig is not
            // created there. btnSetting_Click follows the same split and calls ioConfig only
            // outside protocol 2.
            if (this.gIO.useProtocol == 2)
            {
                if (gIO.module.ID.IndexOf("WF") >= 0) //For DL303-WF102 
                {
                    wifiCtrl = new wifiConfig((CIO)gIO, OfflineFlag);
                    tabAI.TabPages[0].Controls.Add(wifiCtrl);
                    wifiCtrl.LoadConfig();
                }
                else if (gIO.module.ID.IndexOf("BLE") >= 0) //For DL303-BLE-G
                {
                    ble = new bleCtrl(gIO, OfflineFlag);
                    tabAI.TabPages[0].Controls.Add(ble);      //for DL303-B5
                    // The BLE control takes the place of the generic configuration panel on this
                    // tab, so the settings button is hidden with it.
                    btnSetting.Visible = false;               //for DL303-B5
                }

            }
            else
            {
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                this.tabAI.TabPages[0].Controls.Add(ioConfig);
            }

            wdt = new WDTCtrl(gIO, OfflineFlag);
            int idx = 0;
            // Finds the tab by name. If no tab is named "tbWDT", idx ends equal to the tab count
            // and the indexer throws. The constructor's catch then reports that, and the remaining
            // controls are not added.
            foreach (TabPage tp in this.tabAI.TabPages)
            {
                if (tp.Name == "tbWDT")
                    break;
                idx++;
            }
            this.tabAI.TabPages[idx].Controls.Add(wdt);
            wdt.Top = 0;

            log = new logCtrl(gIO, OfflineFlag);
            this.tbLogger.Controls.Add(log);

            // The Bluetooth tab is kept only for BLE IDs on protocol 1. In every other case,
            // including BLE on protocol 2, the tab is looked up by name and removed.
            if (gIO.module.ID.IndexOf("BLE") >= 0 && gIO.useProtocol == 1) //For DL303-BLE
            {
                ble = new bleCtrl(gIO, OfflineFlag);
                this.tbBlueTooth.Controls.Add(ble);
            }
            else
            {
                idx = 0;
                foreach (TabPage tp in this.tabAI.TabPages)
                {
                    if (tp.Name == "tbBlueTooth")
                        break;
                    idx++;
                }
                this.tabAI.TabPages.RemoveAt(idx);
            }
            
        }

        #endregion

        #region Exception&Event

        /// <summary>
        /// MessageBox.Show takes text first and caption second, so exceptionSource becomes the body
        /// and msg the title. Nothing is shown while activated is false.
        /// </summary>
        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Dispatches by severity grade: 0 and 4 go to the status bar, 1, 3, 5, 7 and 8 show a
        /// message box, and 2 closes the form. Grade 6 and any unlisted grade are ignored, and the
        /// whole method does nothing while activated is false.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (this.ckLogOption.Checked)
                        {
                            // These three recurring titles are kept out of the event list, but
                            // they still reach the status bar below.
                            if (title.IndexOf("Analog Input Under Range") >= 0 || title.IndexOf("Analog Input Exceed Range") >= 0 || title.IndexOf("Host WDT Timeout") >= 0)
                            {
                            }
                            else
                                lstEvent.Items.Add(title + "==>" + message);
                        }
                        // Written for grades 0 and 4 whether or not logging is checked, so the
                        // status bar always shows the latest routine event.
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    // Grade 2 clears runFlag before closing the form, the same order btnExit_Click
                    // uses.
                    case 2:
                        if (this.ckLogOption.Checked)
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

        #endregion

        #region Events

        /// <summary>
        /// Raises the wait flag before any device traffic. A remote CIO skips the local wait and is
        /// forwarded through iniCtrl. A local one proceeds only when Var.waitReady returns true.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
           if (gIO.isRemote)
               iniCtrl.ToRemote();
           else if (Var.waitReady())           
           {
                try
                {
                    byte id = 0;
                    short ret = 0;
                    if (gIO.useProtocol == 2)
                    {                                                           
                        if (gIO.module.ID.IndexOf("WF") >= 0)
                        {
                            ret = wifiCtrl.UpdateWiFiConfig();
                        }
                    }
                    else
                    {
                        // A nonzero result from the module update closes the form after releasing
                        // the wait flag. A zero result reloads the settings from the same CIO.
                        ret = ioConfig.UpdateModuleConfig(ref gIO, id);
                        if (ret != 0)
                        {
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                        }
                        else
                        {
                            LoadConfig(this.gIO);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Show type code error");
                }
            }
            // Clears the flag on every normal exit, including the remote and not-ready paths, so
            // the gate is released for later handlers.
            Var.waitFlag = false;
        }

        /// <summary>
        /// Replaces the form's CIO reference, which the ID, Firmware and channel-count properties
        /// read through on each access.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            this.gIO = io;
            int useProtocol = 0;
            if (gIO.isRemote)
                useProtocol = gIO.wantSetProtocol; //for changing protocol
            else
                useProtocol = gIO.useProtocol;

            // Keeps only the two low bits of FF, so the value is always 0 to 3. For example, FF =
            // 0x06 gives 2.
            useDataFormat = (short)(gIO.FF & 3);
        }
        #region btnSaveEvent_Click

        /// <summary>
        /// Writes the event list to the protocol log in display order. An exception stops the loop
        /// at the failing item, and the items before it have already been written.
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

        #endregion btnSaveEvent_Click

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            this.Close();
        }

        /// <summary>
        /// Each property reads gIO.module on every access, so these values follow the CIO set most
        /// recently by the constructor or LoadConfig.
        /// </summary>
        private int Firmware
        {
            get
            {
                return DCONDatabase.ToFirmware(gIO.module.Firmware);
            }
        }

        private string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        private short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }

        private short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        /// <summary>
        /// Uses the same wait-flag gate as btnSetting_Click. If Var.waitReady returns false,
        /// nothing is written and the flag is still cleared.
        /// </summary>
        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                UpdateAlarmConfig();
            }
            Var.waitFlag = false;
        }


        #region AI function

        /// <summary>
        /// Reads each channel in turn and writes the value, or "Error" when ret is nonzero, into
        /// its text box. CO and CO2 are read only for the IDs listed in their conditions. Humidity,
        /// the two temperatures and the two dew points are read for every ID, using the channel
        /// numbers set by ConfigID.
        /// </summary>
        private void ReadAI()
        {
            //Get AI Values    
            short ret = -1;
            short channel = 0;
            float result = 0;
            short status = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadAI");
            // 0:CO
            if ((ID.IndexOf("DL301") >= 0) || (ID.IndexOf("CL201") >= 0)
                || (ID.IndexOf("DL303") >= 0) || (ID.IndexOf("CL203") >= 0) || (ID.IndexOf("CL205") >= 0) || (ID.IndexOf("CL206") >= 0))
            {

                // CO is also read for IDs containing "CL205" or "CL206". ConfigID has no branch
                // for these, so they use the default ChCO of 0.
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChCO, channel, 14, ref result, ref status);
                if (ret == 0)
                    this.txtAICO.Text = result.ToString();
                else
                    this.txtAICO.Text = "Error";
            }
            // 1:CO2
            if ((ID.IndexOf("DL302") >= 0) || (ID.IndexOf("CL202") >= 0)
                || (ID.IndexOf("DL303") >= 0) || (ID.IndexOf("CL203") >= 0) )
            {
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChCO2, channel, 14, ref result, ref status);
                // CO and CO2 are shown unscaled with ToString, unlike the channels below.
                if (ret == 0)
                    this.txtAICO2.Text = result.ToString();
                else
                    this.txtAICO2.Text = "Error";
            }

                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChHumid, channel, 14, ref result, ref status);
                if (ret == 0)
                {
                    // When useProtocol is above 0 the raw reading is divided by 100. For example,
                    // a raw 2534 is shown as 25.34. With protocol 0 the value is shown as read.
                    if (gIO.useProtocol > 0)
                        this.txtAIHumid.Text = Utility.Float2Str(result / 100.0F, 3, 2);
                    else
                        this.txtAIHumid.Text = Utility.Float2Str(result, 3, 2);
                }
                else
                {
                    this.txtAIHumid.Text = "Error";
                }
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempC, channel, 14, ref result, ref status);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0)
                        this.txtAITempC.Text = Utility.Float2Str(result / 100.0F, 3, 2);
                    else
                        this.txtAITempC.Text = Utility.Float2Str(result, 3, 2);
                }
                else
                {
                    this.txtAITempC.Text = "Error";
                }
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChTempF, channel, 14, ref result, ref status);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0)
                        this.txtAITempF.Text = Utility.Float2Str(result / 100.0F, 3, 2);
                    else
                        this.txtAITempF.Text = Utility.Float2Str(result, 3, 2);
                }
                else
                {
                    this.txtAITempF.Text = "Error";
                }
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewC, channel, 14, ref result, ref status);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0)
                        this.txtAIDewC.Text = Utility.Float2Str(result / 100.0F, 3, 2);
                    else
                        this.txtAIDewC.Text = Utility.Float2Str(result, 3, 2);
                }
                else
                {
                    this.txtAIDewC.Text = "Error";
                }
                ret = AIProtocol.ReadAI(gIO, ref cmdDebug, ChDewF, channel, 14, ref result, ref status);
                if (ret == 0)
                {
                    if (gIO.useProtocol > 0)
                        this.txtAIDewF.Text = Utility.Float2Str(result / 100.0F, 3, 2);
                    else
                        this.txtAIDewF.Text = Utility.Float2Str(result, 3, 2);
                }
                else
                {
                    this.txtAIDewF.Text = "Error";
                }
        }

        #endregion

        #endregion
        /// <summary>
        /// Writes every alarm setting from the form to the device. For each channel, mode index 0
        /// disables the alarm, a positive index enables it with cmdStr[index], and then the limits
        /// are written. CO and CO2 get only a high limit, the other five channels get high and low.
        /// Each write runs whatever the earlier results were, because ret is overwritten each time
        /// and not checked.
        /// </summary>
        private void UpdateAlarmConfig()
        {
            float hlimit = 0, llimit = 0;
            short id = 0;
            // Indexed by the combo box selection. Index 1 sends "M" and index 2 sends "L", while
            // index 0 disables the alarm instead, so "D" is not sent by this method. The mode
            // lists therefore must not have more than three entries.
            string[] cmdStr = { "D", "M", "L" };
            short ret = -1;
            CmdDebug cmdDebug = new CmdDebug("");
            if ((ID.IndexOf("DL301") >= 0) || (ID.IndexOf("CL201") >= 0)
                || (ID.IndexOf("DL303") >= 0) || (ID.IndexOf("CL203") >= 0))
            {
                id = (short)this.cboModeCO.SelectedIndex;
                // A SelectedIndex of -1 (nothing selected) matches neither branch, so the mode is
                // left unchanged but the limits are still written.
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChCO);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChCO, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitCO.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                // The fourth argument chooses the limit: 1 writes the high limit and 0 writes the
                // low limit.
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChCO, 1, hlimit);
            }
            if ((ID.IndexOf("DL302") >= 0) || (ID.IndexOf("CL202") >= 0) 
                || (ID.IndexOf("DL303") >= 0) || (ID.IndexOf("CL203") >= 0))
            {
                id = (short)this.cboModeCO2.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChCO2);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChCO2, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitCO2.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChCO2, 1, hlimit);
            }
                // Humidity, the two temperatures and the two dew points are written for every ID,
                // unlike the CO and CO2 blocks above.
                id = (short)this.cboModeHumid.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChHumid);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChHumid, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitHumid.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChHumid, 1, hlimit);
                llimit = Utility.Str2Float(this.txtLLimitHumid.Text);
                cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChHumid, 0, llimit);
                id = (short)this.cboModeTempC.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChTempC);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChTempC, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitTempC.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempC, 1, hlimit);
                llimit = Utility.Str2Float(this.txtLLimitTempC.Text);
                cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempC, 0, llimit);
                id = (short)this.cboModeTempF.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChTempF);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChTempF, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitTempF.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempF, 1, hlimit);
                llimit = Utility.Str2Float(this.txtLLimitTempF.Text);
                cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChTempF, 0, llimit);
                id = (short)this.cboModeDewC.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChDewC);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChDewC, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitDewC.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewC, 1, hlimit);
                llimit = Utility.Str2Float(this.txtLLimitDewC.Text);
                cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewC, 0, llimit);
                id = (short)this.cboModeDewF.SelectedIndex;
                if (id == 0)
                {
                    cmdDebug = new CmdDebug("DisableAI_ChAlarm");
                    ret = AIProtocol.DisableAI_ChAlarm(gIO, ref cmdDebug, ChDewF);
                }
                else if (id > 0)
                {
                    cmdDebug = new CmdDebug("EnableAI_ChAlarmMode");
                    ret = AIProtocol.EnableAI_ChAlarmMode(gIO, ref cmdDebug, ChDewF, cmdStr[id]);
                }
                hlimit = Utility.Str2Float(this.txtHLimitDewF.Text);
                cmdDebug = new CmdDebug("Set_High_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewF, 1, hlimit);
                llimit = Utility.Str2Float(this.txtLLimitDewF.Text);
                cmdDebug = new CmdDebug("Set_Low_AlarmLimit");
                ret = AIProtocol.SetDL30xAlarmLimit(gIO, ref cmdDebug, ChDewF, 0, llimit);
       
            // Runs only after all channels have been written, so any refresh it does happens after
            // the complete set of writes.
            GetAlarmConfig();
        }
    }
}
