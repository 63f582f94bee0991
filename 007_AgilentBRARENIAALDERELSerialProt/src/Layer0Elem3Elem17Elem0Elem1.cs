/*
 * Decodes a 5-bit unsigned field named "Device Number (Requester)" and ORs it into bits 3 to 7 of
 * TheVariables.ReqID, next to the bits set by Layer0Elem3Elem17Elem0Elem0. That class assigns
 * ReqID while this one only ORs, so this field's action has to come second for both parts to
 * survive. FieldData, stored through the base ExecuteMain, is shown, searched, saved and converted
 * to and from a one-bit-per-byte array.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem0Elem1 : Field
    {
        protected uint FieldData = 0;
        /// <summary>
        /// BIN is the default display for GetVisual and GetValue().
        /// </summary>
        public Layer0Elem3Elem17Elem0Elem1(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.BIN; }
        /// <summary>
        /// FieldData 0x1F shifts to 0xF8. After a bus value of 0x12 the result is 0x1200 | 0xF8 =
        /// 0x12F8, and bits 0 to 2 are left as they were.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) { TheVariables.ReqID |= (UInt16)(FieldData << 3); }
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
            // Fixed width of 5, so values run from 0 to 2^5 - 1 = 31, as GetFieldType states.
            int retVal = 5;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 115 and the trailing 1 must match the values Load passes.
            SaveGeneric(packetWriter, 115, FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 115, ref FieldData, 1);
            return retVal;
        }
        /// <summary>
        /// Returns an Empty transport for invalid data. Otherwise it returns a leaf node carrying
        /// the same ID as the ID property.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863216;
            thisPointer.Name = "Device Number (Requester)";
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
            retVal.Length = Math.Max((ushort)Length, (ushort)5);
            tableCounter++;
            retVal.MinValue = 0;
            retVal.MaxValue = (UInt64)Math.Pow(2, 5) - 1;
            retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3];
            retVal.SupportedDisplayTypes[0] = ProtocolInterface.DisplayTypes.BIN;
            retVal.SupportedDisplayTypes[1] = ProtocolInterface.DisplayTypes.HEX;
            retVal.SupportedDisplayTypes[2] = ProtocolInterface.DisplayTypes.DEC;
            return retVal;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Device Number (Requester)", this);
        }
        /// <summary>
        /// GT with Value 31 and Sign 1 matches no value in the 5-bit range. With Sign -1 the bound
        /// is -31, so GT matches every stored value. For EQ, a cond.ValueID other than 65535
        /// switches the comparison to value IDs.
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
        /// With Length 5, FieldData 0x1F yields {1,1,1,1,1} and 6 yields {0,0,1,1,0}.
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
        /// A Data array longer than Length is cut off after Length bytes, so {0,0,1,1,0,1} rebuilds
        /// 6 and leaves i at 5.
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
            get { return 8473285500738863216; }
        }
    }
}
