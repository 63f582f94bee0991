/*
 * Decodes a grouped identifier built from three child elements and exposes it as one 32-bit value.
 * Execute runs the children in order over the shared data buffer. The device and function number
 * children OR their bits into the shared TheVariables.CompID, and the group copies that value into
 * FieldData only after every child has run and the data pointer has moved. Load and Save handle a
 * tagged record holding an optional error text, the value, and then each child's own record in the
 * same fixed order, so the two methods must stay symmetric. GetVisual, GetValue and Search all
 * work from the copied value.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public class Layer0Elem3Elem19Elem0 : Group
    {
        /// <summary>
        /// Text carried with the saved record. Execute clears it, and Load fills it only when the
        /// record tag is negative.
        /// </summary>
        private string Error;
        /// <summary>
        /// Holds either the copy of TheVariables.CompID taken at the end of a successful Execute or
        /// the 4-byte value read by Load.
        /// </summary>
        private uint FieldData;
        /// <summary>
        /// Validity of the group itself, kept apart from the children's own flags. GetVisual,
        /// GetValue, Search, Save and GetNextID all check it.
        /// </summary>
        private bool DataValid;
        private ProtocolInterface.DisplayTypes displayType;

        public Layer0Elem3Elem19Elem0(Variables theVariables) : base(theVariables)
        {
            this.Typ = 0x75972845000200B2L;
            this.DataValid = false;
            this.displayType = ProtocolInterface.DisplayTypes.DEC;
            this.Error = "";
            this.Elems = new Element[] { new Layer0Elem3Elem19Elem0Elem0(theVariables), new Layer0Elem3Elem19Elem0Elem1(theVariables), new Layer0Elem3Elem19Elem0Elem2(theVariables) };
        }

        /// <summary>
        /// Returns true at once if any child returns true, leaving DataValid and FieldData
        /// unchanged. Otherwise the group becomes valid only when the children consumed data.
        /// </summary>
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            // Start position, compared after the loop to see whether any child advanced DataPtr.
            long num = DataPtr;
            foreach (Element element in this.Elems)
            {
                if (element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
                {
                    return true;
                }
            }
            if (num != DataPtr)
            {
                this.DataValid = true;
                // Read only after all children have run, so both children's contributions are
                // included. For example, starting from CompID 0 with no other bits set, device
                // number 22 adds 22 << 3 = 176 and function number 5 then makes it 181.
                this.FieldData = this.TheVariables.CompID;
            }
            else
            {
                this.DataValid = false;
            }
            // Drops any error text from an earlier Load, so a following Save writes the plain 181
            // tag.
            this.Error = "";
            return false;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers the group under its display name before the base class adds its entries.
            ElementList.Add("Completer ID", this);
            base.FillElementList(ElementList);
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
            ProtocolInterface.FieldInformation information = new ProtocolInterface.FieldInformation();
            information.FieldType = ProtocolInterface.FieldTypes.GROUP;
            information.Variability = ProtocolInterface.FieldVariability.VARIABLE;
            information.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
            // The range 0 to 0xFFFFFFFF covers the whole uint FieldData.
            information.MinValue = 0L;
            information.MaxValue = 0xffffffffL;
            return information;
        }

        /// <summary>
        /// Walks IDs in display order, using ulong.MaxValue as the "no current ID" marker. When
        /// called with the marker, a valid group reports its own ID. When called with the group's
        /// own ID, the marker is passed on so the children can report theirs. Otherwise the current
        /// ID is handed to each child in turn and the first result that is not the marker wins.
        /// Returns the marker when nothing follows.
        /// </summary>
        public override ulong GetNextID(ref ulong ID)
        {
            if ((ID == ulong.MaxValue) && this.DataValid)
            {
                return this.ID;
            }
            if (ID == this.ID)
            {
                ID = ulong.MaxValue;
            }
            ulong num = ulong.MaxValue;
            foreach (Element element in this.Elems)
            {
                num = element.GetNextID(ref ID);
                if (num != ulong.MaxValue)
                {
                    return num;
                }
            }
            return num;
        }

        public override DataTransport GetVisual()
        {
            DataTransport transport = new DataTransport();
            transport.ID = 0x75972845000200B2L;
            transport.Name = "Completer ID";
            transport.Description = "";
            // An invalid group returns only its ID and name with the Invalid type, and no child
            // visuals are built.
            if (!this.DataValid)
            {
                transport.TransportType = DataTransport.TransportTypes.Invalid;
                return transport;
            }
            transport.TransportType = DataTransport.TransportTypes.Group;
            // Formats the value with a fixed length argument of 16 and no mask, in the currently
            // selected display type.
            transport.Value = GlobalFunctions.StringFromField((long)this.FieldData, 16.0, (byte[])null, this.displayType);
            transport.ValueDescription = null;
            transport.Error = "";
            // Child visuals are added in Elems order, so positions in ChildElems match Elems[0] to
            // Elems[2].
            transport.ChildElems = new ArrayList();
            transport.ChildElems.Add(this.Elems[0].GetVisual());
            transport.ChildElems.Add(this.Elems[1].GetVisual());
            transport.ChildElems.Add(this.Elems[2].GetVisual());
            return transport;
        }

        public override string GetValue()
        {
            if (this.DataValid)
            {
                return GlobalFunctions.StringFromField((long)this.FieldData, 16.0, (byte[])null, this.displayType);
            }
            return null;
        }

        /// <summary>
        /// Accepts only records tagged 181 (0xB5) or -181. A negative tag means a 2-byte length and
        /// that many ASCII bytes of error text follow. After the 4-byte value, it reads the next
        /// tag and hands it to the children in the same order Save writes them. Type is passed by
        /// reference, so whatever one child leaves in it is what the next child sees.
        /// </summary>
        public override bool Load(Stream PacketReader, ref short Type)
        {
            if (Math.Abs(Type) != 0xb5)
            {
                return false;
            }
            if (Type < 0)
            {
                byte[] buffer = new byte[2];
                PacketReader.Read(buffer, 0, 2);
                int length = BitConverter.ToInt16(buffer, 0);
                buffer = new byte[length];
                PacketReader.Read(buffer, 0, length);
                this.Error = Encoding.ASCII.GetString(buffer);
            }
            else
            {
                this.Error = "";
            }
            byte[] buffer2 = new byte[4];
            PacketReader.Read(buffer2, 0, 4);
            this.FieldData = BitConverter.ToUInt32(buffer2, 0);
            // After loading, the group is valid when at least one child loaded. The group's own
            // value alone does not make it valid.
            bool flag = false;
            PacketReader.Read(buffer2, 0, 2);
            Type = BitConverter.ToInt16(buffer2, 0);
            flag |= this.Elems[0].Load(PacketReader, ref Type);
            flag |= this.Elems[1].Load(PacketReader, ref Type);
            flag |= this.Elems[2].Load(PacketReader, ref Type);
            this.DataValid = flag;
            return flag;
        }

        /// <summary>
        /// Clears the group's own flag after the base reset. FieldData and Error keep their
        /// contents but are ignored while DataValid is false.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.DataValid = false;
        }

        /// <summary>
        /// Compares the unsigned group value with the search value. Returns false when the group is
        /// invalid, when the value is not a ulong, or for any search type not listed.
        /// </summary>
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if (this.DataValid && cond.Value is ulong)
            {
                switch (cond.Type)
                {
                    case ProtocolInterface.SearchType.EQUAL:
                        // Unlike the fields, no sign is applied.
                        if (this.FieldData == ((ulong)cond.Value))
                        {
                            return true;
                        }
                        break;

                    case ProtocolInterface.SearchType.LESS_EQUAL:
                        if (this.FieldData <= ((ulong)cond.Value))
                        {
                            return true;
                        }
                        break;

                    case ProtocolInterface.SearchType.LESS_THAN:
                        if (this.FieldData < ((ulong)cond.Value))
                        {
                            return true;
                        }
                        break;

                    case ProtocolInterface.SearchType.GREATER_EQUAL:
                        if (this.FieldData >= ((ulong)cond.Value))
                        {
                            return true;
                        }
                        break;

                    case ProtocolInterface.SearchType.GREATER_THAN:
                        if (this.FieldData > ((ulong)cond.Value))
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes nothing when the group is invalid, so a later Load sees the next record's tag
        /// instead and returns false.
        /// </summary>
        public override void Save(Stream PacketWriter)
        {
            if (this.DataValid)
            {
                if (this.Error.Length > 0)
                {
                    // The record type -181 is written as a 16-bit value in machine byte order,
                    // which matches what Load reads.
                    PacketWriter.Write(BitConverter.GetBytes((short)-181), 0, 2);
                    byte[] bytes = Encoding.ASCII.GetBytes(this.Error);
                    // Writes only the first two bytes of the 4-byte length, matching the 2-byte
                    // length Load reads. On a little-endian machine these are the low 16 bits.
                    PacketWriter.Write(BitConverter.GetBytes(bytes.Length), 0, 2);
                    PacketWriter.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    PacketWriter.Write(BitConverter.GetBytes((short)0xb5), 0, 2);
                }
                // Marshal.SizeOf of a uint is 4, matching the 4-byte read in Load.
                PacketWriter.Write(BitConverter.GetBytes(this.FieldData), 0, Marshal.SizeOf(this.FieldData));
                // Children are saved in the same order Load reads them.
                this.Elems[0].Save(PacketWriter);
                this.Elems[1].Save(PacketWriter);
                this.Elems[2].Save(PacketWriter);
            }
        }

        public override ProtocolInterface.DisplayTypes DisplayFormat
        {
            get
            {
                return this.displayType;
            }
            set
            {
                this.displayType = value;
            }
        }

        /// <summary>
        /// Reports the group's own flag, not the children's.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return this.DataValid;
            }
        }
    }
}
