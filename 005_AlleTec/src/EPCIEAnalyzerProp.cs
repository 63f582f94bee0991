/*
 * Int-based enum; callers can cast any int value to it.
 */
namespace AlleTec;

public enum EPCIEAnalyzerProp
{
}
