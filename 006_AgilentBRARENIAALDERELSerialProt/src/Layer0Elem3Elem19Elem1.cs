/*
 * Decodes a 3-bit completion status and maps the raw values 0, 1, 2 and 4, through the four Value
 * check classes, to value IDs 187 to 190. Those IDs are shown as the SC, UR, CRS and CA names.
 * During Execute it also appends a "Completion Status: " line with the formatted value to
 * TheVariables.PendingTransactions. For any other raw value, ExecuteValue returns 65535 and,
 * unless checks are disabled, adds an "Invalid Value" error. The name replaces the number in
 * GetVisual and GetValue only when no mask byte is set. The field saves under tag 186.
 */
using System;
using System.IO;
using System.Resources;
using Agilent.BRARENIA.Summit.Protocol;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress;
using Agilent.BRARENIA.Summit.Protocol.PCIExpress.SplitTransactions;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem3Elem19Elem1 : Agilent.BRARENIA.Summit.Protocol.Field
	{
		/// <summary>
		/// The decoded status; SetValue rebuilds it from one bit per input byte.
		/// </summary>
		protected uint FieldData = (uint)0;

		public Layer0Elem3Elem19Elem1(Variables theVariables) : base(theVariables)
		{
			// Hex is the default display, used both in the PendingTransactions text and in
			// GetVisual.
			this.displayType = ProtocolInterface.DisplayTypes.HEX;
		}

		protected override void ExecuteActions(byte[] Data, ref uint DataPtr, long DataLeft)
		{
			// The text is built at this point, using the Mask and displayType current at that
			// time.
			this.TheVariables.PendingTransactions.AddText("Completion Status: " + GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType));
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
			// The checks run in order and the first match wins: raw 0, 1, 2 and 4 give 187, 188,
			// 189 and 190.
			if (Layer0Elem3Elem19Elem1Value1.Check(this.FieldData, this.TheVariables))
				return 187;
			if (Layer0Elem3Elem19Elem1Value2.Check(this.FieldData, this.TheVariables))
				return 188;
			if (Layer0Elem3Elem19Elem1Value3.Check(this.FieldData, this.TheVariables))
				return 189;
			if (Layer0Elem3Elem19Elem1Value4.Check(this.FieldData, this.TheVariables))
				return 190;
			// Raw values 3, 5, 6 and 7 reach this point; the message is appended to whatever Error
			// already holds, with no separator.
			if (!DisableCheck)
				Error = Error + "Invalid Value";
			return ushort.MaxValue;
		}

		protected override int ExecuteLength(long DataLeft, uint DataPtr)
		{
			// The field is a fixed 3 bits wide.
			return 3;
		}

		public override bool Execute(byte[] Data, byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			return base.ExecuteMain(ref this.FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun, false);
		}

		public override void Save(Stream packetWriter)
		{
			// Tag 186 is the same one Load passes to LoadGeneric.
			this.SaveGeneric(packetWriter, 186, this.FieldData, 1);
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			return base.LoadGeneric(packetReader, ref type, 186, ref this.FieldData, 1);
		}

		public override Agilent.BRARENIA.Summit.Protocol.DataTransport GetVisual()
		{
			Agilent.BRARENIA.Summit.Protocol.DataTransport result = new Agilent.BRARENIA.Summit.Protocol.DataTransport();
			if (!this.DataValid)
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.INVALID;
			else
			{
				result.ID = 0x75972845000100b7;
				result.Name = "Completion Status";
				result.Description = "";
				result.TransportType = Agilent.BRARENIA.Summit.Protocol.DataTransport.TransportTypes.LEAF;
				result.Error = this.Error;
				result.Value = GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType);
				result.ValueDescription = "";
				// A name is set only for the four known IDs; any other ValueID leaves the
				// description empty.
				switch (this.ValueID)
				{
					case 187:
						result.ValueDescription = "SC (Successful Completion)";
						break;
					case 188:
						result.ValueDescription = "UR (Unsupported Request)";
						break;
					case 189:
						result.ValueDescription = "CRS (Configuration Request Retry Status)";
						break;
					case 190:
						result.ValueDescription = "CA (Completer Abort)";
						break;
				}
				// allMask stays true when Mask is null or every Mask byte is zero.
				bool allMask = true;
				if (Mask != null)
				{
					for (int j = 0; j < this.Mask.Length; j++)
						allMask &= (this.Mask[j] == 0);
				}
				// With no masked bit and a known ID, the name replaces the number; for example,
				// ValueID 188 shows as UR (Unsupported Request).
				if ((allMask) && (this.ValueID != 65535))
				{
					result.Value = result.ValueDescription;
				}
				// The description is cleared afterwards, so the name appears at most once, as the
				// value.
				result.ValueDescription = "";
				result.ChildElems = null;
			}
			return result;
		}

		public override string GetValue()
		{
			if (this.DataValid)
			{
				bool allMask = true;
				if (Mask != null)
				{
					for (int j = 0; j < this.Mask.Length; j++)
						allMask &= (this.Mask[j] == 0);
				}
				// Same rule as GetVisual. The name is returned only when no bit is masked and the
				// ID is known. Otherwise, including an ID outside 187 to 190, the formatted number
				// is returned.
				if ((allMask) && (this.ValueID != 65535))
				{
					switch (this.ValueID)
					{
						case 187:
							return "SC (Successful Completion)";
						case 188:
							return "UR (Unsupported Request)";
						case 189:
							return "CRS (Configuration Request Retry Status)";
						case 190:
							return "CA (Completer Abort)";
					}
				}
				return GlobalFunctions.StringFromField((long) this.FieldData, (double) this.Length, this.Mask, this.displayType);
			}
			return null;
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (this.DataValid)
			{
				// Formats with the given display type and never substitutes the status name.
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
			f.Length = (ushort) Math.Max((int) this.Length, 3);
			lastMatch++;
			f.MinValue = 0;
			// 2^3 - 1 = 7, although only 0, 1, 2 and 4 have names.
			f.MaxValue = (ulong) Math.Pow(2, 3) - 1;
			// Raw values 0, 1, 2 and 4 are paired with IDs 187 to 190, the same pairs that
			// ExecuteValue and the Check classes use.
			f.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType[4];
			f.KnownValues[0] = new ProtocolInterface.FieldInformation.KnownValueType("SC (Successful Completion)", (object) 0, 187, (long) f.Length);
			f.KnownValues[1] = new ProtocolInterface.FieldInformation.KnownValueType("UR (Unsupported Request)", (object) 1, 188, (long) f.Length);
			f.KnownValues[2] = new ProtocolInterface.FieldInformation.KnownValueType("CRS (Configuration Request Retry Status)", (object) 2, 189, (long) f.Length);
			f.KnownValues[3] = new ProtocolInterface.FieldInformation.KnownValueType("CA (Completer Abort)", (object) 4, 190, (long) f.Length);
			f.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { ProtocolInterface.DisplayTypes.INTEGER, ProtocolInterface.DisplayTypes.BINARY, ProtocolInterface.DisplayTypes.HEX };
			return f;
		}

		public override void FillElementList(Agilent.BRARENIA.Summit.Protocol.ObjectHashTable ElementList)
		{
			ElementList.Add("Completion Status", this);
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
			// Sign scales the bound. For example, Value 2 with Sign 1 and LT matches raw statuses
			// 0 and 1.
			long condValue = (long) (ulong) cond.Value * cond.Sign;
			switch (cond.Type)
			{
				case ProtocolInterface.SearchType.EQ:
				{
					// A named condition such as ValueID 190 matches only a field whose ValueID is
					// 190, whatever its raw bits.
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
			// Emits one byte per bit, most significant first: raw status 4 with Length 3 gives
			// {1,0,0}.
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
				// bit. Data {0,1} with Length 3 gives 010b = 2, because the third bit stays 0.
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
				return 0x75972845000100b7;
			}
		}
	}
}
