/*
 * Decodes an 8-bit tag and numbers the pending transaction with it, together with the requester ID
 * built up in TheVariables. ExecuteMain reads the eight bits into FieldData, and ExecuteActions
 * then calls SetNr. Persistence uses type tag 137, and the formatting, search, bit-stream and edit
 * methods act only while DataValid is set.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	using System;
	using System.IO;
	using ProtocolInterface;
	// 3 Tag
	public class Layer0Elem3Elem18Elem1: Field
	{
		/// <summary>
		/// Holds the decoded 8-bit tag, 0 to 255.
		/// </summary>
		protected uint FieldData=(uint)0;
		public Layer0Elem3Elem18Elem1(Variables theVariables): base(theVariables)
		{
			displayType=DisplayTypes.BIN;
		}

		protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// Puts ReqID above the tag's eight bits: ReqID 181 with tag 42 gives 181*256+42 =
			// 46378. Whatever ReqID holds when this runs is used.
			TheVariables.PendingTransactions.SetNr((TheVariables.ReqID<<8)|FieldData);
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
			// Returns UInt16.MaxValue for every tag, so no symbolic value ID is ever assigned.
			return 65535;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The tag is a fixed eight bits wide.
			return 8;
		}

		public override bool Execute(byte[] Data,byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(System.IO.Stream packetWriter)
		{
			// Saved under type tag 137, the same tag Load checks for.
			SaveGeneric(packetWriter, 137, FieldData, 1);
		} // Save

		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, 137, ref FieldData, 1);
		} // Load

		public override DataTransport GetVisual()
		{
			DataTransport Result=new DataTransport();
			if (!DataValid)
				Result.TransportType=DataTransport.TransportTypes.Invalid;
			else 
			{
				Result.ID=0x7597284500010086;
				//Tag
				Result.Name="Tag";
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
				// With an always-empty description, the bare formatted tag is returned.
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
			// Reports at least eight bits; MaxValue is 2^8-1 = 255.
			fieldInfo.Length=(UInt16) Math.Max(Length, 8);
			i++;
			fieldInfo.MinValue=0;
			fieldInfo.MaxValue=(ulong) Math.Pow(2, 8)-1;
			FieldInformation fieldInformation1 = fieldInfo;
			DisplayTypes[] displayTypes1= new DisplayTypes[3];
			displayTypes1[1]=DisplayTypes.DEC;
			displayTypes1[2]=DisplayTypes.HEX;
			fieldInformation1.SupportedDisplayTypes=displayTypes1;
			return fieldInfo;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Tag", this);
		}

		public override bool Search( SearchConditions cond)
		{
			if (!this.DataValid) return false;
			if (!(cond.Value is UInt64)) return false;
			// The sign turns the magnitude into a signed bound; value 10 with Sign -1 gives -10,
			// which every tag exceeds.
			Int64 vHlp= (long)(UInt64)cond.Value*cond.Sign;
			switch (cond.Type)
			{
				// A raw comparison is made only when the condition carries UInt16.MaxValue as its
				// ValueID.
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
				// Tag 42 (00101010) becomes {0,0,1,0,1,0,1,0}.
				result[i]=(Byte)((FieldData>>(Length-i-1)) &1);
			}
			return result;
		}
		
		public override Byte[] GetMask(Byte[] payloadMask)
		{
			if (!this.DataValid) return new Byte[0];
			// An all-zero Length-byte mask is returned when none has been stored.
			if (Mask==null) return new Byte[Length];
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (DataValid)
			{
				FieldData=0;
				int i;
				// Missing trailing bits read as zero; Data {1} with Length 8 gives 128.
				for (i=0;(i<Length) && (i<Data.Length);i++)
				{
					FieldData |= (uint)((Data[i]&1)<<(Length-i-1));
				}
				// The mask always ends up Length bytes long, because i cannot pass Length.
				Mask= new byte[Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}
		public override UInt64 ID{get {return 0x7597284500010086;}}
	}
}
