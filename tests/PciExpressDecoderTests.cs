/*
 * Builds PCI Express link frames bit by bit and checks what the decoder reports for them. Tlp and
 * Dllp wrap a header in its start symbol, CRC and END, and Bits spreads the bytes into one byte
 * per bit. Decode hands that stream to a fresh decoder. The tests read fields, errors and search
 * results from it, or from the copy that SavedAndLoaded makes. Dec reads a field in decimal
 * through its ID, and Found runs a one-condition search.
 */
extern alias PCIExpress;

using System.Collections;
using System.Collections.Generic;
using System.IO;
using Agilent.BRARENIA.ALDEREL;
using Xunit;
using MyProtocol = PCIExpress::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.MyProtocol;

/// <summary>
/// The PCI Express decoder (007) driven as the host drives it: SetVariables, ProcessPacket, then
/// GetField/GetError/Search, Save and Load. A packet is handed over as one byte per bit, each
/// symbol and byte most significant bit first: STP, sequence number (4 reserved + 12 bits), TLP
/// header and data, LCRC, END.
/// </summary>
public class PciExpressDecoderTests
{
	/// <summary>
	/// The start and end symbols frame each packet and sit outside both CRCs.
	/// </summary>
	const byte STP = 0xFB, SDP = 0x5C, END = 0xFD;

	// Memory read, 3DW header: Length 1, requester 12:03.5, tag 0x2A, address 0xFEDC1230.
	static readonly byte[] MemRd32 = { 0x00, 0x00, 0x00, 0x01, 0x12, 0x1D, 0x2A, 0x0F, 0xFE, 0xDC, 0x12, 0x30 };
	// Memory read, 4DW header: address 0x1_00000040.
	static readonly byte[] MemRd64 = { 0x20, 0x00, 0x00, 0x01, 0x12, 0x1D, 0x2B, 0x0F, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x40 };
	// Completion with data: completer 01:00.0, successful, byte count 4, requester 12:03.5,
	// tag 0x2A, lower address 0x30, one data DW 0xDEADBEEF.
	static readonly byte[] CplD = { 0x4A, 0x00, 0x00, 0x01, 0x01, 0x00, 0x00, 0x04, 0x12, 0x1D, 0x2A, 0x30, 0xDE, 0xAD, 0xBE, 0xEF };

	/// <summary>
	/// CRC as the PCI Express spec defines LCRC and DLLP CRC: register seeded with all ones, the
	/// covered bytes fed bit 0 first, the remainder complemented and sent highest term first, so
	/// each CRC byte holds 8 remainder bits in reversed order.
	/// </summary>
	static byte[] Crc(byte[] covered, int width, uint poly)
	{
		// top is the register's highest bit and all masks width bits; r starts as all ones.
		ulong top = 1UL << (width - 1), all = (1UL << width) - 1, r = all;
		foreach (byte b in covered)
			for (int i = 0; i < 8; i++)
			{
				// Feedback is the register's top bit XOR the next input bit, with input bits taken
				// from bit 0 upward.
				bool fb = (((r & top) != 0) ? 1 : 0) != ((b >> i) & 1);
				// The shift drops the top bit, so poly leaves out the x^width term and is applied
				// only when feedback is 1.
				r = ((r << 1) & all) ^ (fb ? poly : 0);
			}
		r = ~r & all;
		byte[] crc = new byte[width / 8];
		// Remainder bit width-1-8k-i lands in bit i of byte k. For width 16, crc[0] bit 0 holds r
		// bit 15, crc[0] bit 7 holds r bit 8, and crc[1] bit 0 holds r bit 7.
		for (int k = 0; k < crc.Length; k++)
			for (int i = 0; i < 8; i++)
				crc[k] |= (byte)(((r >> (width - 1 - 8 * k - i)) & 1) << i);
		return crc;
	}

	private static byte[] Tlp(ushort seq, byte[] tlp)
	{
		// The sequence number goes high byte first, so 0x123 gives 0x01, 0x23, and the upper 4
		// bits stay zero. The LCRC covers these two bytes and the TLP, not STP.
		List<byte> covered = new List<byte> { (byte)(seq >> 8), (byte)seq };
		covered.AddRange(tlp);
		List<byte> bytes = new List<byte> { STP };
		bytes.AddRange(covered);
		bytes.AddRange(Crc(covered.ToArray(), 32, 0x04C11DB7));
		bytes.Add(END);
		return Bits(bytes.ToArray());
	}

	private static byte[] Dllp(byte[] dllp)
	{
		List<byte> bytes = new List<byte> { SDP };
		bytes.AddRange(dllp);
		// The DLLP CRC covers only the DLLP bytes, not SDP.
		bytes.AddRange(Crc(dllp, 16, 0x100B));
		bytes.Add(END);
		return Bits(bytes.ToArray());
	}

	static byte[] Bits(byte[] bytes)
	{
		byte[] bits = new byte[bytes.Length * 8];
		// Bit i of the stream is bit 7 - i%8 of byte i/8, so STP 0xFB gives 1,1,1,1,1,0,1,1.
		for (int i = 0; i < bits.Length; i++)
			bits[i] = (byte)((bytes[i / 8] >> (7 - i % 8)) & 1);
		return bits;
	}

	static MyProtocol Decode(byte[] bits)
	{
		MyProtocol p = new MyProtocol();
		Hashtable vars = new Hashtable();
		vars["DataInputDevice"] = "PCI Express";
		p.SetVariables(vars, "test", new TransactionBuilder(), 0, new string[8], new string[8]);
		// The 7 passed here comes back as PacketNr after a save and load.
		Assert.True(p.ProcessPacket(bits, null, 0, ProtocolInterface.Direction.Downstream, 1000, 7, false));
		return p;
	}

	static MyProtocol SavedAndLoaded(MyProtocol decoded)
	{
		MemoryStream stream = new MemoryStream();
		decoded.Save(stream, 0);
		// The stream is rewound so Load reads from the first byte Save wrote.
		stream.Position = 0;
		MyProtocol loaded = new MyProtocol();
		Assert.True(loaded.Load(stream, 0));
		return loaded;
	}

	static string Dec(MyProtocol p, string field)
	{
		// The field is read by ID in Decimal, whatever display format the field itself has.
		return p.GetField(p.GetIDforFieldName(field, 0), ProtocolInterface.DisplayTypes.Decimal);
	}

	static bool Found(MyProtocol p, string field, ProtocolInterface.SearchType type, ulong value)
	{
		ProtocolInterface.SearchConditions cond = new ProtocolInterface.SearchConditions();
		cond.FieldName = field;
		cond.Type = type;
		cond.Value = value;
		p.Search(new ProtocolInterface.SearchConditions[] { cond }, 0);
		// Search reports its outcome on the condition object itself.
		return cond.Result;
	}

	[Fact]
	public void MemoryReadAndCompletionDecodeToTheirHeaderFields()
	{
		MyProtocol rd = Decode(Tlp(0x123, MemRd32));
		Assert.Equal("Memory Read", rd.GetPacketTypeName(rd.GetPacketType(0), 0));
		Assert.Equal("0", Dec(rd, "Fmt"));
		Assert.Equal("0", Dec(rd, "Type"));
		Assert.Equal("1", Dec(rd, "Length"));
		Assert.Equal("291", Dec(rd, "Sequence Number"));
		rd.SetDisplayFormat("Requester ID", ProtocolInterface.DisplayTypes.Hex, 0);
		// 12:03.5 packs as bus<<8 | device<<3 | function = 0x1200 | 0x18 | 5 = 0x121D.
		Assert.Equal("0x121D", rd.GetField("Requester ID", 0));
		Assert.Equal("0x2A", rd.GetField("Tag", 0));
		Assert.Equal("0xFEDC1230", rd.GetField(rd.GetIDforFieldName("Address", 0), ProtocolInterface.DisplayTypes.Hex));

		MyProtocol cpl = Decode(Tlp(0x124, CplD));
		Assert.Equal("Completion", cpl.GetPacketTypeName(cpl.GetPacketType(0), 0));
		// CplD's first byte 0x4A is 010 01010, so Fmt is 2 and Type is 10.
		Assert.Equal("2", Dec(cpl, "Fmt"));
		Assert.Equal("10", Dec(cpl, "Type"));
		Assert.Equal("1", Dec(cpl, "Length"));
		cpl.SetDisplayFormat("Requester ID", ProtocolInterface.DisplayTypes.Hex, 0);
		cpl.SetDisplayFormat("Completer ID", ProtocolInterface.DisplayTypes.Hex, 0);
		Assert.Equal("0x121D", cpl.GetField("Requester ID", 0));
		Assert.Equal("0x0100", cpl.GetField("Completer ID", 0));
		Assert.Equal("42", Dec(cpl, "Tag"));
		Assert.Equal("4", Dec(cpl, "Byte Count"));
		Assert.Equal("0xDEADBEEF", cpl.GetField(cpl.GetIDforFieldName("Data", 0), ProtocolInterface.DisplayTypes.Hex));
	}

	[Fact]
	public void LinkCrcsPassGoodPacketsAndFlagCorruptedOnes()
	{
		byte[] good = Tlp(0x124, CplD);
		Assert.Equal("", Decode(good).GetError(0, "LCRC"));

		byte[] badLcrc = (byte[])good.Clone();
		// The last 8 bits are END, so this flips the final bit of the LCRC.
		badLcrc[good.Length - 9] ^= 1;
		Assert.StartsWith("Incorrect LCRC", Decode(badLcrc).GetError(0, "LCRC"));

		byte[] badData = (byte[])good.Clone();
		// The data DW covers bits Length-72 to Length-41, ahead of 32 LCRC bits and 8 END bits.
		// Length-48 is bit 24 of that DW, the top bit of 0xEF.
		badData[good.Length - 48] ^= 1;		// a bit of the data DW
		Assert.StartsWith("Incorrect LCRC", Decode(badData).GetError(0, "LCRC"));

		byte[] dllp = Dllp(new byte[] { 0x00, 0x00, 0x01, 0x23 });
		MyProtocol p = Decode(dllp);
		Assert.Equal("ACK DLLP", p.GetPacketTypeName(p.GetPacketType(0), 0));
		Assert.NotNull(p.GetField("CRC", 0));
		Assert.Equal("", p.GetError(0, "CRC"));
		dllp[3 * 8 + 3] ^= 1;		// bit 4 of the DLLP's third byte
		Assert.StartsWith("Incorrect CRC", Decode(dllp).GetError(0, "CRC"));
	}

	[Fact]
	public void SearchComparesTheFieldWithTheConditionValue()
	{
		MyProtocol rd = Decode(Tlp(0x123, MemRd32));
		Assert.True(Found(rd, "Tag", ProtocolInterface.SearchType.Equal, 0x2A));
		Assert.False(Found(rd, "Tag", ProtocolInterface.SearchType.Equal, 0x2B));
		// MemRd32's second byte is 0, so Traffic Class is 0.
		Assert.True(Found(rd, "Traffic Class", ProtocolInterface.SearchType.LessEqual, 0));
		Assert.True(Found(rd, "Traffic Class", ProtocolInterface.SearchType.Less, 1));
		Assert.False(Found(rd, "Traffic Class", ProtocolInterface.SearchType.GreaterEqual, 1));
		// A text value, even one equal to the hex display, does not match.
		ProtocolInterface.SearchConditions text = new ProtocolInterface.SearchConditions { FieldName = "Requester ID", Type = ProtocolInterface.SearchType.Equal, Value = "0x121D" };
		rd.Search(new[] { text }, 0);
		Assert.False(text.Result);
		Assert.NotEmpty(rd.GetFieldType("Packet No", 0).SupportedDisplayTypes);
		MyProtocol cpl = Decode(Tlp(0x124, CplD));
		Assert.True(Found(cpl, "Fmt", ProtocolInterface.SearchType.Greater, 1));
		Assert.False(Found(cpl, "Type", ProtocolInterface.SearchType.LessEqual, 9));
		Assert.True(Found(cpl, "Bus Number (Completer)", ProtocolInterface.SearchType.Greater, 0));
		Assert.False(Found(cpl, "Function Number (Completer)", ProtocolInterface.SearchType.GreaterEqual, 1));
		// 0xFEDC1230 and 0x1_00000040 both exceed 0x1000. The 4DW address does so only through its
		// upper DW.
		foreach (MyProtocol p in new[] { rd, Decode(Tlp(0x125, MemRd64)) })
		{
			Assert.True(Found(p, "Address", ProtocolInterface.SearchType.Greater, 0x1000));
			Assert.True(Found(p, "Address", ProtocolInterface.SearchType.GreaterEqual, 0x1000));
			Assert.False(Found(p, "Address", ProtocolInterface.SearchType.Less, 0x1000));
			Assert.False(Found(p, "Address", ProtocolInterface.SearchType.LessEqual, 0x1000));
		}
	}

	[Fact]
	public void SaveAndLoadGiveBackTheDecodedPacket()
	{
		MyProtocol loaded = SavedAndLoaded(Decode(Tlp(0x124, CplD)));
		Assert.Equal(7, loaded.PacketNr);
		Assert.Equal("Completion", loaded.GetPacketTypeName(loaded.GetPacketType(0), 0));
		Assert.Equal("42", Dec(loaded, "Tag"));
		Assert.Equal("0xDEADBEEF", loaded.GetField(loaded.GetIDforFieldName("Data", 0), ProtocolInterface.DisplayTypes.Hex));
		Assert.Equal("", loaded.GetError(0, "LCRC"));
		DataTransport packet = loaded.GetPacket(0);
		Assert.Equal("PCI Express Packet Layer", packet.Name);
		Assert.Equal("", packet.Error);

		byte[] pm = { 0x20, 0x01, 0x23, 0x45 };		// PM DLLP, 24 reserved bits 0x012345
		// 0x012345 is 74565.
		Assert.Equal("74565", Dec(SavedAndLoaded(Decode(Dllp(pm))), "Reserved"));
	}

	[Fact]
	public void TooShortPacketEndsUnexpectedlyAndKeepsItsLastBitsAsUnconsumed()
	{
		// STP, sequence number, first header DW and the upper 4 bits of the requester's bus number
		byte[] bits = new byte[8 + 16 + 32 + 4];
		// 60 bits, and the 4 bits of 0x12 that are kept are 0001. Length still decodes as 1, and
		// those 4 bits show as unconsumed 0x1.
		System.Array.Copy(Tlp(0x123, MemRd32), bits, bits.Length);
		MyProtocol loaded = SavedAndLoaded(Decode(bits));
		Assert.Equal("Unexpected end of packet\n", loaded.GetPacket(0).Error);
		Assert.Equal("1", Dec(loaded, "Length"));
		Assert.Equal("0x1", loaded.GetField("Unconsumed data", 0));
	}
}
