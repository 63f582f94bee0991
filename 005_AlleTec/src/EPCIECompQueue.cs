namespace AlleTec;

/// <summary>
/// Completion queues 0 and 1; callers cast the queue number to this type.
/// </summary>
public enum EPCIECompQueue
{
}
