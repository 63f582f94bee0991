/*
 * Builds a checkbox tree of a SaveControl's groups and items, tagging each node with its enum
 * value, and lets the user choose what to write or read. Each check the user makes is passed to
 * the SaveControl, and then every box is redrawn from the SaveControl's state. A flag stops that
 * redraw from feeding back into the check handler. The caller reads the choices back from the
 * SaveControl and the text from Description, after the OK or Cancel button has set the
 * DialogResult.
 */
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Lets the user pick the groups and items of a setup to save, export, open or import, and
	/// shows the setup's description (editable when writing a file). Every check goes through the
	/// SaveControl, so items that a checked item depends on stay checked.
	/// </summary>
	public class SaveExportDialog : System.Windows.Forms.Form
	{
		public enum MODE
		{
			LOAD,
			IMPORT,
			SAVE,
			EXPORT
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label l_description;
		private System.Windows.Forms.TextBox tb_description;
		private System.Windows.Forms.Label l_items;
		private System.Windows.Forms.TreeView tv_items;
		private System.Windows.Forms.Button b_ok;
		private System.Windows.Forms.Button b_cancel;

		private SaveControl savecontrol;
		/// <summary>
		/// True while updateChecks is setting boxes, so that the AfterCheck events raised by those
		/// assignments do not call back into the SaveControl.
		/// </summary>
		private bool updating = false;

		public SaveExportDialog(SaveControl savecontrol, string description, MODE mode)
		{
			InitializeComponent();

			this.savecontrol = savecontrol;
			this.tb_description.Text = description;
			this.tb_description.ReadOnly = (mode == MODE.LOAD || mode == MODE.IMPORT);
			switch (mode)
			{
				case MODE.LOAD:
					this.Text = "Open Setup";
					this.b_ok.Text = "Open";
					break;
				case MODE.IMPORT:
					this.Text = "Import Setup";
					this.b_ok.Text = "Import";
					break;
				case MODE.SAVE:
					this.Text = "Save Setup";
					this.b_ok.Text = "Save";
					break;
				case MODE.EXPORT:
					this.Text = "Export Setup";
					this.b_ok.Text = "Export";
					break;
			}

			foreach (SaveControl.SAVEITEMGROUPS group in this.savecontrol.getAllSaveItemGroups())
			{
				TreeNode groupnode = new TreeNode(SaveControl.getNameForGroup(group));
				// The Tag holds the enum value, and tv_items_AfterCheck tells groups from items by
				// the Tag's type.
				groupnode.Tag = group;
				foreach (SaveControl.SAVEITEMS item in this.savecontrol.getAllSaveItemsForGroup(group))
				{
					TreeNode itemnode = new TreeNode(SaveControl.getNameForSaveItem(item));
					itemnode.Tag = item;
					groupnode.Nodes.Add(itemnode);
				}
				this.tv_items.Nodes.Add(groupnode);
			}
			this.tv_items.ExpandAll();
			// Shows the SaveControl's current checks before the user changes anything.
			this.updateChecks();
		}

		public string Description
		{
			get
			{
				return this.tb_description.Text;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.l_description = new System.Windows.Forms.Label();
			this.tb_description = new System.Windows.Forms.TextBox();
			this.l_items = new System.Windows.Forms.Label();
			this.tv_items = new System.Windows.Forms.TreeView();
			this.b_ok = new System.Windows.Forms.Button();
			this.b_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// l_description
			// 
			this.l_description.Location = new System.Drawing.Point(12, 9);
			this.l_description.Name = "l_description";
			this.l_description.Size = new System.Drawing.Size(360, 16);
			this.l_description.TabIndex = 0;
			this.l_description.Text = "Description:";
			// 
			// tb_description
			// 
			this.tb_description.Location = new System.Drawing.Point(12, 28);
			this.tb_description.Multiline = true;
			this.tb_description.Name = "tb_description";
			this.tb_description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_description.Size = new System.Drawing.Size(360, 60);
			this.tb_description.TabIndex = 1;
			// 
			// l_items
			// 
			this.l_items.Location = new System.Drawing.Point(12, 96);
			this.l_items.Name = "l_items";
			this.l_items.Size = new System.Drawing.Size(360, 16);
			this.l_items.TabIndex = 2;
			this.l_items.Text = "Setup items:";
			// 
			// tv_items
			// 
			this.tv_items.CheckBoxes = true;
			this.tv_items.Location = new System.Drawing.Point(12, 115);
			this.tv_items.Name = "tv_items";
			this.tv_items.Size = new System.Drawing.Size(360, 230);
			this.tv_items.TabIndex = 3;
			this.tv_items.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_items_AfterCheck);
			// 
			// b_ok
			// 
			this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.b_ok.Location = new System.Drawing.Point(216, 355);
			this.b_ok.Name = "b_ok";
			this.b_ok.Size = new System.Drawing.Size(75, 23);
			this.b_ok.TabIndex = 4;
			this.b_ok.Text = "OK";
			// 
			// b_cancel
			// 
			this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.b_cancel.Location = new System.Drawing.Point(297, 355);
			this.b_cancel.Name = "b_cancel";
			this.b_cancel.Size = new System.Drawing.Size(75, 23);
			this.b_cancel.TabIndex = 5;
			this.b_cancel.Text = "Cancel";
			// 
			// SaveExportDialog
			// 
			this.AcceptButton = this.b_ok;
			this.CancelButton = this.b_cancel;
			this.ClientSize = new System.Drawing.Size(384, 388);
			this.Controls.Add(this.l_description);
			this.Controls.Add(this.tb_description);
			this.Controls.Add(this.l_items);
			this.Controls.Add(this.tv_items);
			this.Controls.Add(this.b_ok);
			this.Controls.Add(this.b_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveExportDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sets every box from the SaveControl, which may have checked more than the user asked for.
		/// </summary>
		private void updateChecks()
		{
			this.updating = true;
			foreach (TreeNode groupnode in this.tv_items.Nodes)
			{
				groupnode.Checked = this.savecontrol.getSaveGroupChecked((SaveControl.SAVEITEMGROUPS)groupnode.Tag);
				foreach (TreeNode itemnode in groupnode.Nodes)
				{
					itemnode.Checked = this.savecontrol.getSaveItemChecked((SaveControl.SAVEITEMS)itemnode.Tag);
				}
			}
			this.updating = false;
		}

		private void tv_items_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Example: checking an item that another item depends on makes setSaveItemChecked
			// check both; updateChecks then ticks the second box, and the AfterCheck event that
			// raises returns here.
			if (this.updating) return;

			if (e.Node.Tag is SaveControl.SAVEITEMGROUPS)
			{
				this.savecontrol.setSaveGroupChecked((SaveControl.SAVEITEMGROUPS)e.Node.Tag, e.Node.Checked);
			}
			else
			{
				this.savecontrol.setSaveItemChecked((SaveControl.SAVEITEMS)e.Node.Tag, e.Node.Checked);
			}
			// Redraws from the SaveControl, since a change to one node may change the state of
			// others.
			this.updateChecks();
		}
	}
}
