// Stands in for the analyzer host's AnalyzerControlEventHandler: the handler of a PacketViewer's
// AnalyzerControlEvent.
namespace Agilent.BRARENIA.ALDEREL
{
	public delegate void AnalyzerControlEventHandler(object sender, AnalyzerControlEventArgs e);
}
