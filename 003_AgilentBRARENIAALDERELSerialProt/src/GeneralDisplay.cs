/*
 * Edits the link and lane settings of one exerciser port, keeps them in a working GeneralData
 * object and a backup copy, and sends them to hardware only when Apply is clicked. When the owning
 * test goes online, hardware values are read into both copies, the controls are refreshed, and
 * exerciser status events are subscribed. Control handlers write into the working copy and raise
 * the changed flag, which enables Apply. Cancel copies the backup back over the working copy. The
 * updating flag stops handlers from treating a refresh done in code as a user edit. The same
 * settings also round-trip through an XML fragment wrapped in a GeneralSetup element.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Settings page placed in the owning test's page set; the copy, paste, menu and toolbar
	/// members return fixed empty results.
	/// </summary>
	public class GeneralDisplay : System.Windows.Forms.UserControl, TestPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel p_apply;
		private System.Windows.Forms.Panel p_apply_right;
		private System.Windows.Forms.Button b_help;
		private System.Windows.Forms.Panel p_back;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label l_negotiated_link_width;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cb_link_x1;
		private System.Windows.Forms.CheckBox cb_link_x2;
		private System.Windows.Forms.CheckBox cb_link_x4;
		private System.Windows.Forms.CheckBox cb_link_x8;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cb_scrambler;
		private Crownwood.DotNetMagic.Controls.TabPage tab_lane_settings;
		private System.Windows.Forms.GroupBox gb_lane_settings_tx;
		private System.Windows.Forms.RadioButton rb_tx_lr_disabled;
		private System.Windows.Forms.RadioButton rb_tx_lr_enabled;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.RadioButton rb_tx_lp_0_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_0_inv;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.RadioButton rb_tx_lp_1_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_1_inv;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton rb_tx_lp_2_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_2_inv;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton rb_tx_lp_3_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_3_inv;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton rb_tx_lp_4_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_4_inv;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RadioButton rb_tx_lp_5_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_5_inv;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.RadioButton rb_tx_lp_6_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_6_inv;
		private System.Windows.Forms.Panel panel16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.RadioButton rb_tx_lp_7_normal;
		private System.Windows.Forms.RadioButton rb_tx_lp_7_inv;
		private System.Windows.Forms.GroupBox gb_lane_settings_rx;

		/// <summary>
		/// Set only by the one-argument constructor, so the parameterless constructor leaves it
		/// null while most handlers read TestFather.
		/// </summary>
		private ExerciserTest testfather;

		public ExerciserTest TestFather { 
			get {
				return testfather;
			}
		}

		public  static string PAGE_NAME="General";
		public string PageName { get {return PAGE_NAME;} }
		public ExerciserTest.TEST_PAGE PageID { get {return ExerciserTest.TEST_PAGE.TEST_PAGE_GENERAL;} }

		public MainWindow.MenuItemTransporter[] getMenuItems() {
			// Returns an empty array rather than null, unlike getToolBarButtons.
			return new MainWindow.MenuItemTransporter[0];
		}
		public Crownwood.DotNetMagic.Controls.Command.CommandBase[] getToolBarButtons() {
			return null;
		}

		/// <summary>
		/// Working copy: control handlers edit it, Apply writes it to hardware, and XML loading
		/// fills it.
		/// </summary>
		private GeneralData general_data = null;
		/// <summary>
		/// Holds the last applied or hardware-read values; Cancel copies it back over general_data.
		/// </summary>
		private GeneralData general_data_copy = null;

		bool _changed = false;
		/// <summary>
		/// The setter mirrors the flag into b_apply.Enabled, so Apply can be clicked only while
		/// edits are pending.
		/// </summary>
		private bool ChangedStatus { 
		    get  {return _changed;}
			set {
				_changed = value;
				if(_changed) {
					b_apply.Enabled =  true;
				} else {
					b_apply.Enabled =  false;
				}
			}
		}

		/// <summary>
		/// True while code sets control values. Change handlers return early while it is set, and
		/// updateDisplay returns if entered again.
		/// </summary>
		bool updating = false;

		/// <summary>
		/// Index i holds the Normal or Inverted button of lane i, so loops map lanes directly onto
		/// tx_lane_polarity_inv[i].
		/// </summary>
		private RadioButton[] tx_lane_pol_norm,tx_lane_pol_inv;
		private System.Windows.Forms.Panel p_tx_lane_reversal;
		private System.Windows.Forms.Panel p_tx_lane_polarity;
		private System.Windows.Forms.Button b_apply;
		private System.Windows.Forms.Button b_discard;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cb_sessiontype;
		private System.Windows.Forms.PictureBox pb_sessiontype_down;
		private System.Windows.Forms.PictureBox pb_sessiontype_up;
		
		
		/// <summary>
		/// Kept in a field so the same delegate object is added in testFatherModeChangedHandler and
		/// removed in unregisterCallbacksFromExerciser.
		/// </summary>
		AlleTec.IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler _exerciserStatusChangedEventHandler;
		private Crownwood.DotNetMagic.Controls.TabPage tab_link_settings;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cb_clockSource;
		private System.Windows.Forms.ComboBox cb_dutConnectivity;
		/// <summary>
		/// Passed to BeginInvoke so that updateDisplay runs on the thread that owns this control.
		/// </summary>
		private UpdateDisplayDelegate updateDisplayDelegateMethod;

		/// <summary>
		/// InitializeComponent must run first, because the lane arrays and the checkbox writes
		/// below need the controls to exist.
		/// </summary>
		public GeneralDisplay() {
			InitializeComponent();

			general_data = new GeneralData();
			general_data_copy = new GeneralData();

			tx_lane_pol_norm = new RadioButton[] {rb_tx_lp_0_normal,rb_tx_lp_1_normal,rb_tx_lp_2_normal,rb_tx_lp_3_normal,
													 rb_tx_lp_4_normal,rb_tx_lp_5_normal,rb_tx_lp_6_normal,rb_tx_lp_7_normal};
			tx_lane_pol_inv = new RadioButton[] {rb_tx_lp_0_inv,rb_tx_lp_1_inv,rb_tx_lp_2_inv,rb_tx_lp_3_inv,
													 rb_tx_lp_4_inv,rb_tx_lp_5_inv,rb_tx_lp_6_inv,rb_tx_lp_7_inv};

			// Link Widths
			updating = true;
			// updating is raised here so the CheckedChanged handlers do not mark the page as
			// changed while it shows the defaults.
			cb_link_x1.Enabled = FeatureTable.getFeature(FeatureTable.FEATURES.LINKWIDTH_1).isEnabled();
		    cb_link_x1.Checked = general_data.supp_link_width[0];
			cb_link_x2.Checked = general_data.supp_link_width[1];
			cb_link_x4.Checked = general_data.supp_link_width[2];
			cb_link_x8.Checked = general_data.supp_link_width[3];
			
			// Scrambler
			cb_scrambler.SelectedIndex = 0;
			updating = false;

		}

		/// <summary>
		/// Only this constructor wires the page to its test; the exerciser status handler is
		/// attached later, when the test goes online.
		/// </summary>
		public GeneralDisplay(ExerciserTest testfather) : this() {
			this.testfather = testfather;
			this._exerciserStatusChangedEventHandler = new AlleTec.IAlleTecExerciserEvents_ExerciserStatusChangedEventHandler(eventStatusChangedEventHandler);
			this.updateDisplayDelegateMethod = new UpdateDisplayDelegate(updateDisplay);
			this.testfather.modeStatusChanged += new ExerciserTest.modeStatusChangedHandler(testFatherModeChangedHandler);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GeneralDisplay));
            this.p_apply = new System.Windows.Forms.Panel();
            this.p_apply_right = new System.Windows.Forms.Panel();
            this.b_help = new System.Windows.Forms.Button();
            this.b_apply = new System.Windows.Forms.Button();
            this.b_discard = new System.Windows.Forms.Button();
            this.p_back = new System.Windows.Forms.Panel();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tab_link_settings = new Crownwood.DotNetMagic.Controls.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cb_dutConnectivity = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cb_clockSource = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.l_negotiated_link_width = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_link_x1 = new System.Windows.Forms.CheckBox();
            this.cb_link_x2 = new System.Windows.Forms.CheckBox();
            this.cb_link_x4 = new System.Windows.Forms.CheckBox();
            this.cb_link_x8 = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_scrambler = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.cb_sessiontype = new System.Windows.Forms.ComboBox();
            this.pb_sessiontype_down = new System.Windows.Forms.PictureBox();
            this.pb_sessiontype_up = new System.Windows.Forms.PictureBox();
            this.tab_lane_settings = new Crownwood.DotNetMagic.Controls.TabPage();
            this.gb_lane_settings_rx = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gb_lane_settings_tx = new System.Windows.Forms.GroupBox();
            this.p_tx_lane_reversal = new System.Windows.Forms.Panel();
            this.rb_tx_lr_disabled = new System.Windows.Forms.RadioButton();
            this.rb_tx_lr_enabled = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.p_tx_lane_polarity = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.rb_tx_lp_0_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_0_inv = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.rb_tx_lp_1_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_1_inv = new System.Windows.Forms.RadioButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.rb_tx_lp_2_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_2_inv = new System.Windows.Forms.RadioButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.rb_tx_lp_3_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_3_inv = new System.Windows.Forms.RadioButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.rb_tx_lp_4_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_4_inv = new System.Windows.Forms.RadioButton();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.rb_tx_lp_5_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_5_inv = new System.Windows.Forms.RadioButton();
            this.panel15 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.rb_tx_lp_6_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_6_inv = new System.Windows.Forms.RadioButton();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.rb_tx_lp_7_normal = new System.Windows.Forms.RadioButton();
            this.rb_tx_lp_7_inv = new System.Windows.Forms.RadioButton();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.p_apply.SuspendLayout();
            this.p_apply_right.SuspendLayout();
            this.p_back.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_link_settings.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tab_lane_settings.SuspendLayout();
            this.gb_lane_settings_rx.SuspendLayout();
            this.gb_lane_settings_tx.SuspendLayout();
            this.p_tx_lane_reversal.SuspendLayout();
            this.p_tx_lane_polarity.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_apply
            // 
            this.p_apply.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_apply.Controls.Add(this.p_apply_right);
            this.p_apply.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_apply.Location = new System.Drawing.Point(0, 456);
            this.p_apply.Name = "p_apply";
            this.p_apply.Size = new System.Drawing.Size(752, 32);
            this.p_apply.TabIndex = 6;
            // 
            // p_apply_right
            // 
            this.p_apply_right.Controls.Add(this.b_help);
            this.p_apply_right.Controls.Add(this.b_apply);
            this.p_apply_right.Controls.Add(this.b_discard);
            this.p_apply_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_apply_right.Location = new System.Drawing.Point(478, 0);
            this.p_apply_right.Name = "p_apply_right";
            this.p_apply_right.Size = new System.Drawing.Size(272, 30);
            this.p_apply_right.TabIndex = 3;
            // 
            // b_help
            // 
            this.b_help.Location = new System.Drawing.Point(176, 4);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(80, 23);
            this.b_help.TabIndex = 2;
            this.b_help.Text = "Help";
            this.b_help.Click += new System.EventHandler(this.b_help_Click);
            // 
            // b_apply
            // 
            this.b_apply.Location = new System.Drawing.Point(0, 4);
            this.b_apply.Name = "b_apply";
            this.b_apply.Size = new System.Drawing.Size(80, 23);
            this.b_apply.TabIndex = 1;
            this.b_apply.Text = "Apply";
            this.b_apply.Click += new System.EventHandler(this.b_apply_Click);
            // 
            // b_discard
            // 
            this.b_discard.Location = new System.Drawing.Point(88, 4);
            this.b_discard.Name = "b_discard";
            this.b_discard.Size = new System.Drawing.Size(80, 23);
            this.b_discard.TabIndex = 2;
            this.b_discard.Text = "Cancel";
            this.b_discard.Click += new System.EventHandler(this.b_discard_Click);
            // 
            // p_back
            // 
            this.p_back.AutoScroll = true;
            this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_back.Controls.Add(this.tabControl1);
            this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_back.Location = new System.Drawing.Point(0, 0);
            this.p_back.Name = "p_back";
            this.p_back.Size = new System.Drawing.Size(752, 456);
            this.p_back.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.BoldSelectedPage = true;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.PositionTop = true;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(750, 454);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tab_link_settings,
            this.tab_lane_settings});
            this.tabControl1.TextTips = true;
            // 
            // tab_link_settings
            // 
            this.tab_link_settings.AutoScroll = true;
            this.tab_link_settings.Controls.Add(this.panel7);
            this.tab_link_settings.Controls.Add(this.panel5);
            this.tab_link_settings.Controls.Add(this.panel3);
            this.tab_link_settings.Controls.Add(this.panel4);
            this.tab_link_settings.Controls.Add(this.panel1);
            this.tab_link_settings.InactiveBackColor = System.Drawing.Color.Empty;
            this.tab_link_settings.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tab_link_settings.InactiveTextColor = System.Drawing.Color.Empty;
            this.tab_link_settings.Location = new System.Drawing.Point(0, 25);
            this.tab_link_settings.Name = "tab_link_settings";
            this.tab_link_settings.SelectBackColor = System.Drawing.Color.Empty;
            this.tab_link_settings.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tab_link_settings.SelectTextColor = System.Drawing.Color.Empty;
            this.tab_link_settings.Size = new System.Drawing.Size(750, 429);
            this.tab_link_settings.TabIndex = 3;
            this.tab_link_settings.Title = "Link Settings";
            this.tab_link_settings.ToolTip = "Page";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cb_dutConnectivity);
            this.panel7.Controls.Add(this.label18);
            this.panel7.Location = new System.Drawing.Point(16, 136);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(376, 24);
            this.panel7.TabIndex = 8;
            // 
            // cb_dutConnectivity
            // 
            this.cb_dutConnectivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dutConnectivity.Items.AddRange(new object[] {
            "Platform",
            "Bench"});
            this.cb_dutConnectivity.Location = new System.Drawing.Point(184, 2);
            this.cb_dutConnectivity.Name = "cb_dutConnectivity";
            this.cb_dutConnectivity.Size = new System.Drawing.Size(176, 21);
            this.cb_dutConnectivity.TabIndex = 17;
            this.cb_dutConnectivity.SelectedIndexChanged += new System.EventHandler(this.cb_dutConnectivity_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label18.Location = new System.Drawing.Point(4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(140, 24);
            this.label18.TabIndex = 16;
            this.label18.Text = "DUT Connectivity:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cb_clockSource);
            this.panel5.Controls.Add(this.label17);
            this.panel5.Location = new System.Drawing.Point(16, 104);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(376, 24);
            this.panel5.TabIndex = 7;
            // 
            // cb_clockSource
            // 
            this.cb_clockSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_clockSource.Items.AddRange(new object[] {
            "internal",
            "external"});
            this.cb_clockSource.Location = new System.Drawing.Point(184, 2);
            this.cb_clockSource.Name = "cb_clockSource";
            this.cb_clockSource.Size = new System.Drawing.Size(176, 21);
            this.cb_clockSource.TabIndex = 16;
            this.cb_clockSource.SelectedIndexChanged += new System.EventHandler(this.cb_clockSource_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Location = new System.Drawing.Point(4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 24);
            this.label17.TabIndex = 15;
            this.label17.Text = "Clock source:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.l_negotiated_link_width);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.cb_link_x1);
            this.panel3.Controls.Add(this.cb_link_x2);
            this.panel3.Controls.Add(this.cb_link_x4);
            this.panel3.Controls.Add(this.cb_link_x8);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Location = new System.Drawing.Point(16, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(376, 48);
            this.panel3.TabIndex = 6;
            // 
            // l_negotiated_link_width
            // 
            this.l_negotiated_link_width.Location = new System.Drawing.Point(184, 24);
            this.l_negotiated_link_width.Name = "l_negotiated_link_width";
            this.l_negotiated_link_width.Size = new System.Drawing.Size(100, 16);
            this.l_negotiated_link_width.TabIndex = 5;
            this.l_negotiated_link_width.Text = "No Link";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Supported Link Widths:";
            // 
            // cb_link_x1
            // 
            this.cb_link_x1.Location = new System.Drawing.Point(184, 0);
            this.cb_link_x1.Name = "cb_link_x1";
            this.cb_link_x1.Size = new System.Drawing.Size(40, 16);
            this.cb_link_x1.TabIndex = 1;
            this.cb_link_x1.Text = "x1";
            this.cb_link_x1.CheckedChanged += new System.EventHandler(this.cb_link_width_CheckedChanged);
            // 
            // cb_link_x2
            // 
            this.cb_link_x2.Location = new System.Drawing.Point(232, 0);
            this.cb_link_x2.Name = "cb_link_x2";
            this.cb_link_x2.Size = new System.Drawing.Size(40, 16);
            this.cb_link_x2.TabIndex = 2;
            this.cb_link_x2.Text = "x2";
            this.cb_link_x2.CheckedChanged += new System.EventHandler(this.cb_link_width_CheckedChanged);
            // 
            // cb_link_x4
            // 
            this.cb_link_x4.Location = new System.Drawing.Point(280, 0);
            this.cb_link_x4.Name = "cb_link_x4";
            this.cb_link_x4.Size = new System.Drawing.Size(40, 16);
            this.cb_link_x4.TabIndex = 3;
            this.cb_link_x4.Text = "x4";
            this.cb_link_x4.CheckedChanged += new System.EventHandler(this.cb_link_width_CheckedChanged);
            // 
            // cb_link_x8
            // 
            this.cb_link_x8.Location = new System.Drawing.Point(328, 0);
            this.cb_link_x8.Name = "cb_link_x8";
            this.cb_link_x8.Size = new System.Drawing.Size(40, 16);
            this.cb_link_x8.TabIndex = 4;
            this.cb_link_x8.Text = "x8";
            this.cb_link_x8.CheckedChanged += new System.EventHandler(this.cb_link_width_CheckedChanged);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(4, 24);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(136, 16);
            this.label27.TabIndex = 0;
            this.label27.Text = "Negotiated Link Width:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.cb_scrambler);
            this.panel4.Location = new System.Drawing.Point(16, 72);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(376, 24);
            this.panel4.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Scrambler:";
            // 
            // cb_scrambler
            // 
            this.cb_scrambler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scrambler.Items.AddRange(new object[] {
            "Disabled",
            "Enabled"});
            this.cb_scrambler.Location = new System.Drawing.Point(184, 0);
            this.cb_scrambler.Name = "cb_scrambler";
            this.cb_scrambler.Size = new System.Drawing.Size(176, 21);
            this.cb_scrambler.TabIndex = 1;
            this.cb_scrambler.SelectedIndexChanged += new System.EventHandler(this.cb_scrambler_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.cb_sessiontype);
            this.panel1.Controls.Add(this.pb_sessiontype_down);
            this.panel1.Controls.Add(this.pb_sessiontype_up);
            this.panel1.Location = new System.Drawing.Point(16, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 144);
            this.panel1.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(4, 4);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(176, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "Session Type:";
            // 
            // cb_sessiontype
            // 
            this.cb_sessiontype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sessiontype.Items.AddRange(new object[] {
            "To Downstream",
            "To Upstream"});
            this.cb_sessiontype.Location = new System.Drawing.Point(184, 0);
            this.cb_sessiontype.Name = "cb_sessiontype";
            this.cb_sessiontype.Size = new System.Drawing.Size(176, 21);
            this.cb_sessiontype.TabIndex = 1;
            this.cb_sessiontype.SelectedIndexChanged += new System.EventHandler(this.cb_sessiontype_SelectedIndexChanged);
            // 
            // pb_sessiontype_down
            // 
            this.pb_sessiontype_down.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_sessiontype_down.Image = ((System.Drawing.Image)(resources.GetObject("pb_sessiontype_down.Image")));
            this.pb_sessiontype_down.Location = new System.Drawing.Point(64, 32);
            this.pb_sessiontype_down.Name = "pb_sessiontype_down";
            this.pb_sessiontype_down.Size = new System.Drawing.Size(296, 100);
            this.pb_sessiontype_down.TabIndex = 7;
            this.pb_sessiontype_down.TabStop = false;
            // 
            // pb_sessiontype_up
            // 
            this.pb_sessiontype_up.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_sessiontype_up.Image = ((System.Drawing.Image)(resources.GetObject("pb_sessiontype_up.Image")));
            this.pb_sessiontype_up.Location = new System.Drawing.Point(64, 32);
            this.pb_sessiontype_up.Name = "pb_sessiontype_up";
            this.pb_sessiontype_up.Size = new System.Drawing.Size(293, 100);
            this.pb_sessiontype_up.TabIndex = 7;
            this.pb_sessiontype_up.TabStop = false;
            // 
            // tab_lane_settings
            // 
            this.tab_lane_settings.AutoScroll = true;
            this.tab_lane_settings.Controls.Add(this.gb_lane_settings_rx);
            this.tab_lane_settings.Controls.Add(this.gb_lane_settings_tx);
            this.tab_lane_settings.InactiveBackColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.InactiveTextColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.Location = new System.Drawing.Point(0, 25);
            this.tab_lane_settings.Name = "tab_lane_settings";
            this.tab_lane_settings.SelectBackColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.Selected = false;
            this.tab_lane_settings.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.SelectTextColor = System.Drawing.Color.Empty;
            this.tab_lane_settings.Size = new System.Drawing.Size(750, 429);
            this.tab_lane_settings.TabIndex = 4;
            this.tab_lane_settings.Title = "Lane Settings";
            this.tab_lane_settings.ToolTip = "Page";
            this.tab_lane_settings.Visible = false;
            // 
            // gb_lane_settings_rx
            // 
            this.gb_lane_settings_rx.Controls.Add(this.label4);
            this.gb_lane_settings_rx.Controls.Add(this.label5);
            this.gb_lane_settings_rx.Location = new System.Drawing.Point(328, 8);
            this.gb_lane_settings_rx.Name = "gb_lane_settings_rx";
            this.gb_lane_settings_rx.Size = new System.Drawing.Size(320, 280);
            this.gb_lane_settings_rx.TabIndex = 9;
            this.gb_lane_settings_rx.TabStop = false;
            this.gb_lane_settings_rx.Text = "Rx";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(192, 32);
            this.label4.TabIndex = 5;
            this.label4.Text = "No settings for Rx necessary.";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Note:";
            // 
            // gb_lane_settings_tx
            // 
            this.gb_lane_settings_tx.Controls.Add(this.p_tx_lane_reversal);
            this.gb_lane_settings_tx.Controls.Add(this.p_tx_lane_polarity);
            this.gb_lane_settings_tx.Location = new System.Drawing.Point(8, 8);
            this.gb_lane_settings_tx.Name = "gb_lane_settings_tx";
            this.gb_lane_settings_tx.Size = new System.Drawing.Size(320, 280);
            this.gb_lane_settings_tx.TabIndex = 8;
            this.gb_lane_settings_tx.TabStop = false;
            this.gb_lane_settings_tx.Text = "Tx";
            // 
            // p_tx_lane_reversal
            // 
            this.p_tx_lane_reversal.Controls.Add(this.rb_tx_lr_disabled);
            this.p_tx_lane_reversal.Controls.Add(this.rb_tx_lr_enabled);
            this.p_tx_lane_reversal.Controls.Add(this.label6);
            this.p_tx_lane_reversal.Location = new System.Drawing.Point(8, 24);
            this.p_tx_lane_reversal.Name = "p_tx_lane_reversal";
            this.p_tx_lane_reversal.Size = new System.Drawing.Size(304, 24);
            this.p_tx_lane_reversal.TabIndex = 6;
            // 
            // rb_tx_lr_disabled
            // 
            this.rb_tx_lr_disabled.Location = new System.Drawing.Point(118, 0);
            this.rb_tx_lr_disabled.Name = "rb_tx_lr_disabled";
            this.rb_tx_lr_disabled.Size = new System.Drawing.Size(70, 16);
            this.rb_tx_lr_disabled.TabIndex = 2;
            this.rb_tx_lr_disabled.Text = "Disabled";
            this.rb_tx_lr_disabled.CheckedChanged += new System.EventHandler(this.rb_tx_lr_CheckedChanged);
            // 
            // rb_tx_lr_enabled
            // 
            this.rb_tx_lr_enabled.Location = new System.Drawing.Point(210, 0);
            this.rb_tx_lr_enabled.Name = "rb_tx_lr_enabled";
            this.rb_tx_lr_enabled.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lr_enabled.TabIndex = 1;
            this.rb_tx_lr_enabled.Text = "Enabled";
            this.rb_tx_lr_enabled.CheckedChanged += new System.EventHandler(this.rb_tx_lr_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Lane Flip:";
            // 
            // p_tx_lane_polarity
            // 
            this.p_tx_lane_polarity.Controls.Add(this.panel9);
            this.p_tx_lane_polarity.Controls.Add(this.label7);
            this.p_tx_lane_polarity.Controls.Add(this.panel10);
            this.p_tx_lane_polarity.Controls.Add(this.panel11);
            this.p_tx_lane_polarity.Controls.Add(this.panel12);
            this.p_tx_lane_polarity.Controls.Add(this.panel13);
            this.p_tx_lane_polarity.Controls.Add(this.panel14);
            this.p_tx_lane_polarity.Controls.Add(this.panel15);
            this.p_tx_lane_polarity.Controls.Add(this.panel16);
            this.p_tx_lane_polarity.Location = new System.Drawing.Point(8, 48);
            this.p_tx_lane_polarity.Name = "p_tx_lane_polarity";
            this.p_tx_lane_polarity.Size = new System.Drawing.Size(304, 224);
            this.p_tx_lane_polarity.TabIndex = 6;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label8);
            this.panel9.Controls.Add(this.rb_tx_lp_0_normal);
            this.panel9.Controls.Add(this.rb_tx_lp_0_inv);
            this.panel9.Location = new System.Drawing.Point(48, 24);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(248, 24);
            this.panel9.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Lane 0:";
            // 
            // rb_tx_lp_0_normal
            // 
            this.rb_tx_lp_0_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_0_normal.Name = "rb_tx_lp_0_normal";
            this.rb_tx_lp_0_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_0_normal.TabIndex = 1;
            this.rb_tx_lp_0_normal.Text = "Normal";
            this.rb_tx_lp_0_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_0_inv
            // 
            this.rb_tx_lp_0_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_0_inv.Name = "rb_tx_lp_0_inv";
            this.rb_tx_lp_0_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_0_inv.TabIndex = 2;
            this.rb_tx_lp_0_inv.Text = "Inverted";
            this.rb_tx_lp_0_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(176, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Lane Polarity:";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label9);
            this.panel10.Controls.Add(this.rb_tx_lp_1_normal);
            this.panel10.Controls.Add(this.rb_tx_lp_1_inv);
            this.panel10.Location = new System.Drawing.Point(48, 48);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(248, 24);
            this.panel10.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Lane 1:";
            // 
            // rb_tx_lp_1_normal
            // 
            this.rb_tx_lp_1_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_1_normal.Name = "rb_tx_lp_1_normal";
            this.rb_tx_lp_1_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_1_normal.TabIndex = 1;
            this.rb_tx_lp_1_normal.Text = "Normal";
            this.rb_tx_lp_1_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_1_inv
            // 
            this.rb_tx_lp_1_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_1_inv.Name = "rb_tx_lp_1_inv";
            this.rb_tx_lp_1_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_1_inv.TabIndex = 2;
            this.rb_tx_lp_1_inv.Text = "Inverted";
            this.rb_tx_lp_1_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label10);
            this.panel11.Controls.Add(this.rb_tx_lp_2_normal);
            this.panel11.Controls.Add(this.rb_tx_lp_2_inv);
            this.panel11.Location = new System.Drawing.Point(48, 72);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(248, 24);
            this.panel11.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Lane 2:";
            // 
            // rb_tx_lp_2_normal
            // 
            this.rb_tx_lp_2_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_2_normal.Name = "rb_tx_lp_2_normal";
            this.rb_tx_lp_2_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_2_normal.TabIndex = 1;
            this.rb_tx_lp_2_normal.Text = "Normal";
            this.rb_tx_lp_2_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_2_inv
            // 
            this.rb_tx_lp_2_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_2_inv.Name = "rb_tx_lp_2_inv";
            this.rb_tx_lp_2_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_2_inv.TabIndex = 2;
            this.rb_tx_lp_2_inv.Text = "Inverted";
            this.rb_tx_lp_2_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label11);
            this.panel12.Controls.Add(this.rb_tx_lp_3_normal);
            this.panel12.Controls.Add(this.rb_tx_lp_3_inv);
            this.panel12.Location = new System.Drawing.Point(48, 96);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(248, 24);
            this.panel12.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "Lane 3:";
            // 
            // rb_tx_lp_3_normal
            // 
            this.rb_tx_lp_3_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_3_normal.Name = "rb_tx_lp_3_normal";
            this.rb_tx_lp_3_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_3_normal.TabIndex = 1;
            this.rb_tx_lp_3_normal.Text = "Normal";
            this.rb_tx_lp_3_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_3_inv
            // 
            this.rb_tx_lp_3_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_3_inv.Name = "rb_tx_lp_3_inv";
            this.rb_tx_lp_3_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_3_inv.TabIndex = 2;
            this.rb_tx_lp_3_inv.Text = "Inverted";
            this.rb_tx_lp_3_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label12);
            this.panel13.Controls.Add(this.rb_tx_lp_4_normal);
            this.panel13.Controls.Add(this.rb_tx_lp_4_inv);
            this.panel13.Location = new System.Drawing.Point(48, 120);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(248, 24);
            this.panel13.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "Lane 4:";
            // 
            // rb_tx_lp_4_normal
            // 
            this.rb_tx_lp_4_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_4_normal.Name = "rb_tx_lp_4_normal";
            this.rb_tx_lp_4_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_4_normal.TabIndex = 1;
            this.rb_tx_lp_4_normal.Text = "Normal";
            this.rb_tx_lp_4_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_4_inv
            // 
            this.rb_tx_lp_4_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_4_inv.Name = "rb_tx_lp_4_inv";
            this.rb_tx_lp_4_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_4_inv.TabIndex = 2;
            this.rb_tx_lp_4_inv.Text = "Inverted";
            this.rb_tx_lp_4_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.label13);
            this.panel14.Controls.Add(this.rb_tx_lp_5_normal);
            this.panel14.Controls.Add(this.rb_tx_lp_5_inv);
            this.panel14.Location = new System.Drawing.Point(48, 144);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(248, 24);
            this.panel14.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "Lane 5:";
            // 
            // rb_tx_lp_5_normal
            // 
            this.rb_tx_lp_5_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_5_normal.Name = "rb_tx_lp_5_normal";
            this.rb_tx_lp_5_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_5_normal.TabIndex = 1;
            this.rb_tx_lp_5_normal.Text = "Normal";
            this.rb_tx_lp_5_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_5_inv
            // 
            this.rb_tx_lp_5_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_5_inv.Name = "rb_tx_lp_5_inv";
            this.rb_tx_lp_5_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_5_inv.TabIndex = 2;
            this.rb_tx_lp_5_inv.Text = "Inverted";
            this.rb_tx_lp_5_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.label14);
            this.panel15.Controls.Add(this.rb_tx_lp_6_normal);
            this.panel15.Controls.Add(this.rb_tx_lp_6_inv);
            this.panel15.Location = new System.Drawing.Point(48, 168);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(248, 24);
            this.panel15.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(0, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Lane 6:";
            // 
            // rb_tx_lp_6_normal
            // 
            this.rb_tx_lp_6_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_6_normal.Name = "rb_tx_lp_6_normal";
            this.rb_tx_lp_6_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_6_normal.TabIndex = 1;
            this.rb_tx_lp_6_normal.Text = "Normal";
            this.rb_tx_lp_6_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_6_inv
            // 
            this.rb_tx_lp_6_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_6_inv.Name = "rb_tx_lp_6_inv";
            this.rb_tx_lp_6_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_6_inv.TabIndex = 2;
            this.rb_tx_lp_6_inv.Text = "Inverted";
            this.rb_tx_lp_6_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.label15);
            this.panel16.Controls.Add(this.rb_tx_lp_7_normal);
            this.panel16.Controls.Add(this.rb_tx_lp_7_inv);
            this.panel16.Location = new System.Drawing.Point(48, 192);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(248, 24);
            this.panel16.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(0, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Lane 7:";
            // 
            // rb_tx_lp_7_normal
            // 
            this.rb_tx_lp_7_normal.Location = new System.Drawing.Point(70, 0);
            this.rb_tx_lp_7_normal.Name = "rb_tx_lp_7_normal";
            this.rb_tx_lp_7_normal.Size = new System.Drawing.Size(88, 16);
            this.rb_tx_lp_7_normal.TabIndex = 1;
            this.rb_tx_lp_7_normal.Text = "Normal";
            this.rb_tx_lp_7_normal.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // rb_tx_lp_7_inv
            // 
            this.rb_tx_lp_7_inv.Location = new System.Drawing.Point(162, 0);
            this.rb_tx_lp_7_inv.Name = "rb_tx_lp_7_inv";
            this.rb_tx_lp_7_inv.Size = new System.Drawing.Size(80, 16);
            this.rb_tx_lp_7_inv.TabIndex = 2;
            this.rb_tx_lp_7_inv.Text = "Inverted";
            this.rb_tx_lp_7_inv.CheckedChanged += new System.EventHandler(this.rb_tx_lp_CheckedChanged);
            // 
            // GeneralDisplay
            // 
            this.Controls.Add(this.p_back);
            this.Controls.Add(this.p_apply);
            this.Name = "GeneralDisplay";
            this.Size = new System.Drawing.Size(752, 488);
            this.p_apply.ResumeLayout(false);
            this.p_apply_right.ResumeLayout(false);
            this.p_back.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_link_settings.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tab_lane_settings.ResumeLayout(false);
            this.gb_lane_settings_rx.ResumeLayout(false);
            this.gb_lane_settings_tx.ResumeLayout(false);
            this.p_tx_lane_reversal.ResumeLayout(false);
            this.p_tx_lane_polarity.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Going online reads the hardware into general_data and copies it to the backup, so that
		/// Cancel returns to hardware values. The page then refreshes and subscribes to status
		/// events. Any other mode only refreshes, and updateDisplay then skips the license checks.
		/// Exceptions are swallowed, so a failure partway leaves the steps before it in effect.
		/// </summary>
		private void testFatherModeChangedHandler(ExerciserTest sender, ExerciserTest.TEST_MODES mode) {
			try {
				if(mode == ExerciserTest.TEST_MODES.TEST_MODE_ONLINE) {
					// Get Values from Exerciser
					TestFather.ProgressF.nextStep("Reading General Settings From Hardware");
					general_data.ReadFromHardware(TestFather.Exerciser,TestFather.TallalorControl,TestFather.PortHandle);
					general_data.copyTo(ref general_data_copy);
					updateDisplay();
					TestFather.Exerciser.ExerciserStatusChanged += _exerciserStatusChangedEventHandler; 
				} else {
					updateDisplay();
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// Returns null for every request.
		/// </summary>
		public object[] getFriendInformation(object[] request) {
			return null;
		}

		/// <summary>
		/// Exceptions here are ignored, for example when no exerciser is attached.
		/// </summary>
		public void unregisterCallbacksFromExerciser() {
			try {
				TestFather.Exerciser.ExerciserStatusChanged -= _exerciserStatusChangedEventHandler; 
			} catch(Exception) {
			}
		}

		/// <summary>
		/// When an exerciser exists, events from other ports are dropped; when Exerciser is null,
		/// every event passes this check.
		/// </summary>
		private void eventStatusChangedEventHandler(int portnumber, AlleTec.EPCIEExerciserStatusEvent prop,int propvalue) {
			if(TestFather.Exerciser != null && portnumber != TestFather.PortHandle) {
				return;
			}
			
			try {

				switch(prop) {
					case AlleTec.EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_NEGOTIATED_LINK_WIDTH:
					{
						switch(propvalue) {
							// A width of 0 shows "No Link"; any other value n shows "x" followed
							// by n, so 4 becomes "x4".
							case 0:l_negotiated_link_width.Text = "No Link";break;
							default: l_negotiated_link_width.Text = "x" + propvalue;break;
						}
						break;
					}

  					// BLOCK MEMORY STATUS
					case AlleTec.EPCIEExerciserStatusEvent.EPCIE_EXERCISER_STATUS_EVENT_BLOCK_MEMORY_STATUS:
					{
						// Idle only when every bit of the mask 42 is set: 42 and 43 give idle, 40
						// does not.
						if( (propvalue & 42) == 42 )
						{
							general_data.block_mem_idle = true;
						} else {
							general_data.block_mem_idle = false;
						}
						
						// Queued instead of called directly, so that clock source and DUT
						// connectivity are re-enabled or disabled on the control's own thread.
						this.BeginInvoke(updateDisplayDelegateMethod);
					}
						break;

					// Any other status property returns without touching the display.
					default:
						// ignore
						return;
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// WriteToHardware shows its own error box and does not throw, so the session type, backup
		/// copy and changed flag are updated after a failed write as well. The session type comes
		/// from the combo box, where index 1 means upstream.
		/// </summary>
		private void b_apply_Click(object sender, System.EventArgs e) {
			// program changes into hw
			general_data.WriteToHardware(TestFather.Exerciser,TestFather.TallalorControl,TestFather.PortHandle);
			// note in Exerciser
			TestFather.SessionType = (((ListControl) cb_sessiontype).SelectedIndex==1 ? ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM : ExerciserTest.TEST_SESSION_TYPES.TODOWNSTREAM);
			// copy backup area
			general_data.copyTo(ref general_data_copy);
			
			ChangedStatus = false;
			updateDisplay();

		}

		/// <summary>
		/// The session type is not held in general_data; updateDisplay resets its combo box from
		/// TestFather.SessionType, which reverts an unapplied session choice as well.
		/// </summary>
		private void b_discard_Click(object sender, System.EventArgs e) {
			// copy changes from backup to real
			general_data_copy.copyTo(ref general_data);

			ChangedStatus = false;	
			updateDisplay();
		}

		/// <summary>
		/// Copies general_data into the controls with updating set, so none of the change handlers
		/// write back or set ChangedStatus.
		/// </summary>
		private void updateDisplay() {
			if(updating)
				return;			

			updating = true;
			// Link Width
			cb_link_x1.Enabled = FeatureTable.getFeature(FeatureTable.FEATURES.LINKWIDTH_1).isEnabled();
			cb_link_x1.Checked = general_data.supp_link_width[0];
			cb_link_x2.Checked = general_data.supp_link_width[1];
			cb_link_x4.Checked = general_data.supp_link_width[2];
			cb_link_x8.Checked = general_data.supp_link_width[3];

			// License checks run only online and only with a control object; any exception from
			// them is ignored.
			if(TestFather.TestMode == ExerciserTest.TEST_MODES.TEST_MODE_ONLINE) {
				AlleTec.AlleTecControl controller = TestFather.TallalorControl;
				if(controller != null) {
					try {
						// Each package check that returns 0 disables and unchecks its width boxes.
						// Because updating is set, the unchecked state does not reach
						// general_data.supp_link_width.
						if(controller.SWPackageCheck(TestFather.PortHandle,"E2963A") == 0) {
							// x1 license not available
							cb_link_x1.Enabled = false;
							cb_link_x1.Checked = false;
						}
						if(controller.SWPackageCheck(TestFather.PortHandle, "E2966A") == 0) {
							// not for x4 link
							cb_link_x4.Enabled = false;
							cb_link_x4.Checked = false;
							cb_link_x2.Enabled = false;
							cb_link_x2.Checked = false;
						}

						if(controller.SWPackageCheck(TestFather.PortHandle,"E2964A") == 0) {
							// x8 license not available
							cb_link_x8.Enabled = false;
							cb_link_x8.Checked = false;
						}
					} catch(Exception) {

					}
				}
			}

			//scrambler
			if(general_data.scrambler) {
				cb_scrambler.SelectedIndex = 1;
			} else {
				cb_scrambler.SelectedIndex = 0;
			}
			
			//clockSource
			if(general_data.external_clock_enabled) cb_clockSource.SelectedIndex = 1;
			else cb_clockSource.SelectedIndex = 0;
            

			// DUT Connectivity
			switch(general_data.dut_connectivity) {
				// Combo index 0 is Platform and 1 is Bench, while the enum values are BENCH=0 and
				// PLATFORM=1, so the mapping goes by name and not by value. Any other value leaves
				// the selection unchanged.
				case GeneralData.DUT_CONNECTIVITY.PLATFORM:
					cb_dutConnectivity.SelectedIndex = 0;
					break;
				case GeneralData.DUT_CONNECTIVITY.BENCH :
					cb_dutConnectivity.SelectedIndex = 1;
					break;
				default :
					break;
			}

			// Tx Lane Reversal
			if(general_data.tx_lane_reversal_enabled) {
				rb_tx_lr_enabled.Checked = true;
			} else {
				rb_tx_lr_disabled.Checked = true;
			}

			// Tx Lane Polarity inversion
			for(int i=0; i<tx_lane_pol_inv.Length; i++) {
				if(general_data.tx_lane_polarity_inv[i]) {
					tx_lane_pol_inv[i].Checked = true;
				} else {
					tx_lane_pol_norm[i].Checked = true;
				}
			}

			// Clock source and DUT connectivity can be edited only while block memory is idle, as
			// last read from hardware or from a status event.
			cb_clockSource.Enabled = general_data.block_mem_idle;
			cb_dutConnectivity.Enabled = general_data.block_mem_idle;

			// Session type can be edited only with no exerciser attached. The picture is refreshed
			// explicitly here, because the combo handler returns early while updating is set.
			cb_sessiontype.Enabled = (TestFather.Exerciser==null);
			cb_sessiontype.SelectedIndex = (TestFather.SessionType==ExerciserTest.TEST_SESSION_TYPES.TODOWNSTREAM? 0 : 1);
			updateSessionTypePictureToComboBox();

			updating = false;
		}

		public bool applyChangesNeeded() {
			return ChangedStatus;
		}

		/// <summary>
		/// With pending edits, Yes applies and No discards, and both return true. Any other dialog
		/// result returns false and keeps the edits. Without pending edits it returns true at once.
		/// </summary>
		public bool applyChanges() {
			if(ChangedStatus) {
				switch(UniDialogs.showApplyDialog()) {
					case DialogResult.Yes : b_apply_Click(null,null);	return true;
					case DialogResult.No :	b_discard_Click(null,null);	return true;
					default:									return false;
				}
			}
			return true;
		}

		public void InvalidateContent() {
			updateDisplay();
		}

		public  bool acceptUserLevelChange(FeatureTable.FEATURE_MODES newusermode) {
			return true;
		}
		/// <summary>
		/// Shared by all four boxes; it rereads every box rather than the sender, so the whole
		/// array is rewritten on each change.
		/// </summary>
		private void cb_link_width_CheckedChanged(object sender, System.EventArgs e) {
			if(updating) return;
			general_data.supp_link_width[0] = cb_link_x1.Checked;
			general_data.supp_link_width[1] = cb_link_x2.Checked;
			general_data.supp_link_width[2] = cb_link_x4.Checked;
			general_data.supp_link_width[3] = cb_link_x8.Checked;
			ChangedStatus = true;
			
		}

		private void cb_scrambler_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(updating) return;

			// An index other than 0 or 1 leaves scrambler unchanged but still marks the page as
			// changed.
			if(cb_scrambler.SelectedIndex == 0) {
				general_data.scrambler = false;
			} else if(cb_scrambler.SelectedIndex == 1) {
				general_data.scrambler = true;
			}
			ChangedStatus = true;
		}
		private void rb_tx_lr_CheckedChanged(object sender, System.EventArgs e) {
			if(updating) return;

			// Switching the selection raises CheckedChanged on both buttons. Returning for the one
			// being cleared handles each switch once.
			if(((RadioButton) sender).Checked == false) return;

			if(rb_tx_lr_enabled.Checked) {
				general_data.tx_lane_reversal_enabled = true;
			} else {
				general_data.tx_lane_reversal_enabled = false;
			}
			ChangedStatus = true;

		}

		private void rb_tx_lp_CheckedChanged(object sender, System.EventArgs e) {
			if(updating) return;

			if(((RadioButton) sender).Checked == false) return;
				
			// Finds the lane whose pair contains the sender, then takes that lane's bit from its
			// Inverted button.
			for(int i=0; i<tx_lane_pol_norm.Length; i++) {
				if( ((sender == tx_lane_pol_norm[i])  || (sender == tx_lane_pol_inv[i])) 
					) {
					if(tx_lane_pol_inv[i].Checked) {
						general_data.tx_lane_polarity_inv[i] = true;
					} else {
						general_data.tx_lane_polarity_inv[i] = false;
					} 
				}
			}
			ChangedStatus = true;

		}
		
		/// <summary>
		/// Both pictures share one location. Index 0 shows the downstream picture; any other index,
		/// including -1, shows the upstream one.
		/// </summary>
		private void updateSessionTypePictureToComboBox() {
			if(cb_sessiontype.SelectedIndex == 0) {
				// session to downstream
				pb_sessiontype_down.Visible = true;
				pb_sessiontype_up.Visible = false;
			} else {
				// session to upstream
				pb_sessiontype_down.Visible = false;
				pb_sessiontype_up.Visible = true;
			}
		}

		/// <summary>
		/// Session type is not stored in general_data; it is only read from this combo box when
		/// Apply is clicked.
		/// </summary>
		private void cb_sessiontype_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(updating) return;
			
			updateSessionTypePictureToComboBox();

			ChangedStatus = true;
		}


		public void updateSaveControl(ref SaveControl savecontrol) {
			savecontrol.AddSaveItem(SaveControl.SAVEITEMS.GENERAL_SETUP,false);
		}

		
		/// <summary>
		/// Returns an empty string when general setup is not requested. The session flag written is
		/// TestFather.SessionType, the last applied value, not an unapplied combo choice.
		/// </summary>
		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstoload) {
				
			if(!SaveControl.checkForItemInList(itemstoload,SaveControl.SAVEITEMS.GENERAL_SETUP)) return "";

			StringBuilder xml = new StringBuilder(100000);
			xml.Append("<GeneralSetup>\n");

			// add isupstream info
			bool isupstream = TestFather.SessionType == ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM;

			xml.Append(general_data.WriteToXML(isupstream));			
			
			xml.Append("</GeneralSetup>");
			return xml.ToString();
		}

		/// <summary>
		/// A file without a sessiontypeisupstream element sets the session to upstream, when the
		/// general setup is among the items to load.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader,SaveControl.SAVEITEMS[] itemstoload) {
			// The loaded values go into the working copy only; the backup, ChangedStatus and the
			// controls are not touched here.
			bool isupstream= true;
			general_data.ReadFromXML(reader,out isupstream,itemstoload);
			if(SaveControl.checkForItemInList(itemstoload,SaveControl.SAVEITEMS.GENERAL_SETUP))
				TestFather.SessionType = (isupstream ? ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM : ExerciserTest.TEST_SESSION_TYPES.TODOWNSTREAM);
		}

		/// <summary>
		/// Opens help with the namespace, navigator and keyword that helpProvider1 holds for this
		/// control.
		/// </summary>
		private void b_help_Click(object sender, System.EventArgs e) {
			Help.ShowHelp(this,helpProvider1.HelpNamespace,helpProvider1.GetHelpNavigator(this),helpProvider1.GetHelpKeyword(this));
		}

		/// <summary>
		/// Empty, matching SupportsCopy and SupportsPaste, which return false.
		/// </summary>
		public void CopyToClipBoard()
		{
		}
		public void PasteFromClipBoard()
		{
		}
		
		/// <summary>
		/// Index 0 sets PLATFORM and 1 sets BENCH, matching the item order "Platform", "Bench".
		/// </summary>
		private void cb_dutConnectivity_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(updating) return;

			if(cb_dutConnectivity.SelectedIndex == 0) {
				general_data.dut_connectivity = GeneralData.DUT_CONNECTIVITY.PLATFORM;
			} else if(cb_dutConnectivity.SelectedIndex == 1) {
				general_data.dut_connectivity = GeneralData.DUT_CONNECTIVITY.BENCH;
			}
			ChangedStatus = true;
		}

		/// <summary>
		/// Index 1 ("external") turns on external_clock_enabled; any other index except 0 leaves it
		/// unchanged.
		/// </summary>
		private void cb_clockSource_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(updating) return;

			if(cb_clockSource.SelectedIndex == 0)
				general_data.external_clock_enabled = false;
			else if(cb_clockSource.SelectedIndex == 1)
				general_data.external_clock_enabled = true;

			ChangedStatus = true;
		}


		public bool SupportsCopy { get {return false; } } 
		public bool SupportsPaste { get {return false; } } 


		/// <summary>
		/// Has the signature of updateDisplay so it can be passed to BeginInvoke.
		/// </summary>
		private delegate void UpdateDisplayDelegate();

		/// <summary>
		/// Field holder for one port. The defaults are all four widths supported, scrambler on,
		/// internal clock, Platform connectivity, no lane reversal and no polarity inversion.
		/// </summary>
		private class GeneralData {
			public bool tx_lane_reversal_enabled = false;
			/// <summary>
			/// One entry per Tx lane, 0 to 7, which matches the eight button pairs on the page.
			/// </summary>
			public bool[]tx_lane_polarity_inv = new bool[8];

			public bool[] supp_link_width = {true,true,true,true};
			public bool scrambler = true;
			public bool external_clock_enabled = false;

			/// <summary>
			/// Not copied by copyTo and not written to XML, so Cancel and file loading leave it as
			/// it is.
			/// </summary>
			public bool block_mem_idle = true;
			
			/// <summary>
			/// These integers are what is written to hardware and XML, and they are cast back when
			/// read.
			/// </summary>
			public enum DUT_CONNECTIVITY {BENCH=0,PLATFORM=1};
			public DUT_CONNECTIVITY dut_connectivity = DUT_CONNECTIVITY.PLATFORM;

			
			/// <summary>
			/// Copies element by element into the target's own arrays, so the two objects never
			/// share an array.
			/// </summary>
			public void copyTo(ref GeneralData cpto) {
				cpto.scrambler = scrambler;
				cpto.external_clock_enabled = external_clock_enabled;
				cpto.dut_connectivity = dut_connectivity;

				for(int i=0; i<supp_link_width.Length; i++) {
					cpto.supp_link_width[i] = supp_link_width[i];
				}

				cpto.tx_lane_reversal_enabled = tx_lane_reversal_enabled;

				for(int i=0; i<tx_lane_polarity_inv.Length; i++) {
					cpto.tx_lane_polarity_inv[i] = tx_lane_polarity_inv[i];
				}

			}

			/// <summary>
			/// Bit i is set when entry i is true, and entries 0 to 3 match x1, x2, x4 and x8.
			/// Supporting x1 and x4 gives 1 + 4 = 5; all four give 15.
			/// </summary>
			public int getCapLinkWidthAsInt() {
				int return_val = 0x00;
				for(int i=0; i<supp_link_width.Length; i++) {
					if(supp_link_width[i]) {
						return_val += 1<<i;
					}
				}
				return return_val;
			}

			
			/// <summary>
			/// Takes the lowest bit on each pass and then shifts, so only bits 0 to 3 are used. 5
			/// gives x1 and x4 true, x2 and x8 false.
			/// </summary>
			public void setCapLinkWidthFromInt(int val) {
				for(int i = 0; i<supp_link_width.Length; i++) {
					if((val%2)==1) {
						supp_link_width[i] = true;
					} else {
						supp_link_width[i] = false;
					}
					val = val >>1;
				}
			}


			/// <summary>
			/// Bit i is set for each inverted lane i. Lanes 0 and 7 inverted give 1 + 128 = 129.
			/// </summary>
			public int getTxLanePolarityInversionMapAsInt() {
				int return_val = 0;
				for(int i=0; i<tx_lane_polarity_inv.Length; i++) {
					if(tx_lane_polarity_inv[i]) {
						return_val += 1<<i;
					}
				}
				return return_val;
			}
			
			public void setTxLanePolarityInversionMapFromInt(int val) {
				for(int i = 0; i<tx_lane_polarity_inv.Length; i++) {
					if((val%2)==1) {
						tx_lane_polarity_inv[i] = true;
					} else {
						tx_lane_polarity_inv[i] = false;
					}
					val = val >>1;
				}
			}


			/// <summary>
			/// Without an exerciser nothing is written. Writes go one after another, so an
			/// exception stops the rest. The scrambler goes to a disable property, which makes true
			/// become 0. The clock is written only when a control object exists.
			/// </summary>
			public void WriteToHardware(AlleTec.AlleTecExerciser exerciser,AlleTec.AlleTecControl control,int porthandle) 
			{
				if(exerciser == null) return;
				try {
					// Link Width
					exerciser.DllPhySet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_CAP_LINK_WIDTH,this.getCapLinkWidthAsInt());
					// Scrambler
					exerciser.DllPhySet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_SCRAMBLING_DISABLE,(scrambler ? 0 : 1));
					
					// External Clock
					if(control!=null) {
						control.ModuleWrite(porthandle,AlleTec.EPCIEModule.EPCIE_MODULE_CPM,(external_clock_enabled ? 1 : 0));
					}
					// DUT Connectivity
					exerciser.DllPhySet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_DUT_CONNECTIVITY,(int)dut_connectivity);
					// Tx Lane Reversal
					exerciser.DllPhySet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_REVERSAL_ENABLING,(tx_lane_reversal_enabled ? 1 : 0));
					// Tx Lane Polarity Inversion
					exerciser.DllPhySet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_POLARITY_INVERSION_MAP,this.getTxLanePolarityInversionMapAsInt());

				} catch(System.Exception exx) {
					bool repflag = false;
					if(exx is System.Runtime.InteropServices.COMException) {
						System.Runtime.InteropServices.COMException com_ex= ((System.Runtime.InteropServices.COMException) exx);
						// A COM exception with this exact error code gets the message about the
						// exerciser running; every other exception gets the generic message.
						if(com_ex.ErrorCode == -2147220975) {
							MessageBox.Show(Form.ActiveForm,"Unable to write General Settings to Hardware\nGeneral Settings cannot be written while Exerciser is running!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
							repflag = true;
						}
					}
					if(!repflag) {
						MessageBox.Show(Form.ActiveForm,"Unable to write General Settings to Hardware!","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}

			
			/// <summary>
			/// Without an exerciser nothing is read. An exception stops the reads that follow and
			/// shows a message, leaving the earlier fields updated.
			/// </summary>
			public void ReadFromHardware(AlleTec.AlleTecExerciser exerciser,AlleTec.AlleTecControl control,int porthandle) {
				if(exerciser == null) return;

				try {
					int read_val = 0;
					
					// Link width
					read_val = exerciser.DllPhyGet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_CAP_LINK_WIDTH);
					this.setCapLinkWidthFromInt(read_val);

					// scrambler
					read_val = exerciser.DllPhyGet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_SCRAMBLING_DISABLE);
					// A disable value of 0 means the scrambler is on; any other value means off.
					this.scrambler = (read_val==0 ? true : false);

					// external clock
					if(control!=null) {
						read_val = control.ModuleRead(porthandle,AlleTec.EPCIEModule.EPCIE_MODULE_CPM);
						// Any nonzero module value counts as an external clock.
						this.external_clock_enabled = (read_val==0 ? false : true);
					}

					// dut connectivity
					read_val = exerciser.DllPhyGet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_DUT_CONNECTIVITY);
					// The cast does no range check, so any integer read is stored as it is.
					this.dut_connectivity = (DUT_CONNECTIVITY) read_val;

					// Tx Lane Reversal
					read_val = exerciser.DllPhyGet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_REVERSAL_ENABLING);
					// Only exactly 1 counts as enabled.
					this.tx_lane_reversal_enabled = (read_val==1 ? true : false);
					// Tx Lane Polarity Inversion
					read_val = exerciser.DllPhyGet(porthandle,AlleTec.EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_POLARITY_INVERSION_MAP);
					this.setTxLanePolarityInversionMapFromInt(read_val);
					
					
					// Block Memory Status
					int block_mem_stat_ext_rx = exerciser.ExerciserStatusRead(porthandle,
							AlleTec.EPCIEExerciserStatus.EPCIE_EXERCISER_STATUS_READ_BLOCK_MEMORY_STATUS_EXT_RX);
					int block_mem_stat_int_rx = exerciser.ExerciserStatusRead(porthandle,
							AlleTec.EPCIEExerciserStatus.EPCIE_EXERCISER_STATUS_READ_BLOCK_MEMORY_STATUS_INT_RX);
					int block_mem_stat_tx = exerciser.ExerciserStatusRead(porthandle,
							AlleTec.EPCIEExerciserStatus.EPCIE_EXERCISER_STATUS_READ_BLOCK_MEMORY_STATUS_TX);
					// Block memory counts as idle only when all three status reads return 0.
					if(block_mem_stat_ext_rx == 0 && block_mem_stat_int_rx==0 && block_mem_stat_tx==0) {
						this.block_mem_idle = true;
					} else {
						this.block_mem_idle = false;
					}

					
				} catch(System.Exception) {
				    MessageBox.Show("Unable to read General Settings from Hardware!");
				}
			}

			/// <summary>
			/// Emits one element per line, with 0 or 1 for flags and integer bit masks for widths
			/// and polarity; the caller adds the GeneralSetup wrapper.
			/// </summary>
			public string WriteToXML(bool isupstream ) {
				StringBuilder xml = new StringBuilder(10000);
				xml.Append("<sessiontypeisupstream>" + (isupstream ? "1": "0" ) + "</sessiontypeisupstream>\n");
				xml.Append("<supp_linkwidth>" + getCapLinkWidthAsInt() + "</supp_linkwidth>\n");
				xml.Append("<scrambler>" + (scrambler ? "1" : "0") + "</scrambler>\n");
				xml.Append("<external_clock_enabled>" + (external_clock_enabled ? "1" : "0") + "</external_clock_enabled>\n");
				xml.Append("<dut_connectivity>" + (int)dut_connectivity + "</dut_connectivity>\n");
				xml.Append("<tx_lane_reverse>" + (tx_lane_reversal_enabled ? "1" : "0") + "</tx_lane_reverse>\n");
				xml.Append("<tx_lane_polarity_map>" + getTxLanePolarityInversionMapAsInt() + "</tx_lane_polarity_map>\n");

				return xml.ToString();
			}

			/// <summary>
			/// Reads until the closing GeneralSetup element or the end of input. Elements are
			/// applied only when general setup is among the items to load, and unknown names are
			/// skipped. int.Parse throws on text that is not a number, and that exception reaches
			/// the caller. Flags count as true only for exactly 1. Without a sessiontypeisupstream
			/// element, isupstream stays true.
			/// </summary>
			public void ReadFromXML(System.Xml.XmlValidatingReader reader,out bool isupstream,SaveControl.SAVEITEMS[] itemstoload) {
				isupstream = true;
				int read_val = 0;
				while(reader.Read()) {
					switch(reader.NodeType) {
						case XmlNodeType.Element:
							if(SaveControl.checkForItemInList(itemstoload,SaveControl.SAVEITEMS.GENERAL_SETUP)) {
								switch(reader.Name)	{
									case "sessiontypeisupstream":
										isupstream = (int.Parse(reader.ReadElementString())==1 ? true : false);
										break;
									
									case "supp_linkwidth":
										read_val = int.Parse(reader.ReadElementString());
										setCapLinkWidthFromInt(read_val);
										break;
									
									case "scrambler":
										scrambler = (int.Parse(reader.ReadElementString())==1 ? true : false);
										break;

									case "external_clock_enabled":
										external_clock_enabled = (int.Parse(reader.ReadElementString())==1 ? true : false);
										break;
									
									case "dut_connectivity":
										dut_connectivity = (DUT_CONNECTIVITY)int.Parse(reader.ReadElementString());
										break;
									
									case "tx_lane_reverse":
										tx_lane_reversal_enabled = (int.Parse(reader.ReadElementString())==1 ? true : false);
										break;

									case "tx_lane_polarity_map":
										read_val = int.Parse(reader.ReadElementString());
										setTxLanePolarityInversionMapFromInt(read_val);
										break;

								}
							}
							break;
						case XmlNodeType.EndElement:
							// Returns on the closing GeneralSetup element, leaving the reader
							// there for the caller.
							if(reader.Name == "GeneralSetup")
								return;
							break;
					}				 	

				}


			}

		}
	}
}
