/*
 * Decodes a 3-bit field shown as "Function Number (Completer)" and ORs it into bits 0 to 2 of
 * TheVariables.CompID, which completes the value the bus and device fields began. The base class
 * drives decoding through ExecuteMain and the hooks here. The field is always present, is 3 bits
 * long and has no check. The other members store it in one byte under tag 127, format it for
 * display, search it with a signed comparison, and convert it to and from an array holding one
 * byte per bit.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Protocol_Classes;
using Error = Agilent.BRARENIA.ALDEREL.Protocol_Classes.ProtocolInterface.Error;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite    
{
	public class Layer0Elem3Elem17Elem5Elem0Elem2 : Field
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem5Elem0Elem2(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BYTE_ARRAY;
		}

		#region Function Implementation
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		// Runs after the bus and device fields. With CompID 0x1298 and function 5, the result is
		// 0x129D. The largest value, 7, fits the three bits the device shift leaves clear.
		TheVariables.CompID |= (ushort)FieldData;
		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool ret = true;
			return ret;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string ret = "";
			return ret;
		}

		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xFFFF;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 3;
		}
		#endregion

		#region Implementation Details
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(System.IO.Stream packetWriter)
		{
			// Writes one byte under tag 127. Load must use the same tag and width.
			SaveGeneric(packetWriter, 127, this.FieldData, 1);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)127, ref this.FieldData, 1);
		}
		#endregion
		
		#region PV Implementation
		public override DataTransport GetVisual()
		{
			DataTransport sub = new DataTransport();
			if (!this.DataValid)
			{
				sub.TransportType = DataTransport.TransportTypes.INVALID;
				return sub;
			}
			sub.ChildElems = null;
			sub.Description = "";
			sub.Error = this.Error;
			sub.ID = ID;
			sub.Name = "Function Number (Completer)";
			sub.TransportType = DataTransport.TransportTypes.INTERACTIVE_FIELD;
			sub.Value = GlobalFunctions.StringFromField((long)this.FieldData, Length, this.Mask, this.displayType);
			sub.ValueDescription = "";
			return sub;
		}

		public override string GetValue()
		{
			if (!DataValid)
				return null;
			string description = "";

			if (description != "")
				return (GlobalFunctions.StringFromField((long)FieldData, Length, this.Mask, this.displayType) + "(" + description + ")");
			else
				return (GlobalFunctions.StringFromField((long)FieldData, Length, this.Mask, this.displayType));
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (!DataValid)
				return null;
			return GlobalFunctions.StringFromField((long)FieldData, Length, this.Mask, dt);
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType = ProtocolInterface.FieldTypes.NUMERIC;
			fi.Variability = ProtocolInterface.FieldVariability.CONSTANT;
			fi.Length = (ushort)Math.Max(this.Length, 3);
			fi.MinValue = 0;
			// MaxValue is 2^3 - 1 = 7.
			fi.MaxValue = (ulong)System.Math.Pow(2, 3) - 1;
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BYTE_ARRAY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.NUMERIC };
			return fi;
		}
		#endregion
		
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Function Number (Completer)", this);
		}
		
		#region Searching
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
		if(!this.DataValid)
			{
				return false;
			}
			if(!(cond.Value is ulong))
			{
				return false;
			}
			// Applies cond.Sign first: value 3 with Sign -1 becomes -3, so LESS_THAN never matches
			// and GREATER_OR_EQUAL always does.
			long lvalue = (long)(ulong)cond.Value * cond.Sign;
			switch(cond.Type) 
			{
				case ProtocolInterface.SearchType.EQUALIVALENT:
					// A ValueID of 0xFFFF means the number is compared; any other ValueID is
					// matched against this field's ValueID.
					if(cond.ValueID == 0xFFFF)
					{
						if((long)(ulong)this.FieldData == lvalue)
						{
							return true;
						}
					}
					else
					{
						if(cond.ValueID == this.ValueID)
						{
							return true;
						}
					}
				break;
				case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
				{
					if((long)(ulong)this.FieldData >= lvalue)
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.GREATER_THAN:
				{
					if((long)(ulong)this.FieldData > lvalue)
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_OR_EQUAL:
				{
					if((long)(ulong)this.FieldData <= lvalue)
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_THAN:
				{
					if((long)(ulong)this.FieldData < lvalue)
					{
						return true;
					}
				};break;
			}
			return false;
		}
		#endregion
		
		/// <summary>
		/// Returns one byte per bit, most significant first, so FieldData 5 gives {1,0,1}. Returns
		/// an empty array while no data is held.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{

		if (!DataValid)
			return new byte[0];

		byte[] pl = new byte[Length];

		for (int i = 0; i < Length; i++)
		{
			pl[i] = (byte)((FieldData >> (Length - i - 1)) & 0x1);
		}

		return pl;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{

		if (!DataValid)
			return new byte[0];

		// When no mask is stored, a zeroed array of Length bytes is returned.
		if (Mask == null)
		{
			return new byte[Length];
		}
		else
		{
			return Mask;
		}
		}

		/// <summary>
		/// Reverses CreateBitStream, reading only bit 0 of each Data byte. Data {0,1} with Length 3
		/// gives 2, and the last bit, not read, stays zero. Does nothing while DataValid is false.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{

		if (!DataValid)
			return;

		FieldData = 0;
		int i = 0;
		for ( ; (i < Length) && (i < Data.Length); i++)
		{
			FieldData |= (uint)((Data[i] & 0x1) << (Length - i - 1));
		}

		// i is at most Length, so the mask always has Length bytes. SetValueGeneric fills it from
		// the i bits consumed.
		Mask = new byte[Math.Max(i, Length)];
		SetValueGeneric(mask, i);
		}

		public override ulong ID
		{
		get
		{
		return 8473285500738797692;
		}
		}
	}
}
