using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem0Elem4Value1
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 0);
		}
	}


	public class Layer0Elem1Elem0Elem4Value2
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 1);
		}
	}


	public class Layer0Elem1Elem0Elem4Value3
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 2);
		}
	}


	public class Layer0Elem1Elem0Elem4Value4
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 4);
		}
	}


	public class Layer0Elem1Elem0Elem4Value5
	{
		public static bool Check(uint Value, Variables TheVariables)
		{
			return (Value == 8);
		}
	}


	/// <summary>
	/// Decoder for the 16-bit Training Control field, shown in binary; only the exact values 0, 1,
	/// 2, 4 and 8 are named.
	/// </summary>
	public class Layer0Elem1Elem0Elem4 : Field
	{	
		#region private data
		protected uint FieldData = 0;							
		#endregion
		
		public Layer0Elem1Elem0Elem4(Variables theVariables)
		: base(theVariables)
		{			
			this.displayType = global::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ProtocolInterface.DisplayTypes.binary;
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
			// The checks compare whole values, so a combination such as 0x0003 matches none and
			// falls to the error below.
			if (Layer0Elem1Elem0Elem4Value1.Check(FieldData, TheVariables) == true)
			{
				return 16;
			}
			if (Layer0Elem1Elem0Elem4Value2.Check(FieldData, TheVariables) == true)
			{
				return 17;
			}
			if (Layer0Elem1Elem0Elem4Value3.Check(FieldData, TheVariables) == true)
			{
				return 18;
			}
			if (Layer0Elem1Elem0Elem4Value4.Check(FieldData, TheVariables) == true)
			{
				return 19;
			}
			if (Layer0Elem1Elem0Elem4Value5.Check(FieldData, TheVariables) == true)
			{
				return 20;
			}
			else if (!DisableCheck)
			{
				Error += "Invalid Value";
			}
			// 65535 marks "no known value" for display and search.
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
			// Record tag 15 and 2 bytes; Load must use the same pair.
			SaveGeneric(packetWriter, 15, FieldData, 2);
		}

		/// <summary>
		/// Loads the content of the field from an already opened file. This function will be called by the base class
		/// </summary>
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 15, ref FieldData, 2);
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
			
			Transport.ID = 8473285500738797583;
			Transport.Name = "Training Control";
			Transport.Description = "";
			Transport.TransportType = DataTransport.TransportTypes.Field;
			Transport.Error = Error;
			Transport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
			Transport.ValueDescription = "";
		
			// IDs 16 to 20 correspond in order to raw values 0, 1, 2, 4 and 8, as listed in
			// GetFieldType.
			switch (ValueID)
			{
				case 16 : Transport.ValueDescription = "normal (no reset, link enabled, no loopback, enable scrambling)";
					break;
				case 17 : Transport.ValueDescription = "Assert Reset";
					break;
				case 18 : Transport.ValueDescription = "Disable Link";
					break;
				case 19 : Transport.ValueDescription = "Enable Loopback";
					break;
				case 20 : Transport.ValueDescription = "Disable Scrambling";
					break;
			}
			// usingMask stays true only when there is no mask or every mask byte is zero, that is
			// when no bit is masked out.
			bool usingMask = true;
			if (Mask != null)
				for (int i = 0; i < Mask.Length; i++)
					usingMask &= Mask[i] == 0;
			// With no bits masked and a known value, the name replaces the number and
			// ValueDescription is cleared, so the name appears once.
			if (usingMask && ValueID != 65535)
				Transport.Value = Transport.ValueDescription;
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
				bool usingMask = true;
				if (Mask != null)
					for (int i = 0; i < Mask.Length; i++)
						usingMask &= Mask[i] == 0;
				// Same rule as the display: a name is returned only for a fully unmasked known
				// value; otherwise the raw bits are formatted.
				if (usingMask && ValueID != 65535)
					switch (ValueID)
					{
						case 16 : return "normal (no reset, link enabled, no loopback, enable scrambling)";
						case 17 : return "Assert Reset";
						case 18 : return "Disable Link";
						case 19 : return "Enable Loopback";
						case 20 : return "Disable Scrambling";
					}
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
				// Five entries; indices and IDs must stay aligned with ExecuteValue and the
				// display switches.
				fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[5];
				fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("normal (no reset, link enabled, no loopback, enable scrambling)", 0x0000, 16, fi.Length); 
				fi.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Assert Reset", 0x0001, 17, fi.Length); 
				fi.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Disable Link", 0x0002, 18, fi.Length); 
				fi.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Enable Loopback", 0x0004, 19, fi.Length); 
				fi.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Disable Scrambling", 0x0008, 20, fi.Length); 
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
			ElementList.Add("Training Control", this);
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
							// 65535 in the condition means "compare raw value"; otherwise the
							// match is by ValueID.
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

			byte[] newBitStream = new byte[Length];
			for (UInt16 i = 0; i < Length; ++i)
			{
				// Bits come out most significant first, one per byte.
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
				// Only bit 0 of each input byte counts; short Data leaves the low bits zero.
				FieldData = FieldData | ((UInt32)(Data[i] & 0x01) << (Length - i - 1));
			}
			
			Mask = new byte[Math.Max(i, Length)];
			SetValueGeneric(mask, i);
		}

		#region ID declarations
		public override UInt64 ID { get { return 8473285500738797583; }}
		#endregion //ID declarations

	}
}
