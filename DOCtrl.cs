/*
 * A WinForms user control that shows and edits a module's digital outputs, with one check box per
 * channel and a hex readout of the packed output word. Three radio buttons choose what the boxes
 * show: the live output state, the stored power-on value or the stored safe value. UpdateDO
 * refreshes the display for whichever mode is selected. The doBit array is the shared state: reads
 * refresh it, box clicks change it, and the two Set buttons pack it into the power-on or safe
 * word. Modules with analog channels store both words through one AIProtocol call, and other
 * modules use separate DIOProtocol calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Hosts the designer-built labels, buttons and radio buttons, and adds the channel check boxes
    /// at run time. The constructor must run InitializeComponent before InitDO, because InitDO
    /// places every box relative to lbDOBit and the other designer controls.
    /// </summary>
    public class DOCtrl : UserControl
    {
        #region Components
        private IContainer components;
        private Label lbDOStatus;
        private RadioButton rdo_SA;
        private RadioButton rdo_PO;
        private RadioButton rdo_DO;
        private Button btnSafeValue;
        private Button btnPowerOn;

        /// <summary>
        /// The module connection that supplies everything the layout and protocol calls depend on:
        /// doCh, aiCh, aoCh, ID, remote8K, autoConfig, isOffline and useProtocol. It is passed to
        /// every protocol call.
        /// </summary>
        private CIO gIO;
        /// <summary>
        /// Set from the constructor. When it is true and the module uses no protocol (useProtocol
        /// &lt; 1), reads return OffLineDO instead of querying the module.
        /// </summary>
        private bool OffLineFlag;
        /// <summary>
        /// One check box per output channel, where index i holds channel i. Each box's Tag carries
        /// the same index, and DOButtonHandler uses it to find the bit it changes.
        /// </summary>
        private CheckBox[] btnDO = null;
        private bool hasSafeValue = true;
        /// <summary>
        /// Gates ckEnablePowerON_CheckStateChanged. While it is false, setting
        /// ckEnablePowerON.Checked from code does not send any command to the module.
        /// </summary>
        private bool activated;
        /// <summary>
        /// One byte per channel, holding 0 or 1, and bit i of a packed word equals doBit[i].
        /// UpdateDO replaces the whole array after a successful read, and DOButtonHandler changes
        /// single entries.
        /// </summary>
        private byte[] doBit = null;
        /// <summary>
        /// The packed output word kept for offline use. It is seeded from the power-on value in
        /// InitDO and overwritten by non-protocol writes in DOButtonHandler.
        /// </summary>
        private uint OffLineDO = 0;
        /// <summary>
        /// The last safe word read or written through the combined analog-module call.
        /// </summary>
        private uint safeValue = 0;
        /// <summary>
        /// The last power-on word read or written through the combined analog-module call.
        /// </summary>
        private uint powerONValue = 0;
        /// <summary>
        /// Per-channel power-on bits for modules with analog channels. GetPowerOnSafeConfig unpacks
        /// them, btnPowerOn_Click overwrites them from doBit, and SetPowerOnSafeValue packs them
        /// again.
        /// </summary>
        public byte[] powerOnBit;
        /// <summary>
        /// Per-channel safe bits, handled the same way as powerOnBit but written by
        /// btnSafeValue_Click.
        /// </summary>
        public byte[] safeBit;
        /// <summary>
        /// Name of the executing assembly, filled in by the constructor.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;
        private CheckBox ckEnablePowerON;
        private Label lbDOHex;
        /// <summary>
        /// True while EnableAlarmLock has at least one channel locked. The UpdateDO path for
        /// modules without auto-config then disables both Set buttons and leaves each box's Enabled
        /// state as EnableAlarmLock set it.
        /// </summary>
        private bool lockOutput = false;
        private Label lbDOBit;

        #endregion
        #region DO constructor
        /// <summary>
        /// Records assembly identity, builds the designer controls and then the channel boxes, and
        /// runs the text-localisation pass last so that the run-time boxes are included. The local
        /// assemName shadows the field of the same name, so the field is reached through this.
        /// </summary>
        public DOCtrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString(); 
            InitializeComponent();
            
            this.onColor = Color.Red;
            this.onForeColor = Color.DimGray;
            this.offColor = Color.FromArgb(64, 0, 0);
            this.offForeColor = Color.LightGray;
            gIO = io;
            OffLineFlag = ifOffline;
            // The array sizes come from DOCh, read once here. Later loops over DOCh assume the
            // module's channel count does not grow after construction.
            btnDO = new CheckBox[DOCh];
            doBit = new byte[DOCh];
            InitDO();
            
            // Set only after InitDO has finished, so no checkbox change made during setup can
            // reach the device.
            this.activated = true;
            // GetUIText registers the current texts with gIO before LoadUIText replaces them. The
            // order matters because LoadUIText looks up the entries in gIO that this call
            // supplies.
            this.GetUIText();
            this.LoadUIText();
        }

        #region InitDO
        /// <summary>
        /// Creates and places the channel boxes, arranges the remaining controls around them, hides
        /// controls by module type, sizes the control, and finally loads the stored power-on and
        /// safe values. Any exception is caught and reported, and the control is left as far as it
        /// was built.
        /// </summary>
        private void InitDO()
        {
            try
            {
                int x_margin = 20;  
                int x_width = 65;
                int x_space = 15;

                int y_height = 22;

                int y = 0;
                int row = 0;
                btnDO = new CheckBox[DOCh];
                // Allocated here so that GetPowerOnSafeConfig, called later in this method through
                // LoadPO, has arrays of DOCh entries to unpack into.
                this.powerOnBit = new byte[DOCh];
                this.safeBit = new byte[DOCh];
                // The first row of boxes starts 5 pixels below the "Bit Status" label. At the
                // designer size (Top 10, Height 23) this gives y = 38.
                y = this.lbDOBit.Top + this.lbDOBit.Height + 5;

                for (int i = 0; i < DOCh; i++)
                {
                    // Three or more channels are laid out in rows of eight below the label. One or
                    // two channels sit in a single line to the right of the label.
                    if (DOCh > 2)
                    {
                        // Each new row is placed 2 pixels below the first box of the row above,
                        // and row 0 keeps the starting y. For example, with 10 channels, channel
                        // 10 is in row 1, column 2: x = 20 + 2 × (65 + 15) = 180, and y = 38 + 22
                        // + 2 = 62.
                        row = i / 8;
                        if (row > 0)
                            y = this.btnDO[(row - 1) * 8].Top + this.btnDO[(row - 1) * 8].Height + 2;

                        btnDO[i] = new CheckBox();
                        btnDO[i].Width = x_width;
                        btnDO[i].Height = y_height;
                        btnDO[i].Name = "DO" + i.ToString();
                        btnDO[i].Text = "CH:" + i.ToString("D2");
                        btnDO[i].Tag = i;
                        btnDO[i].ForeColor = Color.Black;
                        btnDO[i].Location = new Point(x_margin + (i % 8) * (btnDO[i].Width + x_space), y);
                    }
                    else
                    {
                        btnDO[i] = new CheckBox();
                        btnDO[i].Width = x_width;
                        btnDO[i].Height = y_height;
                        btnDO[i].Name = "DO" + i.ToString();
                        btnDO[i].Text = "CH:" + i.ToString("D2");
                        btnDO[i].Tag = i;
                        btnDO[i].ForeColor = Color.Black;
                        // Here x starts at the label's right edge, so channel 1 sits at 20 + 70 +
                        // 80 = 170 with the designer sizes.
                        btnDO[i].Location = new Point(lbDOBit.Left + lbDOBit.Width + (i % 8) * (btnDO[i].Width + x_space), lbDOBit.Top);
                    }
                    // Every box shares one click handler, which finds its channel through Tag.
                    btnDO[i].Click += DOButtonHandler;
                    this.Controls.Add(btnDO[i]);
                }
                if (DOCh > 2)
                {
                    // The status label and the hex readout move to just below the last row of
                    // boxes.
                    this.lbDOStatus.Location = new Point(this.lbDOBit.Left, this.btnDO[DOCh - 1].Top + this.btnDO[DOCh - 1].Height + 5);
                    this.lbDOHex.Left = this.lbDOStatus.Left + this.lbDOStatus.Width;
                    this.lbDOHex.Top = this.lbDOStatus.Top;
                }

                // Remote 8K modules with outputs show the enable-power-on check box. Its initial
                // state, and whether the power-on button is enabled, are read from the device
                // before the buttons are placed under it.
                if (this.gIO.module.remote8K && this.gIO.module.doCh > 0)
                {
                    this.ckEnablePowerON.Visible = true;
                    this.Get8KDOPowerONStatus();
                    this.ckEnablePowerON.Location = new Point(btnDO[0].Left, this.btnDO[DOCh - 1].Top + 60);
                    this.btnPowerOn.Location = new Point(this.btnDO[0].Left, this.ckEnablePowerON.Top + 40);
                }
                else
                {
                    
                    // Without the 8K check box, the power-on button goes beside the hex readout,
                    // and the three mode radio buttons are stacked 5 pixels apart under it.
                    if (DOCh > 2)
                    {
                        this.btnPowerOn.Location = new Point(this.lbDOHex.Left + this.lbDOHex.Width + 15, this.lbDOStatus.Top);
                        this.rdo_DO.Location = new Point(this.lbDOHex.Left, this.btnPowerOn.Top + this.btnPowerOn.Height + 5);
                        this.rdo_PO.Location = new Point(this.rdo_DO.Left, this.rdo_DO.Top + this.rdo_DO.Height + 5);
                        this.rdo_SA.Location = new Point(this.rdo_PO.Left, this.rdo_PO.Top + this.rdo_PO.Height + 5);
                    }
                    else
                    {
                        // With one or two channels the status and hex labels are hidden, and the
                        // buttons and radio buttons go under the box line instead.
                        this.lbDOHex.Visible = false;
                        this.lbDOStatus.Visible = false;
                        this.btnPowerOn.Location = new Point(this.lbDOBit.Left, this.btnDO[DOCh - 1].Top + this.btnDO[DOCh - 1].Height + 10);
                        this.rdo_DO.Location = new Point(this.btnPowerOn.Left, this.btnPowerOn.Top + this.btnPowerOn.Height + 5);
                        this.rdo_PO.Location = new Point(this.rdo_DO.Left, this.rdo_DO.Top + this.rdo_DO.Height + 5);
                        this.rdo_SA.Location = new Point(this.rdo_PO.Left, this.rdo_PO.Top + this.rdo_PO.Height + 5);
                    }
                }

                // For this module ID, all Set and mode controls are hidden and channel 0 cannot be
                // toggled. The status label is renamed to show relay state instead.
                if (gIO.module.ID == "PIR130")
                {
                    btnSafeValue.Visible = false;
                    rdo_DO.Visible = false;
                    rdo_PO.Visible = false;
                    rdo_SA.Visible = false;
                    btnPowerOn.Visible = false;
                    btnDO[0].Enabled = false;
                    this.lbDOStatus.Text = "Relay Status";
                }
                else
                {
                    this.btnSafeValue.Location = new Point(this.btnPowerOn.Left + this.btnPowerOn.Width + 5, this.btnPowerOn.Top);
                }
                // IDs starting with "XV", and LC101, get no safe-value controls. Substring(0, 2)
                // throws for an ID shorter than two characters, and the catch at the end of this
                // method reports that.
                if (gIO.module.ID.Substring(0, 2) == "XV" || gIO.module.ID == "LC101")
                {
                    this.btnSafeValue.Visible = false;
                    this.rdo_SA.Visible = false;
                }

                // Online protocol modules whose ID starts with "70" also lose the safe-value
                // controls when their firmware, converted by DCONDatabase.ToFirmware, is below
                // 512.
                if (gIO.isOffline == false && gIO.useProtocol > 0 && gIO.module.ID.Substring(0, 2) == "70" &&DCONDatabase.ToFirmware(gIO.module.Firmware) < 512)
                {
                    this.btnSafeValue.Visible = false;
                    this.rdo_SA.Visible = false;
                }
                // The height leaves 80 pixels under the last radio button. The width spans either
                // to the safe-value button, when there are fewer than 8 channels, or to the eighth
                // box of the first row.
                this.Height = this.rdo_SA.Top + this.rdo_SA.Height + 80;
                if (DOCh < 8)
                {
                    this.Width = btnSafeValue.Left + this.btnSafeValue.Width + 80;
                }
                else
                {
                    this.Width = btnDO[7].Left + btnDO[7].Width + 20;
                }


                // In offline mode, the stored power-on word seeds OffLineDO, so the first offline
                // read shows that value.
                if (OffLineFlag)
                {
                    byte[] bit = new byte[DOCh];
                    CmdDebug cmdDbg = new CmdDebug("GetDOPowerON");
                    uint ui_DIO = 0;
                    DIOProtocol.GetDOPowerON(gIO, ref cmdDbg, ref ui_DIO, bit);
                    OffLineDO = ui_DIO;
                }

                // Auto-configured modules that are online cannot have their power-on or safe
                // values set from here.
                if (gIO.module.autoConfig == true && !gIO.isOffline)
                {
                    this.btnPowerOn.Enabled = false;
                    this.btnSafeValue.Enabled = false;
                }
                // The later of these two loads decides the label text and the box states until
                // UpdateDO runs. For modules with analog channels, GetPowerOnSafeConfig only fills
                // powerOnBit and safeBit at this point, because rdo_DO starts checked.
                LoadPO();
                
                if (this.gIO.module.ID.Substring(0, 2) != "XV" && gIO.module.ID != "LC101")
                    this.LoadSafe();
            }
            catch (Exception ex)
            {
                // Reports the message through the application's event channel rather than
                // rethrowing.
                EventCenter.Raise(ex.Message, "Init DO failed ");
            }
        }
        #endregion

        /// <summary>
        /// Reads whether the 8K power-on value is enabled; a result of 1 means enabled. It mirrors
        /// that result into both the check box and the power-on button. The activated flag is
        /// cleared around the update so that changing Checked here sends nothing back to the
        /// device.
        /// </summary>
        private void Get8KDOPowerONStatus()
        {
            this.activated = false;
            if (this.gIO.module.remote8K && this.gIO.module.doCh > 0)
            {
                CmdDebug cmdDbg = new CmdDebug("GetPowerONStatus");
                short s_Result = 0;
                DIOProtocol.GetPowerONStatus(this.gIO, ref cmdDbg, ref s_Result);
                if (s_Result == 1)
                {
                    this.btnPowerOn.Enabled = true;
                    this.ckEnablePowerON.Checked = true;
                }
                else
                {
                    this.btnPowerOn.Enabled = false;
                    this.ckEnablePowerON.Checked = false;
                }
            }
            this.activated = true;
        }

        #region DOButtonHandler
        /// <summary>
        /// Writes a clicked box's new state to the module, but only in "Read DO" mode. In the other
        /// modes the click changes only the box on screen.
        /// </summary>
        private void DOButtonHandler(object sender, EventArgs e)
        {
            if (rdo_DO.Checked == true)
            {
                short ch = 0;
                CmdDebug cmdDbg = new CmdDebug("");
                // waitFlag is raised before waitReady and lowered afterward, whether or not
                // waitReady succeeded.
                Var.waitFlag = true;

                if (Var.waitReady())
                {
                    cmdDbg = new CmdDebug("DO_");
                    uint ui_DIO = 0;
                    // The channel number comes from the box's Tag, which InitDO set to the box's
                    // index.
                    ch = Int16.Parse(((CheckBox)sender).Tag.ToString());
                    if (btnDO[ch].Checked == true)
                    {
                        doBit[ch] = 1;
                    }
                    else
                    {
                        doBit[ch] = 0;
                    }

                    // Protocol modules take a single-bit write. Other modules get the whole word
                    // rebuilt from doBit, so every other channel is written with its last known
                    // value.
                    if (gIO.useProtocol > 0)
                    {
                        DIOProtocol.WriteDOBit(this.gIO, ref cmdDbg, ch, doBit[ch]);
                    }
                    else
                    {
                        for (int idx = 0; idx < DOCh; idx++)
                        {
                            // Packs bit idx into position idx. For example, doBit {1, 0, 1} gives
                            // 1 + 4 = 5.
                            ui_DIO += (uint)(doBit[idx] << idx);
                        }
                        if (!gIO.isOffline)
                        {
                            DIOProtocol.WriteDO(this.gIO, ref cmdDbg, ui_DIO);
                        }
                        // Stored even when online, so a later switch to offline reads starts from
                        // the last written word.
                        OffLineDO = ui_DIO;
                    }
                }
                Var.waitFlag = false;
            }
        }
        #endregion

        #region EnableAlarmLock
        /// <summary>
        /// Enables or disables each channel box from a lock array, which needs at least doCh
        /// entries (1 = locked). For example, lockBit {0, 1, 0, 0} disables channel 1 and sets
        /// lockOutput.
        /// </summary>
        public void EnableAlarmLock(byte[] lockBit)
        {
            // Cleared first, so lockOutput ends up true only if this call finds a locked channel.
            lockOutput = false;
            for (int idx = 0; idx < gIO.module.doCh; idx++)
            {
                if (lockBit[idx] == 1)
                {
                    lockOutput = true;
                    btnDO[idx].Enabled = false;
                }
                else
                {
                    btnDO[idx].Enabled = true;
                }
            }
        }
        #endregion

        #region UpdateDO
        /// <summary>
        /// Refreshes the display for the selected mode. In "Read DO" it reads the outputs and shows
        /// them as editable boxes. In the power-on and safe modes it reloads the stored value into
        /// disabled boxes and disables both Set buttons.
        /// </summary>
        public void UpdateDO()
        {
            if (rdo_DO.Checked == true)
            {
                short iErrCode = 0;
                CmdDebug cmdDbg = new CmdDebug("GetPower_Safe_AI");

                // These enables are provisional. The path for modules without auto-config below
                // overrides them for 8K, locked and PIR130 modules.
                this.btnPowerOn.Enabled = true;
                this.btnSafeValue.Enabled = true;
                this.lbDOStatus.Text = "DO Value";                
                this.lbDOStatus.BackColor = this.BackColor;

                // The path for online auto-configured modules. After a good read, every box is
                // enabled, and the Set buttons keep the state enabled just above.
                if (this.gIO.module.autoConfig == true && !this.OffLineFlag && !this.gIO.isOffline)
                {
                    uint dout = 0;
                    byte[] bit = new byte[this.gIO.module.doCh];
                    cmdDbg = new CmdDebug("ReadDO");

                    if (this.OffLineFlag && this.gIO.useProtocol < 1)
                    {
                        dout = OffLineDO;
                        Protocol.toBinary(dout, DOCh, bit);
                        iErrCode = 0;
                    }
                    else
                        iErrCode = DIOProtocol.ReadDO(this.gIO, ref cmdDbg, ref dout, bit);
                    if (iErrCode == 0)
                    {
                        // The hex readout is updated only when it is visible, since it is hidden
                        // for one- and two-channel modules.
                        if (this.lbDOHex.Visible == true)
                        {
                            this.lbDOHex.BackColor = Color.DimGray;
                            this.lbDOHex.ForeColor = Color.White;
                            if (DOCh <= 8)
                                this.lbDOHex.Text = dout.ToString("X2") + "h";
                            else if (DOCh > 8 && DOCh <= 16)
                                this.lbDOHex.Text = dout.ToString("X4") + "h";
                            else
                                this.lbDOHex.Text = dout.ToString("X8") + "h";
                        }
                        // The fresh read replaces doBit, so later clicks and Set buttons work from
                        // the module's actual state.
                        this.doBit = bit;
                        for (int i = 0; i < DOCh; i++)
                        {
                            this.btnDO[i].Enabled = true;
                            if (bit[i] == 1)
                            {
                                this.btnDO[i].Checked = true;
                            }
                            else
                            {
                                this.btnDO[i].Checked = false;
                            }
                        }          
                    }
                }
                else
                {
                    // For 8K modules, the power-on button follows the enable check box. Otherwise
                    // an alarm lock disables it, and PIR130 never re-enables it.
                    if (this.gIO.module.remote8K && this.gIO.module.doCh > 0)
                    {
                        if (this.ckEnablePowerON.Checked)
                            this.btnPowerOn.Enabled = true;
                        else
                            this.btnPowerOn.Enabled = false;
                    }
                    else if (this.lockOutput)
                        btnPowerOn.Enabled = false;
                    else
                        if (this.gIO.module.ID != "PIR130") //PIR130 does not support, opening this will cause offline problom
                            btnPowerOn.Enabled = true;
                    // The safe-value button is disabled by an alarm lock and is never re-enabled
                    // for PIR130.
                    if (this.lockOutput)
                        btnSafeValue.Enabled = false;
                    else
                        if (this.gIO.module.ID != "PIR130") //PIR130 does not support, opening this will cause offline problom
                            btnSafeValue.Enabled = true;

                    uint dout = 0;
                    byte[] bit = new byte[this.gIO.module.doCh];

                    cmdDbg = new CmdDebug("ReadDO");
                    // Offline modules that use no protocol unpack OffLineDO into bits instead of
                    // reading the device.
                    if (this.OffLineFlag && this.gIO.useProtocol < 1)
                    {
                        dout = OffLineDO;
                        Protocol.toBinary(dout, DOCh, bit);
                        iErrCode = 0;
                    }
                    else
                        iErrCode = DIOProtocol.ReadDO(this.gIO, ref cmdDbg, ref dout, bit);
                    if (iErrCode == 0)
                    {
                        this.lbDOHex.BackColor = Color.DimGray;
                        this.lbDOHex.ForeColor = Color.White;
                        // The hex width follows the channel count. With up to 8 channels, 5 shows
                        // as "05h"; with 9 to 16, 0x1A3 shows as "01A3h"; with more, eight digits
                        // are used.
                        if (DOCh <= 8)
                            this.lbDOHex.Text = dout.ToString("X2") + "h";
                        else if (DOCh > 8 && DOCh <= 16)
                            this.lbDOHex.Text = dout.ToString("X4") + "h";
                        else
                            this.lbDOHex.Text = dout.ToString("X8") + "h";
                        this.doBit = bit;
                        for (int i = 0; i < DOCh; i++)
                        {
                            // EnableAlarmLock has set each output while an alarm locks them.
                            if (!this.lockOutput)
                                this.btnDO[i].Enabled = true;
                            if (bit[i] == 1)
                            {
                                this.btnDO[i].Checked = true;
                            }
                            else
                            {
                                this.btnDO[i].Checked = false;
                            }
                        }
                    }
                    return;
                }
            }
            else if (rdo_PO.Checked == true)
            {
                // The power-on and safe modes are view-only, so both Set buttons are disabled
                // before the reload.
                btnSafeValue.Enabled = false;
                btnPowerOn.Enabled = false;
                LoadPO();
            }
            else if (rdo_SA.Checked == true)
            {

                btnSafeValue.Enabled = false;
                btnPowerOn.Enabled = false;
                LoadSafe();
            }
        }
        #endregion

        #region LoadPO
        /// <summary>
        /// Sets the label, then shows the stored power-on value. Modules with any analog channel
        /// read it through the combined AI call, and others use GetDOPowerON.
        /// </summary>
        public void LoadPO()
        {
            
            this.lbDOStatus.Text = "Power On Value";
            if (this.gIO.module.aiCh > 0 || this.gIO.module.aoCh > 0)
                this.GetPowerOnSafeConfig();
            else
                this.UpdatePO();
        }
        #endregion

        #region LoadSafe
        /// <summary>
        /// Shows the stored safe value in disabled boxes. XV-prefixed IDs and LC101 do nothing
        /// here.
        /// </summary>
        public void LoadSafe()
        {
            if (this.gIO.module.ID.Substring(0, 2) != "XV" && gIO.module.ID != "LC101")
            {
                uint dout = 0;
                byte[] bit = new byte[this.DOCh];
                CmdDebug cmdDbg;
                short ret = -1;


                // The label changes before the branch below, so it reads "Safe Value" even when
                // the combined call does not update the boxes.
                this.lbDOStatus.Text = "Safe Value";

                // Modules with analog channels get the safe value from the combined call. That
                // call fills the boxes only when a power-on or safe mode is selected.
                if (this.gIO.module.aiCh > 0 || this.gIO.module.aoCh > 0)
                {
                    this.GetPowerOnSafeConfig();
                    return;
                }
                cmdDbg = new CmdDebug("GetDOSafeValue");
                ret = DIOProtocol.GetDOSafeValue(this.gIO, ref cmdDbg, ref dout, bit);
                if (ret == 0)
                {
                    this.lbDOHex.BackColor = Color.DimGray;
                    this.lbDOHex.ForeColor = Color.White;
                    if (DOCh <= 8)
                        this.lbDOHex.Text = dout.ToString("X2") + "h";
                    else if (DOCh > 8 && DOCh <= 16)
                        this.lbDOHex.Text = dout.ToString("X4") + "h";
                    else
                        this.lbDOHex.Text = dout.ToString("X8") + "h";

                    for (short ch = 0; ch < DOCh; ch++)
                    {
                        // Boxes are disabled so that a stored value cannot be edited by clicking.
                        this.btnDO[ch].Enabled = false;
                        if (bit[ch] == 1)
                        {
                            this.btnDO[ch].Checked = true;
                        }
                        else
                        {
                            this.btnDO[ch].Checked = false;
                        }

                    }

                }
            }
        }
        #endregion
        /// <summary>
        /// Reads the stored power-on word through DIOProtocol and shows it in the hex readout and
        /// in disabled boxes. Nothing changes if the read returns a non-zero code.
        /// </summary>
        private void UpdatePO()
        {
            short iErrCode = 0;
            uint dout = 0;
            byte[] bit = new byte[DOCh];
            CmdDebug cmdDbg = new CmdDebug("GetDOPowerON");

            iErrCode = DIOProtocol.GetDOPowerON(gIO, ref cmdDbg, ref dout, bit);
            if (iErrCode == 0)
            {
                this.lbDOHex.BackColor = Color.DimGray;
                this.lbDOHex.ForeColor = Color.White;
                if (DOCh <= 8)
                    this.lbDOHex.Text = dout.ToString("X2") + "h";
                else if (DOCh > 8 && DOCh <= 16)
                    this.lbDOHex.Text = dout.ToString("X4") + "h";
                else
                    this.lbDOHex.Text = dout.ToString("X8") + "h";
                for (short ch = 0; ch < DOCh; ch++)
                {
                    this.btnDO[ch].Enabled = false;
                    if (bit[ch] == 1)
                    {
                        btnDO[ch].Checked = true;
                    }
                    else
                    {
                        btnDO[ch].Checked = false;
                    }

                }
            }
        }
        /// <summary>
        /// Reads the power-on and safe words together through AIProtocol, caches them, and unpacks
        /// both into powerOnBit and safeBit. It then shows the power-on or safe word, whichever
        /// mode is selected. For example, dout 0x0005 with 4 channels gives powerOnBit {1, 0, 1, 0}
        /// and "05h".
        /// </summary>
        private short GetPowerOnSafeConfig()
        {
            short iErrCode = 0;
            ushort dout = 0;
            ushort sout = 0;
            CmdDebug cmdDbg = new CmdDebug("GetPower_Safe_AI");

            iErrCode = AIProtocol.GetPower_Safe_AI(gIO, ref cmdDbg, ref dout, ref sout);

            if (iErrCode == 0)
            {
                powerONValue = dout;
                safeValue = sout;
                Protocol.toBinary( (uint)dout, gIO.module.doCh, powerOnBit);
                Protocol.toBinary( (uint)sout, gIO.module.doCh, safeBit);
                for (short ch = 0; ch < DOCh; ch++)
                {
                    // Boxes are disabled in every mode, including "Read DO", so they stay disabled
                    // until UpdateDO enables them again.
                    this.btnDO[ch].Enabled = false;
                    if (this.rdo_PO.Checked)
                    {
                        this.lbDOHex.BackColor = Color.DimGray;
                        this.lbDOHex.ForeColor = Color.White;
                        if (DOCh <= 8)
                            this.lbDOHex.Text = dout.ToString("X2") + "h";
                        else if (DOCh > 8 && DOCh <= 16)
                            this.lbDOHex.Text = dout.ToString("X4") + "h";
                        else
                            this.lbDOHex.Text = dout.ToString("X8") + "h";
                        if (powerOnBit[ch] == 1)
                        {
                            btnDO[ch].Checked = true;
                        }
                        else
                        {
                            btnDO[ch].Checked = false;
                        }
                    }
                    else if (this.rdo_SA.Checked)
                    {
                        this.lbDOHex.BackColor = Color.DimGray;
                        this.lbDOHex.ForeColor = Color.White;
                        if (DOCh <= 8)
                            this.lbDOHex.Text = sout.ToString("X2") + "h";
                        else if (DOCh > 8 && DOCh <= 16)
                            this.lbDOHex.Text = sout.ToString("X4") + "h";
                        else
                            this.lbDOHex.Text = sout.ToString("X8") + "h";
                        if (safeBit[ch] == 1)
                        {
                            btnDO[ch].Checked = true;
                        }
                        else
                        {
                            btnDO[ch].Checked = false;
                        }
                    }

                }
            }
            return iErrCode;
        }
        /// <summary>
        /// The output channel count, always read live from the module.
        /// </summary>
        private short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }


        #region btnPowerOn_Click
        /// <summary>
        /// Saves the current doBit pattern as the power-on value, then reloads it for display,
        /// which changes the label and disables the boxes.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            int ch;
            CmdDebug cmdDbg = new CmdDebug("SetDO_PowerON");
            uint ui_DIO = 0;

            // Packs doBit into one word, for example {0, 1, 1} becomes 6. The word is sent only to
            // modules without analog channels.
            for (ch = 0; ch < DOCh; ch++)
            {
                ui_DIO += (uint)(doBit[ch] << ch);
            }
            uint ui = 0;
            for (int idx = 0; idx < DOCh; idx++)
            {
                ui += (uint)(doBit[idx] << idx);
            }
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // Modules with analog channels store power-on and safe values together. Only
                // powerOnBit is replaced here, and the cached safeBit is written back unchanged.
                if (gIO.module.aiCh > 0 || gIO.module.aoCh > 0)
                {
                    for (ch = 0; ch < DOCh; ch++)
                    {
                        powerOnBit[ch] = doBit[ch];
                    }
                    this.SetPowerOnSafeValue();
                }
                else
                    DIOProtocol.SetDOPowerON(gIO, ref cmdDbg, ui_DIO);   //For smart io
            }
            Var.waitFlag = false;

            this.LoadPO();
        }
        #endregion

        #region btnSafeValue_Click
        /// <summary>
        /// Saves the current doBit pattern as the safe value, then reloads it for display.
        /// </summary>
        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            int ch;
            // Here "XV" is looked for anywhere in the ID, while other checks in this control test
            // only the first two characters.
            if (gIO.module.ID.IndexOf("XV") < 0) //XV board does not have this.
            {
                CmdDebug cmdDbg = new CmdDebug("SetDO_SafeValue");
                uint ui_DIO = 0;
                for (ch = 0; ch < DOCh; ch++)
                {
                    ui_DIO += (uint)(doBit[ch] << ch);
                }
                uint ui = 0;
                Var.waitFlag = true;
                if (Var.waitReady())
                {
                    for (int idx = 0; idx < DOCh; idx++)
                    {
                        ui += (uint)(doBit[idx] << idx);
                    }
                    // As with the power-on button, modules with analog channels rewrite both
                    // words, keeping the cached powerOnBit.
                    if (gIO.module.aiCh > 0 || gIO.module.aoCh > 0)
                    {
                        for (ch = 0; ch < DOCh; ch++)
                        {
                            safeBit[ch] = doBit[ch];
                        }
                        this.SetPowerOnSafeValue();
                    }
                    else
                        DIOProtocol.SetSafeValue(gIO, ref cmdDbg, ui);
                }
                Var.waitFlag = false;
                this.LoadSafe();
            }
        }
        #endregion
        /// <summary>
        /// Packs powerOnBit and safeBit into 16-bit words and writes both in one call. For example,
        /// safeBit {1, 1, 0} gives 3. A shift of 16 or more is cut to zero by the ushort cast, so
        /// only channels 0 to 15 are carried. The cached words change only on success.
        /// </summary>
        private short SetPowerOnSafeValue()
        {
            short iErrCode = 0;
            CmdDebug cmdDbg = new CmdDebug("SetPower_Safe_AI");
            ushort pout = 0;
            ushort sout = 0;

            for (int i = 0; i < DOCh; i++)
            {
                pout += (ushort)(powerOnBit[i] << i);
            }
            for (int i = 0; i < DOCh; i++)
            {
                sout += (ushort)(safeBit[i] << i);
            }

            iErrCode = AIProtocol.SetPower_Safe_AI(gIO, ref cmdDbg, pout, sout);

            if (iErrCode == 0)
            {
                powerONValue = pout;
                safeValue = sout;
            }
            return iErrCode;
        }
        #endregion

        #region 8k Power-ON
        /// <summary>
        /// Turns the 8K power-on value on or off on the device whenever the user toggles the check
        /// box. When enabling, it stores the current doBit pattern as the power-on word. It then
        /// reads the status back, so the box and button reflect what the device reports.
        /// </summary>
        private void ckEnablePowerON_CheckStateChanged(object sender, EventArgs e)
        {
            // False while Get8KDOPowerONStatus updates the box from code, which stops that update
            // from being sent back as a new command.
            if(this.activated)
            {
                 Var.waitFlag = true;

                 if (Var.waitReady())
                 {
                     CmdDebug cmdDbg;
                     if (ckEnablePowerON.Checked == false)
                     {
                         cmdDbg = new CmdDebug("DisablePowerOnValue");
                         DIOProtocol.DisablePowerOnValue(this.gIO, ref cmdDbg);
                     }
                     else
                     {
                         cmdDbg = new CmdDebug("SetPowerOnValue");
                         uint ui_DIO = 0;

                         for (int ch = 0; ch < DOCh; ch++)
                         {
                             ui_DIO += (uint)(doBit[ch] << ch);
                         }
                         DIOProtocol.SetDOPowerON(gIO, ref cmdDbg, ui_DIO);
                     }
                     this.Get8KDOPowerONStatus();
                 }
                 Var.waitFlag = false;
            }
        }
        #endregion

        private void DOCtrl_Click(object sender, EventArgs e)
        {

        }
        #region Language
        /// <summary>
        /// Loads the translated texts into gIO, switches every top-level control to Tahoma at its
        /// existing size and style, and replaces any control text that matches an entry of
        /// gIO.uiName with the uiValue entry at the same index.
        /// </summary>
        private void LoadUIText()
        {
            FontStyle tempStyle = FontStyle.Regular;
            float textSize = 10;
            int j = 0;
            Document.LoadUIText(ref this.gIO);
            try
            {
                // Controls are searched up to two TabControl levels deep. Combo boxes are skipped
                // at every level, and text boxes, numeric fields and list boxes are skipped inside
                // tab pages.
                foreach (Control ctrl in this.Controls)
                {
                    tempStyle = ctrl.Font.Style;
                    textSize = ctrl.Font.Size;
                    ctrl.Font = new Font("Tahoma", textSize, tempStyle);
                    if (!(ctrl is ComboBox))
                    {
                        if (ctrl is TabControl)
                        {
                            TabControl tabCtrl1 = (TabControl)ctrl;

                            for (int i = 0; i < tabCtrl1.TabPages.Count; i++)
                            {
                                j = 0;
                                foreach (string name in this.gIO.uiName)
                                {
                                    // The first matching entry wins, and j is the index into the
                                    // parallel uiValue list.
                                    if (tabCtrl1.TabPages[i].Text.Trim() == name)
                                    {
                                        tabCtrl1.TabPages[i].Text = gIO.uiValue[j];
                                        break;
                                    }
                                    j++;
                                }

                                foreach (Control ctrl1 in tabCtrl1.TabPages[i].Controls)
                                {
                                    if (!(ctrl1 is ComboBox) && !(ctrl1 is TextBox) && !(ctrl1 is NumericUpDown) && !(ctrl1 is ListBox))
                                    {
                                        if (ctrl1 is TabControl)
                                        {
                                            TabControl tabCtrl2 = (TabControl)ctrl1;
                                            for (int x = 0; x < tabCtrl2.TabPages.Count; x++)
                                            {
                                                j = 0;
                                                foreach (string name in this.gIO.uiName)
                                                {
                                                    if (tabCtrl2.TabPages[x].Text.Trim() == name)
                                                    {
                                                        tabCtrl2.TabPages[x].Text = gIO.uiValue[j];
                                                        break;
                                                    }
                                                    j++;
                                                }
                                                foreach (Control ctrl2 in tabCtrl2.TabPages[x].Controls)
                                                {
                                                    if (!(ctrl2 is ComboBox) && !(ctrl2 is TextBox) && !(ctrl2 is NumericUpDown) && !(ctrl2 is ListBox))
                                                    {
                                                        j = 0;
                                                        foreach (string name in this.gIO.uiName)
                                                        {
                                                            if (ctrl2.Text.Trim() == name)
                                                            {
                                                                ctrl2.Text = gIO.uiValue[j];
                                                                break;
                                                            }
                                                            j++;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            j = 0;
                                            foreach (string name in this.gIO.uiName)
                                            {
                                                if (ctrl1.Text.Trim() == name)
                                                {
                                                    ctrl1.Text = gIO.uiValue[j];
                                                    break;
                                                }
                                                j++;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else if (!(ctrl is ListBox))
                        {
                            j = 0;
                            foreach (string name in this.gIO.uiName)
                            {
                                if (ctrl.Text.Trim() == name)
                                {
                                    ctrl.Text = gIO.uiValue[j];
                                    break;
                                }
                                j++;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception stops the pass, so controls after the failing one keep their
                // current text.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Registers each control's trimmed name and text with gIO through Document.AddUITextToIO,
        /// walking the same two tab levels as LoadUIText. Controls with empty text are skipped, but
        /// tab pages are always registered.
        /// </summary>
        private void GetUIText()
        {
            string ctrlName = string.Empty;
            string ctrlText = string.Empty;
            try
            {
                foreach (Control ctrl in this.Controls)
                {
                    if (!(ctrl is ComboBox) && !(ctrl is TextBox))
                    {
                        if (ctrl is TabControl)
                        {
                            TabControl tabCtrl1 = (TabControl)ctrl;
                            for (int i = 0; i < tabCtrl1.TabPages.Count; i++)
                            {
                                ctrlName = tabCtrl1.TabPages[i].Name.Trim();
                                ctrlText = tabCtrl1.TabPages[i].Text.Trim();
                                Document.AddUITextToIO(ctrlName, ctrlText, this.gIO);

                                foreach (Control ctrl1 in tabCtrl1.TabPages[i].Controls)
                                {
                                    if (!(ctrl1 is ComboBox) && !(ctrl1 is TextBox) && !(ctrl1 is NumericUpDown) && !(ctrl1 is ListBox))
                                    {
                                        if (ctrl1 is TabControl)
                                        {
                                            TabControl tabCtrl2 = (TabControl)ctrl1;
                                            for (int x = 0; x < tabCtrl2.TabPages.Count; x++)
                                            {
                                                ctrlName = tabCtrl2.TabPages[x].Name.Trim();
                                                ctrlText = tabCtrl2.TabPages[x].Text.Trim();
                                                Document.AddUITextToIO(ctrlName, ctrlText, this.gIO);
                                                foreach (Control ctrl2 in tabCtrl2.TabPages[x].Controls)
                                                {
                                                    if (!(ctrl2 is ComboBox) && !(ctrl2 is TextBox) && !(ctrl2 is NumericUpDown) && !(ctrl2 is ListBox))
                                                    {
                                                        ctrlName = ctrl2.Name.Trim();
                                                        ctrlText = ctrl2.Text.Trim();
                                                        if (ctrlText != "" && ctrlText != null)
                                                            Document.AddUITextToIO(ctrlName, ctrlText, this.gIO);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ctrlName = ctrl1.Name.Trim();
                                            ctrlText = ctrl1.Text.Trim();
                                            if (ctrlText != "" && ctrlText != null)
                                                Document.AddUITextToIO(ctrlName, ctrlText, this.gIO);
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(ctrl is ListBox))
                        {
                            ctrlName = ctrl.Name.Trim();
                            ctrlText = ctrl.Text.Trim();
                            if (ctrlText != "" && ctrlText != null)
                                Document.AddUITextToIO(ctrlName, ctrlText, this.gIO);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container when disposing, then defers to the base class, which
        /// disposes child controls, including the run-time check boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.ckEnablePowerON = new System.Windows.Forms.CheckBox();
            this.lbDOHex = new System.Windows.Forms.Label();
            this.lbDOBit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Location = new System.Drawing.Point(6, 80);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(121, 21);
            this.lbDOStatus.Text = "DO Value";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(6, 297);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 80;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(6, 276);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 79;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(6, 254);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 78;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(177, 222);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(132, 22);
            this.btnSafeValue.TabIndex = 77;
            this.btnSafeValue.Text = "Set [Safe Value]";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(6, 222);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(165, 22);
            this.btnPowerOn.TabIndex = 76;
            this.btnPowerOn.Text = "Set [Power On Value]";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // ckEnablePowerON
            // 
            this.ckEnablePowerON.Location = new System.Drawing.Point(3, 195);
            this.ckEnablePowerON.Name = "ckEnablePowerON";
            this.ckEnablePowerON.Size = new System.Drawing.Size(173, 23);
            this.ckEnablePowerON.TabIndex = 81;
            this.ckEnablePowerON.Text = "Enable Power On Value";
            this.ckEnablePowerON.Visible = false;
            this.ckEnablePowerON.CheckStateChanged += new System.EventHandler(this.ckEnablePowerON_CheckStateChanged);
            // 
            // lbDOHex
            // 
            this.lbDOHex.BackColor = System.Drawing.Color.DimGray;
            this.lbDOHex.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbDOHex.ForeColor = System.Drawing.Color.White;
            this.lbDOHex.Location = new System.Drawing.Point(133, 80);
            this.lbDOHex.Name = "lbDOHex";
            this.lbDOHex.Size = new System.Drawing.Size(129, 21);
            this.lbDOHex.Text = "0x0";
            this.lbDOHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbDOBit
            // 
            this.lbDOBit.Location = new System.Drawing.Point(20, 10);
            this.lbDOBit.Name = "lbDOBit";
            this.lbDOBit.Size = new System.Drawing.Size(70, 23);
            this.lbDOBit.Text = "Bit Status";
            // 
            // DOCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbDOBit);
            this.Controls.Add(this.lbDOHex);
            this.Controls.Add(this.ckEnablePowerON);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOCtrl";
            this.Size = new System.Drawing.Size(552, 335);
            this.Click += new System.EventHandler(this.DOCtrl_Click);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
