namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// CRC of the PCI Express link layer (TLP LCRC, DLLP CRC): seed all ones, each byte taken bit 0
	/// first, remainder complemented. The result holds the CRC bytes in the order they follow the
	/// covered bytes, the first one highest, as the CRC field reads them from the bit stream.
	/// </summary>
	public class CRC32
	{
		public static uint IGComputeCRC(int width, uint poly, uint length, byte[] data)
		{
			uint mask = (width == 32) ? 0xFFFFFFFF : ((1u << width) - 1);
			// Taking bit 0 first works on the polynomial with its bits reversed.
			uint rpoly = 0;
			for (int i = 0; i < width; i++)
				if ((poly & (1u << i)) != 0)
					rpoly |= 1u << (width - 1 - i);

			uint crc = mask;
			for (uint n = 0; n < length; n++)
			{
				crc ^= data[n];
				for (int bit = 0; bit < 8; bit++)
					crc = ((crc & 1) != 0) ? ((crc >> 1) ^ rpoly) : (crc >> 1);
			}
			crc = ~crc & mask;

			uint result = 0;
			for (int i = 0; i < width / 8; i++)
				result = (result << 8) | ((crc >> (8 * i)) & 0xFF);
			return result;
		}
	}
}
