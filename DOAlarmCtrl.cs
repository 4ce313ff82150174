using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The alarm outputs of an analog module, shared by the analog windows (UI_AO, frmAI_VC): a
    /// lamp per output showing the states the window passes to UpdateAlarmDO (it reads them with
    /// its alarm control), and the outputs' power-on and safe values, one box per output, read
    /// with AIProtocol.GetPower_Safe_AI and written with AIProtocol.SetPower_Safe_AI (one byte
    /// each, so up to 8 outputs). The XV modules have no safe value, so theirs is not shown.
    /// Offline those two functions answer from and write to the offline command list
    /// (DO_POWER_ON_SAFE_VALUE) themselves.
    /// </summary>
    public class DOAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int labelWidth = 100;

        private CIO gIO;
        private bool offlineFlag = false;
        private int doCh;
        private bool hasSafe;

        private Label lbStatus, lbPowerOn, lbSafe, lbResult;
        private Label[] lamps;
        private CheckBox[] ckPowerOn, ckSafe;
        private Button btnSetPowerSafe;

        /// <summary>
        /// doCh is the number of outputs to show, which the window passes (the 7012 shows one
        /// whatever the module table says). Builds the boxes only; GetPowerOnSafeConfig reads the
        /// module.
        /// </summary>
        public DOAlarmCtrl(CIO io, bool offline, int doCh)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.doCh = Math.Max(0, Math.Min(doCh, 8));
            hasSafe = io.module.ID.IndexOf("XV") < 0;
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "DOAlarmCtrl";
            int x0 = DICtrl.lampMargin, x = x0 + labelWidth;

            lbStatus = AddLabel("lbAlarmDOStatus", "DO Status", x0, 4);
            lamps = DICtrl.NewLamps(this, "AlarmDO", doCh, x, 2);
            int y = 2 + DICtrl.RowsOf(doCh) * (DICtrl.lampHeight + 4) + 6;

            lbPowerOn = AddLabel("lbAlarmPowerOn", "Power On Value", x0, y + 2);
            ckPowerOn = NewBoxes("ckPowerOn", x, y);
            y += 28;

            lbSafe = AddLabel("lbAlarmSafe", "Safe Value", x0, y + 2);
            ckSafe = NewBoxes("ckSafe", x, y);
            lbSafe.Visible = hasSafe;
            foreach (CheckBox box in ckSafe)
                box.Visible = hasSafe;
            if (hasSafe)
                y += 28;

            btnSetPowerSafe = new Button();
            btnSetPowerSafe.Name = "btnSetPowerSafe";
            btnSetPowerSafe.Text = hasSafe ? "Set Power On / Safe Value" : "Set Power On Value";
            btnSetPowerSafe.Location = new Point(x, y);
            btnSetPowerSafe.Size = new Size(200, 25);
            btnSetPowerSafe.Click += new EventHandler(btnSetPowerSafe_Click);
            this.Controls.Add(btnSetPowerSafe);

            y += 30;
            int width = Math.Max(x + Math.Max(1, Math.Min(doCh, DICtrl.lampsPerRow)) * (DICtrl.lampWidth + DICtrl.lampSpace), x + 210);
            lbResult = AddLabel("lbAlarmDOResult", string.Empty, x0, y);
            lbResult.Size = new Size(width - x0, 36);
            y += 36;

            this.Size = new Size(width, y + 4);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.Location = new Point(x, y);
            label.Size = new Size(labelWidth, 20);
            this.Controls.Add(label);
            return label;
        }

        private CheckBox[] NewBoxes(string prefix, int x, int y)
        {
            CheckBox[] boxes = new CheckBox[doCh];
            for (int i = 0; i < doCh; i++)
            {
                boxes[i] = new CheckBox();
                boxes[i].Name = prefix + i;
                boxes[i].Text = "CH:" + i.ToString("D2");
                boxes[i].Location = new Point(x + i * (DICtrl.lampWidth + DICtrl.lampSpace), y);
                boxes[i].Size = new Size(DICtrl.lampWidth, DICtrl.lampHeight);
                this.Controls.Add(boxes[i]);
            }
            return boxes;
        }
        #endregion

        #region public members
        /// <summary>
        /// Reads the power-on and safe values with GetPower_Safe_AI and shows them. Returns 0, or
        /// the function's code (the boxes keep what they showed then).
        /// </summary>
        public short GetPowerOnSafeConfig()
        {
            ushort po = 0, sa = 0;
            CmdDebug p = new CmdDebug("DO_POWER_ON_SAFE_VALUE");
            short ret;
            try
            {
                ret = AIProtocol.GetPower_Safe_AI(gIO, ref p, ref po, ref sa);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Read failed: " + ex.Message;
                return CtrlCall.OtherError;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline);
                return ret;
            }
            for (int i = 0; i < doCh; i++)
            {
                ckPowerOn[i].Checked = ((po >> i) & 1) == 1;
                ckSafe[i].Checked = ((sa >> i) & 1) == 1;
            }
            lbResult.Text = string.Empty;
            return 0;
        }

        /// <summary>
        /// Shows the output states the window read: output i is on when doStatus[i] is not 0.
        /// </summary>
        public void UpdateAlarmDO(short[] doStatus)
        {
            byte[] bits = new byte[doCh];
            for (int i = 0; i < doCh && doStatus != null && i < doStatus.Length; i++)
                bits[i] = (byte)(doStatus[i] != 0 ? 1 : 0);
            DICtrl.ShowLamps(lamps, bits);
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Writes the values shown with SetPower_Safe_AI and reads them back. As the windows' own
        /// setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSetPowerSafe_Click(object sender, EventArgs e)
        {
            ushort po = 0, sa = 0;
            for (int i = 0; i < doCh; i++)
            {
                if (ckPowerOn[i].Checked)
                    po |= (ushort)(1 << i);
                if (ckSafe[i].Checked)
                    sa |= (ushort)(1 << i);
            }
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    CmdDebug p = new CmdDebug("DO_POWER_ON_SAFE_VALUE");
                    short ret;
                    try
                    {
                        ret = AIProtocol.SetPower_Safe_AI(gIO, ref p, po, sa);
                    }
                    catch (Exception ex)
                    {
                        lbResult.Text = "Write failed: " + ex.Message;
                        return;
                    }
                    if (ret != 0)
                    {
                        lbResult.Text = "Write failed: " + CtrlCall.Text(ret, IsOffline);
                        EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set power on / safe value failed");
                        return;
                    }
                    if (GetPowerOnSafeConfig() == 0)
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
