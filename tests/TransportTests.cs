/*
 * Checks the transport layer beneath the protocol classes. It covers DCON and Modbus RTU exchanges
 * through IOAPI on the fixture's open COM9, the same exchanges through a separately opened uart
 * instance on COM8, and Modbus TCP and DCON over TCP against local listeners. Dcon and Rtu wrap
 * the IOAPI calls with fresh counters. The tests check reply text and bytes, the numeric return
 * code of each fault, and that a command failing on every attempt leaves CIO.retry as it was.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LANNOTRA;
using Xunit;

public class TransportTests : IClassFixture<StandIn>
{
    /// <summary>
    /// The CmdDebug is named by the command past its first three characters, so "$01M" gives "M"; a
    /// command shorter than three characters throws.
    /// </summary>
    static short Dcon(CIO io, string cmd, out string rec)
    {
        short readCnt = 0, wT = 0;
        rec = string.Empty;
        CmdDebug p = new CmdDebug(cmd.Substring(3));
        p.cmd = cmd;
        return IOAPI.doDCONCmd(io, p, ref readCnt, cmd, ref rec, ref wT);
    }

    /// <summary>
    /// Sets the CIO's protocol to Modbus RTU as a side effect and gives the reply a 256-byte
    /// buffer.
    /// </summary>
    static short Rtu(CIO io, byte[] request, out byte[] reply, out short readCnt)
    {
        short wT = 0;
        readCnt = 0;
        reply = new byte[256];
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        return IOAPI.doModbusCmd(io, new CmdDebug("TEST"), (short)request.Length, request, ref readCnt, reply, ref wT);
    }

    [Fact]
    public void DconExchange_ReadsNameAndFirmware()
    {
        CIO io = StandIn.Module("7017", 1, 0);
        string rec;
        Assert.Equal(0, Dcon(io, "$01M", out rec));
        Assert.Equal("!017017", rec);
        Assert.Equal(0, Dcon(io, "$01F", out rec));
        Assert.Equal("!01B2.09", rec);
        // Each DCON exchange adds one entry to the CIO's dconPool, so two commands on a fresh CIO
        // give 2.
        Assert.Equal(2, io.dconPool.Count);
    }

    [Fact]
    public void DconExchange_WithChecksum_AndItsFaults()
    {
        string rec;
        Assert.Equal(0, Dcon(StandIn.Module("7017", 2, 1), "$02M", out rec));
        Assert.Equal("!027017", rec);
        // Address 03 with checksum on returns 17; address 20h, which has no entry in the fixture's
        // module list, returns 15; and $01Z at address 01 returns 12.
        Assert.Equal(17, Dcon(StandIn.Module("7017", 3, 1), "$03M", out rec));
        Assert.Equal(15, Dcon(StandIn.Module("7017", 0x20, 0), "$20M", out rec));
        Assert.Equal(12, Dcon(StandIn.Module("7017", 1, 0), "$01Z", out rec));
    }

    [Fact]
    public void DconTable_OfAModuleWithSeveralWatchdogCommands_ListsTheWatchdogLinesOnce()
    {
        CIO io = StandIn.Module("7017", 1, 0);
        string rec = string.Empty;
        short readCnt = 0, wT = 0;
        foreach (string[] c in new[] { new[] { "WDT_STATUS_TIMER", "~012" }, new[] { "WDT_FLAG", "~011" }, new[] { "HOST_OK", "~**" } })
        {
            // Three watchdog-related commands are recorded on the same CIO; the table must still
            // list the HOST_OK line only once.
            CmdDebug p = new CmdDebug(c[0]) { cmd = c[1], cmdType = (short)Var.dType.check_exist };
            Assert.Equal(0, IOAPI.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT));
        }
        // The table is then opened in the desktop's viewer; /bin/true stands in for it.
        string viewer = Path.Combine(Path.GetTempPath(), "lannotra-viewer-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        Directory.CreateDirectory(viewer);
        // A copy of /bin/true named xdg-open is put first in PATH, so the viewer that
        // ShowDCONTable starts exits at once.
        File.Copy("/bin/true", Path.Combine(viewer, "xdg-open"), true);
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", viewer + ":" + path);
        try
        {
            io.ShowDCONTable();
        }
        finally
        {
            // PATH is restored and the folder removed in finally, even if ShowDCONTable throws.
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(viewer, true);
        }
        string[] table = File.ReadAllLines(Platform.GetAppPath() + "/dcon/7017_DCONCmdTable.txt");
        Assert.Single(table, line => line.EndsWith("HOST_OK"));
    }

    [Fact]
    public void DconExchange_OnAPortThatIsNotOpen_FailsInsteadOfUsingAnotherPort()
    {
        string rec;
        // The fixture never opens COM8 through IOAPI, so the exchange returns -2 with rec left
        // empty rather than going out on the open COM9.
        Assert.Equal(-2, Dcon(new CIO("7017", 1, StandIn.UartPort) { useBaudrate = 10 }, "$01M", out rec));
        Assert.Equal(string.Empty, rec);
    }

    [Fact]
    public void ChangeBaudrate_OfAPortThatIsNotOpen_LeavesTheOpenPortAlone()
    {
        // ActivatedClientList[0] is taken as the fixture's COM9 client; changing the baud rate of
        // the unopened COM8 returns 0 and must leave COM9's rate unchanged.
        int baudrate = IOAPI.ActivatedClientList[0]._IOPort.BaudRate;
        Assert.Equal(0, IOAPI.uart_ChangeBaudrate(StandIn.UartPort, 9600));
        Assert.Equal(baudrate, IOAPI.ActivatedClientList[0]._IOPort.BaudRate);
    }

    [Fact]
    public void ModbusRtuExchange_WrittenRegisterReadsBack()
    {
        CIO io = StandIn.Module("7017", 1, 0);
        byte[] reply;
        short n;
        // Function 6 writes 0x1234 to register 5, then function 3 reads one register there; the
        // reply is address 1, function 3, byte count 2, then 12h 34h.
        Assert.Equal(0, Rtu(io, new byte[] { 1, 6, 0, 5, 0x12, 0x34 }, out reply, out n));
        Assert.Equal(0, Rtu(io, new byte[] { 1, 3, 0, 5, 0, 1 }, out reply, out n));
        Assert.Equal(new byte[] { 1, 3, 2, 0x12, 0x34 }, new[] { reply[0], reply[1], reply[2], reply[3], reply[4] });
        // A command that fails on every attempt leaves the module's retry count as it was.
        CIO bad = StandIn.Module("7017", 5, 0);
        bad.retry = 2;
        // The module at 05 fails every attempt: the result is 7, and retry is still 2 afterwards.
        Assert.Equal(7, Rtu(bad, new byte[] { 5, 3, 0, 5, 0, 1 }, out reply, out n));
        Assert.Equal(2, bad.retry);
    }

    [Fact]
    public void ModbusTcpExchange_WithAPeerThatNeverReplies_IsATimeout()
    {
        // The peer takes each connection and closes it without a reply.
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        // The accept loop ends when peer.Stop in finally makes AcceptTcpClient throw a
        // SocketException; IsBackground keeps the thread from holding the process open.
        new Thread(() => { try { while (true) peer.AcceptTcpClient().Close(); } catch (SocketException) { } }) { IsBackground = true }.Start();
        CIO io = StandIn.Module("7017", 1, 0);
        // With useInterface set to 1, the IP and tcpPort direct the exchange over the connection
        // that OpenTCP makes.
        io.useInterface = 1;
        io.IP = "127.0.0.1";
        io.tcpPort = ((IPEndPoint)peer.LocalEndpoint).Port;
        io.useProtocol = (short)ProtocolID.Modbus_TCP;
        Assert.True(io.OpenTCP());
        try
        {
            short readCnt = 0, wT = 0;
            byte[] request = { 1, 3, 0, 5, 0, 1 };
            io.retry = 1;
            Assert.Equal(15, IOAPI.doModbusCmd(io, new CmdDebug("TEST"), 6, request, ref readCnt, new byte[256], ref wT));
            Assert.Equal(1, io.retry);
            // A uart instance on COM8 given the same TCP CIO must also return 15 and leave retry
            // at 1.
            Assert.Equal(15, new uart(StandIn.UartPort).doModbusCmd(io, new CmdDebug("TEST"), 6, request, ref readCnt, new byte[256], ref wT));
            Assert.Equal(1, io.retry);
        }
        finally
        {
            io.CloseTCP();
            peer.Stop();
        }
    }

    [Fact]
    public void UartInstance_DconExchange_OverTheNetwork_ReadsTheReplyFromTheNetwork()
    {
        // A stand-in 7017 on a TCP port, as a module reached over Ethernet.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        // Binding to port 0 and stopping at once yields a free loopback port for socat to listen
        // on.
        free.Stop();
        string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/module_standin.py"));
        System.Diagnostics.Process module = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat", "TCP-LISTEN:" + port + ",bind=127.0.0.1 SYSTEM:\"exec python3 " + stub + " 01/7017\"") { UseShellExecute = false });
        CIO io = StandIn.Module("7017", 1, 0);
        io.useInterface = 1;
        io.IP = "127.0.0.1";
        io.tcpPort = port;
        // OpenTCP is retried up to 100 times, 50 ms apart, until socat is listening.
        for (int i = 0; i < 100 && !io.OpenTCP(); i++) Thread.Sleep(50);
        uart line = new uart(StandIn.UartPort);
        Assert.True(line.Open(115200, 8, 0, 1));
        try
        {
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            CmdDebug p = new CmdDebug("M") { cmd = "$01M" };
            // The module answers once Python has started it.
            io.retry = 20;
            // The reply is read from the TCP connection, even though the uart instance is on COM8.
            Assert.Equal(0, line.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT));
            Assert.Equal("!017017", rec);
        }
        finally
        {
            line.Close();
            io.CloseTCP();
            if (!module.HasExited) module.Kill();
        }
    }

    [Fact]
    public void UartInstance_ModbusExchange_InputFollowsTheWrittenOutput()
    {
        uart line = new uart(StandIn.UartPort);
        Assert.True(line.Open(115200, 8, 0, 1));
        try
        {
            CIO io = StandIn.Module("7060", 4, 0);
            io.useProtocol = (short)ProtocolID.Modbus_RTU;
            short readCnt = 0, wT = 0;
            byte[] reply = new byte[256];
            // Function 5 with FF00h turns coil 1 on; reading four inputs from 0 then gives byte
            // count 1 and data 02h, so input 1 is on.
            Assert.Equal(0, line.doModbusCmd(io, new CmdDebug("DO"), 6, new byte[] { 4, 5, 0, 1, 0xFF, 0 }, ref readCnt, reply, ref wT));
            Assert.Equal(0, line.doModbusCmd(io, new CmdDebug("DI"), 6, new byte[] { 4, 2, 0, 0, 0, 4 }, ref readCnt, reply, ref wT));
            Assert.Equal(new byte[] { 4, 2, 1, 2 }, new[] { reply[0], reply[1], reply[2], reply[3] });
            // Over USB only the reply's function code is checked.
            Utility.USB = true;
            reply = new byte[256];
            Assert.Equal(0, line.doModbusCmd(io, new CmdDebug("DI"), 6, new byte[] { 4, 2, 0, 0, 0, 4 }, ref readCnt, reply, ref wT));
            Assert.Equal(new byte[] { 4, 2, 1, 2 }, new[] { reply[0], reply[1], reply[2], reply[3] });
            Utility.USB = false;
            // A command that fails on every attempt leaves the module's retry count as it was.
            CIO bad = StandIn.Module("7017", 5, 0);
            bad.useProtocol = (short)ProtocolID.Modbus_RTU;
            bad.retry = 2;
            // The same retry rule holds on the uart instance: the result is 7, with retry left at
            // 2.
            Assert.Equal(7, line.doModbusCmd(bad, new CmdDebug("AI"), 6, new byte[] { 5, 3, 0, 5, 0, 1 }, ref readCnt, reply, ref wT));
            Assert.Equal(2, bad.retry);
        }
        finally
        {
            Utility.USB = false;
            line.Close();
        }
    }

    [Fact]
    public void DconExchange_WithChecksumOn_AndAOneCharacterReply_IsAChecksumError()
    {
        // The module's checksum is off: it takes "@360D9" for output value 0D9h and answers ">" alone.
        string rec = string.Empty;
        short readCnt = 0, wT = 0;
        CmdDebug p = new CmdDebug("DO") { cmd = "@360" };
        // All three DCON paths must return 17 for the one-character reply: IOAPI.doDCONCmd,
        // IOAPI.doDCONBinary with the command as ASCII bytes, and a uart instance on COM8.
        Assert.Equal(17, Dcon(StandIn.Module("7060", 0x36, 1), p.cmd, out rec));
        Assert.Equal(17, IOAPI.doDCONBinary(StandIn.Module("7060", 0x36, 1), p, ref readCnt, System.Text.Encoding.ASCII.GetBytes(p.cmd), ref rec, ref wT));
        uart line = new uart(StandIn.UartPort);
        Assert.True(line.Open(115200, 8, 0, 1));
        try
        {
            Assert.Equal(17, line.doDCONCmd(StandIn.Module("7060", 0x36, 1), p, ref readCnt, p.cmd, ref rec, ref wT));
        }
        finally
        {
            line.Close();
        }
    }

    [Fact]
    public void DconGet_WithAReplyShorterThanFourCharacters_IsAResponseError()
    {
        // The unit keeps no EEPROM card ID for slot 0, so it answers "!51" and no more.
        CmdDebug p = new CmdDebug("EEP_ID") { cmd = "~51HM0", cmdType = (short)Var.dType.analog_get };
        short readCnt = 0, wT = 0;
        string rec = string.Empty;
        // "!51" is shorter than four characters, so the analog_get command returns 12 from both
        // IOAPI and the uart instance.
        Assert.Equal(12, IOAPI.doDCONCmd(StandIn.Module("RU-87P4", 0x51, 0), p, ref readCnt, p.cmd, ref rec, ref wT));
        uart line = new uart(StandIn.UartPort);
        Assert.True(line.Open(115200, 8, 0, 1));
        try
        {
            Assert.Equal(12, line.doDCONCmd(StandIn.Module("RU-87P4", 0x51, 0), p, ref readCnt, p.cmd, ref rec, ref wT));
        }
        finally
        {
            line.Close();
        }
    }
}
