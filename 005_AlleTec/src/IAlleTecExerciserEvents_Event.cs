using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// The .NET events of IAlleTecExerciserEvents, one per method and in the same order; the event
/// provider connects handlers to the COM connection point.
/// </summary>
[ComEventInterface(typeof(IAlleTecExerciserEvents), typeof(IAlleTecExerciserEvents_EventProvider))]
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComVisible(false)]
public interface IAlleTecExerciserEvents_Event
{
	event IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler ConfigSpaceChanged;
	event IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler ConfigSpacePropChanged;
	event IAlleTecExerciserEvents_DecoderChangedEventHandler DecoderChanged;
	event IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler ExerciserStatusChanged;
	event IAlleTecExerciserEvents_VCChangedEventHandler VCChanged;
	event IAlleTecExerciserEvents_ExerciserChangedEventHandler ExerciserChanged;
	event IAlleTecExerciserEvents_DllPhyChangedEventHandler DllPhyChanged;
	event IAlleTecExerciserEvents_HWChannelChangedEventHandler HWChannelChanged;
	event IAlleTecExerciserEvents_LaneSkewChangedEventHandler LaneSkewChanged;
	event IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler ProtErrInternalGUIStatusChanged;
}
