/*
 * Describes a 16-bit "Vendor ID" field with one known value. ExecuteValue asks the helper class
 * whether FieldData equals 0x15ac and returns code 179 if so, otherwise 0xffff. GetVisual,
 * GetValue and GetFieldType attach the label "Agilent Technologies" to that code. Decoding goes
 * through ExecuteMain, and display, search and bit-array conversion check DataValid before reading
 * FieldData.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Known-value test used by ExecuteValue; TheVariables is accepted, but the result depends only
	/// on Value.
	/// </summary>
	public class Layer0Elem3Elem18Elem6Elem1Value1
	{
		public static bool Check(int Value, Variables TheVariables)
		{
			bool temp = (Value == 0x15ac);
			return temp;
		}
	}
	public class Layer0Elem3Elem18Elem6Elem1 : Field
	{
		protected int		FieldData = 0;
		public Layer0Elem3Elem18Elem6Elem1(Variables theVariables) : base(theVariables)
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
			// Returns 179 only for 0x15ac; every other value, including 0, yields 0xffff.
			if (Layer0Elem3Elem18Elem6Elem1Value1.Check(FieldData, TheVariables))
				return (179);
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
			// Type code 178 with 2 bytes, distinct from the known-value code 179; Load uses the
			// same pair.
			SaveGeneric(packetWriter, 178, FieldData, 2);
		}
	
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 178, ref FieldData, 2);
		}

		public override DataTransport GetVisual()
		{
			DataTransport temp = new DataTransport();

			if (!DataValid)
				temp.TransportType = DataTransport.TransportTypes.PayloadTransport;
			else
			{
				temp.ID = 8473285500738797743;
				temp.Name = "Vendor ID";
				temp.Description = "";
				temp.TransportType = DataTransport.TransportTypes.GroupedDataTransport;
				temp.Error = this.Error;
				temp.Value = GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
				temp.ValueDescription = "";
				// A ValueID of 179 adds the vendor label as ValueDescription; any other ValueID
				// leaves it empty.
				switch (this.ValueID)
				{
					case (179): 
						temp.ValueDescription = "Agilent Technologies";
						break;
				}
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
				case (179): 
					tempstr = "Agilent Technologies";
					break;
			}
			// For the known value, the result is the formatted number followed by the label in
			// parentheses, that is the formatted 0x15ac then "(Agilent Technologies)".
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
			// Signed 16-bit bounds: -32768 to 32767.
			temp.MinValue = (long)(-Math.Pow(2, 15));
			temp.MaxValue = (ulong)Math.Pow(2, 15) - 1;
			temp.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[1];
			// Lists 0x15ac under code 179 with the reported length so a caller can pick the vendor
			// by name; the constant here matches the one in the helper class.
			temp.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Agilent Technologies", 0x15ac, (ushort)179, temp.Length);
			temp.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] {
																					ProtocolInterface.DisplayTypes.Hexadecimal,
																					ProtocolInterface.DisplayTypes.Decimal,
																					ProtocolInterface.DisplayTypes.Binary};			
			return temp;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Vendor ID" , this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// Folds the sign into the value with wrapping 64-bit arithmetic: Sign -1 with Value 1
			// gives -1.
			long val = (long)((ulong)(cond.Value)*(ulong)cond.Sign);

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALS:
					// Searching with ValueID 179 matches whenever this field's ValueID is 179,
					// independent of val; 0xffff falls through to the numeric test.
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

			// One byte per bit, most significant first; 0x15ac begins 0,0,0,1,0,1,0,1.
			for (int count=0;count<this.Length;count++)
				returnBits[count] = (byte)((FieldData>>(ushort)((this.Length-count)-1))&0x01); 

			return returnBits;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!this.DataValid)
				return new byte[]{};
			// Returns a zero-filled mask of Length bytes when none has been stored.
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
			// Inverse of CreateBitStream: each byte's low bit becomes one bit of FieldData, first
			// byte highest, so the 16 bits of 0x15ac read back as 0x15ac.
			for (count=0; (count<Length) && (count<Data.Length);count++)
				FieldData |= ((Data[count]&0x01)<<((Length-count)-1));
			// Never shorter than Length, even if Data ran out early.
			Mask = new byte[Math.Max(count, this.Length)];
			SetValueGeneric(mask, count);
		}
		public override ulong ID
		{
			get { return 8473285500738797743; } 
		}

	}
}
