/*
 * Decodes a one-bit field shown as LCRC, with the outcomes Correct and Incorrect. Execute passes
 * FieldData by reference to ExecuteMain. ExecuteValue maps it to value ID 21 or 22 through the
 * Layer0Elem7Value1 and Layer0Elem7Value2 checks, or to 65535 if neither matches, and GetVisual,
 * GetValue and Search read ValueID with those IDs. GetFieldType lists raw 0 as Correct and raw 1
 * as Incorrect. SetValue and CreateBitStream convert between FieldData and one bit per byte, most
 * significant first, and Save and Load use variable ID 20.
 */
#region Using directives

using System;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using System.IO;

#endregion

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    #region Class Definition

    public class Layer0Elem7 : Field
    {
        #region variables

        // This is the actual Data for this Field
        protected UInt32 FieldData = (UInt32)0;
        #endregion

        public Layer0Elem7(Variables theVariables) : base(theVariables)
        {
            //Initialize Member Variables
            DisplayFormat = DisplayTypes.HEX;
        }

        #region Interface to Client Application
        protected
        override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
        {
        }

        protected
        override Boolean ExecuteConditions(int DataLeft)
        {
            Boolean RetVal = true;

            return RetVal;
        }

        protected
        override string ExecuteCheck(int DataLeft)
        {
            String Error = "";

            return Error;
        }

        /// <summary>
        /// Value1 is checked first and wins if both would match. When neither matches, "Invalid
        /// Value" is appended unless DisableCheck is set, and 65535 marks the value as unknown.
        /// </summary>
        protected
        override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            if (Layer0Elem7Value1.Check(FieldData, TheVariables))
                return 21;
            
            if (Layer0Elem7Value2.Check(FieldData, TheVariables))
                return 22;
            

            //No matches were found
            if (!DisableCheck)
                Error += "Invalid Value";
            
            //Flag value as Unknown
            return 65535;
        }

        /// <summary>
        /// Always returns 1, ignoring DataLeft and DataPtr. Save, Load and the maximum of 2^1 - 1
        /// in GetFieldType use the same width.
        /// </summary>
        protected
        override int ExecuteLength(int DataLeft, int DataPtr)
        {
            return 1;
        }

        /// <summary>
        /// ExecuteMain receives FieldData by reference and can write the parsed value into it. Its
        /// Boolean result is passed straight back.
        /// </summary>
        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, Boolean ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        public override void Save(System.IO.Stream packetWriter)
        {
            //Save properties to workspace
            SaveGeneric(packetWriter, (Int16)20/*VariableID*/, FieldData, 1/*FieldLength*/);
        }
        /// <summary>
        /// Reads FieldData with variable ID 20 and length 1, the pair Save writes with.
        /// </summary>
        public override Boolean Load(System.IO.Stream packetReader, ref Int16 type)
        {
            //Load properties from workspace
            return LoadGeneric(packetReader, ref type, (Int16)20/*VariableID*/, ref FieldData, 1/*BaseLength*/);
        }

        /// <summary>
        /// With invalid data the node is only marked NODATA, and nothing else is filled in.
        /// </summary>
        public override DataTransport GetVisual()
        {
            DataTransport visual = new DataTransport();

            if (!DataValid)
            {
                visual.TransportType = DataTransport.TransportTypes.NODATA;
            }
            else
            {

                visual.ID = this.ID;
                visual.Name = "LCRC";
                visual.Description = "";
                visual.TransportType = DataTransport.TransportTypes.NODE;
                visual.Error = Error;
                visual.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                visual.ValueDescription = "";

                //Check for null value.  Mask equals zero
                Boolean invalidByte = true;
                // A null Mask, or one with only zero entries, keeps invalidByte true; Mask {0, 1}
                // would clear it.
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; ++i)
                    {
                        invalidByte &= Mask[i] == 0;
                    }
                }

                // IDs 21 and 22 get Correct and Incorrect; any other ID leaves the description
                // empty.
                switch (ValueID)
                {
                    case 21:
                        visual.ValueDescription = "Correct";
                        break;
                    case 22:
                        visual.ValueDescription = "Incorrect";
                        break;
                }

                //if we have an "invalid" Byte and Variable is known, display Vairable name
                if (invalidByte && ValueID != 65535)
                    visual.Value = visual.ValueDescription;

                //Child Elements
                visual.ValueDescription = "";
                // The description was just cleared, so a known name reaches the caller only by
                // replacing Value. No child nodes exist.
                visual.ChildElems = null;
            }

            return visual;
        }
        /// <summary>
        /// With valid data, a null or all-zero mask and ID 21 or 22, the name is returned; ID 22
        /// with a null Mask gives "Incorrect". Otherwise FieldData is formatted in DisplayFormat,
        /// and invalid data gives null.
        /// </summary>
        public override String GetValue()
        {
            if (DataValid)
            {
                //Check for null value.  Mask equals zero
                Boolean invalidByte = true;
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; ++i)
                    {
                        invalidByte &= Mask[i] == 0;
                    }
                }
                if (invalidByte && ValueID != 65535)
                {
                    //Check for "Masked" value
                    switch (ValueID)
                    {
                        case 21:
                            return "Correct";
                        case 22:
                            return "Incorrect";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            }
            return null;
        }
        /// <summary>
        /// Uses no known-value names: it returns just FieldData in the requested display type, or
        /// null.
        /// </summary>
        public override String GetValue(DisplayTypes dt)
        {
            if (DataValid)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);

            return null;
        }

        /// <summary>
        /// Reports an unsigned STATIC field of length at least 1 and range 0 to 1, with raw 0
        /// paired to ID 21 and raw 1 to ID 22.
        /// </summary>
        public override FieldInformation GetFieldType()
        {
            FieldInformation type = new FieldInformation();

            type.FieldType = FieldTypes.UNSIGNED;
            type.Variability = FieldVariability.STATIC;

            int count = 0;
            type.Length = (UInt16)Math.Max((ushort)Length, (ushort)1);
            count++;
            type.MinValue = (Int64)0;
            type.MaxValue = (UInt64)(Math.Pow((double)2, (double)1) - 1);

            type.KnownValues = new FieldInformation.KnownValueType[2];
            type.KnownValues[0] = new FieldInformation.KnownValueType("Correct",(object)0,(UInt16)21, type.Length);
                type.KnownValues[1] = new FieldInformation.KnownValueType("Incorrect",(object)1,(UInt16)22, type.Length);
            
            //Supported Display Types
            type.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.HEX, DisplayTypes.DECIMAL, DisplayTypes.BINARY };
            return type;
        }

        //highlights those parts of the filter tab to act on this variable
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("LCRC", this);
        }

        /// <summary>
        /// Only a boxed UInt64 is searched. Any other value type, invalid data or an unlisted
        /// search type gives false.
        /// </summary>
        public override Boolean Search(SearchConditions cond)
        {
            if (!DataValid) return false;
            if (!(cond.Value is UInt64)) return false;

            // Sign flips the value: Value 1 with Sign -1 gives -1, so LT never matches the
            // non-negative field while GTE always does.
            Int64 testValue = (Int64)(UInt64)cond.Value * cond.Sign;

            switch (cond.Type)
            {
                case SearchType.EQ:
                    // A known ID makes EQ compare value IDs, so ID 22 finds Incorrect fields;
                    // 65535 falls back to the raw value.
                    if (cond.ValueID != 65535)
                    {
                        if (cond.ValueID == ValueID)
                            return true;
                    }
                    else
                    {
                        if ((Int64)(UInt64)FieldData == testValue)
                            return true;
                    }
                    break;
                case SearchType.GTE:
                    if ((Int64)(UInt64)FieldData >= testValue)
                        return true;
                    break;
                case SearchType.GT:
                    if ((Int64)(UInt64)FieldData > testValue)
                        return true;
                    break;
                case SearchType.LTE:
                    if ((Int64)(UInt64)FieldData <= testValue)
                        return true;
                    break;
                case SearchType.LT:
                    if ((Int64)(UInt64)FieldData < testValue)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Produces one byte per bit, most significant first: Length 1 and FieldData 1 give {1}.
        /// Returns an empty array without valid data.
        /// </summary>
        public override byte[] CreateBitStream(byte[] payload)
        {

	        if (!DataValid)
		        return new byte[0];
            byte[] ret = new byte[Length];
            for (int k = 0; k < Length; k++)
                ret[k] = (byte)((FieldData >> ((ushort)Length - k - 1)) & 1);
            return ret;
        }

        /// <summary>
        /// Returns the stored Mask itself, not a copy, so caller changes affect it. Returns Length
        /// zero bytes if there is no Mask, and an empty array if data is invalid.
        /// </summary>
        public override byte[] GetMask(byte[] payloadMask)
        {
	        if (!DataValid)
		        return new byte[0];
	        if (Mask==null)
		        return new byte[Length];
            return Mask;
        }
        
        /// <summary>
        /// Takes the low bit of each Data byte, most significant first, up to Length bytes: Data
        /// {1} with Length 1 gives 1. Low bits that Data does not reach stay 0, and invalid data
        /// leaves everything as it is.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
	        if (DataValid)
	        {
                FieldData=0;
                int count;
                for (count = 0; ((count < Length) && (count < Data.Length));count++)
                {
                    FieldData |= (uint)((Data[count]&1) << (Length - count -1));
                }

                // count is at most Length, so the new Mask always has Length entries.
                Mask = new byte[Math.Max(count,Length)];
                //SetValueGeneric should handle byte mask above/below the range of fieldlength
                SetValueGeneric(mask, count);
	        }

        }

        public override UInt64 ID
        {
            get { return 15423711151778758676UL; }
        }
        #endregion
    }

    #endregion
}
