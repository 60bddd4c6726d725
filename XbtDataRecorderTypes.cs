/*
 * Declares the recorder's classes as empty fixed-size structs: each is only a byte count that
 * sizeof and T* arithmetic use, while every field is reached through explicit byte offsets. A few
 * carry a nested empty struct or enum, and those nested types have no Size of their own. None
 * holds logic; they only give pointers a type and a stride.
 */
using System.Runtime.InteropServices;

// Classes of the XBT data recorder, each as long as the last offset its code reaches (32-bit layout).
[StructLayout(LayoutKind.Sequential, Size = 1972)] internal struct CNotificationsSetupDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1032)] internal struct CPeriodicPositionTimeInputDlg { }
/// <summary>
/// The nested struct has no fields and no Size, so sizeof gives 1, not the length of an element. A
/// pointer to it steps one byte per index, so element strides must come from explicit offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CPositionDropPlan { internal struct POSITION_DROP_PLAN_ELEMENT { } }
[StructLayout(LayoutKind.Sequential, Size = 640)] internal struct CPositionDropPlanDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1788)] internal struct CPositionDropPlanIncrementsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 476)] internal struct CPositionDropPlanLatitudeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDistanceDropPlan { internal struct DISTANCE_DROP_PLAN_ELEMENT { } }
[StructLayout(LayoutKind.Sequential, Size = 1428)] internal struct CDistanceDropPlanDlg { }
[StructLayout(LayoutKind.Sequential, Size = 476)] internal struct CDistanceDropPlanLatitudeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 476)] internal struct CDistanceDropPlanLongitudeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct CDistancePlanListCtrl { }
/// <summary>
/// EDropPlanType has no named members, but as an enum it is stored as a 4-byte int, so any int
/// value can be cast to it and compared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 52)] internal struct CDropPlan { internal enum EDropPlanType { } }
[StructLayout(LayoutKind.Sequential, Size = 208)] internal struct CDropPlanErrorsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 2104)] internal struct CDropPlanStatusDlg { }
[StructLayout(LayoutKind.Sequential, Size = 560)] internal struct CGraphSetupDlg { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CIpInfo { }
[StructLayout(LayoutKind.Sequential, Size = 1240)] internal struct CLinePlot { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CProfile { }
[StructLayout(LayoutKind.Sequential, Size = 1488)] internal struct CXbtDataRecorderView { }
[StructLayout(LayoutKind.Sequential, Size = 276)] internal struct CXbtDataRecorderApp { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CXbtDrop { }
/// <summary>
/// EXbtTubeState is likewise memberless and stored as a 4-byte int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct CXbtLauncherTube { internal enum EXbtTubeState { } }
[StructLayout(LayoutKind.Sequential, Size = 2024)] internal struct CXbtMetaDataDlg { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CXbtAdminDataProvider { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CXbtDatabaseDataProvider { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CBathymetryProvider { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CCruiseReportProvider { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CClimatologyProvider { }
/// <summary>
/// Each 8-byte type here has an array stride of 8, so element i starts at base + 8 * i; element 3
/// begins 24 bytes in.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FM94Elem { }
[StructLayout(LayoutKind.Sequential, Size = 248)] internal struct FXY22042S { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DepTemp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CodeTable { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct t_FLOATPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct t_PROFILEPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct t_SioError { }
