using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region Element 0/3/20
	/// <summary>
	/// The Reserved field field - decoding element.
	/// </summary>
	public class Layer0Elem3Elem20 : Field
	{
		// Constructor
		public Layer0Elem3Elem20( Variables theVariables ) : base( theVariables ) { displayType = ProtocolInterface.DisplayTypes.Hex; }
		// Data fields
		protected byte[] FieldData = null;
		// Methods
		#region generic Execute methods
		protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft )
		{
		}
		protected override bool ExecuteConditions( long DataLeft )
		{
			bool ret = true;
			// The field is decoded only when TypeA is 3.
			ret &= TheVariables.TypeA == 3;
			return ret;
		}
		/// <summary>
		/// Has no content check, so an empty string is always returned and no error is ever
		/// reported.
		/// </summary>
		protected override string ExecuteCheck( long DataLeft ) { string retError = ""; return retError; }
		/// <summary>
		/// Returns the same constant whatever the input, so Error is never set here and
		/// DisableCheck has no effect.
		/// </summary>
		protected override ushort ExecuteValue( ref string Error, bool DisableCheck )
		{
			return (ushort)65535;
		}
		protected override int ExecuteLength( long DataLeft, uint DataPtr )
		{
			// The width is fixed at 96 bits, which is 12 bytes. This must agree with the 96 used
			// in GetFieldType.
			return (int)(96);
		}
		public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun )
		{
			return ExecuteMain( ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false );
		}
		#endregion
		#region save/load
		/// <summary>
		/// Saves the settings of this item and all of its sub elements.
		/// Called from "SaveSettings( string Filename )" in the "Protocol"
		/// class.
		/// </summary>
		/// <param name="packetWriter">The binary stream to which everything is saved.</param>
		public override void Save( System.IO.Stream packetWriter )
		{
			// Type 200 tags this byte-array record. Load must use the same number, or settings
			// saved earlier will not be read back.
			SaveGeneric( packetWriter, (short)200/*type*/, FieldData );
		}
		/// <summary>
		/// Loads the settings of this item and all of its sub elements.
		/// Called from "Load Settings" in the "Protocol" class.
		/// </summary>
		/// <param name="packetReader">The Binary stream from which the settings are stored.</param>
		public override bool Load( System.IO.Stream packetReader, ref short type )
		{
			// Must use the same type number as Save (200).
			return LoadGeneric( packetReader, ref type, (short)200/*type*/, ref FieldData );
		}
		#endregion
		#region access methods
		/// <summary>
		/// This method is called when the element should be filled with
		/// data required for the GUI.
		/// The information generated is a list of decoded fields and
		/// sub elements. The items in the list have several different
		/// properties which cover all protocol specific information entries.
		/// </summary>
		/// <returns>The information in the object array has the following types:
		/// - <see cref="DataTransport"/>: This object contains the information to
		/// display an element including all properties and sub elements.
		/// </returns>
		/// <seealso cref="DataTransport"/>
		public override DataTransport GetVisual()
		{
			// Returns an Empty transport, with no name or value, while the data is invalid.
			DataTransport ret = new DataTransport();
			// if the element contains no valid data, just report that
			if( DataValid == false ) { ret.TransportType = DataTransport.TransportTypes.Empty; return ret; }
			// normal processing
			// first  fill in the information about the element itself
			ret.ID				= this.ID;
			ret.Name			= "Reserved";
			ret.Description		= "";
			ret.TransportType	= DataTransport.TransportTypes.Field;
			ret.Error			= Error;
			ret.Value			= GlobalFunctions.StringFromField( FieldData, Length, Mask, displayType );
			ret.ValueDescription = "";
			ret.ChildElems		= null;

			return ret;
		}
		#endregion
		#region value
		/// <summary>
		/// This method is called when the assigned value of this element
		/// should be requested. This method only make sense for certain
		/// elements and will return <code>null</code> for elements, for
		/// which this doesn't make sense.
		/// At the moment this method only returns values for decoding elements
		/// which are converted using a table and the current decoded value.
		/// This method returns a string
		/// which is created from the decoded field data.
		/// </summary>
		/// <returns>The value as a string.</returns>
		public override string GetValue()
		{
			if( DataValid == false ) { return null; }
			// create the return string:
			string valueDesc = "";
			// Both branches leave valueDesc empty, so the plain formatted value is what gets
			// returned.
			if( !(ValueID==ProtocolInterface.NOT_AVAILABLE_VALUE_ID) )
			{
				valueDesc = "";
			}
			if( valueDesc != "" )
			{
				return (GlobalFunctions.StringFromField( FieldData, Length, Mask, displayType ) + "(" + valueDesc + ")");
			}
			else
			{
				return GlobalFunctions.StringFromField( FieldData, Length, Mask, displayType );
			}
		}
		public override string GetValue( ProtocolInterface.DisplayTypes dt )
		{
			if( DataValid == false ) { return null; }
			return (GlobalFunctions.StringFromField( FieldData, Length, Mask, dt ));
		}
		#endregion
		#region GetFieldType
		/// <summary>
		/// Returns the type of the data generated by the decoding
		/// element.
		/// </summary>
		/// <returns>type of the data and supported display types</returns>
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation info = new ProtocolInterface.FieldInformation();
			info.FieldType = ProtocolInterface.FieldTypes.STREAM;
			info.Variability = ProtocolInterface.FieldVariability.COMPLETE;
			{
				long L0 = 0;
				// Reports at least 96 bits even when Length is smaller.
				info.Length = (ushort)Math.Max( this.Length, 96 );
				L0++;
				info.MinValue = 0;
				// For a stream field the maximum is a byte count: 96 / 8 = 12.
				info.MaxValue = (ulong)96/8;
				info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
					ProtocolInterface.DisplayTypes.Hex,
					ProtocolInterface.DisplayTypes.ASCII,
					ProtocolInterface.DisplayTypes.Binary
				};
			}
			return info;
		}
		#endregion
		#region create dynamic list

		public override void FillElementList( ObjectHashTable ElementList )
		{
			// Registers under the key "Reserved". Layer0Elem3Elem19Elem6 uses the same key.
			ElementList.Add( "Reserved", this );
		}
		#endregion
		#region Search
		public override bool Search( ProtocolInterface.SearchConditions cond )
		{
			// if data is not valid we cannot search
			if( DataValid == false ) return false;

			// search for strings?
			if( cond.Value is string == false ) return false;
			switch( cond.Type )
			{
				case ProtocolInterface.SearchType.Exact:
					// Exact compares against the unmasked string with "0x" added in front, so the
					// search text is given without that prefix.
					if( cond.ValueID != ProtocolInterface.NOT_AVAILABLE_VALUE_ID ) { if( cond.ValueID==ValueID ) { return true; } } else { if( (GlobalFunctions.StringFromField( FieldData, Length, null, displayType )) == ("0x"+(string)cond.Value) ) { return true; } }
					break;
				case ProtocolInterface.SearchType.BeginMatches:
					// The search text is placed into a regular expression as it is, so characters
					// such as '.' or '(' act as pattern syntax. The "0x" prefix is optional here.
					if	( System.Text.RegularExpressions.Regex.IsMatch( GlobalFunctions.StringFromField( FieldData, Length, null, displayType ), "^(0x)?" + ((string)cond.Value) ) ) return true;
					break;
				case ProtocolInterface.SearchType.EndMatches:
					// Anchored at the end only, so the text may match anywhere up to the last
					// character.
					if	( System.Text.RegularExpressions.Regex.IsMatch( GlobalFunctions.StringFromField( FieldData, Length, null, displayType ), ((string)cond.Value) + "$" ) ) return true;
					break;
				case ProtocolInterface.SearchType.RegularExpression:
					if	( System.Text.RegularExpressions.Regex.IsMatch( GlobalFunctions.StringFromField( FieldData, Length, null, displayType ), ((string)cond.Value) ) ) return true;
					break;
			}

			return false;
		}
		#endregion
		#region protocol_independant
		/// <summary>
		/// Converts a multi bit value field into a single bit stream
		/// </summary>
		/// <returns>The converted single bit stream as an array of values, 0 and 1</returns>
		public override byte[] CreateBitStream( byte[] payload )
		{
			// if we have no data to convert, quit
			if( DataValid == false ) { return new byte[0]; }

			// first create a single bit stream
			byte[] stream = new byte[Length];

			// go through all bit positions and store them in the stream
			// the result is that the MSB is the first element in the output
			int strindex, dataindex, bit;

			dataindex = 0;
			strindex = 0;
			// A Length that is not a multiple of 8 keeps its odd bits in the low end of byte 0.
			// For example, Length 12 gives 4 bits from byte 0 and then 8 bits from byte 1. With
			// Length 96 this loop does nothing.
			for( bit=Length%8-1; bit>=0; bit-- ) 
			{
				stream[strindex] = (byte)((FieldData[dataindex]>>bit)&0x1);
				strindex++;
			}
			// Byte 0 was already consumed as the partial byte, so the full-byte loop starts at the
			// next one.
			if (( Length%8 ) > 0 ) dataindex++;
			for( ;dataindex<Math.Ceiling((double)Length/8); dataindex++ ) 
				for( bit=7; bit>=0; bit-- ) 
				{
					stream[strindex] = (byte)((FieldData[dataindex]>>bit)&0x1);
					strindex++;
				}
				
			return stream;
		}
		public override byte[] GetMask( byte[] payloadMask )
		{
			if( DataValid == false ) { return new byte[0]; }
			
			if( Mask == null ) { return new byte[Length]; }
			return Mask;
		}
        /// <summary>
        /// This method assigns a user provided value to this element.
        /// </summary>
        public override void SetValue( byte[] Data, byte[] mask )
		{
			if( DataValid == false ) { return; }

			// convert the bit array into the needed byte array
			int numrequiredbytes = (int)Math.Ceiling((double)Length/8);
			FieldData = new byte[numrequiredbytes];
			int dataindex, i;

			dataindex = 0;
			// Fills the partial leading byte first, which mirrors the layout read back in
			// CreateBitStream.
			for( i=0; i<Length%8; i++ )
			{
				FieldData[dataindex] = (byte)((((byte)(FieldData[dataindex]<<1))|(byte)((Data[i]&0x1))));
			}	// for

			if (( Length%8 ) > 0 ) dataindex++;

			// Each pass reads eight Data entries, so Data must hold at least Length entries.
			while( dataindex < numrequiredbytes)
			{
				FieldData[dataindex] = (byte)( ((Data[i]&0x1)<<7) | ((Data[i+1]&0x1)<<6) | ((Data[i+2]&0x1)<<5) | ((Data[i+3]&0x1)<<4) |
					((Data[i+4]&0x1)<<3) | ((Data[i+5]&0x1)<<2) | ((Data[i+6]&0x1)<<1) | (Data[i+7]&0x1) );
				i+=8;
				dataindex++;
			}

			// assign the value
            Mask = new byte[Math.Max( i, Length )];
			// i ends equal to Length, which is the number of bits taken from Data.
			SetValueGeneric( mask, i );
		}
		#endregion
		#region ID
		/// <summary>
		/// Property which returns an element specific ID.
		/// This method must be overwritten.
		/// The ID has to be unique for one element, but different Elements
		/// may have the same ID if they appear at different places in the element
		/// tree (see the "Tree" property).
		/// </summary>
		public override ulong ID { get { return 8473285500738797765uL; } }
		#endregion
	}
	#endregion
}
