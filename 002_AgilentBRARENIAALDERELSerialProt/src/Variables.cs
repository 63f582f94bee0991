using System.Collections;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// This class wraps handling of local variables in the dynamic behavior. All local variables are hold for one complete layer stack and are passed to each layer during runtime.
	/// </summary>
	public class Variables
	{
		/// <summary>
		/// This is an ArrayList of potential errors.
		/// </summary>
		public ArrayList ErrorVariable;
        /// <summary>
        /// One instance is shared by every element of a layer stack, so a change made by one layer
        /// is seen by all later layers.
        /// </summary>
        public bool SI_Behavior;
		public bool TLP_Digest_Present;
		public bool AutomaticTag;
		// read completion boundary unit from the host (vars["RCBUnit"]), 0 or 1
		public int RCBUnit;
		public string ErrorString;
		public byte PacketType;
		public string[] Protocol;
		public byte[] Payload;
		public string DataInputDevice;
		public SafeHash DataSource;
		public long PacketIndex;
		public string PacketSource;
		public SafeHash TempPayload;
		public SafeHash TempMask;
		public byte[] Mask;
		public string[] Layer;
		public TransactionBuilder PendingTransactions;
		public byte Direction;
		public int CurrentLayer;
		public long Timestamp;

		public Variables()
		{
			PacketType = 0;
			// There are eight slots for protocol names and eight for layer names. They start as
			// empty strings so they are never null.
			Protocol = new string[8] { "", "", "", "", "", "", "", "" };
			Payload = new byte[0];
			DataSource = new SafeHash("");
			// The temporary payload and mask tables start with empty byte arrays rather than null.
			TempPayload = new SafeHash(new byte[0] );
			TempMask = new SafeHash(new byte[0]);
			Mask = new byte[0];
			Layer = new string[8] { "", "", "", "", "", "", "", "" };
		}
	}
}
