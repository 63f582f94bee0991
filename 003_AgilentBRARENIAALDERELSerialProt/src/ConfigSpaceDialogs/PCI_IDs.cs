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
		/// Fills the vendor and device tables from the PCI ID database "pci.ids" beside the program,
		/// in its own plain-text format: a vendor line "vvvv  name", under it a device line
		/// "\tdddd  name"; comments, subsystem lines ("\t\t") and the device classes at the end
		/// ("C ...") are skipped. Without the file the tables stay empty.
		/// </summary>
		public PCI_IDs()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pci.ids");
			if (!File.Exists(file))
			{
				return;
			}
			ArrayList vendors = new ArrayList();
			ArrayList devices = new ArrayList();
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
			this.PciVenTable = (PCI_VENTABLE[])vendors.ToArray(typeof(PCI_VENTABLE));
			this.PciDevTable = (PCI_DEVTABLE[])devices.ToArray(typeof(PCI_DEVTABLE));
		}
	}
}
