/*
 * Decodes a serial-protocol capture into a tree of elements, where each byte of the input data
 * array is shifted in as one bit. Every element shares one Variables instance for per-packet
 * state. Group forwards Save, Load, Reset, GetVisual, CreateBitStream, GetMask and SetField to its
 * child elements in array order, and Layer adds packet-type queries on top. Field parses its bits
 * through ExecuteMain: ExecutePre works out the length, conditions and underrun, the overload
 * shifts the bits in, and ExecutePost handles the mask, actions, check and value. SaveGeneric
 * writes each parsed field as a record and LoadGeneric reads it back; records must be loaded in
 * the order they were saved, because each load also reads the next record's ID.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

// ReSharper disable once CheckNamespace
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    /// <summary>
    /// Per-packet state shared by a whole element tree: each Element stores the instance passed to
    /// its constructor, so a value written by one element is visible to every other element built
    /// with the same instance.
    /// </summary>
    public class Variables
    {

        // TLP
        public byte PacketType = 0;
        public uint Fmt;
        public uint TypeA;
        public uint TypeB;
        public bool Digest;
        public int payloadLength;
        public uint RoutingType;
        public uint ReqID;
        public uint CompID;
        // DLLP
        public uint DLLPType;
        // OS
        public bool VendorMsg;
        // SKIP OS
        public uint Transmission_time;
        

        // Generic Elements
        public string[] Protocol = new [] { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Starts as an empty array rather than null, as do TempPayload, TempMask and Mask, so
        /// these can be read before any packet has been decoded.
        /// </summary>
        public byte[] Payload = new byte[0];
        public string DataInputDevice;
        public SafeHash DataSource = new SafeHash("");
        public long PacketIndex;
        public string PacketSource;

        // Predecoding Transactions
        public SafeHash TempPayload = new SafeHash(new byte[0]);
        public SafeHash TempMask = new SafeHash(new byte[0]);
        public byte[] Mask = new byte[0];

        // To search a specific layer
        public string[] Layer = new[] { "", "", "", "", "", "", "", "" };

        public int CRCBegin;
        public int LCRCBegin;
        public ushort CRC;
        public uint LCRC;

        // PCI specific
        public bool ExpectEDB;

        // PIPE specific:
        public bool hasPayload;
        public bool isCOM;
        public bool isTS;
        public bool isSKIP;
        public bool isFTS;
        public bool isDLLP;
        public bool isTLP;
        public bool VCField;

        public TransactionBuilder PendingTransactions;
        public byte Direction;
        public int CurrentLayer;
        public long Timestamp;
    }

    /// <summary>
    /// Base contract for every node of the decode tree, whether a leaf Field or a Group of child
    /// elements.
    /// </summary>
    public abstract class Element        // Element is the smallest element of a protocol
    {
        /// <summary>
        /// Shared, not copied: elements of one tree hold the same Variables instance and read and
        /// write its state directly.
        /// </summary>
        protected Variables TheVariables;

        public Element(Variables theVariables)
        {
            TheVariables = theVariables;
        }

        /// <summary>
        /// Gets the next ID of the structure
        /// </summary>
        /// <returns>Next ID</returns>
        public abstract ulong GetNextID(ref ulong ID);
        /// <summary>
        /// The default reports no error; Field overrides this to return the message left by its
        /// last parse or load.
        /// </summary>
        public virtual string ErrorMsg { get { return ""; } }

        #region Abstract Methods
        /// <summary>
        /// Executes the element
        /// </summary>
        /// <param name="Data">data to parse</param>
        /// <param name="mask">modified fields</param>
        /// <param name="DataPtr">pointer to elements</param>
        /// <param name="ignoreBufferUnderrun">true to extend the data instead of failing when it is too short</param>
        /// <returns>true if element is not empty</returns>
        public abstract bool Execute(Byte[] data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun);
        /// <summary>
        /// Save and Load must mirror each other; in the shown Field implementations, Load also
        /// replaces Type with the stored ID of the following record.
        /// </summary>
        public abstract void Save(Stream packetWriter);
        public abstract bool Load(Stream PacketReader, ref short Type);
        public abstract void Reset();
        public abstract bool Search(ProtocolInterface.SearchConditions cond);
        public abstract DataTransport GetVisual();
        public abstract void FillElementList(ObjectHashTable elementList);

        public abstract Byte[] CreateBitStream(Byte[] payload);
        public abstract Byte[] GetMask(Byte[] payloadMask);
        
        #endregion
        #region Virtual Methods
        /// <summary>
        /// Gets the value of the element
        /// </summary>
        /// <returns>Value of the element as string</returns>
        public virtual string GetValue () { return null; }

        public virtual string GetValue(ProtocolInterface.DisplayTypes dt) { return null; }

        /// <summary>
        /// Sets the value object of the element
        /// </summary>
        /// <param name="value">new value</param>
        /// <param name="mask">new mask</param>
        public virtual void SetValue (Byte[] value, Byte[] mask) { }
        /// <summary>
        /// Returns the type of the current element
        /// </summary>
        /// <returns></returns>
        public virtual ProtocolInterface.FieldInformation GetFieldType() { return new ProtocolInterface.FieldInformation(); }
        /// <summary>
        /// Sets the Display Type of the element
        /// </summary>
        public virtual ProtocolInterface.DisplayTypes DisplayFormat { get { return ProtocolInterface.DisplayTypes.HEX; } set {} }
        #endregion
        #region Abstract Properties
        /// <summary>
        /// Gets validity of the object
        /// </summary>
        public abstract bool IsValid { get; }
        /// <summary>
        /// Gets the unique ID of the command.
        /// </summary>
        public abstract ulong ID { get; }
        /// <summary>
        /// The ref parameters are passed on from field to field: a field that takes part of value
        /// and mask trims them and may set fieldID, which changes what the following fields see.
        /// </summary>
        public abstract void SetField( ref ulong fieldID, ref Byte[] value, ref Byte[] mask );
        #endregion
    }

    /// <summary>
    /// Composite element whose behaviour is the ordered combination of its children in Elems.
    /// </summary>
    public abstract class Group : Element
    {
        /// <summary>
        /// Order is significant: saving, loading, bit-stream building and SetField all walk the
        /// children in this order.
        /// </summary>
        protected Element[] Elems;           // Elements of the group
        /// <summary>
        /// Reported both as the group's ID and as the ID of its visual node.
        /// </summary>
        protected ulong Typ;                 // Group type

        public Group(Variables theVariables) : base(theVariables)
        {
        }

        /// <summary>
        /// Saves the payload
        /// </summary>
        /// <param name="PacketWriter">payload target</param>
        public override void Save(Stream PacketWriter)
        {
            // Children write their records one after another, which gives the order Load later
            // expects.
            foreach (Element Elem in Elems)
                Elem.Save(PacketWriter);
        }
        /// <summary>
        /// Passes the same ref ID to each child and stops at the first child that returns a real
        /// ID. Example with valid fields A (ID 1) and B (ID 2): ID = MaxValue gives 1; ID = 1 makes
        /// A reset ID to MaxValue, so B returns 2.
        /// </summary>
        public override ulong GetNextID(ref ulong ID)
        {
            ulong result = ulong.MaxValue;
            foreach (Element Elem in Elems)
            {
                result = Elem.GetNextID(ref ID);
                if (result != ulong.MaxValue)
                {
                    break;
                }
            }
            return result;
        }
        public override void Reset()
        {
            foreach (Element Elem in Elems)
                Elem.Reset();
        }
        public override bool Load(Stream PacketReader, ref short Type)
        {
            bool ret = false;
            // Uses |= so every child still gets a call after one has loaded; a child only consumes
            // data when the current Type matches its stored ID, and each successful load moves
            // Type on to the next record.
            foreach (Element Elem in Elems)
                ret |= Elem.Load(PacketReader, ref Type);
            return ret;
        }
        /// <summary>
        /// Builds an internal-view node that holds no name, value or error of its own; it has one
        /// child visual per element, in Elems order.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport vis = new DataTransport();
            vis.TransportType = DataTransport.TransportTypes.INTERNALVIEW;
            vis.ID = Typ;

            vis.Name = null;
            vis.Description = null;
            vis.Value = null;
            vis.ValueDescription = null;
            vis.Error = null;

            vis.ChildElems = new ArrayList();

            foreach (Element elem in Elems)
                vis.ChildElems.Add(elem.GetVisual());

            return vis;
        }
        public override void FillElementList(ObjectHashTable ElementList)
        {
            foreach (Element elem in Elems)
                elem.FillElementList(ElementList);
        }
        /// <summary>
        /// Groups never match a search themselves.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            return false;
        }

        
        
        /// <summary>
        /// Concatenates the children's bit streams in order and skips children that return null.
        /// </summary>
        public override Byte[] CreateBitStream(Byte[] payload)
        {
            ArrayList stream = new ArrayList();
            Byte [] temp = null;
            foreach (Element elem in Elems)
            {
                temp = elem.CreateBitStream(payload);
                if (temp != null)
                    stream.AddRange(temp);
            }
            Byte[] bitstream = new Byte[stream.Count];
            stream.CopyTo(bitstream);
            return bitstream;
        }

        /// <summary>
        /// Concatenates the child masks in the same order as CreateBitStream, so mask positions
        /// line up with the stream.
        /// </summary>
        public override Byte [] GetMask(Byte [] payloadMask)
        {
            ArrayList mask = new ArrayList();
            foreach (Element elem in Elems)
                mask.AddRange(elem.GetMask(payloadMask));
            Byte [] pMask = new Byte[mask.Count];
            mask.CopyTo(pMask);
            return pMask;
        }


        /// <summary>
        /// A group never reports itself as valid; validity is tracked per Field.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return false;
            }
        }
        public override ulong ID
        {
            get
            {
                return Typ;
            }
        }

        /// <summary>
        /// Every child receives the same ref arguments, so a run of consecutive fields can be
        /// written from one value array, each taking its share.
        /// </summary>
        public override void SetField(ref ulong fieldID, ref Byte[] value, ref Byte[] mask)
        {
            foreach (Element elem in Elems)
                elem.SetField(ref fieldID, ref value, ref mask);
        }
    }

    /// <summary>
    /// A group that also answers packet-type questions and reports its level in the protocol stack.
    /// </summary>
    public abstract class Layer : Group
    {
        public Layer(Variables theVariables) : base(theVariables)
        {
        }

        public abstract string GetPacketTypeName(byte packetType);
        public abstract int Level { get; }

        public abstract string[] GetGlobalFields();

        public abstract byte GetPacketType();
    }

    // Field is an element that has a direct match with the payload
    public abstract class Field : Element
    {
        /// <summary>
        /// Number of data entries (bits) this field covers; ExecuteLength sets it on each parse and
        /// LoadGeneric restores it.
        /// </summary>
        protected int Length = 0;
        protected string Error = "";
        /// <summary>
        /// The slice of the caller's modification mask that covers this field's bits, or null when
        /// no mask was supplied.
        /// </summary>
        protected Byte[] Mask;
        protected bool DataValid = false;
        /// <summary>
        /// 0xFFFF is the "no value" marker, the same value the default ExecuteValue returns.
        /// </summary>
        protected ushort ValueID = 0xFFFF;
        protected ProtocolInterface.DisplayTypes displayType;
        
        public Field(Variables theVariables) : base(theVariables)
        {
        }

        #region ExecuteMain...
        // Conditional execution check 
        protected virtual bool ExecuteConditions(int DataLeft)
        {
            // With this default a field that does not override it never parses: ExecutePre marks
            // it invalid and consumes nothing.
            return false;
        }

        // Action call
        protected virtual void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
        }

        // Field data check
        protected virtual string ExecuteCheck(int DataLeft)
        {
            return "";
        }

        // Field length calculation
        protected virtual int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Called before ExecuteConditions and receives the current DataLeft and DataPtr, so
            // the length can depend on the position and on the data remaining.
            return 0;
        }

        // Value calculation
        protected virtual ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            // DisableCheck is true when the user has modified any bit of the field, which is the
            // same case in which ExecuteCheck is skipped.
            return 0xFFFF;
        }

        /// <summary>
        /// When ID is MaxValue, returns this field's ID if it holds data. Otherwise, a valid field
        /// whose ID matches clears ID to MaxValue so the next valid field in the traversal reports
        /// itself; this field returns MaxValue in that case.
        /// </summary>
        public override ulong GetNextID(ref ulong ID)
        {
            if (ID == ulong.MaxValue)
            {
                if (DataValid)
                    return this.ID;
                else
                    return ulong.MaxValue;
            }
            else
            {
                if (ID == this.ID)
                    if (DataValid)
                        ID = ulong.MaxValue;
                return ulong.MaxValue;
            }
        }


        /// <summary>
        /// Each overload shares the pre- and post-steps and differs only in the type the bits go
        /// into. Returns false when the field is skipped or the data is too short; otherwise it
        /// returns the ExecutePost result.
        /// </summary>
        protected bool ExecuteMain(ref int FieldData, Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
        {
            // Check conditions
            int DataLeft = Data.Length - DataPtr;
            if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft))
            {
                FieldData = 0;
                for (int i = 0; i < Length; i++)
                {
                    // Each byte is added as the low bit after a left shift. Example: Data entries
                    // 1,0,1 give 1, then 2, then 5. The int overload holds up to 32 bits.
                    FieldData = (FieldData << 1) + Data[DataPtr++];
                }
                return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
            }
            else
                return false;
        }

        /// <summary>
        /// Accumulates in an int and then reinterprets it as uint, so a 32-bit field with its top
        /// bit set becomes a large unsigned value, not a negative one.
        /// </summary>
        protected bool ExecuteMain(ref uint uFieldData, Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
        {
            // Check conditions
            int DataLeft = Data.Length - DataPtr;
            if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft))
            {
                int FieldData = 0;
                for (int i = 0; i < Length; i++)
                {
                    FieldData = (FieldData << 1) + Data[DataPtr++];
                }
                uFieldData = (uint)FieldData;
                return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
            }
            else
                return false;
        }

        /// <summary>
        /// The 64-bit overloads hold fields of up to 64 entries.
        /// </summary>
        protected bool ExecuteMain(ref long FieldData, Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
        {
            // Check conditions
            int DataLeft = Data.Length - DataPtr;
            if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft))
            {
                FieldData = 0;
                for (int i = 0; i < Length; i++)
                {
                    FieldData = (FieldData << 1) + Data[DataPtr++];
                }
                return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
            }
            else
                return false;
        }

        protected bool ExecuteMain(ref ulong FieldData, Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
        {
            // Check conditions
            int DataLeft = Data.Length - DataPtr;
            if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft))
            {
                FieldData = 0;
                for (int i = 0; i < Length; i++)
                {
                    FieldData = (FieldData << 1) + Data[DataPtr++];
                }
                return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
            }
            else
                return false;
        }

        /// <summary>
        /// Packs the bits into bytes, most significant first. A partial leading group is
        /// right-aligned in byte 0.
        /// </summary>
        protected bool ExecuteMain(ref Byte[] FieldData, Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
        {
            // Check conditions
            int DataLeft = Data.Length - DataPtr;
            if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft))
            {
                // Example: Length 12 gives 2 bytes. The first 4 bits go into FieldData[0] as a
                // value 0–15, and the next 8 fill FieldData[1].
                int NrofBytes = (int)Math.Ceiling((double)Length / 8);
                FieldData = new Byte[NrofBytes];
                int FieldPtr = 0;
                for (int i = 0; i < Length % 8; i++)
                {
                    FieldData[FieldPtr] = (Byte)((FieldData[FieldPtr] << 1) + Data[DataPtr++]);
                }
                // Moves on only when a partial first byte was used; with Length 16 both bytes are
                // filled by the whole-byte loop below.
                if (Length % 8 > 0)
                    FieldPtr++;
                for (; FieldPtr < NrofBytes; FieldPtr++)
                {
                    // Builds one byte from eight consecutive entries, with the first entry as bit
                    // 7.
                    FieldData[FieldPtr] = (Byte)((Data[DataPtr] << 7) + (Data[DataPtr + 1] << 6) + (Data[DataPtr + 2] << 5) + (Data[DataPtr + 3] << 4) + (Data[DataPtr + 4] << 3) + (Data[DataPtr + 5] << 2) + (Data[DataPtr + 6] << 1) + Data[DataPtr + 7]);
                    DataPtr += 8;
                }
                return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
            }
            else
                return false;
        }

        // Execute Pre and Post are intermediaries that allow the ExecuteMain to change per datatype without having to massively 
        // change every function call. 
        private bool ExecutePre(ref byte[] Data, ref byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, ref int DataLeft)
        {
            // The length is worked out before the conditions are checked, so Length is up to date
            // even for a field that is then skipped.
            Length = ExecuteLength(DataLeft, DataPtr);

            if (!ExecuteConditions(DataLeft))
            {
                DataValid = false;
                // DataPtr is left where it was, so the next element starts at the same position.
                return false;
            }
            else
            {
                // Underrun: fewer entries remain than the field needs.
                if (DataLeft < Length)
                    if (ignoreBufferUnderrun)
                    {
                        // Pads Data with zero entries up to DataPtr + Length. Because ExecuteMain
                        // takes Data by value, the padded array is used only within this call.
                        Byte[] newData = new Byte[DataPtr + Length];
                        Data.CopyTo(newData, 0);
                        Data = newData;
                        if (mask != null)
                        {
                            // Padded positions get mask 1 and the original mask is copied over the
                            // front, so only the added bits count as modified.
                            Byte[] newMask = new Byte[DataPtr + Length];
                            for (int i = 0; i < DataPtr + Length; i++)
                                newMask[i] = 1;
                            mask.CopyTo(newMask, 0);
                            mask = newMask;
                        }
                    }
                    else
                    {
                        // Moves DataPtr past the end of the data, so later elements see no data
                        // left. Example: length 10, pointer 6, field needs 8: the pointer becomes
                        // 16.
                        DataPtr += Data.Length;
                        return false;
                    }
                return true;
            }
        }

        /// <summary>
        /// Runs after the bits are consumed, so DataPtr already points past the field.
        /// </summary>
        private bool ExecutePost(Byte[] Data, Byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, int DataLeft, bool ret)
        {
            bool modified = false;
            if (mask != null)
            {
                Mask = new Byte [Length];
                // The field's bits start Length entries before the current pointer; any nonzero
                // mask entry in that range marks the field as modified.
                Array.Copy(mask, DataPtr - Length, Mask, 0, Length);
                for (int i = 0; i < Length; i++)
                    modified |= (Mask[i]!=0);
            }
            else
                Mask = null;
     
            // Set before the actions run, so ExecuteActions and ExecuteValue overrides see the
            // field as valid and can still clear it.
            DataValid = true;
            ExecuteActions(Data, ref DataPtr, DataLeft);
            
            Error = "";
            // The consistency check is skipped for modified fields; an empty Error means no
            // problem was found.
            if (!modified)
                Error = ExecuteCheck(DataLeft);

            ValueID = ExecuteValue(ref Error, modified);
           
            // True only if the caller passed ret = true, the field was modified, and it is still
            // valid after the hooks ran.
            return ret && modified && DataValid;
        }

        #endregion


      // Generic Save using lots of overloaded functions
      

        public void SaveGeneric(Stream PacketWriter, int storeID, int FieldData, int numBytes)
        {
            // Record layout: 2-byte ID, then (only when Error is set) a 2-byte length and the
            // ASCII message, then 4-byte Length, 4-byte mask length plus mask bytes, the value,
            // and a 2-byte ValueID. Invalid fields write nothing.
            if (DataValid)
            {
                if (Error.Length > 0)
                {
                    // The ID is negated to flag that an error message follows; the low two bytes
                    // of the int read back as a negative Int16.
                    PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
                    byte[] msg = Encoding.ASCII.GetBytes(Error);
                    PacketWriter.Write(BitConverter.GetBytes(msg.Length), 0, 2);
                    PacketWriter.Write(msg, 0, msg.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
                // The mask is stored with a 4-byte count; a count of 0 stands for a null mask on
                // reload.
                PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);
                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes((int)0), 0, 4);                
                // BitConverter output is in machine byte order; writing the first numBytes keeps
                // the low-order bytes on a little-endian system.
                PacketWriter.Write(BitConverter.GetBytes((int)FieldData), 0, numBytes);
                PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
            }

        }

        /// <summary>
        /// Same record layout as the int overload; only the value type differs.
        /// </summary>
        public void SaveGeneric(Stream PacketWriter, int storeID, uint FieldData, int numBytes)
        {
            if (DataValid)
            {
                if (Error.Length > 0)
                {
                    PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);

                    Byte[] msg = Encoding.ASCII.GetBytes(Error);
                    PacketWriter.Write(BitConverter.GetBytes(msg.Length), 0, 2);
                    PacketWriter.Write(msg, 0, msg.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
                PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);
                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes((int)0), 0, 4);
                PacketWriter.Write(BitConverter.GetBytes((int)FieldData), 0, numBytes);
                PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
            }
        }

        /// <summary>
        /// The 64-bit overloads always write all 8 value bytes, with no numBytes argument.
        /// </summary>
        public void SaveGeneric(Stream PacketWriter, int storeID, long FieldData)
        {
            if (DataValid)
            {
                if (Error.Length > 0)
                {
                    PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);

                    Byte[] msg = Encoding.ASCII.GetBytes(Error);
                    PacketWriter.Write(BitConverter.GetBytes(msg.Length), 0, 2);
                    PacketWriter.Write(msg, 0, msg.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
                PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);
                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes((int)0), 0, 4);
                PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, 8);
                PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
            }
        }

        public void SaveGeneric(Stream PacketWriter, int storeID, ulong FieldData)
        {
            if (DataValid)
            {
                if (Error.Length > 0)
                {
                    PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
                    Byte[] msg = Encoding.ASCII.GetBytes(Error);
                    PacketWriter.Write(BitConverter.GetBytes(msg.Length), 0, 2);
                    PacketWriter.Write(msg, 0, msg.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
                PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);
                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes((int)0), 0, 4);
                PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, 8);
                PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
            }
        }

        /// <summary>
        /// Writes the packed bytes as they are; the reader works out their count from the stored
        /// Length.
        /// </summary>
        public void SaveGeneric(Stream PacketWriter, int storeID, Byte[] FieldData)
        {
            if (DataValid)
            {
                if (Error.Length > 0)
                {
                    PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);

                    Byte[] msg = Encoding.ASCII.GetBytes(Error);
                    PacketWriter.Write(BitConverter.GetBytes(msg.Length), 0, 2);
                    PacketWriter.Write(msg, 0, msg.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
                PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);
                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                    PacketWriter.Write(BitConverter.GetBytes((int)0), 0, 4);
                PacketWriter.Write(FieldData, 0, FieldData.Length);
                PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
            }

        }

        // Load generics

        private static void CheckStoredLength(Stream PacketReader, long count)
        {
            // Rejects negative counts, and on seekable streams any count larger than the bytes
            // left, before a buffer is allocated. On streams that cannot seek, only the sign is
            // checked.
            if (count < 0 || (PacketReader.CanSeek && count > PacketReader.Length - PacketReader.Position))
                throw new InvalidDataException("Stored length exceeds the remaining packet data.");
        }

        /// <summary>
        /// Type holds the ID already read for this record. Returns false without reading when it is
        /// not this field's storeID.
        /// </summary>
        public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref int FieldData, int numBytes)
        {
            if (Math.Abs(Type) != storeID)
                return false;
            else
            {
                Byte[] data;
                // A negative Type means the saved field had an error message.
                if (Type < 0)
                {
                    data = new Byte[2];
                    PacketReader.Read(data, 0, 2);

                    int msglen = BitConverter.ToInt16(data, 0);
                    CheckStoredLength(PacketReader, msglen);
                    data = new Byte[msglen];
                    PacketReader.Read(data, 0, msglen);
                    Error = Encoding.ASCII.GetString(data);
                }
                else
                    Error = "";
                // Reads Length and the mask count together as two 4-byte ints.
                data = new Byte[8];
                PacketReader.Read(data, 0, 8);
                Length = BitConverter.ToInt32(data, 0);
                int length = BitConverter.ToInt32(data, 4);
                if (length == 0)
                    Mask = null;
                else
                {
                    CheckStoredLength(PacketReader, length);
                    Mask = new Byte[length];
                    PacketReader.Read(Mask, 0, length);
                }
                data = new Byte[4];
                // The buffer is fresh and zeroed, so reading fewer than 4 bytes leaves the high
                // bytes at 0. Example: numBytes 2 with bytes 0x34,0x12 gives 0x1234.
                PacketReader.Read(data, 0, numBytes);
                FieldData = BitConverter.ToInt32(data, 0);
                // Reads 4 bytes: this record's 2-byte ValueID and the next record's 2-byte ID,
                // which becomes Type for the next element's Load.
                PacketReader.Read(data, 0, 4);
                ValueID = BitConverter.ToUInt16(data, 0);
                Type = BitConverter.ToInt16(data, 2);                
                DataValid = true;
                return true;
            }
        }

        public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref uint FieldData, int numBytes)
        {
            if (Math.Abs(Type) != storeID)
                return false;
            else
            {
                Byte[] data;
                if (Type < 0)
                {
                    data = new Byte[2];
                    PacketReader.Read(data, 0, 2);

                    int msglen = BitConverter.ToInt16(data, 0);
                    CheckStoredLength(PacketReader, msglen);
                    data = new Byte[msglen];
                    PacketReader.Read(data, 0, msglen);
                    Error = Encoding.ASCII.GetString(data);
                }
                else
                    Error = "";
                data = new Byte[8];
                PacketReader.Read(data, 0, 8);
                Length = BitConverter.ToInt32(data, 0);
                int length = BitConverter.ToInt32(data, 4);
                if (length == 0)
                    Mask = null;
                else
                {
                    CheckStoredLength(PacketReader, length);
                    Mask = new Byte[length];
                    PacketReader.Read(Mask, 0, length);
                }
                data = new Byte[4];
                PacketReader.Read(data, 0, numBytes);
                FieldData = BitConverter.ToUInt32(data, 0);
                PacketReader.Read(data, 0, 4);
                ValueID = BitConverter.ToUInt16(data, 0);
                Type = BitConverter.ToInt16(data, 2);
                DataValid = true;
                return true;
            }
        }

        /// <summary>
        /// A 12-byte buffer serves both the 8-byte header and the later 8-byte value, 2-byte
        /// ValueID and 2-byte next ID.
        /// </summary>
        public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref long FieldData)
        {
            if (Math.Abs(Type) != storeID)
                return false;
            else
            {
                Byte[] data;
                if (Type < 0)
                {
                    data = new Byte[2];
                    PacketReader.Read(data, 0, 2);

                    int msglen = BitConverter.ToInt16(data, 0);
                    CheckStoredLength(PacketReader, msglen);
                    data = new Byte[msglen];
                    PacketReader.Read(data, 0, msglen);
                    Error = Encoding.ASCII.GetString(data);
                }
                else
                    Error = "";
                data = new Byte[12];
                PacketReader.Read(data, 0, 8);
                Length = BitConverter.ToInt32(data, 0);
                int length = BitConverter.ToInt32(data, 4);
                if (length == 0)
                    Mask = null;
                else
                {
                    CheckStoredLength(PacketReader, length);
                    Mask = new Byte[length];
                    PacketReader.Read(Mask, 0, length);
                }
                // Value, ValueID and the next record's ID are read in one 12-byte read.
                PacketReader.Read(data, 0, 12);
                FieldData = BitConverter.ToInt64(data, 0);
                ValueID = BitConverter.ToUInt16(data, 8);
                Type = BitConverter.ToInt16(data, 10);
                DataValid = true;
                return true;
            }
        }

        public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref ulong FieldData)
        {
            if (Math.Abs(Type) != storeID)
                return false;
            else
            {
                Byte[] data;
                if (Type < 0)
                {
                    data = new Byte[2];
                    PacketReader.Read(data, 0, 2);

                    int msglen = BitConverter.ToInt16(data, 0);
                    CheckStoredLength(PacketReader, msglen);
                    data = new Byte[msglen];
                    PacketReader.Read(data, 0, msglen);
                    Error = Encoding.ASCII.GetString(data);
                }
                else
                    Error = "";
                data = new Byte[12];
                PacketReader.Read(data, 0, 8);
                Length = BitConverter.ToInt32(data, 0);
                int length = BitConverter.ToInt32(data, 4);
                if (length == 0)
                    Mask = null;
                else
                {
                    CheckStoredLength(PacketReader, length);
                    Mask = new Byte[length];
                    PacketReader.Read(Mask, 0, length);
                }
                PacketReader.Read(data, 0, 12);
                FieldData = BitConverter.ToUInt64(data, 0);
                ValueID = BitConverter.ToUInt16(data, 8);
                Type = BitConverter.ToInt16(data, 10);
                DataValid = true;
                return true;
            }
        }

        public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref Byte[] FieldData)
        {
            if (Math.Abs(Type) != storeID)
                return false;
            else
            {
                Byte[] data;
                if (Type < 0)
                {
                    data = new Byte[2];
                    PacketReader.Read(data, 0, 2);

                    int msglen = BitConverter.ToInt16(data, 0);
                    CheckStoredLength(PacketReader, msglen);
                    data = new Byte[msglen];
                    PacketReader.Read(data, 0, msglen);
                    Error = Encoding.ASCII.GetString(data);
                }
                else
                    Error = "";
                data = new Byte[8];
                PacketReader.Read(data, 0, 8);
                Length = BitConverter.ToInt32(data, 0);
                int length = BitConverter.ToInt32(data, 4);
                if (length == 0)
                    Mask = null;
                else
                {
                    CheckStoredLength(PacketReader, length);
                    Mask = new Byte[length];
                    PacketReader.Read(Mask, 0, length);
                }
                // Byte count follows from the bit length, matching the ExecuteMain packing; for
                // example, Length 12 reads 2 bytes.
                int fieldBytes = (int)Math.Ceiling((double)Length / 8);
                CheckStoredLength(PacketReader, fieldBytes);
                FieldData = new Byte[fieldBytes];
                PacketReader.Read(FieldData, 0, FieldData.Length);
                PacketReader.Read(data, 0, 4);
                ValueID = BitConverter.ToUInt16(data, 0);
                Type = BitConverter.ToInt16(data, 2);
                DataValid = true;
                return true;
            }
        }

        /// <summary>
        /// Only marks the field as empty; Length, Mask, Error and ValueID keep their old contents
        /// until the next parse or load.
        /// </summary>
        public override void Reset()
        {
            DataValid = false;
        }

        public override ProtocolInterface.DisplayTypes DisplayFormat 
        { get { return displayType; } set { displayType=value;} }

        /// <summary>
        /// Copies the first j mask entries into the existing Mask; this requires a parsed field and
        /// a non-null Mask with room for j entries.
        /// </summary>
        public bool SetValueGeneric(Byte[] mask, int j)
        {
            if (!DataValid)
                return false;

            Array.Copy(mask, 0, Mask, 0, j);
            return true;
        }

        #region Overriden IsValid Property

        public override bool IsValid
        {
            get
            {
                return DataValid;
            }
        }

        #endregion

        // externals

        public override void SetField(ref ulong fieldID, ref Byte[] value, ref Byte[] mask)
        {
            // Applies when this field's ID is the target, or when an earlier field has already
            // taken part of the value and set fieldID to MaxValue.
            if (DataValid)
                if (fieldID == ID || fieldID == ulong.MaxValue)
                {
                    // An empty value means there is nothing left to write, which ends a
                    // multi-field run.
                    if (value.Length > 0)
                    {
                        SetValue(value, mask);
                        // Clearing fieldID lets the following fields in the traversal take the
                        // rest of the value.
                        fieldID = ulong.MaxValue;
                        // Passes on whatever this field did not consume. Example: 10 value entries
                        // and Length 4 leave the last 6 for the next field; if Length is at least
                        // the value length, both arrays become empty.
                        if (Length < value.Length)
                        {
                            Byte[] temp = new Byte[value.Length - Length];
                            Array.Copy(value, Length, temp, 0, value.Length - Length);
                            value = temp;
                            temp = new Byte[mask.Length - Length];
                            Array.Copy(mask, Length, temp, 0, mask.Length - Length);
                            mask = temp;
                        }
                        else
                        {
                            value = new Byte[0];
                            mask = new Byte[0];
                        }
                    }
                }
        }

        #region Overriden ErrorMsg

        /// <summary>
        /// Holds the message from the last ExecuteCheck or ExecuteValue, or the one restored by
        /// LoadGeneric.
        /// </summary>
        public override string ErrorMsg
        {
            get
            {
                return Error;
            }
        }

        #endregion
    }

    /// <summary>
    /// A fake hashtable
    /// </summary>
    public class ObjectHashTable : Hashtable
    {
        /// <summary>
        /// Returns every value stored under the key, in the order added, or an empty array for an
        /// unknown key.
        /// </summary>
        public new Object[] this[Object i]
        {
            get
            {
                if (base.ContainsKey(i))
                    return (Object[])base[i];
                else
                    return new Object[0];
            }

        }
        /// <summary>
        /// Unlike Hashtable.Add, a duplicate key does not fail: the value is appended to that key's
        /// array, which is copied into a new array one slot longer.
        /// </summary>
        public override void Add(object i, object v)
        {
            Object[] objs;
            if (base.ContainsKey(i))
            {
                objs = new Object[((Object[])base[i]).Length + 1];
                ((Object[])base[i]).CopyTo(objs, 0);
            }
            else objs = new Object[1];

            objs[objs.Length - 1] = v;
            base[i] = objs;            
        }

     
    }
}
