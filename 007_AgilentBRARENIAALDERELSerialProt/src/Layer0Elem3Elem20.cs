/*
 * Holds a 96-bit byte-array field shown as "Reserved", which is decoded only when
 * TheVariables.TypeA equals 3. The bits are packed into bytes, most significant first, with any
 * partial byte at the front. CreateBitStream and SetValue convert between that packing and one bit
 * per byte. Searches match against the formatted text rather than a number. The field has no
 * action, and ExecuteValue supplies no value ID.
 */
#pragma warning disable
using System.IO;
using System.Text.RegularExpressions;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using System;
using System.Linq;


/// <summary>
// 6 PCI_Express: Layer_0-E3-E20
/// </summary>

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
  public class Layer0Elem3Elem20 : Field
  {
    /// <summary>
    /// Null until the field is decoded, set or loaded. Once filled, it holds ceiling(Length/8)
    /// packed bytes.
    /// </summary>
    protected byte[] FieldData = null;
    public Layer0Elem3Elem20(Variables theVariables): base(theVariables)
    { 
        displayType = DisplayTypes.DEFAULT;
    }
  
    protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
    {
    }

    protected override bool ExecuteConditions(int DataLeft)
    {
      bool result = true;
      // The field is skipped unless TypeA is 3.
      result &= TheVariables.TypeA == 3;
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
      // 96 bits, which is 12 bytes.
      return 96;
    }   

    public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
    {
      return ExecuteMain(ref FieldData, Data, mask, ref DataPtr,ignoreBufferUnderrun, false);
    }
  
    public override void Save(Stream packetWriter)
    {
      // Tag 199 pairs this Save with the Load below.
      SaveGeneric(packetWriter, 199, FieldData);
    }

    public override bool Load(Stream packetReader, ref short type)
    {
      return LoadGeneric(packetReader, ref type, 199, ref FieldData);
    }
    
    public override DataTransport GetVisual()
    {
      DataTransport tempData = new DataTransport();
      if (!DataValid)
        tempData.TransportType = DataTransport.TransportTypes.NONE;
      else {
        tempData.ID = 8473285500738863300;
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
      tempData.FieldType = FieldTypes.BITSTREAM;
      tempData.Variability = FieldVariability.CONSTANT_LEN_NO_OUTPUT;
      int Elem = 0;
      tempData.Length = (ushort)(Math.Max((ushort)Length, (ushort)96));
      Elem++;
      tempData.MinValue = 0;
      // 12 is the byte count of the 96-bit field.
      tempData.MaxValue = 12;
      tempData.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.DEFAULT, DisplayTypes.ASCII, DisplayTypes.BIN};
      return tempData;
    }
    public override void FillElementList(ObjectHashTable ElementList) 
    {
      ElementList.Add("Reserved", this);
    }

    public override bool Search(SearchConditions cond)
    {
      if (!DataValid) return false;
      if (!(cond.Value is string)) return false;
      switch (cond.Type) {
        case SearchType.EQUAL:
          if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID) { if (cond.ValueID == ValueID) return true; }
          else if (GlobalFunctions.StringFromField(FieldData, Length, null, displayType) == "0x" + (string)cond.Value) return true;
          break;
        case  SearchType.WILDCARD_BEGIN:
          // cond.Value is used as a regular expression. This case anchors it at the start and
          // allows an optional "0x". The next case anchors at the end, and the last matches
          // anywhere.
          if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), @"^(0x)?" + (string)cond.Value)) return true;
          break;
        case SearchType.WILDCARD_END:
          if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value + "$")) return true;
          break;
        case SearchType.WILDCARD_BOTH:
          if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value)) return true;
          break;
      }
      return false;
    }

    public override byte[] CreateBitStream(byte[] payload)
    {
      if (!DataValid) return new byte[0];
      byte[] result = new byte[Length];
      int ptr,dataPtr = 0;
      ptr = 0;
      // Handles the leading partial byte first. With Length 12, Length % 8 is 4, so bits 3..0 of
      // FieldData[0] come first and FieldData[1] follows in full. For 96 bits this loop does not
      // run, and all 12 bytes are emitted whole.
      for (int i = (Length % 8) - 1; i >= 0; --i) {
        result[ptr] = (byte) (((FieldData[dataPtr] >> i) & 1));
        ptr++;
      }
      // Steps past the first byte only if it held a partial group.
      if ((Length % 8) > 0) dataPtr++;
      for (; dataPtr < (int)Math.Ceiling(Length / 8.0); ++dataPtr)
      for (int j = 7; j >= 0; --j) {
        result[ptr] = (byte) (((FieldData[dataPtr] >> j) & 1));
        ptr++;
      }
      return result;
    }

    public override byte[] GetMask(byte[] payloadMask)
    {
      if (!DataValid) return new byte[0];
      return Mask == null ? new byte[Length] : Mask;
    }

    public override void SetValue(byte[] Data, byte[] mask)
    {
      if (!DataValid) return;
      int i;
      // ceiling(96/8) = 12 bytes.
      int arrlen = (int)(Math.Ceiling(Length/8.0));
      FieldData = new byte[arrlen];
      int dataPtr = 0;
      for (i = 0; i < (Length % 8); i++)
        FieldData[dataPtr] = (byte)((FieldData[dataPtr] << 1) | (byte) ((Data[i] & 0x01)));
      if ((Length % 8) > 0) dataPtr++;
      for (; dataPtr < arrlen; dataPtr++, i = i + 8)
        FieldData[dataPtr] = (byte) (((Data[i] & 1) << 7) | ((Data[i + 1]  & 1) << 6) | ((Data[i + 2]  & 1) << 5) | ((Data[i + 3]  & 1) << 4) | ((Data[i + 4]  & 1) << 3) | ((Data[i + 5] & 1) << 2) | ((Data[i + 6] & 1) << 1) | (Data[i + 7] & 1))
        ;
      // After the loops i equals Length, so the mask gets Length entries.
      Mask = new byte[Math.Max(i, Length)];
      SetValueGeneric(mask, i);    }
    public override ulong ID { get { return 8473285500738863300; } }
    
  }
}
