using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Group for the requester identifier; it runs its three child elements in order and keeps the
	/// value taken from TheVariables.ReqID once they have consumed data.
	/// </summary>
	public class Layer0Elem3Elem17Elem0 : Group
	{
		private string Error;
		private uint FieldData;
		private bool DataValid = false;
		private ProtocolInterface.DisplayTypes displayType = ProtocolInterface.DisplayTypes.DEC_unsigned;
		
		// Constructor
		public Layer0Elem3Elem17Elem0(Variables theVariables) : base(theVariables)
		{
			Typ = 8473285500738797678;
			Error = "";
			Elems = new Element[3];
			Elems[0] = new Layer0Elem3Elem17Elem0Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem17Elem0Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem17Elem0Elem2(theVariables);
		}
		
		// find the next valid ID after the given one
		public override ulong GetNextID(ref ulong ID) 
		{
			// An incoming ID of ulong.MaxValue means start from the beginning, so a valid group
			// reports its own ID first.
			if(ID == ulong.MaxValue && DataValid) 
				return this.ID;
			// Once our own ID has been passed, the search restarts from the first child so the
			// next ID comes from inside this group.
			if(ID == this.ID) 
				ID = ulong.MaxValue;
			
			ulong retVal = ulong.MaxValue;
			foreach(Element ele in Elems) 
			{
				retVal = ele.GetNextID(ref ID);
				if(retVal != ulong.MaxValue) 
					return retVal;
			}
			// ulong.MaxValue here means none of the children holds a valid ID after the given one.
			return retVal;
		}
		
		// execute this group
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) 
		{
			uint OldDataPtr = DataPtr;
			// execute all elements, stop at the first one that failed
			foreach(Element ele in Elems) 
			{
				// A true return from a child signals an error, so the group stops at once and
				// leaves DataValid unchanged.
				if (ele.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
				{
					return true;
				}
			}
			// The group counts as valid only if at least one child advanced DataPtr; if nothing
			// was consumed it is marked invalid.
			if (OldDataPtr != DataPtr) 
			{
				DataValid = true;
				// FieldData is read after the children run, so it holds whatever ReqID they left
				// in TheVariables.
				FieldData = TheVariables.ReqID;
			}
			else
			{
				DataValid = false;
			}

			Error = "";
			return false;
		}
		
		// save yourself to write stream
		public override void Save(System.IO.Stream PacketWriter) 
		{
			// An invalid group writes nothing, so Load is never asked to read a record for it.
			if (!DataValid) return;

			if (Error.Length > 0)
			{
				// A negative type code marks a record followed by an error string; the two bytes
				// at offset 0 of the little-endian -113 are its low short.
				PacketWriter.Write(BitConverter.GetBytes(-113), 0, 2);
				byte[] tmp = System.Text.Encoding.ASCII.GetBytes(Error);
				// The length is stored as two bytes, so error strings longer than 32767 bytes
				// would not read back correctly.
				PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
				PacketWriter.Write(tmp, 0, tmp.Length);
			}
			else 
			{
				PacketWriter.Write(BitConverter.GetBytes(113), 0, 2);
			}
			// Marshal.SizeOf of a uint is 4, which matches the four bytes Load reads back.
			PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));
			// Children must be saved in the same order that Load reads them.
			Elems[0].Save(PacketWriter);
			Elems[1].Save(PacketWriter);
			Elems[2].Save(PacketWriter);
		}
		
		// reset the group
		public override void Reset()
		{
			base.Reset();
			DataValid = false;
		}
		
		// load yourself from read stream
		// return correct = true
		// if not try to reinit myelf to the state at the beginning of reading the packet,
		// and return false
		public override bool Load(System.IO.Stream PacketReader, ref short Type) 
		{
			// Only records tagged 113 or -113 belong to this group; any other type is left for
			// another element.
			if (Math.Abs(Type) != 113) return false;
			if (Type < 0) 
			{ // there is an error string
				byte[] tmp = new byte[2];
				PacketReader.Read(tmp, 0, 2);
				// Error length is read as a signed 16-bit value, mirroring the two bytes Save
				// writes.
				int len = BitConverter.ToInt16(tmp, 0);
				tmp = new byte[len];
				PacketReader.Read(tmp, 0, len);
				Error = System.Text.Encoding.ASCII.GetString(tmp);
			}
			else 
			{
				Error = "";
			}
			// Load yourself, else
			byte[] by = new byte[4];
			PacketReader.Read(by, 0, 4);
			FieldData = BitConverter.ToUInt32(by, 0);
			bool targetValid = false;
			// The next record's type is read here and passed by ref, so each child can check
			// whether the record is its own.
			PacketReader.Read(by, 0, 2);
			Type = BitConverter.ToInt16(by, 0);
			targetValid |= Elems[0].Load(PacketReader, ref Type);
			targetValid |= Elems[1].Load(PacketReader, ref Type);
			targetValid |= Elems[2].Load(PacketReader, ref Type);
			// The group is valid if any child loaded, even when others did not.
			DataValid = targetValid;
			return targetValid;
		}
		
		// return visual description as DataTransport
		public override DataTransport GetVisual() 
		{
			DataTransport retVal = new DataTransport();
			retVal.ID = Typ;
			retVal.Name = "Requester ID";
			retVal.Description = "";
			if (!DataValid) 
			{
				retVal.TransportType = DataTransport.TransportTypes.NOTROOT;
			}	
			else 
			{
				retVal.TransportType = DataTransport.TransportTypes.GROUP;
				// The requester identifier is always shown as a 16-bit field, whatever its stored
				// width.
				retVal.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
				retVal.ValueDescription = null;
				retVal.Error = "";
				retVal.ChildElems = new System.Collections.ArrayList();
				retVal.ChildElems.Add(Elems[0].GetVisual());
				retVal.ChildElems.Add(Elems[1].GetVisual());
				retVal.ChildElems.Add(Elems[2].GetVisual());
			}
			return retVal;
		}
		
		// fill in the ElementList
		public override void FillElementList(ObjectHashTable ElementList) 
		{
			ElementList.Add("Requester ID", this);
			base.FillElementList(ElementList);
		}
		
		// search element by value
		// only search in Data, not in ChildElems
		public override bool Search(ProtocolInterface.SearchConditions cond) 
		{
			if (DataValid) 
			{
				if (!(cond.Value is ulong))
					return false;
				switch(cond.Type) 
				{
					case ProtocolInterface.SearchType.EQUAL:
						// cond.Value has been checked above to be a boxed ulong, as the child
						// fields do.
						if(FieldData == (ulong)cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LEQUAL:
						if(FieldData <= (ulong)cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.LESS:
						if(FieldData < (ulong)cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GEQUAL:
						if(FieldData >= (ulong)cond.Value)
							return true;
						break;
					case ProtocolInterface.SearchType.GREATER:
						if(FieldData > (ulong)cond.Value)
							return true;
						break;
				}
			}
			return false;
		}
		
		// get as string, for variables and numbers this would be the value,
		// for others name and value
		public override string GetValue()
		{
			if (DataValid) 
			{
				return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			}
			return null;
		}
		
		// return the type of the field
		public override ProtocolInterface.FieldInformation GetFieldType() 
		{
			ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
			retVal.FieldType = ProtocolInterface.FieldTypes.INFO;
			retVal.Variability = ProtocolInterface.FieldVariability.CHECKSUM;
			retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
				ProtocolInterface.DisplayTypes.DEC_unsigned,
				ProtocolInterface.DisplayTypes.HEX,
				ProtocolInterface.DisplayTypes.BIN
												  };
			retVal.MinValue = 0;
			retVal.MaxValue = (ulong)System.UInt32.MaxValue;

			return retVal;
		}
		
		public override bool IsValid 
		{
			get 
			{
				return DataValid;
			}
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
		
	}
}
