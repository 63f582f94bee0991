using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// The dwords 10h..3Fh of a header whose type has no layout of its own, shown as they are.
	/// </summary>
	public class TypeDefaultConfigurationSpaceHeaderControl : System.Windows.Forms.UserControl
	{
		private CSValueGroupBox vgb_dw4;
		private CSValueGroupBox vgb_dw5;
		private CSValueGroupBox vgb_dw6;
		private CSValueGroupBox vgb_dw7;
		private CSValueGroupBox vgb_dw8;
		private CSValueGroupBox vgb_dw9;
		private CSValueGroupBox vgb_dw10;
		private CSValueGroupBox vgb_dw11;
		private CSValueGroupBox vgb_dw12;
		private CSValueGroupBox vgb_dw13;
		private CSValueGroupBox vgb_dw14;
		private CSValueGroupBox vgb_dw15;
		private PCICommonConfigurationSpaceHeaderControl header;

		public TypeDefaultConfigurationSpaceHeaderControl(PCICommonConfigurationSpaceHeaderControl header)
		{
			this.header = header;
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.vgb_dw4 = new CSValueGroupBox();
			this.vgb_dw5 = new CSValueGroupBox();
			this.vgb_dw6 = new CSValueGroupBox();
			this.vgb_dw7 = new CSValueGroupBox();
			this.vgb_dw8 = new CSValueGroupBox();
			this.vgb_dw9 = new CSValueGroupBox();
			this.vgb_dw10 = new CSValueGroupBox();
			this.vgb_dw11 = new CSValueGroupBox();
			this.vgb_dw12 = new CSValueGroupBox();
			this.vgb_dw13 = new CSValueGroupBox();
			this.vgb_dw14 = new CSValueGroupBox();
			this.vgb_dw15 = new CSValueGroupBox();
			this.SuspendLayout();
			// 
			// vgb_dw4
			// 
			this.vgb_dw4.CSCapability = this.header;
			this.vgb_dw4.DWOffset = 4;
			this.vgb_dw4.DWPosMask = 4294967295;
			this.vgb_dw4.Location = new System.Drawing.Point(0, 0);
			this.vgb_dw4.Name = "vgb_dw4";
			this.vgb_dw4.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw4.TabIndex = 0;
			this.vgb_dw4.TabStop = false;
			this.vgb_dw4.Text = "Header DWord 4 (10h)";
			// 
			// vgb_dw5
			// 
			this.vgb_dw5.CSCapability = this.header;
			this.vgb_dw5.DWOffset = 5;
			this.vgb_dw5.DWPosMask = 4294967295;
			this.vgb_dw5.Location = new System.Drawing.Point(0, 40);
			this.vgb_dw5.Name = "vgb_dw5";
			this.vgb_dw5.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw5.TabIndex = 1;
			this.vgb_dw5.TabStop = false;
			this.vgb_dw5.Text = "Header DWord 5 (14h)";
			// 
			// vgb_dw6
			// 
			this.vgb_dw6.CSCapability = this.header;
			this.vgb_dw6.DWOffset = 6;
			this.vgb_dw6.DWPosMask = 4294967295;
			this.vgb_dw6.Location = new System.Drawing.Point(0, 80);
			this.vgb_dw6.Name = "vgb_dw6";
			this.vgb_dw6.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw6.TabIndex = 2;
			this.vgb_dw6.TabStop = false;
			this.vgb_dw6.Text = "Header DWord 6 (18h)";
			// 
			// vgb_dw7
			// 
			this.vgb_dw7.CSCapability = this.header;
			this.vgb_dw7.DWOffset = 7;
			this.vgb_dw7.DWPosMask = 4294967295;
			this.vgb_dw7.Location = new System.Drawing.Point(0, 120);
			this.vgb_dw7.Name = "vgb_dw7";
			this.vgb_dw7.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw7.TabIndex = 3;
			this.vgb_dw7.TabStop = false;
			this.vgb_dw7.Text = "Header DWord 7 (1Ch)";
			// 
			// vgb_dw8
			// 
			this.vgb_dw8.CSCapability = this.header;
			this.vgb_dw8.DWOffset = 8;
			this.vgb_dw8.DWPosMask = 4294967295;
			this.vgb_dw8.Location = new System.Drawing.Point(0, 160);
			this.vgb_dw8.Name = "vgb_dw8";
			this.vgb_dw8.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw8.TabIndex = 4;
			this.vgb_dw8.TabStop = false;
			this.vgb_dw8.Text = "Header DWord 8 (20h)";
			// 
			// vgb_dw9
			// 
			this.vgb_dw9.CSCapability = this.header;
			this.vgb_dw9.DWOffset = 9;
			this.vgb_dw9.DWPosMask = 4294967295;
			this.vgb_dw9.Location = new System.Drawing.Point(0, 200);
			this.vgb_dw9.Name = "vgb_dw9";
			this.vgb_dw9.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw9.TabIndex = 5;
			this.vgb_dw9.TabStop = false;
			this.vgb_dw9.Text = "Header DWord 9 (24h)";
			// 
			// vgb_dw10
			// 
			this.vgb_dw10.CSCapability = this.header;
			this.vgb_dw10.DWOffset = 10;
			this.vgb_dw10.DWPosMask = 4294967295;
			this.vgb_dw10.Location = new System.Drawing.Point(0, 240);
			this.vgb_dw10.Name = "vgb_dw10";
			this.vgb_dw10.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw10.TabIndex = 6;
			this.vgb_dw10.TabStop = false;
			this.vgb_dw10.Text = "Header DWord 10 (28h)";
			// 
			// vgb_dw11
			// 
			this.vgb_dw11.CSCapability = this.header;
			this.vgb_dw11.DWOffset = 11;
			this.vgb_dw11.DWPosMask = 4294967295;
			this.vgb_dw11.Location = new System.Drawing.Point(0, 280);
			this.vgb_dw11.Name = "vgb_dw11";
			this.vgb_dw11.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw11.TabIndex = 7;
			this.vgb_dw11.TabStop = false;
			this.vgb_dw11.Text = "Header DWord 11 (2Ch)";
			// 
			// vgb_dw12
			// 
			this.vgb_dw12.CSCapability = this.header;
			this.vgb_dw12.DWOffset = 12;
			this.vgb_dw12.DWPosMask = 4294967295;
			this.vgb_dw12.Location = new System.Drawing.Point(0, 320);
			this.vgb_dw12.Name = "vgb_dw12";
			this.vgb_dw12.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw12.TabIndex = 8;
			this.vgb_dw12.TabStop = false;
			this.vgb_dw12.Text = "Header DWord 12 (30h)";
			// 
			// vgb_dw13
			// 
			this.vgb_dw13.CSCapability = this.header;
			this.vgb_dw13.DWOffset = 13;
			this.vgb_dw13.DWPosMask = 4294967295;
			this.vgb_dw13.Location = new System.Drawing.Point(0, 360);
			this.vgb_dw13.Name = "vgb_dw13";
			this.vgb_dw13.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw13.TabIndex = 9;
			this.vgb_dw13.TabStop = false;
			this.vgb_dw13.Text = "Header DWord 13 (34h)";
			// 
			// vgb_dw14
			// 
			this.vgb_dw14.CSCapability = this.header;
			this.vgb_dw14.DWOffset = 14;
			this.vgb_dw14.DWPosMask = 4294967295;
			this.vgb_dw14.Location = new System.Drawing.Point(0, 400);
			this.vgb_dw14.Name = "vgb_dw14";
			this.vgb_dw14.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw14.TabIndex = 10;
			this.vgb_dw14.TabStop = false;
			this.vgb_dw14.Text = "Header DWord 14 (38h)";
			// 
			// vgb_dw15
			// 
			this.vgb_dw15.CSCapability = this.header;
			this.vgb_dw15.DWOffset = 15;
			this.vgb_dw15.DWPosMask = 4294967295;
			this.vgb_dw15.Location = new System.Drawing.Point(0, 440);
			this.vgb_dw15.Name = "vgb_dw15";
			this.vgb_dw15.Size = new System.Drawing.Size(600, 40);
			this.vgb_dw15.TabIndex = 11;
			this.vgb_dw15.TabStop = false;
			this.vgb_dw15.Text = "Header DWord 15 (3Ch)";
			// 
			// TypeDefaultConfigurationSpaceHeaderControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.vgb_dw4,
				this.vgb_dw5,
				this.vgb_dw6,
				this.vgb_dw7,
				this.vgb_dw8,
				this.vgb_dw9,
				this.vgb_dw10,
				this.vgb_dw11,
				this.vgb_dw12,
				this.vgb_dw13,
				this.vgb_dw14,
				this.vgb_dw15});
			this.Name = "TypeDefaultConfigurationSpaceHeaderControl";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}
		#endregion

		public void updateValue()
		{
			this.vgb_dw4.updateValue();
			this.vgb_dw5.updateValue();
			this.vgb_dw6.updateValue();
			this.vgb_dw7.updateValue();
			this.vgb_dw8.updateValue();
			this.vgb_dw9.updateValue();
			this.vgb_dw10.updateValue();
			this.vgb_dw11.updateValue();
			this.vgb_dw12.updateValue();
			this.vgb_dw13.updateValue();
			this.vgb_dw14.updateValue();
			this.vgb_dw15.updateValue();
		}
	}
}
