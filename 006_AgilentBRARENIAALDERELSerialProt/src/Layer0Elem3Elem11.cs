/*
 * Handles the TLP Digest field of a serial protocol packet, which is 1 wide, and maps its single
 * bit to the known values Absent (0) and Present (1). Execute passes FieldData to the base
 * ExecuteMain with the override hooks here. ExecuteValue turns the bit into code 103 or 104
 * through the two Value check classes, which also record the result in the shared Variables.Digest
 * flag. GetVisual and GetValue show the known value's name instead of the bits when no mask byte
 * is set. While DataValid is false, the members return null, false, empty arrays or a bare
 * INFORMATION transport.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
/// <summary>
///	 This class implements the TLP Digest field
/// </summary>
	public class Layer0Elem3Elem11 : Field
	{
		protected uint FieldData;
		public Layer0Elem3Elem11(Variables theVariables) : base(theVariables)
		{
			FieldData = 0;
			displayType = ProtocolInterface.DisplayTypes.BINARY;

		}

		protected override void ExecuteActions(byte[] Data,ref uint DataPtr, long DataLeft)
		{

		}


		protected override bool ExecuteConditions(long DataLeft)
		{
			bool MyCondition = true;
			
			return(MyCondition);
		}


		protected override string ExecuteCheck(long DataLeft)
		{

			string MyCheck = "";

			return(MyCheck);

		}


		/// <summary>
		/// Value1 is tried first and clears Digest on 0, and Value2 sets it on 1, so after a match
		/// Digest mirrors the bit. Any other value leaves Digest as it was and yields 0xFFFF, with
		/// "Invalid Value" appended to Error unless DisableCheck is set.
		/// </summary>
		protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
		{

			if (Layer0Elem3Elem11Value1.Check(FieldData, TheVariables)) 
				return (103);
			if (Layer0Elem3Elem11Value2.Check(FieldData, TheVariables)) 
				return (104);
			if(!DisableCheck)
			{
				Error = Error + "Invalid Value";
				return(0xFFFF);
			}

			return(0xFFFF);

		}

		/// <summary>
		/// The width is fixed at 1, which matches GetFieldType's range of 0 to 1 and its two known
		/// values.
		/// </summary>
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return(1);
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false));
		}
		
		public override void Save(Stream packetWriter)
		{
			// Save and Load share type code 102 and count 1, so they stay paired.
			SaveGeneric(packetWriter, 102, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return(LoadGeneric(packetReader, ref type, (short)102, ref FieldData, 1));
		}
		public override DataTransport GetVisual()
		{
			DataTransport Transport = new DataTransport();
			if (!(DataValid))
			{
				Transport.TransportType = DataTransport.TransportTypes.INFORMATION;
				return(Transport);
			}
			Transport.ID = 0x7597284500010063;
			Transport.Name = "TLP Digest";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.COMMON;
			Transport.Error = Error;
			Transport.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
			// ValueID 103 or 104 selects the known-value name. Any other code, including 0xFFFF,
			// leaves the description empty.
			switch (ValueID)
			{
			case 103:
				Transport.ValueDescription = "Absent";
				break;
			case 104:
				Transport.ValueDescription = "Present";
				break;
			default:
				break;
			}
			{ bool allZeros = true;
				// allZeros starts true, so a null mask counts as all zero and only a nonzero mask
				// byte keeps the raw bits on show.
				if(Mask != null)
				{
					for(int ctr = 0; ctr < (int)Mask.Length; ctr++)
					{
						allZeros &= (Mask[ctr] == 0);
					}
				}
				// With all-zero masks and a matched known value, the name replaces the formatted
				// bits; for example, FieldData 1 with no mask shows "Present". ValueDescription is
				// then cleared in every case.
				if(allZeros && (ValueID != 0xFFFF))
					Transport.Value = Transport.ValueDescription;
				}
			Transport.ValueDescription = "";
			Transport.ChildElems = null;
			return(Transport);
		}

		public override string GetValue()
		{
			
			if (!(DataValid))
				return(null);
			{ bool allZeros = true;
			// Applies the same rule as GetVisual: with no mask byte set and a known ValueID, it
			// returns "Absent" or "Present" instead of the formatted bits.
			if(Mask != null)
			{
				for(int ctr = 0; ctr < (int)Mask.Length; ctr++)
				{
					allZeros &= (Mask[ctr] == 0);
				}
			}
			if(allZeros && (ValueID != 0xFFFF))
			{
				switch (ValueID)
				{
				case 103:
					return("Absent");
				case 104:
					return("Present");
				default:
					break;
				}
			}
			}
			return(GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType));
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (!(DataValid))
				return(null);
			// Formats with the caller's display type and never substitutes a known-value name.
			return (GlobalFunctions.StringFromField(FieldData, Length, Mask, dt));
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation Info = new ProtocolInterface.FieldInformation();
			long KnownValueCounter = 0;

			Info.FieldType = ProtocolInterface.FieldTypes.INTEGER;
			Info.Variability = ProtocolInterface.FieldVariability.CONST;
			Info.Length = (ushort)System.Math.Max(Length, 1);
			KnownValueCounter++;
			Info.MinValue = 0;
			Info.MaxValue = (ulong)System.Math.Pow(2, 1) - 1;
			// Each known value pairs a name with its raw value and code: Absent is 0 with 103, and
			// Present is 1 with 104. These are the same codes ExecuteValue returns.
			Info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
			Info.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Absent", 0, 103, (int)Info.Length);
			Info.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Present", 1, 104, (int)Info.Length);
			Info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]{ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.ALPHA, ProtocolInterface.DisplayTypes.BINARY};
			return(Info);
		}
		public override void FillElementList (ObjectHashTable ElementList)
		{
			ElementList.Add("TLP Digest",this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return(false);
			if (!(cond.Value is UInt64))
				return(false);
			// Gives the unsigned search value cond.Sign. For example, Value 1 with Sign -1 becomes
			// -1, which no FieldData is less than.
			long Value = (long)(ulong)cond.Value * cond.Sign;

			switch (cond.Type)
			{
			case ProtocolInterface.SearchType.SPECIFIC:
				// A condition with ValueID 104 matches a field decoded as Present. With 0xFFFF,
				// the raw bit is compared to Value instead.
				if (cond.ValueID != 0xFFFF)
				{
					if (cond.ValueID == ValueID)
						return(true);
				}
				else
				{
					if (FieldData == Value)
						return(true);
				}
				break;
			case ProtocolInterface.SearchType.LESS_EQ:
				if (FieldData <= Value)
					return(true);
				break;
			case ProtocolInterface.SearchType.LESS:
				if (FieldData < Value)
					return(true);
				break;
			case ProtocolInterface.SearchType.GREATER_EQ:
				if (FieldData >= Value)
					return(true);
				break;
			case ProtocolInterface.SearchType.GREATER:
				if (FieldData > Value)
					return(true);
				break;
			}
			return(false);
		}
		public override byte [] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return(new byte[0]);
			byte [] output = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				// With Length 1 the output is a single byte holding the bit, so FieldData 1 gives
				// {1}.
				output[i] = (byte)((FieldData >> (Length - i - 1)) & 0x1);
			}
			return(output);
		}
		public override byte [] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return(new byte[0]);
			if (Mask == null)
				return(new byte[Length]);
			return(Mask);
		}

		public override void SetValue (byte [] Data, byte [] mask)
		{
			if (DataValid)
			{
				FieldData = 0;
				int i;
				// Only the low bit of Data[0] is read when Length is 1, so input {3} gives
				// FieldData 1.
				for (i=0; (i < Length) && (i < Data.Length); i++)
				{
					FieldData |= ((uint)(Data[i] & 0x01)) << (Length - i - 1);
				}
				Mask = new byte[System.Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID {get {return(0x7597284500010063);}}
	}
}
