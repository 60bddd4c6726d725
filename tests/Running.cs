/*
 * Builds the running program once through static initialisers, so every test shares one
 * transceiver application and one recorder application, each of whose InitInstance must return 1.
 * Objects are reached as raw memory: At reads a 32-bit value at a byte offset, which doubles as a
 * pointer because pointers are 32-bit. Click and Notify send the same messages a user's action
 * would.
 */
using System.Threading;
using ATL;
using Xunit;

// The running program as its start makes it (both applications' InitInstance, once), and a user's actions on it.
internal static unsafe class Running
{
    /// <summary>
    /// Static fields initialise in textual order, so the transceiver starts before the recorder.
    /// </summary>
    internal static readonly CSeasTransceiverInterfaceApp* Transceiver = StartTransceiver();
    internal static readonly CXbtDataRecorderApp* Recorder = StartRecorder();

    private static CSeasTransceiverInterfaceApp* StartTransceiver()
    {
        var app = New<CSeasTransceiverInterfaceApp>();
        Assert.Equal(1, Module1.CSeasTransceiverInterfaceApp_InitInstance(app));
        return app;
    }

    private static CXbtDataRecorderApp* StartRecorder()
    {
        var app = New<CXbtDataRecorderApp>();
        Assert.Equal(1, Module1.CXbtDataRecorderApp_InitInstance(app));
        return app;
    }

    internal static CSeasTransceiverInterfaceDoc* Doc => (CSeasTransceiverInterfaceDoc*)At(Transceiver, 240);
    internal static CMainFrame* Frame => (CMainFrame*)At(Transceiver, 244);
    internal static CTransmitterDlg* Transmitter => (CTransmitterDlg*)At(Transceiver, 252);
    internal static CReceiverDlg* Receiver => (CReceiverDlg*)At(Transceiver, 256);
    internal static CXbtDataRecorderView* View => (CXbtDataRecorderView*)At(Recorder, 32);

    internal static T* New<T>() where T : unmanaged => (T*)Module1.@new((uint)sizeof(T));

    internal static int At(void* obj, int offset) => *(int*)((byte*)obj + offset);

    /// <summary>
    /// A window object keeps its handle at offset 32.
    /// </summary>
    internal static int Hwnd(void* wnd) => At(wnd, 32);

    // The control with the id in the dialog, made the first time it is named.
    internal static Wnd Control(void* dialog, int id) => Module1.Wnd_Get(Hwnd(Module1.CWnd_GetDlgItem((CWnd*)dialog, id)));

    /// <summary>
    /// WM_COMMAND packs the id into the low word and the notification code into the high word; code
    /// 0 is a plain click.
    /// </summary>
    internal static int Click(void* dialog, int id, uint code = 0) =>
        Module1.SendMessageA(Hwnd(dialog), Module1.WM_COMMAND, (uint)id | code << 16, 0);

    internal static int Notify(void* dialog, int id, uint code)
    {
        // Twelve bytes hold a notification header, with the id in slot 1 and the code in slot 2.
        // It is freed once SendMessageA returns, so a handler must not keep the pointer.
        var nm = (int*)Module1.@new(12);
        nm[1] = id;
        nm[2] = (int)code;
        var result = Module1.SendMessageA(Hwnd(dialog), Module1.WM_NOTIFY, 0, (int)nm);
        Module1.free(nm);
        return result;
    }

    internal static string Str(void* obj, int offset) => Module1.CString_GetText((CSimpleStringT*)((byte*)obj + offset));

    internal static void SetStr(void* obj, int offset, string text) => Module1.CString_SetText((CStringT*)((byte*)obj + offset), text);

    internal static CStringT* NewStr(string text)
    {
        // Four bytes hold one pointer-sized CString.
        var s = (CStringT*)Module1.@new(4);
        Module1.CString_SetText(s, text);
        return s;
    }

    // Waits up to the timeout for a condition a background thread brings about.
    internal static bool Eventually(System.Func<bool> condition, int ms = 5000)
    {
        // Polls every 20 ms; with the default 5000 ms it returns false after about 250 sleeps,
        // checking the condition one last time first.
        for (var waited = 0; !condition(); waited += 20)
        {
            if (waited >= ms)
                return false;
            Thread.Sleep(20);
        }
        return true;
    }
}
