/*
 * Decodes the 3-bit Function Number part of the requester ID, completes the shared ReqID and logs
 * it to PendingTransactions. It must run after the Bus Number and Device Number fields, which have
 * already placed their bits in ReqID. InteropServices is imported only for Marshal.SizeOf, which
 * gives the width used to format the logged ID. Like its two siblings, the field is always
 * present, has no checks, and formats, searches, saves and re-encodes its raw FieldData.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem17Elem0Elem2: Field
    {
        /// <summary>
        /// Unsigned raw function number from 0 to 7.
        /// </summary>
        protected uint FieldData=0;
        public Layer0Elem3Elem17Elem0Elem2(Variables theVariables):base(theVariables)
        {
				displayType = ProtocolInterface.DisplayTypes.DEC;
        }

		protected override void ExecuteActions(byte[] Data,ref uint DataPtr,long DataLeft)
		{
			// ORs the function number into bits 0 to 2; continuing the example, 0x310 with
			// function 1 gives 0x311 (785).
			TheVariables.ReqID |= (ushort)FieldData;
			// The width is the byte size of ReqID times 8, which is 16 bits for a two-byte value.
			// The ID is logged in decimal with a null mask, so bus 3, device 2 and function 1 log
			// as 785.
			TheVariables.PendingTransactions.AddText("Requester ID: " + GlobalFunctions.StringFromField(TheVariables.ReqID , Marshal.SizeOf(TheVariables.ReqID)*8 , null , ProtocolInterface.DisplayTypes.DEC));
		}

		protected override bool ExecuteConditions(long DataLeft)
        {
				bool theConditions;
				// This field has no condition and is always parsed.
				theConditions = true;
				return theConditions;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
				// There is nothing to validate, so the error text is always empty.
				string theErrors = "";
				return theErrors;
        }
        

        protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
        {
    		// Returns the special not-applicable value, because the function number has no named
    		// values.
    		return (ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE;
        }

        protected override int ExecuteLength(long DataLeft,uint DataPtr)
        {
            int theRetVal;
            // The function number is always 3 bits.
            theRetVal = 3;
            return theRetVal;
        }

        public override bool Execute(byte[] Data,byte[] mask,ref uint DataPtr,bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The tag 116 and width 1 must match the call in Load.
            SaveGeneric(packetWriter,116,FieldData,1);
        }
        
        public override bool Load(Stream packetReader,ref short type)
        {
            return LoadGeneric(packetReader,ref type,116,ref FieldData,1);
        }
        
        public override DataTransport GetVisual()
        {
            
						DataTransport theVisual;
						theVisual = new DataTransport();
						// An invalid field returns a transport whose only setting is the UNDEFINED
						// type.
						if (!DataValid)
						   theVisual.TransportType = DataTransport.TransportTypes.UNDEFINED;
						else {
							theVisual.ID				= ID;
							theVisual.Name				= "Function Number (Requester)"	;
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
						// With enumVal always empty, the value is returned without a suffix.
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
				// Reported as a value set of at least 3 bits, with a range from 0 to 7.
				theFI.Length = Math.Max((ushort)Length,(ushort)3);
				theFI.MinValue		= 0;
				theFI.MaxValue		= (ulong)(Math.Pow(2,3)-1);
				theFI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.HEX };
				return theFI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Function Number (Requester)",this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if(!DataValid)
                return false;
            if(!(cond.Value is System.UInt64))
                return false;
            long theVal;
            // For example, a Value of 4 with Sign 1 is compared as 4.
            theVal = (long)(ulong)cond.Value*cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.ST_EQ:
                    // Conditions that carry a value ID are matched by ID and not by FieldData.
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
            // Reached when no case matched or the comparison failed.
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if(!DataValid)
                return new byte[0];
            byte[] theRetVal;
            theRetVal = new byte[Length];
            // Produces one byte per bit, most significant first; a function of 5 becomes 1,0,1.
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
            // An unset mask is reported as Length zero bytes.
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
			    // Rebuilds FieldData from the low bit of each byte; the input 1,1,0 gives 6.
			    for(i=0;(i<Length)&&(i<Data.Length);i++)
                {
                    FieldData = FieldData | (uint)((Data[i]&1)<<(Length-i-1));
                }
				// The size is Length, because i cannot pass it.
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask,i);
            }            
        }

        public override ulong ID
        {
            get
            {
                // Constant identifier that GetVisual reports for this field.
                return 8473285500738797681ul;
            }
        }
    }
}
