/*
 * Decodes the 8-bit field shown as "EndTag", which runs when either shared flag isTLP or isDLLP is
 * set. Two small value classes test the raw byte: 0xfd maps to value ID 205, named "END", and 0xfe
 * maps to 206, named "EDB". Any other byte yields 0xffff and the error text "Invalid Value" unless
 * checks are disabled. Save and Load use record tag 204 with a 1-byte payload. GetVisual and the
 * parameterless GetValue show the name in place of the number only when no mask entry is non-zero.
 */
using System;
using System.IO;
using Agilent.OpenAccess;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region Value classes
	/// <summary>
	/// True only for 0xfd; ExecuteValue tests this class first.
	/// </summary>
	public class Layer0Elem5Value1{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool retval = ((Value == 0xfd));
 			return retval;
		}
	}
	#endregion
	
	#region Value classes
	/// <summary>
	/// True only for 0xfe; ExecuteValue tests this class second.
	/// </summary>
	public class Layer0Elem5Value2{
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool retval = ((Value == 0xfe));
 			return retval;
		}
	}
	#endregion
	
	public class Layer0Elem5: Field
	{
		protected uint FieldData = 0;
		
		public Layer0Elem5(Variables theVariables):base(theVariables)
		{
			displayType = Agilent.BRARENIA.ALDEREL.ProtocolInterface.DisplayTypes.Signed;
			return;
		}
	
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			return;
		}
		
		protected override bool ExecuteConditions(long DataLeft) 
		{
 			bool retval=true;
 	// Runs for TLP and DLLP packets alike.
 	retval = retval && (TheVariables.isTLP || TheVariables.isDLLP);
 			return retval;
		}
	
		protected override string ExecuteCheck(long DataLeft) 
		{
	 		string retval="";
	 		
		return retval;
		}
		
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
			if(Layer0Elem5Value1.Check(FieldData, TheVariables))return 205;
			if(Layer0Elem5Value2.Check(FieldData, TheVariables))return 206;
			// The error text is appended, not replaced; with DisableCheck an unmatched byte
			// returns 0xffff with no error text.
			if (!DisableCheck)Error = Error + "Invalid Value";
			return 0xffff;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 8;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref uint dataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref dataPtr, ignoreBufferUnderrun);
		}
		
		public override void Save(Stream packetWriter)
		{
 			SaveGeneric(packetWriter, 204,FieldData, 1);
		}

		public override bool Load(Stream packetReader,  ref short type)
 		{
 			return LoadGeneric(packetReader, ref type, 204,ref FieldData, 1);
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
			data.Name = "EndTag";
			data.Description = "";
			data.TransportType = DataTransport.TransportTypes.Text;
			data.Error = Error;
			data.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			data.ValueDescription = "";
			
			// Example: the byte 0xfd with no mask shows the value "END"; the same byte with any
			// non-zero mask entry shows the formatted number instead.
			switch(ValueID)
			{
				case 205: data.ValueDescription = "END";break;
				case 206: data.ValueDescription = "EDB";break;
			}

			/* displays all '0' as the values description */
			bool zeroMask = true;
			// A null mask counts as all zero.
			if(Mask != null)
			{
				for(int t=0;t<Mask.Length;t++)
					zeroMask &= (Mask[t] == 0);
			}
			
			if( zeroMask && (ValueID != 0xffff))
			{
				data.Value = data.ValueDescription;
			}

			// Cleared so the name appears only as the value, never again as a description.
			data.ValueDescription = "";
			
			data.ChildElems = null;

			return data;
		}
					
		public override string GetValue()
		{
			if (DataValid)
			{
				bool zeroMask = true;
				if(Mask != null)
				{
					for(int t=0;t<Mask.Length;t++)
						zeroMask &= (Mask[t] == 0);
				}
			
				// A non-zero mask entry or an unmatched byte falls through to the number formatted
				// with the default Signed display type.
				if( zeroMask && (ValueID != 0xffff))
				{
					switch(ValueID)
					{
						case 205: return "END";
						case 206: return "EDB";
					}
				}

				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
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
 
 			fieldInformation.FieldType = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldTypes.ValueWithText;
			fieldInformation.Variability = Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldVariability.FlexLength;
 			long numValues=0;
 
 			fieldInformation.Length = Math.Max(Length,8);  numValues++;
 			fieldInformation.MinValue = 0; 
 			fieldInformation.MaxValue = (ulong)Math.Pow((double)2, (double)8) - 1; 
 
 			fieldInformation.KnownValues = new Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation.KnownValueType[] 
 			{
 					new Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation.KnownValueType("END",253-(byte)0,205,fieldInformation.Length)
 					,new Agilent.BRARENIA.ALDEREL.ProtocolInterface.FieldInformation.KnownValueType("EDB",254-(byte)0,206,fieldInformation.Length)
 			};
 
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
 			ElementList.Add("EndTag",this);
		}
		
		public override bool Search(Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;

			if (!(cond.Value is ulong)) return false;
			// The unsigned search value takes its sign from cond.Sign before a signed comparison:
			// value 3 with sign -1 searches for -3.
			long val = (long)((ulong)cond.Value)*cond.Sign;
		
			switch (cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact: 
					// A ValueID other than 0xffff matches by named value, so searching for ID 205
					// finds every field decoded as END.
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
				// Only the lowest bit of each input byte counts; bits past the end of Data stay
				// zero.
				FieldData |= (uint)((Data[i]&1) << (Length-i-1));
            }

			// The loop never lets i exceed Length, so the new mask has Length entries;
			// SetValueGeneric receives how many bits were taken.
			Mask = new byte[(ushort)Math.Max(i,Length)];
			SetValueGeneric(mask, i);
			return;
		}

	    public override ulong ID { get { return 0x75972845000100C8; }}
		
	}
}
