// Stand-in for the serial library (CSerialWnd / CSerialMFC): a port is a file named in the settings; reading gives what the file holds, writing appends.
using System;
using System.Collections.Generic;
using System.IO;

internal partial class Module1
{
    // Open ports; the object holds the table index at +4 (0 = closed).
    private sealed class SerialFile
    {
        internal FileStream File;
        internal long ReadPos;
    }

    private static readonly Dictionary<int, SerialFile> serialPorts = new Dictionary<int, SerialFile>();
    private static int nextSerialPort = 1;

    private static unsafe SerialFile SerialOf(CSerialWnd* port)
    {
        lock (serialPorts)
            return port != null && serialPorts.TryGetValue(*(int*)((byte*)port + 4), out var serialFile) ? serialFile : null;
    }

    // CSerialWnd::Open: "Devices" in the settings maps the device name (e.g. COM3) to a file, relative to the
    // program's folder. Returns 0 or a Win32 error: 2 not named in the settings, 3 no such folder, 5 access
    // denied, 1247 already open, 31 any other failure.
    internal static unsafe int CSerialWnd_Open(CSerialWnd* port, sbyte* lpszDevice, HWND__* hwnd, uint nComMsg, int lParam, uint dwInQueue, uint dwOutQueue)
    {
        if (port == null || lpszDevice == null)
            return 87;
        if (*(int*)((byte*)port + 4) != 0)
            return 1247;
        string path = AfxGetProfileString("Devices", new string(lpszDevice), "");
        if (string.IsNullOrEmpty(path))
            return 2;
        FileStream file;
        try
        {
            file = new FileStream(Path.Combine(AppContext.BaseDirectory, path), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        }
        catch (DirectoryNotFoundException) { return 3; }
        catch (FileNotFoundException) { return 2; }
        catch (UnauthorizedAccessException) { return 5; }
        catch (IOException) { return 31; }
        lock (serialPorts)
        {
            serialPorts[nextSerialPort] = new SerialFile { File = file };
            *(int*)((byte*)port + 4) = nextSerialPort++;
        }
        return 0;
    }

    // CSerialWnd destructor: closes the port.
    internal static unsafe void CSerialWnd_Destruct(CSerialWnd* port) => CSerial_Close(port);

    internal static unsafe int CSerial_IsOpen(CSerialWnd* port) => SerialOf(port) != null ? 1 : 0;

    internal static unsafe int CSerial_Close(CSerialWnd* port)
    {
        SerialFile serialFile;
        lock (serialPorts)
        {
            if (port == null || !serialPorts.Remove(*(int*)((byte*)port + 4), out serialFile))
                return 0;
            *(int*)((byte*)port + 4) = 0;
        }
        lock (serialFile)
            serialFile.File.Dispose();
        return 0;
    }

    // Reads what the file holds beyond this port's read position (0 bytes when nothing is new); 6 when closed.
    internal static unsafe int CSerial_Read(CSerialWnd* port, void* buffer, uint size, uint* read)
    {
        if (read != null)
            *read = 0;
        SerialFile serialFile = SerialOf(port);
        if (serialFile == null)
            return 6;
        int bytesRead;
        lock (serialFile)
        {
            if (!serialFile.File.CanRead)
                return 6;
            serialFile.File.Position = serialFile.ReadPos;
            bytesRead = serialFile.File.Read(new Span<byte>(buffer, (int)Math.Min(size, int.MaxValue)));
            serialFile.ReadPos += bytesRead;
        }
        if (read != null)
            *read = (uint)bytesRead;
        return 0;
    }

    // Appends to the file; 6 when closed.
    internal static unsafe int CSerial_Write(CSerialWnd* port, void* data, uint size, uint* written)
    {
        if (written != null)
            *written = 0;
        SerialFile serialFile = SerialOf(port);
        if (serialFile == null)
            return 6;
        lock (serialFile)
        {
            if (!serialFile.File.CanWrite)
                return 6;
            serialFile.File.Seek(0, SeekOrigin.End);
            serialFile.File.Write(new ReadOnlySpan<byte>(data, (int)size));
            serialFile.File.Flush();
        }
        if (written != null)
            *written = size;
        return 0;
    }
}
