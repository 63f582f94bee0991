/*
 * Declares the COM callback interface through which a native component reports per-port changes,
 * plus one .NET delegate for each of its ten callbacks. Every callback passes the port handle
 * first, then what changed and its new value or status. Each delegate repeats its interface
 * method's parameters in the same order, so a handler written against a delegate fits the matching
 * callback.
 */
namespace AlleTec
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the interface identifier the COM source raises events on. 0x100 is the
    /// OLE-automation type-library flag. Interface type 1 makes this IUnknown-based, so calls
    /// arrive through vtable slots rather than through IDispatch names.
    /// </summary>
    [ComImport, TypeLibType((short) 0x100), GuidAttribute("935C8EA9-2941-44E9-81CC-3279F948F73E"), InterfaceType((short) 1)]
    public interface IAlleTecExerciserEvents
    {
        /// <summary>
        /// Because the layout is IUnknown-based, each method's position sets its vtable slot.
        /// Reordering, removing or inserting members here would send callbacks to the wrong method.
        /// InternalCall leaves the method bodies to the runtime's COM interop.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigSpaceChanged([In] int portHandle, [In] int offset, [In] int value, [In] int mask, [In] int lostEvents);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConfigSpacePropChanged([In] int portHandle, [In] EPCIEConfigSpace prop, [In] int status);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DecoderChanged([In] int portHandle, [In] EPCIEDec dec, [In] EPCIEDecProp prop, [In] int status, [In] int lostEvents);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExerciserStatusChanged([In] int portHandle, [In] EPCIEExerciserStatusEvent prop, [In] int status);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void VCChanged([In] int portHandle, [In] int vcNum, [In] EPCIEVC prop, [In] int value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExerciserChanged([In] int portHandle, [In] EPCIEExerciser prop, [In] int value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DllPhyChanged([In] int portHandle, [In] EPCIEDllPhy prop, [In] int value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HWChannelChanged([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEHwChannelProp prop, [In] int value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LaneSkewChanged([In] int portHandle, [In] int lane, [In] int value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProtErrInternalGUIStatusChanged([In] int portHandle, [In] int firstError, [In] int accuError, [In] int mask);
    }

    /// <summary>
    /// Hidden from COM because these delegates serve only .NET subscribers; a delegate whose
    /// signature drifts from its interface method can no longer be bound to that callback.
    /// </summary>
    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler([In] int portHandle, [In] int offset, [In] int value, [In] int mask, [In] int lostEvents);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler([In] int portHandle, [In] EPCIEConfigSpace prop, [In] int status);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_DecoderChangedEventHandler([In] int portHandle, [In] EPCIEDec dec, [In] EPCIEDecProp prop, [In] int status, [In] int lostEvents);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_DllPhyChangedEventHandler([In] int portHandle, [In] EPCIEDllPhy prop, [In] int value);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_ExerciserChangedEventHandler([In] int portHandle, [In] EPCIEExerciser prop, [In] int value);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler([In] int portHandle, [In] EPCIEExerciserStatusEvent prop, [In] int status);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_HWChannelChangedEventHandler([In] int portHandle, [In] EPCIEHwChannel channel, [In] EPCIEHwChannelProp prop, [In] int value);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_LaneSkewChangedEventHandler([In] int portHandle, [In] int lane, [In] int value);

    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler([In] int portHandle, [In] int firstError, [In] int accuError, [In] int mask);

    /// <summary>
    /// The delegates are listed alphabetically rather than in interface order, which has no effect
    /// because only the interface's order reaches COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IAlleTecExerciserEvents_VCChangedEventHandler([In] int portHandle, [In] int vcNum, [In] EPCIEVC prop, [In] int value);
}
