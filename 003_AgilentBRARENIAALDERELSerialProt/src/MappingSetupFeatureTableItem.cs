namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Gates the TC/VC mapping page.
	/// </summary>
	public class MappingSetupFeatureTableItem : FeatureTableItem
	{
		public MappingSetupFeatureTableItem(bool enabled) : base(enabled)
		{
		}
	}
}
