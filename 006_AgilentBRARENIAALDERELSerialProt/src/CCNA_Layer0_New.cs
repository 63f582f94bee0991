/*
 * Decodes a 16-bit requester identifier from serial protocol data, alongside a separate 12-bit
 * field labelled "Byte Count". The three leaf fields, 8, 5 and 3 bits wide, each hold their own
 * bits and fold them into the shared TheVariables.ReqID. The first assigns its value shifted left
 * by 8, and the other two OR theirs in at shifts 3 and 0. The group Layer0Elem3Elem19Elem4 runs
 * the three in that order and, if any bits were consumed, copies the assembled ReqID as its own
 * value. Each class also turns its value into display strings, search matches, a one-byte-per-bit
 * stream and a typed binary record for Save and Load.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  /// <summary>
  /// Twelve-bit field labelled "Byte Count". Unlike the unsigned fields below, its value is kept in
  /// a signed int.
  /// </summary>
  public class Layer0Elem3Elem19Elem3 : Field {
    /// <summary>
    /// Holds the field's bits right-aligned; bit 0 is the last element of the stream
    /// CreateBitStream builds.
    /// </summary>
    protected int FieldData = 0;

    public Layer0Elem3Elem19Elem3(Variables theVariables) : base(theVariables) {
      displayType = ProtocolInterface.DisplayTypes.decimal_display;
    }

    protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
    	
    	// A value of zero is replaced by 16 << 8, which is 4096. Any nonzero value is left
    	// untouched.
    	if (FieldData == 0) {
    		FieldData = 16 << 8;
    		return;
    	}
    }

    protected override bool ExecuteConditions(long DataLeft) {
      bool Result = true;

      return Result;
    }

    protected override string ExecuteCheck(long DataLeft) {
      string Result = "";

      return Result;
    }

    /// <summary>
    /// Returns 0xFFFF, the same marker Search treats in cond.ValueID as "compare numbers, not value
    /// IDs".
    /// </summary>
    protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
      return 0xFFFF;
    }

    /// <summary>
    /// Fixed width of 12 bits, whatever DataLeft and DataPtr are.
    /// </summary>
    protected override int ExecuteLength(long DataLeft, uint DataPtr) {
      return 12;
    }

    public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
      // Reading is delegated to the base class's ExecuteMain; FieldData is passed by reference so
      // the bits land in this field's own storage.
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }

    public override void Save(System.IO.Stream packetWriter) {
      // Record type 192 with a 2-byte payload. Load must use the same type and size for saved
      // records to be read back.
      SaveGeneric(packetWriter, 192, FieldData, 2);
    }

    public override bool Load(System.IO.Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type, 192, ref FieldData, 2);
    }

    public override DataTransport GetVisual() {
      DataTransport T = new DataTransport();
      // With no decoded data, the transport carries only not_set, with no name, ID or value.
      if (!DataValid)
	      T.TransportType = DataTransport.TransportTypes.not_set;
      else {
	      T.ID = ID;
        T.Name = "Byte Count";
        T.Description = "";
        T.TransportType = DataTransport.TransportTypes.value;
        T.Error = Error;
        // Formatted from the raw bits using the current Length, Mask and display type.
        T.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      	T.ValueDescription = "";
        T.ChildElems = null;
      }
      return T;
    }

    public override string GetValue() {
      if (DataValid) {
        // Extra stays empty, so the plain formatted value is returned without a parenthesised
        // suffix.
        string Extra = "";
        int VID = ValueID;

        if (Extra != "")
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + Extra + ")";
        else
      	  return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } else
        return null;
    }
    
    /// <summary>
    /// Same formatting as GetValue but with a caller-chosen display type; displayType itself is not
    /// changed.
    /// </summary>
    public override string GetValue(ProtocolInterface.DisplayTypes dt) {
    	if (DataValid)
    		return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
    	else
    		return null;
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
      FieldInfo.FieldType = ProtocolInterface.FieldTypes.signed_integer;
      FieldInfo.Variability = ProtocolInterface.FieldVariability.variable;

      long TALC = 0;

      // Reports at least the declared 12 bits, even if Length is currently smaller.
      FieldInfo.Length = System.Math.Max((ushort)(Length), (ushort)(12));
      TALC++;
      // Signed 12-bit range: -2^11 = -2048 up to 2^11 - 1 = 2047.
      FieldInfo.MinValue = (long)(-System.Math.Pow(2, 11));
      FieldInfo.MaxValue = (ulong)System.Math.Pow(2, 11) - 1;

      FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.decimal_display, ProtocolInterface.DisplayTypes.hexadecimal_display, ProtocolInterface.DisplayTypes.binary_display
      };
      return FieldInfo;
    }

    public override void FillElementList(ObjectHashTable ElementList) {
    	string Name = "Byte Count";
	    // Registers the field under its display name so it can be looked up by that name.
	    ElementList.Add(Name, this);
    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      if (!DataValid)
        return false;

      // Only boxed ulong search values are accepted; any other type never matches.
      if (!(cond.Value is ulong))
        return false;

      // Sign turns the unsigned search value into a signed one; for example, 5 with Sign -1 gives
      // -5.
      long Value = (long)System.Convert.ToUInt64(cond.Value) * cond.Sign;

      switch (cond.Type) {
        case ProtocolInterface.SearchType.eql: // Equal
          // An eql condition carrying a ValueID other than 0xFFFF is matched on ValueID instead of
          // on the number.
          if (cond.ValueID != 0xFFFF) {
            if (cond.ValueID == ValueID)
              return true;
          } else
            if (FieldData == Value)
            return true;
          break;
        case ProtocolInterface.SearchType.grt_eql: // Greater or equal than
          // Each comparison keeps FieldData on the left, so grt_eql matches when Value >=
          // FieldData. For example, FieldData 10 matches a grt_eql search for 12 but not one for
          // 8.
          if (FieldData <= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.gtr: // Greater than
          if (FieldData < Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les_eql: // Less or equal than
          if (FieldData >= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les: // Less than
          if (FieldData > Value)
            return true;
          break;
      }

      return false;
    }

    public override byte[] CreateBitStream(byte[] payload) {
      if (!DataValid)
        return new byte[0];
      else {
        // One output byte per bit, most significant first, each byte 0 or 1. With Length 12 and
        // FieldData 5, the result is eleven elements of 0,0,0,0,0,0,0,0,0,1,0,1 with a leading 0,
        // that is 000000000101.
        byte[] Result = new byte[Length];
        int i;
        for (i = 0; i < Length; i++)
          Result[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);    
        return Result;
      }
    }

    public override byte[] GetMask(byte[] payloadMask) {
      if (!DataValid)
        return new byte[0];
      else {
        // With no mask, an all-zero array of Length bytes is returned in place of null.
        if (Mask == null)
          return new byte[Length];
        else
          return Mask;
      }
    }
    
    /// <summary>
    /// Reverses CreateBitStream: only the low bit of each input byte counts, and the first byte
    /// becomes the top bit. With Length 12 and Data {1,0,1}, bits 11 and 9 are set, giving 2048 +
    /// 512 = 2560, and the missing low bits stay 0.
    /// </summary>
    public override void SetValue(byte[] Data, byte[] mask) {
      // Does nothing unless the field already holds decoded data.
      if (DataValid) {
      	FieldData = 0;
      	int i;
        for (i = 0; i < Length && i < Data.Length; i++) {
          FieldData |= (int)((Data[i] & 1) << (Length - i - 1));
        }
        // i never exceeds Length, so the new mask is always Length bytes long.
        Mask = new byte[System.Math.Max(i, Length)];
        SetValueGeneric(mask, i);
      }
    }
    
    /// <summary>
    /// Fixed identifier for this field. The group below uses 0x75972845000100BE and its children
    /// 0x75972845000100BF to 0x75972845000100C1.
    /// </summary>
    public override ulong ID { get { return 0x75972845000100BD; } }

  } // end class Layer0Elem3Elem19Elem3
}

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  /// <summary>
  /// Eight-bit field labelled "Bus Number (Requester)", supplying the high byte of ReqID.
  /// </summary>
  public class Layer0Elem3Elem19Elem4Elem0 : Field {
    protected uint FieldData = 0;

    public Layer0Elem3Elem19Elem4Elem0(Variables theVariables) : base(theVariables) {
      displayType = ProtocolInterface.DisplayTypes.decimal_display;
    }

    protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
      // Assigns rather than ORs, which discards whatever ReqID held before. It must therefore run
      // before the other two fields OR in their bits. For example, bus 2 gives ReqID 0x0200.
      TheVariables.ReqID = (ushort)(FieldData << 8);
    }

    protected override bool ExecuteConditions(long DataLeft) {
      bool Result = true;

      return Result;
    }

    protected override string ExecuteCheck(long DataLeft) {
      string Result = "";

      return Result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
      return 0xFFFF;
    }

    protected override int ExecuteLength(long DataLeft, uint DataPtr) {
      // 8 bits, so FieldData is 0 to 255 and the shift by 8 still fits the 16-bit ReqID.
      return 8;
    }

    public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }

    public override void Save(System.IO.Stream packetWriter) {
      // Record type 194 with a 1-byte payload, matched by Load below.
      SaveGeneric(packetWriter, 194, FieldData, 1);
    }

    public override bool Load(System.IO.Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type, 194, ref FieldData, 1);
    }

    public override DataTransport GetVisual() {
      DataTransport T = new DataTransport();
      if (!DataValid)
	      T.TransportType = DataTransport.TransportTypes.not_set;
      else {
	      T.ID = ID;
        T.Name = "Bus Number (Requester)";
        T.Description = "";
        T.TransportType = DataTransport.TransportTypes.value;
        T.Error = Error;
        T.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      	T.ValueDescription = "";
        T.ChildElems = null;
      }
      return T;
    }

    public override string GetValue() {
      if (DataValid) {
        string Extra = "";
        int VID = ValueID;

        if (Extra != "")
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + Extra + ")";
        else
      	  return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } else
        return null;
    }
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt) {
    	if (DataValid)
    		return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
    	else
    		return null;
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
      FieldInfo.FieldType = ProtocolInterface.FieldTypes.unsigned_integer;
      FieldInfo.Variability = ProtocolInterface.FieldVariability.variable;

      long TALC = 0;

      FieldInfo.Length = System.Math.Max((ushort)(Length), (ushort)(8));
      TALC++;
      FieldInfo.MinValue = 0;
      // 2^8 - 1 = 255.
      FieldInfo.MaxValue = (ulong)System.Math.Pow(2, 8) - 1;

      FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.decimal_display, ProtocolInterface.DisplayTypes.hexadecimal_display, ProtocolInterface.DisplayTypes.binary_display
      };
      return FieldInfo;
    }

    public override void FillElementList(ObjectHashTable ElementList) {
    	string Name = "Bus Number (Requester)";
	    ElementList.Add(Name, this);
    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      if (!DataValid)
        return false;

      if (!(cond.Value is ulong))
        return false;

      // Same signed conversion as the other leaves; an 8-bit FieldData is never negative, so a
      // negative Value never matches eql.
      long Value = (long)System.Convert.ToUInt64(cond.Value) * cond.Sign;

      switch (cond.Type) {
        case ProtocolInterface.SearchType.eql: // Equal
          if (cond.ValueID != 0xFFFF) {
            if (cond.ValueID == ValueID)
              return true;
          } else
            if (FieldData == Value)
            return true;
          break;
        case ProtocolInterface.SearchType.grt_eql: // Greater or equal than
          if (FieldData <= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.gtr: // Greater than
          if (FieldData < Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les_eql: // Less or equal than
          if (FieldData >= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les: // Less than
          if (FieldData > Value)
            return true;
          break;
      }

      return false;
    }

    public override byte[] CreateBitStream(byte[] payload) {
      if (!DataValid)
        return new byte[0];
      else {
        byte[] Result = new byte[Length];
        int i;
        // For example, FieldData 2 with Length 8 gives {0,0,0,0,0,0,1,0}.
        for (i = 0; i < Length; i++)
          Result[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);    
        return Result;
      }
    }

    public override byte[] GetMask(byte[] payloadMask) {
      if (!DataValid)
        return new byte[0];
      else {
        if (Mask == null)
          return new byte[Length];
        else
          return Mask;
      }
    }
    
    public override void SetValue(byte[] Data, byte[] mask) {
      if (DataValid) {
      	FieldData = 0;
      	int i;
        for (i = 0; i < Length && i < Data.Length; i++) {
          // For example, Data {1,0,0,0,0,0,0,0} with Length 8 gives 128.
          FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
        }
        Mask = new byte[System.Math.Max(i, Length)];
        SetValueGeneric(mask, i);
      }
    }
    
    /// <summary>
    /// Identifier one above the group's type value 0x75972845000100BE.
    /// </summary>
    public override ulong ID { get { return 0x75972845000100BF; } }

  } // end class Layer0Elem3Elem19Elem4Elem0
}

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  /// <summary>
  /// Five-bit field labelled "Device Number (Requester)", supplying bits 3 to 7 of ReqID.
  /// </summary>
  public class Layer0Elem3Elem19Elem4Elem1 : Field {
    protected uint FieldData = 0;

    public Layer0Elem3Elem19Elem4Elem1(Variables theVariables) : base(theVariables) {
      displayType = ProtocolInterface.DisplayTypes.decimal_display;
    }

    protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
      // ORs the value into bits 3 to 7. The largest contribution, 31 << 3 = 248, never reaches the
      // bus byte. For example, device 5 adds 0x28, turning 0x0200 into 0x0228.
      TheVariables.ReqID |= (ushort)(FieldData << 3);
    }

    protected override bool ExecuteConditions(long DataLeft) {
      bool Result = true;

      return Result;
    }

    protected override string ExecuteCheck(long DataLeft) {
      string Result = "";

      return Result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
      return 0xFFFF;
    }

    protected override int ExecuteLength(long DataLeft, uint DataPtr) {
      // 5 bits, so FieldData is 0 to 31.
      return 5;
    }

    public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }

    public override void Save(System.IO.Stream packetWriter) {
      // Record type 195 with a 1-byte payload, matched by Load below.
      SaveGeneric(packetWriter, 195, FieldData, 1);
    }

    public override bool Load(System.IO.Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type, 195, ref FieldData, 1);
    }

    public override DataTransport GetVisual() {
      DataTransport T = new DataTransport();
      if (!DataValid)
	      T.TransportType = DataTransport.TransportTypes.not_set;
      else {
	      T.ID = ID;
        T.Name = "Device Number (Requester)";
        T.Description = "";
        T.TransportType = DataTransport.TransportTypes.value;
        T.Error = Error;
        T.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      	T.ValueDescription = "";
        T.ChildElems = null;
      }
      return T;
    }

    public override string GetValue() {
      if (DataValid) {
        string Extra = "";
        int VID = ValueID;

        if (Extra != "")
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + Extra + ")";
        else
      	  return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } else
        return null;
    }
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt) {
    	if (DataValid)
    		return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
    	else
    		return null;
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
      FieldInfo.FieldType = ProtocolInterface.FieldTypes.unsigned_integer;
      FieldInfo.Variability = ProtocolInterface.FieldVariability.variable;

      long TALC = 0;

      FieldInfo.Length = System.Math.Max((ushort)(Length), (ushort)(5));
      TALC++;
      FieldInfo.MinValue = 0;
      // 2^5 - 1 = 31.
      FieldInfo.MaxValue = (ulong)System.Math.Pow(2, 5) - 1;

      FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.decimal_display, ProtocolInterface.DisplayTypes.hexadecimal_display, ProtocolInterface.DisplayTypes.binary_display
      };
      return FieldInfo;
    }

    public override void FillElementList(ObjectHashTable ElementList) {
    	string Name = "Device Number (Requester)";
	    ElementList.Add(Name, this);
    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      if (!DataValid)
        return false;

      if (!(cond.Value is ulong))
        return false;

      long Value = (long)System.Convert.ToUInt64(cond.Value) * cond.Sign;

      switch (cond.Type) {
        case ProtocolInterface.SearchType.eql: // Equal
          if (cond.ValueID != 0xFFFF) {
            if (cond.ValueID == ValueID)
              return true;
          } else
            if (FieldData == Value)
            return true;
          break;
        case ProtocolInterface.SearchType.grt_eql: // Greater or equal than
          if (FieldData <= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.gtr: // Greater than
          if (FieldData < Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les_eql: // Less or equal than
          if (FieldData >= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les: // Less than
          if (FieldData > Value)
            return true;
          break;
      }

      return false;
    }

    public override byte[] CreateBitStream(byte[] payload) {
      if (!DataValid)
        return new byte[0];
      else {
        byte[] Result = new byte[Length];
        int i;
        for (i = 0; i < Length; i++)
          Result[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);    
        return Result;
      }
    }

    public override byte[] GetMask(byte[] payloadMask) {
      if (!DataValid)
        return new byte[0];
      else {
        if (Mask == null)
          return new byte[Length];
        else
          return Mask;
      }
    }
    
    public override void SetValue(byte[] Data, byte[] mask) {
      if (DataValid) {
      	FieldData = 0;
      	int i;
        for (i = 0; i < Length && i < Data.Length; i++) {
          // For example, with Length 5 and Data {0,0,1,0,1}, bits 2 and 0 are set, giving 5.
          FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
        }
        Mask = new byte[System.Math.Max(i, Length)];
        SetValueGeneric(mask, i);
      }
    }
    
    public override ulong ID { get { return 0x75972845000100C0; } }

  } // end class Layer0Elem3Elem19Elem4Elem1
}

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  /// <summary>
  /// Three-bit field labelled "Function Number (Requester)", supplying bits 0 to 2 of ReqID.
  /// </summary>
  public class Layer0Elem3Elem19Elem4Elem2 : Field {
    protected uint FieldData = 0;

    public Layer0Elem3Elem19Elem4Elem2(Variables theVariables) : base(theVariables) {
      displayType = ProtocolInterface.DisplayTypes.decimal_display;
    }

    protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
      // ORs into bits 0 to 2, completing ReqID. With bus 2, device 5 and function 1, the result is
      // 0x0229, or 553.
      TheVariables.ReqID |= (ushort)FieldData;
    }

    protected override bool ExecuteConditions(long DataLeft) {
      bool Result = true;

      return Result;
    }

    protected override string ExecuteCheck(long DataLeft) {
      string Result = "";

      return Result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
      return 0xFFFF;
    }

    protected override int ExecuteLength(long DataLeft, uint DataPtr) {
      // 3 bits, so FieldData is 0 to 7.
      return 3;
    }

    public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }

    public override void Save(System.IO.Stream packetWriter) {
      // Record type 196 with a 1-byte payload, matched by Load below.
      SaveGeneric(packetWriter, 196, FieldData, 1);
    }

    public override bool Load(System.IO.Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type, 196, ref FieldData, 1);
    }

    public override DataTransport GetVisual() {
      DataTransport T = new DataTransport();
      if (!DataValid)
	      T.TransportType = DataTransport.TransportTypes.not_set;
      else {
	      T.ID = ID;
        T.Name = "Function Number (Requester)";
        T.Description = "";
        T.TransportType = DataTransport.TransportTypes.value;
        T.Error = Error;
        T.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      	T.ValueDescription = "";
        T.ChildElems = null;
      }
      return T;
    }

    public override string GetValue() {
      if (DataValid) {
        string Extra = "";
        int VID = ValueID;

        if (Extra != "")
          return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + Extra + ")";
        else
      	  return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      } else
        return null;
    }
    
    public override string GetValue(ProtocolInterface.DisplayTypes dt) {
    	if (DataValid)
    		return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
    	else
    		return null;
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
      FieldInfo.FieldType = ProtocolInterface.FieldTypes.unsigned_integer;
      FieldInfo.Variability = ProtocolInterface.FieldVariability.variable;

      long TALC = 0;

      FieldInfo.Length = System.Math.Max((ushort)(Length), (ushort)(3));
      TALC++;
      FieldInfo.MinValue = 0;
      // 2^3 - 1 = 7.
      FieldInfo.MaxValue = (ulong)System.Math.Pow(2, 3) - 1;

      FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.decimal_display, ProtocolInterface.DisplayTypes.hexadecimal_display, ProtocolInterface.DisplayTypes.binary_display
      };
      return FieldInfo;
    }

    public override void FillElementList(ObjectHashTable ElementList) {
    	string Name = "Function Number (Requester)";
	    ElementList.Add(Name, this);
    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      if (!DataValid)
        return false;

      if (!(cond.Value is ulong))
        return false;

      long Value = (long)System.Convert.ToUInt64(cond.Value) * cond.Sign;

      switch (cond.Type) {
        case ProtocolInterface.SearchType.eql: // Equal
          if (cond.ValueID != 0xFFFF) {
            if (cond.ValueID == ValueID)
              return true;
          } else
            if (FieldData == Value)
            return true;
          break;
        case ProtocolInterface.SearchType.grt_eql: // Greater or equal than
          if (FieldData <= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.gtr: // Greater than
          if (FieldData < Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les_eql: // Less or equal than
          if (FieldData >= Value)
            return true;
          break;
        case ProtocolInterface.SearchType.les: // Less than
          if (FieldData > Value)
            return true;
          break;
      }

      return false;
    }

    public override byte[] CreateBitStream(byte[] payload) {
      if (!DataValid)
        return new byte[0];
      else {
        byte[] Result = new byte[Length];
        int i;
        for (i = 0; i < Length; i++)
          Result[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);    
        return Result;
      }
    }

    public override byte[] GetMask(byte[] payloadMask) {
      if (!DataValid)
        return new byte[0];
      else {
        if (Mask == null)
          return new byte[Length];
        else
          return Mask;
      }
    }
    
    public override void SetValue(byte[] Data, byte[] mask) {
      if (DataValid) {
      	FieldData = 0;
      	int i;
        for (i = 0; i < Length && i < Data.Length; i++) {
          FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
        }
        Mask = new byte[System.Math.Max(i, Length)];
        SetValueGeneric(mask, i);
      }
    }
    
    public override ulong ID { get { return 0x75972845000100C1; } }

  } // end class Layer0Elem3Elem19Elem4Elem2
}

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  /// <summary>
  /// Groups the three requester fields and presents them as one 16-bit "Requester ID". It keeps its
  /// own Error, FieldData, DataValid and displayType next to the base Group state.
  /// </summary>
  public class Layer0Elem3Elem19Elem4 : Group {
    string Error;
    /// <summary>
    /// Copy of TheVariables.ReqID taken after the children run; stored as a uint but filled from a
    /// 16-bit value.
    /// </summary>
    uint FieldData;
    bool DataValid;
    ProtocolInterface.DisplayTypes displayType;

    public Layer0Elem3Elem19Elem4(Variables theVariables) : base(theVariables) {
      // Type identifier for the group, one below the first child's ID.
      Typ = 0x75972845000100BE;
      DataValid = false;
      displayType = ProtocolInterface.DisplayTypes.decimal_display;
      
      Error = "";
      // Child order matters: the bus field assigns ReqID and the device and function fields OR
      // into it, so they must run in this order.
      Elems = new Element[3];
      Elems[0] = new Layer0Elem3Elem19Elem4Elem0(theVariables);
      Elems[1] = new Layer0Elem3Elem19Elem4Elem1(theVariables);
      Elems[2] = new Layer0Elem3Elem19Elem4Elem2(theVariables);
    }

    /// <summary>
    /// Walks the element tree in order to find the identifier that follows ID. The all-ones value
    /// means "take the next valid element". If it is passed in and the group holds data, the group
    /// itself is the answer. If ID is the group's own, it is switched to all-ones so the first
    /// child with a result is returned.
    /// </summary>
    public override ulong GetNextID(ref ulong ID) {
      if (ID == 0xFFFFFFFFFFFFFFFF && DataValid)
        return this.ID;
      else if (ID == this.ID)
        ID = 0xFFFFFFFFFFFFFFFF;

      ulong Next = 0xFFFFFFFFFFFFFFFF;
      foreach (Element e in Elems) {
        // ID is passed by reference, so a child that matches it can switch it to all-ones for the
        // children after it.
        Next = e.GetNextID(ref ID);

        if (Next != 0xFFFFFFFFFFFFFFFF)
          break;
      }

      return Next;
    }

    public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
      // Kept to tell afterwards whether any child consumed data.
      uint StartDataPtr = DataPtr;
      foreach (Element e in Elems) {
        // A child returning true stops the group at once and passes true up, leaving DataValid,
        // FieldData and Error as they were.
        if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
          return true;
      }

      // The group counts as holding data only if DataPtr moved. Otherwise it is marked invalid and
      // its old FieldData is kept.
      if (StartDataPtr != DataPtr) {
        DataValid = true;
        // Picks up the identifier the children composed, for example 0x0229 for bus 2, device 5
        // and function 1.
        FieldData = TheVariables.ReqID;
      } else
        DataValid = false;

      Error = "";
      return false;
    }

    public override void Save(System.IO.Stream PacketWriter) {
      // An invalid group writes nothing at all, children included.
      if (!DataValid)
        return;

      if (Error.Length > 0) {
        // A negative type code marks that an error string follows: a 2-byte length, then the ASCII
        // bytes.
        PacketWriter.Write(System.BitConverter.GetBytes((short)-193), 0, 2);
        byte[] b = System.Text.Encoding.ASCII.GetBytes(Error);
        // GetBytes on an int yields 4 bytes; only the first 2 are written, which on a
        // little-endian machine are the low half.
        PacketWriter.Write(System.BitConverter.GetBytes(b.Length), 0, 2);
        PacketWriter.Write(b, 0, b.Length);
      } else
        PacketWriter.Write(System.BitConverter.GetBytes((short)193), 0, 2);

      // Marshal.SizeOf of a uint is 4, so the value always takes 4 bytes.
      PacketWriter.Write(System.BitConverter.GetBytes(FieldData), 0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));

      // Children are written in bus, device, function order under their own type codes 194, 195
      // and 196; Load reads them back in that order.
      Elems[0].Save(PacketWriter);
      Elems[1].Save(PacketWriter);
      Elems[2].Save(PacketWriter);
    }

    public override void Reset() {
      // Clears the group's own DataValid in addition to whatever the base class resets.
      base.Reset();
      DataValid = false;
    }

    public override bool Load(System.IO.Stream PacketReader, ref short Type) {
      // Accepts both 193 and -193, the latter carrying an error string; any other record type is
      // refused.
      if (((short)(System.Math.Abs(Type))) != 193)
        return false;

      if (Type < 0) {
        byte[] b = new byte[2];
        PacketReader.Read(b, 0, 2);
        // Error length is read as 2 bytes, matching what Save writes.
        int ErrLen = System.BitConverter.ToInt16(b, 0);
        b = new byte[ErrLen];
        PacketReader.Read(b, 0, ErrLen);
        Error = System.Text.Encoding.ASCII.GetString(b);
      } else
        Error = "";

      // Four-byte buffer, reused below for the 2-byte type code that follows the value.
      byte[] bb = new byte[System.Runtime.InteropServices.Marshal.SizeOf(FieldData)];

      PacketReader.Read(bb, 0, 4);
      FieldData = System.BitConverter.ToUInt32(bb, 0);

      bool Result = false;
      PacketReader.Read(bb, 0, 2);
      // The next type code is read once here and passed by reference through the children in
      // order. Each child's Load sees whatever value the previous one left in Type.
      Type = System.BitConverter.ToInt16(bb, 0);
      Result |= Elems[0].Load(PacketReader, ref Type);
      Result |= Elems[1].Load(PacketReader, ref Type);
      Result |= Elems[2].Load(PacketReader, ref Type);

      // The group counts as loaded when at least one child loaded.
      DataValid = Result;
      return Result;
    }

    public override DataTransport GetVisual() {
      DataTransport T = new DataTransport();
      T.ID = ID;
      T.Name = "Requester ID";
      T.Description = "";

      if (!DataValid)
        T.TransportType = DataTransport.TransportTypes.not_set;
      else {
        T.TransportType = DataTransport.TransportTypes.internal_node;
        // Formatted as a 16-bit value with no mask, matching the width of ReqID.
        T.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
	      T.ValueDescription = null;
	      T.Error = "";

        // Child visuals are added in bus, device, function order.
        T.ChildElems = new System.Collections.ArrayList();

        T.ChildElems.Add(Elems[0].GetVisual());
        T.ChildElems.Add(Elems[1].GetVisual());
        T.ChildElems.Add(Elems[2].GetVisual());
      }

      return T;
    }

    public override void FillElementList(ObjectHashTable ElementList) {
      ElementList.Add("Requester ID", this);
      // Registers "Requester ID" for the group, then lets the base class add entries for the
      // children.
      base.FillElementList(ElementList);
    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      if (DataValid) {
        switch (cond.Type) {
          case ProtocolInterface.SearchType.eql: // Equal
            // Unlike the leaf fields, cond.Value is unboxed straight to ulong with no Sign or
            // ValueID handling, so it must hold a boxed ulong. FieldData stays on the left as in
            // the leaves, so grt_eql matches when cond.Value >= FieldData.
            if (FieldData == (ulong)(cond.Value))
              return true;
            break;
          case ProtocolInterface.SearchType.grt_eql: // Greater or equal than
            if (FieldData <= (ulong)(cond.Value))
              return true;
            break;
          case ProtocolInterface.SearchType.gtr: // Greater than
            if (FieldData < (ulong)(cond.Value))
              return true;
            break;
          case ProtocolInterface.SearchType.les_eql: // Less or equal than
            if (FieldData >= (ulong)(cond.Value))
              return true;
            break;
          case ProtocolInterface.SearchType.les: // Less than
            if (FieldData > (ulong)(cond.Value))
              return true;
            break;
        }
      }

      return false;
    }

    public override string GetValue() {
      if (DataValid)
      	return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
      else
        return null;
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
      FieldInfo.FieldType = ProtocolInterface.FieldTypes.scalar;
      // Reported as an optional scalar ranging over the full uint range of FieldData, 0 to
      // 0xFFFFFFFF.
      FieldInfo.Variability = ProtocolInterface.FieldVariability.optional;

      FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
          ProtocolInterface.DisplayTypes.decimal_display, ProtocolInterface.DisplayTypes.hexadecimal_display, ProtocolInterface.DisplayTypes.binary_display
        };
      FieldInfo.MinValue = 0;
      FieldInfo.MaxValue = 0xFFFFFFFF;
			
      return FieldInfo;
    }

    /// <summary>
    /// Changing the format affects only the group's own GetVisual and GetValue text, not the
    /// children's displayType.
    /// </summary>
    public override ProtocolInterface.DisplayTypes DisplayFormat {
      get { return displayType; }
      set { displayType = value; }
    }

    public override bool IsValid {
      // True only after an Execute that consumed data or a Load that loaded a child, and until
      // Reset.
      get { return DataValid; }
    }

  } // end class Layer0Elem3Elem19Elem4
}
