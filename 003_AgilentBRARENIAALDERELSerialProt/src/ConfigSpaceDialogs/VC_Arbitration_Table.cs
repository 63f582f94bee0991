using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// An arbitration table of a virtual channel capability (VC or port arbitration table):
	/// sizeBits bits from the dword given, one field per dword.
	/// </summary>
	public class VC_Arbitration_Table : System.Windows.Forms.UserControl
	{
		public VC_Arbitration_Table(ConfigSpaceCapability owner, uint dwordindex, uint sizeBits)
		{
			this.SuspendLayout();
			for (uint i = 0; i < sizeBits / 32; i++)
			{
				CSValueGroupBox vgb_dw = new CSValueGroupBox();
				vgb_dw.CSCapability = owner;
				vgb_dw.DWOffset = dwordindex + i;
				vgb_dw.DWPosMask = 4294967295;
				vgb_dw.Location = new System.Drawing.Point(0, (int)i * 40);
				vgb_dw.Name = "vgb_dw" + i;
				vgb_dw.Size = new System.Drawing.Size(600, 40);
				vgb_dw.TabIndex = (int)i;
				vgb_dw.TabStop = false;
				vgb_dw.Text = "Table Bits " + (i * 32 + 31) + ".." + (i * 32) + " (" + Convert.ToString((dwordindex + i) * 4, 16) + "h)";
				this.Controls.Add(vgb_dw);
				vgb_dw.updateValue();
			}
			this.Name = "VC_Arbitration_Table";
			this.Size = new System.Drawing.Size(600, (int)(sizeBits / 32) * 40);
			this.ResumeLayout(false);
		}
	}
}
