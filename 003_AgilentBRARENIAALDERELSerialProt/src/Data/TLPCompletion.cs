/*
 * Holds the behavior settings for one TLP completion line and converts them between four forms:
 * 5-byte records for the exerciser's completion behavior memory, a stream with one byte per bit
 * for the protocol wrapper, an XML element, and edits by display field name. getBehaviorProperty
 * and setBehaviorProperty map each EPCIECompBeh identifier to a property, and both the hardware
 * record path and XML import go through them. readLineFromMemory and insertLineToMemory move a
 * line between this object and a queue line of an exerciser. The TLP digest is stored as two flags
 * but is also exposed as one 0–3 code, which field editing and the bit stream use.
 */
using System;
using AlleTec;
using System.Xml;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data
{
	/// <summary>
	/// Specifies a completion (response to a request).
	/// </summary>
	public class TLPCompletion : Completion
	{
		/// <summary>
		/// The completion status (0 - 7)
		/// </summary>
		public uint Beh_Completion_Status 
		{
			get{return beh_completion_status;}
			set{beh_completion_status = value;}
		}
		/// <summary>
		/// Read completion boundary count.
		/// </summary>
		public uint Beh_RCB
		{
			get { return beh_read_completion_boundary; }
			set { beh_read_completion_boundary = value; }
		}
		/// <summary>
		/// Repeat count
		/// </summary>
		public uint Beh_Repeat 
		{
			get {return beh_repeat;}
			set {beh_repeat = value;}
		}
		/// <summary>
		/// Priority (0-15)
		/// </summary>
		public uint Beh_Priority
		{
			get { return beh_priority; }
			set { beh_priority = value; }
		}
		/// <summary>
		/// Presence of TLP Digest.
		/// </summary>
		public uint Beh_TD_Present
		{
			get{return beh_td;}
			set {beh_td = value;}
		}
		/// <summary>
		/// Wrong TLP Digest.
		/// </summary>
		public uint Beh_Wrong_TD
		{
			get{return beh_wrong_td;}
			set {beh_wrong_td = value;}
		}
		
		/// <summary>
		/// Special getter and setter for a combination of Beh_TD and Beh_Wrong_TD.
		/// <returns>
		/// 0 - no TLP Digest
		/// 1 - correct TLP Digest
		/// 2 - wrong TLP Digest 
		/// 3 - no TLP Digest, error due to missing TLP Digest
		///</returns>
		/// </summary>
		public uint Beh_TD_Combined
		{
			// Decodes the two flags from Beh_TD_Present (first) and Beh_Wrong_TD (second); any
			// flag value other than 1 counts as 0. For example, present 1 and wrong 0 gives 1, and
			// present 0 and wrong 1 gives 3.
			get
			{
				if (Beh_TD_Present == 1)
				{
					if (Beh_Wrong_TD != 1) 
						return 1;
					else
						return 2;
				} 
				else 
				{
					if (Beh_Wrong_TD != 1)
						return 0; 
					else
						return 3; 
				}
			}
			set
			{
				// Each case writes both flags, so the pair always matches the code that was set;
				// values above 3 leave both flags unchanged.
				switch(value)
				{
					case 0:
						Beh_TD_Present = 0;
						Beh_Wrong_TD = 0;
						break;
					case 1:
						Beh_TD_Present = 1;
						Beh_Wrong_TD = 0;
						break;
					case 2:
						Beh_TD_Present = 1;
						Beh_Wrong_TD = 1;
						break;
					case 3:
						Beh_TD_Present = 0;
						Beh_Wrong_TD = 1;
						break;
					default:
						break;
				}
			}
		}

		private bool Beh_TD_Present_Finally
		{
			// True only for codes 1 and 3, that is when exactly one of the two flags is 1. This
			// value decides whether exportBitStreamToProtocolWrapper adds the ECRC bit and whether
			// that stream is 29 or 28 bytes long.
			get { return (Beh_TD_Combined == 1) || (Beh_TD_Combined ==3)  ; }
		}

		/// <summary>
		/// ECRC error.
		/// </summary>
		public uint Beh_Incorrect_ECRC 
		{
			get { return beh_incorrect_ecrc; }
			set { beh_incorrect_ecrc = value; }
		}
		/// <summary>
		/// LCRC error.
		/// </summary>
		public uint Beh_Incorrect_LCRC 
		{
			get { return beh_incorrect_lcrc; }
			set { beh_incorrect_lcrc = value; }
		}
		/// <summary>
		/// Disparity error.
		/// </summary>
		public uint Beh_Incorrect_Disp 
		{
			get { return beh_incorrect_disp; }
			set { beh_incorrect_disp = value; }
		}
		/// <summary>
		/// Payload size error.
		/// </summary>
		public uint Beh_Wrong_Payld_Size 
		{
			get { return beh_wrong_pyld_size; }
			set { beh_wrong_pyld_size = value; }
		}
		/// <summary>
		/// Poisoning.
		/// </summary>
		public uint Beh_Poisoned 
		{
			get { return beh_poisoned_tlp; }
			set { beh_poisoned_tlp = value; }
		}
		/// <summary>
		/// Nullified TLP.
		/// </summary>
		public uint Beh_Nullified 
		{
			get { return beh_nullified_tlp; }
			set { beh_nullified_tlp = value; }
		}

		/// <summary>
		/// Sets the behavior of this completion depending on a given behavior.
		/// </summary>
		/// <param name="fieldname">The name of the field which should be set.
		///                         Possible values are: "Completion Status",
		///							"Read Completion Boundary","Repeat","Priority",
		///							"TLP Digest","ECRC","LCRC","Disparity",
		///							"Payload Size","TLP Poisoned","TLP Nullified".
		/// </param>
		/// <param name="newvalue">The value which is assigned.</param>
		public void setValueForField(string fieldname, uint newvalue)
		{
			// Names that match no case are ignored without error. "TLP Digest" goes through
			// Beh_TD_Combined, so it takes the 0–3 code and sets both digest flags at once, not a
			// single flag.
			switch (fieldname)
			{
				case "Completion Status":
					Beh_Completion_Status = newvalue;
					break;
				case "Read Completion Boundary":
					Beh_RCB = newvalue;
					break;
				case "Repeat":
					Beh_Repeat = newvalue;
					break;
				case "Priority":
					Beh_Priority = newvalue;
					break;
				case "TLP Digest":
					Beh_TD_Combined = newvalue;
					break;
				case "ECRC":
					Beh_Incorrect_ECRC = newvalue;
					break;
				case "LCRC":
					Beh_Incorrect_LCRC = newvalue;
					break;
				case "Disparity":
					Beh_Incorrect_Disp = newvalue;
					break;
				case "Payload Size":
					Beh_Wrong_Payld_Size = newvalue;
					break;
				case "TLP Poisoned":
					Beh_Poisoned = newvalue;
					break;
				case "TLP Nullified":
					Beh_Nullified = newvalue;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// These initial values are what an object returns until it is loaded from hardware or XML:
		/// RCB count and priority start at 1, and every other behavior starts at 0.
		/// </summary>
		private uint beh_completion_status = 0;
		private uint beh_read_completion_boundary = 1;
		private uint beh_repeat = 0;
		private uint beh_priority = 1;
		private uint beh_td = 0;
		private uint beh_wrong_td = 0;
		private uint beh_incorrect_ecrc = 0;
		private uint beh_incorrect_lcrc = 0;
		private uint beh_incorrect_disp = 0;
		private uint beh_wrong_pyld_size = 0;
		private uint beh_poisoned_tlp = 0;
		private uint beh_nullified_tlp = 0;

		public TLPCompletion() : base()
		{}
		public override COMPLETION_TYPE getCompletionType()
		{
			return COMPLETION_TYPE.COMPLETION_TYPE_TLP;
		}
		/// <summary>
		/// Gives the hardware and XML paths one identifier-to-property table. The digest is exposed
		/// here as its two separate flags, not as the combined code. Unknown identifiers read as 0.
		/// </summary>
		private uint getBehaviorProperty(EPCIECompBeh prop)
		{
			switch (prop)
			{
				case EPCIECompBeh.epcieBehComplStatus:
					return Beh_Completion_Status;
				case EPCIECompBeh.epcieBehEnablePoison:
					return Beh_Poisoned;
				case EPCIECompBeh.epcieBehErrorDisp:
					return Beh_Incorrect_Disp;
				case EPCIECompBeh.epcieBehErrorECRC:
					return Beh_Incorrect_ECRC;
				case EPCIECompBeh.epcieBehErrorLCRC:
					return Beh_Incorrect_LCRC;
				case EPCIECompBeh.epcieBehPrsntNull:
					return Beh_Nullified;
				case EPCIECompBeh.epcieBehPriority:
					return Beh_Priority;
				case EPCIECompBeh.epcieBehRCBCount:
					return Beh_RCB;
				case EPCIECompBeh.epcieBehRepeat:
					return Beh_Repeat;
				case EPCIECompBeh.epcieBehPrsntTD:
					return Beh_TD_Present;
				case EPCIECompBeh.epcieBehWrongCplSize:
					return Beh_Wrong_Payld_Size;
				case EPCIECompBeh.epcieBehWrongTD:
					return Beh_Wrong_TD;
				default:
					return 0;
			}
		}
		private void setBehaviorProperty(EPCIECompBeh prop, uint val)
		{
			// There is no default case, so a record with an unknown identifier coming from
			// hardware changes nothing.
			switch (prop)
			{
				case EPCIECompBeh.epcieBehComplStatus:
					Beh_Completion_Status = val;
					break;
				case EPCIECompBeh.epcieBehEnablePoison:
					Beh_Poisoned = val;
					break;
				case EPCIECompBeh.epcieBehErrorDisp:
					Beh_Incorrect_Disp = val;
					break;
				case EPCIECompBeh.epcieBehErrorECRC:
					Beh_Incorrect_ECRC = val;
					break;
				case EPCIECompBeh.epcieBehErrorLCRC:
					Beh_Incorrect_LCRC = val;
					break;
				case EPCIECompBeh.epcieBehPrsntNull:
					Beh_Nullified = val;
					break;
				case EPCIECompBeh.epcieBehPriority:
					Beh_Priority = val;
					break;
				case EPCIECompBeh.epcieBehRCBCount:
					Beh_RCB = val;
					break;
				case EPCIECompBeh.epcieBehRepeat:
					Beh_Repeat = val;
					break;
				case EPCIECompBeh.epcieBehPrsntTD:
					Beh_TD_Present = val;
					break;
				case EPCIECompBeh.epcieBehWrongCplSize:
					Beh_Wrong_Payld_Size = val;
					break;
				case EPCIECompBeh.epcieBehWrongTD:
					Beh_Wrong_TD = val;
					break;
			}
		}

		private void insertBehaviorPropertyToArray(ref byte[] b, int startpos, EPCIECompBeh prop)
		{
			// Writes one 5-byte record: the identifier byte followed by the value in little-endian
			// order. In C#, << binds tighter than &, so each step masks byte i with (0xFF << 8i)
			// and then shifts it down. For example, 0x0102 gives the value bytes 02 01 00 00.
			b[startpos]= (byte) prop;
			for(int i = 0; i < 4; i++)
			{
				b[startpos + i+1] = (byte) (((int) getBehaviorProperty(prop) & 0xFF << (i*8)) >> (i*8));
			}
		}
		private byte[] exportBehaviorPropertiesToHW()
		{
			// Twelve records of 5 bytes each make 60 bytes. Each record starts at index k*5, so
			// records never overlap. Adding a behavior means enlarging this array by 5.
			byte[] b = new byte[60];
			insertBehaviorPropertyToArray (ref b, 0*5, EPCIECompBeh.epcieBehComplStatus);
			insertBehaviorPropertyToArray (ref b, 1*5, EPCIECompBeh.epcieBehEnablePoison);
			insertBehaviorPropertyToArray (ref b, 2*5, EPCIECompBeh.epcieBehErrorDisp);
			insertBehaviorPropertyToArray (ref b, 3*5, EPCIECompBeh.epcieBehErrorECRC);
			insertBehaviorPropertyToArray (ref b, 4*5, EPCIECompBeh.epcieBehErrorLCRC);
			insertBehaviorPropertyToArray (ref b, 5*5, EPCIECompBeh.epcieBehPrsntNull);
			insertBehaviorPropertyToArray (ref b, 6*5, EPCIECompBeh.epcieBehPriority);
			insertBehaviorPropertyToArray (ref b, 7*5, EPCIECompBeh.epcieBehRCBCount);
			insertBehaviorPropertyToArray (ref b, 8*5, EPCIECompBeh.epcieBehRepeat);
			insertBehaviorPropertyToArray (ref b, 9*5, EPCIECompBeh.epcieBehPrsntTD);
			insertBehaviorPropertyToArray (ref b, 10*5, EPCIECompBeh.epcieBehWrongCplSize);
			insertBehaviorPropertyToArray (ref b, 11*5, EPCIECompBeh.epcieBehWrongTD);
			return b;
		}
		private void importBehaviorPropertiesFromHW(byte[] b)
		{
			// The input is a run of 5-byte records. An empty array does nothing, and a length that
			// is not a multiple of 5 makes the whole import return without changing any field.
			if(b.Length%5 != 0 ) return;
			int n = b.Length/5;
			for(int i = 0; i< n; i++)
			{
				// Rebuilds the value as little-endian, the reverse of
				// insertBehaviorPropertyToArray. For example, the value bytes 02 01 00 00 give
				// 258.
				uint val = ((uint) (b[i*5+1])) + ((uint) (b[i*5+2] << 8)) 
					+ ((uint) (b[i*5+3] <<16)) + ((uint) (b[i*5+4] << 24));
				setBehaviorProperty ((EPCIECompBeh) b[i*5], val);
			}
		}
		/// <summary>
		/// Reads the content of a given LineId from the given Queue of a given exerciser.
		/// </summary>
		/// <param name="exerciser">The exerciser containing the queue.</param>
		/// <param name="porthandle">The Port Identifier.</param>
		/// <param name="queue">The queue containg this request.</param>
		/// <param name="line">The line which represents this request.</param>
		/// <returns>0 if everything went fine, -2 if no exerciser was given, 
		/// -3 if something went wrong during the update.</returns>
		public int readLineFromMemory(AlleTecExerciser exerciser, int porthandle, EPCIECompQueue queue, int line)
		{
			// Returns -2 without touching the exerciser when none is given. Any exception thrown
			// by the read or the import is swallowed and turns into -3.
			if (exerciser == null) return -2;
			try 
			{
				byte[] b = new byte[0];
				Array c = b;
				int d = 0;
				// The empty array only gives the Array variable a starting value; the exerciser
				// returns the record data in c and its length in d. Only the first d bytes are
				// copied and decoded.
				exerciser.CompBehLineRead(porthandle, queue, line, ref d, out c);
				byte[] a = new byte[d];
				Array.Copy(c, a, a.Length);
				importBehaviorPropertiesFromHW(a);
				return 0;
			}
			catch (Exception)
			{
			}
			return -3;
		}
				
		/// <summary>
		/// Inserts the content of this object into a given line of a given queue of the given exerciser.
		/// </summary>
		/// <param name="exerciser">The exerciser.</param>
		/// <param name="queue">The queue to insert to.</param>
		/// <param name="line">The line to insert to.</param>
		/// <returns>0 if everything when fine, -2 if no exerciser was given,
		/// -3 if an error accured during the update.</returns>
		public int insertLineToMemory(AlleTecExerciser exerciser, int porthandle, EPCIECompQueue queue, int line)
		{
			// Serializes all twelve behaviors into a 60-byte record array and passes it with its
			// length. Any exception from the exerciser call is reported as -3.
			if (exerciser == null) return -2;
			try 
			{
				byte[] b = exportBehaviorPropertiesToHW();
				Array c = (Array) b;
				exerciser.CompBehLineInsert(porthandle, queue, line, b.Length, ref c);
				return 0;

			}
			catch (Exception)
			{
			}
			return -3;
		}

		public override byte[] exportBitStreamToProtocolWrapper()
		{
			int pos = 0; 
			// Every output byte holds a single bit, 0 or 1, and fields are written most
			// significant bit first. The field widths are 3+6+8+4+2 bits, plus five single-bit
			// error flags, which gives 28 bytes, with one more when the ECRC bit is included.
			byte[] actbitstream = new byte[(Beh_TD_Present_Finally)? 29:28];

			// Only the low three bits of the status are sent; for example, status 5 is written as
			// 1, 0, 1.
			actbitstream[pos++] = (byte) ((Beh_Completion_Status >> 2) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_Completion_Status >> 1) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_Completion_Status) & 0x01);
			// Writes the low 6 bits of RCB, then the low 8 bits of Repeat, then the low 4 bits of
			// Priority. Higher bits are dropped, so a Repeat of 256 goes out as eight zeros.
			for (int i = 6; i > 0; i--) 
			{
				actbitstream[pos++] = (byte) ((Beh_RCB >> (i-1)) & 0x01); 
			} 
			for (int i = 8; i > 0; i--) 
			{
				actbitstream[pos++] = (byte) ((Beh_Repeat >> (i-1)) & 0x01); 
			}
			for (int i = 4; i > 0; i--) 
			{
				actbitstream[pos++] = (byte) ((Beh_Priority >> (i-1)) & 0x01); 
			} 
			// The digest is sent as its 2-bit combined code; for example, code 2 (wrong digest) is
			// written as 1, 0.
			actbitstream[pos++] = (byte) ((Beh_TD_Combined >> 1) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_TD_Combined) & 0x01);
			// The ECRC bit appears only when Beh_TD_Present_Finally is true, so every later field
			// moves back by one position when it is absent.
			if (Beh_TD_Present_Finally)
				actbitstream[pos++] = (byte) ((Beh_Incorrect_ECRC) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_Incorrect_LCRC) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_Incorrect_Disp) & 0x01); 
			actbitstream[pos++] = (byte) ((Beh_Wrong_Payld_Size) & 0x01); 
			actbitstream[pos++] = (byte) ((Beh_Poisoned) & 0x01);
			actbitstream[pos++] = (byte) ((Beh_Nullified) & 0x01);

			return actbitstream;

		}

	
		public override void importFromXML(XmlValidatingReader reader)
		{
			// Reads forward until the closing TLPCompletionLine tag or the end of input.
			// Unrecognized elements are skipped, and a value that is not an unsigned integer makes
			// uint.Parse throw out of this method. BEH_TD and BEH_WRONG_TD set the two digest
			// flags directly.
			while(reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						if(reader.Name == "BEH_COMPSTATUS")
							setBehaviorProperty(EPCIECompBeh.epcieBehComplStatus, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_RCB_COUNT")
							setBehaviorProperty(EPCIECompBeh.epcieBehRCBCount, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_REPEAT")
							setBehaviorProperty(EPCIECompBeh.epcieBehRepeat, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_PRIORITY")
							setBehaviorProperty(EPCIECompBeh.epcieBehPriority, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_TD")
							setBehaviorProperty(EPCIECompBeh.epcieBehPrsntTD, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_WRONG_TD")
							setBehaviorProperty(EPCIECompBeh.epcieBehWrongTD, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_INCORRECT_ECRC")
							setBehaviorProperty(EPCIECompBeh.epcieBehErrorECRC, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_INCORRECT_LCRC")
							setBehaviorProperty(EPCIECompBeh.epcieBehErrorLCRC, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_INCORRECT_DISP")
							setBehaviorProperty(EPCIECompBeh.epcieBehErrorDisp, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_WRONG_PYLD_SIZE")
							setBehaviorProperty(EPCIECompBeh.epcieBehWrongCplSize, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_EP")
							setBehaviorProperty(EPCIECompBeh.epcieBehEnablePoison, uint.Parse(reader.ReadElementString()));
						else if(reader.Name == "BEH_NULLIFIED_TLP")
							setBehaviorProperty(EPCIECompBeh.epcieBehPrsntNull, uint.Parse(reader.ReadElementString()));
						break;
					case XmlNodeType.EndElement:
						// Stopping here leaves the reader just past this line's element, so a
						// caller reading several lines can continue from that point.
						if(reader.Name == "TLPCompletionLine") return;
						break;
				}
				
			}
		}
		public override string exportAsXML()
		{
			// The tag names match those in importFromXML, so the output can be read back. Values
			// are written in decimal, and the digest is written as its two separate flags.
			StringBuilder b = new StringBuilder(1000);
			b.Append("<TLPCompletionLine>\n");
			b.Append("<BEH_COMPSTATUS>" + Beh_Completion_Status + "</BEH_COMPSTATUS>\n");
			b.Append("<BEH_RCB_COUNT>" + Beh_RCB + "</BEH_RCB_COUNT>\n");
			b.Append("<BEH_REPEAT>" + Beh_Repeat + "</BEH_REPEAT>\n");
			b.Append("<BEH_PRIORITY>" + Beh_Priority + "</BEH_PRIORITY>\n");
			b.Append("<BEH_TD>" + Beh_TD_Present + "</BEH_TD>\n");
			b.Append("<BEH_WRONG_TD>" + Beh_Wrong_TD + "</BEH_WRONG_TD>\n");
			b.Append("<BEH_INCORRECT_ECRC>" + Beh_Incorrect_ECRC + "</BEH_INCORRECT_ECRC>\n");
			b.Append("<BEH_INCORRECT_LCRC>" + Beh_Incorrect_LCRC + "</BEH_INCORRECT_LCRC>\n");
			b.Append("<BEH_INCORRECT_DISP>" + Beh_Incorrect_Disp + "</BEH_INCORRECT_DISP>\n");
			b.Append("<BEH_WRONG_PYLD_SIZE>" + Beh_Wrong_Payld_Size + "</BEH_WRONG_PYLD_SIZE>\n");
			b.Append("<BEH_EP>" + Beh_Poisoned + "</BEH_EP>\n");
			b.Append("<BEH_NULLIFIED_TLP>" + Beh_Nullified + "</BEH_NULLIFIED_TLP>\n");
			b.Append("</TLPCompletionLine>");
			return b.ToString();
		}
	}
}
