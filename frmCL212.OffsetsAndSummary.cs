/*
 * Handles the device's offset, alarm-latch, buzzer, summary, offline-save, load and translation
 * actions for the form. Each offset button handler sets Var.waitFlag and continues only when
 * Var.waitReady() returns true. It then parses the matching textbox, applies a step, writes the
 * result through AIProtocol, and reads it back so the textbox shows what the module holds. Load
 * and UIRefresh fetch configuration and offsets in a fixed order and call UpdateSummarize last.
 * That summary compares file values with module values in two list boxes. LoadUIText swaps control
 * captions using the parallel gIO.uiName and gIO.uiValue lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace LANNOTRA
{
    /* FRM */
    public partial class frmCL212 : Form
    {
        /* User Interface */

        #region Offset
        private void btnHumidityUp_Click(object sender, EventArgs e)
        {
            // The flag is raised before waitReady() is checked and is lowered on every exit below,
            // including the parse-failure return, so it never stays set after this handler.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // The new value comes from the textbox text, not from a stored field, so whatever
                // the user last typed or the last read-back wrote is the base for the step.
                double value;
                // Unparseable text, such as an empty box, sends nothing to the module. Parsing
                // follows the current culture's number format.
                if (!double.TryParse(txtHumidityOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }
                // A checked rdo1th gives a whole-unit step; otherwise the step is a tenth. For
                // example, "2.5" with rdo1th unchecked becomes 2.6.
                if (rdo1th.Checked)
                    value += 1;
                else
                    value += 0.1;

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetHumidityOffset");

                err = AIProtocol.SetDL30xHumidityOffset(gIO, ref dbgCmd, value);

                // The value is read back only on a zero error code. After a failed write, the
                // textbox keeps its previous text instead of the locally stepped value.
                if (err == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the humidity offset from the module and shows it. It is called after each
        /// successful humidity write and during load and refresh.
        /// </summary>
        private void GetHumidityOffset()
        {
            short err = 0;
            double offset = 0;

            CmdDebug dbgCmd = new CmdDebug("");

            err = AIProtocol.GetDL30xHumidityOffset(gIO, ref dbgCmd, ref offset);

            // On a non-zero error the textbox is left unchanged, so a failed read keeps the last
            // shown value.
            if (err == 0)
            {
                txtHumidityOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Mirrors btnHumidityUp_Click with the step subtracted. For example, "0.0" with rdo1th
        /// checked becomes -1.
        /// </summary>
        private void btnHumidityDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtHumidityOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }
                // Uses the same rdo1th choice as the increment handler: 1 when checked, 0.1
                // otherwise.
                if (rdo1th.Checked)
                    value -= 1;
                else
                    value -= 0.1;

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetHumidityOffset");

                err = AIProtocol.SetDL30xHumidityOffset(gIO, ref dbgCmd, value);

                if (err == 0)
                {
                    GetHumidityOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Same sequence as the humidity handlers, but it reads txtTemperatureOffset and writes
        /// through SetDL30xTemperatureOffset.
        /// </summary>
        private void btnTemperatureUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtTemperatureOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }
                if (rdo1th.Checked)
                    value += 1;
                else
                    value += 0.1;

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetHumidityOffset");

                err = AIProtocol.SetDL30xTemperatureOffset(gIO, ref dbgCmd, value);

                // A successful write is followed by a read-back, so the textbox shows the module's
                // stored value rather than the computed one.
                if (err == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the temperature offset and formats it into txtTemperatureOffset with the same
        /// Double2Str arguments used for humidity.
        /// </summary>
        private void GetTemperatureOffset()
        {
            short err = 0;
            double offset = 0;

            CmdDebug dbgCmd = new CmdDebug("GetTemperatureOffset");

            err = AIProtocol.GetDL30xTemperatureOffset(gIO, ref dbgCmd, ref offset);

            if (err == 0)
            {
                txtTemperatureOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
        }

        /// <summary>
        /// Decrement counterpart of btnTemperatureUp_Click. For example, "1.0" with rdo1th
        /// unchecked becomes 0.9.
        /// </summary>
        private void btnTemperatureDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtTemperatureOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }
                if (rdo1th.Checked)
                    value -= 1;
                else
                    value -= 0.1;

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetHumidityOffset");

                err = AIProtocol.SetDL30xTemperatureOffset(gIO, ref dbgCmd, value);

                if (err == 0)
                {
                    GetTemperatureOffset();
                }
            }
            Var.waitFlag = false;
        }
        #endregion

        #region Alarm Latch Action
        /// <summary>
        /// The clicked button's Tag picks the channel. The sender must be a Button with a non-null
        /// Tag, or the cast or ToString throws before the wait flag is set.
        /// </summary>
        private void Clear_High_Latch(object sender, EventArgs e)
        {
            string str = ((Button)sender).Tag.ToString();

            short err = 0;

            Var.waitFlag = true;

            // A Tag matching none of the cases falls through the switch, so no command is sent,
            // and the flag is still cleared afterwards.
            if (Var.waitReady())
            {
                CmdDebug dbgCmd = new CmdDebug("");
                switch (str)
                {
                    case "PM":
                        dbgCmd = new CmdDebug("Clear_PM_High_Latch");
                        // The (short)1 argument is what separates these high-latch calls from the
                        // (short)0 calls in Clear_Low_Latch. Both handlers otherwise use the same
                        // ClearAI_AlarmLatch call.
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChPM);
                        break;
                    case "CO":
                        dbgCmd = new CmdDebug("Clear_CO_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChCO);
                        break;
                    case "CO2":
                        dbgCmd = new CmdDebug("Clear_CO2_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChCO2);
                        break;
                    case "Humidity":
                        dbgCmd = new CmdDebug("Clear_Humidity_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChHumid);
                        break;
                    case "TemperatureC":
                        dbgCmd = new CmdDebug("Clear_Temperature_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChTempC);
                        break;
                    // Celsius and Fahrenheit tags share one debug label but pass different channel
                    // fields, ChTempC and ChTempF.
                    case "TemperatureF":
                        dbgCmd = new CmdDebug("Clear_Temperature_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChTempF);
                        break;
                    case "DewC":
                        dbgCmd = new CmdDebug("Clear_Dew_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChDewC);
                        break;
                    case "DewF":
                        dbgCmd = new CmdDebug("Clear_Dew_High_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)1, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// This mirrors Clear_High_Latch with (short)0. It has no "CO" case, so a low-latch button
        /// tagged "CO" sends no command.
        /// </summary>
        private void Clear_Low_Latch(object sender, EventArgs e)
        {
            // Takes the Tag the same way as Clear_High_Latch, so the same Button and non-null Tag
            // requirement applies.
            string str = ((Button)sender).Tag.ToString();

            short err = 0;

            Var.waitFlag = true;

            if (Var.waitReady())
            {
                CmdDebug dbgCmd = new CmdDebug("");
                switch (str)
                {
                    case "PM":
                        dbgCmd = new CmdDebug("Clear_PM_Low_Latch");
                        // The (short)0 argument selects the low latch for the chosen channel.
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChPM);
                        break;
                    case "CO2":
                        dbgCmd = new CmdDebug("Clear_CO2_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChCO2);
                        break;
                    case "Humidity":
                        dbgCmd = new CmdDebug("Clear_Humidity_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChHumid);
                        break;
                    case "TemperatureC":
                        dbgCmd = new CmdDebug("Clear_Temperature_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChTempC);
                        break;
                    case "TemperatureF":
                        dbgCmd = new CmdDebug("Clear_Temperature_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChTempF);
                        break;
                    case "DewC":
                        dbgCmd = new CmdDebug("Clear_Dew_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChDewC);
                        break;
                    case "DewF":
                        dbgCmd = new CmdDebug("Clear_Dew_Low_Latch");
                        err = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, (short)0, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }
        #endregion

        #region Buzzer

        /// <summary>
        /// Index 1 hides the seconds textbox and its label. Any other index shows them, including
        /// -1 when nothing is selected.
        /// </summary>
        private void cboBuzzer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboBuzzer.SelectedIndex == 1)
            {
                txtBuzzer.Visible = false;
                lbSec.Visible = false;
            }
            else
            {
                txtBuzzer.Visible = true;
                lbSec.Visible = true;
            }
        }

        #endregion

        #region Offset
        /// <summary>
        /// One handler serves both PM buttons. A Tag of "0" adds the step, and any other Tag
        /// subtracts it.
        /// </summary>
        private void SetPMOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtPMOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }

                string str = ((Button)sender).Tag.ToString();
                // The step is 10 when rdo10 is checked and 1 otherwise. For example, "5" with a
                // non-"0" Tag and rdo10 checked becomes -5.
                if (str == "0")
                {
                    if (rdo10.Checked)
                        value += 10;
                    else
                        value += 1;
                }
                else
                {
                    if (rdo10.Checked)
                        value -= 10;
                    else
                        value -= 1;
                }

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetHumidityOffset");

                // The type argument is fixed at 0 here, and GetPMOffset(0) reads back the same
                // type, so the textbox reflects what was just written.
                err = AIProtocol.SetPM25Offset(gIO, ref dbgCmd, 0, value);

                if (err == 0)
                {
                    GetPMOffset(0);
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// The type is passed straight to GetPM25Offset. Every caller shown passes 0.
        /// </summary>
        private void GetPMOffset(int type)
        {
            short err = 0;
            double offset = 0;

            CmdDebug dbgCmd = new CmdDebug("");

            err = AIProtocol.GetPM25Offset(gIO, ref dbgCmd, type, ref offset);

            if (err == 0)
            {
                // The PM, CO2 and CO offsets use the last Double2Str argument 0. The humidity and
                // temperature offsets use 2.
                txtPMOffset.Text = Utility.Double2Str(offset, 3, 0);
            }
        }

        /// <summary>
        /// Follows the same Tag and rdo10 rule as SetPMOffset, but with no type argument in the
        /// write or the read-back.
        /// </summary>
        private void SetCO2Offset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtCO2Offset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }

                string str = ((Button)sender).Tag.ToString();
                if (str == "0")
                {
                    if (rdo10.Checked)
                        value += 10;
                    else
                        value += 1;
                }
                else
                {
                     if (rdo10.Checked)
                        value -= 10;
                    else
                        value -= 1;
                }

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetCO2Offset");

                // The stepped value reaches the module only here, and only after a successful
                // parse.
                err = AIProtocol.SetCO2Offset(gIO, ref dbgCmd, value);

                if (err == 0)
                {
                    GetCO2Offset();
                }
            }
            Var.waitFlag = false;
        }

        private void GetCO2Offset()
        {
            short err = 0;
            double offset = 0;

            CmdDebug dbgCmd = new CmdDebug("");

            err = AIProtocol.GetCO2Offset(gIO, ref dbgCmd, ref offset);

            if (err == 0)
            {
                txtCO2Offset.Text = Utility.Double2Str(offset, 3, 0);
            }
        }

        /// <summary>
        /// Same flow as SetCO2Offset, applied to txtCOOffset through the CO protocol calls.
        /// </summary>
        private void SetCOOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                double value;
                if (!double.TryParse(txtCOOffset.Text, out value))
                {
                    Var.waitFlag = false;
                    return;
                }

                string str = ((Button)sender).Tag.ToString();
                if (str == "0")
                {
                    if (rdo10.Checked)
                        value += 10;
                    else
                        value += 1;
                }
                else
                {
                    if (rdo10.Checked)
                        value -= 10;
                    else
                        value -= 1;
                }

                short err = 0;

                CmdDebug dbgCmd = new CmdDebug("SetCOOffset");

                err = AIProtocol.SetCOOffset(gIO, ref dbgCmd, value);

                if (err == 0)
                {
                    GetCOOffset();
                }
            }
            Var.waitFlag = false;
        }

        /// <summary>
        /// Reads the CO offset. Load and UIRefresh call it only when the ID contains "CL211" or
        /// "CL213".
        /// </summary>
        private void GetCOOffset()
        {
            short err = 0;
            double offset = 0;

            CmdDebug dbgCmd = new CmdDebug("");

            err = AIProtocol.GetCOOffset(gIO, ref dbgCmd, ref offset);

            if (err == 0)
            {
                txtCOOffset.Text = Utility.Double2Str(offset, 3, 0);
            }
        }

        #endregion

        #region User Define Method

        /// <summary>
        /// Reloads gIO, useTT and useFF through ioConfig.GetConfig before anything else, so the
        /// calls after it use the new configuration.
        /// </summary>
        public void UIRefresh()
        {
            ioConfig.GetConfig(ref gIO, ref useTT, ref useFF);

            // Get Configuration
            LoadConfig(gIO);
            LoadSystem();

            GetTemperatureOffset();
            GetHumidityOffset();
            GetPMOffset(0);

            // The ID is matched by substring and in this order. A "CL212" match reads only CO2,
            // "CL211" reads only CO, and "CL213" reads both. Any other ID reads neither.
            if (ID.IndexOf("CL212") >= 0)
                GetCO2Offset();
            else if (ID.IndexOf("CL211") >= 0)
                GetCOOffset();
            else if (ID.IndexOf("CL213") >= 0)
            {
                GetCO2Offset();
                GetCOOffset();
            }
            GetPowerOnSafeConfig();

            // Unlike the load handler, this refresh also reloads the watchdog and alarm settings.
            wdt.GetWDTConfig();
            GetAlarmConfig();

            // The summary is rebuilt last, after every read above has updated gIO.
            UpdateSummarize();
        }

        #endregion

        /// <summary>
        /// Fills lstIO and, in file mode, lstFile with "title = value" lines. Which source feeds
        /// each list depends on gIO.operateMode and on whether the protocol sorts below Modbus_RTU.
        /// Any other operate mode leaves both lists untouched.
        /// </summary>
        public void UpdateSummarize()
        {
            int i = 0;

            string m, c;
            // m holds the module firmware line and c the configuration-file firmware line. Only
            // the file-mode branch uses them.
            m = "VERSION = " + gIO.module.Firmware;
            c = "VERSION = " + gIO.module.configFirmware;

            if (gIO.operateMode == (int)OperateMode.LoadFromIO)
            {
                // Module mode rebuilds only lstIO, so lstFile keeps whatever it last showed.
                lstIO.Items.Clear();

                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                {
                    if (gIO.offlineTitleList.Count > 0)
                    {
                        foreach (string title in gIO.offlineTitleList)
                        {
                            // Titles and descriptions are paired by position. i advances even when
                            // a description is empty and skipped, which keeps later titles matched
                            // with the right description.
                            string cmd = gIO.cmdDescList[i];

                            if (cmd.Length > 0)
                            {
                                string display = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                lstIO.Items.Add(display);
                            }
                            i++;
                        }
                    }
                }
                else   // MODBUS table
                {
                    // Modbus titles come from modGETTitleList, and every entry is listed,
                    // including empty descriptions.
                    if (gIO.modGETTitleList.Count > 0)
                    {
                        foreach (string title in gIO.modGETTitleList)
                        {
                            string display = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                            lstIO.Items.Add(display);
                            i++;
                        }
                    }
                }
            }
            else if (gIO.operateMode == (int)OperateMode.LoadFromFile)
            {
                // In file mode lstFile always starts with the file firmware line. lstIO gets the
                // module firmware line only when a module is connected.
                i = 0;

                lstFile.Items.Clear();
                lstFile.Items.Add(c);

                lstIO.Items.Clear();
                if (gIO.isOffline == false)    // From Module
                {
                    lstIO.Items.Add(m);
                }

                if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
                {
                    // idx follows the position in tempTitleList to index tempDescList. The id
                    // returned by GetCmd indexes cmdDescList instead, so the file and module sides
                    // may sit at different positions.
                    int idx = 0;
                    if ((gIO.tempTitleList.Count > 0) && (gIO.tempDescList.Count > 0))
                    {
                        foreach (string title in gIO.tempTitleList)
                        {
                            int id = -1;
                            string val = gIO.GetCmd(title, ref id);

                            // Titles GetCmd cannot resolve return id -1 and are skipped. Empty
                            // file descriptions are skipped too, but idx still advances for both.
                            if (id != -1)
                            {
                                if (gIO.tempDescList[idx] != "")
                                {
                                    string display = string.Format("{0} = {1}", title, gIO.tempDescList[idx]);
                                    // Offline, there is no module value to compare, so only the
                                    // file line is added.
                                    if (gIO.isOffline == true)
                                    {
                                        lstFile.Items.Add(display);
                                    }
                                    else
                                    {
                                        if (gIO.offlineTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                        {
                                            string infoDesc = string.Format("{0} = {1}", title, gIO.cmdDescList[id]);
                                            // Differing lines are marked with ">> " in both lists.
                                            // For example, file "X = 1" and module "X = 2" become
                                            // ">> X = 2" in lstIO and ">> X = 1" in lstFile.
                                            if (infoDesc != display)
                                            {
                                                lstIO.Items.Add(">> " + infoDesc);
                                                lstFile.Items.Add(">> " + display);
                                            }
                                            else
                                            {
                                                lstIO.Items.Add(infoDesc);
                                                lstFile.Items.Add(display);
                                            }
                                        }
                                    }
                                }
                            }
                            idx++;
                        }
                    }

                    // Offline, the refresh button is disabled, since there is no module to read
                    // from.
                    if (gIO.isOffline == true)
                        btnRefresh.Enabled = false;
                }
                else
                {
                    if ((gIO.tempTitleList.Count > 0) && (gIO.tempDescList.Count > 0))
                    {
                        // Walks the Modbus titles while indexing the file descriptions by the same
                        // counter, and stops once the counter reaches the length of tempDescList.
                        foreach (string title in gIO.modGETTitleList)
                        {
                            if (i >= gIO.tempDescList.Count)
                                break;
                            string display = string.Format("{0} = {1}", title, gIO.tempDescList[i]);
                            if (gIO.isOffline == true)
                            {
                                lstFile.Items.Add(display);
                            }
                            else
                            {
                                if (gIO.modGETTitleList.Count > 0 && gIO.cmdDescList.Count > 0)
                                {
                                    // The module value is taken from cmdDescList at the same
                                    // counter, so both lists must follow the modGETTitleList
                                    // order.
                                    string infoDesc = string.Format("{0} = {1}", title, gIO.cmdDescList[i]);
                                    if (infoDesc != display)
                                    {
                                        lstIO.Items.Add(">> " + infoDesc);
                                        lstFile.Items.Add(">> " + display);
                                    }
                                    else
                                    {
                                        lstIO.Items.Add(infoDesc);
                                        lstFile.Items.Add(display);
                                    }
                                }
                            }
                            i++;
                        }
                    }

                    if (gIO.isOffline == true)
                        btnRefresh.Enabled = false;
                }
            }
        }

        #region User Define Method.

        // Save Offline cmd to init file
        public void SaveOffCmd()
        {
            // Writes the INI only for protocols below Modbus_RTU. For Modbus protocols the method
            // does nothing.
            if (gIO.useProtocol < (int)ProtocolID.Modbus_RTU)
            {
                string dir = Document.searchResultPath;
                // The file name is built from Utility.ToIOParameter(gIO) with ".ini" added, so
                // each parameter set gets its own file in Document.searchResultPath.
                string file = Utility.ToIOParameter(gIO) + ".ini";

                Log log = new Log(dir, file);
                // The file is opened with a "[SYSTEM]" section and then overwritten with the
                // collected lines below.
                log.OpenOverwrite("[SYSTEM]");

                List<string> ini = new List<string>();

                // Add INI Comment
                ini.Add("[COMMENTS]");

                foreach (string comment in OffLineIO.INIComment)
                    ini.Add(comment);

                // The count is written in hexadecimal without padding. For example, 26 commands
                // give "TOTAL=1A".
                ini.Add("TOTAL=" + string.Format("{0:X}", gIO.offlineCmdList.Count));
                int i = 0;
                foreach (string cmd in gIO.offlineCmdList)
                {
                    // Titles are paired with commands by position, so offlineTitleList must have
                    // at least as many entries as offlineCmdList.
                    ini.Add(string.Format("{0}={1}", gIO.offlineTitleList[i], cmd));
                    i++;
                }

                log.Overwrite(ini);
            }
        }

        #endregion

        #region Event declare
        /// <summary>
        /// Shows the given message in the status bar.
        /// </summary>
        public void OnUpdateMessage(string msg)
        {
            statusBar.Text = msg;
        }
        #endregion Event declare

        /// <summary>
        /// Lays out the form, then loads language text, configuration and offsets, sets the title,
        /// starts monitoring, and finally builds the summary.
        /// </summary>
        private void frmCL212_Load(object sender, EventArgs e)
        {
            if (gIO.module.ru87K == false)
            {
                // In remote mode the settings button moves from the configuration tab onto the
                // form beside Exit and gets new text. The INI control is placed visibly to its
                // right.
                if (gIO.isRemote == true)
                {
                    tbConfiguration.Controls.Remove(btnSetting);
                    base.Controls.Add(btnSetting);
                    btnSetting.Location = new Point(btnExit.Left + btnExit.Width + 10, btnExit.Top);
                    btnSetting.Text = "Write Configurations to I/O Module";

                    iniCtrl = new iniComment(gIO);
                    base.Controls.Add(iniCtrl);
                    
                    iniCtrl.Location = new Point(btnSetting.Left + btnSetting.Width + 10, btnSetting.Top);
                    iniCtrl.Height = btnSetting.Height + 10;
                }
                else
                {
                    // Otherwise the settings button stays on the tab at its bottom-right corner.
                    // The INI control is added beside Exit but hidden.
                    btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);

                    iniCtrl = new iniComment(gIO);
                    base.Controls.Add(iniCtrl);

                    iniCtrl.Location = new Point(btnExit.Left + btnExit.Width + 20, btnExit.Top);
                    iniCtrl.btnSaveAs.Height = btnExit.Height;
                    iniCtrl.Visible = false;
                }
                // Both non-ru87K layouts hand the settings button to the INI control after placing
                // it.
                iniCtrl.AdjustUI(btnSetting);
            }
            else
            {
                btnSetting.Location = new Point(tbConfiguration.Width - btnSetting.Width - 30, tbConfiguration.Bottom - btnSetting.Height - 30);
            }

            btnSetting.Height = btnExit.Height;
            // The form's size is derived from the placed controls. For example, an Exit button at
            // Top 500 and Height 30 with a 22-pixel status bar gives a height of 587.
            base.Height = btnExit.Top + btnExit.Height + statusBar.Height + 35;
            base.Width = (tbConfiguration.Left + tbConfiguration.Width) + 15;

            GetUIText();

            // LangSaved is set before the save, so the English captions are written out only once
            // per gIO. Later loads skip the save.
            if (gIO.LangSaved == false)
            {
                gIO.LangSaved = true;
                Document.SaveUILanguage(gIO, "English", gIO.uiName, gIO.uiValue, false);
            }
            // Translation runs after the English captions are saved and before configuration
            // loads, so the captions are already matched when the data appears.
            LoadUIText();

            // Get Configuration
            LoadConfig(gIO);
            LoadSystem();

            GetTemperatureOffset();
            GetHumidityOffset();
            GetPMOffset(0);

            if (ID.IndexOf("CL212") >= 0)
                GetCO2Offset();
            else if (ID.IndexOf("CL211") >= 0)
                GetCOOffset();
            else if (ID.IndexOf("CL213") >= 0)
            {
                GetCO2Offset();
                GetCOOffset();
            }
            GetPowerOnSafeConfig();

            #region Set Main Form Title
            // Firmware is shown as four hex digits, for example 26 as "001A". Remote mode shows
            // the firmware plus an offline tag, and plain offline shows only the tag.
            if (gIO.isRemote == true)
                this.Text = this.ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "] [Offline Configuration]";
            else if ((gIO.isOffline == true) && (gIO.isRemote == false))
                this.Text = this.ID + " [Offline Configuration]";
            else
                this.Text = this.ID + " Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            #endregion

            RunMonitor();

            // Both step selectors start checked, so the first clicks use the large steps: 10 for
            // PM, CO and CO2, and 1 for humidity and temperature.
            rdo10.Checked = true;
            rdo1th.Checked = true;

            // The summary is built last so it reflects the configuration loaded above.
            UpdateSummarize();
        }

        #region User define method

        /// <summary>
        /// Translates captions by matching each control's trimmed text against gIO.uiName. The
        /// value at the same position in gIO.uiValue replaces it, so the two lists must be
        /// parallel, and the first match wins.
        /// </summary>
        private void LoadUIText()
        {
            FontStyle fontStyle = FontStyle.Regular;    // Regular : 0
            float fontSize = 10;
            int idx = 0;

            Document.LoadUIText(ref gIO);

            try
            {
                foreach (Control c in base.Controls)
                {
                    fontStyle = c.Font.Style;
                    fontSize = c.Font.Size;

                    // The font is reset to Tahoma, keeping size and style. This runs before the
                    // type checks, so every top-level control is affected, including skipped input
                    // controls. Nested controls keep their own fonts.
                    c.Font = new Font("Tahoma", fontSize, fontStyle);

                    // Combo boxes, textboxes, radio buttons and list boxes hold data or choices,
                    // so their text is never replaced at the top level.
                    if (c is ComboBox)
                        continue;
                    else if (c is TextBox)
                        continue;
                    else if (c is RadioButton)
                        continue;
                    else if (c is Panel)
                    {
                        // Panels are searched one level deep, and every child is matched
                        // regardless of its type.
                        foreach (Control d in c.Controls)
                        {
                            idx = 0;
                            foreach (string u in gIO.uiName)
                            {
                                if (d.Text.Trim() == u)
                                {
                                    d.Text = gIO.uiValue[idx];
                                    break;
                                }
                                idx++;
                            }
                        }
                    }
                    else if (c is TabControl)
                    {
                        TabControl t = (TabControl)c;
                        // Each tab page's own caption is translated before its child controls.
                        for (int j = 0; j < t.TabPages.Count; j++)
                        {
                            idx = 0;
                            foreach (string u in gIO.uiName)
                            {
                                if (t.TabPages[j].Text.Trim() == u)
                                {
                                    t.TabPages[j].Text = gIO.uiValue[idx];
                                    break;
                                }
                                idx++;
                            }

                            foreach (Control d in t.TabPages[j].Controls)
                            {
                                // Inside tab pages, combo boxes, textboxes, numeric spinners and
                                // list boxes are skipped. Radio buttons here are translated,
                                // unlike those at the top level.
                                if (d is ComboBox)
                                    continue;
                                else if (d is TextBox)
                                    continue;
                                else if (d is NumericUpDown)
                                    continue;
                                else if (d is ListBox)
                                    continue;
                                else if (d is Panel)
                                {
                                    foreach (Control e in d.Controls)
                                    {
                                        idx = 0;
                                        foreach (string u in gIO.uiName)
                                        {
                                            if (e.Text.Trim() == u)
                                            {
                                                e.Text = gIO.uiValue[idx];
                                                break;
                                            }
                                            idx++;
                                        }
                                    }
                                }
                                else if (d is TabControl)
                                {
                                    // Nested tab controls are handled one more level down in the
                                    // same way. Panels inside them are searched one level deep.
                                    TabControl s = (TabControl)d;
                                    for (int k = 0; k < s.TabPages.Count; k++)
                                    {
                                        idx = 0;
                                        foreach (string u in gIO.uiName)
                                        {
                                            if (s.TabPages[k].Text.Trim() == u)
                                            {
                                                s.TabPages[k].Text = gIO.uiValue[idx];
                                                break;
                                            }
                                            idx++;
                                        }
                                        foreach (Control e in s.TabPages[k].Controls)
                                        {
                                            if (e is ComboBox)
                                                continue;
                                            else if (e is TextBox)
                                                continue;
                                            else if (e is NumericUpDown)
                                                continue;
                                            else if (e is ListBox)
                                                continue;
                                            else if (e is Panel)
                                            {
                                                foreach (Control f in e.Controls)
                                                {
                                                    idx = 0;
                                                    foreach (string u in gIO.uiName)
                                                    {
                                                        if (f.Text.Trim() == u)
                                                        {
                                                            f.Text = gIO.uiValue[idx];
                                                            break;
                                                        }
                                                        idx++;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                idx = 0;
                                                foreach (string u in gIO.uiName)
                                                {
                                                    if (e.Text.Trim() == u)
                                                    {
                                                        e.Text = gIO.uiValue[idx];
                                                        break;
                                                    }
                                                    idx++;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    idx = 0;
                                    foreach (string u in gIO.uiName)
                                    {
                                        if (d.Text.Trim() == u)
                                        {
                                            d.Text = gIO.uiValue[idx];
                                            break;
                                        }
                                        idx++;
                                    }
                                }
                            }
                        }
                    }
                    else if (c is ListBox)
                        continue;
                    else
                    {
                        // Any other top-level control, such as a button or label, is matched
                        // directly on its own text.
                        idx = 0;
                        foreach (string u in gIO.uiName)
                        {
                            if (c.Text.Trim() == u)
                            {
                                c.Text = gIO.uiValue[idx];
                                break;
                            }
                            idx++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops the walk where it happened, leaving later controls untranslated.
                // The message is reported through EventCenter instead of being thrown.
                EventCenter.Raise(e.Message, "Exception at LoadUILanguage");
            }
        }
        #endregion
    }
    /* FRM */
}
