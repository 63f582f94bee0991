using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Eight-bit tag field; decoding it also records the pending transaction number.
	/// </summary>
	public class Layer0Elem3Elem17Elem1 : Field
	{
		protected uint FieldData = 0;
		public Layer0Elem3Elem17Elem1(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.DEC_unsigned;
		}
		
		// virtual methods overridden from Field
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// Transaction number joins the requester identifier and tag, e.g. ReqID 0x0100 and tag
			// 0x05 give 0x010005.
			TheVariables.PendingTransactions.SetNr((long)((TheVariables.ReqID << 8) | FieldData));
		}
		
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool retVal = true;
			return retVal;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string retVal = "";
			return retVal;
		}
		
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			// 65535 means no named value is attached to this field.
			return 65535;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 8;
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
			// Type code 117 must match the code used in Load.
			SaveGeneric(packetWriter, 117, FieldData, 1);
		}
		
		// load yourself from read stream
		// return correct = true
		// if not try to reinit myself to the state at the beginning of reading the packet,
		// and return false
		// Type holds actual type of packet, so specialized elements know they do not have
		// to load themselves and may return without doing anything
		public override bool Load(System.IO.Stream packetReader, ref short type) 
		{
			return LoadGeneric(packetReader, ref type, 117, ref FieldData, 1);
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
				retVal.ID = 8473285500738797682;
				retVal.Name = "Tag";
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
			// Reported length is at least 8 bits even if Length is shorter.
			retVal.Length = (ushort)Math.Max(Length, 8);
			numBits += 1;
			retVal.MinValue = 0;
			// 2^8 - 1 = 255, the largest 8-bit tag.
			retVal.MaxValue = (ulong)Math.Pow((double)2, (double)8) - 1;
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
			ElementList.Add("Tag", this);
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
				return 8473285500738797682;
			}
		}
		
	}
}
