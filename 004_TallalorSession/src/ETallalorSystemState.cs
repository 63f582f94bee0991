/*
 * Type of the state that SystemStateChanged reports to handlers.
 */
namespace TallalorSession
{
    public enum ETallalorSystemState
    {
    }
}
