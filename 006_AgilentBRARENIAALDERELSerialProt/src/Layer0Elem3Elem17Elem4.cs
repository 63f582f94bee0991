/*
 * Tries its two child elements in order at the shared data pointer and returns true as soon as one
 * child's Execute returns true, otherwise false. Nothing runs at all when TheVariables.TypeB is 3
 * or more.
 */
using Agilent.BRARENIA.ALDEREL.Protocol_Classes;
using Error = Agilent.BRARENIA.ALDEREL.Protocol_Classes.ProtocolInterface.Error;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite    
{
	public class Layer0Elem3Elem17Elem4 : Group
	{
	// ID == 8473285500738797685
	public Layer0Elem3Elem17Elem4(Variables theVariables) : base(theVariables)
	{
		this.Typ = 8473285500738797685;
		this.Elems = new Element[2];
		this.Elems[0] = new Layer0Elem3Elem17Elem4Elem0(theVariables);
		this.Elems[1] = new Layer0Elem3Elem17Elem4Elem1(theVariables);
	}

	public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
	{
		if(this.TheVariables.TypeB >= 3)
		{
			return false;
		}
		foreach(Element elem in Elems)
		{
			if(elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
			{
				return true;
			}
		}
		return false;
	} // Execute
	
	} // Group
}
