/*
 * Parses, stores and displays the top protocol layer, which owns 14 child elements: 13 parsing
 * elements followed by a trailing TrashField. Execute runs the elements over a byte buffer and
 * keeps the error text and packet type they leave in the shared Variables. Save writes a status
 * short, any error text, the packet type and then each element, and Load reads them back in the
 * same order. GetVisual builds a display tree whose every node is tagged layer 0.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0 : Layer
	{
		protected string Error;
		protected bool DataValid;
		protected byte PacketType;

		public Layer0(Variables theVariables) : base(theVariables)
		{
			Error = "";
			PacketType = 0;

			Typ = 0xD60C079300010001;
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

		public override int Level { get { return 0; } }

		public override void Save(Stream PacketWriter)
		{
			if(Error.Length > 0)
			{
				// A status of -1 means error text follows, and 1 means none; Load accepts only
				// these two values.
				PacketWriter.Write(BitConverter.GetBytes((short)-1), 0, sizeof(short));
				byte[] tmp = Encoding.ASCII.GetBytes(Error);
				// Writes only the first two bytes of the four-byte int length, which matches the
				// short that Load reads back.
				PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, sizeof(short));
				PacketWriter.Write(tmp, 0, tmp.Length);
			}
			else
			{
				PacketWriter.Write(BitConverter.GetBytes((short)1), 0, sizeof(short));
			}

			PacketWriter.WriteByte(PacketType);
			
			foreach(Element elem in Elems)
			{
				elem.Save(PacketWriter);
			}
		}

		/// <summary>
		/// Type holds the status short read before this call; any magnitude other than 1 rejects
		/// the record.
		/// </summary>
		public override bool Load(Stream PacketReader, ref short Type)
		{
			if(Math.Abs(Type) != 1)
			{
				DataValid = false;
				return false;
			}
			byte[] tmp;
			if(Type < 0)
			{
				tmp = new byte[sizeof(short)];
				PacketReader.Read(tmp, 0, sizeof(short));
				int errlen = BitConverter.ToInt16(tmp, 0);
				tmp = new byte[errlen];
				PacketReader.Read(tmp, 0, errlen);
				Error = Encoding.ASCII.GetString(tmp);
			}
			else
			{
				Error = "";
			}
			// Reads the packet-type byte plus a short that is passed by ref into the first element
			// as its type tag; each element may update it for the next one.
			tmp = new byte[sizeof(byte)+sizeof(short)];
			PacketReader.Read(tmp, 0, sizeof(byte)+sizeof(short));
			PacketType = tmp[0];
			bool Load = false;
			Type = BitConverter.ToInt16(tmp, 1);
			foreach(Element elem in Elems)
			{
				Load |= elem.Load(PacketReader, ref Type);
			}

			// The layer counts as valid if at least one element loaded.
			DataValid = Load;
			return Load;
			
		}

		public override void Reset()
		{
			DataValid = false;
			PacketType = 0;
			base.Reset();
		}

		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();
			if(!DataValid)
			{
				dt.TransportType = DataTransport.TransportTypes.Invalid;
				return dt;
			}
			dt.TransportType = DataTransport.TransportTypes.Protocol;


			dt.ID = 0xD60C079300010001;
			dt.Name = "VelbeVio Layer";
			dt.Description = "";
			dt.Value = "0";
			dt.ValueDescription = null;

			dt.Error = Error;

			dt.ChildElems = new ArrayList(Elems.Length);
			foreach(Element elem in Elems)
			{
				dt.ChildElems.Add(elem.GetVisual());
			}

			SetLayerNumber(dt);

			return dt;
		}

		private void SetLayerNumber(DataTransport data)
		{
			data.Layer = 0;
			if(data.ChildElems != null)
			{
				foreach(DataTransport dt in data.ChildElems)
				{
					SetLayerNumber((DataTransport)dt);
				}
			}
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			// Matches only when the searched value converts to 0.
			if((int)cond.Value == 0) return true; // Assume search is always for this layer
			return false;
		}



		public override bool Execute(byte[] data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			TheVariables.Layer[0] = "VelbeVio Layer";
			TheVariables.CurrentLayer = 0;

			if(TheVariables.DataInputDevice != TheVariables.Protocol[0].ToString())
				return false;

			// Default packet type; elements may change TheVariables.PacketType while they run, and
			// the final value is copied at the end.
			TheVariables.PacketType = 0x7;  // Completion

			// A fresh error list for each run, so errors from an earlier packet are never carried
			// over.
			TheVariables.ErrorVariable = new ArrayList(2);
			// run normal layer parsing
			for(int i = 0; i < 13; ++i)
			{
				// Stops at the first element that reports true, or once DataPtr has passed the end
				// of the buffer.
				if(Elems[i].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun))
					break;
				else if(data.Length < DataPtr)
					break;
			}

			// When DataPtr has run past the buffer, the trash field runs on the overshoot and
			// DataPtr is then restored; for example, with a length of 10 and DataPtr 12, it runs
			// with 2 and comes back as 12.
			if(data.Length < DataPtr)
			{
				DataPtr -= data.Length;
				Elems[13].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);
				DataPtr += data.Length;
			}
			else
				Elems[13].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);

			Error = "";

			// ErrorString is filled in by element 12, which joins the collected errors.
			if(TheVariables.ErrorVariable.Count > 0)
				Error += TheVariables.ErrorString + "\n";

			PacketType = TheVariables.PacketType;

			return true;
		}

		public override string[] GetGlobalFields()
		{
			string[] ret = new string[2];
			ret[0] = "Completion Status";
			ret[1] = "Errors";
			return ret;
		}

		public override byte GetPacketType()
		{
			return this.PacketType;
		}

		public override string GetPacketTypeName(byte packetType)
		{
			switch(packetType)
			{
				case 0x7:
					return "Completion";
				default:
				    return null;
			}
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
