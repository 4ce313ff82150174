using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace LANNOTRA
{
    public static partial class IOAPI
    {
        /// <summary>
        /// Built by LoadPacPortList, which empties it before each rebuild. Each entry pairs a short
        /// name such as "COM3" and its number with the exact name the system reported, plus the
        /// backplane flag and slot range. GetPacPortPath and both GetPacCOM overloads scan it from
        /// the start and return the first match, so the order that SerialPort.GetPortNames() gave
        /// decides which of two equal names wins.
        /// </summary>
        public static List<pacCOM> pacPortList = new List<pacCOM>();
        /// <summary>
        /// These static initialisers run once, when the class is first touched. assemName and
        /// assemVer therefore describe the assembly that holds this code as it was loaded, and
        /// GetVersion reads the same version again on each call instead of using these fields.
        /// </summary>
        private static Assembly assem = Assembly.GetExecutingAssembly();
        private static AssemblyName assemN = assem.GetName();
        public static String assemName = assemN.Name;
        public static String assemVer = assemN.Version.ToString();
        /// <summary>
        /// Tick stamp of the last reply that doDCONCmd logged in debug mode. It starts at class
        /// initialisation time. doDCONCmd logs Platform.TicksCount() minus this value and then
        /// stores the current count here, so each logged interval runs from one logged reply to the
        /// next, not from the command's own send.
        /// </summary>
        public static UInt32 gTicks = Platform.TicksCount();
        /// <summary>
        /// Registry shared by every method in this class. uart_Open and uart_Create append entries
        /// and no method here removes one, so uart_Close and releaseAllCOMPort only close ports and
        /// leave their clients ready for reuse. GetClient returns the first entry whose interface
        /// type and port index match. The uart methods look for an existing entry before adding, so
        /// one COMPORT entry per port index is expected.
        /// </summary>
        public static List<ClientInterface> ActivatedClientList = new List<ClientInterface>();

        /// <summary>
        /// Turns a short name into the path stored for it by LoadPacPortList. The uart methods
        /// build the name as "COM" plus the port number, so port 4 looks up "COM4". The match is
        /// exact and case-sensitive, and the returned path may be a full device path such as
        /// "\\.\COM4". A name not in the list gives an empty string.
        /// </summary>
        public static string GetPacPortPath(string portName)
        {
            string retStr = string.Empty;

            foreach (pacCOM s in pacPortList)
            {
                if (s.portName == portName)
                    return s.comPath;
            }
            return retStr;
        }

        /// <summary>
        /// Returns the stored pacCOM object itself, so changes made through this reference are seen
        /// by every later lookup until the list is rebuilt. The first entry whose portName equals
        /// the argument exactly is returned, and null means LoadPacPortList recorded no such name.
        /// </summary>
        public static pacCOM GetPacCOM(string portName)
        {
            foreach (pacCOM s in pacPortList)
            {
                if (s.portName == portName)
                    return s;
            }
            return null;
        }
        /// <summary>
        /// Lookup by the number that LoadPacPortList parsed from the name, so portNum 12 finds the
        /// entry for "COM12". The first matching entry wins. The fallback COM1 entry that
        /// LoadPacPortList adds when no port is found gets no portNum assignment there.
        /// </summary>
        public static pacCOM GetPacCOM(Int16 portNum)
        {
            foreach (pacCOM s in pacPortList)
            {
                if (s.portNum == portNum)
                    return s;
            }
            return null;
        }

        /// <summary>
        /// Discovery step that must run before uart_Open or uart_Create, since those read the
        /// stored path from pacPortList through GetPacPortPath. For each system port name that
        /// contains "COM", it isolates the part after the last backslash, reduces it to "COM" plus
        /// its leading digits, and sets the backplane flag and slot range from Utility.OSPlatform.
        /// It then parses the number and appends the entry.
        /// </summary>
        public static void LoadPacPortList()
        {
            // Each name in the returned array is processed on its own, so a name that appears
            // twice in the array is added twice, and the list keeps the array's order.
            string[] allComName = SerialPort.GetPortNames();
            List<int> PortNumTable = new List<int>();

            // Clearing first makes the method repeatable: a second call replaces the list instead
            // of appending to it. A pacCOM reference obtained earlier through GetPacCOM is no
            // longer part of the list afterwards, so changes made through it are not seen by later
            // lookups.
            pacPortList.Clear();
            // Shared across loop iterations; both branches below assign it before reading it, so a
            // value left over from the previous name is not used.
            string PortName = string.Empty;
            for (int i = 0; i < allComName.Length; i++)
            {
                // Port names may carry a device path ("\\.\COM3") or a trailing suffix. Only the
                // part after the last backslash is checked, and characters after the digits are
                // trimmed. For example, "COM3A" becomes "COM3".
                if (allComName[i].IndexOf("COM") >= 0)
                {
                    // A device path splits into several parts. For example, "\\.\COM3" gives "",
                    // "", "." and "COM3", so the last element is the short name. A plain "COM3"
                    // gives a single element and takes the else branch below.
                    string[] ss = allComName[i].Split('\\');
                    pacCOM pacPort = new pacCOM();
                    // comPath keeps the name exactly as the system returned it. GetPacPortPath
                    // hands this string back and the uart methods assign it to
                    // SerialPort.PortName, while portName holds only the trimmed "COMn" form used
                    // for lookups.
                    pacPort.comPath = allComName[i];
                    if (ss.Length > 1)
                    {
                        PortName = ss[ss.Length - 1];
                        // Once IndexOf has found "COM" the name has at least three characters, so
                        // the Substring(0, 3) call below has enough text. That test then also
                        // requires the three letters to be at the very start of the name.
                        if (PortName.IndexOf("COM") >= 0)
                        {
                            if (PortName.Substring(0, 3).ToUpper() == "COM")
                            {
                                // Only three-letter names with one to three digits are kept, such
                                // as COM0 to COM255. Names of other lengths leave portName unset.
                                switch (PortName.Length)
                                {
                                    // Four characters are "COM" and one digit, such as "COM7",
                                    // which is kept whole. A fourth character that is not a digit
                                    // leaves portName unset.
                                    case 4:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)))
                                        {
                                            pacPort.portName = PortName;
                                        }
                                        break;
                                    // Five characters: two digits keep the whole name, such as
                                    // "COM12". Anything else is cut to the first four characters,
                                    // so "COM4:" becomes "COM4".
                                    case 5:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)))  //XV-Board COM0,COM255
                                        {
                                            pacPort.portName = PortName;
                                        }
                                        else
                                        {
                                            pacPort.portName = PortName.Substring(0, 4);
                                        }
                                        break;
                                    // Six characters are tried as three digits, then two, then
                                    // one: "COM255" is kept, "COM25x" becomes "COM25" and "COM2xy"
                                    // becomes "COM2". If the fourth character is not a digit, this
                                    // switch leaves portName unset.
                                    case 6:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)) &&
                                                Var.IsNumeric(PortName.Substring(5, 1)))    //XV-Board COM0 ~ COM255
                                        {
                                            pacPort.portName = PortName;
                                        }
                                        else if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)))
                                        {
                                            pacPort.portName = PortName.Substring(0, 5);
                                        }
                                        else if (Var.IsNumeric(PortName.Substring(3, 1)))
                                        {
                                            pacPort.portName = PortName.Substring(0, 4);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A name with no backslash is checked as a whole, with the same prefix
                        // test and the same length rules as the path branch above.
                        PortName = allComName[i];
                        if (PortName.IndexOf("COM") >= 0)
                        {
                            if (PortName.Substring(0, 3).ToUpper() == "COM")
                            {
                                switch (PortName.Length)
                                {
                                    case 4:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)))
                                            pacPort.portName = PortName;
                                        break;
                                    case 5:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)))  //XV-Board COM0,COM255
                                        {
                                            pacPort.portName = PortName;
                                        }
                                        else
                                        {
                                            pacPort.portName = PortName.Substring(0, 4);
                                        }
                                        break;
                                    case 6:
                                        if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)) &&
                                                Var.IsNumeric(PortName.Substring(5, 1)))    //XV-Board COM0 ~ COM255
                                        {
                                            pacPort.portName = PortName;
                                        }
                                        else if (Var.IsNumeric(PortName.Substring(3, 1)) &&
                                                Var.IsNumeric(PortName.Substring(4, 1)))
                                        {
                                            pacPort.portName = PortName.Substring(0, 5);
                                        }
                                        else if (Var.IsNumeric(PortName.Substring(3, 1)))
                                        {
                                            pacPort.portName = PortName.Substring(0, 4);
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    //---------------
                    if (pacPort.portName.IndexOf("COM") >= 0)
                    {
                        // The backplane port spans slots from startSlot to GetSlotCount(). It is
                        // COM0 on WinPac and on Windows (except the WP5231 XV-Board), and COM1 on
                        // LinPac and iPac when slots exist.
                        if (Utility.OSPlatform == (Int16)Var.PlatformID.WinPac)       //WP-8x4x is COM1 to COM4,WP-9k1x COM1 to Slot, XP-Touch is COM2 
                        {
                            // On WinPac only "COM0" is the backplane port, covering slot 0 up to
                            // the slot count. Every other name is an ordinary serial port and gets
                            // no slot range here.
                            if (pacPort.portName == "COM0")
                            {
                                pacPort.startSlot = 0;
                                // The slot count is read at load time and narrowed to Int16. With
                                // 8 slots, COM0 gets startSlot 0 and endSlot 8. A later change in
                                // slots is only seen after the list is rebuilt.
                                pacPort.endSlot = (Int16)Platform.GetSlotCount();
                                pacPort.isBackplaneCOM = true;
                            }
                            else
                                pacPort.isBackplaneCOM = false;
                        }
                        else if (Utility.OSPlatform == (Int16)Var.PlatformID.LinPac)
                        {
                            // On LinPac the backplane port is COM1, and only when the platform
                            // reports at least one slot; with no slots every port is ordinary.
                            // With 4 slots, COM1 gets startSlot 1 and endSlot 4.
                            if (Platform.GetSlotCount() > 0)
                            {
                                if (pacPort.portName == "COM1")
                                {
                                    pacPort.startSlot = 1;
                                    pacPort.endSlot = (Int16)Platform.GetSlotCount();
                                    pacPort.isBackplaneCOM = true;
                                }
                                else
                                    pacPort.isBackplaneCOM = false;
                            }
                            else
                                pacPort.isBackplaneCOM = false;
                        }
                        else if (Utility.OSPlatform == (Int16)Var.PlatformID.iPac)
                        {
                            // iPac follows the LinPac rule: COM1 is the backplane port from slot 1
                            // to the slot count, but only when at least one slot is reported.
                            if (Platform.GetSlotCount() > 0)
                            {
                                if (pacPort.portName == "COM1")
                                {
                                    pacPort.startSlot = 1;
                                    pacPort.endSlot = (Int16)Platform.GetSlotCount();
                                    pacPort.isBackplaneCOM = true;
                                }
                                else
                                    pacPort.isBackplaneCOM = false;
                            }
                            else
                                pacPort.isBackplaneCOM = false;
                        }
                        else if (Utility.OSPlatform == (Int16)Var.PlatformID.Windows)
                        {
                            // On desktop Windows, COM0 is the backplane port from slot 0 up to the
                            // slot count. The exception is a controller named WP5231, where COM0
                            // is flagged xVBoard instead and gets no slot range.
                            if (pacPort.portName == "COM0")
                            {
                                if (Utility.PacName == "WP5231")
                                {
                                    pacPort.isBackplaneCOM = false;
                                    pacPort.xVBoard = true;
                                }
                                else
                                {
                                    pacPort.startSlot = 0;
                                    pacPort.endSlot = (Int16)Platform.GetSlotCount();
                                    pacPort.isBackplaneCOM = true;
                                }
                            }
                            else
                                pacPort.isBackplaneCOM = false;
                        }
                        else
                        {
                            // An unrecognised platform value makes every port ordinary, with no
                            // slot range assigned.
                            pacPort.isBackplaneCOM = false;
                        }
                        // The port number is the digits after "COM". For example, "COM12" gives
                        // 12.
                        pacPort.portNum = Convert.ToInt16(pacPort.portName.Substring(3));
                        // The entry is added only after its number has been parsed, in the order
                        // SerialPort.GetPortNames() returned the names.
                        pacPortList.Add(pacPort);
                    }
                }
            }
            // If no port was found, a plain COM1 with slots 0 to 256 is added, so the list is
            // never empty.
            if (pacPortList.Count == 0)
            {
                // The fallback entry gets a name, a slot range and the ordinary-port flag. No
                // comPath or portNum is assigned to it here.
                pacCOM pacPort = new pacCOM();
                pacPort.portName = "COM1";
                pacPort.isBackplaneCOM = false;
                pacPort.startSlot = 0;
                pacPort.endSlot = 256;
                pacPortList.Add(pacPort);
            }
        }

        public static String GetVersion()
        {
            // Reads the executing assembly's version afresh on each call and formats it with
            // Version.ToString(). The result matches assemVer, which was captured once when the
            // class was initialised.
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            return assemName.Version.ToString();
        }

        /*
         * Release all COM Port Resource 
         * */
        public static void releaseAllCOMPort()
        {
            // Only clients flagged as activated are closed. They stay in ActivatedClientList.
            foreach (ClientInterface sItem in ActivatedClientList)
            {
                if (sItem.sOption.activated)
                {
                    if (sItem._IOPort.IsOpen)
                    {
                        // Only the port is closed. Unlike uart_Close, connectedState is not
                        // changed, and the client stays in ActivatedClientList, so a later
                        // uart_Open for the same index finds it and reopens it.
                        sItem._IOPort.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reconfigures every open client for this port, or creates, opens and registers a new one.
        /// Returns 0 on success and -3 on an open failure.
        /// </summary>
        public static Int16 uart_Open(Int16 port, Int32 baudrate, Byte databit, Byte parity, Byte stopbit)
        {
            // The outer catch handles an IOException thrown while an existing port is reconfigured
            // or its buffers are cleared. It reports the settings that were asked for and returns
            // -3, the same code as the open failures.
            try
            {
                // portisused becomes true on the first matching COMPORT client, but the loop keeps
                // going, so every entry with this index is reconfigured, not only the first one.
                bool portisused = false;

                for (int i = 0; i < ActivatedClientList.Count; i++)
                {
                    ClientInterface mI = ActivatedClientList[i];
                    // Null entries in the registry are skipped.
                    if (mI != null)
                    {
                        if (mI.interfaceType == (Int16)InterfaceType.COMPORT)
                        {
                            // portIndex holds the number the client was created with, so port 3
                            // matches the client that uart_Open or uart_Create built for "COM3".
                            if (mI.portIndex == port)
                            {
                                portisused = true;
                                // An existing client is reconfigured in place. Stop bits and
                                // parity values outside 1 to 2 and 0 to 2 fall back to One and
                                // None.
                                mI._IOPort.BaudRate = baudrate;
                                mI._IOPort.DataBits = databit;
                                switch (stopbit)
                                {
                                    case 1:
                                        mI._IOPort.StopBits = System.IO.Ports.StopBits.One;
                                        break;
                                    case 2:
                                        mI._IOPort.StopBits = System.IO.Ports.StopBits.Two;
                                        break;
                                    default:
                                        mI._IOPort.StopBits = System.IO.Ports.StopBits.One;
                                        break;
                                }
                                switch (parity)
                                {
                                    case 0:
                                        mI._IOPort.Parity = System.IO.Ports.Parity.None;
                                        break;
                                    case 1:
                                        mI._IOPort.Parity = System.IO.Ports.Parity.Odd;
                                        break;
                                    case 2:
                                        mI._IOPort.Parity = System.IO.Ports.Parity.Even;
                                        break;
                                    default:
                                        mI._IOPort.Parity = System.IO.Ports.Parity.None;
                                        break;
                                }
                                // Handshake None and RTS on are applied only on this
                                // reconfiguration path; a port built further down keeps the
                                // SerialPort defaults for both.
                                mI._IOPort.Handshake = System.IO.Ports.Handshake.None;
                                mI._IOPort.RtsEnable = true;
                                // A registered but closed client, such as one left by uart_Close
                                // or uart_Create, is opened here with the settings just applied.
                                // An open port stays open and runs on with the new settings.
                                if (!mI._IOPort.IsOpen)
                                {
                                    try
                                    {
                                        mI._IOPort.Open();
                                    }
                                    catch (System.IO.IOException ex2)
                                    {
                                        // A failure to reopen an existing client is reported with
                                        // the requested port number and ends the call with -3
                                        // before the buffers are touched.
                                        EventCenter.Raise("Open COM Port " + port.ToString() + " Error", ex2.Message);
                                        return -3;
                                    }
                                }
                                // Both buffers are emptied after every reconfiguration, so bytes
                                // received or queued under the old settings are not taken as part
                                // of the next exchange.
                                mI._IOPort.DiscardInBuffer();
                                mI._IOPort.DiscardOutBuffer();
                            }
                        }
                    }
                }
                // A new SerialPort is created only when the loop found no COMPORT client with this
                // index.
                if (!portisused)
                {
                    SerialPort uIO = new SerialPort();
                    // The path comes from pacPortList, so LoadPacPortList must have run. Port 5
                    // looks up "COM5" and gets whatever system name was stored for it, which may
                    // be a full device path.
                    uIO.PortName = GetPacPortPath("COM" + port.ToString());
                    if (uIO.IsOpen)
                        uIO.Close();
                    uIO.BaudRate = baudrate;
                    uIO.DataBits = databit;
                    // The new-port path casts the bytes straight to the enums: parity 0/1/2 gives
                    // None/Odd/Even, and stop bits 1/2 give One/Two.
                    uIO.StopBits = (System.IO.Ports.StopBits)stopbit;
                    uIO.Parity = (System.IO.Ports.Parity)parity;
                    //-----------------

                    try
                    {
                        uIO.Open();
                        // The short pause lets the port settle before its buffers are cleared.
                        Thread.Sleep(20);
                    }
                    catch (System.IO.IOException ex2)
                    {
                        // This event names the resolved path, while the reconfiguration path above
                        // names the port number.
                        EventCenter.Raise("Open COM Port " + uIO.PortName + " Error", ex2.Message);
                        return -3;
                    }
                    uIO.DiscardInBuffer();
                    uIO.DiscardOutBuffer();
                    // The port number becomes the client's portIndex, which GetClient and the
                    // search loops in the uart methods compare against.
                    ClientInterface mI = new ClientInterface((Int16)InterfaceType.COMPORT, (Int32)port, uIO);
                    // The client is registered only after Open succeeded, so a failed open leaves
                    // nothing in ActivatedClientList and the next call starts again from scratch.
                    ActivatedClientList.Add(mI);

                    string theString = String.Format("Add Client port ={0}, name={1} count={2}", port, mI._IOPort.PortName, ActivatedClientList.Count);
                }
            }
            catch (System.IO.IOException ex1)
            {
                EventCenter.Raise("Exception to open Comport " + port.ToString() + "(" + baudrate.ToString() + "," + databit.ToString() + "," + parity.ToString() + "," + stopbit.ToString() + ") Error\n  " + ex1.Message, "Open Comport Failed " );
                return -3;
            }
            return Var.LANNOTRA_SUCCESS;
        }
        /// <summary>
        /// Opens the port at 115200 8N1 if no client exists yet. An existing client is only
        /// reopened and keeps its settings.
        /// </summary>
        public static Int16 uart_Open(Int16 port)
        {
            // An IOException from reopening an existing client reaches this outer handler and
            // gives -3, while a failure to open a new port is caught further down and gives -1.
            try
            {
                bool portisused = false;

                // The search stops at the first COMPORT client with this index.
                for (int i = 0; i < ActivatedClientList.Count; i++)
                {
                    ClientInterface mI = ActivatedClientList[i];
                    if (mI.interfaceType == (Int16)InterfaceType.COMPORT)
                    {
                        if (mI.portIndex == port)
                        {
                            // Only a closed port is opened; an open one is left as it is, with its
                            // current baud rate and framing.
                            if (!mI._IOPort.IsOpen)
                                mI._IOPort.Open();
                            portisused = true;
                            break;
                        }
                    }
                }
                if (!portisused)
                {
                    SerialPort uIO = new SerialPort();
                    uIO.PortName = GetPacPortPath("COM" + port.ToString());
                    if (uIO.IsOpen)
                        uIO.Close();
                    // New ports get 115200 baud, 8 data bits, one stop bit and no parity.
                    uIO.BaudRate = 115200;
                    uIO.DataBits = 8;
                    //-----------------
                    uIO.StopBits = System.IO.Ports.StopBits.One;
                    uIO.Parity = System.IO.Ports.Parity.None;
                    //-----------------
                    try
                    {
                        // Open, the buffer clearing and the registration share one try, so the
                        // client is added only when all three succeed.
                        uIO.Open();
                        uIO.DiscardInBuffer();
                        uIO.DiscardOutBuffer();
                        ClientInterface mI = new ClientInterface((Int16)InterfaceType.COMPORT, (Int32)port, uIO);
                        // This is the only path in the class that sets connectedState to true. The
                        // five-argument uart_Open and uart_Create leave it as the ClientInterface
                        // constructor set it, and uart_Close sets it to false.
                        mI.connectedState = true;
                        ActivatedClientList.Add(mI);
                    }
                    catch (System.IO.IOException ex2)
                    {
                        // The event text includes winPlatform.GetLastError(), read right after the
                        // failure, and -1 tells the caller that the new port could not be opened.
                        EventCenter.Raise("Exception to open Comport " + port.ToString() + "  " + ex2.Message, "Open Comport Failed GetLastError= " + winPlatform.GetLastError().ToString());
                        return -1;
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                EventCenter.Raise("Exception to get client interface" + ex.Message, "Get Client Interface failed" );
                return -3;
            }
            return Var.LANNOTRA_SUCCESS;
        }

        /// <summary>
        /// Registers a client with the given settings without opening the port. Returns false if
        /// the port already has a client.
        /// </summary>
        public static bool uart_Create(Int16 port, Int32 baudrate, Byte databit, Byte parity, Byte stopbit)
        {
            // A match returns false straight away, so the block below runs whenever the loop
            // finishes without finding a client for this index.
            bool portisused = false;
            for (int i = 0; i < ActivatedClientList.Count; i++)
            {
                ClientInterface mI = ActivatedClientList[i];
                if (mI.interfaceType == (Int16)InterfaceType.COMPORT)
                {
                    if (mI.portIndex == port)
                    {
                        return false;
                    }
                }
            }

            if (!portisused)
            {
                // The SerialPort is configured but not opened. A later uart_Open(port) finds this
                // client, opens it and keeps these settings, while the five-argument uart_Open
                // would overwrite them before opening.
                SerialPort uIO = new SerialPort();
                uIO.PortName = GetPacPortPath("COM" + port.ToString());
                uIO.BaudRate = baudrate;
                uIO.DataBits = databit;
                // Stop bits and parity are cast straight to the enums, as on the new-port path of
                // uart_Open, so parity 0, 1 and 2 give None, Odd and Even.
                uIO.StopBits = (System.IO.Ports.StopBits)stopbit;
                uIO.Parity = (System.IO.Ports.Parity)parity;
                ClientInterface mI = new ClientInterface((Int16)InterfaceType.COMPORT, (Int32)port, uIO);
                ActivatedClientList.Add(mI);
            }
            return true;
        }
        public static Int16 uart_ChangeBaudrate(Int16 port, Int32 baudrate)
        {
            // Changes the baud rate of the registered UART client for this port. If no client
            // exists, nothing changes and success is still returned, so the result does not prove
            // that a client was found. doDCONCmd and doModbusCmd call this when the client's rate
            // differs from io's selection.
            try
            {
                ClientInterface mI = IOAPI.GetClient((Int16)InterfaceType.COMPORT, port);
                if (mI != null)
                {
                    mI._IOPort.BaudRate = baudrate;
                    // The 2 ms pause gives the port time to apply the new rate before the caller
                    // writes again.
                    Thread.Sleep(2);
                }
            }
            catch (System.IO.IOException ex)
            {
                EventCenter.Raise("Exception to change Comport " + port.ToString() + "Baud Rate " + baudrate.ToString() + " " + ex.Message, "Change baud rate failed" );
                return -3;
            }
            return Var.LANNOTRA_SUCCESS;
        }
        public static Int16 uart_ChangeFormat(Int16 port, Byte databit, Byte parity, Byte stopbit)
        {
            // Same lookup and missing-client rule as uart_ChangeBaudrate. The command methods call
            // this whenever data bits, parity or stop bits differ from io's settings, so io's
            // stop-bit codes 1 and 2 and parity codes 0, 1 and 2 must use the mapping below.
            try
            {
                ClientInterface mI = IOAPI.GetClient((Int16)InterfaceType.COMPORT, port);
                if (mI != null)
                {
                    // Bytes received with a parity error are replaced by 'F' (0x46). Mono's
                    // SerialPort has no ParityReplace and throws for it.
                    if (Type.GetType("Mono.Runtime") == null) mI._IOPort.ParityReplace = (byte)'F';
                    //--
                    mI._IOPort.DataBits = databit;
                    // Stop bits 1 and 2 map to One and Two; any other value, including 0, falls
                    // back to One.
                    switch (stopbit)
                    {
                        case 1:
                            mI._IOPort.StopBits = System.IO.Ports.StopBits.One;
                            break;
                        case 2:
                            mI._IOPort.StopBits = System.IO.Ports.StopBits.Two;
                            break;
                        default:
                            mI._IOPort.StopBits = System.IO.Ports.StopBits.One;
                            break;
                    }
                    // Parity 0, 1 and 2 map to None, Odd and Even. Other values fall back to None,
                    // so Mark and Space cannot be chosen through this method.
                    switch (parity)
                    {
                        case 0:
                            mI._IOPort.Parity = System.IO.Ports.Parity.None;
                            break;
                        case 1:
                            mI._IOPort.Parity = System.IO.Ports.Parity.Odd;
                            break;
                        case 2:
                            mI._IOPort.Parity = System.IO.Ports.Parity.Even;
                            break;
                        default:
                            mI._IOPort.Parity = System.IO.Ports.Parity.None;
                            break;
                    }
                    // A 2 ms pause after the change, as in uart_ChangeBaudrate.
                    Thread.Sleep(2);
                }
            }
            catch (System.IO.IOException ex)
            {
                EventCenter.Raise("Change Data Format of COM" + port.ToString() + "(," + databit.ToString() + "," + parity.ToString() + "," + stopbit.ToString() + ") Error " + ex.Message, "Change communication dataformat failed");
                return -3;
            }
            return Var.LANNOTRA_SUCCESS;
        }
        /// <summary>
        /// Closes every open UART client and marks it disconnected, whatever the port argument.
        /// Returns true if any port was closed.
        /// </summary>
        public static bool uart_Close(Int16 port)
        {
            // qRet becomes true once any port is actually closed; clients that were already closed
            // do not count.
            bool qRet = false;
            if (ActivatedClientList.Count > 0)
            {
                for (int i = 0; i < ActivatedClientList.Count; i++)
                {
                    ClientInterface mI = ActivatedClientList[i];
                    if (mI.interfaceType == (Int16)InterfaceType.COMPORT)
                    {
                        if (mI._IOPort.IsOpen)
                        {
                            // connectedState is cleared before the port closes, and the client
                            // stays registered, so uart_Open(port) can reopen it later with its
                            // previous settings.
                            mI.connectedState = false;
                            mI._IOPort.Close();
                            qRet = true;
                        }
                    }
                }
            }
            return qRet;
        }

        /* DCON command given as a byte array.
         * The checksum and the CR tail character are appended before sending.
         */
        public static Int16 doDCONBinary(CIO io, CmdDebug p, ref Int16 readCnt, Byte[] cmd, ref String rec, ref Int16 wT)
        {
            // qRet holds the last attempt's result. After every retry fails it is the value
            // returned, such as 15 from a timed-out read or 17 from a checksum mismatch.
            Int16 qRet = 0;
            byte u = 0;
            byte qR1 = 0, qR2 = 0, qR3 = 0;
            int qLen;
            // qTT counts the attempts left. It is taken from io.retry as that is on entry, so the
            // module-family rule below, which writes 3 into io.retry, only affects later calls.
            int qTT = io.retry;

            // The 128-byte send buffers limit the command to 124 bytes, since a checksum adds
            // three more. A longer command overruns them.
            Byte[] qSBuf = new Byte[128];
            // qBuf holds the frame that is actually written: the command bytes, the optional two
            // checksum digits and the CR.
            Byte[] qBuf = new Byte[128];
            // Replies of up to 1024 characters fit; ReadResp returns 12 when a reply would run
            // past the end.
            Byte[] qRBuf = new Byte[1024];
            char[] qCResp = new char[] { '=', ' ', '_', '+', '-' };

            // The client is found by io.useInterface and io.usePort. If none is registered, the
            // method returns -2 further down before rec is touched or anything is sent.
            ClientInterface mI = IOAPI.GetClient(io);

            Int16 cmdType = p.cmdType;

            // logName prefixes the command name with its action, so a digital_read named "DI" is
            // logged as "READ_DI". Types not listed here leave logName as p already held it.
            switch (cmdType)
            {
                case (Int16)Var.dType.digital_read:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_set:
                case (Int16)Var.dType.analog_set:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_out:
                    p.logName = "OUTPUT_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_clear:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
                case (Int16)Var.dType.analog_get:
                case (Int16)Var.dType.digital_write:
                    p.logName = "GET_" + p.cmdName;
                    break;
                default:
                    break;
            }

            if (mI == null)
            {
                return -2;
            }
            else if (mI._IOPort.IsOpen)
            {
                // rec is cleared so that a failure after this point does not hand the caller the
                // previous command's reply.
                rec = String.Empty;
                if (io.module.ID != null)
                {
                    if (io.module.ID.Length > 0)
                    {
                        // Modules whose ID starts with "20" or "Z" always get a 250 ms timeout and
                        // 3 retries, and these values are written back into io. The delay is 50 ms
                        // for "Z" IDs and 150 ms otherwise. Substring(0,2) throws if the ID is one
                        // character long.
                        if (io.module.ID.Substring(0,2) == "20" || io.module.ID.Substring(0,1)=="Z")
                        {
                            // These values are written into io itself, so the longer timeout and
                            // the delay stay in force for every later command to this module.
                            io.useTimeout = 250;
                            if (io.module.ID.Substring(0, 1) == "Z")
                                io.delayTime = 50;
                            else
                                io.delayTime = 150;
                            io.retry = 3;
                        }
                    }
                }
                //---------------
                if (io.useProtocol == (Int16)ProtocolID.DCON)
                {
                    if (mI != null)
                    {
                        // A retry count of zero or less still allows one attempt.
                        if (qTT <= 0)
                            qTT = 1;
                        do
                        {
                            // qR1 is a byte, so this copy loop can never reach an index of 256 or
                            // more.
                            for (qR1 = 0; qR1 < cmd.Length; qR1++)
                                qSBuf[qR1] = cmd[qR1];
                            // qLen starts as the length of the command and grows by the tail
                            // appended below.
                            qLen = cmd.Length;
                            if (io.useChecksum == (Int16)Var.IOChecksum.CheckSum_Enabled)
                            {
                                // u is a byte, so the running sum wraps at 256 as it goes; the
                                // mask that follows leaves the value unchanged.
                                u = 0;

                                for (qR1 = 0; qR1 < qLen; qR1++)
                                {
                                    u += qSBuf[qR1];
                                    // The command is copied into qBuf while it is summed, so the
                                    // checksum digits can follow it directly at index qLen.
                                    qBuf[qR1] = qSBuf[qR1];
                                }
                                u &= 0xFF;
                                // The DCON checksum is the byte sum of the command modulo 256,
                                // sent as two uppercase hex characters, high nibble first, before
                                // the CR. For example, "$01M" sums to 0x24+0x30+0x31+0x4D = 210 =
                                // 0xD2, so "D2" is appended and the frame is "$01MD2\r".
                                qR2 = (byte)(u & 0xF);
                                u = (byte)(u >> 4);
                                qR3 = (byte)(u & 0xF);
                                // A nibble of 10 to 15 maps to 'A' to 'F' (value - 10 + 65), and 0
                                // to 9 maps to '0' to '9' (value + 48). For example, 13 becomes 68
                                // = 'D'.
                                if (qR3 >= 10)
                                    qR1 = (byte)(qR3 - 10 + 65);
                                else
                                    qR1 = (byte)(qR3 + 48);
                                // High nibble first: for a sum of 0xD2, qBuf receives 'D' and then
                                // '2'.
                                qBuf[qLen] = qR1;
                                if (qR2 >= 10)
                                    qR1 = (byte)(qR2 - 10 + 65);
                                else
                                    qR1 = (byte)(qR2 + 48);
                                qBuf[qLen + 1] = qR1;
                                // 13 is the CR that ends every DCON frame.
                                qBuf[qLen + 2] = 13;
                                qBuf[qLen + 3] = 0;
                                // qLen counts the command, two checksum characters and the CR. The
                                // trailing zero at qLen + 3 is never written out.
                                qLen = qLen + 3;
                            }
                            else
                            {
                                for (qR1 = 0; qR1 < qLen; qR1++)
                                {
                                    qBuf[qR1] = qSBuf[qR1];
                                }
                                // Without a checksum the frame is the command plus CR, for example
                                // "$01M\r".
                                qBuf[qLen] = 13;
                                qBuf[qLen + 1] = 0;
                                // Without a checksum only the CR is appended. The zero after it is
                                // a terminator for the buffer and is not sent.
                                qLen++;
                            }
                            // Only COMPORT and TCP write anything; the read step below runs
                            // whatever the interface is.
                            if (io.useInterface == (Int16)InterfaceType.COMPORT)
                            {
                                try
                                {
                                    // If the port closed after the earlier check, nothing is
                                    // written, and ReadResp then sees a closed port and ends with
                                    // 15.
                                    if (mI._IOPort.IsOpen)
                                    {
                                        // The delay before each send gives the module time to
                                        // settle between frames. Both buffers are cleared so that
                                        // a stale reply is not read as this command's answer.
                                        Thread.Sleep(io.delayTime);
                                        mI._IOPort.DiscardOutBuffer();
                                        mI._IOPort.DiscardInBuffer();
                                        // qLen bytes go out: the command and its tail, without the
                                        // zero stored after the CR.
                                        mI._IOPort.Write(qBuf, 0, qLen);
                                    }
                                }
                                catch (System.IO.IOException ex2)
                                {
                                    // The logged copy drops the last byte (the CR) so that the
                                    // event text shows only the command characters.
                                    byte[] qMsg = new byte[qLen - 1];
                                    for (qR1 = 0; qR1 < qLen - 1; qR1++)
                                        qMsg[qR1] = qBuf[qR1];

                                    if (!io.quit)
                                    {
                                        // AscArr2Str turns the logged bytes back into text for the
                                        // event.
                                        EventCenter.OnIORaise(io, "Send Command[" + IOAPI.AscArr2Str(qMsg) + "] to COM" + io.usePort.ToString() + " Error", ex2.Message);
                                    }
                                    // A send failure returns -3 at once and does not use the
                                    // remaining retries.
                                    return -3;
                                }
                            }
                            else if (io.useInterface == (int)InterfaceType.TCP)
                            {
                                //-- TCP Protocol ------- 
                                if (io.netStream.CanWrite)
                                    io.netStream.Write(qBuf, 0, qLen);
                                else
                                    return -3;
                            }
                            try
                            {
                                // ReadResp polls this client until a CR or the timeout and fills
                                // qRBuf. readCnt receives the reply length without the CR, and wT
                                // the elapsed time.
                                qRet = ReadResp(mI, io, ref readCnt, qRBuf, ref wT);
                                // Any non-success from ReadResp uses up one attempt, whether or
                                // not bytes arrived. When bytes did arrive, the rejected reply is
                                // still copied into rec.
                                if (qRet != Var.LANNOTRA_SUCCESS)
                                {
                                    if (readCnt != 0)
                                    {
                                        // rec is set even on failure, so the caller and the log
                                        // can show what the module actually sent.
                                        rec = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                        if (Utility.Debug || Utility.LogProtocol)
                                        {
                                            Document.TLog("", Var.protocolStr[io.useProtocol] + " " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityString[io.useParity] +
                                                                    "], C[" + Var.checksumStr[io.useChecksum] +
                                                                    "], Cmd [" + cmd + "], Rec [" + rec + "]");
                                        }
                                    }
                                    qTT--;
                                }
                                else
                                {
                                    if (readCnt != 0)
                                    {
                                        // u is reset here because it is reused to sum the reply.
                                        u = 0;
                                        string s = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                        // p.rec keeps the whole reply with any checksum digits,
                                        // while rec may be trimmed further down.
                                        p.rec = s;
                                        rec = s;
                                        if (Utility.Debug)
                                        {
                                            Document.TLog("", Var.protocolStr[io.useProtocol] + " " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], C[" + Var.checksumStr[io.useChecksum] +
                                                                    "], Cmd [" + cmd + "], Rec [" + rec + "]");
                                        }
                                        // In DCON a reply starting with '?' means the module
                                        // rejected the command. It returns 13 at once without
                                        // using the remaining retries.
                                        if (s.Substring(0, 1) == "?")
                                        {

                                            if (Utility.Debug)
                                            {
                                                Document.TLog("", Var.protocolStr[io.useProtocol] + "  CmdError_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], C[" + Var.checksumStr[io.useChecksum] +
                                                                        "], Cmd [" + cmd + "], Rec [" + rec + "]");
                                            }
                                            if (!io.quit)
                                            {
                                                if (io.doModel)
                                                {
                                                    // With doModel the event goes through the global
                                                    // ConfigEvent, otherwise through OnIOConfigEvent
                                                    // tied to this io. Every event in the three command
                                                    // methods makes the same choice.
                                                    EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "Command Error");
                                                }
                                                else
                                                {
                                                    EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", "Command Error");
                                                }
                                            }
                                            // Code 13 marks a command error and is returned
                                            // without further attempts.
                                            return 13;
                                        }
                                        if (io.useChecksum == (Int16)Var.IOChecksum.CheckSum_Enabled)
                                        {
                                            // The reply checksum covers every received character
                                            // except its own last two hex digits. It is compared
                                            // as uppercase hex, so a module that sends lowercase
                                            // digits fails the check.
                                            for (int i = 0; i < readCnt - 2; i++)
                                                u += qRBuf[i];
                                            // For example, "!0182" is summed over "!01": 0x21 +
                                            // 0x30 + 0x31 = 0x82, which matches its last two
                                            // characters, so rec becomes "!01".
                                            u &= 0xFF;
                                            // A reply shorter than its two checksum digits is
                                            // a mismatch.
                                            if (readCnt >= 2 && String.Format("{0:X2}", u) == s.Substring(readCnt - 2, 2))
                                            {
                                                rec = s.Substring(0, readCnt - 2);
                                            }
                                            else
                                            {
                                                // A checksum mismatch uses up one retry and keeps
                                                // the raw string in rec; when no retry is left the
                                                // method returns 17.
                                                qTT--;
                                                // rec receives the untrimmed reply, so the rejected
                                                // text can still be inspected.
                                                rec = s;
                                                if (Utility.Debug)
                                                {
                                                    Document.TLog("", Var.protocolStr[io.useProtocol] + "  ChecksumError_" + p.logName +
                                                                                "Cmd [" + cmd +
                                                                                "]Rec [" + s + "]");
                                                }
                                                qRet = 17;
                                                // continue goes straight to the loop test, so while
                                                // attempts remain the command is sent again;
                                                // otherwise the loop ends with qRet 17.
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            rec = s;
                                        }


                                        // Replies to digital_set are taken as they are and no
                                        // event is raised for them.
                                        if (p.cmdType == (Int16)Var.dType.digital_set)
                                        {
                                            /*
                                             *  Avoid receive the wrong simple DIO response.
                                             **/
                                        }
                                        else if (p.cmdType != (Int16)Var.dType.digital_write && p.cmdType != Byte.MaxValue)
                                        {

                                            // Only analog_get replies are length-checked.
                                            // analog_set, digital_clear, digital_out and
                                            // check_exist replies just raise an OK event at level
                                            // 0.
                                            if (p.cmdType == (Int16)Var.dType.analog_get)
                                            {
                                                // An analog reading shorter than four characters
                                                // counts as a length error (code 12).
                                                if (rec.Length < 4)
                                                {
                                                    // Code 12 is returned at once, without trying again.
                                                    qRet = 12;
                                                    if (Utility.Debug)
                                                    {
                                                        Document.TLog("", Var.protocolStr[io.useProtocol] + "  ResponseLengthError_" + p.logName +
                                                                                    "Cmd [" + cmd +
                                                                                    "]Rec [" + s + "]");
                                                    }
                                                    if (!io.quit)
                                                    {
                                                        if (io.doModel)
                                                        {
                                                            EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                                        }
                                                        else
                                                        {
                                                            EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                                        }
                                                    }
                                                    return qRet;
                                                }
                                                else
                                                {
                                                    qRet = Var.LANNOTRA_SUCCESS;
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
                                            else if (p.cmdType == (Int16)Var.dType.analog_set || p.cmdType == (Int16)Var.dType.digital_clear)
                                            {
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
                                            else if (p.cmdType == (Int16)Var.dType.digital_out)
                                            {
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
                                            else if (p.cmdType == (Int16)Var.dType.check_exist)
                                            {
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
                                        }
                                        // Every reply that gets past the '?' test and the checksum
                                        // ends here with success, whatever the command type,
                                        // including types that raised no event.
                                        return Var.LANNOTRA_SUCCESS;
                                    }
                                    else
                                    {
                                        // A command of type Byte.MaxValue expects no reply, so an
                                        // empty read counts as success and is not retried.
                                        if (p.cmdType == Byte.MaxValue)
                                            return Var.LANNOTRA_SUCCESS;
                                        qTT--;
                                    }
                                }


                            }
                            catch (System.IO.IOException ex2)
                            {
                                // A receive error returns -3 at once, and no further attempts are
                                // made.
                                if (!io.quit)
                                {
                                    if (io.doModel)
                                    {
                                        EventCenter.Raise("Exception Receive DCON Response from COM" + io.usePort.ToString() + " Failed", ex2.Message);
                                    }
                                    else
                                    {
                                        EventCenter.OnIORaise(io, "Exception Receive DCON Response from COM" + io.usePort.ToString() + " Failed", ex2.Message);
                                    }
                                }
                                return -3;
                            }
                        } while (qTT > 0);
                        // Getting here means every retry failed. The event raised depends on the
                        // command type, and digital_read is reported at level 4.
                        if (Utility.Debug)
                        {
                            Document.TLog("", Var.protocolStr[io.useProtocol] + " Error_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], C[" + Var.checksumStr[io.useChecksum] +
                                                                    "], Cmd [" + cmd + "], Rec [" + rec + "]");
                        }
                        if (p.cmdType == (Int16)Var.dType.digital_set)
                        {
                            /*
                             *  Avoid receive the wrong simple DIO response.
                            **/
                        }
                        else if (p.cmdType == (Int16)Var.dType.digital_read)
                        {
                            if (!io.quit)
                            {
                                if (io.doModel)
                                {
                                    // Failed reads are reported at level 4 and failed outputs and
                                    // analog commands at level 1. The text ends with the
                                    // ErrorCodeStr entry for the last result code.
                                    EventCenter.ConfigEvent(4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                            }
                        }
                        else
                        {
                            // No event is raised when a digital_write or Byte.MaxValue command
                            // runs out of attempts.
                            if (p.cmdType == (Int16)Var.dType.digital_write || p.cmdType == Byte.MaxValue)
                            {
                            }
                            else if (p.cmdType == (Int16)Var.dType.digital_out || p.cmdType == (Int16)Var.dType.digital_clear || p.cmdType == (Int16)Var.dType.analog_get || p.cmdType == (Int16)Var.dType.analog_set)
                            {
                                // While wdtTimeout is set, errors for output and analog commands
                                // are not reported.
                                if (!io.wdtTimeout)
                                {
                                    if (!io.quit)
                                    {
                                        if (io.doModel)
                                        {
                                            EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                        }
                                        else
                                        {
                                            EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return -3;
                    }
                }
                else
                {
                    // Code 28 means the protocol is not DCON_ASCII. Code 8 means the port is
                    // closed.
                    return 28;
                }
            }
            else
            {
                return 8;
            }
            // After all retries have failed, the last attempt's code is returned.
            return qRet;
        }
        /* DCON Subroutine through ASCII protocol 
         * The command string is sent with the CR tail character
         */
        public static Int16 doDCONCmd(CIO io, CmdDebug p, ref Int16 readCnt, String cmd, ref String rec, ref Int16 wT)
        {
            Int16 qRet = 0;
            byte u = 0;
            byte qR1 = 0, qR2 = 0, qR3 = 0;
            int qLen;
            // As in doDCONBinary, the attempts are counted on qTT, starting from io.retry as it is
            // on entry.
            int qTT = io.retry;
            // qSBuf is replaced by the converted command on each attempt, and qBuf receives the
            // framed bytes.
            Byte[] qSBuf = new Byte[128];
            Byte[] qBuf = new Byte[128];
            Byte[] qRBuf = new Byte[1024];
            char[] qCResp = new char[] { '=', ' ', '_', '+', '-' };

            // Var.lockUI stays set for the whole exchange. Every return in this method clears it,
            // and ReadResp also clears it when it finishes reading.
            Var.lockUI = true;
            ClientInterface mI = IOAPI.GetClient(io);
            // cmdTemp keeps the caller's text, and cmd is the copy that is framed, sent and
            // logged. For example, "#01+12,5" is sent as "#01+12.5".
            String cmdTemp = cmd;
            // DCON analog values use '.' as the decimal separator. Commas that a locale may insert
            // are turned into dots before sending.
            if (cmdTemp.IndexOf(",") >= 0)
                cmd = cmdTemp.Replace(',', '.');
            Int16 cmdType = p.cmdType;

            // Unlike doDCONBinary, the default case sets logName to the plain command name, so
            // every command type gets a fresh logName.
            switch (cmdType)
            {
                case (Int16)Var.dType.digital_read:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_set:
                case (Int16)Var.dType.analog_set:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_out:
                    p.logName = "OUTPUT_" + p.cmdName;     
                    break;
                case (Int16)Var.dType.digital_clear:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
                case (Int16)Var.dType.analog_get:
                case (Int16)Var.dType.digital_write:
                    p.logName = "GET_" + p.cmdName;
                    break;
                default:
                    p.logName = p.cmdName;
                    break;
            }

            // Every command is recorded in io.dconPool, even if the port turns out to be missing.
            // curR.recStatus keeps the outcome of the last attempt.
            DCONReg curR = io.dconPool.GetDCONReg(p);
            // The record holds the prefixed name and the raw command text, and its rec and
            // recStatus are updated as the exchange goes on.
            curR.cmdName = p.logName;
            curR.cmd = p.cmd;
            curR.hasDefined = true;
            // The record is added to io.dconPool only when hasRecorded is false.
            if (!curR.hasRecorded)
                io.dconPool.Add(curR);

            if (mI == null)
            {
                curR.rec = "";
                // recStatus is the readable outcome shown for this record. "client=null" marks a
                // missing registry entry, and -2 is returned.
                curR.recStatus = "client=null";
                Var.lockUI = false;
                return -2;
            }
            else if (mI._IOPort.IsOpen)
            {
                // The link is reconfigured only when the baud rate or framing differs from io's
                // settings. Several modules with different settings can then share one port.
                if (mI._IOPort.BaudRate != Var.BaudRateSelection[io.useBaudrate])
                {
                    // uart_ChangeBaudrate looks the client up by UART and usePort, so it
                    // reconfigures the same port that mI points to.
                    uart_ChangeBaudrate(io.usePort, Var.BaudRateSelection[io.useBaudrate]);
                    // A 1 ms pause after retuning the rate.
                    Thread.Sleep(1);
                }
                // io's parity and stop-bit codes are cast to the SerialPort enums for the
                // comparison, so io.useParity 2 is compared as Even and io.useStopBit 1 as One,
                // the same mapping that uart_ChangeFormat applies.
                if ((mI._IOPort.DataBits != io.useDataBit) ||(mI._IOPort.Parity != (Parity)io.useParity) || (mI._IOPort.StopBits!= (StopBits)io.useStopBit))
                {
                    uart_ChangeFormat(io.usePort, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                    Thread.Sleep(1);
                }
                // Slot switching happens only on a non-zero OS and for modules of type -1 that sit
                // in a slot. It must come before the write so the frame reaches that slot.
                if (Platform.OSID != 0)
                {
                    if (io.slotLocate >= 0)
                    {
                        if (io.module.moduleType == -1)
                        {
                            // ChangeSlot receives the slot number narrowed to a byte.
                            Platform.ChangeSlot((byte)io.slotLocate);
                        }
                    }
                }
                // rec is cleared before sending, so after a timeout the caller sees an empty
                // reply.
                rec = string.Empty;
                if (io.module.ID != null)
                {
                    // A null or empty ID skips the module-family rule. For the matching families,
                    // the timeout, delay and retry count are written into io and also apply to
                    // later calls.
                    if (io.module.ID.Length > 0)
                    {
                        if (io.module.ID.Substring(0,2) == "20" || io.module.ID.Substring(0, 1) == "Z")
                        {
                            io.useTimeout = 250;
                            if (io.module.ID.Substring(0, 1) == "Z")
                                io.delayTime = 50;
                            else
                                io.delayTime = 150;
                            io.retry = 3;
                        }
                    }
                }
                //---------------
                if (io.useProtocol == (Int16)ProtocolID.DCON)
                {
                    if (mI != null)
                    {
                        // Zero or fewer retries still give one attempt.
                        if (qTT <= 0)
                            qTT = 1;
                        do
                        {
                            // Str2AscArr turns any non-ASCII character into '?', so the checksum
                            // and the bytes on the wire always agree.
                            qSBuf = IOAPI.Str2AscArr(cmd);
                            // The ASCII conversion gives one byte per character, so the string
                            // length equals the number of bytes in qSBuf.
                            qLen = cmd.Length;
                            if (io.useChecksum == (Int16)Var.IOChecksum.CheckSum_Enabled)
                            {
                                u = 0;

                                // qR1 is a byte and qBuf has 128 bytes, so a command can have at
                                // most 124 characters with a checksum and 126 without.
                                for (qR1 = 0; qR1 < qLen; qR1++)
                                {
                                    u += qSBuf[qR1];
                                    qBuf[qR1] = qSBuf[qR1];
                                }
                                u &= 0xFF;
                                qR2 = (byte)(u & 0xF);
                                u = (byte)(u >> 4);
                                qR3 = (byte)(u & 0xF);
                                if (qR3 >= 10)
                                    qR1 = (byte)(qR3 - 10 + 65);
                                else
                                    qR1 = (byte)(qR3 + 48);
                                // The high nibble digit comes first, then the low nibble digit,
                                // then the CR.
                                qBuf[qLen] = qR1;
                                if (qR2 >= 10)
                                    qR1 = (byte)(qR2 - 10 + 65);
                                else
                                    qR1 = (byte)(qR2 + 48);
                                qBuf[qLen + 1] = qR1;
                                qBuf[qLen + 2] = 13;
                                qBuf[qLen + 3] = 0;
                                qLen = qLen + 3;
                            }
                            else
                            {
                                for (qR1 = 0; qR1 < qLen; qR1++)
                                {
                                    qBuf[qR1] = qSBuf[qR1];
                                }
                                // Without a checksum only the CR is appended, for example
                                // "$01M\r".
                                qBuf[qLen] = 13;
                                qBuf[qLen + 1] =0;
                                qLen ++;
                            }
                            if (io.useInterface == (Int16)InterfaceType.COMPORT)
                            {
                                try
                                {
                                    if (mI._IOPort.IsOpen)
                                    {
                                        // A quit request stops the loop before the next send and
                                        // returns 15, the timeout code, after closing the TCP
                                        // link.
                                        if (!io.quit)
                                        {
                                            // delayTime is 50 or 150 ms for the module families
                                            // above, and otherwise whatever io already holds.
                                            Thread.Sleep(io.delayTime);
                                            mI._IOPort.DiscardOutBuffer();
                                            mI._IOPort.DiscardInBuffer();
                                            // The frame is written after both buffers are emptied,
                                            // so a late reply to an earlier command is not read as
                                            // this one's.
                                            mI._IOPort.Write(qBuf, 0, qLen);
                                        }
                                        else
                                        {
                                            Var.lockUI = false;
                                            io.CloseTCP();
                                            return 15;
                                        }
                                    }
                                }
                                catch (System.IO.IOException ex2)
                                {
                                    // After a send failure the record keeps an empty reply and the
                                    // exception text.
                                    curR.rec = "";
                                    curR.recStatus = "Uart can't send cmd, "+ ex2.Message;
                                    byte[] qMsg = new byte[qLen - 1];

                                    for (qR1 = 0; qR1 < qLen - 1; qR1++)
                                        qMsg[qR1] = qBuf[qR1];

                                    if (!io.quit)
                                    {
                                        if (io.doModel)
                                        {
                                            EventCenter.Raise("Send Command[" + IOAPI.AscArr2Str(qMsg) + "] to COM" + io.usePort.ToString() + " Error", ex2.Message);
                                        }
                                        else
                                        {
                                            EventCenter.OnIORaise(io, "Send Command[" + IOAPI.AscArr2Str(qMsg) + "] to COM" + io.usePort.ToString() + " Error", ex2.Message);

                                        }
                                    }
                                    Var.lockUI = false;
                                    return -3;
                                }
                            }
                            else if (io.useInterface == (int)InterfaceType.TCP)
                            {
                                // On TCP a quit request skips the write, and the read step below
                                // then returns 15.
                                if (io.netStream.CanWrite)
                                {
                                    if (!io.quit)
                                    {
                                        // The whole frame goes out in one stream write.
                                        io.netStream.Write(qBuf, 0, qLen);
                                    }
                                }
                                else
                                {
                                    Var.lockUI = false;
                                    return -3;
                                }
                            }
                            try
                            {
                                // readCnt and the first byte are cleared so that a read returning
                                // nothing leaves no data from the previous attempt.
                                readCnt = 0;
                                qRBuf[0] = 0;
                                if (!io.quit)
                                {
                                    // ReadResp polls until a CR or io.useTimeout and clears
                                    // Var.lockUI itself; the next line clears it again.
                                    qRet = ReadResp(mI, io, ref readCnt, qRBuf, ref wT);
                                    Var.lockUI = false;
                                }
                                else
                                {
                                    Var.lockUI = false;
                                    return 15;
                                }
                                // binaryRec holds the raw reply as hex pairs separated by spaces
                                // for the logs. For example, "!01" gives "21 30 31 ".
                                p.binaryRec = string.Empty;
                                // binaryRec is built from the first readCnt bytes only, so it
                                // stays empty after a read with no count.
                                for (int i = 0; i < readCnt; i++)
                                {
                                    p.binaryRec += qRBuf[i].ToString("X2") + " ";
                                }
                                if (qRet != Var.LANNOTRA_SUCCESS)
                                {
                                    if (readCnt != 0)
                                    {
                                        // rec is exposed even on failure, so the log and the
                                        // caller can show what arrived.
                                        rec = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                        // A non-success read with bytes received but an empty
                                        // string means only NUL-like content arrived. This is
                                        // reported as a timeout (15), not as a response error
                                        // (12).
                                        if (rec.Length == 0)
                                        {
                                            curR.recStatus = "Timeout Error";
                                            if (Utility.Debug)
                                            {
                                                if (Utility.SearchRun)
                                                {
                                                    // Timeout lines are written only when both Debug and
                                                    // SearchRun are on.
                                                    Document.TLog("", Var.protocolStr[io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                        "], , CmdType [" + p.cmdType.ToString() +"], Cmd [" + p.cmd + "], wT = "+wT.ToString());
                                                }
                                            }
                                            qRet = 15;
                                        }
                                        else
                                        {
                                            // Printable text that ReadResp rejected counts as a
                                            // response error, code 12.
                                            curR.recStatus = "Response Error";
                                            if (Utility.Debug)
                                            {
                                                if (Utility.SearchRun)
                                                {
                                                    Document.TLog("", Var.protocolStr[io.useProtocol] + " Response Error" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                                "],F[" + Var.parityS[io.parityIndex] +
                                                                                "], , CmdType [" + p.cmdType.ToString() +
                                                                                "], Cmd [" + p.cmd +
                                                                                "], Rec [" + rec +
                                                                                "]Raw [" + p.binaryRec + "]");
                                                }

                                            }
                                            qRet = 12;
                                        }
                                    }
                                    else
                                    {
                                        // A read with no count after a non-success result is
                                        // recorded as a timeout. qRet keeps ReadResp's code, which
                                        // is 15 on a timeout and 12 when the first character was
                                        // rejected.
                                        if (p.cmdType == Byte.MaxValue)
                                        {
                                            curR.recStatus = "No Error";
                                            Var.lockUI = false;
                                            return Var.LANNOTRA_SUCCESS;
                                        }
                                        curR.recStatus = "Timeout Error";
                                    }
                                    // Every failed read uses up one attempt before the loop test.
                                    qTT--;
                                }
                                else
                                {
                                    if (readCnt != 0)
                                    {
                                        // u is reset because it sums the reply for the checksum
                                        // test.
                                        u = 0;
                                        string s = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                        p.rec = s;
                                        rec = s;
                                        // The record keeps the full reply, checksum digits
                                        // included.
                                        curR.rec = rec;
                                        if (Utility.Debug)
                                        {
                                            // zT is the time since the last logged reply, and
                                            // gTicks is then reset. It is only updated while Debug
                                            // is on.
                                            UInt32 zT = Platform.TicksCount() - gTicks;
                                            if (Utility.SearchRun)
                                            {
                                                // With SearchRun the line goes to the "Search" log,
                                                // otherwise to the default one; the same split is
                                                // used by the other debug logs in this class.
                                                Document.TLog("Search", "[" + zT.ToString()+"]"+Var.protocolStr[io.useProtocol] + " " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], C[" + Var.checksumStr[io.useChecksum] +
                                                                        "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                                            }
                                            else
                                            {
                                                Document.TLog("", "[" + zT.ToString() + "]" + Var.protocolStr[io.useProtocol] + " " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], C[" + Var.checksumStr[io.useChecksum] +
                                                                        "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                                            }
                                            // gTicks is reset only here, so the next logged
                                            // interval starts at this reply.
                                            gTicks = Platform.TicksCount();
                                        }
                                        if (s.Substring(0, 1) == "?")
                                        {

                                            if (Utility.Debug)
                                            {
                                                if (Utility.SearchRun)
                                                {
                                                    Document.TLog("Search", Var.protocolStr[io.useProtocol] + "  CmdError_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], C[" + Var.checksumStr[io.useChecksum] +
                                                                        "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");

                                                }
                                                else
                                                {
                                                    Document.TLog("", Var.protocolStr[io.useProtocol] + "  CmdError_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], C[" + Var.checksumStr[io.useChecksum] +
                                                                        "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                                                }
                                            }
                                            // The record shows "Command Error" for a reply that
                                            // starts with '?'.
                                            curR.recStatus = "Command Error";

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
                                            Var.lockUI = false;
                                            return 13;
                                        }
                                        if (io.useChecksum == (Int16)Var.IOChecksum.CheckSum_Enabled)
                                        {
                                            for (int i = 0; i < readCnt - 2; i++)
                                                u += qRBuf[i];
                                            u &= 0xFF;
                                            // For example, ">12A1" is summed over ">12": 0x3E +
                                            // 0x31 + 0x32 = 0xA1, which matches, so rec becomes
                                            // ">12".
                                            if (readCnt >= 2 && String.Format("{0:X2}", u) == s.Substring(readCnt - 2, 2))
                                            {
                                                rec = s.Substring(0, readCnt - 2);
                                            }
                                            else
                                            {
                                                // A mismatch uses up an attempt, and the command is
                                                // sent again while attempts remain.
                                                qTT--;
                                                rec = s;
                                                if (Utility.Debug)
                                                {
                                                    if (Utility.SearchRun)
                                                    {
                                                        Document.TLog("Search", Var.protocolStr[io.useProtocol] + "  ChecksumError_" + p.logName +
                                                                                    "Cmd [" + cmd +
                                                                                    "]Rec [" + s +
                                                                                    "]Raw [" + p.binaryRec + "]");
                                                    }
                                                    else
                                                    {
                                                        Document.TLog("", Var.protocolStr[io.useProtocol] + "  ChecksumError_" + p.logName +
                                                                                  "Cmd [" + cmd +
                                                                                  "]Rec [" + s +
                                                                                  "]Raw [" + p.binaryRec + "]");
                                                    }
                                                }
                                                qRet = 17;
                                                curR.recStatus = "Checksum Error";
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            rec = s;
                                        }
                                        //
                                        if (p.cmdType == (Int16)Var.dType.digital_set)
                                        {
                                            /*
                                             *  Avoid receive the wrong simple DIO response.
                                            **/

                                        }
                                        else if (p.cmdType != (Int16)Var.dType.digital_write && p.cmdType != Byte.MaxValue)
                                        {

                                            if (p.cmdType == (Int16)Var.dType.analog_get)
                                            {
                                                // An analog reading under four characters, such as
                                                // ">1", fails at once with 12.
                                                if (rec.Length < 4)
                                                {
                                                    curR.recStatus = "Response Length Error";
                                                    qRet = 12;
                                                    if (Utility.Debug)
                                                    {
                                                        if (Utility.SearchRun)
                                                        {
                                                            Document.TLog("Search", Var.protocolStr[io.useProtocol] + "  ResponseLengthError_" + p.logName +
                                                                                "Cmd [" + cmd +
                                                                                "]Rec [" + s +
                                                                                "]Raw [" + p.binaryRec + "]");
                                                        }
                                                        else
                                                        {
                                                            Document.TLog("", Var.protocolStr[io.useProtocol] + "  ResponseLengthError_" + p.logName +
                                                                                "Cmd [" + cmd +
                                                                                "]Rec [" + s +
                                                                                "]Raw [" + p.binaryRec + "]");
                                                        }
                                                    }

                                                    if (!io.quit)
                                                    {
                                                        if (io.doModel)
                                                        {
                                                            EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                                        }
                                                        else
                                                        {
                                                            EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                                        }
                                                    }
                                                    Var.lockUI = false;
                                                    return qRet;
                                                }
                                                else
                                                {
                                                    // A reading of four or more characters counts as
                                                    // valid and raises an OK event.
                                                    curR.recStatus = "No Error";
                                                    qRet = Var.LANNOTRA_SUCCESS;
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
                                            else if (p.cmdType == (Int16)Var.dType.analog_set || p.cmdType == (Int16)Var.dType.digital_clear)
                                            {
                                                curR.recStatus = "No Error";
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
                                            else if (p.cmdType == (Int16)Var.dType.digital_out)
                                            {
                                                curR.recStatus = "No Error";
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
                                            else if (p.cmdType == (Int16)Var.dType.check_exist)
                                            {
                                                curR.recStatus = "No Error";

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
                                        }
                                        // Any reply that reaches here is marked "No Error" and
                                        // returns success.
                                        curR.recStatus = "No Error";
                                        Var.lockUI = false;
                                        return Var.LANNOTRA_SUCCESS;
                                    }
                                    else
                                    {
                                        if (p.cmdType == Byte.MaxValue)
                                        {
                                            curR.recStatus = "No Error";
                                            Var.lockUI = false;
                                            return Var.LANNOTRA_SUCCESS;
                                        }
                                        // Here the record shows "Timeout", while the failed-read
                                        // path above uses "Timeout Error".
                                        curR.recStatus = "Timeout";
                                        qTT--;
                                    }
                                }

                            }
                            catch (System.IO.IOException ex2)
                            {
                                // A receive error ends the command with -3 and no further
                                // attempts.
                                if (!io.quit)
                                    EventCenter.OnIORaise(io, "Exception Receive DCON Response from COM" + io.usePort.ToString() + " Failed", ex2.Message);
                                Var.lockUI = false;
                                return -3;
                            }
                        } while (qTT > 0);
                        // Reached after every attempt has failed; rec holds the last reply text,
                        // if there was any.
                        if (Utility.Debug)
                        {
                            if (Utility.SearchRun)
                            {
                                Document.TLog("Search", Var.protocolStr[io.useProtocol] + " Error_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], C[" + Var.checksumStr[io.useChecksum] +
                                                                    "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                            }
                            else
                            {
                                Document.TLog("", Var.protocolStr[io.useProtocol] + " Error_" + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], C[" + Var.checksumStr[io.useChecksum] +
                                                                    "], Cmd [" + cmd + "], Rec [" + rec + "]Raw [" + p.binaryRec + "]");
                            }
                        }
                        // For digital_set on a remote node, the fixed remote configuration message
                        // is raised in place of the command and reply text.
                        if (p.cmdType == (Int16)Var.dType.digital_set)
                        {
                            if (!io.quit)
                            {
                                // For a local node the event shows the command, the reply and the
                                // elapsed time at level 3.
                                if (!io.isRemote)
                                {
                                    if (io.doModel)
                                    {
                                        EventCenter.ConfigEvent(3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    }
                                    else
                                    {
                                        EventCenter.OnIOConfigEvent(io, 3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    }
                                }
                                else
                                {
                                    if (io.doModel)
                                        EventCenter.ConfigEvent(3, Var.msg_RemoteINIConfigError, Var.ErrorCodeStr[qRet] + " for Command " + p.cmd);
                                    else
                                        EventCenter.OnIOConfigEvent(io, 3, Var.msg_RemoteINIConfigError, Var.ErrorCodeStr[qRet] + " for Command " + p.cmd);
                                }
                            }
                        }
                        else if (p.cmdType == (Int16)Var.dType.digital_read)
                        {
                            // Failed reads are reported at level 4.
                            if (!io.quit)
                            {
                                if (io.doModel)
                                {
                                    EventCenter.ConfigEvent(4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                            }
                        }
                        else
                        {
                            // No event is raised for digital_write or Byte.MaxValue commands.
                            if (p.cmdType == (Int16)Var.dType.digital_write || p.cmdType == Byte.MaxValue)
                            {
                                /*
                                 *  Avoid receive the wrong simple DIO response.
                                **/
                            }
                            else if (p.cmdType == (Int16)Var.dType.digital_out || p.cmdType == (Int16)Var.dType.digital_clear || p.cmdType == (Int16)Var.dType.analog_get || p.cmdType == (Int16)Var.dType.analog_set)
                            {
                                if (!io.wdtTimeout)
                                {
                                    if (!io.quit)
                                    {
                                        if (io.doModel)
                                            EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                        else
                                            EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + cmd + " ]; [ " + rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    }
                                }
                            }
                        }
                        Var.lockUI = false;
                        // Returns the last attempt's code, such as 15, 12 or 17.
                        return qRet;
                    }
                    else
                    {
                        Var.lockUI = false;
                        curR.recStatus = "client = null exception";
                        return -3;
                    }
                }
                else
                {
                    Var.lockUI = false;
                    // io's protocol is not DCON.
                    return 28;
                }
            }
            else
            {
                Var.lockUI = false;
                // The client's port is closed.
                return 8;
            }
        }

        /// <summary>
        /// Sends one Modbus request (RTU, ASCII or TCP) and fills recBuf with the reply. RTU
        /// replies keep their CRC. ASCII replies are converted to bytes without the ':' and the
        /// LRC. For TCP, recBuf holds the bytes that follow the 6-byte MBAP header. Offline,
        /// replies are built from io's register images.
        /// </summary>
        public static Int16 doModbusCmd(CIO io, CmdDebug p,
            Int16 sendCnt,
            Byte[] cmdByte,
            ref Int16 readCnt, Byte[] recBuf, ref Int16 wT)
        {
            bool qT = false;
            // qRet starts at -1 and takes the reader's result on each attempt.
            Int16 qRet = -1;
            int qR1 = 0;
            int qR2 = 0;
            int qTT;
            Byte qR3 = 0;
            Byte[] qSBuf;
            // qBuf holds the ASCII frame, the MBAP frame or an offline reply, depending on the
            // path taken.
            Byte[] qBuf = new Byte[1024];
            // qRBuf receives the raw reply from the reader before it is copied into recBuf.
            Byte[] qRBuf = new Byte[1024];
            // sByte has two extra bytes for the CRC, which is appended after the sendCnt command
            // bytes.
            Byte[] sByte = new Byte[sendCnt + 2];
            String cmd = string.Empty;

            string[] qS = new string[5];
            char[] qCResp = new char[] { '=', ' ', '_', '+', '-' };

            // Var.lockUI is set for the exchange; the readers clear it, and so do most return
            // paths.
            Var.lockUI = true;
            Int16 cmdType = p.cmdType;

            // logName gets an action prefix as in the DCON methods, and unlisted types keep p's
            // existing logName.
            switch (cmdType)
            {
                case (Int16)Var.dType.digital_read:
                    p.logName = "READ_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_set:
                case (Int16)Var.dType.analog_set:
                    p.logName = "SET_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_out:
                    p.logName = "OUTPUT_" + p.cmdName;
                    break;
                case (Int16)Var.dType.digital_clear:
                    p.logName = "CLEAR_" + p.cmdName;
                    break;
                case (Int16)Var.dType.analog_get:
                case (Int16)Var.dType.digital_write:
                    p.logName = "GET_" + p.cmdName;
                    break;
                default:
                    break;
            }
            // This block mirrors every write command into io's images (rtuDO, rtuAO) before
            // anything is sent. Offline reads then return the last written values, even if the
            // real write later fails.
            ModbusReg m = io.modPool.GetModReg(p);
            // p.cmdName takes the prefixed name. The name tests further down, such as those for
            // "GET_MODULE_NAME" and "GET_MODULE_CJC_OFFSET", are matched against it.
            m.cmdName = p.logName;
            p.cmdName = p.logName;
            // A register record is added to io.modPool only when hasRecorded is false.
            if (!m.hasRecorded)
                io.modPool.Add(m);
            // cmdByte[0] is the slave address and cmdByte[1] the function code, as in a Modbus RTU
            // request without its CRC.
            m.funCode = cmdByte[1];
            switch (m.funCode)
            {
                case 1:
                    {
                        // The address and count are big-endian on the wire. For example, bytes 00
                        // 10 give address 16.
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        // For read functions, offset holds the requested point or register count
                        // from bytes 4 and 5, for example 00 08 for 8 coils.
                        m.offset = (UInt16)(cmdByte[4] * 256 + cmdByte[5]);
                        // A coil read named GET_SIMPLE_AI_ALARM_STATUS is retyped as digital_read,
                        // which changes its offline path and the level of its failure event.
                        if (p.cmdName.IndexOf("GET_SIMPLE_AI_ALARM_STATUS") >= 0)
                            p.cmdType = (Int16)Var.dType.digital_read;
                    }
                    break;
                // Functions 2, 3 and 4 record the start address and count as function 1 does, and
                // change no image.
                case 2:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        m.offset = (UInt16)(cmdByte[4] * 256 + cmdByte[5]);
                    }
                    break;
                case 3:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        m.offset = (UInt16)(cmdByte[4] * 256 + cmdByte[5]);
                    }
                    break;
                case 4:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        m.offset = (UInt16)(cmdByte[4] * 256 + cmdByte[5]);
                    }
                    break;
                case 5:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        // A single write covers one point, so offset is 1.
                        m.offset = 1;
                        // For function 5 any non-zero value byte counts as ON. The standard ON
                        // value is FF 00.
                        if (cmdByte[4] == 0)
                            io.rtuDO[m.refAddr] = 0;
                        else
                            io.rtuDO[m.refAddr] = 1;
                    }
                    break;
                case 6:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        m.offset = 1;
                        // The raw 16-bit value is stored as Int16, so bytes FF FF store -1 and 01
                        // F4 store 500.
                        io.rtuAO[m.refAddr] = (Int16)(cmdByte[4] * 256 + cmdByte[5]);
                    }
                    break;
                // For function 15, byte 6 is the byte count and the coil bits follow least
                // significant first. bm is a UInt32, so only the first 32 coils are unpacked
                // correctly.
                case 15:
                    {
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        // ch is the coil count from bytes 4 and 5, and sl the data byte count. For
                        // data bytes 05 02, bm = 0x05 + (0x02 << 8) = 0x0205.
                        int ch = cmdByte[4] * 256 + cmdByte[5];
                        int sl = cmdByte[6];
                        UInt32 bm = 0;
                        int k = 0;
                        for (k = 0; k < sl; k++)
                        {
                            bm += ((UInt32)cmdByte[k + 7] << (k*8));
                        }
                        byte[] bb = new byte[ch];
                        Utility.toBinary(bm, (Int16)ch, bb);
                        // One image entry per coil, starting at the request's start address.
                        for (k = 0; k < ch; k++) io.rtuDO[m.refAddr+k] = bb[k];
                    }
                    break;
                // For function 16 each register is two bytes, high byte first, starting at byte 7.
                // For example, 01 F4 gives 500.
                case 16:
                    {
                        int n = 0;
                        Int16 Vdata = 0;
                        m.refAddr = (UInt16)(cmdByte[2] * 256 + cmdByte[3]);
                        int ch = cmdByte[4] * 256 + cmdByte[5];
                        int sl = cmdByte[6];
                        for (int k = 0; k < ch; k++)
                        {
                            n = m.refAddr + k;
                            // Register k is read from bytes 7 + 2k and 8 + 2k, so a value above
                            // 32767, such as 80 00, is stored as a negative number.
                            Vdata = (Int16)(cmdByte[7 + k * 2] * 256 + cmdByte[7 + k * 2 + 1]);
                            io.rtuAO[n] = Vdata;
                        }
                    }
                    break;
                // Function 70 lies in the Modbus user-defined range, and byte 2 selects the
                // sub-code.
                case 70:
                    switch(cmdByte[2])
                    {
                        // Sub-code 6 changes no image.
                        case 6:
                            break;
                        case 8:
                            {
                                // ch is the channel number from byte 4, and byte 5 is its value.
                                int ch = cmdByte[4];
                                // Sub-code 8 of function 70 stores a per-channel byte in the image
                                // from index 486 upward. Offline sub-codes 7 and 37 read index 486
                                // back.
                                io.rtuAO[486 + ch] = cmdByte[5];
                            }
                            break;
                    }
                    break;
            }
            // The serial branch serves both live and offline modules; the else branch further down
            // handles Modbus TCP.
            if (io.useInterface == (Int16)InterfaceType.COMPORT)
            {
                Byte u = 0;
                int j = 0;
                int k = 0;
                int n = 0;
                UInt32 bm = 0;
                // Offline, nothing is sent: the reply comes from io's images or from
                // GetModbusOfflineResponse.
                if (io.isOffline)
                {
                    // Offline reads are served from the images only after the first update has
                    // finished. Before that, GetModbusOfflineResponse supplies the reply.
                    if (io.hasFinishFirstUpdate &&
                        (p.cmdType == (Int16)Var.dType.analog_get || p.cmdType == (Int16)Var.dType.digital_read))
                    {
                        // m.cmd takes p.cmd as it came in, since no frame text is built on this
                        // path.
                        m.cmd = p.cmd;

                        // The built reply starts with the node address and the function code, like
                        // a real reply.
                        recBuf[0] = (Byte)io.netAddress;
                        recBuf[1] = (Byte)m.funCode;
                        switch (m.funCode)
                        {
                            case 1:
                                j = 0;
                                // n is the requested count, and the image values are read from the
                                // request's start address onward.
                                n = cmdByte[4] * 256 + cmdByte[5];
                                // Coils and inputs are packed 8 per byte. For example, n = 10
                                // gives u = 2 data bytes, and readCnt = 3 + 2 = 5, with no CRC.
                                u = (Byte)((n + 7) / 8);
                                recBuf[2] = u;
                                byte[] dd = new byte[n];
                                for (k = 0; k < n; k++) dd[k] = io.rtuDO[m.refAddr + k];
                                // BitToLong gives a UInt32, so offline replies for functions 1 and
                                // 2 carry at most 32 bits.
                                bm = Utility.BitToLong(dd, n);
                                // The packed bits are emitted least significant byte first, one
                                // byte per 8 points.
                                for (k = 0; k < u; k++) recBuf[3 + k] = (Byte)((bm >> (k * 8)) & 0xFF);
                                readCnt = (Int16)(3 + u);
                                break;
                            case 2:
                                j = 0;
                                n = cmdByte[4] * 256 + cmdByte[5];
                                u = (Byte)((n + 7) / 8);
                                recBuf[2] = (Byte)u;
                                byte[] dx = new byte[n];
                                for (k = 0; k < n; k++) dx[k] = io.rtuDI[m.refAddr + k];
                                bm = Utility.BitToLong(dx, n);
                                for (k = 0; k < u; k++) recBuf[3 + k] = (Byte)((bm >> (k *8)) & 0xFF);
                                readCnt = (Int16)(3 + u);
                                break;
                            case 3:
                                // offset is the requested register count, so the byte count is
                                // twice that.
                                recBuf[2] = (Byte)(m.offset * 2);
                                Int16[] ss = new Int16[m.offset];
                                for (k = 0; k < m.offset; k++)
                                {
                                    ss[k] = io.rtuAO[m.refAddr + k];
                                }
                                byte[] tt = new Byte[2];
                                Int16[] aa=new Int16[1];
                                aa[0] = ss[0];
                                // Buffer.BlockCopy keeps the machine's little-endian order, so
                                // tt[1] is the high byte. Writing tt[1] first gives Modbus
                                // big-endian order. Only the first two registers are filled.
                                Buffer.BlockCopy(aa, 0, tt, 0, 2);
                                recBuf[3] = tt[1];
                                recBuf[4] = tt[0];
                                if (m.offset == 2)
                                {
                                    aa[0] = ss[1];
                                    Buffer.BlockCopy(aa, 0, tt, 0, 2);
                                    recBuf[5] = tt[1];
                                    recBuf[6] = tt[0];
                                }
                                // For 2 registers, readCnt = 3 + 4 = 7: address, function, byte
                                // count and four data bytes.
                                readCnt = (Int16)(3 + m.offset * 2);
                                break;
                            case 4:
                                // The whole block is reversed byte by byte, so the last register
                                // comes first and each register is high byte first. Registers
                                // holding 1 and 2 give the data bytes 00 02 00 01.
                                recBuf[2] = (Byte)(m.offset*2);
                                Int16[] FB = new Int16[m.offset];
                                for (k = 0; k < m.offset; k++)
                                {
                                    FB[k] = io.rtuAI[m.refAddr + k];
                                }
                                byte[] aN = new Byte[m.offset * 2];
                                Buffer.BlockCopy(FB, 0, aN, 0, m.offset * 2);
                                for (k = 0; k < m.offset * 2; k++)
                                    recBuf[3 + m.offset * 2 - 1 - k] = aN[k];
                                readCnt = (Int16)(3 + m.offset * 2);
                                break;
                            case 70:
                                switch(cmdByte[2])
                                {
                                    case 5: //Get Module Status
                                        recBuf[2] = 0x5;
                                        recBuf[3] = 0;
                                        // Byte 4 of the status reply comes from image index 485,
                                        // and the other data bytes are zero apart from byte 8.
                                        recBuf[4] = (Byte)(io.rtuAO[485]);
                                        recBuf[5] = 0;
                                        recBuf[6] = 0;
                                        recBuf[7] = 0;
                                        // Module status byte 8 packs image bit 257 into bit 1 and
                                        // bit 256 into bit 0.
                                        recBuf[8] = (byte)((io.rtuDO[257] << 1) | io.rtuDO[256]);
                                        recBuf[9] = 0;
                                        recBuf[10] = 0;
                                        break;
                                    case 7:
                                        recBuf[2] = 0x7;
                                        // Sub-code 7 answers with the value that sub-code 8 stored
                                        // at index 486.
                                        recBuf[3] = (byte)(io.rtuAO[486]);
                                        break;
                                    case 34:
                                        break;
                                    case 37:    //Get Module Di/O Firmware Version
                                        recBuf[2] = 37;
                                        recBuf[3] = (byte)(io.rtuAO[486]);
                                        // The number of firmware bytes depends on aiCh: one byte
                                        // up to 8 channels, two bytes up to 16 (except for 7017Z),
                                        // and four otherwise.
                                        if (io.module.aiCh <= 8)
                                        {
                                            // Up to 8 channels, one firmware byte taken from the
                                            // low half of index 489.
                                            recBuf[3] = (byte)(io.rtuAO[489] & 0xFF);
                                        }
                                        else if (io.module.aiCh > 8 && io.module.aiCh <= 16 && io.module.ID!="7017Z")
                                        {
                                            recBuf[3] = (byte)((io.rtuAO[489] >> 8) & 0xFF);
                                            recBuf[4] = (byte)(io.rtuAO[489] & 0xFF);
                                        }
                                        else
                                        {
                                            // Four bytes: index 489 and then 490, each high byte
                                            // first.
                                            recBuf[3] = (byte)((io.rtuAO[489] >> 8) & 0xFF);
                                            recBuf[4] = (byte)(io.rtuAO[489] & 0xFF);
                                            recBuf[5] = (byte)((io.rtuAO[490] >> 8) & 0xFF);
                                            recBuf[6] = (byte)(io.rtuAO[490] & 0xFF);
                                        }
                                        break;
                                    case 40:
                                        recBuf[2] = 40;
                                        // u is the byte count for doCh outputs, so 12 outputs give
                                        // toByte(12) = 2 bytes. The outputs come from image index
                                        // 160 onward.
                                        u = (Byte)toByte(io.module.doCh);
                                        byte[] doD = new byte[io.module.doCh];
                                        for (k = 0; k < io.module.doCh; k++) doD[k] = io.rtuDO[160 + k];
                                        bm = Utility.BitToLong(doD, io.module.doCh);
                                        for (k = 0; k < u; k++) recBuf[3 + k] = (Byte)((bm >> (k * 8)) & 0xFF);
                                        break;
                                    case 41:
                                        Byte y;
                                        // Without digital channels only indexes 258 and 270 are
                                        // packed, into bits 7 and 5. With them, 265 and 264 also
                                        // go into bits 1 and 0.
                                        if (io.module.diCh == 0 && io.module.doCh == 0)
                                            y = (Byte)((io.rtuDO[258] << 7) | (io.rtuDO[270]<<5));
                                        else
                                        {
                                            y = (Byte)((io.rtuDO[258] << 7) | (io.rtuDO[270] << 5) | (io.rtuDO[265]<<1) | (io.rtuDO[264]));
                                        }
                                        
                                        recBuf[2] = 0x29;
                                        recBuf[3] = (Byte)y;
                                        break;
                                    case 42:
                                        recBuf[2] = 0x2A;
                                        // Sub-code 42 returns image index 264 as one byte.
                                        recBuf[3] = (Byte)(io.rtuDO[264]);
                                        break;
                                    case 43:
                                        // Sub-code 43 answers with 0x29 in byte 2 and a 16-bit
                                        // value high byte first, which for the CJC offset comes
                                        // from index 490.
                                        recBuf[2] = 0x29;
                                        if (p.cmdName.IndexOf("GET_MODULE_CJC_OFFSET") >= 0)
                                        {
                                            recBuf[3] = (byte)(io.rtuAO[490] >> 8);
                                            recBuf[4] = (byte)(io.rtuAO[490] & 0xFF);
                                        }
                                        else
                                        {
                                            string[] parts = p.cmdName.Split('_');
                                            // The channel number is read from the second
                                            // '_'-separated part of the command name, after its
                                            // first two characters. A name that does not follow
                                            // this form throws here.
                                            k = Convert.ToInt16(parts[1].Substring(2));
                                            // For a name such as "GET_CH03_OFFSET", parts[1] is
                                            // "CH03" and the channel is 3, so index 355 is read.
                                            recBuf[3] = (byte)(io.rtuAO[352 + k] >> 8);
                                            recBuf[4] = (byte)(io.rtuAO[352 + k] & 0xFF);
                                        }
                                        break;
                                    case 45:
                                        recBuf[2] = 0x2D;
                                        // Sub-code 45 returns image index 267 as one byte.
                                        recBuf[3] = (Byte)(io.rtuDO[267]);
                                        break;
                                    case 51:
                                        recBuf[2] = 0x33;
                                        // Sub-code 51 returns the low byte of index 493.
                                        recBuf[3] = (Byte)(io.rtuAO[493] & 0xFF);
                                        break;
                                }
                                break;
                        }
                        // The offline reply text is formatted the way the real link would show it:
                        // spaced hex for RTU, and ':' followed by hex for ASCII.
                        if (io.useProtocol == (int)ProtocolID.Modbus_RTU)
                        {
                            // RTU text is spaced hex with no space after the last byte, for
                            // example "01 03 04 00 0A 00 14".
                            for (k = 0; k < readCnt; k++)
                            {
                                if (k == readCnt - 1)
                                    p.rec += recBuf[k].ToString("X2");
                                else
                                    p.rec += recBuf[k].ToString("X2") + " ";
                            }
                        }
                        else if (io.useProtocol == (int)ProtocolID.Modbus_ASCII)
                        {
                            // ASCII text is ':' followed by hex pairs with no separators.
                            p.rec = ":";
                            for (k = 0; k < readCnt; k++)
                            {
                                p.rec += string.Format("{0:X2}", recBuf[k]);
                            }
                        }
                        // The register record receives the same reply text.
                        m.rec = p.rec;
                        if (io.hasModCmdList)
                        {
                            // Only GET commands that do not read or write digital points are sent
                            // to UpdateModbusGETCmd. Module name, firmware and address queries are
                            // excluded.
                            if (p.cmdName.IndexOf("GET") >= 0 && p.cmdType != (int)Var.dType.digital_read && p.cmdType != (int)Var.dType.digital_write
                                && p.cmdName.IndexOf("GET_MODULE_NAME") < 0
                                && p.cmdName.IndexOf("GET_MODULE_FIRMWARE") < 0
                                && p.cmdName.IndexOf("GET_MODULE_ADDRESS") < 0)
                            {
                                io.UpdateModbusGETCmd(m);
                            }
                        }
                        Var.lockUI = false;
                        return Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        // GetModbusOfflineResponse receives p by reference, so it may change p
                        // before the reply is used.
                        qBuf = io.GetModbusOfflineResponse(ref p);
                        readCnt = (Int16)qBuf.Length;
                        // A 20 ms pause stands in for the line delay.
                        Thread.Sleep(20);
                        if (readCnt > 0)
                        {
                            for (k = 0; k < readCnt; k++)
                                recBuf[k] = qBuf[k];
                            // This offline early return leaves Var.lockUI set.
                            return Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            readCnt = 0;
                            // An empty offline reply gives -15 and a zero count.
                            return -15;
                        }
                    }
                }
                else
                {
                    // On the live serial path the client must be registered and its port open.
                    ClientInterface mI = IOAPI.GetClient(io);
                    if (mI == null)
                    {
                        Var.lockUI = false;
                        return -2;
                    }
                    else if (mI._IOPort.IsOpen)
                    {
                        // The rate and framing are retuned only when they differ from io's
                        // settings.
                        if (mI._IOPort.BaudRate != Var.BaudRateSelection[io.useBaudrate])
                        {
                            uart_ChangeBaudrate(io.usePort, Var.BaudRateSelection[io.useBaudrate]);
                            Thread.Sleep(2);
                        }
                        if ((mI._IOPort.DataBits != io.useDataBit) || (mI._IOPort.Parity != (Parity)io.useParity) || (mI._IOPort.StopBits != (StopBits)io.useStopBit))
                        {
                            uart_ChangeFormat(io.usePort, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                            Thread.Sleep(1);
                        }
                        // p.rec is cleared so that an empty read leaves no old reply in it.
                        p.rec = string.Empty;
                        if (io.module.ID != null)
                        {
                            if (io.module.ID.Length > 0)
                            {
                                if (io.module.ID.Substring(0,2) == "20" || io.module.ID.Substring(0, 1) == "Z")
                                {
                                    // Modbus uses 500 ms for these module families, where DCON
                                    // uses 250 ms.
                                    io.useTimeout = 500;
                                    if (io.module.ID.Substring(0, 1) == "Z")
                                        io.delayTime = 50;
                                    else
                                        io.delayTime = 150;
                                    // Unlike the DCON methods, qTT is read from io.retry below
                                    // this rule, so the value 3 applies from this call on.
                                    io.retry = 3;
                                }
                            }
                        }
                        // p.cmd is rebuilt on each attempt.
                        p.cmd = string.Empty;
                        // The attempts are counted on qTT, so io.retry stays as it was for later
                        // calls.
                        qTT = io.retry;
                        if (qTT <= 0)
                        {
                            qTT = 1;
                        }
                        do
                        {
                            p.cmd = string.Empty;
                            // qTT is decremented at the top of each pass, so io.retry 3 gives at
                            // most three passes.
                            qTT--;
                            if (io.useProtocol == (int)ProtocolID.Modbus_RTU)
                            {
                                // The RTU frame is the command bytes followed by the CRC.
                                qSBuf = new Byte[sendCnt];
                                for (qR1 = 0; qR1 < sendCnt; qR1++)
                                {
                                    sByte[qR1] = cmdByte[qR1];
                                    qSBuf[qR1] = cmdByte[qR1];
                                    // p.cmd shows the command as spaced hex without a trailing
                                    // space, and the CRC is appended after it.
                                    if (qR1 == sendCnt - 1)
                                        p.cmd += sByte[qR1].ToString("X2");
                                    else
                                        p.cmd += sByte[qR1].ToString("X2") + " ";
                                }
                                m.cmd = p.cmd;

                                m.funCode = cmdByte[1];
                                // Function 70 records a sub-code and no register address. Other
                                // functions record a register address and mark the sub-code with
                                // MaxValue.
                                if (m.funCode == 70)                  //Function Code User Long
                                {
                                    // Function 70 records its sub-code from byte 2.
                                    m.subCode = cmdByte[2];
                                    m.refAddr = UInt16.MaxValue;
                                }
                                else
                                {
                                    m.subCode = UInt16.MaxValue;
                                    m.refAddr = (UInt16)(cmdByte[2] << 8 | cmdByte[3]);
                                }
                                m.hasDefined = true;
                                // CalculateCrc returns the two CRC bytes. They are appended in the
                                // order given, which for Modbus RTU is low byte first.
                                qSBuf = Modbus.CalculateCrc(qSBuf, sendCnt);
                                // For example, "01 03 00 00 00 02" has its two CRC bytes appended
                                // to the text, each preceded by a space.
                                p.cmd += string.Format(" {0:X2} {1:X2}", qSBuf[0], qSBuf[1]);

                                sByte[(int)sendCnt] = qSBuf[0];
                                sByte[sendCnt + 1] = qSBuf[1];
                                if (!io.isOffline)
                                {
                                    // If the port has closed, nothing is written and the reader
                                    // below times out.
                                    if (mI._IOPort.IsOpen)
                                    {
                                        if (!io.quit)
                                        {
                                            mI._IOPort.DiscardOutBuffer();
                                            mI._IOPort.DiscardInBuffer();
                                            // sendCnt + 2 bytes go out: the command and its CRC.
                                            mI._IOPort.Write(sByte, 0, sendCnt + 2);
                                        }
                                        else
                                        {
                                            Var.lockUI = false;
                                            return 15;
                                        }
                                    }
                                }
                            }
                            else if (io.useProtocol == (int)ProtocolID.Modbus_ASCII)
                            {
                                int i = 0;
                                // In the ASCII frame each byte becomes two uppercase hex digits
                                // after ':', so 01 03 00 00 00 02 gives ":010300000002".
                                string s = ":";
                                qSBuf = new Byte[sendCnt];
                                for (qR1 = 0; qR1 < sendCnt; qR1++)
                                {
                                    s += string.Format("{0:X2}", cmdByte[qR1]);
                                    qSBuf[qR1] = cmdByte[qR1];
                                }
                                m.funCode = cmdByte[1];
                                if (m.funCode == 70)                  //Function Code User Long
                                {
                                    m.subCode = cmdByte[2];
                                    m.refAddr = UInt16.MaxValue;
                                }
                                else
                                {
                                    m.subCode = UInt16.MaxValue;
                                    m.refAddr = (UInt16)(cmdByte[2] << 8 | cmdByte[3]);
                                }
                                m.hasDefined = true;
                                // The ASCII frame is ':' followed by hex bytes, the LRC as two hex
                                // digits and CRLF. m.cmd keeps the frame without the LRC.
                                s += string.Format("{0:X2}", Modbus.CalculateLrc(qSBuf));

                                p.cmd = s;
                                // m.cmd drops the last two characters, the LRC digits.
                                m.cmd = p.cmd.Substring(0, p.cmd.Length - 2);
                                // CRLF ends the frame on the wire but is not part of p.cmd.
                                s += "\r\n";
                                qBuf = new Byte[s.Length];
                                qBuf = IOAPI.Str2AscArr(s);
                                i = s.Length;
                                if (!io.isOffline)
                                {
                                    if (mI._IOPort.IsOpen)
                                    {
                                        if (!io.quit)
                                        {
                                            mI._IOPort.DiscardOutBuffer();
                                            mI._IOPort.DiscardInBuffer();
                                            // s.Length equals the byte count because the frame is
                                            // plain ASCII.
                                            mI._IOPort.Write(qBuf, 0, s.Length);
                                        }
                                        else
                                        {
                                            Var.lockUI = false;
                                            return 15;
                                        }
                                    }
                                }
                            }

                            // The short pause gives the device time to start replying before
                            // polling begins.
                            Thread.Sleep(2);
                            if (io.useProtocol == (int)ProtocolID.Modbus_RTU)
                            {
                                if (!io.isOffline)
                                {
                                    if (!io.quit)
                                    {
                                        readCnt = 0;
                                        // ReadModus gets sByte so it can check the reply's
                                        // function code and work out the expected length from the
                                        // requested count.
                                        qRet = ReadModus(mI, io, sByte, ref readCnt, qRBuf, ref wT);
                                        Var.lockUI = false;
                                    }
                                    else
                                    {
                                        Var.lockUI = false;
                                        return 15;
                                    }

                                }
                            }
                            else if (io.useProtocol == (int)ProtocolID.Modbus_ASCII)
                            {
                                if (!io.isOffline)
                                {
                                    if (!io.quit)
                                    {
                                        readCnt = 0;
                                        Var.lockUI = true;
                                        // ReadASCII collects one line up to LF.
                                        qRet = ReadASCII(mI, io, qBuf, ref readCnt, qRBuf, ref wT);
                                        Var.lockUI = false;
                                    }
                                    else
                                    {
                                        Var.lockUI = false;
                                        return 15;
                                    }
                                }
                            }
                            int sT = 0;
                            // A zero count from either reader is a timeout; the attempt was
                            // already counted at the top of the loop.
                            if (readCnt == 0)
                            {
                                m.rec = "";
                                m.recStatus = "Timeout";
                                if (Utility.Debug)
                                {
                                    if (Utility.SearchRun)
                                    {
                                        Document.TLog("Search", Var.protocolStr[io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], , CmdType [" + p.cmdType.ToString() +
                                                                    "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                    }
                                    else
                                    {
                                        Document.TLog("", Var.protocolStr[io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], , CmdType [" + p.cmdType.ToString() +
                                                                    "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                    }
                                }
                                qRet = 15;
                            }
                            else
                            {
                                // sT records how far processing got, so the catch below can log
                                // the step that threw.
                                sT = 1;
                                p.rec = string.Empty;
                                if (io.useProtocol == (int)ProtocolID.Modbus_RTU)
                                {
                                    for (qR1 = 0; qR1 < readCnt; qR1++)
                                    {
                                        // recBuf receives the whole RTU frame, CRC included.
                                        recBuf[qR1] = qRBuf[qR1];
                                        p.rec += string.Format("{0:X2} ", recBuf[qR1]);
                                    }

                                    if (readCnt > 4)
                                    {
                                        // The CRC bytes are trimmed only for replies longer than 4
                                        // bytes, which is enough to hold a CRC.
                                        m.rec = Utility.TrimModbusCRC(io, p.rec);
                                    }
                                    sT = 2;
                                }
                                else if (io.useProtocol == (int)ProtocolID.Modbus_ASCII)
                                {
                                    p.rec = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                    // p.rec here is ':' followed by hex and the LRC, since
                                    // ReadASCII already dropped the CRLF.
                                    m.rec = p.rec.Substring(0, p.rec.Length - 2);
                                    //---------------
                                    qR2 = 0;
                                    // Hex pairs are decoded from index 1 until just before the
                                    // LRC. For a 2-byte payload, p.rec has length 7, the loop runs
                                    // at indexes 1 and 3, and readCnt becomes 2.
                                    for (qR1 = 1; qR1 < p.rec.Length - 3; qR1 += 2)
                                    {
                                        // Parsing in base 16 accepts upper and lower case digits.
                                        recBuf[qR2] = Convert.ToByte(p.rec.Substring(qR1, 2), 16);
                                        qR2++;
                                    }
                                    // readCnt now counts decoded bytes, not characters.
                                    readCnt = (Int16)qR2;
                                }

                                sT = 3;
                                // The same GET filter as on the offline path decides whether
                                // io.UpdateModbusGETCmd sees the reply.
                                if (io.hasModCmdList)
                                {
                                    sT = 4;
                                    if (p.cmdName.IndexOf("GET") >= 0 && p.cmdType != (int)Var.dType.digital_read && p.cmdType != (int)Var.dType.digital_write
                                        && p.cmdName.IndexOf("GET_MODULE_NAME") < 0
                                        && p.cmdName.IndexOf("GET_MODULE_FIRMWARE") < 0
                                        && p.cmdName.IndexOf("GET_MODULE_ADDRESS") < 0)
                                    {
                                        io.UpdateModbusGETCmd(m);
                                    }
                                }
                                // A reply that was read but judged bad is logged, and the command
                                // is sent again while attempts remain.
                                if (qRet != Var.LANNOTRA_SUCCESS)
                                {
                                    m.recStatus = "Response Error";
                                    if (Utility.Debug)
                                    {
                                        if (Utility.SearchRun)
                                        {
                                            Document.TLog("Search", Var.protocolStr[io.useProtocol] + " Cmd Error  " + qRet.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], , CmdType [" + p.cmdType.ToString() +
                                                                        "], Cmd [" + p.cmd +
                                                                        "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                        }
                                        else
                                        {
                                            Document.TLog("", Var.protocolStr[io.useProtocol] + " Cmd Error  " + qRet.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                        "], , CmdType [" + p.cmdType.ToString() +
                                                                        "], Cmd [" + p.cmd +
                                                                        "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        sT = 6;
                                        m.recStatus = "No Error";
                                        if (Utility.Debug)
                                        {
                                            if (Utility.SearchRun)
                                            {
                                                Document.TLog("Search", Var.protocolStr[io.useProtocol] + " OK  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                                        "], , CmdType [" + p.cmdType.ToString() +
                                                                                        "], Cmd [" + p.cmd +
                                                                                        "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                            }
                                            else
                                            {
                                                Document.TLog("", Var.protocolStr[io.useProtocol] + " OK  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                                        "],F[" + Var.parityS[io.parityIndex] +
                                                                                        "], , CmdType [" + p.cmdType.ToString() +
                                                                                        "], Cmd [" + p.cmd +
                                                                                        "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                            }
                                        }
                                        sT = 7;
                                        // Success returns only for command types that raise an OK
                                        // event. digital_write and Byte.MaxValue fall through and
                                        // retry until the attempts run out.
                                        if (p.cmdType != (Int16)Var.dType.digital_write && p.cmdType != Byte.MaxValue)
                                        {
                                            if (p.cmdType == (Int16)Var.dType.analog_get)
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
                                            else if (p.cmdType == (Int16)Var.dType.analog_set || p.cmdType == (Int16)Var.dType.digital_clear)
                                            {
                                                sT = 11;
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
                                            else if (p.cmdType == (Int16)Var.dType.digital_out)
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
                                            else if (p.cmdType == (Int16)Var.dType.check_exist)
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
                                            Var.lockUI = false;
                                            return Var.LANNOTRA_SUCCESS;
                                        }
                                    }
                                    catch (Exception ex2)
                                    {
                                        Var.lockUI = false;
                                        Document.TLog("", "Except at " + sT.ToString() + "   " + ex2.Message);
                                    }
                                }
                            }
                        } while (qTT > 0);
                        // After the last failure, digital_set raises a level-3 event only for a
                        // local node; for a remote node this method raises nothing.
                        if (p.cmdType == (Int16)Var.dType.digital_set)
                        {
                            if (!io.quit)
                            {
                                if (!io.isRemote)
                                {
                                    if (io.doModel)
                                    {
                                        EventCenter.ConfigEvent(3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    }
                                    else
                                    {
                                        EventCenter.OnIOConfigEvent(io, 3, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    }
                                }
                            }
                        }
                        else if (p.cmdType == (Int16)Var.dType.digital_read)
                        {
                            if (!io.quit)
                            {
                                if (io.doModel)
                                {
                                    EventCenter.ConfigEvent(4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                                else
                                {
                                    EventCenter.OnIOConfigEvent(io, 4, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                            }
                        }
                        else if (p.cmdType == (Int16)Var.dType.digital_out || p.cmdType == (Int16)Var.dType.digital_clear || p.cmdType == (Int16)Var.dType.analog_get || p.cmdType == (Int16)Var.dType.analog_set)
                        {
                            // While wdtTimeout is set, failed outputs and analog commands are not
                            // reported.
                            if (!io.wdtTimeout)
                            {
                                if (!io.quit)
                                {
                                    if (io.doModel)
                                        EventCenter.ConfigEvent(1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                    else
                                        EventCenter.OnIOConfigEvent(io, 1, System.DateTime.Now.ToShortTimeString() + " :: " + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + wT.ToString() + " ms]", " (" + Var.ErrorCodeStr[qRet] + ")");
                                }
                            }
                        }
                        Var.lockUI = false;
                        return qRet;
                    }
                    else
                    {
                        Var.lockUI = false;
                        // The client's port is closed.
                        return 8;
                    }
                }
            }
            else
            {
                // A retry count of zero or less gives three TCP attempts, where the serial path
                // gives one.
                qTT = io.retry;
                if (qTT <= 0)
                {
                    qTT = 3;
                }
                do
                {
                    if (io.useProtocol == (int)ProtocolID.Modbus_TCP)
                    {
                        qTT--;
                        qBuf = new Byte[sendCnt + 6];
                        // MBAP header: the transaction id is always 0x0102, the protocol id is 0,
                        // and the length field is sendCnt, high byte first. For example, sendCnt 6
                        // gives 01 02 00 00 00 06.
                        qBuf[0] = 1;
                        qBuf[1] = 2;
                        qBuf[2] = 0;
                        qBuf[3] = 0;
                        // cmdByte's first byte serves as the unit id, and the length counts it
                        // together with the PDU.
                        qBuf[4] = (byte)(sendCnt / 256);
                        qBuf[5] = (byte)(sendCnt % 256);
                        p.cmd = string.Empty;
                        for (qR1 = 0; qR1 < sendCnt; qR1++)
                        {
                            qBuf[qR1 + 6] = cmdByte[qR1];
                        }
                        // p.cmd lists all 6 + sendCnt bytes, header included, each followed by a
                        // space.
                        for (qR1 = 0; qR1 < 6 + sendCnt; qR1++)
                        {
                            p.cmd += qBuf[qR1].ToString("X2") + " ";
                        }
                        m.cmd = p.cmd;
                        if (io.netStream.CanWrite)
                        {
                            if (!io.quit)
                            {
                                // The frame goes out in one write, and no CRC is added on TCP.
                                io.netStream.Write(qBuf, 0, sendCnt + 6);
                            }
                            else
                            {
                                io.CloseTCP();
                                Var.lockUI = false;
                                return 15;
                            }
                        }
                        else
                        {
                            // A stream that cannot be written is reconnected after a 3 s pause.
                            // The read below still runs on this attempt.
                            Thread.Sleep(3000);
                            io.CloseTCP();
                            io.OpenTCP();
                        }
                        if (io.useProtocol == (int)ProtocolID.Modbus_TCP)
                        {
                            if (!io.quit)
                            {
                                // ReadMTCP reads one reply from io.netStream and checks its
                                // function code and length.
                                qRet = ReadMTCP(io, qBuf, ref readCnt, qRBuf, ref wT);
                                Var.lockUI = false;
                            }
                            else
                            {
                                io.CloseTCP();
                                Var.lockUI = false;
                                return 15;
                            }
                        }
                        if (readCnt == 0)
                        {
                            m.rec = "";
                            m.recStatus = "Timeout";
                            // Any empty TCP reply triggers a 3 s pause and a reconnect before the
                            // next retry.
                            Thread.Sleep(3000);
                            io.CloseTCP();
                            io.OpenTCP();
                            if (Utility.Debug)
                            {
                                if (Utility.SearchRun)
                                {
                                    Document.TLog("Search", Var.protocolStr[io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                "],F[" + Var.parityS[io.parityIndex] +
                                                                "], , CmdType [" + p.cmdType.ToString() +
                                                                "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                }
                                else
                                {
                                    Document.TLog("", Var.protocolStr[io.useProtocol] + " Timeout  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                            "],F[" + Var.parityS[io.parityIndex] +
                                                                            "], , CmdType [" + p.cmdType.ToString() +
                                                                            "], Cmd [" + p.cmd + "], wT = " + wT.ToString());
                                }
                            }
                            qRet = 15;
                        }
                        else
                        {

                            p.rec = string.Empty;
                            for (qR1 = 0; qR1 < readCnt; qR1++)
                            {
                                // recBuf receives the reply without its header, so recBuf[0] is
                                // the unit id and recBuf[1] the function code.
                                if (qR1 >= 6)
                                    recBuf[qR1 - 6] = qRBuf[qR1];
                                p.rec += String.Format("{0:X2} ", qRBuf[qR1]);
                            }
                            // Byte 5 of the MBAP header (the low length byte) becomes readCnt. It
                            // counts the unit id plus the PDU, not the bytes copied into recBuf.
                            readCnt = qRBuf[5];
                            // The record keeps the full reply text, header included.
                            m.rec = p.rec;
                            if (qRet != Var.LANNOTRA_SUCCESS)
                            {
                                m.recStatus = "Response Error";
                                if (Utility.Debug)
                                {
                                    if (Utility.SearchRun)
                                    {
                                        Document.TLog("Search", Var.protocolStr[io.useProtocol] + " Cmd Error  " + qRet.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], , CmdType [" + p.cmdType.ToString() +
                                                                    "], Cmd [" + p.cmd +
                                                                    "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                    }
                                    else
                                    {
                                        Document.TLog("", Var.protocolStr[io.useProtocol] + " Cmd Error  " + qRet.ToString() + "," + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                    "],F[" + Var.parityS[io.parityIndex] +
                                                                    "], , CmdType [" + p.cmdType.ToString() +
                                                                    "], Cmd [" + p.cmd +
                                                                    "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                    }
                                }
                            }
                            else
                            {
                                m.recStatus = "No Error";
                                if (Utility.Debug)
                                {
                                    if (Utility.SearchRun)
                                    {
                                        Document.TLog("", Var.protocolStr[io.useProtocol] + " OK  " + p.logName + ",B[" + Var.BaudRateSelection[io.useBaudrate].ToString() +
                                                                                "],F[" + Var.parityS[io.parityIndex] +
                                                                                "], , CmdType [" + p.cmdType.ToString() +
                                                                                "], Cmd [" + p.cmd +
                                                                                "], Rec [" + p.rec + "]wT = " + wT.ToString());
                                    }
                                }
                                if (p.cmdType != (Int16)Var.dType.digital_write && p.cmdType != Byte.MaxValue)
                                {
                                    if (p.cmdType == (Int16)Var.dType.analog_get)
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
                                    else if (p.cmdType == (Int16)Var.dType.analog_set || p.cmdType == (Int16)Var.dType.digital_clear)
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
                                    else if (p.cmdType == (Int16)Var.dType.digital_out)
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
                                    else if (p.cmdType == (Int16)Var.dType.check_exist)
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
                                    Var.lockUI = false;
                                    // Success is returned for types other than digital_write and
                                    // Byte.MaxValue; those two go round again until the attempts
                                    // run out.
                                    return Var.LANNOTRA_SUCCESS;
                                }
                            }
                        }
                    }
                } while (qTT > 0);
                Var.lockUI = false;
                // The last TCP attempt's result is returned, an error code when no attempt
                // succeeded.
                return qRet;
            }
        }
        /// <summary>
        /// Polls the serial port until io.useTimeout passes, collecting an RTU reply. A frame is
        /// judged complete once a silence longer than byteTime follows at least 4 bytes. The return
        /// is 0 for a good CRC, 13 for an exception reply, 1 for a wrong function code, 7 or 27 for
        /// a CRC mismatch, and 15 for a timeout.
        /// </summary>
        public static Int16 ReadModus(ClientInterface client, CIO io, Byte[] sendBuf, ref Int16 recCnt, Byte[] recBuf, ref Int16 wT)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0L;									// Start of the response
            double eTimer = 0L;									// Current time
            double dT = 0L;										// Time of the last received byte
            Int16 rLen = 0;
            Int16 mRet = 15;
            UInt32 byteTime = 0;
            // tGot becomes 1 once any byte has been stored.
            int tGot = 0;
            Byte refS = 0;
            Byte refF = 0;
            // lenX is the expected frame length: positive for a fixed size, -1 for function 70,
            // and 0 until it has been worked out.
            Int16 lenX = 0;
            // sCnt makes the function-code check and the length lookup run only once per call.
            Int16 sCnt = 0;
            string s = string.Empty;

            // byteTime is the inter-frame silence limit, in the same ticks as useTimeout. Any rate
            // not listed, including 19200 and above, uses 16.
            switch (io.useBaudrate)
            {
                // At 9600 baud the silence limit is 8, and it grows as the rate falls, up to 65 at
                // 110 baud.
                case (Int16)Var.BaudRate.BR_9600:
                    byteTime = 8;
                    break;
                case (Int16)Var.BaudRate.BR_4800:
                    byteTime = 12;
                    break;
                case (Int16)Var.BaudRate.BR_2400:
                    byteTime = 15;
                    break;
                case (Int16)Var.BaudRate.BR_1200:
                    byteTime = 17;
                    break;
                case (Int16)Var.BaudRate.BR_600:
                    byteTime = 20;
                    break;
                case (Int16)Var.BaudRate.BR_300:
                    byteTime = 40;
                    break;
                case (Int16)Var.BaudRate.BR_150:
                    byteTime = 50;
                    break;
                case (Int16)Var.BaudRate.BR_110:
                    byteTime = 65;
                    break;
                default:
                    byteTime = 16;
                    break;
            }
            rLen = 0;
            // recBuf[0] is cleared so a caller that looks at it after a timeout sees 0.
            recBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            mRet = 15;
            // A null client returns -1 without waiting.
            if (client != null)
            {
                // The loop spins without sleeping, so it keeps a core busy for the whole timeout.
                while (eTimer - sTimer <= io.useTimeout)
                {
                    int dataLen = 0;
                    try
                    {
                        // If the port closes, nothing is read and the loop goes on until the
                        // timeout.
                        if (client._IOPort.IsOpen)
                        {
                            eTimer = watch.GetTicks();
                            byte[] b = new byte[dataLen];
                            String qRByte = string.Empty;
                            Byte[] RHeader = new Byte[2];
                            refS = sendBuf[0];
                            // refF is the function code that the reply must echo.
                            refF = sendBuf[1];
                            dataLen = client._IOPort.BytesToRead;
                            b = new byte[dataLen];
                            if (dataLen > 0)
                            {
                                // Any received byte resets io.failedCnt, and a call that ends with
                                // nothing read raises it by one.
                                io.failedCnt = 0;
                                if (client._IOPort.IsOpen)
                                {
                                    client._IOPort.Read(b, 0, dataLen);
                                    s = string.Empty;
                                    for (int i = 0; i < dataLen; i++)
                                    {
                                        // Bytes beyond the length of recBuf are dropped.
                                        if (rLen >= recBuf.Length)
                                            break;
                                        recBuf[rLen] = b[i];
                                        qRByte += String.Format("{0:X2}_", b[i]);
                                        rLen++;
                                        // dT marks when the latest byte arrived, for the silence
                                        // test.
                                        dT = watch.GetTicks();
                                        tGot = 1;
                                    }
                                }
                                else
                                {
                                    Var.lockUI = false;
                                    return -1;
                                }
                            }
                            else
                            {
                                // The silence is measured from the last received byte (dT). Before
                                // any byte has arrived, dT is 0, so this is true at once.
                                if (watch.GetTicks() - dT > byteTime) // 3.5 character
                                {
                                    // With fewer than 4 bytes, a silence only restarts the silence
                                    // timer, and the wait goes on with mRet still 15.
                                    if (rLen >= 4)
                                    {
                                        // The function-code check and the expected length are
                                        // worked out only once per call, on the first silence
                                        // after at least 4 bytes.
                                        if (sCnt == 0)
                                        {
                                            sCnt = 1;
                                            if (tGot == 1)
                                            {
                                                if (recBuf[1] != refF)
                                                {
                                                    // An exception reply sets the top bit of the
                                                    // function code. For example, 0x83 answers 0x03.
                                                    if (recBuf[1] == (refF + 0x80))
                                                        mRet = 13; 
                                                    else
                                                        mRet = 1;
                                                    // break leaves the polling loop; recCnt then counts
                                                    // the bytes received so far.
                                                    break;
                                                }
                                                else
                                                {
                                                    //---Find the data length of the response ---
                                                    switch (refF)
                                                    {
                                                        case 1:
                                                        case 2:
                                                            if (rLen >= 6)
                                                            {
                                                                // Functions 1 and 2: 3 header bytes + data bytes + 2
                                                                // CRC bytes. For 10 coils, bytes 00 0A give
                                                                // toByte(10) = 2, so lenX = 7.
                                                                lenX = (Int16)(sendBuf[4] * 255 + sendBuf[5]);
                                                                lenX = (Int16)(3 + toByte(lenX) + 2);
                                                            }
                                                            break;
                                                        case 3:
                                                        case 4:
                                                            if (rLen >= 6)
                                                            {
                                                                // Functions 3 and 4 use two bytes per register, so 2
                                                                // registers (bytes 00 02) give 3 + 4 + 2 = 9.
                                                                lenX = (Int16)(2 * (sendBuf[4] * 255 + sendBuf[5]));
                                                                lenX = (Int16)(3 + lenX + 2);
                                                            }
                                                            break;
                                                        case 5:
                                                        case 6:
                                                        case 15:
                                                        case 16:
                                                            // Write functions echo a fixed 8-byte frame:
                                                            // address, function, two words and the CRC.
                                                            lenX = 8;
                                                            break;
                                                        case 70:
                                                            // Function 70 replies have no fixed length, so any
                                                            // frame with a valid CRC is accepted.
                                                            lenX = -1;
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                        // With a fixed expected length, a frame of exactly that
                                        // length is CRC-checked for success.
                                        if (lenX > 0)
                                        {
                                            if (rLen == lenX)
                                            {
                                                Byte[] crcBuf = new Byte[rLen - 2];
                                                for (int i = 0; i < rLen - 2; i++)
                                                    crcBuf[i] = recBuf[i];
                                                RHeader = Modbus.CalculateCrc(crcBuf, rLen-2);
                                                // The CRC is computed over all but the last two
                                                // bytes and compared in the order that CalculateCrc
                                                // returns.
                                                if (recBuf[rLen - 2] != RHeader[0] || recBuf[rLen - 1] != RHeader[1])
                                                {
                                                    // On a CRC mismatch dT is reset, so reading
                                                    // continues in case more bytes complete the frame.
                                                    mRet = 7;
                                                    dT = watch.GetTicks();
                                                }
                                                else
                                                {
                                                    if (recBuf[1] == (recBuf[1] + 0x80))
                                                        mRet = 13;
                                                    else
                                                        mRet = Var.LANNOTRA_SUCCESS;
                                                    // break leaves the loop, and the code after it
                                                    // stores recCnt and wT.
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                Byte[] crcBuf = new Byte[rLen - 2];
                                                for (int i = 0; i < rLen - 2; i++)
                                                    crcBuf[i] = recBuf[i];
                                                RHeader = Modbus.CalculateCrc(crcBuf, rLen - 2);
                                                if (recBuf[rLen - 2] != RHeader[0] || recBuf[rLen - 1] != RHeader[1])
                                                {
                                                    mRet = 7;
                                                    dT = watch.GetTicks();
                                                }
                                                else
                                                {
                                                    // A frame of another length but with a valid CRC is
                                                    // reported as 13, not as success.
                                                    mRet = 13;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // lenX -1 for function 70, or 0 for a function not
                                            // listed, lands here: any frame whose CRC checks out
                                            // succeeds.
                                            Byte[] crcBuf = new Byte[rLen - 2];
                                            string bb = string.Empty;
                                            for (int i = 0; i < rLen - 2; i++)
                                            {
                                                crcBuf[i] = recBuf[i];
                                                bb += String.Format("{0:X2} ", recBuf[i]);
                                            }
                                            RHeader = Modbus.CalculateCrc(crcBuf, rLen-2);
                                            if (recBuf[rLen - 2] != RHeader[0] || recBuf[rLen - 1] != RHeader[1])
                                            {
                                                dT = watch.GetTicks();
                                                mRet = 27;
                                            }
                                            else
                                            {
                                                if (recBuf[1] == (recBuf[1] + 0x80))
                                                    mRet = 13;
                                                else
                                                {
                                                    mRet = Var.LANNOTRA_SUCCESS;
                                                    // This path returns directly, so it sets wT and
                                                    // recCnt itself.
                                                    wT = (Int16)(watch.GetTicks() - sTimer);
                                                    recCnt = rLen;
                                                    Var.lockUI = false;
                                                    return mRet;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        mRet = 15;
                                        dT = watch.GetTicks();
                                    }
                                }
                            }
                        }
                        eTimer = watch.GetTicks();
                    }
                    catch (System.IO.IOException ex2)
                    {
                        // An I/O error is reported and polling continues until the timeout.
                        if (!io.quit)
                        {
                            if (io.doModel)
                                EventCenter.Raise("Exception to Read Comport data " + ex2.Message , "Read Comport read bytes Error");
                            else
                                EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex2.Message , "Read Comport read bytes Error");
                        }
                    }
                }
                // wT is the time elapsed since polling began.
                wT = (Int16)(watch.GetTicks() - sTimer);
                recCnt = rLen;
                if (recCnt == 0)
                    io.failedCnt++;
                rLen = 0;
                Var.lockUI = false;
                return mRet;
            }
            else
            {
                Var.lockUI = false;
                return -1;
            }
        }
        /// <summary>
        /// Reads one Modbus TCP reply in a single Read of at most 200 bytes. The reply must be at
        /// least 10 bytes and match the sent function code. The header is 6 bytes, so the function
        /// code is at index 7.
        /// </summary>
        public static Int16 ReadMTCP(CIO io, Byte[] sendBuf, ref Int16 recCnt, Byte[] recBuf, ref Int16 wT)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0;        // Timers
            double eTimer = 0;        //
            Int16 rLen = 0;
            Int16 mRet = 15;
            double byteTime = 0;
            int tGot = 0;
            Byte refS = 0;
            Byte refF = 0;
            Int16 lenX = 0;
            Int16 sCnt = 0;
            string s = string.Empty;

            rLen = 0;
            recBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            mRet = 15;
            // Each pass makes one read from the stream, so the timeout is only checked between
            // reads.
            while (eTimer - sTimer <= io.useTimeout)
            {
                eTimer = watch.GetTicks();
                int dataLen = 0;
                try
                {
                    // If the stream cannot be read, the loop spins until the timeout and returns
                    // 15.
                    if (io.netStream.CanRead)
                    {
                        Byte[] b = new Byte[256];
                        String qRByte = string.Empty;
                        Byte[] RHeader = new Byte[256];
                        int HLen = 6;
                        // The sent frame's header is 6 bytes, so the unit id is at index 6 and the
                        // function code at index 7.
                        refS = sendBuf[HLen];
                        refF = sendBuf[1 + HLen];
                        // NetworkStream.Read blocks until data arrives or the stream's own read
                        // timeout passes. A return of 0 means the peer closed the connection,
                        // which gives -15.
                        dataLen = io.netStream.Read(b, 0, 200);
                        if (dataLen > 0)
                        {
                            io.failedCnt = 0;
                            // Fewer than 10 bytes cannot hold the header, unit id, function code
                            // and data, so 4 is returned at once.
                            if (dataLen < 10)
                            {
                                Var.lockUI = false;
                                return 4;
                            }
                            for (int i = 0; i < dataLen; i++)
                            {
                                if (rLen >= recBuf.Length)
                                    break;
                                recBuf[rLen] = b[i];
                                qRByte += String.Format("{0}:{1:X2}_", rLen, b[i]);
                                rLen++;
                            }
                            // A wrong function code ends the loop: 13 when it is the sent code
                            // plus 0x80, otherwise 1.
                            if (recBuf[1 + HLen] != refF)
                            {
                                if (recBuf[1 + HLen] == (refF + 0x80))
                                    mRet = 13;
                                else
                                {
                                    mRet = 1;
                                }
                                break;
                            }
                            else
                            {
                                //---Find the data length of the response ---
                                switch (refF)
                                {
                                    case 1:
                                    case 2:
                                        // The PDU length here has no CRC, since TCP carries none,
                                        // so 10 coils give 3 + 2 = 5.
                                        lenX = (Int16)(sendBuf[4 + HLen] * 255 + sendBuf[5 + HLen]);
                                        lenX = (Int16)(3 + toByte(lenX));
                                        break;
                                    case 3:
                                    case 4:
                                        // 2 registers give 3 + 4 = 7.
                                        lenX = (Int16)(2 * (sendBuf[4 + HLen] * 255 + sendBuf[5 + HLen]));
                                        lenX = (Int16)(3 + lenX);
                                        break;
                                    case 5:
                                    case 6:
                                    case 15:
                                    case 16:
                                        // Write replies are 6 bytes after the header: unit id,
                                        // function code and two words.
                                        lenX = 6;
                                        break;
                                    case 70:
                                        lenX = -1;
                                        break;
                                }
                                // recCnt is updated after each read whose function code matches.
                                recCnt = rLen;
                                // Success needs the whole reply in one read: the expected PDU
                                // length plus the 6 header bytes. Otherwise the loop reads again
                                // and adds to rLen.
                                if (lenX + HLen == dataLen)
                                {
                                    Var.lockUI = false;
                                    return Var.LANNOTRA_SUCCESS;
                                }
                            }
                        }
                        else
                        {
                            // Zero bytes from the stream end the call with -15 and count a
                            // failure.
                            io.failedCnt++;
                            Var.lockUI = false;
                            return -15;
                        }
                    }
                }
                catch (System.IO.IOException ex2)
                {
                    if (!io.quit)
                    {
                        if (io.doModel)
                            EventCenter.Raise("Exception to TCP data " + ex2.Message, "Read TCP bytes Error");
                        else
                            EventCenter.OnIORaise(io, "Exception to TCP data " + ex2.Message, "Read TCP bytes Error");
                    }
                    // On an I/O error the link is rebuilt after 3 s and -15 is returned, so the
                    // caller's retry loop continues on a fresh socket.
                    Thread.Sleep(3000);
                    io.CloseTCP();
                    io.OpenTCP();
                    recCnt = 0;
                    Var.lockUI = false;
                    return -15;
                }
            }
            wT = (Int16)(watch.GetTicks() - sTimer);
            recCnt = rLen;
            Var.lockUI = false;
            return mRet;
        }
        /// <summary>
        /// Collects one Modbus ASCII line up to LF. The line must start with ':'. recCnt excludes
        /// the CR and LF. NUL bytes are dropped, and anything over 1024 bytes gives 12.
        /// </summary>
        public static Int16 ReadASCII(ClientInterface client, CIO io, Byte[] sendBuf, ref Int16 recCnt, Byte[] recBuf, ref Int16 wT)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0L;									// Timers
            double eTimer = 0L;									// Timers
            Int16 rLen = 0;
            Int16 mRet = 15;
            string s = string.Empty;

            rLen = 0;
            recBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            // A null client or a non-serial interface returns 15 without reading.
            if (client != null)
            {
                if (io.useInterface == (Int16)InterfaceType.COMPORT)
                {
                    // qLine collects the line, and a line longer than 1024 bytes gives 12.
                    Byte[] qLine = new Byte[1024];
                    while (eTimer - sTimer <= io.useTimeout)
                    {
                        int dataLen = 0;
                        try
                        {
                            if (client._IOPort.IsOpen)
                            {

                                eTimer = watch.GetTicks();
                                dataLen = client._IOPort.BytesToRead;
                                byte[] b = new byte[dataLen];
                                String qRByte = string.Empty;
                                if (dataLen > 0)
                                {
                                    io.failedCnt = 0;
                                    if (client._IOPort.IsOpen)
                                    {
                                        client._IOPort.Read(b, 0, dataLen);
                                    }
                                    else
                                    {
                                        Var.lockUI = false;
                                        return -1;
                                    }
                                    // The whole chunk is scanned, but the method returns as soon
                                    // as it finds the LF, so later bytes from the same chunk are
                                    // dropped.
                                    for (int i = 0; i < b.Length; i++)
                                    {
                                        // NUL bytes are skipped and not stored.
                                        if (b[i] != 0)
                                        {
                                            if (rLen >= qLine.Length)
                                            {
                                                qLine[0] = 0;
                                                rLen = 0;
                                                wT = (Int16)(watch.GetTicks() - sTimer);
                                                Var.lockUI = false;
                                                return 12;
                                            }
                                            qLine[rLen] = b[i];
                                            if (b[i] == 0xA)
                                            {
                                                // rLen is the LF's position, so rLen - 1 also leaves
                                                // out the CR. For example, ":0103..\r\n" keeps
                                                // everything before "\r".
                                                recCnt = (Int16)(rLen - 1);
                                                for (int j = 0; j < recCnt; j++)
                                                    recBuf[j] = qLine[j];
                                                rLen = 0;
                                                wT = (Int16)(watch.GetTicks() - sTimer);
                                                // 0x3A is ':', and a line that does not start with
                                                // it gives 12.
                                                if (recBuf[0] == 0x3A)
                                                    mRet = Var.LANNOTRA_SUCCESS;
                                                else
                                                    mRet = 12;
                                                Var.lockUI = false;
                                                return mRet;
                                            }
                                            // The start check runs after each stored byte, so a
                                            // line that does not begin with ':' is rejected at its
                                            // first character.
                                            if (qLine[0] != ':')
                                            {
                                                qLine[0] = 0;
                                                rLen = 0;
                                                wT = (Int16)(watch.GetTicks() - sTimer);
                                                Var.lockUI = false;
                                                return 12;
                                            }
                                            rLen++;
                                        }
                                    }
                                }
                                else
                                {
                                    eTimer = watch.GetTicks();
                                }
                                eTimer = watch.GetTicks();
                            }
                            else
                            {
                                // A closed port ends the wait early.
                                break;
                            }
                        }
                        catch (System.IO.IOException ex2)
                        {
                            if (!io.quit)
                            {
                                if (io.doModel)
                                    EventCenter.Raise("Exception to Read Comport data " + ex2.Message, "Read Comport read bytes Error");
                                else
                                    EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex2.Message, "Read Comport read bytes Error");
                            }
                        }
                    }

                    // Reaching here means the timeout passed or the port closed, and mRet is still
                    // 15.
                    io.failedCnt++;
                    wT = (Int16)(watch.GetTicks() - sTimer);
                    Var.lockUI = false;
                    return mRet;
                }
            }
            Var.lockUI = false;
            return mRet;
        }
        /// <summary>
        /// Gives the number of bytes needed for bitCnt bits. For example, 1 to 8 bits give 1 byte,
        /// 10 give 2, 16 give 2, and 0 gives 0.
        /// </summary>
        public static Int16 toByte(Int16 bitCnt)
        {
            // Values 1 to 6 take the first test, and 7 and up use the remainder: 7 gives 0 + 1 =
            // 1, 17 gives 2 + 1 = 3, and 24 gives 3.
            if (bitCnt < 7 && bitCnt > 0)
                return 1;
            if (bitCnt % 8 != 0)
            {
                return (Int16)((bitCnt / 8) + 1);
            }
            return (Int16)(bitCnt / 8);
        }
        /*
         * Have to specify interface of client;
         */
        public static ClientInterface GetClient(CIO io)
        {
            // Linear search by io.useInterface and io.usePort; the first match is returned, or
            // null when none is registered.
            ClientInterface mI = null;

            if (ActivatedClientList.Count > 0)
            {
                for (int i = 0; i < ActivatedClientList.Count; i++)
                {
                    mI = ActivatedClientList[i];
                    if (mI.interfaceType == io.useInterface && mI.portIndex == io.usePort)
                    {
                        return mI;
                    }
                }
            }
            return null;
        }
        /*
         * Have to specify interface of client;
         */
        public static ClientInterface GetClient(Int16 interfaceType, Int16 portIndex)
        {
            // Same search with explicit arguments. The uart methods pass
            // (Int16)InterfaceType.COMPORT and the port number.
            ClientInterface mI = null;

            if (ActivatedClientList.Count > 0)
            {
                for (int i = 0; i < ActivatedClientList.Count; i++)
                {
                    mI = ActivatedClientList[i];
                    if (mI.interfaceType == interfaceType && mI.portIndex == portIndex)
                    {
                        return mI;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Respond receive and Check checksum
        /// </summary>
        /// <param name="client">Buffer of Program command and interface information</param>
        /// <param name="io">Buffer of get protocol and device information</param>
        /// <param name="recCnt">Buffer of total length of response</param>
        /// <param name="recBuf">Buffer of Response from module</param>
        /// <param name="wT">Timeout count</param>
        /// <returns>0 on success, otherwise an error code</returns>
        public static Int16 ReadResp(ClientInterface client, CIO io, ref short recCnt, Byte[] recBuf, ref Int16 wT)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0;	// Timers
            double eTimer = 0;	//
            Int16 qPos = 0;
            Int16 mRet = 15;
            uint byteTime = 0;
            Int16 rLen = 0;
            string s = string.Empty;

            // qPos is the next write position in recBuf.
            qPos = 0;
            recBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            if (client != null)
            {
                // Only the serial interface is read; otherwise 15 is returned at once.
                if (io.useInterface == (Int16)InterfaceType.COMPORT)
                {
                    // The loop polls BytesToRead without sleeping until the reply ends or the
                    // timeout passes.
                    while (eTimer - sTimer <= io.useTimeout)
                    {
                        int dataLen = 0;
                        try
                        {
                            if (client._IOPort.IsOpen)
                            {

                                eTimer = watch.GetTicks();
                                dataLen = client._IOPort.BytesToRead;
                                byte[] b = new byte[dataLen];
                                String qRByte = string.Empty;
                                if (dataLen > 0)
                                {
                                    // Any received byte resets io.failedCnt, and a call that ends
                                    // on the timeout raises it by one.
                                    io.failedCnt = 0;
                                    if (client._IOPort.IsOpen)
                                    {
                                        client._IOPort.Read(b, 0, dataLen);
                                    }
                                    else
                                    {
                                        Var.lockUI = false;
                                        return -1;
                                    }
                                    for (int i = 0; i < b.Length; i++)
                                    {
                                        // For protocols other than DCON, bytes are read and
                                        // discarded, and the call ends on the timeout.
                                        if (io.useProtocol == (int)ProtocolID.DCON)
                                        {
                                            // NUL bytes are skipped.
                                            if (b[i] != 0)
                                            {
                                                // A reply that would not fit in recBuf gives 12.
                                                if (qPos >= recBuf.Length)
                                                {
                                                    recBuf[0] = 0;
                                                    qPos = 0;
                                                    wT = (Int16)(watch.GetTicks() - sTimer);
                                                    Var.lockUI = false;
                                                    return 12;
                                                }
                                                recBuf[qPos] = b[i];
                                                // CR ends a DCON reply. recCnt excludes the CR, and
                                                // the CR is replaced by 0 so the buffer reads as a
                                                // string.
                                                if (b[i] == 0xd)
                                                {
                                                    // No checksum, use CR = 0xD to end the receive procedure.
                                                    recCnt = qPos;
                                                    recBuf[qPos] = 0;
                                                    for (rLen = 0; rLen < recCnt; rLen++)
                                                    {
                                                        // Every character must be from 13 to 126, otherwise
                                                        // 4 is returned. This check comes before the '?'
                                                        // check, so a garbled error reply is reported as 4.
                                                        if ((recBuf[rLen] >= 13) && (recBuf[rLen] <= 126))
                                                        {
                                                        }
                                                        else
                                                        {
                                                            Var.lockUI = false;
                                                            return 4;
                                                        }
                                                    }

                                                    qPos = 0;
                                                    // wT is the time from the start of polling to the
                                                    // CR.
                                                    wT = (Int16)(watch.GetTicks() - sTimer);

                                                    // A '?' reply returns 12 here. doDCONCmd then treats
                                                    // that non-success as a response error and retries.
                                                    if (recBuf[0] == 0x3F)
                                                    {
                                                        Var.lockUI = false;
                                                        return 12;
                                                    }
                                                    // In normal mode the first character was checked as
                                                    // it arrived, so a successful reply here starts with
                                                    // '!' or '>'.
                                                    mRet = Var.LANNOTRA_SUCCESS;
                                                    Var.lockUI = false;
                                                    return mRet;
                                                }
                                                // In terminal or debug mode any first character is
                                                // accepted. Otherwise a reply must begin with '!',
                                                // '>' or '?', and other leading noise ends the read
                                                // with 12.
                                                if (io.useTerminal || io.ifDebug != (int)Var.IOChecksum.CheckSum_Disabled)
                                                {
                                                    qPos++;
                                                }
                                                else
                                                {
                                                    if ((recBuf[0] != 0x21) && (recBuf[0] != 0x3E) && (recBuf[0] != 0x3F))
                                                    {
                                                        recBuf[0] = 0;
                                                        qPos = 0;
                                                        wT = (Int16)(watch.GetTicks() - sTimer);
                                                        Var.lockUI = false;
                                                        return 12;
                                                    }
                                                    qPos++;
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    eTimer = watch.GetTicks();
                                }
                                eTimer = watch.GetTicks();
                            }
                            else
                            {
                                // A closed port ends the wait early.
                                break;
                            }
                        }
                        catch (System.IO.IOException ex2)
                        {
                            if (!io.quit)
                                EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex2.Message, "Read Comport read bytes Error");
                        }
                    }
                    // Reaching here means a timeout or a closed port, and mRet is still 15.
                    io.failedCnt++;
                    wT = (Int16)(watch.GetTicks() - sTimer);
                    Var.lockUI = false;
                    return mRet;
                }
            }
            Var.lockUI = false;
            return mRet;
        }
        /// <summary>
        /// use the response subroutine to log the target module
        /// </summary>
        /// <param name="io">Configuration of the Target</param>
        /// <param name="timeout">Waiting response period of time</param>
        /// <param name="timeoutLimitCnt">Exit timeout limitation</param>
        /// <returns></returns>
        public static Int16 LogDCONResp(CIO io, int timeout, int timeoutLimitCnt)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0L;									// Timers
            double eTimer = 0L;									// Timers
            Int16 qPos = 0;
            DateTime qNow;
            // mRet is reused to hold measured intervals for the log text; the method itself
            // returns 1.
            Int16 mRet = 0;
            Byte[] qRBuf = new Byte[1024];
            // cmdBegin is set by a request start character and cleared when that request's CR
            // arrives.
            bool cmdBegin = false;
            bool tagIn = false;
            // hostReq makes the next OK reply end its console line with a newline.
            bool hostReq = false;
            bool logFlag = false;
            string rec = string.Empty;
            // sTC counts consecutive error replies, so only the first one is preceded by a blank
            // line.
            int sTC = 0;
            string recLog = string.Empty;
            // sSpace counts timeouts since the last reply, and the loop ends once it reaches
            // timeoutLimitCnt.
            int sSpace = 0;
            string hLog = string.Empty;
            int srReq = 0;
            // first stays false until a request start character arrives; other bytes before that
            // are dropped.
            bool first = false;
            // savML is 1 between a request's CR and its reply, so a new request while it is still
            // 1 means the previous request went unanswered.
            Int16 savML = 0;
            string cmdS = string.Empty;

            ClientInterface client = IOAPI.GetClient(io);

            qPos = 0;
            qRBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            if (client != null)
            {
                if (io.useInterface == (Int16)InterfaceType.COMPORT)
                {
                    // Listens while the port is open; the timeout limit below can end it earlier.
                    while (client._IOPort.IsOpen)
                    {
                        int dataLen = 0;
                        try
                        {
                            dataLen = client._IOPort.BytesToRead;
                            byte[] b = new byte[dataLen];
                            String qRByte = string.Empty;
                            if (dataLen > 0)
                            {
                                client._IOPort.Read(b, 0, dataLen);
                                for (int i = 0; i < b.Length; i++)
                                {
                                    if (io.useProtocol == (int)ProtocolID.DCON)
                                    {
                                       if (b[i] != 0)
                                       {
                                            // A full buffer is replaced by an empty one, and the
                                            // position is reset.
                                            if (qPos >= qRBuf.Length - 1)
                                            {
                                                qRBuf = new Byte[qRBuf.Length];
                                                qPos = 0;
                                            }
                                            // These characters start a DCON request. Receiving one
                                            // resets the buffer position and restarts the timer
                                            // used to measure the reply delay.
                                            if ((b[i] == '#') || (b[i] == '$') || (b[i] == '%') || (b[i] == '@') || (b[i] == '~'))
                                            {
                                                // A new request while the previous one is still
                                                // unanswered discards the pending log text and sets
                                                // hostReq, so the next OK reply starts a new console
                                                // line.
                                                if (first && savML == 1)
                                                {
                                                    qNow = System.DateTime.Now;
                                                    recLog += qNow.ToLongTimeString();
                                                    sTimer = watch.GetTicks();
                                                    recLog = string.Empty;
                                                    hLog = string.Empty;
                                                    savML = 0;
                                                    srReq = 0;
                                                    hostReq = true;
                                                }
                                                savML = 0;
                                                first = true;
                                                sTimer = watch.GetTicks();
                                                qRBuf[qPos] = b[i];
                                                qPos++;
                                                cmdBegin = true;
                                            }
                                            else if ((b[i] == '?') || (b[i] == '!'))
                                            {
                                                qRBuf[qPos] = b[i];
                                                qPos++;
                                                tagIn = true;
                                            }
                                            else if (b[i] == 0xD)
                                            {
                                                qRBuf[qPos] = 0;
                                                rec = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                                qRBuf = new Byte[1024];
                                                if (cmdBegin)
                                                {
                                                    savML = 1;
                                                    // mRet is the time from the request's start
                                                    // character to its CR; the timer then restarts, so
                                                    // the reply delay is measured from that CR.
                                                    mRet = (Int16)(watch.GetTicks() - sTimer);
                                                    sTimer = watch.GetTicks();
                                                    cmdS = rec;
                                                    // "~**" is a broadcast that gets no reply, so it is
                                                    // logged without waiting for a response.
                                                    if (rec == "~**")
                                                    {
                                                        qNow = System.DateTime.Now;
                                                        logFlag = false;
                                                        recLog = qNow.ToLongTimeString() + "  ==> " + cmdS + ",HostOK," + mRet.ToString() + " ms";
                                                        srReq = 0;
                                                        savML = 0;
                                                        hLog = string.Empty;
                                                        recLog = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        qNow = System.DateTime.Now;
                                                        // recLog starts with the request and a comma, and
                                                        // the reply and its delay are appended at the
                                                        // reply's CR, for example "$01M,!01ABC,12 ms".
                                                        recLog = cmdS + ",";
                                                        /*
                                                         * This is our convention format:
                                                         * Type,Date,Time,DCON_Req,DCON_Resp,ms
                                                         * */
                                                        hLog = string.Empty;
                                                        logFlag = true;
                                                        srReq = 1;
                                                    }
                                                    cmdBegin = false;
                                                }
                                                else
                                                {
                                                    sSpace = 0;
                                                    hLog = rec;
                                                    qNow = System.DateTime.Now;
                                                    // mRet is the time from the request's CR to the
                                                    // reply's CR.
                                                    mRet = (Int16)(watch.GetTicks() - sTimer);
                                                    recLog += hLog + ",";
                                                    recLog += mRet.ToString() + " ms";
                                                    // Error replies go to the console only, while OK
                                                    // replies are also logged with Document.TLog under
                                                    // "OK".
                                                    if (rec.Length > 0 && rec[0] == '?')
                                                    {
                                                        if (sTC == 0)
                                                        {
                                                            Console.WriteLine("\nError Response ==> " + cmdS + "," + hLog + "," + mRet.ToString() + " ms");
                                                        }
                                                        else
                                                        {
                                                            Console.WriteLine("Error Response ==> " + cmdS + "," + hLog + "," + mRet.ToString() + " ms");
                                                        }
                                                        sTC++;
                                                    }
                                                    else
                                                    {
                                                        sTC = 0;
                                                        Document.TLog("OK", recLog);
                                                        if (hostReq)
                                                        {
                                                            System.Console.Write("==>" + hLog + "\n");
                                                            hostReq = false;
                                                        }
                                                        else
                                                        {
                                                            // '\r' without a newline lets successive OK replies
                                                            // overwrite one console line.
                                                            System.Console.Write("==>" + hLog + "\r");
                                                        }
                                                    }
                                                    recLog = string.Empty;
                                                    hLog = string.Empty;
                                                    savML = 0;
                                                    srReq = 0;
                                                    if (!cmdBegin)
                                                    {
                                                        logFlag = false;
                                                    }
                                                    tagIn = false;
                                                }
                                                qPos = 0;
                                            }
                                            else
                                            {
                                                // Until the first request arrives, stray bytes are
                                                // dropped; after that they join the current line.
                                                if (!first)
                                                {
                                                    qPos = 0;
                                                    qRBuf[0] = 0;
                                                }
                                                else
                                                {
                                                    qRBuf[qPos] = b[i];
                                                    qPos++;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // With nothing waiting and more than timeout ticks since the last
                                // request start or CR, a timeout is logged with whatever recLog
                                // holds.
                                if (watch.GetTicks() - sTimer > timeout)
                                {
                                    qNow = System.DateTime.Now;
                                    if (sSpace == 0)
                                        System.Console.WriteLine("\nTimeout " + qNow.ToLongTimeString() + " ==> " + recLog);
                                    else
                                        System.Console.WriteLine("Timeout " + qNow.ToLongTimeString() + " ==> " + recLog);
                                    Document.TLog("Timeout", recLog);
                                    sTimer = watch.GetTicks();
                                    sSpace++;
                                    // Each timeout pauses for 1 s and counts towards
                                    // timeoutLimitCnt.
                                    Thread.Sleep(1000);
                                }
                            }
                        }
                        catch (System.IO.IOException ex2)
                        {
                            if (!io.quit)
                                EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex2.Message, "Read Comport read bytes Error");
                        }
                        // Once timeoutLimitCnt timeouts have been counted, the listening loop
                        // ends.
                        if (sSpace >= timeoutLimitCnt)
                        {
                            break;
                        }
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Passive monitor for DCON traffic. For each request it logs the previous exchange with
        /// dT0 (the previous request's start to its reply) and dT1 (the previous request's start to
        /// now). It runs until the port closes and always returns 1.
        /// </summary>
        public static Int16 LogDCON(CIO io, int cmdTimeout, int timeoutBetweenCmds, bool logAll)
        {
            // Create new stopwatch.
            HiPerfTimer watch = new HiPerfTimer();
            double sTimer = 0L;									// Start of the current command
            double eTimer = 0L;									// End of the last response
            double cTimer = 0L;									// Start of the previous command
            // dT0 is the time from the previous request to the end of its reply, or to the next
            // request if no reply came.
            double dT0 = 0L;
            Int16 qPos = 0;
            Byte[] qRBuf = new Byte[1024];
            string rec = string.Empty;
            string recLog = string.Empty;
            // logCmd gathers the lines of one exchange, each followed by two spaces, for example
            // "$01M  !01ABC  ".
            string logCmd = string.Empty;
            // starFlag is true from a request start until a reply start character, and endFlag
            // from a reply start until its CR.
            bool starFlag = false;
            bool endFlag = false;
            // first becomes true at the first request, and nothing is logged for that one.
            bool first = false;

            ClientInterface client = IOAPI.GetClient(io);

            qPos = 0;
            qRBuf[0] = 0;

            // Get current timer value
            sTimer = watch.GetTicks();
            eTimer = watch.GetTicks();
            if (client != null)
            {
                if (io.useInterface == (Int16)InterfaceType.COMPORT)
                {
                    // Runs until the port is closed.
                    while (client._IOPort.IsOpen)
                    {
                        int dataLen = 0;
                        try
                        {
                            dataLen = client._IOPort.BytesToRead;
                            byte[] b = new byte[dataLen];
                            String qRByte = string.Empty;
                            if (dataLen > 0)
                            {
                                client._IOPort.Read(b, 0, dataLen);
                                for (int i = 0; i < b.Length; i++)
                                {
                                    if (b[i] != 0)
                                    {
                                        // When the buffer fills it is replaced with an empty one,
                                        // so an overlong line is cut off and not overrun.
                                        if (qPos >= qRBuf.Length - 1)
                                        {
                                            // A full buffer is swapped for an empty one.
                                            qRBuf = new Byte[qRBuf.Length];
                                            qPos = 0;
                                        }
                                        // A request start closes the previous exchange: its
                                        // timings are computed, the text in logCmd is classified
                                        // and logged, and logCmd is then cleared.
                                        if ((b[i] == '#') || (b[i] == '$') || (b[i] == '%') || (b[i] == '@') || (b[i] == '~'))
                                        {
                                            if (starFlag)
                                            {
                                                // If no reply started since the last request, the
                                                // end time is taken now, so dT0 spans the whole
                                                // wait.
                                                eTimer = watch.GetTicks();
                                            }
                                            cTimer = sTimer;
                                            sTimer = watch.GetTicks();
                                            dT0 = eTimer - cTimer;
                                            qPos = 0;
                                            qRBuf[0] = b[i];
                                            qPos++;
                                            endFlag = false;
                                            starFlag = true;
                                            if (!first)
                                            {
                                                first = true;
                                                sTimer = watch.GetTicks();
                                                cTimer = sTimer;
                                            }
                                            else
                                            {
                                                // mLog0[0] is the previous request's text, since
                                                // logCmd begins with the request.
                                                string[] mLog0 = logCmd.Split(' ');
                                                //---
                                                string mLog = logCmd + ",dT0[" + dT0.ToString() + "ms], dT1[" + (watch.GetTicks() - cTimer).ToString() + "ms]";
                                                // recLog keeps the latest logged text.
                                                recLog = mLog;
                                                //---
                                                if (dT0 > cmdTimeout || (mLog0[0] != "~**" && (logCmd.IndexOf("!") < 0) && (logCmd.IndexOf(">") < 0)))
                                                {
                                                    // An exchange is a command timeout when dT0 exceeds
                                                    // cmdTimeout, or when it has neither '!' nor '>' and
                                                    // is not the "~**" broadcast.
                                                    Console.WriteLine("Cmd Timeout " + mLog);
                                                    Document.TLog("Cmd_Timeout_DCON", mLog);
                                                }
                                                else if (watch.GetTicks() - cTimer > timeoutBetweenCmds)
                                                {
                                                    // Otherwise, more than timeoutBetweenCmds since the
                                                    // previous request started is logged as a gap.
                                                    Console.WriteLine("Timeout Between Cmds " + mLog);
                                                    Document.TLog("Timeout_Between_Cmds_DCON", mLog);
                                                }
                                                else
                                                {
                                                    // A '?' anywhere in the logged exchange marks it as
                                                    // an error reply.
                                                    if (mLog.IndexOf("?")>=0)
                                                    {
                                                        Console.WriteLine("Result String Error Cmds " + mLog);
                                                        Document.TLog("Result_String_Error_Cmd_DCON", mLog);
                                                    }
                                                    else
                                                    {
                                                        // Clean exchanges are printed and logged only when
                                                        // logAll is true.
                                                        if (logAll)
                                                        {
                                                            Console.WriteLine(mLog);
                                                            Document.TLog("DCON", mLog);
                                                        }
                                                    }
                                                }
                                            }
                                            logCmd = string.Empty;
                                        }
                                        else if ((b[i] == '!') || (b[i] == '>'))
                                        {
                                            // '!' and '>' start a reply.
                                            qRBuf[qPos] = b[i];
                                            qPos++;
                                            starFlag = false;
                                            endFlag = true;
                                        }
                                        else if (b[i] == 0xD)
                                        {
                                            qRBuf[qPos] = 0;
                                            rec = IOAPI.AscArr2Str(qRBuf).TrimEnd('\0');
                                            qRBuf = new Byte[1024];
                                            // Each finished line is appended to logCmd with two
                                            // spaces.
                                            logCmd = logCmd + rec+"  ";
                                            qPos = 0;
                                            if (endFlag)
                                            {
                                                // The CR that ends a reply marks the exchange's end
                                                // time.
                                                eTimer = watch.GetTicks();
                                                endFlag = false;
                                            }
                                        }
                                        else
                                        {
                                            qRBuf[qPos] = b[i];
                                            qPos++;
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.IO.IOException ex2)
                        {
                            if (!io.quit)
                                EventCenter.OnIORaise(io, "Exception to Read Comport data " + ex2.Message, "Read Comport read bytes Error");
                        }
                    }
                }
            }
            // Always returns 1.
            return 1;
        }
        /*
         * Change string to Unicode byte array 
         */
        public static Byte[] Str2Arr(String s)
        {
            // UnicodeEncoding is UTF-16 little-endian and GetBytes writes no byte order mark, so
            // "AB" gives 41 00 42 00.
            Encoding myUnicodeEncoding = new UnicodeEncoding();
            return myUnicodeEncoding.GetBytes(s);
        }
        /*
         * Change Unicode byte array to string 
         */
        public static String Arr2Str(Byte[] buffer)
        {
            // Reverses Str2Arr, decoding the whole buffer as UTF-16 little-endian.
            Encoding myUnicodeEncoding = new UnicodeEncoding();
            return myUnicodeEncoding.GetString(buffer, 0, buffer.Length);
        }
        /*
         * Change string to Ascii byte array 
         */
        public static Byte[] Str2AscArr(String s)
        {
            // Encoding.Unicode is the same little-endian UTF-16 that Str2Arr produces, so Convert
            // reads the bytes as they were written; "$01M" gives 24 30 31 4D.
            System.Text.Encoding asciiEncoding = System.Text.Encoding.ASCII;
            System.Text.Encoding unicodeEncoding = System.Text.Encoding.Unicode;
            // The string is first taken as UTF-16 and then converted to ASCII. Characters above
            // 127 become '?'.
            byte[] unicodeBytes = IOAPI.Str2Arr(s);

            // Convert the Unicode byte[] to an ASCII byte[].
            return System.Text.Encoding.Convert(unicodeEncoding, asciiEncoding, unicodeBytes);
        }
        /*
         * Change Ascii byte array to string
         */
        public static string AscArr2Str(Byte[] b)
        {
            // Bytes above 127 are not valid ASCII and come back as '?'. Zero bytes stay as '\0',
            // so callers trim them.
            byte[] unicodeBytes = System.Text.Encoding.Convert(System.Text.Encoding.ASCII, System.Text.Encoding.Unicode, b);
            // The converted bytes are decoded with the same UTF-16 encoding, so 21 30 31 comes
            // back as "!01" and each zero byte becomes '\0'.
            return System.Text.Encoding.Unicode.GetString(unicodeBytes, 0, unicodeBytes.Length);
        }
    }
}
