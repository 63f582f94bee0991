using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public partial class PCI_IDs
	{
		/// <summary>
		/// Fallback text shown when a vendor or device ID has no known name.
		/// </summary>
		private const string UNKNOWN = "unknown ...";

		/// <summary>
		/// The tables as read from the PCI ID database, once for every instance (null until the
		/// first instance is made); no locking, so it is meant for the UI thread.
		/// </summary>
		private static PCI_VENTABLE[] databaseVenTable = null;
		private static PCI_DEVTABLE[] databaseDevTable = null;

		/// <summary>
		/// Fills the vendor and device tables from the PCI ID database.
		/// </summary>
		public PCI_IDs()
		{
			if (databaseVenTable == null)
			{
				readDatabase();
			}
			this.PciVenTable = databaseVenTable;
			this.PciDevTable = databaseDevTable;
		}

		/// <summary>
		/// Reads the PCI ID database "pci.ids" beside the program, in its own plain-text format: a
		/// vendor line "vvvv  name", under it a device line "\tdddd  name"; comments, subsystem
		/// lines ("\t\t") and the device classes at the end ("C ...") are skipped. Without the file
		/// both tables are empty.
		/// </summary>
		private static void readDatabase()
		{
			ArrayList vendors = new ArrayList();
			ArrayList devices = new ArrayList();
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pci.ids");
			if (File.Exists(file))
			{
				uint vendor = 0;
				using (StreamReader reader = new StreamReader(file))
				{
					string line;
					while (((line = reader.ReadLine()) != null) && !line.StartsWith("C "))
					{
						string entry = line.TrimStart('\t');
						if ((entry.Length < 7) || (line[0] == '#') || line.StartsWith("\t\t"))
						{
							continue;
						}
						uint id = UInt32.Parse(entry.Substring(0, 4), NumberStyles.HexNumber);
						string name = entry.Substring(6);
						if (line[0] == '\t')
						{
							devices.Add(new PCI_DEVTABLE(vendor, id, "", name));
						}
						else
						{
							vendor = id;
							vendors.Add(new PCI_VENTABLE(id, name, name));
						}
					}
				}
			}
			databaseVenTable = (PCI_VENTABLE[])vendors.ToArray(typeof(PCI_VENTABLE));
			databaseDevTable = (PCI_DEVTABLE[])devices.ToArray(typeof(PCI_DEVTABLE));
		}
	}
}
