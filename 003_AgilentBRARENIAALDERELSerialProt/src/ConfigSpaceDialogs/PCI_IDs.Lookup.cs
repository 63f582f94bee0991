/*
 * Maps PCI vendor and device IDs to names and back by linear scans of two arrays, returning the
 * first match. Lookups by ID return PCI_IDs.UNKNOWN on a miss and lookups by name return 0. The
 * list methods append UNKNOWN as a last entry. Both tables start as empty arrays, in which case
 * every lookup misses.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public partial class PCI_IDs
	{
		//members
		private PCI_VENTABLE[] PciVenTable = new PCI_VENTABLE[0];
		private PCI_DEVTABLE[] PciDevTable = new PCI_DEVTABLE[0];	

		//methods
		public string getVendorName(uint vid) 
		{
			int i;
			// With duplicate IDs in the table, the earliest entry wins.
			for (i = 0; i < this.PciVenTable.Length; i++)
			{
				if(PciVenTable[i].VenId == vid)
				{
					return PciVenTable[i].VenFull;
				}
			}
			return PCI_IDs.UNKNOWN;
		}

		public uint getVendorID(string name)
		{
			int i;
			for (i = 0; i < this.PciVenTable.Length; i++)
			{
				// CompareTo with a result of 0 is used as the equality test; a null name never
				// matches, so the method returns 0.
				if(PciVenTable[i].VenFull.CompareTo(name) == 0)
				{
					return PciVenTable[i].VenId;
				}
			}
			// A miss returns 0, which a caller cannot tell apart from a real vendor ID of 0.
			return 0;
		}

		public string[] getAllVendors()
		{
			int i;
			// One extra slot holds UNKNOWN, e.g. three vendors give four entries with UNKNOWN
			// last.
			string[] AllVendors = new string[PciVenTable.Length+1];
			for (i = 0; i < this.PciVenTable.Length; i++)
			{
				AllVendors[i] = this.PciVenTable[i].VenFull;
			}
			AllVendors[PciVenTable.Length] = PCI_IDs.UNKNOWN;
			return AllVendors; 
		}

		public string getDeviceName(uint vid, uint did) 
		{
			int i;

			for (i = 0; i < this.PciDevTable.Length; i++)
			{
				if( (this.PciDevTable[i].VenId == vid) && ( this.PciDevTable[i].DevId == did) )
				{
					return PciDevTable[i].ChipDesc;
				}
			}
			return PCI_IDs.UNKNOWN;
		}

		public uint getDeviceId(uint vid, string name)
		{
			int i;

			for (i = 0; i < this.PciDevTable.Length; i++)
			{
				if( (this.PciDevTable[i].VenId == vid) && (this.PciDevTable[i].ChipDesc.CompareTo(name) == 0) )
				{
					return this.PciDevTable[i].DevId;
				}
			}
			return 0;
		}

		public string[] getAllDevices(uint vid)
		{
			int i;
			// The first pass only counts matches so the array can be sized exactly before the
			// second pass fills it.
			int Num = 0;
			for (i = 0; i < this.PciDevTable.Length; i++)
			{
				if(this.PciDevTable[i].VenId == vid)
				{
					Num ++;
				}
			}
			// The last slot is UNKNOWN, e.g. two devices of the vendor give [desc0, desc1,
			// UNKNOWN]; an unknown vendor gives just [UNKNOWN].
			string[] AllDevices = new string[Num+1];
			AllDevices[Num] = PCI_IDs.UNKNOWN;
			uint t = 0;
			for(i = 0; i < PciDevTable.Length; i++)
			{
				if(this.PciDevTable[i].VenId == vid)
				{
					AllDevices[t++] = this.PciDevTable[i].ChipDesc;
				}
			}
			return AllDevices;			
		}
		
		//structures

		public struct PCI_VENTABLE
		{
			public uint VenId;
			public string VenShort;
			public string VenFull;
			
			public PCI_VENTABLE(uint id, string VS, string VF)
			{
				this.VenId		= id;
				this.VenShort	= VS;
				this.VenFull	= VF;
			}
		}
		public struct PCI_DEVTABLE
		{
			public uint VenId;
			public uint DevId;
			public string Chip;
			public string ChipDesc;

			public PCI_DEVTABLE(uint v, uint d, string c, string cd)
			{	
				this.VenId		= v;
				this.DevId		= d;
				this.Chip		= c;
				this.ChipDesc	= cd;
			}		
		}
	}
}
