/*
 * Combines the requester bus, device and function fields into one 16-bit requester ID and presents
 * that combined value through the same element interface as a field. Execute runs the three
 * children in order, and they build TheVariables.ReqID between them. If any bits were consumed,
 * the group copies that shared value into FieldData and marks itself valid. Save and Load write
 * and read a tagged group record followed by the children's records. GetVisual, GetValue and
 * Search act only on a valid decode, and Reset clears the flag so a stale value is not shown or
 * saved.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using System;
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    using System.IO;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    
    public class Layer0Elem3Elem18Elem0 : Group {
        
        /// <summary>
        /// Error text carried through Save and Load. The constructor and Execute set it to empty,
        /// so only a loaded record can make it non-empty.
        /// </summary>
        private string Error;
        
        /// <summary>
        /// Copy of TheVariables.ReqID taken when the children consumed data; it is meaningful only
        /// while DataValid is true.
        /// </summary>
        private uint FieldData;
        
        /// <summary>
        /// Set by Execute when the children advanced DataPtr, and by Load from the children's
        /// results. It gates Save, GetVisual, GetValue, Search and the shortcut in GetNextID.
        /// </summary>
        private bool DataValid;
        
        /// <summary>
        /// Display type used by GetVisual and GetValue; DEC by default and changeable through
        /// DisplayFormat.
        /// </summary>
        private ProtocolInterface.DisplayTypes displayType;
        
        public Layer0Elem3Elem18Elem0(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Variables theVariables) : 
                base(theVariables) {
            // Type code for this group; GetVisual reports the same number as its ID.
            this.Typ = 8473285500738863234UL;
            this.DataValid = false;
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
            this.Error = "";
            // Order matters here: the bus child assigns ReqID while the device and function
            // children OR into it, so the bus field must execute first.
            Elems = new Element[3];
            Elems[0] = new Layer0Elem3Elem18Elem0Elem0(theVariables);
            Elems[1] = new Layer0Elem3Elem18Elem0Elem1(theVariables);
            Elems[2] = new Layer0Elem3Elem18Elem0Elem2(theVariables);
        }
        
        public override ulong GetNextID(ref ulong ID) {
            // ulong.MaxValue in ID asks for the next valid element, and a valid group answers at
            // once with its own ID.
            if (((ID == ulong.MaxValue) 
                        && (this.DataValid == true))) {
                return this.ID;
            }
            // When ID names this group, it is turned into the MaxValue request so the search goes
            // on into the children.
            if ((ID == this.ID)) {
                ID = ulong.MaxValue;
            }
            ulong Result = ulong.MaxValue;
            // Each child gets the same ID by reference in order, and the first result other than
            // MaxValue wins. MaxValue comes back when no child has one.
            foreach (Element ele in Elems) {
                Result = ele.GetNextID(ref ID);
                if ((Result != ulong.MaxValue)) {
                    break;
                }
            }
            return Result;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun) {
            // Start position, kept to tell afterwards whether any child consumed bits.
            long old = DataPtr;
            foreach (Element ele in Elems) {
                // A true result from a child is passed straight up: later children are skipped and
                // DataValid, FieldData and Error are left as they were.
                if (ele.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) {
                    return true;
                }
            }
            // If no bits were consumed, nothing was decoded, so the group is marked invalid
            // instead of reporting whatever ReqID last held.
            if ((old != DataPtr)) {
                this.DataValid = true;
                // ReqID now holds bus << 8 | device << 3 | function; for example, bus 2, device 3
                // and function 1 give 512 + 24 + 1 = 537.
                FieldData = TheVariables.ReqID;
            }
            else {
                this.DataValid = false;
            }
            // Error is cleared on every decode that reaches this point, so text from an earlier
            // Load does not outlive a new Execute.
            Error = "";
            return false;
        }
        
        public override void Save(Stream PacketWriter) {
            // An invalid group writes nothing, so a stream holds a group record only after a valid
            // decode or load.
            if ((this.DataValid == false)) {
                return;
            }
            if ((Error.Length > 0)) {
                // A negative tag marks a record with an error string. Bytes 0 and 1 are the low
                // half of the little-endian -133, which Load reads back as -133.
                PacketWriter.Write(BitConverter.GetBytes(-133), 0, 2);
                byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
                // The error length goes out as 2 bytes, which Load reads back with ToInt16 before
                // reading that many ASCII bytes.
                PacketWriter.Write(BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
                PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
            }
            else {
                // A positive tag means no error text follows, and the 4-byte value comes next.
                PacketWriter.Write(BitConverter.GetBytes(133), 0, 2);
            }
            // Marshal.SizeOf of the uint gives 4 bytes, matching the 4 bytes Load reads for
            // FieldData.
            PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, Marshal.SizeOf(FieldData));
            // Child records follow the group record in the fixed Elems order.
            Elems[0].Save(PacketWriter);
            Elems[1].Save(PacketWriter);
            Elems[2].Save(PacketWriter);
        }
        
        public override void Reset() {
            base.Reset();
            // Clears this class's own DataValid after the base reset.
            this.DataValid = false;
        }
        
        public override bool Load(Stream PacketReader, ref short Type) {
            // Any record not tagged 133 or -133 is rejected without reading from the stream,
            // leaving Type for another element.
            if ((Math.Abs(Type) != 133)) {
                return false;
            }
            byte[] Bytes;
            int length;
            // A negative tag means a 2-byte length and that many ASCII bytes of error text come
            // before the value.
            if ((Type < 0)) {
                Bytes = new byte[2] {
                        0,
                        0};
                PacketReader.Read(Bytes, 0, 2);
                length = BitConverter.ToInt16(Bytes, 0);
                Bytes = new byte[length];
                PacketReader.Read(Bytes, 0, length);
                Error = System.Text.Encoding.ASCII.GetString(Bytes);
            }
            else {
                Error = "";
            }
            Bytes = new byte[4] {
                    0,
                    0,
                    0,
                    0};
            PacketReader.Read(Bytes, 0, 4);
            FieldData = BitConverter.ToUInt32(Bytes, 0);
            bool Result = false;
            // The 4-byte buffer is reused; only its first 2 bytes are filled and read as the next
            // record's tag, which is handed to the children by reference.
            PacketReader.Read(Bytes, 0, 2);
            Type = BitConverter.ToInt16(Bytes, 0);
            // The non-short-circuit | runs every child's Load even after one has matched, so each
            // can consume its own record in turn.
            Result = (Result | Elems[0].Load(PacketReader, ref Type));
            Result = (Result | Elems[1].Load(PacketReader, ref Type));
            Result = (Result | Elems[2].Load(PacketReader, ref Type));
            // The group counts as valid when at least one child loaded.
            DataValid = Result;
            return Result;
        }
        
        public override DataTransport GetVisual() {
            DataTransport Result = new DataTransport();
            Result.ID = 8473285500738863234UL;
            Result.Name = "Requester ID";
            Result.Description = "";
            // An invalid group returns only the Error transport type, with no value or children.
            if ((this.DataValid == false)) {
                Result.TransportType = DataTransport.TransportTypes.Error;
                return Result;
            }
            Result.TransportType = DataTransport.TransportTypes.Group;
            // The width of 16 bits is the 8 + 5 + 3 bits of the three children, formatted with no
            // mask.
            Result.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
            Result.ValueDescription = null;
            Result.Error = "";
            // Child visuals are listed in the same order as Elems.
            Result.ChildElems = new ArrayList();
            Result.ChildElems.Add(Elems[0].GetVisual());
            Result.ChildElems.Add(Elems[1].GetVisual());
            Result.ChildElems.Add(Elems[2].GetVisual());
            return Result;
        }
        
        public override void FillElementList(ObjectHashTable ElementList) {
            // The group registers under its display name before the base class adds its entries.
            ElementList.Add("Requester ID", this);
            base.FillElementList(ElementList);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond) {
            // Only a valid group and a ulong condition value can match. The condition type selects
            // one comparison against FieldData, and any other type returns false.
            if ((DataValid == true) && cond.Value is ulong) {
                // With FieldData 537, Equal matches only the value 537, and Less matches 538 and
                // above.
                if ((cond.Type == ProtocolInterface.SearchType.Equal)) {
                    // Unlike in the child fields, Sign is ignored.
                    if ((FieldData == ((ulong)(cond.Value)))) {
                        return true;
                    }
                }
                if ((cond.Type == ProtocolInterface.SearchType.LessEqual)) {
                    if ((FieldData <= ((ulong)(cond.Value)))) {
                        return true;
                    }
                }
                if ((cond.Type == ProtocolInterface.SearchType.Less)) {
                    if ((FieldData < ((ulong)(cond.Value)))) {
                        return true;
                    }
                }
                if ((cond.Type == ProtocolInterface.SearchType.GreaterEqual)) {
                    if ((FieldData >= ((ulong)(cond.Value)))) {
                        return true;
                    }
                }
                if ((cond.Type == ProtocolInterface.SearchType.Greater)) {
                    if ((FieldData > ((ulong)(cond.Value)))) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        public override string GetValue() {
            // Uses the same 16-bit width as GetVisual; returns null when nothing is decoded.
            if ((this.DataValid == true)) {
                return GlobalFunctions.StringFromField(this.FieldData, 16, null, this.displayType);
            }
            return null;
        }
        
        public override ProtocolInterface.FieldInformation GetFieldType() {
            ProtocolInterface.FieldInformation Result = new ProtocolInterface.FieldInformation();
            Result.FieldType = ProtocolInterface.FieldTypes.Group;
            Result.Variability = ProtocolInterface.FieldVariability.None;
            Result.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
                    ProtocolInterface.DisplayTypes.DEC,
                    ProtocolInterface.DisplayTypes.BIN,
                    ProtocolInterface.DisplayTypes.HEX};
            Result.MinValue = 0;
            // The range covers the full uint held in FieldData.
            Result.MaxValue = 4294967295;
            return Result;
        }
        
        public override ProtocolInterface.DisplayTypes DisplayFormat {
            get {
                return this.displayType;
            }
            set {
                this.displayType = value;
            }
        }
        
        public override bool IsValid {
            get {
                return this.DataValid;
            }
        }
    }
}
