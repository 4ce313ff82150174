/*
 * Builds, sends and decodes the settings and readings of counter/frequency modules, with one
 * static routine for each setting or reading. Each routine first names the exchange in the
 * CmdDebug record p. It then either formats an ASCII command from io.netAddress, io.slotLocate and
 * the channel and passes it to IOAPI.doDCONCmd, or builds a Modbus frame. That frame is written as
 * hex text, turned into bytes by Protocol.ModbusStrToByte and sent by IOAPI.doModbusCmd, unless
 * ModbusTool.GetModbusCmd supplies a mapping that the ModFun helpers then use instead. Write
 * routines store their command in io's offline list through SetCmd before any live send. Read
 * routines rebuild a reply from the stored entry with GetCmd, let a live reply replace it, then
 * write the entry back with UpdateCmd and the shown text with UpdateDescr. Several routines also
 * change io.module.piPattern entries, which hold per-channel display and enable state.
 */
using System;

namespace LANNOTRA
{
	/// <summary>
	/// Static command routines for counter/frequency modules. Every routine returns a short status:
	/// 0 on success, 12 when the reply has the wrong lead character, 13 when the protocol or module
	/// type has no form of the command, 15 when the offline list has no entry, and otherwise the
	/// code passed up from the transport call. The useProtocol value picks the route: -1 and 0 send
	/// ASCII commands, while 1 to 3 send Modbus frames.
	/// </summary>
	public static class CFProtocol
	{
		/// <summary>
		/// Reads one channel's counter or frequency as an int. In ASCII mode a 12-character reply
		/// is read as 11 decimal digits and anything else as 8 hex digits, and the channel's
		/// display pattern is switched to match. In Modbus mode two registers starting at chIndex *
		/// 2 are read.
		/// </summary>
		public static short GetCounter_Freq_CF(CIO io, ref CmdDebug p, short chIndex, short fmt, ref int CFVal)
		{
			// responseLen and retTime are filled by the transport call through ref. retTime is
			// later copied into p.responseTime, and responseLen is passed with the reply buffer to
			// Protocol.ModbusByteToStr on the Modbus path.
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	
			
			// A new debug record is created here, so anything the caller had in p is replaced.
			p = new CmdDebug("");  
			p.cmdType = -1; 
			// The channel prefix from Var.CHStr keeps each channel's exchange under its own name.
			// The Modbus path passes this same record, name included, to ModbusTool.GetModbusCmd.
			p.cmdName = Var.CHStr(chIndex) + "COUNTER_FREQ";
			// useProtocol below 1 covers both -1 and 0 and selects the ASCII path.
			if(io.useProtocol < 1)
			{
				string cmd = string.Empty;
				string resp = string.Empty;

				// moduleType -1 means a module addressed by net address alone; any other type also
				// puts the slot and channel into the command.
				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 and chIndex 2 give "#012". X1 sets only a minimum
					// width, so a channel number of 16 or more would print as two hex digits.
					cmd = "#"+String.Format("{0:X2}",io.netAddress)+String.Format("{0:X1}",chIndex);
				}
				else
				{
					// Slot-addressed modules insert "S", the slot number, "C" and the channel
					// after the address, so netAddress 1, slot 3 and chIndex 2 give "#01S3C2".
					cmd = "#"+String.Format("{0:X2}S{1:X1}C{2:X1}",io.netAddress,io.slotLocate,chIndex);
				}

				// p.cmd is set before the offline test, so the record shows the command text even
				// when nothing is sent.
				p.cmd = cmd;

				// When offline nothing is sent and the value reads as 0 with no error.
				if(io.isOffline)
				{
					nError = 0;
					CFVal = 0;
				}
				else
				{
					// The same p is handed to the transport, so it can log against this record.
					// The reply text and the response time come back through ref.
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, cmd, ref resp, ref retTime);
					// A transport error returns at once, so p.rec and p.responseTime are left
					// unset.
					if(nError != 0) return nError;
					if (nError == 0)
					{
						// Update Command Result
						p.responseTime = retTime;
						// The raw reply is stored before its lead character is checked, so a
						// rejected reply can still be seen in p.rec.
						p.rec = resp;

						// resp[0] assumes the transport returned a non-empty reply on success.
						if (resp[0] != '>')
							nError = 12;
						else
						{
							
						// >000025A5f
							if (resp.Length == 12)
							{
								// Decimal reply, for example ">00000009637" gives 9637. Convert
								// throws on non-digits, and nothing here catches it.
								CFVal = Convert.ToInt32(resp.Substring(1,11));
								// A decimal reply turns hex display off for this channel, so the
								// display follows whatever form the module answered in.
								io.module.piPattern[chIndex].UseHexFormat = false;
							}								
							else
							{															
								// Hex reply, for example ">000025A5" gives 0x25A5, which is 9637.
								// Values of 0x80000000 and above throw in Convert.ToInt32.
								CFVal = Convert.ToInt32(resp.Substring(1,8),16);
								io.module.piPattern[chIndex].UseHexFormat = true;
								// Four bytes matches the 8 hex digits just parsed.
								io.module.piPattern[chIndex].HexBytes = 4;
							}
							nError = 0;
						}
					}
				}
				// The ASCII path ends here, so the pattern settings at the end of the method apply
				// only to Modbus reads.
				return nError;
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;

				// Hex display is switched on before any request. The pattern is therefore hex even
				// when the request then fails or the fallback branch returns early.
				io.module.piPattern[chIndex].UseHexFormat = true;
				
				// When GetModbusCmd has no mapping for this module, the hard-coded frame below is
				// sent instead: function 3, starting at register chIndex * 2, count 2.
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
				{
					
					// The log line is written before the fallback frame is sent, so an unmapped
					// read leaves a trace even when the fallback then succeeds.
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					// regAddr is reused here to hold the Modbus function code. Function 3 is the
					// standard read-holding-registers function.
					regAddr = 3;
					// For example netAddress 1 and chIndex 2 give "01 03 00 04 00 02", which is
					// start register 4 and count 2. Each channel owns a pair of registers, so
					// channel n starts at register 2n.
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (chIndex * 2));

					// The hex text kept in p.cmd is converted into the bytes that are sent, and
					// the array length is passed on as the frame length.
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					// The reply buffer is a fixed 1024 bytes. The decode below reads only bytes 3
					// to 6.
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// The first register holds the low word and the second the high word, each
						// big-endian. For example bytes 25 A5 00 01 give 0x000125A5. Byte 3 is the
						// first data byte after address, function and byte count.
						CFVal =(byteResult[3] << 8) + byteResult[4] + (byteResult[5] << 24) + (byteResult[6] << 16);					
						nError = 0;
	                    p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						// Returning here skips the HexBytes update at the end of the method,
						// although UseHexFormat was already set above.
						return 0;
					}
					else
					{
						// On a failed request the timing and any bytes that came back are still
						// recorded. Control then falls through to the pattern update and returns
						// the transport code.
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{					
					UInt32 regVal = 0;
					// On this path the pattern flags are still set below, even when the read
					// fails.
					nError = ModFun.modReadLong(io, ref p, regAddr, numReg, ref regVal, false);
					
					// regVal arrives from modReadLong through ref. In C#'s default unchecked
					// context this cast keeps all 32 bits, so values from 0x80000000 upward come
					// out negative.
					CFVal = (int)regVal;
				}
				

				// The Modbus path always ends with the value shown as 4-byte hex.
				io.module.piPattern[chIndex].UseHexFormat = true;				
				io.module.piPattern[chIndex].HexBytes = 4;
				// The code from doModbusCmd or modReadLong is returned unchanged.
				return nError;
			}			
		}

		/// <summary>
		/// Reads the synchronized encoder value for a channel, with the same reply handling as the
		/// counter read. The ASCII form exists only for moduleType -1; for other types cmd stays
		/// empty and the empty string is sent.
		/// </summary>
		public static short GetSynEncoderData_CF(CIO io, ref CmdDebug p, short chIndex, ref int CFVal)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	
			
			// As in the counter read, a fresh record replaces whatever the caller passed in.
			p = new CmdDebug("");  
			p.cmdType = -1; 
			p.cmdName = Var.CHStr(chIndex) + "SYNC_ENCODER";
			if(io.useProtocol < 1)
			{
				string cmd = string.Empty;
				string resp = string.Empty;

				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 and chIndex 0 give "$01Z0".
					cmd = "$"+String.Format("{0:X2}Z",io.netAddress)+String.Format("{0:X1}",chIndex);
				}

				p.cmd = cmd;

				if(io.isOffline)
				{
					nError = 0;
					CFVal = 0;
				}
				else
				{
					// A nonzero transport code returns at once, so neither CFVal nor the display
					// pattern is touched.
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, cmd, ref resp, ref retTime);
					if(nError != 0) return nError;
					if (nError == 0)
					{
						// Update Command Result
						p.responseTime = retTime;
						p.rec = resp;
						
						// Only '>' counts as a valid lead. Anything else gives 12 and leaves CFVal
						// and the pattern as they were.
						if (resp[0] != '>')
							nError = 12;
						else
						{
							// >000025A5f
							CFVal = Convert.ToInt32(resp.Substring(1,8),16);
							nError = 0;
							// The hex display settings are made only after the parse succeeds, so
							// a reply that fails to convert leaves the pattern as it was.
							io.module.piPattern[chIndex].UseHexFormat = true;				
							io.module.piPattern[chIndex].HexBytes = 4;
						}
					}
				}
				return nError;
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
				
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
				{
					
					// The unmapped fallback logs first and then builds the same frame as the
					// counter read, starting at register chIndex * 2.
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
					// For example netAddress 2 and chIndex 1 give "02 03 00 02 00 02".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (chIndex * 2));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// This uses the same word order as the counter read: bytes 3 and 4 form
						// the low word and bytes 5 and 6 the high word.
						CFVal =(byteResult[3] << 8) + byteResult[4] + (byteResult[5] << 24) + (byteResult[6] << 16);					
						nError = 0;
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						// The success return here leaves the display pattern untouched on the
						// fallback path. Only the mapped branch below sets it.
						return 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{					
					UInt32 regVal = 0;
					nError = ModFun.modReadLong(io, ref p, regAddr, numReg, ref regVal, false);
					
					// On the mapped path the pattern is set to 4-byte hex before the result of
					// modReadLong is checked, so it changes even when that read failed.
					io.module.piPattern[chIndex].UseHexFormat = true;				
					io.module.piPattern[chIndex].HexBytes = 4;
										
					CFVal = (int)regVal;
				}
				

				return nError;
			}			
		}	
	
		
	
		/// <summary>
		/// Reads a channel frequency as a float. ASCII parses the decimal text after '&gt;' with
		/// Var.provider so the decimal separator does not depend on the machine's locale. Modbus
		/// reads a 32-bit IEEE value.
		/// </summary>
		public static short FloatFreq_CF(CIO io, ref CmdDebug p, short chIndex, ref float CFVal)
	    {
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	
			
			p = new CmdDebug("");  
			p.cmdType = -1; 
			p.cmdName = Var.CHStr(chIndex) + "FLOAT_FREQ";
			if(io.useProtocol < 1)
			{
				string cmd = string.Empty;
				string resp = string.Empty;

				if(io.module.moduleType == -1)
				{
					// The command text is the same as in the counter read. Only the parse of the
					// reply differs, so the module decides the reply form.
					cmd = "#"+String.Format("{0:X2}",io.netAddress)+String.Format("{0:X1}",chIndex);
				}
				else
				{
					cmd = "#"+String.Format("{0:X2}S{1:X1}C{2:X1}",io.netAddress,io.slotLocate,chIndex);
				}

				p.cmd = cmd;

				if(io.isOffline)
				{
					nError = 0;
					CFVal = 0;
				}
				else
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, cmd, ref resp, ref retTime);
					if(nError != 0) return nError;
					if (nError == 0)
					{
						// Update Command Result
						p.responseTime = retTime;
						p.rec = resp;

						if (resp[0] != '>')
							nError = 12;
						else
						{						
							// Decimal display is chosen before the parse, so the pattern changes
							// even if the reply text then fails to convert.
							io.module.piPattern[chIndex].UseHexFormat = false;
							// Substring(1) takes the entire rest of the reply, so any trailing
							// characters left by the transport would break the parse.
							CFVal = Convert.ToSingle(resp.Substring(1), Var.provider);
							nError = 0;
						}
					}
				}
				return nError;
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
				
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
				{
					
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
					// For example netAddress 1 and chIndex 0 give "01 03 00 00 00 02", which reads
					// the two registers of channel 0.
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (chIndex * 2));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];
					// One-element arrays let Buffer.BlockCopy move the raw bits of a UInt32 into a
					// float, because BlockCopy copies between arrays of primitive types.
					float[] retVal = new float[1];
					UInt32[] retValue = new UInt32[1];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// The low word comes first, as in the counter read. The assembled bits are
						// then reinterpreted as a float, not converted numerically.
						retValue[0] = (UInt32)(byteResult[3] << 8) + byteResult[4] + (UInt32)(byteResult[5] << 24) + (UInt32)(byteResult[6] << 16);						
						// BlockCopy copies the raw 4 bytes. For example 0x42C80000 becomes 100.0f.
						Buffer.BlockCopy(retValue,0,retVal,0,4);
						// CFVal takes the reinterpreted float, so a register pair holding
						// 0x42C80000 reads as 100.0.
						CFVal = retVal[0];
					
						nError = 0;
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						// This success return skips the pattern settings that the mapped branch
						// makes.
						return 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					UInt32 regVal = 0;
					// modReadLong returns both registers as one 32-bit value. The lines after it
					// set the pattern to 4 bytes wide with hex display off before converting.
					nError = ModFun.modReadLong(io, ref p, regAddr, numReg, ref regVal, false);										

					io.module.piPattern[chIndex].HexBytes = 4;					
					io.module.piPattern[chIndex].UseHexFormat = false;					
					// Hex2Float is assumed here to do the same bit reinterpretation as the
					// BlockCopy path above.
					CFVal = Utility.Hex2Float(regVal);
				}
				// The modReadLong or transport code is returned as it is.
				return nError;
			}			
		}

		/// <summary>
		/// Reads the counter overflow flag. chIndex -1 gives a module-wide command name. The reply
		/// begins with '!' followed by two address characters, so data starts at index 3.
		/// </summary>
		public static short Get_CF_Overflow(CIO io, ref CmdDebug p, short chIndex, short fmt, ref short OVal)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	
			
			p = new CmdDebug("");  
			p.cmdType = -1; 
			// With chIndex -1 the name has no channel prefix, so the exchange is recorded under
			// the module-wide name.
			if (chIndex == -1)
				p.cmdName = "COUNTER_OVERFLOW";
			else
				p.cmdName = Var.CHStr(chIndex) + "COUNTER_OVERFLOW";

            // The module ID is searched below for "7088" and "84" to pick the command form and the
            // reply width.
            string name = io.module.ID;
			
			if(io.useProtocol < 1)
			{
				string cmd = string.Empty;
				string resp = string.Empty;

				if(io.module.moduleType == -1)
				{
                    // Eight-channel modules take the channel-less form except for IDs containing
                    // "7088", which still take a channel digit.
                    if (io.module.cfCh == 8)
                    {
                        if (name.IndexOf("7088") >= 0)
                        {
                            // For example netAddress 2 and chIndex 1 give "$0271".
                            cmd = string.Format("${0:X2}7{1:X1}", io.netAddress, chIndex);
                        }
                        else
                        {
                            // This is the channel-less form, for example "$027" for netAddress 2.
                            cmd = string.Format("${0:X2}7", io.netAddress);
                        }
                    }
                    else
                    {
                        // Modules that are not eight-channel always send a channel digit, for
                        // example "$0270" for channel 0.
                        cmd = string.Format("${0:X2}7{1:X1}", io.netAddress, chIndex);
                    }
				}
				else
				{
					// For example netAddress 1, slot 3 and chIndex 1 give "$01S3C17".
					cmd = string.Format("${0:X2}S{1:X1}C{2:X1}7", io.netAddress,io.slotLocate,chIndex);
				}

				p.cmd = cmd;

				if(io.isOffline)
				{
					nError = 0;
					OVal = 0;
				}
				else
				{
					nError = IOAPI.doDCONCmd(io, p,ref responseLen, cmd, ref resp, ref retTime);
					if(nError != 0) return nError;
					if (nError == 0)
					{
						// Update Command Result
						p.responseTime = retTime;
						p.rec = resp;
						
						// Overflow replies begin with '!', not with the '>' of the counter read,
						// and their data follows the two address characters.
						if (resp[0] != '!')
							nError = 12;
						else
						{
                            // An ID containing "84" is always read as 2 hex digits, whatever fmt
                            // says.
                            if (name.IndexOf("84") >= 0)
                            {
                                // For example "!010A" gives 10.
                                OVal = Convert.ToInt16(resp.Substring(3, 2), 16);
                            }
                            else 
                            {
                                // fmt 0 reads 6 decimal digits. Other values read hex: 1 digit for
                                // two-channel modules and 2 otherwise.
                                if (fmt == 0)
                                {
                                    // For example "!01000005" gives 5.
                                    OVal = Convert.ToInt16(resp.Substring(3, 6));
                                }
                                else
                                {
                                    if (io.module.cfCh == 2)
                                    {
                                        // For example "!013" gives 3 on a two-channel module.
                                        OVal = Convert.ToInt16(resp.Substring(3, 1),16);
                                    }
                                    else
                                    { 
                                        OVal = Convert.ToInt16(resp.Substring(3, 2),16);
                                    }
                                }

                            }
							nError = 0;
						}
					}
				}
				return nError;
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
				
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					// regAddr holds function code 1, the standard read-coils function.
					regAddr = 1;
					// The fallback reads 1 coil at 64 + chIndex with function 1. The first data
					// byte holds the bit.
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (64 + chIndex));
	
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// With one coil requested, its state is bit 0 of this byte and the other
						// bits are padding.
						OVal = byteResult[3];					
						nError = 0;
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					byte[] retVal  = new byte[1];
					short boolNum = 1;
					// The packed coil bits come back in retVal, and only its first byte is kept.
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,boolNum,1,retVal);
					if(nError == 0)
						OVal = (short)retVal[0];
				}
            
				return nError;
			}			
		}
	
		/// <summary>
		/// Writes a channel preset (32-bit) and records the same command in the offline list when
		/// that list is in use. Error 13 is returned for an unknown protocol.
		/// </summary>
		public static short SetPresetCounterValue_CF(CIO io, ref CmdDebug p, short chIndex, UInt32 preset)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	

			p = new CmdDebug("");  
			// Write routines in this file mark their records with cmdType 11 and read routines
			// with 10.
			p.cmdType = 11; 
			// This name is also the offline-list key. GetPresetCounterValue_CF formats the same
			// string to find the entry again.
			p.cmdName = String.Format("CH{0}_PRESET_COUNTER", chIndex);
			
			// The reads test useProtocol < 1, but the writes switch on exact values, so anything
			// outside -1 to 3 gives 13 here.
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{                        
                        // X8 pads the preset to exactly 8 hex digits, as the module's fixed-width
                        // field needs.
                        cmdprotocol = string.Format("@{0:X2}P{1:X1}{2:X8}", io.netAddress,chIndex,preset);					
					}
					else
					{
						// For example netAddress 1, slot 3, chIndex 2 and preset 0x1234 give
						// "@01S3C2P00001234".
						cmdprotocol = string.Format("@{0:X2}S{1:X1}C{2:X1}P{3:X8}", io.netAddress, io.slotLocate, chIndex, preset);
					}
				
					p.cmd = cmdprotocol;
					// remote8K modules never use the offline list. After list entry, an online
					// send still goes out and its result overrides the list status.
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						// SetCmd reports the list position it used through nIndex. A negative
						// value means the entry was not stored, which becomes error 15.
						int nIndex = -1;
						// The list stores the command without its first 3 characters, which are
						// the lead character and the 2-digit address. The lead character is stored
						// on its own as a 2-digit hex code: '@' becomes "40".
						string cmd = cmdprotocol.Substring(3);
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}
					// When offline, this check sees the list status, and protocolResponse holds
					// whatever SetCmd put into it.
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
						
						// When offline, protocolResponse comes only from SetCmd; if SetCmd leaves
						// it empty, this index throws.
						if (protocolResponse[0] != '!')
						nError = 12;
					}
				}
				break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
					ushort numReg = 0;
					string strFormat = string.Empty;

					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
					{
						
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// regAddr holds function code 16, the standard write-multiple-registers
						// function.
						regAddr = 16;
						ushort quotient = 0;
						byte valHi = 0;
						byte valLo = 0;
						byte valHi2 = 0;
						byte valLo2 = 0;
						
						// The 32-bit preset is split into 16-bit halves, low half first, each sent
						// high byte first. For example 0x00012345 gives 23 45 00 01.
						quotient = (ushort)(preset % 0x10000);
						// valHi and valLo are the high and low bytes of the low 16 bits, which go
						// into the first register.
						valHi = (byte)((quotient / 0x100) & 0xFF);
						valLo = (byte)((quotient % 0x100) & 0xFF);

						// The upper 16 bits go into the second register, again high byte first.
						quotient = (ushort)(preset / 0x10000);
						valHi2 = (byte)((quotient / 0x100) & 0xFF);
						valLo2 = (byte)((quotient % 0x100) & 0xFF);
										

						// Function 16 writes 2 registers (4 bytes) starting at 96 + chIndex * 2.
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}",
							io.netAddress, regAddr, 
							96 +(chIndex * 2) ,
							valHi,
							valLo,
							valHi2,valLo2);
						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						// The write's reply is kept only for the record; nothing in it is checked
						// beyond the transport code.
						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{
						// regAddr from GetModbusCmd is not passed; modWriteLong takes only the
						// register number.
						nError = ModFun.modWriteLong(io,ref p,numReg,preset,false);
					}
				}
					break;
				default: 
					// Any useProtocol value outside -1 to 3 sends nothing and reports 13.
					nError = 13;
					break;
			}
			
			return nError;
		}

		/// <summary>
		/// Turns floating-point frequency output on or off. Only the slot form is built. For
		/// moduleType -1 the command stays empty and is sent as is. Non-ASCII protocols fall
		/// through with status 0.
		/// </summary>
		public static short Set_FloatFreq(CIO io, ref CmdDebug p, short en)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	

			p = new CmdDebug("");  
			p.cmdType = 11; 
			// The name carries no channel, because the setting is sent without one.
			p.cmdName = String.Format("En_Float_Freq");
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{                        
					}
					else
					{
						// Only bit 0 of en is sent.
						cmdprotocol = string.Format("~{0:X2}S{1:X1}F{2:X1}", io.netAddress, io.slotLocate, en & 0x01);
					}
				
					p.cmd = cmdprotocol;
					// No offline-list entry is made and io.isOffline is not tested before this
					// send.
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
						
						if (protocolResponse[0] != '!')
						nError = 12;
					}
				}
					break;				
			}
			
			return nError;

		}


		/// <summary>
		/// Reads the floating-frequency enable as a single decimal digit at reply index 3.
		/// Non-ASCII protocols return 0 without changing en.
		/// </summary>
		public static short Get_FloatFreq(CIO io, ref CmdDebug p, ref short en)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	

			p = new CmdDebug("");  
			p.cmdType = 10; 
			p.cmdName = String.Format("En_Float_Freq");			
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{                        
					}
					else
					{
						// For example netAddress 1 and slot 3 give "~01S3F".
						cmdprotocol = string.Format("~{0:X2}S{1:X1}F", io.netAddress, io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
						
						if (protocolResponse[0] != '!')
							nError = 12;
						else
						{
							// The digit is read as decimal, so "!011" gives 1.
							en = Convert.ToInt16(protocolResponse.Substring(3,1));
						}
					}
				}
					break;
			}			

			return nError;
		}

		/// <summary>
		/// Reads a channel preset. With an offline list, the reply is first rebuilt from the stored
		/// entry. When online, the live reply replaces it and the list entry is rewritten from that
		/// live reply.
		/// </summary>
		public static short GetPresetCounterValue_CF(CIO io, ref CmdDebug p, short chIndex, ref UInt32 preset)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;
			// GetCmd sets listIndexer to the entry's position, and UpdateCmd later needs that
			// position by ref to rewrite the same entry.
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;

            string resp = string.Empty;

							
			string presetdescr = string.Empty;
			presetdescr = string.Empty;
						
			p = new CmdDebug("");  
			p.cmdType = 10; 
			p.cmdName = String.Format("CH{0}_PRESET_COUNTER" ,chIndex);
			// presetdescr serves as both the list key and the description key. It matches the name
			// SetPresetCounterValue_CF stores under.
			presetdescr = String.Format("CH{0}_PRESET_COUNTER", chIndex);

			if(io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
				
				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 and chIndex 2 give "@01G2".
					cmdprotocol = string.Format("@{0:X2}G{1:X1}", io.netAddress, chIndex);
				}
				else
				{
					cmdprotocol = string.Format("@{0:X2}S{1:X1}C{2:X1}G", io.netAddress, io.slotLocate, chIndex);
				}
				
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					// The checks below treat an empty entry or a negative index as a missing
					// entry, which gives 15.
					listResponse = io.GetCmd(presetdescr, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						// A stored entry ends with the 2-hex-digit code of the reply's lead
						// character plus one more character. For example "...21F" gives '!'. The
						// rebuilt reply is that character, the address and 8 value characters
						// taken from index 4.
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						string checksumName = listResponse.Substring(4,8);

						// For example the entry "40P20000123421F" with netAddress 1 gives "!" +
						// "01" + "00001234", that is "!0100001234".
						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
						nError = 0;
					}
				}
				// When online, the live reply replaces the rebuilt one, so the list value is used
				// only offline.
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
					
					if (protocolResponse[0] == '!')
					{
						// For example "!0100001234" gives 0x1234, which is 4660.
						preset = Convert.ToUInt32(protocolResponse.Substring(3,8),16);

						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							// A second lookup refreshes listIndexer for the UpdateCmd call below.
							listResponse = io.GetCmd(presetdescr, ref listIndexer);

							
							string cs = protocolResponse.Substring(3);
							// Rewrites the entry in its stored layout: "40" for '@', then "P", the
							// channel, the reply data and "21F".
							listResponse = String.Format("40P{0}{1}21F", chIndex, cs);

							// The entry is overwritten at listIndexer under the same key, so a
							// later offline read rebuilds this value.
							string Ret = io.UpdateCmd(ref listIndexer, presetdescr, listResponse);

							// The description shows the value as 8 hex digits plus "h", for
							// example "00001234h".
							io.UpdateDescr(ref io, presetdescr, preset.ToString("X8") + "h");
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
				
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
					// For example netAddress 1 and chIndex 1 give "01 03 00 62 00 02", which
					// starts at register 96 + 2 = 98.
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (96 + (chIndex * 2)));
	
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// Same word order as the counter read: first register low word, second
						// high word.
						preset = (UInt32)byteResult[3]*256 + byteResult[4] + (UInt32)byteResult[5] * 16777216 + (UInt32)byteResult[6] * 65536; //00 65536 00 256 00
						
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					// preset is passed by ref, so the value read lands directly in the caller's
					// variable.
					nError = ModFun.modReadLong(io, ref p, regAddr, numReg, ref preset, false);
				}

				// The description is updated even when the read failed, so it can show the old or
				// zero value.
				io.UpdateDescr(ref io, p.cmdName, preset.ToString("X8") + "h");
			}
            

			return nError;
		}

		/// <summary>
		/// Writes a channel's maximum counter value (32-bit). This mirrors the preset write, with
		/// registers at 64 + chIndex * 2.
		/// </summary>
		public static short SetMaxCounter_CF(CIO io, ref CmdDebug p, short chIndex, uint max)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;	

			p = new CmdDebug("");  
			p.cmdType = 11; 
			// The name is also the list key that GetMaxCounter_CF reads back.
			p.cmdName = String.Format("CH{0}_MAX_COUNTER", chIndex);
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{                        
                        // For example netAddress 1, chIndex 0 and max 0xFFFF give "$01300000FFFF".
                        cmdprotocol = string.Format("${0:X2}3{1:X1}{2:X8}",io.netAddress,chIndex,max);					
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}3{3:X8}",io.netAddress, io.slotLocate, chIndex, max);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
                        // The lead '$' is stored as its hex code "24", and the rest of the command
                        // from index 3 on is stored as the entry's text.
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
						
						if (protocolResponse[0] != '!')
							nError = 12;
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
					ushort numReg = 0;
					string strFormat = string.Empty;

					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
					{
						
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 16;
						ushort quotient = 0;
						byte valHi = 0;
						byte valLo = 0;
						byte valHi2 = 0;
						byte valLo2 = 0;
						
						// This is the same split as the preset write: the low 16 bits go first,
						// each half sent high byte first.
						quotient = (ushort)(max % 0x10000);
						valHi = (byte)((quotient / 0x100) & 0xFF);
						valLo = (byte)((quotient % 0x100) & 0xFF);

						quotient = (ushort)(max / 0x10000);
						valHi2 = (byte)((quotient / 0x100) & 0xFF);
						valLo2 = (byte)((quotient % 0x100) & 0xFF);
										

						// The byte count 0x04 is passed as a format argument here, which gives the
						// same frame as the literal "04" in the preset write.
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 {3:X2} {4:X2} {5:X2} {6:X2} {7:X2}",
							io.netAddress, regAddr, 
							64 + (chIndex * 2), 
							0x04,
							valHi,
							valLo,
							valHi2,valLo2);
						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{
						// The mapped path hands the whole 32-bit max to modWriteLong with the
						// register number from GetModbusCmd.
						nError = ModFun.modWriteLong(io,ref p,numReg,max,false);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			
			return nError;
		}

		/// <summary>
		/// Reads a channel's maximum counter value. Offline-list handling is the same as the preset
		/// read, with lead "24" for '$'.
		/// </summary>
		public static short GetMaxCounter_CF(CIO io, ref CmdDebug p, short chIndex, ref uint max)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;
			
			string maxdescr = string.Empty;
			maxdescr = string.Empty;
			
			p = new CmdDebug("");  
			p.cmdType = 10; 
			p.cmdName = String.Format("CH{0}_MAX_COUNTER" ,chIndex);
			// maxdescr is the key under which SetMaxCounter_CF stored the entry.
			maxdescr = String.Format("CH{0}_MAX_COUNTER", chIndex);

			if(io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
				
				if(io.module.moduleType == -1)
				{
                    // For example netAddress 1 and chIndex 2 give "$0132".
                    cmdprotocol = string.Format("${0:X2}3{1:X1}", io.netAddress, chIndex);
				}
				else
				{
					cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}3", io.netAddress, io.slotLocate, chIndex);
				}
				
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					listResponse = io.GetCmd(maxdescr, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						// The last three characters of the entry hold the lead code, so "21F"
						// gives '!'.
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						string checksumName = listResponse.Substring(4,8);

						// For example the entry "24300000FFFF21F" gives "0000FFFF" from index 4
						// and, for netAddress 1, the reply "!010000FFFF".
						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
					
					if (protocolResponse[0] == '!')
					{
						// For example "!010000FFFF" gives 65535.
						max = Convert.ToUInt32(protocolResponse.Substring(3,8),16);

						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = io.GetCmd(maxdescr, ref listIndexer);

							
							string cs = protocolResponse.Substring(3);
							// The reply data sits from index 4 onward in this entry, which is
							// where the offline rebuild above reads it.
							listResponse = String.Format("243{0}{1}21F", chIndex, cs);

							string Ret = io.UpdateCmd(ref listIndexer, maxdescr, listResponse);

							io.UpdateDescr(ref io, maxdescr, max.ToString("X8") + "h");
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
				
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 2, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
                    // For example netAddress 1 and chIndex 1 give "01 03 00 42 00 02", which
                    // starts at register 64 + 2 = 66.
                    p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (64 + (chIndex * 2)));
	
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						max = (UInt32)byteResult[3]*256 + byteResult[4] + (UInt32)byteResult[5] * 16777216 + (UInt32)byteResult[6] * 65536; //00 65536 00 256 00
						
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					nError = ModFun.modReadLong(io, ref p, regAddr, numReg, ref max, false);
				}

				// This runs whether or not the read succeeded and shows max as 8 hex digits plus
				// "h".
				io.UpdateDescr(ref io, p.cmdName, max.ToString("X8") + "h");
			}
            

			return nError;
		}

		/// <summary>
		/// Sets the module alarm mode. Unlike most routines, p is not replaced, so the caller's
		/// CmdDebug object is reused. Modbus always writes single coil 0x8B: 0 sends 0000, and any
		/// nonzero mode sends FF00.
		/// </summary>
		public static short SetModuleMode_CF(CIO io, ref CmdDebug p, short mode)
		{
			short responseLen = 0;	
			short nError = 0;	
			short retTime = 0;	
	
			p.cmdType = 11;
			// The name is also the list key that GetModuleMode_CF and GetOutputAlarmState_CF look
			// up.
			p.cmdName = "CF_ALARM_MODE";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and mode 1 give "~01A1".
						cmdprotocol = string.Format("~{0:X2}A{1:X1}",io.netAddress, mode);					
					}
					else
					{
						cmdprotocol = string.Format("~{0:X2}S{1:X1}A{2:X1}",io.netAddress,io.slotLocate,mode);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
                        // The lead '~' is stored as its hex code "7E".
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
						
						if (protocolResponse[0] != '!')
							nError = 12;
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// regAddr holds function code 5, the standard write-single-coil function.
					short regAddr = 5;							
					if (mode == 0)
					{						
						// For example netAddress 1 gives "01 05 00 8B 00 00", which switches the
						// coil off.
						p.cmd = string.Format("{0:X2} {1:X2} 00 8B 00 00", io.netAddress, regAddr);
					}
					else
					{
						// FF00 is the standard value for switching a single coil on.
						p.cmd = string.Format("{0:X2} {1:X2} 00 8B FF 00", io.netAddress, regAddr);
					}
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			
			return nError;
		}

		
		/// <summary>
		/// Reads the alarm mode as one hex digit. Modbus reads coil 0x8B.
		/// </summary>
		public static short GetModuleMode_CF(CIO io, ref CmdDebug p, ref short mode)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;
						
			// p is not replaced here, so the caller's record is reused and only its type and name
			// change.
			p.cmdType = 10; 
			p.cmdName = "CF_ALARM_MODE";
			string listitem = "CF_ALARM_MODE";


			if(io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
				
				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 gives "~01A".
					cmdprotocol = string.Format("~{0:X2}A", io.netAddress);
				}
				else
				{
					cmdprotocol = string.Format("~{0:X2}S{1:X1}A", io.netAddress, io.slotLocate);
				}
				
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					listResponse = io.GetCmd(listitem, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						// Mode entries keep the value as a single character at index 3.
						string checksumName = listResponse.Substring(3,1);

						// For example the entry "7EA121F" gives the mode digit "1" and, with
						// netAddress 1, the reply "!011".
						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
					
					if (protocolResponse[0] == '!')
					{
						// The mode digit is read as hex, so "!011" gives 1.
						mode =Convert.ToInt16(protocolResponse.Substring(3,1),16);
						
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = io.GetCmd(listitem, ref listIndexer);
							
							string cs = protocolResponse.Substring(3);
							// The entry is rewritten in the layout read above: "7E" for '~', then
							// "A", the mode digit and "21F".
							listResponse = String.Format("7EA{0}21F", cs);

							string Ret = io.UpdateCmd(ref listIndexer, p.cmdName, listResponse);

							io.UpdateDescr(ref io, listitem, mode.ToString("X"));
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				// Function code 1 reads one coil at 0x8B, the same coil SetModuleMode_CF writes.
				short regAddr = 1;
				
				p.cmd = string.Format("{0:X2} {1:X2} 00 8B 00 01", io.netAddress, regAddr);
	
				byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
				byte[] byteResult = new byte[1024];

				nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
				if(nError == 0)
				{
					// Only the first data byte is kept. With a single coil requested, its bit 0
					// holds the mode.
					mode = byteResult[3];					
					p.responseTime = retTime;
					p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					nError = 0;
				}
				else
				{
					p.responseTime = retTime;
					p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
				}

				// This runs after both outcomes, so a failed read shows the mode value the caller
				// passed in.
				io.UpdateDescr(ref io, p.cmdName, mode.ToString("X")); 
							
			}
            
			return nError;
		}

		/// <summary>
		/// Clears the alarm latch. Offline use returns success with a made-up "!01" reply and does
		/// not touch the list. Modbus pulses coil 0x8C to FF00.
		/// </summary>
		public static short ClearAlarmLatch_CF(CIO io, ref CmdDebug p)
		{
			short responseLen = 0;		
			short nError = 0;		
			short retTime = 0;
	
			// Clear routines mark their records with cmdType 20.
			p.cmdType = 20;
			p.cmdName = "COUNTER_ALARM_LATCH";			

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 gives "@01CA".
						cmdprotocol = string.Format("@{0:X2}CA", io.netAddress);					
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}CA", io.netAddress,io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					if (io.isOffline)
					{
						nError = 0;						
						protocolResponse="!01";
					}
					else
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, cmdprotocol, ref protocolResponse, ref retTime);
						if (nError == 0)
						{
							p.responseTime = retTime;
							p.rec = protocolResponse;
							
							if (protocolResponse[0] != '!')
							{
								nError = 12;
							}
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					short regAddr = 5;					
					// For example netAddress 1 gives "01 05 00 8C FF 00", which switches coil 0x8C
					// on.
					p.cmd = string.Format("{0:X2} {1:X2} 00 8C FF 00", io.netAddress, regAddr);
					
					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}					
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Clears a channel's counter. The Modbus coil depends on the module ID: IDs containing
		/// "7088" use 64 + ch, ID "7084" uses 0x200 + ch, and all others use 132 + ch.
		/// </summary>
		public static short ClearCounter_CF(CIO io, ref CmdDebug p, short chIndex)
		{
			short responseLen = 0;		
			short nError = 0;		
			short retTime = 0;	

			p = new CmdDebug("");  
			p.cmdType = 20; 
			// The name is also the key under which the offline list keeps the clear command.
			p.cmdName = String.Format("CH{0}_COUNTER" ,chIndex);
		
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{

						// For example netAddress 1 and chIndex 2 give "$0162".
						cmdprotocol = string.Format("${0:X2}6{1:X1}", io.netAddress, chIndex);

					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}6", io.netAddress, io.slotLocate, chIndex);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
                        // The clear is stored under the channel's name, for example "CH2_COUNTER",
                        // with the lead '$' as "24".
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref protocolResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					short regAddr = 5;

					// For example netAddress 1 and chIndex 1 give "01 05 00 41 FF 00" for "7088",
					// "01 05 02 01 FF 00" for "7084" and "01 05 00 85 FF 00" for other IDs. The
					// "7088" test matches any ID that contains it, but "7084" must equal the whole
					// ID.
					if (io.module.ID.IndexOf("7088")>=0)
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, 64 + (byte)chIndex);
					else if (io.module.ID == "7084")
						p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, regAddr, (byte)chIndex + 0x00);
					else
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, 132 + (byte)chIndex);

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}					
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets a channel's alarm limit. In ASCII only channel 0 gets its own command ("PA"); every
		/// other channel sends the "SA" form, which carries no channel number. Modbus writes 2
		/// registers at 128 + chIndex * 2, low word first.
		/// </summary>
		public static short SetAlarmHiLimit_CF(CIO io, ref CmdDebug p, short chIndex, uint limit)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;			

			p = new CmdDebug("");  
			p.cmdType = 11;
			// The name is also the list key that GetAlarmHiLimit_CF reads back.
			p.cmdName = String.Format("CH{0}_CF_ALARM_VALUE" , chIndex);

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						if (chIndex == 0)
						{
							// For example netAddress 1 and limit 1000 give "@01PA000003E8".
							cmdprotocol = string.Format("@{0:X2}PA{1:X8}",io.netAddress, limit);
						}
						else
						{
							// The same limit on any other channel gives "@01SA000003E8".
							cmdprotocol = string.Format("@{0:X2}SA{1:X8}",io.netAddress, limit);
						}
					}
					else
					{
						if (chIndex == 0)
						{
							cmdprotocol = string.Format("@{0:X2}S{1:X1}PA{2:X8}",io.netAddress, io.slotLocate, limit);
						}
						else
						{
							cmdprotocol = string.Format("@{0:X2}S{1:X1}SA{2:X8}",io.netAddress, io.slotLocate, limit);
						}
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						// The list stores the "PA..." or "SA..." text, and GetAlarmHiLimit_CF
						// later reads the value from index 4 of the stored entry.
						string cmd = cmdprotocol.Substring(3);
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref protocolResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// Function code 16 writes the two registers that hold the limit.
					short regAddr = 16;
					ushort quotient = 0;
					byte valHi = 0;
					byte valLo = 0;
					byte valHi2 = 0;
					byte valLo2 = 0;
						
					// For example 100000 is 0x000186A0, which gives a low half of 86 A0 and a high
					// half of 00 01.
					quotient = (ushort)(limit % 0x10000);
					valHi = (byte)((quotient / 0x100) & 0xFF);
					valLo = (byte)((quotient % 0x100) & 0xFF);

					quotient = (ushort)(limit / 0x10000);
					valHi2 = (byte)((quotient / 0x100) & 0xFF);
					valLo2 = (byte)((quotient % 0x100) & 0xFF);
										

					// For example chIndex 1 gives start register 128 + 2 = 130, written as 82.
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}",
						io.netAddress, regAddr, 
						128 + (chIndex * 2), 
						valHi,
						valLo,
						valHi2,valLo2);

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}				
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads an alarm limit. ASCII uses "RP" for channel 0 and "RA" for others, and the list
		/// entry is rewritten in matching "PA"/"SA" form.
		/// </summary>
		public static short GetAlarmHiLimit_CF(CIO io, ref CmdDebug p, short chIndex, ref uint limit)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;
						
			p = new CmdDebug("");  
			p.cmdType = 10;
			p.cmdName = String.Format("CH{0}_CF_ALARM_VALUE" , chIndex);

			// The list key is the same name SetAlarmHiLimit_CF stores under.
			string limitdescr = p.cmdName;
			
			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
			
				if(io.module.moduleType == -1)
				{
					if (chIndex == 0)
					{
						// For example netAddress 1 gives "@01RP" for channel 0.
						cmdprotocol = string.Format("@{0:X2}RP",io.netAddress);
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}RA",io.netAddress);
					}
				}
				else
				{
					if (chIndex == 0)
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}RP",io.netAddress, io.slotLocate);
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}RA",io.netAddress, io.slotLocate);
					}
				}

				p.cmd = cmdprotocol;

				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
				
					listResponse = io.GetCmd(limitdescr, ref listIndexer);
				
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						// For example the entry "40PA000003E821F" gives '!' and, from index 4, the
						// 8 characters "000003E8".
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						string checksumName = listResponse.Substring(4,8);

						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
						// For example "!01000003E8" gives 1000.
						limit = Convert.ToUInt32(protocolResponse.Substring(3,8),16);

						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = io.GetCmd(limitdescr, ref listIndexer);

						
							string cs = protocolResponse.Substring(3);
							// The entry is rebuilt in the form the matching write would store, so
							// channel 0 gets "PA" and other channels "SA".
							if (chIndex == 0)
								listResponse = String.Format("40PA{0}21F", cs);
							else
								listResponse = String.Format("40SA{0}21F", cs);

							string Ret = io.UpdateCmd(ref listIndexer, limitdescr, listResponse);

							io.UpdateDescr(ref io, limitdescr, limit.ToString("X8") + "h");
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				// This branch does not call GetModbusCmd, so it always uses this fixed function 3
				// frame.
				short regAddr = 3;					
				// The start register is cast to byte, so channels above 63 would wrap.
				p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (byte)(128 + (chIndex * 2)));

				byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
				byte[] byteResult = new byte[1024];

				nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
				if(nError == 0)
				{
					// This uses the same word order as the other 32-bit reads: first register low,
					// second register high.
					limit = (UInt32)byteResult[3]*256 + byteResult[4] + (UInt32)byteResult[5] * 16777216 + (UInt32)byteResult[6] * 65536; //00 65536 00 256 00
					
					p.responseTime = retTime;
					p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					nError = 0;
				}
				else
				{
					p.responseTime = retTime;
					p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
				}

				// This runs whether or not the read succeeded and shows the limit as 8 hex digits
				// plus "h".
				io.UpdateDescr(ref io, p.cmdName, limit.ToString("X8") + "h");
			}

			return nError;
		}

		/// <summary>
		/// Sets the digital outputs as a bit mask. ASCII sends 2 hex digits. Modbus writes doCh
		/// coils from 0 with function 15, and only the low 8 bits of DOut are kept.
		/// </summary>
		public static short SetDOOutput_CF(CIO io, ref CmdDebug p, short DOut)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;		
	
			// p is not replaced, so the caller's record is reused.
			p.cmdType = 11;   
			p.cmdName = "CF_DO_OUTPUT";			
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and DOut 5 give "@01DO05".
						cmdprotocol = string.Format("@{0:X2}DO{1:X2}",io.netAddress, DOut);
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}DO{2:X2}",io.netAddress, io.slotLocate, DOut);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
                        io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref protocolResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// regAddr starts as function code 15, the standard write-multiple-coils
					// function, for the fallback frame below.
					ushort regAddr = 15;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// For example netAddress 1, doCh 4 and DOut 5 give "01 0F 00 00 00 04 01
						// 05" when regAddr is still 15: start 0, count 4, one data byte, then the
						// mask.
						p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2} 01 {3:X2}",io.netAddress, regAddr, io.module.doCh, DOut & 0xFF);
	
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{					
						byte[] bitValues = new byte[1];
						bitValues[0] = (byte)(DOut & 0xFF);
						// The coil count follows the module's doCh, while the mask stays one byte.
						short bitnum = io.module.doCh;

                        nError = ModFun.modWriteCoils(io,ref p,numReg,bitnum,1,bitValues);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets alarm output status. With mode 0, status is a 2-bit mask: bit 0 enables alarm 0 and
		/// bit 1 enables alarm 1, sent as two separate commands. With other modes, status 0
		/// disables, 77 ('M') selects the momentary form, and anything else selects the latch form
		/// ('L').
		/// </summary>
		public static short SetAlarmStatus_CF(CIO io, ref CmdDebug p, byte mode, byte status)
		{
			short responseLen = 0;	
			short nError = 0;	
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					// cmdText holds the second command, the one for alarm 1, in the two-command
					// form.
					string cmdText = string.Empty;
					string protocolResponse1 = string.Empty;
					string protocolResponse2 = string.Empty;
					
					if(io.module.moduleType == -1)
					{
						if (mode == 0)
						{
							switch (status)
							{
								// Status 0 disables both alarms. Each case sends "EA" to enable or
								// "DA" to disable, followed by the alarm number.
								case 0:
									cmdprotocol = string.Format("@{0:X2}DA0",io.netAddress);
									cmdText = string.Format("@{0:X2}DA1",io.netAddress);
									break;
								case 1:
									cmdprotocol = string.Format("@{0:X2}EA0",io.netAddress);
									cmdText = string.Format("@{0:X2}DA1",io.netAddress);
									break;
								case 2:
									cmdprotocol = string.Format("@{0:X2}DA0",io.netAddress);
									cmdText = string.Format("@{0:X2}EA1",io.netAddress);
									break;
								case 3:
									cmdprotocol = string.Format("@{0:X2}EA0",io.netAddress);
									cmdText = string.Format("@{0:X2}EA1",io.netAddress);
									break;
							}
							// Each of the two commands gets its own record, and the caller
							// receives the one for the second.
							p = new CmdDebug("");
							p.cmd = cmdprotocol;
							p.cmdType = 11;
							p.cmdName = "CH0_CF_ALARM_STATUS";
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								// The text after the address is stored, for example "EA0", under
								// the key "CH0_CF_ALARM_STATUS".
								string cmd = cmdprotocol.Substring(3);								
								io.SetCmd(ref listIndexer, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), p.cmdName, cmd, ref protocolResponse);
						
								if (listIndexer < 0)
									nError = 15;
								else
									nError = 0;
							}
							if (!io.isOffline)
							{
								nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);
							}
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse;
								
								if (protocolResponse[0] != '!') nError = 12;
							}

							// A short gap separates the two alarm commands to the same module.
							System.Threading.Thread.Sleep(10);

							// A fresh record for the second command, so the first exchange is no
							// longer reachable through p.
							p = new CmdDebug("");
							p.cmd = cmdText;
							p.cmdType = 11;
							p.cmdName = "CH1_CF_ALARM_STATUS";  
							
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								string cmd = cmdText.Substring(3);								
								// The list code is taken from the first command, which has the
								// same lead character as the second.
								io.SetCmd(ref listIndexer, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "CH1_CF_ALARM_STATUS", cmd, ref protocolResponse);
						
								if (listIndexer < 0)
									nError = 15;
								else
									nError = 0;
							}

							if (!io.isOffline)
							{
								// Only the second command's status is returned, so an error on the
								// first is lost.
								nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdText, ref protocolResponse2, ref retTime);
							}
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse2;
								
								// The second reply is checked the same way, in its own variable.
								if (protocolResponse2[0] != '!') nError = 12;
							}
						}
						else
						{
							// For example netAddress 1 gives "@01DA" for 0, "@01EAM" for 77 and
							// "@01EAL" for any other value.
							if (status == 0)	cmdprotocol = string.Format("@{0:X2}DA",io.netAddress);
							else if (status == 77) cmdprotocol = string.Format("@{0:X2}EAM",io.netAddress);
							else cmdprotocol = string.Format("@{0:X2}EAL",io.netAddress);

							p = new CmdDebug("");
							p.cmd = cmdprotocol;
							p.cmdType = 11;
							// The single form is recorded under the channel 0 name only.
							p.cmdName = "CH0_CF_ALARM_STATUS";
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								string cmd = cmdprotocol.Substring(3);								
								io.SetCmd(ref listIndexer, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "CH0_CF_ALARM_STATUS", cmd, ref protocolResponse);
						
								if (listIndexer < 0)
									nError = 15;
								else
									nError = 0;
							}
							if (!io.isOffline)
							{
								nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);
							}
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse;
								
								if (protocolResponse[0] != '!')
									nError = 12;
							}
						}

					}
					else
					{
						// Slot-addressed modules never write the offline list here.
						if (mode == 0)
						{
							switch (status)
							{
								case 0:
									// The slot forms insert "S" and the slot number after the
									// address, for example "@01S3DA0".
									cmdprotocol = string.Format("@{0:X2}S{1:X1}DA0",io.netAddress,io.slotLocate);
									cmdText = string.Format("@{0:X2}S{1:X1}DA1",io.netAddress,io.slotLocate);
									break;
								case 1:
									cmdprotocol = string.Format("@{0:X2}S{1:X1}EA0",io.netAddress,io.slotLocate);
									cmdText = string.Format("@{0:X2}S{1:X1}DA1",io.netAddress,io.slotLocate);
									break;
								case 2:
									cmdprotocol = string.Format("@{0:X2}S{1:X1}DA0",io.netAddress,io.slotLocate);
									cmdText = string.Format("@{0:X2}S{1:X1}EA1",io.netAddress,io.slotLocate);
									break;
								case 3:
									cmdprotocol = string.Format("@{0:X2}S{1:X1}EA0",io.netAddress,io.slotLocate);
									cmdText = string.Format("@{0:X2}S{1:X1}EA1",io.netAddress,io.slotLocate);
									break;
							}
							p = new CmdDebug("");
							p.cmd = cmdprotocol;
							p.cmdType = 11;
							p.cmdName = "CH0_CF_ALARM_STATUS";
							// These slot-form sends happen without any io.isOffline test.
							nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse;
								
								if (protocolResponse[0] != '!') nError = 12;
							}

							System.Threading.Thread.Sleep(10);

							p = new CmdDebug("");
							p.cmd = cmdText;
							p.cmdType = 11;
							p.cmdName = "CH1_CF_ALARM_STATUS";
							// As in the other form, only the second command's status reaches the
							// caller.
							nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdText, ref protocolResponse2, ref retTime);
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse2;
								
								if (protocolResponse2[0] != '!') nError = 12;
							}
						}
						else
						{
							if (status == 0)	cmdprotocol = string.Format("@{0:X2}S{1:X1}DA",io.netAddress,io.slotLocate);
							else if (status == 77) cmdprotocol = string.Format("@{0:X2}S{1:X1}EAM",io.netAddress,io.slotLocate);
							else cmdprotocol = string.Format("@{0:X2}S{1:X1}EAL",io.netAddress,io.slotLocate);

							p = new CmdDebug("");
							p.cmd = cmdprotocol;
							p.cmdType = 11;
							p.cmdName = "CH0_CF_ALARM_STATUS";
							nError = IOAPI.doDCONCmd(io, p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);
							if (nError == 0)
							{
								p.responseTime = retTime;
								p.rec = protocolResponse;
								
								if (protocolResponse[0] != '!') nError = 12;
							}
						}
					}					
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
					ushort numReg = 0;
					string protocol1Response = string.Empty;
					
					// On the Modbus path p is renamed but not replaced.
					p.cmdType = 11;
					p.cmdName = "CF_ALARM_MODE_STATUS";
					// The Modbus fallback writes two coils at 0x88. In mode 1, 77 gives 01 and 76
					// gives 03. For any other nonzero status p.cmd keeps whatever GetModbusCmd
					// left in it.
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// Function code 15 writes the two alarm coils.
						regAddr = 15;
						if (mode == 0)
						{
							// For example netAddress 1 and status 3 give "01 0F 00 88 00 02 01
							// 03", which sets both coils.
							p.cmd = string.Format("{0:X2} {1:X2} 00 88 00 02 01 {2:X2}", io.netAddress, regAddr, status);
						}
						else
						{
							if (status == 0)
							{
								p.cmd = string.Format("{0:X2} {1:X2} 00 88 00 02 01 00", io.netAddress, regAddr);
							}
							else if (status == 77)
								p.cmd = string.Format("{0:X2} {1:X2} 00 88 00 02 01 01", io.netAddress, regAddr);
							else if (status == 76)
								p.cmd = string.Format("{0:X2} {1:X2} 00 88 00 02 01 03", io.netAddress, regAddr);
						}						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						// bitaddr takes the argument position where SetDOOutput_CF passes its coil
						// count, and 2 matches the two coils of the fallback frame.
						short bitaddr = 2;
						short bitnum = 1;
						byte[] bitValue = new byte[1];
						
						p.cmdType = 11;
						if (mode == 0)
						{
							// In mode 0 the status mask is written as given.
							bitValue[0] = status;
						}
						else
						{
							if (status == 0)
							{
								bitValue[0] = 0;
							}
							else if (status == 77)
								bitValue[0] = 1;
							else if (status == 76)
								bitValue[0] = 3;
						}

						// The coil start comes from numReg, which GetModbusCmd supplied.
						nError = ModFun.modWriteCoils(io,ref p,numReg,bitaddr,bitnum,bitValue);
					}

				}
					break;
				default: 
					nError = 13;
					break;
			}
			
			return nError;
		}

		/// <summary>
		/// Reads alarm status and output bits. The ASCII reply "!AASDD" holds status S as one hex
		/// digit and outputs DD as 2 hex digits, which are split into doCh bits. For modules other
		/// than 7081 the per-channel alarm list entries are then rewritten to match the status.
		/// </summary>
		public static short GetOutputAlarmState_CF(CIO io, ref CmdDebug p, short mode, ref short status, byte[] DOBitArr)
		{
			short responseLen = 0;
			short nError = 0;
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string protocolResponse1 = string.Empty;
			string protocolResponse2 = string.Empty;
			string listResponse1;

			string test = string.Empty;
			string test1 = string.Empty;
			string listResponse = string.Empty;
			string listitem = string.Empty;
			string listitem1 = string.Empty;
			

			// p is not replaced on the ASCII path, so the caller's record is reused.
			p.cmdType = -1;    
			p.cmdName = "CF_ALARM_DO_STATUS";
			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 gives "@01DI".
					cmdprotocol = string.Format("@{0:X2}DI",io.netAddress);
				}
				else
				{
					cmdprotocol = string.Format("@{0:X2}S{1:X1}DI",io.netAddress, io.slotLocate);
				}
			
				p.cmd = cmdprotocol;
				protocolResponse = string.Empty;
				listResponse = string.Empty;

				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					// Offline the outputs are those of the list's CF_DO_OUTPUT entry ("40DO0021F").
					listResponse = io.GetCmd("CF_DO_OUTPUT", ref listIndexer);
				
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						test = listResponse.Substring(4,2);
						string checksumName = "0" + test;

						// For example the entry "40DO0521F" gives "05", and the rebuilt reply
						// "!01005" has status 0 and outputs 05.
						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref protocolResponse, ref retTime);					
				}
				
				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
					
					// !0320
					if (protocolResponse[0] == '!')
					{
						// For example "!01005" gives status 0 and outputs 0x05.
						status = Convert.ToInt16(protocolResponse.Substring(3,1),16);
						short disupdown = Convert.ToInt16(protocolResponse.Substring(4,2),16);

						// toBinary fills the first doCh entries of DOBitArr from the output bits.
						Protocol.toBinary((uint)disupdown, io.module.doCh,DOBitArr);

						// Modules whose io.TT is TermList.t_7081 skip the list rewrite.
						if(io.TT != TermList.t_7081)
						{
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listResponse = string.Empty;
								listResponse1 = string.Empty;
								listIndexer = -1;

								// GetModuleMode_CF writes the alarm mode entry as "7EA" followed
								// by the mode digit, so index 3 holds that digit.
								listResponse1 = io.GetCmd("CF_ALARM_MODE", ref listIndexer);
								if (listIndexer >= 0)
								{
									// A '0' in the stored alarm mode means the two-channel enable
									// form. Any other value means the single momentary/latch form
									// with no channel digit.
									if(listResponse1.Substring(3,1)=="0")
									{
										switch(status)
										{
											// Each case writes both channel entries in the
											// two-channel form, for example "40DA021F", and sets
											// their descriptions to match.
											case 0: // Disable both
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA021F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Disable");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA121F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Disable");
												break;
											case 1:  // Enable DOUT0, Disable DOUT1
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EA021F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Enable");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA121F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Disable");
												break;
											case 2:  // Disable DOUT0, Enable DOUT1
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA021F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Disable");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EA121F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Enable");
												break;
											case 3:   // Enable Both
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EA021F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Enable");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EA121F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Enable");
												break;
										}
									}
											
									else
									{
										switch(status)
										{
											// Single-form entries have no channel digit, for
											// example "40DA21F", and both channels get the same
											// text.
											case 0: // Disable both
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Disable");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40DA21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Disable");
												break;
											case 1:
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EAM21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Momentray");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EAM21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Momentray");
												break;
											case 2:
												listResponse = io.GetCmd("CH0_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EAL21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH0_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH0_CF_ALARM_STATUS", "Latch");

												listResponse = io.GetCmd("CH1_CF_ALARM_STATUS", ref listIndexer);
												listResponse = "40EAL21F";
												listResponse1 = io.UpdateCmd(ref listIndexer, "CH1_CF_ALARM_STATUS", listResponse);
												io.UpdateDescr(ref io, "CH1_CF_ALARM_STATUS", "Latch");
												break;
										}
									}
								}
								// This check reuses listResponse from the switch, so a status with
								// no case leaves it empty and gives 15, which is then overwritten
								// with 0 below.
								if (listResponse == string.Empty || listIndexer < 0)
								{
									nError = 15;
								}
								else
								{
									string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
									test = listResponse.Substring(4,2);
									string checksumName = "0" + test;

									protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					
									nError = 0;
								}
							}
						}	
											
						// Success is reported whenever the reply began with '!', whatever happened
						// to the list.
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				// The Modbus path starts a new record for the output read.
				p = new CmdDebug("");

				p.cmdType = -1; 
				p.cmdName = "CF_ALARM_DO_STATUS";
				ushort regAddr = 0;
				ushort numReg = 0;
				string protocol1Response = string.Empty;

				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					// For example netAddress 1 gives "01 01 00 00 00 02", which reads two coils
					// from 0.
					p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 02", io.netAddress, regAddr);

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];
					
					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// The first data byte is split into doCh entries of DOBitArr.
						Protocol.toBinary(byteResult[3],io.module.doCh,DOBitArr);

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					byte[] valRead = new byte[1];
					short numBit = io.module.doCh;
					
					// The mapped read asks for doCh coils into a one-byte buffer.
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,numBit,1,valRead);
					if(nError == 0)
					{
						Protocol.toBinary(valRead[0],io.module.doCh,DOBitArr);
					}
				}
				// Modbus reads the output coils first, then after a short gap reads the 2-bit
				// alarm status at 0x88. The status error replaces the output error.
				System.Threading.Thread.Sleep(10);
				// A new record separates the status read from the output read, so the caller ends
				// with the status exchange.
				p = new CmdDebug("");

				p.cmdType = -1; 
				p.cmdName = "CF_ALARM_MODE_STATUS";

				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					// For example netAddress 1 gives "01 01 00 88 00 02", which reads the two
					// alarm coils.
					p.cmd = string.Format("{0:X2} {1:X2} 00 88 00 02", io.netAddress, regAddr);

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// In mode 1, raw value 1 maps to 1 (momentary), 3 maps to 2 (latch), and
						// all else maps to 0.
						if (mode == 1)
						{
							if (byteResult[3] == 1)
							{
								status = 1;
								io.UpdateDescr(ref io, p.cmdName, "Momentray"); 
							}
							else if (byteResult[3] == 3)
							{
								status = 2;
								io.UpdateDescr(ref io, p.cmdName, "Latch"); 
							}
							else 
							{
								status = 0;
								io.UpdateDescr(ref io, p.cmdName, "Disable"); 
							}
						}
						else
						{
							// In mode 0 the raw value is the 2-bit enable mask.
							status = byteResult[3];
							// In mode 0 the raw 2-bit value is used to index Var.checksumStr.
							io.UpdateDescr(ref io, p.cmdName, Var.checksumStr[status]); 
						}
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					byte[] valRead = new byte[1];
					short addr = 2;
					// This reads the coils that GetModbusCmd mapped for the status name.
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,addr,1,valRead);
					if(nError == 0)
					{
						if (mode == 1)
						{
							if (valRead[0] == 1)
							{
								status = 1;
								io.UpdateDescr(ref io, p.cmdName, "Momentray"); 
							}
							else if (valRead[0] == 3)
							{
								status = 2;
								io.UpdateDescr(ref io, p.cmdName, "Latch"); 
							}
							else 
							{
								status = 0;
								io.UpdateDescr(ref io, p.cmdName, "Disable"); 
							}
						}
						else
						{
							status = valRead[0];
							io.UpdateDescr(ref io, p.cmdName, Var.checksumStr[status]); 
						}							
					}
				}
			}
			return nError;
		}

		/// <summary>
		/// Enables or disables counting. Eight-channel modules take a 2-hex-digit mask for all
		/// channels; other modules take one channel and one digit. chIndex -1 uses the module-wide
		/// names.
		/// </summary>
		public static short SetCounterStatus_CF(CIO io, ref CmdDebug p, short chIndex, short status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p = new CmdDebug("");  
			p.cmdType = 11; 
            if (chIndex == -1)
                p.cmdName = "COUNTER_ENABLE_STATUS";
            else
                p.cmdName = Var.CHStr(chIndex) + "COUNTER_ENABLE_STATUS";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;
					string listItem = string.Empty;

					if(io.module.moduleType == -1)
					{
                        if (io.module.cfCh == 8)
                        {
                            // For example netAddress 1 and status 0x81 give "$01581", one bit per
                            // channel.
                            cmdprotocol = string.Format("${0:X2}5{1:X2}", io.netAddress, status);
                        }
                        else
                        {
                            // For example netAddress 1, chIndex 2 and status 1 give "$01521".
                            cmdprotocol = string.Format("${0:X2}5{1:X1}{2:X1}", io.netAddress, chIndex, status);
                        }
					}
					else
					{
						// The slot form always carries chIndex, whatever cfCh is.
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}5{3:X1}", io.netAddress, io.slotLocate, chIndex,status);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
                        string itemName = string.Empty;

						// The list key differs from cmdName. GetCounterStatus_CF reads back under
						// the same two key forms.
						if (chIndex == -1)
							itemName = "ENABLE_COUNTSTATUS";
						else
                            itemName = String.Format("CH{0}_COUNT_STATUS", chIndex);
                        io.SetCmd(ref nIndex, string.Format("{0:X2}", Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						// The reply is read into listResponse, which offline holds whatever SetCmd
						// put into it.
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 5;
					ushort numReg = 0;
					string listResponse = string.Empty;

					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
					{						
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// Module 7084 writes the status as register 489 (function 6). Others set
						// coil 134 + chIndex on (FF00) or off (0000).
						if (io.module.ID == "7084")
						{
							// Function code 6 writes one register, with numReg holding the
							// register address. For example status 1 gives "01 06 01 E9 00 01" for
							// netAddress 1.
							regAddr = 6;
							numReg = 489;
							p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((status/256) & 0xFF), (byte)((status%256) & 0xFF));

						}
						else
						{
							// Function code 5 switches coil 134 + chIndex, for example coil 0x86
							// for channel 0.
							regAddr = 5;
							if (status == 0)					
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 00", io.netAddress, regAddr, (byte)((byte)(134 + chIndex) & 0xFF));
						else 
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, (byte)((byte)(134 + chIndex) & 0xFF));
						}

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}					
					}
					else
					{						
						if (io.module.ID == "7084")
						{
							// Module 7084 writes the status as a register value through
							// modWriteInt.
							nError = ModFun.modWriteInt(io,ref p,numReg,status);
						}
						else
						{
							// Any nonzero status switches the coil on.
							if (status == 0)
								nError = ModFun.modWriteSingleCoil(io,ref p,numReg, false);
							else
								nError = ModFun.modWriteSingleCoil(io,ref p,numReg, true); 
						}
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads counting enable and mirrors it into each channel's ChEnable. An eight-channel
		/// module reads a 2-hex-digit mask in which bit i is channel i; other modules read a single
		/// digit.
		/// </summary>
		public static short GetCounterStatus_CF(CIO io, ref CmdDebug p, short chIndex, ref short status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;
						
			p = new CmdDebug("");  
			p.cmdType = 10; 
			if (chIndex == -1)
				p.cmdName = "COUNTER_ENABLE_STATUS";
			else
				p.cmdName = Var.CHStr(chIndex) + "COUNTER_ENABLE_STATUS";
			


			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
				
				if(io.module.moduleType == -1)
				{
                 if (io.module.cfCh == 8)
                 {
                     // For example netAddress 1 gives "$016".
                     cmdprotocol = string.Format("${0:X2}6", io.netAddress);
                 }
                 else
                 {
                     // For example netAddress 1 and chIndex 2 give "$0152".
                     cmdprotocol = string.Format("${0:X2}5{1:X1}", io.netAddress, chIndex);
                 }
				}
				else
				{
					cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}5", io.netAddress, io.slotLocate, chIndex);
				}
				
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					string itemName = string.Empty;

					// These keys match those SetCounterStatus_CF stores under.
					if (chIndex == -1)
						itemName = "ENABLE_COUNTSTATUS";
					else
						itemName = String.Format("CH{0}_COUNT_STATUS", chIndex);
					
					listResponse = io.GetCmd(itemName, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						// The rewrite below stores "245", the data and "21F". The module entry
						// "245A521F" holds "A5" at index 3, and the channel entry "2452121F" holds
						// "1" at index 4, after channel digit 2.
						string checksumName = string.Empty;

						// The module-wide entry keeps the mask at index 3 (2 characters); a
						// channel entry keeps its digit at index 4, after the channel number.
						if (chIndex == -1)
								checksumName = listResponse.Substring(3,2);
						else
								checksumName = listResponse.Substring(4,1);

						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{							 
						
						// For remote8K eight-channel modules the reply is read as one digit and
						// applied to chIndex.
						if (io.module.cfCh == 8 && !io.module.remote8K)
						{
							// For example "!01A5" gives 0xA5.
							status = Convert.ToInt16(protocolResponse.Substring(3,2),16);

						    byte[] statusArr = new byte[io.module.cfCh];
						    // Utility.toBinary expands status into cfCh entries of statusArr.
						    Utility.toBinary((uint)status, io.module.cfCh, statusArr);
						    for (short i = 0; i < io.module.cfCh; i++)
						    {
							    if (statusArr[i] == 1)
								    io.module.piPattern[i].ChEnable = true;
							    else
								    io.module.piPattern[i].ChEnable = false;
						    }
						}
						else
						{
							// The digit is read as hex, and only 1 enables the channel.
							status = Convert.ToInt16(protocolResponse.Substring(3,1),16);
							if (status == 1)
								io.module.piPattern[chIndex].ChEnable = true;
							else
                                io.module.piPattern[chIndex].ChEnable = false;
						}

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            listIndexer = -1;
                            string itemName = string.Empty;

                            // resp5 is the reply after the address, for example "A5".
                            string resp5 = protocolResponse.Substring(3);

                            string listResponse2 = string.Empty;
                            if (chIndex == -1)
                            {
                                itemName = "ENABLE_COUNTSTATUS";
                                listResponse2 = io.GetCmd(itemName, ref listIndexer);
                                listResponse2 = String.Format("245{0}21F", resp5);
                            }
                            else
                            {
                                itemName = string.Format("CH{0}_COUNT_STATUS", chIndex);
                                listResponse2 = io.GetCmd(itemName, ref listIndexer);
                                listResponse2 = String.Format("245{0}{1}21F", chIndex, resp5);
                            }
                            string Response2 = io.UpdateCmd(ref listIndexer, itemName, listResponse2);

                            // The description shows status as 2 hex digits plus "h", for example
                            // "A5h".
                            io.UpdateDescr(ref io, itemName, status.ToString("X2") + "h");
                        }

						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 1;
				ushort numReg = 0;
				string strFormat = string.Empty;

				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					if (io.module.ID == "7084")
					{
						// Function code 3 reads one register at 489, for example "01 03 01 E9 00
						// 01".
						regAddr = 3;
						numReg = 489;

						short cf = 1;
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF));

					}
					else
					{
						regAddr = 1;
						// Function code 1 reads coil 134 + chIndex, for example "01 01 00 86 00
						// 01" for channel 0.
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)((byte)(134 + chIndex) & 0xFF));
					}

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// Function 3 returns a 16-bit register, while coil reads use only the
						// first data byte.
						if (regAddr == 3)
							status = (short)(byteResult[3] * 256 + byteResult[4]);
						else
							status = byteResult[3];
						
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}					
				}
				else
				{						
					// Only these two IDs read a register; the others read one coil.
					if (io.module.ID == "7084" || io.module.ID == "XV484")
					{
						UInt16 regValue = 0;
						nError = ModFun.modReadInt(io,ref p, regAddr, numReg, ref regValue);
						if (nError == 0)
						{
							status = (short)regValue;
						}
					}
					else
					{
						byte[] valRead = new byte[1];
						
						short val = 1;
						nError =  ModFun.modReadCoils(io,ref p,regAddr,numReg,val,1,valRead);
						if (nError == 0)
						{							
							status = valRead[0];
							nError = 0;
						}
					}
				}
                
                // The ChEnable mirroring runs even when the read failed, using whatever status
                // holds.
                if (io.module.cfCh == 8)
                {

                    byte[] statusArr = new byte[io.module.cfCh];
                    Utility.toBinary((uint)status, io.module.cfCh, statusArr);
                    for (short i = 0; i < io.module.cfCh; i++)
                    {
                        if (statusArr[i] == 1)
                            io.module.piPattern[i].ChEnable = true;
                        else
                            io.module.piPattern[i].ChEnable = false;
                    }
                }
                else
                {
                    // With chIndex -1 on a module that is not eight-channel, this index throws.
                    if (status == 1)
                        io.module.piPattern[chIndex].ChEnable = true;
                    else
                        io.module.piPattern[chIndex].ChEnable = false;
                }
                // The description is written after both outcomes.
                io.UpdateDescr(ref io, p.cmdName, status.ToString("X2") + "h");
			}
			return nError;
		}

		/// <summary>
		/// Sets the isolation mode of the inputs. Values 0 to 3 are for the module as a whole,
		/// whatever chIndex is.
		/// </summary>
		public static short SetInputSignalMode_CF(CIO io, ref CmdDebug p, short chIndex, short isolate)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;		
	
			// p is not replaced, so the caller's record is reused.
			p.cmdType = 11; 
			p.cmdName = Var.CHStr(chIndex) + "INPUT_SIGNAL";			
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and isolate 2 give "$01B2".
						cmdprotocol = string.Format("${0:X2}B{1:X1}", io.netAddress, isolate);
					}
					else
					{
						// Slot modules add "S", the slot and a doubled "B", for example
						// "$01S3BB2".
						cmdprotocol = string.Format("${0:X2}S{1:X1}BB{2:X1}",io.netAddress,io.slotLocate,isolate);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						// The list key is "INPUT_MODE", the one GetInputSignalMode_CF reads.
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "INPUT_MODE", cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// regAddr starts as function code 15 for the fallback frame.
					ushort regAddr = 15;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// The Modbus bit order is the reverse of the ASCII code: 1 maps to 3 and 3
						// maps to 1, while 0 and 2 stay the same. Values outside 0 to 3 leave
						// p.cmd unchanged.
						switch (isolate)
						{
							case 0:
								// Each case writes two coils from 0x80. For example isolate 1 with
								// regAddr still 15 gives "01 0F 00 80 00 02 01 03".
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 01 00", io.netAddress, regAddr, (byte)(128));
								break;
							case 1:
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 01 03", io.netAddress, regAddr, (byte)(128));
								break;
							case 2:
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 01 02", io.netAddress, regAddr, (byte)(128));
								break;
							case 3:
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 01 01", io.netAddress, regAddr, (byte)(128));
								break;
						}						
						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] bitValue = new byte[1];
						// The value 2 sits in the count position, matching the two coils.
						short bitAddr = 2;
						
						switch (isolate)
						{
							case 0:
								bitValue[0] = 0;
								break;
							case 1:
								bitValue[0] = 3;
								break;
							case 2:
								bitValue[0] = 2;
								break;
							case 3:
								bitValue[0] = 1;
								break;
						}

						nError = ModFun.modWriteCoils(io,ref p,numReg,bitAddr,1,bitValue);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
			
		}

		/// <summary>
		/// Reads the isolation mode and converts the Modbus bit order back to the ASCII code. The
		/// description text gives the per-channel meaning of each code.
		/// </summary>
		public static short GetInputSignalMode_CF(CIO io, ref CmdDebug p, short chIndex, ref short signal)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;

			string[] isolateStr = new string[]{"Non_Isolate","Isolate"};
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			// p is not replaced, so the caller's record is reused.
			p.cmdType = 10; 
			p.cmdName = Var.CHStr(chIndex) + "INPUT_SIGNAL";

			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				
				string protocolResponse = string.Empty;
				string protocolResponse1 = string.Empty;

				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 gives "$01B".
					cmdprotocol = string.Format("${0:X2}B", io.netAddress);
				}
				else
				{
					cmdprotocol = string.Format("${0:X2}S{1:X1}BB", io.netAddress, io.slotLocate);
				}
			
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					listResponse = io.GetCmd("INPUT_MODE", ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						// For example the entry "24B221F" gives "2".
						string checksumName = listResponse.Substring(3,1);

						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
						// The digit is read as hex.
						signal = Convert.ToInt16(protocolResponse.Substring(3,1),16);
						
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = io.GetCmd("INPUT_MODE", ref listIndexer);
							string cs = protocolResponse.Substring(3);
							// The entry is rewritten in the layout read above: "24", "B", the
							// digit and "21F".
							listResponse = String.Format("24B{0}21F", cs);

							string Ret = io.UpdateCmd(ref listIndexer, "INPUT_MODE", listResponse);

							switch (signal)
							{
								case 0:
									io.UpdateDescr(ref io, "INPUT_MODE", "CH:0 Non-Isolated, CH:1 Non-Isolated");
									break;
								case 1:
									io.UpdateDescr(ref io, "INPUT_MODE", "CH:0 Isolated, CH:1 Isolated");
									break;
								case 2:
									io.UpdateDescr(ref io, "INPUT_MODE", "CH:0 Non-Isolated, CH:1 Isolated");
									break;
								case 3:
									io.UpdateDescr(ref io, "INPUT_MODE", "CH:0 Isolated, CH:1 Non-Isolated");
									break;
							}
						}
						nError = 0;
					}
					else
						nError = 12;

				}
			}
			else
			{
				// regAddr starts as function code 2, which the fallback below uses.
				ushort regAddr = 2;
				ushort numReg = 0;
				string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 2;
					// Function code 2 reads the two inputs at 0x80, for example "01 02 00 80 00
					// 02".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, regAddr, (byte)(128));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{			
						// The switch undoes the reordering the write applies: raw 1 gives 3 and
						// raw 3 gives 1.
						switch (byteResult[3])
						{							
							case 0:
								signal = 0;
								break;
							case 1:
								signal = 3;
								break;
							case 2:
								signal = 2;
								break;
							case 3:
								signal = 1;
								break;
							default:
								nError = 13;
								break;
						}
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						// This overwrites the 13 set by the default case, so an unknown value is
						// reported as success with signal unchanged.
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{
					byte[] valRead = new byte[1];
					short addr = 2;
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,addr,1,valRead);
					if(nError == 0)
					{
						switch (valRead[0])
						{
							case 0:
								signal = 0;
								break;
							case 1:
								signal = 3;
								break;
							case 2:
								signal = 2;
								break;
							case 3:
								signal = 1;
								break;
							default:
								nError = 13;
								break;
						}
						nError = 0;
					}
				}
				// This runs after both outcomes. A signal outside 0 to 3 leaves the description
				// alone.
				switch (signal)
				{
					case 0:
						io.UpdateDescr(ref io, p.cmdName, "CH:0 Non-Isolated, CH:1 Non-Isolated");
						break;
					case 1:
						io.UpdateDescr(ref io, p.cmdName, "CH:0 Isolated, CH:1 Isolated");
						break;
					case 2:
						io.UpdateDescr(ref io, p.cmdName, "CH:0 Non-Isolated, CH:1 Isolated");
						break;
					case 3:
						io.UpdateDescr(ref io, p.cmdName, "CH:0 Isolated, CH:1 Non-Isolated");
						break;
				}
			}
			return nError;
		}

		/// <summary>
		/// Sets the trigger voltage for the low (hilo 0) or high level. The value is sent in tenths
		/// of a volt as 2 decimal digits. For example 2.4 V becomes "24". Above 5.0 V returns 20
		/// and a negative value returns 19.
		/// </summary>
		public static short SetTriggerLevelVolt_CF(CIO io, ref CmdDebug p, byte hilo, float trigger)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
			short voltX10 = 0;

			p.cmdType = 11;    
			// Var.HiLoStr[hilo] gives the name prefix, so hilo must be a valid index into that
			// array.
			p.cmdName = Var.HiLoStr[hilo] + "TRIGGER_LEVEL_VOLTAGE";
		
			// The limit is tested on the scaled value: 5.0 V gives 50 and passes, while 5.1 V
			// gives 51 and returns 20.
			float Vx10 = trigger * 10;

			if (Vx10 > 50)
				return 20;
			if (trigger < 0)
				return 19;

			// Casting to short truncates, so 2.49 V is sent as 24.
			voltX10 = (short)Vx10;
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						if (hilo == 0)
						{
							// For example 2.4 V with netAddress 1 gives "$011L24". D2 pads 0.5 V
							// to "05".
							cmdprotocol = string.Format("${0:X2}1L{1:D2}", io.netAddress, voltX10);
						}
						else
						{
							cmdprotocol = string.Format("${0:X2}1H{1:D2}", io.netAddress, voltX10);
						}
					}
					else
					{
						if (hilo == 0)
						{
							cmdprotocol = string.Format("${0:X2}S{1:X1}1L{2:D2}", io.netAddress, io.slotLocate, voltX10);
						}
						else
						{
							cmdprotocol = string.Format("${0:X2}S{1:X1}1H{2:D2}", io.netAddress, io.slotLocate, voltX10);
						}
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						// The low and high levels are stored under separate list keys.
						if (hilo == 0)
							io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "LOW_TRIGGER_LEVEL", cmd, ref listResponse);
						else
							io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "HIGH_TRIGGER_LEVEL", cmd, ref listResponse);

						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 6;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// Function code 6 writes a single register. For example hilo 1 and 2.4 V
						// give "01 06 00 A3 00 18".
						regAddr = 6;
						// The fallback writes a single register at 162 + hilo with function 6.
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", io.netAddress, regAddr, (byte)(162 + hilo), (byte)((voltX10 / 256) & 0xFF), (byte)((voltX10 % 256) & 0xFF));
						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						// The mapped path writes the tenths value as is.
						nError = ModFun.modWriteInt(io, ref p, numReg, voltX10);						
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;			
		}

		/// <summary>
		/// Reads the trigger voltage: 2 decimal digits divided by 10. For example "24" gives 2.4.
		/// </summary>
		public static short GetTriggerLevelVolt_CF(CIO io, ref CmdDebug p, byte hilo, ref float trigger)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;

			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;

			// p is not replaced, so the caller's record is reused.
			p.cmdType = 10;    
			p.cmdName = Var.HiLoStr[hilo] + "TRIGGER_LEVEL_VOLTAGE";

			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string protocolResponse = string.Empty;

				if(io.module.moduleType == -1)
				{
					if (hilo == 0)
					{
						// For example netAddress 1 gives "$011L".
						cmdprotocol = string.Format("${0:X2}1L",io.netAddress);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}1H",io.netAddress);
					}
				}
				else
				{
					if (hilo == 0)
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}1L",io.netAddress, io.slotLocate);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}1H",io.netAddress, io.slotLocate);
					}
				}
			
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					string itemName = string.Empty;
					if (hilo == 0)
						itemName = "LOW_TRIGGER_LEVEL";
					else
						itemName = "HIGH_TRIGGER_LEVEL";
					
					listResponse = io.GetCmd(itemName, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						// For example the entry "241L2421F" gives "24" and the reply "!0124".
						string checksumName = listResponse.Substring(4,2);

						protocolResponse = string.Format("{0}{1:X2}{2}", chName, io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
						// Var.provider keeps the parse independent of the machine's locale.
						trigger =Convert.ToSingle(protocolResponse.Substring(3,2),Var.provider)/10 ;
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							string itemName = string.Empty;
							listResponse = string.Empty;
							listResponse2 = string.Empty;

							string cs = protocolResponse.Substring(3);
							if (hilo == 0)
							{
								itemName ="LOW_TRIGGER_LEVEL";
								listResponse = io.GetCmd(itemName, ref listIndexer);
								// The entry is rewritten in the layout read above: "24", "1L", the
								// two digits and "21F".
								listResponse = String.Format("241L{0}21F", cs);
								listResponse2 = io.UpdateCmd(ref listIndexer, itemName, listResponse);
							}
							else
							{
								itemName = "HIGH_TRIGGER_LEVEL";
								listResponse = io.GetCmd(itemName, ref listIndexer);
								listResponse = String.Format("241H{0}21F", cs);
								listResponse2 = io.UpdateCmd(ref listIndexer, itemName, listResponse);
							}

							// The description is the float text plus "V", for example "2.4V".
							io.UpdateDescr(ref io, itemName, trigger.ToString()+"V");
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
					// For example hilo 0 gives "01 03 00 A2 00 01".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)(162 + hilo));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// For example bytes 00 18 give 24, so trigger becomes 2.4.
						ushort retVal = (ushort)((ushort)(byteResult[3] * 256) + byteResult[4]);
						trigger = retVal / 10f;

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					ushort retVal = 0;
					nError = ModFun.modReadInt(io,ref p,regAddr,numReg,ref retVal);
					if (nError == 0)
					{
						trigger = retVal / 10f;
						nError = 0;
					}						
				}
				// This runs after both outcomes.
				io.UpdateDescr(ref io, p.cmdName, trigger.ToString()+"V");
			}
			return nError;		
		}


		/// <summary>
		/// Sets the minimum signal width for the low or high level as 5 decimal digits. For example
		/// 100 becomes "00100". Modbus writes one register at 160 + hilo, so widths above 65535
		/// lose their upper bits.
		/// </summary>
		public static short SetMinSignalWidth_CF(CIO io, ref CmdDebug p, byte hilo, UInt32 width)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;
			p.cmdName = Var.HiLoStr[hilo] + "SIGNAL_WIDTH";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						if (hilo == 0)
						{
							// For example netAddress 1 and width 100 give "$010L00100".
							cmdprotocol = string.Format("${0:X2}0L{1:D5}", io.netAddress, width);
						}
						else
						{
							cmdprotocol = string.Format("${0:X2}0H{1:D5}", io.netAddress, width);
						}
					}
					else
					{
						if (hilo == 0)
						{
							cmdprotocol = string.Format("${0:X2}S{1:X1}0L{2:D5}", io.netAddress, io.slotLocate, width);
						}
						else
						{
							cmdprotocol = string.Format("${0:X2}S{1:X1}0H{2:D5}", io.netAddress, io.slotLocate, width);
						}
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						// The high level is stored under "HIGH_LEVEL_MAX_WIDTH", the key
						// GetMinSignalWidth_CF uses for hilo 1.
						if (hilo == 0)
							io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "LOW_LEVEL_MIN_WIDTH", cmd, ref listResponse);
						else
							io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), "HIGH_LEVEL_MAX_WIDTH", cmd, ref listResponse);

						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
					ushort numReg = 0;
					string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						// Function code 6 writes one register. For example width 300 at hilo 0
						// gives "01 06 00 A0 01 2C".
						regAddr = 6;
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", 
							io.netAddress, regAddr, (byte)(160 + hilo), (byte)((width / 256) & 0xFF), (byte)((width % 256) & 0xFF));
						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						// The mapped path passes width cast to short.
						nError = ModFun.modWriteInt(io, ref p, numReg, (short)width);					
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;	
		}

		/// <summary>
		/// Reads the signal width as 5 decimal digits. The description uses "ms".
		/// </summary>
		public static short GetMinSignalWidth_CF(CIO io, ref CmdDebug p, byte hilo, ref UInt32 width)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
			
			p.cmdType = 10; 
			p.cmdName = Var.HiLoStr[hilo] + "SIGNAL_WIDTH";

			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string protocolResponse = string.Empty;

				if(io.module.moduleType == -1)
				{
					if (hilo == 0)
					{
						cmdprotocol = string.Format("${0:X2}0L",io.netAddress);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}0H",io.netAddress);
					}
				}
				else
				{
					if (hilo == 0)
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}0L",io.netAddress, io.slotLocate);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}0H",io.netAddress, io.slotLocate);
					}
				}
			
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					string itemName = string.Empty;
					if (hilo == 0)
						itemName = "LOW_LEVEL_MIN_WIDTH";
					else
						itemName = "HIGH_LEVEL_MAX_WIDTH";
					listResponse = io.GetCmd(itemName, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						// For example the entry "240L0010021F" gives "00100".
						string checksumName = listResponse.Substring(4,5);

						protocolResponse = string.Format("{0}{1:X2}{2}", chName, io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
						// For example "!0100100" gives 100.
						width = Convert.ToUInt32(protocolResponse.Substring(3,5));
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = String.Empty;
							listResponse1 = String.Empty;
							string cs = protocolResponse.Substring(3);
							if (hilo == 0)
							{
								listResponse = io.GetCmd("LOW_LEVEL_MIN_WIDTH", ref listIndexer);
								// The entry is rewritten as "24", "0L", the five digits and "21F".
								listResponse1 = String.Format("240L{0}21F", cs);
								
								listResponse2 = io.UpdateCmd(ref listIndexer, "LOW_LEVEL_MIN_WIDTH", listResponse1);
								io.UpdateDescr(ref io, "LOW_LEVEL_MIN_WIDTH", width.ToString()+"ms");
							}
							else
							{
								listResponse = io.GetCmd("HIGH_LEVEL_MAX_WIDTH", ref listIndexer);
								listResponse1 = String.Format("240H{0}21F", cs);
								
								listResponse2 = io.UpdateCmd(ref listIndexer, "HIGH_LEVEL_MAX_WIDTH", listResponse1);
								io.UpdateDescr(ref io, "HIGH_LEVEL_MAX_WIDTH", width.ToString()+"ms");
							}
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 3;
					// For example hilo 1 gives "01 03 00 A1 00 01".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)(160 + hilo));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						// For example bytes 01 2C give 300.
						width = (UInt32)byteResult[3] * 256 + byteResult[4];

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					
					ushort retVal = 0;
					nError = ModFun.modReadInt(io,ref p,regAddr,numReg,ref retVal);
					if (nError == 0)
					{
						width = retVal;
						nError = 0;
					}						
				}
				// This runs after both outcomes and shows the width plus "ms".
				io.UpdateDescr(ref io, p.cmdName, width.ToString()+"ms");
			}
			return nError;
		}
		
		/// <summary>
		/// Sets the gate mode as one hex digit. Modbus writes 2 coils at 130 with the mode as the
		/// bit pattern.
		/// </summary>
		public static short SetGateMode_CF(CIO io, ref CmdDebug p, short mode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
		
			p.cmdType = 11;
			p.cmdName = "GATE_MODE";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and mode 2 give "$01A2".
						cmdprotocol = string.Format("${0:X2}A{1:X1}", io.netAddress, mode);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}A{2:X1}",io.netAddress,io.slotLocate,mode);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = "GATE_MODE";

						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 15;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 15;
						// For example mode 2 gives "01 0F 00 82 00 02 01 02", which writes two
						// coils from 130 (0x82).
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02 01 {3:X2}",
							io.netAddress, 
							regAddr,
							(byte)((byte)(130) & 0xFF),
							(byte)((mode & 0xFF)));
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] bitValue = new byte[1];
						// The mode becomes the bit pattern of the two coils.
						bitValue[0] = (byte)mode;
						short bitAddr = 2;
						
						nError = ModFun.modWriteCoils(io,ref p,numReg,bitAddr,1,bitValue);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the gate mode. The description indexes gateMode, so values above 2 throw.
		/// </summary>
		public static short GetGateMode_CF(CIO io, ref CmdDebug p, ref short mode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string[] gateMode = new string[]{"Low Active","High Active","None"};
			
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "GATE_MODE";
			
			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string protocolResponse = string.Empty;

				if(io.module.moduleType == -1)
				{
					cmdprotocol = string.Format("${0:X2}A", io.netAddress);
				}
				else
				{
					cmdprotocol = string.Format("${0:X2}S{1:X1}A", io.netAddress, io.slotLocate);
				}
			
				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					string itemName = string.Empty;

					itemName = "GATE_MODE";
					listResponse = io.GetCmd(itemName, ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
                        // For example the entry "24A121F" gives "1".
                        string checksumName = listResponse.Substring(3,1);
                        
                        protocolResponse = string.Format("{0}{1:X2}{2}", chName, io.netAddress, checksumName);						
					
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
						// The digit is read as decimal.
						mode = Convert.ToInt16(protocolResponse.Substring(3,1));
						
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							string itemName = string.Empty;

							itemName = "GATE_MODE";
							listResponse = io.GetCmd(itemName, ref listIndexer);

							string cs = protocolResponse.Substring(3);
							// The entry is rewritten as "24", "A", the digit and "21F".
							listResponse = String.Format("24A{0}21F", cs);

							string Ret = io.UpdateCmd(ref listIndexer, itemName, listResponse);

							io.UpdateDescr(ref io, itemName, gateMode[mode]);
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					// For example netAddress 1 gives "01 01 00 82 00 02".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", 
						io.netAddress, 
						regAddr,
						(byte)((byte)(130) & 0xFF));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						mode = byteResult[3];							

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					byte[] valRead = new byte[1];
					short addr = 2;
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,addr,1,valRead);
					if(nError == 0)
					{
						mode = valRead[0];
						nError = 0;
					}
				}
				// This runs after both outcomes and uses mode as an index into gateMode.
				io.UpdateDescr(ref io, p.cmdName, gateMode[mode]);
			}

			return nError;
		}
		
		/// <summary>
		/// Enables the low-pass filter. Eight-channel modules take a 2-hex-digit per-channel mask.
		/// Module 7084 writes cfCh coils at 0x380; other modules set single coil 138.
		/// </summary>
		public static short SetFilterStatus_CF(CIO io, ref CmdDebug p, short status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;

			p.cmdType = 11; 
			p.cmdName = "LOW_PASS_FILTER_ENABLE_STATUS";			
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
                        if (io.module.cfCh == 8)
                        {
                            // For example status 0xFF gives "$014FF".
                            cmdprotocol = string.Format("${0:X2}4{1:X2}", io.netAddress, status);
                        }
                        else
                        {
                            // For example status 1 gives "$0141".
                            cmdprotocol = string.Format("${0:X2}4{1:X1}", io.netAddress, status);
                        }
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}4{2:X1}", io.netAddress, io.slotLocate, status);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;

						itemName = "FILTER_STATUS";
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;

					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 0;

						if (io.module.ID == "7084")
						{
							regAddr = 15;
							numReg = 896; // 0x380
							short cf = io.module.cfCh;
							short setting = 1;
							// For example cfCh 4 and status 0x0F give "01 0F 03 80 00 04 01 0F":
							// start 0x380, count 4, one data byte, then the mask.
							p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2} {6:X2} {7:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF), setting, status);

						}
						else
						{
							regAddr = 5;
							// Coil 138 (0x8A) is switched on with FF00 or off with 0000.
							if (status == 0)
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 00", io.netAddress, regAddr, (byte)((byte)(138) & 0xFF));
							else
								p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, (byte)((byte)(138) & 0xFF));
						}
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{
						if (io.module.ID == "7084")
						{
							byte[] valus = new byte[1];
							valus[0] = (byte)status;
							// Module 7084 writes cfCh coils with the status as the mask.
							short bitnum = io.module.cfCh;

							nError = ModFun.modWriteCoils(io,ref p,numReg,bitnum,1,valus);						
						}
						else
						{
							regAddr = 5;
                            if (status == 0)
                                nError = ModFun.modWriteSingleCoil(io, ref p, numReg, false);
                            else
                                nError = ModFun.modWriteSingleCoil(io, ref p, numReg, true); 
						}
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the filter status: a 2-hex-digit mask for eight-channel modules and one decimal
		/// digit otherwise.
		/// </summary>
		public static short GetFilterStatus_CF(CIO io, ref CmdDebug p, ref short status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string protocolResponse = string.Empty;
			string listResponse = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "LOW_PASS_FILTER_ENABLE_STATUS";

			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string listCmd = string.Empty;
			
				if(io.module.moduleType == -1)
				{
                    cmdprotocol = string.Format("${0:X2}4", io.netAddress);
				}
				else
				{
					cmdprotocol = string.Format("${0:X2}S{1:X1}4", io.netAddress, io.slotLocate);
				}

				p.cmd = cmdprotocol;
				if (io.hasOfflineCmdList && !io.module.remote8K)
				{
					listIndexer = -1;
					
					listResponse = io.GetCmd("FILTER_STATUS", ref listIndexer);
					
					if (listResponse == string.Empty || listIndexer < 0)
					{
						nError = 15;
					}
					else
					{
						string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
						string checksumName = string.Empty;
						
                        // For example the entry "244FF21F" gives "FF" on an eight-channel module.
                        if (io.module.cfCh == 8)
                        {
                            checksumName = listResponse.Substring(3,2);
                        }
                        else
                        {
                            checksumName = listResponse.Substring(3,1);
                        }                            

						protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
					                        
						nError = 0;
					}
				}
				if (!io.isOffline)
				{
					nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
				}

				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
					{
                        if (io.module.cfCh == 8)
                        {
                            // The eight-channel reply is read as hex.
                            status = Convert.ToInt16(protocolResponse.Substring(3,2),16);

                        }
                        else
                        {
                            // Other modules reply with one decimal digit.
                            status = Convert.ToInt16(protocolResponse.Substring(3,1));
                        }
						if (io.hasOfflineCmdList && !io.module.remote8K)
						{
							listIndexer = -1;
							listResponse = string.Empty;

							listResponse = io.GetCmd("FILTER_STATUS", ref listIndexer);
							string cs = protocolResponse.Substring(3);
							// The entry is rewritten as "24", "4", the reply data and "21F".
							listResponse = String.Format("244{0}21F", cs);

							string Ret = io.UpdateCmd(ref listIndexer, "FILTER_STATUS", listResponse);

							io.UpdateDescr(ref io, "FILTER_STATUS", status.ToString("X2") + "h");
						}
						nError = 0;
					}
					else
						nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
                ushort numReg = 0;
                string strFormat = string.Empty;

				if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");

					if (io.module.ID == "7084")
					{
						regAddr = 1;
						numReg = 896; // 0x380
						short cf = io.module.cfCh;
						// For example cfCh 4 gives "01 01 03 80 00 04".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress, regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF));

					}
					else
					{
						regAddr = 1;
						// For example netAddress 1 gives "01 01 00 8A 00 01".
						p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)((byte)(138) & 0xFF));
					}

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						status = byteResult[3];
						
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					byte[] valRead = new byte[1];
					short valnum = 1;
					if (io.module.ID == "7084")
					{
						valnum = io.module.cfCh;
					}
					else
					{
						valnum = 1;
					}

					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valnum,1,valRead);
					if (nError == 0)
					{
						status = valRead[0];
					}
					
				}
				// This runs after both outcomes.
				io.UpdateDescr(ref io, p.cmdName, status.ToString("X2") + "h");
			}
			return nError;
		}

		/// <summary>
		/// Sets the frequency gate time by Modbus coil 141 only; ASCII protocols get 13.
		/// </summary>
		public static short SetFreqGateTime_CF(CIO io, ref CmdDebug p, short gateTimeType)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;			
	
			p.cmdType = 11;
			p.cmdName = "FREQ_GATE_TIME";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					// There is no ASCII form, so nothing is sent.
					nError = 13;
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
					ushort numReg = 0;
					string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 5;
						// Coil 141 (0x8D) is switched off by 0 and on by any other value.
						if (gateTimeType == 0)					
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 00", io.netAddress, regAddr, (byte)((byte)(141) & 0xFF));
						else
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, (byte)((byte)(141) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						if (gateTimeType == 0)
							nError = ModFun.modWriteSingleCoil(io,ref p,numReg, false);
						else
							nError = ModFun.modWriteSingleCoil(io,ref p,numReg, true); 
					}
				}
					break;

				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the frequency gate time from coil 141. ASCII returns 13 before anything is sent.
		/// </summary>
		public static short GetFreqGateTime_CF(CIO io, ref CmdDebug p, ref short gateTimeType)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
						
			p.cmdType = 10; 
			p.cmdName = "FREQ_GATE_TIME";

			if (io.useProtocol < 1)
			{
				nError = 13;
			}
			else
			{
				ushort regAddr = 0;
				ushort numReg = 0;
				string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					// For example netAddress 1 gives "01 01 00 8D 00 01".
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)((byte)(141) & 0xFF));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						gateTimeType = byteResult[3];

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					byte[] valRead = new byte[1];
					short valnum = 1;
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valnum,1,valRead);
					if(nError == 0)
					{
						gateTimeType = valRead[0];
					}
					
				}
				// The description is the plain number.
				io.UpdateDescr(ref io, p.cmdName, gateTimeType.ToString());
			}
			

			return nError;
		}



		/// <summary>
		/// Sets the LED mode. The ASCII form exists only for moduleType -1. Modbus uses coil 142.
		/// </summary>
		public static short SetLEDMode_CF(CIO io, ref CmdDebug p, short mode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;  
			p.cmdName = "LED_MODE";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and mode 1 give "$0181".
						cmdprotocol = string.Format("${0:X2}8{1:X1}", io.netAddress, mode);
					}
					else
					{
						// This returns before p.cmd is set.
						return 13;
					}
				
					p.cmd = cmdprotocol;
					// No offline-list entry is made and io.isOffline is not tested here.
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref listResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
			
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 5;
						// Coil 142 (0x8E) is switched off by 0 and on by any other value.
						if (mode == 0)					
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 00", io.netAddress, regAddr, (byte)((byte)(142) & 0xFF));
						else
							p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} FF 00", io.netAddress, regAddr, (byte)((byte)(142) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						if (mode == 0)
							nError = ModFun.modWriteSingleCoil(io,ref p,numReg, false);
						else
							nError = ModFun.modWriteSingleCoil(io,ref p,numReg, true); 
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the LED mode, as one decimal digit in ASCII or from coil 142.
		/// </summary>
		public static short GetLEDMode_CF(CIO io, ref CmdDebug p, ref short mode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
						
			p.cmdType = 10; 
			p.cmdName = "LED_MODE";

			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string protocolResponse = string.Empty;

				if(io.module.moduleType == -1)
				{
					// For example netAddress 1 gives "$018".
					cmdprotocol = string.Format("${0:X2}8", io.netAddress);
				}
				else
				{
					return 13;
				}
			
				p.cmd = cmdprotocol;
				nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);					
				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (protocolResponse[0] == '!')
				    {
					    // The digit is read as decimal.
					    mode = Convert.ToInt16(protocolResponse.Substring(3,1));
					    nError = 0;
				    }
				    else
					    nError = 12;
				}
			}
			else
			{
				ushort regAddr = 0;
                ushort numReg = 0;
                string strFormat = string.Empty;
		
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, regAddr, (byte)((byte)(142) & 0xFF));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						mode = byteResult[3];

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					byte[] valRead = new byte[1];
					short valnum = 1;
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valnum,1,valRead);
					if(nError == 0)
					{
						mode = valRead[0];
					}						
				}
			}
			return nError;
		}
		
		/// <summary>
		/// Sends LED data text as given. The caller must supply text in the format the module
		/// expects; nothing is checked here.
		/// </summary>
		public static short SetLEDData_CF(CIO io, ref CmdDebug p, string data)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;  
			p.cmdName = "LED_DATA";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// data is appended as given, for example "$019" followed by the caller's
						// text.
						cmdprotocol = string.Format("${0:X2}9{1}", io.netAddress, data);
					}
					else
					{
						return 13;
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref listResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
			
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads LED data as 2 hex digits. Other protocol values return 0 without sending anything.
		/// </summary>
		public static short GetLEDData_CF(CIO io, ref CmdDebug p, ref short ledData)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
						
			p.cmdType = 10; 
			p.cmdName = "LED_DATA";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("${0:X2}9", io.netAddress);
					}
					else
					{
						return 13;
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
					    {
						    nError = 12;
					    }
						else
						{
							// For example "!0112" gives 0x12, which is 18.
							ledData = Convert.ToInt16(protocolResponse.Substring(3,2),16);
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}


		/// <summary>
		/// Sets the frequency mode as 2 hex digits. Modbus writes cfCh coils at 0x340.
		/// </summary>
		public static short SetFreqMode_CF(CIO io, ref CmdDebug p, short freqMode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;   
			p.cmdName = "FREQ_MODE";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example freqMode 3 gives "@01FH03". The slot form below starts with
						// '$', so its list lead code is "24" instead of "40".
						cmdprotocol = string.Format("@{0:X2}FH{1:X2}", io.netAddress, freqMode);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}FH{2:X2}",io.netAddress,io.slotLocate,freqMode);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;

						itemName = "MODULE_FREQMODE";
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 15;

						numReg = 832;  // 0x340
						short cf = io.module.cfCh;
						short setting = 1;

						// For example cfCh 4 and freqMode 3 give "01 0F 03 40 00 04 01 03".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2} {6:X2} {7:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF), setting, freqMode);

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valus = new byte[1];
						valus[0] = (byte)freqMode;
						short bitnum = io.module.cfCh;

						nError = ModFun.modWriteCoils(io,ref p,numReg,bitnum,1,valus);						
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the frequency mode. Modbus reads cfCh coils at 0x340, but only the first byte is
		/// kept, so only 8 channels fit.
		/// </summary>
		public static short GetFreqMode_CF(CIO io, ref CmdDebug p, ref short freqMode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string[] isolateStr = new string[]{"Normal","High Speed"};
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "FREQ_MODE";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("@{0:X2}FH", io.netAddress);
					}
					else
					{
						// The slot read starts with '@' and uses plain "H", for example "@01S3H".
						cmdprotocol = string.Format("@{0:X2}S{1:X1}H", io.netAddress, io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{					
						listIndexer = -1;
						string itemName = string.Empty;

						itemName = "MODULE_FREQMODE";
						listResponse = io.GetCmd(itemName, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "40FH0321F" gives "03".
							string checksumName = listResponse.Substring(4,2);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
						else
						{
							// Two hex digits, so "!0103" gives 3.
							freqMode = Convert.ToInt16(protocolResponse.Substring(3,2),16);

							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = string.Empty;
								itemName = "MODULE_FREQMODE";
								
								listResponse2 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								// The entry is rewritten as "40", "FH", the reply data and "21F".
								listResponse = String.Format("40FH{0}21F", cs);
								listResponse1 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

								io.UpdateDescr(ref io, itemName, freqMode.ToString("X2") + "h");
							}
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 1;
	
						numReg = 832;  // 0x340
						short cf = io.module.cfCh;
						// For example cfCh 4 gives "01 01 03 40 00 04".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{							
							freqMode = byteResult[3];
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valRead = new byte[1];
						short valNum = io.module.cfCh;
						nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valNum,1,valRead);
						if(nError == 0)
						{							
							freqMode = valRead[0];
						}						
					}
					// This runs after both outcomes.
					io.UpdateDescr(ref io, p.cmdName, freqMode.ToString("X2")+"h");
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets the frequency timeout as 2 hex digits. Modbus writes register 0xA0.
		/// </summary>
		public static short SetFreqTimeout_CF(CIO io, ref CmdDebug p, short freqTimeout)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;  
			p.cmdName = "FREQ_TIMEOUT";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example freqTimeout 10 gives "@01FT0A".
						cmdprotocol = string.Format("@{0:X2}FT{1:X2}", io.netAddress, freqTimeout);
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}FT{2:X2}",io.netAddress,io.slotLocate,freqTimeout);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;
						
						itemName = "MODULE_FREQTIMEOUT";
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 6;
						
						numReg = 160; //0xA0;
						// Function code 6 writes register 0xA0, for example "01 06 00 A0 00 0A"
						// for 10.
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",io.netAddress, regAddr, numReg/256, numReg%256, (byte)((freqTimeout/256) & 0xFF), (byte)((freqTimeout%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						nError = ModFun.modWriteInt(io,ref p,numReg,freqTimeout);						
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the frequency timeout: 2 hex digits in ASCII, register 0xA0 in Modbus.
		/// </summary>
		public static short GetFreqTimeout_CF(CIO io, ref CmdDebug p, ref short freqTimeout)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
						
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "FREQ_TIMEOUT";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("@{0:X2}FT", io.netAddress);
					}
					else
					{
						cmdprotocol = string.Format("@{0:X2}S{1:X1}FT", io.netAddress, io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						listIndexer = -1;
						string itemName = string.Empty;

						itemName = "MODULE_FREQTIMEOUT";
						listResponse = io.GetCmd(itemName, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "40FT0A21F" gives "0A".
							string checksumName = listResponse.Substring(4,2);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
					    {
						    nError = 12;
					    }
					    else
					    {
						    // For example "!010A" gives 10.
						    freqTimeout = Convert.ToInt16(protocolResponse.Substring(3,2),16);
							
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = string.Empty;
								itemName = "MODULE_FREQTIMEOUT";
								
								listResponse2 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								listResponse = String.Format("40FT{0}21F", cs);
								listResponse1 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

								io.UpdateDescr(ref io, itemName, freqTimeout.ToString());
							}
					    }
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 3;
						numReg = 160; //0xA0;

						short cf = 1;
						// This reads one register at 0xA0, for example "01 03 00 A0 00 01".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", 
							io.netAddress, 
							regAddr,
							numReg/256,
							numReg%256, 
							(byte)((cf/256) & 0xFF), 
							(byte)((cf%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							freqTimeout = (short)(byteResult[3] * 256 + byteResult[4]);

							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{												
						ushort val = 0;
						nError = ModFun.modReadInt(io,ref p,regAddr,numReg,ref val);
						if(nError == 0)
						{
							freqTimeout = (short)val;							
						}						
					}
					// This runs after both outcomes.
					io.UpdateDescr(ref io, p.cmdName, freqTimeout.ToString());
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets the input XOR mask as 2 hex digits. Modbus writes cfCh coils at 0x3A0.
		/// </summary>
		public static short SetXOR_CF(CIO io, ref CmdDebug p, short xor)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;  
			p.cmdName = "CF_XOR";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example xor 0x0F gives "$01X0F".
						cmdprotocol = string.Format("${0:X2}X{1:X2}", io.netAddress, xor);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}X{2:X2}",io.netAddress,io.slotLocate,xor);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;
						
						itemName = "MODULE_XOR";
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 15;
						
						numReg = 928; // 0x3A0
						short cf = io.module.cfCh;
						short setting = 1;

						// For example cfCh 4 and xor 0x0F give "01 0F 03 A0 00 04 01 0F".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2} {6:X2} {7:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF), setting, xor);
  						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valus = new byte[1];
						valus[0] = (byte)xor;
						short bitnum = io.module.cfCh;
						nError = ModFun.modWriteCoils(io,ref p,numReg,bitnum,1,valus);
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the XOR mask. Only the first 8 coils survive the one-byte buffer.
		/// </summary>
		public static short GetXOR_CF(CIO io, ref CmdDebug p, ref short xor)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "CF_XOR";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("${0:X2}X", io.netAddress);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}X", io.netAddress, io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						listIndexer = -1;
						string itemName = string.Empty;

						itemName = "MODULE_XOR";
						listResponse = io.GetCmd(itemName, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "24X0F21F" gives "0F", read from index 3
							// because "24X" has no channel digit.
							string checksumName = listResponse.Substring(3,2);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
					    {
						    nError = 12;
					    }
					    else
					    {
						    // Two hex digits, so "!010F" gives 15.
						    xor = Convert.ToInt16(protocolResponse.Substring(3,2),16);
							
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = string.Empty;
								itemName = "MODULE_XOR";
								
								listResponse2 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								// The entry is rewritten as "24", "X", the reply data and "21F".
								listResponse = String.Format("24X{0}21F", cs);
								listResponse1 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

								io.UpdateDescr(ref io, itemName, xor.ToString("X2") + "h");
							}
					    }
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 1;
	
						numReg = 928; // 0x3A0
						short cf = io.module.cfCh;
						// For example cfCh 4 gives "01 01 03 A0 00 04".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{							
							xor = byteResult[3];
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valRead = new byte[1];
						short valNum = io.module.cfCh;
						nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valNum,1,valRead);
						if(nError == 0)
						{							
							xor = valRead[0];
						}						
					}
					io.UpdateDescr(ref io, p.cmdName, xor.ToString("X2") + "h");
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets stop-on-overflow per channel as 2 hex digits. Modbus writes cfCh coils at 0x360.
		/// </summary>
		public static short SetStopCntOnOvflow_CF(CIO io, ref CmdDebug p, short ovf)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;   
			p.cmdName = "STOP_ON_OVERFLOW";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example ovf 3 gives "@01SC03". The slot form below starts with '$'.
						cmdprotocol = string.Format("@{0:X2}SC{1:X2}", io.netAddress, ovf);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}SC{2:X2}",io.netAddress,io.slotLocate,ovf);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;
						
						itemName = "MODULE_STOPONOVERFLOW";
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;	
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 15;
						
						numReg = 864; // 0x360
						short cf = io.module.cfCh;
						short setting = 1;

						// For example cfCh 4 and ovf 3 give "01 0F 03 60 00 04 01 03".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2} {6:X2} {7:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF), setting, ovf);
  						
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valus = new byte[1];
						valus[0] = (byte)ovf;
						short bitnum = io.module.cfCh;
						nError = ModFun.modWriteCoils(io,ref p,numReg,bitnum,1,valus);						
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads the stop-on-overflow mask.
		/// </summary>
		public static short GetStopCntOnOvflow_CF(CIO io, ref CmdDebug p, ref short ovf)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = "STOP_ON_OVERFLOW";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("@{0:X2}SC", io.netAddress);
					}
					else
					{
						// The slot read starts with '@', while the slot write starts with '$'.
						cmdprotocol = string.Format("@{0:X2}S{1:X1}SC", io.netAddress, io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						listIndexer = -1;
						string itemName = string.Empty;

						itemName = "MODULE_STOPONOVERFLOW";
						listResponse = io.GetCmd(itemName, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "40SC0321F" gives "03".
							string checksumName = listResponse.Substring(4,2);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
					    {
						    nError = 12;
					    }
					    else
					    {
						    ovf = Convert.ToInt16(protocolResponse.Substring(3,2),16);
							
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = string.Empty;
								itemName = "MODULE_STOPONOVERFLOW";
								
								listResponse2 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								// The entry is rewritten as "40", "SC", the reply data and "21F".
								listResponse = String.Format("40SC{0}21F", cs);
								listResponse1 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

								io.UpdateDescr(ref io, itemName, ovf.ToString("X2") + "h");
							}
					    }
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;	
			
					if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 1;
	
						numReg = 864; // 0x360
						short cf = io.module.cfCh;
						// For example cfCh 4 gives "01 01 03 60 00 04".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", io.netAddress,regAddr,numReg/256,numReg%256, (byte)((cf/256) & 0xFF), (byte)((cf%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{							
							ovf = byteResult[3];
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						byte[] valRead = new byte[1];
						short valNum = io.module.cfCh;
						nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,valNum,1,valRead);
						if(nError == 0)
						{							
							ovf = valRead[0];
						}						
					}
					io.UpdateDescr(ref io, p.cmdName, ovf.ToString("X2") + "h");
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}
		
		/// <summary>
		/// Sets a channel's low-pass filter time as 5 decimal digits. The Modbus register is shared
		/// by channel pairs (0xA1 for channels 0-1, 0xA2 for 2-3, 0xA3 for 4-7), so one write
		/// covers several channels.
		/// </summary>
		public static short SetLowPassFilter_CF(CIO io, ref CmdDebug p, short chIndex, int filter)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;

			p.cmdType = 11;
			// This name differs from the list key used below, which has the form
			// "CH{n}_LOWPASS_FILTERTIME".
			p.cmdName = "CH" + chIndex.ToString() + "_LOW_PASS_FILTER";
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example chIndex 1 and filter 100 give "$010100100".
						cmdprotocol = string.Format("${0:X2}0{1:X1}{2:D5}", io.netAddress, chIndex, filter);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}0{3:D5}",io.netAddress,io.slotLocate,chIndex,filter);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;
						
						itemName = string.Format("CH{0}_LOWPASS_FILTERTIME" ,chIndex);
						io.SetCmd(ref nIndex, string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);

						if (nIndex < 0)
							nError = 15;
						else 
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref listResponse, ref retTime);
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 6;
						// The value 161 remains for any chIndex outside 0 to 7.
						numReg = 161; //0xA1;
						switch (chIndex)
						{
							case 0:  // 0xA1
							case 1:  // 0xA1
								numReg = 161;
								break;
							case 2:
							case 3:  // 0xA2
								numReg = 162;
								break;
							case 4:
							case 5:
							case 6:
							case 7:  // 0xA3
								numReg = 163;
								break;
						}
						// For example chIndex 3 and filter 500 give "01 06 00 A2 01 F4".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",io.netAddress, regAddr, numReg/256, numReg%256, (byte)((filter/256) & 0xFF), (byte)((filter%256) & 0xFF));

						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{						
						// The mapped path passes filter cast to short.
						nError = ModFun.modWriteInt(io,ref p,numReg,(short)filter);						
					}
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}

		/// <summary>
		/// Reads a channel's filter time as 5 decimal digits.
		/// </summary>
		public static short GetLowPassFilter_CF(CIO io, ref CmdDebug p, short chIndex, ref int filter)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = 10; 
			p.cmdName = Var.CHStr(chIndex) + "LOW_PASS_FILTER";
			listResponse1 = Var.CHStr(chIndex) + "LOW_PASS_FILTER";
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = string.Format("${0:X2}0{1:X1}", io.netAddress, chIndex);
					}
					else
					{
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}0", io.netAddress, io.slotLocate, chIndex);
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						listIndexer = -1;
						
						// This key is the one SetLowPassFilter_CF stores under.
						listResponse1 = string.Format("CH{0}_LOWPASS_FILTERTIME" ,chIndex);
						listResponse = io.GetCmd(listResponse1, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "24010010021F" for channel 1 gives "00100".
							string checksumName = listResponse.Substring(4,5);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
							nError = 12;
						else
						{
							// For example "!0100100" gives 100.
							filter = Convert.ToUInt16(protocolResponse.Substring(3,5));
							
							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = String.Format("CH{0}_LOWPASS_FILTERTIME", chIndex);
								
								listResponse2 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								// The entry is rewritten as "24", "0", the channel, the value and
								// "21F", matching the read above.
								listResponse = String.Format("240{0}{1}21F", chIndex,cs);
								listResponse1 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

								io.UpdateDescr(ref io, itemName, filter.ToString());
							}
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					ushort regAddr = 0;
                    ushort numReg = 0;
                    string strFormat = string.Empty;
			
					if(!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regAddr, ref numReg))
					{
						Document.TLog(io.module.ID, p.cmdName + " not supported");
						regAddr = 3;
						numReg = 161; //0xA1;
						switch (chIndex)
						{
							case 0:  // 0xA1
							case 1:  // 0xA1
								numReg = 161;
								break;
							case 2:
							case 3:  // 0xA2
								numReg = 162;
								break;
							case 4:
							case 5:
							case 6:
							case 7:  // 0xA3
								numReg = 163;
								break;
						}
						
						ushort valnum = 1;
						// For example chIndex 2 gives "01 03 00 A2 00 01".
						p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",io.netAddress, regAddr, numReg/256, numReg%256, (byte)((valnum/256) & 0xFF), (byte)((valnum%256) & 0xFF));
	
						byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
						byte[] byteResult = new byte[1024];

						nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
						if(nError == 0)
						{
							// A value above 32767 turns negative through the Int16 cast.
							filter = (Int16)(byteResult[3] * 256 + byteResult[4]);

							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
							nError = 0;
						}
						else
						{
							p.responseTime = retTime;
							p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						}
					}
					else
					{												
						ushort val = 0;
						nError = ModFun.modReadInt(io,ref p,regAddr,numReg,ref val);
						if(nError == 0)
						{
							filter = (Int16)val;
							
						}						
					}
					// This runs after both outcomes.
					io.UpdateDescr(ref io, p.cmdName, filter.ToString());
				}
					break;
				default: 
					nError = 13;
					break;
			}
			return nError;
		}
		
		/// <summary>
		/// Restores defaults. Only slot modules have the command; Modbus returns 13.
		/// </summary>
		public static short RecoverDefault_CF(CIO io, ref CmdDebug p)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
	
			// p's name and type are left as the caller set them.
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						return 13;
					}
					else
					{
						// For example slot 3 gives "$01S3XR".
						cmdprotocol = string.Format("${0:X2}S{1:X1}XR",io.netAddress,io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref listResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}

		/// <summary>
		/// Sets the encoder mode per channel as one hex digit. ASCII only.
		/// </summary>
		public static short SetEncoderMode_CF(CIO io, ref CmdDebug p, short chIndex, byte mode)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = 11;    
			p.cmdName = Var.CHStr(chIndex) + "ENCODER_MODE";
			
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example chIndex 1 and mode 2 give "$01D12".
						cmdprotocol = string.Format("${0:X2}D{1:X1}{2:X1}", io.netAddress, chIndex, mode);
					}
					else
					{
						return 13;
					}
				
					p.cmd = cmdprotocol;
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						int nIndex = -1;
						string cmd = cmdprotocol.Substring(3);
						string itemName = string.Empty;
						
						string chd = string.Format("{0:X2}",Convert.ToByte(cmdprotocol[0]));
						// The key "CH{n}_ENCODER_MODE" is what GetEncoderMode_CF reads for
						// channels 0 to 2.
						itemName = "CH" + chIndex.ToString() + "_ENCODER_MODE";
						io.SetCmd(ref nIndex, chd, itemName, cmd, ref listResponse);
						
						if (nIndex < 0)
							nError = 15;
						else
							nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref listResponse, ref retTime);					
					}
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = listResponse;
					
						if (listResponse[0] != '!')
						{
							nError = 12;
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}

		/// <summary>
		/// Broadcasts the synchronize command "#**" with a 20 ms delay. No reply is checked,
		/// because a broadcast normally gets none.
		/// </summary>
		public static short SetSync(CIO io, ref CmdDebug p)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
	
			p.cmdType = 255;
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string listResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						cmdprotocol = "#**";
					}
					else
					{
						return 13;
					}
				
					p.cmd = cmdprotocol;
					// delayTime is set on io and is not restored after the send.
					io.delayTime = 20;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref listResponse, ref retTime);					
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}

        /// <summary>
        /// Reads the write count (5 decimal digits) from slot modules only.
        /// </summary>
        public static short GetWriteCnt(CIO io, ref CmdDebug p, ref ushort cnt)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
				
			p.cmdType = 10;
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						return 13;
					}
					else
					{
						// For example slot 3 gives "$01S3W".
						cmdprotocol = string.Format("${0:X2}S{1:X1}W",io.netAddress,io.slotLocate);
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
						else
						{
							// For example "!0100042" gives 42.
							cnt = Convert.ToUInt16(protocolResponse.Substring(3,5));
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}

        	
		/// <summary>
		/// Reads the Z-index status digit from a slot channel.
		/// </summary>
		public static short Get93ZIndex(CIO io, ref CmdDebug p, short chIndex, ref short status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
				
			p.cmdType = -1;
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						return 13;
					}
					else
					{
						// For example netAddress 1, slot 3 and chIndex 1 give "$01S3C1Z".
						cmdprotocol = string.Format("${0:X2}S{1:X1}C{2:X1}Z",io.netAddress,io.slotLocate,chIndex);
					}
				
					p.cmd = cmdprotocol;
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);					
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
						{
							nError = 12;
						}
						else
						{
							// The digit is read as decimal.
							status = Convert.ToInt16(protocolResponse.Substring(3,1));
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}


		/// <summary>
		/// Reads the encoder mode and status as two hex digits, each expanded into 4 bits. When
		/// offline, channels 3 and up are given the made-up reply "!0100". Channels 0 to 2 also
		/// update the list entry and the display pattern.
		/// </summary>
		public static short GetEncoderMode_CF(CIO io, ref CmdDebug p, short chIndex, byte[] mode, byte[] status)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;
			int listIndexer = -1;
			
			string[] isolateStr = new string[]{"Stop","CW/CCW","Pulse/Dir","A/B Phase"};
			string listResponse = string.Empty;
			string listResponse1 = string.Empty;
			string listResponse2 = string.Empty;
						
			p.cmdType = -1; 
			p.cmdName = "ENCODER_MODE";

			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// The channel sits where slot commands put the slot, for example "$01S1"
						// for chIndex 1.
						cmdprotocol = string.Format("${0:X2}S{1:X1}", io.netAddress, chIndex);
					}
					p.cmd = cmdprotocol;

					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						listIndexer = -1;
						string itemName = "CH" + chIndex.ToString() + "_ENCODER_MODE";

						// Only channels 0 to 2 have list entries.
						if (chIndex < 3)
						{
							listResponse = io.GetCmd(itemName, ref listIndexer);
						
							if (listResponse == string.Empty || listIndexer < 0)
							{
								nError = 15;
							}
							else
							{
								string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
								string checksumName = listResponse.Substring(4,1);

								// For example the entry "24D1221F" gives mode digit "2", and with
								// "0" appended as status the reply becomes "!0120".
								protocolResponse = string.Format("{0}{1:X2}{2}0", chName,io.netAddress, checksumName);						
						
								nError = 0;
							}
						}
						else
						{
							protocolResponse = "!0100";
							nError = 0;
						}
						nError = 0;
					}
					if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, cmdprotocol, ref protocolResponse, ref retTime);					
					}

					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '!')
					        nError = 12;
					    else
					    {
						    // For example "!0120" gives mode 2 and status 0, each expanded into 4
						    // entries.
						    UInt32 retValue = Convert.ToUInt32(protocolResponse.Substring(3,1),16);
						    Protocol.toBinary(retValue, 4, mode);
						    UInt32 statusValue = Convert.ToUInt32(protocolResponse.Substring(4,1),16);
						    Protocol.toBinary(statusValue, 4, status);

						    if (chIndex < 3)
						    {
							    if (io.hasOfflineCmdList && !io.module.remote8K)
							    {
								    listIndexer = -1;
								    string itemName = "CH" + chIndex.ToString() + "_ENCODER_MODE";
								    listResponse2 = io.GetCmd(itemName, ref listIndexer);
							
								    string chd = protocolResponse.Substring(3,1);
								    // The entry is rewritten as "24", "D", the channel, the mode
								    // digit and "21F".
								    listResponse2 = String.Format("24D{0}{1}21F", chIndex,chd);

								    string updateResult = io.UpdateCmd(ref listIndexer, itemName, listResponse2);
							
							        // For example "Mode 2h,Status 0h".
							        listResponse2 = "Mode " + retValue.ToString("X") + "h,Status " + statusValue.ToString("X")+"h";
							        io.UpdateDescr(ref io, itemName, listResponse2);

								    io.module.piPattern[chIndex].UseHexFormat = true;
								    // TypeCode keeps the mode number for the channel.
								    io.module.piPattern[chIndex].TypeCode = (short)retValue;
								    // TypeDesc indexes a 4-entry array, so a mode digit above 3
								    // throws.
								    io.module.piPattern[chIndex].TypeDesc = isolateStr[retValue];
							    }
						    }
						    nError = 0;
					    }
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// Not supported
					nError = 13;
				}
					break;
			}
			return nError;
		}
		
		/// <summary>
		/// Reads the XOR and low-pass masks. The ASCII reply has XOR at index 3 and LPF at index 5,
		/// each 2 hex digits. In Modbus the coils are read at 0x20 and 0x28.
		/// </summary>
		public static short ReadDI_XOR_LPF(CIO io, ref CmdDebug p, ref UInt32 diXOR, ref UInt32 diLPF, byte[] diXORBit, byte[] diLPFBit)
		{
			short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	

			p.cmdType = -1; 
			p.cmdName = "DI_XOR_LOW_PASS_FILTER";			
			
			if (io.useProtocol < 1)
			{
				string cmdprotocol = string.Empty;
				string protocolResponse = string.Empty;

				if(io.module.moduleType == -1)
				{
					// This is the same "@01DI" text that GetOutputAlarmState_CF sends, parsed here
					// as two masks.
					cmdprotocol = string.Format("@{0:X2}DI",io.netAddress);
				}
			
				p.cmd = cmdprotocol;
				if (io.isOffline)
				{
					if (io.hasOfflineCmdList && !io.module.remote8K)
					{
						nError = 0;
						protocolResponse = "!010000";
					}
				}
				else
				{
					nError = IOAPI.doDCONCmd(io,p,ref responseLen,cmdprotocol, ref protocolResponse, ref retTime);
				}
				if (nError == 0)
				{
					p.responseTime = retTime;
					p.rec = protocolResponse;
				
					if (io.module.moduleType == -1)
					{
						if (protocolResponse[0] == '!')
						{
							// For example "!010F03" gives XOR 0x0F and LPF 0x03.
							diXOR = Convert.ToUInt32(protocolResponse.Substring(3, 2),16);
						    diLPF = Convert.ToUInt32(protocolResponse.Substring(5, 2),16);
						    nError = 0;
						}
						else
							return 12;  
					}
                    // The bit expansion runs even for slot modules, where the masks are left as
                    // passed in.
                    Protocol.toBinary(diXOR, io.module.cfCh, diXORBit);
                    Protocol.toBinary(diLPF, io.module.cfCh, diLPFBit);
				}
				return nError;
			}
			else
			{
				p = new CmdDebug("");
				p.cmdName = "CF_DI_XOR";
				p.cmdType = -1; 
				ushort regAddr = 1;
                ushort numReg = 32; // 0x20
				ushort valnum = 1;
				string listResponse = string.Empty;
				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					numReg = 32; // 0x20
					// For example netAddress 1 gives "01 01 00 20 00 01", which reads one coil.
					p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",io.netAddress, regAddr, numReg/256, numReg%256, (byte)((valnum/256) & 0xFF), (byte)((valnum%256) & 0xFF));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						diXOR = byteResult[3];

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{												
					byte[] val = new byte[1];
					// The mapped read asks for cfCh coils into a one-byte buffer.
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,io.module.cfCh,1,val);
					if(nError == 0)
					{
						diXOR= val[0];
						nError = 0;	
					}						
				}

				// A failed XOR read returns before the LPF read is tried.
				if (nError != 0)
					return nError;
				regAddr = 1;
				numReg = 40; // 0x28
				valnum = 1;
				// A new record for the second read, so the caller sees only the LPF exchange.
				p = new CmdDebug("");
				p.cmdName = "CF_DI_LOW_PASS_FILTER";
				p.cmdType = -1; 

				if(!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
				{
					Document.TLog(io.module.ID, p.cmdName + " not supported");
					regAddr = 1;
					numReg = 40; // 0x28
					// For example netAddress 1 gives "01 01 00 28 00 01".
					p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",io.netAddress, regAddr, numReg/256, numReg%256, (byte)((valnum/256) & 0xFF), (byte)((valnum%256) & 0xFF));

					byte[] moduleCmd = Protocol.ModbusStrToByte(p.cmd);
					byte[] byteResult = new byte[1024];

					nError = IOAPI.doModbusCmd(io, p, (short)moduleCmd.Length, moduleCmd, ref responseLen, byteResult, ref retTime);
					if(nError == 0)
					{
						diLPF = byteResult[3];

						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
						nError = 0;
					}
					else
					{
						p.responseTime = retTime;
						p.rec = Protocol.ModbusByteToStr(byteResult, responseLen);
					}
				}
				else
				{						
					byte[] val = new byte[1];
					nError = ModFun.modReadCoils(io,ref p,regAddr,numReg,io.module.cfCh,1,val);
					if(nError == 0)
					{						
						diLPF = val[0];
						nError = 0;
					}						
				}                    

                // Both masks are expanded into cfCh entries of their bit arrays.
                Protocol.toBinary(diXOR, io.module.cfCh, diXORBit);
                Protocol.toBinary(diLPF, io.module.cfCh, diLPFBit);
				return nError;
			}
		}

        /// <summary>
        /// Sets battery backup. When no mapping exists, coils at 0x300 are written anyway. The
        /// count is aoCh when it is above zero, otherwise cfCh.
        /// </summary>
        public static short EnableBatteryBackup_CF(CIO io, ref CmdDebug p, short status)
        {
            short responseLen = 0;
            short nError = 0;
            short retTime = 0;

            p.cmdType = 11;
            p.cmdName = "BATTERY_BACKUP_STATUS";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmdprotocol = string.Empty;
                        string listResponse = string.Empty;

                        if (io.module.moduleType == -1)
                        {
                            // For example status 1 gives "@01BB01".
                            cmdprotocol = string.Format("@{0:X2}BB{1:X2}", io.netAddress, status);
                        }

                        p.cmd = cmdprotocol;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int nIndex = -1;
                            string cmd = cmdprotocol.Substring(3);
                            string itemName = string.Empty;

                            itemName = "BATTERY_BACKUP_STATUS";
                            io.SetCmd(ref nIndex, string.Format("{0:X2}", Convert.ToByte(cmdprotocol[0])), itemName, cmd, ref listResponse);

                            if (nIndex < 0)
                                nError = 15;
                            else
                                nError = 0;
                        }

                        if (!io.isOffline)
                        {
                            nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref listResponse, ref retTime);
                        }
                        if (nError == 0)
                        {
                            p.responseTime = retTime;
                            p.rec = listResponse;

                            if (listResponse[0] != '!')
                            {
                                nError = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort regAddr = 15;
                        ushort numReg = 768;  // 0x300
                        string strFormat = string.Empty;

                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            regAddr = 15;
                            // After logging, the fixed start 0x300 is used with modWriteCoils, not
                            // a hand-built frame.
                            numReg = 768;  // 0x300
                        }
                        short numCh = io.module.cfCh;
                        byte[] values = new byte[1];
                        values[0] = (byte)status;

                        // The coil count is aoCh when above zero, otherwise cfCh.
                        if (io.module.aoCh > 0)
                            nError = ModFun.modWriteCoils(io, ref p, numReg, io.module.aoCh, 1, values);
                        else
                            nError = ModFun.modWriteCoils(io, ref p, numReg, io.module.cfCh, 1, values);

                        if (nError == 0)
                        {
                            nError = 0;
                        }
                    }
                    break;
                default:
                    nError = 13;
                    break;
            }
            return nError;
        }

        /// <summary>
        /// Reads battery backup: 2 hex digits in ASCII, coils at 0x300 in Modbus.
        /// </summary>
        public static short GetBatteryBackup_CF(CIO io, ref CmdDebug p, ref int status)
        {
            short responseLen = 0;
            short nError = 0;
            short retTime = 0;
            int listIndexer = -1;

            string listResponse = string.Empty;
            string listResponse1 = string.Empty;
            string listResponse2 = string.Empty;

            p.cmdType = 10;
            p.cmdName = "BATTERY_BACKUP_STATUS";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                {
                    string cmdprotocol = string.Empty;

                    string protocolResponse = string.Empty;
                    string protocolResponse1 = string.Empty;

                    if(io.module.moduleType == -1)
                    {
                        cmdprotocol = string.Format("@{0:X2}BB", io.netAddress);
                    }

                    p.cmd = cmdprotocol;

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        listIndexer = -1;
						string itemName = string.Empty;

						itemName = "BATTERY_BACKUP_STATUS";
                        
						listResponse = io.GetCmd(itemName, ref listIndexer);
						
						if (listResponse == string.Empty || listIndexer < 0)
						{
							nError = 15;
						}
						else
						{
							string chName = Convert.ToChar(Convert.ToByte(listResponse.Substring(listResponse.Length-3,2),16)).ToString();
							// For example the entry "40BB0121F" gives "01".
							string checksumName = listResponse.Substring(4,2);

							protocolResponse = string.Format("{0}{1:X2}{2}", chName,io.netAddress, checksumName);						
						
							nError = 0;
						}
                    }
						if (!io.isOffline)
					{
						nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref protocolResponse, ref retTime);					
					}

                    if (nError == 0)
                    {
                        p.responseTime = retTime;
                        p.rec = protocolResponse;

                        if (protocolResponse[0] != '!')
                        {
                            nError = 12;
                        }
                        else
                        {
                            // Two hex digits, so "!0101" gives 1.
                            status = Convert.ToInt16(protocolResponse.Substring(3, 2), 16);

							if (io.hasOfflineCmdList && !io.module.remote8K)
							{
								listIndexer = -1;
								listResponse = string.Empty;
								listResponse1 = string.Empty;

								string itemName = string.Empty;
								itemName = "BATTERY_BACKUP_STATUS";
								
								listResponse1 = io.GetCmd(itemName, ref listIndexer);
								string cs = protocolResponse.Substring(3);
								// The entry is rewritten as "40", "BB", the reply data and "21F".
								listResponse = String.Format("40BB{0}21F", cs);
								listResponse2 = io.UpdateCmd(ref listIndexer, itemName, listResponse);

                                listResponse2 = status.ToString("X2") + "h";
                                io.UpdateDescr(ref io, itemName, listResponse2);
							}
                        }
                    }
                }
                break;
                case 1:
                case 2:
                case 3:
                {
                    ushort regAddr = 1;
                    ushort numReg = 768;  // 0x300 
                    string strFormat = string.Empty;

                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regAddr, ref numReg))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        regAddr = 1;
                        numReg = 768;  // 0x300
                    }

                    byte[] values = new byte[1];

                    // The coil count is aoCh when above zero, otherwise cfCh.
                    if (io.module.aoCh > 0)
                        nError = ModFun.modReadCoils(io, ref p, regAddr, numReg, io.module.aoCh, 1, values);
                    else 
                        nError = ModFun.modReadCoils(io, ref p, regAddr, numReg, io.module.cfCh, 1, values);

                    if (nError == 0)
                    {
                        status = values[0];
                        nError = 0;
                    }

                    // This runs after both outcomes.
                    listResponse2 = status.ToString("X2") + "h";
                    io.UpdateDescr(ref io, p.cmdName, listResponse2);
                }
                break;
                default:
                    nError = 13;
                    break;
            }
            return nError;
        }

        /// <summary>
        /// Reads the encoder value with "$AAZn". For IDs starting with "87" nothing is sent and the
        /// empty reply is then indexed.
        /// </summary>
        public static short GetSync_Encode(CIO io, ref CmdDebug p, short chIndex, ref int EncoderVal)
		{
            short responseLen = 0;
			short nError = 0;			
			short retTime = 0;	
				
			p.cmdType = -1;
			switch (io.useProtocol)
			{
				case -1: 
				case 0:
				{
					string cmdprotocol = string.Empty;
					string protocolResponse = string.Empty;

					if(io.module.moduleType == -1)
					{
						// For example netAddress 1 and chIndex 1 give "$01Z1".
						cmdprotocol = string.Format("${0:X2}Z{1:X1}",io.netAddress,chIndex);
					}
				
					p.cmd = cmdprotocol;
					// The first two characters of the module ID are compared.
					if(io.module.ID.Substring(0,2) == "87")
					{
					}
                    else
                    {
                        nError = IOAPI.doDCONCmd(io,p,ref responseLen,p.cmd, ref protocolResponse, ref retTime);
                    }
					if (nError == 0)
					{
						p.responseTime = retTime;
						p.rec = protocolResponse;
					
						if (protocolResponse[0] != '>')
						{
							nError = 12;
						}
						else
						{
							// For example ">000025A5" gives 9637.
							EncoderVal = Convert.ToInt32(protocolResponse.Substring(1,8),16);
						}
					}
				}
					break;
				case 1:
				case 2:
				case 3:
				{
					// not supported
					nError = 13;
				}
					break;
			}
			return nError;		
		}


        /// <summary>
        /// Broadcasts "#**" with a short timeout and a single retry. These settings stay on io
        /// after the call. IDs starting with "87" send nothing, and the result is always 0.
        /// </summary>
        public static short SetSyncData(CIO io, ref CmdDebug p)
        {
            short responseLen = 0;
            short nError = 0;
            short retTime = 0;

            p.cmdType = 255;

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmdprotocol = string.Empty;
                        string listResponse = string.Empty;

                        if (io.module.moduleType == -1)
                        {
                            cmdprotocol = "#**";
                        }

                        // Delay, retry count and timeout are set on io before the send.
                        io.delayTime = 20;
                        io.retry = 1;
                        io.useTimeout = 50;
                        p.cmd = cmdprotocol;
                        if (io.module.ID.Substring(0, 2) == "87")
                        {
                        }
                        else
                        {
                            nError = IOAPI.doDCONCmd(io, p, ref responseLen, p.cmd, ref listResponse, ref retTime);
                        }

                        // The send's result is replaced with 0.
                        nError = 0;
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        nError = 13;
                    }
                    break;
            }
            return nError;
        }
	}
}
