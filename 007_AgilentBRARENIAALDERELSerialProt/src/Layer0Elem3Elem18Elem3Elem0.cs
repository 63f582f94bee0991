/*
 * Holds a 64-bit field named "Reserved" as a packed byte array rather than an integer. It has no
 * known values: ExecuteValue always gives 65535, so the display and GetValue show only formatted
 * data. Search takes string conditions and matches them against the formatted text, partly through
 * regular expressions. CreateBitStream and SetValue convert between the packed bytes and one byte
 * per bit, with the bits of any partial byte first.
 */
using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem3Elem0 : Field {
        /// <summary>
        /// Packed bits, starting null. A leading partial byte keeps Length % 8 bits in its low
        /// positions, followed by whole bytes with the most significant bit first.
        /// </summary>
        protected byte[] FieldData = null;
        public Layer0Elem3Elem18Elem3Elem0(Variables theVariables) : base(theVariables) {
            displayType = (ProtocolInterface.DisplayTypes) 0x0;
        }

        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {
        }
        protected override bool ExecuteConditions(int DataLeft) {
            bool theResults = true;
            return theResults;
        }
        protected override string ExecuteCheck(int DataLeft) {
            string theResults = "";
            return theResults;
        }
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
            // There is no value table, so every parse reports ValueID 65535, and this method never
            // adds to Error.
            return 65535;
        }

        protected override int ExecuteLength(int DataLeft, int DataPtr) {
            // Fixed at 64 bits, which is 8 bytes in FieldData.
            return 64;
        }

        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(System.IO.Stream packetWriter) {
            // Type code 166 ties Save and Load together; the array form passes no size argument.
            SaveGeneric(packetWriter, 166, FieldData);
        }
        public override bool Load(System.IO.Stream packetReader, ref short type) {
            return LoadGeneric(packetReader, ref type, 166, ref FieldData);
        }

        /// <summary>
        /// An invalid field is marked Excluded. Otherwise Value is the formatted bytes, and no
        /// value name is ever shown.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport theResults = new DataTransport();
            if (!DataValid) theResults.TransportType = DataTransport.TransportTypes.TransportType_Excluded;
            else {
                theResults.ID = 0x75972845000200A3;
                theResults.Name = "Reserved";
                theResults.Description = "";
                theResults.TransportType = DataTransport.TransportTypes.TransportType_Basic;
                theResults.Error = Error;
                theResults.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
                theResults.ValueDescription = "";
                theResults.ChildElems = null;
            }
            return theResults;
        }
        /// <summary>
        /// Value2 is never filled, so the parenthesised form is never produced and the plain
        /// formatted text is returned.
        /// </summary>
        public override string GetValue() {
            if (!DataValid) return null;
            string Value2 = "";
            if (ValueID != 65535) {
            }
            if (Value2 != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + Value2 + ")";
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
        }
        public override string GetValue(ProtocolInterface.DisplayTypes dt) {
            if (!DataValid) return null;
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        }
        /// <summary>
        /// Reports a Digital, variable field at least 64 bits wide that supports the hex, Binbytes
        /// and decimal display types.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation ReturnValue = new ProtocolInterface.FieldInformation();
            ReturnValue.FieldType = ProtocolInterface.FieldTypes.FieldType_Digital;
            ReturnValue.Variability = ProtocolInterface.FieldVariability.FieldVariableType_Variable;
            int current = 0;
            ReturnValue.Length = System.Math.Max((ushort) Length, (ushort) 64);
            current++;
            ReturnValue.MinValue = 0;
            ReturnValue.MaxValue = 0x8;
            ReturnValue.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DisplayType_Hex, ProtocolInterface.DisplayTypes.DisplayType_Binbytes, ProtocolInterface.DisplayTypes.DisplayType_Dec };
            return ReturnValue;
        }
        public override void FillElementList(ObjectHashTable ElementList) {
            ElementList.Add("Reserved", this);
        }

        public override bool Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false;
            if (!(cond.Value is string)) return false;
            switch (cond.Type) {
                case ProtocolInterface.SearchType.SearchType_Equals: {
                        // This field's ValueID is always 65535, so an Equals condition naming any
                        // other ValueID never matches.
                        if (cond.ValueID != 65535) {
                            if (cond.ValueID == ValueID) return true;
                            break;
                        }
                        // Compares text without a mask. The formatted value must exactly equal
                        // "0x" followed by the search text.
                        if (GlobalFunctions.StringFromField(FieldData, Length, null, displayType) == ("0x" + (string) cond.Value)) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_Start: {
                        // The search text is placed into a regular expression, so characters such
                        // as . or * act as pattern syntax. The pattern is anchored at the start,
                        // with an optional leading 0x allowed.
                        if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), "^(0x)?" + (string) cond.Value)) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_End: {
                        // Anchors the pattern at the end of the formatted text.
                        if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), ((string) cond.Value) + "$")) return true;
                        break;
                    }
                case ProtocolInterface.SearchType.SearchType_Contains: {
                        // Matches the pattern anywhere in the formatted text.
                        if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), ((string) cond.Value))) return true;
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Unpacks the bytes into Length entries of 0 or 1. With Length 12, it takes the low 4 bits
        /// of FieldData[0] first, then all 8 bits of FieldData[1] from the top. With Length 64 the
        /// partial step is skipped and 8 whole bytes give 64 entries.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload) {
            if (!DataValid) return new byte[0];
            byte[] ans = new byte[Length];
            int i;
            int j = 0;
            i = 0;
            for (int e = Length % 8 - 1; e >= 0; e--) ans[i++] = (byte) ((FieldData[j] >> e) & 1);
            // Moves past byte 0 only if it was a partial byte; otherwise byte 0 is treated as a
            // whole byte.
            if (Length % 8 > 0) j++;
            for (int t = (int) System.Math.Ceiling((double) Length / 8); j < t; j++) {
                for (int e = 7; e >= 0; e--) ans[i++] = (byte) ((FieldData[j] >> e) & 1);
            }
            return ans;
        }
        public override byte[] GetMask(byte[] payloadMask) {
            if (!DataValid) return new byte[0];
            // A null Mask becomes Length zero bytes.
            if (Mask == null) return new byte[Length];
            return Mask;
        }

        /// <summary>
        /// Packs the low bit of each Data entry into FieldData, in the layout CreateBitStream
        /// reads. Data must hold at least Length entries, because whole bytes consume eight entries
        /// at a time up to index Length - 1.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask) {
            if (!DataValid) return;
            int i;
            // Number of bytes needed, rounded up: Length 12 needs 2 and Length 64 needs 8.
            int Length2 = (int) System.Math.Ceiling((double) Length / 8);
            FieldData = new byte[Length2];
            int j = 0;
            i = 0;
            for (; i < Length % 8; i++)
                FieldData[j] = (byte) ((FieldData[j] << 1) | (byte) (Data[i] & (uint) 0x1));
            if (Length % 8 > 0) j++;
            for (; j < Length2; j++) {
                // Eight entries fill one byte, with the first entry in bit 7.
                FieldData[j] = (byte) (((Data[i] & (uint) 0x1) << 7) | ((Data[i + 1] & (uint) 0x1) << 6) | ((Data[i + 2] & (uint) 0x1) << 5) | ((Data[i + 3] & (uint) 0x1) << 4) | ((Data[i + 4] & (uint) 0x1) << 3) | ((Data[i + 5] & (uint) 0x1) << 2) | ((Data[i + 6] & (uint) 0x1) << 1) | (Data[i + 7] & (uint) 0x1));
                i += 8;
            }
            // i equals Length here, so Mask is Length bytes.
            Mask = new byte[System.Math.Max(i, Length)];
            SetValueGeneric(mask, i);
        }
        /// <summary>
        /// Matches the ID that GetVisual reports.
        /// </summary>
        public override ulong ID {
            get {
                return 0x75972845000200A3;
            }
        }
    }
}
