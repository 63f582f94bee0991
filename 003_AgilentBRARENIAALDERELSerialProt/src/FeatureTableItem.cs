/*
 * Holds one feature's on/off flag, set once when the item is built.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class FeatureTableItem
	{
		private bool enabled;

		public FeatureTableItem(bool enabled)
		{
			this.enabled = enabled;
		}

		public bool isEnabled()
		{
			return this.enabled;
		}
	}
}
