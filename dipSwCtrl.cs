using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// The module's DIP switch, shared by the module windows: one check box per switch, which
    /// the user cannot change. UpdateDipSwitch reads the switches from the module into the
    /// window's array (1 = ON) and shows them.
    /// The window places its own text label beside each switch at SwitchLocation(i) and its base
    /// address label at the bottom left of the control.
    ///
    /// What the bits mean is taken from the windows that show them:
    /// - Four-switch modules (frmDL110 CL modules, frmDL302.Monitor.cs, frm102x.cs, frmCL204.cs,
    ///   frmCL212.cs, frm_LC.cs LC101/LC102/LC104/PIR through onlyF/onlyM, UI_AO.cs LC221 and,
    ///   for the Z series, ConfigCtrl.UpdateZTSoftwareConfig): bit 1 = 1 selects software
    ///   configuration, 0 hardware configuration. The other bits are protocol (DCON/Modbus RTU),
    ///   address +16 and INIT, which only the windows' labels use.
    /// - iSN201 (frmDL110.cs): the switches are bits 5 down to 2 of the array, software
    ///   configuration is bit 4, so switch row i shows bit 5 - i.
    /// - Other iSN modules and LC291 (frmLeakage.cs), LC103 and LC131 (frm_LC.cs): software
    ///   configuration is bit 2.
    /// No window says which bits carry an address, data format or type code, and a window does
    /// not know the base address and rotary switch the address is built on; so those three are
    /// the values the module currently uses (CIO netAddress, FF bits 1-0, TT), which under
    /// hardware configuration are the ones the switches set.
    /// </summary>
    public class dipSwCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        private const int controlWidth = 56, maxRowHeight = 28, minRowHeight = 16, labelHeight = 22;

        /// <summary>
        /// The switch read, which no command table holds: $AADS, reply !AAhhhh, where bit n is
        /// dipArray[n] (1 = ON). The control puts it in the module's DCON table, written for
        /// address 00 like the table's other commands, and sends it from there.
        /// </summary>
        private const string readCmdName = "GET_DIP_SWITCH", readCmd = "$00DS";

        private CIO gIO;
        private bool offlineFlag = false;
        private int switchCount;
        private bool firstOnTop = true;

        private int rowHeight;
        private int blockTop;

        private Panel body;
        private Label lbOn;
        private CheckBox[] ckSwitch;

        /// <summary>
        /// The state each switch shows, by switch number.
        /// </summary>
        private byte[] switchState;

        /// <summary>
        /// What the last UpdateDipSwitch showed and derived, to tell a change; null before the
        /// first call.
        /// </summary>
        private byte[] lastState = null;
        private bool lastHardwareConfig = false;

        /// <summary>
        /// height is the height of the control: the switches sit at its bottom, one row above
        /// the bottom row, which is left for the window's base address label. switchCount is the
        /// number of switches, color the colour of the switch body. firstOnTop puts switch 0 in
        /// the top row (true) or in the bottom row (false); the windows that pass false label
        /// their switches from the bottom up.
        /// </summary>
        public dipSwCtrl(CIO io, bool offline, int height, int switchCount, Color color, bool firstOnTop = true)
            : base()
        {
            AssemblyName aName = Assembly.GetExecutingAssembly().GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            offlineFlag = offline;
            this.switchCount = Math.Max(1, switchCount);
            this.firstOnTop = firstOnTop;
            switchState = new byte[this.switchCount];
            InitializeComponent(height, color);
            ReadCommandIndex();
        }

        #region layout
        private void InitializeComponent(int height, Color color)
        {
            this.SuspendLayout();
            this.Name = "dipSwCtrl";

            // A header row ("ON"), the switches and the base label row below them.
            rowHeight = Math.Max(minRowHeight, Math.Min(maxRowHeight, (height - 4) / (switchCount + 2)));
            int blockHeight = (switchCount + 1) * rowHeight;
            height = Math.Max(height, blockHeight + rowHeight);
            blockTop = Math.Max(0, height - rowHeight - blockHeight);

            body = new Panel();
            body.Name = "body";
            body.BackColor = color;
            body.Location = new Point(0, blockTop);
            body.Size = new Size(controlWidth, blockHeight);
            this.Controls.Add(body);

            lbOn = new Label();
            lbOn.Name = "lbOn";
            lbOn.Text = "ON";
            lbOn.ForeColor = Color.White;
            lbOn.Location = new Point(4, (rowHeight - 18) / 2);
            lbOn.Size = new Size(controlWidth - 8, 18);
            body.Controls.Add(lbOn);

            ckSwitch = new CheckBox[switchCount];
            for (int i = 0; i < switchCount; i++)
            {
                CheckBox ck = new CheckBox();
                ck.Name = "ckSwitch" + i;
                ck.Text = (i + 1).ToString();
                ck.ForeColor = Color.White;
                // The switch shows the module; a click must not change it.
                ck.AutoCheck = false;
                ck.TabStop = false;
                ck.Location = new Point(4, (1 + RowOf(i)) * rowHeight + (rowHeight - 20) / 2);
                ck.Size = new Size(controlWidth - 8, 20);
                body.Controls.Add(ck);
                ckSwitch[i] = ck;
            }

            this.Size = new Size(controlWidth, height);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row of switch index counted from the top of the switch block.
        /// </summary>
        private int RowOf(int index)
        {
            return firstOnTop ? index : switchCount - 1 - index;
        }
        #endregion

        #region public members
        /// <summary>
        /// Vertical position, in the coordinates of the control's parent, for a label of the
        /// height of the windows' base label beside switch index.
        /// </summary>
        public int SwitchLocation(int index)
        {
            if (index < 0) index = 0;
            if (index >= switchCount) index = switchCount - 1;
            return this.Top + blockTop + (1 + RowOf(index)) * rowHeight + Math.Max(0, (rowHeight - labelHeight) / 2);
        }

        /// <summary>
        /// The state switch index showed at the last UpdateDipSwitch: 1 ON, 0 OFF (0 also for an
        /// index beyond the switches).
        /// </summary>
        public int GetDipStatus(int index)
        {
            if (index < 0 || index >= switchCount)
                return 0;
            return switchState[index];
        }

        /// <summary>
        /// Reads the switches from the module into dipArray (online over DCON; offline, over
        /// Modbus or when the module does not answer, dipArray keeps what it holds), shows its
        /// bits (1 = ON) on the switches and derives, as described for the class:
        /// hardwareConfig, true when the switches set the configuration (the software
        /// configuration switch is OFF; offline there is no module, so it is false);
        /// hardwareAddress, hardwareFormat and hardwareTypeCode, the address, data format (FF
        /// bits 1-0) and type code the module currently uses;
        /// changed, true when a switch or hardwareConfig differs from the last call, and on the
        /// first call, so the window reads the configuration again.
        /// A missing or short array counts as switches OFF.
        /// </summary>
        public void UpdateDipSwitch(byte[] dipArray, ref int hardwareAddress, ref bool hardwareConfig, ref int hardwareFormat, ref int hardwareTypeCode, ref bool changed)
        {
            if (dipArray != null && !IsOffline && gIO.useProtocol < (short)ProtocolID.Modbus_RTU)
                ReadSwitches(dipArray);
            for (int i = 0; i < switchCount; i++)
            {
                int bit = BitOfSwitch(i);
                byte state = (dipArray != null && bit >= 0 && bit < dipArray.Length && dipArray[bit] == 1) ? (byte)1 : (byte)0;
                switchState[i] = state;
                ckSwitch[i].Checked = (state == 1);
            }

            int softwareBit = SoftwareConfigBit();
            bool softwareConfig = (dipArray != null && softwareBit < dipArray.Length && dipArray[softwareBit] == 1);
            bool isHardware = !IsOffline && !softwareConfig;

            bool differs = (lastState == null) || (isHardware != lastHardwareConfig);
            if (lastState != null)
            {
                for (int i = 0; i < switchCount; i++)
                    if (lastState[i] != switchState[i])
                        differs = true;
            }
            lastState = (byte[])switchState.Clone();
            lastHardwareConfig = isHardware;

            hardwareConfig = isHardware;
            hardwareAddress = gIO.netAddress;
            hardwareFormat = gIO.FF & 3;
            hardwareTypeCode = gIO.TT & 0xFF;
            changed = differs;
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Index of the switch read in the module's DCON table, which gets it when it lacks it (a
        /// table loaded again starts without it). A table with sample replies gets one too.
        /// </summary>
        private int ReadCommandIndex()
        {
            int index = gIO.dconTitleList.IndexOf(readCmdName);
            if (index >= 0 && index < gIO.dconCmdList.Count)
                return index;
            if (gIO.dconRecList.Count == gIO.dconCmdList.Count && gIO.dconRecList.Count > 0)
                gIO.dconRecList.Add("!000002");
            gIO.dconTitleList.Add(readCmdName);
            gIO.dconCmdList.Add(readCmd);
            return gIO.dconCmdList.Count - 1;
        }

        /// <summary>
        /// Sends the table's switch read at the module's present address; a reply !AAhhhh fills
        /// dipArray[0..15]. Returns 0, the transport's code, or 4 for another reply.
        /// </summary>
        private short ReadSwitches(byte[] dipArray)
        {
            string entry = gIO.dconCmdList[ReadCommandIndex()];
            CmdDebug p = new CmdDebug(readCmdName);
            p.cmdType = (short)Var.dType.digital_read;
            p.cmd = entry.Substring(0, 1) + gIO.netAddress.ToString("X2") + entry.Substring(3);
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            short ret = IOAPI.doDCONCmd(gIO, p, ref readCnt, p.cmd, ref rec, ref wT);
            if (ret != 0)
                return ret;
            uint bits;
            if (rec.Length < 7 || rec[0] != '!' || !uint.TryParse(rec.Substring(3, 4), System.Globalization.NumberStyles.HexNumber, null, out bits))
                return Var.RESPONSE_FORMAT_WRONG;
            Protocol.toBinary(bits, Math.Min(16, dipArray.Length), dipArray);
            return 0;
        }

        private string ModuleID
        {
            get { return (gIO.module != null && gIO.module.ID != null) ? gIO.module.ID : string.Empty; }
        }

        /// <summary>
        /// Index in dipArray of the bit that switch index shows: iSN201 has its switches at bits
        /// 5 down to 2 (frmDL110.cs), every other module at bits 0 up.
        /// </summary>
        private int BitOfSwitch(int index)
        {
            if (ModuleID.IndexOf("iSN201") >= 0 && switchCount == 4)
                return 5 - index;
            return index;
        }

        /// <summary>
        /// Index in dipArray of the bit that selects software configuration (1) or hardware
        /// configuration (0); see the class summary for where each comes from.
        /// </summary>
        private int SoftwareConfigBit()
        {
            string id = ModuleID;
            if (id.IndexOf("iSN201") >= 0)
                return 4;
            if (id.IndexOf("iSN") >= 0 || id.IndexOf("LC291") >= 0 || id == "LC103" || id == "LC131")
                return 2;
            return 1;
        }
        #endregion
    }
}
