/*
 * Builds the Completer ID node, a group of three child elements whose own value is copied from the
 * shared Variables object rather than read from Data. Execute runs the children first and marks
 * the node valid only when they advanced DataPtr. Save, GetVisual and Load then handle the node's
 * header and value, followed by the three children in fixed order. Load expects records in the
 * order Save wrote them: tag 124 (negative when an error string follows), a 4-byte value, then the
 * children's tags. Search and GetValue report nothing while DataValid is false.
 */
using System;
using System.IO;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	///<summary>
	///Completer ID
	///</summary>
	public class Layer0Elem3Elem17Elem5Elem0:Group
	{
		/// <summary>
		/// Error text restored by Load; Execute clears it. When it is non-empty, Save writes it
		/// before the value.
		/// </summary>
		private string Error;
		/// <summary>
		/// Holds TheVariables.CompID copied after the children consume data, or the 4-byte value
		/// read back by Load.
		/// </summary>
		private uint   FieldData;
		/// <summary>
		/// Gates output: Save writes nothing, GetVisual returns an Invalid transport, and Search
		/// and GetValue fail until this is true.
		/// </summary>
		private bool DataValid;
		private ProtocolInterface.DisplayTypes displayType;

		public Layer0Elem3Elem17Elem5Elem0(Variables theVariables):base(theVariables)
		{
			Typ = 8473285500738863225;
			DataValid = false;
			displayType = ProtocolInterface.DisplayTypes.DecimalValue;
			Error = "";
			Elems = new Element[3]{ new Layer0Elem3Elem17Elem5Elem0Elem0(theVariables),
									new Layer0Elem3Elem17Elem5Elem0Elem1(theVariables),
									new Layer0Elem3Elem17Elem5Elem0Elem2(theVariables)};
		}
		
		public override ulong GetNextID(ref ulong ID)
		{
			// With no current ID (MaxValue), a valid node names itself first.
			if ((ID == System.UInt64.MaxValue) && (DataValid == true))
				return this.ID;
			
			// When the walk reaches this node, ID is reset to MaxValue so the next child able to
			// report an ID is returned. Children are asked in array order, and the first
			// non-MaxValue answer wins.
			if (ID == this.ID)
				ID = System.UInt64.MaxValue;
			ulong nextid = System.UInt64.MaxValue;
			foreach(Element el in Elems)
			{
				nextid = el.GetNextID(ref ID);
				if (nextid != System.UInt64.MaxValue)
					break;
			}
			return nextid;
		}
		
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			// The start position shows afterwards whether the children consumed any data.
			long olddataptr = DataPtr;
			foreach(Element el in Elems)
				if(el.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			// A moved pointer, e.g. DataPtr going from 10 to 42, marks the field present; an
			// unmoved one marks it invalid.
			if (olddataptr != DataPtr)
			{
				DataValid = true;
				FieldData = TheVariables.CompID;
			}
			else
			{
				DataValid=false;
			}
			Error = "";
			return false;
		}
		
		public override void Save(Stream PacketWriter)
		{
			if (DataValid == false)
				return;
			// The sign of the header tells Load whether a 2-byte length and ASCII error text
			// follow before the value.
			if (Error.Length > 0) { PacketWriter.Write(BitConverter.GetBytes((short) - 124), 0, 2); byte[] b = System.Text.Encoding.ASCII.GetBytes(Error); PacketWriter.Write(BitConverter.GetBytes(b.Length), 0, 2); PacketWriter.Write(b, 0, b.Length); }
			else
				PacketWriter.Write(BitConverter.GetBytes((short) 124), 0, 2);
			
			// SizeOf a uint is 4, matching the 4 bytes Load reads back.
			PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));
			// Children are written in fixed order so Load can pass each one the next tag in turn.
			Elems[0].Save(PacketWriter);
			Elems[1].Save(PacketWriter);
			Elems[2].Save(PacketWriter);
		}
		
		public override void Reset()
		{
			base.Reset();
			// Clearing the flag after the base reset keeps a previous packet's value out of Save,
			// GetVisual and Search.
			DataValid = false;
		}
		
		public override bool Load(Stream PacketReader, ref short Type)
		{
			// Only 124 or -124 is accepted; any other tag is left for another element.
			if (Math.Abs(Type) != 124)
				return false;
			
			byte[] b;
			if (Type < 0)
			{
				b = new byte[2];
				PacketReader.Read(b, 0, 2);
				// A stored length of 5, for example, sizes the buffer for 5 error characters.
				int length = BitConverter.ToInt16(b, 0);
				b = new byte[length];
				PacketReader.Read(b, 0, length);
				Error = System.Text.Encoding.ASCII.GetString(b);
			}
			else
				Error = "";
			b = new byte[4];
			PacketReader.Read(b, 0, 4);
			FieldData = BitConverter.ToUInt32(b, 0);
			bool tempgroupvalue = false;
			// The 4-byte buffer is reused to read the first child tag. Type is passed by ref, so
			// each child can consume it and expose the next one.
			PacketReader.Read(b, 0, 2);
			Type = BitConverter.ToInt16(b, 0);
			if (Elems[0].Load(PacketReader, ref Type))
				tempgroupvalue = true;
			if (Elems[1].Load(PacketReader, ref Type))
				tempgroupvalue = true;
			if (Elems[2].Load(PacketReader, ref Type))
				tempgroupvalue = true;
			// The node counts as valid only if at least one child loaded.
			DataValid = tempgroupvalue;
			return tempgroupvalue;
		}
		
		public override DataTransport GetVisual()
		{
			DataTransport ret = new DataTransport();
			ret.ID = 8473285500738863225;
			ret.Name = "Completer ID";
			ret.Description = "";
			if (DataValid == false)
			{
				ret.TransportType = DataTransport.TransportTypes.Invalid;
				return ret;
			}
			else
				ret.TransportType = DataTransport.TransportTypes.Normal;
			// The value is formatted from FieldData with width 16 in the current display type.
			ret.Value = GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			ret.ValueDescription = null;
			ret.Error = "";
			ret.ChildElems = new System.Collections.ArrayList();
			ret.ChildElems.Add(Elems[0].GetVisual());
			ret.ChildElems.Add(Elems[1].GetVisual());
			ret.ChildElems.Add(Elems[2].GetVisual());
			return ret;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			// The node is registered under its display name before the base Group implementation
			// runs.
			ElementList.Add("Completer ID", this);
			base.FillElementList (ElementList);
		}
		
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			// Only ulong conditions are compared; unlisted search types fall through to false.
			if (DataValid && cond.Value is ulong)
			{
				switch (cond.Type)
				{
					case  ProtocolInterface.SearchType.Equals: 
						if (FieldData == (ulong) cond.Value)
							return true;
						break;
					case  ProtocolInterface.SearchType.LessOrEqual: 
						if (FieldData <= (ulong) cond.Value)
							return true;
						break;
					case  ProtocolInterface.SearchType.Less: 
						if (FieldData < (ulong) cond.Value)
							return true;
						break;
					case  ProtocolInterface.SearchType.GreaterOrEqual: 
						if (FieldData >= (ulong) cond.Value)
							return true;
						break;
					case  ProtocolInterface.SearchType.Greater: 
						if (FieldData > (ulong) cond.Value)
							return true;
						break;
				}
			}
			return false;
		}
		
		public override string GetValue()
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			else
				return null;
		}
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			fi.FieldType = ProtocolInterface.FieldTypes.Long;
			fi.Variability = ProtocolInterface.FieldVariability.ReadOnly;
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[3]{ProtocolInterface.DisplayTypes.DecimalValue,ProtocolInterface.DisplayTypes.StringValue,ProtocolInterface.DisplayTypes.HexadecimalValue};
			fi.MinValue = 0;
			// The range 0 to 4294967295 covers the full uint range of FieldData.
			fi.MaxValue = 4294967295;
			return fi;
		}
		
		public override ProtocolInterface.DisplayTypes DisplayFormat
		{
			get { return displayType;}
			set { displayType = value;}
		}
		
		public override bool IsValid
		{
			get { return DataValid;}
		}
	} // end class
} // end namespace
