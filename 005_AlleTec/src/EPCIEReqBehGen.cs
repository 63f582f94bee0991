/*
 * Three members with implicit values 0, 1 and 2, in declaration order.
 */
namespace AlleTec;

public enum EPCIEReqBehGen
{
	PCIE_REQBEHGEN_STARTLINE,
	PCIE_REQBEHGEN_STOPLINE,
	PCIE_REQBEHGEN_ENABLED
}
