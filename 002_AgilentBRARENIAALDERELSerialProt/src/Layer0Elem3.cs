using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//////////////////////////////////////////////////////////////////////////////
	//
	// File:		Layer0Elem3.cs
	//
	//////////////////////////////////////////////////////////////////////////////
	//
	// Description:
	//
	//	Implementation of the Layer0Elem3 field.
	//
	//////////////////////////////////////////////////////////////////////////////

	public class Layer0Elem3 : Field 
	{
		protected uint FieldData=0;

		// ******************************************************************
		// Constructor should do nothing but set pointer to TheVariables.
		// ******************************************************************
		public Layer0Elem3( Variables theVariables ) : base( theVariables ) 
		{
			DisplayFormat = ProtocolInterface.DisplayTypes.BEHexDisplay;
		}

		// ******************************************************************
		// ExecuteActions contains code to run any run-time variables
		// execution.  This function is called after the data has been 
		// parsed.  
		// ******************************************************************
		protected override void ExecuteActions(byte[]Data, ref int DataPtr, int DataLeft) {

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

			return Valid;
		}

		// ******************************************************************
		// This Variables function calls Check to check the Value and obtain
		// an error string (if any).  
		// Manual Tag
		// Automatic Tag
		// ******************************************************************
		protected override string ExecuteCheck(int DataLeft) {
				
			string sParseError="";

			return sParseError;
		}
				
		// ******************************************************************
		// This Variables Value function calls Value 
		// ******************************************************************
		protected override ushort ExecuteValue( ref string Error, bool DisableCheck ) {

			// The order matters only for the flag: the first matching check sets AutomaticTag. The
			// values 6 and 7 must match the IDs in KnownValues.
			if( Layer0Elem3Value1.Check( this.FieldData, TheVariables ) ) {
				return 6;
			}

			if( Layer0Elem3Value2.Check( this.FieldData, TheVariables ) ) {
				return 7;
			}

			// A value that is neither 0 nor 1 appends an error unless checks are disabled, and
			// gets ID ushort.MaxValue.
			if( !DisableCheck ) {
				Error += "Invalid Value";
			}

			return ushort.MaxValue;
		}

		// ******************************************************************
		// This Variables Length function calls Length
		// ******************************************************************
		protected override int ExecuteLength( int DataLeft, int DataPtr){

			// The field is a single bit.
			int nextLen=1;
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
			// Type code 5 must match Load. The value is stored in 1 byte.
			this.SaveGeneric( packetWriter, 5, FieldData, 1);
		}

		// ******************************************************************
		// This Load function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override bool Load( System.IO.Stream packetReader,ref short type ) {

			// Uses the same type code and width as Save.
			return this.LoadGeneric( packetReader,ref type, 5, ref FieldData, 1);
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
				dataDiagram.Name			= "Automatic Tag";

				dataDiagram.Description		= "";

				dataDiagram.TransportType	= DataTransport.TransportTypes.Value;

				// If there is any error, add it here and it will appear in the ALDEREL.
				dataDiagram.Error			= this.Error;

				// Append the value with it's given format.
				dataDiagram.Value			= GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, this.DisplayFormat );

				dataDiagram.ValueDescription = "";
				// IDs 6 and 7 come from ExecuteValue; any other ID leaves the description empty.
				switch( this.ValueID ) {
					case 6:
				dataDiagram.ValueDescription = "Manual Tag";

						break;
					case 7:
				dataDiagram.ValueDescription = "Automatic Tag";

						break;
				}

				// The name replaces the number only when every mask entry is zero. If any bit is
				// masked, the raw value is shown instead.
				bool DisplayDescrip = true;
				if( this.Mask != null ) {
					for( int i=0; i < this.Mask.Length; i++ ) {
						DisplayDescrip &= this.Mask[i] == 0;
					}
				}

				if( DisplayDescrip && this.ValueID != ushort.MaxValue ) {
					dataDiagram.Value = dataDiagram.ValueDescription;
				}

				// Cleared because the description has either replaced Value or is not shown.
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
				
				bool DisplayDescrip = true;
				if( this.Mask != null ) {
					for( int i=0; i < this.Mask.Length; i++ ) {
						DisplayDescrip &= this.Mask[i] == 0;
					}
				}
				// Uses the same rule as GetVisual: the tag name is returned only for a known ID
				// with no masked bits.
				if( DisplayDescrip && this.ValueID != ushort.MaxValue ) {
					switch( this.ValueID ) {
						case 6:
							return "Manual Tag";
						case 7:
							return "Automatic Tag";
					}
				}

				// An unknown ID or a masked bit falls back to the formatted number.
				return GlobalFunctions.StringFromField( (long)this.FieldData, this.Length, this.Mask, this.DisplayFormat );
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

			// Reports at least 1 bit even before any data has been parsed.
			dataFieldInformation.Length = Math.Max( (ushort)this.Length, (ushort)1 );
			DefaultLen++;

			// Define the min & max value
			dataFieldInformation.MinValue = 0;
			dataFieldInformation.MaxValue = (ulong)Math.Pow(2,1.0)-1;
			dataFieldInformation.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[2];
			// The IDs 6 and 7 here must agree with ExecuteValue, GetVisual and GetValue.
			dataFieldInformation.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType( "Manual Tag", 0, ( ushort )6, dataFieldInformation.Length );
			dataFieldInformation.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType( "Automatic Tag", 1, ( ushort )7, dataFieldInformation.Length );

			dataFieldInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
				ProtocolInterface.DisplayTypes.BEHexDisplay,
				ProtocolInterface.DisplayTypes.LEDIsplay,
				ProtocolInterface.DisplayTypes.BEBinDisplay
			};

			return dataFieldInformation;
		}

		public override void FillElementList(ObjectHashTable ElementList) {
			ElementList.Add("Automatic Tag",this);
		}


		public override bool Search( ProtocolInterface.SearchConditions cond ) {

			if(!this.DataValid) {
				return false;
			}

			if(!( cond.Value is ulong )) {
				return false;
			}

			long val = ( long )( ulong )cond.Value * cond.Sign;

			switch(cond.Type) {
				case ProtocolInterface.SearchType.Equal :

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

			// Load the value of the Automatic Tag into the Data.
			for(int i=0; i<this.Length; i++) {
				// With Length 1, the single entry is the value itself.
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
				// Only the first entry of Data is used when Length is 1.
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
				return 17683871969709195269;
			}
		}
	}
}
