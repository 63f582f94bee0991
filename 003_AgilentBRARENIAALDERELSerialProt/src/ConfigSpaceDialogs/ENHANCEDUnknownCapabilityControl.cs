/*
 * Shows an unrecognized PCI Express extended capability as a four-byte block, creating its ID,
 * version and next-offset controls on the first display update.
 */
using System;
using System.Windows.Forms;


namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
    public partial class ENHANCEDUnknownCapabilityControl : ConfigSpaceCapability
    {
        private bool initialized = false;
   
        public ENHANCEDUnknownCapabilityControl(ConfigSpaceMaster master)
            : base(master)
        {
            // At runtime no child controls exist after construction; updateDisplay creates them on
            // its first call.
            if (this.DesignMode == true)
                InitializeComponent();
            
            initOwn();
        }

        private void initOwn()
        {
            _base_address_movable = true;
            _type = TYPES.PCI_EXPRESS_CFG_CAPABILITY;
            _capability_type = CAPABILITY_TYPES.PCI_UNKNOWN;
            // Only the four-byte header is claimed, since this capability's real length is
            // unknown.
            _size = 4;
            _name = "PCIE Unknown";
        }

        public override void updateDisplay()
        {
            if (this.DesignMode == false)
            {
                if(this.initialized == false)
                {
                    InitializeComponent();
                    initialized = true;
                }
            }

            // Any exception while refreshing the fields is swallowed.
            try
            {
                this.SuspendLayout();

                this.vgb_cap_id.updateValue();
                this.vgb_next_cap.updateValue();
                this.vgb_cap_version.updateValue();

                this.ResumeLayout(true);
            }
            catch(System.Exception)
            {
            }
        }
    }
}
