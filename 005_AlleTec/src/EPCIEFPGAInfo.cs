/*
 * FPGA info selectors 0 and 1, passed as prop to IAlleTecControl.FPGAInfoGet.
 */
namespace AlleTec;

public enum EPCIEFPGAInfo
{
	PCIE_FPGA_INFO_TYPE,
	PCIE_FPGA_INFO_VERSION
}
