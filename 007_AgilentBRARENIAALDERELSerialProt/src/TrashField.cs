using System;
using System.Text.RegularExpressions;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{

    /// <summary>
    /// Gathers every bit left after the other fields have run, one bit per input byte, and packs it
    /// into bytes so it can be shown and saved as a single value.
    /// </summary>
    public class TrashField : Field
    {
        protected byte[] FieldData = null;

        public TrashField(Variables theVariables) : base(theVariables)
        {
            displayType = ProtocolInterface.DisplayTypes.HEX;
        }

        /// <summary>
        /// Takes everything from DataPtr to the end of Data, so this field must run last; DataPtr
        /// always ends at Data.Length.
        /// </summary>
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            //Nothing left to consume
            if (Data.Length <= DataPtr) return true;

            // Each Data entry is one bit, so Length counts bits.
            Length = Data.Length - DataPtr;
            Mask = new byte[Length];
            // The mask is copied from the same offset as the data, so it must be at least as long
            // as Data when it is given.
            if (mask != null) Array.Copy(mask, DataPtr, Mask, 0, Length);

            int LocalDataPtr;
            // One byte per started group of eight bits, e.g. 13 bits need 2 bytes.
            int FieldDataLimit = (int)Math.Ceiling(((double)Length) / 8);
            FieldData = new byte[FieldDataLimit];
            int FieldDataPtr = 0;

            // The Length % 8 leftover bits go into the first byte, right-aligned, so the last
            // eight bits fill the last byte exactly. With 13 bits, bits 0..4 become the low five
            // bits of byte 0 and bits 5..12 become byte 1.
            for (LocalDataPtr = 0; LocalDataPtr < Length % 8; LocalDataPtr++)
            {
                FieldData[FieldDataPtr] = (byte)((FieldData[FieldDataPtr] << 1) + Data[DataPtr]);
                DataPtr = DataPtr + 1;
            }
            // Skip the partial first byte only when there was one; with a multiple of eight bits,
            // byte 0 is filled by the loop below.
            if (Length % 8 > 0) FieldDataPtr++;

            for (; FieldDataPtr < FieldDataLimit; FieldDataPtr++)
            {
                // Each input byte is added as a bit, so this relies on it holding only 0 or 1; any
                // other value spills into nearby bit positions.
                FieldData[FieldDataPtr] = (byte)((Data[DataPtr + 0] << 7) +
                    (Data[DataPtr + 1] << 6) + (Data[DataPtr + 2] << 5) + (Data[DataPtr + 3] << 4) +
                    (Data[DataPtr + 4] << 3) + (Data[DataPtr + 5] << 2) + (Data[DataPtr + 6] << 1) + Data[DataPtr + 7]);
                DataPtr = DataPtr + 8;
            }
            DataValid = true; Error = "";
            return true;
        }

        public override void Save(Stream packetWriter)
        {
            // 32767 is the type tag written with the data; Load must use the same tag to read it
            // back.
            SaveGeneric(packetWriter, 32767, FieldData);
        }
        public override bool Load(Stream PacketReader, ref short Type)
        {
            return LoadGeneric(PacketReader, ref Type, 32767, ref FieldData);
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
            DT.Name = "Unconsumed data"; DT.Description = "";
            DT.TransportType = DataTransport.TransportTypes.SINGLE;

            DT.Error = "";
            DT.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            DT.ValueDescription = "";
            DT.ChildElems = null;
            return DT;
        }

        public override string GetValue()
        {
            if (!DataValid) return null; else
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        }
        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (!DataValid) return null;
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation FI = new ProtocolInterface.FieldInformation();
            FI.FieldType = ProtocolInterface.FieldTypes.OTHER;
            FI.Variability = ProtocolInterface.FieldVariability.VARIABLE;
            FI.Length = (ushort)Math.Max(Length, 0);
            // Counts whole bytes only, e.g. 13 bits gives 1.
            FI.MinValue = 0; FI.MaxValue = (ulong)(Length / 8);
            FI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.BIN };
            return FI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Unconsumed data", this);
        }

        //Search, when looking at this item only
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (!DataValid) return false;

            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EQUAL:
                    // The hex text carries a "0x" prefix, so the searched value is given without
                    // it.
                    if (GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) == "0x" + (string)cond.Value) return true;
                    break;
                case ProtocolInterface.SearchType.STRINGMATCH:
                    // The searched value is used as a regular expression anchored at the start,
                    // with an optional "0x" prefix.
                    if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), "^(0x)?" + (string)cond.Value)) return true;
                    break;
                case ProtocolInterface.SearchType.STRINGMATCH2:
                    // Anchored at the end of the text.
                    if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), (string)cond.Value + "$")) return true;
                    break;
                case ProtocolInterface.SearchType.CONTAINED:
                    if (Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType), (string)cond.Value)) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Reverses Execute: bits are taken from the right-aligned partial first byte, then whole
        /// bytes from the most significant bit down, one 0/1 per output byte.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!DataValid) return new byte[0];

            byte[] Data = new byte[Length];
            int count;

            int I1 = 0; int I2; int DataPtr = 0;
            for (count = 0; count < Length % 8; count++)
            {
                // With 13 bits, count 0..4 reads bits 4..0 of byte 0.
                Data[DataPtr] = (byte)(FieldData[I1] >> (I2 = Length % 8 - 1 - count) & 1);
                DataPtr++;
            }
            if (Length % 8 > 0) I1++;

            for (int limit = (int)Math.Ceiling(((double)Length) / 8); I1 < limit; I1++)
            {
                for (I2 = 7; I2 >= 0; I2--)
                {
                    Data[DataPtr] = (byte)(FieldData[I1] >> I2 & 1);
                    DataPtr++;
                }
            }

            return Data;
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!DataValid) return new byte[0];
            // An empty mask stands for all zeros, one entry per bit.
            if (Mask == null) return new byte[Length];
            return Mask;
        }

        /// <summary>
        /// Unlike Execute, each input byte is masked to its lowest bit, so values other than 0/1
        /// cannot spill into other bits. Empty input marks the field invalid and leaves the rest
        /// untouched.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            Length = Data.Length;
            DataValid = Length > 0;
            if (!DataValid) return;

            int I;
            int length = (int)Math.Ceiling(((double)Length) / 8);
            FieldData = new byte[length];
            int count1 = 0;

            for (I = 0; I < Length % 8; I++)
                FieldData[count1] = (byte)((FieldData[count1] << 1) | (byte)(Data[I] & (byte)1));
            if (Length % 8 > 0) count1++;
            for (; count1 < length; count1++)
            {
                FieldData[count1] =
                    (byte)(((Data[I + 0] & (byte)1) << 7) |
                    ((Data[I + 1] & (byte)1) << 6) |
                    ((Data[I + 2] & (byte)1) << 5) |
                    ((Data[I + 3] & (byte)1) << 4) |
                    ((Data[I + 4] & (byte)1) << 3) |
                    ((Data[I + 5] & (byte)1) << 2) |
                    ((Data[I + 6] & (byte)1) << 1) |
                    ((Data[I + 7] & (byte)1)));
                I += 8;
            }

            Mask = new byte[Math.Max(I, Length)];
            SetValueGeneric(mask, I);
        }

        public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
        {
            // ulong.MaxValue works as a wildcard that reaches every field.
            if (fieldID != ID && fieldID != ulong.MaxValue) return;
            // An empty value leaves the field unchanged instead of clearing it.
            if (value.Length > 0) SetValue(value, mask);
        }

        public override ulong ID { get { return 8473285500738928639; } }
    }

}
