using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Decoder for the 16-bit N_FTS field; it accepts every value, so it has no known-value table
	/// and never reports an error.
	/// </summary>
	public class Layer0Elem1Elem0Elem2 : Field
	{	
		#region private data
		protected uint FieldData = 0;							
		#endregion
		
		public Layer0Elem1Elem0Elem2(Variables theVariables)
		: base(theVariables)
		{			
			this.displayType = global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.DisplayTypes.signed;
		}
		
		/// <summary>
		/// Called to interpret the the actual field
		/// </summary>
		override protected void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) 
		{
		}

		/// <summary>
		/// Checks if the agent is valid for this configuration
		/// </summary>
		override protected bool ExecuteConditions(long DataLeft)
		{
			bool Condition = true;
			return Condition;
		}

		/// <summary>
		/// Executes a check for this field
		/// </summary>
		override protected string ExecuteCheck(long DataLeft) 
		{
			string Error = "";
			
			return Error;
		}

		/// <summary>
		/// Determines if this field contains a known value and gets this value
		/// </summary>
		override protected UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			// 65535 is the "no known value" marker that Search and the display code compare
			// ValueID against; N_FTS has no named values, so this is always returned.
			return 65535;
		}

		/***** generic functions *****/
		/// <summary>
		/// Gets length of this field (in bits), called by Base class
		/// </summary>
		override protected Int32 ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 16;
		}
		
		/// <summary>
		/// Called by Base class
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun);
		}

		/// <summary>
		/// Saves the content of the field to a file. This function will be called by the base class
		/// </summary>
		public override void Save(System.IO.Stream packetWriter)
		{
			// 12 is the field's record tag in the saved file and 2 the byte count; Load must use
			// the same pair or the record will not be matched on reload.
			SaveGeneric(packetWriter, 12, FieldData, 2);
		}

		/// <summary>
		/// Loads the content of the field from an already opened file. This function will be called by the base class
		/// </summary>
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 12, ref FieldData, 2);
		}
		
		/// <summary>
		/// Gets the Field representation of a Field, called by base class
		/// </summary>
		public override DataTransport GetVisual()
		{
			DataTransport Transport = new DataTransport();
			if(DataValid == false)
			{
				Transport.TransportType = DataTransport.TransportTypes.Invalid;
				return Transport;
			}
			
			// Must equal the ID property below so the display entry and the field identity agree.
			Transport.ID = 8473285500738797580;
			Transport.Name = "N_FTS";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.Field;
			Transport.Error = Error;
			// Value is formatted from the raw bits, honouring the mask, in the signed display type
			// set in the constructor.
			Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
		
			Transport.ChildElems = null;
						
			return Transport;
		}
		
		/// <summary>
		/// Returns a string representation of the fields value, called by base class
		/// </summary>
		public override string GetValue()
		{
			if(DataValid)
			{
				// This field has no named values, so valueString stays empty and the plain
				// formatted value is always returned.
				string valueString = "";
				string strColString = valueString;
				if(strColString != "")
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + valueString + ")";
				else
					return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			}
			else
				return null;
		}
		
		/// <summary>
		/// Returns a string representation of the fields value in the given display type, called by base class
		/// </summary>
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
			else
				return null;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
				fi.FieldType = ProtocolInterface.FieldTypes.basic;
				fi.Variability = ProtocolInterface.FieldVariability.MinMax;
				UInt16 iKnownValues = 0;
				// Reports at least 16 bits even if Length was set shorter, so editors offer the
				// full range.
				fi.Length = Math.Max(Length, 16);
				++iKnownValues;
				fi.MinValue = 0;
				// Full unsigned 16-bit range: 2^16 - 1 = 65535.
				fi.MaxValue = (ulong)Math.Pow(2, 16) - (ulong)1;
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
			{
				ProtocolInterface.DisplayTypes.unspecified,
				ProtocolInterface.DisplayTypes.signed, 
				ProtocolInterface.DisplayTypes.binary
			};
			
			return fi;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override void FillElementList(ObjectHashTable ElementList)
		{
			// The key "N_FTS" must stay the same as the display name for lookups by name.
			ElementList.Add("N_FTS", this);
		}
		
		/// <summary>
		/// Searches this field for a certain value, called by base class
		/// </summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			// Numeric comparisons need a ulong search value; any other type never matches.
			if (!(cond.Value is ulong))
				return false;

			switch (cond.Type)
			{
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.le:
					if ((ulong)(FieldData) <= (ulong)cond.Value)
						{ return true; }
					break;
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.lt:
					if ((ulong)(FieldData) < (ulong)cond.Value)
						{ return true; }
					break;
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.ge:
					if ((ulong)(FieldData) >= (ulong)cond.Value)
						{ return true; }
					break;
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.gt:
					if ((ulong)(FieldData) > (ulong)cond.Value)
						{ return true; }
					break;
				case global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.SearchType.eq:
							// ValueID 65535 in the condition means "compare raw value"; otherwise
							// the match is by known-value ID.
							if (cond.ValueID == 65535)
							{
								if ((ulong)(FieldData) == (ulong)cond.Value)
									{ return true; }
							}
							else if (cond.ValueID == this.ValueID)
								{ return true; }
					break;
			}

			return false;
		}
		
		/// <summary>
		/// Generates a bit stream for this field, called by base class
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[] { };

			// One output byte per bit, most significant bit first; for example FieldData 0x0005
			// with Length 16 gives fifteen... bytes 0,...,0,1,0,1.
			byte[] newBitStream = new byte[Length];
			for (UInt16 i = 0; i < Length; ++i)
			{
				newBitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 0x01);
			}

			return newBitStream;
		}
		
		/// <summary>
		/// Called by base class
		/// </summary>
		public override byte[] GetMask(byte[] payloadMask)
		{			
			if (!DataValid)
				return new byte[] { };
			if (Mask == null)
				return new byte[Length];
			else
				return Mask;
		}
		
		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!DataValid)
				return;

			FieldData = 0;
			int i = 0;
			// Stops at the shorter of Length and Data, so short input leaves the low-order bits
			// zero.
			for ( ; i < Length && i < Data.Length; ++i)
			{
				// Only bit 0 of each input byte is used; byte i becomes bit Length-i-1, matching
				// CreateBitStream's order.
				FieldData = FieldData | ((UInt32)(Data[i] & 0x01) << (Length - i - 1));
			}
			
			// The mask is never shorter than the field, even when Data supplied fewer bits.
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}

		#region ID declarations
		public override UInt64 ID { get { return 8473285500738797580; }}
		#endregion //ID declarations

	}
}
