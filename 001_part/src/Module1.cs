using System;
using System.Runtime.InteropServices;
using ATL;
using std;

internal partial class Module1
{
    /// <summary>
    /// Saves the dialog controls into their fields and then applies them. The three handlers below
    /// do the same.
    /// </summary>
    internal static unsafe void CReceiverDlg_OnClickedReading1(CReceiverDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CReceiverDlg_Apply(e);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading2(CReceiverDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CReceiverDlg_Apply(e);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading3(CReceiverDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CReceiverDlg_Apply(e);
    }

    internal static unsafe void CReceiverDlg_OnClickedReading4(CReceiverDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CReceiverDlg_Apply(e);
    }

    internal static unsafe void CSendCommandIridiumThread_Construct(CSendCommandIridiumThread* e)
    {
        ModemLink_Construct((ModemLink*)((nint)e + 8));
    }

    /// <summary>
    /// Stopping sets the stop flag first so the polling loop can exit, then waits up to dwTimeout
    /// for the thread and closes its handle. Clearing the handle makes a second call do nothing.
    /// </summary>
    internal static unsafe void CSendCommandIridiumThread_Stop(CSendCommandIridiumThread* e, uint dwTimeout)
    {
        var num = (uint)(*(int*)((nint)e + 4));
        var flag = num != 0;
        if (flag)
        {
            *(int*)e = 1;
            WaitForSingleObject(num, dwTimeout);
            CloseHandle(*(int*)((nint)e + 4));
            *(int*)((nint)e + 4) = 0;
        }
    }

    internal static unsafe uint CSendCommandIridiumThread_ThreadProc(void* lpArg)
    {
        return CSendCommandIridiumThread_ThreadProc((CSendCommandIridiumThread*)lpArg);
    }

    /// <summary>
    /// The worker polls every 500 ms until the stop flag at offset 0 is set. If the flag is already
    /// set on entry, it returns at once without polling.
    /// </summary>
    internal static unsafe uint CSendCommandIridiumThread_ThreadProc(CSendCommandIridiumThread* e)
    {
        var flag = *(int*)e == 0;
        if (flag)
        {
            var ptr = (CSendCommandIridiumThread*)((nint)e + 8);
            do
            {
                CSendCommandIridiumThread_PollStatus(e);
                // When the polled record reports a nonzero status, the flag at offset 16 is
                // latched to 1. It is only ever set here, never cleared, so it can be cleared only
                // through the setter below.
                var flag3 = *(int*)((nint)StatusReader_GetRecord(ModemLink_GetReader((ModemLink*)ptr)) + 12) != 0;
                if (flag3)
                {
                    var flag2 = *(int*)((nint)e + 16) == 0;
                    if (flag2)
                    {
                        *(int*)((nint)e + 16) = 1;
                    }
                }

                Sleep(500U);
            } while (*(int*)e == 0);
        }

        return 0U;
    }

    internal static unsafe void CSendCommandIridiumThread_SetStop(CSendCommandIridiumThread* e, int* bStop)
    {
        *(int*)((nint)e + 16) = *(int*)bStop;
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_Construct(CSendCommandThraneAndThraneThread* e)
    {
        ModemLink_Construct((ModemLink*)((nint)e + 8));
    }

    /// <summary>
    /// The same stop sequence as the Iridium thread: set the flag, wait, close the handle and clear
    /// it so it cannot be closed twice.
    /// </summary>
    internal static unsafe void CSendCommandThraneAndThraneThread_Stop(CSendCommandThraneAndThraneThread* e, uint dwTimeout)
    {
        var num = (uint)(*(int*)((nint)e + 4));
        var flag = num != 0;
        if (flag)
        {
            *(int*)e = 1;
            WaitForSingleObject(num, dwTimeout);
            CloseHandle(*(int*)((nint)e + 4));
            *(int*)((nint)e + 4) = 0;
        }
    }

    /// <summary>
    /// Runs at least one command pass before checking the stop flag again, and after each pass
    /// sleeps 1 s, so stopping can take up to a full pass plus one second.
    /// </summary>
    internal static unsafe uint CSendCommandThraneAndThraneThread_ThreadProc(void* lpArg)
    {
        var flag = *(int*)lpArg == 0;
        if (flag)
        {
            for (;;)
            {
                CSendCommandThraneAndThraneThread_SendCommands((CSendCommandThraneAndThraneThread*)lpArg);
                Sleep(1000U);
                var flag2 = *(int*)lpArg != 0;
                if (flag2)
                {
                    break;
                }
            }
        }

        return 0U;
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_SetStop(CSendCommandThraneAndThraneThread* e, int* bStop)
    {
        *(int*)((nint)e + 16) = *(int*)bStop;
    }

    internal static unsafe void CSendToSocketThread_Destruct(CSendToSocketThread* e)
    {
        CString_Destruct((CStringT*)((nint)e + 8));
    }

    internal static unsafe void CSendToSocketThread_SetStreamData(CSendToSocketThread* e, CStringT* sStreamData)
    {
        CString_Assign((CStringT*)((nint)e + 8), sStreamData);
    }

    internal static unsafe void CSendToSocketThread_SetSocket(CSendToSocketThread* e, vector_Client_ptr* pvSocket)
    {
        *(int*)((nint)e + 12) = (int)((nint)pvSocket);
    }

    /// <summary>
    /// Forwards queued stream data to the socket only when the buffer is non-empty, then sleeps 1
    /// s. Setting the stop flag ends the loop after the current sleep.
    /// </summary>
    internal static unsafe uint CSendToSocketThread_ThreadProc(void* lpArg)
    {
        var flag = *(int*)lpArg == 0;
        if (flag)
        {
            for (;;)
            {
                var lpArg2 = (void*)((nint)lpArg + 8);
                var flag2 = !CString_IsEmpty((CSimpleStringT*)lpArg2);
                if (flag2)
                {
                    CSendToSocketThread_SendStreamData((CSendToSocketThread*)lpArg);
                }

                Sleep(1000U);
                var flag3 = *(int*)lpArg != 0;
                if (flag3)
                {
                    break;
                }
            }
        }

        return 0U;
    }

    /// <summary>
    /// The destination is treated as a 1024-byte buffer. strcpy_s fails instead of overflowing for
    /// longer sources.
    /// </summary>
    internal static unsafe int strcpy_s_Char1024(FixedArray.Char1024 *_Dest, sbyte *_Source)
    {
        return strcpy_s((sbyte *)_Dest, 1024U, _Source);
    }

    internal static unsafe CRuntimeClass *CTransmitterDlg_GetThisClass()
    {
        return CDialog_GetThisClass();
    }

    /// <summary>
    /// Each control ID is paired with a member field offset. Text fields and checks read or write
    /// the member depending on the exchange direction.
    /// </summary>
    internal static unsafe void CTransmitterDlg_DoDataExchange(CTransmitterDlg* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1048, (CWnd*)((nint)e + 624));
        DDX_Text(pDX, 1048, (CStringT*)((nint)e + 708));
        DDX_Control(pDX, 1040, (CWnd*)((nint)e + 712));
        DDX_Text(pDX, 1040, (int*)((nint)e + 796));
        DDX_Control(pDX, 1055, (CWnd*)((nint)e + 1064));
        DDX_Text(pDX, 1055, (CStringT*)((nint)e + 1148));
        DDX_Control(pDX, 1050, (CWnd*)((nint)e + 1152));
        DDX_Text(pDX, 1050, (CStringT*)((nint)e + 1236));
        DDX_Control(pDX, 1051, (CWnd*)((nint)e + 1240));
        DDX_Text(pDX, 1051, (CStringT*)((nint)e + 1324));
        DDX_Control(pDX, 1052, (CWnd*)((nint)e + 1328));
        DDX_Text(pDX, 1052, (CStringT*)((nint)e + 1412));
        DDX_Control(pDX, 1054, (CWnd*)((nint)e + 1416));
        DDX_Text(pDX, 1054, (CStringT*)((nint)e + 1500));
        DDX_Control(pDX, 1049, (CWnd*)((nint)e + 1504));
        DDX_Text(pDX, 1049, (CStringT*)((nint)e + 1588));
        DDX_Check(pDX, 1053, (int*)((nint)e + 1592));
        DDX_Check(pDX, 1057, (int*)((nint)e + 1596));
        DDX_Control(pDX, 1060, (CWnd*)((nint)e + 1600));
        DDX_Text(pDX, 1060, (CStringT*)((nint)e + 1684));
        DDX_Control(pDX, 1058, (CWnd*)((nint)e + 1688));
        DDX_Control(pDX, 1059, (CWnd*)((nint)e + 1804));
        DDX_Check(pDX, 1061, (int*)((nint)e + 800));
        DDX_Control(pDX, 1056, (CWnd*)((nint)e + 980));
        DDX_Control(pDX, 1041, (CWnd*)((nint)e + 1924));
        DDX_Control(pDX, 1068, (CWnd*)((nint)e + 120));
        DDX_Control(pDX, 1067, (CWnd*)((nint)e + 204));
        DDX_Control(pDX, 1066, (CWnd*)((nint)e + 288));
        DDX_Control(pDX, 1065, (CWnd*)((nint)e + 372));
        DDX_Control(pDX, 1064, (CWnd*)((nint)e + 456));
        DDX_Control(pDX, 1063, (CWnd*)((nint)e + 540));
        DDX_Check(pDX, 1062, (int*)((nint)e + 116));
        DDX_Control(pDX, 1070, (CWnd*)((nint)e + 804));
        DDX_Text(pDX, 1070, (CStringT*)((nint)e + 888));
        DDX_Control(pDX, 1071, (CWnd*)((nint)e + 892));
        DDX_Text(pDX, 1071, (int*)((nint)e + 976));
    }

    internal static unsafe AFX_MSGMAP* CTransmitterDlg_GetMessageMap(CTransmitterDlg* e)
    {
        return CTransmitterDlg_GetThisMessageMap();
    }

    internal static unsafe void CTransmitterDlg_SetView(CTransmitterDlg* e, CSeasTransceiverInterfaceView* pView)
    {
        *(int*)((nint)e + 2040) = (int)((nint)pView);
    }

    /// <summary>
    /// Every channel control is given the same enabled state from the caller's flag.
    /// </summary>
    internal static unsafe void CTransmitterDlg_EnableChannels(CTransmitterDlg* e, int* bEnable)
    {
        CWnd_EnableWindow((CWnd*)((nint)e + 540), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)e + 456), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)e + 372), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)e + 288), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)e + 204), *(int*)bEnable);
        CWnd_EnableWindow((CWnd*)((nint)e + 120), *(int*)bEnable);
    }

    /// <summary>
    /// Runs DDX first so the check box value at offset 1592 is current. The controls tied to it are
    /// enabled only while that box is unchecked.
    /// </summary>
    internal static unsafe void CTransmitterDlg_OnClickedCheck1053(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        var num = *(int*)((nint)e + 1592);
        CWnd_EnableWindow((CWnd*)((nint)e + 980), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1152), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1240), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1328), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1416), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1504), (num == 0) ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((nint)e + 1600), (num == 0) ? 1 : 0);
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)e, 1057), (num == 0) ? 1 : 0);
        CTransmitterDlg_UpdateChannels(e);
        CTransmitterDlg_ApplyCheck1053(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel6(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel5(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel4(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel3(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel2(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    internal static unsafe void CTransmitterDlg_OnClickedChannel1(CTransmitterDlg* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        CTransmitterDlg_Apply(e);
    }

    /// <summary>
    /// Stores the returned string into the field at offset 888 before the reverse DDX pass (0 =
    /// controls from fields), so the control shows the new text.
    /// </summary>
    internal static unsafe void CTransmitterDlg_OnGetLocalIp(CTransmitterDlg* e)
    {
        CString_Assign((CStringT*)((nint)e + 888), GetLocalIpAddress());
        CWnd_UpdateData((CWnd*)e, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CString_NotEquals(CStringT* str1, sbyte* psz2)
    {
        return CString_Compare(str1, psz2) != 0;
    }

    internal static unsafe CWnd* CWnd_GetDescendantWindow(CWnd* e, int nID, int bOnlyPerm)
    {
        return CWnd_GetDescendantWindow((HWND__*)(*(int*)((nint)e + 32)), nID, bOnlyPerm);
    }

    internal static unsafe CRuntimeClass *CMainFrame_GetThisClass()
    {
        return CFrameWnd_GetThisClass();
    }

    internal static unsafe AFX_MSGMAP* CMainFrame_GetMessageMap(CMainFrame* e)
    {
        return CMainFrame_GetThisMessageMap();
    }

    internal static unsafe void CMainFrame_SetTime(CMainFrame* e, CTime* tTime)
    {
        CSeasStatusBar_SetTime((CSeasStatusBar*)((nint)e + 232), tTime);
    }

    /// <summary>
    /// Before creation, the frame gets a fixed 850 x 715 size and is centred using the screen
    /// metrics. For example, a width of 1280 gives x = (1280 - 850) / 2 = 215. If the base
    /// PreCreateWindow fails, 0 is returned and cs is left as the base call left it.
    /// </summary>
    internal static unsafe int CMainFrame_PreCreateWindow(CMainFrame* e, tagCREATESTRUCTA* cs)
    {
        var flag = CFrameWnd_PreCreateWindow((CFrameWnd*)e, cs) == 0;
        int result;
        if (flag)
        {
            result = 0;
        }
        else
        {
            *(int*)((nint)cs + 32) = 524288;
            var systemMetrics = GetSystemMetrics(16);
            var systemMetrics2 = GetSystemMetrics(17);
            *(int*)((nint)cs + 32) = (*(int*)((nint)cs + 32) & -262145);
            *(int*)((nint)cs + 28) = (systemMetrics - 850) / 2;
            *(int*)((nint)cs + 24) = (systemMetrics2 - 715) / 2;
            *(int*)((nint)cs + 20) = 850;
            *(int*)((nint)cs + 16) = 715;
            result = 1;
        }

        return result;
    }

    internal static unsafe void ciq(CMainFrame* e)
    {
    }

    internal static unsafe void cis(CMainFrame* e)
    {
    }

    internal static unsafe void ciu(CMainFrame* e)
    {
    }

    internal static unsafe void civ(CMainFrame* e)
    {
    }

    /// <summary>
    /// Formats into a 256-byte buffer. The output must fit within that size.
    /// </summary>
    internal static unsafe int vsprintf_s_Char256(FixedArray.Char256 *_Dest, sbyte *_Format, sbyte *_Args)
    {
        return vsprintf_s((sbyte *)_Dest, 256U, _Format, _Args);
    }

    internal static unsafe void CSeasTransceiverInterfaceApp_SetFtpTransmissionQueue(CSeasTransceiverInterfaceApp* e, CStringT* sFtpTransmissionQueue)
    {
        CString_Assign((CStringT*)((nint)e + 236), sFtpTransmissionQueue);
    }

    internal static unsafe int CSeasTransceiverInterfaceApp_ExitInstance(CSeasTransceiverInterfaceApp* e)
    {
        return CAmverSeasApp_ExitInstance((CAmverSeasApp*)e);
    }

    internal static unsafe int CSeasTransceiverInterfaceApp_OnIdle(CSeasTransceiverInterfaceApp* e, int lCount)
    {
        return CWinApp_OnIdle((CWinApp*)e, lCount);
    }

    /// <summary>
    /// memcpy_s results are C errno values. Success (0) and truncation (80) return quietly,
    /// out-of-memory (12) throws a memory exception, and every other code throws an
    /// invalid-argument exception.
    /// </summary>
    internal static unsafe void Checked_memcpy_s(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        var result = (int)memcpy_s(_S1, _S1max, _S2, _N);
        var flag = result == 0 || result == 80;
        if (flag)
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

    internal static unsafe int CDocument_IsModified(CDocument* e)
    {
        return *(int*)((nint)e + 72);
    }

    internal static unsafe void CDocument_SetModifiedFlag(CDocument* e, int bModified)
    {
        *(int*)((nint)e + 72) = bModified;
    }

    internal static unsafe void theApp_RegisterDestructor()
    {
        _atexit_m((delegate*<void>)(&theApp_Destructor));
    }

    /// <summary>
    /// Lower-cases the buffer in place, limited to nSize bytes. Success or truncation returns the
    /// same pointer, and errors are turned into MFC exceptions the same way as in the copy helper.
    /// </summary>
    internal static unsafe sbyte* Checked_strlwr_s(sbyte* sz, int nSize)
    {
        var result = (int)_strlwr_s(sz, (uint)nSize);
        var flag = result == 0 || result == 80;
        if (flag)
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

    /// <summary>
    /// Frees the instruction buffer only if one was allocated. The pointer is not cleared here.
    /// </summary>
    internal static unsafe void CAtlRegExp_Destruct(CAtlRegExp* e)
    {
        var num = (uint)(*(int*)((nint)e + 4));
        var flag = num != 0;
        if (flag)
        {
            free(num);
        }
    }

    /// <summary>
    /// A null destination window is passed on as a null HWND. Otherwise the window handle is taken
    /// from the CWnd object.
    /// </summary>
    internal static unsafe int CSerialMFC_Open(CSerialMFC* e, sbyte* lpszDevice, CWnd* pwndDest, uint nComMsg, int lParam, uint dwInQueue, uint dwOutQueue)
    {
        CSerialWnd* _this = (CSerialWnd*)e;

        HWND__* hwnd;
        if (pwndDest == null)
        {
            hwnd = null;
        }
        else
        {
            hwnd = (HWND__*)(*(int*)((nint)pwndDest + 32));
        }

        return CSerialWnd_Open(_this, lpszDevice, hwnd, nComMsg, lParam, dwInQueue, dwOutQueue);
    }

    /// <summary>
    /// The document object is allocated raw and then constructed. If construction throws, the
    /// unwind deleter releases the memory. A null allocation yields a null result instead of a
    /// constructor call.
    /// </summary>
    internal static unsafe CObject* CSeasTransceiverInterfaceDoc_CreateObject()
    {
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

    internal static unsafe void CSerialMFC_Destruct(CSerialMFC* e)
    {
        CSerialWnd_Destruct((CSerialWnd*)e);
    }

    /// <summary>
    /// Shuts down the send side of each client socket and then closes it. The socket list pointer
    /// is read again on every pass, and the loop bound is recomputed from the list's begin and end
    /// pointers as (end - begin) / 4 entries.
    /// </summary>
    internal static unsafe void CSeasTransceiverInterfaceDoc_CloseClients(CSeasTransceiverInterfaceDoc* e)
    {
        var sockets = (vector_Client_ptr*)(*(int*)((nint)e + 10708));
        for (var index = 0U; index < (uint)((*(int*)((nint)sockets + 16) - *(int*)((nint)sockets + 12)) >> 2); index++)
        {
            shutdown(Client_GetSocket(*(int*)std_vector_Client_ptr_Subscript(sockets, index)), 1);
            closesocket(Client_GetSocket(*(int*)std_vector_Client_ptr_Subscript((vector_Client_ptr*)(*(int*)((nint)e + 10708)), index)));
            sockets = (vector_Client_ptr*)(*(int*)((nint)e + 10708));
        }
    }

    internal static unsafe int CSeasTransceiverInterfaceDoc_OnNewDocument(CSeasTransceiverInterfaceDoc* e)
    {
        return CDocument_OnNewDocument((CDocument*)e) != 0 ? 1 : 0;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_Serialize(CSeasTransceiverInterfaceDoc* e, CArchive* ar)
    {
    }

    internal static unsafe CWSocketServer* CSeasTransceiverInterfaceDoc_GetSocketServer(CSeasTransceiverInterfaceDoc* e)
    {
        return (CWSocketServer*)(*(int*)((nint)e + 10704));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetSendingEnabled(CSeasTransceiverInterfaceDoc* e, int* bSendingEnabled)
    {
        *(int*)((nint)e + 10816) = *bSendingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled1(CSeasTransceiverInterfaceDoc* e, int* bReadingEnabled)
    {
        *(int*)((nint)e + 84) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled2(CSeasTransceiverInterfaceDoc* e, int* bReadingEnabled)
    {
        *(int*)((nint)e + 88) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled3(CSeasTransceiverInterfaceDoc* e, int* bReadingEnabled)
    {
        *(int*)((nint)e + 92) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetReadingEnabled4(CSeasTransceiverInterfaceDoc* e, int* bReadingEnabled)
    {
        *(int*)((nint)e + 96) = *bReadingEnabled;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetPrimarySource(CSeasTransceiverInterfaceDoc* e, int* iPrimarySource)
    {
        *(int*)((nint)e + 10636) = *iPrimarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetSecondarySource(CSeasTransceiverInterfaceDoc* e, int* iSecondarySource)
    {
        *(int*)((nint)e + 10640) = *iSecondarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetTertiarySource(CSeasTransceiverInterfaceDoc* e, int* iTertiarySource)
    {
        *(int*)((nint)e + 10644) = *iTertiarySource;
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetServerPortNumber(CSeasTransceiverInterfaceDoc* e, int* iServerPortNumber)
    {
        *(int*)((nint)e + 10712) = *iServerPortNumber;
    }

    internal static unsafe CSerialMFC* CSeasTransceiverInterfaceDoc_GetOutPort(CSeasTransceiverInterfaceDoc* e)
    {
        return (CSerialMFC*)(*(int*)((nint)e + 8224));
    }

    internal static unsafe CSerialMFC* CSeasTransceiverInterfaceDoc_GetNmeaPort(CSeasTransceiverInterfaceDoc* e)
    {
        return (CSerialMFC*)(*(int*)((nint)e + 8220));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetRemoteComputerRawData(CSeasTransceiverInterfaceDoc* e, CStringT* sRemoteComputerRawData)
    {
        CString_Assign((CStringT*)((nint)e + 10672), sRemoteComputerRawData);
    }

    internal static unsafe int clw(CSeasTransceiverInterfaceDoc* e)
    {
        return *(int*)((nint)e + 10664);
    }

    internal static unsafe int cma(CSeasTransceiverInterfaceDoc* e)
    {
        return *(int*)((nint)e + 10660);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartArchiveGpsData(CSeasTransceiverInterfaceDoc* e)
    {
        CArchiveGpsDataThread_Start((CArchiveGpsDataThread*)((nint)e + 10396));
    }

    /// <summary>
    /// An infinite (uint.MaxValue) timeout waits until the archive thread has fully ended.
    /// </summary>
    internal static unsafe void CSeasTransceiverInterfaceDoc_StopArchiveGpsData(CSeasTransceiverInterfaceDoc* e)
    {
        CArchiveGpsDataThread_Stop((CArchiveGpsDataThread*)((nint)e + 10396), uint.MaxValue);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartSendCommandThraneAndThrane(CSeasTransceiverInterfaceDoc* e)
    {
        CSendCommandThraneAndThraneThread_Start((CSendCommandThraneAndThraneThread*)((nint)e + 10424));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartSendCommandIridium(CSeasTransceiverInterfaceDoc* e)
    {
        CSendCommandIridiumThread_Start((CSendCommandIridiumThread*)((nint)e + 10444));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartOpenNmeaPort(CSeasTransceiverInterfaceDoc* e)
    {
        COpenNmeaSerialPortThread_Start((COpenNmeaSerialPortThread*)((nint)e + 10464));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadNmeaPort(CSeasTransceiverInterfaceDoc* e)
    {
        CReadNmeaSerialPortThread_Start((CReadNmeaSerialPortThread*)((nint)e + 10484));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadIridiumPort(CSeasTransceiverInterfaceDoc* e)
    {
        CReadIridiumSerialPortThread_Start((CReadIridiumSerialPortThread*)((nint)e + 10536));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartReadThraneAndThranePort(CSeasTransceiverInterfaceDoc* e)
    {
        CReadThraneAndThraneSerialPortThread_Start((CReadThraneAndThraneSerialPortThread*)((nint)e + 10592));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartOpenOutPort(CSeasTransceiverInterfaceDoc* e)
    {
        COpenOutSerialPortThread_Start((COpenOutSerialPortThread*)((nint)e + 10616));
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_OnCloseDocument(CSeasTransceiverInterfaceDoc* e)
    {
        CDocument_OnCloseDocument((CDocument*)e);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetIpAddress(CSeasTransceiverInterfaceDoc* e, CStringT* sIpAddress)
    {
        CString_Assign((CStringT*)((nint)e + 10648), sIpAddress);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_SetPortNumber(CSeasTransceiverInterfaceDoc* e, CStringT* sPortNumber)
    {
        CString_Assign((CStringT*)((nint)e + 10652), sPortNumber);
    }

    internal static unsafe void CSeasTransceiverInterfaceDoc_StartIridiumFtpSocketHandler(CSeasTransceiverInterfaceDoc* e)
    {
        CIridiumFtpSocketHandlerThread_Start((CIridiumFtpSocketHandlerThread*)((nint)e + 10748));
    }

    internal static unsafe du* cop(CSeasTransceiverInterfaceDoc* e)
    {
        return bvf((CIridiumFtpSocketHandlerThread*)((nint)e + 10748));
    }

    internal static unsafe CIridiumFtpSocketHandlerThread* CSeasTransceiverInterfaceDoc_GetIridiumFtpSocketHandler(CSeasTransceiverInterfaceDoc* e)
    {
        return (CIridiumFtpSocketHandlerThread*)((nint)e + 10748);
    }

    /// <summary>
    /// Releases the held handle and zeroes it so the holder no longer refers to it.
    /// </summary>
    internal static unsafe void cor(hh* e)
    {
        CloseHandleIfOpen(*(int*)e);
        *(int*)e = 0;
    }

    internal static unsafe void cou(hi* e)
    {
        CloseHandleIfOpen(*(int*)e);
        *(int*)e = 0;
    }

    internal static unsafe void CAutoPtr_Destruct(CAutoPtr* e)
    {
        delete(*(int*)e);
    }

    /// <summary>
    /// Frees the instruction buffer and puts every counter and field back to its initial state.
    /// Offset 28 is reset to 1, not 0, so the structure is reusable after this call.
    /// </summary>
    internal static unsafe void CAtlRegExp_Reset(CAtlRegExp* e)
    {
        var num = (uint)(*(int*)((nint)e + 4));
        var flag = num != 0;
        if (flag)
        {
            free(num);
            *(int*)((nint)e + 4) = 0;
        }

        *(int*)((nint)e + 8) = 0;
        *(int*)((nint)e + 12) = 0;
        *(int*)((nint)e + 24) = 0;
        *(int*)((nint)e + 28) = 1;
        *(int*)((nint)e + 20) = 0;
        *(int*)e = 0;
    }

    /// <summary>
    /// Checks the index against the count stored at offset 8 of this structure, not against its
    /// capacity.
    /// </summary>
    internal static unsafe CAtlRegExp.INSTRUCTION* CAtlRegExp_GetInstruction(CAtlRegExp* e, uint nIndex)
    {
        var flag = nIndex >= (uint)(*(int*)((nint)e + 8));
        if (flag)
        {
            AtlThrow(-2147024809);
        }

        return (CAtlRegExp.INSTRUCTION*)((int)(nIndex * 8U) + *(int*)((nint)e + 4));
    }

    /// <summary>
    /// Sets the element count. Zero frees the buffer and clears count and capacity. A size within
    /// capacity only zero-fills the newly exposed slots. A larger size grows first and returns
    /// false if allocation fails. A grow-by of -1 keeps the current step.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_voidptr_SetCount(CAtlArray_voidptr* e, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)e + 12) = nGrowBy;
        }

        if (nNewSize == 0U)
        {
            var data = (uint)(*(int*)e);
            if (data != 0U)
            {
                free(data);
                *(int*)e = 0;
            }

            *(int*)((nint)e + 4) = 0;
            *(int*)((nint)e + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((nint)e + 8)))
        {
            var count = (uint)(*(int*)((nint)e + 4));
            if (nNewSize > count)
            {
                // Only slots between the old count and the new size are initialised. Shrinking
                // within capacity keeps the memory and just lowers the count.
                CAtlArray_voidptr_CallConstructors((int)(count * 4U) + *(int*)e, nNewSize - count);
            }

            *(int*)((nint)e + 4) = (int)nNewSize;
        }
        else
        {
            // If growing fails, the count and contents stay as they were.
            if (!CAtlArray_voidptr_GrowBuffer(e, nNewSize))
            {
                return false;
            }

            var count = (uint)(*(int*)((nint)e + 4));
            CAtlArray_voidptr_CallConstructors((int)(count * 4U) + *(int*)e, nNewSize - count);
            *(int*)((nint)e + 4) = (int)nNewSize;
        }

        return true;
    }

    internal static unsafe void CAtlArray_voidptr_Destruct(CAtlArray_voidptr* e)
    {
        var num = (uint)(*(int*)e);
        var flag = num != 0;
        if (flag)
        {
            free(num);
        }
    }

    /// <summary>
    /// Same resize rules as the 4-byte array above, but for 8-byte elements, so offsets are count *
    /// 8.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_INSTRUCTION_SetCount(CAtlArray_INSTRUCTION* e, uint nNewSize, int nGrowBy)
    {
        if (nGrowBy != -1)
        {
            *(int*)((nint)e + 12) = nGrowBy;
        }

        if (nNewSize == 0U)
        {
            var data = (uint)(*(int*)e);
            if (data != 0U)
            {
                free(data);
                *(int*)e = 0;
            }

            *(int*)((nint)e + 4) = 0;
            *(int*)((nint)e + 8) = 0;
        }
        else if (nNewSize <= (uint)(*(int*)((nint)e + 8)))
        {
            var count = (uint)(*(int*)((nint)e + 4));
            if (nNewSize > count)
            {
                CAtlArray_INSTRUCTION_CallConstructors((int)(count * 8U) + *(int*)e, nNewSize - count);
            }

            *(int*)((nint)e + 4) = (int)nNewSize;
        }
        else
        {
            if (!CAtlArray_INSTRUCTION_GrowBuffer(e, nNewSize))
            {
                return false;
            }

            var count = (uint)(*(int*)((nint)e + 4));
            CAtlArray_INSTRUCTION_CallConstructors((int)(count * 8U) + *(int*)e, nNewSize - count);
            *(int*)((nint)e + 4) = (int)nNewSize;
        }

        return true;
    }

    /// <summary>
    /// Bounds-checked element access. An index at or past the count raises the invalid-argument
    /// HRESULT rather than returning a pointer into spare capacity.
    /// </summary>
    internal static unsafe CAtlRegExp.INSTRUCTION* CAtlArray_INSTRUCTION_GetAt(CAtlArray_INSTRUCTION* e, uint iElement)
    {
        var flag = iElement >= (uint)(*(int*)((nint)e + 4));
        if (flag)
        {
            AtlThrow(-2147024809);
        }

        return (CAtlRegExp.INSTRUCTION*)((int)(iElement * 8U) + *(int*)e);
    }

    internal static unsafe void CAtlArray_INSTRUCTION_Destruct(CAtlArray_INSTRUCTION* e)
    {
        var num = (uint)(*(int*)e);
        var flag = num != 0;
        if (flag)
        {
            free(num);
        }
    }

    /// <summary>
    /// Makes sure the buffer of 4-byte slots can hold nNewSize elements. It never shrinks, and it
    /// leaves the count unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CAtlArray_voidptr_GrowBuffer(CAtlArray_voidptr* e, uint nNewSize)
    {
        var capacity = (uint)(*(int*)((nint)e + 8));
        if (nNewSize > capacity)
        {
            // With no buffer yet there is nothing to copy, so this branch allocates once and only
            // records the capacity when calloc succeeds.
            if (*(int*)e == 0)
            {
                var growBy = (uint)(*(int*)((nint)e + 12));
                var newCapacity = growBy > nNewSize ? growBy : nNewSize;
                var data = calloc(newCapacity, 4U);
                *(int*)e = (int)((nint)data);
                if (data == null)
                {
                    return false;
                }

                *(int*)((nint)e + 8) = (int)newCapacity;
            }
            else
            {
                var growBy = (uint)(*(int*)((nint)e + 12));
                if (growBy == 0U)
                {
                    // A grow-by of 0 means "pick automatically": one eighth of the current count,
                    // at least 4 and at most 1024. For example, 100 elements grow by 12, 10 grow
                    // by 4, and 20000 grow by 1024.
                    var eighth = (uint)(*(int*)((nint)e + 4)) >> 3;
                    if (eighth < 4U)
                    {
                        growBy = 4U;
                    }
                    else
                    {
                        growBy = eighth > 1024U ? 1024U : eighth;
                    }
                }

                // The new capacity is the larger of the request and the old capacity plus the
                // step. With capacity 100, step 12 and a request for 101, the new capacity is 112.
                var minimum = growBy + capacity;
                var newCapacity = nNewSize < minimum ? minimum : nNewSize;
                // The new block is allocated before anything is released, so on failure the caller
                // keeps the old buffer, count and capacity unchanged and gets false.
                var data = (void**)calloc(newCapacity, 4U);
                if (data == null)
                {
                    return false;
                }

                // The existing count elements are copied into the new block, and only then is the
                // old block freed and replaced. Reordering these steps would copy from freed
                // memory.
                CElementTraits_RelocateElements(data, *(int*)e, (uint)(*(int*)((nint)e + 4)));
                free(*(int*)e);
                *(int*)e = (int)((nint)data);
                *(int*)((nint)e + 8) = (int)newCapacity;
            }
        }

        return true;
    }
}
