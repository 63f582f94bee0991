/*
 * Decodes the 3-bit function-number part of the completer ID, shown in decimal by default. Its
 * action ORs the function number unshifted into the shared TheVariables.CompID, completing the
 * value that the bus and device fields built before it. Execute hands FieldData by reference to
 * the inherited ExecuteMain. Save and Load keep one byte under tag 174, and the remaining members
 * serve display, searching and bit-level editing.
 */
using System;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite{
public class Layer0Elem3Elem18Elem5Elem0Elem2: Field
{
protected uint FieldData = 0;
public Layer0Elem3Elem18Elem5Elem0Elem2(Variables theVariables) : base(theVariables) 
{
displayType = DisplayTypes.Dec;
}
protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft) {
// No shift is needed because this field occupies bits 0 to 2. With CompID 0x0320 and function 2
// the result is 0x0322 = 802.
TheVariables.CompID |= FieldData;
}
protected override bool ExecuteConditions(long DataLeft) {
 bool Result = true;
 return Result;}
protected override string ExecuteCheck(long DataLeft) {
	string Result = "";
	return Result;}
protected override ushort ExecuteValue(ref string Error, bool DisableCheck) {
 return 65535;}
protected override int ExecuteLength(long DataLeft, uint DataPtr) {
 // The width is fixed at 3 bits whatever data remains.
 return 3;}
public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun) {
	return this.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
}
public override void Save(System.IO.Stream packetWriter) {
 this.SaveGeneric(packetWriter, (Int16) (174), this.FieldData,  1);}
public override bool Load(System.IO.Stream packetReader, ref Int16 type) {
 return this.LoadGeneric(packetReader, ref type,(Int16)174,ref this.FieldData,1);}
public override DataTransport GetVisual() {
	DataTransport Result = new DataTransport();
	if(!DataValid) 
	{ 
		Result.TransportType = DataTransport.TransportTypes.Status;
	} 
	else 
	{
		Result.ID = 8473285500738797739;
		Result.Name = "Function Number (Completer)";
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
	Result.FieldType = FieldTypes.Counter;
	Result.Variability = FieldVariability.Variable;
	Result.Length = (UInt16) Math.Max((UInt16)Length,(UInt16)3);
	Result.MinValue = 0;
	// 2^3 - 1 = 7.
	Result.MaxValue = (UInt64) (Math.Pow(2.0 ,3.0)) - 1;
	Result.SupportedDisplayTypes = new DisplayTypes[]
	{ DisplayTypes.Dec,DisplayTypes.Bin,DisplayTypes.Hex};
	return Result;
}
public override void FillElementList(ObjectHashTable ElementList) {
	ElementList.Add("Function Number (Completer)", this);
}
public override bool Search(SearchConditions cond) {
	if (!this.DataValid) return false;
	if (!(cond.Value is ulong)) return false;
	// cond.Sign is applied before comparing. With Value 7 and Sign 1, LessOrEqual matches every
	// function number from 0 to 7.
	Int64 Value = ((Int64) ((ulong) cond.Value) * cond.Sign);
	switch ((int)cond.Type) 
	{
		case (int)SearchType.Equal:
			// A cond.ValueID other than 65535 compares value IDs instead of numbers.
			if (cond.ValueID != 65535) 
			{
				if (cond.ValueID == this.ValueID)
				{
					return true;
				}
			} 
			else 
				if((Int64)this.FieldData == Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.LessOrEqual: 
			if((Int64)this.FieldData <= Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.Less:
			if((Int64)this.FieldData < Value) 
			{
				return true;
			}
			break;
		case (int)SearchType.GreaterOrEqual:
			if((Int64)this.FieldData >= Value)
			{
				return true;
			}
			break;
		case (int)SearchType.Greater:
			if((Int64)this.FieldData > Value)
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
		// One byte per bit, most significant first: with Length 3 and FieldData 5 the result is
		// {1,0,1}.
		Data[i] = (byte) ((this.FieldData >> (Length-i-1)) & 1);
	}
	return Data;
}
public override byte[] GetMask(byte[] payloadMask){
	if (!this.DataValid) return new byte[0];
	// With no stored mask, an all-zero array of Length bytes is returned.
	if (Mask == null) return new byte[Length];
	return Mask;
}
public override void SetValue(byte[] Data, byte[] mask){
	if (!this.DataValid) return;
	this.FieldData = 0;
	int i;
	for(i = 0; i < Length && i < Data.Length; i++) 
	{
		// Reads bit 0 of each input byte, most significant first, so {1} with Length 3 gives 0b100
		// = 4. Missing trailing bits stay zero.
		this.FieldData |= (uint)((Data[i] & 1) << ((Length) - i - 1));
	}
	// i never exceeds Length, so the new mask has exactly Length entries.
	Mask = new byte[System.Math.Max(i, Length)];
	this.SetValueGeneric(mask, i);    
}
public override UInt64 ID {get {return 8473285500738797739;}}
}
}
