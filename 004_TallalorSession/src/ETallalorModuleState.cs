/*
 * Type of the state that ModuleStateChanged reports for a port.
 */
namespace TallalorSession
{
    public enum ETallalorModuleState
    {
    }
}
