using System.Collections;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The features this program offers for editing a setup. The instrument's licences are checked
	/// apart from this table, where a page talks to the hardware (e.g. link widths on the General page).
	/// </summary>
	public class FeatureTable
	{
		public enum FEATURES
		{
			LINKWIDTH_1,
			MAPPING_SETUP,
			CONFIGSPACE_SETUP
		}

		/// <summary>
		/// The user levels a page may be asked to accept; the table has no level-dependent feature.
		/// </summary>
		public enum FEATURE_MODES
		{
		}

		private static Hashtable features = null;

		public static FeatureTableItem getFeature(FEATURES feature)
		{
			if (features == null)
			{
				Hashtable table = new Hashtable();
				table.Add(FEATURES.LINKWIDTH_1, new FeatureTableItem(true));
				table.Add(FEATURES.MAPPING_SETUP, new MappingSetupFeatureTableItem(true));
				table.Add(FEATURES.CONFIGSPACE_SETUP, new ConfigspaceSetupFeatureTableItem(false));
				features = table;
			}
			return (FeatureTableItem)features[feature];
		}
	}
}
