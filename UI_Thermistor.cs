using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The window of a thermistor input module (7005, 87005, tTH8), opened by the plugin
    /// Thermistor: the module's configuration (ConfigCtrl), and its channels' temperatures with
    /// each channel's type code (AICtrl, a type code per channel, the thermistor codes of
    /// ThermistorRange), with the temperature unit the module reports (AIProtocol.GetDisplayFormat,
    /// ~AAD). It runs as the AI window does: polling starts when the window is first activated,
    /// the host calls RunMonitor while updateFinished, and canShutdown tells it the window closed.
    /// Offline it shows the module's offline command list, which SaveOffCmd writes.
    /// </summary>
    public class UI_Thermistor : System.Windows.Forms.Form
    {
        public CIO gIO;
        public bool updateFinished = true;
        public bool canShutdown = false;

        private bool OfflineFlag = false;
        private bool runFlag = false;
        private bool frmActivated = false;
        private bool activated = false;
        private double startLoopTime = 0;
        private byte useTT = 0, useFF = 0;

        private ConfigCtrl ioConfig;
        private AICtrl ai;
        private iniComment iniCtrl;

        private TabControl tabThermistor;
        private TabPage tbConfiguration, tbTemperature;
        private Label lbUnit;
        private Button btnSetting, btnExit;
        private StatusBar statusBar;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the window for the module; ifOffline opens it on the module's offline command
        /// list.
        /// </summary>
        public UI_Thermistor(CIO io, bool ifOffline)
        {
            canShutdown = false;
            gIO = io;
            OfflineFlag = ifOffline;
            ThermistorRange.Register();
            InitializeComponent();
            EventCenter.ProtocolChangedEvent += new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            try
            {
                ConfigID();
            }
            catch (Exception se)
            {
                EventCenter.Raise(se.Message, "Init UI failed ");
            }
        }

        #region layout
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabThermistor = new TabControl();
            this.tbTemperature = new TabPage();
            this.tbConfiguration = new TabPage();
            this.lbUnit = new Label();
            this.btnSetting = new Button();
            this.btnExit = new Button();
            this.statusBar = new StatusBar();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();

            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.Text = "Temperature";
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Location = new Point(10, 8);
            this.lbUnit.Size = new Size(400, 20);
            this.tbTemperature.Controls.Add(this.lbUnit);

            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Text = "Configuration";
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Text = "Setting";
            this.btnSetting.Size = new Size(100, 30);
            this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
            this.tbConfiguration.Controls.Add(this.btnSetting);

            this.tabThermistor.Name = "tabThermistor";
            this.tabThermistor.Location = new Point(5, 5);
            this.tabThermistor.Size = new Size(480, 400);
            this.tabThermistor.TabPages.Add(this.tbTemperature);
            this.tabThermistor.TabPages.Add(this.tbConfiguration);

            this.btnExit.Name = "btnExit";
            this.btnExit.Text = "Exit";
            this.btnExit.Size = new Size(100, 30);
            this.btnExit.Click += new EventHandler(this.btnExit_Click);

            this.statusBar.Name = "statusBar";

            this.timer1.Interval = 100;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            this.Name = "UI_Thermistor";
            this.Text = "Thermistor";
            this.Controls.Add(this.tabThermistor);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.statusBar);
            this.Load += new EventHandler(this.UI_Thermistor_Load);
            this.Activated += new EventHandler(this.UI_Thermistor_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_Thermistor_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places the controls: the channels on the first page, the configuration on the second;
        /// the pages grow to what the channels need.
        /// </summary>
        private void ConfigID()
        {
            ioConfig = new ConfigCtrl(gIO, OfflineFlag, false, false, false, false);
            this.tbConfiguration.Controls.Add(ioConfig);

            ai = new AICtrl(gIO, OfflineFlag, true, ThermistorRange.Codes, null);
            ai.Location = new Point(10, 32);
            this.tbTemperature.Controls.Add(ai);
            // AICtrl's result line beside Set is narrower than its longer notes (the Modbus one):
            // here it wraps, over up to three lines, into the room the page leaves below the rows.
            ai.Controls["lbResult"].Height = 60;
            ai.Height += 40;

            this.tabThermistor.Size = new Size(Math.Max(480, ai.Right + 30), Math.Max(Math.Max(400, ai.Bottom + 50), ioConfig.Bottom + 90));
            this.btnSetting.Location = new Point(this.tabThermistor.Width - this.btnSetting.Width - 30, this.tabThermistor.Height - this.btnSetting.Height - 50);
            this.btnExit.Location = new Point(this.tabThermistor.Left, this.tabThermistor.Bottom + 8);
            this.ClientSize = new Size(this.tabThermistor.Right + 5, this.btnExit.Bottom + 8 + this.statusBar.Height);
            if (gIO.isRemote)
            {
                // Remote configuration, as in the AI window: the setting button writes the
                // configuration to the module from beside Exit, and iniComment saves it to a file.
                this.tbConfiguration.Controls.Remove(this.btnSetting);
                this.Controls.Add(this.btnSetting);
                this.btnSetting.Text = "Write Configurations to I/O Module";
                this.btnSetting.Size = new Size(234, this.btnExit.Height);
                this.btnSetting.Location = new Point(this.btnExit.Right + 10, this.btnExit.Top);
                iniCtrl = new iniComment(gIO);
                this.Controls.Add(iniCtrl);
                iniCtrl.AdjustUI(this.btnSetting);
                this.tabThermistor.Width = Math.Max(this.tabThermistor.Width, iniCtrl.Right - this.tabThermistor.Left);
                this.ClientSize = new Size(this.tabThermistor.Right + 5, this.ClientSize.Height);
            }
        }
        #endregion

        #region host calls
        /// <summary>
        /// One monitor pass, while the window runs: the channels' temperatures and type codes.
        /// Returns the ticks since the pass started.
        /// </summary>
        public uint RunMonitor()
        {
            if (runFlag)
            {
                startLoopTime = gIO.GetTicks();
                gIO.updateFinished = false;
                try
                {
                    ai.UpdateAI();
                }
                catch (Exception err)
                {
                    statusBar.Text = "RunMonitor Exception " + err.Message;
                }
                gIO.oneLoopTime = gIO.GetTicks() - startLoopTime;
                gIO.updateFinished = true;
            }
            else
            {
                gIO.updateFinished = true;
            }
            gIO.hasFinishFirstUpdate = true;
            return (uint)(gIO.GetTicks() - startLoopTime);
        }

        /// <summary>
        /// Reads the configuration, the temperature unit and the channels' settings again.
        /// </summary>
        public void UIRefresh()
        {
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
            ShowUnit();
            ai.updateRefresh();
        }

        /// <summary>
        /// Writes the offline command list as the module's offline command file (under
        /// Document.searchResultPath, named by Utility.ToIOParameter); DCON only.
        /// </summary>
        public void SaveOffCmd()
        {
            if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
            {
                string fPath = Document.searchResultPath;
                string fileName = Utility.ToIOParameter(gIO) + ".ini";
                Log log = new Log(fPath, fileName);
                log.OpenOverwrite("[SYSTEM]");
                List<string> lines = new List<string>();
                lines.Add("[COMMENTS]");
                foreach (string comment in OffLineIO.INIComment)
                    lines.Add(comment);
                // TOTAL is written in hexadecimal, e.g. 26 commands gives TOTAL=1A.
                lines.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                int n = 0;
                foreach (string cmd in gIO.offlineCmdList)
                {
                    lines.Add(string.Format("{0}={1}", gIO.offlineTitleList[n], cmd));
                    n++;
                }
                log.Overwrite(lines);
            }
        }

        public void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
                MessageBox.Show(exceptionSource, msg);
        }

        /// <summary>
        /// Grade 0 and 4 go to the status bar, 2 (the communication settings changed) closes the
        /// window after a message, the others are shown in a message box.
        /// </summary>
        public void OnConfigEvent(int grade, string title, string message)
        {
            if (!activated)
                return;
            switch (grade)
            {
                case 0:
                case 4:
                    statusBar.Text = title + "==>" + message;
                    break;
                case 2:
                    MessageBox.Show(Var.msg_CommunicationConfigInfo, message);
                    runFlag = false;
                    this.Close();
                    break;
                default:
                    MessageBox.Show(message, title);
                    break;
            }
        }

        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }
        #endregion

        #region window
        private string ID
        {
            get { return gIO.module.ID; }
        }

        private void UI_Thermistor_Load(object sender, EventArgs e)
        {
            try
            {
                ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);
                ShowUnit();
                // The channels' type codes (and, online, their temperatures) are shown before the
                // window is activated.
                ai.UpdateAI();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at Form Load");
            }
            if (gIO.isOffline)
                this.Text = ID + " [Offline Configuration]";
            else
                this.Text = ID + " Firmware[" + gIO.module.Firmware + "]";
        }

        /// <summary>
        /// The unit of the temperatures as AIProtocol.GetDisplayFormat reads it: over DCON the
        /// reply's digit is 1 for Fahrenheit; over Modbus the coil is on for Fahrenheit, off on a
        /// tTH8.
        /// </summary>
        private void ShowUnit()
        {
            short cf = 0;
            CmdDebug p = new CmdDebug("TEMPERATURE_DISPLAY_FORMAT");
            short ret;
            try
            {
                ret = AIProtocol.GetDisplayFormat(gIO, ref p, ref cf);
            }
            catch (Exception)
            {
                ret = 16;
            }
            if (ret != 0)
            {
                lbUnit.Text = "Temperature unit: unknown";
                return;
            }
            bool fahrenheit = (gIO.useProtocol < (short)ProtocolID.Modbus_RTU || ID != "tTH8") ? (cf == 1) : (cf == 0);
            lbUnit.Text = "Temperature unit: " + (fahrenheit ? "Fahrenheit" : "Celsius");
        }

        /// <summary>
        /// Writes the configuration shown; a write that fails closes the window, as the module
        /// windows do. In remote configuration it writes the configuration to the I/O module.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady() && gIO.isRemote)
                {
                    iniCtrl.ToRemote();
                }
                else if (!gIO.isRemote)
                {
                    short ret = ioConfig.UpdateModuleConfig(ref gIO, 0);
                    if (ret != 0)
                    {
                        runFlag = false;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Set module configuration failed");
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            runFlag = false;
            this.Close();
        }

        /// <summary>
        /// Polling starts at the first activation only.
        /// </summary>
        private void UI_Thermistor_Activated(object sender, EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
            }
        }

        /// <summary>
        /// Stops polling; the window can be shut down once the pass under way has finished,
        /// at once or, failing that, from the timer.
        /// </summary>
        private void UI_Thermistor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            runFlag = false;
            gIO.hasFinishFirstUpdate = false;
            if (gIO.updateFinished)
                Finish();
            else
                timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (gIO.updateFinished)
            {
                timer1.Enabled = false;
                Finish();
            }
        }

        /// <summary>
        /// Remote configuration's protocol change: the window has no format list of its own to
        /// rebuild (ConfigCtrl shows the protocol).
        /// </summary>
        private void OnProtocolChanged(int protocol)
        {
        }

        private void Finish()
        {
            gIO.quit = true;
            EventCenter.ProtocolChangedEvent -= new EventCenter.ProtocolChangedHandler(OnProtocolChanged);
            if (Utility.Debug)
            {
                if (gIO.useProtocol >= (int)ProtocolID.Modbus_RTU)
                    gIO.SaveModbusPool(true, false);
                else
                    gIO.SaveDCONPool(true, false);
            }
            activated = false;
            updateFinished = true;
            canShutdown = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
