/*
 * Decodes a 3-bit requester function number, completes the shared requester ID with it and records
 * that ID as text. Execute passes FieldData by reference to the base ExecuteMain. ExecuteActions
 * ORs the value into the low 3 bits of TheVariables.ReqID and then appends a decimal "Requester
 * ID" line to PendingTransactions. Save and Load use record tag 136. CreateBitStream and SetValue
 * convert between FieldData and one byte per bit, most significant first, and the query methods
 * give empty or false results while DataValid is false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using System;
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    using System.IO;
    using System.Runtime.InteropServices;
    
    
    public class Layer0Elem3Elem18Elem0Elem2 : Field {
        
        /// <summary>
        /// Decoded function number, within 0 to 7 as declared by GetFieldType.
        /// </summary>
        protected uint FieldData = 0;
        
        public Layer0Elem3Elem18Elem0Elem2(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Variables theVariables) : 
                base(theVariables) {
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {
            // The low 3 bits are free because the device bits start at bit 3. For example, with
            // bus 2 and device 3 giving 536, function 1 brings ReqID to 537.
            TheVariables.ReqID |= ((ushort)(FieldData));
            // The text width is the size of ReqID's type in bits, so the whole ID is formatted in
            // decimal after bus, device and function are all in place.
            TheVariables.PendingTransactions.AddText(("Requester ID: " + GlobalFunctions.StringFromField(TheVariables.ReqID, (Marshal.SizeOf(TheVariables.ReqID.GetType()) * 8), null, ProtocolInterface.DisplayTypes.DEC)));
        }
        
        protected override bool ExecuteConditions(int DataLeft) {
            // Always true, so no condition keeps this field from being decoded.
            bool Result = true;
            return Result;
        }
        
        protected override string ExecuteCheck(int DataLeft) {
            // An empty string means no check message is produced.
            string Result = "";
            return Result;
        }
        
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
            // Returns the same 65535 that Search and GetValue treat as no value ID.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr) {
            // The fixed width of 3 bits matches the 0 to 7 range in GetFieldType and the device
            // field's shift of 3.
            return 3;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
            // FieldData is passed by reference so the base decode writes straight into it.
            return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter) {
            // Tag 136 must differ from the parent's 133 and the siblings' 134 and 135, since the
            // parent offers each record tag to all three children.
            this.SaveGeneric(packetWriter, 136, FieldData, 1);
        }
        
        public override bool Load(Stream packetReader, ref short type) {
            // Load succeeds only for a record carrying the tag 136 that Save writes.
            return this.LoadGeneric(packetReader, ref type, 136, ref FieldData, 1);
        }
        
        public override DataTransport GetVisual() {
            DataTransport Result = new DataTransport();
            // An invalid field reports only the Error transport type, without an ID, name or
            // value.
            if ((this.DataValid == false)) {
                Result.TransportType = DataTransport.TransportTypes.Error;
                return Result;
            }
            Result.ID = 8473285500738863237UL;
            Result.Name = "Function Number (Requester)";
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
            // Reports at least 3 bits even if the base Length is smaller.
            Result.Length = Math.Max(((ushort)(Length)), ((ushort)(3)));
            tel0++;
            Result.MinValue = 0;
            // 2^3 - 1 = 7, the largest 3-bit value.
            Result.MaxValue = ((ulong)(Math.Pow(2, 3) - 1));
            Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
                    ProtocolInterface.DisplayTypes.DEC,
                    ProtocolInterface.DisplayTypes.BIN,
                    ProtocolInterface.DisplayTypes.HEX};
            return Result;
        }
        
        public override void FillElementList(ObjectHashTable ElementList) {
            ElementList.Add("Function Number (Requester)", this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond) {
            if ((this.DataValid == false)) {
                return false;
            }
            if ((!(cond.Value is ulong))) {
                return false;
            }
            // Val is Value times Sign. For example, Value 2 with Greater matches functions 3 to 7,
            // and Sign -1 would make Val -2 so Greater matches every valid function.
            long Val = ((long)(((ulong)(cond.Value))));
            Val = (Val * cond.Sign);
            if ((cond.Type == ProtocolInterface.SearchType.Equal)) {
                // A value ID in the condition makes Equal compare IDs rather than numbers, and a
                // mismatch ends in false.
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
            // Produces one output byte per bit, most significant first. For example, Length 3 and
            // FieldData 5 (binary 101) give 1,0,1.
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
            // Without a stored mask, a zero-filled array of Length bytes is returned; otherwise
            // the stored array itself is returned.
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
            // This is the inverse of CreateBitStream and uses the low bit of each byte. Missing
            // trailing bits stay zero, so Length 3 and Data {1} give 4.
            for (; ((i < Length) 
                        && (i < Data.Length)); i = (i + 1)) {
                FieldData = (FieldData | ((Data[i] & 1u) 
                            << (Length - i - 1)));
            }
            // i, the number of bits copied, is passed on; the mask has Length bytes, because i
            // cannot exceed Length.
            this.Mask = new byte[Math.Max(i, Length)];
            this.SetValueGeneric(mask, i);
        }
        
        public override ulong ID {
            get {
                // Same constant as the ID set in GetVisual.
                return 8473285500738863237;
            }
        }
    }
}
