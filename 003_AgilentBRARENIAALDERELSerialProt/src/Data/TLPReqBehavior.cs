/*
 * Holds one TLP request's behavior settings as unsigned fields and converts them between four
 * forms: a 60-byte property record for hardware memory lines, single SI property calls on an
 * exerciser, a stream of one byte per bit for the protocol wrapper, and an XML fragment. The
 * si_beh flag, fixed at construction, decides which hardware path works. The SI methods return -1
 * unless it is set, and the memory-line methods return -1 when it is set. It also drops chunk,
 * repeat and gap from the bit stream. Every import goes through the property setters or
 * setBehaviorProperty, so the Beh_Chunks clamp applies to each. The four hardware methods return 0
 * on success, -2 for a null exerciser and -3 when any exception is thrown.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
    using System;
    using System.Text;
    using System.Xml;

    public class TLPReqBehavior : Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data.ReqBehavior
    {
        //beh_chunks is a 12bit wide field
        public uint Beh_Chunks
        {
            get
            {
                return this.beh_chunks;
            }
            set
            {
                this.beh_chunks = value;
      
				// The value is stored first and then clamped into 1..1024, so 0 becomes 1 and 5000
				// becomes 1024; SetValueForField, setBehaviorProperty and both imports all pass
				// through here.
				if( this.beh_chunks > 1024 )
					this.beh_chunks = 1024;

				if( this.beh_chunks < 1 )
					this.beh_chunks = 1;
            }
        }


        // beh_repeat is an 8bit wide field
        public uint Beh_Repeat
        {
            get
            {
                return this.beh_repeat;
            }
            set
            {
                // No range check; the bit stream keeps only the low 8 bits, so 300 would be sent
                // as 44.
                this.beh_repeat = value;
            }
        }

     // beh_priority is a 4bit wide field    
        public uint Beh_Priority
        {
            get
            {
                return this.beh_priority;
            }
            set
            {
                // Not clamped; the bit stream keeps the low 4 bits, and the SI path does not send
                // it at all.
                this.beh_priority = value;
            }
        }

        //beh_auto_tag is a 1bit wide field
        public uint Beh_AutoTag
        {
            get { return this.beh_auto_tag; }
            // When this is 0 the bit stream also carries the eight Beh_Tag bits and grows by 8;
            // the default is 1.
            set { this.beh_auto_tag = value; }
        }

        //beh_tag is an 8bit wide field
        public uint Beh_Tag
        {
            get
            {
                return this.beh_tag;
            }
            set
            {
                // In the bit stream this is written only when Beh_AutoTag is 0, while the SI path
                // always writes it.
                this.beh_tag = value;
            }
        }


        // beh_gap is a 14bit wide field
        public uint Beh_Gap
        {
            get
            {
                return this.beh_gap;
            }
            set
            {
                // The bit stream keeps 14 bits of this value and omits it entirely for an SI
                // instance.
                this.beh_gap = value;
            }
        }

        /// <summary>
        /// Raw TD flag; getBehaviorProperty, the SI path and the XML use this alone, while the bit
        /// stream uses the two-bit Beh_TD_Combined code.
        /// </summary>
        public uint Beh_TD_Present
        {
            get
            {
                return this.beh_td;
            }
            set
            {
                this.beh_td = value;
            }
        }

        //beh_wrong_td is a 1bit wide field
        public uint Beh_Wrong_TD
        {
            get { return this.beh_wrong_td; }
            set { this.beh_wrong_td = value; }
        }

		/// <summary>
		/// Packs the TD flag and the wrong-TD flag into one code: 0 neither, 1 TD only, 2 both, 3
		/// wrong-TD only. Each flag is tested for exactly 1, so a stored 5 counts as clear.
		/// </summary>
		public uint Beh_TD_Combined
		{
			get 
			{
				if (this.Beh_TD_Present == 1)
				{
					if (this.Beh_Wrong_TD != 1)
						return 1; //TD present
					else
						return 2; //wrong TD present
				}
				else // we have no TD
				{
					if (this.Beh_Wrong_TD != 1)
						return 0; //no TD at all
					else
						return 3; //final TD value is still present!
				}
			}
			// Values above 3 match no branch and leave both flags unchanged; setting 2 gives
			// Beh_TD_Present 1 and Beh_Wrong_TD 1, and reading back returns 2.
			set 
			{
				if (value == 0)
				{
					this.Beh_TD_Present = 0;
					this.Beh_Wrong_TD = 0;
					return;
				}

				if (value == 1)
				{
					this.Beh_TD_Present = 1;
					this.Beh_Wrong_TD = 0;
					return;
				}

				if (value == 2)
				{
					this.Beh_TD_Present = 1;
					this.Beh_Wrong_TD   = 1;
					return;
				}

				if (value == 3)
				{
					this.Beh_TD_Present = 0;
					this.Beh_Wrong_TD   = 1;
					return;
				}
			}
		}

		/// <summary>
		/// True for codes 1 and 3, that is when exactly one of the TD flag and the wrong-TD flag
		/// equals 1.
		/// </summary>
		private bool Beh_TD_Present_Finally
		{
			get
			{
				return (this.Beh_TD_Combined == 1) || (this.Beh_TD_Combined == 3);
			}
		}


        /// <summary>
        /// Stored, exported to XML and readable through getBehaviorProperty, but it has no entry in
        /// the hardware record, the SI writes or the bit stream.
        /// </summary>
        public uint Beh_Incorrect_ECRC
        {
            get
            {
                return this.beh_incorrect_ecrc;
            }
            set
            {
                this.beh_incorrect_ecrc = value;
            }
        }

        //beh_incorrect_lcrc is a 1bit wide field
        public uint Beh_Incorrect_LCRC
        {
            get
            {
                return this.beh_incorrect_lcrc;
            }
            set
            {
                this.beh_incorrect_lcrc = value;
            }
        }

        // beh_incorrect_disp is a 1bit wide field
        public uint Beh_Incorrect_Disp
        {
            get
            {
                return this.beh_incorrect_disp;
            }
            set
            {
                this.beh_incorrect_disp = value;
            }
        }

        //beh_wrong_pyld_size is a 1bit wide field
        public uint Beh_Wrong_Payld_Size
        {
            get
            {
                return this.beh_wrong_pyld_size;
            }
            set
            {
                this.beh_wrong_pyld_size = value;
            }
        }

     // beh_poisoned_tlp is a 1bit wide field
        public uint Beh_Poisoned
        {
            get
            {
                return this.beh_poisoned_tlp;
            }
            set
            {
                this.beh_poisoned_tlp = value;
            }
        }

        /// <summary>
        /// On the SI path this flag becomes bit value 8 of the bus-error field.
        /// </summary>
        public uint Beh_Nullified
        {
            get
            {
                return this.beh_nullified_tlp;
            }
            set
            {
                this.beh_nullified_tlp = value;
            }
        }

		/// <summary>
		/// Maps display labels to properties. The switch compares strings exactly, so a differently
		/// cased, unknown or null label falls to default and changes nothing. "TLP Digest" takes
		/// the combined TD code 0..3 rather than the raw flag.
		/// </summary>
		public void SetValueForField(String fieldname, uint newvalue)
		{
			switch (fieldname)
			{
				case "Chunk Length Of Payload":
					this.Beh_Chunks = newvalue;
					break;
				case "Repeat":
					this.Beh_Repeat = newvalue;
					break;
				case "Priority":
					this.Beh_Priority = newvalue;
					break;
				case "Automatic Tag":
					this.Beh_AutoTag = newvalue;
					break;
				case "Tag":
					this.Beh_Tag = newvalue;
					break;
				case "Gap":
					this.Beh_Gap = newvalue;
					break;
				case "TLP Digest":
					this.Beh_TD_Combined = newvalue;
					break;
				case "ECRC":
					this.Beh_Incorrect_ECRC = newvalue;
					break;
				case "LCRC":
					this.Beh_Incorrect_LCRC = newvalue;
					break;
				case "Disparity":
					this.Beh_Incorrect_Disp = newvalue;
					break;
				case "Payload Size":
					this.Beh_Wrong_Payld_Size = newvalue;
					break;
				case "TLP Poisoned":
					this.Beh_Poisoned = newvalue;
					break;
				case "TLP Nullified":
					this.Beh_Nullified = newvalue;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Assigned only by the constructor; it selects the SI methods over the memory-line methods
		/// and the short bit-stream layout.
		/// </summary>
		private bool si_beh = false;

        /// <summary>
        /// These defaults match createDefaultReqBehavior: chunk length 1024, priority 1, automatic
        /// tag on and every error flag off.
        /// </summary>
        private uint beh_chunks		        = 1024;
        private uint beh_repeat			    = 0;
        private uint beh_priority		    = 1;
        private uint beh_auto_tag		    = 1;
        private uint beh_tag			    = 0;
        private uint beh_gap			    = 0;
        private uint beh_td			        = 0;
        private uint beh_wrong_td	        = 0;
        private uint beh_incorrect_ecrc     = 0;
        private uint beh_incorrect_lcrc	    = 0;
        private uint beh_incorrect_disp	    = 0;
        private uint beh_wrong_pyld_size    = 0;
        private uint beh_poisoned_tlp	    =0;
        private uint beh_nullified_tlp      = 0;

		public TLPReqBehavior(bool si_beh)
		{
			this.si_beh = si_beh;
		}

        public override REQ_BEHAVIOR_TYPE getReqBehaviorType()
        {
            return REQ_BEHAVIOR_TYPE.REQ_BEHAVIOR_TYPE_TLP;
        }

        /// <summary>
        /// Reads one property by enum id. Ids without a case return 0, which looks the same as a
        /// stored 0. PCIE_REQBEH_TD returns the raw TD flag, not the combined code.
        /// </summary>
        public UInt32 getBehaviorProperty(AlleTec.EPCIEReqBeh prop)
        {
            switch (prop)
            {
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_EP:
                    return this.Beh_Poisoned;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_TD:
                    return this.Beh_TD_Present;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_LCRC:
                    return this.Beh_Incorrect_LCRC;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_NULLIFIED_TLP:
                    return this.Beh_Nullified;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_PYLD_SIZE:
                    return this.Beh_Wrong_Payld_Size;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_TD:
                    return this.Beh_Wrong_TD;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_PRIORITY:
                    return this.Beh_Priority;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_ECRC:
                    return this.Beh_Incorrect_ECRC;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_DISP:
                    return this.Beh_Incorrect_Disp;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_AUTOTAG:
                    return this.Beh_AutoTag;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_TAG:
                    return this.Beh_Tag;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_GAP:
                    return this.Beh_Gap;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_LEN:
                    return this.Beh_Chunks;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_REPEAT:
                    return this.Beh_Repeat;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Writes through the properties, so PCIE_REQBEH_LEN is clamped to 1..1024; ids without a
        /// case are ignored, which lets the hardware import pass over unknown record ids.
        /// </summary>
        public void setBehaviorProperty(AlleTec.EPCIEReqBeh prop, uint val)
        {
            switch (prop)
            {
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_EP:
                    this.Beh_Poisoned = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_TD:
                    this.Beh_TD_Present = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_LCRC:
                    this.Beh_Incorrect_LCRC = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_NULLIFIED_TLP:
                    this.Beh_Nullified = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_PYLD_SIZE:
                    this.Beh_Wrong_Payld_Size = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_TD:
                    this.Beh_Wrong_TD = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_PRIORITY:
                    this.Beh_Priority = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_ECRC:
                    this.Beh_Incorrect_ECRC = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_DISP:
                    this.Beh_Incorrect_Disp = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_AUTOTAG:
                    this.Beh_AutoTag = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_TAG:
                    this.Beh_Tag = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_GAP:
                    this.Beh_Gap = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_LEN:
                    this.Beh_Chunks = val;
                    break;
                case AlleTec.EPCIEReqBeh.PCIE_REQBEH_REPEAT:
                    this.Beh_Repeat = val;
                    break;
            }
        }

        /// <summary>
        /// Writes one 5-byte entry at startpos: the enum id cast to a byte, then the value
        /// little-endian. For example LEN = 1024 (0x400) at 50 fills bytes 50..54 with the id,
        /// 0x00, 0x04, 0x00, 0x00. The caller must leave five bytes free from startpos.
        /// </summary>
        private void insertRequestBehaviorPropertyToArray(ref byte[] b, int startpos, AlleTec.EPCIEReqBeh prop)
        {
            b[startpos] = ((byte)prop);
            // For i = 3 the mask 0xFF << 24 is a negative int; the uint cast turns it into
            // 0xFF000000, so the top byte is still extracted.
            for (int i = 0; i < 4; ++i)
                b[startpos + i + 1] = (byte)((getBehaviorProperty(prop)
                        & (uint)(0xFF << (i * 8))) >> (i * 8));

        }

        /// <summary>
        /// Builds a 60-byte record of twelve 5-byte entries at offsets 0, 5, ... 55, which must
        /// stay distinct multiples of five. The importer applies entries by their id byte, not by
        /// position. Wrong-TD and incorrect-ECRC have no entry, so a round trip through memory
        /// leaves them as they were.
        /// </summary>
        public byte[] exportRequestBehaviorPropertiesToHW()
        {
            byte[] b = new byte[12 * 5];

            // doing it in this way is a bit piggy
            // but at least it's a way for me to see
            // where to modify when the order should change
            insertRequestBehaviorPropertyToArray(ref b, 0, AlleTec.EPCIEReqBeh.PCIE_REQBEH_EP);
            insertRequestBehaviorPropertyToArray(ref b, 5, AlleTec.EPCIEReqBeh.PCIE_REQBEH_TD);
            insertRequestBehaviorPropertyToArray(ref b, 10, AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_LCRC);
            insertRequestBehaviorPropertyToArray(ref b, 15, AlleTec.EPCIEReqBeh.PCIE_REQBEH_NULLIFIED_TLP);
            insertRequestBehaviorPropertyToArray(ref b, 20, AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_PYLD_SIZE);
            insertRequestBehaviorPropertyToArray(ref b, 25, AlleTec.EPCIEReqBeh.PCIE_REQBEH_PRIORITY);
            insertRequestBehaviorPropertyToArray(ref b, 30, AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_DISP);
            insertRequestBehaviorPropertyToArray(ref b, 35, AlleTec.EPCIEReqBeh.PCIE_REQBEH_AUTOTAG);
            insertRequestBehaviorPropertyToArray(ref b, 40, AlleTec.EPCIEReqBeh.PCIE_REQBEH_TAG);
            insertRequestBehaviorPropertyToArray(ref b, 45, AlleTec.EPCIEReqBeh.PCIE_REQBEH_GAP);
            insertRequestBehaviorPropertyToArray(ref b, 50, AlleTec.EPCIEReqBeh.PCIE_REQBEH_LEN);
            insertRequestBehaviorPropertyToArray(ref b, 55, AlleTec.EPCIEReqBeh.PCIE_REQBEH_REPEAT);
            
            return b;
        }

        /// <summary>
        /// A length not divisible by five is rejected whole and nothing changes, and an empty array
        /// does nothing. Entries are applied in array order, so if an id appears twice the later
        /// entry wins. A null array throws here.
        /// </summary>
        public void importRequestBehaviorPropertiesFromHW(byte[] b)
        {
            if ((b.Length % 5) != 0)
                return; // invalid import

            // Number of entries; a 60-byte record gives 12.
            int anz = b.Length / 5;
            for (int i = 0; i < anz; ++i)
            {
                // Rebuilds the little-endian value, for example bytes 00 04 00 00 give 0x04 << 8 =
                // 1024.
                uint val = (uint)(b[i * 5 + 1] +
                                 (b[i*5 + 2] << 8)  +
                                 (b[i*5 + 3] << 16) +
                                 (b[i*5 + 4] << 24));

                // The id byte is cast back to the enum without a range check; an id with no case
                // simply falls through setBehaviorProperty.
                setBehaviorProperty((AlleTec.EPCIEReqBeh)(b[i * 5]), val);
            }
        }

        /// <summary>
        /// Pushes the tag settings, the raw TD flag and the poisoned flag one call at a time, then
        /// folds four error flags into one bus-error value. If a call throws partway, the earlier
        /// calls are not undone and the result is -3.
        /// </summary>
        public int writeLineToSIMemory(AlleTec.AlleTecExerciser exerciser, int porthandle)
        {
			if (!this.si_beh)
				return -1;
            if (exerciser == null)
                return -2;
            try
            {
                writeSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_AUTOTAG, (int)Beh_AutoTag);
                writeSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_TAG, (int)Beh_Tag);
                writeSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_TD, (int)Beh_TD_Present);
                writeSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_EP, (int)Beh_Poisoned);


				//EPCIESi.PCIE_SI_BUSERROR is a field containing the following values, OR based
				//EPCIEHW_SEREQBEH_ERR_NONE = 0,
				//EPCIEHW_SEREQBEH_ERR_DISP = 1,
				//EPCIEHW_SEREQBEH_ERR_PAYLOADSIZE = 4,
				//EPCIEHW_SEREQBEH_ERR_NULLIFIED = 8,
				//EPCIEHW_SEREQBEH_ERR_LCRC = 32

				int error_val = 0;
                // Any nonzero flag sets its bit; disparity 1 and LCRC 1 with the others 0 give 1 |
                // 32 = 33.
                if (Beh_Incorrect_Disp != 0)
					error_val |= 1;
				if (Beh_Wrong_Payld_Size != 0)
					error_val |= 4;
                if (Beh_Nullified != 0)
					error_val |= 8;
                if (Beh_Incorrect_LCRC != 0)
					error_val |= 32;

                writeSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_BUSERROR, error_val);

                return 0;
            }
            catch (Exception)
            {
                return -3;
            }
        }

        private void writeSingleSIPropertyToHardware(AlleTec.AlleTecExerciser exerciser, int porthandle,
                    AlleTec.EPCIESi prop, int val)
        {
            // Exceptions from SiReqSet are not caught here; the calling method's catch turns them
            // into -3.
            exerciser.SiReqSet(porthandle, prop, val);
        }

        /// <summary>
        /// Mirror of writeLineToSIMemory with the same gating and return codes. Fields are
        /// overwritten one at a time, so an exception partway leaves a mix of new and old values.
        /// </summary>
        public int readLineFromSIMemory(AlleTec.AlleTecExerciser exerciser, int porthandle)
        {
            if (!this.si_beh)
				return -1;
            if (exerciser == null)
                return -2;
            try
            {
                this.Beh_AutoTag = readSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_AUTOTAG);
                this.Beh_Tag = readSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_TAG);
                this.Beh_TD_Present = readSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_TD);
                this.Beh_Poisoned = readSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_EP);


				//EPCIESi.PCIE_SI_BUSERROR is a field containing the following values, OR based
				//EPCIEHW_SEREQBEH_ERR_NONE = 0,
				//EPCIEHW_SEREQBEH_ERR_DISP = 1,
				//EPCIEHW_SEREQBEH_ERR_PAYLOADSIZE = 4,
				//EPCIEHW_SEREQBEH_ERR_NULLIFIED = 8,
				//EPCIEHW_SEREQBEH_ERR_LCRC = 32

                uint error_val = readSingleSIPropertyToHardware(exerciser, porthandle, AlleTec.EPCIESi.PCIE_SI_BUSERROR);
                // Each bit is reduced to 0 or 1; a bus-error value of 12 sets payload size and
                // nullified to 1 and disparity and LCRC to 0. Other bits are dropped.
                this.Beh_Incorrect_Disp = (error_val & 1) == 0 ? (uint)0 : 1;
				this.Beh_Wrong_Payld_Size = (error_val & 4) == 0 ? (uint)0 : 1;
				this.Beh_Nullified = (error_val & 8) == 0 ? (uint)0 : 1;
				this.Beh_Incorrect_LCRC = (error_val & 32) == 0 ? (uint)0 : 1;


                return 0;
            }
            catch (Exception)
            {
                return -3;
            }
        }

        private uint readSingleSIPropertyToHardware(AlleTec.AlleTecExerciser exerciser, int porthandle,
                    AlleTec.EPCIESi prop)
        {
            // The int from SiReqGet is cast to uint, so a negative result becomes a large unsigned
            // value.
            uint val = (uint)exerciser.SiReqGet(porthandle, prop);
            return val;
        }

        /// <summary>
        /// Memory-line path, gated the opposite way to the SI methods: it returns -1 for an SI
        /// instance. Otherwise it sends the 60-byte record to the given channel and line.
        /// </summary>
        public int insertLineToMemory(AlleTec.AlleTecExerciser exerciser, int porthandle,
                                        AlleTec.EPCIEHwChannel hwchannel, int line)
        {
            if (si_beh)
                return -1;
            if (exerciser == null)
                return -2;

            try
            {

                byte[] u = this.exportRequestBehaviorPropertiesToHW();
                // ReqBehLineInsert takes a System.Array by ref, so the byte array is passed
                // through a local of that type.
                System.Array a = u;
                exerciser.ReqBehLineInsert(porthandle, hwchannel, line, u.Length, ref a);
                return 0;

            }
            catch (Exception)
            {
                return -3;
            }
        }

        /// <summary>
        /// Fetches a record from the given channel and line and applies it through
        /// importRequestBehaviorPropertiesFromHW. It returns 0 even when the length is not a
        /// multiple of five and nothing was applied.
        /// </summary>
        public int readLineFromMemory(AlleTec.AlleTecExerciser exerciser, int porthandle,
                                        AlleTec.EPCIEHwChannel hwchannel, int line)
        {
            if (si_beh)
                return -1;
            if (exerciser == null)
                return -2;

            try
            {

                // The empty array only initializes a; ReqBehLineRead supplies the real array
                // through out and the byte count through anz.
                byte[] u = new byte[0];
                System.Array a = u;
                int anz = 0;
                exerciser.ReqBehLineRead(porthandle, hwchannel, line, ref anz, out a);

                // not sure, whether a always contains the whole byte array since the length
                // might not be available.. let's be sure....
                byte[] useme = new byte[anz];
                // Copies exactly anz bytes. If the returned array holds fewer, Array.Copy throws
                // and the result is -3; a negative anz already throws at the allocation above.
                System.Array.Copy(a, useme, useme.Length);

                this.importRequestBehaviorPropertiesFromHW(useme);
                return 0;

            }
            catch (Exception)
            {
                return -3;
            }

        }


        /// <summary>
        /// Returns one byte per bit, each 0 or 1, with the most significant bit of every field
        /// first. The order is chunks 12, repeat 8, priority 4, auto tag 1, tag 8 only when auto
        /// tag is 0, gap 14, TD code 2, then LCRC, disparity, payload size, poisoned and nullified
        /// at 1 bit each. An SI instance omits chunks, repeat and gap, and incorrect ECRC is never
        /// included.
        /// </summary>
        public override byte[] exportBitStreamToProtocolWrapper()
        {
			int totalBits = 0;

			// The length is 12 in SI mode and 46 otherwise, plus 8 when Beh_AutoTag is 0, giving
			// 20 or 54. These sums must match the writes below, or an index runs past the array.
			if (si_beh)
				totalBits = 4 + 1 + 2 + 5;
			else
				totalBits = 12 + 8 + 4 + 1 + 14 + 2 + 5;

            if (Beh_AutoTag == 0)
                totalBits += 8;

			byte[] theBits = new byte[totalBits];
			int i = 0;

			if (!si_beh)
			{
				// The loop decrements bit before shifting, so shifts 11 down to 0 are taken in
				// order; 1024 yields 0, 1 and then ten zeros.
				for (int bit = (int)12; bit > 0; )
					theBits[i++] = (byte)((Beh_Chunks >> (--bit)) & 1);
				for (int bit = (int)8; bit > 0; )
					theBits[i++] = (byte)((Beh_Repeat >> (--bit)) & 1);
			}

            for (int bit = (int)4; bit > 0; )
                theBits[i++] = (byte)((Beh_Priority >> (--bit)) & 1);

			theBits[i++] = (byte)(Beh_AutoTag & 1);

            if (Beh_AutoTag == 0)
            {
                for (int bit = (int)8; bit > 0; )
                    theBits[i++] = (byte)((Beh_Tag >> (--bit)) & 1);
            }
			
			if (!si_beh)
			{
				for (int bit = (int)14; bit > 0; )
					theBits[i++] = (byte)((Beh_Gap >> (--bit)) & 1);
			}

            // The two bits of the TD code, high first: code 2 gives 1,0 and code 3 gives 1,1.
            theBits[i++] = (byte)((Beh_TD_Combined >> (1)) & 1);
            theBits[i++] = (byte)((Beh_TD_Combined >> (0)) & 1);

            theBits[i++] = (byte)(Beh_Incorrect_LCRC & 1);
            theBits[i++] = (byte)(Beh_Incorrect_Disp & 1);
            theBits[i++] = (byte)(Beh_Wrong_Payld_Size & 1);

            theBits[i++] = (byte)(Beh_Poisoned & 1);
            theBits[i++] = (byte)(Beh_Nullified & 1);

			return (theBits);
		}

		/// <summary>
		/// Reads elements until the closing TLPReqBehavior tag or the end of input and parses each
		/// known element's text with uint.Parse. Text that is not a number throws FormatException
		/// and a negative number throws OverflowException, both out of this method. Unknown names
		/// are skipped, and values go through setBehaviorProperty, so BEH_CHUNKS is clamped.
		/// </summary>
		public override void importFromXML(XmlValidatingReader reader)
		{
			while (((System.Xml.XmlReader) reader).Read())
			{
				switch (((System.Xml.XmlReader) reader).NodeType)
				{
					case XmlNodeType.Element: // The node is an element.
						if (((System.Xml.XmlReader) reader).Name == "BEH_CHUNKS")
						{
							// ReadElementString consumes the element through its end tag and
							// leaves the reader on the following node before the loop's next Read.
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_LEN, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_REPEAT")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_REPEAT, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_PRIORITY")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_PRIORITY, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_AUTOTAG")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_AUTOTAG, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader)reader).Name == "BEH_GAP")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_GAP, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader)reader).Name == "BEH_TAG")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_TAG, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_TD")
						{
							// BEH_TD and BEH_WRONG_TD set the two raw flags separately; the
							// combined code then follows from both.
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_TD, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_WRONG_TD")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_TD, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_INCORRECT_ECRC")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_ECRC, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_INCORRECT_LCRC")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_LCRC, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_INCORRECT_DISP")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_INCORRECT_DISP, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_WRONG_PYLD_SIZE")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_WRONG_PYLD_SIZE, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_EP")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_EP, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));

						}
						else if (((System.Xml.XmlReader) reader).Name == "BEH_NULLIFIED_TLP")
						{
							setBehaviorProperty(AlleTec.EPCIEReqBeh.PCIE_REQBEH_NULLIFIED_TLP, uint.Parse(((System.Xml.XmlReader) reader).ReadElementString()));
						}

						break;
					// Only an end tag named TLPReqBehavior ends the import; other end tags are
					// passed over.
					case XmlNodeType.EndElement:
						if (((System.Xml.XmlReader) reader).Name == "TLPReqBehavior")
							return;

						break;
				}
			}
		}

		/// <summary>
		/// Writes all fourteen settings as decimal text, one element per line, inside a
		/// TLPReqBehavior root whose element names match importFromXML. The si_beh flag is not
		/// written, so it comes from whatever instance imports the text.
		/// </summary>
		public override string exportAsXML()
		{
			StringBuilder s = new StringBuilder(1000);

			s.Append("<TLPReqBehavior>\n");

			s.Append("<BEH_CHUNKS>"+Beh_Chunks+"</BEH_CHUNKS>\n");
			s.Append("<BEH_REPEAT>"+Beh_Repeat+"</BEH_REPEAT>\n");
			s.Append("<BEH_PRIORITY>"+Beh_Priority+"</BEH_PRIORITY>\n");
			s.Append("<BEH_AUTOTAG>"+Beh_AutoTag+"</BEH_AUTOTAG>\n");
			s.Append("<BEH_TAG>"+Beh_Tag+"</BEH_TAG>\n");
			s.Append("<BEH_GAP>"+Beh_Gap+"</BEH_GAP>\n");
			s.Append("<BEH_TD>"+Beh_TD_Present+"</BEH_TD>\n");
			s.Append("<BEH_WRONG_TD>"+Beh_Wrong_TD+"</BEH_WRONG_TD>\n");
			s.Append("<BEH_INCORRECT_ECRC>"+Beh_Incorrect_ECRC+"</BEH_INCORRECT_ECRC>\n");
			s.Append("<BEH_INCORRECT_LCRC>"+Beh_Incorrect_LCRC+"</BEH_INCORRECT_LCRC>\n");
			s.Append("<BEH_INCORRECT_DISP>"+Beh_Incorrect_Disp+"</BEH_INCORRECT_DISP>\n");
			s.Append("<BEH_WRONG_PYLD_SIZE>"+Beh_Wrong_Payld_Size+"</BEH_WRONG_PYLD_SIZE>\n");
			s.Append("<BEH_EP>"+Beh_Poisoned+"</BEH_EP>\n");
			s.Append("<BEH_NULLIFIED_TLP>"+Beh_Nullified+"</BEH_NULLIFIED_TLP>\n");

			
			s.Append("</TLPReqBehavior>");

			return s.ToString();
		}

		/// <summary>
		/// Sets the same values the field initializers already give, and the chunk length passes
		/// the clamp unchanged at 1024; every other field keeps its initial value.
		/// </summary>
		public static TLPReqBehavior createDefaultReqBehavior(bool sendimmed)
		{
			TLPReqBehavior reqb = new TLPReqBehavior(sendimmed);
			reqb.Beh_Priority = 1;
			reqb.Beh_Chunks   = 1024;
			reqb.Beh_Repeat	  =	0;
			reqb.Beh_AutoTag  = 1;

			return reqb;
		}
	}

}
