/*
 * Holds a 160-bit "Type" field as a byte array and classifies it as TS1 or TS2 by comparing its 20
 * bytes with two fixed alternating patterns. A match sets TheVariables.PacketType to 19 or 20 and
 * yields ID 22 or 23; anything else gives 0xffff and an "Invalid Value" error. Because the value
 * is a byte array, Search compares formatted strings and regular expressions. CreateBitStream and
 * SetValue convert between bytes and one-byte-per-bit streams, placing a partial byte first when
 * Length is not a multiple of 8.
 */
using System;
using System.Text.RegularExpressions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem0Elem5Value1
	{
		public static bool Check(byte[] Value,Variables TheVariables)
		{
			// The length test runs first so the indexed comparisons never read past a shorter
			// array; all 20 bytes must then equal the alternating 0 and 74 pattern.
			bool matches = Value.Length==20;
			if(matches)
			{
				matches &= Value[0]==0;
				matches &= Value[1]==74;
				matches &= Value[2]==0;
				matches &= Value[3]==74;
				matches &= Value[4]==0;
				matches &= Value[5]==74;
				matches &= Value[6]==0;
				matches &= Value[7]==74;
				matches &= Value[8]==0;
				matches &= Value[9]==74;
				matches &= Value[10]==0;
				matches &= Value[11]==74;
				matches &= Value[12]==0;
				matches &= Value[13]==74;
				matches &= Value[14]==0;
				matches &= Value[15]==74;
				matches &= Value[16]==0;
				matches &= Value[17]==74;
				matches &= Value[18]==0;
				matches &= Value[19]==74;
			}
			matches = ((matches?1:0) & 1)!=0;
			// A full match sets PacketType to 19 as a side effect; a mismatch leaves it untouched.
			if(matches) TheVariables.PacketType=19;
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem5Value2
	{
		public static bool Check(byte[] Value,Variables TheVariables)
		{
			bool matches = Value.Length==20;
			if(matches)
			{
				matches &= Value[0]==0;
				matches &= Value[1]==69;
				matches &= Value[2]==0;
				matches &= Value[3]==69;
				matches &= Value[4]==0;
				matches &= Value[5]==69;
				matches &= Value[6]==0;
				matches &= Value[7]==69;
				matches &= Value[8]==0;
				matches &= Value[9]==69;
				matches &= Value[10]==0;
				matches &= Value[11]==69;
				matches &= Value[12]==0;
				matches &= Value[13]==69;
				matches &= Value[14]==0;
				matches &= Value[15]==69;
				matches &= Value[16]==0;
				matches &= Value[17]==69;
				matches &= Value[18]==0;
				matches &= Value[19]==69;
			}
			matches = ((matches?1:0) & 1)!=0;
			if(matches) TheVariables.PacketType=20;
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem5
		: Field
	{
		/// <summary>
		/// Starts null; ExecuteValue passes it straight to the Check classes, which read
		/// Value.Length.
		/// </summary>
		protected byte[] FieldData = null;
		public Layer0Elem1Elem0Elem5(Variables theVariables) : base(theVariables)
        {
			displayType = ProtocolInterface.DisplayTypes.Hexadecimal;
        }
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
        protected override bool ExecuteConditions(int DataLeft)
        {
			bool conditionsFine = true;
            return conditionsFine;
        }
		protected override string ExecuteCheck(int DataLeft)
		{
			string checkError="";
			return checkError;
		}
		protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
		{
			// Value1 runs first, so on a TS1 match Value2 is never called and PacketType ends as
			// 19; only a TS1 miss lets Value2 set 20.
			if(Layer0Elem1Elem0Elem5Value1.Check(FieldData, TheVariables)) return 22;/*TS1*/
			if(Layer0Elem1Elem0Elem5Value2.Check(FieldData, TheVariables)) return 23;/*TS2*/
			if(!DisableCheck) Error = Error+"Invalid Value";
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// 160 bits is 20 bytes, the size both Check classes require.
			return(160);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun,false));
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Unlike the integer fields, no size argument is passed; tag 21 must match the one
			// Load uses.
			SaveGeneric(packetWriter, 21, FieldData);
		}
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 21, ref FieldData));
		}
		public override DataTransport GetVisual()
        {
			DataTransport dfe = new DataTransport();
			if(!DataValid)
				dfe.TransportType = DataTransport.TransportTypes.None;
			else
			{
				dfe.ID=0x75950c729c1db0d5UL; dfe.Name="Type"; dfe.Description=""; dfe.TransportType=DataTransport.TransportTypes.FlowChart; dfe.Error=Error;
				dfe.Value=GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType); dfe.ValueDescription="";
				switch(ValueID)
				{
					case 22: dfe.ValueDescription="TS1"; break;
					case 23: dfe.ValueDescription="TS2"; break;
					default: break;
				}
                bool allMasked = true;
                if (Mask != null)
                {
                    for (int index = 0; index < Mask.Length; index++)
                        allMasked &= Mask[index] == 0;
                }
                // The value becomes "TS1" or "TS2" only when no mask entry is nonzero and the ID
                // is known; the description is then cleared in all cases.
                if (allMasked && ValueID != 0xffff)
                    dfe.Value = dfe.ValueDescription;
				dfe.ValueDescription = "";
				dfe.ChildElems = null;
			}
			return dfe;
		}
		public override string GetValue()
        {
			if(DataValid)
			{
                bool allMasked = true;
                if (Mask != null)
                {
                    for (int index = 0; index < Mask.Length; index++)
                        allMasked &= Mask[index] == 0;
                }
                if (allMasked && ValueID != 0xffff)
                    switch (ValueID)
                    {
                        case 22: return "TS1";
                        case 23: return "TS2";
                        default: break;
                    }
				return(GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType));
			}
			return(null);
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return(GlobalFunctions.StringFromField(FieldData,Length,Mask,dt));
			return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation info = new ProtocolInterface.FieldInformation(); info.FieldType=ProtocolInterface.FieldTypes.Arbitrary; info.Variability=ProtocolInterface.FieldVariability.Fixed; int index=0;
			info.Length = (ushort)Math.Max(Length,160); index=1; 
			// Known values hold the exact 20-byte arrays the Check classes compare, paired with
			// IDs 22 and 23.
			info.MinValue = 0; info.MaxValue = (ulong)(20); info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2]; info.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("TS1",new byte[]{0,74,0,74,0,74,0,74,0,74,0,74,0,74,0,74,0,74,0,74},(ushort)22,info.Length);
info.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("TS2",new byte[]{0,69,0,69,0,69,0,69,0,69,0,69,0,69,0,69,0,69,0,69},(ushort)23,info.Length);
			info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.Hexadecimal,ProtocolInterface.DisplayTypes.Text,ProtocolInterface.DisplayTypes.Decimal};
			return(info);
		}
		public override void FillElementList(ObjectHashTable ElementList)
        {
			ElementList.Add("Type", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
        {
			if(!DataValid)
				return false;
			else if(!(cond.Value is string))
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					// Queries must be boxed strings. Equal compares IDs when cond.ValueID is set;
					// otherwise it formats the value without a mask and compares it with "0x" plus
					// the query text.
					if(cond.ValueID!=0xffff)
					{
						if(cond.ValueID==ValueID) return true;
					}
					else if(GlobalFunctions.StringFromField(FieldData,Length,null,displayType)=="0x"+(string)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.StartCompare:
					// The query text is used directly as a regular expression anchored at the
					// start, with an optional leading 0x; EndCompare anchors it at the end and
					// Compare matches anywhere.
					if(System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData,Length,null,displayType),"^(0x)?"+(string)cond.Value))
						return true;
					break;
				case ProtocolInterface.SearchType.EndCompare:
					if(System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData,Length,null,displayType),(string)cond.Value+"$"))
						return true;
					break;
				case ProtocolInterface.SearchType.Compare:
					if(System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData,Length,null,displayType),(string)cond.Value))
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid)
				return new byte[0];
			byte[] data = new byte[Length];
            int i = 0, j = 0;
            int listIndex;

            listIndex = 0;
            // Emits the Length % 8 leading bits from the low end of FieldData[0] first; with
            // Length 160 this remainder is 0 and the loop does not run.
            for (j = Length % 8 - 1; j >= 0; j--)
            {
                data[listIndex] = (byte)((FieldData[i] >> j) & 1);
                listIndex++;
            }
            if (Length % 8 > 0) i++;
            // Each remaining byte gives 8 bits, most significant first; with Length 12 the loop
            // above emits 4 bits from byte 0 and this loop emits 8 bits from byte 1.
            for (int arrEnd = (int)(Math.Ceiling(Length / 8.0)); i < arrEnd; i++)
            {
                for (j = 7; j >= 0; j--)
                {
                    data[listIndex] = (byte)((FieldData[i] >> j) & 1);
                    listIndex++;
                }
            }

            return data;

		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask==null)
                return new byte[Length];
            return Mask;
		}
		public override void SetValue(byte[] Data, byte[] mask)
        {
			if(DataValid)
            {
                // Packs the bit stream back into ceil(Length / 8) bytes, mirroring
                // CreateBitStream's layout with the partial byte first.
                int byteLength = (int)(Math.Ceiling(Length / 8.0));
                FieldData = new byte[byteLength];
                int i = 0, j = 0;

                for (j = 0; j < (Length % 8); j++)
                {
                    FieldData[i] = (byte)((FieldData[i] << 1) | (Data[j] & 1));
                }
                if ((Length % 8) > 0) i++;
                for (; i < byteLength; i++)
                {
                    // Reads eight Data entries per byte with no bounds check, so Data must hold at
                    // least Length entries; j counts the bits consumed.
                    FieldData[i] = (byte)(((Data[j + 0] & 1) << 7) | ((Data[j + 1] & 1) << 6) | ((Data[j + 2] & 1) << 5) | ((Data[j + 3] & 1) << 4) | ((Data[j + 4] & 1) << 3) | ((Data[j + 5] & 1) << 2) | ((Data[j + 6] & 1) << 1) | ((Data[j + 7] & 1)));
                    j += 8;
                }


				// j ends equal to Length, so the mask has Length entries and SetValueGeneric gets
				// the full bit count.
				Mask = new byte[Math.Max(j,Length)];
				SetValueGeneric(mask, j);
			}
        }
		public override ulong ID { get { return 0x75950c729c1db0d5UL; } }
	}
}
