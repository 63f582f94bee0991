/*
 * Decodes a 16-bit "Training Control" field whose recognised values 0, 1, 2, 4 and 8 are each
 * tested by a small Check class and mapped to IDs 16 to 20. ExecuteValue runs those checks in
 * order and falls back to 0xffff plus an "Invalid Value" error. GetVisual and GetValue show the
 * label instead of the number only when no mask entry is set. The remaining members save, load,
 * search and convert FieldData between integer and one-byte-per-bit forms.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Each of these five classes compares Value with a single constant and has no other effect;
	/// this one matches 0.
	/// </summary>
	public class Layer0Elem1Elem0Elem4Value1
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(0);
			if(matches)
			{
			}
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem4Value2
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(1);
			if(matches)
			{
			}
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem4Value3
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(2);
			if(matches)
			{
			}
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem4Value4
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			// 1, 2, 4 and 8 are separate bits, but a combination such as 3 or 12 matches none of
			// the checks and ends up as an invalid value.
			bool matches = Value==(4);
			if(matches)
			{
			}
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem4Value5
	{
		public static bool Check(uint Value,Variables TheVariables)
		{
			bool matches = Value==(8);
			if(matches)
			{
			}
			return matches;
		}
	}
	public class Layer0Elem1Elem0Elem4
		: Field
	{
		protected uint FieldData = 0;
		public Layer0Elem1Elem0Elem4(Variables theVariables) : base(theVariables)
        {
			displayType = ProtocolInterface.DisplayTypes.Decimal;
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
			return checkError;
		}
		protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
		{
			// The checks run in order and the first match returns; for example, FieldData 4 fails
			// the 0, 1 and 2 checks and yields 19.
			if(Layer0Elem1Elem0Elem4Value1.Check(FieldData, TheVariables)) return 16;/*normal (no reset, link enabled, no loopback, enable scrambling)*/
			if(Layer0Elem1Elem0Elem4Value2.Check(FieldData, TheVariables)) return 17;/*Assert Reset*/
			if(Layer0Elem1Elem0Elem4Value3.Check(FieldData, TheVariables)) return 18;/*Disable Link*/
			if(Layer0Elem1Elem0Elem4Value4.Check(FieldData, TheVariables)) return 19;/*Enable Loopback*/
			if(Layer0Elem1Elem0Elem4Value5.Check(FieldData, TheVariables)) return 20;/*Disable Scrambling*/
			// Reached for every unlisted value; the error text is appended only when DisableCheck
			// is false, and ID 0xffff is returned either way.
			if(!DisableCheck) Error = Error+"Invalid Value";
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return(16);
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// FieldData goes by reference to the inherited ExecuteMain along with the buffer, mask
			// and pointer.
			return(ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun,false));
		}
		public override void Save(System.IO.Stream packetWriter)
		{
			// Tag 15 and the 2 here must match the arguments Load passes.
			SaveGeneric(packetWriter, 15, FieldData, 2);
		}
		public override bool Load(System.IO.Stream packetReader, ref Int16 type)
		{
			return(LoadGeneric(packetReader, ref type, 15, ref FieldData, 2));
		}
		public override DataTransport GetVisual()
        {
			DataTransport dfe = new DataTransport();
			if(!DataValid)
				dfe.TransportType = DataTransport.TransportTypes.None;
			else
			{
				dfe.ID=0x75950c7299dea18fUL; dfe.Name="Training Control"; dfe.Description=""; dfe.TransportType=DataTransport.TransportTypes.FlowChart; dfe.Error=Error;
				dfe.Value=GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType); dfe.ValueDescription="";
				switch(ValueID)
				{
					case 16: dfe.ValueDescription="normal (no reset, link enabled, no loopback, enable scrambling)"; break;
					case 17: dfe.ValueDescription="Assert Reset"; break;
					case 18: dfe.ValueDescription="Disable Link"; break;
					case 19: dfe.ValueDescription="Enable Loopback"; break;
					case 20: dfe.ValueDescription="Disable Scrambling"; break;
					default: break;
				}
                // Mask counts as all masked when it is null or every entry is 0; only then, and
                // only for a known ID, is the numeric value replaced by its label.
                bool allMasked = true;
                if (Mask != null)
                {
                    for (int index = 0; index < Mask.Length; index++)
                        allMasked &= Mask[index] == 0;
                }
                if (allMasked && ValueID != 0xffff)
                    dfe.Value = dfe.ValueDescription;
				// Cleared in every case, so a known label survives only through the swap above;
				// with any nonzero mask entry only the number is shown.
				dfe.ValueDescription = "";
				dfe.ChildElems = null;
			}
			return dfe;
		}
		public override string GetValue()
        {
			if(DataValid)
			{
                bool allMasked = true;
                if (Mask != null)
                {
                    for (int index = 0; index < Mask.Length; index++)
                        allMasked &= Mask[index] == 0;
                }
                // Returns the bare label, without the number, under the same mask and ID test
                // GetVisual uses; otherwise it falls through to the formatted number.
                if (allMasked && ValueID != 0xffff)
                    switch (ValueID)
                    {
                        case 16: return "normal (no reset, link enabled, no loopback, enable scrambling)";
                        case 17: return "Assert Reset";
                        case 18: return "Disable Link";
                        case 19: return "Enable Loopback";
                        case 20: return "Disable Scrambling";
                        default: break;
                    }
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
			// Known values pair raw 0, 1, 2, 4 and 8 with IDs 16 to 20, the same pairs
			// ExecuteValue and the Check classes produce.
			info.MinValue = 0; info.MaxValue = ((1<<16)-1); info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[5]; info.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("normal (no reset, link enabled, no loopback, enable scrambling)",(object)0,(ushort)16,info.Length);
info.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("Assert Reset",(object)1,(ushort)17,info.Length);
info.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("Disable Link",(object)2,(ushort)18,info.Length);
info.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("Enable Loopback",(object)4,(ushort)19,info.Length);
info.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("Disable Scrambling",(object)8,(ushort)20,info.Length);
			info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.Hexadecimal,ProtocolInterface.DisplayTypes.Binary,ProtocolInterface.DisplayTypes.Decimal};
			return(info);
		}
		public override void FillElementList(ObjectHashTable ElementList)
        {
			ElementList.Add("Training Control", this);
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
					// Equal matches on ID when cond.ValueID is set and on the raw value otherwise;
					// the relational searches ignore IDs, and cond.Value must be a boxed ulong.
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
			// One output byte per bit, most significant first; with Length 16 and FieldData 8,
			// only Index 12 (shift 3) yields 1.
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
	            // Rebuilds FieldData from the low bit of each Data entry, reading at most Length
	            // entries; Data with a 1 only at index 12 gives 8, "Disable Scrambling".
	            for(i=0;(i<Length)&&(i<Data.Length);i++)
		            FieldData |= (uint)((Data[i]&1) << (Length-i-1));

				// The mask has Length entries because i cannot exceed Length; SetValueGeneric
				// receives the count of bits read.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask, i);
			}
        }
		/// <summary>
		/// Equals the ID GetVisual assigns.
		/// </summary>
		public override ulong ID { get { return 0x75950c7299dea18fUL; } }
	}
}
