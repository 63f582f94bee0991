namespace AlleTec;

/// <summary>
/// Values 0 to 11 by position. Each value is written as the id byte of a 5-byte completion
/// behaviour record, so all stay below 256.
/// </summary>
public enum EPCIECompBeh
{
	epcieBehComplStatus,
	epcieBehEnablePoison,
	epcieBehErrorDisp,
	epcieBehErrorECRC,
	epcieBehErrorLCRC,
	epcieBehPrsntNull,
	epcieBehPriority,
	epcieBehRCBCount,
	epcieBehRepeat,
	epcieBehPrsntTD,
	epcieBehWrongCplSize,
	epcieBehWrongTD
}
