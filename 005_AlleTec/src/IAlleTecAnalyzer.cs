/*
 * A COM dual interface, matched by its GUID, whose methods have no managed bodies; each call goes
 * through interop to the COM object. Most methods take a port handle to set or read properties and
 * status, exchange trigger sequences as BSTR strings, or run and stop. Packet reading uses a
 * second int: PacketPointerNew returns one from a port handle, the Goto and packet-get methods
 * take it, and PacketPointerDelete takes it back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlleTec;

[ComImport]
[Guid("F374AA89-2DB8-4C13-9EBE-6F13A6EFB246")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IAlleTecAnalyzer
{
	/// <summary>
	/// DispIds run consecutively from here, one per method in declaration order, through dummy.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743808)]
	void AnalyzerPropSet([In] int portHandle, [In] EPCIEAnalyzerProp prop, [In] int val);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743809)]
	int AnalyzerPropGet([In] int portHandle, [In] EPCIEAnalyzerProp prop);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743810)]
	void TrigSeqSet([In] int portHandle, [In][MarshalAs(UnmanagedType.BStr)] string value);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743811)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string TrigSeqGet([In] int portHandle);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743812)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string TrigSeqStateGet([In] int portHandle);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743813)]
	void PacketRangeGet([In] int portHandle, out int pFirst, out int pLast);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743814)]
	int PacketPointerNew([In] int portHandle);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743815)]
	void PacketPointerDelete([In] int ptr);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743816)]
	void GotoFirstPacket([In] int ptr);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743817)]
	void GotoTriggerPacket([In] int ptr);

	/// <summary>
	/// pCount is passed in and may be overwritten on return; every other result, including the
	/// untyped packetData array, comes back through out parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743818)]
	void PacketGet([In] int ptr, out uint pStatus, out byte pLinkNum, out uint pTimeLo, out int pTimeHi, out uint pDuration, out int pPacketNum, [In][Out] ref int pCount, out Array packetData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743819)]
	void Run([In] int portHandle);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743820)]
	void Stop([In] int portHandle);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743821)]
	int StatusRead([In] int portHandle, [In] EPCIEAnalyzerStatus prop);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743822)]
	void PacketGetMultiple([In] int ptr, out Array packetData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743823)]
	void dummy([In] EPCIEDUTConnectivityVal __MIDL_0031, [In] EPCIEScramble __MIDL_0032);
}
