using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// Shows and edits one field of a capability: the bits DWPosMask of the capability's dword
	/// DWOffset, read from and written to the master's config space. The box is coloured by the
	/// field's mask bits (all set: BackColorRWMask, some set: BackColorMixedMask); its context
	/// menu sets them. An edit is written when Enter is pressed or the box is left.
	/// </summary>
	public class CSValueGroupBox : System.Windows.Forms.GroupBox, ConfigSpaceValue
	{
		protected System.Windows.Forms.TextBox tb_value;
		private System.Windows.Forms.ContextMenu cm_mask;
		private System.Windows.Forms.MenuItem mi_mask_rw;
		private System.Windows.Forms.MenuItem mi_mask_ro;

		private ConfigSpaceCapability cscapability = null;
		private long dwoffset = 0;
		private long dwposmask = 0xFFFFFFFF;
		private bool enabledallowed = true;
		private Color backcolormixedmask = Color.Yellow;
		private Color backcolorrwmask = Color.LightBlue;
		private NUMERIC_VALUE_TEXTBOX_CODING displaycoding = NUMERIC_VALUE_TEXTBOX_CODING.HEX;

		public event EventHandler NewValueWritten;
		public event EventHandler NewMaskWritten;
		public event EventHandler ValueMaskUpdated;

		public CSValueGroupBox()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.tb_value = new System.Windows.Forms.TextBox();
			this.cm_mask = new System.Windows.Forms.ContextMenu();
			this.mi_mask_rw = new System.Windows.Forms.MenuItem();
			this.mi_mask_ro = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// tb_value
			// 
			this.tb_value.Dock = System.Windows.Forms.DockStyle.Top;
			this.tb_value.Name = "tb_value";
			this.tb_value.TabIndex = 0;
			this.tb_value.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_value_KeyDown);
			this.tb_value.Leave += new System.EventHandler(this.tb_value_Leave);
			// 
			// cm_mask
			// 
			this.cm_mask.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mi_mask_rw,
				this.mi_mask_ro});
			// 
			// mi_mask_rw
			// 
			this.mi_mask_rw.Index = 0;
			this.mi_mask_rw.Text = "Read/Write";
			this.mi_mask_rw.Click += new System.EventHandler(this.mi_mask_rw_Click);
			// 
			// mi_mask_ro
			// 
			this.mi_mask_ro.Index = 1;
			this.mi_mask_ro.Text = "Read Only";
			this.mi_mask_ro.Click += new System.EventHandler(this.mi_mask_ro_Click);
			// 
			// CSValueGroupBox
			// 
			this.Controls.Add(this.tb_value);
			this.ContextMenu = this.cm_mask;
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		public ConfigSpaceCapability CSCapability
		{
			get { return this.cscapability; }
			set { this.cscapability = value; }
		}

		/// <summary>
		/// index of the dword in the capability
		/// </summary>
		public long DWOffset
		{
			get { return this.dwoffset; }
			set { this.dwoffset = value; }
		}

		/// <summary>
		/// the bits of the field in its dword
		/// </summary>
		public long DWPosMask
		{
			get { return this.dwposmask; }
			set { this.dwposmask = value; }
		}

		/// <summary>
		/// false: the field is shown but cannot be edited
		/// </summary>
		public bool EnabledAllowed
		{
			get { return this.enabledallowed; }
			set { this.enabledallowed = value; }
		}

		public Color BackColorMixedMask
		{
			get { return this.backcolormixedmask; }
			set { this.backcolormixedmask = value; }
		}

		public Color BackColorRWMask
		{
			get { return this.backcolorrwmask; }
			set { this.backcolorrwmask = value; }
		}

		public NUMERIC_VALUE_TEXTBOX_CODING DisplayCoding
		{
			get { return this.displaycoding; }
			set { this.displaycoding = value; }
		}

		/// <summary>
		/// the field's value, shifted down to bit 0
		/// </summary>
		public uint UInt32Value
		{
			get
			{
				uint data;
				this.CSCapability.Master.readDataDW(this.CSCapability, (uint)(this.DWOffset * 4), out data);
				return (data & (uint)this.DWPosMask) >> this.getShift();
			}
		}
		#endregion

		/// <summary>
		/// reads value and mask of the field again and shows them
		/// </summary>
		public void updateValue()
		{
			uint mask;
			this.CSCapability.Master.readMaskDW(this.CSCapability, (uint)(this.DWOffset * 4), out mask);
			mask &= (uint)this.DWPosMask;
			if (mask == 0)
			{
				this.ResetBackColor();
			}
			else if (mask == (uint)this.DWPosMask)
			{
				this.BackColor = this.BackColorRWMask;
			}
			else
			{
				this.BackColor = this.BackColorMixedMask;
			}
			this.mi_mask_rw.Enabled = this.EnabledAllowed;
			this.mi_mask_ro.Enabled = this.EnabledAllowed;

			this.showValue(this.UInt32Value);

			if (this.ValueMaskUpdated != null)
			{
				this.ValueMaskUpdated(this, new EventArgs());
			}
		}

		protected virtual void showValue(uint value)
		{
			this.tb_value.ReadOnly = !this.EnabledAllowed;
			this.tb_value.Text = this.formatValue(value);
		}

		/// <summary>
		/// writes the field's value into its dword, the other bits of the dword stay
		/// </summary>
		protected void writeValue(uint value)
		{
			if (this.EnabledAllowed)
			{
				uint data;
				uint b_offset = (uint)(this.DWOffset * 4);
				this.CSCapability.Master.readDataDW(this.CSCapability, b_offset, out data);
				data = (data & ~(uint)this.DWPosMask) | ((value << this.getShift()) & (uint)this.DWPosMask);
				this.CSCapability.Master.writeDataDW(this.CSCapability, b_offset, data);
				if (this.NewValueWritten != null)
				{
					this.NewValueWritten(this, new EventArgs());
				}
			}
			this.updateValue();
		}

		private void writeMask(bool readwrite)
		{
			uint mask;
			uint b_offset = (uint)(this.DWOffset * 4);
			this.CSCapability.Master.readMaskDW(this.CSCapability, b_offset, out mask);
			if (readwrite)
			{
				mask |= (uint)this.DWPosMask;
			}
			else
			{
				mask &= ~(uint)this.DWPosMask;
			}
			this.CSCapability.Master.writeMaskDW(this.CSCapability, b_offset, mask);
			if (this.NewMaskWritten != null)
			{
				this.NewMaskWritten(this, new EventArgs());
			}
			this.updateValue();
		}

		/// <summary>
		/// position of the field's lowest bit
		/// </summary>
		private int getShift()
		{
			int shift = 0;
			while ((shift < 31) && ((((uint)this.DWPosMask >> shift) & 1) == 0))
			{
				shift++;
			}
			return shift;
		}

		/// <summary>
		/// width of the field in bits
		/// </summary>
		protected int getBitCount()
		{
			int top = 31;
			while ((top > 0) && ((((uint)this.DWPosMask >> top) & 1) == 0))
			{
				top--;
			}
			return top - this.getShift() + 1;
		}

		private string formatValue(uint value)
		{
			int bits = this.getBitCount();
			switch (this.DisplayCoding)
			{
				case NUMERIC_VALUE_TEXTBOX_CODING.BINARY:
					return Convert.ToString((long)value, 2).PadLeft(bits, '0');
				case NUMERIC_VALUE_TEXTBOX_CODING.DEC:
					return value.ToString();
				case NUMERIC_VALUE_TEXTBOX_CODING.STRING_CODING:
					string s = "";
					for (int i = (bits + 7) / 8 - 1; i >= 0; i--)
					{
						uint b = (value >> (8 * i)) & 0xFF;
						s += ((b >= 0x20) && (b < 0x7F)) ? (char)b : '.';
					}
					return s;
				default:
					return "0x" + value.ToString("X" + ((bits + 3) / 4));
			}
		}

		/// <returns>false if the text is no value of the field's coding and width</returns>
		private bool parseValue(string text, out uint value)
		{
			try
			{
				switch (this.DisplayCoding)
				{
					case NUMERIC_VALUE_TEXTBOX_CODING.BINARY:
						value = Convert.ToUInt32(text.Trim(), 2);
						break;
					case NUMERIC_VALUE_TEXTBOX_CODING.DEC:
						value = UInt32.Parse(text.Trim());
						break;
					case NUMERIC_VALUE_TEXTBOX_CODING.STRING_CODING:
						value = 0;
						foreach (char c in text)
						{
							value = (value << 8) | (byte)c;
						}
						break;
					default:
						value = Convert.ToUInt32(text.Trim(), 16);
						break;
				}
			}
			catch (Exception)
			{
				value = 0;
				return false;
			}
			return ((((value << this.getShift()) & (uint)this.DWPosMask) >> this.getShift()) == value);
		}

		private void commitText()
		{
			uint value;
			if (this.parseValue(this.tb_value.Text, out value) && (value != this.UInt32Value))
			{
				this.writeValue(value);
			}
			else
			{
				this.showValue(this.UInt32Value);
			}
		}

		private void tb_value_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.commitText();
			}
		}

		private void tb_value_Leave(object sender, System.EventArgs e)
		{
			this.commitText();
		}

		private void mi_mask_rw_Click(object sender, System.EventArgs e)
		{
			this.writeMask(true);
		}

		private void mi_mask_ro_Click(object sender, System.EventArgs e)
		{
			this.writeMask(false);
		}
	}
}
