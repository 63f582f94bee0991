/*
 * Decodes a 3-bit field that applies only when TypeA is 2, the case Layer0Elem3Elem4 leaves out.
 * Once read, it stores its raw bits in TheVariables.RoutingType. Six small Check classes each test
 * for one raw number, 0 through 5, and ExecuteValue turns the first match into value IDs 91 to 96.
 * GetVisual, GetValue and GetFieldType attach the six labels to those IDs, so raw 6 and 7 decode
 * with no label and no error text. Unlike Layer0Elem3Elem4, the label is shown next to the raw
 * value rather than in its place.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
   /// <summary>
   /// Matches raw value 0 only; TheVariables is not read and the empty block does nothing, so Check
   /// is a plain equality test.
   /// </summary>
   public class Layer0Elem3Elem5Value1
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 0);
         if (Found)
         {
         }
         return Found;
      }
   }

   /// <summary>
   /// Same shape as the class above; it matches raw 1, which ExecuteValue maps to 92.
   /// </summary>
   public class Layer0Elem3Elem5Value2
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 1);
         if (Found)
         {
         }
         return Found;
      }
   }

   /// <summary>
   /// Matches raw 2, which ExecuteValue maps to 93, labelled Routed by ID.
   /// </summary>
   public class Layer0Elem3Elem5Value3
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 2);
         if (Found)
         {
         }
         return Found;
      }
   }

   /// <summary>
   /// Matches raw 3, which ExecuteValue maps to 94.
   /// </summary>
   public class Layer0Elem3Elem5Value4
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 3);
         if (Found)
         {
         }
         return Found;
      }
   }

   /// <summary>
   /// Matches raw 4, which ExecuteValue maps to 95.
   /// </summary>
   public class Layer0Elem3Elem5Value5
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 4);
         if (Found)
         {
         }
         return Found;
      }
   }

   /// <summary>
   /// Matches raw 5, which ExecuteValue maps to 96; no class tests for 6 or 7.
   /// </summary>
   public class Layer0Elem3Elem5Value6
   {
      static public bool Check(uint Value, Variables TheVariables)
      {
         bool Found = (Value == 5);
         if (Found)
         {
         }
         return Found;
      }
   }

   public class Layer0Elem3Elem5 : Field
   {
      #region Variables
      protected uint FieldData = 0;
      #endregion

      public Layer0Elem3Elem5(Variables theVariables) : base(theVariables)
      {
         displayType = ProtocolInterface.DisplayTypes.BINARY;
      }

      #region Field abstract methods

      /// <summary>
      /// Stores the raw bits even when they matched no label, so later code may see 6 or 7 here.
      /// </summary>
      protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
      {
         //This allows us to access Routing from the Payload Field code.
         TheVariables.RoutingType = FieldData;
      }

      /// <summary>
      /// Needs TypeA set before this field runs. Together with the TypeA &lt; 2 test in
      /// Layer0Elem3Elem4, exactly one of the two fields applies for any TypeA below 3.
      /// </summary>
      protected override bool ExecuteConditions(int DataLeft)
      {
         bool Found = true;
         Found &= TheVariables.TypeA == 2;
         return Found;
      }

      protected override string ExecuteCheck(int DataLeft)
      {
         string Error = "";
         return Error;
      }

      /// <summary>
      /// The first match wins: raw 0 gives 91, and so on up to raw 5, which gives 96. Unlike
      /// Layer0Elem3Elem4, an unmatched raw 6 or 7 adds nothing to Error.
      /// </summary>
      protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
      {
         if (Layer0Elem3Elem5Value1.Check(FieldData, TheVariables)) return 91;
         else if (Layer0Elem3Elem5Value2.Check(FieldData, TheVariables)) return 92;
         else if (Layer0Elem3Elem5Value3.Check(FieldData, TheVariables)) return 93;
         else if (Layer0Elem3Elem5Value4.Check(FieldData, TheVariables)) return 94;
         else if (Layer0Elem3Elem5Value5.Check(FieldData, TheVariables)) return 95;
         else if (Layer0Elem3Elem5Value6.Check(FieldData, TheVariables)) return 96;
         else return ProtocolInterface.INVALID_VALUE_ID;
      }

      /// <summary>
      /// 3 bits, so raw values run from 0 to 7.
      /// </summary>
      protected override int ExecuteLength(int DataLeft, int DataPtr)
      {
         return 3;
      }

      #endregion

		#region IPacketElement Methods

      public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
      {
         // Passes false as the last argument, as Layer0Elem3Elem6 and Layer0Elem3Elem7 do, where
         // Layer0Elem3Elem4 passes true.
         return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
      }

      public override void Save(System.IO.Stream packetWriter)
      {
         // The 90 and 1 here must match those passed in Load.
         SaveGeneric(packetWriter, 90, FieldData, 1);
      }

      public override bool Load(System.IO.Stream packetReader, ref Int16 type)
      {
         return LoadGeneric(packetReader, ref type, 90, ref FieldData, 1);
      }

      /// <summary>
      /// Keeps the formatted raw bits in Value and puts any label in ValueDescription, with no mask
      /// test. An ID outside 91 to 96 leaves the description empty.
      /// </summary>
      public override DataTransport GetVisual()
      {
         DataTransport Transport = new DataTransport();
         if (!DataValid) Transport.TransportType = DataTransport.TransportTypes.INVALID;
         else
         {
            Transport.ID = 8473285500738863191;
            Transport.Name = "Routing Mechanism";
            Transport.Description = "";
            Transport.TransportType = DataTransport.TransportTypes.PACKETELEMENT;
            Transport.Error = Error;
            Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            Transport.ValueDescription = "";
            switch (ValueID)
            {
               case 91: Transport.ValueDescription = "Routed to Root Complex"; break;
               case 92: Transport.ValueDescription = "Routed by Address"; break;
               case 93: Transport.ValueDescription = "Routed by ID"; break;
               case 94: Transport.ValueDescription = "Broadcast from Root Complex"; break;
               case 95: Transport.ValueDescription = "Local"; break;
               case 96: Transport.ValueDescription = "Gathered and routed to Root Complex"; break;
            }
            Transport.ChildElems = null;
         }
         return Transport;
      }

      /// <summary>
      /// Returns both parts together. With ID 93 the result is the formatted bits followed by
      /// (Routed by ID). Without a label it returns just the formatted bits, and it returns null
      /// for invalid data.
      /// </summary>
      public override string GetValue()
      {
         if (DataValid)
         {
            string valDesc = "";
            if (ValueID != ProtocolInterface.INVALID_VALUE_ID)
            {
               switch (ValueID)
               {
                  case 91: valDesc = "Routed to Root Complex"; break;
                  case 92: valDesc = "Routed by Address"; break;
                  case 93: valDesc = "Routed by ID"; break;
                  case 94: valDesc = "Broadcast from Root Complex"; break;
                  case 95: valDesc = "Local"; break;
                  case 96: valDesc = "Gathered and routed to Root Complex"; break;
               }
            }
            if (valDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valDesc + ")";
           else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
         }
         else return null;
      }

      public override string GetValue(ProtocolInterface.DisplayTypes dt)
      {
         if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
         else return null;
      }

      /// <summary>
      /// Reports KEY variability here, against NONE in Layer0Elem3Elem4. MaxValue is 2^3 - 1 = 7,
      /// though only 0 to 5 appear as known values.
      /// </summary>
      public override ProtocolInterface.FieldInformation GetFieldType()
      {
         ProtocolInterface.FieldInformation CurrentField = new ProtocolInterface.FieldInformation();
         CurrentField.FieldType = ProtocolInterface.FieldTypes.BITFIELD;
         CurrentField.Variability = ProtocolInterface.FieldVariability.KEY;
         int Quantifier = 0;

         CurrentField.Length = Math.Max((ushort)Length, (ushort)3);
         Quantifier++;
         CurrentField.MinValue = 0;
         CurrentField.MaxValue = (UInt64)Math.Pow(2, 3) - 1;

         // The raw numbers 0 to 5 line up with the Check classes above, and the IDs line up with
         // ExecuteValue; keep all three in step.
         CurrentField.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[6];
         CurrentField.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Routed to Root Complex", 0, 91, CurrentField.Length);
         CurrentField.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Routed by Address", 1, 92, CurrentField.Length);
         CurrentField.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Routed by ID", 2, 93, CurrentField.Length);
         CurrentField.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Broadcast from Root Complex", 3, 94, CurrentField.Length);
         CurrentField.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Local", 4, 95, CurrentField.Length);
         CurrentField.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("Gathered and routed to Root Complex", 5, 96, CurrentField.Length);
         CurrentField.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DECIMAL, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.BINARY };
         return CurrentField;
      }

      public override void FillElementList(ObjectHashTable ElementList)
      {
         ElementList.Add("Routing Mechanism", this);
      }

      /// <summary>
      /// Follows the same rules as Layer0Elem3Elem4. EQ with ValueID 92 matches when decoding gave
      /// 92. With no ValueID, Value 2 and Sign 1 match raw 2.
      /// </summary>
      public override bool Search(ProtocolInterface.SearchConditions cond)
      {
         if (!DataValid) return false;
         if (!(cond.Value is UInt64)) return false;
         Int64 val = ((Int64)(UInt64)cond.Value) * cond.Sign;
         switch (cond.Type)
         {
            case ProtocolInterface.SearchType.EQ:
               if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID)
               {
                  if (cond.ValueID == ValueID) return true;
               }
               else
               {
                  if ((Int64)FieldData == val) return true;
               }
               break;
            case ProtocolInterface.SearchType.LTE:
               if ((Int64)FieldData <= val) return true;
               break;
            case ProtocolInterface.SearchType.LT:
               if ((Int64)FieldData < val) return true;
               break;
            case ProtocolInterface.SearchType.GTE:
               if ((Int64)FieldData >= val) return true;
               break;
            case ProtocolInterface.SearchType.GT:
               if ((Int64)FieldData > val) return true;
               break;
         }
         return false;
      }

      /// <summary>
      /// For example, Length 3 and raw 5 give [1,0,1].
      /// </summary>
      public override byte[] CreateBitStream(byte[] payload)
      {
         if (!DataValid) return new byte[0]; 
         byte[] data = new byte[Length];
         for (int i = 0; i < Length; i++)
            data[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);
         return data;
      }

      public override byte[] GetMask(byte[] payloadMask)
      {
         if (!DataValid) return new byte[0];
         if (Mask == null) return new byte[Length];
         return Mask;
      }
      /// <summary>
      /// With Length 3, Data [1,1] gives 110, which is 6, a value with no label.
      /// </summary>
      public override void SetValue(byte[] Data, byte[] mask)
      {
         if (!DataValid) return;
         FieldData = 0;
         int i = 0;
         for (; i < Length && i < Data.Length; i++)
            FieldData |= (uint)((Data[i] & 1) << (ushort)(Length - i - 1));
         Mask = new byte[Math.Max(i, Length)];
         SetValueGeneric(mask, i);
      }

      /// <summary>
      /// Must equal the Transport.ID set in GetVisual.
      /// </summary>
      public override UInt64 ID
      {
         get { return 8473285500738863191; }
      }

		#endregion
   }
}
