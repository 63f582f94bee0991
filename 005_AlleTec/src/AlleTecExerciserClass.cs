/*
 * Lets .NET code create a COM class with new and call its methods and events, none of which has a
 * managed body, so the runtime hands each call to the COM object through the interfaces the class
 * lists. Almost every method takes an int portHandle first, then selectors such as a hardware
 * channel, a completion queue, a line index or a property enum, and then either returns an int or
 * takes an int value. Data of variable length crosses as a System.Array paired with a ref int
 * count, and text comes back as a BSTR turned into a string. Events are added and removed through
 * the event interface, and COM raises them through the source interface named on the class. No
 * method opts out of HRESULT conversion, so any failing HRESULT the server returns is thrown as an
 * exception.
 */
namespace AlleTec {


    /// <summary>
    /// The Guid is the class id the runtime uses when new is called on this type, so changing it
    /// binds construction to a different COM class, or to none at all. ClassInterfaceType.None
    /// means no class interface is exposed for this class, so members are reached through
    /// IAlleTecExerciser or AlleTecExerciser. ComSourceInterfaces ties the events at the end to
    /// IAlleTecExerciserEvents, the outgoing interface the runtime connects to when a handler is
    /// added.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("D750E687-E969-4FA8-9E61-9A668D51D65D")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(AlleTec.IAlleTecExerciserEvents))]
    public class AlleTecExerciserClass : IAlleTecExerciser, AlleTecExerciser, IAlleTecExerciserEvents_Event {
        
        /// <summary>
        /// Each member keeps the DispId it declares, and the ids run one apart from this method to
        /// the last, which is 114 above this one. Late-bound callers dispatch by these numbers, so
        /// a changed id or parameter list no longer matches the COM server. This call takes a
        /// channel and a line, returns nothing, and reports failure only as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void BlockDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// Addresses the channel as a whole, without a line index. BlockGenGet and BlockGenSet use
        /// the same channel-only addressing with an EPCIEBlockGen selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void BlockGenDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel);
        
        /// <summary>
        /// The enum travels as its underlying integer, and C# lets any int be cast to it, so an
        /// undefined selector value is not caught on the managed side. Only the server can reject
        /// it, through a failing HRESULT that becomes an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern int BlockGenGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlockGen prop);
        
        /// <summary>
        /// Pairs with BlockGenGet through the same channel and property selector, plus the int to
        /// store. For example, BlockGenSet(h, ch, p, 5) followed by BlockGenGet(h, ch, p) reads
        /// back from the same address; the server decides what that read returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern void BlockGenSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlockGen prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// The per-line counterpart of BlockGenGet. The line index picks one entry in the channel's
        /// block list, and prop picks a field of it through EPCIEBlock rather than EPCIEBlockGen.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern int BlockGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlock prop);
        
        /// <summary>
        /// Writes one field of one line, addressed exactly as in BlockGet. The value is a signed
        /// 32-bit int, so an unsigned pattern must be cast: 0xFFFFFFFF goes in as
        /// unchecked((int)0xFFFFFFFF), which is -1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void BlockSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlock prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// The other Block line methods take an index into this same per-channel list, so callers
        /// check those indices against this count, and re-read it after an insert or a delete.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern int BlockLineCountGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel);
        
        /// <summary>
        /// The line data is marshaled from the System.Array as a SAFEARRAY, while numBytes travels
        /// as a separate argument, so the marshaler does not link the two. Keeping them consistent
        /// is up to the caller, and the ref parameter needs an assignable variable, not an
        /// expression.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern void BlockLineInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array psaBlockLineData);
        
        /// <summary>
        /// Takes the same insertbefore position as BlockLineInsert but no data, so the new line's
        /// contents come wholly from the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        public virtual extern void BlockLineDefaultInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore);
        
        /// <summary>
        /// Removes a line by index and takes no data. It works on the same per-channel list that
        /// the two insert calls address with insertbefore.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        public virtual extern void BlockLineDelete([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int deletelineindex);
        
        /// <summary>
        /// pCount is ref and marked In and Out, so it must be assigned before the call and holds
        /// the server's value afterwards. psaBlockLineData is out, so the server supplies the
        /// array. For example, int n = 0; Array a; BlockLineRead(h, ch, 3, ref n, out a) leaves n
        /// and a as the server wrote them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        public virtual extern void BlockLineRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int lineIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaBlockLineData);
        
        /// <summary>
        /// The CompBeh group has the same shape as the Block group but is addressed by
        /// EPCIECompQueue instead of EPCIEHwChannel. The two enum types are distinct, so passing a
        /// channel value here does not compile.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        public virtual extern void CompBehDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// The queue-wide counterpart of CompBehDefaultSet, with no line index; it sits beside
        /// CompBehGenGet and CompBehGenSet, which address the same queue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        public virtual extern void CompBehGenDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue);
        
        /// <summary>
        /// Reads one queue-wide property chosen by EPCIECompBehGen and returns it as an int. An
        /// undefined selector value reaches the server unchecked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        public virtual extern int CompBehGenGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompBehGen prop);
        
        /// <summary>
        /// Writes the property that CompBehGenGet reads for the same queue and selector. A rejected
        /// write shows up only as an exception, since the method returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        public virtual extern void CompBehGenSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompBehGen prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// A per-line read for a queue. The arguments come in the same order as BlockGet, with a
        /// queue in place of a channel and EPCIECompBeh as the selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        public virtual extern int CompBehGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompBeh prop);
        
        /// <summary>
        /// A per-line write that matches CompBehGet argument for argument, with the value last.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        public virtual extern void CompBehSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompBeh prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// The ReqBeh group uses the channel addressing of the Block group but its own EPCIEReqBeh
        /// and EPCIEReqBehGen selectors. A Block line and a ReqBeh line with the same channel and
        /// index are therefore reached through different calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743825)]
        public virtual extern void ReqBehDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// The channel-wide default for the ReqBeh group, with no line index, in the same way as
        /// BlockGenDefaultSet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        public virtual extern void ReqBehGenDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel);
        
        /// <summary>
        /// Reads a channel-wide ReqBeh property and returns it as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743827)]
        public virtual extern int ReqBehGenGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEReqBehGen prop);
        
        /// <summary>
        /// Writes the channel-wide property that ReqBehGenGet reads, addressed by the same channel
        /// and selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        public virtual extern void ReqBehGenSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEReqBehGen prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Reads one field of one ReqBeh line, with the same (channel, line, prop) order used by
        /// BlockGet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        public virtual extern int ReqBehGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEReqBeh prop);
        
        /// <summary>
        /// Writes one field of one ReqBeh line. Values above int.MaxValue must be passed through an
        /// unchecked cast, as with BlockSet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        public virtual extern void ReqBehSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int line, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEReqBeh prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// This count is kept apart from BlockLineCountGet, so indices for ReqBeh line calls are
        /// checked against this value, not the Block count.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        public virtual extern int ReqBehLineCountGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel);
        
        /// <summary>
        /// Same marshaling contract as BlockLineInsert: numBytes and the array travel as separate
        /// arguments, and the array needs an assignable ref variable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        public virtual extern void ReqBehLineInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array psaReqBehLineData);
        
        /// <summary>
        /// Inserts a line at insertbefore without data, so its contents come from the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        public virtual extern void ReqBehLineDefaultInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore);
        
        /// <summary>
        /// Removes one ReqBeh line by index from the list that ReqBehLineCountGet counts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        public virtual extern void ReqBehLineDelete([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int deletelineindex);
        
        /// <summary>
        /// pCount must be assigned before the call because it is ref, and the out array is supplied
        /// by the server, as in BlockLineRead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        public virtual extern void ReqBehLineRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] int lineIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaReqBehLineData);
        
        /// <summary>
        /// The CompBeh line-list methods come after the ReqBeh group in DispId order, while CompBeh
        /// Get and Set come earlier. The ids follow declaration order, not grouping.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743836)]
        public virtual extern int CompBehLineCountGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue);
        
        /// <summary>
        /// Same contract as the other line inserts, but addressed by queue: numBytes and the array
        /// are separate, and the array is passed by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743837)]
        public virtual extern void CompBehLineInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array psaCompBehLineData);
        
        /// <summary>
        /// Inserts a line without data into the queue's list at insertbefore.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743838)]
        public virtual extern void CompBehLineDefaultInsert([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int insertbefore);
        
        /// <summary>
        /// Removes one line by index from the queue's list; re-read CompBehLineCountGet to see the
        /// new length.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743839)]
        public virtual extern void CompBehLineDelete([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int deletelineindex);
        
        /// <summary>
        /// Like BlockLineRead but addressed by queue: pCount in and out, array out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743840)]
        public virtual extern void CompBehLineRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIECompQueue queue, [global::System.Runtime.InteropServices.InAttribute()] int lineIndex, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaCompBehLineData);
        
        /// <summary>
        /// A port-wide read with no channel or queue. The EPCIEExerciser selector alone picks the
        /// value returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743841)]
        public virtual extern int ExerciserGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEExerciser prop);
        
        /// <summary>
        /// Writes the port-wide property that ExerciserGet reads with the same selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743842)]
        public virtual extern void ExerciserSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEExerciser prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes only the handle, so whatever it acts on is state the server already holds for that
        /// port.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743843)]
        public virtual extern void Run([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle, like Run, and returns nothing, so failure shows up only as an
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        public virtual extern void Stop([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// offset and length are passed in; the count comes back through pCount and the data
        /// through the out array. For example, int n = 0; Array d; DataMemRead(h, 0, 16, ref n, out
        /// d) leaves n and d as the server set them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        public virtual extern void DataMemRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset, [global::System.Runtime.InteropServices.InAttribute()] int length, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaData);
        
        /// <summary>
        /// The write counterpart of DataMemRead. length is a separate argument from the array, so
        /// the caller keeps the two consistent.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743846)]
        public virtual extern void DataMemWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset, [global::System.Runtime.InteropServices.InAttribute()] int length, [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array psaData);
        
        /// <summary>
        /// Returns two independent count and array pairs: pCount goes with psaValueData and pCount2
        /// with psaMaskData. Both counts are ref, so both must be assigned before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743847)]
        public virtual extern void ConfReadAll([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaValueData, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount2, out global::System.Array psaMaskData);
        
        /// <summary>
        /// Reads a single mask value at one offset as an int, as an alternative to fetching every
        /// mask through ConfReadAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743848)]
        public virtual extern int ConfRegMaskRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset);
        
        /// <summary>
        /// Writes one mask value at one offset. Values above int.MaxValue need an unchecked cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743849)]
        public virtual extern void ConfRegMaskWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Reads a single value at one offset. ConfReadAll returns the values as an array instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743850)]
        public virtual extern int ConfRegRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset);
        
        /// <summary>
        /// Writes one value at one offset, addressed as in ConfRegRead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743851)]
        public virtual extern void ConfRegWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int offset, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes two selectors, EPCIEDec to choose the decoder and EPCIEDecProp to choose the
        /// property, and returns one int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743852)]
        public virtual extern int DecRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDec dec, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDecProp prop);
        
        /// <summary>
        /// Reads all values for one decoder into an out array, with the count passed both ways
        /// through pCount.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743853)]
        public virtual extern void DecReadAll([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDec dec, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaValueData);
        
        /// <summary>
        /// Writes one decoder property, addressed by the same two selectors that DecRead uses.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743854)]
        public virtual extern void DecWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDec dec, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDecProp prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Uses the same EPCIESi selector as SiReqGet and SiReqSet, so one enum value can address
        /// either the Comp side or the Req side depending on the method called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743855)]
        public virtual extern int SiCompGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESi prop);
        
        /// <summary>
        /// dwNum is a plain int index, and one int comes back per call. SiCompMemGet returns a
        /// range as an array instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743856)]
        public virtual extern int SiCompMemDWGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int dwNum);
        
        /// <summary>
        /// numBytes is passed in, and the server supplies both the count and the array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        public virtual extern void SiCompMemGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaMemoryData);
        
        /// <summary>
        /// Takes only the handle, so the call has no per-property or per-index arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        public virtual extern void SiDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// The Req-side read for the same EPCIESi selector used by SiCompGet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743859)]
        public virtual extern int SiReqGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESi prop);
        
        /// <summary>
        /// Reads one int by index from the Req-side memory. It mirrors SiCompMemDWGet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743860)]
        public virtual extern int SiReqMemDWGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int dwNum);
        
        /// <summary>
        /// Like SiCompMemGet: numBytes in, count and array out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743861)]
        public virtual extern void SiReqMemGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, out global::System.Array psaMemoryData);
        
        /// <summary>
        /// Writes one int by index. Large unsigned values need an unchecked cast to int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743862)]
        public virtual extern void SiReqMemDWSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int dwNum, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// numBytes and the array are separate arguments. The array is passed by ref, so it needs
        /// an assignable variable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743863)]
        public virtual extern void SiReqMemSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int numBytes, [global::System.Runtime.InteropServices.InAttribute()] ref global::System.Array psaMemoryData);
        
        /// <summary>
        /// Writes one Req-side property chosen by EPCIESi.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743864)]
        public virtual extern void SiReqSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESi prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes only the handle, so whatever it acts on is state the server already holds for that
        /// port.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743865)]
        public virtual extern void SiSend([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Selects the status field with EPCIESiStatus and returns it as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743866)]
        public virtual extern int SiStatusGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESiStatus status);
        
        /// <summary>
        /// Reads one property chosen by EPCIEConfigSpace.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743867)]
        public virtual extern int ConfigSpaceRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEConfigSpace prop);
        
        /// <summary>
        /// Writes one EPCIEConfigSpace property. The ConfigSpaceChanged and ConfigSpacePropChanged
        /// events are declared below, but nothing here links them to this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743868)]
        public virtual extern void ConfigSpaceWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEConfigSpace prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes only the handle and returns one int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743869)]
        public virtual extern int DataErrorStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle and returns one int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743870)]
        public virtual extern int DataLinkStateRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Reads one property chosen by EPCIEDllPhy.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743871)]
        public virtual extern int DllPhyGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDllPhy prop);
        
        /// <summary>
        /// Writes one EPCIEDllPhy property with the same selector DllPhyGet reads.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743872)]
        public virtual extern void DllPhySet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDllPhy prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes EPCIEHwChannelProp, which is a different enum type from the
        /// EPCIEHwChannelStatusProp used by HWChannelStatusRead, so the two selector sets cannot be
        /// mixed without a cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743873)]
        public virtual extern int HWChannelRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannelProp prop);
        
        /// <summary>
        /// Reads one status value for a channel, chosen by EPCIEHwChannelStatusProp.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743874)]
        public virtual extern int HWChannelStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannelStatusProp prop);
        
        /// <summary>
        /// Unlike the other array reads, psaData is ref with In and Out rather than out. The caller
        /// must therefore assign the array variable before the call, null included, as well as
        /// pCount.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743875)]
        public virtual extern void HWChannelStatusArrayRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref int pCount, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref global::System.Array psaData);
        
        /// <summary>
        /// Takes only the handle and no channel, so it covers the whole port.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743876)]
        public virtual extern void HWChannelStatusSnapshot([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Writes the channel property that HWChannelRead reads, with the same channel and
        /// selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743877)]
        public virtual extern void HWChannelWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannel channel, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHwChannelProp prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// The lane is a plain int, not an enum, so its range is enforced only by the server.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743878)]
        public virtual extern int LaneSkewRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int lane);
        
        /// <summary>
        /// Writes one int for one lane, addressed as in LaneSkewRead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743879)]
        public virtual extern void LaneSkewWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int lane, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743880)]
        public virtual extern void LinkUp([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// The only argument besides the handle is an EPCIELinkStateDirect value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743881)]
        public virtual extern void LinkStateDirect([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIELinkStateDirect state);
        
        /// <summary>
        /// Returns one int; the EPCIELinkWidthVal type in the dummy signature is not used here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743882)]
        public virtual extern int LinkWidthStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Returns one int for the whole port. The per-rule reads below take an EPCIEProtRule
        /// instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743883)]
        public virtual extern int ProtocolErrorStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Reads one value for one EPCIEProtRule.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743884)]
        public virtual extern int ProtocolErrorAccuRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule rule);
        
        /// <summary>
        /// Reads another value per EPCIEProtRule, addressed exactly as in ProtocolErrorAccuRead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743885)]
        public virtual extern int ProtocolErrorFirstRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule rule);
        
        /// <summary>
        /// Takes only the handle, so it addresses all rules at once rather than a single rule.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743886)]
        public virtual extern void ProtocolErrorStatusClear([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// The mask for one rule is a plain int, and ProtocolErrorMaskGet reads it back for the
        /// same rule.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743887)]
        public virtual extern void ProtocolErrorMaskSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule rule, [global::System.Runtime.InteropServices.InAttribute()] int mask);
        
        /// <summary>
        /// Returns the mask int for one rule.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743888)]
        public virtual extern int ProtocolErrorMaskGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule rule);
        
        /// <summary>
        /// The BSTR result is marshaled into a managed string and the BSTR is freed by the
        /// marshaler. A null BSTR arrives as a null string, so callers test for null before using
        /// it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743889)]
        public virtual extern string ProtocolErrorStringGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule rule);
        
        /// <summary>
        /// Takes only the handle and returns a BSTR marshaled to string, so null handling is the
        /// same as for ProtocolErrorStringGet.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743890)]
        public virtual extern string ProtocolErrorStatusDump([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Writes one setting chosen by EPCIERxError; RxErrorGet reads it with the same selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743891)]
        public virtual extern void RxErrorSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIERxError prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Takes only the handle. Settings given through RxErrorSet are the only per-property input
        /// the RxError group has.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743892)]
        public virtual extern void RxErrorStart([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743893)]
        public virtual extern void RxErrorStop([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Reads back a setting chosen by EPCIERxError.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743894)]
        public virtual extern int RxErrorGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIERxError prop);
        
        /// <summary>
        /// Reads status through a separate EPCIERxErrorStatus selector, not the EPCIERxError one
        /// used by RxErrorGet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743895)]
        public virtual extern int RxErrorStatusGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIERxErrorStatus prop);
        
        /// <summary>
        /// vcNum is a plain int index, unlike the enum-typed channel and queue selectors, so only
        /// the server checks its range.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743896)]
        public virtual extern void VCWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int vcNum, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEVC prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Reads the property that VCWrite writes for the same vcNum and selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743897)]
        public virtual extern int VCRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int vcNum, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEVC prop);
        
        /// <summary>
        /// Returns one int. The EPCIETxStatus type appears only in the dummy signature, not here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743898)]
        public virtual extern int TxStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Returns one int. The EPCIERxStatus type appears only in the dummy signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743899)]
        public virtual extern int RxStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Selects the value with EPCIEStatisticsStatus.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743900)]
        public virtual extern int StatisticsStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEStatisticsStatus status);
        
        /// <summary>
        /// Takes only the handle, with no selector, so it addresses the port's statistics as a
        /// whole.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743901)]
        public virtual extern void StatisticsStatusClear([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Selects the value with EPCIEExerciserStatus. This type is distinct from the
        /// EPCIEExerciser selector used by ExerciserGet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743902)]
        public virtual extern int ExerciserStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEExerciserStatus status);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743903)]
        public virtual extern void ExerciserStatusReset([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle; ExerciserStatusRead is the call that returns values from this
        /// status area.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743904)]
        public virtual extern void ExerciserStatusSnapshot([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// term is a plain int index and prop is an EPCIEPattern selector, so each mask value is
        /// addressed by a pair.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743905)]
        public virtual extern void PatternMaskWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int term, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPattern prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Reads the mask value that PatternMaskWrite writes for the same term and selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743906)]
        public virtual extern int PatternMaskRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int term, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPattern prop);
        
        /// <summary>
        /// Uses the same (term, prop) addressing as PatternMaskWrite, but for values instead of
        /// masks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743907)]
        public virtual extern void PatternValueWrite([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int term, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPattern prop, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Reads back the value written by PatternValueWrite for the same term and selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743908)]
        public virtual extern int PatternValueRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int term, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPattern prop);
        
        /// <summary>
        /// Takes only a term index and returns one int, with no property selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743909)]
        public virtual extern int PatternStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int term);
        
        /// <summary>
        /// Takes only the handle, so it covers all terms, unlike PatternStatusRead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743910)]
        public virtual extern void PatternStatusReset([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743911)]
        public virtual extern void PatternRun([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743912)]
        public virtual extern void PatternStop([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle, with no term or selector.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743913)]
        public virtual extern void PatternDefaultSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// index and hi are plain ints, and prop is an EPCIEPerformanceCounterStatus selector. One
        /// int comes back per call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743914)]
        public virtual extern int PerformanceCounterStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int index, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPerformanceCounterStatus prop, [global::System.Runtime.InteropServices.InAttribute()] int hi);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743915)]
        public virtual extern void PerformanceCounterStatusReset([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes only the handle; PerformanceCounterStatusRead is the call that returns counter
        /// values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743916)]
        public virtual extern void PerformanceCounterStatusSnapshot([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// src is an EPCIETriggerOut value and val is the int to store; TriggerOutGet reads it back
        /// with the same src.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743917)]
        public virtual extern void TriggerOutSet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIETriggerOut src, [global::System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// Returns the int held for one EPCIETriggerOut source.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743918)]
        public virtual extern int TriggerOutGet([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIETriggerOut src);
        
        /// <summary>
        /// prop is a plain int here, not an enum as in the other status reads, so the compiler does
        /// not restrict its values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743919)]
        public virtual extern int TriggerOutStatusRead([global::System.Runtime.InteropServices.InAttribute()] int portHandle, [global::System.Runtime.InteropServices.InAttribute()] int prop);
        
        /// <summary>
        /// Takes only the handle and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743920)]
        public virtual extern void TriggerOutStatusClear([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Returns a BSTR marshaled to string, so a null result is possible, as with the other dump
        /// call.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743921)]
        public virtual extern string TriggerOutStatusDump([global::System.Runtime.InteropServices.InAttribute()] int portHandle);
        
        /// <summary>
        /// Takes one In parameter of each listed enum type and returns nothing. Several of these
        /// types, such as EPCIETxStatus, EPCIERxStatus and EPCIEFPGAType, appear in no other
        /// signature of this class. The parameter names are kept as they are.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610743922)]
        public virtual extern void dummy([global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDecValDec __MIDL_0015, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDecValResource __MIDL_0016, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDecValLoc valLoc, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESiValResource __MIDL_0017, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPktValFmt valFmt, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEPktValType valType, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIELTSSMVal smVal, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIELinkWidthVal __MIDL_0018, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIETxStatus txStatus, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIERxStatus rxstatus, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtocolErrorStatus __MIDL_0019, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProtRule __MIDL_0020, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDataErrorStatus __MIDL_0021, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESpecRevVal __MIDL_0022, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIESiValBusError __MIDL_0023, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlockValResource __MIDL_0024, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEHWChannelStateVal __MIDL_0025, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIETriggerOut __MIDL_0026, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEBlockValWaitRepeat __MIDL_0027, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEDllPhyDUTConnectivityVal __MIDL_0028, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEProbeBoardMode __MIDL_0029, [global::System.Runtime.InteropServices.InAttribute()] AlleTec.EPCIEFPGAType __MIDL_0030);
        
        /// <summary>
        /// Each extern event's add and remove go through the IAlleTecExerciserEvents_Event
        /// interface to the COM connection for IAlleTecExerciserEvents. A handler is detached only
        /// by removing the same delegate instance that was added.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler ConfigSpaceChanged;
        /// <summary>
        /// Has its own delegate type, separate from ConfigSpaceChanged, so a handler written for
        /// one does not compile against the other.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler ConfigSpacePropChanged;
        /// <summary>
        /// Uses its own handler delegate type and is connected through the same source interface as
        /// the other events.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_DecoderChangedEventHandler DecoderChanged;
        /// <summary>
        /// A separate event and delegate from ExerciserChanged, so each one needs its own
        /// subscription.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler ExerciserStatusChanged;
        /// <summary>
        /// A single event with its own delegate type, connected like the rest.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_VCChangedEventHandler VCChanged;
        /// <summary>
        /// Distinct from ExerciserStatusChanged; subscribing to one does not deliver the other.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_ExerciserChangedEventHandler ExerciserChanged;
        /// <summary>
        /// Uses its own delegate type, connected through the same COM source interface.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_DllPhyChangedEventHandler DllPhyChanged;
        /// <summary>
        /// An event of its own, with its own delegate type, like the others.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_HWChannelChangedEventHandler HWChannelChanged;
        /// <summary>
        /// Uses its own delegate type and is added and removed the same way as the other events.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_LaneSkewChangedEventHandler LaneSkewChanged;
        /// <summary>
        /// The name is kept as it is; it is an ordinary event on the same source interface, with
        /// its own delegate type.
        /// </summary>
        public virtual extern event AlleTec.IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler ProtErrInternalGUIStatusChanged;
    }
}
