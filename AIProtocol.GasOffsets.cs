/*
 * Reads and writes sensor offsets (PM, CO2, CO, lux, HCHO, H2S, NH3) on a module reached through a
 * CIO object, and returns a short error code where 0 means success. Each method first records a
 * command type in the CmdDebug record (10 for reads, 11 for writes) and a command name. It then
 * branches on io.useProtocol: the DCON branch builds an ASCII command from '@', the net address as
 * two hex digits and the command letters, and the Modbus branch reads or writes one 16-bit
 * register. When the module keeps an offline command list, the DCON branch consults or updates it
 * before any device traffic, so an offline module still produces a reply string. Reads write the
 * parsed value back into that list and into the description.
 */
using System;
using System.IO.Ports;

namespace LANNOTRA {
  public static partial class AIProtocol {
    #region Sensor PM 2.5 L:090 R:091 H:143 T:144
    /// <summary>
    /// Writes one of three particulate offsets, chosen by type: 0 sends PO, 1 sends P1O and 2 sends
    /// P10O. Any other type leaves p.cmdName as it was and leaves the command text empty. Error
    /// codes are 12 for a reply not starting with '!', 13 for an unhandled protocol and 15 for an
    /// entry the offline list lacks; an error from doDCONCmd or modWriteInt is returned as it
    /// comes.
    /// </summary>
    public static short SetPM25Offset(CIO io, ref CmdDebug p, int type, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;

      switch (type) {
        case 0: p.cmdName = "SENSOR_PM25_OFFSET"; break;
        case 1: p.cmdName = "SENSOR_PM1_OFFSET"; break;
        case 2: p.cmdName = "SENSOR_PM10_OFFSET"; break;
      }

      // Protocols -1 and 0 share the DCON branch and 1 to 3 share the Modbus branch; any other
      // value returns 13.
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          // Only moduleType -1 is handled; for any other module type the DCON branch sends nothing
          // and the method returns 0.
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              switch (type) {
                case 0:
                  // A non-negative offset gets an explicit '+' before the text from
                  // Utility.Double2Str(offset, 5, 0); a negative one gets no '+', so its sign
                  // comes from the number text. For net address 1 and type 0 the command begins
                  // "@01PO+".
                  if (offset >= 0) tmp = string.Format("@{0:X2}PO+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  else tmp = string.Format("@{0:X2}PO{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  break;
                case 1:
                  if (offset >= 0) tmp = string.Format("@{0:X2}P1O+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  else tmp = string.Format("@{0:X2}P1O{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  break;
                case 2:
                  if (offset >= 0) tmp = string.Format("@{0:X2}P10O+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  else tmp = string.Format("@{0:X2}P10O{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                  break;
              }
            }
            // p.cmd is the exact string handed to doDCONCmd below, and it also stays in the debug
            // record.
            p.cmd = tmp;

            // With an offline list, the new value is stored there before any traffic. Substring(3)
            // drops the '@' and the two address digits, and the '@' is passed separately as its
            // byte in hex, "40". rec goes by reference, and when the module is offline it is what
            // the reply check below reads.
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);

              string descrName = string.Empty;
              switch (type) {
                case 0: descrName = "SENSOR_PM25_OFFSET"; break;
                case 1: descrName = "SENSOR_PM1_OFFSET"; break;
                case 2: descrName = "SENSOR_PM10_OFFSET"; break;
              }
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              // A negative index means the list has no entry under this name, which gives 15.
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }//if

            // Online, the real exchange runs and its code replaces the one from the list step, so
            // a 15 there does not stop an online write.
            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }
            // The reply is accepted only if it begins with '!'. Otherwise the method returns 12,
            // but p.rec and p.responseTime still hold the reply for debugging.
            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;
          string pbsModuleName = string.Empty;
          // GetModbusCmd gets p after cmdName is set, so type reaches this branch only through
          // p.cmdName. When the lookup returns false, the failure is logged and register 0x1C1 is
          // used.
          if (!ModbusTool.GetModbusCmd(io, ref p, -1, (ushort)1, ref len, ref addr)) {
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            addr = 0x1C1;
          }
          // The cast to short drops the fraction toward zero, so 12.7 is written as 12 and -3.9 as
          // -3.
          err = ModFun.modWriteInt(io, ref p, addr, (short)(offset));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;
    }

    #endregion Sensor PM 2.5

    #region Sensor CO2

    public static short GetCO2Offset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      // length holds the list key passed to GetCmd, UpdateCmd and UpdateDescr; it is a name, not a
      // size.
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_CO2_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}C2", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            // The stored list entry stands in for a device reply. It is rebuilt below into the
            // same "!" + address + value form, so the parsing after the exchange works the same
            // offline and online. An empty entry or a negative index gives 15.
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_CO2_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                // The two characters before the last are hex digits of the reply's first
                // character. For a stored "40C2+00044521F", "21" becomes '!', and with net address
                // 1 the rebuilt rec is "!01+000445".
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                // Takes the characters between the four-character prefix (for example "40C2")
                // and the three-character tail: the signed value, as SetCO2Offset or this method
                // stored it.
                string val = newCmd.Substring(4, newCmd.Length - 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            // Online, doDCONCmd replaces both rec and err, so the cached reply matters only when
            // the module is offline.
            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              // A reply without a leading '!' returns 12 and leaves offset untouched.
              if (rec[0] != '!') err = 12;
              else {
                offset = Convert.ToDouble(rec.Substring(3));// 040C2+000000  040C2445
                // After a successful read, the list entry is rewritten in the layout that the
                // offline step above parses ("40C2", the value text, then "21F"), and the
                // description is set to the number, so the cached value follows the device.
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_CO2_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  newCmd = "40C2" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;
          // len (3) and addr are passed by reference, so the lookup can change both before the
          // read; if it fails, register 0x1C0 is read.
          if (!ModbusTool.GetModbusCmd(io, ref p, -1, (ushort)1, ref len, ref addr)) {
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            addr = 0x1C0;
          }
          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // The register arrives unsigned, and the cast to short restores the sign: 0xFFFD
            // (65533) becomes -3. No scaling is applied.
            offset = (short)tempOffset;
            //Update parameter list
            string Descr = offset.ToString();
            // The parameter list description is refreshed only after a successful read, keyed by
            // p.cmdName.
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }//GetCO2Offset

    /// <summary>
    /// Writes the CO2 offset. DCON sends "C2" with the signed value. Modbus writes the offset as a
    /// whole number to the looked-up register, or to 0x1C0 if the lookup fails.
    /// </summary>
    public static short SetCO2Offset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_CO2_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // For offset 445 and net address 1 the command begins "@01C2+", followed by the
              // Double2Str text; a negative offset takes its '-' from that text.
              if (offset >= 0) tmp = string.Format("@{0:X2}C2+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));//don't set into DSP
              else tmp = string.Format("@{0:X2}C2{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));//don't set into DSP
            }
            p.cmd = tmp;

            // The value is cached under "SENSOR_CO2_OFFSET" before any traffic. A negative index
            // gives 15, which an online exchange below overrides.
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);

              string descrName = "SENSOR_CO2_OFFSET";
              // '@' as a byte is 64, so the second argument is always "40" here.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              // Any reply not starting with '!' gives 12 even when the exchange itself reported no
              // error.
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;

          if (!ModbusTool.GetModbusCmd(io, ref p, -1, (ushort)1, ref len, ref addr)) {
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            addr = 0x1C0;
          }
          // The cast to short truncates toward zero, so only whole units reach the register.
          err = ModFun.modWriteInt(io, ref p, addr, (short)(offset));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;

    }//SetCO2Offset

    #endregion Sensor CO2

    #region Sensor CO
    /// <summary>
    /// Reads the CO offset. The flow matches GetCO2Offset, with the CO letters and the
    /// "SENSOR_CO_OFFSET" list key; offset changes only on success.
    /// </summary>
    public static short GetCOOffset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_CO_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}CO", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_CO_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                // A stored "40CO-00002021F" yields '!' from "21" and val "-000020", so for net
                // address 1 the rebuilt reply is "!01-000020".
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                string val = newCmd.Substring(4, newCmd.Length - 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              if (rec[0] != '!') err = 12;
              else {
                // The rebuilt or device reply is parsed from index 3 on; for "!01-000020" offset
                // becomes -20.
                offset = Convert.ToDouble(rec.Substring(3));// 040C2+000000  040C2445
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_CO_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  // The entry is rewritten with the "40CO" prefix and "21F" tail so that the
                  // offline step can read it back on a later call.
                  newCmd = "40CO" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;
          // If the lookup fails, the read falls back to register 0x1C0, the same fallback as CO2.
          if (!ModbusTool.GetModbusCmd(io, ref p, -1, (ushort)1, ref len, ref addr)) {
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            addr = 0x1C0;
          }
          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // Same signed reinterpretation as the CO2 read: 0xFFEC becomes -20, unscaled.
            offset = (short)tempOffset;
            //Update parameter list
            string Descr = offset.ToString();
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }//GetCOOffset

    /// <summary>
    /// Writes the CO offset in the same way as SetCO2Offset, with the CO letters and the
    /// "SENSOR_CO_OFFSET" key.
    /// </summary>
    public static short SetCOOffset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_CO_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // For offset -20 the else branch adds no '+', so the command is "@01CO" followed by
              // the Double2Str text of -20.
              if (offset >= 0) tmp = string.Format("@{0:X2}CO+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));//don't set into DSP
              else tmp = string.Format("@{0:X2}CO{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));//don't set into DSP
            }
            p.cmd = tmp;

            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);

              string descrName = "SENSOR_CO_OFFSET";
              // The list entry is keyed by descrName; the command text passed in lacks the '@' and
              // the address.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              // Online, this code replaces the 15 from a list miss, so the write is still
              // attempted.
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;

          if (!ModbusTool.GetModbusCmd(io, ref p, -1, (ushort)1, ref len, ref addr)) {
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            addr = 0x1C0;
          }
          // The fraction is dropped toward zero; 2.9 is written as 2.
          err = ModFun.modWriteInt(io, ref p, addr, (short)(offset));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;

    }//SetCOOffset

    #endregion Sensor CO

    #region Sensor DL LUX
    /// <summary>
    /// Reads the lux offset. The DCON side follows the CO2 read, and the Modbus side picks its
    /// register from the module ID instead of calling GetModbusCmd.
    /// </summary>
    public static short GetDL_LuxOffset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_LUX_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}LO", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_LUX_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                // Unlike the CO2 read, val is exactly seven characters after the four-character
                // prefix. That matches the sign plus six digits that SetDL_LuxOffset formats, such
                // as "+000445".
                string val = newCmd.Substring(4, 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              if (rec[0] != '!') err = 12;
              else {
                // With the seven-character val, "!01+000445" parses to 445.
                offset = Convert.ToDouble(rec.Substring(3));// 040C2+000000  040C2445
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_LUX_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  // The rebuilt entry keeps the seven-character value layout that the offline step
                  // slices.
                  newCmd = "40LO" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0x1C5;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;
          // 0x1C5 is the default, and it is kept for IDs containing DL110 or iSN201 and for IDs
          // matching none of the tests; only an ID containing DL120 selects 0x1C0. DL110 and
          // iSN201 are tested first, so an ID containing both DL110 and DL120 gets 0x1C5.
          if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) addr = 0x1C5;
          else if (io.module.ID.IndexOf("DL120") >= 0) addr = 0x1C0;

          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // The signed 16-bit value becomes the offset as is, with no scaling.
            offset = (short)tempOffset;
            //Update parameter list
            string Descr = offset.ToString();
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }//GetDL_LuxOffset

    /// <summary>
    /// Writes the lux offset. Its DCON value is formatted directly as a sign plus six digits, and
    /// Modbus uses the module-ID register choice of the read.
    /// </summary>
    public static short SetDL_LuxOffset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_LUX_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // The custom format 000000 pads to six digits with no decimals, so a fractional
              // offset is rounded to a whole number. For net address 1, 445 gives "@01LO+000445";
              // for -20 the format adds the minus itself and gives "@01LO-000020".
              if (offset >= 0) tmp = string.Format("@{0:X2}LO+{1:000000}", io.netAddress, offset);//don't set into DSP
              else tmp = string.Format("@{0:X2}LO{1:000000}", io.netAddress, offset);//don't set into DSP
            }
            p.cmd = tmp;

            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);

              string descrName = "SENSOR_LUX_OFFSET";
              // The cached entry holds "LO" and the seven-character value, which GetDL_LuxOffset
              // later slices with a fixed length.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0x1C5;
          UInt16 len = 6;
          UInt16[] tempValues = new UInt16[1];

          string pbsModuleName = string.Empty;
          // Same selection as the read, so reads and writes of one module address the same
          // register.
          if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) addr = 0x1C5;
          else if (io.module.ID.IndexOf("DL120") >= 0) addr = 0x1C0;
          len = 6;
          // Here the cast truncates toward zero, while the DCON text above rounds, so 2.6 is sent
          // as 3 over DCON but written as 2 over Modbus.
          err = ModFun.modWriteInt(io, ref p, addr, (short)(offset));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;

    }//SetDL_LuxOffset
    #endregion Sensor DL LUX

    #region Sensor HCHO L:0330 R:145 T:146
    /// <summary>
    /// Writes the HCHO offset. The DCON text comes from Utility.Double2Str as for CO2, and Modbus
    /// stores the offset in hundredths at the fixed register 0x1C0.
    /// </summary>
    public static short Set_HCHO_Offset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_HCHO_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // The HCHO letters are H2; for 1.5 and net address 1 the command begins "@01H2+".
              if (offset >= 0) tmp = string.Format("@{0:X2}H2+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
              else tmp = string.Format("@{0:X2}H2{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
            }
            p.cmd = tmp;

            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);
              string descrName = "SENSOR_HCHO_OFFSET";
              // A negative index from SetCmd means no "SENSOR_HCHO_OFFSET" entry and gives 15,
              // unless an online exchange follows.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;
          string pbsModuleName = string.Empty;

          // The register is fixed for this sensor, and no GetModbusCmd lookup is made.
          addr = 0x1C0;

          // The value is multiplied by 100 and rounded to the nearest whole number. Values
          // above 327.67 do not fit in a short.
          err = ModFun.modWriteInt(io, ref p, addr, (short)Math.Round(offset * 100.0, MidpointRounding.AwayFromZero));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;
    }

    /// <summary>
    /// Reads the HCHO offset. DCON returns the reply's number as it stands; Modbus divides the
    /// signed register by 100, which undoes the scaling in Set_HCHO_Offset.
    /// </summary>
    public static short Get_HCHO_Offset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_HCHO_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}H2", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_HCHO_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                // As in the CO2 read, val spans everything between the four-character prefix and
                // the three-character tail, so any value length is handled.
                string val = newCmd.Substring(4, newCmd.Length - 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }
            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              if (rec[0] != '!') err = 12;
              else {
                // Only a reply starting with '!' reaches this parse; otherwise offset keeps the
                // caller's value.
                offset = Convert.ToDouble(rec.Substring(3));// 040C2+000000  040C2445
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_HCHO_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  // Rewritten with "40H2" so that the offline step rebuilds the same reply next
                  // time.
                  newCmd = "40H2" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;

          addr = 0x1C0;

          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // The register holds signed hundredths: 0xFF38 (65336) becomes -200 and then -2.0.
            offset = ((short)tempOffset) / 100.0;
            //Update parameter list
            string Descr = offset.ToString();
            // The description stores the scaled value, such as "-2".
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }
    #endregion Sensor HCHO

    #region Sensor H2S B:147 L:147
    /// <summary>
    /// Writes the H2S offset in the same way as Set_HCHO_Offset, with the SO letters and the
    /// "SENSOR_H2S_OFFSET" key.
    /// </summary>
    public static short Set_H2S_Offset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_H2S_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // For 0.5 and net address 1 the command begins "@01SO+", followed by the Double2Str
              // text.
              if (offset >= 0) tmp = string.Format("@{0:X2}SO+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
              else tmp = string.Format("@{0:X2}SO{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
            }
            p.cmd = tmp;

            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);
              string descrName = "SENSOR_H2S_OFFSET";
              // The cache is keyed by descrName; a negative index gives 15.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;
          string pbsModuleName = string.Empty;

          // Fixed register, no lookup, as for HCHO.
          addr = 0x1C0;

          // Hundredths are rounded away from zero, so 0.125 is written as 13 and -0.125 as -13.
          err = ModFun.modWriteInt(io, ref p, addr, (short)Math.Round(offset * 100.0, MidpointRounding.AwayFromZero));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;
    }

    /// <summary>
    /// Reads the H2S offset. DCON yields the raw reply number, and Modbus yields the signed
    /// register divided by 100.
    /// </summary>
    public static short Get_H2S_Offset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_H2S_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}SO", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_H2S_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                // Like the lux read, val is the seven characters after the prefix; a stored
                // "40SO+00001521F" gives "+000015".
                string val = newCmd.Substring(4, 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }
            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              if (rec[0] != '!') err = 12;
              else {
                // For the rebuilt "!01+000015", offset becomes 15.
                offset = Convert.ToDouble(rec.Substring(3));// 040SO+000000  040SO445
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_H2S_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  // Rewritten with "40SO" and "21F" to keep the seven-character value slot that
                  // the offline step expects.
                  newCmd = "40SO" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;

          addr = 0x1C0;

          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // The register holds signed hundredths: 150 becomes 1.5 and 0xFF6A (65386) becomes
            // -1.5.
            offset = ((short)tempOffset) / 100.0;
            //Update parameter list
            string Descr = offset.ToString();
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }
    #endregion Sensor H2S

    #region Sensor NH3 L:010 R:155 T:156
    /// <summary>
    /// Writes the NH3 offset in the same way as Set_HCHO_Offset, with the NO letters and the
    /// "SENSOR_NH3_OFFSET" key.
    /// </summary>
    public static short Set_NH3_Offset(CIO io, ref CmdDebug p, double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;

      p.cmdType = 11;
      p.cmdName = "SENSOR_NH3_OFFSET";

      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string tmp = string.Empty;
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              // For 2 and net address 1 the command begins "@01NO+"; negatives take their sign
              // from the Double2Str text.
              if (offset >= 0) tmp = string.Format("@{0:X2}NO+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
              else tmp = string.Format("@{0:X2}NO{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
            }
            p.cmd = tmp;

            if (io.hasOfflineCmdList && !io.module.remote8K) {
              int index = -1;
              string newCmd = string.Empty;
              newCmd = tmp.Substring(3);
              string descrName = "SENSOR_NH3_OFFSET";
              // The list step runs before the exchange, so an offline module updates only the
              // cached entry.
              io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte(tmp[0])), descrName, newCmd, ref rec);
              if (index < 0) err = 15;//Module don't support this request
              else err = 0;
            }

            if (!io.isOffline) {
              // Online, this code decides the result, and a 15 from the list step is discarded.
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }

            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;
              if (rec[0] != '!') err = 12;
              else err = 0; //ok
            }
          }
          break;
        case 1://Modbus Function 0x06, 0x10
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 6;
          string pbsModuleName = string.Empty;

          addr = 0x1C0;

          // Hundredths rounded away from zero: 0.125 is written as 13.
          err = ModFun.modWriteInt(io, ref p, addr, (short)Math.Round(offset * 100.0, MidpointRounding.AwayFromZero));
          if (err == 0) {
            err = 0; //ok
          }
          break;
        default:
          err = 13;
          break;
      }//switch
      return err;
    }

    /// <summary>
    /// Reads the NH3 offset. The DCON parse is unscaled, and the Modbus register is divided by 100.
    /// </summary>
    public static short Get_NH3_Offset(CIO io, ref CmdDebug p, ref double offset) {
      short err = 0;
      short responseTime = 0;
      short status = 0;
      int index = -1;
      string tmp = string.Empty;
      string newCmd = string.Empty;
      string length = string.Empty;

      p.cmdType = 10;
      p.cmdName = "SENSOR_NH3_OFFSET";
      switch (io.useProtocol) {
        case -1://undefined
        case 0://DCON
          if (io.module.moduleType == -1) {
            string rec = string.Empty;

            if (io.module.moduleType == -1) {
              tmp = string.Format("@{0:X2}NO", io.netAddress);
            }
            p.cmd = tmp;

            index = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K) {
              length = "SENSOR_NH3_OFFSET";
              newCmd = io.GetCmd(length, ref index);
              if (newCmd == string.Empty || index < 0) err = 15;//Module don't support this request
              else {
                string protocol = Convert.ToChar(Convert.ToByte(newCmd.Substring(newCmd.Length - 3, 2), 16)).ToString();
                // val is the fixed seven characters after the prefix; a stored "40NO-00001021F"
                // gives "-000010".
                string val = newCmd.Substring(4, 7);
                rec = string.Format("{0}{1:X2}{2}", protocol, io.netAddress, val);
                err = 0;
              }
            }//if

            if (!io.isOffline) {
              err = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref responseTime);
            }
            if (err == 0) {
              p.responseTime = responseTime;
              p.rec = rec;

              if (rec[0] != '!') err = 12;
              else {
                // For "!01-000010", offset becomes -10.
                offset = Convert.ToDouble(rec.Substring(3));// 040NO+000000  040NO445
                if (io.hasOfflineCmdList && !io.module.remote8K) {
                  //Update control list 
                  index = -1;
                  length = "SENSOR_NH3_OFFSET";
                  newCmd = io.GetCmd(length, ref index);
                  string val = rec.Substring(3);//+000445
                  // Rewritten with "40NO" in the layout the offline step slices.
                  newCmd = "40NO" + val + "21F";
                  string newCmdTemp = io.UpdateCmd(ref index, length, newCmd);
                  string Descr = offset.ToString();
                  io.UpdateDescr(ref io, length, Descr);
                }
              }//if
            }//if
          }//if
          break;//case 0:
        case 1://Modbus Function 0x03, 0x04
        case 2://MasterRTU
        case 3://MasterASCII
          UInt16 addr = 0;
          UInt16 len = 3;
          string pbsModuleName = string.Empty;

          addr = 0x1C0;

          UInt16 tempOffset = (UInt16)0;
          err = ModFun.modReadInt(io, ref p, len, addr, ref tempOffset);
          if (err == 0) {
            // The register holds signed hundredths: 0xFFF6 (65526) becomes -10 and then -0.1.
            offset = ((short)tempOffset) / 100.0;
            //Update parameter list
            string Descr = offset.ToString();
            // The parameter list description is updated only after a successful read.
            io.UpdateDescr(ref io, p.cmdName, Descr);
          }
          break;
        default:
          err = 13;//module not support this request
          break;
      }//switch
      return err;
    }
    #endregion Sensor NH3
  }
}
