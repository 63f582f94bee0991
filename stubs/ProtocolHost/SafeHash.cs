// Stands in for the analyzer host's protocol SDK: a Hashtable that answers a default value for
// a key it does not hold.
using System.Collections;

namespace Agilent.BRARENIA.ALDEREL
{
	public class SafeHash : Hashtable
	{
		private object defaultValue;

		public SafeHash(object defaultValue)
		{
			this.defaultValue = defaultValue;
		}

		public override object this[object key]
		{
			get { return base.ContainsKey(key) ? base[key] : this.defaultValue; }
			set { base[key] = value; }
		}
	}
}
