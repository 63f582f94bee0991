/*
 * Reads an 8-bit Bus Number and seeds the shared CompID value with it. Its action writes the bus
 * number into bits 15 to 8 of CompID and clears the lower bits. The Device and Function fields,
 * Elem1 and Elem2, then OR their bits into the same value. The condition always holds, and the
 * check never reports an error. The value can be displayed, searched with a signed comparison,
 * saved and loaded under type code 125, and converted to and from a per-bit byte stream.
 */
using System;
using System.IO;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem5Elem0Elem0 : Field
	{
        protected uint FieldData = 0;
    	
        public Layer0Elem3Elem17Elem5Elem0Elem0(Variables theVariables) : base(theVariables)
        {
            this.displayType = DisplayTypes.Hexadecimal;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            // This assigns rather than ORs, which discards any earlier CompID bits, so it must act
            // before the Elem1 and Elem2 actions or their bits are lost. A bus number of 0x12
            // gives 0x1200.
            TheVariables.CompID = (ushort)(FieldData << 8);
        }
        
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool conditionTrue = true;
            // No condition is applied, so the field is enabled whatever the state of TheVariables.
            return conditionTrue;
        }
        
        protected override string ExecuteCheck(int DataLeft)
        {
            // No range check is applied, so every 8-bit value is accepted.
            string Error = "";
            return Error;
        }
        
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            // A ValueID of 65535 is what makes Search's Equal case compare the raw number.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // The length is in bits; 8 bits shifted left by 8 fill the upper byte of CompID.
            return 8;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // Type code 125 with size 1; the two Completer fields that follow use codes 126 and
            // 127.
            SaveGeneric(packetWriter, 125, FieldData, 1);
        }
        
        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 125, ref FieldData, 1);
        }
        
        public override DataTransport GetVisual()
    	{
        	DataTransport theVisual = new DataTransport();
            
            // An invalid field returns only the Invalid transport type.
            if (DataValid == false)
            {
                theVisual.TransportType = DataTransport.TransportTypes.Invalid;
                return theVisual;
            }
            
            theVisual.ID = 8473285500738863226;
            theVisual.Name = "Bus Number (Completer)";
            theVisual.Description = "";
        	theVisual.TransportType = DataTransport.TransportTypes.BitField;
            theVisual.Error = Error;
            theVisual.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            theVisual.ValueDescription = "";
			theVisual.ChildElems = null;
            
            return theVisual;
        }
        
        public override string GetValue()
        {
            if (DataValid == true)
            {
				string currValueName = "";
                if (currValueName != "")
    				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType) + "(" + currValueName + ")";
    			else
    				return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            }
            else
                return null;
        }
        
        public override string GetValue(DisplayTypes dt)
        {
            if (DataValid == true)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            else
                return null;
        }
        
        public override FieldInformation GetFieldType()
        {
            FieldInformation info = new FieldInformation();
            info.FieldType = FieldTypes.BitField;
            info.Variability = FieldVariability.Arbitrary;
            // The reported length is never below 8.
            info.Length = System.Math.Max((ushort)Length, (ushort)8);
            info.MinValue = 0;
            // The largest 8-bit value, 255.
            info.MaxValue = (ulong)System.Math.Pow(2, 8) - 1;
            info.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.Hexadecimal, DisplayTypes.Binary, DisplayTypes.Decimal };
            return info;
        }
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Bus Number (Completer)", this);
        }
        
        public override bool Search(SearchConditions cond)
        {
            if (!DataValid)
                return false;
            
            // Only a boxed ulong is accepted as the search value.
            if (!(cond.Value is ulong))
                return false;
            
            // The search value is scaled by cond.Sign and compared as a long. With a value of 5
            // and a Sign of -1 the target is -5, so a bus number of 0 satisfies Greater.
            long signedValue = (long)(ulong)(cond.Value) * cond.Sign;
            
            switch (cond.Type)
            {
            	case SearchType.Equal:
            		// A ValueID other than 65535 matches on the value identifier alone.
            		if (cond.ValueID != 65535)
            		{
            			if (cond.ValueID == ValueID)
            				return true;
            		} else if ((long)FieldData == signedValue)
            			return true;
            		break;
                case SearchType.GreaterEqual:
                    if ((long)FieldData >= signedValue)
                        return true;
                    break;
                case SearchType.Greater:
                    if ((long)FieldData > signedValue)
                        return true;
                    break;
                case SearchType.LesserEqual:
                    if ((long)FieldData <= signedValue)
                        return true;
                    break;
                case SearchType.Lesser:
                    if ((long)FieldData < signedValue)
                        return true;
                    break;
            }
            
            // Search types without a case above also end here.
            return false;
        }
        
        public override byte[] CreateBitStream(byte[] payload)
        {
            if (DataValid == false)
                return new byte[0];
            
            byte[] Data = new byte[Length];
            
            // One byte is emitted per bit, most significant first: 0x12 becomes 0,0,0,1,0,0,1,0.
            for (int BitPtr = 0; BitPtr < Length; BitPtr++)
            {
                Data[BitPtr] = (byte)(FieldData >> (Length - BitPtr - 1) & 1);
            }
            
            return Data;
        }
        
        public override byte[] GetMask(byte[] payloadMask)
        {
            if (DataValid == false)
                return new byte[0];
            
            // A missing mask becomes a zero-filled array of Length bytes.
            if (Mask == null)
                    return new byte[Length];
            else
                    return Mask;
        }
        public override void SetValue(byte[] Data, byte[] mask)
		{
            if (DataValid == false)
                return;

            // FieldData is rebuilt from the low bit of each input byte, the first byte going to
            // the highest bit.
            FieldData = 0;

            int i;
            // With Data of only 1,1 the result is 0xC0: the top two bits are set and the remaining
            // six stay zero.
            for (i = 0; (i < Length) && (i < Data.Length); i++)
                FieldData |= (uint)(Data[i] & 1) << (Length - i - 1);

            // Since i is at most Length, the mask is always Length bytes long.
            Mask = new byte[System.Math.Max(i, Length)];
            SetValueGeneric(mask, i);
		}
        public override ulong ID
        {
            // GetVisual reports the same identifier.
            get {return 8473285500738863226;}
        }
    }
}
