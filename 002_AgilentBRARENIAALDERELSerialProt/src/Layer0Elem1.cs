using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//////////////////////////////////////////////////////////////////////////////
	//
	// File:		Layer0Elem1.cs
	//
	//////////////////////////////////////////////////////////////////////////////
	//
	// Description:
	//
	//	Implementation of the Layer0Elem1 field.
	//
	//////////////////////////////////////////////////////////////////////////////

	public class Layer0Elem1 : Field 
	{
		protected uint FieldData=0;

		// ******************************************************************
		// Constructor should do nothing but set pointer to TheVariables.
		// ******************************************************************
		public Layer0Elem1( Variables theVariables ) : base( theVariables ) 
		{
			DisplayFormat = ProtocolInterface.DisplayTypes.LEDIsplay;
		}

		// ******************************************************************
		// ExecuteActions contains code to run any run-time variables
		// execution.  This function is called after the data has been 
		// parsed.  
		// ******************************************************************
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {

		}

		// ******************************************************************
		// ExecuteConditions contains code required to test the run-time
		// variables conditions.
		// If this FormatElem is not within a choice then this function
		// is not required.
		// Return true to be included in the valid Variables list.
		// ******************************************************************
		protected override bool ExecuteConditions( int DataLeft ) 
		{
			bool Valid = true;

			// This field is parsed only when SI_Behavior is false.
			Valid &= TheVariables.SI_Behavior == false;

			return Valid;
		}

		// ******************************************************************
		// This Variables function calls Check to check the Value and obtain
		// an error string (if any).  Remove if Check not supported.
		// Note that Value already contains the recorded Value.
		// ******************************************************************
		protected override string ExecuteCheck(int DataLeft) {
				
			string sParseError="";

			return sParseError;
		}
				
		// ******************************************************************
		// This Variables Value function calls Value 
		// ******************************************************************
		protected override ushort ExecuteValue( ref string Error, bool DisableCheck ) {

			return ushort.MaxValue;
		}

		// ******************************************************************
		// This Variables Length function calls Length
		// ******************************************************************
		protected override int ExecuteLength( int DataLeft, int DataPtr){

			// The field is always 8 bits wide.
			int nextLen=8;
			return nextLen;
		}

		// ******************************************************************
		// This Variables function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override bool Execute( byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun ) {
		
			return this.ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		// ******************************************************************
		// This Save function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override void Save( System.IO.Stream packetWriter) {
			// Type code 3 must match Load. The value is stored in 1 byte.
			this.SaveGeneric( packetWriter, 3, FieldData, 1);
		}

		// ******************************************************************
		// This Load function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override bool Load( System.IO.Stream packetReader,ref short type ) {

			// Uses the same type code and width as Save.
			return this.LoadGeneric( packetReader,ref type, 3, ref FieldData, 1);
		}

		// ******************************************************************
		// Get the visual representation for the DataProtocol.
		// ******************************************************************
		public override DataTransport GetVisual () {

			DataTransport dataDiagram = new DataTransport();

			if( this.DataValid == false ) {
				dataDiagram.TransportType = DataTransport.TransportTypes.Invalid;
			}
			else {

				// Set the unique identifier
				dataDiagram.ID				= this.ID;

				// Set the "Name" as you want to see the Icon. 
				dataDiagram.Name			= "Repeat";

				dataDiagram.Description		= "";

				dataDiagram.TransportType	= DataTransport.TransportTypes.Value;

				// If there is any error, add it here and it will appear in the ALDEREL.
				dataDiagram.Error			= this.Error;

				// Append the value with it's given format.
				dataDiagram.Value			= GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, this.DisplayFormat );

				dataDiagram.ValueDescription = "";
				
				dataDiagram.ChildElems = null;
			}
		
			return dataDiagram;
		}

		// ******************************************************************
		// Get the visual representation for a specific field list.
		// ******************************************************************
		public override string GetValue() {
			if( this.DataValid ) {
				string Value="";
				// Value stays empty here, so the plain formatted value is what gets returned.
				long ID = this.ValueID;
				if(Value != "") {
					return GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, this.DisplayFormat ) + "(" + Value + ")";
				} else {
					return GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, this.DisplayFormat );
				}
			} 
			return null;
		}

		// ******************************************************************
		// Get the visual representation for a specific field list.
		// ******************************************************************
		public override string GetValue( ProtocolInterface.DisplayTypes dt ) {

			if( this.DataValid ) {
				return GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, dt );
			}
			else {
				return null;
			}
		}

		// ******************************************************************
		// Get the type of Variables that we are.
		// ******************************************************************
		public override ProtocolInterface.FieldInformation GetFieldType () {

			ProtocolInterface.FieldInformation dataFieldInformation = new ProtocolInterface.FieldInformation();
			int DefaultLen = 0;

			dataFieldInformation.FieldType = ProtocolInterface.FieldTypes.Unsigned;

			// Define the Variables variability
			dataFieldInformation.Variability = ProtocolInterface.FieldVariability.Variable;

			// Reports at least 8 bits even before any data has been parsed.
			dataFieldInformation.Length = Math.Max( (ushort)this.Length, (ushort)8 );
			DefaultLen++;

			// Define the min & max value
			dataFieldInformation.MinValue = 0;
			// The range is 0 to 255.
			dataFieldInformation.MaxValue = (ulong)Math.Pow(2,8.0)-1;

			dataFieldInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
				ProtocolInterface.DisplayTypes.BEHexDisplay,
				ProtocolInterface.DisplayTypes.LEDIsplay,
				ProtocolInterface.DisplayTypes.BEBinDisplay
			};

			return dataFieldInformation;
		}

		public override void FillElementList(ObjectHashTable ElementList) {
			ElementList.Add("Repeat",this);
		}


		public override bool Search( ProtocolInterface.SearchConditions cond ) {

			if(!this.DataValid) {
				return false;
			}

			if(!( cond.Value is ulong )) {
				return false;
			}

			// The unsigned search value is given its sign. A negative result never matches Equal
			// for this unsigned field.
			long val = ( long )( ulong )cond.Value * cond.Sign;

			switch(cond.Type) {
				case ProtocolInterface.SearchType.Equal :

					// When a known-value ID is supplied, Equal compares IDs instead of numbers.
					if( cond.ValueID != ushort.MaxValue ) {
						if( cond.ValueID == this.ValueID ) {
							return true;
						}
					} 
					else if ( (long)this.FieldData == val ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.LessOrEqual:

					if ( (long)this.FieldData <= val ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.Less:

					if ( (long)this.FieldData < val ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.GreaterOrEqual:

					if ( (long)this.FieldData >= val ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.Greater:

					if ( (long)this.FieldData > val ) {
						return true;
					}
					break;
			}

			return false;
		}					

		// ******************************************************************
		// This function is used to populate the ALDEREL bit stream.
		// Note that Data.Value (HEX Value) is only of importance to mask generation.  We
		// cannot guarantee a valid value to Data.Value.
		// ******************************************************************
		public override byte[] CreateBitStream(byte[] payload) {

			if (!this.DataValid) {
				return new byte[0];
			}

			byte[] Data = new byte[this.Length];

			// Load the value of the Repeat into the Data.
			for(int i=0; i<this.Length; i++) {
				// Writes the value most significant bit first. Example: 3 in 8 bits gives
				// 00000011.
				Data[i] = (byte)((this.FieldData>>(this.Length-i-1))&0x01);
			}

			return Data;
		}

		// ******************************************************************
		// This function is used to populate the ALDEREL bit stream.
		// ******************************************************************
		public override byte[] GetMask(byte[] payloadMask) {
			if (!this.DataValid) {
				return new byte[0];
			}

			// If there is no mask specified, return a 0 mask.
			if (this.Mask == null) {
				return new byte[this.Length];
			}

			// Otherwise, return the given mask.
			return this.Mask;			

		}

		// ******************************************************************
		// This function is used to internally set the Variables value.
		// ******************************************************************
		public override void SetValue( byte[] Data, byte[] mask ) {
			// Runs only on a field that is already valid, so Length has been set by an earlier
			// parse.
			if(this.DataValid) {
				this.FieldData = 0;
				int BitIndex=0;
				// Reads at most Length entries. If Data is shorter, the low bits stay zero.
				// Example: Length 8 with Data [1] gives 128.
				while((BitIndex<this.Length)&&(BitIndex<Data.Length)) {
					this.FieldData |= ((Data[BitIndex]&0x01u)<<(this.Length-BitIndex-1));
					BitIndex++;
				}
				this.Mask = new byte[Math.Max(BitIndex,this.Length)];
				SetValueGeneric( mask, BitIndex);
			}
		}
		


		public override ulong ID {
			get {
				// This ID is matched by SetField and must stay unique among fields.
				return 17683871969709195267;
			}
		}
	}
}
