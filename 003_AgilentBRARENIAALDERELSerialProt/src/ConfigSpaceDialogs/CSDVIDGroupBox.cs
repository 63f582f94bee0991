using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// The device / vendor ID dword of the header: device ID (bits 31..16) and vendor ID (bits
	/// 15..0), each with its name from PCI_IDs.
	/// </summary>
	public class CSDVIDGroupBox : CSValueGroupBox
	{
		private System.Windows.Forms.Label l_device;
		private System.Windows.Forms.TextBox tb_device;
		private System.Windows.Forms.Label l_device_name;
		private System.Windows.Forms.Label l_vendor;
		private System.Windows.Forms.TextBox tb_vendor;
		private System.Windows.Forms.Label l_vendor_name;

		private PCI_IDs pci_ids = new PCI_IDs();

		public CSDVIDGroupBox()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.l_device = new System.Windows.Forms.Label();
			this.tb_device = new System.Windows.Forms.TextBox();
			this.l_device_name = new System.Windows.Forms.Label();
			this.l_vendor = new System.Windows.Forms.Label();
			this.tb_vendor = new System.Windows.Forms.TextBox();
			this.l_vendor_name = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// l_device
			// 
			this.l_device.Location = new System.Drawing.Point(8, 16);
			this.l_device.Name = "l_device";
			this.l_device.Size = new System.Drawing.Size(60, 20);
			this.l_device.Text = "Device ID";
			// 
			// tb_device
			// 
			this.tb_device.Location = new System.Drawing.Point(72, 14);
			this.tb_device.Name = "tb_device";
			this.tb_device.Size = new System.Drawing.Size(56, 20);
			this.tb_device.TabIndex = 0;
			this.tb_device.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_device.Leave += new System.EventHandler(this.tb_Leave);
			// 
			// l_device_name
			// 
			this.l_device_name.Location = new System.Drawing.Point(132, 16);
			this.l_device_name.Name = "l_device_name";
			this.l_device_name.Size = new System.Drawing.Size(160, 20);
			// 
			// l_vendor
			// 
			this.l_vendor.Location = new System.Drawing.Point(300, 16);
			this.l_vendor.Name = "l_vendor";
			this.l_vendor.Size = new System.Drawing.Size(60, 20);
			this.l_vendor.Text = "Vendor ID";
			// 
			// tb_vendor
			// 
			this.tb_vendor.Location = new System.Drawing.Point(364, 14);
			this.tb_vendor.Name = "tb_vendor";
			this.tb_vendor.Size = new System.Drawing.Size(56, 20);
			this.tb_vendor.TabIndex = 1;
			this.tb_vendor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
			this.tb_vendor.Leave += new System.EventHandler(this.tb_Leave);
			// 
			// l_vendor_name
			// 
			this.l_vendor_name.Location = new System.Drawing.Point(424, 16);
			this.l_vendor_name.Name = "l_vendor_name";
			this.l_vendor_name.Size = new System.Drawing.Size(170, 20);
			// 
			// CSDVIDGroupBox
			// 
			this.Controls.Remove(this.tb_value);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.l_device,
				this.tb_device,
				this.l_device_name,
				this.l_vendor,
				this.tb_vendor,
				this.l_vendor_name});
			this.ResumeLayout(false);
		}
		#endregion

		protected override void showValue(uint value)
		{
			uint device = value >> 16;
			uint vendor = value & 0xFFFF;
			this.tb_device.ReadOnly = !this.EnabledAllowed;
			this.tb_vendor.ReadOnly = !this.EnabledAllowed;
			this.tb_device.Text = "0x" + device.ToString("X4");
			this.tb_vendor.Text = "0x" + vendor.ToString("X4");
			this.l_device_name.Text = this.pci_ids.getDeviceName(vendor, device);
			this.l_vendor_name.Text = this.pci_ids.getVendorName(vendor);
		}

		private void commitText()
		{
			uint device, vendor;
			try
			{
				device = Convert.ToUInt32(this.tb_device.Text.Trim(), 16);
				vendor = Convert.ToUInt32(this.tb_vendor.Text.Trim(), 16);
			}
			catch (Exception)
			{
				this.showValue(this.UInt32Value);
				return;
			}
			uint value = (device << 16) | vendor;
			if ((device <= 0xFFFF) && (vendor <= 0xFFFF) && (value != this.UInt32Value))
			{
				this.writeValue(value);
			}
			else
			{
				this.showValue(this.UInt32Value);
			}
		}

		private void tb_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.commitText();
			}
		}

		private void tb_Leave(object sender, System.EventArgs e)
		{
			this.commitText();
		}
	}
}
