/*
 * Drives the monitor form of an air-quality module: it builds the configuration, watchdog and
 * logger panels, then polls sensor channels and digital outputs into the form. The constructor
 * stores the shared CIO link and calls ConfigID, which picks the channel numbering by module ID
 * and the configuration control by protocol. RunMonitor is the per-cycle entry: it reads every
 * analog channel, refreshes the DO or power-on/safe view, then lets the logger and watchdog
 * controls update themselves. The activated flag is cleared while checkboxes are being set from
 * the device, so WriteDOBit ignores those programmatic changes and writes only user clicks.
 * Var.waitFlag and Var.waitReady bracket each user-triggered device access.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace LANNOTRA
{
    public partial class frmDL103x : Form
    {
        #region Variable Area
        private System.ComponentModel.IContainer components = null;

        public bool updateFinished = true;
        double startLoopTime = 0;

        //==============
        public bool canShutdown = false;
        //================
        short ChCO = 0;
        /// <summary>
        /// Default channel map, used unless ConfigID sees a DL1038 ID; ReadAI passes these numbers
        /// straight to AIProtocol.ReadAI.
        /// </summary>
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
        /// In the default map TVOC shares index 2 with ChPM25; the DL1038 map in ConfigID gives
        /// TVOC its own index 2 and shifts every later channel up by one.
        /// </summary>
        short ChTVOC = 2;
        //=====================================
        bool timerActivated = false;
        byte useTT = 0;
        byte useFF = 0;

        bool hasWDT = false;
        bool multiTypeCode = false;
        //====================
        short useDataFormat = 0;
        //============================================
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private bool frmActivated = false;
        //==============================

        #region Mothed of Do Area
        bool activated = false;

        private bool runFlag = false;
        bool OfflineFlag = false;
        //==========================
        bool supportParity = true;
        bool supportDelay = true;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = true;
        bool editable = false;
        UInt32 OffLineDO = 0;
        /// <summary>
        /// Holds one 0/1 byte per DO channel; GetAlarmDIOStatus fills it from the device word and
        /// WriteDOBit rebuilds the output word from it, so the two must agree on bit i meaning
        /// channel i.
        /// </summary>
        byte[] doBit = new byte[4];
        ushort powerONValue = 0;
        ushort safeValue = 0;
        public byte[] powerOnBit = new byte[4];
        public byte[] safeBit = new byte[4];
        //===============
        Label[] lbBit = new Label[10];
        //=========================
        bool hasDipSW = true;
        byte[] dipArray = new byte[16];
        int hardwareAddress = 0;
        bool hardwareConfig = false;
        int hardwareFormat = 0;
        int hardwareTypeCode = 0;

        bool enableSoftwareConfig = false;
        bool preSoftwareFlag = false;
        private bool useDegreeF = false;

        #endregion

        #endregion

        /// <summary>
        /// Takes the shared CIO and whether the form runs offline; offline mode makes
        /// GetAlarmDIOStatus and WriteDOBit use OffLineDO instead of talking to a device.
        /// </summary>
        public frmDL103x(CIO io, bool ifOffline)
        {
            InitializeComponent();
            //========== Get Assembly file version ============
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName1 = assem.GetName();
            assemName = assemName1.Name;
            assemVer = assemName1.Version.ToString();
            
            //====================================
            canShutdown = false;
            // gIO must be set before ConfigID, because every control built there receives it.
            gIO = io;
            gIO.isOffline = ifOffline;
            // Subscribes to protocol changes for the lifetime of the process-wide EventCenter; the
            // handler below only checks gIO.isRemote.
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            try
            {
                OfflineFlag = ifOffline;

                // Any exception while building the panels is reported through EventCenter rather
                // than thrown, so the form is still created, possibly with some panels missing.
                ConfigID();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }

        }

        void OnProtocolChanged(int protocol)
        {
            if (gIO.isRemote)
            {
            }
        }

        private void ConfigID()
        {
            
            // A DL1038 has no formaldehyde sensor, so all HCHO widgets are hidden and the channel
            // map is rebuilt with TVOC at index 2 and every later channel moved up by one, ending
            // at ChPCnt5 = 16.
            if (ID.IndexOf("DL1038") >= 0)
            {
                lbHCHO.Visible = false;
                txtHCHO.Visible = false;
                btn_HCHO_down_offset.Visible = false;
                btn_HCHO_up_offset.Visible = false;
                txtHCHOOffset.Visible = false;
                lbHAlarmHCHO.Visible = false;
                btnHClearHCHO.Visible = false;
                lbalmCHOH.Visible = false;
                cboModeHCHO.Visible = false;
                txtHLimitHCHO.Visible = false;
                ckHCHO.Visible = false;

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
            //---------------------------
            supportModuleTypeCode = false;
            {
                // Protocol 2 selects a wireless configuration panel chosen by the module ID; every
                // other protocol gets the generic ConfigCtrl. If protocol 2 is used and the ID
                // contains neither "WF" nor "BLE", no configuration control is added.
                if (gIO.useProtocol != 2)
                {
                    ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAI.TabPages[0].Controls.Add(ioConfig);
                }
                else
                {
                    if (gIO.module.ID.IndexOf("WF") >= 0)
                    {
                        wifiCtrl = new wifiConfig(gIO, this.OfflineFlag);
                        this.tabAI.TabPages[0].Controls.Add(wifiCtrl);
                        wifiCtrl.LoadConfig();
                    }
                    else if (gIO.module.ID.IndexOf("BLE") >= 0)
                    {
                        ble = new bleCtrl(gIO, this.OfflineFlag);
                        this.tabAI.TabPages[0].Controls.Add(ble);
                        // The BLE panel has no path in btnSetting_Click, so the Setting button is
                        // hidden for it.
                        btnSetting.Visible = false;
                    }

                }
            }
            //====================
            wdt = new WDTCtrl(gIO, this.OfflineFlag);
            // Finds the watchdog tab by its name rather than a fixed position; a page named tbWDT
            // must exist, otherwise ii ends at the page count and the indexer below throws.
            int ii = 0;
            foreach (TabPage tp in tabAI.TabPages)
            {
                if (tp.Name == "tbWDT")
                    break;
                ii++;
            }
            tabAI.TabPages[ii].Controls.Add(wdt);
            wdt.Top = 0;
            //=======================
            log = new logCtrl(gIO, this.OfflineFlag);
            tbLogger.Controls.Add(log);

        }

        /// <summary>
        /// Chooses which DO view to refresh from the radio buttons: in DO mode the live output bits
        /// are read; in power-on or safe-value mode the stored values are read instead and the two
        /// write buttons are disabled.
        /// </summary>
        public void UpdateAlarmDO()
        {
            if (this.rdo_DO.Checked)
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
        /// Returns the protocol result code, 0 on success; checkboxes are updated only on success,
        /// so a failed read leaves the previous display in place.
        /// </summary>
        public short GetAlarmDIOStatus()
        {
            CheckBox[] chkDO = { cKDO0, cKDO1, cKDO2, cKDO3 };
            short result = 0;
            short dataAI = 0;
            short sw = 0;
            short ConfigStatus = 0;
            CmdDebug dbgCmd = new CmdDebug("GetAlarmStatus_DIO");
            // Cleared so that CheckedChanged events raised by setting chkDO below do not reach the
            // device through WriteDOBit; it is set again before returning.
            activated = false;
            //========================
            if (gIO.isOffline)
            {
                // Offline, the last word written by WriteDOBit stands in for the device DO status.
                sw = (short)OffLineDO;
                result = 0;
            }
            else
                result = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref dbgCmd, ref dataAI, ref sw, ref ConfigStatus);
            //========================
            if (result == 0)
            {
                // Splits the low DOCh bits of the DO word into doBit; DOCh may not exceed 4, the
                // length of both doBit and chkDO.
                Protocol.toBinary((UInt32)(ushort)sw, DOCh, doBit);// GetDO by result
                //====================================
                for (int i = 0; i < DOCh; i++)
                {
                    if (doBit[i] == 1)
                    {
                        chkDO[i].Checked = true;
                    }
                    else
                    {
                        chkDO[i].Checked = false;
                    }
                }
            }
            activated = true;
            return result;
        }
        /// <summary>
        /// CheckedChanged handler shared by the four DO checkboxes; each checkbox's Tag holds its
        /// channel index as text, which is parsed to pick the bit.
        /// </summary>
        private void WriteDOBit(object sender, EventArgs e)
        {
            short index = 0;
            CheckBox[] chkDO = { cKDO0, cKDO1, cKDO2, cKDO3 };
            //================
            if (activated)
            {
                index = short.Parse(((CheckBox)sender).Tag.ToString());
                //================
                Var.waitFlag = true;
                // Var.waitFlag is raised before waiting so that polling can yield to this write;
                // it is lowered at the end whether or not the write ran.
                if (Var.waitReady())
                {
                    if (panelDO.Enabled)
                    {
                        // Only DO mode writes outputs; in power-on or safe-value mode a checkbox
                        // click changes nothing on the device.
                        if (rdo_DO.Checked)
                        {
                            short result = 0;
                            CmdDebug dbgCmd = new CmdDebug("");
                            //========
                            dbgCmd = new CmdDebug("AI_DOOutput");
                            UInt32 value_DO = 0;
                            //========
                            if (chkDO[index].Checked) doBit[index] = 1;
                            else doBit[index] = 0;
                            //===============================
                            for (int i = 0; i < DOCh; i++) value_DO += (ushort)((ushort)doBit[i] << i);
                            // Protocols numbered above DCON write just the clicked channel; DCON
                            // and below write the whole word, with -1 as the channel argument.
                            if (gIO.useProtocol > (int)ProtocolID.DCON)
                                result = AIProtocol.SetAI_DOOutput(gIO, ref dbgCmd, index, (short)doBit[index]);
                            else
                            {
                                result = AIProtocol.SetAI_DOOutput(gIO, ref dbgCmd, -1, (short)value_DO);
                            }
                            //===============
                            if (gIO.isOffline) OffLineDO = (uint)value_DO;
                        }
                    }
                }
                Var.waitFlag = false;
            }
        }
        //=================================
        public UInt32 RunMonitor()
        {
            // step names the stage reached for the status bar message; it starts at 0, so a
            // failure inside ReadAI is also reported as step 0.
            int step = 0;
            if (runFlag)
            {
                startLoopTime = gIO.GetTicks();
                // gIO.updateFinished is false for the duration of the cycle and set true
                // afterward, including after an exception, because the catch does not rethrow.
                gIO.updateFinished = false;
                try
                {
                    ReadAI();
                    step = 0;
                    UpdateAlarmDO();
                    getDOAlarmON();

                    step = 1;
                    log.UpdateLogStatus();

                    step = 2;
                    wdt.UpdateWDT();

                    step = 3;
                    // Offline reads return at once, so a short sleep keeps the loop from spinning.
                    if (gIO.isOffline)
                        System.Threading.Thread.Sleep(5);                                        

                }
                catch (System.Exception e)
                {
                    statusBar.Text = "RunMonitor Exception at step  " + step.ToString() + "  " + e.Message;
                }
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }
            // Set on every call, even when runFlag is false and no data was read.
            gIO.hasFinishFirstUpdate = true;
            return (UInt32)(gIO.GetTicks() - startLoopTime);
        }
        //================================================

        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Messages are shown only while activated is true, so errors raised during a DO status
            // read are not shown in a dialog.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Routes a configuration event by grade: grades 0 and 4 update the status bar and, if
        /// logging is on, the event list; the others show a dialog and log. Grade 2 also stops
        /// polling and closes the form. Grades 6 and above 8 are ignored.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        {
                            if (ckLogOption.Checked)
                            {
                                // Range and host-watchdog messages can repeat every cycle, so they
                                // are kept out of the event list; they still reach the status bar.
                                if ((title.IndexOf("Analog Input Under Range") >= 0) || (title.IndexOf("Analog Input Exceed Range") >= 0) || (title.IndexOf("Host WDT Timeout") >= 0))
                                {
                                }
                                else
                                    lstEvent.Items.Add(title +"==>" + message);
                            }
                            statusBar.Text = title + "==>" + message;
                        }
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);

                        MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                        //================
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
        /// Sends the panel's settings to the module; remote sessions go straight to
        /// iniCtrl.ToRemote without waiting.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            //=============
            if (gIO.isRemote)
                iniCtrl.ToRemote();
            else if (Var.waitReady())
            {
                try
                {
                    byte ifChangeCom = 0;
                    short paraIndex = 0;
                    if (gIO.useProtocol != 2)
                    {
                        // A nonzero return from UpdateModuleConfig closes the form and stops
                        // polling; zero means the module stays reachable, and the config is
                        // reloaded instead.
                        paraIndex = ioConfig.UpdateModuleConfig(ref gIO, ifChangeCom);
                        if (paraIndex != 0)
                        {
                            Var.waitFlag = false;
                            runFlag = false;
                            this.Close();
                        }
                        else
                        {
                            LoadConfig(gIO);
                        }
                    }
                    else
                    {
                        // Under protocol 2 only the WiFi panel has a save path; its return value
                        // is not checked.
                        if (gIO.module.ID.IndexOf("WF") >= 0)
                        {
                            paraIndex = wifiCtrl.UpdateWiFiConfig();
                        }
                    }

                }
                catch (System.Exception e1)
                {
                    EventCenter.Raise(e1.Message, "Show type code error");
                }
            }
            // Cleared on every path, including the early close and the remote branch.
            Var.waitFlag = false;
        }

        /// <summary>
        /// Re-reads state from the CIO after a config write; only useDataFormat is kept.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            this.gIO = io;
            int protocol = (int)ProtocolID.DCON;
            if (gIO.isRemote)
                protocol = gIO.wantSetProtocol;
            else
                protocol = gIO.useProtocol;

            //============================
            useDataFormat = (short)(gIO.FF & 0x3);
        }



        /// <summary>
        /// Reads every sensor channel in turn through the current channel map; each box shows the
        /// value or "Error" independently, so one failed channel does not stop the rest.
        /// </summary>
        private void ReadAI()
        {

            short result = -1;
            short bit = 0;
            float dataAI = 0;
            short status = 0;
            // One CmdDebug object and one dataAI variable are reused for every read; dataAI is
            // overwritten before it is shown only when result is 0.
            CmdDebug dbgCmd = new CmdDebug("ReadAI");

            //=====================
            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChCO, bit, 14, ref dataAI, ref status);
            if (result == 0) 
                txtAICO.Text = dataAI.ToString();
            else
                txtAICO.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChCO2, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtAICO2.Text = dataAI.ToString();
            else
                txtAICO2.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChTVOC, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtTVOC.Text = dataAI.ToString();
            else
                txtTVOC.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPM25, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtAIPM25.Text = dataAI.ToString();
            else
                txtAIPM25.Text = "Error";
            //-----------------------
            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPM1, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtAIPM1.Text = dataAI.ToString();
            else
                txtAIPM1.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPM10, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtAIPM10.Text = dataAI.ToString();
            else
                txtAIPM10.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt0, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt0.Text = dataAI.ToString();
            else
                txtpCnt0.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt1, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt1.Text = dataAI.ToString();
            else
                txtpCnt1.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt2, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt2.Text = dataAI.ToString();
            else
                txtpCnt2.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt3, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt3.Text = dataAI.ToString();
            else
                txtpCnt3.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt4, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt4.Text = dataAI.ToString();
            else
                txtpCnt4.Text = "Error";

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChPCnt5, bit, 14, ref dataAI, ref status);
            if (result == 0)
                txtpCnt5.Text = dataAI.ToString();
            else
                txtpCnt5.Text = "Error";
            //-------------
            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChHumid, bit, 14, ref dataAI, ref status);
            // Humidity, temperature and dew-point values are scaled by 100 on protocols above
            // DCON, so for example a raw 2534 is shown as 25.34; DCON values are shown unscaled.
            if (result == 0)
            {
                if (gIO.useProtocol > (int)ProtocolID.DCON)
                    txtAIHumid.Text = Utility.Float2Str(dataAI / 100, 3, 2);
                else
                    txtAIHumid.Text = Utility.Float2Str(dataAI, 3, 2);
            }
            else
            {
                txtAIHumid.Text = "Error";
            }

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChTempC, bit, 14, ref dataAI, ref status);
            if (result == 0)
            {
                if (gIO.useProtocol > (int)ProtocolID.DCON)
                    txtAITempC.Text = Utility.Float2Str(dataAI / 100, 3, 2);
                else
                    txtAITempC.Text = Utility.Float2Str(dataAI, 3, 2);
            }
            else
            {
                txtAITempC.Text = "Error";
            }

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChDewC, bit, 14, ref dataAI, ref status);
            if (result == 0)
            {
                if (gIO.useProtocol > (int)ProtocolID.DCON)
                    txtAIDewC.Text = Utility.Float2Str(dataAI / 100, 3, 2);
                else
                    txtAIDewC.Text = Utility.Float2Str(dataAI, 3, 2);
            }
            else
            {
                txtAIDewC.Text = "Error";
            }

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChTempF, bit, 14, ref dataAI, ref status);
            if (result == 0)
            {
                if (gIO.useProtocol > (int)ProtocolID.DCON)
                    txtAITempF.Text = Utility.Float2Str(dataAI / 100, 3, 2);
                else
                    txtAITempF.Text = Utility.Float2Str(dataAI, 3, 2);
            }
            else
            {
                txtAITempF.Text = "Error";
            }

            result = AIProtocol.ReadAI(gIO, ref dbgCmd, (short)ChDewF, bit, 14, ref dataAI, ref status);
            if (result == 0)
            {
                if (gIO.useProtocol > (int)ProtocolID.DCON)
                    txtAIDewF.Text = Utility.Float2Str(dataAI / 100, 3, 2);
                else
                    txtAIDewF.Text = Utility.Float2Str(dataAI, 3, 2);
            }
            else
            {
                txtAIDewF.Text = "Error";
            }

        }

        /// <summary>
        /// Writes the alarm settings through UpdateAlarmConfig, using the same waitFlag and
        /// waitReady sequence as the DO writes so polling does not run at the same time.
        /// </summary>
        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            //=============
            if (Var.waitReady())
            {
                UpdateAlarmConfig();
            }
            Var.waitFlag = false;
        }
    }
}
