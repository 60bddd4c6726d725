// Stand-in for the MFC, ATL, STL, CRT and Win32 types the program reaches by offset (32-bit layouts).
using System.Runtime.InteropServices;

/// <summary>
/// Each type is only a block of bytes of its stated size, with no fields, constructors, destructors
/// or virtual table, unlike the MFC and Win32 types it is named after. A member is reached only by
/// adding its byte offset to a pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 232)] internal struct CFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 236)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct CDocument { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CDateTimeCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSize { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CPositionDropPlanElementArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDistanceDropPlanElementArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSerialWnd { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSerialMFC { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagNMHDR { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTA { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct tagDRAWTEXTPARAMS { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aux_cont { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct FixedArray { internal struct Char1024 { } internal struct Char256 { } }

namespace ATL
{
    /// <summary>
    /// These are plain structs, not ATL's templates, so one type stands for every character type
    /// and trait.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CAtlRegExp { internal struct INSTRUCTION { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CAtlArray_voidptr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CAtlArray_INSTRUCTION { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAutoPtr { }
}

namespace std
{
    /// <summary>
    /// Each std container is one plain struct per element type rather than a template, so no vector
    /// methods exist on it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_double { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_vector_double { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_CString { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_aux_cont { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ln { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_CString { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_CString { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_Client_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_CProfile { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_t_FLOATPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_t_FLOATPOINT_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_t_FLOATPOINT_const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_CodeTable { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_CodeTable_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_float { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_float_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_CProfile { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_FM94Elem_ptr_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_FXY22042S_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vector_DepTemp_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_FM94Elem_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_FXY22042S { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_DepTemp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_FM94Elem_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_FM94Elem_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_FXY22042S { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_FXY22042S { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_DepTemp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_DepTemp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_t_FLOATPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_t_FLOATPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct allocator_t_PROFILEPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct container_aux_t_PROFILEPOINT { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct forward_iterator_tag { }
}

