/*
 * Reads a 16-bit "Type" field and maps the raw values 284, 316, 74, 181 and 503 to IDs 26 to 30
 * through the Check classes, which also set TheVariables.PacketType for every value but 503.
 * Unlike the other fixed fields, ExecuteActions moves DataPtr. The display, search, save/load and
 * bit-stream members follow the same pattern as the sibling fields.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem1Elem0 : Field
	{
		protected UInt32 FieldData = 0;
		public Layer0Elem1Elem1Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.DISPLAY_TYPE_HEX;
		}

		protected override void ExecuteActions(byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
// Unless the value is 0x4A or 0xB5 (74 and 181, the two compliance pattern values), DataPtr moves
// forward by DataLeft minus 16; for example, FieldData 284 with DataLeft 160 adds 144, while 74
// leaves it alone.
if (FieldData != 0x4A && FieldData != 0xB5) DataPtr += DataLeft - 16;
		}
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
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
			// The else-if chain stops at the first match, so at most one Check class updates
			// PacketType; 503 yields ID 30 without changing it.
			if (Layer0Elem1Elem1Elem0Value1.Check(FieldData, TheVariables)) return 26;
			else if (Layer0Elem1Elem1Elem0Value2.Check(FieldData, TheVariables)) return 27;
			else if (Layer0Elem1Elem1Elem0Value3.Check(FieldData, TheVariables)) return 28;
			else if (Layer0Elem1Elem1Elem0Value4.Check(FieldData, TheVariables)) return 29;
			else if (Layer0Elem1Elem1Elem0Value5.Check(FieldData, TheVariables)) return 30;
			else
			{
			    // Any other value returns 65535 and, unless DisableCheck is set, appends "Invalid
			    // Value".
			    if (!DisableCheck) Error += "Invalid Value";
				return 65535;
			}
		}

		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			return 16;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(Stream packetWriter)
		{
			// Tag 25 and the 2 here mirror the arguments Load passes.
			SaveGeneric(packetWriter, 25, FieldData, 2);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 25, ref FieldData, 2);
		}

		public override DataTransport GetVisual()
		{
DataTransport returnVal = new DataTransport();

if (!DataValid) returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_INVALID;
else
{
returnVal.ID = 0x7597284500020015;
returnVal.Name = "Type";
returnVal.Description = "";
returnVal.TransportType = DataTransport.TransportTypes.TRANSPORT_DESC_FIELD;

returnVal.Error = Error;
returnVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
returnVal.ValueDescription = "";
switch (ValueID)
{
case 26:
returnVal.ValueDescription += "Skip Ordered Set";
break;
case 27:
returnVal.ValueDescription += "Fast Training Sequence";
break;
case 28:
returnVal.ValueDescription += "Compliance Pattern";
break;
// IDs 28 and 29 share the label "Compliance Pattern", so the display cannot tell raw 74 from 181.
case 29:
returnVal.ValueDescription += "Compliance Pattern";
break;
case 30:
returnVal.ValueDescription += "PAD";
break;
}
// The mask is clear when it is null or all zero; only then, and only for a known ID, does the
// label replace the number, and the description is emptied either way.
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
// Returns just the label under the same mask and ID test; otherwise it returns the formatted
// number.
if (maskClear && ValueID != 65535)
switch (ValueID)
{
case 26:
return "Skip Ordered Set";
case 27:
return "Fast Training Sequence";
case 28:
return "Compliance Pattern";
case 29:
return "Compliance Pattern";
case 30:
return "PAD";
default:
break;
}
return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
}
else return null;

		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
else return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation returnVal = new ProtocolInterface.FieldInformation();
			returnVal.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_INT;
			// Reported as ranged, with a range of 0 to 2^16 - 1 = 65535.
			returnVal.Variability = ProtocolInterface.FieldVariability.FIELD_VARIABILITY_RANGED;
Int32 valuePtr = 0;
returnVal.Length = (UInt16)(Math.Max(Length,16));

valuePtr++;

returnVal.MinValue = 0;
returnVal.MaxValue = (UInt64)Math.Pow(2,16) - 1;
returnVal.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[5];

// Raw values 284, 316, 74, 181 and 503 map to IDs 26 to 30, the same pairs ExecuteValue returns.
returnVal.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Skip Ordered Set", 284, 26, (Int64)returnVal.Length);

returnVal.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Fast Training Sequence", 316, 27, (Int64)returnVal.Length);

returnVal.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Compliance Pattern", 74, 28, (Int64)returnVal.Length);

returnVal.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Compliance Pattern", 181, 29, (Int64)returnVal.Length);

returnVal.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("PAD", 503, 30, (Int64)returnVal.Length);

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
// Only a boxed UInt64 query is searched; Equal uses IDs when cond.ValueID is not 0xFFFF and the
// raw value otherwise, and the other comparisons use the raw value.
if (!(cond.Value is UInt64)) return false;
switch (cond.Type)
{
case ProtocolInterface.SearchType.OP_EQUAL:
if (cond.ValueID != 0xFFFF)
{
if (cond.ValueID == ValueID) return true;
}
else
{ if (FieldData == (UInt64)cond.Value) return true; }
break;
case ProtocolInterface.SearchType.OP_LESS_EQUAL:
if (FieldData <= (UInt64)cond.Value) return true;
break;
case ProtocolInterface.SearchType.OP_LESS_THAN:
if (FieldData < (UInt64)cond.Value) return true;
break;
case ProtocolInterface.SearchType.OP_GREATER_EQUAL:
if (FieldData >= (UInt64)cond.Value) return true;
break;
case ProtocolInterface.SearchType.OP_GREATER_THAN:
if (FieldData > (UInt64)cond.Value) return true;
break;
}
return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
if (!DataValid) return new byte[0];
byte[] BitStream = new byte[Length];
// One byte per bit, most significant first; 74 in 16 bits gives ones at indexes 9, 12 and 14.
for (int i=0; i<Length; i++) BitStream[i] =  (byte)((FieldData >> (UInt16)(Length - i -1)) & 1);

return BitStream;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
if (!DataValid) return new byte[0];
if (Mask==null) return new byte[Length];
return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
if (DataValid)
{
FieldData = 0;
int i = 0;
// Takes the low bit of up to Length Data entries, most significant first; the mask gets Length
// entries and SetValueGeneric gets the number of bits read.
for (; i<Length && i<Data.Length; i++) FieldData |= (((UInt32)(Data[i]&1))<<(Length - i -1));
Mask = new byte[Math.Max(i,Length)];
SetValueGeneric(mask, i);
}
		}

		public override UInt64 ID
		{
			get { return 0x7597284500020015; }
		}

	}
}	
