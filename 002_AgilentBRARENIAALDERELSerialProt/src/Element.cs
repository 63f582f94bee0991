using System;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// This class implements the abstract element. An element is the general case for either a group element, a layer element or a field element.
	/// </summary>
	public abstract class Element
	{
		/// <summary>
		/// This is the variable set shared by the whole stack. It is passed in once at
		/// construction.
		/// </summary>
		protected Variables TheVariables;
		/// <summary>
		/// This property is required by the statistic. Each element has an unique numeric ID.
		/// </summary>
		public abstract ulong ID
		{
			get;
		}
        /// <summary>
        /// This property indicates that the last executed element in this Hierarchy Path was
        /// valid.
        /// </summary>
        public abstract bool IsValid
        {
            get;
        }

        /// <summary>
        /// This function is called to resolve selections based on the injection mechanism. It returns the ID of the next subsequent
        /// element.
        /// </summary>
        /// <param name="ID">The ID of the element which is selected.</param>
        /// <returns>The ID of the subsequent element.</returns>
        public abstract ulong GetNextID(ref ulong ID);

        /// <summary>
        /// This function is called to execute one element. All required process information is passed as parameter.
        /// </summary>
        /// <param name="data">The serial data stream that sits at a position that this element expects</param>
        /// <param name="mask">The mask for the data. Will be the same as data when not in SI mode</param>
        /// <param name="DataPtr">The pointer to the current location in the data bit stream. This pointer may be changed by the element.</param>
        /// <param name="ignoreBufferUnderrun">A flag that indicates that method should behave as if EOF is reached in case this buffer is coming to it's EOF.</param>
        /// <returns>Returns the whether expected element was valid.</returns>
        public abstract bool Execute(byte[] data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun);

		/// <summary>
		/// This function is called to save the decoded data after executing the dynamic behavior. This function must be also implemented by the
		/// field element. The value of the field is encapsulate into this os fashion.
		/// </summary>
		/// <param name="packetWriter">The stream to save the Decode-Header.</param>
		public abstract void Save( Stream packetWriter );
 
		/// <summary>
		/// This function is called to load the decoded data after executing the dynamic behavior. This function must be also implemented by the
		/// field element. The value of the field is encapsulate into this os fashion.
		/// </summary>
		/// <param name="PacketReader">The stream where a specific element of the Decode-Header can be read from.</param>
		/// <param name="Type">The value to check whether this element shall be executed now. Even though this function is embedded in a
		/// if (type==this.ID) then block during the reading it may set this variable to ProtocolInterface.QuitDecode to stop reading this
		/// Property, ProtocolInterface.NextLayer to stop reading and move to the next layer or ProtocolInterface.NextDecode to stop reading
		/// and move to the next value read.</param>                                 
		public abstract bool Load( Stream PacketReader, ref short Type );
 
 		/// <summary>
		/// This function is called after loading the decoded data. The function should reset internal buffers so to ensure for a clear state.
		/// </summary>                       
		public abstract void Reset();
 
		/// <summary>
		/// This function is called to search for a specific flag in a dynamic behavior. This function is expected to call the function for all child elements
		/// and return whether it found one or not. The searchlist contains all not yet found flags. And each found flag need to be removed from the list. Ones
		/// the list contains 0 entries a search can terminate.
		/// </summary>
		/// <param name="cond">The condition that needs to be searched for in the dynamic behavior.</param>
		/// <returns>Indicates whether the flag could be found.</returns>
		public abstract bool Search(ProtocolInterface.SearchConditions cond);

		/// <summary>
		/// This function is called to retrieve the visual representation for a specific element. The function need to be implemented by the group, the layer
		/// and the field. The function need to properly warp a complex structure. Each element basically implements a node for each element. Ones executed the 
		/// Dynamic Behavior is able to create a tree structure of all elements and display it graphically in the PA. For each field it is expected to create one DataTransport
		/// and send it as a response back to caller.
		/// </summary>
		/// <returns>The Datatransport element that describes this node in the Dynamic Behavior.</returns>
		public abstract DataTransport GetVisual();
 
 		/// <summary>
		/// This function is called after creating the visual element structure and is used to retrieve a list of available LVar handles that may be used
		/// to control the various elements outside the script. One ControlHander is retrieved, it becomes owned by the structure. 
		/// </summary>
		/// <param name="elementList">The list of lvar control handles in this dynamic behavior - each time with unique id.</param>
		public abstract void FillElementList(ObjectHashTable elementList);
 
 		/// <summary>
		/// This function is called whenever downstream packets need to be send. It is expected to return the expected bit stream given this element.
		/// </summary>
		/// <param name="payload">The payload that is passed down.</param>
		/// <returns>The bit stream that results from this element.</returns>
		public abstract byte[] CreateBitStream( byte[] payload );
 
 		/// <summary>
		/// This function is called whenever downstream packets need to be send. It is expected to return the expected mask of this element.
		/// </summary>
		/// <param name="payloadMask">The payload-mask that is passed down.</param>
		/// <returns>The mask that results from this element.</returns>
		public abstract byte[] GetMask( byte[] payloadMask );

		/// <summary>
		/// This function is called whenever user needs to be notified about an error in the dynamic behavior.
		/// </summary>
		public virtual string ErrorMsg { get { return ""; } }

		public Element(Variables theVariables)
		{
			this.TheVariables = theVariables;
		}

		/// <summary>
		/// The debug string represents the fully decoded field. Used for user control.
		/// </summary>
		/// <returns>String that represents the view of this field.</returns>
		public virtual string GetValue()
		{
			return null;
		}
		public virtual string GetValue( ProtocolInterface.DisplayTypes dt)
		{ 
			return null; 
		}
		public virtual ProtocolInterface.DisplayTypes DisplayFormat
		{
			get { return ProtocolInterface.DisplayTypes.Default; }
			set { }
		}
		public virtual ProtocolInterface.FieldInformation GetFieldType()
		{
			return new ProtocolInterface.FieldInformation();
		}

		public virtual void SetValue( byte[] value, byte[] mask )
		{
		}

        /// <summary>
        /// Implementations receive fieldID, value and mask by ref. They consume the leading part of
        /// value and mask and clear fieldID once a field has been set, so later siblings take the
        /// remainder.
        /// </summary>
        public abstract void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask);

	}
}
