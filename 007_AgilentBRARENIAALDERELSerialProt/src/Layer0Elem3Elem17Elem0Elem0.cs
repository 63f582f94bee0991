/*
 * Decodes an 8-bit unsigned field named "Bus Number (Requester)" and starts building
 * TheVariables.ReqID from it by placing the value in bits 8 to 15. ExecuteActions assigns ReqID
 * outright, so this field must act before Layer0Elem3Elem17Elem0Elem1, which ORs its own bits into
 * the same variable; the reverse order would wipe those bits. FieldData, filled through the base
 * ExecuteMain, drives display, search, save and bit-array conversion, and nothing is checked.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem0Elem0 : Field
    {
        protected uint FieldData = 0;
        /// <summary>
        /// BIN is the default display, so GetVisual and GetValue() show the number as bits.
        /// </summary>
        public Layer0Elem3Elem17Elem0Elem0(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.BIN; }
        /// <summary>
        /// Assignment, not OR, discards any earlier ReqID. FieldData 0x12 gives 0x12 &lt;&lt; 8 =
        /// 0x1200, and an 8-bit value shifted by 8 fits the UInt16 cast.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) { TheVariables.ReqID = (UInt16)(FieldData << 8); }
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool retVal = true;
            return retVal;
        }
        protected override string ExecuteCheck(int DataLeft)
        {
            string retVal = "";
            return retVal;
        }
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            UInt16 retVal = 65535;
            return retVal;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 8, matching GetFieldType's maximum of 2^8 - 1 = 255.
            int retVal = 8;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 114 and the trailing 1 must match the values Load passes.
            SaveGeneric(packetWriter, 114, FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 114, ref FieldData, 1);
            return retVal;
        }
        /// <summary>
        /// Returns an Empty transport when data is invalid. Otherwise it returns a leaf node whose
        /// ID duplicates the ID property.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863215;
            thisPointer.Name = "Bus Number (Requester)";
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
            retVal.Length = Math.Max((ushort)Length, (ushort)8);
            tableCounter++;
            retVal.MinValue = 0;
            retVal.MaxValue = (UInt64)Math.Pow(2, 8) - 1;
            retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3];
            retVal.SupportedDisplayTypes[0] = ProtocolInterface.DisplayTypes.BIN;
            retVal.SupportedDisplayTypes[1] = ProtocolInterface.DisplayTypes.HEX;
            retVal.SupportedDisplayTypes[2] = ProtocolInterface.DisplayTypes.DEC;
            return retVal;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Bus Number (Requester)", this);
        }
        /// <summary>
        /// Value 255 with Sign 1 makes LE true for every stored value from 0 to 255. A Value that
        /// is not a UInt64 never matches.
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
        /// With Length 8, FieldData 0x12 (binary 00010010) becomes {0,0,0,1,0,0,1,0}.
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
        /// Inverse of CreateBitStream: the low bit of each byte is placed at position Length - i -
        /// 1. With Length 8, {1,1} sets only the top two bits, giving 192, and i = 2 goes to
        /// SetValueGeneric; the mask still gets Length entries.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= ((uint)(Data[i] & 0x01) << (Length - i - 1));
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
        public override UInt64 ID
        {
            get { return 8473285500738863215; }
        }
    }
}
