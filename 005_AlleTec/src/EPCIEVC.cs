/*
 * Two members, implicitly numbered 0 and 1 in declaration order.
 */
namespace AlleTec;

public enum EPCIEVC
{
	PCIE_VC_ENABLE,
	PCIE_VC_TCVCMAP
}
