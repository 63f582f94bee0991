/*
 * Shows a choice of request setup modes as large picture buttons inside a scrolling panel.
 * Clicking a button first raises SetupChanged with the matching SETUP_MODES value, then marks that
 * button red and puts the others back to the stored default text colour. Only block and single
 * packet are usable at first, because the algorithmic button is created hidden and is also
 * disabled in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.RequestSetupDialogs
{
    public class RequestSetupOverview : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ImageList imageList1;
        private Agilent.BRARENIA.ALDEREL.Components.PictureButton b_block;
        private Agilent.BRARENIA.ALDEREL.Components.PictureButton b_si;
        private System.ComponentModel.IContainer components;
        private Agilent.BRARENIA.ALDEREL.Components.PictureButton b_algor;
        /// <summary>
        /// Backing delegate for SetupChanged. It is null until a handler is added, so each click
        /// handler checks it before invoking.
        /// </summary>
        private SetupChangedHandler setupChanged;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Default text colour, used to reset the buttons that were not clicked.
        /// </summary>
        private Color def_b_f;

        public enum SETUP_MODES
        {
            ALGORITHMIC_SETUP,
            BLOCK_SETUP,
            SI_SETUP,
            /// <summary>
            /// No click handler here raises NO_SETUP.
            /// </summary>
            NO_SETUP
        }

        public delegate void SetupChangedHandler(object sender, SETUP_MODES new_setup);

        public event SetupChangedHandler SetupChanged
        {
            // The add and remove accessors lock on the instance, so subscribing from several
            // threads cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                setupChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                setupChanged -= value;
            }
        }

        public RequestSetupOverview()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // initial mode:
            b_block.Enabled = true;
            // b_algor is also invisible from InitializeComponent, so it stays unavailable until
            // other code shows and enables it.
            b_algor.Enabled = false;

            // This is read after InitializeComponent, so it holds b_block's colour as configured
            // by the designer. Every button is reset to this colour.
            def_b_f = b_block.ForeColor;
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RequestSetupOverview));
            this.b_block = new Agilent.BRARENIA.ALDEREL.Components.PictureButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.b_si = new Agilent.BRARENIA.ALDEREL.Components.PictureButton();
            this.b_algor = new Agilent.BRARENIA.ALDEREL.Components.PictureButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_block
            // 
            this.b_block.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_block.Font2 = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_block.ImageIndex = 0;
            this.b_block.ImageList = this.imageList1;
            this.b_block.Location = new System.Drawing.Point(16, 112);
            this.b_block.Name = "b_block";
            this.b_block.Size = new System.Drawing.Size(470, 80);
            this.b_block.TabIndex = 4;
            this.b_block.Text = "Block Transfer Memory";
            this.b_block.Click += new System.EventHandler(this.b_block_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(116, 74);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // b_si
            // 
            this.b_si.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_si.Font2 = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_si.ImageIndex = 1;
            this.b_si.ImageList = this.imageList1;
            this.b_si.Location = new System.Drawing.Point(16, 16);
            this.b_si.Name = "b_si";
            this.b_si.Size = new System.Drawing.Size(470, 80);
            this.b_si.TabIndex = 5;
            this.b_si.Text = "Single Packet";
            this.b_si.Click += new System.EventHandler(this.b_si_Click);
            // 
            // b_algor
            // 
            this.b_algor.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_algor.Font2 = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.b_algor.ImageIndex = 2;
            this.b_algor.ImageList = this.imageList1;
            this.b_algor.Location = new System.Drawing.Point(16, 208);
            this.b_algor.Name = "b_algor";
            this.b_algor.Size = new System.Drawing.Size(470, 80);
            this.b_algor.TabIndex = 6;
            this.b_algor.Text = "Algorithmic Data";
            this.b_algor.Visible = false;
            this.b_algor.Click += new System.EventHandler(this.b_algor_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.b_si,
                                                                                 this.b_block,
                                                                                 this.b_algor});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 472);
            this.panel1.TabIndex = 7;
            // 
            // RequestSetupOverview
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1});
            this.Name = "RequestSetupOverview";
            this.Size = new System.Drawing.Size(592, 472);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region GUI_EVENTS
        private void b_block_Click(object sender, System.EventArgs e)
        {
            // Listeners are told about the new mode before the highlight changes.
            if (setupChanged != null)
                setupChanged(this, SETUP_MODES.BLOCK_SETUP);

            // Red marks the current mode. Because the other two are reset, at most one button is
            // red at a time.
            b_block.ForeColor = Color.Red;
            b_si.ForeColor = def_b_f;
            b_algor.ForeColor = def_b_f;
        }

        private void b_si_Click(object sender, System.EventArgs e)
        {
            if (setupChanged != null)
                setupChanged(this, SETUP_MODES.SI_SETUP);

            b_block.ForeColor = def_b_f;
            b_algor.ForeColor = def_b_f;
            b_si.ForeColor = Color.Red;
        }

        private void b_algor_Click(object sender, System.EventArgs e)
        {
            if (setupChanged != null)
                setupChanged(this, SETUP_MODES.ALGORITHMIC_SETUP);

            b_block.ForeColor = def_b_f;
            b_si.ForeColor = def_b_f;
            b_algor.ForeColor = Color.Red;
        }
        #endregion
    }
}
