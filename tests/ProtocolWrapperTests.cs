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
	/// <summary>
	/// A PCI Express completion with one data DW (CplD: Fmt 2, Type 0x0A, Length 1, completer
	/// 01:00.0, byte count 4, requester 02:00.0, tag 0x2A) as it goes over the link.
	/// </summary>
	private static byte[] CompletionTlpBits()
	{
		return PciExpressDecoderTests.Tlp(5, new byte[] { 0x4A, 0x00, 0x00, 0x01, 0x01, 0x00, 0x00, 0x04, 0x02, 0x00, 0x2A, 0x00, 0x12, 0x34, 0x56, 0x78 });
	}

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
			Assert.True(requests.ImportBitStream(0, DecoderTests.RequestBits(256, 3, 5, 0x2A, 100, 0, 0), null, null, 0, "QuaviNix", new Hashtable()));
			Assert.Equal("256", Cell(requestViewer, 0, "Chunk Length Of Payload"));
			Assert.Equal("3", Cell(requestViewer, 0, "Repeat"));
			Assert.Equal("5", Cell(requestViewer, 0, "Priority"));
			Assert.Equal("00101010", Cell(requestViewer, 0, "Tag"));
			Assert.Equal("", Cell(requestViewer, 0, "Errors"));

			ProtocolWrapper completions = new ProtocolWrapper();
			PacketViewer completionViewer = Viewer(completions, "Completion Status", "Repeat", "Errors");
			Hashtable vars = new Hashtable();
			vars["RCBUnit"] = 1;
			Assert.True(completions.ImportBitStream(0, DecoderTests.CompletionBits(1, 2, 4, 6, 0, 1), null, null, 0, "VelbeVio", vars));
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
