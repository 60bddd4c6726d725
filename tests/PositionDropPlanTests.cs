/*
 * Drives the recorder's position drop plan, increments, latitude, periodic time input,
 * notifications and metadata dialogs through their exported functions. Each test builds a dialog
 * with Make, then reads and writes members at fixed byte offsets and compares them with the
 * controls after UpdateData. The helpers Texts, Values, Moves and Filled walk a flat int array in
 * fixed-size groups, so their arguments must come in exact multiples of three or two. The
 * wait-flag test uses the plan held by the shared running view, so it puts the flag back to 0 when
 * it ends.
 */
using ATL;
using Xunit;
using static Module1;
using static Running;

// The XBT data recorder's position drop plan, time input, notifications and metadata dialogs.
public unsafe class PositionDropPlanTests
{
    /// <summary>
    /// Passed to Click as a WM_COMMAND notification code; Click shifts it into the high word, so
    /// the command carries id | KF &lt;&lt; 16.
    /// </summary>
    const int KF = 0x200;
    /// <summary>
    /// Sent through Notify as the notification code; the unchecked cast keeps the bit pattern of
    /// the negative value as a uint.
    /// </summary>
    const uint NmKF = unchecked((uint)-8);

    /// <summary>
    /// Allocation, construction and window creation must run in this order, because C finds
    /// controls only after CDialog_Create has made the window.
    /// </summary>
    static T* Make<T>(delegate*<T*, void> construct) where T : unmanaged
    {
        var d = New<T>();
        construct(d);
        CDialog_Create((CDialog*)d, 0);
        return d;
    }

    /// <summary>
    /// save 0 copies members into controls and 1 copies controls back into members; the result is 1
    /// on success and 0 when a limit check fails.
    /// </summary>
    static int Up(void* d, int save) => CWnd_UpdateData((CWnd*)d, save);
    static Wnd C(void* d, int id) => Control(d, id);
    /// <summary>
    /// Reads a 64-bit member, the width the date-time fields use.
    /// </summary>
    static long T(void* d, int off) => *(long*)((byte*)d + off);

    // (control, member, limit or 0): shown, saved; past the limit saving fails.
    static void Texts(void* d, params int[] f)
    {
        // For each triple the member is shown, then a string one longer than the limit is typed (9
        // characters when the limit is 0), and saving must fail only when there is a limit.
        // Dropping the first character leaves exactly the limit: with limit 2, "777" is rejected
        // and "77" is saved.
        for (int i = 0; i < f.Length; i += 3)
        {
            var w = C(d, f[i]);
            SetStr(d, f[i + 1], "m");
            Assert.Equal((1, "m"), (Up(d, 0), w.Text));
            w.Text = new string('7', f[i + 2] > 0 ? f[i + 2] + 1 : 9);
            Assert.Equal(f[i + 2] > 0 ? 0 : 1, Up(d, 1));
            w.Text = w.Text[1..];
            Assert.Equal((1, w.Text), (Up(d, 1), Str(d, f[i + 1])));
        }
    }

    // (control, member): a check box or date-time control shows the member.
    static void Values(void* d, bool time, params int[] f)
    {
        for (int i = 0; i < f.Length; i += 2)
        {
            // Date-time members are 64-bit and check members 32-bit, so the write width must
            // match. The value i + 9 differs for each pair (the second pair gets 11), so a crossed
            // mapping shows up.
            if (time) *(long*)((byte*)d + f[i + 1]) = i + 9; else *(int*)((byte*)d + f[i + 1]) = i + 9;
            Up(d, 0);
            Assert.Equal(i + 9, time ? C(d, f[i]).Time : C(d, f[i]).Check);
        }
    }

    // (control, notification code, control focused after it).
    static void Moves(void* d, params int[] f)
    {
        for (int i = 0; i < f.Length; i += 3)
        {
            // Focus is cleared first, so the assertion sees only a focus change made by this
            // command.
            Wnd_Focus = 0;
            Click(d, f[i], (uint)f[i + 1]);
            Assert.Equal(AfxFindChild(Hwnd(d), f[i + 2]), Wnd_Focus);
        }
    }

    // The check is 0 with any one of the strings (88 bytes apart) empty, 1 with all filled (as left).
    static void Filled(void* d, System.Func<int> check, int first, int count)
    {
        // k runs from count - 1 down to -1. Each pass empties string k only, and the last pass (k
        // = -1) fills them all, so every string is left as "1". With first 200 and count 8, the
        // strings sit at 200, 288, ..., 816.
        for (int k = count - 1; k >= -1; k--)
        {
            for (int j = 0; j < count; j++)
                SetStr(d, first + 88 * j, j == k ? "" : "1");
            Assert.Equal(k < 0 ? 1 : 0, check());
        }
    }

    [Fact]
    public void PositionDropPlanInitShowsTheMembers()
    {
        var d = Make<CPositionDropPlanDlg>(&CPositionDropPlanDlg_Construct);
        SetStr(d, 368, "a.pdp");
        *(int*)((byte*)d + 460) = 1;
        CPositionDropPlanDlg_OnInitDialog(d);
        Assert.Equal(("a.pdp", 1), (C(d, 1190).Text, C(d, 1170).Check));
        // The handle Hwnd would read at offset + 32 must be the child control's, so the window
        // object at each listed offset is attached to that control.
        foreach (var (id, off) in new[] { (1193, 372), (1286, 552), (1294, 116), (1296, 200) })
            Assert.Equal(AfxFindChild(Hwnd(d), id), At(d, off + 32));
        // Both limits are 0, so Texts types 9 characters and expects every save to pass.
        Texts(d, 1190, 368, 0, 1324, 548, 0);
    }

    [Fact]
    public void IncrementsExchangeLockAndMoveTheFocus()
    {
        var d = Make<CPositionDropPlanIncrementsDlg>(&CPositionDropPlanIncrementsDlg_Construct);
        int one = 1, zero = 0;
        // The selection goes only into the member: the control still shows -1 until UpdateData(0)
        // copies it over.
        CPositionDropPlanIncrementsDlg_SetSelection(d, &one);
        Assert.Equal(-1, C(d, 1197).Sel);
        Up(d, 0);
        Assert.Equal(1, C(d, 1197).Sel);
        // Limits alternate 2 and 5, then 3 and 5, pair by pair. The slots skipped in the 88-byte
        // steps (for example 552 and 816) belong to the group's other fields.
        Texts(d, 1296, 200, 2, 1297, 288, 5, 1299, 376, 2, 1300, 464, 5, 1304, 640, 2, 1305, 728, 5,
            1301, 904, 3, 1302, 992, 5, 1307, 1080, 3, 1308, 1168, 5, 1310, 1344, 3, 1311, 1432, 5);
        // Each group of nine has six edits, whose read-only state is checked, followed by three
        // controls, whose enabled state is checked. The first nine are group 1 and the last nine
        // group 3.
        int[] ids = { 1296, 1297, 1299, 1300, 1304, 1305, 1298, 1303, 1313, 1301, 1302, 1307, 1308, 1310, 1311, 1306, 1309, 1314 };
        for (int step = 0; step < 3; step++)
        {
            // Step 0 locks group 1, step 1 locks group 3 and step 2 locks neither. i / 9 picks the
            // group, so at step 1 only ids[9..17] are expected locked.
            CPositionDropPlanIncrementsDlg_OnSetWritePermission(d, step == 0 ? &one : &zero);
            CPositionDropPlanIncrementsDlg_OnSetWritePermission2(d, step == 1 ? &one : &zero);
            for (int i = 0; i < 18; i++)
                Assert.Equal(i / 9 == step, i % 9 < 6 ? C(d, ids[i]).ReadOnly : !C(d, ids[i]).Enabled);
        }
        // Each triple is a field, the KF code and the field that takes focus after it; leaving
        // 1297 moves focus to 1304.
        Moves(d, 1297, KF, 1304, 1300, KF, 1304, 1302, KF, 1310, 1308, KF, 1310);
        *(int*)((byte*)d + 1780) = 64;
        Assert.Equal(64, (int)CPositionDropPlanIncrementsDlg_GetRentNames(d));
    }

    [Fact]
    public void IncrementsGroupButtonsSaveAllAndEmptyTheirGroup()
    {
        var d = Make<CPositionDropPlanIncrementsDlg>(&CPositionDropPlanIncrementsDlg_Construct);
        int[] all = { 1296, 1297, 1299, 1300, 1298, 1304, 1305, 1303, 1301, 1302, 1307, 1308, 1306, 1310, 1311, 1309 };
        // Buttons 1313 and 1197 empty indices 0-7, and 1314 and 1198 empty indices 8-15. Every
        // button also saves, so the other group's members take the typed "1".
        foreach (var (button, first) in new[] { (1313, 0), (1197, 0), (1314, 8), (1198, 8) })
        {
            foreach (int id in all)
                C(d, id).Text = "1";
            Click(d, button);
            for (int k = 0; k < 16; k++)
                Assert.Equal(k >= first && k < first + 8 ? "" : "11", C(d, all[k]).Text + Str(d, 200 + 88 * k));
        }
        // Group 1's strings run from 200 and group 3's from 904, eight of each, 88 bytes apart.
        Filled(d, () => CPositionDropPlanIncrementsDlg_IsGroup1Complete(d), 200, 8);
        Filled(d, () => CPositionDropPlanIncrementsDlg_IsGroup3Complete(d), 904, 8);
    }

    [Fact]
    public void LatitudeClosesOnlyWithDegreesMinutesAndDirection()
    {
        var d = Make<CPositionDropPlanLatitudeDlg>(&CPositionDropPlanLatitudeDlg_Construct);
        CPositionDropPlanLatitudeDlg_Set_DD(d, NewStr("45"));
        CPositionDropPlanLatitudeDlg_Set_MMMM(d, NewStr("12.50"));
        CPositionDropPlanLatitudeDlg_Set_Dir(d, NewStr("N"));
        CPositionDropPlanLatitudeDlg_Set_Note(d, NewStr("x"));
        CPositionDropPlanLatitudeDlg_Set_Operation(d, NewStr("add"));
        Up(d, 0);
        Assert.Equal(("x", "add"), (C(d, 1204).Text, Str(d, 468)));
        // 1400 is the close command. An empty degrees, minutes or direction, "123" degrees or
        // six-character minutes keep the result 0; only an empty note (1204) still lets the dialog
        // end with 1. Each case restores the text, so only one defect is present at a time.
        foreach (var (id, text) in new[] { (1066, ""), (1067, ""), (1068, ""), (1066, "123"), (1067, "123456"), (1204, "") })
        {
            var c = C(d, id);
            string keep = c.Text;
            c.Text = text;
            Click(d, 1400);
            Assert.Equal(id == 1204 ? 1 : 0, Wnd_Get(Hwnd(d)).Result);
            c.Text = keep;
        }
        Moves(d, 1068, KF, 1204, 1204, KF, 1204);
    }

    [Fact]
    public void PeriodicTimeInputExchangesChecksAndReadsTheTimes()
    {
        var d = Make<CPeriodicPositionTimeInputDlg>(&CPeriodicPositionTimeInputDlg_Construct);
        Values(d, true, 1314, 212, 1315, 316);
        Texts(d, 1066, 408, 2, 1067, 496, 5, 1069, 672, 3, 1070, 760, 5, 1086, 1024, 0);
        // A stop time of 200 lets Filled see a complete input.
        C(d, 1315).Time = 200;
        Filled(d, () => CPeriodicPositionTimeInputDlg_IsInputComplete(d), 408, 8);
        // A start of 0 is incomplete, and so is a start of 300 that comes after the stop at 200.
        C(d, 1314).Time = 0;
        Assert.Equal(0, CPeriodicPositionTimeInputDlg_IsInputComplete(d));
        C(d, 1314).Time = 300;
        Assert.Equal(0, CPeriodicPositionTimeInputDlg_IsInputComplete(d));
        // These notifications copy each control's time into its 64-bit member, as the following
        // assertion shows.
        Notify(d, 1314, NmKF);
        Notify(d, 1315, NmKF);
        Assert.Equal((300L, 200L), (T(d, 212), T(d, 316)));
        // Both start at 5, so the 0 that follows shows the handlers wrote the result.
        int r = 5, s = 5;
        CPeriodicPositionTimeInputDlg_OnKillfocusStarttime(d, null, &r);
        CPeriodicPositionTimeInputDlg_OnKillfocusStoptime(d, null, &s);
        Assert.Equal((0, 0), (r, s));
        // The plain commands 1400 and 1401 (code 0) move focus to 1069 and 1083.
        Moves(d, 1069, KF, 1069, 1083, KF, 1083, 1400, 0, 1069, 1401, 0, 1083);
    }

    [Fact]
    public void NotificationsSetupExchangesChecksAndLimitedTexts()
    {
        var d = Make<CNotificationsSetupDlg>(&CNotificationsSetupDlg_Construct);
        // The last field has no limit; 1183 accepts a single character.
        Texts(d, 1077, 292, 2, 1182, 380, 2, 1327, 908, 2, 1183, 1964, 1, 1322, 1788, 0);
        Values(d, false, 1200, 204, 1208, 644, 1369, 1876);
    }

    [Fact]
    public void MetaDataExchangesSetsChecksAndReadsTheTimes()
    {
        var d = Make<CXbtMetaDataDlg>(&CXbtMetaDataDlg_Construct);
        Values(d, true, 1232, 308, 1025, 412, 1074, 1132);
        delegate*<CXbtMetaDataDlg*, CStringT*, void>[] position = { &CXbtMetaDataDlg_SetLatDD, &CXbtMetaDataDlg_SetLatMMMM, &CXbtMetaDataDlg_SetLatDir, &CXbtMetaDataDlg_SetLonDDD, &CXbtMetaDataDlg_SetLonMMMM, &CXbtMetaDataDlg_SetLonDir };
        foreach (var set in position)
            set(d, NewStr("1"));
        // With all six position strings set to "1" and the times from Values in place, the input
        // is complete.
        Assert.Equal(1, CXbtMetaDataDlg_IsInputComplete(d));
        // The six position strings start at 504, 88 bytes apart.
        Filled(d, () => CXbtMetaDataDlg_IsInputComplete(d), 504, 6);
        // A zero time in 1025 alone makes the input incomplete again.
        C(d, 1025).Time = 0;
        Assert.Equal(0, CXbtMetaDataDlg_IsInputComplete(d));
        Values(d, false, 1063, 208);
        Texts(d, 1066, 504, 2, 1067, 592, 5, 1069, 768, 3, 1070, 856, 5, 1073, 1032, 7, 1204, 2016, 0);
        foreach (int id in new[] { 1232, 1025, 1074 })
        {
            // Each control's time is set to its own id, so the three 64-bit members can be told
            // apart.
            C(d, id).Time = id;
            Notify(d, id, NmKF);
        }
        Assert.Equal((1232L, 1025L, 1074L), (T(d, 308), T(d, 412), T(d, 1132)));
    }

    [Fact]
    public void WaitFlagCountsFivesAndSetLeavesTheCounter()
    {
        // The plan lives inside the running view, at offset 256.
        var p = (CPositionDropPlan*)At(View, 256);
        int G(int flag) => CPositionDropPlan_GetWaitFlag(p, flag);
        // Flag 5 counts up by one on each call. Any other flag returns 0 and restarts the count,
        // so the 5 after the second 1 gives 1 again.
        Assert.Equal((0, 1, 2, 3, 0, 1), (G(1), G(5), G(5), G(5), G(1), G(5)));
        CPositionDropPlan_SetWaitFlag(p, 7);
        // SetWaitFlag stores 7 at offset 92 but keeps the count, so the next 5 gives 2; flag 3
        // gives 0.
        Assert.Equal((7, 2, 0), (At(p, 92), G(5), G(3)));
        CPositionDropPlan_SetWaitFlag(p, 0);
    }
}
