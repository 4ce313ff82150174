/*
 * Reads and clears digital-input latches, reads and writes watchdog settings, and handles WDT03
 * data, PWM and EEPROM commands. Most methods fill the CmdDebug record p and branch on
 * io.useProtocol. Below 1 they send a DCON ASCII command through IOAPI.doDCONCmd and accept only
 * replies starting with '!'. Otherwise ModbusTool.GetModbusCmd supplies a function and address for
 * a ModFun helper, and when that lookup fails a fixed Modbus frame goes out through
 * IOAPI.doModbusCmd. Return codes are 0 for success, 12 for a reply without '!', 13 where no DCON
 * form exists and 15 when an offline command-list store fails. The WDT03 methods always send.
 */
using System;

namespace LANNOTRA
{
  public static partial class DIOProtocol
  {
    /// <summary>
    /// Reads the DI latch selected by HiLo into latchValue and spreads it into latchBitArr through
    /// Protocol.toBinary over io.module.diCh bits. latchValue is cleared first, so an offline DCON
    /// call or a failed read leaves it at 0. HiLo also indexes Var.HiLoStr for the command name, so
    /// it must be a valid index there.
    /// </summary>
    public static short ReadDILatch(CIO io, ref CmdDebug p, int HiLo, ref uint latchValue, byte[] latchBitArr)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      short num2 = 0;
      short num3 = 0;
      p.cmdType = -1;
      p.cmdName = "DI_" + Var.HiLoStr[HiLo] + "LATCH";
      // num2 and num1 come from the DO and DI channel counts through toByte. The DCON path uses
      // them as byte counts to skip and to read in the reply, and the Modbus paths use num1 as the
      // number of data bytes to combine.
      num2 = toByte(io.module.doCh);
      num1 = toByte(io.module.diCh);
      latchValue = 0U;
      if (io.useProtocol < 1)
      {
        string str1 = string.Empty;
        string rec = string.Empty;
        if (io.module.moduleType == -1)
        {
          // Standalone modules (moduleType -1) get "$AAL" plus HiLo, and others insert "S" and the
          // slot. For example, address 1 with HiLo 1 gives "$01L1", and with slot 2 it gives
          // "$01S2L1".
          str1 = string.Format("${0:X2}L" + (object) HiLo, (object) io.netAddress);
        }
        else
        {
          str1 = string.Format("${0:X2}S" + (object) io.slotLocate + "L" + (object) HiLo, (object) io.netAddress);
        }
        p.cmd = str1;
        // Offline, no command is sent and the latch reads as 0, which toBinary still writes into
        // latchBitArr.
        if (io.isOffline)
        {
          num3 = (short) 0;
          latchValue = 0U;
        }
        if (!io.isOffline)
        {
          num3 = IOAPI.doDCONCmd(io, p, ref responseTime, str1, ref rec, ref error);
          if (num3 == (short) 0)
          {
            p.responseTime = (short) error;
            p.rec = rec;
            if (rec[0] == '!')
            {
              // After '!', the reply carries two hex characters per byte, and the first num2 bytes
              // are skipped, so the DI bytes start at 1 + num2*2. With num2 = 1, num1 = 1 and
              // reply "!00FF", the substring at 3 of length 2 is "FF", so latchValue becomes 255.
              latchValue = Convert.ToUInt32(rec.Substring(1 + (int) num2 * 2, (int) num1 * 2), 16);
              num3 = (short) 0;
            }
            else
              return 12;
          }
        }
        // Also reached when doDCONCmd returns nonzero; latchValue is then still 0 and the nonzero
        // code is returned.
        Protocol.toBinary(latchValue, io.module.diCh, latchBitArr);
        return num3;
      }
      ushort func = 0;
      ushort addr = 0;
      string str;
      // The lookup is by p.cmdName. When it finds nothing, a fixed function 01 frame is sent
      // instead.
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
      {
        Document.TLog(io.module.ID, p.cmdName + " not supported");
        // HiLo 0 reads from coil address 0x0060 and any other value reads from 0x0040, in both
        // cases with diCh as the quantity in the final byte.
        if (HiLo == 0)
          p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 01 00 60 00 " + string.Format("{0:X2}", (object) io.module.diCh);
        else
          p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 01 00 40 00 " + string.Format("{0:X2}", (object) io.module.diCh);
        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
        byte[] receive = new byte[1024];
        num3 = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
        if (num3 == (short) 0)
        {
          // Data starts at receive[3], after the address, function and byte-count bytes, and each
          // byte is shifted eight bits more than the one before. So receive[3] = 0x05 and
          // receive[4] = 0x01 with num1 = 2 give 0x0105 = 261.
          for (int index = 0; index < (int) num1; ++index)
            latchValue += (uint) receive[3 + index] << index * 8;
          Protocol.toBinary(latchValue, io.module.diCh, latchBitArr);
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
        else
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
      }
      else
      {
        // The coil buffer holds num1 bytes and the read starts at diCh. The bytes are combined in
        // the same low-byte-first order as the fallback frame.
        byte[] coilStatus = new byte[(int) num1];
        short startAddr = (short) io.module.diCh;
        num3 = ModFun.modReadCoils(io, ref p, func, addr, startAddr, num1, coilStatus);
        if (num3 == (short) 0)
        {
          for (int index = 0; index < (int) num1; ++index)
            latchValue += (uint) (int) coilStatus[index] << index * 8;
          Protocol.toBinary(latchValue, io.module.diCh, latchBitArr);
        }
      }
      return num3;
    }

    /// <summary>
    /// Clears the DI latch with "$AAC", or with "S" and the slot inserted before "C" for
    /// non-standalone modules. Offline, it returns 0 without sending, and a reply not starting with
    /// '!' gives 12.
    /// </summary>
    public static short ClearDILatch(CIO io, ref CmdDebug p)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      p.cmdType = 20;
      p.cmdName = "DI_LATCH";
      if (io.useProtocol < 1)
      {
        string str1 = string.Empty;
        string rec = string.Empty;
        if (io.module.moduleType == -1)
        {
          str1 = string.Format("${0:X2}C", (object) io.netAddress);
        }
        else
        {
          str1 = string.Format("${0:X2}S" + (object) io.slotLocate + "C", (object) io.netAddress);
        }
        p.cmd = str1;
        if (io.isOffline)
          num1 = (short) 0;
        if (!io.isOffline)
        {
          num1 = IOAPI.doDCONCmd(io, p, ref responseTime, str1, ref rec, ref error);
          if (num1 == (short) 0)
          {
            p.responseTime = (short) error;
            p.rec = rec;
            if (rec[0] != '!')
              num1 = (short) 12;
          }
        }
        return num1;
      }
      ushort func = 0;
      ushort addr = 0;
      string str;
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
      {
        Document.TLog(io.module.ID, p.cmdName + " not supported");
        // The fallback writes ON (FF 00) with function 05 to coil 0x0107 when the module ID starts
        // with "XV", equals "7065" or contains "LC" or "SC", or when the module has any AI or AO
        // channel. All other modules use coil 0x0100. The Substring(0,2) test needs an ID of at
        // least two characters.
        p.cmd = string.Format("{0:X2}", (object) io.netAddress) + (io.module.ID.Substring(0,2)=="XV" || io.module.ID=="7065" || io.module.ID.IndexOf("LC")>=0 || io.module.ID.IndexOf("SC")>=0 || io.module.aiCh>0 || io.module.aoCh>0  ? " 05 01 07 FF 00" : " 05 01 00 FF 00");
        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
        byte[] receive = new byte[1024];
        num1 = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
        if (num1 == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
        else
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
      }
      else
        num1 = ModFun.modWriteSingleCoil(io, ref p, addr, true);
      return num1;
    }

    /// <summary>
    /// Reads fourteen values from a WDT03 with "~AA8" into fArray, which must hold at least 14
    /// elements, whatever io.useProtocol and io.isOffline say. Each reply field is two hex
    /// characters parsed to 0..255, starting at index 3 and spaced three characters apart, so one
    /// character separates fields. fArray is untouched on failure.
    /// </summary>
    public static short GetWDT03Data(CIO io, ref CmdDebug p, ref float[] fArray)
    {
      short responseTime = 0;
      short error = 0;
      short num = 0;
      float num1 = 0.0f;
      string str1 = string.Empty;
      string rec = string.Empty;
      p.cmdType = -1;
      str1 = string.Format("~{0:X2}8", (object) io.netAddress);
      p.cmd = str1;
      num = IOAPI.doDCONCmd(io, p, ref responseTime, p.cmd, ref rec, ref error);
      if (num == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = rec;
        if (rec[0] == '!')
        {
          // Fields 0 to 4 are scaled linearly. A raw "64" (100) gives fArray[0] = 100 * 0.0161 =
          // 1.61 and fArray[3] = 100 * 0.1199 - 23.266 = -11.276.
          num1 = (float) Convert.ToInt16(rec.Substring(3, 2), 16);
          fArray[0] = (float) ((double) num1 * 0.0161);
          num1 = (float) Convert.ToInt16(rec.Substring(6, 2), 16);
          fArray[1] = (float) ((double) num1 * 0.0268);
          num1 = (float) Convert.ToInt16(rec.Substring(9, 2), 16);
          fArray[2] = (float) ((double) num1 * 0.072);
          num1 = (float) Convert.ToInt16(rec.Substring(12, 2), 16);
          fArray[3] = (float) ((double) num1 * 0.1199 - 23.266);
          num1 = (float) Convert.ToInt16(rec.Substring(15, 2), 16);
          fArray[4] = (float) ((double) num1 * 0.0466 - 6.853);
          num1 = (float) Convert.ToInt16(rec.Substring(18, 2), 16);
          // Fields 5, 6, 7 and 11 to 13 are stored as their raw values.
          fArray[5] = (float) num1;
          num1 = (float) Convert.ToInt16(rec.Substring(21, 2), 16);
          fArray[6] = (float) num1;
          num1 = (float) Convert.ToInt16(rec.Substring(24, 2), 16);
          fArray[7] = (float) num1;
          num1 = (float) Convert.ToInt16(rec.Substring(27, 2), 16);
          // Fields 8 to 10 hold 67550 divided by the raw value, with raw 255 mapped to 0, so raw
          // 50 gives 1351. A raw 0 yields positive infinity, since float division by zero does not
          // throw.
          fArray[8] = num1 != 255f ? 67550f / num1 : 0.0f;
          num1 = (float) Convert.ToInt16(rec.Substring(30, 2), 16);
          fArray[9] = num1 != 255f ? 67550f / num1 : 0.0f;
          num1 = (float) Convert.ToInt16(rec.Substring(33, 2), 16);
          fArray[10] = num1 != 255f ? 67550f / num1 : 0.0f;
          num1 = (float) Convert.ToInt16(rec.Substring(36, 2), 16);
          fArray[11] = (float) num1;
          num1 = (float) Convert.ToInt16(rec.Substring(39, 2), 16);
          fArray[12] = (float) num1;
          num1 = (float) Convert.ToInt16(rec.Substring(42, 2), 16);
          fArray[13] = (float) num1;
          num = (short) 0;
        }
        else
          return 12;
      }
      return num;
    }

    /// <summary>
    /// Sets the PWM cycle of one WDT03 channel. A reply without '!' gives 12.
    /// </summary>
    public static short SetWDT03PWMCycle(
      CIO io,
      ref CmdDebug p,
      short chIndex,
      short cycle)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      float num2 = 0.0f;
      string str1 = string.Empty;
      string rec = string.Empty;
      p.cmdType = 11;
      // chIndex is zero-based and is sent plus one as a hex digit, and only the low byte of cycle
      // is sent. Channel 0 with cycle 300 at address 1 gives 300 & 255 = 44 = 0x2C, so the command
      // is "~01P12C". X1 is only a minimum width, so chIndex 15 and above sends two digits.
      str1 = string.Format("~{0:X2}P{1:X1}{2:X2}", (object) io.netAddress, (object) (int) (chIndex + (short) 1), (object) ((int) cycle & (int) byte.MaxValue));
      p.cmd = str1;
      short num3 = IOAPI.doDCONCmd(io, p, ref num1, p.cmd, ref rec, ref error);
      if (num3 == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = rec;
        if (rec[0] == '!')
          num3 = (short) 0;
        else
          return 12;
      }
      return num3;
    }

    /// <summary>
    /// Writes one WDT03 EEPROM byte with "~AAE1" followed by the address and data. A reply without
    /// '!' gives 12.
    /// </summary>
    public static short SetWDT03EEP(CIO io, ref CmdDebug p, short addr, short data)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      float num2 = 0.0f;
      string str1 = string.Empty;
      string rec = string.Empty;
      p.cmdType = 11;
      // The address wraps modulo 32, so 33 is sent as "01", and data is cut to its low byte, so
      // 0x1234 is sent as "34". A negative addr keeps its sign under % and formats as eight hex
      // digits.
      str1 = string.Format("~{0:X2}E1{1:X2}{2:X2}", (object) io.netAddress, (object) ((int) addr % 32), (object) ((int) data & (int) byte.MaxValue));
      p.cmd = str1;
      short num3 = IOAPI.doDCONCmd(io, p, ref num1, p.cmd, ref rec, ref error);
      if (num3 == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = rec;
        if (rec[0] == '!')
          num3 = (short) 0;
        else
          return 12;
      }
      return num3;
    }

    /// <summary>
    /// Sends "~AAE2" to the WDT03 when status is true and "~AAE3" when it is false. p.cmdType is
    /// left as the caller set it.
    /// </summary>
    public static short EnableWDT03EEP(CIO io, ref CmdDebug p, bool status)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      float num2 = 0.0f;
      string str1 = string.Empty;
      string rec = string.Empty;
      string str2 = status ? string.Format("~{0:X2}E2", (object) io.netAddress) : string.Format("~{0:X2}E3", (object) io.netAddress);
      p.cmd = str2;
      short num3 = IOAPI.doDCONCmd(io, p, ref num1, p.cmd, ref rec, ref error);
      if (num3 == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = rec;
        if (rec[0] == '!')
          num3 = (short) 0;
        else
          return 12;
      }
      return num3;
    }

    /// <summary>
    /// Reads one WDT03 EEPROM byte with "~AAE0", using the same modulo-32 address as SetWDT03EEP.
    /// data is unchanged on any failure.
    /// </summary>
    public static short GetWDT03EEP(CIO io, ref CmdDebug p, short addr, ref short data)
    {
      short responseTime = 0;
      short error = 0;
      short num = 0;
      string str1 = string.Empty;
      string str2 = string.Empty;
      p.cmdType = 10;
      str1 = string.Format("~{0:X2}E0{1:X2}", (object) io.netAddress, (object) ((int) addr % 32));
      p.cmd = str1;
      num = IOAPI.doDCONCmd(io, p, ref responseTime, p.cmd, ref str2, ref error);
      if (num == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = str2;
        if (str2[0] == '!')
        {
          // The two hex characters after '!' give the byte, so "!5A" yields 90.
          data = Convert.ToInt16(str2.Substring(1, 2), 16);
          num = (short) 0;
        }
        else
          return 12;
      }
      return num;
    }

    /// <summary>
    /// Writes the watchdog timeout wdtTime and enable flag wdtEnable. DCON sends both in one "~AA3"
    /// command. On Modbus, useProtocol 2 writes only the time, while other settings write the time
    /// and then the enable as separate operations. p is replaced by a new CmdDebug before each
    /// operation, so the caller's p ends up describing the last step.
    /// </summary>
    public static short SetWDTTimer(CIO io, ref CmdDebug p, short wdtTime, short wdtEnable)
    {
      short responseTime = 0;
      short error = 0;
      short num = 0;
      p.cmdType = 11;
      if (io.useProtocol < 1)
      {
        p.cmdName = "WDT_TIMER_ENABLE";
        string str1 = string.Empty;
        string str2 = string.Empty;
        // The time field is four hex digits for "WDT03", three for DCON-MCU modules and two
        // otherwise, and wdtEnable is written in decimal. At address 1 with enable 1 and time 100
        // (0x64), the commands are "~01310064", "~0131064" and "~013164". Other module types leave
        // the command empty.
        if (io.module.moduleType == -1)
        {
          if (io.module.ID == "WDT03")
            str1 = string.Format("~{0:X2}3{1}{2:X4}", (object) io.netAddress, (object) wdtEnable, (object) wdtTime);
          else if (io.module.dconMCU)
            str1 = string.Format("~{0:X2}3{1}{2:X3}", (object) io.netAddress, (object) wdtEnable, (object) wdtTime);
          else
            str1 = string.Format("~{0:X2}3{1}{2:X2}", (object) io.netAddress, (object) wdtEnable, (object) wdtTime);
        }
        p.cmd = str1;
        // With an offline command list, the part after "~AA" is stored under
        // "SET_WDT_STATUS_TIMER", keyed by the hex code of the first character. A negative index
        // from SetCmd becomes 15, and an online send below replaces that status.
        if (io.hasOfflineCmdList && !io.module.remote8K)
        {
          int index = -1;
          string cmdData = str1.Substring(3);
          io.SetCmd(ref index, string.Format("{0:X2}", (object) Convert.ToByte(str1[0])), "SET_WDT_STATUS_TIMER", cmdData, ref str2);
          num = index >= 0 ? (short) 0 : (short) 15;
        }
        if (!io.isOffline)
          num = IOAPI.doDCONCmd(io, p, ref responseTime, p.cmd, ref str2, ref error);
        if (num == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = str2;
          // In offline mode, this check applies to whatever SetCmd returned in str2.
          if (str2.Length == 0 || str2[0] != '!')
            return 12;
        }
        return num;
      }
      p = new CmdDebug("");
      p.cmdType = 11;
      p.cmdName = "WDT_TIMER";
      ushort func = 0;
      ushort adr = 0;
      string str;
      // useProtocol 2 writes only the time, to holding register 557 (0x022D), and does not touch
      // the enable.
      if (io.useProtocol == 2)
      {
        adr = (ushort) 557;
        num = (short) ModFun.modWriteInt(io, ref p, adr, wdtTime);
      }
      else
      {
        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref adr))
        {
          Document.TLog(io.module.ID, p.cmdName + " not supported");
          // The fallback writes the time with function 06 to register 0x01E8, high byte then low
          // byte, so 300 is sent as "01 2C".
          p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 06 01 E8 " + string.Format("{0:X2} {1:X2}", (object) (wdtTime >> 8), (object) (wdtTime & 0xFF));
          byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
          byte[] receive = new byte[1024];
          num = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
          if (num == (short) 0)
          {
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(receive, responseTime);
          }
          else
          {
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(receive, responseTime);
          }
        }
        else
          num = (short) ModFun.modWriteInt(io, ref p, adr, wdtTime);
        // The enable is a second command with its own lookup. Its status replaces the timer's, so
        // the method's return reflects only the enable step.
        p = new CmdDebug("");
        p.cmdType = 11;
        p.cmdName = "WDT_ENABLE";
        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref adr))
        {
          Document.TLog(io.module.ID, p.cmdName + " not supported");
          // The enable flag travels in the last byte of a two-coil write from 103h: 00 when
          // wdtEnable <= 0, otherwise 02, bit 1 being the enable coil 104h.
          p.cmd = wdtEnable <= (short) 0 ? string.Format("{0:X2}", (object) io.netAddress) + " 0F 01 03 00 02 01 00" : string.Format("{0:X2}", (object) io.netAddress) + " 0F 01 03 00 02 01 02";
          byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
          byte[] receive = new byte[1024];
          num = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
          if (num == (short) 0)
          {
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(receive, responseTime);
            return (short) 0;
          }
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
          return num;
        }
        byte[] data = new byte[1];
        // With a lookup hit, the enable is a single coil write, ON for any wdtEnable above 0.
        num = wdtEnable <= (short) 0 ? ModFun.modWriteSingleCoil(io, ref p, adr, false) : ModFun.modWriteSingleCoil(io, ref p, adr, true);
      }
      return num;
    }

    /// <summary>
    /// Reads the watchdog time and enable flag. Over DCON, the "~AA2" reply holds the enable as one
    /// decimal digit at index 3 and the time in hex from index 4. With an offline command list, a
    /// reply is first rebuilt from the stored SET_WDT_STATUS_TIMER entry, and a good reply
    /// refreshes that entry and its description. Over Modbus, the time and enable are separate
    /// reads, with p replaced before each.
    /// </summary>
    public static short GetWDTTimer(
      CIO io,
      ref CmdDebug p,
      ref short wdtTime,
      ref short wdtEnable)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      int num2 = -1;
      string descript = string.Empty;
      string rec = string.Empty;
      string _oCmd = string.Empty;
      p.cmdType = 10;
      p.cmdName = "WDT_TIMER_ENABLE";
      string str;
      if (io.useProtocol < 1)
      {
        string str1 = string.Empty;
        string str2 = string.Empty;
        string str3 = string.Format("~{0:X2}2", (object) io.netAddress);
        p.cmd = str3;
        num2 = -1;
        if (io.hasOfflineCmdList && !io.module.remote8K)
        {
          rec = "SET_WDT_STATUS_TIMER";
          _oCmd = io.GetCmd(rec, ref num2);
          if (_oCmd != string.Empty && num2 >= 0)
          {
            // The rebuilt reply takes its first character from the two hex digits three places
            // before the end of the stored command, then the address, then the stored data
            // starting at index 3. That data is three characters, or four for DCON-MCU modules, so
            // the result parses like a device reply. A missing entry gives 15.
            string str4 = Convert.ToChar(Convert.ToByte(_oCmd.Substring(_oCmd.Length - 3, 2), 16)).ToString();
            str = _oCmd.Substring(3, 3);
            if (io.module.dconMCU)
              str = _oCmd.Substring(3, 4);
            str2 = string.Format("{0}{1:X2}{2}", (object) str4, (object) io.netAddress, (object) str);
            num1 = (short) 0;
          }
          else
            num1 = (short) 15;
        }
        // When online, the device reply replaces the rebuilt one along with its status.
        if (!io.isOffline)
          num1 = IOAPI.doDCONCmd(io, p, ref responseTime, p.cmd, ref str2, ref error);
        if (num1 == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = str2;
          if (str2.Length > 0 && str2[0] == '!')
          {
            // For reply "!01164" from a two-digit module, wdtEnable = 1 and wdtTime = 0x64 = 100.
            // Only standalone modules (moduleType -1) get wdtTime parsed.
            wdtEnable = Convert.ToInt16(str2.Substring(3, 1));
            if (io.module.moduleType == -1)
            {
              if (io.module.ID == "WDT03")
              {
                wdtTime = Convert.ToInt16(str2.Substring(4, 4), 16);
              }
              else
              {
                string[] strArray;
                if (io.module.dconMCU)
                {
                  // DCON-MCU modules read three hex digits and describe the time in whole seconds.
                  // Unlike the two-digit branch, this offline update is not skipped for remote8K
                  // modules.
                  wdtTime = Convert.ToInt16(str2.Substring(4, 3), 16);
                  if (io.hasOfflineCmdList)
                  {
                    num2 = -1;
                    rec = "SET_WDT_STATUS_TIMER";
                    string str5 = io.GetCmd(rec, ref num2);
                    str = str2.Substring(3);
                    // The stored command is rebuilt as "7E3", then the reply from index 3 onward,
                    // then "21F". The description becomes "WDT ", the Var.checksumStr entry for
                    // wdtEnable, ", Timer ", the time and "sec", so wdtEnable must be a valid
                    // index into Var.checksumStr.
                    _oCmd = "7E3" + str + "21F";
                    string sCmd = io.UpdateCmd(ref num2, rec, _oCmd);
                    strArray = new string[5]
                    {
                      "WDT ",
                      Var.checksumStr[(int) wdtEnable],
                      ", Timer ",
                      ((int) wdtTime).ToString(),
                      "sec"
                    };
                    descript = string.Concat(strArray);
                    io.UpdateDescr(ref io, rec, descript);
                  }
                }
                else
                {
                  wdtTime = Convert.ToInt16(str2.Substring(4, 2), 16);
                  if (io.hasOfflineCmdList && !io.module.remote8K)
                  {
                    num2 = -1;
                    rec = "SET_WDT_STATUS_TIMER";
                    string str6 = io.GetCmd(rec, ref num2);
                    str = str2.Substring(3);
                    _oCmd = "7E3" + str + "21F";
                    string sCmd = io.UpdateCmd(ref num2, rec, _oCmd);
                    // The description divides the time by 10 in integer arithmetic before the
                    // float cast, so 105 is shown as "10sec", not 10.5.
                    strArray = new string[5]
                    {
                      "WDT ",
                      Var.checksumStr[(int) wdtEnable],
                      ", Timer ",
                      ((float) ((int) wdtTime / 10)).ToString(),
                      "sec"
                    };
                    descript = string.Concat(strArray);
                    io.UpdateDescr(ref io, rec, descript);
                  }
                }
              }
            }
            num1 = (short) 0;
          }
          else
            return 12;
        }
        return num1;
      }
      // From here, p is a fresh CmdDebug named WDT_TIMER and later WDT_ENABLE, so the caller sees
      // only the last record.
      p = new CmdDebug("");
      p.cmdType = 10;
      p.cmdName = "WDT_TIMER";
      ushort func1 = 3;
      ushort adr1 = 0;
      string str7 = string.Empty;
      // useProtocol 2 reads holding register 557 with function 3, reports wdtEnable as 0 and
      // describes the time in tenths, again with integer division. The description uses wdtTime
      // even when the read failed, keeping the caller's value.
      if (io.useProtocol == 2)
      {
        ushort pValue = 0;
        adr1 = (ushort) 557;
        num1 = ModFun.modReadInt(io, ref p, func1, adr1, ref pValue);
        if (num1 == (short) 0)
          wdtTime = (short) pValue;
        descript = ((float) ((int) wdtTime / 10)).ToString() + "sec";
        io.UpdateDescr(ref io, p.cmdName, descript);
        wdtEnable = (short) 0;
      }
      else
      {
        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func1, ref adr1))
        {
          Document.TLog(io.module.ID, p.cmdName + " not supported");
          p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 03 01 E8 00 01";
          byte[] cmd1 = Protocol.ModbusStrToByte(p.cmd);
          byte[] responseCmd1 = new byte[1024];
          num1 = IOAPI.doModbusCmd(io, p, (short) cmd1.Length, cmd1, ref responseTime, responseCmd1, ref error);
          if (num1 == (short) 0)
          {
            // The register value is big-endian at receive[3] and receive[4], so 0x01 0x2C gives
            // 300. This fallback does not update the description.
            wdtTime = (short) (((int) responseCmd1[3] << 8) + (int) responseCmd1[4]);
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(responseCmd1, responseTime);
          }
          else
          {
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(responseCmd1, responseTime);
          }
        }
        else
        {
          ushort pValue = 0;
          num1 = ModFun.modReadInt(io, ref p, func1, adr1, ref pValue);
          if (num1 == (short) 0)
            wdtTime = (short) pValue;
          descript = ((float) ((int) wdtTime / 10)).ToString() + "sec";
          io.UpdateDescr(ref io, p.cmdName, descript);
        }
        p = new CmdDebug("");
        p.cmdType = 10;
        p.cmdName = "WDT_ENABLE";
        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func1, ref adr1))
        {
          Document.TLog(io.module.ID, p.cmdName + " not supported");
          p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 01 01 04 00 01";
          byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
          byte[] responseCmd2 = new byte[1024];
          num1 = IOAPI.doModbusCmd(io, p, (short) cmd2.Length, cmd2, ref responseTime, responseCmd2, ref error);
          if (num1 == (short) 0)
          {
            // The fallback reads coil 0x0104 with function 01 and takes the first data byte as the
            // flag.
            wdtEnable = (short) responseCmd2[3];
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(responseCmd2, responseTime);
          }
          else
          {
            p.responseTime = (short) error;
            p.rec = Protocol.ModbusByteToStr(responseCmd2, responseTime);
          }
        }
        else
        {
          byte[] pCoilStatus = new byte[1];
          short startAddr = 1;
          num1 = ModFun.modReadCoils(io, ref p, func1, adr1, startAddr, (short) 1, pCoilStatus);
          if (num1 == (short) 0)
            wdtEnable = pCoilStatus[0];
        }
        // The enable description is set on every Modbus path other than useProtocol 2, even after
        // a failed read, and wdtEnable must be a valid index into Var.checksumStr here too.
        str = Var.checksumStr[(int) wdtEnable];
        io.UpdateDescr(ref io, p.cmdName, str);
      }
      return num1;
    }

    /// <summary>
    /// Reads the watchdog timeout count from holding register 558, only when io.useProtocol is 2.
    /// Any other setting sends nothing and returns 0 with timeoutCount unchanged. p is replaced by
    /// a new CmdDebug named "WDT_TIMER".
    /// </summary>
    public static short GetWDTCount(CIO io, ref CmdDebug p, ref ushort timeoutCount)
    {
      short responseTime = 0;
      short error = 0;
      short wdtCount = 0;
      p.cmdType = 10;
      string descr = string.Empty;
      p = new CmdDebug("");
      p.cmdType = 10;
      p.cmdName = "WDT_TIMER";
      ushort func = 3;
      ushort adr = (ushort) 558;
      string descript = string.Empty;
      if (io.useProtocol == 2)
      {
        ushort pValue = 0;
        adr = (ushort) 558;
        wdtCount = ModFun.modReadInt(io, ref p, func, adr, ref pValue);
        if (wdtCount == (short) 0)
          timeoutCount = pValue;
      }
      return wdtCount;
    }

    /// <summary>
    /// Sets the watchdog overwrite flag, which has no DCON form, so useProtocol below 1 returns 13.
    /// Any wdtOverwrite above 0 is sent as 1 and anything else as 0.
    /// </summary>
    public static short SetWDTOverWrite(CIO io, ref CmdDebug p, short wdtOverwrite)
    {
      short responseTime = 0;
      short error = 0;
      short num = 0;
      p.cmdType = 11;
      if (io.useProtocol < 1)
      {
        short num1 = 13;
        return num1;
      }
      p = new CmdDebug("");
      p.cmdType = 11;
      p.cmdName = "WDT_OVERWRITE";
      ushort func = 0;
      ushort addr = 0;
      string str = string.Empty;
      byte[] data = new byte[1];
      if ((int) wdtOverwrite > 0)
        data[0] = (byte) 1;
      else
        data[0] = (byte) 0;
      // A failed lookup is only logged. The coil write still goes out, with addr left at 0.
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
        Document.TLog(io.module.ID, p.cmdName + " not supported");
      short num2 = ModFun.modWriteCoils(io, ref p, addr, (short) 1, (short) 1, data);
      return num2;
    }

    /// <summary>
    /// Reads the watchdog overwrite flag as one coil starting at address 1. Over DCON, it returns
    /// 13 without sending.
    /// </summary>
    public static short GetWDTOverwrite(CIO io, ref CmdDebug p, ref short wdtOverwrite)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      p.cmdType = 10;
      string str1 = string.Empty;
      if (io.useProtocol < 1)
        return 13;
      p = new CmdDebug("");
      p.cmdType = 10;
      p.cmdName = "WDT_OVERWRITE";
      ushort func = 0;
      ushort addr = 0;
      string str2 = string.Empty;
      byte[] pCoilStatus = new byte[1];
      short num2 = 1;
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
        Document.TLog(io.module.ID, p.cmdName + " not supported");
      short num3 = ModFun.modReadCoils(io, ref p, func, addr, num2, (short) 1, pCoilStatus);
      if (num3 == (short) 0)
        wdtOverwrite = (short) pCoilStatus[0];
      // The description is refreshed even when the read failed, from the caller's value, which
      // must be a valid index into Var.checksumStr.
      string str3 = Var.checksumStr[(int) wdtOverwrite];
      io.UpdateDescr(ref io, p.cmdName, str3);
      return num3;
    }

    /// <summary>
    /// Reads a watchdog status flag into wdtStatus, which changes only on a successful read.
    /// </summary>
    public static short GetWDTStatus(CIO io, ref CmdDebug p, ref bool wdtStatus)
    {
      short responseTime = 0;
      short error = 0;
      short num = 0;
      p.cmdType = -1;
      p.cmdName = "WDT_STATUS";
      if (io.useProtocol < 1)
      {
        string str1 = string.Empty;
        string rec = string.Empty;
        string str2 = string.Format("~{0:X2}0", (object) io.netAddress);
        p.cmd = str2;
        // Offline, the stored reply "!0100" stands in without a send, so the status reads false.
        if (io.isOffline)
        {
          num = (short) 0;
          rec = "!0100";
        }
        if (!io.isOffline)
          num = IOAPI.doDCONCmd(io, p, ref responseTime, str2, ref rec, ref error);
        if (num == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = rec;
          if (rec[0] == '!')
          {
            // The flag is bit 2 (mask 4) of the hex byte at index 3, so "!0104" gives true and
            // "!0100" gives false.
            wdtStatus = ((int) Convert.ToInt16(rec.Substring(3, 2), 16) & 4) == 4;
            num = (short) 0;
          }
          else
            return 12;
        }
        return num;
      }
      ushort func = 1;
      ushort addr = 0;
      string str;
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
      {
        Document.TLog(io.module.ID, p.cmdName + " not supported");
        // The fallback reads one coil at 0x010D with the function code held in func, which starts
        // at 1. wdtStatus is true for any nonzero first data byte.
        p.cmd = string.Format("{0:X2} {1:X2} 01 0D 00 01", (object) io.netAddress, (object) func);
        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
        byte[] receive = new byte[1024];
        num = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
        if (num == (short) 0)
        {
          wdtStatus = (int) receive[3] > 0;
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
        else
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
      }
      else
      {
        byte[] coil = new byte[1];
        short startAddr = 1;
        num = ModFun.modReadCoils(io, ref p, func, addr, startAddr, (short) 1, coil);
        if (num == (short) 0)
          wdtStatus = (int) coil[0] > 0;
      }
      return num;
    }

    /// <summary>
    /// Resets the watchdog alarm with "~AA1" over DCON, and offline it uses the stored reply "!01"
    /// without sending. A reply without '!' gives 12.
    /// </summary>
    public static short ResetWDT(CIO io, ref CmdDebug p)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      p.cmdType = 20;
      p.cmdName = "WDT_ALARM";
      if (io.useProtocol < 1)
      {
        string str1 = string.Empty;
        string rec = string.Empty;
        string str2 = string.Format("~{0:X2}1", (object) io.netAddress);
        p.cmd = str2;
        if (io.isOffline)
        {
          num1 = (short) 0;
          rec = "!01";
        }
        if (!io.isOffline)
          num1 = IOAPI.doDCONCmd(io, p, ref responseTime, str2, ref rec, ref error);
        if (num1 == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = rec;
          if (rec[0] != '!')
            num1 = (short) 12;
        }
        return num1;
      }
      ushort func = 5;
      ushort addr = 270;
      string str;
      // The fallback writes coil 0x010D ON with function 05. With a lookup hit, the coil is
      // written ON when online and OFF when offline.
      if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref addr))
      {
        Document.TLog(io.module.ID, p.cmdName + " not supported");
        p.cmd = string.Format("{0:X2}", (object) io.netAddress) + " 05 01 0D FF 00";
        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
        byte[] receive = new byte[1024];
        num1 = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref responseTime, receive, ref error);
        if (num1 == (short) 0)
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
        else
        {
          p.responseTime = (short) error;
          p.rec = Protocol.ModbusByteToStr(receive, responseTime);
        }
      }
      else
        num1 = !io.isOffline ? ModFun.modWriteSingleCoil(io, ref p, addr, true) : ModFun.modWriteSingleCoil(io, ref p, addr, false);
      return num1;
    }

    /// <summary>
    /// Writes the DIO configuration of a standalone module as "~AAD" plus a hex byte whose bit i is
    /// dioConfig[i], over the first eight entries. p.cmdType is 11 for DCON-MCU modules and 1
    /// otherwise.
    /// </summary>
    private static short SetDIOConfig(CIO io, ref CmdDebug p)
    {
      short responseTime = 0;
      short error = 0;
      short num1 = 0;
      short num2 = 0;
      if (!io.module.dconMCU)
        p.cmdType = 1;
      else
        p.cmdType = 11;
      string str1 = string.Empty;
      string str2 = string.Empty;
      // Entries are shifted, not masked, so each should be 0 or 1. For example, {1,0,1,0,0,0,0,0}
      // at address 1 gives 5 and the command "~01D05".
      for (int index = 0; index < 8; ++index)
        num2 += (short) ((int) io.module.dioConfig[index] << index);
      if (io.module.moduleType == -1)
        str1 = string.Format("~{0:X2}D{1:X2}", (object) io.netAddress, (object) num2);
      p.cmd = str1;
      // As in SetWDTTimer, the offline list stores the part after "~AA", here under "DI_REVERSE",
      // giving 15 when no index comes back. An online send overrides that status.
      if (io.hasOfflineCmdList && !io.module.remote8K)
      {
        int index = -1;
        string cmdData = str1.Substring(3);
        io.SetCmd(ref index, string.Format("{0:X2}", (object) Convert.ToByte(str1[0])), "DI_REVERSE", cmdData, ref str2);
        num1 = index >= 0 ? (short) 0 : (short) 15;
      }
      if (!io.isOffline)
        num1 = IOAPI.doDCONCmd(io, p, ref responseTime, p.cmd, ref str2, ref error);
      if (num1 == (short) 0)
      {
        p.responseTime = (short) error;
        p.rec = str2;
        // An empty reply or one not starting with '!' gives 12.
        if (str2.Length == 0 || str2[0] != '!')
          num1 = (short) 12;
      }
      return num1;
    }
  }
}
