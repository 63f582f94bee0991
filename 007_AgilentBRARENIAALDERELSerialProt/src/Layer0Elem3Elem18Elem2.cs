/*
 * Decodes an 8-bit message code from the bit stream and gives it a name. ExecuteValue runs the
 * Layer0Elem3Elem18Elem2ValueN checks in a fixed order against FieldData and the shared Variables.
 * It returns the ValueID 139 to 164 of the first check that matches, or 65535 with an "Invalid
 * Value" error. GetVisual, GetValue and Search then work from that ValueID or from the raw bits.
 * ExecuteActions clears the shared VendorMsg flag, which the vendor-defined checks set again and
 * Layer0Elem3Elem18Elem3.Execute reads. CreateBitStream and SetValue convert FieldData to and from
 * one byte per bit, most significant bit first.
 */
using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2 : Field {
        /// <summary>
        /// Holds the field bits right-aligned. SetValue rebuilds it from Length one-bit entries,
        /// and CreateBitStream reads it back in the same order.
        /// </summary>
        protected uint FieldData = (uint) 0x0;
        public Layer0Elem3Elem18Elem2(Variables theVariables) : base(theVariables) {
            // Default format that GetVisual and the one-argument GetValue pass to StringFromField.
            // GetValue(dt) overrides it per call.
            displayType = (ProtocolInterface.DisplayTypes) 0x0;
        }

        /// <summary>
        /// Clears VendorMsg so a value set while parsing an earlier message does not carry over.
        /// The Value18 and Value19 checks set it to true again when they match.
        /// </summary>
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {
            TheVariables.VendorMsg = false;
        }
        /// <summary>
        /// Always true, so parsing this field has no condition.
        /// </summary>
        protected override bool ExecuteConditions(int DataLeft) {
            bool theResults = true;
            return theResults;
        }
        protected override string ExecuteCheck(int DataLeft) {
            string theResults = "";
            return theResults;
        }
        /// <summary>
        /// Maps FieldData to a ValueID by trying the value checks in order and returning on the
        /// first match, so an earlier check wins over a later one. Each check tests both the raw
        /// code and Variables.RoutingType. For example, 0x41 with RoutingType 4 is accepted by
        /// Value20 and gives 158, provided no earlier check has matched. The same 0x41 with
        /// RoutingType 3 fails Value20.
        /// </summary>
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
            if (Layer0Elem3Elem18Elem2Value1.Check(FieldData, TheVariables)) {
                return 139;
            }
            else
            if (Layer0Elem3Elem18Elem2Value2.Check(FieldData, TheVariables)) {
                return 140;
            }
            else
            if (Layer0Elem3Elem18Elem2Value3.Check(FieldData, TheVariables)) {
                return 141;
            }
            else
            if (Layer0Elem3Elem18Elem2Value4.Check(FieldData, TheVariables)) {
                return 142;
            }
            else
            if (Layer0Elem3Elem18Elem2Value5.Check(FieldData, TheVariables)) {
                return 143;
            }
            else
            if (Layer0Elem3Elem18Elem2Value6.Check(FieldData, TheVariables)) {
                return 144;
            }
            else
            if (Layer0Elem3Elem18Elem2Value7.Check(FieldData, TheVariables)) {
                return 145;
            }
            else
            if (Layer0Elem3Elem18Elem2Value8.Check(FieldData, TheVariables)) {
                return 146;
            }
            else
            if (Layer0Elem3Elem18Elem2Value9.Check(FieldData, TheVariables)) {
                return 147;
            }
            else
            if (Layer0Elem3Elem18Elem2Value10.Check(FieldData, TheVariables)) {
                return 148;
            }
            else
            if (Layer0Elem3Elem18Elem2Value11.Check(FieldData, TheVariables)) {
                return 149;
            }
            else
            if (Layer0Elem3Elem18Elem2Value12.Check(FieldData, TheVariables)) {
                return 150;
            }
            else
            if (Layer0Elem3Elem18Elem2Value13.Check(FieldData, TheVariables)) {
                return 151;
            }
            else
            if (Layer0Elem3Elem18Elem2Value14.Check(FieldData, TheVariables)) {
                return 152;
            }
            else
            if (Layer0Elem3Elem18Elem2Value15.Check(FieldData, TheVariables)) {
                return 153;
            }
            else
            if (Layer0Elem3Elem18Elem2Value16.Check(FieldData, TheVariables)) {
                // Value16 accepts 0x0 only with RoutingType 3, giving 154, the ID that the tables
                // below name Unlock.
                return 154;
            }
            else
            if (Layer0Elem3Elem18Elem2Value17.Check(FieldData, TheVariables)) {
                return 155;
            }
            else
            if (Layer0Elem3Elem18Elem2Value18.Check(FieldData, TheVariables)) {
                // Value18 and Value19 also set TheVariables.VendorMsg when they match. Evaluating
                // this chain therefore changes shared state as well as producing the ID.
                return 156;
            }
            else
            if (Layer0Elem3Elem18Elem2Value19.Check(FieldData, TheVariables)) {
                return 157;
            }
            else
            if (Layer0Elem3Elem18Elem2Value20.Check(FieldData, TheVariables)) {
                return 158;
            }
            else
            if (Layer0Elem3Elem18Elem2Value21.Check(FieldData, TheVariables)) {
                return 159;
            }
            else
            if (Layer0Elem3Elem18Elem2Value22.Check(FieldData, TheVariables)) {
                return 160;
            }
            else
            if (Layer0Elem3Elem18Elem2Value23.Check(FieldData, TheVariables)) {
                return 161;
            }
            else
            if (Layer0Elem3Elem18Elem2Value24.Check(FieldData, TheVariables)) {
                return 162;
            }
            else
            if (Layer0Elem3Elem18Elem2Value25.Check(FieldData, TheVariables)) {
                return 163;
            }
            else
            if (Layer0Elem3Elem18Elem2Value26.Check(FieldData, TheVariables)) {
                return 164;
            }
            else
            {
                // With DisableCheck set, the result still falls back to 65535 but no text is
                // added. Error is appended to, not replaced.
                if (!DisableCheck) Error += "Invalid Value";
                return 65535;
            }
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr) {
            // Fixed width of 8 bits, whatever DataLeft and DataPtr are.
            return 8;
        }

        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
            // Passes FieldData by reference to the base parser, so the bits read from Data are
            // stored in this field.
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(System.IO.Stream packetWriter) {
            // Type code 138 and the size argument 1 must match those in Load, so a saved field
            // reads back into this class.
            SaveGeneric(packetWriter, 138, FieldData, 1);
        }
        public override bool Load(System.IO.Stream packetReader, ref short type) {
            // Reads FieldData by reference with the same type code and size argument that Save
            // writes, and returns the base result.
            return LoadGeneric(packetReader, ref type, 138, ref FieldData, 1);
        }

        /// <summary>
        /// Builds the display record. An invalid field is marked Excluded and carries nothing else.
        /// Otherwise Value holds the formatted number, replaced by the message name when the mask
        /// is null or all zero and the ValueID is known. ValueDescription is emptied before the
        /// record is returned, so the name reaches the caller only through Value.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport theResults = new DataTransport();
            if (!DataValid) theResults.TransportType = DataTransport.TransportTypes.TransportType_Excluded;
            else {
                // Same ID that the ID property returns; keep the two equal.
                theResults.ID = 0x7597284500020087;
                theResults.Name = "Message Code";
                theResults.Description = "";
                theResults.TransportType = DataTransport.TransportTypes.TransportType_Basic;
                theResults.Error = Error;
                theResults.Value = GlobalFunctions.StringFromField((long) FieldData, Length, Mask, displayType);
                theResults.ValueDescription = "";
                // ValueID comes from ExecuteValue. The value 65535 matches no case and leaves the
                // description empty.
                switch (ValueID) {
                    case 139: theResults.ValueDescription = "Assert_INTA"; break;
                    case 140: theResults.ValueDescription = "Assert_INTB"; break;
                    case 141: theResults.ValueDescription = "Assert_INTC"; break;
                    case 142: theResults.ValueDescription = "Assert_INTD"; break;
                    case 143: theResults.ValueDescription = "Deassert_INTA"; break;
                    case 144: theResults.ValueDescription = "Deassert_INTB"; break;
                    case 145: theResults.ValueDescription = "Deassert_INTC"; break;
                    case 146: theResults.ValueDescription = "Deassert_INTD"; break;
                    case 147: theResults.ValueDescription = "PM_Active_State_Nak"; break;
                    case 148: theResults.ValueDescription = "PM_PME"; break;
                    case 149: theResults.ValueDescription = "PME_Turn_Off"; break;
                    case 150: theResults.ValueDescription = "PME_TO_Ack"; break;
                    case 151: theResults.ValueDescription = "ERR_COR"; break;
                    case 152: theResults.ValueDescription = "ERR_NONFATAL"; break;
                    case 153: theResults.ValueDescription = "ERR_FATAL"; break;
                    case 154: theResults.ValueDescription = "Unlock"; break;
                    case 155: theResults.ValueDescription = "Set_Slot_Power_Limit"; break;
                    case 156: theResults.ValueDescription = "Vendor_Defined Type 0"; break;
                    case 157: theResults.ValueDescription = "Vendor_Defined Type 1"; break;
                    case 158: theResults.ValueDescription = "Attention_Indicator_On"; break;
                    case 159: theResults.ValueDescription = "Attention_Indicator_Blink"; break;
                    case 160: theResults.ValueDescription = "Attention_Indicator_Off"; break;
                    case 161: theResults.ValueDescription = "Power_Indicator_On"; break;
                    case 162: theResults.ValueDescription = "Power_Indicator_Blink"; break;
                    case 163: theResults.ValueDescription = "Power_Indicator_Off"; break;
                    case 164: theResults.ValueDescription = "Attention_Button_Pressed"; break;
                }
                // True when Mask is null or every mask byte is zero. A single nonzero byte keeps
                // the numeric text.
                bool allBitsAreDash = true;
                if (Mask != null) {
                    for (int i = 0; i < Mask.Length; i++) allBitsAreDash &= Mask[i] == ((byte) 0x0);
                }
                // A failed decode (65535) always shows the number, even with a zero mask.
                if (allBitsAreDash && ValueID != 65535) theResults.Value = theResults.ValueDescription;
                theResults.ValueDescription = "";
                theResults.ChildElems = null;
            }
            return theResults;
        }
        /// <summary>
        /// Returns the message name under the same mask rule as GetVisual, otherwise the formatted
        /// number. Returns null when the field holds no valid data.
        /// </summary>
        public override string GetValue() {
            if (!DataValid) return null;
            bool allBitsAreDash = true;
            if (Mask != null) {
                for (int i = 0; i < Mask.Length; i++) allBitsAreDash &= Mask[i] == ((byte) 0x0);
            }
            if (allBitsAreDash && ValueID != 65535) {
                switch (ValueID) {
                    case 139: return "Assert_INTA";
                    case 140: return "Assert_INTB";
                    case 141: return "Assert_INTC";
                    case 142: return "Assert_INTD";
                    case 143: return "Deassert_INTA";
                    case 144: return "Deassert_INTB";
                    case 145: return "Deassert_INTC";
                    case 146: return "Deassert_INTD";
                    case 147: return "PM_Active_State_Nak";
                    case 148: return "PM_PME";
                    case 149: return "PME_Turn_Off";
                    case 150: return "PME_TO_Ack";
                    case 151: return "ERR_COR";
                    case 152: return "ERR_NONFATAL";
                    case 153: return "ERR_FATAL";
                    case 154: return "Unlock";
                    case 155: return "Set_Slot_Power_Limit";
                    case 156: return "Vendor_Defined Type 0";
                    case 157: return "Vendor_Defined Type 1";
                    case 158: return "Attention_Indicator_On";
                    case 159: return "Attention_Indicator_Blink";
                    case 160: return "Attention_Indicator_Off";
                    case 161: return "Power_Indicator_On";
                    case 162: return "Power_Indicator_Blink";
                    case 163: return "Power_Indicator_Off";
                    case 164: return "Attention_Button_Pressed";
                }
            }
            // Reached for an unknown ValueID or for a mask with any nonzero byte.
            return GlobalFunctions.StringFromField((long) FieldData, Length, Mask, displayType);
        }
        /// <summary>
        /// Always returns numeric text in the requested format; names are never substituted here.
        /// </summary>
        public override string GetValue(ProtocolInterface.DisplayTypes dt) {
            if (!DataValid) return null;
            return GlobalFunctions.StringFromField((long) FieldData, Length, Mask, dt);
        }
        /// <summary>
        /// Describes the field as numeric and variable, at least 8 bits wide, with a range of 0 to
        /// 255, that is 2^8 - 1.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation ReturnValue = new ProtocolInterface.FieldInformation();
            ReturnValue.FieldType = ProtocolInterface.FieldTypes.FieldType_Numeric;
            ReturnValue.Variability = ProtocolInterface.FieldVariability.FieldVariableType_Variable;
            int current = 0;
            // Reports at least 8, even if Length is smaller.
            ReturnValue.Length = System.Math.Max((ushort) Length, (ushort) 8);
            current++;
            ReturnValue.MinValue = 0;
            ReturnValue.MaxValue = (ulong) System.Math.Pow(2, 8) - 1;
            // Pairs each name with its raw code and ValueID, and these must agree with the value
            // checks. For example, Attention_Indicator_On with 0x41 and 158 matches Value20, and
            // Unlock with 0x0 and 154 matches Value16. The RoutingType that each check also
            // requires is not recorded in this table.
            ReturnValue.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[26];
            ReturnValue.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTA", 0x20, 139, ReturnValue.Length);
            ReturnValue.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTB", 0x21, 140, ReturnValue.Length);
            ReturnValue.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTC", 0x22, 141, ReturnValue.Length);
            ReturnValue.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Assert_INTD", 0x23, 142, ReturnValue.Length);
            ReturnValue.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTA", 0x24, 143, ReturnValue.Length);
            ReturnValue.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTB", 0x25, 144, ReturnValue.Length);
            ReturnValue.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTC", 0x26, 145, ReturnValue.Length);
            ReturnValue.KnownValues[7] = new ProtocolInterface.FieldInformation.KnownValueType("Deassert_INTD", 0x27, 146, ReturnValue.Length);
            ReturnValue.KnownValues[8] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Active_State_Nak", 0x14, 147, ReturnValue.Length);
            ReturnValue.KnownValues[9] = new ProtocolInterface.FieldInformation.KnownValueType("PM_PME", 0x18, 148, ReturnValue.Length);
            ReturnValue.KnownValues[10] = new ProtocolInterface.FieldInformation.KnownValueType("PME_Turn_Off", 0x19, 149, ReturnValue.Length);
            ReturnValue.KnownValues[11] = new ProtocolInterface.FieldInformation.KnownValueType("PME_TO_Ack", 0x1B, 150, ReturnValue.Length);
            ReturnValue.KnownValues[12] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_COR", 0x30, 151, ReturnValue.Length);
            ReturnValue.KnownValues[13] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_NONFATAL", 0x31, 152, ReturnValue.Length);
            ReturnValue.KnownValues[14] = new ProtocolInterface.FieldInformation.KnownValueType("ERR_FATAL", 0x33, 153, ReturnValue.Length);
            ReturnValue.KnownValues[15] = new ProtocolInterface.FieldInformation.KnownValueType("Unlock", 0x0, 154, ReturnValue.Length);
            ReturnValue.KnownValues[16] = new ProtocolInterface.FieldInformation.KnownValueType("Set_Slot_Power_Limit", 0x50, 155, ReturnValue.Length);
            ReturnValue.KnownValues[17] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor_Defined Type 0", 0x7E, 156, ReturnValue.Length);
            ReturnValue.KnownValues[18] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor_Defined Type 1", 0x7F, 157, ReturnValue.Length);
            ReturnValue.KnownValues[19] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_On", 0x41, 158, ReturnValue.Length);
            ReturnValue.KnownValues[20] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_Blink", 0x43, 159, ReturnValue.Length);
            ReturnValue.KnownValues[21] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Indicator_Off", 0x40, 160, ReturnValue.Length);
            ReturnValue.KnownValues[22] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_On", 0x45, 161, ReturnValue.Length);
            ReturnValue.KnownValues[23] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_Blink", 0x46, 162, ReturnValue.Length);
            ReturnValue.KnownValues[24] = new ProtocolInterface.FieldInformation.KnownValueType("Power_Indicator_Off", 0x44, 163, ReturnValue.Length);
            ReturnValue.KnownValues[25] = new ProtocolInterface.FieldInformation.KnownValueType("Attention_Button_Pressed", 0x4A, 164, ReturnValue.Length);
            ReturnValue.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DisplayType_Hex, ProtocolInterface.DisplayTypes.DisplayType_Bin, ProtocolInterface.DisplayTypes.DisplayType_Dec };
            return ReturnValue;
        }
        /// <summary>
        /// Registers this field under "Message Code", the same name GetVisual shows.
        /// </summary>
        public override void FillElementList(ObjectHashTable ElementList) {
            ElementList.Add("Message Code", this);
        }

        /// <summary>
        /// Compares this field with a search condition. An invalid field or a value that is not a
        /// UInt64 never matches. Search types other than the five handled here fall through to
        /// false.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false;
            if (!(cond.Value is UInt64)) return false;
            // Sign turns the magnitude into a signed bound. With Value 0x40 and Sign -1 the bound
            // is -64, so Greater matches every FieldData and Less matches none.
            long Value = (long) (ulong) cond.Value * cond.Sign;
            switch (cond.Type) {
                case ProtocolInterface.SearchType.SearchType_Equals: {
                        // When the condition names a ValueID, only the decoded ID is compared and
                        // the raw number is ignored. For example, ValueID 158 matches whatever
                        // code decoded to Attention_Indicator_On.
                        if (cond.ValueID != 65535) {
                            if (cond.ValueID == ValueID) return true;
                            break;
                        }
                        if ((long) (ulong) FieldData == Value) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_LessEquals: {
                        if ((long) (ulong) FieldData <= Value) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_Less: {
                        if ((long) (ulong) FieldData < Value) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_GreaterEquals: {
                        if ((long) (ulong) FieldData >= Value) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_Greater: {
                        if ((long) (ulong) FieldData > Value) return true;
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Expands FieldData into Length bytes of 0 or 1, most significant bit first. With
        /// FieldData 0x41 and Length 8 the result is 0,1,0,0,0,0,0,1. An invalid field yields an
        /// empty array.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload) {
            if (!DataValid) return new byte[0];
            byte[] ans = new byte[Length];
            for (int i = 0; i < Length; i++) ans[i] = (byte) ((FieldData >> (Length - i - 1)) & (uint) 0x1);
            return ans;
        }
        /// <summary>
        /// A null Mask is reported as Length zero bytes, so while the data is valid callers always
        /// get an array of the field's width.
        /// </summary>
        public override byte[] GetMask(byte[] payloadMask) {
            if (!DataValid) return new byte[0];
            if (Mask == null) return new byte[Length];
            return Mask;
        }

        /// <summary>
        /// Inverse of CreateBitStream: takes the low bit of each Data byte, with the first byte as
        /// the most significant bit. If Data has fewer than Length entries, the loop stops there
        /// and the missing low-order bits stay zero. For example, Data {1,0,1} with Length 8 gives
        /// 0xA0.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask) {
            if (!DataValid) return;
            FieldData = (uint) 0x0;
            int Index = 0;
            for (; Index < Length && Index < Data.Length; Index++)
                FieldData |= ((uint) (Data[Index] & (uint) 0x1)) << (Length - Index - 1);
            // Index never exceeds Length, so this allocates Length bytes. The count actually read
            // is passed on to SetValueGeneric.
            Mask = new byte[System.Math.Max(Index, Length)];
            SetValueGeneric(mask, Index);
        }
        /// <summary>
        /// Same value that GetVisual writes as the record ID.
        /// </summary>
        public override ulong ID {
            get {
                return 0x7597284500020087;
            }
        }
    }
}
