/*
 * Decodes a single-bit field named BCM. Execute delegates to the shared ExecuteMain with a fixed
 * length of 1. The action, condition and check steps do nothing beyond allowing the decode, so
 * unlike the completer ID children this field leaves TheVariables untouched. Save and Load use
 * record tag 190. The other methods format the bit, search it, and convert it to and from a bit
 * array.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    #region Used Enums
    #endregion
    public class Layer0Elem3Elem19Elem2 : Field
    {
        /// <summary>
        /// Either 0 or 1 once decoded.
        /// </summary>
        protected uint FieldData = 0;
        public Layer0Elem3Elem19Elem2(Variables theVariables)
            : base(theVariables)
        {
            // Default display is hexadecimal.
            this.displayType = ProtocolInterface.DisplayTypes.HEX;
        }
        #region Implemented Abstract Methods
        /// <summary>
        /// Empty: the bit is kept in FieldData only and is not copied into any shared variable.
        /// </summary>
        protected override void ExecuteActions(Byte[] Data, ref int DataPtr, int DataLeft)
        {
        }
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
        /// <summary>
        /// There are no named values, so the value ID is the 0xFFFF marker.
        /// </summary>
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            return 0xFFFF;
        }
        /// <summary>
        /// Always one bit.
        /// </summary>
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            return 1;
        }
        public override bool Execute(Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 190 must match the tag Load checks.
            this.SaveGeneric(packetWriter, (short)190, this.FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref Int16 type)
        {
            return this.LoadGeneric(packetReader, ref type, 190, ref this.FieldData, 1);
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
                Result.ID = 0x75972845000200BB;
                Result.Name = "BCM";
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
        /// <summary>
        /// Length is at least 1 and the range is 0 to 2^1 - 1 = 1.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
            fi.FieldType = ProtocolInterface.FieldTypes.INT;
            fi.Variability = ProtocolInterface.FieldVariability.FIXED;

        int valueCount = 0;

            fi.Length = Math.Max((ushort)this.Length, (ushort)1);
                valueCount++;
            fi.MinValue = 0;
            fi.MaxValue = (ulong)(Math.Pow(2, 1)-1);

            fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};

    return fi;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("BCM",this);
        }

        /// <summary>
        /// Signed comparison after applying cond.Sign. For example, Value 1 with Sign -1 becomes
        /// -1, which any bit value exceeds, so GREATER_THAN matches and EQUAL does not. A ValueID
        /// other than 0xFFFF turns EQUAL into a value-ID comparison.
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
        /// With Length 1, the result is a single byte holding the bit. An invalid field gives an
        /// empty array.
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
        /// Falls back to Length zero bytes when no mask is stored.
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
        /// With Length 1, takes the low bit of Data[0], so Data {3} sets FieldData to 1 and an
        /// empty Data leaves it 0. Skipped entirely while the field is invalid.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!this.DataValid)
                return;

            this.FieldData = 0;

            int i = 0;

            for (; i < this.Length && i < Data.Length; ++i)
                this.FieldData |= (uint)((Data[i] & 0x1) << this.Length - i-1);

            // The mask always ends up Length bytes long because i cannot pass Length.
            this.Mask = new byte[Math.Max(i, this.Length)];

            this.SetValueGeneric(mask, i);
        }
        /// <summary>
        /// Same ID that GetVisual uses.
        /// </summary>
        public override UInt64 ID
        {
            get { return 0x75972845000200BB;}
        }
        #endregion

    }
}
