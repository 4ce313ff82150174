using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The digital-input alarms of the LC131 (frm_LC places it on the I/O Configuration page,
    /// beside the DI counters and above the DO control): the alarm mode (Disable, Momentary,
    /// Latch), which inputs raise an alarm, which inputs raise a short-circuit alarm, and the
    /// alarms now on. The settings are read when the control is made and after each write, with
    /// DIOProtocol.ReadDIAlarmStatus (@AADI, which also gives the mode), GetDIChAlarmConfig
    /// (@AAAD) and GetDIChShortCircuitAlarmConfig (@AAAS), and written with SetDIAlarmMode
    /// (@AADA, @AAEAM, @AAEAL), SetDIChAlarmConfig (@AAADhh) and SetDIChShortCircuitAlarmConfig
    /// (@AAAShh); offline those functions answer from and write to the offline command list
    /// (SET_ALARM_STATUS, DI_CHALARM, DI_CHSHORTALARM). Clear Latch sends ClearDIAlarmLatch
    /// (@AACA).
    /// The window polls UpdateAlarmStatus and hands what it returns to its DO control, which
    /// disables the outputs marked 1: while the module holds an alarm it drives the outputs
    /// itself. No command or window says which output an input's alarm drives, so an alarm on
    /// any input (or a short circuit) marks every output.
    /// </summary>
    public class DIAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 28, chWidth = 40, colWidth = 95;

        /// <summary>
        /// Alarm modes as ReadDIAlarmStatus reports them, by index.
        /// </summary>
        private static readonly string[] modeNames = { "Disable", "Momentary", "Latch" };

        /// <summary>
        /// The mode argument of SetDIAlarmMode by mode index: 0 disables, 'M' (0x4D) selects
        /// Momentary and any other value Latch.
        /// </summary>
        private static readonly byte[] modeArgs = { 0, 0x4D, (byte)'L' };

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Set while the control fills the boxes itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Set when the user changed a box and has not pressed Set yet; polling then leaves the
        /// mode box alone.
        /// </summary>
        private bool edited = false;

        private Label lbTitle, lbMode, lbResult;
        private ComboBox cboMode;
        private CheckBox[] ckAlarm, ckShort;
        private Label[] lbAlarmOn, lbShortOn;
        private Button btnSet, btnClear;

        /// <summary>
        /// Builds one row per digital input and reads the alarm settings.
        /// </summary>
        public DIAlarmCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
            ReadSettings();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "DIAlarmCtrl";

            int row = 0;
            lbTitle = new Label();
            lbTitle.Name = "lbTitle";
            lbTitle.Text = "DI Alarm";
            lbTitle.Location = new Point(0, 3);
            lbTitle.Size = new Size(120, 20);
            this.Controls.Add(lbTitle);

            lbMode = new Label();
            lbMode.Name = "lbAlarmMode";
            lbMode.Text = "Alarm Mode";
            lbMode.Location = new Point(chWidth + colWidth, 3);
            lbMode.Size = new Size(colWidth, 20);
            this.Controls.Add(lbMode);

            cboMode = new ComboBox();
            cboMode.Name = "cboAlarmMode";
            cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboMode.Items.AddRange(modeNames);
            cboMode.Location = new Point(chWidth + 2 * colWidth, 0);
            cboMode.Size = new Size(colWidth + 20, 24);
            cboMode.SelectedIndexChanged += new EventHandler(box_Changed);
            this.Controls.Add(cboMode);
            row++;

            string[] heads = { "Alarm Enabled", "Short Enabled", "In Alarm", "Short Circuit" };
            for (int i = 0; i < heads.Length; i++)
            {
                Label lb = new Label();
                lb.Name = "lbHead" + i;
                lb.Text = heads[i];
                lb.Location = new Point(chWidth + i * colWidth, row * rowHeight + 3);
                lb.Size = new Size(colWidth, 20);
                this.Controls.Add(lb);
            }
            row++;

            int n = gIO.module.diCh;
            ckAlarm = new CheckBox[n];
            ckShort = new CheckBox[n];
            lbAlarmOn = new Label[n];
            lbShortOn = new Label[n];
            for (int ch = 0; ch < n; ch++)
            {
                Label lb = new Label();
                lb.Name = "lbDI" + ch;
                lb.Text = "DI" + ch;
                lb.Location = new Point(0, row * rowHeight + 3);
                lb.Size = new Size(chWidth, 20);
                this.Controls.Add(lb);

                ckAlarm[ch] = AddCheck("ckAlarm" + ch, 0, row);
                ckShort[ch] = AddCheck("ckShort" + ch, 1, row);
                lbAlarmOn[ch] = AddLamp("lbAlarmOn" + ch, 2, row);
                lbShortOn[ch] = AddLamp("lbShortOn" + ch, 3, row);
                row++;
            }

            btnSet = new Button();
            btnSet.Name = "btnSetDIAlarm";
            btnSet.Text = "Set";
            btnSet.Location = new Point(chWidth, row * rowHeight + 4);
            btnSet.Size = new Size(colWidth - 5, 26);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);

            btnClear = new Button();
            btnClear.Name = "btnClearDIAlarm";
            btnClear.Text = "Clear Latch";
            btnClear.Location = new Point(chWidth + 2 * colWidth, row * rowHeight + 4);
            btnClear.Size = new Size(colWidth + 20, 26);
            btnClear.Click += new EventHandler(btnClear_Click);
            this.Controls.Add(btnClear);
            row++;

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(0, row * rowHeight + 8);
            lbResult.Size = new Size(chWidth + 4 * colWidth, 20);
            this.Controls.Add(lbResult);
            row++;

            this.Size = new Size(chWidth + 4 * colWidth + 10, row * rowHeight + 10);
            this.ResumeLayout(false);
        }

        private CheckBox AddCheck(string name, int col, int row)
        {
            CheckBox ck = new CheckBox();
            ck.Name = name;
            ck.Text = string.Empty;
            ck.Location = new Point(chWidth + col * colWidth + 20, row * rowHeight);
            ck.Size = new Size(24, 24);
            ck.CheckedChanged += new EventHandler(box_Changed);
            this.Controls.Add(ck);
            return ck;
        }

        private Label AddLamp(string name, int col, int row)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = "OFF";
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.ForeColor = Color.White;
            CtrlCall.Lamp(lb, false);
            lb.Location = new Point(chWidth + col * colWidth, row * rowHeight + 2);
            lb.Size = new Size(colWidth - 20, 20);
            this.Controls.Add(lb);
            return lb;
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the alarm state with ReadDIAlarmStatus and shows
        /// which inputs are in alarm or short-circuited (and the mode, unless the user is
        /// editing it). Returns one entry per DO channel, 1 for an output the module's alarm now
        /// drives (every output while any alarm is on and the mode is not Disable), else 0; all 0
        /// when the read fails.
        /// </summary>
        public byte[] UpdateAlarmStatus()
        {
            byte[] lockBit = new byte[Math.Max(0, (int)gIO.module.doCh)];
            short mode = 0;
            uint shortAlarm = 0, diAlarm = 0;
            if (ReadStatus(ref mode, ref shortAlarm, ref diAlarm) != 0)
                return lockBit;

            if (mode != 0 && (shortAlarm != 0 || diAlarm != 0))
            {
                for (int i = 0; i < lockBit.Length; i++)
                    lockBit[i] = 1;
            }
            return lockBit;
        }
        #endregion

        #region helpers
        private int Inputs
        {
            get { return gIO.module.diCh; }
        }

        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Reads the mode and the alarm bits with ReadDIAlarmStatus and shows them. Returns 0 or
        /// the function's code.
        /// </summary>
        private short ReadStatus(ref short mode, ref uint shortAlarm, ref uint diAlarm)
        {
            byte[] shortBit = new byte[Math.Max(1, Inputs)];
            byte[] alarmBit = new byte[Math.Max(1, Inputs)];
            short m = 0;
            uint s = 0, a = 0;
            string error;
            CmdDebug p = new CmdDebug("ReadDIAlarmStatus");
            short ret = CtrlCall.Run(gIO, () => DIOProtocol.ReadDIAlarmStatus(gIO, ref p, ref m, ref s, ref a, shortBit, alarmBit), out error);
            if (ret != 0)
            {
                lbResult.Text = "Alarm status read failed: " + error;
                return ret;
            }
            mode = m;
            shortAlarm = s;
            diAlarm = a;
            for (int ch = 0; ch < Inputs; ch++)
            {
                CtrlCall.Lamp(lbAlarmOn[ch], alarmBit[ch] == 1);
                CtrlCall.Lamp(lbShortOn[ch], shortBit[ch] == 1);
            }
            if (!edited && m >= 0 && m < modeNames.Length)
            {
                loading = true;
                cboMode.SelectedIndex = m;
                loading = false;
            }
            return 0;
        }

        /// <summary>
        /// Reads the mode, the alarm inputs and the short-circuit inputs into the boxes; a
        /// pending edit is dropped. Returns 0, or the first failure's code.
        /// </summary>
        private short ReadSettings()
        {
            edited = false;
            short mode = 0;
            uint shortAlarm = 0, diAlarm = 0;
            short first = ReadStatus(ref mode, ref shortAlarm, ref diAlarm);
            string error;

            uint val = 0;
            byte[] bits = new byte[Math.Max(1, Inputs)];
            CmdDebug p = new CmdDebug("GetDIChAlarmConig");
            short ret = CtrlCall.Run(gIO, () => DIOProtocol.GetDIChAlarmConfig(gIO, ref p, ref val, bits), out error);
            if (ret == 0) ShowChecks(ckAlarm, bits);
            else if (first == 0) { first = ret; lbResult.Text = "Alarm inputs read failed: " + error; }

            uint shortVal = 0;
            byte[] shortBits = new byte[Math.Max(1, Inputs)];
            p = new CmdDebug("GetDIChShortCircuitAlarmConig");
            ret = CtrlCall.Run(gIO, () => DIOProtocol.GetDIChShortCircuitAlarmConfig(gIO, ref p, ref shortVal, shortBits), out error);
            if (ret == 0) ShowChecks(ckShort, shortBits);
            else if (first == 0) { first = ret; lbResult.Text = "Short-circuit inputs read failed: " + error; }

            if (first == 0)
                lbResult.Text = string.Empty;
            edited = false;
            return first;
        }

        private void ShowChecks(CheckBox[] boxes, byte[] bits)
        {
            loading = true;
            for (int ch = 0; ch < boxes.Length; ch++)
                boxes[ch].Checked = (bits[ch] == 1);
            loading = false;
        }

        private static short Mask(CheckBox[] boxes)
        {
            int mask = 0;
            for (int ch = 0; ch < boxes.Length; ch++)
                if (boxes[ch].Checked)
                    mask |= 1 << ch;
            return (short)mask;
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            edited = true;
            lbResult.Text = "Changed: press Set to write it to the module.";
        }

        /// <summary>
        /// Writes the mode, the alarm inputs and the short-circuit inputs, then reads them back.
        /// As the windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                string error;
                int index = Math.Max(0, cboMode.SelectedIndex);
                byte modeArg = modeArgs[index];
                CmdDebug p = new CmdDebug("DI_ALARM_MODE");
                short ret = CtrlCall.Run(gIO, () => DIOProtocol.SetDIAlarmMode(gIO, ref p, modeArg), out error);
                if (ret == 0)
                {
                    short mask = Mask(ckAlarm);
                    p = new CmdDebug("SetDIChAlarmConig");
                    ret = CtrlCall.Run(gIO, () => DIOProtocol.SetDIChAlarmConfig(gIO, ref p, mask), out error);
                }
                if (ret == 0)
                {
                    short mask = Mask(ckShort);
                    p = new CmdDebug("SetDIChShortCircuitAlarmConig");
                    ret = CtrlCall.Run(gIO, () => DIOProtocol.SetDIChShortCircuitAlarmConfig(gIO, ref p, mask), out error);
                }
                if (ret != 0)
                {
                    lbResult.Text = "Write failed: " + error;
                    EventCenter.Raise(error + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set DI alarm failed");
                    return;
                }
                if (ReadSettings() == 0)
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Clears the latched alarms with ClearDIAlarmLatch and shows the state again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                string error;
                CmdDebug p = new CmdDebug("ClearDIAlarmLatch");
                short ret = CtrlCall.Run(gIO, () => DIOProtocol.ClearDIAlarmLatch(gIO, ref p), out error);
                if (ret != 0)
                {
                    lbResult.Text = "Clear failed: " + error;
                    return;
                }
                short mode = 0;
                uint shortAlarm = 0, diAlarm = 0;
                if (ReadStatus(ref mode, ref shortAlarm, ref diAlarm) == 0)
                    lbResult.Text = "Latched alarms cleared.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
