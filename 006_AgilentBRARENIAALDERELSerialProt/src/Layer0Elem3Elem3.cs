/*
 * Decodes a 2-bit Type field from a bit stream. Execute passes FieldData by reference to
 * ExecuteMain, and ExecuteActions then uses the decoded value. A value of 2 or 3 marks the packet
 * as PCIXACT. A value of 0 or 1 makes the field withdraw and step DataPtr back, and the TypeA it
 * leaves behind is what Layer0Elem3Elem4's condition tests. ExecuteValue maps the bits to value
 * IDs 72–75, which GetVisual, GetValue, GetFieldType and Search turn into names and comparisons.
 * CreateBitStream, GetMask and SetValue convert between FieldData and one-byte-per-bit arrays.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem3 : Field
    {
        /// <summary>
        /// Raw value of the two bits, most significant first, so it ranges 0 to 3. ExecuteMain
        /// fills it by reference, and Save, Load and SetValue read or replace it.
        /// </summary>
        protected uint FieldData = 0;

        public Layer0Elem3Elem3(Variables theVariables)
            : base(theVariables)
        {
            // BINARY is the display used by GetVisual and the parameterless GetValue. GetValue(dt)
            // lets a caller choose another.
            displayType = ProtocolInterface.DisplayTypes.BINARY;
        }

        protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
        {
            // Values 0 and 1 are not kept here: the field marks itself invalid and lowers DataPtr
            // by 2, its own length. Example: bits 01 give FieldData 1, so the field is dropped and
            // only TypeA and TypeB are set. Bits 11 give 3 and set PacketType to PCIXACT.
            if (FieldData < 2)
            {
                DataValid = false;
                DataPtr -= 2;
            }
            else
                TheVariables.PacketType = (int)Variables.Type.PCIXACT;
            
            // TypeA is written in both branches. Layer0Elem3Elem4.ExecuteConditions accepts its
            // 5-bit field only while TypeA is below 2, which is exactly the case where this field
            // withdrew.
            TheVariables.TypeA = FieldData;
            // TypeB is set to 255 on every pass. Layer0Elem3Elem4.ExecuteActions overwrites it
            // with its own value when that field is decoded.
            TheVariables.TypeB = 255;
        }

        protected override bool ExecuteConditions(long DataLeft)
        {
            bool DataValid = true;
            return DataValid;
        }

        protected override string ExecuteCheck(long DataLeft)
        {
            string Error = "";
            return Error;
        }

        /// <summary>
        /// The checks run in order and the first that passes fixes the value ID. If none passes,
        /// the result is BROWSABLE_INFO_VALUE_UNKNOWN, and "Invalid Value" is appended to Error
        /// unless DisableCheck is set.
        /// </summary>
        protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
        {
            if (Layer0Elem3Elem3Value1.Check(FieldData, TheVariables))
                return 72;
            if (Layer0Elem3Elem3Value2.Check(FieldData, TheVariables))
                return 73;
            if (Layer0Elem3Elem3Value3.Check(FieldData, TheVariables))
                return 74;
            if (Layer0Elem3Elem3Value4.Check(FieldData, TheVariables))
                return 75;
            if (!DisableCheck) Error = Error + "Invalid Value";
            return ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN;
        }

        protected override int ExecuteLength(long DataLeft, uint DataPtr)
        {
            // The length is fixed at 2 whatever DataLeft or DataPtr are. The rewind in
            // ExecuteActions and MaxValue in GetFieldType assume this same 2.
            return (short)2; 
        }

        public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
        {
            return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
        }

        public override void Save(Stream packetWriter)
        {
            // Save writes tag 71 and Load expects the same 71, so the two must change together.
            SaveGeneric(packetWriter, 71, FieldData, 1);
        }

        public override bool Load(Stream packetReader, ref short type)
        {
            return LoadGeneric(packetReader, ref type, (short)71, ref FieldData, 1);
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
            Elem.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            Elem.ValueDescription = "";
            switch (ValueID)
            {
                case 72:
                    Elem.ValueDescription = "Message";
                    break;
                case 73:
                    Elem.ValueDescription = "Message with Payload";
                    break;
                case 74:
                    Elem.ValueDescription = "Message for Advanced Switching";
                    break;
                case 75:
                    Elem.ValueDescription = "Message for Advanced Switching with Payload";
                    break;
            }
            // The name replaces the bit string only when Mask is null or all zero and the value
            // was recognised. For example, Mask [0,1] keeps the bit string. ValueDescription is
            // cleared afterwards either way.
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
                bool AllMasked = true;
                if (Mask != null)
                    for (int j = 0; j < Mask.Length; j++)
                        AllMasked &= (Mask[j] == 0);
                if (AllMasked && (ValueID != ProtocolInterface.BROWSABLE_INFO_VALUE_UNKNOWN))
                {
                    switch (ValueID)
                    {
                        case 72:
                            return "Message";
                        case 73:
                            return "Message with Payload";
                        case 74:
                            return "Message for Advanced Switching";
                        case 75:
                            return "Message for Advanced Switching with Payload";
                    }
                }
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
            }
            return null;
        }

        public override string GetValue(ProtocolInterface.DisplayTypes dt)
        {
            if (DataValid)
                return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
            return null;
        }

	    public override ProtocolInterface.FieldInformation GetFieldType()
	    {
		    ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
		    ret.FieldType = ProtocolInterface.FieldTypes.BIT_STREAM;
		    ret.Variability = ProtocolInterface.FieldVariability.HEADER;
            // Reports at least 2 even if Length is smaller.
            ret.Length =  Math.Max((ushort)Length, (ushort)2);
		    ret.MinValue = 0;
		    // 2^2 - 1 = 3, the largest 2-bit value.
		    ret.MaxValue = (ulong)Math.Pow(2, 2) - 1;
		    // Two names share raw value 2 and two share 3, so the raw bits alone do not pick one
		    // of IDs 72–75.
		    ret.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[4];
            int KnownValueIndex = 0;
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Message", 2, (ushort)72, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Message with Payload", 2, (ushort)73, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Message for Advanced Switching", 3, (ushort)74, (long)ret.Length);
            ret.KnownValues[KnownValueIndex++] = new ProtocolInterface.FieldInformation.KnownValueType("Message for Advanced Switching with Payload", 3, (ushort)75, (long)ret.Length);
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
		    if (!(cond.Value is ulong))
			    return false;
		    // Sign scales the unsigned search value. For example, Sign -1 with Value 2 gives -2,
		    // and GreatorOrEqual then matches every valid field value.
		    long val = (long)(ulong)cond.Value * cond.Sign;
		    switch(cond.Type)
		    {
			    case ProtocolInterface.SearchType.Equal:
				    // Equal compares value IDs when the condition carries one. It compares the raw
				    // bits only when the condition's ValueID is BROWSABLE_INFO_VALUE_UNKNOWN.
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
            // Emits one byte per bit, most significant first. For example, FieldData 2 with Length
            // 2 gives [1, 0].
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

            // With no Mask set, the result is an all-zero array of Length bytes.
            if (Mask == null)
            {
                return new byte[(int)Length];
            }
            return Mask;
	    }

        public override void SetValue(byte[] Data, byte[] mask)
        {
            if (!DataValid) return;

            // Rebuilds FieldData from the lowest bit of each input byte, with the first byte most
            // significant. A short Data leaves the low bits zero, so Data [1] gives binary 10,
            // which is 2.
            FieldData = 0;
            int i = 0;
            for (; (i < Length) && (i < Data.Length); i++)
            {
                FieldData |= (((uint)(Data[i] & 1)) << Length - i - 1);
            }

            Mask = new byte[(uint)Math.Max(i, Length)];

            SetValueGeneric(mask, i);
        }

        public override ulong ID
        {
            get
            {
                // Layer0Elem3Elem4 returns this same ID.
                return 8473285500738797637UL;
            }
        }
    }
}
