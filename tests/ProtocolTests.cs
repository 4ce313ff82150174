/*
 * Runs the protocol command classes (AIProtocol, DIOProtocol, AOProtocol, CFProtocol,
 * I752NProtocol, RU87Protocol, VWProtocol, tSLProtocol) against the modules that the shared
 * StandIn fixture serves on COM9. Each test builds a CIO with StandIn.Module or
 * StandIn.ModbusModule and fills in only the module fields the command reads, such as channel
 * counts, pattern arrays, protocol, slot and firmware. It then either pairs a setter with its
 * getter or checks the command text the call leaves in CmdDebug.cmd. The CmdDebug is passed by ref
 * and reused, so each p.cmd check sees the last command sent. Most offline tests set isOffline and
 * then call CheckProtocolSupport; one leaves that call out to check refusal.
 */
using LANNOTRA;
using Xunit;

/// <summary>
/// The module commands (the protocol classes) against the module stand-in, set up as the module windows set
/// their module up (channel counts, patterns).
/// </summary>
public class ProtocolTests : IClassFixture<StandIn>
{
    /// <summary>
    /// Builds the 7060 at address 4 that the digital output, counter and watchdog tests share: four
    /// DO and four DI channels, a four-entry PI pattern array and the requested protocol. The bit
    /// arrays and values those tests expect are sized to these four channels.
    /// </summary>
    static CIO Dio(short protocol)
    {
        CIO io = StandIn.Module("7060", 4, 0);
        io.module.doCh = 4;
        io.module.diCh = 4;
        io.module.piPattern = new PIChPattern[4];
        io.useProtocol = protocol;
        return io;
    }

    [Fact]
    public void ReadAI_DconAndModbus()
    {
        CIO io = StandIn.Module("7017", 1, 0);
        io.module.aiCh = 8;
        io.module.aiPattern = new AIChPattern[8];
        CmdDebug p = new CmdDebug("");
        float f = 0;
        short h = 0;
        // Channel 2 of the eight, over DCON: the call returns 0, stores 3.75 in f and leaves
        // "#012" as the command it sent.
        Assert.Equal(0, AIProtocol.ReadAI(io, ref p, 2, 0, 8, ref f, ref h));
        Assert.Equal(3.75f, f);
        Assert.Equal("#012", p.cmd);
        // Same CIO and channel over Modbus RTU; this value is compared to two decimal places
        // rather than exactly.
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        Assert.Equal(0, AIProtocol.ReadAI(io, ref p, 2, 1, 8, ref f, ref h));
        Assert.Equal(3.75f, f, 2);
        // A one-channel module in hex format (FF 02), read with the whole-module command.
        CIO one = StandIn.Module("7013", 0x23, 0);
        one.module.aiCh = 1;
        one.module.aiPattern = new AIChPattern[1];
        string rec = string.Empty;
        short n = 0, t = 0;
        // The raw doDCONCmd runs first, so the module at 23h is in the hex format before ReadAI;
        // channel -1 then selects the whole-module read, whose command text is "#23".
        Assert.Equal(0, IOAPI.doDCONCmd(one, p, ref n, "%2323080A02", ref rec, ref t));
        Assert.Equal(0, AIProtocol.ReadAI(one, ref p, -1, 2, 8, ref f, ref h));
        Assert.Equal("#23", p.cmd);
        Assert.Equal(1.25f, f, 2);
    }

    [Theory]
    [InlineData(ProtocolID.DCON)]
    [InlineData(ProtocolID.Modbus_RTU)]
    public void DigitalOutputs_WrittenReadBack_AndInputsFollow(ProtocolID protocol)
    {
        // Both protocols run the same steps, so DCON and Modbus RTU must agree on values and bit
        // order.
        CIO io = Dio((short)protocol);
        CmdDebug p = new CmdDebug("");
        uint value = 0;
        byte[] bits = new byte[8];
        // Writing 0x5 (binary 0101) reads back as 5, and ReadDO spreads it into one byte per
        // channel from channel 0 upward: 1, 0, 1, 0.
        Assert.Equal(0, DIOProtocol.WriteDO(io, ref p, 0x5));
        Assert.Equal(0, DIOProtocol.ReadDO(io, ref p, ref value, bits));
        Assert.Equal(5u, value);
        Assert.Equal(new byte[] { 1, 0, 1, 0 }, new[] { bits[0], bits[1], bits[2], bits[3] });
        Assert.Equal(0, DIOProtocol.WriteDO(io, ref p, 0xA));
        // After 0xA is written, the inputs rather than the outputs are read: the module's DI
        // channels follow its DO channels, so DI reads 0xA.
        Assert.Equal(0, DIOProtocol.ReadDI(io, ref p, ref value, bits));
        Assert.Equal(0xAu, value);
    }

    [Fact]
    public void Counters_CountAndClear_AndWatchdogReadsBack()
    {
        CIO io = Dio(0);
        CmdDebug p = new CmdDebug("");
        // Gives the counter on DI channel 0 300 ms to run; at least 30 counts by then means a rate
        // of at least 100 counts a second.
        System.Threading.Thread.Sleep(300);
        uint count = 0;
        Assert.Equal(0, DIOProtocol.ReadDICnt(io, ref p, 0, ref count));
        Assert.True(count >= 30);
        // After clearing, the check is below 30 rather than exactly 0, which allows for counts
        // that arrive between ClearDICnt and the next read.
        Assert.Equal(0, DIOProtocol.ClearDICnt(io, ref p, 0));
        Assert.Equal(0, DIOProtocol.ReadDICnt(io, ref p, 0, ref count));
        Assert.True(count < 30);

        short time = 0, enable = 0;
        // The watchdog time 0x2A and enable flag 1 must come back from GetWDTTimer unchanged, as a
        // pair.
        Assert.Equal(0, DIOProtocol.SetWDTTimer(io, ref p, 0x2A, 1));
        Assert.Equal(0, DIOProtocol.GetWDTTimer(io, ref p, ref time, ref enable));
        Assert.Equal(new short[] { 0x2A, 1 }, new[] { time, enable });
    }

    [Fact]
    public void Watchdog_EnabledOverModbusWithoutACommandList_ReadsBackOn()
    {
        // Unlike StandIn.ModbusModule, Dio loads no module INI and does not call
        // CheckProtocolSupport, so here the watchdog is set and read over Modbus RTU with no
        // command list on the CIO.
        CIO io = Dio((short)ProtocolID.Modbus_RTU);
        CmdDebug p = new CmdDebug("");
        short time = 0, enable = 0;
        Assert.Equal(0, DIOProtocol.SetWDTTimer(io, ref p, 0x2A, 1));
        Assert.Equal(0, DIOProtocol.GetWDTTimer(io, ref p, ref time, ref enable));
        Assert.Equal(new short[] { 0x2A, 1 }, new[] { time, enable });
    }

    [Fact]
    public void AnalogOutput_WrittenReadBack()
    {
        CIO io = StandIn.Module("7024", 6, 0);
        io.module.aoCh = 4;
        io.module.aoPattern = new AOChPattern[4];
        CmdDebug p = new CmdDebug("");
        // Channel 1 is set to 5.5 and must come back from Read_AO exactly, with no tolerance.
        Assert.Equal(0, AOProtocol.Write_AO(io, ref p, 1, 0, 5.5f, 0));
        float f = 0;
        int l = 0;
        Assert.Equal(0, AOProtocol.Read_AO(io, ref p, 1, 0, ref f, ref l));
        Assert.Equal(5.5f, f);
    }

    [Fact]
    public void LinearMap_SourceBeyondTheInputRange_IsRefused_AndTheTargetIsNotSet()
    {
        CIO io = StandIn.Module("7016", 0x27, 0);
        CmdDebug p = new CmdDebug("");
        // A source range of 0 to 12 lies beyond what the module accepts, so the call must fail.
        // The read that follows shows the refused call left the target at -10 to 10 instead of
        // applying 0 to 100.
        Assert.NotEqual(0, AIProtocol.SetLinearMapConfig(io, ref p, 8, 0, 0f, 12f, 0f, 100f));
        float sl = 0, sh = 0, tl = 0, th = 0;
        Assert.Equal(0, AIProtocol.GetLinearMapConfig(io, ref p, 0, ref sl, ref sh, ref tl, ref th));
        Assert.Equal(new[] { -10f, 10f }, new[] { tl, th });
    }

    [Fact]
    public void Converter_PortBaudRate_SetReadsBack()
    {
        CIO io = StandIn.Module("7521", 0x50, 0);
        CmdDebug p = new CmdDebug("");
        int baud = 0;
        // Only converter port 1 is changed to 19200; port 2 must still report 9600, so a set must
        // not spill onto the other port.
        Assert.Equal(0, I752NProtocol.SetCOMBaud(io, ref p, 1, 19200));
        Assert.Equal(0, I752NProtocol.GetCOMBaud(io, ref p, 1, ref baud));
        Assert.Equal(19200, baud);
        Assert.Equal(0, I752NProtocol.GetCOMBaud(io, ref p, 2, ref baud));
        Assert.Equal(9600, baud);
    }

    [Fact]
    public void Converter_BypassOfAModbusFrameThatDoesNotParse_SendsNothing()
    {
        CIO io = StandIn.Module("7521", 0x50, 0);
        CmdDebug p = new CmdDebug("");
        string recv = string.Empty;
        // ":01GZ" has characters that are not hex digits, so no Modbus frame parses from it and
        // SendByPass returns 2.
        Assert.Equal(2, I752NProtocol.SendByPass(io, ref p, 1, 5, ":01GZ", ref recv));
        // After the refusal, the CIO's address and protocol must still be 50h and 0.
        Assert.Equal(new short[] { 0x50, 0 }, new[] { io.netAddress, io.useProtocol });
    }

    [Fact]
    public void RU87_HotSwapCommand_OfASavedUnit_StoredAndReadBack()
    {
        string path = System.IO.Path.GetTempFileName();
        // A single saved search-list line for an RU-87P4 unit; Load turns it into fileIOList[0],
        // so the file is deleted straight after loading.
        System.IO.File.WriteAllText(path, "COM9;RU-87P4:[0,0,0,0,0,0];81[51h];115200;Disable;N,8,1;Remote I/O;[DCON];A1.0;0\n");
        SearchInfo list = new SearchInfo();
        Assert.True(list.Load(path));
        System.IO.File.Delete(path);
        CIO ru = list.fileIOList[0];
        CmdDebug p = new CmdDebug("");
        short status = -1, length = 0;
        string cmd = string.Empty;
        byte sum = 0;
        // Slot 1 is given a command string; the getter must return the same text, with the length
        // field at 6.
        Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmd(ru, ref p, 1, 0, "2401M2A0"));
        Assert.Equal(0, RU87Protocol.GetHotSwapSlotCMD(ru, ref p, 1, 0, ref status, ref cmd, ref sum, ref length));
        Assert.Equal("2401M2A0", cmd);
        Assert.Equal(6, length);
    }

    [Fact]
    public void VibratingWire_TriggerTime_SetReadsBack()
    {
        CIO vw = StandIn.Module("87089", 0x52, 0);
        CmdDebug p = new CmdDebug("");
        short time = 0;
        Assert.Equal(0, VWProtocol.SetVW_TriggerTime(vw, ref p, 7));
        Assert.Equal(0, VWProtocol.GetVW_TriggerTime(vw, ref p, ref time));
        Assert.Equal(7, time);
    }

    [Fact]
    public void StackLight_CombinatorialCode_WrittenReadsBack()
    {
        CIO sl = StandIn.Module("tSL", 0x53, 0);
        sl.useProtocol = (short)ProtocolID.Modbus_RTU;
        CmdDebug p = new CmdDebug("");
        ushort code = 0;
        // The full 16-bit value 0xA5A5 for index 2 is written over Modbus RTU and must read back
        // unchanged.
        Assert.Equal(0, tSLProtocol.SetStackLight_CombinatorialCode(sl, ref p, 2, 0xA5A5));
        Assert.Equal(0, tSLProtocol.GetStackLight_CombinatorialCode(sl, ref p, 2, ref code));
        Assert.Equal(0xA5A5, code);
    }

    [Fact]
    public void PwmOverModbusWithoutACommandList_WritesTheCoilsItReadsBack()
    {
        CIO pwm = StandIn.ModbusModule("7088", 0x35);
        CmdDebug p = new CmdDebug("");
        short trigger = 0;
        // a channel past the eighth, as the trigger coils from 380h number them
        Assert.Equal(0, DIOProtocol.SetPWMDITriggerConfig(pwm, ref p, 9, 1));
        Assert.Equal(0, DIOProtocol.GetPWMDITriggerConfig(pwm, ref p, 9, ref trigger));
        Assert.Equal(1, trigger);
        // the safe value of the 7088's eight channels, one coil a channel from coil 0
        pwm.module.pwmCh = 8;
        byte[] coils = new byte[1];
        Assert.Equal(0, DIOProtocol.SetPWMSafeValue(pwm, ref p, 0xA5));
        // Reads eight coils from coil 0 into one byte. Modbus packs coil 0 into the lowest bit, so
        // 0xA5 comes back as written only if channel n maps to coil n.
        Assert.Equal(0, ModFun.modReadCoils(pwm, ref p, 1, 0, 8, 1, coils));
        Assert.Equal(0xA5, coils[0]);
    }

    [Fact]
    public void Offline_ReadAnswersFromTheOfflineList()
    {
        CIO io = StandIn.Module("7060", 0x30, 0);
        io.module.doCh = 4;
        io.isOffline = true;
        io.CheckProtocolSupport(ref io, false);
        CmdDebug p = new CmdDebug("");
        short time = 0, enable = 0;
        Assert.Equal(0, DIOProtocol.GetWDTTimer(io, ref p, ref time, ref enable));
        // dconPool gains an entry per exchange on the line (two commands give 2 in
        // TransportTests), so 0 shows that GetWDTTimer was answered from the offline list.
        Assert.Equal(0, io.dconPool.Count);
    }

    [Fact]
    public void Offline_WhatASetterStoresItsGetterReadsBack()
    {
        CIO sc = StandIn.Module("SC4104", 0x30, 0);
        sc.isOffline = true;
        sc.CheckProtocolSupport(ref sc, false);
        CmdDebug p = new CmdDebug("");
        short cf = 0;
        // The setter takes a letter and the getter returns a code: "F" reads back as 1.
        Assert.Equal(0, AIProtocol.SetDisplayFormat(sc, ref p, "F"));
        Assert.Equal(0, AIProtocol.GetDisplayFormat(sc, ref p, ref cf));
        Assert.Equal(1, cf);

        CIO counter = StandIn.Module("7080", 0x30, 0);
        counter.module.doCh = 2;
        counter.isOffline = true;
        counter.CheckProtocolSupport(ref counter, false);
        short status = 0;
        byte[] outputs = new byte[2];
        // Value 2 is binary 10, so the status array shows output 0 as 0 and output 1 as 1.
        Assert.Equal(0, CFProtocol.SetDOOutput_CF(counter, ref p, 2));
        Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(counter, ref p, 0, ref status, outputs));
        Assert.Equal(new byte[] { 0, 1 }, outputs);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Offline_SensorPortCommand_IsRefused(bool rescan)
    {
        CIO io = StandIn.Module("87004", 0x30, 0);
        io.isOffline = true;
        io.CheckProtocolSupport(ref io, false);
        CmdDebug p = new CmdDebug("");
        ushort count = 0;
        // On an offline 87004, both sensor-port commands are refused with the same response-data
        // code.
        Assert.Equal(PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT,
            rescan ? AIProtocol.ReScanCH_Sensor(io, ref p, 0) : AIProtocol.GetCH_SensorCnt(io, ref p, 0, ref count));
    }

    [Fact]
    public void Offline_WithoutACommandList_SettingsAreRefused()
    {
        // CheckProtocolSupport is not called here, so the CIO has no command list, and a setter
        // and two getters all return the same refusal.
        CIO io = StandIn.Module("DL1023", 0x30, 0);
        io.isOffline = true;
        CmdDebug p = new CmdDebug("");
        ushort time = 0;
        double offset = 0;
        short bad = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
        Assert.Equal(bad, AIProtocol.SetDL30xAlarmLimit(io, ref p, 0, 1, 50f));
        Assert.Equal(bad, AIProtocol.GetBeeperConfig(io, ref p, ref time));
        Assert.Equal(bad, AIProtocol.Get_TVOC_Offset(io, ref p, ref offset));
    }

    [Fact]
    public void Offline_PwmPeriod_SetReadsBack()
    {
        CIO pwm = StandIn.Module("608832", 0x30, 0);
        pwm.isOffline = true;
        pwm.CheckProtocolSupport(ref pwm, false);
        CmdDebug p = new CmdDebug("");
        float period = 0;
        Assert.Equal(0, DIOProtocol.SetPWMPeriod(pwm, ref p, 1, 12.5f));
        Assert.Equal(0, DIOProtocol.GetPWMPeriod(pwm, ref p, 1, ref period));
        Assert.Equal(12.5f, period);
    }

    [Fact]
    public void Offline_SettingsOfASlotModule_NameItsSlot()
    {
        // Builds each slot module the same way: a local module in slot 2 at address 30h, offline,
        // with its command list loaded. Every expected command below carries S2 right after the
        // address 30, taken from slotLocate.
        System.Func<string, CIO> slot = id =>
        {
            CIO io = StandIn.Module(id, 0x30, 0);
            io.module.moduleType = CIO.ModuleType.Local;
            io.slotLocate = 2;
            io.isOffline = true;
            io.CheckProtocolSupport(ref io, false);
            return io;
        };
        CmdDebug p = new CmdDebug("");
        Assert.Equal(0, DIOProtocol.SetPWMPeriod(slot("608832"), ref p, 1, 12.5f));
        // The period 12.5 appears as 012.50: three integer digits, zero-padded, and two decimals.
        Assert.Equal("$30S2C1W012.50", p.cmd);
        Assert.Equal(0, AIProtocol.SetAI_Bridge(slot("87016"), ref p, 0x3A));
        Assert.Equal("~30S2HB3A", p.cmd);
        Assert.Equal(0, AIProtocol.Set17ZSingleEnded(slot("7017Z"), ref p, 1));
        Assert.Equal("@30S2S1", p.cmd);
        Assert.Equal(0, CFProtocol.SetFreqTimeout_CF(slot("87084"), ref p, 0x0A));
        Assert.Equal("@30S2FT0A", p.cmd);
    }

    [Fact]
    public void Offline_PowerOnDelayOfAPIR130_ReadsItsStoredEntry_AndIsRefusedWhereTheFirmwareLacksIt()
    {
        CIO pir = StandIn.Module("PIR130", 0x30, 0);
        pir.isOffline = true;
        pir.CheckProtocolSupport(ref pir, false);
        CmdDebug p = new CmdDebug("");
        short delay = 0;
        // The PIR130's stored entry reads back 100 without any earlier set.
        Assert.Equal(0, DIOProtocol.GetONDelayTime(pir, ref p, ref delay));
        Assert.Equal(100, delay);
        pir.module.Firmware = "1.05";
        // With firmware set to "1.05", the setter returns 3 instead of 0.
        Assert.Equal(3, DIOProtocol.SetONDelayTime(pir, ref p, 100));
    }

    [Fact]
    public void Offline_DIConnection_SetReadsBack()
    {
        CIO sc = StandIn.Module("SC4104", 0x30, 0);
        sc.isOffline = true;
        sc.CheckProtocolSupport(ref sc, false);
        CmdDebug p = new CmdDebug("");
        short mode = 0;
        // Two values in turn, so the second read shows the second set replaced the first rather
        // than a default being read.
        foreach (short set in new short[] { 5, 0x19 })
        {
            Assert.Equal(0, DIOProtocol.SetDIConnection(sc, ref p, set));
            Assert.Equal(0, DIOProtocol.GetDIConnection(sc, ref p, ref mode));
            Assert.Equal(set, mode);
        }
    }

    [Fact]
    public void Offline_SingleDigitSafeValue_SetReadsBack()
    {
        CIO io = StandIn.Module("87211", 0x30, 0);
        io.module.doCh = 2;
        io.isOffline = true;
        io.CheckProtocolSupport(ref io, false);
        CmdDebug p = new CmdDebug("");
        uint safe = 0;
        Assert.Equal(0, DIOProtocol.SetSafeValue(io, ref p, 2));
        Assert.Equal(0, DIOProtocol.GetDOSafeValue(io, ref p, ref safe, new byte[2]));
        Assert.Equal(2u, safe);
    }
}
