/*
 * Decodes, shows, searches, saves and re-encodes a single 2-bit unsigned value registered under
 * the name "Attr". It checks nothing and leaves the shared Variables untouched. Execute passes
 * FieldData by reference to the base ExecuteMain, so whatever that routine stores there is the
 * value GetVisual, GetValue, Search, Save and CreateBitStream later read. CreateBitStream and
 * SetValue translate between FieldData and an array holding one bit per byte, most significant bit
 * first, and both bail out when DataValid is false.
 */
using System;
using Agilent.BRARENIA.ALDEREL;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem13 : Field
    {
        /// <summary>
        /// Unsigned storage for the bits; Search casts it to Int64 so it can be compared with a
        /// signed search value.
        /// </summary>
        protected uint FieldData = 0;
        public Layer0Elem3Elem13(Variables theVariables) : base(theVariables) { displayType = ProtocolInterface.DisplayTypes.DEC; }
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) { }
        /// <summary>
        /// Always true, so the field's presence does not depend on any state in Variables.
        /// </summary>
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool retVal = true;
            return retVal;
        }
        /// <summary>
        /// An empty string means no error, so every value from 0 to 3 is accepted.
        /// </summary>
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
            // Fixed width of 2, in step with the 2 that GetFieldType uses for Length and for the
            // maximum 2^2 - 1 = 3.
            int retVal = 2;
            return retVal;
        }
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 108 and the trailing 1 recur in Load; keep the two calls in step so saved data
            // matches what Load asks for.
            SaveGeneric(packetWriter, 108, FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref short type)
        {
            bool retVal = LoadGeneric(packetReader, ref type, 108, ref FieldData, 1);
            return retVal;
        }
        /// <summary>
        /// An invalid field yields a transport marked Empty with nothing else set. A valid one is a
        /// leaf (ChildElems null) whose ID must equal the ID property and whose Value uses the
        /// default DEC format.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport thisPointer = new DataTransport();
            if (!DataValid) { thisPointer.TransportType = DataTransport.TransportTypes.Empty; return thisPointer; }
            thisPointer.ID = 8473285500738863209;
            thisPointer.Name = "Attr";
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
        /// Reports at least 2 bits even if Length is smaller, an unsigned range of 0 to 3, and BIN,
        /// HEX and DEC as display choices.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
            retVal.FieldType = ProtocolInterface.FieldTypes.Num;
            retVal.Variability = ProtocolInterface.FieldVariability.Fixed;
            int tableCounter = 0;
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
            ElementList.Add("Attr", this);
        }
        /// <summary>
        /// The search value is the UInt64 magnitude times cond.Sign, so Value 3 with Sign -1
        /// becomes -3 and any stored value passes GE or GT. A Value that is not a UInt64 never
        /// matches, and neither does invalid data. For EQ, a cond.ValueID other than 65535 compares
        /// value IDs instead of data, and an unlisted search type falls through to false.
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
        /// Bit i of the output is bit (Length - i - 1) of FieldData. With Length 2 and FieldData 2,
        /// i=0 gives (2&gt;&gt;1)&amp;1 = 1 and i=1 gives (2&gt;&gt;0)&amp;1 = 0, so the result is
        /// {1, 0}.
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
        /// Inverse of CreateBitStream, reading only the low bit of each byte, so {1, 1} rebuilds 3.
        /// A Data array shorter than Length fills only the high bits and leaves the rest 0. The
        /// count of bits taken, i, is handed to SetValueGeneric.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;
            FieldData = 0;
            int i = 0;
            for (; i < Length && i < Data.Length; i++)
                FieldData |= ((uint)(Data[i] & 0x01) << (Length - i - 1));
            // The loop stops at Length, so i never exceeds it and the new mask always has Length
            // entries.
            Mask = new byte[Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
        public override UInt64 ID
        {
            get { return 8473285500738863209; }
        }
    }
}
