/*
 * Glue code for an MFC serial/socket transceiver application, with every object reached through
 * fixed 32-bit byte offsets and pointers held as ints. Dialog click handlers first pull control
 * values into their member fields with UpdateData(1), then act on them. Worker threads share a
 * layout of stop flag at +0 and thread handle at +4: the Stop methods set the flag and wait on the
 * handle, and each ThreadProc loop rechecks the flag after every sleep. The document embeds its
 * thread objects at fixed offsets and exposes start methods and setters for them. Checked CRT
 * wrappers and ATL array and regex helpers fill out the rest.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using std;

internal partial class Module1
{
    internal static unsafe void CReceiverDlg_OnClickedReading1(CReceiverDlg* dialog)
    {
        // Saving the controls into the dialog's fields first means CReceiverDlg_Apply works from
        // what is on screen now, not from the last exchange.
        CWnd_UpdateData((CWnd*)dialog, 1);
        CReceiverDlg_Apply(dialog);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading2(CReceiverDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CReceiverDlg_Apply(dialog);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading3(CReceiverDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CReceiverDlg_Apply(dialog);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading4(CReceiverDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CReceiverDlg_Apply(dialog);
    }

    internal static unsafe void CSendCommandIridiumThread_Construct(CSendCommandIridiumThread* thread)
    {
        // The modem link is embedded at offset 8, after the stop flag (+0) and thread handle (+4)
        // that Stop and ThreadProc use.
        ModemLink_Construct((ModemLink*)((nint)thread + 8));
    }

    internal static unsafe void CSendCommandIridiumThread_Stop(CSendCommandIridiumThread* thread, uint dwTimeout)
    {
        // A zero handle means the thread was never started or was already stopped, so a second
        // Stop call does nothing.
        var threadHandle = (uint)(*(int*)((nint)thread + 4));
        if (threadHandle != 0)
        {
            *(int*)thread = 1;
            // The stop flag is set before waiting so the loop in ThreadProc can see it and return.
            // If the wait times out, the handle is still closed and cleared.
            WaitForSingleObject(threadHandle, dwTimeout);
            CloseHandle(*(int*)((nint)thread + 4));
            *(int*)((nint)thread + 4) = 0;
        }
    }

    internal static unsafe uint CSendCommandIridiumThread_ThreadProc(void* lpArg)
    {
        return CSendCommandIridiumThread_ThreadProc((CSendCommandIridiumThread*)lpArg);
    }

    internal static unsafe uint CSendCommandIridiumThread_ThreadProc(CSendCommandIridiumThread* thread)
    {
        // The flag is checked before the loop as well as after it, so a stop requested before the
        // thread runs skips polling entirely.
        if (*(int*)thread == 0)
        {
            var link = (CSendCommandIridiumThread*)((nint)thread + 8);
            do
            {
                CSendCommandIridiumThread_PollStatus(thread);
                // After each poll, a nonzero int at offset 12 of the status reader's record sets
                // the int at +16 to 1 if it was 0. That field is also the one SetStop writes.
                if (*(int*)((nint)StatusReader_GetRecord(ModemLink_GetReader((ModemLink*)link)) + 12) != 0)
                {
                    if (*(int*)((nint)thread + 16) == 0)
                    {
                        *(int*)((nint)thread + 16) = 1;
                    }
                }

                // The 500 ms sleep limits polling to about twice a second and bounds how long Stop
                // waits for the loop to notice the flag.
                Sleep(500U);
            } while (*(int*)thread == 0);
        }

        return 0U;
    }

    internal static unsafe void CSendCommandIridiumThread_SetStop(CSendCommandIridiumThread* thread, int* bStop)
    {
        *(int*)((nint)thread + 16) = *(int*)bStop;
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_Construct(CSendCommandThraneAndThraneThread* thread)
    {
        ModemLink_Construct((ModemLink*)((nint)thread + 8));
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_Stop(CSendCommandThraneAndThraneThread* thread, uint dwTimeout)
    {
        var threadHandle = (uint)(*(int*)((nint)thread + 4));
        if (threadHandle != 0)
        {
            *(int*)thread = 1;
            WaitForSingleObject(threadHandle, dwTimeout);
            CloseHandle(*(int*)((nint)thread + 4));
            *(int*)((nint)thread + 4) = 0;
        }
    }

    internal static unsafe uint CSendCommandThraneAndThraneThread_ThreadProc(void* lpArg)
    {
        // Offset 0 of the thread object is the stop flag that Stop sets. The loop sends once,
        // sleeps 1000 ms, then rechecks it, so Stop can wait up to about a second plus one send.
        if (*(int*)lpArg == 0)
        {
            for (;;)
            {
                CSendCommandThraneAndThraneThread_SendCommands((CSendCommandThraneAndThraneThread*)lpArg);
                Sleep(1000U);
                if (*(int*)lpArg != 0)
                {
                    break;
                }
            }
        }

        return 0U;
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_SetStop(CSendCommandThraneAndThraneThread* thread, int* bStop)
    {
        *(int*)((nint)thread + 16) = *(int*)bStop;
    }

    internal static unsafe void CSendToSocketThread_Destruct(CSendToSocketThread* thread)
    {
        // Only the CString at +8 is released. The socket vector pointer at +12 is not owned by
        // this object.
        CString_Destruct((CStringT*)((nint)thread + 8));
    }

    internal static unsafe void CSendToSocketThread_SetStreamData(CSendToSocketThread* thread, CStringT* sStreamData)
    {
        CString_Assign((CStringT*)((nint)thread + 8), sStreamData);
    }

    internal static unsafe void CSendToSocketThread_SetSocket(CSendToSocketThread* thread, vector_Client_ptr* pvSocket)
    {
        *(int*)((nint)thread + 12) = (int)pvSocket;
    }

    internal static unsafe uint CSendToSocketThread_ThreadProc(void* lpArg)
    {
        if (*(int*)lpArg == 0)
        {
            for (;;)
            {
                var streamData = (void*)((nint)lpArg + 8);
                // Sends happen only while the stream data at +8 is non-empty. The string is polled
                // once per second, so new data set with SetStreamData goes out on the next pass.
                if (!CString_IsEmpty((CSimpleStringT*)streamData))
                {
                    CSendToSocketThread_SendStreamData((CSendToSocketThread*)lpArg);
                }

                Sleep(1000U);
                if (*(int*)lpArg != 0)
                {
                    break;
                }
            }
        }

        return 0U;
    }

    internal static unsafe int strcpy_s_Char1024(FixedArray.Char1024 *_Dest, sbyte *_Source)
    {
        // The destination's fixed size of 1024 is passed as the buffer limit, so callers cannot
        // pass a wrong size.
        return strcpy_s((sbyte *)_Dest, 1024U, _Source);
    }

    internal static unsafe CRuntimeClass *CTransmitterDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    internal static unsafe void CTransmitterDlg_DoDataExchange(CTransmitterDlg* dialog, CDataExchange* pDX)
    {
        // Each DDX_Control/DDX_Text pair binds one control ID both to a control member and to a
        // value field. With UpdateData(1) the values flow from the controls into the fields, and
        // with UpdateData(0) the other way. The fields at +1592 (1053) and +116 (1062) are check
        // states, and the six controls at +120 through +540 are the channels that EnableChannels
        // toggles.
        DDX_Control(pDX, 1048, (CWnd*)((nint)dialog + 624));
        DDX_Text(pDX, 1048, (CStringT*)((nint)dialog + 708));
        DDX_Control(pDX, 1040, (CWnd*)((nint)dialog + 712));
        DDX_Text(pDX, 1040, (int*)((nint)dialog + 796));
        DDX_Control(pDX, 1055, (CWnd*)((nint)dialog + 1064));
        DDX_Text(pDX, 1055, (CStringT*)((nint)dialog + 1148));
        DDX_Control(pDX, 1050, (CWnd*)((nint)dialog + 1152));
        DDX_Text(pDX, 1050, (CStringT*)((nint)dialog + 1236));
        DDX_Control(pDX, 1051, (CWnd*)((nint)dialog + 1240));
        DDX_Text(pDX, 1051, (CStringT*)((nint)dialog + 1324));
        DDX_Control(pDX, 1052, (CWnd*)((nint)dialog + 1328));
        DDX_Text(pDX, 1052, (CStringT*)((nint)dialog + 1412));
        DDX_Control(pDX, 1054, (CWnd*)((nint)dialog + 1416));
        DDX_Text(pDX, 1054, (CStringT*)((nint)dialog + 1500));
        DDX_Control(pDX, 1049, (CWnd*)((nint)dialog + 1504));
        DDX_Text(pDX, 1049, (CStringT*)((nint)dialog + 1588));
        DDX_Check(pDX, 1053, (int*)((nint)dialog + 1592));
        DDX_Check(pDX, 1057, (int*)((nint)dialog + 1596));
        DDX_Control(pDX, 1060, (CWnd*)((nint)dialog + 1600));
        DDX_Text(pDX, 1060, (CStringT*)((nint)dialog + 1684));
        DDX_Control(pDX, 1058, (CWnd*)((nint)dialog + 1688));
        DDX_Control(pDX, 1059, (CWnd*)((nint)dialog + 1804));
        DDX_Check(pDX, 1061, (int*)((nint)dialog + 800));
        DDX_Control(pDX, 1056, (CWnd*)((nint)dialog + 980));
        DDX_Control(pDX, 1041, (CWnd*)((nint)dialog + 1924));
        DDX_Control(pDX, 1068, (CWnd*)((nint)dialog + 120));
        DDX_Control(pDX, 1067, (CWnd*)((nint)dialog + 204));
        DDX_Control(pDX, 1066, (CWnd*)((nint)dialog + 288));
        DDX_Control(pDX, 1065, (CWnd*)((nint)dialog + 372));
        DDX_Control(pDX, 1064, (CWnd*)((nint)dialog + 456));
        DDX_Control(pDX, 1063, (CWnd*)((nint)dialog + 540));
        DDX_Check(pDX, 1062, (int*)((nint)dialog + 116));
        DDX_Control(pDX, 1070, (CWnd*)((nint)dialog + 804));
        DDX_Text(pDX, 1070, (CStringT*)((nint)dialog + 888));
        DDX_Control(pDX, 1071, (CWnd*)((nint)dialog + 892));
        DDX_Text(pDX, 1071, (int*)((nint)dialog + 976));
    }

    internal static unsafe AFX_MSGMAP* CTransmitterDlg_GetMessageMap(CTransmitterDlg* dialog)
    {
        return CTransmitterDlg_GetThisMessageMap();
    }

    internal static unsafe void CTransmitterDlg_SetView(CTransmitterDlg* dialog, CSeasTransceiverInterfaceView* pView)
    {
        *(int*)((nint)dialog + 2040) = (int)pView;
    }

    internal static unsafe void CTransmitterDlg_EnableChannels(CTransmitterDlg* dialog, int* bEnable)
    {
        // The same flag goes to all six channel controls (IDs 1063 to 1068), which are spaced 84
        // bytes apart in the dialog.
        CWnd_EnableWindow((CWnd*)((nint)dialog + 540), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 456), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 372), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 288), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 204), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 120), *(int*)bEnable);
    }

    internal static unsafe void CTransmitterDlg_OnClickedCheck1053(CTransmitterDlg* dialog)
    {
        // UpdateData(1) must run first so the check state at +1592 reflects the click. When the
        // box is checked (nonzero), the seven controls and item 1057 are disabled; when unchecked
        // they are enabled.
        CWnd_UpdateData((CWnd*)dialog, 1);
        var checkState = *(int*)((nint)dialog + 1592);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 980), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1152), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1240), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1328), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1416), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1504), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)dialog + 1600), (checkState == 0) ? 1 : 0);
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)dialog, 1057), (checkState == 0) ? 1 : 0);
        // The channel refresh and the check-specific apply run only after the enable states are
        // set, so they see the final layout.
        CTransmitterDlg_UpdateChannels(dialog);
        CTransmitterDlg_ApplyCheck1053(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel6(CTransmitterDlg* dialog)
    {
        // Each of the six channel handlers does the same thing: saves all control values, then
        // applies the whole dialog, so a click on any channel applies every field.
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel5(CTransmitterDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel4(CTransmitterDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel3(CTransmitterDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel2(CTransmitterDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel1(CTransmitterDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 1);
        CTransmitterDlg_Apply(dialog);
    }

    internal static unsafe void CTransmitterDlg_OnGetLocalIp(CTransmitterDlg* dialog)
    {
        // The address goes into the text field bound to control 1070. UpdateData(0) then pushes
        // every bound field back to its control, which also overwrites any unsaved edits in the
        // other controls.
        CString_Assign((CStringT*)((nint)dialog + 888), GetLocalIpAddress());
        CWnd_UpdateData((CWnd*)dialog, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CString_NotEquals(CStringT* str1, sbyte* psz2)
    {
        // CString_Compare returns zero on equality, so any nonzero result means the strings
        // differ.
        return CString_Compare(str1, psz2) != 0;
    }

    internal static unsafe CWnd* CWnd_GetDescendantWindow(CWnd* wnd, int nID, int bOnlyPerm)
    {
        // The window handle held at offset 32 of the CWnd is passed to the handle-based overload
        // of the same name.
        return CWnd_GetDescendantWindow((HWND__*)(*(int*)((nint)wnd + 32)), nID, bOnlyPerm);
    }

    internal static unsafe CRuntimeClass *CMainFrame_GetThisClass()
    {
        return CFrameWnd_GetThisClass();
    }

    internal static unsafe AFX_MSGMAP* CMainFrame_GetMessageMap(CMainFrame* frame)
    {
        return CMainFrame_GetThisMessageMap();
    }

    internal static unsafe void CMainFrame_SetTime(CMainFrame* frame, CTime* tTime)
    {
        CSeasStatusBar_SetTime((CSeasStatusBar*)((nint)frame + 232), tTime);
    }

    internal static unsafe int CMainFrame_PreCreateWindow(CMainFrame* frame, tagCREATESTRUCTA* cs)
    {
        int result;
        // If the base frame setup fails, window creation stops here and the style and size are
        // left untouched.
        if (CFrameWnd_PreCreateWindow((CFrameWnd*)frame, cs) == 0)
        {
            result = 0;
        }
        else
        {
            *(int*)((nint)cs + 32) = 524288;
            var screenWidth = GetSystemMetrics(16);
            var screenHeight = GetSystemMetrics(17);
            *(int*)((nint)cs + 32) = (*(int*)((nint)cs + 32) & -262145);
            *(int*)((nint)cs + 28) = (screenWidth - 850) / 2;
            *(int*)((nint)cs + 24) = (screenHeight - 715) / 2;
            *(int*)((nint)cs + 20) = 850;
            *(int*)((nint)cs + 16) = 715;
            result = 1;
        }

        return result;
    }

    internal static unsafe void ciq(CMainFrame* frame)
    {
    }

    internal static unsafe void cis(CMainFrame* frame)
    {
    }

    internal static unsafe void ciu(CMainFrame* frame)
    {
    }

    internal static unsafe void civ(CMainFrame* frame)
    {
    }

    internal static unsafe int vsprintf_s_Char256(FixedArray.Char256 *_Dest, sbyte *_Format, sbyte *_Args)
    {
        // The fixed size of 256 is passed as the buffer limit, so a formatted result longer than
        // that is handled by vsprintf_s rather than written past the array.
        return vsprintf_s((sbyte *)_Dest, 256U, _Format, _Args);
    }

    internal static unsafe void CSeasTransceiverInterfaceApp_SetFtpTransmissionQueue(CSeasTransceiverInterfaceApp* app, CStringT* sFtpTransmissionQueue)
    {
        // The queue string is stored at offset 236 of the app object.
        CString_Assign((CStringT*)((nint)app + 236), sFtpTransmissionQueue);
    }

    internal static unsafe int CSeasTransceiverInterfaceApp_ExitInstance(CSeasTransceiverInterfaceApp* app)
    {
        return CAmverSeasApp_ExitInstance((CAmverSeasApp*)app);
    }

    internal static unsafe int CSeasTransceiverInterfaceApp_OnIdle(CSeasTransceiverInterfaceApp* app, int lCount)
    {
        return CWinApp_OnIdle((CWinApp*)app, lCount);
    }

    internal static unsafe void Checked_memcpy_s(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        var result = (int)memcpy_s(_S1, _S1max, _S2, _N);
        // Results 0 and 80 count as success and return silently. 12 raises a memory exception, and
        // every other result raises an invalid-argument exception.
        if (result == 0 || result == 80)
        {
            return;
        }

        if (result == 12)
        {
            AfxThrowMemoryException();
        }

        if (result == 22 || result == 34)
        {
            AfxThrowInvalidArgException();
        }

        AfxThrowInvalidArgException();
    }

    internal static unsafe int CDocument_IsModified(CDocument* document)
    {
        // The modified flag lives at offset 72 and is returned unchanged, so any nonzero value
        // means modified.
        return *(int*)((nint)document + 72);
    }

    internal static unsafe void CDocument_SetModifiedFlag(CDocument* document, int bModified)
    {
        *(int*)((nint)document + 72) = bModified;
    }

    internal static unsafe void theApp_RegisterDestructor()
    {
        // Registering through _atexit_m runs theApp_Destructor when the process exits.
        _atexit_m((delegate*<void>)(&theApp_Destructor));
    }

    internal static unsafe sbyte* Checked_strlwr_s(sbyte* sz, int nSize)
    {
        // The error handling matches Checked_memcpy_s, except that the lowered string pointer is
        // returned on success.
        var result = (int)_strlwr_s(sz, (uint)nSize);
        if (result == 0 || result == 80)
        {
            return sz;
        }

        if (result == 12)
        {
            AfxThrowMemoryException();
        }

        if (result == 12 || result == 22 || result == 34)
        {
            AfxThrowInvalidArgException();
            return sz;
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void CAtlRegExp_Destruct(CAtlRegExp* regExp)
    {
        // The instruction buffer pointer at +4 is freed if present but not cleared, since the
        // object is being destroyed.
        var instructions = (uint)(*(int*)((nint)regExp + 4));
        if (instructions != 0)
        {
            free(instructions);
        }
    }

    internal static unsafe int CSerialMFC_Open(CSerialMFC* port, sbyte* lpszDevice, CWnd* pwndDest, uint nComMsg, int lParam, uint dwInQueue, uint dwOutQueue)
    {
        CSerialWnd* serialWnd = (CSerialWnd*)port;

        HWND__* hwnd;
        // A null destination window becomes a null HWND, so the port can be opened without a
        // window to receive notifications; otherwise the handle at offset 32 of the window is
        // used.
        if (pwndDest == null)
        {
            hwnd = null;
        }
        else
        {
            hwnd = (HWND__*)(*(int*)((nint)pwndDest + 32));
        }

        return CSerialWnd_Open(serialWnd, lpszDevice, hwnd, nComMsg, lParam, dwInQueue, dwOutQueue);
    }

    internal static unsafe CObject* CSeasTransceiverInterfaceDoc_CreateObject()
    {
        // The 11888 bytes are the full document object. A null allocation gives a null result
        // without calling the constructor.
        var doc = (CSeasTransceiverInterfaceDoc*)@new(11888U);
        var constructed = false;
        CSeasTransceiverInterfaceDoc* result;
        try
        {
            if (doc != null)
            {
                result = CSeasTransceiverInterfaceDoc_Construct(doc);
            }
            else
            {
                result = null;
            }

            // The flag is set only after the constructor returns. If the constructor throws, the
            // finally block frees the raw memory through the unwind delete helper, and the
            // exception still propagates.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&CSeasTransceiverInterfaceDoc_Delete), (void*)doc);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* CSeasTransceiverInterfaceDoc_GetThisClass()
    {
        return CDocument_GetThisClass();
    }

    internal static unsafe void CSerialMFC_Destruct(CSerialMFC* port)
    {
        CSerialWnd_Destruct((CSerialWnd*)port);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_CloseClients(CSeasTransceiverInterfaceDoc* document)
    {
        // The element count is (end at +16 minus begin at +12) / 4, since the vector holds 4-byte
        // pointers. For example, a 12-byte gap gives 3 clients.
        var sockets = (vector_Client_ptr*)(*(int*)((nint)document + 10708));
        for (var index = 0U; index < (uint)((*(int*)((nint)sockets + 16) - *(int*)((nint)sockets + 12)) >> 2); index++)
        {
            // Shutdown with how = 1 stops sending before the socket is closed. The loop closes
            // sockets but leaves the vector entries in place.
            shutdown(Client_GetSocket(*(int*)std_vector_Client_ptr_Subscript(sockets, index)), 1);
            closesocket(Client_GetSocket(*(int*)std_vector_Client_ptr_Subscript((vector_Client_ptr*)(*(int*)((nint)document + 10708)), index)));
            // The vector pointer is re-read from the document on every iteration, so the loop
            // bound always uses the current pointer at +10708.
            sockets = (vector_Client_ptr*)(*(int*)((nint)document + 10708));
        }
    }

    internal static unsafe int CSeasTransceiverInterfaceDoc_OnNewDocument(CSeasTransceiverInterfaceDoc* document)
    {
        // Any nonzero base result is reduced to exactly 1.
        return CDocument_OnNewDocument((CDocument*)document) != 0 ? 1 : 0;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_Serialize(CSeasTransceiverInterfaceDoc* document, CArchive* ar)
    {
    }

    internal static unsafe CWSocketServer* CSeasTransceiverInterfaceDoc_GetSocketServer(CSeasTransceiverInterfaceDoc* document)
    {
        // This returns the pointer stored at +10704, not an embedded object.
        return (CWSocketServer*)(*(int*)((nint)document + 10704));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetSendingEnabled(CSeasTransceiverInterfaceDoc* document, int* bSendingEnabled)
    {
        *(int*)((nint)document + 10816) = *bSendingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled1(CSeasTransceiverInterfaceDoc* document, int* bReadingEnabled)
    {
        *(int*)((nint)document + 84) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled2(CSeasTransceiverInterfaceDoc* document, int* bReadingEnabled)
    {
        *(int*)((nint)document + 88) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled3(CSeasTransceiverInterfaceDoc* document, int* bReadingEnabled)
    {
        *(int*)((nint)document + 92) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled4(CSeasTransceiverInterfaceDoc* document, int* bReadingEnabled)
    {
        *(int*)((nint)document + 96) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetPrimarySource(CSeasTransceiverInterfaceDoc* document, int* iPrimarySource)
    {
        *(int*)((nint)document + 10636) = *iPrimarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetSecondarySource(CSeasTransceiverInterfaceDoc* document, int* iSecondarySource)
    {
        *(int*)((nint)document + 10640) = *iSecondarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetTertiarySource(CSeasTransceiverInterfaceDoc* document, int* iTertiarySource)
    {
        *(int*)((nint)document + 10644) = *iTertiarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetServerPortNumber(CSeasTransceiverInterfaceDoc* document, int* iServerPortNumber)
    {
        *(int*)((nint)document + 10712) = *iServerPortNumber;
    }

    internal static unsafe CSerialMFC* CSeasTransceiverInterfaceDoc_GetOutPort(CSeasTransceiverInterfaceDoc* document)
    {
        // Both port getters return stored pointers at +8224 and +8220 rather than embedded
        // objects.
        return (CSerialMFC*)(*(int*)((nint)document + 8224));
    }

    internal static unsafe CSerialMFC* CSeasTransceiverInterfaceDoc_GetNmeaPort(CSeasTransceiverInterfaceDoc* document)
    {
        return (CSerialMFC*)(*(int*)((nint)document + 8220));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetRemoteComputerRawData(CSeasTransceiverInterfaceDoc* document, CStringT* sRemoteComputerRawData)
    {
        CString_Assign((CStringT*)((nint)document + 10672), sRemoteComputerRawData);
    }

    internal static unsafe int clw(CSeasTransceiverInterfaceDoc* document)
    {
        return *(int*)((nint)document + 10664);
    }

    internal static unsafe int cma(CSeasTransceiverInterfaceDoc* document)
    {
        return *(int*)((nint)document + 10660);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartArchiveGpsData(CSeasTransceiverInterfaceDoc* document)
    {
        // The thread objects started here are embedded in the document at fixed offsets, so they
        // live exactly as long as the document.
        CArchiveGpsDataThread_Start((CArchiveGpsDataThread*)((nint)document + 10396));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StopArchiveGpsData(CSeasTransceiverInterfaceDoc* document)
    {
        // uint.MaxValue, the largest value the timeout parameter can take, is passed as the
        // timeout.
        CArchiveGpsDataThread_Stop((CArchiveGpsDataThread*)((nint)document + 10396), uint.MaxValue);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartSendCommandThraneAndThrane(CSeasTransceiverInterfaceDoc* document)
    {
        CSendCommandThraneAndThraneThread_Start((CSendCommandThraneAndThraneThread*)((nint)document + 10424));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartSendCommandIridium(CSeasTransceiverInterfaceDoc* document)
    {
        CSendCommandIridiumThread_Start((CSendCommandIridiumThread*)((nint)document + 10444));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartOpenNmeaPort(CSeasTransceiverInterfaceDoc* document)
    {
        COpenNmeaSerialPortThread_Start((COpenNmeaSerialPortThread*)((nint)document + 10464));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadNmeaPort(CSeasTransceiverInterfaceDoc* document)
    {
        CReadNmeaSerialPortThread_Start((CReadNmeaSerialPortThread*)((nint)document + 10484));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadIridiumPort(CSeasTransceiverInterfaceDoc* document)
    {
        CReadIridiumSerialPortThread_Start((CReadIridiumSerialPortThread*)((nint)document + 10536));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadThraneAndThranePort(CSeasTransceiverInterfaceDoc* document)
    {
        CReadThraneAndThraneSerialPortThread_Start((CReadThraneAndThraneSerialPortThread*)((nint)document + 10592));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartOpenOutPort(CSeasTransceiverInterfaceDoc* document)
    {
        COpenOutSerialPortThread_Start((COpenOutSerialPortThread*)((nint)document + 10616));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_OnCloseDocument(CSeasTransceiverInterfaceDoc* document)
    {
        // Only the base close runs here. Stopping the embedded threads is not part of this method.
        CDocument_OnCloseDocument((CDocument*)document);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetIpAddress(CSeasTransceiverInterfaceDoc* document, CStringT* sIpAddress)
    {
        // The IP address and port number are kept as strings at +10648 and +10652, separate from
        // the int server port set at +10712.
        CString_Assign((CStringT*)((nint)document + 10648), sIpAddress);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetPortNumber(CSeasTransceiverInterfaceDoc* document, CStringT* sPortNumber)
    {
        CString_Assign((CStringT*)((nint)document + 10652), sPortNumber);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartIridiumFtpSocketHandler(CSeasTransceiverInterfaceDoc* document)
    {
        CIridiumFtpSocketHandlerThread_Start((CIridiumFtpSocketHandlerThread*)((nint)document + 10748));
    }

    internal static unsafe du* cop(CSeasTransceiverInterfaceDoc* document)
    {
        return bvf((CIridiumFtpSocketHandlerThread*)((nint)document + 10748));
    }

    internal static unsafe CIridiumFtpSocketHandlerThread* CSeasTransceiverInterfaceDoc_GetIridiumFtpSocketHandler(CSeasTransceiverInterfaceDoc* document)
    {
        // This returns the address of the embedded handler, not a heap pointer, so callers must
        // not delete it.
        return (CIridiumFtpSocketHandlerThread*)((nint)document + 10748);
    }

    internal static unsafe void cor(hh* holder)
    {
        // The handle in the holder's first int is closed, then zeroed so a repeated call passes
        // zero.
        CloseHandleIfOpen(*(int*)holder);
        *(int*)holder = 0;
    }

    internal static unsafe void cou(hi* holder)
    {
        CloseHandleIfOpen(*(int*)holder);
        *(int*)holder = 0;
    }

    internal static unsafe void CAutoPtr_Destruct(CAutoPtr* pointer)
    {
        // The owned pointer in the first field is deleted, and the field is not cleared
        // afterwards.
        delete(*(int*)pointer);
    }

    internal static unsafe void CAtlRegExp_Reset(CAtlRegExp* regExp)
    {
        var instructions = (uint)(*(int*)((nint)regExp + 4));
        if (instructions != 0)
        {
            // The pointer is cleared after freeing so a later Destruct or Reset does not free the
            // same buffer twice.
            free(instructions);
            *(int*)((nint)regExp + 4) = 0;
        }

        *(int*)((nint)regExp + 8) = 0;
        *(int*)((nint)regExp + 12) = 0;
        *(int*)((nint)regExp + 24) = 0;
        *(int*)((nint)regExp + 28) = 1;
        *(int*)((nint)regExp + 20) = 0;
        *(int*)regExp = 0;
    }

    internal static unsafe CAtlRegExp.INSTRUCTION* CAtlRegExp_GetInstruction(CAtlRegExp* regExp, uint nIndex)
    {
        // Indexes are checked against the instruction count at +8, and out-of-range ones throw
        // through AtlThrow.
        if (nIndex >= (uint)(*(int*)((nint)regExp + 8)))
        {
            AtlThrow(-2147024809);
        }

        // Each instruction is 8 bytes, so index 3 is at buffer + 24.
        return (CAtlRegExp.INSTRUCTION*)((int)(nIndex * 8U) + *(int*)((nint)regExp + 4));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_voidptr_SetCount(CAtlArray_voidptr* array, uint nNewSize, int nGrowBy)
    {
        // A grow-by of -1 keeps the current step, and any other value replaces the field at +12.
        if (nGrowBy != -1)
        {
            *(int*)((nint)array + 12) = nGrowBy;
        }

        // Setting the size to zero frees the buffer and zeroes both the count (+4) and the
        // capacity (+8).
        if (nNewSize == 0U)
        {
            var data = (uint)(*(int*)array);
            if (data != 0U)
            {
                free(data);
                *(int*)array = 0;
            }

            *(int*)((nint)array + 4) = 0;
            *(int*)((nint)array + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((nint)array + 8)))
        {
            var count = (uint)(*(int*)((nint)array + 4));
            if (nNewSize > count)
            {
                // For example, with count 3 and capacity 8, SetCount(5) initialises 2 slots
                // starting at buffer + 12.
                CAtlArray_voidptr_CallConstructors((int)(count * 4U) + *(int*)array, nNewSize - count);
            }

            *(int*)((nint)array + 4) = (int)nNewSize;
        }
        else
        {
            // If the buffer cannot grow, false is returned and the count and existing elements
            // stay as they were.
            if (!CAtlArray_voidptr_GrowBuffer(array, nNewSize))
            {
                return false;
            }

            var count = (uint)(*(int*)((nint)array + 4));
            CAtlArray_voidptr_CallConstructors((int)(count * 4U) + *(int*)array, nNewSize - count);
            *(int*)((nint)array + 4) = (int)nNewSize;
        }

        return true;
    }

    internal static unsafe void CAtlArray_voidptr_Destruct(CAtlArray_voidptr* array)
    {
        var data = (uint)(*(int*)array);
        if (data != 0)
        {
            free(data);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_INSTRUCTION_SetCount(CAtlArray_INSTRUCTION* array, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)array + 12) = nGrowBy;
        }

        if (nNewSize == 0U)
        {
            var data = (uint)(*(int*)array);
            if (data != 0U)
            {
                free(data);
                *(int*)array = 0;
            }

            *(int*)((nint)array + 4) = 0;
            *(int*)((nint)array + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((nint)array + 8)))
        {
            var count = (uint)(*(int*)((nint)array + 4));
            if (nNewSize > count)
            {
                // This is the same logic as the void-pointer array, except that elements are 8
                // bytes, so the new slots start at count * 8.
                CAtlArray_INSTRUCTION_CallConstructors((int)(count * 8U) + *(int*)array, nNewSize - count);
            }

            *(int*)((nint)array + 4) = (int)nNewSize;
        }
        else
        {
            if (!CAtlArray_INSTRUCTION_GrowBuffer(array, nNewSize))
            {
                return false;
            }

            var count = (uint)(*(int*)((nint)array + 4));
            CAtlArray_INSTRUCTION_CallConstructors((int)(count * 8U) + *(int*)array, nNewSize - count);
            *(int*)((nint)array + 4) = (int)nNewSize;
        }

        return true;
    }

    internal static unsafe CAtlRegExp.INSTRUCTION* CAtlArray_INSTRUCTION_GetAt(CAtlArray_INSTRUCTION* array, uint iElement)
    {
        // GetAt checks against the element count at +4, not the capacity, so slots that are
        // allocated but unused throw.
        if (iElement >= (uint)(*(int*)((nint)array + 4)))
        {
            AtlThrow(-2147024809);
        }

        return (CAtlRegExp.INSTRUCTION*)((int)(iElement * 8U) + *(int*)array);
    }

    internal static unsafe void CAtlArray_INSTRUCTION_Destruct(CAtlArray_INSTRUCTION* array)
    {
        // The destructor frees the buffer without clearing the pointer, since the array is going
        // away.
        var data = (uint)(*(int*)array);
        if (data != 0)
        {
            free(data);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_voidptr_GrowBuffer(CAtlArray_voidptr* array, uint nNewSize)
    {
        var capacity = (uint)(*(int*)((nint)array + 8));
        // When the requested size is within capacity, nothing changes and the call succeeds.
        if (nNewSize > capacity)
        {
            if (*(int*)array == 0)
            {
                // For a first allocation, the larger of the grow step and the requested size is
                // allocated. For example, a step of 0 and a request for 5 gives capacity 5.
                var growBy = (uint)(*(int*)((nint)array + 12));
                var newCapacity = growBy > nNewSize ? growBy : nNewSize;
                var data = calloc(newCapacity, 4U);
                *(int*)array = (int)data;
                if (data == null)
                {
                    return false;
                }

                *(int*)((nint)array + 8) = (int)newCapacity;
            }
            else
            {
                var growBy = (uint)(*(int*)((nint)array + 12));
                if (growBy == 0U)
                {
                    // With no step set, the step is one eighth of the current count, kept between
                    // 4 and 1024. A count of 100 gives 12, 16 gives 4, and 20000 gives 1024.
                    var eighth = (uint)(*(int*)((nint)array + 4)) >> 3;
                    if (eighth < 4U)
                    {
                        growBy = 4U;
                    }
                    else
                    {
                        growBy = eighth > 1024U ? 1024U : eighth;
                    }
                }

                var minimum = growBy + capacity;
                // The new capacity is at least the old capacity plus the step. For example,
                // capacity 100, step 12 and a request for 101 allocate 112.
                var newCapacity = nNewSize < minimum ? minimum : nNewSize;
                var data = (void**)calloc(newCapacity, 4U);
                // If allocation fails, the old buffer and capacity are kept, so callers can go on
                // using the array.
                if (data == null)
                {
                    return false;
                }

                // Existing elements are moved into the zero-filled new buffer before the old one
                // is freed.
                CElementTraits_RelocateElements(data, *(int*)array, (uint)(*(int*)((nint)array + 4)));
                free(*(int*)array);
                *(int*)array = (int)data;
                *(int*)((nint)array + 8) = (int)newCapacity;
            }
        }

        return true;
    }
}
