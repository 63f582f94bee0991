/*
 * Decodes and displays four one-bit status fields. Each field is a Field subclass that keeps its
 * raw bits in FieldData and maps them to a value ID and a text label. Parsing goes through the
 * base ExecuteMain, which fills FieldData by reference. ExecuteValue then sorts the bits by
 * calling a pair of Check methods in order; for Layer0Elem9 to Layer0Elem11 the first accepts 0,
 * and the second accepts 1 and also records an error string in the shared Variables.ErrorVariable.
 * The display, search, mask and bit-stream methods read FieldData together with the base class's
 * Length, Mask, ValueID and DataValid, and they return null, false or empty results when DataValid
 * is false. Each class pairs a type tag, used by both Save and Load, with a fixed ID reported by
 * the ID property and by GetVisual.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using System;
    using System.IO;

    /// <summary>
    /// One-bit field registered as "Disparity", whose value IDs 17 and 18 display as "Correct" and
    /// "Incorrect".
    /// </summary>
    public class Layer0Elem8 : Field {
        /// <summary>
        /// Raw field bits, right-aligned, so a one-bit field holds only 0 or 1. ExecuteMain
        /// (through ref), SetValue and Load write it, and every display, search and bit-stream
        /// method reads it.
        /// </summary>
        protected UInt32 FieldData = 0;

        public Layer0Elem8(Variables theVariables) : base(theVariables) {
            // Hex is only the default format; GetValue() and GetVisual use DisplayFormat, while
            // GetValue(dt) lets the caller override it.
            this.DisplayFormat = ProtocolInterface.DisplayTypes.DISP_HEX;
        }

        //Field Statement Execution Control
        protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft) {
        }

        /// <summary>
        /// There is no condition on this field, so it is always evaluated whatever DataLeft is.
        /// </summary>
        protected override Boolean ExecuteConditions(Int32 DataLeft) {
            Boolean Result = true;
            return Result;
        }

        /// <summary>
        /// An empty string means no check error; ExecuteValue below does the real value checking.
        /// </summary>
        protected override String ExecuteCheck(Int32 DataLeft) {
            String Error = "";
            return Error;
        }

        /// <summary>
        /// Sorts FieldData into a value ID by trying Layer0Elem8Value1 first and then
        /// Layer0Elem8Value2, so the first check that accepts decides the result. When neither
        /// accepts, it returns the sentinel 0xFFFF, which GetVisual, GetValue and Search all treat
        /// as "no known value". It also appends "Invalid Value" to Error, unless DisableCheck
        /// suppresses the message.
        /// </summary>
        protected override UInt16 ExecuteValue(ref System.String Error, Boolean DisableCheck) {
            if (Layer0Elem8Value1.Check(FieldData, TheVariables) == true) return 17;
            else if (Layer0Elem8Value2.Check(FieldData, TheVariables) == true) return 18;
            else {
                // Appends rather than overwrites, so any earlier error text in Error is kept.
                if (!DisableCheck) Error += "Invalid Value";
                return 0xFFFF;
            } 
        }

        /// <summary>
        /// Reports a constant length of 1 whatever DataLeft and DataPtr are, matching the 1 passed
        /// as size to SaveGeneric and LoadGeneric and the 2^1 - 1 maximum in GetFieldType.
        /// </summary>
        protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr) {
            return 1;
        }

        public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun) {
            // Hands FieldData to the base parser by ref so that parsing updates this instance's
            // stored bits directly.
            return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter) {
            // The tag 16 written here must match the tag Load expects, or a saved packet will not
            // read back into this field.
            this.SaveGeneric(packetWriter, 16, this.FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref Int16 type) {
            // Uses the same tag 16 and size 1 as Save, so the two stay symmetric.
            return this.LoadGeneric(packetReader, ref type, 16, ref this.FieldData, 1);
        }

        /// <summary>
        /// Builds the display record. An invalid field yields only a transport marked
        /// DataTypeInvalid, with no name or value filled in.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport RetVal = new DataTransport();
            if (!DataValid) RetVal.TransportType = DataTransport.TransportTypes.DataTypeInvalid;
            else {
                // Must stay equal to the ID property below so the display record and the field
                // identify the same element.
                RetVal.ID = 17683871969709195280;
                RetVal.Name = "Disparity";
                RetVal.Description = "";
                RetVal.TransportType = DataTransport.TransportTypes.DataTypeNormal;
                RetVal.Error = Error;
                // Starts with the numeric text; the mask test below may replace it with the label.
                RetVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                RetVal.ValueDescription = "";
                // Only the two known IDs get a label; 0xFFFF or any other ID leaves
                // ValueDescription empty.
                switch (ValueID) {
                    case 17:
                        RetVal.ValueDescription = "Correct";
                        break;
                    case 18:
                        RetVal.ValueDescription = "Incorrect";
                        break;
                }

                // A null or empty Mask counts as all-zero, the same as a mask whose bytes are all
                // 0.
                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                // Shows the label in place of the number only when no mask byte is set and the
                // value is known. Example: FieldData 1, Mask {0}, ValueID 18 gives Value
                // "Incorrect", but Mask {1} keeps the numeric string.
                if (AllMask && ValueID != 0xFFFF) RetVal.Value = RetVal.ValueDescription;
                // Cleared after use so the label is never shown twice; it is either in Value or
                // dropped.
                RetVal.ValueDescription = "";
                RetVal.ChildElems = null;
            }
            return RetVal;
        }

        /// <summary>
        /// Same label-or-number rule as GetVisual, but returns the string itself, and returns null
        /// when the data is invalid.
        /// </summary>
        public override System.String GetValue() {
            if (DataValid) {
                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                // A known ID with no matching case falls through to the numeric text below.
                if (AllMask && ValueID != 0xFFFF) {
                    switch (ValueID) {
                        case 17:
                            return "Correct";
                        case 18:
                            return "Incorrect";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            } else return null;
        }

        /// <summary>
        /// Always formats the raw number in the requested display type and never substitutes a
        /// label.
        /// </summary>
        public override System.String GetValue(ProtocolInterface.DisplayTypes dt) {
            if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

        /// <summary>
        /// Describes the field for editors and filters: a fixed single bit with raw values 0 and 1,
        /// each tied to its value ID.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation FieldType = new ProtocolInterface.FieldInformation();
            FieldType.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_ASCII;
            FieldType.Variability = ProtocolInterface.FieldVariability.VARIABILITY_FIXED_BUT_NOT_DEFINE;
            Int32 KnownValueSize = 0;
            // Clamps the reported length to at least 1, so a field whose Length is still 0 is
            // reported as one unit long.
            FieldType.Length = Math.Max((UInt16)this.Length, (UInt16)1);
            KnownValueSize++;
            FieldType.MinValue = 0;
            // 2^1 - 1 = 1, the largest value one bit can hold.
            FieldType.MaxValue = (UInt64)(Math.Pow(2, 1) - 1);
            FieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
            // Pairs raw value 0 with ID 17 and the label "Correct"; the ID must match what
            // ExecuteValue returns.
            FieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Correct", (Int32)0, (UInt16)17, (Int64)FieldType.Length);
            FieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Incorrect", (Int32)1, (UInt16)18, (Int64)FieldType.Length);
            FieldType.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DISP_HEX, ProtocolInterface.DisplayTypes.DISP_DECBIN, ProtocolInterface.DisplayTypes.DISP_BIN };
            return FieldType;
        }

        public override void FillElementList(ObjectHashTable ElementList) {
            // Registers this field under its display name so it can be looked up by name.
            ElementList.Add("Disparity", this);
        }

        /// <summary>
        /// Matches this field against a numeric search condition. Non-numeric values, invalid data
        /// and unlisted search types all give false.
        /// </summary>
        public override Boolean Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false; //can't match if data invalid

            if (!(cond.Value is System.UInt64)) return false; //search only works on numbers

            // Applies the sign to the magnitude. Example: Value 1 and Sign -1 give addr -1, so
            // LESSTHAN against FieldData 0 tests 0 < -1 and returns false.
            Int64 addr = (Int64)(UInt64)cond.Value * cond.Sign;
            switch (cond.Type) {
                //The following 5 conditions are numeric searches
                case ProtocolInterface.SearchType.EQUAL:
                    //if value is defined for field, use it to compare
                    if (cond.ValueID != 0xFFFF) {
                        // When the condition names a value ID, only the IDs are compared and the
                        // raw number is ignored.
                        if (cond.ValueID == ValueID) return true;
                    } else if ((Int64)FieldData == addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSEQUAL:
                    if ((Int64)FieldData <= addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSTHAN:
                    if ((Int64)FieldData < addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATEQUAL:
                    if ((Int64)FieldData >= addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATTHAN:
                    if ((Int64)FieldData > addr) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Expands the field into one byte per bit, most significant bit first, with each byte 0 or
        /// 1. Example: Length 1 and FieldData 1 give {1}; Length 3 and FieldData 5 would give
        /// {1,0,1}.
        /// </summary>
        public override Byte[] CreateBitStream(Byte[] payload) {
            if (!DataValid) return new Byte[0];
            Byte[] BitStream = new Byte[Length];
            for (Int32 i = 0; i < Length; i++) { //one bit per byte, leftmost bit first
                BitStream[i] = (Byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return BitStream;
        }

        /// <summary>
        /// A field without a mask gets an all-zero mask of Length bytes, which GetVisual and
        /// GetValue read as unmasked.
        /// </summary>
        public override Byte[] GetMask(Byte[] payloadMask) {
            if (!DataValid) return new Byte[0];
            // The array is new on each call, so writing to it does not change the field.
            if (Mask == null) return new Byte[Length];
            return Mask;
        }

        /// <summary>
        /// The reverse of CreateBitStream: it rebuilds FieldData from one byte per bit, keeping
        /// only the low bit of each byte.
        /// </summary>
        public override void SetValue(Byte[] Data, Byte[] mask) {
            if (!DataValid) return;

            FieldData = 0;
            Int32 r;
            // Stops at the shorter of Length and Data. With an empty Data, FieldData stays 0 and r
            // stays 0.
            for (r = 0; r < Length && r < Data.Length; r++) { //start at left, moving right
                // Example: Data {0x03} with Length 1 sets FieldData to 1, because only bit 0 of
                // 0x03 is used.
                FieldData |= (UInt32)((Data[r] & 0x01) << (Length - r - 1)); //get one bit from each byte from array and add it in bit by bit to the right
            }
            // Since r never exceeds Length, the new mask is always Length bytes long.
            Mask = new Byte[Math.Max(r, Length)];
            // Passes r, the number of bytes actually read, to the base class for applying the
            // caller's mask.
            SetValueGeneric(mask, r);
        }

        public override UInt64 ID {
            get {
                // Same constant as GetVisual's RetVal.ID; change both together.
                return 17683871969709195280;
            }
        }
    }

    /// <summary>
    /// Value check for Layer0Elem9 that accepts only 0; TheVariables is not used here.
    /// </summary>
    public class Layer0Elem9Value1 {
        /// <summary>
        /// Has no side effects, so calling it any number of times is harmless.
        /// </summary>
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 0;

            return RetVal;
        }
    }

    /// <summary>
    /// Value check for Layer0Elem9 that accepts only 1 and flags it as a payload size error.
    /// </summary>
    public class Layer0Elem9Value2 {
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 1;
            // A side effect of checking: each call that accepts 1 adds another "Wrong Payload
            // Size" entry to the shared ErrorVariable.
            if (RetVal) TheVariables.ErrorVariable.Add("Wrong Payload Size");

            return RetVal;
        }
    }

    /// <summary>
    /// One-bit field registered as "Payload Size". Value ID 20 means "Correct" (raw 0) and 21 means
    /// "Incorrect" (raw 1).
    /// </summary>
    public class Layer0Elem9 : Field {
        /// <summary>
        /// Raw bit for this field, 0 or 1, written by parsing, SetValue and Load.
        /// </summary>
        protected UInt32 FieldData = 0;

        public Layer0Elem9(Variables theVariables) : base(theVariables) {
            // Default display format; callers can still ask for another format through
            // GetValue(dt).
            this.DisplayFormat = ProtocolInterface.DisplayTypes.DISP_HEX;
        }

        //Field Statement Execution Control
        protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft) {
        }

        /// <summary>
        /// Always true, so this field is never skipped for lack of a condition.
        /// </summary>
        protected override Boolean ExecuteConditions(Int32 DataLeft) {
            Boolean Result = true;
            return Result;
        }

        /// <summary>
        /// No field-level check; any error text comes from ExecuteValue instead.
        /// </summary>
        protected override String ExecuteCheck(Int32 DataLeft) {
            String Error = "";
            return Error;
        }

        /// <summary>
        /// The order matters: Value1 runs first, so raw 0 returns 20 without calling Value2 and
        /// adds no error entry. Raw 1 reaches Value2, which returns 21 and records "Wrong Payload
        /// Size".
        /// </summary>
        protected override UInt16 ExecuteValue(ref System.String Error, Boolean DisableCheck) {
            if (Layer0Elem9Value1.Check(FieldData, TheVariables) == true) return 20;
            else if (Layer0Elem9Value2.Check(FieldData, TheVariables) == true) return 21;
            else {
                // Unreachable in practice for a one-bit value, since 0 and 1 are both caught
                // above, but it would give 0xFFFF and "Invalid Value".
                if (!DisableCheck) Error += "Invalid Value";
                return 0xFFFF;
            } 
        }

        protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr) {
            // Fixed length of 1, matching the single bit that CreateBitStream and SetValue handle.
            return 1;
        }

        public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun) {
            // Parses into this instance's FieldData through ref.
            return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter) {
            // Type tag 19 identifies this field in the saved stream and must match Load.
            this.SaveGeneric(packetWriter, 19, this.FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref Int16 type) {
            // Reads back with tag 19 and size 1, mirroring Save.
            return this.LoadGeneric(packetReader, ref type, 19, ref this.FieldData, 1);
        }

        /// <summary>
        /// Display record for "Payload Size"; when the field is unmasked and known, the label
        /// replaces the number.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport RetVal = new DataTransport();
            if (!DataValid) RetVal.TransportType = DataTransport.TransportTypes.DataTypeInvalid;
            else {
                // Kept equal to the ID property below.
                RetVal.ID = 17683871969709195283;
                RetVal.Name = "Payload Size";
                RetVal.Description = "";
                RetVal.TransportType = DataTransport.TransportTypes.DataTypeNormal;
                RetVal.Error = Error;
                RetVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                RetVal.ValueDescription = "";
                // Maps 20 to "Correct" and 21 to "Incorrect"; other IDs leave the description
                // empty.
                switch (ValueID) {
                    case 20:
                        RetVal.ValueDescription = "Correct";
                        break;
                    case 21:
                        RetVal.ValueDescription = "Incorrect";
                        break;
                }

                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                // Example: raw 1 with a null Mask gives Value "Incorrect"; any nonzero mask byte
                // keeps the hex text.
                if (AllMask && ValueID != 0xFFFF) RetVal.Value = RetVal.ValueDescription;
                // The description field always ends up empty in the returned record.
                RetVal.ValueDescription = "";
                RetVal.ChildElems = null;
            }
            return RetVal;
        }

        /// <summary>
        /// Returns the label for an unmasked known value, the formatted number otherwise, and null
        /// if the data is invalid.
        /// </summary>
        public override System.String GetValue() {
            if (DataValid) {
                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                if (AllMask && ValueID != 0xFFFF) {
                    switch (ValueID) {
                        case 20:
                            return "Correct";
                        case 21:
                            return "Incorrect";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            } else return null;
        }

        /// <summary>
        /// Numeric text in the caller's format, with no label substitution.
        /// </summary>
        public override System.String GetValue(ProtocolInterface.DisplayTypes dt) {
            if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

        /// <summary>
        /// Reports one bit with raw values 0 and 1 tied to IDs 20 and 21.
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation FieldType = new ProtocolInterface.FieldInformation();
            FieldType.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_ASCII;
            FieldType.Variability = ProtocolInterface.FieldVariability.VARIABILITY_FIXED_BUT_NOT_DEFINE;
            Int32 KnownValueSize = 0;
            // Length is clamped to at least 1.
            FieldType.Length = Math.Max((UInt16)this.Length, (UInt16)1);
            KnownValueSize++;
            FieldType.MinValue = 0;
            // Maximum is 1, the top value of a single bit.
            FieldType.MaxValue = (UInt64)(Math.Pow(2, 1) - 1);
            FieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
            FieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Correct", (Int32)0, (UInt16)20, (Int64)FieldType.Length);
            // Raw value 1 pairs with ID 21, the value whose check also records a payload size
            // error.
            FieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Incorrect", (Int32)1, (UInt16)21, (Int64)FieldType.Length);
            FieldType.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DISP_HEX, ProtocolInterface.DisplayTypes.DISP_DECBIN, ProtocolInterface.DisplayTypes.DISP_BIN };
            return FieldType;
        }

        public override void FillElementList(ObjectHashTable ElementList) {
            // The name here matches the Name set in GetVisual.
            ElementList.Add("Payload Size", this);
        }

        /// <summary>
        /// An EQUAL condition carrying a value ID compares IDs; all other numeric conditions
        /// compare the signed search value with FieldData.
        /// </summary>
        public override Boolean Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false; //can't match if data invalid

            if (!(cond.Value is System.UInt64)) return false; //search only works on numbers

            // Sign turns the unsigned search value into a signed target, for example 1 × -1 = -1.
            Int64 addr = (Int64)(UInt64)cond.Value * cond.Sign;
            switch (cond.Type) {
                //The following 5 conditions are numeric searches
                case ProtocolInterface.SearchType.EQUAL:
                    //if value is defined for field, use it to compare
                    if (cond.ValueID != 0xFFFF) {
                        // Example: a condition with ValueID 21 matches only when ExecuteValue
                        // assigned 21, that is when the raw bit was 1.
                        if (cond.ValueID == ValueID) return true;
                    } else if ((Int64)FieldData == addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSEQUAL:
                    if ((Int64)FieldData <= addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSTHAN:
                    if ((Int64)FieldData < addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATEQUAL:
                    if ((Int64)FieldData >= addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATTHAN:
                    if ((Int64)FieldData > addr) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// One output byte per bit, most significant first; an invalid field gives an empty array.
        /// </summary>
        public override Byte[] CreateBitStream(Byte[] payload) {
            if (!DataValid) return new Byte[0];
            Byte[] BitStream = new Byte[Length];
            for (Int32 i = 0; i < Length; i++) { //one bit per byte, leftmost bit first
                BitStream[i] = (Byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return BitStream;
        }

        /// <summary>
        /// Returns an all-zero mask of Length bytes when none is set; otherwise the stored Mask
        /// array itself.
        /// </summary>
        public override Byte[] GetMask(Byte[] payloadMask) {
            if (!DataValid) return new Byte[0];
            if (Mask == null) return new Byte[Length];
            return Mask;
        }

        /// <summary>
        /// Rebuilds FieldData from bit bytes and resets Mask before the base class applies the
        /// caller's mask. Does nothing when the data is invalid.
        /// </summary>
        public override void SetValue(Byte[] Data, Byte[] mask) {
            if (!DataValid) return;

            FieldData = 0;
            Int32 r;
            for (r = 0; r < Length && r < Data.Length; r++) { //start at left, moving right
                // Only bit 0 of each byte counts, so 0x02 reads as 0 and 0x03 as 1.
                FieldData |= (UInt32)((Data[r] & 0x01) << (Length - r - 1)); //get one bit from each byte from array and add it in bit by bit to the right
            }
            Mask = new Byte[Math.Max(r, Length)];
            // r is the number of bytes consumed, at most Length.
            SetValueGeneric(mask, r);
        }

        public override UInt64 ID {
            get {
                // Same constant as GetVisual's RetVal.ID for this field.
                return 17683871969709195283;
            }
        }
    }

    /// <summary>
    /// Value check for Layer0Elem10 that accepts only 0 and has no side effects.
    /// </summary>
    public class Layer0Elem10Value1 {
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 0;

            return RetVal;
        }
    }

    /// <summary>
    /// Value check for Layer0Elem10 that accepts only 1 and records "TLP Poisoned" in the shared
    /// error list.
    /// </summary>
    public class Layer0Elem10Value2 {
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 1;
            // Each call that accepts 1 adds one entry, so repeated evaluation of the same packet
            // adds repeated entries.
            if (RetVal) TheVariables.ErrorVariable.Add("TLP Poisoned");

            return RetVal;
        }
    }

    /// <summary>
    /// One-bit field registered as "TLP Poisoned". Value ID 23 means "Disabled" (raw 0) and 24
    /// means "Enabled" (raw 1).
    /// </summary>
    public class Layer0Elem10 : Field {
        /// <summary>
        /// Raw bit of this field, filled by parsing, SetValue or Load.
        /// </summary>
        protected UInt32 FieldData = 0;

        public Layer0Elem10(Variables theVariables) : base(theVariables) {
            // Hex is the default format used by GetValue() and GetVisual.
            this.DisplayFormat = ProtocolInterface.DisplayTypes.DISP_HEX;
        }

        //Field Statement Execution Control
        protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft) {
        }

        /// <summary>
        /// No condition applies, so the field is always evaluated.
        /// </summary>
        protected override Boolean ExecuteConditions(Int32 DataLeft) {
            Boolean Result = true;
            return Result;
        }

        /// <summary>
        /// No field-level error; ExecuteValue does the checking.
        /// </summary>
        protected override String ExecuteCheck(Int32 DataLeft) {
            String Error = "";
            return Error;
        }

        /// <summary>
        /// Raw 0 gives 23 with no side effect. Raw 1 gives 24 and, through Value2, appends "TLP
        /// Poisoned" to ErrorVariable. Anything else gives 0xFFFF and, unless DisableCheck is set,
        /// "Invalid Value".
        /// </summary>
        protected override UInt16 ExecuteValue(ref System.String Error, Boolean DisableCheck) {
            if (Layer0Elem10Value1.Check(FieldData, TheVariables) == true) return 23;
            else if (Layer0Elem10Value2.Check(FieldData, TheVariables) == true) return 24;
            else {
                if (!DisableCheck) Error += "Invalid Value";
                return 0xFFFF;
            } 
        }

        protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr) {
            // Always 1, independent of the remaining data.
            return 1;
        }

        public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun) {
            // ExecuteMain writes the parsed bits straight into FieldData.
            return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter) {
            // Tag 22 marks this field in the saved stream; Load uses the same tag.
            this.SaveGeneric(packetWriter, 22, this.FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref Int16 type) {
            // Symmetric with Save: tag 22, size 1.
            return this.LoadGeneric(packetReader, ref type, 22, ref this.FieldData, 1);
        }

        /// <summary>
        /// Builds the display record for "TLP Poisoned", showing "Disabled" or "Enabled" in place
        /// of the number when no mask bit is set.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport RetVal = new DataTransport();
            if (!DataValid) RetVal.TransportType = DataTransport.TransportTypes.DataTypeInvalid;
            else {
                // Matches the ID property below.
                RetVal.ID = 17683871969709195286;
                RetVal.Name = "TLP Poisoned";
                RetVal.Description = "";
                RetVal.TransportType = DataTransport.TransportTypes.DataTypeNormal;
                RetVal.Error = Error;
                RetVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                RetVal.ValueDescription = "";
                // IDs 23 and 24 map to "Disabled" and "Enabled"; any other ID leaves no label.
                switch (ValueID) {
                    case 23:
                        RetVal.ValueDescription = "Disabled";
                        break;
                    case 24:
                        RetVal.ValueDescription = "Enabled";
                        break;
                }

                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                // Example: raw 1, Mask {0} and ValueID 24 give Value "Enabled"; Mask {1} gives the
                // hex string.
                if (AllMask && ValueID != 0xFFFF) RetVal.Value = RetVal.ValueDescription;
                RetVal.ValueDescription = "";
                RetVal.ChildElems = null;
            }
            return RetVal;
        }

        /// <summary>
        /// Returns the label when unmasked and known, the hex or other DisplayFormat text
        /// otherwise, and null for invalid data.
        /// </summary>
        public override System.String GetValue() {
            if (DataValid) {
                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                if (AllMask && ValueID != 0xFFFF) {
                    switch (ValueID) {
                        case 23:
                            return "Disabled";
                        case 24:
                            return "Enabled";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            } else return null;
        }

        /// <summary>
        /// Formats the raw value in the requested display type and never returns a label.
        /// </summary>
        public override System.String GetValue(ProtocolInterface.DisplayTypes dt) {
            if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

        /// <summary>
        /// Describes one bit whose known values are 0 for "Disabled" (ID 23) and 1 for "Enabled"
        /// (ID 24).
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation FieldType = new ProtocolInterface.FieldInformation();
            FieldType.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_ASCII;
            FieldType.Variability = ProtocolInterface.FieldVariability.VARIABILITY_FIXED_BUT_NOT_DEFINE;
            Int32 KnownValueSize = 0;
            // A Length of 0 is reported as 1.
            FieldType.Length = Math.Max((UInt16)this.Length, (UInt16)1);
            KnownValueSize++;
            FieldType.MinValue = 0;
            // 2^1 - 1 = 1.
            FieldType.MaxValue = (UInt64)(Math.Pow(2, 1) - 1);
            FieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
            FieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Disabled", (Int32)0, (UInt16)23, (Int64)FieldType.Length);
            FieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Enabled", (Int32)1, (UInt16)24, (Int64)FieldType.Length);
            FieldType.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DISP_HEX, ProtocolInterface.DisplayTypes.DISP_DECBIN, ProtocolInterface.DisplayTypes.DISP_BIN };
            return FieldType;
        }

        public override void FillElementList(ObjectHashTable ElementList) {
            // Registers the field under the same name GetVisual shows.
            ElementList.Add("TLP Poisoned", this);
        }

        /// <summary>
        /// Numeric search over the single bit. For example, GREATEQUAL with Value 1 and Sign 1
        /// matches only raw 1.
        /// </summary>
        public override Boolean Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false; //can't match if data invalid

            if (!(cond.Value is System.UInt64)) return false; //search only works on numbers

            // Sign is multiplied in before the comparison, so a negative target is possible.
            Int64 addr = (Int64)(UInt64)cond.Value * cond.Sign;
            switch (cond.Type) {
                //The following 5 conditions are numeric searches
                case ProtocolInterface.SearchType.EQUAL:
                    //if value is defined for field, use it to compare
                    if (cond.ValueID != 0xFFFF) {
                        // An ID match, for example 24, stands for raw 1 without looking at
                        // FieldData.
                        if (cond.ValueID == ValueID) return true;
                    } else if ((Int64)FieldData == addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSEQUAL:
                    if ((Int64)FieldData <= addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSTHAN:
                    if ((Int64)FieldData < addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATEQUAL:
                    if ((Int64)FieldData >= addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATTHAN:
                    if ((Int64)FieldData > addr) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Bit bytes most significant first; for a one-bit field the result is {FieldData}.
        /// </summary>
        public override Byte[] CreateBitStream(Byte[] payload) {
            if (!DataValid) return new Byte[0];
            Byte[] BitStream = new Byte[Length];
            for (Int32 i = 0; i < Length; i++) { //one bit per byte, leftmost bit first
                BitStream[i] = (Byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return BitStream;
        }

        /// <summary>
        /// A null Mask gives a fresh all-zero array of Length bytes.
        /// </summary>
        public override Byte[] GetMask(Byte[] payloadMask) {
            if (!DataValid) return new Byte[0];
            if (Mask == null) return new Byte[Length];
            return Mask;
        }

        /// <summary>
        /// Keeps only bit 0 of each input byte. With empty Data, FieldData becomes 0.
        /// </summary>
        public override void SetValue(Byte[] Data, Byte[] mask) {
            if (!DataValid) return;

            FieldData = 0;
            Int32 r;
            for (r = 0; r < Length && r < Data.Length; r++) { //start at left, moving right
                // Shifts each bit into place from the left; with Length 1 the shift is 0.
                FieldData |= (UInt32)((Data[r] & 0x01) << (Length - r - 1)); //get one bit from each byte from array and add it in bit by bit to the right
            }
            Mask = new Byte[Math.Max(r, Length)];
            // Lets the base class apply the caller's mask over the r bytes actually read.
            SetValueGeneric(mask, r);
        }

        public override UInt64 ID {
            get {
                // Must match RetVal.ID in GetVisual.
                return 17683871969709195286;
            }
        }
    }

    /// <summary>
    /// Value check for Layer0Elem11 that accepts only 0, with no side effects.
    /// </summary>
    public class Layer0Elem11Value1 {
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 0;

            return RetVal;
        }
    }

    /// <summary>
    /// Value check for Layer0Elem11 that accepts only 1 and records "TLP Nullified" in the shared
    /// error list.
    /// </summary>
    public class Layer0Elem11Value2 {
        public static Boolean Check(UInt32 Value, Variables TheVariables) {
            Boolean RetVal = Value == 1;
            // Adds an entry on every accepting call, so repeated evaluation adds repeated entries.
            if (RetVal) TheVariables.ErrorVariable.Add("TLP Nullified");

            return RetVal;
        }
    }

    /// <summary>
    /// One-bit field registered as "TLP Nullified". Value ID 26 means "Disabled" (raw 0) and 27
    /// means "Enabled" (raw 1).
    /// </summary>
    public class Layer0Elem11 : Field {
        /// <summary>
        /// Raw bit of this field, written by parsing, SetValue or Load.
        /// </summary>
        protected UInt32 FieldData = 0;

        public Layer0Elem11(Variables theVariables) : base(theVariables) {
            // Hex is only the default display format.
            this.DisplayFormat = ProtocolInterface.DisplayTypes.DISP_HEX;
        }

        //Field Statement Execution Control
        protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft) {
        }

        /// <summary>
        /// No condition, so the field is always evaluated.
        /// </summary>
        protected override Boolean ExecuteConditions(Int32 DataLeft) {
            Boolean Result = true;
            return Result;
        }

        /// <summary>
        /// No field-level error; ExecuteValue sets value errors.
        /// </summary>
        protected override String ExecuteCheck(Int32 DataLeft) {
            String Error = "";
            return Error;
        }

        /// <summary>
        /// Raw 0 gives 26 before Value2 is called, so no error entry is added. Raw 1 gives 27 and
        /// records "TLP Nullified".
        /// </summary>
        protected override UInt16 ExecuteValue(ref System.String Error, Boolean DisableCheck) {
            if (Layer0Elem11Value1.Check(FieldData, TheVariables) == true) return 26;
            else if (Layer0Elem11Value2.Check(FieldData, TheVariables) == true) return 27;
            else {
                // Only reached for a value other than 0 or 1. Text is appended unless checks are
                // disabled.
                if (!DisableCheck) Error += "Invalid Value";
                return 0xFFFF;
            } 
        }

        protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr) {
            // Constant length of 1, matching the size used by Save and Load.
            return 1;
        }

        public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun) {
            // Fills FieldData by ref through the base parser.
            return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(Stream packetWriter) {
            // Tag 25 ties the saved record to this field type; Load must use the same tag.
            this.SaveGeneric(packetWriter, 25, this.FieldData, 1);
        }

        public override Boolean Load(Stream packetReader, ref Int16 type) {
            // Mirrors Save with tag 25 and size 1.
            return this.LoadGeneric(packetReader, ref type, 25, ref this.FieldData, 1);
        }

        /// <summary>
        /// Display record for "TLP Nullified"; the label replaces the number only when unmasked and
        /// known.
        /// </summary>
        public override DataTransport GetVisual() {
            DataTransport RetVal = new DataTransport();
            if (!DataValid) RetVal.TransportType = DataTransport.TransportTypes.DataTypeInvalid;
            else {
                // Same constant as the ID property.
                RetVal.ID = 17683871969709195289;
                RetVal.Name = "TLP Nullified";
                RetVal.Description = "";
                RetVal.TransportType = DataTransport.TransportTypes.DataTypeNormal;
                RetVal.Error = Error;
                RetVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                RetVal.ValueDescription = "";
                // IDs 26 and 27 give "Disabled" and "Enabled"; 0xFFFF gives no label.
                switch (ValueID) {
                    case 26:
                        RetVal.ValueDescription = "Disabled";
                        break;
                    case 27:
                        RetVal.ValueDescription = "Enabled";
                        break;
                }

                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                // Example: raw 0 with an empty Mask gives Value "Disabled".
                if (AllMask && ValueID != 0xFFFF) RetVal.Value = RetVal.ValueDescription;
                RetVal.ValueDescription = "";
                RetVal.ChildElems = null;
            }
            return RetVal;
        }

        /// <summary>
        /// Label for an unmasked known value, formatted number otherwise, null when invalid.
        /// </summary>
        public override System.String GetValue() {
            if (DataValid) {
                Boolean AllMask = true;
                if ((Mask != null) && (Mask.Length > 0)) {
                    for (int i = 0; i < Mask.Length; i++) AllMask &= (Mask[i] == 0);
                }
                if (AllMask && ValueID != 0xFFFF) {
                    switch (ValueID) {
                        case 26:
                            return "Disabled";
                        case 27:
                            return "Enabled";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            } else return null;
        }

        /// <summary>
        /// Formats the raw bit in the caller's display type.
        /// </summary>
        public override System.String GetValue(ProtocolInterface.DisplayTypes dt) {
            if (DataValid) return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

        /// <summary>
        /// Describes one bit with known values 0 (ID 26) and 1 (ID 27).
        /// </summary>
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation FieldType = new ProtocolInterface.FieldInformation();
            FieldType.FieldType = ProtocolInterface.FieldTypes.FIELD_TYPE_ASCII;
            FieldType.Variability = ProtocolInterface.FieldVariability.VARIABILITY_FIXED_BUT_NOT_DEFINE;
            Int32 KnownValueSize = 0;
            // Reports at least length 1.
            FieldType.Length = Math.Max((UInt16)this.Length, (UInt16)1);
            KnownValueSize++;
            FieldType.MinValue = 0;
            // Largest raw value is 1.
            FieldType.MaxValue = (UInt64)(Math.Pow(2, 1) - 1);
            FieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
            FieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Disabled", (Int32)0, (UInt16)26, (Int64)FieldType.Length);
            FieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Enabled", (Int32)1, (UInt16)27, (Int64)FieldType.Length);
            FieldType.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DISP_HEX, ProtocolInterface.DisplayTypes.DISP_DECBIN, ProtocolInterface.DisplayTypes.DISP_BIN };
            return FieldType;
        }

        public override void FillElementList(ObjectHashTable ElementList) {
            // Uses the same name as the display record.
            ElementList.Add("TLP Nullified", this);
        }

        /// <summary>
        /// An EQUAL condition with a value ID compares IDs; the other four types compare signed
        /// numbers; any other type returns false.
        /// </summary>
        public override Boolean Search(ProtocolInterface.SearchConditions cond) {
            if (!DataValid) return false; //can't match if data invalid

            if (!(cond.Value is System.UInt64)) return false; //search only works on numbers

            // Signed search target: magnitude times Sign.
            Int64 addr = (Int64)(UInt64)cond.Value * cond.Sign;
            switch (cond.Type) {
                //The following 5 conditions are numeric searches
                case ProtocolInterface.SearchType.EQUAL:
                    //if value is defined for field, use it to compare
                    if (cond.ValueID != 0xFFFF) {
                        // For example, a condition ID of 27 matches only a field whose raw bit was
                        // 1.
                        if (cond.ValueID == ValueID) return true;
                    } else if ((Int64)FieldData == addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSEQUAL:
                    if ((Int64)FieldData <= addr) return true;
                    break;
                case ProtocolInterface.SearchType.LESSTHAN:
                    if ((Int64)FieldData < addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATEQUAL:
                    if ((Int64)FieldData >= addr) return true;
                    break;
                case ProtocolInterface.SearchType.GREATTHAN:
                    if ((Int64)FieldData > addr) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty array for invalid data; otherwise Length bytes of 0 or 1.
        /// </summary>
        public override Byte[] CreateBitStream(Byte[] payload) {
            if (!DataValid) return new Byte[0];
            Byte[] BitStream = new Byte[Length];
            for (Int32 i = 0; i < Length; i++) { //one bit per byte, leftmost bit first
                BitStream[i] = (Byte)((FieldData >> (Length - i - 1)) & 1);
            }
            return BitStream;
        }

        /// <summary>
        /// A null Mask gives an unmasked all-zero array of Length bytes.
        /// </summary>
        public override Byte[] GetMask(Byte[] payloadMask) {
            if (!DataValid) return new Byte[0];
            if (Mask == null) return new Byte[Length];
            return Mask;
        }

        /// <summary>
        /// Rebuilds the bit from the low bit of each input byte, then resets and reapplies the
        /// mask.
        /// </summary>
        public override void SetValue(Byte[] Data, Byte[] mask) {
            if (!DataValid) return;

            FieldData = 0;
            Int32 r;
            for (r = 0; r < Length && r < Data.Length; r++) { //start at left, moving right
                // Data bytes beyond Length are ignored.
                FieldData |= (UInt32)((Data[r] & 0x01) << (Length - r - 1)); //get one bit from each byte from array and add it in bit by bit to the right
            }
            Mask = new Byte[Math.Max(r, Length)];
            // r, at most Length, tells the base class how many bytes were used.
            SetValueGeneric(mask, r);
        }

        public override UInt64 ID {
            get {
                // Keep equal to RetVal.ID in GetVisual.
                return 17683871969709195289;
            }
        }
    }
}
