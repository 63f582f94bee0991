using System;
using System.IO;
using System.Text;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// This class is used for managing statistic-wide data and statistic-wide information.
	/// </summary>
    public class Statistics
    {
        /// <summary>
        /// One table holds every counter for the whole process, so all callers share it and Reset
        /// or Load clears it for everyone.
        /// </summary>
        private static SafeHash StatisticMem = new SafeHash((int)0);

        /// <summary>
        /// Reset all statistic counters to their initial values 
        /// </summary>
        public static void Reset()
        {
            StatisticMem.Clear();
        }

        /// <summary>
        /// Save statistics into a file
        /// </summary>
		/// <param name="writer">The stream that will be used to write the statistic file.</param>
        public static void Save(Stream writer)
        {
            // The file layout is a 2-byte key count, then per counter a 1-byte name length, the
            // ASCII name and a 4-byte value. Names are limited to 255 characters and the count to
            // 65535 because of the casts.
            writer.Write(BitConverter.GetBytes((ushort)StatisticMem.Keys.Count), 0, 2);
            foreach (string name in StatisticMem.Keys)
            {
                writer.WriteByte((byte)name.Length);
                writer.Write(Encoding.ASCII.GetBytes(name), 0, name.Length);
                // The value is cast to int, so a counter may hold only an int here.
                writer.Write(BitConverter.GetBytes((int)StatisticMem[name]), 0, 4);
            }
        }

        /// <summary>
        /// Read statistics from a file
        /// </summary>
        /// <param name="reader">The stream that will be used to read the statistic file.</param>
        public static void Load(Stream reader)
        {
            StatisticMem.Clear();
            // The buffer needs 256 bytes because a name length read from one byte can be at most
            // 255.
            byte[] buffer = new byte[256];
            reader.Read(buffer, 0, 2);
            int cnt = BitConverter.ToUInt16(buffer, 0);
            for (int i = 0; i < cnt; i++)
            {
                // ReadByte returns -1 at end of stream, and that is turned into an
                // EndOfStreamException. The other reads do not check how many bytes they returned.
                int len = reader.ReadByte();
                if (len < 0)
                    throw new EndOfStreamException();
                reader.Read(buffer, 0, len);
                string name = Encoding.ASCII.GetString(buffer, 0, len);
                reader.Read(buffer, 0, 4);
                StatisticMem[name] = BitConverter.ToInt32(buffer, 0);
            }
        }

        /// <summary>
        /// Increments a statistic counter value by one
        /// </summary>
        /// <param name="name">Name of Statistic to increase</param>
        public static void Increase(string name)
        {
            // This assumes that a missing name already yields an int through SafeHash. The value
            // wraps to a negative number after int.MaxValue.
            StatisticMem[name] = ((int)StatisticMem[name]) + 1;
        }

        /// <param name="proto">The protocol from which the statistic counters shall be collected.</param>
        /// <returns>PA-internal structure of current statistics</returns>
        public static ProtocolWrapper.StatisticStruct Retrieve(ProtocolInterface proto)
        {
			// This always returns an empty tree with no children and ignores proto.
			return new ProtocolWrapper.StatisticStruct() { Child = new ProtocolWrapper.StatisticStruct[0] };
        }
    }
}
