using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The digital input counters of a module, shared by the module windows: each input's count
    /// (DIOProtocol.ReadDICnt) with a button that clears it (DIOProtocol.ClearDICnt), a button
    /// that clears them all, and the counters' width as the module reports its counts (16 bit:
    /// five decimal digits or one register; 32 bit: eight hex digits or two registers).
    ///
    /// Over Modbus each counter also has its counting edge (rising or falling), read with
    /// DIOProtocol.Get_DICnt_Edge and written with Set_DICnt_Edge: one coil per input from 0xC0,
    /// 0 counting rising edges and 1 falling ones. The protocol layer has no DCON command for
    /// the edge, so over DCON no edge is shown. Offline the counts are not known: nothing is read
    /// and nothing can be cleared.
    /// </summary>
    public class DICntCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 28, labelWidth = 40, countWidth = 70, clearWidth = 50, edgeWidth = 72, gap = 4, cellGap = 10;
        private static readonly string[] edgeNames = { "Rising", "Falling" };

        private CIO gIO;
        private bool offlineFlag = false;
        private int diCh;

        /// <summary>
        /// What the window asked for with the constructor's third argument. Every window passes
        /// false: counts. No DIOProtocol command reads the frequency of a DI or DIO module's
        /// input, so the control shows counts whatever it holds.
        /// </summary>
        private bool frequency = false;

        /// <summary>
        /// Over Modbus only: the counting edge boxes and their Set button.
        /// </summary>
        private bool showEdge;

        /// <summary>
        /// Set while the control fills the edge boxes itself, so their change handler does nothing.
        /// </summary>
        private bool loading = false;

        private Label lbTitle, lbCntBytes, lbResult;
        private Label[] lbCh;
        private TextBox[] txtCnt;
        private Button[] btnClear;
        private ComboBox[] cboEdge;
        private Button btnClearAll, btnSetEdge;

        /// <summary>
        /// Builds the boxes only; UpdateCnt, CheckDICntBytes and LoadCntEdgeUI read the module.
        /// frequency: see the field of that name (the windows pass false).
        /// </summary>
        public DICntCtrl(CIO io, bool offline, bool frequency)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.frequency = frequency;
            diCh = Math.Max((short)0, io.module.diCh);
            showEdge = io.useProtocol >= (short)ProtocolID.Modbus_RTU;
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "DICntCtrl";
            int x0 = DICtrl.lampMargin;

            lbTitle = new Label();
            lbTitle.Name = "lbCntTitle";
            lbTitle.Text = "DI Counter";
            lbTitle.Location = new Point(x0, 4);
            lbTitle.Size = new Size(100, 20);
            this.Controls.Add(lbTitle);

            btnClearAll = new Button();
            btnClearAll.Name = "btnClearAllCnt";
            btnClearAll.Text = "Clear All";
            btnClearAll.Location = new Point(x0 + 100, 0);
            btnClearAll.Size = new Size(90, 25);
            btnClearAll.Enabled = !IsOffline;
            btnClearAll.Click += new EventHandler(btnClearAll_Click);
            this.Controls.Add(btnClearAll);

            // With few inputs (DICtrl.fewInputs) the control is narrow: two counters a row (one
            // with its edge box), the counters' width and the result in rows of their own.
            bool few = diCh <= DICtrl.fewInputs;
            int cellWidth = labelWidth + gap + countWidth + gap + clearWidth + (showEdge ? gap + edgeWidth : 0) + cellGap;
            int perRow = (showEdge ? 3 : 4) / (few ? 2 : 1);

            lbCntBytes = new Label();
            lbCntBytes.Name = "lbCntBytes";
            lbCntBytes.Text = string.Empty;
            lbCntBytes.Location = few ? new Point(x0, 30) : new Point(x0 + 200, 4);
            lbCntBytes.Size = new Size(230, 20);
            this.Controls.Add(lbCntBytes);

            lbResult = new Label();
            lbResult.Name = "lbCntResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(x0 + 435, 4);
            lbResult.Size = new Size(330, 20);
            this.Controls.Add(lbResult);

            int y0 = few ? 54 : 30;
            lbCh = new Label[diCh];
            txtCnt = new TextBox[diCh];
            btnClear = new Button[diCh];
            cboEdge = new ComboBox[diCh];
            for (int i = 0; i < diCh; i++)
            {
                int x = x0 + (i % perRow) * cellWidth, y = y0 + (i / perRow) * rowHeight;

                lbCh[i] = new Label();
                lbCh[i].Name = "lbCntCh" + i;
                lbCh[i].Text = "CH:" + i.ToString("D2");
                lbCh[i].Location = new Point(x, y + 4);
                lbCh[i].Size = new Size(labelWidth, 20);
                this.Controls.Add(lbCh[i]);
                x += labelWidth + gap;

                txtCnt[i] = new TextBox();
                txtCnt[i].Name = "txtCnt" + i;
                txtCnt[i].ReadOnly = true;
                txtCnt[i].TextAlign = HorizontalAlignment.Right;
                txtCnt[i].Location = new Point(x, y + 1);
                txtCnt[i].Size = new Size(countWidth, 22);
                this.Controls.Add(txtCnt[i]);
                x += countWidth + gap;

                btnClear[i] = new Button();
                btnClear[i].Name = "btnClearCnt" + i;
                btnClear[i].Text = "Clear";
                btnClear[i].Tag = i;
                btnClear[i].Location = new Point(x, y);
                btnClear[i].Size = new Size(clearWidth, 25);
                btnClear[i].Enabled = !IsOffline;
                btnClear[i].Click += new EventHandler(btnClear_Click);
                this.Controls.Add(btnClear[i]);
                x += clearWidth + gap;

                if (showEdge)
                {
                    cboEdge[i] = new ComboBox();
                    cboEdge[i].Name = "cboEdge" + i;
                    cboEdge[i].DropDownStyle = ComboBoxStyle.DropDownList;
                    cboEdge[i].Items.AddRange(edgeNames);
                    cboEdge[i].Location = new Point(x, y + 1);
                    cboEdge[i].Size = new Size(edgeWidth, 22);
                    cboEdge[i].Enabled = !IsOffline;
                    cboEdge[i].SelectedIndexChanged += new EventHandler(cboEdge_SelectedIndexChanged);
                    this.Controls.Add(cboEdge[i]);
                }
            }
            int y1 = y0 + Math.Max(1, (diCh + perRow - 1) / perRow) * rowHeight + 4;

            btnSetEdge = new Button();
            btnSetEdge.Name = "btnSetEdge";
            btnSetEdge.Text = "Set Counting Edge";
            btnSetEdge.Location = new Point(x0, y1);
            btnSetEdge.Size = new Size(160, 25);
            btnSetEdge.Visible = showEdge;
            btnSetEdge.Enabled = !IsOffline;
            btnSetEdge.Click += new EventHandler(btnSetEdge_Click);
            this.Controls.Add(btnSetEdge);
            if (showEdge)
                y1 += 30;
            if (few)
            {
                lbResult.Location = new Point(x0, y1);
                y1 += 22;
            }

            this.Size = new Size(x0 + perRow * cellWidth + 10, y1 + 4);
            this.ResumeLayout(false);
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads every input's count and shows it. Offline it sends
        /// nothing.
        /// </summary>
        public void UpdateCnt()
        {
            if (IsOffline)
            {
                ShowOffline();
                return;
            }
            for (int ch = 0; ch < diCh; ch++)
            {
                if (!ReadCount(ch))
                    return;
            }
            if (lbResult.Text.StartsWith("Read failed"))
                lbResult.Text = string.Empty;
        }

        /// <summary>
        /// Reads the counting edges (over Modbus) and shows them; over DCON and offline there is
        /// nothing to read.
        /// </summary>
        public void LoadCntEdgeUI()
        {
            if (!showEdge || IsOffline || diCh == 0)
                return;
            uint edge = 0;
            CmdDebug p = new CmdDebug("CNT_EDGE");
            short ret;
            try
            {
                ret = DIOProtocol.Get_DICnt_Edge(gIO, ref p, ref edge);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Edge read failed: " + ex.Message;
                return;
            }
            if (ret != 0)
            {
                lbResult.Text = "Edge read failed: " + CtrlCall.Text(ret, IsOffline);
                return;
            }
            loading = true;
            try
            {
                for (int ch = 0; ch < diCh; ch++)
                    cboEdge[ch].SelectedIndex = (int)((edge >> ch) & 1);
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Reads counter chIndex once and shows, from the form of its count (ReadDICnt records it
        /// in the module's piPattern), whether the counters are 16 or 32 bit.
        /// </summary>
        public void CheckDICntBytes(int chIndex)
        {
            if (chIndex < 0 || chIndex >= diCh)
                return;
            if (IsOffline)
            {
                ShowOffline();
                return;
            }
            if (!ReadCount(chIndex))
                return;
            if (gIO.module.piPattern[chIndex].HexBytes >= 4)
                lbCntBytes.Text = "32-bit counters (0 to 4294967295)";
            else
                lbCntBytes.Text = "16-bit counters (0 to 65535)";
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private void ShowOffline()
        {
            DICtrl.SetText(lbCntBytes, "Offline: counts are read online.");
            for (int ch = 0; ch < diCh; ch++)
                DICtrl.SetText(txtCnt[ch], string.Empty);
        }

        private bool ReadCount(int ch)
        {
            uint count = 0;
            CmdDebug p = new CmdDebug("DI_COUNTER");
            short ret;
            try
            {
                ret = DIOProtocol.ReadDICnt(gIO, ref p, ch, ref count);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Read failed: " + ex.Message;
                return false;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline) + " (CH:" + ch.ToString("D2") + ")";
                return false;
            }
            DICtrl.SetText(txtCnt[ch], count.ToString());
            return true;
        }

        /// <summary>
        /// Clears counter ch; false, with the reason shown, when the module refused.
        /// </summary>
        private bool ClearCount(int ch)
        {
            CmdDebug p = new CmdDebug("DI_COUNTER");
            short ret;
            try
            {
                ret = DIOProtocol.ClearDICnt(gIO, ref p, ch);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Clear failed: " + ex.Message;
                return false;
            }
            if (ret != 0)
            {
                lbResult.Text = "Clear failed: " + CtrlCall.Text(ret, IsOffline) + " (CH:" + ch.ToString("D2") + ")";
                EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Clear DI counter failed");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears one counter and reads it back. As the windows' own setting buttons do,
        /// Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady() && ClearCount(ch) && ReadCount(ch))
                    lbResult.Text = "CH:" + ch.ToString("D2") + " cleared.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    for (int ch = 0; ch < diCh; ch++)
                    {
                        if (!ClearCount(ch))
                            return;
                    }
                    lbResult.Text = "All counters cleared.";
                    UpdateCnt();
                }
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private void cboEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press Set Counting Edge to write it to the module.";
        }

        /// <summary>
        /// Writes the edges shown with Set_DICnt_Edge and reads them back.
        /// </summary>
        private void btnSetEdge_Click(object sender, EventArgs e)
        {
            uint edge = 0;
            for (int ch = 0; ch < diCh; ch++)
            {
                if (cboEdge[ch].SelectedIndex == 1)
                    edge |= 1u << ch;
            }
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    CmdDebug p = new CmdDebug("CNT_EDGE");
                    short ret;
                    try
                    {
                        ret = DIOProtocol.Set_DICnt_Edge(gIO, ref p, edge);
                    }
                    catch (Exception ex)
                    {
                        lbResult.Text = "Write failed: " + ex.Message;
                        return;
                    }
                    if (ret != 0)
                    {
                        lbResult.Text = "Write failed: " + CtrlCall.Text(ret, IsOffline);
                        EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set counting edge failed");
                        return;
                    }
                    lbResult.Text = "Counting edge written to the module.";
                    LoadCntEdgeUI();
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
