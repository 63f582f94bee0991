/*
 * Models a 2-bit field expected to be zero. Execute passes FieldData by reference to the base
 * ExecuteMain, and the Execute* overrides give fixed answers: always present, 2 bits wide, an
 * error when nonzero, and value ID 65535. Save and Load share tag 131. CreateBitStream and
 * SetValue convert FieldData to and from one bit per byte, most significant bit first.
 */
using System;
using System.IO;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem17Elem5Elem4:Field
	{
		/// <summary>
		/// Holds the decoded bits, right-aligned; it is 0 until a parse, Load or SetValue sets it.
		/// </summary>
		protected uint FieldData = 0;
		
		public Layer0Elem3Elem17Elem5Elem4(Variables theVariables):base(theVariables)
		{
			// Hexadecimal is the default for GetVisual and GetValue(); GetValue(dt) picks its own
			// format.
			displayType = ProtocolInterface.DisplayTypes.HexadecimalValue;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool tempBooleanValue = true;
			return tempBooleanValue;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string tempError = "";
			// Any set bit adds the message; for example, FieldData 1 gives "Reserved not 0" and a
			// newline. An empty string means the check passed.
			if (FieldData != 0)
				tempError += "Reserved not 0" + "\n";
			return tempError;
		}
		
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// Always 65535, the number Search treats as having no value ID.
			return 65535;
		}
		
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// A fixed width of 2 bits, matching MaxValue 2^2 - 1 = 3 in GetFieldType.
			return 2;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
		}
		
		public override void Save(Stream packetWriter)
		{
			// The tag must equal the one Load checks, or this value is not restored.
			SaveGeneric(packetWriter, 131, FieldData, 1);// 0x83
		}
		
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 131, ref FieldData, 1);// 0x83
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport ret = new DataTransport();
			// An invalid field returns a transport with only its type set, without ID or name.
			if (DataValid == false)
			{
				ret.TransportType = DataTransport.TransportTypes.Invalid;
				return ret;
			}
			ret.ID = 8473285500738863232;
			ret.Name = "Reserved";
			ret.Description = "";
			ret.TransportType = DataTransport.TransportTypes.NotVariable;
			ret.Error = Error;
			ret.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			ret.ValueDescription = "";
			ret.ChildElems = null;
			return ret;
		}
		
		public override string GetValue()
		{
			if (DataValid)
			{
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			else
				return null;
		}
		
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
			{
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			}
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType = ProtocolInterface.FieldTypes.Integer;
			fi.Variability = ProtocolInterface.FieldVariability.Constant;
			// At least 2 is reported even when Length is smaller.
			fi.Length = (ushort) Math.Max(Length, 2);
			fi.MinValue = 0;
			fi.MaxValue = ((ulong)Math.Pow( 2, 2)) - 1;
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]{ProtocolInterface.DisplayTypes.DecimalValue,ProtocolInterface.DisplayTypes.StringValue,ProtocolInterface.DisplayTypes.HexadecimalValue};
			return fi;
		}
		
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved", this);
		}
		
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid )
				return false;
			if (!(cond.Value is System.UInt64))
				return false;
			// The magnitude is scaled by cond.Sign; Value 2 with Sign 1 gives condVal 2. Invalid
			// data and non-ulong values have already returned false.
			long condVal = (long)((ulong)cond.Value * (ulong)(cond.Sign));
			switch (cond.Type)
			{
				case  ProtocolInterface.SearchType.Equals: 
					// A value ID other than 65535 matches by ID alone; otherwise the raw value is
					// compared.
					if (cond.ValueID != 65535)
					{
						if (cond.ValueID == ValueID)
							return true;
					}
					else if ((long)(ulong)FieldData == condVal)
						return true;
					
					break;
				case  ProtocolInterface.SearchType.LessOrEqual: 
					if ((long)(ulong)FieldData <= condVal)
						return true;
					break;
				case  ProtocolInterface.SearchType.Less: 
					if ((long)(ulong)FieldData < condVal)
						return true;
					break;
				case  ProtocolInterface.SearchType.GreaterOrEqual: 
					if ((long)(ulong)FieldData >= condVal)
						return true;
					break;
				case  ProtocolInterface.SearchType.Greater: 
					if ((long)(ulong)FieldData > condVal)
						return true;
					break;
			}
			return false;
		}
		
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (DataValid == false)
				return new byte[0];
			byte[] ret = new byte[Length];
			
			for(int i=0;i<Length;i++)
			{
				// The most significant bit comes first: FieldData 2 (10) with Length 2 gives
				// {1,0}.
				ret[i] = ((byte) ((FieldData >> (Length-i-1)) & 0x1));
			}
			return ret;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (DataValid == false)
				return new byte[0];
			else if (Mask == null)
				return new byte[Length];
			else
				return Mask;			
		}
		public override void SetValue(byte[] Data, byte[] mask)
		{
			
			// The call does nothing while DataValid is false.
			if (DataValid)
			{
				FieldData = 0;
				int i = 0;
				for(;i<Length && i<Data.Length;i++)
				{
					// Only bit 0 of each byte counts. {1,0} rebuilds 2, and a one-byte {1} stops
					// at i = 1 and also gives 2.
					FieldData |= (uint)((Data[i] & 0x1) << (Length-i-1));
				}
				// Mask is at least Length long; SetValueGeneric receives the number of bits
				// consumed.
				Mask = new byte[Math.Max(i,Length)]; 
				SetValueGeneric(mask, i);
			}
		}
		
		public override ulong ID
		{
			get{ return 8473285500738863232;}
		}
	} // end class
} // end namespace
