/*
 * Reads a 20-byte (160-bit) field as a byte array and matches it against two fixed 20-byte
 * patterns, which yield value IDs 22 ("TS1") and 23 ("TS2"). The match happens in ExecuteValue
 * and, as a side effect, writes a packet type into the shared Variables object, so later fields
 * that read PacketType depend on this field being evaluated first. GetVisual and GetValue show the
 * label instead of the raw bytes when a pattern matched and no mask bit is set. CreateBitStream
 * and SetValue convert between the packed bytes and an array holding one bit per byte, most
 * significant bit first.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Recognises the first pattern and, on a match, sets the shared packet type to 19.
	/// </summary>
	public class Layer0Elem1Elem0Elem5Value1
	{
		public static bool Check(byte[] Value, Variables TheVariables)
		{
			// The length test runs first so the indexing below cannot go past the end of a shorter
			// array.
			bool check = Value.Length == 20;
			if(check)
			{
				check &= Value[0] == 0x00;
				check &= Value[1] == 0x4A;
				check &= Value[2] == 0x00;
				check &= Value[3] == 0x4A;
				check &= Value[4] == 0x00;
				check &= Value[5] == 0x4A;
				check &= Value[6] == 0x00;
				check &= Value[7] == 0x4A;
				check &= Value[8] == 0x00;
				check &= Value[9] == 0x4A;
				check &= Value[10] == 0x00;
				check &= Value[11] == 0x4A;
				check &= Value[12] == 0x00;
				check &= Value[13] == 0x4A;
				check &= Value[14] == 0x00;
				check &= Value[15] == 0x4A;
				check &= Value[16] == 0x00;
				check &= Value[17] == 0x4A;
				check &= Value[18] == 0x00;
				check &= Value[19] == 0x4A;
			}

			// PacketType is written only on a full match; on a mismatch it keeps whatever value it
			// already had.
			if(check)
			{
				TheVariables.PacketType = 19;
			}

			return (check);
		}
	}


	/// <summary>
	/// Same as the first pattern class, but with a different repeated byte, and it sets the packet
	/// type to 20 on a match.
	/// </summary>
	public class Layer0Elem1Elem0Elem5Value2
	{
		public static bool Check(byte[] Value, Variables TheVariables)
		{
			bool check = Value.Length == 20;
			if(check)
			{
				check &= Value[0] == 0x00;
				check &= Value[1] == 0x45;
				check &= Value[2] == 0x00;
				check &= Value[3] == 0x45;
				check &= Value[4] == 0x00;
				check &= Value[5] == 0x45;
				check &= Value[6] == 0x00;
				check &= Value[7] == 0x45;
				check &= Value[8] == 0x00;
				check &= Value[9] == 0x45;
				check &= Value[10] == 0x00;
				check &= Value[11] == 0x45;
				check &= Value[12] == 0x00;
				check &= Value[13] == 0x45;
				check &= Value[14] == 0x00;
				check &= Value[15] == 0x45;
				check &= Value[16] == 0x00;
				check &= Value[17] == 0x45;
				check &= Value[18] == 0x00;
				check &= Value[19] == 0x45;
			}

			if(check)
			{
				TheVariables.PacketType = 20;
			}

			return (check);
		}
	}


	public class Layer0Elem1Elem0Elem5 : Field
	{	
		#region private data
		/// <summary>
		/// Stays null until ExecuteMain or Load fills it or SetValue rebuilds it.
		/// </summary>
		protected byte[] FieldData = null;							
		#endregion
		
		public Layer0Elem1Elem0Elem5(Variables theVariables)
		: base(theVariables)
		{			
			this.displayType = global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.DisplayTypes.unspecified;
		}
		
		/// <summary>
		/// Called to interpret the the actual field
		/// </summary>
		override protected void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) 
		{
		}

		/// <summary>
		/// Checks if the agent is valid for this configuration
		/// </summary>
		override protected bool ExecuteConditions(long DataLeft)
		{
			bool Condition = true;
			return Condition;
		}

		/// <summary>
		/// Executes a check for this field
		/// </summary>
		override protected string ExecuteCheck(long DataLeft) 
		{
			string Error = "";
			
			return Error;
		}

		/// <summary>
		/// Determines if this field contains a known value and gets this value
		/// </summary>
		override protected UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			// The first pattern is tested first, and a match returns at once, so only one of the
			// two Check calls can change PacketType.
			if (Layer0Elem1Elem0Elem5Value1.Check(FieldData, TheVariables) == true)
			{
				return 22;
			}
			if (Layer0Elem1Elem0Elem5Value2.Check(FieldData, TheVariables) == true)
			{
				return 23;
			}
			else if (!DisableCheck)
			{
				// Reached only when neither pattern matched, and only if checking is not disabled.
				Error += "Invalid Value";
			}
			return 65535;
		}

		/***** generic functions *****/
		/// <summary>
		/// Gets length of this field (in bits), called by Base class
		/// </summary>
		override protected Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			// 160 bits is 20 bytes, the same length both Check classes require.
			return 160;
		}
		
		/// <summary>
		/// Called by Base class
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun);
		}

		/// <summary>
		/// Saves the content of the field to a file. This function will be called by the base class
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			// Save and Load must use the same tag 21 so that a saved field loads back into this
			// class.
			SaveGeneric(packetWriter, 21, FieldData);
		}

		/// <summary>
		/// Loads the content of the field from an already opened file. This function will be called by the base class
		/// </summary>
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 21, ref FieldData);
		}
		
		/// <summary>
		/// Gets the Field representation of a Field, called by base class
		/// </summary>
		public override DataTransport GetVisual()
		{
			DataTransport Transport = new DataTransport();
			if(DataValid == false)
			{
				Transport.TransportType = DataTransport.TransportTypes.Invalid;
				return Transport;
			}
			
			Transport.ID = 8473285500738797589;
			Transport.Name = "Type";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.Field;
			Transport.Error = Error;
			Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
		
			// The description is set only for the two known IDs, so for ID 65535 it stays empty.
			switch (ValueID)
			{
				case 22 : Transport.ValueDescription = "TS1";
					break;
				case 23 : Transport.ValueDescription = "TS2";
					break;
			}
			// usingMask ends up true when Mask is null or every mask byte is zero.
			bool usingMask = true;
			if (Mask != null)
				for (int i = 0; i < Mask.Length; i++)
					usingMask &= Mask[i] == 0;
			if (usingMask && ValueID != 65535)
				Transport.Value = Transport.ValueDescription;
			// The description is cleared because, where it applies, it has already been moved into
			// Value.
			Transport.ValueDescription = "";

			Transport.ChildElems = null;
						
			return Transport;
		}
		
		/// <summary>
		/// Returns a string representation of the fields value, called by base class
		/// </summary>
		public override string GetValue()
		{
			if(DataValid)
			{
				bool usingMask = true;
				if (Mask != null)
					for (int i = 0; i < Mask.Length; i++)
						usingMask &= Mask[i] == 0;
				// A match with no mask bits set returns only the label, such as "TS1", with no hex
				// value.
				if (usingMask && ValueID != 65535)
					switch (ValueID)
					{
						case 22 : return "TS1";
						case 23 : return "TS2";
					}
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			else
				return null;
		}
		
		/// <summary>
		/// Returns a string representation of the fields value in the given display type, called by base class
		/// </summary>
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			else
				return null;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
				// Marked as a bitstream, not a basic number, because the value is held as a byte
				// array.
				fi.FieldType = ProtocolInterface.FieldTypes.bitstream;
				fi.Variability = ProtocolInterface.FieldVariability.MinMax;
				UInt16 iKnownValues = 0;
				fi.Length = Math.Max(Length, 160);
				++iKnownValues;
				fi.MinValue = 0;
				// MaxValue here is 20, the same as the byte count the checks require.
				fi.MaxValue = 20;
				// These two entries repeat the patterns and IDs from the Check classes and must be
				// changed together with them.
				fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
				fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("TS1", new byte[] { 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A, 0x00, 0x4A }, 22, fi.Length); 
				fi.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("TS2", new byte[] { 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45, 0x00, 0x45 }, 23, fi.Length); 
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
			{
				ProtocolInterface.DisplayTypes.unspecified,
				ProtocolInterface.DisplayTypes.hexadecimal, 
				ProtocolInterface.DisplayTypes.binary
			};
			
			return fi;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Type", this);
		}
		
		/// <summary>
		/// Searches this field for a certain value, called by base class
		/// </summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			// Unlike the numeric fields, the search value here must be a string, because the
			// comparison is made on the field's text form.
			if (!(cond.Value is string))
				return false;

			switch (cond.Type)
			{
				// The text is built with a null mask, so masked bits still take part in the
				// search. The search text is anchored at the start, and a leading "0x" is allowed.
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.match:
					if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), "^(0x)?" + (string)cond.Value))
						{ return true; }
					break;
				// Anchored at the end only.
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.end:
					if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value + "$"))
						{ return true; }
					break;
				// The search text is used as an unanchored regular expression.
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.regexp:
					if (System.Text.RegularExpressions.Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, Length, null, displayType), (string)cond.Value))
						{ return true; }
					break;
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.eq:
							if (cond.ValueID == 65535)
							{
								// A ValueID of 65535 means a literal comparison: the search text
								// gets "0x" put in front and must equal the whole string. Any
								// other ValueID matches on the known value found by ExecuteValue.
								if (GlobalFunctions.StringFromField(FieldData, Length, null, displayType) == "0x" + (string)cond.Value)
									{ return true; }
							}
							else if (cond.ValueID == this.ValueID)
								{ return true; }
					break;
			}

			return false;
		}
		
		/// <summary>
		/// Generates a bit stream for this field, called by base class
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[] { };

			// The result holds one bit per entry, so it has Length entries, not Length / 8.
			byte[] newBitStream = new byte[Length];
			Int32 i, j = 0;

			i = 0;
			// This step emits the leading partial byte when Length is not a multiple of 8. For
			// Length 12, p runs from 3 to 0 and takes the low 4 bits of byte 0, and byte 1 then
			// gives 8 more bits. For Length 160, p starts at -1 and this loop is skipped.
			for (Int32 p = Length % 8 - 1; p >= 0; --p)
			{
				newBitStream[i] = (byte)((FieldData[j] >> p) & 0x01); ++i;
			}
			if (Length % 8 > 0) ++j;

		

			// Each remaining byte gives 8 bits, most significant first. For Length 160, j runs
			// from 0 to 19.
			for (; j < (Int32)Math.Ceiling((double)((double)Length / 8.0)) ; ++j)
			{
				for (Int32 p = 7; p >= 0; --p)
				{
					newBitStream[i] = (byte)((FieldData[j] >> p) & 0x01); ++i;
				}
			}

			return newBitStream;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override byte[] GetMask(byte[] payloadMask)
		{			
			if (!DataValid)
				return new byte[] { };
			// With no mask, a zero-filled array of Length entries is returned.
			if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!DataValid)
				return;

			// Rounds up, so a Length of 12 gives 2 bytes and 160 gives 20.
			Int32 fielddataLength = (Int32)Math.Ceiling((double)(Length / 8.0));
			FieldData = new byte[fielddataLength];
			Int32 i;
			int n = 0;
			// Shifts the leading Length % 8 bits into the first byte. Data must hold at least
			// Length entries, because indexes here and below are not checked against Data.Length.
			for (i = 0; i < Length % 8; ++i)
			{
				FieldData[n] = (byte)((byte)(FieldData[n] << 1) | (byte)(Data[i] & 0x01));
			}
			if (Length % 8 > 0) ++n;

			// Packs each following group of 8 one-bit entries into a byte, with the first entry as
			// the most significant bit.
			while (n < fielddataLength) 
			{
				FieldData[n] = (byte)((byte)((Data[i + 0] & 0x01) << 7)
					| (byte)((Data[i + 1] & 0x01) << 6)
					| (byte)((Data[i + 2] & 0x01) << 5)
					| (byte)((Data[i + 3] & 0x01) << 4)
					| (byte)((Data[i + 4] & 0x01) << 3)
					| (byte)((Data[i + 5] & 0x01) << 2)
					| (byte)((Data[i + 6] & 0x01) << 1)
					| (byte)(Data[i + 7] & 0x01));
				i += 8;
				++n;
			}
			
			// After both loops, i equals Length (for 160: 0 leading bits plus 20 × 8), so the new
			// mask has Length entries.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}

		#region ID declarations
		public override UInt64 ID { get { return 8473285500738797589; }}
		#endregion //ID declarations

	}
}
