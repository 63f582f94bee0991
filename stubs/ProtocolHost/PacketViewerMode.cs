// Stands in for the analyzer host's PacketViewerMode: what kind of packets a PacketViewer lists.
namespace Agilent.BRARENIA.ALDEREL
{
	public enum PacketViewerMode
	{
		COMPLETION_PACKET,
		REQUEST
	}
}
