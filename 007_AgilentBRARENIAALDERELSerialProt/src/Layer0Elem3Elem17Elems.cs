/*
 * Decodes four header parts shown as Requester ID, Tag, Last DW BE and First DW BE. Each class is
 * one node in a tree of elements that decode, display, search, save and rebuild its bits. The
 * Requester ID group runs three children in turn. The child shown here ORs its 3 bits into the
 * shared TheVariables.ReqID, and the group then copies ReqID as its own value. The 8-bit Tag field
 * joins ReqID and its own value into the number given to PendingTransactions.SetNr. Save and Load
 * write each node as a 2-byte type tag (113, or 116 to 119) and then its data, so both must visit
 * children in the same order.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
/// <summary>
/// 3-bit field shown as "Function Number (Requester)". It is Elems[2] of the Requester ID group and
/// folds its bits into ReqID while decoding.
/// </summary>
public class Layer0Elem3Elem17Elem0Elem2 : Field
{
	/// <summary>
	/// Right-aligned field value. CreateBitStream and SetValue treat bit Length-1 as the first byte
	/// of their one-byte-per-bit arrays.
	/// </summary>
	protected UInt32 FieldData = 0;

	public Layer0Elem3Elem17Elem0Elem2(Variables theVariables)
	 : base(theVariables)
	{
		// Default display used by GetVisual and GetValue(). GetValue(dt) takes a display type per
		// call instead.
		this.displayType = ProtocolInterface.DisplayTypes.IO_HexByteReverse;
	}

	protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
	{
		// The OR keeps any bits ReqID already holds and adds these 3 as its low bits. For example,
		// ReqID 0x0108 with FieldData 5 becomes 0x010D. The group copies ReqID right after its
		// children have run.
		TheVariables.ReqID |= FieldData;
		// ReqID is a UInt32, since it takes a UInt32 by OR and is assigned to one. Marshal.SizeOf
		// therefore gives 4, and the text shows all 32 bits unmasked.
		TheVariables.PendingTransactions.AddText("Requester ID: "+GlobalFunctions.StringFromField((long)TheVariables.ReqID,Marshal.SizeOf(TheVariables.ReqID.GetType()) * 8,null,ProtocolInterface.DisplayTypes.IO_HexByteReverse));
	}

	/// <summary>
	/// No condition gates this field; it is always decoded when reached.
	/// </summary>
	protected override bool ExecuteConditions(int DataLeft)
	{
		bool RetVal = true;
		return RetVal;
	}

	/// <summary>
	/// An empty string means the check found nothing. Elem2 shows the form an error message takes.
	/// </summary>
	protected override string ExecuteCheck(int DataLeft)
	{
		string RetVal = "";
		return RetVal;
	}

	/// <summary>
	/// 0xFFFF is the number Search reads as "no value ID" in a condition. This field has no named
	/// values.
	/// </summary>
	protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
	{
		return (ushort)(0xFFFF);
	}

	protected override Int32 ExecuteLength(int DataLeft, int DataPtr)
	{
		// Width in bits. CreateBitStream and SetValue both work on 3 bits here, one byte per bit.
		return 3;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	public override void Save(Stream packetWriter)
	{
		// Tag 116 marks this field in a saved packet. Load accepts only the same tag, so the two
		// numbers must stay equal.
		SaveGeneric(packetWriter, 116, FieldData, 1);
	}

	public override bool Load(Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 116, ref FieldData, 1);
	}

	public override DataTransport GetVisual()
	{
		DataTransport retVal = new DataTransport();

		// An undecoded field is hidden, and its ID and Name are left unset. The group, by
		// contrast, sets them either way.
		if(!DataValid)
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_HIDDEN;
		}
		else
		{
			// Same number as the ID property returns.
			retVal.ID = 8473285500738863217;
			retVal.Name = "Function Number (Requester)";
			retVal.Description = "";
			retVal.TransportType = DataTransport.TransportTypes.TT_FIELD;
			retVal.Error = this.Error;
			// Passing Mask makes masked bits render as X.
			retVal.Value = GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
			retVal.ValueDescription = "";
			retVal.ChildElems = null;
		}

		return retVal;
	}

	public override string GetValue()
	{
		if(!DataValid)
			return null;

		string ValueDescription = "";

		if(ValueDescription != "")
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType)+"("+ValueDescription+")";
		else
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
	}

	/// <summary>
	/// Renders in the given type without changing displayType.
	/// </summary>
	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
		if(!DataValid)
			return null;

		return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, dt);
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
		retVal.FieldType = ProtocolInterface.FieldTypes.FT_BitField;
		retVal.Variability = ProtocolInterface.FieldVariability.FV_Order;
		// Math.Max keeps the reported width at no less than 3, whatever Length holds. MaxValue is
		// 2^3-1 = 7.
		retVal.Length = Math.Max((ushort)Length,(ushort)3);
		retVal.MinValue = 0;
		retVal.MaxValue = (ulong)Math.Pow(2,3)-1;
		retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.IO_HexByteReverse, ProtocolInterface.DisplayTypes.IO_ByteBinary, ProtocolInterface.DisplayTypes.IO_Binary};

		return retVal;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		// Registers the field under its display name.
		ElementList.Add("Function Number (Requester)", this);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if(!DataValid)
			return false;

		// Only ulong values are compared; any other value type never matches.
		if(!(cond.Value is ulong))
			return false;

		// The compare is signed. cond.Sign makes the magnitude negative, e.g. Value 5 with Sign -1
		// gives -5. ST_GreaterThan then matches every stored value, since FieldData is never
		// negative.
		long val = (long)(ulong)cond.Value*cond.Sign;
		switch(cond.Type)
		{
			case ProtocolInterface.SearchType.ST_Equal:
				// A ValueID other than 0xFFFF asks for a named value, so the match is by ValueID
				// rather than by number.
				if(cond.ValueID != 0xFFFF)
				{
					if(cond.ValueID == ValueID)
						return true;
				}
				else
				{
					if((long)(ulong)FieldData == val)
						return true;
				}
				break;
			case ProtocolInterface.SearchType.ST_LessThanEqual:
				if((long)(ulong)FieldData <= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_LessThan:
				if((long)(ulong)FieldData < val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThanEqual:
				if((long)(ulong)FieldData >= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThan:
				if((long)(ulong)FieldData > val)
					return true;
				break;
		}
		return false;
	}

	public override byte[] CreateBitStream(byte[] payload)
	{
		if(!DataValid)
			return new byte[0];

		// One byte per bit, most significant first. For example, Length 3 and FieldData 5 give
		// {1,0,1}.
		byte[] retVal = new byte[Length];
		for(int i = 0;i < Length;i++)
			retVal[i] = (byte)((FieldData>>(ushort)(Length-i-1))&0x01);

		return retVal;
	}

	public override byte[] GetMask(byte[] payloadMask)
	{
		if(!DataValid)
			return new byte[0];

		// With no mask, an all-zero array of Length bytes is returned, which StringFromField reads
		// as no bit masked.
		if(Mask == null)
			return new byte[Length];
		else
			return Mask;
	}

	public override void SetValue(byte[] Data, byte[] mask)
	{
		// Only a decoded field can be overwritten; otherwise the call does nothing.
		if(!DataValid)
			return;

		// This is the inverse of CreateBitStream. Only bit 0 of each input byte counts, and bytes
		// past Length are ignored. For example, {1,1,0} gives 6, while {1} gives 4 with the low
		// bits left 0.
		FieldData = 0;
		int i;
		for(i = 0;i < Length & i < Data.Length;i++)
			FieldData |= (UInt32)(((Data[i]&0x01)<<(ushort)(Length-i-1)));

		// i never exceeds Length, so the new mask is Length bytes long. SetValueGeneric is told
		// how many bits were actually taken.
		Mask = new byte[Math.Max(i,Length)];
		SetValueGeneric(mask, i);
	}

	public override ulong ID
	{
		get{return 8473285500738863217;}
	}
}
}
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
/// <summary>
/// Group shown as "Requester ID". It runs its three children and keeps, as its value, the ReqID
/// they leave behind. Its Error, FieldData, DataValid and displayType are private to this class, so
/// its own Reset, Execute and Load must set DataValid.
/// </summary>
public class Layer0Elem3Elem17Elem0 : Group
{
	private string Error;

	private UInt32 FieldData;

	private bool DataValid;
	private ProtocolInterface.DisplayTypes displayType;

	public Layer0Elem3Elem17Elem0(Variables theVariables)
	 : base(theVariables)
	{
		// The same number GetVisual reports as the group's ID.
		Typ = 8473285500738863214;
		DataValid = false;
		displayType = ProtocolInterface.DisplayTypes.IO_HexByteReverse;
		Error = "";
		// This child order fixes the order of decoding, saving and loading.
		Elems = new Element[3];
		Elems[0] = new Layer0Elem3Elem17Elem0Elem0(theVariables);
		Elems[1] = new Layer0Elem3Elem17Elem0Elem1(theVariables);
		Elems[2] = new Layer0Elem3Elem17Elem0Elem2(theVariables);
	}

	/// <summary>
	/// Finds the ID that follows the given one in a walk of this group and then its children.
	/// ulong.MaxValue as input asks for the next valid element. Called with MaxValue on a decoded
	/// group, it returns this group's ID. Called with this group's ID, it resets ID to MaxValue, so
	/// the first child returning something else supplies the answer. A returned MaxValue means
	/// nothing was found here.
	/// </summary>
	public override UInt64 GetNextID(ref UInt64 ID)
	{
		if((ID == ulong.MaxValue) && DataValid)
			return this.ID;

		if(ID == this.ID)
			ID = ulong.MaxValue;
		UInt64 RetVal = ulong.MaxValue;
		foreach(Element element in Elems)
		{
			RetVal = element.GetNextID(ref ID);
			if(RetVal != ulong.MaxValue)
				break;
		}
		return RetVal;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
	{
		// Kept so the group can tell afterwards whether any child consumed bits.
		long oldDataPtr = DataPtr;

		// A child returning true ends the group at once. DataValid and FieldData then keep their
		// values from the previous run.
		foreach(Element element in Elems)
			if(element.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
				return true;

		// The group counts as present only if its children moved DataPtr.
		if(oldDataPtr != DataPtr)
		{
			DataValid = true;
			// A copy of ReqID is taken now, so later changes to ReqID do not alter the group's
			// value.
			FieldData = TheVariables.ReqID;
		}
		else
		{
			DataValid = false;
		}

		// Execute always clears Error, so only Load can leave an error text here.
		Error = "";

		return false;
	}

	public override void Save(Stream PacketWriter)
	{
		// An undecoded group writes nothing, and its children are not saved either.
		if(!DataValid)
			return;

		if(Error.Length > 0)
		{
			// A negative tag signals that an error string follows: a 2-byte length, then ASCII
			// bytes. BitConverter gives 4 bytes for an int, and writing only the first 2 keeps the
			// low 16 bits on a little-endian machine. Load reads them back as Int16.
			PacketWriter.Write(BitConverter.GetBytes(-113), 0, 2);
			byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
			PacketWriter.Write(BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
			PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
		}
		else
			PacketWriter.Write(BitConverter.GetBytes(113), 0, 2);
		// Four bytes, matching the 4 that Load reads back.
		PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, Marshal.SizeOf(FieldData));
		// Children are written in the order Load reads them.
		Elems[0].Save(PacketWriter);
		Elems[1].Save(PacketWriter);
		Elems[2].Save(PacketWriter);
	}

	public override void Reset()
	{
		// DataValid is private to this class, so base.Reset cannot clear it.
		base.Reset();
		DataValid = false;
	}

	public override bool Load(Stream PacketReader, ref short Type)
	{
		// Accepts only 113 or -113. Any other tag returns false before reading anything, leaving
		// Type unchanged for the caller.
		if(Math.Abs(Type) != 113)
			return false;

		if(Type < 0)
		{
			byte[] buffer = new byte[2];
			PacketReader.Read(buffer,0,2);
			// The error length is read as a 2-byte signed value, as Save wrote it.
			int Length = BitConverter.ToInt16(buffer, 0);
			buffer = new byte[Length];
			PacketReader.Read(buffer,0,Length);

			this.Error = System.Text.Encoding.ASCII.GetString(buffer);
		}
		else
		{
			this.Error = "";
		}
		// This 4-byte buffer is reused below for the 2-byte child tag.
		byte[] Data = new byte[4];
		PacketReader.Read(Data,0,4);
		FieldData = BitConverter.ToUInt32(Data, 0);

		bool RetVal = false;
		// Reads the tag of the first saved child and hands it through Type to the children in
		// saved order.
		PacketReader.Read(Data,0,2);
		Type = BitConverter.ToInt16(Data, 0);
		RetVal |= Elems[0].Load(PacketReader, ref Type);
		RetVal |= Elems[1].Load(PacketReader, ref Type);
		RetVal |= Elems[2].Load(PacketReader, ref Type);
		// The group counts as loaded if any child loaded, though FieldData was read in every case.
		DataValid = RetVal;

		return RetVal;
	}

	public override DataTransport GetVisual()
	{
		DataTransport retVal = new DataTransport();

		// Unlike the fields, the group sets ID and Name even when hidden.
		retVal.ID = 8473285500738863214;
		retVal.Name = "Requester ID";
		retVal.Description = "";
		if(!DataValid)
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_HIDDEN;
		}
		else
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_GROUP;
			// Rendered as 16 bits, so only the low 16 bits of ReqID show. For example, 0x0001010D
			// shows the bits of 0x010D.
			retVal.Value = GlobalFunctions.StringFromField((long)FieldData, (double)16, null, this.displayType);
			retVal.ValueDescription = null;
			retVal.Error = "";
			// Every child's visual is added in order, hidden ones included.
			retVal.ChildElems = new ArrayList();
			retVal.ChildElems.Add(Elems[0].GetVisual());
			retVal.ChildElems.Add(Elems[1].GetVisual());
			retVal.ChildElems.Add(Elems[2].GetVisual());
		}

		return retVal;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		ElementList.Add("Requester ID", this);
		// Registers the group under its display name before Group adds its own entries.
		base.FillElementList(ElementList);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		// Compares unsigned against cond.Value, and only when it is a ulong.
		if(DataValid && cond.Value is ulong)
		{
			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.ST_Equal:
					// Group search ignores cond.Sign, unlike the field searches.
					if(FieldData == (ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.ST_LessThanEqual:
					if(FieldData <= (ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.ST_LessThan:
					if(FieldData < (ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.ST_GreaterThanEqual:
					if(FieldData >= (ulong)cond.Value)
						return true;
					break;
				case ProtocolInterface.SearchType.ST_GreaterThan:
					if(FieldData > (ulong)cond.Value)
						return true;
					break;
			}
		}
		return false;
	}

	public override string GetValue()
	{
		if(!DataValid)
			return null;

		return GlobalFunctions.StringFromField((long)FieldData, (double)16, null, this.displayType);
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
		retVal.FieldType = ProtocolInterface.FieldTypes.FT_Numeric;
		retVal.Variability = ProtocolInterface.FieldVariability.FV_Variable;
		retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.IO_HexByteReverse, ProtocolInterface.DisplayTypes.IO_ByteBinary, ProtocolInterface.DisplayTypes.IO_Binary};
		retVal.MinValue = 0;
		// Covers the full UInt32 range of FieldData.
		retVal.MaxValue = 0xFFFFFFFF;

		return retVal;
	}

	public override ProtocolInterface.DisplayTypes DisplayFormat
	{
		get{return displayType;}
		set{displayType = value;}
	}

	public override bool IsValid
	{
		// Reports the group's own DataValid field.
		get{return DataValid;}
	}
}
}
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
/// <summary>
/// 8-bit field shown as "Tag". On decode it is combined with ReqID into the number given to
/// PendingTransactions.SetNr.
/// </summary>
public class Layer0Elem3Elem17Elem1 : Field
{
	protected UInt32 FieldData = 0;

	public Layer0Elem3Elem17Elem1(Variables theVariables)
	 : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.IO_HexByteReverse;
	}

	protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
	{
		// ReqID<<8 is done in 32-bit unsigned arithmetic before the cast, so ReqID bits above 24
		// drop. For example, ReqID 0x010D and tag 0x2A give 0x010D2A. The number uses whatever
		// ReqID holds at the moment this runs.
		TheVariables.PendingTransactions.SetNr((long)(TheVariables.ReqID<<8 | FieldData));
	}

	protected override bool ExecuteConditions(int DataLeft)
	{
		bool RetVal = true;
		return RetVal;
	}

	protected override string ExecuteCheck(int DataLeft)
	{
		string RetVal = "";
		return RetVal;
	}

	protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
	{
		return (ushort)(0xFFFF);
	}

	protected override Int32 ExecuteLength(int DataLeft, int DataPtr)
	{
		// 8 bits, so GetFieldType reports MaxValue 2^8-1 = 255.
		return 8;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	public override void Save(Stream packetWriter)
	{
		// Tag 117 marks this field in a saved packet and must match Load.
		SaveGeneric(packetWriter, 117, FieldData, 1);
	}

	public override bool Load(Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 117, ref FieldData, 1);
	}

	public override DataTransport GetVisual()
	{
		DataTransport retVal = new DataTransport();

		if(!DataValid)
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_HIDDEN;
		}
		else
		{
			// Same number as the ID property returns.
			retVal.ID = 8473285500738863218;
			retVal.Name = "Tag";
			retVal.Description = "";
			retVal.TransportType = DataTransport.TransportTypes.TT_FIELD;
			retVal.Error = this.Error;
			retVal.Value = GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
			retVal.ValueDescription = "";
			retVal.ChildElems = null;
		}

		return retVal;
	}

	public override string GetValue()
	{
		if(!DataValid)
			return null;

		string ValueDescription = "";

		if(ValueDescription != "")
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType)+"("+ValueDescription+")";
		else
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
	}

	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
		if(!DataValid)
			return null;

		return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, dt);
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
		retVal.FieldType = ProtocolInterface.FieldTypes.FT_BitField;
		retVal.Variability = ProtocolInterface.FieldVariability.FV_Order;
		retVal.Length = Math.Max((ushort)Length,(ushort)8);
		retVal.MinValue = 0;
		retVal.MaxValue = (ulong)Math.Pow(2,8)-1;
		retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.IO_HexByteReverse, ProtocolInterface.DisplayTypes.IO_ByteBinary, ProtocolInterface.DisplayTypes.IO_Binary};

		return retVal;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		ElementList.Add("Tag", this);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if(!DataValid)
			return false;

		if(!(cond.Value is ulong))
			return false;

		// Same signed rule as the other fields: cond.Sign sets the sign of the number compared.
		long val = (long)(ulong)cond.Value*cond.Sign;
		switch(cond.Type)
		{
			case ProtocolInterface.SearchType.ST_Equal:
				if(cond.ValueID != 0xFFFF)
				{
					if(cond.ValueID == ValueID)
						return true;
				}
				else
				{
					if((long)(ulong)FieldData == val)
						return true;
				}
				break;
			case ProtocolInterface.SearchType.ST_LessThanEqual:
				if((long)(ulong)FieldData <= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_LessThan:
				if((long)(ulong)FieldData < val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThanEqual:
				if((long)(ulong)FieldData >= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThan:
				if((long)(ulong)FieldData > val)
					return true;
				break;
		}
		return false;
	}

	public override byte[] CreateBitStream(byte[] payload)
	{
		if(!DataValid)
			return new byte[0];

		byte[] retVal = new byte[Length];
		// For example, tag 0x2A gives {0,0,1,0,1,0,1,0}.
		for(int i = 0;i < Length;i++)
			retVal[i] = (byte)((FieldData>>(ushort)(Length-i-1))&0x01);

		return retVal;
	}

	public override byte[] GetMask(byte[] payloadMask)
	{
		if(!DataValid)
			return new byte[0];

		if(Mask == null)
			return new byte[Length];
		else
			return Mask;
	}

	public override void SetValue(byte[] Data, byte[] mask)
	{
		if(!DataValid)
			return;

		FieldData = 0;
		int i;
		// Bit 0 of each input byte fills one bit, most significant first. For example,
		// {1,0,1,0,1,0,1,0} gives 0xAA.
		for(i = 0;i < Length & i < Data.Length;i++)
			FieldData |= (UInt32)(((Data[i]&0x01)<<(ushort)(Length-i-1)));

		Mask = new byte[Math.Max(i,Length)];
		SetValueGeneric(mask, i);
	}

	public override ulong ID
	{
		get{return 8473285500738863218;}
	}
}
}
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
/// <summary>
/// 4-bit field shown as "Last DW BE", displayed in binary by default. Its check depends on
/// TheVariables.TypeB.
/// </summary>
public class Layer0Elem3Elem17Elem2 : Field
{
	protected UInt32 FieldData = 0;

	public Layer0Elem3Elem17Elem2(Variables theVariables)
	 : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.IO_Binary;
	}

	protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
	{
	}

	protected override bool ExecuteConditions(int DataLeft)
	{
		bool RetVal = true;
		return RetVal;
	}

	protected override string ExecuteCheck(int DataLeft)
	{
		string RetVal = "";
		// A nonzero value is flagged only when TypeB exceeds 2. For example, TypeB 3 with
		// FieldData 0xF gives "Value must be 0\n", while TypeB 2 accepts any value. The trailing
		// newline keeps appended messages on separate lines.
		if ((TheVariables.TypeB > 2) && (FieldData != 0))
			RetVal += "Value must be 0\n";
		return RetVal;
	}

	protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
	{
		return (ushort)(0xFFFF);
	}

	protected override Int32 ExecuteLength(int DataLeft, int DataPtr)
	{
		// 4 bits, so GetFieldType reports values 0 to 15.
		return 4;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	public override void Save(Stream packetWriter)
	{
		// Tag 118 marks this field in a saved packet and must match Load.
		SaveGeneric(packetWriter, 118, FieldData, 1);
	}

	public override bool Load(Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 118, ref FieldData, 1);
	}

	public override DataTransport GetVisual()
	{
		DataTransport retVal = new DataTransport();

		if(!DataValid)
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_HIDDEN;
		}
		else
		{
			retVal.ID = 8473285500738863219;
			retVal.Name = "Last DW BE";
			retVal.Description = "";
			retVal.TransportType = DataTransport.TransportTypes.TT_FIELD;
			// Carries the text ExecuteCheck produced, if any.
			retVal.Error = this.Error;
			retVal.Value = GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
			retVal.ValueDescription = "";
			retVal.ChildElems = null;
		}

		return retVal;
	}

	public override string GetValue()
	{
		if(!DataValid)
			return null;

		string ValueDescription = "";

		if(ValueDescription != "")
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType)+"("+ValueDescription+")";
		else
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
	}

	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
		if(!DataValid)
			return null;

		return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, dt);
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
		retVal.FieldType = ProtocolInterface.FieldTypes.FT_BitField;
		retVal.Variability = ProtocolInterface.FieldVariability.FV_Order;
		retVal.Length = Math.Max((ushort)Length,(ushort)4);
		retVal.MinValue = 0;
		retVal.MaxValue = (ulong)Math.Pow(2,4)-1;
		retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.IO_HexByteReverse, ProtocolInterface.DisplayTypes.IO_ByteBinary, ProtocolInterface.DisplayTypes.IO_Binary};

		return retVal;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		ElementList.Add("Last DW BE", this);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if(!DataValid)
			return false;

		if(!(cond.Value is ulong))
			return false;

		long val = (long)(ulong)cond.Value*cond.Sign;
		switch(cond.Type)
		{
			case ProtocolInterface.SearchType.ST_Equal:
				if(cond.ValueID != 0xFFFF)
				{
					if(cond.ValueID == ValueID)
						return true;
				}
				else
				{
					if((long)(ulong)FieldData == val)
						return true;
				}
				break;
			case ProtocolInterface.SearchType.ST_LessThanEqual:
				if((long)(ulong)FieldData <= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_LessThan:
				if((long)(ulong)FieldData < val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThanEqual:
				if((long)(ulong)FieldData >= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThan:
				if((long)(ulong)FieldData > val)
					return true;
				break;
		}
		return false;
	}

	public override byte[] CreateBitStream(byte[] payload)
	{
		if(!DataValid)
			return new byte[0];

		byte[] retVal = new byte[Length];
		// For example, FieldData 3 gives {0,0,1,1}.
		for(int i = 0;i < Length;i++)
			retVal[i] = (byte)((FieldData>>(ushort)(Length-i-1))&0x01);

		return retVal;
	}

	public override byte[] GetMask(byte[] payloadMask)
	{
		if(!DataValid)
			return new byte[0];

		if(Mask == null)
			return new byte[Length];
		else
			return Mask;
	}

	public override void SetValue(byte[] Data, byte[] mask)
	{
		if(!DataValid)
			return;

		FieldData = 0;
		int i;
		for(i = 0;i < Length & i < Data.Length;i++)
			FieldData |= (UInt32)(((Data[i]&0x01)<<(ushort)(Length-i-1)));

		Mask = new byte[Math.Max(i,Length)];
		SetValueGeneric(mask, i);
	}

	public override ulong ID
	{
		get{return 8473285500738863219;}
	}
}
}
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
/// <summary>
/// 4-bit field shown as "First DW BE". It has no action and no check, so any value from 0 to 15 is
/// accepted.
/// </summary>
public class Layer0Elem3Elem17Elem3 : Field
{
	protected UInt32 FieldData = 0;

	public Layer0Elem3Elem17Elem3(Variables theVariables)
	 : base(theVariables)
	{
		this.displayType = ProtocolInterface.DisplayTypes.IO_Binary;
	}

	/// <summary>
	/// Decoding this field leaves TheVariables untouched.
	/// </summary>
	protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
	{
	}

	protected override bool ExecuteConditions(int DataLeft)
	{
		bool RetVal = true;
		return RetVal;
	}

	protected override string ExecuteCheck(int DataLeft)
	{
		string RetVal = "";
		return RetVal;
	}

	protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
	{
		return (ushort)(0xFFFF);
	}

	protected override Int32 ExecuteLength(int DataLeft, int DataPtr)
	{
		return 4;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
	{
		return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
	}

	public override void Save(Stream packetWriter)
	{
		// Tag 119 marks this field in a saved packet and must match Load.
		SaveGeneric(packetWriter, 119, FieldData, 1);
	}

	public override bool Load(Stream packetReader, ref short type)
	{
		return LoadGeneric(packetReader, ref type, 119, ref FieldData, 1);
	}

	public override DataTransport GetVisual()
	{
		DataTransport retVal = new DataTransport();

		if(!DataValid)
		{
			retVal.TransportType = DataTransport.TransportTypes.TT_HIDDEN;
		}
		else
		{
			retVal.ID = 8473285500738863220;
			retVal.Name = "First DW BE";
			retVal.Description = "";
			retVal.TransportType = DataTransport.TransportTypes.TT_FIELD;
			retVal.Error = this.Error;
			retVal.Value = GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
			retVal.ValueDescription = "";
			retVal.ChildElems = null;
		}

		return retVal;
	}

	public override string GetValue()
	{
		if(!DataValid)
			return null;

		string ValueDescription = "";

		if(ValueDescription != "")
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType)+"("+ValueDescription+")";
		else
			return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, this.displayType);
	}

	public override string GetValue(ProtocolInterface.DisplayTypes dt)
	{
		if(!DataValid)
			return null;

		return GlobalFunctions.StringFromField((long)FieldData, (double)Length, Mask, dt);
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation retVal = new ProtocolInterface.FieldInformation();
		retVal.FieldType = ProtocolInterface.FieldTypes.FT_BitField;
		retVal.Variability = ProtocolInterface.FieldVariability.FV_Order;
		// Math.Max keeps the reported width at no less than 4.
		retVal.Length = Math.Max((ushort)Length,(ushort)4);
		retVal.MinValue = 0;
		retVal.MaxValue = (ulong)Math.Pow(2,4)-1;
		retVal.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]{ProtocolInterface.DisplayTypes.IO_HexByteReverse, ProtocolInterface.DisplayTypes.IO_ByteBinary, ProtocolInterface.DisplayTypes.IO_Binary};

		return retVal;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		ElementList.Add("First DW BE", this);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if(!DataValid)
			return false;

		if(!(cond.Value is ulong))
			return false;

		// Same signed rule: cond.Sign sets the sign of the number compared.
		long val = (long)(ulong)cond.Value*cond.Sign;
		switch(cond.Type)
		{
			case ProtocolInterface.SearchType.ST_Equal:
				if(cond.ValueID != 0xFFFF)
				{
					if(cond.ValueID == ValueID)
						return true;
				}
				else
				{
					if((long)(ulong)FieldData == val)
						return true;
				}
				break;
			case ProtocolInterface.SearchType.ST_LessThanEqual:
				if((long)(ulong)FieldData <= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_LessThan:
				if((long)(ulong)FieldData < val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThanEqual:
				if((long)(ulong)FieldData >= val)
					return true;
				break;
			case ProtocolInterface.SearchType.ST_GreaterThan:
				if((long)(ulong)FieldData > val)
					return true;
				break;
		}
		return false;
	}

	public override byte[] CreateBitStream(byte[] payload)
	{
		if(!DataValid)
			return new byte[0];

		byte[] retVal = new byte[Length];
		for(int i = 0;i < Length;i++)
			retVal[i] = (byte)((FieldData>>(ushort)(Length-i-1))&0x01);

		return retVal;
	}

	public override byte[] GetMask(byte[] payloadMask)
	{
		if(!DataValid)
			return new byte[0];

		if(Mask == null)
			return new byte[Length];
		else
			return Mask;
	}

	public override void SetValue(byte[] Data, byte[] mask)
	{
		if(!DataValid)
			return;

		FieldData = 0;
		int i;
		// For example, Data {0,1} with Length 4 sets bit 2 only and gives 4.
		for(i = 0;i < Length & i < Data.Length;i++)
			FieldData |= (UInt32)(((Data[i]&0x01)<<(ushort)(Length-i-1)));

		Mask = new byte[Math.Max(i,Length)];
		SetValueGeneric(mask, i);
	}

	public override ulong ID
	{
		// Same number GetVisual reports when the field is decoded.
		get{return 8473285500738863220;}
	}
}
}
