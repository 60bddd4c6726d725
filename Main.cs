/*
 * Starts two MFC applications side by side, prints which of the transceiver document's worker
 * threads and socket server came up, then runs one message loop until standard input ends and
 * shuts both applications down. Status is read straight from the transceiver document at fixed
 * byte offsets, so each line reflects the document's own state.
 */
using System;
using System.Collections.Generic;
using System.Threading;

// The start: what the MFC framework does for the program's two applications.
internal partial class Module1
{
    /// <summary>
    /// Each entry pairs a document offset with a thread name. A thread counts as started when the
    /// word four bytes past that offset is non-zero.
    /// </summary>
    private static readonly (int offset, string name)[] seasThreads =
    {
        (10396, "CArchiveGpsDataThread"), (10424, "CSendCommandThraneAndThraneThread"), (10444, "CSendCommandIridiumThread"),
        (10464, "COpenNmeaSerialPortThread"), (10484, "CReadNmeaSerialPortThread"), (10536, "CReadIridiumSerialPortThread"),
        (10592, "CReadThraneAndThraneSerialPortThread"), (10616, "COpenOutSerialPortThread"), (10748, "CIridiumFtpSocketHandlerThread"),
    };

    internal static unsafe int Main()
    {
        var transceiver = (CSeasTransceiverInterfaceApp*)@new(260);
        var recorder = (CXbtDataRecorderApp*)@new(276);
        // The || stops at the first failure, so when the transceiver fails, the recorder is never
        // initialised.
        if (CSeasTransceiverInterfaceApp_InitInstance(transceiver) == 0 || CXbtDataRecorderApp_InitInstance(recorder) == 0)
        {
            Console.WriteLine("InitInstance failed");
            return 1;
        }

        // The document pointer is kept as a 32-bit int at offset 240. Every later status read adds
        // an offset to it.
        var doc = *(int*)((nint)transceiver + 240);
        Console.WriteLine("started CSeasTransceiverInterfaceApp: document, main frame, view with the Transmitter and Receiver dialogs");
        var threads = new List<string>();
        foreach (var (offset, name) in seasThreads)
            if (*(int*)(doc + offset + 4) != 0)
                threads.Add(name);
        foreach (var name in threads)
            Console.WriteLine($"started thread {name}");
        var listening = *(int*)((nint)CSeasTransceiverInterfaceDoc_GetSocketServer((CSeasTransceiverInterfaceDoc*)doc) + 8) != 0;
        Console.WriteLine(listening ? $"started socket server on 127.0.0.1:{*(int*)(doc + 10712)}"
            : $"could not listen on 127.0.0.1:{*(int*)(doc + 10712)}: no socket server");
        Console.WriteLine("started CXbtDataRecorderApp: recorder view and its five data providers");

        // The message loop: deliver posted messages, give idle time while OnIdle asks for it, until input ends.
        var inputEnded = new ManualResetEventSlim();
        new Thread(() => { while (Console.In.ReadLine() != null) { } inputEnded.Set(); }) { IsBackground = true }.Start();
        var lCount = 0;
        // lCount is 0 after any message and rises with each idle call. It becomes -1 once OnIdle
        // returns 0, which turns the zero-timeout poll into a 50 ms wait. Example: OnIdle returns
        // 1 and then 0, so it is called with 0 and 1, and then the loop sleeps until a message
        // arrives.
        while (!inputEnded.Wait(lCount < 0 ? 50 : 0))
        {
            if (AfxPumpMessages() > 0)
                lCount = 0;
            else if (lCount >= 0 && CSeasTransceiverInterfaceApp_OnIdle(transceiver, lCount++) == 0)
                lCount = -1;
        }

        *(int*)((nint)transceiver + 64) = 0; // the loop ended without a WM_QUIT of another code
        // Exit's result becomes the process exit code. The recorder's ExitInstance result is
        // ignored.
        var exitCode = CSeasTransceiverInterfaceApp_Exit(transceiver);
        foreach (var name in threads)
            Console.WriteLine($"stopped thread {name}");
        Console.WriteLine(listening ? "stopped socket server and its clients; closed the document" : "closed the document");
        Console.WriteLine("stopped CSeasTransceiverInterfaceApp");
        CXbtDataRecorderApp_ExitInstance(recorder);
        Console.WriteLine("stopped CXbtDataRecorderApp: recorder view and its five data providers");
        return exitCode;
    }
}
