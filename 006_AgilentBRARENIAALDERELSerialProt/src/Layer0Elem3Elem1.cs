/*
 * Decodes a one-bit field named "Reserved" that is expected to be zero; ExecuteCheck adds the text
 * "Reserved not 0" for any other value. Execute passes the stored uint to ExecuteMain, and the
 * getters, search and bit-stream methods read it only once DataValid is set. SetValue,
 * CreateBitStream and GetMask all work on a single byte per bit, and Save and Load share 0x41 and
 * 1.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{public class Layer0Elem3Elem1 : Field
    {
        /// <summary>
        /// Holds 0 or 1 when filled by SetValue, since only one bit is read.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem3Elem1(Variables theVariables) : base(theVariables)
        {
            // Binary suits a single bit and is the default rendering.
            displayType = ProtocolInterface.DisplayTypes.Binary;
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
            // Any nonzero value adds one line of error text, ended by a newline.
            if (FieldData != 0)
            {
                check += "Reserved not 0\n";
            }
            return check;
        }

        protected override UInt16 ExecuteValue(ref string Error, Boolean DisableCheck)
        {
            // There is no value table, so the value ID is always 0xffff.
            return 0xffff;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The width is exactly one bit.
            return 1;
        }

        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
            // The false argument matches the other fields that have no value table.
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter)
        {
            // Load uses the same 0x41 and 1, so change both together.
            SaveGeneric(packetWriter, 0x41, FieldData, 1);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 0x41, ref FieldData, 1);
        }

        public override DataTransport GetVisual()
        {
            DataTransport dataTransport = new DataTransport();
            // Invalid data yields just a SubSymbol transport.
            if (!DataValid)
            {
                dataTransport.TransportType = DataTransport.TransportTypes.SubSymbol;
            }
            else
            {
                dataTransport.ID = 8473285500738797631uL;
                dataTransport.Name = "Reserved";
                dataTransport.Description = "";
                dataTransport.TransportType = DataTransport.TransportTypes.Symbol;
                dataTransport.Error = Error;
                // The error text from ExecuteCheck reaches the display through Error, set just
                // above.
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
            // Binary type with a range of 0 to 2^1 - 1 = 1, and a reported length of at least 1.
            type.FieldType = ProtocolInterface.FieldTypes.Bin;
            type.Variability = ProtocolInterface.FieldVariability.Computed;
            type.Length = Math.Max((ushort) Length, (ushort) 1);
            type.MinValue = 0L;
            type.MaxValue = (ulong) (Math.Pow(2, 1.0) - 1.0);
            // Slot 0 keeps the enum's default value, and hex and binary follow.
            ProtocolInterface.DisplayTypes[] types1 = new ProtocolInterface.DisplayTypes[3];
            types1[1] = ProtocolInterface.DisplayTypes.Hex;
            types1[2] = ProtocolInterface.DisplayTypes.Binary;
            type.SupportedDisplayTypes = types1;
            ProtocolInterface.FieldInformation information = type;
            return information;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Reserved", this);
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
            // The sign is applied before comparing. A search for 1 with Sign -1 becomes -1, so
            // Greater then matches both 0 and 1.
            long num = ((long) (ulong) cond.Value) * cond.Sign;
            switch (cond.Type)
            {
                case ProtocolInterface.SearchType.EqualVal:
                    // ValueID 0xffff compares the raw bit; any other ID compares value IDs.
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
                // With Length 1 the result is a single byte holding bit 0.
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
                // A missing mask comes back as one zero byte for a one-bit field.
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
                    // Only bit 0 of Data[0] is used. An empty Data array leaves FieldData at 0 and
                    // num at 0.
                    FieldData |= (uint) ((Data[num] & 1) << ((Length - num) - 1));
                    num++;
                }
                // The mask still gets Length bytes even when Data was empty.
                int num2 = Math.Max(num, Length);
                Mask = new Byte[num2];
                SetValueGeneric(mask, num);
            }
        }

        /// <summary>
        /// This ID matches the one set in GetVisual.
        /// </summary>
        public override ulong ID
        {
            get
            {
                return 8473285500738797631uL;
            }
        }
    }
}
