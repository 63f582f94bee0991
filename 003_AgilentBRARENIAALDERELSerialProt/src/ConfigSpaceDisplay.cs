using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The config space page: the ConfigSpaceMaster lists the header and the capabilities found
	/// in the config space, one button each; a button shows that capability's editor, Back
	/// returns to the list. Online the config space is read from the exerciser and edits are
	/// written to it; the exerciser's ConfigSpaceChanged events keep the page up to date.
	/// </summary>
	public class ConfigSpaceDisplay : SectionTestPage
	{
		private System.Windows.Forms.Panel p_top;
		private System.Windows.Forms.Button b_back;
		private System.Windows.Forms.Label l_capname;
		private System.Windows.Forms.Panel p_content;
		private ConfigSpaceMaster configspacemaster;

		private AlleTec.IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler configSpaceChangedHandler;
		// the section's data and mask while it is read from a setup file
		private string readdata = "";
		private string readmask = "";

		public static string PAGE_NAME = "Config Space";

		public ConfigSpaceDisplay(ExerciserTest testfather)
			: base(testfather, PAGE_NAME, ExerciserTest.TEST_PAGE.TEST_PAGE_CONFIGSPACE, "ConfigSpace", SaveControl.SAVEITEMS.CONFIGSPACE_SETUP)
		{
			InitializeComponent();

			this.configSpaceChangedHandler = new AlleTec.IAlleTecExerciserEvents_ConfigSpaceChangedEventHandler(this.configspacemaster.configSpaceUpdate);
			testfather.modeStatusChanged += new ExerciserTest.modeStatusChangedHandler(this.testFatherModeChangedHandler);

			// the built-in default config space until one is read or loaded
			this.configspacemaster.analyseConfigSpace();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.p_top = new System.Windows.Forms.Panel();
			this.b_back = new System.Windows.Forms.Button();
			this.l_capname = new System.Windows.Forms.Label();
			this.p_content = new System.Windows.Forms.Panel();
			this.configspacemaster = new ConfigSpaceMaster(this);
			this.p_top.SuspendLayout();
			this.p_content.SuspendLayout();
			this.SuspendLayout();
			// 
			// p_top
			// 
			this.p_top.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.b_back,
				this.l_capname});
			this.p_top.Dock = System.Windows.Forms.DockStyle.Top;
			this.p_top.Name = "p_top";
			this.p_top.Size = new System.Drawing.Size(616, 32);
			this.p_top.TabIndex = 0;
			// 
			// b_back
			// 
			this.b_back.Location = new System.Drawing.Point(4, 4);
			this.b_back.Name = "b_back";
			this.b_back.Size = new System.Drawing.Size(96, 24);
			this.b_back.TabIndex = 0;
			this.b_back.Text = "<< Back";
			this.b_back.Visible = false;
			this.b_back.Click += new System.EventHandler(this.b_back_Click);
			// 
			// l_capname
			// 
			this.l_capname.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.l_capname.Location = new System.Drawing.Point(108, 8);
			this.l_capname.Name = "l_capname";
			this.l_capname.Size = new System.Drawing.Size(500, 20);
			this.l_capname.TabIndex = 1;
			this.l_capname.Text = "Capabilities";
			// 
			// p_content
			// 
			this.p_content.Controls.Add(this.configspacemaster);
			this.p_content.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_content.Name = "p_content";
			this.p_content.TabIndex = 1;
			// 
			// configspacemaster
			// 
			this.configspacemaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.configspacemaster.Name = "configspacemaster";
			this.configspacemaster.TabIndex = 0;
			this.configspacemaster.CapDisplay += new ConfigSpaceMaster.CapDisplayHandler(this.configspacemaster_CapDisplay);
			this.configspacemaster.configSpaceStructureChanged += new System.EventHandler(this.configspacemaster_configSpaceStructureChanged);
			// 
			// ConfigSpaceDisplay
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.p_content,
				this.p_top});
			this.Name = "ConfigSpaceDisplay";
			this.Size = new System.Drawing.Size(616, 472);
			this.p_top.ResumeLayout(false);
			this.p_content.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Capability view
		private void configspacemaster_CapDisplay(ConfigSpaceCapability cap)
		{
			this.p_content.Controls.Clear();
			cap.Dock = DockStyle.Fill;
			cap.updateDisplay();
			this.p_content.Controls.Add(cap);
			this.l_capname.Text = cap.Cap_Name + " (offset 0x" + Convert.ToString(cap.Cap_Base_Address, 16) + ")";
			this.b_back.Visible = true;
		}

		private void showCapabilityList()
		{
			this.p_content.Controls.Clear();
			this.p_content.Controls.Add(this.configspacemaster);
			this.l_capname.Text = "Capabilities";
			this.b_back.Visible = false;
		}

		private void b_back_Click(object sender, System.EventArgs e)
		{
			this.showCapabilityList();
		}

		/// <summary>
		/// a shown capability is replaced by a new list, so the list is shown again
		/// </summary>
		private void configspacemaster_configSpaceStructureChanged(object sender, System.EventArgs e)
		{
			if (!this.p_content.Contains(this.configspacemaster))
			{
				this.showCapabilityList();
			}
		}
		#endregion

		#region Exerciser
		/// <summary>
		/// Going online reads the exerciser's config space and follows its changes.
		/// </summary>
		private void testFatherModeChangedHandler(ExerciserTest sender, ExerciserTest.TEST_MODES mode)
		{
			try
			{
				if (mode == ExerciserTest.TEST_MODES.TEST_MODE_ONLINE)
				{
					this.configspacemaster.readConfigSpaceFromHardware();
					this.configspacemaster.analyseConfigSpace();
					this.TestFather.Exerciser.ConfigSpaceChanged += this.configSpaceChangedHandler;
				}
				else
				{
					this.configspacemaster.updateDisplay();
				}
			}
			catch (Exception)
			{
			}
		}

		public override void unregisterCallbacksFromExerciser()
		{
			try
			{
				this.TestFather.Exerciser.ConfigSpaceChanged -= this.configSpaceChangedHandler;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// MASTER_ENABLE_BIT answers {int}: the bus master enable bit of the header's command
		/// register, 0 when no header was found.
		/// </summary>
		public override object[] getFriendInformation(object[] request)
		{
			object[] result = null;
			if (this.configspacemaster.Capabilities != null)
			{
				result = this.configspacemaster.getFriendInformation(request);
			}
			if ((result == null) && ((ConfigSpaceMaster.SUPPORTED_FRIEND_INFORMATION)request[0] == ConfigSpaceMaster.SUPPORTED_FRIEND_INFORMATION.MASTER_ENABLE_BIT))
			{
				result = new object[] { 0 };
			}
			return result;
		}
		#endregion

		#region TestPage
		/// <summary>
		/// Edits are written as they are made, nothing waits for an apply.
		/// </summary>
		public override void InvalidateContent()
		{
			this.configspacemaster.updateDisplay();
		}
		#endregion

		#region Setup file
		/// <summary>
		/// Values and masks of the config space, each in the form getConfigSpaceFromString reads.
		/// </summary>
		protected override string getSectionContent(SaveControl.SAVEITEMS[] itemstosave)
		{
			return "\n<data>" + getStringFromConfigSpace(this.configspacemaster.ConfigSpace) + "</data>\n"
				+ "<mask>" + getStringFromConfigSpace(this.configspacemaster.ConfigSpaceMask) + "</mask>\n";
		}

		protected override void readElement(System.Xml.XmlValidatingReader reader, SaveControl.SAVEITEMS[] itemstoload)
		{
			if (reader.Name == "data")
				this.readdata = reader.ReadElementString();
			else if (reader.Name == "mask")
				this.readmask = reader.ReadElementString();
		}

		/// <summary>
		/// The loaded config space is analysed and, online, written to the exerciser.
		/// </summary>
		protected override void sectionRead(SaveControl.SAVEITEMS[] itemstoload)
		{
			if (SaveControl.checkForItemInList(itemstoload, SaveControl.SAVEITEMS.CONFIGSPACE_SETUP))
			{
				this.configspacemaster.ConfigSpace = getConfigSpaceFromString(this.readdata);
				this.configspacemaster.ConfigSpaceMask = getConfigSpaceFromString(this.readmask);
				this.configspacemaster.analyseConfigSpace();
				if (this.TestFather.Exerciser != null)
				{
					this.configspacemaster.writeConfigSpaceToHardware();
				}
			}
			this.readdata = "";
			this.readmask = "";
		}

		/// <summary>
		/// Reads lines "0xOOOO:0xVVVVVVVV" (byte offset and dword value, hex); dwords not named
		/// are 0. Always gives the whole config space.
		/// </summary>
		public static uint[] getConfigSpaceFromString(string s)
		{
			uint[] configspace = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
			foreach (string line in s.Split('\n'))
			{
				int colon = line.IndexOf(':');
				if (colon < 0)
				{
					continue;
				}
				uint offset = Convert.ToUInt32(line.Substring(0, colon).Trim(), 16);
				configspace[offset / 4] = Convert.ToUInt32(line.Substring(colon + 1).Trim(), 16);
			}
			return configspace;
		}

		/// <summary>
		/// the form getConfigSpaceFromString reads, with the dwords that are not 0
		/// </summary>
		private static string getStringFromConfigSpace(uint[] configspace)
		{
			StringBuilder s = new StringBuilder(20 * configspace.Length);
			for (int i = 0; i < configspace.Length; i++)
			{
				if (configspace[i] != 0)
				{
					s.Append("0x" + (i * 4).ToString("x4") + ":0x" + configspace[i].ToString("x8") + "\n");
				}
			}
			return s.ToString();
		}
		#endregion
	}
}
