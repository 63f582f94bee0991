/*
 * Describes a 16-bit "Reserved" field decoded through the base class's ExecuteMain. It is excluded
 * when the shared RoutingType equals 2, and it reports "Reserved not null" when its value is
 * non-zero. Display, search and bit-array conversion read FieldData after checking DataValid, and
 * Save and Load keep it under type code 177.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem6Elem0 : Field
	{
		protected int		FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem0(Variables theVariables) : base(theVariables)
		{
			this.displayType = ProtocolInterface.DisplayTypes.Hexadecimal;
		}
	
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{

		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool temp = true;
			// The condition becomes false exactly when RoutingType is 2, the same value under
			// which the sibling group at index 5 of the parent is decoded.
			temp &= !(TheVariables.RoutingType == 2);
			return temp;
	}

		protected override string ExecuteCheck(long DataLeft)
		{
			string temp = "";
			// Any non-zero value, such as 0x0001, adds the warning line; a zero value leaves the
			// returned check text empty.
			if (FieldData != 0)
				temp += "Reserved not null\n";
			return temp;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 16;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
	
		public override void Save(Stream packetWriter)
		{
			// Type code 177 with 2 bytes; LoadGeneric below must name the same pair.
			SaveGeneric(packetWriter, 177, FieldData, 2);
		}
	
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 177, ref FieldData, 2);
		}

		public override DataTransport GetVisual()
		{
			DataTransport temp = new DataTransport();

			// Invalid data yields a bare payload transport with no name or value set.
			if (!DataValid)
				temp.TransportType = DataTransport.TransportTypes.PayloadTransport;
			else
			{
				temp.ID = 8473285500738797742;
				temp.Name = "Reserved";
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
			// No known values are defined, so tempstr stays empty and only the formatted number is
			// returned.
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
			temp.FieldType = ProtocolInterface.FieldTypes.Numeric;
			temp.Variability = ProtocolInterface.FieldVariability.Static;
			long count = 0;
			temp.Length = (ushort)Math.Max((ushort)Length, 16);
			count++;
			// Signed 16-bit range: -32768 to 32767.
			temp.MinValue = (long)(-Math.Pow(2, 15));
			temp.MaxValue = (ulong)Math.Pow(2, 15) - 1;
			temp.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
																					ProtocolInterface.DisplayTypes.Hexadecimal,
																					ProtocolInterface.DisplayTypes.Decimal,
																					ProtocolInterface.DisplayTypes.Binary};			
			return temp;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Reserved" , this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// The sign is folded into the unsigned value with wrapping arithmetic, so Sign -1 with
			// Value 3 compares against -3.
			long val = (long)((ulong)(cond.Value)*(ulong)cond.Sign);

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALS:
					// A named known value short-circuits to a ValueID comparison; 0xffff means the
					// numbers are compared instead.
					if (cond.ValueID != 0xffff)
					{
						if (cond.ValueID == this.ValueID)
							return true;
						break;
					}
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

			// One output byte per bit, most significant first: FieldData 0x0003 with Length 16
			// gives fourteen zeros followed by 1, 1.
			for (int count=0;count<this.Length;count++)
				returnBits[count] = (byte)((FieldData>>(ushort)((this.Length-count)-1))&0x01); 

			return returnBits;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!this.DataValid)
				return new byte[]{};
			// With no stored mask, an all-zero mask of Length bytes is returned.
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
			// Rebuilds FieldData from the low bit of each byte, first byte highest; a Data array
			// of 20 bytes still stops at Length 16.
			for (count=0; (count<Length) && (count<Data.Length);count++)
				FieldData |= ((Data[count]&0x01)<<((Length-count)-1));
			// Sized to max(count, Length), so it is never shorter than the field.
			Mask = new byte[Math.Max(count, this.Length)];
			SetValueGeneric(mask, count);
		}
		public override ulong ID
		{
			get { return 8473285500738797742; } 
		}

	}
}
