/*
 * Decodes an 8-bit requester bus number and starts the shared requester ID with it. Execute hands
 * FieldData by reference to the base ExecuteMain, and ExecuteActions writes the value shifted left
 * by 8 into TheVariables.ReqID, replacing its previous content, which the device and function
 * fields then extend. Save and Load use record tag 134. CreateBitStream and SetValue convert
 * between FieldData and one byte per bit, most significant bit first, and every query method
 * returns an empty or false result while DataValid is false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using System;
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    using System.IO;
    
    
    public class Layer0Elem3Elem18Elem0Elem0 : Field {
        
        /// <summary>
        /// Decoded bus number, within 0 to 255 as declared by GetFieldType.
        /// </summary>
        protected uint FieldData = 0;
        
        public Layer0Elem3Elem18Elem0Elem0(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Variables theVariables) : 
                base(theVariables) {
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {
            // This is plain assignment, not OR, so each decode starts ReqID afresh. For example,
            // bus 2 gives 2 << 8 = 512, and the ushort cast keeps the low 16 bits.
            TheVariables.ReqID = ((ushort)(FieldData << 8));
        }
        
        protected override bool ExecuteConditions(int DataLeft) {
            // Always true, so no condition keeps this field from being decoded.
            bool Result = true;
            return Result;
        }
        
        protected override string ExecuteCheck(int DataLeft) {
            // An empty string means this field produces no check message.
            string Result = "";
            return Result;
        }
        
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
            // Returns the same 65535 that Search and GetValue treat as no value ID.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr) {
            // The fixed width of 8 bits matches the 0 to 255 range in GetFieldType.
            return 8;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
            // FieldData is passed by reference so the base decode writes straight into this
            // field's value.
            return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter) {
            // Tag 134 must differ from the parent's 133 and the siblings' 135 and 136, because the
            // parent offers each record tag to all three children.
            this.SaveGeneric(packetWriter, 134, FieldData, 1);
        }
        
        public override bool Load(Stream packetReader, ref short type) {
            // Load succeeds only for a record carrying the same tag 134 that Save writes.
            return this.LoadGeneric(packetReader, ref type, 134, ref FieldData, 1);
        }
        
        public override DataTransport GetVisual() {
            DataTransport Result = new DataTransport();
            // An invalid field reports only the Error transport type, without an ID, name or
            // value.
            if ((this.DataValid == false)) {
                Result.TransportType = DataTransport.TransportTypes.Error;
                return Result;
            }
            Result.ID = 8473285500738863235UL;
            Result.Name = "Bus Number (Requester)";
            Result.Description = "";
            Result.TransportType = DataTransport.TransportTypes.Element;
            Result.Error = this.Error;
            // The value is formatted with this field's Length and Mask in the current display
            // type.
            Result.Value = GlobalFunctions.StringFromField(FieldData, this.Length, this.Mask, this.displayType);
            Result.ValueDescription = "";
            Result.ChildElems = null;
            return Result;
        }
        
        public override string GetValue() {
            // Returns null when nothing is decoded; otherwise returns the formatted value.
            if ((this.DataValid == true)) {
                string ValueName = "";
                if ((this.ValueID != 65535)) {
                }
                if ((ValueName != "")) {
                    return (GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, this.displayType) + ("(" + (ValueName + ")")));
                }
                return GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, this.displayType);
            }
            return null;
        }
        
        public override string GetValue(ProtocolInterface.DisplayTypes dt) {
            if ((this.DataValid == true)) {
                // Formats with the given display type without changing the stored one.
                return GlobalFunctions.StringFromField(this.FieldData, this.Length, this.Mask, dt);
            }
            return null;
        }
        
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation Result = new ProtocolInterface.FieldInformation();
            Result.FieldType = ProtocolInterface.FieldTypes.Numeric;
            Result.Variability = ProtocolInterface.FieldVariability.Check;
            int tel0 = 0;
            // Reports at least 8 bits even if the base Length is smaller.
            Result.Length = Math.Max(((ushort)(Length)), ((ushort)(8)));
            tel0++;
            Result.MinValue = 0;
            // 2^8 - 1 = 255, the largest 8-bit value.
            Result.MaxValue = ((ulong)(Math.Pow(2, 8) - 1));
            Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
                    ProtocolInterface.DisplayTypes.DEC,
                    ProtocolInterface.DisplayTypes.BIN,
                    ProtocolInterface.DisplayTypes.HEX};
            return Result;
        }
        
        public override void FillElementList(ObjectHashTable ElementList) {
            ElementList.Add("Bus Number (Requester)", this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond) {
            if ((this.DataValid == false)) {
                return false;
            }
            if ((!(cond.Value is ulong))) {
                return false;
            }
            // Val is Value times Sign. For example, Value 3 with Sign -1 gives -3, and since
            // FieldData is never negative, Greater and GreaterEqual then match every valid bus
            // number while the other comparisons match none.
            long Val = ((long)(((ulong)(cond.Value))));
            Val = (Val * cond.Sign);
            if ((cond.Type == ProtocolInterface.SearchType.Equal)) {
                // When the condition carries a value ID, Equal compares IDs instead of numbers,
                // and a mismatch falls through to return false.
                if ((cond.ValueID != 65535)) {
                    if ((cond.ValueID == this.ValueID)) {
                        return true;
                    }
                }
                else {
                    if ((((long)(((ulong)(this.FieldData)))) == Val)) {
                        return true;
                    }
                }
            }
            if ((cond.Type == ProtocolInterface.SearchType.LessEqual)) {
                if ((((long)(((ulong)(this.FieldData)))) <= Val)) {
                    return true;
                }
            }
            if ((cond.Type == ProtocolInterface.SearchType.Less)) {
                if ((((long)(((ulong)(this.FieldData)))) < Val)) {
                    return true;
                }
            }
            if ((cond.Type == ProtocolInterface.SearchType.GreaterEqual)) {
                if ((((long)(((ulong)(this.FieldData)))) >= Val)) {
                    return true;
                }
            }
            if ((cond.Type == ProtocolInterface.SearchType.Greater)) {
                if ((((long)(((ulong)(this.FieldData)))) > Val)) {
                    return true;
                }
            }
            return false;
        }
        
        public override byte[] CreateBitStream(byte[] payload) {
            // An invalid field yields an empty bit stream.
            if ((this.DataValid == false)) {
                return new byte[0] {
                    };
            }
            byte[] res = new byte[Length];
            // Produces one output byte per bit, most significant first. For example, Length 8 and
            // FieldData 165 (binary 10100101) give 1,0,1,0,0,1,0,1.
            for (int i = 0; (i < Length); i = (i + 1)) {
                res[i] = ((byte)(((FieldData >> (Length - i - 1)) 
                                & 1)));
            }
            return res;
        }
        
        public override byte[] GetMask(byte[] payloadMask) {
            if ((this.DataValid == false)) {
                return new byte[0] {
                    };
            }
            // Without a stored mask, an all-zero array of Length bytes is returned; otherwise the
            // stored array itself is returned, not a copy.
            if ((this.Mask == null)) {
                return new byte[Length];
            }
            return this.Mask;
        }
        
        public override void SetValue(byte[] Data, byte[] mask) {
            // Only a field that already holds a decoded value is updated.
            if ((this.DataValid == false)) {
                return;
            }
            FieldData = 0;
            int i = 0;
            // This is the inverse of CreateBitStream and uses the low bit of each input byte. A
            // shorter Data leaves the remaining low bits zero, so Length 8 and Data {1,1} give 128
            // + 64 = 192.
            for (; ((i < Length) 
                        && (i < Data.Length)); i = (i + 1)) {
                FieldData = (FieldData | ((Data[i] & 1u) 
                            << (Length - i - 1)));
            }
            // i counts the bits actually copied and is passed on. The new mask has Length bytes,
            // because i cannot exceed Length.
            this.Mask = new byte[Math.Max(i, Length)];
            this.SetValueGeneric(mask, i);
        }
        
        public override ulong ID {
            get {
                // Same constant as the ID set in GetVisual.
                return 8473285500738863235;
            }
        }
    }
}
