/*
 * Decodes a 5-bit field, held one bit per array byte, that is parsed only when the shared VCField
 * flag is set. The 8-bit field raises that flag when it rewinds DataPtr over a value it rejects.
 * Nine Check classes map the raw value to ValueIDs 42 to 50, and unlike the 8-bit field's Check
 * classes they change nothing in Variables. ExecuteActions records PacketType 14 and a
 * byte-aligned DLLPType. The display, search, save/load and bit-stream members follow the same
 * rules as the 8-bit field, with a 5-bit width and type code 41.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Raw value 8 maps to ValueID 42 (InitFC1-P); a match has no side effect.
	/// </summary>
	public class Layer0Elem2Elem0Elem1Value1
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 8;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 10;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value3
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 12;
if (retVal) {}
	return retVal;
		}
	}
	/// <summary>
	/// Raw values 24, 26 and 28 (this class and the next two) map to InitFC2, and raw values 16, 18
	/// and 20 map to UpdateFC. Within each group, steps of 2 select -P, -NP and -Cpl.
	/// </summary>
	public class Layer0Elem2Elem0Elem1Value4
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 24;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value5
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 26;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value6
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 28;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value7
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 16;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value8
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 18;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1Value9
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 20;
if (retVal) {}
	return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem1 : Field
	{
		/// <summary>
		/// Raw 5-bit value, most significant bit first, written through the ref argument in
		/// Execute.
		/// </summary>
		protected UInt32 FieldData = 0;
		public Layer0Elem2Elem0Elem1(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.DISPLAY_TYPE_BINARY;
		}

		protected override void ExecuteActions(byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
// PacketType is fixed at 14 because none of this field's Check classes write it.
TheVariables.PacketType = 14;
// Shifting left by 3 puts the five bits at the top of a byte. 8 becomes 64 (0x40) and 28 becomes
// 224 (0xE0); the largest value, 31, gives 248, which still fits the byte cast.
TheVariables.DLLPType = ((byte)(FieldData<<3));
		}
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			bool retVal = true;
			// VCField is set only by the 8-bit field's ExecuteActions, on values of 64 and up
			// without both 0x30 bits. If it is false, this field is not parsed.
			retVal = retVal && TheVariables.VCField;
			return retVal;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string retVal = "";
			return retVal;
		}

		protected override UInt16 ExecuteValue(ref String Error, bool DisableCheck)
		{
			// The first match wins. Since every raw value appears once, the order does not change
			// the result. For example, 26 falls through Value1 to Value4, matches Value5 and
			// returns 46 (InitFC2-NP).
			if (Layer0Elem2Elem0Elem1Value1.Check(FieldData, TheVariables)) return 42;
			else if (Layer0Elem2Elem0Elem1Value2.Check(FieldData, TheVariables)) return 43;
			else if (Layer0Elem2Elem0Elem1Value3.Check(FieldData, TheVariables)) return 44;
			else if (Layer0Elem2Elem0Elem1Value4.Check(FieldData, TheVariables)) return 45;
			else if (Layer0Elem2Elem0Elem1Value5.Check(FieldData, TheVariables)) return 46;
			else if (Layer0Elem2Elem0Elem1Value6.Check(FieldData, TheVariables)) return 47;
			else if (Layer0Elem2Elem0Elem1Value7.Check(FieldData, TheVariables)) return 48;
			else if (Layer0Elem2Elem0Elem1Value8.Check(FieldData, TheVariables)) return 49;
			else if (Layer0Elem2Elem0Elem1Value9.Check(FieldData, TheVariables)) return 50;
			else
			{
			    // DisableCheck suppresses only the error text; unmatched values still return
			    // 65535.
			    if (!DisableCheck) Error += "Invalid Value";
				return 65535;
			}
		}

		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// Fixed width of 5 bits, which also bounds the range in GetFieldType to 0..31.
			return 5;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 41 here must stay equal to the one Load passes to LoadGeneric.
			SaveGeneric(packetWriter, 41, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 41, ref FieldData, 1);
		}

		public override DataTransport GetVisual()
		{
DataTransport returnVal = new DataTransport();

// An invalid field, including one whose VCField condition failed, produces only an invalid
// transport.
if (!DataValid) returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_INVALID;
else
{
// Reports the same ID and the same Type name as the 8-bit field.
returnVal.ID = 0x7597284500020020;
returnVal.Name = "Type";
returnVal.Description = "";
returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_FIELD;

returnVal.Error = Error;
returnVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
returnVal.ValueDescription = "";
switch (ValueID)
{
case 42:
returnVal.ValueDescription += "InitFC1-P";
break;
case 43:
returnVal.ValueDescription += "InitFC1-NP";
break;
case 44:
returnVal.ValueDescription += "InitFC1-Cpl";
break;
case 45:
returnVal.ValueDescription += "InitFC2-P";
break;
case 46:
returnVal.ValueDescription += "InitFC2-NP";
break;
case 47:
returnVal.ValueDescription += "InitFC2-Cpl";
break;
case 48:
returnVal.ValueDescription += "UpdateFC-P";
break;
case 49:
returnVal.ValueDescription += "UpdateFC-NP";
break;
case 50:
returnVal.ValueDescription += "UpdateFC-Cpl";
break;
}
// The label replaces the formatted bits only when no mask byte is set and the ValueID is known;
// ValueDescription is then emptied so the label is not repeated.
bool maskClear=true;
if (Mask != null)
{
for (Int32 i=0; i<Mask.Length; i++)
{
maskClear = maskClear & Mask[i] == 0;
}
}
if (maskClear && ValueID != 65535) returnVal.Value = returnVal.ValueDescription;
returnVal.ValueDescription = "";
returnVal.ChildElems = null;
}
return returnVal;
		}

		public override string GetValue()
		{
if (DataValid) 
{
bool maskClear = true;
if (Mask != null)
{
for (Int32 i=0; i<Mask.Length; i++)
{
maskClear = maskClear & Mask[i] == 0;
}
}
// A known ValueID with a clear mask returns its label; anything else falls through to the
// formatted 5 bits, and invalid data returns null.
if (maskClear && ValueID != 65535)
switch (ValueID)
{
case 42:
return "InitFC1-P";
case 43:
return "InitFC1-NP";
case 44:
return "InitFC1-Cpl";
case 45:
return "InitFC2-P";
case 46:
return "InitFC2-NP";
case 47:
return "InitFC2-Cpl";
case 48:
return "UpdateFC-P";
case 49:
return "UpdateFC-NP";
case 50:
return "UpdateFC-Cpl";
default:
break;
}
return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
}
else return null;

		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
// An explicit display type always gets the formatted bits, never the label.
if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
else return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation returnVal = new ProtocolInterface.FieldInformation();
			returnVal.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_HEXSTRING;
			returnVal.Variability = ProtocolInterface.FieldVariability.FIELD_VARIABILITY_DISCRETE;
Int32 valuePtr = 0;
returnVal.Length = (UInt16)(Math.Max(Length,5));

valuePtr++;

returnVal.MinValue = 0;
// 2^5 - 1 gives a MaxValue of 31, matching the 5-bit width.
returnVal.MaxValue = (UInt64)Math.Pow(2,5) - 1;
returnVal.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[9];

// Entries pair a label, raw value, ValueID and length, and they must agree with the Check classes
// and both switch statements.
returnVal.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-P", 8, 42, (Int64)returnVal.Length);

returnVal.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-NP", 10, 43, (Int64)returnVal.Length);

returnVal.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-Cpl", 12, 44, (Int64)returnVal.Length);

returnVal.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-P", 24, 45, (Int64)returnVal.Length);

returnVal.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-NP", 26, 46, (Int64)returnVal.Length);

returnVal.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-Cpl", 28, 47, (Int64)returnVal.Length);

returnVal.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-P", 16, 48, (Int64)returnVal.Length);

returnVal.KnownValues[7] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-NP", 18, 49, (Int64)returnVal.Length);

returnVal.KnownValues[8] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-Cpl", 20, 50, (Int64)returnVal.Length);

			returnVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] 
			{ProtocolInterface.DisplayTypes.DISPLAY_TYPE_HEX, ProtocolInterface.DisplayTypes.DISPLAY_TYPE_DECIMAL, ProtocolInterface.DisplayTypes.DISPLAY_TYPE_BINARY};

			return returnVal;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
ElementList.Add("Type", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
if (!DataValid) return false;
// Only a boxed UInt64 is accepted, and it is scaled by Sign, so Value 20 with Sign -1 compares
// against -20.
if (!(cond.Value is UInt64)) return false;
Int64 value = ((Int64)((UInt64)cond.Value)) * cond.Sign;
switch (cond.Type)
{
case ProtocolInterface.SearchType.OP_EQUAL:
// A ValueID other than 0xFFFF compares decoded IDs, for example 48 for UpdateFC-P; 0xFFFF compares
// raw FieldData instead.
if (cond.ValueID != 0xFFFF)
{
if (cond.ValueID == ValueID) return true;
}
else
{ if ((Int64)FieldData == value) return true; }
break;
case ProtocolInterface.SearchType.OP_LESS_EQUAL:
if ((Int64)FieldData <= value) return true;
break;
case ProtocolInterface.SearchType.OP_LESS_THAN:
if ((Int64)FieldData < value) return true;
break;
case ProtocolInterface.SearchType.OP_GREATER_EQUAL:
if ((Int64)FieldData >= value) return true;
break;
case ProtocolInterface.SearchType.OP_GREATER_THAN:
if ((Int64)FieldData > value) return true;
break;
}
// Unlisted search types and failed comparisons both end as no match.
return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
if (!DataValid) return new byte[0];
byte[] BitStream = new byte[Length];
// Writes the bits most significant first, one per byte: UpdateFC-P (16) with Length 5 gives
// 1,0,0,0,0.
for (int i=0; i<Length; i++) BitStream[i] =  (byte)((FieldData >> (UInt16)(Length - i -1)) & 1);

return BitStream;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
if (!DataValid) return new byte[0];
// With no mask set, a zero-filled array of Length bytes stands for a fully unmasked field.
if (Mask==null) return new byte[Length];
return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
if (DataValid)
{
FieldData = 0;
int i = 0;
// Uses the low bit of each input byte, stopping at the shorter of Length and Data. Input 0,1,1,0,0
// gives 12 (InitFC1-Cpl), and a 3-byte input fills only the top three bits.
for (; i<Length && i<Data.Length; i++) FieldData |= (((UInt32)(Data[i]&1))<<(Length - i -1));
// Because i never exceeds Length, the new Mask is always Length bytes long.
Mask = new byte[Math.Max(i,Length)];
SetValueGeneric(mask, i);
}
		}

		public override UInt64 ID
		{
			// The 8-bit field in this document returns the same ID, so the ID alone does not tell
			// the two fields apart.
			get { return 0x7597284500020020; }
		}

	}
}	
