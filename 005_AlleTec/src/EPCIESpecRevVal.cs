/*
 * Two members with implicit underlying values 0 and 1, in order.
 */
namespace AlleTec;

public enum EPCIESpecRevVal
{
	PCIE_SPECREV_1_0,
	PCIE_SPECREV_1_0_a
}
