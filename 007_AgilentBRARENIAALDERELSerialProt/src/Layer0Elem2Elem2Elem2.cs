/*
 * Describes a two-bit reserved field kept in an unsigned FieldData. Execute hands FieldData to the
 * inherited ExecuteMain, and ExecuteCheck flags any non-zero value. The visual, value, search,
 * mask and bit-stream methods read the stored value only after DataValid is set. Save and Load
 * move FieldData through a stream under type code 58 in one byte. SetValue and CreateBitStream
 * convert between FieldData and an array holding one bit per byte, most significant bit first.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem2Elem2 : Field
	{
		protected uint FieldData = 0;
		public	Layer0Elem2Elem2Elem2(Variables theVariables) : base(theVariables)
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

			// Zero is the only value that passes; 1, 2 or 3 each produce the message, and zero
			// leaves the result an empty string.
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
			// Fixed width of two bits, consistent with the MaxValue of 3 reported by GetFieldType.
			return 2;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Type code 58 and the one-byte size must stay equal to the values passed to
			// LoadGeneric in Load.
			SaveGeneric(packetWriter, (short)58, FieldData, 1);
		}
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 58, ref FieldData, 1);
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
			// The reported length is never below 2: Length 0 reports 2, while Length 5 reports 5.
			ret.Length = (UInt16) (Length>2?Length:2);
			numSupDisps++;
			ret.MinValue = 0;
			// Math.Pow returns a double, so 2^2 is cast to ulong before the subtraction: 4 - 1 =
			// 3.
			ret.MaxValue = (ulong)Math.Pow(2,2)-1;
			ret.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DISPLAY_TYPE_INVALID, DisplayTypes.DISPLAY_TYPE_DECIMAL, DisplayTypes.DISPLAY_TYPE_HEX};
			return ret;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved", this);
		}
		public override bool Search(SearchConditions cond)
		{
			if(DataValid==false)
				return false;
			// Only a boxed UInt64 is accepted; any other value type, even a signed integer, gives
			// no match.
			if(! (cond.Value is System.UInt64))
				return false;

			// The unsigned value is made signed and multiplied by Sign, so Value 2 with Sign -1
			// gives -2, which no stored value can equal.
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
				// Bits are written one per byte, most significant first: FieldData 2 with Length 2
				// gives {1, 0}.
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
			// Takes the low bit of each input byte and stops at Length or at the end of Data: Data
			// {1} with Length 2 sets FieldData to 2, leaving the lower bit 0.
			for(i = 0 ; i < Length && i < Data.Length; i++)
				FieldData |= (uint)(Data[i] & 1) << (int)(Length-i-1);
			// i never exceeds Length, so the new mask always has Length bytes; SetValueGeneric
			// receives i, the number of bits actually read.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}
		public override ulong ID
		{
			get { return 8473285500738863160; }
		}
	}
}
