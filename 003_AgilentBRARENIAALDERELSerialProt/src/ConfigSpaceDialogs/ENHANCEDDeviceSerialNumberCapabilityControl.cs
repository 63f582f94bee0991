/*
 * Shows a 12-byte PCI Express capability structure as five group boxes, each bound to this control
 * through CSCapability and to a dword offset and bit mask of that structure. Outside the designer,
 * the child controls are built on the first updateDisplay call rather than in the constructor.
 * updateDisplay then refreshes every group box from its dword and mask. Row one shares dword 0
 * between the ID (bits 15:0), version (bits 19:16) and next offset (bits 31:20); rows two and
 * three take whole dwords 1 and 2.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
    public class ENHANCEDDeviceSerialNumberCapabilityControl : ConfigSpaceCapability
    {
        private Panel p_back;
        private CSValueGroupBox vgb_next_cap;
        private CSValueGroupBox vgb_cap_version;
        private Label label2;
        private Label label1;
        private CSValueGroupBox vgb_cap_id;
        private CSValueGroupBox vgb_lower;
        private CSValueGroupBox vgb_upper;
        private Label label3;
        private Label label4;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// At run time this leaves every child control null, so no field may be touched before
        /// updateDisplay has run once.
        /// </summary>
        public ENHANCEDDeviceSerialNumberCapabilityControl(ConfigSpaceMaster master)
            : base(master)
        {
            if (DesignMode)
            {
                //----------------------------------------------------
                // Call the parent generated InitializeComponent only
                //   when the control is rendered in the designer
                //----------------------------------------------------
                InitializeComponent(); 
            }

            initOwn();
        }

        private void initOwn()
        {
            // Modify movability if needed
            _base_address_movable = true;

            // PLEASE DO NOT MODIFY THE NEXT TWO LINES !!!
            _type = TYPES.PCI_EXPRESS_CFG_CAPABILITY;
            // 0xC bytes is three dwords, matching the DWOffset values 0, 1 and 2 and the 00h, 04h
            // and 08h labels.
            _capability_type = CAPABILITY_TYPES.ENHANCED_DEVICE_SERIAL_NUMBER;

            // This is the size of the capability structure in bytes
            _size = 0xC;

            // This is the user friendly name of the capability
            _name = "PCIE Device Serial Number";
        }
        

        #region Component Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.p_back = new System.Windows.Forms.Panel();
            this.vgb_upper = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_lower = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_next_cap = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.vgb_cap_version = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vgb_cap_id = new Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs.CSValueGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.p_back.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_back
            // 
            this.p_back.AutoScroll = true;
            this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.p_back.Controls.Add(this.vgb_upper);
            this.p_back.Controls.Add(this.vgb_lower);
            this.p_back.Controls.Add(this.vgb_next_cap);
            this.p_back.Controls.Add(this.vgb_cap_version);
            this.p_back.Controls.Add(this.label2);
            this.p_back.Controls.Add(this.label1);
            this.p_back.Controls.Add(this.vgb_cap_id);
            this.p_back.Controls.Add(this.label3);
            this.p_back.Controls.Add(this.label4);
            this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_back.Name = "p_back";
            this.p_back.Size = new System.Drawing.Size(712, 496);
            this.p_back.TabIndex = 0;
            // 
            // vgb_upper
            // 
            this.vgb_upper.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_upper.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_upper.CSCapability = this;
            this.vgb_upper.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEXADECIMAL_CODING;
            this.vgb_upper.DWOffset = ((long)(2));
            this.vgb_upper.DWPosMask = ((long)(4294967295));
            this.vgb_upper.EnabledAllowed = true;
            this.vgb_upper.Location = new System.Drawing.Point(8, 96);
            this.vgb_upper.Name = "vgb_upper";
            this.vgb_upper.Size = new System.Drawing.Size(600, 40);
            this.vgb_upper.TabIndex = 20;
            this.vgb_upper.TabStop = false;
            this.vgb_upper.Text = "Serial Number Register (Upper DW)";
            // 
            // vgb_lower
            // 
            this.vgb_lower.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_lower.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_lower.CSCapability = this;
            this.vgb_lower.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEXADECIMAL_CODING;
            this.vgb_lower.DWOffset = ((long)(1));
            this.vgb_lower.DWPosMask = ((long)(4294967295));
            this.vgb_lower.EnabledAllowed = true;
            this.vgb_lower.Location = new System.Drawing.Point(8, 56);
            this.vgb_lower.Name = "vgb_lower";
            this.vgb_lower.Size = new System.Drawing.Size(600, 40);
            this.vgb_lower.TabIndex = 10;
            this.vgb_lower.TabStop = false;
            this.vgb_lower.Text = "Serial Number Register (Lower DW)";
            // 
            // vgb_next_cap
            // 
            this.vgb_next_cap.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_next_cap.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_next_cap.CSCapability = this;
            this.vgb_next_cap.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEXADECIMAL_CODING;
            this.vgb_next_cap.DWOffset = ((long)(0));
            this.vgb_next_cap.DWPosMask = ((long)(4293918720));
            this.vgb_next_cap.Enabled = false;
            this.vgb_next_cap.EnabledAllowed = false;
            this.vgb_next_cap.Location = new System.Drawing.Point(8, 16);
            this.vgb_next_cap.Name = "vgb_next_cap";
            this.vgb_next_cap.Size = new System.Drawing.Size(200, 40);
            this.vgb_next_cap.TabIndex = 131;
            this.vgb_next_cap.TabStop = false;
            this.vgb_next_cap.Text = "Next Capability Offset";
            // 
            // vgb_cap_version
            // 
            this.vgb_cap_version.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_version.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_version.CSCapability = this;
            this.vgb_cap_version.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.HEXADECIMAL_CODING;
            this.vgb_cap_version.DWOffset = ((long)(0));
            this.vgb_cap_version.DWPosMask = ((long)(983040));
            this.vgb_cap_version.Enabled = false;
            this.vgb_cap_version.EnabledAllowed = false;
            this.vgb_cap_version.Location = new System.Drawing.Point(208, 16);
            this.vgb_cap_version.Name = "vgb_cap_version";
            this.vgb_cap_version.Size = new System.Drawing.Size(96, 40);
            this.vgb_cap_version.TabIndex = 130;
            this.vgb_cap_version.TabStop = false;
            this.vgb_cap_version.Text = "Cap Version";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(608, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 129;
            this.label2.Text = "00h";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(608, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 128;
            this.label1.Text = "Byte Offset";
            // 
            // vgb_cap_id
            // 
            this.vgb_cap_id.BackColorMixedMask = System.Drawing.Color.Yellow;
            this.vgb_cap_id.BackColorRWMask = System.Drawing.Color.LightBlue;
            this.vgb_cap_id.CSCapability = this;
            this.vgb_cap_id.DisplayCoding = Agilent.BRARENIA.ALDEREL.Components.NUMERIC_VALUE_TEXTBOX_CODING.STRING_CODING;
            this.vgb_cap_id.DWOffset = ((long)(0));
            this.vgb_cap_id.DWPosMask = ((long)(65535));
            this.vgb_cap_id.Enabled = false;
            this.vgb_cap_id.EnabledAllowed = false;
            this.vgb_cap_id.Location = new System.Drawing.Point(304, 16);
            this.vgb_cap_id.Name = "vgb_cap_id";
            this.vgb_cap_id.Size = new System.Drawing.Size(304, 40);
            this.vgb_cap_id.TabIndex = 127;
            this.vgb_cap_id.TabStop = false;
            this.vgb_cap_id.Text = "PCI Express Extended Capability ID";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(608, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 129;
            this.label3.Text = "04h";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(608, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 129;
            this.label4.Text = "08h";
            // 
            // ENHANCEDDeviceSerialNumberCapabilityControl
            // 
            this.Controls.Add(this.p_back);
            this.Name = "ENHANCEDDeviceSerialNumberCapabilityControl";
            this.Size = new System.Drawing.Size(712, 496);
            this.p_back.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Ensures the layout is built only once at run time, since a second InitializeComponent
        /// would add a duplicate panel and controls.
        /// </summary>
        bool initialized = false;

        public override void updateDisplay()
        {
            // updateDisplay could be the first method called on this object, 
            // so don't assume initComponents() has been called
            if (!DesignMode && !initialized)
            {
                InitializeComponent();
                initialized = true;
            }

            try
            {
                // Suspending layout lets all five values change with only one relayout at the end.
                SuspendLayout();

                vgb_cap_id.updateValue();
                vgb_next_cap.updateValue();
                vgb_cap_version.updateValue();
                vgb_lower.updateValue();
                vgb_upper.updateValue();
                
                ResumeLayout(true);

            }
            catch (Exception )
            {
                // Exception can occur if configspace switched underneath
            }

        }


    }
}
