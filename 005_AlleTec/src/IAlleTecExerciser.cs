/*
 * Declares the managed view of a COM dual interface, identified by its GUID, through which .NET
 * code drives an exerciser object: each call forwards its arguments unchanged to the COM object
 * and hands back what it returns. Every method except dummy takes an int port handle first. Most
 * then take either an enum selector with an int value, in Get/Set or Read/Write pairs, or a line
 * index into the Block, ReqBeh or CompBeh line tables. Those tables are addressed by an
 * EPCIEHwChannel or an EPCIECompQueue value. Bulk data moves as SAFEARRAYs marshaled to
 * System.Array, with int counts beside them. The interface keeps no state and enforces no call
 * order; any sequencing rules live in the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlleTec {

    /// <summary>
    /// TypeLibType 4160 is the sum of the TypeLibTypeFlags values FDual (64) and FDispatchable
    /// (4096). Together with ComImport and the Guid, it makes the runtime bind this declaration to
    /// the existing COM interface by that GUID rather than define a new type. With no InterfaceType
    /// attribute, the runtime treats the interface as dual, so its vtable slots follow IDispatch's
    /// and the declaration order below fixes each method's slot. Reordering, inserting or removing
    /// a method would send early-bound calls to the wrong native function.
    /// </summary>
    [TypeLibType(4160)]
    [ComImport]
    [Guid("DE145948-2FB7-4189-80C3-7D5EEC7C5D7A")]
    public interface IAlleTecExerciser {
        
        /// <summary>
        /// DispIds rise by one from 0x60020000 in declaration order, for late-bound callers. No
        /// method here uses PreserveSig, so a failing HRESULT from the COM object is thrown as an
        /// exception, and each int or string return comes from the native retval parameter. This
        /// call targets one Block line chosen by index for the given channel.
        /// </summary>
        [DispId(0x60020000)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockDefaultSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line);
        
        /// <summary>
        /// Works on the channel's Block settings as a whole, with no line index, unlike the
        /// per-line call above.
        /// </summary>
        [DispId(0x60020001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockGenDefaultSet([In] int portHandle, [In] EPCIEHwChannel channel);
        
        /// <summary>
        /// Read half of a pair keyed by one EPCIEBlockGen selector per channel; the value is a
        /// plain int, so any width or encoding of the property is left to the COM object.
        /// </summary>
        [DispId(0x60020002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int BlockGenGet([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEBlockGen prop);
        
        /// <summary>
        /// Write half of the BlockGenGet pair; val is passed through unchanged, and a value the COM
        /// object refuses comes back as an exception.
        /// </summary>
        [DispId(0x60020003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockGenSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEBlockGen prop, [In] int val);
        
        /// <summary>
        /// Per-line property read: line is passed unchecked, so an index the COM object rejects
        /// surfaces only as an exception from its HRESULT.
        /// </summary>
        [DispId(0x60020004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int BlockGet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line, [In] EPCIEBlock prop);
        
        [DispId(0x60020005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line, [In] EPCIEBlock prop, [In] int val);
        
        /// <summary>
        /// Reports the count that the Block line indices are measured against; the managed side
        /// does no bounds checking of its own.
        /// </summary>
        [DispId(0x60020006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int BlockLineCountGet([In] int portHandle, [In] EPCIEHwChannel channel);
        
        /// <summary>
        /// Line data travels as a SAFEARRAY passed by reference, with numBytes given separately.
        /// The runtime marshals whatever element type the Array holds, and nothing here checks that
        /// numBytes matches its length. insertbefore is an index into the existing lines.
        /// </summary>
        [DispId(0x60020007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockLineInsert([In] int portHandle, [In] EPCIEHwChannel channel, [In] int insertbefore, [In] int numBytes, [In] ref Array psaBlockLineData);
        
        /// <summary>
        /// Same position argument as BlockLineInsert but with no caller-supplied data.
        /// </summary>
        [DispId(0x60020008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockLineDefaultInsert([In] int portHandle, [In] EPCIEHwChannel channel, [In] int insertbefore);
        
        /// <summary>
        /// After a delete, later lines may be numbered differently, so indices kept from earlier
        /// calls should be read again through BlockLineCountGet.
        /// </summary>
        [DispId(0x60020009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockLineDelete([In] int portHandle, [In] EPCIEHwChannel channel, [In] int deletelineindex);
        
        /// <summary>
        /// pCount is in/out: the caller's value goes to the COM object, and whatever it writes back
        /// replaces it. The array is out-only, so any Array variable passed in is overwritten with
        /// a new one built from the returned SAFEARRAY.
        /// </summary>
        [DispId(0x6002000A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BlockLineRead([In] int portHandle, [In] EPCIEHwChannel channel, [In] int lineIndex, [In, Out] ref int pCount, [Out] out Array psaBlockLineData);
        
        /// <summary>
        /// The CompBeh calls have the same shape as the Block ones, but are addressed by an
        /// EPCIECompQueue value instead of a hardware channel.
        /// </summary>
        [DispId(0x6002000B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehDefaultSet([In] int portHandle, [In] EPCIECompQueue queue, [In] int line);
        
        [DispId(0x6002000C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehGenDefaultSet([In] int portHandle, [In] EPCIECompQueue queue);
        
        /// <summary>
        /// Get/Set pair on the queue-wide EPCIECompBehGen selector; the same exception rule
        /// applies.
        /// </summary>
        [DispId(0x6002000D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CompBehGenGet([In] int portHandle, [In] EPCIECompQueue queue, [In] EPCIECompBehGen prop);
        
        [DispId(0x6002000E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehGenSet([In] int portHandle, [In] EPCIECompQueue queue, [In] EPCIECompBehGen prop, [In] int val);
        
        /// <summary>
        /// Per-line CompBeh property, with the line index and selector passed unchecked.
        /// </summary>
        [DispId(0x6002000F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CompBehGet([In] int portHandle, [In] EPCIECompQueue queue, [In] int line, [In] EPCIECompBeh prop);
        
        [DispId(0x60020010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehSet([In] int portHandle, [In] EPCIECompQueue queue, [In] int line, [In] EPCIECompBeh prop, [In] int val);
        
        /// <summary>
        /// The ReqBeh calls mirror the Block calls, per hardware channel, with their own
        /// EPCIEReqBehGen and EPCIEReqBeh selectors.
        /// </summary>
        [DispId(0x60020011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehDefaultSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line);
        
        [DispId(0x60020012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehGenDefaultSet([In] int portHandle, [In] EPCIEHwChannel channel);
        
        [DispId(0x60020013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ReqBehGenGet([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEReqBehGen prop);
        
        [DispId(0x60020014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehGenSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEReqBehGen prop, [In] int val);
        
        [DispId(0x60020015)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ReqBehGet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line, [In] EPCIEReqBeh prop);
        
        [DispId(0x60020016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehSet([In] int portHandle, [In] EPCIEHwChannel channel, [In] int line, [In] EPCIEReqBeh prop, [In] int val);
        
        /// <summary>
        /// Count for the ReqBeh table, kept apart from the Block table's count even though both are
        /// addressed by channel.
        /// </summary>
        [DispId(0x60020017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ReqBehLineCountGet([In] int portHandle, [In] EPCIEHwChannel channel);
        
        /// <summary>
        /// Same rules as BlockLineInsert: the array goes by reference, and numBytes is sent without
        /// being compared to it.
        /// </summary>
        [DispId(0x60020018)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehLineInsert([In] int portHandle, [In] EPCIEHwChannel channel, [In] int insertbefore, [In] int numBytes, [In] ref Array psaReqBehLineData);
        
        [DispId(0x60020019)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehLineDefaultInsert([In] int portHandle, [In] EPCIEHwChannel channel, [In] int insertbefore);
        
        [DispId(0x6002001A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehLineDelete([In] int portHandle, [In] EPCIEHwChannel channel, [In] int deletelineindex);
        
        /// <summary>
        /// Same in/out count and out-only array as BlockLineRead, here reading a ReqBeh line.
        /// </summary>
        [DispId(0x6002001B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReqBehLineRead([In] int portHandle, [In] EPCIEHwChannel channel, [In] int lineIndex, [In, Out] ref int pCount, [Out] out Array psaReqBehLineData);
        
        /// <summary>
        /// The CompBeh line-table calls sit at 0x6002001C–0x60020020, after the ReqBeh ones rather
        /// than next to the other CompBeh members, and their slots are tied to that position.
        /// </summary>
        [DispId(0x6002001C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CompBehLineCountGet([In] int portHandle, [In] EPCIECompQueue queue);
        
        /// <summary>
        /// Same by-reference array and separate numBytes as the other line inserts, addressed by
        /// queue.
        /// </summary>
        [DispId(0x6002001D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehLineInsert([In] int portHandle, [In] EPCIECompQueue queue, [In] int insertbefore, [In] int numBytes, [In] ref Array psaCompBehLineData);
        
        [DispId(0x6002001E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehLineDefaultInsert([In] int portHandle, [In] EPCIECompQueue queue, [In] int insertbefore);
        
        [DispId(0x6002001F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehLineDelete([In] int portHandle, [In] EPCIECompQueue queue, [In] int deletelineindex);
        
        /// <summary>
        /// Same pCount and array rules as the other line reads.
        /// </summary>
        [DispId(0x60020020)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompBehLineRead([In] int portHandle, [In] EPCIECompQueue queue, [In] int lineIndex, [In, Out] ref int pCount, [Out] out Array psaCompBehLineData);
        
        /// <summary>
        /// Port-wide Get/Set keyed by EPCIEExerciser, with no channel or queue argument.
        /// </summary>
        [DispId(0x60020021)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ExerciserGet([In] int portHandle, [In] EPCIEExerciser prop);
        
        [DispId(0x60020022)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExerciserSet([In] int portHandle, [In] EPCIEExerciser prop, [In] int val);
        
        /// <summary>
        /// Takes only the handle; the interface does not track whether the port is running, so
        /// repeated calls all go straight to the COM object.
        /// </summary>
        [DispId(0x60020023)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run([In] int portHandle);
        
        [DispId(0x60020024)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] int portHandle);
        
        /// <summary>
        /// Takes both a length and an in/out pCount. The returned array replaces the caller's
        /// variable, so its size may differ from what length requested.
        /// </summary>
        [DispId(0x60020025)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataMemRead([In] int portHandle, [In] int offset, [In] int length, [In, Out] ref int pCount, [Out] out Array psaData);
        
        /// <summary>
        /// Writes psaData, passed by reference, at offset; length is sent separately and is not
        /// checked against the array.
        /// </summary>
        [DispId(0x60020026)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DataMemWrite([In] int portHandle, [In] int offset, [In] int length, [In] ref Array psaData);
        
        /// <summary>
        /// Two independent count/array pairs come back in one call: pCount with psaValueData, and
        /// pCount2 with psaMaskData. Each count is in/out, and each array is replaced.
        /// </summary>
        [DispId(0x60020027)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfReadAll([In] int portHandle, [In, Out] ref int pCount, [Out] out Array psaValueData, [In, Out] ref int pCount2, [Out] out Array psaMaskData);
        
        /// <summary>
        /// Register access by int offset, with mask and value handled as separate Read/Write pairs.
        /// </summary>
        [DispId(0x60020028)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ConfRegMaskRead([In] int portHandle, [In] int offset);
        
        [DispId(0x60020029)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfRegMaskWrite([In] int portHandle, [In] int offset, [In] int val);
        
        [DispId(0x6002002A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ConfRegRead([In] int portHandle, [In] int offset);
        
        [DispId(0x6002002B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfRegWrite([In] int portHandle, [In] int offset, [In] int val);
        
        /// <summary>
        /// Two-level selection: an EPCIEDec value picks the target, and an EPCIEDecProp picks the
        /// field.
        /// </summary>
        [DispId(0x6002002C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DecRead([In] int portHandle, [In] EPCIEDec dec, [In] EPCIEDecProp prop);
        
        /// <summary>
        /// Returns every value for one EPCIEDec in a single out array, with the same in/out count
        /// convention.
        /// </summary>
        [DispId(0x6002002D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DecReadAll([In] int portHandle, [In] EPCIEDec dec, [In, Out] ref int pCount, [Out] out Array psaValueData);
        
        [DispId(0x6002002E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DecWrite([In] int portHandle, [In] EPCIEDec dec, [In] EPCIEDecProp prop, [In] int val);
        
        /// <summary>
        /// SiCompGet and SiReqGet share the EPCIESi selector. Memory can be read either as one int
        /// indexed by dwNum, or as a byte count returned in an array.
        /// </summary>
        [DispId(0x6002002F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SiCompGet([In] int portHandle, [In] EPCIESi prop);
        
        [DispId(0x60020030)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SiCompMemDWGet([In] int portHandle, [In] int dwNum);
        
        /// <summary>
        /// numBytes is the requested size, while pCount is the in/out count; the array is replaced
        /// by the one returned.
        /// </summary>
        [DispId(0x60020031)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiCompMemGet([In] int portHandle, [In] int numBytes, [In, Out] ref int pCount, [Out] out Array psaMemoryData);
        
        [DispId(0x60020032)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiDefaultSet([In] int portHandle);
        
        [DispId(0x60020033)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SiReqGet([In] int portHandle, [In] EPCIESi prop);
        
        [DispId(0x60020034)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SiReqMemDWGet([In] int portHandle, [In] int dwNum);
        
        [DispId(0x60020035)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiReqMemGet([In] int portHandle, [In] int numBytes, [In, Out] ref int pCount, [Out] out Array psaMemoryData);
        
        /// <summary>
        /// Writes one int by dwNum, the counterpart of SiReqMemDWGet.
        /// </summary>
        [DispId(0x60020036)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiReqMemDWSet([In] int portHandle, [In] int dwNum, [In] int val);
        
        /// <summary>
        /// Array passed by reference with a separate byte count, as in the other write calls.
        /// </summary>
        [DispId(0x60020037)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiReqMemSet([In] int portHandle, [In] int numBytes, [In] ref Array psaMemoryData);
        
        [DispId(0x60020038)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiReqSet([In] int portHandle, [In] EPCIESi prop, [In] int val);
        
        /// <summary>
        /// Takes only the handle, so whatever it uses must be set by earlier calls on the same
        /// port.
        /// </summary>
        [DispId(0x60020039)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SiSend([In] int portHandle);
        
        [DispId(0x6002003A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SiStatusGet([In] int portHandle, [In] EPCIESiStatus status);
        
        /// <summary>
        /// Config-space access keyed by an EPCIEConfigSpace selector instead of a raw offset as in
        /// ConfRegRead.
        /// </summary>
        [DispId(0x6002003B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ConfigSpaceRead([In] int portHandle, [In] EPCIEConfigSpace prop);
        
        [DispId(0x6002003C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigSpaceWrite([In] int portHandle, [In] EPCIEConfigSpace prop, [In] int val);
        
        /// <summary>
        /// Status reads that take only the handle and return a single int.
        /// </summary>
        [DispId(0x6002003D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DataErrorStatusRead([In] int portHandle);
        
        [DispId(0x6002003E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DataLinkStateRead([In] int portHandle);
        
        /// <summary>
        /// Get/Set pair keyed by EPCIEDllPhy.
        /// </summary>
        [DispId(0x6002003F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DllPhyGet([In] int portHandle, [In] EPCIEDllPhy prop);
        
        [DispId(0x60020040)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DllPhySet([In] int portHandle, [In] EPCIEDllPhy prop, [In] int val);
        
        /// <summary>
        /// Per-channel property read; the status read below uses a separate
        /// EPCIEHwChannelStatusProp selector.
        /// </summary>
        [DispId(0x60020041)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int HWChannelRead([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEHwChannelProp prop);
        
        [DispId(0x60020042)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int HWChannelStatusRead([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEHwChannelStatusProp prop);
        
        /// <summary>
        /// Unlike the other array reads, psaData is in/out by reference: the caller's Array is
        /// marshaled to the COM object, and the variable is then replaced with what comes back.
        /// </summary>
        [DispId(0x60020043)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HWChannelStatusArrayRead([In] int portHandle, [In] EPCIEHwChannel channel, [In, Out] ref int pCount, [In, Out] ref Array psaData);
        
        /// <summary>
        /// Takes only the handle and returns nothing; the shown code does not tie it to any
        /// particular read.
        /// </summary>
        [DispId(0x60020044)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HWChannelStatusSnapshot([In] int portHandle);
        
        [DispId(0x60020045)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HWChannelWrite([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEHwChannelProp prop, [In] int val);
        
        /// <summary>
        /// lane is a plain int, passed unchecked; the write below takes the same index.
        /// </summary>
        [DispId(0x60020046)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int LaneSkewRead([In] int portHandle, [In] int lane);
        
        [DispId(0x60020047)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LaneSkewWrite([In] int portHandle, [In] int lane, [In] int val);
        
        /// <summary>
        /// Both link calls return nothing, so their outcome can be seen only through the status
        /// reads or an exception.
        /// </summary>
        [DispId(0x60020048)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LinkUp([In] int portHandle);
        
        [DispId(0x60020049)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LinkStateDirect([In] int portHandle, [In] EPCIELinkStateDirect state);
        
        [DispId(0x6002004A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int LinkWidthStatusRead([In] int portHandle);
        
        [DispId(0x6002004B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ProtocolErrorStatusRead([In] int portHandle);
        
        /// <summary>
        /// Accumulated and first readings for one EPCIEProtRule, passed through as the COM object
        /// reports them.
        /// </summary>
        [DispId(0x6002004C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ProtocolErrorAccuRead([In] int portHandle, [In] EPCIEProtRule rule);
        
        [DispId(0x6002004D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ProtocolErrorFirstRead([In] int portHandle, [In] EPCIEProtRule rule);
        
        [DispId(0x6002004E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProtocolErrorStatusClear([In] int portHandle);
        
        /// <summary>
        /// Mask Set/Get per EPCIEProtRule, with mask as a plain int.
        /// </summary>
        [DispId(0x6002004F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProtocolErrorMaskSet([In] int portHandle, [In] EPCIEProtRule rule, [In] int mask);
        
        [DispId(0x60020050)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ProtocolErrorMaskGet([In] int portHandle, [In] EPCIEProtRule rule);
        
        /// <summary>
        /// BStr return: the marshaler turns the returned BSTR into a managed string and frees the
        /// native copy.
        /// </summary>
        [DispId(0x60020051)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ProtocolErrorStringGet([In] int portHandle, [In] EPCIEProtRule rule);
        
        /// <summary>
        /// Returns the whole status as one string, under the same BStr rule.
        /// </summary>
        [DispId(0x60020052)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ProtocolErrorStatusDump([In] int portHandle);
        
        /// <summary>
        /// RxError settings go through Set/Get, with separate Start and Stop calls that take only
        /// the handle.
        /// </summary>
        [DispId(0x60020053)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RxErrorSet([In] int portHandle, [In] EPCIERxError prop, [In] int val);
        
        [DispId(0x60020054)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RxErrorStart([In] int portHandle);
        
        [DispId(0x60020055)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RxErrorStop([In] int portHandle);
        
        [DispId(0x60020056)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int RxErrorGet([In] int portHandle, [In] EPCIERxError prop);
        
        [DispId(0x60020057)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int RxErrorStatusGet([In] int portHandle, [In] EPCIERxErrorStatus prop);
        
        /// <summary>
        /// vcNum is a plain int index, sent unchecked, with an EPCIEVC selector.
        /// </summary>
        [DispId(0x60020058)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VCWrite([In] int portHandle, [In] int vcNum, [In] EPCIEVC prop, [In] int val);
        
        [DispId(0x60020059)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int VCRead([In] int portHandle, [In] int vcNum, [In] EPCIEVC prop);
        
        [DispId(0x6002005A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int TxStatusRead([In] int portHandle);
        
        [DispId(0x6002005B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int RxStatusRead([In] int portHandle);

        /// <summary>
        /// Read keyed by EPCIEStatisticsStatus, with a Clear that takes only the handle.
        /// </summary>
        [DispId(0x6002005C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int StatisticsStatusRead([In] int portHandle, [In] EPCIEStatisticsStatus status);
        
        [DispId(0x6002005D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StatisticsStatusClear([In] int portHandle);
        
        /// <summary>
        /// Read keyed by EPCIEExerciserStatus, plus separate Reset and Snapshot calls.
        /// </summary>
        [DispId(0x6002005E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ExerciserStatusRead([In] int portHandle, [In] EPCIEExerciserStatus status);
        
        [DispId(0x6002005F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExerciserStatusReset([In] int portHandle);
        
        [DispId(0x60020060)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExerciserStatusSnapshot([In] int portHandle);
        
        /// <summary>
        /// term is an int index paired with an EPCIEPattern selector; mask and value each have
        /// their own Read/Write pair.
        /// </summary>
        [DispId(0x60020061)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternMaskWrite([In] int portHandle, [In] int term, [In] EPCIEPattern prop, [In] int val);
        
        [DispId(0x60020062)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PatternMaskRead([In] int portHandle, [In] int term, [In] EPCIEPattern prop);
        
        [DispId(0x60020063)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternValueWrite([In] int portHandle, [In] int term, [In] EPCIEPattern prop, [In] int val);
        
        [DispId(0x60020064)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PatternValueRead([In] int portHandle, [In] int term, [In] EPCIEPattern prop);
        
        /// <summary>
        /// Status is read per term, but reset for the whole port.
        /// </summary>
        [DispId(0x60020065)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PatternStatusRead([In] int portHandle, [In] int term);
        
        [DispId(0x60020066)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternStatusReset([In] int portHandle);
        
        [DispId(0x60020067)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternRun([In] int portHandle);
        
        [DispId(0x60020068)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternStop([In] int portHandle);
        
        [DispId(0x60020069)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PatternDefaultSet([In] int portHandle);
        
        /// <summary>
        /// Takes an extra int named hi; all four arguments are sent unchanged.
        /// </summary>
        [DispId(0x6002006A)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int PerformanceCounterStatusRead([In] int portHandle, [In] int index, [In] EPCIEPerformanceCounterStatus prop, [In] int hi);
        
        [DispId(0x6002006B)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PerformanceCounterStatusReset([In] int portHandle);
        
        [DispId(0x6002006C)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PerformanceCounterStatusSnapshot([In] int portHandle);
        
        /// <summary>
        /// Set/Get pair keyed by an EPCIETriggerOut value.
        /// </summary>
        [DispId(0x6002006D)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TriggerOutSet([In] int portHandle, [In] EPCIETriggerOut src, [In] int val);
        
        [DispId(0x6002006E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int TriggerOutGet([In] int portHandle, [In] EPCIETriggerOut src);
        
        /// <summary>
        /// prop is a plain int rather than an enum, so any int compiles and is sent unchanged.
        /// </summary>
        [DispId(0x6002006F)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int TriggerOutStatusRead([In] int portHandle, [In] int prop);
        
        [DispId(0x60020070)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TriggerOutStatusClear([In] int portHandle);
        
        /// <summary>
        /// Same BStr return rule as ProtocolErrorStatusDump.
        /// </summary>
        [DispId(0x60020071)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TriggerOutStatusDump([In] int portHandle);
        
        /// <summary>
        /// The only method without a port handle. It takes one value of each of many enum types,
        /// several of which, such as EPCIEPktValFmt and EPCIEFPGAType, appear in no other signature
        /// here. It holds the last DispId and vtable slot, so any new method must be declared after
        /// it.
        /// </summary>
        [DispId(0x60020072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void dummy([In] EPCIEDecValDec __MIDL_0015, [In] EPCIEDecValResource __MIDL_0016, [In] EPCIEDecValLoc valLoc, [In] EPCIESiValResource __MIDL_0017, [In] EPCIEPktValFmt valFmt, [In] EPCIEPktValType valType, [In] EPCIELTSSMVal smVal, [In] EPCIELinkWidthVal __MIDL_0018, [In] EPCIETxStatus txStatus, [In] EPCIERxStatus rxstatus, [In] EPCIEProtocolErrorStatus __MIDL_0019, [In] EPCIEProtRule __MIDL_0020, [In] EPCIEDataErrorStatus __MIDL_0021, [In] EPCIESpecRevVal __MIDL_0022, [In] EPCIESiValBusError __MIDL_0023, [In] EPCIEBlockValResource __MIDL_0024, [In] EPCIEHWChannelStateVal __MIDL_0025, [In] EPCIETriggerOut __MIDL_0026, [In] EPCIEBlockValWaitRepeat __MIDL_0027, [In] EPCIEDllPhyDUTConnectivityVal __MIDL_0028, [In] EPCIEProbeBoardMode __MIDL_0029, [In] EPCIEFPGAType __MIDL_0030);
    }
}
