using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//
	//
	//	File:	Layer0Elem1.cs
	//	Project:	Serial Protocol Toolkit (ALDEREL)
	//	Notes:
	//
	//	API Version:	7.5
	//
	//	Revision History
	//		6/06/2006	First Revision(for new protocol xml format)
	//
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//

#region The Layer0Elem1 Class
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\

	public class Layer0Elem1 : Field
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
		public Layer0Elem1(Variables theVariables) : base(theVariables)
		{
			DisplayFormat = ProtocolInterface.DisplayTypes.Decimal;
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
			// This RCB variant applies only when RCBUnit is 0. Layer0Elem2 covers RCBUnit 1, so at
			// most one of the two decodes.
			r &= (TheVariables.RCBUnit == 0);
			return r;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteCheck()
		// Description	:
		protected override string ExecuteCheck(int DataLeft)
		{
			String	r;

			r = "";
			// A raw value of 0 is flagged as invalid. Any other value from 1 to 63 passes.
			if(FieldData == 0)
			{
				r += "Invalid Value\n";
			}
			return r;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteValue()
		// Description	:
		protected override UInt16 ExecuteValue(ref String Error, bool DisableCheck)
		{
			// No named values exist here, so the value ID is always 0xffff.
			return 0xffff;
		}
		//-----------------------------------------------------------------------
		// Function		: ExecuteLength()
		// Description	:
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			Int32	r;

			// This is a fixed 6-bit field, so MaxValue in GetFieldType is 63.
			r = 6;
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
			// Type code 0x0007 distinguishes this variant's saved record from Layer0Elem2, which
			// uses 0x0008.
			SaveGeneric(packetWriter, 0x0007, FieldData, 1);
		}

		//-----------------------------------------------------------------------
		// Function		: Load()
		// Description	:
		public override bool Load(System.IO.Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x0007, ref FieldData, 1);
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
			ThisElement.Name = "Read Completion Boundary";
			ThisElement.Description = "";
			ThisElement.TransportType = DataTransport.TransportTypes.Field;
			ThisElement.Error = Error;
			ThisElement.Value = GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,DisplayFormat);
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
				String auxInfo = "";
				// The switch has no cases, so auxInfo stays empty and only the plain formatted
				// value is returned.
				switch(ValueID)
				{
				}
				if(auxInfo != "")
					return GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,DisplayFormat) + "(" + auxInfo + ")";
				else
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

			FieldInfo.Length = (UInt16)(Math.Max((UInt16)(Length),(UInt16)(6)));
			i++;

			FieldInfo.MinValue = 0;
			FieldInfo.MaxValue = (UInt64)(Math.Pow(2, 6) - 1);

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
			ElementList.Add("Read Completion Boundary", this);
		}

		//-----------------------------------------------------------------------
		// Function		: Search()
		// Description	:
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!(cond.Value is UInt64))
				return false;
			// The sign of the search value comes from cond.Sign, and non-UInt64 values never
			// match.
			Int64 v = (Int64)(UInt64)cond.Value * cond.Sign;
			if(DataValid == false)
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Is:
					// ValueID is always 0xffff, so a search that picks a named value never matches
					// this field.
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
			// Bits are emitted MSB first, one byte per bit.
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
			// This only rewrites a field already decoded as valid. Length stays at the decoded
			// width.
			if(!DataValid)
				return;
			FieldData = 0;
			int i;
			// Input beyond Length bits is dropped, and missing trailing bits stay zero.
			for(i = 0; (i < Length) && (i < Data.Length); i++)
			{
				FieldData |= (UInt32)((Data[i] & 1) << (Length - i - 1)); //lose any extra data
			}
			Mask = new byte[Math.Max(i,Length)];
			SetValueGeneric(mask, i);
		}
#endregion
	//*-----------------------------------------------------------------------*\
#region Public Properties
	//----------------------------------------------------------------------

		public override UInt64 ID { get { return 0xD60C079300010007; } }
#endregion
	//*-----------------------------------------------------------------------*\
	}

	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
#endregion											// The Layer0Elem1 Class - END OF CODE
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
}
