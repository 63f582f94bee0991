/*
 * Gathers every bit left after the other fields have parsed a packet into one variable-length
 * "Unconsumed data" field. Execute packs the remaining one-bit-per-byte input into bytes, putting
 * any partial byte first, and CreateBitStream unpacks them in the same order. SetValue and
 * SetField rebuild the field from an edited bit array. Display, search and save/load all work on
 * the packed byte array together with Length, which counts bits.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/* Class TrashField
	*/
	public class TrashField : Field
	{
		/*
		 * Child Elements
		 */
		protected byte[] FieldData = null;
		
		/*
		 * Construction
		 */
		public TrashField(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Undefined;
		}
		
		/*
		 * Execute Code
		 */
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// With nothing left, it returns success without touching DataValid or FieldData.
			if(((uint)DataPtr) >= ((uint)Data.Length))
				return true;

			// Length becomes the number of remaining input elements, one per bit: 11 when DataPtr
			// is 5 in a 16-element array.
			Length = ((int)Data.Length) - ((int)DataPtr);
			
			// The mask copy uses DataPtr as its source offset, so it must happen before the
			// packing loops advance DataPtr.
			this.Mask = new byte[Length];
			if (mask != null)
				System.Array.Copy(mask, (int) DataPtr, this.Mask, 0, Length);

			int numBytes = (int)Math.Ceiling((double)Length / 8);
			FieldData = new byte[numBytes];
			
			int FieldDataPtr= 0;
			// The first Length % 8 bits go into the low bits of byte 0. With Length 11, byte 0
			// holds 3 bits and byte 1 the next 8. When Length is a multiple of 8, this loop does
			// nothing and every byte is full.
			for(int i = 0; i < (Length % 8); i++)
			{
				FieldData[FieldDataPtr] = (byte)((FieldData[FieldDataPtr] << 1) + Data[DataPtr]);
				DataPtr++;
			}
			if((Length % 8) > 0)
				FieldDataPtr++;
			while(FieldDataPtr < numBytes)
			{
				FieldData[FieldDataPtr] = (byte)
				((Data[DataPtr]<<7)+
					(Data[DataPtr+1]<<6)+
					(Data[DataPtr+2]<<5)+
					(Data[DataPtr+3]<<4)+
					(Data[DataPtr+4]<<3)+
					(Data[DataPtr+5]<<2)+
					(Data[DataPtr+6]<<1)+
					(Data[DataPtr+7]));
				// Each pass consumes eight input elements, so DataPtr ends at Data.Length.
				DataPtr+=8;
				FieldDataPtr++;
			}
			
			DataValid = true;
			Error = "";
			return true;
		}
		
		/*
		 * Save/Load Code
		 */
		public override void Save(Stream packetWriter)
		{
			// Type code 32767 with the array overload, which takes no width argument; Load uses
			// the same code.
			this.SaveGeneric(packetWriter, (short)32767, FieldData);
		}
		
		public override bool Load(Stream PacketReader, ref short Type)
		{
			return this.LoadGeneric(PacketReader, ref Type, (short)32767, ref FieldData);
		}
		
		/*
		 * Data transport
		 */
		public override DataTransport GetVisual()
		{
			DataTransport theDataTransport = new DataTransport();
			if(DataValid)
			{
				theDataTransport.ID = this.ID;
				theDataTransport.Name = "Unconsumed data";
				theDataTransport.Description = "";
				theDataTransport.TransportType = DataTransport.TransportTypes.Value;
				theDataTransport.Error = "";
				theDataTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				theDataTransport.ValueDescription = "";
				theDataTransport.ChildElems = null;
			}
			else
				theDataTransport.TransportType = DataTransport.TransportTypes.Hidden;
			return theDataTransport;
		}
		/*
		 * Raw field
		 */
		public override string GetValue()
		{
			if(DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			else
				return null;
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.ByteArray;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.Payload;
			FieldInfo.Length = (ushort)Math.Max(Length, 0);
			FieldInfo.MinValue = 0;
			// MaxValue is Length / 8 rounded down, for example 1 for 11 bits.
			FieldInfo.MaxValue = (ulong)(Length / 8);
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {ProtocolInterface.DisplayTypes.Undefined, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Unconsumed data", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					// Equal compares the formatted string with "0x" plus the search text. RegExp
					// anchors at the start with an optional 0x, RegExpEnd anchors at the end, and
					// RegExpIgnoreCase matches anywhere. Other search types return false.
					if(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) == "0x" + (string)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.RegExp:
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), "^(0x)?" + (string)cond.Value))
						return true;
					break;
				case ProtocolInterface.SearchType.RegExpEnd:
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), (string)cond.Value + "$"))
						return true;
					break;
				case ProtocolInterface.SearchType.RegExpIgnoreCase:
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), (string)cond.Value, RegexOptions.IgnoreCase))
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid)
				return new byte[0];
			byte[] BitData= new byte[Length];
			int FieldDataPtr = 0, Offset = 0;
			
			// Mirrors Execute. The first Length % 8 bits come from the low bits of byte 0, most
			// significant first, then eight bits from each following byte; 11 bits unpack as 3 +
			// 8.
			for(int i = Length % 8 - 1; i >= 0; i--)
			{
				BitData[Offset] = (byte)((FieldData[FieldDataPtr] >> i) & 0x1);
				Offset++;
			}
			if((Length % 8) > 0)
				FieldDataPtr++;
			int numBytes=(int)Math.Ceiling((double)Length / 8);
			while(FieldDataPtr<numBytes)
			{
				for(int i=7; i>=0; i--)
				{
					BitData[Offset] = (byte)((FieldData[FieldDataPtr] >> i) & 0x1);
					Offset++;
				}
				FieldDataPtr++;
			}
			return BitData;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask == null)
				return new byte[Length];
			else
				return this.Mask;
		}
		public override void SetValue(byte[] Data, byte[] mask)
		{
			// Length is taken from Data. An empty array marks the field invalid and leaves
			// FieldData as it was.
			Length = Data.Length;
			DataValid = Length > 0;
			if(DataValid)
			{
				int numBytes = (int)Math.Ceiling((double)Length / 8);
				FieldData = new byte[numBytes];
				int FieldDataPtr=0, DataPtr=0;
                // DataPtr advances with i, so the full-byte loop starts right after the leading
                // partial byte. Only the low bit of each input element is used.
                for (int i = 0; i < Length % 8 - 0; i++)
				{
					FieldData[FieldDataPtr] = (byte)((FieldData[FieldDataPtr] << 1) | (byte)(Data[i] & 0x1));
					DataPtr++;
				}
				if((Length % 8) > 0)
					FieldDataPtr++;
				while(FieldDataPtr<numBytes)
				{
					FieldData[FieldDataPtr] = (byte)((((Data[DataPtr]) & 0x1)<<7) |
						(((Data[DataPtr+1]) & 0x1)<<6) |
						(((Data[DataPtr+2]) & 0x1)<<5) |
						(((Data[DataPtr+3]) & 0x1)<<4) |
						(((Data[DataPtr+4]) & 0x1)<<3) |
						(((Data[DataPtr+5]) & 0x1)<<2) |
						(((Data[DataPtr+6]) & 0x1)<<1) |
						((Data[DataPtr+7]) & 0x1));
					DataPtr+=8;
					FieldDataPtr++;
				}
				// DataPtr equals Length here, so the mask is exactly Length bytes.
				this.Mask = new byte[Math.Max(DataPtr, this.Length)];
				SetValueGeneric(mask, DataPtr);
			}
		}
        public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
        {
            // ulong.MaxValue addresses any field. Empty values are skipped, so this path never
            // reaches the SetValue branch that marks the field invalid.
            if ((fieldID == ID) || (fieldID == ulong.MaxValue))
            {
                if (value.Length > 0)
                    SetValue(value, mask);
            }
        }

		public override ulong ID
		{
			get
			{
				// Constant ID matched by SetField and copied into the DataTransport by GetVisual.
				return 8473285500738863103ul;
			}
		}
	}
}
