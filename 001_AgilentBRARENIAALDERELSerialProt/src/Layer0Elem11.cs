/*
 * Decodes a one-bit flag shown as TLP Nullified. Parsing runs through ExecuteMain into FieldData.
 * ExecuteValue then turns the result into value ID 0x21 (Disabled) or 0x22 (Enabled) using the
 * Layer0Elem11Value1 and Layer0Elem11Value2 checks, or 0xffff if neither matches. Display, search
 * and bit conversion follow those IDs, and FieldData is saved under variable ID 0x20.
 */
using System.IO;
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem11: Field
	{
		protected uint FieldData = 0;

		public Layer0Elem11(Variables theVariables)
			: base(theVariables)
		{
			this.DisplayFormat = ProtocolInterface.DisplayTypes.Hex;
		}

		protected  override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}

		protected override bool ExecuteConditions(int DataLeft)
		{
			bool TEMPReturn;
			bool Conditions = true;
			TEMPReturn = Conditions;
			return TEMPReturn;
		}

		protected override string ExecuteCheck(int DataLeft)
		{
			string TEMPReturn;
			string Error = "";
			TEMPReturn = Error;
			return TEMPReturn;
		}

		/// <summary>
		/// The else-if chain stops at the first matching check, so Layer0Elem11Value2 runs only if
		/// Value1 fails. If neither matches, 0xffff is returned and "Invalid Value" is appended to
		/// Error unless DisableCheck is set.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			ushort TheValueID;
			TheValueID = 0xffff;

			if(Layer0Elem11Value1.Check(this.FieldData, this.TheVariables))
			{
				TheValueID = 0x21;
			}
			else if(Layer0Elem11Value2.Check(this.FieldData, this.TheVariables))
			{
				TheValueID = 0x22;
			}
			else if(!DisableCheck)
			{
				Error += "Invalid Value";
			}

			return TheValueID;
		}



		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 1;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(Stream packetWriter)
		{
			SaveGeneric(packetWriter, 0x20, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x20, ref FieldData, 1);
		}

		/// <summary>
		/// Invalid data yields only the Invalid transport type and returns at once. Otherwise the
		/// node carries the same ID literal as the ID property.
		/// </summary>
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();
			if(!DataValid)
			{
				dt.TransportType = DataTransport.TransportTypes.Invalid;
				return dt;
			}
			dt.ID = 0xD60C079300010020;
			dt.Name = "TLP Nullified";
			dt.Description = "";
			dt.TransportType = DataTransport.TransportTypes.Object;

			dt.Error = Error;
			dt.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
			dt.ValueDescription = "";
			switch(ValueID)
			{
				case 0x21:
					dt.ValueDescription = "Disabled";
					break;
				case 0x22:
					dt.ValueDescription = "Enabled";
					break;
			}

			// ZeroMask is true for a null Mask or one made only of zeros. Only then, and only with
			// a known ID, is the number replaced by Disabled or Enabled.
			bool ZeroMask = true;
			if (Mask != null)
			{
				for (int i = 0; i < Mask.Length; i++)
					ZeroMask = ZeroMask && (Mask[i] == 0);
			}

			if (ZeroMask && ValueID != 0xffff) // No mask means that all bits are valid
				dt.Value = dt.ValueDescription;

			dt.ValueDescription = "";

			dt.ChildElems = null;
			
			return dt;
		}

		/// <summary>
		/// Applies the same substitution as GetVisual: ID 0x22 with Mask {0} returns "Enabled",
		/// while a non-zero mask entry or ID 0xffff gives the formatted number.
		/// </summary>
		public override string GetValue()
		{
			if(!DataValid)
				return null;
			
			
			bool ZeroMask = true;
			if (Mask != null)
			{
				for (int i = 0; i < Mask.Length; i++)
					ZeroMask = ZeroMask && (Mask[i] == 0);
			}
			if (ZeroMask && ValueID != 0xffff) // No mask means that all bits are valid
			{
				switch(ValueID)
				{
					case 0x21:
						return "Disabled";
					case 0x22:
						return "Enabled";
				}
			}
			return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);

		}
		
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(!DataValid)
				return null;
  			return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
		}

		/// <summary>
		/// Range is 0 to 2^1 - 1 = 1. Raw 0 is listed as Disabled with ID 0x21 and raw 1 as Enabled
		/// with ID 0x22.
		/// </summary>
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();

			fi.FieldType = ProtocolInterface.FieldTypes.UnsignedInt;
			fi.Variability = ProtocolInterface.FieldVariability.Constant;

			int i = 0;
			fi.Length = (ushort)Math.Max(Length, 1);
			i++;
			fi.MinValue = 0;
			fi.MaxValue = ((ulong)Math.Pow(2, 1)) - 1;

			fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
			fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Disabled", 0, 0x21, fi.Length);
			fi.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Enabled", 1, 0x22, fi.Length);

			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.Hex, ProtocolInterface.DisplayTypes.Bin, ProtocolInterface.DisplayTypes.Dec };

			return fi;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("TLP Nullified", this);
		}
		
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid) return false;
			if(!(cond.Value is ulong)) return false;

			// Value 2 with Sign -1 becomes -2, so a GreaterThan search matches any FieldData. The
			// uint FieldData is widened to long for each comparison.
			long value = (long)(ulong)cond.Value * cond.Sign;

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo: 	
					// A known ID compares value IDs; 0xffff compares the raw value instead.
					if(cond.ValueID != 0xffff) {if(cond.ValueID == this.ValueID) return true;}
					else if(this.FieldData == value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqualTo: 
					if(this.FieldData >= value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan: 
					if(this.FieldData > value) return true;
					break;
				case ProtocolInterface.SearchType.LessEqualTo: 
					if(this.FieldData <= value) return true;
					break;
				case ProtocolInterface.SearchType.LessThan: 
					if(this.FieldData < value) return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// Produces one byte per bit, most significant first: FieldData 1 with Length 1 gives {1}.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid)
				return new byte[0];

			byte[] bitstream = new byte[Length];
			for(int i = 0; i < Length; i++)
			{
				bitstream[i] = (byte)((this.FieldData >> (Length - i - 1))&0x01);
			}
			
			return bitstream;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			else if(Mask == null)
				return new byte[Length];
			else
				return Mask;
		}

		/// <summary>
		/// Packs the low bit of each Data byte, most significant first, for at most Length bytes:
		/// Data {2} with Length 1 gives FieldData 0. Without valid data nothing changes.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(!DataValid)
				return;
			FieldData = 0;
			int datasize = 0;
			for(; datasize < Length && datasize < Data.Length ; datasize++)
				FieldData |= (uint)(Data[datasize]&1) << (Length - datasize - 1);
			Mask = new byte[Math.Max(datasize, Length)];
			SetValueGeneric(mask, datasize);
		}

		public override ulong ID { get { return 0xD60C079300010020; } }

	}
}
