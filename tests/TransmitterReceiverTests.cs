/*
 * Drives the transmitter and receiver dialogs held by the running transceiver application,
 * comparing members at byte offsets with their controls and with the document they apply to. The
 * tables pair control ids with offsets: Texts are strings, Numbers are ints exchanged as decimal
 * text, and Checks are ints. Switched and Channels are the controls that check 1053 and
 * EnableChannels turn on and off. All tests share one dialog and one document, so each test first
 * shows the members or writes the values it checks.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Xunit;

// The transceiver interface's Transmitter and Receiver dialogs, as the running program's view holds them, used as a user would.
public unsafe class TransmitterReceiverTests
{
    private static readonly (int Id, int Off)[] Texts =
        { (1048, 708), (1055, 1148), (1050, 1236), (1051, 1324), (1052, 1412), (1054, 1500), (1049, 1588), (1060, 1684), (1070, 888) };
    private static readonly (int Id, int Off)[] Numbers = { (1040, 796), (1071, 976) };
    private static readonly (int Id, int Off)[] Checks = { (1053, 1592), (1057, 1596), (1061, 800), (1062, 116) };
    private static readonly int[] Switched = { 1056, 1050, 1051, 1052, 1054, 1049, 1060, 1057 };
    private static readonly int[] Channels = { 1063, 1064, 1065, 1066, 1067, 1068 };

    private static CTransmitterDlg* T => Running.Transmitter;
    private static ref int Int(void* obj, int off) => ref *(int*)((byte*)obj + off);
    private static int Update(void* dlg, int save) => Module1.CWnd_UpdateData((CWnd*)dlg, save);
    private static Wnd C(void* dlg, int id) => Running.Control(dlg, id);

    [Fact]
    public void DataExchangePutsEveryFieldInItsControlAndReadsItBack()
    {
        // Each value comes from its id, so a crossed id-to-offset pairing fails.
        foreach (var (id, off) in Texts) Running.SetStr(T, off, "f" + id);
        foreach (var (id, off) in Numbers) Int(T, off) = id + 1;
        foreach (var (_, off) in Checks) Int(T, off) = 1;
        Assert.Equal(1, Update(T, 0));
        foreach (var (id, _) in Texts) Assert.Equal("f" + id, C(T, id).Text);
        foreach (var (id, _) in Numbers) Assert.Equal((id + 1).ToString(), C(T, id).Text);
        foreach (var (id, _) in Checks) Assert.Equal(1, C(T, id).Check);

        // New values differ from the shown ones, so the save must really read the controls.
        foreach (var (id, _) in Texts) C(T, id).Text = "u" + id;
        foreach (var (id, _) in Numbers) C(T, id).Text = (id + 2).ToString();
        foreach (var (id, _) in Checks) C(T, id).Check = 0;
        Assert.Equal(1, Update(T, 1));
        foreach (var (id, off) in Texts) Assert.Equal("u" + id, Running.Str(T, off));
        foreach (var (id, off) in Numbers) Assert.Equal(id + 2, Int(T, off));
        foreach (var (_, off) in Checks) Assert.Equal(0, Int(T, off));
    }

    [Fact]
    public void ANonNumberIn1040FailsTheExchangeAndKeepsTheField()
    {
        Int(T, 796) = 7;
        Update(T, 0);
        C(T, 1040).Text = "12x";
        // A failed save returns 0 and leaves the member at 7.
        Assert.Equal(0, Update(T, 1));
        Assert.Equal(7, Int(T, 796));
        // Surrounding spaces and a leading sign are accepted, giving -12.
        C(T, 1040).Text = " -12 ";
        Assert.Equal(1, Update(T, 1));
        Assert.Equal(-12, Int(T, 796));
    }

    [Fact]
    public void Check1053DisablesItsFieldsAndChannelsWhileCheckedAndAppliesTheDialog()
    {
        Update(T, 0);
        // With the check at 1, then 0, clicking 1053 disables Switched and Channels while checked,
        // but 1048 stays enabled. The same click saves 1070, 1071 and 1061 into the document.
        foreach (var check in new[] { 1, 0 })
        {
            C(T, 1053).Check = check;
            C(T, 1070).Text = "10.1.2." + check;
            C(T, 1071).Text = "500" + check;
            C(T, 1061).Check = check;
            Running.Click(T, 1053);
            foreach (var id in Switched.Concat(Channels)) Assert.Equal(check == 0, C(T, id).Enabled);
            Assert.True(C(T, 1048).Enabled);
            Assert.Equal("10.1.2." + check, Running.Str(Running.Doc, 10648));
            Assert.Equal("500" + check, Running.Str(Running.Doc, 10652));
            Assert.Equal(check, Int(Running.Doc, 10816));
        }
    }

    [Fact]
    public void EachChannelControlSavesAndAppliesTheDialogToTheDocument()
    {
        Update(T, 0);
        for (var i = 0; i < Channels.Length; i++)
        {
            C(T, 1070).Text = "10.0.0." + i;
            C(T, 1071).Text = "600" + i;
            // Alternates 1 and 0, so each click must store the new value.
            C(T, 1061).Check = (i + 1) % 2;
            Running.Click(T, Channels[i]);
            Assert.Equal("10.0.0." + i, Running.Str(Running.Doc, 10648));
            Assert.Equal("600" + i, Running.Str(Running.Doc, 10652));
            Assert.Equal((i + 1) % 2, Int(Running.Doc, 10816));
        }
    }

    [Fact]
    public void TheAddressButtonShowsThisMachinesAddress()
    {
        var mine = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
            .Where(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)).Select(a => a.ToString()).ToList();
        // With no up, non-loopback IPv4 address, the loopback address is expected.
        if (mine.Count == 0) mine.Add("127.0.0.1");
        // The member is emptied and the control holds other text, so both matching an address
        // shows the button set both.
        Running.SetStr(T, 888, "");
        C(T, 1070).Text = "typed";
        Running.Click(T, 1041);
        Assert.Contains(C(T, 1070).Text, mine);
        Assert.Equal(C(T, 1070).Text, Running.Str(T, 888));
    }

    [Fact]
    public void EnableChannelsSwitchesAllSixTogetherAndTheDialogHasItsView()
    {
        // Offset 2040 holds the view from the application's offset 248, and that view's document
        // at offset 84 is the running document.
        Assert.Equal(Running.At(Running.Transceiver, 248), Running.At(T, 2040));
        Assert.Equal((int)Running.Doc, Running.At((void*)Running.At(T, 2040), 84));
        foreach (var on in new[] { 0, 1 })
        {
            // EnableChannels takes the flag by pointer, so it is copied into a local first.
            var flag = on;
            Module1.CTransmitterDlg_EnableChannels(T, &flag);
            foreach (var id in Channels) Assert.Equal(on == 1, C(T, id).Enabled);
        }
    }

    [Fact]
    public void EachReceiverCheckSavesAndAppliesItsFieldsToTheDocument()
    {
        var r = Running.Receiver;
        var d = Running.Doc;
        var port = Int(d, 10712);
        // Each pass checks only box i and gives the first three fields 10 * i + j and the port
        // field port + 1 + i. A click must therefore store all four checks, the three numbers and
        // a port that differs from the one in use.
        for (var i = 0; i < 4; i++)
        {
            for (var j = 0; j < 4; j++)
            {
                C(r, 1072 + j).Check = i == j ? 1 : 0;
                C(r, 1076 + j).Text = (j == 3 ? port + 1 + i : 10 * i + j).ToString();
            }

            Running.Click(r, 1072 + i);
            for (var j = 0; j < 4; j++) Assert.Equal(i == j ? 1 : 0, Int(d, 84 + 4 * j));
            for (var j = 0; j < 3; j++) Assert.Equal(10 * i + j, Int(d, 10636 + 4 * j));
            Assert.Equal(port + 1 + i, Int(d, 10712));
        }

        // Puts the original port back, because later tests read the same document.
        C(r, 1075).Check = 0;
        C(r, 1079).Text = port.ToString();
        Running.Click(r, 1075);
        Assert.Equal(port, Int(d, 10712));
    }
}
