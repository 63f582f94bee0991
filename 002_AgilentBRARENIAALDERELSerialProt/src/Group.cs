/*
 * Holds an ordered array of child elements and forwards each element operation to them in array
 * order. Save, Reset, FillElementList and SetField visit every child, while GetNextID stops at the
 * first child that reports an ID. Load offers the shared, advancing record type to each child, and
 * the bit-stream and mask builders concatenate the children's output. The group's own ID is Typ,
 * which is also the ID of its visual node.
 */
using System;
using System.Collections;
using System.IO;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// A group is a collection of multiple elements.
	/// </summary>
	public abstract class Group : Element
	{
		protected ulong Typ;
		/// <summary>
		/// Children in the order they are saved, loaded, searched and emitted; every method here
		/// iterates it.
		/// </summary>
		protected Element[] Elems;


		public Group(Variables theVariables) : base(theVariables) { }

		public override void Save(Stream PacketWriter)
		{
			foreach (Element El in Elems)
			{
				El.Save(PacketWriter);
			}
		}

		public override ulong GetNextID(ref ulong ID)
		{
			ulong nextID = ulong.MaxValue;
			foreach (Element El in Elems)
			{
				nextID = El.GetNextID(ref ID);
				if (nextID != ulong.MaxValue) break;
			}
			return nextID;
		}

		public override void Reset()
		{
			foreach (Element El in Elems)
			{
				El.Reset();
			}
		}

		/// <summary>
		/// Every child sees the same ref Type. A child that loads a record moves Type on to the
		/// next record's ID, so later children can match the records that follow. Returns true if
		/// any child loaded.
		/// </summary>
		public override bool Load(Stream PacketReader, ref short Type)
		{
			bool found = false;
			foreach (Element El in Elems)
			{
				found |= El.Load(PacketReader, ref Type);
			}
			return found;
		}

		public override DataTransport GetVisual()
		{
			DataTransport Result = new DataTransport();
			Result.TransportType = DataTransport.TransportTypes.NODE;
			Result.ID = Typ;
			Result.Name = null;
			Result.Description = null;
			Result.Value = null;
			Result.ValueDescription = null;
			Result.Error = null;
			Result.ChildElems = new ArrayList();

			foreach (Element El in Elems)
			{
				Result.ChildElems.Add(El.GetVisual());
			}
			return Result;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			foreach (Element El in Elems)
			{
				El.FillElementList(ElementList);
			}
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			return false;
		}

		/// <summary>
		/// Children's bit streams are appended in order, and a null result adds nothing.
		/// </summary>
		public override byte[] CreateBitStream(byte[] payload)
		{
			ArrayList r = new ArrayList();
			byte[] resArray = null;
			foreach(Element e in Elems)
			{
				resArray = e.CreateBitStream(payload);
				if(resArray !=null)
					r.AddRange(resArray);
			}
			byte[] tmp = new byte[r.Count];
			r.CopyTo(tmp);
			return tmp;
		}

		public override byte[] GetMask(byte[] payloadMask)
		{
			ArrayList res = new ArrayList();
			foreach(Element e in Elems)
			{
				res.AddRange(e.GetMask(payloadMask));
			}
			byte[] tmp = new byte[res.Count];
			res.CopyTo(tmp);
			return tmp;
		}

        /// <summary>
        /// This function is called to determine the status of the group element. For this behavior is currently always
        /// assumed to be false.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This function is called to determine the serial id number of a group element.
        /// </summary>
        public override ulong ID
        {
            get
            {
                return Typ;
            }
        }

        /// <summary>
        /// fieldID, value and mask are shared by reference, so the remaining bytes and the wildcard
        /// ID left by one child reach the children after it.
        /// </summary>
        public override void SetField(ref ulong fieldID, ref byte[] value, ref byte[] mask)
        {
            foreach (Element El in Elems)
            {
                El.SetField(ref fieldID,ref value,ref mask);
            }
        }

    }
}
