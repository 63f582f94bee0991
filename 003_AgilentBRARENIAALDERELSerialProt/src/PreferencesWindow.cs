/*
 * Puts each of the three master packet viewers on its own tab. Below each viewer is a row for
 * editing its column names as a semicolon-separated list, and a line listing the current widths.
 * Set Columns writes the names, then sets the widths again so the change is reported.
 * SettingsChanged refreshes a tab when widths change elsewhere. The viewers are only borrowed and
 * are taken out again on dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Column settings of the three master packet viewers. The viewers themselves are shown, so a
	/// column width dragged here is the master's; the column names are edited as text. The pages
	/// follow through AnalyzerControlConfig's MasterAnalyzerControlConfigChange.
	/// </summary>
	public class PreferencesWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tab captions, in the same order as viewers.
		/// </summary>
		private static string[] TITLES = { "Request", "Behavior", "Completion" };

		// indexed by AnalyzerControlConfig.AnalyzerControlTypes
		private PacketViewer[] viewers;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage[] tabpages;
		private System.Windows.Forms.Panel[] p_settings;
		private System.Windows.Forms.TextBox[] tb_columns;
		private System.Windows.Forms.Button[] b_set_columns;
		private System.Windows.Forms.Label[] l_widths;

		public PreferencesWindow(ProtocolWrapper reqW, PacketViewer reqV, ProtocolWrapper behW, PacketViewer behV, ProtocolWrapper cplW, PacketViewer cplV)
		{
			// This order must match AnalyzerControlTypes, which SettingsChanged casts to an index;
			// the wrapper arguments are not kept.
			this.viewers = new PacketViewer[] { reqV, behV, cplV };
			InitializeComponent();
			for (int i = 0; i < viewers.Length; i++)
				showSettings(i);
		}

		/// <summary>
		/// The master viewers outlive this window, so they are taken out before it is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				for (int i = 0; i < viewers.Length; i++)
					this.tabpages[i].Controls.Remove(this.viewers[i]);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called by AnalyzerControlConfig when the column widths of a master viewer changed.
		/// </summary>
		public void SettingsChanged(AnalyzerControlConfig.AnalyzerControlTypes type, string arguments)
		{
			showSettings((int)type);
		}

		private void showSettings(int i)
		{
			// Columns A and B appear as "A;B".
			this.tb_columns[i].Text = string.Join(";", this.viewers[i].ColumnNames);
			Hashtable widths = this.viewers[i].getColWidths(0);
			string text = "";
			foreach (string name in this.viewers[i].ColumnNames)
				text += name + " = " + (widths.ContainsKey(name) ? widths[name] : "-") + "   ";
			this.l_widths[i].Text = "Widths: " + text;
		}

		#region Designer
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabpages = new System.Windows.Forms.TabPage[3];
			this.p_settings = new System.Windows.Forms.Panel[3];
			this.tb_columns = new System.Windows.Forms.TextBox[3];
			this.b_set_columns = new System.Windows.Forms.Button[3];
			this.l_widths = new System.Windows.Forms.Label[3];
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			for (int i = 0; i < 3; i++)
			{
				this.tabpages[i] = new System.Windows.Forms.TabPage();
				this.p_settings[i] = new System.Windows.Forms.Panel();
				this.tb_columns[i] = new System.Windows.Forms.TextBox();
				this.b_set_columns[i] = new System.Windows.Forms.Button();
				this.l_widths[i] = new System.Windows.Forms.Label();
				// 
				// tb_columns
				// 
				this.tb_columns[i].Location = new System.Drawing.Point(8, 8);
				this.tb_columns[i].Name = "tb_columns" + i;
				this.tb_columns[i].Size = new System.Drawing.Size(440, 20);
				this.tb_columns[i].TabIndex = 0;
				// 
				// b_set_columns
				// 
				this.b_set_columns[i].Location = new System.Drawing.Point(456, 6);
				this.b_set_columns[i].Name = "b_set_columns" + i;
				this.b_set_columns[i].Size = new System.Drawing.Size(96, 24);
				this.b_set_columns[i].TabIndex = 1;
				this.b_set_columns[i].Tag = i;
				this.b_set_columns[i].Text = "Set Columns";
				this.b_set_columns[i].Click += new System.EventHandler(this.b_set_columns_Click);
				// 
				// l_widths
				// 
				this.l_widths[i].Location = new System.Drawing.Point(8, 36);
				this.l_widths[i].Name = "l_widths" + i;
				this.l_widths[i].Size = new System.Drawing.Size(544, 16);
				this.l_widths[i].TabIndex = 2;
				// 
				// p_settings
				// 
				this.p_settings[i].Controls.AddRange(new System.Windows.Forms.Control[] { this.tb_columns[i], this.b_set_columns[i], this.l_widths[i] });
				this.p_settings[i].Dock = System.Windows.Forms.DockStyle.Bottom;
				this.p_settings[i].Name = "p_settings" + i;
				this.p_settings[i].Size = new System.Drawing.Size(560, 60);
				this.p_settings[i].TabIndex = 1;
				// 
				// viewer
				// 
				this.viewers[i].Dock = System.Windows.Forms.DockStyle.Fill;
				// 
				// tabpages
				// 
				this.tabpages[i].Controls.AddRange(new System.Windows.Forms.Control[] { this.viewers[i], this.p_settings[i] });
				this.tabpages[i].Name = "tabpage" + i;
				this.tabpages[i].TabIndex = i;
				this.tabpages[i].Text = TITLES[i];
			}
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(this.tabpages);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.TabIndex = 0;
			// 
			// PreferencesWindow
			// 
			this.ClientSize = new System.Drawing.Size(576, 320);
			this.Controls.Add(this.tabControl1);
			this.Name = "PreferencesWindow";
			this.Text = "Preferences";
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region GUI_EVENTS
		/// <summary>
		/// Setting the widths again reports the change, so that the pages take the new columns.
		/// </summary>
		private void b_set_columns_Click(object sender, System.EventArgs e)
		{
			// Tag holds the tab index set in InitializeComponent.
			int i = (int)((Button)sender).Tag;
			// Empty entries are dropped, so "A;;B;" gives columns A and B.
			this.viewers[i].ColumnNames = this.tb_columns[i].Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			// Setting the same widths again is what makes the change reach the pages.
			this.viewers[i].setColWidths(0, this.viewers[i].getColWidths(0));
			showSettings(i);
		}
		#endregion
	}
}
