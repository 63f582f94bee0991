/*
 * Handles a 1-bit field named "ECRC" that is decoded only when the shared
 * TheVariables.TLP_Digest_Present flag, set by the TLP Digest value checks, is true. ExecuteValue
 * classifies raw 0 as ID 18, "Correct", and raw 1 as ID 19, "Incorrect", and Layer0Elem6Value2
 * also records an error. Execute passes FieldData by reference to the base ExecuteMain. The
 * display methods show the value's name in place of the bit when no mask bit is set. Search, Save,
 * Load, CreateBitStream and SetValue handle the single raw bit the same way the other fields
 * handle theirs.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem6 : Field
    {
        /// <summary>
        /// Raw single bit, 0 or 1.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem6(Variables theVariables)
            : base(theVariables)
        {
            // Binary is the default text form for the unnamed case.
            DisplayFormat = ProtocolInterface .DisplayTypes .BIN_UNSIGNED ;
        }

        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
        }

        protected override bool ExecuteConditions(int DataLeft)
        {
            Boolean result = true;
            // Reads TLP_Digest_Present as left by the TLP Digest checks, so that field must be
            // classified first. Raw 1 or 3 there sets the flag; raw 0 or 2 clears it.
            result &= TheVariables.TLP_Digest_Present ;
            return result;
        }

        protected override string ExecuteCheck(int DataLeft)
        {
            String result = "";

            return result;
        }

        protected override ushort ExecuteValue(ref String Error, Boolean DisableCheck)
        {
            // Value1 is tried first and has no side effect. Value2 runs only for non-zero input
            // and adds "Incorrect ECRC" when it matches.
            if( Layer0Elem6Value1.Check(FieldData, TheVariables) )
            {
                return 18;
            }
            else if( Layer0Elem6Value2.Check(FieldData, TheVariables) )
            {
                return 19;
            }
            else
            {
                // A single bit holds only 0 or 1, so this error is reached only when FieldData
                // exceeds 1.
                if( !DisableCheck )
                    Error = Error + "Invalid Value";
            }
            return 0xFFFF;
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 1 bit, giving a top value of 2^1-1 = 1.
            return 1;
        }

        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 17 marks this field's saved record, and Load expects the same tag.
            SaveGeneric(packetWriter, 17, FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, (short)17, ref FieldData, 1);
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
                ret.ID = 15423711151778758673;
                ret.Name = "ECRC";
                ret.Description = "";
                ret.TransportType = DataTransport.TransportTypes.ELEMENT;
                ret.Error = this.Error;
                ret.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
                ret.ValueDescription = "";
                // IDs 18 and 19 come from ExecuteValue. Any other ID leaves the description empty.
                switch (ValueID)
                {
                    case 18:
                        ret.ValueDescription = "Correct";
                        break;
                    case 19:
                        ret.ValueDescription = "Incorrect";
                        break;
                }
                // The name replaces the bit only when every Mask entry is zero, or Mask is null,
                // and a known value matched. For example, raw 1 with a zero mask shows
                // "Incorrect".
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
                // Always cleared, so the name is carried only in Value.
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
                // Uses the same rule as GetVisual. A nonzero mask entry or ID 0xFFFF falls through
                // to the formatted bit.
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
                        case 18:
                            return "Correct";
                        case 19:
                            return "Incorrect";
                    }
                }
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
            // Reports at least 1 bit, even when Length is smaller.
            ret.Length = (ushort)Math.Max((ushort)Length,(ushort)0x1);
            ret.MinValue = 0;
            ret.MaxValue = (ulong)(Math.Pow(2,1)-1);
            // Pairs raw 0 with ID 18 and raw 1 with ID 19, the same pairing ExecuteValue uses.
            ret.KnownValues = new ProtocolInterface .FieldInformation.KnownValueType[]{new ProtocolInterface .FieldInformation.KnownValueType("Correct",0,18,ret.Length)
,new ProtocolInterface .FieldInformation.KnownValueType("Incorrect",1,19,ret.Length)};
            ret.SupportedDisplayTypes = new ProtocolInterface .DisplayTypes[]{ProtocolInterface .DisplayTypes.BIN_UNSIGNED
,ProtocolInterface .DisplayTypes.HEX_UNSIGNED
,ProtocolInterface .DisplayTypes.DECIMAL_UNSIGNED
};
            return ret;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers this instance under "ECRC".
            ElementList.Add("ECRC", this );
        }

        public override Boolean Search(ProtocolInterface .SearchConditions cond)
        {
            if (!DataValid)
                return false;
            if (!(cond.Value is ulong))
                return false;
            // The search value must be a boxed ulong, signed by cond.Sign.
            long SearchVal = ((long)(ulong)cond.Value )*cond.Sign ;
            switch (cond.Type )
            {
            case ProtocolInterface .SearchType.EQUAL:
                // Searching by ID 19 finds fields whose bit decoded as 1. With 0xFFFF, raw numbers
                // are compared.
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
                // With Length 1, the output is a single byte holding FieldData's bit.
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
                    // Takes only the low bit of Data[0]. An empty Data leaves FieldData at 0.
                    FieldData |= ((uint)Data[i] & 1) << (Length - i - 1);
                }
                // i never exceeds Length, so this zeroed mask has Length entries.
                Mask = new byte[Math.Max(i, Length)];
                SetValueGeneric(mask, i);
            }
        }

        public override ulong ID
        {
            // Must equal the ID written by GetVisual.
            get
            {
                return 15423711151778758673;
            }
        }
    }
}
