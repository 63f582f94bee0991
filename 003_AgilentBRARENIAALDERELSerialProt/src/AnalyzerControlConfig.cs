/*
 * Keeps three packet viewers, each bound to its own protocol wrapper, as master copies of the
 * request, behavior and completion view layouts. The constructor sets each viewer's columns,
 * widths and line wrap, and subscribes one shared handler to all three. When a viewer reports a
 * column width change, the handler maps the sender to an AnalyzerControlTypes value, passes the
 * new widths to an open preferences window and raises MasterAnalyzerControlConfigChange. The GUI
 * writes settings through storeAnalyzerConfigurationToMaster and reads them through
 * readAnalyzerControlConfiguration, while loadSettings and saveSettings move each viewer's
 * settings table to and from its own current-user registry key.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Summary description for AnalyzerControlConfig.
	/// </summary>
	public class AnalyzerControlConfig
	{
		//
		// Event methods and members
		//
		// Remote Analyzer Events
		public delegate void MasterAnalyzerControlConfigChangeHandler(object sender, AnalyzerControlTypes type );							// signature of the delegate
		/// <summary>
		/// Raised with the viewer type whose column widths changed, so other parts of the GUI can
		/// read that viewer's settings again.
		/// </summary>
		public event MasterAnalyzerControlConfigChangeHandler MasterAnalyzerControlConfigChange;		// name of public delegate

		//
		// private members and methods
		//

		// Control
		private ProtocolWrapper master_request_protocol_wrapper = null;
		/// <summary>
		/// Each viewer is bound to the wrapper declared beside it in the constructor, and all six
		/// objects are handed to the preferences window.
		/// </summary>
		private PacketViewer master_request_packet_viewer = null;

		private ProtocolWrapper master_behavior_protocol_wrapper = null;
		private PacketViewer master_behavior_packet_viewer = null;

		private ProtocolWrapper master_completion_protocol_wrapper = null;
		private PacketViewer master_completion_packet_viewer = null;

		// Preferences
		private PreferencesWindow w_preferences	= null;

		// Construction
		public AnalyzerControlConfig()
		{
			//
			// Control
			//
			// Packetviewer
			master_request_protocol_wrapper = new ProtocolWrapper();
			master_request_packet_viewer = new PacketViewer(PacketViewerMode.COMPLETION_PACKET); 
			master_request_packet_viewer.SetWrapper(master_request_protocol_wrapper);
			// These names are the keys that the width table below and the width lookups use.
			master_request_packet_viewer.ColumnNames = new string[] { "Line No", "Fmt", "Type", "Data" };

			// Widths are keyed by column name and applied to GUI instance 0, the same index that
			// readAnalyzerControlConfiguration reads back.
			Hashtable colwidths = new Hashtable();
			colwidths.Add("Type",	(int)127);
			colwidths.Add("Line No",(int)64);
			colwidths.Add("Data",	(int)300);
			colwidths.Add("Fmt",	(int)170);
			colwidths.Add("Dir.",	(int)0);
			master_request_packet_viewer.setColWidths(0,colwidths);

			master_request_packet_viewer.LineWrap = true;
			// All three viewers share this handler, and the sender tells them apart.
			master_request_packet_viewer.AnalyzerControlEvent += new AnalyzerControlEventHandler(master_packet_Viewer_EventHandler);

			master_behavior_protocol_wrapper = new ProtocolWrapper();
			master_behavior_packet_viewer = new PacketViewer(PacketViewerMode.COMPLETION_PACKET); 
			master_behavior_packet_viewer.SetWrapper(master_behavior_protocol_wrapper);
			master_behavior_packet_viewer.ColumnNames = new string[] { "Line No", "Errors"};
			master_behavior_packet_viewer.LineWrap = true;

			colwidths = new Hashtable();
			colwidths.Add("Errors",	(int)400);
			master_behavior_packet_viewer.setColWidths(0,colwidths);

			master_behavior_packet_viewer.AnalyzerControlEvent += new AnalyzerControlEventHandler(master_packet_Viewer_EventHandler);

			master_completion_protocol_wrapper = new ProtocolWrapper();
			master_completion_packet_viewer = new PacketViewer(PacketViewerMode.COMPLETION_PACKET); 

			master_completion_packet_viewer.SetWrapper(master_completion_protocol_wrapper);
			master_completion_packet_viewer.ColumnNames = new string[] { "Line No", "Errors"};

			colwidths = new Hashtable();
			colwidths.Add("Errors",	(int)400);
			master_completion_packet_viewer.setColWidths(0,colwidths);
			
			master_completion_packet_viewer.AnalyzerControlEvent += new AnalyzerControlEventHandler(master_packet_Viewer_EventHandler);
		}
		
		// Event to see if packetviewer has changed data
		private void master_packet_Viewer_EventHandler(object sender, AnalyzerControlEventArgs e)
		{
			// Any other event type is ignored.
			if(e.Type == AnalyzerControlEventArgs.AnalyzerControlEventType.COLWIDTH_CHANGED)
			{
				// If the sender matches none of the three viewers, the change is reported as a
				// request viewer change.
				AnalyzerControlTypes type = AnalyzerControlTypes.REQUEST_PACKETVIEWER;
				if(sender == master_request_packet_viewer)
				{
					type = AnalyzerControlTypes.REQUEST_PACKETVIEWER;
				}
				else if(sender == master_behavior_packet_viewer)
				{
					type = AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER;
				}
				else if(sender == master_completion_packet_viewer)
				{
					type = AnalyzerControlTypes.COMPLETION_PACKETVIEWER;
				}

				// see if preferences are being viewed - if yes - update them
				if ( w_preferences != null && w_preferences.IsDisposed == false )
				{					
					// Only a window that exists and is not disposed is updated, and the event
					// arguments are passed on as a string.
					w_preferences.SettingsChanged(type,e.Arguments.ToString());
				}

				//fire event to tell rest of gui
				if(MasterAnalyzerControlConfigChange != null)
				{
					MasterAnalyzerControlConfigChange(this,type);
				}
			}
		}

		// storeAnalyzerConfigurationToMaster - Called by Gui to store changes to Analyzer Control
		//
		public void storeAnalyzerConfigurationToMaster(AnalyzerControlTypes type, string[] columnNames, string[] hiddenFields, PacketViewer.PacketColorType[] packetColor, bool lineWrap, Hashtable colwidths)
		{
			// All three enum values are handled, so the request viewer default applies only to a
			// value outside the enum.
			PacketViewer current = master_request_packet_viewer;
			switch(type)
			{
				case AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER:
					current = master_behavior_packet_viewer;
					break;
				case AnalyzerControlTypes.COMPLETION_PACKETVIEWER:
					current = master_completion_packet_viewer;
					break;
				case AnalyzerControlTypes.REQUEST_PACKETVIEWER:
					current = master_request_packet_viewer;
					break;
			}

			// Applies the five settings in the same order that readAnalyzerControlConfiguration
			// returns them, so a read followed by a store gives the same values back.
			current.ColumnNames = columnNames;
			current.HiddenFields = hiddenFields;
			current.PacketColors = packetColor;
			current.LineWrap = lineWrap;
			current.setColWidths(0,colwidths);
		}

		// readAnalyzerConfigurationToMaster - Get Analyzer Confugration when just this gui is startinig, due to loading settings probably
		//
		public object[] readAnalyzerControlConfiguration(AnalyzerControlTypes type)
		{
			// Slot layout: 0 holds the column names, 1 the hidden fields, 2 the packet colors, 3
			// the line wrap as a boxed bool, and 4 the width hashtable. For example, a caller gets
			// the wrap setting by casting results[3] to bool.
			object[] results = new object[5] { null, null, null, null, null};
	
			PacketViewer current = master_request_packet_viewer;
			switch(type)
			{
				case AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER:
					current = master_behavior_packet_viewer;
					break;
				case AnalyzerControlTypes.COMPLETION_PACKETVIEWER:
					current = master_completion_packet_viewer;
					break;
				case AnalyzerControlTypes.REQUEST_PACKETVIEWER:
					current = master_request_packet_viewer;
					break;
			}
			
			results[0] = current.ColumnNames;
			results[1] = current.HiddenFields;
			results[2] = current.PacketColors;
			results[3] = current.LineWrap;
			results[4] = current.getColWidths(0);	//assume we just want the 1 GUI instance we have
			return results;
		}
		
		//
		// public members and methods
		//

		// PreferencesWindow -  Open the preferences window.
		public PreferencesWindow PreferencesWindow 
		{
			get 
			{
				// The window is built lazily and rebuilt after it has been disposed, for example
				// when the user closes it, and each rebuild gets the same six wrapper and viewer
				// objects.
				if (w_preferences == null || w_preferences.IsDisposed)			// Open the window if it doesn't already exist or if it is disposed
				{
					w_preferences		= new PreferencesWindow(master_request_protocol_wrapper,master_request_packet_viewer,
						master_behavior_protocol_wrapper, master_behavior_packet_viewer,
						master_completion_protocol_wrapper, master_completion_packet_viewer);
				}
				
				return w_preferences;
			}
		}

		//
		// Save Settings related
		//
		public enum AnalyzerControlTypes {REQUEST_PACKETVIEWER, BEHAVIOR_PACKETVIEWER, COMPLETION_PACKETVIEWER};

		/// <summary>
		/// Each viewer's key is a child of the shared HelperFunctions.RegKeyName path.
		/// </summary>
		private string RequestRegKeyName
		{
			get
			{
				return @"" + HelperFunctions.RegKeyName + "\\RequestAnalyzerControl";
			}
		}
		private string BehaviorRegKeyName
		{
			get
			{
				return @"" + HelperFunctions.RegKeyName + "\\BehaviorAnalyzerControl";
			}
		}
		private string CompletionRegKeyName
		{
			get
			{
				return @"" + HelperFunctions.RegKeyName + "\\CompletionAnalyzerControl";
			}
		}

		/// <summary>
		/// Writes each viewer's GetSettings table as one registry value per entry. Values already
		/// stored under other names are left in place.
		/// </summary>
		public void saveSettings()
		{
			RegistryKey big = null;
			Hashtable hash = null;

			//request
			big = Registry.CurrentUser.OpenSubKey(RequestRegKeyName, true);
			// The key is opened writable, and OpenSubKey returns null when the key does not exist.
			// Calling loadSettings first creates any missing key.
			hash = master_request_packet_viewer.GetSettings();
			foreach (string key in hash.Keys)
			{
				// SetValue chooses the registry value kind from the runtime type of the object it
				// is given.
				big.SetValue(key,hash[key]);
			}
			
			//behavior
			big = Registry.CurrentUser.OpenSubKey(BehaviorRegKeyName, true);
			hash = master_behavior_packet_viewer.GetSettings();
			foreach (string key in hash.Keys)
			{
				big.SetValue(key,hash[key]);
			}

			//completion
			big = Registry.CurrentUser.OpenSubKey(CompletionRegKeyName, true);
			hash = master_completion_packet_viewer.GetSettings();
			foreach (string key in hash.Keys)
			{
				big.SetValue(key,hash[key]);
			}
		}


		/// <summary>
		/// Reads the three keys in the same order as saveSettings and hands each viewer a table of
		/// every value stored under its key.
		/// </summary>
		public void loadSettings()
		{
			RegistryKey big = null;
			Hashtable hash = null;

			//request
			big = Registry.CurrentUser.OpenSubKey(RequestRegKeyName, true);
			// A missing key is created empty, so on a first run SetSettings receives an empty
			// hashtable.
			if(big == null )
			{
				big = Registry.CurrentUser.CreateSubKey(RequestRegKeyName);
			}
			hash = new Hashtable();
			foreach (string value_str in big.GetValueNames())
			{
				// Each value name becomes a hash key, which mirrors the entries that saveSettings
				// writes from GetSettings.
				hash[value_str] = big.GetValue(value_str);
			}
			master_request_packet_viewer.SetSettings(hash);

			//behavior
			big = Registry.CurrentUser.OpenSubKey(BehaviorRegKeyName, true);
			if(big == null )
			{
				big = Registry.CurrentUser.CreateSubKey(BehaviorRegKeyName);
			}
			hash = new Hashtable();
			foreach (string value_str in big.GetValueNames())
			{
				hash[value_str] = big.GetValue(value_str);
			}
			master_behavior_packet_viewer.SetSettings(hash);

			//completion
			big = Registry.CurrentUser.OpenSubKey(CompletionRegKeyName, true);
			if(big == null )
			{
				big = Registry.CurrentUser.CreateSubKey(CompletionRegKeyName);
			}
			hash = new Hashtable();
			foreach (string value_str in big.GetValueNames())
			{
				hash[value_str] = big.GetValue(value_str);
			}
			master_completion_packet_viewer.SetSettings(hash);
		}

	}
}
