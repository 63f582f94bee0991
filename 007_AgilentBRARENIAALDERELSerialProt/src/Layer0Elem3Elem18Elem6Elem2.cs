/*
 * Decodes a 32-bit "Vendor defined" field that has no condition, check or known values and is
 * stored in a signed Int32. Save and Load use tag 179 with 4 data bytes. The display, search,
 * bit-stream, mask and SetValue methods all work on that stored value and the Length property.
 * They return null, false or empty arrays while DataValid is unset.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6Elem2: Field
	{
		protected Int32 FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem2(Variables theVariables):base(theVariables)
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
		/// No known values exist, so the value ID is always INVALID_VALUE_ID.
		/// </summary>
		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return ProtocolInterface.INVALID_VALUE_ID;
		}

		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 32;
		}


		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}	

		/// <summary>
		/// Tag 179 with 4 data bytes, matching Load.
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			SaveGeneric(packetWriter, 179, FieldData, 4);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)179, ref FieldData, 4);
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport retVal = new DataTransport();
			
			if (DataValid)
			{
				retVal.ID = 8473285500738863280ul;
				retVal.Name = "Vendor defined";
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
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation { FieldType = ProtocolInterface.FieldTypes.BINARY, Variability = ProtocolInterface.FieldVariability.RANGES, SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DECIMAL} };

			// Reports a length of at least 32 bits and the signed range -2147483648 to 2147483647,
			// matching the Int32 storage.
			fi.Length = System.Math.Max((ushort)Length, (ushort)32);
			fi.MinValue = (long)(-System.Math.Pow(2, 31));
			fi.MaxValue = (ulong)(System.Math.Pow(2, 31)-1);
			return fi;
		}

		public override void  FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Vendor defined", this);
		}
		/// <summary>
		/// Searches only valid data against a boxed ulong times cond.Sign. Because FieldData is
		/// signed, a value with bit 31 set compares as negative: all 32 bits set is -1, which EQUAL
		/// matches only with Value 1 and Sign -1.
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
		/// One byte per bit, most significant first. The &amp; 0x1 keeps each byte 0 or 1 even when
		/// the arithmetic right shift of a negative value copies the sign bit.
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
		/// Rebuilds FieldData from the low bit of each input byte, first byte into bit Length-1,
		/// only when valid. With Length 32, Data {1} alone gives int.MinValue, because that bit is
		/// the sign bit.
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
				// i is at most Length, so the Mask is Length bytes, and SetValueGeneric receives
				// the number of bits taken.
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
				return 8473285500738863280ul;
			}
		}
	}
}
