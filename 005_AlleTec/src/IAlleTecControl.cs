/*
 * Declares the dual COM interface for a port's control object, covering register, I2C, memory,
 * FPGA, software package, probe board and module access. Every method takes the port handle first
 * and has no managed body. Calls go through COM interop, either by vtable slot in declaration
 * order or by IDispatch using the DispId given on each member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Default interface of AlleTecControlClass, with its members in the same order and DispIds. The
/// type library's IID for it is not in the code: this GUID stands in for it.
/// </summary>
[ComImport]
[Guid("DC40DCC5-1FC9-48DB-B682-E23A72E4845F")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IAlleTecControl
{
	/// <summary>
	/// DispIds run from 0x60020000 upward, one per member. Because the interface is dual, moving or
	/// removing a member shifts the later vtable slots and breaks early-bound callers, and changing
	/// a DispId breaks late-bound callers.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
	void I2CWrite([In] int portHandle, [In] int address, [In] int size, [In] int val);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
	int I2CRead([In] int portHandle, [In] int address, [In] int size);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
	void RegWrite([In] int portHandle, [In] int address, [In] int size, [In] int val);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
	int RegRead([In] int portHandle, [In] int address, [In] int size);
	/// <summary>
	/// pCount is marshalled both ways, and the data comes back as an Array, which is marshalled by
	/// default as a COM SAFEARRAY.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
	void MemRead([In] int portHandle, [In] int address, [In] int numBytes, [In, Out] ref int pCount, out Array psaMemoryData);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
	void MemWrite([In] int portHandle, [In] int address, [In] int numBytes, [In] ref Array psaMemoryData);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
	void FpgaBlockWrite([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int numBytes, [In] ref Array psaMemoryData);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
	void FpgaBlockRead([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int numBytes, [In, Out] ref int pCount, out Array psaMemoryData);
	/// <summary>
	/// Uses the same in/out count and out Array as FpgaBlockRead, but takes a FIFO width and a
	/// vector count in place of a byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
	void FpgaFifoRead([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int fifoWidth, [In] int numVectors, [In, Out] ref int pCount, out Array psaMemoryData);
	/// <summary>
	/// Both strings cross as BSTRs, as do the strings returned further down.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
	void SWPackageInstall([In] int portHandle, [MarshalAs(UnmanagedType.BStr), In] string package, [MarshalAs(UnmanagedType.BStr), In] string licenseKey);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
	int SWPackageCheck([In] int portHandle, [MarshalAs(UnmanagedType.BStr), In] string package);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string LastErrorGet([In] int portHandle);
	/// <summary>
	/// prop is an EPCIEFPGAInfo, either type (0) or version (1), of FPGA fpgaNum.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)]
	int FPGAInfoGet([In] int portHandle, [In] int fpgaNum, [In] EPCIEFPGAInfo prop);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string SelfTest([In] int portHandle);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
	int ProbeBoardIDRead([In] int portHandle);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
	void ProbeBoardModeWrite([In] int portHandle, [In] int modeVal);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
	int ProbeBoardModeRead([In] int portHandle);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)]
	void ProbeBoardWrite([In] int portHandle, [In] EPCIEProbeBoard prop, [In] int val);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020012)]
	int ProbeBoardRead([In] int portHandle, [In] EPCIEProbeBoard prop);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020013)]
	void ProbeBoardExecute([In] int portHandle, [In] EPCIEProbeBoardExecute action);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)]
	[return: MarshalAs(UnmanagedType.BStr)]
	string ProbeBoardSerialNumberGet([In] int portHandle);
	/// <summary>
	/// EPCIEModule names only EPCIE_MODULE_CPM (0), and ModuleWrite takes the same selector.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020015)]
	int ModuleRead([In] int portHandle, [In] EPCIEModule prop);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)]
	void ModuleWrite([In] int portHandle, [In] EPCIEModule prop, [In] int val);
	[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)]
	int ModuleInfoGet([In] int portHandle, [In] EPCIEModuleInfo prop);
}
