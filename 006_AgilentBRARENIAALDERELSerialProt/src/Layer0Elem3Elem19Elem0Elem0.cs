/*
 * Describes the 8-bit completer bus number. Its only action writes the decoded value into the high
 * byte of the shared CompID variable and clears the low byte. Display, search and bit-array
 * conversion check DataValid before reading FieldData, and Save and Load keep it under type code
 * 183. FieldData is unsigned here, so it is never negative.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem0Elem0 : Field
	{
		/// <summary>
		/// Unsigned, so the 8 decoded bits give 0 to 255.
		/// </summary>
		protected uint		FieldData = 0;
		public Layer0Elem3Elem19Elem0Elem0(Variables theVariables) : base(theVariables)
		{
			this.displayType = ProtocolInterface.DisplayTypes.Hexadecimal;
		}
	
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// Shifts into the upper byte of the 16-bit CompID and overwrites the whole variable:
			// FieldData 0x12 gives CompID 0x1200, dropping any earlier low byte.
			TheVariables.CompID = (ushort)((FieldData)<<(ushort)8);
		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool temp = true;
			return temp;
	}

		protected override string ExecuteCheck(long DataLeft)
		{
			string temp = "";
			return temp;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 8;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
	
		public override void Save(Stream packetWriter)
		{
			// Type code 183 with 1 byte; Load uses the same pair.
			SaveGeneric(packetWriter, 183, FieldData, 1);
		}
	
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 183, ref FieldData, 1);
		}

		public override DataTransport GetVisual()
		{
			DataTransport temp = new DataTransport();

			// Invalid data yields only a payload transport type.
			if (!DataValid)
				temp.TransportType = DataTransport.TransportTypes.PayloadTransport;
			else
			{
				temp.ID = 8473285500738797748;
				temp.Name = "Bus Number (Completer)";
				temp.Description = "";
				temp.TransportType = DataTransport.TransportTypes.GroupedDataTransport;
				temp.Error = this.Error;
				temp.Value = GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
				temp.ValueDescription = "";
				temp.ChildElems = null;
			}
			return temp;
		}
	
		public override string GetValue()
		{
			if (!DataValid) return null;
			string tempstr="";
			switch (ValueID)
			{
			}
			if (tempstr != "")
				return GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType) + "(" + tempstr + ")";
			else
				return GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (!DataValid) return null;
			return GlobalFunctions.StringFromField(FieldData,Length,Mask,dt);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation temp = new ProtocolInterface.FieldInformation();
			// Reported as a bitmap, with the unsigned range 0 to 255 below.
			temp.FieldType = ProtocolInterface.FieldTypes.Bitmap;
			temp.Variability = ProtocolInterface.FieldVariability.Static;
			long count = 0;
			temp.Length = (ushort)Math.Max((ushort)Length, 8);
			count++;
			temp.MinValue = 0;
			temp.MaxValue = (ulong)Math.Pow(2, 8) - 1;
			temp.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
																					ProtocolInterface.DisplayTypes.Hexadecimal,
																					ProtocolInterface.DisplayTypes.Decimal,
																					ProtocolInterface.DisplayTypes.Binary};			
			return temp;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Bus Number (Completer)" , this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// With Sign -1, wrapping arithmetic turns Value 4 into -4, which this unsigned field
			// always exceeds.
			long val = (long)((ulong)(cond.Value)*(ulong)cond.Sign);

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALS:
					if (cond.ValueID != 0xffff)
					{
						if (cond.ValueID == this.ValueID)
							return true;
						break;
					}
					// FieldData is widened to long before the comparison with val, so values up to
					// 255 compare as non-negative numbers.
					if (FieldData == val) return true;
					break;
				case ProtocolInterface.SearchType.EQUALSOREQUALORLESSTHAN:
					if ((FieldData <= val)) return true;
					break;
				case ProtocolInterface.SearchType.LESSTHAN:
					if ((FieldData < val)) return true;
					break;
				case ProtocolInterface.SearchType.EQUALSOREQUALORGREATERTHAN:
					if ((FieldData >= val)) return true;
					break;
				case ProtocolInterface.SearchType.GREATERTHAN:
					if ((FieldData > val)) return true;
					break;
			}
			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!this.DataValid)
				return new byte[]{};

			byte[] returnBits = new byte[this.Length];

			// One byte per bit, most significant first: FieldData 0x05 gives 0,0,0,0,0,1,0,1.
			for (int count=0;count<this.Length;count++)
				returnBits[count] = (byte)((FieldData>>(ushort)((this.Length-count)-1))&0x01); 

			return returnBits;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!this.DataValid)
				return new byte[]{};
			// Returns a zero-filled 8-byte mask when none is stored.
			if (Mask == null)
				return new byte[this.Length];
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!this.DataValid)
				return;
			FieldData=0;
			int count;
			// The 0x01u literal keeps the shift unsigned to match FieldData; Data {1,1} gives 0xC0
			// and stops count at 2, leaving the lower six bits 0.
			for (count=0; (count<Length) && (count<Data.Length);count++)
				FieldData |= ((Data[count]&0x01u)<<((Length-count)-1));
			// The mask is at least Length bytes, 8 here.
			Mask = new byte[Math.Max(count, this.Length)];
			SetValueGeneric(mask, count);
		}
		public override ulong ID
		{
			get { return 8473285500738797748; } 
		}

	}
}
