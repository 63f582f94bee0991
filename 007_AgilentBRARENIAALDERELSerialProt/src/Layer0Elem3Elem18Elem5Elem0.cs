/*
 * Group that decodes a composite "Completer ID" from three child elements and keeps a 32-bit copy
 * of it for display, search and persistence. Execute runs the children over a shared data pointer
 * and, if they consumed data, takes the value from the shared CompID variable. Save and Load write
 * and read, in the same order, a tagged record holding an optional error text, that value and then
 * the children's records. DataValid is set by Execute or Load and cleared by Reset, and it gates
 * Save, GetVisual, Search and GetValue.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;



namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem5Elem0: Group
	{
		public Layer0Elem3Elem18Elem5Elem0(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863272ul;
			DataValid = false;
			displayType = ProtocolInterface.DisplayTypes.BINARY;
			Error = "";

			
			Elems = new Element[3];
			Elems[0] = new Layer0Elem3Elem18Elem5Elem0Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem18Elem5Elem0Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem18Elem5Elem0Elem2(theVariables);
		}
			
		/// <summary>
		/// Walks element IDs in order. Passing ulong.MaxValue asks for the first valid ID, which is
		/// this group's own when it holds data. Otherwise the children are asked in turn and the
		/// first answer other than MaxValue wins; MaxValue means none was found.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			if ((ID == ulong.MaxValue) && DataValid)
				return this.ID; 
			else
			{
				// When the caller's ID is this group, it is reset to MaxValue so the next valid
				// child reports itself. For example, passing this.ID returns the ID of the first
				// child that holds data.
				if (ID == this.ID)
					ID = ulong.MaxValue;

				ulong retID = ulong.MaxValue;
				foreach(Element el in Elems)
				{
					retID = el.GetNextID(ref ID);
					if (retID != ulong.MaxValue)
					{
						break;
					}
				}
				return retID;
			}
		}

		private string Error;			
		private uint FieldData;
		
		private bool DataValid;
		/// <summary>
		/// Runs the children from the current pointer. A child that returns true is passed up at
		/// once, which leaves DataValid and FieldData untouched.
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			int TempPtr = DataPtr;
			foreach(Element el in Elems)
				if (el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			
			// Data counts as present only if the children moved the pointer. When nothing was
			// consumed, the group is marked invalid.
			if (TempPtr != DataPtr)
			{
				DataValid = true;
				// The value comes from the shared CompID variable as it stands after the children
				// ran, not from bytes read here.
				FieldData = (uint)TheVariables.CompID;
			}
			else
				DataValid = false;
			
			Error = "";
			return false;
		}

		/// <summary>
		/// Writes nothing when the group is invalid. The record is a 2-byte tag, then FieldData in
		/// 4 bytes, then the three children's records in order. The tag is 171, or -171 when an
		/// error text follows as a 2-byte length plus ASCII bytes.
		/// </summary>
		public override void Save(System.IO.Stream PacketWriter)
		{
			if (DataValid)
			{
				if (Error.Length >0)
				{
					// Only the first two bytes of each BitConverter result are written. Load reads
					// them back with ToInt16, so the tag and the text length must fit in 16 bits.
					PacketWriter.Write(BitConverter.GetBytes(171 * (-1)), 0, 2);
					byte[] strData = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(strData.Length), 0, 2);
					PacketWriter.Write(strData, 0, strData.Length);
				}
				else
					PacketWriter.Write(BitConverter.GetBytes(171), 0, 2);

				PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, Marshal.SizeOf(FieldData));
				Elems[0].Save(PacketWriter);
				Elems[1].Save(PacketWriter);
				Elems[2].Save(PacketWriter);
			}		
		}

		public override void Reset()
		{
			base.Reset();
			DataValid = false;
		}
		
		/// <summary>
		/// Accepts only a record tagged 171 or -171 and returns false without reading anything
		/// otherwise. The read order mirrors Save.
		/// </summary>
		public override bool Load(System.IO.Stream PacketReader, ref short Type)
		{
			if (Math.Abs(Type) != 171)
				return false;
			else
			{
				byte[] buffer;
				int strLength;
				if (Type <0)
				{
					buffer = new byte[2];
					PacketReader.Read(buffer, 0, 2);
					strLength = BitConverter.ToInt16(buffer,0);
					buffer = new byte [strLength];
					PacketReader.Read(buffer, 0, strLength);
					Error = Encoding.ASCII.GetString(buffer);
				}
				else
					Error = "";

				buffer = new byte[4];
				PacketReader.Read(buffer, 0, 4);
				FieldData = BitConverter.ToUInt32(buffer,0);
				bool success = false;
				// Reads the next record's tag into Type and hands it to each child in turn by ref.
				// Each child can then consume its own record and pass on the following tag.
				PacketReader.Read(buffer, 0, 2);
				Type = BitConverter.ToInt16(buffer,0);
				success |= Elems[0].Load(PacketReader, ref Type);
				success |= Elems[1].Load(PacketReader, ref Type);
				success |= Elems[2].Load(PacketReader, ref Type);
				// The group counts as valid if any child loaded, whatever its own FieldData holds.
				DataValid = success;
				return success;
			}
		}
		
		/// <summary>
		/// When valid, shows the value as a 16-bit field in the current display format, with the
		/// three children's visuals as its children. Otherwise the node is returned hidden.
		/// </summary>
		public override DataTransport GetVisual()
		{
			DataTransport retVal = new DataTransport();
			retVal.ID = 8473285500738863272ul;
			retVal.Name = "Completer ID";
			retVal.Description = "";
			if (DataValid)
			{
				retVal.TransportType = DataTransport.TransportTypes.Group;
				retVal.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
				retVal.ValueDescription = null;
				retVal.Error = "";
				retVal.ChildElems = new System.Collections.ArrayList();
				retVal.ChildElems.Add(Elems[0].GetVisual());
				retVal.ChildElems.Add(Elems[1].GetVisual());
				retVal.ChildElems.Add(Elems[2].GetVisual());
			}
			else
				retVal.TransportType = DataTransport.TransportTypes.HiddenElement;
			return retVal;
		}

		public override void  FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Completer ID", this);
			base.FillElementList(ElementList);
		}
		/// <summary>
		/// Matches only when the data is valid and the condition value is a boxed ulong. FieldData
		/// is widened and compared unsigned, the condition's sign is not applied, and any other
		/// search type yields false.
		/// </summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (DataValid && cond.Value is ulong)
			{
				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.EQUAL:
						if (FieldData == (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LESS_EQUAL:
						if (FieldData <= (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LESS:
						if (FieldData < (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GREATER_EQUAL:
						if (FieldData >= (ulong) cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GREATER:
						if (FieldData > (ulong) cond.Value)
							return true;
						break;
				}
			}

			return false;
		}
		public override string GetValue()
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			else
				return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			// Declares the field as LONG, accepting any value from 0 to 0xFFFFFFFF, the full uint
			// range.
			return new ProtocolInterface.FieldInformation { FieldType = ProtocolInterface.FieldTypes.LONG, Variability = ProtocolInterface.FieldVariability.CONTINUOUS, SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DECIMAL}, MinValue = 0, MaxValue = 0xFFFFFFFF };
		}


		public override ProtocolInterface.DisplayTypes DisplayFormat
		{
			get
			{
				return displayType;
			}
			set
			{
				displayType = value;
			}
		}

		private ProtocolInterface.DisplayTypes displayType;
		public override bool IsValid
		{
			get
			{
				return DataValid;
			}
		}
	}
}
