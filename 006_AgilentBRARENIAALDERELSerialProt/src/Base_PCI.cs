/*
 * Decodes and re-encodes a run of small bit fields in a captured packet. Each field class reads
 * its bits through the shared Field base and exposes them for display, search, saving and editing.
 * The two Group classes run their children in array order over one shared DataPtr, so each field
 * consumes its bits right after the previous one. The five-bit type field writes PacketType and
 * DLLPType into the shared Variables object. Layer0Elem2Elem1 then reads DLLPType to decide
 * whether its reserved and sequence-number fields are parsed at all, and the type and
 * virtual-channel fields are parsed only while TheVariables.VCField is true.
 */
using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
/// <summary>
/// Five-bit type field shown in binary; besides decoding its own bits it records the packet
/// classification that a later group depends on.
/// </summary>
public class Layer0Elem2Elem0Elem1 : Field
{
	/// <summary>
	/// Raw bits of the field, right-aligned: the first bit read is the most significant of the
	/// five.
	/// </summary>
	protected uint FieldData = 0;
	

	/// <summary>
	/// Binary is the default format used by GetVisual and GetValue(); GetValue(dt) formats with the
	/// type it is given instead.
	/// </summary>
	public Layer0Elem2Elem0Elem1(Variables theVariables):base(theVariables) { this.displayType = ProtocolInterface.DisplayTypes.binary; } 
protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft)
{
	// Write the Summary value
	TheVariables.PacketType = 14; // [Summary]= DLLP
	// The shift puts the five bits above three zero bits, so FieldData 2 gives DLLPType 0x10 and
	// FieldData 8 gives 0x40; the largest value, 31, gives 248 and still fits the byte cast.
	TheVariables.DLLPType = (byte)(FieldData << 3);
}
/// <summary>
/// The result depends only on TheVariables.VCField; DataLeft is not consulted.
/// </summary>
protected override bool ExecuteConditions(long DataLeft)
{
	bool returnValue = true;
	returnValue &= TheVariables.VCField;
	return returnValue;
}
/// <summary>
/// No extra check here; an unrecognised value is reported by ExecuteValue instead.
/// </summary>
protected override string ExecuteCheck(long DataLeft)
{
	string returnValue = "";
	return returnValue;
}
/// <summary>
/// Maps the raw value to a value ID by testing the nine checkers in order, so the first match wins;
/// IDs run 42 through 50 in the same order as the names used by GetVisual and GetValue. With no
/// match it returns 0xffff, the unknown ID that the display and search code test for, and appends
/// "Invalid Value" to Error unless DisableCheck is set.
/// </summary>
protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
{
	if (Layer0Elem2Elem0Elem1Value1.Check(FieldData, TheVariables)) return 42;
	if (Layer0Elem2Elem0Elem1Value2.Check(FieldData, TheVariables)) return 43;
	if (Layer0Elem2Elem0Elem1Value3.Check(FieldData, TheVariables)) return 44;
	if (Layer0Elem2Elem0Elem1Value4.Check(FieldData, TheVariables)) return 45;
	if (Layer0Elem2Elem0Elem1Value5.Check(FieldData, TheVariables)) return 46;
	if (Layer0Elem2Elem0Elem1Value6.Check(FieldData, TheVariables)) return 47;
	if (Layer0Elem2Elem0Elem1Value7.Check(FieldData, TheVariables)) return 48;
	if (Layer0Elem2Elem0Elem1Value8.Check(FieldData, TheVariables)) return 49;
	if (Layer0Elem2Elem0Elem1Value9.Check(FieldData, TheVariables)) return 50;
	if (DisableCheck == false) Error += "Invalid Value"; 
	return (0xffff);
}
/// <summary>
/// Width in bits, since CreateBitStream emits one byte per bit for Length entries.
/// </summary>
protected override int ExecuteLength(long DataLeft, uint DataPtr)
{
	return(5);
}
/// <summary>
/// Hands this field's storage to the shared parser; the final argument is true here, while the
/// other fields in this file pass false.
/// </summary>
public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
{
 return ExecuteMain( ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, true);
}
public override void Save(Stream packetWriter)
{
 // Type code 41 and size 1 must match the values in Load so a saved field is read back into the
 // same class.
 this.SaveGeneric(packetWriter, 41, FieldData, 1);
}
public override bool Load(Stream packetReader, ref short type)
{
 return this.LoadGeneric(packetReader, ref type, 41, ref FieldData , 1 );
}

/// <summary>
/// Builds the display record; its ID equals the ID property so the record can be tied back to this
/// field.
/// </summary>
public override DataTransport GetVisual()
{
DataTransport newdata = new DataTransport();
if (DataValid == false) { newdata.TransportType = DataTransport.TransportTypes.invalid; return newdata;}
newdata.ID = 8473285500738797600;
	newdata.Name = "Type";
	newdata.Description = "";
	newdata.TransportType = DataTransport.TransportTypes.data;
	newdata.Error = Error;
	newdata.Value = GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
	newdata.ValueDescription = "";
	// ValueDescription is filled from the ID chosen by ExecuteValue; an ID outside 42..50 leaves
	// it empty.
	switch (ValueID)
	{
		case 42 :
	    newdata.ValueDescription = "InitFC1-P";
	    break;
		case 43 :
	    newdata.ValueDescription = "InitFC1-NP";
	    break;
		case 44 :
	    newdata.ValueDescription = "InitFC1-Cpl";
	    break;
		case 45 :
	    newdata.ValueDescription = "InitFC2-P";
	    break;
		case 46 :
	    newdata.ValueDescription = "InitFC2-NP";
	    break;
		case 47 :
	    newdata.ValueDescription = "InitFC2-Cpl";
	    break;
		case 48 :
	    newdata.ValueDescription = "UpdateFC-P";
	    break;
		case 49 :
	    newdata.ValueDescription = "UpdateFC-NP";
	    break;
		case 50 :
	    newdata.ValueDescription = "UpdateFC-Cpl";
	    break;
	}
	// When no mask byte is set and the value is known, the name replaces the formatted bits, e.g.
	// ValueID 42 shows "InitFC1-P" instead of the binary string; any non-zero mask byte keeps the
	// raw bits. A null Mask counts as no mask.
	bool noMask = true;
	if (this.Mask != null)
	{
	  for (int i = 0; i < this.Mask.Length; i++) noMask &= (this.Mask[i] == 0);
	}
	if (noMask && (ValueID != 0xffff)) newdata.Value = newdata.ValueDescription;
	// Cleared in every case, so the name appears at most once, in Value.
	newdata.ValueDescription = "";
	 newdata.ChildElems = null;
return newdata;
}
/// <summary>
/// Same rule as GetVisual: the name when unmasked and known, otherwise the bits formatted with the
/// field's default display type.
/// </summary>
public override string GetValue()
{
 if ( DataValid == false ) return null;
 bool noMask = true;
 if (this.Mask != null)
 {
  for (int i = 0; i < this.Mask.Length; i++) noMask &= (this.Mask[i] == 0);
 }
 if (noMask && (ValueID != 0xffff))
 {
   switch (ValueID)
   {
	case (42) : return "InitFC1-P";
	case (43) : return "InitFC1-NP";
	case (44) : return "InitFC1-Cpl";
	case (45) : return "InitFC2-P";
	case (46) : return "InitFC2-NP";
	case (47) : return "InitFC2-Cpl";
	case (48) : return "UpdateFC-P";
	case (49) : return "UpdateFC-NP";
	case (50) : return "UpdateFC-Cpl";
   }
 }
 return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
} 
/// <summary>
/// Ignores value names and formats the raw bits in the requested display type.
/// </summary>
public override string GetValue(ProtocolInterface.DisplayTypes dt)
{
 if ( DataValid == false ) return null;
 return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, dt);
} 
/// <summary>
/// Describes the field to editors: at least 5 bits wide, values 0 to 31, with nine named values.
/// </summary>
public override ProtocolInterface.FieldInformation GetFieldType() 
{
	ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation ();
	fi.FieldType = ProtocolInterface.FieldTypes.unsigned;
	fi.Variability = ProtocolInterface.FieldVariability.byValue;
	long value = 0;
	
	// A larger Length is reported as is; the width never drops below 5.
	fi.Length = Math.Max((ushort) this.Length, (ushort) 5);				// Minimum minImplementedLength  
	value++;
	//Write data for the expected value

	fi.MinValue = 0;
	// 2^5 - 1 = 31, the largest five-bit value.
	fi.MaxValue = (ulong) Math.Pow (2, 5) -1;

	
	// Each entry pairs a name with a raw value and the value ID from ExecuteValue, e.g.
	// "InitFC1-P" with raw 8 and ID 42; the entries follow ID order, not raw-value order, so raw
	// 24, 26, 28 come before 16, 18, 20.
	fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[9];
	fi.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-P", 8, 42, fi.Length);
	fi.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-NP", 10, 43, fi.Length);
	fi.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC1-Cpl", 12, 44, fi.Length);
	fi.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-P", 24, 45, fi.Length);
	fi.KnownValues[4] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-NP", 26, 46, fi.Length);
	fi.KnownValues[5] = new ProtocolInterface.FieldInformation.KnownValueType("InitFC2-Cpl", 28, 47, fi.Length);
	fi.KnownValues[6] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-P", 16, 48, fi.Length);
	fi.KnownValues[7] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-NP", 18, 49, fi.Length);
	fi.KnownValues[8] = new ProtocolInterface.FieldInformation.KnownValueType("UpdateFC-Cpl", 20, 50, fi.Length);

	fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
	{
	      ProtocolInterface.DisplayTypes.unsigned,
	      ProtocolInterface.DisplayTypes.hex,
	      ProtocolInterface.DisplayTypes.binary
	};
	return fi;
} 
public override void FillElementList (ObjectHashTable ElementList)
{
	 ElementList.Add ("Type", this);
}
/// <summary>
/// Matches this field against one search condition; a field without valid data never matches.
/// </summary>
public override bool Search(ProtocolInterface.SearchConditions cond)
{
  if ( DataValid == false ) return false;
  if (!(cond.Value is ulong)) return false;
  // The magnitude arrives as ulong and is signed here, so Value 3 with Sign -1 compares against
  // -3.
  long condValue = ((long)((ulong)cond.Value))*cond.Sign; // sign is -1 or 1
  switch (cond.Type)
  {
	case ProtocolInterface.SearchType.equal:
		// An equality search that names a value ID compares IDs, not raw bits, so it cannot match
		// while ExecuteValue returned 0xffff.
		if (cond.ValueID != 0xffff)
		{
		  if (cond.ValueID == ValueID) return true;
		}	  
		else if ((long)FieldData == condValue) return true;	      
	      break;
	// The ordering searches compare raw values only, never value IDs.
	case ProtocolInterface.SearchType.greaterOrEqual:
	      if ((long) FieldData >= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.greater:
	      if ((long) FieldData > condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smallerOrEqual:
	      if ((long) FieldData <= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smaller:
	      if ((long) FieldData < condValue) return true;
	      break;
  }
  // Any other search type, or a failed comparison, yields no match.
  return false;
}
/// <summary>
/// Re-encodes the value as one byte per bit, most significant first: FieldData 8 with Length 5
/// gives {0,1,0,0,0}. The payload argument is not used.
/// </summary>
public override byte[] CreateBitStream(byte[] payload)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 byte[] bitStream = new byte[this.Length];
 for (int i = 0; i < this.Length; i++) bitStream[i] = (byte) ((this.FieldData >> (this.Length - i - 1)) & 0x01);
 return bitStream;
}
/// <summary>
/// Returns the stored mask array itself, so changes made by the caller reach this field; without a
/// mask it returns a fresh all-zero array of Length bytes.
/// </summary>
public override byte[] GetMask(byte[] payloadMask)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 if (Mask == null) return new byte[this.Length];
 else return Mask;
}
/// <summary>
/// Inverse of CreateBitStream: only bit 0 of each input byte is used, read most significant first.
/// </summary>
public override void SetValue(byte[] Data, byte[] mask)
{
 if ( DataValid == false ) return; // Invalid Field 
 FieldData = 0;
 int startValid=0; // first byte we overwrite
 // Stops at Length or at the end of Data; a 3-byte Data for this 5-bit field fills bits 4..2 and
 // leaves bits 1..0 zero.
 for (; (startValid < Length) && (startValid < Data.Length); startValid++)
 {
  FieldData |= (((uint)((Data[startValid])& 0x01 )) << (Length-startValid-1));
 }

 // startValid never exceeds Length here, so the new mask has Length zero bytes before
 // SetValueGeneric receives the count of bits taken from Data.
 Mask = new byte[System.Math.Max(startValid,Length)];
 SetValueGeneric(mask, startValid);
}
/// <summary>
/// Same constant as the ID written by GetVisual.
/// </summary>
public override ulong ID
{ get { return 8473285500738797600; } }
} // class Layer0Elem2Elem0Elem1

/// <summary>
/// Three-bit virtual-channel field shown in hex, with no named values and no side effects.
/// </summary>
public class Layer0Elem2Elem0Elem2 : Field
{
	protected uint FieldData = 0;
	

	public Layer0Elem2Elem0Elem2(Variables theVariables):base(theVariables) { this.displayType = ProtocolInterface.DisplayTypes.hex; } 
protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft)
{
	// No Actions
}
/// <summary>
/// Like the type field, gated only on TheVariables.VCField.
/// </summary>
protected override bool ExecuteConditions(long DataLeft)
{
	bool returnValue = true;
	returnValue &= TheVariables.VCField;
	return returnValue;
}
protected override string ExecuteCheck(long DataLeft)
{
	string returnValue = "";
	return returnValue;
}
/// <summary>
/// With no value table every value gets the unknown ID 0xffff and no error, so equality searches by
/// value ID never match this field.
/// </summary>
protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
{
	return (0xffff);
}
protected override int ExecuteLength(long DataLeft, uint DataPtr)
{
	// Three bits, so values range 0 to 7.
	return(3);
}
public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
{
 return ExecuteMain( ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
}
public override void Save(Stream packetWriter)
{
 // Type code 51 and size 1 must match Load.
 this.SaveGeneric(packetWriter, 51, FieldData, 1);
}
public override bool Load(Stream packetReader, ref short type)
{
 return this.LoadGeneric(packetReader, ref type, 51, ref FieldData , 1 );
}

public override DataTransport GetVisual()
{
DataTransport newdata = new DataTransport();
if (DataValid == false) { newdata.TransportType = DataTransport.TransportTypes.invalid; return newdata;}
newdata.ID = 8473285500738797617;
	newdata.Name = "Virtual Channel";
	newdata.Description = "";
	newdata.TransportType = DataTransport.TransportTypes.data;
	newdata.Error = Error;
	newdata.Value = GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
	newdata.ValueDescription = "";
	 newdata.ChildElems = null;
return newdata;
}
/// <summary>
/// The description is always empty here, so the plain formatted value is returned.
/// </summary>
public override string GetValue() { 
       if (DataValid==false) return null;
       string varValueDescription = "";

       if (varValueDescription != "") return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType) + "(" + varValueDescription+")";
       return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
} 
public override string GetValue(ProtocolInterface.DisplayTypes dt)
{
 if ( DataValid == false ) return null;
 return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, dt);
} 
public override ProtocolInterface.FieldInformation GetFieldType() 
{
	ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation ();
	fi.FieldType = ProtocolInterface.FieldTypes.unsigned;
	fi.Variability = ProtocolInterface.FieldVariability.sameType;
	long value = 0;
	
	fi.Length = Math.Max((ushort) this.Length, (ushort) 3);				// Minimum minImplementedLength  
	value++;
	//Write data for the expected value

	fi.MinValue = 0;
	// 2^3 - 1 = 7, the largest three-bit value.
	fi.MaxValue = (ulong) Math.Pow (2, 3) -1;

	
	fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
	{
	      ProtocolInterface.DisplayTypes.unsigned,
	      ProtocolInterface.DisplayTypes.hex,
	      ProtocolInterface.DisplayTypes.binary
	};
	return fi;
} 
public override void FillElementList (ObjectHashTable ElementList)
{
	 ElementList.Add ("Virtual Channel", this);
}
public override bool Search(ProtocolInterface.SearchConditions cond)
{
  if ( DataValid == false ) return false;
  if (!(cond.Value is ulong)) return false;
  long condValue = ((long)((ulong)cond.Value))*cond.Sign; // sign is -1 or 1
  switch (cond.Type)
  {
	case ProtocolInterface.SearchType.equal:
		if (cond.ValueID != 0xffff)
		{
		  if (cond.ValueID == ValueID) return true;
		}	  
		else if ((long)FieldData == condValue) return true;	      
	      break;
	case ProtocolInterface.SearchType.greaterOrEqual:
	      if ((long) FieldData >= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.greater:
	      if ((long) FieldData > condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smallerOrEqual:
	      if ((long) FieldData <= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smaller:
	      if ((long) FieldData < condValue) return true;
	      break;
  }
  return false;
}
/// <summary>
/// Same bit layout as the type field: FieldData 5 with Length 3 gives {1,0,1}.
/// </summary>
public override byte[] CreateBitStream(byte[] payload)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 byte[] bitStream = new byte[this.Length];
 for (int i = 0; i < this.Length; i++) bitStream[i] = (byte) ((this.FieldData >> (this.Length - i - 1)) & 0x01);
 return bitStream;
}
public override byte[] GetMask(byte[] payloadMask)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 if (Mask == null) return new byte[this.Length];
 else return Mask;
}
/// <summary>
/// Same bit-0-per-byte rule as the type field's SetValue.
/// </summary>
public override void SetValue(byte[] Data, byte[] mask)
{
 if ( DataValid == false ) return; // Invalid Field 
 FieldData = 0;
 int startValid=0; // first byte we overwrite
 for (; (startValid < Length) && (startValid < Data.Length); startValid++)
 {
  FieldData |= (((uint)((Data[startValid])& 0x01 )) << (Length-startValid-1));
 }

 Mask = new byte[System.Math.Max(startValid,Length)];
 SetValueGeneric(mask, startValid);
}
public override ulong ID
{ get { return 8473285500738797617; } }
} // class Layer0Elem2Elem0Elem2

/// <summary>
/// Groups three header fields: Elems[0] is a class not defined here, followed by the type and
/// virtual-channel fields, which are parsed in that order.
/// </summary>
public class Layer0Elem2Elem0 : Group  
{
	public Layer0Elem2Elem0(Variables theVariables):base(theVariables)
	{
		this.Typ = 8473285500738797599;
		Elems = new Element[3];
		Elems[0] = new Layer0Elem2Elem0Elem0(theVariables);
		Elems[1] = new Layer0Elem2Elem0Elem1(theVariables);
		Elems[2] = new Layer0Elem2Elem0Elem2(theVariables);
	}
	/// <summary>
	/// Runs the children in order over the shared DataPtr and stops at the first child that returns
	/// true, passing that true up; false means every child returned false. Layer0Elem2Elem1 reads
	/// the DLLPType the type field writes, so it sees the current packet's value only if it runs
	/// after this group.
	/// </summary>
	public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
	 foreach (Element elem in Elems)
	 {
	 if (elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
	  return true;
	 }
	 return false;
	}
}

/// <summary>
/// Twelve-bit reserved field, parsed with no condition and flagged when not zero.
/// </summary>
public class Layer0Elem2Elem1Elem0 : Field
{
	/// <summary>
	/// Declared int, unlike the uint fields above, and described as signed by GetFieldType.
	/// </summary>
	protected int FieldData = 0;
	

	public Layer0Elem2Elem1Elem0(Variables theVariables):base(theVariables) { this.displayType = ProtocolInterface.DisplayTypes.binary; } 
protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft)
{
	// No Actions
}
protected override bool ExecuteConditions(long DataLeft)
{
	bool returnValue = true;
	return returnValue;
}
protected override string ExecuteCheck(long DataLeft)
{
	string returnValue = "";
	// Any non-zero bit in the field produces the message.
	if (FieldData!=0) returnValue += "Reserved not 0\n";
	return returnValue;
}
protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
{
	return (0xffff);
}
protected override int ExecuteLength(long DataLeft, uint DataPtr)
{
	// Twelve bits wide.
	return(12);
}
public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
{
 return ExecuteMain( ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
}
public override void Save(Stream packetWriter)
{
 // Type code 53 and size 2 must match Load; the two 12-bit fields pass size 2 where the narrow
 // fields pass 1.
 this.SaveGeneric(packetWriter, 53, FieldData, 2);
}
public override bool Load(Stream packetReader, ref short type)
{
 return this.LoadGeneric(packetReader, ref type, 53, ref FieldData , 2 );
}

public override DataTransport GetVisual()
{
DataTransport newdata = new DataTransport();
if (DataValid == false) { newdata.TransportType = DataTransport.TransportTypes.invalid; return newdata;}
newdata.ID = 8473285500738797619;
	newdata.Name = "Reserved";
	newdata.Description = "";
	newdata.TransportType = DataTransport.TransportTypes.data;
	newdata.Error = Error;
	newdata.Value = GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
	newdata.ValueDescription = "";
	 newdata.ChildElems = null;
return newdata;
}
public override string GetValue() { 
       if (DataValid==false) return null;
       string varValueDescription = "";

       if (varValueDescription != "") return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType) + "(" + varValueDescription+")";
       return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
} 
public override string GetValue(ProtocolInterface.DisplayTypes dt)
{
 if ( DataValid == false ) return null;
 return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, dt);
} 
public override ProtocolInterface.FieldInformation GetFieldType() 
{
	ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation ();
	// Reported as signed 12-bit, -2^11 = -2048 to 2^11 - 1 = 2047, while the default display is
	// binary.
	fi.FieldType = ProtocolInterface.FieldTypes.signed;
	fi.Variability = ProtocolInterface.FieldVariability.sameType;
	long value = 0;
	
	fi.Length = Math.Max((ushort) this.Length, (ushort) 12);				// Minimum minImplementedLength  
	value++;
	//Write data for the expected value

	fi.MinValue = (long) -Math.Pow (2, 11);
	fi.MaxValue = (ulong) Math.Pow (2, 11) -1;

	
	fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
	{
	      ProtocolInterface.DisplayTypes.unsigned,
	      ProtocolInterface.DisplayTypes.hex,
	      ProtocolInterface.DisplayTypes.binary
	};
	return fi;
} 
public override void FillElementList (ObjectHashTable ElementList)
{
	 ElementList.Add ("Reserved", this);
}
public override bool Search(ProtocolInterface.SearchConditions cond)
{
  if ( DataValid == false ) return false;
  if (!(cond.Value is ulong)) return false;
  long condValue = ((long)((ulong)cond.Value))*cond.Sign; // sign is -1 or 1
  switch (cond.Type)
  {
	case ProtocolInterface.SearchType.equal:
		if (cond.ValueID != 0xffff)
		{
		  if (cond.ValueID == ValueID) return true;
		}	  
		else if ((long)FieldData == condValue) return true;	      
	      break;
	case ProtocolInterface.SearchType.greaterOrEqual:
	      if ((long) FieldData >= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.greater:
	      if ((long) FieldData > condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smallerOrEqual:
	      if ((long) FieldData <= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smaller:
	      if ((long) FieldData < condValue) return true;
	      break;
  }
  return false;
}
/// <summary>
/// FieldData 1 with Length 12 gives eleven zero bytes followed by a one.
/// </summary>
public override byte[] CreateBitStream(byte[] payload)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 byte[] bitStream = new byte[this.Length];
 for (int i = 0; i < this.Length; i++) bitStream[i] = (byte) ((this.FieldData >> (this.Length - i - 1)) & 0x01);
 return bitStream;
}
public override byte[] GetMask(byte[] payloadMask)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 if (Mask == null) return new byte[this.Length];
 else return Mask;
}
public override void SetValue(byte[] Data, byte[] mask)
{
 if ( DataValid == false ) return; // Invalid Field 
 FieldData = 0;
 int startValid=0; // first byte we overwrite
 for (; (startValid < Length) && (startValid < Data.Length); startValid++)
 {
  // The largest shift is 11, so the value built here stays between 0 and 4095 and never reaches
  // the int's sign bit.
  FieldData |= ((((int)Data[startValid]) & 0x01 ) << (Length-startValid-1));
 }

 Mask = new byte[System.Math.Max(startValid,Length)];
 SetValueGeneric(mask, startValid);
}
public override ulong ID
{ get { return 8473285500738797619; } }
} // class Layer0Elem2Elem1Elem0

/// <summary>
/// Twelve-bit sequence number, parsed with no condition and shown as unsigned decimal by default.
/// </summary>
public class Layer0Elem2Elem1Elem1 : Field
{
	protected int FieldData = 0;
	

	public Layer0Elem2Elem1Elem1(Variables theVariables):base(theVariables) { this.displayType = ProtocolInterface.DisplayTypes.unsigned; } 
protected override void ExecuteActions( byte[] Data, ref uint DataPtr, long DataLeft)
{
	// No Actions
}
protected override bool ExecuteConditions(long DataLeft)
{
	bool returnValue = true;
	return returnValue;
}
protected override string ExecuteCheck(long DataLeft)
{
	string returnValue = "";
	return returnValue;
}
/// <summary>
/// No named values and no check, so any value is accepted with ID 0xffff.
/// </summary>
protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
{
	return (0xffff);
}
protected override int ExecuteLength(long DataLeft, uint DataPtr)
{
	return(12);
}
public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
{
 return ExecuteMain( ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
}
public override void Save(Stream packetWriter)
{
 // Type code 54 and size 2 must match Load.
 this.SaveGeneric(packetWriter, 54, FieldData, 2);
}
public override bool Load(Stream packetReader, ref short type)
{
 return this.LoadGeneric(packetReader, ref type, 54, ref FieldData , 2 );
}

public override DataTransport GetVisual()
{
DataTransport newdata = new DataTransport();
if (DataValid == false) { newdata.TransportType = DataTransport.TransportTypes.invalid; return newdata;}
newdata.ID = 8473285500738797620;
	newdata.Name = "Sequence Number";
	newdata.Description = "";
	newdata.TransportType = DataTransport.TransportTypes.data;
	newdata.Error = Error;
	newdata.Value = GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
	newdata.ValueDescription = "";
	 newdata.ChildElems = null;
return newdata;
}
public override string GetValue() { 
       if (DataValid==false) return null;
       string varValueDescription = "";

       if (varValueDescription != "") return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType) + "(" + varValueDescription+")";
       return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, this.displayType);
} 
public override string GetValue(ProtocolInterface.DisplayTypes dt)
{
 if ( DataValid == false ) return null;
 return GlobalFunctions.StringFromField(FieldData, this.Length , Mask, dt);
} 
public override ProtocolInterface.FieldInformation GetFieldType() 
{
	ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation ();
	// Same signed range of -2048 to 2047 as the reserved field; SetValue itself builds only values
	// 0 to 4095.
	fi.FieldType = ProtocolInterface.FieldTypes.signed;
	fi.Variability = ProtocolInterface.FieldVariability.sameType;
	long value = 0;
	
	fi.Length = Math.Max((ushort) this.Length, (ushort) 12);				// Minimum minImplementedLength  
	value++;
	//Write data for the expected value

	fi.MinValue = (long) -Math.Pow (2, 11);
	fi.MaxValue = (ulong) Math.Pow (2, 11) -1;

	
	fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
	{
	      ProtocolInterface.DisplayTypes.unsigned,
	      ProtocolInterface.DisplayTypes.hex,
	      ProtocolInterface.DisplayTypes.binary
	};
	return fi;
} 
public override void FillElementList (ObjectHashTable ElementList)
{
	 ElementList.Add ("Sequence Number", this);
}
/// <summary>
/// Compares raw values; a condition that names a value ID never matches this field.
/// </summary>
public override bool Search(ProtocolInterface.SearchConditions cond)
{
  if ( DataValid == false ) return false;
  if (!(cond.Value is ulong)) return false;
  long condValue = ((long)((ulong)cond.Value))*cond.Sign; // sign is -1 or 1
  switch (cond.Type)
  {
	case ProtocolInterface.SearchType.equal:
		if (cond.ValueID != 0xffff)
		{
		  if (cond.ValueID == ValueID) return true;
		}	  
		else if ((long)FieldData == condValue) return true;	      
	      break;
	case ProtocolInterface.SearchType.greaterOrEqual:
	      if ((long) FieldData >= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.greater:
	      if ((long) FieldData > condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smallerOrEqual:
	      if ((long) FieldData <= condValue) return true;
	      break;
	case ProtocolInterface.SearchType.smaller:
	      if ((long) FieldData < condValue) return true;
	      break;
  }
  return false;
}
public override byte[] CreateBitStream(byte[] payload)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 byte[] bitStream = new byte[this.Length];
 for (int i = 0; i < this.Length; i++) bitStream[i] = (byte) ((this.FieldData >> (this.Length - i - 1)) & 0x01);
 return bitStream;
}
public override byte[] GetMask(byte[] payloadMask)
{
 if ( DataValid == false ) return new byte[] {}; // Invalid Field 
 if (Mask == null) return new byte[this.Length];
 else return Mask;
}
public override void SetValue(byte[] Data, byte[] mask)
{
 if ( DataValid == false ) return; // Invalid Field 
 FieldData = 0;
 int startValid=0; // first byte we overwrite
 for (; (startValid < Length) && (startValid < Data.Length); startValid++)
 {
  // Example: twelve input bytes that are all 0 except the last two, which are 1, give 3.
  FieldData |= ((((int)Data[startValid]) & 0x01 ) << (Length-startValid-1));
 }

 Mask = new byte[System.Math.Max(startValid,Length)];
 SetValueGeneric(mask, startValid);
}
public override ulong ID
{ get { return 8473285500738797620; } }
} // class Layer0Elem2Elem1Elem1

/// <summary>
/// Reserved field followed by the sequence number, read back to back from DataPtr.
/// </summary>
public class Layer0Elem2Elem1 : Group  
{
	public Layer0Elem2Elem1(Variables theVariables):base(theVariables)
	{
		this.Typ = 8473285500738797618;
		Elems = new Element[2];
		Elems[0] = new Layer0Elem2Elem1Elem0(theVariables);
		Elems[1] = new Layer0Elem2Elem1Elem1(theVariables);
	}
	public override bool Execute( byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
	 // Proceeds only when DLLPType is 0 or 0x10, i.e. a type FieldData of 0 or 2 before the shift;
	 // any other value returns false at once, without running either child or moving DataPtr.
	 if ((TheVariables.DLLPType != 0) && (TheVariables.DLLPType != 0x10))
	  return false;
	 // Same stop-at-first-true rule as the other group.
	 foreach (Element elem in Elems)
	 {
	 if (elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
	  return true;
	 }
	 return false;
	}
}
} // namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
