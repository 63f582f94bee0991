/*
 * Decodes the 8-bit Bus Number part of the requester ID and starts rebuilding the 16-bit ReqID in
 * the shared Variables. ExecuteActions assigns ReqID rather than OR-ing into it, which clears any
 * earlier value. The Device Number field then ORs in its bits, and the Function Number field ORs
 * in its bits and logs the result, so this field must be parsed first. The field is always
 * present, has no checks, and takes no value ID. Its display, search and bit-stream methods work
 * on the 8-bit FieldData.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem0Elem0: Field
    {
        /// <summary>
        /// Unsigned raw bus number from 0 to 255, set by ExecuteMain or SetValue.
        /// </summary>
        protected uint FieldData=0;
        public Layer0Elem3Elem17Elem0Elem0(Variables theVariables):base(theVariables)
        {
				displayType = ProtocolInterface.DisplayTypes.DEC;
        }

		protected override void ExecuteActions(byte[] Data,ref uint DataPtr,long DataLeft)
		{
			// Puts the bus number in bits 8 to 15; a bus of 3 gives ReqID 0x300 (768). This plain
			// assignment also discards any value left from an earlier packet.
			TheVariables.ReqID=(ushort)(FieldData<<8);
		}

		protected override bool ExecuteConditions(long DataLeft)
        {
				bool theConditions;
				// No format or type test: this field is parsed unconditionally.
				theConditions = true;
				return theConditions;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
				// The bus number has no constraint, so no error text is ever produced.
				string theErrors = "";
				return theErrors;
        }
        

        protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
        {
    		// Values are not mapped to named IDs, so no value ID is returned.
    		return (ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE;
        }

        protected override int ExecuteLength(long DataLeft,uint DataPtr)
        {
            int theRetVal;
            // The bus number is always 8 bits wide.
            theRetVal = 8;
            return theRetVal;
        }

        public override bool Execute(byte[] Data,byte[] mask,ref uint DataPtr,bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The tag 114 and width 1 must match Load so the byte round-trips.
            SaveGeneric(packetWriter,114,FieldData,1);
        }
        
        public override bool Load(Stream packetReader,ref short type)
        {
            return LoadGeneric(packetReader,ref type,114,ref FieldData,1);
        }
        
        public override DataTransport GetVisual()
        {
            
						DataTransport theVisual;
						theVisual = new DataTransport();
						// An invalid field gives an UNDEFINED transport with no name or value.
						if (!DataValid)
						   theVisual.TransportType = DataTransport.TransportTypes.UNDEFINED;
						else {
							theVisual.ID				= ID;
							theVisual.Name				= "Bus Number (Requester)"	;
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
						// enumVal stays empty, so the unannotated value is always returned.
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
				theFI.FieldType		= ProtocolInterface.FieldTypes.VALUE_SET;
				theFI.Variability	= ProtocolInterface.FieldVariability.FIXED;
				// Reported as a value set of at least 8 bits, with a range from 0 to 255.
				theFI.Length = Math.Max((ushort)Length,(ushort)8);
				theFI.MinValue		= 0;
				theFI.MaxValue		= (ulong)(Math.Pow(2,8)-1);
				theFI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.HEX };
				return theFI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Bus Number (Requester)",this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if(!DataValid)
                return false;
            if(!(cond.Value is System.UInt64))
                return false;
            long theVal;
            // A negative Sign makes theVal negative, and FieldData is widened to long, so ST_GE
            // and ST_GT then match every valid value.
            theVal = (long)(ulong)cond.Value*cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.ST_EQ:
                    // When the condition carries a value ID, it is compared with ValueID and not
                    // with the number.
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
            // Any unlisted search type, or a failed comparison, returns false.
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if(!DataValid)
                return new byte[0];
            byte[] theRetVal;
            theRetVal = new byte[Length];
            // Writes one byte per bit, most significant first; a bus of 3 becomes 0,0,0,0,0,0,1,1.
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
            // With no stored mask, Length zero bytes are returned.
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
			    for(i=0;(i<Length)&&(i<Data.Length);i++)
                {
                    // The cast to uint is needed because the shifted int would not OR directly
                    // into the unsigned FieldData.
                    FieldData = FieldData | (uint)((Data[i]&1)<<(Length-i-1));
                }
				// The loop stops at Length, so this mask is always Length bytes.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask,i);
            }            
        }

        public override ulong ID
        {
            get
            {
                // Constant field identifier used by GetVisual.
                return 8473285500738797679ul;
            }
        }
    }
}
