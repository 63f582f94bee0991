/*
 * Decodes a 5-bit Type field that applies only when the 2-bit Type field before it left TypeA
 * below 2. The decoded bits are copied into TypeB. ExecuteValue classifies them together with Fmt
 * through thirteen Layer0Elem3Elem4ValueN checks. The first check that passes also sets
 * PacketType, and for the read, write and config kinds it starts a pending transaction. The
 * resulting value ID 77–89 drives the names in GetVisual, GetValue and GetFieldType and the Equal
 * case of Search. CreateBitStream, GetMask and SetValue move FieldData to and from
 * one-byte-per-bit arrays.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem4 : Field
    {
        /// <summary>
        /// Raw 5-bit value from 0 to 31, filled by reference through ExecuteMain.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem3Elem4(Variables theVariables)
            : base(theVariables)
        {
            // BINARY is the default view for GetVisual and the parameterless GetValue.
            // GetValue(dt) overrides it per call.
            displayType = ProtocolInterface.DisplayTypes.BINARY;
        }

        protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
        {
            // Replaces the 255 that Layer0Elem3Elem3 put in TypeB, so whenever this field is
            // decoded TypeB holds its bits.
            TheVariables.TypeB = FieldData;
        }

        protected override bool ExecuteConditions(long DataLeft)
        {
            bool DataValid = true;
            // TypeA comes from Layer0Elem3Elem3, which withdraws its own field for raw values 0
            // and 1. When TypeA is 2 or 3, this condition fails.
            DataValid &= (TheVariables.TypeA < 2);
            return DataValid;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
            string Error = "";
            return Error;
        }

        /// <summary>
        /// Each check also tests Fmt and changes TheVariables when it matches, so the order decides
        /// which side effects happen. No two checks accept the same Value and Fmt pair, so at most
        /// one passes. Example: value 4 with Fmt 2 fails Value6, which wants Fmt 0, and passes
        /// Value7, giving 83 and PacketType ConfigWrite. Value 4 with Fmt 1 matches nothing and
        /// returns BROWSABLE_INFO_VALUE_UNKNOWN.
        /// </summary>
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            if (Layer0Elem3Elem4Value1.Check(FieldData, TheVariables))
                return 77;
            if (Layer0Elem3Elem4Value2.Check(FieldData, TheVariables))
                return 78;
            if (Layer0Elem3Elem4Value3.Check(FieldData, TheVariables))
                return 79;
            if (Layer0Elem3Elem4Value4.Check(FieldData, TheVariables))
                return 80;
            if (Layer0Elem3Elem4Value5.Check(FieldData, TheVariables))
                return 81;
            if (Layer0Elem3Elem4Value6.Check(FieldData, TheVariables))
                return 82;
            if (Layer0Elem3Elem4Value7.Check(FieldData, TheVariables))
                return 83;
            if (Layer0Elem3Elem4Value8.Check(FieldData, TheVariables))
                return 84;
            if (Layer0Elem3Elem4Value9.Check(FieldData, TheVariables))
                return 85;
            if (Layer0Elem3Elem4Value10.Check(FieldData, TheVariables))
                return 86;
            if (Layer0Elem3Elem4Value11.Check(FieldData, TheVariables))
                return 87;
            if (Layer0Elem3Elem4Value12.Check(FieldData, TheVariables))
                return 88;
            if (Layer0Elem3Elem4Value13.Check(FieldData, TheVariables))
                return 89;
            if (!DisableCheck) Error = Error + "Invalid Value";
            return ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The length is fixed at 5 regardless of DataLeft. GetFieldType's MaxValue of 31 comes
            // from the same 5.
            return (short)5; 
        }

        public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
        }

        public override void Save(Stream packetWriter)
        {
            // Tag 76 here must match the 76 that Load expects, or saved fields will not load back.
            SaveGeneric(packetWriter, 76, FieldData, 1);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            // Load passes 76 as the expected tag alongside the caller's type. FieldData is filled
            // by reference.
            return LoadGeneric(packetReader, ref type, (short)76, ref FieldData, 1);
        }

        public override DataTransport GetVisual()
        {
            DataTransport Elem = new DataTransport();
            if (!DataValid)
            {
                Elem.TransportType = DataTransport.TransportTypes.INVALID;
                return Elem;
            }

            Elem.ID = ID;
            Elem.Name = "Type";
            Elem.Description = "";
            Elem.TransportType = DataTransport.TransportTypes.TERMINAL;
            Elem.Error = Error;
            // Value starts as the bit string in displayType. It is replaced below only for
            // unmasked, recognised values.
            Elem.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            Elem.ValueDescription = "";
            switch (ValueID)
            {
                case 77:
                    Elem.ValueDescription = "Memory Read";
                    break;
                case 78:
                    Elem.ValueDescription = "Memory Read - Locked";
                    break;
                case 79:
                    Elem.ValueDescription = "Memory Write";
                    break;
                case 80:
                    Elem.ValueDescription = "I/O Read";
                    break;
                case 81:
                    Elem.ValueDescription = "I/O Write";
                    break;
                case 82:
                    Elem.ValueDescription = "Config Read Type 0";
                    break;
                case 83:
                    Elem.ValueDescription = "Config Write Type 0";
                    break;
                case 84:
                    Elem.ValueDescription = "Config Read Type 1";
                    break;
                case 85:
                    Elem.ValueDescription = "Config Write Type 1";
                    break;
                case 86:
                    Elem.ValueDescription = "Completion";
                    break;
                case 87:
                    Elem.ValueDescription = "Completion with data";
                    break;
                case 88:
                    Elem.ValueDescription = "Completion for Locked Memory Read";
                    break;
                case 89:
                    Elem.ValueDescription = "Completion for Locked Memory Read with Data";
                    break;
            }
            // When Mask is null or all zero and the ID is known, Value becomes the name, for
            // example "Completion" for ID 86. Any nonzero mask byte keeps the bit string.
            bool AllMasked = true;
            if (Mask != null)
                for (int j = 0; j < Mask.Length; j++)
                    AllMasked &= (Mask[j] == 0);
            if (AllMasked && (ValueID != ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN))
                Elem.Value = Elem.ValueDescription;
            Elem.ValueDescription = "";
            Elem.ChildElems = null;
            return Elem;
        }

        public override string GetValue()
        {
            if (DataValid)
            {
                // Uses the same rule as GetVisual: a name only for unmasked, recognised values,
                // otherwise the bit string in displayType. It returns null when the field is
                // invalid.
                bool AllMasked = true;
                if (Mask != null)
                    for (int j = 0; j < Mask.Length; j++)
                        AllMasked &= (Mask[j] == 0);
                if (AllMasked && (ValueID != ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN))
                {
                    switch (ValueID)
                    {
                        case 77:
                            return "Memory Read";
                        case 78:
                            return "Memory Read - Locked";
                        case 79:
                            return "Memory Write";
                        case 80:
                            return "I/O Read";
                        case 81:
                            return "I/O Write";
                        case 82:
                            return "Config Read Type 0";
                        case 83:
                            return "Config Write Type 0";
                        case 84:
                            return "Config Read Type 1";
                        case 85:
                            return "Config Write Type 1";
                        case 86:
                            return "Completion";
                        case 87:
                            return "Completion with data";
                        case 88:
                            return "Completion for Locked Memory Read";
                        case 89:
                            return "Completion for Locked Memory Read with Data";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            }
            return null;
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            // The chosen display type is applied without the name substitution that the
            // parameterless GetValue does.
            if (DataValid)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

	    public override ProtocolInterface.FieldInformation GetFieldType()
	    {
		    ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
		    ret.FieldType = ProtocolInterface.FieldTypes.BIT_STREAM;
		    ret.Variability = ProtocolInterface.FieldVariability.HEADER;
            // Reports at least 5 even if Length is smaller.
            ret.Length =  Math.Max((ushort)Length, (ushort)5);
		    ret.MinValue = 0;
		    // 2^5 - 1 = 31, the largest 5-bit value.
		    ret.MaxValue = (ulong)Math.Pow(2, 5) - 1;
		    // Raw values 0, 2, 4, 5, 10 and 11 each appear twice and 1 once. The Fmt tests in the
		    // value checks separate the pairs, which raw bits cannot.
		    ret.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[13];
            int KnownValueIndex = 0;
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Read", 0, (ushort)77, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Read - Locked", 1, (ushort)78, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Memory Write", 0, (ushort)79, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("I/O Read", 2, (ushort)80, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("I/O Write", 2, (ushort)81, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Config Read Type 0", 4, (ushort)82, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Config Write Type 0", 4, (ushort)83, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Config Read Type 1", 5, (ushort)84, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Config Write Type 1", 5, (ushort)85, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Completion", 10, (ushort)86, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Completion with data", 10, (ushort)87, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Completion for Locked Memory Read", 11, (ushort)88, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Completion for Locked Memory Read with Data", 11, (ushort)89, (long)ret.Length);
		    ret.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.OFF, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.BINARY };
		    return ret;
	    }

        public override void FillElementList(ObjectHashTable ElementList)
        {
            ElementList.Add("Type", this);
        }

	    public override bool Search(ProtocolInterface.SearchConditions cond)
	    {
            if (!DataValid)
                return false;
		    // The search value must be boxed as a ulong. A boxed int or long fails this test, so
		    // the search returns false.
		    if (!(cond.Value is ulong))
			    return false;
		    long val = (long)(ulong)cond.Value * cond.Sign;
		    switch(cond.Type)
		    {
			    case ProtocolInterface.SearchType.Equal:
				    // When a value ID is given, Equal matches on the decoded kind. For example, ID
				    // 86 matches raw 10 with Fmt 0 but not raw 10 with Fmt 2.
				    if (cond.ValueID != ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN)
				    {
					    if (cond.ValueID == ValueID)
						    return true;
				    }
				    else if ((long)(ulong)FieldData == val)
					    return true;
				    break;
			    case ProtocolInterface.SearchType.GreatorOrEqual:
				    if ((long)(ulong)FieldData >= val)
					    return true;
				    break;
			    case ProtocolInterface.SearchType.Greator:
				    if ((long)(ulong)FieldData >  val)
					    return true;
				    break;
			    case ProtocolInterface.SearchType.LessOrEqual:
				    if ((long)(ulong)FieldData <= val)
					    return true;
				    break;
			    case ProtocolInterface.SearchType.Less:
				    if ((long)(ulong)FieldData <  val)
					    return true;
				    break;
		    }
		    return false;
	    }

	    public override byte[] CreateBitStream(byte[] payload)
	    {
            if (!DataValid)
            {
                return new byte[0];
            }
            byte[] Data = new byte[(int)Length];
            // One output byte per bit, most significant first. For example, FieldData 10 with
            // Length 5 is binary 01010 and gives [0,1,0,1,0].
            for (int CBS_i = 0; CBS_i < Length; CBS_i++)
            {
                Data[CBS_i] = (byte)((FieldData >> (Length - CBS_i - 1)) & 1);
            }
            return Data;
	    }

	    public override byte[] GetMask(byte[] payloadMask)
	    {
            if (!DataValid)
            {
                return new byte[0];
            }

            // With no Mask set, an all-zero array of Length bytes is returned.
            if (Mask == null)
            {
                return new byte[(int)Length];
            }
            return Mask;
	    }

        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;

            // Only bit 0 of each input byte counts, and the first byte is the highest bit. For
            // example, Data [1,0,1] with Length 5 gives binary 10100, which is 20. Missing bytes
            // leave the low bits zero.
            FieldData = 0;
            int i = 0;
            for (; (i < Length) && (i < Data.Length); i++)
            {
                FieldData |= (((uint)(Data[i] & 1)) << Length - i - 1);
            }

            // i never exceeds Length, so the new Mask is Length bytes long.
            Mask = new byte[(uint)Math.Max(i, Length)];

            SetValueGeneric(mask, i);
        }

        public override ulong ID
        {
            get
            {
                // Same ID as Layer0Elem3Elem3, so ID alone does not tell the two Type fields
                // apart.
                return 8473285500738797637UL;
            }
        }
    }
}
