/*
 * Builds text commands that read and write a device's address, checksum mode and per-port serial
 * settings, and runs each one through the same steps. A setter formats "$", the address as two hex
 * digits, a command letter and a value. When the io has an offline command list it records the
 * tail of that text in the cache, sends it through IOAPI.doDCONCmd unless the io is offline, and
 * accepts the reply only when it starts with '!'. A getter follows the same path, but on a cache
 * hit it first builds a reply-shaped string, so an offline read can still yield a value, and after
 * a good reply it rewrites the cache entry and its description. SendByPass instead forwards caller
 * text either as a plain command or, for transmit modes 5 and 6, as parsed Modbus bytes. Results
 * come back as short codes: 0 for success, 15 when a cache entry is missing or cannot be placed,
 * 12 for a reply not led by '!', and 2 for bypass text that cannot be parsed.
 */
using System;
namespace LANNOTRA
{
    /// <summary>
    /// Has no fields. Every method reads and writes state only through the CIO passed in (its
    /// address, offline flags, command cache and protocol selector) and logs what was sent and
    /// received on the CmdDebug, so calls share state only through those two objects.
    /// </summary>
    public static class I752NProtocol
    {
        #region module address
        /// <summary>
        /// Sets the module address
        /// </summary>
        public static short SetStartAA(CIO io, ref CmdDebug p, byte aa)
        {
            // status and returnLength are handed by ref to doDCONCmd. On success, the returnLength
            // value is copied into p.responseTime alongside the reply text.
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            // cmdType 11 marks a write here; the getters use 10 and SendByPass uses 20. cmdName is
            // the same string used as the cache key below, so the debug record and the cache entry
            // share one name.
            p.cmdType = 11;
            p.cmdName = "START_AA";

            // Only a moduleType of -1 produces command text. The text is "$", the current address
            // as two hex digits, "A", then the new address as two hex digits, so moving address
            // 0x01 to 0x05 gives "$01A05".
            if (io.module.moduleType == -1)
            {
                cmdstr = string.Format("${0:X2}A{1:X2}", io.netAddress, aa);
            }
            p.cmd = cmdstr;

            // The cache is used only when the io has an offline command list and the module is not
            // flagged remote8K. Every method in this class that touches the cache is gated by this
            // same test.
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "START_AA";
                // Substring(3) drops "$" and the two address digits, so "$01A05" is stored as
                // "A05". The prefix argument is the first character as a byte in two hex digits;
                // Convert.ToByte('$') is 36, which formats with X2 as "24".
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                // A negative cmd after SetCmd means no slot was placed and becomes error 15. When
                // the io is online the send below replaces this code, so 15 survives only on the
                // offline path.
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            // When offline, nothing is sent and rec keeps whatever SetCmd left in it through ref.
            // The reply check below then runs against that text instead of a device answer.
            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            // A reply is accepted only when its first character is '!'. Any other first character
            // turns a completed exchange into error 12 and leaves the io unchanged.
            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // The io's address changes only after the device acknowledges, so a failed or
                    // rejected command leaves later commands aimed at the old address.
                    // UpdateAddress then hands the changed io to EventCenter.
                    io.netAddress = aa;
                    EventCenter.UpdateAddress(io);
                }
            }

            return errorCode;
        }
        #endregion module address

        #region checksum
        /// <summary>
        /// Sets the checksum mode
        /// </summary>
        public static short SetChecksum(CIO io, ref CmdDebug p, byte checksum)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            // Uses the same write steps as SetStartAA under the key "CHECKSUM", the entry
            // GetChecksum later reads back from the cache.
            p.cmdType = 11;
            p.cmdName = "CHECKSUM";

            if (io.module.moduleType == -1)
            {
                // The value uses {1:X}, unpadded hex, so checksum 1 at address 0x02 gives "$02K1"
                // and the cached tail is "K1".
                cmdstr = string.Format("${0:X2}K{1:X}", io.netAddress, checksum);
            }
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "CHECKSUM";
                // Same cache write as in SetStartAA: prefix "24" from the leading '$', key
                // "CHECKSUM", and the text after the address as the tail.
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            // An online send overwrites any cache error, so error 15 from SetCmd reaches the
            // caller only when the io is offline.
            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                // No value is parsed from a set reply; only its leading '!' decides between 0 and
                // 12.
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Get the checksum mode
        /// </summary>
        public static short GetChecksum(CIO io, ref CmdDebug p, ref byte checksum)
        {
            // new_hexAddr is both the reply buffer handed to doDCONCmd and, from a cache hit, a
            // reply rebuilt from stored text. The parsing below treats either source the same way.
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int cmd = -1;
            string cmdstr = string.Empty;
            string new_hexAddr = string.Empty;
            string sCmd = string.Empty;
            string oldHex = string.Empty;

            // cmdType 10 marks a read. cmdName matches the cache key that SetChecksum writes.
            p.cmdType = 10;
            p.cmdName = "CHECKSUM";

            if (io.module.moduleType == -1)
            {
                // The read command carries only the address, while SetChecksum appends the value
                // with "{1:X}". The cache slicing above reads only one character.
                cmdstr = string.Format("${0:X2}K", io.netAddress);
            }
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "CHECKSUM";
                // GetCmd looks the entry up by name and sets cmd to its slot. An empty result or a
                // negative slot gives error 15 and leaves new_hexAddr empty.
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // The two hex digits just before the final character become one character. For
                    // a stored "24K121F", Substring(4, 2) is "21", which parses as 0x21 and
                    // converts to '!', the character the reply check expects.
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    string value = oldHex.Substring(3, 1);

                    // The rebuilt reply is that character, the io's address as two hex digits,
                    // then the value. "24K121F" at address 0x02 becomes "!021", shaped like a
                    // device answer whose value starts at index 3.
                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, value);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // When online, the same variable goes by ref into doDCONCmd, and whatever it holds
                // afterwards is parsed. Any cache-miss code set above is replaced by the send
                // result.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // Everything after '!' and the two address characters is parsed as a decimal
                    // byte, so "!021" yields 1. The text must be a decimal number from 0 to 255.
                    checksum = Convert.ToByte(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "CHECKSUM";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // The entry is rewritten in the stored layout: "24", "K", the value, then
                        // "21F". Reading 1 therefore stores "24K121F", which the offline slicing
                        // above takes apart again.
                        oldHex = "24K" + tmp + "21F";

                        // UpdateCmd replaces the slot that GetCmd found just above. UpdateDescr
                        // records the readable name from Var.checksumStr at the checksum index, so
                        // the parsed value must be a valid index into that table.
                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        io.UpdateDescr(ref io, sCmd, Var.checksumStr[checksum]);
                    }
                }
            }

            return errorCode;
        }
        #endregion checksum

        #region COM baud rate
        /// <summary>
        /// Get COM Baud from Device
        /// </summary>
        public static short GetCOMBaud(CIO io, ref CmdDebug p, int port, ref int baud)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            // The key "COM" + port + "_BAUDRATE", for example "COM1_BAUDRATE", names both the
            // debug record and the cache entry, so the getter and setter for one port share a
            // slot.
            p.cmdName = "COM" + port.ToString() + "_BAUDRATE";

            // Port 2 uses function digit 0 at the io's own address. Port 1 uses digit 1 at that
            // same address. Any other port uses digit 1 at address port - 2 + netAddress, so with
            // netAddress 0x10, port 3 goes to 0x11 and port 4 to 0x12.
            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // With netAddress 0x10, port 1 yields "$10B1", port 2 yields "$10B0" and port 3 yields
            // "$11B1".
            cmdstr = string.Format("${0:X2}B{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_BAUDRATE";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // This is the same rebuild as in GetChecksum, except the value runs from index
                    // 4 up to the last three characters. For "24Bp960021F", of length 11, that is
                    // Substring(4, 11 - 4 - 3) = "9600".
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    int start = 4;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    // With netAddress 0x10 the rebuilt reply is "!109600". The address written
                    // here is always the io's own one, even for ports whose command uses an offset
                    // address.
                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // Online, the rebuilt text is only the starting value of the ref reply buffer;
                // what doDCONCmd leaves there is what gets checked and parsed.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // The text after index 3 is parsed as a decimal int, so "!109600" gives 9600.
                    // Text that is not a number makes Convert.ToInt32 throw.
                    baud = Convert.ToInt32(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_BAUDRATE";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // The stored layout puts a fixed "p" after "24B", which is why the offline
                        // slice above starts at index 4 rather than 3.
                        oldHex = "24Bp" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        // The description for a baud entry is just the decimal number.
                        io.UpdateDescr(ref io, sCmd, baud.ToString());
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the COM Baud
        /// </summary>
        public static short SetCOMBaud(CIO io, ref CmdDebug p, int port, int baud)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            string rec = string.Empty;
            p.cmdType = 11;
            p.cmdName = "COM" + port.ToString() + "_BAUDRATE";


            // Same port-to-address mapping as GetCOMBaud, so a value set on a port goes to the
            // same address the getter reads from.
            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // The baud goes in as a decimal number after the function digit. Port 1 at netAddress
            // 0x10 with baud 9600 gives "$10B19600".
            cmdstr = string.Format("${0:X2}B{1}{2}", address, fun, baud);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_BAUDRATE";
                // The tail handed to SetCmd is everything after the address, "B19600" in the
                // example above, stored under the same per-port key the getter uses.
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // If this send fails, its nonzero code is returned as is; the '!' check below runs
                // only after a zero result.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }

        #endregion COM baud rate

        #region COM data bits
        /// <summary>
        /// Get COM DataBit
        /// </summary>
        public static short GetCOMDataBit(CIO io, ref CmdDebug p, int port, ref byte databit)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            // Follows GetCOMBaud step for step. Only the letter "D", the key suffix "_DATABIT" and
            // the byte-sized parse differ.
            p.cmdName = "COM" + port.ToString() + "_DATABIT";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // With netAddress 0x10, port 1 yields "$10D1" and port 2 yields "$10D0".
            cmdstr = string.Format("${0:X2}D{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_DATABIT";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // For a stored "24Dp821F", the slice from index 4 is Substring(4, 8 - 4 - 3) =
                    // "8", and the rebuilt reply at address 0x10 is "!108".
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    int start = 4;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // Convert.ToByte parses decimal text, so a data-bit reply must be a number
                    // from 0 to 255.
                    databit = Convert.ToByte(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_DATABIT";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // Stored as "24Dp" + value + "21F", matching the index-4 slice used on the
                        // offline path.
                        oldHex = "24Dp" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        io.UpdateDescr(ref io, sCmd, databit.ToString());
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the COM DataBit
        /// </summary>
        public static short SetCOMDataBit(CIO io, ref CmdDebug p, int port, byte databit)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Write counterpart of GetCOMDataBit, sharing its cache key for the same port.
            p.cmdName = "COM" + port.ToString() + "_DATABIT";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // The byte is written in decimal with no padding. Port 2 at netAddress 0x10 with
            // databit 8 gives "$10D08", and the cached tail is "D08".
            cmdstr = string.Format("${0:X2}D{1}{2}", address, fun, databit);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_DATABIT";
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // Offline, rec holds whatever SetCmd returned, and that text is what the '!' test
                // below judges.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }

        #endregion COM data bits

        #region COM parity
        /// <summary>
        /// Get COM Parity
        /// </summary>
        public static short GetCOMParity(CIO io, ref CmdDebug p, int port, ref byte parity)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            // Same structure as the baud and data-bit reads, using letter "P" and key suffix
            // "_PARITY".
            p.cmdName = "COM" + port.ToString() + "_PARITY";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // With netAddress 0x10, port 1 yields "$10P1" and port 3 yields "$11P1".
            cmdstr = string.Format("${0:X2}P{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_PARITY";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // For a stored "24Pp021F" the slice is Substring(4, 1) = "0", giving the
                    // rebuilt reply "!100" at address 0x10.
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    int start = 4;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // Parsed as a decimal byte from index 3, so "!100" gives parity 0.
                    parity = Convert.ToByte(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_PARITY";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // Stored as "24Pp" + value + "21F" so the offline slice from index 4 finds
                        // the value again.
                        oldHex = "24Pp" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        // The description records the parity number in decimal, not a name.
                        io.UpdateDescr(ref io, sCmd, parity.ToString());
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the COM Parity
        /// </summary>
        public static short SetCOMParity(CIO io, ref CmdDebug p, int port, byte parity)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Write counterpart of GetCOMParity under the same per-port key.
            p.cmdName = "COM" + port.ToString() + "_PARITY";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // Port 1 at netAddress 0x10 with parity 0 gives "$10P10", and the cached tail is
            // "P10".
            cmdstr = string.Format("${0:X2}P{1}{2}", address, fun, parity);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_PARITY";
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // A send error code replaces the cache result; only a zero code leads to the reply
                // check.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }

        #endregion COM parity

        #region COM stop bit
        /// <summary>
        /// Get COM Stop Bit
        /// </summary>
        public static short GetCOMStopBit(CIO io, ref CmdDebug p, int port, ref byte stopbit)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            // Same structure as the other port reads, using letter "O" and key suffix "_STOPBIT".
            p.cmdName = "COM" + port.ToString() + "_STOPBIT";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // With netAddress 0x10, port 3 yields "$11O1", port 2 yields "$10O0".
            cmdstr = string.Format("${0:X2}O{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_STOPBIT";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // For a stored "24Op121F" the slice from index 4 is "1", so the rebuilt reply
                    // at address 0x10 is "!101".
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    int start = 4;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // Decimal byte parse from index 3, so "!101" gives a stop bit value of 1.
                    stopbit = Convert.ToByte(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_STOPBIT";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // Stored as "24Op" + value + "21F", keeping the extra "p" that the offline
                        // slice skips.
                        oldHex = "24Op" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        io.UpdateDescr(ref io, sCmd, stopbit.ToString());
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the COM StopBit
        /// </summary>
        public static short SetCOMStopBit(CIO io, ref CmdDebug p, int port, byte stopbit)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Write counterpart of GetCOMStopBit under the same per-port key.
            p.cmdName = "COM" + port.ToString() + "_STOPBIT";


            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // Port 2 at netAddress 0x10 with stopbit 1 gives "$10O01"; port 1 with the same value
            // gives "$10O11".
            cmdstr = string.Format("${0:X2}O{1}{2}", address, fun, stopbit);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_STOPBIT";
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // Online result replaces any cache error; offline, the SetCmd outcome and its rec
                // text stand.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }

        #endregion COM stop bit


        #region COM endChar
        /// <summary>
        /// Get COM transmit mode
        /// </summary>
        public static short GetCOMEndChar(CIO io, ref CmdDebug p, int port, ref byte endc)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            // Readable names for transmit-mode values 0 through 6, used only for the cache
            // description. The last two labels name the Modbus forms that SendByPass handles for
            // transmitMode 5 and 6.
            string[] endC = new string[] {
                "Delimiter + data + 0x0D (CR)",
                "Delimiter + data + 0x0D+0x0A (CR+LF)",
                "Delimiter + data + 0x0A (LF)",
                "Delimiter + data + 0x0A+0x0D (LF+CR)",
                "Delimiter + data + No end character",
                "Modbus ASCII",
                "Modbus RTU"};

            p.cmdType = 10;
            // The key suffix is "_TRANSMIT_MODE", and SetCOMEndChar uses the same key, so both
            // share one cache slot per port.
            p.cmdName = "COM" + port.ToString() + "_TRANSMIT_MODE";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // With netAddress 0x10, port 1 yields "$10T1" and port 2 yields "$10T0".
            cmdstr = string.Format("${0:X2}T{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_TRANSMIT_MODE";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    // For a stored "24Tp521F" the slice from index 4 is "5", so the rebuilt reply
                    // at address 0x10 is "!105".
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    int start = 4;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // The mode is parsed as a decimal byte from index 3, so "!105" gives 5.
                    endc = Convert.ToByte(new_hexAddr.Substring(3));

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_TRANSMIT_MODE";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        oldHex = "24Tp" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        // The mode is used as an index into endC, so only values 0 through 6 have
                        // a description; a value of 5 records "Modbus ASCII".
                        io.UpdateDescr(ref io, sCmd, endC[endc]);
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Set transmit mode
        /// </summary>
        public static short SetCOMEndChar(CIO io, ref CmdDebug p, int port, byte endc)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Write counterpart of GetCOMEndChar, sharing the "_TRANSMIT_MODE" key.
            p.cmdName = "COM" + port.ToString() + "_TRANSMIT_MODE";

            if (port == 2)
            {
                fun = 0;
                address = io.netAddress;
            }
            else
            {
                if (port == 1)
                {
                    address = io.netAddress;
                }
                else
                {
                    address = port - 2 + io.netAddress;
                }
                fun = 1;
            }
            // Port 1 at netAddress 0x10 with endc 6 gives "$10T16", and the cached tail is "T16".
            cmdstr = string.Format("${0:X2}T{1}{2}", address, fun, endc);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_TRANSMIT_MODE";
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                // As in the other setters, a nonzero send code is returned unchanged and skips the
                // reply check.
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }
        #endregion COM endChar

        #region COM id
        /// <summary>
        /// Get COM ID.
        /// </summary>
        /// <returns>The error code</returns>
        public static short GetCOMID(CIO io, ref CmdDebug p, int port, ref string id)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            p.cmdName = "COM" + port.ToString() + "_ALIAS";

            // Unlike the serial-setting methods, port 2 has no special case here. Ports 1 and 2
            // both use the io's address, and port 3 uses netAddress + 1.
            if (port == 1)
            {
                address = io.netAddress;
            }
            else
            {
                address = port - 2 + io.netAddress;
            }
            // fun is formatted as a plain decimal digit with no command letter before it, so
            // address 0x10 gives "$107".
            fun = 7;
            cmdstr = string.Format("${0:X2}{1}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_ALIAS";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    // Here the value starts at index 3 because the stored layout "246" + value +
                    // "21F" has no extra character. "246ABC21F" slices to Substring(3, 9 - 3 - 3)
                    // = "ABC".
                    int start = 3;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // The id stays as text, everything after '!' and the two address characters,
                    // with no numeric parse, so it can hold any characters the reply carries.
                    id = new_hexAddr.Substring(3);

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_ALIAS";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // Stored as "246" + id + "21F", the layout the index-3 slice above
                        // expects.
                        oldHex = "246" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        // The description is the id text itself.
                        io.UpdateDescr(ref io, sCmd, id);
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Set COM ID.
        /// </summary>
        public static short SetCOMID(CIO io, ref CmdDebug p, int port, string id)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Shares the "_ALIAS" key with GetCOMID, so a write and a later read use the same
            // cache slot.
            p.cmdName = "COM" + port.ToString() + "_ALIAS";

            if (port == 1)
            {
                address = io.netAddress;
            }
            else
            {
                address = port - 2 + io.netAddress;
            }
            // The id is appended exactly as given after "6": port 1 at address 0x10 with id "AB"
            // gives "$106AB", and an empty id sends "$106".
            cmdstr = string.Format("${0:X2}6{1}", address, id);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_ALIAS";
                // The cached tail is everything after the address, so "$106AB" is stored as "6AB".
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }
        #endregion COM id

        #region COM delimiter (head)
        /// <summary>
        /// Get COM Head.
        /// </summary>
        /// <returns>The error code.</returns>
        public static short GetCOMDelimiter(CIO io, ref CmdDebug p, int port, ref string head)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            short fun;
            string cmdstr = string.Empty;
            int cmd = 0;

            string sCmd = string.Empty;
            string new_hexAddr = string.Empty;
            string oldHex = string.Empty;

            p.cmdType = 10;
            // Same addressing as GetCOMID: ports 1 and 2 use the io's address, and higher ports
            // add port - 2.
            p.cmdName = "COM" + port.ToString() + "_DELIMITER";

            if (port == 1)
            {
                address = io.netAddress;
            }
            else
            {
                address = port - 2 + io.netAddress;
            }
            // fun 0xD formatted with {1:X} becomes the single letter "D", so address 0x10 gives
            // "$10D".
            fun = 0xD;
            cmdstr = string.Format("${0:X2}{1:X}", address, fun);
            p.cmd = cmdstr;

            cmd = -1;
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                sCmd = "COM" + port.ToString() + "_DELIMITER";
                oldHex = io.GetCmd(sCmd, ref cmd);// this is the hex from cmdlist
                if (oldHex == string.Empty || cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    string preChar = Convert.ToChar(Convert.ToByte(oldHex.Substring(oldHex.Length - 3, 2), 16)).ToString();
                    // The value starts at index 3, matching the stored layout "24C" + value +
                    // "21F", which has no extra character before the value.
                    int start = 3;
                    int len = oldHex.Length - start - "21F".Length;
                    string endChar = oldHex.Substring(start, len);

                    new_hexAddr = string.Format("{0}{1:X2}{2}", preChar, io.netAddress, endChar);
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref new_hexAddr, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = new_hexAddr;
                if (new_hexAddr.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
                else
                {
                    // The delimiter is kept as text taken after index 3, with no conversion.
                    head = new_hexAddr.Substring(3);

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        //it is in cache list, so update cache list and descinfo
                        cmd = -1;
                        sCmd = "COM" + port.ToString() + "_DELIMITER";
                        oldHex = io.GetCmd(sCmd, ref cmd);

                        string tmp = new_hexAddr.Substring(3);
                        // Stored as "24C" + value + "21F" so the offline path can slice the value
                        // back out.
                        oldHex = "24C" + tmp + "21F";

                        string updateResult = io.UpdateCmd(ref cmd, sCmd, oldHex);
                        // The description is the delimiter text as received.
                        io.UpdateDescr(ref io, sCmd, head);
                    }
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Sets the COM Delimiter
        /// </summary>
        /// <returns>The error code.</returns>
        public static short SetCOMDelimiter(CIO io, ref CmdDebug p, int port, string head)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            string cmdstr = string.Empty;
            string rec = string.Empty;

            p.cmdType = 11;
            // Shares the "_DELIMITER" key with GetCOMDelimiter.
            p.cmdName = "COM" + port.ToString() + "_DELIMITER";

            if (port == 1)
            {
                address = io.netAddress;
            }
            else
            {
                address = port - 2 + io.netAddress;
            }
            // The head text is appended after "C" as given, so "#" at address 0x10 gives "$10C#".
            cmdstr = string.Format("${0:X2}C{1}", address, head);
            p.cmd = cmdstr;

            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int cmd = -1;
                //it is in cache list, so update cache list and descinfo
                string tmp = cmdstr.Substring(3);
                string sCmd = "COM" + port.ToString() + "_DELIMITER";
                // The cached tail is "C" plus the head, everything after the address.
                io.SetCmd(ref cmd, string.Format("{0:X2}", Convert.ToByte(cmdstr[0])), sCmd, tmp, ref rec);
                if (cmd < 0)
                {
                    errorCode = 15;
                }
                else
                {
                    errorCode = 0;
                }
            }

            if (!io.isOffline)
            {
                errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref rec, ref returnLength);
            }

            if (errorCode == 0)
            {
                p.responseTime = returnLength;
                p.rec = rec;
                if (rec.Substring(0, 1) != "!")
                {
                    errorCode = 12;
                }
            }

            return errorCode;
        }
        #endregion COM delimiter (head)

        #region bypass command

        /// <summary>
        /// Sends a bypass command.
        /// </summary>
        public static short SendByPass(CIO io, ref CmdDebug p, int port, short transmitMode, string data, ref String recvData)
        {
            short status = 0;
            short returnLength = 0;
            short errorCode = 0;
            int address;
            string cmdstr = string.Empty;

            // cmdType 20 marks a pass-through. This method never touches the command cache.
            p.cmdType = 20;
            p.cmdName = "COM" + port.ToString() + "_BYPASS";

            if (port == 1)
            {
                address = io.netAddress;
            }
            else
            {
                address = port - 2 + io.netAddress;
            }
            // The caller's text is the whole command, so it must already carry any prefix and
            // address it needs.
            cmdstr = data;

            // This starts as 128 zero bytes; a frame text that fails to parse below sends
            // nothing and returns 2.
            byte[] modbusAddr = new byte[128];
            byte[] tmpRecv = new byte[1024];

            // When offline, nothing is sent and 0 is returned. transmitMode values outside 0 to 6
            // also fall through the switch and return 0 without sending.
            if (!io.isOffline)
            {
                switch (transmitMode)
                {
                    // Modes 0 to 4 send the text unchanged through the text pipeline, and the
                    // reply is written straight into recvData through ref.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        p.cmd = cmdstr;
                        errorCode = IOAPI.doDCONCmd(io, p, ref status, p.cmd, ref recvData, ref returnLength);
                        break;
                    case 5:
                        try
                        {
                            string sCmdN = string.Empty;
                            // useProtocol is set to 3 for this send and reset to 0 after the send
                            // and on the parse-failure return.
                            io.useProtocol = 3;
                            //convert to byte Str
                            sCmdN = string.Empty;
                            // The first character is dropped and the rest is split into
                            // two-character groups, each followed by a space. "X010300000001"
                            // becomes "01 03 00 00 00 01 ", and with an odd count the last
                            // character is left out.
                            string message = cmdstr.Substring(1);
                            for (int i = 0; i < message.Length / 2; i++)
                            {
                                sCmdN = sCmdN + message.Substring(i * 2, 2) + " ";
                            }
                            // ModbusStrToByte turns the spaced text into the byte frame. If it
                            // throws, the catch below raises an event and returns 2 without
                            // sending.
                            modbusAddr = Protocol.ModbusStrToByte(sCmdN);
                            p.cmd = cmdstr;
                        }
                        catch (Exception ex)
                        {
                            EventCenter.Raise("Command String Format Error", ex.Message);
                            io.useProtocol = 0;
                            return 2;
                        }

                        // The first parsed byte replaces io.netAddress and is not restored
                        // afterwards, so later address-based commands on this io use that value.
                        io.netAddress = modbusAddr[0];
                        // Passes the parsed frame with its length as a short and tmpRecv as the
                        // receive buffer. recvData is then taken from p.rec, not from tmpRecv.
                        errorCode = IOAPI.doModbusCmd(io, p, (short)modbusAddr.Length, modbusAddr, ref status, tmpRecv, ref returnLength);
                        recvData = p.rec;
                        io.useProtocol = 0;
                        break;
                    case 6:
                        try
                        {
                            string sCmdN = string.Empty;
                            // Mode 6 sets useProtocol to 1 and passes the whole text unchanged,
                            // without dropping a first character or inserting spaces, so the
                            // caller must supply it in the form ModbusStrToByte accepts.
                            io.useProtocol = 1;
                            sCmdN = cmdstr;
                            modbusAddr = Protocol.ModbusStrToByte(sCmdN);
                            p.cmd = cmdstr;
                        }
                        catch (Exception ex)
                        {
                            EventCenter.Raise("Command String Format Error", ex.Message);
                            io.useProtocol = 0;
                            return 2;
                        }
                        // As in mode 5, the first frame byte becomes the io's address before the
                        // send and stays there afterwards.
                        io.netAddress = modbusAddr[0];
                        errorCode = IOAPI.doModbusCmd(io, p, (short)modbusAddr.Length, modbusAddr, ref status, tmpRecv, ref returnLength);
                        // The reply text again comes from p.rec, and useProtocol returns to 0 once
                        // the send has returned.
                        recvData = p.rec;
                        io.useProtocol = 0;
                        break;
                }
            }

            return errorCode;
        }

        #endregion bypass command

    }
}
