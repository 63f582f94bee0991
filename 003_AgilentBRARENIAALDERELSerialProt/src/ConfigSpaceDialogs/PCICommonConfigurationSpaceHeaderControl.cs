/*
 * A WinForms control that shows the 64-byte PCI common configuration header as group boxes, each
 * tied to a dword offset and bit mask of the capability. Outside design mode the child controls
 * are built lazily on the first updateDisplay call, which then refreshes every box inside one
 * layout suspension. When the header-type box reports a changed value, its handler places either
 * the type 0 view or the default view in the lower panel and refreshes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Displays the PCI common configuration space header.
	/// </summary>
	public class PCICommonConfigurationSpaceHeaderControl : ConfigSpaceCapability
	{
		private System.Windows.Forms.Panel p_back;
		private CSBitValueGroupBox vgb_status;
		private CSBitValueGroupBox vgb_command;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private CSValueGroupBox vgb_revision;
		private CSValueGroupBox vgb_class_code;
		private CSValueGroupBox vgb_bist;
		private CSValueGroupBox vgb_header_type;
		private CSValueGroupBox vgb_master_latency_timer;
		private CSValueGroupBox vgb_cache_line_size;
		private System.Windows.Forms.Panel p_header_content;
		private CSDVIDGroupBox vgb_device_vendor;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Type0ConfigurationSpaceHeaderControl type_0_header = null;
		private TypeDefaultConfigurationSpaceHeaderControl type_default_header = null;

		/// <summary>
		/// Guards the one-time build in updateDisplay; before that build the group-box fields are
		/// null, so updateDisplay must run before getMasterEnableBit is called.
		/// </summary>
		private bool initialized = false;
		
		public PCICommonConfigurationSpaceHeaderControl(ConfigSpaceMaster master) : base(master)
		{
			// This call is required by the Windows.Forms Designer.
			//outside of DesignMode the components are initialized on the first updateDisplay call
			
			if(DesignMode)
			{
				// Only the designer gets the controls here; at runtime they are created on the
				// first updateDisplay.
				InitializeComponent();
			}
			initOwn();
			
		}

		private void initOwn()
		{
			_base_address_movable = false;
			_type = TYPES.PCI_CFG_HEADER;
			// 0x40 is 64 bytes, the span of the common header that the group boxes cover (dword
			// offsets 0 to 3 here).
			_size = (0x40);
			_name = "PCI Common Configuration Header";
			if(DesignMode)
			{
				type_default_header = new TypeDefaultConfigurationSpaceHeaderControl(this);
				type_0_header = new Type0ConfigurationSpaceHeaderControl(this);
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.p_back = new System.Windows.Forms.Panel();
			this.vgb_device_vendor = new CSDVIDGroupBox();
			this.vgb_cache_line_size = new CSValueGroupBox();
			this.vgb_master_latency_timer = new CSValueGroupBox();
			this.vgb_header_type = new CSValueGroupBox();
			this.vgb_bist = new CSValueGroupBox();
			this.vgb_class_code = new CSValueGroupBox();
			this.vgb_revision = new CSValueGroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.vgb_command = new CSBitValueGroupBox();
			this.vgb_status = new CSBitValueGroupBox();
			this.p_header_content = new System.Windows.Forms.Panel();
			this.p_back.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_back
			// 
			this.p_back.AutoScroll = true;
			this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_back.Controls.Add(this.vgb_device_vendor);
			this.p_back.Controls.Add(this.vgb_cache_line_size);
			this.p_back.Controls.Add(this.vgb_master_latency_timer);
			this.p_back.Controls.Add(this.vgb_header_type);
			this.p_back.Controls.Add(this.vgb_bist);
			this.p_back.Controls.Add(this.vgb_class_code);
			this.p_back.Controls.Add(this.vgb_revision);
			this.p_back.Controls.Add(this.label5);
			this.p_back.Controls.Add(this.label4);
			this.p_back.Controls.Add(this.label3);
			this.p_back.Controls.Add(this.label2);
			this.p_back.Controls.Add(this.label1);
			this.p_back.Controls.Add(this.vgb_command);
			this.p_back.Controls.Add(this.vgb_status);
			this.p_back.Controls.Add(this.p_header_content);
			this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_back.Location = new System.Drawing.Point(0, 0);
			this.p_back.Name = "p_back";
			this.p_back.Size = new System.Drawing.Size(712, 784);
			this.p_back.TabIndex = 0;
			// 
			// vgb_device_vendor
			// 
			this.vgb_device_vendor.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_device_vendor.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_device_vendor.CSCapability = this;
			this.vgb_device_vendor.DWOffset = 0;
			this.vgb_device_vendor.DWPosMask = 4294967295;
			this.vgb_device_vendor.EnabledAllowed = true;
			this.vgb_device_vendor.Location = new System.Drawing.Point(8, 16);
			this.vgb_device_vendor.Name = "vgb_device_vendor";
			this.vgb_device_vendor.Size = new System.Drawing.Size(600, 40);
			this.vgb_device_vendor.TabIndex = 1;
			this.vgb_device_vendor.TabStop = false;
			this.vgb_device_vendor.Text = "Device / Vendor - ID";
			// 
			// vgb_cache_line_size
			// 
			this.vgb_cache_line_size.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cache_line_size.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cache_line_size.CSCapability = this;
			this.vgb_cache_line_size.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_cache_line_size.DWOffset = 3;
			this.vgb_cache_line_size.DWPosMask = 255;
			this.vgb_cache_line_size.EnabledAllowed = true;
			this.vgb_cache_line_size.Location = new System.Drawing.Point(448, 248);
			this.vgb_cache_line_size.Name = "vgb_cache_line_size";
			this.vgb_cache_line_size.Size = new System.Drawing.Size(160, 40);
			this.vgb_cache_line_size.TabIndex = 14;
			this.vgb_cache_line_size.TabStop = false;
			this.vgb_cache_line_size.Text = "Cache Line Size";
			// 
			// vgb_master_latency_timer
			// 
			this.vgb_master_latency_timer.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_master_latency_timer.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_master_latency_timer.CSCapability = this;
			this.vgb_master_latency_timer.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_master_latency_timer.DWOffset = 3;
			this.vgb_master_latency_timer.DWPosMask = 65280;
			this.vgb_master_latency_timer.EnabledAllowed = true;
			this.vgb_master_latency_timer.Location = new System.Drawing.Point(304, 248);
			this.vgb_master_latency_timer.Name = "vgb_master_latency_timer";
			this.vgb_master_latency_timer.Size = new System.Drawing.Size(144, 40);
			this.vgb_master_latency_timer.TabIndex = 15;
			this.vgb_master_latency_timer.TabStop = false;
			this.vgb_master_latency_timer.Text = "Master Latency Timer";
			// 
			// vgb_header_type
			// 
			this.vgb_header_type.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_header_type.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_header_type.CSCapability = this;
			this.vgb_header_type.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_header_type.DWOffset = 3;
			this.vgb_header_type.DWPosMask = 16711680;
			this.vgb_header_type.EnabledAllowed = true;
			this.vgb_header_type.Location = new System.Drawing.Point(160, 248);
			this.vgb_header_type.Name = "vgb_header_type";
			this.vgb_header_type.Size = new System.Drawing.Size(144, 40);
			this.vgb_header_type.TabIndex = 16;
			this.vgb_header_type.TabStop = false;
			this.vgb_header_type.Text = "Header Type";
			this.vgb_header_type.ValueMaskUpdated += new System.EventHandler(this.vgb_header_type_ValueMaskUpdated);
			// 
			// vgb_bist
			// 
			this.vgb_bist.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_bist.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_bist.CSCapability = this;
			this.vgb_bist.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_bist.DWOffset = 3;
			this.vgb_bist.DWPosMask = 4278190080;
			this.vgb_bist.EnabledAllowed = true;
			this.vgb_bist.Location = new System.Drawing.Point(8, 248);
			this.vgb_bist.Name = "vgb_bist";
			this.vgb_bist.Size = new System.Drawing.Size(152, 40);
			this.vgb_bist.TabIndex = 17;
			this.vgb_bist.TabStop = false;
			this.vgb_bist.Text = "BIST";
			// 
			// vgb_class_code
			// 
			this.vgb_class_code.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_class_code.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_class_code.CSCapability = this;
			this.vgb_class_code.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_class_code.DWOffset = 2;
			this.vgb_class_code.DWPosMask = 4294967040;
			this.vgb_class_code.EnabledAllowed = true;
			this.vgb_class_code.Location = new System.Drawing.Point(8, 208);
			this.vgb_class_code.Name = "vgb_class_code";
			this.vgb_class_code.Size = new System.Drawing.Size(440, 40);
			this.vgb_class_code.TabIndex = 13;
			this.vgb_class_code.TabStop = false;
			this.vgb_class_code.Text = "Class Code";
			// 
			// vgb_revision
			// 
			this.vgb_revision.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_revision.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_revision.CSCapability = this;
			this.vgb_revision.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_revision.DWOffset = 2;
			this.vgb_revision.DWPosMask = 255;
			this.vgb_revision.EnabledAllowed = true;
			this.vgb_revision.Location = new System.Drawing.Point(448, 208);
			this.vgb_revision.Name = "vgb_revision";
			this.vgb_revision.Size = new System.Drawing.Size(160, 40);
			this.vgb_revision.TabIndex = 12;
			this.vgb_revision.TabStop = false;
			this.vgb_revision.Text = "Revision ID";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(608, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 16);
			this.label5.TabIndex = 78;
			this.label5.Text = "0Ch";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(608, 216);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 16);
			this.label4.TabIndex = 77;
			this.label4.Text = "08h";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(608, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 16);
			this.label3.TabIndex = 76;
			this.label3.Text = "04h";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(608, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 16);
			this.label2.TabIndex = 75;
			this.label2.Text = "00h";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(608, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.TabIndex = 74;
			this.label1.Text = "Byte Offset";
			// 
			// vgb_command
			// 
			this.vgb_command.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_command.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_command.BitDescription = new string[] {
				"IO Space",
				"Memory Space",
				"Bus Master Enable",
				"Special Cycle Enable (non PCI-Express)",
				"Memory Write and Invalidate (non PCI-Express)",
				"VGA Palette Snoop (non PCI-Express)",
				"Parity Error Enable",
				"IDSEL Stepping/Wait Cycle Control",
				"SERR Enable",
				"Fast Back-to-Back Transaction Enable (non PCI-Express)",
				"Interrupt Disable",
				"Reserved",
				"Reserved",
				"Reserved",
				"Reserved",
				"Reserved"};
			this.vgb_command.CSCapability = this;
			this.vgb_command.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_command.DWOffset = 1;
			this.vgb_command.DWPosMask = 65535;
			this.vgb_command.EnabledAllowed = true;
			this.vgb_command.Location = new System.Drawing.Point(304, 56);
			this.vgb_command.Name = "vgb_command";
			this.vgb_command.Size = new System.Drawing.Size(304, 152);
			this.vgb_command.TabIndex = 11;
			this.vgb_command.TabStop = false;
			this.vgb_command.Text = "Command";
			// 
			// vgb_status
			// 
			this.vgb_status.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_status.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_status.BitDescription = new string[] {
				"Reserved",
				"Reserved",
				"Reserved",
				"Interrupt Status",
				"Capabilities List",
				"66 MHz Capable (non PCI-Express)",
				"Reserved",
				"Fast Back-to-Back Transaction Capable (non PCI-Express)",
				"Master Data Parity Error",
				"DEVSEL Timing (non PCI-Express)",
				"DEVSEL Timing (non PCI-Express)",
				"Signaled Target Abort",
				"Received Target Abort",
				"Received Master Abort",
				"Signaled System Error",
				"Detected Parity Error"};
			this.vgb_status.CSCapability = this;
			this.vgb_status.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_status.DWOffset = 1;
			this.vgb_status.DWPosMask = 4294901760;
			this.vgb_status.EnabledAllowed = true;
			this.vgb_status.Location = new System.Drawing.Point(8, 56);
			this.vgb_status.Name = "vgb_status";
			this.vgb_status.Size = new System.Drawing.Size(296, 152);
			this.vgb_status.TabIndex = 10;
			this.vgb_status.TabStop = false;
			this.vgb_status.Text = "Status";
			// 
			// p_header_content
			// 
			this.p_header_content.Location = new System.Drawing.Point(8, 288);
			this.p_header_content.Name = "p_header_content";
			this.p_header_content.Size = new System.Drawing.Size(640, 480);
			this.p_header_content.TabIndex = 30;
			// 
			// PCICommonConfigurationSpaceHeaderControl
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.p_back);
			this.Name = "PCICommonConfigurationSpaceHeaderControl";
			this.Size = new System.Drawing.Size(712, 784);
			this.p_back.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary> 
		/// extracts the value of the Bus Master Enable bit from the command register.
		/// </summary>
		/// <returns> 1 if enabled, 0 otherwise</returns>
		internal int getMasterEnableBit()
		{
			// Mask 0x0004 keeps bit 2 and the shift moves it to bit 0, e.g. a command value of
			// 0x0006 gives 0x0004 >> 2 = 1.
			return ((int) this.vgb_command.UInt32Value & 0x0004) >> 2;
		}
		public override void updateDisplay()
		{
			if(!DesignMode && !initialized)
			{
				InitializeComponent();
				// Both header views are created once and reused; the header-type handler only
				// swaps which one sits in the panel.
				type_default_header = new TypeDefaultConfigurationSpaceHeaderControl(this);
				type_0_header = new Type0ConfigurationSpaceHeaderControl(this);

				initialized=true;
			}

			// Any exception from a refresh is swallowed, so the display simply keeps its previous
			// values.
			try
			{
				this.SuspendLayout();				
				this.vgb_device_vendor.updateValue();
				this.vgb_bist.updateValue();
				this.vgb_cache_line_size.updateValue();
				this.vgb_class_code.updateValue();
				this.vgb_command.updateValue();
				this.vgb_header_type.updateValue();
				this.vgb_master_latency_timer.updateValue();
				this.vgb_revision.updateValue();
				this.vgb_status.updateValue();
				this.ResumeLayout(true);
			}
			catch(Exception) {}
		}

		private void vgb_header_type_ValueMaskUpdated(object sender, System.EventArgs e)
		{
			this.SuspendLayout();
			// Only the low seven bits choose the view, and only the value 0 selects the type 0
			// layout; every other value falls back to the default layout.
			uint header_type = this.vgb_header_type.UInt32Value & 0x7F;
			if(header_type==0)
			{
				// The panel is cleared and refilled only when it is empty or holds the other view,
				// so repeated updates with the same type do not rebuild the child controls.
				if(this.p_header_content.Controls.Count==0 || this.p_header_content.Controls[0] != type_0_header)
				{
					p_header_content.Controls.Clear();
					p_header_content.Controls.Add(type_0_header);
				}
				// Values are refreshed on every call, whether or not the view was swapped.
				type_0_header.updateValue();
			}
			else
			{
				if(this.p_header_content.Controls.Count==0 || this.p_header_content.Controls[0] != type_default_header)
				{
					p_header_content.Controls.Clear();
					p_header_content.Controls.Add(type_default_header);
				}
				type_default_header.updateValue();
			}
			this.ResumeLayout(true);
		}
	}
}
