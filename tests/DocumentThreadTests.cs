/*
 * Runs the live document's worker threads and socket clients against their device files and a
 * local TCP port, reading and writing the document's state directly by byte offset. Commands a
 * thread sends show up as growth of the file its device maps to. Replies are written into a serial
 * port and checked in the reader's status record. Socket clients are real TcpClient connections to
 * the document's server port. Thread objects keep a stop flag in word 0 and a handle in word 1,
 * and the tests restore the shared document's switches and restart its threads after stopping
 * them.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The document's threads, devices and socket clients (offsets: SeasTransceiverInterfaceRuntime.cs).
public unsafe class DocumentThreadTests
{
    static nint D => (nint)Running.Doc;
    static int* I(nint a) => (int*)a;
    static int* P(void* o) => (int*)o;
    /// <summary>
    /// A reader's status record is reached through its word 4. The record keeps a reply count in
    /// word 1, a status flag in word 3 and the status text at offset 0.
    /// </summary>
    static nint Rec(int reader) => I(D + reader)[4]; // status record of a reader
    /// <summary>
    /// The document's sending switch, the same word CSeasTransceiverInterfaceDoc_SetSendingEnabled
    /// writes in FrameAppDocumentTests.
    /// </summary>
    static ref int Sending => ref I(D + 10816)[0];
    /// <summary>
    /// The device for a name is a file in the application directory, named by the "Devices" profile
    /// entry whose key is the document's string at that offset. Commands written to the device
    /// lengthen this file.
    /// </summary>
    static long Len(int name) => new FileInfo(Path.Combine(AppContext.BaseDirectory,
        Module1.AfxGetProfileString("Devices", Running.Str(Running.Doc, name), ""))).Length;
    static long Ms(Action a) { var t = Environment.TickCount64; a(); return Environment.TickCount64 - t; }

    /// <summary>
    /// The client list is reached through the pointer at document offset 10708. Its first and last
    /// words (3 and 4) span 4-byte client entries.
    /// </summary>
    static int Clients() { var l = I(D + 10708)[0]; return (I(l)[4] - I(l)[3]) / 4; }

    static TcpClient[] Connect(int n)
    {
        var before = Clients();
        var c = new TcpClient[n];
        for (var i = 0; i < n; i++)
            c[i] = new TcpClient("127.0.0.1", I(D + 10712)[0]) { ReceiveTimeout = 3000 };
        // The client count is polled for up to 2000 ms because the server accepts clients on its
        // own schedule.
        Assert.True(Running.Eventually(() => Clients() >= before + n, 2000));
        return c;
    }

    // Stopping ends the thread within the timeout, clears the handle; a second stop does nothing.
    static void Stop(void* e, Action<uint> stop, int within)
    {
        // The stop call is given 3000 ms to wait but must return within the given limit.
        // Afterwards the stop flag (word 0) must be 1 and the handle (word 1) cleared.
        Assert.InRange(Ms(() => stop(3000)), 0, within);
        Assert.Equal((1, 0), (P(e)[0], P(e)[1]));
        P(e)[0] = 0;
        // With no handle left, a second stop leaves the flag at the 0 written just before.
        stop(3000);
        Assert.Equal(0, P(e)[0]);
    }

    /// <summary>
    /// SlowEnd waits for its stop flag, then keeps running for another 300 ms, so the thread ends
    /// late.
    /// </summary>
    static uint SlowEnd(void* p)
    {
        while (*(int*)p == 0) Thread.Sleep(10);
        Thread.Sleep(300);
        return 0;
    }

    static bool Gets(TcpClient c, string line)
    {
        // Latin-1 keeps each byte as one character. Reading stops at the matching line and answers
        // false when the stream ends.
        var r = new StreamReader(c.GetStream(), Encoding.Latin1);
        for (string l; (l = r.ReadLine()) != null;)
            if (l == line) return true;
        return false;
    }

    [Fact]
    public void IridiumThreadPollsLatchesAndStops()
    {
        var e = (CSendCommandIridiumThread*)(D + 10444);
        int zero = 0, rec = (int)Rec(10536);
        Module1.CSendCommandIridiumThread_SetStop(e, &zero);
        // Status flag 1 in the record of the reader at 10536 is latched into the thread's word 4
        // within 1500 ms, and clearing the record afterwards does not clear the latch.
        I(rec)[3] = 1;
        Assert.True(Running.Eventually(() => P(e)[4] == 1, 1500));
        I(rec)[3] = 0;
        Thread.Sleep(600);
        Assert.Equal(1, P(e)[4]);
        // After a second SetStop with 0 the thread sends again: the device file grows by 9 bytes
        // per command, 2 to 4 commands in 1200 ms at one per 500 ms, and the latch reads 0.
        Module1.CSendCommandIridiumThread_SetStop(e, &zero);
        var len = Len(10824);
        Thread.Sleep(1200);
        Assert.InRange((Len(10824) - len) / 9, 2, 4); // "AT+SBDSX\r" every 500 ms
        Assert.Equal(0, P(e)[4]);

        Stop(e, ms => Module1.CSendCommandIridiumThread_Stop(e, ms), 1500);
        // After the stop, the document's Start call gives the thread a new handle.
        Module1.CSeasTransceiverInterfaceDoc_StartSendCommandIridium(Running.Doc);
        Assert.NotEqual(0, P(e)[1]);

        // The new object copies words 2 and 3 from the running thread and starts with its stop
        // flag set, so ThreadProc must return within 300 ms.
        var t = Running.New<CSendCommandIridiumThread>(); // stop flag set before it starts
        *(long*)(P(t) + 2) = *(long*)(P(e) + 2);
        *P(t) = 1;
        Assert.InRange(Ms(() => Module1.CSendCommandIridiumThread_ThreadProc((void*)t)), 0, 300);
    }

    [Fact]
    public void ThraneThreadPassesEachSecondAndStops()
    {
        var e = (CSendCommandThraneAndThraneThread*)(D + 10424);
        int zero = 0, one = 1, rec = (int)Rec(10592), sending = Sending;
        // With sending on and status 0, the thread sends once a second, so 2100 ms yields 2 or 3
        // commands of 3 bytes each.
        Sending = 1;
        I(rec)[3] = 0;
        Module1.CSendCommandThraneAndThraneThread_SetStop(e, &zero);
        var len = Len(10828);
        Thread.Sleep(2100);
        Assert.InRange((Len(10828) - len) / 3, 2, 3); // "AT\r" each second

        Stop(e, ms => Module1.CSendCommandThraneAndThraneThread_Stop(e, ms), 2500);

        // One pass: idle while +16 is set or sending is off; a status latches +16.
        len = Len(10828);
        Module1.CSendCommandThraneAndThraneThread_SetStop(e, &one);
        Module1.CSendCommandThraneAndThraneThread_SendCommands(e);
        Module1.CSendCommandThraneAndThraneThread_SetStop(e, &zero);
        Sending = 0;
        Module1.CSendCommandThraneAndThraneThread_SendCommands(e);
        Assert.Equal(len, Len(10828));
        Sending = I(rec)[3] = 1;
        Module1.CSendCommandThraneAndThraneThread_SendCommands(e);
        // A pass sends only when sending is on and the status is 1. It then writes one 3-byte
        // command and latches word 4 to 1.
        Assert.Equal((len + 3, 1), (Len(10828), P(e)[4]));

        // The sending switch is restored and the thread restarted, so later tests see the document
        // as before.
        Sending = sending;
        Module1.CSeasTransceiverInterfaceDoc_StartSendCommandThraneAndThrane(Running.Doc);
        Assert.NotEqual(0, P(e)[1]);
    }

    [Fact]
    public void QueuedDataReachesEveryClientOnce()
    {
        var c = Connect(2);
        var sender = (CSendToSocketThread*)(D + 10496);
        var line = "$SOCKET," + Environment.TickCount64;
        // The data is queued on the sender at document offset 10496 as one line ending in CRLF.
        Module1.CSendToSocketThread_SetStreamData(sender, Running.NewStr(line + "\r\n"));
        foreach (var client in c)
            Assert.True(Gets(client, line));
        // Once sent, the queued string at offset 8 is emptied. A further 1100 ms without new bytes
        // shows each client got the line only once.
        Assert.True(Running.Eventually(() => Running.Str(sender, 8) == "", 500));
        Thread.Sleep(1100);
        foreach (var client in c)
            using (client)
                Assert.Equal(0, client.Available);

        var t = Running.New<CSendToSocketThread>();
        Module1.CSendToSocketThread_SetStreamData(t, Running.NewStr("x"));
        // Destructing a sender that still has data queued zeroes its string word.
        Module1.CSendToSocketThread_Destruct(t);
        Assert.Equal(0, P(t)[2]);
    }

    [Fact]
    public void OtherThreadsRunOnTheDevicesAndStop()
    {
        // Each listed thread object of the running document has a handle in word 1.
        foreach (var off in new[] { 10396, 10424, 10444, 10464, 10484, 10496, 10536, 10592, 10616, 10748 })
            Assert.NotEqual(0, I(D + off)[1]);
        // Word 2 of these objects is their serial port, and its opening is polled for up to 2000
        // ms.
        foreach (var off in new[] { 10464, 10616 }) // ports opened through CSerialMFC_Open
            Assert.True(Running.Eventually(() => Module1.CSerial_IsOpen((CSerialWnd*)I(D + off)[2]) == 1, 2000));

        using var c = Connect(1)[0];
        var line = "$GPZDA," + Environment.TickCount64 + "*00";
        // A line written to the NMEA port must come out on the socket client.
        Module1.SerialPort_WriteText((CSerialWnd*)Module1.CSeasTransceiverInterfaceDoc_GetNmeaPort(Running.Doc), line + "\r\n");
        Assert.True(Gets(c, line));

        foreach (var (reader, status) in new[] { (10536, "+SBDSX: 0, 12, 0, -1, 0, 0"), (10592, "OK") })
        {
            var rec = Rec(reader);
            I(rec)[3] = 0;
            var count = I(rec)[1];
            // After the three lines are written, the status text must be the last line, the flag 1
            // and the count 2 higher.
            Module1.SerialPort_WriteText((CSerialWnd*)I(D + reader)[2], "AT\rERROR\r\n" + status + "\r\n"); // echo + 2 replies
            Assert.True(Running.Eventually(() => I(rec)[3] == 1, 2000));
            Assert.Equal((status, count + 2), (Running.Str((void*)rec, 0), I(rec)[1]));
        }

        // A separate document, whose out port has no device (the opener keeps the error).
        var doc = (CSeasTransceiverInterfaceDoc*)Module1.CSeasTransceiverInterfaceDoc_CreateObject();
        // OnNewDocument answers 1 for the separate document.
        Assert.Equal(1, Module1.CSeasTransceiverInterfaceDoc_OnNewDocument(doc));
        var d = (nint)doc;
        Running.SetStr(doc, 10820, Running.Str(Running.Doc, 10820)); // NMEA in
        Running.SetStr(doc, 10832, "COM9");
        Module1.CSeasTransceiverInterfaceDoc_StartOpenNmeaPort(doc); Module1.CSeasTransceiverInterfaceDoc_StartReadNmeaPort(doc); Module1.CSeasTransceiverInterfaceDoc_StartReadIridiumPort(doc); Module1.CSeasTransceiverInterfaceDoc_StartReadThraneAndThranePort(doc); Module1.CSeasTransceiverInterfaceDoc_StartOpenOutPort(doc); Module1.CSeasTransceiverInterfaceDoc_StartIridiumFtpSocketHandler(doc);
        // The threads start asynchronously, so the test waits until word 4 of the object at 10616
        // reads 2 and that of the object at 10464 reads 0.
        Assert.True(Running.Eventually(() => I(d + 10616)[4] == 2 && I(d + 10464)[4] == 0, 2000));
        // The archive thread's handle is replaced by a SlowEnd thread that watches that object's
        // stop flag.
        I(d + 10396)[1] = Module1.CreateThread(&SlowEnd, (void*)(d + 10396)); // CSeasTransceiverInterfaceDoc_StopArchiveGpsData waits for a slow end
        // The stop runs on a task so a hang is bounded by the 2000 ms wait. Taking at least 300 ms
        // shows it waited for the slow thread to end, and its handle is cleared afterwards.
        Assert.InRange(Ms(() => Task.Run(() => Module1.CSeasTransceiverInterfaceDoc_StopArchiveGpsData(doc)).Wait(2000)), 300, 1900);
        Assert.Equal(0, I(d + 10396)[1]);
        // StopThreads must finish within 4000 ms and leave every listed thread with its stop flag
        // at 1 and handle 0.
        Assert.InRange(Ms(() => Module1.CSeasTransceiverInterfaceDoc_StopThreads(doc)), 0, 4000);
        foreach (var off in new[] { 10464, 10484, 10496, 10536, 10592, 10616, 10748 })
            Assert.Equal((1, 0), (I(d + off)[0], I(d + off)[1]));
        // Delete releases the separate document.
        Module1.CSeasTransceiverInterfaceDoc_Delete(doc);
    }

    [Fact]
    public void ClosingClientsShutsDownAndClosesEveryClient()
    {
        var c = Connect(2);
        var l = I(D + 10708)[0];
        // CloseClients shuts each connection down, so each client's next read returns 0 bytes.
        Module1.CSeasTransceiverInterfaceDoc_CloseClients(Running.Doc);
        foreach (var client in c)
            using (client)
                Assert.Equal(0, client.GetStream().Read(new byte[16]));

        // Every socket still in the list answers -1 to a further closesocket because it is already
        // closed.
        for (var at = I(l)[3]; at < I(l)[4]; at += 4)
            Assert.Equal(-1, Module1.closesocket(Module1.Client_GetSocket(*(int*)at)));
        // A second CloseClients on the already closed clients must not throw.
        Module1.CSeasTransceiverInterfaceDoc_CloseClients(Running.Doc);
    }
}
