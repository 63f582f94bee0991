/*
 * Decodes a 3-bit field with no known values. It applies only when Fmt is 1 and TypeA is 3, and it
 * writes nothing back to TheVariables. ExecuteValue always answers INVALID_VALUE_ID, so every
 * display path shows only the formatted raw bits and never a label. The bit loops, mask handling,
 * search, and the Save/Load pair keyed by 97 follow the same pattern as the sibling fields.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
   public class Layer0Elem3Elem6 : Field
   {
      #region Variables
      protected uint FieldData = 0;
      #endregion

      public Layer0Elem3Elem6(Variables theVariables) : base(theVariables)
      {
         displayType = ProtocolInterface.DisplayTypes.BINARY;
      }

      #region Field abstract methods

      /// <summary>
      /// Empty, so later fields find no trace of this one in TheVariables.
      /// </summary>
      protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
      { }

      /// <summary>
      /// Both tests read shared state that must be set before this field runs. Layer0Elem3Elem7
      /// needs TypeA 3 with Fmt 3 instead, so at most one of the two applies.
      /// </summary>
      protected override bool ExecuteConditions(int DataLeft)
      {
         bool Found = true;
         Found &= TheVariables.Fmt == 1;
         Found &= TheVariables.TypeA == 3;
         return Found;
      }

      protected override string ExecuteCheck(int DataLeft)
      {
         string Error = "";
         return Error;
      }

      /// <summary>
      /// No values are defined, so the ID is always invalid. An EQ search that names a value ID
      /// therefore never matches; only raw comparisons can.
      /// </summary>
      protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
      {
         return ProtocolInterface.INVALID_VALUE_ID;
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
         return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
      }

      public override void Save(System.IO.Stream packetWriter)
      {
         // The 97 and 1 here must match those passed in Load.
         SaveGeneric(packetWriter, 97, FieldData, 1);
      }

      public override bool Load(System.IO.Stream packetReader, ref Int16 type)
      {
         return LoadGeneric(packetReader, ref type, 97, ref FieldData, 1);
      }

      /// <summary>
      /// Shows only the formatted raw bits; ValueDescription stays empty.
      /// </summary>
      public override DataTransport GetVisual()
      {
         DataTransport Transport = new DataTransport();
         if (!DataValid) Transport.TransportType = DataTransport.TransportTypes.INVALID;
         else
         {
            Transport.ID = 8473285500738863198;
            Transport.Name = "Signaling Packet Messages";
            Transport.Description = "";
            Transport.TransportType = DataTransport.TransportTypes.PACKETELEMENT;
            Transport.Error = Error;
            Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            Transport.ValueDescription = "";
            Transport.ChildElems = null;
         }
         return Transport;
      }

      /// <summary>
      /// valDesc is never set, so this returns the formatted bits, or null for invalid data.
      /// </summary>
      public override string GetValue()
      {
         if (DataValid)
         {
            string valDesc = "";
            if (ValueID != ProtocolInterface.INVALID_VALUE_ID)
            {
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
      /// Sets no KnownValues array. MaxValue is 2^3 - 1 = 7.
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

         CurrentField.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DECIMAL, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.BINARY };
         return CurrentField;
      }

      public override void FillElementList(ObjectHashTable ElementList)
      {
         ElementList.Add("Signaling Packet Messages", this);
      }

      /// <summary>
      /// For example, Value 3 with Sign 1 and LTE matches raw 0 through 3.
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
      /// For example, Length 3 and raw 6 give [1,1,0].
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
      /// With Length 3, Data [0,1,1] gives 011, which is 3.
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
      /// Must match the Transport.ID in GetVisual.
      /// </summary>
      public override UInt64 ID
      {
         get { return 8473285500738863198; }
      }

		#endregion
   }
}
