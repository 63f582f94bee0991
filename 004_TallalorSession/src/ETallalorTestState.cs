/*
 * Type of the state that TestStateChanged reports to its handlers.
 */
namespace TallalorSession
{
    public enum ETallalorTestState
    {
    }
}
