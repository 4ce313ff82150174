/*
 * Exchanges commands and replies with modules over a serial port or a network stream, using DCON
 * ASCII commands or Modbus in RTU, ASCII or TCP framing. A uart owns one SerialPort for a numbered
 * COM port, which Open names, configures and opens. doDCONCmd and doModbusCmd take their settings
 * from a CIO and bring the serial port to that module's baud rate and format (doModbusCmd only on
 * its serial path). They then build and write a frame and call ReadDCON, ReadModus, ReadASCII or
 * ReadMTCP, which poll for reply bytes until io.useTimeout ticks pass. Each outcome is stored in a
 * per-command register from the CIO's pools and in the CmdDebug, and is reported through
 * EventCenter.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Text;



using System.Net.Sockets;
namespace LANNOTRA
{
    /// <summary>
    /// Wraps one SerialPort tied to the COM number given at construction. Nothing is opened until
    /// Open. Every serial send, read and settings change goes through comport, while network
    /// exchanges use the CIO's stream and client.
    /// </summary>
    public class uart
    {
        /// <summary>
        /// Created with SerialPort defaults. Open sets the name, baud rate and format, and the
        /// command methods later change baud rate and format on this same object.
        /// </summary>
        private SerialPort comport = new SerialPort();
        /// <summary>
        /// COM number from the constructor. It builds the fallback name "COM" + portNum and appears
        /// in error texts.
        /// </summary>
        private short portNum;
        /// <summary>
        /// Holds only the thread started by the most recent Delay call. Each call replaces it, and
        /// nothing in these methods waits on it.
        /// </summary>
        Thread delayThread;


        /// <summary>
        /// Stores the port number only. No settings are applied and no I/O happens until Open.
        /// </summary>
        public uart(short port)
        {
            portNum = port;
        }



        /// <summary>
        /// Returns true when the port is open afterwards, including when it was already open.
        /// Returns false after an IOException from SerialPort.Open, which is reported through
        /// EventCenter. Name, baud rate and format are assigned before the IsOpen test, and an
        /// already open port is not reopened. Exception types other than IOException pass to the
        /// caller.
        /// </summary>
        public bool Open(int baudrate, byte databit, byte parity, byte  stopbit)
        {
            bool result = false;

            // GetPacPortPath is asked about the "COMn" name. A non-empty result becomes the port
            // name; otherwise "COMn" itself is used, so portNum 3 opens "COM3" when no path comes
            // back.
            string path = IOAPI.GetPacPortPath("COM" + portNum.ToString());
            comport.PortName = path != string.Empty ? path : "COM" + portNum.ToString();
            comport.BaudRate = baudrate;
            // ChangeFormat's return value is not checked. A failure there raises its own event,
            // and Open still goes on to open the port.
            ChangeFormat(databit, parity, stopbit);
            if (!comport.IsOpen)
            {
                try
                {
                    comport.Open();
                    // Both buffers are emptied right after opening, so the first exchange does not
                    // see bytes already sitting in them.
                    comport.DiscardInBuffer();
                    comport.DiscardOutBuffer();
                }
                catch (System.IO.IOException ex)
                {
                    // The port number and the exception message go into the event, and the method
                    // returns false without trying again.
                    EventCenter.Raise("Open COM Port " + portNum.ToString() + " Error", ex.Message);
                    return false;
                }
            }
            result = true;
            return result;


        }
        /// <summary>
        /// Returns true when the new rate is accepted. Only an IOException is caught; it is
        /// reported with the port and rate and turned into false.
        /// </summary>
        public bool ChangeBaudrate(int baudrate)
        {
            try
            {
                // On an open SerialPort the new rate applies at once. On a closed one it is kept
                // for the next Open.
                comport.BaudRate = baudrate;

            }
            catch (System.IO.IOException ex)
            {
                EventCenter.Raise("Exception to change Comport " + portNum.ToString() + "Baud Rate " + baudrate.ToString() + " " + ex.Message, "Change baud rate failed");
                return false;

            }
            return true;


        }
        /// <summary>
        /// Maps numeric codes to SerialPort settings. stopbit 1 and 2 give One and Two; parity 0, 1
        /// and 2 give None, Odd and Even. Any other stop-bit code falls back to One, and any other
        /// parity code to None. Example: (8, 2, 1) gives 8 data bits, even parity, one stop bit.
        /// Returns false only after an IOException, which is reported together with the requested
        /// values.
        /// </summary>
        public bool ChangeFormat(byte databit, byte parity, byte stopbit)
        {

            try
            {
                // Mono's SerialPort has no ParityReplace and throws for it.
                if (Type.GetType("Mono.Runtime") == null) comport.ParityReplace = (byte)0x46;
                // databit goes to the port unchanged; no range check is made here.
                comport.DataBits = databit;
                // Codes 1 and 2 equal StopBits.One and StopBits.Two as numbers, so the cast
                // comparison in the command methods matches after this call. A module configured
                // with any other code stores One, so that comparison differs on every command and
                // the format is set again each time.
                switch (stopbit)
                {
                    case 1:
                        comport.StopBits = StopBits.One;
                        break;
                    case 2:
                        comport.StopBits = StopBits.Two;
                        break;
                    default:
                        comport.StopBits = StopBits.One;
                        break;
                }

                // Parity codes 0..2 equal the Parity enum values. The command methods rely on this
                // when they cast comport.Parity to short and compare it with io.useParity.
                switch (parity)
                {
                    case 0:
                        comport.Parity = Parity.None;
                        break;
                    case 1:
                        comport.Parity = Parity.Odd;
                        break;
                    case 2:
                        comport.Parity = Parity.Even;
                        break;
                    default:
                        comport.Parity = Parity.None;
                        break;
                }


            }
            catch (System.IO.IOException ex)
            {
                // The event text lists the port and the three requested codes so the failing
                // combination can be seen.
                EventCenter.Raise("Change Data Format of COM" + portNum.ToString() + "(," + databit.ToString() + "," + parity.ToString() + "," + stopbit.ToString() + ") Error " + ex.Message, "Change communication dataformat failed");
                return false;

            }
            return true;
        }
        /// <summary>
        /// Closes only an open port, so calling it twice, or before Open, does nothing.
        /// </summary>
        public void Close()
        {
            if (comport.IsOpen)
                comport.Close();
        }
        /// <summary>
        /// Runs DelayT(ms).Delay on a new thread and returns at once without waiting for it, so the
        /// calling thread is not held for ms.
        /// </summary>
        public void Delay(double ms)
        {
            DelayT t = new DelayT(ms);
            // The thread is stored in delayThread but never joined or checked in the methods here.
            delayThread = new Thread(new ThreadStart(t.Delay));
            delayThread.Start();


        }

        /// <summary>
        /// Sends one DCON ASCII command with the retry count taken from io.retry. It records the
        /// outcome in the command's DCONReg and raises config events. Return codes: 0 success, 8
        /// port not open, -3 send or receive exception, 13 '?' command error, 12 response error, 15
        /// timeout or quit, 17 checksum mismatch.
        /// </summary>
        public short doDCONCmd(CIO io, CmdDebug p, ref	short	readCnt, string cmd, ref string rec, ref short	wT)
        {
            // Holds the latest read or error code. After all attempts fail it is the value
            // returned, and it indexes the error text in the failure events.
            short result = 0;
            byte chksum, chk_value;
            byte chk_L, chk_HaHb, chk_HaLb;
            int i, sndCnt, retryCnt;
            // Outgoing frame: command bytes, up to two checksum digits, CR and a 0x00. With
            // checksum on, the last index written is cmd.Length + 3, so the command must be at
            // most 124 characters (126 without checksum) to fit in 128 bytes.
            byte[] ackbuf = new byte[128];
            byte[] sndbuf = new byte[128];
            // Reply buffer handed to ReadDCON. A reply that reaches its 1024 bytes without a CR
            // makes ReadDCON return 12.
            byte[] recbuf = new byte[1024];
            char[] trimArray = { '=', ' ', '_', '+', '-' };
            // The attempt count is taken once per call. The loop counts this copy down and leaves
            // io.retry itself unchanged.
            retryCnt = io.retry;
            String sT = cmd;
            DCONReg d;
            // Commas become dots before sending, so a value written with a comma decimal separator
            // goes out with a dot.
            if (sT.IndexOf(",") >= 0) cmd = sT.Replace(',', '.');
            // logName gets a prefix from cmdType, and records and events are named by it. Type 100
            // leaves logName as it was.
            switch (p.cmdType)
            {
                case -1:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case 0:
                    p.logName = p.cmdName;
                    break;
                case 1:
                case 11:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case 2:
                    p.logName = "OUTPUT_" + p.cmdName;
                    break;
                case 10:
                    p.logName = "GET_" + p.cmdName;
                    break;
                case 20:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
                case 100:
                    break;
                default:
                    p.logName = p.cmdName;
                    break;
            }
            // The pool returns the register for this command. It is added only once, so repeated
            // calls update one record.
            d = io.dconPool.GetDCONReg(p);
            // d.cmd takes p.cmd rather than the cmd argument. The register therefore shows the
            // CmdDebug's command text, not the text actually sent with commas replaced.
            d.cmdName = p.logName;
            d.cmd = p.cmd;
            // hasDefined is set on every call, even when the port turns out to be closed and the
            // method returns 8.
            d.hasDefined = true;
            // hasRecorded tells whether the pool already holds this register, so Add runs only the
            // first time.
            if (!d.hasRecorded)
            {
             	io.dconPool.Add(d);
            }

            // Both the serial and the network interfaces require the serial port to be open.
            // Otherwise nothing is sent and 8 is returned.
            if ( comport.IsOpen)
            {
                // The port's format is shared by every module, so it is moved to this module's
                // settings before each exchange.
                if (comport.BaudRate != Var.BaudRateSelection[io.useBaudrate])
                {
                    // BaudRateSelection maps the module's baud index to a rate. ChangeBaudrate's
                    // result is not checked, so a failed change shows only in its event and the
                    // exchange goes ahead.
                    ChangeBaudrate(Var.BaudRateSelection[io.useBaudrate]);
                }
                // Casting Parity and StopBits to short works because the enums match the codes
                // used here: None=0, Odd=1, Even=2; One=1, Two=2.
                if (comport.DataBits != io.useDataBit || (short)comport.Parity != io.useParity || (short)comport.StopBits != io.useStopBit)
                {
                    // The byte casts pass the module's codes to ChangeFormat, which maps them to
                    // SerialPort settings.
                    ChangeFormat((byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                }

                // The slot is switched only for modules with moduleType -1 that have a slot, and
                // only when Platform.OSID is nonzero.
                if (Platform.OSID != 0 && io.slotLocate >= 0 && io.module.moduleType == -1)
                {
                    // The slot number is handed to ChangeSlot as a byte before any frame is
                    // written.
                    Platform.ChangeSlot((byte)io.slotLocate);
                }

                // rec is cleared so that a call failing before a reply is read does not hand back
                // an earlier reply through the ref parameter.
                rec = string.Empty;
                if (io.module.ID != null)
                {
                    if (io.module.ID.Length > 0)
                    {
                        // Modules whose ID starts with "20" or "Z" get fixed timing: 250 tick
                        // timeout, delay 50 for "Z" or 150 otherwise, 3 retries. retryCnt was read
                        // from io.retry above, so this retry count applies from the next call.
                        if (io.module.ID.Substring(0, 2) == "20" || io.module.ID.Substring(0, 1) == "Z") //2k, Z82
                        {
                            io.useTimeout = 250;
                            if (io.module.ID.Substring(0, 1) == "Z") io.delayTime = 50;
                            else io.delayTime = 150;
                            io.retry = 3;
                        }
                    }
                }
                // At least one attempt is always made, even when io.retry is zero or negative.
                if (retryCnt <= 0) retryCnt = 1;
                do
                {
                    // The frame is rebuilt on every attempt. Str2AscArr turns any non-ASCII
                    // character into '?'.
                    sndbuf = Str2AscArr(cmd);

                    // Str2AscArr yields one byte per character, so cmd.Length is the number of
                    // command bytes to copy.
                    sndCnt = cmd.Length;
                    // With checksum on, the frame is: command bytes, two uppercase hex digits of
                    // the byte sum mod 256, then CR. Example: "$01M" sums 0x24+0x30+0x31+0x4D =
                    // 0xD2, so "$01MD2\r" is sent.
                    if (io.useChecksum == 1)
                    {
                        // The sum starts at 0 for each attempt and wraps on each byte addition.
                        chksum = 0;
                        for (i = 0; i < sndCnt; i++)
                        {
                            chksum += sndbuf[i];
                            // Command bytes are copied into ackbuf while they are summed, so the
                            // frame and its checksum come from the same bytes.
                            ackbuf[i] = sndbuf[i];
                        }

                        // The byte addition has already wrapped mod 256. The high nibble becomes
                        // the first hex digit and the low nibble the second.
                        chksum = (byte)(chksum & 0xff);
                        chk_value = (byte)(chksum & 0x0f);
                        chksum >>= 4;
                        chk_L = (byte)(chksum & 0x0f);
                        // Turns a nibble into a hex digit: 0..9 add 48 to give '0'..'9', and
                        // 10..15 map to 'A'..'F' starting at 0x41. Example: nibble 13 gives 13 -
                        // 10 + 0x41 = 0x44, which is 'D'.
                        if (chk_L < 10)
                            chk_HaHb = (byte)(chk_L + 48);
                        else
                            chk_HaHb = (byte)(chk_L - 10 + 0x41);
                        // The high-nibble digit comes first, right after the command bytes.
                        ackbuf[sndCnt] = chk_HaHb;
                        if (chk_value < 10)
                            chk_HaLb = (byte)(chk_value + 48);
                        else
                            chk_HaLb = (byte)(chk_value - 10 + 0x41);
                        // The low-nibble digit follows, and CR goes after it.
                        ackbuf[sndCnt + 1] = chk_HaLb;
                        ackbuf[sndCnt + 2] = 0x0d;
                        ackbuf[sndCnt + 3] = 0x00;
                        // Sent length is command + 2 checksum digits + CR. The 0x00 after CR is
                        // not sent.
                        sndCnt += 3;
                    }
                    else
                    {
                        for (i = 0; i < sndCnt; i++)
                        {
                            ackbuf[i] = sndbuf[i];
                        }
                        ackbuf[sndCnt] = 0x0d;
                        ackbuf[sndCnt + 1] = 0x00;
                        // Without checksum, only CR is appended. The 0x00 terminator is again not
                        // sent.
                        sndCnt += 1;
                    }
                    // useInterface 0 is the serial port. 1 and 2 write the same bytes to
                    // io.netStream.
                    if (io.useInterface == 0)
                    {
                        try
                        {
                            if (comport.IsOpen)
                            {
                                // With io.quit set, nothing is written, and the read step below
                                // then returns 15 if quit is still set.
                                if (!io.quit)
                                {
                                    // Delay starts a thread and returns without joining it, so the
                                    // write below is not held back by it.
                                    Delay((double)io.delayTime);
                                    // Buffers are emptied first so stale bytes from an earlier
                                    // exchange are not read as this reply.
                                    comport.DiscardOutBuffer();
                                    comport.DiscardInBuffer();
                                    // Exactly sndCnt bytes go out: the command, any checksum
                                    // digits, and CR.
                                    comport.Write(ackbuf, 0, sndCnt);
                                }
                            }
                        }
                        catch (System.IO.IOException ex)
                        {
                            // A send failure clears the register's reply and stores the exception
                            // text as its status.
                            d.rec = "";
                            d.recStatus = "Uart can't send cmd, " + ex.Message;
                            // The echoed command drops the final CR for the error text.
                            byte[] recst = new byte[sndCnt - 1];
                            for (i = 0; i < sndCnt - 1; i++) recst[i] = ackbuf[i];
                            if (!io.quit)
                            {


                                // doModel selects the global Raise. Otherwise the event is raised
                                // for this CIO through OnIORaise. The same choice recurs in the
                                // events below that offer both forms.
                                if (io.doModel)
                                {
                                    EventCenter.Raise("Send Command[" + AscArr2Str(recst) + "] to COM" + io.usePort.ToString() + " Error", ex.Message);
                                }
                                else
                                {
                                    EventCenter.OnIORaise(io, "Send Command[" + AscArr2Str(recst) + "] to COM" + io.usePort.ToString() + " Error", ex.Message);

                                }
                            }



                            // A send failure returns -3 at once. No further attempt is made, and
                            // no failure event by command type is raised.
                            return -3;


                        }
                    }
                    else if (io.useInterface == 1)
                    {
                        // If the stream cannot be written, the call ends at once with -3 and no
                        // retry.
                        if (io.netStream.CanWrite)
                        {
                            // This write is outside the try below, so an exception from
                            // netStream.Write goes to the caller instead of becoming -3.
                            if (!io.quit)
                            {
                                io.netStream.Write(ackbuf, 0, sndCnt);
                            }
                        }
                        else return -3;
                    }
                    else if (io.useInterface == 2)
                    {
                        // Interface 2 behaves exactly like 1. Any other interface value writes
                        // nothing but still goes on to the read.
                        if (io.netStream.CanWrite)
                        {
                            if (!io.quit)
                            {
                                io.netStream.Write(ackbuf, 0, sndCnt);
                            }
                        }
                        else return -3;
                    }
                    // Only an IOException thrown while reading or handling the reply is caught
                    // here, and it ends the call with -3.
                    try
                    {

                        // ReadDCON sets the count only when a CR arrives. Resetting it here makes
                        // a timeout or an early rejection show 0 bytes.
                        readCnt = 0;
                        recbuf[0] = 0;
                        // quit is checked before each read. When set, 15 is returned without
                        // changing the register's status.
                        if (!io.quit)
                        {
                            // ReadDCON fills recbuf up to the CR, sets readCnt and wT, and returns
                            // 0 only for a well-formed reply.
                            result = ReadDCON(io, ref readCnt, recbuf, ref wT);

                        }
                        else
                        {
                            return 15;
                        }
                        // The raw reply is kept as spaced hex, for example "21 30 31 " for "!01",
                        // for logs and the command record.
                        p.binaryRec = string.Empty;
                        // One "XX " group per received byte, without the CR. An attempt with no
                        // bytes leaves binaryRec empty.
                        for (i = 0; i < readCnt; i++)
                        {
                            p.binaryRec += recbuf[i].ToString("X2") + " ";
                        }
                        // readCnt is nonzero only after a CR, so a nonzero count here is a
                        // complete line that ReadDCON rejected: 4 for a byte outside 0x0D..0x7E,
                        // or 12 for a line starting with '?'. A zero count with a nonzero code
                        // comes from a timeout, an overflow, a bad first byte, or a closed port
                        // (-1).
                        if (result != 0)
                        {
                            // Bytes arrived but the frame was rejected. Empty text counts as a
                            // timeout (15); otherwise it is a response error (12).
                            if (readCnt != 0)
                            {
                                // The reply text is the decoded buffer with its trailing NULs
                                // trimmed.
                                rec = AscArr2Str(recbuf).TrimEnd('\0');
                                if (rec.Length == 0)
                                {
                                    d.recStatus = "Timeout Error";

                                    if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                    result = 15;
                                }
                                else
                                {
                                    // The register keeps this status, and 12 is what the call
                                    // returns if no later attempt succeeds.
                                    d.recStatus = "Response Error";
                                    if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Response Error" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], Rec [" + rec + "]" + "Raw [" + p.binaryRec + "]");
                                    result = 12;

                                }



                            }
                            else
                            {
                                // A detect command (255) that gets no answer counts as success, so
                                // probing an empty address is not an error.
                                if (p.cmdType == 255)
                                {
                                    d.recStatus = "No Error";
                                    return 0;
                                }
                                else
                                {
                                    // Timeout text is stored, but result keeps ReadDCON's code,
                                    // which becomes the return value if this was the last attempt.
                                    d.recStatus = "Timeout Error";
                                }
                            }
                            // Each failed read uses one attempt. The loop ends when retryCnt
                            // reaches zero.
                            retryCnt--;
                        }
                        else
                        {
                            // result 0 with bytes means a CR-terminated line that starts with '!'
                            // or '>' (or with anything in terminal or debug mode) and holds only
                            // bytes 0x0D..0x7E.
                            if (readCnt != 0)
                            {

                                // chksum is reused for the reply check, so it must start from 0
                                // again.
                                chksum = 0;
                                if (AscArr2Str(recbuf).TrimEnd('\0').Length == 0)
                                {
                                    d.recStatus = "Timeout Error";
                                    if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                    result = 15;
                                    retryCnt--;
                                }
                                else
                                {
                                    // p.rec and d.rec receive the text before the checksum is cut
                                    // off, so with checksum on they still end in the two hex
                                    // digits.
                                    rec = AscArr2Str(recbuf).TrimEnd('\0');
                                    p.rec = rec;
                                    d.rec = rec;
                                    if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], C[" + Var.checksumStr[io.useChecksum] + "], Cmd [" + cmd + "], Rec [" + rec + "]" + "Raw [" + p.binaryRec + "]");
                                    // A reply starting with '?' is the module rejecting the
                                    // command. It returns 13 without retrying.
                                    if (rec.Substring(0, 1) == "?")
                                    {
                                        if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + "  CmdError_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], C[" + Var.checksumStr[io.useChecksum] + "], Cmd [" + cmd + "], Rec [" + rec + "]" + "Raw [" + p.binaryRec + "]");
                                        d.recStatus = "Command Error";
                                        //not found cmd

                                        if (!io.quit)
                                        {


                                            if (io.doModel)
                                            {
                                                EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "Command Error");
                                            }
                                            else
                                            {
                                                EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "Command Error");

                                            }
                                        }
                                        return 13;
                                    }
                                    else
                                    {
                                        // Reply checksum: the last two characters must equal the
                                        // hex sum of the bytes before them. readCnt does not
                                        // include the CR. On a match they are cut off rec. A
                                        // reply shorter than two characters is a mismatch.
                                        if (io.useChecksum == 1)
                                        {
                                            // Worked example: reply "!0182" has readCnt 5. The
                                            // bytes '!', '0', '1' sum to 0x21 + 0x30 + 0x31 =
                                            // 0x82, which matches "82", so rec becomes "!01".
                                            for (i = 0; i < readCnt - 2; i++) chksum += recbuf[i];
                                            chksum = (byte)(chksum & 0xff);
                                            // X2 gives uppercase digits, so a reply whose checksum
                                            // uses lowercase hex digits counts as a mismatch.
                                            if (readCnt >= 2 && string.Format("{0:X2}", chksum) == rec.Substring(readCnt - 2, 2))
                                            {
                                                rec = rec.Substring(0, readCnt - 2);
                                            }
                                            else
                                            {
                                                // A checksum mismatch uses an attempt; when none is
                                                // left the method returns 17.
                                                retryCnt--;
                                                if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + "  ChecksumError_" + p.logName + "Cmd [" + cmd + "]" + "Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                                                result = 17;
                                                d.recStatus = "Checksum Error";
                                                // continue jumps to the loop test. If this used the
                                                // last attempt, the method leaves the loop with
                                                // result 17.
                                                continue;
                                            }
                                        }

                                        // Types 1, 100 and 255 raise no success event. GET (10)
                                        // also requires at least 4 characters of reply.
                                        switch (p.cmdType)
                                        {
                                            // For these types, a reply that passed the checks
                                            // above returns 0; its content is not examined.
                                            case 1:	//SET_CMD
                                            case 100://INIT
                                            case 255://Detect
                                                break;
                                            default:
                                                if (p.cmdType == 10)	//GET_CMD
                                                {


                                                    // Example: a GET reply of "!01" after checksum
                                                    // removal is 3 characters long. It fails with 12 at
                                                    // once, without another attempt.
                                                    if (rec.Length < 4)
                                                    {
                                                        d.recStatus = "Response Length Error";
                                                        result = 12;
                                                        if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + "  ResponseLengthError_" + p.logName + "Cmd [" + cmd + "]" + "Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                                                        if (!io.quit)
                                                        {
                                                            if (io.doModel)
                                                            {
                                                                EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                                            }
                                                            else
                                                            {
                                                                EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");
                                                            }
                                                        }
                                                        return result;
                                                    }
                                                    else
                                                    {
                                                        d.recStatus = "No Error";
                                                        result = 0;
                                                        if (!io.quit)
                                                        {
                                                            if (io.doModel)
                                                            {
                                                                EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                            }
                                                            else
                                                            {
                                                                EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                            }
                                                        }

                                                    }

                                                }
                                                else if (p.cmdType == 11 || p.cmdType == 20)
                                                {
                                                    // CLEAR (20) and SET type 11 report OK at event
                                                    // level 0, with the command, the reply and the wait
                                                    // time.
                                                    d.recStatus = "No Error";
                                                    if (!io.quit)
                                                    {


                                                        if (io.doModel)
                                                        {
                                                            EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                        else
                                                        {
                                                            EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                    }
                                                }
                                                else if (p.cmdType == 2)
                                                {
                                                    d.recStatus = "No Error";
                                                    if (!io.quit)
                                                    {

                                                        if (io.doModel)
                                                        {
                                                            EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                        else
                                                        {
                                                            EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                    }

                                                }
                                                else if (p.cmdType == 0)
                                                {
                                                    d.recStatus = "No Error";
                                                    if (!io.quit)
                                                    {

                                                        if (io.doModel)
                                                        {
                                                            EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                        else
                                                        {
                                                            EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                        }
                                                    }
                                                }
                                                // READ (-1), and any type not named above, reach
                                                // default. They match none of the branches and
                                                // succeed without an event.
                                                break;
                                        }//switch

                                        // Every path that reaches this point reports success.
                                        d.recStatus = "No Error";
                                        return 0;
                                    }

                                }




                            }
                            else
                            {
                                // No bytes and result 0: detect counts as success; any other type
                                // uses an attempt.
                                if (p.cmdType == 255)
                                {
                                    d.recStatus = "No Error";
                                    return 0;
                                }
                                // Reached when ReadDCON returns 0 with no count, which a lone CR
                                // does. The status here is "Timeout", a different text from the
                                // "Timeout Error" used above.
                                d.recStatus = "Timeout";

                            }

                            retryCnt--;
                        }
                    }
                    catch (System.IO.IOException ex)
                    {
                        // A read-side IOException is raised for this CIO even when doModel is set.
                        // It then ends the call with -3.
                        if (!io.quit) EventCenter.OnIORaise(io, "Exception Receive DCON Response from COM" + io.usePort.ToString() + " Failed", ex.Message);
                        return -3;

                    }
                } while (retryCnt > 0);

                // Reached only after all attempts fail. result keeps the last failure code, which
                // indexes ErrorCodeStr.
                if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Error_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], C[" + Var.checksumStr[io.useChecksum] + "], Cmd [" + cmd + "], Rec [" + rec + "]" + "Raw [" + p.binaryRec + "]");
                // Failures are reported by type. SET (1) uses level 3 or the remote INI message,
                // READ (-1) uses level 4, and INIT and detect stay silent.
                switch (p.cmdType)
                {
                    case 1:
                        if (!io.quit)
                        {
                            // A remote module's SET failure is raised with the remote INI message,
                            // the error text and p.cmd, instead of as a level-3 config event.
                            if (!io.isRemote)
                            {
                                if (io.doModel)
                                {
                                    EventCenter.ConfigEvent(3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                            }
                            else
                            {
                                if (io.doModel) EventCenter.Raise(Var.msg_RemoteINIConfigError, Var.ErrorCodeStr[(int)result] + " for Command " + p.cmd);
                                else EventCenter.OnIORaise(io, Var.msg_RemoteINIConfigError, Var.ErrorCodeStr[(int)result] + " for Command " + p.cmd);

                            }

                        }


                        break;
                    // READ failures are reported at level 4, with the last reply and wait time.
                    case -1:
                        if (!io.quit)
                        {
                            if (io.doModel)
                            {
                                EventCenter.ConfigEvent(4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                            }
                            else
                            {
                                EventCenter.OnIOConfigEvent(io, 4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                            }
                        }

                        break;
                    case 100:	//INIT
                    	break;
					case 255:	//Detect
                        break;
					case 2:	//OUTPUT_CMD
                    case 20:	//CLEAR_CMD
                    case 10:	//GET_CMD
                    case 11:	//SET_CMD
                        // Output, clear, get and set failures are not reported while io.wdtTimeout
                        // is set.
                        if (!io.wdtTimeout)
                        {
                            if (!io.quit)
                            {
                                if (io.doModel)
                                {
                                    EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                            }
                        }
                        break;
                    default:
                        break;

                }

                // Returns the last attempt's failure code, for example 15 after repeated timeouts
                // or 17 after checksum mismatches.
                return result;
            }
            else
            {
                // Port closed: 8 is returned before any frame is built. The register was still
                // fetched and marked defined above.
                return 8;
            }
        }
        /// <summary>
        /// Reads one DCON reply ending in CR within io.useTimeout ticks. Returns 0 for a reply
        /// starting with '!' or '&gt;', 12 for '?' or a bad first byte, 4 for a character outside
        /// 0x0D..0x7E, 15 on timeout.
        /// </summary>
        public short ReadDCON(CIO io, ref short recCnt, byte[] recBuf, ref short wT)
        {
            // start and end are HiPerfTimer ticks. io.useTimeout and the wT result use the same
            // units.
            double start, end;
            HiPerfTimer perfTimer = new HiPerfTimer();
            short cnt = 0;
            // result is never changed below. Every other outcome is a direct return, so reaching
            // the end gives 15.
            short result = 15;
            string s = string.Empty;
            cnt = 0;
            recBuf[0] = 0x00;
            start = perfTimer.GetTicks();
            end = perfTimer.GetTicks();
            // end is refreshed inside the loop. If the port closes, the loop breaks and the call
            // reports a timeout.
            while ((end - start) <= io.useTimeout)
            {
                int sLen = 0;
                try
                {
                    // The serial port must be open even for a network interface. If it is closed,
                    // the loop stops and 15 is returned.
                    if (comport.IsOpen)
                    {
                        end = perfTimer.GetTicks();
                        // A network interface's reply comes from io.netStream, where the command
                        // went.
                        sLen = io.useInterface == 0 ? comport.BytesToRead : io.tcpClient.Available;
                        // buf is sized to what is available now. An empty poll allocates a
                        // zero-length buffer and loops again.
                        byte[] buf = new byte[sLen];
                        string sstreamin = string.Empty;
                        if (sLen > 0)
                        {
                            // Any received byte resets failedCnt. A timeout increments it at the
                            // end.
                            io.failedCnt = 0;
                            // A nonzero interface reads from io.netStream, using the count
                            // io.tcpClient.Available reported.
                            if (io.useInterface != 0)
                            {
                                io.netStream.Read(buf, 0, sLen);
                            }
                            else if (comport.IsOpen)
                            {
                                comport.Read(buf, 0, sLen);
                            }
                            else
                            {
                                // Returns -1 if the port closes between the IsOpen test above and
                                // this read. recCnt and wT are not set.
                                return -1;
                            }

                            // Bytes are handled one by one, so a CR in the middle of a chunk ends
                            // the frame and the rest of that chunk is dropped.
                            for (int i = 0; i < buf.Length; i++)
                            {
                                // Bytes are stored only when useProtocol is 0. Other protocols
                                // read and drop the data here until timeout.
                                if (io.useProtocol == 0)
                                {
                                    // NUL bytes are skipped and never stored.
                                    if (buf[i] != 0x00)
                                    {
                                        // Overflow: once recBuf's 1024 bytes hold no CR, 12 is
                                        // returned with recCnt left unset.
                                        if (cnt >= recBuf.Length)
                                        {
                                            wT = (short)(perfTimer.GetTicks() - start);
                                            return 12;
                                        }
                                        // Each byte is stored at cnt before it is classified; cnt
                                        // advances only if the byte is accepted.
                                        recBuf[cnt] = buf[i];
                                        // CR ends the frame. It is overwritten with 0, so recCnt
                                        // equals the text length. For example, "!01\r" gives
                                        // recCnt 3.
                                        if (buf[i] == 0x0d)
                                        {
                                            recCnt = cnt;
                                            recBuf[cnt] = 0x00;
                                            // Every byte before the CR must lie in 0x0D..0x7E.
                                            // Example: a tab (0x09) or LF (0x0A) inside the reply
                                            // returns 4.
                                            for (int ii = 0; ii < recCnt; ii++)
                                                if (recBuf[ii] < 0x0d || recBuf[ii] > 126)
                                                {
                                                    return 4;
                                                }
                                            cnt = 0;
                                            wT = (short)(perfTimer.GetTicks() - start);
                                            // 0x3F is '?'. Such a reply still has recCnt set, so
                                            // the caller sees a count together with code 12.
                                            if (recBuf[0] == 0x3f) return 12;
                                            return 0;
                                        }

                                        else if (io.useTerminal || io.ifDebug != 0)
                                        {
                                            // Terminal or debug mode accepts any first byte and
                                            // keeps collecting until CR.
                                            cnt++;
                                        }
                                        else if (recBuf[0] == 0x21 || recBuf[0] == 0x3E || recBuf[0] == 0x3F)
                                        {
                                            // The test looks at recBuf[0], so once the first byte
                                            // is '!', '>' or '?', every later byte passes it too.
                                            cnt++;
                                        }
                                        else
                                        {
                                            // Any other first byte rejects the reply with 12 at
                                            // once. recCnt is not set, so the caller sees no
                                            // bytes.
                                            recBuf[0] = 0;
                                            cnt = 0;
                                            wT = (short)(perfTimer.GetTicks() - start);
                                            return 12;
                                        }
                                    }
                                }
                            }
                        }
                        // end is refreshed after the chunk is handled, so the loop test uses the
                        // time after processing.
                        end = perfTimer.GetTicks();
                    }
                    else
                    {
                        break;
                    }
                }
                catch (System.IO.IOException ex)
                {
                    // An IOException is reported for this CIO, and polling goes on until the
                    // timeout.
                    if (!io.quit) EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex.Message, "Read Comport read bytes Error");

                }
            }
            // Reaching this point means no CR arrived in time.
            io.failedCnt++;
            wT = (short)(perfTimer.GetTicks() - start);
            return result;
        }
        /// <summary>
        /// Sends one Modbus request built from cmdByte (address, function, data, without CRC) and
        /// reads the reply into recBuf. Serial uses RTU (protocol 1) or ASCII (protocol 3);
        /// otherwise Modbus TCP (protocol 2).
        /// </summary>
        public short doModbusCmd(CIO io, CmdDebug p, short sendCnt, byte[] cmdByte, ref short readCnt, byte[] recBuf, ref short wT)
        {
            bool stop = false;
            // Starts at -1. A Read method's code replaces it, and a missing reply sets 15.
            short result = -1;
            byte SendLRCValue, RecLRCValue;
            byte CRCHiValue, CRCLoValue, CRCArray;
            byte SendCRCHi, SendCRCLo, RecCRCHi, RecCRCLo;
            short i;
            int retryCnt;
            // rbuf takes the raw reply from the Read methods before it is copied or decoded into
            // recBuf.
            byte[] sbuf = new byte[1024];
            byte[] rbuf = new byte[1024];
            // This holds the RTU frame: request plus 2 CRC bytes.
            byte[] sendbuf = new byte[sendCnt + 2];
            string sBinary = string.Empty;
            string[] msg = new string[5];

            char[] trimArray = { '=', ' ', '_', '+', '-' };
            // Same logName naming as in doDCONCmd. Type 100 keeps the previous logName.
            switch (p.cmdType)
            {
                case -1:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case 0:
                    p.logName = p.cmdName;
                    break;
                case 1:
                case 11:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case 2:
                    p.logName = "OUTPUT_" + p.cmdName;
                    break;
                case 10:
                    p.logName = "GET_" + p.cmdName;
                    break;
                case 20:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
                case 100:
                    break;
                default:
                    p.logName = p.cmdName;
                    break;
            }

            // One ModbusReg per command in the pool; it is added only the first time.
            ModbusReg m = io.modPool.GetModReg(p);
            // Only the name is refreshed here. Command text, function code and address are filled
            // in on each attempt below.
            m.cmdName = p.logName;
            if (!m.hasRecorded)
            {
                io.modPool.Add(m);
            }
            // Interface 0 is the serial path. Every other interface value takes the TCP branch at
            // the end.
            if (io.useInterface == 0)
            {
                // With the serial port closed, 8 is returned before anything is sent.
                if (comport.IsOpen)
                {
                    if (comport.BaudRate != Var.BaudRateSelection[io.useBaudrate])
                    {
                        ChangeBaudrate(Var.BaudRateSelection[io.useBaudrate]);
                    }
                    if (comport.DataBits != io.useDataBit || (short)comport.Parity != io.useParity || (short)comport.StopBits != io.useStopBit)
                    {
                        ChangeFormat((byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                    }

                    p.rec = string.Empty;

                    if (io.module.ID != null)
                    {
                        if (io.module.ID.Length > 0)
                        {
                            if (io.module.ID.Substring(0, 2) == "20" || io.module.ID.Substring(0, 1) == "Z") //2k, Z82
                            {
                                // Same ID-based timing as the DCON path, but with a 500 tick
                                // timeout.
                                io.useTimeout = 500;
                                if (io.module.ID.Substring(0, 1) == "Z") io.delayTime = 50;
                                else io.delayTime = 150;
                                io.retry = 3;
                            }
                        }
                    }

                    p.cmd = string.Empty;
                    // The attempts are counted on retryCnt, so io.retry stays as it was for later
                    // calls.
                    retryCnt = io.retry;
                    if (retryCnt <= 0)
                    {

                        retryCnt = 1;

                    }
                    do
                    {
                        p.cmd = string.Empty;

                        // The count drops at the start of each attempt, so io.retry 3 gives
                        // exactly three attempts on this path.
                        retryCnt--;
                        // Protocol 1 is RTU: the binary request followed by its CRC.
                        if (io.useProtocol == 1)
                        {
                            sbuf = new byte[sendCnt];
                            byte[] crc = new byte[2];
                            for (i = 0; i < sendCnt; i++)
                            {
                                sendbuf[i] = cmdByte[i];
                                sbuf[i] = cmdByte[i];
                                // p.cmd is rebuilt as spaced hex of the request, for logs and the
                                // register.
                                p.cmd += sendbuf[i].ToString("X2") + " ";
                            }

                            // Function 0x46 records the sub-function from byte 2 and marks the
                            // address 0xFFFF. Other functions record bytes 2..3 big-endian as the
                            // reference address, for example 0x00,0x0A gives 10.
                            m.funCode = cmdByte[1];
                            if (m.funCode == 0x46)
                            {
                                m.subCode = cmdByte[2];
                                m.refAddr = 0xFFFF;
                            }
                            else
                            {
                                m.subCode = 0xFFFF;
                                m.refAddr = (ushort)(cmdByte[2] << 8 | cmdByte[3]);
                            }
                            // hasDefined marks that the register now holds a function code and
                            // address.
                            m.hasDefined = true;

                            // The CRC covers the request bytes only. crc[0] is sent first.
                            crc = Modbus.CalculateCrc(sbuf, sendCnt);
                            // The two CRC bytes are appended to p.cmd in the order they are sent,
                            // without a trailing space.
                            p.cmd += String.Format("{0:X2} {1:X2}", crc[0], crc[1]);
                            m.cmd = p.cmd;
                            sendbuf[sendCnt] = crc[0];
                            sendbuf[sendCnt + 1] = crc[1];
                            // If the port has closed, nothing is sent, but the read below still
                            // runs.
                            if (comport.IsOpen)
                            {

                                if (!io.quit)
                                {
                                    comport.DiscardOutBuffer();
                                    comport.DiscardInBuffer();
                                    comport.Write(sendbuf, 0, sendCnt + 2);

                                }
                                else
                                {
                                    // quit set before sending returns 15 at once, with no failure
                                    // event.
                                    return 15;
                                }
                            }
                        }
                        else if (io.useProtocol == 3)
                        {
                            // ASCII frame: ':' + two hex digits per byte + LRC of the raw bytes in
                            // hex + CRLF. For example, bytes 01 03 give ":0103" before the LRC.
                            string asciiCmd = ":";
                            sbuf = new byte[sendCnt];
                            for (i = 0; i < sendCnt; i++)
                            {
                                asciiCmd += string.Format("{0:X2}", cmdByte[i]);
                                sbuf[i] = cmdByte[i];
                            }

                            m.funCode = cmdByte[1];
                            if (m.funCode == 0x46)
                            {
                                m.subCode = cmdByte[2];
                                m.refAddr = 0xFFFF;
                            }
                            else
                            {
                                m.subCode = 0xFFFF;
                                m.refAddr = (ushort)(cmdByte[2] << 8 | cmdByte[3]);
                            }
                            m.hasDefined = true;

                            // The LRC is computed over the raw request bytes in sbuf, not over the
                            // hex text.
                            string asciiFrame = asciiCmd + string.Format("{0:X2}", Modbus.CalculateLrc(sbuf));
                            // p.cmd and m.cmd hold the frame without its CRLF.
                            p.cmd = asciiFrame;
                            m.cmd = p.cmd;
                            asciiFrame += "\r\n";
                            // Every character of the ASCII frame is ASCII, so the byte count
                            // equals asciiFrame.Length.
                            sendbuf = Str2AscArr(asciiFrame);
                            if (comport.IsOpen)
                            {
                                if (!io.quit)
                                {
                                    comport.DiscardOutBuffer();
                                    comport.DiscardInBuffer();
                                    comport.Write(sendbuf, 0, asciiFrame.Length);
                                }
                                else
                                {
                                    return 15;
                                }
                            }
                        }
                        // Delay(2) returns at once, so reading starts right after the write.
                        Delay(2);
                        // Only protocols 1 and 3 send and read on this path. With any other
                        // protocol, readCnt keeps the caller's value.
                        if (io.useProtocol == 1)
                        {
                            if (!io.quit)
                            {
                                // sendbuf is passed so that ReadModus can take the request's
                                // function code and quantity from it.
                                result = ReadModus(io, sendbuf, ref readCnt, rbuf, ref wT);

                            }
                            else
                            {
                                return 15;
                            }
                        }
                        else if (io.useProtocol == 3)
                        {
                            if (!io.quit)
                            {
                                // ReadASCII fills rbuf with the line from ':' up to, but not
                                // including, CR.
                                result = ReadASCII(io, sendbuf, ref readCnt, rbuf, ref wT);

                            }
                            else
                            {
                                return 15;
                            }

                        }
                        // No bytes at all is treated as timeout 15, whatever the read returned.
                        if (readCnt == 0)
                        {
                            m.rec = "";
                            m.recStatus = "Timeout";
                            if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                            result = 15;


                        }
                        else
                        {
                            p.rec = string.Empty;

                            if (io.useProtocol == 1)
                            {
                                // Every received byte goes into p.rec and m.rec as hex text.
                                for (i = 0; i < readCnt; i++)
                                {
                                    // RTU: the reply is copied as is, CRC included, up to recBuf's
                                    // size.
                                    if (i < recBuf.Length) recBuf[i] = rbuf[i];
                                    p.rec += string.Format("{0:X2} ", recBuf[i]);
                                }
                                m.rec = p.rec;
                            }
                            else if (io.useProtocol == 3)
                            {
                                // ASCII: rec is ":" + hex pairs + 2 LRC digits, without CRLF.
                                // Pairs from index 1 are decoded and the LRC pair is left out. For
                                // example, ":010302ABCDxx" gives 5 bytes.
                                p.rec = AscArr2Str(rbuf).TrimEnd('\0');
                                m.rec = p.rec;
                                // pointer counts decoded bytes and stops at recBuf's size.
                                int pointer = 0;
                                for (i = 1; i < p.rec.Length - 3 && pointer < recBuf.Length; i += 2)
                                {
                                    // Each two-character hex pair becomes one byte. Base 16
                                    // accepts both upper- and lowercase digits.
                                    recBuf[pointer] = System.Convert.ToByte(p.rec.Substring(i, 2), 16);
                                    pointer++;
                                }
                                // readCnt now counts decoded bytes without the LRC, for example 5
                                // for the frame above.
                                readCnt = (short)pointer;
                            }
                            else if (io.useProtocol == 2)
                            {
                                for (i = 0; i < readCnt; i++)
                                {
                                    // TCP replies drop the 6-byte header. readCnt becomes the low
                                    // byte of the header length field.
                                    if (i >= 6 && i - 6 < recBuf.Length) recBuf[i - 6] = rbuf[i];
                                    p.rec += string.Format("{0:X2} ", rbuf[i]);
                                }
                                // On this path readCnt becomes the header's length byte, not the
                                // number of bytes received.
                                readCnt = rbuf[5];
                                m.rec = p.rec;
                            }


                            // A reply with a nonzero code is logged, and the loop goes on to the
                            // next attempt while any remain.
                            if (result != 0)
                            {
                                m.recStatus = "Response Error";
                                if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Cmd Error  " + result.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], Rec [" + p.rec + "]wT = " + wT.ToString());

                            }
                            else
                            {
                                m.recStatus = "No Error";
                                if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " OK  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], Rec [" + p.rec + "]wT = " + wT.ToString());

                                // Success returns 0 at once. INIT and detect succeed without an
                                // event.
                                switch (p.cmdType)
                                {
                                    case 100://INIT
								    case 255:	//Detect
                                        break;
                                    default:
                                    // SET (1) and READ (-1) reach default, match none of these
                                    // branches, and return 0 without an event.
                                    if (p.cmdType == 10)	//GET_CMD
                                        {
                                            if (!io.quit)
                                            {
                                                if (io.doModel)
                                                {
                                                    EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                                else
                                                {
                                                    EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                            }

                                        }
                                        else if (p.cmdType == 11 || p.cmdType == 20)
                                        {
                                            if (!io.quit)
                                            {
                                                if (io.doModel)
                                                {
                                                    EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                                else
                                                {
                                                    EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                            }
                                        }
                                        else if (p.cmdType == 2)
                                        {
                                            if (!io.quit)
                                            {
                                                if (io.doModel)
                                                {
                                                    EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                                else
                                                {
                                                    EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                            }

                                        }
                                        else if (p.cmdType == 0)
                                        {
                                            if (!io.quit)
                                            {
                                                if (io.doModel)
                                                {
                                                    EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                                else
                                                {
                                                    EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                                }
                                            }
                                        }
                                        return 0;
                                }
                            }




                        }



                    } while (retryCnt > 0);
                    // All attempts failed. The last result names the error in the event.
                    switch (p.cmdType)
                    {
                        // Unlike doDCONCmd, a remote module's SET failure raises nothing here.
                        case 1:
 
                            if (!io.quit)
                            {
 
                                if (!io.isRemote) 
                                {
                                    if (io.doModel)
                                    {
                                        EventCenter.ConfigEvent(3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                    }
                                    else
                                    {
                                        EventCenter.OnIOConfigEvent(io, 3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                    }
                                }

                            }
                            break;
                        case -1:
                            if (!io.quit)
                            {
                                if (io.doModel)
                                {
                                    EventCenter.ConfigEvent(4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");

                                }
                            }
                            break;

                        case 100:	//INIT
						case 255:	//Detect
                            break;
                        case 2:	//OUTPUT_CMD
                        case 20:	//CLEAR_CMD
                        case 10:	//GET_CMD
                        case 11:	//SET_CMD
                            // Failures of output, clear, get and set are not reported while
                            // io.wdtTimeout is set.
                            if (!io.wdtTimeout)
                            {
                                if (!io.quit)
                                {
                                    if (io.doModel)
                                    {
                                        EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");
                                    }
                                    else
                                    {
                                        EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[(int)result] + ")");
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Returns the last attempt's code; after repeated timeouts this is 15.
                    return result;
                }
                else
                {
                    // Serial port closed: 8 is returned and nothing is sent.
                    return 8;
                }
            }
            else
            {
                // TCP path: at least 3 attempts when io.retry is not positive.
                retryCnt = io.retry;
                if (retryCnt <= 0)
                {
                    retryCnt = 3;
                }
                do
                {
                    // Only protocol 2 builds and sends a frame on this path, and only it counts
                    // down retryCnt.
                    if (io.useProtocol == 2)
                    {
                        retryCnt--;
                        // A fresh buffer per attempt holds the 6-byte header followed by the
                        // request.
                        sendbuf = new byte[sendCnt + 6];
                        // 6-byte header: transaction id 0x0102, protocol id 0, length = request
                        // byte count, high byte then low. For example, 6 bytes give 00 06.
                        sendbuf[0] = 0x01;
                        sendbuf[1] = 0x02;
                        sendbuf[2] = 0x00;
                        sendbuf[3] = 0x00;
                        sendbuf[4] = (byte)(sendCnt / 256);
                        sendbuf[5] = (byte)(sendCnt % 256);

                        p.cmd = string.Empty;



                        for (i = 0; i < sendCnt; i++)
                        {
                            sendbuf[i + 6] = cmdByte[i];

                        }

                        // p.cmd lists the whole frame in hex, header included.
                        for (i = 0; i < 6 + sendCnt; i++)
                        {
                            p.cmd += sendbuf[i].ToString("X2") + " ";
                        }

                        m.cmd = p.cmd;

                        if (io.netStream.CanWrite)
                        {
                            if (!io.quit)
                            {
                                io.netStream.Write(sendbuf, 0, sendCnt + 6);
                            }
                            else
                            {
                                // quit closes the TCP link before returning 15.
                                io.CloseTCP();
                                return 15;
                            }
                        }
                        else
                        {
                            // If the stream cannot be written, the link is reopened after the
                            // delay, and this attempt still goes on to read.
                            Delay(3000);
                            io.CloseTCP();
                            io.OpenTCP();
                        }
                    }

                    if (io.useProtocol == 2)
                    {
                        if (!io.quit)
                        {

                            // Reading happens only for protocol 2. For any other value, readCnt
                            // keeps its earlier value.
                            result = ReadMTCP(io, sendbuf, ref readCnt, rbuf, ref wT);
                        }
                        else
                        {
                            io.CloseTCP();
                            return 15;
                        }
                    }
                    // A zero count makes this attempt a timeout. After reconnecting, result
                    // becomes 15 and the loop goes on while attempts remain.
                    if (readCnt == 0)
                    {
                        m.rec = "";
                        m.recStatus = "Timeout";
                        // A TCP timeout reopens the connection before the next attempt.
                        Delay(3000);
                        io.CloseTCP();
                        io.OpenTCP();
                        if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                        result = 15;

                    }
                    else
                    {
                        // p.rec lists every received byte in hex, header included.
                        p.rec = string.Empty;
                        for (i = 0; i < readCnt; i++)
                        {
                            // Bytes from index 6 on are copied to recBuf starting at 0, which
                            // leaves out the header.
                            if (i >= 6 && i - 6 < recBuf.Length) recBuf[i - 6] = rbuf[i];

                            p.rec += string.Format("{0:X2} ", rbuf[i]);
                        }
                        // The length field counts the unit id and the PDU. Example: a reply to a
                        // read of 2 registers has length 7 (unit, function, byte count, 4 data
                        // bytes). readCnt becomes 7, and recBuf holds those 7 bytes.
                        readCnt = rbuf[5];
                        m.rec = p.rec;

                        // A nonzero code from ReadMTCP is logged and, unlike a timeout, does not
                        // reopen the link.
                        if (result != 0)
                        {
                            m.recStatus = "Response Error";
                            if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " Cmd Error  " + result.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], Rec [" + p.rec + "]wT = " + wT.ToString());
                        }
                        else
                        {
                            m.recStatus = "No Error";
                            if (Utility.Debug) io.TLog(Var.protocolStr[(int)io.useProtocol] + " OK  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() + "],F[" + Var.parityS[io.parityIndex] + "], , CmdType [" + p.cmdType.ToString() + "], Cmd [" + p.cmd + "], Rec [" + p.rec + "]wT = " + wT.ToString());
                            switch (p.cmdType)
                            {
                                case 100://INIT
								case 255:	//Detect
                                    break;
                                default:
                                if (p.cmdType == 10)	//GET_CMD
                                    {
                                        if (!io.quit)
                                        {
                                            if (io.doModel)
                                            {
                                                EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                            else
                                            {
                                                EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                        }
                                    }
                                    else if (p.cmdType == 11 || p.cmdType == 20)
                                    {
                                        if (!io.quit)
                                        {
                                            if (io.doModel)
                                            {
                                                EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                            else
                                            {
                                                EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                        }
                                    }
                                    else if (p.cmdType == 2)
                                    {
                                        if (!io.quit)
                                        {
                                            if (io.doModel)
                                            {
                                                EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                            else
                                            {
                                                EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                        }
                                    }
                                    else if (p.cmdType == 0)
                                    {
                                        if (!io.quit)
                                        {
                                            if (io.doModel)
                                            {
                                                EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                            else
                                            {
                                                EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "OK");

                                            }
                                        }
                                    }
                                    return 0;
                            }
                        }
                    }


                } while (retryCnt > 0);
                // Returns the last attempt's code once the count runs out.
                return result;
            }
        }
        /// <summary>
        /// Reads an RTU reply. A frame is treated as complete once no byte has come for TMAX ticks
        /// after the last one. Returns 0 OK, 1 wrong function, 7 CRC error, 13 exception reply or
        /// length mismatch, 15 timeout.
        /// </summary>
        public short ReadModus(CIO io, byte[] sendBuf, ref short recCnt, byte[] recBuf, ref short wT)
        {
            // lastRead holds the tick of the latest stored byte, and the silence gap is measured
            // from it.
            double start, end, lastRead = 0;
            HiPerfTimer perfTimer = new HiPerfTimer();
            // cnt is the number of reply bytes stored in recBuf, and it is handed back through
            // recCnt.
            short cnt = 0;
            short result = 15;
            uint TMAX = 0;
            // trans marks that the expected length has been worked out, so this happens at most
            // once per call.
            int trans = 0;
            byte reqID = 0;
            byte reqCode = 0;
            // Expected reply length including CRC. 0 means not computed, and -1 means no fixed
            // length (function 0x46).
            short rspLen = 0;
            // Set to 1 as soon as any byte is stored.
            short useLen = 0;
            string s = string.Empty;
            // TMAX is the silence gap in ticks for each baud index. A higher index gets a shorter
            // gap; unlisted indexes use 16.
            switch (io.useBaudrate)
            {
                case 10: TMAX = 8;
                    break;
                case 9: TMAX = 12;
                    break;
                case 8: TMAX = 15;
                    break;
                case 7: TMAX = 17;
                    break;
                case 6: TMAX = 20;
                    break;
                case 5: TMAX = 40;
                    break;
                case 4: TMAX = 50;
                    break;
                case 3: TMAX = 65;
                    break;

                default: TMAX = 16;
                    break;
            }
            cnt = 0;
            recBuf[0] = 0x00;
            start = perfTimer.GetTicks();
            end = perfTimer.GetTicks();
            result = 15;
            // The loop ends on timeout, or on a break once a frame is accepted or rejected. Both
            // ways share the code after the loop.
            while ((end - start) <= io.useTimeout)
            {
                int sLen = 0;
                try
                {
                    if (comport.IsOpen)
                    {

                        end = perfTimer.GetTicks();
                        byte[] buf = new byte[sLen];
                        string sstreamIn = string.Empty;

                        byte[] cks = new byte[2]; //for check crc
                        // The function code to match is taken from byte 1 of the frame that was
                        // sent.
                        reqID = sendBuf[0];
                        reqCode = sendBuf[1];
                        sLen = comport.BytesToRead;
                        buf = new byte[sLen];

                        if (sLen > 0)
                        {
                            io.failedCnt = 0;
                            if (comport.IsOpen)
                            {
                                comport.Read(buf, 0, sLen);
                            }
                            else
                            {
                                return -1;
                            }


                            // Bytes past recBuf's size are dropped.
                            for (int i = 0; i < sLen; i++)
                            {
                                if (cnt >= recBuf.Length) break;
                                recBuf[cnt] = buf[i];
                                sstreamIn += string.Format("{0}:{1:X2}_", cnt, buf[i]);
                                cnt++;

                                // lastRead is refreshed for every stored byte, so the gap counts
                                // from the last byte received.
                                lastRead = perfTimer.GetTicks();
                                useLen = 1;
                            }
                        }
                        else
                        {
                            // Only an empty poll can end a frame, and only after more than TMAX
                            // ticks since the last byte.
                            if ((perfTimer.GetTicks() - lastRead) > TMAX)
                            {
                                // Fewer than 4 bytes after the gap do not count as a frame. The
                                // gap timer restarts and reading goes on.
                                if (cnt >= 4)
                                {
                                    // The expected length is worked out once, from the first frame
                                    // that passes the gap.
                                    if (trans == 0)
                                    {
                                        trans = 1;
                                        if (useLen == 1)
                                        {
                                            // Example: request function 3 with reply function 0x83
                                            // gives 13, while reply function 5 gives 1. Both leave
                                            // the loop at once.
                                            if (!(recBuf[1] == reqCode))
                                            {
                                                // Function code + 0x80 is a slave exception,
                                                // returned as 13 for the caller to handle.
                                                if (recBuf[1] == reqCode + 0x80) result = 13;//slave error handle take care on upper layer
                                                else result = 1;
                                                break;
                                            }
                                            switch (reqCode)
                                            {
                                                case 1:			//fuction code 1,2
                                                case 2:
                                                    // rspLen is computed only if at least 6 bytes are
                                                    // in. With 4 or 5 bytes it stays 0, and because
                                                    // trans is now 1 it is not computed later, so only
                                                    // the CRC decides.
                                                    if (cnt >= 6)
                                                    {
                                                        // Coil/input reads: 3 header + data bytes + 2 CRC.
                                                        // For example, 10 bits gives toByte 2, so 7 bytes.
                                                        int bitCnt = sendBuf[4] * 0xff + sendBuf[5];
                                                        rspLen = (short)(3 + toByte((short)bitCnt) + 2);//addr+(Len)+(data)+(chksum)
                                                    }
                                                    break;
                                                case 3:			//fuction code 3,4
                                                case 4:
                                                    if (cnt >= 6)
                                                    {
                                                        // Register reads: 3 + 2 per register + 2. For
                                                        // example, 2 registers gives 9 bytes.
                                                        int wordCnt = 2 * (sendBuf[4] * 0xff + sendBuf[5]);
                                                        rspLen = (short)(3 + wordCnt + 2);
                                                    }												//addr+code+len
                                                    break;
                                                case 5:					//funcion code 5,6,15,16
                                                case 6:
                                                case 15:
                                                case 16:
                                                    // Write replies echo address, function, a 2-byte
                                                    // address and a 2-byte value or count, plus the CRC:
                                                    // 8 bytes.
                                                    rspLen = 8;//addr+code+2*numbytes +chksum
                                                    break;
                                                case 0x46:
                                                    // 0x46 has no fixed length, so only the CRC is
                                                    // checked.
                                                    rspLen = -1;
                                                    break;
                                            }
                                        }
                                    }
                                    // In USB mode only the function code is checked. No CRC is
                                    // tested: a reply with the right function code gives 0.
                                    if (Utility.USB)
                                    {
                                        byte[] sss = new byte[cnt - 2];
                                        for (int ii = 0; ii < cnt - 2; ii++)
                                        {
                                            sss[ii] = recBuf[ii];
                                        }

                                        if (!(recBuf[1] == reqCode))
                                        {
                                            if (recBuf[1] == reqCode + 0x80) result = 13;//slave error handle take care on upper layer
                                            else result = 1;
                                            break;
                                        }
                                        // A matching function code gives 0 for the first frame
                                        // that passes the gap.
                                        result = 0;
                                        break;
                                    }//USB

                                    else
                                    {
                                        if (rspLen > 0)
                                        {
                                            // At exactly the expected length, the CRC over all but
                                            // the last two bytes decides between success and 7.
                                            if (cnt == rspLen)
                                            {
                                                byte[] sss = new byte[cnt - 2];
                                                for (int ii = 0; ii < cnt - 2; ii++)
                                                {
                                                    sss[ii] = recBuf[ii];
                                                }
                                                // cks[0] is compared with the second-to-last byte,
                                                // the same order in which doModbusCmd sends the CRC.
                                                cks = Modbus.CalculateCrc(sss, cnt - 2);
                                                // On a CRC mismatch, the gap timer restarts and more
                                                // bytes are awaited until the overall timeout.
                                                if (recBuf[cnt - 2] != (byte)cks[0] || recBuf[cnt - 1] != (byte)cks[1])
                                                {
                                                    // A CRC mismatch sets 7 and restarts the gap timer.
                                                    // Later bytes are appended, and the frame is checked
                                                    // again at the next gap.
                                                    result = 7;
                                                    lastRead = perfTimer.GetTicks();
                                                }
                                                else
                                                {
                                                    if (recBuf[1] == reqCode + 0x80) result = 13; else result = 0;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                byte[] sss = new byte[cnt - 2];
                                                for (int ii = 0; ii < cnt - 2; ii++)
                                                {
                                                    sss[ii] = recBuf[ii];
                                                }
                                                cks = Modbus.CalculateCrc(sss, cnt - 2);
                                                if (recBuf[cnt - 2] != (byte)cks[0] || recBuf[cnt - 1] != (byte)cks[1])
                                                {
                                                    result = 7;
                                                    lastRead = perfTimer.GetTicks();
                                                }
                                                else
                                                {
                                                    // A frame whose CRC is valid but whose length is
                                                    // unexpected is returned as 13.
                                                    result = 13;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no expected length (0x46, or a length not
                                            // computed), the CRC alone decides.
                                            byte[] sss = new byte[cnt - 2];
                                            for (int ii = 0; ii < cnt - 2; ii++)
                                            {
                                                sss[ii] = recBuf[ii];
                                            }
                                            cks = Modbus.CalculateCrc(sss, cnt - 2);
                                            if (recBuf[cnt - 2] != cks[0] || recBuf[cnt - 1] != cks[1])
                                            {
                                                lastRead = perfTimer.GetTicks();
                                                result = 7;
                                            }
                                            else
                                            {
                                                if (recBuf[1] == reqCode + 0x80) result = 13; else result = 0;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Under 4 bytes at a gap, result stays 15 and the gap timer
                                    // restarts.
                                    result = 15;
                                    lastRead = perfTimer.GetTicks();
                                }
                            }
                        }
                    }
                    end = perfTimer.GetTicks();
                }
                catch (System.IO.IOException ex)
                {
                    if (!io.quit)
                    {
                        if (io.doModel)  EventCenter.Raise("Exception to Read Comport data " + ex.Message, "Read Comport read bytes Error");
                        else EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex.Message, "Read Comport read bytes Error");
                    }
                }
            }
            // wT is the number of ticks elapsed since start, whether the loop ended by break or by
            // timeout.
            wT = (short)(perfTimer.GetTicks() - start);
            // recCnt is the number of stored bytes even when the result is an error or timeout.
            // doModbusCmd treats any nonzero count as a reply.
            recCnt = cnt;
            // failedCnt rises only when nothing at all was received.
            if (recCnt == 0) io.failedCnt++;
            cnt = 0;
            return result;
        }
        /// <summary>
        /// Reads one TCP reply with a single stream read. A complete reply is 6 header bytes + PDU.
        /// Returns 0 when the length matches, 4 if fewer than 10 bytes, 1 or 13 on function
        /// mismatch, -15 on a closed stream or exception.
        /// </summary>
        public short ReadMTCP(CIO io, byte[] sendBuf, ref short recCnt, byte[] recBuf, ref short wT)
        {
            double start, end;
            HiPerfTimer perfTimer = new HiPerfTimer();
            short cnt = 0;
            // 15 is returned when the loop ends by timeout. The function-mismatch break sets 1 or
            // 13 first.
            short result = 15;
            byte reqCode = 0;
            short rspLen = 0;
            short headLen = 0;
            cnt = 0;
            recBuf[0] = 0x00;
            start = perfTimer.GetTicks();
            end = perfTimer.GetTicks();
            result = 15;
            while ((end - start) <= io.useTimeout)
            {
                end = perfTimer.GetTicks();
                int len = 0;
                try
                {
                    // If the stream cannot be read, the loop spins without reading until the
                    // timeout and then returns 15.
                    if (io.netStream.CanRead)
                    {
                        byte[] buf = new byte[256];
                        headLen = 6;
                        // The function code sits after the 6-byte header and the unit id.
                        reqCode = sendBuf[1 + headLen];
                        // A single Read of up to 200 bytes into buf. The tick timeout is tested
                        // only between reads.
                        len = io.netStream.Read(buf, 0, 200);
                        if (len > 0)
                        {
                            io.failedCnt = 0;
                            // Fewer than 10 bytes returns 4 without storing anything or setting
                            // recCnt or wT. Example: a 9-byte exception reply (6 header bytes,
                            // unit, function, code) ends here.
                            if (len < 10) return 4;
                            for (int i = 0; i < len; i++)
                            {
                                if (cnt >= recBuf.Length) break;
                                recBuf[cnt] = buf[i];
                                cnt++;
                            }
                            // Index 7 is the function code: header bytes 0..5, then the unit id at
                            // 6.
                            if (recBuf[1 + headLen] != reqCode)
                            {
                                if (recBuf[1 + headLen] == reqCode + 0x80) result = 13;//slave error handle take care on upper layer
                                else result = 1;
                                break;
                            }
                            switch (reqCode)
                            {
                                case 1:			//fuction code 1,2
                                case 2:
                                    {
                                        int bitCnt = sendBuf[4 + headLen] * 0xff + sendBuf[5 + headLen];
                                        // Here the PDU length has no CRC: 3 + data bytes. For
                                        // example, 2 registers gives 7, so 13 bytes with the
                                        // header.
                                        rspLen = (short)(3 + toByte((short)bitCnt));
                                    }
                                    break;
                                case 3:			//fuction code 3,4
                                case 4:
                                    {
                                        int wordCnt = 2 * (sendBuf[4 + headLen] * 0xff + sendBuf[5 + headLen]);
                                        // Register reads: 3 + 2 bytes per register. Example: 3
                                        // registers give 9, so a complete reply is 15 bytes with
                                        // the header.
                                        rspLen = (short)(3 + wordCnt);
                                    }
                                    break;
                                case 5:					//funcion code 5,6,15,16
                                case 6:
                                case 15:
                                case 16:
                                    // Write replies: unit, function, 2-byte address and 2-byte
                                    // value or count, which makes 6 bytes after the header.
                                    rspLen = 6;
                                    break;
                                case 0x46:
                                    rspLen = -1;
                                    break;
                            }
                            // recCnt is set to the stored count on every read that passes the
                            // checks above.
                            recCnt = cnt;
                            // If the length differs, the loop reads again until io.useTimeout. cnt
                            // keeps growing across reads.
                            if (rspLen + headLen == len) return 0;
                        }
                        else
                        {
                            io.failedCnt++;
                            // A zero-byte read means the peer closed the stream.
                            return -15;
                        }
                    }
                }
                catch (System.IO.IOException ex)
                {
                    if (!io.quit)
                    {
                        if (io.doModel) EventCenter.Raise("Exception to TCP data " + ex.Message, "Read TCP bytes Error");
                        else EventCenter.OnIORaise(io, "Exception to TCP data " + ex.Message, "Read TCP bytes Error");
                    }
                    // After an I/O exception the link is reopened and no bytes are reported.
                    Delay(3000);
                    io.CloseTCP();
                    io.OpenTCP();
                    // recCnt is set to 0, so doModbusCmd treats this as a timeout and reconnects
                    // again.
                    recCnt = 0;
                    return -15;
                }
            }
            wT = (short)(perfTimer.GetTicks() - start);
            recCnt = cnt;
            return result;
        }
        /// <summary>
        /// Reads one Modbus ASCII line. It must start with ':' and end with LF. Returns 0 OK, 12
        /// bad start or over 1024 bytes, 15 timeout.
        /// </summary>
        public short ReadASCII(CIO io, byte[] sendBuf, ref short recCnt, byte[] recBuf, ref short wT)
        {
            HiPerfTimer perfTimer = new HiPerfTimer();
            double start, end;
            short cnt = 0;
            short result = 15;
            string s = string.Empty;
            cnt = 0;
            recBuf[0] = 0x00;
            start = perfTimer.GetTicks();
            end = perfTimer.GetTicks();
            // buf collects one line across polls, up to 1024 bytes.
            byte[] buf = new byte[1024];
            while ((end - start) <= io.useTimeout)
            {
                int sLen = 0;
                try
                {
                    if (comport.IsOpen)
                    {
                        end = perfTimer.GetTicks();
                        sLen = comport.BytesToRead;
                        byte[] buf1 = new byte[sLen];
                        string sstreamin = string.Empty;
                        if (sLen > 0)
                        {
                            // Any received byte resets the failure count. The timeout at the end
                            // increments it.
                            io.failedCnt = 0;
                            if (comport.IsOpen)
                            {
                                comport.Read(buf1, 0, sLen);
                            }
                            else
                            {
                                return -1;
                            }

                            for (int i = 0; i < buf1.Length; i++)
                            {
                                // NUL bytes are skipped.
                                if (buf1[i] != 0x00)
                                {
                                    // A line that reaches 1024 bytes without an LF returns 12.
                                    if (cnt >= buf.Length)
                                    {
                                        cnt = 0;
                                        wT = (short)(perfTimer.GetTicks() - start);
                                        return 12;
                                    }
                                    buf[cnt] = buf1[i];
                                    if (buf1[i] == 0x0a )
                                    {
                                        // recCnt leaves out both CR and LF. For example,
                                        // ":0103\r\n" gives recCnt 5.
                                        recCnt = (short)(cnt-1);
                                        // The line is copied without CR and LF, limited to
                                        // recBuf's size.
                                        for (int ii = 0; ii < recCnt && ii < recBuf.Length; ii++) recBuf[ii] = buf[ii];
                                        cnt = 0;
                                        wT = (short)(perfTimer.GetTicks() - start);
                                        if (recBuf[0] != (byte)':' ) return 12;
                                        return 0;
                                    }
                                    else if (buf[0] != (byte)':' )
                                    {
                                        // The first stored byte must be ':'. Any other first byte
                                        // rejects the reply with 12 and leaves recCnt unset.
                                        buf[0] = 0;
                                        cnt = 0;
                                        wT = (short)(perfTimer.GetTicks() - start);
                                        return 12;
                                    }
                                    else
                                    {
                                        
                                        cnt ++;
                                    }
                                }
                            }
                        }
                        end = perfTimer.GetTicks();
                    }
                    else
                    {
                        break;
                    }
                }
                catch (System.IO.IOException ex)
                {
                    if (!io.quit)
                    {
                        if (io.doModel) EventCenter.Raise("Exception to Read Comport data " + ex.Message, "Read Comport read bytes Error");
                        else EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex.Message, "Read Comport read bytes Error");
                    }

                }
            }
            // Reaching this point means no LF arrived before the timeout. The failure count goes
            // up and 15 is returned.
            io.failedCnt++;
            wT = (short)(perfTimer.GetTicks() - start);

            return result;
        }

        //Protocol
        public static short toByte(short bitCnt)
        {
            // Number of data bytes for a bit count: 1..6 bits give 1, and any other count gives
            // bitCnt / 8 rounded up. Examples: 10 gives 2, 16 gives 2, 0 gives 0.
            if (bitCnt < 7 && bitCnt > 0) return 0x01;
            if (bitCnt % 8 != 0)
            {
                return (short)(bitCnt / 8 + 1);
            }
            else
            {
                return (short)(bitCnt / 8);
            }



        }
        /// <summary>
        /// UTF-16 little-endian bytes, two per character.
        /// </summary>
        public static byte[] Str2Arr(string s)
        {
            return System.Text.Encoding.Unicode.GetBytes(s);
        }
        /// <summary>
        /// Decodes UTF-16 little-endian bytes, the reverse of Str2Arr.
        /// </summary>
        public static string Arr2Str(byte[] buffer)
        {
            return System.Text.Encoding.Unicode.GetString(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Converts to one byte per character. Characters outside ASCII become '?'.
        /// </summary>
        public static byte[] Str2AscArr(string s)
        {
            // Takes the UTF-16 bytes of s and converts them to ASCII.
            return System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.ASCII, Str2Arr(s));
        }
        public static string AscArr2Str(byte[] b)
        {
            return System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.Unicode, b), 0, b.Length);
        }




    }//class

}//ns
