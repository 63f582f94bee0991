using System;
using System.IO;

using gf = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using DataTransport = Agilent.BRARENIA.ALDEREL.DataTransport;
using FieldInformation = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Eight-bit start symbol that opens every layer-0 element; its value decides the packet kind
    /// through the Check classes.
    /// </summary>
    public class Layer0Elem0 : Field
    {
        protected UInt32 FieldData = 0;

        public Layer0Elem0(Variables theVariables) : base(theVariables)
        {
            displayType = ProtocolInterface.DisplayTypes.BIN;
        }

        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            // A COM with exactly 248 bits left after it is taken as a training sequence; any other
            // length or symbol clears isTS, so stale state from an earlier packet is not carried
            // over.
            if (DataLeft == 248 && FieldData == 188)
                TheVariables.isTS = true;
            else
                TheVariables.isTS = false;
        }

        protected override bool ExecuteConditions(int DataLeft)
        {
            bool ExpectedDataExists = true;
            return ExpectedDataExists;
        }

        protected override string ExecuteCheck(int DataLeft)
        {
            string Error = "";
            return Error;
        }

        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            // The order matters only for side effects: each Check that matches sets shared flags,
            // and the first match stops the rest from running. The returned numbers are the
            // ValueIDs used by GetVisual, GetValue and the known value list.
            if (Layer0Elem0Value1.Check(FieldData, TheVariables)) return 3;
            else if (Layer0Elem0Value2.Check(FieldData, TheVariables)) return 4;
            else if (Layer0Elem0Value3.Check(FieldData, TheVariables)) return 5;
            else
            {
                // DisableCheck suppresses the message but still returns the no-match ValueID
                // 0xFFFF.
                if (!DisableCheck) Error = Error + "Invalid Value";
                return 0xFFFF;
            }
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            int length = 8;
            return length;
        }

        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 2 with one stored byte; Load must match it.
            SaveGeneric(packetWriter, 2, FieldData, 1);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 2, ref FieldData, 1);
        }

        public override DataTransport GetVisual()
        {
            DataTransport DT = new DataTransport();

            if (!DataValid)
            {
                DT.TransportType = DataTransport.TransportTypes.NO_DATA;
                return DT;
            }

            DT.ID = ID;
            DT.Name = "StartTag";
            DT.Description = "";
            DT.TransportType = DataTransport.TransportTypes.SINGLE;
            DT.Error = Error;
            DT.Value = gf.StringFromField(FieldData, Length, Mask, displayType);
            DT.ValueDescription = "";

            switch (ValueID)
            {
                case 3: DT.ValueDescription = "COM"; break;
                case 4: DT.ValueDescription = "STP"; break;
                case 5: DT.ValueDescription = "SDP"; break;
                default: break;
            }

            // A symbol name replaces the number only when no bit is masked, because a masked value
            // may not really be that symbol.
            bool ZeroMask = true;
            if(Mask!=null)
                for (int ii = 0; ii < Mask.Length; ii++)
                    ZeroMask &= Mask[ii] == 0;
            if (ZeroMask && ValueID != 0xFFFF) DT.Value = DT.ValueDescription;

            // The name has moved into Value, so the description is cleared to avoid showing it
            // twice.
            DT.ValueDescription = "";
            DT.ChildElems = null;
            return DT;
        }

        public override string GetValue()
        {
            if (DataValid)
            {
                bool ZeroMask = true;
                if (Mask != null)
                    for (int ii = 0; ii < Mask.Length; ii++)
                        ZeroMask &= Mask[ii] == 0;
                if (ZeroMask && ValueID != 0xFFFF)
                {
                    switch (ValueID)
                    {
                        case 3: return "COM";
                        case 4: return "STP";
                        case 5: return "SDP";
                        default: break;
                    }
                }
                return gf.StringFromField(FieldData, Length, Mask, displayType);                                 
            }
            return null;
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (!DataValid) return null;
            return gf.StringFromField(FieldData, Length, Mask, dt);
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            FieldInformation FI = new FieldInformation();
            FI.FieldType = ProtocolInterface.FieldTypes.ENUM;
            FI.Variability = ProtocolInterface.FieldVariability.FIXED;
            int ii = 0;

            // Reports at least 8 bits even before any data is decoded.
            FI.Length = Math.Max((UInt16)Length, (UInt16)8); ii++;
            FI.MinValue = 0; FI.MaxValue = (ulong)Math.Pow(2, 8) - 1;
            FI.KnownValues = new FieldInformation.KnownValueType[3];
            // These value/ID pairs must agree with the Check classes and the ExecuteValue return
            // numbers.
            FI.KnownValues[0] = new FieldInformation.KnownValueType("COM", 188, (UInt16)3, FI.Length);
            FI.KnownValues[1] = new FieldInformation.KnownValueType("STP", 251, (UInt16)4, FI.Length);
            FI.KnownValues[2] = new FieldInformation.KnownValueType("SDP", 92, (UInt16)5, FI.Length);
            FI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BIN };
            return FI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("StartTag", this);
        }

        //Search, when looking at this item only
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (!DataValid) return false;
            if (!(cond.Value is ulong)) return false;

            // Signed compare so a negative search value (Sign -1) is handled; an unsigned compare
            // would make such a value look very large.
            long val = (long)(ulong)cond.Value * cond.Sign;
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EQUAL:
                    // ValueID 0xFFFF means "compare by number"; otherwise it matches by symbol ID.
                    if (cond.ValueID == 0xFFFF)
                    {
                        if ((long)FieldData == val) return true;
                    }
                    else if (cond.ValueID == ValueID) return true;
                    break;
                case ProtocolInterface.SearchType.LT_OR_EQUAL:
                    if ((long)FieldData <= val) return true;
                    break;
                case ProtocolInterface.SearchType.LT:
                    if ((long)FieldData < val) return true;
                    break;
                case ProtocolInterface.SearchType.GT_OR_EQUAL:
                    if ((long)FieldData >= val) return true;
                    break;
                case ProtocolInterface.SearchType.GT:
                    if ((long)FieldData > val) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Emits Length bits with the most significant bit first, one 0/1 per byte.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!DataValid) return new byte[0];            
            byte[] Data = new byte[Length];
            for (int idx = 0; (ushort)idx < Length; idx++)
                Data[idx] = (byte)(FieldData >> (ushort)(Length - (ushort)1 - idx) & (UInt32)1);
            return Data;
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid) return new byte[0];
            if (Mask == null) return new byte[Length];
            return Mask;
        }

        /// <summary>
        /// Only overwrites a field that is already decoded, because Length comes from decoding.
        /// Shorter input fills only the top bits and leaves the rest 0, e.g. 3 bits of an 8-bit
        /// field set bits 7..5.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;

            FieldData = 0;
            var I = 0;
            for (; I < Length && I < Data.Length; I++)
                FieldData |= ((UInt32)(Data[I] & 1) << Length - I - 1);

            Mask = new byte[Math.Max(I, Length)];
            SetValueGeneric(mask, I);
        }

        public override UInt64 ID
        {
            get { return 8473285500738863106; }
        }
    }
}
