/*
 * Decodes a 16-bit "Vendor ID" field that is read unconditionally and recognizes exactly one known
 * value. The helper class Layer0Elem3Elem18Elem6Elem1Value1 tests for 5564, and ExecuteValue turns
 * a match into value ID 178. GetVisual, GetValue and GetFieldType then attach the vendor name
 * string to that ID. Save and Load use tag 177, and the search, bit-stream, mask and SetValue
 * methods work on the stored Int32 and the Length property.
 */
using System;
using System.IO;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region	 Value declaration
	public class Layer0Elem3Elem18Elem6Elem1Value1
	{
		/// <summary>
		/// True only for the value 5564; TheVariables is not consulted.
		/// </summary>
		public static bool Check(Int32 Value, Variables TheVariables)
		{
			bool retVal = (Value == 5564);

			return retVal;
		}
	}
	#endregion

	public class Layer0Elem3Elem18Elem6Elem1: Field
	{
		protected Int32 FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem1(Variables theVariables):base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BINARY;
		}
		
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}	

		protected override bool ExecuteConditions(int DataLeft)
		{
			bool result = true;
		
			return result;
		}

		protected override string ExecuteCheck(int DataLeft)
		{
			string Error = "";
			return Error;
		}

		/// <summary>
		/// Returns value ID 178 for 5564, otherwise INVALID_VALUE_ID. The display and search
		/// methods key the description and ID matching off this result.
		/// </summary>
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			if (Layer0Elem3Elem18Elem6Elem1Value1.Check(FieldData, TheVariables))
				return (UInt16)178;
			return ProtocolInterface.INVALID_VALUE_ID;
		}

		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 16;
		}


		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}	

		/// <summary>
		/// Tag 177 with 2 data bytes, matching Load.
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			SaveGeneric(packetWriter, 177, FieldData, 2);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)177, ref FieldData, 2);
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport retVal = new DataTransport();
			
			if (DataValid)
			{
				retVal.ID = 8473285500738863278ul;
				retVal.Name = "Vendor ID";
				retVal.Description = "";
				retVal.TransportType = DataTransport.TransportTypes.Normal;
				retVal.Error = Error;
				retVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				retVal.ValueDescription = "";
				// Only value ID 178 gets a description; any other value leaves ValueDescription
				// empty.
				switch (ValueID)
				{
					case 178:
						retVal.ValueDescription = "Agilent Technologies";
						break;
				}
				retVal.ChildElems = null;
			}
			else
				retVal.TransportType = DataTransport.TransportTypes.HiddenElement;
			
			return retVal;
		}

		/// <summary>
		/// Appends the description in parentheses when one is known. A field holding 5564 yields
		/// the formatted bits followed by the vendor name, while other values give the bare
		/// formatted bits; an invalid field gives null.
		/// </summary>
		public override string GetValue()
		{
			if (DataValid)
			{
				string ValueDesc = "";
				if (ValueID != ProtocolInterface.INVALID_VALUE_ID)
					switch (ValueID)
					{
						case 178:
							ValueDesc = "Agilent Technologies";
							break;
						
					}
				if (ValueDesc != "")
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + ValueDesc + ")";
				else
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			else
				return null;
		}
		
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			else
				return null;
		}
		
		public override ProtocolInterface.FieldInformation GetFieldType()
		{		
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation { FieldType = ProtocolInterface.FieldTypes.INTEGER, Variability = ProtocolInterface.FieldVariability.RANGES, SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DECIMAL} };

			fi.Length = System.Math.Max((ushort)Length, (ushort)16);
			fi.MinValue = (long)(-System.Math.Pow(2, 15));
			fi.MaxValue = (ulong)(System.Math.Pow(2, 15)-1);
			// Publishes 5564 as the only known value, tied to value ID 178 and to the reported
			// length.
			fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[] {new ProtocolInterface.FieldInformation.KnownValueType("Agilent Technologies", 5564, (ushort)178, (long)fi.Length)};
			return fi;
		}

		public override void  FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Vendor ID", this);
		}
		/// <summary>
		/// For EQUAL with a ValueID set, the match is by value ID, so searching ID 178 finds 5564
		/// without a numeric compare. Other search types compare FieldData with Value times Sign,
		/// for example Value 5564 with Sign 1.
		/// </summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			else
				if (!(cond.Value is ulong))
					return false;
				else
				{
					long value = (long)(ulong)cond.Value * cond.Sign;
					switch (cond.Type)
					{
						case ProtocolInterface.SearchType.EQUAL:
							if (cond.ValueID != ProtocolInterface.INVALID_VALUE_ID)
							{
								if (cond.ValueID == ValueID)
									return true;
							}
							else
								if (FieldData == value)
									return true;
							break;
						case ProtocolInterface.SearchType.LESS_EQUAL:
							if (FieldData <= value)
								return true;
							break;
						case ProtocolInterface.SearchType.LESS:
							if (FieldData < value)
								return true;
							break;
						case ProtocolInterface.SearchType.GREATER_EQUAL:
							if (FieldData >= value)
								return true;
							break;
						case ProtocolInterface.SearchType.GREATER:
							if (FieldData > value)
								return true;
							break;
					}

					return false;
				}
		}
		
		/// <summary>
		/// Produces one byte per bit, most significant first, Length bytes in all. For example,
		/// 5564 is 0x15BC, so the 16 bytes begin 0,0,0,1,0,1,0,1.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];
			
			byte[] temp = new byte[Length];
			for (int i=0; i < Length; i++)
				temp[i] = (byte)((FieldData >> (Length - 1 - i)) & 0x1);

			return temp;
		}

		/// <summary>
		/// Returns the stored Mask, or Length zero bytes when none is set. An invalid field gives
		/// an empty array.
		/// </summary>
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid)
				return new byte[0];
			
			if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		
		/// <summary>
		/// Rebuilds FieldData from the low bit of each input byte, first byte into the top bit,
		/// only when valid. A shorter input stops the loop and leaves the low bits zero.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid)
			{
				FieldData = 0;
				int i = 0;
				for (; i < Length; i++)
					if (i < Data.Length)
						FieldData |= ((Data[i]&0x1) << (Length - 1 -i));
					else
						break;
				// i is at most Length, so the new Mask is Length bytes long, and SetValueGeneric
				// is told how many bits were consumed.
				Mask = new byte[System.Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		/// <summary>
		/// Fixed ID, equal to the one GetVisual reports.
		/// </summary>
		public override ulong ID
		{
			get
			{
				return 8473285500738863278ul;
			}
		}
	}
}
