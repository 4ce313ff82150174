/*
 * Shared class fixture: for COM9 and COM8 it starts socat, which creates a pseudo-terminal link
 * running the Python module script. It maps both COM names to those links through LANNOTRA_PORTS,
 * opens COM9 at 115200 and waits until the module at 01 answers. Tests build CIO objects on COM9
 * with Module or ModbusModule, while COM8 is left closed for tests that open it themselves. Test
 * parallelization is off for the whole assembly, so tests never interleave on the one open line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LANNOTRA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The module stand-in (stubs/module_standin.py) on a pseudo-terminal line that the program
/// knows as COM9, opened the way the program opens a port.
/// </summary>
public class StandIn : IDisposable
{
    public const short Port = 9, UartPort = 8;
    /// <summary>
    /// Entries are address/model with optional flags; tests rely on particular addresses, such as
    /// 18 for the 7017 wired for INIT, and on 20 being absent.
    /// </summary>
    public const string Modules = "01/7017 02/7017/cs 03/7017/cs/bad 04/7060 05/7017/bad 06/7024 07/87P4 08/7080 0A/DL10 0B/DL110 0C/CL204 0D/CL212 0E/DL302 0F/DL1023 10/DL1038 17/7521 11/7051 12/7067 13/7050 14/7005 1B/7003 19/97024 1A/7024 1D/iSN101 1E/LC305 1F/SC4104 18/7017/init 50/7521 51/RU-87P4/87017/87024 52/87089 53/tSL 38/7080 30/tTH8 31/7005 24/DL1038 26/7003 40/7055 41/7017R 42/7028 43/DL120 44/CL207 45/CL211 46/DL301 47/DL1021 48/LC101H 2A/DL1038 32/LC131 15/CL212 22/LC102 33/SC4104 2C/DL110 16/ZT-2024/dip0 2B/87057 27/7016 34/LC131 23/7013 36/7060 35/7088";
    Process[] socat = new Process[2];

    public StandIn()
    {
        string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/module_standin.py"));
        string ports = string.Empty;
        foreach (short port in new short[] { Port, UartPort })
        {
            string line = "/tmp/lannotra-test-" + Process.GetCurrentProcess().Id + "-com" + port;
            File.Delete(line);
            // The modules go by the environment: socat cuts an address of over 512 characters.
            ProcessStartInfo start = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + line + " SYSTEM:\"exec python3 " + stub + " $STANDIN_MODULES\"") { UseShellExecute = false };
            start.EnvironmentVariables["STANDIN_MODULES"] = Modules;
            // Port - port maps COM9 to index 0 and COM8 to index 1.
            socat[Port - port] = Process.Start(start);
            // Waits up to 100 × 50 ms = 5 s for socat to create the link.
            for (int i = 0; i < 100 && !File.Exists(line); i++) Thread.Sleep(50);
            ports += "COM" + port + "=" + line + ";";
        }
        EventCenter.ExceptionEvent += (s, m) => { };
        EventCenter.doConfigEvent += (g, t, m) => { };
        EventCenter.doIOConfigEvent += (io, g, t, m) => { };
        EventCenter.doUpdateMessageEvent += (io, m) => { };
        EventCenter.updateAddressEvent += io => { };
        // Set before LoadPacPortList and LoadPortSetting run; keep that order.
        Environment.SetEnvironmentVariable("LANNOTRA_PORTS", ports);
        IOAPI.LoadPacPortList();
        Platform.LoadPortSetting();
        SearchOptionHelper.Init();
        Assert.Equal(0, IOAPI.uart_Open(Port, 115200, 8, 0, 1));
        // The stand-in answers once Python has started it: wait for its first module.
        CIO first = Module("7017", 1, 0);
        // Up to 50 attempts of $01M; the first result of 0 ends the wait.
        for (int i = 0; i < 50; i++)
        {
            short readCnt = 0, wT = 0;
            string rec = string.Empty;
            CmdDebug p = new CmdDebug("M");
            p.cmd = "$01M";
            if (IOAPI.doDCONCmd(first, p, ref readCnt, p.cmd, ref rec, ref wT) == 0) break;
        }
    }

    public static CIO Module(string id, short address, short checksum)
    {
        CIO io = new CIO(id, address, Port);
        io.useBaudrate = 10;
        io.useChecksum = checksum;
        return io;
    }

    /// <summary>
    /// A module asked over Modbus RTU, with its command lists as the search gives them.
    /// </summary>
    public static CIO ModbusModule(string id, short address)
    {
        CIO io = Module(id, address, 0);
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        // The INI is loaded before CheckProtocolSupport runs on the CIO.
        Document.LoadModuleINI(io.module.ID, ref io);
        io.CheckProtocolSupport(ref io, false);
        return io;
    }

    public void Dispose()
    {
        IOAPI.uart_Close(Port);
        IOAPI.ActivatedClientList.Clear();
        foreach (Process p in socat)
            if (!p.HasExited) p.Kill();
    }
}
