/*
 * Decodes the two-bit "Fmt" field and maps raw values 0 to 3 to value IDs 0x43 to 70 through the
 * four Layer0Elem3Elem2Value checks. Its actions store the raw value in TheVariables.Fmt along
 * with PacketType 8, and the Layer0Elem3Elem3Value checks read that Fmt, so they see it only after
 * this field has run. GetVisual and GetValue show header text for a known ID instead of the bits,
 * but only when no mask byte is set. Search, bit stream, mask, save and load work on the same
 * stored uint as in the other fields.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem2 : Field
    {
        protected uint FieldData = 0;

        public Layer0Elem3Elem2(Variables theVariables) : base(theVariables)
        {
            displayType = ProtocolInterface.DisplayTypes.Binary;
        }

        protected override void ExecuteActions(Byte[] Data, ref UInt32 DataPtr, long DataLeft)
        {
            // Shared state for later decoding. PacketType becomes 8 and Fmt takes the raw bits,
            // which the Layer0Elem3Elem3Value checks compare against 1 and 3.
            TheVariables.PacketType = 8;
            TheVariables.Fmt = FieldData;
        }

        protected override bool ExecuteConditions(long DataLeft)
        {
            bool condition = true;
            return condition;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
            string check = "";
            return check;
        }

        protected override UInt16 ExecuteValue(ref string Error, Boolean DisableCheck)
        {
            // The checks run in order and the first match wins. Raw values 0, 1, 2 and 3 give IDs
            // 0x43, 0x44, 0x45 and 70 (0x46).
            if (Layer0Elem3Elem2Value1.Check(FieldData, TheVariables))
            {
                return 0x43;
            }
            if (Layer0Elem3Elem2Value2.Check(FieldData, TheVariables))
            {
                return 0x44;
            }
            if (Layer0Elem3Elem2Value3.Check(FieldData, TheVariables))
            {
                return 0x45;
            }
            if (Layer0Elem3Elem2Value4.Check(FieldData, TheVariables))
            {
                return 70;
            }
            // A value outside 0 to 3 ends here. With DisableCheck set, the error text is skipped
            // but 0xffff is still returned.
            if (!DisableCheck)
            {
                Error = Error + "Invalid Value";
            }
            return 0xffff;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The width is two bits, enough for the four known values.
            return 2;
        }

        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
            // The last argument is true here; the other fields in this set, which have no value
            // table, pass false.
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
        }

        public override void Save(Stream packetWriter)
        {
            // Keep these constants equal to the ones in Load: 0x42 and 1.
            SaveGeneric(packetWriter, 0x42, FieldData, 1);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 0x42, ref FieldData, 1);
        }

        public override DataTransport GetVisual()
        {
            DataTransport transport = new DataTransport();
            if (!DataValid)
            {
                transport.TransportType = DataTransport.TransportTypes.SubSymbol;
            }
            else
            {
                // isZero starts true, so a null or empty Mask counts as all zero.
                bool isZero = true;
                transport.ID = 8473285500738797632uL;
                transport.Name = "Fmt";
                transport.Description = "";
                transport.TransportType = DataTransport.TransportTypes.Symbol;
                transport.Error = Error;
                transport.Value = GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, displayType);
                transport.ValueDescription = "";
                // ValueDescription is filled here only so it can be moved into Value below; it is
                // cleared again before returning.
                switch (ValueID)
                {
                    case 0x43:
                        transport.ValueDescription = "3DW header, no data";
                        break;

                    case 0x44:
                        transport.ValueDescription = "4DW header, no data";
                        break;

                    case 0x45:
                        transport.ValueDescription = "3DW header, with data";
                        break;

                    case 70:
                        transport.ValueDescription = "4DW header, with data";
                        break;
                }
                if ((Mask != null) && (Mask.Length > 0))
                {
                    foreach (byte b in Mask)
                    {
                        isZero &= b == 0;
                    }
                }
                // For example, FieldData 2 with no mask bits set gives ValueID 0x45 and Value "3DW
                // header, with data". Any nonzero mask byte keeps the bit string from
                // StringFromField.
                if (isZero && (ValueID != 0xffff))
                {
                    transport.Value = transport.ValueDescription;
                }
                transport.ValueDescription = "";
                transport.ChildElems = null;
            }
            return transport;
        }

        public override string GetValue()
        {
            if (DataValid)
            {
                bool isZero = true;
                if ((Mask != null) && (Mask.Length > 0))
                {
                    foreach (byte b in Mask)
                    {
                        isZero &= b == 0;
                    }
                }
                // This uses the same rule as GetVisual: header text only for a known ID with an
                // all-zero mask, otherwise the bits in displayType.
                if (isZero && (ValueID != 0xffff))
                {
                    switch (ValueID)
                    {
                        case 0x43:
                            return "3DW header, no data";

                        case 0x44:
                            return "4DW header, no data";

                        case 0x45:
                            return "3DW header, with data";

                        case 70:
                            return "4DW header, with data";
                    }
                }
                return GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, displayType);
            }
            return null;
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            // This overload never substitutes header text; it always formats the bits in dt.
            return DataValid ? GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, dt) : null;
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation type = new ProtocolInterface.FieldInformation();
            type.FieldType = ProtocolInterface.FieldTypes.Bin;
            // Marked Constant where the other fields are Computed. The range runs from 0 to 2^2 -
            // 1 = 3.
            type.Variability = ProtocolInterface.FieldVariability.Constant;
            type.Length = Math.Max((ushort) Length, (ushort) 2);
            type.MinValue = 0L;
            type.MaxValue = (ulong) (Math.Pow(2, 2.0) - 1.0);
            // These entries repeat ExecuteValue's table: text, raw value, ID and length. Keep them
            // in step with it and with the switches in GetVisual and GetValue.
            type.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[] { 
                new ProtocolInterface.FieldInformation.KnownValueType("3DW header, no data", 0, 0x43, type.Length), new ProtocolInterface.FieldInformation.KnownValueType("4DW header, no data", 1, 0x44, type.Length), new ProtocolInterface.FieldInformation.KnownValueType("3DW header, with data", 2, 0x45, type.Length), new ProtocolInterface.FieldInformation.KnownValueType("4DW header, with data", 3, 70, type.Length)
             };
            ProtocolInterface.DisplayTypes[] types1 = new ProtocolInterface.DisplayTypes[3];
            types1[1] = ProtocolInterface.DisplayTypes.Hex;
            types1[2] = ProtocolInterface.DisplayTypes.Binary;
            type.SupportedDisplayTypes = types1;
            return type;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Fmt", this);
        }

        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (!DataValid)
            {
                return false;
            }
            if (!(cond.Value is ulong))
            {
                return false;
            }
            // The sign is applied, so a negative search value compares below every stored value.
            long num = ((long) (ulong) cond.Value) * cond.Sign;
            switch (cond.Type)
            {
                // For a non-0xffff ValueID the match goes by ID, so searching for ID 0x44 finds
                // raw value 1.
                case ProtocolInterface.SearchType.EqualVal:
                    if (cond.ValueID == 0xffff)
                    {
                        if (FieldData == num)
                        {
                            return true;
                        }
                    }
                    else if (cond.ValueID == ValueID)
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.SmallEqual:
                    if (FieldData <= num)
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.Smaller:
                    if (FieldData < num)
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.GreaterEqual:
                    if (FieldData >= num)
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.Greater:
                    if (FieldData > num)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        public override Byte[] CreateBitStream(Byte[] payload)
        {
            if (!DataValid)
            {
                return new Byte[0];
            }
            Byte[] buffer1 = new Byte[Length];
            for (int num1 = 0; num1 < Length; num1++)
            {
                // FieldData 2 with Length 2 gives the bytes 1, 0.
                buffer1[num1] = (Byte)(FieldData >> (Length - num1 - 1) & 1);
            }
            return buffer1;
        }

        public override Byte[] GetMask(Byte[] payloadMask)
        {
            if (!DataValid)
            {
                return new Byte[0];
            }
            if (Mask == null)
            {
                return new Byte[Length];
            }
            return Mask;
        }

        public override void SetValue(Byte[] Data, Byte[] mask)
        {
            if (DataValid)
            {
                FieldData = 0;
                int num = 0;
                while ((num < Length) && (num < Data.Length))
                {
                    // Data[0] supplies the high bit: a single byte 1 gives FieldData 2, and Data
                    // {1, 1} gives 3.
                    FieldData |= (uint) ((Data[num] & 1) << ((Length - num) - 1));
                    num++;
                }
                int num2 = Math.Max(num, Length);
                Mask = new Byte[num2];
                SetValueGeneric(mask, num);
            }
        }

        /// <summary>
        /// This ID matches the one GetVisual reports.
        /// </summary>
        public override ulong ID
        {
            get
            {
                return 8473285500738797632uL;
            }
        }
    }
}
