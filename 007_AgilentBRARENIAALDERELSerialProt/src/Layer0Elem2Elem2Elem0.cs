/*
 * Models a 2-bit unsigned field named "Reserved", shown in binary, decoded without a condition and
 * reported when not zero. Execute gives FieldData to the base ExecuteMain by reference, and the
 * overrides fix the length at 2 bits and add the non-zero check. All display, search, bit-stream
 * and SetValue work then uses that FieldData. Save and Load keep it under a shared record code
 * with a size of 1.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem2Elem0 : Field // Field
	{
		/// <summary>
		/// Unsigned storage for the two bits, so its values run 0 to 3.
		/// </summary>
		protected uint FieldData = 0;
		public Layer0Elem2Elem2Elem0(Variables theVariables):base(theVariables)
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
			// Any value other than 0, that is 1, 2 or 3, adds the reserved-field message; 0 leaves
			// the check text empty.
			if (this.FieldData!=0)
				checks += "Reserved field not 0\n";
			return checks;
		}
		protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
		{
			UInt16 value=65535;
			
			return value;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 2;
		}
		public override bool Execute(byte[] Data, byte [] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData,Data, mask,ref DataPtr,ignoreBufferUnderrun,false);
		}
		public override void Save(Stream packetWriter)
		{
			// Save and Load use identical code and size arguments so the stored record maps back
			// to this field.
			SaveGeneric(packetWriter, 56, FieldData,1);
		}

		public override bool Load(Stream packetReader, ref System.Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 56, ref FieldData,1);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual= new DataTransport();
			if(!DataValid)
				visual.TransportType=DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID=8473285500738863158UL;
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
			field.FieldType = ProtocolInterface.FieldTypes.UINT;
			field.Variability = ProtocolInterface.FieldVariability.CONSTANT;
			// At least 2 bits are reported even before Length is set.
			field.Length = (UInt16)Math.Max(Length,2);
			field.MinValue = 0;
			// 2^2 - 1 = 3, the largest 2-bit value.
			field.MaxValue = ((UInt64)Math.Pow(2,2)-1) ; 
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
			// With Value 1 and Sign 1, SMALEREQUAL matches stored values 0 and 1.
			Int64 val = ((Int64)(UInt64)cond.Value)*cond.Sign;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUAL:
			
				// An EQUAL search carrying a value ID matches on ID and skips the numeric
				// comparison.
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
			// Most significant bit first, one byte each: FieldData 2 gives {1, 0}.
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
					// Each byte's low bit lands at position Length-i-1, so Data {1} gives 2 and
					// leaves the last bit 0.
					FieldData |= (((uint)(Data[i]))&1)<<(Length-i-1);
				}
				// At most Length bits are read, so the mask is Length bytes before SetValueGeneric
				// handles the caller's mask.
				Mask = new byte[Math.Max(i,Length)];
				
				SetValueGeneric( mask, i);
			}
		}
		public override UInt64 ID
		{
			get
			{
				// Must equal the ID written in GetVisual.
				return 8473285500738863158UL;
			}
		}
	}
}
