using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The DO and alarm status of the 87026P, Z2026 and ZT-2026 (UI_AO's DO/Alarm Status page,
    /// which for these models holds no DO control): for each DO channel its state, its power-on
    /// and safe value and the AI alarms that switch it on; for each analog input whether its
    /// high and low alarm is on.
    /// UpdateMultiDOAlarmStatus, the window's polling pass, reads the outputs with
    /// AIProtocol.GetMulti_AI_DOStatus (@AADI) and the alarms that are on with
    /// GetAIAlarmON_HiLo (@AARAO); it is handed the inputs' type codes, whose ranges it shows
    /// beside the inputs. ReadPowerON reads the power-on and safe values with GetPower_Safe_AI
    /// (~AA4); Set writes them with SetPower_Safe_AI (~AA5ppss). Which alarms drive each DO
    /// channel is read with GetAIAlarmDOCh_HiLo (@AAROOn) when the control is made, on
    /// ReadPowerON and when its page is shown. Offline GetPower_Safe_AI, SetPower_Safe_AI and
    /// GetAIAlarmDOCh_HiLo answer from and write to the offline command list
    /// (DO_POWER_ON_SAFE_VALUE and the AI alarm entries) and GetAIAlarmON_HiLo reports no
    /// alarm; GetMulti_AI_DOStatus has nothing to answer offline, so offline the outputs are not
    /// read.
    /// </summary>
    public class MultiDOAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 25, nameWidth = 50, lampWidth = 70, checkWidth = 90, rangeWidth = 150, drivenWidth = 300;

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Set while the control fills the boxes itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// The input ranges shown, as the window last handed them.
        /// </summary>
        private byte[] typeCodes;

        private Label[] lbDO, lbDrivenBy, lbRange, lbHighOn, lbLowOn;
        private CheckBox[] ckPowerOn, ckSafe;
        private Button btnSet;
        private Label lbResult;

        /// <summary>
        /// Builds the rows of the module's DO channels and analog inputs and reads the power-on
        /// and safe values.
        /// </summary>
        public MultiDOAlarmCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            typeCodes = new byte[Inputs];
            InitializeComponent();
            ReadPowerON();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "MultiDOAlarmCtrl";

            int x1 = nameWidth + 5, x2 = x1 + lampWidth + 10, x3 = x2 + checkWidth, x4 = x3 + checkWidth;
            int y = 0;
            AddLabel("lbDOHead", "DO", 0, y, nameWidth);
            AddLabel("lbOutputHead", "Output", x1, y, lampWidth);
            AddLabel("lbPowerOnHead", "Power-on", x2, y, checkWidth);
            AddLabel("lbSafeHead", "Safe", x3, y, checkWidth);
            AddLabel("lbDrivenHead", "Switched on by", x4, y, drivenWidth);
            y += rowHeight;
            int n = Outputs;
            lbDO = new Label[n];
            lbDrivenBy = new Label[n];
            ckPowerOn = new CheckBox[n];
            ckSafe = new CheckBox[n];
            for (int ch = 0; ch < n; ch++)
            {
                AddLabel("lbDOName" + ch, "DO" + ch, 0, y, nameWidth);
                lbDO[ch] = AddLamp("lbDO" + ch, x1, y);
                ckPowerOn[ch] = AddCheck("ckPowerOn" + ch, x2 + 20, y);
                ckSafe[ch] = AddCheck("ckSafe" + ch, x3 + 20, y);
                lbDrivenBy[ch] = AddLabel("lbDrivenBy" + ch, string.Empty, x4, y, drivenWidth);
                y += rowHeight;
            }
            btnSet = new Button();
            btnSet.Name = "btnSetPowerOnSafe";
            btnSet.Text = "Set Power-on / Safe Value";
            btnSet.Location = new Point(x2, y + 2);
            btnSet.Size = new Size(2 * checkWidth, 24);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);
            y += rowHeight + 8;

            AddLabel("lbAIHead", "AI", 0, y, nameWidth);
            AddLabel("lbRangeHead", "Range", x1, y, rangeWidth);
            int xHigh = x1 + rangeWidth + 10, xLow = xHigh + lampWidth + 20;
            AddLabel("lbHighHead", "High Alarm", xHigh, y, lampWidth + 20);
            AddLabel("lbLowHead", "Low Alarm", xLow, y, lampWidth + 20);
            y += rowHeight;
            int m = Inputs;
            lbRange = new Label[m];
            lbHighOn = new Label[m];
            lbLowOn = new Label[m];
            for (int ch = 0; ch < m; ch++)
            {
                AddLabel("lbAIName" + ch, "AI" + ch, 0, y, nameWidth);
                lbRange[ch] = AddLabel("lbRange" + ch, string.Empty, x1, y, rangeWidth);
                lbHighOn[ch] = AddLamp("lbHighOn" + ch, xHigh, y);
                lbLowOn[ch] = AddLamp("lbLowOn" + ch, xLow, y);
                y += rowHeight;
            }

            lbResult = AddLabel("lbResult", string.Empty, 0, y + 6, x4 + drivenWidth);
            y += rowHeight;

            this.Size = new Size(x4 + drivenWidth + 10, y + 10);
            this.VisibleChanged += new EventHandler(this_VisibleChanged);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(x, y + 2);
            lb.Size = new Size(width, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private Label AddLamp(string name, int x, int y)
        {
            Label lb = AddLabel(name, "OFF", x, y, lampWidth);
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.ForeColor = Color.White;
            CtrlCall.Lamp(lb, false);
            return lb;
        }

        private CheckBox AddCheck(string name, int x, int y)
        {
            CheckBox ck = new CheckBox();
            ck.Name = name;
            ck.Text = string.Empty;
            ck.Location = new Point(x, y);
            ck.Size = new Size(24, 22);
            ck.CheckedChanged += new EventHandler(box_Changed);
            this.Controls.Add(ck);
            return ck;
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: shows the inputs' ranges (one type code per channel, as
        /// AICtrl.UpdateAI gives them), the outputs (not offline) and the alarms that are on. A
        /// failure is shown in the status line until the call succeeds again.
        /// </summary>
        public void UpdateMultiDOAlarmStatus(byte[] useTypeCode)
        {
            if (useTypeCode != null)
            {
                for (int ch = 0; ch < Inputs && ch < useTypeCode.Length; ch++)
                {
                    if (typeCodes[ch] == useTypeCode[ch] && lbRange[ch].Text.Length > 0)
                        continue;
                    typeCodes[ch] = useTypeCode[ch];
                    lbRange[ch].Text = string.Format("{0:X2} {1}", typeCodes[ch], Var.gsRangeCode[typeCodes[ch]]);
                }
            }

            CmdDebug p;
            if (!IsOffline)
            {
                short doVal = 0;
                byte[] doBits = new byte[Bits];
                p = new CmdDebug("GetMulti_AI_DOStatus");
                if (CtrlCall.Run(gIO, lbResult, "DO read", () => AIProtocol.GetMulti_AI_DOStatus(gIO, ref p, ref doVal, doBits)) == 0)
                {
                    for (int ch = 0; ch < Outputs; ch++)
                        CtrlCall.Lamp(lbDO[ch], doBits[ch] == 1);
                }
            }

            uint hiOn = 0, loOn = 0;
            byte[] hiOnBits = new byte[Bits], loOnBits = new byte[Bits];
            p = new CmdDebug("GetAIAlarmON_HiLo");
            if (CtrlCall.Run(gIO, lbResult, "Alarm state read", () => AIProtocol.GetAIAlarmON_HiLo(gIO, ref p, -1, ref hiOn, ref loOn, hiOnBits, loOnBits)) == 0)
            {
                for (int ch = 0; ch < Inputs; ch++)
                {
                    CtrlCall.Lamp(lbHighOn[ch], hiOnBits[ch] == 1);
                    CtrlCall.Lamp(lbLowOn[ch], loOnBits[ch] == 1);
                }
            }

        }

        /// <summary>
        /// Reads the power-on and safe values with GetPower_Safe_AI and shows them; pending
        /// edits are dropped. Reads again which alarms switch each output on.
        /// </summary>
        public void ReadPowerON()
        {
            ReadDrivenBy();
            ushort po = 0, sa = 0;
            CmdDebug p = new CmdDebug("GetPower_Safe_AI");
            if (CtrlCall.Run(gIO, lbResult, "Power-on / safe value read", () => AIProtocol.GetPower_Safe_AI(gIO, ref p, ref po, ref sa)) != 0)
                return;
            loading = true;
            for (int ch = 0; ch < Outputs; ch++)
            {
                ckPowerOn[ch].Checked = ((po >> ch) & 1) == 1;
                ckSafe[ch].Checked = ((sa >> ch) & 1) == 1;
            }
            loading = false;
        }
        #endregion

        #region helpers
        /// <summary>
        /// Reads, per DO channel, which AI alarms switch it on (GetAIAlarmDOCh_HiLo) and shows
        /// them. These are settings, and the function reads every input's alarm settings as
        /// well, so they are read when the control is made, on ReadPowerON (the window's
        /// refresh) and whenever the page is shown, not on every polling pass.
        /// </summary>
        private void ReadDrivenBy()
        {
            for (int ch = 0; ch < Outputs; ch++)
            {
                short hiCh = 0, loCh = 0;
                byte[] hiBits = new byte[Bits], loBits = new byte[Bits];
                short doIndex = (short)ch;
                CmdDebug p = new CmdDebug("GetAIAlarmDOCh_HiLo");
                if (CtrlCall.Run(gIO, lbResult, "DO" + ch + " alarm read", () => AIProtocol.GetAIAlarmDOCh_HiLo(gIO, ref p, doIndex, ref hiCh, ref loCh, hiBits, loBits)) != 0)
                    continue;
                lbDrivenBy[ch].Text = "High: " + Channels(hiBits) + "   Low: " + Channels(loBits);
            }
        }

        private void this_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.Parent != null && this.Parent.Visible)
                ReadDrivenBy();
        }

        private int Outputs
        {
            get { return Math.Max(0, (int)gIO.module.doCh); }
        }

        private int Inputs
        {
            get { return Math.Max(0, (int)gIO.module.aiCh); }
        }

        /// <summary>
        /// Size of the bit arrays the protocol functions fill: they spread a mask over aiCh or
        /// doCh entries, up to 32.
        /// </summary>
        private int Bits
        {
            get { return 32; }
        }

        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// The inputs marked in bits, as "AI0, AI2", or "-" for none.
        /// </summary>
        private string Channels(byte[] bits)
        {
            StringBuilder text = new StringBuilder();
            for (int ch = 0; ch < Inputs; ch++)
            {
                if (bits[ch] != 1)
                    continue;
                if (text.Length > 0)
                    text.Append(", ");
                text.Append("AI" + ch);
            }
            return (text.Length > 0) ? text.ToString() : "-";
        }

        private static ushort Mask(CheckBox[] boxes)
        {
            int mask = 0;
            for (int ch = 0; ch < boxes.Length; ch++)
                if (boxes[ch].Checked)
                    mask |= 1 << ch;
            return (ushort)mask;
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press Set to write it to the module.";
        }

        /// <summary>
        /// Writes the power-on and safe values with SetPower_Safe_AI and reads them back. As the
        /// windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                ushort po = Mask(ckPowerOn), sa = Mask(ckSafe);
                CmdDebug p = new CmdDebug("SetPower_Safe_AI");
                string error;
                if (CtrlCall.Run(gIO, () => AIProtocol.SetPower_Safe_AI(gIO, ref p, po, sa), out error) != 0)
                {
                    lbResult.Text = "Write failed: " + error;
                    EventCenter.Raise(error + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set power-on / safe value failed");
                    return;
                }
                lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
                ReadPowerON();
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
