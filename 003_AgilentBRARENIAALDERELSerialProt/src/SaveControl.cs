namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	using System;
	using System.Collections;
    using System.Windows.Forms;

	/// <summary>
	/// Summary description for SaveControl.
	/// </summary>
	public class SaveControl
	{
		/// <summary>
		/// available save items
		/// </summary>
		/// <remarks>WHEN YOU MODIFY THIS, YOU NEED TO WORK THROUGH THE FILE TO FIND HARD
		/// CODED SAVEITEM ARRAYS</remarks>
		public enum SAVEITEMS
		{
			GENERAL_SETUP		= 0,
			TCVCMAPPING_SETUP	= 1,
			DECODER_SETUP		= 2,
			CONFIGSPACE_SETUP	= 3,
			BLOCK_MEMORY_PATTERN_TERM_SETUP	= 4,
			BLOCK_MEMORY_HWA_SETUP	= 5,
			BLOCK_MEMORY_HWB_SETUP	= 6,
			BLOCK_MEMORY_HWC_SETUP	= 7,
			SEND_IMMEDIATE_SETUP	= 8,
			COMPLETION_QUEUE_0	= 9,
			COMPLETION_QUEUE_1	= 10,
			ERROR_SETUP			= 11,
			MEMORY_SETUP		= 12
		}

		/// <summary>
		/// available save item groups
		/// </summary>
		/// <remarks>WHEN YOU MODIFY THIS, YOU NEED TO WORK THROUGH THE FILE TO FIND HARD
		/// CODED SAVEITEM ARRAYS</remarks>
		public enum SAVEITEMGROUPS
		{
			GENERAL_SETUP			= 0,
			ERROR_SETUP				= 1,
			TCVCMAPPING_SETUP		= 2,
			DECODER_SETUP			= 3,
			CONFIGSPACE_SETUP		= 4,
			BLOCK_MEMORY_SETUP		= 5,
			SEND_IMMEDIATE_SETUP	= 6,
			COMPLETION_SETUP		= 7,
			MEMORY_SETUP			= 8
		}

		/// <summary>
		/// Starts with an empty list and ItemListChanged false.
		/// </summary>
		public SaveControl()
		{
			resetAll();
		}
		#region display name methods
		/// <summary>
		/// for output
		/// </summary>
		public static string getNameForSaveItem( SAVEITEMS type )
		{
			switch ( type )
			{
				case SAVEITEMS.COMPLETION_QUEUE_0:
					return "Completerlines of Queue 0";
				case SAVEITEMS.COMPLETION_QUEUE_1:
					return "Completerlines of Queue 1";
				case SAVEITEMS.CONFIGSPACE_SETUP:
					return ConfigSpaceDisplay.PAGE_NAME;
				case SAVEITEMS.DECODER_SETUP:
					return DecoderDisplay.PAGE_NAME;
				case SAVEITEMS.GENERAL_SETUP:
					return GeneralDisplay.PAGE_NAME;
				case SAVEITEMS.ERROR_SETUP:
					return ErrorDisplay.PAGE_NAME;
				case SAVEITEMS.MEMORY_SETUP:
					return MemoryDisplay.PAGE_NAME;
				case SAVEITEMS.BLOCK_MEMORY_HWA_SETUP:
					return "Blocklines of Hardware Channel A";
				case SAVEITEMS.BLOCK_MEMORY_HWB_SETUP:
					return "Blocklines of Hardware Channel B";
				case SAVEITEMS.BLOCK_MEMORY_HWC_SETUP:
					return "Blocklines of Hardware Channel C";
				case SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP:
					return "Pattern Term";
				case SAVEITEMS.SEND_IMMEDIATE_SETUP:
					return "Send Single Packet - Requests";
			}
			// TCVCMAPPING_SETUP has no case of its own and gets this name, as does any value not
			// listed above.
			return MappingDisplay.PAGE_NAME;	// default
		}
		/// <summary>
		/// for output
		/// </summary>
		public static SAVEITEMGROUPS getGroupForSaveItem( SAVEITEMS type )
		{
			// Four block memory items share one group and both completion queues share another.
			// Group checkbox state therefore spans several items.
			switch ( type )
			{
				case SAVEITEMS.COMPLETION_QUEUE_0:
				case SAVEITEMS.COMPLETION_QUEUE_1:
					return SAVEITEMGROUPS.COMPLETION_SETUP;
				case SAVEITEMS.CONFIGSPACE_SETUP:
					return SAVEITEMGROUPS.CONFIGSPACE_SETUP;
				case SAVEITEMS.DECODER_SETUP:
					return SAVEITEMGROUPS.DECODER_SETUP;
				case SAVEITEMS.GENERAL_SETUP:
					return SAVEITEMGROUPS.GENERAL_SETUP;
				case SAVEITEMS.ERROR_SETUP:
					return SAVEITEMGROUPS.ERROR_SETUP;
				case SAVEITEMS.MEMORY_SETUP:
					return SAVEITEMGROUPS.MEMORY_SETUP;
				case SAVEITEMS.BLOCK_MEMORY_HWA_SETUP:
				case SAVEITEMS.BLOCK_MEMORY_HWB_SETUP:
				case SAVEITEMS.BLOCK_MEMORY_HWC_SETUP:
				case SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP:
					return SAVEITEMGROUPS.BLOCK_MEMORY_SETUP;
				case SAVEITEMS.SEND_IMMEDIATE_SETUP:
					return SAVEITEMGROUPS.SEND_IMMEDIATE_SETUP;
			}
			// TCVCMAPPING_SETUP falls through to here, along with any value not listed above.
			return SAVEITEMGROUPS.TCVCMAPPING_SETUP;
		}
		/// <summary>
		/// for output
		/// </summary>
		public static string getNameForGroup( SAVEITEMGROUPS group )
		{
			switch ( group )
			{
				case SAVEITEMGROUPS.COMPLETION_SETUP:
					return CompletionSetupDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.CONFIGSPACE_SETUP:
					return ConfigSpaceDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.DECODER_SETUP:
					return DecoderDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.GENERAL_SETUP:
					return GeneralDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.ERROR_SETUP:
					return ErrorDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.MEMORY_SETUP:
					return MemoryDisplay.PAGE_NAME;
				case SAVEITEMGROUPS.BLOCK_MEMORY_SETUP:
					return RequestSetupDisplay.PAGE_NAME_BLOCK;
				case SAVEITEMGROUPS.SEND_IMMEDIATE_SETUP:
					return RequestSetupDisplay.PAGE_NAME_SEND_IMMEDIATE;
			}
			return MappingDisplay.PAGE_NAME;	// default
		}
		#endregion
        #region misc static methods
		/// <summary>
		/// This list is kept by hand and must list every SAVEITEMS value. Its order is not the
		/// order of the enum values.
		/// </summary>
		public static SAVEITEMS[]	ALL_SAVEITEMS = { 
			SAVEITEMS.GENERAL_SETUP,
			SAVEITEMS.TCVCMAPPING_SETUP,
			SAVEITEMS.DECODER_SETUP,
			SAVEITEMS.CONFIGSPACE_SETUP,
			SAVEITEMS.BLOCK_MEMORY_HWA_SETUP,
			SAVEITEMS.BLOCK_MEMORY_HWB_SETUP,
			SAVEITEMS.BLOCK_MEMORY_HWC_SETUP,
			SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP,
			SAVEITEMS.SEND_IMMEDIATE_SETUP,
			SAVEITEMS.COMPLETION_QUEUE_0,
			SAVEITEMS.COMPLETION_QUEUE_1,
			SAVEITEMS.ERROR_SETUP,
			SAVEITEMS.MEMORY_SETUP
		};		// make sure it always contains all items
		// just a quick little function to tell if an item is in a list
		public static bool checkForItemInList( SAVEITEMS[] list, SAVEITEMS item )
		{
			foreach ( SAVEITEMS iitem in list )
				if ( iitem == item )
					return true;
			return false;
		}
        #endregion
		#region defines
		/// <summary>
		/// class to contain info about the save
		/// </summary>
		private class SaveItem
		{
			public SaveItem( SAVEITEMS type, bool check )
			{
				this.type = type;
				this.check = check;
			}
			SAVEITEMS		type;
			bool			check = false;
			ArrayList		dependencies = new ArrayList();
			public SAVEITEMS Type
			{
				get { return type; }
			}
			public bool Check
			{
				get { return check; }
				set { check = value; }
			}
			public ArrayList Dependencies
			{
				get { return dependencies; }
			}
		}
		#endregion
		#region member variables
		ArrayList		saveitems = new ArrayList(10);
		// members used when building the check lists
		private bool	_itemListChanged = false;
		public bool		ItemListChanged
		{
			get { return _itemListChanged; }
			set { _itemListChanged = value; }
		}
        // all or nothing for valid items
        private bool anyenablechangedtotrue = false;
		#endregion

		#region low level list functions
		private SaveItem _getItemFromList( SAVEITEMS item )
		{
			// look for this item
			for ( int i=0; i<saveitems.Count; i++ )
				if ( ((SaveItem)saveitems[i]).Type == item )
					return ((SaveItem)saveitems[i]);
			return null;
		}
		/// <summary>
		/// A duplicate item is ignored and keeps its existing check state. The resync still runs,
		/// so a new item added as checked pulls in its dependencies.
		/// </summary>
		public void AddSaveItem( SAVEITEMS item, bool check )
		{
			// look for this item
			SaveItem saveitem = _getItemFromList( item );
			if ( saveitem == null )
			{
				// not already in list
				saveitems.Add( new SaveItem( item, check ) );
				// This flag is set only by changes to the structure (new items or new links).
				// Check changes do not set it.
				_itemListChanged = true;
			}
			makeValidChecked();
		}

		/// <summary>
		/// Dependencies hold SaveItem objects, not enum values, so IndexOf matches by object
		/// identity. A null exceptitem skips nothing. With checkforParentState true, only parents
		/// that are currently checked are returned.
		/// </summary>
		private SAVEITEMS[] _getItemsThisItemIsDependencyOf( SaveItem depitem, SaveItem exceptitem, bool checkforParentState )
		{
			ArrayList list = new ArrayList(20);
			foreach ( SaveItem iitem in saveitems )
			{
				if ( iitem == exceptitem )
					continue;	// skip this item
				if ( iitem.Dependencies.IndexOf( (depitem) ) != -1 )
				{
					// found it
					if ( checkforParentState && !iitem.Check )
						continue;	// parent not checked, skip
					list.Add( iitem.Type );
				}
			}
			// return the list
			SAVEITEMS[]	items = new SAVEITEMS[list.Count];
			list.CopyTo( items );
			return items;
		}
		/// <summary>
		/// Returns every item that depends on this one, whether checked or not. Returns an empty
		/// array if the item is not in the list.
		/// </summary>
		public SAVEITEMS[] getItemsThisItemIsDependencyOf( SAVEITEMS item )
		{
			// look for this item
			SaveItem saveitem = _getItemFromList( item );
			if ( saveitem != null )
				return _getItemsThisItemIsDependencyOf( saveitem, null, false );
			// not found, return empty list
			return new SAVEITEMS[0];
		}
		/// <summary>
		/// Returns only the dependents that are checked right now, which are the ones keeping this
		/// item checked.
		/// </summary>
		public SAVEITEMS[] getItemsThisItemIsDependencyOf_Currently( SAVEITEMS item )
		{
			// look for this item
			SaveItem saveitem = _getItemFromList( item );
			if ( saveitem != null )
				return _getItemsThisItemIsDependencyOf( saveitem, null, true );
			// not found, return empty list
			return new SAVEITEMS[0];
		}
		/// <summary>
		/// Makes every dependency of a checked item checked too, repeating until a whole pass
		/// changes nothing. Checking a dependency can make its own dependencies due, so one pass is
		/// not enough. Example: A depends on B and B depends on C. Checking A checks B, and the
		/// next pass checks C. The loop only ever sets Check to true, so each item can flip at most
		/// once and the loop ends, even with circular dependencies.
		/// </summary>
		private void makeValidChecked()
		{
			do 
			{
				anyenablechangedtotrue = false;
				foreach ( SaveItem item in saveitems )
				{
					if ( !item.Check )
						continue;		// skip unchecked items
					foreach ( SaveItem depitem in item.Dependencies )
					{
						// a checked item's deps should always be checked
						if ( !depitem.Check )
						{
							// This also undoes an uncheck: clearing an item that a checked item
							// depends on leaves it checked after the resync.
							depitem.Check = true;
							anyenablechangedtotrue = true;
						}
					}
				}
			} while ( anyenablechangedtotrue );
		}
        #endregion
        #region high level list functions
		/// <summary>
		/// for checkboxes in right areas
		/// </summary>
		public void setSaveGroupChecked( SAVEITEMGROUPS group, bool enable )
		{
			foreach ( SaveItem item in saveitems )
				if ( getGroupForSaveItem( item.Type ) == group )
					_setSaveItemChecked( item.Type, enable );
			makeValidChecked();
		}
		/// <summary>
		/// A group counts as checked when at least one of its items is checked, not only when all
		/// of them are.
		/// </summary>
		public bool getSaveGroupChecked( SAVEITEMGROUPS group )
		{
			foreach ( SaveItem item in saveitems )
				if ( getGroupForSaveItem( item.Type ) == group && item.Check )
					return true;
			return false;
		}
		/// <summary>
		/// low level
		/// </summary>
        private void _setSaveItemChecked(SAVEITEMS item, bool check)
        {
            // An item that is not in the list is ignored without any error.
            SaveItem saveitem = _getItemFromList(item);
            if (saveitem != null)
                saveitem.Check = check;
        }
		public void setSaveItemChecked( SAVEITEMS item, bool check )
		{
			// The resync afterwards can check more items, and can turn a requested uncheck back
			// on.
			_setSaveItemChecked( item, check );
			makeValidChecked();
		}
        /// <summary>
        /// return the state (handy when the item doesn't exist)
        /// </summary>
        public bool getSaveItemChecked( SAVEITEMS item )
        {
            // An item that is not in the list reads as unchecked.
            SaveItem saveitem = _getItemFromList(item);
            if ( saveitem != null && saveitem.Check )
                return true;
            else
                return false;
        }

		/// <summary>
		/// return a list (for save!)
		/// </summary>
		public SAVEITEMS[] getAllCheckedItems()
		{
			// Items come back in the order they were added. AddSaveItem already keeps the list
			// free of duplicates, and IndexOf compares boxed enums by value.
			ArrayList list = new ArrayList(20);
			foreach ( SaveItem item in saveitems )
				if ( item.Check && list.IndexOf( item.Type ) == -1 )
					list.Add( item.Type );
			// return the list
			SAVEITEMS[]	items = new SAVEITEMS[list.Count];
			list.CopyTo( items );
			return items;
		}
		/// <summary>
		/// return a list (for other displays)
		/// </summary>
		public SAVEITEMS[] getAllSaveItemsForGroup( SAVEITEMGROUPS group )
		{
			ArrayList list = new ArrayList(20);
			foreach ( SaveItem item in saveitems )
				if ( getGroupForSaveItem( item.Type ) == group && list.IndexOf( item.Type ) == -1 )
					list.Add( item.Type );
			// return the list
			SAVEITEMS[]	items = new SAVEITEMS[list.Count];
			list.CopyTo( items );
			return items;
		}
		/// <summary>
		/// return a list (for other displays)
		/// </summary>
		public SAVEITEMGROUPS[] getAllSaveItemGroups()
		{
			// Each group appears once, in the order its first item was added. Groups with no items
			// are left out.
			ArrayList list = new ArrayList(20);
			foreach ( SaveItem item in saveitems )
				if ( list.IndexOf( getGroupForSaveItem(item.Type) ) == -1 )
					list.Add( getGroupForSaveItem(item.Type) );
			// return the list
			SAVEITEMGROUPS[]	items = new SAVEITEMGROUPS[list.Count];
			list.CopyTo( items );
			return items;
		}
		#endregion
		#region misc list functions
		/// <summary>
		/// reset 
		/// </summary>
		public void resetAll()
		{
			// The list is replaced rather than cleared, so the items are dropped together with
			// their dependency links, and ItemListChanged is cleared as well.
			saveitems = new ArrayList();
			_itemListChanged = false;
		}
		#endregion
		#region list building functions
		/// <summary>
		/// add a dependency for a save item (that's the item itself)
		/// </summary>
		public void AddDependency( SAVEITEMS itemwithdep, SAVEITEMS depitem )
		{
			// look for this item
			if ( _getItemFromList( itemwithdep ) == null )
				return;
			// but first see if the dependency exists
			SaveItem	dependency = _getItemFromList( depitem );
			if ( dependency != null )
			{
				SaveItem	itemlist = _getItemFromList( itemwithdep );
				if ( itemlist.Dependencies.IndexOf( (dependency) ) == -1 )
				{
					itemlist.Dependencies.Add( (dependency) );
					_itemListChanged = true;
				}
			}
			else
			{
				// need to add it (here so we don't have recursion issues)
				SaveItem item = _getItemFromList( itemwithdep );
				AddSaveItem( depitem, item.Check );
				AddDependency( itemwithdep, depitem );			// add the item depend, now
			}
			// trigger a resync
			makeValidChecked();
		}
		#endregion
	}
}
