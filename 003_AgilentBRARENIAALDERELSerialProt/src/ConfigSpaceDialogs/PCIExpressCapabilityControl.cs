/*
 * Shows the 36-byte PCI Express capability block of a configuration space as a scrolling panel of
 * field editors, one per bit range, grouped by register. Each field control gets this object as
 * CSCapability, a DWOffset that picks a 32-bit word (0 to 8) and a DWPosMask that picks bits of
 * it. The byte-offset label beside each group equals DWOffset times 4, so offset 8 is labelled
 * 20h. Outside the designer the controls are built on the first updateDisplay call, which then
 * refreshes every field in one suspended layout pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Zusammenfassung für PCIExpressCapabilityControl.
	/// </summary>
	public class PCIExpressCapabilityControl : Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.ConfigSpaceCapability
	{
		/// <summary>
		/// Scrolling container docked to fill the control; its 2392-pixel height holds all register
		/// groups stacked top to bottom in DWOffset order, from groupBox1 at y 16 (word 0) to
		/// groupBox13 at y 2184 (word 8).
		/// </summary>
		private System.Windows.Forms.Panel p_back;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private TallalorGroupBox groupBox1;
		/// <summary>
		/// Low byte of word 0 (mask 0xff), beside vgb_next_ptr on 0xff00; both are created with
		/// Enabled and EnabledAllowed false and shown in binary, unlike the hex fields elsewhere.
		/// </summary>
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_cap_id;
		private CSValueGroupBox vgb_next_ptr;
		/// <summary>
		/// Four-bit mask 0xf00000, so 16 values are possible and the list has 16 captions. Captions
		/// number bits within the 16-bit register in the upper half of word 0, so dword bits 23..20
		/// read as Bits 7..4.
		/// </summary>
		private CSComboGroupBox cgb_cap_reg_device_type;
		private CSValueGroupBox vgb_cap_reg_int_mess_number;
		private CSValueGroupBox vgb_cap_reg_resvd;
		private CSValueGroupBox vgb_cap_reg_slot_impl;
		private CSValueGroupBox vgb_cap_reg_cap_version;
		private System.Windows.Forms.Label label3;
		private TallalorGroupBox groupBox2;
		private TallalorGroupBox groupBox3;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox cgb_dev_cap_reg_bits_12_15;
		private CSComboGroupBox cgb_dev_cap_reg_endpoint_1;
		private CSComboGroupBox cgb_dev_cap_reg_endpoint_0;
		private CSComboGroupBox cgb_dev_cap_reg_extended_tag;
		private CSComboGroupBox cgb_dev_cap_reg_phantom;
		private CSComboGroupBox cgb_dev_cap_reg_payload;
		private CSValueGroupBox vgb_dev_cap_reg_bits_16_17;
		private CSValueGroupBox vgb_dev_cap_reg_captured_value;
		private CSComboGroupBox cgb_dev_cap_reg_captured_scale;
		private CSBitValueGroupBox bvgb_dev_cap_reg_bits_28_31;
		private TallalorGroupBox groupBox4;
		private System.Windows.Forms.Label label4;
		private CSValueGroupBox vgb_dev_contrl_reg_bit_15;
		private CSComboGroupBox cgb_dev_contrl_reg_max_read_request;
		private CSBitValueGroupBox bvgb_dev_contrl_reg_bits_8_11;
		private CSComboGroupBox cgb_dev_contrl_reg_max_payload_size;
		private CSBitValueGroupBox bvgb_dev_contrl_reg_bits_0_4;
		private TallalorGroupBox groupBox5;
		private CSValueGroupBox vgb_dev_status_reg_reserved;
		/// <summary>
		/// Word 2 holds two registers: control fields use the low half (for example mask 0x1f),
		/// status fields the high half. Mask 0x3f0000 therefore covers dword bits 21..16, captioned
		/// Bits 5..0.
		/// </summary>
		private CSBitValueGroupBox bvgb_dev_status_reg_bits_0_5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private TallalorGroupBox groupBox6;
		private CSValueGroupBox vgb_link_cap_reg_port;
		private CSValueGroupBox vgb_link_cap_reg_reserved;
		private CSComboGroupBox cgb_link_cap_reg_l1;
		private CSComboGroupBox cgb_link_cap_reg_L0s;
		private CSComboGroupBox cgb_link_cap_reg_active;
		/// <summary>
		/// Six-bit mask 0x3f0 in word 3 gives 64 possible values; most captions in its list are
		/// Reserved.
		/// </summary>
		private CSComboGroupBox cgb_link_cap_reg_link_width;
		private CSComboGroupBox cgb_link_cap_reg_link_speed;
		private TallalorGroupBox groupBox7;
		private TallalorGroupBox groupBox8;
		private System.Windows.Forms.Label label7;
		private CSValueGroupBox vgb_link_contrl_reg__bits_8_15;
		private CSBitValueGroupBox bvgb_link_contrl_reg_bits_2_7;
		private CSComboGroupBox cgb_link_contrl_reg_active;
		private CSValueGroupBox vgb_link_status_reg_bits_13_15;
		private CSBitValueGroupBox bvgb_link_status_reg_bits_10_12;
		private CSComboGroupBox cgb_link_status_reg_link_width;
		private CSComboGroupBox cgb_link_status_reg_link_speed;
		private TallalorGroupBox groupBox9;
		private CSValueGroupBox vgb_slot_cap_reg_phyical_number;
		private CSValueGroupBox vgb_slot_cap_reg_reserved;
		private CSComboGroupBox cgb_slot_cap_reg_scale;
		private CSValueGroupBox vgb_slot_cap_reg_value;
		private CSBitValueGroupBox bvgb_slot_cap_reg_bits_0_6;
		private System.Windows.Forms.Label label8;
		private TallalorGroupBox groupBox10;
		private CSValueGroupBox vgb_slot_contrl_reg_reserved;
		private CSComboGroupBox cgb_slot_contrl_reg_power_controller;
		private CSComboGroupBox cgb_slot_contrl_reg_power_indicator;
		private CSComboGroupBox cgb_slot_contrl_reg_attention_indicator;
		private CSBitValueGroupBox bvgb_slot_contrl_reg_bits_0_5;
		private TallalorGroupBox groupBox11;
		private CSValueGroupBox vgb_slot_status_reg_reserved;
		private CSBitValueGroupBox bvgb_slot_status_reg_bits_0_4;
		private CSComboGroupBox cgb_slot_status_reg_presence;
		private CSComboGroupBox cgb_slot_status_reg_mrl;
		private System.Windows.Forms.Label label9;
		private TallalorGroupBox groupBox12;
		/// <summary>
		/// Upper half of word 7 (mask 0xffff0000); it sits in the panel beside the root control
		/// group rather than inside it.
		/// </summary>
		private CSValueGroupBox vgb_reserved;
		private CSValueGroupBox vgb_root_contrl_reg_reserved;
		private CSBitValueGroupBox bvgb_root_contrl_reg_bits_0_3;
		private System.Windows.Forms.Label label10;
		private TallalorGroupBox groupBox13;
		private CSValueGroupBox vgb_root_status_reg_reserved;
		private CSBitValueGroupBox bvgb_root_status_reg_bits_16_17;
		private CSValueGroupBox vgb_root_status_reg_pme;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Passes master to the base. The designer-built controls are created here only in design
		/// mode; otherwise creation waits for updateDisplay. initOwn runs in both cases, so the
		/// base fields are set before anything is displayed.
		/// </summary>
		public PCIExpressCapabilityControl(ConfigSpaceMaster master) : base(master)
		{
			//
			// Erforderlich für die Windows.Forms-Klassenkompatibilität
			//
			if(this.DesignMode)
			{
				InitializeComponent();
			}
			initOwn();
		}

		/// <summary>
		/// A _size of 36 bytes is nine 32-bit words, matching the DWOffset values 0 through 8 used
		/// by the field controls.
		/// </summary>
		private void initOwn()
		{
			this._base_address_movable = true;
			this._type = TYPES.PCI_CFG_CAPABILITY;
			this._capability_type = CAPABILITY_TYPES.PCI_EXPRESS;
			this._size = 36;
			this._name = "PCIE Capabilities";
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only when disposing is true; base.Dispose also
			// disposes the child controls added by InitializeComponent.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht
		/// mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.p_back = new System.Windows.Forms.Panel();
			this.groupBox13 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_root_status_reg_pme = new CSValueGroupBox();
			this.bvgb_root_status_reg_bits_16_17 = new CSBitValueGroupBox();
			this.vgb_root_status_reg_reserved = new CSValueGroupBox();
			this.vgb_reserved = new CSValueGroupBox();
			this.groupBox12 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_root_contrl_reg_bits_0_3 = new CSBitValueGroupBox();
			this.vgb_root_contrl_reg_reserved = new CSValueGroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox11 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.cgb_slot_status_reg_mrl = new CSComboGroupBox();
			this.cgb_slot_status_reg_presence = new CSComboGroupBox();
			this.bvgb_slot_status_reg_bits_0_4 = new CSBitValueGroupBox();
			this.vgb_slot_status_reg_reserved = new CSValueGroupBox();
			this.groupBox10 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_slot_contrl_reg_bits_0_5 = new CSBitValueGroupBox();
			this.cgb_slot_contrl_reg_attention_indicator = new CSComboGroupBox();
			this.cgb_slot_contrl_reg_power_indicator = new CSComboGroupBox();
			this.cgb_slot_contrl_reg_power_controller = new CSComboGroupBox();
			this.vgb_slot_contrl_reg_reserved = new CSValueGroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox9 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_slot_cap_reg_bits_0_6 = new CSBitValueGroupBox();
			this.vgb_slot_cap_reg_value = new CSValueGroupBox();
			this.cgb_slot_cap_reg_scale = new CSComboGroupBox();
			this.vgb_slot_cap_reg_reserved = new CSValueGroupBox();
			this.vgb_slot_cap_reg_phyical_number = new CSValueGroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox8 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.cgb_link_status_reg_link_speed = new CSComboGroupBox();
			this.cgb_link_status_reg_link_width = new CSComboGroupBox();
			this.bvgb_link_status_reg_bits_10_12 = new CSBitValueGroupBox();
			this.vgb_link_status_reg_bits_13_15 = new CSValueGroupBox();
			this.groupBox7 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.cgb_link_contrl_reg_active = new CSComboGroupBox();
			this.bvgb_link_contrl_reg_bits_2_7 = new CSBitValueGroupBox();
			this.vgb_link_contrl_reg__bits_8_15 = new CSValueGroupBox();
			this.groupBox6 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.cgb_link_cap_reg_link_speed = new CSComboGroupBox();
			this.cgb_link_cap_reg_link_width = new CSComboGroupBox();
			this.cgb_link_cap_reg_active = new CSComboGroupBox();
			this.cgb_link_cap_reg_L0s = new CSComboGroupBox();
			this.cgb_link_cap_reg_l1 = new CSComboGroupBox();
			this.vgb_link_cap_reg_reserved = new CSValueGroupBox();
			this.vgb_link_cap_reg_port = new CSValueGroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox5 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dev_status_reg_bits_0_5 = new CSBitValueGroupBox();
			this.vgb_dev_status_reg_reserved = new CSValueGroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox4 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dev_contrl_reg_bits_0_4 = new CSBitValueGroupBox();
			this.cgb_dev_contrl_reg_max_payload_size = new CSComboGroupBox();
			this.bvgb_dev_contrl_reg_bits_8_11 = new CSBitValueGroupBox();
			this.cgb_dev_contrl_reg_max_read_request = new CSComboGroupBox();
			this.vgb_dev_contrl_reg_bit_15 = new CSValueGroupBox();
			this.groupBox3 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.cgb_dev_cap_reg_bits_12_15 = new CSBitValueGroupBox();
			this.cgb_dev_cap_reg_endpoint_1 = new CSComboGroupBox();
			this.cgb_dev_cap_reg_endpoint_0 = new CSComboGroupBox();
			this.cgb_dev_cap_reg_extended_tag = new CSComboGroupBox();
			this.cgb_dev_cap_reg_phantom = new CSComboGroupBox();
			this.cgb_dev_cap_reg_payload = new CSComboGroupBox();
			this.groupBox2 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dev_cap_reg_bits_28_31 = new CSBitValueGroupBox();
			this.cgb_dev_cap_reg_captured_scale = new CSComboGroupBox();
			this.vgb_dev_cap_reg_captured_value = new CSValueGroupBox();
			this.vgb_dev_cap_reg_bits_16_17 = new CSValueGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_next_ptr = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.groupBox1 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_cap_reg_cap_version = new CSValueGroupBox();
			this.vgb_cap_reg_slot_impl = new CSValueGroupBox();
			this.vgb_cap_reg_resvd = new CSValueGroupBox();
			this.cgb_cap_reg_device_type = new CSComboGroupBox();
			this.vgb_cap_reg_int_mess_number = new CSValueGroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.p_back.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_back
			// 
			this.p_back.AutoScroll = true;
			this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_back.Controls.Add(this.groupBox13);
			this.p_back.Controls.Add(this.vgb_reserved);
			this.p_back.Controls.Add(this.groupBox12);
			this.p_back.Controls.Add(this.label9);
			this.p_back.Controls.Add(this.groupBox11);
			this.p_back.Controls.Add(this.groupBox10);
			this.p_back.Controls.Add(this.label8);
			this.p_back.Controls.Add(this.groupBox9);
			this.p_back.Controls.Add(this.label7);
			this.p_back.Controls.Add(this.groupBox8);
			this.p_back.Controls.Add(this.groupBox7);
			this.p_back.Controls.Add(this.groupBox6);
			this.p_back.Controls.Add(this.label6);
			this.p_back.Controls.Add(this.label5);
			this.p_back.Controls.Add(this.groupBox5);
			this.p_back.Controls.Add(this.label4);
			this.p_back.Controls.Add(this.groupBox4);
			this.p_back.Controls.Add(this.groupBox3);
			this.p_back.Controls.Add(this.groupBox2);
			this.p_back.Controls.Add(this.label3);
			this.p_back.Controls.Add(this.vgb_cap_id);
			this.p_back.Controls.Add(this.vgb_next_ptr);
			this.p_back.Controls.Add(this.groupBox1);
			this.p_back.Controls.Add(this.label2);
			this.p_back.Controls.Add(this.label1);
			this.p_back.Controls.Add(this.label10);
			this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_back.Name = "p_back";
			this.p_back.Size = new System.Drawing.Size(728, 2392);
			this.p_back.TabIndex = 0;
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.vgb_root_status_reg_pme);
			this.groupBox13.Controls.Add(this.bvgb_root_status_reg_bits_16_17);
			this.groupBox13.Controls.Add(this.vgb_root_status_reg_reserved);
			this.groupBox13.Location = new System.Drawing.Point(8, 2184);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(600, 192);
			this.groupBox13.TabIndex = 130;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Root Status Register";
			// 
			// vgb_root_status_reg_pme
			// 
			this.vgb_root_status_reg_pme.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_root_status_reg_pme.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_root_status_reg_pme.CSCapability = this;
			this.vgb_root_status_reg_pme.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_root_status_reg_pme.DWOffset = 8;
			this.vgb_root_status_reg_pme.DWPosMask = 0xffffL;
			this.vgb_root_status_reg_pme.EnabledAllowed = true;
			this.vgb_root_status_reg_pme.Location = new System.Drawing.Point(8, 144);
			this.vgb_root_status_reg_pme.Name = "vgb_root_status_reg_pme";
			this.vgb_root_status_reg_pme.Size = new System.Drawing.Size(584, 40);
			this.vgb_root_status_reg_pme.TabIndex = 133;
			this.vgb_root_status_reg_pme.TabStop = false;
			this.vgb_root_status_reg_pme.Text = "PME Requestor ID (Bits 15..0)";
			// 
			// bvgb_root_status_reg_bits_16_17
			// 
			this.bvgb_root_status_reg_bits_16_17.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_root_status_reg_bits_16_17.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_root_status_reg_bits_16_17.BitDescription = new string[] {
        "PME Status",
        "PME Pending"};
			this.bvgb_root_status_reg_bits_16_17.CSCapability = this;
			this.bvgb_root_status_reg_bits_16_17.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_root_status_reg_bits_16_17.DisplayStartBitNr = 16;
			this.bvgb_root_status_reg_bits_16_17.DWOffset = 8;
			this.bvgb_root_status_reg_bits_16_17.DWPosMask = 0x30000L;
			this.bvgb_root_status_reg_bits_16_17.EnabledAllowed = true;
			this.bvgb_root_status_reg_bits_16_17.Location = new System.Drawing.Point(8, 56);
			this.bvgb_root_status_reg_bits_16_17.Name = "bvgb_root_status_reg_bits_16_17";
			this.bvgb_root_status_reg_bits_16_17.Size = new System.Drawing.Size(584, 88);
			this.bvgb_root_status_reg_bits_16_17.TabIndex = 132;
			this.bvgb_root_status_reg_bits_16_17.TabStop = false;
			this.bvgb_root_status_reg_bits_16_17.Text = "Bits 17..16";
			// 
			// vgb_root_status_reg_reserved
			// 
			this.vgb_root_status_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_root_status_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_root_status_reg_reserved.CSCapability = this;
			this.vgb_root_status_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_root_status_reg_reserved.DWOffset = 8;
			this.vgb_root_status_reg_reserved.DWPosMask = 0xfffc0000L;
			this.vgb_root_status_reg_reserved.EnabledAllowed = true;
			this.vgb_root_status_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_root_status_reg_reserved.Name = "vgb_root_status_reg_reserved";
			this.vgb_root_status_reg_reserved.Size = new System.Drawing.Size(584, 40);
			this.vgb_root_status_reg_reserved.TabIndex = 131;
			this.vgb_root_status_reg_reserved.TabStop = false;
			this.vgb_root_status_reg_reserved.Text = "Reserved (Bits 31..18)";
			// 
			// vgb_reserved
			// 
			this.vgb_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_reserved.CSCapability = this;
			this.vgb_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_reserved.DWOffset = 7;
			this.vgb_reserved.DWPosMask = 0xffff0000L;
			this.vgb_reserved.EnabledAllowed = true;
			this.vgb_reserved.Location = new System.Drawing.Point(8, 2000);
			this.vgb_reserved.Name = "vgb_reserved";
			this.vgb_reserved.Size = new System.Drawing.Size(312, 184);
			this.vgb_reserved.TabIndex = 121;
			this.vgb_reserved.TabStop = false;
			this.vgb_reserved.Text = "Reserved";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.bvgb_root_contrl_reg_bits_0_3);
			this.groupBox12.Controls.Add(this.vgb_root_contrl_reg_reserved);
			this.groupBox12.Location = new System.Drawing.Point(320, 2000);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(288, 184);
			this.groupBox12.TabIndex = 110;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Root Control Register";
			// 
			// bvgb_root_contrl_reg_bits_0_3
			// 
			this.bvgb_root_contrl_reg_bits_0_3.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_root_contrl_reg_bits_0_3.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_root_contrl_reg_bits_0_3.BitDescription = new string[] {
        "System Error on Correctable Error Enable",
        "System Error on Non-Fatal Error Enable",
        "System Error onFatal Error Enable",
        "PME Interrupt Enable"};
			this.bvgb_root_contrl_reg_bits_0_3.CSCapability = this;
			this.bvgb_root_contrl_reg_bits_0_3.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_root_contrl_reg_bits_0_3.DWOffset = 7;
			this.bvgb_root_contrl_reg_bits_0_3.DWPosMask = 0xfL;
			this.bvgb_root_contrl_reg_bits_0_3.EnabledAllowed = true;
			this.bvgb_root_contrl_reg_bits_0_3.Location = new System.Drawing.Point(8, 56);
			this.bvgb_root_contrl_reg_bits_0_3.Name = "bvgb_root_contrl_reg_bits_0_3";
			this.bvgb_root_contrl_reg_bits_0_3.Size = new System.Drawing.Size(272, 120);
			this.bvgb_root_contrl_reg_bits_0_3.TabIndex = 112;
			this.bvgb_root_contrl_reg_bits_0_3.TabStop = false;
			this.bvgb_root_contrl_reg_bits_0_3.Text = "Bits 3..0";
			// 
			// vgb_root_contrl_reg_reserved
			// 
			this.vgb_root_contrl_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_root_contrl_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_root_contrl_reg_reserved.CSCapability = this;
			this.vgb_root_contrl_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_root_contrl_reg_reserved.DWOffset = 7;
			this.vgb_root_contrl_reg_reserved.DWPosMask = 0xfff0L;
			this.vgb_root_contrl_reg_reserved.EnabledAllowed = true;
			this.vgb_root_contrl_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_root_contrl_reg_reserved.Name = "vgb_root_contrl_reg_reserved";
			this.vgb_root_contrl_reg_reserved.Size = new System.Drawing.Size(272, 40);
			this.vgb_root_contrl_reg_reserved.TabIndex = 111;
			this.vgb_root_contrl_reg_reserved.TabStop = false;
			this.vgb_root_contrl_reg_reserved.Text = "Reserved (Bits 15..4)";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(608, 2008);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(25, 13);
			this.label9.TabIndex = 138;
			this.label9.Text = "1Ch";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.cgb_slot_status_reg_mrl);
			this.groupBox11.Controls.Add(this.cgb_slot_status_reg_presence);
			this.groupBox11.Controls.Add(this.bvgb_slot_status_reg_bits_0_4);
			this.groupBox11.Controls.Add(this.vgb_slot_status_reg_reserved);
			this.groupBox11.Location = new System.Drawing.Point(8, 1728);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(312, 272);
			this.groupBox11.TabIndex = 100;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Slot Status Register";
			// 
			// cgb_slot_status_reg_mrl
			// 
			this.cgb_slot_status_reg_mrl.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_status_reg_mrl.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_status_reg_mrl.CSCapability = this;
			this.cgb_slot_status_reg_mrl.DWOffset = 6;
			this.cgb_slot_status_reg_mrl.DWPosMask = 0x200000L;
			this.cgb_slot_status_reg_mrl.EnabledAllowed = true;
			this.cgb_slot_status_reg_mrl.Location = new System.Drawing.Point(8, 96);
			this.cgb_slot_status_reg_mrl.Name = "cgb_slot_status_reg_mrl";
			this.cgb_slot_status_reg_mrl.PredefinedValues = new string[] {
        "MRL Closed",
        "MRL Open"};
			this.cgb_slot_status_reg_mrl.Size = new System.Drawing.Size(296, 40);
			this.cgb_slot_status_reg_mrl.TabIndex = 103;
			this.cgb_slot_status_reg_mrl.TabStop = false;
			this.cgb_slot_status_reg_mrl.Text = "MRL Sensor State (Bit 5)";
			// 
			// cgb_slot_status_reg_presence
			// 
			this.cgb_slot_status_reg_presence.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_status_reg_presence.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_status_reg_presence.CSCapability = this;
			this.cgb_slot_status_reg_presence.DWOffset = 6;
			this.cgb_slot_status_reg_presence.DWPosMask = 0x400000L;
			this.cgb_slot_status_reg_presence.EnabledAllowed = true;
			this.cgb_slot_status_reg_presence.Location = new System.Drawing.Point(8, 56);
			this.cgb_slot_status_reg_presence.Name = "cgb_slot_status_reg_presence";
			this.cgb_slot_status_reg_presence.PredefinedValues = new string[] {
        "Slot Empty",
        "Card Present in slot"};
			this.cgb_slot_status_reg_presence.Size = new System.Drawing.Size(296, 40);
			this.cgb_slot_status_reg_presence.TabIndex = 102;
			this.cgb_slot_status_reg_presence.TabStop = false;
			this.cgb_slot_status_reg_presence.Text = "Presence Detect State (Bit 6)";
			// 
			// bvgb_slot_status_reg_bits_0_4
			// 
			this.bvgb_slot_status_reg_bits_0_4.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_slot_status_reg_bits_0_4.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_slot_status_reg_bits_0_4.BitDescription = new string[] {
        "Attention Button Pressed",
        "Power Fault Detected",
        "MRL Sensor Changed",
        "Presence Detect Changed",
        "Command Completed"};
			this.bvgb_slot_status_reg_bits_0_4.CSCapability = this;
			this.bvgb_slot_status_reg_bits_0_4.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_slot_status_reg_bits_0_4.DWOffset = 6;
			this.bvgb_slot_status_reg_bits_0_4.DWPosMask = 0x1f0000L;
			this.bvgb_slot_status_reg_bits_0_4.EnabledAllowed = true;
			this.bvgb_slot_status_reg_bits_0_4.Location = new System.Drawing.Point(8, 136);
			this.bvgb_slot_status_reg_bits_0_4.Name = "bvgb_slot_status_reg_bits_0_4";
			this.bvgb_slot_status_reg_bits_0_4.Size = new System.Drawing.Size(296, 128);
			this.bvgb_slot_status_reg_bits_0_4.TabIndex = 104;
			this.bvgb_slot_status_reg_bits_0_4.TabStop = false;
			this.bvgb_slot_status_reg_bits_0_4.Text = "Bits 4..0";
			// 
			// vgb_slot_status_reg_reserved
			// 
			this.vgb_slot_status_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_slot_status_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_slot_status_reg_reserved.CSCapability = this;
			this.vgb_slot_status_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_slot_status_reg_reserved.DWOffset = 6;
			this.vgb_slot_status_reg_reserved.DWPosMask = 0xff800000L;
			this.vgb_slot_status_reg_reserved.EnabledAllowed = true;
			this.vgb_slot_status_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_slot_status_reg_reserved.Name = "vgb_slot_status_reg_reserved";
			this.vgb_slot_status_reg_reserved.Size = new System.Drawing.Size(296, 40);
			this.vgb_slot_status_reg_reserved.TabIndex = 101;
			this.vgb_slot_status_reg_reserved.TabStop = false;
			this.vgb_slot_status_reg_reserved.Text = "Reserved (Bits 15..7)";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.bvgb_slot_contrl_reg_bits_0_5);
			this.groupBox10.Controls.Add(this.cgb_slot_contrl_reg_attention_indicator);
			this.groupBox10.Controls.Add(this.cgb_slot_contrl_reg_power_indicator);
			this.groupBox10.Controls.Add(this.cgb_slot_contrl_reg_power_controller);
			this.groupBox10.Controls.Add(this.vgb_slot_contrl_reg_reserved);
			this.groupBox10.Location = new System.Drawing.Point(320, 1728);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(288, 272);
			this.groupBox10.TabIndex = 90;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Slot Control Register";
			// 
			// bvgb_slot_contrl_reg_bits_0_5
			// 
			this.bvgb_slot_contrl_reg_bits_0_5.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_slot_contrl_reg_bits_0_5.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_slot_contrl_reg_bits_0_5.BitDescription = new string[] {
        "Attention Button Pressed",
        "Power Fault Detected Enable",
        "MRL Sensor Changed Enable",
        "Presence Detect Changed Enable",
        "Command Completed Interrupt Enable",
        "Hot-Plug Interrupt Enable"};
			this.bvgb_slot_contrl_reg_bits_0_5.CSCapability = this;
			this.bvgb_slot_contrl_reg_bits_0_5.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_slot_contrl_reg_bits_0_5.DWOffset = 6;
			this.bvgb_slot_contrl_reg_bits_0_5.DWPosMask = 0x3fL;
			this.bvgb_slot_contrl_reg_bits_0_5.EnabledAllowed = true;
			this.bvgb_slot_contrl_reg_bits_0_5.Location = new System.Drawing.Point(8, 176);
			this.bvgb_slot_contrl_reg_bits_0_5.Name = "bvgb_slot_contrl_reg_bits_0_5";
			this.bvgb_slot_contrl_reg_bits_0_5.Size = new System.Drawing.Size(272, 88);
			this.bvgb_slot_contrl_reg_bits_0_5.TabIndex = 95;
			this.bvgb_slot_contrl_reg_bits_0_5.TabStop = false;
			this.bvgb_slot_contrl_reg_bits_0_5.Text = "Bits 5..0";
			// 
			// cgb_slot_contrl_reg_attention_indicator
			// 
			this.cgb_slot_contrl_reg_attention_indicator.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_contrl_reg_attention_indicator.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_contrl_reg_attention_indicator.CSCapability = this;
			this.cgb_slot_contrl_reg_attention_indicator.DWOffset = 6;
			this.cgb_slot_contrl_reg_attention_indicator.DWPosMask = 0xc0L;
			this.cgb_slot_contrl_reg_attention_indicator.EnabledAllowed = true;
			this.cgb_slot_contrl_reg_attention_indicator.Location = new System.Drawing.Point(8, 136);
			this.cgb_slot_contrl_reg_attention_indicator.Name = "cgb_slot_contrl_reg_attention_indicator";
			this.cgb_slot_contrl_reg_attention_indicator.PredefinedValues = new string[] {
        "Reserved",
        "On",
        "Blink",
        "Off"};
			this.cgb_slot_contrl_reg_attention_indicator.Size = new System.Drawing.Size(272, 40);
			this.cgb_slot_contrl_reg_attention_indicator.TabIndex = 94;
			this.cgb_slot_contrl_reg_attention_indicator.TabStop = false;
			this.cgb_slot_contrl_reg_attention_indicator.Text = "Attention Indicator Control (Bits 7..6)";
			// 
			// cgb_slot_contrl_reg_power_indicator
			// 
			this.cgb_slot_contrl_reg_power_indicator.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_contrl_reg_power_indicator.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_contrl_reg_power_indicator.CSCapability = this;
			this.cgb_slot_contrl_reg_power_indicator.DWOffset = 6;
			this.cgb_slot_contrl_reg_power_indicator.DWPosMask = 0x300L;
			this.cgb_slot_contrl_reg_power_indicator.EnabledAllowed = true;
			this.cgb_slot_contrl_reg_power_indicator.Location = new System.Drawing.Point(8, 96);
			this.cgb_slot_contrl_reg_power_indicator.Name = "cgb_slot_contrl_reg_power_indicator";
			this.cgb_slot_contrl_reg_power_indicator.PredefinedValues = new string[] {
        "Reserved",
        "On",
        "Blink",
        "Off"};
			this.cgb_slot_contrl_reg_power_indicator.Size = new System.Drawing.Size(272, 40);
			this.cgb_slot_contrl_reg_power_indicator.TabIndex = 93;
			this.cgb_slot_contrl_reg_power_indicator.TabStop = false;
			this.cgb_slot_contrl_reg_power_indicator.Text = "Power Indicator Control (Bits 9..8)";
			// 
			// cgb_slot_contrl_reg_power_controller
			// 
			this.cgb_slot_contrl_reg_power_controller.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_contrl_reg_power_controller.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_contrl_reg_power_controller.CSCapability = this;
			this.cgb_slot_contrl_reg_power_controller.DWOffset = 6;
			this.cgb_slot_contrl_reg_power_controller.DWPosMask = 0x400L;
			this.cgb_slot_contrl_reg_power_controller.EnabledAllowed = true;
			this.cgb_slot_contrl_reg_power_controller.Location = new System.Drawing.Point(8, 56);
			this.cgb_slot_contrl_reg_power_controller.Name = "cgb_slot_contrl_reg_power_controller";
			this.cgb_slot_contrl_reg_power_controller.PredefinedValues = new string[] {
        "Power On",
        "Power Off"};
			this.cgb_slot_contrl_reg_power_controller.Size = new System.Drawing.Size(272, 40);
			this.cgb_slot_contrl_reg_power_controller.TabIndex = 92;
			this.cgb_slot_contrl_reg_power_controller.TabStop = false;
			this.cgb_slot_contrl_reg_power_controller.Text = "Power Controller Control (Bit 10)";
			// 
			// vgb_slot_contrl_reg_reserved
			// 
			this.vgb_slot_contrl_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_slot_contrl_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_slot_contrl_reg_reserved.CSCapability = this;
			this.vgb_slot_contrl_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_slot_contrl_reg_reserved.DWOffset = 6;
			this.vgb_slot_contrl_reg_reserved.DWPosMask = 0xf800L;
			this.vgb_slot_contrl_reg_reserved.EnabledAllowed = true;
			this.vgb_slot_contrl_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_slot_contrl_reg_reserved.Name = "vgb_slot_contrl_reg_reserved";
			this.vgb_slot_contrl_reg_reserved.Size = new System.Drawing.Size(272, 40);
			this.vgb_slot_contrl_reg_reserved.TabIndex = 91;
			this.vgb_slot_contrl_reg_reserved.TabStop = false;
			this.vgb_slot_contrl_reg_reserved.Text = "Reserved (Bits 15..11)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(608, 1736);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(23, 13);
			this.label8.TabIndex = 135;
			this.label8.Text = "18h";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.bvgb_slot_cap_reg_bits_0_6);
			this.groupBox9.Controls.Add(this.vgb_slot_cap_reg_value);
			this.groupBox9.Controls.Add(this.cgb_slot_cap_reg_scale);
			this.groupBox9.Controls.Add(this.vgb_slot_cap_reg_reserved);
			this.groupBox9.Controls.Add(this.vgb_slot_cap_reg_phyical_number);
			this.groupBox9.Location = new System.Drawing.Point(8, 1432);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(600, 296);
			this.groupBox9.TabIndex = 80;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Slot Capabilities Register";
			// 
			// bvgb_slot_cap_reg_bits_0_6
			// 
			this.bvgb_slot_cap_reg_bits_0_6.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_slot_cap_reg_bits_0_6.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_slot_cap_reg_bits_0_6.BitDescription = new string[] {
        "Attention Button Present",
        "Power Controller Present",
        "MRL Sensor Present",
        "Attention Indicator Present",
        "Power Indicator Present",
        "Hot-Plug Surprise",
        "Hot-Plug Capable"};
			this.bvgb_slot_cap_reg_bits_0_6.CSCapability = this;
			this.bvgb_slot_cap_reg_bits_0_6.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_slot_cap_reg_bits_0_6.DWOffset = 5;
			this.bvgb_slot_cap_reg_bits_0_6.DWPosMask = 0x7fL;
			this.bvgb_slot_cap_reg_bits_0_6.EnabledAllowed = true;
			this.bvgb_slot_cap_reg_bits_0_6.Location = new System.Drawing.Point(8, 176);
			this.bvgb_slot_cap_reg_bits_0_6.Name = "bvgb_slot_cap_reg_bits_0_6";
			this.bvgb_slot_cap_reg_bits_0_6.Size = new System.Drawing.Size(584, 112);
			this.bvgb_slot_cap_reg_bits_0_6.TabIndex = 85;
			this.bvgb_slot_cap_reg_bits_0_6.TabStop = false;
			this.bvgb_slot_cap_reg_bits_0_6.Text = "Bits 6..0";
			// 
			// vgb_slot_cap_reg_value
			// 
			this.vgb_slot_cap_reg_value.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_slot_cap_reg_value.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_slot_cap_reg_value.CSCapability = this;
			this.vgb_slot_cap_reg_value.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_slot_cap_reg_value.DWOffset = 5;
			this.vgb_slot_cap_reg_value.DWPosMask = 0x7f80L;
			this.vgb_slot_cap_reg_value.EnabledAllowed = true;
			this.vgb_slot_cap_reg_value.Location = new System.Drawing.Point(8, 136);
			this.vgb_slot_cap_reg_value.Name = "vgb_slot_cap_reg_value";
			this.vgb_slot_cap_reg_value.Size = new System.Drawing.Size(584, 40);
			this.vgb_slot_cap_reg_value.TabIndex = 84;
			this.vgb_slot_cap_reg_value.TabStop = false;
			this.vgb_slot_cap_reg_value.Text = "Slot Power Value (Bits 14..7)";
			// 
			// cgb_slot_cap_reg_scale
			// 
			this.cgb_slot_cap_reg_scale.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_slot_cap_reg_scale.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_slot_cap_reg_scale.CSCapability = this;
			this.cgb_slot_cap_reg_scale.DWOffset = 5;
			this.cgb_slot_cap_reg_scale.DWPosMask = 0x18000L;
			this.cgb_slot_cap_reg_scale.EnabledAllowed = true;
			this.cgb_slot_cap_reg_scale.Location = new System.Drawing.Point(8, 96);
			this.cgb_slot_cap_reg_scale.Name = "cgb_slot_cap_reg_scale";
			this.cgb_slot_cap_reg_scale.PredefinedValues = new string[] {
        "1.0x",
        "0.1x",
        "0.01x",
        "0.001x"};
			this.cgb_slot_cap_reg_scale.Size = new System.Drawing.Size(584, 40);
			this.cgb_slot_cap_reg_scale.TabIndex = 83;
			this.cgb_slot_cap_reg_scale.TabStop = false;
			this.cgb_slot_cap_reg_scale.Text = "Slot Power Scale (Bits 16..15)";
			// 
			// vgb_slot_cap_reg_reserved
			// 
			this.vgb_slot_cap_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_slot_cap_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_slot_cap_reg_reserved.CSCapability = this;
			this.vgb_slot_cap_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_slot_cap_reg_reserved.DWOffset = 5;
			this.vgb_slot_cap_reg_reserved.DWPosMask = 0x60000L;
			this.vgb_slot_cap_reg_reserved.EnabledAllowed = true;
			this.vgb_slot_cap_reg_reserved.Location = new System.Drawing.Point(8, 56);
			this.vgb_slot_cap_reg_reserved.Name = "vgb_slot_cap_reg_reserved";
			this.vgb_slot_cap_reg_reserved.Size = new System.Drawing.Size(584, 40);
			this.vgb_slot_cap_reg_reserved.TabIndex = 82;
			this.vgb_slot_cap_reg_reserved.TabStop = false;
			this.vgb_slot_cap_reg_reserved.Text = "Reserved (Bits 18..17)";
			// 
			// vgb_slot_cap_reg_phyical_number
			// 
			this.vgb_slot_cap_reg_phyical_number.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_slot_cap_reg_phyical_number.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_slot_cap_reg_phyical_number.CSCapability = this;
			this.vgb_slot_cap_reg_phyical_number.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_slot_cap_reg_phyical_number.DWOffset = 5;
			this.vgb_slot_cap_reg_phyical_number.DWPosMask = 0xfff80000L;
			this.vgb_slot_cap_reg_phyical_number.EnabledAllowed = true;
			this.vgb_slot_cap_reg_phyical_number.Location = new System.Drawing.Point(8, 16);
			this.vgb_slot_cap_reg_phyical_number.Name = "vgb_slot_cap_reg_phyical_number";
			this.vgb_slot_cap_reg_phyical_number.Size = new System.Drawing.Size(584, 40);
			this.vgb_slot_cap_reg_phyical_number.TabIndex = 81;
			this.vgb_slot_cap_reg_phyical_number.TabStop = false;
			this.vgb_slot_cap_reg_phyical_number.Text = "Physical Slot Number (Bits 31..19)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(608, 1432);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(23, 13);
			this.label7.TabIndex = 133;
			this.label7.Text = "14h";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.cgb_link_status_reg_link_speed);
			this.groupBox8.Controls.Add(this.cgb_link_status_reg_link_width);
			this.groupBox8.Controls.Add(this.bvgb_link_status_reg_bits_10_12);
			this.groupBox8.Controls.Add(this.vgb_link_status_reg_bits_13_15);
			this.groupBox8.Location = new System.Drawing.Point(8, 1176);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(304, 256);
			this.groupBox8.TabIndex = 70;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Link Status Register";
			// 
			// cgb_link_status_reg_link_speed
			// 
			this.cgb_link_status_reg_link_speed.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_status_reg_link_speed.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_status_reg_link_speed.CSCapability = this;
			this.cgb_link_status_reg_link_speed.DWOffset = 4;
			this.cgb_link_status_reg_link_speed.DWPosMask = 0xf0000L;
			this.cgb_link_status_reg_link_speed.EnabledAllowed = true;
			this.cgb_link_status_reg_link_speed.Location = new System.Drawing.Point(8, 208);
			this.cgb_link_status_reg_link_speed.Name = "cgb_link_status_reg_link_speed";
			this.cgb_link_status_reg_link_speed.PredefinedValues = new string[] {
        "2.5 Gb/s Link",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.cgb_link_status_reg_link_speed.Size = new System.Drawing.Size(288, 40);
			this.cgb_link_status_reg_link_speed.TabIndex = 74;
			this.cgb_link_status_reg_link_speed.TabStop = false;
			this.cgb_link_status_reg_link_speed.Text = "Link Speed";
			// 
			// cgb_link_status_reg_link_width
			// 
			this.cgb_link_status_reg_link_width.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_status_reg_link_width.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_status_reg_link_width.CSCapability = this;
			this.cgb_link_status_reg_link_width.DWOffset = 4;
			this.cgb_link_status_reg_link_width.DWPosMask = 0x3f00000L;
			this.cgb_link_status_reg_link_width.EnabledAllowed = true;
			this.cgb_link_status_reg_link_width.Location = new System.Drawing.Point(8, 168);
			this.cgb_link_status_reg_link_width.Name = "cgb_link_status_reg_link_width";
			this.cgb_link_status_reg_link_width.PredefinedValues = new string[] {
        "Reserved",
        "x1",
        "x2",
        "Reserved",
        "x4",
        "Reserved",
        "Reserved",
        "Reserved",
        "x8",
        "Reserved",
        "Reserved",
        "Reserved",
        "x12",
        "Reserved",
        "Reserved",
        "Reserved",
        "x16",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "x32",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.cgb_link_status_reg_link_width.Size = new System.Drawing.Size(288, 40);
			this.cgb_link_status_reg_link_width.TabIndex = 73;
			this.cgb_link_status_reg_link_width.TabStop = false;
			this.cgb_link_status_reg_link_width.Text = "Negotiated Link Width (Bits 9..4)";
			// 
			// bvgb_link_status_reg_bits_10_12
			// 
			this.bvgb_link_status_reg_bits_10_12.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_link_status_reg_bits_10_12.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_link_status_reg_bits_10_12.BitDescription = new string[] {
        "Link Training Error",
        "Link Training",
        "Slot Clock Configuration"};
			this.bvgb_link_status_reg_bits_10_12.CSCapability = this;
			this.bvgb_link_status_reg_bits_10_12.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_link_status_reg_bits_10_12.DisplayStartBitNr = 10;
			this.bvgb_link_status_reg_bits_10_12.DWOffset = 4;
			this.bvgb_link_status_reg_bits_10_12.DWPosMask = 0x1c000000L;
			this.bvgb_link_status_reg_bits_10_12.EnabledAllowed = true;
			this.bvgb_link_status_reg_bits_10_12.Location = new System.Drawing.Point(8, 56);
			this.bvgb_link_status_reg_bits_10_12.Name = "bvgb_link_status_reg_bits_10_12";
			this.bvgb_link_status_reg_bits_10_12.Size = new System.Drawing.Size(288, 112);
			this.bvgb_link_status_reg_bits_10_12.TabIndex = 72;
			this.bvgb_link_status_reg_bits_10_12.TabStop = false;
			this.bvgb_link_status_reg_bits_10_12.Text = "Bits 12..10";
			// 
			// vgb_link_status_reg_bits_13_15
			// 
			this.vgb_link_status_reg_bits_13_15.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_link_status_reg_bits_13_15.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_link_status_reg_bits_13_15.CSCapability = this;
			this.vgb_link_status_reg_bits_13_15.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_link_status_reg_bits_13_15.DWOffset = 4;
			this.vgb_link_status_reg_bits_13_15.DWPosMask = 0xe0000000L;
			this.vgb_link_status_reg_bits_13_15.EnabledAllowed = true;
			this.vgb_link_status_reg_bits_13_15.Location = new System.Drawing.Point(8, 16);
			this.vgb_link_status_reg_bits_13_15.Name = "vgb_link_status_reg_bits_13_15";
			this.vgb_link_status_reg_bits_13_15.Size = new System.Drawing.Size(288, 40);
			this.vgb_link_status_reg_bits_13_15.TabIndex = 71;
			this.vgb_link_status_reg_bits_13_15.TabStop = false;
			this.vgb_link_status_reg_bits_13_15.Text = "Reserved (Bits 15..13)";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.cgb_link_contrl_reg_active);
			this.groupBox7.Controls.Add(this.bvgb_link_contrl_reg_bits_2_7);
			this.groupBox7.Controls.Add(this.vgb_link_contrl_reg__bits_8_15);
			this.groupBox7.Location = new System.Drawing.Point(312, 1176);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(296, 256);
			this.groupBox7.TabIndex = 60;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Link Control Register";
			// 
			// cgb_link_contrl_reg_active
			// 
			this.cgb_link_contrl_reg_active.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_contrl_reg_active.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_contrl_reg_active.CSCapability = this;
			this.cgb_link_contrl_reg_active.DWOffset = 4;
			this.cgb_link_contrl_reg_active.DWPosMask = 3;
			this.cgb_link_contrl_reg_active.EnabledAllowed = true;
			this.cgb_link_contrl_reg_active.Location = new System.Drawing.Point(8, 168);
			this.cgb_link_contrl_reg_active.Name = "cgb_link_contrl_reg_active";
			this.cgb_link_contrl_reg_active.PredefinedValues = new string[] {
        "Disabled",
        "L0s Entry Supported",
        "Reserved",
        "L0s and L1 Entry Supported"};
			this.cgb_link_contrl_reg_active.Size = new System.Drawing.Size(280, 40);
			this.cgb_link_contrl_reg_active.TabIndex = 63;
			this.cgb_link_contrl_reg_active.TabStop = false;
			this.cgb_link_contrl_reg_active.Text = "Active State PM Control (Bits 1..0)";
			// 
			// bvgb_link_contrl_reg_bits_2_7
			// 
			this.bvgb_link_contrl_reg_bits_2_7.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_link_contrl_reg_bits_2_7.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_link_contrl_reg_bits_2_7.BitDescription = new string[] {
        "Reserved",
        "Read Completion Boundary (RBC) Control",
        "Link Disable",
        "Retrain Link",
        "Common Clock Configuration",
        "Extended Synch"};
			this.bvgb_link_contrl_reg_bits_2_7.CSCapability = this;
			this.bvgb_link_contrl_reg_bits_2_7.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_link_contrl_reg_bits_2_7.DWOffset = 4;
			this.bvgb_link_contrl_reg_bits_2_7.DWPosMask = 0xfcL;
			this.bvgb_link_contrl_reg_bits_2_7.EnabledAllowed = true;
			this.bvgb_link_contrl_reg_bits_2_7.Location = new System.Drawing.Point(8, 56);
			this.bvgb_link_contrl_reg_bits_2_7.Name = "bvgb_link_contrl_reg_bits_2_7";
			this.bvgb_link_contrl_reg_bits_2_7.Size = new System.Drawing.Size(280, 112);
			this.bvgb_link_contrl_reg_bits_2_7.TabIndex = 62;
			this.bvgb_link_contrl_reg_bits_2_7.TabStop = false;
			this.bvgb_link_contrl_reg_bits_2_7.Text = "Bits 7..2";
			// 
			// vgb_link_contrl_reg__bits_8_15
			// 
			this.vgb_link_contrl_reg__bits_8_15.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_link_contrl_reg__bits_8_15.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_link_contrl_reg__bits_8_15.CSCapability = this;
			this.vgb_link_contrl_reg__bits_8_15.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_link_contrl_reg__bits_8_15.DWOffset = 4;
			this.vgb_link_contrl_reg__bits_8_15.DWPosMask = 0xff00L;
			this.vgb_link_contrl_reg__bits_8_15.EnabledAllowed = true;
			this.vgb_link_contrl_reg__bits_8_15.Location = new System.Drawing.Point(8, 16);
			this.vgb_link_contrl_reg__bits_8_15.Name = "vgb_link_contrl_reg__bits_8_15";
			this.vgb_link_contrl_reg__bits_8_15.Size = new System.Drawing.Size(280, 40);
			this.vgb_link_contrl_reg__bits_8_15.TabIndex = 61;
			this.vgb_link_contrl_reg__bits_8_15.TabStop = false;
			this.vgb_link_contrl_reg__bits_8_15.Text = "Reserved (Bits 15..8)";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cgb_link_cap_reg_link_speed);
			this.groupBox6.Controls.Add(this.cgb_link_cap_reg_link_width);
			this.groupBox6.Controls.Add(this.cgb_link_cap_reg_active);
			this.groupBox6.Controls.Add(this.cgb_link_cap_reg_L0s);
			this.groupBox6.Controls.Add(this.cgb_link_cap_reg_l1);
			this.groupBox6.Controls.Add(this.vgb_link_cap_reg_reserved);
			this.groupBox6.Controls.Add(this.vgb_link_cap_reg_port);
			this.groupBox6.Location = new System.Drawing.Point(8, 872);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(600, 304);
			this.groupBox6.TabIndex = 50;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Link Capabilities Register";
			// 
			// cgb_link_cap_reg_link_speed
			// 
			this.cgb_link_cap_reg_link_speed.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_cap_reg_link_speed.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_cap_reg_link_speed.CSCapability = this;
			this.cgb_link_cap_reg_link_speed.DWOffset = 3;
			this.cgb_link_cap_reg_link_speed.DWPosMask = 0xfL;
			this.cgb_link_cap_reg_link_speed.EnabledAllowed = true;
			this.cgb_link_cap_reg_link_speed.Location = new System.Drawing.Point(8, 256);
			this.cgb_link_cap_reg_link_speed.Name = "cgb_link_cap_reg_link_speed";
			this.cgb_link_cap_reg_link_speed.PredefinedValues = new string[] {
        "2.5 Gb/s Link",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.cgb_link_cap_reg_link_speed.Size = new System.Drawing.Size(584, 40);
			this.cgb_link_cap_reg_link_speed.TabIndex = 57;
			this.cgb_link_cap_reg_link_speed.TabStop = false;
			this.cgb_link_cap_reg_link_speed.Text = "Maximum Link Speed (Bits 3..0)";
			// 
			// cgb_link_cap_reg_link_width
			// 
			this.cgb_link_cap_reg_link_width.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_cap_reg_link_width.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_cap_reg_link_width.CSCapability = this;
			this.cgb_link_cap_reg_link_width.DWOffset = 3;
			this.cgb_link_cap_reg_link_width.DWPosMask = 0x3f0L;
			this.cgb_link_cap_reg_link_width.EnabledAllowed = true;
			this.cgb_link_cap_reg_link_width.Location = new System.Drawing.Point(8, 216);
			this.cgb_link_cap_reg_link_width.Name = "cgb_link_cap_reg_link_width";
			this.cgb_link_cap_reg_link_width.PredefinedValues = new string[] {
        "Reserved",
        "x1",
        "x2",
        "Reserved",
        "x4",
        "Reserved",
        "Reserved",
        "Reserved",
        "x8",
        "Reserved",
        "Reserved",
        "Reserved",
        "x12",
        "Reserved",
        "Reserved",
        "Reserved",
        "x16",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "x32",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.cgb_link_cap_reg_link_width.Size = new System.Drawing.Size(584, 40);
			this.cgb_link_cap_reg_link_width.TabIndex = 56;
			this.cgb_link_cap_reg_link_width.TabStop = false;
			this.cgb_link_cap_reg_link_width.Text = "Maximum Link Width (Bits 9..4)";
			// 
			// cgb_link_cap_reg_active
			// 
			this.cgb_link_cap_reg_active.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_cap_reg_active.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_cap_reg_active.CSCapability = this;
			this.cgb_link_cap_reg_active.DWOffset = 3;
			this.cgb_link_cap_reg_active.DWPosMask = 0xc00L;
			this.cgb_link_cap_reg_active.EnabledAllowed = true;
			this.cgb_link_cap_reg_active.Location = new System.Drawing.Point(8, 176);
			this.cgb_link_cap_reg_active.Name = "cgb_link_cap_reg_active";
			this.cgb_link_cap_reg_active.PredefinedValues = new string[] {
        "Reserved",
        "L0s Entry Supported",
        "Reserved",
        "L0s and L1 Supported"};
			this.cgb_link_cap_reg_active.Size = new System.Drawing.Size(584, 40);
			this.cgb_link_cap_reg_active.TabIndex = 55;
			this.cgb_link_cap_reg_active.TabStop = false;
			this.cgb_link_cap_reg_active.Text = "Active State Link PM Support (Bits 11..10)";
			// 
			// cgb_link_cap_reg_L0s
			// 
			this.cgb_link_cap_reg_L0s.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_cap_reg_L0s.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_cap_reg_L0s.CSCapability = this;
			this.cgb_link_cap_reg_L0s.DWOffset = 3;
			this.cgb_link_cap_reg_L0s.DWPosMask = 0x7000L;
			this.cgb_link_cap_reg_L0s.EnabledAllowed = true;
			this.cgb_link_cap_reg_L0s.Location = new System.Drawing.Point(8, 136);
			this.cgb_link_cap_reg_L0s.Name = "cgb_link_cap_reg_L0s";
			this.cgb_link_cap_reg_L0s.PredefinedValues = new string[] {
        "Less than 64 ns",
        "64 ns to less than 128 ns",
        "128 ns to less than 256 ns",
        "256 ns to less than 512 ns",
        "512 ns to less than 1 µs",
        "1 µs to less than 2 µs",
        "2 µs - 4 µs",
        "Reserved"};
			this.cgb_link_cap_reg_L0s.Size = new System.Drawing.Size(584, 40);
			this.cgb_link_cap_reg_L0s.TabIndex = 54;
			this.cgb_link_cap_reg_L0s.TabStop = false;
			this.cgb_link_cap_reg_L0s.Text = "L0s Exit Latency (Bits 14..12)";
			// 
			// cgb_link_cap_reg_l1
			// 
			this.cgb_link_cap_reg_l1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_link_cap_reg_l1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_link_cap_reg_l1.CSCapability = this;
			this.cgb_link_cap_reg_l1.DWOffset = 3;
			this.cgb_link_cap_reg_l1.DWPosMask = 0x38000L;
			this.cgb_link_cap_reg_l1.EnabledAllowed = true;
			this.cgb_link_cap_reg_l1.Location = new System.Drawing.Point(8, 96);
			this.cgb_link_cap_reg_l1.Name = "cgb_link_cap_reg_l1";
			this.cgb_link_cap_reg_l1.PredefinedValues = new string[] {
        "Less than 1 µs",
        "1µs to less than 2 µs",
        "2µs to less than 4 µs",
        "4µs to less than 8 µs",
        "8µs to less than 16 µs",
        "16µs to less than 32 µs",
        "32µs - 64 µs",
        "More than 64 µs"};
			this.cgb_link_cap_reg_l1.Size = new System.Drawing.Size(584, 40);
			this.cgb_link_cap_reg_l1.TabIndex = 53;
			this.cgb_link_cap_reg_l1.TabStop = false;
			this.cgb_link_cap_reg_l1.Text = "L1 Exit Latency (Bits 17..15)";
			// 
			// vgb_link_cap_reg_reserved
			// 
			this.vgb_link_cap_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_link_cap_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_link_cap_reg_reserved.CSCapability = this;
			this.vgb_link_cap_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_link_cap_reg_reserved.DWOffset = 3;
			this.vgb_link_cap_reg_reserved.DWPosMask = 0xfc0000L;
			this.vgb_link_cap_reg_reserved.EnabledAllowed = true;
			this.vgb_link_cap_reg_reserved.Location = new System.Drawing.Point(8, 56);
			this.vgb_link_cap_reg_reserved.Name = "vgb_link_cap_reg_reserved";
			this.vgb_link_cap_reg_reserved.Size = new System.Drawing.Size(584, 40);
			this.vgb_link_cap_reg_reserved.TabIndex = 52;
			this.vgb_link_cap_reg_reserved.TabStop = false;
			this.vgb_link_cap_reg_reserved.Text = "Reserved (Bits 23..18)";
			// 
			// vgb_link_cap_reg_port
			// 
			this.vgb_link_cap_reg_port.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_link_cap_reg_port.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_link_cap_reg_port.CSCapability = this;
			this.vgb_link_cap_reg_port.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_link_cap_reg_port.DWOffset = 3;
			this.vgb_link_cap_reg_port.DWPosMask = 0xff000000L;
			this.vgb_link_cap_reg_port.EnabledAllowed = true;
			this.vgb_link_cap_reg_port.Location = new System.Drawing.Point(8, 16);
			this.vgb_link_cap_reg_port.Name = "vgb_link_cap_reg_port";
			this.vgb_link_cap_reg_port.Size = new System.Drawing.Size(584, 40);
			this.vgb_link_cap_reg_port.TabIndex = 51;
			this.vgb_link_cap_reg_port.TabStop = false;
			this.vgb_link_cap_reg_port.Text = "Port Number (Bits 31..24)";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(608, 1184);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 13);
			this.label6.TabIndex = 129;
			this.label6.Text = "10h";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(608, 880);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(25, 13);
			this.label5.TabIndex = 128;
			this.label5.Text = "0Ch";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.bvgb_dev_status_reg_bits_0_5);
			this.groupBox5.Controls.Add(this.vgb_dev_status_reg_reserved);
			this.groupBox5.Location = new System.Drawing.Point(8, 552);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(296, 320);
			this.groupBox5.TabIndex = 40;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Device Status Register";
			// 
			// bvgb_dev_status_reg_bits_0_5
			// 
			this.bvgb_dev_status_reg_bits_0_5.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dev_status_reg_bits_0_5.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dev_status_reg_bits_0_5.BitDescription = new string[] {
        "Correctable Error Detected",
        "Non-Fatal Error Detected",
        "Fatal Error Detected",
        "Unsupported Request Detected",
        "AUX Power Detected",
        "Transaction Pending"};
			this.bvgb_dev_status_reg_bits_0_5.CSCapability = this;
			this.bvgb_dev_status_reg_bits_0_5.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_dev_status_reg_bits_0_5.DWOffset = 2;
			this.bvgb_dev_status_reg_bits_0_5.DWPosMask = 0x3f0000L;
			this.bvgb_dev_status_reg_bits_0_5.EnabledAllowed = true;
			this.bvgb_dev_status_reg_bits_0_5.Location = new System.Drawing.Point(8, 56);
			this.bvgb_dev_status_reg_bits_0_5.Name = "bvgb_dev_status_reg_bits_0_5";
			this.bvgb_dev_status_reg_bits_0_5.Size = new System.Drawing.Size(280, 152);
			this.bvgb_dev_status_reg_bits_0_5.TabIndex = 42;
			this.bvgb_dev_status_reg_bits_0_5.TabStop = false;
			this.bvgb_dev_status_reg_bits_0_5.Text = "Bits 5..0";
			// 
			// vgb_dev_status_reg_reserved
			// 
			this.vgb_dev_status_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dev_status_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dev_status_reg_reserved.CSCapability = this;
			this.vgb_dev_status_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_dev_status_reg_reserved.DWOffset = 2;
			this.vgb_dev_status_reg_reserved.DWPosMask = 0xffc00000L;
			this.vgb_dev_status_reg_reserved.EnabledAllowed = true;
			this.vgb_dev_status_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_dev_status_reg_reserved.Name = "vgb_dev_status_reg_reserved";
			this.vgb_dev_status_reg_reserved.Size = new System.Drawing.Size(280, 40);
			this.vgb_dev_status_reg_reserved.TabIndex = 41;
			this.vgb_dev_status_reg_reserved.TabStop = false;
			this.vgb_dev_status_reg_reserved.Text = "Reserved (Bits 15..6)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(608, 560);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 13);
			this.label4.TabIndex = 126;
			this.label4.Text = "08h";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.bvgb_dev_contrl_reg_bits_0_4);
			this.groupBox4.Controls.Add(this.cgb_dev_contrl_reg_max_payload_size);
			this.groupBox4.Controls.Add(this.bvgb_dev_contrl_reg_bits_8_11);
			this.groupBox4.Controls.Add(this.cgb_dev_contrl_reg_max_read_request);
			this.groupBox4.Controls.Add(this.vgb_dev_contrl_reg_bit_15);
			this.groupBox4.Location = new System.Drawing.Point(304, 552);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(304, 320);
			this.groupBox4.TabIndex = 30;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Device Control Register";
			// 
			// bvgb_dev_contrl_reg_bits_0_4
			// 
			this.bvgb_dev_contrl_reg_bits_0_4.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dev_contrl_reg_bits_0_4.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dev_contrl_reg_bits_0_4.BitDescription = new string[] {
        "Correctable Error Reporting Enable",
        "Non-Fatal Error Reporting Enable",
        "Fatal Error Reporting Enable",
        "Unsupported Request Reporting Enable",
        "Enable Relaxed Ordering"};
			this.bvgb_dev_contrl_reg_bits_0_4.CSCapability = this;
			this.bvgb_dev_contrl_reg_bits_0_4.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_dev_contrl_reg_bits_0_4.DWOffset = 2;
			this.bvgb_dev_contrl_reg_bits_0_4.DWPosMask = 0x1fL;
			this.bvgb_dev_contrl_reg_bits_0_4.EnabledAllowed = true;
			this.bvgb_dev_contrl_reg_bits_0_4.Location = new System.Drawing.Point(8, 224);
			this.bvgb_dev_contrl_reg_bits_0_4.Name = "bvgb_dev_contrl_reg_bits_0_4";
			this.bvgb_dev_contrl_reg_bits_0_4.Size = new System.Drawing.Size(288, 88);
			this.bvgb_dev_contrl_reg_bits_0_4.TabIndex = 35;
			this.bvgb_dev_contrl_reg_bits_0_4.TabStop = false;
			this.bvgb_dev_contrl_reg_bits_0_4.Text = "Bits 4..0";
			// 
			// cgb_dev_contrl_reg_max_payload_size
			// 
			this.cgb_dev_contrl_reg_max_payload_size.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_contrl_reg_max_payload_size.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_contrl_reg_max_payload_size.CSCapability = this;
			this.cgb_dev_contrl_reg_max_payload_size.DWOffset = 2;
			this.cgb_dev_contrl_reg_max_payload_size.DWPosMask = 0xe0L;
			this.cgb_dev_contrl_reg_max_payload_size.EnabledAllowed = true;
			this.cgb_dev_contrl_reg_max_payload_size.Location = new System.Drawing.Point(8, 184);
			this.cgb_dev_contrl_reg_max_payload_size.Name = "cgb_dev_contrl_reg_max_payload_size";
			this.cgb_dev_contrl_reg_max_payload_size.PredefinedValues = new string[] {
        "128B max payload size",
        "256B max payload size",
        "512B max payload size",
        "1024B max payload size",
        "2048B max payload size",
        "4096B max payload size",
        "Reserved",
        "Reserved"};
			this.cgb_dev_contrl_reg_max_payload_size.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_contrl_reg_max_payload_size.TabIndex = 34;
			this.cgb_dev_contrl_reg_max_payload_size.TabStop = false;
			this.cgb_dev_contrl_reg_max_payload_size.Text = "Max Payload Size (Bits 7..5)";
			// 
			// bvgb_dev_contrl_reg_bits_8_11
			// 
			this.bvgb_dev_contrl_reg_bits_8_11.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dev_contrl_reg_bits_8_11.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dev_contrl_reg_bits_8_11.BitDescription = new string[] {
        "Extended Tag Field Enable",
        "Phantom Functions Enable",
        "Aux Power PM Enable",
        "Enable No Snoop"};
			this.bvgb_dev_contrl_reg_bits_8_11.CSCapability = this;
			this.bvgb_dev_contrl_reg_bits_8_11.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_dev_contrl_reg_bits_8_11.DisplayStartBitNr = 8;
			this.bvgb_dev_contrl_reg_bits_8_11.DWOffset = 2;
			this.bvgb_dev_contrl_reg_bits_8_11.DWPosMask = 0xf00L;
			this.bvgb_dev_contrl_reg_bits_8_11.EnabledAllowed = true;
			this.bvgb_dev_contrl_reg_bits_8_11.Location = new System.Drawing.Point(8, 96);
			this.bvgb_dev_contrl_reg_bits_8_11.Name = "bvgb_dev_contrl_reg_bits_8_11";
			this.bvgb_dev_contrl_reg_bits_8_11.Size = new System.Drawing.Size(288, 88);
			this.bvgb_dev_contrl_reg_bits_8_11.TabIndex = 33;
			this.bvgb_dev_contrl_reg_bits_8_11.TabStop = false;
			this.bvgb_dev_contrl_reg_bits_8_11.Text = "Bits 11..8";
			// 
			// cgb_dev_contrl_reg_max_read_request
			// 
			this.cgb_dev_contrl_reg_max_read_request.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_contrl_reg_max_read_request.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_contrl_reg_max_read_request.CSCapability = this;
			this.cgb_dev_contrl_reg_max_read_request.DWOffset = 2;
			this.cgb_dev_contrl_reg_max_read_request.DWPosMask = 0x7000L;
			this.cgb_dev_contrl_reg_max_read_request.EnabledAllowed = true;
			this.cgb_dev_contrl_reg_max_read_request.Location = new System.Drawing.Point(8, 56);
			this.cgb_dev_contrl_reg_max_read_request.Name = "cgb_dev_contrl_reg_max_read_request";
			this.cgb_dev_contrl_reg_max_read_request.PredefinedValues = new string[] {
        "128B max read request size",
        "256B max read request size",
        "512B max read request size",
        "1024B max read request size",
        "2048B max read request size",
        "4096B max read request size",
        "Reserved",
        "Reserved"};
			this.cgb_dev_contrl_reg_max_read_request.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_contrl_reg_max_read_request.TabIndex = 32;
			this.cgb_dev_contrl_reg_max_read_request.TabStop = false;
			this.cgb_dev_contrl_reg_max_read_request.Text = "Max Read Request Size (Bits 14..12)";
			// 
			// vgb_dev_contrl_reg_bit_15
			// 
			this.vgb_dev_contrl_reg_bit_15.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dev_contrl_reg_bit_15.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dev_contrl_reg_bit_15.CSCapability = this;
			this.vgb_dev_contrl_reg_bit_15.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_dev_contrl_reg_bit_15.DWOffset = 2;
			this.vgb_dev_contrl_reg_bit_15.DWPosMask = 0x8000L;
			this.vgb_dev_contrl_reg_bit_15.EnabledAllowed = true;
			this.vgb_dev_contrl_reg_bit_15.Location = new System.Drawing.Point(8, 16);
			this.vgb_dev_contrl_reg_bit_15.Name = "vgb_dev_contrl_reg_bit_15";
			this.vgb_dev_contrl_reg_bit_15.Size = new System.Drawing.Size(288, 40);
			this.vgb_dev_contrl_reg_bit_15.TabIndex = 31;
			this.vgb_dev_contrl_reg_bit_15.TabStop = false;
			this.vgb_dev_contrl_reg_bit_15.Text = "Reserved (Bit 15)";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_bits_12_15);
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_endpoint_1);
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_endpoint_0);
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_extended_tag);
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_phantom);
			this.groupBox3.Controls.Add(this.cgb_dev_cap_reg_payload);
			this.groupBox3.Location = new System.Drawing.Point(304, 240);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(304, 312);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Device Capabilities Register (Bits 15..0)";
			// 
			// cgb_dev_cap_reg_bits_12_15
			// 
			this.cgb_dev_cap_reg_bits_12_15.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_bits_12_15.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_bits_12_15.BitDescription = new string[] {
        "Attention Button Present On Device",
        "Attention Indicator Present On Device",
        "Power Indicator Present On Device",
        "Reserved"};
			this.cgb_dev_cap_reg_bits_12_15.CSCapability = this;
			this.cgb_dev_cap_reg_bits_12_15.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.cgb_dev_cap_reg_bits_12_15.DisplayStartBitNr = 12;
			this.cgb_dev_cap_reg_bits_12_15.DWOffset = 1;
			this.cgb_dev_cap_reg_bits_12_15.DWPosMask = 0xf000L;
			this.cgb_dev_cap_reg_bits_12_15.EnabledAllowed = true;
			this.cgb_dev_cap_reg_bits_12_15.Location = new System.Drawing.Point(8, 16);
			this.cgb_dev_cap_reg_bits_12_15.Name = "cgb_dev_cap_reg_bits_12_15";
			this.cgb_dev_cap_reg_bits_12_15.Size = new System.Drawing.Size(288, 88);
			this.cgb_dev_cap_reg_bits_12_15.TabIndex = 11;
			this.cgb_dev_cap_reg_bits_12_15.TabStop = false;
			this.cgb_dev_cap_reg_bits_12_15.Text = "Bits 15..12";
			// 
			// cgb_dev_cap_reg_endpoint_1
			// 
			this.cgb_dev_cap_reg_endpoint_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_endpoint_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_endpoint_1.CSCapability = this;
			this.cgb_dev_cap_reg_endpoint_1.DWOffset = 1;
			this.cgb_dev_cap_reg_endpoint_1.DWPosMask = 0xe00L;
			this.cgb_dev_cap_reg_endpoint_1.EnabledAllowed = true;
			this.cgb_dev_cap_reg_endpoint_1.Location = new System.Drawing.Point(8, 104);
			this.cgb_dev_cap_reg_endpoint_1.Name = "cgb_dev_cap_reg_endpoint_1";
			this.cgb_dev_cap_reg_endpoint_1.PredefinedValues = new string[] {
        "Less than 1 µs",
        "1µs to less than 2 µs",
        "2µs to less than 4 µs",
        "4µs to less than 8 µs",
        "8µs to less than 16 µs",
        "16µs to less than 32 µs",
        "32µs - 64 µs",
        "More than 64 µs"};
			this.cgb_dev_cap_reg_endpoint_1.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_cap_reg_endpoint_1.TabIndex = 12;
			this.cgb_dev_cap_reg_endpoint_1.TabStop = false;
			this.cgb_dev_cap_reg_endpoint_1.Text = "Endpoint L1 Acceptable Latency (Bits 11..9)";
			// 
			// cgb_dev_cap_reg_endpoint_0
			// 
			this.cgb_dev_cap_reg_endpoint_0.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_endpoint_0.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_endpoint_0.CSCapability = this;
			this.cgb_dev_cap_reg_endpoint_0.DWOffset = 1;
			this.cgb_dev_cap_reg_endpoint_0.DWPosMask = 0x1c0L;
			this.cgb_dev_cap_reg_endpoint_0.EnabledAllowed = true;
			this.cgb_dev_cap_reg_endpoint_0.Location = new System.Drawing.Point(8, 144);
			this.cgb_dev_cap_reg_endpoint_0.Name = "cgb_dev_cap_reg_endpoint_0";
			this.cgb_dev_cap_reg_endpoint_0.PredefinedValues = new string[] {
        "Less than 64 ns",
        "64 ns to less than 128 ns",
        "128 ns to less than 256 ns",
        "256 ns to less than 512 ns",
        "512 ns to less than 1 µs",
        "1 µs to less than 2 µs",
        "2 µs - 4 µs",
        "More than 4 µs"};
			this.cgb_dev_cap_reg_endpoint_0.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_cap_reg_endpoint_0.TabIndex = 13;
			this.cgb_dev_cap_reg_endpoint_0.TabStop = false;
			this.cgb_dev_cap_reg_endpoint_0.Text = "Endpoint L0 Acceptable Latency (Bits 8..6)";
			// 
			// cgb_dev_cap_reg_extended_tag
			// 
			this.cgb_dev_cap_reg_extended_tag.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_extended_tag.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_extended_tag.CSCapability = this;
			this.cgb_dev_cap_reg_extended_tag.DWOffset = 1;
			this.cgb_dev_cap_reg_extended_tag.DWPosMask = 0x20L;
			this.cgb_dev_cap_reg_extended_tag.EnabledAllowed = true;
			this.cgb_dev_cap_reg_extended_tag.Location = new System.Drawing.Point(8, 184);
			this.cgb_dev_cap_reg_extended_tag.Name = "cgb_dev_cap_reg_extended_tag";
			this.cgb_dev_cap_reg_extended_tag.PredefinedValues = new string[] {
        "5-bit Tag field supported",
        "8-bit Tag field supported"};
			this.cgb_dev_cap_reg_extended_tag.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_cap_reg_extended_tag.TabIndex = 14;
			this.cgb_dev_cap_reg_extended_tag.TabStop = false;
			this.cgb_dev_cap_reg_extended_tag.Text = "Extended Tag Field Supported (Bit 5)";
			// 
			// cgb_dev_cap_reg_phantom
			// 
			this.cgb_dev_cap_reg_phantom.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_phantom.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_phantom.CSCapability = this;
			this.cgb_dev_cap_reg_phantom.DWOffset = 1;
			this.cgb_dev_cap_reg_phantom.DWPosMask = 0x18L;
			this.cgb_dev_cap_reg_phantom.EnabledAllowed = true;
			this.cgb_dev_cap_reg_phantom.Location = new System.Drawing.Point(8, 224);
			this.cgb_dev_cap_reg_phantom.Name = "cgb_dev_cap_reg_phantom";
			this.cgb_dev_cap_reg_phantom.PredefinedValues = new string[] {
        "No function number bits",
        "First most significant bit of function number",
        "First two most significant bits of function number",
        "All three bits of function number"};
			this.cgb_dev_cap_reg_phantom.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_cap_reg_phantom.TabIndex = 15;
			this.cgb_dev_cap_reg_phantom.TabStop = false;
			this.cgb_dev_cap_reg_phantom.Text = "Phantom Functions Supported (Bits 4..3)";
			// 
			// cgb_dev_cap_reg_payload
			// 
			this.cgb_dev_cap_reg_payload.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_payload.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_payload.CSCapability = this;
			this.cgb_dev_cap_reg_payload.DWOffset = 1;
			this.cgb_dev_cap_reg_payload.DWPosMask = 0x7L;
			this.cgb_dev_cap_reg_payload.EnabledAllowed = true;
			this.cgb_dev_cap_reg_payload.Location = new System.Drawing.Point(8, 264);
			this.cgb_dev_cap_reg_payload.Name = "cgb_dev_cap_reg_payload";
			this.cgb_dev_cap_reg_payload.PredefinedValues = new string[] {
        "128B max payload size",
        "256B max payload size",
        "512B max payload size",
        "1024B max payload size",
        "2048B max payload size",
        "4096B max payload size",
        "Reserved",
        "Reserved"};
			this.cgb_dev_cap_reg_payload.Size = new System.Drawing.Size(288, 40);
			this.cgb_dev_cap_reg_payload.TabIndex = 16;
			this.cgb_dev_cap_reg_payload.TabStop = false;
			this.cgb_dev_cap_reg_payload.Text = "Max Payload Size Supported (Bits 2..0)";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.bvgb_dev_cap_reg_bits_28_31);
			this.groupBox2.Controls.Add(this.cgb_dev_cap_reg_captured_scale);
			this.groupBox2.Controls.Add(this.vgb_dev_cap_reg_captured_value);
			this.groupBox2.Controls.Add(this.vgb_dev_cap_reg_bits_16_17);
			this.groupBox2.Location = new System.Drawing.Point(8, 240);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 312);
			this.groupBox2.TabIndex = 20;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Device Capabilities Register (Bits 31..16)";
			// 
			// bvgb_dev_cap_reg_bits_28_31
			// 
			this.bvgb_dev_cap_reg_bits_28_31.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dev_cap_reg_bits_28_31.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dev_cap_reg_bits_28_31.BitDescription = new string[] {
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.bvgb_dev_cap_reg_bits_28_31.CSCapability = this;
			this.bvgb_dev_cap_reg_bits_28_31.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.bvgb_dev_cap_reg_bits_28_31.DisplayStartBitNr = 28;
			this.bvgb_dev_cap_reg_bits_28_31.DWOffset = 1;
			this.bvgb_dev_cap_reg_bits_28_31.DWPosMask = 0xf0000000L;
			this.bvgb_dev_cap_reg_bits_28_31.EnabledAllowed = true;
			this.bvgb_dev_cap_reg_bits_28_31.Location = new System.Drawing.Point(8, 16);
			this.bvgb_dev_cap_reg_bits_28_31.Name = "bvgb_dev_cap_reg_bits_28_31";
			this.bvgb_dev_cap_reg_bits_28_31.Size = new System.Drawing.Size(280, 120);
			this.bvgb_dev_cap_reg_bits_28_31.TabIndex = 21;
			this.bvgb_dev_cap_reg_bits_28_31.TabStop = false;
			this.bvgb_dev_cap_reg_bits_28_31.Text = "Bits 31..28";
			// 
			// cgb_dev_cap_reg_captured_scale
			// 
			this.cgb_dev_cap_reg_captured_scale.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_dev_cap_reg_captured_scale.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_dev_cap_reg_captured_scale.CSCapability = this;
			this.cgb_dev_cap_reg_captured_scale.DWOffset = 1;
			this.cgb_dev_cap_reg_captured_scale.DWPosMask = 0xc000000L;
			this.cgb_dev_cap_reg_captured_scale.EnabledAllowed = true;
			this.cgb_dev_cap_reg_captured_scale.Location = new System.Drawing.Point(8, 136);
			this.cgb_dev_cap_reg_captured_scale.Name = "cgb_dev_cap_reg_captured_scale";
			this.cgb_dev_cap_reg_captured_scale.PredefinedValues = new string[] {
        "1.0x",
        "0.1x",
        "0.01x",
        "0.001x"};
			this.cgb_dev_cap_reg_captured_scale.Size = new System.Drawing.Size(280, 40);
			this.cgb_dev_cap_reg_captured_scale.TabIndex = 22;
			this.cgb_dev_cap_reg_captured_scale.TabStop = false;
			this.cgb_dev_cap_reg_captured_scale.Text = "Captured Slot Power Limit Scale (Bit 26)";
			// 
			// vgb_dev_cap_reg_captured_value
			// 
			this.vgb_dev_cap_reg_captured_value.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dev_cap_reg_captured_value.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dev_cap_reg_captured_value.CSCapability = this;
			this.vgb_dev_cap_reg_captured_value.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_dev_cap_reg_captured_value.DWOffset = 1;
			this.vgb_dev_cap_reg_captured_value.DWPosMask = 0x3fc0000L;
			this.vgb_dev_cap_reg_captured_value.EnabledAllowed = true;
			this.vgb_dev_cap_reg_captured_value.Location = new System.Drawing.Point(8, 176);
			this.vgb_dev_cap_reg_captured_value.Name = "vgb_dev_cap_reg_captured_value";
			this.vgb_dev_cap_reg_captured_value.Size = new System.Drawing.Size(280, 40);
			this.vgb_dev_cap_reg_captured_value.TabIndex = 23;
			this.vgb_dev_cap_reg_captured_value.TabStop = false;
			this.vgb_dev_cap_reg_captured_value.Text = "Captured SlotPowerLimit Value (Bits 25..18)";
			// 
			// vgb_dev_cap_reg_bits_16_17
			// 
			this.vgb_dev_cap_reg_bits_16_17.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dev_cap_reg_bits_16_17.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dev_cap_reg_bits_16_17.CSCapability = this;
			this.vgb_dev_cap_reg_bits_16_17.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_dev_cap_reg_bits_16_17.DWOffset = 1;
			this.vgb_dev_cap_reg_bits_16_17.DWPosMask = 0x30000L;
			this.vgb_dev_cap_reg_bits_16_17.EnabledAllowed = true;
			this.vgb_dev_cap_reg_bits_16_17.Location = new System.Drawing.Point(8, 216);
			this.vgb_dev_cap_reg_bits_16_17.Name = "vgb_dev_cap_reg_bits_16_17";
			this.vgb_dev_cap_reg_bits_16_17.Size = new System.Drawing.Size(280, 40);
			this.vgb_dev_cap_reg_bits_16_17.TabIndex = 24;
			this.vgb_dev_cap_reg_bits_16_17.TabStop = false;
			this.vgb_dev_cap_reg_bits_16_17.Text = "Reserved (Bits 17..16)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(608, 248);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 13);
			this.label3.TabIndex = 122;
			this.label3.Text = "04h";
			// 
			// vgb_cap_id
			// 
			this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_id.CSCapability = this;
			this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.Bin;
			this.vgb_cap_id.DWOffset = 0;
			this.vgb_cap_id.DWPosMask = 0xffL;
			this.vgb_cap_id.Enabled = false;
			this.vgb_cap_id.EnabledAllowed = false;
			this.vgb_cap_id.Location = new System.Drawing.Point(448, 16);
			this.vgb_cap_id.Name = "vgb_cap_id";
			this.vgb_cap_id.Size = new System.Drawing.Size(160, 224);
			this.vgb_cap_id.TabIndex = 121;
			this.vgb_cap_id.TabStop = false;
			this.vgb_cap_id.Text = "Capability ID";
			// 
			// vgb_next_ptr
			// 
			this.vgb_next_ptr.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_next_ptr.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_next_ptr.CSCapability = this;
			this.vgb_next_ptr.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.Bin;
			this.vgb_next_ptr.DWOffset = 0;
			this.vgb_next_ptr.DWPosMask = 0xff00L;
			this.vgb_next_ptr.Enabled = false;
			this.vgb_next_ptr.EnabledAllowed = false;
			this.vgb_next_ptr.Location = new System.Drawing.Point(304, 16);
			this.vgb_next_ptr.Name = "vgb_next_ptr";
			this.vgb_next_ptr.Size = new System.Drawing.Size(144, 224);
			this.vgb_next_ptr.TabIndex = 120;
			this.vgb_next_ptr.TabStop = false;
			this.vgb_next_ptr.Text = "Next PTR";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.vgb_cap_reg_cap_version);
			this.groupBox1.Controls.Add(this.vgb_cap_reg_slot_impl);
			this.groupBox1.Controls.Add(this.vgb_cap_reg_resvd);
			this.groupBox1.Controls.Add(this.cgb_cap_reg_device_type);
			this.groupBox1.Controls.Add(this.vgb_cap_reg_int_mess_number);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 224);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "PCI Express Capabilities Register";
			// 
			// vgb_cap_reg_cap_version
			// 
			this.vgb_cap_reg_cap_version.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_reg_cap_version.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_reg_cap_version.CSCapability = this;
			this.vgb_cap_reg_cap_version.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_cap_reg_cap_version.DWOffset = 0;
			this.vgb_cap_reg_cap_version.DWPosMask = 0xf0000L;
			this.vgb_cap_reg_cap_version.EnabledAllowed = true;
			this.vgb_cap_reg_cap_version.Location = new System.Drawing.Point(8, 176);
			this.vgb_cap_reg_cap_version.Name = "vgb_cap_reg_cap_version";
			this.vgb_cap_reg_cap_version.Size = new System.Drawing.Size(280, 40);
			this.vgb_cap_reg_cap_version.TabIndex = 5;
			this.vgb_cap_reg_cap_version.TabStop = false;
			this.vgb_cap_reg_cap_version.Text = "Capability Version (Bits 3..0)";
			// 
			// vgb_cap_reg_slot_impl
			// 
			this.vgb_cap_reg_slot_impl.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_reg_slot_impl.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_reg_slot_impl.CSCapability = this;
			this.vgb_cap_reg_slot_impl.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_cap_reg_slot_impl.DWOffset = 0;
			this.vgb_cap_reg_slot_impl.DWPosMask = 0x1000000L;
			this.vgb_cap_reg_slot_impl.EnabledAllowed = true;
			this.vgb_cap_reg_slot_impl.Location = new System.Drawing.Point(8, 96);
			this.vgb_cap_reg_slot_impl.Name = "vgb_cap_reg_slot_impl";
			this.vgb_cap_reg_slot_impl.Size = new System.Drawing.Size(280, 40);
			this.vgb_cap_reg_slot_impl.TabIndex = 3;
			this.vgb_cap_reg_slot_impl.TabStop = false;
			this.vgb_cap_reg_slot_impl.Text = "Slot Implemented (Bit 8)";
			// 
			// vgb_cap_reg_resvd
			// 
			this.vgb_cap_reg_resvd.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_reg_resvd.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_reg_resvd.CSCapability = this;
			this.vgb_cap_reg_resvd.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_cap_reg_resvd.DWOffset = 0;
			this.vgb_cap_reg_resvd.DWPosMask = 0xc0000000L;
			this.vgb_cap_reg_resvd.EnabledAllowed = true;
			this.vgb_cap_reg_resvd.Location = new System.Drawing.Point(8, 16);
			this.vgb_cap_reg_resvd.Name = "vgb_cap_reg_resvd";
			this.vgb_cap_reg_resvd.Size = new System.Drawing.Size(280, 40);
			this.vgb_cap_reg_resvd.TabIndex = 1;
			this.vgb_cap_reg_resvd.TabStop = false;
			this.vgb_cap_reg_resvd.Text = "Reserved (Bits 15..14)";
			// 
			// cgb_cap_reg_device_type
			// 
			this.cgb_cap_reg_device_type.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_cap_reg_device_type.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_cap_reg_device_type.CSCapability = this;
			this.cgb_cap_reg_device_type.DWOffset = 0;
			this.cgb_cap_reg_device_type.DWPosMask = 0xf00000L;
			this.cgb_cap_reg_device_type.EnabledAllowed = true;
			this.cgb_cap_reg_device_type.Location = new System.Drawing.Point(8, 136);
			this.cgb_cap_reg_device_type.Name = "cgb_cap_reg_device_type";
			this.cgb_cap_reg_device_type.PredefinedValues = new string[] {
        "PCI Express Endpoint device",
        "Legacy PCI Express Endpoint device",
        "Reserved",
        "Reserved",
        "Root port of PCI Express Root Complex",
        "Upstream Port of PCI Express Switch",
        "Downstream Port of PCI Express Switch",
        "PCI Express-to-PCI/PCI-X Bridge",
        "PCI/PCI-X to PCI Express Bridge",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved"};
			this.cgb_cap_reg_device_type.Size = new System.Drawing.Size(280, 40);
			this.cgb_cap_reg_device_type.TabIndex = 4;
			this.cgb_cap_reg_device_type.TabStop = false;
			this.cgb_cap_reg_device_type.Text = "Device/Port Type (Bits 7..4)";
			// 
			// vgb_cap_reg_int_mess_number
			// 
			this.vgb_cap_reg_int_mess_number.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_reg_int_mess_number.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_reg_int_mess_number.CSCapability = this;
			this.vgb_cap_reg_int_mess_number.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_cap_reg_int_mess_number.DWOffset = 0;
			this.vgb_cap_reg_int_mess_number.DWPosMask = 0x3e000000L;
			this.vgb_cap_reg_int_mess_number.EnabledAllowed = true;
			this.vgb_cap_reg_int_mess_number.Location = new System.Drawing.Point(8, 56);
			this.vgb_cap_reg_int_mess_number.Name = "vgb_cap_reg_int_mess_number";
			this.vgb_cap_reg_int_mess_number.Size = new System.Drawing.Size(280, 40);
			this.vgb_cap_reg_int_mess_number.TabIndex = 2;
			this.vgb_cap_reg_int_mess_number.TabStop = false;
			this.vgb_cap_reg_int_mess_number.Text = "Interrupt Message Number (Bits 13..9)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(608, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 111;
			this.label2.Text = "00h";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(608, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 110;
			this.label1.Text = "Byte Offset";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(608, 2192);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 13);
			this.label10.TabIndex = 138;
			this.label10.Text = "20h";
			// 
			// PCIExpressCapabilityControl
			// 
			this.Controls.Add(this.p_back);
			this.Name = "PCIExpressCapabilityControl";
			this.Size = new System.Drawing.Size(728, 2392);
			this.p_back.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Set after the first deferred InitializeComponent, so later updateDisplay calls reuse the
		/// same controls instead of building a second set.
		/// </summary>
		private bool initialized = false;
		public override void updateDisplay()
		{
			// this is just done if not as designer window is open to avoid errors
			if(!DesignMode && !initialized)
			{
				InitializeComponent();
				initialized = true;
			}
			// Any exception from a field's updateValue is caught and dropped. Fields after the
			// failing one keep their earlier contents, and nothing is reported.
			try
			{
				// Layout is suspended while dozens of fields change, so the panel lays out once in
				// ResumeLayout(true) rather than after each update.
				this.SuspendLayout();

				// Each field control refreshes through its own updateValue. A control added in
				// InitializeComponent needs its own call here, or its contents are never
				// refreshed.
				this.vgb_cap_id.updateValue();
				this.vgb_next_ptr.updateValue();
				this.vgb_cap_reg_resvd.updateValue();
				this.vgb_cap_reg_int_mess_number.updateValue();
				this.vgb_cap_reg_slot_impl.updateValue();
				this.cgb_cap_reg_device_type.updateValue();
				this.vgb_cap_reg_cap_version.updateValue();
				this.cgb_dev_cap_reg_payload.updateValue();
				this.cgb_dev_cap_reg_phantom.updateValue();
				this.cgb_dev_cap_reg_extended_tag.updateValue();
				this.cgb_dev_cap_reg_endpoint_0.updateValue();
				this.cgb_dev_cap_reg_endpoint_1.updateValue();
				this.cgb_dev_cap_reg_bits_12_15.updateValue();
				this.vgb_dev_cap_reg_bits_16_17.updateValue();
				this.vgb_dev_cap_reg_captured_value.updateValue();
				this.cgb_dev_cap_reg_captured_scale.updateValue();
				this.bvgb_dev_cap_reg_bits_28_31.updateValue();
				this.bvgb_dev_contrl_reg_bits_0_4.updateValue();
				this.cgb_dev_contrl_reg_max_payload_size.updateValue();
				this.bvgb_dev_contrl_reg_bits_8_11.updateValue();
				this.cgb_dev_contrl_reg_max_read_request.updateValue();
				this.vgb_dev_contrl_reg_bit_15.updateValue();
				this.bvgb_dev_status_reg_bits_0_5.updateValue();
				this.vgb_dev_status_reg_reserved.updateValue();
				// Word 3 (link capabilities) fields follow, in the same word-by-word order as the
				// groups on the panel.
				this.cgb_link_cap_reg_link_speed.updateValue();
				this.cgb_link_cap_reg_link_width.updateValue();
				this.cgb_link_cap_reg_active.updateValue();
				this.cgb_link_cap_reg_L0s.updateValue();
				this.cgb_link_cap_reg_l1.updateValue();
				this.vgb_link_cap_reg_reserved.updateValue();
				this.vgb_link_cap_reg_port.updateValue();
				this.cgb_link_contrl_reg_active.updateValue();
				this.bvgb_link_contrl_reg_bits_2_7.updateValue();
				this.vgb_link_contrl_reg__bits_8_15.updateValue();
				this.cgb_link_status_reg_link_speed.updateValue();
				this.cgb_link_status_reg_link_width.updateValue();
				this.bvgb_link_status_reg_bits_10_12.updateValue();
				this.vgb_link_status_reg_bits_13_15.updateValue();
				this.bvgb_slot_cap_reg_bits_0_6.updateValue();
				this.vgb_slot_cap_reg_value.updateValue();
				this.cgb_slot_cap_reg_scale.updateValue();
				this.vgb_slot_cap_reg_reserved.updateValue();
				this.vgb_slot_cap_reg_phyical_number.updateValue();
				this.bvgb_slot_contrl_reg_bits_0_5.updateValue();
				this.cgb_slot_contrl_reg_attention_indicator.updateValue();
				this.cgb_slot_contrl_reg_power_indicator.updateValue();
				this.cgb_slot_contrl_reg_power_controller.updateValue();
				this.vgb_slot_contrl_reg_reserved.updateValue();
				this.bvgb_slot_status_reg_bits_0_4.updateValue();
				this.cgb_slot_status_reg_mrl.updateValue();
				this.cgb_slot_status_reg_presence.updateValue();
				this.vgb_slot_status_reg_reserved.updateValue();
				this.bvgb_root_contrl_reg_bits_0_3.updateValue();
				this.vgb_root_contrl_reg_reserved.updateValue();
				// The reserved upper half of word 7 is refreshed together with the root control
				// fields that share its word.
				this.vgb_reserved.updateValue();
				this.vgb_root_status_reg_pme.updateValue();
				this.bvgb_root_status_reg_bits_16_17.updateValue();
				this.vgb_root_status_reg_reserved.updateValue();

				// Passing true forces an immediate layout of the whole panel with the new values.
				this.ResumeLayout(true);
			}
			catch( System.Exception )
			{
			}
		}
	}
}
