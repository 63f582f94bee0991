/*
 * Decodes a single-bit field shown as BCM, with hex as its default display. Its ExecuteActions is
 * empty, so unlike the completer ID fields it adds no bits to TheVariables.CompID and no text to
 * PendingTransactions. Execute passes FieldData by ref to the base ExecuteMain with a length of 1.
 * The bit can then be displayed, searched, saved under tag 191, turned into a one-byte stream and
 * set back from one. The display, search, bit-stream and SetValue methods do nothing, or return an
 * empty, null, false or INVALID result, while DataValid is false.
 */
using System;
using System.IO;
using System.Resources;
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem2 : Agilent.BRARENIA.Summit.Protocol.Field
	{
		/// <summary>
		/// The decoded bit; SetValue rebuilds it from the low bit of the first input byte.
		/// </summary>
		protected uint FieldData = (uint)0;

		public Layer0Elem3Elem19Elem2(Variables theVariables) : base(theVariables)
		{
			this.displayType = ProtocolInterface.DisplayTypes.HEX;
		}

		/// <summary>
		/// The decoded bit stays only in FieldData; no shared variables change.
		/// </summary>
		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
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
			// There are no named values: 65535 is returned and no error is set, so both 0 and 1
			// are accepted.
			return ushort.MaxValue;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The field is a fixed 1 bit wide.
			return 1;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(Stream packetWriter)
		{
			// Tag 191 is the same one Load passes to LoadGeneric.
			this.SaveGeneric(packetWriter, 191, this.FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return base.LoadGeneric(packetReader, ref type, 191, ref this.FieldData, 1);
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
				result.ID = 0x75972845000100bc;
				result.Name = "BCM";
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
			// The reported length is at least 1, even if the current Length is smaller.
			f.Length = (ushort) Math.Max((int) this.Length, 1);
			lastMatch++;
			f.MinValue = 0;
			// 2^1 - 1 = 1, so the range is 0 to 1.
			f.MaxValue = (ulong) Math.Pow(2, 1) - 1;
			f.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.INTEGER, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
			return f;
		}

		public override void FillElementList(Agilent.BRARENIA.Summit.Protocol.ObjectHashTable ElementList)
		{
			ElementList.Add("BCM", this);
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
			// Sign turns the unsigned condition into a signed bound. For example, Value 1 with
			// Sign -1 gives -1, which is below both possible bits, so the raw GT and GTEQ compares
			// match and LT and LTEQ do not.
			long condValue = (long) (ulong) cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EQ:
				{
					// A condition ValueID other than 65535 compares named-value IDs only and
					// ignores the raw bit.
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
			// With Length 1, the stream is the single byte FieldData & 1, for example {1}.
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
				// Data {1,0} with Length 1 gives 1, and the second byte is ignored; empty Data
				// leaves FieldData at 0 with i = 0.
				for (i = 0; (i < this.Length) && (i < Data.Length); i++)
				{
					this.FieldData |= (uint) ((uint) ((uint) (Data[i] & 0x01) << (this.Length - i - 1)));
				}
				// The mask is still Length bytes long when Data was empty, and SetValueGeneric
				// then receives i = 0.
				this.Mask = new byte[Math.Max(i, this.Length)];
				SetValueGeneric(mask, i);
			}
		}

		public override ulong ID
		{
			get
			{
				// The same ID that GetVisual reports.
				return 0x75972845000100bc;
			}
		}
	}
}
