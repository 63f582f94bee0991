/*
 * Reads a 5-bit Device Number and merges it into the shared CompID value between the bus number
 * and the function number. Its action ORs the field into bits 7 to 3, relying on Elem0 having
 * already written the bus number and cleared the lower bits. The condition always holds, and no
 * check is made. Display, signed search, save and load under type code 126, and bit-stream
 * conversion follow the same pattern as the bus number field.
 */
using System;
using System.IO;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem5Elem0Elem1 : Field
	{
        protected uint FieldData = 0;
    	
        public Layer0Elem3Elem17Elem5Elem0Elem1(Variables theVariables) : base(theVariables)
        {
            this.displayType = DisplayTypes.Hexadecimal;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            // The left shift by 3 leaves bits 2 to 0 free for the function number. A device number
            // of 3 adds 0x18, so a CompID of 0x1200 becomes 0x1218.
            TheVariables.CompID |= (ushort)(FieldData << 3);
        }
        
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool conditionTrue = true;
            // The field applies whatever the state of TheVariables.
            return conditionTrue;
        }
        
        protected override string ExecuteCheck(int DataLeft)
        {
            // Every 5-bit value is accepted, so no error is ever reported.
            string Error = "";
            return Error;
        }
        
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            // Returning 65535 makes an Equal search compare the raw device number.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // Five bits cover device numbers 0 to 31.
            return 5;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // Type code 126 with size 1, between the bus number's 125 and the function number's
            // 127.
            SaveGeneric(packetWriter, 126, FieldData, 1);
        }
        
        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 126, ref FieldData, 1);
        }
        
        public override DataTransport GetVisual()
    	{
        	DataTransport theVisual = new DataTransport();
            
            // When the data is invalid, only the Invalid transport type is filled in.
            if (DataValid == false)
            {
                theVisual.TransportType = DataTransport.TransportTypes.Invalid;
                return theVisual;
            }
            
            theVisual.ID = 8473285500738863227;
            theVisual.Name = "Device Number (Completer)";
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
            // The reported length is never below 5.
            info.Length = System.Math.Max((ushort)Length, (ushort)5);
            info.MinValue = 0;
            // 2^5 - 1 is 31.
            info.MaxValue = (ulong)System.Math.Pow(2, 5) - 1;
            info.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.Hexadecimal, DisplayTypes.Binary, DisplayTypes.Decimal };
            return info;
        }
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Device Number (Completer)", this);
        }
        
        public override bool Search(SearchConditions cond)
        {
            if (!DataValid)
                return false;
            
            // Any search value that is not a boxed ulong fails the search.
            if (!(cond.Value is ulong))
                return false;
            
            // The search value times cond.Sign becomes a signed target. With a value of 4 and a
            // Sign of -1 the target is -4, so every device number satisfies GreaterEqual.
            long signedValue = (long)(ulong)(cond.Value) * cond.Sign;
            
            switch (cond.Type)
            {
            	case SearchType.Equal:
            		// A ValueID other than 65535 matches on the value identifier alone, ignoring
            		// the device number.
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
            
            // Bits are emitted most significant first as bytes of 0 or 1, so 0x13 (binary 10011)
            // becomes 1,0,0,1,1.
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
            
            // A missing mask is replaced by Length zero bytes.
            if (Mask == null)
                    return new byte[Length];
            else
                    return Mask;
        }
        public override void SetValue(byte[] Data, byte[] mask)
		{
            if (DataValid == false)
                return;

            // FieldData is rebuilt from bit 0 of each input byte, the first byte becoming the
            // highest of the 5 bits.
            FieldData = 0;

            int i;
            // Input of 1,0 gives binary 10000, which is 16: the missing low bits stay zero.
            for (i = 0; (i < Length) && (i < Data.Length); i++)
                FieldData |= (uint)(Data[i] & 1) << (Length - i - 1);

            // The mask is always Length bytes long, because i never exceeds Length.
            Mask = new byte[System.Math.Max(i, Length)];
            SetValueGeneric(mask, i);
		}
        public override ulong ID
        {
            // GetVisual reports the same identifier.
            get {return 8473285500738863227;}
        }
    }
}
