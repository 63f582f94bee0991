/*
 * Receives analyzer event callbacks through the IAlleTecAnalyzerEvents interface and forwards each
 * one, with its arguments unchanged, to the delegate stored for that event. A callback whose
 * delegate field is null is dropped, so one instance can serve a single event while its other
 * fields stay null.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace AlleTec
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM sees this object only
	/// through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IAlleTecAnalyzerEvents_SinkHelper : IAlleTecAnalyzerEvents
	{
		public int m_dwCookie;
		public IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler m_TrigSeqChangedDelegate;
		public IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler m_TrigSeqStateChangedDelegate;
		public IAlleTecAnalyzerEvents_StatusChangedEventHandler m_StatusChangedDelegate;
		public IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler m_AnalyzerPropChangedDelegate;
		public void TrigSeqChanged(int gui, string name)
		{
			if (m_TrigSeqChangedDelegate != null)
			{
				m_TrigSeqChangedDelegate(gui, name);
			}
		}
		public void TrigSeqStateChanged(int gui, string name)
		{
			if (m_TrigSeqStateChangedDelegate != null)
			{
				m_TrigSeqStateChangedDelegate(gui, name);
			}
		}
		public void StatusChanged(int gui, EPCIEAnalyzerStatus newStatus, int reason)
		{
			if (m_StatusChangedDelegate != null)
			{
				m_StatusChangedDelegate(gui, newStatus, reason);
			}
		}
		public void AnalyzerPropChanged(int gui, EPCIEAnalyzerProp whatChanged, int value)
		{
			if (m_AnalyzerPropChangedDelegate != null)
			{
				m_AnalyzerPropChangedDelegate(gui, whatChanged, value);
			}
		}

		internal IAlleTecAnalyzerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_TrigSeqChangedDelegate = null;
			m_TrigSeqStateChangedDelegate = null;
			m_StatusChangedDelegate = null;
			m_AnalyzerPropChangedDelegate = null;
		}

	}

}
