/*
 * Manages the frmCL212 form's life: it gathers control captions into gIO through
 * Document.AddUITextToIO, sets the run flags on first activation, and shuts down in step with the
 * background update held in gIO. Closing clears runFlag and waits 100 ms. If gIO.updateFinished is
 * already true, shutdown finishes at once; otherwise timer1 is enabled and its tick repeats the
 * same shutdown steps once the flag turns true. The buttons list the DCON or Modbus register table
 * chosen by gIO.useProtocol, refresh the summary, or save the IO summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frmCL212 : System.Windows.Forms.Form
    {        
        /// <summary>
        /// Counts timer ticks and closing passes; being static, the count is shared by every
        /// instance of this form.
        /// </summary>
        static int waitTicks = 0;

        /// <summary>
        /// Walks the form's controls up to two tab levels deep and registers each (Name, trimmed
        /// Text) pair with gIO. ComboBox, TextBox and ListBox are skipped, and NumericUpDown is
        /// also skipped inside tab pages. Only the direct children of a Panel are read. For
        /// example, a label named lblTitle with text " Status " is registered as ("lblTitle",
        /// "Status").
        /// </summary>
        private void GetUIText()
        {
            String _Name = String.Empty;
            String _Text = String.Empty;
            String _Tip = String.Empty;

            try
            {
                foreach (Control control in this.Controls)
                {
                    if (control is ComboBox) continue;
                    if (control is TextBox) continue;
                    if (control is Panel)
                    {
                        foreach (Control c in control.Controls)
                        {
                            _Name = c.Name.Trim();
                            _Text = c.Text.Trim();
                            // Blank captions are skipped, so a control whose text is only spaces
                            // adds nothing.
                            if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                        }
                    }
                    else if (control is TabControl)
                    {
                        TabControl _tabCTL;
                        _tabCTL = (TabControl)control;
                        for (int tl = 0; tl < _tabCTL.TabPages.Count; tl++)
                        {
                            _Name = _tabCTL.TabPages[tl].Name.Trim();
                            _Text = _tabCTL.TabPages[tl].Text.Trim();
                            // Tab page captions are registered without the blank check, so an
                            // empty page title is still passed on.
                            Document.AddUITextToIO(_Name, _Text, this.gIO);
                            foreach (Control c in _tabCTL.TabPages[tl].Controls)
                            {
                                if (c is ComboBox) continue;
                                if (c is TextBox) continue;
                                if (c is NumericUpDown) continue;
                                if (c is ListBox) continue;
                                if (c is Panel)
                                {
                                    foreach (Control cp in c.Controls)
                                    {
                                        _Name = cp.Name.Trim();
                                        _Text = cp.Text.Trim();
                                        if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                                    }
                                }
                                else if (c is TabControl)
                                {
                                    TabControl _tabCTL2;
                                    _tabCTL2 = (TabControl)c;
                                    for (int tl2 = 0; tl2 < _tabCTL2.TabPages.Count; tl2++)
                                    {
                                        _Name = _tabCTL2.TabPages[tl2].Name.Trim();
                                        _Text = _tabCTL2.TabPages[tl2].Text.Trim();
                                        Document.AddUITextToIO(_Name, _Text, this.gIO);
                                        foreach(Control c2 in _tabCTL2.TabPages[tl2].Controls)
                                        {
                                            if (c2 is ComboBox) continue;
                                            if (c2 is TextBox) continue;
                                            if (c2 is NumericUpDown) continue;
                                            if (c2 is ListBox) continue;
                                            if (c2 is Panel)
                                            {
                                                foreach (Control cp in c2.Controls)
                                                {
                                                    _Name = cp.Name.Trim();
                                                    _Text = cp.Text.Trim();
                                                    if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                                                }
                                            }
                                            else
                                            {
                                                _Name = c2.Name.Trim();
                                                _Text = c2.Text.Trim();
                                                if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    _Name = c.Name.Trim();
                                    _Text = c.Text.Trim();
                                    if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                                }
                            }
                        }
                    }
                    else if (control is ListBox) continue;
                    else
                    {
                        _Name = control.Name.Trim();
                        _Text = control.Text.Trim();
                        if (_Text != "" && _Text != null) Document.AddUITextToIO(_Name, _Text, this.gIO);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole walk; pairs added before it stay registered, and
                // only the message is reported.
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        private void frmCL212_Activated(object sender, EventArgs e)
        {
            // frmActivated makes this run only on the first activation, so focus returning later
            // cannot set runFlag back to true after closing has cleared it.
            if (!frmActivated)
            {
                runFlag = true;
                frmActivated = true;
                activated = true;
            }
        }      
        
        private void timer1_Tick(object sender, EventArgs e)
        {
            waitTicks++;
            // Until the background update reports finished, a tick only bumps waitTicks and the
            // timer keeps polling.
            if (gIO.updateFinished)
            {
                // Sets quit to tell gIO to stop. In debug mode the pool is saved by protocol:
                // useProtocol 1 or more saves the Modbus pool, below 1 saves the DCON pool.
                gIO.quit = true;
                runFlag = false;

                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (gIO.hasModbusTable == false)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else gIO.SaveModbusPool(true, false);
                    }
                    if (gIO.useProtocol < 1) gIO.SaveDCONPool(true, false);
                }

                activated = false;

                updateFinished = true;
                canShutdown = true;
                // Unsubscribing keeps the closed form from receiving protocol change events, and
                // disabling the timer makes this shutdown run only once.
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Does not cancel the close (e.Cancel is never set). It stops the run loop, clears
        /// hasFinishFirstUpdate, and either completes shutdown now or hands it to timer1 if the
        /// update is still running.
        /// </summary>
        private void frmCL212_Closing(object sender, CancelEventArgs e)
        {
            runFlag = false;
            gIO.hasFinishFirstUpdate = false;
            // Blocks the UI thread for 100 ms to give the background update a chance to set
            // updateFinished before it is checked.
            Thread.Sleep(100);
            waitTicks++;
            // Same shutdown steps as timer1_Tick, except timer1 is left as it is.
            if (gIO.updateFinished)
            {
                gIO.quit = true;
                runFlag = false;
                if (Utility.Debug)
                {
                    if (gIO.useProtocol >= 1)
                    {
                        if (gIO.hasModbusTable == false)
                        {
                            gIO.SaveModbusPool(true, false);
                        }
                        else gIO.SaveModbusPool(true, false);
                    }
                    if (gIO.useProtocol < 1) gIO.SaveDCONPool(true, false);
                }

                activated = false;

                updateFinished = true;
                canShutdown = true;
                EventCenter.ProtocolChangedEvent -= OnProtocolChanged;
            }
            else timer1.Enabled = true;
        }
               
        
        /// <summary>
        /// Fills lstEvent with four lines per register: name, then "cmd = ", "rec = " and "err = "
        /// lines. For example, a table of 2 registers gives 8 items. An empty table leaves the list
        /// blank, because it is cleared first.
        /// </summary>
        private void btnShowCmd_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();

            // useProtocol below 1 selects the DCON table; any other value selects the Modbus
            // table, the same split the shutdown code uses.
            if (gIO.useProtocol < 1)
            {
                List<DCONReg> dconReg;
                DCONReg reg;

                dconReg = gIO.ShowDCONTable();
                if (dconReg.Count > 0)
                {
                    foreach (DCONReg var in dconReg)
                    {
                        reg = var;
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
            else // useProtocol >= 1
            {
                List<ModbusReg> modbusReg;
                ModbusReg reg;

                modbusReg = gIO.ShowModbusTable();
                if (modbusReg.Count > 0)
                {
                    foreach (ModbusReg var in modbusReg)
                    {
                        reg = var;
                        lstEvent.Items.Add(reg.cmdName);
                        lstEvent.Items.Add("cmd = " + reg.cmd);
                        lstEvent.Items.Add("rec = " + reg.rec);
                        lstEvent.Items.Add("err = " + reg.recStatus);
                    }
                }
            }
        }

        private void ckLogOption_CheckStateChanged(object sender, EventArgs e)
        {
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the summary view on demand.
            UpdateSummarize();
        }

        private void btnCmdConfig_Click(object sender, EventArgs e)
        {
            // Writes the IO summary held by gIO.
            gIO.SaveIOSummary();
        }

        private void tbConfiguration_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer's components container when disposing is true, then lets the base
        /// Form release the window.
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
