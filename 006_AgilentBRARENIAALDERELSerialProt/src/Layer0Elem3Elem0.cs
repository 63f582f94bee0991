/*
 * Decodes a 16-bit unsigned field named "Sequence Number" and encodes it again. Execute passes the
 * uint to ExecuteMain, which uses the fixed length and the empty condition, check and value
 * overrides. Display, search, bit-stream and mask methods read the stored bits only when DataValid
 * is set. SetValue writes the bits back most significant first, and Save and Load share the
 * constants 0x40 and 2.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem0 : Field
    {
        /// <summary>
        /// Being unsigned, the stored value is compared with search values without any sign
        /// handling.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem3Elem0(Variables theVariables) : base(theVariables)
        {
            // Shown in the enum's default display type; hex and binary are offered as alternatives.
            displayType = default(ProtocolInterface.DisplayTypes);
        }

        /// <summary>
        /// Empty, so this field writes nothing into TheVariables, unlike the Fmt field.
        /// </summary>
        protected override void ExecuteActions(Byte[] Data, ref UInt32 DataPtr, long DataLeft)
        {
        }

        protected override bool ExecuteConditions(long DataLeft)
        {
            bool condition = true;
            return condition;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
            // No rule applies, so no error text is produced for any value.
            string check = "";
            return check;
        }

        protected override UInt16 ExecuteValue(ref string Error, Boolean DisableCheck)
        {
            // There is no value table, so the value ID is always 0xffff.
            return 0xffff;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The width is always 16 bits.
            return 16;
        }

        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
            // The false argument matches the other fields without a value table.
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Must stay in step with Load, which passes the same 0x40 and 2.
            SaveGeneric(packetWriter, 0x40, FieldData, 2);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 0x40, ref FieldData, 2);
        }

        public override DataTransport GetVisual()
        {
            DataTransport dataTransport = new DataTransport();
            // Only the SubSymbol type is set while the data is invalid.
            if (!DataValid)
            {
                dataTransport.TransportType = DataTransport.TransportTypes.SubSymbol;
            }
            else
            {
                dataTransport.ID = 8473285500738797630uL;
                dataTransport.Name = "Sequence Number";
                dataTransport.Description = "";
                dataTransport.TransportType = DataTransport.TransportTypes.Symbol;
                dataTransport.Error = Error;
                // The text is built from the stored bits, the stored Mask and the current
                // displayType.
                dataTransport.Value = GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, displayType);
                dataTransport.ValueDescription = "";
                dataTransport.ChildElems = null;
            }
            return dataTransport;
        }

        public override string GetValue()
        {
            if (DataValid)
            {
                string valueDescription = "";
                UInt16 uValueID = ValueID;
                return (valueDescription == "") ? GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, displayType) : (GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, displayType) + "(" + valueDescription + ")");
            }
            return null;
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            // This formats the bits in the requested type without changing displayType.
            return DataValid ? GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, dt) : null;
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation type = new ProtocolInterface.FieldInformation();
            // Unsigned decimal ranging from 0 to 2^16 - 1 = 65535; Length is never reported below
            // 16.
            type.FieldType = ProtocolInterface.FieldTypes.UnsDec;
            type.Variability = ProtocolInterface.FieldVariability.Computed;
            type.Length = Math.Max((ushort) Length, (ushort) 0x10);
            type.MinValue = 0L;
            type.MaxValue = (ulong) (Math.Pow(2, 16.0) - 1.0);
            // Slot 0 keeps the enum's default value, and slots 1 and 2 add hex and binary.
            ProtocolInterface.DisplayTypes[] types1 = new ProtocolInterface.DisplayTypes[3];
            types1[1] = ProtocolInterface.DisplayTypes.Hex;
            types1[2] = ProtocolInterface.DisplayTypes.Binary;
            type.SupportedDisplayTypes = types1;
            ProtocolInterface.FieldInformation information = type;
            return information;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Sequence Number", this);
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
            // Unlike the signed fields, cond.Sign is not applied here; the ulong is compared
            // directly with FieldData.
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EqualVal:
                    // 0xffff requests a raw-number match; any other ID is compared with this
                    // field's ValueID.
                    if (cond.ValueID == 0xffff)
                    {
                        if (FieldData == ((ulong) cond.Value))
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
                    if (FieldData <= ((ulong) cond.Value))
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.Smaller:
                    if (FieldData < ((ulong) cond.Value))
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.GreaterEqual:
                    if (FieldData >= ((ulong) cond.Value))
                    {
                        return true;
                    }
                    break;
                case ProtocolInterface.SearchType.Greater:
                    if (FieldData > ((ulong) cond.Value))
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
                // Bits are emitted most significant first: FieldData 5 with Length 16 gives
                // thirteen zero bytes followed by 1, 0, 1.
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
            // A missing mask is reported as Length zero bytes.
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
                    // Bit 0 of Data[0] becomes bit 15. A Data array shorter than 16 bytes sets
                    // only the top bits and leaves the rest zero.
                    FieldData |= (uint) ((Data[num] & 1) << ((Length - num) - 1));
                    num++;
                }
                // Because num is at most Length, the mask is always Length bytes.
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
                return 8473285500738797630uL;
            }
        }
    }
}
