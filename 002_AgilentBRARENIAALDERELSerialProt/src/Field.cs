/*
 * Decodes fixed-length bit fields from a bit stream held one bit per byte, and stores or restores
 * the decoded result in a binary decode header. Execution runs through one of the ExecuteMain
 * overloads. ExecutePre sizes the field and checks its conditions, the overload packs Length bits
 * into the chosen value type, and ExecutePost copies the matching slice of the mask and runs the
 * subclass's action, check and value hooks. The state those steps leave in Length, Mask, Error,
 * ValueID and DataValid is what SaveGeneric writes and LoadGeneric reads back. DataValid also
 * gates GetNextID, SetField and SetValueGeneric.
 */
using System;
using System.IO;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The fields is specialized class that is used for fixed sized bit-fields. The HRange values are limited to 64 bits.
	/// </summary>
	public abstract class Field : Element
	{
		/// <summary>
		/// Number of bits the field occupies, set by ExecuteLength on each execution or read back
		/// by LoadGeneric; it sizes the mask copy and how much of a value SetField consumes.
		/// </summary>
		protected int Length = 0;
		/// <summary>
		/// Check message from ExecuteCheck or ExecuteValue; a non-empty text makes SaveGeneric
		/// negate the store ID and append the text.
		/// </summary>
		protected string Error = "";
		/// <summary>
		/// Set true only after ExecutePost or LoadGeneric, and cleared when conditions fail or on
		/// Reset; while false, saving writes nothing and GetNextID and SetField skip the field.
		/// </summary>
		protected bool DataValid = false;
		/// <summary>
		/// Result of ExecuteValue, saved and loaded as two bytes; 0xFFFF is also the hook's default
		/// return.
		/// </summary>
		protected ushort ValueID = 0xFFFF;
		/// <summary>
		/// Copy of the mask entries covering this field, one per bit, or null when execution had no
		/// mask or the loaded header stored a zero mask length.
		/// </summary>
		protected byte[] Mask;
		private ProtocolInterface.DisplayTypes displayType;
		public override string ErrorMsg { get { return Error; } }


		public Field(Variables theVariables) : base(theVariables) { }

		/// <summary>
		/// Hook deciding whether the field is present at all; the base returns false, so a subclass
		/// that does not override it never becomes valid.
		/// </summary>
		protected virtual bool ExecuteConditions(int DataLeft)
		{
			return false;
		}

		protected virtual void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft) {	}

		protected virtual string ExecuteCheck(int DataLeft) { return ""; }

		/// <summary>
		/// Hook returning the field width in bits; it receives the remaining bit count and the
		/// position, so a width can depend on the stream.
		/// </summary>
		protected virtual int ExecuteLength(int DataLeft, int DataPtr) { return 0; }

		protected virtual ushort ExecuteValue(ref string Error, bool DisableCheck) { return 0xFFFF; }

		#region Default Implementation of overriden functions

		/// <summary>
		/// ulong.MaxValue in ID asks for the first valid element. A matching ID is replaced by
		/// ulong.MaxValue so that the next valid element reached by the caller's traversal returns
		/// its own ID, as Group.GetNextID does over its children. With fields A and B both valid
		/// and ID = A.ID, A turns ID into MaxValue and returns MaxValue, then B returns B.ID.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			if ((ID == ulong.MaxValue) && (DataValid == true))
				return (ulong)this.ID;
			if ((ID == (ulong)this.ID) && (DataValid == true))
				ID = ulong.MaxValue;

			return ulong.MaxValue;
		}

		protected bool ExecuteMain(ref int FieldData, byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			// Bits still available from the current position, passed to every hook.
			int len = (Data.Length - DataPtr);
			if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref len))
			{
				FieldData = 0;
				// Bits are packed most significant first, e.g. Length 3 over 1,0,1 gives 5.
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, len, ret);
			}
			return false;
		}

		protected bool ExecuteMain(ref uint uFieldData, byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			int len = (Data.Length - DataPtr);
			if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref len))
			{
				int FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				uFieldData = (uint)FieldData;
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, len, ret);
			}
			return false;
		}


		protected bool ExecuteMain(ref long FieldData, byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			int len = (Data.Length - DataPtr);
			if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref len))
			{
				FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, len, ret);
			}
			return false;
		}

		protected bool ExecuteMain(ref ulong FieldData, byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			int len = (Data.Length - DataPtr);
			if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref len))
			{
				FieldData = 0;
				for (int i = 0; i < Length; i++)
				{
					FieldData = (FieldData << 1) + Data[DataPtr];
					DataPtr++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, len, ret);
			}
			return false;
		}

		protected bool ExecuteMain(ref byte[] FieldData, byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, bool ret)
		{
			int len = (Data.Length - DataPtr);
			if (ExecutePre(ref Data, ref mask, ref DataPtr, ignoreBufferUnderrun, ref len))
			{
				// One output byte per started group of eight bits. The Length % 8 leading bits
				// fill the first byte right-aligned, and each later byte takes eight bits, most
				// significant first. For Length 12, FieldData has 2 bytes: the first 4 bits become
				// the low nibble of byte 0 and the next 8 bits form byte 1.
				int FieldLength = (int)Math.Ceiling((double)Length / 8);
				FieldData = new byte[FieldLength];
				int i = 0;
				for (int rest = 0; rest < (Length % 8); rest++)
				{
					FieldData[i] <<= 1;
					FieldData[i] += Data[DataPtr];
					DataPtr++;
				}
				// The index moves on only if a partial leading byte was filled; with Length a
				// multiple of 8, every byte comes from the loop below.
				if ((Length % 8) > 0) i++;
				while (i < FieldLength)
				{
					FieldData[i] = (byte)((Data[DataPtr] << 7) + (Data[DataPtr + 1] << 6) + (Data[DataPtr + 2] << 5) + (Data[DataPtr + 3] << 4) + (Data[DataPtr + 4] << 3) + (Data[DataPtr + 5] << 2) + (Data[DataPtr + 6] << 1) + Data[DataPtr + 7]);
					DataPtr += 8;
					i++;
				}
				return ExecutePost(Data, mask, ref DataPtr, ignoreBufferUnderrun, len, ret);
			}
			return false;
		}

		private bool ExecutePre(ref byte[] Data, ref byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, ref int DataLeft)
		{
			// The width is fixed before the condition check, so ExecuteConditions and the underrun
			// test both see the current Length.
			Length = ExecuteLength(DataLeft, DataPtr);
			if (ExecuteConditions(DataLeft) == false)
			{
				// A field whose conditions fail is marked invalid, so it is neither saved nor
				// found by GetNextID or SetField.
				DataValid = false;
				return false;
			}
			// With too few bits left, the pointer is pushed past the end of the buffer, the field
			// is not read, and DataValid stays as it was.
			if (DataLeft < Length)
			{
				DataPtr += Data.Length;
				return false;
			}
			return true;
		}

		private bool ExecutePost(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun, int DataLeft, bool ret)
		{
			// Becomes true when any mask entry under this field is nonzero.
			bool realValidMask = false;
            if (mask != null)
            {
				Mask = new byte[Length];
				// DataPtr already sits after the field, so the copied slice starts Length entries
				// back and lines up bit for bit with the data just read.
				Array.Copy(mask, DataPtr - Length, Mask, 0, Length);
				for (int i = 0; i < Length; i++)
				{
					realValidMask |= (Mask[i] != 0);
				}
            }
            else
            {
                Mask = null;
            }
			// ExecuteActions runs with DataValid already true.
			DataValid = true;
			ExecuteActions(Data, ref DataPtr, DataLeft);
			Error = "";
			// ExecuteCheck runs only when every mask entry is zero. ExecuteValue receives the mask
			// flag as its DisableCheck argument and may still change Error.
			if (!realValidMask)
			{
				Error = ExecuteCheck(DataLeft);
			}
			ValueID = ExecuteValue(ref Error, realValidMask);
            // True only when the caller's ret is true, some mask entry was nonzero, and DataValid
            // is still true after the hooks.
            return (ret && realValidMask && DataValid);
        }
        #endregion

		/// <summary>
		/// Writes one record, all in BitConverter's machine byte order. It starts with the store ID
		/// in two bytes; when Error is set this is the low two bytes of -storeID, followed by a
		/// two-byte text length and the ASCII text. Then come the four-byte Length, a four-byte
		/// mask length with the mask bytes (or four zero bytes), numBytes bytes of the value, and a
		/// two-byte ValueID. Nothing is written for an invalid field.
		/// </summary>
		public void SaveGeneric(Stream PacketWriter, int storeID, int FieldData, int numBytes)
		{
			if (DataValid == true)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
					byte[] tmp = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
					PacketWriter.Write(tmp, 0, tmp.Length);
				}
				else
				{
					PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);

                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                {
                    PacketWriter.Write(new byte[4], 0, 4);
                }
			    PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, numBytes);
				PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
			}
		}

		/// <summary>
		/// Same record layout as the int overload, with the value written from its int bit pattern.
		/// </summary>
		public void SaveGeneric(Stream PacketWriter, int storeID, uint FieldData, int numBytes)
		{
			if (DataValid == true)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
					byte[] tmp = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
					PacketWriter.Write(tmp, 0, tmp.Length);
				}
				else
				{
					PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);

                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                {
                    PacketWriter.Write(new byte[4], 0, 4);
                }
				PacketWriter.Write(BitConverter.GetBytes((int)FieldData), 0, numBytes);
				PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
			}
		}

		/// <summary>
		/// Same layout, with the value always written as eight bytes.
		/// </summary>
		public void SaveGeneric(Stream PacketWriter, int storeID, long FieldData)
		{
			if (DataValid == true)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
					byte[] tmp = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
					PacketWriter.Write(tmp, 0, tmp.Length);
				}
				else
				{
					PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);

                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                {
                    PacketWriter.Write(new byte[4], 0, 4);
                }
                PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, 8);
				PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
			}
		}

		public void SaveGeneric(Stream PacketWriter, int storeID, ulong FieldData)
		{
			if (DataValid == true)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
					byte[] tmp = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
					PacketWriter.Write(tmp, 0, tmp.Length);
				}
				else
				{
					PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);

                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                {
                    PacketWriter.Write(new byte[4], 0, 4);
                }
                PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, 8);
				PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
			}
		}

		/// <summary>
		/// Same layout, with the packed bytes written as they are; their count is not stored and is
		/// recomputed from Length on load.
		/// </summary>
		public void SaveGeneric(Stream PacketWriter, int storeID, byte[] FieldData)
		{
			if (DataValid == true)
			{
				if (Error.Length > 0)
				{
					PacketWriter.Write(BitConverter.GetBytes(-storeID), 0, 2);
					byte[] tmp = Encoding.ASCII.GetBytes(Error);
					PacketWriter.Write(BitConverter.GetBytes(tmp.Length), 0, 2);
					PacketWriter.Write(tmp, 0, tmp.Length);
				}
				else
				{
					PacketWriter.Write(BitConverter.GetBytes(storeID), 0, 2);
				}
				PacketWriter.Write(BitConverter.GetBytes(Length), 0, 4);

                if (Mask != null)
                {
                    PacketWriter.Write(BitConverter.GetBytes(Mask.Length), 0, 4);
                    PacketWriter.Write(Mask, 0, Mask.Length);
                }
                else
                {
                    PacketWriter.Write(new byte[4], 0, 4);
                }
				PacketWriter.Write(FieldData, 0, FieldData.Length);
				PacketWriter.Write(BitConverter.GetBytes((int)ValueID), 0, 2);
			}
		}

		/// <summary>
		/// Reads len bytes after rejecting, with InvalidDataException, a negative length or, on a
		/// seekable stream, one longer than what remains.
		/// </summary>
		private static byte[] ReadBlock(Stream reader, int len)
		{
			if (len < 0 || (reader.CanSeek && len > reader.Length - reader.Position))
				throw new InvalidDataException("Invalid block length in decode header.");
			byte[] block = new byte[len];
			reader.Read(block, 0, len);
			return block;
		}

		/// <summary>
		/// Reads the record written by SaveGeneric when Math.Abs(Type) equals storeID; a negative
		/// Type means error text follows. Type arrives holding this record's leading ID and leaves
		/// holding the two bytes after ValueID, which are the next record's ID. Consecutive calls
		/// therefore walk the header record by record.
		/// </summary>
		public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref int FieldData, int numBytes)
		{
			if (Math.Abs(Type) != storeID)
				return false;

			byte[] buffer;
			int len;
			if (Type < 0)
			{
				buffer = new byte[2];
				PacketReader.Read(buffer, 0, 2);
				len = BitConverter.ToInt16(buffer, 0);
				buffer = ReadBlock(PacketReader, len);
				Error = Encoding.ASCII.GetString(buffer);
			}
			else
			{
				Error = "";
			}
			// Length and mask length are read together as two four-byte values.
			buffer = new byte[8];
			PacketReader.Read(buffer, 0, 8);
			Length = BitConverter.ToInt32(buffer, 0);
			len = BitConverter.ToInt32(buffer, 4);
			// A zero mask length restores a null Mask, matching the four zero bytes SaveGeneric
			// writes when there is no mask.
			if (len == 0)
			{
				Mask = null;
			}
			else
			{
				Mask = ReadBlock(PacketReader, len);
			}
			buffer = new byte[4];
			// numBytes bytes go into a fresh four-byte buffer, so any bytes not read stay zero
			// before conversion.
			PacketReader.Read(buffer, 0, numBytes);
			FieldData = BitConverter.ToInt32(buffer, 0);
			// The same buffer then takes ValueID and the next record's ID.
			PacketReader.Read(buffer, 0, 4);
			ValueID = BitConverter.ToUInt16(buffer, 0);
			Type = BitConverter.ToInt16(buffer, 2);
			DataValid = true;
			return true;
		}

		public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref uint FieldData, int numBytes)
		{
			if (Math.Abs(Type) != storeID)
				return false;

			byte[] buffer;
			int len;
			if (Type < 0)
			{
				buffer = new byte[2];
				PacketReader.Read(buffer, 0, 2);
				len = BitConverter.ToInt16(buffer, 0);
				buffer = ReadBlock(PacketReader, len);
				Error = Encoding.ASCII.GetString(buffer);
			}
			else
			{
				Error = "";
			}
			buffer = new byte[8];
			PacketReader.Read(buffer, 0, 8);
			Length = BitConverter.ToInt32(buffer, 0);
			len = BitConverter.ToInt32(buffer, 4);
			if (len == 0)
			{
				Mask = null;
			}
			else
			{
				Mask = ReadBlock(PacketReader, len);
			}
			buffer = new byte[4];
			PacketReader.Read(buffer, 0, numBytes);
			FieldData = BitConverter.ToUInt32(buffer, 0);
			PacketReader.Read(buffer, 0, 4);
			ValueID = BitConverter.ToUInt16(buffer, 0);
			Type = BitConverter.ToInt16(buffer, 2);
			DataValid = true;
			return true;
		}

		public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref long FieldData)
		{
			if (Math.Abs(Type) != storeID)
				return false;

			byte[] buffer;
			int len;
			if (Type < 0)
			{
				buffer = new byte[2];
				PacketReader.Read(buffer, 0, 2);
				len = BitConverter.ToInt16(buffer, 0);
				buffer = ReadBlock(PacketReader, len);
				Error = Encoding.ASCII.GetString(buffer);
			}
			else
			{
				Error = "";
			}
			// Twelve bytes hold the eight-byte value, the two-byte ValueID and the next record's
			// two-byte ID, so one read covers all three.
			buffer = new byte[4 + 8];
			PacketReader.Read(buffer, 0, 8);
			Length = BitConverter.ToInt32(buffer, 0);
			len = BitConverter.ToInt32(buffer, 4);
			if (len == 0)
			{
				Mask = null;
			}
			else
			{
				Mask = ReadBlock(PacketReader, len);
			}
			PacketReader.Read(buffer, 0, 12);
			FieldData = BitConverter.ToInt64(buffer, 0);
			ValueID = BitConverter.ToUInt16(buffer, 8);
			Type = BitConverter.ToInt16(buffer, 10);
			DataValid = true;
			return true;
		}

		public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref ulong FieldData)
		{
			if (Math.Abs(Type) != storeID)
				return false;

			byte[] buffer;
			int len;
			if (Type < 0)
			{
				buffer = new byte[2];
				PacketReader.Read(buffer, 0, 2);
				len = BitConverter.ToInt16(buffer, 0);
				buffer = ReadBlock(PacketReader, len);
				Error = Encoding.ASCII.GetString(buffer);
			}
			else
			{
				Error = "";
			}
			buffer = new byte[4 + 8];
			PacketReader.Read(buffer, 0, 8);
			Length = BitConverter.ToInt32(buffer, 0);
			len = BitConverter.ToInt32(buffer, 4);
			if (len == 0)
			{
				Mask = null;
			}
			else
			{
				Mask = ReadBlock(PacketReader, len);
			}
			PacketReader.Read(buffer, 0, 12);
			FieldData = BitConverter.ToUInt64(buffer, 0);
			ValueID = BitConverter.ToUInt16(buffer, 8);
			Type = BitConverter.ToInt16(buffer, 10);
			DataValid = true;
			return true;
		}

		public bool LoadGeneric(Stream PacketReader, ref short Type, short storeID, ref byte[] FieldData)
		{
			if (Math.Abs(Type) != storeID)
				return false;

			byte[] buffer;
			int len;
			if (Type < 0)
			{
				buffer = new byte[2];
				PacketReader.Read(buffer, 0, 2);
				len = BitConverter.ToInt16(buffer, 0);
				buffer = ReadBlock(PacketReader, len);
				Error = Encoding.ASCII.GetString(buffer);
			}
			else
			{
				Error = "";
			}
			buffer = new byte[8];
			PacketReader.Read(buffer, 0, 8);
			Length = BitConverter.ToInt32(buffer, 0);
			len = BitConverter.ToInt32(buffer, 4);
			if (len == 0)
			{
				Mask = null;
			}
			else
			{
				Mask = ReadBlock(PacketReader, len);
			}
			// The packed value size follows from Length; e.g. 12 bits are read as 2 bytes.
			FieldData = ReadBlock(PacketReader, (int)Math.Ceiling((double)Length / 8));
			PacketReader.Read(buffer, 0, 4);
			ValueID = BitConverter.ToUInt16(buffer, 0);
			Type = BitConverter.ToInt16(buffer, 2);
			DataValid = true;
			return true;
		}

		/// <summary>
		/// Only validity is cleared; Length, Mask and Error keep their last values until the next
		/// execution or load.
		/// </summary>
		public override void Reset()
		{
			DataValid = false;
		}

		/// <summary>
		/// Any nonzero mask byte forces ASCII display; otherwise the format last assigned is
		/// returned.
		/// </summary>
		public override ProtocolInterface.DisplayTypes DisplayFormat
		{
			get 
			{
                if (Mask != null)
                {
                    for (int i = 0; i < Mask.Length; i++)
                    {
                        if (Mask[i] > 0) return ProtocolInterface.DisplayTypes.ASCII;
                    }
                }
                return displayType;
			}
			set 
			{
				displayType = value;
			}
		}
        /// <summary>
        /// Copies the first j entries of mask into the stored Mask. Returns false without change
        /// for an invalid field, and true even when there is no Mask to update.
        /// </summary>
        public bool SetValueGeneric(byte[] mask, int j)
        {
            if (DataValid == false) return false;
            if (Mask != null)
            {
                Array.Copy(mask, 0, Mask, 0, j);
            }
            return true;
        }

        /// <summary>
        /// This property is called to determine whether an element is currently valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return DataValid;
            }
        }

        /// <summary>
        /// This function makes sure that the value is changed only once per id. It also knows
		///whether a field has been executed successfully.
        /// </summary>
        /// <param name="fieldID">The ID of the element which needs to be changed.</param>
        /// <param name="value">The value to which the element needs to be changed. It is called whether the ID is matching or not.</param>
        /// <param name="mask">The value mask to which the element needs to be changed. It is called whether the ID is matching or not.</param>
        public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
        {
            // Only a valid field takes part. A matching ID, or the ulong.MaxValue wildcard, lets
            // it consume the value: SetValue gets the whole arrays, fieldID becomes the wildcard,
            // and the first Length entries are stripped from value and mask so that the following
            // valid fields in the caller's traversal take the rest. With 20 value entries and
            // Length 8, the next field receives 12. A value no longer than Length is emptied,
            // which ends the chain.
            if (DataValid == true)
            {
                if ((fieldID == ID) || (fieldID == ulong.MaxValue))
                {
                    if (value.Length > 0)
                    {
                        SetValue(value,mask);
                        fieldID = ulong.MaxValue;
                        if (Length < value.Length)
                        {
                            byte[] tmp = new byte[value.Length - Length];
                            Array.Copy(value, Length, tmp, 0, value.Length - Length);
                            value = tmp;
    						tmp = new byte[mask.Length - Length];
	    					Array.Copy(mask, Length, tmp, 0, mask.Length - Length);
		    				mask = tmp;
                        }
                        else
                        {
                            value = new byte[0];
							mask = new byte[0];
                        }
                    }
                }
            }
        }
	}
}
