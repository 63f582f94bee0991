using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Completion setup page: the completion behaviour lines of completion queues 0 and 1.
	/// </summary>
	public class CompletionSetupDisplay : System.Windows.Forms.UserControl, TestPage
	{
		#region Member_Variables
		public static string PAGE_NAME = "Completions";

		private static SaveControl.SAVEITEMS[] QUEUE_ITEMS = { SaveControl.SAVEITEMS.COMPLETION_QUEUE_0, SaveControl.SAVEITEMS.COMPLETION_QUEUE_1 };

		private ExerciserTest testfather;

		private ArrayList[] queues = { new ArrayList(), new ArrayList() };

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
		private System.Windows.Forms.Panel p_apply;
		private System.Windows.Forms.Button b_apply;
		private System.Windows.Forms.Button b_discard;
		private System.Windows.Forms.Panel p_edit;
		private System.Windows.Forms.ComboBox cb_queue;
		private System.Windows.Forms.ListBox lb_lines;
		private System.Windows.Forms.Panel p_line_buttons;
		private System.Windows.Forms.Button b_add_line;
		private System.Windows.Forms.Button b_remove_line;
		private System.Windows.Forms.PropertyGrid pg_line;
		private System.Windows.Forms.Panel p_viewer;
		#endregion

		public CompletionSetupDisplay(ExerciserTest testfather)
		{
			this.testfather = testfather;

			InitializeComponent();

			initviewer();
			this.cb_queue.SelectedIndex = 0;
			this.applied_content = getContentAsXML(QUEUE_ITEMS);
			this.ChangedStatus = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Properties
		public ExerciserTest TestFather { get { return testfather; } }
		public string PageName { get { return PAGE_NAME; } }
		public ExerciserTest.TEST_PAGE PageID { get { return ExerciserTest.TEST_PAGE.TEST_PAGE_COMPLETIONS; } }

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

		private ArrayList CurrentLines { get { return queues[cb_queue.SelectedIndex]; } }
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
			foreach (SaveControl.SAVEITEMS item in QUEUE_ITEMS)
				savecontrol.AddSaveItem(item, false);
		}

		public string getContentAsXML(SaveControl.SAVEITEMS[] itemstosave)
		{
			StringBuilder xml = new StringBuilder(10000);
			for (int queue = 0; queue < queues.Length; queue++)
			{
				if (!SaveControl.checkForItemInList(itemstosave, QUEUE_ITEMS[queue])) continue;
				xml.Append("<CompletionQueue queue=\"" + queue + "\">\n");
				foreach (TLPCompletion line in queues[queue])
					xml.Append(line.exportAsXML() + "\n");
				xml.Append("</CompletionQueue>\n");
			}
			if (xml.Length == 0) return "";
			return "<CompletionSetup>\n" + xml.ToString() + "</CompletionSetup>";
		}

		/// <summary>
		/// Reads until the closing CompletionSetup tag; a queue that is not among itemstoload keeps
		/// its lines.
		/// </summary>
		public void setContentFromXML(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.IsEmptyElement) return;
			int queue = -1;
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						if (reader.Name == "CompletionQueue")
						{
							queue = int.Parse(reader.GetAttribute("queue"));
							if (queue < queues.Length && SaveControl.checkForItemInList(itemstoload, QUEUE_ITEMS[queue]))
								queues[queue].Clear();
							else
								queue = -1;
						}
						else if (reader.Name == "TLPCompletionLine")
						{
							TLPCompletion line = new TLPCompletion();
							line.importFromXML(reader);
							if (queue >= 0) queues[queue].Add(line);
						}
						break;
					case XmlNodeType.EndElement:
						if (reader.Name == "CompletionSetup")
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
		/// Replaces the lines of each queue on the instrument with the page's lines and reads them
		/// back; the page then shows what the instrument holds.
		/// </summary>
		private void writeQueuesToHardware()
		{
			AlleTec.AlleTecExerciser exerciser = TestFather.Exerciser;
			int porthandle = TestFather.PortHandle;
			if (exerciser == null) return;
			try
			{
				for (int queue = 0; queue < queues.Length; queue++)
				{
					AlleTec.EPCIECompQueue compqueue = (AlleTec.EPCIECompQueue)queue;
					for (int n = exerciser.CompBehLineCountGet(porthandle, compqueue); n > 0; n--)
						exerciser.CompBehLineDelete(porthandle, compqueue, 0);
					ArrayList lines = queues[queue];
					for (int line = 0; line < lines.Count; line++)
					{
						TLPCompletion readback = new TLPCompletion();
						if (((TLPCompletion)lines[line]).insertLineToMemory(exerciser, porthandle, compqueue, line) != 0
							|| readback.readLineFromMemory(exerciser, porthandle, compqueue, line) != 0)
							throw new Exception();
						lines[line] = readback;
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this.ParentForm, "Unable to write Completions to Hardware!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
			this.packetviewer.FieldDisplayEvent += new PacketViewer.FieldDisplayEventHandler(this.packetviewer_FieldDisplayed);
			this.updateAnalyzerConfiguration();
			TestFather.Master_AnalyzerControl_Config.MasterAnalyzerControlConfigChange += new AnalyzerControlConfig.MasterAnalyzerControlConfigChangeHandler(MainAppMasterAnalyzerControlConfigChanged);
		}

		/// <summary>
		/// The viewer shows the lines of the selected queue, decoded by VelbeVio.
		/// </summary>
		private void updateViewer()
		{
			for (; viewerpackets > 0; viewerpackets--)
				protocolwrapper.RemovePacket(0);
			ArrayList lines = CurrentLines;
			for (int line = 0; line < lines.Count; line++)
				protocolwrapper.ImportBitStream((uint)line, ((TLPCompletion)lines[line]).exportBitStreamToProtocolWrapper(), null, null, 0, "VelbeVio", new Hashtable(2));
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
				TestFather.Master_AnalyzerControl_Config.storeAnalyzerConfigurationToMaster(AnalyzerControlConfig.AnalyzerControlTypes.COMPLETION_PACKETVIEWER, packetviewer.ColumnNames, packetviewer.HiddenFields, packetviewer.PacketColors, packetviewer.LineWrap, packetviewer.getColWidths(0));
		}

		private void MainAppMasterAnalyzerControlConfigChanged(object sender, AnalyzerControlConfig.AnalyzerControlTypes type)
		{
			if (type == AnalyzerControlConfig.AnalyzerControlTypes.COMPLETION_PACKETVIEWER)
				updateAnalyzerConfiguration();
		}

		private void updateAnalyzerConfiguration()
		{
			this.packetviewerConfigUpdating = true;
			try
			{
				object[] obj = TestFather.Master_AnalyzerControl_Config.readAnalyzerControlConfiguration(AnalyzerControlConfig.AnalyzerControlTypes.COMPLETION_PACKETVIEWER);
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
			updating = false;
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
			this.cb_queue = new System.Windows.Forms.ComboBox();
			this.lb_lines = new System.Windows.Forms.ListBox();
			this.p_line_buttons = new System.Windows.Forms.Panel();
			this.b_add_line = new System.Windows.Forms.Button();
			this.b_remove_line = new System.Windows.Forms.Button();
			this.pg_line = new System.Windows.Forms.PropertyGrid();
			this.p_viewer = new System.Windows.Forms.Panel();
			this.p_apply.SuspendLayout();
			this.p_edit.SuspendLayout();
			this.p_line_buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_apply
			// 
			this.p_apply.Controls.AddRange(new System.Windows.Forms.Control[] { this.b_apply, this.b_discard });
			this.p_apply.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.p_apply.Name = "p_apply";
			this.p_apply.Size = new System.Drawing.Size(752, 40);
			this.p_apply.TabIndex = 2;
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
			this.p_edit.Controls.AddRange(new System.Windows.Forms.Control[] { this.pg_line, this.p_line_buttons, this.lb_lines, this.cb_queue });
			this.p_edit.Dock = System.Windows.Forms.DockStyle.Left;
			this.p_edit.Name = "p_edit";
			this.p_edit.Size = new System.Drawing.Size(264, 424);
			this.p_edit.TabIndex = 0;
			// 
			// cb_queue
			// 
			this.cb_queue.Dock = System.Windows.Forms.DockStyle.Top;
			this.cb_queue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_queue.Items.AddRange(new object[] { "Completion Queue 0", "Completion Queue 1" });
			this.cb_queue.Name = "cb_queue";
			this.cb_queue.TabIndex = 0;
			this.cb_queue.SelectedIndexChanged += new System.EventHandler(this.cb_queue_SelectedIndexChanged);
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
			this.p_viewer.TabIndex = 1;
			// 
			// CompletionSetupDisplay
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.p_viewer, this.p_edit, this.p_apply });
			this.Name = "CompletionSetupDisplay";
			this.Size = new System.Drawing.Size(752, 464);
			this.p_apply.ResumeLayout(false);
			this.p_edit.ResumeLayout(false);
			this.p_line_buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region GUI_EVENTS
		private void b_apply_Click(object sender, System.EventArgs e)
		{
			writeQueuesToHardware();
			applied_content = getContentAsXML(QUEUE_ITEMS);
			ChangedStatus = false;
			updateDisplay();
		}

		private void b_discard_Click(object sender, System.EventArgs e)
		{
			XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StringReader(applied_content)));
			reader.ValidationType = ValidationType.None;
			setContentFromXML(reader, QUEUE_ITEMS);
			ChangedStatus = false;
		}

		private void cb_queue_SelectedIndexChanged(object sender, System.EventArgs e)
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
			CurrentLines.Insert(++selected_line, new TLPCompletion());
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
