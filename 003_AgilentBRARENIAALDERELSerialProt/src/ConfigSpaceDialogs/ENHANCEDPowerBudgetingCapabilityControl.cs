/*
 * Shows one PCI Express configuration-space capability (_size 16) as group boxes, each tied to a
 * dword offset and bit mask through CSCapability. The constructor only records fixed attributes
 * via initOwn. At runtime the child boxes are built on the first updateDisplay call, and every
 * later call has each box reread its field with updateValue.
 */
using Agilent.BRARENIA.ALDEREL.Components;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public class ENHANCEDPowerBudgetingCapabilityControl :  ConfigSpaceCapability
	{
		private System.Windows.Forms.Panel p_back;
		private CSValueGroupBox vgb_next_cap;
		private CSValueGroupBox vgb_cap_version;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private CSValueGroupBox vgb_cap_id;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private CSValueGroupBox vgb_dw1_1;
		private CSValueGroupBox vgb_dw1_2;
		private CSValueGroupBox vgb_data_reg_res;
		private CSComboGroupBox cgb_data_reg_power_rail;
		private CSComboGroupBox cgb_data_reg_type;
		private CSComboGroupBox cgb_data_reg_state;
		private CSComboGroupBox cgb_data_reg_sub_state;
		private CSComboGroupBox vgb_data_reg_scale;
		private CSValueGroupBox vgb_data_reg_base;
		private CSValueGroupBox vgb_dw3_1;
		private CSBitValueGroupBox bvgb_dw3_2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Ensures InitializeComponent runs only once at runtime, because the constructor builds
		/// the child controls only in design mode.
		/// </summary>
		bool initialized = false;

		public ENHANCEDPowerBudgetingCapabilityControl(ConfigSpaceMaster master) : base(master)
		{
			// This call is required by the Windows.Forms Designer.
			if(DesignMode)
				InitializeComponent();
			// Runs in every mode, so type, capability kind and size are set before any box is
			// created.
			initOwn();
		}


		private void initOwn()
		{
			_base_address_movable				= true;
			_type								= TYPES.PCI_EXPRESS_CFG_CAPABILITY;
			_capability_type					= CAPABILITY_TYPES.ENHANCED_POWER_BUDGETING;
			_size								= 16;
			_name								= "PCIE Power Budgeting";
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.bvgb_dw3_2 = new CSBitValueGroupBox();
			this.vgb_dw3_1 = new CSValueGroupBox();
			this.groupBox1 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_data_reg_base = new CSValueGroupBox();
			this.vgb_data_reg_scale = new CSComboGroupBox();
			this.cgb_data_reg_sub_state = new CSComboGroupBox();
			this.cgb_data_reg_state = new CSComboGroupBox();
			this.cgb_data_reg_type = new CSComboGroupBox();
			this.cgb_data_reg_power_rail = new CSComboGroupBox();
			this.vgb_data_reg_res = new CSValueGroupBox();
			this.vgb_dw1_2 = new CSValueGroupBox();
			this.vgb_dw1_1 = new CSValueGroupBox();
			this.vgb_next_cap = new CSValueGroupBox();
			this.vgb_cap_version = new CSValueGroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.vgb_cap_id = new CSValueGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.p_back.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_back
			// 
			this.p_back.AutoScroll = true;
			this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_back.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.bvgb_dw3_2,
                                                                                 this.vgb_dw3_1,
                                                                                 this.groupBox1,
                                                                                 this.vgb_dw1_2,
                                                                                 this.vgb_dw1_1,
                                                                                 this.vgb_next_cap,
                                                                                 this.vgb_cap_version,
                                                                                 this.label2,
                                                                                 this.label1,
                                                                                 this.vgb_cap_id,
                                                                                 this.label3,
                                                                                 this.label4,
                                                                                 this.label5});
			this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_back.Name = "p_back";
			this.p_back.Size = new System.Drawing.Size(728, 504);
			this.p_back.TabIndex = 0;
			// 
			// bvgb_dw3_2
			// 
			this.bvgb_dw3_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw3_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw3_2.BitDescription = new string[] {
                                                              "System Allocated",
                                                              "Reserved",
                                                              "Reserved",
                                                              "Reserved",
                                                              "Reserved",
                                                              "Reserved",
                                                              "Reserved",
                                                              "Reserved"};
			this.bvgb_dw3_2.CSCapability = this;
			this.bvgb_dw3_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.bvgb_dw3_2.DWOffset = ((long)(3));
			this.bvgb_dw3_2.DWPosMask = ((long)(0xff));
			this.bvgb_dw3_2.EnabledAllowed = true;
			this.bvgb_dw3_2.Location = new System.Drawing.Point(456, 400);
			this.bvgb_dw3_2.Name = "bvgb_dw3_2";
			this.bvgb_dw3_2.Size = new System.Drawing.Size(152, 96);
			this.bvgb_dw3_2.TabIndex = 30;
			this.bvgb_dw3_2.TabStop = false;
			this.bvgb_dw3_2.Text = "Power Budget Cap Reg";
			// 
			// vgb_dw3_1
			// 
			this.vgb_dw3_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw3_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw3_1.CSCapability = this;
			this.vgb_dw3_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_dw3_1.DWOffset = ((long)(3));
			this.vgb_dw3_1.DWPosMask = ((long)(0xffffff00));
			this.vgb_dw3_1.EnabledAllowed = true;
			this.vgb_dw3_1.Location = new System.Drawing.Point(8, 400);
			this.vgb_dw3_1.Name = "vgb_dw3_1";
			this.vgb_dw3_1.Size = new System.Drawing.Size(448, 96);
			this.vgb_dw3_1.TabIndex = 31;
			this.vgb_dw3_1.TabStop = false;
			this.vgb_dw3_1.Text = "Reserved (Bits 31..8)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.vgb_data_reg_base,
                                                                                    this.vgb_data_reg_scale,
                                                                                    this.cgb_data_reg_sub_state,
                                                                                    this.cgb_data_reg_state,
                                                                                    this.cgb_data_reg_type,
                                                                                    this.cgb_data_reg_power_rail,
                                                                                    this.vgb_data_reg_res});
			this.groupBox1.Location = new System.Drawing.Point(8, 96);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(600, 304);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Data Register";
			// 
			// vgb_data_reg_base
			// 
			this.vgb_data_reg_base.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_data_reg_base.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_data_reg_base.CSCapability = this;
			this.vgb_data_reg_base.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_data_reg_base.DWOffset = ((long)(2));
			this.vgb_data_reg_base.DWPosMask = ((long)(0xff));
			this.vgb_data_reg_base.EnabledAllowed = true;
			this.vgb_data_reg_base.Location = new System.Drawing.Point(8, 256);
			this.vgb_data_reg_base.Name = "vgb_data_reg_base";
			this.vgb_data_reg_base.Size = new System.Drawing.Size(584, 40);
			this.vgb_data_reg_base.TabIndex = 27;
			this.vgb_data_reg_base.TabStop = false;
			this.vgb_data_reg_base.Text = "Base Power (Bits 7..0)";
			// 
			// vgb_data_reg_scale
			// 
			this.vgb_data_reg_scale.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_data_reg_scale.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_data_reg_scale.CSCapability = this;
			this.vgb_data_reg_scale.DWOffset = ((long)(2));
			this.vgb_data_reg_scale.DWPosMask = ((long)(0x300));
			this.vgb_data_reg_scale.EnabledAllowed = true;
			this.vgb_data_reg_scale.Location = new System.Drawing.Point(8, 216);
			this.vgb_data_reg_scale.Name = "vgb_data_reg_scale";
			this.vgb_data_reg_scale.PredefinedValues = new string[] {
                                                                        "1.0x",
                                                                        "0.1x",
                                                                        "0.01x",
                                                                        "0.001x"};
			this.vgb_data_reg_scale.Size = new System.Drawing.Size(584, 40);
			this.vgb_data_reg_scale.TabIndex = 26;
			this.vgb_data_reg_scale.TabStop = false;
			this.vgb_data_reg_scale.Text = "Data Scale (Bits 9..8)";
			// 
			// cgb_data_reg_sub_state
			// 
			this.cgb_data_reg_sub_state.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_data_reg_sub_state.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_data_reg_sub_state.CSCapability = this;
			this.cgb_data_reg_sub_state.DWOffset = ((long)(2));
			this.cgb_data_reg_sub_state.DWPosMask = ((long)(0x1c00));
			this.cgb_data_reg_sub_state.EnabledAllowed = true;
			this.cgb_data_reg_sub_state.Location = new System.Drawing.Point(8, 176);
			this.cgb_data_reg_sub_state.Name = "cgb_data_reg_sub_state";
			this.cgb_data_reg_sub_state.PredefinedValues = new string[] {
                                                                            "Default Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State",
                                                                            "Device Specific Sub State"};
			this.cgb_data_reg_sub_state.Size = new System.Drawing.Size(584, 40);
			this.cgb_data_reg_sub_state.TabIndex = 25;
			this.cgb_data_reg_sub_state.TabStop = false;
			this.cgb_data_reg_sub_state.Text = "PM Sub State (Bits 12..10)";
			// 
			// cgb_data_reg_state
			// 
			this.cgb_data_reg_state.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_data_reg_state.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_data_reg_state.CSCapability = this;
			this.cgb_data_reg_state.DWOffset = ((long)(2));
			this.cgb_data_reg_state.DWPosMask = ((long)(0x6000));
			this.cgb_data_reg_state.EnabledAllowed = true;
			this.cgb_data_reg_state.Location = new System.Drawing.Point(8, 136);
			this.cgb_data_reg_state.Name = "cgb_data_reg_state";
			this.cgb_data_reg_state.PredefinedValues = new string[] {
                                                                        "D0",
                                                                        "D1",
                                                                        "D2",
                                                                        "D3"};
			this.cgb_data_reg_state.Size = new System.Drawing.Size(584, 40);
			this.cgb_data_reg_state.TabIndex = 24;
			this.cgb_data_reg_state.TabStop = false;
			this.cgb_data_reg_state.Text = "PM State (Bits 14-13)";
			// 
			// cgb_data_reg_type
			// 
			this.cgb_data_reg_type.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_data_reg_type.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_data_reg_type.CSCapability = this;
			this.cgb_data_reg_type.DWOffset = ((long)(2));
			this.cgb_data_reg_type.DWPosMask = ((long)(0x38000));
			this.cgb_data_reg_type.EnabledAllowed = true;
			this.cgb_data_reg_type.Location = new System.Drawing.Point(8, 96);
			this.cgb_data_reg_type.Name = "cgb_data_reg_type";
			this.cgb_data_reg_type.PredefinedValues = new string[] {
                                                                       "PME Aux",
                                                                       "Auxiliary",
                                                                       "Idle",
                                                                       "Sustained",
                                                                       "Reserved",
                                                                       "Reserved",
                                                                       "Reserved",
                                                                       "Maximum"};
			this.cgb_data_reg_type.Size = new System.Drawing.Size(584, 40);
			this.cgb_data_reg_type.TabIndex = 23;
			this.cgb_data_reg_type.TabStop = false;
			this.cgb_data_reg_type.Text = "Type (Bits 17..15)";
			// 
			// cgb_data_reg_power_rail
			// 
			this.cgb_data_reg_power_rail.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_data_reg_power_rail.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_data_reg_power_rail.CSCapability = this;
			this.cgb_data_reg_power_rail.DWOffset = ((long)(2));
			this.cgb_data_reg_power_rail.DWPosMask = ((long)(0x1c0000));
			this.cgb_data_reg_power_rail.EnabledAllowed = true;
			this.cgb_data_reg_power_rail.Location = new System.Drawing.Point(8, 56);
			this.cgb_data_reg_power_rail.Name = "cgb_data_reg_power_rail";
			this.cgb_data_reg_power_rail.PredefinedValues = new string[] {
                                                                             "Power (12V)",
                                                                             "Power (3.3V)",
                                                                             "Power (1.8V)",
                                                                             "Reserved",
                                                                             "Reserved",
                                                                             "Reserved",
                                                                             "Reserved",
                                                                             "Thermal"};
			this.cgb_data_reg_power_rail.Size = new System.Drawing.Size(584, 40);
			this.cgb_data_reg_power_rail.TabIndex = 22;
			this.cgb_data_reg_power_rail.TabStop = false;
			this.cgb_data_reg_power_rail.Text = "Power Rail (Bits 20..18)";
			// 
			// vgb_data_reg_res
			// 
			this.vgb_data_reg_res.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_data_reg_res.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_data_reg_res.CSCapability = this;
			this.vgb_data_reg_res.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_data_reg_res.DWOffset = ((long)(2));
			this.vgb_data_reg_res.DWPosMask = ((long)(0xffe00000));
			this.vgb_data_reg_res.EnabledAllowed = true;
			this.vgb_data_reg_res.Location = new System.Drawing.Point(8, 16);
			this.vgb_data_reg_res.Name = "vgb_data_reg_res";
			this.vgb_data_reg_res.Size = new System.Drawing.Size(584, 40);
			this.vgb_data_reg_res.TabIndex = 21;
			this.vgb_data_reg_res.TabStop = false;
			this.vgb_data_reg_res.Text = "Reserved (Bits 31..21)";
			// 
			// vgb_dw1_2
			// 
			this.vgb_dw1_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw1_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw1_2.CSCapability = this;
			this.vgb_dw1_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_dw1_2.DWOffset = ((long)(1));
			this.vgb_dw1_2.DWPosMask = ((long)(0xff));
			this.vgb_dw1_2.EnabledAllowed = true;
			this.vgb_dw1_2.Location = new System.Drawing.Point(456, 56);
			this.vgb_dw1_2.Name = "vgb_dw1_2";
			this.vgb_dw1_2.Size = new System.Drawing.Size(152, 40);
			this.vgb_dw1_2.TabIndex = 5;
			this.vgb_dw1_2.TabStop = false;
			this.vgb_dw1_2.Text = "Data Select Register";
			// 
			// vgb_dw1_1
			// 
			this.vgb_dw1_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw1_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw1_1.CSCapability = this;
			this.vgb_dw1_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_dw1_1.DWOffset = ((long)(1));
			this.vgb_dw1_1.DWPosMask = ((long)(0xffffff00));
			this.vgb_dw1_1.EnabledAllowed = true;
			this.vgb_dw1_1.Location = new System.Drawing.Point(8, 56);
			this.vgb_dw1_1.Name = "vgb_dw1_1";
			this.vgb_dw1_1.Size = new System.Drawing.Size(448, 40);
			this.vgb_dw1_1.TabIndex = 10;
			this.vgb_dw1_1.TabStop = false;
			this.vgb_dw1_1.Text = "Reserved";
			// 
			// vgb_next_cap
			// 
			this.vgb_next_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_next_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_next_cap.CSCapability = this;
			this.vgb_next_cap.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_next_cap.DWOffset = ((long)(0));
			this.vgb_next_cap.DWPosMask = ((long)(0xfff00000));
			this.vgb_next_cap.Enabled = false;
			this.vgb_next_cap.EnabledAllowed = false;
			this.vgb_next_cap.Location = new System.Drawing.Point(8, 16);
			this.vgb_next_cap.Name = "vgb_next_cap";
			this.vgb_next_cap.Size = new System.Drawing.Size(200, 40);
			this.vgb_next_cap.TabIndex = 136;
			this.vgb_next_cap.TabStop = false;
			this.vgb_next_cap.Text = "Next Capability Offset";
			// 
			// vgb_cap_version
			// 
			this.vgb_cap_version.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_version.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_version.CSCapability = this;
			this.vgb_cap_version.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_cap_version.DWOffset = ((long)(0));
			this.vgb_cap_version.DWPosMask = ((long)(0xf0000));
			this.vgb_cap_version.Enabled = false;
			this.vgb_cap_version.EnabledAllowed = false;
			this.vgb_cap_version.Location = new System.Drawing.Point(208, 16);
			this.vgb_cap_version.Name = "vgb_cap_version";
			this.vgb_cap_version.Size = new System.Drawing.Size(96, 40);
			this.vgb_cap_version.TabIndex = 135;
			this.vgb_cap_version.TabStop = false;
			this.vgb_cap_version.Text = "Cap Version";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(608, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 134;
			this.label2.Text = "04h";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(608, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 133;
			this.label1.Text = "Byte Offset";
			// 
			// vgb_cap_id
			// 
			this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_id.CSCapability = this;
			this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEXADECIMAL;
			this.vgb_cap_id.DWOffset = ((long)(0));
			this.vgb_cap_id.DWPosMask = ((long)(0xffff));
			this.vgb_cap_id.Enabled = false;
			this.vgb_cap_id.EnabledAllowed = false;
			this.vgb_cap_id.Location = new System.Drawing.Point(304, 16);
			this.vgb_cap_id.Name = "vgb_cap_id";
			this.vgb_cap_id.Size = new System.Drawing.Size(304, 40);
			this.vgb_cap_id.TabIndex = 132;
			this.vgb_cap_id.TabStop = false;
			this.vgb_cap_id.Text = "PCI Express Extended Capability ID";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(608, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 13);
			this.label3.TabIndex = 134;
			this.label3.Text = "00h";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(608, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 13);
			this.label4.TabIndex = 134;
			this.label4.Text = "08h";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(608, 408);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 13);
			this.label5.TabIndex = 134;
			this.label5.Text = "0Ch";
			// 
			// ENHANCEDPowerBudgetingCapabilityControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.p_back});
			this.Name = "ENHANCEDPowerBudgetingCapabilityControl";
			this.Size = new System.Drawing.Size(728, 504);
			this.p_back.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void updateDisplay()
		{
            // Until this first call at runtime, every child box field is null, so it must come
            // before any access to them.
            if (!DesignMode && !initialized)
            {
                InitializeComponent();
                initialized = true;
            }
			// Any exception from an update is caught and ignored, so the boxes after the failing
			// one keep their previous values.
			try 
			{
				// Layout is held while all boxes refresh, then laid out once by
				// ResumeLayout(true).
				SuspendLayout();

				vgb_cap_id.updateValue();
				vgb_next_cap.updateValue();
				vgb_cap_version.updateValue();
				bvgb_dw3_2.updateValue();
				vgb_dw3_1.updateValue();
				vgb_data_reg_base.updateValue();
				vgb_data_reg_scale.updateValue();
				cgb_data_reg_sub_state.updateValue();
				// The mask 0x6000 covers bits 14..13, which gives four values, one for each of its
				// four listed entries.
				cgb_data_reg_state.updateValue();
				cgb_data_reg_type.updateValue();
				cgb_data_reg_power_rail.updateValue();
				vgb_data_reg_res.updateValue();
				vgb_dw1_1.updateValue();
				vgb_dw1_2.updateValue();

				ResumeLayout(true);
			} 
			catch (System.Exception) 
			{
			}
		}
	}
}
