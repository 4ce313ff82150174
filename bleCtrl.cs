using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// A Bluetooth LE module's link, shown by the module windows in place of ConfigCtrl (or on
    /// their Bluetooth page): the module, its station address, the protocol in use and the MAC
    /// address, as the CIO holds them. The protocol layer has no command that reads or writes a
    /// module's Bluetooth settings, so the boxes are read-only and nothing is sent to the module.
    /// </summary>
    public class bleCtrl : System.Windows.Forms.UserControl
    {
        private const int rowHeight = wifiConfig.rowHeight, labelWidth = wifiConfig.labelWidth, boxWidth = wifiConfig.boxWidth;

        private CIO gIO;
        private bool offlineFlag = false;

        private TextBox txtModule, txtAddress, txtProtocol, txtMAC;

        /// <summary>
        /// Builds the boxes and fills them from the CIO.
        /// </summary>
        public bleCtrl(CIO io, bool offline)
            : base()
        {
            gIO = io;
            offlineFlag = offline;
            InitializeComponent();
            ShowLink();
        }

        #region layout
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "bleCtrl";
            this.Location = new Point(10, 10);

            int row = 0;
            txtModule = AddRow("Module", row++);
            txtAddress = AddRow("Address", row++);
            txtProtocol = AddRow("Protocol", row++);
            txtMAC = AddRow("MAC Address", row++);

            this.Size = new Size(labelWidth + 5 + boxWidth + 5, row * rowHeight);
            this.ResumeLayout(false);
        }

        private TextBox AddRow(string text, int row)
        {
            return wifiConfig.AddRow(this, text, row);
        }
        #endregion

        #region helpers
        private bool IsOffline
        {
            get { return offlineFlag || gIO.isOffline; }
        }

        /// <summary>
        /// Address as "1[01h]", like ConfigCtrl's address list.
        /// </summary>
        private void ShowLink()
        {
            txtModule.Text = (gIO.module != null ? gIO.module.ID : string.Empty) + (IsOffline ? " (offline)" : string.Empty);
            txtAddress.Text = (gIO.netAddress >= 0) ? string.Format("{0}[{0:X2}h]", gIO.netAddress) : string.Empty;
            short protocol = gIO.isRemote ? gIO.wantSetProtocol : gIO.useProtocol;
            txtProtocol.Text = (protocol >= 0 && protocol < Var.protocolStr.Length) ? Var.protocolStr[protocol] : protocol.ToString();
            txtMAC.Text = gIO.MAC ?? string.Empty;
        }
        #endregion
    }
}
