/*
 * Edits the instrument's request setup in one of two modes chosen at construction. In block memory
 * mode the page is a lines page over three hardware channels, and lines are written to the
 * hardware, then read back. In send-immediate mode it edits one request field by field and one
 * behaviour in the property grid. Send posts a copy of the request through SendImmediateChannel,
 * and Get Completion has SICompletionControl read the answer. Saving and loading follow the mode:
 * block mode uses the base lines format plus pattern terms, and send-immediate mode uses a single
 * SendImmediate element.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.RequestSetupDialogs;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// Request setup page. BLOCK_MEMORY: the request behaviour lines of hardware channels A, B and
	/// C. SEND_IMMEDIATE: one request with its behaviour, sent on the instrument's send-immediate
	/// channel, and the completions read back; it uses only the Apply, Cancel and grid of the lines page.
	/// </summary>
	public class RequestSetupDisplay : BehaviorLinesPage
	{
		/// <summary>
		/// Fixed at construction; it picks the page name, page id, XML section, save items and
		/// layout.
		/// </summary>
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
				// Only the port handle goes to the instrument; the request is recorded as the one
				// last sent. If SiSend throws, neither the record nor the button changes.
				display.TestFather.Exerciser.SiSend(display.TestFather.PortHandle);
				lastsirequest = request;
				sendImmediatePendingChanged(true);
			}
		}

		#region Member_Variables
		public static string PAGE_NAME_BLOCK = "Block Memory";
		public static string PAGE_NAME_SEND_IMMEDIATE = "Send Single Packet";

		/// <summary>
		/// Block mode saves and loads the three channel setups and the pattern terms.
		/// </summary>
		private static SaveControl.SAVEITEMS[] BLOCK_ITEMS = {
			SaveControl.SAVEITEMS.BLOCK_MEMORY_HWA_SETUP, SaveControl.SAVEITEMS.BLOCK_MEMORY_HWB_SETUP,
			SaveControl.SAVEITEMS.BLOCK_MEMORY_HWC_SETUP, SaveControl.SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP };

		private MODE mode;
		private SendImmediateChannel si_channel;

		// send immediate: the request and its behaviour
		private TLPRequest si_request = new TLPRequest(true, false);
		/// <summary>
		/// Default send-immediate request and behaviour; readElement replaces them when a setup
		/// holds them.
		/// </summary>
		private TLPReqBehavior si_behavior = TLPReqBehavior.createDefaultReqBehavior(true);

		private RequestSetupOverview requestsetupoverview;
		private System.Windows.Forms.Button b_send;
		private System.Windows.Forms.Button b_get_completion;
		private System.Windows.Forms.ListBox lb_fields;
		private System.Windows.Forms.NumericUpDown nud_value;
		private SICompletionControl sicompletioncontrol;
		#endregion

		public RequestSetupDisplay(ExerciserTest testfather, MODE mode)
			: base(testfather, mode == MODE.BLOCK_MEMORY ? PAGE_NAME_BLOCK : PAGE_NAME_SEND_IMMEDIATE,
				mode == MODE.BLOCK_MEMORY ? ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY : ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE,
				mode == MODE.BLOCK_MEMORY ? "BlockMemorySetup" : "SendImmediateSetup",
				mode == MODE.BLOCK_MEMORY ? BLOCK_ITEMS : new SaveControl.SAVEITEMS[] { SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP })
		{
			this.mode = mode;
			// Created before InitializeComponent, so it exists in both modes.
			this.si_channel = new SendImmediateChannel(this);

			InitializeComponent();

			// Three lines of TLPReqBehavior, one per hardware channel, shown in the master
			// behaviour viewer.
			if (mode == MODE.BLOCK_MEMORY)
				initLines(AnalyzerControlConfig.AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER, "HWChannel", "channel", "TLPReqBehavior",
					"Hardware Channel A", "Hardware Channel B", "Hardware Channel C");
			else
			{
				this.sicompletioncontrol = new SICompletionControl(this);
				this.sicompletioncontrol.Dock = DockStyle.Fill;
				// Send-immediate mode builds its own layout from the base page's edit and apply
				// panels, with the completion view filling the rest.
				this.p_edit.Controls.AddRange(new Control[] { this.pg_line, this.nud_value, this.lb_fields });
				this.p_apply.Controls.AddRange(new Control[] { this.b_send, this.b_get_completion });
				this.Controls.AddRange(new Control[] { this.sicompletioncontrol, this.p_edit, this.p_apply });
				// Each field is listed by its enum name minus the first eight characters, in
				// REQUEST_FIELDS order, since SelectedIndex indexes that array.
				foreach (AlleTec.EPCIESi prop in TLPRequest.REQUEST_FIELDS)
					this.lb_fields.Items.Add(prop.ToString().Substring(8));
				// Keeps a field selected, so the index used by showContent and nud_value is valid;
				// this needs REQUEST_FIELDS to be non-empty.
				this.lb_fields.SelectedIndex = 0;
			}
			// The overview at the top is present in both modes.
			this.Controls.Add(this.requestsetupoverview);

			contentApplied();
		}

		#region Properties
		public System.Windows.Forms.ImageList MenuImageList { get { return TestFather.MenuImageList; } }
		public SendImmediateChannel SI_Channel { get { return si_channel; } }
		#endregion

		#region Lines
		protected override object newLine()
		{
			return TLPReqBehavior.createDefaultReqBehavior(false);
		}

		protected override object readLine(XmlValidatingReader reader)
		{
			TLPReqBehavior line = new TLPReqBehavior(false);
			line.importFromXML(reader);
			return line;
		}

		protected override string lineAsXML(object line)
		{
			return ((TLPReqBehavior)line).exportAsXML();
		}

		/// <summary>
		/// The viewer decodes the lines with QuaviNix.
		/// </summary>
		protected override void showLine(ProtocolWrapper protocolwrapper, int lineno, object line)
		{
			// The line number becomes the packet index in the viewer, and SI_Behavior is passed as
			// false with each block line.
			Hashtable vars = new Hashtable(2);
			vars["SI_Behavior"] = false;
			protocolwrapper.ImportBitStream((uint)lineno, ((TLPReqBehavior)line).exportBitStreamToProtocolWrapper(), null, null, 0, "QuaviNix", vars);
		}
		#endregion

		#region TestPage
		protected override string getSectionContent(SaveControl.SAVEITEMS[] itemstosave)
		{
			// Send-immediate saves the request, then the behaviour, in one SendImmediate element
			// with slot 0, whatever itemstosave holds.
			if (mode == MODE.SEND_IMMEDIATE)
				return "\n<SendImmediate slot=\"0\">\n" + si_request.exportAsXML() + "\n" + si_behavior.exportAsXML() + "\n</SendImmediate>\n";
			string xml = base.getSectionContent(itemstosave);
			// Pattern terms are written as an empty element when requested.
			if (SaveControl.checkForItemInList(itemstosave, SaveControl.SAVEITEMS.BLOCK_MEMORY_PATTERN_TERM_SETUP))
				xml += "<PatternTerms></PatternTerms>\n";
			return xml;
		}

		/// <summary>
		/// The send-immediate request and behaviour are read only when they are among itemstoload.
		/// </summary>
		protected override void readElement(XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			// If load_si is false, as in block mode or when SEND_IMMEDIATE_SETUP isn't requested,
			// both element names go to the base reader.
			bool load_si = mode == MODE.SEND_IMMEDIATE && SaveControl.checkForItemInList(itemstoload, SaveControl.SAVEITEMS.SEND_IMMEDIATE_SETUP);
			if (reader.Name == "TLPReqBehavior" && load_si)
			{
				// A new object is made for each element read, so no field of the previous setup
				// carries over.
				si_behavior = new TLPReqBehavior(true);
				si_behavior.importFromXML(reader);
			}
			else if (reader.Name == "TLPRequest" && load_si)
			{
				si_request = new TLPRequest(true, false);
				si_request.importFromXML(reader);
			}
			else
				base.readElement(reader, itemstoload);
		}
		#endregion

		#region Hardware
		protected override void clearChannel(AlleTec.AlleTecExerciser exerciser, int porthandle, int channel)
		{
			for (int n = exerciser.ReqBehLineCountGet(porthandle, (AlleTec.EPCIEHwChannel)channel); n > 0; n--)
				exerciser.ReqBehLineDelete(porthandle, (AlleTec.EPCIEHwChannel)channel, 0);
		}

		protected override object writeLine(AlleTec.AlleTecExerciser exerciser, int porthandle, int channel, int lineno, object line)
		{
			TLPReqBehavior readback = new TLPReqBehavior(false);
			// The readback runs only after a successful insert, and a nonzero result from either
			// throws. The caller gets the line as read from hardware, not the one given.
			if (((TLPReqBehavior)line).insertLineToMemory(exerciser, porthandle, (AlleTec.EPCIEHwChannel)channel, lineno) != 0
				|| readback.readLineFromMemory(exerciser, porthandle, (AlleTec.EPCIEHwChannel)channel, lineno) != 0)
				throw new Exception();
			return readback;
		}

		protected override void writeToHardware()
		{
			// Send-immediate mode writes nothing offline, and a failed write shows a message
			// instead of throwing.
			if (mode == MODE.BLOCK_MEMORY)
				base.writeToHardware();
			else if (TestFather.Exerciser != null
				&& (si_request.writeLineToSIMemory(TestFather.Exerciser, TestFather.PortHandle) != 0
				|| si_behavior.writeLineToSIMemory(TestFather.Exerciser, TestFather.PortHandle) != 0))
				MessageBox.Show(this.ParentForm, "Unable to write Single Packet to Hardware!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		#region Display
		protected override void showContent()
		{
			if (mode == MODE.BLOCK_MEMORY)
			{
				base.showContent();
				return;
			}
			// Shows the selected field's value in hex.
			nud_value.Value = si_request[TLPRequest.REQUEST_FIELDS[lb_fields.SelectedIndex]];
			// Reassigned only when the grid shows another object, for example after a load
			// replaced si_behavior.
			if (pg_line.SelectedObject != si_behavior)
				pg_line.SelectedObject = si_behavior;
			// Send is available only with an instrument.
			b_send.Enabled = TestFather.Exerciser != null;
		}
		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.requestsetupoverview = new RequestSetupOverview();
			this.b_send = new System.Windows.Forms.Button();
			this.b_get_completion = new System.Windows.Forms.Button();
			this.lb_fields = new System.Windows.Forms.ListBox();
			this.nud_value = new System.Windows.Forms.NumericUpDown();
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
			// lb_lines
			// 
			this.lb_lines.Size = new System.Drawing.Size(264, 80);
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
			((System.ComponentModel.ISupportInitialize)(this.nud_value)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region GUI_EVENTS
		private void requestsetupoverview_SetupChanged(object sender, RequestSetupOverview.SETUP_MODES new_setup)
		{
			// The overview's choice switches the session's page, and any other setup mode is
			// ignored.
			if (new_setup == RequestSetupOverview.SETUP_MODES.SI_SETUP)
				TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE;
			else if (new_setup == RequestSetupOverview.SETUP_MODES.BLOCK_SETUP)
				TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY;
		}

		/// <summary>
		/// Sends a copy of the applied request, so that later edits don't change what its
		/// completion is read against.
		/// </summary>
		private void b_send_Click(object sender, System.EventArgs e)
		{
			// Unapplied edits that fail to apply stop the send.
			if (!applyChanges()) return;
			try
			{
				// Round trip through XML with validation off, giving a separate copy of the
				// request.
				XmlValidatingReader reader = new XmlValidatingReader(new XmlTextReader(new StringReader(si_request.exportAsXML())));
				reader.ValidationType = ValidationType.None;
				TLPRequest sent = new TLPRequest(true, false);
				sent.importFromXML(reader);
				SI_Channel.send(sent);
			}
			catch (Exception)
			{
				// Any failure, including one from SiSend, ends in this one message.
				MessageBox.Show(this.ParentForm, "Unable to send Single Packet!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void b_get_completion_Click(object sender, System.EventArgs e)
		{
			sicompletioncontrol.readSendImmediateCompletion();
		}

		private void lb_fields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes made while updating is set don't refresh the display.
			if (updating) return;
			updateDisplay();
		}

		private void nud_value_ValueChanged(object sender, System.EventArgs e)
		{
			if (updating) return;
			// The control's range is 0 to uint.MaxValue, so the cast fits; the value goes into the
			// field selected in lb_fields.
			si_request[TLPRequest.REQUEST_FIELDS[lb_fields.SelectedIndex]] = (uint)nud_value.Value;
			// Marks the setup as edited so that it must be applied and saved.
			ChangedStatus = true;
		}
		#endregion
	}
}
