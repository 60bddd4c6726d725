/*
 * Checks the frame, the application object and the document on their own. It covers the window
 * creation parameters and the status-bar clock, the app's queue, idle and exit hooks, and a
 * document that is built, filled through its setters and closed. It also pins the bounded copy and
 * format helpers and the ATL array rules, laying CAtlArray out as data, count, capacity and
 * grow-by. Objects come from @new, and several checks rely on a freed block being the next block
 * of its size that @new returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ATL;
using Xunit;
using static Module1;
using static Running;

public unsafe class FrameAppDocumentTests
{
    /// <summary>
    /// Text returns the C string of a new CString, so the pointer lives as long as that string.
    /// </summary>
    static sbyte* Text(string s) => CString_GetString((CSimpleStringT*)NewStr(s));

    static void Set(void* o, int offset, int v) => *(int*)((byte*)o + offset) = v;

    [Fact]
    public void FrameIsCentredTakesItsStyleAndShowsTheTimeInItsStatusBar()
    {
        var cs = (int*)New<tagCREATESTRUCTA>();
        // In a CREATESTRUCTA the ints at indexes 4 to 8 are cy, cx, y, x and style, and the style
        // starts as 0xCF0000.
        cs[8] = 0xCF0000;
        Assert.Equal((1, 0), (CMainFrame_PreCreateWindow(Frame, (tagCREATESTRUCTA*)cs), CMainFrame_PreCreateWindow(Frame, null)));
        // The 850 by 715 window is centred: (1280 − 850) / 2 = 215 and (1024 − 715) / 2 = 154
        // after truncation. The style word must become 0x80000, and PreCreateWindow with null
        // answers 0.
        Assert.Equal((215, 154, 850, 715, 0x80000), (cs[7], cs[6], cs[5], cs[4], cs[8])); // on the 1280 x 1024 screen; WS_SYSMENU, WS_THICKFRAME cleared
        var t = New<CTime>();
        *(long*)t = 1700000000;
        CMainFrame_SetTime(Frame, t);
        // The CTime holds a count of seconds, and the pane window at frame offset 232 shows it as
        // a UTC date and time.
        Assert.Equal("2023-11-14 22:13:20 UTC", Wnd_Get(Hwnd((byte*)Frame + 232)).Text);
    }

    [Fact]
    public void AppKeepsTheQueueIdlesAsTheBaseExitsWithTheQuitCodeAndIsDestroyedAtExit()
    {
        var app = Transceiver;
        // The queue string, exit code and exit hook are saved first so the shared app can be
        // restored at the end.
        var (queue, code, dtor) = (Str(app, 236), At(app, 64), (nint)(delegate*<void>)&theApp_Destructor);
        var s = NewStr("q1");
        CSeasTransceiverInterfaceApp_SetFtpTransmissionQueue(app, s);
        SetStr(s, 0, "q2");
        Set(app, 64, 3);
        // Changing s after the call leaves the stored queue at "q1". OnIdle answers 1 for count 0
        // and 0 for count 1, and ExitInstance answers the code at offset 64.
        Assert.Equal(("q1", 1, 0, 3), (Str(app, 236), CSeasTransceiverInterfaceApp_OnIdle(app, 0), CSeasTransceiverInterfaceApp_OnIdle(app, 1), CSeasTransceiverInterfaceApp_ExitInstance(app)));
        Assert.Contains(dtor, atExit);
        ((delegate*<void>)dtor)(); // as the exit hook runs it
        // Running the registered hook releases the queue string, leaving its word at zero.
        Assert.Equal(0, At(app, 236));
        Set(app, 64, code);
        SetStr(app, 236, queue);
    }

    [Fact]
    public void DocumentIsBuiltStartsUnmodifiedKeepsWhatItIsGivenAndClosingDeletesIt()
    {
        var d = (CSeasTransceiverInterfaceDoc*)CSeasTransceiverInterfaceDoc_CreateObject();
        // Offset 72 holds the modified flag. It is set first so OnNewDocument visibly clears it,
        // and the server's word at offset 12 must then point back to the document.
        Set(d, 72, 1);
        Assert.Equal((1, 0, (int)d), (CSeasTransceiverInterfaceDoc_OnNewDocument(d), CDocument_IsModified((CDocument*)d), At(CSeasTransceiverInterfaceDoc_GetSocketServer(d), 12))); // built: its server serves it
        var set = new delegate*<CSeasTransceiverInterfaceDoc*, int*, void>[] { &CSeasTransceiverInterfaceDoc_SetSendingEnabled, &CSeasTransceiverInterfaceDoc_SetReadingEnabled1, &CSeasTransceiverInterfaceDoc_SetReadingEnabled2, &CSeasTransceiverInterfaceDoc_SetReadingEnabled3, &CSeasTransceiverInterfaceDoc_SetReadingEnabled4, &CSeasTransceiverInterfaceDoc_SetPrimarySource, &CSeasTransceiverInterfaceDoc_SetSecondarySource, &CSeasTransceiverInterfaceDoc_SetTertiarySource, &CSeasTransceiverInterfaceDoc_SetServerPortNumber };
        // Each setter gets a pointer to the loop counter, so the word at each listed offset holds
        // the index of its setter: sending at 10816, the reading switches at 84 to 96, the sources
        // at 10636 to 10644 and the server port at 10712.
        for (var i = 0; i < 9; i++)
            set[i](d, &i);
        Assert.Equal(Enumerable.Range(0, 9), new[] { 10816, 84, 88, 92, 96, 10636, 10640, 10644, 10712 }.Select(o => At(d, o)));
        CSeasTransceiverInterfaceDoc_SetIpAddress(d, NewStr("ip"));
        CSeasTransceiverInterfaceDoc_SetPortNumber(d, NewStr("port"));
        CSeasTransceiverInterfaceDoc_SetRemoteComputerRawData(d, NewStr("raw"));
        Set(d, 10664, 5);
        Set(d, 10660, 6);
        // clw and cma read the words at 10664 and 10660.
        Assert.Equal(("ip", "port", "raw", 5, 6), (Str(d, 10648), Str(d, 10652), Str(d, 10672), clw(d), cma(d)));
        // The out and NMEA port getters return the pointers stored at 8224 and 8220. cop and the
        // socket handler getter return addresses inside the document.
        Assert.True(CSeasTransceiverInterfaceDoc_GetOutPort(d) == (void*)At(d, 8224) && CSeasTransceiverInterfaceDoc_GetNmeaPort(d) == (void*)At(d, 8220) && cop(d) == (byte*)d + 10756 && CSeasTransceiverInterfaceDoc_GetIridiumFtpSocketHandler(d) == (byte*)d + 10748);
        var ports = new[] { At(d, 8220), At(d, 8224), At(d, 10544), At(d, 10600) };
        foreach (var port in ports)
            Assert.Equal(0, CSerialMFC_Open((CSerialMFC*)port, Text("COM1"), null, 0, 0, 0, 0));
        CSeasTransceiverInterfaceDoc_OnCloseDocument(d);
        // Closing the document closes all four ports, whose word 4 then reads 0, and frees the
        // document, so the next 11888-byte allocation returns its address.
        Assert.Equal(new[] { 0, 0, 0, 0 }, ports.Select(port => At((void*)port, 4))); // closed (a freed block keeps its bytes)
        Assert.True(@new(11888) == d); // freed
    }

    [Fact]
    public void CopyAndFormatStayInsideTheirBuffers()
    {
        var b = (sbyte*)@new(1040);
        var args = (int*)@new(8);
        b[1024] = 42;
        // 1023 characters plus the terminator fill the 1024-byte buffer exactly, and the copy
        // answers 0.
        Assert.Equal((0, 1023), (strcpy_s_Char1024((FixedArray.Char1024*)b, Text(new string('x', 1023))), new string(b).Length));
        // 1024 characters do not fit. The call answers 34, leaves an empty string and never
        // reaches the sentinel 42 at b[1024].
        Assert.Equal((34, 0, 42), (strcpy_s_Char1024((FixedArray.Char1024*)b, Text(new string('y', 1024))), (int)b[0], (int)b[1024]));
        b[256] = 42;
        args[0] = 255;
        // "%*d" takes the width 255 from args[0] and the value 0 from args[1]. 255 characters plus
        // the terminator fill the 256-byte buffer exactly.
        Assert.Equal((255, "0".PadLeft(255)), (vsprintf_s_Char256((FixedArray.Char256*)b, Text("%*d"), (sbyte*)args), new string(b)));
        args[0] = 256;
        // Width 256 needs 257 bytes, so the call answers -1, empties the buffer and leaves the
        // sentinel at b[256].
        Assert.Equal((-1, 0, 42), (vsprintf_s_Char256((FixedArray.Char256*)b, Text("%*d"), (sbyte*)args), (int)b[0], (int)b[256]));
    }

    [Fact]
    public void LowerCaseCopyCompareAndLookupHelpers()
    {
        var d = (sbyte*)@new(8);
        var s = Text("ABCDEFGHIJ");
        // Copying 4 source bytes into the 8-byte destination gives "ABCD", since the next byte
        // reads 0.
        Checked_memcpy_s(d, 8, s, 4);
        Assert.Equal("ABCD", new string(d));
        // Each call throws a CException of kind "invalidarg": copying 10 bytes into 8, copying
        // from a null source, and lowering a 10-character string said to fit in 4 bytes.
        foreach (var f in new Action[] { () => Checked_memcpy_s(d, 8, s, 10), () => Checked_memcpy_s(d, 8, null, 4), () => Checked_strlwr_s(s, 4) })
            Assert.Equal("invalidarg", Assert.Throws<CException>(f).Kind);
        // "ABC" plus its terminator fits in 4 bytes, so it is lowered in place and the same
        // pointer is returned.
        Assert.True(Checked_strlwr_s(s = Text("ABC"), 4) == s);
        Assert.Equal("abc", new string(s));
        var c = NewStr("COM1");
        // NotEquals answers false only for identical text; a prefix or an empty string counts as
        // different.
        Assert.Equal((false, true, true), (CString_NotEquals(c, Text("COM1")), CString_NotEquals(c, Text("COM")), CString_NotEquals(NewStr(""), Text("x"))));
        // Child 1048 is found below the frame as the window at offset 624 of the transmitter
        // dialog, while 999 yields null.
        Assert.True(CWnd_GetDescendantWindow((CWnd*)Frame, 1048, 0) == (byte*)Transmitter + 624 && CWnd_GetDescendantWindow((CWnd*)Frame, 999, 0) == null);
    }

    // CAtlArray {data, count, max, grow-by} of size-byte slots; Slots gives each slot's last byte ('0' for 0).
    static void SetCountRules(Func<nint, uint, int, bool> setCount, int size)
    {
        var a = (int*)@new(16);
        var p = (nint)a;
        // Slots reads the last byte of each of the first n slots, so a slot filled with 'F' shows
        // F and a zeroed slot shows 0.
        string Slots(int n) => string.Concat(Enumerable.Range(1, n).Select(i => (char)Math.Max(48, (int)((byte*)a[0])[i * size - 1])));
        Assert.True(setCount(p, 3, 16));
        var data = a[0];
        new Span<byte>((void*)data, 16 * size).Fill((byte)'F');
        setCount(p, 1, -1);
        setCount(p, 2, -1);
        // Shrinking to 1 and growing back to 2 keeps the buffer and capacity 16. Slot 0 keeps its
        // F, slot 1 comes back zeroed, and slot 2, beyond the count, keeps its F. A grow-by of -1
        // leaves the 16 in place.
        Assert.Equal((data, 2, 16, 16, "F0F"), (a[0], a[1], a[2], a[3], Slots(3)));
        var caps = new List<int>();
        foreach (var (n, step) in new (uint, int)[] { (17, -1), (33, 0), (100, -1), (101, -1), (9001, -1), (9002, -1) })
        {
            Assert.True(setCount(p, n, step));
            caps.Add(a[2]);
        }

        // The new capacity is the larger of the count and capacity + step. 17 with grow-by 16
        // gives 32; 33 with grow-by 0 takes the step 17/8 = 2 raised to 4, giving 36; 101 takes
        // 100/8 = 12, giving 112; 9002 takes 9001/8 = 1125 capped at 1024, giving 10025. For 100
        // and 9001 the count itself is the larger.
        Assert.Equal(new[] { 32, 36, 100, 112, 9001, 10025 }, caps);
        data = a[0];
        // Reallocation keeps slot 0's F and slot 1's zero, grow-by stays 0, and a count of
        // 0x10000000 answers false.
        Assert.Equal(("F0", 0, false), (Slots(2), a[3], setCount(p, 0x10000000, -1)));
        // The failed call leaves data, count and capacity untouched.
        Assert.Equal((data, 9002, 10025), (a[0], a[1], a[2]));
        // A count of 0 frees the buffer and zeroes data, count and capacity.
        Assert.True(setCount(p, 0, -1));
        Assert.Equal((0, 0, 0), (a[0], a[1], a[2]));
    }

    [Fact]
    public void SetCountFollowsTheAtlRules()
    {
        // The same rules must hold for 4-byte and 8-byte slots.
        SetCountRules((e, n, g) => CAtlArray_voidptr_SetCount((CAtlArray_voidptr*)e, n, g), 4);
        SetCountRules((e, n, g) => CAtlArray_INSTRUCTION_SetCount((CAtlArray_INSTRUCTION*)e, n, g), 8);
    }

    [Fact]
    public void AccessAtOrPastTheCountThrowsAndResetStartsOver()
    {
        var arr = (int*)@new(16);
        var re = (int*)@new(32);
        // Two 8-byte instructions with a grow-by of 4.
        CAtlArray_INSTRUCTION_SetCount((CAtlArray_INSTRUCTION*)arr, 2, 4);
        new Span<int>(re, 8).Fill(9);
        // Words 1 and 2 of re serve as the expression's instruction data and count, and every
        // other word reads 9.
        re[1] = (int)@new(16);
        re[2] = 2;
        // GetAt(1) and GetInstruction(1) both return data + 8, the second 8-byte slot.
        Assert.True(CAtlArray_INSTRUCTION_GetAt((CAtlArray_INSTRUCTION*)arr, 1) == (byte*)arr[0] + 8 && CAtlRegExp_GetInstruction((CAtlRegExp*)re, 1) == (byte*)re[1] + 8);
        // Index 2 equals the count and 3 is past it. Both, and GetInstruction(2), throw a
        // COMException with HResult 0x80070057.
        foreach (var f in new Action[] { () => CAtlArray_INSTRUCTION_GetAt((CAtlArray_INSTRUCTION*)arr, 2), () => CAtlArray_INSTRUCTION_GetAt((CAtlArray_INSTRUCTION*)arr, 3), () => CAtlRegExp_GetInstruction((CAtlRegExp*)re, 2) })
            Assert.Equal(unchecked((int)0x80070057), Assert.Throws<COMException>(f).HResult);
        CAtlRegExp_Reset((CAtlRegExp*)re);
        // Besides keeping word 4, Reset zeroes words 0 to 3 and leaves words 5 to 7 as 0, 0, 1.
        Assert.Equal(new[] { 0, 0, 0, 0, 9, 0, 0, 1 }, new Span<int>(re, 8).ToArray()); // +16 grow-by kept
    }

    [Fact]
    public void DestructorsFreeAndHandleHoldersReleaseAndZero()
    {
        // A freed block is the next one of its size the heap hands out.
        foreach (var (free, at) in new (Action<nint>, int)[] { (h => CAtlArray_voidptr_Destruct((CAtlArray_voidptr*)h), 0), (h => CAtlArray_INSTRUCTION_Destruct((CAtlArray_INSTRUCTION*)h), 0), (h => CAtlRegExp_Destruct((CAtlRegExp*)h), 1), (h => CAutoPtr_Destruct((CAutoPtr*)h), 0) })
        {
            var holder = (int*)@new(8);
            var block = @new(3000);
            // The block goes in the word each destructor frees: word 0 for the arrays and the auto
            // pointer, and word 1 for CAtlRegExp, where its instruction data lives.
            holder[at] = (int)block;
            free((nint)holder);
            Assert.True(@new(3000) == block);
        }

        var stop = (int*)@new(4);
        *stop = 1;
        foreach (var release in new Action<nint>[] { h => cor((hh*)h), h => cou((hi*)h) })
        {
            var holder = (int*)@new(4);
            // The holder's word is a thread handle, and stop is already 1.
            var handle = *holder = CreateThread(&ThreadObject_WaitForStop, stop);
            release((nint)holder);
            // Releasing zeroes the holder, and a wait on the old handle answers 0xFFFFFFFF, the
            // failed-wait value, because that handle is closed.
            Assert.Equal((0, 0xFFFFFFFF), (*holder, WaitForSingleObject((uint)handle, 0)));
        }
    }

    [Fact]
    public void ClassesGiveTheirRuntimeClassAndMessageMap()
    {
        // Each GetThisClass result starts with the class name string.
        Assert.Equal(("CDialog", "CFrameWnd", "CDocument"), (Str(CTransmitterDlg_GetThisClass(), 0), Str(CMainFrame_GetThisClass(), 0), Str(CSeasTransceiverInterfaceDoc_GetThisClass(), 0)));
        var map = (long*)CTransmitterDlg_GetMessageMap(Transmitter);
        var frame = (long*)CMainFrame_GetMessageMap(Frame);
        // The first word of each message map is its base map's getter: CDialog's for the
        // transmitter dialog and CFrameWnd's for the frame.
        Assert.True(*map == (long)(delegate*<AFX_MSGMAP*>)&CDialog_GetThisMessageMap && *frame == (long)(delegate*<AFX_MSGMAP*>)&CFrameWnd_GetThisMessageMap);
        // The frame map's entry table, reached through offset 8, has 32771 at offset 8 of its
        // first entry and 32774 at offset 8 of the entry 96 bytes later.
        Assert.Equal((32771, 32774), (At((void*)At(frame, 8), 8), At((void*)(At(frame, 8) + 96), 8)));
    }
}
