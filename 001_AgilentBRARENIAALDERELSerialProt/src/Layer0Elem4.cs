/*
 * Handles a 4-bit field named "Priority" that has one named value: raw 0 is classified as ID 11,
 * "Timer Enabled", through Layer0Elem4Value1.Check. Execute passes FieldData by reference to the
 * base ExecuteMain. The overrides supply a fixed length of 4, a condition that always holds and an
 * empty check text. Display methods turn the value ID into a description, Search compares either
 * IDs or raw numbers, and SetValue rebuilds FieldData from the per-bit bytes that CreateBitStream
 * produces. Every public method returns an empty, null or NOT_FOUND result while DataValid is
 * false.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem4 : Field
    {
        /// <summary>
        /// Raw 4-bit value, 0 to 15, with the first stream bit as the highest bit.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem4(Variables theVariables)
            : base(theVariables)
        {
            // Hexadecimal is the default text form; GetValue(dt) overrides it per call.
            DisplayFormat = ProtocolInterface .DisplayTypes .HEX_UNSIGNED ;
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
            // Only raw 0 matches and gives ID 11. Values 1 to 15 return 0xFFFF without adding
            // error text, so they display as plain numbers.
            if( Layer0Elem4Value1.Check(FieldData, TheVariables) )
            {
                return 11;
            }
            return 0xFFFF;
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 4 bits, giving a top value of 2^4-1 = 15 in GetFieldType.
            return 4;
        }

        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 10 marks this field's saved record, and Load must look for the same tag.
            SaveGeneric(packetWriter, 10, FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, (short)10, ref FieldData, 1);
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
                ret.ID = 15423711151778758666;
                ret.Name = "Priority";
                ret.Description = "";
                ret.TransportType = DataTransport.TransportTypes.ELEMENT;
                ret.Error = this.Error;
                ret.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
                ret.ValueDescription = "";
                // The description is filled only for ID 11 and stays empty for any other value.
                // Unlike the value, it is shown alongside the number rather than in place of it.
                switch (ValueID)
                {
                    case 11:
                        ret.ValueDescription = "Timer Enabled";
                        break;
                }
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
                String l_ValDesc = "";
                // For raw 0 the result is the formatted number followed by "(Timer Enabled)".
                // Other values give the formatted number alone.
                if (ValueID != 0xFFFF)
                {
                    switch (ValueID)
                    {
                        case 11:
                            l_ValDesc = "Timer Enabled";
                            break;
                    }
                }
                if (l_ValDesc != "")
                {
                    return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat) + "(" + l_ValDesc + ")";
                }
                else
                {
                    return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
                }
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
            // Reports at least 4 bits, even when Length is smaller.
            ret.Length = (ushort)Math.Max((ushort)Length,(ushort)0x4);
            ret.MinValue = 0;
            ret.MaxValue = (ulong)(Math.Pow(2,4)-1);
            // Lists the same pairing ExecuteValue uses, raw 0 with ID 11, so the names offered to
            // users agree with decoding.
            ret.KnownValues = new ProtocolInterface .FieldInformation.KnownValueType[]{new ProtocolInterface .FieldInformation.KnownValueType("Timer Enabled",0,11,ret.Length)};
            ret.SupportedDisplayTypes = new ProtocolInterface .DisplayTypes[]{ProtocolInterface .DisplayTypes.BIN_UNSIGNED
,ProtocolInterface .DisplayTypes.HEX_UNSIGNED
,ProtocolInterface .DisplayTypes.DECIMAL_UNSIGNED
};
            return ret;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers this instance under "Priority" for lookup by name.
            ElementList.Add("Priority", this );
        }

        public override Boolean Search(ProtocolInterface .SearchConditions cond)
        {
            if (!DataValid)
                return false;
            if (!(cond.Value is ulong))
                return false;
            // The search value must be a boxed ulong, and its sign comes from cond.Sign. Searching
            // for 3 with Sign 1 matches raw values equal to, below or above 3 depending on
            // cond.Type.
            long SearchVal = ((long)(ulong)cond.Value )*cond.Sign ;
            switch (cond.Type )
            {
            case ProtocolInterface .SearchType.EQUAL:
                // A search by ID 11 matches exactly when the decoded value was 0. With
                // cond.ValueID 0xFFFF, the raw number is compared instead.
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
                // For Length 4 and FieldData 0b1010, the output bytes are 1,0,1,0.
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
                    // Only the low bit of each input byte is used. With Length 4, Data {1,0,1}
                    // gives 0b1010, and the bit after the last byte read stays zero.
                    FieldData |= ((uint)Data[i] & 1) << (Length - i - 1);
                }
                // i is at most Length, so the fresh zeroed mask always holds Length entries.
                Mask = new byte[Math.Max(i, Length)];
                SetValueGeneric(mask, i);
            }
        }

        public override ulong ID
        {
            // Must equal the ID written by GetVisual.
            get
            {
                return 15423711151778758666;
            }
        }
    }
}
