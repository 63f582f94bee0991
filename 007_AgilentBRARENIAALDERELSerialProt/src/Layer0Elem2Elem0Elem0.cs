/*
 * Decodes an 8-bit field held one bit per array byte, names its raw value through seven Check
 * classes, and supports display, search, save/load and rebuilding of its bits. Execute passes
 * FieldData by reference to the inherited ExecuteMain. The protected overrides supply the 8-bit
 * width, an always-true condition, side effects on the shared Variables and the ValueID lookup.
 * ExecuteActions writes PacketType, DLLPType, CRCBegin and VCField. For values this field does not
 * accept, it gives its bits back by rewinding DataPtr and raising VCField, the flag the 5-bit
 * field's ExecuteConditions requires.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Raw value 0 matches here and sets PacketType 10; ExecuteValue turns the match into ValueID
	/// 34, labelled Ack.
	/// </summary>
	public class Layer0Elem2Elem0Elem0Value1
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 0;
if (retVal) TheVariables.PacketType = 10;
		return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem0Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 16;
if (retVal) TheVariables.PacketType = 11;
		return retVal;
		}
	}
	/// <summary>
	/// Raw values 32, 33, 35 and 36 (this class and the next three) all set PacketType 12, so only
	/// ValueIDs 36 to 39 tell them apart.
	/// </summary>
	public class Layer0Elem2Elem0Elem0Value3
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 32;
if (retVal) TheVariables.PacketType = 12;
		return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem0Value4
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 33;
if (retVal) TheVariables.PacketType = 12;
		return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem0Value5
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 35;
if (retVal) TheVariables.PacketType = 12;
		return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem0Value6
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 36;
if (retVal) TheVariables.PacketType = 12;
		return retVal;
		}
	}
	/// <summary>
	/// 48 is the only raw value that gives PacketType 13 and ValueID 40.
	/// </summary>
	public class Layer0Elem2Elem0Elem0Value7
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool retVal = Value == 48;
if (retVal) TheVariables.PacketType = 13;
		return retVal;
		}
	}
	public class Layer0Elem2Elem0Elem0 : Field
	{
		/// <summary>
		/// Raw field bits, most significant first, written through the ref argument in Execute and
		/// read by every other member.
		/// </summary>
		protected UInt32 FieldData = 0;
		public Layer0Elem2Elem0Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.DISPLAY_TYPE_BINARY;
		}

		protected override void ExecuteActions(byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
// PacketType 15 is written on every pass, but a matching Check in ExecuteValue overwrites it with
// 10 to 13, so the final value depends on which of the two runs later.
TheVariables.PacketType = 15;
TheVariables.DLLPType = FieldData;
// CRCBegin is placed 8 positions before the current DataPtr, the same width ExecuteLength reports.
TheVariables.CRCBegin = DataPtr-8;
// Values of 64 and up are rejected unless both 0x30 bits are set. For example, 0x40 & 0x30 = 0, so
// the field is marked invalid, DataPtr moves back 8 and VCField becomes true. 0x70 & 0x30 = 0x30,
// so that value is kept. Values below 64 always clear VCField.
if ((FieldData>= 64)&&((FieldData&0x30)!=0x30)) {DataValid = false; DataPtr-=Length; TheVariables.VCField=true;}
else
TheVariables.VCField=false;
		}
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			// No precondition applies, unlike the 5-bit field, which parses only after VCField has
			// been raised.
			bool retVal = true;
			return retVal;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string retVal = "";
			return retVal;
		}

		protected override UInt16 ExecuteValue(ref String Error, bool DisableCheck)
		{
			// Checks run in order and stop at the first match, so only one PacketType write
			// happens. Example: 35 fails Value1 to Value4 and matches Value5, which sets
			// PacketType 12 and yields 38 (PM_Active_State_Request_L1).
			if (Layer0Elem2Elem0Elem0Value1.Check(FieldData, TheVariables)) return 34;
			else if (Layer0Elem2Elem0Elem0Value2.Check(FieldData, TheVariables)) return 35;
			else if (Layer0Elem2Elem0Elem0Value3.Check(FieldData, TheVariables)) return 36;
			else if (Layer0Elem2Elem0Elem0Value4.Check(FieldData, TheVariables)) return 37;
			else if (Layer0Elem2Elem0Elem0Value5.Check(FieldData, TheVariables)) return 38;
			else if (Layer0Elem2Elem0Elem0Value6.Check(FieldData, TheVariables)) return 39;
			else if (Layer0Elem2Elem0Elem0Value7.Check(FieldData, TheVariables)) return 40;
			else
			{
			    // DisableCheck suppresses only the error text; unmatched values still return
			    // 65535, the ID the display paths treat as unknown.
			    if (!DisableCheck) Error += "Invalid Value";
				return 65535;
			}
		}

		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// Fixed width of 8 bits, which also sets the CRCBegin offset and the rewind distance
			// in ExecuteActions.
			return 8;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 33 here must stay equal to the one Load passes to LoadGeneric.
			SaveGeneric(packetWriter, 33, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 33, ref FieldData, 1);
		}

		public override DataTransport GetVisual()
		{
DataTransport returnVal = new DataTransport();

// Invalid data, including the rewound case from ExecuteActions, yields only an invalid transport
// with no name or value.
if (!DataValid) returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_INVALID;
else
{
returnVal.ID = 0x7597284500020020;
returnVal.Name = "Type";
returnVal.Description = "";
returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_FIELD;

returnVal.Error = Error;
returnVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
returnVal.ValueDescription = "";
switch (ValueID)
{
case 34:
returnVal.ValueDescription += "Ack";
break;
case 35:
returnVal.ValueDescription += "Nak";
break;
case 36:
returnVal.ValueDescription += "PM_Enter_L1";
break;
case 37:
returnVal.ValueDescription += "PM_Enter_L23";
break;
case 38:
returnVal.ValueDescription += "PM_Active_State_Request_L1";
break;
case 39:
returnVal.ValueDescription += "PM_Request_Ack";
break;
case 40:
returnVal.ValueDescription += "Vendor Specific";
break;
}
// The label replaces the formatted value only when no mask byte is set and the ValueID is known,
// so a partly masked field keeps its numeric form. ValueDescription is then emptied so the label
// is not shown twice.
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
// Same rule as GetVisual: the label is returned only with a clear mask and a known ValueID,
// otherwise the formatted bits; invalid data returns null.
if (maskClear && ValueID != 65535)
switch (ValueID)
{
case 34:
return "Ack";
case 35:
return "Nak";
case 36:
return "PM_Enter_L1";
case 37:
return "PM_Enter_L23";
case 38:
return "PM_Active_State_Request_L1";
case 39:
return "PM_Request_Ack";
case 40:
return "Vendor Specific";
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
returnVal.Length = (UInt16)(Math.Max(Length,8));

valuePtr++;

returnVal.MinValue = 0;
returnVal.MaxValue = (UInt64)Math.Pow(2,8) - 1;
returnVal.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[7];

// Each entry pairs a label, raw value, ValueID and length, and it must agree with the Check
// classes and both switch statements.
returnVal.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Ack", 0, 34, (Int64)returnVal.Length);

returnVal.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Nak", 16, 35, (Int64)returnVal.Length);

returnVal.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Enter_L1", 32, 36, (Int64)returnVal.Length);

returnVal.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Enter_L23", 33, 37, (Int64)returnVal.Length);

returnVal.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Active_State_Request_L1", 35, 38, (Int64)returnVal.Length);

returnVal.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Request_Ack", 36, 39, (Int64)returnVal.Length);

returnVal.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor Specific", 48, 40, (Int64)returnVal.Length);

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
// Only a boxed UInt64 is accepted. It is multiplied by Sign, so Value 5 with Sign -1 compares
// against -5.
if (!(cond.Value is UInt64)) return false;
Int64 value = ((Int64)((UInt64)cond.Value)) * cond.Sign;
switch (cond.Type)
{
case ProtocolInterface.SearchType.OP_EQUAL:
// A ValueID other than 0xFFFF compares decoded IDs; 0xFFFF falls back to comparing raw FieldData.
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
// Unlisted search types and failed comparisons both end here as no match.
return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
if (!DataValid) return new byte[0];
byte[] BitStream = new byte[Length];
// Bits are written most significant first, one per byte: Nak (16) with Length 8 gives
// 0,0,0,1,0,0,0,0.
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
// Reads the low bit of each input byte, most significant first, stopping at the shorter of Length
// and Data. Input 0,0,1,0,0,0,0,0 gives 32 (PM_Enter_L1).
for (; i<Length && i<Data.Length; i++) FieldData |= (((UInt32)(Data[i]&1))<<(Length - i -1));
// Because i never exceeds Length, the new Mask is always Length bytes long.
Mask = new byte[Math.Max(i,Length)];
SetValueGeneric(mask, i);
}
		}

		public override UInt64 ID
		{
			// Same ID that GetVisual reports; the 5-bit field also returns this ID and also uses
			// the name Type.
			get { return 0x7597284500020020; }
		}

	}
}	
