using System;
using System.Collections;
using System.Text;
using System.Xml;
using AlleTec;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
	/// <summary>
	/// A TLP held as the instrument's send-immediate properties (EPCIESi) and its payload. It is
	/// either a request to send or a completion read back from the instrument.
	/// </summary>
	public class TLPRequest : Request
	{
		/// <summary>
		/// The properties a send-immediate request writes; tag, TD and EP are written by its
		/// TLPReqBehavior.
		/// </summary>
		public static readonly EPCIESi[] REQUEST_FIELDS = {
			EPCIESi.PCIE_SI_FMT, EPCIESi.PCIE_SI_TYPE, EPCIESi.PCIE_SI_TC, EPCIESi.PCIE_SI_ATTR,
			EPCIESi.PCIE_SI_LEN, EPCIESi.PCIE_SI_REQID, EPCIESi.PCIE_SI_1STDWBE, EPCIESi.PCIE_SI_LASTDWBE,
			EPCIESi.PCIE_SI_MEM32_ADDR, EPCIESi.PCIE_SI_MEM64_ADDRHI, EPCIESi.PCIE_SI_MEM64_ADDRLO,
			EPCIESi.PCIE_SI_IO_ADDR, EPCIESi.PCIE_SI_CFG_BUSNUM, EPCIESi.PCIE_SI_CFG_DEVNUM,
			EPCIESi.PCIE_SI_CFG_FUNCNUM, EPCIESi.PCIE_SI_CFG_REGNUM, EPCIESi.PCIE_SI_CFG_EXTREGNUM,
			EPCIESi.PCIE_SI_MCODE, EPCIESi.PCIE_SI_MSG_BYTES08_11, EPCIESi.PCIE_SI_MSG_BYTES12_15,
			EPCIESi.PCIE_SI_RESOURCE, EPCIESi.PCIE_SI_INTADDR };

		/// <summary>
		/// The header properties of a completion, read with SiCompGet.
		/// </summary>
		private static readonly EPCIESi[] COMPLETION_FIELDS = {
			EPCIESi.PCIE_SI_FMT, EPCIESi.PCIE_SI_TYPE, EPCIESi.PCIE_SI_TC, EPCIESi.PCIE_SI_ATTR,
			EPCIESi.PCIE_SI_TD, EPCIESi.PCIE_SI_EP, EPCIESi.PCIE_SI_LEN, EPCIESi.PCIE_SI_COMP_COMPLID,
			EPCIESi.PCIE_SI_COMP_STATUS, EPCIESi.PCIE_SI_COMP_BCM, EPCIESi.PCIE_SI_COMP_BYTECOUNT,
			EPCIESi.PCIE_SI_COMP_REQID, EPCIESi.PCIE_SI_COMP_TAG, EPCIESi.PCIE_SI_COMP_LOWERADDR };

		private Hashtable values = new Hashtable();
		private byte[] payload = new byte[0];

		/// <summary>
		/// Like TLPReqBehavior's si_beh, both flags are fixed at construction and each memory
		/// method returns -1 when the object is the wrong kind.
		/// </summary>
		private bool si_req = false;
		private bool completion = false;

		public TLPRequest(bool si_req, bool completion)
		{
			this.si_req = si_req;
			this.completion = completion;
		}

		/// <summary>
		/// A property never set reads as 0.
		/// </summary>
		public uint this[EPCIESi prop]
		{
			get { return values.ContainsKey(prop) ? (uint)values[prop] : 0; }
			set { values[prop] = value; }
		}

		public uint SI_RESOURCE { get { return this[EPCIESi.PCIE_SI_RESOURCE]; } }
		public uint SI_INTADDR { get { return this[EPCIESi.PCIE_SI_INTADDR]; } }
		/// <summary>
		/// The TLP's Length field in DW.
		/// </summary>
		public uint SI_LEN { get { return this[EPCIESi.PCIE_SI_LEN]; } }

		/// <summary>
		/// True when Fmt says the TLP carries data.
		/// </summary>
		public bool isDataToSend()
		{
			return (this[EPCIESi.PCIE_SI_FMT] & 2) != 0;
		}

		/// <summary>
		/// Writes the request properties with SiReqSet. Returns 0 on success, -1 when this is not
		/// a send-immediate request, -2 without exerciser and -3 when a call throws.
		/// </summary>
		public int writeLineToSIMemory(AlleTecExerciser exerciser, int porthandle)
		{
			if (!this.si_req || this.completion)
				return -1;
			if (exerciser == null)
				return -2;
			try
			{
				foreach (EPCIESi prop in REQUEST_FIELDS)
					exerciser.SiReqSet(porthandle, prop, (int)this[prop]);
				return 0;
			}
			catch (Exception)
			{
				return -3;
			}
		}

		/// <summary>
		/// Reads the completion header with SiCompGet and, with readdata, its lenBytes of payload
		/// from where the request put it: the SI completion memory or the data memory at intaddr.
		/// The generator keeps no data. Return codes as writeLineToSIMemory, and -4 when no
		/// completion has arrived.
		/// </summary>
		public int readLineFromSICompletionMemory(AlleTecExerciser exerciser, int porthandle, bool readdata, EPCIESiValResource resource, int intaddr, int lenBytes)
		{
			if (!this.si_req || !this.completion)
				return -1;
			if (exerciser == null)
				return -2;
			try
			{
				if (exerciser.SiStatusGet(porthandle, EPCIESiStatus.PCIE_SISTATUS_COMP_AVAILABLE) == 0)
					return -4;
				foreach (EPCIESi prop in COMPLETION_FIELDS)
					this[prop] = (uint)exerciser.SiCompGet(porthandle, prop);
				this[EPCIESi.PCIE_SI_RESOURCE] = (uint)resource;
				this[EPCIESi.PCIE_SI_INTADDR] = (uint)intaddr;

				Array a = new byte[0];
				int count = 0;
				if (readdata && isDataToSend() && resource == EPCIESiValResource.PCIE_SIV_RESOURCE_SIMEM)
					exerciser.SiCompMemGet(porthandle, lenBytes, ref count, out a);
				else if (readdata && isDataToSend() && resource == EPCIESiValResource.PCIE_SIV_RESOURCE_DATAMEM)
					exerciser.DataMemRead(porthandle, intaddr, lenBytes, ref count, out a);
				this.payload = new byte[count];
				Array.Copy(a, this.payload, count);
				return 0;
			}
			catch (Exception)
			{
				return -3;
			}
		}

		/// <summary>
		/// The TLP as it goes over the link, one byte per bit, most significant bit first: STP,
		/// sequence number 0, header, payload of Length DW (zero-filled past the data read), ECRC
		/// 0 when TD is set, LCRC, END.
		/// </summary>
		public override byte[] exportBitStreamToProtocolWrapper()
		{
			uint fmt = this[EPCIESi.PCIE_SI_FMT] & 3;
			uint type = this[EPCIESi.PCIE_SI_TYPE] & 0x1F;
			uint len = this[EPCIESi.PCIE_SI_LEN] & 0x3FF;
			ArrayList dws = new ArrayList();
			dws.Add((fmt << 29) | (type << 24) | ((this[EPCIESi.PCIE_SI_TC] & 7) << 20) | ((this[EPCIESi.PCIE_SI_TD] & 1) << 15)
				| ((this[EPCIESi.PCIE_SI_EP] & 1) << 14) | ((this[EPCIESi.PCIE_SI_ATTR] & 3) << 12) | len);

			uint dw1 = (this[EPCIESi.PCIE_SI_REQID] << 16) | ((this[EPCIESi.PCIE_SI_TAG] & 0xFF) << 8);
			if ((type & 0x1E) == 0x0A)		// completion
			{
				dws.Add((this[EPCIESi.PCIE_SI_COMP_COMPLID] << 16) | ((this[EPCIESi.PCIE_SI_COMP_STATUS] & 7) << 13)
					| ((this[EPCIESi.PCIE_SI_COMP_BCM] & 1) << 12) | (this[EPCIESi.PCIE_SI_COMP_BYTECOUNT] & 0xFFF));
				dws.Add((this[EPCIESi.PCIE_SI_COMP_REQID] << 16) | ((this[EPCIESi.PCIE_SI_COMP_TAG] & 0xFF) << 8)
					| (this[EPCIESi.PCIE_SI_COMP_LOWERADDR] & 0x7F));
			}
			else if ((type & 0x18) == 0x10)	// message
			{
				dws.Add(dw1 | (this[EPCIESi.PCIE_SI_MCODE] & 0xFF));
				dws.Add(this[EPCIESi.PCIE_SI_MSG_BYTES08_11]);
				dws.Add(this[EPCIESi.PCIE_SI_MSG_BYTES12_15]);
			}
			else
			{
				dws.Add(dw1 | ((this[EPCIESi.PCIE_SI_LASTDWBE] & 0xF) << 4) | (this[EPCIESi.PCIE_SI_1STDWBE] & 0xF));
				if (type == 4 || type == 5)		// configuration
					dws.Add((this[EPCIESi.PCIE_SI_CFG_BUSNUM] << 24) | ((this[EPCIESi.PCIE_SI_CFG_DEVNUM] & 0x1F) << 19)
						| ((this[EPCIESi.PCIE_SI_CFG_FUNCNUM] & 7) << 16) | ((this[EPCIESi.PCIE_SI_CFG_EXTREGNUM] & 0xF) << 8)
						| ((this[EPCIESi.PCIE_SI_CFG_REGNUM] & 0x3F) << 2));
				else if (type == 2)				// I/O
					dws.Add(this[EPCIESi.PCIE_SI_IO_ADDR] & 0xFFFFFFFC);
				else if ((fmt & 1) != 0)		// memory, 64 bit address
				{
					dws.Add(this[EPCIESi.PCIE_SI_MEM64_ADDRHI]);
					dws.Add(this[EPCIESi.PCIE_SI_MEM64_ADDRLO] & 0xFFFFFFFC);
				}
				else
					dws.Add(this[EPCIESi.PCIE_SI_MEM32_ADDR] & 0xFFFFFFFC);
			}

			ArrayList bytes = new ArrayList();
			bytes.Add((byte)0xFB);				// STP
			bytes.Add((byte)0);					// sequence number
			bytes.Add((byte)0);
			foreach (uint dw in dws)
				for (int i = 24; i >= 0; i -= 8)
					bytes.Add((byte)(dw >> i));
			if (isDataToSend())
				for (int i = 0; i < (len == 0 ? 1024 : len) * 4; i++)
					bytes.Add(i < payload.Length ? payload[i] : (byte)0);
			if ((this[EPCIESi.PCIE_SI_TD] & 1) != 0)
				bytes.AddRange(new byte[4]);	// ECRC

			// LCRC over sequence number and TLP: seed all ones, each byte bit 0 first, remainder
			// complemented, sent lowest byte first.
			uint crc = 0xFFFFFFFF;
			for (int n = 1; n < bytes.Count; n++)
			{
				crc ^= (byte)bytes[n];
				for (int bit = 0; bit < 8; bit++)
					crc = ((crc & 1) != 0) ? ((crc >> 1) ^ 0xEDB88320) : (crc >> 1);
			}
			crc = ~crc;
			for (int i = 0; i < 32; i += 8)
				bytes.Add((byte)(crc >> i));
			bytes.Add((byte)0xFD);				// END

			byte[] theBits = new byte[bytes.Count * 8];
			for (int n = 0; n < bytes.Count; n++)
				for (int bit = 0; bit < 8; bit++)
					theBits[n * 8 + bit] = (byte)(((byte)bytes[n] >> (7 - bit)) & 1);
			return theBits;
		}

		public override void importBitStreamFromProtocolWrapper(byte[] data)
		{
			throw new NotSupportedBitStreamException();
		}

		public override REQUEST_TYPE getRequestType()
		{
			return REQUEST_TYPE.REQUEST_TYPE_TLP;
		}

		/// <summary>
		/// The viewer shows the decoder's fields unchanged.
		/// </summary>
		public override string getFieldValue(string fieldname, string origvalue)
		{
			return origvalue;
		}

		public override string getNewErrorString(string fieldname, string origvalue)
		{
			return origvalue;
		}

		public override string getNewFieldName(string fieldname)
		{
			return fieldname;
		}

		public override string[] getPossibleFieldValues(string fieldname, string[] oldvalues)
		{
			return oldvalues;
		}

		public override string getFieldEditInformation(string fieldname)
		{
			return "";
		}

		/// <summary>
		/// A completion read back is not edited.
		/// </summary>
		public override bool isFieldEditable(string fieldname)
		{
			return !this.completion;
		}

		/// <summary>
		/// Reads Field elements until the closing TLPRequest tag; each names a request property
		/// without its PCIE_SI_ prefix.
		/// </summary>
		public override void importFromXML(XmlValidatingReader reader)
		{
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						if (reader.Name == "Field")
						{
							EPCIESi prop = (EPCIESi)Enum.Parse(typeof(EPCIESi), "PCIE_SI_" + reader.GetAttribute("name"));
							this[prop] = uint.Parse(reader.ReadElementString());
						}
						break;
					case XmlNodeType.EndElement:
						if (reader.Name == "TLPRequest")
							return;
						break;
				}
			}
		}

		public override string exportAsXML()
		{
			StringBuilder s = new StringBuilder(1000);
			s.Append("<TLPRequest>\n");
			foreach (EPCIESi prop in REQUEST_FIELDS)
				s.Append("<Field name=\"" + prop.ToString().Substring(8) + "\">" + this[prop] + "</Field>\n");
			s.Append("</TLPRequest>");
			return s.ToString();
		}
	}
}
