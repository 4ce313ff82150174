using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's communication configuration, shared by the module windows: address, baud
    /// rate, checksum, protocol, data format (parity) and, where the module has a module-wide
    /// range, its type code. Online over DCON the values are read with $AA2 and written with
    /// %AANNTTCCFF; over Modbus the type code (and a counter's gate time) is read, nothing is
    /// written; offline the control shows the offline list's MODULE_CONFIG entry.
    /// </summary>
    public class ConfigCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Command name of $AA2 and %AANNTTCCFF; the transport logs them as GET_/SET_MODULE_CONFIG
        /// and the offline command list holds the setting under this title.
        /// </summary>
        private const string configCmdName = "MODULE_CONFIG";

        /// <summary>
        /// DCON baud codes offered: 3 (1200) to 10 (115200). A module that uses another code gets
        /// it added when it is shown.
        /// </summary>
        private const int firstBaudCode = 3, lastBaudCode = 10;

        private const int labelWidth = 110, comboWidth = 200;

        /// <summary>
        /// The windows place the control at y=10 and their own boxes from y=139 (UI_CntFreq) or
        /// 142 (frmAI_VC): the rows share that room, at most 24 px each like the windows' rows.
        /// </summary>
        private const int roomHeight = 128, maxRowHeight = 24;
        private int rowHeight = maxRowHeight;

        private CIO gIO;
        private bool offlineFlag = false;
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;
        private bool hardwareConfig = false;

        /// <summary>
        /// TT and FF as last read or written. SetFFBit changes useFF; UpdateModuleConfig writes it
        /// with bit 6 taken from the checksum box.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;

        /// <summary>
        /// CC bits 7-6 as the module reported them; written back unchanged when parity is not
        /// supported here, so a write never changes a parity set elsewhere.
        /// </summary>
        private byte ccParityBits = 0;

        /// <summary>
        /// Set while the control selects items itself, so the change handlers do nothing.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Baud code and protocol of each item, by item index.
        /// </summary>
        private List<int> baudCodes = new List<int>();
        private List<short> protocolIDs = new List<short>();

        private Label lbAddress, lbBaudrate, lbChecksum, lbProtocol, lbParity, lbTypeCode;
        private ComboBox cboAddress, cboBaudrate, cboChecksum, cboProtocol, cboParity;
        private TextBox txtTypeCode;

        /// <summary>
        /// Fills the boxes from the CIO only; GetConfig reads the module.
        /// </summary>
        public ConfigCtrl(CIO io, bool offline, bool supportParity, bool supportDelay, bool supportModbusEngineer, bool supportModuleTypeCode)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.supportParity = supportParity;
            // Response delay and the Modbus engineering format are set by the windows themselves;
            // the flags are kept for them but change nothing shown here.
            this.supportDelay = supportDelay;
            this.supportModbusEngineer = supportModbusEngineer;
            this.supportModuleTypeCode = supportModuleTypeCode;
            useTT = (byte)(io.TT & 0xFF);
            useFF = (byte)(io.FF & 0xFF);
            ccParityBits = (byte)((io.parityIndex & 3) << 6);

            InitializeComponent();
            FillLists();
            ShowConfig(io.netAddress, io.useBaudrate, io.useChecksum, io.parityIndex, useTT);
            UpdateEditable();
            // Remote configuration writes and saves what the boxes show, changed or not; FF is
            // the offline entry's, as GetConfig takes it.
            byte cc = 0;
            if (io.isRemote && ReadOfflineEntry(io, ref useTT, ref cc, ref useFF))
                ApplyRemote();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ConfigCtrl";
            this.Location = new Point(10, 10);
            rowHeight = Math.Min(maxRowHeight, roomHeight / (4 + (supportParity ? 1 : 0) + (supportModuleTypeCode ? 1 : 0)));

            int row = 0;
            lbAddress = AddLabel("lbAddress", "Address", row);
            cboAddress = AddCombo("cboAddress", row++);
            lbBaudrate = AddLabel("lbBaudrate", "Baud Rate", row);
            cboBaudrate = AddCombo("cboBaudrate", row++);
            lbChecksum = AddLabel("lbChecksum", "Checksum", row);
            cboChecksum = AddCombo("cboChecksum", row++);
            lbProtocol = AddLabel("lbProtocol", "Protocol", row);
            cboProtocol = AddCombo("cboProtocol", row++);

            lbParity = AddLabel("lbParity", "Data Format", row);
            cboParity = AddCombo("cboParity", row);
            lbParity.Visible = supportParity;
            cboParity.Visible = supportParity;
            if (supportParity) row++;

            lbTypeCode = AddLabel("lbTypeCode", "Type Code", row);
            txtTypeCode = new TextBox();
            txtTypeCode.Name = "txtTypeCode";
            txtTypeCode.ReadOnly = true;
            txtTypeCode.Location = new Point(labelWidth + 5, row * rowHeight);
            txtTypeCode.Size = new Size(comboWidth, 24);
            this.Controls.Add(txtTypeCode);
            lbTypeCode.Visible = supportModuleTypeCode;
            txtTypeCode.Visible = supportModuleTypeCode;
            if (supportModuleTypeCode) row++;

            cboAddress.SelectedIndexChanged += new EventHandler(cboConfig_SelectedIndexChanged);
            cboBaudrate.SelectedIndexChanged += new EventHandler(cboConfig_SelectedIndexChanged);
            cboChecksum.SelectedIndexChanged += new EventHandler(cboConfig_SelectedIndexChanged);
            cboParity.SelectedIndexChanged += new EventHandler(cboConfig_SelectedIndexChanged);
            cboProtocol.SelectedIndexChanged += new EventHandler(cboProtocol_SelectedIndexChanged);

            this.Size = new Size(labelWidth + 5 + comboWidth + 5, row * rowHeight);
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

        private ComboBox AddCombo(string name, int row)
        {
            ComboBox cbo = new ComboBox();
            cbo.Name = name;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Location = new Point(labelWidth + 5, row * rowHeight);
            cbo.Size = new Size(comboWidth, 24);
            this.Controls.Add(cbo);
            return cbo;
        }

        /// <summary>
        /// Addresses 0-255 as "10[0Ah]", baud rates by code, the checksum, parity and protocol
        /// texts of Var. Modbus RTU is offered when the module supports Modbus.
        /// </summary>
        private void FillLists()
        {
            for (int i = 0; i < 256; i++)
                cboAddress.Items.Add(string.Format("{0}[{0:X2}h]", i));

            for (int code = firstBaudCode; code <= lastBaudCode; code++)
            {
                baudCodes.Add(code);
                cboBaudrate.Items.Add(Var.BaudRateSelection[code].ToString());
            }

            for (int i = 0; i < 2; i++)
                cboChecksum.Items.Add(Var.checksumStr[i]);

            foreach (string s in Var.parityS)
                cboParity.Items.Add(s);

            AddProtocol((short)ProtocolID.DCON);
            if (gIO.supportedProtocol > 0)
                AddProtocol((short)ProtocolID.Modbus_RTU);
        }

        private void AddProtocol(short protocol)
        {
            if (protocolIDs.Contains(protocol) || protocol < 0 || protocol >= Var.protocolStr.Length)
                return;
            protocolIDs.Add(protocol);
            cboProtocol.Items.Add(Var.protocolStr[protocol]);
        }
        #endregion

        #region public members
        /// <summary>
        /// Reads the configuration. Online over DCON it sends $AA2 (reply !AATTCCFF) and fills
        /// io.TT and io.FF; over Modbus it reads the type code (and a counter's gate time, FF bit
        /// 2) into them; offline it takes TT and FF from the offline list's MODULE_CONFIG entry
        /// when there is one, else what the CIO holds. TT and FF return the values shown.
        /// Returns 0, or the transport's code when the module did not answer (the CIO values
        /// are shown then).
        /// </summary>
        public short GetConfig(ref CIO io, ref byte TT, ref byte FF)
        {
            gIO = io;
            short ret = 0;
            int address = io.netAddress;
            int baudCode = io.useBaudrate;
            int checksum = io.useChecksum;
            int parity = io.parityIndex;
            byte tt = (byte)(io.TT & 0xFF);
            byte ff = (byte)(io.FF & 0xFF);

            if (!IsOffline && io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                byte cc = 0;
                ret = ReadDCONConfig(io, ref tt, ref cc, ref ff);
                if (ret == 0)
                {
                    // The reply gives the settings the module keeps, which may differ from
                    // the ones the line runs at (INIT mode), so io's line settings stay.
                    SplitCC(cc, ref baudCode, ref parity);
                    checksum = ((ff & 0x40) != 0) ? 1 : 0;
                    io.TT = tt;
                    io.FF = ff;
                    UpdateOfflineEntry(io, io.netAddress, tt, cc, ff);
                }
            }
            else if (!IsOffline)
            {
                ret = ReadModbusConfig(io, ref tt, ref ff);
                if (ret == 0)
                {
                    io.TT = tt;
                    io.FF = ff;
                }
            }
            else
            {
                // Offline the module's type code and FF are those of its offline MODULE_CONFIG
                // entry ("2501500A0021F": NN 01, TT 50h, CC 0Ah, FF 00h), which UpdateModuleConfig
                // writes; a CIO opened from a search result holds none itself.
                byte cc = 0;
                if (ReadOfflineEntry(io, ref tt, ref cc, ref ff))
                {
                    io.TT = tt;
                    io.FF = ff;
                }
            }

            useTT = tt;
            useFF = ff;
            TT = tt;
            FF = ff;
            ShowConfig(address, baudCode, checksum, parity, tt);
            UpdateEditable();
            // Remote configuration: the windows build their format lists for the wanted protocol.
            if (io.isRemote)
                EventCenter.OnProtocolChanged(io.wantSetProtocol);
            return ret;
        }

        /// <summary>
        /// Writes the configuration chosen in the boxes. typeCode is the TT to write; a module
        /// without a module-wide type code (supportModuleTypeCode false) that passes 0 keeps the
        /// type code it holds: online it is read ($AA2) before writing, offline it is the one of
        /// the MODULE_CONFIG entry. Online over DCON it sends %AANNTTCCFF (CC carries the parity
        /// in bits 7-6, FF bit 6 the checksum) and expects !NN; on success, and offline, it
        /// updates the CIO and its offline MODULE_CONFIG entry. Returns 0 on success, otherwise
        /// the transport's code (3 over Modbus, where nothing can be written here).
        /// </summary>
        public short UpdateModuleConfig(ref CIO io, byte typeCode)
        {
            gIO = io;
            int address = (cboAddress.SelectedIndex >= 0) ? cboAddress.SelectedIndex : Math.Max(0, (int)io.netAddress);
            int baudCode = SelectedBaudCode(io.useBaudrate);
            short checksum = (cboChecksum.SelectedIndex >= 0) ? (short)cboChecksum.SelectedIndex : io.useChecksum;
            short parity = (supportParity && cboParity.SelectedIndex >= 0) ? (short)cboParity.SelectedIndex : io.parityIndex;
            bool keepTT = !supportModuleTypeCode && typeCode == 0;
            byte tt = keepTT ? HeldTypeCode(io) : typeCode;
            if (keepTT && !IsOffline && io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                byte heldCC = 0, heldFF = 0;
                short readRet = ReadDCONConfig(io, ref tt, ref heldCC, ref heldFF);
                if (readRet != 0)
                    return readRet;
                ccParityBits = (byte)(heldCC & 0xC0);
            }
            byte ff = (byte)((useFF & 0xBF) | ((checksum == 1) ? 0x40 : 0));
            byte cc = MakeCC(baudCode, parity);

            if (IsOffline)
            {
                ApplyConfig(io, address, baudCode, checksum, parity, tt, ff);
                UpdateOfflineEntry(io, address, tt, cc, ff);
                return 0;
            }

            if (io.useProtocol >= (short)ProtocolID.Modbus_RTU)
            {
                if (address == io.netAddress && baudCode == io.useBaudrate && checksum == io.useChecksum
                    && parity == io.parityIndex && tt == (byte)(io.TT & 0xFF))
                    return 0;
                EventCenter.Raise("The configuration of " + io.module.ID + " can not be written over " + Var.protocolStr[io.useProtocol] + " from here.", "Set module configuration failed");
                return ERROR.NotSupported;
            }

            string cmd = string.Format("%{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}", io.netAddress, address, tt, cc, ff);
            string expected = string.Format("!{0:X2}", address);
            CmdDebug p = new CmdDebug(configCmdName);
            p.cmdType = (short)Var.dType.analog_set;
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            short ret = 0;
            short oldChecksum = io.useChecksum;
            if (checksum == oldChecksum)
            {
                p.cmd = cmd;
                ret = IOAPI.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT);
            }
            else
            {
                // The module answers with the new checksum setting, so the transport must not
                // check it: the command goes out with the old setting's checksum added here and
                // the reply is only matched on its first characters.
                p.cmd = (oldChecksum == 1) ? cmd + DCONChecksum(cmd) : cmd;
                io.useChecksum = 0;
                try
                {
                    ret = IOAPI.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT);
                }
                finally
                {
                    io.useChecksum = oldChecksum;
                }
            }

            if (ret == 0 && !(rec.Length >= expected.Length && rec.Substring(0, expected.Length) == expected))
                ret = 12;
            if (ret != 0)
            {
                EventCenter.Raise(CtrlCall.Text(ret, false) + " for command " + p.cmd + ", reply [" + rec + "]", "Set module configuration failed");
                return ret;
            }

            ApplyConfig(io, address, baudCode, checksum, parity, tt, ff);
            UpdateOfflineEntry(io, address, tt, cc, ff);
            return 0;
        }

        /// <summary>
        /// Sets (value not 0) or clears bit 0-7 of the FF that UpdateModuleConfig will write. In
        /// remote configuration the CIO and its offline entry follow at once.
        /// </summary>
        public void SetFFBit(int bit, byte value)
        {
            if (bit < 0 || bit > 7)
                return;
            if (value != 0)
                useFF = (byte)(useFF | (1 << bit));
            else
                useFF = (byte)(useFF & ~(1 << bit));
            if (gIO.isRemote)
                ApplyRemote();
        }

        /// <summary>
        /// True while the DIP switches set the configuration: the boxes are locked then, since a
        /// software setting would not take effect.
        /// </summary>
        public void UpdateHardwareConfigUI(bool hardwareConfig)
        {
            if (this.hardwareConfig == hardwareConfig)
                return;
            this.hardwareConfig = hardwareConfig;
            UpdateEditable();
        }

        /// <summary>
        /// Z-series modules: DIP switch 1 (dipArray[1] = 1) selects software configuration.
        /// Locks or frees the boxes accordingly and returns whether software configuration is on.
        /// </summary>
        public bool UpdateZTSoftwareConfig(byte[] dipArray)
        {
            bool softwareConfig = (dipArray != null && dipArray.Length > 1 && dipArray[1] == 1);
            UpdateHardwareConfigUI(!softwareConfig);
            return softwareConfig;
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// $AA2, reply !AATTCCFF. Returns 0, the transport's code, or 4 for a reply of another
        /// form (raised as an event).
        /// </summary>
        private static short ReadDCONConfig(CIO io, ref byte tt, ref byte cc, ref byte ff)
        {
            CmdDebug p = new CmdDebug(configCmdName);
            p.cmdType = (short)Var.dType.analog_get;
            p.cmd = string.Format("${0:X2}2", io.netAddress);
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            short ret = IOAPI.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT);
            byte rtt = tt, rcc = cc, rff = ff;
            if (ret == 0 && !ParseConfigReply(rec, ref rtt, ref rcc, ref rff))
            {
                EventCenter.Raise("Reply [" + rec + "] to " + p.cmd, "Read module configuration failed");
                return Var.RESPONSE_FORMAT_WRONG;
            }
            if (ret == 0)
            {
                tt = rtt;
                cc = rcc;
                ff = rff;
            }
            return ret;
        }

        /// <summary>
        /// Over Modbus the type code is read with function 46h, sub-function 07h, as AOProtocol
        /// reads it (reply: address, 46h, 07h, type code); a counter's gate time (FF bit 2) with
        /// CFProtocol.GetFreqGateTime_CF. The other FF bits stay.
        /// </summary>
        private static short ReadModbusConfig(CIO io, ref byte tt, ref byte ff)
        {
            CmdDebug p = new CmdDebug(configCmdName);
            p.cmdType = (short)Var.dType.analog_get;
            byte[] cmd = { (byte)io.netAddress, 0x46, 0x07, 0x00, 0x00 };
            byte[] reply = new byte[256];
            p.cmd = Protocol.ModbusByteToStr(cmd, cmd.Length);
            short readCnt = 0, wT = 0;
            short ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref readCnt, reply, ref wT);
            if (ret != 0)
                return ret;
            tt = reply[3];
            if (io.module.cfCh > 0)
            {
                short gate = 0;
                ret = CFProtocol.GetFreqGateTime_CF(io, ref p, ref gate);
                if (ret == 0)
                    ff = (byte)((ff & ~0x04) | ((gate & 1) << 2));
            }
            return ret;
        }

        /// <summary>
        /// TT, CC and FF of the offline MODULE_CONFIG entry; false when the list has none.
        /// </summary>
        private static bool ReadOfflineEntry(CIO io, ref byte tt, ref byte cc, ref byte ff)
        {
            int index = -1;
            string entry = io.GetCmd(configCmdName, ref index);
            return index >= 0 && entry.Length > 10 && ParseConfigReply("!" + entry.Substring(2, 8), ref tt, ref cc, ref ff);
        }

        /// <summary>
        /// The type code the module holds as far as the program knows without asking: the one of
        /// the MODULE_CONFIG entry (which the windows' type-code lists edit in remote
        /// configuration), else the CIO's.
        /// </summary>
        private static byte HeldTypeCode(CIO io)
        {
            byte tt = (byte)(io.TT & 0xFF), cc = 0, ff = 0;
            ReadOfflineEntry(io, ref tt, ref cc, ref ff);
            return tt;
        }

        /// <summary>
        /// Reply !AATTCCFF, e.g. "!01080A40" gives TT 08, CC 0A and FF 40 (checksum on).
        /// </summary>
        private static bool ParseConfigReply(string rec, ref byte tt, ref byte cc, ref byte ff)
        {
            if (rec == null || rec.Length < 9 || rec[0] != '!')
                return false;
            try
            {
                tt = Convert.ToByte(rec.Substring(3, 2), 16);
                cc = Convert.ToByte(rec.Substring(5, 2), 16);
                ff = Convert.ToByte(rec.Substring(7, 2), 16);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// CC bits 5-0 hold the baud code and bits 7-6 the parity index (0 N81, 1 N82, 2 E81,
        /// 3 O81). Without parity support the bits last read are kept.
        /// </summary>
        private byte MakeCC(int baudCode, int parity)
        {
            if (supportParity)
                return (byte)((baudCode & 0x3F) | ((parity & 3) << 6));
            return (byte)((baudCode & 0x3F) | ccParityBits);
        }

        private void SplitCC(byte cc, ref int baudCode, ref int parity)
        {
            baudCode = cc & 0x3F;
            ccParityBits = (byte)(cc & 0xC0);
            if (supportParity)
                parity = (cc >> 6) & 3;
        }

        /// <summary>
        /// DCON checksum: the byte sum of the characters as two hex digits.
        /// </summary>
        private static string DCONChecksum(string cmd)
        {
            int sum = 0;
            foreach (char c in cmd)
                sum += (byte)c;
            return (sum & 0xFF).ToString("X2");
        }

        private int SelectedBaudCode(int defaultCode)
        {
            int index = cboBaudrate.SelectedIndex;
            if (index >= 0 && index < baudCodes.Count)
                return baudCodes[index];
            return defaultCode;
        }

        /// <summary>
        /// Puts a written configuration into the CIO so the program keeps talking to the module.
        /// Parity fields follow SearchInfo: 0 N81, 1 N82, 2 E81, 3 O81.
        /// </summary>
        private void ApplyConfig(CIO io, int address, int baudCode, short checksum, short parity, byte tt, byte ff)
        {
            io.netAddress = (short)address;
            io.useBaudrate = baudCode;
            io.useChecksum = checksum;
            if (supportParity && parity >= 0 && parity < Var.parityS.Length)
            {
                io.parityIndex = parity;
                io.useDataBit = 8;
                io.useStopBit = (short)((parity == 1) ? 2 : 1);
                switch (parity)
                {
                    case 2: io.useParity = 2; break;   // Even
                    case 3: io.useParity = 1; break;   // Odd
                    default: io.useParity = 0; break;  // None
                }
            }
            io.TT = tt;
            io.FF = ff;
            useTT = tt;
            useFF = ff;
            gIO = io;
            ShowConfig(address, baudCode, checksum, io.parityIndex, tt);
            EventCenter.UpdateAddress(io);
        }

        /// <summary>
        /// Rewrites the offline MODULE_CONFIG entry, e.g. "2501500A0021F": the head "25" ('%') and
        /// the three-character reply tail are kept, the body becomes NNTTCCFF. Nothing happens
        /// when the list has no such entry.
        /// </summary>
        private static void UpdateOfflineEntry(CIO io, int address, byte tt, byte cc, byte ff)
        {
            int index = -1;
            string old = io.GetCmd(configCmdName, ref index);
            if (index < 0 || old.Length < 5)
                return;
            string entry = old.Substring(0, 2) + string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", address, tt, cc, ff) + old.Substring(old.Length - 3);
            io.UpdateCmd(ref index, configCmdName, entry);
        }

        /// <summary>
        /// Remote configuration edits the offline list, not a module: the shown settings go to the
        /// CIO and its offline list as the control opens and at each change, so iniComment.ToRemote
        /// writes what is shown.
        /// </summary>
        private void ApplyRemote()
        {
            int address = (cboAddress.SelectedIndex >= 0) ? cboAddress.SelectedIndex : Math.Max(0, (int)gIO.netAddress);
            int baudCode = SelectedBaudCode(gIO.useBaudrate);
            short checksum = (cboChecksum.SelectedIndex >= 0) ? (short)cboChecksum.SelectedIndex : gIO.useChecksum;
            short parity = (supportParity && cboParity.SelectedIndex >= 0) ? (short)cboParity.SelectedIndex : gIO.parityIndex;
            byte tt = HeldTypeCode(gIO);
            byte ff = (byte)((useFF & 0xBF) | ((checksum == 1) ? 0x40 : 0));
            ApplyConfig(gIO, address, baudCode, checksum, parity, tt, ff);
            UpdateOfflineEntry(gIO, address, tt, MakeCC(baudCode, parity), ff);
        }

        private void ShowConfig(int address, int baudCode, int checksum, int parity, byte tt)
        {
            loading = true;
            try
            {
                cboAddress.SelectedIndex = (address >= 0 && address < cboAddress.Items.Count) ? address : -1;

                if (!baudCodes.Contains(baudCode) && baudCode >= 0 && baudCode < Var.BaudRateSelection.Length)
                {
                    baudCodes.Add(baudCode);
                    cboBaudrate.Items.Add(Var.BaudRateSelection[baudCode].ToString());
                }
                cboBaudrate.SelectedIndex = baudCodes.IndexOf(baudCode);

                cboChecksum.SelectedIndex = (checksum >= 0 && checksum < cboChecksum.Items.Count) ? checksum : -1;
                cboParity.SelectedIndex = (parity >= 0 && parity < cboParity.Items.Count) ? parity : -1;

                // Remote configuration shows the protocol the file will set, otherwise the one in
                // use.
                short protocol = gIO.isRemote ? gIO.wantSetProtocol : gIO.useProtocol;
                AddProtocol(protocol);
                cboProtocol.SelectedIndex = protocolIDs.IndexOf(protocol);

                txtTypeCode.Text = string.Format("[{0:X2}] {1}", tt, Var.gsRangeCode[tt]);
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Everything is locked under hardware configuration and online over Modbus. The protocol
        /// can only be chosen in remote configuration, where it sets io.wantSetProtocol.
        /// </summary>
        private void UpdateEditable()
        {
            bool modbusOnline = !IsOffline && gIO.useProtocol >= (short)ProtocolID.Modbus_RTU;
            bool editable = !hardwareConfig && !modbusOnline;
            cboAddress.Enabled = editable;
            cboBaudrate.Enabled = editable;
            cboChecksum.Enabled = editable;
            cboParity.Enabled = editable;
            cboProtocol.Enabled = !hardwareConfig && gIO.isRemote && cboProtocol.Items.Count > 1;
        }

        private void cboConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            if (gIO.isRemote)
                ApplyRemote();
        }

        /// <summary>
        /// Remote only: records the wanted protocol and tells the windows, which rebuild their
        /// format lists for it.
        /// </summary>
        private void cboProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || !gIO.isRemote)
                return;
            int index = cboProtocol.SelectedIndex;
            if (index < 0 || index >= protocolIDs.Count)
                return;
            gIO.wantSetProtocol = protocolIDs[index];
            EventCenter.OnProtocolChanged(gIO.wantSetProtocol);
        }
        #endregion
    }
}
