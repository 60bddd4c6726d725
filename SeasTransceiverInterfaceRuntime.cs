using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using ATL;
using std;

// The transceiver interface's message maps, constructors, thread work, socket server, start and exit.
//
// Layouts chosen here (beside the offsets the other files reach):
// - app: +236 FTP transmission queue, +240 document, +244 main frame, +248 view,
//   +252 Transmitter dialog, +256 Receiver dialog.
// - view (CView): +84 document (m_pDocument), +92 Transmitter dialog, +96 Receiver dialog.
// - Receiver dialog: +116..+128 the four reading-enabled checks, +132..+140 primary/secondary/tertiary
//   source, +144 server port, +148 view.
// - document: +0 table of virtual functions (slot 0 CSeasTransceiverInterfaceDoc_Delete), +8220 NMEA in port, +8224 out port,
//   +10712 server port, +10820..+10832 the port names (NMEA in, Iridium, Thrane & Thrane, out).
// - every thread object: +0 stop flag, +4 thread handle. Port openers: +8 port, +12 port name (a
//   document CString), +16 last open result. Iridium / Thrane & Thrane readers: +8 own port, +12 port
//   name, +16 status record. NMEA reader: +8 document, +12 its CSendToSocketThread (20 bytes).
//   Command threads: +8 link (eg) {+0 reader of the same modem, +4 document}.
// - status record (16 bytes): +0 last reply line, +4 replies read, +8 time of the last reply, +12
//   status (1 once a status reply arrived).
// - socket server: +0 stop flag, +4 accept thread, +8 listening SOCKET, +12 document. A client is a
//   4-byte block holding its SOCKET; the list at document +10708 holds client addresses.
internal partial class Module1
{
    // The running application (theApp), set by InitInstance.
    private static int seasTransceiverApp;

    // Guards the client list and the send-to-socket queue, shared by the accept, reader and sender threads.
    private static readonly object seasSocketLock = new object();

    private static int documentVtbl, receiverVtbl, transmitterVtbl, mainFrameVtbl, receiverMap, transmitterMap, mainFrameMap;

    private static int localAddressText;

    /// <summary>
    /// Hands the Receiver fields to the document's receiving setters; the document is reached
    /// through the view the dialog belongs to.
    /// </summary>
    internal static unsafe void CReceiverDlg_Apply(CReceiverDlg* dialog)
    {
        var doc = (CSeasTransceiverInterfaceDoc*)(*(int*)(*(int*)((nint)dialog + 148) + 84));
        CSeasTransceiverInterfaceDoc_SetReadingEnabled1(doc, (int*)((nint)dialog + 116));
        CSeasTransceiverInterfaceDoc_SetReadingEnabled2(doc, (int*)((nint)dialog + 120));
        CSeasTransceiverInterfaceDoc_SetReadingEnabled3(doc, (int*)((nint)dialog + 124));
        CSeasTransceiverInterfaceDoc_SetReadingEnabled4(doc, (int*)((nint)dialog + 128));
        CSeasTransceiverInterfaceDoc_SetPrimarySource(doc, (int*)((nint)dialog + 132));
        CSeasTransceiverInterfaceDoc_SetSecondarySource(doc, (int*)((nint)dialog + 136));
        CSeasTransceiverInterfaceDoc_SetTertiarySource(doc, (int*)((nint)dialog + 140));
        CSeasTransceiverInterfaceDoc_SetServerPortNumber(doc, (int*)((nint)dialog + 144));
    }

    /// <summary>
    /// There is no Receiver template: checks 1072..1075 are the reading-enabled flags,
    /// 1076..1078 the three sources and 1079 the server port (free ids, chosen here).
    /// </summary>
    internal static unsafe void CReceiverDlg_DoDataExchange(CReceiverDlg* dialog, CDataExchange* pDX)
    {
        for (var i = 0; i < 4; i++)
        {
            DDX_Check(pDX, 1072 + i, (int*)((nint)dialog + 116 + 4 * i));
            DDX_Text(pDX, 1076 + i, (int*)((nint)dialog + 132 + 4 * i));
        }
    }

    internal static unsafe void CReceiverDlg_Construct(CReceiverDlg* dialog)
    {
        if (receiverVtbl == 0)
        {
            receiverVtbl = AfxMakeVtbl((delegate*<CWnd*, CDataExchange*, void>)(delegate*<CReceiverDlg*, CDataExchange*, void>)&CReceiverDlg_DoDataExchange,
                (delegate*<CWnd*, AFX_MSGMAP*>)(delegate*<CReceiverDlg*, AFX_MSGMAP*>)&CReceiverDlg_GetMessageMap);
        }

        *(int*)dialog = receiverVtbl;
    }

    internal static unsafe AFX_MSGMAP* CReceiverDlg_GetMessageMap(CReceiverDlg* dialog)
    {
        return CReceiverDlg_GetThisMessageMap();
    }

    /// <summary>
    /// No code names ids for the four checks: 1072..1075 (BN_CLICKED) are chosen here.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CReceiverDlg_GetThisMessageMap()
    {
        if (receiverMap == 0)
        {
            var map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 4);
            AfxMsgMap_Set(map, 0, WM_COMMAND, 0, 1072, 1072, AfxSig_vv, (delegate*<CReceiverDlg*, void>)&CReceiverDlg_OnClickedReading1);
            AfxMsgMap_Set(map, 1, WM_COMMAND, 0, 1073, 1073, AfxSig_vv, (delegate*<CReceiverDlg*, void>)&CReceiverDlg_OnClickedReading2);
            AfxMsgMap_Set(map, 2, WM_COMMAND, 0, 1074, 1074, AfxSig_vv, (delegate*<CReceiverDlg*, void>)&CReceiverDlg_OnClickedReading3);
            AfxMsgMap_Set(map, 3, WM_COMMAND, 0, 1075, 1075, AfxSig_vv, (delegate*<CReceiverDlg*, void>)&CReceiverDlg_OnClickedReading4);
            receiverMap = (int)(nint)map;
        }

        return (AFX_MSGMAP*)receiverMap;
    }

    internal static unsafe void CTransmitterDlg_Construct(CTransmitterDlg* dialog)
    {
        if (transmitterVtbl == 0)
        {
            transmitterVtbl = AfxMakeVtbl((delegate*<CWnd*, CDataExchange*, void>)(delegate*<CTransmitterDlg*, CDataExchange*, void>)&CTransmitterDlg_DoDataExchange,
                (delegate*<CWnd*, AFX_MSGMAP*>)(delegate*<CTransmitterDlg*, AFX_MSGMAP*>)&CTransmitterDlg_GetMessageMap);
        }

        *(int*)dialog = transmitterVtbl;
    }

    /// <summary>
    /// Check 1053 and the six channel controls 1068..1063 (+120..+540, as CTransmitterDlg_DoDataExchange attaches them). The
    /// address button is control 1041 (+1924): a 116-byte button object nothing else uses.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CTransmitterDlg_GetThisMessageMap()
    {
        if (transmitterMap == 0)
        {
            var map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 8);
            AfxMsgMap_Set(map, 0, WM_COMMAND, 0, 1053, 1053, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedCheck1053);
            AfxMsgMap_Set(map, 1, WM_COMMAND, 0, 1068, 1068, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel6);
            AfxMsgMap_Set(map, 2, WM_COMMAND, 0, 1067, 1067, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel5);
            AfxMsgMap_Set(map, 3, WM_COMMAND, 0, 1066, 1066, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel4);
            AfxMsgMap_Set(map, 4, WM_COMMAND, 0, 1065, 1065, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel3);
            AfxMsgMap_Set(map, 5, WM_COMMAND, 0, 1064, 1064, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel2);
            AfxMsgMap_Set(map, 6, WM_COMMAND, 0, 1063, 1063, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnClickedChannel1);
            AfxMsgMap_Set(map, 7, WM_COMMAND, 0, 1041, 1041, AfxSig_vv, (delegate*<CTransmitterDlg*, void>)&CTransmitterDlg_OnGetLocalIp);
            transmitterMap = (int)(nint)map;
        }

        return (AFX_MSGMAP*)transmitterMap;
    }

    /// <summary>
    /// Hands the Transmitter fields to the document and the application: the IP field (1070) and
    /// its port (1071, as text), the sending check (1061), the remote computer (1048) and the FTP
    /// transmission queue (1055).
    /// </summary>
    internal static unsafe void CTransmitterDlg_Apply(CTransmitterDlg* dialog)
    {
        var doc = (CSeasTransceiverInterfaceDoc*)(*(int*)(*(int*)((nint)dialog + 2040) + 84));
        CSeasTransceiverInterfaceDoc_SetIpAddress(doc, (CStringT*)((nint)dialog + 888));
        var port = 0;
        CString_SetText((CStringT*)&port, (*(int*)((nint)dialog + 976)).ToString(CultureInfo.InvariantCulture));
        CSeasTransceiverInterfaceDoc_SetPortNumber(doc, (CStringT*)&port);
        CString_Destruct((CStringT*)&port);
        CSeasTransceiverInterfaceDoc_SetSendingEnabled(doc, (int*)((nint)dialog + 800));
        CSeasTransceiverInterfaceDoc_SetRemoteComputerRawData(doc, (CStringT*)((nint)dialog + 708));
        CSeasTransceiverInterfaceApp_SetFtpTransmissionQueue((CSeasTransceiverInterfaceApp*)seasTransceiverApp, (CStringT*)((nint)dialog + 1148));
    }

    /// <summary>
    /// The channel controls follow check 1053 like the fields CTransmitterDlg_OnClickedCheck1053 switches: enabled only while it
    /// is unchecked.
    /// </summary>
    internal static unsafe void CTransmitterDlg_UpdateChannels(CTransmitterDlg* dialog)
    {
        var enable = *(int*)((nint)dialog + 1592) == 0 ? 1 : 0;
        CTransmitterDlg_EnableChannels(dialog, &enable);
    }

    /// <summary>
    /// The new state reaches the document.
    /// </summary>
    internal static unsafe void CTransmitterDlg_ApplyCheck1053(CTransmitterDlg* dialog)
    {
        CTransmitterDlg_Apply(dialog);
    }

    /// <summary>
    /// This computer's IPv4 address (the first one of an interface that is up and not loopback;
    /// 127.0.0.1 when there is none). The text lives in one CString reused by every call.
    /// </summary>
    internal static unsafe CStringT* GetLocalIpAddress()
    {
        string addressText = null;
        foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (addressText != null || nic.OperationalStatus != OperationalStatus.Up)
            {
                continue;
            }

            foreach (var address in nic.GetIPProperties().UnicastAddresses)
            {
                if (addressText == null && address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                {
                    addressText = address.Address.ToString();
                }
            }
        }

        addressText ??= IPAddress.Loopback.ToString();
        if (localAddressText == 0)
        {
            localAddressText = (int)(nint)@new(4);
        }

        CString_SetText((CStringT*)localAddressText, addressText);
        return (CStringT*)localAddressText;
    }

    /// <summary>
    /// The four empty handlers show no ids, and their names do not tell what
    /// they answer: they take the free command ids 32771..32774 (the first the resource editor hands out).
    /// </summary>
    internal static unsafe AFX_MSGMAP* CMainFrame_GetThisMessageMap()
    {
        if (mainFrameMap == 0)
        {
            var map = AfxMsgMap_New(&CFrameWnd_GetThisMessageMap, 4);
            AfxMsgMap_Set(map, 0, WM_COMMAND, 0, 32771, 32771, AfxSig_vv, (delegate*<CMainFrame*, void>)&ciq);
            AfxMsgMap_Set(map, 1, WM_COMMAND, 0, 32772, 32772, AfxSig_vv, (delegate*<CMainFrame*, void>)&cis);
            AfxMsgMap_Set(map, 2, WM_COMMAND, 0, 32773, 32773, AfxSig_vv, (delegate*<CMainFrame*, void>)&ciu);
            AfxMsgMap_Set(map, 3, WM_COMMAND, 0, 32774, 32774, AfxSig_vv, (delegate*<CMainFrame*, void>)&civ);
            mainFrameMap = (int)(nint)map;
        }

        return (AFX_MSGMAP*)mainFrameMap;
    }

    /// <summary>
    /// The status bar shows the time (UTC) as its window text.
    /// </summary>
    internal static unsafe void CSeasStatusBar_SetTime(CSeasStatusBar* statusBar, CTime* tTime)
    {
        var timeText = 0;
        CString_SetText((CStringT*)&timeText, DateTimeOffset.FromUnixTimeSeconds(*(long*)tTime).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " UTC");
        SetWindowTextA(*(int*)((nint)statusBar + 32), CString_GetString((CSimpleStringT*)&timeText));
        CString_Destruct((CStringT*)&timeText);
    }

    /// <summary>
    /// CWinApp::ExitInstance returns the wParam of the WM_QUIT that ended the message loop, which
    /// the loop keeps in m_msgCur (+64).
    /// </summary>
    internal static unsafe int CAmverSeasApp_ExitInstance(CAmverSeasApp* app)
    {
        return *(int*)((nint)app + 64);
    }

    /// <summary>
    /// theApp_RegisterDestructor registers this for theApp, the running application: its destructor releases the FTP
    /// transmission queue it holds.
    /// </summary>
    internal static unsafe void theApp_Destructor()
    {
        if (seasTransceiverApp != 0)
        {
            CString_Destruct((CStringT*)(seasTransceiverApp + 236));
        }
    }

    // Thread objects: Start clears the stop flag and keeps the handle at +4; a running thread is
    // not started twice. Stop is CSendCommandIridiumThread_Stop's sequence.
    internal static unsafe void ThreadObject_Start(void* thread, delegate*<void*, uint> proc)
    {
        if (*(int*)((nint)thread + 4) == 0)
        {
            *(int*)thread = 0;
            *(int*)((nint)thread + 4) = CreateThread(proc, thread);
        }
    }

    internal static unsafe void ThreadObject_Stop(void* thread, uint dwTimeout)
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

    // A thread whose per-pass work no code shows only waits for its stop flag.
    internal static unsafe uint ThreadObject_WaitForStop(void* lpArg)
    {
        while (*(int*)lpArg == 0)
        {
            Sleep(100U);
        }

        return 0U;
    }

    internal static unsafe void CSendCommandIridiumThread_Start(CSendCommandIridiumThread* thread)
    {
        ThreadObject_Start(thread, &CSendCommandIridiumThread_ThreadProc);
    }

    internal static unsafe void CSendCommandThraneAndThraneThread_Start(CSendCommandThraneAndThraneThread* thread)
    {
        ThreadObject_Start(thread, &CSendCommandThraneAndThraneThread_ThreadProc);
    }

    /// <summary>
    /// One status poll: asks the Iridium modem for its SBD status on the port its reader watches.
    /// While the flag at +16 is latched (a status reply came), nothing more is asked.
    /// </summary>
    internal static unsafe void CSendCommandIridiumThread_PollStatus(CSendCommandIridiumThread* thread)
    {
        if (*(int*)((nint)thread + 16) == 0)
        {
            SerialPort_WriteText((CSerialWnd*)(*(int*)((nint)ModemLink_GetReader((ModemLink*)((nint)thread + 8)) + 8)), "AT+SBDSX\r");
        }
    }

    /// <summary>
    /// One command pass: while the document has sending enabled and no stop is latched at +16, asks
    /// the transceiver for attention; its answer (the reader's status) latches the stop, as CSendCommandIridiumThread_ThreadProc does
    /// for Iridium. No code shows the transceiver's other commands.
    /// </summary>
    internal static unsafe void CSendCommandThraneAndThraneThread_SendCommands(CSendCommandThraneAndThraneThread* thread)
    {
        var link = (ModemLink*)((nint)thread + 8);
        if (*(int*)((nint)thread + 16) != 0 || *(int*)(*(int*)((nint)link + 4) + 10816) == 0)
        {
            return;
        }

        SerialPort_WriteText((CSerialWnd*)(*(int*)((nint)ModemLink_GetReader(link) + 8)), "AT\r");
        if (*(int*)((nint)StatusReader_GetRecord(ModemLink_GetReader(link)) + 12) != 0)
        {
            *(int*)((nint)thread + 16) = 1;
        }
    }

    // The command thread's link to the reader of its modem starts empty (the document sets it).
    internal static unsafe void ModemLink_Construct(ModemLink* link)
    {
        *(int*)link = 0;
        *(int*)((nint)link + 4) = 0;
    }

    internal static unsafe void* ModemLink_GetReader(ModemLink* link)
    {
        return (void*)(*(int*)link);
    }

    // A reader thread's status record.
    internal static unsafe void* StatusReader_GetRecord(void* reader)
    {
        return (void*)(*(int*)((nint)reader + 16));
    }

    /// <summary>
    /// Sends the queued stream data to every client, then empties the queue. A client that has gone
    /// stays in the list (send fails) until CSeasTransceiverInterfaceDoc_CloseClients closes them all.
    /// </summary>
    internal static unsafe void CSendToSocketThread_SendStreamData(CSendToSocketThread* thread)
    {
        lock (seasSocketLock)
        {
            var data = CString_GetString((CSimpleStringT*)((nint)thread + 8));
            var length = new ReadOnlySpan<byte>(data, int.MaxValue).IndexOf((byte)0);
            var clients = (vector_Client_ptr*)(*(int*)((nint)thread + 12));
            for (var index = 0U; index < (uint)((*(int*)((nint)clients + 16) - *(int*)((nint)clients + 12)) >> 2); index++)
            {
                send(Client_GetSocket(*std_vector_Client_ptr_Subscript(clients, index)), data, length, 0);
            }

            CString_Empty((CSimpleStringT*)((nint)thread + 8));
        }
    }

    // std::vector::operator[] with the checked-iterator test.
    internal static unsafe int* std_vector_Client_ptr_Subscript(vector_Client_ptr* clients, uint index)
    {
        var first = *(int*)((nint)clients + 12);
        if (index >= (uint)((*(int*)((nint)clients + 16) - first) >> 2))
        {
            _invalid_parameter_noinfo();
        }

        return (int*)(first + (int)index * 4);
    }

    internal static unsafe int Client_GetSocket(int client)
    {
        return *(int*)client;
    }

    // push_back onto the client list; doubles the room when full.
    internal static unsafe void ClientList_Add(vector_Client_ptr* clients, int client)
    {
        var first = *(int*)((nint)clients + 12);
        var last = *(int*)((nint)clients + 16);
        if (last == *(int*)((nint)clients + 20))
        {
            var bytes = last - first;
            var data = (int)(nint)@new((uint)Math.Max(16, bytes * 2));
            if (first != 0)
            {
                Buffer.MemoryCopy((void*)first, (void*)data, bytes, bytes);
                free(first);
            }

            *(int*)((nint)clients + 12) = data;
            *(int*)((nint)clients + 20) = data + Math.Max(16, bytes * 2);
            last = data + bytes;
        }

        *(int*)last = client;
        *(int*)((nint)clients + 16) = last + 4;
    }

    /// <summary>
    /// The document's members: its two serial ports, the socket server and client list, the
    /// readers' own ports and status records, and the links between the threads.
    /// </summary>
    internal static unsafe CSeasTransceiverInterfaceDoc* CSeasTransceiverInterfaceDoc_Construct(CSeasTransceiverInterfaceDoc* document)
    {
        var docAddress = (nint)document;
        // Its table of virtual functions: slot 0 the deleting destructor, which OnCloseDocument calls.
        if (documentVtbl == 0)
        {
            documentVtbl = (int)(nint)@new(8);
            *(long*)documentVtbl = (long)(delegate*<void*, void>)&CSeasTransceiverInterfaceDoc_Delete;
        }

        *(int*)docAddress = documentVtbl;
        *(int*)(docAddress + 8220) = (int)(nint)@new(64);
        *(int*)(docAddress + 8224) = (int)(nint)@new(64);
        var server = (nint)@new(16);
        *(int*)(server + 12) = (int)docAddress;
        *(int*)(docAddress + 10704) = (int)server;
        *(int*)(docAddress + 10708) = (int)(nint)@new(24);
        // Port openers: NMEA in and out.
        *(int*)(docAddress + 10464 + 8) = *(int*)(docAddress + 8220);
        *(int*)(docAddress + 10464 + 12) = (int)(docAddress + 10820);
        *(int*)(docAddress + 10616 + 8) = *(int*)(docAddress + 8224);
        *(int*)(docAddress + 10616 + 12) = (int)(docAddress + 10832);
        // Iridium and Thrane & Thrane readers: own port, its name, status record.
        *(int*)(docAddress + 10536 + 8) = (int)(nint)@new(64);
        *(int*)(docAddress + 10536 + 12) = (int)(docAddress + 10824);
        *(int*)(docAddress + 10536 + 16) = (int)(nint)@new(16);
        *(int*)(docAddress + 10592 + 8) = (int)(nint)@new(64);
        *(int*)(docAddress + 10592 + 12) = (int)(docAddress + 10828);
        *(int*)(docAddress + 10592 + 16) = (int)(nint)@new(16);
        *(int*)(docAddress + 10484 + 8) = (int)docAddress;
        CSendCommandIridiumThread_Construct((CSendCommandIridiumThread*)(docAddress + 10444));
        *(int*)(docAddress + 10444 + 8) = (int)(docAddress + 10536);
        *(int*)(docAddress + 10444 + 12) = (int)docAddress;
        CSendCommandThraneAndThraneThread_Construct((CSendCommandThraneAndThraneThread*)(docAddress + 10424));
        *(int*)(docAddress + 10424 + 8) = (int)(docAddress + 10592);
        *(int*)(docAddress + 10424 + 12) = (int)docAddress;
        return document;
    }

    /// <summary>
    /// Deleting destructor: stops what still runs, closes and frees the ports, records, clients and
    /// server, releases the strings and frees the document.
    /// </summary>
    internal static unsafe void CSeasTransceiverInterfaceDoc_Delete(void* p)
    {
        var docAddress = (nint)p;
        CSeasTransceiverInterfaceDoc_StopThreads((CSeasTransceiverInterfaceDoc*)p);
        foreach (var off in new[] { 8220, 8224, 10536 + 8, 10592 + 8 })
        {
            if (*(int*)(docAddress + off) != 0)
            {
                CSerialMFC_Destruct((CSerialMFC*)(*(int*)(docAddress + off)));
                free(*(int*)(docAddress + off));
            }
        }

        foreach (var off in new[] { 10536 + 16, 10592 + 16 })
        {
            if (*(int*)(docAddress + off) != 0)
            {
                CString_Destruct((CStringT*)(*(int*)(docAddress + off)));
                free(*(int*)(docAddress + off));
            }
        }

        var clients = *(int*)(docAddress + 10708);
        if (clients != 0)
        {
            for (var clientSlot = *(int*)(clients + 12); clientSlot < *(int*)(clients + 16); clientSlot += 4)
            {
                free(*(int*)clientSlot);
            }

            free(*(int*)(clients + 12));
            free(clients);
        }

        free(*(int*)(docAddress + 10704));
        CSendToSocketThread_Destruct((CSendToSocketThread*)(docAddress + 10484 + 12));
        foreach (var off in new[] { 10648, 10652, 10672, 10820, 10824, 10828, 10832 })
        {
            CString_Destruct((CStringT*)(docAddress + off));
        }

        free(p);
    }

    // Every thread of the document and its server, stopped (ExitInstance and the destructor).
    internal static unsafe void CSeasTransceiverInterfaceDoc_StopThreads(CSeasTransceiverInterfaceDoc* document)
    {
        var docAddress = (nint)document;
        if (CSeasTransceiverInterfaceDoc_GetSocketServer(document) != null)
        {
            CWSocketServer_Stop(CSeasTransceiverInterfaceDoc_GetSocketServer(document), 5000U);
        }

        CSeasTransceiverInterfaceDoc_StopArchiveGpsData(document);
        CSendCommandIridiumThread_Stop((CSendCommandIridiumThread*)(docAddress + 10444), 5000U);
        CSendCommandThraneAndThraneThread_Stop((CSendCommandThraneAndThraneThread*)(docAddress + 10424), 5000U);
        foreach (var off in new[] { 10464, 10484, 10484 + 12, 10536, 10592, 10616, 10748 })
        {
            ThreadObject_Stop((void*)(docAddress + off), 5000U);
        }
    }

    // Archiving: no code shows what is archived or where, so the thread only waits.
    internal static unsafe void CArchiveGpsDataThread_Start(CArchiveGpsDataThread* thread)
    {
        ThreadObject_Start(thread, &ThreadObject_WaitForStop);
    }

    internal static unsafe void CArchiveGpsDataThread_Stop(CArchiveGpsDataThread* thread, uint dwTimeout)
    {
        ThreadObject_Stop(thread, dwTimeout);
    }

    internal static unsafe void COpenNmeaSerialPortThread_Start(COpenNmeaSerialPortThread* thread)
    {
        ThreadObject_Start(thread, &PortOpener_Run);
    }

    internal static unsafe void COpenOutSerialPortThread_Start(COpenOutSerialPortThread* thread)
    {
        ThreadObject_Start(thread, &PortOpener_Run);
    }

    /// <summary>
    /// Opens the port under its name (+12) through CSerialMFC_Open, trying again each second until it opens or
    /// the thread is stopped; the last result stays at +16.
    /// </summary>
    internal static unsafe uint PortOpener_Run(void* lpArg)
    {
        while (*(int*)lpArg == 0)
        {
            var result = CSerialMFC_Open((CSerialMFC*)(*(int*)((nint)lpArg + 8)), CString_GetString((CSimpleStringT*)(*(int*)((nint)lpArg + 12))), null, 0U, 0, 0U, 0U);
            *(int*)((nint)lpArg + 16) = result;
            if (result == 0)
            {
                break;
            }

            Sleep(1000U);
        }

        return 0U;
    }

    /// <summary>
    /// Starts the NMEA reader and the send-to-socket thread it owns (+12), which serves the
    /// document's clients.
    /// </summary>
    internal static unsafe void CReadNmeaSerialPortThread_Start(CReadNmeaSerialPortThread* thread)
    {
        var sender = (CSendToSocketThread*)((nint)thread + 12);
        CSendToSocketThread_SetSocket(sender, (vector_Client_ptr*)(*(int*)(*(int*)((nint)thread + 8) + 10708)));
        ThreadObject_Start(sender, &CSendToSocketThread_ThreadProc);
        ThreadObject_Start(thread, &CReadNmeaSerialPortThread_Run);
    }

    /// <summary>
    /// Once the NMEA port is open, adds every complete line read from it to the sender's queue.
    /// </summary>
    internal static unsafe uint CReadNmeaSerialPortThread_Run(void* lpArg)
    {
        var pending = "";
        var sender = (CSendToSocketThread*)((nint)lpArg + 12);
        while (*(int*)lpArg == 0)
        {
            var port = (CSerialWnd*)CSeasTransceiverInterfaceDoc_GetNmeaPort((CSeasTransceiverInterfaceDoc*)(*(int*)((nint)lpArg + 8)));
            if (CSerial_IsOpen(port) != 0)
            {
                var lines = SerialPort_ReadLines(port, ref pending);
                if (lines.Length != 0)
                {
                    lock (seasSocketLock)
                    {
                        var queued = 0;
                        CString_SetText((CStringT*)&queued, CString_GetText((CSimpleStringT*)((nint)sender + 8)) + string.Join("\r\n", lines) + "\r\n");
                        CSendToSocketThread_SetStreamData(sender, (CStringT*)&queued);
                        CString_Destruct((CStringT*)&queued);
                    }
                }
            }

            Sleep(200U);
        }

        return 0U;
    }

    internal static unsafe void CReadIridiumSerialPortThread_Start(CReadIridiumSerialPortThread* thread)
    {
        ThreadObject_Start(thread, &CReadIridiumSerialPortThread_Run);
    }

    internal static unsafe uint CReadIridiumSerialPortThread_Run(void* lpArg)
    {
        return StatusReader_Run(lpArg, "+SBDSX:");
    }

    internal static unsafe void CReadThraneAndThraneSerialPortThread_Start(CReadThraneAndThraneSerialPortThread* thread)
    {
        ThreadObject_Start(thread, &CReadThraneAndThraneSerialPortThread_Run);
    }

    internal static unsafe uint CReadThraneAndThraneSerialPortThread_Run(void* lpArg)
    {
        return StatusReader_Run(lpArg, "OK");
    }

    /// <summary>
    /// Opens the reader's port (+8, named at +12) and records each reply line in the status record
    /// (+16); a line starting with the status reply sets the status. Command echoes ("AT...") are
    /// not replies.
    /// </summary>
    internal static unsafe uint StatusReader_Run(void* lpArg, string statusReply)
    {
        var pending = "";
        var record = *(int*)((nint)lpArg + 16);
        while (*(int*)lpArg == 0)
        {
            var port = (CSerialWnd*)(*(int*)((nint)lpArg + 8));
            if (CSerial_IsOpen(port) == 0)
            {
                CSerialMFC_Open((CSerialMFC*)port, CString_GetString((CSimpleStringT*)(*(int*)((nint)lpArg + 12))), null, 0U, 0, 0U, 0U);
            }
            else
            {
                foreach (var line in SerialPort_ReadLines(port, ref pending))
                {
                    if (line.StartsWith("AT", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    CString_SetText((CStringT*)record, line);
                    *(int*)(record + 4) += 1;
                    *(int*)(record + 8) = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    if (line.StartsWith(statusReply, StringComparison.Ordinal))
                    {
                        *(int*)(record + 12) = 1;
                    }
                }
            }

            Sleep(200U);
        }

        return 0U;
    }

    // Reads what is new on the port; returns the complete, non-empty lines and keeps a partial one.
    internal static unsafe string[] SerialPort_ReadLines(CSerialWnd* port, ref string pending)
    {
        var buffer = stackalloc byte[512];
        var read = 0U;
        while (CSerial_Read(port, buffer, 512U, &read) == 0 && read != 0)
        {
            pending += Encoding.Latin1.GetString(buffer, (int)read);
        }

        var end = pending.LastIndexOfAny(new[] { '\r', '\n' });
        if (end < 0)
        {
            return Array.Empty<string>();
        }

        var lines = pending.Substring(0, end).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        pending = pending.Substring(end + 1);
        return lines;
    }

    internal static unsafe void SerialPort_WriteText(CSerialWnd* port, string text)
    {
        var written = 0U;
        fixed (byte* data = Encoding.Latin1.GetBytes(text))
        {
            CSerial_Write(port, data, (uint)text.Length, &written);
        }
    }

    // No code shows the FTP exchange over Iridium: the handler only waits for its stop flag.
    internal static unsafe void CIridiumFtpSocketHandlerThread_Start(CIridiumFtpSocketHandlerThread* thread)
    {
        ThreadObject_Start(thread, &ThreadObject_WaitForStop);
    }

    // The handler's 16-byte member at +8.
    internal static unsafe du* bvf(CIridiumFtpSocketHandlerThread* thread)
    {
        return (du*)((nint)thread + 8);
    }

    /// <summary>
    /// Listens on 127.0.0.1 at the document's server port (+10712) and accepts clients on a thread.
    /// Returns 0 when the port cannot be had.
    /// </summary>
    internal static unsafe int CWSocketServer_Start(CWSocketServer* server)
    {
        var listenSocket = socket(2, 1, 6);
        var address = stackalloc byte[16];
        *(short*)address = 2;
        *(ushort*)(address + 2) = htons((ushort)(*(int*)(*(int*)((nint)server + 12) + 10712)));
        address[4] = 127;
        address[7] = 1;
        if (listenSocket == -1 || bind(listenSocket, address, 16) != 0 || listen(listenSocket, 5) != 0)
        {
            closesocket(listenSocket);
            return 0;
        }

        *(int*)((nint)server + 8) = listenSocket;
        ThreadObject_Start(server, &CWSocketServer_Run);
        return 1;
    }

    internal static unsafe uint CWSocketServer_Run(void* lpArg)
    {
        var clients = (vector_Client_ptr*)(*(int*)(*(int*)((nint)lpArg + 12) + 10708));
        int clientSocket;
        while (*(int*)lpArg == 0 && (clientSocket = accept(*(int*)((nint)lpArg + 8), null, null)) != -1)
        {
            var client = (int*)@new(4);
            *client = clientSocket;
            lock (seasSocketLock)
            {
                ClientList_Add(clients, (int)(nint)client);
            }
        }

        return 0U;
    }

    // Closing the listening socket ends the pending accept.
    internal static unsafe void CWSocketServer_Stop(CWSocketServer* server, uint dwTimeout)
    {
        if (*(int*)((nint)server + 8) != 0)
        {
            *(int*)server = 1;
            closesocket(*(int*)((nint)server + 8));
            *(int*)((nint)server + 8) = 0;
        }

        ThreadObject_Stop(server, dwTimeout);
    }

    /// <summary>
    /// The start: the document (ports from the settings, devices folders made), the main frame with
    /// its status bar, the view holding the Transmitter and Receiver dialogs, then the document's
    /// threads and socket server. All of them are kept in the app (+240..+256).
    /// </summary>
    internal static unsafe int CSeasTransceiverInterfaceApp_InitInstance(CSeasTransceiverInterfaceApp* app)
    {
        if (seasTransceiverApp == 0)
        {
            theApp_RegisterDestructor();
        }

        seasTransceiverApp = (int)(nint)app;
        var doc = (CSeasTransceiverInterfaceDoc*)CSeasTransceiverInterfaceDoc_CreateObject();
        if (doc == null || CSeasTransceiverInterfaceDoc_OnNewDocument(doc) == 0)
        {
            return 0;
        }

        var docAddress = (nint)doc;
        var keys = new[] { "NmeaIn", "Iridium", "ThraneAndThrane", "Out" };
        for (var i = 0; i < 4; i++)
        {
            var name = AfxGetProfileString("Ports", keys[i], "");
            CString_SetText((CStringT*)(docAddress + 10820 + 4 * i), name);
            var device = AfxGetProfileString("Devices", name, "");
            if (device.Length != 0)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, device)));
            }
        }

        *(int*)(docAddress + 10712) = AfxGetProfileInt("Server", "Port", 0);

        // The main frame (no DoDataExchange of its own), placed as CMainFrame_PreCreateWindow says, with its status bar.
        var frame = (CMainFrame*)@new(316);
        if (mainFrameVtbl == 0)
        {
            mainFrameVtbl = AfxMakeVtbl(&CWnd_DoDataExchange, (delegate*<CWnd*, AFX_MSGMAP*>)(delegate*<CMainFrame*, AFX_MSGMAP*>)&CMainFrame_GetMessageMap);
        }

        *(int*)frame = mainFrameVtbl;
        var frameHwnd = Wnd_Attach((CWnd*)frame, 0, 0);
        var cs = (tagCREATESTRUCTA*)@new(48);
        if (CMainFrame_PreCreateWindow(frame, cs) != 0)
        {
            CWnd_MoveWindow((CWnd*)frame, *(int*)((nint)cs + 28), *(int*)((nint)cs + 24), *(int*)((nint)cs + 20), *(int*)((nint)cs + 16), 1);
        }

        free(cs);
        Wnd_Attach((CWnd*)((nint)frame + 232), frameHwnd, 0xE801);

        // The view (pane of the frame) and its two dialogs.
        var view = (CSeasTransceiverInterfaceView*)@new(100);
        var viewHwnd = Wnd_Attach((CWnd*)view, frameHwnd, 0xE900);
        *(int*)((nint)view + 84) = (int)docAddress;
        var transmitter = (CTransmitterDlg*)@new(2048);
        CTransmitterDlg_Construct(transmitter);
        CTransmitterDlg_SetView(transmitter, view);
        *(int*)((nint)view + 92) = (int)(nint)transmitter;
        CDialog_Create((CDialog*)transmitter, viewHwnd);
        var receiver = (CReceiverDlg*)@new(160);
        CReceiverDlg_Construct(receiver);
        *(int*)((nint)receiver + 148) = (int)(nint)view;
        *(int*)((nint)view + 96) = (int)(nint)receiver;
        // The Receiver shows what the document holds: reading flags, sources, server port.
        for (var i = 0; i < 4; i++)
        {
            *(int*)((nint)receiver + 116 + 4 * i) = *(int*)(docAddress + 84 + 4 * i);
        }

        *(int*)((nint)receiver + 132) = *(int*)(docAddress + 10636);
        *(int*)((nint)receiver + 136) = *(int*)(docAddress + 10640);
        *(int*)((nint)receiver + 140) = *(int*)(docAddress + 10644);
        *(int*)((nint)receiver + 144) = *(int*)(docAddress + 10712);
        CDialog_Create((CDialog*)receiver, viewHwnd);

        var appAddress = (nint)app;
        *(int*)(appAddress + 240) = (int)docAddress;
        *(int*)(appAddress + 244) = (int)(nint)frame;
        *(int*)(appAddress + 248) = (int)(nint)view;
        *(int*)(appAddress + 252) = (int)(nint)transmitter;
        *(int*)(appAddress + 256) = (int)(nint)receiver;

        CSeasTransceiverInterfaceDoc_StartOpenNmeaPort(doc);
        CSeasTransceiverInterfaceDoc_StartOpenOutPort(doc);
        CSeasTransceiverInterfaceDoc_StartReadNmeaPort(doc);
        CSeasTransceiverInterfaceDoc_StartReadIridiumPort(doc);
        CSeasTransceiverInterfaceDoc_StartReadThraneAndThranePort(doc);
        CSeasTransceiverInterfaceDoc_StartSendCommandThraneAndThrane(doc);
        CSeasTransceiverInterfaceDoc_StartSendCommandIridium(doc);
        CSeasTransceiverInterfaceDoc_StartArchiveGpsData(doc);
        CSeasTransceiverInterfaceDoc_StartIridiumFtpSocketHandler(doc);
        CWSocketServer_Start(CSeasTransceiverInterfaceDoc_GetSocketServer(doc));
        return 1;
    }

    /// <summary>
    /// Stops the document's threads and server, closes its clients and the document (which deletes
    /// it), then the shared base's ExitInstance gives the exit code.
    /// </summary>
    internal static unsafe int CSeasTransceiverInterfaceApp_Exit(CSeasTransceiverInterfaceApp* app)
    {
        var doc = (CSeasTransceiverInterfaceDoc*)(*(int*)((nint)app + 240));
        if (doc != null)
        {
            CSeasTransceiverInterfaceDoc_StopThreads(doc);
            CSeasTransceiverInterfaceDoc_CloseClients(doc);
            CSeasTransceiverInterfaceDoc_OnCloseDocument(doc);
            *(int*)((nint)app + 240) = 0;
        }

        return CSeasTransceiverInterfaceApp_ExitInstance(app);
    }
}
