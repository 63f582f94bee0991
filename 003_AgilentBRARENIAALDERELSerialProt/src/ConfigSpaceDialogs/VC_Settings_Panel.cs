/*
 * Maps the three dwords from dwordindex onto eleven field boxes, all bound to the owner
 * capability: capability bits at dwordindex, control at dwordindex+1 and status at dwordindex+2.
 * The panel reads the config space as soon as it is built, and the two getters hand its table
 * offset and arbitration select to other code.
 */
using System;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// The VC resource registers of one virtual channel: capability, control and status (12 bytes
	/// from the dword given).
	/// </summary>
	public class VC_Settings_Panel : System.Windows.Forms.UserControl
	{
		private CSValueGroupBox vgb_pat_offset;
		private CSValueGroupBox vgb_max_time_slots;
		private CSValueGroupBox vgb_port_arb_cap;
		private CSValueGroupBox vgb_reject_snoop;
		private CSValueGroupBox vgb_vc_enable;
		private CSValueGroupBox vgb_vc_id;
		private CSValueGroupBox vgb_port_arb_select;
		private CSValueGroupBox vgb_load_pat;
		private CSValueGroupBox vgb_tc_vc_map;
		private CSValueGroupBox vgb_vc_negotiation_pending;
		private CSValueGroupBox vgb_pat_status;
		private ConfigSpaceCapability owner;
		private uint dwordindex;

		public VC_Settings_Panel(ConfigSpaceCapability owner, uint dwordindex)
		{
			this.owner = owner;
			this.dwordindex = dwordindex;
			InitializeComponent();
			// Reads every field at once, so owner and dwordindex must already be set and the
			// owner's master ready for reads.
			updateDisplay();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.vgb_pat_offset = new CSValueGroupBox();
			this.vgb_max_time_slots = new CSValueGroupBox();
			this.vgb_port_arb_cap = new CSValueGroupBox();
			this.vgb_reject_snoop = new CSValueGroupBox();
			this.vgb_vc_enable = new CSValueGroupBox();
			this.vgb_vc_id = new CSValueGroupBox();
			this.vgb_port_arb_select = new CSValueGroupBox();
			this.vgb_load_pat = new CSValueGroupBox();
			this.vgb_tc_vc_map = new CSValueGroupBox();
			this.vgb_vc_negotiation_pending = new CSValueGroupBox();
			this.vgb_pat_status = new CSValueGroupBox();
			this.SuspendLayout();
			// 
			// vgb_pat_offset
			// 
			this.vgb_pat_offset.CSCapability = this.owner;
			this.vgb_pat_offset.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.HEX;
			this.vgb_pat_offset.DWOffset = this.dwordindex;
			this.vgb_pat_offset.DWPosMask = 4278190080;
			this.vgb_pat_offset.Location = new System.Drawing.Point(0, 0);
			this.vgb_pat_offset.Name = "vgb_pat_offset";
			this.vgb_pat_offset.Size = new System.Drawing.Size(296, 40);
			this.vgb_pat_offset.TabIndex = 0;
			this.vgb_pat_offset.TabStop = false;
			this.vgb_pat_offset.Text = "Port Arbitration Table Offset (Bits 31..24)";
			// 
			// vgb_max_time_slots
			// 
			this.vgb_max_time_slots.CSCapability = this.owner;
			this.vgb_max_time_slots.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_max_time_slots.DWOffset = this.dwordindex;
			this.vgb_max_time_slots.DWPosMask = 8323072;
			this.vgb_max_time_slots.Location = new System.Drawing.Point(304, 0);
			this.vgb_max_time_slots.Name = "vgb_max_time_slots";
			this.vgb_max_time_slots.Size = new System.Drawing.Size(296, 40);
			this.vgb_max_time_slots.TabIndex = 1;
			this.vgb_max_time_slots.TabStop = false;
			this.vgb_max_time_slots.Text = "Maximum Time Slots (Bits 22..16)";
			// 
			// vgb_port_arb_cap
			// 
			this.vgb_port_arb_cap.CSCapability = this.owner;
			this.vgb_port_arb_cap.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_port_arb_cap.DWOffset = this.dwordindex;
			this.vgb_port_arb_cap.DWPosMask = 255;
			this.vgb_port_arb_cap.Location = new System.Drawing.Point(0, 40);
			this.vgb_port_arb_cap.Name = "vgb_port_arb_cap";
			this.vgb_port_arb_cap.Size = new System.Drawing.Size(296, 40);
			this.vgb_port_arb_cap.TabIndex = 2;
			this.vgb_port_arb_cap.TabStop = false;
			this.vgb_port_arb_cap.Text = "Port Arbitration Capability (Bits 7..0)";
			// 
			// vgb_reject_snoop
			// 
			this.vgb_reject_snoop.CSCapability = this.owner;
			this.vgb_reject_snoop.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_reject_snoop.DWOffset = this.dwordindex;
			this.vgb_reject_snoop.DWPosMask = 32768;
			this.vgb_reject_snoop.Location = new System.Drawing.Point(304, 40);
			this.vgb_reject_snoop.Name = "vgb_reject_snoop";
			this.vgb_reject_snoop.Size = new System.Drawing.Size(296, 40);
			this.vgb_reject_snoop.TabIndex = 3;
			this.vgb_reject_snoop.TabStop = false;
			this.vgb_reject_snoop.Text = "Reject Snoop Transactions (Bit 15)";
			// 
			// vgb_vc_enable
			// 
			this.vgb_vc_enable.CSCapability = this.owner;
			this.vgb_vc_enable.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_vc_enable.DWOffset = this.dwordindex + 1;
			this.vgb_vc_enable.DWPosMask = 2147483648;
			this.vgb_vc_enable.Location = new System.Drawing.Point(0, 88);
			this.vgb_vc_enable.Name = "vgb_vc_enable";
			this.vgb_vc_enable.Size = new System.Drawing.Size(296, 40);
			this.vgb_vc_enable.TabIndex = 4;
			this.vgb_vc_enable.TabStop = false;
			this.vgb_vc_enable.Text = "VC Enable (Bit 31)";
			// 
			// vgb_vc_id
			// 
			this.vgb_vc_id.CSCapability = this.owner;
			this.vgb_vc_id.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_vc_id.DWOffset = this.dwordindex + 1;
			this.vgb_vc_id.DWPosMask = 117440512;
			this.vgb_vc_id.Location = new System.Drawing.Point(304, 88);
			this.vgb_vc_id.Name = "vgb_vc_id";
			this.vgb_vc_id.Size = new System.Drawing.Size(296, 40);
			this.vgb_vc_id.TabIndex = 5;
			this.vgb_vc_id.TabStop = false;
			this.vgb_vc_id.Text = "VC ID (Bits 26..24)";
			// 
			// vgb_port_arb_select
			// 
			this.vgb_port_arb_select.CSCapability = this.owner;
			this.vgb_port_arb_select.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_port_arb_select.DWOffset = this.dwordindex + 1;
			this.vgb_port_arb_select.DWPosMask = 917504;
			this.vgb_port_arb_select.Location = new System.Drawing.Point(0, 128);
			this.vgb_port_arb_select.Name = "vgb_port_arb_select";
			this.vgb_port_arb_select.Size = new System.Drawing.Size(296, 40);
			this.vgb_port_arb_select.TabIndex = 6;
			this.vgb_port_arb_select.TabStop = false;
			this.vgb_port_arb_select.Text = "Port Arbitration Select (Bits 19..17)";
			// 
			// vgb_load_pat
			// 
			this.vgb_load_pat.CSCapability = this.owner;
			this.vgb_load_pat.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_load_pat.DWOffset = this.dwordindex + 1;
			this.vgb_load_pat.DWPosMask = 65536;
			this.vgb_load_pat.Location = new System.Drawing.Point(304, 128);
			this.vgb_load_pat.Name = "vgb_load_pat";
			this.vgb_load_pat.Size = new System.Drawing.Size(296, 40);
			this.vgb_load_pat.TabIndex = 7;
			this.vgb_load_pat.TabStop = false;
			this.vgb_load_pat.Text = "Load Port Arbitration Table (Bit 16)";
			// 
			// vgb_tc_vc_map
			// 
			this.vgb_tc_vc_map.CSCapability = this.owner;
			this.vgb_tc_vc_map.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.BINARY;
			this.vgb_tc_vc_map.DWOffset = this.dwordindex + 1;
			this.vgb_tc_vc_map.DWPosMask = 255;
			this.vgb_tc_vc_map.Location = new System.Drawing.Point(0, 168);
			this.vgb_tc_vc_map.Name = "vgb_tc_vc_map";
			this.vgb_tc_vc_map.Size = new System.Drawing.Size(296, 40);
			this.vgb_tc_vc_map.TabIndex = 8;
			this.vgb_tc_vc_map.TabStop = false;
			this.vgb_tc_vc_map.Text = "TC/VC Map (Bits 7..0)";
			// 
			// vgb_vc_negotiation_pending
			// 
			this.vgb_vc_negotiation_pending.CSCapability = this.owner;
			this.vgb_vc_negotiation_pending.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_vc_negotiation_pending.DWOffset = this.dwordindex + 2;
			this.vgb_vc_negotiation_pending.DWPosMask = 131072;
			this.vgb_vc_negotiation_pending.Location = new System.Drawing.Point(0, 216);
			this.vgb_vc_negotiation_pending.Name = "vgb_vc_negotiation_pending";
			this.vgb_vc_negotiation_pending.Size = new System.Drawing.Size(296, 40);
			this.vgb_vc_negotiation_pending.TabIndex = 9;
			this.vgb_vc_negotiation_pending.TabStop = false;
			this.vgb_vc_negotiation_pending.Text = "VC Negotiation Pending (Bit 17)";
			// 
			// vgb_pat_status
			// 
			this.vgb_pat_status.CSCapability = this.owner;
			this.vgb_pat_status.DisplayCoding = NUMERIC_VALUE_TEXTBOX_CODING.DEC;
			this.vgb_pat_status.DWOffset = this.dwordindex + 2;
			this.vgb_pat_status.DWPosMask = 65536;
			this.vgb_pat_status.Location = new System.Drawing.Point(304, 216);
			this.vgb_pat_status.Name = "vgb_pat_status";
			this.vgb_pat_status.Size = new System.Drawing.Size(296, 40);
			this.vgb_pat_status.TabIndex = 10;
			this.vgb_pat_status.TabStop = false;
			this.vgb_pat_status.Text = "Port Arbitration Table Status (Bit 16)";
			// 
			// VC_Settings_Panel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.vgb_pat_offset,
				this.vgb_max_time_slots,
				this.vgb_port_arb_cap,
				this.vgb_reject_snoop,
				this.vgb_vc_enable,
				this.vgb_vc_id,
				this.vgb_port_arb_select,
				this.vgb_load_pat,
				this.vgb_tc_vc_map,
				this.vgb_vc_negotiation_pending,
				this.vgb_pat_status});
			this.Name = "VC_Settings_Panel";
			this.Size = new System.Drawing.Size(600, 256);
			this.ResumeLayout(false);
		}
		#endregion

		public void updateDisplay()
		{
			this.vgb_pat_offset.updateValue();
			this.vgb_max_time_slots.updateValue();
			this.vgb_port_arb_cap.updateValue();
			this.vgb_reject_snoop.updateValue();
			this.vgb_vc_enable.updateValue();
			this.vgb_vc_id.updateValue();
			this.vgb_port_arb_select.updateValue();
			this.vgb_load_pat.updateValue();
			this.vgb_tc_vc_map.updateValue();
			this.vgb_vc_negotiation_pending.updateValue();
			this.vgb_pat_status.updateValue();
		}

		/// <summary>
		/// offset of the port arbitration table, in 16 byte units
		/// </summary>
		public uint getPAT_Offset()
		{
			return this.vgb_pat_offset.UInt32Value;
		}

		public uint getArb_Select()
		{
			// Bits 19..17 of the control dword, read anew from the master: data 0x00040000 gives
			// (0x00040000 & 0xE0000) >> 17 = 2.
			return this.vgb_port_arb_select.UInt32Value;
		}
	}
}
