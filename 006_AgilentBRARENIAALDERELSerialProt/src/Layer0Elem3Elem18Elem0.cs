/*
 * Decodes and represents a composite requester identifier made of three child elements, kept in
 * Elems in a fixed order that Execute, Save, Load and GetVisual all follow. Execute runs the
 * children over the shared bit buffer and, once they have consumed input, copies the requester
 * value they built up in TheVariables.ReqID into FieldData. Save and Load write and read a record
 * tagged 133, or -133 when an error text follows, ahead of the children's own records. DataValid
 * gates every output method.
 */
using System;
using System.IO;
using System.Collections;
using ProtocolInterface;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	#region ' Auto-Generated section: public TpElem3Elem18Elem0 '
	/// <summary>
	/// TpElem3Elem18Elem0
	/// </summary>
	public class Layer0Elem3Elem18Elem0: Group
	{
		/// <summary>
		/// Execute clears this text and only Load can make it non-empty, which in turn makes Save
		/// emit the negative tag and the text.
		/// </summary>
		private string Error="";
		private uint FieldData=0;
		/// <summary>
		/// Set by Execute and Load, cleared by Reset; while false, Save writes nothing, GetValue
		/// returns null and Search never matches.
		/// </summary>
		private bool DataValid=false;
		private DisplayTypes displayType=DisplayTypes.BIN;
		
		public Layer0Elem3Elem18Elem0(Variables theVariables): base(theVariables)
		{
			Typ=0x7597284500010082;
			//populate array 
			Elems = new Element[3];
			Elems[0]=new Layer0Elem3Elem18Elem0Elem0(this.TheVariables);
			Elems[1]=new Layer0Elem3Elem18Elem0Elem1(this.TheVariables);
			Elems[2]=new Layer0Elem3Elem18Elem0Elem2(this.TheVariables);
		}
		
		public override UInt64 GetNextID(ref ulong ID)
		{
			// An incoming ID of UInt64.MaxValue asks for the first valid element, and that is this
			// group itself once it has decoded.
			if (ID==UInt64.MaxValue && this.DataValid) return this.ID;
			// When the caller passes this group's own ID, the children are asked with MaxValue, so
			// they answer with their first element.
			if (ID==this.ID) ID = UInt64.MaxValue;
			ulong mID = UInt64.MaxValue;
			
			foreach (Element elem in Elems)
			{
				mID = elem.GetNextID(ref ID);
				// The first child returning something other than MaxValue ends the search; if none
				// does, MaxValue is returned.
				if (mID!=UInt64.MaxValue) break;
			}
			
			return mID;
		}
		
		//Execute, first try to decode conditional Elements
		public override bool Execute(byte[] Data,byte[] mask, ref uint DataPtr, bool ignoreBufferUnderrun)
		{
			
			long limit=DataPtr;
			
			foreach(Element elem in Elems)
			{
				// A child returning true ends the group at once and leaves DataValid and FieldData
				// as they were.
				if (elem.Execute(Data, mask, ref DataPtr, ignoreBufferUnderrun))
				{
					return true;
				}
			}
			
			// Validity depends only on whether the children moved DataPtr; for example, starting
			// at 40 and ending at 48 marks the group valid.
			if (limit!=DataPtr)
			{
				DataValid=true;
				// ReqID is read after all children have run, so it reflects whatever they ORed
				// into it.
				FieldData=(uint)TheVariables.ReqID;
			}
			else
				DataValid=false;
			this.Error="";
			return false;
		}

		//Save
		public override void Save(System.IO.Stream PacketWriter)
		{
			if (!DataValid) return;
			if (Error.Length>0)
			{
				// The negative tag means a two-byte length and the ASCII error text follow; only
				// the first two bytes of each int are written.
				PacketWriter.Write(BitConverter.GetBytes(((int)-133)), 0, 2);
				byte[] tmp=System.Text.Encoding.ASCII.GetBytes(Error);
				PacketWriter.Write(BitConverter.GetBytes(((int)tmp.Length)), 0, 2);
				PacketWriter.Write(tmp, 0, tmp.Length);
			} else 
			{
				PacketWriter.Write(BitConverter.GetBytes(((Int16)133)), 0, 2);
			}
			// Marshal.SizeOf of a uint is 4, so four bytes of FieldData follow the tag, matching
			// the four bytes Load reads.
			PacketWriter.Write(BitConverter.GetBytes(FieldData), 0, System.Runtime.InteropServices.Marshal.SizeOf(FieldData));
			// Children are written in Elems order, and Load reads them back in the same order.
			Elems[0].Save(PacketWriter);
			Elems[1].Save(PacketWriter);
			Elems[2].Save(PacketWriter);
		}

		public override void Reset()
		{
			base.Reset ();
			this.DataValid=false;
		}

		//Load
		public override bool Load(System.IO.Stream PacketReader, ref Int16 Type)
		{
			// Only tag 133 or -133 is accepted; for any other type the method returns false.
			if (Math.Abs(Type)!=133) return false;
			byte[] hlp;
			int length;
			if (Type<0)
			{
				hlp=new byte[2];
				PacketReader.Read(hlp, 0, 2);
				length=BitConverter.ToInt16(hlp, 0);
				hlp=new byte[length];
				PacketReader.Read(hlp, 0, length);
				Error=System.Text.Encoding.ASCII.GetString(hlp);
			} else 
			{
				Error="";
			}
			hlp= new byte[4];
			PacketReader.Read(hlp, 0, 4);
			FieldData=(BitConverter.ToUInt32(hlp, 0));
			bool hres=false;
			// The four-byte buffer is reused, but only two bytes are read for the next record's
			// type tag.
			PacketReader.Read(hlp,0,2);
			Type=BitConverter.ToInt16(hlp, 0);
			// Each child gets the same Type by reference and may advance it after reading its own
			// record; the group is valid if any child loaded.
			hres |= Elems[0].Load(PacketReader, ref Type);
			hres |= Elems[1].Load(PacketReader, ref Type);
			hres |= Elems[2].Load(PacketReader, ref Type);
			
			this.DataValid=hres;
			return hres;
		}
		public override DataTransport GetVisual()
		{
			DataTransport Result=new DataTransport();
			Result.ID=0x7597284500010082;
			//Requester ID
			Result.Name="Requester ID";
			Result.Description="";
			if (!DataValid)
				Result.TransportType=DataTransport.TransportTypes.Invalid;
			else 
			{
				Result.TransportType=DataTransport.TransportTypes.Branch;
				// Shows the requester value over 16 bits in the current display format.
				Result.Value=GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
				Result.ValueDescription=null;
				Result.Error="";
				Result.ChildElems=new ArrayList();
				Result.ChildElems.Add(Elems[0].GetVisual());
				Result.ChildElems.Add(Elems[1].GetVisual());
				Result.ChildElems.Add(Elems[2].GetVisual());
			}
			return Result;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{
			// The group registers itself under its display name before the base implementation
			// runs.
			ElementList.Add("Requester ID", this);
			base.FillElementList (ElementList);
		}

		//Search
		public override bool Search(SearchConditions cond)
		{
			// Only ulong search values are compared; FieldData is widened to UInt64, and an
			// unlisted SearchType returns false.
			if (DataValid && cond.Value is ulong)
			{
				switch (cond.Type)
				{
					case SearchType.equal: if (FieldData==(UInt64)cond.Value) {return true;} break; 
					case SearchType.lessEqual: if (FieldData<=(UInt64)cond.Value) {return true;} break; 
					case SearchType.less: if (FieldData<(UInt64)cond.Value) {return true;} break; 
					case SearchType.greaterEqual: if (FieldData>=(UInt64)cond.Value) {return true;} break; 
					case SearchType.greater: if (FieldData>(UInt64)cond.Value) {return true;} break; 
				}
			}
			return false;
		}

		public override string  GetValue()
		{
			if(DataValid)
			{
				return GlobalFunctions.StringFromField(FieldData, 16, null, displayType);
			}
			else
				return null;
		}
		public override FieldInformation GetFieldType()
		{
			FieldInformation fieldInfo=new FieldInformation();
			fieldInfo.FieldType=FieldTypes.Branch;
			fieldInfo.Variability=FieldVariability.Configurable;
			FieldInformation fieldInformation1 = fieldInfo;
			// Slot 0 keeps the DisplayTypes default value next to DEC and HEX.
			DisplayTypes[] displayTypes1= new DisplayTypes[3];
			displayTypes1[1]=DisplayTypes.DEC;
			displayTypes1[2]=DisplayTypes.HEX;
			fieldInformation1.SupportedDisplayTypes=displayTypes1;
			
			fieldInfo.MinValue=0;
			fieldInfo.MaxValue=UInt32.MaxValue;
			return fieldInfo;
		}
		public override DisplayTypes DisplayFormat
		{
			get {return displayType;}
			set {displayType=value;}
		}
		public override bool IsValid
		{
			get{return DataValid;}
		}
		
	}
	#endregion ' TpElem3Elem18Elem0 '

}
