/*
 * Reads pulse timing values for one DI channel. Each method picks an ASCII command path when
 * io.useProtocol is below Modbus_TCP and a Modbus register path otherwise. On the ASCII path the
 * method builds the command into p.cmd and sends it through IOAPI.doDCONCmd unless the module is
 * offline, then parses the reply only if it starts with '!'. On the Modbus path
 * ModbusTool.GetModbusCmd supplies the register address and count, and ModFun reads them. Offline
 * ASCII calls return 0 with the output set to 0.
 */
namespace LANNOTRA
{
		public static partial class DIOProtocol
		{
				public static short ReadDIPulsePeriod(CIO io , ref CmdDebug p , int chIndex, ref uint periodTime)
				{
						short retCode =0;
						short timeoutS=0;
						short ret =0;
						// Replaces the caller's CmdDebug, so any earlier debug fields on the
						// record are dropped.
						p = new CmdDebug("");
						p.cmdType = -1;
						p.cmdName = Var.CHStr(chIndex) +"DI_PULSE_PERIOD";

						periodTime=0;
						if( io.useProtocol < (int)ProtocolID.Modbus_TCP)
						{
								string pro="";
								string returnStr="";
								//*********protocol 0 cmd ****************
								if(io.module.moduleType==((int)moduleKind.DI_Pulse))
								{
										//DI pulse 
										pro = string.Format("#{0:X2}P{1:X2}",io.netAddress ,chIndex);
								}

								// If the module is not DI_Pulse, pro stays empty and that empty
								// string is what gets sent.
								p.cmd = pro;

								if(io.isOffline)
								{
										periodTime= 0;
										ret= 0;
								}

								if(!io.isOffline)
								{

										ret = IOAPI.doDCONCmd(io ,p , ref retCode , pro ,ref returnStr , ref timeoutS);
										if(ret==0)
										{
												p.responseTime = timeoutS;		
												p.rec = returnStr;
												//Protocol return '!'
												if(returnStr[0] == '!' )
												{
														// Skips the first three reply characters and reads
														// the next eight as hex, so "000003E8" gives 1000.
														periodTime = System.Convert.ToUInt32(returnStr.Substring(3,8) , 16 );
														ret = 0;
												}
												 else return ((int)errCode.MODULE_ERR_STR_ERR);
										}
								}
								return ret;
						}
						else // modbus
						{
								//Read Pulse Period
								ushort     regAddr=0;
								ushort     regNum=0;

								ModbusTool.GetModbusCmd( io ,ref p ,(short) chIndex , 1 ,ref regAddr,ref regNum );
								uint tmp=0;
								// Reads into a local first, and periodTime receives it whatever
								// the return code.
								ret = ModFun.modReadLong(io ,ref p  , (ushort)regAddr , (ushort) regNum ,ref tmp,false );
								periodTime = tmp;
								return ret;
						}

				}


				public static short ReadDIPulseLevelPeriod(CIO io , ref CmdDebug p , int chIndex , int hilo , ref uint levelTime)
				{
						short retCode =0;
						short timeoutS=0;
						short ret =0;
						p = new CmdDebug("");
						p.cmdType=-1;	
						// hilo indexes Var.HiLoStr, so it must be a valid index into that array.
						p.cmdName = Var.CHStr(chIndex) +"DI_PULSE_" + Var.HiLoStr[hilo] +"LEVEL_PERIOD";

						levelTime = 0;

						if( io.useProtocol < (int)ProtocolID.Modbus_TCP)
						{
								string pro="";
								string returnStr="";
								//*********protocol 0 cmd ****************
								if(io.module.moduleType==((int)moduleKind.DI_Pulse))
								{
										// Exactly 1 selects the 'H' command, and any other value
										// selects 'L'.
										if(hilo ==1)
												pro = string.Format("#{0:X2}H{1:X2}",io.netAddress ,chIndex);
										else
												pro = string.Format("#{0:X2}L{1:X2}",io.netAddress ,chIndex);
								}

								p.cmd = pro;

								if(io.isOffline)
								{
										levelTime = 0;
										ret= 0;
								}

								if(!io.isOffline)
								{

										ret = IOAPI.doDCONCmd(io ,p , ref retCode , pro ,ref returnStr , ref timeoutS);
										if(ret==0)
										{
												p.responseTime = timeoutS;		
												p.rec = returnStr;
												//Protocol return '!'
												if(returnStr[0] == '!' )
												{
														// Uses the same eight hex characters at offset 3 as
														// the period reply.
														levelTime = System.Convert.ToUInt32(returnStr.Substring(3,8) , 16 );
														ret = 0;
												}
												 else return ((int)errCode.MODULE_ERR_STR_ERR);
										}
								}
								return ret;

						}
						else //modbus
						{
								//Read Pulse Level Period
								ushort     regAddr=0;
								ushort     regNum=0;

								// hilo does not reach the register lookup, so this resolves the
								// same registers as ReadDIPulsePeriod for a given channel.
								ModbusTool.GetModbusCmd( io ,ref p ,(short) chIndex , 1 ,ref regAddr,ref regNum );
								uint tmp=0;
								ret = ModFun.modReadLong(io ,ref p  , (ushort)regAddr , (ushort) regNum ,ref tmp,false );
								levelTime = tmp;
								return ret;
						}

				}

				public static short Read_DI_Pulse_Duty(CIO io , ref CmdDebug p , short chIndex, ref float duty)
				{
						short retCode =0;
						short timeoutS=0;
						short ret =0;
						string  pro="";
						// Unlike the other two methods, p is not recreated here, so the caller
						// must pass an existing CmdDebug and its older fields remain until
						// overwritten.
						p.cmdType=-1;	
						p.cmdName = Var.CHStr(chIndex) +"DI_PULSE_DUTY";
						if( io.useProtocol < (int)ProtocolID.Modbus_TCP)
						{

								string  reply = string.Empty;

								//*********protocol 0 cmd ****************
								if(io.module.moduleType==((int)moduleKind.DI_Pulse))
								{
										//DI pulse 
										pro = string.Format("${0:X2}C{1:X2}D",io.netAddress ,chIndex);
								}
								p.cmd = pro;

								if(io.isOffline)
								{
										duty= 0;
										ret=0;
								}

								if(!io.isOffline)
								{
										ret = IOAPI.doDCONCmd(io ,p , ref retCode , p.cmd ,ref reply , ref timeoutS);
								}
								if(ret==0 && !io.isOffline)
								{
										p.responseTime = timeoutS;		
										p.rec = reply;
										//Protocol return '!'
										if(reply[0] == '!'){
												// Parses four characters from offset 3 as a decimal
												// number with Var.provider, so "50.5" gives 50.5.
												duty = System.Convert.ToSingle(reply.Substring(3 ,4) ,Var.provider );
												ret = 0;
										}
										else ret = ((int)errCode.MODULE_ERR_STR_ERR);
								}
						}//Protocol < Modbus_TCP
						else {
								//Read Pulse Duty
								ushort     regAddr=0;
								ushort     regNum=0;

								ModbusTool.GetModbusCmd( io ,ref p ,(short) chIndex , 1 ,ref regAddr,ref regNum );
								ushort tmp=0;
								ret = ModFun.modReadInt(io ,ref  p , regAddr , regNum ,ref tmp );
								if(ret ==0)
								{
										// Treats the register as signed and divides by 10, so 505
										// gives 50.5 and 0xFFF6 gives -1.0; duty is left unchanged
										// when the read fails.
										duty = (System.Int16)tmp /10f;
								}
						}
						return ret;

				}
		}
}
