/*
 * Reads PWM output and DI input states, reads and writes a module's PWM power-on and safe patterns
 * and PWM inversion flags, and handles the DI channel enable mask, the DI connection flag and the
 * power-on delay, over DCON text commands or Modbus. Each method fills the caller's CmdDebug,
 * branches on io.useProtocol, and for DCON formats a command from io.netAddress, runs it through
 * IOAPI.doDCONCmd and accepts a reply only when it begins with '!', reading data from offset 3
 * after the two-digit address. When the module keeps an offline command list and is not remote8K,
 * setters record their command with io.SetCmd; getters first build a reply from the stored entry
 * via io.GetCmd, and after a good reply rewrite that entry with io.UpdateCmd and a readable
 * description with io.UpdateDescr. Modbus branches take addresses from ModbusTool.GetModbusCmd and
 * go through ModFun coil or register calls, packing multi-byte values least significant byte
 * first. Results are short codes with 0 for success.
 */
using System;


namespace LANNOTRA
{
    public static partial class DIOProtocol
    {
		/// <summary>
		/// Fills pwmBitArr with PWM output states and, for the 7088 family, diBitArr with DI
		/// states. It returns 0 on success, 12 for a DCON reply not starting with '!', or the
		/// transport's code. On the Modbus path the ref CmdDebug is replaced, so after return p
		/// describes the last request sent, not the first.
		/// </summary>
		public static short GetPWMDIOStatus(CIO io, ref CmdDebug p, byte[] pwmBitArr, byte[] diBitArr)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;

			p.cmdType = (int)Var.dType.digital_read;                                       // 讀：[10]，寫：[11]
            p.cmdName = "PWM_DIO_STATUS";

            switch (io.useProtocol)
            {
                case -1:                                                                     // INIT
                case 0:	                                                                     // DCON
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    // moduleType -1 addresses the module directly; any other type adds the slot,
                    // e.g. address 0x01 in slot 3 gives '@01S3DI'.
                    if (io.module.moduleType == -1) {
                        cmdStr = string.Format("@{0:X2}DI", io.netAddress);
                    } else {
                        cmdStr = string.Format("@{0:X2}S{1}DI", io.netAddress, io.slotLocate);
                    }
                    p.cmd = cmdStr;

                    // Offline, no device is asked; an all-zero reply is made whose data width
                    // matches the parse below: 8 hex digits above 16 PWM channels, otherwise 4.
                    if (io.isOffline) {
                        if (io.module.pwmCh > 16)
                            recStr = "!0100000000";
                        else
                            recStr = "!010000";
                        res = 0;
                    } else {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, cmdStr, ref recStr, ref responseTime);
                    }

                    if (res == 0) {
                        p.responseTime = responseTime;
						p.rec = recStr;
						
						uint byteValue = 0;
                        // DCON replies carry '!' and the two-digit address first, so data begins
                        // at offset 3.
                        if (recStr[0] == '!') {
							// The 7088 family reports two hex digits for PWM at offset 3 and two
							// for DI at offset 5; e.g. '!01A503' gives PWM 0xA5 and DI 0x03.
							if (io.module.ID == "7088" || io.module.ID == "7088D" || io.module.ID == "7088B" || io.module.ID == "7088BD") {
								byteValue = Convert.ToUInt16(recStr.Substring(3, 2), 16);
                                Protocol.toBinary(byteValue, io.module.pwmCh, pwmBitArr);	// PWM
	
								byteValue = Convert.ToUInt16(recStr.Substring(5, 2), 16);
                                Protocol.toBinary(byteValue, io.module.diCh, diBitArr);		// DI Only for 7088/7088D/7088B/7088BD
							}
							else {
								// Other modules return one value covering all PWM channels: 8 hex
								// digits (32 bits) above 16 channels, otherwise 4 hex digits (16
								// bits).
								if (io.module.pwmCh > 16)
 									byteValue = Convert.ToUInt32(recStr.Substring(3, 8), 16);
                                else
									byteValue = Convert.ToUInt16(recStr.Substring(3, 4), 16);
                                Protocol.toBinary(byteValue, io.module.pwmCh, pwmBitArr);	// PWM
							}
 							res = 0;
						}
                        else {
  							// A reply without '!' leaves both bit arrays untouched.
  							res = 12;
						}
					}
                    break;
                default:
					// For Wp Internal Modbus device PWM/DO
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.digital_read;
                    p.cmdName = "PWM_ON_STATUS";

                    ushort addr = 0;
                    ushort data = 0;
                    string strCmd = string.Empty;
                  
                    // Without a GetModbusCmd entry a request is built by hand as hex text: unit
                    // address, function 01, start 0x0000 and pwmCh as the coil count.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref addr, ref data)) {   // Address for 8x88
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						addr = 0x0001;		// pwm protocol for P16PWM08
						p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2}", io.netAddress, addr, io.module.pwmCh);
						byte[] cmdByteArr = Protocol.ModbusStrToByte(p.cmd);
						byte[] receiveBytes = new byte[1024];
						// doModbusCmd sets cmdMode, which is then used to render the raw reply
						// bytes as text for the debug record.
						res = IOAPI.doModbusCmd(io, p, (short)cmdByteArr.Length, cmdByteArr, ref cmdMode, receiveBytes, ref responseTime);
                        if (res == 0) {
                            // Only receiveBytes[3] is expanded, so this path yields at most eight
                            // channel bits.
                            Protocol.toBinary(receiveBytes[3], io.module.pwmCh, pwmBitArr);
                            p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(receiveBytes, cmdMode);
						}
                        else {
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(receiveBytes, cmdMode);
						}
					}
					else {
                        byte modeParameterLen = 0;
						modeParameterLen = (byte)toByte(io.module.pwmCh);
						byte[] readBytes = new byte[modeParameterLen];
						short retAddr = io.module.pwmCh;
						res = ModFun.modReadCoils(io, ref p, addr, data, retAddr, modeParameterLen, readBytes);
                        // Coil bytes are joined least significant byte first: bytes {0x0F, 0x01}
                        // give 0x010F.
                        uint values = 0;
						for (int i =0; i<modeParameterLen; i++)
							 values += ((uint)readBytes[i]) << (i * 8);
						if (res == 0) Protocol.toBinary(values, io.module.pwmCh, pwmBitArr);    // PWM
					}

					// The 7088 family also has DI inputs, read in a second request that again
					// replaces p and overwrites res, so the return value reflects the DI read.
					if (io.module.ID == "7088" || io.module.ID == "7088D" || io.module.ID == "7088B" || io.module.ID == "7088BD") {
                        p = new CmdDebug("");
                        p.cmdType = (int)Var.dType.digital_read;
                        p.cmdName = "PWM_DI_STATUS";
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref addr, ref data)) {   // Address for 8x88
							Document.TLog(io.module.ID, p.cmdName + " not supported");
							addr = 0x0001;		// di protocol for 7088
							// Hand-built DI request: function 01 starting at coil 0x0020, with
							// diCh as the count.
							p.cmd = string.Format("{0:X2} {1:X2} 00 20 00 {2:X2}", io.netAddress, addr, io.module.diCh);
							byte[] cmdByteArr = Protocol.ModbusStrToByte(p.cmd);
							byte[] receiveBytes = new byte[1024];
							res = IOAPI.doModbusCmd(io, p, (short)cmdByteArr.Length, cmdByteArr, ref cmdMode, receiveBytes, ref responseTime);
							if (res == 0) {
								Protocol.toBinary(receiveBytes[3], io.module.diCh, diBitArr);
								p.responseTime = responseTime;
								p.rec = Protocol.ModbusByteToStr(receiveBytes, cmdMode);
							}
							else {
								p.responseTime = responseTime;
								p.rec = Protocol.ModbusByteToStr(receiveBytes, cmdMode);
							}
						}
						else {
						 	// Only one byte is read, so diBitArr gets at most eight DI bits here.
						 	byte[] readBytes = new byte[1];
							short retAddr = io.module.diCh;
							res = ModFun.modReadCoils(io, ref p, addr, data, retAddr, 1, readBytes);
							if (res == 0) Protocol.toBinary(readBytes[0], io.module.diCh, diBitArr);    // DI
						}
 					}
					break;
            }
            return res;
        }

        /// <summary>
        /// Writes the PWM power-on pattern from poweron. DCON sends it as eight hex digits, e.g.
        /// 0x0105 at address 0x01 gives '~016P00000105'; Modbus writes the pattern as coils.
        /// Returns 0, 12 for a reply without '!', 15 when offline and io.SetCmd yields no index, or
        /// the transport's code.
        /// </summary>
        public static short SetPWMPowerOnValue(CIO io, ref CmdDebug p, uint poweron)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            short paramLen = 0;

            paramLen = toByte(io.module.pwmCh);
			p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
            p.cmdName = "PWM_POWERON_STATUS";

            switch (io.useProtocol)
            {
                case -1:                                                        // INIT
                case 0:                                                         // DCON
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    if (io.module.moduleType == -1) {
                        cmdStr = string.Format("~{0:X2}6P{1:X8}", (object)io.netAddress, poweron);
                    }
					p.cmd = cmdStr;

                    // With an offline command list the command is recorded under its function name
                    // as the first character's hex code ('7E' for '~') plus the text after '~AA',
                    // e.g. '6P00000105'; GetPWMPowerOnValue reads the entry under the same name.
                    if (io.hasOfflineCmdList && !io.module.remote8K) {
						int cmdIndex = -1;
                        string sCmd = cmdStr.Substring(3);
                        string funName = "PWM_POWERON_STATUS";
                        io.SetCmd(ref cmdIndex, string.Format("{0:X2}", (byte)cmdStr[0]), funName, sCmd, ref recStr);
                        if (cmdIndex < 0) res = 15; else res = 0;
					}

                    // Online, the device's result replaces any result from the list step.
                    if (!io.isOffline) {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref recStr, ref responseTime);
                    }

                    // A zero code only means the exchange ran; the reply must also start with '!'
                    // or 12 is returned.
                    if (res == 0) {
						p.responseTime = responseTime;
						p.rec = recStr;
						if (recStr.StartsWith("!", StringComparison.Ordinal)) {
							return 0;
						} else {
							return 12;
						}
					}
                    else
						return res;
				default:
					ushort addr = 0;
					ushort data = 0;
					string strCmd = string.Empty;

					// The second output of GetModbusCmd, data, is what modWriteCoils receives as
					// its address, together with pwmCh and the byte count.
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref addr, ref data);
					byte[] sendData = new byte[paramLen];
					// Split least significant byte first: 0x0105 with two bytes gives {0x05,
					// 0x01}.
					for (int i = 0; i < paramLen; i++) {
						sendData[i] = (byte)((poweron >> (8 * i)) & 0xff);
					}

					res = ModFun.modWriteCoils(io, ref p, data, io.module.pwmCh, paramLen, sendData);
					return res;
            }
        }

        /// <summary>
        /// Reads the power-on pattern into poweron, which is reset to 0 first, and its bits into
        /// bitArr, then refreshes the module's stored command and description. Return codes follow
        /// SetPWMPowerOnValue.
        /// </summary>
        public static short GetPWMPowerOnValue(CIO io, ref CmdDebug p, ref uint poweron, byte[] bitArr)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;

            int cmdIndex = -1;
            string recStr = string.Empty;
            string cmdName = string.Empty;
            string moduleCmd = string.Empty;
            string cmd = string.Empty;
            short paramLen = 0;

            // paramLen, from toByte(pwmCh), sets how many bytes make up the value: two hex digits
            // each on DCON, one byte each on Modbus.
            paramLen = toByte(io.module.pwmCh);
			poweron = 0;
			p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "PWM_POWERON_STATUS";

            switch (io.useProtocol)
            {
                case -1:                                                        // INIT
                case 0:                                                         // DCON
					string cmdStr = string.Empty;
					string tmpRecStr = string.Empty;

					if (io.module.moduleType == -1) {
						cmdStr = string.Format("~{0:X2}4P", (object)io.netAddress);
					}

					p.cmd = cmdStr;

					cmdIndex = -1;
					// Stored entries have the form '7E6P' + 8 hex digits + '21F'. The two hex
					// digits before the last character become the reply's first character ('21'
					// gives '!'), and the 8 digits at offset 4 the value, so '7E6P0000010521F' at
					// address 0x01 yields the reply '!0100000105'.
					if (io.hasOfflineCmdList && !io.module.remote8K) {
						cmdName = "PWM_POWERON_STATUS";
						moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
						if (moduleCmd == string.Empty || cmdIndex < 0) res = 15;
						else {
							string resChar = Convert.ToChar(Convert.ToByte(moduleCmd.Substring(moduleCmd.Length - 3, 2), 16)).ToString();
							string valueStr = moduleCmd.Substring(4, 8);

							tmpRecStr = string.Format("{0}{1:X2}{2}", resChar, io.netAddress, valueStr);
							res = 0;
						}
					}

					// Online, the device's reply replaces the one built from the list.
					if (!io.isOffline) {
						res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref tmpRecStr, ref responseTime);
					}

					if (res == 0) {
						p.responseTime = responseTime;
						p.rec = tmpRecStr;
						if (tmpRecStr.StartsWith("!", StringComparison.Ordinal)) {
							// After a good reply the stored entry is rewritten as '7E6P' + the
							// reply's data + '21F', keeping the list in step with the device.
							if (io.hasOfflineCmdList && !io.module.remote8K) {
								cmdIndex = -1;
								cmdName = "PWM_POWERON_STATUS";
								moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
								string valueStr = tmpRecStr.Substring(3);
								moduleCmd = string.Format("7E6P{0}21F", valueStr);
								string result = io.UpdateCmd(ref cmdIndex, cmdName, moduleCmd);
							}
							// paramLen * 2 hex digits after the '!AA' prefix form the value; the
							// description gets eight hex digits plus 'h', e.g. 0x105 gives
							// '00000105h'.
							poweron = Convert.ToUInt32(tmpRecStr.Substring(3, paramLen * 2), 16);
							string value = poweron.ToString("X8") + "h";
							io.UpdateDescr(ref io, "PWM_POWERON_STATUS", value);
							Protocol.toBinary(poweron, io.module.pwmCh, bitArr);
							return 0;
						}
						else {
							return 12;
						}
					}
					else {
						return res;
					}
				default:
					ushort beginAddr = 0;
					ushort cnt = 0;
					string strCmd = string.Empty;
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref beginAddr, ref cnt);
					// The four-byte buffer bounds paramLen at 4, so the joined value always fits a
					// uint.
					byte[] readBytes = new byte[4]; // read 1 to 32 bytes.
					res = ModFun.modReadCoils(io, ref p, beginAddr, cnt, io.module.pwmCh, paramLen, readBytes);
					if (res == 0) {
						for (int i = 0; i < paramLen; i++) {
							poweron += ((uint)readBytes[i]) << (i * 8);
						}
						Protocol.toBinary(poweron, io.module.pwmCh, bitArr);
						res = 0;
					}

					// The description is written even when the read fails, then showing
					// '00000000h' because poweron was reset at entry.
					string strvalue = poweron.ToString("X8") + "h";
					io.UpdateDescr(ref io, p.cmdName, strvalue);
					return res;
            }
        }

        /// <summary>
        /// Same flow as SetPWMPowerOnValue for the safe-value pattern, with 'S' in place of 'P'
        /// (e.g. '~016S00000105') and the list name 'PWM_SAFE_STATUS'.
        /// </summary>
        public static short SetPWMSafeValue(CIO io, ref CmdDebug p, uint safe)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            short paramLen = 0;

            paramLen = toByte(io.module.pwmCh);
			p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
            p.cmdName = "PWM_SAFE_STATUS";

            switch (io.useProtocol)
            {
                case -1:                                                        // INIT
                case 0:                                                         // DCON
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    if (io.module.moduleType == -1) {
                        cmdStr = string.Format("~{0:X2}6S{1:X8}", (object)io.netAddress, safe);
                    }
                    p.cmd =cmdStr;

                    // Recorded so GetPWMSafeValue can rebuild a reply from it while offline.
                    if (io.hasOfflineCmdList && !io.module.remote8K) {
                        int cmdIndex = -1;
                        string sCmd = cmdStr.Substring(3);
                        string funName = "PWM_SAFE_STATUS";
                        io.SetCmd(ref cmdIndex, string.Format("{0:X2}", (byte)cmdStr[0]), funName, sCmd, ref recStr);
                        if (cmdIndex < 0) res = 15; else res = 0;
					}

                    if (!io.isOffline) {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref recStr, ref responseTime);
                    }

                    if (res == 0) {
						p.responseTime = responseTime;
						p.rec = recStr;
						if (recStr.StartsWith("!", StringComparison.Ordinal)) {
							return 0;
						} else {
							return 12;
						}
					}
                    else
						return res;
				default:
					ushort addr = 0;
					ushort data = 0;
					string strCmd = string.Empty;
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref addr, ref data);
					byte[] sendData = new byte[paramLen];
					for (int i = 0; i < paramLen; i++) {
						sendData[i] = (byte)((safe >> (8 * i)) & 0xff);
					}

					res = ModFun.modWriteCoils(io, ref p, data, io.module.pwmCh, paramLen, sendData);
					return res;
			}
        }

        /// <summary>
        /// Counterpart of GetPWMPowerOnValue for the safe value: it sends '~AA4S', rebuilds offline
        /// replies from entries of the form '7E6S' + 8 hex digits + '21F', and after a good reply
        /// rewrites that entry and the description.
        /// </summary>
        public static short GetPWMSafeValue(CIO io, ref CmdDebug p, ref uint safeValue, byte[] bitArr)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;

            int cmdIndex = -1;
            string recStr = string.Empty;
            string cmdName = string.Empty;
            string moduleCmd = string.Empty;
            string cmd = string.Empty;
            short paramLen = 0;

            paramLen = toByte(io.module.pwmCh);
			safeValue = 0;
			p.cmdType = (int)Var.dType.analog_get;                                       // 讀：[10]，寫：[11]
            p.cmdName = "PWM_SAFE_STATUS";

            switch (io.useProtocol)
            {
                case -1:                                                        // INIT
                case 0:                                                         // DCON
					string cmdStr = string.Empty;
					string tmpRecStr = string.Empty;

					if (io.module.moduleType == -1) {
						cmdStr = string.Format("~{0:X2}4S", (object)io.netAddress);
					}

					p.cmd = cmdStr;

					cmdIndex = -1;
		 			if (io.hasOfflineCmdList && !io.module.remote8K) {
						cmdName = "PWM_SAFE_STATUS";
						moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
						if (moduleCmd == string.Empty || cmdIndex < 0) res = 15;
						else {
							string resChar = Convert.ToChar(Convert.ToByte(moduleCmd.Substring(moduleCmd.Length - 3, 2), 16)).ToString();
							string valueStr = moduleCmd.Substring(4, 8);

							tmpRecStr = string.Format("{0}{1:X2}{2}", resChar, io.netAddress, valueStr);
							res = 0;
						}
					}

					if (!io.isOffline) {
						res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref tmpRecStr, ref responseTime);
					}

					if (res == 0) {
						p.responseTime = responseTime;
						p.rec = tmpRecStr;
						if (tmpRecStr.StartsWith("!", StringComparison.Ordinal)) {
							if (io.hasOfflineCmdList && !io.module.remote8K) {
								cmdIndex = -1;
								cmdName = "PWM_SAFE_STATUS";
								moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
								string valueStr = tmpRecStr.Substring(3);
								moduleCmd = string.Format("7E6S{0}21F", valueStr);
								string result = io.UpdateCmd(ref cmdIndex, cmdName, moduleCmd);
							}
							// Parsing, description format and bit expansion match
							// GetPWMPowerOnValue.
							safeValue = Convert.ToUInt32(tmpRecStr.Substring(3, paramLen * 2), 16);
							string value = safeValue.ToString("X8") + "h";
							io.UpdateDescr(ref io, "PWM_SAFE_STATUS", value);
							Protocol.toBinary(safeValue, io.module.pwmCh, bitArr);
							return 0;
						}
						else {
							return 12;
						}
					}
					else {
						return res;
					}
				default:
					ushort beginAddr = 0;
					ushort cnt = 0;
					string strCmd = string.Empty;
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref beginAddr, ref cnt);
					byte[] readBytes = new byte[4]; // read 1 to 32 bytes.
					res = ModFun.modReadCoils(io, ref p, beginAddr, cnt, io.module.pwmCh, paramLen, readBytes);
					if (res == 0) {
						for (int i = 0; i < paramLen; i++) {
							safeValue += ((uint)readBytes[i]) << (i * 8);
						}
						Protocol.toBinary(safeValue, io.module.pwmCh, bitArr);
						res = 0;
					}

					// As in the power-on read, the description is written even after a failed
					// read, then showing '00000000h'.
					string strvalue = safeValue.ToString("X8") + "h";
					io.UpdateDescr(ref io, p.cmdName, strvalue);
					return res;
            }
        }

        /// <summary>
        /// Writes the hilo_level and hilo_squence flags. Both are stored in io.module.dioConfig
        /// first, which GetPWMReverseOption also fills, so the shared array changes even if the
        /// write later fails.
        /// </summary>
        public static short SetPWMReverseOption(CIO io, ref CmdDebug p, byte hilo_level, byte hilo_squence)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            short option = 0;

            p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
			p.cmdName = "PWM_INVERSE_OPTION";	
			
            string cmdStr = string.Empty;
            string recStr = string.Empty;

			io.module.dioConfig[1] = hilo_level;
			io.module.dioConfig[2] = hilo_squence;
            // dioConfig[0..7] are packed one bit per entry, entry i into bit i, so each entry must
            // be 0 or 1; entries 1 and 2 set and the rest 0 give option 6, sent at address 0x01 as
            // '~01D06'.
            for (int i = 0; i < 8; i++)
                option += (short)(io.module.dioConfig[i] << i);

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    if (io.module.moduleType == -1) {
						cmdStr = string.Format("~{0:X2}D{1:X2}", (object)io.netAddress, option);
                    }
					p.cmd = cmdStr;
					if (io.hasOfflineCmdList && !io.module.remote8K) {
						int cmdIndex = -1;
						string sCmd = cmdStr.Substring(3);
                        io.SetCmd(ref cmdIndex, string.Format("{0:X2}", (byte)cmdStr[0]), "PWM_INVERSE_OPTION", sCmd, ref recStr);
						if (cmdIndex < 0) res = 15; else res = 0;
					}

					if (!io.isOffline) {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref recStr, ref responseTime);
                    }

					if (res == 0) {
						p.responseTime = responseTime;
						p.rec = recStr;
						if (recStr.Length == 0 || recStr[0] != '!') {
							res = 12;
						}
					}
					break;
				default:										  // MODBUS MASTER
					// Modbus replaces p and packs the two flags directly, hilo_level in bit 0 and
					// hilo_squence in bit 1 (both set gives 3), writing one byte with a coil count
					// of 2.
					p = new CmdDebug("");
					p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
					p.cmdName = "PWM_INVERSE_OPTION";	
					ushort addr = 0;
					ushort data = 0;
					string strCmd = string.Empty;
                    byte[] DIOinverse = new byte[1]; 					
					DIOinverse[0] = (byte)(hilo_squence * 2 + hilo_level);
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref addr, ref data);
					res = ModFun.modWriteCoils(io, ref p, data, 2, 1, DIOinverse);
					break;
			}
            return res;
        }

        /// <summary>
        /// Reads both flags back. Over DCON the two hex digits of the reply are expanded into all
        /// eight dioConfig entries, and hilo_level and hilo_squence are taken from entries 1 and 2,
        /// the same positions SetPWMReverseOption packs them from.
        /// </summary>
        public static short GetPWMReverseOption(CIO io, ref CmdDebug p, ref byte hilo_level, ref byte hilo_squence)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            int cmdIndex = -1;
            string recStr = string.Empty;
            // options is indexed by the flags, so they must be 0 or 1 whenever a description is
            // built.
            string[] options = new string[2] { "No Inversesd", "Inversesd"};
            string cmdName = string.Empty;
            string moduleCmd = string.Empty;
            string cmd = string.Empty;
            string dealList = string.Empty;

			p.cmdType = (int)Var.dType.analog_get;
			p.cmdName = "PWM_INVERSE_OPTION";	

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    string cmdStr = string.Empty;
                    string tmpRecStr = string.Empty;

                    if (io.module.moduleType == -1) {
                        cmdStr = string.Format("~{0:X2}D", (object)io.netAddress);
                    }

                    p.cmd = cmdStr;

                    // Stored entries look like '7ED' + two hex digits + '21F', so the value sits
                    // at offset 3.
                    if (io.hasOfflineCmdList && !io.module.remote8K) {
						cmdIndex = -1;
						moduleCmd = io.GetCmd("PWM_INVERSE_OPTION", ref cmdIndex);
						if (moduleCmd == string.Empty || cmdIndex < 0) 
                            res = 15;
						else {
							string resChar = Convert.ToChar(Convert.ToByte(moduleCmd.Substring(moduleCmd.Length - 3, 2), 16)).ToString();
							string valueStr = moduleCmd.Substring(3, 2);

							tmpRecStr = string.Format("{0}{1:X2}{2}", resChar, io.netAddress, valueStr);
							res = 0;
						}
					}
                  
					if (!io.isOffline) {
						res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref tmpRecStr, ref responseTime);
					}

					if (res == 0) {
						p.responseTime = responseTime;
						p.rec = tmpRecStr;
						if (tmpRecStr.Length > 0 && tmpRecStr[0] == '!') {
							ushort byteValue = Convert.ToUInt16(tmpRecStr.Substring(3, 2), 16);
                            Protocol.toBinary(byteValue, 8, io.module.dioConfig);
                            hilo_level = io.module.dioConfig[1];
                            hilo_squence = io.module.dioConfig[2];
							// On DCON the description, e.g. 'Level Inversesd Sequence No
							// Inversesd', is only written when an offline command list exists.
							if (io.hasOfflineCmdList && !io.module.remote8K) {
                                cmdIndex = -1;
                                moduleCmd = io.GetCmd("PWM_INVERSE_OPTION", ref cmdIndex);
								string valueStr = tmpRecStr.Substring(3);
								moduleCmd = string.Format("7ED{0}21F", valueStr);
								string result = io.UpdateCmd( ref cmdIndex, "PWM_INVERSE_OPTION", moduleCmd);
								dealList = "Level " + options[hilo_level] + " Sequence " + options[hilo_squence];
								io.UpdateDescr(ref io, "PWM_INVERSE_OPTION", dealList);
							}
							res = 0;
						}
                        else
  							res = 12;
					}
					break;
				default:	// MODBUS MASTER
					ushort beginAddr = 0;
					ushort cnt = 0;
					string strCmd = string.Empty;
					ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref beginAddr, ref cnt);
					byte[] OpData = new byte[1]; // read 1 to 32 bytes.
					// One byte is read for two coils and unpacked as bit 0 for hilo_level and bit
					// 1 for hilo_squence.
					res = ModFun.modReadCoils(io, ref p, beginAddr, cnt, 2, 1, OpData);
					if (res == 0) {
						hilo_level = (byte)(OpData[0] & 0x01);
						hilo_squence = (byte)((OpData[0] >> 1) & 0x01);
						res = 0;
					}
                    // Written even when the read fails, then using the flag values the caller
                    // passed in.
                    dealList = "Level " + options[hilo_level] + " Sequence " + options[hilo_squence];
					io.UpdateDescr(ref io, p.cmdName, dealList);
					break;
            }
            return res;
       }

		/// <summary>
		/// Sends the DI channel enable mask ChStatus as '$AAD' plus at least two hex digits, e.g.
		/// 0x05 at address 0x01 gives '$01D05'. Only DCON with moduleType -1 sends anything; other
		/// module types return 0 without a request, and Modbus and all other protocols return 13. A
		/// reply without '!' gives 12.
		/// </summary>
		public static short EnableDICh(CIO io, ref CmdDebug p, uint ChStatus)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            //~DIOCommand
            switch (io.useProtocol) {
                case (int)ProtocolType.CP_INIT:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == -1) {
                        string cmdStr = string.Empty;
                        string recStr = string.Empty;

                        if (io.module.moduleType == -1) {
                            cmdStr = string.Format("${0:X2}D{1:X2}",(object)io.netAddress, ChStatus);
                        }

                        p.cmd = cmdStr;

                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, cmdStr, ref recStr, ref responseTime);

                        if (res == 0) {
                            p.responseTime = responseTime;
                            p.rec = recStr;
                            if (recStr[0] != '!') {
                                res = 12;
                            }
                        }
                        return res;
                    }
					break;
				case (int)ProtocolID.Modbus_RTU: 
				case (int)ProtocolID.Modbus_TCP:	// 讀：[03]，寫：[16]
				case (int)ProtocolID.Modbus_ASCII:		// 讀：[03]，寫：[16]
					res = 13;
					break;
				default:
					res = 13;
					break;
			}
            return res;
        }

        /// <summary>
        /// Requests the DI channel enable mask over DCON. Modbus returns 13, as in EnableDICh.
        /// </summary>
        public static short GetEnableDICh(CIO io, ref CmdDebug p, ref uint ChStatus, byte[] ChBitArr)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            //~DIOCommand
            p.cmdType = (int)Var.dType.analog_get;                                       // 讀：[10]，寫：[11]

            switch (io.useProtocol) {
                case (int)ProtocolType.CP_INIT:
                case (int)ProtocolID.DCON:
					string cmdStr = string.Empty;
					string strRecv = string.Empty;

					if (io.module.moduleType == -1) {
						// Example: the reply '!0105' yields a mask of 0x05, which is then expanded
						// into diCh entries of ChBitArr.
						cmdStr = string.Format("${0:X2}D", (object)io.netAddress);
					}

					p.cmd = cmdStr;

					res = IOAPI.doDCONCmd(io, p, ref cmdMode, cmdStr, ref strRecv, ref responseTime);

					if (res == 0) {
						p.responseTime = responseTime;
						p.rec = strRecv;
						if (strRecv[0] == '!') {
							// The two hex digits after the address, as EnableDICh sends them.
							ChStatus = Convert.ToUInt32( strRecv.Substring(3, 2), 16);
							Protocol.toBinary(ChStatus, io.module.diCh,  ChBitArr);
							res = 0;
						}
                        else
							res = 12;
					}
					break;
				case (int)ProtocolID.Modbus_RTU: 
				case (int)ProtocolID.Modbus_TCP:	// 讀：[03]，寫：[16]
				case (int)ProtocolID.Modbus_ASCII:		// 讀：[03]，寫：[16]
					res = 13;
					break;
				default:
					res = 13;
					break;
			}
            return res;
        }

        /// <summary>
        /// Writes the DI connection enableFlag: DCON sends '$AALC0' plus the flag in hex (1 at
        /// address 0x01 gives '$01LC01'); Modbus writes a register for LC104, SC4104 and SC6104 and
        /// one coil byte otherwise. The offline entry goes under 'ENABLE_DI_CONNECTION', not the
        /// cmdName 'DI_CONNECTION', and GetDIConnection reads that same name.
        /// </summary>
        public static short SetDIConnection(CIO io, ref CmdDebug p, short enableFlag){
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
            p.cmdName = "DI_CONNECTION";

            switch (io.useProtocol) {
                case (int)ProtocolType.CP_INIT:
                case (int)ProtocolID.DCON: // ~**LC0<OP Option>
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    if ( io.module.moduleType == -1 ) {
                        cmdStr = string.Format("${0:X2}LC0{1:X1}",(object)io.netAddress, enableFlag);
                    }
                    p.cmd = cmdStr;

                    // The entry becomes '24' (the hex code of '$') with the 'LC0' text and the
                    // flag, the form GetDIConnection parses back.
                    if (io.hasOfflineCmdList && !io.module.remote8K) {
						int cmdIndex = -1;
						string sCmd = cmdStr.Substring(3);
                        string resChar = string.Format("{0:X2}", (byte)cmdStr[0]);
                        string funName = "ENABLE_DI_CONNECTION";
                        io.SetCmd(ref cmdIndex, resChar, funName, sCmd, ref recStr);
                        if (cmdIndex < 0) res = 15; else res = 0;
					}

                    if (!io.isOffline) {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, cmdStr, ref recStr, ref responseTime);
                    }

                    if (res == 0) {
                        p.responseTime = responseTime;
                        p.rec = recStr;
                        if (recStr.Length == 0 || recStr[0] != '!') {
                            res = 12;
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
				case (int)ProtocolID.Modbus_TCP:	// 讀：[03]，寫：[16]
				case (int)ProtocolID.Modbus_ASCII:	    // 讀：[03]，寫：[16]
                    ushort addr = 0x0111;
                    ushort[] data = new ushort[14];
					ushort datacnt = 0;
					byte[] commonByte = new byte[1];
					string strCmd = string.Empty;
					// Outputs are taken in the order (datacnt, addr), so addr receives
					// GetModbusCmd's second output; without an entry it stays 0x0111.
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref datacnt, ref addr)) {	  // Address for 8x88
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						addr = 0x0111;
					}
					// LC104, SC4104 and SC6104 take the flag through modWriteInt at addr; the rest
					// write a one-byte coil buffer at addr, passing diCh where the PWM writes pass
					// pwmCh.
					if (io.module.ID == "LC104" || io.module.ID == "SC4104" || io.module.ID == "SC6104")
						res = ModFun.modWriteInt(io, ref p, addr, enableFlag);
					else {
						commonByte[0] = (byte)enableFlag;
						res = ModFun.modWriteCoils(io, ref p, addr, io.module.diCh, 1, commonByte);
					}
					break;
				default:
					res = 13;
					break;
            }
            return res;
        }

        /// <summary>
        /// Reads the DI connection flag into enableFlag. DCON sends '$AALC1' and parses every
        /// character after the '!AA' prefix as hex, e.g. '!011' gives 1; on success with an offline
        /// list the entry is rewritten as '24LC0' + value + '21F' and the description set, e.g. to
        /// '1h'.
        /// </summary>
        public static short GetDIConnection(CIO io, ref CmdDebug p, ref short enableFlag)
        {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;

            int cmdIndex = -1;
            string recStr = string.Empty;
            string cmdName = string.Empty;
            string moduleCmd = string.Empty;
            string cmd = string.Empty;

            //~**LC1
            p.cmdType = (int)Var.dType.analog_get;                                       // 讀：[10]，寫：[11]
            p.cmdName = "DI_CONNECTION";

            switch (io.useProtocol) { 
                case (int)ProtocolType.CP_INIT:
                case (int)ProtocolID.DCON:
					string cmdStr = string.Empty;
					string recsStr = string.Empty;

					if (io.module.moduleType == -1) {
						cmdStr = string.Format("${0:X2}LC1", (object)io.netAddress);
					}

					p.cmd = cmdStr;

					if (io.hasOfflineCmdList && !io.module.remote8K) {
						cmdIndex = -1;
						cmdName = "ENABLE_DI_CONNECTION";
						moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
						if (moduleCmd == string.Empty || cmdIndex < 0) res = 15;
						else {
							string resChar = Convert.ToChar(Convert.ToByte(moduleCmd.Substring(moduleCmd.Length - 3, 2), 16)).ToString();
							// The stored entry looks like "24LC0" + value + "21F", so the value,
							// the one or two hex digits SetDIConnection writes, starts at offset 5.
							string valueStr = moduleCmd.Substring(5, moduleCmd.Length - 8);

							recsStr = string.Format("{0}{1:X2}{2}", resChar, io.netAddress, valueStr);
							res = 0;
						}
						res = 0;
					}

					if (!io.isOffline) {
						res = IOAPI.doDCONCmd(io, p, ref cmdMode, cmdStr, ref recsStr, ref responseTime);
					}

					// Success needs both a zero code and a reply starting with '!'; a zero code
					// with another reply becomes 12, while a nonzero code is returned as is.
					if (res == 0 && recsStr.Length > 0 && recsStr[0] == '!') {
						p.responseTime = responseTime;
						p.rec = recsStr;
						enableFlag = Convert.ToInt16(recsStr.Substring(3), 16);

						if (io.hasOfflineCmdList && !io.module.remote8K) {
							cmdIndex = -1;
							cmdName = "ENABLE_DI_CONNECTION";
							moduleCmd = io.GetCmd(cmdName, ref cmdIndex);
							// The entry keeps the raw reply digits, so a later offline read
							// rebuilds the same reply from it.
							string valueStr = recsStr.Substring(3);
							moduleCmd = string.Format("24LC0{0}21F", valueStr);
							string result = io.UpdateCmd( ref cmdIndex, cmdName, moduleCmd);
							string value = enableFlag.ToString("X") + "h";
							io.UpdateDescr(ref io, cmdName, value);
						}
					}
					else if (res == 0) {
						res = 12;
					}
					break;
				case (int)ProtocolID.Modbus_RTU:
				case (int)ProtocolID.Modbus_TCP:	// 讀：[03]，寫：[16]
				case (int)ProtocolID.Modbus_ASCII:		// 讀：[03]，寫：[16]
					// These defaults are kept when GetModbusCmd has no entry.
					ushort cmdAddr = 0x0003;
					ushort sAddr = 0x0111;
					string strCmd = string.Empty;

					if (!ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref cmdAddr, ref sAddr)) {	  // Address for 8x88
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						cmdAddr = 0x0003;
						sAddr = 0x0111;
					}

					ushort sdata = 0;
					short funCode = (short)1;
                    short reglen = (short)1;
					byte[] readByte = new byte[reglen];
                    // The three register-based modules read through modReadInt; other modules
                    // switch cmdAddr to 1 and read one byte of coils into readByte, passing diCh.
                    if (io.module.ID == "LC104" || io.module.ID == "SC4104" || io.module.ID == "SC6104") 
						res = ModFun.modReadInt(io, ref p, cmdAddr, sAddr, ref sdata);
					else {
						cmdAddr = 0x0001;
						res = ModFun.modReadCoils(io, ref p, cmdAddr, sAddr, io.module.diCh, reglen, readByte);
					}
					if (res == 0) {
						if (io.module.ID == "LC104" || io.module.ID == "SC4104" || io.module.ID == "SC6104") 
							enableFlag = (short)sdata;
						else
							enableFlag = readByte[0];
					}
					// The description is written whether or not the read succeeded.
					string strvalue = enableFlag.ToString("X") + "h";
					io.UpdateDescr(ref io, p.cmdName, strvalue);
					break;
				default:
					res = 13;
					break;
            }
            return res;
        }

        /// <summary>
        /// Maps 0 to 9 onto ASCII '0' to '9' and 10 upward onto 'A' onward: 12 gives 0x41 + 2,
        /// which is 'C'.
        /// </summary>
        private static byte hex2ascii(int hex)
        {
            byte ch = 0;
            if (hex < 10)
                return (byte)(0x30 + hex);
            else
            {
                ch = (byte)(hex - 10);
                ch += 0x41;
                return ch;
            }
        }

        /// <summary>
        /// Sets the power-on delay; values of 3000 or more are capped at 3000 before any protocol
        /// branch. DCON sends '$AALC2' plus four hex digits, e.g. 1500 at address 0x01 gives
        /// '$01LC205DC'; Modbus writes the value to register 0x0203 unless GetModbusCmd supplies
        /// another address.
        /// </summary>
        public static short SetONDelayTime(CIO io, ref CmdDebug p, short delayTime) {
            short cmdMode = 0;
            short responseTime = 0;
            short res = 0;
            byte[] buf = new byte[13];
            byte h3 = 0;
            byte h2 = 0;
            byte h1 = 0;
            byte h0 = 0;

            p.cmdType = (int)Var.dType.analog_set;                                       // 讀：[10]，寫：[11]
            p.cmdName = "POWERON_DELAY_TIME";
            if (!(delayTime < 3000))
                delayTime = 3000;

            h0 = (byte)(delayTime & 0x0f);
            h1 = (byte)((delayTime >> 4) & 0x0f);
            h2 = (byte)((delayTime >> 8) & 0x0f);
            h3 = (byte)((delayTime >> 12) & 0x0f);

            switch (io.useProtocol)
            {
                case (int)ProtocolType.CP_INIT:
                case (int)ProtocolID.DCON:
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    if (io.module.moduleType == -1)
                    {
                        if (io.module.ID == "PIR130")
                        {
                            // PIR130 units with firmware 305 or lower get no command: nothing is
                            // sent or stored, and 3 (not supported) is returned.
                            if (io.module.ID == "PIR130" && DCONDatabase.ToFirmware(io.module.Firmware) <= 305)
                            {
                                // hardware designs not support
                                return 3;
                            }
                            else
                            {
                                cmdStr = string.Format("${0:X2}LC2{1:X4}", (object)io.netAddress, delayTime);
                            }
                        }
                        else
                            cmdStr = string.Format("${0:X2}LC2{1:X4}", (object)io.netAddress, delayTime);
                    }
                    p.cmd = cmdStr;

                    // Recorded as '24' plus the 'LC2' text and four digits under
                    // 'POWERON_DELAY_TIME'.
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int cmdIndex = -1;
                        string sCmd = cmdStr.Substring(3);
                        string resChar = string.Format("{0:X2}", (byte)cmdStr[0]);
                        string funName = "POWERON_DELAY_TIME";
                        io.SetCmd(ref cmdIndex, resChar, funName, sCmd, ref recStr);
                        if (cmdIndex < 0) res = 15; else res = 0;
                    }

                    if (!io.isOffline)
                    {
                        res = IOAPI.doDCONCmd(io, p, ref cmdMode, p.cmd, ref recStr, ref responseTime);
                    }

                    if (res == 0)
                    {
                        p.responseTime = responseTime;
                        p.rec = recStr;
                        if (recStr.Length == 0 || recStr[0] != '!')
                        {
                            res = 12;
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_TCP:	// 讀：[03]，寫：[16]
				case (int)ProtocolID.Modbus_ASCII:		// 讀：[03]，寫：[16]
                    ushort addr = 0x0203;
                    ushort[] data = new ushort[14];
					ushort datacnt = 0;
					string strCmd = string.Empty;
					// Same argument order as SetDIConnection: addr takes GetModbusCmd's second
					// output and keeps 0x0203 when there is no entry.
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, (byte)1, ref datacnt, ref addr)) {	 // Address for 8x88
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						addr = 0x0203;		// 0xx3
					}
					res = ModFun.modWriteInt(io, ref p, addr, delayTime);
					break;
				default:
					res = 13;
					break;
            }
            return res;
        }
    }
}
