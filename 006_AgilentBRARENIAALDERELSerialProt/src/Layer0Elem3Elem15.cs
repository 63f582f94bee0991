/*
 * Decodes, checks and re-encodes a 10-bit header field that is present only for certain format and
 * type combinations, shown under the name Reserved. ExecuteConditions reads the shared Fmt and
 * TypeB values to decide whether the field appears at all, ExecuteLength fixes its width at 10
 * bits, and Execute hands the bits to the base class's ExecuteMain, which stores them in
 * FieldData. Once DataValid is set, the display, search, save/load and bit-stream methods all read
 * or rewrite that one FieldData value. Parsing this field leaves the shared Variables unchanged.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem15: Field
    {
        /// <summary>
        /// Raw decoded value of the 10-bit field, filled by ExecuteMain or by SetValue and read by
        /// every other member.
        /// </summary>
        protected int FieldData=0;
        
        public Layer0Elem3Elem15(Variables theVariables):base(theVariables)
        {
				// Hex is the default for GetValue() and GetVisual; GetValue(dt) lets a caller pick
				// another format.
				displayType = ProtocolInterface.DisplayTypes.HEX;
        }

        /// <summary>
        /// Empty on purpose: unlike the Length field, this field leaves no state in TheVariables
        /// for later fields.
        /// </summary>
        protected override void ExecuteActions(byte[] Data,ref uint DataPtr,long DataLeft)
        {

        }

        protected override bool ExecuteConditions(long DataLeft)
        {
				bool theConditions;
				theConditions = true;
				// True when Fmt is below 2 and TypeB has both bits 0x8 and 0x2 set, or when Fmt is
				// exactly 1 and TypeB has bit 0x10 set. For example, Fmt 0 with TypeB 0x0A gives
				// true, and Fmt 2 gives false. The Length field's condition is the exact negation
				// of this expression, so for any Fmt and TypeB only one of the two fields is
				// parsed.
				theConditions &= (TheVariables.Fmt<2 && ((TheVariables.TypeB&0xa)==0xa)) || ((TheVariables.Fmt==1) && ((TheVariables.TypeB&0x10)==0x10));
				return theConditions;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
				string theErrors = "";
                // Any nonzero value is reported; an empty string means no error, and each message
                // ends in a newline so messages can be concatenated.
                if(FieldData!=0)
                {
                    theErrors = theErrors + "Length field must be 0 for TLPs without data\n";
                }
				return theErrors;
        }
        

        protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
        {
    		// This field has no named value set, so no value ID is produced.
    		return (ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE;
        }

        protected override int ExecuteLength(long DataLeft,uint DataPtr)
        {
            int theRetVal;
            // The width is a constant 10 bits whatever the remaining data or pointer.
            theRetVal = 10;
            return theRetVal;
        }

        public override bool Execute(byte[] Data,byte[] mask,ref uint DataPtr,bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The record tag 110 and width 2 must match the ones in Load so that saved data
            // reloads into this class.
            SaveGeneric(packetWriter,110,FieldData,2);
        }
        
        public override bool Load(Stream packetReader,ref short type)
        {
            return LoadGeneric(packetReader,ref type,110,ref FieldData,2);
        }
        
        public override DataTransport GetVisual()
        {
            
						DataTransport theVisual;
						theVisual = new DataTransport();
						// An invalid field yields only an UNDEFINED transport, and its other
						// members keep their defaults.
						if (!DataValid)
						   theVisual.TransportType = DataTransport.TransportTypes.UNDEFINED;
						else {
							theVisual.ID				= ID;
							theVisual.Name				= "Reserved"	;
							theVisual.Description 		= ""	;
							theVisual.TransportType 	= DataTransport.TransportTypes.BITFIELD;
							theVisual.Error 			= Error	;
							theVisual.Value 			= GlobalFunctions.StringFromField(FieldData, Length, Mask , displayType);
							theVisual.ValueDescription	= ""	;
							theVisual.ChildElems        = null;
						}
						return theVisual;
        }
        
        public override string GetValue()
        {
            if (!DataValid) return null;
            
            string enumVal;
            enumVal = "";
						// enumVal is always empty here, so the plain formatted value is returned.
						if (enumVal != "")
							return GlobalFunctions.StringFromField(FieldData, Length, Mask , displayType)+"("+enumVal+")";
						else
							return GlobalFunctions.StringFromField(FieldData, Length, Mask , displayType);
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (!DataValid) return null;
				    return GlobalFunctions.StringFromField(FieldData, Length, Mask , dt);
        }

        public override ProtocolInterface.FieldInformation GetFieldType()
        {
				ProtocolInterface.FieldInformation theFI;
				theFI = new ProtocolInterface.FieldInformation();
				theFI.FieldType		= ProtocolInterface.FieldTypes.INTEGER;
				theFI.Variability	= ProtocolInterface.FieldVariability.FIXED;
				// Reports at least 10 bits, and a range of -512 to 511 taken from 2 to the power
				// 9.
				theFI.Length = Math.Max((ushort)Length,(ushort)10);
				theFI.MinValue		= (long)-Math.Pow(2,9);
				theFI.MaxValue		= (ulong)(Math.Pow(2,9)-1);
				theFI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.HEX };
				return theFI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Reserved",this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if(!DataValid)
                return false;
            if(!(cond.Value is System.UInt64))
                return false;
            long theVal;
            // The unsigned search value is given its sign here; a Value of 5 with Sign -1 gives
            // theVal -5.
            theVal = (long)(ulong)cond.Value*cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.ST_EQ:
                    // A search that carries a value ID compares IDs; otherwise it compares the raw
                    // number.
                    if(cond.ValueID!=(ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE)
                    {
                        if(cond.ValueID==ValueID)
                            return true;
                    }
                    else
                    {
                        if(FieldData==theVal)
                            return true;
                    } 
                    break;
                case ProtocolInterface.SearchType.ST_GE:
                    if(FieldData>=theVal) 
                        return true;
                    break;
                case ProtocolInterface.SearchType.ST_GT:
                    if(FieldData>theVal) 
                        return true;
                    break;
                case ProtocolInterface.SearchType.ST_LE:
                    if(FieldData<=theVal) 
                        return true;
                    break;
                case ProtocolInterface.SearchType.ST_LT:
                    if(FieldData<theVal) 
                        return true;
                    break;
            }
            // Search types not listed in the switch never match.
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if(!DataValid)
                return new byte[0];
            byte[] theRetVal;
            theRetVal = new byte[Length];
            // Emits one byte per bit, most significant bit first; with Length 10, FieldData 5
            // becomes 0,0,0,0,0,0,0,1,0,1.
            for(int i=0;i<Length;i++)
            {
                theRetVal[i]=(byte)((FieldData>>(Length-i-1))&1);
            }
            return theRetVal;
        }
        
        public override byte[] GetMask(byte[] payloadMask)
        {
            if(!DataValid)
                return new byte[0];
            // With no mask set, an all-zero array of Length bytes is returned.
            if(Mask==null)
            {
                return new byte[Length];
            }
            else
            {
                return Mask;
            }
        }
        
        public override void SetValue(byte[] Data,byte[] mask)
        {
            if(DataValid)
            {
                FieldData=0;
                int i;
			    // Inverse of CreateBitStream: only the low bit of each input byte counts, and the
			    // loop stops at the shorter of Length and Data.
			    for(i=0;(i<Length)&&(i<Data.Length);i++)
                {
                    FieldData = FieldData | ((Data[i]&1)<<(Length-i-1));
                }
				// i never exceeds Length, so the new mask is always Length bytes long.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask,i);
            }            
        }

        public override ulong ID
        {
            get
            {
                // Fixed identifier that GetVisual copies into the transport.
                return 8473285500738797675ul;
            }
        }
    }
}
