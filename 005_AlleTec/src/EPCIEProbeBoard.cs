/*
 * Type of the prop argument of ProbeBoardWrite and ProbeBoardRead.
 */
namespace AlleTec;

public enum EPCIEProbeBoard
{
}
