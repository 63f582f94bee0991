/*
 * Runs the program's single window around one exerciser session at a time. Main passes the first
 * command-line argument, if any, as the setup file. The constructor fills the menu image list with
 * placeholder icons, tries to create the instrument control by its ProgId, loads the master
 * analyzer settings and opens a session. openTest builds each new session on its own panel and
 * replaces the current one only on success, then rebuilds the Edit and Action menus from the
 * session's commands. The menu handlers pass work to the session, using applyChanges to gate
 * saving, exporting and the overview, and closeTest to gate opening, closing and exiting.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Controls.Command;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The program's window: it gets the instrument by its ProgIds (offline where there is none)
	/// and shows one exerciser session with its menus, toolbar, pages and status bar.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		#region Menu Transport

		/// <summary>
		/// Picks the top menu a session command goes to in openTest: MENU_EDIT goes under Edit, and
		/// any other value goes under Action.
		/// </summary>
		public enum MENU_ITEMS
		{
			MENU_EDIT,
			MENU_ACTION
		}

		/// <summary>
		/// A session's menu command with the menu it belongs to and its position there.
		/// </summary>
		public class MenuItemTransporter
		{
			private MenuCommand command;
			private MENU_ITEMS menu;
			/// <summary>
			/// Sort key: openTest orders all the session's commands by it, ascending, before adding
			/// them, so it sets their order within each menu.
			/// </summary>
			private int position;

			public MenuItemTransporter(MenuCommand command, MENU_ITEMS menu, int position)
			{
				this.command = command;
				this.menu = menu;
				this.position = position;
			}

			public MenuCommand Command { get { return this.command; } }
			public MENU_ITEMS Menu { get { return this.menu; } }
			public int Position { get { return this.position; } }
		}

		#endregion

		#region Instance Variables

		/// <summary>
		/// Pairs of description and pattern, separated by bars, for the Open dialog.
		/// </summary>
		private const string SETUP_FILE_FILTER = "PCIEExerciser Setup (*.exs)|*.exs|All Files (*.*)|*.*";
		/// <summary>
		/// Number of 16x16 placeholder images the constructor puts into menuImageList, so image
		/// indexes 0 to 21 exist.
		/// </summary>
		private const int MENU_IMAGE_COUNT = 22;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mi_file;
		private System.Windows.Forms.MenuItem mi_file_open;
		private System.Windows.Forms.MenuItem mi_file_save;
		private System.Windows.Forms.MenuItem mi_file_saveas;
		private System.Windows.Forms.MenuItem mi_file_sep1;
		private System.Windows.Forms.MenuItem mi_file_import;
		private System.Windows.Forms.MenuItem mi_file_export;
		private System.Windows.Forms.MenuItem mi_file_sep2;
		private System.Windows.Forms.MenuItem mi_file_close;
		private System.Windows.Forms.MenuItem mi_file_sep3;
		private System.Windows.Forms.MenuItem mi_file_exit;
		private System.Windows.Forms.MenuItem mi_edit;
		private System.Windows.Forms.MenuItem mi_view;
		private System.Windows.Forms.MenuItem mi_view_overview;
		private System.Windows.Forms.MenuItem mi_view_preferences;
		private System.Windows.Forms.MenuItem mi_action;
		private Crownwood.DotNetMagic.Controls.Command.CommandBar commandBar;
		private System.Windows.Forms.Panel panel_test;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ImageList menuImageList;

		/// <summary>
		/// Stays null when the control object can't be created.
		/// </summary>
		private AlleTec.AlleTecControl tallalorcontrol = null;
		private AnalyzerControlConfig master_analyzercontrol_config = null;
		/// <summary>
		/// The current session; openTest replaces it and every menu handler works on it.
		/// </summary>
		private ExerciserTest test = null;

		#endregion

		#region Start

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// Only the first argument is used, as the setup file; with no argument the default
			// setup is opened.
			Application.Run(new MainWindow(args.Length > 0 ? args[0] : null));
		}

		/// <summary>
		/// Opens the session on setupfile, or on the default setup when it is null.
		/// </summary>
		public MainWindow(string setupfile)
		{
			InitializeComponent();

			// Each placeholder is a square outline drawn at (2,2) with size 11 on a blank 16x16
			// bitmap.
			for (int i = 0; i < MENU_IMAGE_COUNT; i++)
			{
				Bitmap placeholder = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(placeholder))
				{
					g.DrawRectangle(SystemPens.ControlDark, 2, 2, 11, 11);
				}
				this.menuImageList.Images.Add(placeholder);
			}

			// Any failure to create the object from its ProgId leaves it null instead of stopping
			// startup.
			try
			{
				this.tallalorcontrol = (AlleTec.AlleTecControl)Microsoft.VisualBasic.Interaction.CreateObject("AlleTec.AlleTecControl", "");
			}
			catch (Exception)
			{
				this.tallalorcontrol = null;
			}

			this.master_analyzercontrol_config = new AnalyzerControlConfig();
			// Loaded here and written back in OnClosed.
			this.master_analyzercontrol_config.loadSettings();

			// If the given file fails to open, openTest has already shown the error and the
			// default setup is tried. With no file given there is no second try.
			if (!this.openTest(setupfile) && setupfile != null)
			{
				this.openTest(null);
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

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mi_file = new System.Windows.Forms.MenuItem();
			this.mi_file_open = new System.Windows.Forms.MenuItem();
			this.mi_file_save = new System.Windows.Forms.MenuItem();
			this.mi_file_saveas = new System.Windows.Forms.MenuItem();
			this.mi_file_sep1 = new System.Windows.Forms.MenuItem();
			this.mi_file_import = new System.Windows.Forms.MenuItem();
			this.mi_file_export = new System.Windows.Forms.MenuItem();
			this.mi_file_sep2 = new System.Windows.Forms.MenuItem();
			this.mi_file_close = new System.Windows.Forms.MenuItem();
			this.mi_file_sep3 = new System.Windows.Forms.MenuItem();
			this.mi_file_exit = new System.Windows.Forms.MenuItem();
			this.mi_edit = new System.Windows.Forms.MenuItem();
			this.mi_view = new System.Windows.Forms.MenuItem();
			this.mi_view_overview = new System.Windows.Forms.MenuItem();
			this.mi_view_preferences = new System.Windows.Forms.MenuItem();
			this.mi_action = new System.Windows.Forms.MenuItem();
			this.commandBar = new Crownwood.DotNetMagic.Controls.Command.CommandBar();
			this.panel_test = new System.Windows.Forms.Panel();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.menuImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mi_file,
				this.mi_edit,
				this.mi_view,
				this.mi_action});
			// 
			// mi_file
			// 
			this.mi_file.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mi_file_open,
				this.mi_file_save,
				this.mi_file_saveas,
				this.mi_file_sep1,
				this.mi_file_import,
				this.mi_file_export,
				this.mi_file_sep2,
				this.mi_file_close,
				this.mi_file_sep3,
				this.mi_file_exit});
			this.mi_file.Text = "&File";
			this.mi_file_open.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mi_file_open.Text = "&Open...";
			this.mi_file_open.Click += new System.EventHandler(this.mi_file_open_Click);
			this.mi_file_save.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mi_file_save.Text = "&Save";
			this.mi_file_save.Click += new System.EventHandler(this.mi_file_save_Click);
			this.mi_file_saveas.Text = "Save &As...";
			this.mi_file_saveas.Click += new System.EventHandler(this.mi_file_saveas_Click);
			this.mi_file_sep1.Text = "-";
			this.mi_file_import.Text = "&Import...";
			this.mi_file_import.Click += new System.EventHandler(this.mi_file_import_Click);
			this.mi_file_export.Text = "&Export...";
			this.mi_file_export.Click += new System.EventHandler(this.mi_file_export_Click);
			this.mi_file_sep2.Text = "-";
			this.mi_file_close.Text = "&Close";
			this.mi_file_close.Click += new System.EventHandler(this.mi_file_close_Click);
			this.mi_file_sep3.Text = "-";
			this.mi_file_exit.Text = "E&xit";
			this.mi_file_exit.Click += new System.EventHandler(this.mi_file_exit_Click);
			// 
			// mi_edit
			// 
			this.mi_edit.Text = "&Edit";
			this.mi_edit.Popup += new System.EventHandler(this.mi_edit_Popup);
			// 
			// mi_view
			// 
			this.mi_view.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mi_view_overview,
				this.mi_view_preferences});
			this.mi_view.Text = "&View";
			this.mi_view_overview.Text = "&Overview";
			this.mi_view_overview.Click += new System.EventHandler(this.mi_view_overview_Click);
			this.mi_view_preferences.Text = "&Preferences...";
			this.mi_view_preferences.Click += new System.EventHandler(this.mi_view_preferences_Click);
			// 
			// mi_action
			// 
			this.mi_action.Text = "&Action";
			// 
			// commandBar
			// 
			this.commandBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.commandBar.Name = "commandBar";
			this.commandBar.TabIndex = 0;
			// 
			// panel_test
			// 
			this.panel_test.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_test.Name = "panel_test";
			this.panel_test.TabIndex = 1;
			// 
			// statusBar
			// 
			this.statusBar.Name = "statusBar";
			this.statusBar.TabIndex = 2;
			// 
			// menuImageList
			// 
			this.menuImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.menuImageList.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// MainWindow
			// 
			this.ClientSize = new System.Drawing.Size(900, 640);
			this.Controls.Add(this.panel_test);
			this.Controls.Add(this.commandBar);
			this.Controls.Add(this.statusBar);
			this.Menu = this.mainMenu;
			this.Name = "MainWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PCI Express Exerciser";
			this.ResumeLayout(false);
		}
		#endregion

		#region Interface to the Session

		public System.Windows.Forms.ImageList MenuImageList
		{
			get { return this.menuImageList; }
		}

		public AlleTec.AlleTecControl TallalorControl
		{
			get { return this.tallalorcontrol; }
		}

		public AnalyzerControlConfig Master_AnalyzerControl_Config
		{
			get { return this.master_analyzercontrol_config; }
		}

		public string StatusBarText
		{
			get { return this.statusBar.Text; }
			set { this.statusBar.Text = value; }
		}

		/// <summary>
		/// A new exerciser object for one session, or null where the instrument can't be had.
		/// </summary>
		public AlleTec.AlleTecExerciser getExerciserObjectForSession()
		{
			// Each call creates a new object. Any creation error returns null, and openTest then
			// builds the session with no port.
			try
			{
				return (AlleTec.AlleTecExerciser)Microsoft.VisualBasic.Interaction.CreateObject("AlleTec.AlleTecExerciser", "");
			}
			catch (Exception)
			{
				return null;
			}
		}

		public string getGUIVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		public string getGUIReleaseDate()
		{
			// The release date is the last write time of the assembly file, formatted as
			// year-month-day.
			return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd");
		}

		public string getClientPCFrameworkVersion()
		{
			return Environment.Version.ToString();
		}

		/// <summary>
		/// The runtime the instrument's server is built for; "Unknown" offline.
		/// </summary>
		public string getControllerPCFrameworkVersion()
		{
			// Either no session or a session without an exerciser gives "Unknown".
			if (this.test == null || this.test.Exerciser == null) return "Unknown";
			return this.test.Exerciser.GetType().Assembly.ImageRuntimeVersion;
		}

		#endregion

		#region Session

		/// <summary>
		/// Makes a new session (on its own panel, online on port 1 when there is an instrument)
		/// from the setup file, or from the default setup when it is null. Only when that
		/// succeeds it replaces the current session, which is unbound from its exerciser.
		/// </summary>
		private bool openTest(string pathname)
		{
			// With a null exerciser the session gets port name null and handle 0; otherwise it
			// gets "1" and 1.
			AlleTec.AlleTecExerciser exerciser = this.getExerciserObjectForSession();
			// The new session builds into its own panel, so the current session's view is
			// untouched if construction throws.
			Panel superpanel = new Panel();
			superpanel.Dock = DockStyle.Fill;
			ExerciserTest newtest = null;
			try
			{
				newtest = new ExerciserTest(this, superpanel, "Untitled", (exerciser == null ? null : "1"), (exerciser == null ? 0 : 1),
					exerciser, pathname, ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
			}
			catch (Exception ex)
			{
				// The failed panel is disposed and the previous session, if any, stays current.
				superpanel.Dispose();
				MessageBox.Show(this, ex.Message + "\n" + pathname, "Open Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The old session is unbound (null port, handle 0, its own session type kept) before
			// its view is removed from the window and disposed.
			if (this.test != null)
			{
				this.test.bindToPort(null, 0, null, this.test.SessionType);
				this.panel_test.Controls.Remove(this.test.TestView);
				this.test.TestView.Dispose();
			}
			this.test = newtest;
			this.test.changedStatusChanged += new ExerciserTest.changedStatusChangedHandler(this.test_changedStatusChanged);
			// Each session gets a new overview, whose visibility changes rebuild the toolbar.
			this.test.Overview = new ExerciserTestOverview(this.test);
			this.test.Overview.VisibleChanged += new EventHandler(this.overview_VisibleChanged);
			this.panel_test.Controls.Add(superpanel);

			// Both menus are emptied before the new session's commands go in, so no command from
			// the previous session remains.
			this.mi_edit.MenuItems.Clear();
			this.mi_action.MenuItems.Clear();
			ArrayList items = new ArrayList(this.test.GetAllMenuItems());
			// One sort over both menus' commands: for example, Edit commands at positions 3, 1, 2
			// appear as 1, 2, 3. ArrayList.Sort is not stable, so equal positions may come out in
			// any order.
			items.Sort(new MenuItemPositionComparer());
			foreach (MenuItemTransporter mt in items)
			{
				if (mt.Menu == MENU_ITEMS.MENU_EDIT) this.mi_edit.MenuItems.Add(mt.Command);
				else this.mi_action.MenuItems.Add(mt.Command);
			}

			// The session starts on its overview, and the direct call sets the window title at
			// once instead of waiting for the first change event.
			this.test.ShowOverview = true;
			this.test_changedStatusChanged(this.test, EventArgs.Empty);
			return true;
		}

		private class MenuItemPositionComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Ascending by Position; the casts accept only MenuItemTransporter items.
				return ((MenuItemTransporter)x).Position.CompareTo(((MenuItemTransporter)y).Position);
			}
		}

		/// <summary>
		/// The session's toolbar, and the current page's buttons while a page is shown.
		/// </summary>
		private void updateToolBar()
		{
			// The bar is cleared and refilled on each call, so commands are never added twice. The
			// session's commands come first, then the page's commands while the overview is
			// hidden.
			this.commandBar.Commands.Clear();
			foreach (CommandBase cmd in this.test.getToolBar())
			{
				this.commandBar.Commands.Add(cmd);
			}
			if (!this.test.ShowOverview)
			{
				foreach (CommandBase cmd in this.test.getTestPageToolBar())
				{
					this.commandBar.Commands.Add(cmd);
				}
			}
			// Enable states are refreshed after the bar holds its new commands.
			this.test.UpdateEnables();
		}

		private void overview_VisibleChanged(object sender, EventArgs e)
		{
			this.updateToolBar();
		}

		private void test_changedStatusChanged(object sender, EventArgs e)
		{
			// Runs on each changed-status event of the session and once at the end of openTest.
			this.Text = "PCI Express Exerciser - " + this.test.DisplayTestName;
		}

		#endregion

		#region Menu Handlers

		private void mi_file_open_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dl = new OpenFileDialog();
			dl.Title = "Open";
			dl.DefaultExt = "exs";
			dl.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
			dl.Filter = SETUP_FILE_FILTER;
			// The current session is closed only after a file was chosen; if closeTest returns
			// false, that session stays and nothing is opened.
			if (dl.ShowDialog(this) == DialogResult.OK && this.test.closeTest())
			{
				this.openTest(dl.FileName);
			}
		}

		private void mi_file_save_Click(object sender, System.EventArgs e)
		{
			// Pending page edits are applied first, and a false result skips the save. Save As and
			// Export follow the same rule.
			if (this.test.applyChanges()) this.test.saveTest(SaveControl.ALL_SAVEITEMS);
		}

		private void mi_file_saveas_Click(object sender, System.EventArgs e)
		{
			if (this.test.applyChanges()) this.test.saveTestAs(SaveControl.ALL_SAVEITEMS);
		}

		private void mi_file_import_Click(object sender, System.EventArgs e)
		{
			// Import starts without applying pending edits.
			this.test.importTest(SaveControl.ALL_SAVEITEMS);
		}

		private void mi_file_export_Click(object sender, System.EventArgs e)
		{
			if (this.test.applyChanges()) this.test.exportTest(SaveControl.ALL_SAVEITEMS);
		}

		/// <summary>
		/// Closing the session leaves a new one on the default setup in the window.
		/// </summary>
		private void mi_file_close_Click(object sender, System.EventArgs e)
		{
			// After a successful close the default setup opens, so the window keeps a session.
			if (this.test.closeTest()) this.openTest(null);
		}

		private void mi_file_exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mi_edit_Popup(object sender, System.EventArgs e)
		{
			// Enable states are refreshed each time Edit drops down.
			this.test.UpdateEnables();
		}

		private void mi_view_preferences_Click(object sender, System.EventArgs e)
		{
			// Shown non-modally; the window belongs to the master config.
			this.Master_AnalyzerControl_Config.PreferencesWindow.Show();
		}

		private void mi_view_overview_Click(object sender, System.EventArgs e)
		{
			// The overview is shown only once the current page's edits have been applied.
			if (this.test.applyChanges()) this.test.ShowOverview = true;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Base handlers run first. Only when none has cancelled is the session asked to close,
			// and a refusal cancels the window's closing.
			base.OnClosing(e);
			if (!e.Cancel && !this.test.closeTest()) e.Cancel = true;
		}

		protected override void OnClosed(EventArgs e)
		{
			// Writes back the master settings that the constructor loaded.
			this.master_analyzercontrol_config.saveSettings();
			base.OnClosed(e);
		}

		#endregion
	}
}
