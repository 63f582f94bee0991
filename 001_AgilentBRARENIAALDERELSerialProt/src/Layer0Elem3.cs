/*
 * Decodes, displays, searches, saves and rebuilds an 8-bit field named "Repeat". The field has no
 * named values: its raw bits are kept in FieldData as an unsigned number. Execute passes FieldData
 * by reference to the base ExecuteMain, so the bits it decodes land there. The protected overrides
 * supply a fixed length of 8, a condition that always holds, an empty check text and a value ID
 * that is always 0xFFFF. Every display, search and bit-stream method reads FieldData and returns
 * an empty or null result while DataValid is false, and SetValue is the reverse of
 * CreateBitStream.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3 : Field
    {
        /// <summary>
        /// Raw field value, with the first bit of the stream as the highest bit. SetValue fills
        /// only the low Length bits of this uint.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem3(Variables theVariables)
            : base(theVariables)
        {
            // Hexadecimal is the default text form for GetValue() and GetVisual; GetValue(dt)
            // picks its own form instead.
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

        /// <summary>
        /// This field has no named values, so every reading yields 0xFFFF, the ID the other fields'
        /// display code treats as "no known value".
        /// </summary>
        protected override ushort ExecuteValue(ref String Error, Boolean DisableCheck)
        {
            return 0xFFFF;
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width in bits. GetFieldType reports the matching top value 2^8-1 = 255.
            return 8;
        }

        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 9 identifies this field's record, and Load checks for the same tag, so the two
            // numbers must change together.
            SaveGeneric(packetWriter, 9, FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, (short)9, ref FieldData, 1);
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
                // Must stay equal to the value returned by the ID property.
                ret.ID = 15423711151778758665;
                ret.Name = "Repeat";
                ret.Description = "";
                ret.TransportType = DataTransport.TransportTypes.ELEMENT;
                ret.Error = this.Error;
                ret.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, DisplayFormat);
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
                String l_ValDesc = "";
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
            // Reports the current Length, but never less than 8 bits, even when Length is smaller.
            ret.Length = (ushort)Math.Max((ushort)Length,(ushort)0x8);
            ret.MinValue = 0;
            ret.MaxValue = (ulong)(Math.Pow(2,8)-1);
            ret.SupportedDisplayTypes = new ProtocolInterface .DisplayTypes[]{ProtocolInterface .DisplayTypes.BIN_UNSIGNED
,ProtocolInterface .DisplayTypes.HEX_UNSIGNED
,ProtocolInterface .DisplayTypes.DECIMAL_UNSIGNED
};
            return ret;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers this instance under its display name, so a lookup by "Repeat" reaches it.
            ElementList.Add("Repeat", this );
        }

        public override Boolean Search(ProtocolInterface .SearchConditions cond)
        {
            if (!DataValid)
                return false;
            if (!(cond.Value is ulong))
                return false;
            // The search value must be boxed as a ulong. It is cast to long and multiplied by
            // cond.Sign, so a search for 5 with Sign -1 compares FieldData against -5.
            long SearchVal = ((long)(ulong)cond.Value )*cond.Sign ;
            switch (cond.Type )
            {
            case ProtocolInterface .SearchType.EQUAL:
                // A set cond.ValueID compares classified value IDs, and 0xFFFF falls back to
                // comparing raw numbers.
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
                // Writes one output byte per bit, most significant first. With Length 8 and
                // FieldData 0xA5 the result is 1,0,1,0,0,1,0,1.
                ret[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return ret;
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid)
                return new byte[0];
            // With no stored mask, an all-zero mask of Length bytes is returned.
            if (Mask == null)
                return new byte[Length];
            return Mask;
        }

        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (DataValid)
            {
                // Rebuilds FieldData from the low bit of each Data byte. A short Data fills only
                // the high bits: with Length 8, Data {1,1} gives 0xC0.
                FieldData = 0;
                int i = 0;
                for (; i < Length && i < Data.Length; i++)
                {
                    FieldData |= ((uint)Data[i] & 1) << (Length - i - 1);
                }
                // i never exceeds Length, so the new all-zero mask always has Length entries
                // before SetValueGeneric receives the count of bits read.
                Mask = new byte[Math.Max(i, Length)];
                SetValueGeneric(mask, i);
            }
        }

        public override ulong ID
        {
            // Must match the ID that GetVisual puts into its result.
            get
            {
                return 15423711151778758665;
            }
        }
    }
}
