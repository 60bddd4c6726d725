/*
 * Exercises the recorder's container, plan, geometry and drawing wrappers directly on raw memory.
 * Each test lays out an object by hand with the small pointer helpers, calls the Module1 function
 * under test, then reads the resulting words back as text for a single comparison. Vectors are
 * modelled as 24-byte blocks with their first, last and end pointers at offsets 12, 16 and 20, and
 * strings as 4-byte CStringT slots. Plan arrays are round-tripped through CArchive over a
 * MemoryStream or a temp file, storing with mode 0 and loading with mode 1. The geometry and
 * drawing tests work through the running view and a hand-built device context instead.
 */
using System;
using System.IO;
using ATL;
using std;
using Xunit;
using static Xunit.Assert;
using M = Module1;
using DE = CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT;
using IOE = System.InvalidOperationException;

// The XBT data recorder's containers, plan serialization, geometry and drawing.
public unsafe class ContainerGeometryTests
{
    static byte* N(int n) => (byte*)M.@new((uint)n);
    static int I(void* p, int o = 0) => *(int*)((byte*)p + o);
    static void Set(void* p, params int[] v) => v.CopyTo(new Span<int>(p, v.Length));
    /// <summary>
    /// V builds a 24-byte vector header with first, last and end at offsets 12, 16 and 20, and
    /// leaves the word at offset 0 as allocated. Addresses travel as int, so every helper here
    /// assumes 32-bit pointers.
    /// </summary>
    static byte* V(int f, int l, int e = 0) { var v = N(24); Set(v + 12, f, l, e); return v; }
    /// <summary>
    /// D returns a vector_double holding the listed values with room for n of them. First points at
    /// the data, last sits after the values and end after n slots, so D(4, 9) is a single 9 with
    /// room for four.
    /// </summary>
    static vector_double* D(int n, params double[] d) { var p = (double*)N(n * 8); d.CopyTo(new Span<double>(p, d.Length)); return (vector_double*)V((int)p, (int)(p + d.Length), (int)(p + n)); }
    static string J<T>(void* p, int n) where T : unmanaged => string.Join(",", new Span<T>(p, n).ToArray());
    /// <summary>
    /// Ds prints the elements between first and last; their count is the byte distance divided by
    /// 8.
    /// </summary>
    static string Ds(vector_double* v) => J<double>((void*)I(v, 12), (I(v, 16) - I(v, 12)) / 8);
    static CStringT* S(params string[] s) { var p = (CStringT*)N(4 * s.Length); for (int i = 0; i < s.Length; i++) M.CString_SetText(p + i, s[i]); return p; }
    /// <summary>
    /// T prints n CStringT slots, each text followed by a bar, so an empty slot shows as a lone bar
    /// and four empty slots as "||||".
    /// </summary>
    static string T(void* p, int n) { var s = ""; for (int i = 0; i < n; i++) s += M.CString_GetText((CSimpleStringT*)p + i) + "|"; return s; }
    /// <summary>
    /// Z prints a vector's first, last and end words, so "0,0,0" means the vector owns nothing.
    /// </summary>
    static string Z(void* v) => J<int>((byte*)v + 12, 3);

    [Fact]
    public void DoubleVectorsAssignCopyFillAndMove()
    {
        // src holds 1,2,3. a holds four 9s with room for four, b one 9 with room for four, and c
        // one 9 with room for one. v, d and p are blank headers for four, three and one vectors.
        vector_double* src = D(3, 1, 2, 3), a = D(4, 9, 9, 9, 9), b = D(4, 9), c = D(1, 9), v = (vector_double*)N(96), d = (vector_double*)N(72), p = (vector_double*)N(24);
        int fa = I(a, 12), fb = I(b, 12);
        M.std_vector_double_Assign(a, src); M.std_vector_double_Assign(b, src); M.std_vector_double_Assign(c, src); M.std_vector_double_Assign(src, src);
        // a and b have room for three values, so assignment keeps their buffers: first is
        // unchanged and b's end is still first + 32 bytes. c must reallocate and ends with room
        // for exactly three doubles, 24 bytes. Self-assignment must leave src intact.
        Equal((fa, fb, fb + 32, 24), (I(a, 12), I(b, 12), I(b, 20), I(c, 20) - I(c, 12)));
        Equal("1,2,3 1,2,3 1,2,3 1,2,3", $"{Ds(a)} {Ds(b)} {Ds(c)} {Ds(src)}");
        // Each v[i] is a shallow copy of a one-element vector holding i, so v reads 0, 1, 2.
        for (int i = 0; i < 3; i++) v[i] = *D(1, i);
        // Copy moves all three vectors into d and returns d + 3. CopyBackward then copies v[0..1]
        // so that they end at v + 3: v[2] takes 1, v[1] takes 0, and it returns v + 1, the start
        // of the written range.
        True(M.std_Copy_vector_double(v, v + 3, d) == d + 3 && M.std_CopyBackward_vector_double(v, v + 2, v + 3) == v + 1);
        M.std_allocator_vector_double_Construct(null, p, v + 2);
        // d[2] still holds the 2 copied before the backward copy. v reads 0, 0, 1, and p,
        // constructed from v[2], holds 1.
        Equal("2 0 0 1 1", $"{Ds(d + 2)} {Ds(v)} {Ds(v + 1)} {Ds(v + 2)} {Ds(p)}");
        var x = (double*)N(32); double y = 2.5;
        // Ufill writes three copies of 2.5 into raw storage, returns the end of what it wrote and
        // leaves the fourth double untouched.
        True(M.std_vector_double_Ufill(null, x, 3, &y) == x + 3 && J<double>(x, 4) == "2.5,2.5,2.5,0");
        for (int i = 0; i < 4; i++) x[i] = i + 1;
        // With x = 1,2,3,4, copying x[0..2] onto x[1..3] must act like a move of overlapping
        // memory and give 1,1,2,3; a plain forward loop would spread 1 over all four. Ucopy then
        // puts x[2..3] = 2,3 at the front, giving 2,3,2,3, and returns x + 2.
        True(M.std_Copy_double(x, x + 3, x + 1) == x + 4 && M.std_vector_double_Ucopy(null, x + 2, x + 4, x) == x + 2 && J<double>(x, 4) == "2,3,2,3");
    }

    [Fact]
    public void DistancePlanGrowsOnSetAndRoundTrips()
    {
        // Each DE element is four CStringT slots (16 bytes), so S with four strings makes one
        // element. plan is a 20-byte array whose data pointer and size sit at offsets 4 and 8.
        var plan = (CDistanceDropPlanElementArray*)N(20); var e = (DE*)S("a", "b", "c", "d"); var back = N(64); var ms = new MemoryStream();
        // Setting index 2 on the empty array grows it to size 3. Elements 0 and 1 are four empty
        // strings each, and element 2, starting at string slot 8, holds a, b, c, d.
        M.CDistanceDropPlanElementArray_SetAtGrow(plan, 2, e);
        var data = (CStringT*)I(plan, 4);
        Equal((3, "||||a|b|c|d|"), (I(plan, 8), T(data, 4) + T(data + 8, 4)));
        Throws<CException>(() => M.CDistanceDropPlanElementArray_SetAtGrow(plan, -1, e));
        // Storing takes the raw element pointer and a count.
        M.CDistanceDropPlan_SerializeElements(M.CArchive_New(ms, 0), (DE*)data, 3);
        ms.Position = 0; var ar = M.CArchive_New(ms, 1);
        M.CDistanceDropPlan_SerializeElements(ar, (DE*)back, 3);
        // The loaded texts must equal the stored ones, yet back's slot 8 (byte 32) must hold a
        // different string pointer from data's slot 8. So loading builds its own strings.
        Equal((T(data, 12), false), (T(back, 12), I(back, 32) == I(data, 8)));
        ms.Position = 0;
        // Rewinding lets the same loading archive read from the start again. Asking it for four
        // elements from a stream holding three raises a CException whose Cause is 3.
        Equal(3, Throws<CException>(() => M.CDistanceDropPlan_SerializeElements(ar, (DE*)back, 4)).Cause);
    }

    [Fact]
    public void PositionPlanStringArraysAndStringRanges()
    {
        // plan and back are 20-byte arrays of position elements of four strings each; the stored
        // form goes to a temp file.
        CPositionDropPlanElementArray* plan = (CPositionDropPlanElementArray*)N(20), back = (CPositionDropPlanElementArray*)N(20); var path = Path.GetTempFileName();
        // SetAt on index 1 leaves element 0 empty, and the loaded copy below shows the array
        // reaching two elements.
        M.CPositionDropPlanElementArray_SetAt(plan, 1, (CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT*)S("20 15.0 N", "150 30.0 W", "XBT-1", "T-5"));
        Throws<CException>(() => M.CPositionDropPlanElementArray_SetAt(plan, -1, null));
        using (var fs = File.Create(path)) M.CPositionDropPlanElementArray_Serialize(plan, M.CArchive_New(fs, 0));
        M.CPositionDropPlanElementArray_RemoveAll(plan);
        // If loading reused pointers into the removed strings, the texts checked below would read
        // these "other" values instead.
        S("other 1", "other 2", "other 3", "other 4"); // made in the freed strings' place
        using (var fs = File.OpenRead(path)) M.CPositionDropPlanElementArray_Serialize(back, M.CArchive_New(fs, 1));
        Equal((2, "||||20 15.0 N|150 30.0 W|XBT-1|T-5|"), (I(back, 8), T((CStringT*)I(back, 4), 8)));
        M.CPositionDropPlanElementArray_RemoveAll(back);
        CStringArray* sa = (CStringArray*)N(20), copy = (CStringArray*)N(20); var ms = new MemoryStream();
        // RemoveAll on back zeroes its data, size and capacity. Add answers the index of the
        // element it appends: 0, then 1.
        Equal(("0,0,0", 0, 1), (J<int>((byte*)back + 4, 3), M.CStringArray_Add(sa, S("x")), M.CStringArray_Add(sa, S("yz"))));
        M.CStringArray_Serialize(sa, M.CArchive_New(ms, 0));
        ms.Position = 0;
        M.CStringArray_Serialize(copy, M.CArchive_New(ms, 1));
        M.CStringArray_RemoveAll(sa);
        // The loaded copy gets both strings and size 2, while sa owns nothing again after
        // RemoveAll.
        Equal((2, "x|yz|", "0,0,0"), (I(copy, 8), T((void*)I(copy, 4), 2), J<int>((byte*)sa + 4, 3)));
        CStringT* s = S("a", "b", "c", "d"), t = S("a", "b", "c", "d");
        // Starting from a, b, c, d, Copy shifts slots 1..3 left to give b, c, d, d and returns s +
        // 3. CopyBackward moves t[0..2] right to give a, a, b, c and returns t + 1.
        True(M.std_Copy(s + 1, s + 4, s) == s + 3 && M.std_CopyBackward(t, t + 3, t + 4) == t + 1);
        Equal("b|c|d|d|a|a|b|c|", T(s, 4) + T(t, 4));
        M.std_DestroyRange(null, t, t + 2);
        // DestroyRange leaves the first two slots of t with a zero pointer word.
        Equal(0, I(t) | I(t, 4));
        M.std_Construct(null, t, s);
        // Constructing t[0] from s[0] gives "b". t[1] stays destroyed and prints empty, and t[2]
        // still holds b.
        Equal("b||b|", T(t, 3));
        var v = V((int)t, (int)(t + 4));
        // A second Tidy on a vector that is already released must keep it zeroed.
        M.std_Tidy((vector_CString*)v); M.std_Tidy((vector_CString*)v);
        Equal("0,0,0", Z(v));
    }

    [Fact]
    public void OtherVectorsIterateCountReserveReleaseAndCopy()
    {
        // v's first and last are 100 and 140 and its word at offset 0 is 77. c receives an 8-byte
        // iterator.
        byte* v = V(100, 140), c = N(8); Set(v, 77);
        Action[] b = { () => M.std_vector_CodeTable_Begin((vector_CodeTable*)v, (vector_CodeTable_iterator*)c), () => M.std_vector_FM94Elem_ptr_Begin((vector_FM94Elem_ptr*)v, (vector_FM94Elem_ptr_iterator*)c), () => M.std_vector_FXY22042S_Begin((vector_FXY22042S*)v, (vector_FXY22042S_iterator*)c), () => M.std_vector_DepTemp_Begin((vector_DepTemp*)v, (vector_DepTemp_iterator*)c), () => M.std_vector_float_Begin((vector_float*)v, (vector_float_iterator*)c) },
            e = { () => M.std_vector_t_FLOATPOINT_End((vector_t_FLOATPOINT*)v, (vector_t_FLOATPOINT_iterator*)c), () => M.std_vector_CodeTable_End((vector_CodeTable*)v, (vector_CodeTable_iterator*)c), () => M.std_vector_FM94Elem_ptr_End((vector_FM94Elem_ptr*)v, (vector_FM94Elem_ptr_iterator*)c), () => M.std_vector_FXY22042S_End((vector_FXY22042S*)v, (vector_FXY22042S_iterator*)c), () => M.std_vector_DepTemp_End((vector_DepTemp*)v, (vector_DepTemp_iterator*)c), () => M.std_vector_float_End((vector_float*)v, (vector_float_iterator*)c) };
        // Every Begin fills the iterator with the vector's word at offset 0 followed by first;
        // every End gives that word followed by last.
        foreach (var f in b) { f(); Equal("77,100", J<int>(c, 2)); }
        foreach (var f in e) { f(); Equal("77,140", J<int>(c, 2)); }
        // The 40 bytes between first and last hold ten 4-byte pointers.
        Equal(10u, M.std_vector_FM94Elem_ptr_Size((vector_FM94Elem_ptr*)v));
        Set(v + 12, 140, 100);
        // With first (140) above last (100), every Begin and End must throw
        // InvalidOperationException.
        foreach (var f in b) Throws<IOE>(f);
        foreach (var f in e) Throws<IOE>(f);
        // Three const iterators of two words each: (77, 100), (77, 104) and (78, 100).
        var i = (vector_t_FLOATPOINT_const_iterator*)N(24); Set(i, 77, 100, 77, 104, 78, 100);
        // Iterators with the same first word compare by their pointer word. Comparing iterators
        // whose first words differ (77 and 78) throws.
        True(M.std_vector_t_FLOATPOINT_const_iterator_NotEquals(i, i + 1) && !M.std_vector_t_FLOATPOINT_const_iterator_NotEquals(i, i));
        Throws<IOE>(() => M.std_vector_t_FLOATPOINT_const_iterator_NotEquals(i, i + 2));
        Set(v + 12, 0, 496);
        // A size of 2 over 496 bytes means 248 bytes per FXY22042S.
        Equal(2u, M.std_vector_FXY22042S_Size((vector_FXY22042S*)v));
        // Buy allocates room for the given count and answers whether it did. Afterwards end minus
        // last gives that room in bytes: 3 pointers take 12 and 2 FXY22042S take 496. Tidy after
        // each Buy zeroes first, last and end.
        var log = $"{M.std_vector_FM94Elem_ptr_Buy((vector_FM94Elem_ptr*)v, 3)}{I(v, 20) - I(v, 16)}"; M.std_vector_FM94Elem_ptr_Tidy((vector_FM94Elem_ptr*)v);
        log += $"{Z(v)}{M.std_vector_FXY22042S_Buy((vector_FXY22042S*)v, 2)}{I(v, 20) - I(v, 16)}"; M.std_vector_FXY22042S_Tidy((vector_FXY22042S*)v);
        // Buy with a count of 0 answers False. Five DepTemp take 40 bytes, 8 each.
        log += $"{Z(v)}{M.std_vector_DepTemp_Buy((vector_DepTemp*)v, 0)}{M.std_vector_DepTemp_Buy((vector_DepTemp*)v, 5)}{I(v, 20) - I(v, 16)}"; M.std_vector_DepTemp_Tidy((vector_DepTemp*)v);
        Equal("True120,0,0True4960,0,0FalseTrue400,0,0", log + Z(v));
        var o = typeof(ArgumentOutOfRangeException);
        // Each count pushes its byte size to at least 2^32: 2^30 × 4, 17318417 × 248 = 4294967416,
        // and 2^29 × 8. All three must throw ArgumentOutOfRangeException.
        Throws(o, () => M.std_vector_FM94Elem_ptr_Buy((vector_FM94Elem_ptr*)v, 1u << 30)); Throws(o, () => M.std_vector_FXY22042S_Buy((vector_FXY22042S*)v, 17318417)); Throws(o, () => M.std_vector_DepTemp_Buy((vector_DepTemp*)v, 1u << 29));
        // A CProfile is three strings (12 bytes), so the nine strings give p[0] = a,b,c, p[1] =
        // d,e,f and p[2] = g,h,i.
        CProfile* p = (CProfile*)S("a", "b", "c", "d", "e", "f", "g", "h", "i"), r = (CProfile*)N(12);
        v = V((int)p, (int)(p + 2));
        M.std_vector_CProfile_PopBack((vector_CProfile*)v);
        // PopBack moves last from p + 2 to p + 1 and destroys p[1], whose first string word then
        // reads zero.
        Equal(((int)(p + 1), 0), (I(v, 16), I(p + 1)));
        Set(v + 16, (int)p);
        M.std_vector_CProfile_PopBack((vector_CProfile*)v);
        // With first equal to last, PopBack leaves last at p. CopyBackward of p[0..1] ending at p
        // + 3 puts the destroyed p[1] into p[2] and a,b,c into p[1], then returns p + 1.
        True(I(v, 16) == (int)p && M.std_CopyBackward_CProfile(p, p + 2, p + 3) == p + 1);
        M.std_allocator_CProfile_Construct(null, r, p + 1);
        // p now prints a,b,c twice followed by three empty strings. r, constructed from p[1],
        // holds a,b,c.
        Equal("a|b|c|a|b|c||||a|b|c|", T(p, 9) + T(r, 3));
        var x = (long*)N(40); x[0] = 1; x[1] = 2; x[3] = 7; x[4] = 8;
        // x[0..1] = 1, 2 are the vector's elements, with room for three; x[3..4] = 7, 8 is the
        // source range. Only each iterator's second word, its pointer, is set: w points at x[1],
        // and f0..f1 spans x[3] to x[5].
        vector_t_FLOATPOINT_const_iterator w = default; vector_t_FLOATPOINT_iterator f0 = default, f1 = default; ((int*)&w)[1] = (int)(x + 1); ((int*)&f0)[1] = (int)(x + 3); ((int*)&f1)[1] = (int)(x + 5);
        M.std_vector_t_FLOATPOINT_Insert((vector_t_FLOATPOINT*)(v = V((int)x, (int)(x + 2), (int)(x + 3))), w, f0, f1);
        // Inserting two values at position 1 of a two-element vector with room for three must
        // reallocate. The new buffer reads 1, 7, 8, 2.
        Equal("1,7,8,2", J<long>((void*)I(v, 12), 4));
    }

    [Fact]
    public void GeometryCentresOffsetsInflatesMovesAndPosts()
    {
        // A CRect is four ints: left, top, right, bottom.
        var r = (CRect*)N(16); var pt = N(8); var view = (CWnd*)Running.View; Set(r, 0, 0, 5, 3);
        // The centre of 0,0,5,3 is (5/2, 3/2) = (2, 1) with integer division. Offsetting by 1, 2
        // then gives 1,2,6,5.
        M.CRect_CenterPoint(r, (CPoint*)pt); M.CRect_OffsetRect(r, 1, 2);
        var log = J<int>(pt, 2) + " " + J<int>(r, 4);
        // Inflating by 1, 2, 3, 4 on left, top, right and bottom gives 0,0,9,9, and deflating by
        // the same amounts restores 1,2,6,5.
        M.CRect_InflateRect(r, 1, 2, 3, 4); log += " " + J<int>(r, 4);
        M.CRect_DeflateRect(r, 1, 2, 3, 4); log += " " + J<int>(r, 4);
        Equal("2,1 1,2,6,5 0,0,9,9 1,2,6,5", log);
        Set(r, 10, 20, 110, 70); Set((byte*)view + 196, 7);
        // The rectangle 10,20,110,70 becomes a window at 10, 20, 100 wide and 50 high.
        M.CWnd_MoveWindow(view, (tagRECT*)r, 1);
        var h = M.Wnd_Get(Running.Hwnd(view));
        Equal((10, 20, 100, 50), (h.Left, h.Top, h.Right - h.Left, h.Bottom - h.Top));
        // PostMessage only queues command 1506: it answers 1, and the view's word at offset 196
        // keeps its 7 until the queue is pumped, after which the word reads 0.
        Equal((1, 7), (M.CWnd_PostMessage(view, M.WM_COMMAND, 1506, 0), I(view, 196)));
        M.AfxPumpMessages();
        Equal(0, I(view, 196));
    }

    [Fact]
    public void DrawingHelpersPassTheDeviceContextHandleOn()
    {
        // dc is a 16-byte CDC, r a rectangle, z a size, and s the text of a ten-character string.
        var dc = (CDC*)N(16); var r = (tagRECT*)N(16); var z = (CSize*)N(8); var s = (sbyte*)I(S("abcdefghij"));
        Set(dc, 0, 0, 9);
        // With word 4 zero and word 8 set to 9, GetDeviceCaps with index 8 answers 1280, while
        // TextOut answers 0.
        Equal((1280, 0), (M.CDC_GetDeviceCaps(dc, 8), M.CDC_TextOut(dc, 0, 0, s, 10)));
        Set(dc, 0, 5, 0); Set(r, 0, 0, 10, 10);
        // With word 4 set to 5 and word 8 cleared, the visibility, text and edge calls and a
        // BitBlt with no source all answer 1. A BitBlt with dc itself as the source answers 0.
        Equal((1, 1, 1, 0, 1), (M.CDC_PtVisible(dc, 9, 9), M.CDC_TextOut(dc, 0, 0, s, 1), M.CDC_DrawEdge(dc, r, 10, 0x200F), M.CDC_BitBlt(dc, 0, 0, 9, 9, null, 0, 0, 0xCC0020), M.CDC_BitBlt(dc, 0, 0, 9, 9, dc, 0, 0, 0xCC0020)));
        M.CDC_TabbedTextOut(dc, z, 0, 0, s, 10, 0, null, 0);
        // DrawEdge leaves r as it was. The tabbed text's extent of 80 by 20 comes to 8 units per
        // character over the ten characters.
        Equal("0,0,10,10 80,20", J<int>(r, 4) + " " + J<int>(z, 2));
    }

    [Fact]
    public void LinePlotCountsSeriesKeepsNightModeAndErasesItsBackground()
    {
        // The words at offsets 1220 and 1224 are the series vector's first and last, and byte 1232
        // is the night-mode flag.
        var lp = N(1240); var l = (CLinePlot*)lp; Set(lp + 1220, 1000, 1168); lp[1232] = 2;
        // 168 bytes between first and last count as 2 series of 84 bytes each, and the flag byte 2
        // reads as true.
        Equal((2, true), (M.CLinePlot_GetCount(l), M.CLinePlot_GetNightMode(l)));
        M.CLinePlot_SetNightMode(l, false);
        False(M.CLinePlot_GetNightMode(l));
        M.CLinePlot_SetNightMode(l, true);
        True(M.CLinePlot_GetNightMode(l));
        *(int*)l = M.AfxMakeVtbl(&M.CWnd_DoDataExchange, (delegate*<CWnd*, AFX_MSGMAP*>)(delegate*<CLinePlot*, AFX_MSGMAP*>)&M.CLinePlot_GetMessageMap);
        // The object's first word now points at a table whose message-map slot is
        // CLinePlot_GetMessageMap, so dispatch through the attached window finds the line plot's
        // map. SendMessageA answers the handler's 1.
        Equal(1, M.SendMessageA(M.Wnd_Attach((CWnd*)l, 0, 0), M.WM_ERASEBKGND, 77, 0)); // routed to CLinePlot_OnEraseBkgnd
    }
}
