using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Matches the one named data rate value, 2.
	/// </summary>
	public class Layer0Elem1Elem0Elem3Value1
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 2);
		}
	}


	/// <summary>
	/// Decoder for the 16-bit Data Rate field; 0 and 2 pass the check, and only 2 has a name.
	/// </summary>
	public class Layer0Elem1Elem0Elem3 : Field
	{	
		#region private data
		protected uint FieldData = 0;							
		#endregion
		
		public Layer0Elem1Elem0Elem3(Variables theVariables)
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
			// 0 is accepted without an error but has no known-value entry, so it displays as a
			// bare number.
			if (FieldData != 0x0002 && FieldData != 0x0000) 
			{
				// Errors are newline-terminated so several messages can be joined.
				Error += "Invalid Data Rate\n";	
			}
			return Error;
		}

		/// <summary>
		/// Determines if this field contains a known value and gets this value
		/// </summary>
		override protected UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			if (Layer0Elem1Elem0Elem3Value1.Check(FieldData, TheVariables) == true)
			{
				// 14 is the ValueID tied to "2.5 GBit/s" in GetVisual, GetValue and GetFieldType;
				// all four places must change together.
				return 14;
			}
			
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
			// Record tag 13 and 2 bytes; must match Load.
			SaveGeneric(packetWriter, 13, FieldData, 2);
		}

		/// <summary>
		/// Loads the content of the field from an already opened file. This function will be called by the base class
		/// </summary>
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 13, ref FieldData, 2);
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
			
			Transport.ID = 8473285500738797581;
			Transport.Name = "Data Rate";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.Field;
			Transport.Error = Error;
			Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
		
			// Only known values get a description; others leave ValueDescription empty.
			switch (ValueID)
			{
				case 14 : Transport.ValueDescription = "2.5 GBit/s";
					break;
			}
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
				string valueString = "";
				// With a known value the result is the number followed by the name in parentheses,
				// for example "2(2.5 GBit/s)".
				if (ValueID != 65535)
					switch (ValueID)
					{
						case 14 : valueString = "2.5 GBit/s";
							break;
					}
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
				fi.Length = Math.Max(Length, 16);
				++iKnownValues;
				fi.MinValue = 0;
				fi.MaxValue = (ulong)Math.Pow(2, 16) - (ulong)1;
				fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[1];
				// Raw value 0x0002 maps to ValueID 14, the same pairing ExecuteValue uses.
				fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("2.5 GBit/s", 0x0002, 14, fi.Length); 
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
			// Lookup key equals the display name "Data Rate".
			ElementList.Add("Data Rate", this);
		}
		
		/// <summary>
		/// Searches this field for a certain value, called by base class
		/// </summary>
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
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
							// ValueID 65535 means a raw-value comparison; otherwise known-value
							// IDs are compared.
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

			// One byte per bit, most significant first, each 0 or 1.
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
			for ( ; i < Length && i < Data.Length; ++i)
			{
				// Bit 0 of input byte i goes to bit Length-i-1, the inverse of CreateBitStream.
				FieldData = FieldData | ((UInt32)(Data[i] & 0x01) << (Length - i - 1));
			}
			
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}

		#region ID declarations
		public override UInt64 ID { get { return 8473285500738797581; }}
		#endregion //ID declarations

	}
}
