/*
 * Bridges COM connection-point events from a source object to .NET event handlers. The provider
 * keeps the source's connection point container. The first handler added to any event looks up one
 * connection point and starts a list of sinks. Every add builds a fresh sink helper, advises it to
 * get its own cookie, stores the handler in the field for that event and keeps the sink in the
 * list. Remove finds the first sink holding an equal handler, drops it and unadvises its cookie.
 * After the last sink goes, the connection point is released and both fields reset, so the next
 * add starts over; all adds and removes share one lock.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Runtime.CompilerServices;

namespace AlleTec
{
	/// <summary>
	/// Sink object handed to Advise. Each callback forwards its arguments to the stored delegate
	/// for that event and does nothing when that delegate is null. The provider sets only one
	/// delegate per instance, so each sink serves exactly one handler.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IAlleTecExerciserEvents_SinkHelper : IAlleTecExerciserEvents
	{
		/// <summary>
		/// Connection cookie that Advise writes here and that Unadvise is later given to detach
		/// this sink; it stays zero until the sink is advised.
		/// </summary>
		public int m_dwCookie;
		public IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler m_ProtErrInternalGUIStatusChangedDelegate;
		public IAlleTecExerciserEvents_LaneSkewChangedEventHandler m_LaneSkewChangedDelegate;
		public IAlleTecExerciserEvents_HWChannelChangedEventHandler m_HWChannelChangedDelegate;
		public IAlleTecExerciserEvents_DllPhyChangedEventHandler m_DllPhyChangedDelegate;
		public IAlleTecExerciserEvents_ExerciserChangedEventHandler m_ExerciserChangedDelegate;
		public IAlleTecExerciserEvents_VCChangedEventHandler m_VCChangedDelegate;
		public IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler m_ExerciserStatusChangedDelegate;
		public IAlleTecExerciserEvents_DecoderChangedEventHandler m_DecoderChangedDelegate;
		public IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler m_ConfigSpacePropChangedDelegate;
		public IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler m_ConfigSpaceChangedDelegate;
		/// <summary>
		/// The null check also covers a callback arriving between Advise and the provider storing
		/// the delegate, because the sink is live before its delegate field is set.
		/// </summary>
		public void ProtErrInternalGUIStatusChanged(int gui, int protocolError, int dataLinkError, int physicalError)
		{
			if (m_ProtErrInternalGUIStatusChangedDelegate != null)
			{
				m_ProtErrInternalGUIStatusChangedDelegate(gui, protocolError, dataLinkError, physicalError);
			}
		}
		public void LaneSkewChanged(int gui, int lane, int skew)
		{
			if (m_LaneSkewChangedDelegate != null)
			{
				m_LaneSkewChangedDelegate(gui, lane, skew);
			}
		}
		public void HWChannelChanged(int hc, EPCIEHwChannel channel, EPCIEHwChannelProp channelProp, int bIsForTxDirection)
		{
			if (m_HWChannelChangedDelegate != null)
			{
				m_HWChannelChangedDelegate(hc, channel, channelProp, bIsForTxDirection);
			}
		}
		public void DllPhyChanged(int gui, EPCIEDllPhy dllPhy, int linkUp)
		{
			if (m_DllPhyChangedDelegate != null)
			{
				m_DllPhyChangedDelegate(gui, dllPhy, linkUp);
			}
		}
		public void ExerciserChanged(int gui, EPCIEExerciser ExErrtype, int Status)
		{
			if (m_ExerciserChangedDelegate != null)
			{
				m_ExerciserChangedDelegate(gui, ExErrtype, Status);
			}
		}
		public void VCChanged(int gui, int lane, EPCIEVC vc, int status)
		{
			if (m_VCChangedDelegate != null)
			{
				m_VCChangedDelegate(gui, lane, vc, status);
			}
		}
		public void ExerciserStatusChanged(int gui, EPCIEExerciserStatusEvent ExSEvent, int status)
		{
			if (m_ExerciserStatusChangedDelegate != null)
			{
				m_ExerciserStatusChangedDelegate(gui, ExSEvent, status);
			}
		}
		public void DecoderChanged(int gui, EPCIEDec dec, EPCIEDecProp decProp, int lane, int status)
		{
			if (m_DecoderChangedDelegate != null)
			{
				m_DecoderChangedDelegate(gui, dec, decProp, lane, status);
			}
		}
		public void ConfigSpacePropChanged(int gui, EPCIEConfigSpace configspace, int status)
		{
			if (m_ConfigSpacePropChangedDelegate != null)
			{
				m_ConfigSpacePropChangedDelegate(gui, configspace, status);
			}
		}
		public void ConfigSpaceChanged(int gui, int lane, int offset, int length, int status)
		{
			if (m_ConfigSpaceChangedDelegate != null)
			{
				m_ConfigSpaceChangedDelegate(gui, lane, offset, length, status);
			}
		}

		/// <summary>
		/// Internal, so sinks are created from within this assembly, as the provider's add
		/// accessors do. Every delegate starts null, so callbacks for events this sink does not
		/// serve are ignored.
		/// </summary>
		internal IAlleTecExerciserEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ProtErrInternalGUIStatusChangedDelegate = null;
			m_LaneSkewChangedDelegate = null;
			m_HWChannelChangedDelegate = null;
			m_DllPhyChangedDelegate = null;
			m_ExerciserChangedDelegate = null;
			m_VCChangedDelegate = null;
			m_ExerciserStatusChangedDelegate = null;
			m_DecoderChangedDelegate = null;
			m_ConfigSpacePropChangedDelegate = null;
			m_ConfigSpaceChangedDelegate = null;
		}

	}
	internal sealed partial class IAlleTecExerciserEvents_EventProvider
		: IAlleTecExerciserEvents_Event, IDisposable
	{
		/// <summary>
		/// Supplied by the constructor and kept for the provider's whole life. Init queries it each
		/// time the connection point has to be fetched again.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler, in add order. It is null before the first add
		/// and again after the last remove, which is why remove reads its count through ?. and ??.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Add treats null here as the cue to run Init; the last remove releases it and sets it
		/// back to null.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// Runs only from add accessors, under the lock, when no connection point is held. If
		/// FindConnectionPoint throws, neither field is assigned and that add fails with nothing
		/// registered.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint tmp;
			Guid tmp2 = new Guid(new byte[] { 169, 142, 92, 147, 65, 41, 233, 68, 129, 204, 50, 121, 249, 72, 247, 62 });
			// The byte array forms the IID passed to FindConnectionPoint, selecting which outgoing
			// interface's connection point is returned.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			// A new list is made on each Init, since the last remove set the previous one to null.
			m_aEventSinkHelpers = new ArrayList();
		}

		public event IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler ProtErrInternalGUIStatusChanged
		{
		add
		{
			// All ten events lock the same object, so sinks of different events share one list and
			// one connection point while adds and removes run one at a time.
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				// A separate sink per handler: adding two handlers, or the same handler twice,
				// advises two sinks and yields two cookies.
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				// Advise runs before the sink joins the list; if it throws, the sink is never
				// stored and the list is unchanged.
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ProtErrInternalGUIStatusChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					// Zero when the list is null (nothing added yet, or everything removed), which
					// skips the loop, so removing an unknown handler does nothing.
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Matching uses delegate Equals, so a delegate with the same target and
						// method as the one added is found. Sinks created for other events have
						// this field null and are skipped.
						if ((tmpEventSink.m_ProtErrInternalGUIStatusChangedDelegate != null)
                            && (tmpEventSink.m_ProtErrInternalGUIStatusChangedDelegate.Equals(value)))
                        {
							// Only the first match is removed; if a handler was added twice, one
							// remove leaves the other sink advised.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							// The count was taken before RemoveAt, so 1 means this was the last
							// sink of any event. For example, sinks for LaneSkewChanged and
							// VCChanged give 2, and removing one keeps the connection point.
							if (tmpEventSinkCount == 1)
							{
								// Releasing the runtime callable wrapper and nulling both fields
								// lets the next add run Init again to fetch a new connection
								// point.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            // Leaving the loop is required: RemoveAt shifted later items down, and
                            // the cached count is now one too high.
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same add and remove pattern as above, with the handler held in the lane-skew field of
		/// its own sink.
		/// </summary>
		public event IAlleTecExerciserEvents_LaneSkewChangedEventHandler LaneSkewChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_LaneSkewChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Only sinks created by this event's add have this field set, so a handler
						// added to another event is never matched here.
						if ((tmpEventSink.m_LaneSkewChangedDelegate != null)
                            && (tmpEventSink.m_LaneSkewChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern; the sink passes hc, channel, channelProp and bIsForTxDirection to the
		/// handler unchanged.
		/// </summary>
		public event IAlleTecExerciserEvents_HWChannelChangedEventHandler HWChannelChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_HWChannelChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					// Null-safe count again, because remove may be called before any add or after
					// the last sink was released.
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_HWChannelChangedDelegate != null)
                            && (tmpEventSink.m_HWChannelChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for DllPhyChanged handlers; each add advises one more sink on the shared
		/// connection point.
		/// </summary>
		public event IAlleTecExerciserEvents_DllPhyChangedEventHandler DllPhyChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_DllPhyChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_DllPhyChangedDelegate != null)
                            && (tmpEventSink.m_DllPhyChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							// Last-sink test again; for example, with three sinks the count is 3,
							// so only this list entry and its cookie are dropped.
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for ExerciserChanged handlers.
		/// </summary>
		public event IAlleTecExerciserEvents_ExerciserChangedEventHandler ExerciserChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ExerciserChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_ExerciserChangedDelegate != null)
                            && (tmpEventSink.m_ExerciserChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							// Unadvise is given the cookie that Advise wrote into this sink, so
							// only this sink is detached from the source.
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for VCChanged handlers; the sink forwards gui, lane, vc and status.
		/// </summary>
		public event IAlleTecExerciserEvents_VCChangedEventHandler VCChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_VCChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_VCChangedDelegate != null)
                            && (tmpEventSink.m_VCChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							// If this was the only sink, the shared connection point is released
							// here even though it was first obtained for some other event.
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for ExerciserStatusChanged handlers.
		/// </summary>
		public event IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler ExerciserStatusChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ExerciserStatusChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_ExerciserStatusChangedDelegate != null)
                            && (tmpEventSink.m_ExerciserStatusChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for DecoderChanged handlers; the sink forwards five arguments, including
		/// dec and decProp.
		/// </summary>
		public event IAlleTecExerciserEvents_DecoderChangedEventHandler DecoderChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_DecoderChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						// A null field means this sink belongs to another event, and a non-equal
						// delegate means another handler; both cases move on to the next index.
						if ((tmpEventSink.m_DecoderChangedDelegate != null)
                            && (tmpEventSink.m_DecoderChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for ConfigSpacePropChanged handlers.
		/// </summary>
		public event IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler ConfigSpacePropChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConfigSpacePropChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						if ((tmpEventSink.m_ConfigSpacePropChangedDelegate != null)
                            && (tmpEventSink.m_ConfigSpacePropChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}
		/// <summary>
		/// Same pattern for ConfigSpaceChanged handlers; the sink forwards lane, offset, length and
		/// status with gui.
		/// </summary>
		public event IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler ConfigSpaceChanged
		{
		add
		{
			lock (this)
			{
				if (null == m_ConnectionPoint)
				{
					Init();
				}
				IAlleTecExerciserEvents_SinkHelper tmp = new IAlleTecExerciserEvents_SinkHelper();
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConfigSpaceChangedDelegate = value;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		remove
		{
			lock (this)
			{
				{
					int tmpEventSinkCount = m_aEventSinkHelpers?.Count ?? 0;
                    for (int i = 0; i < tmpEventSinkCount; i++)
					{
						IAlleTecExerciserEvents_SinkHelper tmpEventSink =
							(IAlleTecExerciserEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Equals is called on the stored delegate, not on value, so a null value
						// never matches and the loop ends without removing anything.
						if ((tmpEventSink.m_ConfigSpaceChangedDelegate != null)
                            && (tmpEventSink.m_ConfigSpaceChangedDelegate.Equals(value)))
                        {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(tmpEventSink.m_dwCookie);
							if (tmpEventSinkCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
                            break;
                        }
					}
				}
			}
		}
		}

        /// <summary>
        /// Only stores the container. The cast throws InvalidCastException if the object is not a
        /// UCOMIConnectionPointContainer, and no connection point is looked up until the first add.
        /// </summary>
        public IAlleTecExerciserEvents_EventProvider(System.Object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		/// <summary>
		/// Only suppresses finalization; the connection point and any advised sinks are left as
		/// they are.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
