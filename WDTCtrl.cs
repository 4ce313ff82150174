using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's host watchdog, shared by the module windows: whether it is enabled and its
    /// timeout. The values are read with DIOProtocol.GetWDTTimer and written with
    /// DIOProtocol.SetWDTTimer; offline those functions answer from and write to the offline
    /// command list (SET_WDT_STATUS_TIMER) themselves. The timeout is shown in seconds with one
    /// decimal; the functions take it in tenths of a second.
    /// </summary>
    public class WDTCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 32, labelWidth = 110;

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Set while the control fills the boxes itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Set when the user changed a box and has not pressed Set yet; UpdateWDT then leaves the
        /// boxes alone, so polling never overwrites an edit.
        /// </summary>
        private bool edited = false;

        private CheckBox ckEnable;
        private Label lbTimeout, lbUnit, lbResult;
        private NumericUpDown numTimeout;
        private Button btnSet;

        /// <summary>
        /// Builds the boxes only; GetWDTConfig reads the module.
        /// </summary>
        public WDTCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WDTCtrl";
            this.Location = new Point(10, 10);

            int row = 0;
            ckEnable = new CheckBox();
            ckEnable.Name = "ckEnable";
            ckEnable.Text = "Enable host watchdog";
            ckEnable.Location = new Point(0, row * rowHeight + 3);
            ckEnable.Size = new Size(240, 24);
            // Over Modbus TCP SetWDTTimer writes only the timer and GetWDTTimer always reports
            // the watchdog as disabled, so the box would show nothing true there.
            ckEnable.Enabled = (gIO.useProtocol != (short)ProtocolID.Modbus_TCP);
            ckEnable.CheckedChanged += new EventHandler(box_Changed);
            this.Controls.Add(ckEnable);
            row++;

            lbTimeout = new Label();
            lbTimeout.Name = "lbTimeout";
            lbTimeout.Text = "Timeout";
            lbTimeout.Location = new Point(0, row * rowHeight + 3);
            lbTimeout.Size = new Size(labelWidth, 20);
            this.Controls.Add(lbTimeout);

            numTimeout = new NumericUpDown();
            numTimeout.Name = "numTimeout";
            numTimeout.DecimalPlaces = 1;
            numTimeout.Increment = 0.1m;
            numTimeout.Minimum = 0m;
            numTimeout.Maximum = MaxTenths() / 10m;
            numTimeout.Location = new Point(labelWidth + 5, row * rowHeight);
            numTimeout.Size = new Size(100, 24);
            numTimeout.ValueChanged += new EventHandler(box_Changed);
            this.Controls.Add(numTimeout);

            lbUnit = new Label();
            lbUnit.Name = "lbUnit";
            lbUnit.Text = string.Format("sec (0.0 to {0:0.0})", MaxTenths() / 10m);
            lbUnit.Location = new Point(labelWidth + 110, row * rowHeight + 3);
            lbUnit.Size = new Size(160, 20);
            this.Controls.Add(lbUnit);
            row++;

            btnSet = new Button();
            btnSet.Name = "btnSet";
            btnSet.Text = "Set";
            btnSet.Location = new Point(labelWidth + 5, row * rowHeight + 4);
            btnSet.Size = new Size(100, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);
            row++;

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(0, row * rowHeight + 12);
            lbResult.Size = new Size(420, 20);
            this.Controls.Add(lbResult);
            row++;

            this.Size = new Size(430, row * rowHeight + 16);
            this.ResumeLayout(false);
        }
        #endregion

        #region public members
        /// <summary>
        /// Reads the enable flag and timeout with GetWDTTimer and shows them; a pending edit is
        /// dropped. Returns 0, or the function's code (the boxes keep what they showed then).
        /// </summary>
        public short GetWDTConfig()
        {
            short wdtTime = 0, wdtEnable = 0;
            CmdDebug p = new CmdDebug("WDT_TIMER_ENABLE");
            short ret;
            try
            {
                ret = DIOProtocol.GetWDTTimer(gIO, ref p, ref wdtTime, ref wdtEnable);
            }
            catch (Exception ex)
            {
                // E.g. offline without an offline command list, where the function has no reply
                // to parse.
                lbResult.Text = "Read failed: " + ex.Message;
                return CtrlCall.OtherError;
            }

            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline);
                return ret;
            }

            ShowWDT(wdtTime, wdtEnable);
            lbResult.Text = string.Empty;
            return 0;
        }

        /// <summary>
        /// The windows' polling pass: reads and shows the watchdog again, as GetWDTConfig does,
        /// unless the user has changed the boxes and not pressed Set yet.
        /// </summary>
        public void UpdateWDT()
        {
            if (edited)
                return;
            GetWDTConfig();
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// The largest timeout, in tenths of a second, that SetWDTTimer can write: over DCON the
        /// timer field of ~AA3 has four hex digits on the WDT03, three on dconMCU modules and two
        /// otherwise; over Modbus it is one register, written as a short.
        /// </summary>
        private int MaxTenths()
        {
            if (gIO.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                if (gIO.module.ID == "WDT03")
                    return short.MaxValue;
                if (gIO.module.dconMCU)
                    return 0xFFF;
                return 0xFF;
            }
            return short.MaxValue;
        }

        private void ShowWDT(short wdtTime, short wdtEnable)
        {
            loading = true;
            try
            {
                decimal seconds = wdtTime / 10m;
                if (seconds < numTimeout.Minimum)
                    seconds = numTimeout.Minimum;
                // A value the module holds is shown as it is, even beyond what is offered.
                if (seconds > numTimeout.Maximum)
                    numTimeout.Maximum = seconds;
                numTimeout.Value = seconds;
                ckEnable.Checked = (wdtEnable != 0);
                edited = false;
            }
            finally
            {
                loading = false;
            }
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            edited = true;
            lbResult.Text = "Changed: press Set to write it to the module.";
        }

        /// <summary>
        /// Writes the shown enable flag and timeout with SetWDTTimer and reads them back. As the
        /// windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    short wdtTime = (short)Math.Round(numTimeout.Value * 10m);
                    short wdtEnable = (short)(ckEnable.Checked ? 1 : 0);
                    CmdDebug p = new CmdDebug("WDT_TIMER_ENABLE");
                    short ret;
                    try
                    {
                        ret = DIOProtocol.SetWDTTimer(gIO, ref p, wdtTime, wdtEnable);
                    }
                    catch (Exception ex)
                    {
                        lbResult.Text = "Write failed: " + ex.Message;
                        return;
                    }

                    if (ret != 0)
                    {
                        lbResult.Text = "Write failed: " + CtrlCall.Text(ret, IsOffline);
                        EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set host watchdog failed");
                        return;
                    }

                    edited = false;
                    if (GetWDTConfig() == 0)
                        lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
                }
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
