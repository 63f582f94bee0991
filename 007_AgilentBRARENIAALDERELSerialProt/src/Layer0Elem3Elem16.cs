/*
 * Decodes the 10-bit "Length" field, which is present exactly when Layer0Elem3Elem15's condition
 * fails, and feeds its value into the shared Variables. ExecuteActions adds a text line to
 * PendingTransactions and may turn a raw 0 into 1024. When Fmt has bit 0x02 set, it also sets
 * hasPayload and payloadLength from the result. ExecuteCheck requires the value 1 for TypeB 0x2,
 * 0x04 and 0x05. FieldData, stored through the base ExecuteMain, drives display, search, save and
 * the bit-array conversions.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem16 : Field
    {
        protected int FieldData = 0;
        /// <summary>
        /// BIN is the default format, used by GetVisual, GetValue() and the text added in
        /// ExecuteActions.
        /// </summary>
        public Layer0Elem3Elem16(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.BIN; }
        /// <summary>
        /// Steps run in this order: the text is built from FieldData before the 0-to-1024 change,
        /// and payloadLength is computed after it.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            TheVariables.PendingTransactions.AddText("Length: " + GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType));
            // A 0 becomes 1024, one past the largest 10-bit value 1023, unless Fmt is at most 1
            // and TypeB masked with 0x1e equals 0x0a. Fmt 0 with TypeB 0x0b keeps 0, because 0x0b
            // & 0x1e = 0x0a. Fmt 0 with TypeB 0x04 gives 0x04 and so turns 0 into 1024, and any
            // Fmt above 1 does too.
            if ((TheVariables.Fmt > 1) || ((TheVariables.TypeB & 0x1e) != 0x0a)) if (FieldData == 0) FieldData = 1024;
            // For a non-negative Fmt, bit 0x02 set means Fmt is above 1, so the substitution above
            // has already applied. A raw 0 gives 1024 * 32 = 32768, and a raw 1 gives 32.
            if ((TheVariables.Fmt & 0x02) != 0)
            {
                TheVariables.hasPayload = true;
                TheVariables.payloadLength = FieldData * 32;
            }
        }
        /// <summary>
        /// Negation of Layer0Elem3Elem15's condition. Fmt 2 qualifies whatever TypeB is, while Fmt
        /// 0 with TypeB 0x0a does not.
        /// </summary>
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool retVal = true;
            retVal = retVal && !((TheVariables.Fmt < 2 && (TheVariables.TypeB & 0x0a) == 0x0a) || ((TheVariables.Fmt == 1) && ((TheVariables.TypeB & 0x10) == 0x10)));
            return retVal;
        }
        protected override string ExecuteCheck(int DataLeft)
        {
            string retVal = "";
            // Only TypeB 0x2, 0x04 and 0x05 are checked. For them any value other than 1 adds the
            // message; other TypeB values accept anything.
            if (TheVariables.TypeB == 0x2 || TheVariables.TypeB == 0x04 || TheVariables.TypeB == 0x05) if (FieldData != 1) retVal += "Length field I/O and Config Requests must be 1\n";
            return retVal;
        }
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            UInt16 retVal = 65535;
            return retVal;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 10, shared with Layer0Elem3Elem15.
            int retVal = 10;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 111 and the trailing 2 must match the values Load passes.
            SaveGeneric(packetWriter, 111, FieldData, 2);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 111, ref FieldData, 2);
            return retVal;
        }
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863212;
            thisPointer.Name = "Length";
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
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
            retVal.FieldType = ProtocolInterface.FieldTypes.Integer;
            retVal.Variability = ProtocolInterface.FieldVariability.Fixed;
            int tableCounter = 0;
            // Describes a 10-bit integer with a range of -512 to 511, displayable as BIN, HEX or
            // DEC.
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
            ElementList.Add("Length", this);
        }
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
        /// For Length 10, bit i of the output is bit (9 - i) of FieldData. A value of 1024 set by
        /// ExecuteActions has only bit 10 set, so all ten output bytes come out 0.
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
        /// Reads the low bit of each byte into FieldData, highest position first. No 1024
        /// substitution happens here, so an input of all 0 bits stays 0.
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
            get { return 8473285500738863212; }
        }
    }
}
