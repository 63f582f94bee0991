/*
 * Decodes the 8-bit "Bus Number (Requester)" field into FieldData and, when its actions run,
 * starts the shared TheVariables.ReqID by placing that number in the high byte. The Device Number
 * and Function Number fields then OR their bits into the same ReqID. The Requester ID container
 * runs the three fields in order and copies ReqID into its own data, so this field has to execute
 * first. The other methods serve FieldData for display, search, persistence under record type 193
 * and bit-level editing, each returning empty or null, or doing nothing, until DataValid is set.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem4Elem0 : Field
	{
		protected uint FieldData = 0;
		
		public Layer0Elem3Elem19Elem4Elem0(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// Elem 3.19.4.0  ******************** Bus Number
			TheVariables.ReqID		= (ushort)(FieldData << 8);
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			// Elem 3.19.4.0  ******************** Bus Number
			bool Success = true;
			return Success;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			// Elem 3.19.4.0  ******************** Bus Number
			string Error = "";
			return Error;
		}
		/// <summary>
		/// 65535 is the value ID sentinel that Search checks cond.ValueID against.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// Elem 3.19.4.0  ******************** Bus Number
			return 65535;
		}
		/// <summary>
		/// Fixed width of 8 bits, so shifting by 8 in ExecuteActions fills exactly the high byte of
		/// the 16-bit ReqID.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// Elem 3.19.4.0  ******************** Bus Number
			return 8;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(Stream packetWriter)
		{
			// Record type 193 and width 1 must stay equal to the values Load passes to LoadGeneric
			// so the field reads back.
			SaveGeneric(packetWriter, 193, FieldData, 1);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 193, ref FieldData, 1);
		}

		public override DataTransport GetVisual()
		{
			DataTransport	theDataTransport = new DataTransport();			// Set up the DataTransport struct.
			if (!DataValid)		// If no data then the struct will be marked as not valid.
				theDataTransport.TransportType = DataTransport.TransportTypes.NotValid;
			else	//Else fill in the fields of the struct.
			{
				// Matches the ID property and is one above the ID of the Requester ID container.
				theDataTransport.ID			= 8473285500738863294;
				theDataTransport.Name		= "Bus Number (Requester)";
				theDataTransport.Description= "";
				theDataTransport.TransportType = DataTransport.TransportTypes.Single;
				theDataTransport.Error		= Error;
				theDataTransport.Value		= GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				theDataTransport.ValueDescription = "";
				theDataTransport.ChildElems = null;
			}
			
			return theDataTransport;
		}
		
		public override string GetValue()
		{
			if (DataValid)
			{
				string	theDesc = "";
				if (ValueID != 65535) {}
				if (theDesc != "")
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + theDesc + ")";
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
			ProtocolInterface.FieldInformation	theFieldInformation = new ProtocolInterface.FieldInformation();
			theFieldInformation.FieldType		= ProtocolInterface.FieldTypes.Unsigned;
			theFieldInformation.Variability		= ProtocolInterface.FieldVariability.ReadOnly;
			byte						theListIndex		= 0;
			// Reported length is at least 8 bits.
			theFieldInformation.Length					= Math.Max((ushort) Length, (ushort) 8);	theListIndex++;
			theFieldInformation.MinValue				= 0;
			// 2^8 - 1 gives the largest value, 255.
			theFieldInformation.MaxValue				= (ulong) (Math.Pow(2, 8) - 1);
			theFieldInformation.SupportedDisplayTypes	= new ProtocolInterface.DisplayTypes[] {	ProtocolInterface.DisplayTypes.Hex,
																									ProtocolInterface.DisplayTypes.Decimal, 
																									ProtocolInterface.DisplayTypes.Binary};
			return theFieldInformation;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Bus Number (Requester)", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;		// Can't match if there's no data.			
			if (!(cond.Value is ulong)) return false;	// Return if the search value is not the correct type.
			
			// Sign comes from cond.Sign, and FieldData is widened to long in each comparison below
			// so it can be compared with a negative target.
			long	difference = (long) (ulong) cond.Value * cond.Sign;
			switch(cond.Type)
			{
				// A value ID other than 65535 switches equality to comparing IDs instead of
				// numbers.
				case ProtocolInterface.SearchType.Equals: if (cond.ValueID != 65535)
															{
																if (cond.ValueID == ValueID) return true;
															}
															else
																if ((long) FieldData == difference) return true;
															break;
				case ProtocolInterface.SearchType.LessOrEqualThan: if ((long) FieldData <= difference) return true;break;
				case ProtocolInterface.SearchType.LessThan: if ((long) FieldData < difference) return true;break;
				case ProtocolInterface.SearchType.GreaterOrEqualThan: if ((long) FieldData >= difference) return true;break;
				case ProtocolInterface.SearchType.GreaterThan: if ((long) FieldData > difference) return true;break;
			}
			
			return false;
		}
	
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			// One output byte per bit, most significant first; FieldData 0x03 yields
			// {0,0,0,0,0,0,1,1}.
			byte[]	theData = new byte[Length];
			for (int theBit = 0; theBit < Length; theBit++)
				theData[theBit] = (byte) ((FieldData >>  (ushort) (Length - theBit - 1)) & 1);
			return theData;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			// With no stored mask, an all-zero mask of Length bytes is returned.
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			// Does nothing unless a value was decoded before.
			if (!DataValid) return;
			FieldData = 0;
			int	theIndex = 0;
			// Reads bit 0 of each input byte, packing most significant first up to Length or
			// Data.Length; shorter Data leaves the low bits zero, so {1} with Length 8 gives 0x80.
			for (; theIndex < Length && theIndex < Data.Length; theIndex++)
				FieldData = FieldData |= (uint) ((Data[theIndex] & 1) << Length - theIndex - 1);
			// Mask is sized to at least Length before SetValueGeneric receives the number of bits
			// consumed.
			Mask = new byte[Math.Max(theIndex, Length)];
			SetValueGeneric(mask, theIndex);
		}
		
		// Properties
		public override ulong ID { get { return 8473285500738863294; } }
	}
}
