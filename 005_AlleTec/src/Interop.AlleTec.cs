/*
 * Gives .NET callers typed access to two COM coclasses, and connects .NET event handlers to the
 * analyzer's COM event connection point. AlleTecAnalyzerClass and AlleTecControlClass are
 * ComImport classes: the runtime forwards their extern members to the COM objects, marshaling
 * strings as BSTRs and data buffers as arrays. IAlleTecAnalyzerEvents_EventProvider is built from
 * a connection point container. It finds the connection point when the first handler is added,
 * advises one sink helper per handler, and unadvises and releases everything when the last helper
 * is removed. All four events share one helper list and one connection point, guarded by a lock on
 * the provider instance.
 */
namespace AlleTec
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    
    
    internal sealed partial class IAlleTecAnalyzerEvents_EventProvider : IAlleTecAnalyzerEvents_Event, IDisposable
    {
        // Metodos
        private void Init()
        {
            // Every add accessor calls this, under the lock, whenever no connection point is held.
            // Because the last removal resets both fields to null, it runs again on the next add
            // after that.
            UCOMIConnectionPoint point;
            // These 16 bytes, read in the Guid(byte[]) layout, form the identifier that
            // FindConnectionPoint uses to select the event interface's connection point.
            byte[] b = new byte[] { 
                0x3b, 0x8a, 190, 0x86, 0x4f, 0x24, 0x29, 0x48, 190, 0x99, 0xea, 20, 0x6c, 2, 0x34, 0x8a
             };
            Guid riid = new Guid(b);
            // The connection point returned here is kept for every later Advise and Unadvise,
            // until the last sink helper is removed.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) point;
            // Starts an empty helper list. It replaces the list only in the state where the
            // previous one has already been set to null.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each added handler gets its own sink helper and its own Advise connection, so adding the
        /// same delegate twice advises twice and needs two removals.
        /// </summary>
        public event IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler TrigSeqChanged
        {
        add
        {
            // The lock is the provider instance itself, and all eight accessors take it, so adds
            // and removes on different events never interleave on the shared list and connection
            // point.
            Monitor.Enter(this);
            try
            {
                // Lazy setup: the first add, or the first add after a full removal, locates the
                // connection point and creates the list.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IAlleTecAnalyzerEvents_SinkHelper helper = new IAlleTecAnalyzerEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the helper as a sink and returns a cookie. Unadvise later needs
                // that exact cookie, so it is stored on the helper.
                this.m_ConnectionPoint.Advise((object) helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only this event's delegate field is assigned on the helper; remove matches
                // helpers by this field alone.
                helper.m_TrigSeqChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        // Removes the first helper whose TrigSeqChanged delegate equals value. If nothing matches,
        // or no handlers are registered, the call changes nothing.
        remove
        {
            Monitor.Enter(this);
            try
            {
                // After a full removal the list is null; the ?. guard then makes count 0, so the
                // loop is skipped.
                int count = this.m_aEventSinkHelpers?.Count ?? 0;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        IAlleTecAnalyzerEvents_SinkHelper helper = (IAlleTecAnalyzerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Delegate Equals compares target and method, so a newly created delegate
                        // over the same instance and method still matches the one that was added.
                        if ((helper.m_TrigSeqChangedDelegate != null) && ((IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler) helper.m_TrigSeqChangedDelegate).Equals(value))
                        {
                            // count was taken before this RemoveAt, so it is one larger than the
                            // list's size from here on.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count covers helpers of all four events. With one TrigSeqChanged and
                            // one StatusChanged helper, count is 2, so the connection point stays
                            // open. Only when this was the sole remaining helper (count 1) is the
                            // connection released and both fields reset.
                            if (count <= 1)
                            {
                                // Releases the runtime callable wrapper's reference to the
                                // connection point. Setting both fields to null makes the next add
                                // run Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so one remove undoes exactly one add.
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Same add/remove scheme as TrigSeqChanged, keyed on the helper's TrigSeqStateChanged
        /// delegate field.
        /// </summary>
        public event IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler TrigSeqStateChanged
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IAlleTecAnalyzerEvents_SinkHelper helper = new IAlleTecAnalyzerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object) helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Setting this field is what ties the new sink to this event instead of the other
                // three.
                helper.m_TrigSeqStateChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        remove
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers?.Count ?? 0;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        IAlleTecAnalyzerEvents_SinkHelper helper = (IAlleTecAnalyzerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers added for other events fail this check, because their
                        // TrigSeqStateChanged field was never assigned.
                        if ((helper.m_TrigSeqStateChangedDelegate != null) && ((IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler) helper.m_TrigSeqStateChangedDelegate).Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The same shared count rule applies: the connection closes only when
                            // no helper of any event remains.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Same add/remove scheme as TrigSeqChanged, keyed on the helper's StatusChanged delegate
        /// field.
        /// </summary>
        public event IAlleTecAnalyzerEvents_StatusChangedEventHandler StatusChanged
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IAlleTecAnalyzerEvents_SinkHelper helper = new IAlleTecAnalyzerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object) helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only the StatusChanged field is assigned on this helper.
                helper.m_StatusChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        remove
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers?.Count ?? 0;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        IAlleTecAnalyzerEvents_SinkHelper helper = (IAlleTecAnalyzerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A match requires a non-null StatusChanged field equal to value; helpers
                        // of the other events are skipped by index++.
                        if ((helper.m_StatusChangedDelegate != null) && ((IAlleTecAnalyzerEvents_StatusChangedEventHandler) helper.m_StatusChangedDelegate).Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Same add/remove scheme as TrigSeqChanged, keyed on the helper's AnalyzerPropChanged
        /// delegate field.
        /// </summary>
        public event IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler AnalyzerPropChanged
        {
        add
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IAlleTecAnalyzerEvents_SinkHelper helper = new IAlleTecAnalyzerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise((object) helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only the AnalyzerPropChanged field is assigned on this helper.
                helper.m_AnalyzerPropChangedDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        remove
        {
            Monitor.Enter(this);
            try
            {
                int count = this.m_aEventSinkHelpers?.Count ?? 0;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        IAlleTecAnalyzerEvents_SinkHelper helper = (IAlleTecAnalyzerEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // If several helpers hold an equal delegate, the one added earliest is
                        // removed first.
                        if ((helper.m_AnalyzerPropChangedDelegate != null) && ((IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler) helper.m_AnalyzerPropChangedDelegate).Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The connection is released only if this was the last helper of any
                            // event.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Only stores the container; no COM connection is made until a handler is added. If the
        /// object does not implement UCOMIConnectionPointContainer, the cast throws
        /// InvalidCastException.
        /// </summary>
        public IAlleTecAnalyzerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        /// <summary>
        /// Only suppresses finalization. Advised sinks and the connection point stay as they are
        /// and are released only through the remove accessors.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        // Campos
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all four events. It is null before the first add and after the last remove;
        /// otherwise it holds one helper per added handler.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null in the same states as the helper list. Every add accessor checks this field to
        /// decide whether Init must run.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
    }

    /// <summary>
    /// ComImport with this Guid lets the runtime create the registered COM object.
    /// ComSourceInterfaces names the event source interface, and the list ends with a double null
    /// character.
    /// </summary>
    [ComImport, ComSourceInterfaces("AlleTec.IAlleTecAnalyzerEvents\0\0"), TypeLibType((short) 2), Guid("8167B4F1-6C27-41A0-BC01-8D7A3C27D4B2"), ClassInterface((short) 0)]
    public class AlleTecAnalyzerClass : IAlleTecAnalyzer, AlleTecAnalyzer, IAlleTecAnalyzerEvents_Event
    {
        /// <summary>
        /// Each extern member is forwarded by the runtime to the COM object. DispId values run
        /// consecutively from 0x60020000, one per method in declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void AnalyzerPropSet([In] int portHandle, [In] EPCIEAnalyzerProp prop, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int AnalyzerPropGet([In] int portHandle, [In] EPCIEAnalyzerProp prop);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void TrigSeqSet([In] int portHandle, [MarshalAs(UnmanagedType.BStr), In] string value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TrigSeqGet([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TrigSeqStateGet([In] int portHandle);
        /// <summary>
        /// Returns two ints through out parameters instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void PacketRangeGet([In] int portHandle, out int pFirst, out int pLast);
        /// <summary>
        /// Returns an int. PacketPointerDelete, GotoFirstPacket, GotoTriggerPacket, PacketGet and
        /// PacketGetMultiple take an int named ptr instead of a port handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern int PacketPointerNew([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void PacketPointerDelete([In] int ptr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void GotoFirstPacket([In] int ptr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void GotoTriggerPacket([In] int ptr);
        /// <summary>
        /// pCount is sent in and read back after the call, and packetData comes back as a marshaled
        /// Array. The time comes back in two parts: pTimeLo is unsigned and pTimeHi is signed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern void PacketGet([In] int ptr, out uint pStatus, out byte pLinkNum, out uint pTimeLo, out int pTimeHi, out uint pDuration, out int pPacketNum, [In, Out] ref int pCount, out Array packetData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        public virtual extern void Run([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)]
        public virtual extern void Stop([In] int portHandle);
        /// <summary>
        /// The enum argument selects which status value is read; the result comes back as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        public virtual extern int StatusRead([In] int portHandle, [In] EPCIEAnalyzerStatus prop);
        /// <summary>
        /// Returns data only through the out Array, with no count parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
        public virtual extern void PacketGetMultiple([In] int ptr, out Array packetData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern void dummy([In] EPCIEDUTConnectivityVal __MIDL_0031, [In] EPCIEScramble __MIDL_0032);
        /// <summary>
        /// Extern events: adding or removing handlers is handled by the runtime for the event
        /// interface named in ComSourceInterfaces.
        /// </summary>
        public virtual extern event IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler AnalyzerPropChanged;
        public virtual extern event IAlleTecAnalyzerEvents_StatusChangedEventHandler StatusChanged;
        public virtual extern event IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler TrigSeqStateChanged;
        public virtual extern event IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler TrigSeqChanged;
    }

    /// <summary>
    /// Declares the control coclass. It has no ComSourceInterfaces, so it exposes no events, only
    /// extern calls that take a port handle first.
    /// </summary>
    [ComImport, TypeLibType((short) 2), Guid("60E4FA8F-0562-4EB8-B396-B56FDECB1DA1"), ClassInterface((short) 0)]
    public class AlleTecControlClass : IAlleTecControl, AlleTecControl
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void I2CWrite([In] int portHandle, [In] int address, [In] int size, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020001)]
        public virtual extern int I2CRead([In] int portHandle, [In] int address, [In] int size);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020002)]
        public virtual extern void RegWrite([In] int portHandle, [In] int address, [In] int size, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        public virtual extern int RegRead([In] int portHandle, [In] int address, [In] int size);
        /// <summary>
        /// pCount is passed both in and out, and psaMemoryData is returned as a new marshaled
        /// Array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        public virtual extern void MemRead([In] int portHandle, [In] int address, [In] int numBytes, [In, Out] ref int pCount, out Array psaMemoryData);
        /// <summary>
        /// The array is passed by ref but marked [In] only, so it is marshaled into the call and
        /// not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        public virtual extern void MemWrite([In] int portHandle, [In] int address, [In] int numBytes, [In] ref Array psaMemoryData);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020006)]
        public virtual extern void FpgaBlockWrite([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int numBytes, [In] ref Array psaMemoryData);
        /// <summary>
        /// Uses the same ref count and out Array pattern as MemRead, with an FPGA id and offset in
        /// place of an address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        public virtual extern void FpgaBlockRead([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int numBytes, [In, Out] ref int pCount, out Array psaMemoryData);
        /// <summary>
        /// Takes a fifo width and vector count instead of a byte count; the data is returned
        /// through the same ref count and out Array pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void FpgaFifoRead([In] int portHandle, [In] int fpgaId, [In] int offset, [In] int fifoWidth, [In] int numVectors, [In, Out] ref int pCount, out Array psaMemoryData);
        /// <summary>
        /// Both strings are marshaled as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)]
        public virtual extern void SWPackageInstall([In] int portHandle, [MarshalAs(UnmanagedType.BStr), In] string package, [MarshalAs(UnmanagedType.BStr), In] string licenseKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000a)]
        public virtual extern int SWPackageCheck([In] int portHandle, [MarshalAs(UnmanagedType.BStr), In] string package);
        /// <summary>
        /// Returns a BSTR string for the given port handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string LastErrorGet([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000c)]
        public virtual extern int FPGAInfoGet([In] int portHandle, [In] int fpgaNum, [In] EPCIEFPGAInfo prop);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SelfTest([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000e)]
        public virtual extern int ProbeBoardIDRead([In] int portHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern void ProbeBoardModeWrite([In] int portHandle, [In] int modeVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020010)]
        public virtual extern int ProbeBoardModeRead([In] int portHandle);
        /// <summary>
        /// Write and read of probe board values are selected by the same EPCIEProbeBoard enum, so
        /// each write pairs with ProbeBoardRead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020011)]
        public virtual extern void ProbeBoardWrite([In] int portHandle, [In] EPCIEProbeBoard prop, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020012)]
        public virtual extern int ProbeBoardRead([In] int portHandle, [In] EPCIEProbeBoard prop);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020013)]
        public virtual extern void ProbeBoardExecute([In] int portHandle, [In] EPCIEProbeBoardExecute action);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020014)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ProbeBoardSerialNumberGet([In] int portHandle);
        /// <summary>
        /// ModuleRead, ModuleWrite and ModuleInfoGet pick their value with an enum argument and
        /// pass values as int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020015)]
        public virtual extern int ModuleRead([In] int portHandle, [In] EPCIEModule prop);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016)]
        public virtual extern void ModuleWrite([In] int portHandle, [In] EPCIEModule prop, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020017)]
        public virtual extern int ModuleInfoGet([In] int portHandle, [In] EPCIEModuleInfo prop);
    }
}
