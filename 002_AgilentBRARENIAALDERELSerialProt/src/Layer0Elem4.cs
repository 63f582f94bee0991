using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Tag field of the layer-0 header, 8 bits, shown in binary by default. It has no known values,
	/// so ValueID never names an entry.
	/// </summary>
	public class Layer0Elem4 : Field
	{
		//Protected Variables
		protected int FieldData = 0;
		public Layer0Elem4(Variables theVariables) : base(theVariables)
		{
			//Declare Variable Initial Values
			this.DisplayFormat = ProtocolInterface.DisplayTypes.BINARY;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		/// <summary>
		/// The field is decoded only when TheVariables.AutomaticTag is false.
		/// </summary>
		protected override bool ExecuteConditions(int DataLeft)
		{
			//Declare Local Variables
			bool Conditions = true;
			
			//Run Conditions
                Conditions &= !TheVariables.AutomaticTag;
			return Conditions;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			//Declare local variables
			string Error = "";
			
			return Error;
		}
		/// <summary>
		/// There are no known values for the Tag, so it always reports NULLUSHORT and never adds an
		/// error.
		/// </summary>
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			//Decide Value
			return ProtocolInterface.NULLUSHORT;
		}
		/// <summary>
		/// The width is fixed at 8 bits, whatever data is left.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			//Decide Length
			return 8;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
                return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(Stream packetWriter)
		{
			// Type code 8 and size 4 must match the values used in Load, or saved packets will not
			// read back into this field.
			SaveGeneric(packetWriter, 8, FieldData, 4);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 8, ref FieldData, 4);
		}
		public override DataTransport GetVisual()
		{
			//Declare local variables
			DataTransport Visual = new DataTransport();
			
			if (DataValid == false)
			{
				Visual.TransportType = DataTransport.TransportTypes.Sphere;
			}
			else
			{
				//Transfer Variables
				Visual.ID = 0xF569BBDD00010008u;
				Visual.Name = "Tag";
				Visual.Description = "";
				Visual.TransportType = DataTransport.TransportTypes.Leaf;
				Visual.Error = Error;
				Visual.Value = GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat);
				Visual.ValueDescription = "";
				Visual.ChildElems = null;
			}
			return Visual;
		}
        public override string GetValue()
        {
            if (this.DataValid) {
                string valueDescription = "";
                if (valueDescription == "")
                {
                    return GlobalFunctions.StringFromField(this.FieldData,Length,Mask,DisplayFormat);
                }
                else
                {
                    return (GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat)+ "(" + valueDescription + ")");
                }
            }
            else
                return null;
        }


        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            //Return String expression of the Specified Formatted value.  Used for UI Layer abstraction   
            if (this.DataValid)
            {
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
			Information.FieldType = ProtocolInterface.FieldTypes.INTEGER;
			Information.Variability = ProtocolInterface.FieldVariability.READ_WRITE;
			
			//Transfer Protocol Dependant
			Information.Length = (ushort)(Math.Max((ushort)(this.Length),(ushort)8));
			
			// Unsigned range for 8 bits: 0 to 2^8-1, which is 0 to 255.
			Information.MinValue = 0;
			Information.MaxValue = (ulong)Math.Pow(2,8) - 1;
			
			Information.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.UNSIGNED_INTEGER };
			
			//Return the constructed Field Information Table
			return Information;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Tag", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			
			//Is this the data type we can search for?
			if (!(cond.Value is ulong))
				return false;
			
			//Change format info
			long TValue = ((long)((ulong)cond.Value)) * cond.Sign;
			
			switch (cond.Type)
			{
				
				case ProtocolInterface.SearchType.EQUAL:
					// A search for a known entry compares ValueIDs rather than raw bits.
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
		/// One byte per bit, most significant bit first. With Length 8, 0xA5 gives 1,0,1,0,0,1,0,1.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (this.DataValid == false)
				return new byte[0];
			// Length comes from the base class, which may differ from the 8 returned by
			// ExecuteLength.
			byte[] Data = new byte[Length];
			for (int i = 0; i < Length; i++)
				Data[i] = (byte) (((int) (FieldData >> (int) (Length - i - 1))) & 1);
			
			return Data;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (this.DataValid == false)
				return new byte[0];
			else if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		/// <summary>
		/// This reverses CreateBitStream: only bit 0 of each byte is used, and the first byte
		/// becomes the top bit. Input shorter than Length leaves the low bits at zero.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid == true)
			{
				FieldData = 0;
				int i = 0;
				for (; ((i < Length) && (i < Data.Length)); i++)
					FieldData = (int) (FieldData | (((Data[i] & 1) << (int) (Length - i - 1))));
				
				// i never exceeds Length, so the mask is always Length bytes long.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				return 0xF569BBDD00010008u;
			}
		}
	}
}
