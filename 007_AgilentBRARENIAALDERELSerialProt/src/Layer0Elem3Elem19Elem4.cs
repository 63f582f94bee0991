using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Requester ID container: decodes bus, device and function in that order and keeps the
	/// combined 16-bit ReqID as its own value.
	/// </summary>
	public class Layer0Elem3Elem19Elem4 : Group
	{
		private string			Error;
		private uint			FieldData;
		private bool			DataValid;
		private ProtocolInterface.DisplayTypes displayType;

		public Layer0Elem3Elem19Elem4(Variables theVariables) : base(theVariables)
		{
			Typ		 = 8473285500738863293;			// Set the type of this container.
			DataValid = false;
			displayType= ProtocolInterface.DisplayTypes.Hex;
			Error	 = "";
			
			// The order is required: bus assigns ReqID, then device and function OR into it.
			Elems	= new Element[3];
					Elems[0] = new Layer0Elem3Elem19Elem4Elem0(theVariables);
					Elems[1] = new Layer0Elem3Elem19Elem4Elem1(theVariables);
					Elems[2] = new Layer0Elem3Elem19Elem4Elem2(theVariables);
		}
		/// <summary>
		/// ulong.MaxValue as input means no start ID, so the first valid element is returned.
		/// Passing this container's ID makes the search resume with its children.
		/// </summary>
		public override ulong GetNextID(ref ulong ID)
		{
			if (ID == ulong.MaxValue)			
			{
				if (DataValid) return this.ID;	// Return current ID if no parameter ID is set and current ID is available.
			}
			if (ID == this.ID) ID = ulong.MaxValue;	// If current ID is set as parameter ID then clear the parameter ID (all IDs from now on are valid).					
			ulong	NextID = ulong.MaxValue;
			foreach (Element theElem in Elems)
			{
				NextID = theElem.GetNextID(ref ID);
				if (NextID != ulong.MaxValue) break;
			}
			return NextID;
		}

		/// <summary>
		/// A child returning true stops decoding at once and is passed up unchanged, leaving
		/// DataValid as it was.
		/// </summary>
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			long	StartDataPtr = DataPtr;
			foreach (Element theElem in Elems)				// Loop thru every sub element that should appear in this container.
				if (theElem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
					return true;
			// Valid only if the children consumed bits; an unmoved DataPtr means nothing was
			// decoded.
			if (StartDataPtr != DataPtr)			// Validate the container.
			{
				DataValid = true;
				// Read after all three children have run, so it holds the complete combined ID.
				FieldData = TheVariables.ReqID;		// Set field data for field/container.
			}
			else
				DataValid = false;
			Error = "";								// After the data values have been set the error message can be reset.
			
			return false;
		}

		public override void Save(Stream PacketWriter)
		{
			// Writes record type 192 (negative when an error is attached), then 4 bytes of ReqID,
			// then the three children's records, in the order Load reads them.
			if (!DataValid) return;					// Container not valid or has nothing, don't save.
				// Save field/container
			if (Error.Length > 0)					// Save specific error code and message.
			{
				PacketWriter.Write(BitConverter.GetBytes(-192), 0, 2);
				byte[]	theErrorByte = Encoding.ASCII.GetBytes(Error);
				// Error length is written as 2 bytes, so Load reads it back as an Int16.
				PacketWriter.Write(BitConverter.GetBytes(theErrorByte.Length), 0, 2);
				PacketWriter.Write(theErrorByte, 0, theErrorByte.Length);
			}
			else									// Save type
				PacketWriter.Write(BitConverter.GetBytes(192), 0, 2);
			
			// Marshal.SizeOf of a uint is 4, matching the 4 bytes Load reads.
			PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, Marshal.SizeOf(FieldData));
					Elems[0].Save(PacketWriter);
					Elems[1].Save(PacketWriter);
					Elems[2].Save(PacketWriter);
		}
		
		public override void Reset()
		{
			base.Reset();
			DataValid = false;
		}

		public override bool Load(Stream PacketReader, ref short Type)
		{
			// Only this container's record type is accepted, with or without an error attached.
			if (Math.Abs(Type) != 192) return false;

			// Load field/container
			if (Type < 0)										// Load specific error code and message.
			{
				byte[]	theByte = new byte[2];
				PacketReader.Read(theByte, 0, 2);
				short	theErrorLength = BitConverter.ToInt16(theByte, 0);
				theByte = new byte[theErrorLength];
				PacketReader.Read(theByte, 0, theErrorLength);
				Error = Encoding.ASCII.GetString(theByte);
			}
			else Error = "";

			byte[]	theFieldBytes = new byte[4];
			PacketReader.Read(theFieldBytes, 0, 4);
			FieldData = BitConverter.ToUInt32(theFieldBytes, 0);

			bool Valid = false;

			// Load type
			PacketReader.Read(theFieldBytes, 0, 2);
			Type = BitConverter.ToInt16(theFieldBytes, 0);

					Valid |= Elems[0].Load(PacketReader, ref Type);
					Valid |= Elems[1].Load(PacketReader, ref Type);
					Valid |= Elems[2].Load(PacketReader, ref Type);

			// The container counts as valid if at least one child loaded.
			DataValid = Valid;
			return Valid;
		}

		public override DataTransport GetVisual()
		{
			DataTransport	theDataTransport = new DataTransport();			// Set up the DataTransport struct.
			theDataTransport.ID				= 8473285500738863293;
			theDataTransport.Name			= "Requester ID";
			theDataTransport.Description	= "";
			if (!DataValid)		// If no data then the struct will be marked as not valid.
				theDataTransport.TransportType = DataTransport.TransportTypes.NotValid;
			else	//Else fill in the fields of the struct.
			{
				theDataTransport.TransportType = DataTransport.TransportTypes.Hierarchy;
				// Shown as 16 bits, the width of bus, device and function together (8+5+3).
				theDataTransport.Value		= GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
				theDataTransport.ValueDescription = null;
				theDataTransport.Error		= "";
				theDataTransport.ChildElems	= new ArrayList();
					theDataTransport.ChildElems.Add(Elems[0].GetVisual());
					theDataTransport.ChildElems.Add(Elems[1].GetVisual());
					theDataTransport.ChildElems.Add(Elems[2].GetVisual());
			}
			
			return theDataTransport;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			ElementList.Add("Requester ID", this);
			base.FillElementList(ElementList);
		}
		
		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (DataValid && cond.Value is ulong)
			{
				switch(cond.Type)
				{
					case ProtocolInterface.SearchType.Equals:
							// cond.Value is unboxed straight to ulong with no sign applied, unlike
							// the child fields.
							if (FieldData == (ulong) cond.Value) return true;
							break;
					case ProtocolInterface.SearchType.LessOrEqualThan:
							if (FieldData <= (ulong) cond.Value) return true;
							break;
					case ProtocolInterface.SearchType.LessThan:
							if (FieldData < (ulong) cond.Value) return true;
							break;
					case ProtocolInterface.SearchType.GreaterOrEqualThan:
							if (FieldData >= (ulong) cond.Value) return true;
							break;
					case ProtocolInterface.SearchType.GreaterThan:
							if (FieldData > (ulong) cond.Value) return true;
							break;
				}
			}
			return false;
		}

		public override string GetValue()
		{
			if (DataValid)
				return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			else
				return null;
		}

		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation	theFieldInformation = new ProtocolInterface.FieldInformation();
			theFieldInformation.FieldType		= ProtocolInterface.FieldTypes.Container;
			theFieldInformation.Variability		= ProtocolInterface.FieldVariability.ReadWrite;					
					theFieldInformation.SupportedDisplayTypes	= new ProtocolInterface.DisplayTypes[] {	ProtocolInterface.DisplayTypes.Hex,
																									ProtocolInterface.DisplayTypes.Decimal, 
																									ProtocolInterface.DisplayTypes.Binary};
			theFieldInformation.MinValue				= 0;
			theFieldInformation.MaxValue				= 0xFFFFFFFF;
			return theFieldInformation;
		}

		// Properties

		public override ProtocolInterface.DisplayTypes DisplayFormat 
		{	get { return displayType; } 
			set { displayType = value; } 
		}
		
		public override bool IsValid { get { return DataValid; } }
	}
}
