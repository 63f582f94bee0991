/*
 * Decodes the two-bit Fmt field, records it in the shared Variables, and maps its four values to
 * the symbolic IDs 0x43–0x46 with header/data descriptions. Execute passes FieldData to
 * ExecuteMain. ExecuteActions stores FieldData in TheVariables.Fmt and marks the packet as
 * PKT_TYPE_EarlierPackets; the Layer0Elem3Elem3ValueN and Layer0Elem3Elem4ValueN checks read that
 * Fmt. ExecuteValue picks the ID through the four Layer0Elem3Elem2ValueN checks. GetVisual,
 * GetValue and GetFieldType turn the same IDs into text. The display, search, mask and bit-stream
 * members follow the reserved field's pattern, but with a width of two.
 */
using System;
using System.IO;

using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem2.
	/// </summary>
	public class Layer0Elem3Elem2 : Field
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem2(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.HEX;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// This PacketType can be overwritten by Layer0Elem3Elem3.ExecuteActions and by the
			// Layer0Elem3Elem4ValueN checks once they match.
			TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_EarlierPackets;
			// Fmt is shared state that the Type checks and the request checks test, so it must
			// hold this packet's value before they run.
			TheVariables.Fmt = FieldData;
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool bValue = true;
			return bValue;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string Error= "";
			return Error;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// The checks match raw values 0, 1, 2 and 3 in turn; for example, FieldData 2 returns
			// 0x45. The first match wins.
			if (Layer0Elem3Elem2Value1.Check(FieldData,TheVariables)) return (ushort) 0x43;
			if (Layer0Elem3Elem2Value2.Check(FieldData,TheVariables)) return (ushort) 0x44;
			if (Layer0Elem3Elem2Value3.Check(FieldData,TheVariables)) return (ushort) 0x45;
			if (Layer0Elem3Elem2Value4.Check(FieldData,TheVariables)) return (ushort) 0x46;

			// A value outside 0–3 matches no check. The error text is added unless DisableCheck is
			// set, and 0xffff marks "no known value".
			if (!DisableCheck) Error = Error + "Invalid Value";
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft,int DataPtr)
		{
			return 2;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask,ref DataPtr,ignoreBufferUnderrun,true);
		}
		public override void Save(Stream packetWriter)
		{
			// Uses record type 0x42, which Load must match.
			SaveGeneric(packetWriter, 0x42, FieldData, 1);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x42, ref FieldData, 1);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual = new DataTransport();
			if(!DataValid)
				visual.TransportType = DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID = ID;
				visual.Name = "Fmt";
				visual.Description = "";
				visual.TransportType = DataTransport.TransportTypes.STR;
				visual.Error = Error;
				visual.Value = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, displayType);
				visual.ValueDescription = "";
				// Special case handling
				switch(ValueID)
				{
					// These ValueIDs must stay in step with the ones ExecuteValue returns and the
					// ones GetFieldType lists.
					case 0x43:
						visual.ValueDescription = "3DW header, no data";
						break;
					case 0x44:
						visual.ValueDescription = "4DW header, no data";
						break;
					case 0x45:
						visual.ValueDescription = "3DW header, with data";
						break;
					case 0x46:
						visual.ValueDescription = "4DW header, with data";
						break;
				}

				// A null Mask, or one whose bytes are all 0, counts as unmasked.
				bool MaskNull =true;
				if (Mask!=null)
				{
					for (int i=0;i<Mask.Length;i++) MaskNull &= Mask[i]==0;
				}
				// The description replaces the number only when the field is unmasked and the ID
				// is known. For example, unmasked FieldData 3 shows "4DW header, with data", while
				// a masked field shows the formatted bits.
				if ((MaskNull) && (ValueID!=0xffff)) visual.Value = visual.ValueDescription;

				// The description is cleared after being copied, so it never appears as a separate
				// ValueDescription.
				visual.ValueDescription = "";
				visual.ChildElems = null;

			}
			return visual;
		}
		public override string GetValue()
		{
			if (DataValid)
			{
				bool MaskNull =true;
				if (Mask!=null)
				{
					for (int i=0;i<Mask.Length;i++) MaskNull &= Mask[i]==0;
				}

				// Follows the same rule as GetVisual: the description is returned only when the
				// field is unmasked. Otherwise the method falls through to the formatted value.
				switch(ValueID)
				{
					case 0x43:
						if (MaskNull) 	return "3DW header, no data";
						break;
					case 0x44:
						if (MaskNull)	return "4DW header, no data";
						break;
					case 0x45:
						if (MaskNull)	return "3DW header, with data";
						break;
					case 0x46:
						if (MaskNull)	return "4DW header, with data";
						break;
				}
				return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, displayType);

			}
			else
			{
				return null;
			}
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
			{
				// An explicit display type skips the symbolic text and always returns the
				// formatted bits.
				return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, dt);
			}
			else
			{
				return null;
			}
		}


		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation Info = new ProtocolInterface.FieldInformation();
			Info.FieldType = ProtocolInterface.FieldTypes.HEX;
			Info.Variability = ProtocolInterface.FieldVariability.NORMAL;
			
			int q = 0;
			// The width is at least 2, so MaxValue 2^2-1 = 3 covers all four known values.
			Info.Length = (ushort) Math.Max(Length,2) ; q++;
			Info.MinValue = 0;
			Info.MaxValue = (ulong) Math.Pow(2,2)-1;
			
			// Each entry pairs a description with its raw value (0–3) and the ValueID that
			// ExecuteValue returns for it.
			Info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType [] { 
				new ProtocolInterface.FieldInformation.KnownValueType("3DW header, no data",0,0x43,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("4DW header, no data",1,0x44,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("3DW header, with data",2,0x45,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("4DW header, with data",3,0x46,Info.Length),
			};

			Info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.SYMBOLIC,ProtocolInterface.DisplayTypes.BIN,ProtocolInterface.DisplayTypes.HEX};
			return Info;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{    
			// Registered under "Fmt", the same name GetVisual shows.
			ElementList.Add("Fmt",this);
  
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;
			// The search value is multiplied by cond.Sign before the comparison as a long. With
			// Value 3 and Sign 1, LESS matches FieldData 0, 1 and 2.
			long val = ((long) (ulong) cond.Value)*cond.Sign;

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALITY: 
					// A symbolic equality search compares ValueIDs, so it matches on the decoded
					// meaning rather than on the raw bits.
					if (cond.ValueID!=0xffff)
					{
						if (cond.ValueID==ValueID) return true;
					}
					else
					{
						if ((long) FieldData==val) return true;
					}
					break;
				case ProtocolInterface.SearchType.GMOREQUAL:
					if ((long) FieldData>=val) return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if ((long) FieldData>val) return true;
					break;
				case ProtocolInterface.SearchType.LMOREQUAL:
					if ((long) FieldData<=val) return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if ((long) FieldData<val) return true;
					break;
			}

			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid) return new byte[0];
			byte[] array = new byte[Length];
			// With Length 2 and FieldData 2 (binary 10), the loop yields {1, 0}.
			for(int i=0 ; i<Length ; ++i)
				array[i] = (byte)((FieldData>>Length-i-1) & 0x1);
			return array;
		}
  
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask; 
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				int i;
				// Inverse of CreateBitStream: Data {1, 0} gives FieldData 2. A one-byte Data {1}
				// sets only the high bit, which also gives 2.
				for(i=0; i<Length && i<Data.Length; ++i)
					FieldData |= (uint)(Data[i]&0x1) << Length-i-1;
				// Because i never exceeds Length, Mask is always Length bytes. SetValueGeneric
				// gets the caller's mask and the count of bits copied.
				Mask = new byte[Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}

		/// <summary>
		/// Fixed identifier, which GetVisual copies into the visual.
		/// </summary>
		public override ulong ID {get{return 0x7597284500020040;}}
	    
	}
}
