/*
 * Decodes three fixed-width numeric fields and the group that runs them for one packet element.
 * Each field class reads a constant number of bits through the base ExecuteMain into a uint. It
 * renders that value as text, searches it numerically, and converts between the value and a stream
 * holding one bit per byte. Save and Load in each class share a tag number. Only the 8-bit field
 * has a side effect: it combines its value with TheVariables.ReqID and passes the result to
 * TheVariables.PendingTransactions. The group builds its eight elements once and runs them in
 * array order, but only when TheVariables.TypeB is 10 or 11.
 */
#pragma warning disable
using System.IO;
using System.Text.RegularExpressions;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using System;
using System.Linq;


/// <summary>
// 5 PCI_Express: Layer_0-E3-E19
/// </summary>

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  /// <summary>
  /// This 8-bit numeric field is shown as "Tag". Its action ties the decoded value to the pending
  /// transaction record.
  /// </summary>
  public class Layer0Elem3Elem19Elem5 : Field
  {
    /// <summary>
    /// Holds the field's bits right-aligned. It is written by ExecuteMain through the ref argument,
    /// and also by SetValue and Load.
    /// </summary>
    protected uint FieldData = 0;
    public Layer0Elem3Elem19Elem5(Variables theVariables): base(theVariables)
    { 
        displayType = DisplayTypes.DEFAULT;
    }
  
    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
      // Puts ReqID in the bits above the 8-bit tag. For example, ReqID 0x12 and FieldData 0x34
      // give 0x1234. The shift of 8 keeps the two parts apart because the tag fits in 0..255.
      TheVariables.PendingTransactions.SetNr((TheVariables.ReqID << 8)|FieldData);
    }

    /// <summary>
    /// Returns true unconditionally, so this field takes part whenever the group runs.
    /// </summary>
    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = true;
      return result;
    }

    protected override string ExecuteCheck(int DataLeft)
    {
      string result = "";
      return result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
    {
      return ProtocolInterface.INVALID_VALUE_ID;
    }

    /// <summary>
    /// The width is a constant 8 bits. GetFieldType reports the same width and derives MaxValue
    /// from it, so change all of them together.
    /// </summary>
    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      return 8;
    }   

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      // FieldData is passed by reference, so the base decoder stores the bits read at DataPtr
      // directly in this field and advances DataPtr.
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }
  
    public override void Save(Stream packetWriter)
    {
      // Tag 196 must match the tag in Load so that a saved record is read back into this class.
      SaveGeneric(packetWriter, 196, FieldData, 1);
    }

    public override bool Load(Stream packetReader, ref short type)
    {
      return LoadGeneric(packetReader, ref type, 196, ref FieldData, 1);
    }
    
    public override DataTransport GetVisual()
    {
      DataTransport tempData = new DataTransport();
      if (!DataValid)
        tempData.TransportType = DataTransport.TransportTypes.NONE;
      else {
        // This is the same constant as the ID property, and the two must stay equal.
        tempData.ID = 8473285500738863297;
        tempData.Name = "Tag";
        tempData.Description = "";
        tempData.TransportType = DataTransport.TransportTypes.FIELD;
        tempData.Error = Error;
        // Formats the value with the current mask and display type. The constructor sets the
        // display type to DEFAULT.
        tempData.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        tempData.ValueDescription = "";
        tempData.ChildElems = null;
      }
      return tempData;
    }

    public override string GetValue()
    {
      if (DataValid) {
        string result = "";
        if (ValueID != ProtocolInterface.INVALID_VALUE_ID) {
          
        }
        if (result != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + result + ")";
        else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      }
      else return null;
    }

    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
      if (DataValid)
        return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
      else return null;
    }

    public override FieldInformation GetFieldType()
    {
      FieldInformation tempData = new FieldInformation();
      tempData.FieldType = FieldTypes.NUMERICAL;
      tempData.Variability = FieldVariability.CONSTANT_LEN_NO_OUTPUT;
      int Elem = 0;
      // Reports the larger of the current Length and the declared 8 bits.
      tempData.Length = (ushort)(Math.Max((ushort)Length, (ushort)8));
      Elem++;
      tempData.MinValue = 0;
      // 2^8 - 1 = 255 is the largest value 8 bits can hold.
      tempData.MaxValue = (ulong)Math.Pow(2, 8) - 1;
      tempData.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DEFAULT, DisplayTypes.HEX, DisplayTypes.BIN};
      return tempData;
    }
    public override void FillElementList(ObjectHashTable ElementList) 
    {
      // Registers this instance under its display name, so a lookup by "Tag" reaches it.
      ElementList.Add("Tag", this);
    }

    public override bool Search(SearchConditions cond)
    {
      if (!DataValid) return false;
      if (!(cond.Value is ulong)) return false;
      // Sign scales the unsigned search value: Value 5 with Sign -1 becomes -5. The comparisons
      // below run in long, so a negative target compares correctly against the non-negative field
      // value.
      long condVal = (long)((ulong)cond.Value) * cond.Sign;
      switch (cond.Type) {
        case SearchType.EQUAL:
          // When the condition carries a value ID, equality is decided by ValueID alone and the
          // raw number is ignored.
          if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID) { if (cond.ValueID == ValueID) return true; }
          else if ((long)FieldData == condVal) return true;
          break;
        case SearchType.LESS_EQUAL:
          if ((long)FieldData <= condVal) return true;
          break;
        case SearchType.LESS:
          if ((long)FieldData < condVal) return true;
          break;
        case SearchType.GREATER_EQUAL:
          if ((long)FieldData >= condVal) return true;
          break;
        case SearchType.GREATER:
          if ((long)FieldData > condVal) return true;
          break;
      }
      // Any search type not listed here, such as the wildcard types, gives no match.
      return false;
    }

    public override byte[] CreateBitStream(byte[] payload)
    {
      // An invalid field yields an empty stream, not Length zero entries.
      if (!DataValid) return new byte[0];
      byte[] tempData = new byte[Length];
      for (int i = 0; i < Length; i++)
        tempData[i] = (byte) ((FieldData >> (Length - i - 1)) & 1);
      return tempData;
    }

    public override byte[] GetMask(byte[] payloadMask)
    {
      if (!DataValid) return new byte[0];
      // If no mask is stored, returns an all-zero array of Length entries.
      return Mask == null ? new byte[Length] : Mask;
    }

    public override void SetValue(byte[] Data, byte[] mask)
    {
      if (!DataValid) return;
      // Clears the old value first, because the loop below only ORs bits in.
      FieldData = 0;
      int i = 0;
      for (; i < Length && i < Data.Length; i++)
        FieldData |= (((uint)Data[i] & 1) << (Length - i - 1));
      // i cannot exceed Length here, so the new mask has exactly Length entries.
      Mask = new byte[Math.Max(i, Length)];
      // SetValueGeneric receives the number of input entries actually consumed.
      SetValueGeneric(mask, i);    }
    public override ulong ID { get { return 8473285500738863297; } }
    
  }
  /// <summary>
  /// This 1-bit numeric field is shown as "Reserved" and displayed in binary by default. Its action
  /// does nothing.
  /// </summary>
  public class Layer0Elem3Elem19Elem6 : Field
  {
    protected uint FieldData = 0;
    public Layer0Elem3Elem19Elem6(Variables theVariables): base(theVariables)
    { 
        displayType = DisplayTypes.BIN;
    }
  
    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    }

    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = true;
      return result;
    }

    protected override string ExecuteCheck(int DataLeft)
    {
      string result = "";
      return result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
    {
      return ProtocolInterface.INVALID_VALUE_ID;
    }

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      return 1;
    }   

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }
  
    public override void Save(Stream packetWriter)
    {
      // Tag 197 pairs this Save with the Load below.
      SaveGeneric(packetWriter, 197, FieldData, 1);
    }

    public override bool Load(Stream packetReader, ref short type)
    {
      return LoadGeneric(packetReader, ref type, 197, ref FieldData, 1);
    }
    
    public override DataTransport GetVisual()
    {
      DataTransport tempData = new DataTransport();
      if (!DataValid)
        tempData.TransportType = DataTransport.TransportTypes.NONE;
      else {
        // This must equal the ID property of this class.
        tempData.ID = 8473285500738863298;
        tempData.Name = "Reserved";
        tempData.Description = "";
        tempData.TransportType = DataTransport.TransportTypes.FIELD;
        tempData.Error = Error;
        tempData.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        tempData.ValueDescription = "";
        tempData.ChildElems = null;
      }
      return tempData;
    }

    public override string GetValue()
    {
      if (DataValid) {
        string result = "";
        if (ValueID != ProtocolInterface.INVALID_VALUE_ID) {
          
        }
        if (result != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + result + ")";
        else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      }
      else return null;
    }

    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
      if (DataValid)
        return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
      else return null;
    }

    public override FieldInformation GetFieldType()
    {
      FieldInformation tempData = new FieldInformation();
      tempData.FieldType = FieldTypes.NUMERICAL;
      tempData.Variability = FieldVariability.CONSTANT_LEN_NO_OUTPUT;
      int Elem = 0;
      tempData.Length = (ushort)(Math.Max((ushort)Length, (ushort)1));
      Elem++;
      tempData.MinValue = 0;
      // 2^1 - 1 = 1, so the only valid values are 0 and 1.
      tempData.MaxValue = (ulong)Math.Pow(2, 1) - 1;
      tempData.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DEFAULT, DisplayTypes.HEX, DisplayTypes.BIN};
      return tempData;
    }
    public override void FillElementList(ObjectHashTable ElementList) 
    {
      ElementList.Add("Reserved", this);
    }

    public override bool Search(SearchConditions cond)
    {
      if (!DataValid) return false;
      if (!(cond.Value is ulong)) return false;
      long condVal = (long)((ulong)cond.Value) * cond.Sign;
      switch (cond.Type) {
        case SearchType.EQUAL:
          if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID) { if (cond.ValueID == ValueID) return true; }
          else if ((long)FieldData == condVal) return true;
          break;
        case SearchType.LESS_EQUAL:
          if ((long)FieldData <= condVal) return true;
          break;
        case SearchType.LESS:
          if ((long)FieldData < condVal) return true;
          break;
        case SearchType.GREATER_EQUAL:
          if ((long)FieldData >= condVal) return true;
          break;
        case SearchType.GREATER:
          if ((long)FieldData > condVal) return true;
          break;
      }
      return false;
    }

    public override byte[] CreateBitStream(byte[] payload)
    {
      if (!DataValid) return new byte[0];
      byte[] tempData = new byte[Length];
      for (int i = 0; i < Length; i++)
        tempData[i] = (byte) ((FieldData >> (Length - i - 1)) & 1);
      return tempData;
    }

    public override byte[] GetMask(byte[] payloadMask)
    {
      if (!DataValid) return new byte[0];
      return Mask == null ? new byte[Length] : Mask;
    }

    public override void SetValue(byte[] Data, byte[] mask)
    {
      if (!DataValid) return;
      FieldData = 0;
      int i = 0;
      for (; i < Length && i < Data.Length; i++)
        FieldData |= (((uint)Data[i] & 1) << (Length - i - 1));
      Mask = new byte[Math.Max(i, Length)];
      SetValueGeneric(mask, i);    }
    public override ulong ID { get { return 8473285500738863298; } }
    
  }
  /// <summary>
  /// This 7-bit numeric field is shown as "Lower Address". Its action does nothing.
  /// </summary>
  public class Layer0Elem3Elem19Elem7 : Field
  {
    protected uint FieldData = 0;
    public Layer0Elem3Elem19Elem7(Variables theVariables): base(theVariables)
    { 
        displayType = DisplayTypes.DEFAULT;
    }
  
    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    }

    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = true;
      return result;
    }

    protected override string ExecuteCheck(int DataLeft)
    {
      string result = "";
      return result;
    }

    protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
    {
      return ProtocolInterface.INVALID_VALUE_ID;
    }

    protected override int ExecuteLength(int DataLeft, int DataPtr)
    {
      // The width is a constant 7 bits. It must agree with the 7 used in GetFieldType.
      return 7;
    }   

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
    }
  
    public override void Save(Stream packetWriter)
    {
      // Tag 198 pairs this Save with the Load below.
      SaveGeneric(packetWriter, 198, FieldData, 1);
    }

    public override bool Load(Stream packetReader, ref short type)
    {
      return LoadGeneric(packetReader, ref type, 198, ref FieldData, 1);
    }
    
    public override DataTransport GetVisual()
    {
      DataTransport tempData = new DataTransport();
      if (!DataValid)
        tempData.TransportType = DataTransport.TransportTypes.NONE;
      else {
        // This must equal the ID property of this class.
        tempData.ID = 8473285500738863299;
        tempData.Name = "Lower Address";
        tempData.Description = "";
        tempData.TransportType = DataTransport.TransportTypes.FIELD;
        tempData.Error = Error;
        tempData.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        tempData.ValueDescription = "";
        tempData.ChildElems = null;
      }
      return tempData;
    }

    public override string GetValue()
    {
      if (DataValid) {
        string result = "";
        if (ValueID != ProtocolInterface.INVALID_VALUE_ID) {
          
        }
        if (result != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + result + ")";
        else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
      }
      else return null;
    }

    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
      if (DataValid)
        return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
      else return null;
    }

    public override FieldInformation GetFieldType()
    {
      FieldInformation tempData = new FieldInformation();
      tempData.FieldType = FieldTypes.NUMERICAL;
      tempData.Variability = FieldVariability.CONSTANT_LEN_NO_OUTPUT;
      int Elem = 0;
      tempData.Length = (ushort)(Math.Max((ushort)Length, (ushort)7));
      Elem++;
      tempData.MinValue = 0;
      // 2^7 - 1 = 127 is the largest 7-bit value.
      tempData.MaxValue = (ulong)Math.Pow(2, 7) - 1;
      tempData.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DEFAULT, DisplayTypes.HEX, DisplayTypes.BIN};
      return tempData;
    }
    public override void FillElementList(ObjectHashTable ElementList) 
    {
      ElementList.Add("Lower Address", this);
    }

    public override bool Search(SearchConditions cond)
    {
      if (!DataValid) return false;
      if (!(cond.Value is ulong)) return false;
      long condVal = (long)((ulong)cond.Value) * cond.Sign;
      switch (cond.Type) {
        case SearchType.EQUAL:
          if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID) { if (cond.ValueID == ValueID) return true; }
          else if ((long)FieldData == condVal) return true;
          break;
        case SearchType.LESS_EQUAL:
          if ((long)FieldData <= condVal) return true;
          break;
        case SearchType.LESS:
          if ((long)FieldData < condVal) return true;
          break;
        case SearchType.GREATER_EQUAL:
          if ((long)FieldData >= condVal) return true;
          break;
        case SearchType.GREATER:
          if ((long)FieldData > condVal) return true;
          break;
      }
      return false;
    }

    public override byte[] CreateBitStream(byte[] payload)
    {
      if (!DataValid) return new byte[0];
      byte[] tempData = new byte[Length];
      for (int i = 0; i < Length; i++)
        tempData[i] = (byte) ((FieldData >> (Length - i - 1)) & 1);
      return tempData;
    }

    public override byte[] GetMask(byte[] payloadMask)
    {
      if (!DataValid) return new byte[0];
      return Mask == null ? new byte[Length] : Mask;
    }

    public override void SetValue(byte[] Data, byte[] mask)
    {
      if (!DataValid) return;
      FieldData = 0;
      int i = 0;
      for (; i < Length && i < Data.Length; i++)
        FieldData |= (((uint)Data[i] & 1) << (Length - i - 1));
      Mask = new byte[Math.Max(i, Length)];
      SetValueGeneric(mask, i);    }
    public override ulong ID { get { return 8473285500738863299; } }
    
  }
  /// <summary>
  /// This group runs its eight child elements in a fixed order over the same data and DataPtr.
  /// </summary>
  public class Layer0Elem3Elem19: Group
  {
    public Layer0Elem3Elem19(Variables theVariables): base(theVariables)
    { 
      Typ = 8473285500738863281;
      // The array index is the execution order. Slots 5 to 7 hold the Tag, Reserved and Lower
      // Address fields of this file.
      Elems = new Element[8];
      Elems[0] = new Layer0Elem3Elem19Elem0(theVariables);
      Elems[1] = new Layer0Elem3Elem19Elem1(theVariables);
      Elems[2] = new Layer0Elem3Elem19Elem2(theVariables);
      Elems[3] = new Layer0Elem3Elem19Elem3(theVariables);
      Elems[4] = new Layer0Elem3Elem19Elem4(theVariables);
      Elems[5] = new Layer0Elem3Elem19Elem5(theVariables);
      Elems[6] = new Layer0Elem3Elem19Elem6(theVariables);
      Elems[7] = new Layer0Elem3Elem19Elem7(theVariables);
    }

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      // For any other TypeB the group returns false without running any element.
      if (TheVariables.TypeB != 10 && TheVariables.TypeB != 11) return false;
      foreach (Element e in Elems)
      if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;
      return false;
    }
  }
}
