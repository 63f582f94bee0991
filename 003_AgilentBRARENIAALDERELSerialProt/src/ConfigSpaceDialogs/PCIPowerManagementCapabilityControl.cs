/*
 * Shows and refreshes one 8-byte configuration-space capability as six group boxes. Each box is
 * bound back to this control and picks its field from a dword by DWOffset and DWPosMask. Outside
 * the designer the boxes are built only on the first updateDisplay call, which then has each box
 * reload its value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Summary description for PCIPowerManagementCapabilityControl.
	/// </summary>
	public class PCIPowerManagementCapabilityControl : ConfigSpaceCapability
    {
        private Panel p_back;
        private Label label2;
        private Label label1;
        private Label label3;
        /// <summary>
        /// Dword 0 is split into Capability ID (mask 0xff), Next PTR (0xff00) and the capabilities
        /// word (0xffff0000). The first two have EnabledAllowed set to false.
        /// </summary>
        private CSValueGroupBox vgb_cap_id;
        private CSValueGroupBox vgb_next_ptr;
        private CSBitValueGroupBox bvgb_pm_cab;
        /// <summary>
        /// Dword 1 is split into status/control (0xffff), bridge extensions (0xff0000) and data
        /// (0xff000000), so the two dwords together match _size = 8.
        /// </summary>
        private CSBitValueGroupBox bvgb_pm_status;
        private CSValueGroupBox vgb_data;
        private CSBitValueGroupBox bvgb_bridge_ext;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by the first updateDisplay once the child controls exist, so InitializeComponent
        /// runs only once there. Until then, outside the designer, the group box fields are null.
        /// </summary>
        private bool initialized = false;

        public PCIPowerManagementCapabilityControl(ConfigSpaceMaster master) : base(master)
		{
			// This call is required by the Windows.Forms Designer.
			if(DesignMode)
			{ 
				InitializeComponent();
			}

            initOwn();
		}

        private void initOwn()
        {
            // init class attributes
            _base_address_movable = true;
            _type = ConfigSpaceCapability.TYPES.PCI_CFG_CAPABILITY;
            _capability_type = ConfigSpaceCapability.CAPABILITY_TYPES.PCI_POWER_MANAGEMENT;
            _size = 8;
            _name = "Power Management";
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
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
            this.bvgb_bridge_ext = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
            this.vgb_data = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bvgb_pm_status = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
            this.bvgb_pm_cab = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_next_ptr = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.p_back.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_back
            // 
            this.p_back.AutoScroll = true;
            this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_back.Controls.Add(this.bvgb_bridge_ext);
            this.p_back.Controls.Add(this.vgb_data);
            this.p_back.Controls.Add(this.label3);
            this.p_back.Controls.Add(this.bvgb_pm_status);
            this.p_back.Controls.Add(this.bvgb_pm_cab);
            this.p_back.Controls.Add(this.label2);
            this.p_back.Controls.Add(this.label1);
            this.p_back.Controls.Add(this.vgb_cap_id);
            this.p_back.Controls.Add(this.vgb_next_ptr);
            this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_back.Name = "p_back";
            this.p_back.Size = new System.Drawing.Size(720, 448);
            this.p_back.TabIndex = 94;
            // 
            // bvgb_bridge_ext
            // 
            this.bvgb_bridge_ext.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.bvgb_bridge_ext.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.bvgb_bridge_ext.BitDescription = new string[] {
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "B2/B3 Support",
        "BusPower/Clock Control Enable"};
            this.bvgb_bridge_ext.CSCapability = this;
            this.bvgb_bridge_ext.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.bvgb_bridge_ext.DWOffset = 1;
            this.bvgb_bridge_ext.DWPosMask = ((long)(0xff0000));
            this.bvgb_bridge_ext.EnabledAllowed = true;
            this.bvgb_bridge_ext.Location = new System.Drawing.Point(160, 184);
            this.bvgb_bridge_ext.Name = "bvgb_bridge_ext";
            this.bvgb_bridge_ext.Size = new System.Drawing.Size(232, 248);
            this.bvgb_bridge_ext.TabIndex = 3;
            this.bvgb_bridge_ext.TabStop = false;
            this.bvgb_bridge_ext.Text = "PM C/S Bridge Extensions";
            // 
            // vgb_data
            // 
            this.vgb_data.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_data.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_data.CSCapability = this;
            this.vgb_data.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BIN;
            this.vgb_data.DWOffset = 1;
            this.vgb_data.DWPosMask = ((long)(0xff000000));
            this.vgb_data.EnabledAllowed = true;
            this.vgb_data.Location = new System.Drawing.Point(8, 184);
            this.vgb_data.Name = "vgb_data";
            this.vgb_data.Size = new System.Drawing.Size(152, 248);
            this.vgb_data.TabIndex = 4;
            this.vgb_data.TabStop = false;
            this.vgb_data.Text = "Data";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(608, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 104;
            this.label3.Text = "04h";
            // 
            // bvgb_pm_status
            // 
            this.bvgb_pm_status.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.bvgb_pm_status.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.bvgb_pm_status.BitDescription = new string[] {
        "Power State (LSB)",
        "Power State (MSB)",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "PME Enable",
        "Data Select (LSB)",
        "Data Select",
        "Data Select",
        "Date Select (MSB)",
        "Data Scale (LSB)",
        "Data Scale (MSB)",
        "PME Status"};
            this.bvgb_pm_status.CSCapability = this;
            this.bvgb_pm_status.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.bvgb_pm_status.DWOffset = 1;
            this.bvgb_pm_status.DWPosMask = ((long)(0xffff));
            this.bvgb_pm_status.EnabledAllowed = true;
            this.bvgb_pm_status.Location = new System.Drawing.Point(392, 184);
            this.bvgb_pm_status.Name = "bvgb_pm_status";
            this.bvgb_pm_status.Size = new System.Drawing.Size(216, 248);
            this.bvgb_pm_status.TabIndex = 2;
            this.bvgb_pm_status.TabStop = false;
            this.bvgb_pm_status.Text = "Power Management Status/Control";
            // 
            // bvgb_pm_cab
            // 
            this.bvgb_pm_cab.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.bvgb_pm_cab.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.bvgb_pm_cab.BitDescription = new string[] {
        "Version (LSB)",
        "Version",
        "Version (MSB)",
        "PME Clock",
        "Reserved",
        "Device Specific Initialization",
        "AUX Current (LSB)",
        "AUX Current",
        "AUX Current (MSB)",
        "D1 Support",
        "D2 Support",
        "PME Support (LSB)",
        "PME Support",
        "PME Support",
        "PME Support",
        "PME Support (MSB)"};
            this.bvgb_pm_cab.CSCapability = this;
            this.bvgb_pm_cab.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.bvgb_pm_cab.DWOffset = 0;
            this.bvgb_pm_cab.DWPosMask = ((long)(0xffff0000));
            this.bvgb_pm_cab.EnabledAllowed = true;
            this.bvgb_pm_cab.Location = new System.Drawing.Point(8, 16);
            this.bvgb_pm_cab.Name = "bvgb_pm_cab";
            this.bvgb_pm_cab.Size = new System.Drawing.Size(296, 168);
            this.bvgb_pm_cab.TabIndex = 1;
            this.bvgb_pm_cab.TabStop = false;
            this.bvgb_pm_cab.Text = "Power Management Capabilities";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(608, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 98;
            this.label2.Text = "00h";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(608, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 97;
            this.label1.Text = "Byte Offset";
            // 
            // vgb_cap_id
            // 
            this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_id.CSCapability = this;
            this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BIN;
            this.vgb_cap_id.DWOffset = 0;
            this.vgb_cap_id.DWPosMask = ((long)(0xff));
            this.vgb_cap_id.EnabledAllowed = false;
            this.vgb_cap_id.Location = new System.Drawing.Point(448, 16);
            this.vgb_cap_id.Name = "vgb_cap_id";
            this.vgb_cap_id.Size = new System.Drawing.Size(160, 168);
            this.vgb_cap_id.TabIndex = 96;
            this.vgb_cap_id.TabStop = false;
            this.vgb_cap_id.Text = "Capability ID";
            // 
            // vgb_next_ptr
            // 
            this.vgb_next_ptr.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_next_ptr.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_next_ptr.CSCapability = this;
            this.vgb_next_ptr.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BIN;
            this.vgb_next_ptr.DWOffset = 0;
            this.vgb_next_ptr.DWPosMask = ((long)(0xff00));
            this.vgb_next_ptr.EnabledAllowed = false;
            this.vgb_next_ptr.Location = new System.Drawing.Point(304, 16);
            this.vgb_next_ptr.Name = "vgb_next_ptr";
            this.vgb_next_ptr.Size = new System.Drawing.Size(144, 168);
            this.vgb_next_ptr.TabIndex = 95;
            this.vgb_next_ptr.TabStop = false;
            this.vgb_next_ptr.Text = "Next PTR";
            // 
            // PCIPowerManagementCapabilityControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.p_back);
            this.Name = "PCIPowerManagementCapabilityControl";
            this.Size = new System.Drawing.Size(720, 448);
            this.p_back.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        
        public override void updateDisplay()
        {
            if(!DesignMode && !initialized)
            {
                InitializeComponent();
                initialized = true;
            }

            try {
                // Layout stays suspended while the six boxes reload and is resumed with a pending
                // layout performed.
                base.SuspendLayout();
                
                vgb_cap_id.updateValue();
                vgb_next_ptr.updateValue();
                bvgb_pm_cab.updateValue();
                bvgb_pm_status.updateValue();
                bvgb_bridge_ext.updateValue();
                vgb_data.updateValue();

                base.ResumeLayout(true);
            }
            catch (Exception) {
            }
        }
	}
}
