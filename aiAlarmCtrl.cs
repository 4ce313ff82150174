using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The simple analog input alarm of a module with alarm outputs, shared by the module windows:
    /// the alarm mode (disabled, momentary, latch) and the high and low alarm limits, which drive
    /// the module's alarm outputs. Through AIProtocol:
    /// mode and output states GetSimpleAI_AlarmStatus_DIO (@AADI), mode EnableSimpleAI_Alarm
    /// (@AAEAM / @AAEAL) or DisableAI_Alarm (@AADA), limits SetSimpleAI_AlarmLimit (@AAHI.. /
    /// @AALO.., with Cn for a channel) and GetSimpleAI_AlarmLimit (@AARH / @AARL, with Cn), and
    /// ClearAI_AlarmLatch (@AACA). Offline those functions answer from and write to the offline
    /// command list themselves.
    /// The limits are per channel for the channels whose limits the module's command list names
    /// (CHn_HIGH_ALARM_LIMIT), one pair for the module where it names SET_HIGH_ALARM_LIMIT, and
    /// otherwise per alarm output, one channel each.
    /// </summary>
    public class aiAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private static readonly string[] modeText = { "Disable", "Momentary", "Latch" };

        private const int rowHeight = 28, labelWidth = 90, boxWidth = 100;

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Type code of each channel, as the window passes it; it decides how a limit is written
        /// (its range and decimals).
        /// </summary>
        private byte[] useTypeCode;

        /// <summary>
        /// The channel of each limit row; -1 is the module's one pair of limits.
        /// </summary>
        private List<short> alarmChannels = new List<short>();

        /// <summary>
        /// False until the mode and limits have been read, which the first UpdateUseTypeCode
        /// does.
        /// </summary>
        private bool configRead = false;

        /// <summary>
        /// Set while the control fills the boxes itself, and while the user has changed a box
        /// and not pressed Set: polling then leaves the mode box alone.
        /// </summary>
        private bool loading = false;
        private bool edited = false;

        private Label lbMode, lbResult, lbHigh, lbLow;
        private ComboBox cboMode;
        private Label[] lbCh;
        private TextBox[] txtHigh, txtLow;
        private Button btnSet, btnClearLatch;

        /// <summary>
        /// useChannelTypeCode: the type code of each channel so far. Builds the boxes only; the
        /// first UpdateUseTypeCode reads the module.
        /// </summary>
        public aiAlarmCtrl(CIO io, bool offline, byte[] useChannelTypeCode)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            useTypeCode = (useChannelTypeCode != null) ? useChannelTypeCode : new byte[0];
            FindAlarmChannels();
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "aiAlarmCtrl";
            this.Location = new Point(10, 10);

            int row = 0;
            lbMode = AddLabel("lbMode", "Alarm Mode", 0, row * rowHeight + 3, labelWidth);
            cboMode = new ComboBox();
            cboMode.Name = "cboMode";
            cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s in modeText)
                cboMode.Items.Add(s);
            cboMode.Location = new Point(labelWidth + 5, row * rowHeight);
            cboMode.Size = new Size(boxWidth * 2 + 5, 24);
            cboMode.SelectedIndexChanged += new EventHandler(box_Changed);
            this.Controls.Add(cboMode);
            row++;

            lbHigh = AddLabel("lbHigh", "High Limit", labelWidth + 5, row * rowHeight + 3, boxWidth);
            lbLow = AddLabel("lbLow", "Low Limit", labelWidth + boxWidth + 10, row * rowHeight + 3, boxWidth);
            row++;

            int n = alarmChannels.Count;
            lbCh = new Label[n];
            txtHigh = new TextBox[n];
            txtLow = new TextBox[n];
            for (int i = 0; i < n; i++)
            {
                string name = (alarmChannels[i] < 0) ? "All" : "CH" + alarmChannels[i];
                lbCh[i] = AddLabel("lbAlarmCh" + i, name, 0, row * rowHeight + 3, labelWidth);
                txtHigh[i] = AddBox("txtHigh" + i, labelWidth + 5, row * rowHeight);
                txtLow[i] = AddBox("txtLow" + i, labelWidth + boxWidth + 10, row * rowHeight);
                row++;
            }

            btnSet = new Button();
            btnSet.Name = "btnAlarmSet";
            btnSet.Text = "Set";
            btnSet.Location = new Point(labelWidth + 5, row * rowHeight + 4);
            btnSet.Size = new Size(boxWidth, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);

            btnClearLatch = new Button();
            btnClearLatch.Name = "btnClearLatch";
            btnClearLatch.Text = "Clear Latch";
            btnClearLatch.Location = new Point(labelWidth + boxWidth + 10, row * rowHeight + 4);
            btnClearLatch.Size = new Size(boxWidth, 28);
            btnClearLatch.Click += new EventHandler(btnClearLatch_Click);
            this.Controls.Add(btnClearLatch);
            row++;

            lbResult = AddLabel("lbAlarmResult", string.Empty, 0, row * rowHeight + 12, labelWidth + 2 * boxWidth + 120);
            row++;

            this.Size = new Size(labelWidth + 2 * boxWidth + 130, row * rowHeight + 16);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(x, y);
            lb.Size = new Size(width, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private TextBox AddBox(string name, int x, int y)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(x, y);
            box.Size = new Size(boxWidth, 24);
            box.TextChanged += new EventHandler(box_Changed);
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The limit rows, from the names in the module's command list; a module without a list
        /// (Modbus) gets one row per alarm output, within its input channels.
        /// </summary>
        private void FindAlarmChannels()
        {
            alarmChannels.Clear();
            if (HasOfflineEntry("SET_HIGH_ALARM_LIMIT"))
            {
                alarmChannels.Add(-1);
                return;
            }
            for (short ch = 0; ch < gIO.module.aiCh; ch++)
                if (HasOfflineEntry("CH" + ch + "_HIGH_ALARM_LIMIT"))
                    alarmChannels.Add(ch);
            if (alarmChannels.Count > 0)
                return;
            if (gIO.module.aiCh <= 1)
                alarmChannels.Add(-1);
            else
                for (short ch = 0; ch < Math.Min(gIO.module.aiCh, Math.Max(gIO.module.doCh, (short)1)); ch++)
                    alarmChannels.Add(ch);
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: takes the channels' type codes, reads the mode and limits
        /// the first time, then the alarm mode and the alarm outputs (GetSimpleAI_AlarmStatus_DIO).
        /// Returns the state of each alarm output (io.module.doCh of them, 1 = on); all off when
        /// they could not be read.
        /// </summary>
        public short[] UpdateUseTypeCode(byte[] useChannelTypeCode)
        {
            if (useChannelTypeCode != null)
                useTypeCode = useChannelTypeCode;
            if (!configRead)
                ReadConfig();

            short[] doStatus = new short[Math.Max((int)gIO.module.doCh, 0)];
            short mode = 0, doVal = 0, diVal = 0;
            short ret = ReadStatus(ref mode, ref doVal, ref diVal);
            if (ret == 0)
            {
                if (!edited)
                    ShowMode(mode);
                for (int i = 0; i < doStatus.Length && i < 16; i++)
                    doStatus[i] = (short)((doVal >> i) & 1);
            }
            return doStatus;
        }
        #endregion

        #region module
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private short ReadStatus(ref short mode, ref short doVal, ref short diVal)
        {
            CmdDebug p = new CmdDebug("SIMPLE_AI_ALARM_DIO_STATUS");
            try
            {
                return AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref p, ref mode, ref doVal, ref diVal);
            }
            catch (Exception)
            {
                // An empty reply (offline without the SET_ALARM_STATUS entry) makes the function
                // read past it.
                return CtrlCall.OtherError;
            }
        }

        private void ReadConfig()
        {
            configRead = true;
            string failed = string.Empty;

            short mode = 0, doVal = 0, diVal = 0;
            short ret = ReadStatus(ref mode, ref doVal, ref diVal);
            if (ret == 0)
                ShowMode(mode);
            else
                failed = "alarm mode: " + CtrlCall.Text(ret, false);

            loading = true;
            try
            {
                for (int i = 0; i < alarmChannels.Count; i++)
                {
                    float high = 0, low = 0;
                    ret = ReadLimit(alarmChannels[i], (short)Var.alarmHiLo.High, ref high);
                    if (ret == 0)
                        txtHigh[i].Text = high.ToString(Var.provider);
                    else if (failed.Length == 0)
                        failed = lbCh[i].Text + " high limit: " + CtrlCall.Text(ret, false);
                    ret = ReadLimit(alarmChannels[i], (short)Var.alarmHiLo.Low, ref low);
                    if (ret == 0)
                        txtLow[i].Text = low.ToString(Var.provider);
                    else if (failed.Length == 0)
                        failed = lbCh[i].Text + " low limit: " + CtrlCall.Text(ret, false);
                }
            }
            finally
            {
                loading = false;
            }
            edited = false;
            lbResult.Text = (failed.Length > 0) ? "Read failed, " + failed : string.Empty;
        }

        private short ReadLimit(short ch, short hiLo, ref float limit)
        {
            CmdDebug p = new CmdDebug(string.Empty);
            try
            {
                return AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref p, ch, hiLo, ref limit);
            }
            catch (Exception)
            {
                return CtrlCall.OtherError;
            }
        }

        /// <summary>
        /// The range of the limit row's channel, 0xFF (unknown) when the window gave none.
        /// </summary>
        private short RangeOf(short ch)
        {
            int i = (ch < 0) ? 0 : ch;
            return (i < useTypeCode.Length) ? (short)useTypeCode[i] : (short)0xFF;
        }

        /// <summary>
        /// Writes the mode and every limit, then reads them back. As the windows' own setting
        /// buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                string failed = string.Empty;
                short ret;

                for (int i = 0; i < alarmChannels.Count; i++)
                {
                    short ch = alarmChannels[i];
                    string error = WriteLimit(ch, (short)Var.alarmHiLo.High, txtHigh[i].Text);
                    if (error.Length > 0 && failed.Length == 0)
                        failed = lbCh[i].Text + " high limit: " + error;
                    error = WriteLimit(ch, (short)Var.alarmHiLo.Low, txtLow[i].Text);
                    if (error.Length > 0 && failed.Length == 0)
                        failed = lbCh[i].Text + " low limit: " + error;
                }

                CmdDebug p = new CmdDebug("ALARM_STATUS");
                try
                {
                    switch (cboMode.SelectedIndex)
                    {
                        case 1:
                            ret = AIProtocol.EnableSimpleAI_Alarm(gIO, ref p, "M");
                            break;
                        case 2:
                            ret = AIProtocol.EnableSimpleAI_Alarm(gIO, ref p, "L");
                            break;
                        default:
                            ret = AIProtocol.DisableAI_Alarm(gIO, ref p, -1, -1);
                            break;
                    }
                }
                catch (Exception)
                {
                    ret = CtrlCall.OtherError;
                }
                if (ret != 0 && failed.Length == 0)
                    failed = "alarm mode: " + CtrlCall.Text(ret, false);

                ReadConfig();
                if (failed.Length > 0)
                {
                    lbResult.Text = "Write failed, " + failed;
                    EventCenter.Raise(failed, "Set analog input alarm failed");
                }
                else
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Writes the limit typed as text; text that is not a number is refused, not written.
        /// Returns the wording of a failure, empty on success.
        /// </summary>
        private string WriteLimit(short ch, short hiLo, string text)
        {
            float limit;
            if (!float.TryParse(text.Trim(), NumberStyles.Float, Var.provider, out limit))
                return "\"" + text + "\" is not a number";
            CmdDebug p = new CmdDebug(string.Empty);
            short ret;
            try
            {
                ret = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref p, ch, RangeOf(ch), hiLo, limit);
            }
            catch (Exception)
            {
                ret = CtrlCall.OtherError;
            }
            return (ret == 0) ? string.Empty : CtrlCall.Text(ret, false);
        }

        /// <summary>
        /// Clears the latched alarms of all channels (@AACA); the alarm outputs follow on the next
        /// poll.
        /// </summary>
        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                CmdDebug p = new CmdDebug("ALARM_LATCH");
                short ret;
                try
                {
                    ret = AIProtocol.ClearAI_AlarmLatch(gIO, ref p, (short)Var.alarmHiLo.Low, -1);
                }
                catch (Exception)
                {
                    ret = CtrlCall.OtherError;
                }
                lbResult.Text = (ret == 0) ? "Alarm latch cleared." : "Clear latch failed: " + CtrlCall.Text(ret, false);
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion

        #region helpers
        private bool HasOfflineEntry(string title)
        {
            int index = -1;
            gIO.GetCmd(title, ref index);
            return index >= 0;
        }

        private void ShowMode(short mode)
        {
            loading = true;
            try
            {
                cboMode.SelectedIndex = (mode >= 0 && mode < modeText.Length) ? mode : -1;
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
            lbResult.Text = "Changed: press Set to write it.";
        }
        #endregion
    }
}
