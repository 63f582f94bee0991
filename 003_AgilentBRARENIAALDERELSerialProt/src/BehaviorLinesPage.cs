using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// A page that edits behaviour lines, one list for each channel of the instrument, and shows
	/// the lines of the chosen channel in a packet viewer set up like the master's viewers of its
	/// kind. Apply writes the page to the instrument; Cancel goes back to what was applied.
	/// </summary>
	public abstract class BehaviorLinesPage : SectionTestPage
	{
		#region Member_Variables
		private AnalyzerControlConfig.AnalyzerControlTypes viewertype;
		private string channelelement;
		private string channelattribute;
		private string lineelement;
		private ArrayList[] channels = new ArrayList[0];
		// the channel whose lines the setup file is giving, -1 for none
		private int readchannel = -1;

		// the page content at the last apply, restored by Cancel
		private string applied_content;
		protected bool updating = false;
		private bool _changed = false;
		private int selected_line = -1;

		private PacketViewer packetviewer = null;
		private ProtocolWrapper protocolwrapper = null;
		private int viewerpackets = 0;
		private bool packetviewerConfigUpdating = false;

		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Panel p_apply;
		private System.Windows.Forms.Button b_apply;
		private System.Windows.Forms.Button b_discard;
		protected System.Windows.Forms.Panel p_edit;
		private System.Windows.Forms.ComboBox cb_channel;
		protected System.Windows.Forms.ListBox lb_lines;
		private System.Windows.Forms.Panel p_line_buttons;
		private System.Windows.Forms.Button b_add_line;
		private System.Windows.Forms.Button b_remove_line;
		protected System.Windows.Forms.PropertyGrid pg_line;
		private System.Windows.Forms.Panel p_viewer;
		#endregion

		protected BehaviorLinesPage(ExerciserTest testfather, string pagename, ExerciserTest.TEST_PAGE pageid, string section, params SaveControl.SAVEITEMS[] saveitems)
			: base(testfather, pagename, pageid, section, saveitems)
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				TestFather.Master_AnalyzerControl_Config.MasterAnalyzerControlConfigChange -= new AnalyzerControlConfig.MasterAnalyzerControlConfigChangeHandler(MainAppMasterAnalyzerControlConfigChanged);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays the page out for the lines of the channels named, saved as channelelement elements
		/// numbered in channelattribute, each line a lineelement, and shown in a viewer of viewertype.
		/// </summary>
		protected void initLines(AnalyzerControlConfig.AnalyzerControlTypes viewertype, string channelelement, string channelattribute, string lineelement, params string[] channelnames)
		{
			this.viewertype = viewertype;
			this.channelelement = channelelement;
			this.channelattribute = channelattribute;
			this.lineelement = lineelement;
			this.channels = new ArrayList[channelnames.Length];
			for (int channel = 0; channel < channels.Length; channel++)
				this.channels[channel] = new ArrayList();
			this.cb_channel.Items.AddRange(channelnames);
			this.p_edit.Controls.AddRange(new Control[] { this.pg_line, this.p_line_buttons, this.lb_lines, this.cb_channel });
			this.Controls.AddRange(new Control[] { this.p_viewer, this.p_edit, this.p_apply });
			initviewer();
			this.cb_channel.SelectedIndex = 0;
		}

		/// <summary>
		/// The page now holds what the instrument holds; Cancel goes back to it.
		/// </summary>
		protected void contentApplied()
		{
			applied_content = getContentAsXML(SaveItems);
			ChangedStatus = false;
			updateDisplay();
		}

		#region Properties
		protected bool ChangedStatus
		{
			get { return _changed; }
			set
			{
				_changed = value;
				b_apply.Enabled = value;
				b_discard.Enabled = value;
			}
		}

		private ArrayList CurrentLines { get { return channels[cb_channel.SelectedIndex]; } }
		#endregion

		#region Lines
		protected abstract object newLine();
		protected abstract object readLine(XmlValidatingReader reader);
		protected abstract string lineAsXML(object line);
		/// <summary>
		/// Hands the line to the viewer's protocol wrapper as packet lineno.
		/// </summary>
		protected abstract void showLine(ProtocolWrapper protocolwrapper, int lineno, object line);
		protected abstract void clearChannel(AlleTec.AlleTecExerciser exerciser, int porthandle, int channel);
		/// <summary>
		/// Writes the line to the instrument and returns it as read back; throws when either fails.
		/// </summary>
		protected abstract object writeLine(AlleTec.AlleTecExerciser exerciser, int porthandle, int channel, int lineno, object line);
		#endregion

		#region TestPage
		public override bool applyChangesNeeded()
		{
			return ChangedStatus;
		}

		/// <summary>
		/// Returns false only when the user dismisses the dialog.
		/// </summary>
		public override bool applyChanges()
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
		public override void InvalidateContent()
		{
			updateDisplay();
		}

		protected override string getSectionContent(SaveControl.SAVEITEMS[] itemstosave)
		{
			StringBuilder xml = new StringBuilder("\n", 10000);
			for (int channel = 0; channel < channels.Length; channel++)
			{
				if (!SaveControl.checkForItemInList(itemstosave, SaveItems[channel])) continue;
				xml.Append("<" + channelelement + " " + channelattribute + "=\"" + channel + "\">\n");
				foreach (object line in channels[channel])
					xml.Append(lineAsXML(line) + "\n");
				xml.Append("</" + channelelement + ">\n");
			}
			return xml.ToString();
		}

		/// <summary>
		/// A channel that is not among itemstoload keeps its lines.
		/// </summary>
		protected override void readElement(XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.Name == channelelement)
			{
				readchannel = int.Parse(reader.GetAttribute(channelattribute));
				if (readchannel < channels.Length && SaveControl.checkForItemInList(itemstoload, SaveItems[readchannel]))
					channels[readchannel].Clear();
				else
					readchannel = -1;
			}
			else if (reader.Name == lineelement)
			{
				object line = readLine(reader);
				if (readchannel >= 0) channels[readchannel].Add(line);
			}
		}

		protected override void sectionRead(SaveControl.SAVEITEMS[] itemstoload)
		{
			readchannel = -1;
			ChangedStatus = true;
			updateDisplay();
		}
		#endregion

		#region Hardware
		/// <summary>
		/// Replaces the lines of each channel on the instrument with the page's lines and reads them
		/// back; the page then shows what the instrument holds.
		/// </summary>
		protected virtual void writeToHardware()
		{
			AlleTec.AlleTecExerciser exerciser = TestFather.Exerciser;
			if (exerciser == null) return;
			try
			{
				for (int channel = 0; channel < channels.Length; channel++)
				{
					clearChannel(exerciser, TestFather.PortHandle, channel);
					ArrayList lines = channels[channel];
					for (int line = 0; line < lines.Count; line++)
						lines[line] = writeLine(exerciser, TestFather.PortHandle, channel, line, lines[line]);
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this.ParentForm, "Unable to write " + PageName + " to Hardware!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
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
			this.updateAnalyzerConfiguration();
			TestFather.Master_AnalyzerControl_Config.MasterAnalyzerControlConfigChange += new AnalyzerControlConfig.MasterAnalyzerControlConfigChangeHandler(MainAppMasterAnalyzerControlConfigChanged);
		}

		private void updateViewer()
		{
			for (; viewerpackets > 0; viewerpackets--)
				protocolwrapper.RemovePacket(0);
			ArrayList lines = CurrentLines;
			for (int line = 0; line < lines.Count; line++)
				showLine(protocolwrapper, line, lines[line]);
			viewerpackets = lines.Count;
		}

		private void analyzerControlEventFired(object sender, AnalyzerControlEventArgs e)
		{
			if (sender == this.packetviewer && e.Type == AnalyzerControlEventArgs.AnalyzerControlEventType.P_COLWIDTHCHANGE && !this.packetviewerConfigUpdating)
				TestFather.Master_AnalyzerControl_Config.storeAnalyzerConfigurationToMaster(viewertype, packetviewer.ColumnNames, packetviewer.HiddenFields, packetviewer.PacketColors, packetviewer.LineWrap, packetviewer.getColWidths(0));
		}

		private void MainAppMasterAnalyzerControlConfigChanged(object sender, AnalyzerControlConfig.AnalyzerControlTypes type)
		{
			if (type == viewertype)
				updateAnalyzerConfiguration();
		}

		private void updateAnalyzerConfiguration()
		{
			this.packetviewerConfigUpdating = true;
			try
			{
				object[] obj = TestFather.Master_AnalyzerControl_Config.readAnalyzerControlConfiguration(viewertype);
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
		protected void updateDisplay()
		{
			if (updating) return;
			updating = true;
			showContent();
			updating = false;
		}

		/// <summary>
		/// Shows the lines of the chosen channel in the list and the viewer, the selected one in the
		/// grid.
		/// </summary>
		protected virtual void showContent()
		{
			selected_line = Math.Min(selected_line, CurrentLines.Count - 1);
			lb_lines.Items.Clear();
			for (int line = 0; line < CurrentLines.Count; line++)
				lb_lines.Items.Add("Line " + line);
			lb_lines.SelectedIndex = selected_line;
			showSelectedLine();
			updateViewer();
		}

		private void showSelectedLine()
		{
			object selected = (selected_line < 0 ? null : CurrentLines[selected_line]);
			if (pg_line.SelectedObject != selected)
				pg_line.SelectedObject = selected;
			b_remove_line.Enabled = selected_line >= 0;
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.p_apply = new System.Windows.Forms.Panel();
			this.b_apply = new System.Windows.Forms.Button();
			this.b_discard = new System.Windows.Forms.Button();
			this.p_edit = new System.Windows.Forms.Panel();
			this.cb_channel = new System.Windows.Forms.ComboBox();
			this.lb_lines = new System.Windows.Forms.ListBox();
			this.p_line_buttons = new System.Windows.Forms.Panel();
			this.b_add_line = new System.Windows.Forms.Button();
			this.b_remove_line = new System.Windows.Forms.Button();
			this.pg_line = new System.Windows.Forms.PropertyGrid();
			this.p_viewer = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// p_apply
			// 
			this.p_apply.Controls.AddRange(new System.Windows.Forms.Control[] { this.b_apply, this.b_discard });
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
			// p_edit
			// 
			this.p_edit.Dock = System.Windows.Forms.DockStyle.Left;
			this.p_edit.Name = "p_edit";
			this.p_edit.Size = new System.Drawing.Size(264, 424);
			this.p_edit.TabIndex = 1;
			// 
			// cb_channel
			// 
			this.cb_channel.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_channel.Name = "cb_channel";
			this.cb_channel.TabIndex = 0;
			this.cb_channel.SelectedIndexChanged += new System.EventHandler(this.cb_channel_SelectedIndexChanged);
			// 
			// lb_lines
			// 
			this.lb_lines.Dock = System.Windows.Forms.DockStyle.Top;
			this.lb_lines.Name = "lb_lines";
			this.lb_lines.Size = new System.Drawing.Size(264, 120);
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
			// p_viewer
			// 
			this.p_viewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_viewer.Name = "p_viewer";
			this.p_viewer.TabIndex = 2;
			// 
			// BehaviorLinesPage
			// 
			this.Size = new System.Drawing.Size(752, 464);
			this.ResumeLayout(false);
		}
		#endregion

		#region GUI_EVENTS
		private void b_apply_Click(object sender, System.EventArgs e)
		{
			writeToHardware();
			contentApplied();
		}

		private void b_discard_Click(object sender, System.EventArgs e)
		{
			XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StringReader(applied_content)));
			reader.ValidationType = ValidationType.None;
			setContentFromXML(reader, SaveItems);
			ChangedStatus = false;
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
			showSelectedLine();
		}

		/// <summary>
		/// The new line goes after the selected one and becomes selected.
		/// </summary>
		private void b_add_line_Click(object sender, System.EventArgs e)
		{
			CurrentLines.Insert(++selected_line, newLine());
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
		#endregion
	}
}
