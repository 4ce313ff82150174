using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The AI alarms of the 87026P, Z2026 and ZT-2026 (UI_AO's AI Alarm page): for each analog
    /// input a high and a low alarm, each with its mode (Disable, Momentary, Latch), its limit
    /// and the DO channel the alarm switches on.
    /// ShowAlarmConfig reads them with AIProtocol.GetMultiAI_ChAlarmSetting_HiLo (@AARHCn,
    /// @AARLCn). A row's Set writes its two alarms: an enabled one with
    /// SetMultiAI_ChAlarmSetting_HiLo (@AAHI+lllllllCnMOd, M or L for the mode, d the DO
    /// channel; LO for the low alarm), a disabled one with DisableAI_Alarm (@AADHCn, @AADLCn);
    /// Clear Latch sends ClearAI_AlarmLatch for both (@AACHCn, @AACLCn). Offline those functions
    /// answer from and write to the offline command list (CHn_HIGH_ALARM, CHn_LOW_ALARM).
    /// The limit is written in the format of the channel's input range, so the control keeps the
    /// type codes the window hands it (UpdateAlarmTypeCode, on every polling pass) and shows each
    /// channel's range; over DCON the alarm commands of these modules have a format for the
    /// ranges 07 to 0D and 1A only (SetMultiAI_ChAlarmSetting_HiLo), so a row whose input has
    /// another range is not written.
    /// </summary>
    public class MultiAIAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 28, chWidth = 40, rangeWidth = 120, modeWidth = 95, limitWidth = 80, doWidth = 60, buttonWidth = 50, clearWidth = 90;

        /// <summary>
        /// Alarm modes by the index GetMultiAI_ChAlarmSetting_HiLo reports, with the mode text
        /// SetMultiAI_ChAlarmSetting_HiLo sends for the enabled ones.
        /// </summary>
        private static readonly string[] modeNames = { "Disable", "Momentary", "Latch" };
        private static readonly string[] modeArgs = { string.Empty, "M", "L" };

        /// <summary>
        /// Input ranges whose alarm limit has a DCON format on these modules.
        /// </summary>
        private static readonly byte[] alarmRanges = { 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x1A };

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// The input range of each channel, as the window last handed it.
        /// </summary>
        private byte[] typeCodes;

        /// <summary>
        /// Set while the control fills the boxes itself.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// One alarm's boxes, by channel and by Var.alarmHiLo.
        /// </summary>
        private ComboBox[,] cboMode, cboDO;
        private TextBox[,] txtLimit;
        private Label[] lbRange;
        private Label lbResult;

        /// <summary>
        /// Builds one row per analog input; ShowAlarmConfig reads the alarms.
        /// </summary>
        public MultiAIAlarmCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            typeCodes = new byte[Channels];
            InitializeComponent();
        }

        #region layout
        /// <summary>
        /// Column widths: CH, range, the high alarm's mode, limit and DO, the low alarm's, Set,
        /// Clear Latch.
        /// </summary>
        private static readonly int[] widths = { chWidth, rangeWidth, modeWidth, limitWidth, doWidth, modeWidth, limitWidth, doWidth, buttonWidth, clearWidth };

        private static int X(int column)
        {
            int x = 0;
            for (int i = 0; i < column; i++)
                x += widths[i] + 5;
            return x;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "MultiAIAlarmCtrl";

            int y = 0;
            AddLabel("lbHighAlarm", "High Alarm", X(2), y, modeWidth + limitWidth + doWidth);
            AddLabel("lbLowAlarm", "Low Alarm", X(5), y, modeWidth + limitWidth + doWidth);
            y += rowHeight - 8;
            string[] heads = { "CH", "Range", "Mode", "Limit", "DO", "Mode", "Limit", "DO" };
            for (int i = 0; i < heads.Length; i++)
                AddLabel("lbHead" + i, heads[i], X(i), y, widths[i]);
            y += rowHeight;

            int n = Channels;
            cboMode = new ComboBox[n, 2];
            cboDO = new ComboBox[n, 2];
            txtLimit = new TextBox[n, 2];
            lbRange = new Label[n];
            for (int ch = 0; ch < n; ch++)
            {
                AddLabel("lbCH" + ch, ch.ToString(), X(0), y, chWidth);
                lbRange[ch] = AddLabel("lbRange" + ch, string.Empty, X(1), y, rangeWidth);
                for (int hilo = (int)Var.alarmHiLo.Low; hilo <= (int)Var.alarmHiLo.High; hilo++)
                {
                    int col = (hilo == (int)Var.alarmHiLo.High) ? 2 : 5;
                    string side = Var.HiLoStr[hilo].Substring(0, 1);
                    ComboBox mode = new ComboBox();
                    mode.Name = "cboMode" + side + ch;
                    mode.DropDownStyle = ComboBoxStyle.DropDownList;
                    mode.Items.AddRange(modeNames);
                    mode.SelectedIndex = 0;
                    mode.Location = new Point(X(col), y);
                    mode.Size = new Size(modeWidth, 24);
                    mode.SelectedIndexChanged += new EventHandler(box_Changed);
                    this.Controls.Add(mode);
                    cboMode[ch, hilo] = mode;

                    TextBox limit = new TextBox();
                    limit.Name = "txtLimit" + side + ch;
                    limit.Text = "0";
                    limit.Location = new Point(X(col + 1), y);
                    limit.Size = new Size(limitWidth, 24);
                    limit.TextChanged += new EventHandler(box_Changed);
                    this.Controls.Add(limit);
                    txtLimit[ch, hilo] = limit;

                    ComboBox doCh = new ComboBox();
                    doCh.Name = "cboDO" + side + ch;
                    doCh.DropDownStyle = ComboBoxStyle.DropDownList;
                    for (int d = 0; d < Math.Max(1, (int)gIO.module.doCh); d++)
                        doCh.Items.Add(d.ToString());
                    doCh.SelectedIndex = 0;
                    doCh.Location = new Point(X(col + 2), y);
                    doCh.Size = new Size(doWidth, 24);
                    doCh.SelectedIndexChanged += new EventHandler(box_Changed);
                    this.Controls.Add(doCh);
                    cboDO[ch, hilo] = doCh;
                }

                Button set = AddButton("btnSetAlarm" + ch, "Set", X(8), y, buttonWidth);
                set.Tag = ch;
                set.Click += new EventHandler(btnSet_Click);
                Button clear = AddButton("btnClearLatch" + ch, "Clear Latch", X(9), y, clearWidth);
                clear.Tag = ch;
                clear.Click += new EventHandler(btnClear_Click);
                y += rowHeight;
            }

            lbResult = AddLabel("lbResult", string.Empty, 0, y + 6, X(10));
            y += rowHeight;

            this.Size = new Size(X(10), y + 10);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(x, y + 3);
            lb.Size = new Size(width, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private Button AddButton(string name, string text, int x, int y, int width)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Text = text;
            btn.Location = new Point(x, y);
            btn.Size = new Size(width, 25);
            this.Controls.Add(btn);
            return btn;
        }
        #endregion

        #region public members
        /// <summary>
        /// Takes the channels' input ranges (one type code per channel, as AICtrl.UpdateAI gives
        /// them) for the limits written next, and shows each channel's range. The alarms shown
        /// are left as they are.
        /// </summary>
        public void UpdateAlarmTypeCode(byte[] useTypeCode)
        {
            if (useTypeCode == null)
                return;
            for (int ch = 0; ch < Channels && ch < useTypeCode.Length; ch++)
            {
                if (typeCodes[ch] == useTypeCode[ch] && lbRange[ch].Text.Length > 0)
                    continue;
                typeCodes[ch] = useTypeCode[ch];
                lbRange[ch].Text = string.Format("{0:X2} {1}", typeCodes[ch], Var.gsRangeCode[typeCodes[ch]]);
            }
        }

        /// <summary>
        /// Reads every channel's high and low alarm and shows them; pending edits are dropped.
        /// A failure is shown in the status line and leaves that alarm's boxes as they were.
        /// </summary>
        public void ShowAlarmConfig()
        {
            string failed = string.Empty;
            for (int ch = 0; ch < Channels; ch++)
            {
                string error = ReadChannel(ch);
                if (error.Length > 0 && failed.Length == 0)
                    failed = error;
            }
            lbResult.Text = failed;
        }
        #endregion

        #region helpers
        private int Channels
        {
            get { return Math.Max(0, (int)gIO.module.aiCh); }
        }

        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Reads one channel's high and low alarm into its boxes. Returns the wording of the
        /// first failure, empty when both were read.
        /// </summary>
        private string ReadChannel(int ch)
        {
            string failed = string.Empty;
            loading = true;
            try
            {
                for (int hilo = (int)Var.alarmHiLo.Low; hilo <= (int)Var.alarmHiLo.High; hilo++)
                {
                    float limit = 0f;
                    short mode = 0, doCh = 0;
                    short hiLo = (short)hilo, chIndex = (short)ch;
                    string error;
                    CmdDebug p = new CmdDebug("GetMultiAI_ChAlarmSetting_HiLo");
                    short ret = CtrlCall.Run(gIO, () => AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(gIO, ref p, hiLo, chIndex, ref limit, ref mode, ref doCh), out error);
                    if (ret != 0)
                    {
                        if (failed.Length == 0)
                            failed = string.Format("CH{0} {1}alarm read failed: {2}", ch, Var.HiLoStr[hilo], error);
                        continue;
                    }
                    Select(cboMode[ch, hilo], mode);
                    Select(cboDO[ch, hilo], doCh);
                    txtLimit[ch, hilo].Text = limit.ToString("0.0###", CultureInfo.InvariantCulture);
                }
            }
            finally
            {
                loading = false;
            }
            return failed;
        }

        /// <summary>
        /// Selects the item of a value the module holds; a value beyond the items is added as its
        /// number, so what the module holds is shown as it is.
        /// </summary>
        private static void Select(ComboBox cbo, short value)
        {
            while (value >= cbo.Items.Count)
                cbo.Items.Add(cbo.Items.Count.ToString());
            cbo.SelectedIndex = Math.Max((short)0, value);
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press the row's Set to write it to the module.";
        }

        /// <summary>
        /// A row's Set: writes the channel's high and low alarm, then reads them back. As the
        /// windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            byte typeCode = typeCodes[ch];
            if (gIO.useProtocol < (short)ProtocolID.Modbus_RTU && Array.IndexOf(alarmRanges, typeCode) < 0)
            {
                lbResult.Text = string.Format("CH{0}: the range {1:X2} has no alarm limit format; set the input range first.", ch, typeCode);
                return;
            }
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                for (int hilo = (int)Var.alarmHiLo.Low; hilo <= (int)Var.alarmHiLo.High; hilo++)
                {
                    int mode = Math.Max(0, cboMode[ch, hilo].SelectedIndex);
                    short hiLo = (short)hilo, chIndex = (short)ch;
                    string error;
                    CmdDebug p = new CmdDebug("SetMultiAI_ChAlarmSetting_HiLo");
                    short ret;
                    if (mode == 0)
                    {
                        ret = CtrlCall.Run(gIO, () => AIProtocol.DisableAI_Alarm(gIO, ref p, hiLo, chIndex), out error);
                    }
                    else
                    {
                        float limit = Utility.Str2Float(txtLimit[ch, hilo].Text);
                        string modeArg = modeArgs[mode];
                        short doCh = (short)Math.Max(0, cboDO[ch, hilo].SelectedIndex);
                        ret = CtrlCall.Run(gIO, () => AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(gIO, ref p, hiLo, limit, chIndex, modeArg, doCh, typeCode), out error);
                    }
                    if (ret != 0)
                    {
                        lbResult.Text = string.Format("CH{0} {1}alarm write failed: {2}", ch, Var.HiLoStr[hilo], error);
                        EventCenter.Raise(error + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set AI alarm failed");
                        return;
                    }
                }
                string failed = ReadChannel(ch);
                if (failed.Length > 0)
                    lbResult.Text = failed;
                else
                    lbResult.Text = string.Format("CH{0}: {1}", ch, IsOffline ? "written to the offline command list." : "written to the module.");
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// A row's Clear Latch: clears the channel's latched high and low alarm.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                for (int hilo = (int)Var.alarmHiLo.Low; hilo <= (int)Var.alarmHiLo.High; hilo++)
                {
                    short hiLo = (short)hilo, chIndex = (short)ch;
                    string error;
                    CmdDebug p = new CmdDebug("ClearAI_AlarmLatch");
                    if (CtrlCall.Run(gIO, () => AIProtocol.ClearAI_AlarmLatch(gIO, ref p, hiLo, chIndex), out error) != 0)
                    {
                        lbResult.Text = string.Format("CH{0} {1}latch clear failed: {2}", ch, Var.HiLoStr[hilo], error);
                        return;
                    }
                }
                lbResult.Text = string.Format("CH{0}: latched alarms cleared.", ch);
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
