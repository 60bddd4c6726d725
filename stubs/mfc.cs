// Stand-in for MFC: virtual tables, message maps and routing, UpdateData and DDX/DDV, dialogs, runtime classes, frame/app/document bases, profile settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ATL;

internal partial class Module1
{
    internal const uint WM_ERASEBKGND = 0x14, WM_NOTIFY = 0x4E, WM_COMMAND = 0x111, WM_TIMER = 0x113;
    internal const uint AfxSig_vv = 0, AfxSig_vNMHDRpl = 1, AfxSig_vw = 2, AfxSig_bD = 3;

    private sealed class DdxFailure : Exception { }

    // A class's table of 8-byte slots: 0 DoDataExchange, 1 GetMessageMap.
    internal static unsafe int AfxMakeVtbl(delegate*<CWnd*, CDataExchange*, void> doDataExchange, delegate*<CWnd*, AFX_MSGMAP*> getMessageMap)
    {
        long* table = (long*)@new(16);
        table[0] = (long)doDataExchange;
        table[1] = (long)getMessageMap;
        return (int)(nint)table;
    }

    internal static unsafe void CWnd_DoDataExchange(CWnd* wnd, CDataExchange* pDX) { }

    internal static unsafe AFX_MSGMAP* AfxMsgMap_New(delegate*<AFX_MSGMAP*> baseGetThisMessageMap, int entryCount)
    {
        byte* map = (byte*)@new(16 + 32 * ((uint)entryCount + 1));
        *(long*)map = (long)baseGetThisMessageMap;
        *(int*)(map + 8) = (int)(nint)(map + 16);
        return (AFX_MSGMAP*)map;
    }

    internal static unsafe void AfxMsgMap_Set(AFX_MSGMAP* map, int index, uint nMessage, uint nCode, uint nID, uint nLastID, uint nSig, void* pfn)
    {
        uint* entry = (uint*)(*(int*)((byte*)map + 8) + 32 * index);
        entry[0] = nMessage; entry[1] = nCode; entry[2] = nID; entry[3] = nLastID; entry[4] = nSig;
        *(long*)(entry + 6) = (long)pfn;
    }

    private static int cwndMap, dialogMap, frameMap, viewMap, formViewMap;

    private static unsafe AFX_MSGMAP* AfxEmptyMap(ref int cache, delegate*<AFX_MSGMAP*> baseMap)
    {
        if (cache == 0)
            cache = (int)(nint)AfxMsgMap_New(baseMap, 0);
        return (AFX_MSGMAP*)cache;
    }

    internal static unsafe AFX_MSGMAP* CWnd_GetThisMessageMap() => AfxEmptyMap(ref cwndMap, null);
    // CDialog routes IDOK (1) to OnOK and IDCANCEL (2) to OnCancel.
    internal static unsafe AFX_MSGMAP* CDialog_GetThisMessageMap()
    {
        if (dialogMap == 0)
        {
            AFX_MSGMAP* map = AfxMsgMap_New(&CWnd_GetThisMessageMap, 2);
            AfxMsgMap_Set(map, 0, WM_COMMAND, 0, 1, 1, AfxSig_vv, (delegate*<CDialog*, void>)&CDialog_OnOK);
            AfxMsgMap_Set(map, 1, WM_COMMAND, 0, 2, 2, AfxSig_vv, (delegate*<CDialog*, void>)&CDialog_OnCancel);
            dialogMap = (int)(nint)map;
        }
        return (AFX_MSGMAP*)dialogMap;
    }

    internal static unsafe AFX_MSGMAP* CFrameWnd_GetThisMessageMap() => AfxEmptyMap(ref frameMap, &CWnd_GetThisMessageMap);
    internal static unsafe AFX_MSGMAP* CView_GetThisMessageMap() => AfxEmptyMap(ref viewMap, &CWnd_GetThisMessageMap);
    internal static unsafe AFX_MSGMAP* CFormView_GetThisMessageMap() => AfxEmptyMap(ref formViewMap, &CView_GetThisMessageMap);

    // Finds the handler for the message in the owner's map, then in the base maps, and calls it.
    private static unsafe int AfxRouteMessage(Wnd w, uint msg, uint wParam, int lParam)
    {
        int owner = w.Owner;
        // Only these four messages are routed, and only through the owner's own chain of maps. MFC
        // also passes a command on to other command targets, such as the active view, the
        // document, the frame and the application, and the stub does not.
        if (owner == 0 || *(int*)owner == 0 || (msg != WM_COMMAND && msg != WM_NOTIFY && msg != WM_TIMER && msg != WM_ERASEBKGND))
            return 0;
        uint code = 0, id = 0;
        if (msg == WM_COMMAND) { id = wParam & 0xFFFF; code = wParam >> 16; }
        else if (msg == WM_NOTIFY) { id = *(uint*)(lParam + 4); code = *(uint*)(lParam + 8); }
        var getMap = (delegate*<CWnd*, AFX_MSGMAP*>)*(long*)(*(int*)owner + 8);
        for (byte* map = (byte*)getMap((CWnd*)owner); map != null; map = (byte*)((delegate*<AFX_MSGMAP*>)*(long*)map == null ? null : ((delegate*<AFX_MSGMAP*>)*(long*)map)()))
        {
            for (uint* entry = (uint*)*(int*)(map + 8); entry[0] != 0 || *(long*)(entry + 6) != 0; entry += 8)
            {
                if (entry[0] != msg || (msg != WM_TIMER && (entry[1] != code || id < entry[2] || id > entry[3])))
                    continue;
                void* pfn = (void*)*(long*)(entry + 6);
                int result = 0;
                if (entry[4] == AfxSig_vNMHDRpl)
                    ((delegate*<void*, tagNMHDR*, int*, void>)pfn)((void*)owner, (tagNMHDR*)lParam, &result);
                else if (entry[4] == AfxSig_vw)
                    ((delegate*<void*, uint, void>)pfn)((void*)owner, wParam);
                else if (entry[4] == AfxSig_bD)
                {
                    // The handler gets a temporary CDC for the HDC in wParam (m_hDC +4, m_hAttribDC +8).
                    int* dc = (int*)@new(16);
                    dc[1] = dc[2] = (int)wParam;
                    result = ((delegate*<void*, CDC*, int>)pfn)((void*)owner, (CDC*)dc);
                    free(dc);
                }
                else
                    ((delegate*<void*, void>)pfn)((void*)owner);
                return result;
            }
        }
        // An unhandled message gives 0. Nothing here calls DefWindowProc, as MFC's window
        // procedure does for a message no map handles.
        return 0;
    }

    // CWnd::Default: what DefWindowProc does for the message being handled (nothing for a timer).
    internal static unsafe int CWnd_Default(CWnd* wnd) => 0;

    internal static unsafe int CWnd_UpdateData(CWnd* wnd, int bSaveAndValidate)
    {
        int* dx = (int*)@new(8);
        dx[0] = bSaveAndValidate;
        dx[1] = (int)(nint)wnd;
        try
        {
            int table = *(int*)wnd;
            if (table != 0)
                ((delegate*<CWnd*, CDataExchange*, void>)*(long*)table)(wnd, (CDataExchange*)dx);
            return 1;
        }
        catch (DdxFailure)
        {
            // A failed exchange gives 0 with no message box and no change of focus. In MFC, the
            // DDX or DDV routine shows a message, and the failure puts focus on the control that
            // failed.
            return 0;
        }
        finally
        {
            free(dx);
        }
    }

    internal static unsafe int CWnd_EnableWindow(CWnd* wnd, int bEnable)
    {
        Wnd window = Wnd_Get(*(int*)((byte*)wnd + 32));
        bool wasDisabled = !window.Enabled;
        window.Enabled = bEnable != 0;
        return wasDisabled ? 1 : 0;
    }

    internal static unsafe void CWnd_SetFocus(CWnd* wnd) => Wnd_Focus = *(int*)((byte*)wnd + 32);

    // The CWnd object that stands for a window: the one DDX_Control attached, else a permanent one made for it.
    private static unsafe CWnd* AfxWndObject(int hwnd)
    {
        if (hwnd == 0)
            return null;
        Wnd window = Wnd_Get(hwnd);
        lock (window)
        {
            if (window.Object == 0)
            {
                window.Object = (int)(nint)@new(84);
                *(int*)(window.Object + 32) = hwnd;
            }
            return (CWnd*)window.Object;
        }
    }

    // The control with the id in the dialog; made the first time it is named (there are no templates).
    private static unsafe int AfxControl(CWnd* dialog, int nID)
    {
        int parent = *(int*)((byte*)dialog + 32);
        int hwnd = AfxFindChild(parent, nID);
        // An id with no control makes a new child window here, whereas MFC's GetDlgItem gives NULL
        // for such an id.
        return hwnd != 0 ? hwnd : Wnd_Create(parent, nID, null);
    }

    // CWnd::GetDlgItem.
    internal static unsafe CWnd* CWnd_GetDlgItem(CWnd* dialog, int nID) => AfxWndObject(AfxControl(dialog, nID));

    // CWnd::GetDescendantWindow.
    internal static unsafe CWnd* CWnd_GetDescendantWindow(HWND__* hwnd, int nID, int bOnlyPerm) => AfxWndObject(AfxFindChild((int)(nint)hwnd, nID, true));

    private static unsafe Wnd AfxDdxControl(CDataExchange* pDX, int nIDC) => Wnd_Get(AfxControl((CWnd*)*(int*)((byte*)pDX + 4), nIDC));

    private static unsafe bool AfxSaving(CDataExchange* pDX) => *(int*)pDX != 0;

    internal static unsafe void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* control)
    {
        int hwnd = AfxControl((CWnd*)*(int*)((byte*)pDX + 4), nIDC);
        // Only the handle and the object are recorded. Nothing subclasses the window's procedure,
        // as MFC's DDX_Control does through SubclassWindow.
        if (*(int*)((byte*)control + 32) == 0)
        {
            *(int*)((byte*)control + 32) = hwnd;
            Wnd_Get(hwnd).Object = (int)(nint)control;
        }
    }

    internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, CStringT* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (AfxSaving(pDX))
            CString_SetText(value, window.Text);
        else
            window.Text = CString_GetText((CSimpleStringT*)value);
    }

    internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, int* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (!AfxSaving(pDX))
            window.Text = (*value).ToString(CultureInfo.InvariantCulture);
        else if (int.TryParse(window.Text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int parsed))
            *value = parsed;
        else
            throw new DdxFailure(); // "Please enter an integer."
    }

    internal static unsafe void DDX_Text(CDataExchange* pDX, int nIDC, float* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (!AfxSaving(pDX))
            window.Text = (*value).ToString("G6", CultureInfo.InvariantCulture);
        else if (float.TryParse(window.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            *value = parsed;
        else
            throw new DdxFailure(); // "Please enter a number."
    }

    internal static unsafe void DDX_Check(CDataExchange* pDX, int nIDC, int* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (AfxSaving(pDX))
            *value = window.Check;
        else
            window.Check = *value;
    }

    // The first button of the group holds the zero-based choice, -1 for none.
    internal static unsafe void DDX_Radio(CDataExchange* pDX, int nIDC, int* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (AfxSaving(pDX))
            *value = window.Sel;
        else
            window.Sel = *value;
    }

    internal static unsafe void DDX_DateTimeCtrl(CDataExchange* pDX, int nIDC, CTime* value)
    {
        Wnd window = AfxDdxControl(pDX, nIDC);
        if (AfxSaving(pDX))
            *(long*)value = window.Time;
        else
            window.Time = *(long*)value;
    }

    internal static unsafe void DDV_MaxChars(CDataExchange* pDX, CStringT* value, int nChars)
    {
        // When loading, nothing limits the edit control's length, whereas MFC sends EM_LIMITTEXT
        // with nChars. When saving, a text that is too long fails without a message box.
        if (AfxSaving(pDX) && CString_GetText((CSimpleStringT*)value).Length > nChars)
            throw new DdxFailure(); // "Enter no more than nChars characters."
    }

    // CDateTimeCtrl::GetTime: 0 (GDT_VALID) with the time, or 1 (GDT_NONE) when the control holds none.
    internal static unsafe int CDateTimeCtrl_GetTime(CDateTimeCtrl* control, CTime* time)
    {
        long value = Wnd_Get(*(int*)((byte*)control + 32)).Time;
        // A stored 0 counts as no time, so a control set to time 0 reads back as GDT_NONE, unlike
        // a real date-time control.
        if (value == 0)
            return 1;
        *(long*)time = value;
        return 0;
    }

    // Creates the dialog's window (no template: controls appear as they are named) and fills its controls.
    internal static unsafe int CDialog_Create(CDialog* dialog, int parentHwnd)
    {
        // No OnInitDialog of a derived class is called, and the result is 1 whatever the attach
        // does. The controls are filled by UpdateData(FALSE) directly, which in MFC is done by
        // CDialog::OnInitDialog.
        Wnd_Attach((CWnd*)dialog, parentHwnd, 0);
        CWnd_UpdateData((CWnd*)dialog, 0);
        return 1;
    }

    internal static unsafe void CDialog_OnOK(CDialog* dialog)
    {
        if (CWnd_UpdateData((CWnd*)dialog, 1) != 0)
            Wnd_Get(*(int*)((byte*)dialog + 32)).Result = 1; // EndDialog(IDOK)
    }

    internal static unsafe void CDialog_OnCancel(CDialog* dialog) => Wnd_Get(*(int*)((byte*)dialog + 32)).Result = 2; // EndDialog(IDCANCEL)

    // Runtime classes: {+0 class name, +4 object size, +8 schema 0xFFFF, +12 create function}.
    private static readonly Dictionary<string, int> runtimeClasses = new Dictionary<string, int>();

    internal static unsafe CRuntimeClass* AfxRuntimeClass(string name, int size, delegate*<CObject*> create)
    {
        lock (runtimeClasses)
        {
            if (!runtimeClasses.TryGetValue(name, out int runtimeClass))
            {
                int* classBlock = (int*)@new(24);
                CString_SetText((CStringT*)classBlock, name);
                classBlock[1] = size;
                classBlock[2] = 0xFFFF;
                *(long*)(classBlock + 4) = (long)create;
                runtimeClasses[name] = runtimeClass = (int)(nint)classBlock;
            }
            return (CRuntimeClass*)runtimeClass;
        }
    }

    internal static unsafe CRuntimeClass* CDialog_GetThisClass() => AfxRuntimeClass("CDialog", 116, null);

    internal static unsafe CRuntimeClass* CFrameWnd_GetThisClass() => AfxRuntimeClass("CFrameWnd", 232, null);

    internal static unsafe CRuntimeClass* CDocument_GetThisClass() => AfxRuntimeClass("CDocument", 80, null);

    // CFrameWnd::PreCreateWindow: fails only without a CREATESTRUCT.
    internal static unsafe int CFrameWnd_PreCreateWindow(CFrameWnd* frame, tagCREATESTRUCTA* cs) => cs != null ? 1 : 0;

    // CWinApp::OnIdle: count 0 updates the user interface and asks for more idle time; later counts do not.
    internal static unsafe int CWinApp_OnIdle(CWinApp* app, int lCount) => lCount <= 0 ? 1 : 0;

    // CDocument::OnNewDocument: a new document starts unmodified.
    internal static unsafe int CDocument_OnNewDocument(CDocument* doc)
    {
        *(int*)((byte*)doc + 72) = 0;
        // DeleteContents is not called, whereas MFC's OnNewDocument empties the document before it
        // clears the modified flag.
        return 1;
    }

    // CDocument::OnCloseDocument: leaves the document unmodified, then deletes it through its deleting
    // destructor, slot 0 of its table of virtual functions.
    internal static unsafe void CDocument_OnCloseDocument(CDocument* doc)
    {
        *(int*)((byte*)doc + 72) = 0;
        ((delegate*<void*, void>)*(long*)*(int*)doc)(doc);
    }

    private static Dictionary<string, Dictionary<string, string>> profile;

    // The program's profile: settings.ini beside the executable, [section] and entry=value lines.
    internal static string AfxGetProfileString(string section, string entry, string def)
    {
        lock (runtimeClasses)
        {
            // The file is read once, on the first call. Later changes to it are not seen, and a
            // missing file gives the default for every entry. A repeated section header starts
            // that section afresh.
            if (profile == null)
            {
                profile = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
                Dictionary<string, string> currentSection = null;
                string path = Path.Combine(AppContext.BaseDirectory, "settings.ini");
                foreach (string raw in File.Exists(path) ? File.ReadAllLines(path) : Array.Empty<string>())
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        profile[line.Trim('[', ']')] = currentSection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    else if (currentSection != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                        currentSection[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
            return profile.TryGetValue(section, out var entries) && entries.TryGetValue(entry, out var value) ? value : def;
        }
    }

    internal static int AfxGetProfileInt(string section, string entry, int def) =>
        int.TryParse(AfxGetProfileString(section, entry, null), out int value) ? value : def;
}


// MFC's exceptions, as one managed exception: Kind is "memory", "invalidarg" or "archive"; Cause is
// CArchiveException's cause (2 readOnly, 3 endOfFile, 4 writeOnly, ...) for archives, else 0.
internal sealed class CException : Exception
{
    internal int Cause { get; }
    internal string Kind { get; }

    internal CException(string kind, int cause, string message) : base(message)
    {
        Kind = kind;
        Cause = cause;
    }
}

internal partial class Module1
{
    internal static void AfxThrowMemoryException() => throw new CException("memory", 0, "out of memory");

    internal static void AfxThrowInvalidArgException() => throw new CException("invalidarg", 0, "invalid argument");

    internal static unsafe void AfxThrowArchiveException(int cause, sbyte* fileName) =>
        throw new CException("archive", cause, "archive error " + cause + (fileName != null ? " in " + new string(fileName) : ""));

    private static int moduleState;

    // AFX_MODULE_STATE: +8 is the instance handle (the block's own address).
    internal static unsafe void* AfxGetModuleState()
    {
        if (moduleState == 0)
        {
            int block = (int)(nint)@new(16);
            *(int*)(block + 8) = block;
            moduleState = block;
        }
        return (void*)moduleState;
    }

    // CArchive over a Stream: mode at +24 (bit 0 = loading), the stream's index in this table at +28.
    private static readonly Dictionary<int, Stream> archiveStreams = new Dictionary<int, Stream>();
    private static int nextArchive = 1;

    internal static unsafe CArchive* CArchive_New(Stream stream, int loading)
    {
        var ar = (CArchive*)@new(32);
        *(int*)((byte*)ar + 24) = loading != 0 ? 1 : 0;
        lock (archiveStreams)
        {
            archiveStreams[nextArchive] = stream;
            *(int*)((byte*)ar + 28) = nextArchive++;
        }
        return ar;
    }

    private static unsafe Stream ArchiveStream(CArchive* ar, bool loading)
    {
        if ((*(int*)((byte*)ar + 24) & 1) != (loading ? 1 : 0))
            AfxThrowArchiveException(loading ? 4 : 2, null);
        lock (archiveStreams)
            return archiveStreams[*(int*)((byte*)ar + 28)];
    }

    /// <summary>
    /// Writes go straight to the stream with no buffering, unlike CArchive, which holds data until
    /// Flush or Close.
    /// </summary>
    internal static unsafe void CArchive_Write(CArchive* ar, void* buffer, uint count) =>
        ArchiveStream(ar, false).Write(new ReadOnlySpan<byte>(buffer, (int)count));

    // A short archive throws archive exception 3 (end of file).
    private static unsafe void ArchiveReadExact(CArchive* ar, void* buffer, uint count)
    {
        if (ArchiveStream(ar, true).ReadAtLeast(new Span<byte>(buffer, (int)count), (int)count, false) != count)
            AfxThrowArchiveException(3, null);
    }

    // Counts: a WORD, or 0xFFFF then a DWORD for 0xFFFF and above.
    internal static unsafe uint CArchive_ReadCount(CArchive* ar)
    {
        ushort wordCount;
        ArchiveReadExact(ar, &wordCount, 2);
        if (wordCount != 0xFFFF)
            return wordCount;
        uint dwordCount;
        ArchiveReadExact(ar, &dwordCount, 4);
        return dwordCount;
    }

    internal static unsafe void CArchive_WriteCount(CArchive* ar, uint count)
    {
        ushort wordCount = (ushort)Math.Min(count, 0xFFFF);
        CArchive_Write(ar, &wordCount, 2);
        if (wordCount == 0xFFFF)
            CArchive_Write(ar, &count, 4);
    }

    // CArray::SetSize (data +4, size +8, max +12, grow-by +16): new elements are zero, dropped ones are
    // destroyed, size 0 frees the buffer, and a full buffer grows by grow-by (0: size / 8 within 4..1024).
    internal static unsafe void AfxArraySetSize(void* array, int nNewSize, int nGrowBy, int elementSize, delegate*<int, void> destroy)
    {
        byte* arrayBytes = (byte*)array;
        int* data = (int*)(arrayBytes + 4), size = (int*)(arrayBytes + 8), max = (int*)(arrayBytes + 12);
        if (nNewSize < 0)
            AfxThrowInvalidArgException();
        if (nGrowBy >= 0)
            *(int*)(arrayBytes + 16) = nGrowBy;
        for (int i = nNewSize; i < *size; i++)
            destroy(*data + i * elementSize);
        if (nNewSize == 0)
        {
            free(*data);
            *data = *size = *max = 0;
            return;
        }
        if (nNewSize > *max)
        {
            int growBy = *(int*)(arrayBytes + 16);
            if (*data != 0 && growBy == 0)
                growBy = Math.Clamp(*size / 8, 4, 1024);
            int newMax = *data == 0 ? Math.Max(nNewSize, growBy) : Math.Max(nNewSize, *max + growBy);
            int block = (int)(nint)calloc((uint)newMax, (uint)elementSize);
            if (block == 0)
                AfxThrowMemoryException();
            if (*data != 0)
            {
                Buffer.MemoryCopy((void*)*data, (void*)block, (long)*size * elementSize, (long)*size * elementSize);
                free(*data);
            }
            *data = block;
            *max = newMax;
        }
        else if (nNewSize > *size)
            new Span<byte>((void*)(*data + *size * elementSize), (nNewSize - *size) * elementSize).Clear();
        *size = nNewSize;
    }

    private static unsafe void CString_DestructAt(int address) => CString_Destruct((CStringT*)address);

    // CStringArray::SetSize: elements are 4-byte CStrings.
    internal static unsafe void CStringArray_SetSize(CStringArray* array, int nNewSize, int nGrowBy) =>
        AfxArraySetSize(array, nNewSize, nGrowBy, 4, &CString_DestructAt);

    // Each CString as MFC stores ANSI text: length as a byte (< 0xFF), or 0xFF + WORD (< 0xFFFE), or
    // 0xFF 0xFFFF + DWORD, then the bytes.
    internal static unsafe void CStringArray_SerializeElements(CArchive* ar, int pElements, int nCount)
    {
        if (nCount != 0 && pElements == 0)
            AfxThrowInvalidArgException();
        bool loading = (*(int*)((byte*)ar + 24) & 1) != 0;
        for (int i = 0; i < nCount; i++)
        {
            var str = (CStringT*)(pElements + i * 4);
            if (!loading)
            {
                sbyte* text = CString_GetString((CSimpleStringT*)str);
                // The length stops at the first zero byte, whereas MFC writes the CString's own
                // length, embedded zeros included.
                uint len = (uint)new ReadOnlySpan<byte>(text, int.MaxValue).IndexOf((byte)0);
                byte lengthByte = (byte)Math.Min(len, 0xFF);
                CArchive_Write(ar, &lengthByte, 1);
                if (len >= 0xFF)
                {
                    ushort lengthWord = (ushort)(len < 0xFFFE ? len : 0xFFFF);
                    CArchive_Write(ar, &lengthWord, 2);
                    if (lengthWord == 0xFFFF)
                        CArchive_Write(ar, &len, 4);
                }
                CArchive_Write(ar, text, len);
                continue;
            }
            byte[] bytes = new byte[ArchiveReadLength(ar)];
            fixed (byte* buffer = bytes)
                ArchiveReadExact(ar, buffer, (uint)bytes.Length);
            // Each byte becomes the character of the same number (Latin-1), not a character of the
            // system's ANSI code page.
            CString_SetText(str, System.Text.Encoding.Latin1.GetString(bytes));
        }
    }

    // A string length prefix.
    private static unsafe uint ArchiveReadLength(CArchive* ar)
    {
        byte lengthByte;
        ArchiveReadExact(ar, &lengthByte, 1);
        if (lengthByte < 0xFF)
            return lengthByte;
        ushort lengthWord;
        ArchiveReadExact(ar, &lengthWord, 2);
        // A WORD of 0xFFFE is taken as a length here. MFC reads it as the marker of Unicode text,
        // which is followed by a fresh length prefix.
        if (lengthWord < 0xFFFF)
            return lengthWord;
        uint lengthDword;
        ArchiveReadExact(ar, &lengthDword, 4);
        return lengthDword;
    }
}
