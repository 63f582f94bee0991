/*
 * Event receivers for four interfaces, each holding one public delegate field per event method
 * plus an integer cookie. When an event method is called, the helper checks that event's delegate
 * and invokes it with the same arguments in the same order, or returns at once if the delegate is
 * null. ClassInterfaceType.None keeps COM from generating a class interface, so callers see these
 * objects only through the event interfaces they implement. The constructors are internal, so only
 * code in this assembly can create the helpers, set their delegates and store a cookie in them.
 */
using System.Runtime.InteropServices;

namespace TallalorSession
{
    /// <summary>
    ///  ITallalorSaveRestoreEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorSaveRestoreEvents_SinkHelper : ITallalorSaveRestoreEvents
    {
        /// <summary>
        /// A null delegate means nobody listens for that event, and the matching method then does
        /// nothing. A multicast delegate runs every attached handler, and an exception from a
        /// handler propagates back to whoever raised the event.
        /// </summary>
        public ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler m_RestoreInterfaceDoneDelegate;
        public ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler m_RestoreInterfaceStartingDelegate;
        /// <summary>
        /// The class never reads this value; the constructor only sets it to zero, and whatever
        /// creates the helper stores a value here.
        /// </summary>
        public int                                                        m_dwCookie;

        #region ITallalorSaveRestoreEvents text

        public void RestoreInterfaceDone(string a)
        {
            if ((m_RestoreInterfaceDoneDelegate == null))
            {
                return;
            }
            // The string reaches the handler unchanged, null included; the helper does no
            // validation.
            m_RestoreInterfaceDoneDelegate((a));
        }

        public void RestoreInterfaceStarting(string a)
        {
            if ((m_RestoreInterfaceStartingDelegate == null))
            {
                return;
            }
            m_RestoreInterfaceStartingDelegate((a));
        }

        #endregion ITallalorSaveRestoreEvents text

        /// <summary>
        /// Starts with no handlers attached, so events that arrive before any delegate is assigned
        /// are ignored.
        /// </summary>
        internal ITallalorSaveRestoreEvents_SinkHelper()
        {
            m_dwCookie                      = 0;
            m_RestoreInterfaceDoneDelegate      = null;
            m_RestoreInterfaceStartingDelegate = null;
        }
    }


    /// <summary>
    ///  ITallalorPortSelectorEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorPortSelectorEvents_SinkHelper : ITallalorPortSelectorEvents
    {
        /// <summary>
        /// Each field serves exactly one method below; assigning or clearing one field affects no
        /// other event.
        /// </summary>
        public ITallalorPortSelectorEvents_ApplicationStartupEventHandler m_ApplicationStartupDelegate;
        public ITallalorPortSelectorEvents_PortRemovedEventHandler        m_PortRemovedDelegate;
        public ITallalorPortSelectorEvents_PortAddedEventHandler          m_PortAddedDelegate;
        public ITallalorPortSelectorEvents_ModuleStateChangedEventHandler m_ModuleStateChangedDelegate;
        public ITallalorPortSelectorEvents_SystemStateChangedEventHandler m_SystemStateChangedDelegate;
        /// <summary>
        /// Set to zero here and not otherwise used by this class.
        /// </summary>
        public int                                                   m_dwCookie;

        #region ITallalorPortSelectorEvents text

        public void ApplicationStartup(string a)
        {
            if ((m_ApplicationStartupDelegate == null))
            {
                return;
            }
            m_ApplicationStartupDelegate((a));
        }

        /// <summary>
        /// The int is passed through as is, with no range check, so negative or repeated values
        /// reach the handler unchanged.
        /// </summary>
        public void PortRemoved(int a)
        {
            if ((m_PortRemovedDelegate == null))
            {
                return;
            }
            m_PortRemovedDelegate((a));
        }

        public void PortAdded(int a)
        {
            if ((m_PortAddedDelegate == null))
            {
                return;
            }
            m_PortAddedDelegate((a));
        }

        public void ModuleStateChanged(int a, ETallalorModuleState b)
        {
            if ((m_ModuleStateChangedDelegate == null))
            {
                return;
            }
            // Arguments keep their order: the int is first and the ETallalorModuleState second,
            // matching the delegate's parameter order.
            m_ModuleStateChangedDelegate((a),
                                         (b));
        }

        public void SystemStateChanged(ETallalorSystemState a)
        {
            if ((m_SystemStateChangedDelegate == null))
            {
                return;
            }
            m_SystemStateChangedDelegate((a));
        }

        #endregion ITallalorPortSelectorEvents text

        /// <summary>
        /// All five delegates start null, so every event is a no-op until its field is assigned.
        /// </summary>
        internal ITallalorPortSelectorEvents_SinkHelper()
        {
            m_dwCookie                  = 0;
            m_ApplicationStartupDelegate = null;
            m_PortRemovedDelegate        = null;
            m_PortAddedDelegate          = null;
            m_ModuleStateChangedDelegate = null;
            m_SystemStateChangedDelegate = null;
        }
    }


    /// <summary>
    ///  ITallalorTestSessionEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorTestSessionEvents_SinkHelper : ITallalorTestSessionEvents
    {
        /// <summary>
        /// The only event on this interface; while it is null, SessionClosed calls are dropped.
        /// </summary>
        public ITallalorTestSessionEvents_SessionClosedEventHandler m_SessionClosedDelegate;
        public int                                             m_dwCookie;

        #region ITallalorTestSessionEvents text

        public void SessionClosed(int a, ETallalorSessionCloseReason b)
        {
            if ((m_SessionClosedDelegate == null))
            {
                return;
            }
            // Passes the int and the close reason through unchanged; enum values with no named
            // member still reach the handler.
            m_SessionClosedDelegate((a),
                                    (b));
        }

        #endregion ITallalorTestSessionEvents text

        internal ITallalorTestSessionEvents_SinkHelper()
        {
            m_dwCookie                  = 0;
            m_SessionClosedDelegate = null;
        }
    }


    /// <summary>
    ///  ITallalorTestControllerEvents_SinkHelper
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITallalorTestControllerEvents_SinkHelper : ITallalorTestControllerEvents
    {
        /// <summary>
        /// Three independent handlers; only the state-changed and interval-changed handlers receive
        /// an argument.
        /// </summary>
        public ITallalorTestControllerEvents_TestIntervalChangedEventHandler  m_TestIntervalChangedDelegate;
        public ITallalorTestControllerEvents_TestParametersChangedEventHandler m_TestParametersChangedDelegate;
        public ITallalorTestControllerEvents_TestStateChangedEventHandler     m_TestStateChangedDelegate;
        public int                                                      m_dwCookie;

        #region ITallalorTestControllerEvents text

        public void TestIntervalChanged(int a)
        {
            if ((m_TestIntervalChangedDelegate == null))
            {
                return;
            }
            m_TestIntervalChangedDelegate((a));
        }

        /// <summary>
        /// This event has no arguments, so the handler learns only that the parameters changed and
        /// must query any new values itself.
        /// </summary>
        public void TestParametersChanged()
        {
            if ((m_TestParametersChangedDelegate == null))
            {
                return;
            }
            m_TestParametersChangedDelegate();
        }

        public void TestStateChanged(ETallalorTestState a)
        {
            if ((m_TestStateChangedDelegate == null))
            {
                return;
            }
            // The ETallalorTestState value is forwarded as received, without mapping or filtering.
            m_TestStateChangedDelegate((a));
        }

        #endregion ITallalorTestControllerEvents text

        /// <summary>
        /// The cookie is zero and every delegate is null until the creating code sets them.
        /// </summary>
        internal ITallalorTestControllerEvents_SinkHelper()
        {
            m_dwCookie                     = 0;
            m_TestIntervalChangedDelegate    = null;
            m_TestParametersChangedDelegate  = null;
            m_TestStateChangedDelegate     = null;
        }
    }
}
