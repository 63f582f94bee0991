using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Components;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.ConfigSpaceDialogs;
using Xunit;
using static UiThread;

/// <summary>
/// The Config Space page as the program builds it (main window, online on the instrument
/// stand-in): the test writes a config space into the instrument, the session binds to it again,
/// and the page reads, analyses, edits, saves and loads it.
/// </summary>
public class ConfigSpaceTests
{
	/// <summary>
	/// A type 0 header (bus master enabled) with power management at 40h and the PCI Express
	/// capability at 50h; advanced error reporting at 100h and the device serial number at 140h.
	/// </summary>
	private static readonly Dictionary<int, uint> Layout = new Dictionary<int, uint>
	{
		{ 0x00, 0x296015bc }, { 0x04, 0x00100006 }, { 0x08, 0xff000008 }, { 0x0c, 0x00000010 }, { 0x34, 0x40 },
		{ 0x40, 0x00035001 }, { 0x44, 0x00000008 },
		{ 0x50, 0x00010010 }, { 0x54, 0x00000007 }, { 0x58, 0x00002810 },
		{ 0x100, 0x14010001 }, { 0x104, 0x00000010 },
		{ 0x140, 0x00010003 }, { 0x144, 0x11223344 }, { 0x148, 0x55667788 },
	};
	private static readonly Dictionary<int, uint> LayoutMasks = new Dictionary<int, uint>
	{
		{ 0x04, 0x00000007 }, { 0x0c, 0x0000ff00 }, { 0x58, 0x000000ff },
	};

	/// <summary>
	/// Runs the program with the given config space in the instrument: unbinds the session and
	/// writes it over the instrument's own; body binds the session again.
	/// </summary>
	private static void Unbound(Dictionary<int, uint> values, Dictionary<int, uint> masks, Action<ConfigSpaceDisplay, AlleTec.AlleTecExerciser> body)
	{
		UiThread.Run(() =>
		{
			using (MainWindow w = new MainWindow(null))
			{
				w.Show();
				Application.DoEvents();
				ConfigSpaceDisplay page = All(w).OfType<ConfigSpaceDisplay>().Single();
				AlleTec.AlleTecExerciser instrument = page.TestFather.Exerciser;
				Assert.NotNull(instrument);
				page.TestFather.bindToPort(null, 0, null, ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
				uint[] image = Image(values);
				for (int i = 0; i < image.Length; i++) instrument.ConfRegWrite(1, i * 4, (int)image[i]);
				foreach (KeyValuePair<int, uint> dw in masks) instrument.ConfRegMaskWrite(1, dw.Key, (int)dw.Value);
				body(page, instrument);
			}
		});
	}

	/// <summary>
	/// As Unbound, then binds the session to the instrument again (the page reads and analyses
	/// the config space) and shows the page.
	/// </summary>
	private static void WithPage(Dictionary<int, uint> values, Dictionary<int, uint> masks, Action<ConfigSpaceDisplay, AlleTec.AlleTecExerciser> body)
	{
		Unbound(values, masks, (page, instrument) =>
		{
			page.TestFather.bindToPort(instrument, 1, "1", ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
			page.TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_CONFIGSPACE;
			page.TestFather.ShowOverview = false;
			Application.DoEvents();
			body(page, instrument);
		});
	}

	private static ConfigSpaceMaster Master(ConfigSpaceDisplay page)
	{
		return All(page).OfType<ConfigSpaceMaster>().Single();
	}

	/// <summary>
	/// Clicks the capability's button in the list and gives the editor the page shows.
	/// </summary>
	private static ConfigSpaceCapability Open(ConfigSpaceDisplay page, string name)
	{
		Button back = All(page).OfType<Button>().Single(b => b.Name == "b_back");
		if (back.Visible) Click(back);
		Click(All(Master(page)).OfType<PictureButton>().Single(b => b.Text == name));
		return All(page).OfType<ConfigSpaceCapability>().Single();
	}

	private static int[][] Read(AlleTec.AlleTecExerciser instrument)
	{
		int count = 0, count2 = 0;
		Array values, masks;
		instrument.ConfReadAll(1, ref count, out values, ref count2, out masks);
		return new int[][] { (int[])values, (int[])masks };
	}

	private static uint[] Image(Dictionary<int, uint> dwords)
	{
		uint[] image = new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW];
		foreach (KeyValuePair<int, uint> dw in dwords) image[dw.Key / 4] = dw.Value;
		return image;
	}

	/// <summary>
	/// Runs action while closing every dialog it opens on this thread (the page reports failures
	/// in message boxes); gives the number closed.
	/// </summary>
	private static int ClosingDialogs(Action action)
	{
		int closed = 0;
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
			{
				f.Close();
				closed++;
			}
		};
		timer.Start();
		action();
		timer.Stop();
		return closed;
	}

	/// <summary>
	/// Opens a setup file holding only this config space section, as File > Open does; no error
	/// box may come up.
	/// </summary>
	private static void OpenSetup(ConfigSpaceDisplay page, string section)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, ExerciserTest.SETUP_XML_START_TEXT
			+ "<SetupInfo><gui_version/><gui_release_date/><framework_local_version/><framework_remote_version/>"
			+ "<fpga_left_version/><fpga_left_type/><fpga_right_version/><fpga_right_type/><sessiontype/></SetupInfo>\n"
			+ section + "\n" + ExerciserTest.SETUP_XML_STOP_TEXT);
		MethodInfo load = typeof(ExerciserTest).GetMethod("loadTestFromFile", BindingFlags.NonPublic | BindingFlags.Instance);
		bool loaded = false;
		Assert.Equal(0, ClosingDialogs(() => loaded = (bool)load.Invoke(page.TestFather, new object[] { file, SaveControl.ALL_SAVEITEMS, false })));
		Assert.True(loaded);
		File.Delete(file);
	}

	private static uint[] SavedData(ConfigSpaceDisplay page)
	{
		return ConfigSpaceDisplay.getConfigSpaceFromString(Regex.Match(page.getContentAsXML(SaveControl.ALL_SAVEITEMS), "<data>(.*)</data>", RegexOptions.Singleline).Groups[1].Value);
	}

	private static object MasterEnableBit(ConfigSpaceDisplay page)
	{
		// SUPPORTED_FRIEND_INFORMATION.MASTER_ENABLE_BIT (0) is internal to the program
		return page.getFriendInformation(new object[] { 0 })[0];
	}

	[Fact]
	public void AnalysingTheInstrumentsConfigSpaceFindsEachCapabilityAtItsOffset()
	{
		WithPage(Layout, LayoutMasks, (page, instrument) =>
		{
			string[] found = Master(page).Capabilities.Select(c => c.GetType().Name + " " + c.Cap_Base_Address.ToString("x") + " " + c.Cap_Type + " " + c.Cap_Sub_Type + " " + c.Cap_Size).ToArray();
			Assert.Equal(new[] {
				"PCICommonConfigurationSpaceHeaderControl 0 PCI_CFG_HEADER PCI_UNKNOWN 64",
				"PCIPowerManagementCapabilityControl 40 PCI_CFG_CAPABILITY PCI_POWER_MANAGEMENT 8",
				"PCIExpressCapabilityControl 50 PCI_CFG_CAPABILITY PCI_EXPRESS 36",
				"ENHANCEDAdvancedErrorCapabilityControl 100 PCI_EXPRESS_CFG_CAPABILITY PCI_POWER_MANAGEMENT 56",
				"ENHANCEDDeviceSerialNumberCapabilityControl 140 PCI_EXPRESS_CFG_CAPABILITY ENHANCED_DEVICE_SERIAL_NUMBER 12" }, found);
			Assert.Equal(new[] { "PCI Common Configuration Header (offset 0x0)", "Power Management (offset 0x40)", "PCIE Capabilities (offset 0x50)",
				"PCIE Advanced Error (offset 0x100)", "PCIE Device Serial Number (offset 0x140)" },
				All(Master(page)).OfType<PictureButton>().Select(b => b.Text + " " + b.Text2));

			// the Run check: command register 0006h has bus master enable set
			Assert.Equal(1, MasterEnableBit(page));
			ConfigSpaceCapability dsn = Open(page, "PCIE Device Serial Number");
			Assert.Equal("0x11223344", Find<CSValueGroupBox>(dsn, "vgb_lower").Controls.OfType<TextBox>().Single().Text);
		});
	}

	[Fact]
	public void InstrumentPowersUpWithEveryCapabilityAndASetupOpenedKeepsItsLayout()
	{
		UiThread.Run(() =>
		{
			using (MainWindow w = new MainWindow(null))
			{
				w.Show();
				Application.DoEvents();
				ConfigSpaceDisplay page = All(w).OfType<ConfigSpaceDisplay>().Single();
				page.TestFather.CurrentTestPage = ExerciserTest.TEST_PAGE.TEST_PAGE_CONFIGSPACE;
				page.TestFather.ShowOverview = false;
				Application.DoEvents();
				Assert.Equal(new[] { "PCI Common Configuration Header (offset 0x0)", "PCIE Capabilities (offset 0x40)", "Power Management (offset 0x80)",
					"PCIE Advanced Error (offset 0x100)", "PCIE Virtual Channel (offset 0x200)", "PCIE Device Serial Number (offset 0xb00)", "PCIE Power Budgeting (offset 0xc00)" },
					All(Master(page)).OfType<PictureButton>().Select(b => b.Text + " " + b.Text2));
				foreach (ConfigSpaceCapability cap in Master(page).Capabilities)
					Assert.Same(cap, Open(page, cap.Cap_Name));

				// a setup with the PCI Express capability at 40h (device control 2810h), an unknown
				// one at 50h and advanced error reporting at 100h (an uncorrectable error status)
				Dictionary<int, uint> setup = new Dictionary<int, uint> { { 0x04, 0x00100000 }, { 0x34, 0x40 },
					{ 0x40, 0x00025010 }, { 0x48, 0x00002810 }, { 0x50, 0x00000005 }, { 0x100, 0x00010001 }, { 0x104, 0x00000010 } };
				OpenSetup(page, "<ConfigSpace>\n<data>" + string.Concat(setup.Select(dw => "0x" + dw.Key.ToString("x4") + ":0x" + dw.Value.ToString("x8") + "\n")) + "</data>\n<mask></mask>\n</ConfigSpace>");

				// each lands where the instrument holds its type, chained by the instrument's pointers
				uint[] saved = SavedData(page);
				Assert.Equal(new uint[] { 0x40, 0x00028010, 0x00002810, 0x20010001, 0x00000010 }, new[] { 0x34, 0x40, 0x48, 0x100, 0x104 }.Select(o => saved[o / 4]));
				Assert.Equal(saved, Read(page.TestFather.Exerciser)[0].Select(v => (uint)v));
			}
		});
	}

	[Fact]
	public void VendorAndDeviceNamesComeFromThePciIdDatabaseBesideTheProgram()
	{
		PCI_IDs ids = new PCI_IDs();
		Assert.Equal("Intel Corporation", ids.getVendorName(0x8086));
		Assert.Equal("82540EM Gigabit Ethernet Controller", ids.getDeviceName(0x8086, 0x100e));
		Assert.Equal("unknown ...", ids.getVendorName(0x0002));
		Assert.Equal("unknown ...", ids.getDeviceName(0x8086, 0xfffe));
	}

	[Fact]
	public void EditingAFieldWritesItsBitsOfItsDwordToTheInstrument()
	{
		WithPage(Layout, LayoutMasks, (page, instrument) =>
		{
			// a value typed into the header's Master Latency Timer (0Ch, bits 15..8), taken by Enter
			ConfigSpaceCapability header = Open(page, "PCI Common Configuration Header");
			TextBox latency = Find<CSValueGroupBox>(header, "vgb_master_latency_timer").Controls.OfType<TextBox>().Single();
			Assert.Equal("0x00", latency.Text);
			latency.Text = "0x40";
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(latency, new object[] { new KeyEventArgs(Keys.Enter) });
			Assert.Equal(0x00004010, Read(instrument)[0][0x0c / 4]);

			// the Cache Line Size (0Ch, bits 7..0) made writable by its context menu
			CSValueGroupBox cacheline = Find<CSValueGroupBox>(header, "vgb_cache_line_size");
			cacheline.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Read/Write").PerformClick();
			Assert.Equal(0x0000ffff, Read(instrument)[1][0x0c / 4]);

			// a choice in the PCI Express Max Payload Size list (50h + 08h, bits 7..5)
			ConfigSpaceCapability pcie = Open(page, "PCIE Capabilities");
			ComboBox payload = Find<CSComboGroupBox>(pcie, "cgb_dev_contrl_reg_max_payload_size").Controls.OfType<ComboBox>().Single();
			Assert.Equal(0, payload.SelectedIndex);
			payload.SelectedIndex = 2;
			Assert.Equal(0x00002850, Read(instrument)[0][0x58 / 4]);

			int[][] now = Read(instrument);
			uint[] expected = Image(Layout);
			expected[0x0c / 4] = 0x00004010;
			expected[0x58 / 4] = 0x00002850;
			Assert.Equal(expected, now[0].Select(v => (uint)v));
		});
	}

	[Fact]
	public void SavedConfigSpaceStringLoadsBackIntoTheInstrument()
	{
		Assert.Equal(new uint[ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW], ConfigSpaceDisplay.getConfigSpaceFromString(""));
		uint[] padded = ConfigSpaceDisplay.getConfigSpaceFromString("0x0050:0x00006005\n0x0054:0x0       \n");
		Assert.Equal(0x00006005u, padded[0x50 / 4]);
		Assert.Equal(ConfigSpaceMaster.CONFIG_SPACE_SIZE_DW, padded.Length);

		WithPage(Layout, LayoutMasks, (page, instrument) =>
		{
			string section = page.getContentAsXML(SaveControl.ALL_SAVEITEMS);
			Assert.Equal(Image(Layout), SavedData(page));
			Assert.Equal(Image(LayoutMasks), ConfigSpaceDisplay.getConfigSpaceFromString(Regex.Match(section, "<mask>(.*)</mask>", RegexOptions.Singleline).Groups[1].Value));

			// the instrument changes, then a setup file holding the saved section is opened
			instrument.ConfRegWrite(1, 0x144, 0);
			instrument.ConfRegWrite(1, 0x44, 3);
			instrument.ConfRegMaskWrite(1, 0x0c, 0);
			OpenSetup(page, section);

			int[][] now = Read(instrument);
			Assert.Equal(Image(Layout), now[0].Select(v => (uint)v));
			Assert.Equal(Image(LayoutMasks), now[1].Select(v => (uint)v));
		});
	}

	[Fact]
	public void UnknownCapabilityIdsGetTheUnknownEditorsAndTheWalkGoesOn()
	{
		Dictionary<int, uint> layout = new Dictionary<int, uint>(Layout);
		layout[0x40] = 0x00005005;		// ID 05h, next 50h
		layout[0x100] = 0x1401000b;		// extended ID 000Bh, next 140h
		WithPage(layout, LayoutMasks, (page, instrument) =>
		{
			Assert.Equal(new[] { "PCICommonConfigurationSpaceHeaderControl 0", "PCIUnknownCapabilityControl 40", "PCIExpressCapabilityControl 50",
				"ENHANCEDUnknownCapabilityControl 100", "ENHANCEDDeviceSerialNumberCapabilityControl 140" },
				Master(page).Capabilities.Select(c => c.GetType().Name + " " + c.Cap_Base_Address.ToString("x")));

			Assert.IsType<PCIUnknownCapabilityControl>(Open(page, "Unknown"));
			ConfigSpaceCapability unknown = Open(page, "PCIE Unknown");
			Assert.IsType<ENHANCEDUnknownCapabilityControl>(unknown);
			Assert.Equal("11", Find<CSValueGroupBox>(unknown, "vgb_cap_id").Controls.OfType<TextBox>().Single().Text);
		});
	}

	[Fact]
	public void PointerLoopEndsTheWalkWithNoCapabilitiesAndTheLastDwordEndsIt()
	{
		Dictionary<int, uint> pciloop = new Dictionary<int, uint>(Layout);
		pciloop[0x50] = 0x00004010;		// PCI Express capability points back to 40h
		Dictionary<int, uint> extloop = new Dictionary<int, uint>(Layout);
		extloop[0x140] = 0x10010003;	// serial number points back to 100h
		foreach (Dictionary<int, uint> looping in new[] { pciloop, extloop })
		{
			int dialogs = 0;
			Unbound(looping, LayoutMasks, (page, instrument) =>
			{
				dialogs = ClosingDialogs(() => page.TestFather.bindToPort(instrument, 1, "1", ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM));

				Assert.Null(Master(page).Capabilities);
				Assert.Empty(All(Master(page)).OfType<PictureButton>());
				Assert.Contains(All(Master(page)).OfType<Label>(), l => l.Text == "No valid ConfigSpace found");
				Assert.Equal(0, MasterEnableBit(page));
			});
			Assert.Equal(1, dialogs);
		}

		// the serial number in the last dword: the walk ends there, its registers past the end read 0
		Dictionary<int, uint> atend = new Dictionary<int, uint>(Layout);
		atend.Remove(0x140);
		atend[0x100] = 0xffc10001;
		atend[0xffc] = 0x00010003;
		WithPage(atend, LayoutMasks, (page, instrument) =>
		{
			Assert.Equal(new[] { "ENHANCEDAdvancedErrorCapabilityControl 100", "ENHANCEDDeviceSerialNumberCapabilityControl ffc" },
				Master(page).Capabilities.Skip(3).Select(c => c.GetType().Name + " " + c.Cap_Base_Address.ToString("x")));
			ConfigSpaceCapability dsn = Open(page, "PCIE Device Serial Number");
			Assert.Equal("0x00000000", Find<CSValueGroupBox>(dsn, "vgb_lower").Controls.OfType<TextBox>().Single().Text);
		});
	}
}
