/*
 * Decodes, displays, searches, re-encodes and stores five small bit-fields derived from Field:
 * "Reserved" (1 bit), "Traffic Class" (3 bits), a second "Reserved" (4 bits), "TLP Digest" (1 bit)
 * and "TLP poisoned" (1 bit). Each class keeps its raw bits right-aligned in FieldData. Execute
 * hands FieldData by reference to the base ExecuteMain, which is given the class's overrides of
 * ExecuteLength, ExecuteConditions, ExecuteCheck and ExecuteValue. GetVisual, GetValue, Search and
 * CreateBitStream then read FieldData back. The two 1-bit flag fields map raw 0 and 1 to named
 * value IDs through small helper Check classes, and the digest one also writes TheVariables.Digest
 * as it does so.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    #region Fields

  /// <summary>
  /// A 1-bit field named "Reserved" with no named values; a nonzero bit is still decoded and
  /// displayed, but ExecuteCheck reports it.
  /// </summary>
  public class Layer0Elem3Elem8: Field
  {
    //Fields
    protected UInt32 FieldData = 0;
    public Layer0Elem3Elem8(Variables theVariables): base(theVariables)
    {
      // HEX is the default format used by GetValue() and GetVisual; GetValue(dt) ignores it and
      // uses the caller's format instead.
      displayType = ProtocolInterface.DisplayTypes.HEX;
    } //Layer0Elem3Elem8()...

    /// <summary>
    /// Decoding this field has no side effects, unlike Layer0Elem3Elem11, whose value check writes
    /// to TheVariables.
    /// </summary>
    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    } //ExecuteActions()...

    /// <summary>
    /// Returns true whatever DataLeft is, so this override places no condition on the remaining
    /// data.
    /// </summary>
    protected override bool ExecuteConditions(int DataLeft)
    {
		bool result = true;
		return result;
    } //ExecuteConditions()...

    /// <summary>
    /// Returns error text, with an empty string meaning no problem. Each message ends in a newline
    /// so that several can be joined; for example, FieldData 1 yields "Reserved not 0\n".
    /// </summary>
    protected override string ExecuteCheck(int DataLeft)
    {
		string result = "";
    	if (FieldData != 0)
    		result += "Reserved not 0\n";
		return result;
    } //ExecuteCheck()...

    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
    {
		// 65535 is the sentinel that Search and the flag fields' GetVisual treat as "no known
		// value". This field defines no named values, so it always returns the sentinel and never
		// adds to Error.
		UInt16 result = 65535;
		return result;
    } //ExecuteValue()...

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      // Width in bits. The 1 here matches the 1 in GetFieldType's Math.Max and Math.Pow, so any
      // change must be made in all three places.
      int result = 1;
      return result;
    } //ExecuteLength()...

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      // DataPtr is passed by reference so the base can advance it past this field. FieldData is
      // passed by reference so the decoded bits land in this instance.
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    } //Execute()...

    public override void Save(System.IO.Stream packetWriter)
    {
      // The type code 99 is the same number as the 0x63 that Load passes to LoadGeneric, and the
      // two must stay equal for a saved field to be read back.
      SaveGeneric(packetWriter, 99, FieldData, 1);
    } //Save()...

    public override bool Load(System.IO.Stream packetReader, ref Int16 type)
    {
      return LoadGeneric(packetReader, ref type, 0x63, ref FieldData, 1);
    } //Load()...

    public override DataTransport GetVisual()
    {
      DataTransport result = new DataTransport();
      // An invalid field yields a transport that only has its type set to INVALID; every other
      // member keeps its default.
      if (!DataValid)
      {
        result.TransportType = DataTransport.TransportTypes.INVALID;
      } 
      else 
      {
        // Must equal the value returned by the ID property below.
        result.ID = 8473285500738863200;
        result.Name = "Reserved";
        result.Description = "";
        result.TransportType = DataTransport.TransportTypes.ATOM;
        result.Error = Error;
        // Formatting depends on Length, Mask and displayType, so a masked field is rendered
        // through the same helper as an unmasked one.
        result.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        result.ValueDescription = "";
        result.ChildElems = null;
      } //if...else...
      return result;
    } //GetVisual()...

    public override string GetValue()
    {
      // Returns null rather than an empty string when the data is not valid, so callers must test
      // for null.
      if (DataValid)
      {
        string s = "";
		// s starts empty, so the parenthesised form is produced only if s is given a value before
		// this test.
		if (s != "")
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + s + ")";
		else
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } //if(DataValid)...
      else
        return null;
    } //GetValue()...
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        // Uses the caller's display type for this call only; the stored displayType is left
        // unchanged.
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    } //GetValue();

    public override ProtocolInterface.FieldInformation GetFieldType()
    {
      ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();

      result.FieldType = ProtocolInterface.FieldTypes.UNSIGNEDINT;
      result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
      // Reports at least 1 bit even if Length is smaller. MaxValue is 2^1 - 1 = 1, and CONSTANT
      // variability describes the field as fixed-width.
      result.Length = (ushort) Math.Max(Length, 1);
      result.MinValue = 0;
      result.MaxValue = ((ulong)Math.Pow(2, 1) - 1);
      result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.INHERIT, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
      
      return result;
    } //GetFieldType()...
    
    public override void FillElementList(ObjectHashTable ElementList)
    {
        // Registers under the name "Reserved", which is the same key that Layer0Elem3Elem10 uses.
        ElementList.Add("Reserved", this);
    }
    
    /// <summary>
    /// Matches only when the search value is a boxed UInt64; a boxed value of any other type
    /// returns false before any comparison is made.
    /// </summary>
    public override bool Search(ProtocolInterface.SearchConditions cond)
    {
        if (!DataValid)
            return false;
        if (!(cond.Value is UInt64))
            return false;
        
        Int64 value = (Int64)(UInt64)cond.Value;
        // Sign lets a caller search with negative numbers. For example, Value 1 with Sign -1 gives
        // -1, so GREATER then matches every FieldData, because FieldData is never negative.
        value = value * cond.Sign;

        switch (cond.Type)
        {
            case ProtocolInterface.SearchType.EQUAL:
                // When the condition names a value ID, equality is decided by ID and the raw
                // number is ignored. The raw comparison is used only when ValueID holds the 65535
                // sentinel.
                if (cond.ValueID != 65535)
                {
                    if (cond.ValueID == ValueID)
                        return true;
                }
                else
                {
                    if ((Int64)FieldData == value)
                        return true;
                }
                break;
                case ProtocolInterface.SearchType.LESS_OR_EQUAL:
                // FieldData is widened to Int64 so that the comparison against a possibly negative
                // search value is signed.
                if ((Int64)FieldData <= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.LESS:
                if ((Int64)FieldData < value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
                if ((Int64)FieldData >= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER:
                if ((Int64)FieldData > value)
                    return true;
                break;
        } //switch(cond.Type)...

        // Reached by search types not listed in the switch and by comparisons that fail.
        return false;
    }
    
    /// <summary>
    /// Expands the field into one byte per bit, most significant bit first, with each byte holding
    /// 0 or 1. An invalid field yields an empty array.
    /// </summary>
    public override byte[] CreateBitStream(byte[] payload)
    {
        if (!DataValid)
            return new byte[0];
        byte[] result = new byte[Length];
        for (int i = 0; i < Length; i++)
        {
            // Bit (Length - i - 1) goes to position i; with Length 1, FieldData 1 gives {1}.
            result[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
        }
        return result;
    }
    
    public override byte[] GetMask(byte[] payloadMask)
    {
        if (!DataValid)
            return new byte[0];
        // With no stored mask, an all-zero array of Length bytes is returned. Otherwise the stored
        // array object itself is returned, so a caller that writes into it changes this field's
        // mask.
        if (Mask == null)
            return new byte[Length];
        return Mask;
    }
    
    /// <summary>
    /// The inverse of CreateBitStream: only the low bit of each Data byte is used. For example,
    /// Data {3} sets FieldData to 1. Nothing happens when the data is not valid.
    /// </summary>
    public override void SetValue(byte[] Data, byte[] mask)
    {
        if (DataValid)
        {
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= (uint)((Data[i] & 0x01) << (Length - i - 1));
            // Because the loop stops at Length, i never exceeds Length and this array is always
            // Length bytes. SetValueGeneric is then told how many bits were actually copied.
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
    }

    public override UInt64 ID
    { 
      get
      { 
        // Same identifier that GetVisual puts in result.ID; the two must change together.
        return 8473285500738863200;
      } 
    } //ID...
    
  } //Layer0Elem3Elem8...

  /// <summary>
  /// A 3-bit field named "Traffic Class", holding any value from 0 to 7, with no named values and
  /// no check.
  /// </summary>
  public class Layer0Elem3Elem9: Field
  {
    //Fields
    protected UInt32 FieldData = 0;
    public Layer0Elem3Elem9(Variables theVariables): base(theVariables)
    {
      displayType = ProtocolInterface.DisplayTypes.HEX;
    } //Layer0Elem3Elem9()...

    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    } //ExecuteActions()...

    protected override bool ExecuteConditions(int DataLeft)
    {
		bool result = true;
		return result;
    } //ExecuteConditions()...

    protected override string ExecuteCheck(int DataLeft)
    {
		string result = "";
		// No validity test: every 3-bit value is accepted, so the error text is always empty.
		return result;
    } //ExecuteCheck()...

    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
    {
		UInt16 result = 65535;
		return result;
    } //ExecuteValue()...

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      // Width of 3 bits, which must agree with the 3 in GetFieldType.
      int result = 3;
      return result;
    } //ExecuteLength()...

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    } //Execute()...

    public override void Save(System.IO.Stream packetWriter)
    {
      // Type code 100 pairs with the 0x64 in Load.
      SaveGeneric(packetWriter, 100, FieldData, 1);
    } //Save()...

    public override bool Load(System.IO.Stream packetReader, ref Int16 type)
    {
      return LoadGeneric(packetReader, ref type, 0x64, ref FieldData, 1);
    } //Load()...

    public override DataTransport GetVisual()
    {
      DataTransport result = new DataTransport();
      if (!DataValid)
      {
        result.TransportType = DataTransport.TransportTypes.INVALID;
      } 
      else 
      {
        // This ID is one greater than the first Reserved field's ID, and the ID property returns
        // the same value.
        result.ID = 8473285500738863201;
        result.Name = "Traffic Class";
        result.Description = "";
        result.TransportType = DataTransport.TransportTypes.ATOM;
        result.Error = Error;
        result.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        result.ValueDescription = "";
        result.ChildElems = null;
      } //if...else...
      return result;
    } //GetVisual()...

    public override string GetValue()
    {
      if (DataValid)
      {
        string s = "";
		if (s != "")
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + s + ")";
		else
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } //if(DataValid)...
      else
        return null;
    } //GetValue()...
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    } //GetValue();

    public override ProtocolInterface.FieldInformation GetFieldType()
    {
      ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();

      result.FieldType = ProtocolInterface.FieldTypes.UNSIGNEDINT;
      result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
      result.Length = (ushort) Math.Max(Length, 3);
      result.MinValue = 0;
      // 2^3 - 1 = 7, the largest value that fits in 3 bits.
      result.MaxValue = ((ulong)Math.Pow(2, 3) - 1);
      result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.INHERIT, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
      
      return result;
    } //GetFieldType()...
    
    public override void FillElementList(ObjectHashTable ElementList)
    {
        // Registered under the display name used in GetVisual.
        ElementList.Add("Traffic Class", this);
    }
    
    public override bool Search(ProtocolInterface.SearchConditions cond)
    {
        if (!DataValid)
            return false;
        if (!(cond.Value is UInt64))
            return false;
        
        Int64 value = (Int64)(UInt64)cond.Value;
        // Example: Value 5 with Sign 1 stays 5, so LESS_OR_EQUAL matches a FieldData from 0 to 5.
        value = value * cond.Sign;

        switch (cond.Type)
        {
            case ProtocolInterface.SearchType.EQUAL:
                if (cond.ValueID != 65535)
                {
                    if (cond.ValueID == ValueID)
                        return true;
                }
                else
                {
                    if ((Int64)FieldData == value)
                        return true;
                }
                break;
                case ProtocolInterface.SearchType.LESS_OR_EQUAL:
                if ((Int64)FieldData <= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.LESS:
                if ((Int64)FieldData < value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
                if ((Int64)FieldData >= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER:
                if ((Int64)FieldData > value)
                    return true;
                break;
        } //switch(cond.Type)...

        return false;
    }
    
    public override byte[] CreateBitStream(byte[] payload)
    {
        if (!DataValid)
            return new byte[0];
        byte[] result = new byte[Length];
        for (int i = 0; i < Length; i++)
        {
            // MSB-first expansion; with FieldData 5 (binary 101) the result is {1, 0, 1}.
            result[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
        }
        return result;
    }
    
    public override byte[] GetMask(byte[] payloadMask)
    {
        if (!DataValid)
            return new byte[0];
        if (Mask == null)
            return new byte[Length];
        return Mask;
    }
    
    public override void SetValue(byte[] Data, byte[] mask)
    {
        if (DataValid)
        {
            FieldData = 0;
            int i = 0;
            // If Data is shorter than Length, only the high bits are filled and the rest stay
            // zero. For example, Data {1} gives 1 << 2 = 4.
            for (; i < Length && i < Data.Length; i++)
                FieldData |= (uint)((Data[i] & 0x01) << (Length - i - 1));
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
    }

    public override UInt64 ID
    { 
      get
      { 
        // Kept equal to result.ID in GetVisual.
        return 8473285500738863201;
      } 
    } //ID...
    
  } //Layer0Elem3Elem9...

  /// <summary>
  /// A 4-bit "Reserved" field. It behaves like the 1-bit one but allows values up to 15, and a
  /// nonzero value is flagged by ExecuteCheck.
  /// </summary>
  public class Layer0Elem3Elem10: Field
  {
    //Fields
    protected UInt32 FieldData = 0;
    public Layer0Elem3Elem10(Variables theVariables): base(theVariables)
    {
      displayType = ProtocolInterface.DisplayTypes.HEX;
    } //Layer0Elem3Elem10()...

    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    } //ExecuteActions()...

    protected override bool ExecuteConditions(int DataLeft)
    {
		bool result = true;
		return result;
    } //ExecuteConditions()...

    protected override string ExecuteCheck(int DataLeft)
    {
		string result = "";
    	// Any nonzero 4-bit value, such as 8, adds "Reserved not 0\n" to the returned error text.
    	if (FieldData != 0)
    		result += "Reserved not 0\n";
		return result;
    } //ExecuteCheck()...

    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
    {
		UInt16 result = 65535;
		return result;
    } //ExecuteValue()...

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      // Width of 4 bits, which matches the 4 in GetFieldType.
      int result = 4;
      return result;
    } //ExecuteLength()...

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    } //Execute()...

    public override void Save(System.IO.Stream packetWriter)
    {
      // Type code 101 pairs with the 0x65 in Load.
      SaveGeneric(packetWriter, 101, FieldData, 1);
    } //Save()...

    public override bool Load(System.IO.Stream packetReader, ref Int16 type)
    {
      return LoadGeneric(packetReader, ref type, 0x65, ref FieldData, 1);
    } //Load()...

    public override DataTransport GetVisual()
    {
      DataTransport result = new DataTransport();
      if (!DataValid)
      {
        result.TransportType = DataTransport.TransportTypes.INVALID;
      } 
      else 
      {
        result.ID = 8473285500738863202;
        result.Name = "Reserved";
        result.Description = "";
        result.TransportType = DataTransport.TransportTypes.ATOM;
        result.Error = Error;
        result.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        result.ValueDescription = "";
        result.ChildElems = null;
      } //if...else...
      return result;
    } //GetVisual()...

    public override string GetValue()
    {
      if (DataValid)
      {
        string s = "";
		if (s != "")
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + s + ")";
		else
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } //if(DataValid)...
      else
        return null;
    } //GetValue()...
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    } //GetValue();

    public override ProtocolInterface.FieldInformation GetFieldType()
    {
      ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();

      result.FieldType = ProtocolInterface.FieldTypes.UNSIGNEDINT;
      result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
      result.Length = (ushort) Math.Max(Length, 4);
      result.MinValue = 0;
      // 2^4 - 1 = 15.
      result.MaxValue = ((ulong)Math.Pow(2, 4) - 1);
      result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.INHERIT, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
      
      return result;
    } //GetFieldType()...
    
    public override void FillElementList(ObjectHashTable ElementList)
    {
        // The key "Reserved" is also used by Layer0Elem3Elem8.
        ElementList.Add("Reserved", this);
    }
    
    public override bool Search(ProtocolInterface.SearchConditions cond)
    {
        if (!DataValid)
            return false;
        if (!(cond.Value is UInt64))
            return false;
        
        Int64 value = (Int64)(UInt64)cond.Value;
        value = value * cond.Sign;

        switch (cond.Type)
        {
            case ProtocolInterface.SearchType.EQUAL:
                if (cond.ValueID != 65535)
                {
                    if (cond.ValueID == ValueID)
                        return true;
                }
                else
                {
                    if ((Int64)FieldData == value)
                        return true;
                }
                break;
                case ProtocolInterface.SearchType.LESS_OR_EQUAL:
                if ((Int64)FieldData <= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.LESS:
                if ((Int64)FieldData < value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
                if ((Int64)FieldData >= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER:
                if ((Int64)FieldData > value)
                    return true;
                break;
        } //switch(cond.Type)...

        return false;
    }
    
    public override byte[] CreateBitStream(byte[] payload)
    {
        if (!DataValid)
            return new byte[0];
        byte[] result = new byte[Length];
        for (int i = 0; i < Length; i++)
        {
            // Example: FieldData 0xA (1010) gives {1, 0, 1, 0}.
            result[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
        }
        return result;
    }
    
    public override byte[] GetMask(byte[] payloadMask)
    {
        if (!DataValid)
            return new byte[0];
        if (Mask == null)
            return new byte[Length];
        return Mask;
    }
    
    public override void SetValue(byte[] Data, byte[] mask)
    {
        if (DataValid)
        {
            FieldData = 0;
            int i = 0;
            // Example: Data {0, 1, 0, 1} gives (1 << 2) | (1 << 0) = 5.
            for (; i < Length && i < Data.Length; i++)
                FieldData |= (uint)((Data[i] & 0x01) << (Length - i - 1));
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
    }

    public override UInt64 ID
    { 
      get
      { 
        return 8473285500738863202;
      } 
    } //ID...
    
  } //Layer0Elem3Elem10...

  /// <summary>
  /// Recognises raw value 0 for the digest flag and, on a match, sets TheVariables.Digest to false;
  /// on no match it leaves Digest unchanged.
  /// </summary>
  public class Layer0Elem3Elem11Value1 {
    public static bool Check(UInt32 Value, Variables TheVariables) {
      bool result = (Value == 0);
      if (result)
      {
TheVariables.Digest = false;
      };
      return result;
    } //Check...
  } //Layer0Elem3Elem11Value1...

  /// <summary>
  /// Recognises raw value 1 and, on a match, sets TheVariables.Digest to true, so the flag is only
  /// written when this value matches.
  /// </summary>
  public class Layer0Elem3Elem11Value2 {
    public static bool Check(UInt32 Value, Variables TheVariables) {
      bool result = (Value == 1);
      if (result)
      {
TheVariables.Digest = true;
      };
      return result;
    } //Check...
  } //Layer0Elem3Elem11Value2...

  /// <summary>
  /// A 1-bit "TLP Digest" flag. Decoding maps it to the value ID 103 ("Absent") or 104 ("Present")
  /// and records the result in TheVariables.Digest.
  /// </summary>
  public class Layer0Elem3Elem11: Field
  {
    //Fields
    protected UInt32 FieldData = 0;
    public Layer0Elem3Elem11(Variables theVariables): base(theVariables)
    {
      displayType = ProtocolInterface.DisplayTypes.HEX;
    } //Layer0Elem3Elem11()...

    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    } //ExecuteActions()...

    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = 
      true;
      return result;
    } //ExecuteConditions()...

    protected override string ExecuteCheck(int DataLeft)
    {
      string result = "";
      return result;
    } //ExecuteCheck()...

    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
    {
      // The checks run in order, and the second one runs only if the first fails, so Digest is
      // written at most once per call. For example, FieldData 1 skips the first check, sets Digest
      // to true and returns 104.
      if      (Layer0Elem3Elem11Value1.Check(FieldData, TheVariables)) return 103;
      else if (Layer0Elem3Elem11Value2.Check(FieldData, TheVariables)) return 104;
      else 
      {
        // Reached only when FieldData is neither 0 nor 1. In that case Digest keeps its previous
        // value, and the message is suppressed when DisableCheck is set.
        if (!DisableCheck)
          Error = Error + "Invalid Value";
        return 65535;
      } //if...else...
      
    } //ExecuteValue()...

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      int result = 1;
      return result;
    } //ExecuteLength()...

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    } //Execute()...

    public override void Save(System.IO.Stream packetWriter)
    {
      // Type code 102 pairs with the 0x66 in Load.
      SaveGeneric(packetWriter, 102, FieldData, 1);
    } //Save()...

    public override bool Load(System.IO.Stream packetReader, ref Int16 type)
    {
      return LoadGeneric(packetReader, ref type, 0x66, ref FieldData, 1);
    } //Load()...

    public override DataTransport GetVisual()
    {
      DataTransport result = new DataTransport();
      if (!DataValid)
      {
        result.TransportType = DataTransport.TransportTypes.INVALID;
      } 
      else 
      {
        result.ID = 8473285500738863203;
        result.Name = "TLP Digest";
        result.Description = "";
        result.TransportType = DataTransport.TransportTypes.ATOM;
        result.Error = Error;
        result.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        result.ValueDescription = "";
        // Translates the value IDs from ExecuteValue into names. An unknown ID (65535) leaves the
        // description empty.
        switch (ValueID)
        {
          case 103: result.ValueDescription = "Absent"; break;
          case 104: result.ValueDescription = "Present"; break;
        } //switch (ValueID)...
          // fullMask stays true only when Mask is null or every byte of it is zero; a single
          // nonzero byte keeps the numeric rendering.
          bool fullMask = true;
          if (Mask != null)
            for (int i = 0; i < Mask.Length; i++)
              fullMask &= (Mask[i] == 0);
          // When the field is fully unmasked and its value is known, the name (for example
          // "Present") replaces the formatted number as the displayed Value.
          if (fullMask&&(ValueID != 65535))
            result.Value = result.ValueDescription;
        // The description is cleared after it has been used, so the name appears only in Value and
        // never in ValueDescription.
        result.ValueDescription = "";
        result.ChildElems = null;
      } //if...else...
      return result;
    } //GetVisual()...

    public override string GetValue()
    {
      if (DataValid)
      {
        // Uses the same fully-unmasked rule as GetVisual to decide between returning the name and
        // returning the formatted number.
        bool fullMask = true;
        if (Mask != null)
          for (int i = 0; i < Mask.Length; i++)
            fullMask &= (Mask[i] == 0);
        if (fullMask&&(ValueID != 65535))
          switch (ValueID)
          {
            case 103: return "Absent";
            case 104: return "Present";
          } //switch
          // Reached when the field is masked, when the value is unknown, or when the ID matches
          // neither case in the switch.
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } //if(DataValid)...
      else
        return null;
    } //GetValue()...
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    } //GetValue();

    public override ProtocolInterface.FieldInformation GetFieldType()
    {
      ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();

      result.FieldType = ProtocolInterface.FieldTypes.UNSIGNEDINT;
      result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
      result.Length = (ushort) Math.Max(Length, 1);
      result.MinValue = 0;
      result.MaxValue = ((ulong)Math.Pow(2, 1) - 1);
      // Pairs raw values 0 and 1 with the IDs 103 and 104 that ExecuteValue returns; the strings
      // and IDs must match those in GetVisual and GetValue.
      result.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
      result.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Absent", 0, (ushort) 103, result.Length);
      result.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Present", 1, (ushort) 104, result.Length);
      result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.INHERIT, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
      
      return result;
    } //GetFieldType()...
    
    public override void FillElementList(ObjectHashTable ElementList)
    {
        ElementList.Add("TLP Digest", this);
    }
    
    public override bool Search(ProtocolInterface.SearchConditions cond)
    {
        if (!DataValid)
            return false;
        if (!(cond.Value is UInt64))
            return false;
        
        Int64 value = (Int64)(UInt64)cond.Value;
        value = value * cond.Sign;

        switch (cond.Type)
        {
            case ProtocolInterface.SearchType.EQUAL:
                // A search by value ID, for example ValueID 104, matches only when this field's
                // ValueID equals it, which makes it possible to search for "Present" by name
                // rather than by number.
                if (cond.ValueID != 65535)
                {
                    if (cond.ValueID == ValueID)
                        return true;
                }
                else
                {
                    if ((Int64)FieldData == value)
                        return true;
                }
                break;
                case ProtocolInterface.SearchType.LESS_OR_EQUAL:
                if ((Int64)FieldData <= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.LESS:
                if ((Int64)FieldData < value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
                if ((Int64)FieldData >= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER:
                if ((Int64)FieldData > value)
                    return true;
                break;
        } //switch(cond.Type)...

        return false;
    }
    
    public override byte[] CreateBitStream(byte[] payload)
    {
        if (!DataValid)
            return new byte[0];
        byte[] result = new byte[Length];
        for (int i = 0; i < Length; i++)
        {
            // With Length 1 the result is a single byte equal to the flag bit.
            result[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
        }
        return result;
    }
    
    public override byte[] GetMask(byte[] payloadMask)
    {
        if (!DataValid)
            return new byte[0];
        if (Mask == null)
            return new byte[Length];
        return Mask;
    }
    
    public override void SetValue(byte[] Data, byte[] mask)
    {
        if (DataValid)
        {
            FieldData = 0;
            int i = 0;
            // Only the low bit of Data[0] is used, so Data {2} sets the flag to 0.
            for (; i < Length && i < Data.Length; i++)
                FieldData |= (uint)((Data[i] & 0x01) << (Length - i - 1));
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
    }

    public override UInt64 ID
    { 
      get
      { 
        // Matches result.ID in GetVisual.
        return 8473285500738863203;
      } 
    } //ID...
    
  } //Layer0Elem3Elem11...

  /// <summary>
  /// Recognises raw value 0 for the poisoned flag; unlike the digest checks, it writes nothing to
  /// TheVariables.
  /// </summary>
  public class Layer0Elem3Elem12Value1 {
    public static bool Check(UInt32 Value, Variables TheVariables) {
      bool result = (Value == 0);
      return result;
    } //Check...
  } //Layer0Elem3Elem12Value1...

  /// <summary>
  /// Recognises raw value 1, with no side effects.
  /// </summary>
  public class Layer0Elem3Elem12Value2 {
    public static bool Check(UInt32 Value, Variables TheVariables) {
      bool result = (Value == 1);
      return result;
    } //Check...
  } //Layer0Elem3Elem12Value2...

  /// <summary>
  /// A 1-bit "TLP poisoned" flag whose raw values 0 and 1 map to the value IDs 106 ("false") and
  /// 107 ("true").
  /// </summary>
  public class Layer0Elem3Elem12: Field
  {
    //Fields
    protected UInt32 FieldData = 0;
    public Layer0Elem3Elem12(Variables theVariables): base(theVariables)
    {
      displayType = ProtocolInterface.DisplayTypes.HEX;
    } //Layer0Elem3Elem12()...

    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    } //ExecuteActions()...

    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = 
      true;
      return result;
    } //ExecuteConditions()...

    protected override string ExecuteCheck(int DataLeft)
    {
      string result = "";
      return result;
    } //ExecuteCheck()...

    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
    {
      // Returns 106 for 0 and 107 for 1. These IDs must match KnownValues and the switches in
      // GetVisual and GetValue.
      if      (Layer0Elem3Elem12Value1.Check(FieldData, TheVariables)) return 106;
      else if (Layer0Elem3Elem12Value2.Check(FieldData, TheVariables)) return 107;
      else 
      {
        // Reached only when FieldData is neither 0 nor 1; DisableCheck suppresses the "Invalid
        // Value" message but not the sentinel return.
        if (!DisableCheck)
          Error = Error + "Invalid Value";
        return 65535;
      } //if...else...
      
    } //ExecuteValue()...

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      int result = 1;
      return result;
    } //ExecuteLength()...

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    } //Execute()...

    public override void Save(System.IO.Stream packetWriter)
    {
      // Type code 105 pairs with the 0x69 in Load.
      SaveGeneric(packetWriter, 105, FieldData, 1);
    } //Save()...

    public override bool Load(System.IO.Stream packetReader, ref Int16 type)
    {
      return LoadGeneric(packetReader, ref type, 0x69, ref FieldData, 1);
    } //Load()...

    public override DataTransport GetVisual()
    {
      DataTransport result = new DataTransport();
      if (!DataValid)
      {
        result.TransportType = DataTransport.TransportTypes.INVALID;
      } 
      else 
      {
        // Also returned by the ID property.
        result.ID = 8473285500738863206;
        result.Name = "TLP poisoned";
        result.Description = "";
        result.TransportType = DataTransport.TransportTypes.ATOM;
        result.Error = Error;
        result.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        result.ValueDescription = "";
        // Turns 106 and 107 into "false" and "true"; these replace the numeric Value only when the
        // mask is all zero.
        switch (ValueID)
        {
          case 106: result.ValueDescription = "false"; break;
          case 107: result.ValueDescription = "true"; break;
        } //switch (ValueID)...
          bool fullMask = true;
          if (Mask != null)
            for (int i = 0; i < Mask.Length; i++)
              fullMask &= (Mask[i] == 0);
          if (fullMask&&(ValueID != 65535))
            result.Value = result.ValueDescription;
        result.ValueDescription = "";
        result.ChildElems = null;
      } //if...else...
      return result;
    } //GetVisual()...

    public override string GetValue()
    {
      if (DataValid)
      {
        bool fullMask = true;
        if (Mask != null)
          for (int i = 0; i < Mask.Length; i++)
            fullMask &= (Mask[i] == 0);
        // Example: with Mask null and ValueID 107 the result is "true"; with a nonzero mask byte
        // the formatted bit is returned instead.
        if (fullMask&&(ValueID != 65535))
          switch (ValueID)
          {
            case 106: return "false";
            case 107: return "true";
          } //switch
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } //if(DataValid)...
      else
        return null;
    } //GetValue()...
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    } //GetValue();

    public override ProtocolInterface.FieldInformation GetFieldType()
    {
      ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();

      result.FieldType = ProtocolInterface.FieldTypes.UNSIGNEDINT;
      result.Variability = ProtocolInterface.FieldVariability.CONSTANT;
      result.Length = (ushort) Math.Max(Length, 1);
      result.MinValue = 0;
      result.MaxValue = ((ulong)Math.Pow(2, 1) - 1);
      // Declares exactly two known values, with raw 0 and 1 tied to IDs 106 and 107.
      result.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
      result.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("false", 0, (ushort) 106, result.Length);
      result.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("true", 1, (ushort) 107, result.Length);
      result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.INHERIT, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
      
      return result;
    } //GetFieldType()...
    
    public override void FillElementList(ObjectHashTable ElementList)
    {
        ElementList.Add("TLP poisoned", this);
    }
    
    public override bool Search(ProtocolInterface.SearchConditions cond)
    {
        if (!DataValid)
            return false;
        if (!(cond.Value is UInt64))
            return false;
        
        Int64 value = (Int64)(UInt64)cond.Value;
        value = value * cond.Sign;

        switch (cond.Type)
        {
            case ProtocolInterface.SearchType.EQUAL:
                // Searching with ValueID 107 finds poisoned packets regardless of the search's
                // numeric Value.
                if (cond.ValueID != 65535)
                {
                    if (cond.ValueID == ValueID)
                        return true;
                }
                else
                {
                    if ((Int64)FieldData == value)
                        return true;
                }
                break;
                case ProtocolInterface.SearchType.LESS_OR_EQUAL:
                if ((Int64)FieldData <= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.LESS:
                if ((Int64)FieldData < value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
                if ((Int64)FieldData >= value)
                    return true;
                break;
                case ProtocolInterface.SearchType.GREATER:
                if ((Int64)FieldData > value)
                    return true;
                break;
        } //switch(cond.Type)...

        return false;
    }
    
    public override byte[] CreateBitStream(byte[] payload)
    {
        if (!DataValid)
            return new byte[0];
        byte[] result = new byte[Length];
        for (int i = 0; i < Length; i++)
        {
            // Writes the flag as a single byte of 0 or 1.
            result[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
        }
        return result;
    }
    
    public override byte[] GetMask(byte[] payloadMask)
    {
        if (!DataValid)
            return new byte[0];
        if (Mask == null)
            return new byte[Length];
        return Mask;
    }
    
    public override void SetValue(byte[] Data, byte[] mask)
    {
        if (DataValid)
        {
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= (uint)((Data[i] & 0x01) << (Length - i - 1));
            // Always Length bytes long, that is 1, because i cannot exceed Length.
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
    }

    public override UInt64 ID
    { 
      get
      { 
        // Kept equal to result.ID in GetVisual.
        return 8473285500738863206;
      } 
    } //ID...
    
  } //Layer0Elem3Elem12...
  #endregion

} //namespace...
