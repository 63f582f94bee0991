/*
 * Decodes and stores the single QuaviNix layer as a fixed row of 14 elements. Execute runs
 * elements 0 to 12 over the packet bytes in order, and then always runs the trailing element. The
 * elements share one Variables object, through which they pass the packet type, the collected
 * errors and the error string. Save and Load write and read the same layout: a signed 2-byte tag
 * whose negative form means a length-prefixed ASCII error text follows, then a packet-type byte,
 * then each element's own record. GetVisual reports a decoded layer only when the last Load marked
 * it valid.
 */
using System;
using System.Collections;
using System.IO;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Layer 0 of Protocol QuaviNix
	/// </summary>
	public class Layer0 : Layer
	{
		/// <summary>
		/// Error text from the last Execute or Load; empty means no error, and Save writes the
		/// negative tag only when it is not empty.
		/// </summary>
		protected string Error;
		/// <summary>
		/// Only Load sets this true; Reset clears it and Execute leaves it as it is, so GetVisual
		/// reports Undefined until a Load succeeds.
		/// </summary>
		protected bool DataValid;
		protected byte PacketType;

		public override int Level
		{
			//	Layer 0 is the lowest supported
			get { return (0); }
		}

		public Layer0(Variables theVariables) : base (theVariables)
		{
			Error = "";
			PacketType = 0;
			this.Typ = 17683871969709195265;
			// Indexes 0 to 12 are decoded in order by Execute, index 13 is run separately after
			// them, and Save, Load and GetVisual walk all 14.
			Elems = new Element[14];
			DataValid = false;
			Elems[0] = new Layer0Elem0(theVariables);
			Elems[1] = new Layer0Elem1(theVariables);
			Elems[2] = new Layer0Elem2(theVariables);
			Elems[3] = new Layer0Elem3(theVariables);
			Elems[4] = new Layer0Elem4(theVariables);
			Elems[5] = new Layer0Elem5(theVariables);
			Elems[6] = new Layer0Elem6(theVariables);
			Elems[7] = new Layer0Elem7(theVariables);
			Elems[8] = new Layer0Elem8(theVariables);
			Elems[9] = new Layer0Elem9(theVariables);
			Elems[10] = new Layer0Elem10(theVariables);
			Elems[11] = new Layer0Elem11(theVariables);
			Elems[12] = new Layer0Elem12(theVariables);
			Elems[13] = new TrashField(theVariables);
		}

		public override void Save (Stream PacketWriter)
		{
			if (Error.Length > 0)
			{
				// The first two bytes of the int -1 read back as the short -1, which tells Load
				// that an error text follows; without an error the value 1 is written the same
				// way.
				PacketWriter.Write(BitConverter.GetBytes(-1), 0, 2);
				byte[] data_error = System.Text.Encoding.ASCII.GetBytes(Error);
				// The length prefix is the byte count as a 16-bit value, matching the ToInt16 read
				// in Load.
				PacketWriter.Write(BitConverter.GetBytes((short)data_error.Length), 0, 2);
				PacketWriter.Write(data_error, 0, data_error.Length);
			}
			else
				PacketWriter.Write(BitConverter.GetBytes(1), 0, 2);

			PacketWriter.WriteByte(PacketType);

			foreach (Element e in Elems)
				e.Save(PacketWriter);
		}

		public override bool Load (Stream PacketReader, ref short Type)
		{
			// Only the tags 1 and -1 are accepted; anything else marks the layer invalid without
			// reading further.
			if (Math.Abs(Type) != 1)
			{
				DataValid = false;
				return false;
			}
			byte[] data;
			int size;
			if (Type < 0)
			{
				data = new byte[2];
				PacketReader.Read(data, 0, 2);
				size = BitConverter.ToInt16(data, 0);
				data = new byte[size];
				PacketReader.Read(data, 0, size);
				Error = System.Text.Encoding.ASCII.GetString(data);
			}
			else
				Error = "";

			// Reads the packet-type byte plus the next two bytes, which become the type tag handed
			// by reference to the first element; each element's Load may change it before the next
			// element sees it.
			data = new byte[3];
			PacketReader.Read(data, 0, 3);
			PacketType = data[0];
			bool ret = false;
			Type = BitConverter.ToInt16(data, 1);
			foreach (Element e in Elems)
				ret |= e.Load(PacketReader, ref Type);
			this.DataValid = ret;
			return ret;
		}

		/// <summary>
		/// Sets all values of the layer to defaults
		/// </summary>
		public override void Reset()
		{
			this.DataValid = false;
			PacketType = 0;
			base.Reset ();
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();
			if (!DataValid)
				data.TransportType = DataTransport.TransportTypes.Undefined;
			else
			{
				data.TransportType = DataTransport.TransportTypes.layer;
				data.ID = Typ;
				data.Name = "QuaviNix Layer";
				data.Description = "";
				data.Value = "0";
				data.ValueDescription = null;
				data.Error = Error;
				data.ChildElems = new ArrayList(Elems.Length);
				foreach (Element e in Elems)
					data.ChildElems.Add(e.GetVisual());

				// Stamps layer 0 on this node and, recursively, on every child node the elements
				// returned.
				SetLayerNumber(data);
			}
			return data;
		}

		private void SetLayerNumber(DataTransport data)
		{
			data.Layer = 0;
			if (data.ChildElems != null)
				foreach (DataTransport d in data.ChildElems)
					SetLayerNumber(d);
		}

		public override bool Search (SearchConditions cond)
		{
			// A layer search matches only when the condition asks for layer number 0.
			if ((int)cond.Value == 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Processes one packet
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="mask">Variables if used in this layer.</param>
		/// <param name="DataPtr">pointer to current position in data array. Store pointer in case of reading error or empty buffer.</param>
		/// <param name="ignoreBufferUnderrun">if true, forces method to accept fields with DataLeft  &lt; 0. Used only for testing purposes of protocol developers</param>
		/// <returns>false only if end of array (end of Data stream) reached before packet has ended</returns>
		public override bool Execute(byte[] data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			int DataLeft = data.Length - DataPtr;

			// SerialProtocolSuite specific settings
			this.TheVariables.Layer[0] = "QuaviNix Layer";
			TheVariables.CurrentLayer = 0;

			// Decoding proceeds only when the input device given to SetVariables equals the
			// protocol name that ProcessPacket stores in Protocol[0]; otherwise nothing is
			// consumed and DataPtr stays put.
			if (!(TheVariables.DataInputDevice == TheVariables.Protocol[0].ToString()))
				return false;

			// Default packet type 100 ("Request behavior"); elements may overwrite it before it is
			// copied into PacketType at the end.
			TheVariables.PacketType = 100;

			// Fresh error list for this packet; the Errors element at index 12 joins whatever
			// entries it holds into ErrorString.
			TheVariables.ErrorVariable = new ArrayList(2);

			for (int i = 0; i < 13; i++)
			{
				// An element returning true ends the run early; the loop also stops once DataPtr
				// has moved past the end of the data.
				if (Elems[i].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun))
					break;
				if (data.Length < DataPtr)  // buffer underrun
					break;
			}

			// When DataPtr overshot the buffer, the trailing element is handed only the overshoot
			// (length 10 and DataPtr 13 give it 3), and the length is added back afterwards so the
			// caller still sees the position past the end.
			if (data.Length < DataPtr)
			{
				DataPtr = DataPtr - data.Length;
				Elems[13].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);
				DataPtr = DataPtr + data.Length;
			}
			else
				Elems[13].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);

			DataLeft = data.Length;
			Error = "";
			// Error takes the comma-joined list built by the Errors element, followed by a
			// newline, and only when some element recorded an error.
			if (TheVariables.ErrorVariable.Count > 0)
				Error += TheVariables.ErrorString + "\n";
			PacketType = TheVariables.PacketType;
			return true;
		}

		public override string[] GetGlobalFields()
		{
			// MyProtocol offers these names after "Packet No" and "Timestamp"; "Errors" is the key
			// under which the index 12 element registers itself.
			string[] names = new string[] {"Chunk Length Of Payload",
										  "Repeat",
										  "Automatic Tag",
										  "Errors",
			                               };
			return names;
		}

		public override byte GetPacketType()
		{
			return PacketType;
		}


		public override string GetPacketTypeName(byte packetType)
		{
			// Only packet type 100 has a name; any other value gives null.
			switch (packetType)
			{
				case 100:
					return "Request behavior";
			}
			return null;
		}

		public override bool IsValid
		{
			get
			{
				return DataValid;
			}
		}
	}
}
