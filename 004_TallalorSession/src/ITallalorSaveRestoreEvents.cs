namespace TallalorSession
{
    /// <summary>
    /// Events of the host session; ITallalorSaveRestoreEvents_SinkHelper hands each one
    /// to the delegate of the same name below.
    /// </summary>
    public interface ITallalorSaveRestoreEvents
    {
        void RestoreInterfaceDone(string text);
        void RestoreInterfaceStarting(string text);
    }

    public delegate void ITallalorSaveRestoreEvents_RestoreInterfaceDoneEventHandler(string text);

    public delegate void ITallalorSaveRestoreEvents_RestoreInterfaceStartingEventHandler(string text);
}
