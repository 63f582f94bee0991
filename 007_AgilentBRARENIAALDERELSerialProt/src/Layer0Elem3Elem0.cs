/*
 * Decodes a 16-bit Sequence Number field held in an unsigned FieldData. Its actions step records
 * in the shared TheVariables.LCRCBegin the position 16 entries before DataPtr. Execute delegates
 * the read to the inherited ExecuteMain, and the field has no checks or value identifiers. The
 * visual, value, search, mask and bit-stream methods use FieldData only after DataValid is set.
 * Search compares the unsigned search value directly, without applying Sign.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem0 : Field
	{
		protected uint FieldData = 0;
		public	Layer0Elem3Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = DisplayTypes.DISPLAY_TYPE_INVALID;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// DataPtr minus this field's 16-bit width: a DataPtr of 48 stores 32.
			TheVariables.LCRCBegin = DataPtr - 16;
		}
		
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool ret = true;

			return ret;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string ret = "";
			
			return ret;
		}
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return (UInt16)INVALID_VALUE_ID;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// Sixteen bits, the same width subtracted from DataPtr in ExecuteActions and reported
			// as 0 to 65535 by GetFieldType.
			return 16;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Type code 64 and the two-byte size must stay equal to the values passed to
			// LoadGeneric in Load.
			SaveGeneric(packetWriter, (short)64, FieldData, 2);
		}
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 64, ref FieldData, 2);
		}
		public override DataTransport GetVisual()
		{
			DataTransport ret = new DataTransport();

			// Before DataValid is set, only the NA transport type is filled in and every other
			// property keeps its default.
			if(DataValid == false)
				ret.TransportType = DataTransport.TransportTypes.TRANSPORT_TYPE_NA;
			else
			{
				ret.ID = ID;
				ret.Name = "Sequence Number";
				ret.Description = "";
				ret.TransportType = DataTransport.TransportTypes.TRANSPORT_TYPE_FIELD;
				ret.Error = Error;
				ret.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				ret.ValueDescription = "";
				ret.ChildElems = null;
			}
			return ret;
		}
		public override string GetValue()
		{
			if(DataValid == false)
				return null;

			string valueInfo = "";

			if(ValueID != INVALID_VALUE_ID)
			{
			}

			if(valueInfo!="")
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valueInfo + ")";
			else
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
		}
		public override string GetValue(DisplayTypes dt)
		{
			if(DataValid==false)
				return null;
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
		}
		public override FieldInformation GetFieldType()
		{
			FieldInformation ret = new FieldInformation();
			ret.FieldType = FieldTypes.FIELD_TYPE_UNSIGNED_LONG;
			ret.Variability = FieldVariability.FIELD_VAR_STATIC;
			int numSupDisps = 0;
			// The reported length is at least 16, whatever smaller Length is set.
			ret.Length = (UInt16) (Length>16?Length:16);
			numSupDisps++;
			ret.MinValue = 0;
			// (ulong)Math.Pow(2,16) - 1 = 65535, the largest 16-bit unsigned value.
			ret.MaxValue = (ulong)Math.Pow(2,16)-1;
			ret.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DISPLAY_TYPE_INVALID, DisplayTypes.DISPLAY_TYPE_DECIMAL, DisplayTypes.DISPLAY_TYPE_HEX};
			return ret;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Sequence Number", this);
		}
		public override bool Search(SearchConditions cond)
		{
			if(DataValid==false)
				return false;
			// Only a boxed UInt64 is accepted; any other value type gives no match.
			if(! (cond.Value is System.UInt64))
				return false;

			// cond.Sign is not used here, and the UInt64 value is compared as it is: Value 10 with
			// LESS_EQUAL matches a FieldData from 0 through 10.
			switch(cond.Type)
			{
				case SearchType.SEARCH_TYPE_EQUAL:
					// A set ValueID switches equality from comparing numbers to comparing value
					// identifiers.
					if(cond.ValueID != INVALID_VALUE_ID)
					{
						if(cond.ValueID == ValueID)
							return true;
					}
					else if(FieldData == (ulong)cond.Value)
						return true;
					break;
				case SearchType.SEARCH_TYPE_LESS_EQUAL:
					if(FieldData <= (ulong)cond.Value)
						return true;
					break;
				case SearchType.SEARCH_TYPE_LESS_THAN:
					if(FieldData < (ulong)cond.Value)
						return true;
					break;
				case SearchType.SEARCH_TYPE_GREATER_EQUAL:
					if(FieldData >= (ulong)cond.Value)
						return true;
					break;
				case SearchType.SEARCH_TYPE_GREATER_THAN:
					if(FieldData > (ulong)cond.Value)
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if(DataValid == false)
				return new Byte[] {};

			byte[] bits = new byte[Length];

			for(int i=0;i<Length;i++)
			{
				// Most significant bit first: FieldData 3 with Length 16 gives fourteen 0s, then
				// 1, 1.
				bits[i] = (byte)((FieldData>>(Length-i-1)) & 1);
			}

			return bits;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(DataValid == false)
				return new Byte[] {};

			// Without a stored mask, an all-zero array of Length bytes is returned.
			if(Mask == null)
				return new Byte[Length];
			else
				return Mask;
		}
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid == false)
				return;
			FieldData=0;
			int i;
			// Takes the low bit of each input byte until Length or the end of Data: Data {1, 1}
			// with Length 16 sets bits 15 and 14, giving 49152.
			for(i = 0 ; i < Length && i < Data.Length; i++)
				FieldData |= (uint)(Data[i] & 1) << (int)(Length-i-1);
			// i never exceeds Length, so the mask always has Length bytes; SetValueGeneric
			// receives i, the number of bits read.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}
		public override ulong ID
		{
			get { return 8473285500738863166; }
		}
	}
}
