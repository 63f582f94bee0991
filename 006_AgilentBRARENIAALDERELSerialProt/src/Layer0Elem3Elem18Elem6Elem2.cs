/*
 * Describes a 32-bit "Vendor defined" field reported as an image type, with no condition, check or
 * known values. Execute decodes it through ExecuteMain into a signed int. Display, search and
 * bit-array conversion check DataValid before reading it, and Save and Load keep it under type
 * code 180.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6Elem2 : Field
	{
		/// <summary>
		/// A signed int holds all 32 bits, so a value with the top bit set is negative here.
		/// </summary>
		protected int		FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem2(Variables theVariables) : base(theVariables)
		{
			this.displayType = ProtocolInterface.DisplayTypes.Hexadecimal;
		}
	
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{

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
			// Twice the width of the other fields in the same group.
			return 32;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
	
		public override void Save(Stream packetWriter)
		{
			// Type code 180 with 4 bytes to cover the full 32 bits; Load must use the same pair.
			SaveGeneric(packetWriter, 180, FieldData, 4);
		}
	
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 180, ref FieldData, 4);
		}

		public override DataTransport GetVisual()
		{
			DataTransport temp = new DataTransport();

			// Without valid data, nothing but the payload transport type is set.
			if (!DataValid)
				temp.TransportType = DataTransport.TransportTypes.PayloadTransport;
			else
			{
				temp.ID = 8473285500738797745;
				temp.Name = "Vendor defined";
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
			// Reported as an image rather than a number, though the range below is numeric.
			temp.FieldType = ProtocolInterface.FieldTypes.Image;
			temp.Variability = ProtocolInterface.FieldVariability.Static;
			long count = 0;
			temp.Length = (ushort)Math.Max((ushort)Length, 32);
			count++;
			// Signed 32-bit bounds: -2147483648 to 2147483647.
			temp.MinValue = (long)(-Math.Pow(2, 31));
			temp.MaxValue = (ulong)Math.Pow(2, 31) - 1;
			temp.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
																					ProtocolInterface.DisplayTypes.Hexadecimal,
																					ProtocolInterface.DisplayTypes.Decimal,
																					ProtocolInterface.DisplayTypes.Binary};			
			return temp;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Vendor defined" , this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// Wrapping multiplication folds Sign into the value; Sign -1 with Value 7 gives -7.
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
					// Comparisons are signed: a field whose bits are 0x80000000 equals a search
					// for -2147483648, not 2147483648.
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

			// Because FieldData is signed, shifting right by 31 copies the sign bit, but masking
			// with 0x01 still leaves just the wanted bit; a FieldData of -1 gives 32 ones.
			for (int count=0;count<this.Length;count++)
				returnBits[count] = (byte)((FieldData>>(ushort)((this.Length-count)-1))&0x01); 

			return returnBits;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!this.DataValid)
				return new byte[]{};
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
			// Bit 31 lands in the sign position: a Data array starting with 1 followed by 31 zeros
			// gives -2147483648.
			for (count=0; (count<Length) && (count<Data.Length);count++)
				FieldData |= ((Data[count]&0x01)<<((Length-count)-1));
			Mask = new byte[Math.Max(count, this.Length)];
			SetValueGeneric(mask, count);
		}
		public override ulong ID
		{
			get { return 8473285500738797745; } 
		}

	}
}
