/*
 * Shows which inputs of a module went high or low since its latches were last cleared, as two rows
 * of lamps built with DICtrl's shared layout and lamp helpers. UpdateDILatch is the polling pass:
 * it reads the high latch, then the low latch, through ReadLatch, and lights the lamps only when
 * both reads succeed. The clear button raises Var.waitFlag, clears the latches and reads them back
 * through the same pass. Offline nothing is sent, and the button starts disabled.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The latched digital inputs of a module, shared by the module windows: one lamp per input
    /// for the high latch (the input went high since the latches were cleared) and one for the
    /// low latch (it went low), read with DIOProtocol.ReadDILatch (HiLo 1 and 0), and a button that clears
    /// the latches with DIOProtocol.ClearDILatch. Offline the latches are not known: nothing is
    /// read and clearing is not offered.
    /// </summary>
    public class DILatchCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Width of the row labels; the lamps start this far to the right of the left margin.
        /// </summary>
        private const int labelWidth = 100;

        private CIO gIO;
        private bool offlineFlag = false;
        private int diCh;

        private Label lbTitle, lbHigh, lbLow, lbResult;
        private Label[] highLamps, lowLamps;
        private Button btnClearLatch;

        /// <summary>
        /// Builds the lamps only; UpdateDILatch reads the module.
        /// </summary>
        public DILatchCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            // A negative input count from the module counts as none, so no lamps are built.
            diCh = Math.Max((short)0, io.module.diCh);
            InitializeComponent();
        }

        #region layout
        /// <summary>
        /// Example sizes: with 2 inputs the control is laid out 3 lamps wide, 120 + 3 * 80 + 10 =
        /// 370 pixels; with 16 inputs each lamp block takes RowsOf(16) = 2 rows of 26 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "DILatchCtrl";
            int x = DICtrl.lampMargin + labelWidth;

            lbTitle = new Label();
            lbTitle.Name = "lbLatchTitle";
            lbTitle.Text = "DI Latch";
            lbTitle.Location = new Point(DICtrl.lampMargin, 4);
            lbTitle.Size = new Size(labelWidth, 20);
            this.Controls.Add(lbTitle);

            btnClearLatch = new Button();
            btnClearLatch.Name = "btnClearLatch";
            btnClearLatch.Text = "Clear Latch";
            btnClearLatch.Location = new Point(x, 0);
            btnClearLatch.Size = new Size(120, 25);
            btnClearLatch.Enabled = !IsOffline;
            btnClearLatch.Click += new EventHandler(btnClearLatch_Click);
            this.Controls.Add(btnClearLatch);

            lbResult = new Label();
            lbResult.Name = "lbLatchResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(x + 130, 4);
            lbResult.Size = new Size(400, 20);
            this.Controls.Add(lbResult);

            int y = 30;
            lbHigh = new Label();
            lbHigh.Name = "lbLatchHigh";
            lbHigh.Text = "Latched High";
            lbHigh.Location = new Point(DICtrl.lampMargin, y + 3);
            lbHigh.Size = new Size(labelWidth, 20);
            this.Controls.Add(lbHigh);
            highLamps = DICtrl.NewLamps(this, "DIHighLatch", diCh, x, y);
            y += DICtrl.RowsOf(diCh) * (DICtrl.lampHeight + 4) + 4;

            lbLow = new Label();
            lbLow.Name = "lbLatchLow";
            lbLow.Text = "Latched Low";
            lbLow.Location = new Point(DICtrl.lampMargin, y + 3);
            lbLow.Size = new Size(labelWidth, 20);
            this.Controls.Add(lbLow);
            lowLamps = DICtrl.NewLamps(this, "DILowLatch", diCh, x, y);
            y += DICtrl.RowsOf(diCh) * (DICtrl.lampHeight + 4) + 4;

            int lampsInRow = diCh <= DICtrl.fewInputs ? DICtrl.fewInputs : DICtrl.lampsPerRow;
            this.Size = new Size(x + lampsInRow * (DICtrl.lampWidth + DICtrl.lampSpace) + 10, y + 4);
            this.ResumeLayout(false);
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the high and the low latch and shows them. Offline it
        /// sends nothing.
        /// </summary>
        public void UpdateDILatch()
        {
            if (IsOffline)
            {
                DICtrl.SetText(lbResult, "Offline: the latches are read from the module online.");
                return;
            }
            // The buffers have at least one byte, so a module without inputs still hands the
            // protocol a non-empty array.
            byte[] high = new byte[Math.Max(1, diCh)], low = new byte[Math.Max(1, diCh)];
            // The && skips the low read after a failed high read, so both rows keep their last
            // state instead of showing half a reading.
            if (ReadLatch(1, high) && ReadLatch(0, low))
            {
                DICtrl.ShowLamps(highLamps, high);
                DICtrl.ShowLamps(lowLamps, low);
                // Only a read error is cleared, so the "Latches cleared." message from the clear
                // handler survives its read-back.
                if (lbResult.Text.StartsWith("Read failed"))
                    lbResult.Text = string.Empty;
            }
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Returns true only when the read neither throws nor returns nonzero; hiLo 1 reads the
        /// high latch and 0 the low one, and any failure reason goes to lbResult.
        /// </summary>
        private bool ReadLatch(int hiLo, byte[] bits)
        {
            uint value = 0;
            CmdDebug p = new CmdDebug("DI_LATCH");
            short ret;
            try
            {
                ret = DIOProtocol.ReadDILatch(gIO, ref p, hiLo, ref value, bits);
            }
            catch (Exception ex)
            {
                lbResult.Text = "Read failed: " + ex.Message;
                return false;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, IsOffline);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the latches and reads them back. As the windows' own setting buttons do,
        /// Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnClearLatch_Click(object sender, EventArgs e)
        {
            // The flag is set before waiting and dropped in finally, so every return, failures
            // included, lets the polling resume.
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                {
                    CmdDebug p = new CmdDebug("DI_LATCH");
                    short ret;
                    try
                    {
                        ret = DIOProtocol.ClearDILatch(gIO, ref p);
                    }
                    catch (Exception ex)
                    {
                        lbResult.Text = "Clear failed: " + ex.Message;
                        return;
                    }
                    if (ret != 0)
                    {
                        lbResult.Text = "Clear failed: " + CtrlCall.Text(ret, IsOffline);
                        // A failed clear is also raised as an event that carries the command sent
                        // and the reply received.
                        EventCenter.Raise(CtrlCall.Text(ret, IsOffline) + " for command " + p.cmd + ", reply [" + p.rec + "]", "Clear DI latch failed");
                        return;
                    }
                    lbResult.Text = "Latches cleared.";
                    // Reading back shows the cleared state at once rather than at the next poll.
                    UpdateDILatch();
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
