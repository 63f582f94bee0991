/*
 * Handles a 2-bit unsigned field registered as "Reserved" whose only rule is that it be zero.
 * ExecuteCheck reports any other value, while decoding still accepts it and changes no shared
 * state. Execute hands FieldData by reference to the base ExecuteMain, and the display, search,
 * save and bit-array members then all work from that one stored value. The display, search and
 * bit-array members return null, false or an empty result when DataValid is false.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem14 : Field
    {
        protected uint FieldData = 0;
        public Layer0Elem3Elem14(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.DEC; }
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) { }
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool retVal = true;
            return retVal;
        }
        /// <summary>
        /// Messages are appended with a trailing newline, so several problems can stack in one
        /// string. Here 1, 2 or 3 each produce the single "Reserved not 0" line, and 0 produces an
        /// empty string, which means no error.
        /// </summary>
        protected override string ExecuteCheck(int DataLeft)
        {
            string retVal = "";
            if (FieldData != 0) retVal += "Reserved not 0\n";
            return retVal;
        }
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            UInt16 retVal = 65535;
            return retVal;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            int retVal = 2;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 109 must match the one Load passes, together with the trailing 1.
            SaveGeneric(packetWriter, 109, FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 109, ref FieldData, 1);
            return retVal;
        }
        /// <summary>
        /// Returns only a type of Empty for invalid data. Otherwise the ID set here duplicates the
        /// ID property, and the two must change together.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863210;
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
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
            retVal.FieldType = ProtocolInterface.FieldTypes.Num;
            retVal.Variability = ProtocolInterface.FieldVariability.Fixed;
            int tableCounter = 0;
            // Length is reported as at least 2 even when the stored Length is smaller, and the
            // range as 0 to 2^2 - 1 = 3.
            retVal.Length = Math.Max((ushort)Length, (ushort)2);
            tableCounter++;
            retVal.MinValue = 0;
            retVal.MaxValue = (UInt64)Math.Pow(2, 2) - 1;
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
        /// Value and Sign combine into a signed Int64. Value 1 with Sign 1 makes LE true for stored
        /// 0 and 1, and LT true only for 0. Non-UInt64 values and invalid data never match.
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
                    else if ((Int64)FieldData == value) return true;
                    break;
                case ProtocolInterface.SearchType.LE:
                    if ((Int64)FieldData <= value) return true;
                    break;
                case ProtocolInterface.SearchType.LT:
                    if ((Int64)FieldData < value) return true;
                    break;
                case ProtocolInterface.SearchType.GE:
                    if ((Int64)FieldData >= value) return true;
                    break;
                case ProtocolInterface.SearchType.GT:
                    if ((Int64)FieldData > value) return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Writes bits most significant first, one per byte; FieldData 1 with Length 2 gives {0,
        /// 1}.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!DataValid) return new byte[0];
            byte[] retVal = new byte[Length];
            for (int i = 0; i < Length; i++) retVal[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
            return retVal;
        }
        /// <summary>
        /// With no stored mask, a new zeroed array of Length entries is returned, so the result is
        /// never null while data is valid.
        /// </summary>
        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid) return new byte[0];
            if (Mask == null) return new byte[Length];
            return Mask;
        }
        /// <summary>
        /// Rebuilds FieldData from the low bit of each byte. With Length 2, {1, 0, 1} uses only the
        /// first two entries, gives 2, and leaves i at 2.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= ((uint)(Data[i] & 0x01) << (Length - i - 1));
            // Math.Max cannot exceed Length here, since the loop bounds i by Length.
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
        /// <summary>
        /// Same number as the ID given to GetVisual's transport.
        /// </summary>
        public override UInt64 ID
        {
            get { return 8473285500738863210; }
        }
    }
}
