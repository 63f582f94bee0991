using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// One entry of the config space: the header or a capability, found at Cap_Base_Address. The
	/// subclasses set the protected fields in their initOwn and show the entry's fields.
	/// </summary>
	public class ConfigSpaceCapability : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// where an entry stands: the PCI header, the PCI capability list (from 34h) or the PCI
		/// Express extended capability list (from 100h)
		/// </summary>
		public enum TYPES
		{
			PCI_CFG_HEADER,
			PCI_CFG_CAPABILITY,
			PCI_EXPRESS_CFG_CAPABILITY
		}

		/// <summary>
		/// The capability ID read from the config space. PCI capability IDs and extended
		/// capability IDs overlap, so a value means different capabilities in the two lists (ID 1
		/// is power management in one and advanced error reporting in the other).
		/// </summary>
		public enum CAPABILITY_TYPES
		{
			PCI_UNKNOWN = -1,
			PCI_POWER_MANAGEMENT = 0x01,
			ENHANCED_VIRTUAL_CHANNEL = 0x02,
			ENHANCED_DEVICE_SERIAL_NUMBER = 0x03,
			ENHANCED_POWER_BUDGETING = 0x04,
			PCI_EXPRESS = 0x10
		}

		protected bool _base_address_movable = false;
		protected TYPES _type = TYPES.PCI_CFG_CAPABILITY;
		protected CAPABILITY_TYPES _capability_type = CAPABILITY_TYPES.PCI_UNKNOWN;
		/// <summary>
		/// size in bytes
		/// </summary>
		protected uint _size = 0;
		protected string _name = "";

		private ConfigSpaceMaster master = null;
		private uint base_address = 0;

		public ConfigSpaceCapability(ConfigSpaceMaster master)
		{
			this.master = master;
		}

		/// <summary>
		/// the master holding the config space, used by the fields of this entry
		/// </summary>
		internal ConfigSpaceMaster Master
		{
			get { return this.master; }
		}

		public virtual void updateDisplay()
		{
		}

		/// <summary>
		/// Creates the control for an entry of the given list and ID; an ID without a control of
		/// its own gets the unknown control of that list.
		/// </summary>
		public static ConfigSpaceCapability createCapability(TYPES type, CAPABILITY_TYPES captype, ConfigSpaceMaster master)
		{
			switch (type)
			{
				case TYPES.PCI_CFG_HEADER:
					return new PCICommonConfigurationSpaceHeaderControl(master);
				case TYPES.PCI_CFG_CAPABILITY:
					switch (captype)
					{
						case CAPABILITY_TYPES.PCI_POWER_MANAGEMENT:
							return new PCIPowerManagementCapabilityControl(master);
						case CAPABILITY_TYPES.PCI_EXPRESS:
							return new PCIExpressCapabilityControl(master);
					}
					return new PCIUnknownCapabilityControl(master);
				default:
					switch (captype)
					{
						case CAPABILITY_TYPES.PCI_POWER_MANAGEMENT:
							// extended capability ID 1
							return new ENHANCEDAdvancedErrorCapabilityControl(master);
						case CAPABILITY_TYPES.ENHANCED_VIRTUAL_CHANNEL:
							return new ENHANCEDVirtualChannelCapabilityControl(master);
						case CAPABILITY_TYPES.ENHANCED_DEVICE_SERIAL_NUMBER:
							return new ENHANCEDDeviceSerialNumberCapabilityControl(master);
						case CAPABILITY_TYPES.ENHANCED_POWER_BUDGETING:
							return new ENHANCEDPowerBudgetingCapabilityControl(master);
					}
					return new ENHANCEDUnknownCapabilityControl(master);
			}
		}

		/// <summary>
		/// byte offset of the entry in the config space
		/// </summary>
		public uint Cap_Base_Address
		{
			get { return this.base_address; }
			set { this.base_address = value; }
		}

		public TYPES Cap_Type
		{
			get { return this._type; }
		}

		public CAPABILITY_TYPES Cap_Sub_Type
		{
			get { return this._capability_type; }
		}

		public uint Cap_Size
		{
			get { return this._size; }
		}

		public string Cap_Name
		{
			get { return this._name; }
		}
	}
}
