// Stand-in for the MFC, ATL, STL, CRT and Win32 types the program reaches by offset (32-bit layouts).
using System.Runtime.InteropServices;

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
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct dy { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct dz { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct lv { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSerialWnd { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CSerialMFC { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagNMHDR { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTA { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct tagDRAWTEXTPARAMS { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bs { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct a { internal struct fl { } internal struct gm { } }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bm { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct he { internal struct INSTRUCTION { } }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ib { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ic { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct hq { }
}

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ir { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ix { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ln { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lo { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct lp { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bb { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct co { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct jy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kd { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct mf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct me { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct nb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct nk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ny { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct oa { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ob { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct oc { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct od { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oe { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct of { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct og { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oi { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ok { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ol { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct om { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct oo { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct forward_iterator_tag { }
}

