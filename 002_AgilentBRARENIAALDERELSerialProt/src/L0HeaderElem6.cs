/*
 * Decodes a two-bit field from packet data, maps raw value 0 to value ID 11 ("Marked Absent") and
 * raw value 1 to value ID 12 ("Marked Present But Missing"), and exposes the result for display,
 * search, saving and re-encoding. Execute passes FieldData by reference to the inherited
 * ExecuteMain, while the overrides here supply a fixed length of 2 and the value decision. The two
 * Check helpers classify the raw value and, on a match, write to the shared Variables object: they
 * set TLP_Digest_Present, and raw value 1 also adds an error entry. GetVisual and GetValue show
 * the text label only when the mask is all zero and a value ID was found; otherwise they format
 * the raw bits. CreateBitStream and SetValue convert between FieldData and one byte per bit, most
 * significant bit first.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//Auto Value 11: Return Constant
	public class	Layer0Elem6Value1
	{
		//Decide the Validity of Value
		public static bool Check(uint Value, Variables TheVariables)
		{
			// Only raw value 0 matches; any other value returns false and leaves TheVariables
			// untouched.
			bool ReturnVal = (Value == 0);
			if (ReturnVal == true)
			{
					// The flag is written only on a match, so for raw value 1 or an out-of-range
					// value its earlier state stays until the second Check runs.
					TheVariables.TLP_Digest_Present = false;
			}
			return ReturnVal;
		}
	}
	//Auto Value 12: Return Constant
	public class	Layer0Elem6Value2
	{
		//Decide the Validity of Value
		public static bool Check(uint Value, Variables TheVariables)
		{
			bool ReturnVal = (Value == 1);
			if (ReturnVal == true)
			{
				// This runs on each call that sees raw value 1, so every decision of this value
				// records the message again.
				TheVariables.ErrorVariable.Add("TLP Digest Marked Present But Missing");
				TheVariables.TLP_Digest_Present = true;
				
			}
			return ReturnVal;
		}
	}
	public class Layer0Elem6 : Field
	{
		//Protected Variables
		protected uint FieldData = 0;
		/// <summary>
		/// BINARY is the default format for GetVisual and for GetValue without arguments.
		/// </summary>
		public Layer0Elem6(Variables theVariables) : base(theVariables)
		{
			//Declare Variable Initial Values
			this.DisplayFormat = ProtocolInterface.DisplayTypes.BINARY;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			//Declare Local Variables
			bool Conditions = true;
			
			return Conditions;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			//Declare local variables
			string Error = "";
			
			return Error;
		}
		/// <summary>
		/// Value1 is tried before Value2, and each Check changes TheVariables only on a match, so
		/// at most one of them changes the shared state. For FieldData 1, Value1 fails with no
		/// effect, and Value2 records the error and returns 12. Two bits can also hold 2 or 3,
		/// which fall through to NULLUSHORT.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			//Decide Value
			if (Layer0Elem6Value1.Check(FieldData, TheVariables)== true)
				return 11;
			else if (Layer0Elem6Value2.Check(FieldData, TheVariables)== true)
				return 12;
			else
			{
				// DisableCheck suppresses only the message; the NULLUSHORT result is the same
				// either way.
				if (!DisableCheck)
					Error += "Invalid Value";
				return ProtocolInterface.NULLUSHORT;
			}
		}
		/// <summary>
		/// The length is a fixed 2 bits whatever DataLeft and DataPtr are.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			//Decide Length
			return 2;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun,false);
		}
		public override void Save(Stream packetWriter)
		{
			// Type code 10 must match the code Load passes, or saved data would not load back into
			// this field.
			SaveGeneric(packetWriter, 10, FieldData, 1);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 10, ref FieldData, 1);
		}
		public override DataTransport GetVisual()
		{
			//Declare local variables
			DataTransport Visual = new DataTransport();
			
			// Invalid data yields a bare Sphere entry with no name, ID or value.
			if (DataValid == false)
			{
				Visual.TransportType = DataTransport.TransportTypes.Sphere;
			}
			else
			{
				//Transfer Variables
				Visual.ID = 0xF569BBDD00010008u+2;
				Visual.Name = "TLP Digest";
				Visual.Description = "";
				Visual.TransportType = DataTransport.TransportTypes.Leaf;
				Visual.Error = Error;
				Visual.ValueDescription = "";
				// A value ID other than 11 or 12, such as NULLUSHORT, leaves the description
				// empty.
				switch (ValueID)
				{
					
                        case 11: // constant value
						Visual.ValueDescription = "Marked Absent";
						break;
					
                        case 12: // constant value
						Visual.ValueDescription = "Marked Present But Missing";
						break;
					
				}
				// A null mask counts as all zero.
				bool maskIsZero = true;
				if (Mask != null)
					for (int i = 0; i < Mask.Length; i++)
						maskIsZero &= (Mask[i] == 0);
				// Example: ValueID 12 with an all-zero mask shows "Marked Present But Missing";
				// the same value with any nonzero mask byte shows the formatted bits instead.
				if (maskIsZero && ValueID != ProtocolInterface.NULLUSHORT)
					Visual.Value = Visual.ValueDescription;
				else
					Visual.Value = GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat);
				// The label has already been copied into Value, so it is cleared here and not kept
				// in a second place.
				Visual.ValueDescription = "";
				Visual.ChildElems = null;
			}
			return Visual;
		}
        public override string GetValue()
        {
            // Returns null for invalid data; otherwise applies the same mask and value-ID test as
            // GetVisual.
            if (this.DataValid) {
                

                bool  maskIsZero = true;
		        if (Mask != null)
			        for (int i = 0; i < Mask.Length; i++)
				        maskIsZero &= (Mask[i] == 0);
                if ((maskIsZero)&&(this.ValueID != ProtocolInterface.NULLUSHORT))
                {
			        switch (ValueID)
			        {
					
				        case 11: // constant value
					        return "Marked Absent";
					
				        case 12: // constant value
					        return "Marked Present But Missing";

				        // Reached only when ValueID is set but is neither 11 nor 12.
				        default:
					        return GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat);
			        }
                }
		        else
			        return GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat);

            }
            else
                return null;
        }


        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            //Return String expression of the Specified Formatted value.  Used for UI Layer abstraction   
            if (this.DataValid)
            {
                // Always formats the raw bits in the requested format and ignores the value
                // labels.
                return GlobalFunctions.StringFromField(this.FieldData, Length, Mask, dt);
            }
            else
                return null;
        }
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			//Declare local variables
			ProtocolInterface.FieldInformation Information = new ProtocolInterface.FieldInformation();
			
			//Transfer Protocol Independant
			Information.FieldType = ProtocolInterface.FieldTypes.ENUMERATED;
			// Length is at least 2 even when this.Length is smaller. MaxValue works out to 2^2 - 1
			// = 3. KnownValues pair raw 0 with ID 11 and raw 1 with ID 12, matching ExecuteValue.
			Information.Variability = ProtocolInterface.FieldVariability.READ_WRITE;
			
			//Transfer Protocol Dependant
			Information.Length = (ushort)(Math.Max((ushort)(this.Length),(ushort)2));
			
			//Lower Limit = 
			Information.MinValue = ((long)0);
			//Upper Limit = 
			Information.MaxValue = ((ulong)Math.Pow(2,2) - 1);
			
			//Known Field Values = 
			Information.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[]
                                          {
                                              new ProtocolInterface.FieldInformation.KnownValueType(
                                                  "Marked Absent", 0, 11, Information.Length),
                                              new ProtocolInterface.FieldInformation.KnownValueType(
                                                  "Marked Present But Missing", 1, 12, Information.Length)
                                          };
			
			Information.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.UNSIGNED_INTEGER};
			
			//Return the constructed Field Information Table
			return Information;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("TLP Digest", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			// Invalid data never matches, and neither does a search value that is not a ulong.
			if (!DataValid)
				return false;
			
			//Is this the data type we can search for?
			if (!(cond.Value is ulong))
				return false;
			
			//Change format info
			long TValue = ((long)((ulong)cond.Value)) * cond.Sign;
			
			// TValue is the search value times Sign. Example: Value 1 with Sign -1 gives -1, so
			// GREATER_THAN matches every FieldData, because the uint is compared as a long.
			switch (cond.Type)
			{
				
				case ProtocolInterface.SearchType.EQUAL:
					// When a known value ID is given, EQUAL compares IDs rather than bits, so ID
					// 12 matches FieldData 1.
					if (cond.ValueID != ProtocolInterface.NULLUSHORT)
					{
						//This is a Known Entry
						
						//They are the same Known Entry type
						if (cond.ValueID == this.ValueID)
							return true;
					}
					else
					{
						//This is an Unknown Entry
						
						//Data's Value matches the search value
						if (this.FieldData == TValue)
							return true;
					}
					break;
				
				case ProtocolInterface.SearchType.LESS_THAN:
					//Data's value is less than searched value
					if (this.FieldData < TValue)
						return true;
					break;
				
				case ProtocolInterface.SearchType.GREATER_THAN:
					//Data's value is greater than searched value
					if (this.FieldData > TValue)
						return true;
					break;
				
				case ProtocolInterface.SearchType.GREATER_THAN_OR_EQUAL:
					//Data's value is greater than or equal to searchhed value
					if (this.FieldData >= TValue)
						return true;
					break;
				
				case ProtocolInterface.SearchType.LESS_THAN_OR_EQUAL:
					//Data's value is less than or equal to searched value
					if (this.FieldData <= TValue)
						return true;
					break;
			}
			//No conditions are matched
			return false;
		}
		/// <summary>
		/// Emits one byte per bit, most significant first. Example: FieldData 2 with Length 2 gives
		/// {1, 0}. Invalid data gives an empty array.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (this.DataValid == false)
				return new byte[0];
			byte[] Data = new byte[Length];
			for (int i = 0; i < Length; i++)
				Data[i] = (byte) (((int) (FieldData >> (int) (Length - i - 1))) & 1);
			
			return Data;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			// Returns an empty array for invalid data and an all-zero array of Length bytes when
			// no mask is set.
			if (this.DataValid == false)
				return new byte[0];
			else if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		/// <summary>
		/// Does nothing when the data is invalid. This is the inverse of CreateBitStream and reads
		/// only the low bit of each byte. A short Data array fills only the leading bits, so Data
		/// {1} with Length 2 gives FieldData 2. Because i never exceeds Length, the new Mask is
		/// always Length bytes.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid == true)
			{
				FieldData = 0;
				int i = 0;
				for (; ((i < Length) && (i < Data.Length)); i++)
					FieldData = (uint) (FieldData | (((Data[i] & 1) << (int) (Length - i - 1))));
				
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				// Must stay equal to Visual.ID in GetVisual so that display entries and lookups
				// refer to the same field.
				return 0xF569BBDD00010008u+2;
			}
		}
	}
}
