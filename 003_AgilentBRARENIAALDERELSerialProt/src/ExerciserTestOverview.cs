/*
 * Builds a session's start view: the session name, an editable description and one button for each
 * entry of PAGES, created once in the constructor. Each button carries its page in Tag;
 * updateDisplay hides the buttons of pages the session does not enable, and it runs at
 * construction and whenever the control becomes visible. A click first takes the description over
 * with applyChanges, then sets the current page and hides the overview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	/// <summary>
	/// The session's start view: its name, its description (edited here, taken over by
	/// applyChanges) and one button per page that the session allows. A button makes its page
	/// the current one and hides the overview.
	/// </summary>
	public class ExerciserTestOverview : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label l_testname;
		private System.Windows.Forms.Label l_description;
		private System.Windows.Forms.TextBox tb_description;
		private System.Windows.Forms.Label l_pages;
		private System.Windows.Forms.FlowLayoutPanel p_pages;

		private ExerciserTest testfather;

		/// <summary>
		/// The buttons stack top-down in p_pages in this order; a page not listed here gets no
		/// button.
		/// </summary>
		private static readonly ExerciserTest.TEST_PAGE[] PAGES = {
			ExerciserTest.TEST_PAGE.TEST_PAGE_GENERAL,
			ExerciserTest.TEST_PAGE.TEST_PAGE_DECODER,
			ExerciserTest.TEST_PAGE.TEST_PAGE_CONFIGSPACE,
			ExerciserTest.TEST_PAGE.TEST_PAGE_VC_MAPPING,
			ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY,
			ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE,
			ExerciserTest.TEST_PAGE.TEST_PAGE_COMPLETIONS,
			ExerciserTest.TEST_PAGE.TEST_PAGE_MEMORY,
			ExerciserTest.TEST_PAGE.TEST_PAGE_ERROR
		};

		public ExerciserTestOverview(ExerciserTest testfather)
		{
			InitializeComponent();

			this.testfather = testfather;
			foreach (ExerciserTest.TEST_PAGE page in PAGES)
			{
				Button b = new Button();
				b.Name = "b_" + page;
				b.Size = new Size(200, 30);
				// updateDisplay and b_page_Click cast Tag back to TEST_PAGE, so every control in
				// p_pages needs a page as its Tag.
				b.Tag = page;
				b.Text = getPageName(page);
				b.Click += new EventHandler(this.b_page_Click);
				this.p_pages.Controls.Add(b);
			}
			this.updateDisplay();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.l_testname = new System.Windows.Forms.Label();
			this.l_description = new System.Windows.Forms.Label();
			this.tb_description = new System.Windows.Forms.TextBox();
			this.l_pages = new System.Windows.Forms.Label();
			this.p_pages = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// l_testname
			// 
			this.l_testname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.l_testname.Location = new System.Drawing.Point(16, 16);
			this.l_testname.Name = "l_testname";
			this.l_testname.Size = new System.Drawing.Size(600, 24);
			this.l_testname.TabIndex = 0;
			// 
			// l_description
			// 
			this.l_description.Location = new System.Drawing.Point(16, 48);
			this.l_description.Name = "l_description";
			this.l_description.Size = new System.Drawing.Size(200, 16);
			this.l_description.TabIndex = 1;
			this.l_description.Text = "Description:";
			// 
			// tb_description
			// 
			this.tb_description.Location = new System.Drawing.Point(16, 66);
			this.tb_description.Multiline = true;
			this.tb_description.Name = "tb_description";
			this.tb_description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tb_description.Size = new System.Drawing.Size(600, 64);
			this.tb_description.TabIndex = 2;
			// 
			// l_pages
			// 
			this.l_pages.Location = new System.Drawing.Point(16, 142);
			this.l_pages.Name = "l_pages";
			this.l_pages.Size = new System.Drawing.Size(200, 16);
			this.l_pages.TabIndex = 3;
			this.l_pages.Text = "Pages:";
			// 
			// p_pages
			// 
			this.p_pages.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.p_pages.Location = new System.Drawing.Point(16, 160);
			this.p_pages.Name = "p_pages";
			this.p_pages.Size = new System.Drawing.Size(220, 330);
			this.p_pages.TabIndex = 4;
			// 
			// ExerciserTestOverview
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.l_testname);
			this.Controls.Add(this.l_description);
			this.Controls.Add(this.tb_description);
			this.Controls.Add(this.l_pages);
			this.Controls.Add(this.p_pages);
			this.Name = "ExerciserTestOverview";
			this.Size = new System.Drawing.Size(640, 500);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Any page not matched, TEST_PAGE_GENERAL among them, takes the default branch and shows
		/// GeneralDisplay's name.
		/// </summary>
		private static string getPageName(ExerciserTest.TEST_PAGE page)
		{
			switch (page)
			{
				case ExerciserTest.TEST_PAGE.TEST_PAGE_DECODER:
					return DecoderDisplay.PAGE_NAME;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_CONFIGSPACE:
					return ConfigSpaceDisplay.PAGE_NAME;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_VC_MAPPING:
					return MappingDisplay.PAGE_NAME;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY:
					return RequestSetupDisplay.PAGE_NAME_BLOCK;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_SEND_IMMEDIATE:
					return RequestSetupDisplay.PAGE_NAME_SEND_IMMEDIATE;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_COMPLETIONS:
					return CompletionSetupDisplay.PAGE_NAME;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_MEMORY:
					return MemoryDisplay.PAGE_NAME;
				case ExerciserTest.TEST_PAGE.TEST_PAGE_ERROR:
					return ErrorDisplay.PAGE_NAME;
				default:
					return GeneralDisplay.PAGE_NAME;
			}
		}

		/// <summary>
		/// Takes an edited description over into the session.
		/// </summary>
		public bool applyChanges()
		{
			// Description is assigned only when the text differs, so an unchanged text box leaves
			// it alone.
			if (this.tb_description.Text != this.testfather.Description)
			{
				this.testfather.Description = this.tb_description.Text;
			}
			return true;
		}

		public void updateDisplay()
		{
			this.l_testname.Text = this.testfather.DisplayTestName;
			// This refills the text box from the session, so an edit that applyChanges has not
			// taken over is lost here.
			this.tb_description.Text = this.testfather.Description;
			foreach (Control b in this.p_pages.Controls)
			{
				b.Visible = this.testfather.TestPageEnabled((ExerciserTest.TEST_PAGE)b.Tag);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.Visible) this.updateDisplay();
			base.OnVisibleChanged(e);
		}

		private void b_page_Click(object sender, System.EventArgs e)
		{
			// The description is applied before switching, because showing the overview again runs
			// updateDisplay, which would overwrite the edit.
			this.applyChanges();
			this.testfather.CurrentTestPage = (ExerciserTest.TEST_PAGE)((Control)sender).Tag;
			this.testfather.ShowOverview = false;
		}
	}
}
