/*
 * Decodes an 8-bit unsigned "Bus Number (Completer)" field and writes it into the shared CompID
 * variable as the upper byte. The Completer ID group in this document copies CompID into its own
 * value after its children run. Save and Load use tag 182 with a single data byte. The display,
 * search, bit-stream, mask and SetValue methods work on the stored UInt32 and return null, false
 * or empty arrays while DataValid is unset.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem0Elem0 : Field
	{
		protected UInt32 FieldData = 0;
		public Layer0Elem3Elem19Elem0Elem0(Variables theVariables):base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BINARY;
		}

		/// <summary>
		/// Sets CompID's high byte to the bus number and its low byte to zero, so FieldData 0x12
		/// gives CompID 0x1200. An 8-bit value shifted by 8 fits the ushort cast.
		/// </summary>
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			TheVariables.CompID = (ushort)(FieldData << 8);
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

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return ProtocolInterface.INVALID_VALUE_ID;
		}

		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 8;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}	

		/// <summary>
		/// Tag 182 with 1 data byte, matching Load.
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			SaveGeneric(packetWriter, 182, FieldData, 1);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)182, ref FieldData, 1);
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport retVal = new DataTransport();
			
			if (DataValid)
			{
				retVal.ID = 8473285500738863283ul;
				retVal.Name = "Bus Number (Completer)";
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
			// Reports a length of at least 8 bits and the unsigned range 0 to 255.
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation { FieldType = ProtocolInterface.FieldTypes.UNSIGNED_INTEGER, Variability = ProtocolInterface.FieldVariability.RANGES, SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.DECIMAL} };

			fi.Length = System.Math.Max((ushort)Length, (ushort)8);
			fi.MinValue = 0;
			fi.MaxValue = (ulong)(System.Math.Pow(2, 8)-1);
			return fi;
		}

		public override void  FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Bus Number (Completer)", this);
		}
		/// <summary>
		/// Compares the unsigned FieldData, widened to long, with Value times Sign. Value 3 with
		/// Sign -1 gives -3, so GREATER then matches every valid bus number and LESS matches none.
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
		/// Produces one byte per bit, most significant first. Bus number 0x12 with Length 8 gives
		/// 0,0,0,1,0,0,1,0.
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
		/// Rebuilds FieldData from the low bit of each input byte, with the first byte going into
		/// the top bit, and only when valid. The shifted int is cast to UInt32 before being ORed
		/// into the field.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid)
			{
				FieldData = 0;
				int i = 0;
				for (; i < Length; i++)
					if (i < Data.Length)
						FieldData |= (UInt32)((Data[i]&0x1) << (Length - 1 -i));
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
				return 8473285500738863283ul;
			}
		}
	}
}
