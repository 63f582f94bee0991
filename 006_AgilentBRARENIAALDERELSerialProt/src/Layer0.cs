/*
 * Layer 0 of the decoder tree holds a fixed list of seven elements that decode, store and display
 * one packet. Execute clears the per-packet flags in the shared Variables object. It then runs the
 * elements in order until one reports completion or the data runs out, records leftover or missing
 * data as error text, and copies the packet type the elements chose. Save and Load share one
 * layout: a 2-byte marker of 1 or -1, an optional error string, the packet type byte, then each
 * element's own record. GetVisual builds a display tree in which every node is stamped as layer 0.
 */
using System;
using System.IO;
using System.Collections;
using Agilent.OpenAccess;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{

	#region Layer and Element classes
	public class Layer0 : Layer
	{
		/// <summary>
		/// Empty means no error; Save picks the -1 marker and writes this text only when it is
		/// non-empty.
		/// </summary>
		protected string Error;
		/// <summary>
		/// Set from Load's result and cleared by Reset; GetVisual and IsValid report it.
		/// </summary>
		protected bool DataValid;
		protected byte PacketType;

		public Layer0(Variables theVariables)
			: base(theVariables)
		{
			Error = "";
			PacketType = 0;
			Typ = 0x7597284500010001;
			Elems = new Element[7];
			DataValid = false;
			Elems[0] = new Layer0Elem0(theVariables);
			Elems[1] = new Layer0Elem1(theVariables);
			Elems[2] = new Layer0Elem2(theVariables);
			Elems[3] = new Layer0Elem3(theVariables);
			Elems[4] = new Layer0Elem4(theVariables);
			Elems[5] = new Layer0Elem5(theVariables);
			// Execute, Save, Load and GetVisual all walk Elems in this order, so the element
			// positions must stay the same for reading and writing.
			Elems[6] = new TrashField(theVariables);
		}

		public override int Level
		{
			get { return 0; }
		}

		public override void Save(Stream PacketWriter)
		{
			if (Error.Length > 0)
			{
				// Writes the low 2 bytes of -1, which Load sees as a negative marker; for the
				// error "ab" the record starts with marker -1, then length 2, then the two ASCII
				// bytes.
				PacketWriter.Write(BitConverter.GetBytes(-1), 0, 2);
				byte[] data = System.Text.Encoding.ASCII.GetBytes(Error);
				PacketWriter.Write(BitConverter.GetBytes(data.Length), 0, 2);
				PacketWriter.Write(data, 0, data.Length);
			}
			else
			{
				PacketWriter.Write(BitConverter.GetBytes(1), 0, 2);
			}
			PacketWriter.WriteByte(PacketType);
	
			foreach (Element el in Elems)
				el.Save(PacketWriter);
		}

		/// <summary>
		/// Type holds the marker the caller has already read; on return it holds whatever type the
		/// last element left in it.
		/// </summary>
		public override bool Load(Stream PacketReader, ref short Type)
		{
			if (Math.Abs(Type) != 1) // else no proto1 packet
			{
				DataValid = false;
				return false;
			}

			if (Type < 0)
			{
				byte[] len = new byte[2];
				PacketReader.Read(len, 0, 2);
				int ErrorLen = BitConverter.ToInt16(len, 0);
				len = new byte[ErrorLen];
				// The length is read as a signed 16-bit value, matching the 2 bytes Save wrote,
				// and exactly that many ASCII bytes follow.
				PacketReader.Read(len, 0, ErrorLen);
				Error = System.Text.Encoding.ASCII.GetString(len);
			}
			else
				Error = "";

			byte[] data = new byte[3];
			PacketReader.Read(data, 0, 3);
			PacketType = data[0];
			bool found = false;
			// Bytes 1 and 2 of this header are the type handed to the first element.
			Type = BitConverter.ToInt16(data, 1);

			foreach (Element el in Elems)
			{
				// The |= operator still calls Load on every element after one succeeds, so each
				// element gets its turn to read from the stream.
				found |= el.Load(PacketReader, ref Type);
			}
			DataValid = found;
			return found;
		}

		public override void Reset()
		{
			DataValid = false;
			PacketType = 0;
			base.Reset();
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
			{
				data.TransportType = DataTransport.TransportTypes.Invalid;
				return data;
			}
			data.TransportType = DataTransport.TransportTypes.Group;
			data.ID = ID;
			data.Name = "PCI Express Packet Layer";
			data.Description = "";
			data.Value = "0";
			data.ValueDescription = null;
			data.Error = Error;
			data.ChildElems = new ArrayList(Elems.Length);

			foreach (Element el in Elems)
			{
				data.ChildElems.Add(el.GetVisual());
			}

			// Overwrites the layer of every node in the tree, children included, with 0.
			SetLayerNumber(data);

			return data;
		}

		private void SetLayerNumber(DataTransport data)
		{
			data.Layer = 0;
			if (data.ChildElems != null)
			{
				foreach (DataTransport child in data.ChildElems)
				{
					SetLayerNumber(child);
				}
			}
		}

		/// <summary>
		/// Returns true only when the condition value casts to 0; no other condition matches.
		/// </summary>
		public override bool Search(Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchConditions cond)
		{
			// for the moment the only defined cvondition is packets.numpackets()==0
			if ((int)cond.Value == 0) return true;
			return false;
		}

		public override bool Execute(byte[] data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			long dataleft = data.Length - DataPtr;
			// Clears the shared flags first so a previous packet's TLP, DLLP or payload state
			// cannot steer this packet's elements.
			TheVariables.Layer[0] = "PCI Express Packet Layer";
			TheVariables.CurrentLayer = 0;
			TheVariables.isCOM = false;
			TheVariables.isDLLP = false;
			TheVariables.isTLP = false;
			TheVariables.hasPayload = false;
			TheVariables.payloadLength = 0;
			TheVariables.PacketType = (byte)Variables.PACKET_TYPE.Unknown;

			foreach (Element el in Elems)
			{
				// Stops at the first element that reports completion, or as soon as DataPtr
				// reaches the end of data.
				if (el.Execute(data, mask, ref DataPtr, ignoreBufferUnderrun) || (data.Length == DataPtr)) break;
			}
			// DataPtr is unsigned but the difference is a long, so an element that advanced past
			// the end gives a negative count: 100 bytes with DataPtr at 104 leaves -4 and the
			// "Unexpected end of packet" message.
			dataleft = data.Length - DataPtr;

			// With underrun ignored, neither leftover nor missing data is reported.
			if (ignoreBufferUnderrun)
			{
				dataleft = 0;
			}

			Error = "";

			if (dataleft > 0)
			{
				Error += "Unexpected data after end of packet\n";
			}
			if (dataleft < 0)
			{
				Error += "Unexpected end of packet\n";
			}

			PacketType = (byte)TheVariables.PacketType;

			// Returns true whatever errors were recorded.
			return true;
		}
		public override string[] GetGlobalFields()
		{
			return new string[] {"Type","Address","Data"};
		}
		public override byte GetPacketType()
		{
			return PacketType;
		}
		public override string GetPacketTypeName(byte packetType)
		{
			// Raw values 8 and 15 get catch-all names for unrecognized TLP and DLLP types; any
			// value not listed yields null.
			switch((Variables.PACKET_TYPE)packetType)
			{
				case Variables.PACKET_TYPE.MemoryRead: return "Memory Read";
				case Variables.PACKET_TYPE.MemoryWrite: return "Memory Write";
				case Variables.PACKET_TYPE.IORead: return "I/O Read";
				case Variables.PACKET_TYPE.IOWrite: return "I/O Write";
				case Variables.PACKET_TYPE.ConfigRead: return "Config Read";
				case Variables.PACKET_TYPE.ConfigWrite: return "Config Write";
				case Variables.PACKET_TYPE.MessageRequest: return "Message Request";
				case Variables.PACKET_TYPE.Completion: return "Completion";
				case (Variables.PACKET_TYPE)8: return "unknown TLP type";

				case Variables.PACKET_TYPE.AckDLLP: return "ACK DLLP";
				case Variables.PACKET_TYPE.NakDLLP: return "NAK DLLP";
				case Variables.PACKET_TYPE.PowerManagementDLLP: return "Power Management DLLP";
				case Variables.PACKET_TYPE.VendorSpecificDLLP: return "Vendor specific DLLP";
				case Variables.PACKET_TYPE.FlowControlDLLP: return "Flow Control DLLP";
				case (Variables.PACKET_TYPE)15: return "unknown DLLP type";

				case Variables.PACKET_TYPE.SkipOrderedSet: return "Skip Ordered Set";
				case Variables.PACKET_TYPE.FTSOrderedSet: return "Fast Training Sequence";
				case Variables.PACKET_TYPE.TS1OrderedSet: return "TS1";
				case Variables.PACKET_TYPE.TS2OrderedSet: return "TS2";
				case Variables.PACKET_TYPE.ComplianceOrderedSet: return "Compliance Pattern";

				case Variables.PACKET_TYPE.Unknown: return "Unknown Packet";
			}

			return null;
		}

		public override bool IsValid { get { return DataValid; }}

	}

	#endregion
}
