/*
 * Shows each header dword from 4 to 15 as one box covering the whole dword, bound to the common
 * header control and built in a loop; updateValue refreshes them all.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// The dwords 10h..3Fh of a header whose type has no layout of its own, shown as they are.
	/// </summary>
	public class TypeDefaultConfigurationSpaceHeaderControl : System.Windows.Forms.UserControl
	{
		private const int FIRST_DW = 4;
		/// <summary>
		/// Dwords 4..15 give twelve boxes, bytes 10h..3Ch; dword 10, for example, is titled Header
		/// DWord 10 (28h).
		/// </summary>
		private const int LAST_DW = 15;

		private CSValueGroupBox[] vgb_dw = new CSValueGroupBox[LAST_DW - FIRST_DW + 1];
		private PCICommonConfigurationSpaceHeaderControl header;

		public TypeDefaultConfigurationSpaceHeaderControl(PCICommonConfigurationSpaceHeaderControl header)
		{
			this.header = header;
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// vgb_dw4 .. vgb_dw15: one box per dword, the whole dword
			// 
			for (int i = 0; i < this.vgb_dw.Length; i++)
			{
				int dw = FIRST_DW + i;
				this.vgb_dw[i] = new CSValueGroupBox();
				this.vgb_dw[i].CSCapability = this.header;
				this.vgb_dw[i].DWOffset = dw;
				this.vgb_dw[i].DWPosMask = 4294967295;
				this.vgb_dw[i].Location = new System.Drawing.Point(0, 40 * i);
				this.vgb_dw[i].Name = "vgb_dw" + dw;
				this.vgb_dw[i].Size = new System.Drawing.Size(600, 40);
				this.vgb_dw[i].TabIndex = i;
				this.vgb_dw[i].TabStop = false;
				this.vgb_dw[i].Text = "Header DWord " + dw + " (" + (dw * 4).ToString("X2") + "h)";
			}
			// 
			// TypeDefaultConfigurationSpaceHeaderControl
			// 
			this.Controls.AddRange(this.vgb_dw);
			this.Name = "TypeDefaultConfigurationSpaceHeaderControl";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}
		#endregion

		public void updateValue()
		{
			foreach (CSValueGroupBox vgb in this.vgb_dw)
				vgb.updateValue();
		}
	}
}
