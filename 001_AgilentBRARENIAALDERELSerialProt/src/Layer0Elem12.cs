/*
 * Takes no input bytes and instead gathers the error messages collected in
 * TheVariables.ErrorVariable during a layer run. It joins them with commas into a single string
 * and publishes that string as TheVariables.ErrorString for the owning layer to read. Save and
 * Load keep the string under the tag 0x23, and Search tests it against strings or regular
 * expressions.
 */
using System.IO;
using System;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Layer0Elem12: Field
	{
		protected string FieldData = "";

		public Layer0Elem12(Variables theVariables)
			: base(theVariables)
		{
			this.DisplayFormat = ProtocolInterface.DisplayTypes.ASCII;
		}

		protected  override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			string[] errArr = new string[TheVariables.ErrorVariable.Count];
			TheVariables.ErrorVariable.CopyTo(errArr);
			// For example, the errors "A" and "B" become "A,B"; an empty list gives "".
			FieldData = String.Join(",", errArr);
			TheVariables.ErrorString = FieldData;
		}

		protected override bool ExecuteConditions(int DataLeft)
		{
			bool TEMPReturn;
			bool Conditions = true;
			TEMPReturn = Conditions;
			return TEMPReturn;
		}

		protected override string ExecuteCheck(int DataLeft)
		{
			string TEMPReturn;
			string Error = "";
			TEMPReturn = Error;
			return TEMPReturn;
		}

		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			ushort TheValueID;
			TheValueID = 0xffff;

			return TheValueID;
		}



		protected override int ExecuteLength(int DataLeft, int DataPtr)
		{
			return 0;
		}

		/// <summary>
		/// Always returns false, so the owning layer's loop never stops at this field. DataPtr is
		/// left unchanged because the length is zero.
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			this.FieldData = "";
			if(!ExecuteConditions(0))
			{
				return false;
			}

			ExecuteActions(Data, ref DataPtr, 0);
			Error = ExecuteCheck(0);
			ValueID = 0xffff;
			return false;
		}

		public override void Save(Stream packetWriter)
		{
			// An empty string marks the field invalid, which makes Search return false.
			DataValid = (this.FieldData != "");
			// Bit length is eight per character; "A,B" gives 24.
			Length = this.FieldData.Length * 8;

			SaveGeneric(packetWriter, 0x23, Encoding.ASCII.GetBytes(this.FieldData));
		}

		public override bool Load(Stream packetReader, ref short type)
		{
			byte[] rawData = null;
			if(LoadGeneric(packetReader, ref type, 0x23, ref rawData)) 
			{
				this.FieldData = Encoding.ASCII.GetString(rawData);
				return true;
			}
			this.FieldData = "";
			return false;
		}

		public override DataTransport GetVisual()
		{
			DataTransport dt = new DataTransport();
			dt.TransportType = DataTransport.TransportTypes.Invalid;
			return dt;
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
			ProtocolInterface.FieldInformation fi = new ProtocolInterface.FieldInformation();

			fi.FieldType = ProtocolInterface.FieldTypes.AsciiChar;
			fi.Variability = ProtocolInterface.FieldVariability.Constant;

			int i = 0;
			// Clamps a negative Length to zero before it is narrowed to ushort.
			fi.Length = (ushort)Math.Max(Length, 0);
			i++;

			fi.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] { };

			return fi;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Errors", this);
		}
		
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if(!DataValid) return false;
			// Only string search values are handled. The value is placed into a regex pattern, so
			// its metacharacters take effect.
			if(!(cond.Value is string)) return false;

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EqualTo: 	
					if(this.FieldData == (string)cond.Value) return true;
					break;
				case ProtocolInterface.SearchType.EndsWith: 
					// Appending "$" anchors the pattern at the end of the text.
					if(System.Text.RegularExpressions.Regex.IsMatch(FieldData,  (string)cond.Value + "$")) return true;
					break;
				case ProtocolInterface.SearchType.MatchesRegEx: 
					if(System.Text.RegularExpressions.Regex.IsMatch(FieldData,  (string)cond.Value)) return true;
					break;
				case ProtocolInterface.SearchType.StartsWith: 
					// The leading anchor also allows an optional "0x" before the value.
					if(System.Text.RegularExpressions.Regex.IsMatch(FieldData,  "^(0x)?" + (string)cond.Value)) return true;
					break;
			}
			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			return new byte[0];
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			return new byte[0];
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
		}

		public override ulong ID { get { return 0xD60C079300010023; } }

	}
}
