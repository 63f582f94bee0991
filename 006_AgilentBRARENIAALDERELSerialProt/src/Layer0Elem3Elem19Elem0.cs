/*
 * Builds a composite completer-ID value from three child elements that share TheVariables. Execute
 * runs the children in Elems order. Elems[1] and Elems[2] OR their bits into TheVariables.CompID:
 * the 5-bit field is shifted left by 3 and the 3-bit field is not shifted. If the data pointer has
 * moved afterwards, the group copies CompID into FieldData and marks itself valid. Save and Load
 * write and read a tag, an optional error string, the 4-byte FieldData and then each child's
 * record, so the two must keep the same order. GetVisual, GetValue and Search work on the copied
 * FieldData, not on the children.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem0 : Agilent.BRARENIA.Summit.Protocol.Group
	{
		/// <summary>
		/// Execute clears it and, within this class, only Load sets it to something non-empty; a
		/// non-empty value makes Save write the negative tag and the string.
		/// </summary>
		private string Error;
		/// <summary>
		/// A snapshot of TheVariables.CompID taken after Execute consumed data, or the 4 bytes read
		/// by Load.
		/// </summary>
		private uint FieldData;
		/// <summary>
		/// True when the last Execute moved the data pointer or the last Load got any child record;
		/// Save writes nothing while it is false.
		/// </summary>
		private bool DataValid;
		private ProtocolInterface.DisplayTypes displayType;

		public Layer0Elem3Elem19Elem0(Variables theVariables) : base(theVariables)
		{
			// The same constant that GetVisual reports as the group's ID.
			this.Typ = 0x75972845000100b3;
			DataValid = false;
			displayType = ProtocolInterface.DisplayTypes.INTEGER;
			Error = "";
			// Execute, GetNextID, Save, Load and GetVisual all walk the children in this order,
			// and Load expects their records in exactly this order.
			Elems = new Agilent.BRARENIA.Summit.Protocol.Element[3];
			Elems[0] = (new Layer0Elem3Elem19Elem0Elem0(theVariables));
			Elems[1] = (new Layer0Elem3Elem19Elem0Elem1(theVariables));
			Elems[2] = (new Layer0Elem3Elem19Elem0Elem2(theVariables));
		}

		/// <summary>
		/// Walks IDs depth-first. A caller starting from ulong.MaxValue gets this group's ID first
		/// when it holds data. A caller passing that ID back has its cursor reset to MaxValue
		/// before the children are asked. Otherwise the first child that returns something other
		/// than MaxValue decides the result.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			if ((ID == ulong.MaxValue) && DataValid)
				return this.ID;
			if (ID == this.ID)
				ID = ulong.MaxValue;
			// MaxValue means nothing was found, and it is also the result when no child yields an
			// ID.
			ulong result = ulong.MaxValue;
			foreach (Agilent.BRARENIA.Summit.Protocol.Element e in Elems)
			{
				result = e.GetNextID(ref ID);
				if (result != ulong.MaxValue)
					break;
			}
			return result;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// The start pointer is kept so that any data consumed by the children counts as data
			// for this group.
			long oldDataPtr = DataPtr;
			foreach (Agilent.BRARENIA.Summit.Protocol.Element e in Elems)
			{
				// A true result from a child ends Execute at once and leaves DataValid, FieldData
				// and Error as they were.
				if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			}
			if (oldDataPtr != DataPtr)
			{
				DataValid = true;
				// CompID now holds the bits the children ORed in. For example, device 3 (3 << 3 =
				// 24) and function 2 give 26 (0x1A) in the low byte, plus whatever Elems[0] adds.
				FieldData = TheVariables.CompID;
			}
			else
				DataValid = false;
			Error = "";
			return false;
		}

		public override void Save(Stream PacketWriter)
		{
			// An invalid group writes no record at all, not even a tag.
			if (!DataValid)
				return;
			if (Error.Length > 0)
			{
				// A negative tag marks a saved error string. Bytes 0..1 of -182 are its low short,
				// which Load reads back as -182.
				PacketWriter.Write(BitConverter.GetBytes(-182), 0, 2);
				byte[] arrayError = System.Text.Encoding.ASCII.GetBytes(Error);
				// Only the low two bytes of the length are written, and Load reads them back with
				// ToInt16, so the length must stay below 32768.
				PacketWriter.Write(BitConverter.GetBytes((int) arrayError.Length), 0, 2);
				PacketWriter.Write(arrayError, 0, arrayError.Length);
			}
			else
				PacketWriter.Write(BitConverter.GetBytes((short) 182), 0, 2);
			// Marshal.SizeOf of a uint is 4, which matches the 4 bytes Load reads.
			PacketWriter.Write(BitConverter.GetBytes((uint) FieldData), 0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));
			Elems[0].Save(PacketWriter);
			Elems[1].Save(PacketWriter);
			Elems[2].Save(PacketWriter);
		}

		public override void Reset()
		{
			base.Reset();
			// DataValid belongs to this class, so it is cleared here in addition to base.Reset.
			DataValid = false;
		}

		public override bool Load(Stream PacketReader, ref short Type)
		{
			// Type is the tag the caller has already read, and either sign of 182 is accepted. A
			// Type of short.MinValue makes Math.Abs throw OverflowException.
			if (Math.Abs(Type) != 182)
				return false;
			if (Type < 0)
			{
				byte[] arrayError = new byte[2];
				PacketReader.Read(arrayError, 0, 2);
				int lenError = BitConverter.ToInt16(arrayError, 0);
				arrayError = new byte[lenError];
				PacketReader.Read(arrayError, 0, lenError);
				Error = (System.Text.Encoding.ASCII.GetString(arrayError));
			}
			else
				Error = "";
			// This 4-byte buffer is reused just below for the 2-byte tag of the first child
			// record.
			byte[] array = new byte[4];
			PacketReader.Read(array, 0, 4);
			FieldData = BitConverter.ToUInt32(array, 0);
			bool result = false;
			// The next tag is read into the first 2 bytes of the buffer. The ref Type is then
			// shared by the three children in Save's order, so whatever tag one child leaves in it
			// is what the next child sees.
			PacketReader.Read(array, 0, 2);
			Type = BitConverter.ToInt16(array, 0);
			result |= Elems[0].Load(PacketReader, ref Type);
			result |= Elems[1].Load(PacketReader, ref Type);
			result |= Elems[2].Load(PacketReader, ref Type);
			// The group counts as valid if any child loads, even when the others do not.
			DataValid = result;
			return result;
		}

		public override Agilent.BRARENIA.Summit.Protocol.DataTransport GetVisual()
		{
			Agilent.BRARENIA.Summit.Protocol.DataTransport result = new Agilent.BRARENIA.Summit.Protocol.DataTransport();
			result.ID = 0x75972845000100b3;
			result.Name = "Completer ID";
			result.Description = "";
			if (!this.DataValid)
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.INVALID;
			else
			{
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.ABSTRACT;
				// The value is formatted at width 16 with no mask, in the current DisplayFormat.
				result.Value = GlobalFunctions.StringFromField((long) FieldData, 16, null, displayType);
				result.ValueDescription = null;
				result.Error = "";
				// Child entries are added in Elems order whether or not each child holds data;
				// Elems[1] and Elems[2] return an INVALID entry when they have none.
				result.ChildElems = new ArrayList();
				result.ChildElems.Add(Elems[0].GetVisual());
				result.ChildElems.Add(Elems[1].GetVisual());
				result.ChildElems.Add(Elems[2].GetVisual());
			}
			return result;
		}

		public override void FillElementList(Agilent.BRARENIA.Summit.Protocol.ObjectHashTable ElementList)
		{
			// The group registers itself under its display name, then lets the base class add the
			// rest.
			ElementList.Add("Completer ID", this);
			base.FillElementList(ElementList);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			// Unlike the child fields, this ignores cond.Sign and cond.ValueID, and any condition
			// type not listed returns false.
			if (DataValid && cond.Value is ulong)
			{
				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.EQ:
						// The condition value is cast straight to ulong, with no sign handling.
						if (this.FieldData == (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LTEQ:
						if (this.FieldData <= (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LT:
						if (this.FieldData < (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GTEQ:
						if (this.FieldData >= (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GT:
						if (this.FieldData > (ulong) cond.Value)
							return true;
						break;
				}
			}
			return false;
		}

		public override string GetValue()
		{
			// Uses the same formatting as GetVisual; null means no data.
			if (this.DataValid)
				return GlobalFunctions.StringFromField((long) this.FieldData, 16, null, displayType);
			return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation f = new ProtocolInterface.FieldInformation();
			f.FieldType = ProtocolInterface.FieldTypes.BOOLGROUP;
			f.Variability = ProtocolInterface.FieldVariability.LIST;
			f.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.INTEGER, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
			f.MinValue = 0;
			// The range covers the whole uint FieldData, wider than the 16-bit display width.
			f.MaxValue = uint.MaxValue;
			return f;
		}

		/// <summary>
		/// Changing the format affects later GetVisual and GetValue calls only; the stored
		/// FieldData does not change.
		/// </summary>
		public override ProtocolInterface.DisplayTypes DisplayFormat
		{
			get
			{
				return this.displayType;
			}
			set
			{
				this.displayType = value;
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
