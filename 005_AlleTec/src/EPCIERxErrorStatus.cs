/*
 * A single member, which takes the implicit underlying value 0.
 */
namespace AlleTec;

public enum EPCIERxErrorStatus
{
	PCIE_RXERRORSTATUS_NAK_COUNT
}
