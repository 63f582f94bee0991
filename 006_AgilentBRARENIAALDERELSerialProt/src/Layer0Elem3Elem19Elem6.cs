using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region Element 0/3/19/6
	/// <summary>
	/// The Reserved field field - decoding element.
	/// </summary>
	public class Layer0Elem3Elem19Elem6 : Field
	{
		// Constructor
		public Layer0Elem3Elem19Elem6( Variables theVariables ) : base( theVariables ) { displayType = ProtocolInterface.DisplayTypes.Binary; }
		// Data fields
		protected uint FieldData = 0;
		// Methods
		#region generic Execute methods
		protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft )
		{
		}
		/// <summary>
		/// Has no extra conditions, so the decision to decode this field rests with the caller and
		/// the group.
		/// </summary>
		protected override bool ExecuteConditions( long DataLeft ) { bool ret = true; return ret; }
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
			// The width is fixed at a single bit. It must agree with the 1 used in GetFieldType.
			return (int)(1);
		}
		public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun )
		{
			// Decodes the field into FieldData and advances DataPtr through the shared
			// ExecuteMain.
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
			// Type 198 tags this record in the stream. Load must use the same number, or settings
			// saved earlier will not be read back.
			SaveGeneric( packetWriter, (short)198/*type*/, FieldData, (sbyte)1 );
		}
		/// <summary>
		/// Loads the settings of this item and all of its sub elements.
		/// Called from "Load Settings" in the "Protocol" class.
		/// </summary>
		/// <param name="packetReader">The Binary stream from which the settings are stored.</param>
		public override bool Load( System.IO.Stream packetReader, ref short type )
		{
			// Must use the same type number as Save (198).
			return LoadGeneric( packetReader, ref type, (short)198/*type*/, ref FieldData, (sbyte)1 );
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
			// Formats the value with the current Mask and the default Binary display type.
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
		/// which is created from the returned uint of the
		/// <see cref="ExecuteValue"/> method.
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
		/// <summary>
		/// Formats the value in the requested display type instead of the element's default one.
		/// </summary>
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
			info.FieldType = ProtocolInterface.FieldTypes.NUMBER;
			info.Variability = ProtocolInterface.FieldVariability.COMPLETE;
			{
				long L0 = 0;
				// Reports at least 1 bit even when Length is smaller.
				info.Length = (ushort)Math.Max( this.Length, 1 );
				L0++;
				info.MinValue = 0;
				// 2^1 - 1 = 1, so only 0 and 1 are valid.
				info.MaxValue = (ulong)(Math.Pow( 2, 1 ) - 1);
				info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{
					ProtocolInterface.DisplayTypes.Hex,
					ProtocolInterface.DisplayTypes.Decimal,
					ProtocolInterface.DisplayTypes.Binary
				};
			}
			return info;
		}
		#endregion
		#region create dynamic list

		public override void FillElementList( ObjectHashTable ElementList )
		{
			// Registers under the key "Reserved". Layer0Elem3Elem20 uses the same key, so both
			// land on one name in the list.
			ElementList.Add( "Reserved", this );
		}
		#endregion
		#region Search
		public override bool Search( ProtocolInterface.SearchConditions cond )
		{
			// if data is not valid we cannot search
			if( DataValid == false ) return false;

			// search for numbers?
			if( cond.Value is ulong == false ) return false;
			// The sign is applied to the search value. A value of 1 with Sign -1 gives -1, and
			// Greater then matches both 0 and 1.
			long num = (long)(ulong)cond.Value * cond.Sign;
			switch( cond.Type )
			{
				case ProtocolInterface.SearchType.Exact:
					// When a ValueID is given, the IDs are compared and the numeric value is
					// ignored.
					if( cond.ValueID != ProtocolInterface.NOT_AVAILABLE_VALUE_ID ) { if( cond.ValueID==ValueID ) { return true; } } else { if( (long)(ulong)FieldData == num ) { return true; } }
					break;
				case ProtocolInterface.SearchType.Less_Equal:
					if( (long)(ulong)FieldData <= num ) { return true; }
					break;
				case ProtocolInterface.SearchType.Less:
					if( (long)(ulong)FieldData < num ) { return true; }
					break;
				case ProtocolInterface.SearchType.Greater_Equal:
					if( (long)(ulong)FieldData >= num ) { return true; }
					break;
				case ProtocolInterface.SearchType.Greater:
					if( (long)(ulong)FieldData > num ) { return true; }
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
			for( int bit=0; bit<Length; bit++ ) stream[bit] = (byte)((FieldData>>(Length-bit-1))&0x1);

			// the stream creation only returns elements with "Length" entries
			return stream;
		}
		public override byte[] GetMask( byte[] payloadMask )
		{
			if( DataValid == false ) { return new byte[0]; }
			
			// With no mask set, this returns an all-zero mask of Length entries.
			if( Mask == null ) { return new byte[Length]; }
			return Mask;
		}
        /// <summary>
        /// This method assigns a user provided value to this element.
        /// </summary>
        public override void SetValue( byte[] Data, byte[] mask )
		{
			if( DataValid == false ) { return; }

			// convert the array into the needed integer
			// we check up to length bits
			FieldData = 0;
			int i;
			for( i=0; i<Length && i<Data.Length; i++ )
			{
				// Only the low bit of Data[0] is used when Length is 1. Extra entries are ignored,
				// and empty Data leaves the value 0.
				FieldData |= (uint)(((Data[i]&0x1)) << (Length-i-1));
			}	// for

			// assign the value
            Mask = new byte[Math.Max( i, Length )];
			// i is the number of bits actually taken from Data.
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
		public override ulong ID { get { return 8473285500738797763uL; } }
		#endregion
	}
	#endregion
}
