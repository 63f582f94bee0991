/*
 * Decodes a one-bit disparity flag. Execute lets ExecuteMain fill FieldData. ExecuteValue then
 * maps raw 0 to value ID 24 (Correct) and raw 1 to ID 25 (Incorrect) using the two Check classes,
 * and the second of these also adds "Incorrect Disparity" to TheVariables.ErrorVariable.
 * GetVisual, GetValue and Search use those IDs. SetValue and CreateBitStream convert between
 * FieldData and one bit per byte, most significant first, and Save and Load use variable ID 23.
 */
#region Using directives

using System;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using System.IO;

#endregion

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem8Value1
    {
        /// <summary>
        /// Matches raw 0. It reads nothing from TheVariables, so a null argument is not touched.
        /// </summary>
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 0);
            
            return RetVal;
        }
    }

    public class Layer0Elem8Value2
    {
        /// <summary>
        /// Matches raw 1 and then adds "Incorrect Disparity" to TheVariables.ErrorVariable, once
        /// per matching call.
        /// </summary>
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 1);

            if (RetVal) TheVariables.ErrorVariable.Add("Incorrect Disparity");
            
            return RetVal;
        }
    }

    #region Class Definition

    public class Layer0Elem8 : Field
    {

        #region variables

        // This is the actual Data for this Field
        protected UInt32 FieldData = (UInt32)0;
        #endregion

        public Layer0Elem8(Variables theVariables) : base(theVariables)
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
        /// The order matters only for the side effect: raw 0 returns 24 before Value2 is reached,
        /// so no entry is added. Raw 1 adds the entry and returns 25. Any other 32-bit value gives
        /// 65535 and, unless DisableCheck is set, "Invalid Value" in Error.
        /// </summary>
        protected
        override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            if (Layer0Elem8Value1.Check(FieldData, TheVariables))
            {
                return 24;
            }
            
            if (Layer0Elem8Value2.Check(FieldData, TheVariables))
            {
                return 25;
            }

            //No matches were found
            if (!DisableCheck) 
                Error += "Invalid Value";
            
            //Flag value as Unknown
            return 65535;
        }

        /// <summary>
        /// Returns the constant 1 regardless of DataLeft and DataPtr. The length 1 in Save and Load
        /// and the range 0..1 in GetFieldType agree with it.
        /// </summary>
        protected
        override int ExecuteLength(int DataLeft, int DataPtr)
        {
            return 1;
        }

        /// <summary>
        /// FieldData is handed over by reference so ExecuteMain can store the parsed value
        /// directly, and the result is returned unchanged.
        /// </summary>
        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, Boolean ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        /// <summary>
        /// Pairs variable ID 23 with length 1, exactly as Load does.
        /// </summary>
        public override void Save(System.IO.Stream packetWriter)
        {
            //Save properties to workspace
            SaveGeneric(packetWriter, (Int16)23/*VariableID*/, FieldData, 1/*FieldLength*/);
        }
        public override Boolean Load(System.IO.Stream packetReader, ref Int16 type)
        {
            //Load properties from workspace
            return LoadGeneric(packetReader, ref type, (Int16)23/*VariableID*/, ref FieldData, 1/*BaseLength*/);
        }

        /// <summary>
        /// Invalid data produces a node with only TransportType NODATA set.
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
                visual.Name = "Disparity";
                visual.Description = "";
                visual.TransportType = DataTransport.TransportTypes.NODE;
                visual.Error = Error;
                visual.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                visual.ValueDescription = "";

                //Check for null value.  Mask equals zero
                Boolean invalidByte = true;
                // Only a null or all-zero Mask leaves invalidByte true; Mask {1} makes it false
                // and keeps the number as Value.
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; ++i)
                    {
                        invalidByte &= Mask[i] == 0;
                    }
                }

                switch (ValueID)
                {
                    case 24:
                        visual.ValueDescription = "Correct";
                        break;
                    case 25:
                        visual.ValueDescription = "Incorrect";
                        break;
                }

                //if we have an "invalid" Byte and Variable is known, display Vairable name
                if (invalidByte && ValueID != 65535)
                    visual.Value = visual.ValueDescription;

                //Child Elements
                visual.ValueDescription = "";
                // ValueDescription was emptied above, so a description survives only as Value
                // after the swap. There are no child nodes.
                visual.ChildElems = null;
            }

            return visual;
        }
        /// <summary>
        /// Mirrors GetVisual: ID 24 with Mask {0} returns "Correct", while ID 65535 or a non-zero
        /// mask entry returns FieldData formatted in DisplayFormat. Invalid data returns null.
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
                        case 24:
                            return "Correct";
                        case 25:
                            return "Incorrect";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            }
            return null;
        }
        /// <summary>
        /// Plain formatting in the given display type with no names, or null when data is invalid.
        /// </summary>
        public override String GetValue(DisplayTypes dt)
        {
            if (DataValid)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);

            return null;
        }

        /// <summary>
        /// Reports an unsigned STATIC field with length never below 1 and range 0 to 2^1 - 1 = 1.
        /// The known values pair raw 0 with ID 24 and raw 1 with ID 25, as in ExecuteValue.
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
            type.KnownValues[0] = new FieldInformation.KnownValueType("Correct",(object)0,(UInt16)24, type.Length);
            type.KnownValues[1] = new FieldInformation.KnownValueType("Incorrect",(object)1,(UInt16)25, type.Length);
            //Supported Display Types
            type.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.HEX, DisplayTypes.DECIMAL, DisplayTypes.BINARY };
            return type;
        }

        //highlights those parts of the filter tab to act on this variable
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Disparity", this);
        }

        /// <summary>
        /// Returns false for invalid data, for any cond.Value that is not a boxed UInt64, and for
        /// search types the switch does not list.
        /// </summary>
        public override Boolean Search(SearchConditions cond)
        {
            if (!DataValid) return false;
            if (!(cond.Value is UInt64)) return false;
            // Sign is applied before comparing: Value 1 and Sign -1 give -1, so GT matches both
            // raw 0 and raw 1.
            Int64 testValue = (Int64)(UInt64)cond.Value * cond.Sign;

            switch (cond.Type)
            {
                case SearchType.EQ:
                    // With a known ID, EQ matches on value ID, so 25 finds Incorrect fields; with
                    // 65535 it matches the raw value.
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
        /// Writes one byte per bit, most significant first: Length 1 and FieldData 1 give {1}, and
        /// Length 2 with FieldData 2 would give {1,0}. Returns an empty array when data is invalid.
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
        /// Hands out the stored Mask array itself, so changes by the caller reach this field.
        /// Returns Length zeros if there is no Mask, and an empty array when data is invalid.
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
        /// Reverses CreateBitStream by taking only the low bit of each Data byte, for at most
        /// Length entries: Data {1} with Length 1 gives FieldData 1. Low bits that Data does not
        /// reach stay 0, and invalid data leaves the field unchanged.
        /// </summary>
        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (DataValid)
            {
                FieldData = 0;
                int count;
                for (count = 0; ((count < Length) && (count < Data.Length)); count++)
                {
                    FieldData |= (uint)((Data[count] & 1) << (Length - count - 1));
                }

                // count cannot exceed Length, so this Mask has Length entries before
                // SetValueGeneric is called with the caller's mask.
                Mask = new byte[Math.Max(count, Length)];
                //SetValueGeneric should handle byte mask above/below the range of fieldlength
                SetValueGeneric(mask, count);
            }
        }

        public override UInt64 ID
        {
            get { return 15423711151778758679UL; }
        }
        #endregion
    }

    #endregion
}
