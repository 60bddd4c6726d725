/*
 * Drives the distance drop plan dialogs the way the program does. Each dialog is allocated,
 * constructed and created; its members are then pushed to the controls with UpdateData(0), pulled
 * back with UpdateData(1), and its controls are driven by Click with notification codes. Members
 * are addressed by byte offset into the dialog object and controls by id through Running.Control.
 * Further tests cover removing resolution lines from a file, the CDropPlan getters and setters
 * reached through the view, and the errors dialog that refills its list on a timer.
 */
using System.IO;
using Xunit;
using static Module1;
using static Running;

// The distance drop plan dialogs and the drop plan state, used as the program uses them.
public unsafe class DistanceDropPlanTests
{
    /// <summary>
    /// The object is constructed before CDialog_Create builds its window, with 0 as the parent.
    /// </summary>
    static T* Dlg<T>(delegate*<T*, void> construct) where T : unmanaged
    {
        var d = New<T>();
        construct(d);
        CDialog_Create((CDialog*)d, 0);
        return d;
    }

    static CDistanceDropPlanDlg* Plan() => Dlg<CDistanceDropPlanDlg>(&CDistanceDropPlanDlg_Construct);

    static Wnd C(void* d, int id) => Control(d, id);

    static int* I(void* p, int off) => (int*)((byte*)p + off);

    /// <summary>
    /// save 0 copies members into controls and 1 copies controls back into members. The result is 0
    /// when a check on the way back fails, as the length tests show.
    /// </summary>
    static int Update(void* d, int save) => CWnd_UpdateData((CWnd*)d, save);

    // A text member goes to its control and back.
    static void Exchange(void* d, int id, int off)
    {
        // The member is set to "m"+id before the push, so the control can only show that text if
        // the exchange wrote it. The control then gets a different "c"+id, so the pull proves the
        // other direction.
        SetStr(d, off, "m" + id);
        Update(d, 0);
        Assert.Equal("m" + id, C(d, id).Text);
        C(d, id).Text = "c" + id;
        Update(d, 1);
        Assert.Equal("c" + id, Str(d, off));
    }

    [Fact]
    public void PlanDialogExchangesBothWays()
    {
        var d = Plan();
        // ids and offs pair up by index: control 1190 goes with the string at offset 284, 1194
        // with 372, and so on.
        int[] ids = { 1190, 1194, 1187, 1199, 1200, 1201, 1202 }, offs = { 284, 372, 460, 812, 900, 988, 1076 };
        for (int i = 0; i < ids.Length; i++)
            Exchange(d, ids[i], offs[i]);
        (*I(d, 1164), *I(d, 724), *I(d, 1252)) = (1, 1, 0);
        Update(d, 0);
        // Offset 1164 holds the check state of 1170, 724 the selected button of group 1197, and
        // 1252 that of group 1373. With 1252 at 0, IsRadio1373First answers 1 and
        // IsRadio1373Second answers 0.
        Assert.Equal((1, 1, 0, 1, 0), (C(d, 1170).Check, C(d, 1197).Sel, C(d, 1373).Sel, CDistanceDropPlanDlg_IsRadio1373First(d), CDistanceDropPlanDlg_IsRadio1373Second(d)));
        (C(d, 1170).Check, C(d, 1197).Sel, C(d, 1373).Sel) = (0, 0, 1);
        Update(d, 1);
        // Pulling back copies the cleared check and the new selections into the members, and the
        // two 1373 answers swap.
        Assert.Equal((0, 0, 1, 0, 1), (*I(d, 1164), *I(d, 724), *I(d, 1252), CDistanceDropPlanDlg_IsRadio1373First(d), CDistanceDropPlanDlg_IsRadio1373Second(d)));
        // CDistanceDropPlanDlg_IsRadio1197First / CDistanceDropPlanDlg_IsRadio1197Second: their own button answers 1, another is rewritten, none (-1) stays.
        *I(d, 724) = 2;
        // Trace for 2: IsRadio1197First answers 0 and leaves 1, so IsRadio1197Second then sees its
        // own button and answers 1, and 724 ends at 1.
        Assert.Equal((0, 1, 1), (CDistanceDropPlanDlg_IsRadio1197First(d), CDistanceDropPlanDlg_IsRadio1197Second(d), *I(d, 724)));
        *I(d, 724) = 2;
        // In the other order, IsRadio1197Second answers 0 and leaves 0, so IsRadio1197First
        // answers 1 and 724 ends at 0.
        Assert.Equal((0, 1, 0), (CDistanceDropPlanDlg_IsRadio1197Second(d), CDistanceDropPlanDlg_IsRadio1197First(d), *I(d, 724)));
        *I(d, 724) = -1;
        Assert.Equal((0, 0, -1), (CDistanceDropPlanDlg_IsRadio1197First(d), CDistanceDropPlanDlg_IsRadio1197Second(d), *I(d, 724)));
    }

    [Fact]
    public void FirstPlanKindClearsTheChoiceAndDisablesTheEdits()
    {
        var d = Plan();
        C(d, 1196).Items.AddRange(new[] { "none", "distance" });
        (C(d, 1196).Sel, C(d, 1197).Sel) = (1, 1);
        // Notification 1 from combo 1196 with the second item selected keeps button 1 of group
        // 1197 in the member at 724 and leaves the edits enabled.
        Click(d, 1196, 1);
        Assert.Equal((1, true), (*I(d, 724), C(d, 1199).Enabled));
        C(d, 1196).Sel = 0;
        Click(d, 1196, 1);
        // Selecting the first item sets both the member and the 1197 selection to -1.
        Assert.Equal((-1, -1), (*I(d, 724), C(d, 1197).Sel));
        foreach (var id in new[] { 1199, 1200, 1201, 1202, 1170 })
            Assert.False(C(d, id).Enabled);
    }

    [Fact]
    public void CheckEnablesTheFourEditsWhileChecked()
    {
        var d = Plan();
        foreach (var check in new[] { 0, 1 })
        {
            C(d, 1170).Check = check;
            // The four edits follow the check's state each way.
            Click(d, 1170);
            foreach (var id in new[] { 1199, 1200, 1201, 1202 })
                Assert.Equal(check == 1, C(d, id).Enabled);
        }
    }

    [Fact]
    public void Combo1378IsEmptiedKeepsItsSelectionAndIsSelected()
    {
        var d = Plan();
        var combo = C(d, 1378);
        combo.Items.AddRange(new[] { "a", "b", "c" });
        combo.Sel = 2;
        Click(d, 1378, 1);
        // Notification 1 stores the combo's selection at offset 1340.
        Assert.Equal(2, *I(d, 1340));
        // Notification 7 empties the list.
        Click(d, 1378, 7);
        Assert.Empty(combo.Items);
        Click(d, 1378, 7); // an empty list is left alone
        Click(d, 1378, 1);
        // With no items, the stored selection becomes -1.
        Assert.Equal(-1, *I(d, 1340));
        combo.Items.AddRange(new[] { "x", "y" });
        // The dialog holds its CComboBox for control 1378 at offset 1256. SetCurSel answers the
        // index it selected, and -1 clears the selection.
        var box = (CComboBox*)((byte*)d + 1256);
        Assert.Equal((1, 1), (CComboBox_SetCurSel(box, 1), combo.Sel));
        CComboBox_SetCurSel(box, -1);
        Assert.Equal(-1, combo.Sel);
    }

    [Fact]
    public void ResolutionLinesAreDroppedInOrderAndTheFileReplaced()
    {
        var d = Plan();
        var path = Path.GetTempFileName();
        File.WriteAllLines(path, new[] { "a", "Resolution1=x", "Resolution0=x", "Resolution0=y", "Resolution1=z", "b", "Resolution3", "Resolution2" });
        // The file name is the string at offset 284, the member exchanged with control 1190.
        SetStr(d, 284, path);
        CDistanceDropPlanDlg_RemoveResolutionLines(d);
        // Resolution0, 1 and 2 each lose one line, the first found after the line removed before
        // it: Resolution0=x, then Resolution1=z, then Resolution2. Resolution1=x, Resolution0=y
        // and Resolution3 stay.
        Assert.Equal(new[] { "a", "Resolution1=x", "Resolution0=y", "b", "Resolution3" }, File.ReadAllLines(path));
        File.Delete(path);
        CDistanceDropPlanDlg_RemoveResolutionLines(d);
        // With the file gone, a second call leaves no file behind.
        Assert.False(File.Exists(path));
    }

    // Shown fields, length limits, required fields of validate (1400), kill-focus moves.
    static void Coordinates(void* d, int deg, int max, int dir, bool distanceNeeded)
    {
        Update(d, 0);
        // The values given to the setters (1, 2, N and 9) appear in the degrees, minutes,
        // direction and 1377 controls.
        Assert.Equal(new[] { "1", "2", "N", "9" }, new[] { C(d, deg).Text, C(d, deg + 1).Text, C(d, dir).Text, C(d, 1377).Text });
        foreach (var (id, n) in new[] { (deg, max), (deg + 1, 5) })
        {
            // One character over the limit (max for degrees, 5 for minutes) makes the pull answer
            // 0. The text is then cut back to the limit before the next field is tried.
            C(d, id).Text = new string('1', n + 1);
            Assert.Equal(0, Update(d, 1));
            C(d, id).Text = new string('1', n);
        }
        Assert.Equal(1, Update(d, 1));
        var window = Wnd_Get(Hwnd(d));
        // Emptying each required field in turn leaves the window's result at 0 after command 1400.
        // Field 1377 is required only for longitude.
        foreach (var id in distanceNeeded ? new[] { deg, deg + 1, dir, 1377 } : new[] { deg, deg + 1, dir })
        {
            var keep = C(d, id).Text;
            C(d, id).Text = "";
            Click(d, 1400);
            Assert.Equal(0, window.Result);
            C(d, id).Text = keep;
        }
        // With every required field filled (1377 empty for latitude, 9 for longitude), command
        // 1400 sets the result to 1.
        C(d, 1377).Text = distanceNeeded ? "9" : "";
        Click(d, 1400);
        Assert.Equal(1, window.Result);
        foreach (var id in new[] { dir, 1377 })
        {
            Wnd_Focus = 0;
            // Notification 0x200 from the direction field or 1377 puts the focus on the window
            // embedded at offset 380 of the dialog.
            Click(d, id, 0x200);
            Assert.Equal(Hwnd((byte*)d + 380), Wnd_Focus);
        }
    }

    [Fact]
    public void LatitudeAndLongitudeDialogsLimitValidateAndMoveTheFocus()
    {
        var lat = Dlg<CDistanceDropPlanLatitudeDlg>(&CDistanceDropPlanLatitudeDlg_Construct);
        CDistanceDropPlanLatitudeDlg_Set_DD(lat, NewStr("1")); CDistanceDropPlanLatitudeDlg_Set_MMMM(lat, NewStr("2")); CDistanceDropPlanLatitudeDlg_Set_Dir(lat, NewStr("N")); CDistanceDropPlanLatitudeDlg_Set_DistanceBetweenDrops(lat, NewStr("9"));
        // The latitude degrees field 1066 takes two characters; the longitude one, 1069, takes
        // three.
        Coordinates(lat, 1066, 2, 1068, false);
        var lon = Dlg<CDistanceDropPlanLongitudeDlg>(&CDistanceDropPlanLongitudeDlg_Construct);
        CDistanceDropPlanLongitudeDlg_Set_DDD(lon, NewStr("1")); CDistanceDropPlanLongitudeDlg_Set_MMMM(lon, NewStr("2")); CDistanceDropPlanLongitudeDlg_Set_Dir(lon, NewStr("N")); CDistanceDropPlanLongitudeDlg_Set_DistanceBetweenDrops(lon, NewStr("9"));
        Coordinates(lon, 1069, 3, 1071, true);
    }

    [Fact]
    public void DropPlanStateIsKept()
    {
        // The CDropPlan is reached through the pointer at offset 256 of the view, and offset 36 is
        // its counter.
        var plan = (CDropPlan*)At(View, 256);
        int count = *I(plan, 36), type = 2, retry = 3, redrop = 4, stopped = 1;
        CDropPlan_IncrementCounter(plan); CDropPlan_IncrementCounter(plan);
        // The setters take pointers and store the values they point at.
        CDropPlan_SetDropPlanType(plan, (CDropPlan.EDropPlanType*)&type); CDropPlan_SetRetry(plan, &retry); CDropPlan_SetRedrop(plan, &redrop); CDropPlan_SetStopped(plan, &stopped);
        Assert.Equal((count + 2, 2, 3, 4, 1), (*I(plan, 36), (int)CDropPlan_GetDropPlanType(plan), CDropPlan_GetRetry(plan), CDropPlan_GetRedrop(plan), CDropPlan_GetStopped(plan)));
        var list = New<CDistancePlanListCtrl>();
        CDistancePlanListCtrl_SetLongitudeCrossingType(list, &stopped);
        // The list control keeps the crossing type at offset 84.
        Assert.Equal(1, *I(list, 84));
    }

    [Fact]
    public void ErrorsListRefreshesOnTimer1154AndStatusDialogExchanges()
    {
        var d = Dlg<CDropPlanErrorsDlg>(&CDropPlanErrorsDlg_Construct);
        // The list control embedded at offset 124 is the dialog's child 1329.
        Assert.Equal(AfxFindChild(Hwnd(d), 1329), Hwnd((byte*)d + 124));
        var errors = (byte*)@new(24);
        // errors holds two 12-byte t_SioError entries whose strings sit at offsets 4 and 16.
        SetStr(errors, 4, "E1"); SetStr(errors, 16, "E2");
        var vector = (int*)@new(24);
        (vector[3], vector[4], *I(d, 116)) = ((int)errors, (int)errors + 24, (int)vector);
        // Timer 7 leaves the list alone; only timer 1154 fills it from the vector.
        SendMessageA(Hwnd(d), WM_TIMER, 7, 0);
        Assert.Empty(C(d, 1329).Items);
        SendMessageA(Hwnd(d), WM_TIMER, 1154, 0);
        Assert.Equal(new[] { "E1", "E2" }, C(d, 1329).Items);
        t_SioError_Destruct((t_SioError*)errors);
        // Destructing the first entry zeroes its string word.
        Assert.Equal(0, *I(errors, 4));
        var status = Dlg<CDropPlanStatusDlg>(&CDropPlanStatusDlg_Construct);
        // The status dialog's nine members lie 88 bytes apart from offset 1392 and pair with
        // controls 1327 to 1335.
        for (int i = 0; i < 9; i++)
            Exchange(status, 1327 + i, 1392 + 88 * i);
    }
}
