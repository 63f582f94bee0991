/*
 * Shows the PCI Express Advanced Error extended capability as a scrolling panel of value and bit
 * boxes. Each box is tied back to this control through CSCapability and picks out bits of one
 * DWORD by DWOffset and DWPosMask. The constructor sets only the base-class identity fields.
 * Outside the designer, the child controls are built on the first updateDisplay call, which the
 * initialized flag guards. Each updateDisplay call then has every box refresh its value.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms; 
	
	using Agilent.BRARENIA.ALDEREL.Components;
	
	/// <summary>
	/// @brief GUI control for locate and display AER Capability inside config space
	/// </summary>
	public class ENHANCEDAdvancedErrorCapabilityControl : ConfigSpaceCapability {
		
		/// <summary>
		/// Scrolling host for all boxes and offset labels. Its height of 1304 exceeds what most
		/// views show, so AutoScroll is what keeps the lower registers reachable.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The header DWORD is split over three read-only boxes by mask: cap_id uses 65535
		/// (0x0000FFFF, bits 15..0), cap_version uses 983040 (0x000F0000, bits 19..16), and
		/// next_cap uses 4293918720 (0xFFF00000, bits 31..20).
		/// </summary>
		private CSValueGroupBox vgb_cap_id;
		private CSValueGroupBox vgb_cap_version;
		private CSValueGroupBox vgb_next_cap;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Bit boxes for DWORDs 1 to 5 use mask 4294967295 (all 32 bits), and BitDescription names
		/// each bit from bit 0 upward.
		/// </summary>
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw1_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw2_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw3_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw4_1;
		private System.Windows.Forms.Label label4;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw5_1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw6_1;
		/// <summary>
		/// Shares DWORD 6 with bvgb_dw6_1. Mask 31 (bits 4..0) is shown in decimal here, and the
		/// bit box covers 0xFFFFFFE0 (bits 31..5) with DisplayStartBitNr 5.
		/// </summary>
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw6_2;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox1;
		private System.Windows.Forms.Label label8;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw7_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw8_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw9_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw10_1;
		private System.Windows.Forms.Label label10;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw11_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw11_2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw12_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw12_2;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox bvgb_dw12_3;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox2;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox3;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox4;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox groupBox5;
		private System.Windows.Forms.Label label15;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw13_1;
		private Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox vgb_dw13_2;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set once InitializeComponent has run at runtime, so repeated updateDisplay calls do not
		/// rebuild and re-add the controls.
		/// </summary>
		bool initialized = false;

		/// <summary>
		/// Constructor for the AER capability GUI
		/// </summary>
		/// <param name="master">link back to master gui control</param>
		public ENHANCEDAdvancedErrorCapabilityControl(ConfigSpaceMaster master) : base( master ) {
			// In the designer, the controls are built at once so they can be laid out. At runtime,
			// building waits until updateDisplay, so a capability that is never shown creates no
			// child controls.
			if( this.DesignMode ) {
				InitializeComponent();
			}
			// Runs in both modes, so the base-class identity fields are set before any display
			// call.
			initOwn();
		}

		private void initOwn() {
			
			_base_address_movable = true;
			_type = TYPES.PCI_EXPRESS_CFG_CAPABILITY;
			_capability_type  = CAPABILITY_TYPES.PCI_POWER_MANAGEMENT;
			// 7*8 = 56 = 0x38, which matches the layout: the last register sits at byte offset
			// 34h, and the boxes span DWOffset 0 through 13 (14 DWORDs).
			_size = 7*8;
			_name = "PCIE Advanced Error";
		}

		/// <summary>
		/// Cleanup Resources
		/// </summary>
		/// <param name="disposing">true if releasing managed resources</param>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox5 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_dw13_2 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_dw13_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.groupBox4 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dw6_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.vgb_dw6_2 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.groupBox3 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dw11_2 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.vgb_dw11_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.groupBox2 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_dw12_3 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.vgb_dw12_2 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_dw12_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.groupBox1 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_dw10_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_dw9_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_dw8_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_dw7_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.bvgb_dw4_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.bvgb_dw3_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.bvgb_dw2_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.bvgb_dw1_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.vgb_next_cap = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_cap_version = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.bvgb_dw5_1 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.groupBox5);
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.bvgb_dw4_1);
			this.panel1.Controls.Add(this.bvgb_dw3_1);
			this.panel1.Controls.Add(this.bvgb_dw2_1);
			this.panel1.Controls.Add(this.bvgb_dw1_1);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.vgb_next_cap);
			this.panel1.Controls.Add(this.vgb_cap_version);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.vgb_cap_id);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.bvgb_dw5_1);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(728, 1304);
			this.panel1.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.vgb_dw13_2);
			this.groupBox5.Controls.Add(this.vgb_dw13_1);
			this.groupBox5.Location = new System.Drawing.Point(8, 1232);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(600, 64);
			this.groupBox5.TabIndex = 40;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Error Source Identification Register";
			// 
			// vgb_dw13_2
			// 
			this.vgb_dw13_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw13_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw13_2.CSCapability = this;
			this.vgb_dw13_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw13_2.DWOffset = 13;
			this.vgb_dw13_2.DWPosMask = 65535;
			this.vgb_dw13_2.EnabledAllowed = true;
			this.vgb_dw13_2.Location = new System.Drawing.Point(304, 16);
			this.vgb_dw13_2.Name = "vgb_dw13_2";
			this.vgb_dw13_2.Size = new System.Drawing.Size(288, 40);
			this.vgb_dw13_2.TabIndex = 41;
			this.vgb_dw13_2.TabStop = false;
			this.vgb_dw13_2.Text = "Correctable Error Source Identification Register";
			// 
			// vgb_dw13_1
			// 
			this.vgb_dw13_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw13_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw13_1.CSCapability = this;
			this.vgb_dw13_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw13_1.DWOffset = 13;
			this.vgb_dw13_1.DWPosMask = 4294901760;
			this.vgb_dw13_1.EnabledAllowed = true;
			this.vgb_dw13_1.Location = new System.Drawing.Point(8, 16);
			this.vgb_dw13_1.Name = "vgb_dw13_1";
			this.vgb_dw13_1.Size = new System.Drawing.Size(296, 40);
			this.vgb_dw13_1.TabIndex = 42;
			this.vgb_dw13_1.TabStop = false;
			this.vgb_dw13_1.Text = "Error Source Identification Register";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.bvgb_dw6_1);
			this.groupBox4.Controls.Add(this.vgb_dw6_2);
			this.groupBox4.Location = new System.Drawing.Point(8, 656);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(600, 120);
			this.groupBox4.TabIndex = 140;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Advanced Error Capabilities and Control Register";
			// 
			// bvgb_dw6_1
			// 
			this.bvgb_dw6_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw6_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw6_1.BitDescription = new string[] {
        "ECRC Generation Capable",
        "ECRC Generation Enable",
        "ECRC Check Capable",
        "ECRC Check Enable",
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
			this.bvgb_dw6_1.CSCapability = this;
			this.bvgb_dw6_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw6_1.DisplayStartBitNr = 5;
			this.bvgb_dw6_1.DWOffset = 6;
			this.bvgb_dw6_1.DWPosMask = 4294967264;
			this.bvgb_dw6_1.EnabledAllowed = true;
			this.bvgb_dw6_1.Location = new System.Drawing.Point(8, 16);
			this.bvgb_dw6_1.Name = "bvgb_dw6_1";
			this.bvgb_dw6_1.Size = new System.Drawing.Size(448, 96);
			this.bvgb_dw6_1.TabIndex = 7;
			this.bvgb_dw6_1.TabStop = false;
			this.bvgb_dw6_1.Text = "Bits 31..5";
			// 
			// vgb_dw6_2
			// 
			this.vgb_dw6_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw6_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw6_2.CSCapability = this;
			this.vgb_dw6_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_dw6_2.DWOffset = 6;
			this.vgb_dw6_2.DWPosMask = 31;
			this.vgb_dw6_2.EnabledAllowed = true;
			this.vgb_dw6_2.Location = new System.Drawing.Point(456, 16);
			this.vgb_dw6_2.Name = "vgb_dw6_2";
			this.vgb_dw6_2.Size = new System.Drawing.Size(136, 96);
			this.vgb_dw6_2.TabIndex = 6;
			this.vgb_dw6_2.TabStop = false;
			this.vgb_dw6_2.Text = "First Error Pointer";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.bvgb_dw11_2);
			this.groupBox3.Controls.Add(this.vgb_dw11_1);
			this.groupBox3.Location = new System.Drawing.Point(8, 960);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(600, 128);
			this.groupBox3.TabIndex = 20;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Root Error Command Register";
			// 
			// bvgb_dw11_2
			// 
			this.bvgb_dw11_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw11_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw11_2.BitDescription = new string[] {
        "Correctable Error Reporting Enable",
        "Non-Fatal Error Reporting Enable",
        "Fatal Error Reporting Enable"};
			this.bvgb_dw11_2.CSCapability = this;
			this.bvgb_dw11_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw11_2.DWOffset = 11;
			this.bvgb_dw11_2.DWPosMask = 7;
			this.bvgb_dw11_2.EnabledAllowed = true;
			this.bvgb_dw11_2.Location = new System.Drawing.Point(368, 16);
			this.bvgb_dw11_2.Name = "bvgb_dw11_2";
			this.bvgb_dw11_2.Size = new System.Drawing.Size(224, 104);
			this.bvgb_dw11_2.TabIndex = 21;
			this.bvgb_dw11_2.TabStop = false;
			this.bvgb_dw11_2.Text = "Bits 2..0";
			// 
			// vgb_dw11_1
			// 
			this.vgb_dw11_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw11_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw11_1.CSCapability = this;
			this.vgb_dw11_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw11_1.DWOffset = 11;
			this.vgb_dw11_1.DWPosMask = 4294967288;
			this.vgb_dw11_1.EnabledAllowed = true;
			this.vgb_dw11_1.Location = new System.Drawing.Point(8, 16);
			this.vgb_dw11_1.Name = "vgb_dw11_1";
			this.vgb_dw11_1.Size = new System.Drawing.Size(360, 104);
			this.vgb_dw11_1.TabIndex = 22;
			this.vgb_dw11_1.TabStop = false;
			this.vgb_dw11_1.Text = "Reserved (Bits 31..3)";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.bvgb_dw12_3);
			this.groupBox2.Controls.Add(this.vgb_dw12_2);
			this.groupBox2.Controls.Add(this.vgb_dw12_1);
			this.groupBox2.Location = new System.Drawing.Point(8, 1088);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(600, 144);
			this.groupBox2.TabIndex = 30;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Root Error Status Register";
			// 
			// bvgb_dw12_3
			// 
			this.bvgb_dw12_3.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw12_3.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw12_3.BitDescription = new string[] {
        "First Corr. Error Detected",
        "Next Corr. Error Detected",
        "First Uncorr. Error Detected",
        "Next Uncorr. Error Detected"};
			this.bvgb_dw12_3.CSCapability = this;
			this.bvgb_dw12_3.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw12_3.DWOffset = 12;
			this.bvgb_dw12_3.DWPosMask = 15;
			this.bvgb_dw12_3.EnabledAllowed = true;
			this.bvgb_dw12_3.Location = new System.Drawing.Point(368, 16);
			this.bvgb_dw12_3.Name = "bvgb_dw12_3";
			this.bvgb_dw12_3.Size = new System.Drawing.Size(224, 120);
			this.bvgb_dw12_3.TabIndex = 31;
			this.bvgb_dw12_3.TabStop = false;
			this.bvgb_dw12_3.Text = "Bits 3..0";
			// 
			// vgb_dw12_2
			// 
			this.vgb_dw12_2.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw12_2.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw12_2.CSCapability = this;
			this.vgb_dw12_2.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw12_2.DWOffset = 12;
			this.vgb_dw12_2.DWPosMask = 134217712;
			this.vgb_dw12_2.EnabledAllowed = true;
			this.vgb_dw12_2.Location = new System.Drawing.Point(120, 16);
			this.vgb_dw12_2.Name = "vgb_dw12_2";
			this.vgb_dw12_2.Size = new System.Drawing.Size(248, 120);
			this.vgb_dw12_2.TabIndex = 32;
			this.vgb_dw12_2.TabStop = false;
			this.vgb_dw12_2.Text = "Reserved (Bits 26..4)";
			// 
			// vgb_dw12_1
			// 
			this.vgb_dw12_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw12_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw12_1.CSCapability = this;
			this.vgb_dw12_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_dw12_1.DWOffset = 12;
			this.vgb_dw12_1.DWPosMask = 4160749568;
			this.vgb_dw12_1.EnabledAllowed = true;
			this.vgb_dw12_1.Location = new System.Drawing.Point(8, 16);
			this.vgb_dw12_1.Name = "vgb_dw12_1";
			this.vgb_dw12_1.Size = new System.Drawing.Size(112, 120);
			this.vgb_dw12_1.TabIndex = 33;
			this.vgb_dw12_1.TabStop = false;
			this.vgb_dw12_1.Text = "MSI (Bits 31..27)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.vgb_dw10_1);
			this.groupBox1.Controls.Add(this.vgb_dw9_1);
			this.groupBox1.Controls.Add(this.vgb_dw8_1);
			this.groupBox1.Controls.Add(this.vgb_dw7_1);
			this.groupBox1.Location = new System.Drawing.Point(8, 776);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(600, 184);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Header Log Register";
			// 
			// vgb_dw10_1
			// 
			this.vgb_dw10_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw10_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw10_1.CSCapability = this;
			this.vgb_dw10_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw10_1.DWOffset = 10;
			this.vgb_dw10_1.DWPosMask = 4294967295;
			this.vgb_dw10_1.EnabledAllowed = true;
			this.vgb_dw10_1.Location = new System.Drawing.Point(8, 136);
			this.vgb_dw10_1.Name = "vgb_dw10_1";
			this.vgb_dw10_1.Size = new System.Drawing.Size(584, 40);
			this.vgb_dw10_1.TabIndex = 14;
			this.vgb_dw10_1.TabStop = false;
			this.vgb_dw10_1.Text = "Header Log Register (4th DW)";
			// 
			// vgb_dw9_1
			// 
			this.vgb_dw9_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw9_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw9_1.CSCapability = this;
			this.vgb_dw9_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw9_1.DWOffset = 9;
			this.vgb_dw9_1.DWPosMask = 4294967295;
			this.vgb_dw9_1.EnabledAllowed = true;
			this.vgb_dw9_1.Location = new System.Drawing.Point(8, 96);
			this.vgb_dw9_1.Name = "vgb_dw9_1";
			this.vgb_dw9_1.Size = new System.Drawing.Size(584, 40);
			this.vgb_dw9_1.TabIndex = 13;
			this.vgb_dw9_1.TabStop = false;
			this.vgb_dw9_1.Text = "Header Log Register (3rd DW)";
			// 
			// vgb_dw8_1
			// 
			this.vgb_dw8_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw8_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw8_1.CSCapability = this;
			this.vgb_dw8_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw8_1.DWOffset = 8;
			this.vgb_dw8_1.DWPosMask = 4294967295;
			this.vgb_dw8_1.EnabledAllowed = true;
			this.vgb_dw8_1.Location = new System.Drawing.Point(8, 56);
			this.vgb_dw8_1.Name = "vgb_dw8_1";
			this.vgb_dw8_1.Size = new System.Drawing.Size(584, 40);
			this.vgb_dw8_1.TabIndex = 12;
			this.vgb_dw8_1.TabStop = false;
			this.vgb_dw8_1.Text = "Header Log Register (2nd DW)";
			// 
			// vgb_dw7_1
			// 
			this.vgb_dw7_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_dw7_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_dw7_1.CSCapability = this;
			this.vgb_dw7_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_dw7_1.DWOffset = 7;
			this.vgb_dw7_1.DWPosMask = 4294967295;
			this.vgb_dw7_1.EnabledAllowed = true;
			this.vgb_dw7_1.Location = new System.Drawing.Point(8, 16);
			this.vgb_dw7_1.Name = "vgb_dw7_1";
			this.vgb_dw7_1.Size = new System.Drawing.Size(584, 40);
			this.vgb_dw7_1.TabIndex = 11;
			this.vgb_dw7_1.TabStop = false;
			this.vgb_dw7_1.Text = "Header Log Register (1st DW)";
			// 
			// bvgb_dw4_1
			// 
			this.bvgb_dw4_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw4_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw4_1.BitDescription = new string[] {
        "Receiver Error Status",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Bad TLP Status",
        "Bad DLLP Status",
        "REPLAY_NUM Rollover Status",
        "Reserved",
        "Reserved",
        "Reserved",
        "Replay Timer Timeout Status",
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
			this.bvgb_dw4_1.CSCapability = this;
			this.bvgb_dw4_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw4_1.DWOffset = 4;
			this.bvgb_dw4_1.DWPosMask = 4294967295;
			this.bvgb_dw4_1.EnabledAllowed = true;
			this.bvgb_dw4_1.Location = new System.Drawing.Point(8, 416);
			this.bvgb_dw4_1.Name = "bvgb_dw4_1";
			this.bvgb_dw4_1.Size = new System.Drawing.Size(600, 120);
			this.bvgb_dw4_1.TabIndex = 4;
			this.bvgb_dw4_1.TabStop = false;
			this.bvgb_dw4_1.Text = "Correctable Error Status Register";
			// 
			// bvgb_dw3_1
			// 
			this.bvgb_dw3_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw3_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw3_1.BitDescription = new string[] {
        "Training Error Severity",
        "Reserved",
        "Reserved",
        "Reserved",
        "Data Link Protocol Error Severity",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Poisoned TLP Severity",
        "Flow Control Protocol Error Severity",
        "Completion Timeout Severity",
        "Completer Abort Severity",
        "Unexpected Completion Severity",
        "Received Overflow Severity",
        "Malformed TLP Severity",
        "ECRC Error Severity",
        "Unsupported Request Error Severity",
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
			this.bvgb_dw3_1.CSCapability = this;
			this.bvgb_dw3_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw3_1.DWOffset = 3;
			this.bvgb_dw3_1.DWPosMask = 4294967295;
			this.bvgb_dw3_1.EnabledAllowed = true;
			this.bvgb_dw3_1.Location = new System.Drawing.Point(8, 296);
			this.bvgb_dw3_1.Name = "bvgb_dw3_1";
			this.bvgb_dw3_1.Size = new System.Drawing.Size(600, 120);
			this.bvgb_dw3_1.TabIndex = 3;
			this.bvgb_dw3_1.TabStop = false;
			this.bvgb_dw3_1.Text = "Uncorrectable Error Severity";
			// 
			// bvgb_dw2_1
			// 
			this.bvgb_dw2_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw2_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw2_1.BitDescription = new string[] {
        "Training Error Mask",
        "Reserved",
        "Reserved",
        "Reserved",
        "Data Link Protocol Error Mask",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Poisoned TLP Mask",
        "Flow Control Protocol Error Mask",
        "Completion Timeout Mask",
        "Completer Abort Mask",
        "Unexpected Completion Mask",
        "Received Overflow Mask",
        "Malformed TLP Mask",
        "ECRC Error Mask",
        "Unsupported Request Error Mask",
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
			this.bvgb_dw2_1.CSCapability = this;
			this.bvgb_dw2_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw2_1.DWOffset = 2;
			this.bvgb_dw2_1.DWPosMask = 4294967295;
			this.bvgb_dw2_1.EnabledAllowed = true;
			this.bvgb_dw2_1.Location = new System.Drawing.Point(8, 176);
			this.bvgb_dw2_1.Name = "bvgb_dw2_1";
			this.bvgb_dw2_1.Size = new System.Drawing.Size(600, 120);
			this.bvgb_dw2_1.TabIndex = 2;
			this.bvgb_dw2_1.TabStop = false;
			this.bvgb_dw2_1.Text = "Uncorrectable Error Mask Register";
			// 
			// bvgb_dw1_1
			// 
			this.bvgb_dw1_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw1_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw1_1.BitDescription = new string[] {
        "Training Error Status",
        "Reserved",
        "Reserved",
        "Reserved",
        "Data Link Protocol Error Status",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Poisoned TLP Status",
        "Flow Control Protocol Error Status",
        "Completion Timeout Status",
        "Completer Abort Status",
        "Unexpected Completion Status",
        "Received Overflow Status",
        "Malformed TLP Status",
        "ECRC Error Status",
        "Unsupported Request Error Status",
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
			this.bvgb_dw1_1.CSCapability = this;
			this.bvgb_dw1_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw1_1.DWOffset = 1;
			this.bvgb_dw1_1.DWPosMask = 4294967295;
			this.bvgb_dw1_1.EnabledAllowed = true;
			this.bvgb_dw1_1.Location = new System.Drawing.Point(8, 56);
			this.bvgb_dw1_1.Name = "bvgb_dw1_1";
			this.bvgb_dw1_1.Size = new System.Drawing.Size(600, 120);
			this.bvgb_dw1_1.TabIndex = 1;
			this.bvgb_dw1_1.TabStop = false;
			this.bvgb_dw1_1.Text = "Uncorrectable Error Status Register";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(608, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(23, 16);
			this.label9.TabIndex = 125;
			this.label9.Text = "04h";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(608, 184);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(23, 16);
			this.label6.TabIndex = 122;
			this.label6.Text = "08h";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(608, 304);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 16);
			this.label3.TabIndex = 119;
			this.label3.Text = "0Ch";
			// 
			// vgb_next_cap
			// 
			this.vgb_next_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_next_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_next_cap.CSCapability = this;
			this.vgb_next_cap.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_next_cap.DWOffset = 0;
			this.vgb_next_cap.DWPosMask = 4293918720;
			this.vgb_next_cap.Enabled = false;
			this.vgb_next_cap.EnabledAllowed = false;
			this.vgb_next_cap.Location = new System.Drawing.Point(8, 16);
			this.vgb_next_cap.Name = "vgb_next_cap";
			this.vgb_next_cap.Size = new System.Drawing.Size(200, 40);
			this.vgb_next_cap.TabIndex = 118;
			this.vgb_next_cap.TabStop = false;
			this.vgb_next_cap.Text = "Next Capability Offset";
			// 
			// vgb_cap_version
			// 
			this.vgb_cap_version.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_version.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_version.CSCapability = this;
			this.vgb_cap_version.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_cap_version.DWOffset = 0;
			this.vgb_cap_version.DWPosMask = 983040;
			this.vgb_cap_version.Enabled = false;
			this.vgb_cap_version.EnabledAllowed = false;
			this.vgb_cap_version.Location = new System.Drawing.Point(208, 16);
			this.vgb_cap_version.Name = "vgb_cap_version";
			this.vgb_cap_version.Size = new System.Drawing.Size(96, 40);
			this.vgb_cap_version.TabIndex = 117;
			this.vgb_cap_version.TabStop = false;
			this.vgb_cap_version.Text = "Cap Version";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(608, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 16);
			this.label2.TabIndex = 116;
			this.label2.Text = "00h";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(608, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.TabIndex = 115;
			this.label1.Text = "Byte Offset";
			// 
			// vgb_cap_id
			// 
			this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_id.CSCapability = this;
			this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_cap_id.DWOffset = 0;
			this.vgb_cap_id.DWPosMask = 65535;
			this.vgb_cap_id.Enabled = false;
			this.vgb_cap_id.EnabledAllowed = false;
			this.vgb_cap_id.Location = new System.Drawing.Point(304, 16);
			this.vgb_cap_id.Name = "vgb_cap_id";
			this.vgb_cap_id.Size = new System.Drawing.Size(304, 40);
			this.vgb_cap_id.TabIndex = 114;
			this.vgb_cap_id.TabStop = false;
			this.vgb_cap_id.Text = "PCI Express Extended Capability ID";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(608, 424);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 16);
			this.label4.TabIndex = 119;
			this.label4.Text = "10h";
			// 
			// bvgb_dw5_1
			// 
			this.bvgb_dw5_1.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_dw5_1.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_dw5_1.BitDescription = new string[] {
        "Receiver Error Mask",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Reserved",
        "Bad TLP Mask",
        "Bad DLLP Mask",
        "REPLAY_NUM Rollover Mask",
        "Reserved",
        "Reserved",
        "Reserved",
        "Replay Timer Timeout Mask",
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
			this.bvgb_dw5_1.CSCapability = this;
			this.bvgb_dw5_1.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.bvgb_dw5_1.DWOffset = 5;
			this.bvgb_dw5_1.DWPosMask = 4294967295;
			this.bvgb_dw5_1.EnabledAllowed = true;
			this.bvgb_dw5_1.Location = new System.Drawing.Point(8, 536);
			this.bvgb_dw5_1.Name = "bvgb_dw5_1";
			this.bvgb_dw5_1.Size = new System.Drawing.Size(600, 120);
            this.bvgb_dw5_1.TabIndex = 5;
			this.bvgb_dw5_1.TabStop = false;
			this.bvgb_dw5_1.Text = "Correctable Error Mask Register";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(608, 544);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 16);
			this.label5.TabIndex = 119;
			this.label5.Text = "14h";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(608, 664);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(23, 16);
			this.label7.TabIndex = 119;
			this.label7.Text = "18h";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(608, 800);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(25, 16);
			this.label8.TabIndex = 119;
			this.label8.Text = "1Ch";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(608, 968);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(25, 16);
			this.label10.TabIndex = 119;
			this.label10.Text = "2Ch";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(608, 840);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(23, 16);
			this.label11.TabIndex = 119;
			this.label11.Text = "20h";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(608, 880);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(23, 16);
			this.label12.TabIndex = 119;
			this.label12.Text = "24h";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(608, 920);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(23, 16);
			this.label13.TabIndex = 119;
			this.label13.Text = "28h";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(608, 1096);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(23, 16);
			this.label14.TabIndex = 119;
			this.label14.Text = "30h";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(608, 1240);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(23, 16);
			this.label15.TabIndex = 119;
			this.label15.Text = "34h";
			// 
			// ENHANCEDAdvancedErrorCapabilityControl
			// 
			this.Controls.Add(this.panel1);
			this.Name = "ENHANCEDAdvancedErrorCapabilityControl";
			this.Size = new System.Drawing.Size(728, 1304);
			this.panel1.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// re-read the config space value and un-grey all detected present capabilities
		/// </summary>
		public override void updateDisplay() {
			// The designer path has already built the controls in the constructor, so only runtime
			// builds them here, on the first call.
			if (!DesignMode) {
				if (!this.initialized) {
					this.InitializeComponent();
					this.initialized = true;
				}
			}
			try { // if the device or library is not open, then exceptions are thrown in some of the update functions
				// Layout is suspended so the many value changes do not each trigger a relayout.
				// ResumeLayout(true) then applies one pending layout pass at the end.
				SuspendLayout();

                // The boxes are refreshed in DWORD offset order. Boxes that share a DWORD (6, 11,
                // 12, 13) each refresh their own masked part.
                this.vgb_cap_id.updateValue();
                this.vgb_next_cap.updateValue();
                this.vgb_cap_version.updateValue();
                this.bvgb_dw1_1.updateValue();
                this.bvgb_dw2_1.updateValue();
                this.bvgb_dw3_1.updateValue();
                this.bvgb_dw4_1.updateValue();
                this.bvgb_dw5_1.updateValue();
                this.bvgb_dw6_1.updateValue();
                this.vgb_dw6_2.updateValue();
                this.vgb_dw7_1.updateValue();
                this.vgb_dw8_1.updateValue();
                this.vgb_dw9_1.updateValue();
                this.vgb_dw10_1.updateValue();
                this.vgb_dw11_1.updateValue();
                this.bvgb_dw11_2.updateValue();
                this.vgb_dw12_1.updateValue();
                this.vgb_dw12_2.updateValue();
                this.bvgb_dw12_3.updateValue();
                this.vgb_dw13_1.updateValue();
                this.vgb_dw13_2.updateValue();
				ResumeLayout( true); 
			} catch (Exception) {
			}
		}

	}
}
