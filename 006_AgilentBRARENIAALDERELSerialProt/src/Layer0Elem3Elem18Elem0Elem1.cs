/*
 * Decodes the 5-bit device-number part of the requester ID and adds it to the shared
 * TheVariables.ReqID. ExecuteMain in the base class reads the bits into FieldData, and
 * ExecuteActions then shifts the value into place. Save and Load store the value under type tag
 * 135. The formatting, search, bit-stream and edit methods act only while DataValid is set.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	using System;
	using System.IO;
	using ProtocolInterface;
	// 3 Requester ID
	public class Layer0Elem3Elem18Elem0Elem1: Field
	{
		/// <summary>
		/// Holds the decoded 5-bit value, 0 to 31.
		/// </summary>
		protected uint FieldData=(uint)0;
		public Layer0Elem3Elem18Elem0Elem1(Variables theVariables): base(theVariables)
		{
			displayType=DisplayTypes.BIN;
		}
		
		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// Shifts the device number above three low bits and ORs it into ReqID, so 22 (10110)
			// becomes 176; bits already set in ReqID stay set.
			TheVariables.ReqID |= (ushort) (FieldData <<3);
		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool Result=true;
		
			return Result;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string ErrorMsg="";
		
			return ErrorMsg;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			// Always returns UInt16.MaxValue, the same marker that Search treats as a request to
			// compare raw numbers.
			return 65535;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The field is a fixed five bits wide.
			return 5;
		}
	
		public override bool Execute(byte[] Data,byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(System.IO.Stream packetWriter)
		{
			// Written under type tag 135, and Load accepts the record only under that same tag.
			SaveGeneric(packetWriter, 135, FieldData, 1);
		} // Save

		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 135, ref FieldData, 1);
		} // Load

		public override DataTransport GetVisual()
		{
			DataTransport Result=new DataTransport();
		
			if (!DataValid)
				Result.TransportType=DataTransport.TransportTypes.Invalid;
			else 
			{
				Result.ID=0x7597284500010084;
				Result.Name="Device Number (Requester)";
				Result.Description="";
				Result.TransportType=DataTransport.TransportTypes.Field;
				Result.Error=this.Error;
				Result.Value=GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
				Result.ValueDescription="";
				Result.ChildElems=null;
			}
			return Result;
		}

		public override string  GetValue()
		{
			if(this.DataValid)
			{
				string ValueDescription="";
				uint Val_i=ValueID;
				// ValueDescription is always empty here, so only the formatted number is returned.
				if (ValueDescription!="") {return (GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + ValueDescription + ")");}
				else {return (GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType));}
			}
			else
				return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(this.DataValid)
			{
				return (GlobalFunctions.StringFromField(FieldData, Length, Mask, dt));
			}
			else
				return null;
		}
		
		public override FieldInformation GetFieldType()
		{
			FieldInformation fieldInfo=new FieldInformation();
			fieldInfo.FieldType=FieldTypes.Integer;
			fieldInfo.Variability=FieldVariability.Invariable;
			long i=0;
			// Reports at least five bits even if Length is smaller; MaxValue is 2^5-1 = 31.
			fieldInfo.Length=(UInt16) Math.Max(Length, 5);
			i++;
			fieldInfo.MinValue=0;
			fieldInfo.MaxValue=(ulong) Math.Pow(2, 5)-1;
			FieldInformation fieldInformation1 = fieldInfo;
			DisplayTypes[] displayTypes1= new DisplayTypes[3];
			displayTypes1[1]=DisplayTypes.DEC;
			displayTypes1[2]=DisplayTypes.HEX;
			fieldInformation1.SupportedDisplayTypes=displayTypes1;
			return fieldInfo;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Device Number (Requester)", this);
		}

		public override bool Search( SearchConditions cond)
		{
			if (!this.DataValid) return false;
			if (!(cond.Value is UInt64)) return false;
			// Applies the condition's sign to the magnitude: value 3 with Sign -1 gives -3, so
			// less and lessEqual then never match.
			Int64 vHlp= (long)(UInt64)cond.Value*cond.Sign;
			switch (cond.Type)
			{
				// With ValueID equal to UInt16.MaxValue the raw numbers are compared; otherwise
				// the condition's value ID must equal this field's ValueID.
				case SearchType.equal: if ((cond.ValueID==UInt16.MaxValue && (Int64)FieldData==vHlp)  || (cond.ValueID!=UInt16.MaxValue && cond.ValueID==ValueID)) {return true;} break; 
				case SearchType.lessEqual: if ((Int64)FieldData<=vHlp) {return true;} break; 
				case SearchType.less: if ((Int64)FieldData<vHlp) {return true;} break; 
				case SearchType.greaterEqual: if ((Int64)FieldData>=vHlp) {return true;} break; 
				case SearchType.greater: if ((Int64)FieldData>vHlp) {return true;} break; 
			}
			return false;
		}
		public override byte[] CreateBitStream(Byte[] payload)
		{
			if (!this.DataValid) return new Byte[0];
			Byte[] result=new byte[Length];
			for (int i=0;i<Length;i++)
			{
				// Emits one byte per bit, most significant first; Length 5 and value 22 give
				// {1,0,1,1,0}.
				result[i]=(Byte)((FieldData>>(Length-i-1)) &1);
			}
			return result;
		}

		public override Byte[] GetMask(Byte[] payloadMask)
		{
			if (!this.DataValid) return new Byte[0];
			// With no stored mask, an all-zero array of Length bytes is returned.
			if (Mask==null) return new Byte[Length];
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid)
			{
				FieldData=0;
				int i;
				// Reverses CreateBitStream using only the low bit of each byte; a shorter Data
				// leaves the low bits zero, so {1,1} with Length 5 gives 24.
				for (i=0;(i<Length) && (i<Data.Length);i++)
				{
					FieldData |= (uint)((Data[i]&1)<<(Length-i-1));
				}
				// i never exceeds Length, so the mask always has Length bytes.
				Mask= new byte[Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override UInt64 ID{get {return 0x7597284500010084;}}
	}
}
