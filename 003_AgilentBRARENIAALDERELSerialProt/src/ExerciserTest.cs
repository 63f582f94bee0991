/*
 * Manages one exerciser setup. It builds a header bar and nine setup pages inside a host panel
 * supplied by the main window, and shows one page at a time. It provides Edit and Action menu
 * entries and toolbar buttons that call link-up, run and stop on the bound exerciser, addressed by
 * the stored port handle. It saves and loads the setup as one XML file: saving concatenates each
 * page's XML section, and loading validates the file against an embedded schema while each page
 * reads back its own section. The constructor must run in order: store the host, wire the
 * commands, build the pages, bind the exerciser, then load a setup. With no exerciser bound, the
 * setup counts as offline.
 */
using System;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs;

using System.Collections;
using System.Security.Permissions;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using System.Text;
using System.Xml;
using System.Xml.Schema;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Microsoft.Win32;

using ArrowDirection = System.Drawing.SystemIcons;
using MenuItem = System.Windows.Forms.MenuItem;
using MenuCommand = Crownwood.DotNetMagic.Menus.MenuCommand;
using CommandBarItem = Crownwood.DotNetMagic.Controls.Command.CommandBarItem;
using CommandBar = Crownwood.DotNetMagic.Controls.Command.CommandBar;
using Label = System.Windows.Forms.Label;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Controls.Command;
using Crownwood.DotNetMagic.Framework;
using Crownwood.DotNetMagic.Docking;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using Process = System.Diagnostics.Process;



namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public partial class ExerciserTest
	{
        #region constants
        /// <summary>
        /// Starting value of the description field, so a new setup shows this prompt until a loaded
        /// file or the save dialog supplies a description.
        /// </summary>
        public static string TEST_NO_DESCRIPTION = "Please enter a description for this setup.";
        #endregion


		#region "Constants & Enums/Declarations"

        /// <summary>
        /// Never stored; TestMode derives it on each read from whether an exerciser is bound, so
        /// offline simply means the exerciser is null.
        /// </summary>
        public enum TEST_MODES
        {
            TEST_MODE_ONLINE = 0,
            TEST_MODE_OFFLINE = 1
        };


        /// <summary>
        /// Keys for the nine pages. CurrentTestPage maps each key to its display object, and
        /// getFriendInformation uses it to route queries from one page to another; values outside
        /// those switches fall back to the general page or a null answer.
        /// </summary>
        public enum TEST_PAGE
        {
            TEST_PAGE_GENERAL,
            TEST_PAGE_DECODER,
            TEST_PAGE_CONFIGSPACE,

            TEST_PAGE_VC_MAPPING,
            TEST_PAGE_BLOCK_MEMORY,
            TEST_PAGE_SEND_IMMEDIATE,
            TEST_PAGE_COMPLETIONS,
            TEST_PAGE_MEMORY,
            TEST_PAGE_ERROR
        };

        /// <summary>
        /// Held in _session_type, which starts as TOUPSTREAM. When online its name is written into
        /// the saved file's sessiontype tag, and TOUPSTREAM also enables the config-space page in
        /// TestPageEnabled.
        /// </summary>
        public enum TEST_SESSION_TYPES
        {
            TOUPSTREAM = 0,
            TODOWNSTREAM = 1
        };

		public const string APPLY_CHANGES_STRING = "Do you want to apply changes?";
		/// <summary>
		/// The default namespace declared here is the same one loadAndParseFile registers the
		/// embedded schema under, so files written by saveToFile validate on reload; changing one
		/// without the other makes every saved file fail validation.
		/// </summary>
		public const string SETUP_XML_START_TEXT =
			"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n"+
			"<exerciser_setup \n"+
			"xmlns=\"http://tempuri.org/exerciser_setup.xsd\"\n"+
			"xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"\n"+
			"xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" >\n\n\n";
		/// <summary>
		/// Closes the root element opened by SETUP_XML_START_TEXT; saveToFile appends it after all
		/// page sections.
		/// </summary>
		public const string SETUP_XML_STOP_TEXT =
			"</exerciser_setup>\n";
		#endregion




        #region Menu Entries and Text Interface

        /// <summary>
        /// Copies the current page's menu entries into a typed array; it relies on currentTestPage
        /// being set, which holds once initializeOwnGraphics has run in the constructor.
        /// </summary>
        public MainWindow.MenuItemTransporter[] getTestpageMenuItems() 
        {
            ArrayList mens = new ArrayList();
            mens.AddRange(currentTestPage.getMenuItems());
            return (MainWindow.MenuItemTransporter[])mens.ToArray(typeof(MainWindow.MenuItemTransporter));
        }

        /// <summary>
        /// Wraps this test's own Edit and Action commands with their target menu and a running
        /// number from 0 to 6. The same command objects are returned on every call, so enabled
        /// states set by UpdateEnables carry over to wherever they are shown.
        /// </summary>
        public MainWindow.MenuItemTransporter[] getMenuItems()
        {                
            ArrayList menues = new ArrayList();

            menues.Add(new MainWindow.MenuItemTransporter(mc_edit_copy, MainWindow.MENU_ITEMS.MENU_EDIT, 0));
            menues.Add(new MainWindow.MenuItemTransporter(mc_edit_paste, MainWindow.MENU_ITEMS.MENU_EDIT, 1));
            menues.Add(new MainWindow.MenuItemTransporter(mc_edit_sep1, MainWindow.MENU_ITEMS.MENU_EDIT, 2));

            menues.Add(new MainWindow.MenuItemTransporter(mi_action_link_up, MainWindow.MENU_ITEMS.MENU_ACTION, 3));
            menues.Add(new MainWindow.MenuItemTransporter(mi_action_link_sep, MainWindow.MENU_ITEMS.MENU_ACTION, 4));
            menues.Add(new MainWindow.MenuItemTransporter(mi_action_run, MainWindow.MENU_ITEMS.MENU_ACTION, 5));
            menues.Add(new MainWindow.MenuItemTransporter(mi_action_stop, MainWindow.MENU_ITEMS.MENU_ACTION, 6));


            return (MainWindow.MenuItemTransporter[])menues.ToArray(typeof(MainWindow.MenuItemTransporter));
            
        }
        
        /// <summary>
        /// Returns an empty array, not null, when no page is selected or the page supplies no
        /// buttons, so the caller can add the result without checks.
        /// </summary>
        public CommandBase[] getTestPageToolBar() 
        {
            ArrayList retval = new ArrayList();
            
            
            if (currentTestPage!=null)
            {
                

                CommandBase[] coms = currentTestPage.getToolBarButtons();
                if (coms!=null)
                {
                    for (int i=0; i<coms.Length; i++) 
                    {
                        retval.Add(coms[i]);
                    }
                }

            }

            
            return (CommandBase[])retval.ToArray(typeof(CommandBase));
        }

        /// <summary>
        /// Separators are created fresh on each call, but the three buttons are shared fields, so
        /// the MI_Action_* setters change their state wherever this array was placed.
        /// </summary>
        public CommandBase[] getToolBar()
        {
            
            ArrayList retval = new ArrayList();

            

            retval.Add(new SeparatorCommand());
            retval.Add(tbb_action_link_up);
            retval.Add(new SeparatorCommand());
            retval.Add(tbb_action_run);
            retval.Add(tbb_action_stop);
                        
            return (CommandBase[])retval.ToArray(typeof(CommandBase));

        }

        /// <summary>
        /// Reads through to the main window; the constructor uses it for icons, so mainapp must be
        /// assigned before any command is wired.
        /// </summary>
        public System.Windows.Forms.ImageList MenuImageList
        {
            get 
            {
                return this.mainapp.MenuImageList;
            }
        }

        public AlleTec.AlleTecControl TallalorControl
        {
            get { return this.mainapp.TallalorControl;  }
        }

        public AnalyzerControlConfig Master_AnalyzerControl_Config
        {
            get 
            {
                return this.mainapp.Master_AnalyzerControl_Config;
            }
        }

        public Progress ProgressF
        {
            get
            {
                return this.progress;
            }
        }


        #endregion


        #region Properties


        /// <summary>
        /// Assignments take effect only while offline; with an exerciser bound they are silently
        /// ignored, and the session type then comes only from the constructor or bindToPort through
        /// IntSessionType. An accepted change invalidates the current page so it redraws for the
        /// new direction.
        /// </summary>
        public TEST_SESSION_TYPES SessionType
        {
            get
            {
                return this._session_type;
            }
            set 
            {
                if (TestMode == TEST_MODES.TEST_MODE_OFFLINE)
                {
                    this._session_type = value;
                    this.InvalidateContent();
                }
            }
        }

        /// <summary>
        /// Unguarded setter used by the constructor and bindToPort, where the session type must be
        /// set even while online.
        /// </summary>
        private TEST_SESSION_TYPES IntSessionType
        {
            get
            {
                return this._session_type;
            }
            set 
            {
                this._session_type = value;
            }
        }

        /// <summary>
        /// Null while offline; otherwise it asks the main window for an exerciser object for the
        /// session instead of returning _exerciser.
        /// </summary>
        public AlleTec.AlleTecExerciser NewExerciser
        {
            get
            {
                if (!(this.Exerciser == null))
                {
                    return this.mainapp.getExerciserObjectForSession();
                }
                else
                {
                    return null;
                }
            }
        }
        public AlleTec.AlleTecExerciser Exerciser
        {
            get
            {
                return this._exerciser;
            }
        }

        /// <summary>
        /// Example: after bindToPort with a null exerciser, this reports offline and SessionType
        /// becomes writable again.
        /// </summary>
        public TEST_MODES TestMode
        {
            get 
            {
                if (Exerciser == null) return TEST_MODES.TEST_MODE_OFFLINE;
                return TEST_MODES.TEST_MODE_ONLINE;
            }
        }        

        public string PortName
        {
            get
            {
                return this.portname;
            }
        }

        public int PortHandle
        {
            get
            {
                return this.porthandle;
            }
        }


        public string TestPath
        {
            get
            {
                return this._testpath;
            }
        }
        /// <summary>
        /// Setting the path also renames the test from the file name. For example,
        /// "setups\link.exs" gives TestName "link". An exception from Path.GetFileName is
        /// swallowed, which leaves the old name in place while the path has already changed.
        /// </summary>
        private string TestPathInt
        {
            get
            {
                return this.TestPath;
            }
            set
            {
                this._testpath = value;
                if (TestPathInt!=null)
                {
                    try
                    {
                        string tstname = Path.GetFileName(TestPathInt);
                        if (tstname!=null)
                        {
                            TestName = tstname;
                        }
                    }
                    catch (Exception) 
                    {
                    }
                }
            }
        }


        public virtual string TestName
        {
            get
            {
                return this._testname;
            }
            set
            {
                // Strips from the last ".exs" onward, so "a.exs.exs" becomes "a.exs". A name that
                // starts with ".exs" is kept whole because the test requires an index above 0. A
                // null value throws here.
                if (value.IndexOf(".exs")>0)
                {
                    this._testname = value.Substring(0, value.LastIndexOf(".exs"));
                }
                else
                {
                    this._testname = value;
                }
                // Reassigning the same value raises changedStatusChanged without altering the
                // flag, so listeners can refresh the displayed name.
                this.Changed = this.Changed;
                
            }
        }
        public virtual string DisplayTestName
        {
            get
            {
                // Example: TestName "Setup1" with no port gives "Setup1 (Offline) ", including the
                // trailing space.
                return TestName + " (" + (this.portname == null ? "Offline" : "Port: " + this.portname) + ") ";
            }
        }
        public virtual string TestPageName
        {
            get
            {
                // Returns an empty string before any page exists instead of throwing.
                if (this.currentTestPage == null) return "";
                return this.currentTestPage.PageName;
            }
        }
                

        public ExerciserTestOverview Overview
        {
            get
            {
                return this.overview;
            }
            set
            {
                // The previous overview is taken out of panel_page first so two overviews never
                // share the page area; a failed removal is ignored.
                if (this.overview!=null) 
                {
                    try 
                    {
                        this.panel_page.Controls.Remove(this.overview);
                    }
                    catch (Exception) 
                    {
                    }
                }
                this.overview = value;
                // Added hidden and fill-docked, so it covers the whole page area only when
                // ShowOverview turns it on.
                this.overview.Visible = false;
                this.overview.Dock = DockStyle.Fill;
                this.panel_page.Controls.Add(this.overview);
            }
        }

        public bool ShowOverview
        {
            get 
            {
                return (this.overview!=null && this.overview.Visible);
            }
            // Swaps visibility between the overview and the current page and relabels the header;
            // it does nothing while no overview is attached.
            set 
            {
                if (this.overview != null) 
                {
                    overview.Visible = value;
                    ((System.Windows.Forms.UserControl)this.currentTestPage).Visible = !value;
                    if (value) 
                    {
                        this.label_pagename.Text = "Overview";
                    } 
                    else 
                    {
                        this.label_pagename.Text = this.currentTestPage.PageName;
                    }
                }
            }
        }


        public virtual string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }


        /// <summary>
        /// Starts true, and every assignment raises changedStatusChanged, even when the value is
        /// unchanged.
        /// </summary>
        public bool Changed
        {
            get { return this._changed;  }
            set
            {                
                
                this._changed = value;
                if (this.changedStatusChanged != null) this.changedStatusChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Pending overview edits are applied before the question is asked. After that, only the
        /// current page decides, and the answer is false when no page exists.
        /// </summary>
        public bool applyChangesNeeded()
        {
            if (overview!=null) overview.applyChanges();

            if (this.currentTestPage != null) return this.currentTestPage.applyChangesNeeded();
            return false;
        }
        
        /// <summary>
        /// The overview's own result is not checked. The return value is the current page's result,
        /// or true when there is no page; link-up and run abort when this returns false.
        /// </summary>
        public bool applyChanges()
        {

            if (overview!=null) overview.applyChanges();

            if (this.currentTestPage != null) return this.currentTestPage.applyChanges();
            return true;

        }

        public void InvalidateContent()
        {
            if (this.currentTestPage != null)
            {
                this.currentTestPage.InvalidateContent();
            }
        }

        public bool acceptUserLevelChange(FeatureTable.FEATURE_MODES newusermode)
        {
            // The && chain stops at the first page that refuses, so later pages are not asked. The
            // order here sets which pages get consulted.
            return (
                (this.generaldisplay.acceptUserLevelChange(newusermode)) &&
                (this.decoderdisplay.acceptUserLevelChange(newusermode)) &&
                (this.vc_mapping_display.acceptUserLevelChange(newusermode)) &&
                (this.configspacedisplay.acceptUserLevelChange(newusermode)) &&
                (this.sendimmediatesetupdisplay.acceptUserLevelChange(newusermode)) &&
                (this.blockmemorysetupdisplay.acceptUserLevelChange(newusermode)) &&
                (this.completiondisplay.acceptUserLevelChange(newusermode)) &&
                (this.errordisplay.acceptUserLevelChange(newusermode)) &&
                (this.memorydisplay.acceptUserLevelChange(newusermode)));
        }

        public TEST_PAGE CurrentTestPage
        {
            get
            {
                // Reading this before initializeOwnGraphics has selected a page throws, because
                // currentTestPage is still null.
                return this.currentTestPage.PageID;
            }
            set
            {
                // Hides all nine pages first so that exactly one is visible afterwards. This needs
                // every page to exist, so the setter works only after initializeOwnGraphics has
                // created them.
                this.invisibleAllSubPages();
                switch (value)
                {
                    case TEST_PAGE.TEST_PAGE_CONFIGSPACE:
                        this.currentTestPage = this.configspacedisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_DECODER:
                        this.currentTestPage = this.decoderdisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_VC_MAPPING:
                        this.currentTestPage = this.vc_mapping_display;
                        break;
                   case TEST_PAGE.TEST_PAGE_BLOCK_MEMORY:
                        this.currentTestPage = this.blockmemorysetupdisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE:
                        this.currentTestPage = this.sendimmediatesetupdisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_COMPLETIONS:
                        this.currentTestPage = this.completiondisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_MEMORY:
                        this.currentTestPage = this.memorydisplay;
                        break;
                    case TEST_PAGE.TEST_PAGE_ERROR:
                        this.currentTestPage = this.errordisplay;
                        break;
                    // TEST_PAGE_GENERAL and any unlisted value both land here.
                    default:
                        this.currentTestPage = this.generaldisplay;
                        break;
                }


                // After switching, the header shows the page name, the page refreshes its content,
                // and it is made visible and given focus.
                if (this.currentTestPage != null)
                {
                    this.label_pagename.Text = this.currentTestPage.PageName;
                    this.currentTestPage.InvalidateContent();
                    
                    if (this.currentTestPage is System.Windows.Forms.UserControl)
                    {
                        ((System.Windows.Forms.UserControl)this.currentTestPage).Visible = true;
                        ((System.Windows.Forms.UserControl)this.currentTestPage).Focus();
                    }
                }
            }

        }

        public bool TestPageEnabled(TEST_PAGE testpage)
        {
            switch (testpage)
            {
                case TEST_PAGE.TEST_PAGE_VC_MAPPING:
                    // The VC-mapping page follows its feature-table entry alone.
                    return ((MappingSetupFeatureTableItem)FeatureTable.getFeature(FeatureTable.FEATURES.MAPPING_SETUP)).isEnabled();
                case TEST_PAGE.TEST_PAGE_CONFIGSPACE:
                    // The config-space page is also available in upstream sessions even when its
                    // feature is disabled.
                    return (((ConfigspaceSetupFeatureTableItem)FeatureTable.getFeature(FeatureTable.FEATURES.CONFIGSPACE_SETUP)).isEnabled() || (this.SessionType==TEST_SESSION_TYPES.TOUPSTREAM));
                default:
                    return true;
            }

        }


        public bool Test_Running
        {
            get 
            {
                return this._test_running;
            }
        }
        


        public string StatusBarText 
        {
            get
            {
                return this.mainapp.StatusBarText;
            }
            set
            {
                this.mainapp.StatusBarText = value;
            }
        }


        public HardwareStatusContainer HWStatusContainer
        {
            get 
            {
                return this._hwstatuscontainer;
            }
        }

        public System.Windows.Forms.Panel TestView
        {
            get
            {
                return this.superpanel;
            }
        }
        #endregion




        #region Private Stuff

        /// <summary>
        /// Keeps the Run menu entry and toolbar button in step. The getter reads only the menu
        /// entry, so the two can differ only if the button is changed directly.
        /// </summary>
        private bool MI_Action_Run_Enabled
        {
            get
            {
                return this.mi_action_run.Enabled;
            }
            set
            {
                this.mi_action_run.Enabled = value;
                this.tbb_action_run.Enabled = value;
            }
        }

        private bool MI_Action_Stop_Enabled
        {
            get
            {
                return this.mi_action_stop.Enabled;
            }
            set
            {
                this.mi_action_stop.Enabled = value;
                this.tbb_action_stop.Enabled = value;
            }
        }


        private bool MI_Action_Link_Up_Enabled
        {
            get
            {
                return this.mi_action_link_up.Enabled;
            }
            set
            {
                this.mi_action_link_up.Enabled = value;
                this.tbb_action_link_up.Enabled = value;
            }
        }

        #endregion

        #region Events

        public delegate void changedStatusChangedHandler(object sender, System.EventArgs e);
        public event changedStatusChangedHandler changedStatusChanged;

        public delegate void modeStatusChangedHandler(ExerciserTest sender, TEST_MODES mode);
        public event modeStatusChangedHandler modeStatusChanged;

        #endregion

        #region Instance Variable

        /// <summary>
        /// Shared by all instances and built on first load: it maps element names to case numbers
        /// for the parser switch.
        /// </summary>
        private static Hashtable XMLParserMap = null;

        private MainWindow mainapp = null;
        private Progress progress = new Progress();

        private TEST_SESSION_TYPES _session_type = TEST_SESSION_TYPES.TOUPSTREAM;
        private AlleTec.AlleTecExerciser _exerciser = null;

        private string portname = null;
        private int porthandle = 0;

        // path' of the current test - take care during Setup -> Save As; 
        // only if the setup is really saved it may set the variable!
        private string _testpath = null;
        private string _testname = null;

        private ExerciserTestOverview overview = null;
        
        /// <summary>
        /// Starts with the prompt text; loading a file with a description element or saving through
        /// the dialog replaces it.
        /// </summary>
        private string description = TEST_NO_DESCRIPTION;


        private bool _changed = true;

        #region Graphical Items

        /// <summary>
        /// Null only until initializeOwnGraphics finishes selecting the general page.
        /// </summary>
        private TestPage currentTestPage = null;

        private bool _test_running = false;


        private HardwareStatusContainer _hwstatuscontainer = null;


        #region Superpanel (The whole area where the single test windows are)
        
        private System.Windows.Forms.Panel superpanel = null;
        
        
        private System.Windows.Forms.Label label_pagename = new System.Windows.Forms.Label();
        private System.Windows.Forms.Panel panel_page = new System.Windows.Forms.Panel();


        #region right side

        /// <summary>
        /// The same RequestSetupDisplay type serves both this field and the next; the MODE passed
        /// in initializeOwnGraphics tells them apart.
        /// </summary>
        RequestSetupDisplay blockmemorysetupdisplay = null; // block memory setup
        RequestSetupDisplay sendimmediatesetupdisplay = null; // send immediate setup
        ConfigSpaceDisplay configspacedisplay = null; // config space setup
        DecoderDisplay decoderdisplay = null; // decoder setup
        MappingDisplay vc_mapping_display = null;  // tc/vc mapping
        CompletionSetupDisplay completiondisplay = null; // completion setup + queue
        ErrorDisplay errordisplay = null;  // error setup + log
        GeneralDisplay generaldisplay = null; // the stuff shown when 'Test' was clicked
        MemoryDisplay memorydisplay = null; // The test page, which has all buttons, which are necessary for the test.
        #endregion


        #endregion // superpanel
        #endregion




        #region Menues

        MenuCommand mi_action_link_up = new MenuCommand("Link Up");
        MenuCommand mi_action_link_sep =new MenuCommand("-");
        MenuCommand mi_action_run = new MenuCommand("Run");
        MenuCommand mi_action_stop = new MenuCommand("Stop");

        MenuCommand mc_edit_copy = new MenuCommand("&Copy");
        MenuCommand mc_edit_paste = new MenuCommand("&Paste");
        MenuCommand mc_edit_sep1 = new MenuCommand("-");

        #endregion

        #region Toolbar Buttons

        ButtonCommand tbb_action_run = new ButtonCommand ();
        ButtonCommand tbb_action_stop = new ButtonCommand ();
        ButtonCommand tbb_action_link_up = new ButtonCommand ();


        #endregion

		#endregion




        #region Init / Constructor

        /// <summary>
        /// Builds the whole test. If loading the setup file fails, the exception propagates and no
        /// test object is created.
        /// </summary>
        public ExerciserTest(MainWindow mainapp, System.Windows.Forms.Panel superpanel, string testname, string portname, int porthandle, AlleTec.AlleTecExerciser exerciser, string pathname, TEST_SESSION_TYPES sessiontype)
        {
            this.mainapp = mainapp;

            // This name is replaced by the file name when a path is given below.
            this.TestName = testname;
            this.portname = portname;
            this.porthandle = porthandle;

            this.superpanel = superpanel;


            this.TestPathInt = pathname;

            this.IntSessionType = sessiontype;

            this._hwstatuscontainer = new HardwareStatusContainer();

            // Icon indices are shared with the matching toolbar buttons, so menu and toolbar show
            // the same image.
            this.mi_action_run.ImageList = this.MenuImageList;
            this.mi_action_run.ImageIndex = 4;
            this.mi_action_run.Click += new System.EventHandler(this.mi_action_run_Clicked);

            this.mi_action_stop.ImageList = this.MenuImageList;
            this.mi_action_stop.ImageIndex = 6;
            this.mi_action_stop.Click += new System.EventHandler(this.mi_action_stop_Clicked);        

            this.mi_action_link_up.ImageList = this.MenuImageList;
            this.mi_action_link_up.ImageIndex = 16;
            this.mi_action_link_up.Click += new System.EventHandler(this.mi_action_link_up_Clicked);

            this.mc_edit_copy.Click += new EventHandler(this.mc_edit_copy_Click);
            this.mc_edit_copy.Shortcut = Shortcut.CtrlC;
            this.mc_edit_paste.Click += new EventHandler(this.mc_edit_paste_Click);
            this.mc_edit_paste.Shortcut = Shortcut.CtrlV;

            this.tbb_action_run.ButtonStyle = Crownwood.DotNetMagic.Controls.Command.ButtonStyle.CheckButton;
            this.tbb_action_run.Image = this.MenuImageList.Images[4];
            // Toolbar buttons reuse the menu click handlers, so both routes run identical code.
            this.tbb_action_run.Click += new System.EventHandler(this.mi_action_run_Clicked);
            this.tbb_action_run.Tooltip = "Run Exerciser";
            this.tbb_action_run.Text = "";


            this.tbb_action_run.ButtonStyle = Crownwood.DotNetMagic.Controls.Command.ButtonStyle.CheckButton;
            this.tbb_action_stop.Image = this.MenuImageList.Images[6];
            this.tbb_action_stop.Click += new System.EventHandler(this.mi_action_stop_Clicked);        
            this.tbb_action_stop.Tooltip = "Stop Exerciser";
            this.tbb_action_stop.Text = "";

            this.tbb_action_link_up.ButtonStyle = Crownwood.DotNetMagic.Controls.Command.ButtonStyle.CheckButton;
            this.tbb_action_link_up.Image = this.MenuImageList.Images[16];
            this.tbb_action_link_up.Click += new System.EventHandler(this.mi_action_link_up_Clicked);
            this.tbb_action_link_up.Tooltip = "Link Up";
            this.tbb_action_link_up.Text = "";

            // The pages must exist before the exerciser is bound and before the setup is loaded,
            // because loading writes straight into them.
            this.initializeOwnGraphics();
            

            this.IntExerciser = exerciser;
            
            this.loadSetupFromFile();
            
        }



        #endregion

        #region  Event Handler

        private void exerciserStatusChangedHandler(int porthandle, AlleTec.EPCIEExerciserStatusEvent prop, int propvalue)
        {
        }

        #endregion

        #region Interface to Friends Sub test Panels

        /// <summary>
        /// Forwards a request array to the named page and returns its answer. A TEST_PAGE value
        /// outside the switch yields null.
        /// </summary>
        internal object[] getFriendInformation(TEST_PAGE request_target, object[] request)
        {
            switch (request_target)
            {
                case TEST_PAGE.TEST_PAGE_BLOCK_MEMORY:
                    return blockmemorysetupdisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_COMPLETIONS:
                    return completiondisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_DECODER:
                    return decoderdisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_ERROR:
                    return errordisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_GENERAL:
                    return generaldisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE:
                    return sendimmediatesetupdisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_VC_MAPPING:
                    return vc_mapping_display.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_CONFIGSPACE:
                    return configspacedisplay.getFriendInformation(request);
                case TEST_PAGE.TEST_PAGE_MEMORY:
                    return memorydisplay.getFriendInformation(request);
             }

            return null;
        }

        #endregion


        /// <summary>
        /// Run, Stop and Link Up are all enabled or all disabled, depending only on whether an
        /// exerciser is bound. Copy and Paste follow what the current page supports, and both are
        /// off when there is no page.
        /// </summary>
        public void UpdateEnables()
        {
            if (this.IntExerciser == null)
            {
                MI_Action_Run_Enabled = false;
                MI_Action_Stop_Enabled = false;
                MI_Action_Link_Up_Enabled = false;
            }
            else
            {
                MI_Action_Run_Enabled = true;
                MI_Action_Stop_Enabled = true;
                MI_Action_Link_Up_Enabled = true;
            }

            if (currentTestPage!=null)
            {
                this.mc_edit_copy.Enabled = currentTestPage.SupportsCopy;
                this.mc_edit_paste.Enabled = currentTestPage.SupportsPaste;
            }
            else
            {
                this.mc_edit_copy.Enabled = false;
                this.mc_edit_paste.Enabled = false;  
            }
        }


        internal bool checkForMasterEnableBit()
        {
            // Asks the config-space page for its master enable bit through the friend interface.
            int requestconstvalue = (int)TEST_PAGE.TEST_PAGE_CONFIGSPACE;
            object[] request = 
                {
                    ConfigSpaceMaster.SUPPORTED_FRIEND_INFORMATION.MASTER_ENABLE_BIT
                };
            object[] results = getFriendInformation((TEST_PAGE)requestconstvalue, request);
            // A zero value makes the user confirm. Only a Yes answer returns true; No or closing
            // the box stops the run.
            if (((int)results[0])==0)
            {
                if (MessageBox.Show(mainapp, "MasterEnableBit is not set in config space.\nDo you want to continue?", "MasterEnableBit not set", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }


        #region Menu Action Functions 

        /// <summary>
        /// Run sequence: apply pending page edits, where a failure aborts; confirm the master
        /// enable bit; optionally restart error reception; then start the exerciser. Exceptions
        /// from any step after applying changes are shown with their full text.
        /// </summary>
        private void mi_action_run_Clicked(object sender, System.EventArgs e)
        {
            if (this.IntExerciser!=null) 
            {
                
                if (!applyChanges()) return;
                try 
                {
                    // nur wenn Master Enable Bit gesetzt ist oder in den Täst bedarf gefunden wird 
                    if (checkForMasterEnableBit())
                    {

                        {
                            // Asks the error page whether NAK error handling is enabled.
                            object[] result = getFriendInformation(TEST_PAGE.TEST_PAGE_ERROR, new object[] { ErrorDisplay.SUPPORTED_FRIEND_INFORMATION.GETNAKERRORENABLE} );
                            if (result!=null)
                            {
                                try 
                                {
                                    // When it is enabled, error reception is stopped and started
                                    // again before the run. An exception from this cast or these
                                    // calls is swallowed, so Run still executes.
                                    if ((bool)result[0]==true) 
                                    {
                                        this.IntExerciser.RxErrorStop(this.PortHandle);
                                        this.IntExerciser.RxErrorStart(this.PortHandle);
                                    }
                                }
                                catch (Exception) 
                                {
                                    
                                }
                            }
                        }


                        this.IntExerciser.Run(this.PortHandle);
                    }

                }
                catch (Exception genex)
                {
                    MessageBox.Show("Error Occured While Call Run Exerciser.\n" + genex.ToString(), "error ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Stops the exerciser and then error reception. If Stop throws, RxErrorStop is skipped and
        /// the message box shows the exception.
        /// </summary>
        private void mi_action_stop_Clicked(object sender, System.EventArgs e)
        {
            if (this.IntExerciser!=null) 
            {
                try 
                {
                    this.IntExerciser.Stop(this.PortHandle);
                    this.IntExerciser.RxErrorStop(this.PortHandle);
                }
                catch (Exception genex)
                {
                    MessageBox.Show("Error Occured While Call Stop Exerciser.\n" + genex.ToString(), "error ...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        private void mi_action_link_up_Clicked(object sender, System.EventArgs e)
        {
            if (this.IntExerciser!=null) 
            {
                // Pending edits are applied before link-up, and a failure to apply cancels it. The
                // error box does not include the exception text.
                if (!applyChanges()) return;
                try 
                {
                    this.IntExerciser.LinkUp(this.PortHandle);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error occured during LinkUp() (Missing Exerciser SW package ?)\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }


        private void mc_edit_copy_Click(object sender, System.EventArgs e)
        {
            if (this.currentTestPage!=null)
            {
                this.currentTestPage.CopyToClipBoard();
            }
        }

        private void mc_edit_paste_Click(object sender, System.EventArgs e)
        {
            if (this.currentTestPage != null)
            {
                this.currentTestPage.PasteFromClipBoard();
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Binding a null exerciser resets the port to handle 0 with no name and leaves the session
        /// type unchanged. The exerciser is assigned last, after the port data it depends on.
        /// </summary>
        public void bindToPort(AlleTec.AlleTecExerciser exerciser, int porthandle, string portname, TEST_SESSION_TYPES sessiontype)
        {
            if (exerciser!=null) 
            {
                this.porthandle = porthandle;
                this.portname = portname;

                this.IntSessionType = sessiontype;
            }
            else 
            {
                this.porthandle = 0;
                this.portname = null;
            }

            this.IntExerciser = exerciser;

        }
        /// <summary>
        /// A true leftfpga selects index 0, otherwise 1. The returned value has a trailing space,
        /// and the result is "Unknown" when offline or when the query throws.
        /// </summary>
        public string getFPGAType(bool leftfpga)
        {            
            if (this.Exerciser==null) return "Unknown";
            try 
            {               
                return ""+ this.TallalorControl.FPGAInfoGet(this.porthandle, leftfpga?0:1,AlleTec.EPCIEFPGAInfo.PCIE_FPGA_INFO_TYPE) + " ";
            }
            catch (Exception) 
            {
                return "Unknown";
            }

        }

        public string getFPGAVersion(bool leftfpga)
        {
            
            if (this.Exerciser==null) return "Unknown";
            try 
            {
                int v = this.TallalorControl.FPGAInfoGet(this.porthandle, leftfpga?0:1,AlleTec.EPCIEFPGAInfo.PCIE_FPGA_INFO_VERSION);
                // Splits the version word into two parts. For example, v = 0x012345 gives v1 =
                // 0x0123 = 291 and v2 = 0x45 = 69, which returns "291.69 ". Bits above 23 are
                // dropped by the mask.
                int v1 = (v & 0xFFFF00) >> 8;
                int v2 = (v & 0xFF);
                return ""+v1+"."+v2+" ";
            }
            catch (Exception) 
            {
                return "Unknown";
            }

        }

        /// <summary>
        /// Collects this test's own entries plus those of all nine pages, whether or not a page is
        /// visible.
        /// </summary>
        public MainWindow.MenuItemTransporter[] GetAllMenuItems()
        {
            ArrayList coll = new System.Collections.ArrayList();
            coll.AddRange(this.getMenuItems());
            coll.AddRange(this.generaldisplay.getMenuItems());
            coll.AddRange(this.decoderdisplay.getMenuItems());
            coll.AddRange(this.vc_mapping_display.getMenuItems());
            coll.AddRange(this.configspacedisplay.getMenuItems());
            coll.AddRange(this.sendimmediatesetupdisplay.getMenuItems());
            coll.AddRange(this.blockmemorysetupdisplay.getMenuItems());
            coll.AddRange(this.completiondisplay.getMenuItems());
            coll.AddRange(this.errordisplay.getMenuItems());
            coll.AddRange(this.memorydisplay.getMenuItems());
            return (MainWindow.MenuItemTransporter[])coll.ToArray(typeof(MainWindow.MenuItemTransporter));
        }

        public bool closeTest() 
        {
            // Yes returns the result of saving all items; No returns true, meaning close without
            // saving; Cancel or dismissing the box returns false to keep the test open.
            switch (MessageBox.Show("Do you want to save '"+ this.TestName+"' ?", "closing setup ...", MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    return this.saveTest(SaveControl.ALL_SAVEITEMS);
                case DialogResult.No:
                    return true;
                default: // Cancel
                    return false;
            }
        }

        public bool saveTest(SaveControl.SAVEITEMS[] items)
        {
            // With no path yet, the save goes through the Save As dialog.
            if (this.TestPath == null) 
            {
                return this.saveTestAs(items);                
            }
            else
            {
                return this.saveTestToFile(this.TestPath, items);
            }

        }

        /// <summary>
        /// Returns null when the user cancels. The dialog starts in the executable's folder and
        /// appends ".exs" when no extension is typed.
        /// </summary>
        public string getSaveExportFileName(bool exporting)
        {
            SaveFileDialog sv = new SaveFileDialog();
            if (!exporting)
            {
                sv.Title = "Save As";
            }
            else
            {
                sv.Title = "Export";
            }

            sv.DefaultExt = "exs";
            sv.CheckFileExists = false;
            sv.InitialDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            sv.Filter = "PCIEExerciser Setup (*.exs)|*.exs|All Files (*.*)|*.*";
            if (sv.ShowDialog() == DialogResult.OK)
            {
                return sv.FileName;
            }
            return null;
        }

        public bool saveTestAs(SaveControl.SAVEITEMS[] items)
        {
            string f = getSaveExportFileName(false);
            if (f == null) return false;
            bool retval = false;

            retval = saveTestToFile(f, items);

            // The path, and through TestPathInt the name, changes only after a successful write.
            // This lets a cancelled or failed Save As leave the old file bound.
            if (retval)
            {
                this.TestPathInt = f;
            }
            // Reached whenever a file name was chosen, so the overview refreshes even after a
            // failed save.
            this.Overview.updateDisplay();
            return retval;
        }

        /// <summary>
        /// Export writes the chosen sections to a file without changing the test's path or
        /// description.
        /// </summary>
        public bool exportTest(SaveControl.SAVEITEMS[] items) 
        {
            string f = getSaveExportFileName(true);
            if (f==null) return false;
            return exportTestToFile(f, items);
        }
        
        public void XmlValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Turning each validation message into an exception makes the first schema violation
            // abort the read loop in loadAndParseFile, which catches it and reports failure.
            throw new FormatException("XML validation error: " + args.Message);
        }
                
        public Stream getXMLSchemaStream()
        {
            // get Assembly of Main Application:
            Assembly ay = Assembly.GetAssembly(typeof(MainWindow));

            // get shared resource as Stream
            Stream s = ay.GetManifestResourceStream("Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.exerciser_setup.xsd");
            // GetManifestResourceStream returns null when no resource has this name.
            return s;
        }

        private bool loadTestFromFile(string filename, SaveControl.SAVEITEMS[] items, bool showselection)
        {
            return this.loadFromFile(filename, items, false, showselection);
        }

        public bool importTest(SaveControl.SAVEITEMS[] items) 
        {
            // Import offers the section selection dialog (showselection is true) and loads with
            // the IMPORT mode label.
            OpenFileDialog dl = new OpenFileDialog();
            dl.Title = "Import";
            dl.DefaultExt = "exs";
            dl.CheckFileExists = false;
            dl.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            dl.Filter = "PCIEExerciser Setup (*.exs)|*.exs|All Files (*.*)|*.*";
            if (dl.ShowDialog() == DialogResult.OK)
            {
                return importTestFromFile(dl.FileName, items, true);
            }
            return false;
        }

        private bool importTestFromFile(string filename, SaveControl.SAVEITEMS[] items, bool showselection)
        {
            return this.loadFromFile(filename, items, true, showselection);
        }

        private bool loadFromFile(string filename, SaveControl.SAVEITEMS[] items, bool importing, bool showselection)
        {
            SaveControl.SAVEITEMS[] toload = items;

            // Two passes: first a scan-only parse lists the sections present in the file, then a
            // second parse loads only the sections the user keeps checked.
            if (showselection)
            {
                SaveControl sc = new SaveControl();
                SaveControl.SAVEITEMS[] foundsections;
                string founddescription;

                if (!this.loadAndParseFile(filename, out foundsections, out founddescription, SaveControl.ALL_SAVEITEMS, true))
                {
                    return false;
                }
                foreach (SaveControl.SAVEITEMS si in foundsections)
                {
                    // Each section found in the file is offered, pre-checked only if the caller
                    // asked for it. A section that appears several times in the file is offered
                    // several times.
                    sc.AddSaveItem(si, SaveControl.checkForItemInList(items, si));
                }

                SaveExportDialog sd = new SaveExportDialog(sc, founddescription, importing ? SaveExportDialog.MODE.IMPORT : SaveExportDialog.MODE.LOAD);
                if (sd.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // Without the selection dialog, the caller's list is used directly as the set to
                // load.
                toload = sc.getAllCheckedItems();
            }

            SaveControl.SAVEITEMS[] loadedsections;
            string loadeddescription;
            // The second parse reads the file again from the start, so its result depends on the
            // file being unchanged since the scan.
            return this.loadAndParseFile(filename, out loadedsections, out loadeddescription, toload, false);

        }

        /// <summary>
        /// In scan mode (searchsections true) it only fills foundsections and founddescription and
        /// changes no state. In load mode it hands the reader to each page's setContentFromXML
        /// along with selectedItemsToLoad.
        /// </summary>
        private bool loadAndParseFile(string filename, out SaveControl.SAVEITEMS[] foundsections, out string founddescription, SaveControl.SAVEITEMS[] selectedItemsToLoad, bool searchsections)
        {
            // Built once per process. Its keys must match the element names in the schema exactly,
            // because lookup is case-sensitive.
            if (XMLParserMap == null)
            {
                Hashtable xmlkeyswordmap = new Hashtable(28, 0.5f);
  
                xmlkeyswordmap.Add("description", 0);           // keyword hit index  0
                xmlkeyswordmap.Add("GeneralSetup", 1);          // keyword hit index  1
                xmlkeyswordmap.Add("ErrorSetup", 2);            // keyword hit index  2
                xmlkeyswordmap.Add("ConfigSpace", 3);           // keyword hit index  3
                xmlkeyswordmap.Add("DecoderSetup", 4);          // keyword hit index  4
                xmlkeyswordmap.Add("BlockMemorySetup", 5);      // keyword hit index  5
                xmlkeyswordmap.Add("SendImmediateSetup", 6);    // keyword hit index  6
                xmlkeyswordmap.Add("HWChannel", 7);             // keyword hit index  7
                xmlkeyswordmap.Add("SendImmediate", 8);         // keyword hit index  8
                xmlkeyswordmap.Add("PatternTerms", 9);          // keyword hit index  9
                xmlkeyswordmap.Add("TCVCMappingSetup", 10);     // keyword hit index 10
                xmlkeyswordmap.Add("CompletionSetup", 11);      // keyword hit index 11
                xmlkeyswordmap.Add("CompletionQueue", 12);      // keyword hit index 12
                xmlkeyswordmap.Add("MemorySetup", 13);          // keyword hit index 13

                XMLParserMap = xmlkeyswordmap;
            }

            foundsections = null;
            // Stays as this text unless a description element is read, both in scan mode and on
            // failure.
            founddescription = "No description found in file.";
            ArrayList foundsectionscoll = new ArrayList(10);
            if (!searchsections)
            {
                ProgressF.startProgress("Loading Setup", 30, false, false, true);
            }
            else
            {
                ProgressF.startProgress("Scanning Setup", 30, false, false, true);
            }


            // The wait cursor and progress display are shown during parsing; the finally block
            // restores the saved cursor even when parsing fails.
            Cursor ba = this.mainapp.Cursor;
            this.mainapp.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            // Open a stream to the XML-file to verify this file is ok:
            XmlValidatingReader xmlvr = null;

            try
            {

                // A missing or unreadable file throws here and is reported by the catch below.
                xmlvr = new XmlValidatingReader(new XmlTextReader(filename, File.OpenRead(filename)));
                // A resolver that holds nothing: the reader fetches no external resource named in
                // the file, and only the embedded schema added below is used (under Mono a null
                // resolver makes the validator ignore that schema and refuse every file).
                xmlvr.XmlResolver = new System.Xml.Resolvers.XmlPreloadedResolver(System.Xml.Resolvers.XmlKnownDtds.None);
                xmlvr.ValidationType = ValidationType.Schema;
                xmlvr.ValidationEventHandler += new ValidationEventHandler(XmlValidationEventHandler);
                // Registers the embedded schema under the namespace that SETUP_XML_START_TEXT
                // declares.
                xmlvr.Schemas.Add("http://tempuri.org/exerciser_setup.xsd", new XmlTextReader(getXMLSchemaStream()));

                // Validation runs while reading, so pages may already hold content from earlier
                // sections when a later error aborts the loop.
                while (xmlvr.Read())
                {
                    if (xmlvr.NodeType == XmlNodeType.Element)
                    {
                        string s = (string)xmlvr.Name;
                        object genobj = s;

                        if (genobj != null)
                        {
                            // Element names without an entry, such as SetupInfo and its children,
                            // are passed over.
                            if ((genobj = XMLParserMap[genobj]) != null)
                            {
                                switch ((int)genobj)
                                {
                                    case 0:	// "description"
                                        // ReadElementString moves the reader past the element. The
                                        // text is applied to Description only in load mode.
                                        founddescription = xmlvr.ReadElementString();

                                        if (!searchsections)
                                        {
                                            this.Description = founddescription;
                                        }

                                        break;
                                    case 1:	// "GeneralSetup"
                                        if (!searchsections)
                                        {
                                            if (generaldisplay != null)
                                            {
                                                generaldisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.GENERAL_SETUP);
                                        }
                                        break;
                                    case 2:	// "ErrorSetup"
                                        if (!searchsections)
                                        {
                                            if (errordisplay != null)
                                            {
                                                errordisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.ERROR_SETUP);
                                        }
                                        break;
                                    case 3:	// "ConfigSpace"
                                        if (!searchsections)
                                        {
                                            if (configspacedisplay != null)
                                            {
                                                configspacedisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.CONFIGSPACE_SETUP);
                                        }
                                        break;
                                    case 4:	// "DecoderSetup"
                                        if (!searchsections)
                                        {
                                            if (decoderdisplay != null)
                                            {
                                                decoderdisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.DECODER_SETUP);
                                        }
                                        break;
                                    // BlockMemorySetup adds no section itself in scan mode; its
                                    // HWChannel and PatternTerms children report the selectable
                                    // parts.
                                    case 5:	// "BlockMemorySetup"
                                        if (!searchsections)
                                        {
                                            if (blockmemorysetupdisplay != null)
                                            {
                                                blockmemorysetupdisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        break;
                                    case 6:	// "SendImmediateSetup"
                                        if (!searchsections)
                                        {
                                            if (sendimmediatesetupdisplay != null)
                                            {
                                                sendimmediatesetupdisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        break;
                                    // Acts only in scan mode; in load mode these child elements
                                    // are not handled here.
                                    case 7:	// "HWChannel"
                                        if (searchsections)
                                        {
                                            // Channels 0, 1 and 2 map to the three
                                            // hardware-channel sections, and other numbers add
                                            // nothing. A missing attribute or a value above 255
                                            // throws and fails the whole scan.
                                            byte channel = byte.Parse(xmlvr.GetAttribute("channel"));
                                            if (channel == 0)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.BLOCK_MEMORY_HWA_SETUP);
                                            }
                                            if (channel == 1)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.BLOCK_MEMORY_HWB_SETUP);
                                            }
                                            if (channel == 2)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.BLOCK_MEMORY_HWC_SETUP);
                                            }
                                       }
                                        break;
                                    case 8:	// "SendImmediate"
                                        if (searchsections)
                                        {
                                            // Only slot 0 registers the send-immediate section, so
                                            // a file with several slots still lists it once per
                                            // slot-0 element.
                                            byte slot = byte.Parse(xmlvr.GetAttribute("slot"));
                                            if (slot == 0)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP);
                                            }
                                        }
                                        break;
                                    case 9:	// "PatternTerms"
                                        if (searchsections)
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP);
                                        }

                                        break;
                                    case 10: // "TCVCMappingSetup"
                                        if (!searchsections)
                                        {
                                            if (vc_mapping_display != null)
                                            {
                                                vc_mapping_display.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.TCVCMAPPING_SETUP);
                                        }
                                        break;
                                    // CompletionSetup adds no section itself in scan mode; its
                                    // CompletionQueue children add queue 0 or 1 and ignore other
                                    // numbers.
                                    case 11:	// "CompletionSetup"
                                        if (!searchsections)
                                        {
                                            if (completiondisplay != null)
                                            {
                                                completiondisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        break;
                                    case 12: // "CompletionQueue"
                                        if (searchsections)
                                        {
                                            byte queue = byte.Parse(xmlvr.GetAttribute("queue"));
                                            if (queue == 0)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.COMPLETION_QUEUE_0);
                                            }
                                            if (queue == 1)
                                            {
                                                foundsectionscoll.Add(SaveControl.SAVEITEMS.COMPLETION_QUEUE_1);
                                            }
                                        }

                                        break;
                                    case 13: // "MemorySetup"
                                        if (!searchsections)
                                        {
                                            if (memorydisplay != null)
                                            {
                                                memorydisplay.setContentFromXML(xmlvr, selectedItemsToLoad);
                                            }
                                        }
                                        else
                                        {
                                            foundsectionscoll.Add(SaveControl.SAVEITEMS.MEMORY_SETUP);
                                        }
                                        break;
                                    default:	// would be current node (unknown)
                                        break;
                                }
                            }

                        } // end of if (genobj != null)
                    }
                }
                // The finally block still runs after this return, so foundsections is filled and
                // the cursor and progress are reset.
                return true;
            }
            catch (Exception ex)
            {
                // Any parse, validation or page error ends here. The message text becomes the box
                // body, and the caption names the file.
                MessageBox.Show(ex.Message, "Error reading setup from XML-file\nfile: " + filename);
                return false;
            }
            finally
            {

                // xmlvr is null when opening the file failed, and the resulting exception is
                // swallowed here.
                try
                {
                    xmlvr.Close();
                }
                catch (Exception)
                {
                }
                
                // Assigned even after a failure, so callers get the sections collected up to the
                // error.
                foundsections = (SaveControl.SAVEITEMS[])foundsectionscoll.ToArray(typeof(SaveControl.SAVEITEMS));

                this.mainapp.Cursor = ba;
                Application.DoEvents();

                ProgressF.stopProgress();
            }
        }



        private bool saveTestToFile(string filename, SaveControl.SAVEITEMS[] items)
        {
            return saveToFile(filename, items, false);
        }

        private bool exportTestToFile(string filename, SaveControl.SAVEITEMS[] items)
        {
            return saveToFile(filename, items, true);
        }

        /// <summary>
        /// Save and export share this path. The exporting flag picks the dialog mode, blanks the
        /// prefilled description, and decides whether the test's description is updated.
        /// </summary>
        private bool saveToFile(string filename, SaveControl.SAVEITEMS[] items, bool exporting)
        {
            SaveControl sc = new SaveControl();
            sc.resetAll();
            // Starts from an empty control and checks exactly the requested items.
            foreach (SaveControl.SAVEITEMS si in items)
            {
                sc.AddSaveItem(si, true);
            }

            // Each page may then adjust the control through its ref parameter before the user sees
            // it.
            this.generaldisplay.updateSaveControl(ref sc);
            this.configspacedisplay.updateSaveControl(ref sc);
            this.decoderdisplay.updateSaveControl(ref sc);
            this.blockmemorysetupdisplay.updateSaveControl(ref sc);
            this.sendimmediatesetupdisplay.updateSaveControl(ref sc);
            this.vc_mapping_display.updateSaveControl(ref sc);
            this.completiondisplay.updateSaveControl(ref sc);
            this.errordisplay.updateSaveControl(ref sc);
            this.memorydisplay.updateSaveControl(ref sc);

            SaveExportDialog sd = new SaveExportDialog(sc, exporting ? "" : Description, exporting ? SaveExportDialog.MODE.EXPORT : SaveExportDialog.MODE.SAVE);
            if (sd.ShowDialog() != DialogResult.OK)
            {
                // Cancelling the dialog returns false before any file is touched.
                return false;
            }

            // Only a plain save copies the dialog's description back into the test and refreshes
            // the overview.
            if (!exporting)
            {
                this.Description = sd.Description;
                this.overview.updateDisplay();
            }

            // The user's final choice of sections; each page writes only the parts that appear in
            // this list.
            SaveControl.SAVEITEMS[] selecteditems = sc.getAllCheckedItems();
            this.ProgressF.startProgress("Saving Setup", 50, false, false, true);

            Cursor ba = this.mainapp.Cursor;
            this.mainapp.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                #region Assembling String

                // Initial capacity only; the builder grows if the setup is larger.
                StringBuilder s = new StringBuilder(100000);

                s.Append(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ExerciserTest.SETUP_XML_START_TEXT);
                if (sd.Description != null)
                {
                    // Escaping the description keeps characters such as < and & from breaking the
                    // XML. The element is left out when the dialog returns a null description.
                    s.Append("<description>" + System.Security.SecurityElement.Escape(sd.Description) + "</description>\n\n\n");
                }

                // Records software, framework and FPGA versions from the environment at save time.
                // Loading skips this block because the parser map has no entry for it.
                s.Append("<SetupInfo>\n");
                s.Append("<gui_version>" + this.mainapp.getGUIVersion() + "</gui_version>\n");
                s.Append("<gui_release_date>" + this.mainapp.getGUIReleaseDate() + "</gui_release_date>\n");
                s.Append("<framework_local_version>" + this.mainapp.getClientPCFrameworkVersion() + "</framework_local_version>\n");
                s.Append("<framework_remote_version>" + this.mainapp.getControllerPCFrameworkVersion() + "</framework_remote_version>\n");
                s.Append("<fpga_left_version>" + this.getFPGAVersion(true) + "</fpga_left_version>\n");
                s.Append("<fpga_left_type>" + this.getFPGAType(true) + "</fpga_left_type>\n");
                s.Append("<fpga_right_version>" + this.getFPGAVersion(false) + "</fpga_right_version>\n");
                s.Append("<fpga_right_type>" + this.getFPGAType(false) + "</fpga_right_type>\n");
                // Online saves write the session type's enum name, for example TOUPSTREAM; offline
                // saves write "offline".
                s.Append("<sessiontype>" + (TestMode==ExerciserTest.TEST_MODES.TEST_MODE_ONLINE?""+this.SessionType:"offline") + "</sessiontype>\n");
                s.Append("</SetupInfo>\n\n\n");


                // Sections go into the file in this fixed order. Loading is driven by element
                // names, not by their position.
                s.Append(this.generaldisplay.getContentAsXML(selecteditems) + "\n\n\n" /*0*/ );
                s.Append(this.configspacedisplay.getContentAsXML(selecteditems) + "\n\n\n" /*1*/);
                s.Append(this.decoderdisplay.getContentAsXML(selecteditems) + "\n\n\n" /*2*/);
                s.Append(this.blockmemorysetupdisplay.getContentAsXML(selecteditems) + "\n\n\n" /*3*/);
                s.Append(this.sendimmediatesetupdisplay.getContentAsXML(selecteditems) + "\n\n\n" /*4*/);
                s.Append(this.vc_mapping_display.getContentAsXML(selecteditems) + "\n\n\n" /*5*/);
                s.Append(this.completiondisplay.getContentAsXML(selecteditems) + "\n\n\n" /*6*/);
                s.Append(this.errordisplay.getContentAsXML(selecteditems) + "\n\n\n" /*7*/);
                s.Append(this.memorydisplay.getContentAsXML(selecteditems) + "\n\n\n" /*8*/);

                s.Append(Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ExerciserTest.SETUP_XML_STOP_TEXT);

                #endregion

                // File.Create overwrites an existing file. StreamWriter writes UTF-8 by default,
                // which matches the encoding in the XML declaration.
                StreamWriter sw = new StreamWriter(File.Create(filename));

                sw.Write(s.ToString());
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "error writing exerciser setup to XML-file");
                return false;
            }
            finally
            {
                this.ProgressF.stopProgress();
                this.mainapp.Cursor = ba;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs once, from the constructor. Every failure is rethrown as one generic exception, so
        /// a setup that cannot be opened prevents the test from being created.
        /// </summary>
        private void loadSetupFromFile()
        {
            Cursor cu = this.mainapp.Cursor;
            this.mainapp.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            // Ends the progress display that initializeOwnGraphics started earlier in the
            // constructor.
            ProgressF.stopProgress();

            try
            {
                // With no path and an exerciser bound, nothing is loaded and the pages keep their
                // initial content.
                if (this.TestPathInt == null)
                {
                    // if no exerciser connects it is possibly an offline loading process
                    if (this.Exerciser == null)
                    {
                        // this is the loading process, only called first time ExerciserTest is initialized.                
                        RegistryKey swKey = Registry.CurrentUser.OpenSubKey(HelperFunctions.RegKeyName, true);
                        // The key under the current user is created when it is missing, so the
                        // DefaultSetup value can later be stored there.
                        if (swKey == null)
                        {
                            swKey = Registry.CurrentUser.CreateSubKey(HelperFunctions.RegKeyName);
                        }
                        string defaultpath = swKey.GetValue("DefaultSetup", "").ToString();
                        // An empty registry value falls back to "defaultsetup.xml" beside the
                        // executable.
                        if (defaultpath.Length == 0)
                        {
                            defaultpath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "defaultsetup" + ".xml";
                        }

                        // Loads all sections without asking. The return value is not checked, so
                        // the status text is set even if the default file could not be read;
                        // loadAndParseFile has already shown its own error box.
                        this.loadTestFromFile(defaultpath, SaveControl.ALL_SAVEITEMS, false);
                        this.StatusBarText = "Default Setup Created";
                    }
                }
                else
                {
                    // A named file is loaded with the selection dialog, and cancelling that dialog
                    // also counts as failure here.
                    if (!loadTestFromFile(this.TestPathInt, SaveControl.ALL_SAVEITEMS, true))
                    {
                        throw new Exception("unable to open setup");
                    }
                    this.StatusBarText = "Setup Opened";
                }
            }
            catch (Exception)
            {
                throw new Exception("unable to open/create setup");
            }
            finally
            {
                ProgressF.stopProgress();
                this.mainapp.Cursor = cu;
            }
        }

        #endregion


        #region Graphics and Painting

        /// <summary>
        /// Lays out the header bar and the page area in the host panel, creates all nine pages, and
        /// selects the general page. The progress display started here is closed by
        /// loadSetupFromFile.
        /// </summary>
        private void initializeOwnGraphics()
        {
            ProgressF.startProgress("Creating Environment", 30, false, false, true);

            this.superpanel.SuspendLayout();
            // Removes whatever the host panel held, so this test owns the whole area.
            this.superpanel.Controls.Clear();

            this.label_pagename.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_pagename.AutoSize = true;
            this.label_pagename.Location = new Point(5, 5);
            this.label_pagename.Size = new Size(121, 16);

            

            Panel topbar = new Panel();
            topbar.Controls.Add(this.label_pagename);
            topbar.Size = new Size(336, 30);
            topbar.Dock = DockStyle.Top;
            topbar.BackColor = SystemColors.Control;
            topbar.BorderStyle = BorderStyle.Fixed3D;

            this.superpanel.BackColor = SystemColors.Control;

            this.panel_page.AutoScroll = true;
            this.panel_page.BackColor = SystemColors.Control;
            this.panel_page.BorderStyle = BorderStyle.Fixed3D;
            this.panel_page.Dock = DockStyle.Fill;            

            // panel_page is added first, which puts it at the front of the z-order. It is
            // therefore docked last and fills only the space the Top-docked bar leaves.
            this.superpanel.Controls.AddRange(new Control[]{this.panel_page, topbar});

            this.superpanel.ResumeLayout(true);



            //*****************************************
            //**       Content Panels                **
            //*****************************************


            this.configspacedisplay = new ConfigSpaceDisplay(this);
            this.configspacedisplay.Dock = DockStyle.Fill;

            this.generaldisplay = new GeneralDisplay(this);
            this.generaldisplay.Dock = DockStyle.Fill;

            this.decoderdisplay = new DecoderDisplay(this);
            this.decoderdisplay.Dock = DockStyle.Fill;

            this.vc_mapping_display = new MappingDisplay(this);
            this.vc_mapping_display.Dock = DockStyle.Fill;

            // Both request displays share one type; the MODE argument makes one the send-immediate
            // page and the other the block-memory page.
            this.sendimmediatesetupdisplay = new RequestSetupDisplay(this, RequestSetupDisplay.MODE.SEND_IMMEDIATE);
            this.sendimmediatesetupdisplay.Dock = DockStyle.Fill;

            this.blockmemorysetupdisplay = new RequestSetupDisplay(this, RequestSetupDisplay.MODE.BLOCK_MEMORY);
            this.blockmemorysetupdisplay.Dock = DockStyle.Fill;

            this.errordisplay = new ErrorDisplay(this);
            this.errordisplay.Dock = DockStyle.Fill;

            this.completiondisplay = new CompletionSetupDisplay(this);
            this.completiondisplay.Dock = DockStyle.Fill;

            this.memorydisplay = new MemoryDisplay(this);
            
            this.memorydisplay.Dock = DockStyle.Fill;



            // Pages start hidden so that only the one chosen below becomes visible.
            this.invisibleAllSubPages();


            this.panel_page.Controls.Add(this.configspacedisplay);
            this.panel_page.Controls.Add(this.generaldisplay);
            this.panel_page.Controls.Add(this.decoderdisplay);
            this.panel_page.Controls.Add(this.vc_mapping_display);
            this.panel_page.Controls.Add(this.sendimmediatesetupdisplay);

            this.panel_page.Controls.Add(this.blockmemorysetupdisplay);
            this.panel_page.Controls.Add(this.errordisplay);
            this.panel_page.Controls.Add(this.completiondisplay);
            this.panel_page.Controls.Add(this.memorydisplay);

            // Selecting a page also sets the header text and focuses the page; this must come
            // after every page has been added to panel_page.
            this.CurrentTestPage = TEST_PAGE.TEST_PAGE_GENERAL;
        }


        /// <summary>
        /// Hides all nine pages. It assumes every page field is non-null, so it may be called only
        /// after initializeOwnGraphics has created them.
        /// </summary>
        private void invisibleAllSubPages()
        {
            this.configspacedisplay.Visible = false;
            this.generaldisplay.Visible = false;
            this.decoderdisplay.Visible = false;
            this.vc_mapping_display.Visible = false;
            this.sendimmediatesetupdisplay.Visible = false;

            this.blockmemorysetupdisplay.Visible = false;
            this.errordisplay.Visible = false;
            this.completiondisplay.Visible = false;
            this.memorydisplay.Visible = false;
        }
        #endregion



    }
}
