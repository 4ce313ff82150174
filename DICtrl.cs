using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The digital input states of a module, shared by the module windows (UI_DIO, frm_LC,
    /// UI_AO, frmAI_VC): one lamp per input (lit = 1) and the inputs as a hex value. A DI or DIO
    /// module's inputs are read with DIOProtocol.ReadDI (UpdateDI); an analog module with inputs
    /// and alarm outputs reads them together with its outputs and alarm mode through
    /// AIProtocol.GetSimpleAI_AlarmStatus_DIO (UpdateAlarmDIO).
    ///
    /// When the window marks the module as having a settable input active state
    /// (IOStruct.hasDIActive), a box shows and sets the module's DI reverse flag
    /// (DIOProtocol.GetDIReverseFlag / SetDIReverseFlag): set, the module reports its inputs
    /// inverted. Offline the module's inputs are not known, so the lamps stay dark and no command
    /// is sent for them; the reverse flag is then read from and written to the offline command
    /// list (DI_REVERSE) by the protocol functions themselves.
    /// </summary>
    public class DICtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Lamp layout shared by the digital controls, as DOCtrl lays out its channel boxes: 8 per
        /// row from a left margin of 20.
        /// </summary>
        internal const int lampWidth = 65, lampHeight = 22, lampSpace = 15, lampMargin = 20, lampsPerRow = 8;

        /// <summary>
        /// A module with at most this many inputs gets narrow controls (DICtrl, DILatchCtrl,
        /// DICntCtrl): the windows place other controls beside them, as frm_LC does for the LC131.
        /// </summary>
        internal const int fewInputs = 3;

        internal static readonly Color onColor = Color.Red, offColor = Color.FromArgb(64, 0, 0);

        private CIO gIO;
        private bool offlineFlag = false;
        private int diCh;

        /// <summary>
        /// Set while the control fills the reverse box itself, so its change handler does nothing.
        /// </summary>
        private bool loading = false;

        private Label lbDIStatus, lbDIHex, lbResult;
        private Label[] lamps;
        private CheckBox ckDIReverse;

        /// <summary>
        /// Builds the lamps only; updateRefresh and UpdateDI read the module.
        /// </summary>
        public DICtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            diCh = Math.Max((short)0, io.module.diCh);
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "DICtrl";

            lbDIStatus = new Label();
            lbDIStatus.Name = "lbDIStatus";
            lbDIStatus.Text = "DI Status";
            lbDIStatus.Location = new Point(lampMargin, 6);
            lbDIStatus.Size = new Size(110, 20);
            this.Controls.Add(lbDIStatus);

            lbDIHex = new Label();
            lbDIHex.Name = "lbDIHex";
            lbDIHex.Text = string.Empty;
            lbDIHex.BackColor = Color.DimGray;
            lbDIHex.ForeColor = Color.White;
            lbDIHex.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lbDIHex.TextAlign = ContentAlignment.TopCenter;
            lbDIHex.Location = new Point(lampMargin + 115, 4);
            lbDIHex.Size = new Size(129, 21);
            this.Controls.Add(lbDIHex);

            int y = 32;
            lamps = NewLamps(this, "DI", diCh, y);
            y += RowsOf(diCh) * (lampHeight + 4) + 4;

            ckDIReverse = new CheckBox();
            ckDIReverse.Name = "ckDIReverse";
            ckDIReverse.Text = "Reverse DI status";
            ckDIReverse.Location = new Point(lampMargin, y);
            ckDIReverse.Size = new Size(200, 22);
            ckDIReverse.Visible = gIO.module.hasDIActive;
            ckDIReverse.CheckedChanged += new EventHandler(ckDIReverse_CheckedChanged);
            this.Controls.Add(ckDIReverse);
            // A narrow control has the result under the reverse box.
            bool few = diCh <= fewInputs;
            if (few && gIO.module.hasDIActive)
                y += 26;

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(lampMargin + (gIO.module.hasDIActive && !few ? 210 : 0), y + 3);
            lbResult.Size = new Size(480, 20);
            this.Controls.Add(lbResult);
            y += 26;

            this.Size = new Size(lampMargin + (few ? fewInputs : lampsPerRow) * (lampWidth + lampSpace) + 10, y + 4);
            this.ResumeLayout(false);
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the inputs with ReadDI and shows them. Offline it
        /// sends nothing and shows that the inputs are not known.
        /// </summary>
        public void UpdateDI()
        {
            if (IsOffline)
            {
                ShowOffline();
                return;
            }
            uint value = 0;
            byte[] bits = new byte[Math.Max(1, diCh)];
            CmdDebug p = new CmdDebug("DI");
            short ret;
            try
            {
                ret = DIOProtocol.ReadDI(gIO, ref p, ref value, bits);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Read failed: " + ex.Message;
                return;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline);
                return;
            }
            ShowInputs(value, bits);
        }

        /// <summary>
        /// Reads everything the control shows again: the reverse flag (when the module has a
        /// settable active state) and the inputs.
        /// </summary>
        public void updateRefresh()
        {
            if (gIO.module.hasDIActive)
                LoadReverse();
            UpdateDI();
        }

        /// <summary>
        /// The polling pass of an analog module with inputs and alarm outputs: one
        /// GetSimpleAI_AlarmStatus_DIO gives the inputs (shown here), the outputs and the alarm
        /// mode (0 disabled, 1 momentary, 2 latch). The three values are returned in diValue,
        /// doValue and latchValue; on a failure they keep what the caller passed.
        /// </summary>
        public void UpdateAlarmDIO(ref short diValue, ref short doValue, ref short latchValue)
        {
            short alarm = latchValue, dov = doValue, div = diValue;
            CmdDebug p = new CmdDebug("SIMPLE_AI_ALARM_DIO_STATUS");
            short ret;
            try
            {
                ret = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref p, ref alarm, ref dov, ref div);
            }
            catch (Exception ex)
            {
                // E.g. offline without an offline entry, where the function has no reply to parse.
                lbResult.Text = "Read failed: " + ex.Message;
                return;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline);
                return;
            }
            diValue = div;
            doValue = dov;
            latchValue = alarm;
            byte[] bits = new byte[Math.Max(1, diCh)];
            Protocol.toBinary((uint)(ushort)div, diCh, bits);
            ShowInputs((uint)(ushort)div, bits);
        }
        #endregion

        #region helpers shared by the digital controls
        /// <summary>
        /// Adds count lamps named prefix + channel to the control, 8 per row from top y.
        /// </summary>
        internal static Label[] NewLamps(Control parent, string prefix, int count, int y)
        {
            return NewLamps(parent, prefix, count, lampMargin, y);
        }

        internal static Label[] NewLamps(Control parent, string prefix, int count, int x, int y)
        {
            Label[] lamps = new Label[count];
            for (int i = 0; i < count; i++)
            {
                Label lamp = new Label();
                lamp.Name = prefix + i.ToString();
                lamp.Text = "CH:" + i.ToString("D2");
                lamp.TextAlign = ContentAlignment.MiddleCenter;
                lamp.BorderStyle = BorderStyle.FixedSingle;
                lamp.Size = new Size(lampWidth, lampHeight);
                lamp.Location = new Point(x + (i % lampsPerRow) * (lampWidth + lampSpace), y + (i / lampsPerRow) * (lampHeight + 4));
                parent.Controls.Add(lamp);
                lamps[i] = lamp;
            }
            ShowLamps(lamps, new byte[count]);
            return lamps;
        }

        internal static int RowsOf(int count)
        {
            return Math.Max(1, (count + lampsPerRow - 1) / lampsPerRow);
        }

        /// <summary>
        /// Lights lamp i when bits[i] is 1.
        /// </summary>
        internal static void ShowLamps(Label[] lamps, byte[] bits)
        {
            for (int i = 0; i < lamps.Length; i++)
            {
                bool on = i < bits.Length && bits[i] == 1;
                // The lamp's state is in its tag as well, for whoever reads the window. A lamp
                // that keeps its state is left alone, so polling repaints only what changed.
                if (lamps[i].Tag is int && (int)lamps[i].Tag == (on ? 1 : 0))
                    continue;
                lamps[i].BackColor = on ? onColor : offColor;
                lamps[i].ForeColor = on ? Color.White : Color.LightGray;
                lamps[i].Tag = on ? 1 : 0;
            }
        }

        /// <summary>
        /// Sets a control's text only when it changes, so polling repaints only what changed.
        /// </summary>
        internal static void SetText(Control control, string text)
        {
            if (control.Text != text)
                control.Text = text;
        }

        /// <summary>
        /// A value of count channels in hex, as DOCtrl shows its outputs: "05h", "00FFh".
        /// </summary>
        internal static string HexText(uint value, int count)
        {
            if (count <= 8)
                return value.ToString("X2") + "h";
            if (count <= 16)
                return value.ToString("X4") + "h";
            return value.ToString("X8") + "h";
        }

        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private void ShowInputs(uint value, byte[] bits)
        {
            ShowLamps(lamps, bits);
            SetText(lbDIHex, HexText(value, diCh));
            SetText(lbResult, string.Empty);
        }

        private void ShowOffline()
        {
            ShowLamps(lamps, new byte[diCh]);
            SetText(lbDIHex, "Offline");
        }

        /// <summary>
        /// Reads the reverse flag and shows it; a flag that cannot be read leaves the box
        /// disabled.
        /// </summary>
        private void LoadReverse()
        {
            short flag = 0;
            CmdDebug p = new CmdDebug("DI_REVERSE");
            short ret;
            try
            {
                ret = DIOProtocol.GetDIReverseFlag(gIO, ref p, ref flag);
            }
            catch (Exception ex)
            {
                ckDIReverse.Enabled = false;
                lbResult.Text = "Reverse flag: " + ex.Message;
                return;
            }
            if (ret != 0)
            {
                ckDIReverse.Enabled = false;
                lbResult.Text = "Reverse flag: " + CtrlCall.Text(ret, IsOffline);
                return;
            }
            loading = true;
            try
            {
                ckDIReverse.Checked = (flag != 0);
                ckDIReverse.Enabled = true;
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Writes the box's state as the module's DI reverse flag and reads flag and inputs back.
        /// As the windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void ckDIReverse_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    CmdDebug p = new CmdDebug("DI_REVERSE");
                    short ret;
                    try
                    {
                        ret = DIOProtocol.SetDIReverseFlag(gIO, ref p, (short)(ckDIReverse.Checked ? 1 : 0));
                    }
                    catch (Exception ex)
                    {
                        ret = CtrlCall.OtherError;
                        p.rec = ex.Message;
                    }
                    LoadReverse();
                    if (ret != 0)
                    {
                        lbResult.Text = "Write failed: " + CtrlCall.Text(ret, IsOffline);
                        EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set DI reverse failed");
                        return;
                    }
                    UpdateDI();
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
