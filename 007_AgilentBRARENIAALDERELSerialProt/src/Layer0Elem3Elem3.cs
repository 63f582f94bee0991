/*
 * Decodes the two-bit Type field and classifies the packet as one of four message kinds, using
 * both its own value and Fmt. For values 0 and 1, ExecuteActions invalidates the field and rewinds
 * the data pointer; for other values it marks the packet PKT_TYPE_Msg. In every case it stores the
 * value in TheVariables.TypeA and sets TypeB to 0xff. ExecuteValue asks the four
 * Layer0Elem3Elem3ValueN checks, which combine this value with the Fmt stored by Layer0Elem3Elem2
 * and start a pending transaction on a match. The display, search, mask and bit-stream members
 * follow the Fmt field's pattern, using IDs 0x48–0x4b.
 */
using System;
using System.IO;

using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using GlobalFunctions = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions;
using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
using GlobalDefines = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalDefines;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for Layer0Elem3Elem3.
	/// </summary>
	public class Layer0Elem3Elem3 : Field
	{
		protected uint FieldData = 0;

		public Layer0Elem3Elem3(Variables theVariables) : base(theVariables)
		{
			displayType = ProtocolInterface.DisplayTypes.HEX;
		}
		protected override void ExecuteActions(byte[] Data, ref int DataPtr, int DataLeft)
		{
			// Values 0 and 1 leave the field invalid. GetVisual then shows INVALID, and GetValue,
			// Search, CreateBitStream and GetMask return null, false or empty.
			if (FieldData<2)
			{
				DataValid = false;
				// 2 bytes have been used for extended fields (fmt, type). Reset.
				DataPtr-=2;
			}
			else TheVariables.PacketType = (int) GlobalDefines.PacketType.PKT_TYPE_Msg;

			// TypeA is written even when the field was just invalidated, and TypeB is reset to
			// 0xff on every call.
			TheVariables.TypeA = FieldData;
			TheVariables.TypeB = 0xff;
		}
		protected override bool ExecuteConditions(int DataLeft)
		{
			bool bValue = true;
			return bValue;
		}
		protected override string ExecuteCheck(int DataLeft)
		{
			string Error= "";
			return Error;
		}
		protected override ushort ExecuteValue(ref string Error, bool DisableCheck)
		{
			// A match needs FieldData 2 or 3 together with TheVariables.Fmt 1 or 3; for example,
			// Type 3 with Fmt 3 returns 0x4b. A matching check also starts a pending transaction,
			// so calling ExecuteValue has that side effect. The four cases do not overlap, so at
			// most one fires.
			if (Layer0Elem3Elem3Value1.Check(FieldData,TheVariables)) return (ushort) 0x48;
			if (Layer0Elem3Elem3Value2.Check(FieldData,TheVariables)) return (ushort) 0x49;
			if (Layer0Elem3Elem3Value3.Check(FieldData,TheVariables)) return (ushort) 0x4a;
			if (Layer0Elem3Elem3Value4.Check(FieldData,TheVariables)) return (ushort) 0x4b;

			// Any other pairing, such as Type 2 with Fmt 0, gets the error text unless
			// DisableCheck is set, and returns 0xffff.
			if (!DisableCheck) Error = Error + "Invalid Value";
			return 0xffff;
		}
		protected override int ExecuteLength(int DataLeft,int DataPtr)
		{
			return 2;
		}
		public override bool Execute(byte[] Data, byte[] mask, ref int DataPtr, bool ignoreBufferUnderrun)
		{
			return ExecuteMain(ref FieldData, Data, mask, ref DataPtr, ignoreBufferUnderrun,true);
		}
		public override void Save(Stream packetWriter)
		{
			// Uses record type 0x47, which Load must match.
			SaveGeneric(packetWriter, 0x47, FieldData, 1);
		}
		public override bool Load(Stream packetReader, ref short type)
		{
			return LoadGeneric(packetReader, ref type, 0x47, ref FieldData, 1);
		}
		public override DataTransport GetVisual()
		{
			DataTransport visual = new DataTransport();
			if(!DataValid)
				visual.TransportType = DataTransport.TransportTypes.INVALID;
			else
			{
				visual.ID = ID;
				visual.Name = "Type";
				visual.Description = "";
				visual.TransportType = DataTransport.TransportTypes.STR;
				visual.Error = Error;
				visual.Value = Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask,displayType);
				visual.ValueDescription = "";
				// Special case handling
				switch(ValueID)
				{
					// These ValueIDs must stay in step with ExecuteValue and with GetFieldType's
					// KnownValues.
					case 0x48:
						visual.ValueDescription = "Message";
						break;
					case 0x49:
						visual.ValueDescription = "Message with Payload";
						break;
					case 0x4a:
						visual.ValueDescription = "Message for Advanced Switching";
						break;
					case 0x4b:
						visual.ValueDescription = "Message for Advanced Switching with Payload";
						break;
				}

				// A null Mask, or one whose bytes are all 0, counts as unmasked.
				bool MaskNull =true;
				if (Mask!=null)
				{
					for (int i=0;i<Mask.Length;i++) MaskNull &= Mask[i]==0;
				}
				// An unmasked field with a known ID shows the message description as its Value.
				// For example, Type 2 with Fmt 1 shows "Message".
				if ((MaskNull) && (ValueID!=0xffff)) visual.Value = visual.ValueDescription;

				// The description is cleared after being copied, so it only ever appears as the
				// Value.
				visual.ValueDescription = "";
				visual.ChildElems = null;

			}
			return visual;
		}
		public override string GetValue()
		{
			if (DataValid)
			{
				bool MaskNull =true;
				if (Mask!=null)
				{
					for (int i=0;i<Mask.Length;i++) MaskNull &= Mask[i]==0;
				}

				switch(ValueID)
				{
					// The text is returned only when the field is unmasked. A masked field, or an
					// unknown ID, falls through to the formatted bits.
					case 0x48:
						if (MaskNull)	return "Message";
						break;
					case 0x49:
						if (MaskNull)	return "Message with Payload";
						break;
					case 0x4a:
						if (MaskNull)	return "Message for Advanced Switching";
						break;
					case 0x4b:
						if (MaskNull)	return "Message for Advanced Switching with Payload";
						break;
				}
				
				return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask,displayType);
			}
			else
			{
				return null;
			}
		}

		public override string GetValue(ProtocolInterface.DisplayTypes dt)
		{
			if (DataValid)
			{
				// An explicit display type skips the message names and always formats the raw
				// bits.
				return Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.GlobalFunctions.StringFromField(FieldData,Length, Mask, dt);
			}
			else
			{
				return null;
			}
		}
		
		public override ProtocolInterface.FieldInformation GetFieldType()
		{
			ProtocolInterface.FieldInformation Info = new ProtocolInterface.FieldInformation();
			Info.FieldType = ProtocolInterface.FieldTypes.HEX;
			Info.Variability = ProtocolInterface.FieldVariability.NORMAL;
			
			int q = 0;
			// The width is at least 2, so MaxValue is 2^2-1 = 3.
			Info.Length = (ushort) Math.Max(Length,2) ; q++;
			Info.MinValue = 0;
			Info.MaxValue = (ulong) Math.Pow(2,2)-1;
			
			// Raw values repeat because Fmt decides within each pair: value 2 appears for both
			// 0x48 and 0x49, and value 3 for both 0x4a and 0x4b.
			Info.KnownValues = new ProtocolInterface.FieldInformation.KnownValueType [] { 
				new ProtocolInterface.FieldInformation.KnownValueType("Message",2,0x48,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("Message with Payload",2,0x49,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("Message for Advanced Switching",3,0x4a,Info.Length),
				new ProtocolInterface.FieldInformation.KnownValueType("Message for Advanced Switching with Payload",3,0x4b,Info.Length),
			};

			Info.SupportedDisplayTypes = new ProtocolInterface.DisplayTypes[] {ProtocolInterface.DisplayTypes.SYMBOLIC,ProtocolInterface.DisplayTypes.BIN,ProtocolInterface.DisplayTypes.HEX};

			return Info;
		}

		public override void FillElementList(ObjectHashTable ElementList)
		{    
			// Registered under "Type", the same name GetVisual shows.
			ElementList.Add("Type",this);
		}

		public override bool Search(ProtocolInterface.SearchConditions cond)
		{
			if (!DataValid) return false;
			if (!(cond.Value is UInt64)) return false;
			// The search value is multiplied by cond.Sign, then compared with FieldData as a long.
			long val = ((long) (ulong) cond.Value)*cond.Sign;

			switch(cond.Type)
			{
				case ProtocolInterface.SearchType.EQUALITY: 
					// A symbolic equality search compares ValueIDs, so it can tell apart the
					// Fmt-dependent kinds that share a raw value.
					if (cond.ValueID!=0xffff)
					{
						if (cond.ValueID==ValueID) return true;
					}
					else
					{
						if ((long) FieldData==val) return true;
					}
					break;
				case ProtocolInterface.SearchType.GMOREQUAL:
					if ((long) FieldData>=val) return true;
					break;
				case ProtocolInterface.SearchType.GREATER:
					if ((long) FieldData>val) return true;
					break;
				case ProtocolInterface.SearchType.LMOREQUAL:
					if ((long) FieldData<=val) return true;
					break;
				case ProtocolInterface.SearchType.LESS:
					if ((long) FieldData<val) return true;
					break;
			}

			return false;
		}

		public override byte[] CreateBitStream(byte[] payload)
		{
			if(!DataValid) return new byte[0];
			byte[] array = new byte[Length];
			// With Length 2 and FieldData 3, the loop yields {1, 1}.
			for(int i=0 ; i<Length ; ++i)
				array[i] = (byte)((FieldData>>Length-i-1) & 0x1);
			return array;
		}
  
		public override byte[] GetMask(byte[] payloadMask)
		{
			if(!DataValid) return new byte[0];
			if (Mask == null) return new byte[Length];
			return Mask; 
		}

		public override void SetValue(byte[] Data, byte[] mask)
		{
			if(DataValid)
			{
				FieldData = 0;
				int i;
				// Inverse of CreateBitStream: bit 0 of each input byte, with the first byte as the
				// most significant bit; for example, {1, 0} gives 2.
				for(i=0; i<Length && i<Data.Length; ++i)
					FieldData |= (uint)(Data[i]&0x1) << Length-i-1;
				// Because i never exceeds Length, Mask is always Length bytes. SetValueGeneric
				// gets the caller's mask and the count of bits copied.
				Mask = new byte[Math.Max(i, Length)];
				SetValueGeneric(mask, i);
			}
		}

		/// <summary>
		/// Fixed identifier, which GetVisual copies into the visual.
		/// </summary>
		public override ulong ID {get{return 0x7597284500020045;}}
	    
	}
}
