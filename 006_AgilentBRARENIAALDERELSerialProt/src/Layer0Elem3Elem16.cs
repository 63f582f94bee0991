/*
 * Decodes the 10-bit Length field of a TLP header and publishes the resulting payload size to the
 * shared Variables. The field is parsed only when the Reserved field's condition fails, judged
 * from the same Fmt and TypeB values. After ExecuteMain reads the bits into FieldData,
 * ExecuteActions logs the value to PendingTransactions. It then maps an encoded 0 to 1024 for most
 * packet kinds and, when Fmt bit 0x2 is set, sets hasPayload and payloadLength for later code to
 * use. ExecuteCheck limits some TypeB values to a length of 1.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem16: Field
    {
        /// <summary>
        /// Holds the decoded length; ExecuteActions may overwrite it with 0x400, so later display
        /// and search calls see the adjusted value.
        /// </summary>
        protected int FieldData=0;
        public Layer0Elem3Elem16(Variables theVariables):base(theVariables)
        {
				// Decimal is the default display format, since this field is a count.
				displayType = ProtocolInterface.DisplayTypes.DEC;
        }
        protected override void ExecuteActions(byte[] Data,ref uint DataPtr,long DataLeft)
        {
				// Logged before the 0-to-1024 step below, so an encoded 0 appears in the text as
				// 0.
				TheVariables.PendingTransactions.AddText("Length: " + GlobalFunctions.StringFromField(FieldData, Length, Mask , displayType));
	            // The substitution is skipped only when Fmt is below 2 and TypeB masked with 0x1E
	            // equals exactly 0x0A; for example, Fmt 0 with TypeB 0x0A keeps a 0 as 0. Every
	            // other combination turns 0 into 1024.
	            if(!((TheVariables.Fmt <2)&&((TheVariables.TypeB&0x1E)==0xA)))
                {
                    if(FieldData==0) //value of 0 shall be treated as 400h=1024
                           FieldData = 0x400;
                }
                
                // Only formats with bit 0x2 set carry a payload. For example, a length of 1 gives
                // a payloadLength of 32, and an encoded 0 that was mapped to 1024 gives 32768.
                if((TheVariables.Fmt&2)!=0)
                {
                    TheVariables.hasPayload = true;
                    TheVariables.payloadLength = (uint)(FieldData*32);
                }
		}

        protected override bool ExecuteConditions(long DataLeft)
        {
				bool theConditions;
				theConditions = true;
				// The exact negation of the Reserved field's condition. For example, Fmt 0 with
				// TypeB 0x0A fails here, and Fmt 2 passes for any TypeB.
				theConditions &= ((TheVariables.Fmt>=2) || ((TheVariables.TypeB&0x0A)!=0x0A)) &&
				((TheVariables.Fmt!=1) || (!((TheVariables.TypeB&0x10) == 0x10)));
				return theConditions;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
				string theErrors = "";
                // Only TypeB values 2, 4 and 5 are checked, and each must carry a length of
                // exactly 1; all other types pass with an empty error string.
                if((TheVariables.TypeB == 2) ||
                    (TheVariables.TypeB == 4) ||
                    (TheVariables.TypeB == 5))
                {
					if(FieldData!=1)
					{
						theErrors = theErrors + "Length field I/O and Config Requests must be 1\n";
					}
				}				
				return theErrors;
        }
        

        protected override ushort ExecuteValue(ref string Error,bool DisableCheck)
        {
    		// No named value set exists for this field, so there is no value ID.
    		return (ushort)ProtocolInterface.SpecialValues.VALUE_NOT_APPLICABLE;
        }

        protected override int ExecuteLength(long DataLeft,uint DataPtr)
        {
            int theRetVal;
            // The width is a constant 10 bits whatever the buffer position.
            theRetVal = 10;
            return theRetVal;
        }

        public override bool Execute(byte[] Data,byte[] mask,ref uint DataPtr,bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData,Data,mask,ref DataPtr,ignoreBufferUnderrun,false);
        }
        
        public override void Save(Stream packetWriter)
        {
            // The tag 111 and width 2 must stay equal to the ones Load uses.
            SaveGeneric(packetWriter,111,FieldData,2);
        }
        
        public override bool Load(Stream packetReader,ref short type)
        {
            return LoadGeneric(packetReader,ref type,111,ref FieldData,2);
        }
        
        public override DataTransport GetVisual()
        {
            
						DataTransport theVisual;
						theVisual = new DataTransport();
						// When DataValid is false, only the transport type is set.
						if (!DataValid)
						   theVisual.TransportType = DataTransport.TransportTypes.UNDEFINED;
						else {
							theVisual.ID				= ID;
							theVisual.Name				= "Length"	;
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
						// enumVal is never filled in, so the first branch is not taken.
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
				// The reported width is at least 10 bits, and the range -512 to 511 comes from 2
				// to the power 9.
				theFI.Length = Math.Max((ushort)Length,(ushort)10);
				theFI.MinValue		= (long)-Math.Pow(2,9);
				theFI.MaxValue		= (ulong)(Math.Pow(2,9)-1);
				theFI.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3] { ProtocolInterface.DisplayTypes.DEC, ProtocolInterface.DisplayTypes.ASCII, ProtocolInterface.DisplayTypes.HEX };
				return theFI;
        }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            // Registers the field under the key Length for lookup by name.
            ElementList.Add("Length",this);
        }
        
        public override bool Search(ProtocolInterface.SearchConditions cond)
        {
            if(!DataValid)
                return false;
            if(!(cond.Value is System.UInt64))
                return false;
            long theVal;
            // For example, a Value of 3 with Sign 1 gives theVal 3, which the comparisons below
            // test against FieldData.
            theVal = (long)(ulong)cond.Value*cond.Sign;
            switch(cond.Type)
            {
                case ProtocolInterface.SearchType.ST_EQ:
                    // A search that carries a value ID compares IDs instead of numbers.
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
            return false;
        }

        public override byte[] CreateBitStream(byte[] payload)
        {
            if(!DataValid)
                return new byte[0];
            byte[] theRetVal;
            theRetVal = new byte[Length];
            // Writes one byte per bit, most significant first. A value of 0x400 has no bit inside
            // a 10-bit field, so it is emitted as ten zeros, which is the same encoding it was
            // read from.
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
            // A null Mask gives an all-zero array of Length bytes.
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
                    // Rebuilds the value from the low bit of each input byte; the input 1,0 with
                    // Length 10 sets bits 9 and 8 to 1 and 0 and leaves the rest 0.
                    FieldData = FieldData | ((Data[i]&1)<<(Length-i-1));
                }
				Mask = new byte[Math.Max(i,Length)];
				SetValueGeneric(mask,i);
            }            
        }

        public override ulong ID
        {
            get
            {
                // Fixed identifier that GetVisual reports as the transport ID.
                return 8473285500738797676ul;
            }
        }
    }
}
