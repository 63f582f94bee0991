/*
 * Keeps a 1024-dword cache of a PCI configuration space and its write masks, splits it into
 * capabilities for display, and syncs the cache with an exerciser when one is connected. Reads go
 * through readConfigSpaceFromHardware, which fills the cache, and then analyseConfigSpace, which
 * calls parseConfigSpace to walk the standard and extended capability lists. Assigning the result
 * to Capabilities_L rebuilds one button per capability, refreshes each capability and raises
 * configSpaceStructureChanged. Capabilities read and write their own dwords through readDW and
 * writeDW using offsets relative to their base. Hardware change events come in through
 * configSpaceUpdate, which moves them to the UI thread and patches the cache.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;
using Agilent.BRARENIA.ALDEREL.Components;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs
{
	public partial class ConfigSpaceMaster : UserControl
	{
		/// <summary>
		/// The offset of the first capability after the PCI Configuration Space. The offset is equal to 256
		/// bytes.
		/// </summary>
		const int PCI_EXPRESS_EXTENDEND_CAPABILITY_OFFSET = 0x100;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Parent display; its TestFather supplies the exerciser, port handle and progress form
		/// used by every hardware access here.
		/// </summary>
		private ConfigSpaceDisplay _displayfather = null;
		/// <summary>
		/// Set only while writeMergedConfigSpaceToHardware runs, so configSpaceUpdate drops the
		/// change events caused by our own writes.
		/// </summary>
		private bool ignore_config_space_update_callback = false;

		/// <summary>
		/// One button per entry of Capabilities_L, in the same order; CapButton_Clicked_Handler
		/// relies on the matching index.
		/// </summary>
		private PictureButton[] buttons = null;
		private System.Windows.Forms.Panel p_back;
		/// <summary>
		/// Created in the constructor rather than by the designer, and shown in p_back only when
		/// there is no capability list or it is empty.
		/// </summary>
		private System.Windows.Forms.Label label_error;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// retrieved from hardware
		/// </summary>
		private uint[] configspace = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
		/// <summary>
		/// Write mask for each dword of configspace, indexed the same way (byte offset / 4).
		/// </summary>
		private uint[] configspacemask = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
		/// <summary>
		/// Current parsed capability list: the header first, then standard capabilities, then
		/// extended ones, each group in chain order; null after a failed parse.
		/// </summary>
		private ArrayList _capabilities = new ArrayList();

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigSpaceMaster));
			this.p_back = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// p_back
			// 
			this.p_back.AutoScroll = true;
			this.p_back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.p_back.Dock = System.Windows.Forms.DockStyle.Fill;
			this.p_back.Name = "p_back";
			this.p_back.Size = new System.Drawing.Size(616, 440);
			this.p_back.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(120, 40);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ConfigSpaceMaster
			// 
			this.Controls.Add(this.p_back);
			this.Name = "ConfigSpaceMaster";
			this.Size = new System.Drawing.Size(616, 440);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// delegate for updating user notification after user selection
		/// </summary>
		/// <param name="cap">the registered user capability entry selected by user</param>
		public delegate void CapDisplayHandler(ConfigSpaceCapability cap);

		/// <summary>
		/// Order matters: the update delegate must exist before configSpaceUpdate can be called off
		/// the UI thread, and the cache is filled from built-in defaults so it holds data before
		/// any hardware read.
		/// </summary>
		public ConfigSpaceMaster(ConfigSpaceDisplay displayfather) 
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();

			_displayfather = displayfather;

			this.label_error = new Label();
			// 
			// label_error
			// 
			this.label_error.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_error.ForeColor = System.Drawing.Color.Red;
			this.label_error.Location = new System.Drawing.Point(16, 16);
			this.label_error.Name = "label_error";
			this.label_error.Size = new System.Drawing.Size(312, 32);
			this.label_error.TabIndex = 4;
			this.label_error.Text = "No valid ConfigSpace found";

			// Used by configSpaceUpdate with BeginInvoke to run doConfigSpaceUpdate on the UI
			// thread.
			this.doConfigSpaceUpdateDelegate  = new doConfigSpaceUpdate_TS(doConfigSpaceUpdate);

			initDefaultConfigSpace();
		}

		private ConfigSpaceDisplay DisplayFather 
		{
			get {return _displayfather;}
		}

		/// <summary>
		/// the last retrieved dwords from 
		/// </summary>
		internal uint[] ConfigSpace 
		{
			get
			{
				// Returns a copy, so callers cannot change the cache through the array they get.
				uint[] data = new uint[configspace.Length];
				Array.Copy(configspace,0,data,0,data.Length);
				return data;
			}
			set
			{
				// An array of any other length is ignored silently and the cache keeps its old
				// contents.
				if (value.Length != (configspace.Length)) 
				{
					return;
				}
				
				Array.Copy(value,0,configspace,0,configspace.Length);
				return;
			}
		}
		internal uint[] ConfigSpaceMask 
		{
			get
			{
				// Returns a copy of the mask cache, as ConfigSpace does for the values.
				uint[] data = new uint[configspacemask.Length];
				Array.Copy(configspacemask,0,data,0,data.Length);
				return data;
			}
			set
			{
				// As with ConfigSpace, an array of the wrong length leaves the masks unchanged.
				if (value.Length != (configspacemask.Length)) 
				{
					return;
				}
				
				Array.Copy(value,0,configspacemask,0,configspacemask.Length);
				return;
			}
		}

		/// <summary>
		/// Setting the list has side effects in a fixed order: rebuild the buttons, refresh each
		/// capability's display, then notify configSpaceStructureChanged subscribers.
		/// </summary>
		private ArrayList Capabilities_L
		{
			set
			{
				_capabilities = value;

				updateCapabilityGraphicList();

				updateDisplay();

				if (structureChangedHandlers!=null) 
				{
					structureChangedHandlers(this,new EventArgs());
				}
			}
			get
			{
				return _capabilities;
			}
		}
		/// <summary>
		/// get as array
		/// </summary>
		public ConfigSpaceCapability[] Capabilities 
		{
			get
			{
				// A null list means the last parse failed; callers get null rather than an empty
				// array.
				if (Capabilities_L == null) 
				{
					return null;
				}
				// Builds a typed copy, so later replacement of the list does not affect the
				// returned array.
				ConfigSpaceCapability[] caps_L = new ConfigSpaceCapability[Capabilities_L.Count];

				for (int i=0;i<caps_L.Length;i++) 
				{
					caps_L[i] = (ConfigSpaceCapability) Capabilities_L[i];
				}
				return caps_L;

			}
		}


		public void updateDisplay() 
		{
			// Takes a local reference so that the null check and the lock use the same list even
			// if Capabilities_L is replaced meanwhile.
			ArrayList caplocalarray = _capabilities;
			if (caplocalarray == null) 
			{
				return;
			}
			lock (caplocalarray) 
			{
				foreach (ConfigSpaceCapability cap in _capabilities) 
				{
					cap.updateDisplay();
				}
			}
		}



		/// <summary>
		/// request[0] must hold a SUPPORTED_FRIEND_INFORMATION value; for MASTER_ENABLE_BIT the
		/// first header capability answers, wrapped in a one-element array. Any other request, or
		/// no header in the list, returns null.
		/// </summary>
		internal object[] getFriendInformation(object[] request) 
		{
			switch ((SUPPORTED_FRIEND_INFORMATION)request[0]) 
			{
				case SUPPORTED_FRIEND_INFORMATION.MASTER_ENABLE_BIT:
					foreach (ConfigSpaceCapability cap in Capabilities_L) 
					{
						switch (cap.Cap_Type) 
						{
							case ConfigSpaceCapability.TYPES.PCI_CFG_HEADER:
								return new object[] {((PCICommonConfigurationSpaceHeaderControl)cap).getMasterEnableBit()};
						}
					}
					break;
			}
			return null;
		}

		/// <summary>
		/// Replaces p_back's contents: removes and disposes the old buttons and the error label,
		/// then shows either the error label (list null or empty) or one button per capability.
		/// </summary>
		private void updateCapabilityGraphicList() 
		{
			try 
			{
				this.SuspendLayout();
				//Display/Delete last buttons...
				if (buttons != null) 
				{
					foreach (Control cb in buttons) 
					{
						try 
						{
							p_back.Controls.Remove(cb);
							cb.Dispose();
						} 
						catch (Exception) {}
					}
					buttons = null;
				}

				try 
				{
					p_back.Controls.Remove(this.label_error);
				} 
				catch (Exception) {;}

				if (Capabilities_L!= null) 
				{

					//display/create new buttons according to capabilities
					if (Capabilities_L.Count == 0) 
					{
						// Returning here inside the try still runs the finally block, so
						// ResumeLayout is called.
						p_back.Controls.Add(this.label_error);
						return;
					}

					int i=0;
					this.buttons = new PictureButton[Capabilities_L.Count];
					PictureButton click_button;
					foreach (ConfigSpaceCapability cap in Capabilities_L) 
					{
						click_button = new PictureButton();
						click_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
						click_button.Font2 = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
						click_button.Name = "button_cap";
						click_button.Size = new System.Drawing.Size(470, 48);
						click_button.TabIndex = 4;
						click_button.Text = cap.Cap_Name;
						// Shows the base byte offset in hex, e.g. a capability at 0x100 gets
						// "(offset 0x100)".
						click_button.Text2 = "(offset 0x"+Convert.ToString(cap.Cap_Base_Address,16)+")";
						click_button.ShowArrow=true;
						// Buttons are 48 px high with an 8 px gap, so button i sits at y = 16 +
						// i*56; the third button (i = 2) is at y = 128.
						click_button.Location = new System.Drawing.Point(16, 16+i*(48+8));

						this.buttons[i] = click_button;

						click_button.Click+=new EventHandler(CapButton_Clicked_Handler);
						p_back.Controls.Add(click_button);
						i++;
					}
				}
				else 
				{

					p_back.Controls.Add(this.label_error);
				}

			} 
			catch (Exception e) 
			{
				MessageBox.Show("unable to update view to config space \n"+e.ToString());
			}
			finally 
			{
				this.ResumeLayout(true);
			}
		}

		/// <summary>
		/// register-handler 
		/// </summary>
		/// <param name="sender">object sending message</param>
		/// <param name="e">event arguments</param>
		private void CapButton_Clicked_Handler(object sender, EventArgs e)
		{
			// Finds the index of the clicked button and passes the capability at that same index
			// to the CapDisplay subscribers.
			if (buttons == null) 
			{
				return;
			}
			for (int i=0; i < buttons.Length; i++) 
			{
				if (buttons[i] == sender) 
				{
					if (capDisplayHandlers!=null) 
					{
						capDisplayHandlers((ConfigSpaceCapability)Capabilities_L[i]);
					}
				}
			}
		}

		/// <summary>
		/// 4096 bytes of configuration space, which is 1024 dwords.
		/// </summary>
		public const int CONFIG_SPACE_SIZE_DW = 4096/4;

		/// <summary>
		/// Loads the built-in default values and masks through the ConfigSpace setters, so a result
		/// of any length other than 1024 is ignored.
		/// </summary>
		private void initDefaultConfigSpace() 
		{
			this.ConfigSpace = DEFAULTCS.getInstance().DefaultConfigSpace;
			this.ConfigSpaceMask = DEFAULTCS.getInstance().DefaultConfigSpaceMask;
		}

		/// <summary>
		/// Holds the built-in default configuration space, parsed once on the first getInstance
		/// call and reused by every instance of ConfigSpaceMaster.
		/// </summary>
		private class DEFAULTCS 
		{
			public static DEFAULTCS getInstance()
			{
				if (defaultcs == null)
				{
					defaultcs = new DEFAULTCS();
				}
				return defaultcs;
			}
			private static DEFAULTCS defaultcs = null;

			public uint[] DefaultConfigSpace = null;
			public uint[] DefaultConfigSpaceMask = null;

			private DEFAULTCS() 
			{
				// Each line is "byte offset:dword value" in hex; the text is turned into arrays by
				// ConfigSpaceDisplay.getConfigSpaceFromString.
				string defaultConfSpaceData =		"0x0000:0x296015bc\n"+
					"0x0004:0x00100000\n"+
					"0x0008:0xff000008\n"+
					"0x000c:0x0000000c\n"+
					"0x0034:0x00000040\n"+
					"0x003c:0x000001ff\n"+
					"0x0040:0x00025001\n"+
					"0x0044:0x00000000\n"+
					"0x0050:0x00006005\n"+
					"0x0054:0x0       \n"+
					"0x0058:0x0       \n"+
					"0x005c:0x0       \n"+
					"0x0060:0x00010010\n"+
					"0x0064:0x00000007\n"+
					"0x0068:0x000078f0\n"+
					"0x006c:0x00007081\n"+
					"0x0070:0x00810000\n"+
					"0x0100:0x20010001\n"+
					"0x0104:0x00000000\n"+
					"0x0108:0x00000000\n"+
					"0x010c:0x00060011\n"+
					"0x0110:0x00000000\n"+
					"0x0114:0x00000000\n"+
					"0x0118:0x00000000\n"+
					"0x011c:0x00000000\n"+
					"0x0120:0x00000000\n"+
					"0x0124:0x00000000\n"+
					"0x0128:0x00000000\n"+
					"0x012c:0x00000000\n"+
					"0x0130:0x00000000\n"+
					"0x0134:0x00000000\n"+
					"0x0200:0xb0010002\n"+
					"0x0204:0x00000000\n"+
					"0x0208:0x7000000f\n"+
					"0x020c:0x00000000\n"+
					"0x0210:0x1700003f\n"+
					"0x0214:0x800000ff\n"+
					"0x0218:0x00000000\n"+
					"0x021c:0x3700003f\n"+
					"0x0220:0x01000000\n"+
					"0x0224:0x00000000\n"+
					"0x0228:0x5700003f\n"+
					"0x022c:0x02000000\n"+
					"0x0230:0x00000000\n"+
					"0x0234:0x7700003f\n"+
					"0x0238:0x03000000\n"+
					"0x023c:0x00000000\n"+
					"0x0240:0x9700003f\n"+
					"0x0244:0x04000000\n"+
					"0x0248:0x00000000\n"+
					"0x024c:0xb700003f\n"+
					"0x0250:0x05000000\n"+
					"0x0254:0x00000000\n"+
					"0x0258:0xd700003f\n"+
					"0x025c:0x06000000\n"+
					"0x0260:0x00000000\n"+
					"0x0264:0xf700003f\n"+
					"0x0268:0x07000000\n"+
					"0x026c:0x00000000\n"+
					"0x0b00:0xc0010003\n"+
					"0x0b04:0x00000000\n"+
					"0x0b08:0x00000000\n"+
					"0x0c00:0x00010004\n"+
					"0x0c04:0x00000000\n"+
					"0x0c08:0x00000000\n"+
					"0x0c0c:0x00000000\n";
				// Default mask text, parsed with the same routine as the values.
				string defaultConfSpaceDataMask=
					"";

				DefaultConfigSpace = ConfigSpaceDisplay.getConfigSpaceFromString(defaultConfSpaceData);
				DefaultConfigSpaceMask = ConfigSpaceDisplay.getConfigSpaceFromString(defaultConfSpaceDataMask);
			}
		}

		/// <summary>
		/// Request codes understood by getFriendInformation; the code is read from the first
		/// element of the request array.
		/// </summary>
		internal enum SUPPORTED_FRIEND_INFORMATION 
		{
			MASTER_ENABLE_BIT=0
				}

		/// <summary>
		/// reads the complete configspace from hardware into the cache
		/// </summary>
		/// <returns>true if the configspace could be read</returns>
		public bool readConfigSpaceFromHardware() 
		{
			// Passing null selects the mode that writes values and masks into the cache instead of
			// into a caller's array.
			uint[] confspace = null;
			return readConfigSpaceFromHardware(ref confspace);
		}

		/// <summary>
		/// reads the configspace from hardware into the cache or, if data is given, into data
		/// </summary>
		/// <returns>true if the configspace could be read</returns>
		private bool readConfigSpaceFromHardware(ref uint[] data) 
		{
			// Without an exerciser nothing is read and the result is false.
			if (DisplayFather.TestFather.Exerciser != null) 
			{
				try 
				{
					// The progress text tells which mode runs: a full cache refresh (data null) or
					// a read of the current layout into data for writeConfigSpaceToHardware.
					if (data == null) 
					{
						DisplayFather.TestFather.ProgressF.nextStep("Read Config Space From Hardware");
					} 
					else 
					{ 
						DisplayFather.TestFather.ProgressF.nextStep("Read Capability Positions From Hardware");
					}

					AlleTec.AlleTecExerciser exerciser = DisplayFather.TestFather.Exerciser;
					int hnd = DisplayFather.TestFather.PortHandle;
					int offset_isize = 0;
					int mask_lsize = 0;
					// ConfReadAll fills the value and mask arrays and sets the two size variables
					// to their element counts; these counts limit the copies and the loop.
					Array val_offset;
					Array val_mask;
					(exerciser).ConfReadAll(hnd,ref offset_isize,out val_offset,ref mask_lsize,out val_mask);
					
					int[] configvalues = new int[offset_isize];
					int[] configmasks = new int[mask_lsize];
					Array.Copy(val_offset,0,configvalues,0,offset_isize);
					Array.Copy(val_mask,0,configmasks,0,mask_lsize);

					// In cache mode each dword i goes to byte offset i*4 together with its mask,
					// or mask 0 when the mask array is shorter than the value array; the caller's
					// array gets values only.
					for (int i=0;i<offset_isize;i=i+1) 
					{
						if (data == null) 
						{
							if (i>=(configmasks.Length))
							{							
								// writeDWToConfigSpaceCache returns false instead of throwing for
								// an index past the cache, so extra dwords are dropped.
								writeDWToConfigSpaceCache(i*4,(uint)configvalues[i],0);
							}
							else 
							{						
								writeDWToConfigSpaceCache(i*4,(uint)configvalues[i],(uint)configmasks[i]);
							}
						} 
						else 
						{
							data[i] = (uint)configvalues[i];
						}
					}

				} 
				catch (Exception ex) 
				{
					// Only a read into a caller's array shows a message; a failed cache refresh
					// just returns false.
					if (data != null) 
					{
						MessageBox.Show("unable to read config space from hardware \n"+ex.ToString());
					}
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// writes the COMPLETE configspace to hardware (read and check operation before)
		/// </summary>
		public bool writeConfigSpaceToHardware() 
		{
			// Merges the cached (edited) contents into the layout now present in hardware: each
			// capability from the cache is copied to where the same capability sits in hardware,
			// and the link pointers from hardware are kept. Only the merged image is written.
			if (DisplayFather.TestFather.Exerciser != null) 
			{
				try 
				{
					//check if the other capabilities are still in the same place where they have been

					uint[] data_old = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
					uint[] data_new = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
					uint[] datamask_new = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];

					// Fills data_old with the hardware values only, leaving the cache untouched,
					// so data_old can be parsed for the current capability positions.
					bool success = readConfigSpaceFromHardware(ref data_old);

					if (success==false) 
					{
						MessageBox.Show("unable to read positions for capabilities from hardware","error writing config space...");
						return false;
					}

					ArrayList oldcaps = parseConfigSpace(data_old);
					if (oldcaps == null) 
					{
						MessageBox.Show("unable to calculate positions for capabilities","error writing config space...");
						return false;
					}

					// Capabilities found in hardware with no match in the cache list leave zeros
					// in data_new and datamask_new.
					foreach (ConfigSpaceCapability cap_old in oldcaps) 
					{
						ConfigSpaceCapability cap_new_found = null;
						for (int i=0;i<(Capabilities_L.Count)&&(cap_new_found==null);i++) 
						{
							// A match needs the same type and sub-type; the first match in
							// Capabilities_L wins, so with duplicates every hardware entry takes
							// its data from the first cached one.
							if ((cap_old.Cap_Type==((ConfigSpaceCapability)Capabilities_L[i]).Cap_Type)&&
								(cap_old.Cap_Sub_Type==((ConfigSpaceCapability)Capabilities_L[i]).Cap_Sub_Type)) 
							{
								cap_new_found = (ConfigSpaceCapability) Capabilities_L[i];
							}
						}
						if (cap_new_found != null) 
						{
							// Size in dwords, clamped to the end of the 1024-dword space; e.g.
							// base 0xC00 with Cap_Size 0x1000 gives 1024 dwords, clamped to 1024 -
							// 768 = 256.
							int size=((int)(cap_old.Cap_Size))/4;

							if (size > ((long)configspace.Length-cap_old.Cap_Base_Address/4))
							{
								size=(int)(configspace.Length-cap_old.Cap_Base_Address/4);
							}


							// Copies from the capability's base in the cache to its base in
							// hardware, for both values and masks.
							Array.Copy(configspace,((int)cap_new_found.Cap_Base_Address)/4,data_new,((int)cap_old.Cap_Base_Address)/4,size);
							Array.Copy(configspacemask,((int)cap_new_found.Cap_Base_Address)/4,datamask_new,((int)cap_old.Cap_Base_Address)/4,size);
							// After the copy, the next pointer of a standard capability is set to
							// the one read from data_old. For the header, the low byte of the
							// dword at 0x34 is cleared and refilled from data_old. Extended
							// capabilities get their next pointer from data_old the same way as
							// standard ones.
							if (cap_old.Cap_Type == ConfigSpaceCapability.TYPES.PCI_CFG_CAPABILITY) 
							{
								//make sure that capLIST and capBase pointers are written the same way
								writeNextCapPointer(cap_old.Cap_Base_Address,data_new,readNextCapPointer(cap_old.Cap_Base_Address, data_old));
							} else if (cap_old.Cap_Type == ConfigSpaceCapability.TYPES.PCI_CFG_HEADER)
							{
								//mask invalid fields first
								data_new[0x34/4]=data_new[0x34/4]&0xFFFFFF00;
								//make sure that  basepointer (readonly) is written to hardware!
								data_new[0x34/4]=
									data_new[0x34/4]|
									(data_old[0x34/4]&0xFF);

							} else if (cap_old.Cap_Type == ConfigSpaceCapability.TYPES.PCI_EXPRESS_CFG_CAPABILITY) 
							{
								//make sure that capLIST and capBase pointers are written the same way
								writeNextExtendedCapPointer(cap_old.Cap_Base_Address,data_new,readNextExtendedCapPointer(cap_old.Cap_Base_Address, data_old));
							}
						}
					}

					// The merged image is written in full, and the cache is then read back from
					// hardware.
					return writeMergedConfigSpaceToHardware(data_new,datamask_new);
				}
				catch (Exception ) 
				{
					MessageBox.Show("unable to calculate positions for capabilities","error writing config space...");
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Writes all 1024 value and mask dwords at byte offset i*4. The finally block runs on
		/// success and on failure: it re-reads the cache, re-parses, and only then accepts hardware
		/// change events again.
		/// </summary>
		private bool writeMergedConfigSpaceToHardware(uint[] data, uint[] datamask) 
		{
			if (DisplayFather.TestFather.Exerciser != null) 
			{
				try 
				{
					DisplayFather.TestFather.ProgressF.nextStep("Write Config Space To Hardware");
					ignore_config_space_update_callback = true;
					AlleTec.AlleTecExerciser exerciser = DisplayFather.TestFather.Exerciser;
					int hnd = DisplayFather.TestFather.PortHandle;
					// Each dword takes two calls, value then mask, so the hardware raises many
					// change events; ignore_config_space_update_callback keeps them from being
					// handled one by one.
					for (int i = 0; i < configspace.Length; i++)
					{
						(exerciser).ConfRegWrite(hnd, i*4, (int)data[i]);
						(exerciser).ConfRegMaskWrite(hnd, i*4, (int)datamask[i]);
					}
				} 
				catch (Exception ex) 
				{
					MessageBox.Show("unable to write config space to hardware \n"+ex.ToString());
					return false;
				}
				finally 
				{ //always re-update after wrting!
					DisplayFather.TestFather.ProgressF.nextStep("Synchronize With Written Config Space In Hardware");
					uint[] bla = null;
					// A local null array selects the cache-refresh mode of
					// readConfigSpaceFromHardware.
					readConfigSpaceFromHardware(ref bla);
					analyseConfigSpace();
					ignore_config_space_update_callback = false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Re-parses the cache under a lock on configspace and assigns the result, which rebuilds
		/// the view; returns false when parsing failed and the list is now null.
		/// </summary>
		public bool analyseConfigSpace() 
		{
			DisplayFather.TestFather.ProgressF.nextStep("Analyze Config Space");

			lock(this.configspace) 
			{
				Capabilities_L = parseConfigSpace(configspace);
			}

			if (Capabilities_L != null) 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Takes a byte offset; integer division truncates an unaligned offset, e.g. 0x43 reads
		/// index 0x10, the dword at 0x40.
		/// </summary>
		private uint readDWordFromConfigSpaceCache(uint offset) 
		{
			return configspace[offset/4];
		}
		private uint readDWordMaskFromConfigSpaceCache(uint offset) 
		{
			return configspacemask[offset/4];
		}
		/// <summary>
		/// Rejects offsets that are not multiples of 4; an index past the cache throws inside the
		/// try and is reported as false.
		/// </summary>
		private bool writeDWToConfigSpaceCache(int offset,uint confline,uint maskline) 
		{
			if ((offset % 4) != 0) 
			{
				return false;
			}
			try 
			{
				configspace[offset/4] = confline;
				configspacemask[offset/4] = maskline;
				return true;
			}
			catch (Exception) 
			{
				return false;
			}
		}

		/// <summary>
		/// The next pointer sits in bits 15:8 and its low two bits are cleared; e.g. a dword
		/// 0x00004C10 gives (0x4C00) &gt;&gt; 8 = 0x4C.
		/// </summary>
		private uint readNextCapPointer(uint cappointer, uint[] cfgspace)
		{
			return (cfgspace[cappointer/4] & 0xFC00) >> 8;
		}

		/// <summary>
		/// The capability ID is the low byte; for 0x00004C10 that is 0x10.
		/// </summary>
		private uint readCapType(uint cappointer, uint[] cfgspace) 
		{
			return cfgspace[cappointer/4] & 0x00FF;
		}


		/// <summary>
		/// Extended capabilities keep their next pointer in bits 31:20; e.g. 0x14010001 gives
		/// 0x140.
		/// </summary>
		private uint readNextExtendedCapPointer(uint cappointer, uint[] cfgspace)
		{
			return ((cfgspace[cappointer/4] & 0xfff00000) >> 20);
		}

		/// <summary>
		/// The extended capability ID is the low 16 bits; for 0x14010001 that is 0x0001.
		/// </summary>
		private uint readExtendedCapType(uint cappointer, uint[] cfgspace)
		{
			return cfgspace[cappointer/4] & 0x0000ffff;
		}

		/// <summary>
		/// Parses the configspace into a capability array[]
		/// </summary>
		/// <param name="data">The configspace</param>
		/// <returns>an array with capabilities. Backbone needed to begin a "bottom-up" structed parsing of the 
		/// configspace such that the capabilities pointer can be calculated accordingly</returns>
		private ArrayList parseConfigSpace(uint[] data) 
		{

			ArrayList retList = new ArrayList();
			try 
			{

				//standard pci configspace has 256 byte pci header and 3840 bytes pci express extended space
				ConfigSpaceCapability tmpCap = ConfigSpaceCapability.createCapability(ConfigSpaceCapability.TYPES.PCI_CFG_HEADER,ConfigSpaceCapability.CAPABILITY_TYPES.PCI_POWER_MANAGEMENT,this);
				tmpCap.Cap_Base_Address=0;
				retList.Add(tmpCap);

				// The standard chain starts at the low byte of the dword at 0x34, with its two low
				// bits cleared.
				uint scanCapPtr = data[0x34/4] & 0xFC;

				uint tmptype;
				uint countloop=0;
				// A next pointer of 0 ends the chain; the counter stops a looping chain after 1024
				// steps, which is then reported as corrupt.
				while ((scanCapPtr != 0) && (countloop < ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW)) 
				{
					countloop++;
					tmpCap = ConfigSpaceCapability.createCapability(ConfigSpaceCapability.TYPES.PCI_CFG_CAPABILITY,(ConfigSpaceCapability.CAPABILITY_TYPES)readCapType(scanCapPtr,data),this);
					tmpCap.Cap_Base_Address=scanCapPtr;
					retList.Add(tmpCap);
					scanCapPtr = readNextCapPointer(scanCapPtr,data);
				}
				
				if (countloop >= ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW) 
				{
					throw new Exception("There seems to be an corrupted list (including loops) in configspace");
				}

				countloop=0;
				scanCapPtr = PCI_EXPRESS_EXTENDEND_CAPABILITY_OFFSET;

				tmptype=readExtendedCapType(scanCapPtr,data);

				uint nextExtendedCapPointer = readNextExtendedCapPointer(PCI_EXPRESS_EXTENDEND_CAPABILITY_OFFSET,data);

				// The extended list at 0x100 is walked only if its first dword has a nonzero ID or
				// next pointer; an all-zero dword there means no extended capabilities.
				if ((tmptype != 0)||(nextExtendedCapPointer != 0)) 
				{
					// The post-increment means a normal end leaves countloop below 1024, and only
					// an unbroken run of 1024 entries reaches the check below.
					while ((scanCapPtr != 0) && (countloop++ < ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW)) 
					{
						tmpCap = ConfigSpaceCapability.createCapability(ConfigSpaceCapability.TYPES.PCI_EXPRESS_CFG_CAPABILITY,(ConfigSpaceCapability.CAPABILITY_TYPES)readExtendedCapType(scanCapPtr, data),this);
						tmpCap.Cap_Base_Address=scanCapPtr;
						retList.Add(tmpCap);
						scanCapPtr = readNextExtendedCapPointer(scanCapPtr, data);
					}
				}
				if (countloop >= ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW) 
				{
					throw new Exception("There seems to be an corrupted list (including loops) in configspace");
				}
			} 
			catch (Exception ex) 
			{
				MessageBox.Show("unable to analyse config space \n"+ex.ToString());
				retList = null;
			}
			return retList;
		}

		/// <summary>
		/// Results of readDW and writeDW; only OK is zero.
		/// </summary>
		public enum ACCESS_ERRORS 
		{
			OK = 0,
			NOT_DW_ALIGNED = -1,
			OUT_OF_PAGE_SCOPE = -2,
			OUT_OF_MEMORY = -3
			}

		/// <summary>
		/// OUT-PARAM-version is better than exception, because used within assignment expression with setter functions
		/// </summary>
		public ACCESS_ERRORS readDataDW(ConfigSpaceCapability owner, uint b_offset, out uint data) 
		{
			return readDW(owner,b_offset,out data,true);
		}

		/// <summary>
		/// OUT-PARAM-version is better than exception, because used within assignment expression with setter functions
		/// </summary>
		public ACCESS_ERRORS readMaskDW(ConfigSpaceCapability owner, uint b_offset, out uint mask) 
		{
			return readDW(owner,b_offset,out mask,false);
		}

		/// <summary>
		/// OUT-PARAM-version is better than exception, because used within assignment expression with setter functions
		/// </summary>
		private ACCESS_ERRORS readDW(ConfigSpaceCapability owner,uint b_offset, out uint data,bool isdataread)
		{
			// data is 0 for every failure result.
			data = 0;
			if ((b_offset%4) != 0)
			{
				return ACCESS_ERRORS.NOT_DW_ALIGNED;
			}
			// b_offset is relative to the owner's base; it is checked against Cap_Size before
			// adding the base.
			if (b_offset > owner.Cap_Size)
			{
				return ACCESS_ERRORS.OUT_OF_PAGE_SCOPE;
			}
			try 
			{
				if (isdataread)
				{
					// Absolute index = (base + offset) / 4; e.g. base 0x60 with offset 0x8 reads
					// dword 0x1A.
					data = configspace[(owner.Cap_Base_Address+b_offset)/4];
				}
				else
				{
					data = configspacemask[(owner.Cap_Base_Address+b_offset)/4];
				}
				return ACCESS_ERRORS.OK;
			}
			catch (Exception)
			{
				// An index past the cache throws; the exception is reported as OUT_OF_MEMORY.
				return ACCESS_ERRORS.OUT_OF_MEMORY;
			}
		}

		public ACCESS_ERRORS writeDataDW(ConfigSpaceCapability owner, uint b_offset, uint data) 
		{
			return writeDW(owner,b_offset,data,true);
		}

		public ACCESS_ERRORS writeMaskDW(ConfigSpaceCapability owner, uint b_offset, uint mask) 
		{
			return writeDW(owner,b_offset,mask,false);
		}

		/// <summary>
		/// [IT IS USING THE HARDWARE EXCEPTIONS WHILE NOT MASTER]
		/// </summary>
		private ACCESS_ERRORS writeDW(ConfigSpaceCapability owner,uint b_offset, uint data,bool isdatawrite)
		{
			if ((b_offset%4) != 0)
			{
				return ACCESS_ERRORS.NOT_DW_ALIGNED;
			}
			if (b_offset > owner.Cap_Size)
			{
				return ACCESS_ERRORS.OUT_OF_PAGE_SCOPE;
			}
			// With an exerciser the write goes to hardware only and the cache is not changed here.
			// Without one, the cache is updated through configSpaceUpdate, just as a hardware
			// change event would update it.
			if (DisplayFather.TestFather.Exerciser != null) 
			{
				try 
				{
					// Hardware errors are shown in a message box and are not passed back, so the
					// method returns OK for them.
					if (isdatawrite)
					{
						(DisplayFather.TestFather.Exerciser).ConfRegWrite(DisplayFather.TestFather.PortHandle, (int)(owner.Cap_Base_Address+b_offset),(int)data);
					}
					else
					{
						(DisplayFather.TestFather.Exerciser).ConfRegMaskWrite(DisplayFather.TestFather.PortHandle, (int)(owner.Cap_Base_Address+b_offset),(int)data);
					}
				} 
				catch (Exception ex) 
				{
					bool noSettingsSent = false;
					if (ex is COMException) 
					{
						COMException ce = (COMException) ex;
						// One specific COM error code gets its own message saying the space cannot
						// be written while the exerciser is running; every other failure gets the
						// generic message.
						if (ce.ErrorCode == -2147220975)
						{
							MessageBox.Show(this.ParentForm,"Unable to write Config Space Setting to Hardware\nConfig Space cannot be written while Exerciser is running!",
								"Error",
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							noSettingsSent = true;
						}
					}
					if (!noSettingsSent)
					{
						MessageBox.Show(this.ParentForm,"Unable to write Config Space Setting to Hardware!",
							"Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			} 
			else 
			{
				// configSpaceUpdate changes value and mask together, so the half not being written
				// is read back from the cache and passed along unchanged.
				if (isdatawrite)
				{
					//Fake data is our own master.
					uint confmask = readDWordMaskFromConfigSpaceCache(owner.Cap_Base_Address+b_offset);
					configSpaceUpdate(0,(int)(owner.Cap_Base_Address+b_offset),(int)data,(int)confmask,0);
				}
				else
				{
					uint confdata = readDWordFromConfigSpaceCache(owner.Cap_Base_Address+b_offset);
					configSpaceUpdate(0,(int)(owner.Cap_Base_Address+b_offset),(int)confdata,(int)data,0);
				}
			}
			return ACCESS_ERRORS.OK;

		}

		
		//***************************** CONFIGSPACE CALLBACKS!!!

		private delegate void doConfigSpaceUpdate_TS(int porthandle, int offset, int new_value, int new_mask, int lostEvents);
		
		/// <summary>
		/// Created in the constructor; used only for the cross-thread BeginInvoke in
		/// configSpaceUpdate.
		/// </summary>
		doConfigSpaceUpdate_TS doConfigSpaceUpdateDelegate = null;
		
		/// <summary>
		/// Runs on the UI thread. Lost events force a full re-read and re-analysis. Otherwise the
		/// one dword is patched into the cache and the space is re-parsed, and the new layout is
		/// compared with the current list by index.
		/// </summary>
		private void doConfigSpaceUpdate(int porthandle, int offset, int new_value, int new_mask, int lostEvents) 
		{
			try 
			{
				if (lostEvents != 0) 
				{
					readConfigSpaceFromHardware();
					analyseConfigSpace();
				} 
				else 
				{
					
					bool success = writeDWToConfigSpaceCache(offset, (uint)new_value,(uint)new_mask);
					if (!success)
					{
						// An unaligned or out-of-range offset leaves the cache and the display as
						// they were.
						return;
					}
					ArrayList new_capabilities = null;

					lock(this.configspace) 
					{
						new_capabilities =  parseConfigSpace(configspace);
					}
	
					// A different count or any type or sub-type change means a structural change,
					// so the whole list is replaced, which rebuilds the buttons and raises
					// configSpaceStructureChanged.
					if (new_capabilities.Count != Capabilities_L.Count) 
					{
						Capabilities_L = new_capabilities;
						return;
					}

					for (int i=0;i<new_capabilities.Count;i++) 
					{
						ConfigSpaceCapability cp = (ConfigSpaceCapability)Capabilities_L[i];
						ConfigSpaceCapability cp_new = (ConfigSpaceCapability)new_capabilities[i];

						if ((cp.Cap_Type != cp_new.Cap_Type) ||
							(cp.Cap_Sub_Type != cp_new.Cap_Sub_Type))
						{
							Capabilities_L = new_capabilities;
							return;
						}

						// A capability that moved replaces the list but does not end the loop.
						if (cp.Cap_Base_Address != cp_new.Cap_Base_Address)
						{
							Capabilities_L = new_capabilities;
						} 
						else if ((offset>= cp.Cap_Base_Address)&&(offset < cp.Cap_Base_Address+cp.Cap_Size)) 
						{
							cp.updateDisplay();
						}
					}


				}
			} 
			catch (Exception ex) 
			{
				MessageBox.Show("unable to update configSpace triggered by hardware event\n"+ex.ToString());
			}
		}
		
		/// <summary>
		/// Entry point for change events, with a byte offset and the new value and mask. With an
		/// exerciser, events for other ports are dropped; without one, writeDW calls this with port
		/// handle 0. Events arriving during a full write are ignored.
		/// </summary>
		public void configSpaceUpdate(int porthandle, int offset, int new_value, int new_mask, int lostEvents) 
		{
			if (DisplayFather.TestFather.Exerciser != null) 
			{
				if (porthandle != DisplayFather.TestFather.PortHandle)
				{
					return;
				}
			}

			if (ignore_config_space_update_callback)
			{
				return;
			}

			try 
			{
				// Off the UI thread the update is queued with BeginInvoke, so it runs later and
				// the caller does not wait; on the UI thread it runs at once.
				if (InvokeRequired) 
				{
					object[] objs = {porthandle,offset,new_value,new_mask,lostEvents};
					BeginInvoke(doConfigSpaceUpdateDelegate,objs);
				} 
				else 
				{
					doConfigSpaceUpdate(porthandle,offset,new_value,new_mask,lostEvents);
				}
			} 
			catch (Exception e) 
			{
				MessageBox.Show("Unable to update ConfigSpace triggered by hardware event (invoke failed)\nPlease disconnect from port and read complete setting while new connect."+e.ToString());
			}

		}

		/// <summary>
		/// Raised by the Capabilities_L setter after every list replacement, including replacement
		/// by null.
		/// </summary>
		private System.EventHandler structureChangedHandlers;
		public event System.EventHandler configSpaceStructureChanged
		{
			// The accessors are synchronized on the instance, so concurrent subscribe and
			// unsubscribe calls do not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				structureChangedHandlers = (System.EventHandler) System.Delegate.Combine(structureChangedHandlers,value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				structureChangedHandlers = (System.EventHandler) System.Delegate.Remove(structureChangedHandlers,value);
			}
		}

		/// <summary>
		/// Invoked with the capability whose button was clicked.
		/// </summary>
		private CapDisplayHandler capDisplayHandlers;
		public event CapDisplayHandler CapDisplay
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				capDisplayHandlers = (CapDisplayHandler) System.Delegate.Combine(capDisplayHandlers,value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				capDisplayHandlers = (CapDisplayHandler) System.Delegate.Remove(capDisplayHandlers,value);
			}
		}
	}


}
