using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The I/O page of the LC101 and LC102 (frm_LC gives these models this control in place of
    /// the DI, DO and AI controls): the inputs with their high and low latches and counters, the
    /// relay outputs with their power-on value, and the module's analog readings. The window's
    /// polling pass calls UpdateDI, UpdateDILatch, UpdateCnt, UpdateDO and, from firmware A100
    /// on, UpdateLCAI; they read with DIOProtocol.ReadDI (@AA), ReadDILatch ($AAL1, $AAL0),
    /// ReadDICnt (#AAn), ReadDO (@AA) and AIProtocol.ReadLCAI (#AA: one reading on the LC101,
    /// two on the LC102, as ReadLCAI names them). An output button writes all outputs with
    /// WriteDO (@AAn); the latch and counter buttons send ClearDILatch ($AAC) and ClearDICnt
    /// ($AACn); the power-on button makes the present outputs the power-on value with
    /// SetDOPowerON (~AA5P), read back with GetDOPowerON (~AA4P).
    /// Offline there is no module: the inputs, latches, counters and readings show 0 (what those
    /// functions give offline), an output button only changes the outputs shown, and the
    /// power-on button stores them in the offline command list (DO_POWER_ON_VALUE), from which
    /// the outputs start.
    /// </summary>
    public class LCAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 27, nameWidth = 60, colWidth = 90;

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// The outputs as last read (online) or set (offline), bit 0 being DO0.
        /// </summary>
        private uint doValue = 0;

        /// <summary>
        /// Set while the control sets the output buttons itself, so their handler does nothing.
        /// </summary>
        private bool loading = false;

        private Label[] lbDI, lbHighLatch, lbLowLatch, txtCount, lbAI;
        private Button[] btnClearCnt;
        private CheckBox[] ckDO;
        private Label lbPowerOn, lbResult;
        private Button btnClearLatch, btnPowerOn;

        /// <summary>
        /// Builds the rows for the module's DI and DO channels and its analog readings, and reads
        /// the power-on value (offline it is where the outputs start).
        /// </summary>
        public LCAlarmCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
            uint powerOn = 0;
            if (ReadPowerOn(ref powerOn) == 0 && IsOffline)
            {
                doValue = powerOn;
                ShowDO();
            }
        }

        #region layout
        /// <summary>
        /// The inputs across the top; below them the outputs on the left and the analog readings
        /// on the right, so the page fits the window's tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "LCAlarmCtrl";

            int y = 0;
            Heads(0, y, "Digital Input", "Status", "High Latch", "Low Latch", "Counter");
            y += rowHeight;
            int n = Inputs;
            lbDI = new Label[n];
            lbHighLatch = new Label[n];
            lbLowLatch = new Label[n];
            txtCount = new Label[n];
            btnClearCnt = new Button[n];
            for (int ch = 0; ch < n; ch++)
            {
                AddLabel("lbDIName" + ch, "DI" + ch, 0, y, nameWidth);
                lbDI[ch] = AddLamp("lbDI" + ch, Col(1), y);
                lbHighLatch[ch] = AddLamp("lbHighLatch" + ch, Col(2), y);
                lbLowLatch[ch] = AddLamp("lbLowLatch" + ch, Col(3), y);
                txtCount[ch] = AddLabel("txtCount" + ch, "0", Col(4), y, colWidth - 10);
                txtCount[ch].BorderStyle = BorderStyle.Fixed3D;
                txtCount[ch].TextAlign = ContentAlignment.MiddleRight;
                btnClearCnt[ch] = AddButton("btnClearCnt" + ch, "Clear", Col(5), y, 70);
                btnClearCnt[ch].Tag = ch;
                btnClearCnt[ch].Click += new EventHandler(btnClearCnt_Click);
                y += rowHeight;
            }
            btnClearLatch = AddButton("btnClearLatch", "Clear Latch", Col(2), y, 2 * colWidth - 10);
            btnClearLatch.Click += new EventHandler(btnClearLatch_Click);
            y += rowHeight + 10;

            int top = y;
            Heads(0, y, "Relay Output", "Output");
            y += rowHeight;
            ckDO = new CheckBox[Outputs];
            for (int ch = 0; ch < Outputs; ch++)
            {
                AddLabel("lbDOName" + ch, "DO" + ch, 0, y, nameWidth);
                CheckBox ck = new CheckBox();
                ck.Name = "ckDO" + ch;
                ck.Appearance = Appearance.Button;
                ck.Text = "OFF";
                ck.TextAlign = ContentAlignment.MiddleCenter;
                ck.Tag = ch;
                ck.Location = new Point(Col(1), y);
                ck.Size = new Size(colWidth - 20, 24);
                ck.Click += new EventHandler(ckDO_Click);
                this.Controls.Add(ck);
                ckDO[ch] = ck;
                y += rowHeight;
            }
            lbPowerOn = AddLabel("lbPowerOn", "Power-on Value: ", 0, y, nameWidth + colWidth + 40);
            y += rowHeight;
            btnPowerOn = AddButton("btnPowerOn", "Set Present Output as Power-on Value", 0, y, 2 * colWidth + 90);
            btnPowerOn.Click += new EventHandler(btnPowerOn_Click);
            y += rowHeight;

            int right = Col(4), yAI = top;
            Heads(right, yAI, "Analog Input", "Value");
            yAI += rowHeight;
            lbAI = new Label[Readings];
            for (int ch = 0; ch < Readings; ch++)
            {
                AddLabel("lbAIName" + ch, "AI" + ch, right, yAI, nameWidth);
                lbAI[ch] = AddLabel("txtAI" + ch, "0.000", right + Col(1), yAI, colWidth - 10);
                lbAI[ch].BorderStyle = BorderStyle.Fixed3D;
                lbAI[ch].TextAlign = ContentAlignment.MiddleRight;
                yAI += rowHeight;
            }
            y = Math.Max(y, yAI);

            lbResult = AddLabel("lbResult", string.Empty, 0, y + 4, Col(6));
            y += rowHeight;

            this.Size = new Size(Col(6) + 10, y + 6);
            this.ResumeLayout(false);
        }

        private static int Col(int col)
        {
            return (col == 0) ? 0 : nameWidth + (col - 1) * colWidth + 20;
        }

        private void Heads(int x, int y, params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
                AddLabel("lbHead" + x + "_" + y + "_" + i, texts[i], x + Col(i), y + 4, (i == 0) ? nameWidth + 20 : colWidth);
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
            Label lb = AddLabel(name, "OFF", x, y, colWidth - 20);
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.ForeColor = Color.White;
            CtrlCall.Lamp(lb, false);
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
        /// Reads the inputs with ReadDI and shows them.
        /// </summary>
        public void UpdateDI()
        {
            uint value = 0;
            byte[] bits = new byte[Math.Max(1, Inputs)];
            CmdDebug p = new CmdDebug("ReadDI");
            if (CtrlCall.Run(gIO, lbResult, "DI read", () => DIOProtocol.ReadDI(gIO, ref p, ref value, bits)) != 0)
                return;
            for (int ch = 0; ch < Inputs; ch++)
                CtrlCall.Lamp(lbDI[ch], bits[ch] == 1);
        }

        /// <summary>
        /// Reads the high latch (inputs that went on) and the low latch (inputs that went off)
        /// with ReadDILatch and shows them.
        /// </summary>
        public void UpdateDILatch()
        {
            for (int hilo = (int)Var.alarmHiLo.Low; hilo <= (int)Var.alarmHiLo.High; hilo++)
            {
                uint value = 0;
                byte[] bits = new byte[Math.Max(1, Inputs)];
                CmdDebug p = new CmdDebug("ReadDILatch");
                int latch = hilo;
                if (CtrlCall.Run(gIO, lbResult, "DI latch read", () => DIOProtocol.ReadDILatch(gIO, ref p, latch, ref value, bits)) != 0)
                    return;
                Label[] lamps = (hilo == (int)Var.alarmHiLo.High) ? lbHighLatch : lbLowLatch;
                for (int ch = 0; ch < Inputs; ch++)
                    CtrlCall.Lamp(lamps[ch], bits[ch] == 1);
            }
        }

        /// <summary>
        /// Reads each input's counter with ReadDICnt and shows it.
        /// </summary>
        public void UpdateCnt()
        {
            for (int ch = 0; ch < Inputs; ch++)
            {
                uint count = 0;
                CmdDebug p = new CmdDebug("ReadDICnt");
                int chIndex = ch;
                if (CtrlCall.Run(gIO, lbResult, "DI counter read", () => DIOProtocol.ReadDICnt(gIO, ref p, chIndex, ref count)) != 0)
                    return;
                txtCount[ch].Text = count.ToString();
            }
        }

        /// <summary>
        /// Reads the outputs with ReadDO and shows them; offline it shows the outputs as set here.
        /// </summary>
        public void UpdateDO()
        {
            if (!IsOffline)
            {
                uint value = 0;
                byte[] bits = new byte[Math.Max(1, Outputs)];
                CmdDebug p = new CmdDebug("ReadDO");
                if (CtrlCall.Run(gIO, lbResult, "DO read", () => DIOProtocol.ReadDO(gIO, ref p, ref value, bits)) != 0)
                    return;
                doValue = value;
            }
            ShowDO();
        }

        /// <summary>
        /// Reads the analog readings with ReadLCAI and shows them.
        /// </summary>
        public void UpdateLCAI()
        {
            float[] values = new float[Readings];
            CmdDebug p = new CmdDebug("ReadLCAI");
            short n = (short)Readings;
            if (CtrlCall.Run(gIO, lbResult, "AI read", () => AIProtocol.ReadLCAI(gIO, ref p, n, values)) != 0)
                return;
            for (int ch = 0; ch < Readings; ch++)
                lbAI[ch].Text = values[ch].ToString("0.000", CultureInfo.InvariantCulture);
        }
        #endregion

        #region helpers
        private int Inputs
        {
            get { return Math.Max(0, (int)gIO.module.diCh); }
        }

        private int Outputs
        {
            get { return Math.Max(0, (int)gIO.module.doCh); }
        }

        /// <summary>
        /// The analog readings ReadLCAI gives: two on the LC102, one on the LC101.
        /// </summary>
        private int Readings
        {
            get { return (gIO.module.ID.IndexOf("LC102") >= 0) ? 2 : 1; }
        }

        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Runs a protocol call; a failure is shown, with what, in the status line until that
        /// call succeeds again. Returns the call's result.
        /// </summary>
        private void ShowDO()
        {
            loading = true;
            for (int ch = 0; ch < Outputs; ch++)
            {
                bool on = ((doValue >> ch) & 1) == 1;
                ckDO[ch].Checked = on;
                ckDO[ch].Text = on ? "ON" : "OFF";
            }
            loading = false;
        }

        /// <summary>
        /// Reads the power-on value with GetDOPowerON and shows it. Returns 0 or the function's
        /// code.
        /// </summary>
        private short ReadPowerOn(ref uint powerOn)
        {
            uint value = 0;
            byte[] bits = new byte[Math.Max(1, Outputs)];
            CmdDebug p = new CmdDebug("GetDOPowerON");
            short ret = CtrlCall.Run(gIO, lbResult, "Power-on value read", () => DIOProtocol.GetDOPowerON(gIO, ref p, ref value, bits));
            if (ret == 0)
            {
                powerOn = value;
                lbPowerOn.Text = "Power-on Value: " + value.ToString("X2") + "h";
            }
            return ret;
        }

        /// <summary>
        /// An output button: writes all outputs, this one changed, with WriteDO (offline only the
        /// outputs shown change). As the windows' own setting buttons do, Var.waitFlag keeps the
        /// polling away meanwhile.
        /// </summary>
        private void ckDO_Click(object sender, EventArgs e)
        {
            if (loading)
                return;
            int ch = (int)((CheckBox)sender).Tag;
            uint value = ckDO[ch].Checked ? (doValue | (1u << ch)) : (doValue & ~(1u << ch));
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                if (!IsOffline)
                {
                    CmdDebug p = new CmdDebug("WriteDO");
                    if (CtrlCall.Run(gIO, lbResult, "DO write", () => DIOProtocol.WriteDO(gIO, ref p, value)) != 0)
                    {
                        ShowDO();
                        return;
                    }
                }
                doValue = value;
                ShowDO();
                lbResult.Text = string.Empty;
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Makes the outputs now shown the power-on value with SetDOPowerON, and reads it back.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                uint value = doValue;
                CmdDebug p = new CmdDebug("SetDOPowerON");
                if (CtrlCall.Run(gIO, lbResult, "Power-on value write", () => DIOProtocol.SetDOPowerON(gIO, ref p, value)) != 0)
                    return;
                uint powerOn = 0;
                if (ReadPowerOn(ref powerOn) == 0)
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                CmdDebug p = new CmdDebug("ClearDILatch");
                if (CtrlCall.Run(gIO, lbResult, "Latch clear", () => DIOProtocol.ClearDILatch(gIO, ref p)) != 0)
                    return;
                lbResult.Text = string.Empty;
                UpdateDILatch();
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private void btnClearCnt_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                CmdDebug p = new CmdDebug("ClearDICnt");
                if (CtrlCall.Run(gIO, lbResult, "Counter clear", () => DIOProtocol.ClearDICnt(gIO, ref p, ch)) != 0)
                    return;
                lbResult.Text = string.Empty;
                UpdateCnt();
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
