/*
 * Decodes a 32-bit Address field held in a uint. It is the counterpart of the 64-bit Elem0: its
 * condition needs bit 0 of Fmt to be clear. Execute hands FieldData by reference to the base
 * class's ExecuteMain, and the protected overrides supply the 32-bit length, the alignment check
 * and the action text. The decoded value can then be displayed, searched, saved and loaded under
 * type code 122 with size 4, and converted to and from a one-byte-per-bit stream.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem4Elem1 : Field
	{
        /// <summary>
        /// A uint matches the 32-bit length returned by ExecuteLength.
        /// </summary>
        protected uint FieldData = 0;
    	
        public Layer0Elem3Elem17Elem4Elem1(Variables theVariables) : base(theVariables)
        {
            this.displayType = DisplayTypes.Hexadecimal;
        }
        
        protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
            // Marshal.SizeOf of a uint is 4, so the text is formatted 32 bits wide with no mask.
            TheVariables.PendingTransactions.AddText("Address: " + GlobalFunctions.StringFromField(FieldData, Marshal.SizeOf(FieldData.GetType())*8, null, DisplayTypes.Hexadecimal));
        }
        
        protected override bool ExecuteConditions(int DataLeft)
        {
            bool conditionTrue = true;
    		// This is the negation of Elem0's test. With Fmt 0x2 this field applies; with Fmt 0x1
    		// or 0x3 it does not.
    		conditionTrue = !((this.TheVariables.Fmt & (uint)1) == (uint)1);
            return conditionTrue;
        }
        
        protected override string ExecuteCheck(int DataLeft)
        {
            // Only multiples of 4 pass. For example 0x20 passes, while 0x21 gives 0x21 & 3 = 1 and
            // the error text is appended.
            string Error = "";
    		// Checking ellipsis
            if (((FieldData & (uint)3) != (uint)0))
                Error += "Address not DWORD-aligend\n";
            return Error;
        }
        
        protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
        {
            // A ValueID of 65535 is what makes Search's Equal case compare the raw address.
            return 65535;
        }
        
        protected override int ExecuteLength(int DataLeft, int DataPtr)
        {
            // The length is in bits: 32 here, against 64 in Elem0.
            return 32;
        }
        
        public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The trailing 4 passed here and in Load is absent from Elem0's calls, which use the
            // same helpers with type 121.
            SaveGeneric(packetWriter, 122, FieldData, 4);
        }
        
        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, 122, ref FieldData, 4);
        }
        
        public override DataTransport GetVisual()
    	{
        	DataTransport theVisual = new DataTransport();
            
            // An invalid field yields only the Invalid transport type.
            if (DataValid == false)
            {
                theVisual.TransportType = DataTransport.TransportTypes.Invalid;
                return theVisual;
            }
            
            // The ID property returns this same constant.
            theVisual.ID = 8473285500738863223;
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
            info.FieldType = FieldTypes.UInt32;
            info.Variability = FieldVariability.Arbitrary;
            // The reported length is never below 32.
            info.Length = System.Math.Max((ushort)Length, (ushort)32);
            info.MinValue = 0;
            // 2^32 - 1 is 4294967295, the largest uint.
            info.MaxValue = (ulong)System.Math.Pow(2, 32) - 1;
            info.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.Hexadecimal, DisplayTypes.Binary, DisplayTypes.Decimal };
            return info;
        }
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Elem0 registers itself under this same Address key.
            ElementList.Add("Address", this);
        }
        
        public override bool Search(SearchConditions cond)
        {
            if (!DataValid)
                return false;
            
            // cond.Value must be a boxed ulong, even though FieldData is only 32 bits wide.
            if (!(cond.Value is ulong))
                return false;
            
            switch (cond.Type)
            {
            	case SearchType.Equal:
            		// A ValueID other than 65535 turns Equal into a comparison of value
            		// identifiers only.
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
            
            // Each output byte carries one bit, most significant first. For example 0x80000001
            // gives bytes 1, then 30 zeros, then 1.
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
            
            // If no mask is stored, a zero-filled array of Length bytes is returned.
            if (Mask == null)
                    return new byte[Length];
            else
                    return Mask;
        }
        public override void SetValue(byte[] Data, byte[] mask)
		{
            if (DataValid == false)
                return;

            // Rebuilds FieldData from the low bit of each input byte, the first byte landing in
            // the highest bit.
            FieldData = 0;

            int i;
            // If Data has only 4 bytes, for example 1,0,1,1, the result is 0xB0000000: the top
            // bits are filled and the remaining bits stay zero.
            for (i = 0; (i < Length) && (i < Data.Length); i++)
                FieldData |= (uint)(Data[i] & 1) << (Length - i - 1);

            // i never exceeds Length, so the new mask is always Length bytes long.
            Mask = new byte[System.Math.Max(i, Length)];
            SetValueGeneric(mask, i);
		}
        public override ulong ID
        {
            // GetVisual reports the same identifier.
            get {return 8473285500738863223;}
        }
    }
}
