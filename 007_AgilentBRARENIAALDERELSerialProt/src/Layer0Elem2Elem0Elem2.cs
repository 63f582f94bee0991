/*
 * Models a 3-bit unsigned field named "Virtual Channel", shown in hexadecimal and decoded only
 * while the shared VCField flag in Variables is set. Execute passes FieldData by reference to the
 * base ExecuteMain, and the overrides supply the condition, the fixed 3-bit length and an empty
 * check. Once the data is valid, the display, search, re-encoding and SetValue methods all read or
 * rewrite that one FieldData. Save and Load persist it under a shared record code with a size of
 * 1.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem2Elem0Elem2 : Field // Field
	{
		/// <summary>
		/// Holds the decoded bits as an unsigned number; SetValue overwrites it and every other
		/// method reads it.
		/// </summary>
		protected uint FieldData = 0;
		public Layer0Elem2Elem0Elem2(Variables theVariables):base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hexadecimal;
		}
		protected override void ExecuteActions(byte [] Data,ref int DataPtr, int DataLeft)
		{
					}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool conditionsok=true;

			// The shared VCField flag is ANDed in, so the field is skipped whenever that flag is
			// false, however much data is left.
			conditionsok &= TheVariables.VCField;
			return conditionsok;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string checks="";

			return checks;
		}
		protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
		{
			UInt16 value=65535;
			
			return value;
		}
		/// <summary>
		/// Fixed width of 3 bits regardless of the data left; the 0 to 7 range in GetFieldType
		/// assumes the same width.
		/// </summary>
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 3;
		}
		public override bool Execute(byte[] Data, byte [] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData,Data, mask,ref DataPtr,ignoreBufferUnderrun,false);
		}
		public override void Save(Stream packetWriter)
		{
			// Save and Load pass the same record code and size, so a stored value reads back into
			// this field.
			SaveGeneric(packetWriter, 51, FieldData,1);
		}

		public override bool Load(Stream packetReader, ref System.Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 51, ref FieldData,1);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual= new DataTransport();
			if(!DataValid)
				visual.TransportType=DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID=8473285500738863153UL;
				visual.Name = "Virtual Channel";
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

		/// <summary>
		/// Formats like GetValue but with the caller's display type, and returns null when the
		/// field holds no valid data.
		/// </summary>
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
			// Reports at least 3 bits even when Length is smaller, e.g. 0 before any decode.
			field.Length = (UInt16)Math.Max(Length,3);
			field.MinValue = 0;
			field.MaxValue = ((UInt64)Math.Pow(2,3)-1) ; 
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
			ElementList.Add((Object)"Virtual Channel",(Object)this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid)
				return false;
			if(!(cond.Value is UInt64))
				return false;
			// The unsigned search value is made signed and multiplied by Sign: Value 3 with Sign
			// -1 gives -3, so GREATER then matches every stored value.
			Int64 val = ((Int64)(UInt64)cond.Value)*cond.Sign;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUAL:
			
				// An EQUAL search that names a value ID compares IDs only; otherwise it compares
				// the number.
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
				// Stops at Length or at the end of Data, whichever comes first; missing trailing
				// bits stay 0, so Data {1, 1} with Length 3 gives 6.
				for (; (i<Length)&(i<Data.Length);i++)
				{
					FieldData |= (((uint)(Data[i]))&1)<<(Length-i-1);
				}
				// i never exceeds Length, so the fresh mask is Length bytes; SetValueGeneric then
				// receives the caller's mask and the number of bits read.
				Mask = new byte[Math.Max(i,Length)];
				
				SetValueGeneric( mask, i);
			}
		}
		public override UInt64 ID
		{
			get
			{
				return 8473285500738863153UL;
			}
		}
	}
}
