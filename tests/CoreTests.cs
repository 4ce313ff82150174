using System.IO;
using LANNOTRA;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// The protocol is set before CheckProtocolSupport, as the tests expect different lists for 0
    /// and for Modbus RTU.
    /// </summary>
    static CIO Module(string id, short protocol)
    {
        CIO io = new CIO(id, 1, 1);
        io.useProtocol = protocol;
        io.CheckProtocolSupport(ref io, false);
        return io;
    }

    [Theory]
    [InlineData("7017")]
    [InlineData("87017")]
    [InlineData("tAD8")]
    [InlineData("CL204")]
    public void CheckProtocolSupport_LoadsEachFamilysLists(string id)
    {
        CIO dcon = Module(id, 0);
        Assert.True(dcon.hasDCONCmdList);
        Assert.Equal("$01M", dcon.dconCmdList[dcon.dconTitleList.IndexOf("GET_MODULE_NAME")]);
        Assert.True(dcon.hasOfflineCmdList);
        Assert.Equal(dcon.offlineTitleList.Count, dcon.offlineCmdList.Count);

        CIO rtu = Module(id, (short)ProtocolID.Modbus_RTU);
        Assert.True(rtu.hasModCmdList);
        Assert.Equal(rtu.modTitleList.Count, rtu.rtuCmdList.Count);
        // The ASCII form is the RTU form with its spaces removed and a colon in front, so "01 04
        // ..." becomes ":0104...".
        Assert.Equal(":" + rtu.rtuCmdList[0].Replace(" ", ""), rtu.asciiCmdList[0]);
        Assert.StartsWith("01 ", rtu.rtuCmdList[0]);
    }

    [Fact]
    public void CheckProtocolSupport_UnknownIdLeavesListsEmpty()
    {
        // No list holds 7999, so for both protocols the flags stay false and the lists are empty
        // rather than null, since Assert.Empty fails on null.
        CIO dcon = Module("7999", 0);
        Assert.False(dcon.hasDCONCmdList);
        Assert.Empty(dcon.dconCmdList);
        Assert.Empty(dcon.offlineCmdList);
        CIO rtu = Module("7999", (short)ProtocolID.Modbus_RTU);
        Assert.False(rtu.hasModCmdList);
        Assert.Empty(rtu.rtuCmdList);
    }

    [Fact]
    public void ModbusOfflineResponse_ReadsTheSampleReplyOfATitle()
    {
        CIO io = Module("7017", (short)ProtocolID.Modbus_RTU);
        CmdDebug p = new CmdDebug("READ_AI");
        byte[] reply = io.GetModbusOfflineResponse(ref p);
        // In a Modbus read-input reply the third byte is the byte count: 0x10 is 16 data bytes,
        // and with the 3 header bytes that gives the 19 checked below.
        Assert.Equal(new byte[] { 1, 4, 0x10 }, new[] { reply[0], reply[1], reply[2] });
        Assert.Equal(19, reply.Length);
    }

    [Fact]
    public void SearchResult_SavedAndLoaded_GivesTheSameModules()
    {
        CIO io = new CIO("7017", 0x12, 3);
        io.useBaudrate = 7;
        io.useChecksum = 1;
        io.parityIndex = 2;
        io.useProtocol = (short)ProtocolID.Modbus_RTU;
        io.module.Firmware = "A1.2";
        SearchInfo info = new SearchInfo();
        info.ioInfoList.Add(io.updateSearchInfoStr());
        string path = Path.GetTempFileName();
        Assert.True(info.Save(path));

        SearchInfo back = new SearchInfo();
        Assert.True(back.Load(path));
        CIO r = back.fileIOList[0];
        // netAddress is cast to int to compare with the int literal 0x12, and the Modbus_RTU set
        // above reads back as 1.
        Assert.Equal(new object[] { (short)3, 0x12, 7, (short)1, (short)2, (short)1 },
            new object[] { r.usePort, (int)r.netAddress, r.useBaudrate, r.useChecksum, r.parityIndex, r.useProtocol });
        Assert.Equal("7017", r.module.ID);
        Assert.False(new SearchInfo().Save(path));
        Assert.False(new SearchInfo().Load(path + ".none"));
    }

    [Fact]
    public void SearchOptions_SavedForAPort_ReadBackAfterAReload()
    {
        // The options file is deleted first so that Init starts from defaults and not from an
        // earlier run.
        File.Delete(gPath.searchOptionPath + "SearchOption.xml");
        SearchOptionHelper.Init();
        SearchPort first = new SearchPort { Port = 5, End = 20 };
        Assert.True(SearchOptionHelper.SaveSearchPortOptions(first));
        SearchPort changed = new SearchPort { Port = 5, End = 31 };
        changed.Protocol.RTU = false;
        Assert.True(SearchOptionHelper.SaveSearchPortOptions(changed));
        Assert.False(SearchOptionHelper.SaveSearchPortOptions(null));

        // Init reloads from the file, so the read-back shows that the second save replaced the
        // first for port 5. Port 6 was never saved and gets an End of 10.
        SearchOptionHelper.Init();
        SearchPort back = SearchOptionHelper.GetSearchOptions(5);
        Assert.Equal(31m, back.End);
        Assert.False(back.Protocol.RTU);
        Assert.Equal(10m, SearchOptionHelper.GetSearchOptions(6).End);
    }

    /// <summary>
    /// The expected values in hex are 0xA102, 258 = 0x0102, 298 = 0x12A and 18 = 0x12. Text that
    /// cannot be read, and null, give 0.
    /// </summary>
    [Theory]
    [InlineData("A1.2", 0xA102)]
    [InlineData("1,2", 258)]
    [InlineData("1.2A", 298)]
    [InlineData("12", 18)]
    [InlineData("B1.x", 0)]
    [InlineData(null, 0)]
    public void ToFirmware_ReadsTheFirmwareTextForms(string text, int expected)
    {
        Assert.Equal(expected, DCONDatabase.ToFirmware(text));
    }
}
