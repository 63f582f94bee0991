/*
 * Describes a 16-bit numeric field labelled "Unknown" that has no condition, no check and no known
 * values. Execute decodes it into FieldData through the base class's ExecuteMain. Display, search
 * and bit-array conversion then read FieldData after checking DataValid, and Save and Load keep it
 * under type code 175.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem18Elem5Elem1 : Field
	{
		protected int		FieldData = 0;
		public Layer0Elem3Elem18Elem5Elem1(Variables theVariables) : base(theVariables)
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
		/// <summary>
		/// 0xffff marks a value that matches no known value, and this field lists none.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The width is fixed at 16 bits, whatever DataLeft is.
			return 16;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
	
		public override void Save(Stream packetWriter)
		{
			// Saved under type code 175 as 2 bytes; Load must use the same code and size for the
			// record to round-trip.
			SaveGeneric(packetWriter, 175, FieldData, 2);
		}
	
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 175, ref FieldData, 2);
		}

		public override DataTransport GetVisual()
		{
			DataTransport temp = new DataTransport();

			// Without valid data only the transport type is filled in; the ID, name and value are
			// not set.
			if (!DataValid)
				temp.TransportType = DataTransport.TransportTypes.PayloadTransport;
			else
			{
				temp.ID = 8473285500738797740;
				temp.Name = "Unknown";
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
			temp.FieldType = ProtocolInterface.FieldTypes.Numeric;
			temp.Variability = ProtocolInterface.FieldVariability.Static;
			long count = 0;
			temp.Length = (ushort)Math.Max((ushort)Length, 16);
			count++;
			// The advertised range is the signed 16-bit one, -32768 to 32767.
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
			ElementList.Add("Unknown" , this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// Applies the sign to the unsigned search value. With Sign -1 the 64-bit product
			// wraps, so a Value of 5 becomes -5 after the cast to long.
			long val = (long)((ulong)(cond.Value)*(ulong)cond.Sign);

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALS:
					// A ValueID other than 0xffff means the search names a known value, so the
					// match is made on ValueID and the numeric comparison is skipped.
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

			// Expands FieldData into one byte per bit, most significant first; with Length 16 and
			// FieldData 0x8001, only returnBits[0] and returnBits[15] are 1.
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
			// Packs the low bit of each input byte back into FieldData, first byte highest. Data
			// {1,0,1} with Length 16 gives 0xA000 and leaves count at 3; a short Data leaves the
			// remaining low bits 0, and bytes past Length are ignored.
			for (count=0; (count<Length) && (count<Data.Length);count++)
				FieldData |= ((Data[count]&0x01)<<((Length-count)-1));
			// The new mask is at least Length bytes long, even when Data supplied fewer bits.
			Mask = new byte[Math.Max(count, this.Length)];
			SetValueGeneric(mask, count);
		}
		public override ulong ID
		{
			get { return 8473285500738797740; } 
		}

	}
}
