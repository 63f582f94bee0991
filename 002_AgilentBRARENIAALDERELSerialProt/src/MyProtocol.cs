/*
 * Wraps the single layer-0 decoder behind the protocol interface and keeps each packet's
 * direction, timestamp and number alongside it. ProcessPacket copies this packet metadata into the
 * shared Variables, resets the layer and runs its Execute. The layer compares the input device
 * supplied earlier through SetVariables against the protocol name. The constructor builds two
 * lookups, field name to elements for each level and element ID to elements, which the Get, Set
 * and Search members use. Save and Load wrap the layer record in a 17-byte header, and layer -1
 * stands for the statistics record.
 */
using System;
using System.Collections;
using System.IO;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// MyProtocol class definition.
	/// </summary>
	public partial class MyProtocol : ProtocolInterface
	{
		/// <summary>
		/// Only index 0 exists; calls for any other layer number fall through to default branches.
		/// </summary>
		protected Layer[] Layers;
		protected Direction Dir;
		protected long Timestamp;
		protected long packetNr;
		/// <summary>
		/// One name table for each level 0 to 6; only level 0 is filled, so the other levels hold
		/// no field names.
		/// </summary>
		protected ObjectHashTable[] FieldNames;
		/// <summary>
		/// Maps each element ID to the elements carrying it, gathered from every level's name
		/// table.
		/// </summary>
		protected ObjectHashTable FieldIDs;
		/// <summary>
		/// Shared with every layer and element: SetVariables and ProcessPacket write packet inputs
		/// into it, and elements read and write it during Execute.
		/// </summary>
		protected Variables TheVariables;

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
				case 0:
					return Layers[0].GetPacketType ();
				default:
					return 0;
			}
		}

		public override ulong ID
		{
			get { return PROTOCOL_ID;}
		}

		/// <summary>
		/// Display format used only for "Packet No", changed through SetDisplayFormat.
		/// </summary>
		protected DisplayTypes PacketNrDisplayType = DisplayTypes.DecSigned;


		/// <summary>
		/// Constructor of the MyProtocol class.
		/// </summary>
		public MyProtocol() : base()
		{
			// name of protocol decoder is class name

			// setup theVariables array
			TheVariables = new Variables();

			this.FieldNames = new ObjectHashTable[7];
			for (int i=0; i<7; i++)
				FieldNames[i] = new ObjectHashTable();

			// create layers
			Layers = new Layer[1];
			Layers[0] = new Layer0(TheVariables);
			Layers[0].FillElementList(FieldNames[0]);
			this.FieldIDs = new ObjectHashTable();
			// A name can hold several elements, and each one is added under its own ID.
			for (int level=0; level<7; level++)
				foreach (string s in FieldNames[level].Keys)
					foreach (Element e in FieldNames[level][s])
						this.FieldIDs.Add(e.ID, e);
		}

		public override ulong GetNextID(ulong ID)
		{
			ulong tmp;
			// Layers are asked in order; the first answer other than ulong.MaxValue wins, and
			// MaxValue means there is no next ID.
			foreach (Element e in Layers)
			{
				tmp = e.GetNextID(ref ID);
				if (tmp != ulong.MaxValue)
					return tmp;
			}
			return ulong.MaxValue;
		}

		public override void Save(Stream packetWriter, int layer)
		{
			switch (layer)
			{
				case -1:
					Statistics.Save(packetWriter);
					break;
				case 0:
					// The header is 1 direction byte, 8 timestamp bytes and 8 packet-number bytes,
					// 17 in all, followed by the layer record that starts with its 2-byte tag.
					packetWriter.WriteByte((byte)Dir);
					packetWriter.Write(BitConverter.GetBytes(Timestamp), 0, 8);
					packetWriter.Write(BitConverter.GetBytes(packetNr), 0, 8);
					Layers[0].Save(packetWriter);
					break;
			}
		}

		public override bool Load(Stream packetReader, int layer)
		{
			switch (layer)
			{
				case -1:
					Statistics.Load(packetReader);
					return true;
				case 0:
					// The 19 bytes are the 17-byte header from Save plus the layer's 2-byte tag,
					// which is passed to Layer0.Load so it knows whether an error text follows.
					byte[] b_data = new byte[19];	// (Direction + timestamp + packetNr + layer type)
					packetReader.Read(b_data, 0, 19);
					Dir = (Direction)b_data[0];
					Timestamp = BitConverter.ToInt64(b_data, 1);
					packetNr = BitConverter.ToInt64(b_data, 9);
					short tmp = BitConverter.ToInt16(b_data, 17);
					// Reset clears the validity and packet type left from the previous packet
					// before Load refills them.
					this.Layers[0].Reset();
					return Layers[0].Load(packetReader, ref tmp);
			}
			return false;
		}

		
		/// <summary>
		/// Processes one packet (first protocol layer).
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="mask">Variables if used in this layer.</param>
		/// <param name="layer">Index of the current packet, starting with 0.</param>
		/// <param name="direction">Direction is the direction of this packet: Downstream = 1, Upstream = 0</param>
		/// <param name="timestamp">Timestamp of the packet.</param>
		/// <param name="packetNr">The packet number.</param>
		/// <param name="ignoreBufferUnderrun">if TRUE, disable buffer underrun detection</param>
		/// <returns>False for packets that could not be processed properly.</returns>
		public override bool ProcessPacket (byte[] data, byte[] mask, int layer, ProtocolInterface.Direction direction, long timestamp, long packetNr, bool ignoreBufferUnderrun)
		{
			this.Timestamp = timestamp;
			TheVariables.Timestamp = timestamp;
			this.Dir = direction;
			TheVariables.Direction = (byte)direction;
			this.packetNr = packetNr;
			int DataPtr = 0;
			switch (layer)
			{
				case 0: // Packet Layer (Layer 0)
					// Layer0.Execute compares this name with the input device given to
					// SetVariables and decodes nothing when they differ.
					TheVariables.Protocol[0] = PROTOCOL_NAME;
					Layers[0].Reset ();
					// Execute this layers Packet Layer
					Layers[0].Execute(data, mask, ref DataPtr, ignoreBufferUnderrun);
					break;
			}

			// True only when the layer moved DataPtr, that is, consumed at least one byte; other
			// layer numbers and a device mismatch leave it at 0 and give false.
			return (DataPtr != 0);
		}

		public override DataTransport GetPacket (int layer)
		{
			switch (layer)
			{
				case 0:
					return Layers[0].GetVisual();
				default:
					// Only layer 0 can be displayed; any other layer number throws.
					throw new ArgumentException ();
			}
		}

		public override void Search(SearchConditions[] cond, int layer)
		{
			if (layer != 0)
				return;
			for (int i=0; i<cond.Length; i++)
			{
				if (cond[i].FieldName == "Timestamp")
				{
					// The value arrives unsigned with a separate sign, so Value 5 and Sign -1 give
					// -5; search types other than these five comparisons leave Result untouched.
					long val = (long) (ulong) cond[i].Value * cond[i].Sign;
					switch (cond[i].Type)
					{
						case SearchType.Equal:
							cond[i].Result = (Timestamp == val);
							break;
						case SearchType.LessThanOrEqual:
							cond[i].Result = (Timestamp <= val);
							break;
						case SearchType.LessThan:
							cond[i].Result = (Timestamp < val);
							break;
						case SearchType.GreaterThanOrEqual:
							cond[i].Result = (Timestamp >= val);
							break;
						case SearchType.GreaterThan:
							cond[i].Result = (Timestamp > val);
							break;
					}
				}
				else if (cond[i].FieldName == "Packet No")
				{
					long val = (long) (ulong) cond[i].Value * cond[i].Sign;
					switch (cond[i].Type)
					{
						case SearchType.Equal:
							cond[i].Result = (this.packetNr == val);
							break;
						case SearchType.LessThanOrEqual:
							cond[i].Result = (this.packetNr <= val);
							break;
						case SearchType.LessThan:
							cond[i].Result = (this.packetNr < val);
							break;
						case SearchType.GreaterThanOrEqual:
							cond[i].Result = (this.packetNr >= val);
							break;
						case SearchType.GreaterThan:
							cond[i].Result = (this.packetNr > val);
							break;
					}
				}
				else if (cond[i].FieldName == "Direction")
					cond[i].Result = Dir == (Direction) (ulong) cond[i].Value;
				else if (FieldNames[0].ContainsKey(cond[i].FieldName))
				{
					// A field condition matches if any element registered under the name matches;
					// names absent from the table keep their previous Result.
					cond[i].Result = false;
					foreach (Element e in FieldNames[0][cond[i].FieldName])
						cond[i].Result |= e.Search(cond[i]);
				}
			}
		}

		public override string[] GetGlobalFieldNames(int layer)
		{
			ArrayList names = new ArrayList();
			names.Add("Packet No");
			names.Add("Timestamp");
			string[] sNames;
			switch (layer)
			{
				case 0:
					names.AddRange(Layers[0].GetGlobalFields());
					sNames = new string[names.Count];
					names.CopyTo(sNames);
					return sNames;
			}
			return new string[]{};
		}

		public override void SetVariables(Hashtable vars, string packetSource, TransactionBuilder pendingTransactions, long packetIndex, string[] protocol, string[] layer)
		{
			// Negative indexes are commands: -1 resets the statistics, -2 stores them under
			// "Statistics" in vars, and neither touches packet state.
			if (packetIndex == -1)
			{
				Statistics.Reset();
				return;
			}
			else if (packetIndex == -2)
			{
				vars["Statistics"] = Statistics.Retrieve(this);
				return;
			}
			// Payload starts empty for each packet; DataInputDevice is the value Layer0 compares
			// against the protocol name.
			TheVariables.Payload = new byte[0];
			TheVariables.DataInputDevice = (string)vars["DataInputDevice"];
			TheVariables.PacketSource = packetSource;
			TheVariables.PendingTransactions = pendingTransactions;
			TheVariables.PacketIndex = packetIndex;
			TheVariables.Protocol = protocol;
			TheVariables.Layer = layer;

			// While this parameter is not required (and thus not always passed)
			// its required for catching proper errors in this situations.
			try
			{
				// A failed cast is swallowed, and since SI_Behavior is read first, a bad
				// SI_Behavior value also skips reading RCBUnit.
				if (vars.ContainsKey("SI_Behavior"))
					TheVariables.SI_Behavior = (bool)vars["SI_Behavior"];
				// The read completion boundary unit selects which of VelbeVio's two Read
				// Completion Boundary fields decodes.
				if (vars.ContainsKey("RCBUnit"))
					TheVariables.RCBUnit = (int)vars["RCBUnit"];
			}
			catch (Exception)
			{
			}
		}


		public override void GetVariables (Hashtable vars, out byte[] payload, out byte[] mask, out string packetSource)
		{
			// Hands back the current shared values and writes SI_Behavior and RCBUnit into vars,
			// the keys SetVariables reads them from.
			payload = TheVariables.Payload;
			mask = TheVariables.Mask;
			packetSource = TheVariables.PacketSource;
			vars["SI_Behavior"] = TheVariables.SI_Behavior;
			vars["RCBUnit"] = TheVariables.RCBUnit;
		}

		public override Direction GetDirection()
		{
			return Dir;
		}

		public override void SetDirection(int layer, Direction dir)
		{
			Dir = dir;
		}

		public override string[] GetAllFields(int level)
		{
			if (this.FieldNames [level] != null)
			{
				// Two extra slots put the built-in "Packet No" and "Timestamp" ahead of the table
				// keys; level must lie in 0 to 6 to index FieldNames.
				string[] fnames = new string[this.FieldNames[level].Keys.Count+2];
				fnames[0] = "Packet No";
				fnames[1] = "Timestamp";
				this.FieldNames[level].Keys.CopyTo(fnames, 2);
				return fnames;
			}
			else
				return new string[0];
		}

		public override string GetField(string field, int level)
		{
			if (field == "Timestamp")
				return Timestamp.ToString();
			else if (field == "Packet No")
			{
				// The packet number is formatted as a 32-bit field in the format chosen through
				// SetDisplayFormat.
				return GlobalFunctions.StringFromField(packetNr, 32, null, PacketNrDisplayType);
			}
			else
			{
				string s = "";
				// Concatenates the values of all elements registered under the name.
				foreach (Element e in FieldNames[level][field])
					s += e.GetValue();
				return s;
			}
		}

		public override string GetField(ulong fieldID)
		{
			if (FieldIDs.ContainsKey(fieldID))
			{
				string s = "";
				foreach (Element e in FieldIDs[fieldID])
					s += e.GetValue();
				return s;
			}
			else
				return "";
		}

		public override string GetField(ulong fieldID, DisplayTypes dt)
		{
			if (FieldIDs.ContainsKey(fieldID))
			{
				string s = "";
				foreach (Element e in FieldIDs[fieldID])
					s += e.GetValue(dt);
				return s;
			}
			else
				return "";
		}

		public override FieldInformation GetFieldType(string field, int level)
		{
			FieldInformation FieldType = new FieldInformation();
			ArrayList kv = new ArrayList();
			ArrayList dt = new ArrayList();
			if (field == "Timestamp")
			{
				FieldType = new FieldInformation();
				FieldType.MinValue = long.MinValue;
				FieldType.MaxValue = long.MaxValue;
				FieldType.Length = 64;
				FieldType.FieldType = FieldTypes.TimeStamp;
			}
			else if (field == "Packet No")
			{
				FieldType = new FieldInformation();
				FieldType.FieldType = FieldTypes.Numerical;
				FieldType.MinValue = 0;
				FieldType.MaxValue = long.MaxValue;
				FieldType.Length = 64;
				dt.AddRange(new DisplayTypes[]
					{DisplayTypes.DecSigned, DisplayTypes.Hexadecimal, DisplayTypes.DecUnsigned});
			}
			else if (field == "Direction")
			{
				FieldType = new FieldInformation();
				FieldType.FieldType = FieldTypes.Enumeration;
				FieldType.MinValue = 0;
				FieldType.MaxValue = 1;
				FieldType.Length = 1;
				dt.AddRange(new DisplayTypes[]
					{DisplayTypes.DecSigned});
				kv.Add(new FieldInformation.KnownValueType("Upstream", 0, 0, 2));
				kv.Add(new FieldInformation.KnownValueType("Downstream", 1, 0, 2));
			}
			else if (FieldNames[level].ContainsKey(field))
			{
				// Merges every element under the name: the last type and variability win, the
				// minimum and maximum widen, the largest length is kept, and known values and
				// display types are pooled.
				FieldInformation tmp;
				foreach(Element e in FieldNames[level][field])
				{
					tmp = e.GetFieldType();
					if (tmp != null)
					{
						FieldType.FieldType = tmp.FieldType;
						FieldType.Variability = tmp.Variability;
						FieldType.MinValue = Math.Min(FieldType.MinValue, tmp.MinValue);
						FieldType.MaxValue = Math.Max(FieldType.MaxValue, tmp.MaxValue);
						FieldType.Length = Math.Max(FieldType.Length, tmp.Length);
						kv.AddRange(tmp.KnownValues);
						dt.AddRange(tmp.SupportedDisplayTypes);
					}
				}
			}
			// Sorting puts equal entries side by side so the loop below can drop duplicates by
			// comparing neighbours; i-- re-checks the same position, so a run of three equal
			// entries shrinks to one.
			kv.Sort();

			// remove multiple entries
			for (int i=0; i<kv.Count-1; i++)
				if(kv[i].Equals(kv[i+1]))
				{
					kv.RemoveAt(i+1);
					i--;
				}

			FieldType.KnownValues = new FieldInformation.KnownValueType[kv.Count];
			kv.CopyTo(FieldType.KnownValues);

			dt.Sort();

			// remove multiple entries
			for (int i=0; i<dt.Count-1; i++)
				if(dt[i].Equals(dt[i+1]))
				{
					dt.RemoveAt(i+1);
					i--;
				}

			FieldType.SupportedDisplayTypes = new DisplayTypes[dt.Count];
			dt.CopyTo(FieldType.SupportedDisplayTypes);
			return FieldType;
		}

		public override FieldInformation GetFieldType(ulong fieldID)
		{
			FieldInformation FieldType = new FieldInformation();
			ArrayList kv = new ArrayList();
			ArrayList dt = new ArrayList();
			// Unlike the lookup by name, an unknown ID gives null rather than an empty
			// FieldInformation.
			if (this.FieldIDs.ContainsKey(fieldID))
			{
				FieldInformation tmp;
				foreach(Element e in FieldIDs[fieldID])
				{
					tmp = e.GetFieldType();
					if (tmp != null)
					{
						FieldType.FieldType = tmp.FieldType;
						FieldType.Variability = tmp.Variability;
						FieldType.MinValue = Math.Min(FieldType.MinValue, tmp.MinValue);
						FieldType.MaxValue = Math.Max(FieldType.MaxValue, tmp.MaxValue);
						FieldType.Length = Math.Max(FieldType.Length, tmp.Length);
						kv.AddRange(tmp.KnownValues);
						dt.AddRange(tmp.SupportedDisplayTypes);
					}
				}
				kv.Sort();

				// remove multiple entries
				for (int i=0; i<kv.Count-1; i++)
					if(kv[i].Equals(kv[i+1]))
					{
						kv.RemoveAt(i+1);
						i--;
					}

				FieldType.KnownValues = new FieldInformation.KnownValueType[kv.Count];
				kv.CopyTo(FieldType.KnownValues);

				dt.Sort();

				// remove multiple entries
				for (int i=0; i<dt.Count-1; i++)
					if(dt[i].Equals(dt[i+1]))
					{
						dt.RemoveAt(i+1);
						i--;
					}

				FieldType.SupportedDisplayTypes = new DisplayTypes[dt.Count];
				dt.CopyTo(FieldType.SupportedDisplayTypes);
				return FieldType;
			}
			return null;
		}

		public override byte[] CreateBitStream(int level, byte[] payload)
		{
			switch (level)
			{
				case 0:
					// Bit streams, like masks below, are built only for layer 0; other levels
					// return null.
					return Layers[0].CreateBitStream (payload);
			}
			return null;
		}

		public override byte[] GetMask(int level, byte[] payloadMask)
		{
			switch (level)
			{
				case 0:
					return Layers[0].GetMask (payloadMask);
			}
			return null;
		}

		public override void SetDisplayFormat(string fieldName, DisplayTypes displayType, int layer)
		{
			// The "Packet No" format is kept here; any other name sets the format on every element
			// under it, valid or not.
			if (fieldName == "Packet No")
				PacketNrDisplayType = displayType;
			else if (FieldNames[layer].ContainsKey(fieldName))
				foreach (Element e in FieldNames[layer][fieldName])
					e.DisplayFormat = displayType;
		}

		public override DisplayTypes GetDisplayFormat(string fieldName, int layer)
		{
			if (fieldName == "Packet No")
				return PacketNrDisplayType;
			else if (FieldNames[layer].ContainsKey(fieldName))
				foreach (Element e in FieldNames[layer][fieldName])
					if (e.IsValid)
						return e.DisplayFormat;
			return DisplayTypes.Default;
		}

		public override void SetField(string fieldName, byte[] value, byte[] mask, int layer)
		{
			// Only valid elements take part, and each one forwards its ID to the ID-based
			// overload.
			if (FieldNames[layer].ContainsKey(fieldName))
				foreach (Element e in FieldNames[layer][fieldName])
					if (e.IsValid)
						SetField(e.ID, value, mask);
		}

		public override void SetField(ulong fieldID, byte[] value, byte[] mask)
		{
			// The ID, value and mask are passed by reference to every layer in turn.
			foreach (Element e in this.Layers)
				e.SetField(ref fieldID, ref value, ref mask);
		}

		public override string GetPacketTypeName(byte packetType, int level)
		{
			switch (level)
			{
				case 0:
					return Layers[0].GetPacketTypeName(packetType);
			}
			return null;
		}

		public override ulong GetIDforFieldName(string fieldName, int layer)
		{
			// Gives the first valid element's ID, or ulong.MaxValue when there is none.
			if (FieldNames[layer].ContainsKey(fieldName))
				foreach (Element e in FieldNames[layer][fieldName])
					if (e.IsValid)
						return e.ID;
			return ulong.MaxValue;
		}

		public override string ToString()
		{
			return PROTOCOL_NAME;
		}

		public override string GetError(int layer, string fieldName)
		{
			string errStr = "";
			// Joins the error messages of the valid elements registered under the name.
			foreach (Element e in FieldNames[layer][fieldName])
				if (e.IsValid)
					errStr += e.ErrorMsg;
			return errStr;
		}
	}
}
