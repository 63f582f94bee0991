/*
 * Shows and refreshes a capability of unknown layout as three boxes over a single dword: the ID,
 * the next pointer, and the upper 16 bits as raw data. Outside the designer the boxes are created
 * on the first updateDisplay call. Each box then reloads its value from the capability.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Summary description for PCIUnknownCapabilityControl.
	/// </summary>
	public class PCIUnknownCapabilityControl : ConfigSpaceCapability
    {
        private Panel p_back;
        private Label label2;
        private Label label1;
        private CSValueGroupBox vgb_cap_id;
        private CSValueGroupBox vgb_next_ptr;
        /// <summary>
        /// Covers mask 0xffff0000 of dword 0. Together with the ID (0xff) and next pointer (0xff00)
        /// boxes, it shows all 4 bytes of _size.
        /// </summary>
        private CSValueGroupBox vgb_unknown_data;
        private Label label3;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Guards the one-time InitializeComponent call in updateDisplay. The boxes stay null until
        /// it runs.
        /// </summary>
        private bool initialized = false;

        public PCIUnknownCapabilityControl(ConfigSpaceMaster master) : base(master)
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
            _capability_type = ConfigSpaceCapability.CAPABILITY_TYPES.PCI_UNKNOWN;
            // Only the header dword is claimed, and label3 tells the user that the real size is
            // unknown.
            _size = 4;
            _name = "Unknown";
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
            this.vgb_unknown_data = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_next_ptr = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.p_back.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_back
            // 
            this.p_back.AutoScroll = true;
            this.p_back.Controls.Add(this.label3);
            this.p_back.Controls.Add(this.vgb_unknown_data);
            this.p_back.Controls.Add(this.label2);
            this.p_back.Controls.Add(this.label1);
            this.p_back.Controls.Add(this.vgb_cap_id);
            this.p_back.Controls.Add(this.vgb_next_ptr);
            this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_back.Name = "p_back";
            this.p_back.Size = new System.Drawing.Size(672, 128);
            this.p_back.TabIndex = 0;
            // 
            // vgb_unknown_data
            // 
            this.vgb_unknown_data.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_unknown_data.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_unknown_data.CSCapability = this;
            this.vgb_unknown_data.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.vgb_unknown_data.DWOffset = 0;
            this.vgb_unknown_data.DWPosMask = ((long)(0xffff0000));
            this.vgb_unknown_data.EnabledAllowed = true;
            this.vgb_unknown_data.Location = new System.Drawing.Point(8, 16);
            this.vgb_unknown_data.Name = "vgb_unknown_data";
            this.vgb_unknown_data.Size = new System.Drawing.Size(296, 40);
            this.vgb_unknown_data.TabIndex = 103;
            this.vgb_unknown_data.TabStop = false;
            this.vgb_unknown_data.Text = "unknown Data";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(608, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 102;
            this.label2.Text = "00h";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(608, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 101;
            this.label1.Text = "Byte Offset";
            // 
            // vgb_cap_id
            // 
            this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_id.CSCapability = this;
            this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.vgb_cap_id.DWOffset = 0;
            this.vgb_cap_id.DWPosMask = ((long)(0xff));
            this.vgb_cap_id.Enabled = false;
            this.vgb_cap_id.EnabledAllowed = false;
            this.vgb_cap_id.Location = new System.Drawing.Point(448, 16);
            this.vgb_cap_id.Name = "vgb_cap_id";
            this.vgb_cap_id.Size = new System.Drawing.Size(160, 40);
            this.vgb_cap_id.TabIndex = 100;
            this.vgb_cap_id.TabStop = false;
            this.vgb_cap_id.Text = "Capability ID";
            // 
            // vgb_next_ptr
            // 
            this.vgb_next_ptr.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_next_ptr.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_next_ptr.CSCapability = this;
            this.vgb_next_ptr.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.vgb_next_ptr.DWOffset = 0;
            this.vgb_next_ptr.DWPosMask = ((long)(0xff00));
            this.vgb_next_ptr.Enabled = false;
            this.vgb_next_ptr.EnabledAllowed = false;
            this.vgb_next_ptr.Location = new System.Drawing.Point(304, 16);
            this.vgb_next_ptr.Name = "vgb_next_ptr";
            this.vgb_next_ptr.Size = new System.Drawing.Size(144, 40);
            this.vgb_next_ptr.TabIndex = 99;
            this.vgb_next_ptr.TabStop = false;
            this.vgb_next_ptr.Text = "Next PTR";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(296, 23);
            this.label3.TabIndex = 104;
            this.label3.Text = "Attention: size for this capability unknown";
            // 
            // PCIUnknownCapabilityControl
            // 
            this.Controls.Add(this.p_back);
            this.Name = "PCIUnknownCapabilityControl";
            this.Size = new System.Drawing.Size(672, 128);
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
                // Layout stays suspended across the three reloads and is resumed with layout
                // performed.
                base.SuspendLayout();
                
                vgb_cap_id.updateValue();
                vgb_next_ptr.updateValue();
                vgb_unknown_data.updateValue();

                base.ResumeLayout(true);
            }
            catch (Exception) {
            }
        }
	}
}
