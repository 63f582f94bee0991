using System;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// A test page that saves its own section of the setup file, under its save items. On its own it
	/// has no settings: it shows its title and saves the section empty. The decoder, mapping, error
	/// and memory pages are such pages.
	/// </summary>
	public class SectionTestPage : System.Windows.Forms.UserControl, TestPage
	{
		private ExerciserTest testfather;
		private string pagename;
		private ExerciserTest.TEST_PAGE pageid;
		private SaveControl.SAVEITEMS[] saveitems;
		private string section;
		private System.Windows.Forms.Label l_title;

		protected SectionTestPage(ExerciserTest testfather, string pagename, ExerciserTest.TEST_PAGE pageid, SaveControl.SAVEITEMS saveitem, string section, string title)
			: this(testfather, pagename, pageid, section, saveitem)
		{
			InitializeComponent();
			this.l_title.Text = title;
		}

		/// <summary>
		/// A page with settings lays out its own controls.
		/// </summary>
		protected SectionTestPage(ExerciserTest testfather, string pagename, ExerciserTest.TEST_PAGE pageid, string section, params SaveControl.SAVEITEMS[] saveitems)
		{
			this.testfather = testfather;
			this.pagename = pagename;
			this.pageid = pageid;
			this.saveitems = saveitems;
			this.section = section;
			this.Name = GetType().Name;
		}

		public ExerciserTest TestFather { get { return testfather; } }
		public string PageName { get { return pagename; } }
		public ExerciserTest.TEST_PAGE PageID { get { return pageid; } }
		protected SaveControl.SAVEITEMS[] SaveItems { get { return saveitems; } }

		#region TestPage
		public MainWindow.MenuItemTransporter[] getMenuItems()
		{
			return new MainWindow.MenuItemTransporter[0];
		}
		public Crownwood.DotNetMagic.Controls.Command.CommandBase[] getToolBarButtons()
		{
			return null;
		}
		public virtual void unregisterCallbacksFromExerciser()
		{
		}
		public virtual object[] getFriendInformation(object[] request)
		{
			return null;
		}
		public virtual bool applyChangesNeeded()
		{
			return false;
		}
		public virtual bool applyChanges()
		{
			return true;
		}
		public virtual void InvalidateContent()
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
			foreach (SaveControl.SAVEITEMS item in this.saveitems)
				savecontrol.AddSaveItem(item, false);
		}

		/// <summary>
		/// The section is left out unless one of the page's save items is to be saved.
		/// </summary>
		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave)
		{
			foreach (SaveControl.SAVEITEMS item in this.saveitems)
			{
				if (SaveControl.checkForItemInList(itemstosave, item))
					return "<" + this.section + ">" + getSectionContent(itemstosave) + "</" + this.section + ">";
			}
			return "";
		}

		/// <summary>
		/// Hands each element up to the section's closing tag to readElement, then calls
		/// sectionRead.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.IsEmptyElement) return;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
					readElement(reader, itemstoload);
				else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == this.section)
				{
					sectionRead(itemstoload);
					return;
				}
			}
		}
		#endregion

		#region Section
		protected virtual string getSectionContent(SaveControl.SAVEITEMS[] itemstosave)
		{
			return "";
		}
		protected virtual void readElement(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
		}
		protected virtual void sectionRead(SaveControl.SAVEITEMS[] itemstoload)
		{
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
