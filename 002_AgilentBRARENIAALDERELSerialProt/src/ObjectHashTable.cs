using System;
using System.Collections;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// This class is derived from hashlist, but allows one key to hold multiple values. This class
	/// is basically a index array of objects
	/// </summary>
	public class ObjectHashTable : Hashtable
	{
        /// <summary>
        /// This function is used by the PA-Core to access array of values that have a specific index
        /// </summary>
        /// <param name="i">The index/key to access</param>
        /// <returns>All elements that point to this index</returns>
		public new object[] this[object i]
		{
			get
			{
				if (base.ContainsKey(i) == true)
				{
					return ((object[])base[i]);
				}
				else
				{
					// A missing key returns an empty array, not null.
					return new object[0];
				}
			}
		}

        /// <summary>
        /// This function is used by any PA to add new elements and index to the list
        /// </summary>
        /// <param name="i">The index/key to be used</param>
        /// <param name="v">The element that shall be assigned this index</param>
		public override void Add(object i, object v)
		{
			object[] ret;
			if (base.ContainsKey(i) == true)
			{
				// Each Add copies the whole array, so a key holding n values costs O(n) per add.
				// The values keep their insertion order.
				ret = new object[((object[])base[i]).Length + 1];
				((object[])base[i]).CopyTo(ret, 0);
			}
			else
			{
				ret = new object[1];
			}
			ret[ret.Length - 1] = v;
			base[i] = ret;
		}
	}
}
