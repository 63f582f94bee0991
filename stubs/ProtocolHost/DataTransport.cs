// Stands in for the analyzer host's protocol SDK: the node of a decoded packet's display tree
// that a decoder's GetVisual/GetPacket hands to the host.
using System.Collections;

namespace Agilent.BRARENIA.ALDEREL
{
	public class DataTransport
	{
		/// <summary>
		/// What a node is. The decoders name one kind under several spellings.
		/// </summary>
		public enum TransportTypes
		{
			Invalid, INVALID = Invalid, Undefined = Invalid, NOT_FOUND = Invalid, NODATA = Invalid, Sphere = Invalid,
				DataTypeInvalid = Invalid, Empty = Invalid, Error = Invalid, HiddenElement = Invalid, InvalidData = Invalid,
				NONE = Invalid, None = Invalid, NO_DATA = Invalid, NoData = Invalid, NotValid = Invalid,
				TRANSPORT_DESC_INVALID = Invalid, TRANSPORT_TYPE_NA = Invalid, TransportType_Excluded = Invalid,
				TT_HIDDEN = Invalid,
			Field, FIELD = Field, Value = Field, ELEMENT = Field, Element = Field, Leaf = Field, DataTypeNormal = Field,
				Object = Field, ATOM = Field, BitField = Field, Normal = Field, NotVariable = Field, PACKETELEMENT = Field,
				SINGLE = Field, Single = Field, STR = Field, TRANSPORT_DESC_FIELD = Field, TRANSPORT_TYPE_FIELD = Field,
				TT_FIELD = Field, TransportType_Basic = Field, VALID = Field, Meta = Field, INTERNALVIEW = Field,
			NODE, Group = NODE, Container = NODE, Hierarchy = NODE, TT_GROUP = NODE, FlowChart = NODE,
			Layer, layer = Layer, Protocol = Layer
		}

		public TransportTypes TransportType;
		public ulong ID;
		public string Name;
		public string Description;
		public string Value;
		public string ValueDescription;
		public string Error;
		public ArrayList ChildElems;
		public int Layer;
	}
}
