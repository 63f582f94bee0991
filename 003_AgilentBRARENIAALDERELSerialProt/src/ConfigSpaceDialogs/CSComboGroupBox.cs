using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	/// <summary>
	/// A config space field chosen from a list: entry i of PredefinedValues stands for the field
	/// value i.
	/// </summary>
	public class CSComboGroupBox : CSValueGroupBox
	{
		private System.Windows.Forms.ComboBox cb_value;
		private string[] predefinedvalues = new string[0];
		private bool updating = false;

		public CSComboGroupBox()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.cb_value = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cb_value
			// 
			this.cb_value.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_value.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_value.Name = "cb_value";
			this.cb_value.TabIndex = 0;
			this.cb_value.SelectedIndexChanged += new System.EventHandler(this.cb_value_SelectedIndexChanged);
			// 
			// CSComboGroupBox
			// 
			this.Controls.Remove(this.tb_value);
			this.Controls.Add(this.cb_value);
			this.ResumeLayout(false);
		}
		#endregion

		public string[] PredefinedValues
		{
			get { return this.predefinedvalues; }
			set
			{
				this.predefinedvalues = value;
				this.cb_value.Items.Clear();
				this.cb_value.Items.AddRange(value);
			}
		}

		protected override void showValue(uint value)
		{
			this.updating = true;
			this.cb_value.Enabled = this.EnabledAllowed;
			this.cb_value.SelectedIndex = (value < this.cb_value.Items.Count ? (int)value : -1);
			this.updating = false;
		}

		private void cb_value_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.updating || (this.cb_value.SelectedIndex < 0))
			{
				return;
			}
			if ((uint)this.cb_value.SelectedIndex != this.UInt32Value)
			{
				this.writeValue((uint)this.cb_value.SelectedIndex);
			}
		}
	}
}
