using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//
	//
	//	File:	Layer0Elem0.cs
	//	Project:	Serial Protocol Toolkit (ALDEREL)
	//	Notes:
	//
	//	API Version:	7.5
	//
	//	Revision History
	//		6/06/2006	First Revision(for new protocol xml format)
	//
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//

#region The Layer0Elem0 Class
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\

	public class Layer0Elem0 : Field
	{
#region Protected Members
	//*-----------------------------------------------------------------------*\
		protected UInt32 FieldData = 0;
#endregion
#region Public Functions
	//*-----------------------------------------------------------------------*\

		//-----------------------------------------------------------------------
		// Function		: Constructor()
		// Description	:
		public Layer0Elem0(Variables theVariables) : base(theVariables)
		{
			DisplayFormat = ProtocolInterface.DisplayTypes.Hex;
		}

		//-----------------------------------------------------------------------
		// Function		: ExecuteActions()
		// Description	:
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteConditions()
		// Description	:
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool	r;

			r = true;
			return r;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteCheck()
		// Description	:
		protected override string ExecuteCheck(int DataLeft)
		{
			String	r;

			r = "";
			return r;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteValue()
		// Description	:
		protected override UInt16 ExecuteValue(ref String Error, bool DisableCheck)
		{
			// Raw values are translated into value IDs 3 to 6. These IDs must match the switch
			// cases in GetVisual and GetValue, and the KnownValues entries in GetFieldType.
			if(Layer0Elem0Value1.Check(FieldData, TheVariables))
			{
				return 3;
			}
			if(Layer0Elem0Value2.Check(FieldData, TheVariables))
			{
				return 4;
			}
			if(Layer0Elem0Value3.Check(FieldData, TheVariables))
			{
				return 5;
			}
			if(Layer0Elem0Value4.Check(FieldData, TheVariables))
			{
				return 6;
			}
			// Raw values 3, 5, 6 and 7 have no named status. They return 0xffff, and an error is
			// added unless checking is disabled.
			if(!DisableCheck)
			{
				Error += "Invalid Value";
			}
			return 0xffff;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteLength()
		// Description	:
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			Int32	r;

			// The completion status is a fixed 3-bit field, so raw values range from 0 to 7.
			r = 3;
			return r;
		}

		//-----------------------------------------------------------------------
		// Function		: Execute()
		// Description	:
		// Populates its FieldData from the (packetized) data in temporary
		// data store TheData. The member function checks the field Conditions
		// to decide what to do, and calls it's Actions that are supported.
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}
		
		//-----------------------------------------------------------------------
		// Function		: Save()
		// Description	:
		public override void Save(System.IO.Stream packetWriter)
		{
			// Type code 0x0002 identifies this field's saved record. Load has to use the same
			// code.
			SaveGeneric(packetWriter, 0x0002, FieldData, 1);
		}

		//-----------------------------------------------------------------------
		// Function		: Load()
		// Description	:
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x0002, ref FieldData, 1);
		}

		//-----------------------------------------------------------------------
		// Function		: GetVisual()
		// Description	: Gets a data structure containing the name of this field,
		// its potential child fields and its value along with the length and the
		// definition of possible values.
		public override DataTransport GetVisual()
		{
			DataTransport ThisElement = new DataTransport();
			if(DataValid == false)
			{
				ThisElement.TransportType = DataTransport.TransportTypes.Undefined;
				return ThisElement;
			}
		
			ThisElement.ID = (ulong)ID;
			ThisElement.Name = "Completion Status";
			ThisElement.Description = "";
			ThisElement.TransportType = DataTransport.TransportTypes.Field;
			ThisElement.Error = Error;
			ThisElement.Value = GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,DisplayFormat);
			ThisElement.ValueDescription = "";
			switch(ValueID)
			{
				case 3:
					ThisElement.ValueDescription = "Successful Completion (SC)";
					break;
				case 4:
					ThisElement.ValueDescription = "Unsupported Request (UR)";
					break;
				case 5:
					ThisElement.ValueDescription = "Configuration Request Retry Status (CRS)";
					break;
				case 6:
					ThisElement.ValueDescription = "Completer Abort (CA)";
					break;
			}
			{
				// The name replaces the numeric value only when no mask bit is set and the status
				// is a known one. Otherwise the raw number stays visible.
				bool saValid = true;
				if(Mask != null)
					for(int i = 0; i < Mask.Length; i++)
						saValid &= (Mask[i] == 0);

				if((saValid == true) &&
					(ValueID != 0xffff))
				{
					ThisElement.Value = ThisElement.ValueDescription;
				}
			}
			// This is cleared because the description has either been moved into Value or is not
			// shown.
			ThisElement.ValueDescription = "";
			
			ThisElement.ChildElems = null;

			return ThisElement;
		}
		//-----------------------------------------------------------------------
		// Function		: GetValue()
		// Description	: DT = DataTypes - Binary, Decimal, Hex
		// Gets a value string according to the specified DataType.
		// This overload uses this Field's DefaultDataType.
		public override string GetValue()
		{
			if(DataValid)
			{
				bool saValid = true;
				if(Mask != null)
					for(int i = 0; i < Mask.Length; i++)
						saValid &= (Mask[i] == 0);

				// A masked or unknown status falls through to the numeric string below.
				if((saValid == true) &&
					(ValueID != 0xffff))
				switch(ValueID)
				{
					case 3:
						return "Successful Completion (SC)";
					case 4:
						return "Unsupported Request (UR)";
					case 5:
						return "Configuration Request Retry Status (CRS)";
					case 6:
						return "Completer Abort (CA)";
				}
				return GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,DisplayFormat);
			}
			else
				return null;
		}
		//-----------------------------------------------------------------------
		// Function		: GetValue(DT)
		// Description	: DT = DataTypes - Binary, Decimal, Hex
		// Gets a value string according to the specified DataType.
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,dt);
			else
				return null;
		}
		//-----------------------------------------------------------------------
		// Function		: GetFieldType()
		// Description	: Returns information about the FieldType and the Variability of the field.
		//				  A fixed field can not be changed by the user in the GUI.
		//				  A field can only be fixed if:
		//					* it does not have a check statement that may result in an Error
		//					  if the value is changed
		//					* it does not depend upon any field whithin the same layer
		//					* it does not affect (through set statements) any field within
		//					  the same layer.
		// In addidtion to this, the layer is also constrained by the conditions of fields in
		// higher layers which overlap it.
		//
		// Layer3
		// ------
		// Field A:		a == 3 or false, fixed length 8
		// Field B:		b == 4, fixed length 8
		// 				set c = 5
		// Field C:		c == 3 or c == 5, fixed length 8
		// 
		// Layer3 and Layer 4 may appear as this
		// -------------------------------------
		// Value | Condition | Description
		// ---------------------------------------------
		// 3			- Layer3:Field A
		// 3 or 4		- Layer3:Field A or (Data[15:0] = 0x0700)
		// 4 or 5		- Layer3:Field B or (Data[15:0] = 0x0500)
		// 5			- Layer3:Field C
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation FieldInfo = new ProtocolInterface.FieldInformation();
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.Binary;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.NotFixed;
			int i = 0;

			FieldInfo.Length = (UInt16)(Math.Max((UInt16)(Length),(UInt16)(3)));
			i++;

			FieldInfo.MinValue = 0;
			FieldInfo.MaxValue = (UInt64)(Math.Pow(2, 3) - 1);

			FieldInfo.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[4];
			// Each entry pairs a name with its raw value and its value ID. These must stay in step
			// with Layer0Elem0Value1 to Layer0Elem0Value4 and ExecuteValue.
			FieldInfo.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("Successful Completion (SC)", 0, (UInt16)3, (long)FieldInfo.Length);
			FieldInfo.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Unsupported Request (UR)", 1, (UInt16)4, (long)FieldInfo.Length);
			FieldInfo.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Configuration Request Retry Status (CRS)", 2, (UInt16)5, (long)FieldInfo.Length);
			FieldInfo.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Completer Abort (CA)", 4, (UInt16)6, (long)FieldInfo.Length);
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{	ProtocolInterface.DisplayTypes.Binary,
																					ProtocolInterface.DisplayTypes.Decimal,
																					ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		//-----------------------------------------------------------------------
		// Function		: FillElementList()
		// Description	: 
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Completion Status", this);
		}

		//-----------------------------------------------------------------------
		// Function		: Search()
		// Description	:
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!(cond.Value is UInt64))
				return false;
			// The search value arrives unsigned and cond.Sign applies the sign. Non-UInt64 values
			// never match.
			Int64 v = (Int64)(UInt64)cond.Value * cond.Sign;
			if(DataValid == false)
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Is:
					// When a named value is selected, the match is by value ID rather than by the
					// raw number.
					if(cond.ValueID != 0xffff)
					{
						if(cond.ValueID == ValueID)
							return true;
					}
					else if((Int64)FieldData == v)
						return true;
					break;
				case ProtocolInterface.SearchType.LessThanEquals:
					if((Int64)FieldData <= v)
						return true;
					break;
				case ProtocolInterface.SearchType.LessThan:
					if((Int64)FieldData < v)
						return true;
					break;
				case ProtocolInterface.SearchType.GreaterThanEquals:
					if((Int64)FieldData >= v)
						return true;
					break;
				case ProtocolInterface.SearchType.GreaterThan:
					if((Int64)FieldData > v)
						return true;
					break;
			}
			return false;
		}
		//-----------------------------------------------------------------------
		// Function		: CreateBitStream()
		// Description	:
		public override byte[] CreateBitStream(byte[] payload)
		{
			int i;
			if(!DataValid)
				return new byte[0];
			byte[] bs = new byte[Length];
			// Bits are emitted MSB first, one byte per bit, and Length bytes in total.
			for(i = 0; i < Length; i++)
				bs[i] = (byte)((FieldData >> (Length-i-1)) & 1);
			return bs;
		}
		//-----------------------------------------------------------------------
		// Function		: GetMask()
		// Description	:
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask == null)
				return new byte[Length];
			return Mask;
		}
		//-----------------------------------------------------------------------
		// Function		: SetValue()
		// Description	: 
		public override void SetValue(byte[] Data, byte[] mask)
		{
			// This only rewrites a field that is already valid, so Length has to have been set by
			// an earlier decode.
			if(!DataValid)
				return;
			FieldData = 0;
			int i;
			// Extra input bits beyond Length are ignored. If the input is shorter, the low bits
			// stay zero.
			for(i = 0; (i < Length) && (i < Data.Length); i++)
			{
				FieldData |= (UInt32)((Data[i] & 1) << (Length - i - 1)); //lose any extra data
			}
			// The mask always covers at least Length bits, even when Data is shorter.
			Mask = new byte[Math.Max(i,Length)];
			SetValueGeneric(mask, i);
		}
#endregion
	//*-----------------------------------------------------------------------*\
#region Public Properties
	//----------------------------------------------------------------------

		public override UInt64 ID { get { return 0xD60C079300010002; } }
#endregion
	//*-----------------------------------------------------------------------*\
	}

	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
#endregion											// The Layer0Elem0 Class - END OF CODE
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
}
