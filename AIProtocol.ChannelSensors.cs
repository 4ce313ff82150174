/*
 * Reads and writes the per-port sensor settings of a sensor module, either as DCON ASCII commands
 * or as Modbus register and coil accesses, and picks the path from io.useProtocol. Each method
 * first fills p.cmdType and p.cmdName. On the DCON side it formats a command (only for the 87K
 * module type) and sends it through IOAPI.doDCONCmd unless the module is offline. It then copies
 * the reply and response time into p and checks the reply's first character. On the Modbus side it
 * computes an address from the port and index and calls a ModFun helper. The relay-delay and
 * temperature-alarm methods also keep an offline command list: setters store their command under a
 * fixed key, and getters rebuild a reply from that entry and write the value they read back into
 * it.
 */
using System; 
 
namespace LANNOTRA
{
    //This class provides functions to access sensor functions
    public static partial class AIProtocol
    { 
        /// <summary>
        /// Read Channel Sensor Serial # Function:  reads the serial number of one sensor.
        /// Syntax: (DCON) @AASNPXX (CHK)(CR)
        ///         (Modbus) read 4 registers at P*80 + XX*4 + 160
        ///   AA: Address of the sensor module in hexadecimal format
        ///    P: Port Number
        ///   XX: Sensor Index
        /// Response:
        ///     Successful: (DCON) !AA + 16-byte serial number
        ///     Failed:     (DCON) ?AA (CHK) (CR)           
        /// </summary>
        /// <param name="io">I/O module</param>
        /// <param name="p">Return and response infomation of the command</param>
        /// <param name="port">specific physical port #</param>
        /// <param name="sensorIndex">specific Sensor Index</param>
        /// <param name="serialNo">16 bytes(hex) Sensor serial number</param>
        /// <returns></returns>
        static public short GetCH_SensorSerialNo(CIO io, ref CmdDebug p, int port, int sensorIndex, ref string serialNo)
        {
            // huart and responseTime are filled by IOAPI.doDCONCmd through ref. Only responseTime
            // is copied into p afterwards.
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // The name holds both port and index, e.g. port 1 and index 2 give
            // "PORT_1SENSORINDEX_2_SERIALNUMBER". The Modbus branch uses this name as the key for
            // io.UpdateDescr.
            p.cmdName = "PORT_" + port.ToString() + "SENSORINDEX_" + sensorIndex.ToString() + "_SERIALNUMBER";
            // Every protocol id numerically below Modbus_RTU takes the DCON branch. Modbus_RTU and
            // all higher ids use registers.
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // The port is at least one hex digit and the index at least two. For example,
                    // netAddress 1, port 2 and index 5 give "@01SN205", and a port above 15 widens
                    // its field. For any other module type cmd stays empty, and that empty string
                    // is what p.cmd and the send receive.
                    cmd = string.Format("@{0:X2}SN{1:X1}{2:X2}", io.netAddress, port, sensorIndex);
                }
                p.cmd = cmd;

                // When the module is offline no command is sent. err stays 0, and the empty rec
                // gives 12 below.
                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                // err is 0 both after a good exchange and when nothing was sent, so the reply
                // check below decides the final status in both cases.
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // The reply must start with Var.RP_DELIMITER. The serial is then the 16
                    // characters after the delimiter and the two-character address, so a reply
                    // needs at least 19 characters. Any other first character gives 12.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        // Update serial number
                        serialNo = rec.Substring(3, 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                ushort wUart = 0x04;
                // The serial comes back as four 16-bit registers, which are printed below as 16
                // hex digits.
                ushort[] wVal = new ushort[4];
                // Each port spans 20 sensors of 4 registers, i.e. 80 registers. Port 1 and index 2
                // give 1*80 + 2*4 + 160 = 248, and the sum is cast to ushort.
                ushort wOffset = (ushort)((port * 20 * 4) + (sensorIndex * 4) + (160));
                err = ModFun.modReadRegisters(io, ref p, wUart, wOffset, 4, wVal);
                //response: sens4 sens3 sens2 sens1
                if (err == 0)
                {
                    // Update serial number
                    serialNo = string.Format("{0:X4}{1:X4}{2:X4}{3:X4}", wVal[3], wVal[2], wVal[1], wVal[0]);
                    // The serial string lists wVal[3] first, so registers {0x0001, 0x0002, 0x0003,
                    // 0x0004} become "0004000300020001". Only this Modbus path stores the serial
                    // as the description under p.cmdName; the DCON path does not.
                    io.UpdateDescr(ref io, p.cmdName, serialNo);
                } 
                #endregion
            }

            // Returns 0, 12, or the error reported by the transport or the Modbus helper.
            return err;
        }

        /// <summary>
        /// Read AI Sensor Function:  reads the analog value of one sensor.
        /// 
        /// Syntax: (DCON) #AAPXX (CHK) (CR)
        ///         (Modbus) read integer at P*20 + XX, value / 100
        ///   AA: address of the I/O module in hexadecimal format
        ///    P: Physical port
        ///   XX: Sensor Index
        /// Response: 
        ///         seccuss: (DCON) >value
        /// </summary>
        /// <param name="io">I/O module</param>
        /// <param name="p">Return and response infomation of the command</param>
        /// <param name="port">Sensor module physical port</param>
        /// <param name="sensorIndex">Sensor module Sensor index</param>
        /// <param name="ai">Sensor Analog Input value OUT</param>
        /// <returns></returns>
        static public short GetCH_SensorAI(CIO io, ref CmdDebug p, int port, int sensorIndex, ref float ai)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string cmdChar = string.Empty;

            // cmdType is -1 here, unlike the other readers in this class. cmdName comes only from
            // sensorIndex through Var.CHStr, so sensors with the same index on different ports
            // carry the same name.
            p.cmdType = -1;
            p.cmdName = Var.CHStr(sensorIndex) + "SENSOR_AI";

            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "#AAPXX": netAddress 3, port 1 and index 10 give "#0310A".
                    cmd = string.Format("#{0:X2}{1:X1}{2:X2}", io.netAddress, port, sensorIndex);
                }
                p.cmd = cmd;

                // With an offline list on a local module, err is set to Var.LANNOTRA_SUCCESS. When
                // the module is not offline, the next call overwrites it anyway.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                { err = Var.LANNOTRA_SUCCESS; } // check response
                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // An offline module with err still 0 reports ai = 0.0 and success, so a zero
                    // reading does not prove that the device was asked.
                    if (io.isOffline == true)
                    {
                        ai = 0.0f;
                        err = 0;
                    }
                    else
                    {
                        // A live reply must have at least one character and must begin with '>'.
                        // Any other first character gives Var.PROTO_CMDT and leaves ai unchanged.
                        if (rec[0] == '>')
                        {
                            // The text after '>' is parsed as a float with the format provider
                            // Var.provider, so a reply ">+025.30" yields 25.3 when that provider
                            // uses '.' as decimal separator.
                            ai = Convert.ToSingle(rec.Substring(1), Var.provider);
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            err = Var.PROTO_CMDT;
                    }
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O module
                ushort rdHi = 0x04;
                ushort rdLo = 0x00;
                // There is one register per sensor and 20 per port, so port 2 and index 3 read
                // offset 43.
                ushort wOffset = (ushort)((port * 20) + sensorIndex);
                err = ModFun.modReadInt(io, ref p, rdHi, wOffset, ref rdLo);
                if (err == 0)
                {
                    // The raw word is reinterpreted as signed and then divided by 100. For
                    // example, 0x09F6 (2550) gives 25.5, and 0xFF38 becomes -200 and then -2.0.
                    ai = (short)rdLo / 100.0f;
                } 
                #endregion
            }

            return err;
        }

        /// <summary>
        /// Read New Sensor Count Function
        /// Syntax: (DCON) @AANSNP (CHK) (CR)
        ///         (Modbus) read integer at 0x60 + P
        ///    P: Port
        /// Response: 
        ///     Seccuss:    (DCON) !AA XX (CHK) (CR), XX= Number of New Sensors
        ///     Failed:     (DCON) ?AA (CHK) (CR)
        /// </summary>
        /// <param name="io"></param>
        /// <param name="port"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        static public short GetCH_NewSensorCount(CIO io, ref CmdDebug p, int port, ref ushort cnt)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // For port 2 the name is "PORT_2_NEWSENSOR_COUNT". The Modbus branch uses it as the
            // description key.
            p.cmdName = "PORT_" + port.ToString() + "_NEWSENSOR_COUNT";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AANSNP" with at least one hex digit for the port: address 1 and
                    // port 2 give "@01NSN2".
                    cmd = string.Format("@{0:X2}NSN{1:X1}", io.netAddress, port);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // The count is the two hex characters after the delimiter and the address, so
                    // "!010C" reads "0C" and gives 12. A reply needs at least five characters.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        // Update sensor count
                        cnt = Convert.ToUInt16(rec.Substring(3, 2), 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O module
                ushort rdVal = 0;
                // Var.RdInt is passed as the high address. The low address is 0x60 plus the port,
                // so port 3 reads 0x63.
                ushort HiAddr = Var.RdInt;
                ushort LoAddr = (ushort)(port + 0x60);
                err = ModFun.modReadInt(io, ref p, HiAddr, LoAddr, ref rdVal);
                if (err == 0)
                {
                    cnt = rdVal;
                    // Only the Modbus path stores the count as text, e.g. "12", under p.cmdName.
                    io.UpdateDescr(ref io, p.cmdName, cnt.ToString());
                } 
                #endregion
            }

            // Returns 0, 12, or the transport or Modbus helper's error.
            return err;
        }

        /// <summary>
        /// Read New Sensor Serial Number
        /// Syntax: (DCON) @AASNNPXX (CHK)(CR)
        ///         (Modbus) read 4 registers at P*80 + XX*4 + 752
        ///    P: Port
        ///   XX: Sensor Index
        /// Response:
        ///     Successful: (DCON) !AA 16bytes_Serial # (CK)(CR)
        ///     Failed :    (DCON) ?AA (CHK) (CR)
        /// </summary>
        /// <param name="io"></param>
        /// <param name="port"></param>
        /// <param name="sensorIndex"></param>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        static public short GetCH_NewSensorSerialNo(CIO io, ref CmdDebug p, int port, int sensorIndex, ref string serialNo)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // The name carries both port and index, e.g. "PORT_1_NEW_SENSORINDEX_2_SERIALNUMBER".
            p.cmdName = "PORT_" + port.ToString() + "_NEW_SENSORINDEX_" + sensorIndex.ToString() + "_SERIALNUMBER";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AASNNPXX": address 1, port 2 and index 5 give "@01SNN205".
                    cmd = string.Format("@{0:X2}SNN{1:X1}{2:X2}", io.netAddress, port, sensorIndex);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // As with the current-sensor serial, a reply must start with Var.RP_DELIMITER,
                    // and the serial is the 16 characters starting at position 3.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        // Update serial number
                        serialNo = rec.Substring(3, 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                ushort wUart = 0x04;
                ushort[] wVal = new ushort[4];
                // The same 80-registers-per-port layout as the current serials, with base 752:
                // port 1 and index 2 give 80 + 8 + 752 = 840.
                ushort wOffset = (ushort)((port * 20 * 4) + (sensorIndex * 4) + (752));
                err = ModFun.modReadRegisters(io, ref p, wUart, wOffset, 4, wVal);
                // The highest register is printed first, as in GetCH_SensorSerialNo. No
                // description is stored on this path.
                if (err == 0)
                {
                    // Update serial number
                    serialNo = string.Format("{0:X4}{1:X4}{2:X4}{3:X4}", wVal[3], wVal[2], wVal[1], wVal[0]);
                } 
                #endregion
            }

            return err;
        }

        /// <summary>
        /// Assigned Sensor Index for Sensor Function
        /// Syntax: (DCON) @AASPXXYY (CHK)(CR)
        ///         (Modbus) write integer YY at 512 + P*20 + XX
        ///    P: Physical Port
        ///   XX: Temperature Sensor Index in module
        ///   YY: Sensor Index
        /// Response: (DCON) !AA (CK)(CR)
        /// </summary>
        static public short AssignedCH_SensorIndex(CIO io, ref CmdDebug p, int port, int tempIndex, int sensorIndex)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            // The name contains the port and the new index but not tempIndex, so two assignments
            // of the same index on one port share a name.
            p.cmdName = "PORT_" + port.ToString() + "_ASSIGNED_NEW_SENSORINDEX_" + sensorIndex.ToString();
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON set
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AAASPXXYY": address 1, port 0, tempIndex 3 and sensorIndex 7 give
                    // "@01AS00307".
                    cmd = string.Format("@{0:X2}AS{1:X1}{2:X2}{3:X2}", io.netAddress, port, tempIndex, sensorIndex);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // A successful reply carries no payload, so only its first character is
                    // checked.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        err = 0;
                    }
                    else
                        err = 12;
                } 
                #endregion
            }
            else
            {
                #region Modbus set
                // Prepare access to I/O
                ushort wOffset = (ushort)(512 + port * 20 + tempIndex);
                // The target register is 512 + port*20 + tempIndex, e.g. port 1 and tempIndex 3
                // give 535, and it receives sensorIndex. The status comes straight from
                // ModFun.modWriteInt, with no reply to parse.
                err = ModFun.modWriteInt(io, ref p, wOffset, (short)sensorIndex);
                #endregion
            }

            // Returns 0, 12, or the transport or Modbus helper's error.
            return err;
        }


        /// <summary>
        /// Removed Sensor Count for Sensor Function
        /// Syntax: (DCON) @AANSRN (CHK)(CR)
        ///         (Modbus) read integer at 0x70 + N
        ///   AA: Address of the I/O modeule in hexadecimal format
        ///    N: Port
        /// Response:
        ///     Successful: (DCON) !AA XX (CHK)(CR), XX= Number of Removed Sensors from specific port
        ///     Failed:     (DCON) ?AA (CHK) (CR)   
        /// </summary>
        /// <param name="io"></param>
        /// <param name="port"></param>
        /// <param name="cnt"></param>
        /// <returns></returns>
        static public short GetCH_RemoveSensorCount(CIO io, ref CmdDebug p, int port, ref ushort cnt)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // For port 0 the name is "PORT_0_REMOVED_SENSOR_COUNT", which is also the description
            // key on the Modbus path.
            p.cmdName = "PORT_" + port.ToString() + "_REMOVED_SENSOR_COUNT";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AANSRN": address 1 and port 2 give "@01NSR2".
                    cmd = string.Format("@{0:X2}NSR{1:X1}", io.netAddress, port);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // The two hex characters at position 3 are the count, e.g. "!0103" gives 3. A
                    // reply needs at least five characters.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        // Update sensor count
                        cnt = Convert.ToUInt16(rec.Substring(3, 2), 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O module
                ushort rdVal = 0;
                ushort HiAddr = Var.RdInt;
                // The removed-sensor counts sit 0x10 above the new-sensor counts: port 3 reads
                // 0x73.
                ushort LoAddr = (ushort)(port + 0x70);
                err = ModFun.modReadInt(io, ref p, HiAddr, LoAddr, ref rdVal);
                if (err == 0)
                {
                    cnt = rdVal;
                    // As in GetCH_NewSensorCount, only the Modbus path stores the count as text.
                    io.UpdateDescr(ref io, p.cmdName, cnt.ToString());
                } 
                #endregion
            }

            return err;
        }

        /// <summary>
        /// Read Removed Sensor Serial Number for Sensor Function
        /// Syntax: (DCON) @AASNRNXX (CHK)(CR)
        ///         (Modbus) read 4 registers at N*80 + XX*4 + 1072
        ///    N: Port
        ///   XX: Sensor Index
        /// Response:
        ///     Successful: (DCON) !AA 16bytes_Serial # (CK) (CR)
        ///     Failed :    (DCON) ?AA (CHK) (CR)
        /// </summary>
        /// <param name="io"></param>
        /// <param name="port"></param>
        /// <param name="sensorIndex"></param>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        static public short GetCH_RemovedSensorSerialNo(CIO io, ref CmdDebug p, int port, int sensorIndex, ref string serialNo)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // The name puts the port first and the index last, e.g.
            // "PORT_1_REMOVED_SENSOR_SERIALNUMBER_INDEX_4".
            p.cmdName = "PORT_" + port.ToString() + "_REMOVED_SENSOR_SERIALNUMBER_INDEX_" + sensorIndex.ToString();
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AASNRPXX": address 1, port 1 and index 5 give "@01SNR105".
                    cmd = string.Format("@{0:X2}SNR{1:X1}{2:X2}", io.netAddress, port, sensorIndex);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        // Update serial number
                        serialNo = rec.Substring(3, 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                ushort[] wVal = new ushort[4];
                ushort wUart = 0x04;
                // This uses the same 4-registers-per-sensor, 80-per-port layout with base 1072:
                // port 0 and index 1 give 1076. As with new serials, the highest register is
                // printed first and no description is stored.
                ushort wOffset = (ushort)((port * 20 * 4) + (sensorIndex * 4) + (1072));
                err = ModFun.modReadRegisters(io, ref p, wUart, wOffset, 4, wVal);
                if (err == 0)
                {
                    // Update serial number
                    serialNo = string.Format("{0:X4}{1:X4}{2:X4}{3:X4}", wVal[3], wVal[2], wVal[1], wVal[0]);
                } 
                #endregion
            }

            return err;
        }

        /// <summary>
        /// Removed Sensor Index of Removed Sensor Function
        /// Syntax: (DCON) @AARMPXX (CHK)(CR)
        ///         (Modbus) write single coil ON at 32 + P*20 + XX
        ///    P: Port
        ///   XX: Physical Index for each port
        /// Response:
        ///     Successful: (DCON) !AA (CK) (CR)
        ///     Failed:     (DCON)  ?AA (CHK) (CR)
        /// </summary>
        /// <param name="io"></param>
        /// <param name="port"></param>
        /// <param name="sensorIndex"></param>
        /// <returns></returns>
        static public short RemoveCH_SensorIndex(CIO io, ref CmdDebug p, int port, int sensorIndex)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            // The name includes port and index, e.g. "PORT_1_REMOVE_SENSOR_INDEX_3".
            p.cmdName = "PORT_" + port.ToString() + "_REMOVE_SENSOR_INDEX_" + sensorIndex.ToString();
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON set
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Format "@AARMPXX": address 1, port 2 and index 3 give "@01RM203".
                    cmd = string.Format("@{0:X2}RM{1:X1}{2:X2}", io.netAddress, port, sensorIndex);
                }
                p.cmd = cmd;

                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // Only the first reply character is checked, since success carries no data.
                    if (rec.Length > 0 && rec[0] == Var.RP_DELIMITER)
                    {
                        err = 0;
                    }
                    else
                        err = 12;
                } 
                #endregion
            }
            else
            {
                #region Modbus set
                // Prepare access to I/O
                ushort wOffset = (ushort)(32 + port * 20 + sensorIndex);
                // On Modbus the removal sets a single coil ON at 32 + port*20 + sensorIndex, e.g.
                // port 1 and index 3 give coil 55. No register write takes place.
                err = ModFun.modWriteSingleCoil(io, ref p, wOffset, true);
                #endregion
            }

            return err;
        }


        /// <summary>
        /// Set Relay Delay Protect of Sensor Command Function
        /// Syntax: (DCON) @AAPTTT(chk)(cr)
        ///   TT: time value
        /// Response: Successful: (DCON) !AA(CK)(CR) / Failed: (DCON) ?AA (CHK)(CR)
        /// </summary>
        static public short Set_SC_Relay_DelayProtect(CIO io, ref CmdDebug p, short time)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            short tmpTime = 0;

            string AddrChar = string.Empty;
            float ftmp;
            string cmdChar = string.Empty;
            string rec = string.Empty;

            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "SC_RELAY_PROTECT_TIME";
            // Unlike the readers, this matches protocol ids exactly. AUTOMODE and DCON send ASCII,
            // the three Modbus ids write a register, and any other value returns 13.
            switch (io.useProtocol)
            {
                case Var.AUTOMODE:       // Auto detect
                case (short)ProtocolID.DCON:     // ASCII mode, 7-bit dataBits even parity
                    {
                        // Make cmd
                        if (io.module.moduleType == Var.nModuleType_87K)
                        {
                            // time is formatted as at least two hex digits: 250 with address 1
                            // gives "@01PTFA", while 300 needs three digits, "12C".
                            cmdChar = string.Format("@{0:X2}PT{1:X2}", io.netAddress, time);
                        }
                        p.cmd = cmdChar;

                        // An offline command list on a local module stores the command instead of,
                        // or as well as, sending it.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Offline device: store the command in the offline list
                            int wIndex = -1;
                            string oCmd = string.Empty;
                            // The stored entry drops the first three characters, i.e. the leading
                            // character and the two-digit address, which leaves e.g. "PTFA".
                            oCmd = cmdChar.Substring(3);
                            string cmdKey = "SC_RELAY_PROTECT_TIME";
                            // The second argument is the code of the command's first character as
                            // two hex digits. The entry is keyed by the same text as p.cmdName.
                            io.SetCmd(ref wIndex, string.Format("{0:X2}", Convert.ToByte(cmdChar[0])), cmdKey, oCmd, ref rec);
                            // A negative wIndex means SetCmd stored nothing, and this is reported
                            // as 15.
                            if (wIndex < 0)
                                err = 15;
                            else
                                err = 0;
                        }
                        // For a live module, the device exchange overwrites err and rec, so the
                        // list step's result is replaced. When the module is offline, err and rec
                        // stay as SetCmd left them.
                        if (!io.isOffline)
                            err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // Any err of 0 reaches this check, so rec must hold at least one
                            // character. A first character other than Var.RP_DELIMITER becomes
                            // Var.PROTO_CMDT.
                            if (rec[0] != Var.RP_DELIMITER)
                                err = Var.PROTO_CMDT;
                        }
                        break;
                    }
                case (short)ProtocolID.Modbus_RTU:      // RTU mode, 8-bit dataBits no parity
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_ASCII:
                    #region Modbus set
                    {
                        // Prepare access to I/O
                        ushort HiAddr = 6;
                        // HiAddr and LoAddr start at 6 and 0 and are passed by ref for
                        // GetModbusCmd to update. Only LoAddr is used as the write address.
                        ushort LoAddr = 0;
                        string szTmp = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref HiAddr, ref LoAddr))//bUseEUCmd, 1=Set,
                        {
                            // An unsupported command is only logged. Nothing is written and err
                            // remains 0.
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }
                        else
                        {
                            // time is written as the raw register value with no scaling, which
                            // matches how Get_SC_Relay_DelayProtect reads it back.
                            err = ModFun.modWriteInt(io, ref p, LoAddr, time);
                        }
                        break;
                    }
                #endregion
                default:	// Not support
                    err = 13;
                    break;
            }

            // Returns 0, 13, 15, Var.PROTO_CMDT, or the transport or Modbus helper's error.
            return err;
        }

        /// <summary>
        /// Get Relay Delay Protect of Sensor Command Function
        /// Syntax: (DCON) @AAPT(CHK)(CR)
        /// Response: Successful: (DCON) !AATTTT(chk)(cr) / Failed: (DCON) ?AA (CHK)(CR)
        /// </summary>
        static public short Get_SC_Relay_DelayProtect(CIO io, ref CmdDebug p, ref short time)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;
            string descr = string.Empty;

            // Getter and setter share the name "SC_RELAY_PROTECT_TIME", which is also the
            // offline-list key.
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "SC_RELAY_PROTECT_TIME";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                // Make cmd
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // The read command has no payload: address 1 gives "@01PT".
                    cmd = string.Format("@{0:X2}PT", io.netAddress);
                }
                p.cmd = cmd;
                offlinecmdIndex = -1;
                // On a local module with an offline list, a reply is rebuilt from the stored
                // entry, as if the device had answered.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    // Offline device: build the response from the offline command list
                    AddrChar = "SC_RELAY_PROTECT_TIME";
                    // GetCmd looks the entry up by key and sets offlinecmdIndex. An empty entry or
                    // a negative index gives 15, and rec then stays empty.
                    cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                    if (cmdChar == string.Empty || offlinecmdIndex < 0)
                        err = 15;
                    else
                    {
                        // The two hex digits just before the last character are parsed as a byte
                        // and turned into one character, which becomes the first character of the
                        // rebuilt reply. The reply therefore passes the delimiter check only if
                        // those digits encode Var.RP_DELIMITER.
                        string delimiter = Convert.ToChar(Convert.ToByte(cmdChar.Substring(cmdChar.Length - 3, 2), 16)).ToString();
                        // The value is the chars after "40PT", up to the trailing delimiter
                        // byte and the final char.
                        string value = cmdChar.Substring(4, cmdChar.Length - 7);
                        // The rebuilt reply is that character, the address as two hex digits, and
                        // the stored value, e.g. value "FA" with address 1 gives the character
                        // followed by "01FA".
                        rec = string.Format("{0}{1:X2}{2}", delimiter, io.netAddress, value);
                        err = 0;
                    }
                }
                // A live module replaces rec and err with the device's answer, so the list
                // supplies data only when the module is offline.
                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // rec must be non-empty here; an empty rec with err 0 cannot pass this index.
                    if (rec[0] == Var.RP_DELIMITER)
                    {
                        // Everything after the delimiter and the address is parsed as hex, so a
                        // payload "00FA" gives 250.
                        time = Convert.ToInt16(rec.Substring(3), 16);

                        // With an offline list, the value just read is written back so that later
                        // offline reads return it.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Update CmdTbl & descr 
                            offlinecmdIndex = -1;
                            AddrChar = "SC_RELAY_PROTECT_TIME";
                            // GetCmd is called only to locate offlinecmdIndex for UpdateCmd. The
                            // text it returns is replaced on the next line.
                            cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                            // The entry is rebuilt in the layout parsed above: a four-character
                            // prefix, the raw payload, and a three-character trailer. Because the
                            // parse uses Length - 7, payloads of any length round-trip.
                            cmdChar = "40PT" + rec.Substring(3) + "21F";
                            io.UpdateCmd(ref offlinecmdIndex, AddrChar, cmdChar);
                            // The description is the decimal value with "ms" appended, e.g.
                            // "250ms".
                            descr = time.ToString() + "ms";
                            io.UpdateDescr(ref io, AddrChar, descr);
                        }
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                p.cmdType = (short)Var.dType.analog_get;
                p.cmdName = "SC_RELAY_PROTECT_TIME";
                ushort HiAddr = 0;
                // GetModbusCmd receives these as LoAddr, HiAddr, the reverse of the order the
                // setters use.
                ushort LoAddr = 3;
                string szTmp = string.Empty;
                // An unsupported command is only logged. The read below still runs, with the
                // addresses as they stand after the call.
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref LoAddr, ref HiAddr))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }
                ushort rdVal = 0;
                // modReadInt gets LoAddr as its first address argument and HiAddr as its second.
                err = ModFun.modReadInt(io, ref p, LoAddr, HiAddr, ref rdVal);
                if (err == 0)
                {
                    // The word is taken as a signed count without scaling, so 250 is described as
                    // "250ms".
                    time = (short)rdVal;
                    descr = time.ToString() + "ms";
                    io.UpdateDescr(ref io, p.cmdName, descr);
                    err = 0;
                } 
                #endregion
            }
            return err;
        }

        /// <summary>
        /// Set Temperature Alarm Limit for Sensor Command Function
        /// Syntax: (DCON) @AALO+value (chk)(cr)  for low limit, @AAHI+value for high limit
        /// Response: Successful: (DCON) !AA(CK)(CR) / Failed: (DCON) ?AA (CHK) (CR)
        /// </summary>
        static public short Set_SC_TemperatureAlarmLimit(CIO io, ref CmdDebug p, short HiLo, float limit)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            short tmpLimit = 0;

            string AddrChar = string.Empty;
            float ftmp;
            string cmdChar = string.Empty;
            string rec = string.Empty;
            
            p.cmdType = (short)Var.dType.analog_set;
            // Var.HiLoStr[HiLo] puts the low or high text into the name, so HiLo must be a valid
            // index into that array. The same text is used as the offline-list key below.
            p.cmdName = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
            switch (io.useProtocol)
            {
                case Var.AUTOMODE:       // Auto detect
                case (short)ProtocolID.DCON:     // ASCII mode, 7-bit dataBits even parity
                    {
                        if (io.module.moduleType == Var.nModuleType_87K)
                        {
                            // Non-negative limits get a leading '+'. Negative ones keep whatever
                            // sign Utility.Float2Str produces.
                            if (limit >= 0.0f)
                                AddrChar = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                            else
                                AddrChar = string.Format("{0}", Utility.Float2Str(limit, 3, 2));

                            // Var.LOW selects the LO command, and every other HiLo value sends HI.
                            if (HiLo == Var.LOW)
                            {
                                cmdChar = string.Format("@{0:X2}LO{1}", io.netAddress, AddrChar);
                            }
                            else
                            {
                                cmdChar = string.Format("@{0:X2}HI{1}", io.netAddress, AddrChar);
                            }
                        }
                        p.cmd = cmdChar;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Offline device: store the command in the offline list
                            int wIndex = -1;
                            string oCmd = string.Empty;
                            // The first three characters are dropped, leaving e.g. "LO" followed
                            // by the formatted value, which is stored under the low or high key.
                            oCmd = cmdChar.Substring(3);
                            string cmdKey = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                            io.SetCmd(ref wIndex, string.Format("{0:X2}", Convert.ToByte(cmdChar[0])), cmdKey, oCmd, ref rec);
                            if (wIndex < 0)
                                err = 15;
                            else
                                err = 0;
                        }
                        // As in the relay setter, a live module's exchange overwrites the list
                        // result in err and rec.
                        if (!io.isOffline)
                            err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // A reply not starting with Var.RP_DELIMITER becomes Var.PROTO_CMDT.
                            // rec must hold at least one character whenever err is 0.
                            if (rec[0] != Var.RP_DELIMITER)
                                err = Var.PROTO_CMDT;
                        }
                        break;
                    }
                case (short)ProtocolID.Modbus_RTU:      // RTU mode, 8-bit dataBits no parity
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_ASCII:
                    #region Modbus set
                    {
                        // Prepare access to I/O
                        ushort HiAddr = 6;
                        // The setters pass HiAddr then LoAddr to GetModbusCmd. LoAddr is the write
                        // address, and HiAddr is reused as the second byte of the raw frame below.
                        ushort LoAddr = 0;
                        string szTmp = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref HiAddr, ref LoAddr))//bUseEUCmd, 1=Set
                        {//Command support forwarding when possible
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // Var.LOW picks E0 and any other value E1 as the fourth frame byte;
                            // the remaining bytes are the same.
                            if (HiLo == Var.LOW)
                            {
                                // The frame text is the address, HiAddr, "00", E0 or E1, and then
                                // the limit truncated to ushort as high and low bytes, so 300.0
                                // ends in "01 2C". Unlike the mapped write, the value is not
                                // multiplied by 100.
                                p.cmd = string.Format("{0:X2} {1:X2} 00 E0 {2:X2} {3:X2}", io.netAddress, HiAddr, ((ushort)limit) / 0x100, ((ushort)limit) % 0x100);
                            }
                            else
                            {
                                p.cmd = string.Format("{0:X2} {1:X2} 00 E1 {2:X2} {3:X2}", io.netAddress, HiAddr, ((ushort)limit) / 0x100, ((ushort)limit) % 0x100);
                            }
                            // The hex text is turned into bytes and sent through
                            // IOAPI.doModbusCmd, which fills resp and huart. Both are then handed
                            // to Protocol.ModbusByteToStr to record the reply.
                            byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                            byte[] resp = new byte[1024];
                            err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref huart, resp, ref responseTime);
                            // Timing and reply text are stored whether or not the call failed. On
                            // failure the call's error code is returned.
                            if (err == 0)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(resp, huart);
                                err = 0;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(resp, huart);
                            }
                        }
                        else
                        {
                            // The mapped write stores hundredths rounded half away from zero, so
                            // 25.5 gives 2550 and -10.25 gives -1025.
                            err = ModFun.modWriteInt(io, ref p, LoAddr, (short)Math.Round(limit * 100.0f, MidpointRounding.AwayFromZero));
                        }
                        break;
                    }
                #endregion
                // Protocol ids other than AUTOMODE, DCON and the three Modbus variants return 13
                // without sending anything.
                default:	// Not support
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Get Temperature Alarm Limit for Sensor Command Function
        /// Syntax: (DCON) @AARL (chk)(cr) for low limit, @AARH for high limit
        ///  AA:Address of the sensor module in hexadecimal format
        /// Response: Successful: (DCON) !AA+XXXX(chk)(cr) / Failed: (DCON) ?AA (CHK) (CR)
        /// </summary>
        /// <param name="io"></param>
        /// <param name="HiLo">"LOW"-"RL" - low limit or "HIGH"-"RH" - high limit</param>
        /// <param name="limit"></param>
        /// <returns></returns>
        static public short Get_SC_TemperatureAlarmLimit(CIO io, ref CmdDebug p, short HiLo, ref float limit)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar =string.Empty;
            string descr = string.Empty;
            
            p.cmdType = (short)Var.dType.analog_get;
            // The low or high text is spliced in exactly as in the setter, so both read and write
            // the same offline-list key.
            p.cmdName = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                // Make cmd
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // Var.LOW reads with RL and any other value with RH, e.g. "@01RL".
                    if (HiLo == Var.LOW)
                    {
                        cmd = string.Format("@{0:X2}RL", io.netAddress);
                    }
                    else
                    {
                        cmd = string.Format("@{0:X2}RH", io.netAddress);
                    }
                }
                p.cmd = cmd;
                offlinecmdIndex = -1;
                // On a local module with an offline list, the reply is rebuilt from the stored
                // entry, the same way as in Get_SC_Relay_DelayProtect.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    // Offline device: build the response from the offline command list
                    AddrChar = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                    // A missing entry or a negative index gives 15.
                    cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                    if (cmdChar == string.Empty || offlinecmdIndex < 0)
                        err = 15;
                    else
                    {
                        string delimiter = Convert.ToChar(Convert.ToByte(cmdChar.Substring(cmdChar.Length - 3, 2), 16)).ToString();
                        // Unlike the relay-delay getter, the value is a fixed seven characters
                        // after the four-character prefix, so the entry must hold at least eleven
                        // characters plus the trailer.
                        string value = cmdChar.Substring(4, 7);
                        rec = string.Format("{0}{1:X2}{2}", delimiter, io.netAddress, value);
                        err = 0;
                    }
                }
                // A live module's answer replaces the rebuilt reply and err.
                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // rec must be non-empty. A first character other than Var.RP_DELIMITER gives
                    // 12, and limit is left unchanged.
                    if (rec[0] == Var.RP_DELIMITER)
                    {
                        // The decimal text after the delimiter and the address is parsed with the
                        // format provider Var.provider.
                        limit = Convert.ToSingle(rec.Substring(3), Var.provider);

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Update CmdTbl & descr 
                            offlinecmdIndex = -1;
                            AddrChar = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                            cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                            // The raw reply text is stored back between the LO or HI prefix and
                            // the trailer. The seven-character slice above therefore lines up only
                            // when the device's value text is seven characters long.
                            string value = rec.Substring(3);
                            if (HiLo == Var.LOW)
                                cmdChar = "40LO" + value + "21F";
                            else
                                cmdChar = "40HI" + value + "21F";
                            io.UpdateCmd(ref offlinecmdIndex, AddrChar, cmdChar);
                            // float.ToString() here uses the current culture, unlike the parse
                            // above.
                            descr = limit.ToString();
                            io.UpdateDescr(ref io, AddrChar, descr);
                        }
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                p.cmdType = (short)Var.dType.analog_get;
                p.cmdName = "SC_TEMPERATURE_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                ushort HiAddr = 0;
                // As in the relay getter, GetModbusCmd gets LoAddr first, and an unsupported
                // command still goes on to the read.
                ushort LoAddr = 3;
                string szTmp = string.Empty;
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref LoAddr, ref HiAddr))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }
                ushort rdVal = 0;
                err = ModFun.modReadInt(io, ref p, LoAddr, HiAddr, ref rdVal);
                if (err == 0)
                {
                    // The register holds signed hundredths: 0x09F6 gives 25.5, and 0xFF9C gives
                    // -100 and then -1.0.
                    limit = (short)rdVal / 100.0f;
                    descr = limit.ToString();
                    io.UpdateDescr(ref io, p.cmdName, descr);
                    err = 0;
                }
                #endregion
            }
            return err;
        }


        /// <summary>
        /// Set Temperature Alarm Range for Sensor Command Function
        /// Syntax: (DCON) @AADT+value (chk)(cr)  for alarm range Delta Tempratuer.
        /// Response: Successful: (DCON) !AA(CK)(CR) / Failed: (DCON) ?AA (CHK) (CR)
        /// </summary>
        static public short Set_SC_TemperatureAlarmRange(CIO io, ref CmdDebug p, float range)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;

            string AddrChar = string.Empty;
            string szTmp = string.Empty;
            string cmdChar = string.Empty;
            string rec = string.Empty;

            p.cmdType = (short)Var.dType.analog_set;
            // The range has a single name and key, with no low or high variant.
            p.cmdName = "SC_TEMPERATURE_ALARM_RANGE";
            // Protocol ids are matched exactly, as in the other setters. Ids that are not handled
            // return 13.
            switch (io.useProtocol)
            {
                case Var.AUTOMODE:       // Auto detect
                case (short)ProtocolID.DCON:     // ASCII mode, 7-bit dataBits even parity
                    {
                        // Make cmd
                        if (io.module.moduleType == Var.nModuleType_87K)
                        {
                            // The range is always given a leading '+'; the limit setter, by
                            // contrast, does so only for non-negative values.
                            AddrChar = string.Format("+{0}", Utility.Float2Str(range, 3, 2));
                            cmdChar = string.Format("@{0:X2}DT{1}", io.netAddress, AddrChar);
                        }
                        p.cmd = cmdChar;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Offline device: store the command in the offline list
                            int wIndex = -1;
                            // The entry keeps everything after the first three characters, i.e.
                            // "DT" and the value.
                            szTmp = cmdChar.Substring(3);
                            string cmdKey = "SC_TEMPERATURE_ALARM_RANGE";
                            io.SetCmd(ref wIndex, string.Format("{0:X2}", Convert.ToByte(cmdChar[0])), cmdKey, szTmp, ref rec);
                            if (wIndex < 0)
                                err = 15;
                            else
                                err = 0;
                        }
                        // A live module's exchange overwrites the list result.
                        if (!io.isOffline)
                            err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // Same check as the other setters: a first character other than
                            // Var.RP_DELIMITER becomes Var.PROTO_CMDT.
                            if (rec[0] != Var.RP_DELIMITER)
                                err = Var.PROTO_CMDT;
                        }
                        break;
                    }
                case (short)ProtocolID.Modbus_RTU:      // RTU mode, 8-bit dataBits no parity
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_ASCII:
                    #region Modbus set
                    {
                        // Prepare access to I/O
                        ushort HiAddr = 6;
                        // HiAddr starts at 6 and LoAddr at 0, and GetModbusCmd may update both.
                        // Only LoAddr is used for the write.
                        ushort LoAddr = 0;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref HiAddr, ref LoAddr))//bUseEUCmd, 1=Set
                        {
                            // Unlike the limit setter, no raw frame is forwarded here. The command
                            // is only logged and err remains 0.
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }
                        else
                        {
                            // The range is written as hundredths rounded half away from zero, e.g.
                            // 1.5 gives 150 and 2.005 gives about 200 or 201, depending on float
                            // precision.
                            err = ModFun.modWriteInt(io, ref p, LoAddr, (short)Math.Round(range * 100.0f, MidpointRounding.AwayFromZero));
                        }
                        break;
                    }
                #endregion
                default:	// Not support
                    err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// Get Temperature Alarm Range for Sensor Command Function
        /// Syntax: (DCON) @AADT (chk) (CR)
        ///AA:Address of the sensor module in hexadecimal format
        /// Response: Successful: (DCON) !AA+XXXX(chk)(cr) / Failed: (DCON) ?AA (CHK) (CR)
        /// </summary>
        static public short Get_SC_TemperatureAlarmRange(CIO io, ref CmdDebug p, ref float range)
        {
            short huart = 0;
            short responseTime = 0;
            short err = 0;
            int offlinecmdIndex = -1;
            string AddrChar = string.Empty;
            string cmdChar = string.Empty;
            string descr = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // The name "SC_TEMPERATURE_ALARM_RANGE" is shared with the setter, so both use the
            // same offline-list entry.
            p.cmdName = "SC_TEMPERATURE_ALARM_RANGE";
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                #region DCON read
                string cmd = string.Empty;
                string rec = string.Empty;
                // Make cmd
                if (io.module.moduleType == Var.nModuleType_87K)
                {
                    // The read command has no payload: address 1 gives "@01DT".
                    cmd = string.Format("@{0:X2}DT", io.netAddress);
                }
                p.cmd = cmd;
                offlinecmdIndex = -1;
                // On a local module with an offline list, the reply is rebuilt from the stored
                // entry.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    // Offline device: build the response from the offline command list
                    AddrChar = "SC_TEMPERATURE_ALARM_RANGE";
                    cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                    if (cmdChar == string.Empty || offlinecmdIndex < 0)
                        err = 15;
                    else
                    {
                        // The trailer's two hex digits become the first reply character, so the
                        // rebuilt reply passes the check only if they encode Var.RP_DELIMITER.
                        string delimiter = Convert.ToChar(Convert.ToByte(cmdChar.Substring(cmdChar.Length - 3, 2), 16)).ToString();
                        // A fixed seven-character value is taken after the four-character prefix,
                        // as in the limit getter.
                        string value = cmdChar.Substring(4, 7);
                        rec = string.Format("{0}{1:X2}{2}", delimiter, io.netAddress, value);
                        err = 0;
                    }
                }
                // A live module replaces the rebuilt reply and err with the device's answer.
                if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref huart, p.cmd, ref rec, ref responseTime);
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec[0] == Var.RP_DELIMITER)
                    {
                        // The decimal text after the delimiter and the address is parsed with
                        // Var.provider. rec must be non-empty to reach this point.
                        range = Convert.ToSingle(rec.Substring(3), Var.provider);
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Update CmdTbl & descr 
                            offlinecmdIndex = -1;
                            AddrChar = "SC_TEMPERATURE_ALARM_RANGE";
                            cmdChar = io.GetCmd(AddrChar, ref offlinecmdIndex);
                            // The raw payload is written back between "40DT" and "21F", the same
                            // layout the parse above expects.
                            cmdChar = "40DT" + rec.Substring(3) + "21F";
                            io.UpdateCmd(ref offlinecmdIndex, AddrChar, cmdChar);
                            // The description is the parsed range in current-culture text.
                            descr = range.ToString();
                            io.UpdateDescr(ref io, AddrChar, descr);
                        }
                        err = 0;
                    }
                    else
                        err = 12;
                }
                #endregion
            }
            else
            {
                #region Modbus read
                // Prepare access to I/O
                p.cmdType = (short)Var.dType.analog_get;
                p.cmdName = "SC_TEMPERATURE_ALARM_RANGE";
                ushort HiAddr = 0;
                // As in the other getters, GetModbusCmd receives LoAddr first, and the read runs
                // even when the command is logged as unsupported.
                ushort LoAddr = 3;
                string szTmp = string.Empty;
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref LoAddr, ref HiAddr))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }
                ushort rdVal = 0;
                err = ModFun.modReadInt(io, ref p, LoAddr, HiAddr, ref rdVal);
                if (err == 0)
                {
                    // The register holds signed hundredths, so 150 gives 1.5 and 0xFFCE (-50)
                    // gives -0.5.
                    range = (short)rdVal / 100.0f;
                    descr = range.ToString();
                    io.UpdateDescr(ref io, p.cmdName, descr);
                    err = 0;
                }
                #endregion
            }
            return err;
        }
    }
}
