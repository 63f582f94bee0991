/*
 * Drives the General page and the Action menu and toolbar of a freshly started main window, then
 * checks each result by reading the instrument back and by what the page shows. OnGeneralPage
 * builds the window, opens the page through the overview and hands the body the window, the page
 * and the bound instrument. Message boxes are answered from a timer while the action that opened
 * them is still blocked in them. Instrument events are awaited by counting them in a handler
 * subscribed after the page's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using AlleTec;
using Crownwood.DotNetMagic.Controls.Command;
using Xunit;
using static UiThread;

/// <summary>
/// The General page and Action > Link Up, Run and Stop of the program as it starts (main window,
/// online on port 1 of the instrument stand-in, which licenses no software package).
/// </summary>
public class GeneralTests
{
	#region Helpers

	/// <summary>
	/// Runs body on an STA thread with the main window shown and the General page chosen through
	/// the overview.
	/// </summary>
	private static void OnGeneralPage(Action<MainWindow, GeneralDisplay, AlleTecExerciser> body)
	{
		UiThread.Run(() =>
		{
			// The using disposes the window once body returns or an assertion throws.
			using (MainWindow w = new MainWindow(null))
			{
				w.Show();
				Application.DoEvents();
				// Single makes the test fail unless there is exactly one overview and exactly one
				// button titled with the page name.
				All(All(w).OfType<ExerciserTestOverview>().Single()).OfType<Button>().Single(b => b.Text == GeneralDisplay.PAGE_NAME).PerformClick();
				Application.DoEvents();
				GeneralDisplay page = All(w).OfType<GeneralDisplay>().Single();
				Assert.True(page.Visible);
				body(w, page, page.TestFather.Exerciser);
			}
		});
	}

	private static MenuItem Action(MainWindow w, string text)
	{
		return w.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Action").MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
	}

	private static ToolStripItem Tool(MainWindow w, string tooltip)
	{
		return All(w).OfType<CommandBar>().Single().Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == tooltip);
	}

	/// <summary>
	/// Runs action while answering every message box it opens with the button named answer;
	/// gives the messages shown (Mono's message box keeps its text in msgbox_text).
	/// </summary>
	private static List<string> Answering(string answer, System.Action action)
	{
		List<string> shown = new List<string>();
		// A Windows Forms timer ticks on this thread's message loop, which keeps running inside a
		// modal box's own loop, so the tick can answer a box while action is still waiting in it.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			// The list is copied first because clicking a button closes its form and changes
			// OpenForms; InvokeRequired leaves out forms of other threads.
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
			{
				shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
				f.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick();
			}
		};
		timer.Start();
		action();
		timer.Stop();
		return shown;
	}

	/// <summary>
	/// The instrument's events come from its own thread: waits until they have reached the page
	/// (the test's own handler, subscribed after the page's, has seen count of them).
	/// </summary>
	private static void Delivered(List<int> seen, int count)
	{
		// Polls for at most 500 × 10 ms, about five seconds, pumping messages so that work queued
		// for this thread can run.
		for (int i = 0; i < 500 && seen.Count < count; i++)
		{
			Thread.Sleep(10);
			Application.DoEvents();
		}
		// The check is Equal rather than at-least, so an extra event that arrived also fails the
		// test.
		Assert.Equal(count, seen.Count);
		Application.DoEvents();
	}

	private static List<int> Listen(AlleTecExerciser instrument)
	{
		List<int> seen = new List<int>();
		// The handler runs on the instrument's thread, hence the lock around the shared list.
		instrument.ExerciserStatusChanged += delegate (int port, EPCIEExerciserStatusEvent prop, int value) { lock (seen) seen.Add(value); };
		return seen;
	}

	private static bool Running(AlleTecExerciser instrument)
	{
		// A nonzero Tx block memory status on port 1 counts as running.
		return instrument.ExerciserStatusRead(1, EPCIEExerciserStatus.EPCIE_EXERCISER_STATUS_READ_BLOCK_MEMORY_STATUS_TX) != 0;
	}

	#endregion

	[Fact]
	public void ApplyWritesTheLinkSettingsToTheInstrumentAndTheyReadBack()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			Find<ComboBox>(page, "cb_scrambler").SelectedIndex = 0;
			Find<ComboBox>(page, "cb_clockSource").SelectedIndex = 1;
			Find<ComboBox>(page, "cb_dutConnectivity").SelectedIndex = 0;
			Find<RadioButton>(page, "rb_tx_lr_enabled").Checked = true;
			Find<RadioButton>(page, "rb_tx_lp_3_inv").Checked = true;
			// The edits alone make the page report unapplied changes, and Apply clears that.
			Assert.True(page.applyChangesNeeded());
			Click(Find<Button>(page, "b_apply"));

			Assert.False(page.applyChangesNeeded());
			Assert.Equal(1, instrument.DllPhyGet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_SCRAMBLING_DISABLE));
			Assert.Equal(1, page.TestFather.TallalorControl.ModuleRead(1, EPCIEModule.EPCIE_MODULE_CPM));
			Assert.Equal(1, instrument.DllPhyGet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_DUT_CONNECTIVITY));
			Assert.Equal(1, instrument.DllPhyGet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_REVERSAL_ENABLING));
			// Only lane 3 was set inverted, and the map reads back as 8, binary 1000.
			Assert.Equal(8, instrument.DllPhyGet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_TX_LANE_POLARITY_INVERSION_MAP));

			// edits not applied are replaced by the instrument's settings when the session binds again
			Find<ComboBox>(page, "cb_scrambler").SelectedIndex = 1;
			Find<RadioButton>(page, "rb_tx_lp_3_normal").Checked = true;
			// Binding to the same port again reloads the page from the instrument.
			page.TestFather.bindToPort(instrument, 1, "1", ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
			Application.DoEvents();
			Assert.Equal(0, Find<ComboBox>(page, "cb_scrambler").SelectedIndex);
			Assert.Equal(1, Find<ComboBox>(page, "cb_clockSource").SelectedIndex);
			Assert.Equal(0, Find<ComboBox>(page, "cb_dutConnectivity").SelectedIndex);
			Assert.True(Find<RadioButton>(page, "rb_tx_lr_enabled").Checked);
			Assert.True(Find<RadioButton>(page, "rb_tx_lp_3_inv").Checked);
		});
	}

	[Fact]
	public void LicenceGateKeepsEveryLinkWidthOffOnlineAndOfflineFollowsTheFeatureTable()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			CheckBox[] widths = { Find<CheckBox>(page, "cb_link_x1"), Find<CheckBox>(page, "cb_link_x2"), Find<CheckBox>(page, "cb_link_x4"), Find<CheckBox>(page, "cb_link_x8") };
			// Even a width capability of 15 set on the instrument enables no box while the session
			// is online.
			instrument.DllPhySet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_CAP_LINK_WIDTH, 15);
			page.TestFather.bindToPort(instrument, 1, "1", ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
			Application.DoEvents();
			Assert.All(widths, cb => Assert.False(cb.Enabled || cb.Checked));

			// A null instrument on port 0 makes the session offline, where the boxes follow the
			// feature table instead of the licence.
			page.TestFather.bindToPort(null, 0, null, ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM);
			Assert.True(widths[0].Enabled);
			Assert.All(widths, cb => Assert.True(cb.Checked));
		});
	}

	[Fact]
	public void LinkUpFromTheToolbarShowsTheNegotiatedWidth()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			Label negotiated = Find<Label>(page, "l_negotiated_link_width");
			negotiated.Text = "x4";
			List<int> seen = Listen(instrument);
			Tool(w, "Link Up").PerformClick();
			Delivered(seen, 1);
			// no width is licensed, so the link trains at none
			Assert.Equal(0, seen[0]);
			Assert.Equal("No Link", negotiated.Text);
		});
	}

	[Fact]
	public void StatusEventsOfAnotherPortLeaveThePageAlone()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			Label negotiated = Find<Label>(page, "l_negotiated_link_width");
			negotiated.Text = "x4";
			List<int> seen = Listen(instrument);
			// Port 2 is not the session's port, so its two events, link up and run, reach the
			// test's handler but must not touch the page.
			instrument.LinkUp(2);
			instrument.Run(2);
			Delivered(seen, 2);
			Assert.Equal("x4", negotiated.Text);
			Assert.True(Find<ComboBox>(page, "cb_clockSource").Enabled);
		});
	}

	[Fact]
	public void RunAsksWhileMasterEnableIsClearAndStopEndsTheRun()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			ComboBox clock = Find<ComboBox>(page, "cb_clockSource");
			List<int> seen = Listen(instrument);

			// No refuses the run, so the instrument stays stopped.
			List<string> asked = Answering("No", () => Action(w, "Run").PerformClick());
			Assert.Equal(new[] { "MasterEnableBit is not set in config space.\nDo you want to continue?" }, asked);
			Assert.False(Running(instrument));

			Assert.Single(Answering("Yes", () => Tool(w, "Run Exerciser").PerformClick()));
			Assert.True(Running(instrument));
			// The run raises one status event; the page locks the clock source while it runs and
			// frees it on the second event, the one from Stop.
			Delivered(seen, 1);
			Assert.False(clock.Enabled);

			Action(w, "Stop").PerformClick();
			Assert.False(Running(instrument));
			Delivered(seen, 2);
			Assert.True(clock.Enabled);
		});
	}

	[Fact]
	public void WritingWhileRunningShowsTheRunningMessage()
	{
		OnGeneralPage((w, page, instrument) =>
		{
			// Yes confirms the run despite the master enable question.
			Answering("Yes", () => Action(w, "Run").PerformClick());
			Find<ComboBox>(page, "cb_scrambler").SelectedIndex = 0;
			List<string> shown = Answering("OK", () => Click(Find<Button>(page, "b_apply")));
			Assert.Equal(new[] { "Unable to write General Settings to Hardware\nGeneral Settings cannot be written while Exerciser is running!" }, shown);
			// The scrambler setting on the instrument still reads 0, so nothing was written.
			Assert.Equal(0, instrument.DllPhyGet(1, EPCIEDllPhy.EPCIE_DLLPHY_PROP_SCRAMBLING_DISABLE));
		});
	}
}
