/*
 * Decodes and displays three pieces of a message: an 8-bit message code that maps 26 raw values to
 * names, a 64-bit reserved block stored as bytes inside a conditional group, and a 64-bit address.
 * Each Field subclass follows one pattern: Execute passes its typed FieldData to the base
 * ExecuteMain, overrides of the Execute* hooks supply length, conditions, checks, value lookup and
 * side effects, and the other overrides render, search, save, load and rebuild the bits. The
 * classes are linked through the shared Variables object. The message code clears VendorMsg, the
 * reserved group reads VendorMsg and RoutingType to decide whether to parse its child at all, and
 * the address field reads Fmt and appends text to PendingTransactions.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
using System;
using System.IO;
using Protocol_Classes;

/// <summary>
/// Fixed 8-bit unsigned field shown as "Message Code"; its raw value is resolved to one of 26 value
/// IDs (139 to 164), and those IDs drive the names shown in GetVisual, GetValue and GetFieldType.
/// </summary>
public class Layer0Elem3Elem18Elem2 : Field
{
	/// <summary>
	/// Holds the field's bits right-aligned in a uint; only the low 8 bits are used because
	/// ExecuteLength always returns 8.
	/// </summary>
	protected uint FieldData = 0;

	public Layer0Elem3Elem18Elem2(Variables theVariables) : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.HEX;
	}

	/// <summary>
	/// Clears the shared VendorMsg flag whenever this field's actions run; Layer0Elem3Elem18Elem3
	/// reads that flag and skips its child while it is set.
	/// </summary>
	protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
	{
		TheVariables.VendorMsg = false;
	}
	protected override bool ExecuteConditions(long DataLeft)
	{
		bool Result = true;
        return Result;
	}
	protected override string ExecuteCheck(long DataLeft)
	{
		string Error = "";
        return Error;
	}
	/// <summary>
	/// Tries the value classes Value1 to Value26 in order and returns the ID of the first whose
	/// Check accepts FieldData, so the IDs 139 to 164 follow the order of the tests; if two classes
	/// accepted the same data, the earlier one would win.
	/// </summary>
	protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
	{
		if (Layer0Elem3Elem18Elem2Value1.Check(FieldData, TheVariables))
			return 139;
		if (Layer0Elem3Elem18Elem2Value2.Check(FieldData, TheVariables))
			return 140;
		if (Layer0Elem3Elem18Elem2Value3.Check(FieldData, TheVariables))
			return 141;
		if (Layer0Elem3Elem18Elem2Value4.Check(FieldData, TheVariables))
			return 142;
		if (Layer0Elem3Elem18Elem2Value5.Check(FieldData, TheVariables))
			return 143;
		if (Layer0Elem3Elem18Elem2Value6.Check(FieldData, TheVariables))
			return 144;
		if (Layer0Elem3Elem18Elem2Value7.Check(FieldData, TheVariables))
			return 145;
		if (Layer0Elem3Elem18Elem2Value8.Check(FieldData, TheVariables))
			return 146;
		if (Layer0Elem3Elem18Elem2Value9.Check(FieldData, TheVariables))
			return 147;
		if (Layer0Elem3Elem18Elem2Value10.Check(FieldData, TheVariables))
			return 148;
		if (Layer0Elem3Elem18Elem2Value11.Check(FieldData, TheVariables))
			return 149;
		if (Layer0Elem3Elem18Elem2Value12.Check(FieldData, TheVariables))
			return 150;
		if (Layer0Elem3Elem18Elem2Value13.Check(FieldData, TheVariables))
			return 151;
		if (Layer0Elem3Elem18Elem2Value14.Check(FieldData, TheVariables))
			return 152;
		if (Layer0Elem3Elem18Elem2Value15.Check(FieldData, TheVariables))
			return 153;
		if (Layer0Elem3Elem18Elem2Value16.Check(FieldData, TheVariables))
			return 154;
		if (Layer0Elem3Elem18Elem2Value17.Check(FieldData, TheVariables))
			return 155;
		if (Layer0Elem3Elem18Elem2Value18.Check(FieldData, TheVariables))
			return 156;
		if (Layer0Elem3Elem18Elem2Value19.Check(FieldData, TheVariables))
			return 157;
		if (Layer0Elem3Elem18Elem2Value20.Check(FieldData, TheVariables))
			return 158;
		if (Layer0Elem3Elem18Elem2Value21.Check(FieldData, TheVariables))
			return 159;
		if (Layer0Elem3Elem18Elem2Value22.Check(FieldData, TheVariables))
			return 160;
		if (Layer0Elem3Elem18Elem2Value23.Check(FieldData, TheVariables))
			return 161;
		if (Layer0Elem3Elem18Elem2Value24.Check(FieldData, TheVariables))
			return 162;
		if (Layer0Elem3Elem18Elem2Value25.Check(FieldData, TheVariables))
			return 163;
		if (Layer0Elem3Elem18Elem2Value26.Check(FieldData, TheVariables))
			return 164;
		// No class matched: the error text is added unless the caller disabled checking, and
		// 0xFFFF (ushort.MaxValue) is returned, which GetVisual, GetValue and Search treat as "no
		// known value".
		if (!DisableCheck) Error += "Invalid Value";
		return 0xFFFF;
	}
	/// <summary>
	/// Constant width in bits, independent of how much data is left.
	/// </summary>
	protected override int ExecuteLength(long DataLeft, uint DataPtr)
	{
		return (int)8;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	/// <summary>
	/// Save and Load use the same type tag 138 and the same trailing argument 1, so a stored record
	/// of this field is read back into this class.
	/// </summary>
	public override void Save(System.IO.Stream packetWriter)
	{
		SaveGeneric(packetWriter, 138, FieldData, 1);
	}
	public override bool Load(System.IO.Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 138, ref FieldData, 1);
	}

	/// <summary>
	/// Builds the display node; an invalid field yields a bare ERROR node with no name or value.
	/// </summary>
	public override DataTransport GetVisual()
	{
		DataTransport node = new DataTransport();
		if (!DataValid)
		{
			node.TransportType = DataTransport.TransportTypes.ERROR;
			return node;
		}

		node.ID = ID;
		node.Name = "Message Code";
		node.Description = "";
		node.TransportType = DataTransport.TransportTypes.FIELD;
		node.Error = Error;
		// Starts with the formatted number; it is replaced by the value's name further down only
		// when the mask is all zero.
		node.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
		node.ValueDescription = "";
		// Maps the value ID from ExecuteValue to its name; 0xFFFF and any other ID fall through
		// and leave the description empty.
		switch (ValueID)
		{
			case 139: node.ValueDescription = "Assert_INTA"; break;
			case 140: node.ValueDescription = "Assert_INTB"; break;
			case 141: node.ValueDescription = "Assert_INTC"; break;
			case 142: node.ValueDescription = "Assert_INTD"; break;
			case 143: node.ValueDescription = "Deassert_INTA"; break;
			case 144: node.ValueDescription = "Deassert_INTB"; break;
			case 145: node.ValueDescription = "Deassert_INTC"; break;
			case 146: node.ValueDescription = "Deassert_INTD"; break;
			case 147: node.ValueDescription = "PM_Active_State_Nak"; break;
			case 148: node.ValueDescription = "PM_PME"; break;
			case 149: node.ValueDescription = "PME_Turn_Off"; break;
			case 150: node.ValueDescription = "PME_TO_Ack"; break;
			case 151: node.ValueDescription = "ERR_COR"; break;
			case 152: node.ValueDescription = "ERR_NONFATAL"; break;
			case 153: node.ValueDescription = "ERR_FATAL"; break;
			case 154: node.ValueDescription = "Unlock"; break;
			case 155: node.ValueDescription = "Set_Slot_Power_Limit"; break;
			case 156: node.ValueDescription = "Vendor_Defined Type 0"; break;
			case 157: node.ValueDescription = "Vendor_Defined Type 1"; break;
			case 158: node.ValueDescription = "Attention_Indicator_On"; break;
			case 159: node.ValueDescription = "Attention_Indicator_Blink"; break;
			case 160: node.ValueDescription = "Attention_Indicator_Off"; break;
			case 161: node.ValueDescription = "Power_Indicator_On"; break;
			case 162: node.ValueDescription = "Power_Indicator_Blink"; break;
			case 163: node.ValueDescription = "Power_Indicator_Off"; break;
			case 164: node.ValueDescription = "Attention_Button_Pressed"; break;
		}
		// A null mask counts as all zero; one non-zero mask byte makes the loop yield false, and
		// the numeric text is kept.
		bool maskIsZero = true;
		if (Mask != null)
		{
			for(int i=0;i<Mask.Length;i++)
			{
				maskIsZero &= (Mask[i] == 0);
		}
		}
		// Example: the ID is 139 and the mask is null, so Value becomes "Assert_INTA" in place of
		// the formatted number.
		if (maskIsZero && ValueID != ushort.MaxValue)
		{
			node.Value = node.ValueDescription;
		}
		// The name has either moved into Value or is dropped, so the node never carries a separate
		// value description.
		node.ValueDescription = "";
		node.ChildElems = null;

		return node;
	}

	/// <summary>
	/// Returns the value's name when the mask is all zero or null and a known ID was found,
	/// otherwise the formatted number in displayType; returns null when the data is invalid.
	/// </summary>
	public override string GetValue()
	{
        if(DataValid)
        {
		bool maskIsZero = true;
			if (Mask != null)
			{
				for (int i=0; i<Mask.Length; i++)
				{
					maskIsZero &= (Mask[i] == 0);
				}
			}
			if (maskIsZero && ValueID != ushort.MaxValue)
			{
				switch (ValueID)
				{
					case 139: return "Assert_INTA";
					case 140: return "Assert_INTB";
					case 141: return "Assert_INTC";
					case 142: return "Assert_INTD";
					case 143: return "Deassert_INTA";
					case 144: return "Deassert_INTB";
					case 145: return "Deassert_INTC";
					case 146: return "Deassert_INTD";
					case 147: return "PM_Active_State_Nak";
					case 148: return "PM_PME";
					case 149: return "PME_Turn_Off";
					case 150: return "PME_TO_Ack";
					case 151: return "ERR_COR";
					case 152: return "ERR_NONFATAL";
					case 153: return "ERR_FATAL";
					case 154: return "Unlock";
					case 155: return "Set_Slot_Power_Limit";
					case 156: return "Vendor_Defined Type 0";
					case 157: return "Vendor_Defined Type 1";
					case 158: return "Attention_Indicator_On";
					case 159: return "Attention_Indicator_Blink";
					case 160: return "Attention_Indicator_Off";
					case 161: return "Power_Indicator_On";
					case 162: return "Power_Indicator_Blink";
					case 163: return "Power_Indicator_Off";
					case 164: return "Attention_Button_Pressed";
				}
		}
            return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
	    }
	    return null;
	}
	/// <summary>
	/// Always formats the raw number in the requested display type and never substitutes a name.
	/// </summary>
	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
        if(DataValid)
            return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, dt);
	    return null;
	}
	/// <summary>
	/// Describes the field as an 8-bit constant unsigned value ranging from 0 to 255, and lists
	/// every named value.
	/// </summary>
	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation Result = new ProtocolInterface.FieldInformation();
		Result.FieldType = ProtocolInterface.FieldTypes.UINT;
		Result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
		long ciTotal = 0;
		// Reports at least 8 bits even when Length is smaller.
		Result.Length = (ushort)Math.Max((ushort)Length, 8); ciTotal++;
		Result.MinValue = 0;
		Result.MaxValue = (ulong)Math.Pow(2, 8) - 1;
		// Each entry pairs a name with its raw field value and the value ID that ExecuteValue
		// returns for it, for example "Assert_INTA" with raw 32 and ID 139; the names and IDs must
		// stay in step with the switches in GetVisual and GetValue.
		Result.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[26];
		Result.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTA", 32, 139, Result.Length);
		Result.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTB", 33, 140, Result.Length);
		Result.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTC", 34, 141, Result.Length);
		Result.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTD", 35, 142, Result.Length);
		Result.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTA", 36, 143, Result.Length);
		Result.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTB", 37, 144, Result.Length);
		Result.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTC", 38, 145, Result.Length);
		Result.KnownValues[7] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTD", 39, 146, Result.Length);
		Result.KnownValues[8] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Active_State_Nak", 20, 147, Result.Length);
		Result.KnownValues[9] = new ProtocolInterface.FieldInformation.KnownValueType("PM_PME", 24, 148, Result.Length);
		Result.KnownValues[10] = new ProtocolInterface.FieldInformation.KnownValueType("PME_Turn_Off", 25, 149, Result.Length);
		Result.KnownValues[11] = new ProtocolInterface.FieldInformation.KnownValueType("PME_TO_Ack", 27, 150, Result.Length);
		Result.KnownValues[12] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_COR", 48, 151, Result.Length);
		Result.KnownValues[13] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_NONFATAL", 49, 152, Result.Length);
		Result.KnownValues[14] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_FATAL", 51, 153, Result.Length);
		Result.KnownValues[15] = new ProtocolInterface.FieldInformation.KnownValueType("Unlock", 0, 154, Result.Length);
		Result.KnownValues[16] = new ProtocolInterface.FieldInformation.KnownValueType("Set_Slot_Power_Limit", 80, 155, Result.Length);
		Result.KnownValues[17] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor_Defined Type 0", 126, 156, Result.Length);
		Result.KnownValues[18] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor_Defined Type 1", 127, 157, Result.Length);
		Result.KnownValues[19] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_On", 65, 158, Result.Length);
		Result.KnownValues[20] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_Blink", 67, 159, Result.Length);
		Result.KnownValues[21] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_Off", 64, 160, Result.Length);
		Result.KnownValues[22] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_On", 69, 161, Result.Length);
		Result.KnownValues[23] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_Blink", 70, 162, Result.Length);
		Result.KnownValues[24] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_Off", 68, 163, Result.Length);
		Result.KnownValues[25] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Button_Pressed", 74, 164, Result.Length);
		Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] 
		{ 
			ProtocolInterface.DisplayTypes.HEX,
			ProtocolInterface.DisplayTypes.DECIMAL,
			ProtocolInterface.DisplayTypes.BINARY
		};
		return Result;
	}
	public override void FillElementList(ObjectHashTable ElementList)
	{
        ElementList.Add("Message Code", this);
	}
	/// <summary>
	/// Matches this field against one search condition; it only takes numeric (ulong) conditions
	/// and returns false for invalid data or any other value type.
	/// </summary>
	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if (!DataValid) return false;
		if (!(cond.Value is ulong)) return false;
		// The unsigned search value is made signed and multiplied by cond.Sign; for example Value
		// 32 with Sign -1 gives -32, which no 8-bit FieldData can equal.
		long value = ((long)((ulong)cond.Value)) * cond.Sign;

		switch (cond.Type)
		{
			case ProtocolInterface.SearchType.EQUAL:
				// A condition that names a value ID is matched by ID alone; only when ValueID is
				// ushort.MaxValue is the raw number compared.
				if (cond.ValueID != ushort.MaxValue)
				{
					if (cond.ValueID == this.ValueID)
						return true;
				}
				else if ((long)FieldData == value)
					return true;
				break;
			case ProtocolInterface.SearchType.GREATER_EQUAL:
				if ((long)FieldData >= value)
					return true;
				break;
			case ProtocolInterface.SearchType.GREATER_THAN:
				if ((long)FieldData > value)
					return true;
				break;
			case ProtocolInterface.SearchType.LESSER_EQUAL:
				if ((long)FieldData <= value)
					return true;
				break;
			case ProtocolInterface.SearchType.LESSER_THAN:
				if ((long)FieldData < value)
					return true;
				break;
		}
		return false;
	}
	/// <summary>
	/// Expands the field into one byte per bit, most significant first; for example Length 8 and
	/// FieldData 0x20 give 0,0,1,0,0,0,0,0. Invalid data gives an empty array.
	/// </summary>
	public override byte[] CreateBitStream(byte[] payload)
	{
		if (!DataValid) return new byte[0];
		byte[] Result = new byte[Length];
		for (ushort i=0; i<Length; i++)
		{
			Result[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
		}

		return Result;
	}
	/// <summary>
	/// Returns the stored mask, a zeroed array of Length bytes when none is set, or an empty array
	/// when the data is invalid.
	/// </summary>
	public override byte[] GetMask(byte[] payloadMask)
	{
		if (!DataValid) return new byte[0];
		if (Mask == null) return new byte[Length];
		return Mask;
	}
	/// <summary>
	/// Rebuilds FieldData from one byte per bit, using only bit 0 of each entry, the first entry
	/// being the most significant; it reads no more than Length entries and stops early if Data is
	/// shorter.
	/// </summary>
	public override void SetValue(byte[] Data, byte[] mask)
	{
		if (!DataValid) return;
		FieldData = 0;
		int ptr = 0;
		for (; ptr<(int)Length && ptr<Data.Length; ptr++)
		{
			FieldData |= (uint)(Data[ptr] & 1) << (Length - ptr - 1);
		}
		// The mask is sized to the larger of the bits read and Length, so a short Data array still
		// leaves a full-width mask for SetValueGeneric.
		Mask = new byte[Math.Max(ptr, Length)];
		SetValueGeneric(mask, ptr);
	}
	public override ulong ID { get { return 8473285500738797703ul; } }
}

/// <summary>
/// 64-bit block shown as "Reserved", stored as a byte array instead of an integer, with no named
/// values and no checks.
/// </summary>
public class Layer0Elem3Elem18Elem3Elem0 : Field
{
	/// <summary>
	/// Stays null until the base parsing or SetValue fills it; SetValue allocates ceil(Length / 8)
	/// bytes.
	/// </summary>
	protected byte[] FieldData = null;

	public Layer0Elem3Elem18Elem3Elem0(Variables theVariables) : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.HEX;
	}

	protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
	{
	}
	protected override bool ExecuteConditions(long DataLeft)
	{
		bool Result = true;
        return Result;
	}
	protected override string ExecuteCheck(long DataLeft)
	{
		string Error = "";
        return Error;
	}
	/// <summary>
	/// The field has no known values, so the ID is always 0xFFFF and no error is produced.
	/// </summary>
	protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
	{
		return 0xFFFF;
	}
	protected override int ExecuteLength(long DataLeft, uint DataPtr)
	{
		return (int)64;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	/// <summary>
	/// Uses type tag 166 for both saving and loading.
	/// </summary>
	public override void Save(System.IO.Stream packetWriter)
	{
		SaveGeneric(packetWriter, 166, FieldData);
	}
	public override bool Load(System.IO.Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 166, ref FieldData);
	}

	public override DataTransport GetVisual()
	{
		DataTransport node = new DataTransport();
		if (!DataValid)
		{
			node.TransportType = DataTransport.TransportTypes.ERROR;
			return node;
		}

		node.ID = ID;
		node.Name = "Reserved";
		node.Description = "";
		node.TransportType = DataTransport.TransportTypes.FIELD;
		node.Error = Error;
		node.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
		node.ValueDescription = "";
		node.ChildElems = null;

		return node;
	}

	/// <summary>
	/// The switch has no cases, so valDescr stays empty and the plain formatted bytes are returned.
	/// </summary>
	public override string GetValue()
	{
        if(DataValid)
        {
            string valDescr = "";
			switch (ValueID)
			{
			}
			if (valDescr != "")
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valDescr + ")";
			else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
	    }
	    return null;
	}
	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
        if(DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
	    return null;
	}
	/// <summary>
	/// Describes a 64-bit constant binary field, shown as hex, ASCII or binary.
	/// </summary>
	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation Result = new ProtocolInterface.FieldInformation();
		Result.FieldType = ProtocolInterface.FieldTypes.BINARY;
		Result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
		long ciTotal = 0;
		Result.Length = (ushort)Math.Max((ushort)Length, 64); ciTotal++;
		Result.MinValue = 0;
		Result.MaxValue = (ulong)8;
		Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] 
		{ 
			ProtocolInterface.DisplayTypes.HEX,
			ProtocolInterface.DisplayTypes.ASCII,
			ProtocolInterface.DisplayTypes.BINARY
		};
		return Result;
	}
	public override void FillElementList(ObjectHashTable ElementList)
	{
        ElementList.Add("Reserved", this);
	}
	/// <summary>
	/// Matches on text only: the condition value must be a string, and the field is formatted with
	/// a null mask in its current display type before comparing.
	/// </summary>
	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if (!DataValid) return false;
		if (!(cond.Value is string)) return false;

		switch (cond.Type)
		{
			// EQUAL needs the whole formatted text to equal "0x" followed by the search string, so
			// the search string is given without the prefix.
			case ProtocolInterface.SearchType.EQUAL:
				if (cond.ValueID != ushort.MaxValue)
				{
					if (cond.ValueID == this.ValueID)
						return true;
				}
				else if (GlobalFunctions.StringFromField(FieldData, Length, null, displayType) == "0x" + (string)cond.Value)
					return true;
				break;
			// The search string is used as a regular expression; the optional "(0x)?" lets a
			// pattern such as "00" match the start of "0x00..." with or without the prefix being
			// typed.
			case ProtocolInterface.SearchType.MATCHES_BEGIN:
				if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), "^(0x)?" + (string)cond.Value))
					return true;
				break;
			// MATCHES_END and MATCHES_SOMEWHERE add no prefix handling; the pattern is applied to
			// the formatted text as given.
			case ProtocolInterface.SearchType.MATCHES_END:
				if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value + "$"))
					return true;
				break;
			case ProtocolInterface.SearchType.MATCHES_SOMEWHERE:
				if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value))
					return true;
				break;
		}
		return false;
	}
	/// <summary>
	/// Unpacks the bytes into one byte per bit, most significant first; invalid data gives an empty
	/// array.
	/// </summary>
	public override byte[] CreateBitStream(byte[] payload)
	{
		if (!DataValid) return new byte[0];

		byte[] Result = new byte[Length];
		int ptr = 0;
		int ptrIn = 0;
		// When Length is not a multiple of 8, the first byte carries only the Length % 8 low bits;
		// for Length 64 this loop does not run.
		for (int i=Length % 8 - 1; i>=0; i--)
		{
			Result[ptr] = (byte)((FieldData[ptrIn] >> i) & 1);
			ptr++;
		}
		if (Length % 8 > 0)
			ptrIn++;
		// Then every remaining byte up to ceil(Length / 8) adds 8 bits, MSB first; for Length 64
		// that is bytes 0 to 7, giving 64 output entries.
		for (int n = (int)Math.Ceiling((double)Length / (double)8); ptrIn < n; ptrIn++)
		{
			for (int i=7; i>=0; i--)
			{
				Result[ptr] = (byte)((FieldData[ptrIn] >> i) & 1);
				ptr++;
			}
		}

		return Result;
	}
	public override byte[] GetMask(byte[] payloadMask)
	{
		if (!DataValid) return new byte[0];
		if (Mask == null) return new byte[Length];
		return Mask;
	}
	/// <summary>
	/// Packs one-byte-per-bit input back into bytes, mirroring CreateBitStream; it expects Data to
	/// hold at least Length entries, since the full-byte loop reads 8 entries per byte.
	/// </summary>
	public override void SetValue(byte[] Data, byte[] mask)
	{
		if (!DataValid) return;
		int len = (int)Math.Ceiling((double)Length / (double)8);
		FieldData = new byte[len];
		int ptrOut = 0;
		int ptrIn = 0;
		// Leading partial byte: Length % 8 bits are shifted in one at a time; for Length 64
		// nothing happens here and ptrOut stays 0.
		for (; ptrIn<(int)Length%8; ptrIn++)
		{
			FieldData[ptrOut] = (byte)((FieldData[ptrOut] << 1) | (byte)(Data[ptrIn] & 1));
		}
		if ((int)Length % 8 > 0)
			ptrOut++;
		// Each full byte takes the next 8 entries with the first as bit 7; for Length 64 this runs
		// 8 times and consumes Data[0] to Data[63].
		for (; ptrOut<len; ptrOut++)
		{
			FieldData[ptrOut] = (byte)(((Data[ptrIn] & 1) << 7) | ((Data[ptrIn+1] & 1) << 6) | ((Data[ptrIn+2] & 1) << 5) | ((Data[ptrIn+3] & 1) << 4) | ((Data[ptrIn+4] & 1) << 3) | ((Data[ptrIn+5] & 1) << 2) | ((Data[ptrIn+6] & 1) << 1) | (Data[ptrIn+7] & 1));
			ptrIn += 8;
		}
		// ptrIn now equals the number of bits consumed, and the mask is sized to at least Length.
		Mask = new byte[Math.Max(ptrIn, Length)];
		SetValueGeneric(mask, ptrIn);
	}
	public override ulong ID { get { return 8473285500738797731ul; } }
}

/// <summary>
/// Group that wraps the reserved field and parses it only for some routing types when the message
/// is not vendor-specific.
/// </summary>
public class Layer0Elem3Elem18Elem3 : Group
{
	public Layer0Elem3Elem18Elem3(Variables theVariables) : base(theVariables)
	{
		// Group type identifier; it differs from the ID of the child field.
		this.Typ = 8473285500738797730ul;
        Elems = new Element[1];
        Elems[0] = new Layer0Elem3Elem18Elem3Elem0(theVariables);
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		// Example: RoutingType 1 or 2, or VendorMsg set, skips the child and returns false;
		// RoutingType 0 or 3 with VendorMsg false runs it.
		if ((TheVariables.RoutingType == 0 || TheVariables.RoutingType > 2) && !TheVariables.VendorMsg)
		{
			foreach(Element element in Elems)
			{
				// Returns true as soon as one child returns true; there is only one child here.
				if(element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			}
			return false;
		}
		else return false;
	}
}

/// <summary>
/// 64-bit address field, parsed only when bit 0 of the shared Fmt value is set, which must have a
/// zero low two bits.
/// </summary>
public class Layer0Elem3Elem18Elem4Elem0 : Field
{
	protected ulong FieldData = 0;

	public Layer0Elem3Elem18Elem4Elem0(Variables theVariables) : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.HEX;
	}

	/// <summary>
	/// Appends the formatted address, with its mask and display type, to the shared
	/// PendingTransactions text.
	/// </summary>
	protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
	{
		TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType));
	}
	/// <summary>
	/// Example: Fmt 3 has bit 0 set, so the field applies; Fmt 2 does not, and the condition fails.
	/// </summary>
	protected override bool ExecuteConditions(long DataLeft)
	{
		bool Result = true;
		Result &= (TheVariables.Fmt & 1) == 1;
        return Result;
	}
	/// <summary>
	/// The low two bits must be zero; for example an address ending in 0x06 gives 6 &amp; 3 = 2,
	/// which adds the alignment error text to the result.
	/// </summary>
	protected override string ExecuteCheck(long DataLeft)
	{
		string Error = "";
		if ((FieldData & 3) != 0)
		{
			Error += "Address not DWORD-aligend\n";
		}
        return Error;
	}
	protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
	{
		return 0xFFFF;
	}
	protected override int ExecuteLength(long DataLeft, uint DataPtr)
	{
		return (int)64;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	public override void Save(System.IO.Stream packetWriter)
	{
		SaveGeneric(packetWriter, 168, FieldData);
	}
	public override bool Load(System.IO.Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 168, ref FieldData);
	}

	public override DataTransport GetVisual()
	{
		DataTransport node = new DataTransport();
		if (!DataValid)
		{
			node.TransportType = DataTransport.TransportTypes.ERROR;
			return node;
		}

		node.ID = ID;
		node.Name = "Address";
		node.Description = "";
		node.TransportType = DataTransport.TransportTypes.FIELD;
		node.Error = Error;
		node.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
		node.ValueDescription = "";
		node.ChildElems = null;

		return node;
	}

	public override string GetValue()
	{
        if(DataValid)
        {
            string valDescr = "";
			switch (ValueID)
			{
			}
			if (valDescr != "")
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valDescr + ")";
			else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
	    }
	    return null;
	}
	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
        if(DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
	    return null;
	}
	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation Result = new ProtocolInterface.FieldInformation();
		Result.FieldType = ProtocolInterface.FieldTypes.UINT64;
		Result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
		long ciTotal = 0;
		Result.Length = (ushort)Math.Max((ushort)Length, 64); ciTotal++;
		Result.MinValue = 0;
		Result.MaxValue = (ulong)Math.Pow(2, 64) - 1;
		Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] 
		{ 
			ProtocolInterface.DisplayTypes.HEX,
			ProtocolInterface.DisplayTypes.DECIMAL,
			ProtocolInterface.DisplayTypes.BINARY
		};
		return Result;
	}
	public override void FillElementList(ObjectHashTable ElementList)
	{
        ElementList.Add("Address", this);
	}
	/// <summary>
	/// Compares the unsigned address directly with the ulong condition value; unlike the message
	/// code, no sign factor is applied.
	/// </summary>
	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if (!DataValid) return false;
		if (!(cond.Value is ulong)) return false;

		switch (cond.Type)
		{
			case ProtocolInterface.SearchType.EQUAL:
				if (cond.ValueID != ushort.MaxValue)
				{
					if (cond.ValueID == this.ValueID)
						return true;
				}
				else if (FieldData == (ulong)cond.Value)
					return true;
				break;
			case ProtocolInterface.SearchType.GREATER_EQUAL:
				if (FieldData >= (ulong)cond.Value)
					return true;
				break;
			case ProtocolInterface.SearchType.GREATER_THAN:
				if (FieldData > (ulong)cond.Value)
					return true;
				break;
			case ProtocolInterface.SearchType.LESSER_EQUAL:
				if (FieldData <= (ulong)cond.Value)
					return true;
				break;
			case ProtocolInterface.SearchType.LESSER_THAN:
				if (FieldData < (ulong)cond.Value)
					return true;
				break;
		}
		return false;
	}
	/// <summary>
	/// Same one-byte-per-bit expansion as the message code, MSB first, but shifting a 64-bit value
	/// so all 64 bits can be emitted.
	/// </summary>
	public override byte[] CreateBitStream(byte[] payload)
	{
		if (!DataValid) return new byte[0];
		byte[] Result = new byte[Length];
		for (ushort i=0; i<Length; i++)
		{
			Result[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
		}

		return Result;
	}
	public override byte[] GetMask(byte[] payloadMask)
	{
		if (!DataValid) return new byte[0];
		if (Mask == null) return new byte[Length];
		return Mask;
	}
	/// <summary>
	/// Rebuilds the 64-bit value from bit 0 of each entry, the first being the most significant; a
	/// short Data array leaves the lower bits zero and the mask is still sized to Length.
	/// </summary>
	public override void SetValue(byte[] Data, byte[] mask)
	{
		if (!DataValid) return;
		FieldData = 0;
		int ptr = 0;
		for (; ptr<(int)Length && ptr<Data.Length; ptr++)
		{
			FieldData |= (ulong)(Data[ptr] & 1) << (Length - ptr - 1);
		}
		Mask = new byte[Math.Max(ptr, Length)];
		SetValueGeneric(mask, ptr);
	}
	public override ulong ID { get { return 8473285500738797733ul; } }
}
}
