using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The motion sensor of the PIR130, PIR230 and PIR231 (frm_LC's I/O Status page): what the
    /// sensor sees and its detection settings.
    /// UpdateIOStatus, the window's polling pass, reads the alarm mode with the relay output and
    /// the inputs (AIProtocol.GetSimpleAI_AlarmStatus_DIO, @AADI), whether the alarm is on
    /// (GetPIR_High_AlarmON, @AARAO) and the light level (ReadAmbientLight on channel 0, #AA0).
    /// The settings are read when the control is made and after each write, with DIOProtocol's
    /// Get/Set pairs: the ON delay time (GetPIR_ONDelayTime $AALC8C0, SetPIR_ONDelayTime
    /// $AALC7C0hh), the sensitivity (Get_/Set_PIR_Sensitivity $AALCCC0, $AALCBC0hh), the light
    /// level threshold (GetPIR_Luminance $AALC6C0, SetPIR_Luminance $AALC5C0hh)
    /// and the buzzer (GetPIR_BuzzerMode $AALCAC0, SetPIR_BuzzerMode $AALC9C0hh); offline those
    /// functions answer from and write to the offline command list. The PIR231 has no
    /// sensitivity or light level (its offline command list has neither), so those boxes are
    /// left out for it.
    /// Each setting is an index, as the window's own tables (frm_LC's pirONDelayT and
    /// pirLuminance, and its DIP switch texts for the sensitivity) read them: the ON delay time
    /// picks one of 16 times in seconds, the light level one of 5 lux values and the sensitivity
    /// one of 4 steps. The buzzer mode is on/off on the PIR130; on the others its two bits are
    /// the buzzer and the sensor output, bit 0 the buzzer over DCON and the sensor output over
    /// Modbus, as GetPIR_BuzzerMode words them.
    /// </summary>
    public class pirCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 30, labelWidth = 150, boxWidth = 140;

        /// <summary>
        /// ON delay times in seconds, by the index the module holds (frm_LC's pirONDelayT).
        /// </summary>
        private static readonly short[] onDelaySeconds = { 2, 4, 6, 8, 16, 33, 49, 66, 131, 262, 393, 524, 1049, 2097, 3146, 4194 };

        /// <summary>
        /// Light levels in lux, by the index the module holds (frm_LC's pirLuminance).
        /// </summary>
        private static readonly short[] luminanceLux = { 0, 100, 200, 500, 1000 };

        /// <summary>
        /// Sensitivity steps by the index the module holds (frm_LC's DIP switch texts).
        /// </summary>
        private static readonly string[] sensitivityNames = { "Maximum", "High", "Low", "Minimum" };

        /// <summary>
        /// Alarm modes as GetSimpleAI_AlarmStatus_DIO reports them, by index.
        /// </summary>
        private static readonly string[] alarmModeNames = { "Disable", "Momentary", "Latch" };

        private CIO gIO;
        private bool offlineFlag = false;

        /// <summary>
        /// Set while the control fills the boxes itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        private Label lbAlarmMode, lbAlarm, lbLux, lbResult;
        private Label[] lbDI, lbDO;
        private ComboBox cboONDelay, cboSensitivity, cboLuminance;
        private CheckBox ckBuzzer, ckSensorOutput;
        private Button btnSet;

        /// <summary>
        /// Builds the status lamps and the setting boxes and reads the settings.
        /// </summary>
        public pirCtrl(CIO io, bool offline)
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
            this.Name = "pirCtrl";

            int y = 0;
            AddLabel("lbStatus", "Sensor Status", 0, y, labelWidth);
            y += rowHeight;
            AddLabel("lbAlarmModeName", "Alarm Mode", 0, y, labelWidth);
            lbAlarmMode = AddLabel("lbAlarmMode", string.Empty, labelWidth + 5, y, boxWidth);
            lbAlarmMode.BorderStyle = BorderStyle.Fixed3D;
            y += rowHeight;
            AddLabel("lbAlarmName", "Alarm", 0, y, labelWidth);
            lbAlarm = AddLamp("lbAlarm", labelWidth + 5, y);
            y += rowHeight;
            AddLabel("lbLuxName", "Light Level (lux)", 0, y, labelWidth);
            lbLux = AddLabel("lbLux", "0", labelWidth + 5, y, boxWidth);
            lbLux.BorderStyle = BorderStyle.Fixed3D;
            lbLux.TextAlign = ContentAlignment.MiddleRight;
            y += rowHeight;
            lbDI = new Label[Math.Max(0, (int)gIO.module.diCh)];
            for (int ch = 0; ch < lbDI.Length; ch++)
            {
                AddLabel("lbDIName" + ch, "DI" + ch, 0, y, labelWidth);
                lbDI[ch] = AddLamp("lbDI" + ch, labelWidth + 5, y);
                y += rowHeight;
            }
            lbDO = new Label[Math.Max(0, (int)gIO.module.doCh)];
            for (int ch = 0; ch < lbDO.Length; ch++)
            {
                AddLabel("lbDOName" + ch, "Relay DO" + ch, 0, y, labelWidth);
                lbDO[ch] = AddLamp("lbDO" + ch, labelWidth + 5, y);
                y += rowHeight;
            }

            int x = labelWidth + boxWidth + 40;
            y = 0;
            AddLabel("lbSettings", "Detection Settings", x, y, labelWidth);
            y += rowHeight;
            string[] delays = new string[onDelaySeconds.Length];
            for (int i = 0; i < delays.Length; i++)
                delays[i] = onDelaySeconds[i] + " sec";
            cboONDelay = AddCombo("cboONDelay", "ON Delay Time", delays, x, y);
            y += rowHeight;
            if (HasDetectionLevels)
            {
                cboSensitivity = AddCombo("cboSensitivity", "Sensitivity", sensitivityNames, x, y);
                y += rowHeight;
                string[] levels = new string[luminanceLux.Length];
                for (int i = 0; i < levels.Length; i++)
                    levels[i] = luminanceLux[i] + " lux";
                cboLuminance = AddCombo("cboLuminance", "Light Level", levels, x, y);
                y += rowHeight;
            }
            ckBuzzer = AddCheck("ckBuzzer", "Buzzer", x + labelWidth + 5, y);
            y += rowHeight;
            if (!IsPIR130)
            {
                ckSensorOutput = AddCheck("ckSensorOutput", "Sensor Output", x + labelWidth + 5, y);
                y += rowHeight;
            }

            btnSet = new Button();
            btnSet.Name = "btnSetPIR";
            btnSet.Text = "Set";
            btnSet.Location = new Point(x + labelWidth + 5, y + 2);
            btnSet.Size = new Size(boxWidth, 28);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);
            y += rowHeight + 4;

            lbResult = AddLabel("lbResult", string.Empty, x, y + 4, labelWidth + boxWidth + 100);
            y += rowHeight;

            int height = Math.Max(y, (3 + lbDI.Length + lbDO.Length) * rowHeight + rowHeight);
            this.Size = new Size(x + labelWidth + boxWidth + 110, height + 10);
            this.ResumeLayout(false);
        }

        private Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label lb = new Label();
            lb.Name = name;
            lb.Text = text;
            lb.Location = new Point(x, y + 3);
            lb.Size = new Size(width, 20);
            this.Controls.Add(lb);
            return lb;
        }

        private Label AddLamp(string name, int x, int y)
        {
            Label lb = AddLabel(name, "OFF", x, y, 70);
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.ForeColor = Color.White;
            CtrlCall.Lamp(lb, false);
            return lb;
        }

        private ComboBox AddCombo(string name, string text, string[] items, int x, int y)
        {
            AddLabel("lb" + name.Substring(3), text, x, y, labelWidth);
            ComboBox cbo = new ComboBox();
            cbo.Name = name;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Items.AddRange(items);
            cbo.Location = new Point(x + labelWidth + 5, y);
            cbo.Size = new Size(boxWidth, 24);
            cbo.SelectedIndexChanged += new EventHandler(box_Changed);
            this.Controls.Add(cbo);
            return cbo;
        }

        private CheckBox AddCheck(string name, string text, int x, int y)
        {
            CheckBox ck = new CheckBox();
            ck.Name = name;
            ck.Text = text;
            ck.Location = new Point(x, y);
            ck.Size = new Size(boxWidth, 24);
            ck.CheckedChanged += new EventHandler(box_Changed);
            this.Controls.Add(ck);
            return ck;
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the alarm mode, relay output and inputs, whether the
        /// alarm is on, and the light level, and shows them. A failure is shown in the status
        /// line until the call succeeds again.
        /// </summary>
        public void UpdateIOStatus(CIO io)
        {
            short mode = 0, doVal = 0, diVal = 0;
            CmdDebug p = new CmdDebug("GetSimpleAI_AlarmStatus_DIO");
            if (CtrlCall.Run(gIO, lbResult, "Status read", () => AIProtocol.GetSimpleAI_AlarmStatus_DIO(io, ref p, ref mode, ref doVal, ref diVal)) == 0)
            {
                lbAlarmMode.Text = (mode >= 0 && mode < alarmModeNames.Length) ? alarmModeNames[mode] : mode.ToString();
                for (int ch = 0; ch < lbDI.Length; ch++)
                    CtrlCall.Lamp(lbDI[ch], ((diVal >> ch) & 1) == 1);
                for (int ch = 0; ch < lbDO.Length; ch++)
                    CtrlCall.Lamp(lbDO[ch], ((doVal >> ch) & 1) == 1);
            }

            short alarmOn = 0;
            p = new CmdDebug("GetPIR_High_AlarmON");
            if (CtrlCall.Run(gIO, lbResult, "Alarm read", () => AIProtocol.GetPIR_High_AlarmON(io, ref p, ref alarmOn)) == 0)
                CtrlCall.Lamp(lbAlarm, alarmOn != 0);

            int lux = 0;
            p = new CmdDebug("ReadAmbientLight");
            if (CtrlCall.Run(gIO, lbResult, "Light level read", () => AIProtocol.ReadAmbientLight(io, ref p, 0, ref lux)) == 0)
                lbLux.Text = lux.ToString();
        }
        #endregion

        #region helpers
        private bool IsPIR130
        {
            get { return gIO.module.ID.IndexOf("PIR130") >= 0; }
        }

        /// <summary>
        /// True for the models with a sensitivity and a light level: all but the PIR231.
        /// </summary>
        private bool HasDetectionLevels
        {
            get { return gIO.module.ID.IndexOf("PIR231") < 0; }
        }

        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// The buzzer-mode bits of the buzzer and of the sensor output (see the class summary).
        /// </summary>
        private int BuzzerBit
        {
            get { return (IsPIR130 || gIO.useProtocol < (short)ProtocolID.Modbus_RTU) ? 1 : 2; }
        }

        private int SensorOutputBit
        {
            get { return (BuzzerBit == 1) ? 2 : 1; }
        }

        /// <summary>
        /// Selects the item of an index the module holds; an index beyond the items is added as
        /// its number, so what the module holds is shown as it is.
        /// </summary>
        private static void Select(ComboBox cbo, short index)
        {
            while (index >= cbo.Items.Count)
                cbo.Items.Add(cbo.Items.Count.ToString());
            cbo.SelectedIndex = Math.Max((short)0, index);
        }

        /// <summary>
        /// Reads the settings into the boxes. Returns 0, or the first failure's code (a box
        /// whose read failed keeps what it showed).
        /// </summary>
        private short ReadSettings()
        {
            short first = 0, ret;
            loading = true;
            try
            {
                short delay = 0;
                CmdDebug p = new CmdDebug("GetPIR_ONDelayTime");
                ret = CtrlCall.Run(gIO, lbResult, "ON delay time read", () => DIOProtocol.GetPIR_ONDelayTime(gIO, ref p, ref delay));
                if (ret == 0) Select(cboONDelay, delay); else if (first == 0) first = ret;

                if (HasDetectionLevels)
                {
                    short sensitivity = 0;
                    p = new CmdDebug("Get_PIR_Sensitivity");
                    ret = CtrlCall.Run(gIO, lbResult, "Sensitivity read", () => DIOProtocol.Get_PIR_Sensitivity(gIO, ref p, ref sensitivity));
                    if (ret == 0) Select(cboSensitivity, sensitivity); else if (first == 0) first = ret;

                    short luminance = 0;
                    p = new CmdDebug("GetPIR_Luminance");
                    ret = CtrlCall.Run(gIO, lbResult, "Light level read", () => DIOProtocol.GetPIR_Luminance(gIO, ref p, ref luminance));
                    if (ret == 0) Select(cboLuminance, luminance); else if (first == 0) first = ret;
                }

                short mode = 0;
                p = new CmdDebug("GetPIR_BuzzerMode");
                ret = CtrlCall.Run(gIO, lbResult, "Buzzer read", () => DIOProtocol.GetPIR_BuzzerMode(gIO, ref p, ref mode));
                if (ret == 0)
                {
                    ckBuzzer.Checked = IsPIR130 ? (mode != 0) : ((mode & BuzzerBit) != 0);
                    if (ckSensorOutput != null)
                        ckSensorOutput.Checked = (mode & SensorOutputBit) != 0;
                }
                else if (first == 0) first = ret;
            }
            finally
            {
                loading = false;
            }
            return first;
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press Set to write it to the module.";
        }

        /// <summary>
        /// Writes the settings, then reads them back. As the windows' own setting buttons do,
        /// Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                short delay = (short)Math.Max(0, cboONDelay.SelectedIndex);
                CmdDebug p = new CmdDebug("SetPIR_ONDelayTime");
                if (CtrlCall.Run(gIO, lbResult, "ON delay time write", () => DIOProtocol.SetPIR_ONDelayTime(gIO, ref p, delay)) != 0)
                    return;
                if (HasDetectionLevels)
                {
                    short sensitivity = (short)Math.Max(0, cboSensitivity.SelectedIndex);
                    p = new CmdDebug("Set_PIR_Sensitivity");
                    if (CtrlCall.Run(gIO, lbResult, "Sensitivity write", () => DIOProtocol.Set_PIR_Sensitivity(gIO, ref p, sensitivity)) != 0)
                        return;
                    short luminance = (short)Math.Max(0, cboLuminance.SelectedIndex);
                    p = new CmdDebug("SetPIR_Luminance");
                    if (CtrlCall.Run(gIO, lbResult, "Light level write", () => DIOProtocol.SetPIR_Luminance(gIO, ref p, luminance)) != 0)
                        return;
                }
                int mode = 0;
                if (ckBuzzer.Checked) mode |= IsPIR130 ? 1 : BuzzerBit;
                if (ckSensorOutput != null && ckSensorOutput.Checked) mode |= SensorOutputBit;
                short buzzer = (short)mode;
                p = new CmdDebug("SetPIR_BuzzerMode");
                if (CtrlCall.Run(gIO, lbResult, "Buzzer write", () => DIOProtocol.SetPIR_BuzzerMode(gIO, ref p, buzzer)) != 0)
                    return;
                if (ReadSettings() == 0)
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
