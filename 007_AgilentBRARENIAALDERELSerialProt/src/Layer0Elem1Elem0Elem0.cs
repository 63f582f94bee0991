using System;
using System.IO;

using gf = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using DataTransport = Agilent.BRARENIA.ALDEREL.DataTransport;
using FieldInformation = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// 16-bit LinkNumber of a training sequence; values above 0xFF are accepted only for the listed
    /// special codes.
    /// </summary>
    public class Layer0Elem1Elem0Elem0 : Field
    {
        /// <summary>
        /// Holds at most 16 decoded bits, MSB first.
        /// </summary>
        protected UInt32 FieldData = 0;

        /// <summary>
        /// Values are shown in decimal unless the caller asks for another display type.
        /// </summary>
        public Layer0Elem1Elem0Elem0(Variables theVariables) : base(theVariables)
        {
            displayType = ProtocolInterface.DisplayTypes.DEC;
        }

        /// <summary>
        /// This field moves no pointer and sets no variables beyond its own decode.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
        }

        /// <summary>
        /// The field is always expected, whatever data is left.
        /// </summary>
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool ExpectedDataExists = true;            
            return ExpectedDataExists;
        }

        protected override string ExecuteCheck(int DataLeft)
        {
            string Error = "";
            // 503 is PAD and 284 is also allowed; any other value above one byte is reported, but
            // decoding still goes on.
            if (FieldData > 0xFF && FieldData != 503 && FieldData != 284) Error += "Invalid LinkNumber field\n";
            return Error;
        }

        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            // ValueID 9 pairs with the "PAD" known value and the descriptions below.
            if (Layer0Elem1Elem0Elem0Value1.Check(FieldData, TheVariables)) return 9;
            else return 0xffff;
        }

        /// <summary>
        /// Fixed width of 16 bits, independent of the data left.
        /// </summary>
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            int length = 16;
            return length;
        }

        /// <summary>
        /// The final false is passed the same way for all three sibling fields.
        /// </summary>
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 8 with two stored bytes; Load must match it.
            SaveGeneric(packetWriter, 8, FieldData, 2);
        }

        /// <summary>
        /// The tag and the byte count must equal those in Save, or the stored record is not read
        /// back as this field.
        /// </summary>
        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 8, ref FieldData, 2);
        }

        public override DataTransport GetVisual()
        {
            DataTransport DT = new DataTransport();

            // An undecoded field reports only NO_DATA and leaves every other member unset.
            if (!DataValid)
            {
                DT.TransportType = DataTransport.TransportTypes.NO_DATA;
                return DT;
            }

            DT.ID = ID;
            DT.Name = "LinkNumber";
            DT.Description = "";
            DT.TransportType = DataTransport.TransportTypes.SINGLE;
            DT.Error = Error;
            DT.Value = gf.StringFromField(FieldData, Length, Mask, displayType);
            DT.ValueDescription = "";

            // Only ValueID 9 has a description; every other value, including 0xFFFF, leaves it
            // empty.
            switch (ValueID)
            {
                case 9: DT.ValueDescription = "PAD"; break;
                default: break;
            }
            DT.ChildElems = null;
            return DT;
        }

        /// <summary>
        /// Returns null before decode, so callers must check for null.
        /// </summary>
        public override string GetValue()
        {
            if (DataValid)
            {
                string descrip = "";
                if (ValueID != 0xFFFF)
                {
                    switch (ValueID)
                    {
                        case 9: descrip = "PAD";break;
                        default :break;
                    }
                    // Shows the number with its name added, e.g. "503(PAD)".
                    if (descrip != "")
                        return gf.StringFromField(FieldData, Length, Mask, displayType) + "(" + descrip + ")";
                }
                return gf.StringFromField(FieldData, Length, Mask, displayType);                                 
            }
            return null;
        }

        /// <summary>
        /// Formats in the given type with no PAD suffix, even when ValueID is 9.
        /// </summary>
        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (!DataValid) return null;
            return gf.StringFromField(FieldData, Length, Mask, dt);
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            FieldInformation FI = new FieldInformation();
            FI.FieldType = ProtocolInterface.FieldTypes.INTEGER;
            FI.Variability = ProtocolInterface.FieldVariability.VARIABLE;
            int ii = 0;

            // Reports at least 16 bits even if Length is smaller.
            FI.Length = Math.Max((UInt16)Length, (UInt16)16); ii++;
            // 2^16 - 1 = 65535, the largest 16-bit value.
            FI.MinValue = 0; FI.MaxValue = (ulong)Math.Pow(2, 16) - 1;
            FI.KnownValues = new FieldInformation.KnownValueType[1];
            // Must agree with Layer0Elem1Elem0Elem0Value1 and the ValueID 9 used above.
            FI.KnownValues[0] = new FieldInformation.KnownValueType("PAD", 503, (UInt16)9, FI.Length);
            FI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BIN };
            return FI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("LinkNumber", this);
        }

        //Search, when looking at this item only
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            // An undecoded field never matches.
            if (!DataValid) return false;
            // A condition value that is not a ulong never matches, even for EQUAL.
            if (!(cond.Value is ulong)) return false;

            // Search types other than these five fall through and never match.
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EQUAL:
                    if (cond.ValueID == 0xFFFF)
                    {
                        // ValueID 0xFFFF means "compare by number"; otherwise it matches by the
                        // PAD ID.
                        if (FieldData == (ulong)cond.Value) return true;
                    }
                    else if (cond.ValueID == ValueID) return true;
                    break;
                case ProtocolInterface.SearchType.LT_OR_EQUAL:
                    if (FieldData <= (ulong)cond.Value) return true;
                    break;
                case ProtocolInterface.SearchType.LT:
                    if (FieldData < (ulong)cond.Value) return true;
                    break;
                case ProtocolInterface.SearchType.GT_OR_EQUAL:
                    if (FieldData >= (ulong)cond.Value) return true;
                    break;
                case ProtocolInterface.SearchType.GT:
                    if (FieldData > (ulong)cond.Value) return true;
                    break;
            }
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            // Before decode the stream is empty, not 16 zero bits.
            if (!DataValid) return new byte[0];            
            byte[] Data = new byte[Length];
            // One byte per bit, MSB first. For example 503 = 0x01F7 gives bytes 0 to 6 as 0, bytes
            // 7 to 11 as 1, byte 12 as 0 and bytes 13 to 15 as 1.
            for (int idx = 0; (ushort)idx < Length; idx++)
                Data[idx] = (byte)(FieldData >> (ushort)(Length - (ushort)1 - idx) & (UInt32)1);
            return Data;
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid) return new byte[0];
            // Without a stored mask, Length zero bytes are returned.
            if (Mask == null) return new byte[Length];
            return Mask;
        }

        /// <summary>
        /// Works only on a field that is already decoded; shorter input fills only the top bits,
        /// e.g. 4 bits of 16 set bits 15..12.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;

            // Earlier bits are cleared, so bits without input become 0.
            FieldData = 0;
            var I = 0;
            for (; I < Length && I < Data.Length; I++)
                FieldData |= ((UInt32)(Data[I] & 1) << Length - I - 1);

            Mask = new byte[Math.Max(I, Length)];
            SetValueGeneric(mask, I);
        }

        /// <summary>
        /// Must stay distinct from every other field's ID; the sibling fields use ...114 and
        /// ...116.
        /// </summary>
        public override UInt64 ID
        {
            get { return 8473285500738863112; }
        }
    }
}
