using System;
using System.Collections;
using System.Xml;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Completion setup page: the completion behaviour lines of completion queues 0 and 1.
	/// </summary>
	public class CompletionSetupDisplay : BehaviorLinesPage
	{
		public static string PAGE_NAME = "Completions";

		public CompletionSetupDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_COMPLETIONS, "CompletionSetup",
				SaveControl.SAVEITEMS.COMPLETION_QUEUE_0, SaveControl.SAVEITEMS.COMPLETION_QUEUE_1)
		{
			initLines(AnalyzerControlConfig.AnalyzerControlTypes.COMPLETION_PACKETVIEWER, "CompletionQueue", "queue", "TLPCompletionLine",
				"Completion Queue 0", "Completion Queue 1");
			contentApplied();
		}

		#region Lines
		protected override object newLine()
		{
			return new TLPCompletion();
		}

		protected override object readLine(XmlValidatingReader reader)
		{
			TLPCompletion line = new TLPCompletion();
			line.importFromXML(reader);
			return line;
		}

		protected override string lineAsXML(object line)
		{
			return ((TLPCompletion)line).exportAsXML();
		}

		/// <summary>
		/// The viewer decodes the lines with VelbeVio.
		/// </summary>
		protected override void showLine(ProtocolWrapper protocolwrapper, int lineno, object line)
		{
			protocolwrapper.ImportBitStream((uint)lineno, ((TLPCompletion)line).exportBitStreamToProtocolWrapper(), null, null, 0, "VelbeVio", new Hashtable(2));
		}
		#endregion

		#region Hardware
		protected override void clearChannel(AlleTec.AlleTecExerciser exerciser, int porthandle, int queue)
		{
			for (int n = exerciser.CompBehLineCountGet(porthandle, (AlleTec.EPCIECompQueue)queue); n > 0; n--)
				exerciser.CompBehLineDelete(porthandle, (AlleTec.EPCIECompQueue)queue, 0);
		}

		protected override object writeLine(AlleTec.AlleTecExerciser exerciser, int porthandle, int queue, int lineno, object line)
		{
			TLPCompletion readback = new TLPCompletion();
			if (((TLPCompletion)line).insertLineToMemory(exerciser, porthandle, (AlleTec.EPCIECompQueue)queue, lineno) != 0
				|| readback.readLineFromMemory(exerciser, porthandle, (AlleTec.EPCIECompQueue)queue, lineno) != 0)
				throw new Exception();
			return readback;
		}
		#endregion
	}
}
