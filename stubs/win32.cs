// Stand-in for the Win32 kernel and user calls: a table of windows (HWND = int handle), messages, threads, handles, screen metrics.
using System;
using System.Collections.Generic;
using System.Threading;

// One window of the stand-in window system.
internal sealed class Wnd
{
    internal int Parent, Id, Check, Sel = -1, Owner, Object, Result;
    internal string Text = "";
    internal bool Enabled = true, ReadOnly, DragAccept;
    internal List<string> Items = new List<string>();
    internal long Time;
    internal int Left, Top, Right, Bottom;
}

internal partial class Module1
{
    private static readonly List<Wnd> windows = new List<Wnd>();
    private static readonly Queue<(int hwnd, uint msg, uint wParam, int lParam)> postedMessages = new Queue<(int, uint, uint, int)>();
    internal static int Wnd_Focus;

    internal static unsafe int Wnd_Create(int parentHwnd, int id, void* owner)
    {
        lock (windows)
        {
            windows.Add(new Wnd { Parent = parentHwnd, Id = id, Owner = (int)(nint)owner });
            return windows.Count;
        }
    }

    internal static Wnd Wnd_Get(int hwnd)
    {
        lock (windows)
            return hwnd > 0 && hwnd <= windows.Count ? windows[hwnd - 1] : null;
    }

    // Creates the window that the object owns and stores its handle in m_hWnd (+32).
    internal static unsafe int Wnd_Attach(CWnd* obj, int parentHwnd, int id)
    {
        int hwnd = Wnd_Create(parentHwnd, id, obj);
        *(int*)((byte*)obj + 32) = hwnd;
        return hwnd;
    }

    // First child of the window with the id, or 0; with deep set, children's children too.
    internal static int AfxFindChild(int parentHwnd, int id, bool deep = false)
    {
        lock (windows)
        {
            for (int i = 0; i < windows.Count; i++)
                if (windows[i].Parent == parentHwnd && windows[i].Id == id && parentHwnd != 0)
                    return i + 1;
            if (deep)
                for (int i = 0; i < windows.Count; i++)
                    if (windows[i].Parent == parentHwnd && parentHwnd != 0)
                    {
                        int found = AfxFindChild(i + 1, id, true);
                        if (found != 0)
                            return found;
                    }
            return 0;
        }
    }

    internal static unsafe int SetWindowTextA(int hwnd, sbyte* text)
    {
        Wnd window = Wnd_Get(hwnd);
        if (window == null)
            return 0;
        window.Text = new string(text);
        return 1;
    }

    // The window no longer reaches the object that owned it.
    internal static int DestroyWindow(int hwnd)
    {
        Wnd window = Wnd_Get(hwnd);
        if (window == null)
            return 0;
        // The window stays in the table, so Wnd_Get, SetWindowTextA and AfxFindChild still find
        // it. Real DestroyWindow sends WM_DESTROY, destroys the children and makes the handle
        // invalid.
        window.Owner = 0;
        return 1;
    }

    /// <summary>
    /// This gives fixed sizes for indexes 0, 1, 16 and 17 and 0 for every other index, whatever the
    /// real screen is.
    /// </summary>
    internal static int GetSystemMetrics(int nIndex) => nIndex switch { 0 or 16 => 1280, 1 or 17 => 1024, _ => 0 };

    internal static int DragAcceptFiles(int hwnd, int bAccept)
    {
        Wnd_Get(hwnd).DragAccept = bAccept != 0;
        return 0;
    }

    internal static unsafe int OffsetRect(tagRECT* rect, int dx, int dy)
    {
        int* edges = (int*)rect;
        edges[0] += dx; edges[1] += dy; edges[2] += dx; edges[3] += dy;
        return 1;
    }

    // CWnd::MoveWindow.
    internal static unsafe void CWnd_MoveWindow(CWnd* wnd, int x, int y, int nWidth, int nHeight, int bRepaint)
    {
        // bRepaint is ignored, and no WM_MOVE or WM_SIZE is sent, unlike ::MoveWindow.
        Wnd window = Wnd_Get(*(int*)((byte*)wnd + 32));
        window.Left = x; window.Top = y; window.Right = x + nWidth; window.Bottom = y + nHeight;
    }

    internal static int PostMessageA(int hwnd, uint msg, uint wParam, int lParam)
    {
        if (Wnd_Get(hwnd) == null)
            return 0;
        lock (postedMessages)
            postedMessages.Enqueue((hwnd, msg, wParam, lParam));
        return 1;
    }

    // The message loop's part: delivers what was posted, in order; returns how many.
    internal static int AfxPumpMessages()
    {
        int delivered = 0;
        while (true)
        {
            (int hwnd, uint msg, uint wParam, int lParam) message;
            lock (postedMessages)
            {
                if (postedMessages.Count == 0)
                    return delivered;
                message = postedMessages.Dequeue();
            }
            SendMessageA(message.hwnd, message.msg, message.wParam, message.lParam);
            delivered++;
        }
    }

    internal static unsafe int SendMessageA(int hwnd, uint msg, uint wParam, int lParam)
    {
        Wnd window = Wnd_Get(hwnd);
        if (window == null)
            return 0;
        lock (window)
        {
            switch (msg)
            {
                case 384: // LB_ADDSTRING
                    window.Items.Add(new string((sbyte*)lParam));
                    return window.Items.Count - 1;
                case 388: // LB_RESETCONTENT
                    window.Items.Clear();
                    return 0;
                case 207: // EM_SETREADONLY
                    window.ReadOnly = wParam != 0;
                    return 1;
                case 324: // CB_DELETESTRING
                    if (wParam >= (uint)window.Items.Count)
                        return -1;
                    window.Items.RemoveAt((int)wParam);
                    if (window.Sel >= window.Items.Count)
                        window.Sel = -1;
                    return window.Items.Count;
                case 326: // CB_GETCOUNT
                    return window.Items.Count;
                case 327: // CB_GETCURSEL
                    return window.Sel;
                case 334: // CB_SETCURSEL
                    window.Sel = (int)wParam < window.Items.Count ? (int)wParam : -1;
                    return window.Sel;
            }
        }
        return AfxRouteMessage(window, msg, wParam, lParam);
    }

    // Win32 threads run the procedure on a managed thread; the handle indexes this table.
    private static readonly Dictionary<int, Thread> threads = new Dictionary<int, Thread>();
    private static int lastHandle;

    /// <summary>
    /// This takes only the procedure and its argument, so there are no security attributes, stack
    /// size, creation flags or thread id. The thread always starts at once, and the procedure's
    /// return value is dropped.
    /// </summary>
    internal static unsafe int CreateThread(delegate*<void*, uint> proc, void* arg)
    {
        nint procAddress = (nint)proc, argAddress = (nint)arg;
        var thread = new Thread(() => ((delegate*<void*, uint>)procAddress)((void*)argAddress)) { IsBackground = true };
        int handle;
        lock (threads)
            threads[handle = Interlocked.Increment(ref lastHandle)] = thread;
        thread.Start();
        return handle;
    }

    internal static uint WaitForSingleObject(uint handle, uint ms)
    {
        Thread thread;
        lock (threads)
            threads.TryGetValue((int)handle, out thread);
        if (thread == null)
            return 0xFFFFFFFF; // WAIT_FAILED
        bool ended = ms == uint.MaxValue ? thread.Join(-1) : thread.Join((int)Math.Min(ms, int.MaxValue));
        return ended ? 0u : 0x102u; // WAIT_OBJECT_0 / WAIT_TIMEOUT
    }

    internal static int CloseHandle(int handle)
    {
        lock (threads)
            return threads.Remove(handle) ? 1 : 0;
    }

    /// <summary>
    /// INFINITE is capped at int.MaxValue milliseconds, whereas real Sleep(INFINITE) never returns.
    /// </summary>
    internal static void Sleep(uint ms) => Thread.Sleep((int)Math.Min(ms, int.MaxValue));
}
