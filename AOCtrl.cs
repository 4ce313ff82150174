using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The analog output channels of a module, shared by the module windows: for each channel its
    /// type code (output range) and slew rate, the output value, the value read back, and the
    /// power-on and safe values. Everything goes through AOProtocol:
    /// output Write_AO (#AAN(data)), last output Read_LastAO ($AA6N), read back Read_AO ($AA8N),
    /// power-on value SetPowerOn_AO ($AA4N) / GetPowerOn_AO ($AA7N), safe value SetSafeValue_AO
    /// (~AA5N) / GetSafeValue_AO (~AA4N), and, for a module with a type code per channel
    /// (multiTypeCode), type and slew SetAOTypeSlew ($AA9NTS) / GetAOTypeSlew ($AA9N). A module
    /// with one type code shows the module's TT, which the window's configuration sets (with its
    /// slew rate, in FF).
    /// The module takes its present output as the power-on or safe value, so setting one first
    /// outputs the value. Offline nothing is output or read back; the power-on and safe values
    /// are read from and written to the offline command list by AOProtocol, and the output box
    /// shows the power-on value. Values are in the module's data format (FF bits 1-0).
    /// </summary>
    public class AOCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int rowHeight = 28;
        private const int chWidth = 50, slewWidth = 110, valueWidth = 72, buttonWidth = 60;

        /// <summary>
        /// Narrower where the slew column follows, so that a row fits the window's tab.
        /// </summary>
        private int typeWidth
        {
            get { return multiTypeCode ? 140 : 170; }
        }

        private CIO gIO;
        private bool offlineFlag = false;
        private bool multiTypeCode = false;
        private byte[] supportTypeCode;

        /// <summary>
        /// Type code and slew rate of each channel as read; the type codes are returned by
        /// UpdateAO.
        /// </summary>
        private byte[] useTypeCode;
        private byte[] useSlew;

        /// <summary>
        /// False until the types and values have been read, which the first UpdateAO does;
        /// updateRefresh and a DIP switch change clear it.
        /// </summary>
        private bool configRead = false;
        private bool hardwareConfig = false;
        private bool loading = false;

        private int channels = 0;
        private Label[] lbCh;
        private ComboBox[] cboType, cboSlew;
        private TextBox[] txtOutput, txtReadBack, txtPowerOn, txtSafe;
        private Button[] btnOutput, btnPowerOn, btnSafe;
        private Button btnSetType;
        private Label lbResult;

        /// <summary>
        /// multiTypeCode: the module has a type code (and slew rate) per channel.
        /// supportAoChannelTypeCode: the codes offered for a channel. Builds the rows only; the
        /// first UpdateAO reads the module.
        /// </summary>
        public AOCtrl(CIO io, bool offline, bool multiTypeCode, byte[] supportAoChannelTypeCode)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.multiTypeCode = multiTypeCode;
            supportTypeCode = (supportAoChannelTypeCode != null) ? supportAoChannelTypeCode : new byte[0];
            channels = Math.Max((int)gIO.module.aoCh, 0);
            useTypeCode = new byte[channels];
            useSlew = new byte[channels];
            for (int i = 0; i < channels; i++)
                useTypeCode[i] = (byte)(gIO.TT & 0xFF);
            // The AO functions record each channel's settings in io.module.aoPattern.
            if (gIO.module.aoPattern == null || gIO.module.aoPattern.Length < channels)
                gIO.module.aoPattern = new AOChPattern[channels];
            InitializeComponent();
        }

        #region layout
        private int X(int column)
        {
            int[] widths = { chWidth, typeWidth, multiTypeCode ? slewWidth : 0, valueWidth, buttonWidth, valueWidth, valueWidth, buttonWidth, valueWidth, buttonWidth };
            int x = 0;
            for (int i = 0; i < column; i++)
                x += (widths[i] > 0) ? widths[i] + 5 : 0;
            return x;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "AOCtrl";
            this.Location = new Point(10, 10);

            AddLabel("lbColCh", "Channel", X(0), 3, chWidth);
            AddLabel("lbColType", "Type Code", X(1), 3, typeWidth);
            if (multiTypeCode)
                AddLabel("lbColSlew", "Slew Rate", X(2), 3, slewWidth);
            AddLabel("lbColOutput", "Output", X(3), 3, valueWidth);
            AddLabel("lbColReadBack", "Read Back", X(5), 3, valueWidth);
            AddLabel("lbColPowerOn", "Power On", X(6), 3, valueWidth);
            AddLabel("lbColSafe", "Safe Value", X(8), 3, valueWidth);

            lbCh = new Label[channels];
            cboType = new ComboBox[channels];
            cboSlew = new ComboBox[channels];
            txtOutput = new TextBox[channels];
            txtReadBack = new TextBox[channels];
            txtPowerOn = new TextBox[channels];
            txtSafe = new TextBox[channels];
            btnOutput = new Button[channels];
            btnPowerOn = new Button[channels];
            btnSafe = new Button[channels];
            for (int i = 0; i < channels; i++)
            {
                int y = (i + 1) * rowHeight;
                lbCh[i] = AddLabel("lbAOCh" + i, "CH" + i, X(0), y + 3, chWidth);

                cboType[i] = AddCombo("cboAOType" + i, X(1), y, typeWidth);
                cboType[i].Tag = i;
                cboType[i].SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
                if (multiTypeCode)
                {
                    cboSlew[i] = AddCombo("cboAOSlew" + i, X(2), y, slewWidth);
                    cboSlew[i].SelectedIndexChanged += new EventHandler(box_Changed);
                }

                txtOutput[i] = AddBox("txtAOOutput" + i, X(3), y, false);
                btnOutput[i] = AddButton("btnAOOutput" + i, "Set", X(4), y, i, new EventHandler(btnOutput_Click));
                txtReadBack[i] = AddBox("txtAOReadBack" + i, X(5), y, true);
                txtPowerOn[i] = AddBox("txtAOPowerOn" + i, X(6), y, true);
                btnPowerOn[i] = AddButton("btnAOPowerOn" + i, "Set PO", X(7), y, i, new EventHandler(btnPowerOn_Click));
                txtSafe[i] = AddBox("txtAOSafe" + i, X(8), y, true);
                btnSafe[i] = AddButton("btnAOSafe" + i, "Set Safe", X(9), y, i, new EventHandler(btnSafe_Click));
            }

            int bottom = (channels + 1) * rowHeight + 6;
            btnSetType = new Button();
            btnSetType.Name = "btnAOSetType";
            btnSetType.Text = "Set Type";
            btnSetType.Location = new Point(X(1), bottom);
            btnSetType.Size = new Size(100, 28);
            btnSetType.Visible = multiTypeCode;
            btnSetType.Click += new EventHandler(btnSetType_Click);
            this.Controls.Add(btnSetType);

            lbResult = AddLabel("lbAOResult", string.Empty, 0, bottom + 34, X(10));

            this.Size = new Size(X(10), bottom + 58);
            ShowTypes();
            UpdateEditable();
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

        private ComboBox AddCombo(string name, int x, int y, int width)
        {
            ComboBox cbo = new ComboBox();
            cbo.Name = name;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Location = new Point(x, y);
            cbo.Size = new Size(width, 24);
            this.Controls.Add(cbo);
            return cbo;
        }

        private TextBox AddBox(string name, int x, int y, bool readOnly)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.ReadOnly = readOnly;
            box.TextAlign = HorizontalAlignment.Right;
            box.Location = new Point(x, y);
            box.Size = new Size(valueWidth, 24);
            this.Controls.Add(box);
            return box;
        }

        private Button AddButton(string name, string text, int x, int y, int ch, EventHandler click)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Text = text;
            btn.Tag = ch;
            btn.Location = new Point(x, y);
            btn.Size = new Size(buttonWidth, 24);
            btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the types and values the first time (and after
        /// updateRefresh), then, online, each channel's output as read back. Returns the type
        /// code of each channel (the module's TT for all where the module has one type code).
        /// </summary>
        public byte[] UpdateAO()
        {
            if (!configRead)
                ReadConfig();
            else if (!multiTypeCode)
                FollowModuleTypeCode();

            if (!IsOffline)
            {
                for (short ch = 0; ch < channels; ch++)
                {
                    float fValue = 0;
                    int lValue = 0;
                    CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AO");
                    short ret = Call(delegate { return AOProtocol.Read_AO(gIO, ref p, ch, Format, ref fValue, ref lValue); });
                    txtReadBack[ch].Text = (ret == 0) ? FormatValue(fValue, lValue) : "Error " + ret;
                }
            }
            return useTypeCode;
        }

        /// <summary>
        /// Reads the types, the last output and the power-on and safe values again and shows
        /// them.
        /// </summary>
        public void updateRefresh()
        {
            ReadConfig();
        }

        /// <summary>
        /// The data format or the configuration changed (in remote configuration, the file's):
        /// the power-on and safe values, and offline the output boxes, are read again in the
        /// format now set.
        /// </summary>
        public void UpdateOfflineOutput()
        {
            string failed = ReadValues();
            lbResult.Text = (failed.Length > 0) ? "Read failed, " + failed : string.Empty;
        }

        /// <summary>
        /// Z-series modules: the DIP switches, read by the window, may set the configuration.
        /// Under hardware configuration the type codes and slew rates can not be set here (the
        /// boxes are locked) and, for a module with one type code, the switches' code is shown;
        /// changed means the switches moved, so the module is read again on the next UpdateAO.
        /// isOutput only names the kind of range in the note shown.
        /// </summary>
        public void UpdateZTDipswitchConfig(bool isOutput, int hardwareAddress, bool hardwareConfig, int hardwareTypeCode, bool changed)
        {
            this.hardwareConfig = hardwareConfig;
            if (hardwareConfig && !multiTypeCode)
            {
                for (int i = 0; i < channels; i++)
                    useTypeCode[i] = (byte)hardwareTypeCode;
                ShowTypes();
            }
            if (changed)
                configRead = false;
            UpdateEditable();
            if (hardwareConfig)
                lbResult.Text = string.Format("{0} ranges are set by the DIP switches (address {1:X2}h).", isOutput ? "Output" : "Input", hardwareAddress);
            else if (lbResult.Text.IndexOf("DIP switches") >= 0)
                lbResult.Text = string.Empty;
        }
        #endregion

        #region reading
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// The data format of the values: 0 engineering units, 1 % of FSR, 2 hex.
        /// </summary>
        private short Format
        {
            get { return (short)(gIO.FF & 3); }
        }

        private delegate short ProtocolCall();

        /// <summary>
        /// Runs a protocol function; an exception (e.g. a reply it can not parse) gives
        /// CtrlCall.OtherError.
        /// </summary>
        private static short Call(ProtocolCall call)
        {
            try
            {
                return call();
            }
            catch (Exception)
            {
                return CtrlCall.OtherError;
            }
        }

        private void ReadConfig()
        {
            configRead = true;
            string failed = string.Empty;
            if (multiTypeCode)
            {
                for (short ch = 0; ch < channels; ch++)
                {
                    byte tt = 0, slw = 0;
                    CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AO_TYPE_SLEW");
                    short ret = Call(delegate { return AOProtocol.GetAOTypeSlew(gIO, ref p, ch, ref tt, ref slw); });
                    if (ret == 0)
                    {
                        useTypeCode[ch] = SupportedCode(tt);
                        useSlew[ch] = slw;
                    }
                    else if (failed.Length == 0)
                        failed = "CH" + ch + " type code: " + CtrlCall.Text(ret, false);
                }
                ShowTypes();
            }
            else
                FollowModuleTypeCode();

            string values = ReadValues();
            if (failed.Length == 0)
                failed = values;
            lbResult.Text = (failed.Length > 0) ? "Read failed, " + failed : string.Empty;
        }

        /// <summary>
        /// Reads the power-on and safe values and the last output (offline: the power-on value)
        /// of every channel; returns the first failure, or empty.
        /// </summary>
        private string ReadValues()
        {
            string failed = string.Empty;
            short fmt = Format;
            for (short ch = 0; ch < channels; ch++)
            {
                float fValue = 0;
                int lValue = 0;
                CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AO_POWER");
                short ret = Call(delegate { return AOProtocol.GetPowerOn_AO(gIO, ref p, fmt, ch, ref fValue, ref lValue); });
                txtPowerOn[ch].Text = (ret == 0) ? FormatValue(fValue, lValue) : string.Empty;
                if (ret != 0 && failed.Length == 0)
                    failed = "CH" + ch + " power-on value: " + CtrlCall.Text(ret, false);
                if (IsOffline)
                    txtOutput[ch].Text = txtPowerOn[ch].Text;

                fValue = 0;
                lValue = 0;
                p = new CmdDebug(Var.CHStr(ch) + "AO_SAFE");
                ret = Call(delegate { return AOProtocol.GetSafeValue_AO(gIO, ref p, fmt, ch, ref fValue, ref lValue); });
                txtSafe[ch].Text = (ret == 0) ? FormatValue(fValue, lValue) : string.Empty;
                if (ret != 0 && failed.Length == 0)
                    failed = "CH" + ch + " safe value: " + CtrlCall.Text(ret, false);

                if (!IsOffline)
                {
                    fValue = 0;
                    lValue = 0;
                    p = new CmdDebug(Var.CHStr(ch) + "LAST_AO");
                    ret = Call(delegate { return AOProtocol.Read_LastAO(gIO, ref p, ch, fmt, ref fValue, ref lValue); });
                    if (ret == 0)
                        txtOutput[ch].Text = FormatValue(fValue, lValue);
                    else if (failed.Length == 0)
                        failed = "CH" + ch + " output: " + CtrlCall.Text(ret, false);
                }
            }
            return failed;
        }

        /// <summary>
        /// A module with one type code: every channel uses the module's TT (unless the DIP
        /// switches set it).
        /// </summary>
        private void FollowModuleTypeCode()
        {
            if (hardwareConfig)
                return;
            byte tt = (byte)(gIO.TT & 0xFF);
            bool changed = false;
            for (int i = 0; i < channels; i++)
            {
                if (useTypeCode[i] != tt)
                {
                    useTypeCode[i] = tt;
                    changed = true;
                }
            }
            if (changed)
                ShowTypes();
        }

        /// <summary>
        /// $AA9N replies with the range as one hex digit, the offset in its group of output
        /// ranges (30h = 0); the code offered with that offset is the one in use.
        /// </summary>
        private byte SupportedCode(byte tt)
        {
            foreach (byte code in supportTypeCode)
                if (code == tt)
                    return code;
            foreach (byte code in supportTypeCode)
                if (code % 48 == tt % 48)
                    return code;
            return tt;
        }
        #endregion

        #region writing
        private bool ParseValue(int ch, TextBox box, ref float fValue, ref int lValue)
        {
            string text = box.Text.Trim();
            if (Format == 2)
            {
                try
                {
                    lValue = Convert.ToInt32(text, 16);
                    return true;
                }
                catch (Exception)
                {
                    lbResult.Text = "CH" + ch + ": a hex value is expected, e.g. 7FFF.";
                    return false;
                }
            }
            fValue = Utility.Str2Float(text);
            return true;
        }

        /// <summary>
        /// Runs a write while Var.waitFlag keeps the windows' polling away, as their own setting
        /// buttons do.
        /// </summary>
        private void Send(Action write)
        {
            Var.waitFlag = true;
            try
            {
                if (Var.waitReady())
                    write();
            }
            finally
            {
                Var.waitFlag = false;
            }
        }

        private short Output(short ch, float fValue, int lValue)
        {
            CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AO");
            short fmt = Format;
            return Call(delegate { return AOProtocol.Write_AO(gIO, ref p, ch, fmt, fValue, lValue); });
        }

        /// <summary>
        /// Outputs the channel's value (#AAN(data)) and shows what reads back.
        /// </summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            short ch = (short)(int)((Button)sender).Tag;
            float fValue = 0;
            int lValue = 0;
            if (!ParseValue(ch, txtOutput[ch], ref fValue, ref lValue))
                return;
            Send(delegate
            {
                short ret = Output(ch, fValue, lValue);
                Report("CH" + ch + " output", ret);
                if (ret == 0)
                    UpdateAO();
            });
        }

        private delegate short SetFromOutput(CIO io, ref CmdDebug p, short format, short ch, short lValue, float fValue);

        /// <summary>
        /// Outputs the value in the channel's output box and makes it the power-on value
        /// ($AA4N takes the present output); offline it only goes to the offline list.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            SetFromOutputBox(sender, "AO_POWER", "power-on value", AOProtocol.SetPowerOn_AO);
        }

        /// <summary>
        /// Outputs the value in the channel's output box and makes it the safe value (~AA5N
        /// takes the present output); offline it only goes to the offline list.
        /// </summary>
        private void btnSafe_Click(object sender, EventArgs e)
        {
            SetFromOutputBox(sender, "AO_SAFE", "safe value", AOProtocol.SetSafeValue_AO);
        }

        private void SetFromOutputBox(object sender, string cmdName, string what, SetFromOutput set)
        {
            short ch = (short)(int)((Button)sender).Tag;
            float fValue = 0;
            int lValue = 0;
            if (!ParseValue(ch, txtOutput[ch], ref fValue, ref lValue))
                return;
            Send(delegate
            {
                short ret = IsOffline ? (short)0 : Output(ch, fValue, lValue);
                if (ret == 0)
                {
                    CmdDebug p = new CmdDebug(Var.CHStr(ch) + cmdName);
                    short fmt = Format;
                    ret = Call(delegate { return set(gIO, ref p, fmt, ch, (short)lValue, fValue); });
                }
                Report("CH" + ch + " " + what, ret);
                ReadValues();
            });
        }

        /// <summary>
        /// Writes the type code and slew rate of each channel whose boxes changed ($AA9NTS) and
        /// reads them back.
        /// </summary>
        private void btnSetType_Click(object sender, EventArgs e)
        {
            Send(delegate
            {
                string failed = string.Empty;
                for (short ch = 0; ch < channels; ch++)
                {
                    int t = cboType[ch].SelectedIndex, s = cboSlew[ch].SelectedIndex;
                    if (t < 0 || t >= supportTypeCode.Length)
                        continue;
                    byte tt = supportTypeCode[t];
                    byte slw = (byte)Math.Max(s, 0);
                    if (tt == useTypeCode[ch] && slw == useSlew[ch])
                        continue;
                    CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AO_TYPE_SLEW");
                    short ret = Call(delegate { return AOProtocol.SetAOTypeSlew(gIO, ref p, ch, tt, slw); });
                    if (ret != 0 && failed.Length == 0)
                        failed = "CH" + ch + " type code: " + CtrlCall.Text(ret, false);
                }
                ReadConfig();
                if (failed.Length > 0)
                {
                    lbResult.Text = "Write failed, " + failed;
                    EventCenter.Raise(failed, "Set analog output type failed");
                }
                else if (lbResult.Text.Length == 0)
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            });
        }

        private void Report(string what, short ret)
        {
            if (ret == 0)
                lbResult.Text = what + (IsOffline ? " written to the offline command list." : " written to the module.");
            else
            {
                lbResult.Text = what + " failed: " + CtrlCall.Text(ret, false);
                EventCenter.Raise(what + ": " + CtrlCall.Text(ret, false), "Set analog output failed");
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// Engineering units with three decimals ("+5.000"), % of FSR with two, hex as four
        /// digits.
        /// </summary>
        private string FormatValue(float fValue, int lValue)
        {
            switch (Format)
            {
                case 1:
                    return fValue.ToString("+0.00;-0.00", Var.provider);
                case 2:
                    return (lValue & 0xFFFF).ToString("X4");
                default:
                    return fValue.ToString("+0.000;-0.000", Var.provider);
            }
        }

        /// <summary>
        /// A code below 30h is the offset in the output ranges (30h = 0), as AOProtocol names it.
        /// </summary>
        private static string TypeText(byte code)
        {
            string name = Var.gsRangeCode[code];
            if (code < 48)
                name = Var.gsRangeCode[code + 48];
            return (name == "Not Used") ? string.Format("[{0:X2}]", code) : string.Format("[{0:X2}] {1}", code, name);
        }

        /// <summary>
        /// Slew rates of a current range (offset 0 or 1 in the output ranges) are in mA/s, the
        /// others in V/s.
        /// </summary>
        private static string[] SlewNames(byte code)
        {
            return (code % 48 < 2) ? Var.gsSlewRate_Current : Var.gsSlewRate_Voltage;
        }

        private void ShowTypes()
        {
            loading = true;
            try
            {
                for (int ch = 0; ch < channels; ch++)
                {
                    ComboBox cbo = cboType[ch];
                    cbo.Items.Clear();
                    int selected = -1;
                    if (multiTypeCode)
                    {
                        for (int k = 0; k < supportTypeCode.Length; k++)
                        {
                            cbo.Items.Add(TypeText(supportTypeCode[k]));
                            if (supportTypeCode[k] == useTypeCode[ch])
                                selected = k;
                        }
                    }
                    if (selected < 0)
                    {
                        cbo.Items.Add(TypeText(useTypeCode[ch]));
                        selected = cbo.Items.Count - 1;
                    }
                    cbo.SelectedIndex = selected;
                    if (multiTypeCode)
                        ShowSlew(ch, useTypeCode[ch], useSlew[ch]);
                }
            }
            finally
            {
                loading = false;
            }
        }

        private void ShowSlew(int ch, byte code, int slw)
        {
            ComboBox cbo = cboSlew[ch];
            cbo.Items.Clear();
            foreach (string s in SlewNames(code))
                cbo.Items.Add(s);
            cbo.SelectedIndex = (slw >= 0 && slw < cbo.Items.Count) ? slw : -1;
        }

        /// <summary>
        /// Type and slew boxes can be chosen only where the module keeps them per channel and
        /// the DIP switches do not set them; offline there is nothing to output.
        /// </summary>
        private void UpdateEditable()
        {
            bool types = multiTypeCode && !hardwareConfig;
            for (int ch = 0; ch < channels; ch++)
            {
                cboType[ch].Enabled = types;
                if (multiTypeCode)
                    cboSlew[ch].Enabled = types;
                btnOutput[ch].Enabled = !IsOffline;
            }
            btnSetType.Enabled = types;
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            int ch = (int)((ComboBox)sender).Tag;
            int t = cboType[ch].SelectedIndex;
            if (multiTypeCode && t >= 0 && t < supportTypeCode.Length)
            {
                int slw = cboSlew[ch].SelectedIndex;
                loading = true;
                try
                {
                    ShowSlew(ch, supportTypeCode[t], slw);
                }
                finally
                {
                    loading = false;
                }
            }
            lbResult.Text = "Changed: press Set Type to write it.";
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press Set Type to write it.";
        }
        #endregion
    }
}
