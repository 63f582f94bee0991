/*
 * Declares an editable value with an update call, 64-bit offset and position-mask properties, an
 * owning capability, an enabled flag and three change events.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public interface ConfigSpaceValue
	{
		void updateValue();
		long DWOffset
		{
			get;
			set;
		}
		long DWPosMask
		{
			get;
			set;
		}
		ConfigSpaceCapability CSCapability
		{
			get;
			set;
		}
		bool EnabledAllowed
		{
			get;
			set;
		}

		/// <summary>
		/// EventHandler carries no new value, so subscribers must read the properties after being
		/// notified.
		/// </summary>
		event EventHandler NewValueWritten;
		event EventHandler NewMaskWritten;
		event EventHandler ValueMaskUpdated;
	}
}
