/*
 * Turns the error entries collected during a packet into one comma-separated string and publishes
 * it as the shared ErrorString, which Layer0 copies into its error text. It consumes no packet
 * bytes, and Execute always returns false, so Layer0 keeps decoding after it. Save and Load
 * persist the string through SaveGeneric and LoadGeneric under tag 28, and Search matches it as
 * plain text or as a regular expression.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using static Agilent.BRARENIA.ALDEREL.ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem12 : Field
	{
		protected string FieldData = "";

		public Layer0Elem12(Variables theVariables) : base(theVariables)
		{
			DisplayFormat = DisplayTypes.String;
		}

		protected override void ExecuteActions (byte[] Data, ref int DataPtr, int DataLeft)
		{
			// Copies the shared list into an array so it can be joined; entries "A" and "B" give
			// "A,B", and an empty list gives an empty string.
			string[] s = new string[TheVariables.ErrorVariable.Count];
			TheVariables.ErrorVariable.CopyTo(s);
			FieldData = string.Join(",", s);
			TheVariables.ErrorString = FieldData;
		}

		protected override bool ExecuteConditions (int DataLeft)
		{
			bool Ret = true;
			return Ret;
		}

		protected override string ExecuteCheck (int DataLeft)
		{
			string Ret = "";
			return Ret;
		}

		protected override ushort ExecuteValue (ref string Error, bool DisableCheck)
		{
			return 65535;
		}

		protected override int ExecuteLength (int DataLeft, int DataPtr)
		{
			return 0;
		}

		/// <summary>
		/// Passes zero for DataLeft and never moves DataPtr; returning false means this element
		/// never stops Layer0's loop.
		/// </summary>
		public override bool Execute (byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			FieldData = "";
			if (ExecuteConditions (0))
			{
				ExecuteActions (Data, ref DataPtr, 0);
				Error = ExecuteCheck(0);
				ValueID = 65535;
			}

			return false;
		}

		public override void Save (Stream packetWriter)
		{
			// Validity for Search depends on whether any text exists at save time; Length is
			// recorded in bits, 8 per ASCII character.
			DataValid = FieldData != "";
			Length = FieldData.Length*8;
			SaveGeneric(packetWriter, 28, System.Text.Encoding.ASCII.GetBytes(FieldData));
		}

		public override bool Load (Stream packetReader, ref short type)
		{
			byte[] Data = null;
			// Load must use the same tag 28 as Save to find this field's record; on failure the
			// text is cleared.
			if (LoadGeneric(packetReader, ref type, 28, ref Data))
			{
				FieldData = System.Text.Encoding.ASCII.GetString(Data);
				return true;
			}
			FieldData = "";
			return false;
		}

		public override DataTransport GetVisual ()
		{
			DataTransport data = new DataTransport();
			// An Undefined transport means this field produces no visible node of its own.
			data.TransportType = DataTransport.TransportTypes.Undefined;
			return data;
		}

		public override string GetValue ()
		{
			return FieldData;
		}

		public override string GetValue (DisplayTypes dt)
		{
			return FieldData;
		}

		public override FieldInformation GetFieldType ()
		{
			FieldInformation Type = new FieldInformation();
			Type.FieldType = FieldTypes.General;
			Type.Variability = FieldVariability.Constant;

			// Bit Length of Field
			Type.Length = Math.Max((ushort)Length, (ushort)0);

			Type.SupportedDisplayTypes = new DisplayTypes[]{};
			return Type;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			// Registers under "Errors", the name Layer0 lists among its global fields and
			// MyProtocol looks up in FieldNames.
			ElementList.Add("Errors", this);
		}

		public override bool Search (SearchConditions cond)
		{
			// Only saved text and string conditions are compared; search types not listed below
			// give false.
			if (!DataValid)
				return false;

			if (!(cond.Value is string))
				return false;
			switch (cond.Type)
			{
				case SearchType.Equal:
					if (FieldData == (string)cond.Value)
						return true;
					break;
				case SearchType.StartsWith:
					// The condition value is used as a pattern anchored at the start, with an
					// optional "0x" prefix, so "Bad" matches both "Bad..." and "0xBad...".
					if (Regex.IsMatch(FieldData, "^(0x)?"+(string)cond.Value))
						return true;
					break;
				case SearchType.EndsWith:
					// The condition value is used as a pattern anchored at the end of the text.
					if (Regex.IsMatch(FieldData, (string)cond.Value+"$"))
						return true;
					break;
				case SearchType.RegExp:
					if (Regex.IsMatch(FieldData, (string)cond.Value))
						return true;
					break;
			}

			return false;
		}

		public override byte[] CreateBitStream (byte[] payload)
		{
			return new byte[]{};
		}

		public override byte[] GetMask (byte[] payloadMask)
		{
			return new byte[]{};
		}

		public override void SetValue (byte[] Data, byte[] mask)
		{
		}

		public override ulong ID
		{
			get { return 17683871969709195292;}
		}
	}
}
