/*
 * Backs several MFC dialogs and the storage behind a position drop plan. Each DoDataExchange binds
 * control IDs to members at fixed byte offsets in the dialog, and the transfer runs both ways:
 * UpdateData(TRUE) copies control contents into the members, and UpdateData(FALSE) copies the
 * members back into the controls. Handlers follow that order: they pull with UpdateData(TRUE),
 * change or test the member strings, then push with UpdateData(FALSE) when the members changed.
 * The completeness checks test the same members, so they only see edits captured by the last pull.
 * The array and vector helpers keep each CString in a 4-byte slot and each plan element as a
 * 16-byte record of four CStrings. Serialization writes a count and then the elements; on load it
 * reads the count, resizes, and then reads the elements into the new storage.
 */
using System.Management;
using Microsoft.VisualC;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// Binds the dialog's check boxes and short edit fields. Each value member sits 84 bytes after
    /// its control member (120 to 204, 208 to 292), but the pairs are not laid out in control-ID
    /// order: the pair for 1208 is at 560 and 644, between the pairs for 1203 and 1206.
    /// DDV_MaxChars is called right after the DDX_Text it limits. When loading it caps how much can
    /// be typed, and when saving it fails validation for longer text. Here the limits are 2, 2, 2
    /// and 1 characters, and the text fields for 1323 and 1322 have no limit.
    /// </summary>
    internal static unsafe void CNotificationsSetupDlg_DoDataExchange(CNotificationsSetupDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1200, (CWnd*)((byte*)dialog + 120));
        DDX_Check(pDX, 1200, (int*)((byte*)dialog + 204));
        DDX_Control(pDX, 1077, (CWnd*)((byte*)dialog + 208));
        CStringT* text1 = (CStringT*)((byte*)dialog + 292);
        DDX_Text(pDX, 1077, text1);
        // The limit check must follow the DDX_Text for the same string, because when saving it
        // checks the value that exchange has just read.
        DDV_MaxChars(pDX, text1, 2);
        DDX_Control(pDX, 1182, (CWnd*)((byte*)dialog + 296));
        CStringT* text2 = (CStringT*)((byte*)dialog + 380);
        DDX_Text(pDX, 1182, text2);
        DDV_MaxChars(pDX, text2, 2);
        DDX_Control(pDX, 1201, (CWnd*)((byte*)dialog + 384));
        DDX_Check(pDX, 1201, (int*)((byte*)dialog + 468));
        DDX_Control(pDX, 1203, (CWnd*)((byte*)dialog + 472));
        DDX_Check(pDX, 1203, (int*)((byte*)dialog + 556));
        DDX_Control(pDX, 1206, (CWnd*)((byte*)dialog + 648));
        DDX_Check(pDX, 1206, (int*)((byte*)dialog + 732));
        DDX_Control(pDX, 1204, (CWnd*)((byte*)dialog + 736));
        DDX_Check(pDX, 1204, (int*)((byte*)dialog + 820));
        DDX_Control(pDX, 1205, (CWnd*)((byte*)dialog + 912));
        DDX_Check(pDX, 1205, (int*)((byte*)dialog + 996));
        DDX_Control(pDX, 1207, (CWnd*)((byte*)dialog + 1000));
        DDX_Check(pDX, 1207, (int*)((byte*)dialog + 1084));
        DDX_Control(pDX, 1211, (CWnd*)((byte*)dialog + 1264));
        DDX_Check(pDX, 1211, (int*)((byte*)dialog + 1348));
        DDX_Control(pDX, 1209, (CWnd*)((byte*)dialog + 1088));
        DDX_Check(pDX, 1209, (int*)((byte*)dialog + 1172));
        DDX_Control(pDX, 1210, (CWnd*)((byte*)dialog + 1176));
        DDX_Check(pDX, 1210, (int*)((byte*)dialog + 1260));
        DDX_Control(pDX, 1208, (CWnd*)((byte*)dialog + 560));
        DDX_Check(pDX, 1208, (int*)((byte*)dialog + 644));
        DDX_Control(pDX, 1212, (CWnd*)((byte*)dialog + 1352));
        DDX_Check(pDX, 1212, (int*)((byte*)dialog + 1436));
        DDX_Control(pDX, 1214, (CWnd*)((byte*)dialog + 1440));
        DDX_Check(pDX, 1214, (int*)((byte*)dialog + 1524));
        DDX_Control(pDX, 1323, (CWnd*)((byte*)dialog + 1528));
        DDX_Text(pDX, 1323, (CStringT*)((byte*)dialog + 1612));
        DDX_Control(pDX, 1202, (CWnd*)((byte*)dialog + 1616));
        DDX_Check(pDX, 1202, (int*)((byte*)dialog + 1700));
        DDX_Control(pDX, 1322, (CWnd*)((byte*)dialog + 1704));
        DDX_Text(pDX, 1322, (CStringT*)((byte*)dialog + 1788));
        DDX_Control(pDX, 1327, (CWnd*)((byte*)dialog + 824));
        CStringT* text3 = (CStringT*)((byte*)dialog + 908);
        DDX_Text(pDX, 1327, text3);
        DDV_MaxChars(pDX, text3, 2);
        DDX_Control(pDX, 1369, (CWnd*)((byte*)dialog + 1792));
        DDX_Check(pDX, 1369, (int*)((byte*)dialog + 1876));
        DDX_Control(pDX, 1183, (CWnd*)((byte*)dialog + 1880));
        CStringT* text4 = (CStringT*)((byte*)dialog + 1964);
        DDX_Text(pDX, 1183, text4);
        DDV_MaxChars(pDX, text4, 1);
    }

    /// <summary>
    /// Returns CDialog's runtime class, so a runtime class check on this dialog matches CDialog and
    /// not a class of its own.
    /// </summary>
    internal static unsafe CRuntimeClass* CNotificationsSetupDlg_GetThisClass() => CDialog_GetThisClass();

    /// <summary>
    /// Binds two date-time pickers to CTime members (picker at 116 and value at 212, picker at 220
    /// and value at 316), then six edit fields. Degree and minute fields are limited to 2 and 5
    /// characters for the first pair and 3 and 5 for the second. The fields for 1068, 1071, 1083
    /// and 1086 have no length limit.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_DoDataExchange(CPeriodicPositionTimeInputDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1314, (CWnd*)((byte*)dialog + 116));
        DDX_DateTimeCtrl(pDX, 1314, (CTime*)((byte*)dialog + 212));
        DDX_Control(pDX, 1315, (CWnd*)((byte*)dialog + 220));
        DDX_DateTimeCtrl(pDX, 1315, (CTime*)((byte*)dialog + 316));
        DDX_Control(pDX, 1066, (CWnd*)((byte*)dialog + 324));
        CStringT* latDegrees = (CStringT*)((byte*)dialog + 408);
        DDX_Text(pDX, 1066, latDegrees);
        DDV_MaxChars(pDX, latDegrees, 2);
        DDX_Control(pDX, 1067, (CWnd*)((byte*)dialog + 412));
        CStringT* latMinutes = (CStringT*)((byte*)dialog + 496);
        DDX_Text(pDX, 1067, latMinutes);
        DDV_MaxChars(pDX, latMinutes, 5);
        DDX_Control(pDX, 1068, (CWnd*)((byte*)dialog + 500));
        DDX_Text(pDX, 1068, (CStringT*)((byte*)dialog + 584));
        DDX_Control(pDX, 1069, (CWnd*)((byte*)dialog + 588));
        CStringT* lonDegrees = (CStringT*)((byte*)dialog + 672);
        DDX_Text(pDX, 1069, lonDegrees);
        DDV_MaxChars(pDX, lonDegrees, 3);
        DDX_Control(pDX, 1070, (CWnd*)((byte*)dialog + 676));
        CStringT* lonMinutes = (CStringT*)((byte*)dialog + 760);
        DDX_Text(pDX, 1070, lonMinutes);
        DDV_MaxChars(pDX, lonMinutes, 5);
        DDX_Control(pDX, 1071, (CWnd*)((byte*)dialog + 764));
        DDX_Text(pDX, 1071, (CStringT*)((byte*)dialog + 848));
        DDX_Control(pDX, 1083, (CWnd*)((byte*)dialog + 852));
        DDX_Text(pDX, 1083, (CStringT*)((byte*)dialog + 936));
        DDX_Control(pDX, 1086, (CWnd*)((byte*)dialog + 940));
        DDX_Text(pDX, 1086, (CStringT*)((byte*)dialog + 1024));
    }

    /// <summary>
    /// Returns the class's static message map whatever the instance is, so every instance routes
    /// messages the same way.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPeriodicPositionTimeInputDlg_GetMessageMap(CPeriodicPositionTimeInputDlg* dialog) => CPeriodicPositionTimeInputDlg_GetThisMessageMap();

    /// <summary>
    /// Returns 1 only when both time checks return non-zero and all eight text members are
    /// non-empty. The || chain stops at the first failure, so if the start-time check returns 0,
    /// the end-time check and the string tests never run. The strings are tested as members, so
    /// text typed since the last UpdateData(TRUE) is not seen. For example, a dialog whose field at
    /// 936 was cleared but not yet pulled still counts as complete.
    /// </summary>
    internal static unsafe int CPeriodicPositionTimeInputDlg_IsInputComplete(CPeriodicPositionTimeInputDlg* dialog)
    {
        int isComplete = 1;
        if (CPeriodicPositionTimeInputDlg_StartTime_ExitOnNonCompliantInput(dialog) == 0 ||
            CPeriodicPositionTimeInputDlg_EndTime_ExitOnNonCompliantInput(dialog) == 0 ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 408)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 496)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 584)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 672)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 760)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 848)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 936)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1024)))
        {
            isComplete = 0;
        }
        return isComplete;
    }

    /// <summary>
    /// Moves focus to the edit control for 1069, the control member at 588, when the end field
    /// loses focus. This gives a fixed next field whatever the tab order is.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnKillfocusEditEndfreqsec(CPeriodicPositionTimeInputDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 588));
    }

    /// <summary>
    /// Sends focus to the edit control for 1083, the control member at 852.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnKillfocusEditStartfreqsec(CPeriodicPositionTimeInputDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 852));
    }

    /// <summary>
    /// Pulls every control into its member first, then reads picker 1314 again directly into the
    /// CTime at 212. Writing 0 to *pResult is the result code handed back for this notification.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnKillfocusStarttime(CPeriodicPositionTimeInputDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, 1314), (CTime*)((byte*)dialog + 212));
        *pResult = 0;
    }

    /// <summary>
    /// Same as the start-time handler, but for picker 1315 and the CTime at 316.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnKillfocusStoptime(CPeriodicPositionTimeInputDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, 1315), (CTime*)((byte*)dialog + 316));
        *pResult = 0;
    }

    /// <summary>
    /// Moves focus to the same control at 588 as the end-field kill-focus handler does.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnValidateStarttimeFreqSec(CPeriodicPositionTimeInputDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 588));
    }

    /// <summary>
    /// Moves focus to the same control at 852 as the start-field kill-focus handler does.
    /// </summary>
    internal static unsafe void CPeriodicPositionTimeInputDlg_OnValidateStarttimeTimeMinutes(CPeriodicPositionTimeInputDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 852));
    }

    /// <summary>
    /// Keeps a run counter in the int at offset 96. A flag of 5 adds one and any other flag, 1
    /// included, resets it to 0. The new count is returned. For example, the flags 5, 5, 1, 5
    /// return 1, 2, 0, 1. A caller can therefore tell how many 5s have come in a row.
    /// </summary>
    internal static unsafe int CPositionDropPlan_GetWaitFlag(CPositionDropPlan* plan, int iWaitFlag)
    {
        int* waitCount = (int*)((byte*)plan + 96);
        switch (iWaitFlag)
        {
            case 1:
                *waitCount = 0;
                break;
            case 5:
                *waitCount = *waitCount + 1;
                break;
            default:
                *waitCount = 0;
                break;
        }
        return *waitCount;
    }

    /// <summary>
    /// Stores the flag in the int at offset 92. GetWaitFlag reads only the counter at 96, not this
    /// value.
    /// </summary>
    internal static unsafe void CPositionDropPlan_SetWaitFlag(CPositionDropPlan* plan, int iWaitFlag) => *(int*)((byte*)plan + 92) = iWaitFlag;

    /// <summary>
    /// Frees the block whose address is the first int of the buffer. The stored pointer is left as
    /// it was.
    /// </summary>
    internal static unsafe void std_ln_Release(std.ln* buffer) => delete(*(int*)buffer);

    /// <summary>
    /// Frees the block whose address is the first int of the buffer, as in std_ln_Release.
    /// </summary>
    internal static unsafe void std_container_aux_CString_Release(std.container_aux_CString* buffer) => delete(*(int*)buffer);

    /// <summary>
    /// Destroys each CString in [_First, _Last), stepping 4 bytes at a time. An empty range (_First
    /// equal to _Last) destroys nothing. The memory itself is not freed here.
    /// </summary>
    internal static unsafe void std_DestroyRange(std.vector_CString* vector, CStringT* _First, CStringT* _Last)
    {
        for (CStringT* element = _First; element != _Last; element = (CStringT*)((byte*)element + 4))
        {
            CString_Destruct(element);
        }
    }

    /// <summary>
    /// Empties the vector. Its begin, end and capacity-end pointers are at offsets 12, 16 and 20.
    /// </summary>
    internal static unsafe void std_Tidy(std.vector_CString* vector)
    {
        CStringT* first = (CStringT*)(*(int*)((byte*)vector + 12));
        // A null begin means there is no storage, so there is nothing to destroy or free. The
        // three pointers are still zeroed below.
        if (first != null)
        {
            CStringT* last = (CStringT*)(*(int*)((byte*)vector + 16));
            for (CStringT* element = first; element != last; element = (CStringT*)((byte*)element + 4))
            {
                CString_Destruct(element);
            }
            // Storage is freed only after every element is destroyed, because each CString has to
            // release its own buffer first.
            delete(*(int*)((byte*)vector + 12));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Frees the block. The element count is not used.
    /// </summary>
    internal static unsafe void std_allocator_aux_cont_Deallocate(std.allocator_aux_cont* allocator, aux_cont* _Ptr, uint count) => delete((void*)_Ptr);

    /// <summary>
    /// Frees the CString slots without running any destructors. Callers destroy the elements first,
    /// as std_Tidy does.
    /// </summary>
    internal static unsafe void std_allocator_CString_Deallocate(std.allocator_CString* allocator, CStringT* _Ptr, uint count) => delete((void*)_Ptr);

    /// <summary>
    /// Uses the layout data pointer at 4, size at 8 and maximum size at 12. Each element is 16
    /// bytes, so element i sits at data + i*16. Size and maximum are reset to 0 even when there was
    /// no data.
    /// </summary>
    internal static unsafe void CPositionDropPlanElementArray_RemoveAll(CPositionDropPlanElementArray* array)
    {
        if (*(int*)((byte*)array + 4) != 0)
        {
            int index = 0;
            if (0 < *(int*)((byte*)array + 8))
            {
                int offset = 0;
                do
                {
                    // Each element is destroyed in place before the block is freed, so the
                    // element's strings can release their own buffers.
                    POSITION_DROP_PLAN_ELEMENT_Destruct(*(int*)((byte*)array + 4) + offset);
                    index++;
                    offset += 16;
                } while (index < *(int*)((byte*)array + 8));
            }
            free(*(int*)((byte*)array + 4));
            *(int*)((byte*)array + 4) = 0;
        }
        *(int*)((byte*)array + 12) = 0;
        *(int*)((byte*)array + 8) = 0;
    }

    /// <summary>
    /// Bit 0 of the mode int at archive offset 24 chooses the direction. When storing, the size is
    /// written first. When loading, the count read decides the new size, so the element pass below
    /// fills exactly that many records. For example, loading a count of 2 resizes the array to 2
    /// and then reads 8 CStrings.
    /// </summary>
    internal static unsafe void CPositionDropPlanElementArray_Serialize(CPositionDropPlanElementArray* array, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            CArchive_WriteCount(ar, (uint)(*(int*)((byte*)array + 8)));
        }
        else
        {
            uint newCount = CArchive_ReadCount(ar);
            CPositionDropPlanElementArray_SetSize(array, (int)newCount, -1);
        }
        // The data pointer and size are read only after SetSize, because loading may have resized
        // and moved the storage.
        CPositionDropPlan_SerializeElements(ar, (CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT*)(*(int*)((byte*)array + 4)), *(int*)((byte*)array + 8));
    }

    /// <summary>
    /// Copies forward from [_First, _Last) into the range starting at _Dest and returns the end of
    /// the destination. With 3 strings at 0x1000 to 0x100C and _Dest at 0x2000, the result is
    /// 0x200C, and the target of each source is source + 0x1000. Copying from the front is correct
    /// when the destination starts at or before _First.
    /// </summary>
    internal static unsafe CStringT* std_Copy(CStringT* _First, CStringT* _Last, CStringT* _Dest)
    {
        // Dividing the byte distance by 4 and multiplying back by 4 gives the distance in whole
        // CString slots.
        CStringT* result = (CStringT*)((byte*)_Dest + (((byte*)_Last - (byte*)_First) >> 2) * 4);
        if (_First != _Last)
        {
            long offset = (byte*)_Dest - (byte*)_First;
            CStringT* source = _First;
            do
            {
                CString_Assign((CStringT*)((byte*)source + offset), source);
                source = (CStringT*)((byte*)source + 4);
            } while (source != _Last);
        }
        return result;
    }

    /// <summary>
    /// Copies backward. _Dest marks the end of the destination, and the return value is the
    /// destination start. With 3 strings at 0x1000 to 0x100C and _Dest at 0x2010, the offset is
    /// 0x1004: 0x1008 goes to 0x200C, then 0x1004 to 0x2008, then 0x1000 to 0x2004, and 0x2004 is
    /// returned. Going from the back keeps overlapping ranges correct when the destination lies
    /// after the source.
    /// </summary>
    internal static unsafe CStringT* std_CopyBackward(CStringT* _First, CStringT* _Last, CStringT* _Dest)
    {
        CStringT* result = (CStringT*)((byte*)_Dest - ((((byte*)_Last - (byte*)_First) >> 2) << 2));
        if (_First != _Last)
        {
            long offset = (byte*)_Dest - (byte*)_Last;
            CStringT* source = _Last;
            do
            {
                // The step back comes before the assignment, because _Last is one past the final
                // element.
                source = (CStringT*)((byte*)source - 4);
                CString_Assign((CStringT*)((byte*)source + offset), source);
            } while (source != _First);
        }
        return result;
    }

    /// <summary>
    /// A negative index throws. An index at or past the size grows the array to index + 1. For
    /// example, with a size of 3, index 5 resizes to 6 and writes the record at data + 80.
    /// </summary>
    internal static unsafe void CPositionDropPlanElementArray_SetAt(CPositionDropPlanElementArray* array, int nIndex, CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nIndex >= *(int*)((byte*)array + 8))
        {
            CPositionDropPlanElementArray_SetSize(array, nIndex + 1, -1);
        }
        // The data pointer is read after any SetSize, because growing may have moved the storage.
        CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT* element = (CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT*)(nIndex * 16 + *(int*)((byte*)array + 4));
        // The four CStrings of the record are copied by assignment, one at a time, at offsets 0,
        // 4, 8 and 12.
        CString_Assign((CStringT*)element, (CStringT*)newElement);
        CString_Assign((CStringT*)((byte*)element + 4), (CStringT*)((byte*)newElement + 4));
        CString_Assign((CStringT*)((byte*)element + 8), (CStringT*)((byte*)newElement + 8));
        CString_Assign((CStringT*)((byte*)element + 12), (CStringT*)((byte*)newElement + 12));
    }

    /// <summary>
    /// Reads or writes plan elements, each as its four CStrings. Bit 0 of the archive mode set means
    /// loading. A non-zero count with a null buffer throws before any I/O. A count of zero does
    /// nothing.
    /// </summary>
    internal static unsafe void CPositionDropPlan_SerializeElements(CArchive* ar, CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) != 0)
        {
            uint toLoad = (uint)nCount;
            CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT* loadAt = pElements;
            if (toLoad > 0U)
            {
                while (true)
                {
                    // Each chunk is at most 134217727 records. That many records take 2147483632
                    // bytes and 536870908 CStrings, so both fit in a signed int. For example, a
                    // count of 3 makes a single call for 12 strings and moves on 48 bytes.
                    uint loadChunk = toLoad;
                    if (toLoad < 134217727U)
                    {
                        loadChunk = toLoad;
                    }
                    else
                    {
                        loadChunk = 134217727U;
                    }
                    uint loadBytes = loadChunk * 16U;
                    // A short archive throws archive exception 3. Elements already read stay in
                    // the buffer.
                    CStringArray_SerializeElements(ar, (int)loadAt, (int)loadChunk * 4);
                    toLoad -= loadChunk;
                    // For any chunk size allowed above, the byte count is below 2^31, so the mask
                    // leaves it unchanged.
                    loadAt = (CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT*)((byte*)loadAt + (loadBytes & 2147483647U));
                    // Loading ends once every record has been read. A count of zero never enters
                    // this loop.
                    if (toLoad <= 0U)
                    {
                        return;
                    }
                }
            }
        }
        else
        {
            // Storing uses the same chunking as loading. The direction is taken from the archive
            // itself by CStringArray_SerializeElements.
            uint toStore = (uint)nCount;
            CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT* storeAt = pElements;
            if (toStore > 0U)
            {
                do
                {
                    uint storeChunk = toStore;
                    if (toStore >= 134217727U)
                    {
                        storeChunk = 134217727U;
                    }
                    else
                    {
                        storeChunk = toStore;
                    }
                    uint storeBytes = storeChunk * 16U;
                    CStringArray_SerializeElements(ar, (int)storeAt, (int)storeChunk * 4);
                    toStore -= storeChunk;
                    storeAt = (CPositionDropPlan.POSITION_DROP_PLAN_ELEMENT*)((byte*)storeAt + (storeBytes & 2147483647U));
                } while (toStore > 0U);
            }
        }
    }

    /// <summary>
    /// Copy-constructs a CString at _Ptr from _Val. A null _Ptr returns without doing anything. The
    /// flag is set only after construction succeeds, so the finally block runs the two-argument
    /// delete on that address only when CString_Construct throws. The exception still propagates
    /// after that.
    /// </summary>
    internal static unsafe void std_Construct(std.allocator_CString* allocator, CStringT* _Ptr, CStringT* _Val)
    {
        void* memory = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr == null)
            {
                constructed = true;
                return;
            }
            CString_Construct(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, memory);
            }
        }
    }

    /// <summary>
    /// Returns CDialog's runtime class, as the other GetThisClass methods do.
    /// </summary>
    internal static unsafe CRuntimeClass* CPositionDropPlanDlg_GetThisClass() => CDialog_GetThisClass();

    /// <summary>
    /// Binds the controls 1190 and 1324 together with their text. The controls 1193, 1286, 1294 and
    /// 1296 are bound as controls only. The check box 1170 fills the int at 460 without a bound
    /// control member.
    /// </summary>
    internal static unsafe void CPositionDropPlanDlg_DoDataExchange(CPositionDropPlanDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1190, (CWnd*)((byte*)dialog + 284));
        DDX_Text(pDX, 1190, (CStringT*)((byte*)dialog + 368));
        DDX_Control(pDX, 1193, (CWnd*)((byte*)dialog + 372));
        DDX_Control(pDX, 1324, (CWnd*)((byte*)dialog + 464));
        DDX_Text(pDX, 1324, (CStringT*)((byte*)dialog + 548));
        DDX_Control(pDX, 1286, (CWnd*)((byte*)dialog + 552));
        DDX_Control(pDX, 1294, (CWnd*)((byte*)dialog + 116));
        DDX_Control(pDX, 1296, (CWnd*)((byte*)dialog + 200));
        DDX_Check(pDX, 1170, (int*)((byte*)dialog + 460));
    }

    /// <summary>
    /// Returns the static message map of this dialog class.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPositionDropPlanDlg_GetMessageMap(CPositionDropPlanDlg* dialog) => CPositionDropPlanDlg_GetThisMessageMap();

    /// <summary>
    /// Hands all setup to CPositionDropPlanDlg_Init. No return value is passed back.
    /// </summary>
    internal static unsafe void CPositionDropPlanDlg_OnInitDialog(CPositionDropPlanDlg* dialog) => CPositionDropPlanDlg_Init(dialog);

    /// <summary>
    /// Returns CDialog's runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* CPositionDropPlanIncrementsDlg_GetThisClass() => CDialog_GetThisClass();

    /// <summary>
    /// The radio group that starts at 1197 exchanges the zero-based index of its checked button
    /// with the int at 1608. Two groups of eight text fields follow: members 200 to 816 and 904 to
    /// 1520. Their limits come in pairs of 2 then 5 and 3 then 5, and every fourth field (1298,
    /// 1303, 1306, 1309) has no limit. The controls 1313, 1314 and 1312 are bound only as controls.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_DoDataExchange(CPositionDropPlanIncrementsDlg* dialog, CDataExchange* pDX)
    {
        DDX_Radio(pDX, 1197, (int*)((byte*)dialog + 1608));
        DDX_Control(pDX, 1296, (CWnd*)((byte*)dialog + 116));
        CStringT* text1 = (CStringT*)((byte*)dialog + 200);
        DDX_Text(pDX, 1296, text1);
        DDV_MaxChars(pDX, text1, 2);
        DDX_Control(pDX, 1297, (CWnd*)((byte*)dialog + 204));
        CStringT* text2 = (CStringT*)((byte*)dialog + 288);
        DDX_Text(pDX, 1297, text2);
        DDV_MaxChars(pDX, text2, 5);
        DDX_Control(pDX, 1299, (CWnd*)((byte*)dialog + 292));
        CStringT* text3 = (CStringT*)((byte*)dialog + 376);
        DDX_Text(pDX, 1299, text3);
        DDV_MaxChars(pDX, text3, 2);
        DDX_Control(pDX, 1300, (CWnd*)((byte*)dialog + 380));
        CStringT* text4 = (CStringT*)((byte*)dialog + 464);
        DDX_Text(pDX, 1300, text4);
        DDV_MaxChars(pDX, text4, 5);
        DDX_Control(pDX, 1298, (CWnd*)((byte*)dialog + 468));
        DDX_Text(pDX, 1298, (CStringT*)((byte*)dialog + 552));
        DDX_Control(pDX, 1304, (CWnd*)((byte*)dialog + 556));
        CStringT* text5 = (CStringT*)((byte*)dialog + 640);
        DDX_Text(pDX, 1304, text5);
        DDV_MaxChars(pDX, text5, 2);
        DDX_Control(pDX, 1305, (CWnd*)((byte*)dialog + 644));
        CStringT* text6 = (CStringT*)((byte*)dialog + 728);
        DDX_Text(pDX, 1305, text6);
        DDV_MaxChars(pDX, text6, 5);
        DDX_Control(pDX, 1303, (CWnd*)((byte*)dialog + 732));
        DDX_Text(pDX, 1303, (CStringT*)((byte*)dialog + 816));
        DDX_Control(pDX, 1301, (CWnd*)((byte*)dialog + 820));
        CStringT* text7 = (CStringT*)((byte*)dialog + 904);
        DDX_Text(pDX, 1301, text7);
        DDV_MaxChars(pDX, text7, 3);
        DDX_Control(pDX, 1302, (CWnd*)((byte*)dialog + 908));
        CStringT* text8 = (CStringT*)((byte*)dialog + 992);
        DDX_Text(pDX, 1302, text8);
        DDV_MaxChars(pDX, text8, 5);
        DDX_Control(pDX, 1307, (CWnd*)((byte*)dialog + 996));
        CStringT* text9 = (CStringT*)((byte*)dialog + 1080);
        DDX_Text(pDX, 1307, text9);
        DDV_MaxChars(pDX, text9, 3);
        DDX_Control(pDX, 1308, (CWnd*)((byte*)dialog + 1084));
        CStringT* text10 = (CStringT*)((byte*)dialog + 1168);
        DDX_Text(pDX, 1308, text10);
        DDV_MaxChars(pDX, text10, 5);
        DDX_Control(pDX, 1306, (CWnd*)((byte*)dialog + 1172));
        DDX_Text(pDX, 1306, (CStringT*)((byte*)dialog + 1256));
        DDX_Control(pDX, 1310, (CWnd*)((byte*)dialog + 1260));
        CStringT* text11 = (CStringT*)((byte*)dialog + 1344);
        DDX_Text(pDX, 1310, text11);
        DDV_MaxChars(pDX, text11, 3);
        DDX_Control(pDX, 1311, (CWnd*)((byte*)dialog + 1348));
        CStringT* text12 = (CStringT*)((byte*)dialog + 1432);
        DDX_Text(pDX, 1311, text12);
        DDV_MaxChars(pDX, text12, 5);
        DDX_Control(pDX, 1309, (CWnd*)((byte*)dialog + 1436));
        DDX_Text(pDX, 1309, (CStringT*)((byte*)dialog + 1520));
        DDX_Control(pDX, 1313, (CWnd*)((byte*)dialog + 1612));
        DDX_Control(pDX, 1314, (CWnd*)((byte*)dialog + 1696));
        DDX_Control(pDX, 1312, (CWnd*)((byte*)dialog + 1524));
    }

    internal static unsafe AFX_MSGMAP* CPositionDropPlanIncrementsDlg_GetMessageMap(CPositionDropPlanIncrementsDlg* dialog) => CPositionDropPlanIncrementsDlg_GetThisMessageMap();

    /// <summary>
    /// Writes only the member. The radio buttons show the new choice at the next UpdateData(FALSE).
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_SetSelection(CPositionDropPlanIncrementsDlg* dialog, int* iSelection)
    {
        *(int*)((byte*)dialog + 1608) = *iSelection;
    }

    /// <summary>
    /// Passes the same flag as wParam of message 207 to the edit fields of the first group. The int
    /// 32 bytes into each control member is the window handle given to SendMessageA (116 to 148,
    /// 204 to 236). The field controls at 468, 732 and 1612 are enabled instead, with the opposite
    /// value: a flag of 0 enables them and any non-zero flag disables them.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnSetWritePermission(CPositionDropPlanIncrementsDlg* dialog, int* bReadOnly)
    {
        SendMessageA(*(int*)((byte*)dialog + 148), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 236), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 324), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 412), 207U, (uint)(*bReadOnly), 0);
        int num = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 468), num);
        SendMessageA(*(int*)((byte*)dialog + 588), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 676), 207U, (uint)(*bReadOnly), 0);
        int num2 = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 732), num2);
        int num3 = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 1612), num3);
    }

    /// <summary>
    /// Does the same for the second group: message 207 goes to the handles at 852, 940, 1028, 1116,
    /// 1292 and 1380, and the controls at 1172, 1436 and 1696 are enabled only when the flag is 0.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnSetWritePermission2(CPositionDropPlanIncrementsDlg* dialog, int* bReadOnly)
    {
        SendMessageA(*(int*)((byte*)dialog + 852), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 940), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 1028), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 1116), 207U, (uint)(*bReadOnly), 0);
        int num = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 1172), num);
        SendMessageA(*(int*)((byte*)dialog + 1292), 207U, (uint)(*bReadOnly), 0);
        SendMessageA(*(int*)((byte*)dialog + 1380), 207U, (uint)(*bReadOnly), 0);
        int num2 = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 1436), num2);
        int num3 = (*bReadOnly == 0) ? 1 : 0;
        CWnd_EnableWindow((CWnd*)((byte*)dialog + 1696), num3);
    }

    /// <summary>
    /// Clears the eight strings of the first group, members 200 to 816. The pull first keeps
    /// unsaved edits in every other field. Without it, the final UpdateData(FALSE) would overwrite
    /// those fields with stale member values.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnValidateGroup1(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CString_Empty((CSimpleStringT*)((byte*)dialog + 200));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 288));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 376));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 464));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 552));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 640));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 728));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 816));
        CWnd_UpdateData((CWnd*)dialog, 0);
    }

    /// <summary>
    /// Clears the second group's eight strings, members 904 to 1520, with the same pull, clear and
    /// push order.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnValidateGroup3(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CString_Empty((CSimpleStringT*)((byte*)dialog + 904));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 992));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1080));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1168));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1256));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1344));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1432));
        CString_Empty((CSimpleStringT*)((byte*)dialog + 1520));
        CWnd_UpdateData((CWnd*)dialog, 0);
    }

    /// <summary>
    /// Reuses the first group's clearing.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnValidateGroupumFileIncTime(CPositionDropPlanIncrementsDlg* dialog)
    {
        CPositionDropPlanIncrementsDlg_OnValidateGroup1(dialog);
    }

    /// <summary>
    /// Reuses the second group's clearing.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnValidateGroupumWrfIncTime(CPositionDropPlanIncrementsDlg* dialog)
    {
        CPositionDropPlanIncrementsDlg_OnValidateGroup3(dialog);
    }

    /// <summary>
    /// Returns 1 only when all eight first-group members are non-empty, and stops at the first
    /// empty one. Right after OnValidateGroup1 it returns 0, because that call clears exactly these
    /// members.
    /// </summary>
    internal static unsafe int CPositionDropPlanIncrementsDlg_IsGroup1Complete(CPositionDropPlanIncrementsDlg* dialog)
    {
        int isComplete = 1;
        if (CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 200)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 288)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 376)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 464)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 552)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 640)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 728)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 816)))
        {
            isComplete = 0;
        }
        return isComplete;
    }

    /// <summary>
    /// Works like IsGroup1Complete, but tests the second group's members 904 to 1520.
    /// </summary>
    internal static unsafe int CPositionDropPlanIncrementsDlg_IsGroup3Complete(CPositionDropPlanIncrementsDlg* dialog)
    {
        int isComplete = 1;
        if (CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 904)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 992)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1080)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1168)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1256)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1344)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1432)) ||
            CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 1520)))
        {
            isComplete = 0;
        }
        return isComplete;
    }

    /// <summary>
    /// Both Sec handlers of this pair move focus to the edit control 1304, the member at 556.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnKillfocusEdit1Sec1(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 556));
    }

    internal static unsafe void CPositionDropPlanIncrementsDlg_OnKillfocusEdit1Sec2(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 556));
    }

    /// <summary>
    /// Both handlers of the fourth pair move focus to the edit control 1310, the member at 1260.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_OnKillfocusEdit4Sec1(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 1260));
    }

    internal static unsafe void CPositionDropPlanIncrementsDlg_OnKillfocusEdit4Sec2(CPositionDropPlanIncrementsDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 1260));
    }

    /// <summary>
    /// Returns the pointer stored at offset 1780. It is not an array inside the dialog, so the
    /// caller works on the same array the dialog holds.
    /// </summary>
    internal static unsafe CStringArray* CPositionDropPlanIncrementsDlg_GetRentNames(CPositionDropPlanIncrementsDlg* dialog) => (CStringArray*)(*(int*)((byte*)dialog + 1780));

    /// <summary>
    /// Works like the element RemoveAll, but with 4-byte CString slots: data pointer at 4, size at
    /// 8, maximum size at 12. Size and maximum end at 0 even when there was no data.
    /// </summary>
    internal static unsafe void CStringArray_RemoveAll(CStringArray* array)
    {
        if (*(int*)((byte*)array + 4) != 0)
        {
            int index = 0;
            if (0 < *(int*)((byte*)array + 8))
            {
                do
                {
                    // Every string is destroyed before the block is freed, so each one releases
                    // its own buffer.
                    CString_Destruct((CStringT*)(index * 4 + *(int*)((byte*)array + 4)));
                    index++;
                } while (index < *(int*)((byte*)array + 8));
            }
            free(*(int*)((byte*)array + 4));
            *(int*)((byte*)array + 4) = 0;
        }
        *(int*)((byte*)array + 12) = 0;
        *(int*)((byte*)array + 8) = 0;
    }

    /// <summary>
    /// Appends at the current size and returns that index. For example, with a size of 2 it resizes
    /// to 3, assigns to data + 8 and returns 2. A negative size throws before any change is made.
    /// </summary>
    internal static unsafe int CStringArray_Add(CStringArray* array, CStringT* newElement)
    {
        int newIndex = *(int*)((byte*)array + 8);
        if (newIndex < 0)
        {
            AfxThrowInvalidArgException();
        }
        CStringArray_SetSize(array, newIndex + 1, -1);
        // The data pointer is read after SetSize, because growing may have moved the storage.
        CString_Assign((CStringT*)(newIndex * 4 + *(int*)((byte*)array + 4)), newElement);
        return newIndex;
    }

    /// <summary>
    /// Writes the size when storing. When loading it reads a count and resizes before the element
    /// pass. That pass then gets the string count, not a byte count.
    /// </summary>
    internal static unsafe void CStringArray_Serialize(CStringArray* array, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            CArchive_WriteCount(ar, (uint)(*(int*)((byte*)array + 8)));
        }
        else
        {
            uint newCount = CArchive_ReadCount(ar);
            CStringArray_SetSize(array, (int)newCount, -1);
        }
        CStringArray_SerializeElements(ar, *(int*)((byte*)array + 4), *(int*)((byte*)array + 8));
    }

    /// <summary>
    /// Returns CDialog's runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* CPositionDropPlanLatitudeDlg_GetThisClass() => CDialog_GetThisClass();

    /// <summary>
    /// Binds the degrees field (limited to 2 characters) and the minutes field (limited to 5), then
    /// the fields for 1068 and 1204 with no limit. The string at 468 is not exchanged with any
    /// control here.
    /// </summary>
    internal static unsafe void CPositionDropPlanLatitudeDlg_DoDataExchange(CPositionDropPlanLatitudeDlg* dialog, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1066, (CWnd*)((byte*)dialog + 116));
        CStringT* latDegrees = (CStringT*)((byte*)dialog + 200);
        DDX_Text(pDX, 1066, latDegrees);
        DDV_MaxChars(pDX, latDegrees, 2);
        DDX_Control(pDX, 1067, (CWnd*)((byte*)dialog + 204));
        CStringT* latMinutes = (CStringT*)((byte*)dialog + 288);
        DDX_Text(pDX, 1067, latMinutes);
        DDV_MaxChars(pDX, latMinutes, 5);
        DDX_Control(pDX, 1068, (CWnd*)((byte*)dialog + 292));
        DDX_Text(pDX, 1068, (CStringT*)((byte*)dialog + 376));
        DDX_Control(pDX, 1204, (CWnd*)((byte*)dialog + 380));
        DDX_Text(pDX, 1204, (CStringT*)((byte*)dialog + 464));
    }

    /// <summary>
    /// Returns this dialog's static message map.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPositionDropPlanLatitudeDlg_GetMessageMap(CPositionDropPlanLatitudeDlg* dialog) => CPositionDropPlanLatitudeDlg_GetThisMessageMap();

    /// <summary>
    /// Each setter assigns one member string only. A control shows the new value at the next
    /// UpdateData(FALSE), for example when the dialog starts.
    /// </summary>
    internal static unsafe void CPositionDropPlanLatitudeDlg_Set_DD(CPositionDropPlanLatitudeDlg* dialog, CStringT* sLatDD) => CString_Assign((CStringT*)((byte*)dialog + 200), sLatDD);

    internal static unsafe void CPositionDropPlanLatitudeDlg_Set_MMMM(CPositionDropPlanLatitudeDlg* dialog, CStringT* sLatMMMM) => CString_Assign((CStringT*)((byte*)dialog + 288), sLatMMMM);

    internal static unsafe void CPositionDropPlanLatitudeDlg_Set_Dir(CPositionDropPlanLatitudeDlg* dialog, CStringT* sLatDir) => CString_Assign((CStringT*)((byte*)dialog + 376), sLatDir);

    internal static unsafe void CPositionDropPlanLatitudeDlg_Set_Note(CPositionDropPlanLatitudeDlg* dialog, CStringT* sNote) => CString_Assign((CStringT*)((byte*)dialog + 464), sNote);

    /// <summary>
    /// Sets the member at 468. No control is bound to it in DoDataExchange.
    /// </summary>
    internal static unsafe void CPositionDropPlanLatitudeDlg_Set_Operation(CPositionDropPlanLatitudeDlg* dialog, CStringT* sOperation) => CString_Assign((CStringT*)((byte*)dialog + 468), sOperation);

    /// <summary>
    /// Pulls the controls, then closes the dialog through CDialog's OnOK only when the members at
    /// 200, 288 and 376 are all non-empty. The note at 464 is not required. If any of the three is
    /// empty, the dialog stays open and nothing is shown to the user.
    /// </summary>
    internal static unsafe void CPositionDropPlanLatitudeDlg_OnValidateCoordinates(CPositionDropPlanLatitudeDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        if (!CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 200)) &&
            !CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 288)) &&
            !CString_IsEmpty((CSimpleStringT*)((byte*)dialog + 376)))
        {
            CDialog_OnOK((CDialog*)dialog);
        }
    }

    /// <summary>
    /// Both kill-focus handlers move focus to the note control 1204, the member at 380.
    /// </summary>
    internal static unsafe void CPositionDropPlanLatitudeDlg_OnKillfocusDir(CPositionDropPlanLatitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 380));
    }

    internal static unsafe void CPositionDropPlanLatitudeDlg_OnKillfocusEditOk(CPositionDropPlanLatitudeDlg* dialog)
    {
        CWnd_SetFocus((CWnd*)((byte*)dialog + 380));
    }

    /// <summary>
    /// Returns CDialog's runtime class, as the other dialogs do.
    /// </summary>
    internal static unsafe CRuntimeClass* CPositionDropPlanLongitudeDlg_GetThisClass() => CDialog_GetThisClass();
}
