// Stands in for the analyzer host's ProtocolWrapper component: it holds the packets of one list and
// decodes each with the decoder of its protocol, found among the DLLs beside the program.
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Agilent.BRARENIA.ALDEREL
{
	public partial class ProtocolWrapper
	{
		/// <summary>
		/// A node of the statistics tree a decoder returns.
		/// </summary>
		public class StatisticStruct
		{
			public StatisticStruct[] Child;
		}

		/// <summary>
		/// A kept packet: its number, its decoder and the decode the decoder saved (no decoder and
		/// nothing saved when no decoder has its protocol name).
		/// </summary>
		private class Packet
		{
			public long Nr;
			public ProtocolInterface Decoder;
			public byte[] Saved;
		}

		private ArrayList packets = new ArrayList();
		private Hashtable decoders = new Hashtable();
		private TransactionBuilder transactions = new TransactionBuilder();
		private long nextPacketNr = 0;

		/// <summary>
		/// Raised when a packet is added or removed, so that the viewer of this wrapper lists the
		/// packets again.
		/// </summary>
		internal event EventHandler PacketsChanged;

		#region Packets

		/// <summary>
		/// Decodes a packet (one byte per bit) with the decoder of the protocol and inserts it at
		/// index. Returns false when no decoder beside the program has that protocol name or the
		/// decoder could not decode the bits; the packet is kept all the same, so that the indices
		/// stay in step with the caller's list.
		/// </summary>
		public bool ImportBitStream(uint index, byte[] bits, byte[] mask, string packetSource, ProtocolInterface.Direction direction, string protocol, Hashtable vars)
		{
			Packet packet = new Packet();
			packet.Nr = this.nextPacketNr++;
			packet.Decoder = this.getDecoder(protocol);
			bool decoded = false;
			if (packet.Decoder != null)
			{
				// A decoder's Layer0 decodes only packets whose input device is its own protocol.
				vars["DataInputDevice"] = protocol;
				packet.Decoder.SetVariables(vars, packetSource, this.transactions, index, new string[] { protocol }, new string[1]);
				decoded = packet.Decoder.ProcessPacket(bits, mask, 0, direction, DateTime.Now.Ticks, packet.Nr, false);
				// The decoders fill a packet's fields for showing only when it is loaded again.
				MemoryStream saved = new MemoryStream();
				packet.Decoder.Save(saved, 0);
				packet.Saved = saved.ToArray();
			}
			this.packets.Insert((int)index, packet);
			this.onPacketsChanged();
			return decoded;
		}

		public void RemovePacket(int index)
		{
			this.packets.RemoveAt(index);
			this.onPacketsChanged();
		}

		public long GetPacketNr(uint index)
		{
			return ((Packet)this.packets[(int)index]).Nr;
		}

		internal int PacketCount
		{
			get { return this.packets.Count; }
		}

		/// <summary>
		/// Loads the packet at index into its decoder and returns the decoder, ready to be asked
		/// for the packet's fields; null for a packet of an unknown protocol.
		/// </summary>
		internal ProtocolInterface LoadPacket(int index)
		{
			Packet packet = (Packet)this.packets[index];
			if (packet.Decoder != null)
				packet.Decoder.Load(new MemoryStream(packet.Saved), 0);
			return packet.Decoder;
		}

		private void onPacketsChanged()
		{
			if (this.PacketsChanged != null)
				this.PacketsChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Decoders

		/// <summary>
		/// The decoder class of each protocol name asked for, looked up once per process (null
		/// where there is none); each wrapper creates its own decoder of it.
		/// </summary>
		private static Hashtable decoderTypes = new Hashtable();

		private ProtocolInterface getDecoder(string protocol)
		{
			if (!this.decoders.ContainsKey(protocol))
			{
				Type type;
				lock (decoderTypes)
				{
					if (!decoderTypes.ContainsKey(protocol))
						decoderTypes[protocol] = findDecoder(protocol);
					type = (Type)decoderTypes[protocol];
				}
				this.decoders[protocol] = (type == null ? null : Activator.CreateInstance(type));
			}
			return (ProtocolInterface)this.decoders[protocol];
		}

		/// <summary>
		/// Finds the decoder class of a protocol: the ProtocolInterface subclass, in an assembly
		/// beside the program that is built against this host, whose name (its ToString) is the
		/// protocol.
		/// </summary>
		private static Type findDecoder(string protocol)
		{
			string host = typeof(ProtocolInterface).Assembly.GetName().Name;
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
			{
				Assembly assembly;
				try
				{
					assembly = Assembly.LoadFrom(file);
				}
				catch (BadImageFormatException)
				{
					continue;
				}
				bool builtForHost = false;
				foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
					builtForHost |= (reference.Name == host);
				if (!builtForHost)
					continue;
				foreach (Type type in assembly.GetExportedTypes())
					if (type.IsSubclassOf(typeof(ProtocolInterface)) && !type.IsAbstract)
					{
						ProtocolInterface decoder = (ProtocolInterface)Activator.CreateInstance(type);
						if (decoder.ToString() == protocol)
							return type;
					}
			}
			return null;
		}

		#endregion
	}
}
