using System;
using System.IO;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	///<summary>
	/// a field checks to see if the value is skipos
	///</summary>
	public class Layer0Elem1Elem1Elem0Value1
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 284);
			if (ret) TheVariables.PacketType = (byte)HWVariables.PacketTypes.SkipOs;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is FTS
	///</summary>
	public class Layer0Elem1Elem1Elem0Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 316);
			if (ret) TheVariables.PacketType = (byte)HWVariables.PacketTypes.FTS;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is compliance pattern
	///</summary>
	public class Layer0Elem1Elem1Elem0Value3
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x04a );
			if (ret) TheVariables.PacketType = (byte)HWVariables.PacketTypes.ComplianceBurst;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is compliance pattern
	///</summary>
	public class Layer0Elem1Elem1Elem0Value4
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x0B5 );
			if (ret) TheVariables.PacketType = (byte)HWVariables.PacketTypes.ComplianceBurst;
			return ret;
		}
	}
	
	///<summary>
	/// a field checks to see if the value is PAD
	///</summary>
	public class Layer0Elem1Elem1Elem0Value5
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x1f7 );
			return ret;
		}
	}
		

	///<summary>
	/// this field definition is for a field that has attributes and can be displayed
	///</summary>
	public class Layer0Elem1Elem1Elem0 : Field
	{
		///<summary>
		/// this data member stores the value of the field.
		///</summary>
		protected UInt32 FieldData = 0;

		///<summary>
		/// this constructor initializes the 0 elements, the size of the bit range and sets the displaytype
		///</summary>
		public Layer0Elem1Elem1Elem0 (Variables theVariables) : base(theVariables)
		{
			this.displayType = DisplayTypes.Auto;
		}
		
		///<summary>
		/// this method takes the data and mask and if the mask works then it assigns the data.
		///</summary>
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, Int64 DataLeft)
		{
			// Only the two compliance values, 74 and 181, leave the pointer where it is. For any
			// other type the rest of the data, less this 16-bit field, is skipped. With DataLeft
			// 48, for example, DataPtr moves on by 32.
			if (FieldData != 74 && FieldData != 181)
			{
				DataPtr += (uint)(DataLeft - 16);
				return;
			}
		}

		///<summary>
		/// this method gets the rules specific to the field type.
		///</summary>
		protected override bool ExecuteConditions(Int64 DataLeft)
		{
			bool conditions = true;
			return conditions;
		}

		///<summary>
		/// this method gets the checks (error checks) to this field
		///</summary>
		protected override string ExecuteCheck(Int64 DataLeft)
		{
			string Checks = "";
			return Checks;
		}

		///<summary>
		/// this method sees if the field is a know and returns an associated id, so that the value can be shown
		///</summary>
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			// The checks run in order and the first match returns. Each matching check except PAD
			// also records the packet type in TheVariables as a side effect.
			if (Layer0Elem1Elem1Elem0Value1.Check(FieldData, TheVariables)) return (UInt16)HWVariables.TypeValueIDs.SkipOs;
			if (Layer0Elem1Elem1Elem0Value2.Check(FieldData, TheVariables)) return (UInt16)HWVariables.TypeValueIDs.FTS;
			if (Layer0Elem1Elem1Elem0Value3.Check(FieldData, TheVariables)) return (UInt16)HWVariables.TypeValueIDs.Compliance;
			if (Layer0Elem1Elem1Elem0Value4.Check(FieldData, TheVariables)) return (UInt16)HWVariables.TypeValueIDs.Compliance1;
			// PAD matches but leaves PacketType as it was.
			if (Layer0Elem1Elem1Elem0Value5.Check(FieldData, TheVariables)) return (UInt16)HWVariables.TypeValueIDs.PAD;
			
			// An unknown value is flagged in Error unless checking is turned off, and the caller
			// gets ValueNotFound.
			if (!DisableCheck) Error += "Invalid Value";

			return Agilent.LogicTools.Protocol.ValueNotFound;
		}

		///<summary>
		/// this method gets the length of the field
		///</summary>
		protected override int ExecuteLength(Int64 DataLeft, uint DataPtr)
		{
			return 16;
		}
		
		///<summary>
		/// this method executes this field
		///</summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// The last argument is false here, while the data-link type field passes true.
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		
		///<summary>
		/// this method saves the AppendedData into the file
		///</summary>
		public override void Save(Stream packetWriter)
		{
			// Record tag 25 with 2 bytes of data. Save and Load must use the same tag and size, or
			// saved captures will not load back.
			SaveGeneric(packetWriter, 25, FieldData, 2);
		}
		
		///<summary>
		/// this method gets the AppendedData from the file
		///</summary>
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 25, ref FieldData, 2);
		}
		
		///<summary>
		/// this method gets all the attributes for this field
		///</summary>
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();
			
			if (!DataValid)
				dt.TransportType = DataTransport.TransportTypes.ISINVALIDDATA;
			
			else
			{				
				// This ID must match the ID property at the end of the class.
				dt.ID = 8473285500738797589;
				dt.Name = "Type";
				dt.Description = "";
				dt.TransportType = DataTransport.TransportTypes.ARRAY;
				dt.Error = Error;
				dt.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				dt.ValueDescription = "";
					
				switch (ValueID) 
				{
					case (UInt16)HWVariables.TypeValueIDs.SkipOs : //"Skip Ordered Set"
						dt.ValueDescription = "Skip Ordered Set";
						break;
					case (UInt16)HWVariables.TypeValueIDs.FTS : //"Fast Training Sequence"
						dt.ValueDescription = "Fast Training Sequence";
						break;
					case (UInt16)HWVariables.TypeValueIDs.Compliance :  //"Compliance Pattern"
						dt.ValueDescription = "Compliance Pattern";
						break;
					case (UInt16)HWVariables.TypeValueIDs.Compliance1 :  //"Compliance Pattern"
						dt.ValueDescription = "Compliance Pattern";
						break;
					case (UInt16)HWVariables.TypeValueIDs.PAD :  //"PAD"
						dt.ValueDescription = "PAD";
						break;
				}

				// The name of a known value is shown only when no mask bit is set. A field with
				// any set mask bit is shown as raw bits.
				bool m = true;

				if (Mask != null)
					for (int j = 0; j < Mask.Length; j++)
					m &= (Mask[j] == 0);
				
				if (m && ValueID != Agilent.LogicTools.Protocol.ValueNotFound)
					dt.Value = dt.ValueDescription;
				
				// The description is cleared because, when the value is known, it has already been
				// moved into Value.
				dt.ValueDescription = "";

				dt.ChildElems = null;				
			}
			
			return dt;
		}
		
		///<summary>
		/// this method gets the value for this field
		///</summary>
		public override string GetValue()
		{
			if (DataValid)
			{
				bool m = true;

				if (Mask != null)
					for (int j = 0; j < Mask.Length; j++)
						m &= (Mask[j] == 0);
				
				if (m && ValueID != Agilent.LogicTools.Protocol.ValueNotFound)
				{
					switch (ValueID) 
					{
						case (UInt16)HWVariables.TypeValueIDs.SkipOs : //"Skip Ordered Set"
							return "Skip Ordered Set";
						case (UInt16)HWVariables.TypeValueIDs.FTS : //"Fast Training Sequence"
							return "Fast Training Sequence";
						case (UInt16)HWVariables.TypeValueIDs.Compliance :  //"Compliance Pattern"
							return "Compliance Pattern";
						case (UInt16)HWVariables.TypeValueIDs.Compliance1 :  //"Compliance Pattern"
							return "Compliance Pattern";
						case (UInt16)HWVariables.TypeValueIDs.PAD :  //"PAD"
							return "PAD";
					}
				
				}

				return GlobalFunctions.StringFromField(FieldData, Length, Mask,  displayType);
			}
			return null;
		}


		///<summary>
		/// this method gets the value for a field for a certain display type
		///</summary>
		public override string GetValue(DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask,  dt);
			return null;
		}

		///<summary>
		/// this method gets the requirements for the field
		///</summary>
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fieldType = new ProtocolInterface.FieldInformation();
			
			fieldType.FieldType = ProtocolInterface.FieldTypes.INTEGER;
			fieldType.Variability = ProtocolInterface.FieldVariability.ENUM;

			long count = 0;
			
			double fixedLength = 16;
			// The length reported is the larger of the decoded Length and 16, so a short decode
			// still reports 16 bits.
			fieldType.Length = (UInt16)(Math.Max((UInt16)Length,(UInt16)fixedLength));
			count++;

			fieldType.MinValue = 0;
			// 2^16 - 1 = 65535.
			fieldType.MaxValue = (ulong)Math.Pow(2, fixedLength) - 1;

			fieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[5];
						
			// These known values must match the constants in the Value1 to Value5 checks: 284,
			// 316, 0x04A = 74, 0x0B5 = 181 and 0x1F7 = 503.
			fieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Skip Ordered Set", 284, (UInt16)HWVariables.TypeValueIDs.SkipOs, (long)fieldType.Length);
			fieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Fast Training Sequence", 316, (UInt16)HWVariables.TypeValueIDs.FTS, (long)fieldType.Length);
			fieldType.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Compliance Pattern", 74, (UInt16)HWVariables.TypeValueIDs.Compliance, (long)fieldType.Length);
			fieldType.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Compliance Pattern", 181, (UInt16)HWVariables.TypeValueIDs.Compliance1, (long)fieldType.Length);
			fieldType.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("PAD", 503, (UInt16)HWVariables.TypeValueIDs.PAD, (long)fieldType.Length);

			fieldType.SupportedDisplayTypes = new DisplayTypes[] {DisplayTypes.Auto, DisplayTypes.HEX, DisplayTypes.Binary};

			return fieldType;
		}

		///<summary>
		/// this method inserts the field into the element list
		///</summary>
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Type", this);
		}

		///<summary>
		/// this method searches the fields and returns if the field matches a certain condition
		///</summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;

			// A condition whose value is not a ulong never matches.
			if (!(cond.Value is ulong))
				return false;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EQUAL:
					// If the search names a value ID, it is compared by ID; otherwise it is
					// compared with the raw field value.
					if (cond.ValueID != Agilent.LogicTools.Protocol.ValueNotFound)
					{ if (cond.ValueID == ValueID) return true;}
					else if (FieldData == ((ulong)cond.Value)) return true;
					break;
				case ProtocolInterface.SearchType.BETWEEN:
					if (FieldData <= ((ulong)cond.Value)) return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if (FieldData < ((ulong)cond.Value)) return true;
					break;
				case ProtocolInterface.SearchType.GREATEROREQUAL:
					if (FieldData >= ((ulong)cond.Value)) return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if (FieldData > ((ulong)cond.Value)) return true;
					break;
			}
			return false;
		}
		
		///<summary>
		/// this method gets the bitstream for this field
		///</summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];

			byte[] bitstream = new byte[Length];

			// One byte per bit, most significant bit first. With Length 16 and a value of 284, the
			// first byte holds bit 15.
			for (int index  = 0; index < Length; index++)
				bitstream[index] = (byte)( ((FieldData >> (int)(Length - index - 1)) & 1));

			return bitstream;
		}
		
		///<summary>
		/// this method gets the mask for the field
		///</summary>
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid)
				return new byte[0];

			if (Mask == null)
				return new byte[Length];

			return Mask;
		}

		///<summary>
		/// this method sets the mask for the field
		///</summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!DataValid)
				return;
			
			FieldData = 0;

			int index = 0;
			// The non-short-circuit & is harmless here. Only bit 0 of each input byte is used, and
			// the bits fill the field from the top down. Input shorter than Length leaves the low
			// bits at zero.
			for (; index < Length & index < Data.Length; index++)
				FieldData |= ((((UInt32)Data[index]) & 0x01) << (Length - index - 1));

			// The mask is sized to at least Length, even when the input was shorter.
			Mask = new byte[Math.Max(index, Length)];
			
			SetValueGeneric(mask, index);
		}

		public override UInt64 ID
		{get{return 8473285500738797589;} }

	} //Field

} //namespace
