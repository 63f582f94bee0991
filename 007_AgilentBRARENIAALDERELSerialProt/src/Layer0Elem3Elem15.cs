/*
 * Decodes a 10-bit signed-integer field registered as "Reserved" that exists only for certain Fmt
 * and TypeB combinations in the shared Variables, and requires its value to be 0.
 * ExecuteConditions tests the exact negation of Layer0Elem3Elem16's condition. For any Fmt and
 * TypeB pair, one of these two 10-bit fields therefore qualifies and the other does not.
 * FieldData, filled through the base ExecuteMain, feeds display, search, save and the bit-array
 * conversions, none of which change Variables.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem15 : Field
    {
        /// <summary>
        /// Signed int storage, unlike the uint of the 2-bit fields; Search compares it with the
        /// Int64 search value directly.
        /// </summary>
        protected int FieldData = 0;
        public Layer0Elem3Elem15(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.DEC; }
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) { }
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool retVal = true;
            // True when Fmt is below 2 and both bits 0x02 and 0x08 of TypeB are set, or when Fmt
            // is 1 and bit 0x10 is set. Fmt 0 with TypeB 0x0a qualifies, and Fmt 1 with TypeB 0x10
            // qualifies through the second clause. Fmt 2 with TypeB 0x1a fails both.
            retVal = retVal && ((TheVariables.Fmt < 2 && (TheVariables.TypeB & 0x0a) == 0x0a) || (TheVariables.Fmt == 1 && ((TheVariables.TypeB & 0x10) == 0x10)));
            return retVal;
        }
        protected override string ExecuteCheck(int DataLeft)
        {
            string retVal = "";
            // Any nonzero value adds this line, newline included; 0 leaves the result empty, which
            // means no error.
            if (FieldData != 0) retVal += "Length field must be 0 for TLPs without data\n";
            return retVal;
        }
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            UInt16 retVal = 65535;
            return retVal;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 10, the same as Layer0Elem3Elem16, which is decoded in exactly the
            // opposite cases.
            int retVal = 10;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 110 and the trailing 2 (1 in the 2-bit fields) must match the values Load
            // passes.
            SaveGeneric(packetWriter, 110, FieldData, 2);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 110, ref FieldData, 2);
            return retVal;
        }
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863211;
            thisPointer.Name = "Reserved";
            thisPointer.Description = "";
            thisPointer.TransportType = DataTransport.TransportTypes.Field;
            thisPointer.Error = Error;
            thisPointer.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            thisPointer.ValueDescription = "";
            thisPointer.ChildElems = null;
            return thisPointer;
        }
        public override string GetValue()
        {
            if (!DataValid) return null;
            string valueDescription = "";
            if (ValueID != 65535)
            {
            }
            if (valueDescription != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valueDescription + ")";
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        }
        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (!DataValid) return null;
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        }
        /// <summary>
        /// Integer type with a range of -2^9 = -512 to 2^9 - 1 = 511 and at least 10 bits of
        /// length.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
            retVal.FieldType = ProtocolInterface.FieldTypes.Integer;
            retVal.Variability = ProtocolInterface.FieldVariability.Fixed;
            int tableCounter = 0;
            retVal.Length = Math.Max((ushort)Length, (ushort)10);
            tableCounter++;
            retVal.MinValue = (Int64)(-Math.Pow(2, 9));
            retVal.MaxValue = (UInt64)Math.Pow(2, 9) - 1;
            retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3];
            retVal.SupportedDisplayTypes[0] = ProtocolInterface.DisplayTypes.BIN;
            retVal.SupportedDisplayTypes[1] = ProtocolInterface.DisplayTypes.HEX;
            retVal.SupportedDisplayTypes[2] = ProtocolInterface.DisplayTypes.DEC;
            return retVal;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Reserved", this);
        }
        /// <summary>
        /// Value 512 with Sign -1 becomes -512, so a GE search with it matches every stored value
        /// from -512 up. For EQ, a cond.ValueID other than 65535 compares value IDs instead of
        /// data.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (!DataValid) return false;
            if (!(cond.Value is UInt64)) return false;
            Int64 value = (Int64)(UInt64)cond.Value * cond.Sign;
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EQ:
                    if (cond.ValueID != 65535) { if (cond.ValueID == ValueID) return true; }
                    else if (FieldData == value) return true;
                    break;
                case ProtocolInterface.SearchType.LE:
                    if (FieldData <= value) return true;
                    break;
                case ProtocolInterface.SearchType.LT:
                    if (FieldData < value) return true;
                    break;
                case ProtocolInterface.SearchType.GE:
                    if (FieldData >= value) return true;
                    break;
                case ProtocolInterface.SearchType.GT:
                    if (FieldData > value) return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Each output byte is one bit, most significant first. FieldData 5 with Length 10 gives
        /// seven 0s followed by 1, 0, 1.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!DataValid) return new byte[0];
            byte[] retVal = new byte[Length];
            for (int i = 0; i < Length; i++) retVal[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
            return retVal;
        }
        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid) return new byte[0];
            if (Mask == null) return new byte[Length];
            return Mask;
        }
        /// <summary>
        /// Only the low bit of each byte counts. Ten bytes {0,0,0,0,0,0,0,1,0,1} rebuild 5, and i
        /// ends at 10, the mask size.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= ((Data[i] & 0x01) << (Length - i - 1));
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
        public override UInt64 ID
        {
            get { return 8473285500738863211; }
        }
    }
}
