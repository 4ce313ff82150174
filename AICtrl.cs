using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The analog input channels of a module, shared by the module windows: for each channel
    /// whether it is enabled, its reading and its type code (input range).
    /// Readings come from AIProtocol.ReadAI ("#AAN") in the module's data format (FF bits 1-0:
    /// engineering units, % of FSR or 2's complement hex); offline nothing is read.
    /// A module with one type code for all channels (multiTypeCode false) shows the module's TT,
    /// which the window's configuration sets. A module with a type code per channel reads it with
    /// $AA8Ci (reply !AACiRrr) and writes it with $AA7CiRrr; the channel enable mask is read with
    /// $AA6 (reply !AAVV) and written with $AA5VV, for modules whose command list holds
    /// CHANNEL_ENABLE_STATUS. Offline those settings are read from and written to the offline
    /// command list (CHn_INPUT_RANGE, CHANNEL_ENABLE_STATUS), which follows every online read and
    /// write too. No protocol class has these commands, so they go through IOAPI.doDCONCmd; over
    /// Modbus the per-channel settings are not available and the module's TT is shown.
    /// </summary>
    public class AICtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Result given when a reply does not have the expected form (Var.ErrorCodeStr[12]).
        /// </summary>
        private const short formatError = 12;

        /// <summary>
        /// Result given when the offline command list has no entry for a setting
        /// (Var.ErrorCodeStr[5]).
        /// </summary>
        private const short offlineNotFound = 5;

        /// <summary>
        /// Result given when a setting can not be read or written over the protocol in use
        /// (Var.ErrorCodeStr[3]).
        /// </summary>
        private const short notSupported = 3;

        private const string rangeCmdName = "_INPUT_RANGE", enableCmdName = "CHANNEL_ENABLE_STATUS";

        private const int rowHeight = 24, rowsPerColumn = 10;
        private const int chWidth = 56, enWidth = 24, valueWidth = 100, typeWidth = 200;
        private const int columnWidth = chWidth + enWidth + valueWidth + typeWidth + 20;

        private CIO gIO;
        private bool offlineFlag = false;
        private bool multiTypeCode = false;
        private bool isSingleEnded = true;
        private byte[] supportTypeCode;

        /// <summary>
        /// Type code of each channel, as read from the module (or the offline list); returned by
        /// UpdateAI.
        /// </summary>
        private byte[] useTypeCode;

        /// <summary>
        /// Channel enable bits as last read (bit n = channel n); all channels count as enabled
        /// where the module has no enable command.
        /// </summary>
        private uint enableMask = 0xFFFFFFFF;
        private bool enableSupported = false;

        /// <summary>
        /// False until the type codes and enable mask have been read, which the first UpdateAI
        /// does; updateRefresh and a DIP switch change clear it.
        /// </summary>
        private bool configRead = false;

        private bool hardwareConfig = false;
        private bool loading = false;

        private int channels = 0;
        private Label lbHeader;
        private Label[] lbCh;
        private CheckBox[] ckEnable;
        private TextBox[] txtValue;
        private ComboBox[] cboType;
        private Button btnSet;
        private Label lbResult;

        /// <summary>
        /// multiTypeCode: the module has a type code per channel. supportChannelTypeCode: the
        /// codes offered for a channel. useChannelTypeCode: the codes the window holds so far
        /// (channels beyond it start with the module's TT). Builds the rows only; the first
        /// UpdateAI reads the module.
        /// </summary>
        public AICtrl(CIO io, bool offline, bool multiTypeCode, byte[] supportChannelTypeCode, byte[] useChannelTypeCode)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.multiTypeCode = multiTypeCode;
            supportTypeCode = (supportChannelTypeCode != null) ? supportChannelTypeCode : new byte[0];
            enableSupported = HasOfflineEntry(enableCmdName);

            this.Name = "AICtrl";
            this.Location = new Point(10, 10);
            BuildRows(useChannelTypeCode);
        }

        #region layout
        private void BuildRows(byte[] initialCodes)
        {
            this.SuspendLayout();
            this.Controls.Clear();
            channels = Math.Max((int)gIO.module.aiCh, 0);
            EnsurePatterns();

            byte[] codes = new byte[channels];
            for (int i = 0; i < channels; i++)
                codes[i] = (initialCodes != null && i < initialCodes.Length && initialCodes[i] != 0) ? initialCodes[i] : (byte)(gIO.TT & 0xFF);
            useTypeCode = codes;

            lbHeader = new Label();
            lbHeader.Name = "lbHeader";
            lbHeader.Text = HeaderText();
            lbHeader.Location = new Point(0, 0);
            lbHeader.Size = new Size(columnWidth * 2, 20);
            this.Controls.Add(lbHeader);

            int columns = (channels > rowsPerColumn) ? 2 : 1;
            for (int c = 0; c < columns; c++)
            {
                int x = c * columnWidth;
                AddLabel("lbColCh" + c, "Channel", x, 22, chWidth);
                AddLabel("lbColEnable" + c, "En", x + chWidth, 22, enWidth);
                AddLabel("lbColValue" + c, "Value", x + chWidth + enWidth, 22, valueWidth);
                AddLabel("lbColType" + c, "Type Code", x + chWidth + enWidth + valueWidth + 5, 22, typeWidth);
            }

            lbCh = new Label[channels];
            ckEnable = new CheckBox[channels];
            txtValue = new TextBox[channels];
            cboType = new ComboBox[channels];
            for (int i = 0; i < channels; i++)
            {
                int x = (i / rowsPerColumn) * columnWidth;
                int y = 44 + (i % rowsPerColumn) * rowHeight;

                lbCh[i] = AddLabel("lbCh" + i, "CH" + i, x, y + 3, chWidth);

                ckEnable[i] = new CheckBox();
                ckEnable[i].Name = "ckEnable" + i;
                ckEnable[i].Location = new Point(x + chWidth, y);
                ckEnable[i].Size = new Size(enWidth, 22);
                ckEnable[i].Checked = true;
                ckEnable[i].CheckedChanged += new EventHandler(box_Changed);
                this.Controls.Add(ckEnable[i]);

                txtValue[i] = new TextBox();
                txtValue[i].Name = "txtValue" + i;
                txtValue[i].ReadOnly = true;
                txtValue[i].TextAlign = HorizontalAlignment.Right;
                txtValue[i].Location = new Point(x + chWidth + enWidth, y);
                txtValue[i].Size = new Size(valueWidth, 22);
                this.Controls.Add(txtValue[i]);

                cboType[i] = new ComboBox();
                cboType[i].Name = "cboType" + i;
                cboType[i].DropDownStyle = ComboBoxStyle.DropDownList;
                cboType[i].Location = new Point(x + chWidth + enWidth + valueWidth + 5, y);
                cboType[i].Size = new Size(typeWidth, 22);
                cboType[i].SelectedIndexChanged += new EventHandler(box_Changed);
                this.Controls.Add(cboType[i]);
            }

            // The Set button and the result beside it fit above what the windows put below the
            // rows (the 17Z's single-ended box, the 7012's alarm outputs).
            int bottom = 44 + Math.Min(channels, rowsPerColumn) * rowHeight + 4;
            btnSet = new Button();
            btnSet.Name = "btnSet";
            btnSet.Text = "Set";
            btnSet.Location = new Point(chWidth + enWidth, bottom);
            btnSet.Size = new Size(100, 26);
            btnSet.Click += new EventHandler(btnSet_Click);
            this.Controls.Add(btnSet);

            lbResult = new Label();
            lbResult.Name = "lbResult";
            lbResult.Text = string.Empty;
            lbResult.Location = new Point(chWidth + enWidth + 110, bottom + 4);
            lbResult.Size = new Size(columnWidth * columns - chWidth - enWidth - 110, 20);
            this.Controls.Add(lbResult);

            this.Size = new Size(columnWidth * columns, bottom + 30);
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

        private string HeaderText()
        {
            string text = "Analog Input: " + channels + " channel(s)";
            if (gIO.module.ID.IndexOf("17Z") >= 0 || gIO.module.ID.IndexOf("17D") >= 0)
                text += isSingleEnded ? ", single-ended" : ", differential";
            return text;
        }

        /// <summary>
        /// ReadAI records the hex width of a channel in io.module.aiPattern, so the patterns must
        /// cover every channel shown (the 17Z/17D change their channel count).
        /// </summary>
        private void EnsurePatterns()
        {
            if (gIO.module.aiPattern == null || gIO.module.aiPattern.Length < channels)
            {
                AIChPattern[] patterns = new AIChPattern[channels];
                if (gIO.module.aiPattern != null)
                    Array.Copy(gIO.module.aiPattern, patterns, gIO.module.aiPattern.Length);
                gIO.module.aiPattern = patterns;
            }
        }
        #endregion

        #region public members
        /// <summary>
        /// The windows' polling pass: reads the type codes and enable mask the first time (and
        /// after updateRefresh), then, online, the reading of each enabled channel. Returns the
        /// type code of each channel (the module's TT for all channels where the module has no
        /// per-channel type code).
        /// </summary>
        public byte[] UpdateAI()
        {
            if (!configRead)
                ReadConfig();
            else if (!ChannelTypeAvailable)
                FollowModuleTypeCode();

            if (!IsOffline)
            {
                short format = (short)(gIO.FF & 3);
                for (short ch = 0; ch < channels; ch++)
                {
                    if ((enableMask & (1u << ch)) == 0)
                    {
                        txtValue[ch].Text = string.Empty;
                        continue;
                    }
                    ReadValue(ch, format);
                }
            }
            return useTypeCode;
        }

        /// <summary>
        /// The 7017Z/7017D switched between single-ended and differential inputs, which changes
        /// io.module.aiCh: the rows are built again for the new channel count and type codes,
        /// and the module is read again on the next UpdateAI.
        /// </summary>
        public void UpdateUI(bool isSingleEnded, byte[] supportChannelTypeCode)
        {
            this.isSingleEnded = isSingleEnded;
            if (supportChannelTypeCode != null)
                supportTypeCode = supportChannelTypeCode;
            BuildRows(useTypeCode);
            configRead = false;
        }

        /// <summary>
        /// Z-series modules: the DIP switches, read by the window, may set the configuration.
        /// Under hardware configuration the type codes can not be set here (the boxes are
        /// locked) and, for a module with one type code, the switches' code is shown; changed
        /// means the switches moved, so the type codes are read again on the next UpdateAI.
        /// isOutput only names the kind of range in the note shown.
        /// </summary>
        public void UpdateZTDipswitchConfig(bool isOutput, int hardwareAddress, bool hardwareConfig, int hardwareTypeCode, bool changed)
        {
            this.hardwareConfig = hardwareConfig;
            if (hardwareConfig && !ChannelTypeAvailable)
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

        /// <summary>
        /// Reads the type code of channel chIndex again ($AA8Ci, or the offline list) and shows
        /// it; returns it, or the code shown before when it could not be read.
        /// </summary>
        public byte GetChTypeCode(short chIndex)
        {
            if (chIndex < 0 || chIndex >= channels)
                return 0;
            byte code = useTypeCode[chIndex];
            short ret = ReadChannelTypeCode(chIndex, ref code);
            if (ret == 0)
            {
                useTypeCode[chIndex] = code;
                ShowTypes();
            }
            else
                lbResult.Text = "CH" + chIndex + " type code: " + CtrlCall.Text(ret, false);
            return useTypeCode[chIndex];
        }

        /// <summary>
        /// Reads the type codes and the enable mask again and shows them; a pending edit is
        /// dropped.
        /// </summary>
        public void updateRefresh()
        {
            ReadConfig();
        }
        #endregion

        #region reading
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        private bool IsDCON
        {
            get { return gIO.useProtocol < (short)ProtocolID.Modbus_RTU; }
        }

        /// <summary>
        /// True where the module keeps its type codes per channel and they can be read here: over
        /// DCON, online, or offline from the offline list.
        /// </summary>
        private bool ChannelTypeAvailable
        {
            get { return multiTypeCode && IsDCON && (!IsOffline || HasOfflineEntry("CH0" + rangeCmdName)); }
        }

        private void ReadConfig()
        {
            configRead = true;
            string failed = string.Empty;

            if (enableSupported && IsDCON)
            {
                uint mask = enableMask;
                short ret = ReadEnableMask(ref mask);
                if (ret == 0)
                    enableMask = mask;
                else
                    failed = "channel enable: " + CtrlCall.Text(ret, false);
            }

            if (ChannelTypeAvailable)
            {
                for (short ch = 0; ch < channels; ch++)
                {
                    byte code = useTypeCode[ch];
                    short ret = ReadChannelTypeCode(ch, ref code);
                    if (ret == 0)
                        useTypeCode[ch] = code;
                    else if (failed.Length == 0)
                        failed = "CH" + ch + " type code: " + CtrlCall.Text(ret, false);
                }
            }
            else
                FollowModuleTypeCode();

            ShowTypes();
            if (failed.Length > 0)
                lbResult.Text = "Read failed, " + failed;
            else if (multiTypeCode && !ChannelTypeAvailable)
                lbResult.Text = "The channels' own type codes can not be read here; the module's type code is shown.";
            else
                lbResult.Text = string.Empty;
        }

        /// <summary>
        /// A module with one type code, or whose channels' codes can not be read here: every
        /// channel shows the module's TT (unless the DIP switches set it).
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

        private void ReadValue(short ch, short format)
        {
            CmdDebug p = new CmdDebug(Var.CHStr(ch) + "AI");
            float fValue = 0;
            short hValue = 0;
            short ret;
            // Over Modbus format 0 gives the raw count; the windows' Modbus formats are hex (FF 2)
            // and engineering (FF 0), so engineering asks for the scaled value.
            short readFormat = (!IsDCON && format != 2) ? (short)1 : format;
            try
            {
                ret = AIProtocol.ReadAI(gIO, ref p, ch, readFormat, useTypeCode[ch], ref fValue, ref hValue);
            }
            catch (Exception ex)
            {
                txtValue[ch].Text = "Error";
                lbResult.Text = "CH" + ch + ": " + ex.Message;
                return;
            }

            switch (ret)
            {
                case 0:
                    txtValue[ch].Text = FormatValue(format, fValue, hValue);
                    break;
                case 19:
                    txtValue[ch].Text = "Under range";
                    break;
                case 20:
                    txtValue[ch].Text = "Over range";
                    break;
                default:
                    txtValue[ch].Text = "Error " + ret;
                    break;
            }
        }

        /// <summary>
        /// Engineering units with three decimals ("+1.250"), % of FSR with two ("+12.50"), hex as
        /// four digits ("0FFF").
        /// </summary>
        private static string FormatValue(short format, float fValue, short hValue)
        {
            switch (format)
            {
                case 1:
                    return fValue.ToString("+0.00;-0.00", Var.provider);
                case 2:
                    return ((ushort)hValue).ToString("X4");
                default:
                    return fValue.ToString("+0.000;-0.000", Var.provider);
            }
        }

        /// <summary>
        /// $AA8Ci, reply !AACiRrr; offline the CHi_INPUT_RANGE entry ("247CiRrr21F").
        /// </summary>
        private short ReadChannelTypeCode(short ch, ref byte code)
        {
            if (!multiTypeCode)
            {
                code = (byte)(gIO.TT & 0xFF);
                return 0;
            }
            if (!IsDCON)
                return notSupported;

            string title = "CH" + ch + rangeCmdName;
            int index = -1;
            if (IsOffline)
            {
                string entry = gIO.GetCmd(title, ref index);
                if (index < 0)
                    return offlineNotFound;
                return ParseRange(entry.Substring(2, entry.Length - 5), ref code) ? (short)0 : formatError;
            }

            CmdDebug p = new CmdDebug(title);
            p.cmdType = (short)Var.dType.analog_get;
            p.cmd = string.Format("${0:X2}8C{1}", gIO.netAddress, ChannelDigits(ch));
            string rec = string.Empty;
            short ret = Exchange(p, ref rec);
            if (ret != 0)
                return ret;
            // "!01C2R60": the range follows the 'R'.
            if (rec.Length < 4 || rec[0] != '!' || !ParseRange(rec.Substring(3), ref code))
                return formatError;
            UpdateOfflineEntry(title, string.Format("7C{0}R{1:X2}", ChannelDigits(ch), code));
            return 0;
        }

        private static bool ParseRange(string body, ref byte code)
        {
            int r = body.IndexOf('R');
            if (r < 0 || body.Length < r + 3)
                return false;
            try
            {
                code = Convert.ToByte(body.Substring(r + 1, 2), 16);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// $AA6, reply !AAVV (one bit per channel); offline the CHANNEL_ENABLE_STATUS entry
        /// ("245VV21F").
        /// </summary>
        private short ReadEnableMask(ref uint mask)
        {
            string body;
            int index = -1;
            if (IsOffline)
            {
                string entry = gIO.GetCmd(enableCmdName, ref index);
                if (index < 0)
                    return offlineNotFound;
                body = entry.Substring(3, entry.Length - 6);
            }
            else
            {
                CmdDebug p = new CmdDebug(enableCmdName);
                p.cmdType = (short)Var.dType.analog_get;
                p.cmd = string.Format("${0:X2}6", gIO.netAddress);
                string rec = string.Empty;
                short ret = Exchange(p, ref rec);
                if (ret != 0)
                    return ret;
                if (rec.Length < 5 || rec[0] != '!')
                    return formatError;
                body = rec.Substring(3);
            }
            try
            {
                mask = Convert.ToUInt32(body, 16);
            }
            catch (Exception)
            {
                return formatError;
            }
            if (!IsOffline)
                UpdateOfflineEntry(enableCmdName, "5" + body);
            return 0;
        }
        #endregion

        #region writing
        /// <summary>
        /// $AA7CiRrr, reply !AA; offline the CHi_INPUT_RANGE entry.
        /// </summary>
        private short WriteChannelTypeCode(short ch, byte code)
        {
            return WriteSetting("CH" + ch + rangeCmdName, string.Format("7C{0}R{1:X2}", ChannelDigits(ch), code));
        }

        /// <summary>
        /// $AA5VV, reply !AA; offline the CHANNEL_ENABLE_STATUS entry. VV has a hex digit per
        /// four channels, at least two.
        /// </summary>
        private short WriteEnableMask(uint mask)
        {
            int digits = Math.Max(2, (channels + 3) / 4);
            return WriteSetting(enableCmdName, "5" + mask.ToString("X" + digits));
        }

        /// <summary>
        /// Sends $AA and body, reply !AA, and keeps the offline entry title in step; offline it
        /// only writes the entry.
        /// </summary>
        private short WriteSetting(string title, string body)
        {
            if (IsOffline)
                return WriteOfflineEntry(title, body);

            CmdDebug p = new CmdDebug(title);
            p.cmdType = (short)Var.dType.analog_set;
            p.cmd = string.Format("${0:X2}{1}", gIO.netAddress, body);
            string rec = string.Empty;
            short ret = Exchange(p, ref rec);
            if (ret == 0 && (rec.Length < 1 || rec[0] != '!'))
                ret = formatError;
            if (ret == 0)
                UpdateOfflineEntry(title, body);
            return ret;
        }

        /// <summary>
        /// Writes the edited enable boxes and type codes, then reads them back. As the windows'
        /// own setting buttons do, Var.waitFlag keeps the polling away meanwhile.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
                if (!Var.waitReady())
                    return;
                string failed = string.Empty;

                if (enableSupported && IsDCON)
                {
                    uint mask = 0;
                    for (int i = 0; i < channels; i++)
                        if (ckEnable[i].Checked) mask |= 1u << i;
                    uint oldMask = enableMask & (channels >= 32 ? 0xFFFFFFFF : (1u << channels) - 1);
                    if (mask != oldMask)
                    {
                        short ret = WriteEnableMask(mask);
                        if (ret != 0)
                            failed = "channel enable: " + CtrlCall.Text(ret, false);
                    }
                }

                if (ChannelTypeAvailable)
                {
                    for (short ch = 0; ch < channels; ch++)
                    {
                        byte code = SelectedCode(ch);
                        if (code == useTypeCode[ch])
                            continue;
                        short ret = WriteChannelTypeCode(ch, code);
                        if (ret != 0 && failed.Length == 0)
                            failed = "CH" + ch + " type code: " + CtrlCall.Text(ret, false);
                    }
                }

                ReadConfig();
                if (failed.Length > 0)
                {
                    lbResult.Text = "Write failed, " + failed;
                    EventCenter.Raise(failed, "Set analog input channels failed");
                }
                else
                    lbResult.Text = IsOffline ? "Written to the offline command list." : "Written to the module.";
            }
            finally
            {
                Var.waitFlag = false;
            }
        }
        #endregion

        #region helpers
        /// <summary>
        /// The channel in a command: one hex digit up to 16 channels, two beyond.
        /// </summary>
        private string ChannelDigits(int ch)
        {
            return (channels > 16) ? ch.ToString("X2") : ch.ToString("X1");
        }

        private short Exchange(CmdDebug p, ref string rec)
        {
            short readCnt = 0, wT = 0;
            short ret = IOAPI.doDCONCmd(gIO, p, ref readCnt, p.cmd, ref rec, ref wT);
            p.rec = rec;
            p.responseTime = wT;
            return ret;
        }

        private bool HasOfflineEntry(string title)
        {
            int index = -1;
            gIO.GetCmd(title, ref index);
            return index >= 0;
        }

        /// <summary>
        /// Offline list entries are "hh" (the command's lead character in hex, '$' = 24), the
        /// command without lead and address, and the reply's lead and grade ("21F").
        /// </summary>
        private short WriteOfflineEntry(string title, string body)
        {
            int index = -1;
            string rec = string.Empty;
            gIO.SetCmd(ref index, "24", title, body, ref rec);
            return (index < 0) ? offlineNotFound : (short)0;
        }

        /// <summary>
        /// Keeps the offline list in step with what the module answered, so a saved list holds
        /// the module's settings.
        /// </summary>
        private void UpdateOfflineEntry(string title, string body)
        {
            int index = -1;
            string old = gIO.GetCmd(title, ref index);
            if (index < 0 || old.Length < 5)
                return;
            gIO.UpdateCmd(ref index, title, old.Substring(0, 2) + body + old.Substring(old.Length - 3));
        }

        private byte SelectedCode(int ch)
        {
            int index = cboType[ch].SelectedIndex;
            if (index >= 0 && index < supportTypeCode.Length)
                return supportTypeCode[index];
            return useTypeCode[ch];
        }

        private static string TypeText(byte code)
        {
            string name = Var.gsRangeCode[code];
            return (name == "Not Used") ? string.Format("[{0:X2}]", code) : string.Format("[{0:X2}] {1}", code, name);
        }

        /// <summary>
        /// Fills each channel's box with the codes offered and selects the one in use; a code not
        /// offered is added, so what the module uses is always shown.
        /// </summary>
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

                    gIO.module.aiPattern[ch].TypeCode = useTypeCode[ch];
                    gIO.module.aiPattern[ch].TypeDesc = Var.gsRangeCode[useTypeCode[ch]];
                    gIO.module.aiPattern[ch].ChEnable = (enableMask & (1u << ch)) != 0;
                    ckEnable[ch].Checked = (enableMask & (1u << ch)) != 0;
                }
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Type boxes can be chosen only where the module keeps a type code per channel and the
        /// DIP switches do not set it; the enable boxes only where the module has the command.
        /// </summary>
        private void UpdateEditable()
        {
            bool types = ChannelTypeAvailable && !hardwareConfig;
            bool enables = enableSupported && IsDCON;
            for (int ch = 0; ch < channels; ch++)
            {
                cboType[ch].Enabled = types;
                ckEnable[ch].Enabled = enables;
            }
            btnSet.Enabled = types || enables;
        }

        private void box_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            lbResult.Text = "Changed: press Set to write it.";
        }
        #endregion
    }
}
