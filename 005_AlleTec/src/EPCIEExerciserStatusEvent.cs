/*
 * Two exerciser status event kinds, with values 0 and 1 by position.
 */
namespace AlleTec;

public enum EPCIEExerciserStatusEvent
{
	EPCIE_EXERCISER_STATUS_EVENT_NEGOTIATED_LINK_WIDTH,
	EPCIE_EXERCISER_STATUS_EVENT_BLOCK_MEMORY_STATUS
}
