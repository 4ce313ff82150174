using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A Wi-Fi module's network settings, shown by the module windows in place of ConfigCtrl
    /// when the module is reached over Modbus TCP: the IP address and TCP port the program talks
    /// to, DHCP, network mask, gateway and MAC address, as the CIO holds them. The protocol
    /// layer has no command that reads or writes a module's Wi-Fi settings (SSID, password,
    /// mode or address), so the boxes are read-only and nothing is sent to the module.
    /// </summary>
    public class wifiConfig : System.Windows.Forms.UserControl
    {
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        internal const int rowHeight = 30, labelWidth = 110, boxWidth = 200;

        private CIO gIO;
        private bool offlineFlag = false;

        private TextBox txtModule, txtProtocol, txtIP, txtPort, txtDHCP, txtMask, txtGateway, txtMAC;

        /// <summary>
        /// Builds the boxes only; LoadConfig fills them.
        /// </summary>
        public wifiConfig(CIO io, bool offline)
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
            this.Name = "wifiConfig";
            this.Location = new Point(10, 10);

            int row = 0;
            txtModule = AddRow("Module", row++);
            txtProtocol = AddRow("Protocol", row++);
            txtIP = AddRow("IP Address", row++);
            txtPort = AddRow("TCP Port", row++);
            txtDHCP = AddRow("DHCP", row++);
            txtMask = AddRow("Mask", row++);
            txtGateway = AddRow("Gateway", row++);
            txtMAC = AddRow("MAC Address", row++);

            this.Size = new Size(labelWidth + 5 + boxWidth + 5, row * rowHeight);
            this.ResumeLayout(false);
        }

        private TextBox AddRow(string text, int row)
        {
            return AddRow(this, text, row);
        }

        /// <summary>
        /// A label and a read-only box in row row of parent (bleCtrl lays out its rows so too).
        /// </summary>
        internal static TextBox AddRow(Control parent, string text, int row)
        {
            Label lb = new Label();
            lb.Name = "lb" + text.Replace(" ", string.Empty);
            lb.Text = text;
            lb.Location = new Point(0, row * rowHeight + 3);
            lb.Size = new Size(labelWidth, 20);
            parent.Controls.Add(lb);

            TextBox txt = new TextBox();
            txt.Name = "txt" + text.Replace(" ", string.Empty);
            txt.ReadOnly = true;
            txt.Location = new Point(labelWidth + 5, row * rowHeight);
            txt.Size = new Size(boxWidth, 24);
            parent.Controls.Add(txt);
            return txt;
        }
        #endregion

        #region public members
        /// <summary>
        /// Shows the network settings the CIO holds.
        /// </summary>
        public void LoadConfig()
        {
            txtModule.Text = (gIO.module != null ? gIO.module.ID : string.Empty) + (IsOffline ? " (offline)" : string.Empty);
            short protocol = gIO.isRemote ? gIO.wantSetProtocol : gIO.useProtocol;
            txtProtocol.Text = (protocol >= 0 && protocol < Var.protocolStr.Length) ? Var.protocolStr[protocol] : protocol.ToString();
            txtIP.Text = gIO.IP ?? string.Empty;
            txtPort.Text = (gIO.tcpPort > 0) ? gIO.tcpPort.ToString() : string.Empty;
            txtDHCP.Text = (gIO.DHCP != 0) ? "Enabled" : "Disabled";
            txtMask.Text = gIO.Mask ?? string.Empty;
            txtGateway.Text = gIO.Gateway ?? string.Empty;
            txtMAC.Text = gIO.MAC ?? string.Empty;
        }

        /// <summary>
        /// The windows' Setting button under Modbus TCP. No protocol function writes Wi-Fi
        /// settings, so nothing is sent: the boxes are shown again and the user is told. Returns
        /// 0, since the link to the module is unchanged (a window closes on any other value).
        /// </summary>
        public short UpdateWiFiConfig()
        {
            LoadConfig();
            EventCenter.Raise("The Wi-Fi settings of " + gIO.module.ID + " can not be written from here; nothing was sent.", "Set Wi-Fi configuration");
            return 0;
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }
        #endregion
    }
}
