/*
 * Defines the contract for a test page: a name and ID, applying or invalidating pending changes,
 * user-level changes, XML save and load of selected items, menu and toolbar contributions, and
 * clipboard copy and paste.
 */
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public interface TestPage
	{
		string PageName 
		{ get;
		}
		
		ExerciserTest.TEST_PAGE PageID
		{ get;
		}
		
		void unregisterCallbacksFromExerciser();
		/// <summary>
		/// Request and reply are untyped object arrays, so their layout is not fixed by this
		/// interface.
		/// </summary>
		object[] getFriendInformation(object[] request);
		bool applyChangesNeeded();
		bool applyChanges();
		void InvalidateContent();
		bool acceptUserLevelChange(FeatureTable.FEATURE_MODES newusermode);
		/// <summary>
		/// SaveControl is passed by ref, so an implementation may replace the caller's instance.
		/// </summary>
		void updateSaveControl(ref SaveControl savecontrol);
		string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave);
		void setContentFromXML(System.Xml.XmlValidatingReader xmlreader, SaveControl.SAVEITEMS[] itemstoload);
		MainWindow.MenuItemTransporter[] getMenuItems();
		Crownwood.DotNetMagic.Controls.Command.CommandBase[] getToolBarButtons();
		void CopyToClipBoard();
		void PasteFromClipBoard();
		bool SupportsCopy { get; }
		bool SupportsPaste { get; }
	}
}
