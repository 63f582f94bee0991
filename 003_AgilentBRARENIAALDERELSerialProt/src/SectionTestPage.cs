using System;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// A test page that has no settings yet: it shows its title and saves its setup-file section
	/// empty. The decoder, mapping, error and memory pages are such pages.
	/// </summary>
	public class SectionTestPage : System.Windows.Forms.UserControl, TestPage
	{
		private ExerciserTest testfather;
		private string pagename;
		private ExerciserTest.TEST_PAGE pageid;
		private SaveControl.SAVEITEMS saveitem;
		private string section;
		private System.Windows.Forms.Label l_title;

		protected SectionTestPage(ExerciserTest testfather, string pagename, ExerciserTest.TEST_PAGE pageid, SaveControl.SAVEITEMS saveitem, string section, string title)
		{
			this.testfather = testfather;
			this.pagename = pagename;
			this.pageid = pageid;
			this.saveitem = saveitem;
			this.section = section;
			InitializeComponent();
			this.l_title.Text = title;
			this.Name = GetType().Name;
		}

		public ExerciserTest TestFather { get { return testfather; } }
		public string PageName { get { return pagename; } }
		public ExerciserTest.TEST_PAGE PageID { get { return pageid; } }

		#region TestPage
		public MainWindow.MenuItemTransporter[] getMenuItems()
		{
			return new MainWindow.MenuItemTransporter[0];
		}
		public Crownwood.DotNetMagic.Controls.Command.CommandBase[] getToolBarButtons()
		{
			return null;
		}
		public void unregisterCallbacksFromExerciser()
		{
		}
		public virtual object[] getFriendInformation(object[] request)
		{
			return null;
		}
		public bool applyChangesNeeded()
		{
			return false;
		}
		public bool applyChanges()
		{
			return true;
		}
		public void InvalidateContent()
		{
		}
		public bool acceptUserLevelChange(FeatureTable.FEATURE_MODES newusermode)
		{
			return true;
		}
		public void CopyToClipBoard()
		{
		}
		public void PasteFromClipBoard()
		{
		}
		public bool SupportsCopy { get { return false; } }
		public bool SupportsPaste { get { return false; } }

		public void updateSaveControl(ref SaveControl savecontrol)
		{
			savecontrol.AddSaveItem(this.saveitem, false);
		}

		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave)
		{
			if (!SaveControl.checkForItemInList(itemstosave, this.saveitem)) return "";
			return "<" + this.section + "></" + this.section + ">";
		}

		/// <summary>
		/// Reads past the section up to its closing tag.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.IsEmptyElement) return;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == this.section)
					return;
			}
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.l_title = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// l_title
			// 
			this.l_title.Location = new System.Drawing.Point(8, 8);
			this.l_title.Name = "l_title";
			this.l_title.Size = new System.Drawing.Size(400, 16);
			this.l_title.TabIndex = 0;
			// 
			// SectionTestPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.l_title });
			this.Size = new System.Drawing.Size(752, 464);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
