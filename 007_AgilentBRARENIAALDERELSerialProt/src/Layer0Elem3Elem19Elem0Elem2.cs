/*
 * Decodes a 3-bit function number field. Execute delegates to the shared ExecuteMain with a fixed
 * length of 3. The action step ORs the raw value into the low bits of the shared
 * TheVariables.CompID, below the bits the device number sibling placed there. Save and Load use
 * record tag 184. The other methods format the value, search it, and convert it to and from arrays
 * holding one byte per bit.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    #region Used Enums
    #endregion
    public class Layer0Elem3Elem19Elem0Elem2 : Field
    {
        /// <summary>
        /// Raw 3-bit value, 0 to 7.
        /// </summary>
        protected uint FieldData = 0;
        public Layer0Elem3Elem19Elem0Elem2(Variables theVariables)
            : base(theVariables)
        {
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
        }
        #region Implemented Abstract Methods
        /// <summary>
        /// No shift is applied, so the value lands in bits 0 to 2. Starting from 0, after device
        /// number 22 has contributed 176, function number 5 makes CompID 181 (0xB5). The OR never
        /// clears bits that are already set.
        /// </summary>
        protected override void ExecuteActions(Byte[] Data, ref int DataPtr, int DataLeft)
        {
            TheVariables.CompID |= FieldData;
        }
        /// <summary>
        /// Always decoded, with no condition on the remaining data.
        /// </summary>
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool Result = true;

            return Result;
        }
        protected override string ExecuteCheck(int DataLeft)
        {
            string Error = "";

            return Error;
        }
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            // Returns the 0xFFFF "no known value" ID, since the field has no named values.
            return 0xFFFF;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Fixed width of 3 bits.
            return 3;
        }
        public override bool Execute(Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 184 pairs this record with Load below.
            this.SaveGeneric(packetWriter, (short)184, this.FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref Int16 type)
        {
            return this.LoadGeneric(packetReader, ref type, 184, ref this.FieldData, 1);
        }
        #endregion
        #region Implemented Respond Interface
        public override DataTransport GetVisual()
        {
            DataTransport Result = new DataTransport();
            if (!this.DataValid)
                Result.TransportType = DataTransport.TransportTypes.Invalid;
            else
            {
                Result.ID = 0x75972845000200B5;
                Result.Name = "Function Number (Completer)";
                Result.Description =  "";
                Result.TransportType = DataTransport.TransportTypes.Field;
                Result.Error = this.Error;
                Result.Value = GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, this.displayType);
                Result.ValueDescription = "";

                Result.ChildElems = null;
            }
            return Result;
        }
        public override string GetValue()
        {
            if (this.DataValid)
            {
                string ValueDescription = "";

                if (this.ValueID != 0xFFFF)
                {
                }
                if (ValueDescription != "")
                    return GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, this.displayType) + "(" + ValueDescription + ")";
                else
                    return GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, this.displayType);
            }
            return null;
        }
        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (this.DataValid)
                return GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, dt);
            return null;
        }
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
            fi.FieldType = ProtocolInterface.FieldTypes.INT;
            fi.Variability = ProtocolInterface.FieldVariability.FIXED;

        int valueCount = 0;

            // Length is at least 3 and the range is 0 to 7.
            fi.Length = Math.Max((ushort)this.Length, (ushort)3);
                valueCount++;
            fi.MinValue = 0;
            fi.MaxValue = 0x7;

            fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};
            return fi;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Function Number (Completer)",this);
        }

        /// <summary>
        /// Both sides are compared as signed longs after applying cond.Sign. For example, Value 2
        /// with Sign 1 and FieldData 5 satisfies GREATER_THAN. EQUAL with a ValueID other than
        /// 0xFFFF matches on value IDs only. Invalid fields and non-ulong values never match.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (!this.DataValid)
                return false;
            if (!(cond.Value is ulong))
                return false;
            long value = (long)(ulong)cond.Value * (long)cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.EQUAL: 
                    if (cond.ValueID != 0xFFFF)
                    {
                        if (cond.ValueID == this.ValueID)
                            return true;
                    }
                    else if ((long) this.FieldData == value)
                        return true;
                    break;
                case ProtocolInterface.SearchType.LESS_EQUAL: 
                    if ((long) this.FieldData <= value)
                        return true;
                    break;
                case ProtocolInterface.SearchType.LESS_THAN: 
                    if ((long) this.FieldData < value)
                        return true;
                    break;
                case ProtocolInterface.SearchType.GREATER_EQUAL: 
                    if ((long) this.FieldData >= value)
                        return true;
                    break;
                case ProtocolInterface.SearchType.GREATER_THAN: 
                    if ((long) this.FieldData > value)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Writes the bits out most significant first, one byte each. FieldData 5 with Length 3
        /// gives {1,0,1}.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (!this.DataValid)
                return new byte[0];
            
            byte[] bitStream = new byte[this.Length];

            for (int i = 0; i < this.Length; ++i)
                bitStream[i] = (byte)((this.FieldData >> (ushort)(this.Length - i - 1)) &0x1);

            return bitStream;
        }
        /// <summary>
        /// A null mask gives Length zero bytes, and an invalid field gives an empty array.
        /// </summary>
        public override byte[] GetMask(byte[] payloadMask)
        {
            if (!this.DataValid)
                return new byte[0];
            
            if (this.Mask == null)
                return new byte[this.Length];
            
            return this.Mask;
        }
        /// <summary>
        /// Rebuilds FieldData from the low bit of each Data byte, with the first byte most
        /// significant. With Length 3, Data {0,1,1} gives 3, and Data {1} gives 100 = 4 because
        /// missing bits stay 0. Only acts on a valid field.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!this.DataValid)
                return;

            this.FieldData = 0;

            int i = 0;

            for (; i < this.Length && i < Data.Length; ++i)
                this.FieldData |= (uint)((Data[i] & 0x1) << this.Length - i-1);

            // Since i stops at Length, the mask always has Length bytes before SetValueGeneric
            // fills it.
            this.Mask = new byte[Math.Max(i, this.Length)];

            this.SetValueGeneric(mask, i);
        }
        /// <summary>
        /// Matches the ID in GetVisual.
        /// </summary>
        public override UInt64 ID
        {
            get { return 0x75972845000200B5;}
        }
        #endregion

    }
}
