/*
 * Reads and writes digital I/O options on a module over the DCON ASCII path (useProtocol -1 or 0)
 * or a Modbus path (useProtocol 1 to 3), plus a host-alive probe and a bit-to-byte helper. Most
 * methods set p.cmdName and p.cmdType, then on Modbus ask ModbusTool.GetModbusCmd for the mapped
 * address and boolAddress and call a ModFun read or write. io.module.dioConfig is shared state:
 * index 0 holds the DI reverse flag and index 2 the 32-bit DI counter enable. GetDIOConfig fills
 * that cache from a DCON reply, and the reverse-flag and counter getters read it.
 */
using System;

namespace LANNOTRA
{
	public static partial class DIOProtocol
	{

		/// <summary>
		/// Sets the DI reverse flag (1 = reversed, anything else is written as off on the coil
		/// paths) and returns 0 on success, 13 for an unknown protocol, or the transport's error
		/// code. dioConfig[0] is updated first and restored from the saved byte at the end if
		/// anything fails, so the cache only keeps the new flag after a successful write.
		/// </summary>
		public static short SetDIReverseFlag(CIO io, ref CmdDebug p, short Flag)
		{
			short returnCode = 0, responseTime = 0, errorCode = 0;
			byte flagByte = 0;

			p.cmdName = "DI_REVERSE";

			// Saved so the cached flag can be rolled back at the end when errorCode is non-zero.
			flagByte = io.module.dioConfig[0];
			// Written before SetDIOConfig runs on the DCON path, so that call sees the new flag in
			// dioConfig[0].
			io.module.dioConfig[0] = (byte) Flag;
			switch (io.useProtocol) {
				case -1:
				case 0:
					// Only local modules (moduleType -1) are configured; for other module types
					// nothing is sent and errorCode stays 0.
					if (io.module.moduleType == -1) {
						if (io.module.dconMCU)
							p.cmdType = 11;
						else
							p.cmdType = 1;

						// cmdType is 11 for modules flagged dconMCU and 1 otherwise, set just
						// above before SetDIOConfig is called.
						errorCode = SetDIOConfig(io, ref p);
					}
					break;

				case 1:
				case 2:
				case 3:
					p.cmdType = 11;
					
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					byte[] cmd, buf;
					
					// The flag is also mirrored into the io.rtuDO table before any frame is built.
					io.rtuDO[264] = (byte) Flag;
					// Channel -1 requests the module-wide entry for p.cmdName; when the module has
					// no mapping for it, a raw frame is chosen by module ID instead.
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						address = 5;
						// Modules matching these IDs use a standard write-single-coil frame
						// (function code 05, the address value formatted as two hex digits) on
						// coil 0x0115. The value is FF 00 for Flag 1 and 00 00 otherwise.
						if ((io.module.ID == "7088")||(io.module.ID.IndexOf("2026") >= 0)) {
							address = 5;
							if (Flag == 1)
								p.cmd = string.Format("{0:X2} {1:X2} 01 15 FF 00", io.netAddress, address);
							else
								p.cmd = string.Format("{0:X2} {1:X2} 01 15 00 00", io.netAddress, address);
	                    } else if ((io.module.ID == "7024U") || (io.module.ID == "7024UD") || (io.module.ID == "LC103") || (io.module.ID == "7026")||(io.module.ID == "7002")) {
							// Same write-single-coil frame as above, but on coil 0x0108 for this
							// group of module IDs.
							address = 5;
							if (Flag == 1)
								p.cmd = string.Format("{0:X2} {1:X2} 01 08 FF 00", io.netAddress, address);
							else
								p.cmd = string.Format("{0:X2} {1:X2} 01 08 00 00", io.netAddress, address);
						} else {
							// Any other module gets a function 0x46 frame, with subcode 2A when it
							// has analog inputs and 29 otherwise. Flag is appended in decimal, so
							// Flag 1 ends the frame with "1".
							if (io.module.aiCh > 0) {
								p.cmd = string.Format("{0:X2} 46 2A {1}", io.netAddress, Flag);
							} else {
								p.cmd = string.Format("{0:X2} 46 29 {1}", io.netAddress, Flag);
							}
						}

						// The hex text in p.cmd is converted to bytes; the reply goes into a
						// 1024-byte buffer, and returnCode receives its length for
						// ModbusByteToStr.
						cmd = Protocol.ModbusStrToByte(p.cmd);
						buf = new byte[1024];
						
						
						p.cmdName = "DI_REVERSE";
						errorCode = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref returnCode, buf, ref responseTime);
						// Only when the first send returns 0 is the same frame sent a second time.
						// The second call's error code is not kept, because errorCode is forced to
						// 0 after it.
						if (errorCode == 0) {
							p.cmdName = "DI_REVERSE";
							errorCode = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref returnCode, buf, ref responseTime);
							
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(buf, returnCode);
							errorCode = 0;
						} else {
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(buf, returnCode);
						}
					}
					else {
						// Mapped address 70 equals function code 0x46, so the module is driven
						// with the same 46 29/2A frames as the fallback. Here subcode 2A is chosen
						// when the module has analog inputs or analog outputs.
						if (address == 70) {
							
							if (io.module.aiCh > 0 || io.module.aoCh > 0) {
								p.cmd = string.Format("{0:X2} 46 2A {1}", io.netAddress, Flag);
							} else {
								p.cmd = string.Format("{0:X2} 46 29 {1}", io.netAddress, Flag);
							}

							cmd = Protocol.ModbusStrToByte(p.cmd);
							buf = new byte[1024];
							
							
							p.cmdName = "DI_REVERSE";
							errorCode = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref returnCode, buf, ref responseTime);
							if (errorCode == 0) {
								p.cmdName = "DI_REVERSE";
								errorCode = IOAPI.doModbusCmd(io, p, (short) cmd.Length, cmd, ref returnCode, buf, ref responseTime);
								
								p.responseTime = responseTime;
								p.rec = Protocol.ModbusByteToStr(buf, returnCode);
								errorCode = 0;
							} else {
								p.responseTime = responseTime;
								p.rec = Protocol.ModbusByteToStr(buf, returnCode);
							}
						}
						else{
							// Each coil write is issued twice, and errorCode ends up holding only
							// the result of the second write.
							if (Flag == 1) {
                                p.cmdName = "DI_REVERSE";
								errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
								
								p.cmdName = "DI_REVERSE";
								errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
							} else {
                                p.cmdName = "DI_REVERSE";
								errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
								
								p.cmdName = "DI_REVERSE";
								errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
							}
						}
					}
					
					break;

				default:
					errorCode = 13;
					break;
			}
			
			// Rollback of the cached flag; the value in io.rtuDO[264] is left as written.
			if (errorCode != 0)
				io.module.dioConfig[0] = flagByte;
			
			return errorCode;
		}


		/// <summary>
		/// Reads the DCON DIO configuration with "~AAD" (AA is netAddress in hex), stores the
		/// reply's configuration byte in Flag and spreads it into io.module.dioConfig. Returns 0,
		/// 12 when the reply does not start with '!', 15 when the offline command list has no
		/// DI_REVERSE entry, or the DCON error. On the Modbus protocols it does nothing and returns
		/// 0.
		/// </summary>
		public static short GetDIOConfig(CIO io, ref CmdDebug p, ref short Flag)
		{
			short returnCode = 0, errorCode = 0, status = 0;
			int index = -1;
			string cmd = string.Empty;
			// Descriptions indexed by dioConfig[0]; only values 0 and 1 have an entry.
			string[] mode = {
				"None", 
				"Reversesd"
			};
			string str = string.Empty, cmdName = string.Empty;
			
			p.cmdType = 10;


			// Only DCON protocols (-1 or 0) are handled; for moduleType other than -1 an empty
			// command string is used.
			if (io.useProtocol < 1) {
				str = string.Empty;
				cmd = string.Empty;
				if (io.module.moduleType == -1) {
					str = string.Format("~{0:X2}D", io.netAddress);
				}

				p.cmd = str;

				// With an offline command list, the stored DI_REVERSE entry is turned back into a
				// reply string. The prefix is the character whose hex code is the two characters
				// just before the entry's last character, and the postfix is the entry's
				// characters 3 and 4. This string stands in as the reply when the module is
				// offline.
				if (io.hasOfflineCmdList && !io.module.remote8K) {
					index = -1;
					cmdName = io.GetCmd("DI_REVERSE", ref index);
					if (cmdName == string.Empty || index < 0)
						errorCode = 15;
					else {
						string prefix = System.Convert.ToChar(System.Convert.ToByte(cmdName.Substring(cmdName.Length - 3, 2), 16)).ToString();
						string postfix = cmdName.Substring(3, 2);
						cmd = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, postfix);
						errorCode = 0;
					}
				}
				
				// Online, the real reply overwrites cmd and errorCode, so a lookup failure of 15
				// above only matters when offline.
				if (!io.isOffline) {
					errorCode = IOAPI.doDCONCmd(io, p, ref returnCode, p.cmd, ref cmd, ref status);
				}
				if (errorCode == 0) {
					p.responseTime = status;
					p.rec = cmd;
					if (cmd.Length > 0 && cmd[0] == '!') {
						// Characters 3 and 4 of the reply are parsed as hex; for example "05"
						// there gives Flag 5. toBinary then writes that value into dioConfig as 8
						// entries, which is where the other methods read index 0 and index 2.
						Flag = System.Convert.ToInt16(cmd.Substring(3, 2), 16);
						
						Protocol.toBinary((ushort) Flag, 8, io.module.dioConfig);
						
						// The reply data from index 3 is written back into the offline list,
						// between fixed markers in the same layout that the prefix and postfix
						// extraction above reads. The list description is then set from
						// dioConfig[0].
						if (io.hasOfflineCmdList && !io.module.remote8K) {
							index = -1;
							cmdName = io.GetCmd("DI_REVERSE", ref index);
							string dataStr = cmd.Substring(3);
							cmdName = string.Format("7ED{0}21F", dataStr);
							str = io.UpdateCmd(ref index, "DI_REVERSE", cmdName);
							
							str = mode[io.module.dioConfig[0]];
							io.UpdateDescr(ref io, "DI_REVERSE", str);
						}

						errorCode = 0;
					} else
						errorCode = 12;
				}
			}

			return errorCode;
		}



		/// <summary>
		/// Turns DI dimming off (dimCh 0) or on (any other value) by writing the mapped coil. DCON
		/// local modules get 13; other DCON module types, unmapped Modbus modules and protocols
		/// outside -1 to 3 all return 0 without sending anything.
		/// </summary>
		public static short Set_DI_Dimming(CIO io, ref CmdDebug p, short dimCh)
		{
			short errorCode = 0;
			p.cmdName = "DI_DIMMING";
			p.cmdType = 11;
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						if (dimCh == 0)
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
						else
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
					}
					break;
			}
			
			return errorCode;
		}

		/// <summary>
		/// Reads the DI dimming coil into dimCh and records it as the command description. If the
		/// read fails, dimCh keeps the caller's value and that value is still recorded, while the
		/// ModFun error is returned.
		/// </summary>
		public static short Get_DI_Dimming(CIO io, ref CmdDebug p, ref short dimCh)
		{
			short errorCode = 0;
			p.cmdName = "DI_DIMMING";
			p.cmdType = 10;
			string retStr = string.Empty;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						// One coil is read into a one-byte buffer, so dimCh receives that byte
						// value.
						byte[] buf = new byte[1];

						short rdLen = (short) 1;
						errorCode = ModFun.modReadCoils(io, ref p, address, boolAddress, rdLen, 1, buf);
						if (errorCode == 0) {
							dimCh = buf[0];
						}

						retStr = dimCh.ToString();
						io.UpdateDescr(ref io, p.cmdName, retStr);
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Writes the dimming type coil: type 0 clears it and any other value sets it. The return
		/// codes follow the same rules as Set_DI_Dimming.
		/// </summary>
		public static short Set_DI_Dimming_Type(CIO io, ref CmdDebug p, short type)
		{
			short errorCode = 0;
			p.cmdName = "DI_DIMMING_TYPE";
			p.cmdType = 11;
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						if (type == 0)
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
						else
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Reads the dimming type coil into type. Unlike Get_DI_Dimming, the description is updated
		/// only when the read succeeds.
		/// </summary>
		public static short Get_DI_Dimming_type(CIO io, ref CmdDebug p, ref short type)
		{
			short errorCode = 0;
			p.cmdName = "DI_DIMMING_TYPE";
			p.cmdType = 10;
			string retStr = string.Empty;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						byte[] buf = new byte[1];

						short rdLen = (short) 1;
						errorCode = ModFun.modReadCoils(io, ref p, address, boolAddress, rdLen, 1, buf);
						if (errorCode == 0) {
							type = buf[0];
							retStr = type.ToString();
							
						    io.UpdateDescr(ref io, p.cmdName, retStr);
						}
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Writes one dimming range register, chosen by channel and edge. dimCh 1 or 2 with edge 0
		/// selects the falling entry, and any other edge selects the rising entry. For other dimCh
		/// values, p.cmdName keeps whatever the caller left in it.
		/// </summary>
		public static short Set_DI_Dimming_Range(CIO io, ref CmdDebug p, short dimCh, short edge, short range)
		{
			short errorCode = 0;
			if (dimCh == 1) {
				if (edge == 0) {
					p.cmdName = "DI1_FALLING_DIMMING_RANGE";
				} else {
					p.cmdName = "DI1_RISING_DIMMING_RANGE";
				}
			} else if (dimCh == 2) {
				if (edge == 0) {
					p.cmdName = "DI2_FALLING_DIMMING_RANGE";
				} else {
					p.cmdName = "DI2_RISING_DIMMING_RANGE";
				}
			} 
			
			p.cmdType = 11;
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						// Only the low byte of range is written; for example 300 & 0xff gives 44,
						// and 255 stays 255.
						errorCode = (short) ModFun.modWriteInt(io, ref p, boolAddress, (short) ((int) range & 0xff));
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Reads the dimming range register named by dimCh and edge, as in Set_DI_Dimming_Range,
		/// into range. The description is updated even when the read fails.
		/// </summary>
		public static short Get_DI_Dimming_Range(CIO io, ref CmdDebug p, short dimCh, short edge, ref short range)
		{
			short errorCode = 0;
			string retStr = string.Empty;
			
			if (dimCh == 1) {
				if (edge == 0) {
					p.cmdName = "DI1_FALLING_DIMMING_RANGE";
				} else {
					p.cmdName = "DI1_RISING_DIMMING_RANGE";
				}
			} else if (dimCh == 2) {
				if (edge == 0) {
					p.cmdName = "DI2_FALLING_DIMMING_RANGE";
				} else {
					p.cmdName = "DI2_RISING_DIMMING_RANGE";
				}
			} 
			
			p.cmdType = 10;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						ushort mRange = 0;
                        // The unsigned register value is cast to short, so values above 32767 come
                        // back negative (65535 becomes -1).
                        errorCode = ModFun.modReadInt(io, ref p, 3, boolAddress, ref mRange);
						range = (short)mRange;
						retStr = range.ToString();
						
						io.UpdateDescr(ref io, p.cmdName, retStr);
					}
					break;
			}
			
			return errorCode;
		}

		/// <summary>
		/// Writes the toggle off-time register for turning off, passing offtime unchanged as a
		/// signed 16-bit value.
		/// </summary>
		public static short Set_DI_Toggle_offtime_turnoff(CIO io, ref CmdDebug p, short offtime)
		{
			short errorCode = 0;
			p.cmdName = "DI_TOGGLE_OFFTIME_TURNOFF";
			p.cmdType = 11;
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						errorCode = (short) ModFun.modWriteInt(io, ref p, boolAddress, offtime);
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Reads the toggle off-time register into offtime through a ushort-to-short cast, and
		/// records it as the description whether or not the read succeeded.
		/// </summary>
		public static short Get_DI_Toggle_offtime_turnoff(CIO io, ref CmdDebug p, ref short offtime)
		{
			short errorCode = 0;
			p.cmdName = "DI_TOGGLE_OFFTIME_TURNOFF";
			string retStr = string.Empty;
			p.cmdType = 10;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						ushort retOffTime = 0;
                        errorCode = ModFun.modReadInt(io, ref p, 3, boolAddress, ref retOffTime);
						offtime = (short)retOffTime;
						retStr = offtime.ToString();
						io.UpdateDescr(ref io, p.cmdName, retStr);
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Writes the minimum dimming voltage register with voltage as given, with no scaling or
		/// range check here.
		/// </summary>
		public static short Set_Dimming_MiniVoltage(CIO io, ref CmdDebug p, short voltage)
		{
			short errorCode = 0;
			p.cmdName = "MINI_VOLTAGE";
			p.cmdType = 11;
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						errorCode = (short) ModFun.modWriteInt(io, ref p, boolAddress, voltage);
					}
					break;
			}
			
			return errorCode;
		}
		
		/// <summary>
		/// Reads the minimum dimming voltage register and records it with a "V" suffix; for example
		/// a register value of 12 is recorded as "12V".
		/// </summary>
		public static short Get_Dimming_MiniVoltage(CIO io, ref CmdDebug p, ref short voltage)
		{
			short errorCode = 0;
			p.cmdName = "MINI_VOLTAGE";
			string retStr = string.Empty;
			p.cmdType = 10;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						errorCode = 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address = 0, boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {
						ushort retVoltage = 0;
                        errorCode = ModFun.modReadInt(io, ref p, 3, boolAddress, ref retVoltage);
						voltage = (short)retVoltage;
						retStr = voltage.ToString()+"V";
						io.UpdateDescr(ref io, p.cmdName, retStr);
					}
					break;
			}
			
			return errorCode;
		}


		/// <summary>
		/// Reads the DI reverse flag into DIFlag. On DCON it delegates to GetDIOConfig and takes
		/// dioConfig[0]. On Modbus it reads the mapped coil, or sends a 46 or module-specific
		/// frame, and caches the result in dioConfig[0] only when errorCode is 0.
		/// </summary>
		public static short GetDIReverseFlag(CIO io, ref CmdDebug p, ref short DIFlag)
		{
			short returnCode = 0, errorCode = 0, responseTime = 0;
			ushort address, boolAddress;
			string retStr = string.Empty;
			string[] flag = {
				"None", 
				"Reversesd"
			};

			p.cmdType = 10;
			p.cmdName = "DI_REVERSE";

			if (io.useProtocol < 1) {
				// returnCode only receives the raw configuration value here; DIFlag comes from the
				// cache that GetDIOConfig refreshed. On failure, DIFlag is whatever dioConfig[0]
				// held before.
				errorCode = GetDIOConfig(io, ref p, ref returnCode);
				DIFlag = io.module.dioConfig[0];
			} else {
				address = 0;
				boolAddress = 0;
				string str = string.Empty;
				if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					address = 1;
					// These fallbacks use function code 01 (read coils) on coil 0x0115 or 0x0108
					// with a count of 1, formatted from address 1, for the same module-ID groups
					// as SetDIReverseFlag.
					if ((io.module.ID == "7088")||(io.module.ID.IndexOf("2026") >= 0)) {
						address = 1;
						p.cmd = string.Format("{0:X2} {1:X2} 01 15 00 01", io.netAddress, address);
					} else if ((io.module.ID == "7024U") || (io.module.ID == "7024UD") || (io.module.ID == "LC103") || (io.module.ID == "7026")||(io.module.ID == "7002")) {
						address = 1;
						p.cmd = string.Format("{0:X2} {1:X2} 01 08 00 01", io.netAddress, address);
					} else {
						// Other modules get a two-byte 46 frame; here subcode 29 is chosen when
						// the module has analog inputs or outputs, and 2A otherwise.
						if (io.module.aiCh > 0 || io.module.aoCh > 0) {
							p.cmd = string.Format("{0:X2} 46 29", io.netAddress);
						} else {
							p.cmd = string.Format("{0:X2} 46 2A", io.netAddress);
						}
					}

					byte[] sdBuf = Protocol.ModbusStrToByte(p.cmd);
					byte[] recBuf = new byte[1024];

					errorCode = IOAPI.doModbusCmd(io, p, (short) sdBuf.Length, sdBuf, ref returnCode, recBuf, ref responseTime);
					if (errorCode == 0) {
						// As in the address-70 path below, only bit 0 of this fallback reply is
						// kept.
						DIFlag = (short) ((short) recBuf[3] & 0x01);
						p.responseTime = responseTime;
						p.rec = Protocol.ModbusByteToStr(recBuf, returnCode);
						errorCode = 0;
					} else {
						p.responseTime = responseTime;
						p.rec = Protocol.ModbusByteToStr(recBuf, returnCode);
					}
				} else {
					if (address == 70) {
						if (io.module.aiCh > 0 || io.module.aoCh > 0) {
							p.cmd = string.Format("{0:X2} 46 29", io.netAddress);
						} else {
							p.cmd = string.Format("{0:X2} 46 2A", io.netAddress);
						}

						byte[] sdBuf = Protocol.ModbusStrToByte(p.cmd);
						byte[] recBuf = new byte[1024];

						errorCode = IOAPI.doModbusCmd(io, p, (short) sdBuf.Length, sdBuf, ref returnCode, recBuf, ref responseTime);
						if (errorCode == 0) {
							DIFlag = (short) ((short) recBuf[3] & 0x01);
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(recBuf, returnCode);
							errorCode = 0;
						} else {
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(recBuf, returnCode);
						}
					}
					else{
						// A mapped, non-70 entry is read as a single coil into one byte.
						byte[] regBuf = new byte[1];
						short rdLen = (short) 1;
						
						errorCode = ModFun.modReadCoils(io, ref p, address, boolAddress, rdLen, 1, regBuf);
						if (errorCode == 0) {
							DIFlag = regBuf[0];
						}
					}
				}
				
				// DIFlag indexes the two-entry description table, so only 0 and 1 have a
				// description.
				retStr = flag[DIFlag];
				io.UpdateDescr(ref io, p.cmdName, retStr);
				
				if (errorCode == 0)
					io.module.dioConfig[0] = (byte)DIFlag;
			}
			
			return errorCode;
		}


		/// <summary>
		/// Writes the DO reverse coil: Flag 1 sets it and any other value clears it. DCON local
		/// modules return 13 at once, unknown protocols return 13, and a Modbus module with no
		/// mapping returns 0 without logging or sending.
		/// </summary>
		public static short SetDOReverseFlag(CIO io, ref CmdDebug p, short Flag)
		{
			short returnCode = 0, errorCode = 0;
			byte c;
			p.cmdName = "DO_REVERSE";
			
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						return 13;
					}
					break;

				case 1:
				case 2:
				case 3:
					p.cmdType = 11;
					ushort address, boolAddress;
					address = boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
					} else {	
						if (Flag == 1)
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
						else
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
					}
					break;

				default:
					errorCode = 13;
					break;
			}
			
			return errorCode;
		}


		/// <summary>
		/// Reads the DO reverse coil into DOFlag and records "None" or the reversed text. Any DCON
		/// protocol returns 13 without reading, and if the read fails, DOFlag keeps the caller's
		/// value for the description.
		/// </summary>
		public static short GetDOReverseFlag(CIO io, ref CmdDebug p, ref short DOFlag)
		{
			short returnCode = 0, errorCode = 0, responseTime = 0;
			ushort address, boolAddress;
			p.cmdType = 10;
			string retStr = string.Empty;
			string[] flag = {
				"None", 
				"Reversesd"
			};
			p.cmdName = "DO_REVERSE";

			if (io.useProtocol < 1) {
				return 13;
			} else {
				address = boolAddress = 0;
				string str = string.Empty;
				if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
					Document.TLog(io.module.ID, p.cmdName + " not supported");
				} else {	
					byte[] regBuf = new byte[1];
					short rdLen = (short) 1;
					
					errorCode = ModFun.modReadCoils(io, ref p, address, boolAddress, rdLen, 1, regBuf);
					if (errorCode == 0) {
						DOFlag = regBuf[0];
					}
				}
				
				retStr = flag[DOFlag];
				io.UpdateDescr(ref io, p.cmdName, retStr);
				return errorCode;
			}
		}


		/// <summary>
		/// Enables or disables 32-bit DI counting, caching enVal in dioConfig[2] first and
		/// restoring the old byte on any error. On DCON local modules the new value reaches the
		/// module through SetDIOConfig with cmdType 1.
		/// </summary>
		public static short EnableDI32BitCnt(CIO io, ref CmdDebug p, short enVal)
		{
			short returnCode = 0, errorCode = 0;
			byte cfgByte;
			
			p.cmdName = "32BIT_DICNT";
			
			cfgByte = io.module.dioConfig[2];
			io.module.dioConfig[2] = (byte)enVal;
			switch (io.useProtocol) {
				case -1:
				case 0:
					if (io.module.moduleType == -1) {
						p.cmdType = 1;
						errorCode = SetDIOConfig(io, ref p);
					}
					break;

				case 1:
				case 2:
				case 3:
					p.cmdType = 11;
					ushort address, boolAddress;
					address = boolAddress = 0;
					string str = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
					} else {	
						// enVal 1 sets the coil. Other values clear it only when bit 2 (0x04) is
						// clear, for example 0 or 3; values with that bit set, such as 4 or 5,
						// return 4 and nothing is written.
						if (enVal == 1)
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, true);
						else if (((short) (enVal & 0x04)) == 0) {
							errorCode = (short) ModFun.modWriteSingleCoil(io, ref p, boolAddress, false);
						} else
							errorCode = 4;
					}
					break;

				default:
					errorCode = 13;
					break;
			}
			
			if (errorCode != 0)
				io.module.dioConfig[2] = cfgByte;

			return errorCode;
		}


		/// <summary>
		/// Reads the 32-bit DI counter enable. On DCON it refreshes the cache through GetDIOConfig
		/// and returns dioConfig[2], or 0 on failure. On Modbus it reads the coil, caches it in
		/// dioConfig[2] on success and records the Var.checksumStr entry at that index as the
		/// description.
		/// </summary>
		public static short Get32BitEnVal(CIO io, ref CmdDebug p, ref short enVal)
		{
			short returnCode = 0, errorCode = 0;
			p.cmdType = 10;
			string retStr = string.Empty;
			p.cmdName = "32BIT_DICNT";

			if (io.useProtocol < 1) {
				errorCode = GetDIOConfig(io, ref p, ref returnCode);
				if (errorCode == 0)
					enVal = io.module.dioConfig[2];
				else
					enVal = 0;
			} else {
				ushort address = 0, boolAddress = 0;
				string str = string.Empty;
				if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref address, ref boolAddress)) {
					Document.TLog(io.module.ID, p.cmdName + " not supported");
				} else {	
					byte[] regBuf = new byte[1];
					short rdLen = (short) 1;
					
					errorCode = ModFun.modReadCoils(io, ref p, address, boolAddress, rdLen, 1, regBuf);
					if (errorCode == 0){
						enVal = regBuf[0];
						io.module.dioConfig[2] = (byte)enVal;
					}
					
					retStr = Var.checksumStr[enVal];
					io.UpdateDescr(ref io, p.cmdName, retStr);
				}
			}
			
			return errorCode;
		}

		/// <summary>
		/// Probes the host connection. DCON sends "~**" after setting io.delayTime to 20, which
		/// stays set on io afterwards. Modbus reads the module name into p.rec, and the call's
		/// error code is returned.
		/// </summary>
		public static short HostOK(CIO io, ref CmdDebug p)
		{
			short returnCode = 0, errorCode = 0, responseTime = 0;
			p.cmdType = 255;
			p.cmdName = "HOST_OK";

			if (io.useProtocol < 1) {
				string cmd = string.Empty;
				string str = string.Empty;
				cmd = "~**";
				p.cmd = cmd;
				io.delayTime = 20;
				errorCode = IOAPI.doDCONCmd(io, p, ref returnCode, cmd, ref str, ref responseTime);
			} else {
				errorCode = Protocol.GetModuleName(io, ref p.rec);
			}
			
			return errorCode;
		}

		/// <summary>
		/// Returns how many bytes hold bitCnt bits, rounding up: 1 to 6 give 1, 7 gives 0 + 1 = 1,
		/// 12 gives 2, 16 gives exactly 2, and 0 gives 0.
		/// </summary>
		public static short toByte(short bitCnt)
		{
			if (bitCnt < 7 && bitCnt > 0)
				return 1;

			if (bitCnt % 8 != 0)
				return (short) (bitCnt / 8 + 1);
			else
				return (short) (bitCnt / 8);
		}
		
        /// <summary>
        /// Sets one channel's PWM duty. On DCON it sends "$AAC&lt;ch&gt;D&lt;duty&gt;" (with a slot
        /// field for non-local modules), or only stores it in the offline command list when
        /// offline. On Modbus it writes duty * 10 to the channel's mapped register. Returns 0, 12
        /// for a reply not starting with '!', 13 for an unknown protocol, 15 when the list store
        /// fails, or a transport error.
        /// </summary>
        public static short SetPWMDuty(CIO io, ref CmdDebug p, short chIndex, float duty)
		{
			short returnCode = 0, errorCode = 0, responseTime = 0;
			p.cmdType = 11;
			p.cmdName = Var.CHStr(chIndex) + "PWM_DUTY";
            switch (io.useProtocol) {
				case -1:
				case 0:
					string cmd = string.Empty;
					string str = string.Empty;
					if (io.module.moduleType == -1) {
						// Modules with more than 16 PWM channels need two hex digits for the
						// channel, for example channel 18 is written as "12"; otherwise one hex
						// digit is used.
						if(io.module.pwmCh>16)
							cmd = string.Format("${0:X2}C{1:X2}D{2}", io.netAddress, chIndex, Utility.Float2Str(duty, 2, 1));
						else
						cmd = string.Format("${0:X2}C{1:X1}D{2}", io.netAddress, chIndex, Utility.Float2Str(duty, 2, 1));
					} else {
						cmd = string.Format("${0:X2}S{1:X1}C{2:X1}D{3}", io.netAddress, io.slotLocate, chIndex, Utility.Float2Str(duty, 2, 1));
					}

					p.cmd = cmd;
					// The command is stored under "CH<n>_PWM_DUTY": the part after "$AA" goes in
					// as the sub-command, and the first character goes in as two hex digits. A
					// negative index returned from SetCmd means the store failed.
					if (io.hasOfflineCmdList && !io.module.remote8K) {
						int index = -1;
						string subCmd = string.Empty;
						subCmd = cmd.Substring(3);
						string cmdName = string.Empty;
						cmdName = string.Format("CH{0}_PWM_DUTY", chIndex);
						io.SetCmd(ref index, string.Format("{0:X2}", System.Convert.ToByte(cmd[0])), cmdName, subCmd, ref str);
						
						if (index < 0)
							errorCode = 15;
						else
							errorCode = 0;
					}
					
					// In offline mode no command is sent, so errorCode keeps the result of storing
					// the command. If str is then empty, error 12 is returned.
					if (!io.isOffline) {
						errorCode = IOAPI.doDCONCmd(io, p, ref returnCode, p.cmd, ref str, ref responseTime);
					}
					if (errorCode == 0) {
						p.responseTime = responseTime;
						p.rec = str;
						if (str.Length == 0 || str[0] != '!') {
							errorCode = 12;
						}
					}
					break;

				case 1:
				case 2:
				case 3:
					ushort address=0,regAddress=0;
					string retStr = string.Empty;
					if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref address, ref regAddress)) {
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						address = 6;
						CmdDebug nc = p;
						// The value duty * 10 is split into a high and a low byte for register 12
						// + chIndex. For example duty 50.5 gives 505, which splits into 1 and 505
						// % 256 = 249, written as "01 F9".
						nc.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} {3:X2} {4:X2}", io.netAddress, address,
							12 + chIndex, (int)(duty * 10.0f / 256.0f), (int)(duty * 10.0f) % 256);
						byte[] buf = Protocol.ModbusStrToByte(p.cmd);
						byte[] retBuf = new byte[1024];
						errorCode = IOAPI.doModbusCmd(io, p, (short) buf.Length, buf, ref returnCode, retBuf, ref responseTime);
						if (errorCode == 0) {
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(retBuf, returnCode);
							errorCode = 0;
						} else {
							p.responseTime = responseTime;
							p.rec = Protocol.ModbusByteToStr(retBuf, returnCode);
						}
					} else {
						// duty is scaled by 10 and truncated to short; for example 12.34 becomes
						// 123.
						errorCode = ModFun.modWriteInt(io, ref p, regAddress, (short)(duty*10) );
					}
					break;

				default:
					errorCode = 13;
					break;
			}
			
			return errorCode;
		}
		
	}
}
