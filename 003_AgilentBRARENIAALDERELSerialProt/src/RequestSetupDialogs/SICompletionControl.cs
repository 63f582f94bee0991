/*
 * Keeps a rolling history of completions read back after single packet requests and shows them in
 * a packet viewer. Each entry is kept twice, as a TLPRequest in lines and as a packet in
 * protocolwrapper at the same index. Every add and remove changes both under the lines lock, so
 * they stay aligned. Column layout is shared through the master analyzer config: local width
 * changes are stored there, and master changes are applied back here. A guard flag stops the
 * control from storing widths back while it is applying them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Agilent.BRARENIA.ALDEREL.Components;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;
using AlleTec;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.RequestSetupDialogs
{
    public class SICompletionControl : System.Windows.Forms.UserControl
    {
        #region Member_Variables
        private PacketViewer packetviewer = null;
        private ProtocolWrapper protocolwrapper = null;

        /// <summary>
        /// Holds the completion requests, oldest at index 0. Index i matches packet i in
        /// protocolwrapper and in the viewer, and the lock on this list guards both.
        /// </summary>
        private ArrayList lines = new ArrayList(64);

        /// <summary>
        /// True while updateAnalyzerConfiguration is applying master settings. While it is set,
        /// width-change events from the viewer are not stored back to the master.
        /// </summary>
        private bool packetviewerConfigUpdating = false;

        // Designer variables
        private RequestSetupDisplay _displayfather = null;
        private RequestSetupDisplay DisplayFather { get { return _displayfather; } set { _displayfather = value; } }
        private System.Windows.Forms.Panel p_action_background;
        private System.Windows.Forms.Button b_clear;
        private System.Windows.Forms.Panel p_completions_background;
        private System.Windows.Forms.Panel p_completions;
        private System.Windows.Forms.GroupBox gb_Properties;
        private TallalorNumericUpDown nud_hold_completions;
        private System.Windows.Forms.Label l_hold_completions;
        private System.Windows.Forms.GroupBox gb_received_completions;
        private System.Windows.Forms.Panel p_border_packetviewer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public SICompletionControl(RequestSetupDisplay rsdisplay)
        {
            // The parent must be set before InitializeComponent's follow-up calls, because
            // setIconsAndToolTipTexts reads its MenuImageList.
            _displayfather = rsdisplay;

            InitializeComponent();

            setIconsAndToolTipTexts();
            // This must run after InitializeComponent, because the viewer is added into
            // p_border_packetviewer.
            initown();

            // The control subscribes to master config changes for the rest of its life, and
            // Dispose does not unsubscribe.
            DisplayFather.TestFather.Master_AnalyzerControl_Config.MasterAnalyzerControlConfigChange += new AnalyzerControlConfig.MasterAnalyzerControlConfigChangeHandler(MainAppMasterAnalyzerControlConfigChanged);
        }

        internal string Title { get { return "Received Completions"; } }

        #region Packet_Viewer_Functions
        private void packetviewer_FieldDisplayed(object sender, PacketViewer.FieldDisplayEventArgs e)
        {
            if (sender == this.packetviewer)
            {
                lock (lines)
                {
                    // The viewer may ask about indices that are no longer in the list, for example
                    // after a clear. Such requests are ignored so the field keeps its original
                    // value.
                    if (e.PacketIdx < lines.Count && e.PacketIdx >= 0)
                    {
                        e.FieldValue = ((Data.Request)lines[(int)e.PacketIdx]).getFieldValue(e.FieldName, e.FieldValue);
                        // For a request that carries data, the Length field gets a note that the
                        // reply may come back as several completions.
                        if (e.FieldName.CompareTo("Length") == 0 && ((TLPRequest)lines[(int)e.PacketIdx]).isDataToSend())
                            e.FieldValue += "  (might be split into multiple completions)";
                        e.FieldError = ((Data.Request)lines[(int)e.PacketIdx]).getNewErrorString(e.FieldName, e.FieldError);
                    }
                }
            }
        }

        private void analyzerControlEventFired(object sender, AnalyzerControlEventArgs e)
        {
            // Only column-width changes from this control's own viewer are stored. The whole
            // REQUEST_PACKETVIEWER layout (names, hidden fields, colours, wrap, widths) is written
            // to the master.
            if (sender == this.packetviewer && e.Type == AnalyzerControlEventArgs.AnalyzerControlEventType.P_COLWIDTHCHANGE && !this.packetviewerConfigUpdating)
                DisplayFather.TestFather.Master_AnalyzerControl_Config.storeAnalyzerConfigurationToMaster(AnalyzerControlConfig.AnalyzerControlTypes.REQUEST_PACKETVIEWER, ((PacketViewer)sender).ColumnNames, ((PacketViewer)sender).HiddenFields, ((PacketViewer)sender).PacketColors, ((PacketViewer)sender).LineWrap, ((PacketViewer)sender).getColWidths(0));
        }
        #endregion

        #region Analyzer_Control_Config
        private void MainAppMasterAnalyzerControlConfigChanged(object sender, AnalyzerControlConfig.AnalyzerControlTypes type)
        {
            if (type == AnalyzerControlConfig.AnalyzerControlTypes.REQUEST_PACKETVIEWER)
                updateAnalyzerConfiguration();
        }

        /// <summary>
        /// Expects the master array in the order names, hidden fields, colours, line wrap, widths.
        /// Any failure while casting or applying is swallowed, so the viewer keeps whatever
        /// settings were already applied.
        /// </summary>
        public void updateAnalyzerConfiguration()
        {
            this.packetviewerConfigUpdating = true;
            try
            {
                object[] obj = DisplayFather.TestFather.Master_AnalyzerControl_Config.readAnalyzerControlConfiguration(AnalyzerControlConfig.AnalyzerControlTypes.REQUEST_PACKETVIEWER);
                this.packetviewer.ColumnNames = (string[])obj[0];
                this.packetviewer.HiddenFields = (string[])obj[1];
                this.packetviewer.PacketColors = (PacketViewer.PacketColorType[])obj[2];
                this.packetviewer.LineWrap = (bool)obj[3];
                this.packetviewer.setColWidths(0, (Hashtable)obj[4]);
            }
            catch (Exception)
            {
            }
            // The flag is cleared even after an exception, because the catch above is empty.
            this.packetviewerConfigUpdating = false;
        }
        #endregion

        #region PacketViewer_Operations
        private void setIconsAndToolTipTexts()
        {
            b_clear.ImageList = DisplayFather.MenuImageList;
            b_clear.ImageIndex = 21;
            this.toolTip1.SetToolTip(this.b_clear, "Remove Single Packet Completions");
        }

        private void initown()
        {
            this.packetviewer = new PacketViewer(PacketViewerMode.REQUEST);
            this.packetviewer.Dock = DockStyle.Fill;
            this.p_border_packetviewer.Controls.Add(this.packetviewer);
            protocolwrapper = new ProtocolWrapper();
            this.packetviewer.SetWrapper(this.protocolwrapper);
            this.packetviewer.AnalyzerControlEvent += new AnalyzerControlEventHandler(this.analyzerControlEventFired);
            this.packetviewer.FieldDisplayEvent += new PacketViewer.FieldDisplayEventHandler(this.packetviewer_FieldDisplayed);
            this.updateAnalyzerConfiguration();
        }

        /// <summary>
        /// Removes index 0 from both stores until the list is empty, which keeps lines and the
        /// packets aligned the whole time.
        /// </summary>
        internal void clearAllCompletions()
        {
            lock (lines)
            {
                while (lines.Count > 0)
                {
                    lines.RemoveAt(0);
                    protocolwrapper.RemovePacket(0);
                }
            }
        }

        /// <summary>
        /// Drops the oldest entries until at most count remain. A count of 0 or less empties the
        /// list.
        /// </summary>
        private void checkforcompletionscount(int count)
        {
            lock (lines)
            {
                while (lines.Count > count)
                {
                    lines.RemoveAt(0);
                    protocolwrapper.RemovePacket(0);
                }
            }
        }

        /// <summary>
        /// Reads the completion for the last single packet request into a new TLPRequest and shows
        /// it as the newest entry. If there is no last request, nothing happens and no error is
        /// shown. A nonzero return code from the read, or any exception, only shows an error box.
        /// </summary>
        public void readSendImmediateCompletion()
        {
            try
            {
                TLPRequest sir = DisplayFather.SI_Channel.LastSIRequest;
                if (sir == null) return;

                DisplayFather.SI_Channel.sendImmediatePendingChanged(true);		// enable poll button (as a "Get Completion")
                // Room is made for the new entry first. With 16 to hold and 16 stored, 15 remain
                // and the read brings the total back to 16. With a hold value of 1 (the minimum),
                // everything is cleared. This trim happens before the read, so the old entries are
                // gone even if the read fails.
                checkforcompletionscount((int)nud_hold_completions.Value - 1);	// forget older data

                TLPRequest sicr = new TLPRequest(true, true);
                // The length is SI_LEN times 4. An SI_LEN of 3 gives 12.
                int agterr = sicr.readLineFromSICompletionMemory(DisplayFather.TestFather.Exerciser, DisplayFather.TestFather.PortHandle, true, (EPCIESiValResource)(int)sir.SI_RESOURCE, (int)sir.SI_INTADDR, (int)sir.SI_LEN * 4);
                if (agterr != 0) throw (new Exception());

                lock (lines)
                {					// memory read back:
                    lines.Add(sicr);
                    Hashtable _addt = new Hashtable(2);
                    // The new entry's index is lines.Count - 1. The same index is used for the
                    // wrapper packet and for opening it in the viewer, which depends on the two
                    // stores staying aligned.
                    protocolwrapper.ImportBitStream((uint)(lines.Count - 1), sicr.exportBitStreamToProtocolWrapper(), null, null, 0, "PCI Express", _addt);
                    packetviewer.SendEvent(this, new AnalyzerControlEventArgs(AnalyzerControlEventArgs.AnalyzerControlEventType.OPENPACKETS, new long[] { protocolwrapper.GetPacketNr((uint)(lines.Count - 1)) }));
                    packetviewer.OpenPackets(new long[] { lines.Count - 1 });
                }
            }
            catch (Exception) { MessageBox.Show(this.ParentForm, "Unable to read Single Packet Completion!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_action_background = new System.Windows.Forms.Panel();
            this.b_clear = new System.Windows.Forms.Button();
            this.p_completions_background = new System.Windows.Forms.Panel();
            this.p_completions = new System.Windows.Forms.Panel();
            this.gb_Properties = new System.Windows.Forms.GroupBox();
            this.nud_hold_completions = new Agilent.BRARENIA.ALDEREL.Components.TallalorNumericUpDown();
            this.l_hold_completions = new System.Windows.Forms.Label();
            this.gb_received_completions = new System.Windows.Forms.GroupBox();
            this.p_border_packetviewer = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.p_action_background.SuspendLayout();
            this.p_completions_background.SuspendLayout();
            this.p_completions.SuspendLayout();
            this.gb_Properties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_hold_completions)).BeginInit();
            this.gb_received_completions.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_action_background
            // 
            this.p_action_background.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.b_clear});
            this.p_action_background.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_action_background.Name = "p_action_background";
            this.p_action_background.Size = new System.Drawing.Size(48, 464);
            this.p_action_background.TabIndex = 6;
            // 
            // b_clear
            // 
            this.b_clear.Location = new System.Drawing.Point(8, 8);
            this.b_clear.Name = "b_clear";
            this.b_clear.Size = new System.Drawing.Size(32, 32);
            this.b_clear.TabIndex = 13;
            this.b_clear.Click += new System.EventHandler(this.b_clear_Click);
            // 
            // p_completions_background
            // 
            this.p_completions_background.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.p_completions_background.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                  this.p_completions,
                                                                                                  this.gb_Properties});
            this.p_completions_background.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_completions_background.Location = new System.Drawing.Point(48, 0);
            this.p_completions_background.Name = "p_completions_background";
            this.p_completions_background.Size = new System.Drawing.Size(704, 464);
            this.p_completions_background.TabIndex = 7;
            // 
            // p_completions
            // 
            this.p_completions.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.gb_received_completions});
            this.p_completions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_completions.Name = "p_completions";
            this.p_completions.Size = new System.Drawing.Size(700, 412);
            this.p_completions.TabIndex = 8;
            // 
            // gb_Properties
            // 
            this.gb_Properties.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.l_hold_completions,
                                                                                        this.nud_hold_completions});
            this.gb_Properties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gb_Properties.Location = new System.Drawing.Point(0, 412);
            this.gb_Properties.Name = "gb_Properties";
            this.gb_Properties.Size = new System.Drawing.Size(700, 48);
            this.gb_Properties.TabIndex = 7;
            this.gb_Properties.TabStop = false;
            this.gb_Properties.Text = "Properties";
            // 
            // nud_hold_completions
            // 
            this.nud_hold_completions.Location = new System.Drawing.Point(128, 21);
            this.nud_hold_completions.Maximum = new System.Decimal(new int[] {
                                                                                 128,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.nud_hold_completions.Minimum = new System.Decimal(new int[] {
                                                                                 1,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.nud_hold_completions.Name = "nud_hold_completions";
            this.nud_hold_completions.Size = new System.Drawing.Size(80, 20);
            this.nud_hold_completions.TabIndex = 0;
            this.nud_hold_completions.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_hold_completions.Value = new System.Decimal(new int[] {
                                                                               16,
                                                                               0,
                                                                               0,
                                                                               0});
            // 
            // l_hold_completions
            // 
            this.l_hold_completions.Location = new System.Drawing.Point(8, 24);
            this.l_hold_completions.Name = "l_hold_completions";
            this.l_hold_completions.Size = new System.Drawing.Size(112, 16);
            this.l_hold_completions.TabIndex = 1;
            this.l_hold_completions.Text = "Completions To Hold";
            // 
            // gb_received_completions
            // 
            this.gb_received_completions.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                  this.p_border_packetviewer});
            this.gb_received_completions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_received_completions.Name = "gb_received_completions";
            this.gb_received_completions.Size = new System.Drawing.Size(700, 412);
            this.gb_received_completions.TabIndex = 0;
            this.gb_received_completions.TabStop = false;
            this.gb_received_completions.Text = "Received Completions";
            // 
            // p_border_packetviewer
            // 
            this.p_border_packetviewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_border_packetviewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_border_packetviewer.Location = new System.Drawing.Point(3, 16);
            this.p_border_packetviewer.Name = "p_border_packetviewer";
            this.p_border_packetviewer.Size = new System.Drawing.Size(694, 393);
            this.p_border_packetviewer.TabIndex = 0;
            // 
            // SICompletionControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.p_completions_background,
                                                                          this.p_action_background});
            this.Name = "SICompletionControl";
            this.Size = new System.Drawing.Size(752, 464);
            this.p_action_background.ResumeLayout(false);
            this.p_completions_background.ResumeLayout(false);
            this.p_completions.ResumeLayout(false);
            this.gb_Properties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nud_hold_completions)).EndInit();
            this.gb_received_completions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region GUI_EVENTS
        /// <summary>
        /// Internal, so other code can trigger the same clear as the button.
        /// </summary>
        internal void b_clear_Click(object sender, System.EventArgs e)
        {
            clearAllCompletions();
        }
        #endregion
    }
}
