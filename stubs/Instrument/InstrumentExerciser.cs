// Stands in for the exerciser instrument (the card and its COM server "AlleTec.AlleTecExerciser"):
// it keeps what the program writes and gives it back on read. No device answers on its link.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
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
		/// Events go out one after the other on a pool thread, as the server's events come from its
		/// own thread.
		/// </summary>
		private Task events = Task.FromResult(0);

		private static List<byte[]> linesOf(Dictionary<int, List<byte[]>> memory, int key)
		{
			List<byte[]> lines;
			if (!memory.TryGetValue(key, out lines))
				memory[key] = lines = new List<byte[]>();
			return lines;
		}

		private static int valueOf<T>(Dictionary<T, int> properties, T prop)
		{
			int val;
			return properties.TryGetValue(prop, out val) ? val : 0;
		}

		private void refuseWhileRunning()
		{
			if (this.running)
				throw new COMException("The exerciser is running.", E_EXERCISER_RUNNING);
		}

		private void raiseStatusChanged(int portHandle, EPCIEExerciserStatusEvent prop, int status)
		{
			lock (this)
			{
				this.events = this.events.ContinueWith(delegate
				{
					IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler handler = this.ExerciserStatusChanged;
					if (handler != null)
						handler(portHandle, prop, status);
				});
			}
		}

		private void raiseConfigSpaceChanged(int portHandle, int offset)
		{
			int value = this.configValues[offset / 4], mask = this.configMasks[offset / 4];
			lock (this)
			{
				this.events = this.events.ContinueWith(delegate
				{
					IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler handler = this.ConfigSpaceChanged;
					if (handler != null)
						handler(portHandle, offset & ~3, value, mask, 0);
				});
			}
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

		/// <summary>
		/// Keeps the first numBytes bytes of the line before line insertbefore; insertbefore equal
		/// to the line count appends.
		/// </summary>
		public void ReqBehLineInsert(int portHandle, EPCIEHwChannel channel, int insertbefore, int numBytes, ref Array psaReqBehLineData)
		{
			byte[] line = new byte[numBytes];
			Array.Copy(psaReqBehLineData, line, numBytes);
			linesOf(this.reqBehLines, (int)channel).Insert(insertbefore, line);
		}

		public void ReqBehLineRead(int portHandle, EPCIEHwChannel channel, int lineIndex, ref int pCount, out Array psaReqBehLineData)
		{
			byte[] line = linesOf(this.reqBehLines, (int)channel)[lineIndex];
			pCount = line.Length;
			psaReqBehLineData = (byte[])line.Clone();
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
			byte[] line = new byte[numBytes];
			Array.Copy(psaCompBehLineData, line, numBytes);
			linesOf(this.compBehLines, (int)queue).Insert(insertbefore, line);
		}

		public void CompBehLineRead(int portHandle, EPCIECompQueue queue, int lineIndex, ref int pCount, out Array psaCompBehLineData)
		{
			byte[] line = linesOf(this.compBehLines, (int)queue)[lineIndex];
			pCount = line.Length;
			psaCompBehLineData = (byte[])line.Clone();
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

		public void SiSend(int portHandle)
		{
			this.siSent = true;
		}

		/// <summary>
		/// No device answers on the link, so a sent request gets no completion.
		/// </summary>
		public int SiStatusGet(int portHandle, EPCIESiStatus status)
		{
			return (status == EPCIESiStatus.PCIE_SISTATUS_SENT && this.siSent) ? 1 : 0;
		}

		/// <summary>
		/// With no completion received, the completion header and memory read 0.
		/// </summary>
		public int SiCompGet(int portHandle, EPCIESi prop)
		{
			return 0;
		}

		public void SiCompMemGet(int portHandle, int numBytes, ref int pCount, out Array psaMemoryData)
		{
			psaMemoryData = new byte[numBytes];
			pCount = numBytes;
		}

		public void DataMemRead(int portHandle, int offset, int length, ref int pCount, out Array psaData)
		{
			byte[] data = new byte[length];
			Array.Copy(this.dataMemory, offset, data, 0, length);
			psaData = data;
			pCount = length;
		}

		public void DataMemWrite(int portHandle, int offset, int length, ref Array psaData)
		{
			Buffer.BlockCopy(psaData, 0, this.dataMemory, offset, length);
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
