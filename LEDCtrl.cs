using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The LED display of an analog input module with one (the "D" models), placed by the AI
    /// window: the display mode, read with AIProtocol.GetLEDMode ($AA8, reply !AAV) and written
    /// with SetLEDMode ($AA8V), and a value the host shows on the display, written with
    /// SetLEDData ($AA9(data)). The command lists name modes 1 (their default) and 2; mode 2 is
    /// the one in which the display shows what the host writes. Offline the mode is read from and
    /// written to the offline command list (SET_LED_MODE); display data only goes to a module.
    /// The window calls nothing on the control, so it reads the mode when it is first shown.
    /// </summary>
    public class LEDCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// The display mode in which the host's data is shown.
        /// </summary>
        private const short hostMode = 2;

        private static readonly short[] modes = { 1, 2 };
        private static readonly string[] modeText = { "[1] Module", "[2] Host" };

        private const int rowHeight = 30, labelWidth = 90, boxWidth = 130;

        private CIO gIO;
        private bool offlineFlag = false;

        private Label lbMode, lbData, lbResult;
        private ComboBox cboMode;
        private TextBox txtData;
        private Button btnSetMode, btnSetData;

        /// <summary>
        /// Builds the boxes only; the mode is read when the control is first shown.
        /// </summary>
        public LEDCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "LEDCtrl";

            int row = 0;
            lbMode = AddLabel("lbLEDMode", "LED Mode", row);
            cboMode = new ComboBox();
            cboMode.Name = "cboLEDMode";
            cboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (string s in modeText)
                cboMode.Items.Add(s);
            cboMode.Location = new Point(labelWidth + 5, row * rowHeight);
            cboMode.Size = new Size(boxWidth, 24);
            this.Controls.Add(cboMode);
            btnSetMode = AddButton("btnSetLEDMode", row, new EventHandler(btnSetMode_Click));
            row++;

            lbData = AddLabel("lbLEDData", "LED Data", row);
            txtData = new TextBox();
            txtData.Name = "txtLEDData";
            txtData.Location = new Point(labelWidth + 5, row * rowHeight);
            txtData.Size = new Size(boxWidth, 24);
            this.Controls.Add(txtData);
            btnSetData = AddButton("btnSetLEDData", row, new EventHandler(btnSetData_Click));
            btnSetData.Enabled = !IsOffline;
            row++;

            lbResult = new Label();
            lbResult.Name = "lbLEDResult";
            lbResult.Location = new Point(0, row * rowHeight + 4);
            lbResult.Size = new Size(labelWidth + boxWidth + 90, 20);
            this.Controls.Add(lbResult);
            row++;

            this.Size = new Size(labelWidth + boxWidth + 95, row * rowHeight + 4);
            this.Load += new EventHandler(LEDCtrl_Load);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int row)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(0, row * rowHeight + 3);
            lb.Size = new Size(labelWidth, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private Button AddButton(string name, int row, EventHandler click)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Text = "Set";
            btn.Location = new Point(labelWidth + boxWidth + 10, row * rowHeight);
            btn.Size = new Size(80, 26);
            btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }
        #endregion

        #region module
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private void LEDCtrl_Load(object sender, EventArgs e)
        {
            ReadMode();
        }

        /// <summary>
        /// Reads the display mode and selects it; a mode not listed is added to the list.
        /// </summary>
        private void ReadMode()
        {
            short mode = 0, format = 0;
            CmdDebug p = new CmdDebug("LED_MODE");
            short ret;
            try
            {
                ret = AIProtocol.GetLEDMode(gIO, ref p, ref mode, ref format);
            }
            catch (Exception)
            {
                ret = CtrlCall.OtherError;
            }
            if (ret != 0)
            {
                lbResult.Text = "Read failed: " + CtrlCall.Text(ret, false);
                return;
            }
            int index = Array.IndexOf(modes, mode);
            if (index < 0)
            {
                string text = "[" + mode + "]";
                index = cboMode.Items.IndexOf(text);
                if (index < 0)
                    index = cboMode.Items.Add(text);
            }
            cboMode.SelectedIndex = index;
            txtData.Enabled = (mode == hostMode);
            btnSetData.Enabled = (mode == hostMode) && !IsOffline;
            lbResult.Text = string.Empty;
        }

        private void btnSetMode_Click(object sender, EventArgs e)
        {
            int index = cboMode.SelectedIndex;
            if (index < 0 || index >= modes.Length)
                return;
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                CmdDebug p = new CmdDebug("LED_MODE");
                short ret;
                try
                {
                    ret = AIProtocol.SetLEDMode(gIO, ref p, modes[index], 0);
                }
                catch (Exception)
                {
                    ret = CtrlCall.OtherError;
                }
                if (ret != 0)
                {
                    lbResult.Text = "Write failed: " + CtrlCall.Text(ret, false);
                    EventCenter.Raise(CtrlCall.Text(ret, false) + " for command " + p.cmd, "Set LED mode failed");
                    return;
                }
                ReadMode();
                lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        /// <summary>
        /// Sends the text as the display data, as typed (e.g. "+12.34").
        /// </summary>
        private void btnSetData_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                CmdDebug p = new CmdDebug("LED_DATA");
                short ret;
                try
                {
                    ret = AIProtocol.SetLEDData(gIO, ref p, txtData.Text.Trim());
                }
                catch (Exception)
                {
                    ret = CtrlCall.OtherError;
                }
                lbResult.Text = (ret == 0) ? "Shown on the display." : "Write failed: " + CtrlCall.Text(ret, false);
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        #endregion
    }
}
