/*
 * Four notification methods, each taking a port handle plus a changed property, a status, or a
 * trigger-sequence string. The interface is IUnknown-based, so calls bind by vtable slot in
 * declaration order; reordering these methods would break the binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlleTec;

[ComImport]
[Guid("86BE8A3B-244F-4829-BE99-EA146C02348A")]
[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAlleTecAnalyzerEvents
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	void AnalyzerPropChanged([In] int portHandle, [In] EPCIEAnalyzerProp prop, [In] int value);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void StatusChanged([In] int portHandle, [In] EPCIEAnalyzerStatus prop, [In] int value);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void TrigSeqStateChanged([In] int portHandle, [In][MarshalAs(UnmanagedType.BStr)] string state);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void TrigSeqChanged([In] int portHandle, [In][MarshalAs(UnmanagedType.BStr)] string value);
}
