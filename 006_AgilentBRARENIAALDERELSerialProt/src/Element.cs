/*
 * Models a decoded packet as a tree. Group and Layer nodes hold child Elements and pass Save,
 * Load, Reset, GetNextID, SetField, bit-stream and mask building to each child in array order,
 * while Field leaves decode bits. A Field's ExecuteMain first calls ExecutePre to size the field
 * and test its conditions. It then reads Length one-bit entries from the buffer, advancing the
 * shared DataPtr, and ExecutePost records the matching mask slice and runs the subclass action,
 * check and value hooks. SaveGeneric writes one record per valid field. LoadGeneric reads that
 * record and also reads the next record's header into Type for the following element to test.
 */
using Agilent.BRARENIA.ALDEREL;
using ProtocolInterface;
using System;
using System.Collections;
using System.IO;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public abstract class Element
	{
		/// <summary>
		/// Set once by the constructor and available to every subclass.
		/// </summary>
		protected Variables TheVariables;
		/// <summary>
		/// ulong.MaxValue serves throughout as the "no ID" and wildcard value, so a real element ID
		/// must differ from it.
		/// </summary>
		public abstract ulong ID {get;}
		public abstract bool IsValid {get;}
		public Element(Variables theVariables)
		{
			TheVariables = theVariables;
		}
		/// <summary>
		/// Iterates valid fields in tree order through a shared ref cursor. Pass ulong.MaxValue to
		/// get the first valid field's ID, or a field's ID to get the next valid one;
		/// ulong.MaxValue is returned when there is none.
		/// </summary>
		public abstract ulong GetNextID(ref ulong ID);
		public virtual string GetValue()
		{
			return null;
		}
		public virtual string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			return null;
		}
		public virtual ProtocolInterface.DisplayTypes DisplayFormat
		{
			get
			{
				return ProtocolInterface.DisplayTypes.NONE;
			}
			set
			{
			}
		}
		/// <summary>
		/// Field implementations advance DataPtr past what they consume, and nonzero mask entries
		/// over a field's bits make ExecutePost skip its check.
		/// </summary>
		public abstract bool Execute(byte[] data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun);
		public abstract void Save(System.IO.Stream packetWriter);
		/// <summary>
		/// Type holds the header of the next stored record; Field loads consume it only when it
		/// matches their store ID and then replace it with the following header.
		/// </summary>
		public abstract bool Load(System.IO.Stream PacketReader, ref System.Int16 Type);
		public abstract void Reset();
		public abstract bool Search(ProtocolInterface.SearchConditions cond);
		public abstract DataTransport GetVisual();
		public virtual ProtocolInterface.FieldInformation GetFieldType()
		{
			return new ProtocolInterface.FieldInformation();
		}
		public abstract void FillElementList(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ObjectHashTable elementList);
		public abstract byte[] CreateBitStream(byte[] payload);
		public abstract byte[] GetMask(byte[] payloadMask);
		public virtual void SetValue(byte[] value, byte[] mask)
		{
		}
		/// <summary>
		/// fieldID, value and mask are ref so that a matching field can turn fieldID into the
		/// ulong.MaxValue wildcard and strip the entries it used, leaving the rest for the elements
		/// after it.
		/// </summary>
		public abstract void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask);
	}
	public abstract class Group : Element
	{
		/// <summary>
		/// Children in order; every forwarding method walks this array front to back, so this order
		/// is the save, load, visual and bit-stream order.
		/// </summary>
		protected Element[] Elems;
		/// <summary>
		/// Returned as this group's ID and used as the ID of its visual node.
		/// </summary>
		protected ulong Typ;
		public Group(Variables theVariables) : base(theVariables)
		{
		}
		public override void Save(System.IO.Stream PacketWriter)
		{
			foreach (Element elem in Elems)
			{
				elem.Save(PacketWriter);
			}
		}
		/// <summary>
		/// Passes the same ref cursor to each child. A child holding the requested ID resets it to
		/// ulong.MaxValue, so the next valid field returns its own ID and the loop stops. Example:
		/// valid children 1, 2, 3 with ID = 1: child 1 turns ID into MaxValue and returns MaxValue,
		/// then child 2 returns 2.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			ulong ret = ulong.MaxValue;
			foreach (Element elem in Elems)
			{
				ret = elem.GetNextID(ref ID);
				if (ret != ulong.MaxValue)
				{
					break;
				}
			}
			return ret;
		}
		public override void Reset()
		{
			foreach (Element elem in Elems)
			{
				elem.Reset();
			}
		}
		public override bool Load(System.IO.Stream PacketReader, ref System.Int16 Type)
		{
			bool ret = false;
			foreach (Element elem in Elems)
			{
				// Non-short-circuit | so every child is still offered the current Type after an
				// earlier child succeeded; each matching child consumes its record and advances
				// Type.
				ret = ret | elem.Load(PacketReader, ref Type);
			}
			return ret;
		}
		public override DataTransport GetVisual()
		{
			DataTransport aDataTransport = new DataTransport();
			aDataTransport.TransportType = DataTransport.TransportTypes.TRANSPORT_LAYER;
			aDataTransport.ID = Typ;
			aDataTransport.Name = null;
			aDataTransport.Description = null;
			aDataTransport.Value = null;
			aDataTransport.ValueDescription = null;
			aDataTransport.Error = null;
			// Child visuals are added in Elems order beneath this node.
			aDataTransport.ChildElems = new System.Collections.ArrayList();
			foreach (Element elem in Elems)
			{
				aDataTransport.ChildElems.Add(elem.GetVisual());
			}
			return aDataTransport;
		}
		public override void FillElementList(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ObjectHashTable ElementList)
		{
			foreach (Element elem in Elems)
			{
				elem.FillElementList(ElementList);
			}
		}
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			return false;
		}
		public override byte[] CreateBitStream(byte[] payload)
		{
			// Concatenates the children's streams in order; a child returning null adds nothing.
			System.Collections.ArrayList ret = new System.Collections.ArrayList();
			byte[] temp = null;
			foreach (Element elem in Elems)
			{
				temp = elem.CreateBitStream(payload);
				if (temp != null)
				{
					ret.AddRange(temp);
				}
			}
			byte[] result = new byte[ret.Count];
			ret.CopyTo(result);
			return result;
		}
		public override byte[] GetMask(byte[] payloadMask)
		{
			// Child masks are concatenated in the same order as CreateBitStream, so stream and
			// mask entries line up.
			System.Collections.ArrayList ret = new System.Collections.ArrayList();
			foreach (Element elem in Elems)
			{
				ret.AddRange(elem.GetMask(payloadMask));
			}
			byte[] result = new byte[ret.Count];
			ret.CopyTo(result);
			return result;
		}
		public override bool IsValid
		{
			// A group never reports itself valid; validity is tracked per Field.
			get
			{
				return false;
			}
		}
		public override ulong ID
		{
			get
			{
				return Typ;
			}
		}
		public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
		{
			// The same ref arguments go to every child, so after one field matches and strips the
			// front of value, later fields receive what remains.
			foreach (Element elem in Elems)
			{
				elem.SetField(ref fieldID, ref value, ref mask);
			}
		}
	}
	public abstract class Layer : Group
	{
		public Layer(Variables theVariables) : base(theVariables)
		{
		}
		public abstract string GetPacketTypeName(byte packetType);
		public abstract int Level
		{
			get;
		}
		public abstract string[] GetGlobalFields();
		public abstract byte GetPacketType();
	}
	public abstract class Field : Element
	{
		/// <summary>
		/// Copy of the mask entries over this field's bits from its last decode, or null when
		/// decoded without a mask.
		/// </summary>
		protected byte[] Mask;
		/// <summary>
		/// Field width in bit entries, recomputed by ExecuteLength on every decode and restored by
		/// LoadGeneric.
		/// </summary>
		protected int Length = 0;
		/// <summary>
		/// Empty means no check error; a non-empty value makes SaveGeneric write a negated store ID
		/// followed by this text.
		/// </summary>
		protected string Error = "";
		/// <summary>
		/// Set by ExecutePost and LoadGeneric, cleared by Reset or failed conditions; gates saving,
		/// GetNextID and SetField.
		/// </summary>
		protected bool DataValid = false;
		/// <summary>
		/// The default 65535 equals the ExecuteValue default; SaveGeneric stores it in two bytes.
		/// </summary>
		protected ushort ValueID = 65535;
		protected ProtocolInterface.DisplayTypes displayType;
		public Field(Variables theVariables) : base(theVariables)
		{
		}
		/// <summary>
		/// With these defaults the conditions always fail, so ExecutePre rejects the field;
		/// subclasses must override ExecuteConditions to decode anything.
		/// </summary>
		protected virtual bool ExecuteConditions(long DataLeft)
		{
			return false;
		}
		protected virtual void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
		}
		protected virtual string ExecuteCheck(long DataLeft)
		{
			return "";
		}
		protected virtual int ExecuteLength(long DataLeft, uint DataPtr)
		{
			return 0;
		}
		protected virtual ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			return 65535;
		}
		/// <summary>
		/// Example: this.ID = 5 and valid. Called with MaxValue, it returns 5. Called with 5, it
		/// sets the cursor to MaxValue and returns MaxValue so the next valid field answers.
		/// Invalid fields pass the cursor on unchanged.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			if (ID == ulong.MaxValue && DataValid)
			{
				return (this.ID);
			}
			else
			{
				if (ID == this.ID && DataValid)
				{
					ID = ulong.MaxValue;
				}
				return ulong.MaxValue;
			}
		}
		/// <summary>
		/// Reads Length entries, most significant first, treating each entry as one bit. Example:
		/// entries 1, 0, 1 give binary 101 = 5. ExecutePre may replace Data and mask with padded
		/// copies, and the loop reads those.
		/// </summary>
		protected bool ExecuteMain(ref int FieldData, byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			// Can be negative after an earlier underrun pushed DataPtr past the end.
			long DataLeft = Data.Length - DataPtr;
			bool pre = ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft);
			if (pre)
			{
				FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same bit reading as the int overload, accumulated in an int and then cast to uint.
		/// </summary>
		protected bool ExecuteMain(ref uint uFieldData, byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			long DataLeft = Data.Length - DataPtr;
			bool pre = ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft);
			if (pre)
			{
				int FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				uFieldData = (uint) FieldData;
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same bit reading as the int overload with a 64-bit accumulator.
		/// </summary>
		protected bool ExecuteMain(ref long FieldData, byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			long DataLeft = Data.Length - DataPtr;
			bool pre = ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft);
			if (pre)
			{
				FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same bit reading with an unsigned 64-bit accumulator.
		/// </summary>
		protected bool ExecuteMain(ref ulong FieldData, byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			long DataLeft = Data.Length - DataPtr;
			bool pre = ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft);
			if (pre)
			{
				FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Packs bits into ceil(Length/8) bytes. The leftover Length % 8 bits come first,
		/// right-aligned in byte 0, then whole bytes of eight entries. Example: Length 12 gives 2
		/// bytes; entries 1, 0, 1, 1 make byte 0 = 0x0B and the next eight entries form byte 1.
		/// </summary>
		protected bool ExecuteMain(ref byte[] FieldData, byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			long DataLeft = Data.Length - DataPtr;
			bool pre = ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref DataLeft);
			if (pre)
			{
				int Len = (int) (System.Math.Ceiling(Length / (double) 8));
				FieldData = new byte[Len];
				int j = 0;
				for (int i = 0; i < Length % 8; i++)
				{
					FieldData[j] = (byte) ((FieldData[j] << 1) + Data[DataPtr]);
					DataPtr++;
				}
				// Advance only if byte 0 received leftover bits; otherwise the whole-byte loop
				// fills byte 0.
				if (Length % 8 > 0)
				{
					j++;
				}
				while (j < Len)
				{
					FieldData[j] = (byte) ((Data[DataPtr] << 7) + (Data[DataPtr + 1] << 6) + (Data[DataPtr + 2] << 5) + (Data[DataPtr + 3] << 4) + (Data[DataPtr + 4] << 3) + (Data[DataPtr + 5] << 2) + (Data[DataPtr + 6] << 1) + Data[DataPtr + 7]);
					DataPtr += 8;
					j++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, DataLeft, ret);
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Length is computed before the conditions are checked, so it changes even when the field
		/// is then rejected; failed conditions leave DataPtr where it was.
		/// </summary>
		private bool ExecutePre(ref byte[] Data, ref byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, ref long DataLeft)
		{
			Length = ExecuteLength(DataLeft, DataPtr);
			if (!ExecuteConditions(DataLeft))
			{
				DataValid = false;
				return false;
			}
			if (DataLeft < Length)
			{
				if (ignoreBufferUnderrun)
				{
					// Pads the buffer with zero bits up to DataPtr + Length. Data and mask are
					// ref, so the caller reads the padded copies.
					byte[] Data2 = new byte[DataPtr + Length];
					Data.CopyTo(Data2, 0);
					Data = Data2;
					
					byte[] mask2 = new byte[DataPtr + Length];
					// Padding positions get mask 1, and without an incoming mask, real positions
					// get 0. Example: DataPtr 4, DataLeft 2, Length 5: indices 0 to 5 are 0 and
					// indices 6 to 8 are 1.
					for (int i = 0; i < DataPtr + Length; i++)
						mask2[i] = (byte) (mask == null && i < DataPtr + DataLeft ? 0 : 1);
					if (mask != null)
						mask.CopyTo(mask2, 0);
					mask = mask2;
				}
				else
				{
					// Without padding, DataPtr is pushed ahead by the whole buffer length, which
					// leaves it at or past the end so later fields see no data left.
					DataPtr += (uint)Data.Length;
					return false;
				}
			}
			return true;
		}
		private bool ExecutePost(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun, long DataLeft, bool ret)
		{
			// Mask is taken from the Length entries just consumed, ending at DataPtr, so it must
			// be copied before ExecuteActions can move DataPtr.
			bool masked = false;
			if (mask != null)
			{
				Mask = new byte[Length];
				Array.Copy(mask, (long) DataPtr - Length, Mask, 0, Length);
				for (int i = 0; i < Length; i++)
					masked = masked || (Mask[i] != 0);
			}
			else
			{
				Mask = null;
			}
			// Set before the hooks run; the return value reflects DataValid as it stands after
			// them.
			DataValid = true;
			ExecuteActions(Data, ref DataPtr, DataLeft);
			Error = "";
			// The check runs only when none of the field's bits is masked, so padded or masked
			// data keeps Error empty.
			if (!masked)
			{
				Error = ExecuteCheck(DataLeft);
			}
			ValueID = ExecuteValue(ref Error, masked);
			// True only when the caller passed ret as true, at least one bit was masked, and
			// DataValid is still set.
			return ret && masked != false && DataValid ? true : false;
		}
		
		/// <summary>
		/// Writes nothing for an invalid field. Record: a 2-byte store ID (negated when Error is
		/// set, followed by a 2-byte ASCII length and the text), a 4-byte Length, a 4-byte mask
		/// length (zero without a mask) plus the mask, the first numBytes bytes of FieldData, and a
		/// 2-byte ValueID. Only two bytes of each 4-byte encoding are written for the ID and error
		/// length.
		/// </summary>
		public void SaveGeneric(System.IO.Stream PacketWriter, int storeID, int FieldData, int numBytes)
		{
			if (DataValid)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(-storeID), 0, 2);
					 byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(System.BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
					PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
				}
				else
				{
					PacketWriter.Write(System.BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(Length), 0, 4);
				if (Mask != null)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(Mask.Length), 0, 4);
					PacketWriter.Write(Mask, 0, Mask.Length);
				}
				else
				{
					PacketWriter.Write(new byte[4], 0, 4);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(FieldData), 0, numBytes);
				PacketWriter.Write(System.BitConverter.GetBytes((int) ValueID), 0, 2);
			}
		}
		/// <summary>
		/// Same layout as the int overload; the uint is cast to int, keeping its bit pattern.
		/// </summary>
		public void SaveGeneric(System.IO.Stream PacketWriter, int storeID, uint FieldData, int numBytes)
		{
			if (DataValid)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(-storeID), 0, 2);
					 byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(System.BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
					PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
				}
				else
				{
					PacketWriter.Write(System.BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(Length), 0, 4);
				if (Mask != null)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(Mask.Length), 0, 4);
					PacketWriter.Write(Mask, 0, Mask.Length);
				}
				else
				{
					PacketWriter.Write(new byte[4], 0, 4);
				}
				PacketWriter.Write(System.BitConverter.GetBytes((int) FieldData), 0, numBytes);
				PacketWriter.Write(System.BitConverter.GetBytes((int) ValueID), 0, 2);
			}
		}
		/// <summary>
		/// Same layout with all 8 bytes of the value.
		/// </summary>
		public void SaveGeneric(System.IO.Stream PacketWriter, int storeID, long FieldData)
		{
			if (DataValid)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(-storeID), 0, 2);
					 byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(System.BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
					PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
				}
				else
				{
					PacketWriter.Write(System.BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(Length), 0, 4);
				if (Mask != null)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(Mask.Length), 0, 4);
					PacketWriter.Write(Mask, 0, Mask.Length);
				}
				else
				{
					PacketWriter.Write(new byte[4], 0, 4);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(FieldData), 0, 8);
				PacketWriter.Write(System.BitConverter.GetBytes((int) ValueID), 0, 2);
			}
		}
		public void SaveGeneric(System.IO.Stream PacketWriter, int storeID, ulong FieldData)
		{
			if (DataValid)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(-storeID), 0, 2);
					 byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(System.BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
					PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
				}
				else
				{
					PacketWriter.Write(System.BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(Length), 0, 4);
				if (Mask != null)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(Mask.Length), 0, 4);
					PacketWriter.Write(Mask, 0, Mask.Length);
				}
				else
				{
					PacketWriter.Write(new byte[4], 0, 4);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(FieldData), 0, 8);
				PacketWriter.Write(System.BitConverter.GetBytes((int) ValueID), 0, 2);
			}
		}
		/// <summary>
		/// Same layout with the whole array as the value; LoadGeneric reads back ceil(Length/8)
		/// bytes, the size ExecuteMain produces.
		/// </summary>
		public void SaveGeneric(System.IO.Stream PacketWriter, int storeID, byte[] FieldData)
		{
			if (DataValid)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(-storeID), 0, 2);
					 byte[] ErrorBytes = System.Text.Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(System.BitConverter.GetBytes(ErrorBytes.Length), 0, 2);
					PacketWriter.Write(ErrorBytes, 0, ErrorBytes.Length);
				}
				else
				{
					PacketWriter.Write(System.BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(System.BitConverter.GetBytes(Length), 0, 4);
				if (Mask != null)
				{
					PacketWriter.Write(System.BitConverter.GetBytes(Mask.Length), 0, 4);
					PacketWriter.Write(Mask, 0, Mask.Length);
				}
				else
				{
					PacketWriter.Write(new byte[4], 0, 4);
				}
				PacketWriter.Write(FieldData, 0, FieldData.Length);
				PacketWriter.Write(System.BitConverter.GetBytes((int) ValueID), 0, 2);
			}
		}
		
		/// <summary>
		/// Throws InvalidDataException for negative lengths, and on seekable streams for lengths
		/// beyond the remaining bytes, before a buffer of that size is allocated.
		/// </summary>
		private static int CheckedLength(System.IO.Stream stream, long length)
		{
			if (length < 0 || (stream.CanSeek && length > stream.Length - stream.Position))
			{
				throw new System.IO.InvalidDataException();
			}
			return (int) length;
		}
		/// <summary>
		/// Acts only when Type, the header already read, matches storeID in either sign; a negative
		/// Type means error text follows. Reads the rest in SaveGeneric's order, then reads ValueID
		/// together with the next record's header into Type. Returns false and reads nothing on
		/// mismatch.
		/// </summary>
		public bool LoadGeneric(System.IO.Stream PacketReader, ref System.Int16 Type, System.Int16 storeID, ref int FieldData, int numBytes)
		{
			if (System.Math.Abs(Type) == storeID)
			{
				 byte[] lenBytes;
				if (Type < 0)
				{
					lenBytes = new byte[2];
					PacketReader.Read(lenBytes, 0, 2);
					 int len = CheckedLength(PacketReader, System.BitConverter.ToInt16(lenBytes, 0));
					lenBytes = new byte[len];
					PacketReader.Read(lenBytes, 0, len);
					Error = System.Text.Encoding.ASCII.GetString(lenBytes);
				}
				else
				{
					Error = "";
				}
				lenBytes = new byte[8];
				PacketReader.Read(lenBytes, 0, 8);
				 
				Length = System.BitConverter.ToInt32(lenBytes, 0);
				 int maskLength = CheckedLength(PacketReader, System.BitConverter.ToInt32(lenBytes, 4));
				if (maskLength == 0)
				{
					Mask = null;
				}
				else
				{
					Mask = new byte[maskLength];
					PacketReader.Read(Mask, 0, maskLength);
				}
				lenBytes = new byte[4];
				// The fresh 4-byte buffer leaves bytes beyond numBytes zero. Example: numBytes 2
				// with bytes 0x34 0x12 gives 0x1234 on a little-endian machine.
				PacketReader.Read(lenBytes, 0, numBytes);
				FieldData = System.BitConverter.ToInt32(lenBytes, 0);
				// Reuses the buffer: bytes 0 and 1 are ValueID, and bytes 2 and 3 are the next
				// record's header.
				PacketReader.Read(lenBytes, 0, 4);
				ValueID = System.BitConverter.ToUInt16(lenBytes, 0);
				Type = System.BitConverter.ToInt16(lenBytes, 2);
				DataValid = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same as the int overload, decoding the value as uint.
		/// </summary>
		public bool LoadGeneric(System.IO.Stream PacketReader, ref System.Int16 Type, System.Int16 storeID, ref uint FieldData, int numBytes)
		{
			if (System.Math.Abs(Type) == storeID)
			{
				 byte[] lenBytes;
				if (Type < 0)
				{
					lenBytes = new byte[2];
					PacketReader.Read(lenBytes, 0, 2);
					 int len = CheckedLength(PacketReader, System.BitConverter.ToInt16(lenBytes, 0));
					lenBytes = new byte[len];
					PacketReader.Read(lenBytes, 0, len);
					Error = System.Text.Encoding.ASCII.GetString(lenBytes);
				}
				else
				{
					Error = "";
				}
				lenBytes = new byte[8];
				PacketReader.Read(lenBytes, 0, 8);
				 
				Length = System.BitConverter.ToInt32(lenBytes, 0);
				 int maskLength = CheckedLength(PacketReader, System.BitConverter.ToInt32(lenBytes, 4));
				if (maskLength == 0)
				{
					Mask = null;
				}
				else
				{
					Mask = new byte[maskLength];
					PacketReader.Read(Mask, 0, maskLength);
				}
				lenBytes = new byte[4];
				PacketReader.Read(lenBytes, 0, numBytes);
				FieldData = System.BitConverter.ToUInt32(lenBytes, 0);
				PacketReader.Read(lenBytes, 0, 4);
				ValueID = System.BitConverter.ToUInt16(lenBytes, 0);
				Type = System.BitConverter.ToInt16(lenBytes, 2);
				DataValid = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same record with an 8-byte value; the 12-byte buffer takes the value, ValueID and next
		/// header in one read.
		/// </summary>
		public bool LoadGeneric(System.IO.Stream PacketReader, ref System.Int16 Type, System.Int16 storeID, ref long FieldData)
		{
			if (System.Math.Abs(Type) == storeID)
			{
				 byte[] lenBytes;
				if (Type < 0)
				{
					lenBytes = new byte[2];
					PacketReader.Read(lenBytes, 0, 2);
					 int len = CheckedLength(PacketReader, System.BitConverter.ToInt16(lenBytes, 0));
					lenBytes = new byte[len];
					PacketReader.Read(lenBytes, 0, len);
					Error = System.Text.Encoding.ASCII.GetString(lenBytes);
				}
				else
				{
					Error = "";
				}
				lenBytes = new byte[12];
				PacketReader.Read(lenBytes, 0, 8);
				 
				Length = System.BitConverter.ToInt32(lenBytes, 0);
				 int maskLength = CheckedLength(PacketReader, System.BitConverter.ToInt32(lenBytes, 4));
				if (maskLength == 0)
				{
					Mask = null;
				}
				else
				{
					Mask = new byte[maskLength];
					PacketReader.Read(Mask, 0, maskLength);
				}
				PacketReader.Read(lenBytes, 0, 12);
				FieldData = System.BitConverter.ToInt64(lenBytes, 0);
				ValueID = System.BitConverter.ToUInt16(lenBytes, 8);
				Type = System.BitConverter.ToInt16(lenBytes, 10);
				DataValid = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Same as the long overload, decoding the value as ulong.
		/// </summary>
		public bool LoadGeneric(System.IO.Stream PacketReader, ref System.Int16 Type, System.Int16 storeID, ref ulong FieldData)
		{
			if (System.Math.Abs(Type) == storeID)
			{
				 byte[] lenBytes;
				if (Type < 0)
				{
					lenBytes = new byte[2];
					PacketReader.Read(lenBytes, 0, 2);
					 int len = CheckedLength(PacketReader, System.BitConverter.ToInt16(lenBytes, 0));
					lenBytes = new byte[len];
					PacketReader.Read(lenBytes, 0, len);
					Error = System.Text.Encoding.ASCII.GetString(lenBytes);
				}
				else
				{
					Error = "";
				}
				lenBytes = new byte[12];
				PacketReader.Read(lenBytes, 0, 8);
				 
				Length = System.BitConverter.ToInt32(lenBytes, 0);
				 int maskLength = CheckedLength(PacketReader, System.BitConverter.ToInt32(lenBytes, 4));
				if (maskLength == 0)
				{
					Mask = null;
				}
				else
				{
					Mask = new byte[maskLength];
					PacketReader.Read(Mask, 0, maskLength);
				}
				PacketReader.Read(lenBytes, 0, 12);
				FieldData = System.BitConverter.ToUInt64(lenBytes, 0);
				ValueID = System.BitConverter.ToUInt16(lenBytes, 8);
				Type = System.BitConverter.ToInt16(lenBytes, 10);
				DataValid = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		public bool LoadGeneric(System.IO.Stream PacketReader, ref System.Int16 Type, System.Int16 storeID, ref byte[] FieldData)
		{
			if (System.Math.Abs(Type) == storeID)
			{
				 byte[] lenBytes;
				if (Type < 0)
				{
					lenBytes = new byte[2];
					PacketReader.Read(lenBytes, 0, 2);
					 int len = CheckedLength(PacketReader, System.BitConverter.ToInt16(lenBytes, 0));
					lenBytes = new byte[len];
					PacketReader.Read(lenBytes, 0, len);
					Error = System.Text.Encoding.ASCII.GetString(lenBytes);
				}
				else
				{
					Error = "";
				}
				lenBytes = new byte[8];
				PacketReader.Read(lenBytes, 0, 8);
				Length = System.BitConverter.ToInt32(lenBytes, 0);
				 int maskLength = CheckedLength(PacketReader, System.BitConverter.ToInt32(lenBytes, 4));
				if (maskLength == 0)
				{
					Mask = null;
				}
				else
				{
					Mask = new byte[maskLength];
					PacketReader.Read(Mask, 0, maskLength);
				}
				// The value size comes from the loaded Length: ceil(Length/8) bytes, so Length 12
				// reads 2 bytes.
				FieldData = new byte[CheckedLength(PacketReader, (long) System.Math.Ceiling(Length / (double) 8))];
				PacketReader.Read(FieldData, 0, FieldData.Length);
				// Only the first four bytes of the 8-byte buffer are refilled: ValueID, then the
				// next header.
				PacketReader.Read(lenBytes, 0, 4);
				ValueID = System.BitConverter.ToUInt16(lenBytes, 0);
				Type = System.BitConverter.ToInt16(lenBytes, 2);
				DataValid = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public override void Reset()
		{
			// Only invalidates; Length, Mask, Error and the decoded value stay until the next
			// decode or load.
			DataValid = false;
		}
		public override ProtocolInterface.DisplayTypes DisplayFormat
		{
			get
			{
				return displayType;
			}
			set
			{
				displayType = value;
			}
		}
		/// <summary>
		/// When valid, overwrites the first j entries of the stored Mask with the given mask;
		/// otherwise returns false and changes nothing.
		/// </summary>
		public bool SetValueGeneric(byte[] mask, int j)
		{
			if (!DataValid)
			{
				return false;
			}
			Array.Copy(mask, 0, Mask, 0, j);
			return true;
		}
		public override bool IsValid
		{
			get
			{
				return DataValid;
			}
		}
		/// <summary>
		/// Matches by ID, or through the ulong.MaxValue wildcard as the next valid field after an
		/// earlier match. After SetValue, the first Length entries are removed from value and mask,
		/// and fieldID becomes the wildcard. Example: Length 3 with 8 value entries leaves 5 for
		/// the next field; 3 or fewer leaves both arrays empty.
		/// </summary>
		public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
		{
			if (DataValid && (fieldID == ID || fieldID == ulong.MaxValue) && value.Length > 0)
			{
				SetValue(value, mask);
				fieldID = ulong.MaxValue;
				if (Length < value.Length)
				{
					 byte[] newValue = new byte[value.Length - Length];
					Array.Copy(value, Length, newValue, 0, value.Length - Length);
					value = newValue;				
					
					 byte[] newMask = new byte[mask.Length - Length];
					Array.Copy(mask, Length, newMask, 0, mask.Length - Length);
					mask = newMask;
				}
				else
				{
					value = new byte[0];
					mask = new byte[0];
				}
			}
		}
	}
	/// <summary>
	/// Multi-valued hashtable: each key maps to an object[] of every value added under it, in
	/// insertion order.
	/// </summary>
	public class ObjectHashTable : System.Collections.Hashtable
	{
		/// <summary>
		/// Hides the base indexer. A missing key yields a new empty array instead of null, and with
		/// no setter, values enter only through Add.
		/// </summary>
		public new object[] this[object i]
		{
			get
			{
				if (ContainsKey(i))
				{
					return ((object[]) (base[i]));
				}
				else
				{
					return new object[0];
				}
			}
		}
		/// <summary>
		/// Instead of rejecting a duplicate key, appends v by copying the existing array into one a
		/// slot longer, so each add costs time proportional to that key's current count.
		/// </summary>
		public override void Add(object i, object v)
		{
			object[] newList;
			if (ContainsKey(i))
			{
				newList = new object[((object[]) (base[i])).Length + 1];
				((object[]) (base[i])).CopyTo(newList, 0);
			}
			else
			{
				newList = new object[1];
			}
			newList[newList.Length - 1] = v;
			base[i] = newList;
		}
	}
}
