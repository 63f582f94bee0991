namespace TallalorSession
{
    /// <summary>
    /// Events of the host session; ITallalorTestSessionEvents_SinkHelper hands each one
    /// to the delegate of the same name below.
    /// </summary>
    public interface ITallalorTestSessionEvents
    {
        void SessionClosed(int session, ETallalorSessionCloseReason reason);
    }

    public delegate void ITallalorTestSessionEvents_SessionClosedEventHandler(int session, ETallalorSessionCloseReason reason);
}
