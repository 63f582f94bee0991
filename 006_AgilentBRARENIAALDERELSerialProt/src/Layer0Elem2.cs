/*
 * Decodes a 16-bit field named "CRC" and encodes it again. Execute passes the backing Int32 to the
 * base ExecuteMain, which works through the length, condition, check and value overrides. The
 * display, search and bit-stream methods then read that stored value, and every one of them except
 * FillElementList returns an empty or null result until DataValid is set. CreateBitStream and
 * SetValue are inverses that use one byte per bit, most significant bit first. Save and Load use
 * the same pair of constants.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem2Elem4 : Field
    {
        /// <summary>
        /// Raw field bits. They are passed by reference to ExecuteMain and LoadGeneric and rebuilt
        /// by SetValue, and every getter reads them.
        /// </summary>
        protected Int32 FieldData = 0;

        public Layer0Elem2Elem4(Variables theVariables) : base(theVariables)
        {
            // Char is the default rendering; GetValue(dt) can still format the same bits in any
            // other display type.
            displayType = ProtocolInterface.DisplayTypes.Char;
        }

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
            string check = "";
            return check;
        }

        protected override UInt16 ExecuteValue(ref string Error, Boolean DisableCheck)
        {
            // This field has no table of known values, so the value ID is always 0xffff.
            return 0xffff;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The width is fixed at 16 bits whatever DataLeft or DataPtr hold.
            return 16;
        }

        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
            // The last argument is false here, as in the other fields without a value table; the
            // Fmt field passes true.
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Keep these constants in step with Load, which passes the same 62 and 4.
            SaveGeneric(packetWriter, 62, FieldData, 4);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 62, ref FieldData, 4);
        }

        public override DataTransport GetVisual()
        {
            DataTransport dataTransport = new DataTransport();
            // An invalid field produces only a SubSymbol transport, with no ID, name or value
            // filled in.
            if (!DataValid)
            {
                dataTransport.TransportType = DataTransport.TransportTypes.SubSymbol;
            }
            else
            {
                dataTransport.ID = 8473285500738797628uL;
                dataTransport.Name = "CRC";
                dataTransport.Description = "";
                dataTransport.TransportType = DataTransport.TransportTypes.Symbol;
                dataTransport.Error = Error;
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
            return DataValid ? GlobalFunctions.StringFromField((long) FieldData, (double) Length, Mask, dt) : null;
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation type = new ProtocolInterface.FieldInformation();
            // Reported as signed decimal: MinValue is -2^15 = -32768 and MaxValue is 2^15 - 1 =
            // 32767. Length is never reported below 16.
            type.FieldType = ProtocolInterface.FieldTypes.Dec;
            type.Variability = ProtocolInterface.FieldVariability.Computed;
            type.Length = Math.Max((ushort) Length, (ushort) 0x10);
            type.MinValue = (long) -Math.Pow(2, 15.0);
            type.MaxValue = (ulong) (Math.Pow(2, 15.0) - 1.0);
            // Slot 0 keeps the enum's default value, and slots 1 and 2 offer hex and binary.
            ProtocolInterface.DisplayTypes[] types1 = new ProtocolInterface.DisplayTypes[3];
            types1[1] = ProtocolInterface.DisplayTypes.Hex;
            types1[2] = ProtocolInterface.DisplayTypes.Binary;
            type.SupportedDisplayTypes = types1;
            ProtocolInterface.FieldInformation information = type;
            return information;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("CRC", this);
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
            // The search value arrives as an unsigned magnitude with a separate sign, so it is
            // rebuilt as a signed long. For example, Value 5 with Sign -1 becomes -5 before the
            // comparison.
            long num = ((long) (ulong) cond.Value) * cond.Sign;
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EqualVal:
                    // A ValueID of 0xffff means "match the raw number"; any other ID is compared
                    // with this field's known-value ID instead.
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
                // Each output byte holds one bit, most significant first. With Length 16 and
                // FieldData 0x8001, buffer1[0] and buffer1[15] are 1 and the other bytes are 0.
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
            // With no stored mask, an all-zero mask of Length bytes is returned, so every bit
            // counts as unmasked.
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
                    // Only bit 0 of each input byte is used, and Data[0] lands in the top bit. A
                    // 3-byte Data array fills bits 15 to 13 and leaves the lower bits zero.
                    FieldData |= (Data[num] & 1) << ((Length - num) - 1);
                    num++;
                }
                // num stops at Length, so the new mask is always exactly Length bytes long.
                int num2 = Math.Max(num, Length);
                Mask = new Byte[num2];
                // num tells SetValueGeneric how many bits were actually read from Data.
                SetValueGeneric(mask, num);
            }
        }

        /// <summary>
        /// This is the same ID that GetVisual puts on the transport.
        /// </summary>
        public override ulong ID
        {
            get
            {
                return 8473285500738797628uL;
            }
        }
    }
}
