using System;
using System.Text.RegularExpressions;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//////////////////////////////////////////////////////////////////////////////
	//
	// File:		TrashField.cs
	//
	// Description:
	//
	//	Implementation of the TrashField, which consumes the reamining data.
	//

	public class TrashField : Field 
	{
		/// <summary>
		/// Holds the remaining bits packed into bytes, most significant bit first; a partial byte
		/// comes first and is right-aligned.
		/// </summary>
		protected byte[] FieldData = null;

		// ******************************************************************
		// Constructor should do nothing but set pointer to TheVariables.
		// ******************************************************************
		public TrashField( Variables theVariables ) : base( theVariables ) {
			// Shown as hex by default; GetValue(dt) can still render it in any of the types listed
			// in GetFieldType.
			this.DisplayFormat = ProtocolInterface.DisplayTypes.BEHexDisplay;
		}

		// ******************************************************************
		// This Variables function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override bool Execute( byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun ) {
		
			// Check that there is data left to consume.
			if( Data.Length <= DataPtr ) {
				// Nothing is left to consume, so the field reports success without touching
				// DataPtr, Length or DataValid. Earlier values are kept.
				return true;
			}

			// Length is the amount of data left, in bits.
			this.Length	= Data.Length - DataPtr;

			// Allocate mask
			this.Mask = new byte[Length];
		
			// Optionally copy mask
			if (mask != null) {
				// Copies Length mask entries starting at DataPtr, so the mask has to be at least
				// as long as Data.
				Array.Copy(mask, DataPtr, this.Mask, 0, Length);
			}

			// Calculate the total
			int Bytes = ( int )Math.Ceiling( ( double )( this.Length / 8.0 ) );
			// Example: 13 remaining bits give Bytes = 2. The first byte takes 5 bits and the
			// second takes 8.
			this.FieldData = new byte[Bytes];

			int ByteIndex = 0;
			// Extract first byte which will extract remainder of bits % 8
			for( int BitIndex = 0; BitIndex < ( this.Length % 8 ); BitIndex++ ) {
				// Entries are added without masking, so this relies on each entry of Data being 0
				// or 1.
				this.FieldData[ByteIndex] = ( byte )( ( this.FieldData[ByteIndex] << 1 ) + Data[DataPtr] );
				DataPtr++;
			}	
			// Skips past the partial byte only if one was written. Otherwise the full bytes start
			// at index 0.
			if( ( this.Length % 8 ) > 0 ) {
				ByteIndex ++;
			}

			// After the partial byte, the bits left are an exact multiple of 8, so each pass reads
			// all eight entries it needs.
			while( ByteIndex < Bytes ) {
				//				Composite Message
				this.FieldData[ByteIndex] = (byte)( 
					( Data[DataPtr+0]<<7 )+
					( Data[DataPtr+1]<<6 )+
					( Data[DataPtr+2]<<5 )+
					( Data[DataPtr+3]<<4 )+
					( Data[DataPtr+4]<<3 )+
					( Data[DataPtr+5]<<2 )+
					( Data[DataPtr+6]<<1 )+
					( Data[DataPtr+7] )
					);

				DataPtr += 8; // Move the pointer to look at next bit.
			
				ByteIndex ++; // Move to next byte.
			}

			this.DataValid = true; // Set the DataValid flag.
			this.Error = ""; // Clear any previous errors.	

			return true;
		}

		// ******************************************************************
		// This Save function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override void Save( System.IO.Stream packetWriter) {
			// The type code 32767 must match the one in Load so a saved packet reloads into this
			// field.
			this.SaveGeneric( packetWriter, 32767, this.FieldData );
		}

		// ******************************************************************
		// This Load function can stay as is unless you have a 
		// screwy Custom Field.
		// ******************************************************************
		public override bool Load( System.IO.Stream PacketReader,ref short  Type ) {

			// Reads back the byte array written by Save, using the same type code.
			return this.LoadGeneric( PacketReader,ref Type, 32767, ref this.FieldData );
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
				dataDiagram.Name			= "Unconsumed data";

				// This field leaves its error empty because Execute never reports a problem with
				// leftover data.
				dataDiagram.Description		= "";

				dataDiagram.TransportType	= DataTransport.TransportTypes.Value;

				dataDiagram.Error			= "";

				// Append the value with it's given format.
				dataDiagram.Value			= GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat );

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
				return GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat );
			}
			else {
				return null;
			}
		}

		// ******************************************************************
		// Get the visual representation for a specific field list.
		// ******************************************************************
		public override string GetValue( ProtocolInterface.DisplayTypes dt) {
			if( this.DataValid ) {
				return GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, dt);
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

			dataFieldInformation.FieldType = ProtocolInterface.FieldTypes.Binary;

			// Define the Variables variability
			dataFieldInformation.Variability = ProtocolInterface.FieldVariability.Variable;

			// Define the Variables max length, min length, and default length (must be >= 0).
			// Note: Interaction level only utilizes length max.
			dataFieldInformation.Length = (ushort)Math.Max( this.Length, 0 );

			// Define the min & max value
			dataFieldInformation.MinValue = 0;
			// Max value is max length in bytes.  Note Name and Length has to be multiple of 8
			dataFieldInformation.MaxValue = (ulong)(this.Length/8);

			dataFieldInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
				ProtocolInterface.DisplayTypes.BEHexDisplay,
				ProtocolInterface.DisplayTypes.BEDIsplay,//BED
				ProtocolInterface.DisplayTypes.BEBinDisplay
			};

			return dataFieldInformation;
		}

		public override void FillElementList(ObjectHashTable ElementList) {

			ElementList.Add("Unconsumed data",this);
		}


		public override bool Search( ProtocolInterface.SearchConditions cond ) {

			if(!this.DataValid) {
				return false;
			}

			switch(cond.Type) {
				case ProtocolInterface.SearchType.Equal :

					// Equal matches only if the formatted text is exactly "0x" followed by the
					// search text.
					if( GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat ) == ("0x" + ( string )cond.Value ) ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.RegExp :

					// The search text is used as a regular expression, so its metacharacters take
					// effect. The match is anchored at the start, with an optional "0x" in front.
					if( Regex.IsMatch( GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat ), "^(0x)?" + ( string )cond.Value ) ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.RegEnd :

					// Anchored at the end only, so the search text may match any tail of the
					// formatted value.
					if( Regex.IsMatch( GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat ), ( string )cond.Value + "$" ) ) {
						return true;
					}
					break;
				case ProtocolInterface.SearchType.RegMatch :

					// Unanchored, so a match anywhere in the formatted value succeeds.
					if( Regex.IsMatch( GlobalFunctions.StringFromField( this.FieldData, this.Length, this.Mask, this.DisplayFormat ), ( string )cond.Value  ) ) {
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
				// An invalid field adds no bits to the rebuilt stream.
				return new byte[0];
			}

			byte[] Data = new byte[this.Length];

			// Load Binary data into the Data (BitStream)

			int DataPtr;
			int ByteIndex=0;

			DataPtr = 0;
			// This is the reverse of Execute: the first Length % 8 bits come from the low bits of
			// FieldData[0], highest bit first. For 13 bits, BitIndex starts at 4.
			int BitIndex = this.Length%8-1;
			while(BitIndex>=0) {
				Data[DataPtr] = (byte)((this.FieldData[ByteIndex]>>BitIndex)&0x1);
				DataPtr++;
				BitIndex--;
			}

			if((this.Length%8)>0) {
				ByteIndex++;
			}

			// Pad the remaining data.
			int Bytes = ( int )Math.Ceiling( ( double )( this.Length / 8.0 ) );
			// Each remaining byte expands to eight entries, most significant bit first.
			while(ByteIndex<Bytes) {
				BitIndex = 7;
				while(BitIndex>=0) {
					Data[DataPtr] = (byte)((this.FieldData[ByteIndex]>>BitIndex)&0x1);
					DataPtr++;
					BitIndex--;
				}
				ByteIndex++;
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
				// If no mask was recorded, an all-zero mask of Length entries is returned.
				return new byte[this.Length];
			}

			// Otherwise, return the given mask.
			return this.Mask;			

		}

		// ******************************************************************
		// This function is used to internally set the Variables value.
		// ******************************************************************
		public override void SetValue( byte[] Data, byte[] mask ) {
			
			// Data holds one entry per bit, so its length becomes the field length. An empty array
			// makes the field invalid and keeps the old FieldData.
			this.Length = Data.Length;
			this.DataValid = this.Length > 0;

			if(this.DataValid) {

				// Calculate the size of the binary data from the width that we are given.
				int Bytes = (int)Math.Ceiling((double)(this.Length / 8.0));
				this.FieldData = new byte[ Bytes ];

				int ByteIndex = 0;
				int BitIndex;
				for(BitIndex = 0; BitIndex < ( this.Length % 8 ); BitIndex++) {
					// Only the low bit of each entry is used, so values other than 0 or 1 are
					// reduced to that bit.
					this.FieldData[ByteIndex] = (byte)((this.FieldData[ByteIndex] << 1) | (Data[BitIndex] & 0x1));
				}
				if((this.Length % 8) >0 ) {
					ByteIndex++;
				}
				// BitIndex carries on from the partial byte, so the full bytes read the entries
				// that follow it.
				while(ByteIndex < Bytes) { 
					//				Composite Message
					this.FieldData[ByteIndex] = (byte)( 
						( (Data[BitIndex+0] & 0x1)<<7 )|
						( (Data[BitIndex+1] & 0x1)<<6 )|
						( (Data[BitIndex+2] & 0x1)<<5 )|
						( (Data[BitIndex+3] & 0x1)<<4 )|
						( (Data[BitIndex+4] & 0x1)<<3 )|
						( (Data[BitIndex+5] & 0x1)<<2 )|
						( (Data[BitIndex+6] & 0x1)<<1 )|
						(Data[BitIndex+7] & 0x1)
						);
					BitIndex += 8;
					ByteIndex ++;
				}

				// At this point BitIndex equals Length, so the mask gets one entry per bit.
				this.Mask = new byte[Math.Max(BitIndex,this.Length)];
				SetValueGeneric( mask, BitIndex);

			}
		}

		public override void SetField( ref ulong fieldID, ref byte[] value , ref byte[] mask) {
			// ulong.MaxValue acts as a wildcard that addresses every field.
			if(fieldID == this.ID || fieldID == ulong.MaxValue) {
				// An empty value is ignored, so it never makes the field invalid.
				if(value.Length > 0) {
					this.SetValue( value, mask );
				}
			}
		}

		public override ulong ID {
			get {
				// This ID is matched by SetField and reported in GetVisual; it must stay unique
				// among fields.
				return 17683871969709260799;
			}
		}
	}
}
