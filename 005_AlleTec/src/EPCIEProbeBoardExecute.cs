/*
 * Type of the action argument of IAlleTecControl.ProbeBoardExecute.
 */
namespace AlleTec;

public enum EPCIEProbeBoardExecute
{
}
