/*
 * Decodes two alternative fixed-width bit layouts of a serial protocol record, and can re-encode
 * them, as Field and Group subclasses. Layer0Elem2Elem2 runs only when TheVariables.VCField is set
 * and walks four fields of 2, 8, 2 and 12 bits in array order. Layer0Elem2Elem3 runs only when
 * VCField is clear and DLLPType is neither 0x00 nor 0x10, and walks one 24-bit field. While
 * parsing, each field hands its FieldData to the base ExecuteMain and checks reserved bits in
 * ExecuteCheck. It then reuses that one value for display, search, Save/Load and bit-stream
 * rebuilding. CreateBitStream and SetValue both use one byte per bit, most significant first, and
 * undo each other over Length entries.
 */
using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
  ////////////////////////////////////Layer0Elem2Elem2Elem0/////////////////////////////////////
  public class Layer0Elem2Elem2Elem0 : Field
  {
    /// <summary>
    /// Holds the decoded 2-bit value. It is passed by reference into ExecuteMain and LoadGeneric,
    /// and every display, search, save and bit-stream method below reads it, so it is the one piece
    /// of state they all share.
    /// </summary>
    protected uint FieldData = 0;
    /// <summary>
    /// Decimal is only the default used by GetValue() and GetVisual(); GetValue(dt) can still
    /// format the value in any display type the caller picks, and GetFieldType lists hex, binary
    /// and decimal.
    /// </summary>
    public Layer0Elem2Elem2Elem0(Variables theVariables) : base(theVariables)
    {displayType = ProtocolInterface.DisplayTypes.dtDec;}
    protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
    {}
  
    /// <summary>
    /// Returning true unconditionally means this field adds no presence test of its own; whether it
    /// is reached at all depends on the enclosing group's Execute.
    /// </summary>
    protected override bool ExecuteConditions(long DataLeft)
    {
        bool returnVal=true;
        return returnVal;
    }

    /// <summary>
    /// A reserved field must read as zero. Any other value, for example binary 01 or 11, appends
    /// the newline-terminated message. Zero leaves the result as the empty string, which carries no
    /// error text.
    /// </summary>
    protected override string ExecuteCheck(long DataLeft)
  	{
  		string returnString="";
  		if (FieldData!=0) returnString+="Reserved field not 0\n";
  		return returnString;
  	}
  	/// <summary>
  	/// No value table exists for this field, so it reports Field.UndefinedValueID whatever Error or
  	/// DisableCheck hold.
  	/// </summary>
  	protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
  	{
  		return Field.UndefinedValueID;
  	}
  	/// <summary>
  	/// Fixed width of 2 bits. GetFieldType's Length floor of 2 and MaxValue of 2^2-1 = 3 use the
  	/// same number, so the three must change together.
  	/// </summary>
  	protected override int ExecuteLength(long DataLeft,uint DataPtr)
  	{
  		return 2;
  	}
    public override bool Execute(Byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
    {
      // Parsing is handed to the base ExecuteMain with FieldData and the shared DataPtr, both by
      // reference, and its boolean is passed straight back to the group's loop.
      return ExecuteMain(ref FieldData, Data,mask, ref DataPtr,ignoreBufferUnderrun,false);
    }
    public override void Save(System.IO.Stream packetWriter)
    {
      // 56 is this field's record type code. Load below passes the same 56 and the same trailing
      // 1, so the Save and Load calls must stay matched.
      SaveGeneric(packetWriter, 56, FieldData, 1);
    }

    public override bool Load(System.IO.Stream packetReader, ref short type)
    {
      return LoadGeneric(packetReader, ref type, (short)56, ref FieldData, 1);
    }
  	public override DataTransport GetVisual()
  	{
  		DataTransport returnTransport = new DataTransport();
  		        
          // Without decoded data the transport is marked ttNotPresent and left without name or
          // value, rather than showing a zero.
          if (!DataValid)
          {
              returnTransport.TransportType = DataTransport.TransportTypes.ttNotPresent;
              return returnTransport;
          }
  		// This ID must equal the value returned by the ID property at the end of the class. The
  		// sibling fields use the next consecutive numbers and the group's Typ is the one before.
  		returnTransport.ID = 8473285500738797622L;
        returnTransport.Name = "Reserved";
        returnTransport.Description="";
  		returnTransport.TransportType = DataTransport.TransportTypes.ttField;
  		returnTransport.Error = Error;
          // The shown text depends on Length and Mask as well as FieldData, formatted in the
          // default display type.
          returnTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
          returnTransport.ValueDescription = "";
  		// A field has no children, so ChildElems is null rather than an empty collection.
  		returnTransport.ChildElems = null;
  		return returnTransport;
  	}
  	public override string GetValue()
    {
        // Returns null, not an empty string, when the field was not decoded; otherwise the
        // formatted value in the default display type.
        if (DataValid)
        {
            string valueDesc = "";
            
            UInt16 vID = ValueID;
            if (valueDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)+"("+valueDesc+")";
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);

        }
        else
            return null;
    }
    public override string GetValue(ProtocolInterface.DisplayTypes dt)
    {
        if (DataValid)
            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
        else
            return null;
    }
  public override ProtocolInterface.FieldInformation GetFieldType()
  {
  	ProtocolInterface.FieldInformation returnInformation=new ProtocolInterface.FieldInformation();
  	returnInformation.FieldType=ProtocolInterface.FieldTypes.ftInt;
  	returnInformation.Variability=ProtocolInterface.FieldVariability.vfConst;
  	int tableIndex=0;
  	// Reports the current Length but never less than 2, so an undecoded or short field still
  	// advertises its full width.
  	returnInformation.Length=System.Math.Max((UInt16)Length,(UInt16)2);
  	tableIndex++;
  	returnInformation.MinValue=0;
  	// Math.Pow returns a double; 2^2-1 = 3 is exact, so the cast to ulong loses nothing.
  	returnInformation.MaxValue=(ulong)(System.Math.Pow(2,2)-1);
  	returnInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.dtHex, ProtocolInterface.DisplayTypes.dtBin, ProtocolInterface.DisplayTypes.dtDec};
  	return returnInformation;
  } 
  
  public override void FillElementList(ObjectHashTable ElementList)
  {
  	ElementList.Add("Reserved",this);
  }

  
  public override bool Search(ProtocolInterface.SearchConditions cond)
  {
  	if (!DataValid)
  	    return false;
  	// The search value must be a boxed ulong. A boxed int or long fails this type test, and the
  	// field then simply does not match.
  	if (!(cond.Value is ulong))
  		return false;
  	ulong tempValInNeededFormat=(ulong)cond.Value;
  	// Sign turns the unsigned magnitude into a signed target: Value 3 with Sign -1 gives -3.
  	// Comparing against a long lets negative targets work with the uint FieldData, so FieldData 2
  	// satisfies stGrEq against -3.
  	long tempVal=(long)tempValInNeededFormat*cond.Sign;
  	
  	
  	switch (cond.Type)
  	{
  		case ProtocolInterface.SearchType.stEqu:
  		{
  			// When the condition names a value ID, that ID is compared with this field's ValueID
  			// and the numeric value is ignored; otherwise the raw FieldData is compared with the
  			// signed target.
  			if (cond.ValueID!=Field.UndefinedValueID)
  			{
  			    if (cond.ValueID==ValueID)
  			      return true;
  			}
  			else
  			  if (FieldData==tempVal)
  			    return true;
  			break;
          }
        
    	case ProtocolInterface.SearchType.stLeEq:
  		{
	  		if (FieldData<=tempVal)
  			  return true;
  			break;
  		}
  		case ProtocolInterface.SearchType.stLess:
  		{
	  		if (FieldData<tempVal)
  			  return true;
  			break;	
  		}
    	case ProtocolInterface.SearchType.stGrEq:
  		{
        	if (FieldData>=tempVal)
       	 	return true;
	  	    break;
	  	}
  		case ProtocolInterface.SearchType.stGrtr:
  		{
	    	if (FieldData>tempVal)
		        return true;
		    break;
	    }
  	}
  	// Reached by any search type not listed and by any comparison that fails.
  	return false;
  
  }
  public override byte[] CreateBitStream(Byte[] payload)
  {
      // Without decoded data the field contributes zero bits to the rebuilt stream.
      if (!DataValid) return new byte[0];
      byte[] bitStream = new byte[Length];
      // Writes one byte per bit, most significant first. With Length 2 and FieldData 2 (binary
      // 10), i=0 shifts by 1 giving 1 and i=1 shifts by 0 giving 0, so the result is {1, 0}.
      for (int i=0;i<Length;i++)
          bitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
      return bitStream;
  }
  public override byte[] GetMask(Byte[] payloadMask)
  {
      if (!DataValid) return new byte[0];
      // With no stored mask, a zero-filled array of Length bytes is returned. Otherwise the stored
      // Mask array itself is returned, so writing into the result changes this field's mask.
      if (Mask == null)
          return new byte[Length];
      else
          return Mask;
  }
  
  public override void SetValue(Byte[] Data, Byte[] mask)
  {
      if (DataValid)
      {
        // Cleared first because the loop only ORs bits in and would otherwise merge with the old
        // value.
        FieldData = 0;
        int i=0;
        // Takes the low bit of each input byte, first byte as the most significant, and stops at
        // whichever is shorter, Data or Length. For Length 2 and Data {1, 1} the value becomes 3.
        // With Data {1} alone, i ends at 1 and FieldData is 1 << 1 = 2, the missing bit staying
        // zero.
        for(; i<Length && i<Data.Length; i++)
        {
              FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
        }
        // The new mask is at least Length bytes long. i, the number of bits actually taken, goes
        // to SetValueGeneric along with the caller's mask.
        Mask = new byte[Math.Max(i, Length)];
        SetValueGeneric(mask, i);
      }
  }
    public override ulong ID
    {
      get
      {
        return 8473285500738797622L;
      }
    }
  }
  
  	  ////////////////////////////////////Layer0Elem2Elem2Elem1/////////////////////////////////////
  	  public class Layer0Elem2Elem2Elem1 : Field
  	  {
  	    /// <summary>
  	    /// Holds the 8-bit value read from the stream.
  	    /// </summary>
  	    protected uint FieldData = 0;
  	    public Layer0Elem2Elem2Elem1(Variables theVariables) : base(theVariables)
  	    {displayType = ProtocolInterface.DisplayTypes.dtHex;}
  	    protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
  	    {}
  	  
  	    protected override bool ExecuteConditions(long DataLeft)
  	    {
  	        bool returnVal=true;
  	        return returnVal;
  	    }
  
  	    /// <summary>
  	    /// No constraint on this field: every value from 0 to 255 passes with an empty message,
  	    /// unlike the reserved fields around it.
  	    /// </summary>
  	    protected override string ExecuteCheck(long DataLeft)
  	  	{
  	  		string returnString="";
  	  		return returnString;
  	  	}
  	  	protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
  	  	{
  	  		return Field.UndefinedValueID;
  	  	}
  	  	/// <summary>
  	  	/// Width of 8 bits, matching the Length floor of 8 and the MaxValue 2^8-1 = 255 reported by
  	  	/// GetFieldType.
  	  	/// </summary>
  	  	protected override int ExecuteLength(long DataLeft,uint DataPtr)
  	  	{
  	  		return 8;
  	  	}
  	    public override bool Execute(Byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
  	    {
  	      return ExecuteMain(ref FieldData, Data,mask, ref DataPtr,ignoreBufferUnderrun,false);
  	    }
  	    public override void Save(System.IO.Stream packetWriter)
  	    {
  	      // Record type code 57, mirrored in Load, with the same trailing 1 used by the 2-bit
  	      // fields.
  	      SaveGeneric(packetWriter, 57, FieldData, 1);
  	    }
  
  	    public override bool Load(System.IO.Stream packetReader, ref short type)
  	    {
  	      return LoadGeneric(packetReader, ref type, (short)57, ref FieldData, 1);
  	    }
  	  	public override DataTransport GetVisual()
  	  	{
  	  		DataTransport returnTransport = new DataTransport();
  	  		        
  	          if (!DataValid)
  	          {
  	              returnTransport.TransportType = DataTransport.TransportTypes.ttNotPresent;
  	              return returnTransport;
  	          }
  	  		// One above the preceding field's ID and equal to this class's ID property; the two
  	  		// must be changed together.
  	  		returnTransport.ID = 8473285500738797623L;
  	        returnTransport.Name = "HdrFC";
  	        returnTransport.Description="";
  	  		returnTransport.TransportType = DataTransport.TransportTypes.ttField;
  	  		returnTransport.Error = Error;
  	          returnTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  	          returnTransport.ValueDescription = "";
  	  		returnTransport.ChildElems = null;
  	  		return returnTransport;
  	  	}
  	  	public override string GetValue()
  	    {
  	        if (DataValid)
  	        {
  	            string valueDesc = "";
  	            
  	            UInt16 vID = ValueID;
  	            if (valueDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)+"("+valueDesc+")";
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  
  	        }
  	        else
  	            return null;
  	    }
  	    public override string GetValue(ProtocolInterface.DisplayTypes dt)
  	    {
  	        if (DataValid)
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
  	        else
  	            return null;
  	    }
  	  public override ProtocolInterface.FieldInformation GetFieldType()
  	  {
  	  	ProtocolInterface.FieldInformation returnInformation=new ProtocolInterface.FieldInformation();
  	  	returnInformation.FieldType=ProtocolInterface.FieldTypes.ftInt;
  	  	returnInformation.Variability=ProtocolInterface.FieldVariability.vfConst;
  	  	int tableIndex=0;
  	  	returnInformation.Length=System.Math.Max((UInt16)Length,(UInt16)8);
  	  	tableIndex++;
  	  	returnInformation.MinValue=0;
  	  	returnInformation.MaxValue=(ulong)(System.Math.Pow(2,8)-1);
  	  	returnInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.dtHex, ProtocolInterface.DisplayTypes.dtBin, ProtocolInterface.DisplayTypes.dtDec};
  	  	return returnInformation;
  	  } 
  	  
  	  public override void FillElementList(ObjectHashTable ElementList)
  	  {
  	  	ElementList.Add("HdrFC",this);
  	  }
  
  	  
  	  public override bool Search(ProtocolInterface.SearchConditions cond)
  	  {
  	  	if (!DataValid)
  	  	    return false;
  	  	if (!(cond.Value is ulong))
  	  		return false;
  	  	ulong tempValInNeededFormat=(ulong)cond.Value;
  	  	long tempVal=(long)tempValInNeededFormat*cond.Sign;
  	  	
  	  	
  	  	switch (cond.Type)
  	  	{
  	  		case ProtocolInterface.SearchType.stEqu:
  	  		{
  	  			if (cond.ValueID!=Field.UndefinedValueID)
  	  			{
  	  			    if (cond.ValueID==ValueID)
  	  			      return true;
  	  			}
  	  			else
  	  			  if (FieldData==tempVal)
  	  			    return true;
  	  			break;
  	          }
  	        
  	    	case ProtocolInterface.SearchType.stLeEq:
  	  		{
  		  		if (FieldData<=tempVal)
  	  			  return true;
  	  			break;
  	  		}
  	  		case ProtocolInterface.SearchType.stLess:
  	  		{
  		  		if (FieldData<tempVal)
  	  			  return true;
  	  			break;	
  	  		}
  	    	case ProtocolInterface.SearchType.stGrEq:
  	  		{
  	        	if (FieldData>=tempVal)
  	       	 	return true;
  		  	    break;
  		  	}
  	  		case ProtocolInterface.SearchType.stGrtr:
  	  		{
  		    	if (FieldData>tempVal)
  			        return true;
  			    break;
  		    }
  	  	}
  	  	return false;
  	  
  	  }
  	  public override byte[] CreateBitStream(Byte[] payload)
  	  {
  	      if (!DataValid) return new byte[0];
  	      byte[] bitStream = new byte[Length];
  	      // Example with Length 8 and FieldData 0xA5: the bytes come out as 1,0,1,0,0,1,0,1.
  	      for (int i=0;i<Length;i++)
  	          bitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
  	      return bitStream;
  	  }
  	  public override byte[] GetMask(Byte[] payloadMask)
  	  {
  	      if (!DataValid) return new byte[0];
  	      if (Mask == null)
  	          return new byte[Length];
  	      else
  	          return Mask;
  	  }
  	  
  	  public override void SetValue(Byte[] Data, Byte[] mask)
  	  {
  	      if (DataValid)
  	      {
  	        FieldData = 0;
  	        int i=0;
  	        // Reverses CreateBitStream: feeding back {1,0,1,0,0,1,0,1} rebuilds 0xA5, and any
  	        // bytes past the eighth are ignored.
  	        for(; i<Length && i<Data.Length; i++)
  	        {
  	              FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
  	        }
  	        Mask = new byte[Math.Max(i, Length)];
  	        SetValueGeneric(mask, i);
  	      }
  	  }
  	    public override ulong ID
  	    {
  	      get
  	      {
  	        return 8473285500738797623L;
  	      }
  	    }
  	  }
  	  
  	  ////////////////////////////////////Layer0Elem2Elem2Elem2/////////////////////////////////////
  	  public class Layer0Elem2Elem2Elem2 : Field
  	  {
  	    /// <summary>
  	    /// Holds the second 2-bit reserved value, stored and handled the same way as the first
  	    /// field of the group.
  	    /// </summary>
  	    protected uint FieldData = 0;
  	    public Layer0Elem2Elem2Elem2(Variables theVariables) : base(theVariables)
  	    {displayType = ProtocolInterface.DisplayTypes.dtDec;}
  	    protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
  	    {}
  	  
  	    protected override bool ExecuteConditions(long DataLeft)
  	    {
  	        bool returnVal=true;
  	        return returnVal;
  	    }
  
  	    protected override string ExecuteCheck(long DataLeft)
  	  	{
  	  		string returnString="";
  	  		// Same zero rule as the first reserved field but with a shorter message; a value of 3
  	  		// produces it once.
  	  		if (FieldData!=0) returnString+="Reserved not 0\n";
  	  		return returnString;
  	  	}
  	  	protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
  	  	{
  	  		return Field.UndefinedValueID;
  	  	}
  	  	protected override int ExecuteLength(long DataLeft,uint DataPtr)
  	  	{
  	  		// Also 2 bits wide, so GetFieldType's floor and MaxValue of 3 must follow if this
  	  		// changes.
  	  		return 2;
  	  	}
  	    public override bool Execute(Byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
  	    {
  	      return ExecuteMain(ref FieldData, Data,mask, ref DataPtr,ignoreBufferUnderrun,false);
  	    }
  	    public override void Save(System.IO.Stream packetWriter)
  	    {
  	      // Record type code 58, mirrored in Load.
  	      SaveGeneric(packetWriter, 58, FieldData, 1);
  	    }
  
  	    public override bool Load(System.IO.Stream packetReader, ref short type)
  	    {
  	      return LoadGeneric(packetReader, ref type, (short)58, ref FieldData, 1);
  	    }
  	  	public override DataTransport GetVisual()
  	  	{
  	  		DataTransport returnTransport = new DataTransport();
  	  		        
  	          if (!DataValid)
  	          {
  	              returnTransport.TransportType = DataTransport.TransportTypes.ttNotPresent;
  	              return returnTransport;
  	          }
  	  		// Must equal this class's ID property; it sits between the HdrFC and DataFC IDs.
  	  		returnTransport.ID = 8473285500738797624L;
  	        returnTransport.Name = "Reserved";
  	        returnTransport.Description="";
  	  		returnTransport.TransportType = DataTransport.TransportTypes.ttField;
  	  		returnTransport.Error = Error;
  	          returnTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  	          returnTransport.ValueDescription = "";
  	  		returnTransport.ChildElems = null;
  	  		return returnTransport;
  	  	}
  	  	public override string GetValue()
  	    {
  	        if (DataValid)
  	        {
  	            string valueDesc = "";
  	            
  	            UInt16 vID = ValueID;
  	            if (valueDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)+"("+valueDesc+")";
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  
  	        }
  	        else
  	            return null;
  	    }
  	    public override string GetValue(ProtocolInterface.DisplayTypes dt)
  	    {
  	        if (DataValid)
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
  	        else
  	            return null;
  	    }
  	  public override ProtocolInterface.FieldInformation GetFieldType()
  	  {
  	  	ProtocolInterface.FieldInformation returnInformation=new ProtocolInterface.FieldInformation();
  	  	returnInformation.FieldType=ProtocolInterface.FieldTypes.ftInt;
  	  	returnInformation.Variability=ProtocolInterface.FieldVariability.vfConst;
  	  	int tableIndex=0;
  	  	returnInformation.Length=System.Math.Max((UInt16)Length,(UInt16)2);
  	  	tableIndex++;
  	  	returnInformation.MinValue=0;
  	  	returnInformation.MaxValue=(ulong)(System.Math.Pow(2,2)-1);
  	  	returnInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.dtHex, ProtocolInterface.DisplayTypes.dtBin, ProtocolInterface.DisplayTypes.dtDec};
  	  	return returnInformation;
  	  } 
  	  
  	  public override void FillElementList(ObjectHashTable ElementList)
  	  {
  	  	ElementList.Add("Reserved",this);
  	  }
  
  	  
  	  public override bool Search(ProtocolInterface.SearchConditions cond)
  	  {
  	  	if (!DataValid)
  	  	    return false;
  	  	if (!(cond.Value is ulong))
  	  		return false;
  	  	ulong tempValInNeededFormat=(ulong)cond.Value;
  	  	long tempVal=(long)tempValInNeededFormat*cond.Sign;
  	  	
  	  	
  	  	switch (cond.Type)
  	  	{
  	  		case ProtocolInterface.SearchType.stEqu:
  	  		{
  	  			if (cond.ValueID!=Field.UndefinedValueID)
  	  			{
  	  			    if (cond.ValueID==ValueID)
  	  			      return true;
  	  			}
  	  			else
  	  			  if (FieldData==tempVal)
  	  			    return true;
  	  			break;
  	          }
  	        
  	    	case ProtocolInterface.SearchType.stLeEq:
  	  		{
  		  		if (FieldData<=tempVal)
  	  			  return true;
  	  			break;
  	  		}
  	  		case ProtocolInterface.SearchType.stLess:
  	  		{
  		  		if (FieldData<tempVal)
  	  			  return true;
  	  			break;	
  	  		}
  	    	case ProtocolInterface.SearchType.stGrEq:
  	  		{
  	        	if (FieldData>=tempVal)
  	       	 	return true;
  		  	    break;
  		  	}
  	  		case ProtocolInterface.SearchType.stGrtr:
  	  		{
  		    	if (FieldData>tempVal)
  			        return true;
  			    break;
  		    }
  	  	}
  	  	return false;
  	  
  	  }
  	  public override byte[] CreateBitStream(Byte[] payload)
  	  {
  	      if (!DataValid) return new byte[0];
  	      byte[] bitStream = new byte[Length];
  	      for (int i=0;i<Length;i++)
  	          bitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
  	      return bitStream;
  	  }
  	  public override byte[] GetMask(Byte[] payloadMask)
  	  {
  	      if (!DataValid) return new byte[0];
  	      if (Mask == null)
  	          return new byte[Length];
  	      else
  	          return Mask;
  	  }
  	  
  	  public override void SetValue(Byte[] Data, Byte[] mask)
  	  {
  	      if (DataValid)
  	      {
  	        FieldData = 0;
  	        int i=0;
  	        for(; i<Length && i<Data.Length; i++)
  	        {
  	              // With Length 2, Data {0, 1} gives 0 << 1 | 1 << 0 = 1.
  	              FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
  	        }
  	        Mask = new byte[Math.Max(i, Length)];
  	        SetValueGeneric(mask, i);
  	      }
  	  }
  	    public override ulong ID
  	    {
  	      get
  	      {
  	        return 8473285500738797624L;
  	      }
  	    }
  	  }
  	  
  	  ////////////////////////////////////Layer0Elem2Elem2Elem3/////////////////////////////////////
  	  public class Layer0Elem2Elem2Elem3 : Field
  	  {
  	    /// <summary>
  	    /// Signed int storage, unlike the unsigned fields before it. Save and Load pass 4 as the
  	    /// trailing argument for it, where the 8-bit and 2-bit fields pass 1.
  	    /// </summary>
  	    protected int FieldData = 0;
  	    public Layer0Elem2Elem2Elem3(Variables theVariables) : base(theVariables)
  	    {displayType = ProtocolInterface.DisplayTypes.dtHex;}
  	    protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
  	    {}
  	  
  	    protected override bool ExecuteConditions(long DataLeft)
  	    {
  	        bool returnVal=true;
  	        return returnVal;
  	    }
  
  	    protected override string ExecuteCheck(long DataLeft)
  	  	{
  	  		string returnString="";
  	  		return returnString;
  	  	}
  	  	protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
  	  	{
  	  		return Field.UndefinedValueID;
  	  	}
  	  	protected override int ExecuteLength(long DataLeft,uint DataPtr)
  	  	{
  	  		// 12 bits wide; GetFieldType advertises the signed range -2^11 = -2048 to 2^11-1 =
  	  		// 2047 for it.
  	  		return 12;
  	  	}
  	    public override bool Execute(Byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
  	    {
  	      return ExecuteMain(ref FieldData, Data,mask, ref DataPtr,ignoreBufferUnderrun,false);
  	    }
  	    public override void Save(System.IO.Stream packetWriter)
  	    {
  	      // Record type code 59 with trailing argument 4; Load must use both of the same values.
  	      SaveGeneric(packetWriter, 59, FieldData, 4);
  	    }
  
  	    public override bool Load(System.IO.Stream packetReader, ref short type)
  	    {
  	      return LoadGeneric(packetReader, ref type, (short)59, ref FieldData, 4);
  	    }
  	  	public override DataTransport GetVisual()
  	  	{
  	  		DataTransport returnTransport = new DataTransport();
  	  		        
  	          if (!DataValid)
  	          {
  	              returnTransport.TransportType = DataTransport.TransportTypes.ttNotPresent;
  	              return returnTransport;
  	          }
  	  		// Must equal this class's ID property, one above the second reserved field's ID.
  	  		returnTransport.ID = 8473285500738797625L;
  	        returnTransport.Name = "DataFC";
  	        returnTransport.Description="";
  	  		returnTransport.TransportType = DataTransport.TransportTypes.ttField;
  	  		returnTransport.Error = Error;
  	          returnTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  	          returnTransport.ValueDescription = "";
  	  		returnTransport.ChildElems = null;
  	  		return returnTransport;
  	  	}
  	  	public override string GetValue()
  	    {
  	        if (DataValid)
  	        {
  	            string valueDesc = "";
  	            
  	            UInt16 vID = ValueID;
  	            if (valueDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)+"("+valueDesc+")";
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  
  	        }
  	        else
  	            return null;
  	    }
  	    public override string GetValue(ProtocolInterface.DisplayTypes dt)
  	    {
  	        if (DataValid)
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
  	        else
  	            return null;
  	    }
  	  public override ProtocolInterface.FieldInformation GetFieldType()
  	  {
  	  	ProtocolInterface.FieldInformation returnInformation=new ProtocolInterface.FieldInformation();
  	  	returnInformation.FieldType=ProtocolInterface.FieldTypes.ftFloat;
  	  	returnInformation.Variability=ProtocolInterface.FieldVariability.vfConst;
  	  	int tableIndex=0;
  	  	returnInformation.Length=System.Math.Max((UInt16)Length,(UInt16)12);
  	  	tableIndex++;
  	  	// MinValue gets a negative long while MaxValue gets a ulong; for 12 bits these are -2048
  	  	// and 2047.
  	  	returnInformation.MinValue=(long)-(System.Math.Pow(2,11));
  	  	returnInformation.MaxValue=(ulong)(System.Math.Pow(2,11)-1);
  	  	returnInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.dtHex, ProtocolInterface.DisplayTypes.dtBin, ProtocolInterface.DisplayTypes.dtDec};
  	  	return returnInformation;
  	  } 
  	  
  	  public override void FillElementList(ObjectHashTable ElementList)
  	  {
  	  	ElementList.Add("DataFC",this);
  	  }
  
  	  
  	  public override bool Search(ProtocolInterface.SearchConditions cond)
  	  {
  	  	if (!DataValid)
  	  	    return false;
  	  	if (!(cond.Value is ulong))
  	  		return false;
  	  	ulong tempValInNeededFormat=(ulong)cond.Value;
  	  	// Because FieldData is an int in this class, every comparison below is signed against the
  	  	// long target.
  	  	long tempVal=(long)tempValInNeededFormat*cond.Sign;
  	  	
  	  	
  	  	switch (cond.Type)
  	  	{
  	  		case ProtocolInterface.SearchType.stEqu:
  	  		{
  	  			if (cond.ValueID!=Field.UndefinedValueID)
  	  			{
  	  			    if (cond.ValueID==ValueID)
  	  			      return true;
  	  			}
  	  			else
  	  			  if (FieldData==tempVal)
  	  			    return true;
  	  			break;
  	          }
  	        
  	    	case ProtocolInterface.SearchType.stLeEq:
  	  		{
  		  		if (FieldData<=tempVal)
  	  			  return true;
  	  			break;
  	  		}
  	  		case ProtocolInterface.SearchType.stLess:
  	  		{
  		  		if (FieldData<tempVal)
  	  			  return true;
  	  			break;	
  	  		}
  	    	case ProtocolInterface.SearchType.stGrEq:
  	  		{
  	        	if (FieldData>=tempVal)
  	       	 	return true;
  		  	    break;
  		  	}
  	  		case ProtocolInterface.SearchType.stGrtr:
  	  		{
  		    	if (FieldData>tempVal)
  			        return true;
  			    break;
  		    }
  	  	}
  	  	return false;
  	  
  	  }
  	  public override byte[] CreateBitStream(Byte[] payload)
  	  {
  	      if (!DataValid) return new byte[0];
  	      byte[] bitStream = new byte[Length];
  	      // With Length 12 the shift runs from 11 down to 0, so FieldData 0x123 gives
  	      // 0,0,0,1,0,0,1,0,0,0,1,1.
  	      for (int i=0;i<Length;i++)
  	          bitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
  	      return bitStream;
  	  }
  	  public override byte[] GetMask(Byte[] payloadMask)
  	  {
  	      if (!DataValid) return new byte[0];
  	      if (Mask == null)
  	          return new byte[Length];
  	      else
  	          return Mask;
  	  }
  	  
  	  public override void SetValue(Byte[] Data, Byte[] mask)
  	  {
  	      if (DataValid)
  	      {
  	        FieldData = 0;
  	        int i=0;
  	        for(; i<Length && i<Data.Length; i++)
  	        {
  	              // Bits are ORed in without sign extension, so an input of 1 followed by eleven
  	              // 0s rebuilds 0x800 = 2048, not a negative number.
  	              FieldData |= (int)((Data[i] & 1) << (Length - i - 1));
  	        }
  	        Mask = new byte[Math.Max(i, Length)];
  	        SetValueGeneric(mask, i);
  	      }
  	  }
  	    public override ulong ID
  	    {
  	      get
  	      {
  	        return 8473285500738797625L;
  	      }
  	    }
  	  }
    ////////////////////////////////////Layer0Elem2Elem2/////////////////////////////////////
    public class Layer0Elem2Elem2 : Group
    {
      public Layer0Elem2Elem2(Variables theVariables) : base(theVariables)
      {
        // Typ is one below the first child's ID.
        Typ = 8473285500738797621L;
        // The array order is the parse order: 2 + 8 + 2 + 12 = 24 bits in all. Every child shares
        // the same Variables instance as the group.
        Elems=new Element[4];
        Elems[0]=new Layer0Elem2Elem2Elem0(theVariables);
        Elems[1]=new Layer0Elem2Elem2Elem1(theVariables);
        Elems[2]=new Layer0Elem2Elem2Elem2(theVariables);
        Elems[3]=new Layer0Elem2Elem2Elem3(theVariables);
      }
      public override bool Execute(byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
      {
        // The group returns false without running any child unless VCField is set.
        // Layer0Elem2Elem3 uses the opposite test, so for a given VCField at most one of the two
        // groups goes on to its children.
        if (!TheVariables.VCField)
          return false;
        foreach (Element anElement in Elems)
        {
          // Children run in array order with the same DataPtr passed by reference, so any advance
          // one makes is where the next starts. A child returning true stops the loop at once and
          // the group returns true, leaving later children unrun; false from every child gives
          // false.
          if (anElement.Execute(Data, mask,ref DataPtr,ignoreBufferUnderrun))
            return true;
        }
          return false;
      }
    }
    
  	  ////////////////////////////////////Layer0Elem2Elem3Elem0/////////////////////////////////////
  	  public class Layer0Elem2Elem3Elem0 : Field
  	  {
  	    /// <summary>
  	    /// Holds a 24-bit reserved value. Save and Load pass trailing argument 4 for it, like the
  	    /// 12-bit field.
  	    /// </summary>
  	    protected uint FieldData = 0;
  	    public Layer0Elem2Elem3Elem0(Variables theVariables) : base(theVariables)
  	    {displayType = ProtocolInterface.DisplayTypes.dtDec;}
  	    protected override void ExecuteActions(Byte[] Data, ref uint DataPtr, long DataLeft)
  	    {}
  	  
  	    protected override bool ExecuteConditions(long DataLeft)
  	    {
  	        bool returnVal=true;
  	        return returnVal;
  	    }
  
  	    protected override string ExecuteCheck(long DataLeft)
  	  	{
  	  		string returnString="";
  	  		// Any nonzero bit among the 24, for example 0x000001, appends the message; zero leaves
  	  		// the result empty.
  	  		if (FieldData!=0) returnString+="Reserved not 0\n";
  	  		return returnString;
  	  	}
  	  	protected override UInt16 ExecuteValue(ref string Error,bool DisableCheck)
  	  	{
  	  		return Field.UndefinedValueID;
  	  	}
  	  	protected override int ExecuteLength(long DataLeft,uint DataPtr)
  	  	{
  	  		// 24 bits, the same total as the four fields of Layer0Elem2Elem2 (2 + 8 + 2 + 12).
  	  		return 24;
  	  	}
  	    public override bool Execute(Byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
  	    {
  	      return ExecuteMain(ref FieldData, Data,mask, ref DataPtr,ignoreBufferUnderrun,false);
  	    }
  	    public override void Save(System.IO.Stream packetWriter)
  	    {
  	      // Record type code 61, mirrored in Load with the same trailing 4.
  	      SaveGeneric(packetWriter, 61, FieldData, 4);
  	    }
  
  	    public override bool Load(System.IO.Stream packetReader, ref short type)
  	    {
  	      return LoadGeneric(packetReader, ref type, (short)61, ref FieldData, 4);
  	    }
  	  	public override DataTransport GetVisual()
  	  	{
  	  		DataTransport returnTransport = new DataTransport();
  	  		        
  	          if (!DataValid)
  	          {
  	              returnTransport.TransportType = DataTransport.TransportTypes.ttNotPresent;
  	              return returnTransport;
  	          }
  	  		// Must equal this class's ID property; it is one above the enclosing group's Typ.
  	  		returnTransport.ID = 8473285500738797627L;
  	        returnTransport.Name = "Reserved";
  	        returnTransport.Description="";
  	  		returnTransport.TransportType = DataTransport.TransportTypes.ttField;
  	  		returnTransport.Error = Error;
  	          returnTransport.Value = GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  	          returnTransport.ValueDescription = "";
  	  		returnTransport.ChildElems = null;
  	  		return returnTransport;
  	  	}
  	  	public override string GetValue()
  	    {
  	        if (DataValid)
  	        {
  	            string valueDesc = "";
  	            
  	            UInt16 vID = ValueID;
  	            if (valueDesc != "") return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType)+"("+valueDesc+")";
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, displayType);
  
  	        }
  	        else
  	            return null;
  	    }
  	    public override string GetValue(ProtocolInterface.DisplayTypes dt)
  	    {
  	        if (DataValid)
  	            return GlobalFunctions.StringFromField(FieldData, Length, Mask, dt);
  	        else
  	            return null;
  	    }
  	  public override ProtocolInterface.FieldInformation GetFieldType()
  	  {
  	  	ProtocolInterface.FieldInformation returnInformation=new ProtocolInterface.FieldInformation();
  	  	returnInformation.FieldType=ProtocolInterface.FieldTypes.ftInt;
  	  	returnInformation.Variability=ProtocolInterface.FieldVariability.vfConst;
  	  	int tableIndex=0;
  	  	returnInformation.Length=System.Math.Max((UInt16)Length,(UInt16)24);
  	  	tableIndex++;
  	  	returnInformation.MinValue=0;
  	  	// 2^24-1 = 16777215 is exact in a double, so the ulong cast is exact.
  	  	returnInformation.MaxValue=(ulong)(System.Math.Pow(2,24)-1);
  	  	returnInformation.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.dtHex, ProtocolInterface.DisplayTypes.dtBin, ProtocolInterface.DisplayTypes.dtDec};
  	  	return returnInformation;
  	  } 
  	  
  	  public override void FillElementList(ObjectHashTable ElementList)
  	  {
  	  	ElementList.Add("Reserved",this);
  	  }
  
  	  
  	  public override bool Search(ProtocolInterface.SearchConditions cond)
  	  {
  	  	if (!DataValid)
  	  	    return false;
  	  	if (!(cond.Value is ulong))
  	  		return false;
  	  	ulong tempValInNeededFormat=(ulong)cond.Value;
  	  	long tempVal=(long)tempValInNeededFormat*cond.Sign;
  	  	
  	  	
  	  	switch (cond.Type)
  	  	{
  	  		case ProtocolInterface.SearchType.stEqu:
  	  		{
  	  			if (cond.ValueID!=Field.UndefinedValueID)
  	  			{
  	  			    if (cond.ValueID==ValueID)
  	  			      return true;
  	  			}
  	  			else
  	  			  if (FieldData==tempVal)
  	  			    return true;
  	  			break;
  	          }
  	        
  	    	case ProtocolInterface.SearchType.stLeEq:
  	  		{
  		  		if (FieldData<=tempVal)
  	  			  return true;
  	  			break;
  	  		}
  	  		case ProtocolInterface.SearchType.stLess:
  	  		{
  		  		if (FieldData<tempVal)
  	  			  return true;
  	  			break;	
  	  		}
  	    	case ProtocolInterface.SearchType.stGrEq:
  	  		{
  	        	if (FieldData>=tempVal)
  	       	 	return true;
  		  	    break;
  		  	}
  	  		case ProtocolInterface.SearchType.stGrtr:
  	  		{
  		    	if (FieldData>tempVal)
  			        return true;
  			    break;
  		    }
  	  	}
  	  	return false;
  	  
  	  }
  	  public override byte[] CreateBitStream(Byte[] payload)
  	  {
  	      if (!DataValid) return new byte[0];
  	      byte[] bitStream = new byte[Length];
  	      // For Length 24 the first output byte holds bit 23, so a FieldData of 1 gives 23 zeros
  	      // followed by a single 1.
  	      for (int i=0;i<Length;i++)
  	          bitStream[i] = (byte)((FieldData >> (Length - i - 1)) & 1);
  	      return bitStream;
  	  }
  	  public override byte[] GetMask(Byte[] payloadMask)
  	  {
  	      if (!DataValid) return new byte[0];
  	      if (Mask == null)
  	          return new byte[Length];
  	      else
  	          return Mask;
  	  }
  	  
  	  public override void SetValue(Byte[] Data, Byte[] mask)
  	  {
  	      if (DataValid)
  	      {
  	        FieldData = 0;
  	        int i=0;
  	        for(; i<Length && i<Data.Length; i++)
  	        {
  	              // Shifts go up to 23 and fit in the uint. Data shorter than 24 bytes leaves the
  	              // low bits zero: Data {1,1,1,1} sets bits 23 to 20, giving 0xF00000.
  	              FieldData |= (uint)((Data[i] & 1) << (Length - i - 1));
  	        }
  	        Mask = new byte[Math.Max(i, Length)];
  	        SetValueGeneric(mask, i);
  	      }
  	  }
  	    public override ulong ID
  	    {
  	      get
  	      {
  	        return 8473285500738797627L;
  	      }
  	    }
  	  }
    ////////////////////////////////////Layer0Elem2Elem3/////////////////////////////////////
    public class Layer0Elem2Elem3 : Group
    {
      public Layer0Elem2Elem3(Variables theVariables) : base(theVariables)
      {
        // Typ is one below its single child's ID.
        Typ = 8473285500738797626L;
        // One child covering the same 24 bits that Layer0Elem2Elem2 splits into four fields.
        Elems=new Element[1];
        Elems[0]=new Layer0Elem2Elem3Elem0(theVariables);
      }
      public override bool Execute(byte[] Data, Byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
      {
        // Skipped, returning false, when VCField is set or when DLLPType equals 0x00 or 0x10. Only
        // a clear VCField together with another DLLPType value reaches the child.
        if (TheVariables.VCField || TheVariables.DLLPType == 0x00 || TheVariables.DLLPType == 0x10)
          return false;
        foreach (Element anElement in Elems)
        {
          // Same loop rule as the other group: a true from the child is returned at once, and
          // DataPtr is shared by reference.
          if (anElement.Execute(Data, mask,ref DataPtr,ignoreBufferUnderrun))
            return true;
        }
          return false;
      }
    }
    
}
