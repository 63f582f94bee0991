/*
 * Decodes two parts of a serial packet: an address that is either 64 or 32 bits wide, and a
 * completer ID built from an 8-bit bus, 5-bit device and 3-bit function field. Each Field subclass
 * holds one raw value in FieldData and reports a fixed bit width from ExecuteLength. It hands
 * parsing to the inherited ExecuteMain and supplies its own condition, check and side effect. The
 * address group runs only when TheVariables.RoutingType is 1 and tries the 64-bit field before the
 * 32-bit one; their conditions test bit 0 of TheVariables.Fmt in opposite senses. The completer
 * fields share TheVariables.CompID: the bus field overwrites it and the device and function fields
 * OR into it, so the bus field has to run first.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	// Layer0Elem3Elem18Elem4Elem0
	public  class Layer0Elem3Elem18Elem4Elem0: Field 
	{
		// 64-bit
		protected UInt64 FieldData = 0;

		#region  Constructor
		/// <summary>
		/// Hex is only the default display type; GetValue(DisplayTypes) can render the same value
		/// in any other type without changing it.
		/// </summary>
		public Layer0Elem3Elem18Elem4Elem0(Variables theVariables): base(theVariables)
		{
			// Initialization
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		#endregion

		#region Base Class Abstracted Method Implementations

		// Executes actions
		protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{	
			// Logs the value in hex at the full width of the storage type: Marshal.SizeOf of
			// UInt64 is 8, so 8 * 0x8 gives 64 bits, independent of Length and with no mask
			// applied.
			TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField(FieldData, Marshal.SizeOf(FieldData.GetType()) * 0x8, null, ProtocolInterface.DisplayTypes.Hex));

		}
		
		// Executes conditions
		protected override Boolean ExecuteConditions(Int32 DataLeft)
		{
			// Starts true and ANDs in each requirement, so a further requirement is added as
			// another &= line.
			Boolean c = true;
		
			// Passes only when bit 0 of TheVariables.Fmt is set, while the 32-bit sibling requires
			// the same bit clear, so for a given Fmt at most one of the two conditions holds.
			// Example: Fmt 0x3 passes here, Fmt 0x2 does not.
			c &= ((TheVariables.Fmt & (UInt32)1) == ((UInt32)1));
			
			return c;
      
		}

		// Executes checks
		protected override String ExecuteCheck(Int32 DataLeft)
		{
			String ct = "";
			
			// Either of the two lowest bits set means the value is not a multiple of four.
			// Example: 0x1004 & 0x3 is 0 and adds no text, while 0x1006 & 0x3 is 2 and appends the
			// message; each message ends in a newline so several could be concatenated.
			if((FieldData & 0x3) != (UInt64)0) ct += "Address not DWORD-aligend\n";
			
			// An empty string means the check passed.
			return ct;

		}
    
		// Obtain Value Identifier for FieldData, might set Error message
		protected override UInt16 ExecuteValue(ref String Error, Boolean DisableCheck)
		{
      		// Returns 0xFFFF for every value, the same number Search uses on the condition side to
      		// mean no value identifier; this field defines no named values.
      		return 0xFFFF;
		}


		// Obtain length of PCIE_Address
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// Width is fixed at 0x40 = 64 bits regardless of DataLeft or DataPtr; the bit loops in
			// CreateBitStream and SetValue run once per unit of Length.
			return 0x40 ;
	    
		}
    
		// Executes the field
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
      
      		// ExecuteMain receives FieldData by reference, so whatever value it produces is stored
      		// in this instance; the returned Boolean is what the enclosing group tests to stop at
      		// the first matching alternative.
      		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		// Save state
		public override void Save(Stream packetWriter)
		{
			// Tag 0xa8 identifies this field in the saved stream; unlike the narrower fields no
			// size argument is passed for the 64-bit value.
			SaveGeneric(packetWriter, 0xa8, FieldData);
		}

		
		// Load state
		public override Boolean Load(Stream packetReader, ref Int16 type)
		{
			// The tag here and the tag in Save have to be changed together so saved data reads
			// back into this field.
			return LoadGeneric(packetReader, ref type, 0xa8, ref FieldData);
		}

		// Update Transports
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();

			// When no valid data was decoded only the transport type is set and every other member
			// keeps its default.
			if (!DataValid) dt.TransportType = DataTransport.TransportTypes.InvalidData; 
			else
			{
				// Same constant as the ID property, so the transport and the field carry one
				// identifier.
				dt.ID =                   8473285500738863269;
				dt.Name =                 "Address";
				dt.Description =          "";
				dt.TransportType =        DataTransport.TransportTypes.Normal;
				dt.Error =                Error;
				// Unlike the text logged in ExecuteActions, this rendering uses the decoded
				// Length, the Mask and the chosen display type.
				dt.Value =                GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
				dt.ValueDescription =     "";
				dt.ChildElems =           null;
			}
			return dt;
		}
	    
		// Get Value String if FieldData is valid
		public override string GetValue()
		{
			if (DataValid) 
			{
				// valueName is never filled in, since ExecuteValue defines no named values, so the
				// plain branch below is the one always taken.
				String valueName = "";
				if (valueName != "") return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType) + "(" + valueName + ")";
				else return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
			}
			// Returns null rather than an empty string when nothing valid was decoded, so callers
			// must check for null.
			return null;

		}

		// If Field is valid, return string in costum display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			// Same rendering as GetValue() but with the caller's display type instead of the
			// stored displayType.
			if (DataValid) return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, dt);
			return null;
		}

		// Get Field Type Information
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType         = ProtocolInterface.FieldTypes.BINARY;
			fi.Variability  = ProtocolInterface.FieldVariability.Small;
			// Reports the larger of the decoded Length and the nominal 64 bits, so a Length still
			// at 0 yields 64.
			fi.Length = (UInt16)(Math.Max((UInt16)Length, (UInt16)64));		// inside a group, Length is the only valid source
			fi.MinValue = 0;
			fi.MaxValue = (UInt64)Math.Pow(2, 64) - 1;
			
			// Only Hex, Octal and Binary are offered; there is no decimal rendering for this
			// field.
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]
			{
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Octal,
				ProtocolInterface.DisplayTypes.Binary
			};
			return fi;
		}
	    
		// Fill FieldNameList and ElementList
		public override void FillElementList(ObjectHashTable ElementList)
		{
			// The 32-bit alternative registers under the same name "Address".
			ElementList.Add("Address", this);

		}
    
		// Search the dataset, if this contains correct value
		public override Boolean Search(ProtocolInterface.SearchConditions cond)
		{
			// Search fails outright on invalid data or when the condition value is not a boxed
			// UInt64, so callers must box a UInt64 even for small numbers.
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;

			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo:
					// A condition ValueID other than 0xFFFF means searching by value identifier,
					// compared with this field's ValueID, instead of by number.
					if(cond.ValueID != 0xFFFF) 
					{
						if(cond.ValueID == ValueID) 
							return true;
					} 
					else if(FieldData == (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.LessEqual:
					// Comparisons here are unsigned 64-bit and ignore cond.Sign, unlike the
					// completer fields below.
					if (FieldData <= (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if (FieldData < (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqual:
					if (FieldData >= (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if (FieldData > (UInt64)cond.Value) return true;
					break;
			}		
			// Any other search type and any failed comparison fall through to false.
			return false;
		}
	    
		// Create binary stream of field
		public override byte[] CreateBitStream(byte[] payload)
		{
			// Invalid data produces an empty array, not null.
			if (!DataValid) return new byte[0];
			byte[] tmp = new byte[Length];
			// Emits one byte per bit, most significant first, each byte 0 or 1. Example with
			// Length 4 and FieldData 0xA: shifts 3, 2, 1, 0 give 1, 0, 1, 0.
			for (int i = 0; i < Length; i++) tmp[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);
			return tmp;
		}

		// Obtain Mask-Bits
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			// A field without a mask yields Length zero bytes, the same length CreateBitStream
			// produces.
			if (Mask == null) return new byte[Length];
			// Returns the stored array itself, so changes made by the caller alter this field's
			// mask.
			return Mask;
		}

		// Set Value and Mask - called from UI
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			// Values set from the UI are ignored while the field holds no valid data.
			if(DataValid)
			{
				FieldData = 0;
				Int32 x = 0;
      			// Inverse of CreateBitStream: only bit 0 of each input byte is used, placed most
      			// significant first. The shift count is Length - x - 1 because subtraction binds
      			// tighter than <<, and casting to UInt64 before shifting keeps shifts above 31 in
      			// 64-bit arithmetic. A short Data array leaves the remaining low bits zero; extra
      			// bytes are ignored.
      			for (; x < Length && x < Data.Length; x++) FieldData |= ((UInt64)(Data[x] & 1) << Length - x - 1);
      			// x never exceeds Length, so the new mask always has Length bytes and replaces any
      			// earlier mask before SetValueGeneric processes the mask argument.
      			Mask = new Byte[Math.Max(x, Length)];

      			SetValueGeneric(mask, x);
      		}
		}

		public override UInt64 ID{get{ return 8473285500738863269;}}

		#endregion
	}


	// Layer0Elem3Elem18Elem4Elem1
	public  class Layer0Elem3Elem18Elem4Elem1: Field 
	{
		// 32-bit
		protected UInt32 FieldData = 0;

		#region  Constructor
		public Layer0Elem3Elem18Elem4Elem1(Variables theVariables): base(theVariables)
		{
			// Initialization
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		#endregion

		#region Base Class Abstracted Method Implementations

		// Executes actions
		protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{	
			// Same log line as the 64-bit form, but Marshal.SizeOf of UInt32 is 4, so the value is
			// printed at 32 bits.
			TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField(FieldData, Marshal.SizeOf(FieldData.GetType()) * 0x8, null, ProtocolInterface.DisplayTypes.Hex));

		}
		
		// Executes conditions
		protected override Boolean ExecuteConditions(Int32 DataLeft)
		{
			Boolean c = true;
		
			// Complement of the 64-bit form's condition: passes only when bit 0 of
			// TheVariables.Fmt is clear, e.g. Fmt 0x2 passes and Fmt 0x3 does not.
			c &= ((TheVariables.Fmt & (UInt32)1) != ((UInt32)1));
			
			return c;
      
		}

		// Executes checks
		protected override String ExecuteCheck(Int32 DataLeft)
		{
			String ct = "";
			
			// Same alignment rule on the 32-bit value: 0x80000003 & 0x3 is 3 and reports the
			// message.
			if((FieldData & 0x3) != (UInt32)0) ct += "Address not DWORD-aligend\n";
			
			return ct;

		}
    
		// Obtain Value Identifier for FieldData, might set Error message
		protected override UInt16 ExecuteValue(ref String Error, Boolean DisableCheck)
		{
      		return 0xFFFF;
		}


		// Obtain length of PCIE_Address
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// 0x20 = 32 bits.
			return 0x20 ;
	    
		}
    
		// Executes the field
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
      
      		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		// Save state
		public override void Save(Stream packetWriter)
		{
			// Tag 0xa9 keeps this form apart from the 64-bit one in saved data; the 4 matches the
			// four bytes of a UInt32.
			SaveGeneric(packetWriter, 0xa9, FieldData, 4);
		}

		
		// Load state
		public override Boolean Load(Stream packetReader, ref Int16 type)
		{
			// Tag and size must stay equal to those in Save.
			return LoadGeneric(packetReader, ref type, 0xa9, ref FieldData, 4);
		}

		// Update Transports
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();

			if (!DataValid) dt.TransportType = DataTransport.TransportTypes.InvalidData; 
			else
			{
				// One above the 64-bit form's identifier and equal to this class's ID property.
				dt.ID =                   8473285500738863270;
				dt.Name =                 "Address";
				dt.Description =          "";
				dt.TransportType =        DataTransport.TransportTypes.Normal;
				dt.Error =                Error;
				dt.Value =                GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
				dt.ValueDescription =     "";
				dt.ChildElems =           null;
			}
			return dt;
		}
	    
		// Get Value String if FieldData is valid
		public override string GetValue()
		{
			if (DataValid) 
			{
				String valueName = "";
				if (valueName != "") return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType) + "(" + valueName + ")";
				else return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
			}
			return null;

		}

		// If Field is valid, return string in costum display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid) return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, dt);
			return null;
		}

		// Get Field Type Information
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			// Reported as an ADDRESS field type, whereas the 64-bit form reports BINARY.
			fi.FieldType         = ProtocolInterface.FieldTypes.ADDRESS;
			fi.Variability  = ProtocolInterface.FieldVariability.Small;
			// Example: with Length still 0 this reports 32.
			fi.Length = (UInt16)(Math.Max((UInt16)Length, (UInt16)32));		// inside a group, Length is the only valid source
			fi.MinValue = 0;
			// 2^32 - 1 = 4294967295, the largest value 32 bits hold.
			fi.MaxValue = (UInt64)Math.Pow(2, 32) - 1;
			
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]
			{
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Octal,
				ProtocolInterface.DisplayTypes.Binary
			};
			return fi;
		}
	    
		// Fill FieldNameList and ElementList
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Address", this);

		}
    
		// Search the dataset, if this contains correct value
		public override Boolean Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			// FieldData is widened to UInt64 in each comparison below, so a condition value above
			// 4294967295 makes LessThan and LessEqual true and the others false.
			if (!(cond.Value is UInt64)) return false;

			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo:
					if(cond.ValueID != 0xFFFF) 
					{
						if(cond.ValueID == ValueID) 
							return true;
					} 
					else if(FieldData == (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.LessEqual:
					if (FieldData <= (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if (FieldData < (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqual:
					if (FieldData >= (UInt64)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if (FieldData > (UInt64)cond.Value) return true;
					break;
			}		
			return false;
		}
	    
		// Create binary stream of field
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			byte[] tmp = new byte[Length];
			// With Length 32 the first shift is 31, taking the top bit of FieldData.
			for (int i = 0; i < Length; i++) tmp[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);
			return tmp;
		}

		// Obtain Mask-Bits
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		// Set Value and Mask - called from UI
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				Int32 x = 0;
      			// The shift here is done in Int32 before the cast to uint; for Length 32 and x 0 a
      			// shift of 31 sets the sign bit, which the uint cast keeps as bit 31.
      			for (; x < Length && x < Data.Length; x++) FieldData |= (uint)((Data[x] & 1) << Length - x - 1);
      			Mask = new Byte[Math.Max(x, Length)];

      			SetValueGeneric(mask, x);
      		}
		}

		public override UInt64 ID{get{ return 8473285500738863270;}}

		#endregion
	}

	// Layer0Elem3Elem18Elem4
	public  class Layer0Elem3Elem18Elem4: Group 
	{   
		// Constructor
		public Layer0Elem3Elem18Elem4(Variables theVariables): base(theVariables)
		{
			// Type identifier of the group, one below the 64-bit field's ID.
			Typ = 8473285500738863268;
			// Order matters: the 64-bit form is tried first and Execute stops at the first element
			// that returns true.
			Elems = new Element[2];
			Elems[0] = new Layer0Elem3Elem18Elem4Elem0(theVariables);
			Elems[1] = new Layer0Elem3Elem18Elem4Elem1(theVariables);
		}
		
		// Execute Group
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
			// Outside RoutingType 1 the group matches nothing and no element is executed, so
			// DataPtr is left as it was.
			if(TheVariables.RoutingType != 1) 
				return false;

			// DataPtr is shared by reference across the elements; if an element advances it and
			// still returns false, the next element starts from the advanced position.
			foreach (Element elem in Elems) 
				if(elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			
			// False when neither alternative matched.
			return false;
		}
	}

	// Layer0Elem3Elem18Elem5Elem0Elem0
	public  class Layer0Elem3Elem18Elem5Elem0Elem0: Field 
	{
		// 8-bit
		protected UInt32 FieldData = 0;

		#region  Constructor
		public Layer0Elem3Elem18Elem5Elem0Elem0(Variables theVariables): base(theVariables)
		{
			// Initialization
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		#endregion

		#region Base Class Abstracted Method Implementations

		// Executes actions
		protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{	
			// Assigns rather than ORs, discarding whatever CompID held, and puts the 8-bit bus
			// number in the upper byte. Example: bus 0x12 gives CompID 0x1200, which the device
			// and function fields then extend.
			TheVariables.CompID = (UInt16) (FieldData << 8);
			
		}
		
		// Executes conditions
		protected override Boolean ExecuteConditions(Int32 DataLeft)
		{
			// No condition: this field is always applicable.
			Boolean ec = true;

			return ec;
      
		}

		// Executes checks
		protected override String ExecuteCheck(Int32 DataLeft)
		{
			String ct = "";
			

			// No checks; every 8-bit value is accepted.
			return ct;

		}
    
		// Obtain Value Identifier for FieldData, might set Error message
		protected override UInt16 ExecuteValue(ref String Error, Boolean DisableCheck)
		{
      		return 0xFFFF;
		}


		// Obtain length of Bus Number (Completer)
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// 0x8 = 8 bits, exactly the upper byte of CompID.
			return 0x8 ;
	    
		}
    
		// Executes the field
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
      
      		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		// Save state
		public override void Save(Stream packetWriter)
		{
			// Tag 0xac; the 1 matches a single byte, enough for 8 bits.
			SaveGeneric(packetWriter, 0xac, FieldData, 1);
		}

		
		// Load state
		public override Boolean Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 0xac, ref FieldData, 1);
		}

		// Update Transports
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();

			if (!DataValid) dt.TransportType = DataTransport.TransportTypes.InvalidData; 
			else
			{
				// Equal to this class's ID property.
				dt.ID =                   8473285500738863273;
				dt.Name =                 "Bus Number (Completer)";
				dt.Description =          "";
				dt.TransportType =        DataTransport.TransportTypes.Normal;
				dt.Error =                Error;
				dt.Value =                GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
				dt.ValueDescription =     "";
				dt.ChildElems =           null;
			}
			return dt;
		}
	    
		// Get Value String if FieldData is valid
		public override string GetValue()
		{
			if (DataValid) 
			{
				String valueName = "";
				if (valueName != "") return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType) + "(" + valueName + ")";
				else return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
			}
			return null;

		}

		// If Field is valid, return string in costum display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid) return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, dt);
			return null;
		}

		// Get Field Type Information
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType         = ProtocolInterface.FieldTypes.Generic;
			fi.Variability  = ProtocolInterface.FieldVariability.Small;
			fi.Length = (UInt16)(Math.Max((UInt16)Length, (UInt16)8));		// inside a group, Length is the only valid source
			fi.MinValue = 0;
			// 2^8 - 1 = 255.
			fi.MaxValue = (UInt64)Math.Pow(2, 8) - 1;
			
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]
			{
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Octal,
				ProtocolInterface.DisplayTypes.Binary
			};
			return fi;
		}
	    
		// Fill FieldNameList and ElementList
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Bus Number (Completer)", this);

		}
    
		// Search the dataset, if this contains correct value
		public override Boolean Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;

			// The condition's magnitude is multiplied by cond.Sign and compared as a signed 64-bit
			// number. Example: Value 5 with Sign -1 gives -5, so a bus number of 3 satisfies
			// GreaterThan.
			Int64 tmp = (Int64)(UInt64)cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo:
					if(cond.ValueID != 0xFFFF) 
					{
						if(cond.ValueID == ValueID) 
							return true;
					} 
					else if((Int64)FieldData == tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessEqual:
					if ((Int64)FieldData <= tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if ((Int64)FieldData < tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqual:
					if ((Int64)FieldData >= tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if ((Int64)FieldData > tmp) return true;
					break;
			}		
			return false;
		}
	    
		// Create binary stream of field
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			byte[] tmp = new byte[Length];
			// Example with Length 8 and FieldData 0x12: bytes 0, 0, 0, 1, 0, 0, 1, 0.
			for (int i = 0; i < Length; i++) tmp[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);
			return tmp;
		}

		// Obtain Mask-Bits
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		// Set Value and Mask - called from UI
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				Int32 x = 0;
      			// Shifts stay below 8 here, so Int32 arithmetic is enough.
      			for (; x < Length && x < Data.Length; x++) FieldData |= (uint)((Data[x] & 1) << Length - x - 1);
      			Mask = new Byte[Math.Max(x, Length)];

      			SetValueGeneric(mask, x);
      		}
		}

		public override UInt64 ID{get{ return 8473285500738863273;}}

		#endregion
	}

	// Layer0Elem3Elem18Elem5Elem0Elem1
	public  class Layer0Elem3Elem18Elem5Elem0Elem1: Field 
	{
		// unsigned BINARY, 5 bit
		protected UInt32 FieldData = 0;

		#region  Constructor
		public Layer0Elem3Elem18Elem5Elem0Elem1(Variables theVariables): base(theVariables)
		{
			// Initialization
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		#endregion

		#region Base Class Abstracted Method Implementations

		// Executes actions
		protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{	
			// ORs the 5-bit device number into bits 3 to 7, just below the bus byte. Example:
			// after bus 0x12, device 3 gives 0x1200 | 0x18 = 0x1218.
			TheVariables.CompID |= (UInt16) (FieldData << 3);
			
		}
		
		// Executes conditions
		protected override Boolean ExecuteConditions(Int32 DataLeft)
		{
			Boolean ec = true;

			return ec;
      
		}

		// Executes checks
		protected override String ExecuteCheck(Int32 DataLeft)
		{
			String ct = "";
			

			return ct;

		}
    
		// Obtain Value Identifier for FieldData, might set Error message
		protected override UInt16 ExecuteValue(ref String Error, Boolean DisableCheck)
		{
      		return 0xFFFF;
		}


		// Obtain length of Device Number (Completer)
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// 0x5 = 5 bits, matching bits 3 to 7 filled by ExecuteActions.
			return 0x5 ;
	    
		}
    
		// Executes the field
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
      
      		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		// Save state
		public override void Save(Stream packetWriter)
		{
			// Tag 0xad, one byte of data.
			SaveGeneric(packetWriter, 0xad, FieldData, 1);
		}

		
		// Load state
		public override Boolean Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 0xad, ref FieldData, 1);
		}

		// Update Transports
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();

			if (!DataValid) dt.TransportType = DataTransport.TransportTypes.InvalidData; 
			else
			{
				dt.ID =                   8473285500738863274;
				dt.Name =                 "Device Number (Completer)";
				dt.Description =          "";
				dt.TransportType =        DataTransport.TransportTypes.Normal;
				dt.Error =                Error;
				dt.Value =                GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
				dt.ValueDescription =     "";
				dt.ChildElems =           null;
			}
			return dt;
		}
	    
		// Get Value String if FieldData is valid
		public override string GetValue()
		{
			if (DataValid) 
			{
				String valueName = "";
				if (valueName != "") return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType) + "(" + valueName + ")";
				else return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
			}
			return null;

		}

		// If Field is valid, return string in costum display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid) return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, dt);
			return null;
		}

		// Get Field Type Information
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType         = ProtocolInterface.FieldTypes.Generic;
			fi.Variability  = ProtocolInterface.FieldVariability.Small;
			fi.Length = (UInt16)(Math.Max((UInt16)Length, (UInt16)5));		// inside a group, Length is the only valid source
			fi.MinValue = 0;
			// 2^5 - 1 = 31.
			fi.MaxValue = (UInt64)Math.Pow(2, 5) - 1;
			
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]
			{
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Octal,
				ProtocolInterface.DisplayTypes.Binary
			};
			return fi;
		}
	    
		// Fill FieldNameList and ElementList
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Device Number (Completer)", this);

		}
    
		// Search the dataset, if this contains correct value
		public override Boolean Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;

			// Same signed comparison as the bus field.
			Int64 tmp = (Int64)(UInt64)cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo:
					if(cond.ValueID != 0xFFFF) 
					{
						if(cond.ValueID == ValueID) 
							return true;
					} 
					else if((Int64)FieldData == tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessEqual:
					if ((Int64)FieldData <= tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if ((Int64)FieldData < tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqual:
					if ((Int64)FieldData >= tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if ((Int64)FieldData > tmp) return true;
					break;
			}		
			return false;
		}
	    
		// Create binary stream of field
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			byte[] tmp = new byte[Length];
			for (int i = 0; i < Length; i++) tmp[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);
			return tmp;
		}

		// Obtain Mask-Bits
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		// Set Value and Mask - called from UI
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				Int32 x = 0;
      			// Example: input bytes 1, 0, 0, 1, 1 give FieldData 0x13.
      			for (; x < Length && x < Data.Length; x++) FieldData |= (uint)((Data[x] & 1) << Length - x - 1);
      			Mask = new Byte[Math.Max(x, Length)];

      			SetValueGeneric(mask, x);
      		}
		}

		public override UInt64 ID{get{ return 8473285500738863274;}}

		#endregion
	}

	// Layer0Elem3Elem18Elem5Elem0Elem2
	public  class Layer0Elem3Elem18Elem5Elem0Elem2: Field 
	{
		// unsigned BINARY, 3 bit
		protected UInt32 FieldData = 0;

		#region  Constructor
		public Layer0Elem3Elem18Elem5Elem0Elem2(Variables theVariables): base(theVariables)
		{
			// Initialization
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}
		#endregion

		#region Base Class Abstracted Method Implementations

		// Executes actions
		protected override void ExecuteActions(Byte[] Data, ref Int32 DataPtr, Int32 DataLeft)
		{	
			// ORs the 3-bit function number into bits 0 to 2. Example: continuing from 0x1218,
			// function 5 gives 0x121D. Because the bus field overwrites CompID, running this
			// before the bus field would lose these bits.
			TheVariables.CompID |= (UInt16) FieldData;
			
		}
		
		// Executes conditions
		protected override Boolean ExecuteConditions(Int32 DataLeft)
		{
			Boolean ec = true;

			return ec;
      
		}

		// Executes checks
		protected override String ExecuteCheck(Int32 DataLeft)
		{
			String ct = "";
			

			return ct;

		}
    
		// Obtain Value Identifier for FieldData, might set Error message
		protected override UInt16 ExecuteValue(ref String Error, Boolean DisableCheck)
		{
      		return 0xFFFF;
		}


		// Obtain length of Function Number (Completer)
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			// 0x3 = 3 bits.
			return 0x3 ;
	    
		}
    
		// Executes the field
		public override Boolean Execute(Byte[] Data, Byte[] mask, ref Int32 DataPtr, Boolean ignoreBufferUnderrun)
		{
      
      		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		// Save state
		public override void Save(Stream packetWriter)
		{
			// Tag 0xae, one byte of data.
			SaveGeneric(packetWriter, 0xae, FieldData, 1);
		}

		
		// Load state
		public override Boolean Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 0xae, ref FieldData, 1);
		}

		// Update Transports
		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();

			if (!DataValid) dt.TransportType = DataTransport.TransportTypes.InvalidData; 
			else
			{
				dt.ID =                   8473285500738863275;
				dt.Name =                 "Function Number (Completer)";
				dt.Description =          "";
				dt.TransportType =        DataTransport.TransportTypes.Normal;
				dt.Error =                Error;
				dt.Value =                GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
				dt.ValueDescription =     "";
				dt.ChildElems =           null;
			}
			return dt;
		}
	    
		// Get Value String if FieldData is valid
		public override string GetValue()
		{
			if (DataValid) 
			{
				String valueName = "";
				if (valueName != "") return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType) + "(" + valueName + ")";
				else return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, displayType);
			}
			return null;

		}

		// If Field is valid, return string in costum display type
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid) return GlobalFunctions.StringFromField(FieldData, (Double)Length, Mask, dt);
			return null;
		}

		// Get Field Type Information
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType         = ProtocolInterface.FieldTypes.Generic;
			fi.Variability  = ProtocolInterface.FieldVariability.Small;
			fi.Length = (UInt16)(Math.Max((UInt16)Length, (UInt16)3));		// inside a group, Length is the only valid source
			fi.MinValue = 0;
			// 2^3 - 1 = 7.
			fi.MaxValue = (UInt64)Math.Pow(2, 3) - 1;
			
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]
			{
				ProtocolInterface.DisplayTypes.Hex,
				ProtocolInterface.DisplayTypes.Octal,
				ProtocolInterface.DisplayTypes.Binary
			};
			return fi;
		}
	    
		// Fill FieldNameList and ElementList
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Function Number (Completer)", this);

		}
    
		// Search the dataset, if this contains correct value
		public override Boolean Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;

			// Example: Value 7 with Sign 1 and LessEqual matches every 3-bit function number.
			Int64 tmp = (Int64)(UInt64)cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo:
					if(cond.ValueID != 0xFFFF) 
					{
						if(cond.ValueID == ValueID) 
							return true;
					} 
					else if((Int64)FieldData == tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessEqual:
					if ((Int64)FieldData <= tmp) return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if ((Int64)FieldData < tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterEqual:
					if ((Int64)FieldData >= tmp) return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if ((Int64)FieldData > tmp) return true;
					break;
			}		
			return false;
		}
	    
		// Create binary stream of field
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid) return new byte[0];
			byte[] tmp = new byte[Length];
			// Example with Length 3 and FieldData 5: bytes 1, 0, 1.
			for (int i = 0; i < Length; i++) tmp[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);
			return tmp;
		}

		// Obtain Mask-Bits
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask;
		}

		// Set Value and Mask - called from UI
		public override void SetValue(Byte[] Data, Byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				Int32 x = 0;
      			// Input bytes are read with & 1, so a byte 0x02 counts as 0 and 0x03 as 1.
      			for (; x < Length && x < Data.Length; x++) FieldData |= (uint)((Data[x] & 1) << Length - x - 1);
      			Mask = new Byte[Math.Max(x, Length)];

      			SetValueGeneric(mask, x);
      		}
		}

		/// <summary>
		/// Same constant as the transport ID in GetVisual.
		/// </summary>
		public override UInt64 ID{get{ return 8473285500738863275;}}

		#endregion
	}
}
