/*
 * Decodes a 64-bit Address field. Execute passes the ulong FieldData by reference to the base
 * class's ExecuteMain. The protected overrides give the base class its condition, the 64-bit
 * length, an alignment check and the action text. The condition needs bit 0 of Fmt to be set, the
 * opposite of the 32-bit sibling Elem1, so any Fmt value enables only one of the two. Once
 * decoded, the value can be displayed, searched, saved and loaded under type code 121. It can also
 * be turned into a one-byte-per-bit stream and rebuilt from one through SetValue.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem4Elem0 : Field
	{
        /// <summary>
        /// A ulong holds all 64 bits that ExecuteLength asks for.
        /// </summary>
        protected ulong FieldData = 0;
    	
        public Layer0Elem3Elem17Elem4Elem0(Variables theVariables) : base(theVariables)
        {
            this.displayType = DisplayTypes.Hexadecimal;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            // Marshal.SizeOf of a ulong is 8, so the text is always formatted 64 bits wide with no
            // mask, whatever Length holds.
            TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField(FieldData, Marshal.SizeOf(FieldData.GetType())*8, null, DisplayTypes.Hexadecimal));
        }
        
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool conditionTrue = true;
    		// An Fmt of 0x1 or 0x3 satisfies this test. An Fmt of 0x2 fails it and leaves the
    		// address to Elem1.
    		conditionTrue = ((this.TheVariables.Fmt & (uint)1) == (uint)1);
            return conditionTrue;
        }
        
        protected override string ExecuteCheck(int DataLeft)
        {
            // An address with either of its low two bits set fails the check. 0x1004 passes, while
            // 0x1006 gives 0x1006 & 3 = 2 and appends the message.
            string Error = "";
    		// Checking ellipsis
            if (((FieldData & (ulong)3) != (ulong)0))
                Error += "Address not DWORD-aligend\n";
            return Error;
        }
        
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            // Search treats a ValueID of 65535 as the case where the raw number is compared, and
            // this field always returns that value.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // The length is counted in bits and matches the width of FieldData.
            return 64;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter)
        {
            SaveGeneric(packetWriter, 121, FieldData);
        }
        
        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 121, ref FieldData);
        }
        
        public override DataTransport GetVisual()
    	{
        	DataTransport theVisual = new DataTransport();
            
            // Without valid data only the Invalid transport type is set, and ID, name and value
            // stay at their defaults.
            if (DataValid == false)
            {
                theVisual.TransportType = DataTransport.TransportTypes.Invalid;
                return theVisual;
            }
            
            // The ID property returns this same constant.
            theVisual.ID = 8473285500738863222;
            theVisual.Name = "Address";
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
            info.FieldType = FieldTypes.UInt64;
            info.Variability = FieldVariability.Arbitrary;
            // The reported length is never below 64, even if Length is smaller.
            info.Length = System.Math.Max((ushort)Length, (ushort)64);
            info.MinValue = 0;
            info.MaxValue = (ulong)System.Math.Pow(2, 64) - 1;
            info.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.Hexadecimal, DisplayTypes.Binary, DisplayTypes.Decimal };
            return info;
        }
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Elem1 registers itself under the same Address key.
            ElementList.Add("Address", this);
        }
        
        public override bool Search(SearchConditions cond)
        {
            if (!DataValid)
                return false;
            
            // Only a boxed ulong is accepted. A boxed int or long makes the search fail before any
            // comparison.
            if (!(cond.Value is ulong))
                return false;
            
            switch (cond.Type)
            {
            	case SearchType.Equal:
            		// For Equal, a ValueID other than 65535 matches on the value identifier alone,
            		// and the address itself is not compared.
            		if (cond.ValueID != 65535)
            		{
            			if (cond.ValueID == ValueID)
            				return true;
            		} else if (FieldData == (ulong)cond.Value)
            			return true;
            		break;
                case SearchType.GreaterEqual:
                    if (FieldData >= (ulong)cond.Value)
                        return true;
                    break;
                case SearchType.Greater:
                    if (FieldData > (ulong)cond.Value)
                        return true;
                    break;
                case SearchType.LesserEqual:
                    if (FieldData <= (ulong)cond.Value)
                        return true;
                    break;
                case SearchType.Lesser:
                    if (FieldData < (ulong)cond.Value)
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
            
            // One byte is written per bit, most significant bit first, each byte 0 or 1. A
            // FieldData of 0x8000000000000001 gives a first and last byte of 1 with 62 zeros
            // between them.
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
            
            // A missing mask is replaced by a zero-filled array of Length bytes.
            if (Mask == null)
                    return new byte[Length];
            else
                    return Mask;
        }
        public override void SetValue(byte[] Data, byte[] mask)
		{
            if (DataValid == false)
                return;

            // SetValue reverses CreateBitStream: bit 0 of each input byte becomes one field bit,
            // and the first byte is the most significant.
            FieldData = 0;

            int i;
            // The ulong cast keeps the shift in 64 bits, because an int shift uses only the low 5
            // bits of its count and would wrap for positions 32 and up. If Data is shorter than
            // Length, only the top bits are filled and the lower ones stay zero.
            for (i = 0; (i < Length) && (i < Data.Length); i++)
                FieldData |= (ulong)(byte)(Data[i] & 1) << (Length - i - 1);

            // i never exceeds Length, so this array is always Length bytes long.
            Mask = new byte[System.Math.Max(i, Length)];
            SetValueGeneric(mask, i);
		}
        public override ulong ID
        {
            // GetVisual reports the same identifier.
            get {return 8473285500738863222;}
        }
    }
}
