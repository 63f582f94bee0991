/*
 * Decodes a run of fixed-width bit fields from a serial protocol packet and makes each one
 * available for display, search, saving and rebuilding. Each Field class keeps its decoded number
 * in FieldData and fixes its width in ExecuteLength. Its Execute hands the reading to the base
 * class's ExecuteMain, passing DataPtr by reference so fields run one after another share one
 * position. Two Group classes check the shared TheVariables.TypeB value, then run their children
 * in array order until one returns true. One field also writes the shared TheVariables.ReqID from
 * its decoded byte.
 */
using System;
using System.IO;

using Agilent.BRARENIA.ALDEREL.Protocol_Classes;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Four-bit reserved field shown in binary by default; its check flags any nonzero value.
	/// </summary>
	public class Layer0Elem3Elem17Elem5Elem1 : Field 
	{
		/// <summary>
		/// Holds the decoded value. Execute passes it by reference to ExecuteMain, and SetValue and
		/// Load also overwrite it, so every accessor below reads whichever of these ran last.
		/// </summary>
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem5Elem1(Variables theVariables) : base(theVariables)
		{
			// Sets the format that GetVisual and GetValue() use; GetValue(dt) takes its format
			// from the caller instead.
			displayType = ProtocolInterface.DisplayTypes.Binary;
		}

		/// <summary>
		/// Left empty, so this field changes no shared variables.
		/// </summary>
		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{}

		/// <summary>
		/// Always true, so this field places no condition of its own on being read.
		/// </summary>
		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		/// <summary>
		/// Returns warning text rather than a bool. An empty string means the value passed, and
		/// "Reserved not 0" plus a newline appears for any value from 1 to 15.
		/// </summary>
		protected override string ExecuteCheck(long DataLeft)
		{
			string result="";
			if(FieldData!=0)
			{
				result+="Reserved not 0\n";
			}
			return result;
		}

		/// <summary>
		/// Returns ushort.MaxValue, the same value Search treats as "no value ID", so searches on
		/// this field compare raw numbers.
		/// </summary>
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return(ushort.MaxValue);
		}

		/// <summary>
		/// Fixed width of four bits, matching the 2^4 - 1 = 15 maximum that GetFieldType reports.
		/// </summary>
		protected override Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			return(4);
		}

		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) 
		{
			// The bool from ExecuteMain goes straight back to the group loop that called this.
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun));
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 128 tags this field's record, and Load must check for the same code to
			// read it back.
			SaveGeneric(packetWriter, 128, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			// Reads back the record Save wrote, matching it against type code 128 and filling
			// FieldData.
			return(LoadGeneric(packetReader, ref type, 128, ref FieldData, 1));
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport result = new DataTransport();
			// With invalid data only TransportType None is set, so callers must check it before
			// using Name or Value.
			if(!DataValid)
			{
				result.TransportType=DataTransport.TransportTypes.None;
			}
			else
			{
				// Must stay equal to the ID property below, so that both paths identify the same
				// field.
				result.ID=8473285500738797693;  
				result.Name="Reserved";
				result.Description="";
				result.TransportType=DataTransport.TransportTypes.Basic;
				result.Error=Error;
 
				// Formats the value with the stored mask and width, in the binary format chosen by
				// the constructor.
				result.Value=GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,displayType);
				result.ValueDescription="";

				result.ChildElems=null;

 
			}
			return(result);
		}

		/// <summary>
		/// Returns null when DataValid is false, otherwise the value formatted in the default
		/// display type.
		/// </summary>
		public override string GetValue()
		{
			if(DataValid)
			{
				string vd="";

				UInt16 vid = ValueID;

				if (vd != "")
				{
					return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType) + "(" + vd + ")");
				}

				return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType));
			}
			else
				return (null);
		}

		/// <summary>
		/// Works like GetValue() but formats in the display type the caller passes.
		/// </summary>
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt));
			}
			else
				return (null);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();
			result.FieldType=ProtocolInterface.FieldTypes.Integer;				// field type
			result.Variability=ProtocolInterface.FieldVariability.Common;		// field variability
			int supportedDisplayTypeCount = 0;
			// Reports at least four bits even when Length is smaller; a Length of 0 still gives 4.
			result.Length=Math.Max((ushort)Length,(ushort)(4));
			supportedDisplayTypeCount++;		// length(minimum)
			result.MinValue=0;					// min (if integer)
			// 2^4 - 1 = 15 is the largest value four bits hold; Math.Pow returns a double, hence
			// the cast.
			result.MaxValue=(ulong)Math.Pow(2,4)-1;				// max (if integer)

			result.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[3] {
				ProtocolInterface.DisplayTypes.Default,
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Binary
				};

			return (result);
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			// Registers this field under its display name so the element can be looked up by that
			// name.
			ElementList.Add("Reserved", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			// A search fails at once on invalid data, or when the search value is not boxed as a
			// ulong; an int 3 does not match a field holding 3.
			if(!DataValid)
				return (false);
			else if (!(cond.Value is ulong))
				return (false);
			else
			{
				// Applies the sign to the magnitude: Value 3 with Sign -1 gives -3. FieldData is
				// unsigned, so GreaterThan or GreaterEqual against -3 always matches and Equal
				// never does.
				long value = (long)(ulong)cond.Value * cond.Sign;

				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.Equal:

						// A ValueID other than ushort.MaxValue asks for a named value, which is
						// compared with this field's ValueID instead of the number.
						if (cond.ValueID != UInt16.MaxValue)
						{
							if (cond.ValueID == ValueID)
								return(true);
						}
						else
						{
							if (FieldData == (long)value)
								return(true);
						}
						break;

					case ProtocolInterface.SearchType.GreaterEqual:

						if (FieldData >= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.GreaterThan:

						if (FieldData > (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessEqual:

						if (FieldData <= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessThan:

						if (FieldData < (long)value)
							return(true);
						break;

					default:

						break;
				}			
				// A search type with no case, or a comparison that fails, ends here as no match.
				return (false);
			}
		}

		public override byte[] CreateBitStream(Byte[] payload)
		{
			if(!DataValid)
				return (new byte[0]);

			// Produces one output byte per bit, each 0 or 1, with the most significant bit first.
			byte[] result = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// FieldData 0b1010 with Length 4 shifts by 3, 2, 1 and 0, giving {1, 0, 1, 0}.
				result[i] = ((byte)((FieldData >> (Length - i - 1)) & 0x01));
			}

			return (result);
		}

		/// <summary>
		/// Gives an empty array for invalid data and a zero-filled array of Length bytes when no
		/// mask is set. Otherwise it returns the stored Mask array itself.
		/// </summary>
		public override byte[] GetMask(Byte[] payloadMask)
		{
			if(!DataValid)
				return (new byte[0]);
			else if (Mask == null)
				return (new byte[Length]);
			else
				return (Mask);
		}

		/// <summary>
		/// Rebuilds FieldData from a one-byte-per-bit array, the reverse of CreateBitStream, and
		/// only when DataValid is already true.
		/// </summary>
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;

				int limit = 0;
				// Stops at whichever ends first, the field width or the input. Two input bytes set
				// only the top two bits and leave the rest zero.
				while ((limit < Length) && (limit < Data.Length))
				{
					// Only the lowest bit of each input byte counts, so 0xFF adds a 1 bit just as
					// 0x01 does.
					FieldData |= (uint)((Data[limit] & 0x01) << (Length - limit - 1));
					limit++;
				}

				// limit stops at Length, so the new mask always has Length bytes. The caller's
				// mask and the number of bits consumed then go to SetValueGeneric.
				Mask = new Byte[Math.Max(limit,Length)];
				SetValueGeneric(mask, limit);
			}
		}

		public override UInt64 ID
		{
			get
			{
				// Fixed identifier, kept equal to the ID that GetVisual sets.
				return(8473285500738797693);				
			}
		}
	}

	/// <summary>
	/// Four-bit field shown in hex, with no range check; otherwise it works like the reserved field
	/// above.
	/// </summary>
	public class Layer0Elem3Elem17Elem5Elem2 : Field 
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem5Elem2(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		/// <summary>
		/// Has no check, so every value from 0 to 15 passes with an empty message.
		/// </summary>
		protected override string ExecuteCheck(long DataLeft)
		{
			string result="";
			return result;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return(ushort.MaxValue);
		}

		protected override Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			return(4);
		}

		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) 
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun));
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 129 pairs this Save with the Load below.
			SaveGeneric(packetWriter, 129, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 129, ref FieldData, 1));
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport result = new DataTransport();
			if(!DataValid)
			{
				result.TransportType=DataTransport.TransportTypes.None;
			}
			else
			{
				// Matches this class's ID property.
				result.ID=8473285500738797694;  
				result.Name="Ext. Reg. Number";
				result.Description="";
				result.TransportType=DataTransport.TransportTypes.Basic;
				result.Error=Error;
 
				result.Value=GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,displayType);
				result.ValueDescription="";

				result.ChildElems=null;

 
			}
			return(result);
		}

		public override string GetValue()
		{
			if(DataValid)
			{
				string vd="";

				UInt16 vid = ValueID;

				if (vd != "")
				{
					return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType) + "(" + vd + ")");
				}

				return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType));
			}
			else
				return (null);
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt));
			}
			else
				return (null);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();
			result.FieldType=ProtocolInterface.FieldTypes.Integer;				// field type
			result.Variability=ProtocolInterface.FieldVariability.Common;		// field variability
			int supportedDisplayTypeCount = 0;
			// Reports at least four bits, and MaxValue below works out to 15.
			result.Length=Math.Max((ushort)Length,(ushort)(4));
			supportedDisplayTypeCount++;		// length(minimum)
			result.MinValue=0;					// min (if integer)
			result.MaxValue=(ulong)Math.Pow(2,4)-1;				// max (if integer)

			result.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[3] {
				ProtocolInterface.DisplayTypes.Default,
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Binary
				};

			return (result);
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Ext. Reg. Number", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return (false);
			else if (!(cond.Value is ulong))
				return (false);
			else
			{
				// Same sign handling as the first field: when Sign is -1 the magnitude is negated
				// before it is compared with the unsigned value.
				long value = (long)(ulong)cond.Value * cond.Sign;

				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.Equal:

						if (cond.ValueID != UInt16.MaxValue)
						{
							if (cond.ValueID == ValueID)
								return(true);
						}
						else
						{
							if (FieldData == (long)value)
								return(true);
						}
						break;

					case ProtocolInterface.SearchType.GreaterEqual:

						if (FieldData >= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.GreaterThan:

						if (FieldData > (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessEqual:

						if (FieldData <= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessThan:

						if (FieldData < (long)value)
							return(true);
						break;

					default:

						break;
				}			
				return (false);
			}
		}

		public override byte[] CreateBitStream(Byte[] payload)
		{
			if(!DataValid)
				return (new byte[0]);

			byte[] result = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// FieldData 0xC (binary 1100) gives {1, 1, 0, 0}.
				result[i] = ((byte)((FieldData >> (Length - i - 1)) & 0x01));
			}

			return (result);
		}

		public override byte[] GetMask(Byte[] payloadMask)
		{
			if(!DataValid)
				return (new byte[0]);
			else if (Mask == null)
				return (new byte[Length]);
			else
				return (Mask);
		}

		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;

				int limit = 0;
				// Short input leaves the trailing low bits zero, and input past the fourth byte is
				// ignored.
				while ((limit < Length) && (limit < Data.Length))
				{
					FieldData |= (uint)((Data[limit] & 0x01) << (Length - limit - 1));
					limit++;
				}

				Mask = new Byte[Math.Max(limit,Length)];
				SetValueGeneric(mask, limit);
			}
		}

		public override UInt64 ID
		{
			get
			{
				return(8473285500738797694);				
			}
		}
	}

	/// <summary>
	/// Six-bit field shown in hex, built the same way as the four-bit fields but six bits wide.
	/// </summary>
	public class Layer0Elem3Elem17Elem5Elem3 : Field 
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem5Elem3(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string result="";
			return result;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return(ushort.MaxValue);
		}

		protected override Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			// Six bits wide, so the largest value is 2^6 - 1 = 63, as GetFieldType reports.
			return(6);
		}

		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) 
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun));
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 130 pairs this Save with the Load below.
			SaveGeneric(packetWriter, 130, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 130, ref FieldData, 1));
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport result = new DataTransport();
			if(!DataValid)
			{
				result.TransportType=DataTransport.TransportTypes.None;
			}
			else
			{
				// Matches this class's ID property.
				result.ID=8473285500738797695;  
				result.Name="Register Number";
				result.Description="";
				result.TransportType=DataTransport.TransportTypes.Basic;
				result.Error=Error;
 
				result.Value=GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,displayType);
				result.ValueDescription="";

				result.ChildElems=null;

 
			}
			return(result);
		}

		public override string GetValue()
		{
			if(DataValid)
			{
				string vd="";

				UInt16 vid = ValueID;

				if (vd != "")
				{
					return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType) + "(" + vd + ")");
				}

				return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType));
			}
			else
				return (null);
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt));
			}
			else
				return (null);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();
			result.FieldType=ProtocolInterface.FieldTypes.Integer;				// field type
			result.Variability=ProtocolInterface.FieldVariability.Common;		// field variability
			int supportedDisplayTypeCount = 0;
			// Reports at least six bits.
			result.Length=Math.Max((ushort)Length,(ushort)(6));
			supportedDisplayTypeCount++;		// length(minimum)
			result.MinValue=0;					// min (if integer)
			result.MaxValue=(ulong)Math.Pow(2,6)-1;				// max (if integer)

			result.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[3] {
				ProtocolInterface.DisplayTypes.Default,
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Binary
				};

			return (result);
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Register Number", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return (false);
			else if (!(cond.Value is ulong))
				return (false);
			else
			{
				// A negative Sign makes the value negative, and that value can never equal the
				// unsigned field.
				long value = (long)(ulong)cond.Value * cond.Sign;

				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.Equal:

						if (cond.ValueID != UInt16.MaxValue)
						{
							if (cond.ValueID == ValueID)
								return(true);
						}
						else
						{
							if (FieldData == (long)value)
								return(true);
						}
						break;

					case ProtocolInterface.SearchType.GreaterEqual:

						if (FieldData >= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.GreaterThan:

						if (FieldData > (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessEqual:

						if (FieldData <= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessThan:

						if (FieldData < (long)value)
							return(true);
						break;

					default:

						break;
				}			
				return (false);
			}
		}

		public override byte[] CreateBitStream(Byte[] payload)
		{
			if(!DataValid)
				return (new byte[0]);

			byte[] result = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// With Length 6 the shifts run from 5 down to 0, so FieldData 37 (binary 100101)
				// gives {1, 0, 0, 1, 0, 1}.
				result[i] = ((byte)((FieldData >> (Length - i - 1)) & 0x01));
			}

			return (result);
		}

		public override byte[] GetMask(Byte[] payloadMask)
		{
			if(!DataValid)
				return (new byte[0]);
			else if (Mask == null)
				return (new byte[Length]);
			else
				return (Mask);
		}

		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;

				int limit = 0;
				while ((limit < Length) && (limit < Data.Length))
				{
					// Data {1, 0, 1} fills only the top three of six bits: 32 + 8 = 40, binary
					// 101000.
					FieldData |= (uint)((Data[limit] & 0x01) << (Length - limit - 1));
					limit++;
				}

				Mask = new Byte[Math.Max(limit,Length)];
				SetValueGeneric(mask, limit);
			}
		}

		public override UInt64 ID
		{
			get
			{
				return(8473285500738797695);				
			}
		}
	}

	/// <summary>
	/// Two-bit reserved field shown in binary; a nonzero value raises the reserved warning.
	/// </summary>
	public class Layer0Elem3Elem17Elem5Elem4 : Field 
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem5Elem4(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Binary;
		}

		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string result="";
			// Values 1, 2 or 3 produce the message, and 0 passes.
			if(FieldData!=0)
			{
				result+="Reserved not 0\n";
			}
			return result;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return(ushort.MaxValue);
		}

		protected override Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			// Two bits wide, so values run from 0 to 3.
			return(2);
		}

		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) 
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun));
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 131 pairs this Save with the Load below.
			SaveGeneric(packetWriter, 131, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 131, ref FieldData, 1));
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport result = new DataTransport();
			if(!DataValid)
			{
				result.TransportType=DataTransport.TransportTypes.None;
			}
			else
			{
				// Matches this class's ID property.
				result.ID=8473285500738797696;  
				result.Name="Reserved";
				result.Description="";
				result.TransportType=DataTransport.TransportTypes.Basic;
				result.Error=Error;
 
				result.Value=GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,displayType);
				result.ValueDescription="";

				result.ChildElems=null;

 
			}
			return(result);
		}

		public override string GetValue()
		{
			if(DataValid)
			{
				string vd="";

				UInt16 vid = ValueID;

				if (vd != "")
				{
					return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType) + "(" + vd + ")");
				}

				return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType));
			}
			else
				return (null);
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt));
			}
			else
				return (null);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();
			result.FieldType=ProtocolInterface.FieldTypes.Integer;				// field type
			result.Variability=ProtocolInterface.FieldVariability.Common;		// field variability
			int supportedDisplayTypeCount = 0;
			result.Length=Math.Max((ushort)Length,(ushort)(2));
			supportedDisplayTypeCount++;		// length(minimum)
			result.MinValue=0;					// min (if integer)
			// 2^2 - 1 = 3.
			result.MaxValue=(ulong)Math.Pow(2,2)-1;				// max (if integer)

			result.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[3] {
				ProtocolInterface.DisplayTypes.Default,
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Binary
				};

			return (result);
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return (false);
			else if (!(cond.Value is ulong))
				return (false);
			else
			{
				long value = (long)(ulong)cond.Value * cond.Sign;

				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.Equal:

						if (cond.ValueID != UInt16.MaxValue)
						{
							if (cond.ValueID == ValueID)
								return(true);
						}
						else
						{
							if (FieldData == (long)value)
								return(true);
						}
						break;

					case ProtocolInterface.SearchType.GreaterEqual:

						if (FieldData >= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.GreaterThan:

						if (FieldData > (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessEqual:

						if (FieldData <= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessThan:

						if (FieldData < (long)value)
							return(true);
						break;

					default:

						break;
				}			
				return (false);
			}
		}

		public override byte[] CreateBitStream(Byte[] payload)
		{
			if(!DataValid)
				return (new byte[0]);

			byte[] result = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// With Length 2, FieldData 2 gives {1, 0}.
				result[i] = ((byte)((FieldData >> (Length - i - 1)) & 0x01));
			}

			return (result);
		}

		public override byte[] GetMask(Byte[] payloadMask)
		{
			if(!DataValid)
				return (new byte[0]);
			else if (Mask == null)
				return (new byte[Length]);
			else
				return (Mask);
		}

		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;

				int limit = 0;
				while ((limit < Length) && (limit < Data.Length))
				{
					// Data {1} sets only the top bit, giving 2.
					FieldData |= (uint)((Data[limit] & 0x01) << (Length - limit - 1));
					limit++;
				}

				Mask = new Byte[Math.Max(limit,Length)];
				SetValueGeneric(mask, limit);
			}
		}

		public override UInt64 ID
		{
			get
			{
				return(8473285500738797696);				
			}
		}
	}

    /// <summary>
    /// Groups five child elements that read in turn from the same data position.
    /// </summary>
    public class Layer0Elem3Elem17Elem5 : Group
    {
        public Layer0Elem3Elem17Elem5(Variables theVariables) : base(theVariables)
        {
            // Fixed type identifier for this group.
            Typ = 8473285500738797688;

            // The array order sets the order in which Execute runs the children.
            Elems = new Element[5];
            Elems[0] = new Layer0Elem3Elem17Elem5Elem0(theVariables);
            Elems[1] = new Layer0Elem3Elem17Elem5Elem1(theVariables);
            Elems[2] = new Layer0Elem3Elem17Elem5Elem2(theVariables);
            Elems[3] = new Layer0Elem3Elem17Elem5Elem3(theVariables);
            Elems[4] = new Layer0Elem3Elem17Elem5Elem4(theVariables);
        }
        public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
        {
			// Runs only when the shared TypeB is 4 or 5; any other value returns false without
			// calling a child.
			if(TheVariables.TypeB!=4 && TheVariables.TypeB!=5)
				return false;
            // Children share DataPtr by reference, so any advance one child makes is seen by the
            // next, and the first child to return true ends the group with true.
            foreach (Element e in Elems)
            {
                if (e.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
                    return (true);
            }
            return (false);
        }
    }

    /// <summary>
    /// Outer group of six elements; its last child is the TypeB-gated group above.
    /// </summary>
    public class Layer0Elem3Elem17 : Group
	{
		public Layer0Elem3Elem17(Variables theVariables) : base(theVariables)
		{
			Typ = 8473285500738797677;

			Elems = new Element[6];			
			Elems[0] = new Layer0Elem3Elem17Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem17Elem1(theVariables);
			Elems[2] = new Layer0Elem3Elem17Elem2(theVariables);
			Elems[3] = new Layer0Elem3Elem17Elem3(theVariables);
			Elems[4] = new Layer0Elem3Elem17Elem4(theVariables);
			Elems[5] = new Layer0Elem3Elem17Elem5(theVariables);
		}
		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun)
		{
			// Returns false for TypeB 3 and for 6 or more, but runs for values below 3 and for 4
			// and 5. The inner group then narrows this to 4 and 5.
			if(TheVariables.TypeB>=3 && TheVariables.TypeB!=4 && TheVariables.TypeB!=5)
				return false;
			// Same loop as the inner group: the first child that returns true ends the group with
			// true.
			foreach(Element e in Elems)
			{
				if (e.Execute(Data,mask, ref DataPtr, ignoreBufferUnderrun))
					return (true);
			}
			return (false);
		}
	}	//End of Elem

	/// <summary>
	/// Eight-bit field shown in the default format; its decoded value also fills the shared ReqID.
	/// </summary>
	public class Layer0Elem3Elem18Elem0Elem0 : Field 
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem18Elem0Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Default;
		}

		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// Puts the byte in the high half of ReqID and clears the low half, so 0x12 gives
			// 0x1200. The ushort cast keeps only 16 bits, so 0x1FF would give 0xFF00.
			TheVariables.ReqID=(ushort)(FieldData<<8);

		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string result="";
			return result;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return(ushort.MaxValue);
		}

		protected override Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			// Eight bits wide, so values run from 0 to 255.
			return(8);
		}

		public override bool Execute(Byte[] Data, Byte[] mask, ref UInt32 DataPtr, bool ignoreBufferUnderrun) 
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun));
		}

		public override void Save(Stream packetWriter)
		{
			// Type code 134 pairs this Save with the Load below.
			SaveGeneric(packetWriter, 134, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 134, ref FieldData, 1));
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport result = new DataTransport();
			if(!DataValid)
			{
				result.TransportType=DataTransport.TransportTypes.None;
			}
			else
			{
				// Matches this class's ID property.
				result.ID=8473285500738797699;  
				result.Name="Bus Number (Requester)";
				result.Description="";
				result.TransportType=DataTransport.TransportTypes.Basic;
				result.Error=Error;
 
				result.Value=GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,displayType);
				result.ValueDescription="";

				result.ChildElems=null;

 
			}
			return(result);
		}

		public override string GetValue()
		{
			if(DataValid)
			{
				string vd="";

				UInt16 vid = ValueID;

				if (vd != "")
				{
					return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType) + "(" + vd + ")");
				}

				return (GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, displayType));
			}
			else
				return (null);
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt));
			}
			else
				return (null);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation result = new ProtocolInterface.FieldInformation();
			result.FieldType=ProtocolInterface.FieldTypes.Integer;				// field type
			result.Variability=ProtocolInterface.FieldVariability.Common;		// field variability
			int supportedDisplayTypeCount = 0;
			result.Length=Math.Max((ushort)Length,(ushort)(8));
			supportedDisplayTypeCount++;		// length(minimum)
			result.MinValue=0;					// min (if integer)
			// 2^8 - 1 = 255.
			result.MaxValue=(ulong)Math.Pow(2,8)-1;				// max (if integer)

			result.SupportedDisplayTypes=new ProtocolInterface.DisplayTypes[3] {
				ProtocolInterface.DisplayTypes.Default,
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Binary
				};

			return (result);
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Bus Number (Requester)", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid)
				return (false);
			else if (!(cond.Value is ulong))
				return (false);
			else
			{
				// Same signed conversion as the other fields, where a negative value matches only
				// GreaterThan or GreaterEqual.
				long value = (long)(ulong)cond.Value * cond.Sign;

				switch (cond.Type)
				{
					case ProtocolInterface.SearchType.Equal:

						if (cond.ValueID != UInt16.MaxValue)
						{
							if (cond.ValueID == ValueID)
								return(true);
						}
						else
						{
							if (FieldData == (long)value)
								return(true);
						}
						break;

					case ProtocolInterface.SearchType.GreaterEqual:

						if (FieldData >= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.GreaterThan:

						if (FieldData > (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessEqual:

						if (FieldData <= (long)value)
							return(true);
						break;

					case ProtocolInterface.SearchType.LessThan:

						if (FieldData < (long)value)
							return(true);
						break;

					default:

						break;
				}			
				return (false);
			}
		}

		public override byte[] CreateBitStream(Byte[] payload)
		{
			if(!DataValid)
				return (new byte[0]);

			byte[] result = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// 0x81 gives {1, 0, 0, 0, 0, 0, 0, 1}.
				result[i] = ((byte)((FieldData >> (Length - i - 1)) & 0x01));
			}

			return (result);
		}

		public override byte[] GetMask(Byte[] payloadMask)
		{
			if(!DataValid)
				return (new byte[0]);
			else if (Mask == null)
				return (new byte[Length]);
			else
				return (Mask);
		}

		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;

				int limit = 0;
				while ((limit < Length) && (limit < Data.Length))
				{
					// Builds the byte from the low bits of up to eight input bytes, so {1, 1}
					// gives 0xC0.
					FieldData |= (uint)((Data[limit] & 0x01) << (Length - limit - 1));
					limit++;
				}

				// Always Length bytes, because limit cannot pass Length.
				Mask = new Byte[Math.Max(limit,Length)];
				SetValueGeneric(mask, limit);
			}
		}

		public override UInt64 ID
		{
			get
			{
				// Fixed identifier, kept equal to the ID that GetVisual sets.
				return(8473285500738797699);				
			}
		}
	}
}
