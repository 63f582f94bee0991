using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
    partial class ENHANCEDUnknownCapabilityControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.p_back = new System.Windows.Forms.Panel();
            this.vgb_next_cap = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_cap_version = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label3 = new Label();
            this.p_back.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_back
            // 
            this.p_back.AutoScroll = true;
            this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_back.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label3,
            this.vgb_next_cap,
            this.vgb_cap_version,
            this.label2,
            this.label1,
            this.vgb_cap_id});
            this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_back.Name = "p_back";
            this.p_back.Size = new System.Drawing.Size(688, 120);
            this.p_back.TabIndex = 0;
            // 
            // vgb_next_cap
            // 
            this.vgb_next_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_next_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_next_cap.CSCapability = this;
            this.vgb_next_cap.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.vgb_next_cap.DWOffset = ((long)(0));
            this.vgb_next_cap.DWPosMask = ((long)(4293918720));
            this.vgb_next_cap.Enabled = false;
            this.vgb_next_cap.EnabledAllowed = false;
            this.vgb_next_cap.Location = new System.Drawing.Point(8, 16);
            this.vgb_next_cap.Name = "vgb_next_cap";
            this.vgb_next_cap.Size = new System.Drawing.Size(200, 40);
            this.vgb_next_cap.TabIndex = 123;
            this.vgb_next_cap.TabStop = false;
            this.vgb_next_cap.Text = "Next Capability Offset";
            // 
            // vgb_cap_version
            // 
            this.vgb_cap_version.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_version.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_version.CSCapability = this;
            this.vgb_cap_version.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEX;
            this.vgb_cap_version.DWOffset = ((long)(0));
            this.vgb_cap_version.DWPosMask = ((long)(983040));
            this.vgb_cap_version.Enabled = false;
            this.vgb_cap_version.EnabledAllowed = false;
            this.vgb_cap_version.Location = new System.Drawing.Point(208, 16);
            this.vgb_cap_version.Name = "vgb_cap_version";
            this.vgb_cap_version.Size = new System.Drawing.Size(96, 40);
            this.vgb_cap_version.TabIndex = 122;
            this.vgb_cap_version.TabStop = false;
            this.vgb_cap_version.Text = "Cap Version";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(608, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 121;
            this.label2.Text = "00h";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(608, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 120;
            this.label1.Text = "Byte Offset";
            // 
            // vgb_cap_id
            // 
            this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_id.CSCapability = this;
            this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.VALUE;
            this.vgb_cap_id.DWOffset = ((long)(0));
            this.vgb_cap_id.DWPosMask = ((long)(65535));
            this.vgb_cap_id.Enabled = false;
            this.vgb_cap_id.EnabledAllowed = false;
            this.vgb_cap_id.Location = new System.Drawing.Point(304, 16);
            this.vgb_cap_id.Name = "vgb_cap_id";
            this.vgb_cap_id.Size = new System.Drawing.Size(304, 40);
            this.vgb_cap_id.TabIndex = 119;
            this.vgb_cap_id.TabStop = false;
            this.vgb_cap_id.Text = "PCI Express Extended Capability ID";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(296, 23);
            this.label3.TabIndex = 124;
            this.label3.Text = "Attention: size for this capability unknown";
            // 
            // ENHANCEDUnknownCapabilityControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.p_back});
            this.Name = "ENHANCEDUnknownCapabilityControl";
            this.Size = new System.Drawing.Size(688, 120);
            this.p_back.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CSValueGroupBox vgb_next_cap;
        private CSValueGroupBox vgb_cap_version;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private CSValueGroupBox vgb_cap_id;
        private System.Windows.Forms.Label label3;
        private Panel p_back;
    }
}
