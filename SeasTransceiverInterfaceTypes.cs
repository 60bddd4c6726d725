/*
 * Declares empty structs whose only content is a byte size set through StructLayout, so that
 * sizeof and pointer arithmetic on each type step by exactly that many bytes. Every member is then
 * reached by adding an explicit byte offset to a pointer. No type here holds fields or logic of
 * its own. If a Size is too small or too large, every element after the first in an array of that
 * type lands at the wrong address.
 */
using System.Runtime.InteropServices;

// Classes of the transceiver interface, each as long as the last offset its code reaches (32-bit layout).
[StructLayout(LayoutKind.Sequential, Size = 2048)] internal struct CTransmitterDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CReceiverDlg { }
/// <summary>
/// default(CSeasTransceiverInterfaceDoc) is 11888 zero bytes and no constructor runs, so any
/// starting values must be written through offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 11888)] internal struct CSeasTransceiverInterfaceDoc { }
[StructLayout(LayoutKind.Sequential, Size = 260)] internal struct CSeasTransceiverInterfaceApp { }
[StructLayout(LayoutKind.Sequential, Size = 240)] internal struct CAmverSeasApp { }
[StructLayout(LayoutKind.Sequential, Size = 100)] internal struct CSeasTransceiverInterfaceView { }
[StructLayout(LayoutKind.Sequential, Size = 316)] internal struct CMainFrame { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CSeasStatusBar { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CArchiveGpsDataThread { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CSendCommandThraneAndThraneThread { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CSendCommandIridiumThread { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct COpenNmeaSerialPortThread { }
[StructLayout(LayoutKind.Sequential, Size = 52)] internal struct CReadNmeaSerialPortThread { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct CReadIridiumSerialPortThread { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CReadThraneAndThraneSerialPortThread { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct COpenOutSerialPortThread { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct CIridiumFtpSocketHandlerThread { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CSendToSocketThread { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CWSocketServer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModemLink { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct du { }
