/*
 * Windows Forms user control that shows and edits a module's alarm mode, alarm types, alarm
 * limits, two digital outputs and LED display option, sending each change to the device through
 * CFProtocol calls on the CIO object it is given. The constructor builds the controls, adapts them
 * to the module's flags, records their designer text in gIO and then replaces it with loaded text.
 * A host calls UpdateTT to enable controls and read the device state, and calls GetAlarmStatus to
 * refresh the output check boxes. The activated flag mutes the change handlers while code itself
 * sets selections. The alarm mode, output bits and last tt value live in static fields, so every
 * instance of the control shares them.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Every device command runs between setting Var.waitFlag and clearing it, and only when
    /// Var.waitReady() returns true; handlers that can fire from code also return early while
    /// activated is false.
    /// </summary>
    public class i7080Alarm : System.Windows.Forms.UserControl
    {
        #region Variable

        /// <summary>
        /// Designer container; Dispose releases it together with the components it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Its index 0 or 1 matches the "Mode 0" and "Mode 1" items and is sent as the alarm mode;
        /// selecting an index while activated is true writes it to the device.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCFAlarmMode;
        private System.Windows.Forms.Label lbCFAlarm;

        /// <summary>
        /// Its BackColor serves as the neutral background for the output check boxes when they are
        /// not showing an alarm.
        /// </summary>
        private System.Windows.Forms.Label lbAlarm0;
        /// <summary>
        /// Holds two items in mode 0 and three in mode 1; updateAlarmStatus rebuilds the list each
        /// time the mode is read.
        /// </summary>
        private System.Windows.Forms.ComboBox cboAlarmType0;

        private System.Windows.Forms.Label lbAlarm1;
        private System.Windows.Forms.ComboBox cboAlarmType1;

        private System.Windows.Forms.Button btnSetAlarm;

        /// <summary>
        /// Tag "0" selects element 0 of DOBitArr in cfDOOutput; ckDO1 uses Tag "1".
        /// </summary>
        private System.Windows.Forms.CheckBox ckDO0;
        private System.Windows.Forms.CheckBox ckDO1;

        /// <summary>
        /// Hidden by InitUI whenever gIO.module.moduleType is not -1.
        /// </summary>
        private System.Windows.Forms.Panel pnLed;
        private System.Windows.Forms.Button btnSetLED;
        private System.Windows.Forms.TextBox txtLEDData;
        private System.Windows.Forms.Label lbLED;
        private System.Windows.Forms.ComboBox cboLEDOption;
        private System.Windows.Forms.Label lbLedData;

        /// <summary>
        /// Indexed by channel number through a two-element array in btnSetAlarm_Click and
        /// getAlarmLimitStatus.
        /// </summary>
        private System.Windows.Forms.TextBox txtAlarmLimit0;
        private System.Windows.Forms.TextBox txtAlarmLimit1;
        private System.Windows.Forms.Label lbLimit0;
        private System.Windows.Forms.Label lbLimit1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;

        /// <summary>
        /// Static, so it is shared by all instances; stays -1 until UpdateTT stores its argument,
        /// and cfDOOutput compares it with 81.
        /// </summary>
        private static short useTT = -1;
        /// <summary>
        /// One entry per output, each 0 or 1; static, so every instance shares it. It is passed to
        /// GetOutputAlarmState_CF and then read, and cfDOOutput flips one entry and packs both into
        /// one value.
        /// </summary>
        private static byte[] DOBitArr = new byte[2];
        /// <summary>
        /// Last alarm mode read from the device: 0 picks the two-channel enable or disable layout,
        /// any other value picks the Disable, Momentary or Latch layout. Static like DOBitArr.
        /// </summary>
        private static short CFAlarmType = 0;

        /// <summary>
        /// Device and text store used by every protocol call and by the text loading; set once in
        /// the constructor.
        /// </summary>
        private CIO gIO;
        /// <summary>
        /// Passed in by the constructor; InitUI leaves the setting controls enabled when it is
        /// true.
        /// </summary>
        private bool OffLineFlag = false;

        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "***** Common part *****"

        /// <summary>
        /// Filled from the executing assembly's name in the constructor.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        AutoConfigStruct offlineConfig = new AutoConfigStruct();

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before InitUI changes them.
        /// GetUIText has to record the designer text before LoadUIText replaces it, or the recorded
        /// values would already be translated.
        /// </summary>
        public i7080Alarm(CIO io, bool ifOffline)
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();

            assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();

            gIO = io;
            OffLineFlag = ifOffline;
            // Creates every child control and wires its handlers; all later steps use these
            // controls.
            InitializeComponent();
            InitUI();            

            GetUIText();

            LoadUIText();
        }
        
        /// <summary>
        /// Each direct child gets a Tahoma font of its old size and style. Its trimmed Text is then
        /// compared with each entry of gIO.uiName, and the first match is replaced by gIO.uiValue
        /// at the same position. For example, if "Set Alarm" is the third name, the text becomes
        /// the third value, so uiName and uiValue must stay parallel. Only TabControls are
        /// descended, two levels deep, so controls inside panel3, panel4 and pnLed are not visited.
        /// </summary>
        private void LoadUIText()
        {
            FontStyle LastFontStyle = 0;
            float LastFontSize = 10;

            int ItemNum = 0;

            // Fills gIO with the text before the matching loops read gIO.uiName and gIO.uiValue.
            Document.LoadUIText(ref gIO);
            try
            {
                // Any exception ends the whole walk, so controls after the failing one keep their
                // current text; the message goes to EventCenter.Raise.
                foreach (Control ctrl in Controls)
                {

                    LastFontStyle = ctrl.Font.Style;
                    LastFontSize = ctrl.Font.Size;

                    // Replaces only the font family; size and style come from the control's
                    // current font.
                    ctrl.Font = new Font("Tahoma", LastFontSize, LastFontStyle);
                   
                    // Combo boxes are skipped so that their item text and selection stay as they
                    // are.
                    if (!(ctrl is ComboBox))
                    {
                        if (ctrl is TabControl)
                        {
                            TabControl tb = (TabControl)ctrl;
                            for (int i = 0; i < tb.TabPages.Count; i++)
                            {
                                // ItemNum has to restart at zero for each lookup, because it is
                                // the index into gIO.uiValue paired with the matching name.
                                ItemNum = 0;
                                foreach (string uiname in gIO.uiName)
                                {
                                    if (tb.TabPages[i].Text.Trim() == uiname)
                                    {
                                        tb.TabPages[i].Text = gIO.uiValue[ItemNum];
                                        break;
                                    }

                                    ItemNum++;
                                }

                                foreach (Control subctrl in tb.TabPages[i].Controls)
                                {
                                    // Input controls inside tab pages are skipped so that
                                    // user-entered values are not overwritten.
                                    if (!(subctrl is ComboBox) &&
                                         !(subctrl is TextBox) &&
                                         !(subctrl is NumericUpDown) &&
                                         !(subctrl is ListBox))
                                    {
                                        if (subctrl is TabControl)
                                        {
                                            TabControl subtb = (TabControl)subctrl;
                                            // Second level of tabs; no deeper TabControl is
                                            // searched.
                                            for (int j = 0; j < subtb.TabPages.Count; j++)
                                            {
                                                ItemNum = 0;
                                                foreach (string uiname in gIO.uiName)
                                                {
                                                    if (subtb.TabPages[j].Text.Trim() == uiname)
                                                    {
                                                        subtb.TabPages[j].Text = gIO.uiValue[ItemNum];
                                                        break;
                                                    }
                                                    
                                                    ItemNum++;
                                                }

                                                foreach (Control subctrl2 in subtb.TabPages[j].Controls)
                                                {
                                                    if (!(subctrl2 is ComboBox) &&
                                                         !(subctrl2 is TextBox) &&
                                                         !(subctrl2 is NumericUpDown) &&
                                                         !(subctrl2 is ListBox))
                                                    {
                                                        ItemNum = 0;
                                                        foreach (string uiname in gIO.uiName)
                                                        {
                                                            if (subctrl2.Text.Trim() == uiname)
                                                            {
                                                                subctrl2.Text = gIO.uiValue[ItemNum];
                                                                break;
                                                            }

                                                            ItemNum++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ItemNum = 0;
                                            foreach (string uiname in gIO.uiName)
                                            {
                                                if (subctrl.Text.Trim() == uiname)
                                                {
                                                    subctrl.Text = gIO.uiValue[ItemNum];
                                                    break;
                                                }

                                                ItemNum++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(ctrl is ListBox))
                        {
                            ItemNum = 0;
                            foreach (string uiname in gIO.uiName)
                            {
                                if (ctrl.Text.Trim() == uiname)
                                {
                                    ctrl.Text = gIO.uiValue[ItemNum];
                                    break;
                                }

                                ItemNum++;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Walks the same control tree as LoadUIText and registers each control's trimmed Name with
        /// its trimmed Text through Document.AddUITextToIO. Tab pages are registered even when
        /// their text is empty. Other controls are registered only when their text is non-empty.
        /// Combo boxes and text boxes are skipped at every level, and NumericUpDown and list boxes
        /// are skipped inside tab pages.
        /// </summary>
        private void GetUIText()
        {
            string uiname = string.Empty;
            string uivalue = string.Empty;
            string orgiUIText = string.Empty;

            try
            {
                foreach (Control ctrl in Controls)
                {
                    if (!(ctrl is ComboBox) && !(ctrl is TextBox))
                    {
                        if (ctrl is TabControl)
                        {
                            TabControl tb = (TabControl)ctrl;
                            for (int i = 0; i < tb.TabPages.Count; i++)
                            {
                                uiname = tb.TabPages[i].Name.Trim();
                                uivalue = tb.TabPages[i].Text.Trim();
                                Document.AddUITextToIO(uiname, uivalue, gIO);

                                foreach (Control subctrl in tb.TabPages[i].Controls)
                                {
                                    if (!(subctrl is ComboBox) &&
                                        !(subctrl is TextBox) &&
                                        !(subctrl is NumericUpDown) &&
                                         !(subctrl is ListBox))
                                    {
                                        if (subctrl is TabControl)
                                        {
                                            TabControl subtb = (TabControl)subctrl;
                                            for (int j = 0; j < subtb.TabPages.Count; j++)
                                            {
                                                uiname = subtb.TabPages[j].Name.Trim();
                                                uivalue = subtb.TabPages[j].Text.Trim();
                                                Document.AddUITextToIO(uiname, uivalue, gIO);

                                                foreach (Control subctrl2 in subtb.TabPages[j].Controls)
                                                {
                                                    if (!(subctrl2 is ComboBox) &&
                                                    !(subctrl2 is TextBox) &&
                                                    !(subctrl2 is NumericUpDown) &&
                                                     !(subctrl2 is ListBox))
                                                    {
                                                        uiname = subctrl2.Name.Trim();
                                                        uivalue = subctrl2.Text.Trim();

                                                        // Controls with blank text, such as panels, add no
                                                        // entry.
                                                        if (uivalue != "" && uivalue != null)
                                                        {
                                                            Document.AddUITextToIO(uiname, uivalue, gIO);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            uiname = subctrl.Name.Trim();
                                            uivalue = subctrl.Text.Trim();

                                            if (uivalue != "" && uivalue != null)
                                            {
                                                Document.AddUITextToIO(uiname, uivalue, gIO);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(ctrl is ListBox))
                        {
                            uiname = ctrl.Name.Trim();
                            uivalue = ctrl.Text.Trim();

                            if (uivalue != "" && uivalue != null)
                            {
                                Document.AddUITextToIO(uiname, uivalue, gIO);
                            }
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

        #region "***** i7080 part *****"

        #region Init

        /// <summary>
        /// Runs once from the constructor. It disables the write controls for auto-configured
        /// modules unless either offline flag is set, hides the LED panel unless moduleType is -1,
        /// and reduces the LED choices when gIO.useProtocol is positive.
        /// </summary>
        private void InitUI()
        {
            if (gIO.module.autoConfig)
            {
                // Both OffLineFlag and gIO.isOffline must be false for the controls to be
                // disabled; either one being true keeps them usable.
                if (!OffLineFlag && !gIO.isOffline)
                {
                    cboLEDOption.Enabled = false;
                    btnSetAlarm.Enabled = false;
                    cboCFAlarmMode.Enabled = false;
                    btnSetLED.Enabled = false;
                }
            }
           

            //hide LED panel
            if (gIO.module.moduleType != -1)
            {
                pnLed.Visible = false;
            }
            
            // With a protocol in use, only the two channel display options remain, so "Host
            // Control" and the free-text LED data entry are removed or hidden.
            if (gIO.useProtocol > 0)
            {
                cboLEDOption.Items.Clear();
                cboLEDOption.Items.Add("Show CH:0");
                cboLEDOption.Items.Add("Show CH:1");
                
                lbLedData.Visible = false;
                txtLEDData.Visible = false;
                btnSetLED.Visible = false;
            }
        }

        /// <summary>
        /// Clearing activated before the read stops getModuleMode's SelectedIndex assignments from
        /// firing the handlers and writing the values straight back to the device. The flag is set
        /// to true again afterwards, even when the read fails.
        /// </summary>
        public void LoadAlarmConfig()
        {
            activated = false;
            getModuleMode();
            activated = true;
        }

        #endregion

        #region Alarm Control

        /// <summary>
        /// Mutes the handlers before disposing so that no change events raised during teardown
        /// reach the device.
        /// </summary>
        public void Release()
        {
            activated = false;
            Dispose();
        }

        /// <summary>
        /// Gate checked by cboCFAlarmMode, cfDOOutput and cboLEDOption handlers; false while code
        /// sets selections, and until the first LoadAlarmConfig or UpdateTT finishes.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Alarm type byte last built by btnSetAlarm_Click and sent with SetAlarmStatus_CF.
        /// </summary>
        byte alarmT = new byte();
        
        /// <summary>
        /// Writes the chosen mode index and then reads everything back, so the type lists and
        /// limits match the mode the device reports rather than the one requested. The read-back
        /// sets SelectedIndex again while activated is true; this raises the handler once more only
        /// if the reported index differs.
        /// </summary>
        private void cboCFAlarmMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (activated == false)
                return;            
            
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                short alarmMode = (short)cboCFAlarmMode.SelectedIndex;
                CmdDebug cmd = new CmdDebug("SetModuleAlarmMode");
                CFProtocol.SetModuleMode_CF(gIO, ref cmd, alarmMode);
                getModuleMode();
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the alarm mode. Only on a zero result does it update the combo, CFAlarmType, the
        /// type lists and the limits; on any other result the UI keeps its old state.
        /// </summary>
        private void getModuleMode()
        {
            short res = 0;
            short alarmMode = 0;
            
            CmdDebug cmd = new CmdDebug("GetModuleAlarmMode");
            res = CFProtocol.GetModuleMode_CF(gIO, ref cmd, ref alarmMode);
            if (res == 0)
            {
                cboCFAlarmMode.SelectedIndex = alarmMode;
                CFAlarmType = alarmMode;
                // Must run before getAlarmLimitStatus: the type lists are cleared and refilled
                // here, and setting SelectedIndex beyond the current item count throws
                // ArgumentOutOfRangeException. For example, index 2 (Latch) exists only after the
                // mode 1 list is built.
                updateAlarmStatus();
                getAlarmLimitStatus();
            }
        }

        /// <summary>
        /// Clearing the items drops the current selections, so callers read the state again
        /// afterwards. Mode 0 gives a per-channel enable or disable with one limit per channel.
        /// Other modes give a Disable, Momentary or Latch choice with high and high-high limit
        /// labels.
        /// </summary>
        private void updateAlarmStatus()
        {
            cboAlarmType0.Items.Clear();
            cboAlarmType1.Items.Clear();

            if (CFAlarmType == 0)
            {
                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Enable");

                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Enable");

                lbLimit0.Text = "CH:0 Alarm Limit";
                lbLimit1.Text = "CH:1 Alarm Limit";
            }
            else
            {
                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Momentary");
                cboAlarmType0.Items.Add("Latch");

                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Momentary");
                cboAlarmType1.Items.Add("Latch");

                lbLimit0.Text = "High Alarm Limit";
                lbLimit1.Text = "High-High Alarm Limit";
            }
        }

        /// <summary>
        /// Turns controls on or off for the module and, unless tt is 81, loads the alarm
        /// configuration. activated stays false throughout, so the selections made by GetLEDMode
        /// and LoadAlarmConfig are not written back. The catch sets activated to true again so that
        /// an error does not leave every handler muted.
        /// </summary>
        public void UpdateTT(byte tt)
        {
            try
            {
                activated = false;

                // A "D" anywhere in the module ID enables the LED controls and reads the current
                // LED option; otherwise they stay disabled.
                if (gIO.module.ID.IndexOf("D") >= 0)
                {
                    cboLEDOption.Enabled = true;
                    btnSetLED.Enabled = true;
                    GetLEDMode();
                }
                else
                {
                    cboLEDOption.Enabled = false;
                    btnSetLED.Enabled = false;
                }

                // For 81 the alarm controls are disabled and no alarm configuration is read;
                // cfDOOutput then writes outputs directly.
                if (tt == 81)
                {
                    cboCFAlarmMode.Enabled = false;
                    cboAlarmType0.Enabled = false;
                    cboAlarmType1.Enabled = false;
                    btnSetAlarm.Enabled = false;
                }
                else
                {
                    cboCFAlarmMode.Enabled = true;
                    cboAlarmType0.Enabled = true;
                    cboAlarmType1.Enabled = true;
                    btnSetAlarm.Enabled = true;

                    LoadAlarmConfig();
                }

                // Stored only after the branches run; cfDOOutput reads it to choose between
                // writing outputs directly and honouring the alarm types.
                useTT = tt;
                activated = true;
            }
            catch (Exception ex)
            {
                activated = true;
                System.Console.WriteLine("Exception at OnUpdateIO of i7080Alarm.dll" + ex.Message);
            }
        }

        /// <summary>
        /// Shared Click handler of both check boxes; the Tag gives the output index. For example,
        /// with DOBitArr {1,0}, a click on ckDO1 flips it to {1,1} and sends 1 + 1*2 = 3. The write
        /// is allowed only when useTT is 81 or the related alarm type is Disable. In mode 1 with a
        /// latched alarm, a click on an output that is on sends a latch clear instead.
        /// </summary>
        private void cfDOOutput(object sender, System.EventArgs e)
        {
            short DOValue = 0;
            short DOstatus = 0;

            if (activated == false)
                return;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // Throws if the Tag is missing or not a number; only "0" and "1" are valid indexes
                // into DOBitArr.
                short i = short.Parse(((CheckBox)sender).Tag.ToString());

                if (useTT == 81)
                {
                    DOBitArr[i] = (byte)(1 - DOBitArr[i]);
                    // Bit 0 is output 0 and bit 1 is output 1, so the result is 0 to 3.
                    DOValue = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                    CmdDebug cmd = new CmdDebug("Write DO");
                    DOstatus = CFProtocol.SetDOOutput_CF(gIO, ref cmd, DOValue);
                }
                else
                {
                    // Mode 1 checks only cboAlarmType0, whichever output was clicked, because that
                    // mode shows one type for both.
                    if (CFAlarmType == 1)
                    {
                        // Index 2 is Latch; clicking an output that is on clears the latch through
                        // ClearAlarmLatch_CF rather than toggling the bit.
                        if (cboAlarmType0.SelectedIndex == 2 && DOBitArr[i] == 1)
                        {
                            CmdDebug cmd = new CmdDebug("ClearAlarmLatch");
                            DOstatus = CFProtocol.ClearAlarmLatch_CF(gIO, ref cmd);
                        }
                        else if (cboAlarmType0.SelectedIndex == 0)
                        {
                            DOBitArr[i] = (byte)(1 - DOBitArr[i]);
                            DOValue = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            CmdDebug cmd = new CmdDebug("Write DO");
                            DOstatus = CFProtocol.SetDOOutput_CF(gIO, ref cmd, DOValue);
                        }
                    }
                    else
                    {
                        // Mode 0 looks at the clicked output's own channel type; the output is
                        // written only while that type is Disable (index 0).
                        ComboBox[] cboAlarmType = { cboAlarmType0, cboAlarmType1 };
                        if (cboAlarmType[i].SelectedIndex == 0)
                        {
                            DOBitArr[i] = (byte)(1 - DOBitArr[i]);
                            DOValue = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            CmdDebug cmd = new CmdDebug("Write DO");
                            DOstatus = CFProtocol.SetDOOutput_CF(gIO, ref cmd, DOValue);
                        }
                    }
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the alarm status for the current mode into alarmStatus and passes DOBitArr to the
        /// same call, then relabels, checks and colours both check boxes. Nothing changes when the
        /// read returns non-zero or when the status is not one of the listed cases.
        /// </summary>
        public void GetAlarmStatus()
        {
            short res = 0;
            short alarmStatus = 0;

            CmdDebug cmd = new CmdDebug("GetAlarmDOStatus");
            res = CFProtocol.GetOutputAlarmState_CF(gIO, ref cmd, CFAlarmType, ref alarmStatus, DOBitArr);
            if (res == 0)
            {
                if (CFAlarmType == 0)
                {
                    // In mode 0, bit 0 of alarmStatus means channel 0 is in alarm and bit 1 means
                    // channel 1; for example 0x02 leaves DO 0 user-controlled and turns DO 1 into
                    // a read-only channel 1 indicator.
                    switch (alarmStatus)
                    {
                        case 0x00:
                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 0x01:
                            ckDO0.Enabled = false;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                // Red marks an active alarm output; Gray marks an alarm output
                                // that is off.
                                ckDO0.BackColor = Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = Color.Gray;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO 1 ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO 1 OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 0x02:
                            ckDO0.Enabled = true;
                            ckDO1.Enabled = false;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO 0 ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO 0 OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = Color.Red;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = Color.Gray;
                            }
                            break;
                        case 0x03:
                            ckDO0.Enabled = false;
                            ckDO1.Enabled = false;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = Color.Gray;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = Color.Red;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = Color.Gray;
                            }
                            break;
                    }
                }
                else
                {
                    // In mode 1, status 1 or 2 turns both outputs into read-only indicators, DO 0
                    // for the high alarm and DO 1 for the high-high alarm; status 0 leaves both
                    // user-controlled.
                    switch (alarmStatus)
                    {
                        case 0x00:
                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 0x01:
                        case 0x02:
                            ckDO0.Enabled = false;
                            ckDO1.Enabled = false;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.BackColor = Color.Red;
                                ckDO0.Checked = true;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.BackColor = Color.Gray;
                                ckDO0.Checked = false;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm ON";
                                ckDO1.BackColor = Color.Red;
                                ckDO1.Checked = true;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm OFF";
                                ckDO1.BackColor = Color.Gray;
                                ckDO1.Checked = false;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the limit of each channel, then the alarm types for the current mode.
        /// gIO.module.cfCh must not exceed 2, the length of txtAlarmLimit. When the status write
        /// returns non-zero, the type lists are rebuilt and the limit status is read ten times.
        /// </summary>
        private void btnSetAlarm_Click(object sender, System.EventArgs e)
        {
            short res = 0;
            uint limitVal = 0;

            Var.waitFlag = true;
            if (Var.waitReady())
            {
                TextBox[] txtAlarmLimit = { txtAlarmLimit0, txtAlarmLimit1 };
                for (short ch = 0; ch < gIO.module.cfCh; ch++)
                {
                    // Empty or non-numeric text, a negative value or one above 4294967295 fails
                    // the parse. The handler then clears waitFlag and returns without sending
                    // the remaining settings.
                    if (!uint.TryParse(txtAlarmLimit[ch].Text, out limitVal))
                    {
                        Var.waitFlag = false;
                        return;
                    }

                    CmdDebug cmd = new CmdDebug("SetAlarmLimit");
                    // Each call's result is overwritten by the next; only the SetAlarmStatus_CF
                    // result below is checked.
                    res = CFProtocol.SetAlarmHiLimit_CF(gIO, ref cmd, ch, limitVal);
                }

                if (CFAlarmType == 0)
                {
                    // Packs the two channel enables into bits: Enable (1) on channel 0 and Disable
                    // (0) on channel 1 gives 1, and both enabled gives 1 + 1*2 = 3.
                    // getAlarmLimitStatus decodes the same bit pattern.
                    alarmT = (byte)(cboAlarmType0.SelectedIndex + cboAlarmType1.SelectedIndex * 2);
                }
                else
                {
                    if (cboAlarmType0.SelectedIndex == 1)
                    {
                        // In mode 1 the type is sent as a character code: 'M' (77) for Momentary,
                        // 'L' (76) for Latch, or 0 for Disable. With no selection (index -1),
                        // alarmT keeps the value it had.
                        alarmT = Convert.ToByte('M');
                    }
                    else if (cboAlarmType0.SelectedIndex == 2)
                    {
                        alarmT = Convert.ToByte('L');
                    }
                    else if (cboAlarmType0.SelectedIndex == 0)
                    {
                        alarmT = 0;
                    }
                }

                CmdDebug cmd1 = new CmdDebug("SetAlarmStatus");
                res = CFProtocol.SetAlarmStatus_CF(gIO, ref cmd1, (byte)CFAlarmType, alarmT);
                if (res != 0)
                {
                    updateAlarmStatus();
                    for (int i = 0; i < 10; i++)
                    {
                        getAlarmLimitStatus();
                    }
                }
            }

            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the alarm status, selects the matching alarm type items and reads each channel's
        /// high limit into its text box. It does nothing when the status read fails. The type lists
        /// must already hold the items of the current mode, which getModuleMode ensures by calling
        /// updateAlarmStatus first.
        /// </summary>
        private void getAlarmLimitStatus()
        {
            short res = 0;
            short alarmStatus = 0;
            uint limitVal = 0;
            TextBox[] txtAlarmLimit = { txtAlarmLimit0, txtAlarmLimit1 };
            CmdDebug cmd = new CmdDebug("GetAlarmDOStatus");
            res = CFProtocol.GetOutputAlarmState_CF(gIO, ref cmd, CFAlarmType, ref alarmStatus, DOBitArr);
            if (res == 0)
            {
                // The type update does not depend on ch, so it is simply repeated for each
                // channel; only the limit read uses the channel index.
                for (short ch = 0; ch < gIO.module.cfCh; ch++)
                {
                    //Update ALarm type
                    if (CFAlarmType == 0)
                    {
                        cboAlarmType1.Visible = true;
                        // Status values outside 0 to 3 leave both selections unchanged.
                        switch (alarmStatus)
                        {
                            case 0x00:
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 0x01:
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 0x02:
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                            case 0x03:
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                        }
                    }
                    else
                    {
                        // Mode 1 shows a single type for both channels, so the second combo and
                        // its label are hidden. The status is used directly as the index: 0
                        // Disable, 1 Momentary, 2 Latch.
                        cboAlarmType1.Visible = false;
                        lbAlarm1.Visible = false;
                        cboAlarmType0.SelectedIndex = alarmStatus;
                    }

                    // DO 0 can be clicked only while no alarm is reported.
                    if (alarmStatus == 0)
                    {
                        ckDO0.Enabled = true;
                    }
                    else
                    {
                        ckDO0.Enabled = false;
                    }
                    //Update ALarm Limit
                    cmd = new CmdDebug("GetAlarmLimitStatus");
                    res = CFProtocol.GetAlarmHiLimit_CF(gIO, ref cmd, ch, ref limitVal);
                    // The text box shows limitVal whether or not the read succeeded.
                    txtAlarmLimit[ch].Text = limitVal.ToString();
                }
            }
        }
        #endregion

        #region LED Control

        /// <summary>
        /// Writes the chosen display option and rereads it on success, so the combo shows what the
        /// device reports. Programmatic selections made while activated is false do not reach the
        /// device.
        /// </summary>
        private void cboLEDOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            short ret = 0;

            if (activated == false)
                return;
   
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                CmdDebug cmd = new CmdDebug("SetAlarmLimit");
                ret = CFProtocol.SetLEDMode_CF(gIO, ref cmd, (short)cboLEDOption.SelectedIndex);
                if (ret == 0)
                {
                    GetLEDMode();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Sets the combo only when the read succeeds. When called with activated true, a reported
        /// value different from the current one raises cboLEDOption_SelectedIndexChanged and is
        /// written back once.
        /// </summary>
        private void GetLEDMode()
        {
            short ret = 0;

            short LedMode = 0;

            CmdDebug cmd = new CmdDebug("SetAlarmLimit");
            ret = CFProtocol.GetLEDMode_CF(gIO, ref cmd, ref LedMode);
            if (ret == 0)
            {
                // The index must be inside the combo's item list: 0 to 2 normally, 0 to 1 when
                // InitUI has cut the options to two.
                cboLEDOption.SelectedIndex = LedMode;
            }
        }

        /// <summary>
        /// Sends the text box contents unchanged, even when empty, and does not read anything back.
        /// </summary>
        private void btnSetLED_Click(object sender, System.EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                CmdDebug cmd = new CmdDebug("Send LED Data");
                CFProtocol.SetLEDData_CF(gIO, ref cmd, txtLEDData.Text);
            }
            Var.waitFlag = false;
        }
        #endregion

        #region UI
        /// <summary>
        /// Designer layout. Both output check boxes share the cfDOOutput Click handler and tell
        /// themselves apart by their Tags "0" and "1". The alarm mode combo lists "Mode 0" and
        /// "Mode 1", whose indexes are the values sent as the alarm mode. The LED combo's three
        /// items are the option indexes sent by SetLEDMode_CF. Only pnLed, the two check boxes and
        /// the three panels are direct children, which is what GetUIText and LoadUIText walk.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboCFAlarmMode = new System.Windows.Forms.ComboBox();
            this.lbCFAlarm = new System.Windows.Forms.Label();
            this.lbAlarm0 = new System.Windows.Forms.Label();
            this.cboAlarmType0 = new System.Windows.Forms.ComboBox();
            this.lbAlarm1 = new System.Windows.Forms.Label();
            this.cboAlarmType1 = new System.Windows.Forms.ComboBox();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.ckDO0 = new System.Windows.Forms.CheckBox();
            this.ckDO1 = new System.Windows.Forms.CheckBox();
            this.pnLed = new System.Windows.Forms.Panel();
            this.lbLedData = new System.Windows.Forms.Label();
            this.btnSetLED = new System.Windows.Forms.Button();
            this.txtLEDData = new System.Windows.Forms.TextBox();
            this.lbLED = new System.Windows.Forms.Label();
            this.cboLEDOption = new System.Windows.Forms.ComboBox();
            this.txtAlarmLimit0 = new System.Windows.Forms.TextBox();
            this.txtAlarmLimit1 = new System.Windows.Forms.TextBox();
            this.lbLimit0 = new System.Windows.Forms.Label();
            this.lbLimit1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnLed.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboCFAlarmMode
            // 
            this.cboCFAlarmMode.Items.Add("Mode 0");
            this.cboCFAlarmMode.Items.Add("Mode 1");
            this.cboCFAlarmMode.Location = new System.Drawing.Point(143, 14);
            this.cboCFAlarmMode.Name = "cboCFAlarmMode";
            this.cboCFAlarmMode.Size = new System.Drawing.Size(119, 23);
            this.cboCFAlarmMode.TabIndex = 0;
            this.cboCFAlarmMode.SelectedIndexChanged += new System.EventHandler(this.cboCFAlarmMode_SelectedIndexChanged);
            // 
            // lbCFAlarm
            // 
            this.lbCFAlarm.Location = new System.Drawing.Point(3, 14);
            this.lbCFAlarm.Name = "lbCFAlarm";
            this.lbCFAlarm.Size = new System.Drawing.Size(121, 21);
            this.lbCFAlarm.Text = "Alarm Mode";
            this.lbCFAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbAlarm0
            // 
            this.lbAlarm0.Location = new System.Drawing.Point(13, 12);
            this.lbAlarm0.Name = "lbAlarm0";
            this.lbAlarm0.Size = new System.Drawing.Size(121, 21);
            this.lbAlarm0.Text = "Alarm Status";
            this.lbAlarm0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboAlarmType0
            // 
            this.cboAlarmType0.Location = new System.Drawing.Point(140, 9);
            this.cboAlarmType0.Name = "cboAlarmType0";
            this.cboAlarmType0.Size = new System.Drawing.Size(119, 23);
            this.cboAlarmType0.TabIndex = 3;
            // 
            // lbAlarm1
            // 
            this.lbAlarm1.Location = new System.Drawing.Point(10, 73);
            this.lbAlarm1.Name = "lbAlarm1";
            this.lbAlarm1.Size = new System.Drawing.Size(124, 21);
            this.lbAlarm1.Text = "Alarm Status";
            this.lbAlarm1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboAlarmType1
            // 
            this.cboAlarmType1.Location = new System.Drawing.Point(140, 73);
            this.cboAlarmType1.Name = "cboAlarmType1";
            this.cboAlarmType1.Size = new System.Drawing.Size(119, 23);
            this.cboAlarmType1.TabIndex = 6;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(140, 140);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(119, 32);
            this.btnSetAlarm.TabIndex = 8;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // ckDO0
            // 
            this.ckDO0.Location = new System.Drawing.Point(20, 15);
            this.ckDO0.Name = "ckDO0";
            this.ckDO0.Size = new System.Drawing.Size(170, 29);
            this.ckDO0.TabIndex = 9;
            this.ckDO0.Tag = "0";
            this.ckDO0.Text = "DO 0";
            this.ckDO0.Click += new System.EventHandler(this.cfDOOutput);
            // 
            // ckDO1
            // 
            this.ckDO1.Location = new System.Drawing.Point(194, 15);
            this.ckDO1.Name = "ckDO1";
            this.ckDO1.Size = new System.Drawing.Size(141, 29);
            this.ckDO1.TabIndex = 10;
            this.ckDO1.Tag = "1";
            this.ckDO1.Text = "DO 1";
            this.ckDO1.Click += new System.EventHandler(this.cfDOOutput);
            // 
            // pnLed
            // 
            this.pnLed.Controls.Add(this.lbLedData);
            this.pnLed.Controls.Add(this.btnSetLED);
            this.pnLed.Controls.Add(this.txtLEDData);
            this.pnLed.Controls.Add(this.lbLED);
            this.pnLed.Controls.Add(this.cboLEDOption);
            this.pnLed.Location = new System.Drawing.Point(357, 6);
            this.pnLed.Name = "pnLed";
            this.pnLed.Size = new System.Drawing.Size(269, 305);
            // 
            // lbLedData
            // 
            this.lbLedData.Location = new System.Drawing.Point(33, 90);
            this.lbLedData.Name = "lbLedData";
            this.lbLedData.Size = new System.Drawing.Size(121, 21);
            this.lbLedData.Text = "LED Data";
            this.lbLedData.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetLED
            // 
            this.btnSetLED.Location = new System.Drawing.Point(33, 154);
            this.btnSetLED.Name = "btnSetLED";
            this.btnSetLED.Size = new System.Drawing.Size(133, 32);
            this.btnSetLED.TabIndex = 9;
            this.btnSetLED.Text = "Write Data To LED";
            this.btnSetLED.Click += new System.EventHandler(this.btnSetLED_Click);
            // 
            // txtLEDData
            // 
            this.txtLEDData.Location = new System.Drawing.Point(33, 116);
            this.txtLEDData.Name = "txtLEDData";
            this.txtLEDData.Size = new System.Drawing.Size(133, 23);
            this.txtLEDData.TabIndex = 3;
            // 
            // lbLED
            // 
            this.lbLED.Location = new System.Drawing.Point(33, 5);
            this.lbLED.Name = "lbLED";
            this.lbLED.Size = new System.Drawing.Size(133, 21);
            this.lbLED.Text = "Select Display Option";
            this.lbLED.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboLEDOption
            // 
            this.cboLEDOption.Items.Add("Show CH:0");
            this.cboLEDOption.Items.Add("Show CH:1");
            this.cboLEDOption.Items.Add("Host Control");
            this.cboLEDOption.Location = new System.Drawing.Point(33, 29);
            this.cboLEDOption.Name = "cboLEDOption";
            this.cboLEDOption.Size = new System.Drawing.Size(133, 23);
            this.cboLEDOption.TabIndex = 1;
            this.cboLEDOption.SelectedIndexChanged += new System.EventHandler(this.cboLEDOption_SelectedIndexChanged);
            // 
            // txtAlarmLimit0
            // 
            this.txtAlarmLimit0.Location = new System.Drawing.Point(140, 38);
            this.txtAlarmLimit0.Name = "txtAlarmLimit0";
            this.txtAlarmLimit0.Size = new System.Drawing.Size(119, 23);
            this.txtAlarmLimit0.TabIndex = 12;
            // 
            // txtAlarmLimit1
            // 
            this.txtAlarmLimit1.Location = new System.Drawing.Point(140, 102);
            this.txtAlarmLimit1.Name = "txtAlarmLimit1";
            this.txtAlarmLimit1.Size = new System.Drawing.Size(119, 23);
            this.txtAlarmLimit1.TabIndex = 13;
            // 
            // lbLimit0
            // 
            this.lbLimit0.Location = new System.Drawing.Point(13, 40);
            this.lbLimit0.Name = "lbLimit0";
            this.lbLimit0.Size = new System.Drawing.Size(121, 21);
            this.lbLimit0.Text = "Alarm Limit 0";
            this.lbLimit0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLimit1
            // 
            this.lbLimit1.Location = new System.Drawing.Point(10, 104);
            this.lbLimit1.Name = "lbLimit1";
            this.lbLimit1.Size = new System.Drawing.Size(121, 21);
            this.lbLimit1.Text = "Alarm Limit 1";
            this.lbLimit1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(18, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(331, 41);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cboCFAlarmMode);
            this.panel3.Controls.Add(this.lbCFAlarm);
            this.panel3.Location = new System.Drawing.Point(18, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(331, 53);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbLimit1);
            this.panel4.Controls.Add(this.txtAlarmLimit1);
            this.panel4.Controls.Add(this.lbLimit0);
            this.panel4.Controls.Add(this.txtAlarmLimit0);
            this.panel4.Controls.Add(this.btnSetAlarm);
            this.panel4.Controls.Add(this.lbAlarm1);
            this.panel4.Controls.Add(this.cboAlarmType1);
            this.panel4.Controls.Add(this.cboAlarmType0);
            this.panel4.Controls.Add(this.lbAlarm0);
            this.panel4.Location = new System.Drawing.Point(18, 112);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(331, 199);
            // 
            // i7080Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnLed);
            this.Controls.Add(this.ckDO1);
            this.Controls.Add(this.ckDO0);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Name = "i7080Alarm";
            this.Size = new System.Drawing.Size(646, 325);
            this.pnLed.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
