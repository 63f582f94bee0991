/*
 * Decodes a 5-bit device number field. Execute hands FieldData to the shared ExecuteMain with a
 * fixed length of 5. The action step ORs the value, shifted left by 3, into the shared
 * TheVariables.CompID, which leaves the low 3 bits for the function number sibling that follows.
 * Save and Load use record tag 183. The remaining methods format the value, search it, and convert
 * it to and from arrays holding one byte per bit.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    #region Used Enums
    #endregion

    public class Layer0Elem3Elem19Elem0Elem1 : Field
    {
        /// <summary>
        /// Raw field value. CreateBitStream and SetValue treat its highest used bit as the first
        /// one.
        /// </summary>
        protected uint FieldData = 0;
        public Layer0Elem3Elem19Elem0Elem1(Variables theVariables)
            : base(theVariables)
        {
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
        }
        #region Implemented Abstract Methods
        /// <summary>
        /// Only ORs and never clears, so the result depends on what CompID held before. For
        /// example, FieldData 22 (10110) ORs in 22 &lt;&lt; 3 = 176 (0xB0).
        /// </summary>
        protected override void ExecuteActions(Byte[] Data, ref int DataPtr, int DataLeft)
        {
            TheVariables.CompID |= (ushort)(FieldData << 3);
        }
        /// <summary>
        /// There is no precondition, so the field is always decoded.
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
            // 0xFFFF is the "no known value" ID that GetValue and Search test for. This field
            // defines no named values.
            return 0xFFFF;
        }
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Always 5 bits, however much data is left.
            return 5;
        }
        public override bool Execute(Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        public override void Save(Stream packetWriter)
        {
            // Tag 183 must match the one Load expects.
            this.SaveGeneric(packetWriter, 183, this.FieldData, 1);
        }
        public override bool Load(Stream packetReader, ref Int16 type)
        {
            return this.LoadGeneric(packetReader, ref type, 183, ref this.FieldData, 1);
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
                Result.ID = 0x75972845000200B4;
                Result.Name = "Device Number (Completer)";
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
        /// Reports Length as at least 5 and the range as 0 to 2^5 - 1 = 31.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
            fi.FieldType = ProtocolInterface.FieldTypes.INT;
            fi.Variability = ProtocolInterface.FieldVariability.FIXED;

            int valueCount = 0;

            fi.Length = Math.Max((ushort)this.Length, (ushort)5);
                valueCount++;
            fi.MinValue = 0;
            fi.MaxValue = (ulong)(Math.Pow(2, 5)-1);

            fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX};

    return fi;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Device Number (Completer)",this);
        }

        /// <summary>
        /// cond.Sign is applied to the search value before a signed comparison. So Value 3 with
        /// Sign -1 becomes -3, and every field value is GREATER_THAN it. For EQUAL, a ValueID other
        /// than 0xFFFF compares value IDs instead of numbers.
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
        /// Expands the value into one byte per bit, most significant first. With Length 5 and
        /// FieldData 22 the result is {1,0,1,1,0}. An invalid field gives an empty array.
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
        /// With no stored mask, returns an all-zero array of Length bytes.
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
        /// Inverse of CreateBitStream: takes the low bit of each input byte, most significant
        /// first. If Data is shorter than Length, the missing low-order bits stay 0. For example,
        /// Data {1,1} with Length 5 gives 11000 = 24. Does nothing while the field is invalid.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!this.DataValid)
                return;

            this.FieldData = 0;

            int i = 0;

            for (; i < this.Length && i < Data.Length; ++i)
                this.FieldData |= (uint)((Data[i] & 0x1) << this.Length - i-1);

            // i never exceeds Length, so the new mask is always Length bytes long.
            this.Mask = new byte[Math.Max(i, this.Length)];

            this.SetValueGeneric(mask, i);
        }
        /// <summary>
        /// Same constant that GetVisual reports.
        /// </summary>
        public override UInt64 ID
        {
            get { return 0x75972845000200B4;}
        }
        #endregion

    }
}
