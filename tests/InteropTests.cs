/*
 * Drives the interop sink helpers and event providers directly, with no COM object behind them.
 * Each sink test sets one delegate field, fires an event of another kind first, then fires the
 * matching one and compares the arguments it captured. The provider test builds each provider by
 * reflection and removes a handler it never added from every event.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AlleTec;
using TallalorSession;
using Xunit;

/// <summary>
/// The interop parts' sink helpers: each event reaches the delegate set on the helper; events whose
/// delegate is not set are dropped. The event providers' removes leave them unchanged when no sink is there.
/// </summary>
public class InteropTests
{
	[Fact]
	public void ExerciserSinkHelperHandsEventToItsDelegate()
	{
		IAlleTecExerciserEvents_SinkHelper sink = new IAlleTecExerciserEvents_SinkHelper();
		// Stays null until the delegate runs, so the Assert.Null after the other event shows that
		// event reached no delegate.
		object[] received = null;
		sink.m_ExerciserStatusChangedDelegate = delegate(int port, EPCIEExerciserStatusEvent prop, int status)
		{
			received = new object[] { port, prop, status };
		};

		sink.ConfigSpaceChanged(1, 0, 8, 0x1234, 0);
		Assert.Null(received);
		sink.ExerciserStatusChanged(1, EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_NEGOTIATED_LINK_WIDTH, 4);
		Assert.Equal(new object[] { 1, EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_NEGOTIATED_LINK_WIDTH, 4 }, received);
	}

	[Fact]
	public void SessionSinkHelperHandsEventToItsDelegate()
	{
		ITallalorPortSelectorEvents_SinkHelper sink = new ITallalorPortSelectorEvents_SinkHelper();
		object[] received = null;
		sink.m_ModuleStateChangedDelegate = delegate(int port, ETallalorModuleState state)
		{
			received = new object[] { port, state };
		};

		sink.PortAdded(2);
		Assert.Null(received);
		sink.ModuleStateChanged(2, (ETallalorModuleState)1);
		Assert.Equal(new object[] { 2, (ETallalorModuleState)1 }, received);
	}

	[Fact]
	public void EventProvidersLeaveEverythingUnchangedWhenANeverAddedHandlerIsRemoved()
	{
		foreach (Type sinkOwner in new[] { typeof(IAlleTecExerciserEvents_Event), typeof(IAlleTecAnalyzerEvents_Event) })
		{
			// The provider type is found by name in the interface's assembly, for example
			// IAlleTecExerciserEvents_Event becomes IAlleTecExerciserEvents_EventProvider.
			Type provider = sinkOwner.Assembly.GetType(sinkOwner.FullName.Replace("_Event", "_EventProvider"));
			// The array holds one null element, so the constructor gets a single argument that is
			// null rather than no arguments.
			object events = Activator.CreateInstance(provider, new object[] { null });
			foreach (EventInfo e in sinkOwner.GetEvents())
			{
				// A do-nothing handler of the event's own delegate type: one parameter per Invoke
				// parameter and an empty body. The test asserts nothing, so it passes when no
				// remove throws.
				ParameterExpression[] args = e.EventHandlerType.GetMethod("Invoke").GetParameters().Select(a => Expression.Parameter(a.ParameterType)).ToArray();
				e.RemoveEventHandler(events, Expression.Lambda(e.EventHandlerType, Expression.Empty(), args).Compile());
			}
		}
	}
}
