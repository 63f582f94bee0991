/*
 * Explicit values 1, 4 and 8 each occupy a different single bit; no Flags attribute is declared.
 */
namespace AlleTec;

public enum EPCIETriggerOut
{
	PCIE_TRIGGEROUT_PROTERR = 1,
	PCIE_TRIGGEROUT_PATTERN = 4,
	PCIE_TRIGGEROUT_CMPERR = 8
}
