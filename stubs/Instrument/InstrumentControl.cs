// Stands in for the exerciser instrument's control server "AlleTec.AlleTecControl": module
// settings, FPGA information and the licence check of the instrument's software packages.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AlleTec.Instrument
{
	/// <summary>
	/// Keeps module settings per property, where an unwritten property reads 0, and answers an FPGA
	/// query with the version for the version property and the type for any other, whatever the
	/// FPGA number. Port handles are ignored and every other member throws NotSupportedException.
	/// Since every package check gives 0, InstrumentExerciser.LinkUp clears all width bits and
	/// always reports width 0.
	/// </summary>
	[ProgId("AlleTec.AlleTecControl")]
	public class InstrumentControl : AlleTecControl
	{
		/// <summary>
		/// The stand-in's two FPGAs (0 left, 1 right) report type 0 and version 1.0 (major in bits
		/// 8 to 23, minor in bits 0 to 7).
		/// </summary>
		private const int FPGA_TYPE = 0;
		private const int FPGA_VERSION = 0x000100;

		private Dictionary<EPCIEModule, int> module = new Dictionary<EPCIEModule, int>();

		/// <summary>
		/// No software package of the instrument is licensed here: the answer is always 0.
		/// </summary>
		public int SWPackageCheck(int portHandle, string package)
		{
			return 0;
		}

		public int FPGAInfoGet(int portHandle, int fpgaNum, EPCIEFPGAInfo prop)
		{
			return prop == EPCIEFPGAInfo.PCIE_FPGA_INFO_VERSION ? FPGA_VERSION : FPGA_TYPE;
		}

		public void ModuleWrite(int portHandle, EPCIEModule prop, int val)
		{
			this.module[prop] = val;
		}

		public int ModuleRead(int portHandle, EPCIEModule prop)
		{
			return InstrumentExerciser.valueOf(this.module, prop);
		}

		#region Members the program does not call

		public void I2CWrite(int portHandle, int address, int size, int val) => throw new NotSupportedException();
		public int I2CRead(int portHandle, int address, int size) => throw new NotSupportedException();
		public void RegWrite(int portHandle, int address, int size, int val) => throw new NotSupportedException();
		public int RegRead(int portHandle, int address, int size) => throw new NotSupportedException();
		public void MemRead(int portHandle, int address, int numBytes, ref int pCount, out Array psaMemoryData) => throw new NotSupportedException();
		public void MemWrite(int portHandle, int address, int numBytes, ref Array psaMemoryData) => throw new NotSupportedException();
		public void FpgaBlockWrite(int portHandle, int fpgaId, int offset, int numBytes, ref Array psaMemoryData) => throw new NotSupportedException();
		public void FpgaBlockRead(int portHandle, int fpgaId, int offset, int numBytes, ref int pCount, out Array psaMemoryData) => throw new NotSupportedException();
		public void FpgaFifoRead(int portHandle, int fpgaId, int offset, int fifoWidth, int numVectors, ref int pCount, out Array psaMemoryData) => throw new NotSupportedException();
		public void SWPackageInstall(int portHandle, string package, string licenseKey) => throw new NotSupportedException();
		public string LastErrorGet(int portHandle) => throw new NotSupportedException();
		public string SelfTest(int portHandle) => throw new NotSupportedException();
		public int ProbeBoardIDRead(int portHandle) => throw new NotSupportedException();
		public void ProbeBoardModeWrite(int portHandle, int modeVal) => throw new NotSupportedException();
		public int ProbeBoardModeRead(int portHandle) => throw new NotSupportedException();
		public void ProbeBoardWrite(int portHandle, EPCIEProbeBoard prop, int val) => throw new NotSupportedException();
		public int ProbeBoardRead(int portHandle, EPCIEProbeBoard prop) => throw new NotSupportedException();
		public void ProbeBoardExecute(int portHandle, EPCIEProbeBoardExecute action) => throw new NotSupportedException();
		public string ProbeBoardSerialNumberGet(int portHandle) => throw new NotSupportedException();
		public int ModuleInfoGet(int portHandle, EPCIEModuleInfo prop) => throw new NotSupportedException();

		#endregion
	}
}
