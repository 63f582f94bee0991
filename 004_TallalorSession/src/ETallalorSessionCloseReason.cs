/*
 * Type of the reason that SessionClosed reports for a session.
 */
namespace TallalorSession
{
    public enum ETallalorSessionCloseReason
    {
    }
}
