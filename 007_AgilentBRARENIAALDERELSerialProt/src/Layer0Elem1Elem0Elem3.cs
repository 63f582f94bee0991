/*
 * Models a 16-bit binary "Data Rate" field. ExecuteCheck rejects values other than 0 and 2, and
 * ExecuteValue gives ID 14 to a value that Layer0Elem1Elem0Elem3Value1 accepts. GetVisual,
 * GetValue and GetFieldType turn that ID into the "2.5 GBit/s" label. The other members save,
 * load, search and convert FieldData to and from one-byte-per-bit streams, and the value, search
 * and bit-stream methods return null, false or empty arrays while DataValid is false.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem1Elem0Elem3
		: Field
	{
		protected uint FieldData = 0;
		public Layer0Elem1Elem0Elem3(Variables theVariables) : base(theVariables)
        {
			displayType = ProtocolInterface.DisplayTypes.Binary;
        }
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
		}
        protected override bool ExecuteConditions(int DataLeft)
        {
			bool conditionsFine = true;
            return conditionsFine;
        }
		protected override string ExecuteCheck(int DataLeft)
		{
			string checkError="";
			// Only 0 and 2 pass; any other value, such as 5, adds "Invalid Data Rate" to the
			// returned text, and an empty string means the check passed.
			if(FieldData!=2 && FieldData!=0)
				checkError += "Invalid Data Rate\n";
			return checkError;
		}
		protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
		{
			// Only a value accepted by Layer0Elem1Elem0Elem3Value1 gets ID 14; every other value
			// returns 0xffff, and unlike the sibling fields no "Invalid Value" text is added to
			// Error here.
			if(Layer0Elem1Elem0Elem3Value1.Check(FieldData, TheVariables)) return 14;/*2.5 Gbit/s*/
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return(16);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun,false));
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Save and Load pass the same 13 and 2 arguments; keep them equal so a saved field
			// reads back into this class.
			SaveGeneric(packetWriter, 13, FieldData, 2);
		}
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 13, ref FieldData, 2));
		}
		public override DataTransport GetVisual()
        {
			DataTransport dfe = new DataTransport();
			if(!DataValid)
				dfe.TransportType = DataTransport.TransportTypes.None;
			else
			{
				dfe.ID=0x75950c7299dea18dUL; dfe.Name="Data Rate"; dfe.Description=""; dfe.TransportType=DataTransport.TransportTypes.FlowChart; dfe.Error=Error;
				dfe.Value=GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType); dfe.ValueDescription="";
				ushort VarID = ValueID;
				switch(VarID)
				{
					case 14: dfe.ValueDescription="2.5 GBit/s"; break;
					default: break;
				}
				dfe.ChildElems = null;
			}
			return dfe;
		}
		public override string GetValue()
        {
			if(DataValid)
			{
				string ValueDescription = "";
				// A known ID puts its label in parentheses after the formatted value; an unknown
				// one (0xffff) returns the formatted value alone.
				if(ValueID!=0xffff)
				{
					ushort VarID = ValueID;
					switch(VarID)
					{
						case 14: ValueDescription="2.5 GBit/s"; break;
						default: break;
					}
				}
				if(ValueDescription!="")
					return(GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType)+"("+ValueDescription+")");
				else
					return(GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType));
			}
			return(null);
		}
		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if(DataValid)
				return(GlobalFunctions.StringFromField(FieldData,Length,Mask,dt));
			return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation info = new ProtocolInterface.FieldInformation(); info.FieldType=ProtocolInterface.FieldTypes.Binary; info.Variability=ProtocolInterface.FieldVariability.Fixed; int index=0;
			info.Length = (ushort)Math.Max(Length,16); index=1;
			// Advertises the full range 0 to (1<<16)-1 = 65535 and one known value, raw 2 with ID
			// 14.
			info.MinValue = 0; info.MaxValue = ((1<<16)-1); info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[1]; info.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("2.5 GBit/s",(object)2,(ushort)14,info.Length);
			info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.Hexadecimal,ProtocolInterface.DisplayTypes.Binary,ProtocolInterface.DisplayTypes.Decimal};
			return(info);
		}
		public override void FillElementList(ObjectHashTable ElementList)
        {
			ElementList.Add("Data Rate", this);
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
        {
			if(!DataValid)
				return false;
			else if(!(cond.Value is ulong))
				return false;
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.Equal:
					// Queries must be boxed ulong values, so a boxed int or uint returns false.
					// With a value ID set, Equal compares IDs and ignores cond.Value; the
					// relational cases compare raw values, and other search types fall through to
					// false.
					if(cond.ValueID!=0xffff)
					{
						if(cond.ValueID==ValueID) return true;
					}
					else if(FieldData==(ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.LessOrEqual:
					if(FieldData<=(ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Less:
					if(FieldData<(ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.GreaterOrEqual:
					if(FieldData>=(ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.Greater:
					if(FieldData>(ulong)cond.Value)
						return true;
					break;
			}
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid)
				return new byte[0];
			byte[] data = new byte[Length];
			// Emits one byte per bit, most significant first: with Length 16 and FieldData 2,
			// Index 14 shifts by 1 and gets 1, so data[14] is the only 1.
			for(int Index=0;Index<Length;Index++)
				data[Index] = (byte)((FieldData>>(Length-Index-1))&1);
			return data;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid)
				return new byte[0];
			if(Mask==null)
                return new byte[Length];
            return Mask;
		}
		public override void SetValue(byte[] Data, byte[] mask)
        {
			if(DataValid)
            {
				FieldData = 0;
	            int i;
	            // Reverses CreateBitStream by taking the low bit of each Data entry, most
	            // significant first, and stops at the shorter of Length and Data.Length, so
	            // missing low bits stay 0.
	            for(i=0;(i<Length)&&(i<Data.Length);i++)
		            FieldData |= (uint)((Data[i]&1) << (Length-i-1));

				// i never exceeds Length, so the new mask has Length entries; SetValueGeneric gets
				// the number of bits actually copied.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask, i);
			}
        }
		public override ulong ID { get { return 0x75950c7299dea18dUL; } }
	}
}
