namespace TallalorSession
{
    /// <summary>
    /// Events of the host session; ITallalorTestControllerEvents_SinkHelper hands each one
    /// to the delegate of the same name below.
    /// </summary>
    public interface ITallalorTestControllerEvents
    {
        void TestIntervalChanged(int interval);
        void TestParametersChanged();
        void TestStateChanged(ETallalorTestState state);
    }

    public delegate void ITallalorTestControllerEvents_TestIntervalChangedEventHandler(int interval);

    public delegate void ITallalorTestControllerEvents_TestParametersChangedEventHandler();

    public delegate void ITallalorTestControllerEvents_TestStateChangedEventHandler(ETallalorTestState state);
}
