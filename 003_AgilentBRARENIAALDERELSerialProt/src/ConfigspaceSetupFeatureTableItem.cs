namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Gates the config space page in downstream sessions; upstream sessions always have it.
	/// </summary>
	public class ConfigspaceSetupFeatureTableItem : FeatureTableItem
	{
		public ConfigspaceSetupFeatureTableItem(bool enabled) : base(enabled)
		{
		}
	}
}
