using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Four-bit last double-word byte enable field, shown in binary by default.
	/// </summary>
	public class Layer0Elem3Elem17Elem2 : Field
	{
		protected uint FieldData = 0;
		public Layer0Elem3Elem17Elem2(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BIN;
		}
		
		// virtual methods overridden from Field
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		}
		
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool retVal = true;
			return retVal;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string retVal = "";
			// When TypeB is above 2 this field must be zero, and any other value adds an error
			// line.
			if ((TheVariables.TypeB > 2) && (FieldData != 0))
			{
				retVal += "Value must be 0\n"; 
			}
			return retVal;
		}
		
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 65535;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// Always 4 bits wide, independent of the data left.
			return 4;
		}
		
		// end: virtual methods overridden from Field
		
		// execute the field
		// return true, if an error occured, false if ok
		// advance the DataPtr to the next field
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) 
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		
		// save yourself to write stream
		public override void Save(System.IO.Stream packetWriter) 
		{
			// Type code 118 must match the code used in Load.
			SaveGeneric(packetWriter, 118, FieldData, 1);
		}
		
		// load yourself from read stream
		// return correct = true
		// if not try to reinit myself to the state at the beginning of reading the packet,
		// and return false
		// Type holds actual type of packet, so specialized elements know they do not have
		// to load themselves and may return without doing anything
		public override bool Load(System.IO.Stream packetReader, ref short type) 
		{
			return LoadGeneric(packetReader, ref type, 118, ref FieldData, 1);
		}
		
		// return visual description as DataTransport
		public override DataTransport GetVisual() 
		{
			DataTransport retVal = new DataTransport();
			if (!DataValid) 
			{
				retVal.TransportType = DataTransport.TransportTypes.NOTROOT;
			}	
			else 
			{
				retVal.ID = 8473285500738797683;
				retVal.Name = "Last DW BE";
				retVal.Description = "";
				retVal.TransportType = DataTransport.TransportTypes.PRIMITIVE;
				retVal.Error = Error;
				retVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				retVal.ValueDescription = "";
				retVal.ChildElems = null;
			}
			return retVal;
		}
		
		// get as string, for variables and numbers this would be the value,
		// for others name and value
		public override string GetValue()
		{
			if (DataValid) 
			{
				string valueName = "";
				if (valueName != "")
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valueName + ")";
				else
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			return null;
		}

		// get as string in the given display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid) 
			{
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			}
			return null;
		}

		// return the type of the field
		// lot of reuse possibilities here
		public override ProtocolInterface.FieldInformation GetFieldType() 
		{
			ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
			retVal.FieldType = ProtocolInterface.FieldTypes.NUMBER;
			retVal.Variability = ProtocolInterface.FieldVariability.NOT_CHANGEABLE;
			// find out the length
			int numBits = 0;
			// Reported length is at least 4 bits even if Length is shorter.
			retVal.Length = (ushort)Math.Max(Length, 4);
			numBits += 1;
			retVal.MinValue = 0;
			// 2^4 - 1 = 15, the largest 4-bit value.
			retVal.MaxValue = (ulong)Math.Pow((double)2, (double)4) - 1;
			retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
				ProtocolInterface.DisplayTypes.DEC_unsigned,
				ProtocolInterface.DisplayTypes.HEX,
				ProtocolInterface.DisplayTypes.BIN
												  };
			return retVal;
		}
		
		// fill in the ElementList
		public override void FillElementList(ObjectHashTable ElementList) 
		{
			ElementList.Add("Last DW BE", this);
		}
		
		// search element by value
		public override bool Search(ProtocolInterface.SearchConditions cond) 
		{
			if (!DataValid) return false;
			if (!(cond.Value is ulong)) return false; // we might get a string
			// Sign lets a search use negative values, which never match since the field is
			// unsigned.
			long value = ((long)(ulong)cond.Value) * cond.Sign;
			
			switch(cond.Type) 
			{
				case ProtocolInterface.SearchType.EQUAL:
					// A ValueID other than 65535 compares named values, not raw data.
					if (cond.ValueID != 65535) 
					{
						if(cond.ValueID == ValueID)
							return true;
					}
					else 
					{
						if((long)FieldData == value)
							return true;
					}
					break;
				case ProtocolInterface.SearchType.LEQUAL:
					if((long)FieldData <= value)
						return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if((long)FieldData < value)
						return true;
					break;
				case ProtocolInterface.SearchType.GEQUAL:
					if((long)FieldData >= value)
						return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if((long)FieldData > value)
						return true;
					break;
			}
			return false;
		}
		
		// return the needed bitstream representation
		// if no Data valid, return an empty array
		// must be overloaded by Element
		public override byte[] CreateBitStream(byte[] payload) 
		{
			if (!DataValid) return new byte[0];
			byte[] retVal = new byte[Length];
			for (int i = 0; i < Length; i++)
				retVal[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
			return retVal;
		}
		
		public override byte[] GetMask(byte[] payloadMask) 
		{
			if (!DataValid) return new byte[0];
			if (Mask == null) 
				return new byte[Length];
			else
				return Mask;
		}
		
		// set the data of the field to the value returned from BitStream.ReadBits
		// no plausibility tests etc.
		// must be overloaded by Field
		public override void SetValue(byte[] Data, byte[] mask) 
		{
			if (DataValid) 
			{
				FieldData = 0;
				int i = 0;
				// Copies at most Length bits; a shorter Data leaves the low bits zero.
				while((i < Length) & (i < Data.Length)) 
				{
					// Only bit 0 of each input byte is used, most significant first.
					FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
					i++;
				}
				
				// The mask is replaced with a fresh array before SetValueGeneric fills it from the
				// given mask.
				Mask = new byte[Math.Max(i, Length)];
				
				SetValueGeneric(mask, i);
			}
		}
		
		public override ulong ID
		{
			get
			{
				return 8473285500738797683;
			}
		}
		
	}
}
