// Stands in for the analyzer host's protocol SDK: the abstract base class of a protocol decoder
// (its MyProtocol) with the nested types the decoders use. Only what the decoders call.
using System;
using System.Collections;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL
{
	/// <summary>
	/// Base class of a protocol decoder. The host calls it to decode one packet and to show,
	/// search, save and load its fields.
	/// </summary>
	public abstract class ProtocolInterface
	{
		/// <summary>
		/// Value ID of a field value that has no known value.
		/// </summary>
		public const ushort INVALID_VALUE_ID = 0xFFFF;
		public const ushort NULLUSHORT = INVALID_VALUE_ID;

		#region Nested types

		public enum Direction
		{
			Upstream = 0,
			Downstream = 1
		}

		/// <summary>
		/// How a field value is shown. The decoders name one form under several spellings.
		/// </summary>
		public enum DisplayTypes
		{
			Default = 0, DEFAULT = Default, DISPLAY_TYPE_INVALID = Default, dtNone = Default, INHERIT = Default,
			Hex, HEX = Hex, Hexadecimal = Hex, HEX_UNSIGNED = Hex, BEHexDisplay = Hex, DISP_HEX = Hex,
				DISPLAY_TYPE_HEX = Hex, DisplayType_Hex = Hex, HexadecimalValue = Hex, dtHex = Hex,
			Decimal, DECIMAL = Decimal, DEC = Decimal, Dec = Decimal, DECIMAL_UNSIGNED = Decimal, DecUnsigned = Decimal,
				UNSIGNED_INTEGER = Decimal, LEDIsplay = Decimal, BEDIsplay = Decimal, DISP_DECBIN = Decimal,
				DISPLAY_TYPE_DECIMAL = Decimal, DisplayType_Dec = Decimal, DecimalValue = Decimal, dtDecimal = Decimal,
			DecSigned,
			Binary, BINARY = Binary, BIN = Binary, Bin = Binary, BIN_UNSIGNED = Binary, BEBinDisplay = Binary, DISP_BIN = Binary,
				DISPLAY_TYPE_BINARY = Binary, DisplayType_Bin = Binary, IO_Binary = Binary, dtBinary = Binary,
			ByteBinary, IO_ByteBinary = ByteBinary, DisplayType_Binbytes = ByteBinary,
			ASCII, String = ASCII, StringValue = ASCII, Text = ASCII,
			HexByteReverse, IO_HexByteReverse = HexByteReverse,
			Octal,
			SYMBOLIC,
			Time
		}

		public enum FieldTypes
		{
			Unsigned, UNSIGNED = Unsigned, UnsignedInt = Unsigned, UNSIGNEDINT = Unsigned, UNSIGNED_INTEGER = Unsigned,
				UINT = Unsigned, UInt32 = Unsigned, UInt64 = Unsigned, Long = Unsigned, LONG = Unsigned,
				FIELD_TYPE_UNSIGNED_INTEGER = Unsigned, FIELD_TYPE_UNSIGNED_LONG = Unsigned, ftUnsignedInteger = Unsigned,
				Numerical = Unsigned, NUMERICAL = Unsigned, Num = Unsigned, Numeric = Unsigned, FT_Numeric = Unsigned,
				FieldType_Numeric = Unsigned, FieldType_Digital = Unsigned,
			Signed, SignedInt = Signed, FIELD_TYPE_SIGNED_INTEGER = Signed, INT = Signed, INTEGER = Signed, Integer = Signed,
				FIELD_TYPE_INT = Signed,
			Binary, BINARY = Binary, BITFIELD = Binary, BitField = Binary, FT_BitField = Binary,
			ByteStream, BITSTREAM = ByteStream, Hex = ByteStream, HEX = ByteStream, FIELD_TYPE_HEXSTRING = ByteStream,
				Arbitrary = ByteStream, Generic = ByteStream,
			Enumeration, ENUM = Enumeration, ENUMERATED = Enumeration, PROTOCOL = Enumeration,
			Address, ADDRESS = Address,
			Ascii, AsciiChar = Ascii, FIELD_TYPE_ASCII = Ascii, String = Ascii, General = Ascii,
			Group, GROUP = Group, Container = Group,
			Fixed,
			OTHER,
			TimeStamp, ftLongAbsoluteTime = TimeStamp,
			ftDirection
		}

		public enum FieldVariability
		{
			Variable, VARIABLE = Variable, NotFixed = Variable, READ_WRITE = Variable, ReadWrite = Variable,
				Arbitrary = Variable, Unconstrained = Variable, CONTINUOUS = Variable, FV_Variable = Variable,
				FieldVariableType_Variable = Variable, VARIABLE_LEN = Variable, NORMAL = Variable,
			Constant, CONSTANT = Constant, STATIC = Constant, FIXED = Constant, Fixed = Constant, ReadOnly = Constant,
				FIELD_VAR_STATIC = Constant, CONSTANT_LEN_NO_OUTPUT = Constant,
			VARIABILITY_FIXED_BUT_NOT_DEFINE,
			Computed, Check = Computed,
			Discrete, KEY = Discrete, FIELD_VARIABILITY_DISCRETE = Discrete,
			Ranged, Constrained = Ranged, FIELD_VARIABILITY_RANGED = Ranged, RANGES = Ranged, Small = Ranged,
			FV_Order,
			None, NONE = None
		}

		/// <summary>
		/// The comparison a search condition asks for: FieldData (op) condition value, or a text
		/// match on the field's shown value.
		/// </summary>
		public enum SearchType
		{
			Equal, EQUAL = Equal, EQ = Equal, Is = Equal, EqualTo = Equal, Equals = Equal, EQUALITY = Equal, Exact = Equal,
				OP_EQUAL = Equal, SEARCH_TYPE_EQUAL = Equal, ST_Equal = Equal, SearchType_Equals = Equal, stEqual = Equal,
			Less, LessThan = Less, LESS = Less, LESS_THAN = Less, LESSTHAN = Less, LT = Less, Lesser = Less,
				OP_LESS_THAN = Less, SEARCH_TYPE_LESS_THAN = Less, SMALER = Less, ST_LessThan = Less,
				SearchType_Less = Less, stLess = Less,
			LessEqual, LessThanOrEqual = LessEqual, LESS_EQUAL = LessEqual, LESSEQUAL = LessEqual, LE = LessEqual,
				LTE = LessEqual, LESS_OR_EQUAL = LessEqual, LESS_THAN_EQUAL = LessEqual, LESS_THAN_OR_EQUAL = LessEqual,
				LT_OR_EQUAL = LessEqual, LessEqualTo = LessEqual, LessEquals = LessEqual, LessOrEqual = LessEqual,
				LessOrEqualThan = LessEqual, LessThanEquals = LessEqual, LesserEqual = LessEqual,
				OP_LESS_EQUAL = LessEqual, SEARCH_TYPE_LESS_EQUAL = LessEqual, SMALEREQUAL = LessEqual,
				ST_LessThanEqual = LessEqual, SearchType_LessEquals = LessEqual, stLessEqual = LessEqual,
				LMOREQUAL = LessEqual,
			Greater, GreaterThan = Greater, GREATER = Greater, GREATER_THAN = Greater, GREATTHAN = Greater, GT = Greater,
				OP_GREATER_THAN = Greater, SEARCH_TYPE_GREATER_THAN = Greater, ST_GreaterThan = Greater,
				SearchType_Greater = Greater, stGreater = Greater,
			GreaterEqual, GreaterThanOrEqual = GreaterEqual, GREATER_EQUAL = GreaterEqual, GREATEQUAL = GreaterEqual,
				GREATEREQUAL = GreaterEqual, GE = GreaterEqual, GTE = GreaterEqual, GREATER_OR_EQUAL = GreaterEqual,
				GREATER_THAN_EQUAL = GreaterEqual, GREATER_THAN_OR_EQUAL = GreaterEqual, GT_OR_EQUAL = GreaterEqual,
				GreaterEqualTo = GreaterEqual, GreaterEquals = GreaterEqual, GreaterOrEqual = GreaterEqual,
				GreaterOrEqualThan = GreaterEqual, GreaterThanEquals = GreaterEqual, OP_GREATER_EQUAL = GreaterEqual,
				SEARCH_TYPE_GREATER_EQUAL = GreaterEqual, ST_GreaterThanEqual = GreaterEqual,
				SearchType_GreaterEquals = GreaterEqual, stGreaterEqual = GreaterEqual, GMOREQUAL = GreaterEqual,
			StartsWith, Starts = StartsWith, StartCompare = StartsWith, SearchType_Start = StartsWith,
				WILDCARD_BEGIN = StartsWith, STRINGMATCH = StartsWith,
			EndsWith, Ends = EndsWith, RegEnd = EndsWith, EndCompare = EndsWith, SearchType_End = EndsWith,
				WILDCARD_END = EndsWith, STRINGMATCH2 = EndsWith,
			Contains, MatchesRegEx = Contains, RegMatch = Contains, RegEx = Contains, Compare = Contains,
				SearchType_Contains = Contains, CONTAINED = Contains, WILDCARD_BOTH = Contains,
			RegExp
		}

		/// <summary>
		/// One search condition the host hands to Search; the decoder sets Result.
		/// </summary>
		public class SearchConditions
		{
			public string FieldName;
			/// <summary>
			/// A boxed ulong magnitude for numbers (Sign gives the sign), a string for text searches.
			/// </summary>
			public object Value;
			public int Sign = 1;
			public SearchType Type;
			/// <summary>
			/// The known value searched for, INVALID_VALUE_ID when the search is by Value.
			/// </summary>
			public ushort ValueID = INVALID_VALUE_ID;
			public bool Result;
		}

		/// <summary>
		/// What a field holds: its type, range, length, known values and display forms.
		/// </summary>
		public class FieldInformation
		{
			public FieldTypes FieldType;
			public FieldVariability Variability;
			public long MinValue;
			public ulong MaxValue;
			public ushort Length;
			public KnownValueType[] KnownValues = new KnownValueType[0];
			public DisplayTypes[] SupportedDisplayTypes = new DisplayTypes[0];

			/// <summary>
			/// A named value of a field. Sorts by value ID, then name, so equal entries lie side
			/// by side.
			/// </summary>
			public class KnownValueType : IComparable
			{
				public string Name;
				public object Value;
				public ushort ValueID;
				public long Length;

				public KnownValueType(string name, object value, ushort valueID, long length)
				{
					this.Name = name;
					this.Value = value;
					this.ValueID = valueID;
					this.Length = length;
				}

				public int CompareTo(object obj)
				{
					KnownValueType other = (KnownValueType)obj;
					int c = this.ValueID.CompareTo(other.ValueID);
					if (c == 0)
						c = string.CompareOrdinal(this.Name, other.Name);
					if (c == 0)
						c = this.Length.CompareTo(other.Length);
					return c;
				}

				public override bool Equals(object obj)
				{
					return (obj is KnownValueType) && (CompareTo(obj) == 0);
				}

				public override int GetHashCode()
				{
					return this.ValueID ^ (this.Name == null ? 0 : this.Name.GetHashCode());
				}
			}
		}

		#endregion

		protected ProtocolInterface()
		{
		}

		#region Decoder entry points

		public abstract long PacketNr { get; }
		public abstract ulong ID { get; }
		public abstract byte GetPacketType(int layer);
		public abstract ulong GetNextID(ulong ID);
		public abstract void Save(Stream packetWriter, int layer);
		public abstract bool Load(Stream packetReader, int layer);
		public abstract bool ProcessPacket(byte[] data, byte[] mask, int layer, Direction direction, long timestamp, long packetNr, bool ignoreBufferUnderrun);
		public abstract DataTransport GetPacket(int layer);
		public abstract void Search(SearchConditions[] cond, int layer);
		public abstract string[] GetGlobalFieldNames(int layer);
		public abstract void SetVariables(Hashtable vars, string packetSource, TransactionBuilder pendingTransactions, long packetIndex, string[] protocol, string[] layer);
		public abstract void GetVariables(Hashtable vars, out byte[] payload, out byte[] mask, out string packetSource);
		public abstract Direction GetDirection();
		public abstract void SetDirection(int layer, Direction dir);
		public abstract string[] GetAllFields(int level);
		public abstract string GetField(string field, int level);
		public abstract string GetField(ulong fieldID);
		public abstract string GetField(ulong fieldID, DisplayTypes dt);
		public abstract FieldInformation GetFieldType(string field, int level);
		public abstract FieldInformation GetFieldType(ulong fieldID);
		public abstract byte[] CreateBitStream(int level, byte[] payload);
		public abstract byte[] GetMask(int level, byte[] payloadMask);
		public abstract void SetDisplayFormat(string fieldName, DisplayTypes displayType, int layer);
		public abstract DisplayTypes GetDisplayFormat(string fieldName, int layer);
		public abstract void SetField(string fieldName, byte[] value, byte[] mask, int layer);
		public abstract void SetField(ulong fieldID, byte[] value, byte[] mask);
		public abstract string GetPacketTypeName(byte packetType, int level);
		public abstract ulong GetIDforFieldName(string fieldName, int layer);
		public abstract string GetError(int layer, string fieldName);

		#endregion
	}
}
