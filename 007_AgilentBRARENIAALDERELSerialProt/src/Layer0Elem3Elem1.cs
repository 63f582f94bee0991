/*
 * Decodes a one-bit reserved field from packet data, reports any nonzero value as an error, and
 * exposes the bit for display, search, save/load and re-encoding. Execute hands FieldData to the
 * base class's ExecuteMain to be filled. GetVisual, GetValue, Search, CreateBitStream and GetMask
 * then read FieldData. While DataValid is false they report invalid, null, false or empty results.
 * SetValue writes FieldData back from input that holds one byte per bit.
 */
using System;
using System.IO;

using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem1.
	/// </summary>
	public class Layer0Elem3Elem1 : Field
	{
		/// <summary>
		/// Raw value of the field, right-aligned. CreateBitStream and SetValue treat its lowest
		/// Length bits as the field.
		/// </summary>
		protected uint FieldData = 0;

		public Layer0Elem3Elem1(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.HEX;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool bValue = true;
			return bValue;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string Error= "";
			// Any nonzero FieldData adds the error text. An empty string means the check passed.
			if (FieldData!=0) Error += "Reserved not 0\n";
			return Error;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// This field has no symbolic values, so it always returns 0xffff, the "no known value"
			// ID that GetValue and Search compare against.
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft,int DataPtr)
		{
			return 1;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// FieldData is passed by reference so that ExecuteMain stores the decoded bits
			// directly in this field.
			return ExecuteMain(ref FieldData, Data, mask,ref DataPtr,ignoreBufferUnderrun,false);
		}
		public override void Save(Stream packetWriter)
		{
			// Save and Load must use the same record type 0x41 so that a record written here is
			// recognised when it is read back.
			SaveGeneric(packetWriter, 0x41, FieldData, 1);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x41, ref FieldData, 1);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual = new DataTransport();
			// An invalid field yields a visual that carries only the INVALID transport type, with
			// no name or value.
			if(!DataValid)
				visual.TransportType = DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID = ID;
				visual.Name = "Reserved";
				visual.Description = "";
				visual.TransportType = DataTransport.TransportTypes.STR;
				visual.Error = Error;
				// StringFromField formats the raw bits using the current Length, Mask and
				// displayType, which the constructor sets to HEX.
				visual.Value = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, displayType);
				visual.ValueDescription = "";
				visual.ChildElems = null;
			}
			return visual;
		}
		public override string GetValue()
		{
			if (DataValid)
			{
				string Child = "";
				// Child stays empty, so the plain formatted value is always the one returned.
				if (ValueID!=0xffff)
				{
				}

				if (Child!="")
					return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, displayType)+"("+Child+")";
				else
					return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, displayType);
			}
			else
			{
				return null;
			}
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
			{
				return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, dt);
			}
			else
			{
				return null;
			}
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation Info = new ProtocolInterface.FieldInformation();
			Info.FieldType = ProtocolInterface.FieldTypes.HEX;
			Info.Variability = ProtocolInterface.FieldVariability.STATIC;
			
			int q = 0;
			// Length is clamped to at least 1, so the reported width is never 0. MaxValue is 2^1-1
			// = 1, the largest one-bit value.
			Info.Length = (ushort) Math.Max(Length,1) ; q++;
			Info.MinValue = 0;
			Info.MaxValue = (ulong) Math.Pow(2,1)-1;
			

			Info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.SYMBOLIC,ProtocolInterface.DisplayTypes.BIN,ProtocolInterface.DisplayTypes.HEX};
			return Info;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{    
			ElementList.Add("Reserved",this);
  
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;
			// The unsigned search value is multiplied by cond.Sign and then compared as a long.
			// For example, Value 1 with Sign -1 gives val -1, so GREATER matches both 0 and 1.
			long val = ((long) (ulong) cond.Value)*cond.Sign;

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALITY: 
					// When the condition names a symbolic value, equality compares ValueIDs
					// instead of raw numbers.
					if (cond.ValueID!=0xffff)
					{
						if (cond.ValueID==ValueID) return true;
					}
					else
					{
						if ((long) FieldData==val) return true;
					}
					break;
				case ProtocolInterface.SearchType.GMOREQUAL:
					if ((long) FieldData>=val) return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if ((long) FieldData>val) return true;
					break;
				case ProtocolInterface.SearchType.LMOREQUAL:
					if ((long) FieldData<=val) return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if ((long) FieldData<val) return true;
					break;
			}

			// Search types not listed above, and comparisons that fail, fall through to false.
			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid) return new byte[0];
			byte[] array = new byte[Length];
			// Emits one byte per bit, most significant bit first. The shift amount is Length-i-1
			// because subtraction binds tighter than >>. With Length 1 and FieldData 1, the result
			// is {1}.
			for(int i=0 ; i<Length ; ++i)
				array[i] = (byte)((FieldData>>Length-i-1) & 0x1);
			return array;
		}
  
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid) return new byte[0];
			// If no mask was stored, an all-zero array of Length bytes is returned.
			if (Mask == null) return new byte[Length];
			return Mask; 
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				int i;
				// Takes bit 0 of each input byte, with the first byte as the most significant bit.
				// Copying stops at Length or at the end of Data, whichever comes first.
				for(i=0; i<Length && i<Data.Length; ++i)
					FieldData |= (uint)(Data[i]&0x1) << Length-i-1;
				// i never exceeds Length, so the new Mask is always Length bytes. SetValueGeneric
				// then receives the caller's mask and the number of bits that were copied.
				Mask = new byte[Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}

		/// <summary>
		/// Fixed identifier, which GetVisual copies into the visual.
		/// </summary>
		public override ulong ID {get{return 0x759728450002003F;}}
	    
	}
}
