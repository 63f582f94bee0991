/*
 * Lays out editable boxes for the type 0 header dwords 10h..3Fh, each bound to the common header
 * control, so its reads and writes go through that control's master. Several boxes share a dword;
 * dword 15, for example, holds four byte fields, and a write changes only its own field's bits.
 * updateValue refreshes every box, and there is no box for dword 14 (38h).
 */
using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// The fields of a type 0 header (10h..3Fh), shown below the common header fields.
	/// </summary>
	public class Type0ConfigurationSpaceHeaderControl : System.Windows.Forms.UserControl
	{
		private CSValueGroupBox vgb_bar0;
		private CSValueGroupBox vgb_bar1;
		private CSValueGroupBox vgb_bar2;
		private CSValueGroupBox vgb_bar3;
		private CSValueGroupBox vgb_bar4;
		private CSValueGroupBox vgb_bar5;
		private CSValueGroupBox vgb_cardbus_cis;
		private CSValueGroupBox vgb_subsystem_id;
		private CSValueGroupBox vgb_subsystem_vendor_id;
		private CSValueGroupBox vgb_expansion_rom;
		private CSValueGroupBox vgb_cap_pointer;
		private CSValueGroupBox vgb_max_lat;
		private CSValueGroupBox vgb_min_gnt;
		private CSValueGroupBox vgb_interrupt_pin;
		private CSValueGroupBox vgb_interrupt_line;
		private PCICommonConfigurationSpaceHeaderControl header;

		public Type0ConfigurationSpaceHeaderControl(PCICommonConfigurationSpaceHeaderControl header)
		{
			// This must come before InitializeComponent, because the boxes copy this.header there,
			// and a null copy would make their first read throw.
			this.header = header;
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.vgb_bar0 = new CSValueGroupBox();
			this.vgb_bar1 = new CSValueGroupBox();
			this.vgb_bar2 = new CSValueGroupBox();
			this.vgb_bar3 = new CSValueGroupBox();
			this.vgb_bar4 = new CSValueGroupBox();
			this.vgb_bar5 = new CSValueGroupBox();
			this.vgb_cardbus_cis = new CSValueGroupBox();
			this.vgb_subsystem_id = new CSValueGroupBox();
			this.vgb_subsystem_vendor_id = new CSValueGroupBox();
			this.vgb_expansion_rom = new CSValueGroupBox();
			this.vgb_cap_pointer = new CSValueGroupBox();
			this.vgb_max_lat = new CSValueGroupBox();
			this.vgb_min_gnt = new CSValueGroupBox();
			this.vgb_interrupt_pin = new CSValueGroupBox();
			this.vgb_interrupt_line = new CSValueGroupBox();
			this.SuspendLayout();
			// 
			// vgb_bar0
			// 
			this.vgb_bar0.CSCapability = this.header;
			this.vgb_bar0.DWOffset = 4;
			this.vgb_bar0.DWPosMask = 4294967295;
			this.vgb_bar0.Location = new System.Drawing.Point(0, 0);
			this.vgb_bar0.Name = "vgb_bar0";
			this.vgb_bar0.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar0.TabIndex = 0;
			this.vgb_bar0.TabStop = false;
			this.vgb_bar0.Text = "Base Address Register 0 (10h)";
			// 
			// vgb_bar1
			// 
			this.vgb_bar1.CSCapability = this.header;
			this.vgb_bar1.DWOffset = 5;
			this.vgb_bar1.DWPosMask = 4294967295;
			this.vgb_bar1.Location = new System.Drawing.Point(0, 40);
			this.vgb_bar1.Name = "vgb_bar1";
			this.vgb_bar1.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar1.TabIndex = 1;
			this.vgb_bar1.TabStop = false;
			this.vgb_bar1.Text = "Base Address Register 1 (14h)";
			// 
			// vgb_bar2
			// 
			this.vgb_bar2.CSCapability = this.header;
			this.vgb_bar2.DWOffset = 6;
			this.vgb_bar2.DWPosMask = 4294967295;
			this.vgb_bar2.Location = new System.Drawing.Point(0, 80);
			this.vgb_bar2.Name = "vgb_bar2";
			this.vgb_bar2.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar2.TabIndex = 2;
			this.vgb_bar2.TabStop = false;
			this.vgb_bar2.Text = "Base Address Register 2 (18h)";
			// 
			// vgb_bar3
			// 
			this.vgb_bar3.CSCapability = this.header;
			this.vgb_bar3.DWOffset = 7;
			this.vgb_bar3.DWPosMask = 4294967295;
			this.vgb_bar3.Location = new System.Drawing.Point(0, 120);
			this.vgb_bar3.Name = "vgb_bar3";
			this.vgb_bar3.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar3.TabIndex = 3;
			this.vgb_bar3.TabStop = false;
			this.vgb_bar3.Text = "Base Address Register 3 (1Ch)";
			// 
			// vgb_bar4
			// 
			this.vgb_bar4.CSCapability = this.header;
			this.vgb_bar4.DWOffset = 8;
			this.vgb_bar4.DWPosMask = 4294967295;
			this.vgb_bar4.Location = new System.Drawing.Point(0, 160);
			this.vgb_bar4.Name = "vgb_bar4";
			this.vgb_bar4.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar4.TabIndex = 4;
			this.vgb_bar4.TabStop = false;
			this.vgb_bar4.Text = "Base Address Register 4 (20h)";
			// 
			// vgb_bar5
			// 
			this.vgb_bar5.CSCapability = this.header;
			this.vgb_bar5.DWOffset = 9;
			this.vgb_bar5.DWPosMask = 4294967295;
			this.vgb_bar5.Location = new System.Drawing.Point(0, 200);
			this.vgb_bar5.Name = "vgb_bar5";
			this.vgb_bar5.Size = new System.Drawing.Size(600, 40);
			this.vgb_bar5.TabIndex = 5;
			this.vgb_bar5.TabStop = false;
			this.vgb_bar5.Text = "Base Address Register 5 (24h)";
			// 
			// vgb_cardbus_cis
			// 
			this.vgb_cardbus_cis.CSCapability = this.header;
			this.vgb_cardbus_cis.DWOffset = 10;
			this.vgb_cardbus_cis.DWPosMask = 4294967295;
			this.vgb_cardbus_cis.Location = new System.Drawing.Point(0, 240);
			this.vgb_cardbus_cis.Name = "vgb_cardbus_cis";
			this.vgb_cardbus_cis.Size = new System.Drawing.Size(600, 40);
			this.vgb_cardbus_cis.TabIndex = 6;
			this.vgb_cardbus_cis.TabStop = false;
			this.vgb_cardbus_cis.Text = "CardBus CIS Pointer (28h)";
			// 
			// vgb_subsystem_id
			// 
			this.vgb_subsystem_id.CSCapability = this.header;
			this.vgb_subsystem_id.DWOffset = 11;
			this.vgb_subsystem_id.DWPosMask = 4294901760;
			this.vgb_subsystem_id.Location = new System.Drawing.Point(0, 280);
			this.vgb_subsystem_id.Name = "vgb_subsystem_id";
			this.vgb_subsystem_id.Size = new System.Drawing.Size(300, 40);
			this.vgb_subsystem_id.TabIndex = 7;
			this.vgb_subsystem_id.TabStop = false;
			this.vgb_subsystem_id.Text = "Subsystem ID (2Eh)";
			// 
			// vgb_subsystem_vendor_id
			// 
			this.vgb_subsystem_vendor_id.CSCapability = this.header;
			this.vgb_subsystem_vendor_id.DWOffset = 11;
			this.vgb_subsystem_vendor_id.DWPosMask = 65535;
			this.vgb_subsystem_vendor_id.Location = new System.Drawing.Point(300, 280);
			this.vgb_subsystem_vendor_id.Name = "vgb_subsystem_vendor_id";
			this.vgb_subsystem_vendor_id.Size = new System.Drawing.Size(300, 40);
			this.vgb_subsystem_vendor_id.TabIndex = 8;
			this.vgb_subsystem_vendor_id.TabStop = false;
			this.vgb_subsystem_vendor_id.Text = "Subsystem Vendor ID (2Ch)";
			// 
			// vgb_expansion_rom
			// 
			this.vgb_expansion_rom.CSCapability = this.header;
			this.vgb_expansion_rom.DWOffset = 12;
			this.vgb_expansion_rom.DWPosMask = 4294967295;
			this.vgb_expansion_rom.Location = new System.Drawing.Point(0, 320);
			this.vgb_expansion_rom.Name = "vgb_expansion_rom";
			this.vgb_expansion_rom.Size = new System.Drawing.Size(600, 40);
			this.vgb_expansion_rom.TabIndex = 9;
			this.vgb_expansion_rom.TabStop = false;
			this.vgb_expansion_rom.Text = "Expansion ROM Base Address (30h)";
			// 
			// vgb_cap_pointer
			// 
			this.vgb_cap_pointer.CSCapability = this.header;
			this.vgb_cap_pointer.DWOffset = 13;
			this.vgb_cap_pointer.DWPosMask = 255;
			this.vgb_cap_pointer.EnabledAllowed = false;
			this.vgb_cap_pointer.Location = new System.Drawing.Point(300, 360);
			this.vgb_cap_pointer.Name = "vgb_cap_pointer";
			this.vgb_cap_pointer.Size = new System.Drawing.Size(300, 40);
			this.vgb_cap_pointer.TabIndex = 10;
			this.vgb_cap_pointer.TabStop = false;
			this.vgb_cap_pointer.Text = "Capabilities Pointer (34h)";
			// 
			// vgb_max_lat
			// 
			this.vgb_max_lat.CSCapability = this.header;
			this.vgb_max_lat.DWOffset = 15;
			this.vgb_max_lat.DWPosMask = 4278190080;
			this.vgb_max_lat.Location = new System.Drawing.Point(0, 400);
			this.vgb_max_lat.Name = "vgb_max_lat";
			this.vgb_max_lat.Size = new System.Drawing.Size(150, 40);
			this.vgb_max_lat.TabIndex = 11;
			this.vgb_max_lat.TabStop = false;
			this.vgb_max_lat.Text = "Max_Lat (3Fh)";
			// 
			// vgb_min_gnt
			// 
			this.vgb_min_gnt.CSCapability = this.header;
			this.vgb_min_gnt.DWOffset = 15;
			this.vgb_min_gnt.DWPosMask = 16711680;
			this.vgb_min_gnt.Location = new System.Drawing.Point(150, 400);
			this.vgb_min_gnt.Name = "vgb_min_gnt";
			this.vgb_min_gnt.Size = new System.Drawing.Size(150, 40);
			this.vgb_min_gnt.TabIndex = 12;
			this.vgb_min_gnt.TabStop = false;
			this.vgb_min_gnt.Text = "Min_Gnt (3Eh)";
			// 
			// vgb_interrupt_pin
			// 
			this.vgb_interrupt_pin.CSCapability = this.header;
			this.vgb_interrupt_pin.DWOffset = 15;
			this.vgb_interrupt_pin.DWPosMask = 65280;
			this.vgb_interrupt_pin.Location = new System.Drawing.Point(300, 400);
			this.vgb_interrupt_pin.Name = "vgb_interrupt_pin";
			this.vgb_interrupt_pin.Size = new System.Drawing.Size(150, 40);
			this.vgb_interrupt_pin.TabIndex = 13;
			this.vgb_interrupt_pin.TabStop = false;
			this.vgb_interrupt_pin.Text = "Interrupt Pin (3Dh)";
			// 
			// vgb_interrupt_line
			// 
			this.vgb_interrupt_line.CSCapability = this.header;
			this.vgb_interrupt_line.DWOffset = 15;
			this.vgb_interrupt_line.DWPosMask = 255;
			this.vgb_interrupt_line.Location = new System.Drawing.Point(450, 400);
			this.vgb_interrupt_line.Name = "vgb_interrupt_line";
			this.vgb_interrupt_line.Size = new System.Drawing.Size(150, 40);
			this.vgb_interrupt_line.TabIndex = 14;
			this.vgb_interrupt_line.TabStop = false;
			this.vgb_interrupt_line.Text = "Interrupt Line (3Ch)";
			// 
			// Type0ConfigurationSpaceHeaderControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.vgb_bar0,
				this.vgb_bar1,
				this.vgb_bar2,
				this.vgb_bar3,
				this.vgb_bar4,
				this.vgb_bar5,
				this.vgb_cardbus_cis,
				this.vgb_subsystem_id,
				this.vgb_subsystem_vendor_id,
				this.vgb_expansion_rom,
				this.vgb_cap_pointer,
				this.vgb_max_lat,
				this.vgb_min_gnt,
				this.vgb_interrupt_pin,
				this.vgb_interrupt_line});
			this.Name = "Type0ConfigurationSpaceHeaderControl";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}
		#endregion

		public void updateValue()
		{
			this.vgb_bar0.updateValue();
			this.vgb_bar1.updateValue();
			this.vgb_bar2.updateValue();
			this.vgb_bar3.updateValue();
			this.vgb_bar4.updateValue();
			this.vgb_bar5.updateValue();
			this.vgb_cardbus_cis.updateValue();
			this.vgb_subsystem_id.updateValue();
			this.vgb_subsystem_vendor_id.updateValue();
			this.vgb_expansion_rom.updateValue();
			this.vgb_cap_pointer.updateValue();
			this.vgb_max_lat.updateValue();
			this.vgb_min_gnt.updateValue();
			this.vgb_interrupt_pin.updateValue();
			this.vgb_interrupt_line.updateValue();
		}
	}
}
