/*
 * Models a 24-bit reserved field kept in an unsigned FieldData. Execute lets the inherited
 * ExecuteMain fill it, and ExecuteCheck reports any non-zero value. The visual, value, search,
 * mask and bit-stream methods read it only after DataValid is set. FillElementList registers the
 * element under the name Reserved. SetValue and CreateBitStream convert between FieldData and an
 * array of one bit per byte, most significant bit first.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem3Elem0 : Field
	{
		protected uint FieldData = 0;
		public	Layer0Elem2Elem3Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = DisplayTypes.DISPLAY_TYPE_HEX;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{

		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool ret = true;

			return ret;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string ret = "";

			// Zero is the only passing value: 0x000100, for example, yields the message, and zero
			// leaves the result empty.
			if(FieldData != 0)
				ret += "Reserved not 0\n";
			
			return ret;
		}
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return (UInt16)INVALID_VALUE_ID;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// Twenty-four bits, consistent with MaxValue 2^24 - 1 in GetFieldType.
			return 24;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Four bytes hold the 24-bit value. Save and Load share that size and type, so they
			// must change together.
			SaveGeneric(packetWriter, (short)61, FieldData, 4);
		}
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 61, ref FieldData, 4);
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
				ret.Name = "Reserved";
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
			ret.FieldType = FieldTypes.FIELD_TYPE_UNSIGNED_INTEGER;
			ret.Variability = FieldVariability.FIELD_VAR_STATIC;
			int numSupDisps = 0;
			// Any Length below 24 is reported as 24.
			ret.Length = (UInt16) (Length>24?Length:24);
			numSupDisps++;
			ret.MinValue = 0;
			// (ulong)Math.Pow(2,24) - 1 = 16777215, the largest 24-bit unsigned value.
			ret.MaxValue = (ulong)Math.Pow(2,24)-1;
			ret.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DISPLAY_TYPE_INVALID, DisplayTypes.DISPLAY_TYPE_DECIMAL, DisplayTypes.DISPLAY_TYPE_HEX};
			return ret;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			// Layer0Elem2Elem2Elem2 registers under this same key, Reserved.
			ElementList.Add("Reserved", this);
		}
		public override bool Search(SearchConditions cond)
		{
			if(DataValid==false)
				return false;
			if(! (cond.Value is System.UInt64))
				return false;

			// Value times Sign as a signed number: Value 16 with Sign 1 gives 16, so LESS_THAN
			// matches a FieldData from 0 through 15.
			Int64 val = (Int64)(UInt64)cond.Value * cond.Sign;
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
					else if((Int64)FieldData == val)
						return true;
					break;
				case SearchType.SEARCH_TYPE_LESS_EQUAL:
					if((Int64)FieldData <= val)
						return true;
					break;
				case SearchType.SEARCH_TYPE_LESS_THAN:
					if((Int64)FieldData < val)
						return true;
					break;
				case SearchType.SEARCH_TYPE_GREATER_EQUAL:
					if((Int64)FieldData >= val)
						return true;
					break;
				case SearchType.SEARCH_TYPE_GREATER_THAN:
					if((Int64)FieldData > val)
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
				// Most significant bit first: FieldData 0x800000 with Length 24 gives a 1 followed
				// by twenty-three 0s.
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
			// When Data is shorter than Length, the lowest bits stay zero: Data {1} with Length 24
			// gives 0x800000.
			for(i = 0 ; i < Length && i < Data.Length; i++)
				FieldData |= (uint)(Data[i] & 1) << (int)(Length-i-1);
			// i never exceeds Length, so the mask always has Length bytes; SetValueGeneric
			// receives i, the number of bits read.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}
		public override ulong ID
		{
			get { return 8473285500738863163; }
		}
	}
}
