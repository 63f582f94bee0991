/*
 * Groups three child fields that together build the 16-bit value in TheVariables.CompID, which is
 * shown as "Completer ID". Execute runs the children in order. If any child returns true, Execute
 * returns true at once; otherwise, if the data pointer moved, it copies CompID into FieldData and
 * marks the group valid. The first child assigns CompID and the other two OR bits into it, so the
 * children must keep this order. Save and Load write and read a tag-124 header, then the captured
 * value, then each child's own record, in the same sequence.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Agilent.BRARENIA.ALDEREL.Protocol_Classes;
using Error = Agilent.BRARENIA.ALDEREL.Protocol_Classes.ProtocolInterface.Error;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite    
{
	public class Layer0Elem3Elem17Elem5Elem0 : Group
	{
	private string Error;
	private uint FieldData;
	/// <summary>Flags whether any data was captured (Load or Execute)</summary>
	private bool DataValid;
	private ProtocolInterface.DisplayTypes displayType = ProtocolInterface.DisplayTypes.BYTE_ARRAY;

	// ID == 8473285500738797689
	public Layer0Elem3Elem17Elem5Elem0(Variables theVariables) : base(theVariables)
	{
		Typ = 8473285500738797689;
		DataValid = false;
		displayType = ProtocolInterface.DisplayTypes.BYTE_ARRAY;
		Error = "";
		this.Elems = new Element[3];
		this.Elems[0] = new Layer0Elem3Elem17Elem5Elem0Elem0(theVariables);
		this.Elems[1] = new Layer0Elem3Elem17Elem5Elem0Elem1(theVariables);
		this.Elems[2] = new Layer0Elem3Elem17Elem5Elem0Elem2(theVariables);
	}
	/// <summary>
	/// An incoming ulong.MaxValue asks for the next element that holds data, so a valid group
	/// answers with its own ID. When ID equals this group's ID, it is reset to MaxValue so that the
	/// first child with data answers next. Returns MaxValue when no child supplies an ID.
	/// </summary>
	public override ulong GetNextID(ref ulong ID)
	{
		if((ID == ulong.MaxValue) && this.DataValid)
		{
			return this.ID;
		}
		if(ID == this.ID)
		{
			ID = ulong.MaxValue;
		}
		ulong ret_ID = ulong.MaxValue;
		foreach(Element elem in Elems)
		{
			ret_ID = elem.GetNextID(ref ID);
			if(ret_ID != ulong.MaxValue)
			{
				break;
			}
		}
		return ret_ID;
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		long retP = DataPtr;
		foreach(Element elem in Elems)
		{
			// Returning early here leaves DataValid, FieldData and Error as the previous run set
			// them.
			if(elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
			{
				return true;
			}
		}
		// Example: bus 0x02, device 0x03 and function 0x1 give CompID 0x0200 | 0x18 | 0x1 =
		// 0x0219. If no child consumed input, the pointer is unchanged and the group is marked
		// invalid.
		if(retP != DataPtr)
		{
			DataValid = true;
			FieldData = TheVariables.CompID;
		}
		else
		{
			DataValid = false;
		}
		Error = "";
		return false;
	} // Execute
	
	public override void Save(System.IO.Stream PacketWriter)
	{
		// An invalid group writes nothing, so its tag never appears for Load to find.
		if(!DataValid)
		{
			return;
		}
		if(Error.Length > 0)
		{
		// A negative tag signals that a 2-byte length and the ASCII error text follow.
		// BitConverter writes the int in machine byte order, and only its first two bytes are
		// kept.
		PacketWriter.Write(System.BitConverter.GetBytes(-124), 0, 2);
		byte[] errorBytes;
		errorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
		PacketWriter.Write(System.BitConverter.GetBytes((ushort)errorBytes.Length), 0, 2);
		PacketWriter.Write(errorBytes, 0, errorBytes.Length);
		}
		else
		{
		PacketWriter.Write(System.BitConverter.GetBytes(124), 0, 2);
		}
		// Marshal.SizeOf of a uint is 4, which matches the 4 bytes Load reads back.
		PacketWriter.Write(System.BitConverter.GetBytes(FieldData), 0, Marshal.SizeOf(FieldData));
		Elems[0].Save(PacketWriter);
		Elems[1].Save(PacketWriter);
		Elems[2].Save(PacketWriter);
	}
	
	/// <summary>
	/// Clears this class's own validity flag after the base reset.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		DataValid = false;
	}
	
	public override bool Load(System.IO.Stream PacketReader, ref short Type)
	{
		// Accepts both 124 and -124; any other tag belongs to a different element.
		if(Math.Abs(Type) != 124)
		{
			return false;
		}
		if(Type < 0)
		{
			byte[] errorLength = new byte[2];
			PacketReader.Read(errorLength, 0, 2);
			// The error length is read back as a signed 16-bit value.
			int length = BitConverter.ToInt16(errorLength, 0);
			errorLength = new byte[length];
			PacketReader.Read(errorLength, 0, length);
			Error = System.Text.Encoding.ASCII.GetString(errorLength);
		}
		else
		{
			Error = "";
		}		
		byte[] FieldDataByte = new byte[4];
		PacketReader.Read(FieldDataByte, 0, 4);
		FieldData = BitConverter.ToUInt32(FieldDataByte, 0);
		bool f = false;
		// Reads the next record's tag and passes it by ref to each child in turn, so each child
		// can match it and leave Type ready for the next.
		PacketReader.Read(FieldDataByte, 0, 2);
		Type = BitConverter.ToInt16(FieldDataByte, 0);
		f |= Elems[0].Load(PacketReader, ref Type);
		f |= Elems[1].Load(PacketReader, ref Type);
		f |= Elems[2].Load(PacketReader, ref Type);
		// The group counts as loaded when any one of its children loaded.
		DataValid = f;
		return f;
	}

	#region PV Implementation
	public override DataTransport GetVisual()
	{
		DataTransport sub = new DataTransport();
		sub.ID = ID;
		sub.Name = "Completer ID";
		sub.Description = "";
		if (!DataValid)
		{
			sub.TransportType = DataTransport.TransportTypes.INVALID;
		}
		else
		{
			sub.TransportType = DataTransport.TransportTypes.INTERACTIVE_GROUP;
			// Formats FieldData as 16 bits, the width that CompID fills, with no mask.
			sub.Value = GlobalFunctions.StringFromField(FieldData, 16, null, this.displayType);
			sub.ValueDescription = null;
			sub.Error = "";
			sub.ChildElems = new System.Collections.ArrayList();
			sub.ChildElems.Add(Elems[0].GetVisual());
			sub.ChildElems.Add(Elems[1].GetVisual());
			sub.ChildElems.Add(Elems[2].GetVisual());
		}
		return sub;
	}

	public override void FillElementList(ObjectHashTable ElementList)
	{
		ElementList.Add("Completer ID", this);
		base.FillElementList(ElementList);
	}

	public override bool Search(ProtocolInterface.SearchConditions cond)
	{
		if(DataValid && cond.Value is ulong)
		{
			switch(cond.Type)
			{
				// Compares the combined 16-bit value unsigned, with no Sign applied. The value is
				// cast to ulong only after it is checked to be a ulong.
				case ProtocolInterface.SearchType.EQUALIVALENT:
				{
					if(FieldData == ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.GREATER_OR_EQUAL:
				{
					if(FieldData >= ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.GREATER_THAN:
				{
					if(FieldData > ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_OR_EQUAL:
				{
					if(FieldData <= ((ulong)cond.Value))
					{
						return true;
					}
				};break;
				case ProtocolInterface.SearchType.LESS_THAN:
				{
					if(FieldData < ((ulong)cond.Value))
					{
						return true;
					}
				};break;
			}
		}
		return false;
	}

	public override string GetValue()
	{
		if (DataValid)
		{
			return GlobalFunctions.StringFromField(FieldData, 16, null, this.displayType);
		}
		return null;
	}

	public override ProtocolInterface.FieldInformation GetFieldType()
	{
		ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
		fi.FieldType = ProtocolInterface.FieldTypes.GROUP;
		fi.Variability = ProtocolInterface.FieldVariability.DYNAMIC;
		fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.BYTE_ARRAY, ProtocolInterface.DisplayTypes.HEX, ProtocolInterface.DisplayTypes.NUMERIC };
		fi.MinValue = 0;
		fi.MaxValue = UInt32.MaxValue;
		return fi;
	}
	#endregion

	#region Public parameters
	public override ProtocolInterface.DisplayTypes DisplayFormat
	{
		get
		{
			return displayType;
		}
		set
		{
			displayType = value;
		}
	}

	override public bool IsValid
	{
		get
		{
			return DataValid;
		}
	}
	#endregion
	} // Group
}
