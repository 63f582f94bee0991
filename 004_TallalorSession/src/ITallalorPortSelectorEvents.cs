namespace TallalorSession
{
    /// <summary>
    /// Events of the host session; ITallalorPortSelectorEvents_SinkHelper hands each one
    /// to the delegate of the same name below.
    /// </summary>
    public interface ITallalorPortSelectorEvents
    {
        void ApplicationStartup(string text);
        void PortRemoved(int port);
        void PortAdded(int port);
        void ModuleStateChanged(int port, ETallalorModuleState state);
        void SystemStateChanged(ETallalorSystemState state);
    }

    public delegate void ITallalorPortSelectorEvents_ApplicationStartupEventHandler(string text);

    public delegate void ITallalorPortSelectorEvents_PortRemovedEventHandler(int port);

    public delegate void ITallalorPortSelectorEvents_PortAddedEventHandler(int port);

    public delegate void ITallalorPortSelectorEvents_ModuleStateChangedEventHandler(int port, ETallalorModuleState state);

    public delegate void ITallalorPortSelectorEvents_SystemStateChangedEventHandler(ETallalorSystemState state);
}
