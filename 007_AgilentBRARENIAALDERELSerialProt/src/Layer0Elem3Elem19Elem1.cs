/*
 * Decodes a 3-bit completion status and maps it to one of four named values. The action step stops
 * the pending transaction at the shared timestamp. ExecuteValue tests the raw value against four
 * static checkers in turn. A matching checker adds a status line to the pending transactions, so
 * calling it has side effects. The matched value ID drives the text that GetVisual and GetValue
 * show. Save and Load use record tag 185 (0xB9).
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    using System;
    using System.IO;

    public class Layer0Elem3Elem19Elem1 : Field
    {
        /// <summary>
        /// Raw 3-bit status value as decoded.
        /// </summary>
        protected uint FieldData;

        public Layer0Elem3Elem19Elem1(Variables theVariables) : base(theVariables)
        {
            // Shown in hexadecimal by default, unlike the number fields.
            base.displayType = ProtocolInterface.DisplayTypes.HEX;
        }

        /// <summary>
        /// Stops the pending transaction with the shared timestamp each time this step runs.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            base.TheVariables.PendingTransactions.StopTransaction(base.TheVariables.Timestamp);
        }

        protected override string ExecuteCheck(int DataLeft)
        {
            return "";
        }

        protected override bool ExecuteConditions(int DataLeft)
        {
            return true;
        }

        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            return 3;
        }

        /// <summary>
        /// Checks raw values 0, 1, 2 and 4 in that order and returns value IDs 0xBA to 0xBD, so the
        /// first match wins. For example, raw 4 fails the first three checks and returns 0xBD. For
        /// raw 2, the checker also cancels the pending transaction. Any other raw value, such as 3,
        /// returns 0xFFFF and, unless DisableCheck is set, appends "Invalid Value" to Error.
        /// </summary>
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            if (Layer0Elem3Elem19Elem1Value1.Check(this.FieldData, base.TheVariables))
            {
                return 0xba;
            }
            if (Layer0Elem3Elem19Elem1Value2.Check(this.FieldData, base.TheVariables))
            {
                return 0xbb;
            }
            if (Layer0Elem3Elem19Elem1Value3.Check(this.FieldData, base.TheVariables))
            {
                return 0xbc;
            }
            if (Layer0Elem3Elem19Elem1Value4.Check(this.FieldData, base.TheVariables))
            {
                return 0xbd;
            }
            if (!DisableCheck)
            {
                Error = Error + "Invalid Value";
            }
            return 0xffff;
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            // Tag 0xB9 (185) pairs with Save.
            return base.LoadGeneric(packetReader, ref type, 0xb9, ref this.FieldData, 1);
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Completion Status", this);
        }

        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!base.DataValid)
            {
                return new byte[0];
            }
            if (base.Mask == null)
            {
                return new byte[base.Length];
            }
            return base.Mask;
        }

        /// <summary>
        /// For an invalid field, only the transport type is set. Otherwise the status name replaces
        /// the numeric Value when the value ID is known and no mask byte is nonzero.
        /// ValueDescription is then cleared, so the name appears only through Value.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport transport = new DataTransport();
            if (!base.DataValid)
            {
                transport.TransportType = DataTransport.TransportTypes.Invalid;
                return transport;
            }
            transport.ID = 0x75972845000200B6UL;
            transport.Name = "Completion Status";
            transport.Description = "";
            transport.TransportType = DataTransport.TransportTypes.Field;
            transport.Error = base.Error;
            transport.Value = GlobalFunctions.StringFromField((long)this.FieldData, base.Length, base.Mask, base.displayType);
            transport.ValueDescription = "";
            switch (base.ValueID)
            {
                case 0xba:
                    transport.ValueDescription = "SC (Successful Completion)";
                    break;

                case 0xbb:
                    transport.ValueDescription = "UR (Unsupported Request)";
                    break;

                case 0xbc:
                    transport.ValueDescription = "CRS (Configuration Request Retry Status)";
                    break;

                case 0xbd:
                    transport.ValueDescription = "CA (Completer Abort)";
                    break;
            }
            // A null mask counts as all zero.
            bool flag = true;
            if (base.Mask != null)
            {
                for (int i = 0; i < base.Mask.Length; i++)
                {
                    flag &= base.Mask[i] == 0;
                }
            }
            if (flag && (base.ValueID != 0xffff))
            {
                transport.Value = transport.ValueDescription;
            }
            transport.ValueDescription = "";
            transport.ChildElems = null;
            return transport;
        }

        /// <summary>
        /// Returns the status name under the same rule as GetVisual, and otherwise the value
        /// formatted in the current display type.
        /// </summary>
        public override string GetValue()
        {
            if (!base.DataValid)
            {
                return null;
            }
            bool flag = true;
            if (base.Mask != null)
            {
                for (int i = 0; i < base.Mask.Length; i++)
                {
                    flag &= base.Mask[i] == 0;
                }
            }
            if (flag && (base.ValueID != 0xffff))
            {
                switch (base.ValueID)
                {
                    case 0xba:
                        return "SC (Successful Completion)";

                    case 0xbb:
                        return "UR (Unsupported Request)";

                    case 0xbc:
                        return "CRS (Configuration Request Retry Status)";

                    case 0xbd:
                        return "CA (Completer Abort)";
                }
            }
            return GlobalFunctions.StringFromField((long)this.FieldData, base.Length, base.Mask, base.displayType);
        }

        /// <summary>
        /// Always numeric, in the requested display type, even for named values.
        /// </summary>
        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (base.DataValid)
            {
                return GlobalFunctions.StringFromField((long)this.FieldData, base.Length, base.Mask, dt);
            }
            return null;
        }

        /// <summary>
        /// Lists the four named values with raw values 0, 1, 2 and 4 and the same value IDs that
        /// ExecuteValue returns. Raw values 3, 5, 6 and 7 have no name. The range is 0 to 2^3 - 1 =
        /// 7.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation information = new ProtocolInterface.FieldInformation();
            information.FieldType = ProtocolInterface.FieldTypes.INT;
            information.Variability = ProtocolInterface.FieldVariability.FIXED;
            int num = 0;
            information.Length = Math.Max((ushort)base.Length, (ushort)3);
            num++;
            information.MinValue = 0L;
            information.MaxValue = (ulong)(Math.Pow(2.0, 3.0) - 1.0);
            information.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[4];
            information.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("SC (Successful Completion)", 0, (ushort)0xba, (long)information.Length);
            information.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("UR (Unsupported Request)", 1, (ushort)0xbb, (long)information.Length);
            information.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("CRS (Configuration Request Retry Status)", 2, (ushort)0xbc, (long)information.Length);
            information.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("CA (Completer Abort)", 4, (ushort)0xbd, (long)information.Length);
            information.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
            return information;
        }

        /// <summary>
        /// One byte per bit, most significant first. Status 4 with Length 3 gives {1,0,0}.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!base.DataValid)
            {
                return new byte[0];
            }
            byte[] buffer = new byte[base.Length];
            for (int i = 0; i < base.Length; i++)
            {
                buffer[i] = (byte)((this.FieldData >> (ushort)(base.Length - i - 1)) & 1);
            }
            return buffer;
        }

        /// <summary>
        /// cond.Value is signed with cond.Sign, and FieldData is widened to long for the
        /// comparison, so a negative search value lies below every status. EQUAL with a ValueID
        /// other than 0xFFFF matches on value ID; for example, 0xBB matches raw status 1.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (base.DataValid && (cond.Value is ulong))
            {
                long num = (long)(ulong)cond.Value * cond.Sign;
                switch (cond.Type)
                {
                    case ProtocolInterface.SearchType.EQUAL:
                        if (cond.ValueID != 0xffff)
                        {
                            if (cond.ValueID == base.ValueID)
                            {
                                return true;
                            }
                            return false;
                        }
                        if (this.FieldData == num)
                        {
                            return true;
                        }
                        return false;

                    case ProtocolInterface.SearchType.LESS_EQUAL:
                        if (this.FieldData <= num)
                        {
                            return true;
                        }
                        return false;

                    case ProtocolInterface.SearchType.LESS_THAN:
                        if (this.FieldData < num)
                        {
                            return true;
                        }
                        return false;

                    case ProtocolInterface.SearchType.GREATER_EQUAL:
                        if (this.FieldData >= num)
                        {
                            return true;
                        }
                        return false;

                    case ProtocolInterface.SearchType.GREATER_THAN:
                        if (this.FieldData > num)
                        {
                            return true;
                        }
                        return false;
                }
            }
            return false;
        }

        public override void Save(Stream packetWriter)
        {
            base.SaveGeneric(packetWriter, (short)0xb9, this.FieldData, 1);
        }

        /// <summary>
        /// Rebuilds the value from the low bit of each Data byte, with the first byte most
        /// significant. Bits beyond the length of Data stay 0.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (base.DataValid)
            {
                this.FieldData = 0;
                int num = 0;
                while ((num < base.Length) && (num < Data.Length))
                {
                    this.FieldData |= (uint)((Data[num] & 1) << (base.Length - num - 1));
                    num++;
                }
                // num stops at Length, so the mask is Length bytes long.
                base.Mask = new byte[Math.Max(num, base.Length)];
                base.SetValueGeneric(mask, num);
            }
        }

        /// <summary>
        /// Same constant that GetVisual reports.
        /// </summary>
        public override ulong ID
        {
            get
            {
                return 0x75972845000200B6UL;
            }
        }
    }
}
