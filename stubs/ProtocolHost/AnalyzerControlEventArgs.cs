// Stands in for the analyzer host's AnalyzerControlEventArgs: an event a PacketViewer raises or
// is sent, with its arguments.
using System;

namespace Agilent.BRARENIA.ALDEREL
{
	public class AnalyzerControlEventArgs : EventArgs
	{
		public enum AnalyzerControlEventType
		{
			/// <summary>
			/// The column widths of a viewer changed; the argument is the viewer instance.
			/// </summary>
			COLWIDTH_CHANGED,
			P_COLWIDTHCHANGE = COLWIDTH_CHANGED,
			/// <summary>
			/// Open the packets whose numbers are the arguments.
			/// </summary>
			OPENPACKETS
		}

		private AnalyzerControlEventType type;
		private long[] arguments;

		public AnalyzerControlEventArgs(AnalyzerControlEventType type, long[] arguments)
		{
			this.type = type;
			this.arguments = arguments;
		}

		public AnalyzerControlEventType Type
		{
			get { return this.type; }
		}

		public long[] Arguments
		{
			get { return this.arguments; }
		}
	}
}
