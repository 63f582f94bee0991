using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// The .NET events of IAlleTecAnalyzerEvents, one per method and in the same order; the event
/// provider connects handlers to the COM connection point.
/// </summary>
[ComEventInterface(typeof(IAlleTecAnalyzerEvents), typeof(IAlleTecAnalyzerEvents_EventProvider))]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComVisible(false)]
public interface IAlleTecAnalyzerEvents_Event
{
	event IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler AnalyzerPropChanged;
	event IAlleTecAnalyzerEvents_StatusChangedEventHandler StatusChanged;
	event IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler TrigSeqStateChanged;
	event IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler TrigSeqChanged;
}
