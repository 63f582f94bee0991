namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	using System;
	using System.IO;
	using System.Collections;

	/// <summary>
	/// Elem 3\Elem 22 - Field
	/// ECRC
	/// Signed Int, Constraint
	/// Length 32
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem3Elem22 : Field
	{
		protected int FieldData = 0;

		public Layer0Elem3Elem22(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		protected override void ExecuteActions(byte [] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
		}
			
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			bool ret = true;

			ret &= TheVariables.Digest;
			return ret;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string Error = "";

			return Error;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
 
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			return 32;
		}

		public override bool Execute(byte [] Data, byte [] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		public override void Save(Stream packetWriter)
		{
			SaveGeneric(packetWriter, 201, FieldData, 4);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, (Int16)201, ref FieldData, 4);
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
			{
				data.TransportType = DataTransport.TransportTypes.NoData;
				return data;
			}

			data.ID                = 8473285500738863302;
			data.Name              = "ECRC";
			data.Description       = "";
			data.TransportType     = DataTransport.TransportTypes.Meta;
			data.Error             = Error;
			data.Value             = GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
			data.ValueDescription  = "";

			data.ChildElems = null;

			return data;
		}

		public override string GetValue()
		{
			if (DataValid)
			{
				string val = "";

				if (ValueID != 0xffff)
				{
				}
				
				if (val != "")
					return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType) + "(" + val + ")";
				else
					return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
				
			}
			else
				return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, dt);
			else
				return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
			ret.FieldType   = ProtocolInterface.FieldTypes.SignedInt;
			ret.Variability = ProtocolInterface.FieldVariability.Constrained;
			ret.Length      = Math.Max((UInt16)Length, (UInt16)32);
			ret.MinValue    = (Int64)(-Math.Pow(2, 31));
			ret.MaxValue    = (UInt64)Math.Pow(2, 31) - 1;
			ret.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
				{ ProtocolInterface.DisplayTypes.Hex, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Dec };
			return ret;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("ECRC", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!(DataValid)) return false;

			if (!(cond.Value is UInt64)) return false;
	
			Int64 value = (Int64)(UInt64)cond.Value * cond.Sign;

			switch(cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact:
				{
					if (cond.ValueID != 0xffff)
					{
						if (cond.ValueID == ValueID)
							return true;
					}
					else
					{
						if (FieldData == value)
							return true;
					}
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.LessEquals:
				{
					if (FieldData <= value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Less:
				{
					if (FieldData < value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.GreaterEquals:
				{
					if (FieldData >= value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Greater:
				{
					if (FieldData > value)
						return true;
				} break;
			}

			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!(DataValid)) return new byte[0];

			byte[] bitData = new byte[Length];

			for (int i = 0; i < Length; i++)
				bitData[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);

			return bitData;
		}
		
		public override byte[] GetMask(byte [] payloadMask)
		{
			if (!(DataValid)) return new byte[0];

			if (Mask == null)
				return new byte[Length];
			
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!(DataValid)) return;

			FieldData          = 0;
			int copyloop;
			for (copyloop      = 0; copyloop < Length && copyloop < Data.Length; copyloop++)
				FieldData = (FieldData | ((Data[copyloop] & 1) << (Length - copyloop - 1)));

			Mask = new byte [Math.Max(copyloop, Length)];

			SetValueGeneric(mask, copyloop);
		}

		public override UInt64 ID
		{
			get {return 8473285500738863302;}
		}
	}


	/// <summary>
	/// Elem 3 - Element
	/// Transaction Layer Packet
	/// Group, Contextfree
	/// Length == 0
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem3: Group
	{
		public Layer0Elem3(Variables theVariables) : base(theVariables)
		{
			Typ		= 8473285500738863165;
			Elems	= new Element[23];
			Elems[0]  = new Layer0Elem3Elem0(theVariables);
			Elems[1]  = new Layer0Elem3Elem1(theVariables);
			Elems[2]  = new Layer0Elem3Elem2(theVariables);
			Elems[3]  = new Layer0Elem3Elem3(theVariables);
			Elems[4]  = new Layer0Elem3Elem4(theVariables);
			Elems[5]  = new Layer0Elem3Elem5(theVariables);
			Elems[6]  = new Layer0Elem3Elem6(theVariables);
			Elems[7]  = new Layer0Elem3Elem7(theVariables);
			Elems[8]  = new Layer0Elem3Elem8(theVariables);
			Elems[9]  = new Layer0Elem3Elem9(theVariables);
			Elems[10] = new Layer0Elem3Elem10(theVariables);
			Elems[11] = new Layer0Elem3Elem11(theVariables);
			Elems[12] = new Layer0Elem3Elem12(theVariables);
			Elems[13] = new Layer0Elem3Elem13(theVariables);
			Elems[14] = new Layer0Elem3Elem14(theVariables);
			Elems[15] = new Layer0Elem3Elem15(theVariables);
			Elems[16] = new Layer0Elem3Elem16(theVariables);
			Elems[17] = new Layer0Elem3Elem17(theVariables);
			Elems[18] = new Layer0Elem3Elem18(theVariables);
			Elems[19] = new Layer0Elem3Elem19(theVariables);
			Elems[20] = new Layer0Elem3Elem20(theVariables);
			Elems[21] = new Layer0Elem3Elem21(theVariables);
			Elems[22] = new Layer0Elem3Elem22(theVariables);
		}
			
		public override bool Execute(byte [] Data, byte [] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			if(!(TheVariables.isTLP)) return false;

			foreach (Element el in Elems)
				if (el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;

			return false;
		}
	}


	/// <summary>
	/// Elem 4 - Field
	/// LCRC
	/// Unsigned Int
	/// Length 32
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem4 : Field
	{
		protected UInt32 FieldData = 0;

		public Layer0Elem4(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Hex;
		}

		protected override void ExecuteActions(byte [] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
			byte[] LCRCBytes = new byte[(Int32)Math.Ceiling((DataPtr - 32 - TheVariables.LCRCBegin) / 8f)];
			int LCRCBytesByte = 0;
			int LCRCBytesBit  = 0;

			for (int loop = TheVariables.LCRCBegin; loop < DataPtr - 32; loop++)
			{
				LCRCBytes[LCRCBytesByte] = (byte)((LCRCBytes[LCRCBytesByte] << 1) + Data[loop]);
				LCRCBytesBit++;
				if (LCRCBytesBit == 8)
				{
					LCRCBytesBit = 0;
					LCRCBytesByte++;
				}
			}

			TheVariables.LCRC = CRC32.IGComputeCRC(32, 0x04C11DB7, (UInt32)LCRCBytes.Length, LCRCBytes);

			TheVariables.ExpectEDB = (TheVariables.LCRC == ~FieldData);
		}
			
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			bool ret = true;

			ret &= TheVariables.isTLP;
			return ret;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string Error = "";

			if ((TheVariables.LCRC != FieldData) && !TheVariables.ExpectEDB)
				Error += "" + String.Format("Incorrect LCRC: {0:X8}, expected {1:X8}", FieldData, TheVariables.LCRC) + "\n";

			return Error;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
 
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			return 32;
		}

		public override bool Execute(byte [] Data, byte [] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		public override void Save(Stream packetWriter)
		{
			SaveGeneric(packetWriter, 202, FieldData, 4);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, (Int16)202, ref FieldData, 4);
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
			{
				data.TransportType = DataTransport.TransportTypes.NoData;
				return data;
			}

			data.ID                = 8473285500738863303;
			data.Name              = "LCRC";
			data.Description       = "";
			data.TransportType     = DataTransport.TransportTypes.Meta;
			data.Error             = Error;
			data.Value             = GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
			data.ValueDescription  = "";

			data.ChildElems = null;

			return data;
		}

		public override string GetValue()
		{
			if (DataValid)
			{
				string val = "";

				if (ValueID != 0xffff)
				{
				}
				
				if (val != "")
					return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType) + "(" + val + ")";
				else
					return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
				
			}
			else
				return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, dt);
			else
				return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
			ret.FieldType   = ProtocolInterface.FieldTypes.UnsignedInt;
			ret.Variability = ProtocolInterface.FieldVariability.Constrained;
			ret.Length      = Math.Max((UInt16)Length, (UInt16)32);
			ret.MinValue    = 0;
			ret.MaxValue    = (UInt64)Math.Pow(2, 32) - 1;
			ret.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
				{ ProtocolInterface.DisplayTypes.Hex, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Dec };
			return ret;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("LCRC", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!(DataValid)) return false;

			if (!(cond.Value is UInt64)) return false;

			switch(cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact:
				{
					if (cond.ValueID != 0xffff)
					{
						if (cond.ValueID == ValueID)
							return true;
					}
					else
					{
						if (FieldData == (UInt64)cond.Value)
							return true;
					}
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.LessEquals:
				{
					if (FieldData <= (UInt64)cond.Value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Less:
				{
					if (FieldData < (UInt64)cond.Value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.GreaterEquals:
				{
					if (FieldData >= (UInt64)cond.Value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Greater:
				{
					if (FieldData > (UInt64)cond.Value)
						return true;
				} break;
			}

			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!(DataValid)) return new byte[0];

			byte[] bitData = new byte[Length];

			for (int i = 0; i < Length; i++)
				bitData[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);

			return bitData;
		}
		
		public override byte[] GetMask(byte [] payloadMask)
		{
			if (!(DataValid)) return new byte[0];

			if (Mask == null)
				return new byte[Length];
			
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!(DataValid)) return;

			FieldData          = 0;
			int copyloop;
			for (copyloop      = 0; copyloop < Length && copyloop < Data.Length; copyloop++)
				FieldData = (UInt32)(FieldData | ((Data[copyloop] & 1) << (Length - copyloop - 1)));

			Mask = new byte [Math.Max(copyloop, Length)];

			SetValueGeneric(mask, copyloop);
		}

		public override UInt64 ID
		{
			get {return 8473285500738863303;}
		}
	}


	/// <summary>
	/// Elem 5\Value 1 - Part of "\Elem 5"
	/// Pos 253
	/// XXXX XXXX XXXX XXXX 1111 1101
	/// Verification
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem5Value1
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool Success = (Value == 253);

			if (Success) {}

			return Success;
		}
	}

	/// <summary>
	/// Elem 5\Value 2 - Part of "\Elem 5"
	/// Pos 254
	/// XXXX XXXX XXXX XXXX 1111 1110
	/// Verification
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem5Value2
	{
		public static bool Check(UInt32 Value, Variables TheVariables)
		{
			bool Success = (Value == 254);

			if (Success) {}

			return Success;
		}
	}

	/// <summary>
	/// Elem 5 - Field
	/// EndTag
	/// Unsigned Int
	/// Length 8
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem5 : Field
	{
		protected UInt32 FieldData = 0;

		public Layer0Elem5(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Dec;
		}

		protected override void ExecuteActions(byte [] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
		}
			
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			bool ret = true;

			ret &= (TheVariables.isTLP || TheVariables.isDLLP);
			return ret;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string Error = "";

			if ((TheVariables.ExpectEDB) && ((FieldData != 254) && (true)))
				Error += "Inverted LCRC, but no EDB-Symbol at end of packet\n";


			return Error;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			if (Layer0Elem5Value1.Check(FieldData, TheVariables)) return 204;
			else if (Layer0Elem5Value2.Check(FieldData, TheVariables)) return 205;
			else
			{
				if (!DisableCheck)
					Error += ("Invalid Value");

				return 0xffff;
			}
		}
 
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			return 8;
		}

		public override bool Execute(byte [] Data, byte [] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}


		public override void Save(Stream packetWriter)
		{
			SaveGeneric(packetWriter, 203, FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			return LoadGeneric(packetReader, ref type, (Int16)203, ref FieldData, 1);
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
			{
				data.TransportType = DataTransport.TransportTypes.NoData;
				return data;
			}

			data.ID                = 8473285500738863304;
			data.Name              = "EndTag";
			data.Description       = "";
			data.TransportType     = DataTransport.TransportTypes.Meta;
			data.Error             = Error;
			data.Value             = GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
			data.ValueDescription  = "";

			switch (ValueID)
			{
				case 204: data.ValueDescription = "END"; break;
				case 205: data.ValueDescription = "EDB"; break;
			}
			
			bool allZero = true;

			if (Mask != null)
			{
				for (int i = 0; i < Mask.Length; i++)
					allZero &= ( Mask[i] == 0 );
			}

			if (allZero)
			{
				if (ValueID != 0xffff)
					data.Value = data.ValueDescription;
			}
			
			data.ValueDescription  = "";

			data.ChildElems = null;

			return data;
		}

		public override string GetValue()
		{
			if (DataValid)
			{
				bool allZero = true;

				if (Mask != null)
				{
					for (int i = 0; i < Mask.Length; i++)
						allZero &= ( Mask[i] == 0 );
				}

				if (allZero)
				{
					if (ValueID != 0xffff)
					{
							switch (ValueID)
							{
								case 204: return "END";
								case 205: return "EDB";
							}
					}
				}

				return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, displayType);
			}
			else
				return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
				return GlobalFunctions.StringFromField((Int64)FieldData, Length, Mask, dt);
			else
				return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
			ret.FieldType   = ProtocolInterface.FieldTypes.Fixed;
			ret.Variability = ProtocolInterface.FieldVariability.Constrained;
			ret.Length      = Math.Max((UInt16)Length, (UInt16)8);
			ret.MinValue    = 0;
			ret.MaxValue    = (UInt64)Math.Pow(2, 8) - 1;

			ret.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[]
			{
				  new ProtocolInterface.FieldInformation.KnownValueType("END", 253, (UInt16)204, ret.Length)
				, new ProtocolInterface.FieldInformation.KnownValueType("EDB", 254, (UInt16)205, ret.Length)
			};

			ret.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[]
				{ ProtocolInterface.DisplayTypes.Hex, ProtocolInterface.DisplayTypes.Binary, ProtocolInterface.DisplayTypes.Dec };

			return ret;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("EndTag", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!(DataValid)) return false;

			if (!(cond.Value is UInt64)) return false;
	
			Int64 value = (Int64)(UInt64)cond.Value * cond.Sign;

			switch(cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact:
				{
					if (cond.ValueID != 0xffff)
					{
						if (cond.ValueID == ValueID)
							return true;
					}
					else
					{
						if (FieldData == value)
							return true;
					}
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.LessEquals:
				{
					if (FieldData <= value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Less:
				{
					if (FieldData < value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.GreaterEquals:
				{
					if (FieldData >= value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Greater:
				{
					if (FieldData > value)
						return true;
				} break;
			}

			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!(DataValid)) return new byte[0];

			byte[] bitData = new byte[Length];

			for (int i = 0; i < Length; i++)
				bitData[i] = (byte)((FieldData >> (UInt16)(Length - i - 1)) & 1);

			return bitData;
		}
		
		public override byte[] GetMask(byte [] payloadMask)
		{
			if (!(DataValid)) return new byte[0];

			if (Mask == null)
				return new byte[Length];
			
			return Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if (!(DataValid)) return;

			FieldData          = 0;
			int copyloop;
			for (copyloop      = 0; copyloop < Length && copyloop < Data.Length; copyloop++)
				FieldData = (UInt32)(FieldData | ((Data[copyloop] & 1) << (Length - copyloop - 1)));

			Mask = new byte [Math.Max(copyloop, Length)];

			SetValueGeneric(mask, copyloop);
		}

		public override UInt64 ID
		{
			get {return 8473285500738863304;}
		}
	}


	/// <summary>
	/// Elem 6 - Field
	/// Transmission time
	/// String, Unconstrained
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0Elem6 : Field
	{
		protected string FieldData = "";

		public Layer0Elem6(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.Time;
		}

		protected override void ExecuteActions(byte [] Data, ref Int32 DataPtr, Int32 DataLeft)
		{
			FieldData = TheVariables.Transmission_time.ToString();
		}
			
		protected override bool ExecuteConditions(Int32 DataLeft)
		{
			bool ret = true;

			return ret;
		}

		protected override string ExecuteCheck(Int32 DataLeft)
		{
			string Error = "";

			return Error;
		}

		protected override UInt16 ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 0xffff;
		}
 
		protected override Int32 ExecuteLength(Int32 DataLeft, Int32 DataPtr)
		{
			return 0;
		}

		public override bool Execute(byte [] Data, byte [] mask, ref Int32 DataPtr, bool ignoreBufferUnderrun)
		{
			FieldData = "";

			if (ExecuteConditions(0))
			{
				ExecuteActions(Data, ref DataPtr, 0);

				Error = ExecuteCheck(0);

				ValueID = 0xffff;
			}
			return false;
		}


		public override void Save(Stream packetWriter)
		{
			DataValid = (FieldData != "");
			Length = FieldData.Length * 8;
			SaveGeneric(packetWriter, 206, System.Text.Encoding.ASCII.GetBytes(FieldData));
		}

		public override bool Load(Stream packetReader, ref Int16 type)
		{
			byte [] tmp = null;
			if ( LoadGeneric(packetReader, ref type, (Int16)206, ref tmp) )
			{
				FieldData = System.Text.Encoding.ASCII.GetString(tmp);
				return true;
			}
			else
			{
				FieldData = "";
				return false;
			}
		}

		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			data.TransportType = DataTransport.TransportTypes.NoData;
			return data;
		}

		public override string GetValue()
		{
			return FieldData;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			return FieldData;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation ret = new ProtocolInterface.FieldInformation();
			ret.FieldType   = ProtocolInterface.FieldTypes.String;
			ret.Variability = ProtocolInterface.FieldVariability.Unconstrained;
			ret.Length      = Math.Max((UInt16)Length, (UInt16)0);
			ret.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[0];
			return ret;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Transmission time", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!(DataValid)) return false;

			if (!(cond.Value is string)) return false;

			switch(cond.Type)
			{
				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.Exact:
				{
					if (FieldData == (string)cond.Value)
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.StartsWith:
				{
					if (System.Text.RegularExpressions.Regex.IsMatch(FieldData, "^(0x)?" + cond.Value))
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.EndsWith:
				{
					if (System.Text.RegularExpressions.Regex.IsMatch(FieldData, cond.Value + "$"))
						return true;
				} break;

				case Agilent.BRARENIA.ALDEREL.ProtocolInterface.SearchType.RegEx:
				{
					if (System.Text.RegularExpressions.Regex.IsMatch(FieldData, (string)cond.Value))
						return true;
				} break;
			}

			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			return new byte[0]; 
		}
		
		public override byte[] GetMask(byte [] payloadMask)
		{
			return new byte[0]; 
		}

		public override void SetValue(byte[] Data, byte[] mask) {}

		public override UInt64 ID
		{
			get {return 8473285500738863307;}
		}
	}


	/// <summary>
	/// Elem  - Layer
	/// PCI Express Packet Layer
	/// Group
	/// Length 0
	/// </summary>
#if ALDEREL_PUBLIC
	public
#endif
	class Layer0 : Layer
	{
	#region locals
		protected string Error;
		protected bool DataValid;
		protected byte PacketType;
	#endregion locals

		public Layer0(Variables theVariables) : base(theVariables)
		{
			Error = "";
			PacketType = 0;

			Typ		= 8473285500738863105;
			Elems	= new Element[8];
			DataValid   = false;
			Elems[0]  = new Layer0Elem0(theVariables);
			Elems[1]  = new Layer0Elem1(theVariables);
			Elems[2]  = new Layer0Elem2(theVariables);
			Elems[3]  = new Layer0Elem3(theVariables);
			Elems[4]  = new Layer0Elem4(theVariables);
			Elems[5]  = new Layer0Elem5(theVariables);
			Elems[6]  = new Layer0Elem6(theVariables);
			Elems[7]  = new TrashField(theVariables);
		}

		public override int Level { get { return 0; } }


	#region Save-Load

		public override void Save(Stream PacketWriter)
		{
			if (Error.Length > 0)
			{
				PacketWriter.Write(System.BitConverter.GetBytes((Int16)(-1)),0,2);
				byte[] ErrorStr = System.Text.Encoding.ASCII.GetBytes(Error);
				PacketWriter.Write(System.BitConverter.GetBytes(ErrorStr.Length),0,2);
				PacketWriter.Write(ErrorStr,0,ErrorStr.Length);
			}
			else
				PacketWriter.Write(System.BitConverter.GetBytes((Int16)1),0,2);

			PacketWriter.WriteByte(PacketType);

			foreach (Element el in Elems) el.Save(PacketWriter);
		}

		public override bool Load(Stream PacketReader, ref Int16 Type)		
		{
			if (Math.Abs(Type) != 1)
			{
				DataValid = false;
				return false;
			}

			byte [] tmp;
			Int32 size;

			if (Type < 0)
			{
				tmp = new byte[2];
				PacketReader.Read(tmp,0,2);
				size  = System.BitConverter.ToInt16(tmp,0);
				tmp = new byte[size];
				PacketReader.Read(tmp,0,size);
				Error = System.Text.Encoding.ASCII.GetString(tmp);
			}
			else
				Error = "";

			tmp = new byte[3];
			PacketReader.Read(tmp,0,3);
			PacketType = tmp[0];

			bool retVal = false;
			Type = System.BitConverter.ToInt16(tmp,1);
			
			foreach (Element el in Elems) retVal = retVal | el.Load(PacketReader, ref Type);

			DataValid = (retVal);
			return (retVal);
		}

		public override void Reset()
		{
			DataValid = false; 
			PacketType = 0;
			base.Reset();
		}
	#endregion Save-Load


		public override DataTransport GetVisual()
		{
			DataTransport data = new DataTransport();

			if (!DataValid)
				data.TransportType = DataTransport.TransportTypes.NoData;
			else
			{
				data.ID				= 8473285500738863105;
				data.TransportType	= DataTransport.TransportTypes.Container;
				data.Name			= "PCI Express Packet Layer";
				data.Description	= "";
				data.Value			= "0";
				data.ValueDescription = null;
				data.Error			= Error;
			
				data.ChildElems		= new ArrayList(Elems.Length);

				foreach (Element el in Elems)
					data.ChildElems.Add(el.GetVisual());

				SetLayerNumber( data );
			}

			return data;
		}

		private void SetLayerNumber(DataTransport data)
		{
			data.Layer = 0;

			if( data.ChildElems != null )
			{
				foreach (DataTransport child in data.ChildElems)
					SetLayerNumber( child );
			}
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if ((int)cond.Value == 0) return true;

			return false;
		}


		public override bool Execute(byte [] data, byte [] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			int DataLeft = data.Length - DataPtr;

			TheVariables.Layer[0] = "PCI Express Packet Layer";
			TheVariables.CurrentLayer = 0;

			if (TheVariables.DataInputDevice != TheVariables.Protocol[0].ToString()) return false;

			TheVariables.isCOM = false;
			TheVariables.isDLLP = false;
			TheVariables.isTLP = false;
			TheVariables.hasPayload = false;
			TheVariables.payloadLength = 0;
			TheVariables.PacketType = 22; // set to UnknownPacketType
	
			for(int count = 0; count < 7; count ++)
			{
				if(Elems[count].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun)){ break;}
				if(data.Length < DataPtr){ break;}
			}
	
			// consume rest if data
			if(data.Length < DataPtr && !ignoreBufferUnderrun)
			{
				// every field that ran out of data moved DataPtr on by data.Length: back to where the first one began
				DataPtr = (DataPtr - 1) % data.Length + 1; 
				Elems[7].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);
				DataPtr = (DataPtr + data.Length); 
			}
			else{ Elems[7].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);}
	
	
			DataLeft = data.Length - DataPtr;
		
			if (ignoreBufferUnderrun)
				DataLeft = 0;
		
			Error = "";

			if(DataLeft > 0) Error += "Unexpected data after end of packet\n";
			if(DataLeft < 0) Error += "Unexpected end of packet\n";

		
			PacketType = TheVariables.PacketType;

			return ( true );
		}

		public override string[] GetGlobalFields()
		{
			string[] globalFields = new string[3];
		
			globalFields[0]  = "Type";

			globalFields[1]  = "Address";
			globalFields[2]  = "Data";

			return globalFields;
		}


		public override byte GetPacketType()
		{
			return PacketType;
		}

		public override string GetPacketTypeName(byte packetType)
		{
			switch(packetType)
			{
				case 0: return "Memory Read";
				case 1: return "Memory Write";
				case 2: return "I/O Read";
				case 3: return "I/O Write";
				case 4: return "Config Read";
				case 5: return "Config Write";
				case 6: return "Message Request";
				case 7: return "Completion";
				case 8: return "unknown TLP type";
				case 10: return "ACK DLLP";
				case 11: return "NAK DLLP";
				case 12: return "Power Management DLLP";
				case 13: return "Vendor specific DLLP";
				case 14: return "Flow Control DLLP";
				case 15: return "unknown DLLP type";
				case 17: return "Skip Ordered Set";
				case 18: return "Fast Training Sequence";
				case 19: return "TS1";
				case 20: return "TS2";
				case 21: return "Compliance Pattern";
				case 22: return "Unknown Packet";
				default: return null;
			}
		}

		public override bool IsValid
		{
			get { return DataValid; }
		}
	}
}
