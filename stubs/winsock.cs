// Stand-in for Winsock: a SOCKET is an int handle (from 1) into a table of .NET Sockets; failures return -1 (SOCKET_ERROR).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

internal partial class Module1
{
    private static readonly Dictionary<int, Socket> sockets = new Dictionary<int, Socket>();
    private static int nextSocket = 1;

    private static Socket SocketOf(int s)
    {
        lock (sockets)
            return sockets.TryGetValue(s, out var sock) ? sock : null;
    }

    private static int SocketAdd(Socket sock)
    {
        lock (sockets)
        {
            sockets[nextSocket] = sock;
            return nextSocket++;
        }
    }

    // sockaddr_in: +0 family, +2 port (network order), +4 IPv4 address (network order).
    private static unsafe IPEndPoint EndPointOf(void* addr, int len)
    {
        if (addr == null || len < 16)
            return null;
        byte* addrBytes = (byte*)addr;
        return new IPEndPoint(new IPAddress(new ReadOnlySpan<byte>(addrBytes + 4, 4)), addrBytes[2] << 8 | addrBytes[3]);
    }

    // Runs a call on a socket: -1 when the handle is unknown or the call fails.
    private static int SocketCall(int s, Func<Socket, int> call)
    {
        // Every failure here gives -1 but records no error code, unlike Winsock, where
        // WSAGetLastError reports why a call failed.
        Socket sock = SocketOf(s);
        if (sock == null)
            return -1;
        try { return call(sock); }
        catch (SocketException) { return -1; }
        catch (ObjectDisposedException) { return -1; }
    }

    internal static int socket(int af, int type, int protocol)
    {
        // Only IPv4 stream and datagram sockets can be made here, while real Winsock also creates
        // IPv6 and raw sockets.
        if (af != 2 || (type != 1 && type != 2))
            return -1;
        try
        {
            var sock = new Socket(AddressFamily.InterNetwork, type == 1 ? SocketType.Stream : SocketType.Dgram,
                protocol != 0 ? (ProtocolType)protocol : type == 1 ? ProtocolType.Tcp : ProtocolType.Udp);
            return SocketAdd(sock);
        }
        catch (SocketException) { return -1; }
    }

    internal static unsafe int bind(int s, void* addr, int len)
    {
        IPEndPoint ep = EndPointOf(addr, len);
        return ep == null ? -1 : SocketCall(s, sock => { sock.Bind(ep); return 0; });
    }

    internal static int listen(int s, int backlog) => SocketCall(s, sock => { sock.Listen(backlog); return 0; });

    // Blocks for a client; fills addr (when given room for a sockaddr_in) with the client's address.
    internal static unsafe int accept(int s, void* addr, int* len)
    {
        Socket client = null;
        if (SocketCall(s, sock => { client = sock.Accept(); return 0; }) != 0)
            return -1;
        // When the address buffer is shorter than 16 bytes, it is left unfilled and the client is
        // still accepted, whereas Winsock's accept fails with WSAEFAULT.
        if (addr != null && len != null && *len >= 16 && client.RemoteEndPoint is IPEndPoint ep)
        {
            byte* addrBytes = (byte*)addr;
            new Span<byte>(addrBytes, 16).Clear();
            *(short*)addrBytes = 2;
            addrBytes[2] = (byte)(ep.Port >> 8);
            addrBytes[3] = (byte)ep.Port;
            ep.Address.MapToIPv4().TryWriteBytes(new Span<byte>(addrBytes + 4, 4), out _);
            *len = 16;
        }
        return SocketAdd(client);
    }

    internal static unsafe int send(int s, sbyte* buf, int len, int flags)
    {
        if (buf == null || len < 0)
            return -1;
        nint bufAddress = (nint)buf;
        return SocketCall(s, sock => sock.Send(new ReadOnlySpan<byte>((void*)bufAddress, len), (SocketFlags)flags));
    }

    // how: 0 receive, 1 send, 2 both, as SocketShutdown numbers them.
    internal static int shutdown(int s, int how) =>
        how < 0 || how > 2 ? -1 : SocketCall(s, sock => { sock.Shutdown((SocketShutdown)how); return 0; });

    internal static int closesocket(int s)
    {
        Socket sock;
        lock (sockets)
        {
            if (!sockets.Remove(s, out sock))
                return -1;
        }
        sock.Close();
        return 0;
    }

    internal static ushort htons(ushort v) => (ushort)(v << 8 | v >> 8);
}
