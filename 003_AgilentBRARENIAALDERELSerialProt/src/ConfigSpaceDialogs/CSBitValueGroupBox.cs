using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// A CSValueGroupBox that also lists the field's bits, one check box each, named by
	/// BitDescription (entry 0 is the field's lowest bit) and numbered from DisplayStartBitNr.
	/// </summary>
	public class CSBitValueGroupBox : CSValueGroupBox
	{
		private System.Windows.Forms.CheckedListBox clb_bits;
		private string[] bitdescription = new string[0];
		private int displaystartbitnr = 0;
		private bool updating = false;

		public CSBitValueGroupBox()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.clb_bits = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// clb_bits
			// 
			this.clb_bits.CheckOnClick = true;
			this.clb_bits.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clb_bits.IntegralHeight = false;
			this.clb_bits.Name = "clb_bits";
			this.clb_bits.TabIndex = 1;
			this.clb_bits.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_bits_ItemCheck);
			// 
			// CSBitValueGroupBox
			// 
			this.Controls.Add(this.clb_bits);
			// the list fills what the value box docked on top leaves
			this.clb_bits.BringToFront();
			this.ResumeLayout(false);
		}
		#endregion

		public string[] BitDescription
		{
			get { return this.bitdescription; }
			set { this.bitdescription = value; }
		}

		public int DisplayStartBitNr
		{
			get { return this.displaystartbitnr; }
			set { this.displaystartbitnr = value; }
		}

		protected override void showValue(uint value)
		{
			base.showValue(value);
			this.updating = true;
			int bits = this.getBitCount();
			if (this.clb_bits.Items.Count != bits)
			{
				this.clb_bits.Items.Clear();
				for (int i = 0; i < bits; i++)
				{
					this.clb_bits.Items.Add("Bit " + (this.DisplayStartBitNr + i) + ": " + (i < this.bitdescription.Length ? this.bitdescription[i] : ""));
				}
			}
			for (int i = 0; i < bits; i++)
			{
				this.clb_bits.SetItemChecked(i, ((value >> i) & 1) != 0);
			}
			this.updating = false;
		}

		private void clb_bits_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			if (!this.EnabledAllowed)
			{
				e.NewValue = e.CurrentValue;
				return;
			}
			uint value = this.UInt32Value;
			if (e.NewValue == CheckState.Checked)
			{
				value |= (1u << e.Index);
			}
			else
			{
				value &= ~(1u << e.Index);
			}
			this.writeValue(value);
		}
	}
}
