/*
 * Decodes and stores the 32-bit field shown as "ECRC", which runs only when the shared Digest flag
 * is set and has no named values. Execute hands the int storage to the base ExecuteMain, and Save
 * and Load pass record tag 202 with a 4-byte payload. GetVisual, GetValue, Search,
 * CreateBitStream, GetMask and SetValue use the value only while DataValid holds. CreateBitStream
 * and SetValue convert between the stored int and an array of one byte per bit, most significant
 * bit first.
 */
using System;
using System.IO;
using Agilent.OpenAccess;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem22: Field
	{
		/// <summary>
		/// Signed storage: a value with bit 31 set reads as negative in Search, matching the signed
		/// range GetFieldType reports.
		/// </summary>
		protected int FieldData = 0;
		
		public Layer0Elem3Elem22(Variables theVariables):base(theVariables)
		{
			displayType = Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes.Default;
			return;
		}
	
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			return;
		}
		
		protected override bool ExecuteConditions(long DataLeft) 
		{
 			bool retval=true;
 	retval = retval && TheVariables.Digest;
 			return retval;
		}
	
		protected override string ExecuteCheck(long DataLeft) 
		{
	 		string retval="";
	 		
		return retval;
		}
		
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
			// 0xffff means no named value matched; this field defines none.
			return 0xffff;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 32;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint dataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref dataPtr, ignoreBufferUnderrun);
		}
		
		public override void Save(Stream packetWriter)
		{
 			SaveGeneric(packetWriter, 202,FieldData, 4);
		}

		public override bool Load(Stream packetReader,  ref short type)
 		{
 			return LoadGeneric(packetReader, ref type, 202,ref FieldData, 4);
 		}
		
		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
			{
				data.TransportType = DataTransport.TransportTypes.Invalid;
				return data;
			}

			data.ID = ID;
			data.Name = "ECRC";
			data.Description = "";
			data.TransportType = DataTransport.TransportTypes.Text;
			data.Error = Error;
			data.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			data.ValueDescription = "";
			data.ChildElems = null;

			return data;
		}
					
		public override string GetValue()
		{
			if (DataValid)
			{
				string descr = "";
				if (descr != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + descr + ")";
				else return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			else return null;
		}

		public override string GetValue(Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			else
				return null;
		}

 		public override Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation GetFieldType()
 		{
 			Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation fieldInformation = new Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation();
  			fieldInformation.FieldType = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldTypes.Field;
			fieldInformation.Variability = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldVariability.FlexLength;
 			long numValues=0;
 
 			// The range is that of a signed 32-bit value, -2147483648 to 2147483647.
 			fieldInformation.Length = Math.Max(Length,32);  numValues++;
 			fieldInformation.MinValue = (long)-Math.Pow((double)2, (double)32 - 1); 
 			fieldInformation.MaxValue = (ulong)Math.Pow((double)2, (double)32 - 1) - 1; 
 
 			fieldInformation.SupportedDisplayTypes = new Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes[]
 			{
 					Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes.Default
 					,Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes.Unsigned
 					,Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes.Signed
 			};
			return fieldInformation;
		}
		
		public override void FillElementList(ObjectHashTable ElementList)
		{
 			ElementList.Add("ECRC",this);
		}
		
		public override bool Search(Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// The unsigned search value takes its sign from cond.Sign: value 5 with sign -1
			// searches for -5.
			long val = (long)((ulong)cond.Value)*cond.Sign;
		
			switch (cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact: 
					// A ValueID other than 0xffff compares named-value IDs instead of the number
					// itself.
					if (cond.ValueID != 0xffff) 
					{
						if (cond.ValueID == ValueID) return true;
					}
					else 
					{
						if (((long)FieldData) == val) return true;
					}
					break;
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.LessEqual:
					if (((long)FieldData) <= val) return true;
					break;
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Less:
					if (((long)FieldData) < val) return true;
					break;
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.GreaterEqual:
					if (((long)FieldData) >= val) return true;
					break;
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Greater:
					if (((long)FieldData) > val) return true;
					break;
			}
			return false;
		}
		
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			
			byte[] pattern;
            int patternLen;

			patternLen=(int)Length;
			pattern=new byte[patternLen];
			for(int i=0;i<patternLen;i++)
				pattern[i] = (byte)((FieldData>>(Length-i-1))&1);

			return pattern;
		}
		
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			
			// Without a stored mask, an all-zero mask of Length entries is returned.
			if (Mask == null) return new byte[Length];
			return Mask;
		}
		
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!DataValid) return;
			
			FieldData = 0;
			int i = 0;
			for (; i < Length && i < Data.Length; i++)
            {
				// Only the lowest bit of each input byte counts; input shorter than Length leaves
				// the remaining low-order bits zero.
				FieldData |= (Data[i]&1) << (Length-i-1);
            }

			// The loop never lets i exceed Length, so the new mask has Length entries;
			// SetValueGeneric receives how many bits were taken.
			Mask = new byte[(ushort)Math.Max(i,Length)];
			SetValueGeneric(mask, i);
			return;
		}

	    public override ulong ID { get { return 0x75972845000100C6; }}
		
	}
}
