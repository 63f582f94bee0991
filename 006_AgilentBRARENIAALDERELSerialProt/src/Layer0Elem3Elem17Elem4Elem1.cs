/*
 * Decodes one 32-bit value from the bit stream and labels it "Address". The base class drives
 * decoding through ExecuteMain, which relies on the hooks below. The field applies only when bit 0
 * of TheVariables.Fmt is clear, is always 32 bits long, and on decode appends its formatted value
 * to the pending transaction text. The other members store it under tag 122, format it for
 * display, search it, and convert it to and from an array holding one byte per bit.
 */
using System;
using System.IO;
using Agilent.BRARENIA.ALDEREL.Protocol_Classes;
using Error = Agilent.BRARENIA.ALDEREL.Protocol_Classes.ProtocolInterface.Error;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite    
{
	public class Layer0Elem3Elem17Elem4Elem1 : Field
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem17Elem4Elem1(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.BYTE_ARRAY;
		}

		#region Function Implementation
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField((long)FieldData, Length, this.Mask, this.displayType));
		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool ret = true;
			// A set bit 0 in Fmt excludes this field: Fmt 0x2 keeps it, Fmt 0x3 drops it.
			ret &= (TheVariables.Fmt & 1) != 1;
			return ret;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string ret = "";
		// Reports any value whose two low bits are not both zero: 0x1004 passes, while 0x1006
		// gives 6 & 3 = 2 and produces the message.
		if( (FieldData & 3) != 0 ) {ret += "Address not DWORD-aligend\n";};
			return ret;
		}

		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xFFFF;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 32;
		}
		#endregion

		#region Implementation Details
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(System.IO.Stream packetWriter)
		{
			// Writes four bytes under tag 122. Load must use the same tag and width, or a saved
			// packet will not read back.
			SaveGeneric(packetWriter, 122, this.FieldData, 4);
		}

		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, (short)122, ref this.FieldData, 4);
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
			sub.Name = "Address";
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
			fi.FieldType = ProtocolInterface.FieldTypes.BIT_STREAM;
			fi.Variability = ProtocolInterface.FieldVariability.CONSTANT;
			fi.Length = (ushort)Math.Max(this.Length, 32);
			fi.MinValue = 0;
			// MaxValue is 2^32 - 1 = 4294967295, the full range of the 32-bit FieldData.
			fi.MaxValue = (ulong)System.Math.Pow(2, 32) - 1;
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BYTE_ARRAY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.NUMERIC };
			return fi;
		}
		#endregion
		
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Address", this);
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
			switch(cond.Type) 
			{
				case ProtocolInterface.SearchType.EQUALIVALENT:
					// A ValueID of 0xFFFF means the raw number is compared; any other ValueID is
					// matched against this field's ValueID instead. Unlike the narrower fields,
					// this comparison applies no Sign and stays unsigned.
					if(cond.ValueID == 0xFFFF)
					{
						if(this.FieldData == ((ulong)cond.Value))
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
					if(this.FieldData >= ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.GREATER_THAN:
				{
					if(this.FieldData > ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_OR_EQUAL:
				{
					if(this.FieldData <= ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_THAN:
				{
					if(this.FieldData < ((ulong)cond.Value))
					{
						return true;
					}
				};break;
			}
			return false;
		}
		#endregion
		
		/// <summary>
		/// Returns one byte per bit, most significant first. With Length 32 and FieldData
		/// 0x80000001, pl[0] and pl[31] are 1 and all others 0. Returns an empty array while no
		/// data is held.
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
		/// Rebuilds FieldData from bit 0 of each Data byte, with the first byte as the most
		/// significant bit. If Data is shorter than Length, the remaining low bits stay zero.
		/// Nothing changes while DataValid is false.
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

		// i never exceeds Length, so the new mask is always Length bytes long. SetValueGeneric
		// then fills it from the i bits consumed.
		Mask = new byte[Math.Max(i, Length)];
		SetValueGeneric(mask, i);
		}

		public override ulong ID
		{
		get
		{
		return 8473285500738797687;
		}
		}
	}
}
