/*
 * Decodes a three-bit field only when the shared variables report TypeA equal to 2, and copies the
 * raw value into the shared RoutingType variable so fields decoded later can read it. Execute
 * passes FieldData by reference to the base ExecuteMain, and the overridden hooks below supply
 * this field's condition, width, check, action and value classification. ExecuteValue maps
 * FieldData to IDs 91 to 96, or 65535 when nothing matches, and the ValueID read by GetVisual,
 * GetValue and Search uses those same IDs. SetValue and CreateBitStream convert between FieldData
 * and a one-byte-per-bit array, most significant bit first, and Save and Load persist FieldData
 * under type code 90.
 */
using System;
using System.IO;
using Agilent.BRARENIA.Protocol;
using Agilent.BRARENIA.Protocol.Utilities;
using Agilent.BRIREVAN.Lib.Application;
using Agilent.BRARENIA.Protocol.Interface;
using Agilent.BRARENIA.Protocol.Enumeration;
using Agilent.BRARENIA.Protocol.Logging.Timer;
using Agilent.BRIREVAN.Lib.Base.Logging.Data;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  public class Layer0Elem3Elem5 : Field {
    /// <summary>
    /// Raw decoded bits. Display, search, re-encoding and saving all read this value, and SetValue
    /// rebuilds it.
    /// </summary>
    protected UInt32 FieldData = 0;
    //Elem5_8473285500738797655
    public Layer0Elem3Elem5(Variables theVariables) : base(theVariables) {
    
    displayType = ProtocolInterface.DisplayTypes.Binary;
    }
    protected override void ExecuteActions(byte[] Data , ref UInt32 DataPtr , Int64 DataLeft) {
      // Copies the decoded bits into shared state, so any field decoded after this one whose
      // conditions or length read RoutingType sees this value.
      TheVariables.RoutingType=FieldData;
    }
    protected override bool ExecuteConditions(Int64 DataLeft) {
      bool c = true;
      // The field applies only when TypeA is 2. For example, TypeA 3 makes the condition false.
      c &= (TheVariables.TypeA == 2);
      return c;
    }
    protected override string ExecuteCheck(Int64 DataLeft) {
      String test = "";
      return test;
    }
    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck) {
      // The six checkers are tried in order, and the first one that accepts FieldData decides the
      // ID. IDs 91 to 96 match the names in GetVisual, GetValue and the KnownValues table, and
      // 65535 means none accepted.
      if (Layer0Elem3Elem5Value1.Check(FieldData,TheVariables)) {
        return 91;
      }
      if (Layer0Elem3Elem5Value2.Check(FieldData,TheVariables)) {
        return 92;
      }
      if (Layer0Elem3Elem5Value3.Check(FieldData,TheVariables)) {
        return 93;
      }
      if (Layer0Elem3Elem5Value4.Check(FieldData,TheVariables)) {
        return 94;
      }
      if (Layer0Elem3Elem5Value5.Check(FieldData,TheVariables)) {
        return 95;
      }
      if (Layer0Elem3Elem5Value6.Check(FieldData,TheVariables)) {
        return 96;
      }
      return 65535;
    }      
    protected override int ExecuteLength(Int64 DataLeft , UInt32 DataPtr) {
      
      // Fixed width of three bits, which matches the floor used in GetFieldType and the range 0 to
      // 7.
      return 3;
    }
    public override bool Execute(byte[] Data, byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) {
      return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
    }
    
    public override void Save(Stream packetWriter) {
      // Type code 90 must be the same as the one passed to LoadGeneric, or a saved packet will not
      // load back into this field.
      SaveGeneric(packetWriter,90,FieldData,1);
    }
    
    public override bool Load(Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type,(short)90,ref FieldData,1);
    }
    public override DataTransport GetVisual() {
      
      DataTransport protocol_data = new DataTransport();
      
      // A field with no valid data yields an Invalid transport with no name or value.
      if (!DataValid) {
        protocol_data.TransportType = DataTransport.TransportTypes.Invalid;
        return (protocol_data);
      }

      protocol_data.ID =  8473285500738797655;
      protocol_data.Name = "Routing Mechanism";
      protocol_data.Description = "";
      protocol_data.TransportType = DataTransport.TransportTypes.Text;
      protocol_data.Error = Error;
      protocol_data.Value = GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
      protocol_data.ValueDescription = "";

      // Any other ID, including 65535, leaves ValueDescription empty.
      switch(ValueID) {
        case 91 : protocol_data.ValueDescription = "Routed to Root Complex";break;
        case 92 : protocol_data.ValueDescription = "Routed by Address";break;
        case 93 : protocol_data.ValueDescription = "Routed by ID";break;
        case 94 : protocol_data.ValueDescription = "Broadcast from Root Complex";break;
        case 95 : protocol_data.ValueDescription = "Local";break;
        case 96 : protocol_data.ValueDescription = "Gathered and routed to Root Complex";break;
      }

      protocol_data.ChildElems = null;
      
      return (protocol_data);
    }

    public override string GetValue()
    {
      if (!DataValid) {
        return (null);
      }
      String Description="";
      switch (ValueID) {
        case 91:Description="Routed to Root Complex";break;
        case 92:Description="Routed by Address";break;
        case 93:Description="Routed by ID";break;
        case 94:Description="Broadcast from Root Complex";break;
        case 95:Description="Local";break;
        case 96:Description="Gathered and routed to Root Complex";break;
      }
      // A matched ID appends its name. For example, raw bits 010 with ID 93 give the binary text
      // followed by "(Routed by ID)".
      if (Description != "") {
        return (GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType) + "(" + Description + ")");
      } else {
        return (GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType));
      }
    }

    public override string GetValue(ProtocolInterface.DisplayTypes dt) {
      if (!DataValid) {
        return (null);
      }

      // Gives the same text as GetValue, but in the caller's display type and without the name.
      return (GlobalFunctions.StringFromField(FieldData,Length,Mask,dt));
    }

    public override ProtocolInterface.FieldInformation GetFieldType() {
      ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
      fi.FieldType = ProtocolInterface.FieldTypes.Data;
      fi.Variability = ProtocolInterface.FieldVariability.Either;
      
      
      // Reports at least three bits even when Length is smaller. MaxValue is 2^3-1 = 7.
      fi.Length = (ushort)Math.Max(Length, 3);
      fi.MinValue = 0;
      fi.MaxValue = (UInt64)Math.Pow(2,3)-1;
      fi.KnownValues=new ProtocolInterface.FieldInformation.KnownValueType[6];
      // Each known value pairs a raw number with an ID. Raw values 0 to 5 map to IDs 91 to 96, in
      // the same order ExecuteValue tries its checkers.
      fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Routed to Root Complex", 0, 91,fi.Length);
      fi.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Routed by Address", 1, 92,fi.Length);
      fi.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Routed by ID", 2, 93,fi.Length);
      fi.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Broadcast from Root Complex", 3, 94,fi.Length);
      fi.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Local", 4, 95,fi.Length);
      fi.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("Gathered and routed to Root Complex", 5, 96,fi.Length);
      fi.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.Automatic,
        ProtocolInterface.DisplayTypes.Hex,
        ProtocolInterface.DisplayTypes.Binary
      };


      return (fi);
    }

    public override void FillElementList(ObjectHashTable ElementList) {
      
      ElementList.Add("Routing Mechanism",this);

    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      
      if (!DataValid) {
        return (false);
      }
      
      // A search value of any type other than UInt64 never matches.
      if (!(cond.Value is UInt64)) { 
        return (false);
      }

      // Sign is applied after the cast so that negative targets are possible. For example, Value 2
      // with Sign -1 gives -2, and then every GreaterThan search matches because FieldData is
      // never negative.
      Int64 value = ((Int64)((UInt64)cond.Value))*cond.Sign;
      
      switch(cond.Type) {
        // A specific ValueID compares decoded IDs. The value 65535 instead compares raw FieldData
        // against the signed value.
        case ProtocolInterface.SearchType.Equals      : if (
                                                              ((cond.ValueID != 65535) && (cond.ValueID == ValueID))
                                                              ||
                                                              ((cond.ValueID == 65535) && ((Int64)FieldData == value))
                                                             ) {
                                                              return (true);
                                                            }
                                                            break;
        case ProtocolInterface.SearchType.GreaterEquals: if ((Int64)FieldData           >= value) {return (true);}break;
        case ProtocolInterface.SearchType.GreaterThan  : if ((Int64)FieldData           >  value) {return (true);}break;
        case ProtocolInterface.SearchType.LessEquals   : if ((Int64)FieldData           <= value) {return (true);}break;
        case ProtocolInterface.SearchType.LessThan     : if ((Int64)FieldData           <  value) {return (true);}break;
      }
      
      return (false);
    }

    public override byte[] CreateBitStream(byte[] payload) {
      if (!DataValid) {
        return (new byte[0]);
      }

      byte[] ret = new byte[(uint)Length];

      for(int i = 0;i<Length;i++) {
        // Emits one byte per bit, most significant first. For example, Length 3 and FieldData 5
        // (binary 101) give {1,0,1}.
        ret[i] = (byte)((FieldData >> (Length-i-1)) & 1);
      }

      return (ret);
    }

    public override byte[] GetMask(byte[] payloadMask) {
      if (!DataValid) {
        return (new byte[0]);
      }

      // With no stored mask, a zero-filled array of Length bytes is returned.
      if (Mask == null) {
        return (new byte[(uint)Length]);
      }
      
      return (Mask);
    }

    public override void SetValue(byte[] Data, byte[] mask) {
      if (!DataValid) {return;}

      // FieldData is reset first because the loop adds bits rather than ORing them into the old
      // value.
      FieldData = 0;

      int MAX = 0;
      // Reverses CreateBitStream using only the low bit of each byte, so {1,1,0} gives 6. A
      // shorter array fills the high bits first: {1} with Length 3 gives 4.
      for (int i = 0;((i<Length) && (i<Data.Length));i++) {
        FieldData += (((uint)(Data[i] & 1))<<(Length-i-1));
        // MAX ends as the number of bytes consumed, which is never more than Length.
        MAX = i + 1;
      }

      // The mask is sized to cover both the consumed bytes and the full width before
      // SetValueGeneric fills it from the caller's mask.
      Mask=new byte[((uint)Math.Max(MAX,Length))];
      SetValueGeneric(mask, MAX);
    }
    public override  UInt64 ID { 
      get {
        // This is the same ID that GetVisual reports.
        return (8473285500738797655 ); //Routing Mechanism
      }
    }
  }
}
