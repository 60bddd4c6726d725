using System;
using ATL;

/// <summary>
/// The XBT data recorder's message maps, constructors, input checks, plan-array sizing, CProfile copies, the errors
/// refresh, the view's commands and the start.
/// Fields are reached by offset like the rest of the program.
/// </summary>
internal partial class Module1
{
    // Notification codes of the entries below: CBN_SELCHANGE, CBN_DROPDOWN, EN_KILLFOCUS, NM_KILLFOCUS (BN_CLICKED is 0).
    private const uint XbtSelChange = 1, XbtDropDown = 7, XbtKillFocus = 0x200, XbtNmKillFocus = unchecked((uint)-8);

    // One WM_COMMAND entry with a void(T*) handler; its first and last id are the same.
    private static unsafe void XbtCommand(AFX_MSGMAP* map, int index, uint code, uint id, void* pfn) =>
        AfxMsgMap_Set(map, index, WM_COMMAND, code, id, id, AfxSig_vv, pfn);

    // One WM_NOTIFY entry with a void(T*, NMHDR*, LRESULT*) handler.
    private static unsafe void XbtNotify(AFX_MSGMAP* map, int index, uint code, uint id, void* pfn) =>
        AfxMsgMap_Set(map, index, WM_NOTIFY, code, id, id, AfxSig_vNMHDRpl, pfn);

    private static int distanceMap, distanceLatMap, distanceLonMap, distanceListMap, errorsMap, statusMap, linePlotMap, metaDataMap, periodicMap, positionMap, incrementsMap, latitudeMap, recorderViewMap;

    // Free ids for buttons whose handlers name no control: 1400 and 1401 are used by no dialog here.
    private const uint XbtValidate = 1400, XbtValidate2 = 1401;

    /// <summary>
    /// CDistanceDropPlanDlg: the combo 1196 picks the plan kind (CDistanceDropPlanDlg_OnSelchangeCombo1196), the
    /// check 1170 enables the four text fields (CDistanceDropPlanDlg_OnClickedCheck1170), and the combo 1378 is
    /// emptied as it drops down (CDistanceDropPlanDlg_OnDropdownCombo1378; no code shows the refill) and keeps its
    /// selection (CDistanceDropPlanDlg_OnSelchangeCombo1378). CDistanceDropPlanDlg_RemoveResolutionLines rewrites a
    /// file and is no control's handler.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDistanceDropPlanDlg_GetThisMessageMap()
    {
        if (distanceMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 4);
            XbtCommand(map, 0, XbtSelChange, 1196, (delegate*<CDistanceDropPlanDlg*, void>)&CDistanceDropPlanDlg_OnSelchangeCombo1196);
            XbtCommand(map, 1, 0, 1170, (delegate*<CDistanceDropPlanDlg*, void>)&CDistanceDropPlanDlg_OnClickedCheck1170);
            XbtCommand(map, 2, XbtDropDown, 1378, (delegate*<CDistanceDropPlanDlg*, void>)&CDistanceDropPlanDlg_OnDropdownCombo1378);
            XbtCommand(map, 3, XbtSelChange, 1378, (delegate*<CDistanceDropPlanDlg*, void>)&CDistanceDropPlanDlg_OnSelchangeCombo1378);
            distanceMap = (int)map;
        }
        return (AFX_MSGMAP*)distanceMap;
    }

    /// <summary>
    /// CDistanceDropPlanLatitudeDlg, laid out like CPositionDropPlanLatitudeDlg: leaving the direction 1068
    /// (CDistanceDropPlanLatitudeDlg_OnKillfocusDir) or the distance 1377 (CDistanceDropPlanLatitudeDlg_OnKillfocusDistance,
    /// the twin of OnKillfocusEditOk) focuses 1377; CDistanceDropPlanLatitudeDlg_OnValidateCoordinates is the validate
    /// button, which no code names (free id 1400).
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDistanceDropPlanLatitudeDlg_GetThisMessageMap()
    {
        if (distanceLatMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 3);
            XbtCommand(map, 0, 0, XbtValidate, (delegate*<CDistanceDropPlanLatitudeDlg*, void>)&CDistanceDropPlanLatitudeDlg_OnValidateCoordinates);
            XbtCommand(map, 1, XbtKillFocus, 1068, (delegate*<CDistanceDropPlanLatitudeDlg*, void>)&CDistanceDropPlanLatitudeDlg_OnKillfocusDir);
            XbtCommand(map, 2, XbtKillFocus, 1377, (delegate*<CDistanceDropPlanLatitudeDlg*, void>)&CDistanceDropPlanLatitudeDlg_OnKillfocusDistance);
            distanceLatMap = (int)map;
        }
        return (AFX_MSGMAP*)distanceLatMap;
    }

    /// <summary>
    /// CDistanceDropPlanLongitudeDlg: the same for longitude, direction 1071
    /// (CDistanceDropPlanLongitudeDlg_OnKillfocusDir) and distance 1377
    /// (CDistanceDropPlanLongitudeDlg_OnKillfocusDistance); CDistanceDropPlanLongitudeDlg_OnValidateCoordinates
    /// validates (free id 1400).
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDistanceDropPlanLongitudeDlg_GetThisMessageMap()
    {
        if (distanceLonMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 3);
            XbtCommand(map, 0, 0, XbtValidate, (delegate*<CDistanceDropPlanLongitudeDlg*, void>)&CDistanceDropPlanLongitudeDlg_OnValidateCoordinates);
            XbtCommand(map, 1, XbtKillFocus, 1071, (delegate*<CDistanceDropPlanLongitudeDlg*, void>)&CDistanceDropPlanLongitudeDlg_OnKillfocusDir);
            XbtCommand(map, 2, XbtKillFocus, 1377, (delegate*<CDistanceDropPlanLongitudeDlg*, void>)&CDistanceDropPlanLongitudeDlg_OnKillfocusDistance);
            distanceLonMap = (int)map;
        }
        return (AFX_MSGMAP*)distanceLonMap;
    }

    /// <summary>
    /// CDistancePlanListCtrl has no handler: its map only leads to CWnd's.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDistancePlanListCtrl_GetThisMessageMap()
    {
        if (distanceListMap == 0)
            distanceListMap = (int)AfxMsgMap_New(&CWnd_GetThisMessageMap, 0);
        return (AFX_MSGMAP*)distanceListMap;
    }

    /// <summary>
    /// CDropPlanErrorsDlg: every timer reaches CDropPlanErrorsDlg_OnTimer, which refreshes the list on timer 1154.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDropPlanErrorsDlg_GetThisMessageMap()
    {
        if (errorsMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 1);
            AfxMsgMap_Set(map, 0, WM_TIMER, 0, 0, 0, AfxSig_vw, (delegate*<CDropPlanErrorsDlg*, uint, void>)&CDropPlanErrorsDlg_OnTimer);
            errorsMap = (int)map;
        }
        return (AFX_MSGMAP*)errorsMap;
    }

    /// <summary>
    /// CDropPlanStatusDlg has no handler.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CDropPlanStatusDlg_GetThisMessageMap()
    {
        if (statusMap == 0)
            statusMap = (int)AfxMsgMap_New(&CDialog_GetThisMessageMap, 0);
        return (AFX_MSGMAP*)statusMap;
    }

    /// <summary>
    /// CLinePlot: CLinePlot_OnEraseBkgnd is its WM_ERASEBKGND handler, BOOL(CLinePlot*, CDC*), MFC's AfxSig_bD.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CLinePlot_GetThisMessageMap()
    {
        if (linePlotMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CWnd_GetThisMessageMap, 1);
            AfxMsgMap_Set(map, 0, WM_ERASEBKGND, 0, 0, 0, AfxSig_bD, (delegate*<CLinePlot*, CDC*, int>)&CLinePlot_OnEraseBkgnd);
            linePlotMap = (int)map;
        }
        return (AFX_MSGMAP*)linePlotMap;
    }

    /// <summary>
    /// CXbtMetaDataDlg: leaving each date-time control (1232, 1025, 1074) reads its time.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CXbtMetaDataDlg_GetThisMessageMap()
    {
        if (metaDataMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 3);
            XbtNotify(map, 0, XbtNmKillFocus, 1232, (delegate*<CXbtMetaDataDlg*, tagNMHDR*, int*, void>)&CXbtMetaDataDlg_OnKillfocusDatetime1232);
            XbtNotify(map, 1, XbtNmKillFocus, 1025, (delegate*<CXbtMetaDataDlg*, tagNMHDR*, int*, void>)&CXbtMetaDataDlg_OnKillfocusDatetime1025);
            XbtNotify(map, 2, XbtNmKillFocus, 1074, (delegate*<CXbtMetaDataDlg*, tagNMHDR*, int*, void>)&CXbtMetaDataDlg_OnKillfocusDatetime1074);
            metaDataMap = (int)map;
        }
        return (AFX_MSGMAP*)metaDataMap;
    }

    /// <summary>
    /// The kill-focus handlers sit on the field they focus (1069, 1083); the two validate handlers name
    /// no button, so they take the free ids 1400 and 1401. The date-time controls 1314 and 1315 are read
    /// as they lose the focus.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPeriodicPositionTimeInputDlg_GetThisMessageMap()
    {
        if (periodicMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 6);
            XbtCommand(map, 0, XbtKillFocus, 1069, (delegate*<CPeriodicPositionTimeInputDlg*, void>)&CPeriodicPositionTimeInputDlg_OnKillfocusEditEndfreqsec);
            XbtCommand(map, 1, XbtKillFocus, 1083, (delegate*<CPeriodicPositionTimeInputDlg*, void>)&CPeriodicPositionTimeInputDlg_OnKillfocusEditStartfreqsec);
            XbtNotify(map, 2, XbtNmKillFocus, 1314, (delegate*<CPeriodicPositionTimeInputDlg*, tagNMHDR*, int*, void>)&CPeriodicPositionTimeInputDlg_OnKillfocusStarttime);
            XbtNotify(map, 3, XbtNmKillFocus, 1315, (delegate*<CPeriodicPositionTimeInputDlg*, tagNMHDR*, int*, void>)&CPeriodicPositionTimeInputDlg_OnKillfocusStoptime);
            XbtCommand(map, 4, 0, XbtValidate, (delegate*<CPeriodicPositionTimeInputDlg*, void>)&CPeriodicPositionTimeInputDlg_OnValidateStarttimeFreqSec);
            XbtCommand(map, 5, 0, XbtValidate2, (delegate*<CPeriodicPositionTimeInputDlg*, void>)&CPeriodicPositionTimeInputDlg_OnValidateStarttimeTimeMinutes);
            periodicMap = (int)map;
        }
        return (AFX_MSGMAP*)periodicMap;
    }

    /// <summary>
    /// CPositionDropPlanDlg has no handler; OnInitDialog is a virtual, not a map entry.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPositionDropPlanDlg_GetThisMessageMap()
    {
        if (positionMap == 0)
            positionMap = (int)AfxMsgMap_New(&CDialog_GetThisMessageMap, 0);
        return (AFX_MSGMAP*)positionMap;
    }

    /// <summary>
    /// Group 1 is cleared by its button 1313 and group 3 by 1314 (the buttons that OnSetWritePermission
    /// and OnSetWritePermission2 enable with each group), and by the radio buttons 1197 and 1198 of the
    /// group at 1197. The four kill-focus handlers only show the field they move to (1304, 1310): they are
    /// put on the two 5-character minute fields exchanged before it in the same group (1297, 1300; 1302, 1308).
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPositionDropPlanIncrementsDlg_GetThisMessageMap()
    {
        if (incrementsMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 8);
            XbtCommand(map, 0, 0, 1313, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnValidateGroup1);
            XbtCommand(map, 1, 0, 1314, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnValidateGroup3);
            XbtCommand(map, 2, 0, 1197, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnValidateGroupumFileIncTime);
            XbtCommand(map, 3, 0, 1198, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnValidateGroupumWrfIncTime);
            XbtCommand(map, 4, XbtKillFocus, 1297, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnKillfocusEdit1Sec1);
            XbtCommand(map, 5, XbtKillFocus, 1300, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnKillfocusEdit1Sec2);
            XbtCommand(map, 6, XbtKillFocus, 1302, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnKillfocusEdit4Sec1);
            XbtCommand(map, 7, XbtKillFocus, 1308, (delegate*<CPositionDropPlanIncrementsDlg*, void>)&CPositionDropPlanIncrementsDlg_OnKillfocusEdit4Sec2);
            incrementsMap = (int)map;
        }
        return (AFX_MSGMAP*)incrementsMap;
    }

    /// <summary>
    /// Leaving the direction 1068 or the note 1204 focuses the note; the validate button is named by no
    /// code (free id 1400).
    /// </summary>
    internal static unsafe AFX_MSGMAP* CPositionDropPlanLatitudeDlg_GetThisMessageMap()
    {
        if (latitudeMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CDialog_GetThisMessageMap, 3);
            XbtCommand(map, 0, 0, XbtValidate, (delegate*<CPositionDropPlanLatitudeDlg*, void>)&CPositionDropPlanLatitudeDlg_OnValidateCoordinates);
            XbtCommand(map, 1, XbtKillFocus, 1068, (delegate*<CPositionDropPlanLatitudeDlg*, void>)&CPositionDropPlanLatitudeDlg_OnKillfocusDir);
            XbtCommand(map, 2, XbtKillFocus, 1204, (delegate*<CPositionDropPlanLatitudeDlg*, void>)&CPositionDropPlanLatitudeDlg_OnKillfocusEditOk);
            latitudeMap = (int)map;
        }
        return (AFX_MSGMAP*)latitudeMap;
    }

    /// <summary>
    /// The view has no DoDataExchange, so no handler names its control: each takes a free id, 1500 + its place in
    /// this list (CXbtDataRecorderView_OnClear 1500, CXbtDataRecorderView_OnEngage 1501, ... jki 1515), clicked as a
    /// button. CXbtDataRecorderView_SetDoRedrop and jmj are a setter and a getter, not handlers.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CXbtDataRecorderView_GetThisMessageMap()
    {
        if (recorderViewMap == 0)
        {
            delegate*<CXbtDataRecorderView*, void>[] handlers = { &CXbtDataRecorderView_OnClear, &CXbtDataRecorderView_OnEngage, &CXbtDataRecorderView_OnDisengage, &jja, &jjb, &jjh, &jjw, &jjx, &jjy, &jjz, &jka, &jkb, &jkc, &jkd, &jke, &jki };
            AFX_MSGMAP* map = AfxMsgMap_New(&CFormView_GetThisMessageMap, handlers.Length);
            for (int i = 0; i < handlers.Length; i++)
                XbtCommand(map, i, 0, 1500 + (uint)i, handlers[i]);
            recorderViewMap = (int)map;
        }
        return (AFX_MSGMAP*)recorderViewMap;
    }

    internal static unsafe AFX_MSGMAP* CXbtDataRecorderView_GetMessageMap(CXbtDataRecorderView* view) => CXbtDataRecorderView_GetThisMessageMap();

    // The two dialogs without a map of their own use CDialog's.
    internal static unsafe AFX_MSGMAP* CNotificationsSetupDlg_GetMessageMap(CNotificationsSetupDlg* dialog) => CDialog_GetThisMessageMap();

    internal static unsafe AFX_MSGMAP* CGraphSetupDlg_GetMessageMap(CGraphSetupDlg* dialog) => CDialog_GetThisMessageMap();

    // A class's table of virtual functions, built once: slot 0 its DoDataExchange, slot 1 its GetMessageMap.
    private static unsafe int XbtVtbl(ref int cache, void* doDataExchange, void* getMessageMap)
    {
        if (cache == 0)
            cache = AfxMakeVtbl((delegate*<CWnd*, CDataExchange*, void>)doDataExchange, (delegate*<CWnd*, AFX_MSGMAP*>)getMessageMap);
        return cache;
    }

    private static int vtNotifications, vtPeriodic, vtPosition, vtIncrements, vtLatitude, vtDistance, vtDistanceLat, vtDistanceLon, vtErrors, vtStatus, vtGraph, vtMetaData, vtRecorderView;

    internal static unsafe void CNotificationsSetupDlg_Construct(CNotificationsSetupDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtNotifications, (delegate*<CNotificationsSetupDlg*, CDataExchange*, void>)&CNotificationsSetupDlg_DoDataExchange, (delegate*<CNotificationsSetupDlg*, AFX_MSGMAP*>)&CNotificationsSetupDlg_GetMessageMap);

    internal static unsafe void CPeriodicPositionTimeInputDlg_Construct(CPeriodicPositionTimeInputDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtPeriodic, (delegate*<CPeriodicPositionTimeInputDlg*, CDataExchange*, void>)&CPeriodicPositionTimeInputDlg_DoDataExchange, (delegate*<CPeriodicPositionTimeInputDlg*, AFX_MSGMAP*>)&CPeriodicPositionTimeInputDlg_GetMessageMap);

    internal static unsafe void CPositionDropPlanDlg_Construct(CPositionDropPlanDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtPosition, (delegate*<CPositionDropPlanDlg*, CDataExchange*, void>)&CPositionDropPlanDlg_DoDataExchange, (delegate*<CPositionDropPlanDlg*, AFX_MSGMAP*>)&CPositionDropPlanDlg_GetMessageMap);

    /// <summary>
    /// The radio group 1197 (+1608) starts with no button chosen.
    /// </summary>
    internal static unsafe void CPositionDropPlanIncrementsDlg_Construct(CPositionDropPlanIncrementsDlg* dlg)
    {
        *(int*)dlg = XbtVtbl(ref vtIncrements, (delegate*<CPositionDropPlanIncrementsDlg*, CDataExchange*, void>)&CPositionDropPlanIncrementsDlg_DoDataExchange, (delegate*<CPositionDropPlanIncrementsDlg*, AFX_MSGMAP*>)&CPositionDropPlanIncrementsDlg_GetMessageMap);
        *(int*)((byte*)dlg + 1608) = -1;
    }

    internal static unsafe void CPositionDropPlanLatitudeDlg_Construct(CPositionDropPlanLatitudeDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtLatitude, (delegate*<CPositionDropPlanLatitudeDlg*, CDataExchange*, void>)&CPositionDropPlanLatitudeDlg_DoDataExchange, (delegate*<CPositionDropPlanLatitudeDlg*, AFX_MSGMAP*>)&CPositionDropPlanLatitudeDlg_GetMessageMap);

    /// <summary>
    /// The radio groups 1197 (+724) and 1373 (+1252) start with no button chosen.
    /// </summary>
    internal static unsafe void CDistanceDropPlanDlg_Construct(CDistanceDropPlanDlg* dlg)
    {
        *(int*)dlg = XbtVtbl(ref vtDistance, (delegate*<CDistanceDropPlanDlg*, CDataExchange*, void>)&CDistanceDropPlanDlg_DoDataExchange, (delegate*<CDistanceDropPlanDlg*, AFX_MSGMAP*>)&CDistanceDropPlanDlg_GetMessageMap);
        *(int*)((byte*)dlg + 724) = -1;
        *(int*)((byte*)dlg + 1252) = -1;
    }

    internal static unsafe void CDistanceDropPlanLatitudeDlg_Construct(CDistanceDropPlanLatitudeDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtDistanceLat, (delegate*<CDistanceDropPlanLatitudeDlg*, CDataExchange*, void>)&CDistanceDropPlanLatitudeDlg_DoDataExchange, (delegate*<CDistanceDropPlanLatitudeDlg*, AFX_MSGMAP*>)&CDistanceDropPlanLatitudeDlg_GetMessageMap);

    internal static unsafe void CDistanceDropPlanLongitudeDlg_Construct(CDistanceDropPlanLongitudeDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtDistanceLon, (delegate*<CDistanceDropPlanLongitudeDlg*, CDataExchange*, void>)&CDistanceDropPlanLongitudeDlg_DoDataExchange, (delegate*<CDistanceDropPlanLongitudeDlg*, AFX_MSGMAP*>)&CDistanceDropPlanLongitudeDlg_GetMessageMap);

    internal static unsafe void CDropPlanErrorsDlg_Construct(CDropPlanErrorsDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtErrors, (delegate*<CDropPlanErrorsDlg*, CDataExchange*, void>)&CDropPlanErrorsDlg_DoDataExchange, (delegate*<CDropPlanErrorsDlg*, AFX_MSGMAP*>)&CDropPlanErrorsDlg_GetMessageMap);

    internal static unsafe void CDropPlanStatusDlg_Construct(CDropPlanStatusDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtStatus, (delegate*<CDropPlanStatusDlg*, CDataExchange*, void>)&CDropPlanStatusDlg_DoDataExchange, (delegate*<CDropPlanStatusDlg*, AFX_MSGMAP*>)&CDropPlanStatusDlg_GetMessageMap);

    internal static unsafe void CGraphSetupDlg_Construct(CGraphSetupDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtGraph, (delegate*<CGraphSetupDlg*, CDataExchange*, void>)&CGraphSetupDlg_DoDataExchange, (delegate*<CGraphSetupDlg*, AFX_MSGMAP*>)&CGraphSetupDlg_GetMessageMap);

    internal static unsafe void CXbtMetaDataDlg_Construct(CXbtMetaDataDlg* dlg) =>
        *(int*)dlg = XbtVtbl(ref vtMetaData, (delegate*<CXbtMetaDataDlg*, CDataExchange*, void>)&CXbtMetaDataDlg_DoDataExchange, (delegate*<CXbtMetaDataDlg*, AFX_MSGMAP*>)&CXbtMetaDataDlg_GetMessageMap);

    /// <summary>
    /// OnInitDialog: shows the file name (+368), the text of 1324 (+548) and the check 1170 (+460) in
    /// their controls. No code shows anything else to set up. Returns 1: Windows places the focus.
    /// </summary>
    internal static unsafe int CPositionDropPlanDlg_Init(CPositionDropPlanDlg* dialog)
    {
        CWnd_UpdateData((CWnd*)dialog, 0);
        return 1;
    }

    // CDateTimeCtrl::GetTime of the dialog's control into the CTime member; 1 when it gives GDT_VALID (0).
    private static unsafe int XbtTimeValid(void* dialog, int nID, int offset) =>
        CDateTimeCtrl_GetTime((CDateTimeCtrl*)CWnd_GetDlgItem((CWnd*)dialog, nID), (CTime*)((byte*)dialog + offset)) == 0 ? 1 : 0;

    /// <summary>
    /// The start time complies when its control 1314 holds a valid time, which is read into +212 as the
    /// kill-focus handler does.
    /// </summary>
    internal static unsafe int CPeriodicPositionTimeInputDlg_StartTime_ExitOnNonCompliantInput(CPeriodicPositionTimeInputDlg* dialog) =>
        XbtTimeValid(dialog, 1314, 212);

    /// <summary>
    /// The end time complies when its control 1315 holds a valid time (read into +316) that is later than
    /// the start time at +212: a period must not end before it starts.
    /// </summary>
    internal static unsafe int CPeriodicPositionTimeInputDlg_EndTime_ExitOnNonCompliantInput(CPeriodicPositionTimeInputDlg* dialog) =>
        XbtTimeValid(dialog, 1315, 316) != 0 && *(long*)((byte*)dialog + 316) > *(long*)((byte*)dialog + 212) ? 1 : 0;

    // CXbtMetaDataDlg_IsInputComplete's three checks: the date-time controls of CXbtMetaDataDlg hold valid times
    // (read as CXbtMetaDataDlg_OnKillfocusDatetime1232, CXbtMetaDataDlg_OnKillfocusDatetime1025,
    // CXbtMetaDataDlg_OnKillfocusDatetime1074 do).
    internal static unsafe int CXbtMetaDataDlg_IsTime1232Valid(CXbtMetaDataDlg* dialog) => XbtTimeValid(dialog, 1232, 308);

    internal static unsafe int CXbtMetaDataDlg_IsTime1025Valid(CXbtMetaDataDlg* dialog) => XbtTimeValid(dialog, 1025, 412);

    internal static unsafe int CXbtMetaDataDlg_IsTime1074Valid(CXbtMetaDataDlg* dialog) => XbtTimeValid(dialog, 1074, 1132);

    /// <summary>
    /// Destroys the four CStrings of a 16-byte plan element, last member first.
    /// </summary>
    internal static unsafe void POSITION_DROP_PLAN_ELEMENT_Destruct(int address)
    {
        for (int offset = 12; offset >= 0; offset -= 4)
            CString_Destruct((CStringT*)(address + offset));
    }

    // CArray::SetSize for the 16-byte plan elements of four CStrings.
    internal static unsafe void CPositionDropPlanElementArray_SetSize(CPositionDropPlanElementArray* array, int nNewSize, int nGrowBy) =>
        AfxArraySetSize(array, nNewSize, nGrowBy, 16, &POSITION_DROP_PLAN_ELEMENT_Destruct);

    // The distance plan's elements are four CStrings too (CDistanceDropPlanElementArray_SetAtGrow assigns them one by one).
    internal static unsafe void CDistanceDropPlanElementArray_SetSize(CDistanceDropPlanElementArray* array, int nNewSize, int nGrowBy) =>
        AfxArraySetSize(array, nNewSize, nGrowBy, 16, &POSITION_DROP_PLAN_ELEMENT_Destruct);

    /// <summary>
    /// Refreshes the errors list 1329 (+124). The dialog is given at +116 the address of the
    /// std::vector of t_SioError it shows (first +12, last +16; nothing sets it, so
    /// 0 shows none); each 12-byte error is listed by its message, the CString at +4 that t_SioError_Destruct destroys.
    /// </summary>
    internal static unsafe void CDropPlanErrorsDlg_RefreshErrors(CDropPlanErrorsDlg* dialog)
    {
        int list = *(int*)((byte*)dialog + 124 + 32);
        SendMessageA(list, 388U, 0, 0); // LB_RESETCONTENT
        int errors = *(int*)((byte*)dialog + 116);
        if (errors != 0)
            for (int error = *(int*)(errors + 12); error != *(int*)(errors + 16); error += 12)
                SendMessageA(list, 384U, 0, (int)CString_GetString((CSimpleStringT*)(error + 4))); // LB_ADDSTRING
    }

    /// <summary>
    /// The view's drop plan (+256) takes the on/off state as its engaged flag, through CDropPlan's setter.
    /// </summary>
    internal static unsafe void CDropPlan_SwitchEngaged(int plan, int* state) => CDropPlan_SetEngaged((CDropPlan*)plan, state);

    /// <summary>
    /// Shows the view's members in its controls again after the plan was switched on or off.
    /// </summary>
    internal static unsafe void CXbtDataRecorderView_Refresh(CXbtDataRecorderView* view) => CWnd_UpdateData((CWnd*)view, 0);

    /// <summary>
    /// The view's helper behind jjh. Only the call shows; jec refreshes the view's controls from its members, the
    /// view's one display step that the code shows (CXbtDataRecorderView_OnClear, CXbtDataRecorderView_Refresh).
    /// </summary>
    internal static unsafe void jec(CXbtDataRecorderView* view) => CWnd_UpdateData((CWnd*)view, 0);

    /// <summary>
    /// The command jki forwards to the view's document (+84, CView::m_pDocument). No code shows
    /// the document class or this body; iul starts the document afresh the way MFC's New does
    /// (CDocument::OnNewDocument), as the transceiver interface's document does in CSeasTransceiverInterfaceDoc_OnNewDocument.
    /// </summary>
    internal static unsafe int iul(int document) => CDocument_OnNewDocument((CDocument*)document) != 0 ? 1 : 0;

    /// <summary>
    /// CProfile's copy constructor. CProfile_Construct, CProfile_Destruct and CProfile_Assign exist, so its three
    /// 4-byte members are not plain data; the only such 4-byte members are CStrings: three CStrings at +0, +4 and +8.
    /// </summary>
    internal static unsafe void CProfile_Construct(CProfile* profile, CProfile* other)
    {
        for (int offset = 0; offset < 12; offset += 4)
            CString_Construct((CStringT*)((byte*)profile + offset), (CStringT*)((byte*)other + offset));
    }

    internal static unsafe void CProfile_Destruct(CProfile* profile)
    {
        for (int offset = 8; offset >= 0; offset -= 4)
            CString_Destruct((CStringT*)((byte*)profile + offset));
    }

    internal static unsafe CProfile* CProfile_Assign(CProfile* profile, CProfile* other)
    {
        for (int offset = 0; offset < 12; offset += 4)
            CString_Assign((CStringT*)((byte*)profile + offset), (CStringT*)((byte*)other + offset));
        return profile;
    }

    /// <summary>
    /// FM94Elem's destructor, run on each FXY22042S: the callers reach it through the base, so the
    /// derived part has nothing to destroy, and nothing shows the base owning memory (+0 its table of
    /// virtual functions, +4 plain data). The element stops being an object: its table is cleared.
    /// </summary>
    internal static unsafe void FM94Elem_Destruct(FM94Elem* element) => *(int*)element = 0;

    /// <summary>
    /// The start: the five data providers (+252..+268, as CXbtDataRecorderApp_GetDatabaseDataProvider,
    /// CXbtDataRecorderApp_GetAdminDataProvider, CXbtDataRecorderApp_GetBathymetryProvider,
    /// CXbtDataRecorderApp_GetCruiseReportProvider and CXbtDataRecorderApp_GetClimatologyProvider read them) and the
    /// main window (CWinThread::m_pMainWnd, +32), the recorder view. The view holds its document at +84
    /// (CView::m_pDocument, which jki reaches) and its drop plan at +256 (which CXbtDataRecorderView_OnEngage and
    /// CXbtDataRecorderView_OnDisengage switch); its radio choice +288 starts at none, as
    /// CXbtDataRecorderView_OnClear leaves it.
    /// </summary>
    internal static unsafe int CXbtDataRecorderApp_InitInstance(CXbtDataRecorderApp* app)
    {
        byte* appBytes = (byte*)app;
        *(int*)(appBytes + 252) = (int)@new((uint)sizeof(CXbtDatabaseDataProvider));
        *(int*)(appBytes + 256) = (int)@new((uint)sizeof(CXbtAdminDataProvider));
        *(int*)(appBytes + 260) = (int)@new((uint)sizeof(CBathymetryProvider));
        *(int*)(appBytes + 264) = (int)@new((uint)sizeof(CCruiseReportProvider));
        *(int*)(appBytes + 268) = (int)@new((uint)sizeof(CClimatologyProvider));
        byte* view = (byte*)@new((uint)sizeof(CXbtDataRecorderView));
        // Slot 0: the view has no DoDataExchange of its own, so CWnd's exchanges nothing.
        *(int*)view = XbtVtbl(ref vtRecorderView, (delegate*<CWnd*, CDataExchange*, void>)&CWnd_DoDataExchange, (delegate*<CXbtDataRecorderView*, AFX_MSGMAP*>)&CXbtDataRecorderView_GetMessageMap);
        *(int*)(view + 84) = (int)@new((uint)sizeof(CDocument));
        *(int*)(view + 256) = (int)@new((uint)sizeof(CPositionDropPlan));
        *(int*)(view + 288) = -1;
        Wnd_Attach((CWnd*)view, 0, 0);
        *(int*)(appBytes + 32) = (int)view;
        return 1;
    }

    /// <summary>
    /// Undoes InitInstance: the view's window is destroyed, its strings, document, drop plan and the view
    /// itself are freed, then the five providers. Returns the exit code 0.
    /// </summary>
    internal static unsafe int CXbtDataRecorderApp_ExitInstance(CXbtDataRecorderApp* app)
    {
        byte* appBytes = (byte*)app;
        byte* view = (byte*)*(int*)(appBytes + 32);
        if (view != null)
        {
            DestroyWindow(*(int*)(view + 32));
            // The twelve strings CXbtDataRecorderView_OnClear empties: every 88 bytes from +508 to +1388, and +1480.
            for (int offset = 508; offset <= 1388; offset += 88)
                CString_Destruct((CStringT*)(view + offset));
            CString_Destruct((CStringT*)(view + 1480));
            free(*(int*)(view + 84));
            free(*(int*)(view + 256));
            free(view);
            *(int*)(appBytes + 32) = 0;
        }
        for (int offset = 252; offset <= 268; offset += 4)
        {
            free(*(int*)(appBytes + offset));
            *(int*)(appBytes + offset) = 0;
        }
        return 0;
    }
}
