/*
 * Two members taking implicit values 0 and 1, in declaration order.
 */
namespace AlleTec;

public enum EPCIERxError
{
	PCIE_RXERROR_NAK_SEQUENCE_NUM,
	PCIE_RXERROR_NAK_COUNT
}
