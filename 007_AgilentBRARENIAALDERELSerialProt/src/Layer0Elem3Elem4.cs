/*
 * Decodes a 5-bit field and labels its value. It takes part only when the shared TypeA is below 2.
 * Once read, it copies its raw bits into TheVariables.TypeB for later code. Execute hands
 * FieldData to the base class's ExecuteMain, and the protected overrides supply this field's
 * condition, length, value lookup and actions to that base. ExecuteValue maps the raw number to
 * one of thirteen value IDs, 77 through 89. GetVisual, GetValue and GetFieldType attach the same
 * thirteen labels to those IDs, so these lists must change together.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
   public class Layer0Elem3Elem4 : Field
   {
      #region Variables
      /// <summary>
      /// Holds the raw bits of this field. ExecuteMain and LoadGeneric receive it by ref, and
      /// SetValue rebuilds it. The first bit on the wire is the highest bit, as CreateBitStream and
      /// SetValue show.
      /// </summary>
      protected uint FieldData = 0;
      #endregion

      /// <summary>
      /// Binary is the starting display type used by GetVisual and GetValue(); GetValue(dt) lets a
      /// caller choose another.
      /// </summary>
      public Layer0Elem3Elem4(Variables theVariables) : base(theVariables)
      {
         displayType = ProtocolInterface.DisplayTypes.BINARY;
      }

      #region Field abstract methods

      /// <summary>
      /// TypeB keeps whatever the last executed instance wrote, so any code that reads it must run
      /// after this field.
      /// </summary>
      protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
      {
         //This allows us to access Type B from the Payload Field code.
         TheVariables.TypeB = FieldData;
      }

      /// <summary>
      /// Reads TypeA from the shared Variables, so TypeA must be set before this field runs. Below
      /// 2 the field applies; TypeA 2 is taken by Layer0Elem3Elem5 and TypeA 3 by Layer0Elem3Elem6
      /// and Layer0Elem3Elem7.
      /// </summary>
      protected override bool ExecuteConditions(int DataLeft)
      {
         bool Found = true;
         Found &= TheVariables.TypeA < 2;
         return Found;
      }

      /// <summary>
      /// This field adds no check of its own, so every call returns empty error text.
      /// </summary>
      protected override string ExecuteCheck(int DataLeft)
      {
         string Error = "";
         return Error;
      }

      /// <summary>
      /// Tries the thirteen Check classes in order and returns the ID of the first match, from 77
      /// for the first class to 89 for the thirteenth. The order matters only if two checks accept
      /// the same number. When none match, the error text gets Invalid Value unless DisableCheck is
      /// set, and INVALID_VALUE_ID is returned either way.
      /// </summary>
      protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
      {
         if (Layer0Elem3Elem4Value1.Check(FieldData, TheVariables)) return 77;
         else if (Layer0Elem3Elem4Value2.Check(FieldData, TheVariables)) return 78;
         else if (Layer0Elem3Elem4Value3.Check(FieldData, TheVariables)) return 79;
         else if (Layer0Elem3Elem4Value4.Check(FieldData, TheVariables)) return 80;
         else if (Layer0Elem3Elem4Value5.Check(FieldData, TheVariables)) return 81;
         else if (Layer0Elem3Elem4Value6.Check(FieldData, TheVariables)) return 82;
         else if (Layer0Elem3Elem4Value7.Check(FieldData, TheVariables)) return 83;
         else if (Layer0Elem3Elem4Value8.Check(FieldData, TheVariables)) return 84;
         else if (Layer0Elem3Elem4Value9.Check(FieldData, TheVariables)) return 85;
         else if (Layer0Elem3Elem4Value10.Check(FieldData, TheVariables)) return 86;
         else if (Layer0Elem3Elem4Value11.Check(FieldData, TheVariables)) return 87;
         else if (Layer0Elem3Elem4Value12.Check(FieldData, TheVariables)) return 88;
         else if (Layer0Elem3Elem4Value13.Check(FieldData, TheVariables)) return 89;
         else
         {
            // Appends rather than assigns, so any text the caller already put in Error is kept.
            if (!DisableCheck) Error += "Invalid Value";
            return ProtocolInterface.INVALID_VALUE_ID;
         }
      }

      /// <summary>
      /// Fixed at 5 bits whatever data is left; GetFieldType also reports at least 5.
      /// </summary>
      protected override int ExecuteLength(int DataLeft, int DataPtr)
      {
         return 5;
      }

      #endregion

		#region IPacketElement Methods

      public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
      {
         // The final true is the one argument that differs from the sibling fields, which pass
         // false. FieldData goes by ref, so the base may write the bits into it.
         return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
      }

      public override void Save(System.IO.Stream packetWriter)
      {
         // Uses 76 and 1, and Load passes the same pair, so both must change together.
         SaveGeneric(packetWriter, 76, FieldData, 1);
      }

      public override bool Load(System.IO.Stream packetReader, ref Int16 type)
      {
         // Returns the base LoadGeneric result; the 76 here matches Save.
         return LoadGeneric(packetReader, ref type, 76, ref FieldData, 1);
      }

      /// <summary>
      /// Invalid data gives an INVALID transport and nothing else. Otherwise the raw value is
      /// formatted first and then replaced by its label when no mask bit is set. The label slot is
      /// cleared afterwards, so Value holds either the label or the raw bits and no separate
      /// description is sent.
      /// </summary>
      public override DataTransport GetVisual()
      {
         DataTransport Transport = new DataTransport();
         if (!DataValid) Transport.TransportType = DataTransport.TransportTypes.INVALID;
         else
         {
            Transport.ID = 8473285500738863173;
            Transport.Name = "Type";
            Transport.Description = "";
            Transport.TransportType = DataTransport.TransportTypes.PACKETELEMENT;
            Transport.Error = Error;
            Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            Transport.ValueDescription = "";
            switch (ValueID)
            {
               case 77: Transport.ValueDescription = "Memory Read"; break;
               case 78: Transport.ValueDescription = "Memory Read - Locked"; break;
               case 79: Transport.ValueDescription = "Memory Write"; break;
               case 80: Transport.ValueDescription = "I/O Read"; break;
               case 81: Transport.ValueDescription = "I/O Write"; break;
               case 82: Transport.ValueDescription = "Config Read Type 0"; break;
               case 83: Transport.ValueDescription = "Config Write Type 0"; break;
               case 84: Transport.ValueDescription = "Config Read Type 1"; break;
               case 85: Transport.ValueDescription = "Config Write Type 1"; break;
               case 86: Transport.ValueDescription = "Completion"; break;
               case 87: Transport.ValueDescription = "Completion with data"; break;
               case 88: Transport.ValueDescription = "Completion for Locked Memory Read"; break;
               case 89: Transport.ValueDescription = "Completion for Locked Memory Read with Data"; break;
            }
				// A null Mask counts as all zero. Any nonzero byte, for example Mask [0,0,1,0,0],
				// keeps the formatted raw bits in Value.
				bool MaskZero = true;
				if (Mask != null)
				{
					for (int i = 0; i < Mask.Length; i++)
						MaskZero &= Mask[i] == 0;
				}
            // For example, ID 79 with an all-zero mask puts Memory Write in Value.
            if (MaskZero && ValueID != 65535)
               Transport.Value = Transport.ValueDescription;
            Transport.ValueDescription = "";
            Transport.ChildElems = null;
         }
         return Transport;
      }

      /// <summary>
      /// Follows the same rule as GetVisual. With a zero or null mask and an ID from 77 to 89 it
      /// returns the label. Any other ID, or any set mask bit, falls through to the formatted raw
      /// bits. Invalid data returns null.
      /// </summary>
      public override string GetValue()
      {
         if (DataValid)
         {
				bool MaskZero = true;
				if (Mask != null)
				{
					for (int i = 0; i < Mask.Length; i++)
						MaskZero &= Mask[i] == 0;
				}
            if (MaskZero && ValueID != 65535)
            {
               switch (ValueID)
               {
                  case 77: return "Memory Read";
                  case 78: return "Memory Read - Locked";
                  case 79: return "Memory Write";
                  case 80: return "I/O Read";
                  case 81: return "I/O Write";
                  case 82: return "Config Read Type 0";
                  case 83: return "Config Write Type 0";
                  case 84: return "Config Read Type 1";
                  case 85: return "Config Write Type 1";
                  case 86: return "Completion";
                  case 87: return "Completion with data";
                  case 88: return "Completion for Locked Memory Read";
                  case 89: return "Completion for Locked Memory Read with Data";
               }
            }
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
         }
         else return null;
      }

      /// <summary>
      /// Formats the raw bits in the requested display type and ignores labels entirely.
      /// </summary>
      public override string GetValue(ProtocolInterface.DisplayTypes dt)
      {
         if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
         else return null;
      }

      /// <summary>
      /// Reports a 5-bit bitfield with MinValue 0 and MaxValue 2^5 - 1 = 31. Length is taken as the
      /// larger of the current Length and 5.
      /// </summary>
      public override ProtocolInterface.FieldInformation GetFieldType()
      {
         ProtocolInterface.FieldInformation CurrentField = new ProtocolInterface.FieldInformation();
         CurrentField.FieldType = ProtocolInterface.FieldTypes.BITFIELD;
         CurrentField.Variability = ProtocolInterface.FieldVariability.NONE;
         int Quantifier = 0;

         CurrentField.Length = Math.Max((ushort)Length, (ushort)5);
         Quantifier++;
         CurrentField.MinValue = 0;
         CurrentField.MaxValue = (UInt64)Math.Pow(2, 5) - 1;

         // Each entry pairs a label with a number and the value ID that ExecuteValue returns. The
         // array size of 13 must match the number of entries filled below.
         CurrentField.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[13];
         CurrentField.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Read", 0, 77, CurrentField.Length);
         CurrentField.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Read - Locked", 1, 78, CurrentField.Length);
         CurrentField.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Write", 0, 79, CurrentField.Length);
         CurrentField.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("I/O Read", 2, 80, CurrentField.Length);
         CurrentField.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("I/O Write", 2, 81, CurrentField.Length);
         CurrentField.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("Config Read Type 0", 4, 82, CurrentField.Length);
         CurrentField.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("Config Write Type 0", 4, 83, CurrentField.Length);
         CurrentField.KnownValues[7] = new ProtocolInterface.FieldInformation.KnownValueType("Config Read Type 1", 5, 84, CurrentField.Length);
         CurrentField.KnownValues[8] = new ProtocolInterface.FieldInformation.KnownValueType("Config Write Type 1", 5, 85, CurrentField.Length);
         CurrentField.KnownValues[9] = new ProtocolInterface.FieldInformation.KnownValueType("Completion", 10, 86, CurrentField.Length);
         CurrentField.KnownValues[10] = new ProtocolInterface.FieldInformation.KnownValueType("Completion with data", 10, 87, CurrentField.Length);
         CurrentField.KnownValues[11] = new ProtocolInterface.FieldInformation.KnownValueType("Completion for Locked Memory Read", 11, 88, CurrentField.Length);
         CurrentField.KnownValues[12] = new ProtocolInterface.FieldInformation.KnownValueType("Completion for Locked Memory Read with Data", 11, 89, CurrentField.Length);
         CurrentField.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DECIMAL, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.BINARY };
         return CurrentField;
      }

      /// <summary>
      /// Registers this field under the key Type, the same name GetVisual shows.
      /// </summary>
      public override void FillElementList(ObjectHashTable ElementList)
      {
         ElementList.Add("Type", this);
      }

      /// <summary>
      /// Returns false for invalid data, for a Value that is not UInt64, and for any search type
      /// not listed. The value is multiplied by cond.Sign before comparing: Value 4 with Sign -1
      /// gives -4, so GT then matches every raw value here. EQ compares value IDs when the
      /// condition names one, and raw numbers otherwise.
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
      /// Spreads FieldData into one byte per bit, highest bit first. For example, Length 5 and
      /// FieldData 10 (01010) give [0,1,0,1,0].
      /// </summary>
      public override byte[] CreateBitStream(byte[] payload)
      {
         if (!DataValid) return new byte[0]; 
         byte[] data = new byte[Length];
         for (int i = 0; i < Length; i++)
            data[i] = (byte)((FieldData >> (ushort)(Length - i - 1)) & 1);
         return data;
      }

      /// <summary>
      /// With no mask set yet, returns a new all-zero array of Length bytes instead of null.
      /// </summary>
      public override byte[] GetMask(byte[] payloadMask)
      {
         if (!DataValid) return new byte[0];
         if (Mask == null) return new byte[Length];
         return Mask;
      }
      /// <summary>
      /// Reverses CreateBitStream by taking bit 0 of each input byte, with the first byte as the
      /// highest bit. With Length 5 and Data [1,0,1], only three bits are read and FieldData
      /// becomes 10100, which is 20; the missing low bits stay zero. Does nothing while data is
      /// invalid.
      /// </summary>
      public override void SetValue(byte[] Data, byte[] mask)
      {
         if (!DataValid) return;
         FieldData = 0;
         int i = 0;
         for (; i < Length && i < Data.Length; i++)
            FieldData |= (uint)((Data[i] & 1) << (ushort)(Length - i - 1));
         // i never exceeds Length, so this makes a fresh mask of Length bytes. SetValueGeneric
         // then gets the count of bits actually read.
         Mask = new byte[Math.Max(i, Length)];
         SetValueGeneric(mask, i);
      }

      /// <summary>
      /// Must equal the Transport.ID set in GetVisual; change both together.
      /// </summary>
      public override UInt64 ID
      {
         get { return 8473285500738863173; }
      }

		#endregion
   }
}
