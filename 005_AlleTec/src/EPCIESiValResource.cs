/*
 * Three members taking implicit values 0, 1 and 2, in order.
 */
namespace AlleTec;

public enum EPCIESiValResource
{
	PCIE_SIV_RESOURCE_SIMEM,
	PCIE_SIV_RESOURCE_DATAMEM,
	PCIE_SIV_RESOURCE_GENERATOR
}
