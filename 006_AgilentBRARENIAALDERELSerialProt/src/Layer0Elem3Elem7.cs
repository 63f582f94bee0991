/*
 * Decodes a three-bit field only when the shared variables report Fmt 3 and TypeA 3, and exposes
 * it for display, search, re-encoding and saving. Execute passes FieldData by reference to the
 * base ExecuteMain. There is no action, no check and no named value, so ExecuteValue returns 65535
 * and the display shows only the raw bits. SetValue and CreateBitStream convert between FieldData
 * and a one-byte-per-bit array, most significant bit first, and Save and Load persist FieldData
 * under type code 98.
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
  public class Layer0Elem3Elem7 : Field {
    /// <summary>
    /// Raw decoded bits, which every display, search and encoding member reads.
    /// </summary>
    protected UInt32 FieldData = 0;
    //Elem7_8473285500738797663
    public Layer0Elem3Elem7(Variables theVariables) : base(theVariables) {
    
    displayType = ProtocolInterface.DisplayTypes.Binary;
    }
    protected override void ExecuteActions(byte[] Data , ref UInt32 DataPtr , Int64 DataLeft) {
      
    }
    protected override bool ExecuteConditions(Int64 DataLeft) {
      bool c = true;
      // Both tests must hold. For example, Fmt 1 with TypeA 3 makes the field not apply.
      c &= (TheVariables.Fmt == 3);
      c &= (TheVariables.TypeA == 3);
      return c;
    }
    protected override string ExecuteCheck(Int64 DataLeft) {
      String test = "";
      return test;
    }
    protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck) {
      // No values are named, so every FieldData gets 65535.
      return 65535;
    }      
    protected override int ExecuteLength(Int64 DataLeft , UInt32 DataPtr) {
      
      // Fixed width of three bits, matching the range 0 to 7 reported by GetFieldType.
      return 3;
    }
    public override bool Execute(byte[] Data, byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) {
      return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
    }
    
    public override void Save(Stream packetWriter) {
      // Type code 98 must be the same as the one passed to LoadGeneric, or a saved packet will not
      // load back.
      SaveGeneric(packetWriter,98,FieldData,1);
    }
    
    public override bool Load(Stream packetReader, ref short type) {
      return LoadGeneric(packetReader, ref type,(short)98,ref FieldData,1);
    }
    public override DataTransport GetVisual() {
      
      DataTransport protocol_data = new DataTransport();
      
      // A field with no valid data yields an Invalid transport with no name or value.
      if (!DataValid) {
        protocol_data.TransportType = DataTransport.TransportTypes.Invalid;
        return (protocol_data);
      }

      protocol_data.ID =  8473285500738797663;
      protocol_data.Name = "Data Packet Messages";
      protocol_data.Description = "";
      protocol_data.TransportType = DataTransport.TransportTypes.Text;
      protocol_data.Error = Error;
      protocol_data.Value = GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
      // Left empty because this field has no named values.
      protocol_data.ValueDescription = "";


      protocol_data.ChildElems = null;
      
      return (protocol_data);
    }

    public override string GetValue()
    {
      if (!DataValid) {
        return (null);
      }
      String Description="";
      // With no cases in the switch, Description stays empty and only the formatted bits are
      // returned.
      switch (ValueID) {
      }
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
      fi.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[]{
        ProtocolInterface.DisplayTypes.Automatic,
        ProtocolInterface.DisplayTypes.Hex,
        ProtocolInterface.DisplayTypes.Binary
      };


      return (fi);
    }

    public override void FillElementList(ObjectHashTable ElementList) {
      
      ElementList.Add("Data Packet Messages",this);

    }

    public override bool Search(ProtocolInterface.SearchConditions cond) {
      
      if (!DataValid) {
        return (false);
      }
      
      // A search value of any type other than UInt64 never matches.
      if (!(cond.Value is UInt64)) { 
        return (false);
      }

      // Sign is applied after the cast. For example, Value 2 with Sign -1 gives -2, so
      // GreaterEquals matches any FieldData.
      Int64 value = ((Int64)((UInt64)cond.Value))*cond.Sign;
      
      switch(cond.Type) {
        // A ValueID other than 65535 compares decoded IDs. The value 65535 compares raw FieldData
        // instead.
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
        // Emits one byte per bit, most significant first. For example, FieldData 3 (binary 011)
        // with Length 3 gives {0,1,1}.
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
      // Takes only the low bit of each byte, so {1,1,1} gives 7. A shorter array fills the high
      // bits first: {1} with Length 3 gives 4.
      for (int i = 0;((i<Length) && (i<Data.Length));i++) {
        FieldData += (((uint)(Data[i] & 1))<<(Length-i-1));
        // MAX ends as the number of bytes consumed, which is never more than Length.
        MAX = i + 1;
      }

      // The mask covers both the consumed bytes and the full width before SetValueGeneric fills it
      // from the caller's mask.
      Mask=new byte[((uint)Math.Max(MAX,Length))];
      SetValueGeneric(mask, MAX);
    }
    public override  UInt64 ID { 
      get {
        // This is the same ID that GetVisual reports.
        return (8473285500738797663 ); //Data Packet Messages
      }
    }
  }
}
