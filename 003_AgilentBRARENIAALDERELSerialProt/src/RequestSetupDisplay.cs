using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.RequestSetupDialogs;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Request setup page. BLOCK_MEMORY: the request behaviour lines of hardware channels A, B and
	/// C. SEND_IMMEDIATE: one request with its behaviour, sent on the instrument's send-immediate
	/// channel, and the completions read back.
	/// </summary>
	public class RequestSetupDisplay : System.Windows.Forms.UserControl, TestPage
	{
		public enum MODE { SEND_IMMEDIATE, BLOCK_MEMORY };

		/// <summary>
		/// The instrument's send-immediate channel: the request last sent, whose completion
		/// SICompletionControl reads back.
		/// </summary>
		public class SendImmediateChannel
		{
			private RequestSetupDisplay display;
			private TLPRequest lastsirequest = null;

			internal SendImmediateChannel(RequestSetupDisplay display)
			{
				this.display = display;
			}

			public TLPRequest LastSIRequest { get { return lastsirequest; } }

			/// <summary>
			/// While a completion is pending the "Get Completion" button is enabled.
			/// </summary>
			public void sendImmediatePendingChanged(bool pending)
			{
				display.b_get_completion.Enabled = pending;
			}

			internal void send(TLPRequest request)
			{
				display.TestFather.Exerciser.SiSend(display.TestFather.PortHandle);
				lastsirequest = request;
				sendImmediatePendingChanged(true);
			}
		}

		#region Member_Variables
		public static string PAGE_NAME_BLOCK = "Block Memory";
		public static string PAGE_NAME_SEND_IMMEDIATE = "Send Single Packet";

		private static SaveControl.SAVEITEMS[] BLOCK_ITEMS = {
			SaveControl.SAVEITEMS.BLOCK_MEMORY_HWA_SETUP, SaveControl.SAVEITEMS.BLOCK_MEMORY_HWB_SETUP,
			SaveControl.SAVEITEMS.BLOCK_MEMORY_HWC_SETUP, SaveControl.SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP };
		private static SaveControl.SAVEITEMS[] SEND_IMMEDIATE_ITEMS = { SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP };

		private ExerciserTest testfather;
		private MODE mode;
		private SendImmediateChannel si_channel;

		// block memory: the lines of hardware channels A, B and C
		private ArrayList[] hwchannels = { new ArrayList(), new ArrayList(), new ArrayList() };
		// send immediate: the request and its behaviour
		private TLPRequest si_request = new TLPRequest(true, false);
		private TLPReqBehavior si_behavior = TLPReqBehavior.createDefaultReqBehavior(true);

		// the page content at the last apply, restored by Cancel
		private string applied_content;
		private bool updating = false;
		private bool _changed = false;
		private int selected_line = -1;

		private PacketViewer packetviewer = null;
		private ProtocolWrapper protocolwrapper = null;
		private int viewerpackets = 0;
		private bool packetviewerConfigUpdating = false;

		private System.ComponentModel.IContainer components = null;
		private RequestSetupOverview requestsetupoverview;
		private System.Windows.Forms.Panel p_apply;
		private System.Windows.Forms.Button b_apply;
		private System.Windows.Forms.Button b_discard;
		private System.Windows.Forms.Button b_send;
		private System.Windows.Forms.Button b_get_completion;
		private System.Windows.Forms.Panel p_edit;
		private System.Windows.Forms.ComboBox cb_channel;
		private System.Windows.Forms.ListBox lb_lines;
		private System.Windows.Forms.Panel p_line_buttons;
		private System.Windows.Forms.Button b_add_line;
		private System.Windows.Forms.Button b_remove_line;
		private System.Windows.Forms.PropertyGrid pg_line;
		private System.Windows.Forms.ListBox lb_fields;
		private System.Windows.Forms.NumericUpDown nud_value;
		private System.Windows.Forms.Panel p_viewer;
		private SICompletionControl sicompletioncontrol;
		#endregion

		public RequestSetupDisplay(ExerciserTest testfather, MODE mode)
		{
			this.testfather = testfather;
			this.mode = mode;
			this.si_channel = new SendImmediateChannel(this);

			InitializeComponent();

			if (mode == MODE.BLOCK_MEMORY)
			{
				this.p_edit.Controls.AddRange(new Control[] { this.pg_line, this.p_line_buttons, this.lb_lines, this.cb_channel });
				this.p_apply.Controls.AddRange(new Control[] { this.b_apply, this.b_discard });
				this.Controls.AddRange(new Control[] { this.p_viewer, this.p_edit, this.p_apply, this.requestsetupoverview });
				initviewer();
				this.cb_channel.SelectedIndex = 0;
			}
			else
			{
				this.sicompletioncontrol = new SICompletionControl(this);
				this.sicompletioncontrol.Dock = DockStyle.Fill;
				this.p_edit.Controls.AddRange(new Control[] { this.pg_line, this.nud_value, this.lb_fields });
				this.p_apply.Controls.AddRange(new Control[] { this.b_apply, this.b_discard, this.b_send, this.b_get_completion });
				this.Controls.AddRange(new Control[] { this.sicompletioncontrol, this.p_edit, this.p_apply, this.requestsetupoverview });
				foreach (AlleTec.EPCIESi prop in TLPRequest.REQUEST_FIELDS)
					this.lb_fields.Items.Add(prop.ToString().Substring(8));
				this.lb_fields.SelectedIndex = 0;
			}

			this.applied_content = getContentAsXML(PageItems);
			this.ChangedStatus = false;
			updateDisplay();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Properties
		public ExerciserTest TestFather { get { return testfather; } }
		public System.Windows.Forms.ImageList MenuImageList { get { return testfather.MenuImageList; } }
		public SendImmediateChannel SI_Channel { get { return si_channel; } }

		public string PageName { get { return mode == MODE.BLOCK_MEMORY ? PAGE_NAME_BLOCK : PAGE_NAME_SEND_IMMEDIATE; } }
		public ExerciserTest.TEST_PAGE PageID
		{
			get { return mode == MODE.BLOCK_MEMORY ? ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY : ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE; }
		}

		private SaveControl.SAVEITEMS[] PageItems { get { return mode == MODE.BLOCK_MEMORY ? BLOCK_ITEMS : SEND_IMMEDIATE_ITEMS; } }

		private bool ChangedStatus
		{
			get { return _changed; }
			set
			{
				_changed = value;
				b_apply.Enabled = value;
				b_discard.Enabled = value;
			}
		}

		private ArrayList CurrentLines { get { return hwchannels[cb_channel.SelectedIndex]; } }
		#endregion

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
			return ChangedStatus;
		}

		/// <summary>
		/// Returns false only when the user dismisses the dialog.
		/// </summary>
		public bool applyChanges()
		{
			if (ChangedStatus)
			{
				switch (UniDialogs.showApplyDialog())
				{
					case DialogResult.Yes: b_apply_Click(null, null); return true;
					case DialogResult.No: b_discard_Click(null, null); return true;
					default: return false;
				}
			}
			return true;
		}
		public void InvalidateContent()
		{
			updateDisplay();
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
			foreach (SaveControl.SAVEITEMS item in PageItems)
				savecontrol.AddSaveItem(item, false);
		}

		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave)
		{
			StringBuilder xml = new StringBuilder(10000);
			if (mode == MODE.SEND_IMMEDIATE)
			{
				if (!SaveControl.checkForItemInList(itemstosave, SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP)) return "";
				xml.Append("<SendImmediateSetup>\n<SendImmediate slot=\"0\">\n");
				xml.Append(si_request.exportAsXML() + "\n" + si_behavior.exportAsXML() + "\n");
				xml.Append("</SendImmediate>\n</SendImmediateSetup>");
				return xml.ToString();
			}

			for (int channel = 0; channel < hwchannels.Length; channel++)
			{
				if (!SaveControl.checkForItemInList(itemstosave, BLOCK_ITEMS[channel])) continue;
				xml.Append("<HWChannel channel=\"" + channel + "\">\n");
				foreach (TLPReqBehavior line in hwchannels[channel])
					xml.Append(line.exportAsXML() + "\n");
				xml.Append("</HWChannel>\n");
			}
			if (SaveControl.checkForItemInList(itemstosave, SaveControl.SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP))
				xml.Append("<PatternTerms></PatternTerms>\n");
			if (xml.Length == 0) return "";
			return "<BlockMemorySetup>\n" + xml.ToString() + "</BlockMemorySetup>";
		}

		/// <summary>
		/// Reads until the closing tag of the page's section; a hardware channel or the request
		/// that is not among itemstoload keeps its content.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.IsEmptyElement) return;
			string section = (mode == MODE.BLOCK_MEMORY ? "BlockMemorySetup" : "SendImmediateSetup");
			bool load_si = SaveControl.checkForItemInList(itemstoload, SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP);
			int channel = -1;
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						if (reader.Name == "HWChannel")
						{
							channel = int.Parse(reader.GetAttribute("channel"));
							if (channel < hwchannels.Length && SaveControl.checkForItemInList(itemstoload, BLOCK_ITEMS[channel]))
								hwchannels[channel].Clear();
							else
								channel = -1;
						}
						else if (reader.Name == "TLPReqBehavior" && mode == MODE.BLOCK_MEMORY)
						{
							TLPReqBehavior line = new TLPReqBehavior(false);
							line.importFromXML(reader);
							if (channel >= 0) hwchannels[channel].Add(line);
						}
						else if (reader.Name == "TLPReqBehavior" && load_si)
						{
							si_behavior = new TLPReqBehavior(true);
							si_behavior.importFromXML(reader);
						}
						else if (reader.Name == "TLPRequest" && load_si)
						{
							si_request = new TLPRequest(true, false);
							si_request.importFromXML(reader);
						}
						break;
					case XmlNodeType.EndElement:
						if (reader.Name == section)
						{
							ChangedStatus = true;
							updateDisplay();
							return;
						}
						break;
				}
			}
		}
		#endregion

		#region Hardware
		/// <summary>
		/// Replaces the lines of each hardware channel on the instrument with the page's lines and
		/// reads them back; the page then shows what the instrument holds.
		/// </summary>
		private void writeBlockMemoryToHardware()
		{
			AlleTec.AlleTecExerciser exerciser = TestFather.Exerciser;
			int porthandle = TestFather.PortHandle;
			if (exerciser == null) return;
			try
			{
				for (int channel = 0; channel < hwchannels.Length; channel++)
				{
					AlleTec.EPCIEHwChannel hwchannel = (AlleTec.EPCIEHwChannel)channel;
					for (int n = exerciser.ReqBehLineCountGet(porthandle, hwchannel); n > 0; n--)
						exerciser.ReqBehLineDelete(porthandle, hwchannel, 0);
					ArrayList lines = hwchannels[channel];
					for (int line = 0; line < lines.Count; line++)
					{
						TLPReqBehavior readback = new TLPReqBehavior(false);
						if (((TLPReqBehavior)lines[line]).insertLineToMemory(exerciser, porthandle, hwchannel, line) != 0
							|| readback.readLineFromMemory(exerciser, porthandle, hwchannel, line) != 0)
							throw new Exception();
						lines[line] = readback;
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this.ParentForm, "Unable to write Block Memory to Hardware!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void writeSendImmediateToHardware()
		{
			if (TestFather.Exerciser == null) return;
			if (si_request.writeLineToSIMemory(TestFather.Exerciser, TestFather.PortHandle) != 0
				|| si_behavior.writeLineToSIMemory(TestFather.Exerciser, TestFather.PortHandle) != 0)
				MessageBox.Show(this.ParentForm, "Unable to write Single Packet to Hardware!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region Packet_Viewer_Functions
		private void initviewer()
		{
			this.packetviewer = new PacketViewer(PacketViewerMode.COMPLETION_PACKET);
			this.packetviewer.Dock = DockStyle.Fill;
			this.p_viewer.Controls.Add(this.packetviewer);
			this.protocolwrapper = new ProtocolWrapper();
			this.packetviewer.SetWrapper(this.protocolwrapper);
			this.packetviewer.AnalyzerControlEvent += new AnalyzerControlEventHandler(this.analyzerControlEventFired);
			this.packetviewer.FieldDisplayEvent += new PacketViewer.FieldDisplayEventHandler(this.packetviewer_FieldDisplayed);
			this.updateAnalyzerConfiguration();
			TestFather.Master_AnalyzerControl_Config.MasterAnalyzerControlConfigChange += new AnalyzerControlConfig.MasterAnalyzerControlConfigChangeHandler(MainAppMasterAnalyzerControlConfigChanged);
		}

		/// <summary>
		/// The viewer shows the lines of the selected hardware channel, decoded by QuaviNix.
		/// </summary>
		private void updateViewer()
		{
			for (; viewerpackets > 0; viewerpackets--)
				protocolwrapper.RemovePacket(0);
			ArrayList lines = CurrentLines;
			for (int line = 0; line < lines.Count; line++)
			{
				Hashtable vars = new Hashtable(2);
				vars["SI_Behavior"] = false;
				protocolwrapper.ImportBitStream((uint)line, ((TLPReqBehavior)lines[line]).exportBitStreamToProtocolWrapper(), null, null, 0, "QuaviNix", vars);
			}
			viewerpackets = lines.Count;
		}

		/// <summary>
		/// The line number is the page's, not a decoded field.
		/// </summary>
		private void packetviewer_FieldDisplayed(object sender, PacketViewer.FieldDisplayEventArgs e)
		{
			if (e.FieldName == "Line No")
				e.FieldValue = e.PacketIdx.ToString();
		}

		private void analyzerControlEventFired(object sender, AnalyzerControlEventArgs e)
		{
			if (sender == this.packetviewer && e.Type == AnalyzerControlEventArgs.AnalyzerControlEventType.P_COLWIDTHCHANGE && !this.packetviewerConfigUpdating)
				TestFather.Master_AnalyzerControl_Config.storeAnalyzerConfigurationToMaster(AnalyzerControlConfig.AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER, packetviewer.ColumnNames, packetviewer.HiddenFields, packetviewer.PacketColors, packetviewer.LineWrap, packetviewer.getColWidths(0));
		}

		private void MainAppMasterAnalyzerControlConfigChanged(object sender, AnalyzerControlConfig.AnalyzerControlTypes type)
		{
			if (type == AnalyzerControlConfig.AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER)
				updateAnalyzerConfiguration();
		}

		private void updateAnalyzerConfiguration()
		{
			this.packetviewerConfigUpdating = true;
			try
			{
				object[] obj = TestFather.Master_AnalyzerControl_Config.readAnalyzerControlConfiguration(AnalyzerControlConfig.AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER);
				this.packetviewer.ColumnNames = (string[])obj[0];
				this.packetviewer.HiddenFields = (string[])obj[1];
				this.packetviewer.PacketColors = (PacketViewer.PacketColorType[])obj[2];
				this.packetviewer.LineWrap = (bool)obj[3];
				this.packetviewer.setColWidths(0, (Hashtable)obj[4]);
			}
			catch (Exception)
			{
			}
			this.packetviewerConfigUpdating = false;
		}
		#endregion

		#region Display
		private void updateDisplay()
		{
			if (updating) return;
			updating = true;
			if (mode == MODE.BLOCK_MEMORY)
			{
				selected_line = Math.Min(selected_line, CurrentLines.Count - 1);
				lb_lines.Items.Clear();
				for (int line = 0; line < CurrentLines.Count; line++)
					lb_lines.Items.Add("Line " + line);
				lb_lines.SelectedIndex = selected_line;
				object selected = (selected_line < 0 ? null : CurrentLines[selected_line]);
				if (pg_line.SelectedObject != selected)
					pg_line.SelectedObject = selected;
				b_remove_line.Enabled = selected_line >= 0;
				updateViewer();
			}
			else
			{
				nud_value.Value = si_request[TLPRequest.REQUEST_FIELDS[lb_fields.SelectedIndex]];
				if (pg_line.SelectedObject != si_behavior)
					pg_line.SelectedObject = si_behavior;
				b_send.Enabled = TestFather.Exerciser != null;
			}
			updating = false;
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.requestsetupoverview = new RequestSetupOverview();
			this.p_apply = new System.Windows.Forms.Panel();
			this.b_apply = new System.Windows.Forms.Button();
			this.b_discard = new System.Windows.Forms.Button();
			this.b_send = new System.Windows.Forms.Button();
			this.b_get_completion = new System.Windows.Forms.Button();
			this.p_edit = new System.Windows.Forms.Panel();
			this.cb_channel = new System.Windows.Forms.ComboBox();
			this.lb_lines = new System.Windows.Forms.ListBox();
			this.p_line_buttons = new System.Windows.Forms.Panel();
			this.b_add_line = new System.Windows.Forms.Button();
			this.b_remove_line = new System.Windows.Forms.Button();
			this.pg_line = new System.Windows.Forms.PropertyGrid();
			this.lb_fields = new System.Windows.Forms.ListBox();
			this.nud_value = new System.Windows.Forms.NumericUpDown();
			this.p_viewer = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.nud_value)).BeginInit();
			this.SuspendLayout();
			// 
			// requestsetupoverview
			// 
			this.requestsetupoverview.Dock = System.Windows.Forms.DockStyle.Top;
			this.requestsetupoverview.Name = "requestsetupoverview";
			this.requestsetupoverview.Size = new System.Drawing.Size(752, 208);
			this.requestsetupoverview.TabIndex = 0;
			this.requestsetupoverview.SetupChanged += new RequestSetupOverview.SetupChangedHandler(this.requestsetupoverview_SetupChanged);
			// 
			// p_apply
			// 
			this.p_apply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.p_apply.Name = "p_apply";
			this.p_apply.Size = new System.Drawing.Size(752, 40);
			this.p_apply.TabIndex = 3;
			// 
			// b_apply
			// 
			this.b_apply.Location = new System.Drawing.Point(8, 8);
			this.b_apply.Name = "b_apply";
			this.b_apply.Size = new System.Drawing.Size(96, 24);
			this.b_apply.TabIndex = 0;
			this.b_apply.Text = "Apply";
			this.b_apply.Click += new System.EventHandler(this.b_apply_Click);
			// 
			// b_discard
			// 
			this.b_discard.Location = new System.Drawing.Point(112, 8);
			this.b_discard.Name = "b_discard";
			this.b_discard.Size = new System.Drawing.Size(96, 24);
			this.b_discard.TabIndex = 1;
			this.b_discard.Text = "Cancel";
			this.b_discard.Click += new System.EventHandler(this.b_discard_Click);
			// 
			// b_send
			// 
			this.b_send.Location = new System.Drawing.Point(216, 8);
			this.b_send.Name = "b_send";
			this.b_send.Size = new System.Drawing.Size(96, 24);
			this.b_send.TabIndex = 2;
			this.b_send.Text = "Send";
			this.b_send.Click += new System.EventHandler(this.b_send_Click);
			// 
			// b_get_completion
			// 
			this.b_get_completion.Enabled = false;
			this.b_get_completion.Location = new System.Drawing.Point(320, 8);
			this.b_get_completion.Name = "b_get_completion";
			this.b_get_completion.Size = new System.Drawing.Size(112, 24);
			this.b_get_completion.TabIndex = 3;
			this.b_get_completion.Text = "Get Completion";
			this.b_get_completion.Click += new System.EventHandler(this.b_get_completion_Click);
			// 
			// p_edit
			// 
			this.p_edit.Dock = System.Windows.Forms.DockStyle.Left;
			this.p_edit.Name = "p_edit";
			this.p_edit.Size = new System.Drawing.Size(264, 216);
			this.p_edit.TabIndex = 1;
			// 
			// cb_channel
			// 
			this.cb_channel.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_channel.Items.AddRange(new object[] { "Hardware Channel A", "Hardware Channel B", "Hardware Channel C" });
			this.cb_channel.Name = "cb_channel";
			this.cb_channel.TabIndex = 0;
			this.cb_channel.SelectedIndexChanged += new System.EventHandler(this.cb_channel_SelectedIndexChanged);
			// 
			// lb_lines
			// 
			this.lb_lines.Dock = System.Windows.Forms.DockStyle.Top;
			this.lb_lines.Name = "lb_lines";
			this.lb_lines.Size = new System.Drawing.Size(264, 80);
			this.lb_lines.TabIndex = 1;
			this.lb_lines.SelectedIndexChanged += new System.EventHandler(this.lb_lines_SelectedIndexChanged);
			// 
			// p_line_buttons
			// 
			this.p_line_buttons.Controls.AddRange(new System.Windows.Forms.Control[] { this.b_add_line, this.b_remove_line });
			this.p_line_buttons.Dock = System.Windows.Forms.DockStyle.Top;
			this.p_line_buttons.Name = "p_line_buttons";
			this.p_line_buttons.Size = new System.Drawing.Size(264, 32);
			this.p_line_buttons.TabIndex = 2;
			// 
			// b_add_line
			// 
			this.b_add_line.Location = new System.Drawing.Point(0, 4);
			this.b_add_line.Name = "b_add_line";
			this.b_add_line.Size = new System.Drawing.Size(96, 24);
			this.b_add_line.TabIndex = 0;
			this.b_add_line.Text = "Add Line";
			this.b_add_line.Click += new System.EventHandler(this.b_add_line_Click);
			// 
			// b_remove_line
			// 
			this.b_remove_line.Location = new System.Drawing.Point(104, 4);
			this.b_remove_line.Name = "b_remove_line";
			this.b_remove_line.Size = new System.Drawing.Size(96, 24);
			this.b_remove_line.TabIndex = 1;
			this.b_remove_line.Text = "Remove Line";
			this.b_remove_line.Click += new System.EventHandler(this.b_remove_line_Click);
			// 
			// pg_line
			// 
			this.pg_line.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pg_line.Name = "pg_line";
			this.pg_line.TabIndex = 3;
			this.pg_line.ToolbarVisible = false;
			this.pg_line.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pg_line_PropertyValueChanged);
			// 
			// lb_fields
			// 
			this.lb_fields.Dock = System.Windows.Forms.DockStyle.Top;
			this.lb_fields.Name = "lb_fields";
			this.lb_fields.Size = new System.Drawing.Size(264, 80);
			this.lb_fields.TabIndex = 0;
			this.lb_fields.SelectedIndexChanged += new System.EventHandler(this.lb_fields_SelectedIndexChanged);
			// 
			// nud_value
			// 
			this.nud_value.Dock = System.Windows.Forms.DockStyle.Top;
			this.nud_value.Hexadecimal = true;
			this.nud_value.Maximum = new System.Decimal(uint.MaxValue);
			this.nud_value.Name = "nud_value";
			this.nud_value.TabIndex = 1;
			this.nud_value.ValueChanged += new System.EventHandler(this.nud_value_ValueChanged);
			// 
			// p_viewer
			// 
			this.p_viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_viewer.Name = "p_viewer";
			this.p_viewer.TabIndex = 2;
			// 
			// RequestSetupDisplay
			// 
			this.Name = "RequestSetupDisplay";
			this.Size = new System.Drawing.Size(752, 464);
			((System.ComponentModel.ISupportInitialize)(this.nud_value)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region GUI_EVENTS
		private void requestsetupoverview_SetupChanged(object sender, RequestSetupOverview.SETUP_MODES new_setup)
		{
			if (new_setup == RequestSetupOverview.SETUP_MODES.SI_SETUP)
				TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE;
			else if (new_setup == RequestSetupOverview.SETUP_MODES.BLOCK_SETUP)
				TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY;
		}

		private void b_apply_Click(object sender, System.EventArgs e)
		{
			if (mode == MODE.BLOCK_MEMORY)
				writeBlockMemoryToHardware();
			else
				writeSendImmediateToHardware();
			applied_content = getContentAsXML(PageItems);
			ChangedStatus = false;
			updateDisplay();
		}

		private void b_discard_Click(object sender, System.EventArgs e)
		{
			XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StringReader(applied_content)));
			reader.ValidationType = ValidationType.None;
			setContentFromXML(reader, PageItems);
			ChangedStatus = false;
		}

		/// <summary>
		/// Sends a copy of the applied request, so that later edits don't change what its
		/// completion is read against.
		/// </summary>
		private void b_send_Click(object sender, System.EventArgs e)
		{
			if (!applyChanges()) return;
			try
			{
				XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StringReader(si_request.exportAsXML())));
				reader.ValidationType = ValidationType.None;
				TLPRequest sent = new TLPRequest(true, false);
				sent.importFromXML(reader);
				SI_Channel.send(sent);
			}
			catch (Exception)
			{
				MessageBox.Show(this.ParentForm, "Unable to send Single Packet!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void b_get_completion_Click(object sender, System.EventArgs e)
		{
			sicompletioncontrol.readSendImmediateCompletion();
		}

		private void cb_channel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			selected_line = -1;
			updateDisplay();
		}

		private void lb_lines_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (updating) return;
			selected_line = lb_lines.SelectedIndex;
			updateDisplay();
		}

		/// <summary>
		/// The new line goes after the selected one and becomes selected.
		/// </summary>
		private void b_add_line_Click(object sender, System.EventArgs e)
		{
			CurrentLines.Insert(++selected_line, TLPReqBehavior.createDefaultReqBehavior(false));
			ChangedStatus = true;
			updateDisplay();
		}

		private void b_remove_line_Click(object sender, System.EventArgs e)
		{
			CurrentLines.RemoveAt(selected_line);
			ChangedStatus = true;
			updateDisplay();
		}

		private void pg_line_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			ChangedStatus = true;
			updateDisplay();
		}

		private void lb_fields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (updating) return;
			updateDisplay();
		}

		private void nud_value_ValueChanged(object sender, System.EventArgs e)
		{
			if (updating) return;
			si_request[TLPRequest.REQUEST_FIELDS[lb_fields.SelectedIndex]] = (uint)nud_value.Value;
			ChangedStatus = true;
		}
		#endregion
	}
}
