using System;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// TC/VC mapping page; it has no settings yet and saves its section empty.
	/// </summary>
	public class MappingDisplay : System.Windows.Forms.UserControl, TestPage
	{
		public static string PAGE_NAME = "VC Mapping";

		private ExerciserTest testfather;
		private System.Windows.Forms.Label l_title;

		public MappingDisplay(ExerciserTest testfather)
		{
			this.testfather = testfather;
			InitializeComponent();
		}

		public ExerciserTest TestFather { get { return testfather; } }
		public string PageName { get { return PAGE_NAME; } }
		public ExerciserTest.TEST_PAGE PageID { get { return ExerciserTest.TEST_PAGE.TEST_PAGE_VC_MAPPING; } }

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
		public object[] getFriendInformation(object[] request)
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
			savecontrol.AddSaveItem(SaveControl.SAVEITEMS.TCVCMAPPING_SETUP, false);
		}

		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave)
		{
			if (!SaveControl.checkForItemInList(itemstosave, SaveControl.SAVEITEMS.TCVCMAPPING_SETUP)) return "";
			return "<TCVCMappingSetup></TCVCMappingSetup>";
		}

		/// <summary>
		/// Reads past the section up to its closing tag.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.IsEmptyElement) return;
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "TCVCMappingSetup")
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
			this.l_title.Text = "TC/VC Mapping";
			// 
			// MappingDisplay
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.l_title });
			this.Name = "MappingDisplay";
			this.Size = new System.Drawing.Size(752, 464);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
