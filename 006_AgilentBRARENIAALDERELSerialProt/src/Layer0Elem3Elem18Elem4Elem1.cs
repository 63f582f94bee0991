/*
 * Decodes a 32-bit address field, shown in decimal by default, that applies only when bit 0 of the
 * shared Fmt variable is clear. Execute passes FieldData by reference to the inherited
 * ExecuteMain. The protected overrides supply the fixed width, the Fmt condition, an alignment
 * check, and an action that appends "Address: " plus the formatted value to the shared pending
 * transaction text. Save and Load keep the value as four bytes under tag 169, and the other
 * members serve display, searching and rebuilding a one-byte-per-bit stream.
 */
using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
public class Layer0Elem3Elem18Elem4Elem1: Field
{
protected uint FieldData = 0;
public Layer0Elem3Elem18Elem4Elem1(Variables theVariables) : base(theVariables) 
{
displayType = DisplayTypes.Dec;
}
protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
TheVariables.PendingTransactions.AddText("Address: "+ (GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)));
}
protected override bool ExecuteConditions(long DataLeft) {
 bool Result = true;
// Any odd Fmt disables the field: Fmt 0x03 gives false, while Fmt 0x02 gives true.
Result &= (TheVariables.Fmt & (0x01)) != (0x01);
 return Result;}
protected override string ExecuteCheck(long DataLeft) {
	// Flags addresses whose low two bits are not both zero, so 0x1006 reports the message and
	// 0x1004 passes.
	string Result = "";
	if ((this.FieldData & 3) != 0) 
	{
		Result += "Address not DWORD-aligend\n";
	}
	return Result;}
protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
 return 65535;}
protected override int ExecuteLength(long DataLeft, uint DataPtr) {
 return 32;}
public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
	return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
}
public override void Save(System.IO.Stream packetWriter) {
 // The tag 169 and the four-byte size here must match the LoadGeneric call below.
 this.SaveGeneric(packetWriter, (Int16) (169), this.FieldData,  4);}
public override bool Load(System.IO.Stream packetReader, ref Int16 type) {
 return this.LoadGeneric(packetReader, ref type,(Int16)169,ref this.FieldData,4);}
public override DataTransport GetVisual() {
	DataTransport Result = new DataTransport();
	if(!DataValid) 
	{ 
		Result.TransportType = DataTransport.TransportTypes.Status;
	} 
	else 
	{
		Result.ID = 8473285500738797734;
		Result.Name = "Address";
		Result.Description = "";
		Result.TransportType = DataTransport.TransportTypes.Type0;
		Result.Error = Error;
		Result.Value = GlobalFunctions.StringFromField(FieldData,Length,Mask,displayType);
		Result.ValueDescription = "";
		Result.ChildElems = null;
	}
	return Result;
}
public override string GetValue() {
 if (DataValid) 
 { 
 return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
 } 
 return null;}
public override string GetValue(DisplayTypes dt) {
 if (DataValid) 
 { 
 return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
 } 
 return null;}
public override FieldInformation GetFieldType() {
	FieldInformation Result = new FieldInformation();
	Result.FieldType = FieldTypes.Address;
	Result.Variability = FieldVariability.Variable;
	// Reports at least 32 bits even when Length is smaller, and MaxValue works out to 4294967295.
	Result.Length = (UInt16) Math.Max((UInt16)Length,(UInt16)32);
	Result.MinValue = 0;
	Result.MaxValue = (UInt64) (Math.Pow(2.0 ,32.0)) - 1;
	Result.SupportedDisplayTypes = new DisplayTypes[]
	{ DisplayTypes.Dec,DisplayTypes.Bin,DisplayTypes.Hex};
	return Result;
}
public override void FillElementList(ObjectHashTable ElementList) {
	ElementList.Add("Address", this);
}
public override bool Search(SearchConditions cond) {
	if (!this.DataValid) return false;
	if (!(cond.Value is ulong)) return false;
	switch ((int)cond.Type) 
	{
		case (int)SearchType.Equal:
			// A cond.ValueID other than 65535 compares value IDs instead of numbers. Otherwise the
			// comparison is unsigned and cond.Sign is not used.
			if (cond.ValueID != 65535) 
			{
				if (cond.ValueID == this.ValueID)
				{
					return true;
				}
			} 
			else 
				if((ulong)this.FieldData == (ulong)cond.Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.LessOrEqual: 
			if((ulong)this.FieldData <= (ulong)cond.Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.Less:
			if((ulong)this.FieldData < (ulong)cond.Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.GreaterOrEqual:
			if((ulong)this.FieldData >= (ulong)cond.Value)
			{
				return true;
			}
			break;
		case (int)SearchType.Greater:
			if((ulong)this.FieldData > (ulong)cond.Value)
			{
				return true;
			}
			break;
	}
	return false;
}
public override byte[] CreateBitStream(byte[] payload) {
	if (!this.DataValid) return new byte[0];
	byte[] Data = new byte[Length];
	for (int i = 0; i < Length; i++) 
	{
		// Emits one byte per bit, most significant first: with Length 4 and FieldData 0b1010 the
		// result is {1,0,1,0}.
		Data[i] = (byte) ((this.FieldData >> (Length-i-1)) & 1);
	}
	return Data;
}
public override byte[] GetMask(byte[] payloadMask){
	if (!this.DataValid) return new byte[0];
	// Without a stored mask, an all-zero array of Length bytes is returned.
	if (Mask == null) return new byte[Length];
	return Mask;
}
public override void SetValue(byte[] Data, byte[] mask){
	if (!this.DataValid) return;
	this.FieldData = 0;
	int i;
	for(i = 0; i < Length && i < Data.Length; i++) 
	{
		// Only bit 0 of each input byte is used, most significant first. Input shorter than Length
		// leaves the low bits zero, so {1,1} with Length 4 gives 0b1100.
		this.FieldData |= (uint)((Data[i] & 1) << ((Length) - i - 1));
	}
	// The loop stops at Length, so i never exceeds it and the new mask has Length entries before
	// SetValueGeneric receives the caller's mask and the count of bits read.
	Mask = new byte[System.Math.Max(i, Length)];
	this.SetValueGeneric(mask, i);    
}
public override UInt64 ID {get {return 8473285500738797734;}}
}
}
