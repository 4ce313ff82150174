using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The temperature alarm of the LC104, SC4104 and SC6104 (frm_LC places it under the AI
    /// readings from firmware 0100 on): the high alarm limit, the alarm range (the temperature
    /// band below the limit in which a raised alarm stays on) and the relay protect time. They
    /// are read and written with AIProtocol's Get_/Set_SC_TemperatureAlarmLimit (@AARH,
    /// @AAHI+nnn.nn), Get_/Set_SC_TemperatureAlarmRange (@AADT, @AADT+nnn.nn) and
    /// Get_/Set_SC_Relay_DelayProtect (@AAPT, @AAPThh); offline those functions answer from and
    /// write to the offline command list, whose entries for these models
    /// (SC_TEMPERATURE_HIGH_ALARM_LIMIT, SC_TEMPERATURE_ALARM_RANGE, SC_RELAY_PROTECT_TIME) name
    /// the three values shown here; there is no low limit among them. The window never asks the
    /// control to read again, so it reads when it is made.
    /// </summary>
    public class SC_TempAlarmCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 30, labelWidth = 170, boxWidth = 90;

        /// <summary>
        /// The widths the commands carry: a limit and a range are sent as a sign and 3.2 digits,
        /// the protect time as two hex digits (Set_SC_Relay_DelayProtect writes time as X2).
        /// </summary>
        private const decimal maxLimit = 999.99m, maxProtect = 255m;

        private CIO gIO;
        private bool offlineFlag = false;

        private Label lbTitle, lbResult;
        private NumericUpDown numHighLimit, numRange, numProtect;
        private Button btnSet;

        /// <summary>
        /// Builds the boxes and reads the three values.
        /// </summary>
        public SC_TempAlarmCtrl(CIO io, bool offline)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
            ReadAlarm();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SC_TempAlarmCtrl";

            int row = 0;
            lbTitle = new Label();
            lbTitle.Name = "lbTitle";
            lbTitle.Text = "Temperature Alarm";
            lbTitle.Location = new Point(0, 3);
            lbTitle.Size = new Size(300, 20);
            this.Controls.Add(lbTitle);
            row++;

            numHighLimit = AddRow("High Alarm Limit", "numHighLimit", row++, -maxLimit, maxLimit, 2);
            numRange = AddRow("Alarm Range", "numRange", row++, 0m, maxLimit, 2);
            numProtect = AddRow("Relay Protect Time (ms)", "numProtect", row++, 0m, maxProtect, 0);

            btnSet = new Button();
            btnSet.Name = "btnSetTempAlarm";
            btnSet.Text = "Set";
            btnSet.Location = new Point(labelWidth + 5, row * rowHeight + 2);
            btnSet.Size = new Size(boxWidth, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(labelWidth + boxWidth + 15, row * rowHeight + 6);
            lbResult.Size = new Size(300, 20);
            this.Controls.Add(lbResult);
            row++;

            this.Size = new Size(labelWidth + boxWidth + 320, row * rowHeight + 6);
            this.ResumeLayout(false);
        }

        private NumericUpDown AddRow(string text, string name, int row, decimal min, decimal max, int decimals)
        {
            Label lb = new Label();
            lb.Name = "lb" + name.Substring(3);
            lb.Text = text;
            lb.Location = new Point(0, row * rowHeight + 3);
            lb.Size = new Size(labelWidth, 20);
            this.Controls.Add(lb);

            NumericUpDown num = new NumericUpDown();
            num.Name = name;
            num.DecimalPlaces = decimals;
            num.Increment = (decimals > 0) ? 0.1m : 1m;
            num.Minimum = min;
            num.Maximum = max;
            num.Location = new Point(labelWidth + 5, row * rowHeight);
            num.Size = new Size(boxWidth, 24);
            this.Controls.Add(num);
            return num;
        }
        #endregion

        #region helpers
        private static void Show(NumericUpDown num, decimal value)
        {
            // A value the module holds is shown as it is, even beyond what is offered.
            if (value < num.Minimum) num.Minimum = value;
            if (value > num.Maximum) num.Maximum = value;
            num.Value = value;
        }

        /// <summary>
        /// Reads the high limit, the range and the protect time into their boxes. Returns 0, or
        /// the first failure's code (a box whose read failed keeps what it showed).
        /// </summary>
        private short ReadAlarm()
        {
            string error, failed = string.Empty;
            short first = 0;

            float limit = 0f;
            CmdDebug p = new CmdDebug("Get_SC_TemperatureAlarmLimit");
            short ret = CtrlCall.Run(gIO, () => AIProtocol.Get_SC_TemperatureAlarmLimit(gIO, ref p, (short)Var.alarmHiLo.High, ref limit), out error);
            if (ret == 0) Show(numHighLimit, Math.Round((decimal)limit, 2));
            else { first = ret; failed = "high limit: " + error; }

            float range = 0f;
            p = new CmdDebug("Get_SC_TemperatureAlarmRange");
            ret = CtrlCall.Run(gIO, () => AIProtocol.Get_SC_TemperatureAlarmRange(gIO, ref p, ref range), out error);
            if (ret == 0) Show(numRange, Math.Round((decimal)range, 2));
            else if (first == 0) { first = ret; failed = "alarm range: " + error; }

            short time = 0;
            p = new CmdDebug("Get_SC_Relay_DelayProtect");
            ret = CtrlCall.Run(gIO, () => AIProtocol.Get_SC_Relay_DelayProtect(gIO, ref p, ref time), out error);
            if (ret == 0) Show(numProtect, time);
            else if (first == 0) { first = ret; failed = "protect time: " + error; }

            lbResult.Text = (first == 0) ? string.Empty : "Read failed, " + failed;
            return first;
        }

        /// <summary>
        /// Writes the three values, then reads them back. As the windows' own setting buttons do,
        /// Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                string error;
                float limit = (float)numHighLimit.Value;
                CmdDebug p = new CmdDebug("Set_SC_TemperatureAlarmLimit");
                short ret = CtrlCall.Run(gIO, () => AIProtocol.Set_SC_TemperatureAlarmLimit(gIO, ref p, (short)Var.alarmHiLo.High, limit), out error);
                if (ret == 0)
                {
                    float range = (float)numRange.Value;
                    p = new CmdDebug("Set_SC_TemperatureAlarmRange");
                    ret = CtrlCall.Run(gIO, () => AIProtocol.Set_SC_TemperatureAlarmRange(gIO, ref p, range), out error);
                }
                if (ret == 0)
                {
                    short time = (short)numProtect.Value;
                    p = new CmdDebug("Set_SC_Relay_DelayProtect");
                    ret = CtrlCall.Run(gIO, () => AIProtocol.Set_SC_Relay_DelayProtect(gIO, ref p, time), out error);
                }
                if (ret != 0)
                {
                    lbResult.Text = "Write failed: " + error;
                    EventCenter.Raise(error + " for command " + p.cmd + ", reply [" + p.rec + "]", "Set temperature alarm failed");
                    return;
                }
                if (ReadAlarm() == 0)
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
