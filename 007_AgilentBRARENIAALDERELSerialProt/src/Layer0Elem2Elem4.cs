/*
 * Reads a 16-bit CRC field and compares it with a CRC computed over earlier bits of the frame.
 * ExecuteActions packs the bits from TheVariables.CRCBegin up to 16 entries before DataPtr into
 * bytes. It then passes them to CRC32.IGComputeCRC and stores the result in the shared
 * TheVariables.CRC. ExecuteCheck compares that shared value with the decoded FieldData and reports
 * a mismatch. The display, search, save and bit-stream methods work on FieldData as in the other
 * fields, gated on DataValid.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem4 : Field
	{
		protected Int32 FieldData = 0;
		public	Layer0Elem2Elem4(Variables theVariables) : base(theVariables)
		{
			displayType = DisplayTypes.DISPLAY_TYPE_INVALID;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// One byte for every eight entries in the range, rounded up: CRCBegin 0 and DataPtr 36
			// cover 20 entries, so the array has 3 bytes.
			byte[] RawData = new byte[(int)Math.Ceiling((float)(DataPtr-16-TheVariables.CRCBegin)/8)];
			int ptr_r = 0;
			int ctr = 0 ;
			// The range ends 16 entries before DataPtr, the same width that ExecuteLength gives
			// this field; CRCBegin comes from TheVariables.
			for(int i = TheVariables.CRCBegin; i < DataPtr-16; i++) 
			{
				// Each Data entry is added as one bit after the current byte shifts left, so bits
				// land most significant first; a final partial byte keeps its bits in the low
				// positions, as the last 4 of 20 bits end up as 0000abcd.
				RawData[ptr_r]=(byte)((RawData[ptr_r] << 1)+Data[i]);
				ctr++;
				if(ctr == 8)
				{
					ctr = 0;
					ptr_r++;
				}
			}
			// The cast keeps only the low 16 bits of the result, which is stored in TheVariables,
			// where ExecuteCheck reads it.
			TheVariables.CRC = (UInt16)Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.CRC32.IGComputeCRC(0x0010, 0x100B, (UInt32) RawData.Length, RawData);
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool ret = true;

			return ret;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string ret = "";

			// When the decoded field differs from TheVariables.CRC, one message shows both values
			// in hex; equal values give an empty string.
			if((TheVariables.CRC != FieldData) ) 
				ret += String.Format("Incorrect CRC: {0:X8}, expected {1:X8}", FieldData,TheVariables.CRC) + "\n";
			
			return ret;
		}
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return (UInt16)INVALID_VALUE_ID;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// Sixteen bits, consistent with the ±2^15 range in GetFieldType and with the 16
			// subtracted from DataPtr in ExecuteActions.
			return 16;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Type code 62 and the four-byte size must stay equal to the values passed to
			// LoadGeneric in Load.
			SaveGeneric(packetWriter, (short)62, FieldData, 4);
		}
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 62, ref FieldData, 4);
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
				ret.Name = "CRC";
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
			ret.FieldType = FieldTypes.FIELD_TYPE_SIGNED_INTEGER;
			ret.Variability = FieldVariability.FIELD_VAR_STATIC;
			int numSupDisps = 0;
			// The reported length is at least 16, whatever smaller Length is set.
			ret.Length = (UInt16) (Length>16?Length:16);
			numSupDisps++;
			// Range of a signed 16-bit value: -2^15 = -32768 up to 2^15 - 1 = 32767.
			ret.MinValue = (long)-Math.Pow(2,15);
			ret.MaxValue = (ulong)Math.Pow(2,15)-1;
			ret.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DISPLAY_TYPE_INVALID, DisplayTypes.DISPLAY_TYPE_DECIMAL, DisplayTypes.DISPLAY_TYPE_HEX};
			return ret;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("CRC", this);
		}
		public override bool Search(SearchConditions cond)
		{
			if(DataValid==false)
				return false;
			// Only a boxed UInt64 is accepted; any other value type gives no match.
			if(! (cond.Value is System.UInt64))
				return false;

			// Value times Sign as a signed number: Value 100 with Sign -1 gives -100.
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
				// Most significant bit first: FieldData 0x8005 with Length 16 gives 1, twelve 0s,
				// then 1, 0, 1.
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
			// Sixteen input bytes of 1 give 65535; a shorter Data leaves the low bits at 0.
			for(i = 0 ; i < Length && i < Data.Length; i++)
				FieldData |= (int)(Data[i] & 1) << (int)(Length-i-1);
			// i never exceeds Length, so the mask always has Length bytes; SetValueGeneric
			// receives i, the number of bits read.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}
		public override ulong ID
		{
			get { return 8473285500738863164; }
		}
	}
}
