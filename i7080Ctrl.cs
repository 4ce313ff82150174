/*
 * Shows and edits the settings of a counter/frequency module with up to two channels, sending each
 * read and write through CFProtocol calls on the CIO object passed to the constructor.
 * Construction builds the controls, sizes enBit by the module's channel count, and locks the
 * setting controls under live auto configuration. It then records the designer texts with Document
 * and swaps in replacement texts. LoadCntConfig pulls the gate mode, input modes, preset and max
 * values, enable status and filter settings into the controls, and ReadCnt refreshes the counter
 * readings on demand. Most handlers check activated, set Var.waitFlag, send only when
 * Var.waitReady returns true, and clear waitFlag afterwards; several also skip demo mode (TT 81)
 * and read the value back. UpdateTT changes which controls are enabled and, outside demo mode,
 * reloads everything while activated is held false.
 */
namespace LANNOTRA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Timers;

    /// <summary>
    /// Summary description for i7080Ctrl.
    /// </summary>
    public class i7080Ctrl : System.Windows.Forms.UserControl
    {

        #region ---Constructor---
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls ending in 0 or 1 belong to channel 0 or 1. Handlers put them in two-element
        /// arrays and index those arrays by the channel number parsed from the sender's Tag.
        /// </summary>
        private System.Windows.Forms.TextBox txtCnt0;
        private System.Windows.Forms.CheckBox ckCh0;
        private System.Windows.Forms.Button btnClr0;
        private System.Windows.Forms.ComboBox cboSignal0;
        private System.Windows.Forms.TextBox txtMax0;
        private System.Windows.Forms.TextBox txtPreset0;
        private System.Windows.Forms.Button btnSetCF0;
        private System.Windows.Forms.Button btnSetCF1;
        private System.Windows.Forms.TextBox txtPreset1;
        private System.Windows.Forms.TextBox txtMax1;
        private System.Windows.Forms.ComboBox cboSignal1;
        private System.Windows.Forms.Button btnClr1;
        private System.Windows.Forms.CheckBox ckCh1;
        private System.Windows.Forms.TextBox txtCnt1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cboGateMode;
        private System.Windows.Forms.Label lbGateMode;
        private System.Windows.Forms.Label lbSignal;
        private System.Windows.Forms.Label lbPreset;
        private System.Windows.Forms.Label lbMax;
        private System.Windows.Forms.Label lbCntValue;
        private System.Windows.Forms.Label lbV0;
        private System.Windows.Forms.Label lbUs1;
        private System.Windows.Forms.Label lbUs0;
        private System.Windows.Forms.Label lbV1;
        private System.Windows.Forms.Label lbCH0;
        private System.Windows.Forms.Label lbCH1;
        /// <summary>
        /// In the filter controls, suffix 1 is the high level and suffix 0 the low level, for both
        /// the voltage and the width controls.
        /// </summary>
        private System.Windows.Forms.TrackBar tkWidth1;
        private System.Windows.Forms.TrackBar tkWidth0;
        private System.Windows.Forms.TrackBar tkVoltage1;
        private System.Windows.Forms.TrackBar tkVoltage0;
        private System.Windows.Forms.CheckBox ckEnableFilter;
        private System.Windows.Forms.Button btnFilter;
        /// <summary>
        /// These boxes hold the values that btnFilter_Click sends. Moving a slider overwrites its
        /// box, and GetFilterSettings refills them from the module.
        /// </summary>
        private System.Windows.Forms.TextBox txtWidth1;
        private System.Windows.Forms.TextBox txtWidth0;
        private System.Windows.Forms.TextBox txtLevelV1;
        private System.Windows.Forms.TextBox txtLevelV0;
        private System.Windows.Forms.Label lbLoWidth;
        private System.Windows.Forms.Label lbHiWidth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbHiLevel;

        //*********************************************************//
        // Global Variable   Declare     
        //*********************************************************//
        CIO gIO;
        AutoConfigStruct offlineConfig = new AutoConfigStruct();
        /// <summary>
        /// Constructor argument. UpdateTT and InitUI combine it with gIO.isOffline and
        /// module.autoConfig to decide whether the setting controls are locked.
        /// </summary>
        bool OffLineFlag = false;
        /// <summary>
        /// Exposed through FrequencyMode. When true, GetCntStatus skips reading the enable status.
        /// </summary>
        bool isFreq = false;
        /// <summary>
        /// Shared by all instances; -1 until UpdateTT stores a TT.
        /// </summary>
        private static short useTT = -1;
        /// <summary>
        /// Filled in the constructor from the executing assembly, the one that holds this control's
        /// code.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        //*********************************************************//
        // Control Initial    
        //*********************************************************//
        public i7080Ctrl(CIO io, Boolean ifOffline)
            : base()
        {
            // Get assembly name and assembly version
            Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName myAss = myAssembly.GetName();
            assemName = myAss.Name;
            assemVer = myAss.Version.ToString();

            // Every command and every UI-text lookup below goes through this shared object, so it
            // must be set before InitializeComponent and InitUI run.
            gIO = io;
            OffLineFlag = ifOffline;
            InitializeComponent();

            //*********************************************************//
            // Initial Value & Label    
            //*********************************************************//
            enBit = new byte[gIO.module.cfCh];
            // InitUI reads the control fields, so it must follow InitializeComponent.
            InitUI();

            //*********************************************************//
            // Store all the Literal String
            //*********************************************************//
            GetUIText();
            // The order matters. GetUIText first passes the designer texts to Document, then
            // LoadUIText calls Document.LoadUIText and rewrites each text found in gIO.uiName.
            LoadUIText();
        }

        private void LoadUIText()
        {
            // These start with placeholder values and are overwritten for each control from that
            // control's own font.
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            float size = 10;
            int index = 0;
            // Runs before the loop so that gIO.uiName and gIO.uiValue are filled before they are
            // searched.
            Document.LoadUIText(ref gIO);
            try
            {
                // Only direct children and controls on tab pages, with one level of nested tab
                // control, are visited; controls inside panel1 are not.
                foreach (System.Windows.Forms.Control tmp in this.Controls)
                {
                    // The family becomes Tahoma but size and style are kept; ComboBoxes get the
                    // font but keep their text.
                    style = tmp.Font.Style;
                    size = tmp.Font.Size;
                    tmp.Font = new System.Drawing.Font("Tahoma", size, style);
                    // Unlike GetUIText, this pass does not skip direct-child TextBoxes, so a text
                    // box whose content equals a uiName entry is rewritten as well.
                    if (tmp is ComboBox) continue;
                    if (tmp is TabControl)
                    {
                        TabControl tab = (TabControl)tmp;
                        for (int i = 0; i < tab.TabPages.Count; i++)
                        {
                            index = 0;
                            foreach (string tmpStr in gIO.uiName)
                            {
                                // uiName and uiValue are parallel lists; index tracks the position
                                // and the first matching entry wins.
                                if (tab.TabPages[i].Text.Trim() == tmpStr)
                                {
                                    tab.TabPages[i].Text = gIO.uiValue[index];
                                    break;
                                }
                                index++;
                            }
                            foreach (System.Windows.Forms.Control ctrl in tab.TabPages[i].Controls)
                            {
                                // Input controls on tab pages are skipped so that their contents
                                // are never taken for labels.
                                if (ctrl is ComboBox || ctrl is TextBox || ctrl is NumericUpDown || ctrl is ListBox) continue;
                                if (ctrl is TabControl)
                                {
                                    TabControl cTab = (TabControl)ctrl;
                                    for (int j = 0; j < cTab.TabPages.Count; j++)
                                    {
                                        index = 0;
                                        foreach (string tmpStr in gIO.uiName)
                                        {

                                            if (cTab.TabPages[j].Text.Trim() == tmpStr)
                                            {
                                                cTab.TabPages[j].Text = gIO.uiValue[index];
                                                break;
                                            }
                                            index++;
                                        }
                                        foreach (System.Windows.Forms.Control tmpCtrl in cTab.TabPages[j].Controls)
                                        {
                                            if (tmpCtrl is ComboBox || tmpCtrl is TextBox || tmpCtrl is NumericUpDown || tmpCtrl is ListBox) continue;
                                            index = 0;
                                            foreach (string tmpStr in gIO.uiName)
                                            {
                                                if (tmpCtrl.Text.Trim() == tmpStr)
                                                {
                                                    tmpCtrl.Text = gIO.uiValue[index];
                                                    break;
                                                }
                                                index++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    index = 0;
                                    foreach (string tmpStr in gIO.uiName)
                                    {
                                        if (ctrl.Text.Trim() == tmpStr)
                                        {
                                            ctrl.Text = gIO.uiValue[index];
                                            break;
                                        }
                                        index++;
                                    }
                                }
                            }
                        }

                        // A TabControl's own Text is not matched; only its pages and their
                        // children are.
                        continue;
                    }
                    // A top-level ListBox still receives the new font above but keeps its text.
                    if (tmp is ListBox) continue;
                    index = 0;
                    foreach (string tmpStr in gIO.uiName)
                    {
                        if (tmp.Text.Trim() == tmpStr)
                        {
                            tmp.Text = gIO.uiValue[index];
                            break;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The first exception ends the pass, leaving the remaining controls as they were.
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        private void GetUIText()
        {
            // These are reused for each control; name is the control's Name and value is its
            // trimmed Text.
            string name = string.Empty;
            string value = string.Empty;
            string type = string.Empty;
            try
            {
                foreach (System.Windows.Forms.Control tmp in this.Controls)
                {
                    // Top-level ComboBoxes and TextBoxes record nothing, so their contents are
                    // never offered for replacement.
                    if (tmp is ComboBox || tmp is TextBox) continue;
                    if (tmp is TabControl)
                    {
                        TabControl tab = (TabControl)tmp;
                        for (int i = 0; i < tab.TabPages.Count; i++)
                        {
                            // Tab page texts are recorded even when empty, unlike the controls
                            // below.
                            name = tab.TabPages[i].Name.Trim();
                            value = tab.TabPages[i].Text.Trim();
                            Document.AddUITextToIO(name, value, gIO);
                            foreach (System.Windows.Forms.Control ctrl in tab.TabPages[i].Controls)
                            {
                                if (ctrl is ComboBox || ctrl is TextBox || ctrl is NumericUpDown || ctrl is ListBox) continue;
                                if (ctrl is TabControl)
                                {
                                    TabControl cTab = (TabControl)ctrl;
                                    for (int j = 0; j < cTab.TabPages.Count; j++)
                                    {
                                        name = cTab.TabPages[j].Name.Trim();
                                        value = cTab.TabPages[j].Text.Trim();
                                        Document.AddUITextToIO(name, value, gIO);
                                        foreach (System.Windows.Forms.Control tmpCtrl in cTab.TabPages[j].Controls)
                                        {
                                            if (tmpCtrl is ComboBox || tmpCtrl is TextBox || tmpCtrl is NumericUpDown || tmpCtrl is ListBox) continue;
                                            name = tmpCtrl.Name.Trim();
                                            value = tmpCtrl.Text.Trim();
                                            // Empty texts are not recorded.
                                            if (value != "" && value != null) Document.AddUITextToIO(name, value, gIO);
                                        }
                                    }
                                }
                                else
                                {
                                    name = ctrl.Name.Trim();
                                    value = ctrl.Text.Trim();
                                    if (value != "" && value != null) Document.AddUITextToIO(name, value, gIO);
                                }
                            }
                        }
                        continue;
                    }
                    if (tmp is ListBox) continue;
                    // panel1 has an empty Text, so it records nothing, and the labels inside it
                    // are never visited.
                    name = tmp.Name.Trim();
                    value = tmp.Text.Trim();
                    if (value != "" && value != null) Document.AddUITextToIO(name, value, gIO);
                }
            }
            catch (Exception ex)
            {
                // The first exception ends the pass, so controls after the failing one are not
                // recorded.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        private void InitUI()
        {
            // With auto configuration on a live module, the setting controls are disabled and
            // values are only shown.
            if (gIO.module.autoConfig && !OffLineFlag && !gIO.isOffline)
            {
                // Unlike UpdateTT, this leaves the Clear buttons, the filter sliders and the
                // Enable Filter box enabled.
                cboGateMode.Enabled = false;
                ckCh0.Enabled = false;
                ckCh1.Enabled = false;
                cboSignal0.Enabled = false;
                cboSignal1.Enabled = false;
                btnSetCF0.Enabled = false;
                btnSetCF1.Enabled = false;
                this.btnFilter.Enabled = false;
            }
        }

        public void Release()
        {
            // Cleared first so events raised while disposing send no commands.
            this.activated = false;
            // Goes through the base Dispose, which calls the Dispose(bool) override below with
            // true.
            this.Dispose();
        }

        #endregion


        #region "Initial Value"

        public void LoadCntConfig()
        {
            // The gate mode is read first. On the first load activated is still false, so setting
            // the combo here sends nothing back.
            GetCFGateMode();
            // The loop count comes from cfCh, while each per-channel control array has two
            // entries. A cfCh above 2 would index past them.
            for (short i = 0; i < this.gIO.module.cfCh; i++)
            {
                this.GetInputMode(i);
                this.GetCntConfig(i);
                // Setting Checked from code raises no Click, so the now-live EnableCounterStatus
                // sends nothing here.
                this.GetCntStatus(i);
            }
            // Filter status and filter settings are module-wide and are read once, after all the
            // channels.
            this.GetCntFilter();
            this.GetFilterSettings();
            // Each GetInputMode call already sets this true, so handlers are live from the first
            // channel onward.
            this.activated = true;
        }

        public void ReadCnt()
        {
            // One box per channel; the loop relies on cfCh being at most 2.
            TextBox[] txtCnt = { txtCnt0, txtCnt1 };
            for (short i = 0; i < this.gIO.module.cfCh; i++)
            {
                short ret = 0; int value = 0;

                // Each read gets its own CmdDebug, which carries the channel number in its text.
                CmdDebug mDbg = new CmdDebug("Read Counter Frequency " + i.ToString());
                // As an example of the mode mask below, an FF of 6 (binary 110) and 3 gives 2, the
                // same mode that moduleType -1 always uses.
                if (this.gIO.module.moduleType == -1)
                {
                    ret = CFProtocol.GetCounter_Freq_CF(this.gIO, ref mDbg, i, 2, ref value);
                }
                else
                {
                    // Only the low two bits of FF are passed, giving a mode of 0..3; moduleType -1
                    // always uses 2.
                    ret = CFProtocol.GetCounter_Freq_CF(this.gIO, ref mDbg, i, (short)(this.gIO.FF & 3), ref value);
                }
                if (ret == 0)
                {
                    // Shows the value in decimal and as 8 hex digits: 255 gives "255 [000000FF]",
                    // and -1 gives "-1 [FFFFFFFF]". A failed read leaves the previous text.
                    txtCnt[i].Text = String.Format("{0} [{1:X8}]", value, value);
                }
            }
        }

        #endregion

        #region "Counter Setting Properties "

        private void cboGateMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Demo mode (TT 81) sends no gate-mode command.
            if ((this.activated) && this.gIO.TT != 81 && this.activated)
            {
                // The command goes out only when waitReady returns true; waitFlag is cleared
                // either way.
                Var.waitFlag = true;
                if (Var.waitReady() == true)
                {
                    CmdDebug mDbg = new CmdDebug("Set Counter Gate Mode");
                    // The combo index is sent as the mode number: 0 "[0]Low Active", 1 "[1]High
                    // Active", 2 "[2]None".
                    CFProtocol.SetGateMode_CF(this.gIO, ref mDbg, (short)this.cboGateMode.SelectedIndex);
                    // The read-back changes SelectedIndex only when the module reports a different
                    // mode, and then this handler runs again.
                    GetCFGateMode();
                }
                Var.waitFlag = false;
            }
        }

        private void GetCFGateMode()
        {
            if (this.gIO.TT != 81)
            {
                short gateMode = 0;
                CmdDebug mDbg = new CmdDebug("Get Counter Gate Mode");
                // The return code is not checked, so gateMode is shown whatever its value after
                // the call, and it is 0 if the call never wrote it.
                CFProtocol.GetGateMode_CF(this.gIO, ref mDbg, ref gateMode);
                // SelectedIndex throws ArgumentOutOfRangeException for a mode outside 0..2.
                // Assigning the index already selected raises no SelectedIndexChanged.
                this.cboGateMode.SelectedIndex = (int)gateMode;
            }
        }

        /// <summary>
        /// Clear counter value
        /// </summary>
        private void ClearCntVal(object sender, System.EventArgs e)
        {

            if ((this.activated) && (this.gIO.TT != 81))
            {
                Var.waitFlag = true;
                if (Var.waitReady() == true)
                {
                    // The Tag is "0" for btnClr0 and "1" for btnClr1.
                    short chk = short.Parse(((Button)sender).Tag.ToString());
                    CmdDebug mDbg = new CmdDebug("Clear Counter " + chk.ToString());
                    // The shown count is not refreshed here; txtCnt changes only on the next
                    // ReadCnt.
                    CFProtocol.ClearCounter_CF(this.gIO, ref mDbg, chk);
                }
                Var.waitFlag = false;
            }
        }

        private void SetCntConfig(object sender, System.EventArgs e)
        {
            // The Tag holds the channel index, "0" or "1", which also picks the text boxes below.
            short chk = short.Parse(((Button)sender).Tag.ToString());
            if ((this.activated) && (this.gIO.TT != 81))
            {
                Var.waitFlag = true;
                try
                {
                    if (Var.waitReady() == true)
                    {
                        // Both arrays are indexed by chk, so button 1 sends txtPreset1 and
                        // txtMax1.
                        TextBox[] txtDes = { txtPreset0, txtPreset1 };
                        CmdDebug mDbg = new CmdDebug("Set Preset Value " + chk.ToString());
                        // Convert.ToUInt32 throws on empty, non-numeric or negative text and on values
                        // above 4294967295. The preset is written before the max, so a bad max still
                        // leaves the new preset in place.
                        CFProtocol.SetPresetCounterValue_CF(this.gIO, ref mDbg, chk, System.Convert.ToUInt32(txtDes[chk].Text));

                        TextBox[] txtMax = { txtMax0, txtMax1 };
                        mDbg = new CmdDebug("Set Max Value " + chk.ToString());
                        CFProtocol.SetMaxCounter_CF(this.gIO, ref mDbg, chk, System.Convert.ToUInt32(txtMax[chk].Text));
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    EventCenter.Raise(ex.Message, "Exception at SetCntConfig");
                }
                Var.waitFlag = false;
            }
        }

        private void EnableCounterStatus(object sender, System.EventArgs e)
        {
            if (this.activated)
            {
                short ret = 0;
                // The Tag is "0" for ckCh0 and "1" for ckCh1.
                short chk = short.Parse(((CheckBox)sender).Tag.ToString());

                // In demo mode a click only toggles the box and sends nothing.
                if (this.gIO.TT != 81)
                {
                    Var.waitFlag = true;
                    if (Var.waitReady() == true)
                    {
                        CheckBox[] ckCnt = { ckCh0, ckCh1 };
                        CmdDebug mDbg = new CmdDebug("EnableCntStatus " + chk.ToString());
                        // Click is raised after the CheckBox toggles itself, so Checked already
                        // holds the new state.
                        if (ckCnt[chk].Checked == true)
                        {
                            ret = CFProtocol.SetCounterStatus_CF(this.gIO, ref mDbg, chk, 1);
                        }
                        else
                        {
                            ret = CFProtocol.SetCounterStatus_CF(this.gIO, ref mDbg, chk, 0);
                        }
                        // Only a successful write is read back; otherwise the box keeps the user's
                        // toggle.
                        if (ret == 0)
                        {
                            this.GetCntStatus(chk);
                        }
                    }
                    Var.waitFlag = false;
                }
            }
        }

        /// <summary>
        /// Called at load and after a successful enable write. It does not check TT 81.
        /// </summary>
        private void GetCntStatus(short chIndex)
        {
            // In frequency mode the enable status is not read and the boxes keep their state.
            if (!this.isFreq)
            {
                short ret = 0;
                short chStatus = 0;

                CheckBox[] ckCnt = { ckCh0, ckCh1 };
                CmdDebug mDbg = new CmdDebug("GetEnableCntStatus " + chIndex.ToString());
                ret = CFProtocol.GetCounterStatus_CF(this.gIO, ref mDbg, chIndex, ref chStatus);
                if (ret == 0)
                {
                    // enBit keeps the module's raw status for this channel.
                    this.enBit[(int)chIndex] = (byte)chStatus;
                    // Any non-zero status ticks the box; enBit keeps the raw value.
                    if (chStatus > 0)
                    {
                        ckCnt[(int)chIndex].Checked = true;
                    }
                    else
                    {
                        ckCnt[(int)chIndex].Checked = false;
                    }
                }
            }
        }

        private void GetCntConfig(short chIndex)
        {
            short ret = 0;
            CmdDebug mDbg = new CmdDebug("Get Input Signal " + chIndex.ToString());
            if (this.gIO.TT != 81)
            {
                TextBox[] txtPreset = { txtPreset0, txtPreset1 };
                UInt32 preset = 0;
                mDbg = new CmdDebug("Get Preset Value " + chIndex.ToString());
                // On a failed read the text box keeps its previous text.
                ret = CFProtocol.GetPresetCounterValue_CF(this.gIO, ref mDbg, chIndex, ref preset);
                if (ret == 0)
                {
                    // UInt32 prints as unsigned decimal, so the full range 0..4294967295 reads
                    // back in a form that SetCntConfig's Convert.ToUInt32 accepts.
                    txtPreset[(int)chIndex].Text = preset.ToString();
                }

                TextBox[] txtMax = { txtMax0, txtMax1 };
                UInt32 max = 0;
                mDbg = new CmdDebug("Get Max Value " + chIndex.ToString());
                ret = CFProtocol.GetMaxCounter_CF(this.gIO, ref mDbg, chIndex, ref max);
                if (ret == 0)
                {
                    txtMax[(int)chIndex].Text = max.ToString();
                }
            }
        }
        #endregion

        #region "Properties "
        /// <summary>
        /// Setting this triggers no reload; it only changes how the next GetCntStatus behaves.
        /// </summary>
        public bool FrequencyMode
        {
            get
            {
                return this.isFreq;
            }
            set
            {
                this.isFreq = value;
            }
        }

        #endregion

        #region "Switch Schematic"

        /// <summary>
        /// Demo Version Swtich TT
        /// </summary>
        /// <param name="tt"></param>
        public void UpdateTT(byte tt)
        {
            try
            {
                // Handlers stay inactive while controls are switched and values reloaded; the
                // catch sets it back to true as well.
                this.activated = false;
                // The demo branch only disables controls and does not reload values from the
                // module.
                if (tt == 81)	//switch to demo
                {
                    if (gIO.module.autoConfig && !OffLineFlag && !gIO.isOffline)
                    {
                        this.cboGateMode.Enabled = false;
                        this.ckCh0.Enabled = false;
                        this.ckCh1.Enabled = false;
                        this.btnClr0.Enabled = false;
                        this.btnClr1.Enabled = false;
                        this.btnSetCF0.Enabled = false;
                        this.btnSetCF1.Enabled = false;
                        this.tkWidth0.Enabled = false;
                        this.tkWidth1.Enabled = false;
                        this.ckEnableFilter.Enabled = false;
                        this.btnFilter.Enabled = false;
                        this.tkVoltage0.Enabled = false;
                        this.tkVoltage1.Enabled = false;
                        this.tkWidth0.Enabled = false;
                        this.tkWidth1.Enabled = false;
                    }
                    else
                    {
                        // Without live auto configuration, demo mode keeps btnFilter and the
                        // voltage sliders enabled, so trigger voltages can still be set, matching
                        // btnFilter_Click's demo path.
                        this.cboGateMode.Enabled = false;
                        this.ckCh0.Enabled = false;
                        this.ckCh1.Enabled = false;
                        this.btnClr0.Enabled = false;
                        this.btnClr1.Enabled = false;
                        this.btnSetCF0.Enabled = false;
                        this.btnSetCF1.Enabled = false;
                        this.ckEnableFilter.Enabled = false;
                        this.tkWidth0.Enabled = false;
                        this.tkWidth1.Enabled = false;
                    }
                }
                else
                {
                    if (gIO.module.autoConfig && !OffLineFlag && !gIO.isOffline)
                    {
                        // Under live auto configuration the Clear buttons are left as they are, so
                        // counters can still be cleared if those buttons are enabled.
                        this.cboGateMode.Enabled = false;
                        this.ckCh0.Enabled = false;
                        this.ckCh1.Enabled = false;
                        this.btnSetCF0.Enabled = false;
                        this.btnSetCF1.Enabled = false;
                        this.tkWidth0.Enabled = false;
                        this.tkWidth1.Enabled = false;
                        this.ckEnableFilter.Enabled = false;
                        this.btnFilter.Enabled = false;
                        this.tkVoltage0.Enabled = false;
                        this.tkVoltage1.Enabled = false;
                        this.tkWidth0.Enabled = false;
                        this.tkWidth1.Enabled = false;
                    }
                    else
                    {
                        // btnFilter and the voltage sliders are not touched in this branch and
                        // keep whatever state they had.
                        this.cboGateMode.Enabled = true;
                        this.ckCh0.Enabled = true;
                        this.ckCh1.Enabled = true;
                        this.btnClr0.Enabled = true;
                        this.btnClr1.Enabled = true;
                        this.btnSetCF0.Enabled = true;
                        this.btnSetCF1.Enabled = true;
                        this.tkWidth0.Enabled = true;
                        this.tkWidth1.Enabled = true;
                        this.ckEnableFilter.Enabled = true;
                    }
                    // Values are reloaded from the module only outside demo mode.
                    LoadCntConfig();
                }
                // Static, so the last TT applies to every instance.
                useTT = tt;
                this.activated = true;
            }
            catch (Exception ex)
            {
                // Any exception from the switch or the reload lands here. Handlers are
                // reactivated, but useTT keeps its previous value.
                this.activated = true;
                // The failure is only written to the console; no EventCenter event is raised.
                Console.WriteLine("Exception at OnUpdateIO of i7080Ctrl.dll" + ex.Message);
            }
        }

        #endregion

        #region "Counter Filter"

        /// <summary>
        /// Raw enable status per channel, sized in the constructor and written by GetCntStatus.
        /// </summary>
        private byte[] enBit;
        /// <summary>
        /// The gate for command-sending handlers. It is false during construction and reloads, set
        /// true by GetInputMode, LoadCntConfig and UpdateTT, and cleared by Release.
        /// btnFilter_Click and the slider handlers do not check it.
        /// </summary>
        private bool activated = false;

        private void tkVoltage0_ValueChanged(object sender, EventArgs e)
        {
            // The slider works in tenths of a volt over 0..50: a value of 37 becomes 3.7 V.
            this.txtLevelV0.Text = String.Format("{0}", Utility.Float2Str(this.tkVoltage0.Value / 10.0f, 1, 1));
        }

        private void tkVoltage1_ValueChanged(object sender, EventArgs e)
        {
            // Same scale as the low level on the 0..50 slider, so 50 becomes 5.0 V.
            this.txtLevelV1.Text = String.Format("{0}", Utility.Float2Str(this.tkVoltage1.Value / 10.0f, 1, 1));
        }

        private void tkWidth0_ValueChanged(object sender, EventArgs e)
        {
            // Width in microseconds, within the slider's 2..65535.
            this.txtWidth0.Text = String.Format("{0}", this.tkWidth0.Value);
        }

        private void tkWidth1_ValueChanged(object sender, EventArgs e)
        {
            // High-level width in microseconds, within the slider's 2..65535.
            this.txtWidth1.Text = String.Format("{0}", this.tkWidth1.Value);
        }

        /// <summary>
        /// Sends from the four text boxes, then reads everything back. It does not check activated.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady() == true)
            {
                CmdDebug mDbg = new CmdDebug("Set High Level Voltage ");
                // Argument 1 is the high level and 0 the low level, matching the debug texts. What
                // is sent comes from the text boxes, not the sliders.
                CFProtocol.SetTriggerLevelVolt_CF(this.gIO, ref mDbg, 1, Utility.Str2Float(this.txtLevelV1.Text));
                mDbg = new CmdDebug("Set Low Level Voltage ");
                CFProtocol.SetTriggerLevelVolt_CF(this.gIO, ref mDbg, 0, Utility.Str2Float(this.txtLevelV0.Text));

                // Signal widths are neither written nor read in demo mode (TT 81); only the
                // voltages are.
                if (this.gIO.TT != 81)
                {
                    try
                    {
                        mDbg = new CmdDebug("Set Low Level Minimum Signal Width");
                        // Convert.ToUInt32 throws on empty, non-numeric or negative text and on values
                        // above 4294967295.
                        CFProtocol.SetMinSignalWidth_CF(this.gIO, ref mDbg, 0, System.Convert.ToUInt32(this.txtWidth0.Text));
                        mDbg = new CmdDebug("Set High Level Minimum Signal Width");
                        CFProtocol.SetMinSignalWidth_CF(this.gIO, ref mDbg, 1, System.Convert.ToUInt32(this.txtWidth1.Text));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        EventCenter.Raise(ex.Message, "Exception at btnFilter_Click");
                    }
                }

                // Reads back so text boxes and sliders show the module's values.
                GetFilterSettings();
            }
            Var.waitFlag = false;
        }

        private void GetFilterSettings()
        {
            float vl_h = 0;
            float vl_l = 0;
            UInt32 width_h = 0;
            UInt32 width_l = 0;

            CmdDebug mDbg = new CmdDebug("Get Low Level Voltage ");
            // The return code is not checked; the value shown is whatever vl_l holds after the
            // call.
            CFProtocol.GetTriggerLevelVolt_CF(this.gIO, ref mDbg, 0, ref vl_l);
            this.txtLevelV0.Text = String.Format("{0}", Utility.Float2Str(vl_l, 1, 1));
            // Truncates to tenths: 2.5 V gives 25, while 2.49 V gives 24. A value outside 0..5 V
            // makes the TrackBar throw ArgumentOutOfRangeException. When the value changes,
            // ValueChanged rewrites txtLevelV0 from the slider, replacing the text set just above.
            this.tkVoltage0.Value = (int)(vl_l * 10.0f);

            mDbg = new CmdDebug("Get High Level Voltage ");
            CFProtocol.GetTriggerLevelVolt_CF(this.gIO, ref mDbg, 1, ref vl_h);
            this.txtLevelV1.Text = String.Format("{0}", Utility.Float2Str(vl_h, 1, 1));
            // The same truncation as the low level applies: 4.96 V gives 49 and moves the slider
            // to 4.9 V.
            this.tkVoltage1.Value = (int)(vl_h * 10.0f);

            if (this.gIO.TT != 81)
            {
                mDbg = new CmdDebug("Get Low Level Minimum Signal Width");
                CFProtocol.GetMinSignalWidth_CF(this.gIO, ref mDbg, 0, ref width_l);
                this.txtWidth0.Text = String.Format("{0}", width_l);
                // The slider range is 2..65535, so a width of 0, 1 or above 65535 throws here.
                this.tkWidth0.Value = (int)width_l;

                mDbg = new CmdDebug("Get High Level Minimum Signal Width");
                CFProtocol.GetMinSignalWidth_CF(this.gIO, ref mDbg, 1, ref width_h);
                this.txtWidth1.Text = String.Format("{0}", width_h);
                // Same range rule as the low width: the slider accepts 2..65535 only.
                this.tkWidth1.Value = (int)width_h;
            }
        }
        /// <summary>
        /// There is no TT 81 check here; in demo mode UpdateTT disables this box instead.
        /// </summary>
        private void ckEnableFilter_Click(object sender, EventArgs e)
        {
            short enable = 0;
            if (this.activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady() == true)
                {
                    // Click comes after the toggle, so Checked is the state the user asked for.
                    if (this.ckEnableFilter.Checked == true)
                    {
                        enable = 1;
                    }
                    else
                    {
                        enable = 0;
                    }
                    CmdDebug mDbg = new CmdDebug("Enable Counter Filter Status");
                    // Nothing is read back, so the box keeps the user's toggle even if the write
                    // fails.
                    CFProtocol.SetFilterStatus_CF(this.gIO, ref mDbg, enable);
                }
                Var.waitFlag = false;
            }
        }

        private void GetCntFilter()
        {
            short Status = 0;
            CmdDebug mDbg = new CmdDebug("Enable Counter Filter Status");
            // The return code is not checked, so Status stays 0 and the box is cleared if the call
            // never writes it.
            CFProtocol.GetFilterStatus_CF(this.gIO, ref mDbg, ref Status);
            // Only a status of exactly 1 counts as enabled. Setting Checked from code does not
            // raise Click, so this sends no command.
            if (Status == 1)
            {
                this.ckEnableFilter.Checked = true;
            }
            else
            {
                this.ckEnableFilter.Checked = false;
            }
        }


        #endregion

        #region "Signal Setting Properties "

        private void GetInputMode(short chIndex)
        {
            // Clearing activated stops the SelectedIndex writes below from re-entering
            // ConfigInputSignal and sending the mode back to the module. It is set true on return
            // whatever it was before, so a caller that cleared it finds it on again.
            activated = false;
            ComboBox[] cboSig = { cboSignal0, cboSignal1 };

            short sig = 0;
            CmdDebug mDbg = new CmdDebug("Get Input Signal " + chIndex.ToString());
            // The return code is not checked; if sig is never written it stays 0 and both combos
            // are set to TTL.
            CFProtocol.GetInputSignalMode_CF(this.gIO, ref mDbg, chIndex, ref sig);

            // One code describes both channels, so both combos are set whatever chIndex is: 0 both
            // TTL, 1 both Photo, 2 CH0 TTL and CH1 Photo, 3 CH0 Photo and CH1 TTL. Any other code
            // leaves the combos as they are.
            switch (sig)
            {
                case 0:
                    cboSig[0].SelectedIndex = 0;
                    cboSig[1].SelectedIndex = 0;
                    break;
                case 1:
                    cboSig[0].SelectedIndex = 1;
                    cboSig[1].SelectedIndex = 1;
                    break;
                case 2:
                    cboSig[0].SelectedIndex = 0;
                    cboSig[1].SelectedIndex = 1;
                    break;
                case 3:
                    cboSig[0].SelectedIndex = 1;
                    cboSig[1].SelectedIndex = 0;
                    break;
                default:
                    break;
            }
            activated = true;
        }

        private void ConfigInputSignal(object sender, System.EventArgs e)
        {
            if (activated)
            {
                Var.waitFlag = true;
                if (Var.waitReady() == true)
                {
                    // The Tag picks the channel number sent with the command, although sig
                    // describes both channels.
                    short chk = short.Parse(((ComboBox)sender).Tag.ToString());
                    ComboBox[] cboSig = { cboSignal0, cboSignal1 };


                    short sig = 0;
                    // Inverse of the mapping in GetInputMode. If either combo has no selection
                    // (-1), no branch matches and 0 is sent.
                    if (cboSig[0].SelectedIndex == 0 && cboSig[1].SelectedIndex == 0)
                    {
                        sig = 0;
                    }
                    else if (cboSig[0].SelectedIndex == 1 && cboSig[1].SelectedIndex == 1)
                    {
                        sig = 1;
                    }
                    else if (cboSig[0].SelectedIndex == 0 && cboSig[1].SelectedIndex == 1)
                    {
                        sig = 2;
                    }
                    else if (cboSig[0].SelectedIndex == 1 && cboSig[1].SelectedIndex == 0)
                    {
                        sig = 3;
                    }
                    CmdDebug mDbg = new CmdDebug("Set Input Signal " + chk.ToString());
                    // The combined code is sent for the channel whose combo changed.
                    CFProtocol.SetInputSignalMode_CF(this.gIO, ref mDbg, chk, sig);

                    // Reads the mode back so the combos show what the module holds.
                    GetInputMode(chk);

                }
                Var.waitFlag = false;
            }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is non-null; the base class disposes the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tag values "0" and "1" are the channel numbers the handlers parse,
        /// and the order of the combo items sets the indices the protocol calls use.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCnt0 = new System.Windows.Forms.TextBox();
            this.ckCh0 = new System.Windows.Forms.CheckBox();
            this.btnClr0 = new System.Windows.Forms.Button();
            this.cboSignal0 = new System.Windows.Forms.ComboBox();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.btnSetCF0 = new System.Windows.Forms.Button();
            this.btnSetCF1 = new System.Windows.Forms.Button();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.cboSignal1 = new System.Windows.Forms.ComboBox();
            this.btnClr1 = new System.Windows.Forms.Button();
            this.ckCh1 = new System.Windows.Forms.CheckBox();
            this.txtCnt1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbUs1 = new System.Windows.Forms.Label();
            this.lbUs0 = new System.Windows.Forms.Label();
            this.lbV1 = new System.Windows.Forms.Label();
            this.lbV0 = new System.Windows.Forms.Label();
            this.lbLoWidth = new System.Windows.Forms.Label();
            this.lbHiWidth = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbHiLevel = new System.Windows.Forms.Label();
            this.ckEnableFilter = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtWidth1 = new System.Windows.Forms.TextBox();
            this.txtWidth0 = new System.Windows.Forms.TextBox();
            this.txtLevelV1 = new System.Windows.Forms.TextBox();
            this.txtLevelV0 = new System.Windows.Forms.TextBox();
            this.tkWidth1 = new System.Windows.Forms.TrackBar();
            this.tkWidth0 = new System.Windows.Forms.TrackBar();
            this.tkVoltage1 = new System.Windows.Forms.TrackBar();
            this.tkVoltage0 = new System.Windows.Forms.TrackBar();
            this.cboGateMode = new System.Windows.Forms.ComboBox();
            this.lbGateMode = new System.Windows.Forms.Label();
            this.lbSignal = new System.Windows.Forms.Label();
            this.lbPreset = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbCntValue = new System.Windows.Forms.Label();
            this.lbCH0 = new System.Windows.Forms.Label();
            this.lbCH1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCnt0
            // 
            this.txtCnt0.Location = new System.Drawing.Point(129, 72);
            this.txtCnt0.Name = "txtCnt0";
            this.txtCnt0.Size = new System.Drawing.Size(126, 23);
            this.txtCnt0.TabIndex = 1;
            this.txtCnt0.Tag = "0";
            // 
            // ckCh0
            // 
            this.ckCh0.Location = new System.Drawing.Point(4, 75);
            this.ckCh0.Name = "ckCh0";
            this.ckCh0.Size = new System.Drawing.Size(63, 19);
            this.ckCh0.TabIndex = 2;
            this.ckCh0.Tag = "0";
            this.ckCh0.Text = "CH:0";
            this.ckCh0.Click += new System.EventHandler(this.EnableCounterStatus);
            // 
            // btnClr0
            // 
            this.btnClr0.Location = new System.Drawing.Point(261, 72);
            this.btnClr0.Name = "btnClr0";
            this.btnClr0.Size = new System.Drawing.Size(45, 22);
            this.btnClr0.TabIndex = 3;
            this.btnClr0.Tag = "0";
            this.btnClr0.Text = "Clear";
            this.btnClr0.Click += new System.EventHandler(this.ClearCntVal);
            // 
            // cboSignal0
            // 
            this.cboSignal0.Items.AddRange(new object[] {
            "TTL",
            "Photo"});
            this.cboSignal0.Location = new System.Drawing.Point(64, 71);
            this.cboSignal0.Name = "cboSignal0";
            this.cboSignal0.Size = new System.Drawing.Size(59, 23);
            this.cboSignal0.TabIndex = 4;
            this.cboSignal0.Tag = "0";
            this.cboSignal0.SelectedIndexChanged += new System.EventHandler(this.ConfigInputSignal);
            // 
            // txtMax0
            // 
            this.txtMax0.Location = new System.Drawing.Point(172, 174);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.Size = new System.Drawing.Size(74, 23);
            this.txtMax0.TabIndex = 5;
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(64, 174);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.Size = new System.Drawing.Size(74, 23);
            this.txtPreset0.TabIndex = 6;
            // 
            // btnSetCF0
            // 
            this.btnSetCF0.Location = new System.Drawing.Point(261, 174);
            this.btnSetCF0.Name = "btnSetCF0";
            this.btnSetCF0.Size = new System.Drawing.Size(45, 25);
            this.btnSetCF0.TabIndex = 7;
            this.btnSetCF0.Tag = "0";
            this.btnSetCF0.Text = "Set";
            this.btnSetCF0.Click += new System.EventHandler(this.SetCntConfig);
            // 
            // btnSetCF1
            // 
            this.btnSetCF1.Location = new System.Drawing.Point(261, 205);
            this.btnSetCF1.Name = "btnSetCF1";
            this.btnSetCF1.Size = new System.Drawing.Size(45, 23);
            this.btnSetCF1.TabIndex = 14;
            this.btnSetCF1.Tag = "1";
            this.btnSetCF1.Text = "Set";
            this.btnSetCF1.Click += new System.EventHandler(this.SetCntConfig);
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(64, 205);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.Size = new System.Drawing.Size(74, 23);
            this.txtPreset1.TabIndex = 13;
            // 
            // txtMax1
            // 
            this.txtMax1.Location = new System.Drawing.Point(172, 203);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(74, 23);
            this.txtMax1.TabIndex = 12;
            // 
            // cboSignal1
            // 
            this.cboSignal1.Items.AddRange(new object[] {
            "TTL",
            "Photo"});
            this.cboSignal1.Location = new System.Drawing.Point(64, 100);
            this.cboSignal1.Name = "cboSignal1";
            this.cboSignal1.Size = new System.Drawing.Size(59, 23);
            this.cboSignal1.TabIndex = 11;
            this.cboSignal1.Tag = "1";
            this.cboSignal1.SelectedIndexChanged += new System.EventHandler(this.ConfigInputSignal);
            // 
            // btnClr1
            // 
            this.btnClr1.Location = new System.Drawing.Point(261, 99);
            this.btnClr1.Name = "btnClr1";
            this.btnClr1.Size = new System.Drawing.Size(45, 23);
            this.btnClr1.TabIndex = 10;
            this.btnClr1.Tag = "1";
            this.btnClr1.Text = "Clear";
            this.btnClr1.Click += new System.EventHandler(this.ClearCntVal);
            // 
            // ckCh1
            // 
            this.ckCh1.Location = new System.Drawing.Point(4, 100);
            this.ckCh1.Name = "ckCh1";
            this.ckCh1.Size = new System.Drawing.Size(63, 19);
            this.ckCh1.TabIndex = 9;
            this.ckCh1.Tag = "1";
            this.ckCh1.Text = "CH:1";
            this.ckCh1.Click += new System.EventHandler(this.EnableCounterStatus);
            // 
            // txtCnt1
            // 
            this.txtCnt1.Location = new System.Drawing.Point(129, 100);
            this.txtCnt1.Name = "txtCnt1";
            this.txtCnt1.Size = new System.Drawing.Size(126, 23);
            this.txtCnt1.TabIndex = 8;
            this.txtCnt1.Tag = "1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbUs1);
            this.panel1.Controls.Add(this.lbUs0);
            this.panel1.Controls.Add(this.lbV1);
            this.panel1.Controls.Add(this.lbV0);
            this.panel1.Controls.Add(this.lbLoWidth);
            this.panel1.Controls.Add(this.lbHiWidth);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.lbHiLevel);
            this.panel1.Controls.Add(this.ckEnableFilter);
            this.panel1.Controls.Add(this.btnFilter);
            this.panel1.Controls.Add(this.txtWidth1);
            this.panel1.Controls.Add(this.txtWidth0);
            this.panel1.Controls.Add(this.txtLevelV1);
            this.panel1.Controls.Add(this.txtLevelV0);
            this.panel1.Controls.Add(this.tkWidth1);
            this.panel1.Controls.Add(this.tkWidth0);
            this.panel1.Controls.Add(this.tkVoltage1);
            this.panel1.Controls.Add(this.tkVoltage0);
            this.panel1.Location = new System.Drawing.Point(312, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(339, 294);
            // 
            // lbUs1
            // 
            this.lbUs1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUs1.Location = new System.Drawing.Point(303, 198);
            this.lbUs1.Name = "lbUs1";
            this.lbUs1.Size = new System.Drawing.Size(30, 16);
            this.lbUs1.Text = "us";
            // 
            // lbUs0
            // 
            this.lbUs0.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUs0.Location = new System.Drawing.Point(304, 138);
            this.lbUs0.Name = "lbUs0";
            this.lbUs0.Size = new System.Drawing.Size(30, 16);
            this.lbUs0.Text = "us";
            // 
            // lbV1
            // 
            this.lbV1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbV1.Location = new System.Drawing.Point(307, 78);
            this.lbV1.Name = "lbV1";
            this.lbV1.Size = new System.Drawing.Size(21, 16);
            this.lbV1.Text = "V";
            // 
            // lbV0
            // 
            this.lbV0.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbV0.Location = new System.Drawing.Point(307, 18);
            this.lbV0.Name = "lbV0";
            this.lbV0.Size = new System.Drawing.Size(21, 16);
            this.lbV0.Text = "V";
            // 
            // lbLoWidth
            // 
            this.lbLoWidth.Location = new System.Drawing.Point(20, 199);
            this.lbLoWidth.Name = "lbLoWidth";
            this.lbLoWidth.Size = new System.Drawing.Size(175, 18);
            this.lbLoWidth.Text = "Low Level Width(2~65535us)";
            // 
            // lbHiWidth
            // 
            this.lbHiWidth.Location = new System.Drawing.Point(20, 139);
            this.lbHiWidth.Name = "lbHiWidth";
            this.lbHiWidth.Size = new System.Drawing.Size(204, 19);
            this.lbHiWidth.Text = "High Level Width(2~65535us)";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(178, 21);
            this.label7.Text = "Low Level Voltage (0 ~5V)";
            // 
            // lbHiLevel
            // 
            this.lbHiLevel.Location = new System.Drawing.Point(20, 19);
            this.lbHiLevel.Name = "lbHiLevel";
            this.lbHiLevel.Size = new System.Drawing.Size(179, 21);
            this.lbHiLevel.Text = "High Level Voltage (0 ~5V)";
            // 
            // ckEnableFilter
            // 
            this.ckEnableFilter.Location = new System.Drawing.Point(10, 259);
            this.ckEnableFilter.Name = "ckEnableFilter";
            this.ckEnableFilter.Size = new System.Drawing.Size(104, 25);
            this.ckEnableFilter.TabIndex = 25;
            this.ckEnableFilter.Text = "Enable Filter";
            this.ckEnableFilter.Click += new System.EventHandler(this.ckEnableFilter_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(187, 259);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(115, 25);
            this.btnFilter.TabIndex = 24;
            this.btnFilter.Text = "Set Filters ";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtWidth1
            // 
            this.txtWidth1.Location = new System.Drawing.Point(231, 134);
            this.txtWidth1.Name = "txtWidth1";
            this.txtWidth1.Size = new System.Drawing.Size(59, 23);
            this.txtWidth1.TabIndex = 23;
            // 
            // txtWidth0
            // 
            this.txtWidth0.Location = new System.Drawing.Point(231, 194);
            this.txtWidth0.Name = "txtWidth0";
            this.txtWidth0.Size = new System.Drawing.Size(59, 23);
            this.txtWidth0.TabIndex = 22;
            // 
            // txtLevelV1
            // 
            this.txtLevelV1.Location = new System.Drawing.Point(231, 14);
            this.txtLevelV1.Name = "txtLevelV1";
            this.txtLevelV1.Size = new System.Drawing.Size(59, 23);
            this.txtLevelV1.TabIndex = 21;
            // 
            // txtLevelV0
            // 
            this.txtLevelV0.Location = new System.Drawing.Point(231, 74);
            this.txtLevelV0.Name = "txtLevelV0";
            this.txtLevelV0.Size = new System.Drawing.Size(59, 23);
            this.txtLevelV0.TabIndex = 20;
            // 
            // tkWidth1
            // 
            this.tkWidth1.Location = new System.Drawing.Point(12, 157);
            this.tkWidth1.Maximum = 65535;
            this.tkWidth1.Minimum = 2;
            this.tkWidth1.Name = "tkWidth1";
            this.tkWidth1.Size = new System.Drawing.Size(321, 15);
            this.tkWidth1.TabIndex = 19;
            this.tkWidth1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkWidth1.Value = 2;
            this.tkWidth1.ValueChanged += new System.EventHandler(this.tkWidth1_ValueChanged);
            // 
            // tkWidth0
            // 
            this.tkWidth0.Location = new System.Drawing.Point(12, 217);
            this.tkWidth0.Maximum = 65535;
            this.tkWidth0.Minimum = 2;
            this.tkWidth0.Name = "tkWidth0";
            this.tkWidth0.Size = new System.Drawing.Size(319, 15);
            this.tkWidth0.TabIndex = 18;
            this.tkWidth0.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkWidth0.Value = 2;
            this.tkWidth0.ValueChanged += new System.EventHandler(this.tkWidth0_ValueChanged);
            // 
            // tkVoltage1
            // 
            this.tkVoltage1.Location = new System.Drawing.Point(12, 37);
            this.tkVoltage1.Maximum = 50;
            this.tkVoltage1.Name = "tkVoltage1";
            this.tkVoltage1.Size = new System.Drawing.Size(321, 15);
            this.tkVoltage1.TabIndex = 17;
            this.tkVoltage1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkVoltage1.ValueChanged += new System.EventHandler(this.tkVoltage1_ValueChanged);
            // 
            // tkVoltage0
            // 
            this.tkVoltage0.LargeChange = 1;
            this.tkVoltage0.Location = new System.Drawing.Point(12, 97);
            this.tkVoltage0.Maximum = 50;
            this.tkVoltage0.Name = "tkVoltage0";
            this.tkVoltage0.Size = new System.Drawing.Size(321, 15);
            this.tkVoltage0.TabIndex = 16;
            this.tkVoltage0.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tkVoltage0.ValueChanged += new System.EventHandler(this.tkVoltage0_ValueChanged);
            // 
            // cboGateMode
            // 
            this.cboGateMode.Items.AddRange(new object[] {
            "[0]Low Active",
            "[1]High Active",
            "[2]None"});
            this.cboGateMode.Location = new System.Drawing.Point(157, 18);
            this.cboGateMode.Name = "cboGateMode";
            this.cboGateMode.Size = new System.Drawing.Size(123, 23);
            this.cboGateMode.TabIndex = 17;
            this.cboGateMode.SelectedIndexChanged += new System.EventHandler(this.cboGateMode_SelectedIndexChanged);
            // 
            // lbGateMode
            // 
            this.lbGateMode.Location = new System.Drawing.Point(9, 18);
            this.lbGateMode.Name = "lbGateMode";
            this.lbGateMode.Size = new System.Drawing.Size(124, 23);
            this.lbGateMode.Text = "Counter Gate Mode";
            // 
            // lbSignal
            // 
            this.lbSignal.Location = new System.Drawing.Point(64, 48);
            this.lbSignal.Name = "lbSignal";
            this.lbSignal.Size = new System.Drawing.Size(85, 23);
            this.lbSignal.Text = "Input Signal";
            // 
            // lbPreset
            // 
            this.lbPreset.Location = new System.Drawing.Point(64, 148);
            this.lbPreset.Name = "lbPreset";
            this.lbPreset.Size = new System.Drawing.Size(85, 23);
            this.lbPreset.Text = "Preset Value";
            // 
            // lbMax
            // 
            this.lbMax.Location = new System.Drawing.Point(172, 148);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(74, 23);
            this.lbMax.Text = "Max. Value";
            // 
            // lbCntValue
            // 
            this.lbCntValue.Location = new System.Drawing.Point(147, 48);
            this.lbCntValue.Name = "lbCntValue";
            this.lbCntValue.Size = new System.Drawing.Size(85, 23);
            this.lbCntValue.Text = "Counter Data";
            // 
            // lbCH0
            // 
            this.lbCH0.Location = new System.Drawing.Point(13, 172);
            this.lbCH0.Name = "lbCH0";
            this.lbCH0.Size = new System.Drawing.Size(40, 23);
            this.lbCH0.Text = "CH:0";
            // 
            // lbCH1
            // 
            this.lbCH1.Location = new System.Drawing.Point(13, 203);
            this.lbCH1.Name = "lbCH1";
            this.lbCH1.Size = new System.Drawing.Size(40, 23);
            this.lbCH1.Text = "CH:1";
            // 
            // i7080Ctrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbCH1);
            this.Controls.Add(this.lbCH0);
            this.Controls.Add(this.lbCntValue);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.lbPreset);
            this.Controls.Add(this.lbSignal);
            this.Controls.Add(this.lbGateMode);
            this.Controls.Add(this.cboGateMode);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSetCF1);
            this.Controls.Add(this.txtPreset1);
            this.Controls.Add(this.txtMax1);
            this.Controls.Add(this.cboSignal1);
            this.Controls.Add(this.btnClr1);
            this.Controls.Add(this.ckCh1);
            this.Controls.Add(this.txtCnt1);
            this.Controls.Add(this.btnSetCF0);
            this.Controls.Add(this.txtPreset0);
            this.Controls.Add(this.txtMax0);
            this.Controls.Add(this.cboSignal0);
            this.Controls.Add(this.btnClr0);
            this.Controls.Add(this.ckCh0);
            this.Controls.Add(this.txtCnt0);
            this.Name = "i7080Ctrl";
            this.Size = new System.Drawing.Size(654, 300);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
