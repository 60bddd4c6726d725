/*
 * Support routines for several MFC dialogs (CDistanceDropPlanDlg, the latitude and longitude entry
 * dialogs, CDropPlanStatusDlg, CDropPlanErrorsDlg and CGraphSetupDlg), together with the vector,
 * array, rect, device-context and window helpers they rely on. Every routine works on raw pointers
 * and reads or writes fields at fixed byte offsets inside the object passed in, so those offsets
 * must match the layouts the rest of the program allocates. The dialog code follows the MFC
 * pattern: DoDataExchange ties control IDs to member fields, and handlers call CWnd_UpdateData
 * with 1 to pull control values into fields, act on them, then sometimes call it with 0 to push
 * fields back. Double vectors are kept as first, last and end pointers, and
 * std_vector_double_Assign chooses between overwriting, appending and reallocating through copy
 * helpers that each return the end of what they wrote. Plan elements are serialized as groups of
 * four CStrings handed to the CString array serializer in bounded chunks.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies 24-byte elements forward from [_First, _Last) to _Dest with std_vector_double_Assign and returns the end
    /// of the written range. For example, 3 elements give _Dest + 72.
    /// </summary>
    internal unsafe static std.vector_double* std_Copy_vector_double(std.vector_double* _First, std.vector_double* _Last, std.vector_double* _Dest)
    {
        // The end pointer is computed before any copying: the byte span is divided by 24 and
        // multiplied back, so a span that is not a multiple of 24 is rounded down to whole
        // elements. For example, a span of 72 bytes gives _Dest + 72.
        std.vector_double* result = (std.vector_double*)(((long)_Last - (long)_First) / 24 * 24 + (long)_Dest);
        std.vector_double* source = _First;
        if (_First != _Last)
        {
            // destOffset is the byte distance between the two ranges, so destOffset + source is the
            // destination slot that matches source.
            std.vector_double* destOffset = (std.vector_double*)((long)_Dest - (long)_First);
            do
            {
                std_vector_double_Assign((std.vector_double*)((long)destOffset + (long)source), source);
                source = (std.vector_double*)((long)source + 24);
            }
            while ((long)source != (long)_Last);
        }
        return result;
    }

    /// <summary>
    /// Backward counterpart of std_Copy_vector_double, where _Dest is the end of the destination.
    /// It returns the start of the written range, for example _Dest - 72 for 3 elements. Because it
    /// walks from the last element down, the destination may overlap the source at a higher
    /// address: each source slot is read before any write can reach it.
    /// </summary>
    internal unsafe static std.vector_double* std_CopyBackward_vector_double(std.vector_double* _First, std.vector_double* _Last, std.vector_double* _Dest)
    {
        std.vector_double* result = (std.vector_double*)((long)_Dest - ((long)_Last - (long)_First) / 24 * 24);
        std.vector_double* source = _Last;
        if (_First != _Last)
        {
            // destOffset is the byte distance from the source end to the destination end, so
            // destOffset + source is the destination slot matching source.
            std.vector_double* destOffset = (std.vector_double*)((long)_Dest - (long)_Last);
            do
            {
                // The pointer is stepped down before the assignment, so the first element copied
                // is the one just before _Last and the loop ends after copying _First.
                source = (std.vector_double*)((long)source - 24);
                std_vector_double_Assign((std.vector_double*)((long)destOffset + (long)source), source);
            }
            while ((long)source != (long)_First);
        }
        return result;
    }

    /// <summary>
    /// The int at +8 holds the current size and the int at +4 the data pointer. A negative index
    /// throws, and an index at or past the size grows the array to nIndex + 1 first. For example,
    /// with size 3 and nIndex 5, SetSize(6) runs and the element is written at data + 80.
    /// </summary>
    internal unsafe static void CDistanceDropPlanElementArray_SetAtGrow(CDistanceDropPlanElementArray* array, int nIndex, CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT* newElement)
    {
        if (nIndex < 0)
            AfxThrowInvalidArgException();
        // SetSize must run before the data pointer is read below, because growing can move the
        // data to a new buffer.
        if (nIndex >= ((int*)((long)array + 8L))[0])
            CDistanceDropPlanElementArray_SetSize(array, nIndex + 1, -1);
        // Elements are 16 bytes: four string fields at +0, +4, +8 and +12, assigned one by one
        // through CString_Assign.
        CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT* element = (CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT*)(nIndex * 16 + ((int*)((long)array + 4L))[0]);
        CString_Assign((ATL.CStringT*)element, (ATL.CStringT*)newElement);
        CString_Assign((ATL.CStringT*)((long)element + 4), (ATL.CStringT*)((long)newElement + 4));
        CString_Assign((ATL.CStringT*)((long)element + 8), (ATL.CStringT*)((long)newElement + 8));
        CString_Assign((ATL.CStringT*)((long)element + 12), (ATL.CStringT*)((long)newElement + 12));
    }

    /// <summary>
    /// A zero count is accepted even with a null pointer, and in that case neither branch loops.
    /// Each element is passed to CStringArray_SerializeElements as four consecutive CStrings, so
    /// both directions request chunk * 4 strings and then advance the pointer by chunk * 16 bytes.
    /// </summary>
    internal unsafe static void CDistanceDropPlan_SerializeElements(CArchive* ar, CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        // Bit 0 of the archive mode word at +24 picks the direction. When it is clear, each
        // element's four CStrings are written as strings; when it is set, they are read back.
        if ((int)(((int*)((long)ar + 24L))[0] & 1) == 0)
        {
            uint toStore = (uint)nCount;
            CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT* storeAt = pElements;
            if (nCount != 0)
            {
                do
                {
                    uint storeChunk;
                    // The chunk is capped at 134217727 elements so that the byte step 134217727 *
                    // 16 = 2147483632 still fits in an int. For example, a count of 300000000 is
                    // handled as 134217727, 134217727 and then 31564546.
                    if (toStore < 134217727u)
                    {
                        storeChunk = toStore;
                    }
                    else
                    {
                        storeChunk = 134217727u;
                    }

                    uint storeBytes = storeChunk * 16u;
                    // The cast of storeAt to int passes the element address as a 32-bit value, so
                    // this path depends on element addresses fitting in 32 bits.
                    CStringArray_SerializeElements(ar, (int)storeAt, (int)storeChunk * 4);
                    toStore -= storeChunk;
                    storeAt = (CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT*)((int)storeBytes + (long)storeAt);
                }
                while (!(toStore <= 0u));
            }
        }
        else
        {
            uint toLoad = (uint)nCount;
            CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT* loadAt = pElements;
            if (nCount != 0)
            {
                do
                {
                    uint loadChunk;
                    // The same cap as the store branch, so that loadChunk * 16 and loadChunk * 4
                    // stay within int range.
                    if (toLoad < 134217727u)
                    {
                        loadChunk = toLoad;
                    }
                    else
                    {
                        loadChunk = 134217727u;
                    }

                    uint loadBytes = loadChunk * 16u;
                    // A short archive raises archive exception 3, and the remaining elements are
                    // not filled.
                    CStringArray_SerializeElements(ar, (int)loadAt, (int)loadChunk * 4);

                    toLoad -= loadChunk;
                    loadAt = (CDistanceDropPlan.DISTANCE_DROP_PLAN_ELEMENT*)((int)loadBytes + (long)loadAt);
                }
                while (!(toLoad <= 0u));
            }
        }
    }

    /// <summary>
    /// Assigns the double buffer of _Right to vector. Each holds first, last and end pointers at +12,
    /// +16 and +20, and element counts are byte differences shifted right by 3.
    /// </summary>
    internal unsafe static std.vector_double* std_vector_double_Assign(std.vector_double* vector, std.vector_double* _Right)
    {
        if (vector != _Right)
        {
            // Positions are held as 32-bit ints, and srcSize is the source's byte span shifted
            // right by 3, which is its number of doubles.
            int srcLast = ((int*)((long)_Right + 16L))[0];
            int srcFirst = ((int*)((long)_Right + 12L))[0];
            int srcSize = (srcLast - srcFirst) >> 3;
            if (srcSize == 0)
            {
                // An empty source empties this vector through std_vector_double_Clear and leaves
                // the other buffers untouched.
                std_vector_double_Clear(vector);
            }
            else
            {
                int first = ((int*)((long)vector + 12L))[0];
                int size = (((int*)((long)vector + 16L))[0] - first) >> 3;
                uint srcCount = (uint)srcSize;
                // This branch handles a source that fits in the current size. The doubles are
                // copied over the start of the buffer and last is set to first + srcSize * 8. For
                // example, with size 5 and a source of 3, last ends at first + 24 and the two
                // trailing values are dropped.
                if (srcCount <= (uint)size)
                {
                    std_Copy_double((double*)srcFirst, (double*)srcLast, (double*)first);
                    ((int*)((long)vector + 16L))[0] = ((((int*)((long)_Right + 16L))[0] - ((int*)((long)_Right + 12L))[0]) >> 3) * 8 + ((int*)((long)vector + 12L))[0];
                }
                else
                {
                    int capacity = 0;
                    // A null first means no buffer exists, so the capacity stays 0 and the
                    // allocation branch below is taken.
                    if (first != 0)
                    {
                        capacity = (((int*)((long)vector + 20L))[0] - first) >> 3;
                    }

                    // The source fits in capacity but not in size. The size existing slots are
                    // overwritten, then the rest is appended after the old last. For example, with
                    // size 2, capacity 4 and a source of 3, two doubles are copied over, one is
                    // appended, and last ends at first + 24.
                    if (srcCount <= (uint)capacity)
                    {
                        int copyFrom = ((int*)((long)_Right + 12L))[0];
                        // appendFrom marks the point in the source just past the part that
                        // overwrites the existing size slots. std_vector_double_Ucopy then writes
                        // the remainder starting at the old last and returns the new last.
                        double* appendFrom = (double*)(size * 8 + copyFrom);
                        std_Copy_double((double*)copyFrom, appendFrom, (double*)first);
                        ((int*)((long)vector + 16L))[0] = (int)std_vector_double_Ucopy(vector, appendFrom, (double*)((int*)((long)_Right + 16L))[0], (double*)((int*)((long)vector + 16L))[0]);
                    }
                    else
                    {
                        // The capacity is too small: the old buffer is freed before std_vector_double_Buy allocates
                        // newCapacity slots, then the whole source is copied in.
                        if (first != 0)
                        {
                            delete((void*)first);
                        }

                        // The new capacity equals the source size exactly, so no spare room is
                        // left after this assignment.
                        uint newCapacity = (uint)((((int*)((long)_Right + 16L))[0] - ((int*)((long)_Right + 12L))[0]) >> 3);
                        // The copy runs and last is set only if std_vector_double_Buy reports
                        // success.
                        if (std_vector_double_Buy(vector, newCapacity))
                        {
                            ((int*)((long)vector + 16L))[0] = (int)std_vector_double_Ucopy(vector, (double*)((int*)((long)_Right + 12L))[0], (double*)((int*)((long)_Right + 16L))[0], (double*)((int*)((long)vector + 12L))[0]);
                        }
                    }
                }
            }
        }

        return vector;
    }

    /// <summary>
    /// Constructs in place with std_vector_double_Construct. If that throws, the finally block frees _Ptr so the memory is
    /// not leaked; a null _Ptr skips construction.
    /// </summary>
    internal unsafe static void std_allocator_vector_double_Construct(std.allocator_vector_double* allocator, std.vector_double* _Ptr, std.vector_double* _Val)
    {
        // memory keeps the original pointer for the two-argument delete in the finally block.
        std.vector_double* memory = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                std_vector_double_Construct(_Ptr, _Val);
            }

            // done is set only after construction returns, so the finally block frees memory only
            // when std_vector_double_Construct throws.
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)memory, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Stores *_Val into _Count consecutive doubles starting at _Ptr and returns _Ptr + _Count * 8.
    /// For example, a count of 3 fills three slots and returns _Ptr + 24, while a count of 0 writes
    /// nothing and returns _Ptr.
    /// </summary>
    internal unsafe static double* std_vector_double_Ufill(std.vector_double* vector, double* _Ptr, uint _Count, double* _Val)
    {
        uint remaining = _Count;
        double* dest = _Ptr;
        if (0u < _Count)
        {
            do
            {
                *dest = *_Val;
                remaining -= 1u;
                dest = (double*)((long)dest + 8);
            }
            while (remaining > 0u);
        }

        return (double*)((int)(_Count * 8u) + (long)_Ptr);
    }

    internal unsafe static double* std_Copy_double(double* _First, double* _Last, double* _Dest)
    {
        // The element count is the byte span shifted right by 3, and the result pointer is _Dest
        // plus that many doubles. memmove_s is used with the same size for the buffer and the
        // copy, which allows the source and destination to overlap.
        int count = (int)(((long)_Last - (long)_First) >> 3);
        int byteCount = count * 8;
        double* result = (double*)(byteCount + (long)_Dest);
        if (count > 0)
        {
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
        }

        return result;
    }

    /// <summary>
    /// Same as std_Copy_double, but used by std_vector_double_Assign to write past the old last
    /// into unused capacity. The returned end pointer becomes the vector's new last.
    /// </summary>
    internal unsafe static double* std_vector_double_Ucopy(std.vector_double* vector, double* _First, double* _Last, double* _Ptr)
    {
        uint count = (uint)(int)(((long)_Last - (long)_First) >> 3);
        int byteCount = (int)count * 8;
        double* result = (double*)(byteCount + (long)_Ptr);
        if (count > 0u)
        {
            memmove_s((void*)_Ptr, (uint)byteCount, (void*)_First, (uint)byteCount);
        }

        return result;
    }

    /// <summary>
    /// The window handle is read from +32 of the control object, the same offset CWnd_PostMessage
    /// uses. Message 334 is sent with nSelect as wParam, and SendMessageA's result is returned
    /// unchanged.
    /// </summary>
    internal unsafe static int CComboBox_SetCurSel(CComboBox* comboBox, int nSelect)
    {
        return SendMessageA(((int*)((long)comboBox + 32L))[0], 334u, (uint)nSelect, 0);
    }

    internal unsafe static CRuntimeClass* CDistanceDropPlanDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// Most bound controls are followed 88 bytes later by the next control, and the value that
    /// DDX_Text, DDX_Check or DDX_Radio fills sits 84 bytes after its control. For example, the
    /// control for 1190 is at 200 and its string is at 284. Controls 1375, 1376, 1193, 1196 and
    /// 1378 are bound only as controls.
    /// </summary>
    internal unsafe static void CDistanceDropPlanDlg_DoDataExchange(CDistanceDropPlanDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1375, (CWnd*)((long)(IntPtr)dialog + 1344L));
        DDX_Control(pDX, 1376, (CWnd*)((long)dialog + 116L));
        DDX_Control(pDX, 1190, (CWnd*)((long)(IntPtr)dialog + 200L));
        DDX_Text(pDX, 1190, (ATL.CStringT*)((long)(IntPtr)dialog + 284L));
        DDX_Control(pDX, 1194, (CWnd*)((long)(IntPtr)dialog + 288L));
        DDX_Text(pDX, 1194, (ATL.CStringT*)((long)(IntPtr)dialog + 372L));
        DDX_Control(pDX, 1187, (CWnd*)((long)(IntPtr)dialog + 376L));
        DDX_Text(pDX, 1187, (ATL.CStringT*)((long)(IntPtr)dialog + 460L));
        DDX_Control(pDX, 1193, (CWnd*)((long)(IntPtr)dialog + 464L));
        DDX_Control(pDX, 1196, (CWnd*)((long)(IntPtr)dialog + 552L));
        DDX_Control(pDX, 1197, (CWnd*)((long)(IntPtr)dialog + 640L));
        // In MFC, DDX_Radio is given the first button of a group and stores its zero-based index,
        // or -1 when no button is checked, in the int at 724.
        var nIDC = 1197;
        DDX_Radio(pDX, nIDC, (int*)((long)(IntPtr)dialog + 724L));
        DDX_Control(pDX, 1199, (CWnd*)((long)(IntPtr)dialog + 728L));
        DDX_Text(pDX, 1199, (ATL.CStringT*)((long)(IntPtr)dialog + 812L));
        DDX_Control(pDX, 1200, (CWnd*)((long)(IntPtr)dialog + 816L));
        DDX_Text(pDX, 1200, (ATL.CStringT*)((long)(IntPtr)dialog + 900L));
        DDX_Control(pDX, 1201, (CWnd*)((long)(IntPtr)dialog + 904L));
        DDX_Text(pDX, 1201, (ATL.CStringT*)((long)(IntPtr)dialog + 988L));
        DDX_Control(pDX, 1202, (CWnd*)((long)(IntPtr)dialog + 992L));
        DDX_Text(pDX, 1202, (ATL.CStringT*)((long)(IntPtr)dialog + 1076L));
        DDX_Control(pDX, 1170, (CWnd*)((long)(IntPtr)dialog + 1080L));
        DDX_Check(pDX, 1170, (int*)((long)(IntPtr)dialog + 1164L));
        DDX_Control(pDX, 1373, (CWnd*)((long)(IntPtr)dialog + 1168L));
        // The same scheme applies to the group starting at 1373, with its index kept at 1252.
        nIDC = 1373;
        DDX_Radio(pDX, nIDC, (int*)((long)(IntPtr)dialog + 1252L));
        DDX_Control(pDX, 1378, (CWnd*)((long)(IntPtr)dialog + 1256L));
    }

    internal unsafe static AFX_MSGMAP* CDistanceDropPlanDlg_GetMessageMap(CDistanceDropPlanDlg* dialog)
    {
        return CDistanceDropPlanDlg_GetThisMessageMap();
    }

    /// <summary>
    /// Returns 1 when the radio group at 1252 is on its first button; CDistanceDropPlanDlg_IsRadio1373Second checks for the second.
    /// </summary>
    internal unsafe static int CDistanceDropPlanDlg_IsRadio1373First(CDistanceDropPlanDlg* dialog)
    {
        int result = 0;
        if (((int*)((long)dialog + 1252L))[0] == 0)
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Returns 1 only when the int at 1252 equals 1. Unlike the 1197 pair, the 1373 checks never
    /// rewrite the stored index.
    /// </summary>
    internal unsafe static int CDistanceDropPlanDlg_IsRadio1373Second(CDistanceDropPlanDlg* dialog)
    {
        int result = 0;
        if (((int*)((long)dialog + 1252L))[0] == 1)
        {
            result = 1;
        }

        return result;
    }

    internal unsafe static int CDistanceDropPlanDlg_IsRadio1197First(CDistanceDropPlanDlg* dialog)
    {
        int result = 0;
        int choice = ((int*)((long)dialog + 724L))[0];
        // A -1 index leaves the field unchanged and returns 0. An index of 0 returns 1. Any other
        // index is overwritten with 1 and returns 0, so a value of 2 becomes 1, and a later
        // CDistanceDropPlanDlg_IsRadio1197Second call will then return 1.
        if (choice != -1)
        {
            if (choice == 0)
            {
                result = 1;
            }
            else
            {
                ((int*)((long)dialog + 724L))[0] = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Mirror of CDistanceDropPlanDlg_IsRadio1197First: returns 1 for index 1, and any other index except -1 is set to 0.
    /// </summary>
    internal unsafe static int CDistanceDropPlanDlg_IsRadio1197Second(CDistanceDropPlanDlg* dialog)
    {
        int result = 0;
        int choice = ((int*)((long)dialog + 724L))[0];
        // The same as the first-button check with the roles swapped. For example, a stored 0 or 2
        // is rewritten to 0 and the call returns 0.
        if (choice != -1)
        {
            if (choice == 1)
            {
                result = 1;
            }
            else
            {
                ((int*)((long)dialog + 724L))[0] = 0;
            }
        }

        return result;
    }

    /// <summary>
    /// The file path is the string at 284, bound to control 1190, and nothing happens if that file
    /// does not exist. Lines are copied to a temp file, skipping each line that contains
    /// "Resolution" followed by the current counter, which starts at 0 and goes up by one with each
    /// skipped line. For example, with the lines "Resolution0 a", "Resolution2 b" and "Resolution1
    /// c", the first and third are removed and the second is kept. The temp file then overwrites
    /// the original.
    /// </summary>
    internal unsafe static void CDistanceDropPlanDlg_RemoveResolutionLines(CDistanceDropPlanDlg* dialog)
    {
        if (System.IO.File.Exists(new string(CString_GetString((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 284L)))))
        {
            string tempPath = System.IO.Path.GetTempFileName();
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(tempPath);
            System.IO.StreamReader streamReader = null;
            try
            {
                streamReader = new System.IO.StreamReader(new string(CString_GetString((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 284L))));
                int nextIndex = 0;
                if (!streamReader.EndOfStream)
                {
                    do
                    {
                        string line = streamReader.ReadLine();
                        int dropIndex = nextIndex;
                        // Contains matches substrings, so while the counter is 1 a line containing
                        // "Resolution12" also matches and is dropped.
                        if (!line.Contains("Resolution" + dropIndex.ToString()))
                        {
                            streamWriter.WriteLine(line);
                        }
                        else
                        {
                            nextIndex = nextIndex + 1;
                        }
                    }
                    while (!streamReader.EndOfStream);
                }

                // Both streams are closed before the copy so that the temp file holds everything
                // written and the original file is no longer held open when it is overwritten.
                streamReader.Close();
                if (streamReader != null)
                {
                    ((IDisposable)streamReader).Dispose();
                }

                streamWriter.Close();
                if (streamWriter != null)
                {
                    ((IDisposable)streamWriter).Dispose();
                }

                System.IO.File.Copy(tempPath, new string(CString_GetString((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 284L))), overwrite: true);
            }
            catch
            {
                // A failed open, read or copy releases both files and the temp file before it goes on.
                streamReader?.Dispose();
                streamWriter.Dispose();
                System.IO.File.Delete(tempPath);
                throw;
            }

            // The temp file from GetTempFileName is removed once its content has been copied over
            // the original.
            if (System.IO.File.Exists(tempPath))
            {
                System.IO.File.Delete(tempPath);
            }
        }
    }

    internal unsafe static void CDistanceDropPlanDlg_OnSelchangeCombo1196(CDistanceDropPlanDlg* dialog)
    {
        // Pulling control values in first means that the later UpdateData(0) writes the -1 index
        // and the other current fields back to the controls.
        CWnd_UpdateData((CWnd*)(IntPtr)dialog, 1);
        // 327 is CB_GETCURSEL, so the reset below runs only when the first entry of the control at
        // 552 is selected. Writing -1 clears the radio choice, so CDistanceDropPlanDlg_IsRadio1197First and CDistanceDropPlanDlg_IsRadio1197Second both return 0
        // afterwards.
        if (SendMessageA(((int*)((long)dialog + 584L))[0], 327u, 0u, 0) == 0)
        {
            ((int*)((long)dialog + 724L))[0] = -1;
            // These five controls (the edits bound to 1199 through 1202 and the check box 1170)
            // are only disabled here. Selecting any other entry leaves their state as it was.
            CWnd_EnableWindow((CWnd*)((long)(IntPtr)dialog + 728L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 816L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 904L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 992L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 1080L), 0);
        }

        // Pushing the fields back shows the cleared radio group when the reset ran. Otherwise it
        // redisplays the values that were just read.
        CWnd_UpdateData((CWnd*)(IntPtr)dialog, 0);
    }

    internal unsafe static void CDistanceDropPlanDlg_OnClickedCheck1170(CDistanceDropPlanDlg* dialog)
    {
        // UpdateData(1) runs first so that the int at 1164 holds the check box's current state
        // before it is tested.
        CWnd_UpdateData((CWnd*)(IntPtr)dialog, 1);
        // The check box value at 1164 decides the argument passed to CWnd_EnableWindow for the four text fields:
        // 0 when it is unchecked, 1 when it is checked.
        if (((int*)((long)dialog + 1164L))[0] == 0)
        {
            CWnd_EnableWindow((CWnd*)((long)(IntPtr)dialog + 728L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 816L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 904L), 0);
            CWnd_EnableWindow((CWnd*)((long)dialog + 992L), 0);
        }
        else
        {
            CWnd_EnableWindow((CWnd*)((long)(IntPtr)dialog + 728L), 1);
            CWnd_EnableWindow((CWnd*)((long)dialog + 816L), 1);
            CWnd_EnableWindow((CWnd*)((long)dialog + 904L), 1);
            CWnd_EnableWindow((CWnd*)((long)dialog + 992L), 1);
        }
    }

    internal unsafe static void CDistanceDropPlanDlg_OnDropdownCombo1378(CDistanceDropPlanDlg* dialog)
    {
        // The handle at 1288 is the control object at 1256 plus the window-handle offset 32.
        // Message 324 is sent for each index from the result of message 326 minus one down to 0.
        // For example, a result of 3 sends indices 2, 1 and 0, and a result of 0 or less sends
        // nothing.
        int item = SendMessageA(((int*)((long)dialog + 1288L))[0], 326u, 0u, 0) - 1;
        if (item >= 0)
        {
            do
            {
                SendMessageA(((int*)((long)dialog + 1288L))[0], 324u, (uint)item, 0);
                item = item - 1;
            }
            while (item >= 0);
        }
    }

    internal unsafe static void CDistanceDropPlanDlg_OnSelchangeCombo1378(CDistanceDropPlanDlg* dialog)
    {
        // The same handle at 1288, and the selection index returned by message 327 is stored in
        // the int at 1340.
        var hwnd = ((int*)((long)dialog + 1288L))[0];
        ((int*)((long)dialog + 1340L))[0] = SendMessageA(hwnd, 327u, 0u, 0);
    }

    internal unsafe static CRuntimeClass* CDistanceDropPlanLatitudeDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// Degrees are limited to 2 characters and minutes to 5 by DDV_MaxChars. The direction string
    /// at 376 and the distance string at 464, bound to control 1377, have no length limit.
    /// </summary>
    internal unsafe static void CDistanceDropPlanLatitudeDlg_DoDataExchange(CDistanceDropPlanLatitudeDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1066, (CWnd*)((long)(IntPtr)dialog + 116L));
        CDistanceDropPlanLatitudeDlg* latDegrees = (CDistanceDropPlanLatitudeDlg*)((long)(IntPtr)dialog + 200L);
        DDX_Text(pDX, 1066, (ATL.CStringT*)(IntPtr)latDegrees);
        DDV_MaxChars(pDX, (ATL.CStringT*)(IntPtr)latDegrees, 2);
        DDX_Control(pDX, 1067, (CWnd*)((long)(IntPtr)dialog + 204L));
        CDistanceDropPlanLatitudeDlg* latMinutes = (CDistanceDropPlanLatitudeDlg*)((long)(IntPtr)dialog + 288L);
        DDX_Text(pDX, 1067, (ATL.CStringT*)(IntPtr)latMinutes);
        DDV_MaxChars(pDX, (ATL.CStringT*)(IntPtr)latMinutes, 5);
        DDX_Control(pDX, 1068, (CWnd*)((long)(IntPtr)dialog + 292L));
        DDX_Text(pDX, 1068, (ATL.CStringT*)((long)(IntPtr)dialog + 376L));
        DDX_Control(pDX, 1377, (CWnd*)((long)(IntPtr)dialog + 380L));
        DDX_Text(pDX, 1377, (ATL.CStringT*)((long)(IntPtr)dialog + 464L));
    }

    internal unsafe static AFX_MSGMAP* CDistanceDropPlanLatitudeDlg_GetMessageMap(CDistanceDropPlanLatitudeDlg* dialog)
    {
        return CDistanceDropPlanLatitudeDlg_GetThisMessageMap();
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_Set_DD(CDistanceDropPlanLatitudeDlg* dialog, ATL.CStringT* sLatDD)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 200L), sLatDD);
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_Set_MMMM(CDistanceDropPlanLatitudeDlg* dialog, ATL.CStringT* sLatMMMM)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 288L), sLatMMMM);
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_Set_Dir(CDistanceDropPlanLatitudeDlg* dialog, ATL.CStringT* sLatDir)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 376L), sLatDir);
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_Set_DistanceBetweenDrops(CDistanceDropPlanLatitudeDlg* dialog, ATL.CStringT* DistanceBetweenDrops)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 464L), DistanceBetweenDrops);
    }

    /// <summary>
    /// The string at 468 is not bound in DoDataExchange, so this setter is the only code shown that
    /// fills it.
    /// </summary>
    internal unsafe static void CDistanceDropPlanLatitudeDlg_Set_Operation(CDistanceDropPlanLatitudeDlg* dialog, ATL.CStringT* sOperation)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 468L), sOperation);
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_OnValidateCoordinates(CDistanceDropPlanLatitudeDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)(IntPtr)dialog, 1);
        // Unlike CDistanceDropPlanLongitudeDlg_IsInputComplete, this does not test the distance field at 464. CDialog_OnOK is reached when CString_IsEmpty is
        // false for degrees, minutes and direction.
        if (!CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 200L)) && !CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 288L)) && !CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 376L)))
        {
            CDialog_OnOK((CDialog*)(IntPtr)dialog);
        }
    }

    /// <summary>
    /// Focus moves to the control at 380, bound to 1377. The distance handler below targets the
    /// same control, so leaving the distance field puts focus straight back on it.
    /// </summary>
    internal unsafe static void CDistanceDropPlanLatitudeDlg_OnKillfocusDir(CDistanceDropPlanLatitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((long)(IntPtr)dialog + 380L));
    }

    internal unsafe static void CDistanceDropPlanLatitudeDlg_OnKillfocusDistance(CDistanceDropPlanLatitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((long)(IntPtr)dialog + 380L));
    }

    internal unsafe static CRuntimeClass* CDistanceDropPlanLongitudeDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// The same layout as the latitude dialog, but longitude degrees allow 3 characters instead of
    /// 2.
    /// </summary>
    internal unsafe static void CDistanceDropPlanLongitudeDlg_DoDataExchange(CDistanceDropPlanLongitudeDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1069, (CWnd*)((long)(IntPtr)dialog + 116L));
        CDistanceDropPlanLongitudeDlg* lonDegrees = (CDistanceDropPlanLongitudeDlg*)((long)(IntPtr)dialog + 200L);
        DDX_Text(pDX, 1069, (ATL.CStringT*)(IntPtr)lonDegrees);
        DDV_MaxChars(pDX, (ATL.CStringT*)(IntPtr)lonDegrees, 3);
        DDX_Control(pDX, 1070, (CWnd*)((long)(IntPtr)dialog + 204L));
        CDistanceDropPlanLongitudeDlg* lonMinutes = (CDistanceDropPlanLongitudeDlg*)((long)(IntPtr)dialog + 288L);
        DDX_Text(pDX, 1070, (ATL.CStringT*)(IntPtr)lonMinutes);
        DDV_MaxChars(pDX, (ATL.CStringT*)(IntPtr)lonMinutes, 5);
        DDX_Control(pDX, 1071, (CWnd*)((long)(IntPtr)dialog + 292L));
        DDX_Text(pDX, 1071, (ATL.CStringT*)((long)(IntPtr)dialog + 376L));
        DDX_Control(pDX, 1377, (CWnd*)((long)(IntPtr)dialog + 380L));
        DDX_Text(pDX, 1377, (ATL.CStringT*)((long)(IntPtr)dialog + 464L));
    }

    internal unsafe static AFX_MSGMAP* CDistanceDropPlanLongitudeDlg_GetMessageMap(CDistanceDropPlanLongitudeDlg* dialog)
    {
        return CDistanceDropPlanLongitudeDlg_GetThisMessageMap();
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_Set_DDD(CDistanceDropPlanLongitudeDlg* dialog, ATL.CStringT* sLonDDD)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 200L), sLonDDD);
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_Set_MMMM(CDistanceDropPlanLongitudeDlg* dialog, ATL.CStringT* sLonMMMM)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 288L), sLonMMMM);
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_Set_Dir(CDistanceDropPlanLongitudeDlg* dialog, ATL.CStringT* sLonDir)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 376L), sLonDir);
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_Set_DistanceBetweenDrops(CDistanceDropPlanLongitudeDlg* dialog, ATL.CStringT* sDistanceBetweenDrops)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 464L), sDistanceBetweenDrops);
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_Set_Operation(CDistanceDropPlanLongitudeDlg* dialog, ATL.CStringT* sOperation)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)dialog + 468L), sOperation);
    }

    /// <summary>
    /// Returns 1 only when CString_IsEmpty is false for all four fields: degrees, minutes, direction and
    /// distance.
    /// </summary>
    internal unsafe static int CDistanceDropPlanLongitudeDlg_IsInputComplete(CDistanceDropPlanLongitudeDlg* dialog)
    {
        int result = 1;
        if (CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 200L)) || CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 288L)) || CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 376L)) || CString_IsEmpty((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 464L)))
        {
            result = 0;
        }

        return result;
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_OnValidateCoordinates(CDistanceDropPlanLongitudeDlg* dialog)
    {
        // Control values are pulled in first so that the completeness check sees the current
        // edits. When any field is empty, the dialog stays open and nothing else happens.
        CWnd_UpdateData((CWnd*)(IntPtr)dialog, 1);
        if (CDistanceDropPlanLongitudeDlg_IsInputComplete(dialog) == 1)
        {
            CDialog_OnOK((CDialog*)(IntPtr)dialog);
        }
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_OnKillfocusDir(CDistanceDropPlanLongitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((long)(IntPtr)dialog + 380L));
    }

    internal unsafe static void CDistanceDropPlanLongitudeDlg_OnKillfocusDistance(CDistanceDropPlanLongitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((long)(IntPtr)dialog + 380L));
    }

    /// <summary>
    /// The int that bLongitudeCrossingType points to is copied into the list control at +84, and
    /// the pointer is not checked for null.
    /// </summary>
    internal unsafe static void CDistancePlanListCtrl_SetLongitudeCrossingType(CDistancePlanListCtrl* list, int* bLongitudeCrossingType)
    {
        *(int*)((long)(IntPtr)list + 84L) = *bLongitudeCrossingType;
    }

    internal unsafe static AFX_MSGMAP* CDistancePlanListCtrl_GetMessageMap(CDistancePlanListCtrl* list)
    {
        return CDistancePlanListCtrl_GetThisMessageMap();
    }

    /// <summary>
    /// The CDropPlan accessors below share one layout of ints: retry at +12, redrop at +16, plan
    /// type at +20, counter at +36, engaged at +40 and stopped at +44. Each setter copies the value
    /// its pointer argument points to.
    /// </summary>
    internal unsafe static CDropPlan.EDropPlanType CDropPlan_GetDropPlanType(CDropPlan* plan)
    {
        return (CDropPlan.EDropPlanType)((int*)((long)(IntPtr)plan + 20L))[0];
    }

    internal unsafe static void CDropPlan_SetDropPlanType(CDropPlan* plan, CDropPlan.EDropPlanType* eDropPlanType)
    {
        ((int*)((long)(IntPtr)plan + 20L))[0] = *(int*)eDropPlanType;
    }

    internal unsafe static int CDropPlan_GetEngaged(CDropPlan* plan)
    {
        return ((int*)((long)(IntPtr)plan + 40L))[0];
    }

    internal unsafe static void CDropPlan_SetEngaged(CDropPlan* plan, int* bEngaged)
    {
        ((int*)((long)(IntPtr)plan + 40L))[0] = *bEngaged;
    }

    /// <summary>
    /// Adds one to the counter at +36 in place, with no upper bound checked.
    /// </summary>
    internal unsafe static void CDropPlan_IncrementCounter(CDropPlan* plan)
    {
        ((int*)((long)(IntPtr)plan + 36L))[0] = ((int*)((long)(IntPtr)plan + 36L))[0] + 1;
    }

    internal unsafe static int CDropPlan_GetRetry(CDropPlan* plan)
    {
        return ((int*)((long)(IntPtr)plan + 12L))[0];
    }

    internal unsafe static void CDropPlan_SetRetry(CDropPlan* plan, int* iRetry)
    {
        ((int*)((long)(IntPtr)plan + 12L))[0] = *iRetry;
    }

    internal unsafe static int CDropPlan_GetRedrop(CDropPlan* plan)
    {
        return ((int*)((long)(IntPtr)plan + 16L))[0];
    }

    internal unsafe static void CDropPlan_SetRedrop(CDropPlan* plan, int* iRedrop)
    {
        ((int*)((long)(IntPtr)plan + 16L))[0] = *iRedrop;
    }

    internal unsafe static int CDropPlan_GetStopped(CDropPlan* plan)
    {
        return ((int*)((long)(IntPtr)plan + 44L))[0];
    }

    internal unsafe static void CDropPlan_SetStopped(CDropPlan* plan, int* bStopped)
    {
        ((int*)((long)(IntPtr)plan + 44L))[0] = *bStopped;
    }

    internal unsafe static CRuntimeClass* CDropPlanErrorsDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    internal unsafe static void CDropPlanErrorsDlg_DoDataExchange(CDropPlanErrorsDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1329, (CWnd*)((long)(IntPtr)dialog + 124L));
    }

    internal unsafe static AFX_MSGMAP* CDropPlanErrorsDlg_GetMessageMap(CDropPlanErrorsDlg* dialog)
    {
        return CDropPlanErrorsDlg_GetThisMessageMap();
    }

    /// <summary>
    /// Only the CString at +4 is destroyed. Nothing else in the t_SioError is released here.
    /// </summary>
    internal unsafe static void t_SioError_Destruct(t_SioError* error)
    {
        CString_Destruct((ATL.CStringT*)((long)(IntPtr)error + 4L));
    }

    internal unsafe static void CDropPlanErrorsDlg_OnTimer(CDropPlanErrorsDlg* dialog, uint nIDEvent)
    {
        // Only timer 1154 triggers CDropPlanErrorsDlg_RefreshErrors, while CWnd_Default runs for every timer id.
        if (nIDEvent == 1154)
        {
            CDropPlanErrorsDlg_RefreshErrors(dialog);
        }

        CWnd_Default((CWnd*)(IntPtr)dialog);
    }

    internal unsafe static CRuntimeClass* CDropPlanStatusDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// Controls 1283 and 1284 are bound only as controls. Each of the nine edits from 1327 to 1335
    /// has its string 84 bytes after its control object, for example control 1327 at 1308 and its
    /// string at 1392.
    /// </summary>
    internal unsafe static void CDropPlanStatusDlg_DoDataExchange(CDropPlanStatusDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1283, (CWnd*)((long)(IntPtr)dialog + 128L));
        DDX_Control(pDX, 1284, (CWnd*)((long)(IntPtr)dialog + 608L));
        DDX_Control(pDX, 1327, (CWnd*)((long)(IntPtr)dialog + 1308L));
        DDX_Text(pDX, 1327, (ATL.CStringT*)((long)(IntPtr)dialog + 1392L));
        DDX_Control(pDX, 1328, (CWnd*)((long)(IntPtr)dialog + 1396L));
        DDX_Text(pDX, 1328, (ATL.CStringT*)((long)(IntPtr)dialog + 1480L));
        DDX_Control(pDX, 1329, (CWnd*)((long)(IntPtr)dialog + 1484L));
        DDX_Text(pDX, 1329, (ATL.CStringT*)((long)(IntPtr)dialog + 1568L));
        DDX_Control(pDX, 1330, (CWnd*)((long)(IntPtr)dialog + 1572L));
        DDX_Text(pDX, 1330, (ATL.CStringT*)((long)(IntPtr)dialog + 1656L));
        DDX_Control(pDX, 1331, (CWnd*)((long)(IntPtr)dialog + 1660L));
        DDX_Text(pDX, 1331, (ATL.CStringT*)((long)(IntPtr)dialog + 1744L));
        DDX_Control(pDX, 1332, (CWnd*)((long)(IntPtr)dialog + 1748L));
        DDX_Text(pDX, 1332, (ATL.CStringT*)((long)(IntPtr)dialog + 1832L));
        DDX_Control(pDX, 1333, (CWnd*)((long)(IntPtr)dialog + 1836L));
        DDX_Text(pDX, 1333, (ATL.CStringT*)((long)(IntPtr)dialog + 1920L));
        DDX_Control(pDX, 1334, (CWnd*)((long)(IntPtr)dialog + 1924L));
        DDX_Text(pDX, 1334, (ATL.CStringT*)((long)(IntPtr)dialog + 2008L));
        DDX_Control(pDX, 1335, (CWnd*)((long)(IntPtr)dialog + 2012L));
        DDX_Text(pDX, 1335, (ATL.CStringT*)((long)(IntPtr)dialog + 2096L));
    }

    internal unsafe static AFX_MSGMAP* CDropPlanStatusDlg_GetMessageMap(CDropPlanStatusDlg* dialog)
    {
        return CDropPlanStatusDlg_GetThisMessageMap();
    }

    internal unsafe static CRuntimeClass* CGraphSetupDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// The edit bound to 1079 fills a string at 200, and the other four edits fill floats, each 84
    /// bytes after its control, at 288, 376, 464 and 552.
    /// </summary>
    internal unsafe static void CGraphSetupDlg_DoDataExchange(CGraphSetupDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1079, (CWnd*)((long)(IntPtr)dialog + 116L));
        DDX_Text(pDX, 1079, (ATL.CStringT*)((long)(IntPtr)dialog + 200L));
        DDX_Control(pDX, 1012, (CWnd*)((long)(IntPtr)dialog + 204L));
        DDX_Text(pDX, 1012, (float*)((long)(IntPtr)dialog + 288L));
        DDX_Control(pDX, 1014, (CWnd*)((long)(IntPtr)dialog + 292L));
        DDX_Text(pDX, 1014, (float*)((long)(IntPtr)dialog + 376L));
        DDX_Control(pDX, 1015, (CWnd*)((long)(IntPtr)dialog + 380L));
        DDX_Text(pDX, 1015, (float*)((long)(IntPtr)dialog + 464L));
        DDX_Control(pDX, 1017, (CWnd*)((long)(IntPtr)dialog + 468L));
        DDX_Text(pDX, 1017, (float*)((long)(IntPtr)dialog + 552L));
    }

    internal unsafe static float CGraphSetupDlg_GetEdit1012(CGraphSetupDlg* dialog)
    {
        return ((float*)((long)(IntPtr)dialog + 288L))[0];
    }

    internal unsafe static float CGraphSetupDlg_GetEdit1014(CGraphSetupDlg* dialog)
    {
        return ((float*)((long)(IntPtr)dialog + 376L))[0];
    }

    internal unsafe static float CGraphSetupDlg_GetEdit1015(CGraphSetupDlg* dialog)
    {
        return ((float*)((long)(IntPtr)dialog + 464L))[0];
    }

    internal unsafe static float CGraphSetupDlg_GetEdit1017(CGraphSetupDlg* dialog)
    {
        return ((float*)((long)(IntPtr)dialog + 552L))[0];
    }

    internal unsafe static int CGraphSetupDlg_GetEdit1079(CGraphSetupDlg* dialog)
    {
        // atoi reads leading digits from the string at 200 and returns 0 when the text does not
        // start with a number, so empty and non-numeric input both give 0.
        return atoi(CString_GetString((ATL.CSimpleStringT*)((long)(IntPtr)dialog + 200L)));
    }

    internal unsafe static void CIpInfo_SetMacAddress(CIpInfo* info, ATL.CStringT* sMacAddress)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)info + 12L), sMacAddress);
    }

    internal unsafe static void CIpInfo_SetIpAddress(CIpInfo* info, ATL.CStringT* sIpAddress)
    {
        CString_Assign((ATL.CStringT*)((long)(IntPtr)info + 16L), sIpAddress);
    }

    /// <summary>
    /// Each coordinate is the integer mean of opposite edges, truncated toward zero. For example,
    /// left 1 and right 4 give x = 2, while left -3 and right 0 give x = -1.
    /// </summary>
    internal unsafe static CPoint* CRect_CenterPoint(CRect* rect, CPoint* result)
    {
        ((int*)(IntPtr)result)[0] = (((int*)((long)(IntPtr)rect + 8L))[0] + ((int*)(IntPtr)rect)[0]) / 2;
        ((int*)((long)(IntPtr)result + 4L))[0] = (((int*)((long)(IntPtr)rect + 12L))[0] + ((int*)((long)(IntPtr)rect + 4L))[0]) / 2;
        return result;
    }

    internal unsafe static tagRECT* CRect_OperatorLPRECT(CRect* rect)
    {
        return (tagRECT*)(IntPtr)rect;
    }

    internal unsafe static void CRect_OffsetRect(CRect* rect, int x, int y)
    {
        OffsetRect((tagRECT*)(IntPtr)rect, x, y);
    }

    /// <summary>
    /// Grows the rect outward by each margin. Here b is the bottom margin.
    /// </summary>
    internal unsafe static void CRect_InflateRect(CRect* rect, int l, int t, int r, int b)
    {
        ((int*)(IntPtr)rect)[0] = ((int*)(IntPtr)rect)[0] - l;
        ((int*)((long)(IntPtr)rect + 4L))[0] = ((int*)((long)(IntPtr)rect + 4L))[0] - t;
        ((int*)((long)(IntPtr)rect + 8L))[0] = ((int*)((long)(IntPtr)rect + 8L))[0] + r;
        ((int*)((long)(IntPtr)rect + 12L))[0] = ((int*)((long)(IntPtr)rect + 12L))[0] + b;
    }

    /// <summary>
    /// Shrinks the rect inward by each margin, the reverse of CRect_InflateRect.
    /// </summary>
    internal unsafe static void CRect_DeflateRect(CRect* rect, int l, int t, int r, int b)
    {
        ((int*)(IntPtr)rect)[0] = ((int*)(IntPtr)rect)[0] + l;
        ((int*)((long)(IntPtr)rect + 4L))[0] = ((int*)((long)(IntPtr)rect + 4L))[0] + t;
        ((int*)((long)(IntPtr)rect + 8L))[0] = ((int*)((long)(IntPtr)rect + 8L))[0] - r;
        ((int*)((long)(IntPtr)rect + 12L))[0] = ((int*)((long)(IntPtr)rect + 12L))[0] - b;
    }

    /// <summary>
    /// This call reads the handle at +8 of the CDC, while the other drawing wrappers below pass the
    /// handle at +4.
    /// </summary>
    internal unsafe static int CDC_GetDeviceCaps(CDC* dc, int nIndex)
    {
        return GetDeviceCaps(((int*)((long)(IntPtr)dc + 8L))[0], nIndex);
    }

    internal unsafe static int CDC_PtVisible(CDC* dc, int x, int y)
    {
        return PtVisible(((int*)((long)(IntPtr)dc + 4L))[0], x, y);
    }

    internal unsafe static int CDC_RectVisible(CDC* dc, tagRECT* lpRect)
    {
        return RectVisible(((int*)((long)(IntPtr)dc + 4L))[0], lpRect);
    }

    internal unsafe static int CDC_DrawEdge(CDC* dc, tagRECT* lpRect, uint nEdge, uint nFlags)
    {
        return DrawEdge(((int*)((long)(IntPtr)dc + 4L))[0], lpRect, nEdge, nFlags);
    }

    internal unsafe static int CDC_Polygon(CDC* dc, tagPOINT* lpPoints, int nCount)
    {
        return Polygon(((int*)((long)(IntPtr)dc + 4L))[0], lpPoints, nCount);
    }

    /// <summary>
    /// A null source DC is passed as handle 0 rather than dereferenced, for raster operations that
    /// need no source.
    /// </summary>
    internal unsafe static int CDC_BitBlt(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        int hdc;
        if (pSrcDC == null)
        {
            hdc = 0;
        }
        else
        {
            hdc = ((int*)((long)(IntPtr)pSrcDC + 4L))[0];
        }

        return BitBlt(((int*)((long)(IntPtr)dc + 4L))[0], x, y, nWidth, nHeight, hdc, xSrc, ySrc, dwRop);
    }

    internal unsafe static int CDC_TextOut(CDC* dc, int x, int y, sbyte* lpszString, int nCount)
    {
        return TextOutA(((int*)((long)(IntPtr)dc + 4L))[0], x, y, lpszString, nCount);
    }

    internal unsafe static int CDC_ExtTextOut(CDC* dc, int x, int y, uint nOptions, tagRECT* lpRect, sbyte* lpszString, uint nCount, int* lpDxWidths)
    {
        return ExtTextOutA(((int*)((long)(IntPtr)dc + 4L))[0], x, y, nOptions, lpRect, lpszString, nCount, lpDxWidths);
    }

    internal unsafe static CSize* CDC_TabbedTextOut(CDC* dc, CSize* result, int x, int y, sbyte* lpszString, int nCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin)
    {
        // The 32-bit result packs two 16-bit values. The low word goes to the first field and the
        // high word to the second, each sign-extended by the short cast. For example, 0x00100050
        // gives 80 and 16.
        uint extent = (uint)TabbedTextOutA(((int*)((long)(IntPtr)dc + 4L))[0], x, y, lpszString, nCount, nTabPositions, lpnTabStopPositions, nTabOrigin);
        ((int*)(IntPtr)result)[0] = (short)extent;
        ((int*)((long)(IntPtr)result + 4L))[0] = (short)(extent >> 16);
        return result;
    }

    internal unsafe static int CDC_DrawText(CDC* dc, sbyte* lpszString, int nCount, tagRECT* lpRect, uint nFormat)
    {
        return DrawTextA(((int*)((long)(IntPtr)dc + 4L))[0], lpszString, nCount, lpRect, nFormat);
    }

    internal unsafe static int CDC_DrawTextEx(CDC* dc, sbyte* lpszString, int nCount, tagRECT* lpRect, uint nFormat, tagDRAWTEXTPARAMS* lpDTParams)
    {
        return DrawTextExA(((int*)((long)(IntPtr)dc + 4L))[0], lpszString, nCount, lpRect, nFormat, lpDTParams);
    }

    internal unsafe static int CDC_Escape(CDC* dc, int nEscape, int nCount, sbyte* lpszInData, void* lpOutData)
    {
        return Escape(((int*)((long)(IntPtr)dc + 4L))[0], nEscape, nCount, lpszInData, lpOutData);
    }

    internal unsafe static int CWnd_PostMessage(CWnd* wnd, uint message, uint wParam, int lParam)
    {
        return PostMessageA(((int*)((long)(IntPtr)wnd + 32L))[0], message, wParam, lParam);
    }

    /// <summary>
    /// The rect is turned into position and size for the integer overload. For example, (10, 20,
    /// 110, 70) moves the window to 10, 20 with width 100 and height 50.
    /// </summary>
    internal unsafe static void CWnd_MoveWindow(CWnd* wnd, tagRECT* lpRect, int bRepaint)
    {
        int top = ((int*)((long)(IntPtr)lpRect + 4L))[0];
        int left = ((int*)(IntPtr)lpRect)[0];
        CWnd_MoveWindow(wnd, left, top, ((int*)((long)(IntPtr)lpRect + 8L))[0] - left, ((int*)((long)(IntPtr)lpRect + 12L))[0] - top, bRepaint);
    }

    /// <summary>
    /// Math.Abs throws OverflowException for int.MinValue instead of returning it.
    /// </summary>
    internal static int abs(int _X)
    {
        return Math.Abs(_X);
    }

    internal unsafe static int CLinePlot_GetCount(CLinePlot* plot)
    {
        // The plot keeps a range of 84-byte items whose start and end pointers sit at +1220 and
        // +1224. Their byte difference divided by 84 gives the count, so a span of 252 bytes gives
        // 3.
        return (((int*)((long)(IntPtr)plot + 1208L + 16L))[0] - ((int*)((long)(IntPtr)plot + 1208L + 12L))[0]) / 84;
    }

    internal unsafe static AFX_MSGMAP* CLinePlot_GetMessageMap(CLinePlot* plot)
    {
        return CLinePlot_GetThisMessageMap();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CLinePlot_GetNightMode(CLinePlot* plot)
    {
        // Night mode is a single byte at 1232, and any nonzero value reads as true.
        return ((byte*)((long)(IntPtr)plot + 1232L))[0] != 0;
    }

    internal unsafe static void CLinePlot_SetNightMode(CLinePlot* plot, [MarshalAs(UnmanagedType.U1)] bool bNightMode)
    {
        ((bool*)((long)(IntPtr)plot + 1232L))[0] = bNightMode;
    }

    internal unsafe static int CLinePlot_OnEraseBkgnd(CLinePlot* plot, CDC* pDC)
    {
        // Returning nonzero tells MFC the background has been erased, so no erase happens here and
        // the plot's own painting must cover the area.
        return 1;
    }
}
