using System;
using System.IO;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{

	///<summary>
	/// a field checks to see if the value is DLLP ACK
	///</summary>
	public class Layer0Elem2Elem0Elem0Value1
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x00);
			// A literal 10 is used here, while the NAK check uses the enum. Keep this consistent
			// with HWVariables.PacketTypes when changing either.
			if (ret) TheVariables.PacketType = 10;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is DLLP NAK
	///</summary>
	public class Layer0Elem2Elem0Elem0Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x10);
			if (ret) TheVariables.PacketType = (byte)HWVariables.PacketTypes.DLLPNAK;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is DLLP PM_Enter_L1
	///</summary>
	public class Layer0Elem2Elem0Elem0Value3
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x20);
			// All four power-management types set the same packet type, 12.
			if (ret) TheVariables.PacketType = 12;
			return ret;
		}
	}

	///<summary>
	/// a field checks to see if the value is DLLP PM_Enter_L23
	///</summary>
	public class Layer0Elem2Elem0Elem0Value4
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x21);
			if (ret) TheVariables.PacketType = 12;
			return ret;
		}
	}
	
	///<summary>
	/// a field checks to see if the value is DLLP PM_Active_State_Request_L1
	///</summary>
	public class Layer0Elem2Elem0Elem0Value5
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x23);
			if (ret) TheVariables.PacketType = 12;
			return ret;
		}
	}
	
	///<summary>
	/// a field checks to see if the value is DLLP PM_Request_Ack
	///</summary>
	public class Layer0Elem2Elem0Elem0Value6
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = (Value == 0x24);
			if (ret) TheVariables.PacketType = 12;
			return ret;
		}
	}
	
	///<summary>
	/// a field checks to see if the value is DLLP Vendor Specific
	///</summary>
	public class Layer0Elem2Elem0Elem0Value7
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool ret = Value == 0x30;
			if (ret) TheVariables.PacketType = 13;
			return ret;
		}
	}
		

	///<summary>
	/// this field definition is for a field that has attributes and can be displayed
	///</summary>
	public class Layer0Elem2Elem0Elem0 : Field
	{
		///<summary>
		/// this data member stores the value of the field.
		///</summary>
		protected UInt32 FieldData = 0;

		///<summary>
		/// this constructor initializes the 0 elements, the size of the bit range and sets the displaytype
		///</summary>
		public Layer0Elem2Elem0Elem0 (Variables theVariables) : base(theVariables)
		{
			this.displayType = DisplayTypes.Binary;
		}
		
		///<summary>
		/// this method takes the data and mask and if the mask works then it assigns the data.
		///</summary>
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, Int64 DataLeft)
		{
			// PacketType is first set to 15 for every value. ExecuteValue's checks, which run per
			// the name ExecuteValue, may overwrite it with a more specific type.
			TheVariables.PacketType = 15;
			TheVariables.DLLPType = FieldData;
			// The flow-control check: the value is 0x40 or more, bit 3 is clear and bits 4-5 are
			// not both set. For example, 0x40 matches and 0x48 does not.
			if ( ( FieldData >= 0x40 ) && (( FieldData & 0x08) == 0) && ( (FieldData & 0x30 ) != 0x30 ) ) 
			{
				// On a match this field is dropped and the pointer goes back by its 8 bits, so the
				// same byte is decoded again by a field that carries a VC. VCField tells that
				// field to run.
				DataValid = false;
				DataPtr -= (uint)Length;
				TheVariables.VCField = true;
				return;
			}
			else
				TheVariables.VCField = false;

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
			// The first matching check decides the ID and may also set PacketType.
			if (Layer0Elem2Elem0Elem0Value1.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.Ack;
			if (Layer0Elem2Elem0Elem0Value2.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.NAK;
			if (Layer0Elem2Elem0Elem0Value3.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.PMEnter;
			if (Layer0Elem2Elem0Elem0Value4.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.PMEnterL23;
			if (Layer0Elem2Elem0Elem0Value5.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestL1;
			if (Layer0Elem2Elem0Elem0Value6.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestAck;
			if (Layer0Elem2Elem0Elem0Value7.Check(FieldData, TheVariables)) return (UInt16)HWVariables.DLLPTypeValueIDs.VendorSpecificDLLP;
			
			if (!DisableCheck) Error += "Invalid Value";

			return Agilent.LogicTools.Protocol.ValueNotFound;
		}

		///<summary>
		/// this method gets the length of the field
		///</summary>
		protected override int ExecuteLength(Int64 DataLeft, uint DataPtr)
		{
			return 8;
		}
		
		///<summary>
		/// this method executes this field
		///</summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			// The last argument is true here, while the ordered-set type field passes false.
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
		}
		
		///<summary>
		/// this method saves the AppendedData into the file
		///</summary>
		public override void Save(Stream packetWriter)
		{
			// Record tag 33 with 1 byte of data; Load must use the same values.
			SaveGeneric(packetWriter, 33, FieldData, 1);
		}
		
		///<summary>
		/// this method gets the AppendedData from the file
		///</summary>
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 33, ref FieldData, 1);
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
				dt.ID = 8473285500738797600;
				dt.Name = "Type";
				dt.Description = "";
				dt.TransportType = DataTransport.TransportTypes.ARRAY;
				dt.Error = Error;
				dt.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				dt.ValueDescription = "";
					
				switch (ValueID) 
				{
					case (UInt16)HWVariables.DLLPTypeValueIDs.Ack : //"Ack"
						dt.ValueDescription = "Ack";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.NAK : //"Nak"
						dt.ValueDescription = "Nak";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.PMEnter :  //"PM_Enter_L1"
						dt.ValueDescription = "PM_Enter_L1";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.PMEnterL23 :  //"PM_Enter_L23"
						dt.ValueDescription = "PM_Enter_L23";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestL1 :  //"PM_Active_State_Request_L1"
						dt.ValueDescription = "PM_Active_State_Request_L1";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestAck :  //"PM_Request_Ack"
						dt.ValueDescription = "PM_Request_Ack";
						break;
					case (UInt16)HWVariables.DLLPTypeValueIDs.VendorSpecificDLLP :  //"Vendor Specific"
						dt.ValueDescription = "Vendor Specific";
						break;	
				}

				// The known name replaces the bits only when no mask bit is set.
				bool m = true;

				if (Mask != null)
					for (int j = 0; j < Mask.Length; j++)
					m &= (Mask[j] == 0);
				
				if (m && ValueID != Agilent.LogicTools.Protocol.ValueNotFound)
					dt.Value = dt.ValueDescription;
				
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
						case (UInt16)HWVariables.DLLPTypeValueIDs.Ack : //"Ack"
							return "Ack";
						case (UInt16)HWVariables.DLLPTypeValueIDs.NAK : //"Nak"
							return "Nak";
						case (UInt16)HWVariables.DLLPTypeValueIDs.PMEnter :  //"PM_Enter_L1"
							return "PM_Enter_L1";
						case (UInt16)HWVariables.DLLPTypeValueIDs.PMEnterL23 :  //"PM_Enter_L23"
							return "PM_Enter_L23";
						case (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestL1 :  //"PM_Active_State_Request_L1"
							return "PM_Active_State_Request_L1";
						case (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestAck :  //"PM_Request_Ack"
							return "PM_Request_Ack";
						case (UInt16)HWVariables.DLLPTypeValueIDs.VendorSpecificDLLP :  //"Vendor Specific"
							return "Vendor Specific";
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
			
			fieldType.FieldType = ProtocolInterface.FieldTypes.BITFIELD;
			fieldType.Variability = ProtocolInterface.FieldVariability.FIXED;

			long count = 0;
			
			double fixedLength = 8;
			// The length reported is at least 8 bits; MaxValue is 2^8 - 1 = 255.
			fieldType.Length = (UInt16)(Math.Max((UInt16)Length,(UInt16)fixedLength));
			count++;

			fieldType.MinValue = 0;
			fieldType.MaxValue = (ulong)Math.Pow(2, fixedLength) - 1;

			fieldType.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[7];
						
			// These must match the Value1 to Value7 constants: 0x00, 0x10, 0x20, 0x21, 0x23, 0x24
			// and 0x30.
			fieldType.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Ack", 0, (UInt16)HWVariables.DLLPTypeValueIDs.Ack, (long)fieldType.Length);
			fieldType.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Nak", 16, (UInt16)HWVariables.DLLPTypeValueIDs.NAK, (long)fieldType.Length);
			fieldType.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Enter_L1", 32, (UInt16)HWVariables.DLLPTypeValueIDs.PMEnter, (long)fieldType.Length);
			fieldType.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Enter_L23", 33, (UInt16)HWVariables.DLLPTypeValueIDs.PMEnterL23, (long)fieldType.Length);
			fieldType.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Active_State_Request_L1", 35, (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestL1, (long)fieldType.Length);
			fieldType.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("PM_Request_Ack", 36, (UInt16)HWVariables.DLLPTypeValueIDs.PMRequestAck, (long)fieldType.Length);
			fieldType.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("Vendor Specific", 48, (UInt16)HWVariables.DLLPTypeValueIDs.VendorSpecificDLLP, (long)fieldType.Length);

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
			
			if (!(cond.Value is ulong))
				return false;
			
            // The unsigned search value is given the sign from cond.Sign and compared as a signed
            // 64-bit value. With Sign = -1, every GREATER search on this non-negative field
            // matches.
            long check = (long)(ulong)cond.Value * cond.Sign;
			
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EQUAL:
					// An ID search compares IDs only; otherwise the signed raw values are
					// compared.
					if (cond.ValueID != Agilent.LogicTools.Protocol.ValueNotFound)
					{ if (cond.ValueID == ValueID) return true;}
					else if ((Int64) FieldData == (Int64) check) return true;
					break;
                case ProtocolInterface.SearchType.BETWEEN:
					if ((Int64) FieldData <= (Int64) check) return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if ((Int64) FieldData < (Int64) check) return true;
					break;
				case ProtocolInterface.SearchType.GREATEROREQUAL:
					if ((Int64) FieldData >= (Int64) check) return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if ((Int64) FieldData > (Int64) check) return true;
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

			// One byte per bit, most significant bit first: 8 bytes for this field.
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
			// Only bit 0 of each input byte is used. Input shorter than 8 leaves the low bits at
			// zero.
			for (; index < Length & index < Data.Length; index++)
				FieldData |= ((((UInt32)Data[index]) & 0x01) << (Length - index - 1));

			// The mask is sized to at least Length.
			Mask = new byte[Math.Max(index, Length)];
			
			SetValueGeneric(mask, index);
		}

		public override UInt64 ID
		{get{return 8473285500738797600;} }

	} //Field

} //namespace
