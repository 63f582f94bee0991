/*
 * Decodes, shows, searches, stores and rebuilds a reserved field of a serial protocol packet that
 * is 4 wide, and keeps the decoded bits in FieldData. Execute hands FieldData to the base
 * ExecuteMain along with the ExecuteLength, ExecuteConditions, ExecuteCheck and ExecuteValue
 * overrides here. The other members read FieldData together with the base DataValid, Length, Mask,
 * ValueID and Error. While DataValid is false, the output members return null, false, an empty
 * array or a bare INFORMATION transport. ExecuteValue always reports 0xFFFF, the code these field
 * classes use for "no known value".
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Protocol_Packet_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
/// <summary>
///	 This class implements the Reserved field
/// </summary>
	public class Layer0Elem3Elem10 : Field
	{
		/// <summary>
		/// Holds the field's bits with the first bit as the most significant, which is the order
		/// SetValue and CreateBitStream use.
		/// </summary>
		protected uint FieldData;
		public Layer0Elem3Elem10(Variables theVariables) : base(theVariables)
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


		/// <summary>
		/// Returns an empty string when FieldData is 0. For any other content, such as 0b0100, it
		/// returns "Reserved not 0" followed by a newline.
		/// </summary>
		protected override string ExecuteCheck(long DataLeft)
		{

			string MyCheck = "";

			if(FieldData != 0) 	MyCheck = MyCheck + "Reserved not 0\n";
			return(MyCheck);

		}


		protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
		{

			return(0xFFFF);

		}

		/// <summary>
		/// The width is fixed at 4, whatever DataLeft or DataPtr are. GetFieldType treats it as
		/// bits, which gives a range of 0 to 15.
		/// </summary>
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return(4);
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false));
		}
		
		/// <summary>
		/// Save and Load pass the same type code 101 and count 1, so they stay paired.
		/// </summary>
		public override void Save(Stream packetWriter)
		{
			SaveGeneric(packetWriter, 101, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return(LoadGeneric(packetReader, ref type, (short)101, ref FieldData, 1));
		}
		public override DataTransport GetVisual()
		{
			DataTransport Transport = new DataTransport();
			if (!(DataValid))
			{
				Transport.TransportType = DataTransport.TransportTypes.INFORMATION;
				return(Transport);
			}
			Transport.ID = 0x7597284500010062;
			Transport.Name = "Reserved";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.COMMON;
			Transport.Error = Error;
			Transport.Value = GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
			Transport.ChildElems = null;
			return(Transport);
		}

		/// <summary>
		/// The switch has no cases, so ValueDesc stays empty and this always returns the plain
		/// formatted value.
		/// </summary>
		public override string GetValue()
		{
			
			string ValueDesc;

			if (!(DataValid))
				return(null);
			ValueDesc = "";
			switch (ValueID)
			{
			default:
				break;
			}
			if(ValueDesc != "") {
				return(GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType) + "(" + ValueDesc + ")");
			}

			return(GlobalFunctions.StringFromField((long)FieldData, Length, Mask, displayType));
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (!(DataValid))
				return(null);
			// Formats with the display type the caller passes rather than the stored displayType.
			return (GlobalFunctions.StringFromField(FieldData, Length, Mask, dt));
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation Info = new ProtocolInterface.FieldInformation();
			long KnownValueCounter = 0;

			Info.FieldType = ProtocolInterface.FieldTypes.INTEGER;
			Info.Variability = ProtocolInterface.FieldVariability.CONST;
			Info.Length = (ushort)System.Math.Max(Length, 4);
			KnownValueCounter++;
			Info.MinValue = 0;
			Info.MaxValue = (ulong)System.Math.Pow(2, 4) - 1;
			Info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]{ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.ALPHA, ProtocolInterface.DisplayTypes.BINARY};
			return(Info);
		}
		public override void FillElementList (ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved",this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return(false);
			if (!(cond.Value is UInt64))
				return(false);
			// The unsigned search value is given cond.Sign before comparing. For example, Value 3
			// with Sign -1 becomes -3, so GREATER then matches any FieldData.
			long Value = (long)(ulong)cond.Value * cond.Sign;

			switch (cond.Type)
			{
			case ProtocolInterface.SearchType.SPECIFIC:
				// A condition that carries a known-value code compares codes. With 0xFFFF it
				// compares the raw FieldData to Value instead.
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
			// Writes one output byte per bit, most significant first: FieldData 0b1010 with Length
			// 4 gives {1,0,1,0}.
			byte [] output = new byte[Length];

			for (int i = 0; i < Length; i++)
			{
				output[i] = (byte)((FieldData >> (Length - i - 1)) & 0x1);
			}
			return(output);
		}
		public override byte [] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return(new byte[0]);
			// With no stored mask, returns an all-zero array of Length bytes.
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
				// Takes only the lowest bit of each input byte, most significant first, and stops
				// at Length or at the end of Data. With Length 4, {1,0,1,1} gives 0b1011 = 11, and
				// the two bytes {1,1} fill only the top bits, giving 0b1100 = 12.
				for (i=0; (i < Length) && (i < Data.Length); i++)
				{
					FieldData |= ((uint)(Data[i] & 0x01)) << (Length - i - 1);
				}
				// i never exceeds Length, so the new mask has Length bytes. SetValueGeneric then
				// receives how many input bytes were used.
				Mask = new byte[System.Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID {get {return(0x7597284500010062);}}
	}
}
