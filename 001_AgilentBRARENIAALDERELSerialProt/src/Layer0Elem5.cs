using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Handles a 2-bit field named "TLP Digest" whose four raw values each have a named meaning and
    /// a side effect on the shared Variables. ExecuteValue tries Layer0Elem5Value1 to Value4 in
    /// turn. Each matching check sets TheVariables.TLP_Digest_Present, and the last two also record
    /// an error, so the flag is left in place for later fields such as Layer0Elem6, whose
    /// ExecuteConditions reads it. Execute passes FieldData by reference to the base ExecuteMain.
    /// The display methods show a value's name in place of the number when no mask bit is set, and
    /// Search, CreateBitStream and SetValue work on the raw bits as in the other fields.
    /// </summary>
    public class Layer0Elem5 : Field
    {
        /// <summary>
        /// Raw 2-bit value, 0 to 3. Values 0 to 3 map to IDs 13 to 16.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem5(Variables theVariables)
            : base(theVariables)
        {
            // Binary is the default text form, so an unnamed value shows as its two bits.
            DisplayFormat = ProtocolInterface .DisplayTypes .BIN_UNSIGNED ;
        }

        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
        }

        protected override bool ExecuteConditions(int DataLeft)
        {
            Boolean result = true;
            return result;
        }

        protected override string ExecuteCheck(int DataLeft)
        {
            String result = "";

            return result;
        }

        protected override ushort ExecuteValue(ref String Error, Boolean DisableCheck)
        {
            // Checks run in order and stop at the first match, so only one check's side effects on
            // TheVariables happen per call. For example, raw 2 passes Value1 and Value2 without
            // effect, then Value3 records its error and clears the flag.
            if( Layer0Elem5Value1.Check(FieldData, TheVariables) )
            {
                return 13;
            }
            else if( Layer0Elem5Value2.Check(FieldData, TheVariables) )
            {
                return 14;
            }
            else if( Layer0Elem5Value3.Check(FieldData, TheVariables) )
            {
                return 15;
            }
            else if( Layer0Elem5Value4.Check(FieldData, TheVariables) )
            {
                return 16;
            }
            else
            {
                // The four checks cover 0 to 3, every value two bits can hold, so this branch is
                // reached only when FieldData lies outside that range. DisableCheck suppresses the
                // message but still returns 0xFFFF.
                if( !DisableCheck )
                    Error = Error + "Invalid Value";
            }
            return 0xFFFF;
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 2 bits, giving a top value of 3 in GetFieldType.
            return 2;
        }

        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 12 marks this field's saved record, and Load expects the same tag.
            SaveGeneric(packetWriter, 12, FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, (short)12, ref FieldData, 1);
        }

        public override DataTransport GetVisual()
        {
            DataTransport ret = new DataTransport();
            if (!DataValid )
            {
                ret.TransportType = DataTransport.TransportTypes.NOT_FOUND;
            }
            else
            {
                ret.ID = 15423711151778758668;
                ret.Name = "TLP Digest";
                ret.Description = "";
                ret.TransportType = DataTransport.TransportTypes.ELEMENT;
                ret.Error = this.Error;
                ret.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
                ret.ValueDescription = "";
                // Maps the ID from ExecuteValue to its name. An unmatched ID leaves the
                // description empty.
                switch (ValueID)
                {
                    case 13:
                        ret.ValueDescription = "Absent";
                        break;
                    case 14:
                        ret.ValueDescription = "Present";
                        break;
                    case 15:
                        ret.ValueDescription = "Marked Present But Missing";
                        break;
                    case 16:
                        ret.ValueDescription = "Marked Absent But Present";
                        break;
                }
                // The name replaces the number only when every Mask entry is zero, or there is no
                // Mask, and a known value matched. For example, raw 1 with an all-zero mask shows
                // "Present".
                Boolean l_DisplayValue = true;
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; i++)
                    {
                        l_DisplayValue &= Mask[i] == 0;
                    }
                }
                if (l_DisplayValue && ValueID != 0xFFFF)
                {
                    ret.Value = ret.ValueDescription;
                }
                // Cleared in every case, so the name appears only as Value, never as a separate
                // description.
                ret.ValueDescription = "";
                ret.ChildElems = null;
            }
            return ret;
        }

        /// <summary>
        /// Get the data in text form
        /// </summary>
        /// <returns>The data in text form (if error returns null)</returns>
        public override string GetValue()
        {
            if (DataValid)
            {
                // Uses the same rule as GetVisual: any nonzero mask entry, or ID 0xFFFF, falls
                // through to the formatted binary number.
                Boolean l_DisplayValue = true;
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; i++)
                    {
                        l_DisplayValue &= Mask[i] == 0;
                    }
                }

                if (l_DisplayValue && ValueID != 0xFFFF)
                {
                    switch (ValueID)
                    {
                        case 13:
                            return "Absent";
                        case 14:
                            return "Present";
                        case 15:
                            return "Marked Present But Missing";
                        case 16:
                            return "Marked Absent But Present";
                    }
                }
                // Also reached when ValueID is not 13 to 16, since that switch has no default.
                return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
            }
            return null;
        }

        /// <summary>
        /// Get the data in text
        /// </summary>
        /// <returns>The data in text (if error returns null)</returns>
        public override string GetValue(ProtocolInterface .DisplayTypes dt)
        {
            if (DataValid)
            {
                return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, dt);
            }
            return null;
        }


        public override ProtocolInterface .FieldInformation GetFieldType()
        {
            ProtocolInterface .FieldInformation ret = new ProtocolInterface .FieldInformation();
            ret.FieldType = ProtocolInterface .FieldTypes.PROTOCOL;
            ret.Variability = ProtocolInterface .FieldVariability.CONSTANT;
            // Reports at least 2 bits, even when Length is smaller.
            ret.Length = (ushort)Math.Max((ushort)Length,(ushort)0x2);
            ret.MinValue = 0;
            ret.MaxValue = (ulong)(Math.Pow(2,2)-1);
            // Each entry pairs a raw value with the same ID ExecuteValue returns for it: 0 with
            // 13, 1 with 14, 2 with 15 and 3 with 16.
            ret.KnownValues = new ProtocolInterface .FieldInformation.KnownValueType[]{new ProtocolInterface .FieldInformation.KnownValueType("Absent",0,13,ret.Length)
,new ProtocolInterface .FieldInformation.KnownValueType("Present",1,14,ret.Length)
,new ProtocolInterface .FieldInformation.KnownValueType("Marked Present But Missing",2,15,ret.Length)
,new ProtocolInterface .FieldInformation.KnownValueType("Marked Absent But Present",3,16,ret.Length)};
            ret.SupportedDisplayTypes = new ProtocolInterface .DisplayTypes[]{ProtocolInterface .DisplayTypes.BIN_UNSIGNED
,ProtocolInterface .DisplayTypes.HEX_UNSIGNED
,ProtocolInterface .DisplayTypes.DECIMAL_UNSIGNED
};
            return ret;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers this instance under "TLP Digest".
            ElementList.Add("TLP Digest", this );
        }

        public override Boolean Search(ProtocolInterface .SearchConditions cond)
        {
            if (!DataValid)
                return false;
            if (!(cond.Value is ulong))
                return false;
            // The search value must be a boxed ulong, signed by cond.Sign before the comparison.
            long SearchVal = ((long)(ulong)cond.Value )*cond.Sign ;
            switch (cond.Type )
            {
            case ProtocolInterface .SearchType.EQUAL:
                // An ID search, such as ID 15, matches when the decoded value was 2. Otherwise raw
                // numbers are compared.
                if (cond.ValueID  != 0xFFFF)
                    return cond.ValueID == ValueID;
                else
                    return (long)FieldData == SearchVal;
            case ProtocolInterface .SearchType.LESS_THAN_EQUAL:
                return (long)FieldData <= SearchVal;
            case ProtocolInterface .SearchType.LESS_THAN:
                return (long)FieldData < SearchVal;
            case ProtocolInterface .SearchType.GREATER_THAN_EQUAL:
                return (long)FieldData >= SearchVal;
            case ProtocolInterface .SearchType.GREATER_THAN:
                return (long)FieldData > SearchVal;
            default:
                return false;
            }
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!DataValid)
                return new byte[0];
            byte[] ret = new byte[Length];
            for (int i = 0; i < Length; i++)
            {
                // For Length 2 and FieldData 3, the output is 1,1, most significant bit first.
                ret[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return ret;
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid)
                return new byte[0];
            // A missing mask is reported as Length zero bytes.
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
                {
                    // Uses only the low bit of each byte. With Length 2, Data {0,1} rebuilds
                    // FieldData as 1.
                    FieldData |= ((uint)Data[i] & 1) << (Length - i - 1);
                }
                // The loop stops at Length, so this zeroed mask always has Length entries.
                Mask = new byte[Math.Max(i, Length)];
                SetValueGeneric(mask, i);
            }
        }

        public override ulong ID
        {
            // Must equal the ID written by GetVisual.
            get
            {
                return 15423711151778758668;
            }
        }
    }
}
