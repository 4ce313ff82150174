/*
 * Lets the form nudge a device's sensor offsets up or down, clear analog low-alarm latches, and
 * show or hide the buzzer time input. Each offset change parses the current value from its text
 * box and adds or subtracts a step chosen by the radio buttons. It then sends the result through
 * AIProtocol over gIO, but only after Var.waitFlag is raised and Var.waitReady() returns true.
 * When the write returns 0, a matching Get method reads the value back from the device and
 * rewrites the box, so the box shows what the device reports rather than the computed number. Most
 * handlers lower the flag in a finally block.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public partial class frmDL103x : Form
    {
        //////////////////////////
        // Low Latch
        //////////////////////////
        #region === Low Latch ===
        private void Clear_Low_Latch(object sender, EventArgs e)
        {
            // The clicked button's Tag picks the channel. A Tag that matches no case sends
            // nothing, and the handler only raises and lowers the wait flag.
            string TYPE = ((Button)sender).Tag.ToString();
            short res = 0;
            // The flag is raised before the readiness check and lowered at the end whether or not
            // the check passed, so a declined wait still leaves it false.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                // This is a blank placeholder that each case replaces with a labelled command.
                // Both temperature units share one label and both dew units share another, so only
                // the channel argument tells C from F.
                CmdDebug Cmd = new CmdDebug("");

                switch (TYPE)
                {
                    case "Humidity":
                        Cmd = new CmdDebug("Clear_Humidity_Low_Latch");
                        // The returned status is not checked after the switch; the handler ends
                        // the same way on success or failure.
                        res = AIProtocol.ClearAI_AlarmLatch(gIO, ref Cmd, 0, ChHumid);
                        break;

                    case "TemperatureC":
                        Cmd = new CmdDebug("Clear_Temperature_Low_Latch");
                        res = AIProtocol.ClearAI_AlarmLatch(gIO, ref Cmd, 0, ChTempC);
                        break;

                    case "TemperatureF":
                        Cmd = new CmdDebug("Clear_Temperature_Low_Latch");
                        res = AIProtocol.ClearAI_AlarmLatch(gIO, ref Cmd, 0, ChTempF);
                        break;

                    case "DewC":
                        Cmd = new CmdDebug("Clear_Dew_Low_Latch");
                        res = AIProtocol.ClearAI_AlarmLatch(gIO, ref Cmd, 0, ChDewC);
                        break;
                    case "DewF":
                        Cmd = new CmdDebug("Clear_Dew_Low_Latch");
                        res = AIProtocol.ClearAI_AlarmLatch(gIO, ref Cmd, 0, ChDewF);
                        break;
                }
            }
            Var.waitFlag = false;
        }
        #endregion

        //////////////////////////
        // Buzzer
        //////////////////////////
        #region === Buzzer ===
        private static int waitTicks = 0;
        private void cboBuzzerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 hides the seconds box and its label. Every other index, including -1 when
            // nothing is selected, shows them.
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

        //////////////////////////
        // TVOC Offset
        //////////////////////////
        #region === TVOC Offset ===
        private void SetTVOCOffset(object sender, EventArgs e)
        {
            
            // The early return on a bad parse sits inside the try, so the finally still lowers the
            // flag on that path.
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                // Text that does not parse as a double, including an empty box, sends nothing to
                // the device.
                if (!double.TryParse(txtTVOCOffset.Text, out offset)) return;
                // Tag "0" steps up and any other Tag steps down, by 10 when rdo10 is checked and
                // by 1 otherwise. For example, "12.5" with Tag "0" gives 22.5, or 13.5 with rdo10
                // clear, and Tag "1" with rdo10 checked gives 2.5.
                string TYPE = ((Button)sender).Tag.ToString();
                // up offset
                if (TYPE == "0")
                {
                    if (rdo10.Checked) offset = offset + 10;
                    else offset = offset + 1;
                }
                else
                {// down offset
                    if (rdo10.Checked) offset = offset - 10;
                    else offset = offset - 1;
                }
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetTVOCOffset");
                // The computed value is never written to the box directly. On a nonzero result the
                // box keeps its old text.
                res = AIProtocol.Set_TVOC_Offset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    // The readback runs while the flag is still raised, inside the same wait
                    // window as the write.
                    GetTVOCOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        #endregion

        //////////////////////////
        // HCHO Offset
        //////////////////////////
        #region === HCHO Offset ===
        private void GetHCHOOffset()
        {
            // Reads the HCHO offset and fills the box only when the call returns 0; otherwise the
            // box is left as it was. It does not touch the wait flag itself.
            short res = 0;
            double offset = 0;
            CmdDebug Cmd = new CmdDebug("");
            res = AIProtocol.Get_HCHO_Offset(gIO,ref Cmd,ref offset);
            if (res == 0)
            {
                txtHCHOOffset.Text = Utility.Double2Str(offset, 3, 0);
            }

        }
        private void SetHCHOOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                // Same stepping as the TVOC handler: Tag "0" adds and any other Tag subtracts, 10
                // with rdo10 checked and 1 without.
                if (!double.TryParse(txtHCHOOffset.Text, out offset)) return;
                string TYPE = ((Button)sender).Tag.ToString();
                // up offset
                if (TYPE == "0")
                {
                    if (rdo10.Checked) offset = offset + 10;
                    else offset = offset + 1;
                }
                else
                {// down offset
                    if (rdo10.Checked) offset = offset - 10;
                    else offset = offset - 1;
                }
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHCHOOffset");
                res = AIProtocol.Set_HCHO_Offset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetHCHOOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        #endregion

        /////////////////
        // PM2.5 Offset
        //////////////////
        #region === PM2.5 Offset ===

        private void SetPMOffset(int type, double offset)
        {
            // The button handlers have already parsed and stepped the value. This method only
            // raises the flag, waits, writes and reads back.
            Var.waitFlag = true;
            if (Var.waitReady())
            {
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHumidityOffset");
                // type is passed unchanged to both the write and the readback, so both act on the
                // same channel.
                res = AIProtocol.SetPM25Offset(gIO, ref Cmd, type, offset);

                if (res == 0)
                {
                    GetPMOffset(type);
                }
            }
            Var.waitFlag = false;
        }
        private void GetPMOffset(int type)
        {
            short res = 0;
            double offset = 0;
            CmdDebug Cmd = new CmdDebug("");

            // Fills no box when the call returns nonzero.
            res = AIProtocol.GetPM25Offset(gIO, ref Cmd, type, ref offset);
            if (res == 0)
            {
                // Type 0 fills txtPMOffset, 1 fills txtPM1Offset and 2 fills txtPM10Offset. Any
                // other type is read from the device but shown nowhere.
                switch (type)
                {
                    case 0:
                        txtPMOffset.Text = Utility.Double2Str(offset, 3, 0);
                        break;

                    case 1:
                        txtPM1Offset.Text = Utility.Double2Str(offset, 3, 0);
                        break;

                    case 2:
                        txtPM10Offset.Text = Utility.Double2Str(offset, 3, 0);
                        break;
                }
            }
        }

        private void btnPM_Up_Offset_Click(object sender, EventArgs e)
        {
            // Parsing happens here, before SetPMOffset raises the wait flag. A non-numeric box
            // sends nothing and leaves the flag alone.
            double offset;
            if (!double.TryParse(txtPMOffset.Text, out offset)) return;
            // Steps up by 10 with rdo10 checked, otherwise by 1, so "5" becomes 15 or 6 and is
            // sent as type 0.
            if (rdo10.Checked) offset = offset + 10;
            else offset = offset + 1;

            SetPMOffset(0, offset);
        }

        private void btnPM_Down_Offset_Click(object sender, EventArgs e)
        {
            double offset;
            if (!double.TryParse(txtPMOffset.Text, out offset)) return;
            // Mirror of the up handler: "5" becomes -5 or 4. Negative results are sent as they
            // are.
            if (rdo10.Checked) offset = offset - 10;
            else offset = offset - 1;
                       
            SetPMOffset(0, offset);
        }

        private void btnPM1_Up_Offset_Click(object sender, EventArgs e)
        {
            double offset;
            // Same stepping for type 1, which is read from and shown back in txtPM1Offset.
            if (!double.TryParse(txtPM1Offset.Text, out offset)) return;
            if (rdo10.Checked) offset = offset + 10;
            else offset = offset + 1;
            SetPMOffset(1, offset);
        }

        private void btnPM1_Down_Offset_Click(object sender, EventArgs e)
        {
            double offset;
            if (!double.TryParse(txtPM1Offset.Text, out offset)) return;
            // "0" becomes -10 or -1 for type 1.
            if (rdo10.Checked) offset = offset - 10;
            else offset = offset - 1;
            SetPMOffset(1, offset);
        }

        private void btnPM10_Up_Offset_Click(object sender, EventArgs e)
        {
            double offset;
            // Same stepping for type 2, which is read from and shown back in txtPM10Offset.
            if (!double.TryParse(txtPM10Offset.Text, out offset)) return;
            if (rdo10.Checked) offset = offset + 10;
            else offset = offset + 1;
            SetPMOffset(2, offset);
        }

        private void btnPM10_Down_Offset_Click(object sender, EventArgs e)
        {
            double offset;
            if (!double.TryParse(txtPM10Offset.Text, out offset)) return;
            // Type 2 down step; the result goes to SetPMOffset without any bounds check.
            if (rdo10.Checked) offset = offset - 10;
            else offset = offset - 1;
            SetPMOffset(2, offset);
        }

        #endregion

        //////////////////////////
        // CO2 Offset
        //////////////////////////
        #region === CO2 Offset ===
        private void SetCO2Offset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtCO2Offset.Text, out offset)) return;
                // Tag "0" means up and any other Tag means down, with the same 10-or-1 step taken
                // from rdo10.
                string TYPE = ((Button)sender).Tag.ToString();
                // up offset
                if (TYPE == "0")
                {
                    if (rdo10.Checked) offset = offset + 10;
                    else offset = offset + 1;
                }
                else
                {// down offset
                    if (rdo10.Checked) offset = offset - 10;
                    else offset = offset - 1;
                }
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetCO2Offset");
                // The CO2 box changes only through the readback below, after a 0 result.
                res = AIProtocol.SetCO2Offset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetCO2Offset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        /// <summary>
        /// Reads the CO2 offset and writes it to the box only on a 0 result. It leaves the wait
        /// flag alone.
        /// </summary>
        private void GetCO2Offset()
        {
            short res = 0;
            double offset = 0;
            CmdDebug Cmd = new CmdDebug("");
            res = AIProtocol.GetCO2Offset(gIO, ref Cmd, ref offset);
            if (res == 0)
            {
                txtCO2Offset.Text = Utility.Double2Str(offset, 3, 0);
            }

        }
        #endregion

        //////////////////////////
        // CO Offset
        //////////////////////////
        #region === CO Offset ===
        private void SetCOOffset(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtCOOffset.Text, out offset)) return;
                // Same Tag and step rules as the other gas offsets: "3" with Tag "0" and rdo10
                // clear gives 4.
                string TYPE = ((Button)sender).Tag.ToString();
                // up offset
                if (TYPE == "0")
                {
                    if (rdo10.Checked) offset = offset + 10;
                    else offset = offset + 1;
                }
                else
                {// down offset
                    if (rdo10.Checked) offset = offset - 10;
                    else offset = offset - 1;
                }
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetCOOffset");
                // On a nonzero result nothing is read back, and the box keeps the text it had
                // before the click.
                res = AIProtocol.SetCOOffset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetCOOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        /// <summary>
        /// Fills txtCOOffset only when the read returns 0.
        /// </summary>
        private void GetCOOffset()
        {
            short res = 0;
            double offset = 0;
            CmdDebug Cmd = new CmdDebug("");
            res = AIProtocol.GetCOOffset(gIO, ref Cmd, ref offset);
            if (res == 0)
            {
                txtCOOffset.Text = Utility.Double2Str(offset, 3, 0);
            }

        }
        #endregion

        //////////////////////////
        // Humidity Offset
        //////////////////////////
        #region === Humidity Offset ===
        private void btnHumidityUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtHumidityOffset.Text, out offset)) return;
                // rdo1th steps by 1 and rdo01th by 0.1, so "2.35" with rdo01th becomes 2.45. With
                // neither checked, the parsed value is sent unchanged and still triggers a write
                // and a readback.
                if (rdo1th.Checked) offset++;
                else if (rdo01th.Checked) offset = offset + 0.1;
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHumidityOffset");
                res = AIProtocol.SetDL30xHumidityOffset(gIO, ref Cmd, offset);


                if (res == 0)
                {
                    GetHumidityOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }

        }
        /// <summary>
        /// Runs while the flag is raised when called from the humidity buttons; it does not raise
        /// the flag itself.
        /// </summary>
        private void GetHumidityOffset()
        {
            short res = 0;
            double offset = 0;
            CmdDebug Cmd = new CmdDebug("");
            res = AIProtocol.GetDL30xHumidityOffset(gIO,ref Cmd,ref offset);
            if (res == 0)
            {
                // Formatted with a final argument of 2, where the gas and particle readbacks pass
                // 0.
                txtHumidityOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
                    
        }
        private void btnHumidityDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtHumidityOffset.Text, out offset)) return;
                // Down step: "2.35" becomes 1.35 with rdo1th, 2.25 with rdo01th, or stays 2.35
                // with neither checked.
                if (rdo1th.Checked) offset--;
                else if (rdo01th.Checked) offset = offset - 0.1;

                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHumidityOffset");
                res = AIProtocol.SetDL30xHumidityOffset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetHumidityOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        #endregion

        //////////////////////////
        // Temperature Offset
        //////////////////////////
        #region === Temperature Offset ===
        private void btnTemperatureUp_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtTemperatureOffset.Text, out offset)) return;
                // Unlike the humidity buttons, any state other than rdo1th steps by 0.1, so the
                // value always changes: "-0.5" becomes 0.5 with rdo1th or -0.4 otherwise.
                if (rdo1th.Checked) offset++;
                else offset = offset + 0.1;
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHumidityOffset");
                res = AIProtocol.SetDL30xTemperatureOffset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetTemperatureOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        /// <summary>
        /// Gives its command a label, where the other readbacks use an empty one. It fills the box
        /// only on a 0 result.
        /// </summary>
        private void GetTemperatureOffset()
        {
            short res = 0;
            double offset = 0;
           	CmdDebug Cmd = new CmdDebug("GetTemperatureOffset");
            res = AIProtocol.GetDL30xTemperatureOffset(gIO, ref Cmd, ref offset);
            if (res == 0)
            {
                txtTemperatureOffset.Text = Utility.Double2Str(offset, 3, 2);
            }
                    
        }
        private void btnTemperatureDown_Click(object sender, EventArgs e)
        {
            Var.waitFlag = true;
            try
            {
            if (Var.waitReady())
            {
                double offset;
                if (!double.TryParse(txtTemperatureOffset.Text, out offset)) return;
                // "1.0" becomes 0 with rdo1th checked, or 0.9 otherwise, before it is sent.
                if (rdo1th.Checked) offset--;
                else offset = offset - 0.1;
                short res = 0;
                CmdDebug Cmd = new CmdDebug("SetHumidityOffset");
                // On success the box is refreshed from the device; on failure it keeps its
                // previous text.
                res = AIProtocol.SetDL30xTemperatureOffset(gIO, ref Cmd, offset);

                if (res == 0)
                {
                    GetTemperatureOffset();
                }
            }
            }
            finally { Var.waitFlag = false; }
        }
        #endregion 
    }
}
