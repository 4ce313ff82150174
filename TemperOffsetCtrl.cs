using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The temperature offset of the LC104, SC4104 and SC6104 (frm_LC places it beside the AI
    /// readings): a correction the module adds to each temperature input, in tenths of a degree
    /// from -12.8 to +12.7 (one signed byte). It is read with AIProtocol.GetTemperatureOffset
    /// (@AAA3Cn) and written with AIProtocol.SetTemperatureOffset (@AAA2CnThh); offline those
    /// functions answer from and write to the offline command list (CHn_TEMPERATURE_OFFSET).
    /// The window never asks the control to read again, so it reads when it is made.
    /// </summary>
    public class TemperOffsetCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 30, labelWidth = 60;

        /// <summary>
        /// The offset range in tenths of a degree: what one signed byte holds.
        /// </summary>
        private const int minTenths = sbyte.MinValue, maxTenths = sbyte.MaxValue;

        private CIO gIO;
        private bool offlineFlag = false;

        private Label lbTitle, lbResult;
        private NumericUpDown[] numOffset;
        private Button btnSet;

        /// <summary>
        /// Builds one box per temperature input (the module's AI channels, at least one) and
        /// reads the offsets.
        /// </summary>
        public TemperOffsetCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
            ReadOffsets();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TemperOffsetCtrl";

            int row = 0;
            lbTitle = new Label();
            lbTitle.Name = "lbTitle";
            lbTitle.Text = "Temperature Offset (-12.8 to +12.7)";
            lbTitle.Location = new Point(0, 3);
            lbTitle.Size = new Size(300, 20);
            this.Controls.Add(lbTitle);
            row++;

            numOffset = new NumericUpDown[Channels];
            for (int ch = 0; ch < Channels; ch++)
            {
                Label lb = new Label();
                lb.Name = "lbCH" + ch;
                lb.Text = "CH" + ch;
                lb.Location = new Point(0, row * rowHeight + 3);
                lb.Size = new Size(labelWidth, 20);
                this.Controls.Add(lb);

                NumericUpDown num = new NumericUpDown();
                num.Name = "numOffset" + ch;
                num.DecimalPlaces = 1;
                num.Increment = 0.1m;
                num.Minimum = minTenths / 10m;
                num.Maximum = maxTenths / 10m;
                num.Location = new Point(labelWidth + 5, row * rowHeight);
                num.Size = new Size(80, 24);
                this.Controls.Add(num);
                numOffset[ch] = num;
                row++;
            }

            btnSet = new Button();
            btnSet.Name = "btnSetOffset";
            btnSet.Text = "Set";
            btnSet.Location = new Point(labelWidth + 5, row * rowHeight + 2);
            btnSet.Size = new Size(80, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);
            row++;

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(0, row * rowHeight + 6);
            lbResult.Size = new Size(300, 20);
            this.Controls.Add(lbResult);
            row++;

            this.Size = new Size(310, row * rowHeight + 6);
            this.ResumeLayout(false);
        }
        #endregion

        #region helpers
        private int Channels
        {
            get { return Math.Max(1, (int)gIO.module.aiCh); }
        }

        /// <summary>
        /// Reads every channel's offset into its box. Returns 0, or the first failure's code
        /// (the boxes of the failed channels keep what they showed).
        /// </summary>
        private short ReadOffsets()
        {
            short first = 0;
            string error = string.Empty;
            for (short ch = 0; ch < Channels; ch++)
            {
                float offset = 0f;
                CmdDebug p = new CmdDebug("GetTemperatureOffset");
                short chIndex = ch;
                short ret = CtrlCall.Run(gIO, () => AIProtocol.GetTemperatureOffset(gIO, ref p, chIndex, ref offset), out error);
                if (ret != 0)
                {
                    if (first == 0)
                    {
                        first = ret;
                        lbResult.Text = "CH" + ch + " read failed: " + error;
                    }
                    continue;
                }
                decimal value = (decimal)Math.Round(offset, 1);
                numOffset[ch].Value = Math.Max(numOffset[ch].Minimum, Math.Min(numOffset[ch].Maximum, value));
            }
            if (first == 0)
                lbResult.Text = string.Empty;
            return first;
        }

        /// <summary>
        /// Writes every box's offset with SetTemperatureOffset, then reads them back. As the
        /// windows' own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                for (short ch = 0; ch < Channels; ch++)
                {
                    short tenths = (short)Math.Round(numOffset[ch].Value * 10m);
                    CmdDebug p = new CmdDebug("SetTemperatureOffset");
                    short chIndex = ch;
                    string error;
                    short ret = CtrlCall.Run(gIO, () => AIProtocol.SetTemperatureOffset(gIO, ref p, chIndex, tenths), out error);
                    if (ret != 0)
                    {
                        lbResult.Text = "CH" + ch + " write failed: " + error;
                        EventCenter.Raise(error + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set temperature offset failed");
                        return;
                    }
                }
                if (ReadOffsets() == 0)
                    lbResult.Text = (offlineFlag || gIO.isOffline) ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion
    }
}
