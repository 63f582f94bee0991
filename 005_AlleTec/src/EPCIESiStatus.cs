/*
 * Two members, implicitly numbered 0 and 1 in declaration order.
 */
namespace AlleTec;

public enum EPCIESiStatus
{
	PCIE_SISTATUS_COMP_AVAILABLE,
	PCIE_SISTATUS_SENT
}
