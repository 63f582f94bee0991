// Stands in for the analyzer host's PacketViewer control: it lists the packets of a ProtocolWrapper,
// one row each, one column per shown field, each cell the field as the packet's decoder gives it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL
{
	public class PacketViewer : System.Windows.Forms.UserControl
	{
		#region Nested types

		public class PacketColorType
		{
		}

		/// <summary>
		/// One cell about to be shown; a handler may change its value and error.
		/// </summary>
		public class FieldDisplayEventArgs : EventArgs
		{
			private long packetIdx;
			private string fieldName;
			private string fieldValue;
			private string fieldError;

			public FieldDisplayEventArgs(long packetIdx, string fieldName, string fieldValue, string fieldError)
			{
				this.packetIdx = packetIdx;
				this.fieldName = fieldName;
				this.fieldValue = fieldValue;
				this.fieldError = fieldError;
			}

			public long PacketIdx
			{
				get { return this.packetIdx; }
			}

			public string FieldName
			{
				get { return this.fieldName; }
			}

			public string FieldValue
			{
				get { return this.fieldValue; }
				set { this.fieldValue = value; }
			}

			public string FieldError
			{
				get { return this.fieldError; }
				set { this.fieldError = value; }
			}
		}

		public delegate void FieldDisplayEventHandler(object sender, FieldDisplayEventArgs e);

		#endregion

		#region Member_Variables

		public event AnalyzerControlEventHandler AnalyzerControlEvent;
		public event FieldDisplayEventHandler FieldDisplayEvent;

		private ProtocolWrapper wrapper = null;
		private string[] columnNames = new string[0];
		private string[] hiddenFields = new string[0];
		private PacketColorType[] packetColors = new PacketColorType[0];
		// Widths by column name, also of columns not shown now.
		private Hashtable colWidths = new Hashtable();
		// Set while the view is built, so that only width changes of the user are reported.
		private bool filling = false;

		private System.Windows.Forms.DataGridView dgv_packets;

		#endregion

		/// <summary>
		/// The mode names the kind of packets; both kinds are listed alike.
		/// </summary>
		public PacketViewer(PacketViewerMode mode)
		{
			InitializeComponent();
		}

		#region Properties

		public string[] ColumnNames
		{
			get { return this.columnNames; }
			set
			{
				this.columnNames = value;
				this.fill();
			}
		}

		public string[] HiddenFields
		{
			get { return this.hiddenFields; }
			set
			{
				this.hiddenFields = value;
				this.fill();
			}
		}

		public PacketColorType[] PacketColors
		{
			get { return this.packetColors; }
			set { this.packetColors = value; }
		}

		/// <summary>
		/// Long cell values wrap onto more lines, and rows grow to hold them.
		/// </summary>
		public bool LineWrap
		{
			get { return this.dgv_packets.DefaultCellStyle.WrapMode == DataGridViewTriState.True; }
			set
			{
				this.dgv_packets.DefaultCellStyle.WrapMode = value ? DataGridViewTriState.True : DataGridViewTriState.False;
				this.dgv_packets.AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
			}
		}

		#endregion

		#region Operations

		public void SetWrapper(ProtocolWrapper wrapper)
		{
			this.wrapper = wrapper;
			this.wrapper.PacketsChanged += new EventHandler(this.wrapper_PacketsChanged);
			this.fill();
		}

		/// <summary>
		/// Sets the widths of the named columns (a width of 0 hides a column) and reports the
		/// change. The viewer has one instance.
		/// </summary>
		public void setColWidths(int instance, Hashtable widths)
		{
			foreach (string name in widths.Keys)
				this.colWidths[name] = widths[name];
			this.filling = true;
			foreach (DataGridViewColumn column in this.dgv_packets.Columns)
				this.applyColWidth(column);
			this.filling = false;
			this.raiseColWidthChanged(instance);
		}

		public Hashtable getColWidths(int instance)
		{
			return (Hashtable)this.colWidths.Clone();
		}

		/// <summary>
		/// Selects the rows of the packets at these indices.
		/// </summary>
		public void OpenPackets(long[] indices)
		{
			this.dgv_packets.ClearSelection();
			foreach (long index in indices)
				this.dgv_packets.Rows[(int)index].Selected = true;
		}

		/// <summary>
		/// Handles an event sent to the viewer: OPENPACKETS selects the packets of these numbers.
		/// </summary>
		public void SendEvent(object sender, AnalyzerControlEventArgs e)
		{
			if (e.Type != AnalyzerControlEventArgs.AnalyzerControlEventType.OPENPACKETS)
				return;
			ArrayList indices = new ArrayList();
			for (int i = 0; i < this.wrapper.PacketCount; i++)
				if (Array.IndexOf(e.Arguments, this.wrapper.GetPacketNr((uint)i)) >= 0)
					indices.Add((long)i);
			this.OpenPackets((long[])indices.ToArray(typeof(long)));
		}

		#endregion

		#region Settings

		/// <summary>
		/// The settings as text, one value per key: column names, hidden fields, line wrap and
		/// column widths ("name=width" entries).
		/// </summary>
		public Hashtable GetSettings()
		{
			Hashtable settings = new Hashtable();
			settings["ColumnNames"] = string.Join(";", this.columnNames);
			settings["HiddenFields"] = (this.hiddenFields == null) ? "" : string.Join(";", this.hiddenFields);
			settings["LineWrap"] = this.LineWrap.ToString();
			ArrayList widths = new ArrayList();
			foreach (string name in this.colWidths.Keys)
				widths.Add(name + "=" + this.colWidths[name]);
			settings["ColumnWidths"] = string.Join(";", (string[])widths.ToArray(typeof(string)));
			return settings;
		}

		/// <summary>
		/// Takes the settings GetSettings gave; a setting that is not there is left as it is.
		/// </summary>
		public void SetSettings(Hashtable settings)
		{
			if (settings.ContainsKey("ColumnNames"))
				this.ColumnNames = splitSetting(settings["ColumnNames"]);
			if (settings.ContainsKey("HiddenFields"))
				this.HiddenFields = splitSetting(settings["HiddenFields"]);
			if (settings.ContainsKey("LineWrap"))
				this.LineWrap = bool.Parse(settings["LineWrap"].ToString());
			if (settings.ContainsKey("ColumnWidths"))
			{
				Hashtable widths = new Hashtable();
				foreach (string entry in splitSetting(settings["ColumnWidths"]))
				{
					int split = entry.LastIndexOf('=');
					widths[entry.Substring(0, split)] = int.Parse(entry.Substring(split + 1));
				}
				this.setColWidths(0, widths);
			}
		}

		private static string[] splitSetting(object setting)
		{
			string text = setting.ToString();
			return (text.Length == 0) ? new string[0] : text.Split(';');
		}

		#endregion

		#region View

		/// <summary>
		/// Builds the columns (ColumnNames less HiddenFields) and one row per packet of the wrapper.
		/// </summary>
		private void fill()
		{
			this.filling = true;
			this.dgv_packets.Rows.Clear();
			this.dgv_packets.Columns.Clear();
			foreach (string name in this.columnNames)
				if (this.hiddenFields == null || Array.IndexOf(this.hiddenFields, name) < 0)
					this.applyColWidth(this.dgv_packets.Columns[this.dgv_packets.Columns.Add(name, name)]);
			if (this.wrapper != null && this.dgv_packets.Columns.Count > 0)
				for (int i = 0; i < this.wrapper.PacketCount; i++)
					this.addRow(i);
			this.filling = false;
		}

		/// <summary>
		/// Adds the row of a packet: each cell the decoder's value and error of that field ("Line No":
		/// the packet's index in the list), as the FieldDisplayEvent handlers leave them.
		/// </summary>
		private void addRow(int index)
		{
			ProtocolInterface packet = this.wrapper.LoadPacket(index);
			DataGridViewRow row = this.dgv_packets.Rows[this.dgv_packets.Rows.Add()];
			foreach (DataGridViewCell cell in row.Cells)
			{
				string name = cell.OwningColumn.Name;
				FieldDisplayEventArgs e = new FieldDisplayEventArgs(index, name,
					(name == "Line No") ? index.ToString() : (packet == null) ? "" : packet.GetField(name, 0),
					(packet == null) ? "" : packet.GetError(0, name));
				if (this.FieldDisplayEvent != null)
					this.FieldDisplayEvent(this, e);
				cell.Value = e.FieldValue;
				cell.ToolTipText = e.FieldError;
				if (e.FieldError != null && e.FieldError.Length > 0)
					cell.Style.ForeColor = Color.Red;
			}
		}

		private void applyColWidth(DataGridViewColumn column)
		{
			if (!this.colWidths.ContainsKey(column.Name))
				return;
			int width = (int)this.colWidths[column.Name];
			column.Visible = (width > 0);
			if (width > 0)
				column.Width = width;
		}

		private void raiseColWidthChanged(int instance)
		{
			if (this.AnalyzerControlEvent != null)
				this.AnalyzerControlEvent(this, new AnalyzerControlEventArgs(AnalyzerControlEventArgs.AnalyzerControlEventType.COLWIDTH_CHANGED, new long[] { instance }));
		}

		private void wrapper_PacketsChanged(object sender, EventArgs e)
		{
			this.fill();
		}

		private void dgv_packets_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (this.filling)
				return;
			this.colWidths[e.Column.Name] = e.Column.Width;
			this.raiseColWidthChanged(0);
		}

		#endregion

		#region Designer
		private void InitializeComponent()
		{
			this.dgv_packets = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dgv_packets)).BeginInit();
			this.SuspendLayout();
			// 
			// dgv_packets
			// 
			this.dgv_packets.AllowUserToAddRows = false;
			this.dgv_packets.AllowUserToDeleteRows = false;
			this.dgv_packets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv_packets.Name = "dgv_packets";
			this.dgv_packets.ReadOnly = true;
			this.dgv_packets.RowHeadersVisible = false;
			this.dgv_packets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_packets.TabIndex = 0;
			this.dgv_packets.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgv_packets_ColumnWidthChanged);
			// 
			// PacketViewer
			// 
			this.Controls.Add(this.dgv_packets);
			this.Name = "PacketViewer";
			this.Size = new System.Drawing.Size(400, 200);
			((System.ComponentModel.ISupportInitialize)(this.dgv_packets)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
