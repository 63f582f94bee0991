/*
 * Decodes and presents three fixed-width bit fields of a packet: an 8-bit StartTag and two 16-bit
 * fields, LinkNumber and LaneNumber. Each field class fills its FieldData through the base class's
 * ExecuteMain. It reports range problems in ExecuteCheck and maps known values to value IDs in
 * ExecuteValue, using the small static Check classes. It then serves that value for display,
 * search, save/load and bit-stream rebuilding. The StartTag Check classes also write flags and a
 * packet type into the shared Variables object that every field gets in its constructor. Input
 * bits arrive one per byte, and CreateBitStream and SetValue convert between that form and the
 * packed FieldData.
 */
using System;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{	// PE_Data_Fields
	
	/* Layer0_Elem0_Value1
	* COM
	*/
	public class Layer0Elem0Value1
	{
		/// <summary>
		/// Matches the COM value 188 and on a match sets isCOM in the shared Variables. On a miss
		/// it changes nothing, so a false result never clears a flag set earlier.
		/// </summary>
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool Result = (((uint)Value) == ((uint)(188)));
			if(Result)
				TheVariables.isCOM = true;
			return Result;
		}
	}
	
	/* Layer0_Elem0_Value2
	* STP
	*/
	public class Layer0Elem0Value2
	{
		/// <summary>
		/// On 251 (STP) sets isTLP and PacketType 8 in the shared Variables. Any other value leaves
		/// them as they were.
		/// </summary>
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool Result = (((uint)Value) == ((uint)(251)));
			if(Result)
			{
				TheVariables.isTLP = true;
				TheVariables.PacketType = 8;
			}
			return Result;
		}
	}
	
	/* Layer0_Elem0_Value3
	* SDP
	*/
	public class Layer0Elem0Value3
	{
		/// <summary>
		/// On 92 (SDP) sets isDLLP and PacketType 15. Any other value leaves them as they were.
		/// </summary>
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool Result = (((uint)Value) == ((uint)(92)));
			if(Result)
			{
				TheVariables.isDLLP = true;
				TheVariables.PacketType = 15;
			}
			return Result;
		}
	}
	
	/* Layer0_Elem0 StartTag
	*(BitField) Length = 8 Bit
	*/
	public class Layer0Elem0 : Field
	{
		/*
		 * Child Elements
		 */
		
		protected uint FieldData = 0;
		
		/*
		 * Construction
		 */
		public Layer0Elem0(Variables theVariables) : base(theVariables)
		{
			// StartTag defaults to hex display, while the two 16-bit fields below default to
			// binary.
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		
		/*
		 * Execute Code
		 */
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// isTS is recomputed on every call. It is true only when DataLeft is exactly 248 and
			// the tag is 188 (COM). Any other combination, including 188 with a different
			// DataLeft, resets it to false, so a true left from an earlier packet does not
			// survive.
			if((DataLeft == (long)((long)(248))) && (((uint)FieldData) == ((uint)(188))))
				TheVariables.isTS = true;
			else
			{
				TheVariables.isTS = false;
			}
		}
		
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool Result = true;
			return Result;
		}
		
		/// <summary>
		/// No range check is done here; an unknown tag is reported by ExecuteValue instead.
		/// </summary>
		protected override string ExecuteCheck(long DataLeft)
		{
			string Result= "";
			return Result;
		}
		
		/// <summary>
		/// Tries the known values in order and returns the first match's value ID: 188 gives 3, 251
		/// gives 4, 92 gives 5. Because the chain stops at the first match, at most one Check
		/// writes into Variables per call. Any other value returns 0xFFFF and, unless DisableCheck
		/// is set, appends "Invalid Value" to the caller's error text.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			if(Layer0Elem0Value1.Check(FieldData, TheVariables))
				return (ushort)(3);
			else if(Layer0Elem0Value2.Check(FieldData, TheVariables))
				return (ushort)(4);
			else if(Layer0Elem0Value3.Check(FieldData, TheVariables))
				return (ushort)(5);
			if(!DisableCheck)
				Error += "Invalid Value";
			return(ushort)(0xFFFF);
		}
		
		/// <summary>
		/// The width is fixed at 8 bits whatever DataLeft and DataPtr are.
		/// </summary>
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 8;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// Hands FieldData by reference to ExecuteMain to be filled. StartTag passes true as
			// the last argument, while the 16-bit fields below pass false.
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
		}
		
		/*
		 * Save/Load Code
		 */
		public override void Save(Stream packetWriter)
		{
			// Type code 2 and a width of 1 byte. Load below uses the same pair, so change both
			// together.
			this.SaveGeneric(packetWriter, 2, FieldData, 1);
		}
		
		public override bool Load(Stream packetReader, ref short type)
		{
			return this.LoadGeneric(packetReader, ref type,
				(short)2, ref FieldData, 1);
		}
		
		/*
		 * Data transport
		 */
		public override DataTransport GetVisual()
		{
			// An invalid field comes back as a Hidden transport with no name or value set.
			DataTransport theDataTransport = new DataTransport();
			if(DataValid)
			{
				theDataTransport.ID = this.ID;
				theDataTransport.Name = "StartTag";
				theDataTransport.Description = "";
				theDataTransport.TransportType = DataTransport.TransportTypes.Value;
				theDataTransport.Error = Error;
				theDataTransport.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
				theDataTransport.ValueDescription = "";
				switch(ValueID)
				{
					case 3: // COM
						theDataTransport.ValueDescription = "COM";
						break;
					case 4: // STP
						theDataTransport.ValueDescription = "STP";
						break;
					case 5: // SDP
						theDataTransport.ValueDescription = "SDP";
						break;
				}
				// A null Mask counts as all zero.
				bool MaskAllZero = true;
				if(Mask != null)
				{
					for (int i=0; i<Mask.Length; i++)
					{
						MaskAllZero &= (Mask[i] == 0);
					}
				}
				// With no masked bits and a known value, the name replaces the numeric text:
				// FieldData 188 gives ValueID 3, so Value becomes "COM". A masked or unknown value
				// keeps the formatted number. ValueDescription is cleared afterwards in every
				// case, so StartTag never shows a separate description.
				if(MaskAllZero && ValueID != 0xFFFF)
				{
					theDataTransport.Value = theDataTransport.ValueDescription;
				}
				theDataTransport.ValueDescription = "";
				theDataTransport.ChildElems = null;
			}
			else
				theDataTransport.TransportType = DataTransport.TransportTypes.Hidden;
			return theDataTransport;
		}
		/*
		 * Raw field
		 */
		public override string GetValue()
		{
			if (DataValid)
			{
				bool MaskAllZero = true;
				if (Mask != null)
				{
					for (int i=0; i<Mask.Length; i++)
					{
						MaskAllZero &= (Mask[i] == 0);
					}
				}
				// Same rule as GetVisual: the name is returned only for a known value with an
				// all-zero or null mask; otherwise the formatted number is returned.
				if(MaskAllZero && ValueID != 0xFFFF)
				{
					switch(ValueID)
					{
						case 3: // COM
							return "COM";
						case 4: // STP
							return "STP";
						case 5: // SDP
							return "SDP";
					}
				}
				return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
			}
			return null;
		}
		/// <summary>
		/// Skips the known-value names and formats the raw number in the requested display type.
		/// </summary>
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, dt);
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.Numeric;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.Fixed;
			int listCounter = 0;
			
			// Reports at least 8 bits even if Length is smaller; MaxValue is 2^8 − 1 = 255.
			FieldInfo.Length = Math.Max((ushort)Length, (ushort)8);
			listCounter++;
			FieldInfo.MinValue = 0;
			FieldInfo.MaxValue = (ulong)(Math.Pow(2, 8) -1);
			listCounter = 0;
			// This table repeats the value-to-ID pairs of ExecuteValue and the Check classes. A
			// new start tag has to be added in all three places with the same numbers.
			FieldInfo.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[3];
			FieldInfo.KnownValues[listCounter++] = new ProtocolInterface.FieldInformation.KnownValueType("COM", 188, 3, FieldInfo.Length);
			FieldInfo.KnownValues[listCounter++] = new ProtocolInterface.FieldInformation.KnownValueType("STP", 251, 4, FieldInfo.Length);
			FieldInfo.KnownValues[listCounter++] = new ProtocolInterface.FieldInformation.KnownValueType("SDP", 92, 5, FieldInfo.Length);
			
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {ProtocolInterface.DisplayTypes.Undefined, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("StartTag", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return false;
			// Only UInt64 search values are handled; any other type never matches.
			if(cond.Value is UInt64 == false)
				return false;
			// Applies cond.Sign to the magnitude and compares signed. For example, Value 5 with
			// Sign −1 searches for −5, which every StartTag value (0..255) satisfies under Larger.
			Int64 SearchValue = (Int64)(UInt64)cond.Value * cond.Sign;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					// When the condition carries a value ID, Equal compares IDs and ignores the
					// number, so ID 3 matches any COM tag. 0xFFFF means compare the raw number
					// instead.
					if(cond.ValueID != (ushort)(0xFFFF))
					{
						if(cond.ValueID == this.ValueID)
							return true;
					}
					else if((Int64)((UInt64)FieldData) == SearchValue)
						return true;
					break;
				// Smaller and Larger include equality; the Strictly variants exclude it.
				case ProtocolInterface.SearchType.Smaller:
					if((Int64)((UInt64)FieldData) <= SearchValue)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlySmaller:
					if((Int64)((UInt64)FieldData) < SearchValue)
						return true;
					break;
				case ProtocolInterface.SearchType.Larger:
					if((Int64)((UInt64)FieldData) >= SearchValue)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlyLarger:
					if((Int64)((UInt64)FieldData) > SearchValue)
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];
			// Emits one byte per bit, most significant first: 188 over 8 bits gives
			// 1,0,1,1,1,1,0,0.
			byte[] BitData= new byte[Length];
			for (int i=0; i<Length; i++)
			{
				BitData[i] = (byte)(((uint)FieldData >> (ushort)(Length - i - 1)) & 1);
			}
			return BitData;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			// Without a mask it returns a new all-zero array of Length bytes; otherwise it returns
			// the stored array itself.
			if(Mask == null)
				return new byte[Length];
			else
				return this.Mask;
		}
		/*
		 * Override special methods
		 */
		public override void SetValue(byte[] Data, byte[] mask)
		{
			// Only a field that already holds valid data is overwritten; otherwise the call does
			// nothing.
			if(DataValid)
			{
				FieldData = 0;
				int i = 0;
				// This is the inverse of CreateBitStream: it takes the low bit of each input byte,
				// with the first byte going to the top bit. If Data is short, the remaining low
				// bits stay 0, so Data {1,0} over 8 bits gives 128. Input bytes beyond Length are
				// ignored.
				for (; (i < Length) && (i < Data.Length); i++)
				{
					FieldData |= ((uint)Data[i] & 0x1) << (int)(Length - i - 1);
				}
				// The mask is at least Length bytes long. SetValueGeneric gets i, the number of
				// bits actually taken from Data.
				this.Mask = new byte[Math.Max(i, this.Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				// Constant ID copied into every DataTransport built by GetVisual.
				return 8473285500738797570ul;
			}
		}
	}
	
	/* Layer0_Elem1_Elem0_Elem0_Value1
	* PAD
	*/
	public class Layer0Elem1Elem0Elem0Value1
	{
		/// <summary>
		/// Marks 503 as PAD for LinkNumber. Unlike the StartTag checks, it writes nothing into
		/// Variables.
		/// </summary>
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool Result = (((uint)Value) == ((uint)(503)));
			return Result;
		}
	}
	
	/* Layer0_Elem1_Elem0_Elem0 LinkNumber
	*(BitField) Length = 16 Bit
	*/
	public class Layer0Elem1Elem0Elem0 : Field
	{
		/*
		 * Child Elements
		 */
		
		protected uint FieldData = 0;
		
		/*
		 * Construction
		 */
		public Layer0Elem1Elem0Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Binary;
		}
		
		/*
		 * Execute Code
		 */
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		}
		
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool Result = true;
			return Result;
		}
		
		protected override string ExecuteCheck(long DataLeft)
		{
			string Result= "";
			// Accepts 0..255 plus two exceptions above that range, 503 (PAD) and 284. Any other
			// value above 255 adds an error line.
			if((((int)FieldData) > (int)(255)) &&
				(((int)FieldData) != (int)(503)) &&
				(((int)FieldData) != (int)(284)))
				Result += "Invalid LinkNumber field\n";
			return Result;
		}
		
		/// <summary>
		/// Only 503 has a name (ID 9). Other values return 0xFFFF without touching Error, since
		/// out-of-range values are reported by ExecuteCheck.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			if(Layer0Elem1Elem0Elem0Value1.Check(FieldData, TheVariables))
				return (ushort)(9);
			return(ushort)(0xFFFF);
		}
		
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 16;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		
		/*
		 * Save/Load Code
		 */
		public override void Save(Stream packetWriter)
		{
			// Type code 8 with a width of 2 bytes, matching Load below.
			this.SaveGeneric(packetWriter, 8, FieldData, 2);
		}
		
		public override bool Load(Stream packetReader, ref short type)
		{
			return this.LoadGeneric(packetReader, ref type,
				(short)8, ref FieldData, 2);
		}
		
		/*
		 * Data transport
		 */
		public override DataTransport GetVisual()
		{
			DataTransport theDataTransport = new DataTransport();
			if(DataValid)
			{
				theDataTransport.ID = this.ID;
				theDataTransport.Name = "LinkNumber";
				theDataTransport.Description = "";
				theDataTransport.TransportType = DataTransport.TransportTypes.Value;
				theDataTransport.Error = Error;
				theDataTransport.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
				theDataTransport.ValueDescription = "";
				// Unlike StartTag, the numeric Value is kept and "PAD" goes into ValueDescription
				// whatever the mask holds.
				switch(ValueID)
				{
					case 9: // PAD
						theDataTransport.ValueDescription = "PAD";
						break;
				}
				theDataTransport.ChildElems = null;
			}
			else
				theDataTransport.TransportType = DataTransport.TransportTypes.Hidden;
			return theDataTransport;
		}
		/*
		 * Raw field
		 */
		public override string GetValue()
		{
			if(DataValid)
			{
				string TmpValueDescription = "";
				if(ValueID != 0xFFFF)
				{
					switch(ValueID)
					{
						case 9: // PAD
							TmpValueDescription = "PAD";
							break;
					}
				}
				// The name is appended rather than substituted, so 503 gives the formatted number
				// followed by "(PAD)".
				if(TmpValueDescription != "")
					return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType) + "(" + TmpValueDescription + ")";
				else
					return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
			}
			return null;
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, dt);
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
			// Reported as Binary with Payload variability, where StartTag reports Numeric and
			// Fixed; MaxValue is 2^16 − 1 = 65535.
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.Binary;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.Payload;
			int listCounter = 0;
			
			FieldInfo.Length = Math.Max((ushort)Length, (ushort)16);
			listCounter++;
			FieldInfo.MinValue = 0;
			FieldInfo.MaxValue = (ulong)(Math.Pow(2, 16) -1);
			listCounter = 0;
			FieldInfo.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[1];
			FieldInfo.KnownValues[listCounter++] = new ProtocolInterface.FieldInformation.KnownValueType("PAD", 503, 9, FieldInfo.Length);
			
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {ProtocolInterface.DisplayTypes.Undefined, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("LinkNumber", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return false;
			if(cond.Value is UInt64 == false)
				return false;
			// No sign is applied here. Comparisons are unsigned against the UInt64 value, unlike
			// StartTag's signed search.
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					if(cond.ValueID != (ushort)(0xFFFF))
					{
						if(cond.ValueID == this.ValueID)
							return true;
					}
					else if(FieldData == (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Smaller:
					if(FieldData <= (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlySmaller:
					if(FieldData < (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Larger:
					if(FieldData >= (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlyLarger:
					if(FieldData > (UInt64)cond.Value)
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];
			// Expands all 16 bits, most significant first, one byte per bit.
			byte[] BitData= new byte[Length];
			for (int i=0; i<Length; i++)
			{
				BitData[i] = (byte)(((uint)FieldData >> (ushort)(Length - i - 1)) & 1);
			}
			return BitData;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask == null)
				return new byte[Length];
			else
				return this.Mask;
		}
		/*
		 * Override special methods
		 */
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				int i = 0;
				// Takes the low bit of each input byte, first byte to bit 15. Missing input leaves
				// the lower bits at 0.
				for (; (i < Length) && (i < Data.Length); i++)
				{
					FieldData |= ((uint)Data[i] & 0x1) << Length - i - 1;
				}
				this.Mask = new byte[Math.Max(i, this.Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				return 8473285500738797576ul;
			}
		}
	}
	
	/* Layer0_Elem1_Elem0_Elem1_Value1
	* PAD
	*/
	public class Layer0Elem1Elem0Elem1Value1
	{
		/// <summary>
		/// Same marker value 503 as LinkNumber's PAD, but reported under value ID 11.
		/// </summary>
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool Result = (((uint)Value) == ((uint)(503)));
			return Result;
		}
	}
	
	/* Layer0_Elem1_Elem0_Elem1 LaneNumber
	*(BitField) Length = 16 Bit
	*/
	public class Layer0Elem1Elem0Elem1 : Field
	{
		/*
		 * Child Elements
		 */
		
		protected uint FieldData = 0;
		
		/*
		 * Construction
		 */
		public Layer0Elem1Elem0Elem1(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Binary;
		}
		
		/*
		 * Execute Code
		 */
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		}
		
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool Result = true;
			return Result;
		}
		
		protected override string ExecuteCheck(long DataLeft)
		{
			string Result= "";
			// Lane numbers 0..31 pass; above that only 503 is accepted.
			if((((int)FieldData) > (int)(31)) &&
				(((int)FieldData) != (int)(503)))
				Result += "Invalid LaneNumber field\n";
			return Result;
		}
		
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// 503 yields ID 11; any other value returns 0xFFFF and adds no error text.
			if(Layer0Elem1Elem0Elem1Value1.Check(FieldData, TheVariables))
				return (ushort)(11);
			return(ushort)(0xFFFF);
		}
		
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 16;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		
		/*
		 * Save/Load Code
		 */
		public override void Save(Stream packetWriter)
		{
			// 0x0A is the same type code 10 that Load expects, with a width of 2 bytes.
			this.SaveGeneric(packetWriter, 0x0A, FieldData, 2);
		}
		
		public override bool Load(Stream packetReader, ref short type)
		{
			return this.LoadGeneric(packetReader, ref type,
				(short)10, ref FieldData, 2);
		}
		
		/*
		 * Data transport
		 */
		public override DataTransport GetVisual()
		{
			DataTransport theDataTransport = new DataTransport();
			if(DataValid)
			{
				theDataTransport.ID = this.ID;
				theDataTransport.Name = "LaneNumber";
				theDataTransport.Description = "";
				theDataTransport.TransportType = DataTransport.TransportTypes.Value;
				theDataTransport.Error = Error;
				theDataTransport.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
				theDataTransport.ValueDescription = "";
				switch(ValueID)
				{
					// As for LinkNumber, the number stays in Value and "PAD" goes into
					// ValueDescription.
					case 11: // PAD
						theDataTransport.ValueDescription = "PAD";
						break;
				}
				theDataTransport.ChildElems = null;
			}
			else
				theDataTransport.TransportType = DataTransport.TransportTypes.Hidden;
			return theDataTransport;
		}
		/*
		 * Raw field
		 */
		public override string GetValue()
		{
			if(DataValid)
			{
				string TmpValueDescription = "";
				if(ValueID != 0xFFFF)
				{
					switch(ValueID)
					{
						case 11: // PAD
							TmpValueDescription = "PAD";
							break;
					}
				}
				// 503 is shown as the formatted number followed by "(PAD)".
				if(TmpValueDescription != "")
					return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType) + "(" + TmpValueDescription + ")";
				else
					return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
			}
			return null;
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField((long)FieldData, Length, Mask, dt);
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.Binary;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.Payload;
			int listCounter = 0;
			
			FieldInfo.Length = Math.Max((ushort)Length, (ushort)16);
			listCounter++;
			FieldInfo.MinValue = 0;
			FieldInfo.MaxValue = (ulong)(Math.Pow(2, 16) -1);
			listCounter = 0;
			FieldInfo.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[1];
			FieldInfo.KnownValues[listCounter++] = new ProtocolInterface.FieldInformation.KnownValueType("PAD", 503, 11, FieldInfo.Length);
			
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {ProtocolInterface.DisplayTypes.Undefined, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("LaneNumber", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return false;
			if(cond.Value is UInt64 == false)
				return false;
			// Unsigned comparisons, with Equal matching by value ID when one is given.
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					if(cond.ValueID != (ushort)(0xFFFF))
					{
						if(cond.ValueID == this.ValueID)
							return true;
					}
					else if(FieldData == (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Smaller:
					if(FieldData <= (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlySmaller:
					if(FieldData < (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Larger:
					if(FieldData >= (UInt64)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.StrictlyLarger:
					if(FieldData > (UInt64)cond.Value)
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];
			byte[] BitData= new byte[Length];
			for (int i=0; i<Length; i++)
			{
				BitData[i] = (byte)(((uint)FieldData >> (ushort)(Length - i - 1)) & 1);
			}
			return BitData;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask == null)
				return new byte[Length];
			else
				return this.Mask;
		}
		/*
		 * Override special methods
		 */
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				int i = 0;
				// Same bit packing as LinkNumber: one input byte per bit, low bit only, first byte
				// to the top bit.
				for (; (i < Length) && (i < Data.Length); i++)
				{
					FieldData |= ((uint)Data[i] & 0x1) << Length - i - 1;
				}
				this.Mask = new byte[Math.Max(i, this.Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				return 8473285500738797578ul;
			}
		}
	}
}
