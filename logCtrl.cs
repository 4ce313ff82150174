using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A data logger's log status and settings, shared by the data-logger windows: the log
    /// status (LOG_STATUS), sample mode (LOG_SAMPLE_MODE), sample period (LOG_SAMPLE_PERIOD),
    /// overwrite (LOG_OVERWRITE) and the start and end time (LOG_START_TIME, LOG_END_TIME). They
    /// are read and written with the AIProtocol GetDL.../SetDL... functions, which answer from
    /// and write to the offline command list themselves when the module is offline. The
    /// protocol layer has no command for the number of records, so none is shown.
    /// </summary>
    public class logCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Times as the module's replies carry them and as the protocol layer describes them.
        /// </summary>
        private const string timeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Sample modes by value, as GetDLSampleMode names them (0 stop, 1 run, 2 run in period).
        /// </summary>
        private static readonly string[] sampleModes = { "Stop", "Run", "Run in period" };

        private const int rowHeight = 30, labelWidth = 120;

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Set while the control fills the boxes itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Which settings the user changed since they were last shown. Set writes only these,
        /// and while any is set UpdateLogStatus leaves the settings boxes alone.
        /// </summary>
        private bool modeEdited, periodEdited, overwriteEdited, startEdited, endEdited;

        private Label lbStatusTitle, lbStatus, lbMode, lbPeriod, lbPeriodUnit, lbStart, lbEnd, lbResult;
        private ComboBox cboMode;
        private NumericUpDown numHour, numMinute, numSecond;
        private CheckBox ckOverwrite;
        private TextBox txtStart, txtEnd;
        private Button btnSet;

        /// <summary>
        /// Builds the boxes only; UpdateLogStatus reads the module.
        /// </summary>
        public logCtrl(CIO io, bool offline)
            : base()
        {
            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "logCtrl";
            this.Location = new Point(10, 10);

            int row = 0;
            lbStatusTitle = AddLabel("lbStatusTitle", "Log status", 0, row, labelWidth);
            lbStatus = AddLabel("lbStatus", "-", labelWidth + 5, row, 250);
            row++;

            lbMode = AddLabel("lbMode", "Sample mode", 0, row, labelWidth);
            cboMode = new ComboBox();
            cboMode.Name = "cboMode";
            cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s in sampleModes)
                cboMode.Items.Add(s);
            cboMode.Location = new Point(labelWidth + 5, row * rowHeight);
            cboMode.Size = new Size(200, 24);
            cboMode.SelectedIndexChanged += new EventHandler(cboMode_SelectedIndexChanged);
            this.Controls.Add(cboMode);
            row++;

            lbPeriod = AddLabel("lbPeriod", "Sample period", 0, row, labelWidth);
            numHour = AddNumber("numHour", 99, labelWidth + 5, row);
            numMinute = AddNumber("numMinute", 59, labelWidth + 65, row);
            numSecond = AddNumber("numSecond", 59, labelWidth + 125, row);
            lbPeriodUnit = AddLabel("lbPeriodUnit", "hh : mm : ss", labelWidth + 185, row, 100);
            row++;

            ckOverwrite = new CheckBox();
            ckOverwrite.Name = "ckOverwrite";
            ckOverwrite.Text = "Overwrite";
            ckOverwrite.Location = new Point(labelWidth + 5, row * rowHeight);
            ckOverwrite.Size = new Size(200, 24);
            ckOverwrite.CheckedChanged += new EventHandler(ckOverwrite_CheckedChanged);
            this.Controls.Add(ckOverwrite);
            row++;

            lbStart = AddLabel("lbStart", "Start time", 0, row, labelWidth);
            txtStart = AddTimeBox("txtStart", row);
            txtStart.TextChanged += new EventHandler(txtStart_TextChanged);
            row++;

            lbEnd = AddLabel("lbEnd", "End time", 0, row, labelWidth);
            txtEnd = AddTimeBox("txtEnd", row);
            txtEnd.TextChanged += new EventHandler(txtEnd_TextChanged);
            row++;

            btnSet = new Button();
            btnSet.Name = "btnSet";
            btnSet.Text = "Set";
            btnSet.Location = new Point(labelWidth + 5, row * rowHeight + 4);
            btnSet.Size = new Size(100, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);
            row++;

            lbResult = AddLabel("lbResult", string.Empty, 0, row, 520);
            lbResult.Top += 10;
            row++;

            this.Size = new Size(530, row * rowHeight + 16);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int left, int row, int width)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(left, row * rowHeight + 3);
            lb.Size = new Size(width, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private NumericUpDown AddNumber(string name, int maximum, int left, int row)
        {
            NumericUpDown num = new NumericUpDown();
            num.Name = name;
            num.Minimum = 0;
            num.Maximum = maximum;
            num.Location = new Point(left, row * rowHeight);
            num.Size = new Size(55, 24);
            num.ValueChanged += new EventHandler(numPeriod_ValueChanged);
            this.Controls.Add(num);
            return num;
        }

        private TextBox AddTimeBox(string name, int row)
        {
            TextBox txt = new TextBox();
            txt.Name = name;
            txt.Location = new Point(labelWidth + 5, row * rowHeight);
            txt.Size = new Size(200, 24);
            this.Controls.Add(txt);
            AddLabel(name + "Format", timeFormat, labelWidth + 210, row, 170);
            return txt;
        }
        #endregion

        #region public members
        /// <summary>
        /// Reads the log status and shows it; then reads and shows the settings, unless the user
        /// has changed one and not pressed Set yet. A read that fails leaves its box as it was
        /// and is named below the boxes.
        /// </summary>
        public void UpdateLogStatus()
        {
            string failed = string.Empty;
            short status = 0;
            CmdDebug p = new CmdDebug("LOG_STATUS");
            short ret = Call(delegate { return AIProtocol.GetDLLogStatus(gIO, ref p, ref status); }, "status", ref failed);
            if (ret == 0)
                lbStatus.Text = (status == 0) ? "Not logging (0)" : "Logging (" + status + ")";

            if (!AnyEdited)
                ReadSettings(ref failed);

            if (failed.Length > 0)
                lbResult.Text = "Read failed: " + failed;
            else if (!AnyEdited)
                lbResult.Text = string.Empty;
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private bool AnyEdited
        {
            get { return modeEdited || periodEdited || overwriteEdited || startEdited || endEdited; }
        }

        private delegate short ProtocolCall();

        /// <summary>
        /// Runs one protocol function. A non-zero result, or an exception (e.g. offline without
        /// an offline command list, where the function has no reply to parse), adds what was
        /// read or written and why to failed.
        /// </summary>
        private short Call(ProtocolCall call, string what, ref string failed)
        {
            short ret;
            string reason;
            try
            {
                ret = call();
                reason = CtrlCall.Text(ret, IsOffline);
            }
            catch (Exception ex)
            {
                ret = CtrlCall.OtherError;
                reason = ex.Message;
            }
            if (ret != 0)
                failed += (failed.Length > 0 ? "; " : string.Empty) + what + " (" + reason + ")";
            return ret;
        }

        private static string TimeText(short year, short month, short day, short hour, short minute, short second)
        {
            return string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Reads sample mode, period, overwrite, start and end time and shows those that were
        /// read; the edit flags are cleared, since the boxes show the module again.
        /// </summary>
        private void ReadSettings(ref string failed)
        {
            short mode = 0, overwrite = 0, hour = 0, minute = 0, second = 0;
            short year = 0, month = 0, day = 0;
            CmdDebug p = new CmdDebug("LOG_SAMPLE_MODE");

            loading = true;
            try
            {
                if (Call(delegate { return AIProtocol.GetDLSampleMode(gIO, ref p, ref mode); }, "sample mode", ref failed) == 0)
                    cboMode.SelectedIndex = (mode >= 0 && mode < sampleModes.Length) ? mode : -1;

                if (Call(delegate { return AIProtocol.GetDLSamplePeriod(gIO, ref p, ref hour, ref minute, ref second); }, "sample period", ref failed) == 0)
                {
                    numHour.Value = Math.Max(numHour.Minimum, Math.Min(numHour.Maximum, hour));
                    numMinute.Value = Math.Max(numMinute.Minimum, Math.Min(numMinute.Maximum, minute));
                    numSecond.Value = Math.Max(numSecond.Minimum, Math.Min(numSecond.Maximum, second));
                }

                if (Call(delegate { return AIProtocol.GetDLOverwrite(gIO, ref p, ref overwrite); }, "overwrite", ref failed) == 0)
                    ckOverwrite.Checked = (overwrite != 0);

                if (Call(delegate { return AIProtocol.GetDLStartLog(gIO, ref p, ref year, ref month, ref day, ref hour, ref minute, ref second); }, "start time", ref failed) == 0)
                    txtStart.Text = TimeText(year, month, day, hour, minute, second);

                if (Call(delegate { return AIProtocol.GetDLEndLog(gIO, ref p, ref year, ref month, ref day, ref hour, ref minute, ref second); }, "end time", ref failed) == 0)
                    txtEnd.Text = TimeText(year, month, day, hour, minute, second);

                modeEdited = periodEdited = overwriteEdited = startEdited = endEdited = false;
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// "2024/05/01 08:00:00" gives its six parts; false when the text is no valid time.
        /// </summary>
        private static bool ParseTime(string text, out DateTime time)
        {
            return DateTime.TryParseExact(text.Trim(), timeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }

        private void MarkEdited()
        {
            lbResult.Text = "Changed: press Set to write it to the module.";
        }

        private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            modeEdited = true;
            MarkEdited();
        }

        private void numPeriod_ValueChanged(object sender, EventArgs e)
        {
            if (loading) return;
            periodEdited = true;
            MarkEdited();
        }

        private void ckOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;
            overwriteEdited = true;
            MarkEdited();
        }

        private void txtStart_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            startEdited = true;
            MarkEdited();
        }

        private void txtEnd_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            endEdited = true;
            MarkEdited();
        }

        /// <summary>
        /// Writes the settings the user changed: period, overwrite, start and end time, and the
        /// sample mode last, so a logger set running starts with the new settings. Then reads
        /// everything back. As the windows' own setting buttons do, Var.waitFlag keeps the
        /// polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            DateTime start = DateTime.MinValue, end = DateTime.MinValue;
            if (startEdited && !ParseTime(txtStart.Text, out start))
            {
                lbResult.Text = "The start time must be given as " + timeFormat + ".";
                return;
            }
            if (endEdited && !ParseTime(txtEnd.Text, out end))
            {
                lbResult.Text = "The end time must be given as " + timeFormat + ".";
                return;
            }
            if (modeEdited && cboMode.SelectedIndex < 0)
            {
                lbResult.Text = "Choose a sample mode.";
                return;
            }

            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;

                string failed = string.Empty;
                CmdDebug p = new CmdDebug("LOG");
                if (periodEdited)
                {
                    short hour = (short)numHour.Value, minute = (short)numMinute.Value, second = (short)numSecond.Value;
                    if (Call(delegate { return AIProtocol.SetDLSamplePeriod(gIO, ref p, hour, minute, second); }, "sample period", ref failed) == 0)
                        periodEdited = false;
                }
                if (overwriteEdited)
                {
                    short overwrite = (short)(ckOverwrite.Checked ? 1 : 0);
                    if (Call(delegate { return AIProtocol.SetDLOverwrite(gIO, ref p, overwrite); }, "overwrite", ref failed) == 0)
                        overwriteEdited = false;
                }
                if (startEdited)
                {
                    if (Call(delegate { return AIProtocol.SetDLStartLog(gIO, ref p, (short)start.Year, (short)start.Month, (short)start.Day, (short)start.Hour, (short)start.Minute, (short)start.Second); }, "start time", ref failed) == 0)
                        startEdited = false;
                }
                if (endEdited)
                {
                    if (Call(delegate { return AIProtocol.SetDLEndLog(gIO, ref p, (short)end.Year, (short)end.Month, (short)end.Day, (short)end.Hour, (short)end.Minute, (short)end.Second); }, "end time", ref failed) == 0)
                        endEdited = false;
                }
                if (modeEdited)
                {
                    short mode = (short)cboMode.SelectedIndex;
                    if (Call(delegate { return AIProtocol.SetDLSampleMode(gIO, ref p, mode); }, "sample mode", ref failed) == 0)
                        modeEdited = false;
                }

                if (failed.Length > 0)
                {
                    // The settings not written stay marked, so the boxes keep what the user chose.
                    lbResult.Text = "Write failed: " + failed;
                    EventCenter.Raise("Write failed: " + failed, "Set logger configuration failed");
                    return;
                }

                UpdateLogStatus();
                if (lbResult.Text.Length == 0)
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
