using System.Collections;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL;
using Xunit;

/// <summary>
/// The host's part: bit streams imported into a ProtocolWrapper by protocol name are decoded by the
/// decoder of that name (found beside the test assembly) and shown by a PacketViewer.
/// </summary>
public class ProtocolWrapperTests
{
	#region Bit streams (one byte per bit, most significant bit first)

	private static void Put(ArrayList bits, ulong value, int width)
	{
		for (int bit = width; bit > 0; )
			bits.Add((byte)((value >> (--bit)) & 1));
	}

	/// <summary>
	/// Request behaviour line as TLPReqBehavior.exportBitStreamToProtocolWrapper writes it (no SI
	/// behaviour, auto tag 0): chunks, repeat, priority, auto tag, tag, gap, TD code, LCRC,
	/// disparity, payload size, poisoned, nullified.
	/// </summary>
	private static byte[] RequestBehaviorBits(uint chunks, uint repeat, uint priority, uint tag, uint gap)
	{
		ArrayList bits = new ArrayList();
		Put(bits, chunks, 12);
		Put(bits, repeat, 8);
		Put(bits, priority, 4);
		Put(bits, 0, 1);
		Put(bits, tag, 8);
		Put(bits, gap, 14);
		Put(bits, 0, 2);
		Put(bits, 0, 5);
		return (byte[])bits.ToArray(typeof(byte));
	}

	/// <summary>
	/// Completion behaviour line as TLPCompletion.exportBitStreamToProtocolWrapper writes it
	/// (TD code 0, so no ECRC bit): status, RCB, repeat, priority, TD code, LCRC, disparity,
	/// payload size, poisoned, nullified.
	/// </summary>
	private static byte[] CompletionBehaviorBits(uint status, uint rcb, uint repeat, uint priority, uint lcrc)
	{
		ArrayList bits = new ArrayList();
		Put(bits, status, 3);
		Put(bits, rcb, 6);
		Put(bits, repeat, 8);
		Put(bits, priority, 4);
		Put(bits, 0, 2);
		Put(bits, lcrc, 1);
		Put(bits, 0, 4);
		return (byte[])bits.ToArray(typeof(byte));
	}

	/// <summary>
	/// A PCI Express completion with one data DW (CplD: Fmt 2, Type 0x0A, Length 1) as it goes
	/// over the link: STP, sequence number, 3 DW header, data, LCRC, END.
	/// </summary>
	private static byte[] CompletionTlpBits()
	{
		ArrayList bits = new ArrayList();
		Put(bits, 0xFB, 8);
		Put(bits, 0x0005, 16);
		Put(bits, 0, 1);
		Put(bits, 2, 2);
		Put(bits, 0x0A, 5);
		Put(bits, 0, 8);
		Put(bits, 0, 6);
		Put(bits, 1, 10);
		Put(bits, 0x0100, 16);
		Put(bits, 0, 4);
		Put(bits, 4, 12);
		Put(bits, 0x0200, 16);
		Put(bits, 0x2A, 8);
		Put(bits, 0, 8);
		Put(bits, 0x12345678, 32);
		Put(bits, 0, 32);
		Put(bits, 0xFD, 8);
		return (byte[])bits.ToArray(typeof(byte));
	}

	#endregion

	private static PacketViewer Viewer(ProtocolWrapper wrapper, params string[] columns)
	{
		PacketViewer viewer = new PacketViewer(PacketViewerMode.COMPLETION_PACKET);
		viewer.SetWrapper(wrapper);
		viewer.ColumnNames = columns;
		return viewer;
	}

	private static DataGridView Grid(PacketViewer viewer)
	{
		return (DataGridView)viewer.Controls[0];
	}

	private static string Cell(PacketViewer viewer, int row, string column)
	{
		return (string)Grid(viewer).Rows[row].Cells[column].Value;
	}

	[Fact]
	public void ImportedLines_AreDecodedByTheDecoderOfTheirProtocolName()
	{
		UiThread.Run(() =>
		{
			ProtocolWrapper requests = new ProtocolWrapper();
			PacketViewer requestViewer = Viewer(requests, "Chunk Length Of Payload", "Repeat", "Priority", "Tag", "Errors");
			Assert.True(requests.ImportBitStream(0, RequestBehaviorBits(256, 3, 5, 0x2A, 100), null, null, 0, "QuaviNix", new Hashtable()));
			Assert.Equal("256", Cell(requestViewer, 0, "Chunk Length Of Payload"));
			Assert.Equal("3", Cell(requestViewer, 0, "Repeat"));
			Assert.Equal("5", Cell(requestViewer, 0, "Priority"));
			Assert.Equal("00101010", Cell(requestViewer, 0, "Tag"));
			Assert.Equal("", Cell(requestViewer, 0, "Errors"));

			ProtocolWrapper completions = new ProtocolWrapper();
			PacketViewer completionViewer = Viewer(completions, "Completion Status", "Repeat", "Errors");
			Hashtable vars = new Hashtable();
			vars["RCBUnit"] = 1;
			Assert.True(completions.ImportBitStream(0, CompletionBehaviorBits(1, 2, 4, 6, 1), null, null, 0, "VelbeVio", vars));
			Assert.Equal("Unsupported Request (UR)", Cell(completionViewer, 0, "Completion Status"));
			Assert.Equal("0x04", Cell(completionViewer, 0, "Repeat"));
			Assert.Equal("Incorrect LCRC", Cell(completionViewer, 0, "Errors"));
		});
	}

	[Fact]
	public void PciExpressPacket_IsDecoded()
	{
		UiThread.Run(() =>
		{
			ProtocolWrapper wrapper = new ProtocolWrapper();
			PacketViewer viewer = Viewer(wrapper, "Fmt", "Type", "Length", "Data");
			Assert.True(wrapper.ImportBitStream(0, CompletionTlpBits(), null, null, 0, "PCI Express", new Hashtable()));
			Assert.Equal("3DW header, with data", Cell(viewer, 0, "Fmt"));
			Assert.Equal("Completion with data", Cell(viewer, 0, "Type"));
			Assert.Equal("0000000001", Cell(viewer, 0, "Length"));
			Assert.Equal("0x12345678", Cell(viewer, 0, "Data"));
		});
	}

	[Fact]
	public void UnknownProtocol_FailsButKeepsIndicesInStepWithTheCallersList()
	{
		UiThread.Run(() =>
		{
			ProtocolWrapper wrapper = new ProtocolWrapper();
			PacketViewer viewer = Viewer(wrapper, "Fmt");
			Assert.True(wrapper.ImportBitStream(0, CompletionTlpBits(), null, null, 0, "PCI Express", new Hashtable()));
			Assert.False(wrapper.ImportBitStream(1, CompletionTlpBits(), null, null, 0, "No Such Protocol", new Hashtable()));
			Assert.True(wrapper.ImportBitStream(2, CompletionTlpBits(), null, null, 0, "PCI Express", new Hashtable()));
			Assert.Equal("", Cell(viewer, 1, "Fmt"));

			// as SICompletionControl trims its list: index 0 goes, the numbers stay with their packets
			wrapper.RemovePacket(0);
			Assert.Equal(2, Grid(viewer).Rows.Count);
			Assert.Equal(1, wrapper.GetPacketNr(0));
			Assert.Equal(2, wrapper.GetPacketNr(1));
			Assert.Equal("", Cell(viewer, 0, "Fmt"));
			Assert.Equal("3DW header, with data", Cell(viewer, 1, "Fmt"));

			viewer.SendEvent(this, new AnalyzerControlEventArgs(AnalyzerControlEventArgs.AnalyzerControlEventType.OPENPACKETS, new long[] { wrapper.GetPacketNr(1) }));
			Assert.False(Grid(viewer).Rows[0].Selected);
			Assert.True(Grid(viewer).Rows[1].Selected);
			viewer.OpenPackets(new long[] { 0 });
			Assert.True(Grid(viewer).Rows[0].Selected);
			Assert.False(Grid(viewer).Rows[1].Selected);
		});
	}
}
