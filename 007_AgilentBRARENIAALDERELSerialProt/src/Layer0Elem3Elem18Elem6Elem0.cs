/*
 * Decodes a 16-bit "Reserved" field that applies only when the shared RoutingType is not 2 and
 * that gets an error text when nonzero. Execute hands FieldData to the base class's ExecuteMain,
 * and the overridden Execute* hooks supply this field's condition, length, check and value lookup.
 * The remaining methods serialize, display, search, expand to bits and rebuild the stored value,
 * and most return nothing useful unless DataValid is set.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6Elem0: Field
	{
		protected Int32 FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem0(Variables theVariables):base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BINARY;
		}
		
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}	

		/// <summary>
		/// The field is skipped whenever RoutingType equals 2.
		/// </summary>
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool result = true;
		
			result &= (TheVariables.RoutingType != (uint)2);

			return result;
		}

		/// <summary>
		/// A nonzero value produces the error text "Reserved not null\n", while zero gives an empty
		/// string.
		/// </summary>
		protected override string ExecuteCheck(int DataLeft)
		{
			string Error = "";
			if (FieldData != 0)
				Error += "Reserved not null\n";
			return Error;
		}

		/// <summary>
		/// No known values are defined, so the value ID is always INVALID_VALUE_ID.
		/// </summary>
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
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
		/// Saved under tag 176 with 2 data bytes; Load uses the same tag and size.
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			SaveGeneric(packetWriter, 176, FieldData, 2);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)176, ref FieldData, 2);
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport retVal = new DataTransport();
			
			if (DataValid)
			{
				retVal.ID = 8473285500738863277ul;
				retVal.Name = "Reserved";
				retVal.Description = "";
				retVal.TransportType = DataTransport.TransportTypes.Normal;
				retVal.Error = Error;
				retVal.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				retVal.ValueDescription = "";
				retVal.ChildElems = null;
			}
			else
				retVal.TransportType = DataTransport.TransportTypes.HiddenElement;
			
			return retVal;
		}

		public override string GetValue()
		{
			if (DataValid)
			{
				string ValueDesc = "";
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

			// Reports a length of at least 16 bits and the signed 16-bit range -32768 to 32767.
			fi.Length = System.Math.Max((ushort)Length, (ushort)16);
			fi.MinValue = (long)(-System.Math.Pow(2, 15));
			fi.MaxValue = (ulong)(System.Math.Pow(2, 15)-1);
			return fi;
		}

		public override void  FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			else
				if (!(cond.Value is ulong))
					return false;
				else
				{
					// The searched magnitude is multiplied by cond.Sign, so Value 5 with Sign -1
					// compares against -5. EQUAL with a ValueID set compares value IDs instead of
					// numbers.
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
		/// Expands the value to one byte per bit, most significant first. With Length 16 and
		/// FieldData 0x8001, temp[0] and temp[15] are 1 and the rest are 0. An invalid field gives
		/// an empty array.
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
		/// Returns the stored Mask, or an all-zero array of Length bytes when none is set. An
		/// invalid field gives an empty array.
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
		/// Rebuilds FieldData from the low bit of each input byte, with the first byte going into
		/// the top bit, and only when the field is valid. Input shorter than Length fills only the
		/// top bits: Length 16 and Data {1,0,1} give 0xA000.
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
				// i never exceeds Length, so the new Mask is always Length bytes. SetValueGeneric
				// then receives how many bits were taken.
				Mask = new byte[System.Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		/// <summary>
		/// Fixed ID, the same one GetVisual reports.
		/// </summary>
		public override ulong ID
		{
			get
			{
				return 8473285500738863277ul;
			}
		}
	}
}
