/*
 * Decodes the 5-bit Device Number part of the requester ID and merges it into the shared ReqID. It
 * depends on the Bus Number field having already assigned ReqID, because it only ORs its bits in
 * at positions 3 to 7. The Function Number field then completes and logs the ID. The field is
 * always present, has no checks, and carries no value ID. The other methods format, search, save
 * and re-encode the 5-bit FieldData.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem0Elem1: Field
    {
        /// <summary>
        /// Unsigned raw device number from 0 to 31.
        /// </summary>
        protected uint FieldData=0;
        public Layer0Elem3Elem17Elem0Elem1(Variables theVariables):base(theVariables)
        {
				displayType = ProtocolInterface.DisplayTypes.DEC;
        }

		protected override void ExecuteActions(byte[] Data,ref uint DataPtr,long DataLeft)
		{
			// Shifts the device number into bits 3 to 7 without touching the bus bits; for
			// example, ReqID 0x300 with device 2 becomes 0x310 (784). The highest device, 31,
			// gives 248, which still stays below bit 8.
			TheVariables.ReqID|=(ushort)(FieldData<<3);
		}

		protected override bool ExecuteConditions(long DataLeft)
        {
				bool theConditions;
				// Always true, so every packet carries this field.
				theConditions = true;
				return theConditions;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
				// The device number has no constraint, so the error string is always empty.
				string theErrors = "";
				return theErrors;
        }
        

        protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
        {
    		// No named values are used, so the special not-applicable ID is returned.
    		return (ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE;
        }

        protected override int ExecuteLength(long DataLeft,uint DataPtr)
        {
            int theRetVal;
            // The device number occupies exactly 5 bits.
            theRetVal = 5;
            return theRetVal;
        }

        public override bool Execute(byte[] Data,byte[] mask,ref uint DataPtr,bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The tag 115 and width 1 must stay paired with the ones Load uses.
            SaveGeneric(packetWriter,115,FieldData,1);
        }
        
        public override bool Load(Stream packetReader,ref short type)
        {
            return LoadGeneric(packetReader,ref type,115,ref FieldData,1);
        }
        
        public override DataTransport GetVisual()
        {
            
						DataTransport theVisual;
						theVisual = new DataTransport();
						// When the data is not valid, only the transport type is set to UNDEFINED.
						if (!DataValid)
						   theVisual.TransportType = DataTransport.TransportTypes.UNDEFINED;
						else {
							theVisual.ID				= ID;
							theVisual.Name				= "Device Number (Requester)"	;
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
						// Because enumVal is always empty, only the else branch runs.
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
				// The reported width is at least 5 bits, with a range from 0 to 31.
				theFI.Length = Math.Max((ushort)Length,(ushort)5);
				theFI.MinValue		= 0;
				theFI.MaxValue		= (ulong)(Math.Pow(2,5)-1);
				theFI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.HEX };
				return theFI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Device Number (Requester)",this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if(!DataValid)
                return false;
            if(!(cond.Value is System.UInt64))
                return false;
            long theVal;
            // The search value is multiplied by its sign before it is compared with the widened
            // FieldData.
            theVal = (long)(ulong)cond.Value*cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.ST_EQ:
                    // A value-ID search compares IDs; a numeric search compares FieldData with
                    // theVal.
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
            // No match, or a search type not handled above, gives false.
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if(!DataValid)
                return new byte[0];
            byte[] theRetVal;
            theRetVal = new byte[Length];
            // Emits Length bytes, each 0 or 1, most significant first; a device of 2 becomes
            // 0,0,0,1,0.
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
            // With no stored mask, a zero-filled array of Length bytes is returned.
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
			    // Only the low bit of each input byte is used, and a Data array shorter than
			    // Length fills only the top bits.
			    for(i=0;(i<Length)&&(i<Data.Length);i++)
                {
                    FieldData = FieldData | (uint)((Data[i]&1)<<(Length-i-1));
                }
				// i stops at Length, so the mask size equals Length.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask,i);
            }            
        }

        public override ulong ID
        {
            get
            {
                // Fixed identifier returned for this field's visual.
                return 8473285500738797680ul;
            }
        }
    }
}
