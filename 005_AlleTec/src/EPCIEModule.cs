namespace AlleTec;

/// <summary>
/// Value 0.
/// </summary>
public enum EPCIEModule
{
	EPCIE_MODULE_CPM
}
