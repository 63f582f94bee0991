/*
 * Models a 12-bit signed field named "Reserved", shown in binary, decoded without any condition
 * and flagged when it is non-zero. Execute passes FieldData by reference to the base ExecuteMain.
 * The overrides supply an always-true condition, the fixed 12-bit length and the non-zero check.
 * Once the data is valid, display, search, re-encoding and SetValue all work on that one
 * FieldData. Save and Load persist it under a shared record code with a size of 2.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem1Elem0 : Field // Field
	{
		/// <summary>
		/// Stored as a signed int, in line with the INT type and signed range that GetFieldType
		/// reports.
		/// </summary>
		protected int FieldData = 0;
		public Layer0Elem2Elem1Elem0(Variables theVariables):base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Binary;
		}
		protected override void ExecuteActions(byte [] Data,ref int DataPtr, int DataLeft)
		{
					}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool conditionsok=true;

			return conditionsok;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string checks="";
			// Any non-zero value adds a line of text to the check result; an all-zero field yields
			// an empty string.
			if (this.FieldData!=0)
				checks += "Reserved not 0\n";
			return checks;
		}
		protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
		{
			UInt16 value=65535;
			
			return value;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 12;
		}
		public override bool Execute(byte[] Data, byte [] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData,Data, mask,ref DataPtr,ignoreBufferUnderrun,false);
		}
		public override void Save(Stream packetWriter)
		{
			// Save and Load pass the same code and size, which keeps a stored value readable by
			// this field.
			SaveGeneric(packetWriter, 53, FieldData,2);
		}

		public override bool Load(Stream packetReader, ref System.Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 53, ref FieldData,2);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual= new DataTransport();
			if(!DataValid)
				visual.TransportType=DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID=8473285500738863155UL;
				visual.Name = "Reserved";
				visual.Description = "";
				visual.TransportType = DataTransport.TransportTypes.VALID;
				visual.Error = Error;
				visual.Value = GlobalFunctions.StringFromField (FieldData, Length, Mask,displayType);
				visual.ValueDescription = "";
				visual.ChildElems =null;
			}
			return visual;
		}
		public override string GetValue()
		{
			if(DataValid)
			{
				string ToDisplayName="";
				if (ValueID!= UInt16.MaxValue)
				{
			 
				}
				if(ToDisplayName!="")
					return GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType) +"("+ToDisplayName +")";
				else
					return GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
			}
			return null;
		}

		public override string GetValue( ProtocolInterface.DisplayTypes dt)
		{	
			if(DataValid)			  
				return GlobalFunctions.StringFromField(FieldData,Length,Mask,dt);
			return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation field = new ProtocolInterface.FieldInformation();
			field.FieldType = ProtocolInterface.FieldTypes.INT;
			field.Variability = ProtocolInterface.FieldVariability.CONSTANT;
			// Never reports fewer than 12 bits, even before Length is set by a decode.
			field.Length = (UInt16)Math.Max(Length,12);
			// The bounds are -2^11 = -2048 and 2^11 - 1 = 2047, the range of a 12-bit
			// two's-complement number.
			field.MinValue = (Int64)(-Math.Pow(2,11));
			field.MaxValue = ((UInt64)Math.Pow(2,11)-1) ; 
			field.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] 
			{	ProtocolInterface.DisplayTypes.Decimal,
				ProtocolInterface.DisplayTypes.Hexadecimal,
				ProtocolInterface.DisplayTypes.Binary 
			}
			;
			return field;
		}
		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add((Object)"Reserved",(Object)this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			if(!(cond.Value is UInt64))
				return false;
			// For example, Value 10 with Sign -1 gives -10, so SMALER matches only stored values
			// below -10.
			Int64 val = ((Int64)(UInt64)cond.Value)*cond.Sign;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUAL:
			
				// An EQUAL search that carries a value ID compares IDs and ignores the number.
				if (cond.ValueID!= UInt16.MaxValue){
					if(cond.ValueID==ValueID)
						return true;
				}
				else {
					if (FieldData== val)
						return true;
				}

				break; 
				case ProtocolInterface.SearchType.SMALEREQUAL:
					
					if (FieldData<=val)
						return true;
				break;
				case ProtocolInterface.SearchType.SMALER:
					
					if (FieldData<val)
						return true;
				break;
				case ProtocolInterface.SearchType.GREATEREQUAL:
					
					if (FieldData>=val)
						return true;
				break;
				case ProtocolInterface.SearchType.GREATER:
					
					if (FieldData>val)
						return true;
				break;
			}
			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!DataValid)
				return new byte[0];
			byte[] Data = new byte[Length];
			for (int i=0;i<Length;i++)
				Data[i] = (byte)(((FieldData)>>(UInt16)(Length-i-1))&1);
			return Data;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid)
				return new byte[0];
			if (Mask== null)
				return new byte[Length];
			else
				return Mask;
		}
		public override void SetValue(byte[] Data,byte[] mask)
		{
			if (DataValid)
			{
				FieldData=0;
				int i=0;
				for (; (i<Length)&(i<Data.Length);i++)
				{
					// Rebuilds the value from the low bit of each byte, so twelve 1 bytes give
					// 4095; a shorter Data leaves the missing low-order bits 0.
					FieldData |= ((Data[i])&1)<<(Length-i-1);
				}
				// Since i is at most Length, the fresh mask is Length bytes; SetValueGeneric then
				// gets the caller's mask and the count of bits read.
				Mask = new byte[Math.Max(i,Length)];
				
				SetValueGeneric( mask, i);
			}
		}
		public override UInt64 ID
		{
			get
			{
				// Must match visual.ID in GetVisual, so both name the same element.
				return 8473285500738863155UL;
			}
		}
	}
}
