/*
 * Tests the recorder view's commands, its drop record, the application's providers and the graph
 * setup dialog, all on the program Running starts once. Exchanges swaps the view's vtable pointer
 * for one whose DoDataExchange slot records the direction flag, so a test sees which UpdateData
 * directions a command runs. Tests write straight into the shared view and put back what they
 * change, since later tests see the same object.
 */
using System.Collections.Generic;
using Xunit;
using static Module1;

public unsafe class RecorderViewTests
{
    private static byte* V => (byte*)Running.View;
    /// <summary>
    /// Shared by all tests; Exchanges clears it before each run.
    /// </summary>
    private static readonly List<int> seen = new List<int>();

    /// <summary>
    /// Records the first int of the exchange object, which is the save flag in MFC's CDataExchange:
    /// 0 to show, 1 to save.
    /// </summary>
    private static void Spy(CWnd* w, CDataExchange* dx) => seen.Add(*(int*)dx);

    // Clicks the view's commands with a spy in its DoDataExchange slot: the UpdateData directions run.
    private static int[] Exchanges(params int[] ids)
    {
        // The first int of the object is its vtable pointer, since pointers here are 32-bit.
        int table = *(int*)V;
        seen.Clear();
        *(int*)V = AfxMakeVtbl(&Spy, (delegate*<CWnd*, AFX_MSGMAP*>)*(long*)(table + 8));
        // The table is restored in finally, so a failing click cannot leave the spy installed for
        // later tests.
        try { foreach (var id in ids) Running.Click(V, id); }
        finally { *(int*)V = table; }
        return seen.ToArray();
    }

    [Fact]
    public void ClearEmptiesTheTwelveStringsResetsTheChoiceAndShowsTheView()
    {
        int[] strings = { 508, 596, 684, 772, 860, 948, 1036, 1124, 1212, 1300, 1388, 1480 };
        foreach (var o in strings) Running.SetStr(V, o, "old");
        *(int*)(V + 288) = 2;
        // Clear runs exactly one show exchange.
        Assert.Equal(new[] { 0 }, Exchanges(1500));
        foreach (var o in strings) Assert.Equal("", Running.Str(V, o));
        Assert.Equal(-1, *(int*)(V + 288));
    }

    [Fact]
    public void PlanOnAndOffSetTheStateHandItToThePlanAndShowTheView()
    {
        var plan = (CDropPlan*)Running.At(V, 256);
        Assert.Equal(new[] { 0 }, Exchanges(1501));
        Assert.Equal((1, 1), (*(int*)(V + 292), CDropPlan_GetEngaged(plan)));
        Assert.Equal(new[] { 0 }, Exchanges(1502));
        Assert.Equal((0, 0), (*(int*)(V + 292), CDropPlan_GetEngaged(plan)));
    }

    [Fact]
    public void ApplyCommandsSaveTheViewAndRefreshShowsIt() =>
        Assert.Equal(new[] { 1, 1, 0 }, Exchanges(1503, 1504, 1505));

    [Fact]
    public void EachClearFlagCommandClearsItsOwnFlagOnly()
    {
        // The command ids clear the flags in this order, which is not the offset order.
        int[] own = { 196, 200, 212, 192, 204, 208, 188, 184, 180 }; // jjw..jke, ids 1506..1514
        for (int i = 0; i < own.Length; i++)
        {
            // All nine flags from 180 to 212 are set, so a command that cleared any flag but its
            // own would fail.
            for (int o = 180; o <= 212; o += 4) *(int*)(V + o) = 1;
            Running.Click(V, 1506 + i);
            for (int o = 180; o <= 212; o += 4) Assert.Equal(o == own[i] ? 0 : 1, *(int*)(V + o));
        }
        // Zeroed afterwards because the view is shared.
        for (int o = 180; o <= 212; o += 4) *(int*)(V + o) = 0;
    }

    [Fact]
    public void NewCommandStartsTheViewsDocumentAfreshAndRedropFlagIsKept()
    {
        // The view's document pointer, held as a 32-bit int at offset 84.
        int doc = Running.At(V, 84), on = 1;
        *(int*)(doc + 72) = 1;
        Running.Click(V, 1515);
        Assert.Equal(0, *(int*)(doc + 72));
        CXbtDataRecorderView_SetDoRedrop(Running.View, &on);
        *(int*)(V + 416) = 7;
        // SetDoRedrop stores the flag at 400, and jmj returns the int at 416.
        Assert.Equal((1, 7), (*(int*)(V + 400), jmj(Running.View)));
        *(int*)(V + 400) = *(int*)(V + 416) = 0;
    }

    [Fact]
    public void DropRecordKeepsWhatItIsGivenAndResetsEveryField()
    {
        var d = Running.New<CXbtDrop>();
        byte* p = (byte*)d;
        int launch = 3, tube = 5, nav = 9, sent = 1;
        float m700 = 12.5f, sst = 21.25f;
        CXbtDrop_SetLaunchNo(d, &launch); CXbtDrop_SetTubeNo(d, &tube); CXbtDrop_SetNavNo(d, &nav); CXbtDrop_SetTransmitted(d, &sent);
        CXbtDrop_Set700m(d, &m700); CXbtDrop_SetSST(d, &sst);
        CXbtDrop_SetDate(d, Running.NewStr("020124")); CXbtDrop_SetTime(d, Running.NewStr("12:34"));
        CXbtDrop_SetLatitude(d, Running.NewStr("45 30.0N")); CXbtDrop_SetLongitude(d, Running.NewStr("012 15.0W"));
        CXbtDrop_SetEdited(d, Running.NewStr("Y")); CXbtDrop_SetCheckProf(d, Running.NewStr("OK"));
        Assert.Equal((3, 5, 9, 1, 12.5f, 21.25f), (CXbtDrop_GetLaunchNo(d), CXbtDrop_GetTubeNo(d), CXbtDrop_GetNavNo(d), CXbtDrop_GetTransmitted(d), CXbtDrop_Get700m(d), CXbtDrop_GetSST(d)));
        Assert.Equal(("020124", "12:34", "45 30.0N", "012 15.0W", "Y", "OK"),
            (Running.Str(d, 36), Running.Str(d, 40), Running.Str(d, 44), Running.Str(d, 48), Running.Str(d, 52), Running.Str(d, 64)));
        // These fields have no setter here, so they are filled directly to show that Reset clears
        // them too.
        foreach (var o in new[] { 12, 20, 56 }) Running.SetStr(d, o, "x");
        *(int*)(p + 16) = *(int*)(p + 28) = 1;
        CXbtDrop_Reset(d);
        foreach (var o in new[] { 12, 20, 36, 40, 44, 48, 52, 56, 64 }) Assert.Equal("", Running.Str(d, o));
        foreach (var o in new[] { 16, 24, 28, 32, 60, 68, 72, 76 }) Assert.Equal(0, *(int*)(p + o));
    }

    [Fact]
    public void ApplicationGivesItsProvidersItsInstanceAndSetsDropAcceptance()
    {
        var app = Running.Recorder;
        int[] providers = { (int)CXbtDataRecorderApp_GetDatabaseDataProvider(app), (int)CXbtDataRecorderApp_GetAdminDataProvider(app), (int)CXbtDataRecorderApp_GetBathymetryProvider(app), (int)CXbtDataRecorderApp_GetCruiseReportProvider(app), (int)CXbtDataRecorderApp_GetClimatologyProvider(app) };
        Assert.Equal(new[] { Running.At(app, 252), Running.At(app, 256), Running.At(app, 260), Running.At(app, 264), Running.At(app, 268) }, providers);
        // All five providers must be distinct objects.
        Assert.Equal(5, new HashSet<int>(providers).Count);
        // The window object is taken once, and its DragAccept reflects each later call.
        var w = Wnd_Get(Running.Hwnd(V));
        CWnd_DragAcceptFiles((CWnd*)V, 1);
        Assert.True(w.DragAccept);
        CWnd_DragAcceptFiles((CWnd*)V, 0);
        Assert.False(w.DragAccept);
    }

    [Fact]
    public void IpInfoKeepsItsAddressesAndGraphSetupSavesOnOkOnly()
    {
        var ip = Running.New<CIpInfo>();
        CIpInfo_SetMacAddress(ip, Running.NewStr("00:1A:2B"));
        CIpInfo_SetIpAddress(ip, Running.NewStr("10.0.0.2"));
        Assert.Equal(("00:1A:2B", "10.0.0.2"), (Running.Str(ip, 12), Running.Str(ip, 16)));
        var g = Running.New<CGraphSetupDlg>();
        Running.SetStr(g, 200, "25 m");
        *(float*)((byte*)g + 464) = 1.5f;
        // The members are written before Construct, and the controls still show "25 m" and 1.5, so
        // Construct keeps those two.
        CGraphSetupDlg_Construct(g);
        CDialog_Create((CDialog*)g, 0);
        Assert.Equal(("25 m", "0", "1.5"), (Running.Control(g, 1079).Text, Running.Control(g, 1012).Text, Running.Control(g, 1015).Text));
        int[] ids = { 1079, 1012, 1014, 1015, 1017 };
        string[] typed = { "300 depth", "-2", "35.5", "0.25", "1000" };
        for (int i = 0; i < ids.Length; i++) Running.Control(g, ids[i]).Text = typed[i];
        Running.Click(g, 2); // Cancel
        // Cancel ends with 2 and saves nothing; GetEdit1079 reads 25 from "25 m", the leading
        // number.
        Assert.Equal((2, 0f, 25), (Wnd_Get(Running.Hwnd(g)).Result, CGraphSetupDlg_GetEdit1012(g), CGraphSetupDlg_GetEdit1079(g)));
        Running.Click(g, 1); // OK
        Assert.Equal(1, Wnd_Get(Running.Hwnd(g)).Result);
        // OK ends with 1 and saves all five; "300 depth" gives 300.
        Assert.Equal((-2f, 35.5f, 0.25f, 1000f, 300), (CGraphSetupDlg_GetEdit1012(g), CGraphSetupDlg_GetEdit1014(g), CGraphSetupDlg_GetEdit1015(g), CGraphSetupDlg_GetEdit1017(g), CGraphSetupDlg_GetEdit1079(g)));
        Running.Control(g, 1079).Text = "depth 300";
        Running.Click(g, 1);
        Assert.Equal(0, CGraphSetupDlg_GetEdit1079(g)); // no leading number
    }
}
