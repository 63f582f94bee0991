/*
 * Wraps a single decoding layer behind the ProtocolInterface contract, so callers reach all field,
 * search, save and load work through one object. The constructor builds that layer around a shared
 * Variables object, asks it to fill the layer-0 name table, then indexes every element by ID.
 * ProcessPacket or Load then fills the current packet's direction, timestamp and number, and the
 * layer's elements. After that, the field, search and type queries read those values. Layer 0 is
 * the only layer handled: other layer numbers get 0, false, null, empty results or, from
 * GetPacket, an ArgumentException.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using Agilent.BRARENIA.ALDEREL;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	///  class representing MyProtocol.
	/// </summary>
	public class MyProtocol : ProtocolInterface
	{	
		/// <summary>
		/// Has one entry. GetNextID and the ID-based SetField go over every entry, while the other
		/// methods use index 0 directly.
		/// </summary>
		protected Layer[] Layers;
		protected ProtocolInterface.Direction Dir;
		protected long Timestamp;
		/// <summary>
		/// Seven name tables indexed by layer, each mapping a field name to the elements that carry
		/// it. Only index 0 is filled by the layer, so levels 1 to 6 stay empty, and any level of 7
		/// or more throws IndexOutOfRangeException.
		/// </summary>
		protected ObjectHashTable[] FieldNames;
		/// <summary>
		/// Reverse index from element ID to elements, built once from every name table. Indexing it
		/// yields a collection of elements, as the loops over it show.
		/// </summary>
		protected ObjectHashTable FieldIDs;
		/// <summary>
		/// Shared with Layer0 through its constructor, so values set here (timestamp, direction,
		/// protocol names) are visible while the layer executes.
		/// </summary>
		protected Variables TheVariables;
		/// <summary>
		/// Holds the current packet's number, set by ProcessPacket or Load and read by the "Packet
		/// No" search and field.
		/// </summary>
		protected long packetNr;
		public override long PacketNr
		{
			get
			{
				return packetNr;
			}
		}

		public override byte GetPacketType(int layer)
		{
			switch (layer)
			{
				case 0: return Layers[0].GetPacketType();
			}
			return 0;
		}
		
		public override ulong ID
		{
			get
			{
				return 8473285500738863104;
			}
		}

		
	
		/// <summary>
		/// Only "Packet No" keeps its display format here. Every other field keeps it on its
		/// elements.
		/// </summary>
		protected ProtocolInterface.DisplayTypes PacketNrDisplayType = ProtocolInterface.DisplayTypes.dtDecimal;

		/// <summary>
		/// Creates a new instance of the MyProtocol ProtocolInterface class.
		/// </summary>
		public MyProtocol() : base()
		{
			TheVariables = new Variables();
			FieldNames = new ObjectHashTable[7];
			for ( int i = 0; i < 7; i++ )
				FieldNames[i] = new ObjectHashTable();
			
			Layers = new Layer[ 1];
			Layers[0] = new Layer0(TheVariables);
			// FieldIDs below is built from these tables, so the layer must fill them before the
			// index is made.
			Layers[0].FillElementList( FieldNames[0]);
			

			FieldIDs = new ObjectHashTable();
			for (int i = 0; i < 7; i++)
			{
				foreach (string fieldName in FieldNames[i].Keys)
				{
					foreach (Element e in FieldNames[i][fieldName])
						FieldIDs.Add(e.ID, e);
				}
													
			}
		}

		/// <summary>
		/// ulong.MaxValue is the "no next ID" result. Each layer is asked in turn and the first
		/// other result wins. ID is passed by ref, so a change made by one layer is what the next
		/// one sees.
		/// </summary>
		public override ulong GetNextID(ulong ID)
		{
			ulong nextID = ulong.MaxValue;
			foreach ( Element e in  Layers )
			{
				nextID = e.GetNextID( ref ID );
				if ( nextID != ulong.MaxValue  )
					return nextID;
			}
			return nextID;
		}
		/// <summary>
		/// Record layout: one direction byte, the 8-byte timestamp, the 8-byte packet number, then
		/// whatever the layer writes. For an unsupported layer only these 17 header bytes are
		/// written.
		/// </summary>
		public override void Save(Stream packetWriter, int layer)
		{
			packetWriter.WriteByte( (byte) Dir );
			packetWriter.Write(BitConverter.GetBytes(Timestamp),0,8);
			packetWriter.Write(BitConverter.GetBytes(packetNr),0,8);
			switch (layer)
			{
				case 0:
					Layers[0].Save(packetWriter);
					break;
			}
			
		}

		/// <summary>
		/// Reads a 19-byte header: the 17 bytes Save writes plus a 16-bit payload size at offset
		/// 17. That size goes by ref to the layer's Load, whose result is returned.
		/// </summary>
		public override bool Load(Stream packetReader, int layer)
		{
			switch (layer)
			{
				case 0:
				{
					short payloadSizeBytes;
					byte[] header = new byte[19]; 
					packetReader.Read(header, 0, 19);
					Dir = (ProtocolInterface.Direction) header[0];
					Timestamp = BitConverter.ToInt64(header,1);
					packetNr = BitConverter.ToInt64(header,9);
					payloadSizeBytes = BitConverter.ToInt16(header,17);
					// Resetting first keeps element values from the previous packet from surviving
					// into this one.
					Layers[0].Reset();
					return Layers[0].Load(packetReader, ref payloadSizeBytes);
				}

			}
			return false;
		}
		
		/// <summary>
		/// Packet context is stored both here and in TheVariables before the layer runs, so the
		/// layer can read the timestamp and direction. Returns true only if the layer reports that
		/// it consumed at least one byte.
		/// </summary>
		public override bool ProcessPacket(byte[] data, byte[] mask, int layer, Direction direction, long timestamp, long packetNr, bool ignoreBufferUnderrun)
		{
			Timestamp = timestamp;
			TheVariables.Timestamp = timestamp;
			Dir = direction;
			TheVariables.Direction = (byte) direction;
			this.packetNr = packetNr;
			int bytesConsumed = 0;
			switch (layer)
			{
				case 0:
					{
						TheVariables.Protocol[0] = "PCI Express";
						Layers[0].Reset();
						Layers[0].Execute( data, mask, ref bytesConsumed,ignoreBufferUnderrun);
					}
					break;
			}
			return bytesConsumed != 0;
		}

		public override DataTransport GetPacket(int layer)
		{
			switch (layer)
			{
				case 0:
					return Layers[0].GetVisual();
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// Fills Result on each condition that names a known field and leaves every other condition
		/// as it was. Search types not listed in a switch also leave Result unchanged.
		/// </summary>
		public override void Search(ProtocolInterface.SearchConditions[] cond, int layer)
		{	
			int i;
			long val;
			if ( layer != 0 )return;
			

			

			for ( i=0; i < cond.Length; i++ )
				if ( cond[i].FieldName == "Timestamp" )
				{
					// The sign is applied after the conversion. For example, Value 5 with Sign -1
					// compares against -5.
					val = ( (long) (ulong) cond[i].Value ) * cond[i].Sign;
					switch ( cond[i].Type )
					{
						case ProtocolInterface.SearchType.stEqual:
							cond[i].Result = (Timestamp == val);
							break;
						case ProtocolInterface.SearchType.stLessEqual:
							cond[i].Result = (Timestamp <= val);
							break;
						case ProtocolInterface.SearchType.stLess:
							cond[i].Result = (Timestamp < val);
							break;
						case ProtocolInterface.SearchType.stGreaterEqual:
							cond[i].Result = (Timestamp >= val);
							break;
						case ProtocolInterface.SearchType.stGreater:
							cond[i].Result = (Timestamp > val);
							break;
					}
				}
				else if ( cond[i].FieldName == "Packet No" )
				{
					val = ( (long) (ulong) cond[i].Value ) * cond[i].Sign;
					switch ( cond[i].Type )
					{
						case ProtocolInterface.SearchType.stEqual:
							cond[i].Result = (packetNr == val);
							break;
						case ProtocolInterface.SearchType.stLessEqual:
							cond[i].Result = (packetNr <= val);
							break;
						case ProtocolInterface.SearchType.stLess:
							cond[i].Result = (packetNr < val);
							break;
						case ProtocolInterface.SearchType.stGreaterEqual:
							cond[i].Result = (packetNr >= val);
							break;
						case ProtocolInterface.SearchType.stGreater:
							cond[i].Result = (packetNr > val);
							break;
					}
				}
				else if( cond[i].FieldName == "Direction" )
					cond[i].Result = (int) Dir == (int) (ulong) cond[i].Value;
				else if (FieldNames[0].ContainsKey(cond[i].FieldName) )
				{
					// A field may map to several elements, and the condition holds if any one of
					// them matches.
					cond[i].Result = false;
                    foreach (Element e in FieldNames[0][cond[i].FieldName])
                        cond[i].Result |= e.Search(cond[i]);
				}
				
		}


		/// <summary>
		/// Returns "Packet No" and "Timestamp" followed by the layer's global fields. For any other
		/// layer the result is empty, not just the two built-ins.
		/// </summary>
		public override string[] GetGlobalFieldNames(int layer)
		{
			ArrayList gf = new ArrayList();
			string[] retFields;
			gf.Add("Packet No");
			gf.Add("Timestamp");
			switch (layer)
			{
				case 0:
					gf.AddRange(Layers[0].GetGlobalFields());
					retFields = new string[gf.Count];
					gf.CopyTo(retFields);
					return retFields;
			}
			return new string[0];
		}
		/// <summary>
		/// Payload is reset to an empty array on every call. If the Transmission_time entry is
		/// absent or fails the uint cast, the previous value stays, because the exception is
		/// swallowed.
		/// </summary>
		public override void  SetVariables(Hashtable vars, string packetSource, TransactionBuilder pendingTransactions, long packetIndex, string[] protocol, string[] layer)
		{

			TheVariables.Payload = new byte[0];
			TheVariables.DataInputDevice = (string) vars["DataInputDevice"];
			TheVariables.PacketSource = packetSource;
			TheVariables.PendingTransactions=pendingTransactions;
			TheVariables.PacketIndex = packetIndex;
			TheVariables.Protocol = protocol;
			TheVariables.Layer = layer;

			try
			{
				if ( vars.ContainsKey("Transmission_time" ) )
					TheVariables.Transmission_time = (uint) vars["Transmission_time"];
			}
			catch ( Exception )
			{}
		}
		/// <summary>
		/// Returns what the layer left in TheVariables and writes Transmission_time back into vars,
		/// mirroring SetVariables.
		/// </summary>
		public override void  GetVariables(Hashtable vars, out byte[] payload, out byte[] mask, out string packetSource)
		{
			payload = TheVariables.Payload;
			mask = TheVariables.Mask;
			packetSource = TheVariables.PacketSource;
			vars["Transmission_time"] = TheVariables.Transmission_time;
			
		}

		public override ProtocolInterface.Direction GetDirection()
		{
			return Dir;
		}

		public override void SetDirection( int layer, ProtocolInterface.Direction dir)
		{
			Dir = dir;
		}

		/// <summary>
		/// The two built-in names take slots 0 and 1, and the table's keys follow from index 2.
		/// "Direction" is not included even though Search and GetFieldType handle it.
		/// </summary>
		public override string[] GetAllFields(int level)
		{	
			if(FieldNames[level] != null)
			{
				string[] names = new string[FieldNames[level].Keys.Count+2];
				names[0] = "Packet No";
				names[1] = "Timestamp";
				FieldNames[level].Keys.CopyTo(names, 2);
				return names;
			}
			else
				return new string[0];
		}

		
		public override string GetField(string field, int level)
		{
			if( field == "Timestamp")
				return Timestamp.ToString();
			else if( field == "Packet No" )
				return GlobalFunctions.StringFromField(packetNr, 32, null, PacketNrDisplayType);
			else
			{
				// Values of every element sharing the name are concatenated in enumeration order.
				string val = "";
				foreach ( Element e in FieldNames[level][field] )
					val += e.GetValue();
				return val;
			}
		}
				

		public override string GetField(ulong fieldID)
		{
			if ( FieldIDs.ContainsKey(fieldID) )
			{
				string val = ""; 
				foreach (Element e in FieldIDs[fieldID])
					val += e.GetValue();
				return val;
			}
			return "";
		}

		public override string GetField(ulong fieldID, ProtocolInterface.DisplayTypes dt)
		{
			if ( FieldIDs.ContainsKey(fieldID) )
			{
				string val = ""; 
				foreach (Element e in FieldIDs[fieldID])
					val += e.GetValue(dt);
				return val;			
			}
			return "";
		}

		/// <summary>
		/// Built-in fields get fixed ranges. A layer field merges all of its elements: the type and
		/// variability come from the last element with a non-null type, the minimum and maximum
		/// widen, and the length takes the largest. An unknown name gets a FieldInformation with
		/// constructor defaults and empty lists.
		/// </summary>
		public override ProtocolInterface.FieldInformation GetFieldType(string field, int level)
		{
			FieldInformation fi = new FieldInformation();
			ArrayList transProp = new ArrayList(); // known values
			ArrayList transProp2 = new ArrayList(); // display types

			

            if ( field == "Timestamp" )
			{
				
				fi = new FieldInformation();
				fi.MinValue = long.MinValue;
				fi.MaxValue =  long.MaxValue;
				fi.Length = 64;
				fi.FieldType = ProtocolInterface.FieldTypes.ftLongAbsoluteTime;
			}
			else if( field == "Packet No" )
			{
				fi = new FieldInformation();
				fi.FieldType = ProtocolInterface.FieldTypes.ftUnsignedInteger;
				fi.MinValue = 0;
				fi.MaxValue = long.MaxValue;
				fi.Length = 64;
				transProp2.AddRange( new ProtocolInterface.DisplayTypes[]{ ProtocolInterface.DisplayTypes.dtDecimal,ProtocolInterface.DisplayTypes.dtBinary,ProtocolInterface.DisplayTypes.dtHex} );
			}
			else if( field == "Direction" )
			{
				fi = new FieldInformation();
				fi.FieldType = ProtocolInterface.FieldTypes.ftDirection;
				fi.MinValue = 0;
				fi.MaxValue = 1;
				fi.Length = 1;  
				transProp2.AddRange( new ProtocolInterface.DisplayTypes[]{ ProtocolInterface.DisplayTypes.dtDecimal} );
				transProp.Add( new ProtocolInterface.FieldInformation.KnownValueType( "Upstream", (int) 0 , 0 , 2 ) );
				transProp.Add( new ProtocolInterface.FieldInformation.KnownValueType( "Downstream", (int) 1 , 0 , 2 ) );
			}		
			else if (FieldNames[level].ContainsKey(field) )
			{
				foreach (Element e in FieldNames[level][ field])
				{
					FieldInformation ft = e.GetFieldType();
					if ( ft != null )
					{
						fi.FieldType = ft.FieldType;
						fi.Variability = ft.Variability;
						fi.MinValue = Math.Min( fi.MinValue, ft.MinValue );
						fi.MaxValue = Math.Max( fi.MaxValue, ft.MaxValue );
						fi.Length = Math.Max( fi.Length, ft.Length);
						transProp.AddRange( ft.KnownValues );
						transProp2.AddRange( ft.SupportedDisplayTypes );
					}
				}
			}
			// Sorting puts equal entries next to each other so one pass removes duplicates. After
			// a removal i is stepped back so the same slot is compared again: [a,a,a,b] becomes
			// [a,a,b], then [a,b].
			transProp.Sort();
			for ( int i = 0; i < transProp.Count - 1; i++)
				if ( transProp[i].Equals(transProp[i+1]) )
				{
					transProp.RemoveAt(i+1);
					i--;
				}
			fi.KnownValues = new FieldInformation.KnownValueType[transProp.Count];
			transProp.CopyTo( fi.KnownValues );

			transProp2.Sort();
			for ( int i = 0; i < transProp2.Count - 1; i++)
				if ( transProp2[i].Equals(transProp2[i+1]) )
				{
					transProp2.RemoveAt(i+1);
					i--;
				}
			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[transProp2.Count];
			transProp2.CopyTo( fi.SupportedDisplayTypes );
			
			return fi;

		}

		/// <summary>
		/// Same merge and duplicate removal as the name-based overload, but an unknown ID returns
		/// null, not a default FieldInformation.
		/// </summary>
		public override ProtocolInterface.FieldInformation GetFieldType( ulong fieldID)
		{	
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();
			ArrayList transProp = new ArrayList(); // known values
			ArrayList transProp2 = new ArrayList();	// supported display types
			ProtocolInterface.FieldInformation ft;

			if ( FieldIDs.ContainsKey(fieldID) )
			{
				foreach ( Element e in FieldIDs[fieldID] )
				{
					ft = e.GetFieldType();
					if ( ft != null )
					{
						fi.FieldType = ft.FieldType;
						fi.Variability = ft.Variability;
						fi.MinValue = Math.Min( fi.MinValue, ft.MinValue );
						fi.MaxValue = Math.Max( fi.MaxValue, ft.MaxValue );
						fi.Length = Math.Max( fi.Length, ft.Length);
						transProp.AddRange( ft.KnownValues );
						transProp2.AddRange( ft.SupportedDisplayTypes );
					}
				}

				transProp.Sort();
				for ( int i = 0; i < transProp.Count - 1; i++)
					if ( transProp[i].Equals(transProp[i+1]) )
					{
						transProp.RemoveAt(i+1);
						i--;
					}
				fi.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[transProp.Count];
				transProp.CopyTo( fi.KnownValues );

				transProp2.Sort();
				for ( int i = 0; i < transProp2.Count - 1; i++)
					if ( transProp2[i].Equals(transProp2[i+1]) )
					{
						transProp2.RemoveAt(i+1);
						i--;
					}
				fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[transProp2.Count];
				transProp2.CopyTo( fi.SupportedDisplayTypes );

				
				return fi;
			}
			else
				return null;
			
		}

		public override byte[] CreateBitStream(int level, byte[] payload)
		{
			switch ( level )
			{
				case 0:
					return Layers[0].CreateBitStream(payload);
			}
			return null;
		}

		public override byte[] GetMask(int level, byte[] payloadMask)
		{
			switch ( level )
			{
					
				case 0:
					return Layers[0].GetMask(payloadMask);
			}
			return null;
		}
		public override void SetDisplayFormat(string fieldName,ProtocolInterface.DisplayTypes displayType, int layer)
		{
			// Sets the format on every element of the field so that GetDisplayFormat, which reads
			// only the first element, reports the same value.
			if ( fieldName == "Packet No")
				PacketNrDisplayType = displayType;
			else if ( FieldNames[layer].ContainsKey( fieldName) )
			{
				foreach ( Element e in FieldNames[layer][fieldName] )
					e.DisplayFormat = displayType;
			}
		}

		public override ProtocolInterface.DisplayTypes GetDisplayFormat(string fieldName, int layer)
		{
			if ( fieldName == "Packet No" )
				return PacketNrDisplayType;
			else if ( FieldNames[layer].ContainsKey( fieldName) )
				return ((Element) FieldNames[layer][fieldName][0]).DisplayFormat;
			else	return ProtocolInterface.DisplayTypes.dtNone;
		}

		/// <summary>
		/// Only valid elements are written. Each one is routed through the ID overload, so the
		/// layers choose by ID which element takes the value.
		/// </summary>
		public override void SetField(string fieldName, byte[] value, byte[] mask, int layer)
		{
			if ( FieldNames[layer].ContainsKey( fieldName) )
			{
				foreach ( Element e in FieldNames[layer][fieldName] )
					if ( e.IsValid )
						SetField( e.ID,value,mask);
			}
		}

		/// <summary>
		/// Every layer is offered the write. The arguments are passed by ref, so a layer may change
		/// them for the ones after it.
		/// </summary>
		public override void SetField(ulong fieldID, byte[] value, byte[] mask)
		{

			foreach ( Element e in  Layers )
				e.SetField( ref fieldID, ref value, ref mask);
		}
		public override string GetPacketTypeName(byte packetType, int level)
		{
			switch ( level )
			{
					
				case 0:
					return Layers[0].GetPacketTypeName(packetType);
			}
			return null;
		}

		/// <summary>
		/// Returns the ID of the first valid element with this name, or ulong.MaxValue when none
		/// exists. This is the same "no ID" value GetNextID uses.
		/// </summary>
		public override ulong GetIDforFieldName(string fieldName, int layer)
		{
			if ( FieldNames[layer].ContainsKey(fieldName))
				foreach ( Element e in FieldNames[layer][fieldName] )
					if ( e.IsValid )
						return e.ID;
			return ulong.MaxValue;
		}

		public override string ToString()
		{
			return "PCI Express";
		}
		/// <summary>
		/// Concatenates the error messages of the valid elements only.
		/// </summary>
		public override string GetError(int layer,string fieldName)
		{
			string val ="";
			foreach ( Element e in FieldNames[layer][fieldName] )
				if ( e.IsValid)
					val += e.ErrorMsg;
			return val;
		}
		
		
	}
}
