using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//
	//
	//	File:		TrashField.cs
	//	Project:	Serial Protocol Toolkit (ALDEREL)
	//	Notes:
	//
	//	API Version:	7.5
	//
	//	Revision History
	//		6/06/2006	First Revision(for new protocol xml format)
	//
	//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//\//

#region The TrashField Class
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\

	public class TrashField : Field
	{
#region Protected Members
	//*-----------------------------------------------------------------------*\
		protected byte[] FieldData = null;
#endregion
#region Public Functions
	//*-----------------------------------------------------------------------*\
		//-----------------------------------------------------------------------
		// Function		: TrashField() : base()
		// Description	: Constructor for the trash field class.
		public TrashField(Variables theVariables) : base(theVariables)
		{
			DisplayFormat = ProtocolInterface.DisplayTypes.Binary;
		}

		//-----------------------------------------------------------------------
		// Function		: Execute()
		// Description	: Populates its FieldData from the (packetized) data in temporary
		//				  data store TheData. The member function checks the field Conditions
		//				  to decide what to do, and calls it's Actions that are supported.
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			//### Actions ###
			//execute these regardless of conditions
			if(Data.Length <= DataPtr)
				return true;
			// Everything from DataPtr to the end of Data is taken, so the length is counted in
			// bits (one input byte per bit). For example, 20 input bytes left give Length 20.
			Length = Data.Length - DataPtr;
			// The mask keeps one entry per bit, in the same order as the consumed input bytes.
			Mask = new byte[Length];
			if(mask != null)
				Array.Copy(mask, DataPtr, Mask, 0, Length);

			int i;
			// This rounds the bit count up to whole bytes. For example, 20 bits need 3 bytes.
			int b = (int)Math.Ceiling((double)Length / 8.0);
			FieldData = new byte[b];
			int arrayPtr = 0;
			// The leftover Length % 8 bits are packed first into FieldData[0], right-aligned. For
			// 20 bits, the first 4 bits land in the low nibble of byte 0 and the remaining 16 fill
			// bytes 1 and 2.
			for(i = 0; i < (Length % 8); i++)
			{
				// This adds the raw byte rather than masking it to bit 0, so it assumes every
				// input byte is 0 or 1.
				FieldData[arrayPtr] = (byte)((FieldData[arrayPtr] << 1) + Data[DataPtr++]);
			}
			// The first byte only counts as filled when a partial group was packed into it.
			// Otherwise the full-byte loop must start at index 0.
			if((Length % 8) > 0)
				arrayPtr++;
			for(; arrayPtr < b; arrayPtr++)
			{
				// Each full byte takes eight consecutive bit-bytes, most significant bit first.
				FieldData[arrayPtr] = (byte)((Data[DataPtr]<<7) + (Data[DataPtr+1]<<6) + (Data[DataPtr+2]<<5) +
					(Data[DataPtr+3]<<4) + (Data[DataPtr+4]<<3) + (Data[DataPtr+5]<<2) +
					(Data[DataPtr+6]<<1) + Data[DataPtr+7]);
				DataPtr+=8;
			}

			//### Decodes ###
			DataValid = true;
			Error = "";

			return true;
		}
		
		//-----------------------------------------------------------------------
		// Function		: Save()
		// Description	:
		public override void Save(System.IO.Stream packetWriter)
		{
			// Type code 0x7fff tags this field's record on disk. Load must check for the same
			// code.
			SaveGeneric(packetWriter, 0x7fff, FieldData);
		}

		//-----------------------------------------------------------------------
		// Function		: Load()
		// Description	:
		public override bool Load(System.IO.Stream PacketReader, ref short Type)
		{
			// This must use the same type code as Save, or saved unconsumed data will not reload.
			return LoadGeneric(PacketReader, ref Type, 0x7fff, ref FieldData);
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
			ThisElement.Name = "Unconsumed data";
			ThisElement.Description = "";
			ThisElement.TransportType = DataTransport.TransportTypes.Field;
			ThisElement.Error = "";
			// Length is passed in bits, together with the per-bit mask.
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
				return GlobalFunctions.StringFromField(FieldData,(double)Length,Mask,DisplayFormat);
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
			FieldInfo.FieldType = ProtocolInterface.FieldTypes.Hex;
			FieldInfo.Variability = ProtocolInterface.FieldVariability.NotFixed;
			FieldInfo.Length = (ushort)Math.Max(Length,0);
			FieldInfo.MinValue = 0;
			// This is Length / 8 in bits, not a numeric maximum. For example, 20 bits give 2.
			FieldInfo.MaxValue = (ulong)(Length/8);
			FieldInfo.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[0];
			FieldInfo.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{	ProtocolInterface.DisplayTypes.Binary,
																					ProtocolInterface.DisplayTypes.ASCII,
																					ProtocolInterface.DisplayTypes.Hex};
			return FieldInfo;
		}
		//-----------------------------------------------------------------------
		// Function		: FillElementList()
		// Description	: 
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Unconsumed data", this);
		}
		//-----------------------------------------------------------------------
		// Function		: Search()
		// Description	:
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(DataValid == false)
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Is:
					// An exact match has to equal the formatted string, with "0x" prepended to the
					// search text.
					if(GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, DisplayFormat) == "0x" + (String)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Starts:
					// The search text is used as a regular expression, with an optional "0x"
					// prefix allowed.
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, DisplayFormat), "^(0x)?" + (String)cond.Value))
						return true;
					break;
				case ProtocolInterface.SearchType.Ends:
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, DisplayFormat), (String)cond.Value + "$"))
						return true;
					break;
				case ProtocolInterface.SearchType.Contains:
					if(Regex.IsMatch(GlobalFunctions.StringFromField(FieldData, (double)Length, Mask, DisplayFormat), (String)cond.Value))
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
			int i,fPtr;
			if(!DataValid)
				return new byte[0];

			byte[] bs = new byte[Length];
			//*really* convert to a bit stream. Fill in with zeros
			fPtr = 0;
			i = 0;
			// This mirrors Execute: the partial high group comes out of FieldData[0] first, MSB
			// first, so that Execute followed by CreateBitStream returns the same bits.
			for(int j = (Length % 8) - 1; j >= 0; j--)
			{
				bs[i] = (byte)((FieldData[fPtr]>>j) & 1);
				i++;
			}
			if((Length % 8) > 0)
				fPtr++;
			// Full bytes are expanded eight bits each, MSB first. The total always equals Length
			// entries.
			for(int b = (int)Math.Ceiling((double)Length / 8.0); fPtr < b; fPtr++)
			{
				for(int j = 7; j >= 0; j--)
				{
					bs[i] = (byte)((FieldData[fPtr]>>j) & 1);
					i++;
				}
			}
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
			// Each entry of Data is one bit, and only bit 0 of each entry is used. An empty array
			// marks the field invalid and leaves FieldData as it was.
			Length = Data.Length;
			DataValid = Length > 0;
			if(!DataValid)
				return;

			int i;
			int b = (int)Math.Ceiling((double)Length/8.0);
			FieldData = new byte[b];
			int arrayPtr = 0;
			// This uses the same layout as Execute: the partial leading group goes right-aligned
			// into byte 0, then full bytes follow.
			for(i = 0; i < (Length % 8); i++)
			{
				FieldData[arrayPtr] = (byte)(((FieldData[arrayPtr]) << 1) | (byte)(Data[i] & 1));
			}
			if((Length % 8) > 0)
				arrayPtr++;
			for(; arrayPtr < b; arrayPtr++)
			{
				FieldData[arrayPtr] = (byte)(((Data[i+0] & 1) << 7) | ((Data[i+1] & 1) << 6) | ((Data[i+2] & 1) << 5) |
					((Data[i+3] & 1) << 4) | ((Data[i+4] & 1) << 3) | ((Data[i+5] & 1) << 2) |
					((Data[i+6] & 1) << 1) | (Data[i+7] & 1));
				i += 8;
			}
			// The mask is sized to the bits actually consumed, which is never less than Length.
			Mask = new byte[Math.Max(i,Length)];
			SetValueGeneric(mask, i);
		}
		//-----------------------------------------------------------------------
		// Function		: SetField()
		// Description	: 
		public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
		{
			// ulong.MaxValue acts as a wildcard that matches any field ID. An empty value leaves
			// the field unchanged.
			if((fieldID != ID) && (fieldID != ulong.MaxValue))
				return;
			if(value.Length > 0)
				SetValue(value, mask);
		}
#endregion
	//*-----------------------------------------------------------------------*\
#region Public Properties
	//----------------------------------------------------------------------

		public override ulong ID { get { return 0xD60C07930001FFFF; } }
#endregion
	//*-----------------------------------------------------------------------*\
	}

	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
#endregion											// The TrashField Class - END OF CODE
	//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\
}
