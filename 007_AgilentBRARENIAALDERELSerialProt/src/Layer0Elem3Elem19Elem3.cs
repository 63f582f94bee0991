/*
 * Decodes and re-encodes a 12-bit field shown as "Byte Count", holding its value in FieldData as
 * an int. Execute passes FieldData by reference to the base-class ExecuteMain together with the
 * fixed width from ExecuteLength, and ExecuteActions then turns a zero count into 4096. Display
 * (GetVisual, GetValue), search, persistence through Save and Load under record type 191, and bit
 * rebuilding through CreateBitStream all read this same FieldData, and SetValue writes edited bits
 * back into it. The view and edit methods return an empty or null result, or do nothing, until
 * DataValid is set.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem3 : Field
	{
		/// <summary>
		/// Decoded count, declared as a signed int, so Search and the advertised range treat it as
		/// a signed value.
		/// </summary>
		protected int FieldData = 0;
		
		public Layer0Elem3Elem19Elem3(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		/// <summary>
		/// A zero count is taken as the largest count: a 12-bit read of 0x000 leaves FieldData at
		/// 4096, one past the 4095 that 12 bits can hold, and display and search then see 4096.
		/// </summary>
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// Elem 3.19.3 ******************** Byte Count
			if (FieldData == 0) 
				FieldData = 4096;		
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			// Elem 3.19.3 ******************** Byte Count
			bool Success = true;
			return Success;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			// Elem 3.19.3 ******************** Byte Count
			string Error = "";
			return Error;
		}
		/// <summary>
		/// 65535 is returned as the value ID, the same sentinel that GetValue and Search test
		/// ValueID against.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// Elem 3.19.3 ******************** Byte Count
			return 65535;
		}
		/// <summary>
		/// Fixed width of 12 bits, whatever DataLeft and DataPtr are.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			// Elem 3.19.3 ******************** Byte Count
			return 12;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(Stream packetWriter)
		{
			// Record type 191 and width 2 must stay equal to the arguments Load passes to
			// LoadGeneric, or a saved packet will not read back into this field.
			SaveGeneric(packetWriter, 191, FieldData, 2);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 191, ref FieldData, 2);
		}

		public override DataTransport GetVisual()
		{
			DataTransport	theDataTransport = new DataTransport();			// Set up the DataTransport struct.
			if (!DataValid)		// If no data then the struct will be marked as not valid.
				theDataTransport.TransportType = DataTransport.TransportTypes.NotValid;
			else	//Else fill in the fields of the struct.
			{
				// Same constant the ID property returns, one below the ID of the Requester ID
				// container.
				theDataTransport.ID			= 8473285500738863292;
				theDataTransport.Name		= "Byte Count";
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
			theFieldInformation.FieldType		= ProtocolInterface.FieldTypes.Integer;
			theFieldInformation.Variability		= ProtocolInterface.FieldVariability.ReadOnly;
			byte						theListIndex		= 0;
			// Reports at least 12 bits even when Length is smaller.
			theFieldInformation.Length					= Math.Max((ushort) Length, (ushort) 12);	theListIndex++;
			// Advertised range is -2048 to 2047, the signed span of 12 bits.
			theFieldInformation.MinValue				= (long) -Math.Pow(2, 11);
			theFieldInformation.MaxValue				= (ulong) (Math.Pow(2, 11) - 1);
			theFieldInformation.SupportedDisplayTypes	= new ProtocolInterface.DisplayTypes[] {	ProtocolInterface.DisplayTypes.Hex,
																									ProtocolInterface.DisplayTypes.Decimal, 
																									ProtocolInterface.DisplayTypes.Binary};
			return theFieldInformation;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Byte Count", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;		// Can't match if there's no data.			
			if (!(cond.Value is ulong)) return false;	// Return if the search value is not the correct type.
			
			// The search value arrives unsigned and takes its sign from cond.Sign, so a Value of 5
			// with Sign -1 compares FieldData against -5.
			long	difference = (long) (ulong) cond.Value * cond.Sign;
			switch(cond.Type)
			{
				// When the condition carries a value ID other than 65535, equality is decided by
				// matching IDs and the numeric value is ignored.
				case ProtocolInterface.SearchType.Equals: if (cond.ValueID != 65535)
															{
																if (cond.ValueID == ValueID) return true;
															}
															else
															if (FieldData == difference) return true;
															break;
				case ProtocolInterface.SearchType.LessOrEqualThan: if (FieldData <= difference) return true;break;
				case ProtocolInterface.SearchType.LessThan: if (FieldData < difference) return true;break;
				case ProtocolInterface.SearchType.GreaterOrEqualThan: if (FieldData >= difference) return true;break;
				case ProtocolInterface.SearchType.GreaterThan: if (FieldData > difference) return true;break;
			}
			
			return false;
		}
	
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			// One output byte per bit, most significant first: with Length 12 and FieldData 5
			// every entry is zero except entries 9 and 11, which hold 1.
			byte[]	theData = new byte[Length];
			for (int theBit = 0; theBit < Length; theBit++)
				theData[theBit] = (byte) ((FieldData >>  (ushort) (Length - theBit - 1)) & 1);
			return theData;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			// With no stored mask, an all-zero mask of Length bytes is returned instead of null.
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			// Edits apply only to a field that already holds decoded data.
			if (!DataValid) return;
			FieldData = 0;
			int	theIndex = 0;
			// Takes bit 0 of each input byte, packing most significant first, and stops at Length
			// or the end of Data, whichever comes first; Data {1,0,1} with Length 3 gives 5.
			for (; theIndex < Length && theIndex < Data.Length; theIndex++)
				FieldData = FieldData |= (Data[theIndex] & 1) << Length - theIndex - 1;
			// Mask is reallocated to at least Length bytes before SetValueGeneric receives the
			// number of bits actually consumed.
			Mask = new byte[Math.Max(theIndex, Length)];
			SetValueGeneric(mask, theIndex);
		}
		
		// Properties
		public override ulong ID { get { return 8473285500738863292; } }
	}
}
