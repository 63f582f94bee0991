/*
 * Decodes a 5-bit field and ORs it, shifted left by 3, into the shared TheVariables.CompID, where
 * the enclosing group reads it after its children have run. Execute passes FieldData by ref to the
 * base ExecuteMain with a length of 5. The value can then be displayed, searched, saved under tag
 * 184, turned into a one-bit-per-byte stream and set back from one. The display, search,
 * bit-stream and SetValue methods do nothing, or return an empty, null, false or INVALID result,
 * while DataValid is false.
 */
using System;
using System.IO;
using System.Resources;
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem0Elem1 : Agilent.BRARENIA.Summit.Protocol.Field
	{
		/// <summary>
		/// The decoded field value; SetValue rebuilds it from one bit per input byte.
		/// </summary>
		protected uint FieldData = (uint)0;

		public Layer0Elem3Elem19Elem0Elem1(Variables theVariables) : base(theVariables)
		{
			this.displayType = ProtocolInterface.DisplayTypes.INTEGER;
		}

		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// This only ORs bits in, so bits already set in CompID stay set. For example,
			// FieldData 21 (10101b) becomes 168 (0xA8), filling bits 3 to 7 and leaving bits 0 to
			// 2 for the function number.
			this.TheVariables.CompID |= (ushort) (this.FieldData << 3);
		}

		protected override bool ExecuteConditions(long DataLeft)
		{
			bool result = true;
			return result;
		}

		protected override string ExecuteCheck(long DataLeft)
		{
			string result = "";
			return result;
		}

		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// 65535 means there is no named value; Search treats a condition ValueID of 65535 as a
			// raw-number compare.
			return ushort.MaxValue;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The field is a fixed 5 bits wide.
			return 5;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(Stream packetWriter)
		{
			// Tag 184 is the same one Load passes to LoadGeneric.
			this.SaveGeneric(packetWriter, 184, this.FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return base.LoadGeneric(packetReader, ref type, 184, ref this.FieldData, 1);
		}

		public override Agilent.BRARENIA.Summit.Protocol.DataTransport GetVisual()
		{
			Agilent.BRARENIA.Summit.Protocol.DataTransport result = new Agilent.BRARENIA.Summit.Protocol.DataTransport();
			// An invalid field yields a transport with only the INVALID type set; the ID and name
			// keep their defaults.
			if (!this.DataValid)
			{
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.INVALID;
			}
			else
			{
				result.ID = 0x75972845000100b5;
				result.Name = "Device Number (Completer)";
				result.Description = "";
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.LEAF;
				result.Error = this.Error;
				result.Value = GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType);
				result.ValueDescription = "";
				result.ChildElems = null;
			}
			return result;
		}

		public override string GetValue()
		{
			if (this.DataValid)
			{
				string v = "";
				// The switch has no cases, so v stays empty and the plain formatted value is
				// returned.
				switch (this.ValueID)
				{
				}
				if (v != "")
				{
					return GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType) + "(" + v + ")";
				}
				else
				{
					return GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType);
				}
			}
			return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (this.DataValid)
			{
				// Formats with the given display type without changing the stored displayType.
				return GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, dt);
			}
			return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation f = new ProtocolInterface.FieldInformation();
			f.FieldType = ProtocolInterface.FieldTypes.INT;
			f.Variability = ProtocolInterface.FieldVariability.LISTED_RANGE;
			long lastMatch = 0;
			// The reported length is at least 5, even if the current Length is smaller.
			f.Length = (ushort) Math.Max((int) this.Length, 5);
			lastMatch++;
			f.MinValue = 0;
			// 2^5 - 1 = 31, the largest 5-bit value.
			f.MaxValue = (ulong) Math.Pow(2, 5) - 1;
			f.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.INTEGER, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
			return f;
		}

		public override void FillElementList(Agilent.BRARENIA.Summit.Protocol.ObjectHashTable ElementList)
		{
			ElementList.Add("Device Number (Completer)", this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!this.DataValid)
			{
				return false;
			}
			if (!(cond.Value is ulong))
			{
				return false;
			}
			// Sign turns the unsigned condition into a signed bound. For example, Value 3 with
			// Sign -1 gives -3, so GT matches any FieldData, including 0.
			long condValue = (long) (ulong) cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EQ:
				{
					// A condition ValueID other than 65535 compares named-value IDs only and
					// ignores the raw number.
					if (cond.ValueID != 65535)
					{
						if (cond.ValueID == this.ValueID)
						{
							return true;
						}
					}
					else
					{
						//Low level field
						if ((long) ((ulong) this.FieldData) == condValue)
							return true;
					}
					break;
				}
				case ProtocolInterface.SearchType.LTEQ:
				{
					if (((long) ((ulong) this.FieldData)) <= condValue)
						return true;
					break;
				}
				case ProtocolInterface.SearchType.LT:
				{
					if (((long) ((ulong) this.FieldData)) < condValue)
						return true;
					break;
				}
				case ProtocolInterface.SearchType.GTEQ:
				{
					if (((long) ((ulong) this.FieldData)) >= condValue)
						return true;
					break;
				}
				case ProtocolInterface.SearchType.GT:
				{
					if (((long) ((ulong) this.FieldData)) > condValue)
						return true;
					break;
				}
			}
			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if (!this.DataValid)
			{
				return new byte[0];
			}
			byte[] data = new byte[Length];
			// Emits one byte per bit, most significant first: Length 5 and FieldData 21 give
			// {1,0,1,0,1}.
			for (int j = 0; j < this.Length; j++)
			{
				data[j] = (byte) (((this.FieldData) >> (this.Length - j - 1)) & 0x01);
			}
			return data;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			if (!DataValid)
			{
				return new byte[0];
			}
			// A missing mask is returned as Length zero bytes.
			return this.Mask == null ? new byte[Length] : this.Mask;
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			// Only a field that already holds data takes a new value.
			if (this.DataValid)
			{
				this.FieldData = 0;
				int i;
				// Takes the low bit of each input byte, with the first byte landing in the top
				// bit, and stops at Length or at the end of Data. Data {1,1} with Length 5 gives
				// 11000b = 24, because the missing low bits stay 0.
				for (i = 0; (i < this.Length) && (i < Data.Length); i++)
				{
					this.FieldData |= (uint) ((uint) ((uint) (Data[i] & 0x01) << (this.Length - i - 1)));
				}
				// i cannot exceed Length here, so the new mask is Length bytes long;
				// SetValueGeneric is then told how many bits were taken.
				this.Mask = new byte[Math.Max(i, this.Length)];
				SetValueGeneric(mask, i);
			}
		}

		public override ulong ID
		{
			get
			{
				// The same ID that GetVisual reports.
				return 0x75972845000100b5;
			}
		}
	}
}
