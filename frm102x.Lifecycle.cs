/*
 * Handles the form's lifecycle: it collects the captions of the form's controls into gIO through
 * Document.AddUITextToIO, marks the first activation, and runs a shutdown handshake with gIO. On
 * closing, the form clears runFlag and waits 100 ms, then checks gIO.updateFinished. If the update
 * has finished, shutdown is done at once; otherwise timer1 is enabled and timer1_Tick repeats the
 * same check until it passes, then stops the timer. Either path sets gIO.quit, unsubscribes
 * OnProtocolChanged and, when Utility.Debug is on, saves the Modbus pool (useProtocol >= 1) or the
 * DCON pool (useProtocol < 1). Two buttons list the active protocol's command table or save the IO
 * summary.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;

namespace LANNOTRA
{                                                                                                                                                                                             
    public partial class frm102x : Form
    {
        #region 刷新
        /// <summary>
        /// Walks a fixed depth of the control tree: top-level controls, one level inside panels,
        /// and tab pages nested up to two TabControls deep. Non-panel containers such as group
        /// boxes are not entered, so only their own Text is recorded. Each recorded entry pairs the
        /// trimmed Name with the trimmed Text.
        /// </summary>
        private void GetUIText()
        {
            string name = string.Empty;
            string text = string.Empty;
            string tmStr = string.Empty;
            try
            {
                // At top level only ComboBox, TextBox and ListBox are skipped, so a top-level
                // NumericUpDown falls through to the final branch and its Text is recorded.
                foreach (Control ctrl in this.Controls)
                {
                    if (ctrl is ComboBox)
                        continue;
                    if (ctrl is TextBox)
                        continue;
                    if (ctrl is Panel)
                    {
                        // Children of a panel are not filtered by type, so any child with
                        // non-empty Text is recorded, including input controls.
                        foreach (Control ctrl1 in ctrl.Controls)
                        {
                            name = ctrl1.Name.Trim();
                            text = ctrl1.Text.Trim();
                            if (text != "" && text != null)
                            {
                                Document.AddUITextToIO(name, text, gIO);
                            }
                        }

                    }
                    else if (ctrl is TabControl)
                    {
                        TabControl tab = (TabControl)ctrl;
                        for (int i = 0; i < tab.TabPages.Count; i++)
                        {
                            name = tab.TabPages[i].Name.Trim();
                            text = tab.TabPages[i].Text.Trim();
                            // Tab page captions are recorded even when empty, unlike every other
                            // control, which needs non-empty text.
                            Document.AddUITextToIO(name, text, gIO);
                            // Inside a tab page, NumericUpDown and ListBox are skipped as well as
                            // ComboBox and TextBox, so value-holding controls do not contribute
                            // their current contents.
                            foreach (Control gB in tab.TabPages[i].Controls)
                            {
                                if (gB is ComboBox)
                                    continue;
                                if (gB is TextBox)
                                    continue;
                                if (gB is NumericUpDown)
                                    continue;
                                if (gB is ListBox)
                                    continue;
                                if (gB is Panel)
                                {
                                    foreach (Control ctrl1 in gB.Controls)
                                    {
                                        name = ctrl1.Name.Trim();
                                        text = ctrl1.Text.Trim();
                                        if (text != "" && text != null)
                                        {
                                            Document.AddUITextToIO(name, text, gIO);
                                        }
                                    }

                                }
                                else if (gB is TabControl)
                                {
                                    // A second TabControl level is handled the same way. A
                                    // TabControl nested deeper than this is recorded only by its
                                    // own Name and Text.
                                    TabControl tab1 = (TabControl)gB;
                                    for (int x = 0; x < tab1.TabPages.Count; x++)
                                    {
                                        name = tab1.TabPages[x].Name.Trim();
                                        text = tab1.TabPages[x].Text.Trim();
                                        Document.AddUITextToIO(name, text, gIO);
                                        foreach (Control gB1 in tab1.TabPages[x].Controls)
                                        {
                                            if (gB1 is ComboBox)
                                                continue;
                                            if (gB1 is TextBox)
                                                continue;
                                            if (gB1 is NumericUpDown)
                                                continue;
                                            if (gB1 is ListBox)
                                                continue;
                                            if (gB1 is Panel)
                                            {
                                                foreach (Control ctrl1 in gB1.Controls)
                                                {
                                                    name = ctrl1.Name.Trim();
                                                    text = ctrl1.Text.Trim();
                                                    if (text != "" && text != null)
                                                    {
                                                        Document.AddUITextToIO(name, text, gIO);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                name = gB1.Name.Trim();
                                                text = gB1.Text.Trim();
                                                if (text != "" && text != null)
                                                {
                                                    Document.AddUITextToIO(name, text, gIO);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    name = gB.Name.Trim();
                                    text = gB.Text.Trim();
                                    if (text != "" && text != null)
                                    {
                                        Document.AddUITextToIO(name, text, gIO);
                                    }
                                }
                            }
                        }
                    }
                    else if (ctrl is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        name = ctrl.Name.Trim();
                        text = ctrl.Text.Trim();
                        if (text != "" && text != null)
                        {
                            Document.AddUITextToIO(name, text, gIO);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception ends the walk at the failing control, and entries added before it
                // stay added. Only the message is reported, under the "SaveUILanguage" label.
                EventCenter.Raise(e.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// frmActivated latches after the first activation and is not reset here. Later activations
        /// therefore leave runFlag and activated untouched, even after timer1_Tick or closing has
        /// cleared them.
        /// </summary>
        private void frm102x_Activated(object sender, EventArgs e)
        {
            if (frmActivated == false)
            {
                runFlag = true;
                frmActivated = true;
                activated = true;
            }
        }

        /// <summary>
        /// Polls until gIO reports the update finished, then does the same shutdown work as
        /// frm102x_Closing. waitTicks counts the ticks spent waiting and is not compared against
        /// any limit here.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            waitTicks++;
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug)
                {
                    // Both Modbus branches make the same call, so hasModbusTable does not change
                    // what is saved. The debug dump runs only once the update has finished.
                    if (gIO.useProtocol >= 1)
                    {
                        if (!gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                // Unsubscribing here and disabling the timer on the next line make this block run
                // once. After that, the tick handler only increments waitTicks if it is still
                // called.
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                timer1.Enabled = false;

            }
        }
      
        #endregion

        /// <summary>
        /// Clears the run flags first so the update loop can see them, then sleeps 100 ms on the UI
        /// thread before checking gIO.updateFinished. The close itself is not cancelled. If the
        /// update is unfinished, shutdown is handed to timer1_Tick by enabling the timer.
        /// </summary>
        private void frm102x_Closing(object sender, CancelEventArgs e)
        {
            runFlag = false;
            // Resetting hasFinishFirstUpdate means a later run must finish its first update again
            // before anything relying on this flag treats gIO as ready.
            gIO.hasFinishFirstUpdate = false;
            Thread.Sleep(100);
            // Counts this check as one wait, so the waitTicks total includes the close attempt as
            // well as the timer ticks.
            waitTicks++;
            
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (!gIO.hasModbusTable)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                    }
                    if (gIO.useProtocol < 1)
                    {
                        gIO.SaveDCONPool(true, false);
                    }
                }
                activated = false;
                updateFinished = true;
                canShutdown = true;
                // Unlike timer1_Tick, this path does not disable timer1. The timer is only enabled
                // in the else branch, so on this path it stays in whatever state it already had.
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
            }
            else timer1.Enabled = true;
            
        }

        /// <summary>
        /// Clears the list and then writes four lines per register: the command name, then the cmd,
        /// rec and recStatus values with "cmd = ", "rec = " and "err = " prefixes. For example, two
        /// registers give eight lines. An empty table leaves the list empty.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
            // useProtocol below 1 selects DCON and anything else selects Modbus, the same split
            // the shutdown code uses for saving pools.
            if (gIO.useProtocol < 1)
            {
                List<DCONReg> gDConTable = gIO.ShowDCONTable();
                if (gDConTable.Count > 0)
                {
                    foreach (DCONReg reg in gDConTable)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd); 
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add( "err = " + reg.recStatus);
                    }
                }
            }
            else
            {
                List<ModbusReg> gModbusTable = gIO.ShowModbusTable();
                if (gModbusTable.Count > 0)
                {
                    foreach (ModbusReg reg in gModbusTable)
                    {
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Re-runs the summary update on demand.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UpdateSummarize();
        }

        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // Despite the button's name, this only asks gIO to save its IO summary and makes no
            // other change on the form.
            gIO.SaveIOSummary(); 
        }

        /// <summary>
        /// Disposes the designer-created components container, when present, only during explicit
        /// disposal. The base Form then releases the controls and the window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
