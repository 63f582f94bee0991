namespace AlleTec;

/// <summary>
/// Hardware channels A, B and C are 0, 1 and 2; callers cast the channel number to this type.
/// </summary>
public enum EPCIEHwChannel
{
}
