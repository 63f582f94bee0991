extern alias QuaviNix;
extern alias VelbeVio;

using System.Collections;
using System.IO;
using Agilent.BRARENIA.ALDEREL;
using Xunit;
using QuaviNixProtocol = QuaviNix::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.MyProtocol;
using VelbeVioProtocol = VelbeVio::Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.MyProtocol;

/// <summary>
/// The QuaviNix (request behaviour) and VelbeVio (completion behaviour) decoders, driven through
/// their MyProtocol the way the host drives a decoder.
/// </summary>
public class DecoderTests
{
	#region Bit streams (one byte per bit, most significant bit first)

	private static void Put(ArrayList bits, uint value, int width)
	{
		for (int bit = width; bit > 0; )
			bits.Add((byte)((value >> (--bit)) & 1));
	}

	private static byte[] ToArray(ArrayList bits)
	{
		return (byte[])bits.ToArray(typeof(byte));
	}

	/// <summary>
	/// Request behaviour line in the layout of TLPReqBehavior.exportBitStreamToProtocolWrapper
	/// (no SI behaviour): chunks, repeat, priority, auto tag, tag (auto tag 0), gap, TD code,
	/// LCRC, disparity, payload size, poisoned, nullified.
	/// </summary>
	private static byte[] RequestBits(uint chunks, uint repeat, uint priority, uint tag, uint gap, uint td, uint disparity)
	{
		ArrayList bits = new ArrayList();
		Put(bits, chunks, 12);
		Put(bits, repeat, 8);
		Put(bits, priority, 4);
		Put(bits, 0, 1);
		Put(bits, tag, 8);
		Put(bits, gap, 14);
		Put(bits, td, 2);
		Put(bits, 0, 1);
		Put(bits, disparity, 1);
		Put(bits, 0, 3);
		return ToArray(bits);
	}

	/// <summary>
	/// Completion behaviour line in the layout of TLPCompletion.exportBitStreamToProtocolWrapper:
	/// status, RCB, repeat, priority, TD code, ECRC (TD code 1 or 3), LCRC, disparity, payload
	/// size, poisoned, nullified.
	/// </summary>
	private static byte[] CompletionBits(uint status, uint rcb, uint repeat, uint priority, uint td, uint lcrc)
	{
		ArrayList bits = new ArrayList();
		Put(bits, status, 3);
		Put(bits, rcb, 6);
		Put(bits, repeat, 8);
		Put(bits, priority, 4);
		Put(bits, td, 2);
		if (td == 1 || td == 3)
			Put(bits, 0, 1);
		Put(bits, lcrc, 1);
		Put(bits, 0, 4);
		return ToArray(bits);
	}

	#endregion

	#region Host side

	private static bool Decode(ProtocolInterface decoder, string name, byte[] bits, Hashtable vars)
	{
		vars["DataInputDevice"] = name;
		decoder.SetVariables(vars, "test", new TransactionBuilder(), 0, new string[8], new string[8]);
		return decoder.ProcessPacket(bits, null, 0, ProtocolInterface.Direction.Downstream, 1234, 7, false);
	}

	/// <summary>
	/// Saves the decoded packet and loads it into a fresh decoder, as the host does before it
	/// shows a packet.
	/// </summary>
	private static T SaveAndLoad<T>(ProtocolInterface decoder) where T : ProtocolInterface, new()
	{
		MemoryStream stream = new MemoryStream();
		decoder.Save(stream, 0);
		stream.Position = 0;
		T loaded = new T();
		Assert.True(loaded.Load(stream, 0));
		return loaded;
	}

	private static bool Search(ProtocolInterface decoder, string field, ProtocolInterface.SearchType type, object value)
	{
		ProtocolInterface.SearchConditions cond = new ProtocolInterface.SearchConditions();
		cond.FieldName = field;
		cond.Type = type;
		cond.Value = value;
		decoder.Search(new ProtocolInterface.SearchConditions[] { cond }, 0);
		return cond.Result;
	}

	#endregion

	#region QuaviNix

	[Fact]
	public void QuaviNix_DecodesRequestBehaviourLine()
	{
		QuaviNixProtocol decoder = new QuaviNixProtocol();
		byte[] bits = RequestBits(256, 3, 5, 0x2A, 100, 0, 0);
		Assert.Equal(54, bits.Length);
		Assert.True(Decode(decoder, "QuaviNix", bits, new Hashtable()));

		QuaviNixProtocol loaded = SaveAndLoad<QuaviNixProtocol>(decoder);
		Assert.Equal("256", loaded.GetField("Chunk Length Of Payload", 0));
		Assert.Equal("3", loaded.GetField("Repeat", 0));
		Assert.Equal("5", loaded.GetField("Priority", 0));
		Assert.Equal("00101010", loaded.GetField("Tag", 0));
		Assert.Equal("00000001100100", loaded.GetField("Gap", 0));
		Assert.Equal("", loaded.GetField("Errors", 0));
		Assert.Equal("Request behavior", loaded.GetPacketTypeName(loaded.GetPacketType(0), 0));

		Assert.True(Search(loaded, "Repeat", ProtocolInterface.SearchType.Equal, (ulong)3));
		Assert.True(Search(loaded, "Tag", ProtocolInterface.SearchType.Greater, (ulong)0x20));
		Assert.False(Search(loaded, "Tag", ProtocolInterface.SearchType.LessThan, (ulong)0x20));

		// the host's field information covers every value the line's unsigned fields hold
		Assert.Equal(0, loaded.GetFieldType("Tag", 0).MinValue);
		Assert.Equal(255UL, loaded.GetFieldType("Tag", 0).MaxValue);
		Assert.Equal(16383UL, loaded.GetFieldType("Gap", 0).MaxValue);
		Assert.NotEmpty(loaded.GetFieldType("Packet No", 0).SupportedDisplayTypes);
	}

	[Fact]
	public void QuaviNix_ReportsErrorBitsAndShortStreams()
	{
		QuaviNixProtocol decoder = new QuaviNixProtocol();
		Assert.True(Decode(decoder, "QuaviNix", RequestBits(256, 3, 5, 0x2A, 100, 0, 1), new Hashtable()));
		QuaviNixProtocol loaded = SaveAndLoad<QuaviNixProtocol>(decoder);
		Assert.Equal("Incorrect Disparity", loaded.GetField("Errors", 0));
		Assert.True(Search(loaded, "Errors", ProtocolInterface.SearchType.StartsWith, "Incorrect"));

		// a stream that ends inside the Gap field: the fields before it decode, Gap and the
		// error bits do not
		byte[] bits = RequestBits(256, 3, 5, 0x2A, 100, 0, 1);
		byte[] shortBits = new byte[40];
		System.Array.Copy(bits, shortBits, shortBits.Length);
		Assert.True(Decode(decoder, "QuaviNix", shortBits, new Hashtable()));
		Assert.Equal("00101010", decoder.GetField("Tag", 0));
		Assert.Equal("", decoder.GetField("Gap", 0));
		Assert.Equal("", decoder.GetField("Disparity", 0));
	}

	#endregion

	#region VelbeVio

	[Fact]
	public void VelbeVio_DecodesCompletionBehaviourLine()
	{
		VelbeVioProtocol decoder = new VelbeVioProtocol();
		Hashtable vars = new Hashtable();
		vars["RCBUnit"] = 1;
		byte[] bits = CompletionBits(1, 2, 4, 6, 1, 1);
		Assert.Equal(29, bits.Length);
		Assert.True(Decode(decoder, "VelbeVio", bits, vars));

		VelbeVioProtocol loaded = SaveAndLoad<VelbeVioProtocol>(decoder);
		Assert.Equal("Unsupported Request (UR)", loaded.GetField("Completion Status", 0));
		Assert.Equal("2", loaded.GetField("Read Completion Boundary", 0));
		Assert.Equal(0xD60C079300010008UL, loaded.GetIDforFieldName("Read Completion Boundary", 0));
		Assert.Equal("0x04", loaded.GetField("Repeat", 0));
		Assert.Equal("Correct", loaded.GetField("ECRC", 0));
		Assert.Equal("Incorrect LCRC", loaded.GetField("Errors", 0));
		Assert.Equal("Completion", loaded.GetPacketTypeName(loaded.GetPacketType(0), 0));
		Assert.Empty(loaded.GetFieldType("Unconsumed data", 0).KnownValues);

		// LCRC is 1
		Assert.True(Search(loaded, "LCRC", ProtocolInterface.SearchType.GT, (ulong)0));
		Assert.True(Search(loaded, "LCRC", ProtocolInterface.SearchType.GTE, (ulong)1));
		Assert.False(Search(loaded, "LCRC", ProtocolInterface.SearchType.LT, (ulong)1));
		Assert.False(Search(loaded, "TLP Nullified", ProtocolInterface.SearchType.GreaterThan, (ulong)0));
		Assert.True(Search(loaded, "TLP Nullified", ProtocolInterface.SearchType.LessThan, (ulong)1));
	}

	[Fact]
	public void VelbeVio_ReportsDigestErrorAndShortStreams()
	{
		VelbeVioProtocol decoder = new VelbeVioProtocol();
		// TD code 2: digest marked present but missing, so no ECRC bit follows
		byte[] bits = CompletionBits(0, 2, 4, 6, 2, 0);
		Assert.Equal(28, bits.Length);
		Assert.True(Decode(decoder, "VelbeVio", bits, new Hashtable()));
		VelbeVioProtocol loaded = SaveAndLoad<VelbeVioProtocol>(decoder);
		Assert.Equal("TLP Digest Marked Present But Missing", loaded.GetField("Errors", 0));
		Assert.Equal("", loaded.GetField("ECRC", 0));
		Assert.Equal("Correct", loaded.GetField("LCRC", 0));

		byte[] shortBits = new byte[20];
		System.Array.Copy(bits, shortBits, shortBits.Length);
		Assert.True(Decode(decoder, "VelbeVio", shortBits, new Hashtable()));
		Assert.Equal("0x04", decoder.GetField("Repeat", 0));
		Assert.Equal("", decoder.GetField("Priority", 0));
	}

	#endregion
}
