using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Gap field of the layer-0 header, 14 bits, shown in binary by default. It has no known
	/// values.
	/// </summary>
	public class Layer0Elem5 : Field
	{
		//Protected Variables
		protected int FieldData = 0;
		public Layer0Elem5(Variables theVariables) : base(theVariables)
		{
			//Declare Variable Initial Values
			this.DisplayFormat = ProtocolInterface.DisplayTypes.BINARY;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		/// <summary>
		/// The field is decoded only when TheVariables.SI_Behavior is false.
		/// </summary>
		protected override bool ExecuteConditions(int DataLeft)
		{
			//Declare Local Variables
			bool Conditions = true;
			
			//Run Conditions
                Conditions &= !TheVariables.SI_Behavior;
			return Conditions;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			//Declare local variables
			string Error = "";
			
			return Error;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			//Decide Value
			return ProtocolInterface.NULLUSHORT;
		}
		/// <summary>
		/// The width is fixed at 14 bits.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			//Decide Length
			return 14;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		public override void Save(Stream packetWriter)
		{
			// Type code 9 and size 4 must match the values used in Load.
			SaveGeneric(packetWriter, 9, FieldData, 4);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 9, ref FieldData, 4);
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
				Visual.ID = 0xF569BBDD00010008u+1;
				Visual.Name = "Gap";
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
                    return GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat);
                }
                else
                {
                    return (GlobalFunctions.StringFromField(this.FieldData, Length, Mask, DisplayFormat) + "(" + valueDescription + ")");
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
			Information.Length = (ushort)(Math.Max((ushort)(this.Length),(ushort)14));
			
			// Unsigned range for 14 bits: 0 to 2^14-1, which is 0 to 16383.
			Information.MinValue = 0;
			Information.MaxValue = (ulong)Math.Pow(2,14) - 1;
			
			Information.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.UNSIGNED_INTEGER};
			
			//Return the constructed Field Information Table
			return Information;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Gap", this);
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
					// A search for a known entry compares ValueIDs. The Gap has none, so its own
					// ValueID stays NULLUSHORT.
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
		/// One byte per bit, most significant first. For example, Length 14 and 5 gives twelve 0s
		/// followed by 1,0,1.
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
			if (this.DataValid == false)
				return new byte[0];
			else if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		/// <summary>
		/// Only bit 0 of each input byte counts. Missing trailing bytes leave the low bits at zero.
		/// </summary>
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid == true)
			{
				FieldData = 0;
				int i = 0;
				for (; ((i < Length) && (i < Data.Length)); i++)
					FieldData = (int) (FieldData | (((Data[i] & 1) << (int) (Length - i - 1))));
				
				// The mask is always Length bytes long, because i never exceeds Length.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override ulong ID
		{
			get
			{
				return 0xF569BBDD00010008u+1;
			}
		}
	}
}
