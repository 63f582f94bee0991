/*
 * A WinForms control that displays and edits the registers of one configuration-space capability.
 * It shows the fixed header, Port VC Capability Registers 1 and 2, and the Port VC control and
 * status fields, each bound to a dword offset and bit mask. The field controls are created lazily
 * on the first updateDisplay call, except in design mode, where the constructor creates them. Each
 * updateDisplay call refreshes those fields and rebuilds the per-VC resource panels, the VC
 * arbitration table and the port arbitration tables below the fixed layout. It also recomputes
 * _size as the furthest byte any of them covers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Zusammenfassung für ENHANCEDVirtualChannelCapabilityControl.
	/// </summary>
	public class ENHANCEDVirtualChannelCapabilityControl : ConfigSpaceCapability
	{
		private System.Windows.Forms.Panel pback;
		private CSValueGroupBox vgb_next_cap;
		private CSValueGroupBox vgb_cap_version;
		private System.Windows.Forms.Label label1;
		private CSValueGroupBox vgb_cap_id;
		private System.Windows.Forms.Label label3;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox gb_port_vc_cap_reg_1;
		private CSValueGroupBox vgb_port_vc_cap_reg_1_reserved_21_12;
		private CSComboGroupBox cgb_port_vc_cap_reg_1_table_size;
		private CSComboGroupBox cgb_port_vc_cap_reg_1_clock;
		private CSValueGroupBox vgb_port_vc_cap_reg_1_reserved_7;
		private CSValueGroupBox vgb_port_vc_cap_reg_1_low_prio;
		private CSValueGroupBox vgb_port_vc_cap_reg_1_reserved_3;
		private CSValueGroupBox vgb_port_vc_cap_reg_1_vc_count;
		private System.Windows.Forms.Label label2;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox gb_port_vc_cap_reg_2;
		private CSValueGroupBox vgb_port_vc_cap_reg_2_offset;
		private CSValueGroupBox vgb_port_vc_cap_reg_2_reserved_23_8;
		private CSBitValueGroupBox bvgb_port_vc_cap_reg_2_arbitr_cap;
		private System.Windows.Forms.Label label4;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox gb_port_vc_control_reg;
		private Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox gb_port_vc_status_reg;
		private CSValueGroupBox vgb_port_vc_status_reg_reserved;
		private CSValueGroupBox vgb_port_vc_status_reg_status;
		private CSValueGroupBox vgb_port_vc_control_reg_reserved;
		private CSValueGroupBox vgb_port_vc_control_reg_select;
		private CSValueGroupBox vgb_port_vc_control_reg_load_table;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set once InitializeComponent has run from updateDisplay, so the designer layout is built
		/// only once at runtime.
		/// </summary>
		bool initialized = false;

		/// <summary>
		/// The label and panel lists are parallel: index i holds the heading and the
		/// VC_Settings_Panel for VC i. They are kept so the controls can be taken out of pback
		/// before a rebuild.
		/// </summary>
		private ArrayList al_vc_label_controls = new ArrayList (8);
		private ArrayList al_vc_controls = new ArrayList (8);
		/// <summary>
		/// Port arbitration tables and their labels; both lists are emptied and refilled on every
		/// refresh.
		/// </summary>
		private ArrayList al_vc_pat_label_controls = new ArrayList (8);
		private ArrayList al_vc_pat_controls = new ArrayList (8);
		/// <summary>
		/// The VC arbitration table currently shown and its label, or null when none is shown.
		/// </summary>
		private Control c_vat_label_control = null;
		private Control c_vat_control = null;


		/// <summary>
		/// Outside design mode the child controls are not built here; updateDisplay builds them on
		/// first use.
		/// </summary>
		public ENHANCEDVirtualChannelCapabilityControl(ConfigSpaceMaster master) : base (master)
		{
			if (DesignMode)
			{
				InitializeComponent();
			}
			
			initOwn();
		}

		private void initOwn()
		{
			_base_address_movable	=	true;
			_type					= TYPES.PCI_EXPRESS_CFG_CAPABILITY;
			_capability_type		= CAPABILITY_TYPES.ENHANCED_VIRTUAL_CHANNEL;
			// Starting size only; updateDisplay overwrites it from the register values.
			_size = 0x900;
			_name = "PCIE Virtual Channel";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.pback = new System.Windows.Forms.Panel();
			this.gb_port_vc_control_reg = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_port_vc_control_reg_load_table = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_control_reg_select = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_control_reg_reserved = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.gb_port_vc_cap_reg_2 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.bvgb_port_vc_cap_reg_2_arbitr_cap = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSBitValueGroupBox();
			this.vgb_port_vc_cap_reg_2_reserved_23_8 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_cap_reg_2_offset = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.gb_port_vc_cap_reg_1 = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_port_vc_cap_reg_1_low_prio = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_cap_reg_1_reserved_7 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.cgb_port_vc_cap_reg_1_clock = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSComboGroupBox();
			this.cgb_port_vc_cap_reg_1_table_size = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSComboGroupBox();
			this.vgb_port_vc_cap_reg_1_reserved_21_12 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_cap_reg_1_reserved_3 = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_cap_reg_1_vc_count = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_next_cap = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_cap_version = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gb_port_vc_status_reg = new Agilent.BRARENIA.ALDEREL.Components.TallalorGroupBox();
			this.vgb_port_vc_status_reg_status = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.vgb_port_vc_status_reg_reserved = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
			this.pback.SuspendLayout();
			this.gb_port_vc_control_reg.SuspendLayout();
			this.gb_port_vc_cap_reg_2.SuspendLayout();
			this.gb_port_vc_cap_reg_1.SuspendLayout();
			this.gb_port_vc_status_reg.SuspendLayout();
			this.SuspendLayout();
			// 
			// pback
			// 
			this.pback.AutoScroll = true;
			this.pback.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pback.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.gb_port_vc_control_reg,
																				this.label4,
																				this.gb_port_vc_cap_reg_2,
																				this.gb_port_vc_cap_reg_1,
																				this.vgb_next_cap,
																				this.vgb_cap_version,
																				this.label1,
																				this.vgb_cap_id,
																				this.label3,
																				this.label2,
																				this.gb_port_vc_status_reg});
			this.pback.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pback.Name = "pback";
			this.pback.Size = new System.Drawing.Size(672, 888);
			this.pback.TabIndex = 0;
			// 
			// gb_port_vc_control_reg
			// 
			this.gb_port_vc_control_reg.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.vgb_port_vc_control_reg_load_table,
																								  this.vgb_port_vc_control_reg_select,
																								  this.vgb_port_vc_control_reg_reserved});
			this.gb_port_vc_control_reg.Location = new System.Drawing.Point(304, 584);
			this.gb_port_vc_control_reg.Name = "gb_port_vc_control_reg";
			this.gb_port_vc_control_reg.Size = new System.Drawing.Size(304, 144);
			this.gb_port_vc_control_reg.TabIndex = 147;
			this.gb_port_vc_control_reg.TabStop = false;
			this.gb_port_vc_control_reg.Text = "Port VC Control Register ( Bits 15..0 )";
			// 
			// vgb_port_vc_control_reg_load_table
			// 
			this.vgb_port_vc_control_reg_load_table.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_control_reg_load_table.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_control_reg_load_table.CSCapability = this;
			this.vgb_port_vc_control_reg_load_table.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_control_reg_load_table.DWOffset = ((System.UInt32)(3));
			this.vgb_port_vc_control_reg_load_table.DWPosMask = ((System.UInt32)(1));
			this.vgb_port_vc_control_reg_load_table.EnabledAllowed = true;
			this.vgb_port_vc_control_reg_load_table.Location = new System.Drawing.Point(8, 96);
			this.vgb_port_vc_control_reg_load_table.Name = "vgb_port_vc_control_reg_load_table";
			this.vgb_port_vc_control_reg_load_table.Size = new System.Drawing.Size(288, 40);
			this.vgb_port_vc_control_reg_load_table.TabStop = false;
			this.vgb_port_vc_control_reg_load_table.Text = "Load VC Arbitration Table";
			// 
			// vgb_port_vc_control_reg_select
			// 
			this.vgb_port_vc_control_reg_select.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_control_reg_select.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_control_reg_select.CSCapability = this;
			this.vgb_port_vc_control_reg_select.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_control_reg_select.DWOffset = ((System.UInt32)(3));
			this.vgb_port_vc_control_reg_select.DWPosMask = ((System.UInt32)(14));
			this.vgb_port_vc_control_reg_select.EnabledAllowed = true;
			this.vgb_port_vc_control_reg_select.Location = new System.Drawing.Point(8, 56);
			this.vgb_port_vc_control_reg_select.Name = "vgb_port_vc_control_reg_select";
			this.vgb_port_vc_control_reg_select.Size = new System.Drawing.Size(288, 40);
			this.vgb_port_vc_control_reg_select.TabStop = false;
			this.vgb_port_vc_control_reg_select.Text = "VC Arbitration Select";
			// 
			// vgb_port_vc_control_reg_reserved
			// 
			this.vgb_port_vc_control_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_control_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_control_reg_reserved.CSCapability = this;
			this.vgb_port_vc_control_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_control_reg_reserved.DWOffset = ((System.UInt32)(3));
			this.vgb_port_vc_control_reg_reserved.DWPosMask = ((System.UInt32)(65520));
			this.vgb_port_vc_control_reg_reserved.EnabledAllowed = true;
			this.vgb_port_vc_control_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_port_vc_control_reg_reserved.Name = "vgb_port_vc_control_reg_reserved";
			this.vgb_port_vc_control_reg_reserved.Size = new System.Drawing.Size(288, 40);
			this.vgb_port_vc_control_reg_reserved.TabStop = false;
			this.vgb_port_vc_control_reg_reserved.Text = "Reserved ( Bits 15..4 )";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(608, 368);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 13);
			this.label4.TabIndex = 146;
			this.label4.Text = "08h";
			// 
			// gb_port_vc_cap_reg_2
			// 
			this.gb_port_vc_cap_reg_2.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.bvgb_port_vc_cap_reg_2_arbitr_cap,
																								this.vgb_port_vc_cap_reg_2_reserved_23_8,
																								this.vgb_port_vc_cap_reg_2_offset});
			this.gb_port_vc_cap_reg_2.Location = new System.Drawing.Point(8, 360);
			this.gb_port_vc_cap_reg_2.Name = "gb_port_vc_cap_reg_2";
			this.gb_port_vc_cap_reg_2.Size = new System.Drawing.Size(600, 224);
			this.gb_port_vc_cap_reg_2.TabIndex = 145;
			this.gb_port_vc_cap_reg_2.TabStop = false;
			this.gb_port_vc_cap_reg_2.Text = "Port VC Capability Register 2";
			// 
			// bvgb_port_vc_cap_reg_2_arbitr_cap
			// 
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.BitDescription = new string[] {
																					 "Reserved",
																					 "Reserved",
																					 "Reserved",
																					 "Reserved",
																					 "Weighted Round Robin arbitration with 128 phases",
																					 "Weighted Round Robin arbitration with 64 phases",
																					 "Weighted Round Robin arbitration with 32 phases",
																					 "Hardware fixed arbitration scheme, e.g. Round Robin"};
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.CSCapability = this;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.DWOffset = ((System.UInt32)(2));
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.DWPosMask = ((System.UInt32)(255));
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.EnabledAllowed = true;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.Location = new System.Drawing.Point(8, 96);
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.Name = "bvgb_port_vc_cap_reg_2_arbitr_cap";
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.Size = new System.Drawing.Size(584, 120);
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.TabStop = false;
			this.bvgb_port_vc_cap_reg_2_arbitr_cap.Text = "VC Arbitration Capability ( Bits 7..0 )";
			// 
			// vgb_port_vc_cap_reg_2_reserved_23_8
			// 
			this.vgb_port_vc_cap_reg_2_reserved_23_8.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.CSCapability = this;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.DWOffset = ((System.UInt32)(2));
			this.vgb_port_vc_cap_reg_2_reserved_23_8.DWPosMask = ((System.UInt32)(16776960));
			this.vgb_port_vc_cap_reg_2_reserved_23_8.EnabledAllowed = true;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.Location = new System.Drawing.Point(8, 56);
			this.vgb_port_vc_cap_reg_2_reserved_23_8.Name = "vgb_port_vc_cap_reg_2_reserved_23_8";
			this.vgb_port_vc_cap_reg_2_reserved_23_8.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_2_reserved_23_8.TabStop = false;
			this.vgb_port_vc_cap_reg_2_reserved_23_8.Text = "Reserved ( Bits 23..8 )";
			// 
			// vgb_port_vc_cap_reg_2_offset
			// 
			this.vgb_port_vc_cap_reg_2_offset.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_2_offset.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_2_offset.CSCapability = this;
			this.vgb_port_vc_cap_reg_2_offset.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_2_offset.DWOffset = ((System.UInt32)(2));
			this.vgb_port_vc_cap_reg_2_offset.DWPosMask = ((System.UInt32)(4278190080));
			this.vgb_port_vc_cap_reg_2_offset.EnabledAllowed = true;
			this.vgb_port_vc_cap_reg_2_offset.Location = new System.Drawing.Point(8, 16);
			this.vgb_port_vc_cap_reg_2_offset.Name = "vgb_port_vc_cap_reg_2_offset";
			this.vgb_port_vc_cap_reg_2_offset.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_2_offset.TabStop = false;
			this.vgb_port_vc_cap_reg_2_offset.Text = "VC Arbitration Table Offset ( Bits 31..24 )";
			// 
			// gb_port_vc_cap_reg_1
			// 
			this.gb_port_vc_cap_reg_1.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.vgb_port_vc_cap_reg_1_low_prio,
																								this.vgb_port_vc_cap_reg_1_reserved_7,
																								this.cgb_port_vc_cap_reg_1_clock,
																								this.cgb_port_vc_cap_reg_1_table_size,
																								this.vgb_port_vc_cap_reg_1_reserved_21_12,
																								this.vgb_port_vc_cap_reg_1_reserved_3,
																								this.vgb_port_vc_cap_reg_1_vc_count});
			this.gb_port_vc_cap_reg_1.Location = new System.Drawing.Point(8, 56);
			this.gb_port_vc_cap_reg_1.Name = "gb_port_vc_cap_reg_1";
			this.gb_port_vc_cap_reg_1.Size = new System.Drawing.Size(600, 304);
			this.gb_port_vc_cap_reg_1.TabIndex = 144;
			this.gb_port_vc_cap_reg_1.TabStop = false;
			this.gb_port_vc_cap_reg_1.Text = "Port VC Capability Register 1";
			// 
			// vgb_port_vc_cap_reg_1_low_prio
			// 
			this.vgb_port_vc_cap_reg_1_low_prio.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_1_low_prio.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_1_low_prio.CSCapability = this;
			this.vgb_port_vc_cap_reg_1_low_prio.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_1_low_prio.DWOffset = ((System.UInt32)(1));
			this.vgb_port_vc_cap_reg_1_low_prio.DWPosMask = ((System.UInt32)(112));
			this.vgb_port_vc_cap_reg_1_low_prio.Enabled = false;
			this.vgb_port_vc_cap_reg_1_low_prio.EnabledAllowed = false;
			this.vgb_port_vc_cap_reg_1_low_prio.Location = new System.Drawing.Point(8, 176);
			this.vgb_port_vc_cap_reg_1_low_prio.Name = "vgb_port_vc_cap_reg_1_low_prio";
			this.vgb_port_vc_cap_reg_1_low_prio.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_1_low_prio.TabStop = false;
			this.vgb_port_vc_cap_reg_1_low_prio.Text = "Low Priority Extended VC Count ( Bits 6..4 )";
			// 
			// vgb_port_vc_cap_reg_1_reserved_7
			// 
			this.vgb_port_vc_cap_reg_1_reserved_7.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_1_reserved_7.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_1_reserved_7.CSCapability = this;
			this.vgb_port_vc_cap_reg_1_reserved_7.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_1_reserved_7.DWOffset = ((System.UInt32)(1));
			this.vgb_port_vc_cap_reg_1_reserved_7.DWPosMask = ((System.UInt32)(128));
			this.vgb_port_vc_cap_reg_1_reserved_7.EnabledAllowed = true;
			this.vgb_port_vc_cap_reg_1_reserved_7.Location = new System.Drawing.Point(8, 136);
			this.vgb_port_vc_cap_reg_1_reserved_7.Name = "vgb_port_vc_cap_reg_1_reserved_7";
			this.vgb_port_vc_cap_reg_1_reserved_7.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_1_reserved_7.TabStop = false;
			this.vgb_port_vc_cap_reg_1_reserved_7.Text = "Reserved ( Bit 7 )";
			// 
			// cgb_port_vc_cap_reg_1_clock
			// 
			this.cgb_port_vc_cap_reg_1_clock.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_port_vc_cap_reg_1_clock.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_port_vc_cap_reg_1_clock.CSCapability = this;
			this.cgb_port_vc_cap_reg_1_clock.DWOffset = ((System.UInt32)(1));
			this.cgb_port_vc_cap_reg_1_clock.DWPosMask = ((System.UInt32)(768));
			this.cgb_port_vc_cap_reg_1_clock.EnabledAllowed = true;
			this.cgb_port_vc_cap_reg_1_clock.Location = new System.Drawing.Point(8, 96);
			this.cgb_port_vc_cap_reg_1_clock.Name = "cgb_port_vc_cap_reg_1_clock";
			this.cgb_port_vc_cap_reg_1_clock.PredefinedValues = new string[] {
																				 "100 ns reference clock",
																				 "Reserved",
																				 "Reserved",
																				 "Reserved"};
			this.cgb_port_vc_cap_reg_1_clock.Size = new System.Drawing.Size(584, 40);
			this.cgb_port_vc_cap_reg_1_clock.TabStop = false;
			this.cgb_port_vc_cap_reg_1_clock.Text = "Reference Clock ( Bits 9..8 )";
			// 
			// cgb_port_vc_cap_reg_1_table_size
			// 
			this.cgb_port_vc_cap_reg_1_table_size.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.cgb_port_vc_cap_reg_1_table_size.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.cgb_port_vc_cap_reg_1_table_size.CSCapability = this;
			this.cgb_port_vc_cap_reg_1_table_size.DWOffset = ((System.UInt32)(1));
			this.cgb_port_vc_cap_reg_1_table_size.DWPosMask = ((System.UInt32)(3072));
			this.cgb_port_vc_cap_reg_1_table_size.EnabledAllowed = true;
			this.cgb_port_vc_cap_reg_1_table_size.Location = new System.Drawing.Point(8, 56);
			this.cgb_port_vc_cap_reg_1_table_size.Name = "cgb_port_vc_cap_reg_1_table_size";
			this.cgb_port_vc_cap_reg_1_table_size.PredefinedValues = new string[] {
																					  "The size of Port Arbritation table entry is 1 bit",
																					  "The size of Port Arbritation table entry is 2 bits",
																					  "The size of Port Arbritation table entry is 4 bits",
																					  "The size of Port Arbritation table entry is 8 bits"};
			this.cgb_port_vc_cap_reg_1_table_size.Size = new System.Drawing.Size(584, 40);
			this.cgb_port_vc_cap_reg_1_table_size.TabStop = false;
			this.cgb_port_vc_cap_reg_1_table_size.Text = "Port Arbitration Table Entry Size ( Bits 11..10 )";
			// 
			// vgb_port_vc_cap_reg_1_reserved_21_12
			// 
			this.vgb_port_vc_cap_reg_1_reserved_21_12.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.CSCapability = this;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.DWOffset = ((System.UInt32)(1));
			this.vgb_port_vc_cap_reg_1_reserved_21_12.DWPosMask = ((System.UInt32)(4294963200));
			this.vgb_port_vc_cap_reg_1_reserved_21_12.EnabledAllowed = true;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.Location = new System.Drawing.Point(8, 16);
			this.vgb_port_vc_cap_reg_1_reserved_21_12.Name = "vgb_port_vc_cap_reg_1_reserved_21_12";
			this.vgb_port_vc_cap_reg_1_reserved_21_12.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_1_reserved_21_12.TabStop = false;
			this.vgb_port_vc_cap_reg_1_reserved_21_12.Text = "Reserved ( Bits 31..12 )";
			// 
			// vgb_port_vc_cap_reg_1_reserved_3
			// 
			this.vgb_port_vc_cap_reg_1_reserved_3.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_1_reserved_3.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_1_reserved_3.CSCapability = this;
			this.vgb_port_vc_cap_reg_1_reserved_3.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_1_reserved_3.DWOffset = ((System.UInt32)(1));
			this.vgb_port_vc_cap_reg_1_reserved_3.DWPosMask = ((System.UInt32)(8));
			this.vgb_port_vc_cap_reg_1_reserved_3.EnabledAllowed = true;
			this.vgb_port_vc_cap_reg_1_reserved_3.Location = new System.Drawing.Point(8, 216);
			this.vgb_port_vc_cap_reg_1_reserved_3.Name = "vgb_port_vc_cap_reg_1_reserved_3";
			this.vgb_port_vc_cap_reg_1_reserved_3.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_1_reserved_3.TabStop = false;
			this.vgb_port_vc_cap_reg_1_reserved_3.Text = "Reserved ( Bit 3 )";
			// 
			// vgb_port_vc_cap_reg_1_vc_count
			// 
			this.vgb_port_vc_cap_reg_1_vc_count.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_cap_reg_1_vc_count.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_cap_reg_1_vc_count.CSCapability = this;
			this.vgb_port_vc_cap_reg_1_vc_count.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_cap_reg_1_vc_count.DWOffset = ((System.UInt32)(1));
			this.vgb_port_vc_cap_reg_1_vc_count.DWPosMask = ((System.UInt32)(7));
			this.vgb_port_vc_cap_reg_1_vc_count.Enabled = false;
			this.vgb_port_vc_cap_reg_1_vc_count.EnabledAllowed = false;
			this.vgb_port_vc_cap_reg_1_vc_count.Location = new System.Drawing.Point(8, 256);
			this.vgb_port_vc_cap_reg_1_vc_count.Name = "vgb_port_vc_cap_reg_1_vc_count";
			this.vgb_port_vc_cap_reg_1_vc_count.Size = new System.Drawing.Size(584, 40);
			this.vgb_port_vc_cap_reg_1_vc_count.TabStop = false;
			this.vgb_port_vc_cap_reg_1_vc_count.Text = "Extended VC Count ( Bits 2..0 )";
			// 
			// vgb_next_cap
			// 
			this.vgb_next_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_next_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_next_cap.CSCapability = this;
			this.vgb_next_cap.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_next_cap.DWOffset = ((System.UInt32)(0));
			this.vgb_next_cap.DWPosMask = ((System.UInt32)(4293918720));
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
			this.vgb_cap_version.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_cap_version.DWOffset = ((System.UInt32)(0));
			this.vgb_cap_version.DWPosMask = ((System.UInt32)(983040));
			this.vgb_cap_version.Enabled = false;
			this.vgb_cap_version.EnabledAllowed = false;
			this.vgb_cap_version.Location = new System.Drawing.Point(208, 16);
			this.vgb_cap_version.Name = "vgb_cap_version";
			this.vgb_cap_version.Size = new System.Drawing.Size(96, 40);
			this.vgb_cap_version.TabIndex = 135;
			this.vgb_cap_version.TabStop = false;
			this.vgb_cap_version.Text = "Cap Version";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(608, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 140;
			this.label1.Text = "Byte Offset";
			// 
			// vgb_cap_id
			// 
			this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_cap_id.CSCapability = this;
			this.vgb_cap_id.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Hex;
			this.vgb_cap_id.DWOffset = ((System.UInt32)(0));
			this.vgb_cap_id.DWPosMask = ((System.UInt32)(65535));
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
			this.label3.TabIndex = 141;
			this.label3.Text = "00h";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(608, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 13);
			this.label2.TabIndex = 141;
			this.label2.Text = "04h";
			// 
			// gb_port_vc_status_reg
			// 
			this.gb_port_vc_status_reg.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.vgb_port_vc_status_reg_status,
																								 this.vgb_port_vc_status_reg_reserved});
			this.gb_port_vc_status_reg.Location = new System.Drawing.Point(8, 584);
			this.gb_port_vc_status_reg.Name = "gb_port_vc_status_reg";
			this.gb_port_vc_status_reg.Size = new System.Drawing.Size(296, 144);
			this.gb_port_vc_status_reg.TabIndex = 148;
			this.gb_port_vc_status_reg.TabStop = false;
			this.gb_port_vc_status_reg.Text = "Port VC Status Register ( Bits 31..16 )";
			// 
			// vgb_port_vc_status_reg_status
			// 
			this.vgb_port_vc_status_reg_status.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_status_reg_status.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_status_reg_status.CSCapability = this;
			this.vgb_port_vc_status_reg_status.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_status_reg_status.DWOffset = ((System.UInt32)(3));
			this.vgb_port_vc_status_reg_status.DWPosMask = ((System.UInt32)(65536));
			this.vgb_port_vc_status_reg_status.EnabledAllowed = true;
			this.vgb_port_vc_status_reg_status.Location = new System.Drawing.Point(8, 56);
			this.vgb_port_vc_status_reg_status.Name = "vgb_port_vc_status_reg_status";
			this.vgb_port_vc_status_reg_status.Size = new System.Drawing.Size(280, 40);
			this.vgb_port_vc_status_reg_status.TabStop = false;
			this.vgb_port_vc_status_reg_status.Text = "VC Arbitration Table Status ( Bit 0 )";
			// 
			// vgb_port_vc_status_reg_reserved
			// 
			this.vgb_port_vc_status_reg_reserved.BackColorMixedMask = System.Drawing.Color.Yellow;
			this.vgb_port_vc_status_reg_reserved.BackColorRWMask = System.Drawing.Color.LightBlue;
			this.vgb_port_vc_status_reg_reserved.CSCapability = this;
			this.vgb_port_vc_status_reg_reserved.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.Dec;
			this.vgb_port_vc_status_reg_reserved.DWOffset = ((System.UInt32)(3));
			this.vgb_port_vc_status_reg_reserved.DWPosMask = ((System.UInt32)(4294836224));
			this.vgb_port_vc_status_reg_reserved.EnabledAllowed = true;
			this.vgb_port_vc_status_reg_reserved.Location = new System.Drawing.Point(8, 16);
			this.vgb_port_vc_status_reg_reserved.Name = "vgb_port_vc_status_reg_reserved";
			this.vgb_port_vc_status_reg_reserved.Size = new System.Drawing.Size(280, 40);
			this.vgb_port_vc_status_reg_reserved.TabStop = false;
			this.vgb_port_vc_status_reg_reserved.Text = "Reserved ( Bits 15..1 )";
			// 
			// ENHANCEDVirtualChannelCapabilityControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pback});
			this.Name = "ENHANCEDVirtualChannelCapabilityControl";
			this.Size = new System.Drawing.Size(672, 888);
			this.pback.ResumeLayout(false);
			this.gb_port_vc_control_reg.ResumeLayout(false);
			this.gb_port_vc_cap_reg_2.ResumeLayout(false);
			this.gb_port_vc_cap_reg_1.ResumeLayout(false);
			this.gb_port_vc_status_reg.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		public override void updateDisplay()
		{
			// In design mode the constructor has already called InitializeComponent, so this
			// branch skips it.
			if( false == DesignMode && false == initialized)
			{				
				InitializeComponent ();
				initialized = true;
			}
			try
			{
				SuspendLayout();
				vgb_cap_id.updateValue();
				vgb_cap_version.updateValue();
				vgb_next_cap.updateValue();
				vgb_port_vc_cap_reg_1_reserved_21_12.updateValue();
				cgb_port_vc_cap_reg_1_table_size.updateValue();
				cgb_port_vc_cap_reg_1_clock.updateValue();
				vgb_port_vc_cap_reg_1_reserved_7.updateValue();
				vgb_port_vc_cap_reg_1_low_prio.updateValue();
				vgb_port_vc_cap_reg_1_reserved_3.updateValue();
				vgb_port_vc_cap_reg_1_vc_count.updateValue();
				vgb_port_vc_cap_reg_2_offset.updateValue();
				vgb_port_vc_cap_reg_2_reserved_23_8.updateValue();
				bvgb_port_vc_cap_reg_2_arbitr_cap.updateValue();
				vgb_port_vc_status_reg_reserved.updateValue();
				vgb_port_vc_status_reg_status.updateValue();
				vgb_port_vc_control_reg_reserved.updateValue();
				vgb_port_vc_control_reg_select.updateValue();
				vgb_port_vc_control_reg_load_table.updateValue();

				// Size restarts at the 16-byte header on every refresh, so it reflects only the
				// current register values.
				_size = 0x10;

				// Dynamic controls start below the designer layout; the status and control groups
				// end at 584 + 144 = 728.
				int YOffset = 740;

				// The 3-bit VC count field gives 1 to 8 VCs at 12 bytes each. For example, a count
				// of 2 means 3 VCs, so _size = 16 + 36 = 52.
				_size += (uint)((vgb_port_vc_cap_reg_1_vc_count.UInt32Value + 1) * 12);

				// When this comparison shows a mismatch, every per-VC panel is discarded and
				// recreated; otherwise the existing panels are refreshed in place.
				if(al_vc_controls.Count/2 != (vgb_port_vc_cap_reg_1_vc_count.UInt32Value + 1))
				{
					foreach(Control ctrl in al_vc_controls)
					{
						this.pback.Controls.Remove(ctrl);
						this.OnControlRemoved(new ControlEventArgs(ctrl));
					}

					foreach(Control ctrl in al_vc_label_controls)
					{
						this.pback.Controls.Remove(ctrl);
						this.OnControlRemoved(new ControlEventArgs(ctrl));
					}

					al_vc_controls.Clear ();
					al_vc_label_controls.Clear();

					int i;
					for(i=0;i<(int)(vgb_port_vc_cap_reg_1_vc_count.UInt32Value + 1);i++)
					{
						Label vc_reg_lbl = new Label();
						// Each VC block starts 12 bytes after the previous one, past the 16-byte
						// header. The value is passed as a dword index: VC 1 gives (12 + 16) / 4 =
						// 7.
						VC_Settings_Panel v_Settings = new VC_Settings_Panel(this,(uint)(12 * i + 0x10) / 4);

						vc_reg_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						vc_reg_lbl.Text = "VC Resource Registers for VC " + i;
						vc_reg_lbl.AutoSize = true;
						vc_reg_lbl.Height = 40;
						vc_reg_lbl.Location = new Point(5,YOffset);
						// Each VC takes 40 pixels for its heading plus the panel height and a
						// 5-pixel gap.
						YOffset += vc_reg_lbl.Height;

						v_Settings.Location = new Point(5,YOffset);
						YOffset += v_Settings.Height+5;

						al_vc_label_controls.Add(vc_reg_lbl);
						al_vc_controls.Add(v_Settings);
					}

					// Controls are added only after both lists are filled, each label before its
					// panel.
					for(i=0;i<al_vc_controls.Count;i++)
					{
						this.pback.Controls.Add((Control)this.al_vc_label_controls[i]);
						this.pback.Controls.Add((Control)this.al_vc_controls[i]);
					}
				}
				else
				{
					int i;
					// Refreshes the existing panels from index 1 onward without recreating them.
					for(i=1;i<al_vc_controls.Count;i++)
					{
						((VC_Settings_Panel)this.al_vc_controls[i]).updateDisplay();
					}
				}
				

				// Example: a select value of 2 gives 32, which is then used as the table size.
				UInt32 VATOffset = vgb_port_vc_control_reg_select.UInt32Value * 16;
				// Removes the previously shown VC arbitration table. Any exception from the
				// removal is ignored so the refresh continues.
				try
				{
					this.pback.Controls.Remove(c_vat_control);
					this.OnControlRemoved(new ControlEventArgs(c_vat_control));

					this.pback.Controls.Remove(c_vat_label_control);
					
					c_vat_control = null;
					c_vat_label_control = null;
				}
				catch(Exception)
				{

				}

				// The table offset is in 16-byte units and the table takes VATOffset / 8 bytes.
				// For example, offset 3 with VATOffset 32 ends at 48 + 4 = 52.
				_size = Math.Max(_size, vgb_port_vc_cap_reg_2_offset.UInt32Value * 16 + VATOffset / 8);

				if(vgb_port_vc_cap_reg_2_offset.UInt32Value != 0)
				{
					// A table is shown only for sizes 32, 64 or 128 and only when the offset is
					// nonzero; any other value leaves no table on screen.
					switch(VATOffset)
					{
						case 32:
						case 64:
						case 128:
							Label vcat_lbl = new Label();
							vcat_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
							vcat_lbl.Text = "Vitual Channel Arbitration Table";
							vcat_lbl.AutoSize = true;
							vcat_lbl.Height = 40;
							vcat_lbl.Location = new Point(5,YOffset);
							YOffset += vcat_lbl.Height;

							// The offset is converted to a dword index: offset 3 gives 48 / 4 =
							// 12.
							VC_Arbitration_Table v_vcat = new VC_Arbitration_Table(this,(vgb_port_vc_cap_reg_2_offset.UInt32Value * 16) / 4,VATOffset);
							v_vcat.Location = new Point(5,YOffset);
							YOffset += v_vcat.Height+5;

							c_vat_control = v_vcat;
							c_vat_label_control = vcat_lbl;

							this.pback.Controls.Add(c_vat_label_control);
							this.pback.Controls.Add(c_vat_control);
							break;
					}
				}


				foreach(Control ctrl in al_vc_pat_controls)
				{
					this.pback.Controls.Remove(ctrl);
					this.OnControlRemoved(new ControlEventArgs(ctrl));
				}

				foreach(Control ctrl in al_vc_pat_label_controls)
				{
					this.pback.Controls.Remove(ctrl);
					this.OnControlRemoved(new ControlEventArgs(ctrl));
				}

				al_vc_pat_controls.Clear();
				al_vc_pat_label_controls.Clear();

				// Reads each VC's panel by index, so this relies on al_vc_controls holding at
				// least VC count + 1 entries.
				for(int i = 0;i < vgb_port_vc_cap_reg_1_vc_count.UInt32Value+1;i++)
				{
					UInt32 c_pat_Offset = ((VC_Settings_Panel)this.al_vc_controls[i]).getPAT_Offset();
					UInt32 c_pat_ArbSel = ((VC_Settings_Panel)this.al_vc_controls[i]).getArb_Select();
					UInt32 c_pat_size = 0;
					// Maps the port arbitration select code to a table entry count: code 1 gives
					// 32, 2 gives 64, 3 and 4 give 128, and 5 gives 256. Any other code leaves the
					// size at 0.
					switch(c_pat_ArbSel)
					{
						case 1:
							c_pat_size = 32;
							break;
						case 2:
							c_pat_size = 64;
							break;
						case 3:
							c_pat_size = 128;
							break;
						case 4:
							c_pat_size = 128;
							break;
						case 5:
							c_pat_size = 256;
							break;
					}
					// The end byte is computed even when no table is shown. For example, offset 4
					// with code 2 ends at 64 + 8 = 72.
					UInt32 c_pat_end = c_pat_Offset * 16 + (uint)(c_pat_size / 8);
					if(c_pat_end > _size) 
						_size = c_pat_end;
					// A table is created only when both the offset and the size are nonzero.
					if(c_pat_Offset != 0 && c_pat_size > 0)
					{
						Label pat_lbl = new Label();
						VC_Arbitration_Table v_pat = new VC_Arbitration_Table(this,c_pat_Offset * 16 / 4,c_pat_size);
						pat_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						pat_lbl.Text = "Port Arbitration Table for VC " + i;
						pat_lbl.AutoSize = true;
						pat_lbl.Height = 40;
						pat_lbl.Location = new Point(5,YOffset);
						YOffset += pat_lbl.Height;

						v_pat.Location = new Point(0,YOffset);
						YOffset += v_pat.Height+5;
						al_vc_pat_label_controls.Add(pat_lbl);
						al_vc_pat_controls.Add(v_pat);

						this.pback.Controls.Add(pat_lbl);
						this.pback.Controls.Add(v_pat);
					}
				}

				// Repaints the control and its children, then applies the layout that was
				// suspended at the start.
				this.Invalidate(true);
				this.ResumeLayout(true);
			}
			catch(Exception)
			{
			}
		}
	}
}
