using System;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Helpers shared by the decoders.
	/// </summary>
	public class GlobalFunctions
	{
		/// <summary>
		/// Renders the low length bits of a field value in the given display type. A mask holds
		/// one byte per bit of the field; a nonzero byte marks that bit as masked (shown as X).
		/// </summary>
		public static string StringFromField(long value, double length, byte[] mask, ProtocolInterface.DisplayTypes displayType)
		{
			return StringFromField(unchecked((ulong)value), length, mask, displayType);
		}

		public static string StringFromField(ulong value, double length, byte[] mask, ProtocolInterface.DisplayTypes displayType)
		{
			int bits = (int)length;
			byte[] b = new byte[bits];
			for (int i = 0; i < bits; i++)
				b[i] = (byte)((i < bits - 64) ? 0 : (value >> (bits - 1 - i)) & 1);
			return StringFromBits(b, mask, displayType);
		}

		/// <summary>
		/// The value holds a right-aligned partial leading byte of length % 8 bits, then whole
		/// bytes, most significant first.
		/// </summary>
		public static string StringFromField(byte[] value, double length, byte[] mask, ProtocolInterface.DisplayTypes displayType)
		{
			int bits = (int)length;
			byte[] b = new byte[bits];
			int lead = (bits % 8 == 0) ? 0 : 8 - (bits % 8);
			for (int i = 0; i < bits; i++)
			{
				int pos = i + lead;
				if (pos / 8 < value.Length)
					b[i] = (byte)((value[pos / 8] >> (7 - pos % 8)) & 1);
			}
			return StringFromBits(b, mask, displayType);
		}

		private static string StringFromBits(byte[] b, byte[] mask, ProtocolInterface.DisplayTypes displayType)
		{
			bool masked = false;
			if (mask != null)
				for (int i = 0; i < b.Length && i < mask.Length; i++)
					masked |= (mask[i] != 0);

			switch (displayType)
			{
				case ProtocolInterface.DisplayTypes.Decimal:
				case ProtocolInterface.DisplayTypes.Time:
					return masked ? "X" : Decimal(b);
				case ProtocolInterface.DisplayTypes.DecSigned:
					if (masked)
						return "X";
					if (b.Length == 0 || b[0] == 0)
						return Decimal(b);
					// two's complement: the magnitude is the inverted bits plus one
					byte[] neg = new byte[b.Length];
					int carry = 1;
					for (int i = b.Length - 1; i >= 0; i--)
					{
						int v = (1 - b[i]) + carry;
						neg[i] = (byte)(v & 1);
						carry = v >> 1;
					}
					return "-" + Decimal(neg);
				case ProtocolInterface.DisplayTypes.Binary:
					return Digits(b, mask, 1);
				case ProtocolInterface.DisplayTypes.ByteBinary:
				{
					string s = Digits(b, mask, 1);
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < s.Length; i++)
					{
						if (i > 0 && (s.Length - i) % 8 == 0)
							sb.Append(' ');
						sb.Append(s[i]);
					}
					return sb.ToString();
				}
				case ProtocolInterface.DisplayTypes.Octal:
					return "0" + Digits(b, mask, 3);
				case ProtocolInterface.DisplayTypes.ASCII:
				{
					if (masked)
						return Digits(b, mask, 1);
					StringBuilder sb = new StringBuilder();
					for (int i = b.Length % 8 == 0 ? 0 : b.Length % 8 - 8; i < b.Length; i += 8)
					{
						int c = 0;
						for (int j = i; j < i + 8; j++)
							c = (c << 1) + ((j < 0) ? 0 : b[j]);
						sb.Append((c >= 0x20 && c < 0x7F) ? (char)c : '.');
					}
					return sb.ToString();
				}
				case ProtocolInterface.DisplayTypes.HexByteReverse:
				{
					string s = Digits(b, mask, 4);
					if (s.Length % 2 == 1)
						s = "0" + s;
					StringBuilder sb = new StringBuilder("0x");
					for (int i = s.Length - 2; i >= 0; i -= 2)
						sb.Append(s, i, 2);
					return sb.ToString();
				}
				default:
					return "0x" + Digits(b, mask, 4);
			}
		}

		/// <summary>
		/// Digits of groupBits bits each (1 binary, 3 octal, 4 hex), grouped from the least
		/// significant bit; a group holding a masked bit shows as X.
		/// </summary>
		private static string Digits(byte[] b, byte[] mask, int groupBits)
		{
			char[] digits = new char[(b.Length + groupBits - 1) / groupBits];
			int digit = digits.Length;
			for (int end = b.Length; end > 0; end -= groupBits)
			{
				int v = 0;
				bool x = false;
				for (int i = Math.Max(0, end - groupBits); i < end; i++)
				{
					v = (v << 1) + b[i];
					x |= (mask != null && i < mask.Length && mask[i] != 0);
				}
				digits[--digit] = x ? 'X' : "0123456789ABCDEF"[v];
			}
			return new string(digits);
		}

		private static string Decimal(byte[] b)
		{
			// decimal digits, least significant first: doubled and the next bit added, per bit
			StringBuilder d = new StringBuilder("0");
			foreach (byte bit in b)
			{
				int carry = bit;
				for (int i = 0; i < d.Length; i++)
				{
					int v = (d[i] - '0') * 2 + carry;
					d[i] = (char)('0' + v % 10);
					carry = v / 10;
				}
				if (carry > 0)
					d.Append((char)('0' + carry));
			}
			char[] r = d.ToString().ToCharArray();
			Array.Reverse(r);
			return new string(r);
		}
	}
}
