namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public partial class ConfigSpaceMaster
	{
		private void writeNextCapPointer(uint cappointer, uint[] cfgspace, uint next)
		{
			// The bits readNextCapPointer reads: next pointer 0x50 in 0x00004001 gives 0x00005001.
			cfgspace[cappointer/4] = (cfgspace[cappointer/4] & ~0xFC00u) | ((next << 8) & 0xFC00);
		}

		private void writeNextExtendedCapPointer(uint cappointer, uint[] cfgspace, uint next)
		{
			// The top 12 bits: next pointer 0x200 in 0x00010001 gives 0x20010001.
			cfgspace[cappointer/4] = (cfgspace[cappointer/4] & 0x000fffff) | ((next << 20) & 0xfff00000);
		}
	}
}
