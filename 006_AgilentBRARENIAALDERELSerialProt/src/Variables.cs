/*
 * Holds the mutable per-packet state that every Element receives in its constructor as
 * TheVariables, so the elements of one decode tree share these flags, identifiers, payload and
 * mask buffers, layer and protocol strings, direction, index and timestamp. It has no behavior of
 * its own, and Protocol and Layer start with eight empty entries each.
 */
using Agilent.BRARENIA.ALDEREL;
using ProtocolInterface;
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public class Variables
	{
		public bool hasPayload;
		public bool isCOM;
		public bool isTS;
		public bool isSKIP;
		public bool isFTS;
		public bool isDLLP;
		public bool isTLP;
		public bool VCField;
		public uint Fmt;
		public uint TypeA;
		public uint TypeB;
		public bool Digest;
		public int payloadLength;
		public uint RoutingType;
		public uint ReqID;
		public uint CompID;
		public uint DLLPType;
		public bool VendorMsg;
		public byte PacketType = 0;
		public string[] Protocol = new string[]{"", "", "", "", "", "", "", ""};
		public byte[] Payload = new byte[0];
		public SafeHash DataSource = new SafeHash("");
		public long PacketIndex;
		public string PacketSource;
		public SafeHash TempPayload = new SafeHash(new byte[0]);
		public SafeHash TempMask = new SafeHash(new byte[0]);
		public byte[] Mask = new byte[0];
		public string[] Layer = new string[]{"", "", "", "", "", "", "", ""};
		public TransactionBuilder PendingTransactions;
		public byte Direction;
		public int CurrentLayer;
		public long Timestamp;
	}
}
