namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// A Layer is a wrapper for a stack that belongs to a specific protocol layer.
	/// </summary>
	public abstract class Layer : Group
	{
		/// <summary>
		/// A layer is a group that also reports its level, the name of its packet type and its
		/// global fields.
		/// </summary>
		public Layer(Variables theVariables) : base(theVariables) { }

		public abstract string GetPacketTypeName(byte packetType);

		public abstract int Level { get; }

		public abstract string[] GetGlobalFields();

		public abstract byte GetPacketType();
	}
}
