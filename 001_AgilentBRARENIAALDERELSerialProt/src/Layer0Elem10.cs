/*
 * Decodes a one-bit flag shown as TLP Poisoned. Execute hands parsing to ExecuteMain with
 * FieldData passed by reference. ExecuteValue then maps raw 0 to value ID 30 (Disabled) and raw 1
 * to ID 31 (Enabled) through the two Check classes, and the second of these also adds an error
 * entry. GetVisual, GetValue and Search read ValueID using those same IDs. SetValue and
 * CreateBitStream convert between FieldData and an array holding one bit per byte, most
 * significant first.
 */
#region Using directives

using System;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using System.IO;

#endregion

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem10Value1
    {
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 0);
            
            return RetVal;
        }
    }

    public class Layer0Elem10Value2
    {
        /// <summary>
        /// Matches raw 1 and, on every match, adds "TLP Poisoned" to TheVariables.ErrorVariable.
        /// TheVariables is read only on a match, so a null value there fails only when the value is
        /// 1.
        /// </summary>
        public static bool Check(UInt32 Value, Variables TheVariables)
        {
            Boolean RetVal = (Value == 1);

            if (RetVal) TheVariables.ErrorVariable.Add("TLP Poisoned");
            
            return RetVal;
        }
    }

    #region Class Definition

    public class Layer0Elem10 : Field
    {

        #region variables

        // This is the actual Data for this Field
        protected UInt32 FieldData = (UInt32)0;
        #endregion

        public Layer0Elem10(Variables theVariables) : base(theVariables)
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
        /// Tries Value1 and then Value2. They match different values, so the order only decides
        /// whether Value2 runs and records its entry. Example: FieldData 1 fails Value1, adds "TLP
        /// Poisoned" and returns 31. Any other value returns 65535 and appends "Invalid Value" to
        /// Error unless DisableCheck is set.
        /// </summary>
        protected
        override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            //Disabled
            if (Layer0Elem10Value1.Check(FieldData, TheVariables))
            {
                return 30;
            }
            
            //Enabled
            if (Layer0Elem10Value2.Check(FieldData, TheVariables))
            {
                return 31;
            }

            //No matches were found
            if (!DisableCheck) 
                Error += "Invalid Value";
            
            //Flag value as Unknown
            return 65535;
        }

        /// <summary>
        /// The width is fixed at 1 whatever DataLeft and DataPtr are. Save, Load and the maximum of
        /// 2^1 - 1 in GetFieldType use the same width.
        /// </summary>
        protected
        override int ExecuteLength(int DataLeft, int DataPtr)
        {
            return 1;
        }

        /// <summary>
        /// FieldData goes by reference so ExecuteMain can write the parsed value into it, and
        /// ExecuteMain's result is returned unchanged.
        /// </summary>
        public override Boolean Execute(byte[] Data, byte[] mask, ref int DataPtr, Boolean ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
        }

        /// <summary>
        /// Writes FieldData under variable ID 29 with length 1, the same pair Load reads with.
        /// </summary>
        public override void Save(System.IO.Stream packetWriter)
        {
            //Save properties to workspace
            SaveGeneric(packetWriter, (Int16)29/*VariableID*/, FieldData, 1/*FieldLength*/);
        }
        public override Boolean Load(System.IO.Stream packetReader, ref Int16 type)
        {
            //Load properties from workspace
            return LoadGeneric(packetReader, ref type, (Int16)29/*VariableID*/, ref FieldData, 1/*BaseLength*/);
        }

        /// <summary>
        /// With invalid data only TransportType is set to NODATA, and nothing else is filled in.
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
                visual.Name = "TLP Poisoned";
                visual.Description = "";
                visual.TransportType = DataTransport.TransportTypes.NODE;
                visual.Error = Error;
                visual.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
                visual.ValueDescription = "";

                //Check for null value.  Mask equals zero
                Boolean invalidByte = true;
                // invalidByte stays true when Mask is null or all zero, and turns false on any
                // non-zero entry: Mask {0} keeps it true, Mask {1} clears it.
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; ++i)
                    {
                        invalidByte &= Mask[i] == 0;
                    }
                }

                // Only IDs 30 and 31 get a description; 65535 leaves it empty.
                switch (ValueID)
                {
                    case 30:
                        visual.ValueDescription = "Disabled";
                        break;
                    case 31:
                        visual.ValueDescription = "Enabled";
                        break;
                }

                //if we have an "invalid" Byte and Variable is known, display Vairable name
                if (invalidByte && ValueID != 65535)
                    visual.Value = visual.ValueDescription;

                //Child Elements
                visual.ValueDescription = "";
                // The description was cleared just above, so it reaches the caller only through
                // Value when the name replaced the number. The node has no children.
                visual.ChildElems = null;
            }

            return visual;
        }
        /// <summary>
        /// Follows the same rule as GetVisual. With valid data, a null or all-zero Mask and ID 30
        /// or 31, the name is returned; for example ID 31 with Mask {0} gives "Enabled". Otherwise
        /// FieldData is formatted in DisplayFormat, and invalid data returns null.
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
                        case 30:
                            return "Disabled";
                        case 31:
                            return "Enabled";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, DisplayFormat);
            }
            return null;
        }
        /// <summary>
        /// Formats in the caller's display type with no name substitution, and returns null without
        /// valid data.
        /// </summary>
        public override String GetValue(DisplayTypes dt)
        {
            if (DataValid)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);

            return null;
        }

        /// <summary>
        /// Reports an unsigned STATIC field of length at least 1 with range 0 to 2^1 - 1 = 1. The
        /// two known values pair raw 0 with ID 30 and raw 1 with ID 31, as ExecuteValue does.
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
            type.KnownValues[0] = new FieldInformation.KnownValueType("Disabled",(object)0,(UInt16)30, type.Length);
            type.KnownValues[1] = new FieldInformation.KnownValueType("Enabled",(object)1,(UInt16)31, type.Length);
            //Supported Display Types
            type.SupportedDisplayTypes = new DisplayTypes[] { DisplayTypes.HEX, DisplayTypes.DECIMAL, DisplayTypes.BINARY };
            return type;
        }

        //highlights those parts of the filter tab to act on this variable
        
        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("TLP Poisoned", this);
        }

        /// <summary>
        /// Returns false without valid data or unless cond.Value is a boxed UInt64. Search types
        /// not listed in the switch also end in false.
        /// </summary>
        public override Boolean Search(SearchConditions cond)
        {
            if (!DataValid) return false;
            if (!(cond.Value is UInt64)) return false;
            // The value takes its sign: Value 1 with Sign -1 gives -1, so a GT search then matches
            // raw 0 and 1 alike.
            Int64 testValue = (Int64)(UInt64)cond.Value * cond.Sign;

            switch (cond.Type)
            {
                case SearchType.EQ:
                    // With a known value ID, an EQ search compares IDs, so ID 31 finds Enabled
                    // fields. With 65535 it compares the raw value instead.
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
        /// Expands FieldData into one byte per bit, most significant first. Length 1 with FieldData
        /// 1 gives {1}, and Length 3 with FieldData 5 would give {1,0,1}. Returns an empty array
        /// without valid data.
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
        /// Returns an empty array without valid data, and Length zero bytes when no Mask exists.
        /// Otherwise it returns the stored Mask array itself, so a caller changing it changes this
        /// field's mask.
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
        /// Reverses CreateBitStream by taking the low bit of each Data byte, most significant
        /// first, for at most Length entries: Length 1 and Data {3} give FieldData 1. Bits that a
        /// short Data cannot reach stay 0, and nothing changes unless DataValid is set.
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

                // count never exceeds Length, so the fresh Mask has Length entries before
                // SetValueGeneric is called with the caller's mask and the number of bits taken.
                Mask = new byte[Math.Max(count,Length)];
                //SetValueGeneric should handle byte mask above/below the range of fieldlength
                SetValueGeneric(mask, count);
	        }

        }

        /// <summary>
        /// A fixed identifier that GetVisual copies into the node ID.
        /// </summary>
        public override UInt64 ID
        {
            get { return 15423711151778758685UL; }
        }
        #endregion
    }

    #endregion
}
