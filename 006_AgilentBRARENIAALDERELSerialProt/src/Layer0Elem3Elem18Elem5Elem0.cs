/*
 * Assembles a completer ID from three child fields decoded in order: an 8-bit bus number, a 5-bit
 * device number and a 3-bit function number. The children build the number in the shared
 * TheVariables.CompID. When parsing has consumed data, this group copies CompID into its own
 * FieldData and marks itself valid. Save and Load handle the group record under tag 171, negated
 * when an error text is attached, followed by each child's record.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
public class Layer0Elem3Elem18Elem5Elem0: Group
{
private string Error = "";
private uint FieldData = 0;
/// <summary>
/// True only after an Execute that advanced DataPtr, or after a Load in which at least one child
/// loaded; Reset clears it.
/// </summary>
private bool DataValid = false;
private DisplayTypes displayType = DisplayTypes.Dec;
public Layer0Elem3Elem18Elem5Elem0(Variables theVariables) : base(theVariables) 
{
Typ = 8473285500738797736;
Elems = new Element[3];
// Order matters: Elem0 assigns CompID outright, so it must run before the two children that OR
// their bits into it.
Elems[0] = new Layer0Elem3Elem18Elem5Elem0Elem0(theVariables);
Elems[1] = new Layer0Elem3Elem18Elem5Elem0Elem1(theVariables);
Elems[2] = new Layer0Elem3Elem18Elem5Elem0Elem2(theVariables);
}
/// <summary>
/// When ID is UInt64.MaxValue, a valid group reports its own ID. When ID equals this group's ID, it
/// is reset to MaxValue before the children are asked. The first child answer other than MaxValue
/// is returned.
/// </summary>
public override UInt64 GetNextID(ref UInt64 ID) {	if (ID == UInt64.MaxValue & DataValid) return this.ID;	if (ID == this.ID) ID = UInt64.MaxValue;	UInt64 Result = UInt64.MaxValue; 	foreach (Element iter in Elems)	{		Result = iter.GetNextID(ref ID);		if (Result != UInt64.MaxValue) break;	}
 return Result;}
/// <summary>
/// A child returning true ends the call with true and leaves DataValid and FieldData unchanged.
/// Otherwise, movement of DataPtr decides validity; for example, bus 3, device 4 and function 2
/// give CompID (3&lt;&lt;8)|(4&lt;&lt;3)|2 = 802.
/// </summary>
public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {	long OldPtr = DataPtr; foreach (Element iter in Elems) 	{		if (iter.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun)) return true;	}	if (OldPtr != DataPtr) 	{		DataValid = true;		FieldData = TheVariables.CompID;	}	else 	{		DataValid = false;	}		Error = "";  return false;
}
public override void Save(System.IO.Stream PacketWriter) {
 // Layout is an Int16 tag, then, for -171, a two-byte length and the ASCII error text, then four
 // bytes of FieldData, then the three children in order. Nothing is written when the group is
 // invalid.
 if (!DataValid) return;  if (Error.Length > 0)  {    PacketWriter.Write(System.BitConverter.GetBytes((Int16) (-171)), 0, 2);    byte[] temp = System.Text.Encoding.ASCII.GetBytes(Error);    PacketWriter.Write(System.BitConverter.GetBytes(temp.Length),0, 2);    PacketWriter.Write(temp, 0, temp.Length);  }  else  {    PacketWriter.Write(System.BitConverter.GetBytes((Int16) (171)), 0, 2);  }  PacketWriter.Write(System.BitConverter.GetBytes(FieldData),0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));    Elems[0].Save(PacketWriter);		Elems[1].Save(PacketWriter);		Elems[2].Save(PacketWriter);	
}
public override void Reset() {
	base.Reset();
	DataValid = false;
}
/// <summary>
/// Mirrors Save: after the tag, the optional error and the four-byte value, the next Int16 tag is
/// read into Type and passed by reference to the children in Save's order. Validity depends only on
/// whether any child loaded.
/// </summary>
public override bool Load(System.IO.Stream PacketReader, ref Int16 Type) {  if (Math.Abs(Type) != (Int16) (171)) return false;  if (Type < 0)  {    byte[] Size = new byte[2];    PacketReader.Read(Size, 0, 2);    Int16 Length = System.BitConverter.ToInt16(Size, 0);    Size = new byte[(Int16) Length];    PacketReader.Read(Size, 0, Length);    Error = System.Text.Encoding.ASCII.GetString(Size);  }  else  {    Error = "";  }  byte[] buffer = new byte[4];  PacketReader.Read(buffer, 0, 4);  FieldData = System.BitConverter.ToUInt32(buffer, 0);    bool retVal = false;	  PacketReader.Read(buffer, 0, 2);  Type = System.BitConverter.ToInt16(buffer, 0);	retVal |= Elems[0].Load(PacketReader, ref Type);		retVal |= Elems[1].Load(PacketReader, ref Type);		retVal |= Elems[2].Load(PacketReader, ref Type);		this.DataValid = retVal;	  return retVal;
}
public override DataTransport GetVisual() {
	DataTransport Result = new DataTransport();
	Result.ID = 8473285500738797736;
	Result.Name = "Completer ID";	Result.Description = "";
	if(!DataValid) 
	{ 
		Result.TransportType = DataTransport.TransportTypes.Status;
	} 
	else 
	{
		Result.TransportType = DataTransport.TransportTypes.Type1;
		// Formats the value 16 bits wide with no mask. Note that the name is set even when the
		// group is invalid.
		Result.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
		Result.ValueDescription = null;
		Result.Error = "";
		Result.ChildElems  = new System.Collections.ArrayList();
		((System.Collections.ArrayList) Result.ChildElems).Add(Elems[0].GetVisual());
		((System.Collections.ArrayList) Result.ChildElems).Add(Elems[1].GetVisual());
		((System.Collections.ArrayList) Result.ChildElems).Add(Elems[2].GetVisual());
	}
	return Result;
}
public override void FillElementList(ObjectHashTable ElementList) {
	ElementList.Add("Completer ID", this);
	// Registers this group under "Completer ID" before calling the base implementation.
	base.FillElementList(ElementList);
}
/// <summary>
/// Compares only the combined ID; non-ulong search values match nothing.
/// </summary>
public override bool Search(SearchConditions cond) {	if (DataValid && cond.Value is ulong)	{        switch ((int)(cond.Type)) 		{		case (int)SearchType.Equal:			if (this.FieldData == (ulong)cond.Value) return true; 			break;		case (int)SearchType.LessOrEqual: 			if (this.FieldData <= (ulong)cond.Value) return true; 			break;		case (int)SearchType.Less:			if (this.FieldData < (ulong)cond.Value) return true; 			break;		case (int)SearchType.GreaterOrEqual:			if (this.FieldData >= (ulong)cond.Value) return true; 			break;		case (int)SearchType.Greater:			if (this.FieldData > (ulong)cond.Value) return true; 			break;        }					}	return false;
}
public override string GetValue() {
 if (DataValid) 
 {   return GlobalFunctions.StringFromField(FieldData, 16d, null, displayType);
 } 
 return null;}
public override FieldInformation GetFieldType() {
 FieldInformation Result=new FieldInformation(); Result.FieldType=FieldTypes.Numeric; Result.Variability=FieldVariability.Constant; Result.SupportedDisplayTypes   =new DisplayTypes[]   {DisplayTypes.Dec,DisplayTypes.Bin,DisplayTypes.Hex};  Result.MinValue=0;  Result.MaxValue=0xffffffff;  return Result; }
public override DisplayTypes DisplayFormat { 
	get {return displayType;} 
	// The value set here controls how GetVisual and GetValue format the combined ID.
	set {displayType = value;}}
public override bool IsValid { get { return this.DataValid; }}
}
}
