/*
 * Three members with implicit values 0, 1 and 2, in order.
 */
namespace AlleTec;

public enum EPCIEScramble
{
	PCIE_SCRAMBLE_DISABLE,
	PCIE_SCRAMBLE_ENABLE,
	PCIE_SCRAMBLE_AUTOMATIC
}
