/*
 * Type of the prop argument taken by IAlleTecControl.ModuleInfoGet.
 */
namespace AlleTec;

public enum EPCIEModuleInfo
{
}
