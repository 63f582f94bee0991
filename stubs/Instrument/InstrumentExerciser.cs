// Stands in for the exerciser instrument (the card and its COM server "AlleTec.AlleTecExerciser"):
// it keeps what the program writes and gives it back on read. On its link sits a plain device that
// answers the single packets sent to it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace AlleTec.Instrument
{
	[ProgId("AlleTec.AlleTecExerciser")]
	public class InstrumentExerciser : AlleTecExerciser
	{
		#region State

		/// <summary>
		/// The COM error the server gives for a write that the exerciser refuses while it runs.
		/// </summary>
		private const int E_EXERCISER_RUNNING = unchecked((int)0x80040211);
		/// <summary>
		/// Bits of the block memory status event that tell the block memory is idle.
		/// </summary>
		private const int BLOCK_MEMORY_IDLE = 0x2A;
		private const int CONFIG_SPACE_DWORDS = 1024;

		private bool running = false;
		private bool siSent = false;
		private Dictionary<EPCIEDllPhy, int> dllPhy = new Dictionary<EPCIEDllPhy, int>();
		private Dictionary<EPCIESi, int> siRequest = new Dictionary<EPCIESi, int>();
		/// <summary>
		/// The completion of the request last sent (empty when it got none) and its data when the
		/// request's resource is the SI memory: at most 1024 DW.
		/// </summary>
		private Dictionary<EPCIESi, int> siCompletion = new Dictionary<EPCIESi, int>();
		private byte[] siCompMemory = new byte[4096];
		/// <summary>
		/// The device on the link: its memory, I/O and config space keep, byte by byte, what
		/// requests write; a byte never written reads 0. Its ID is the bus and device number of the
		/// last config write it got.
		/// </summary>
		private Dictionary<long, byte> partnerMemory = new Dictionary<long, byte>();
		private Dictionary<long, byte> partnerIO = new Dictionary<long, byte>();
		private Dictionary<long, byte> partnerConfig = new Dictionary<long, byte>();
		private int partnerID = 0;
		private int[] configValues = new int[CONFIG_SPACE_DWORDS];
		private int[] configMasks = new int[CONFIG_SPACE_DWORDS];
		/// <summary>
		/// Request behaviour lines per hardware channel and completion behaviour lines per queue,
		/// each line the bytes the program inserted.
		/// </summary>
		private Dictionary<int, List<byte[]>> reqBehLines = new Dictionary<int, List<byte[]>>();
		private Dictionary<int, List<byte[]>> compBehLines = new Dictionary<int, List<byte[]>>();
		private byte[] dataMemory = new byte[0x10000];
		/// <summary>
		/// Status events go out one after the other from the server's own thread and, as COM does
		/// for a client in a single-threaded apartment, are handed to the caller's thread (its
		/// synchronization context) where it has one.
		/// </summary>
		private Task events = Task.FromResult(0);

		/// <summary>
		/// Powers up with the config space of a PCI Express endpoint (byte offset, dword): a type 0
		/// header with the Capabilities List status bit, the capability list from 34h (PCI Express,
		/// version 2, endpoint, at 40h, then power management at 80h) and the extended list from
		/// 100h (advanced error reporting, virtual channel at 200h, device serial number at B00h and
		/// power budgeting at C00h, past the 900h bytes the program takes for a virtual channel).
		/// Masks are 0: no bit is writable by the system.
		/// </summary>
		public InstrumentExerciser()
		{
			uint[] powerOn = {
				0x000, 0x296015bc, 0x004, 0x00100000, 0x008, 0xff000008, 0x00c, 0x0000000c, 0x034, 0x00000040, 0x03c, 0x000001ff,
				0x040, 0x00028010, 0x044, 0x00000007, 0x048, 0x000078f0, 0x04c, 0x00007081, 0x050, 0x00810000,
				0x080, 0x00020001,
				0x100, 0x20010001, 0x10c, 0x00060011,
				0x200, 0xb0010002, 0x208, 0x7000000f, 0x210, 0x1700003f, 0x214, 0x800000ff,
				0xb00, 0xc0010003,
				0xc00, 0x00010004 };
			for (int i = 0; i < powerOn.Length; i += 2)
				this.configValues[powerOn[i] / 4] = (int)powerOn[i + 1];
		}

		private static List<byte[]> linesOf(Dictionary<int, List<byte[]>> memory, int key)
		{
			List<byte[]> lines;
			if (!memory.TryGetValue(key, out lines))
				memory[key] = lines = new List<byte[]>();
			return lines;
		}

		/// <summary>
		/// Keeps the first numBytes bytes of the line before line insertbefore; insertbefore equal
		/// to the line count appends.
		/// </summary>
		private static void insertLine(List<byte[]> lines, int insertbefore, int numBytes, Array data)
		{
			byte[] line = new byte[numBytes];
			Array.Copy(data, line, numBytes);
			lines.Insert(insertbefore, line);
		}

		private static void readLine(List<byte[]> lines, int lineIndex, ref int pCount, out Array data)
		{
			byte[] line = lines[lineIndex];
			pCount = line.Length;
			data = (byte[])line.Clone();
		}

		internal static int valueOf<T>(Dictionary<T, int> properties, T prop)
		{
			int val;
			return properties.TryGetValue(prop, out val) ? val : 0;
		}

		private void refuseWhileRunning()
		{
			if (this.running)
				throw new COMException("The exerciser is running.", E_EXERCISER_RUNNING);
		}

		private void deliver(Action call)
		{
			SynchronizationContext apartment = SynchronizationContext.Current;
			lock (this)
			{
				this.events = this.events.ContinueWith(delegate
				{
					if (apartment != null)
						apartment.Post(delegate { call(); }, null);
					else
						call();
				});
			}
		}

		private void raiseStatusChanged(int portHandle, EPCIEExerciserStatusEvent prop, int status)
		{
			this.deliver(delegate
			{
				IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler handler = this.ExerciserStatusChanged;
				if (handler != null)
					handler(portHandle, prop, status);
			});
		}

		/// <summary>
		/// A config space write's change event reaches the caller while its call is still under way,
		/// as COM hands a server's callback to a single-threaded client waiting for its call.
		/// </summary>
		private void raiseConfigSpaceChanged(int portHandle, int offset)
		{
			IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler handler = this.ConfigSpaceChanged;
			if (handler != null)
				handler(portHandle, offset & ~3, this.configValues[offset / 4], this.configMasks[offset / 4], 0);
		}

		#endregion

		#region Run and link

		public void Run(int portHandle)
		{
			this.running = true;
			this.raiseStatusChanged(portHandle, EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_BLOCK_MEMORY_STATUS, 0);
		}

		public void Stop(int portHandle)
		{
			this.running = false;
			this.raiseStatusChanged(portHandle, EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_BLOCK_MEMORY_STATUS, BLOCK_MEMORY_IDLE);
		}

		/// <summary>
		/// The link trains to the widest width in the CAP_LINK_WIDTH mask (x1 = 1, x2 = 2, x4 = 4,
		/// x8 = 8) whose software package is licensed (x1 E2963A, x2/x4 E2966A, x8 E2964A); an
		/// empty mask gives 0, no link.
		/// </summary>
		public void LinkUp(int portHandle)
		{
			int caps = valueOf(this.dllPhy, EPCIEDllPhy.EPCIE_DLLPHY_PROP_CAP_LINK_WIDTH);
			InstrumentControl licences = new InstrumentControl();
			if (licences.SWPackageCheck(portHandle, "E2963A") == 0) caps &= ~1;
			if (licences.SWPackageCheck(portHandle, "E2966A") == 0) caps &= ~6;
			if (licences.SWPackageCheck(portHandle, "E2964A") == 0) caps &= ~8;
			int width = 8;
			while (width > 0 && (caps & width) == 0)
				width >>= 1;
			this.raiseStatusChanged(portHandle, EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_NEGOTIATED_LINK_WIDTH, width);
		}

		/// <summary>
		/// Error reception: with no device on the link no error comes in, so nothing is counted.
		/// </summary>
		public void RxErrorStart(int portHandle)
		{
		}

		public void RxErrorStop(int portHandle)
		{
		}

		/// <summary>
		/// Each block memory status (external rx, internal rx, tx) is 0 when idle, 1 while running.
		/// </summary>
		public int ExerciserStatusRead(int portHandle, EPCIEExerciserStatus status)
		{
			return this.running ? 1 : 0;
		}

		public event IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler ExerciserStatusChanged;

		#endregion

		#region DLL/PHY and config space

		public void DllPhySet(int portHandle, EPCIEDllPhy prop, int val)
		{
			this.refuseWhileRunning();
			this.dllPhy[prop] = val;
		}

		public int DllPhyGet(int portHandle, EPCIEDllPhy prop)
		{
			return valueOf(this.dllPhy, prop);
		}

		/// <summary>
		/// Gives the whole config space, values and masks, as int arrays of dwords.
		/// </summary>
		public void ConfReadAll(int portHandle, ref int pCount, out Array psaValueData, ref int pCount2, out Array psaMaskData)
		{
			psaValueData = (int[])this.configValues.Clone();
			psaMaskData = (int[])this.configMasks.Clone();
			pCount = this.configValues.Length;
			pCount2 = this.configMasks.Length;
		}

		/// <summary>
		/// offset is a byte offset of a dword.
		/// </summary>
		public void ConfRegWrite(int portHandle, int offset, int val)
		{
			this.refuseWhileRunning();
			this.configValues[offset / 4] = val;
			this.raiseConfigSpaceChanged(portHandle, offset);
		}

		public void ConfRegMaskWrite(int portHandle, int offset, int val)
		{
			this.refuseWhileRunning();
			this.configMasks[offset / 4] = val;
			this.raiseConfigSpaceChanged(portHandle, offset);
		}

		#endregion

		#region Behaviour lines

		public void ReqBehLineInsert(int portHandle, EPCIEHwChannel channel, int insertbefore, int numBytes, ref Array psaReqBehLineData)
		{
			insertLine(linesOf(this.reqBehLines, (int)channel), insertbefore, numBytes, psaReqBehLineData);
		}

		public void ReqBehLineRead(int portHandle, EPCIEHwChannel channel, int lineIndex, ref int pCount, out Array psaReqBehLineData)
		{
			readLine(linesOf(this.reqBehLines, (int)channel), lineIndex, ref pCount, out psaReqBehLineData);
		}

		public int ReqBehLineCountGet(int portHandle, EPCIEHwChannel channel)
		{
			return linesOf(this.reqBehLines, (int)channel).Count;
		}

		public void ReqBehLineDelete(int portHandle, EPCIEHwChannel channel, int deletelineindex)
		{
			linesOf(this.reqBehLines, (int)channel).RemoveAt(deletelineindex);
		}

		public void CompBehLineInsert(int portHandle, EPCIECompQueue queue, int insertbefore, int numBytes, ref Array psaCompBehLineData)
		{
			insertLine(linesOf(this.compBehLines, (int)queue), insertbefore, numBytes, psaCompBehLineData);
		}

		public void CompBehLineRead(int portHandle, EPCIECompQueue queue, int lineIndex, ref int pCount, out Array psaCompBehLineData)
		{
			readLine(linesOf(this.compBehLines, (int)queue), lineIndex, ref pCount, out psaCompBehLineData);
		}

		public int CompBehLineCountGet(int portHandle, EPCIECompQueue queue)
		{
			return linesOf(this.compBehLines, (int)queue).Count;
		}

		public void CompBehLineDelete(int portHandle, EPCIECompQueue queue, int deletelineindex)
		{
			linesOf(this.compBehLines, (int)queue).RemoveAt(deletelineindex);
		}

		#endregion

		#region Send immediate and data memory

		public void SiReqSet(int portHandle, EPCIESi prop, int val)
		{
			this.siRequest[prop] = val;
		}

		public int SiReqGet(int portHandle, EPCIESi prop)
		{
			return valueOf(this.siRequest, prop);
		}

		/// <summary>
		/// Sends the request to the device on the link. A write stores its data there, honouring
		/// the byte enables; the data come from the data memory at the internal address when that
		/// is the request's resource (the SI request memory, which the program never fills, and the
		/// generator give zeros). Memory writes and messages are posted. A read is completed with
		/// data, which go where the resource says: SI completion memory, data memory at the
		/// internal address, or nowhere for the generator. An I/O or config write is completed
		/// without data; a config type 1 request, which no device beyond the partner takes, as
		/// unsupported.
		/// </summary>
		public void SiSend(int portHandle)
		{
			Func<EPCIESi, int> req = prop => valueOf(this.siRequest, prop);
			int fmt = req(EPCIESi.PCIE_SI_FMT) & 3, type = req(EPCIESi.PCIE_SI_TYPE) & 0x1F, len = req(EPCIESi.PCIE_SI_LEN) & 0x3FF;
			int firstBE = req(EPCIESi.PCIE_SI_1STDWBE) & 0xF, lastBE = req(EPCIESi.PCIE_SI_LASTDWBE) & 0xF;
			EPCIESiValResource resource = (EPCIESiValResource)req(EPCIESi.PCIE_SI_RESOURCE);
			int intaddr = req(EPCIESi.PCIE_SI_INTADDR);
			this.siSent = true;
			this.siCompletion.Clear();

			Dictionary<long, byte> space;
			long address;
			if (type == 0 || type == 1)			// memory, locked memory read
			{
				space = this.partnerMemory;
				address = ((fmt & 1) != 0) ? ((long)(uint)req(EPCIESi.PCIE_SI_MEM64_ADDRHI) << 32) | (uint)req(EPCIESi.PCIE_SI_MEM64_ADDRLO) : (uint)req(EPCIESi.PCIE_SI_MEM32_ADDR);
				len = (len == 0) ? 1024 : len;
			}
			else if (type == 2 || type == 4)	// I/O, config type 0: one DW
			{
				space = (type == 2) ? this.partnerIO : this.partnerConfig;
				address = (type == 2) ? (uint)req(EPCIESi.PCIE_SI_IO_ADDR) : ((req(EPCIESi.PCIE_SI_CFG_EXTREGNUM) & 0xF) << 8) | ((req(EPCIESi.PCIE_SI_CFG_REGNUM) & 0x3F) << 2);
				len = 1;
				if (type == 4 && (fmt & 2) != 0)
					this.partnerID = ((req(EPCIESi.PCIE_SI_CFG_BUSNUM) & 0xFF) << 8) | ((req(EPCIESi.PCIE_SI_CFG_DEVNUM) & 0x1F) << 3);
			}
			else
			{
				if (type == 5)
					this.complete(0x0A, 0, 1, 4, 0);
				return;
			}
			address &= ~3L;
			byte[] data = new byte[len * 4];
			if ((fmt & 2) != 0)
			{
				if (resource == EPCIESiValResource.PCIE_SIV_RESOURCE_DATAMEM)
					Array.Copy(this.dataMemory, intaddr, data, 0, data.Length);
				for (int i = 0; i < data.Length; i++)
					if ((((i < 4) ? firstBE >> i : (i >= data.Length - 4) ? lastBE >> (i - data.Length + 4) : 1) & 1) != 0)
						space[address + i] = data[i];
				if (type != 0)
					this.complete(0x0A, 0, 0, 4, 0);
				return;
			}

			for (int i = 0; i < data.Length; i++)
				space.TryGetValue(address + i, out data[i]);
			if (resource == EPCIESiValResource.PCIE_SIV_RESOURCE_SIMEM)
				Array.Copy(data, this.siCompMemory, data.Length);
			else if (resource == EPCIESiValResource.PCIE_SIV_RESOURCE_DATAMEM)
				Array.Copy(data, 0, this.dataMemory, intaddr, data.Length);
			// A memory read counts the bytes from the first enabled one to the last enabled one; an
			// I/O or config read counts 4 from lower address 0.
			int first = 0, last = 3, end = (len == 1) ? firstBE : lastBE;
			while (firstBE != 0 && ((firstBE >> first) & 1) == 0) first++;
			while (end != 0 && ((end >> last) & 1) == 0) last--;
			if (type < 2)
				this.complete(0x0A | type, len, 0, (firstBE == 0) ? 1 : data.Length - first - (3 - last), (int)(address + first) & 0x7F);
			else
				this.complete(0x0A, 1, 0, 4, 0);
		}

		/// <summary>
		/// The device's completion of the request last set: with data (CplD) when dataLen is not 0.
		/// </summary>
		private void complete(int type, int dataLen, int status, int byteCount, int lowerAddress)
		{
			this.siCompletion[EPCIESi.PCIE_SI_FMT] = (dataLen != 0) ? 2 : 0;
			this.siCompletion[EPCIESi.PCIE_SI_TYPE] = type;
			this.siCompletion[EPCIESi.PCIE_SI_TC] = valueOf(this.siRequest, EPCIESi.PCIE_SI_TC);
			this.siCompletion[EPCIESi.PCIE_SI_ATTR] = valueOf(this.siRequest, EPCIESi.PCIE_SI_ATTR);
			this.siCompletion[EPCIESi.PCIE_SI_LEN] = dataLen & 0x3FF;
			this.siCompletion[EPCIESi.PCIE_SI_COMP_COMPLID] = this.partnerID;
			this.siCompletion[EPCIESi.PCIE_SI_COMP_STATUS] = status;
			this.siCompletion[EPCIESi.PCIE_SI_COMP_BYTECOUNT] = byteCount & 0xFFF;
			this.siCompletion[EPCIESi.PCIE_SI_COMP_REQID] = valueOf(this.siRequest, EPCIESi.PCIE_SI_REQID);
			this.siCompletion[EPCIESi.PCIE_SI_COMP_TAG] = valueOf(this.siRequest, EPCIESi.PCIE_SI_TAG);
			this.siCompletion[EPCIESi.PCIE_SI_COMP_LOWERADDR] = lowerAddress;
		}

		public int SiStatusGet(int portHandle, EPCIESiStatus status)
		{
			bool set = (status == EPCIESiStatus.PCIE_SISTATUS_SENT) ? this.siSent : (this.siCompletion.Count > 0);
			return set ? 1 : 0;
		}

		public int SiCompGet(int portHandle, EPCIESi prop)
		{
			return valueOf(this.siCompletion, prop);
		}

		public void SiCompMemGet(int portHandle, int numBytes, ref int pCount, out Array psaMemoryData)
		{
			byte[] data = new byte[numBytes];
			Array.Copy(this.siCompMemory, data, numBytes);
			psaMemoryData = data;
			pCount = numBytes;
		}

		public void DataMemRead(int portHandle, int offset, int length, ref int pCount, out Array psaData)
		{
			byte[] data = new byte[length];
			Array.Copy(this.dataMemory, offset, data, 0, length);
			psaData = data;
			pCount = length;
		}

		#endregion

		#region Members the program does not call

		public void BlockDefaultSet(int portHandle, EPCIEHwChannel channel, int line) => throw new NotSupportedException();
		public void BlockGenDefaultSet(int portHandle, EPCIEHwChannel channel) => throw new NotSupportedException();
		public int BlockGenGet(int portHandle, EPCIEHwChannel channel, EPCIEBlockGen prop) => throw new NotSupportedException();
		public void BlockGenSet(int portHandle, EPCIEHwChannel channel, EPCIEBlockGen prop, int val) => throw new NotSupportedException();
		public int BlockGet(int portHandle, EPCIEHwChannel channel, int line, EPCIEBlock prop) => throw new NotSupportedException();
		public void BlockSet(int portHandle, EPCIEHwChannel channel, int line, EPCIEBlock prop, int val) => throw new NotSupportedException();
		public int BlockLineCountGet(int portHandle, EPCIEHwChannel channel) => throw new NotSupportedException();
		public void BlockLineInsert(int portHandle, EPCIEHwChannel channel, int insertbefore, int numBytes, ref Array psaBlockLineData) => throw new NotSupportedException();
		public void BlockLineDefaultInsert(int portHandle, EPCIEHwChannel channel, int insertbefore) => throw new NotSupportedException();
		public void BlockLineDelete(int portHandle, EPCIEHwChannel channel, int deletelineindex) => throw new NotSupportedException();
		public void BlockLineRead(int portHandle, EPCIEHwChannel channel, int lineIndex, ref int pCount, out Array psaBlockLineData) => throw new NotSupportedException();
		public void CompBehDefaultSet(int portHandle, EPCIECompQueue queue, int line) => throw new NotSupportedException();
		public void CompBehGenDefaultSet(int portHandle, EPCIECompQueue queue) => throw new NotSupportedException();
		public int CompBehGenGet(int portHandle, EPCIECompQueue queue, EPCIECompBehGen prop) => throw new NotSupportedException();
		public void CompBehGenSet(int portHandle, EPCIECompQueue queue, EPCIECompBehGen prop, int val) => throw new NotSupportedException();
		public int CompBehGet(int portHandle, EPCIECompQueue queue, int line, EPCIECompBeh prop) => throw new NotSupportedException();
		public void CompBehSet(int portHandle, EPCIECompQueue queue, int line, EPCIECompBeh prop, int val) => throw new NotSupportedException();
		public void ReqBehDefaultSet(int portHandle, EPCIEHwChannel channel, int line) => throw new NotSupportedException();
		public void ReqBehGenDefaultSet(int portHandle, EPCIEHwChannel channel) => throw new NotSupportedException();
		public int ReqBehGenGet(int portHandle, EPCIEHwChannel channel, EPCIEReqBehGen prop) => throw new NotSupportedException();
		public void ReqBehGenSet(int portHandle, EPCIEHwChannel channel, EPCIEReqBehGen prop, int val) => throw new NotSupportedException();
		public int ReqBehGet(int portHandle, EPCIEHwChannel channel, int line, EPCIEReqBeh prop) => throw new NotSupportedException();
		public void ReqBehSet(int portHandle, EPCIEHwChannel channel, int line, EPCIEReqBeh prop, int val) => throw new NotSupportedException();
		public void ReqBehLineDefaultInsert(int portHandle, EPCIEHwChannel channel, int insertbefore) => throw new NotSupportedException();
		public void CompBehLineDefaultInsert(int portHandle, EPCIECompQueue queue, int insertbefore) => throw new NotSupportedException();
		public int ExerciserGet(int portHandle, EPCIEExerciser prop) => throw new NotSupportedException();
		public void ExerciserSet(int portHandle, EPCIEExerciser prop, int val) => throw new NotSupportedException();
		public int ConfRegMaskRead(int portHandle, int offset) => throw new NotSupportedException();
		public int ConfRegRead(int portHandle, int offset) => throw new NotSupportedException();
		public int DecRead(int portHandle, EPCIEDec dec, EPCIEDecProp prop) => throw new NotSupportedException();
		public void DecReadAll(int portHandle, EPCIEDec dec, ref int pCount, out Array psaValueData) => throw new NotSupportedException();
		public void DecWrite(int portHandle, EPCIEDec dec, EPCIEDecProp prop, int val) => throw new NotSupportedException();
		public void DataMemWrite(int portHandle, int offset, int length, ref Array psaData) => throw new NotSupportedException();
		public int SiCompMemDWGet(int portHandle, int dwNum) => throw new NotSupportedException();
		public void SiDefaultSet(int portHandle) => throw new NotSupportedException();
		public int SiReqMemDWGet(int portHandle, int dwNum) => throw new NotSupportedException();
		public void SiReqMemGet(int portHandle, int numBytes, ref int pCount, out Array psaMemoryData) => throw new NotSupportedException();
		public void SiReqMemDWSet(int portHandle, int dwNum, int val) => throw new NotSupportedException();
		public void SiReqMemSet(int portHandle, int numBytes, ref Array psaMemoryData) => throw new NotSupportedException();
		public int ConfigSpaceRead(int portHandle, EPCIEConfigSpace prop) => throw new NotSupportedException();
		public void ConfigSpaceWrite(int portHandle, EPCIEConfigSpace prop, int val) => throw new NotSupportedException();
		public int DataErrorStatusRead(int portHandle) => throw new NotSupportedException();
		public int DataLinkStateRead(int portHandle) => throw new NotSupportedException();
		public int HWChannelRead(int portHandle, EPCIEHwChannel channel, EPCIEHwChannelProp prop) => throw new NotSupportedException();
		public int HWChannelStatusRead(int portHandle, EPCIEHwChannel channel, EPCIEHwChannelStatusProp prop) => throw new NotSupportedException();
		public void HWChannelStatusArrayRead(int portHandle, EPCIEHwChannel channel, ref int pCount, ref Array psaData) => throw new NotSupportedException();
		public void HWChannelStatusSnapshot(int portHandle) => throw new NotSupportedException();
		public void HWChannelWrite(int portHandle, EPCIEHwChannel channel, EPCIEHwChannelProp prop, int val) => throw new NotSupportedException();
		public int LaneSkewRead(int portHandle, int lane) => throw new NotSupportedException();
		public void LaneSkewWrite(int portHandle, int lane, int val) => throw new NotSupportedException();
		public void LinkStateDirect(int portHandle, EPCIELinkStateDirect state) => throw new NotSupportedException();
		public int LinkWidthStatusRead(int portHandle) => throw new NotSupportedException();
		public int ProtocolErrorStatusRead(int portHandle) => throw new NotSupportedException();
		public int ProtocolErrorAccuRead(int portHandle, EPCIEProtRule rule) => throw new NotSupportedException();
		public int ProtocolErrorFirstRead(int portHandle, EPCIEProtRule rule) => throw new NotSupportedException();
		public void ProtocolErrorStatusClear(int portHandle) => throw new NotSupportedException();
		public void ProtocolErrorMaskSet(int portHandle, EPCIEProtRule rule, int mask) => throw new NotSupportedException();
		public int ProtocolErrorMaskGet(int portHandle, EPCIEProtRule rule) => throw new NotSupportedException();
		public string ProtocolErrorStringGet(int portHandle, EPCIEProtRule rule) => throw new NotSupportedException();
		public string ProtocolErrorStatusDump(int portHandle) => throw new NotSupportedException();
		public void RxErrorSet(int portHandle, EPCIERxError prop, int val) => throw new NotSupportedException();
		public int RxErrorGet(int portHandle, EPCIERxError prop) => throw new NotSupportedException();
		public int RxErrorStatusGet(int portHandle, EPCIERxErrorStatus prop) => throw new NotSupportedException();
		public void VCWrite(int portHandle, int vcNum, EPCIEVC prop, int val) => throw new NotSupportedException();
		public int VCRead(int portHandle, int vcNum, EPCIEVC prop) => throw new NotSupportedException();
		public int TxStatusRead(int portHandle) => throw new NotSupportedException();
		public int RxStatusRead(int portHandle) => throw new NotSupportedException();
		public int StatisticsStatusRead(int portHandle, EPCIEStatisticsStatus status) => throw new NotSupportedException();
		public void StatisticsStatusClear(int portHandle) => throw new NotSupportedException();
		public void ExerciserStatusReset(int portHandle) => throw new NotSupportedException();
		public void ExerciserStatusSnapshot(int portHandle) => throw new NotSupportedException();
		public void PatternMaskWrite(int portHandle, int term, EPCIEPattern prop, int val) => throw new NotSupportedException();
		public int PatternMaskRead(int portHandle, int term, EPCIEPattern prop) => throw new NotSupportedException();
		public void PatternValueWrite(int portHandle, int term, EPCIEPattern prop, int val) => throw new NotSupportedException();
		public int PatternValueRead(int portHandle, int term, EPCIEPattern prop) => throw new NotSupportedException();
		public int PatternStatusRead(int portHandle, int term) => throw new NotSupportedException();
		public void PatternStatusReset(int portHandle) => throw new NotSupportedException();
		public void PatternRun(int portHandle) => throw new NotSupportedException();
		public void PatternStop(int portHandle) => throw new NotSupportedException();
		public void PatternDefaultSet(int portHandle) => throw new NotSupportedException();
		public int PerformanceCounterStatusRead(int portHandle, int index, EPCIEPerformanceCounterStatus prop, int hi) => throw new NotSupportedException();
		public void PerformanceCounterStatusReset(int portHandle) => throw new NotSupportedException();
		public void PerformanceCounterStatusSnapshot(int portHandle) => throw new NotSupportedException();
		public void TriggerOutSet(int portHandle, EPCIETriggerOut src, int val) => throw new NotSupportedException();
		public int TriggerOutGet(int portHandle, EPCIETriggerOut src) => throw new NotSupportedException();
		public int TriggerOutStatusRead(int portHandle, int prop) => throw new NotSupportedException();
		public void TriggerOutStatusClear(int portHandle) => throw new NotSupportedException();
		public string TriggerOutStatusDump(int portHandle) => throw new NotSupportedException();
		public void dummy(EPCIEDecValDec __MIDL_0015, EPCIEDecValResource __MIDL_0016, EPCIEDecValLoc valLoc, EPCIESiValResource __MIDL_0017, EPCIEPktValFmt valFmt, EPCIEPktValType valType, EPCIELTSSMVal smVal, EPCIELinkWidthVal __MIDL_0018, EPCIETxStatus txStatus, EPCIERxStatus rxstatus, EPCIEProtocolErrorStatus __MIDL_0019, EPCIEProtRule __MIDL_0020, EPCIEDataErrorStatus __MIDL_0021, EPCIESpecRevVal __MIDL_0022, EPCIESiValBusError __MIDL_0023, EPCIEBlockValResource __MIDL_0024, EPCIEHWChannelStateVal __MIDL_0025, EPCIETriggerOut __MIDL_0026, EPCIEBlockValWaitRepeat __MIDL_0027, EPCIEDllPhyDUTConnectivityVal __MIDL_0028, EPCIEProbeBoardMode __MIDL_0029, EPCIEFPGAType __MIDL_0030) => throw new NotSupportedException();

		public event IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler ConfigSpaceChanged;
		public event IAlleTecExerciserEvents_ConfigSpacePropChangedEventHandler ConfigSpacePropChanged;
		public event IAlleTecExerciserEvents_DecoderChangedEventHandler DecoderChanged;
		public event IAlleTecExerciserEvents_VCChangedEventHandler VCChanged;
		public event IAlleTecExerciserEvents_ExerciserChangedEventHandler ExerciserChanged;
		public event IAlleTecExerciserEvents_DllPhyChangedEventHandler DllPhyChanged;
		public event IAlleTecExerciserEvents_HWChannelChangedEventHandler HWChannelChanged;
		public event IAlleTecExerciserEvents_LaneSkewChangedEventHandler LaneSkewChanged;
		public event IAlleTecExerciserEvents_ProtErrInternalGUIStatusChangedEventHandler ProtErrInternalGUIStatusChanged;

		#endregion
	}
}
