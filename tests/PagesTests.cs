/*
 * Edits lines on the Block Memory, Completions and Send Single Packet pages and applies them. The
 * tests then read the lines back from the instrument through the same line classes and check the
 * decoded rows of the page's packet viewer grid. OnPage closes each modal dialog from a
 * half-second timer and records its title, so a test passes only if exactly the listed dialogs
 * appeared, in that order. The assembly attribute keeps test classes from running side by side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.RequestSetupDialogs;
using AlleTec;
using Xunit;
using static UiThread;

// Mono's WinForms is not thread-safe: test classes that open windows on their own UI threads
// must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The Block Memory, Send Single Packet and Completions pages of the real program, started on the
/// instrument stand-in with the decoders beside the test assembly.
/// </summary>
public class PagesTests
{
	#region Helpers

	/// <summary>
	/// Runs body on an STA thread with the program's main window shown, its page chosen through
	/// the overview. A dialog that opens meanwhile is closed; the test fails unless the titles of
	/// those closed are the dialogs expected.
	/// </summary>
	private static void OnPage(string pagename, Action<MainWindow, Control> body, params string[] dialogsExpected)
	{
		UiThread.Run(() =>
		{
			using (MainWindow w = new MainWindow(null))
			{
				List<string> dialogs = new List<string>();
				// The timer ticks inside any modal loop on this thread, so a dialog opened by body
				// is closed without blocking the test.
				System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
				closer.Interval = 500;
				closer.Tick += delegate
				{
					// The main window is excluded, and the list is copied first because Close
					// changes OpenForms.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						if (f != w && f.Modal && !f.InvokeRequired) { dialogs.Add(f.Text); f.Close(); }
				};
				closer.Start();
				w.Show();
				Application.DoEvents();
				All(All(w).OfType<ExerciserTestOverview>().Single()).OfType<Button>().Single(b => b.Text == pagename).PerformClick();
				Application.DoEvents();
				body(w, All(w).OfType<TestPage>().Cast<Control>().Single(p => p.Visible));
				closer.Stop();
				// With no titles given the expected list is empty, so any dialog fails the test.
				Assert.Equal(dialogsExpected, dialogs);
			}
		});
	}

	private static DataGridView Grid(Control page)
	{
		// The grid is taken from the direct children of the page's only PacketViewer.
		return All(page).OfType<PacketViewer>().Single().Controls.OfType<DataGridView>().Single();
	}

	private static string Cell(DataGridView grid, int row, string column)
	{
		return (string)grid.Rows[row].Cells[column].Value;
	}

	#endregion

	[Fact]
	public void BlockMemoryLinesReachTheInstrumentOnApplyAndShowDecodedByQuaviNix()
	{
		OnPage(RequestSetupDisplay.PAGE_NAME_BLOCK, (w, page) =>
		{
			ExerciserTest test = ((RequestSetupDisplay)page).TestFather;
			// Index 1 picks the second hardware channel, and the lines below all go to it.
			Find<ComboBox>(page, "cb_channel").SelectedIndex = 1;
			Click(page, "b_add_line");
			// The property grid shows the added line itself, so setting its fields edits the
			// page's line.
			TLPReqBehavior line = (TLPReqBehavior)Find<PropertyGrid>(page, "pg_line").SelectedObject;
			line.Beh_Poisoned = 1;
			line.Beh_Repeat = 5;
			Click(page, "b_apply");

			// A fresh object reads the first line back from the instrument; 0 is the result the
			// test expects from a successful read.
			TLPReqBehavior back = new TLPReqBehavior(false);
			Assert.Equal(1, test.Exerciser.ReqBehLineCountGet(test.PortHandle, (EPCIEHwChannel)1));
			Assert.Equal(0, back.readLineFromMemory(test.Exerciser, test.PortHandle, (EPCIEHwChannel)1, 0));
			Assert.Equal(new uint[] { 1, 5 }, new uint[] { back.Beh_Poisoned, back.Beh_Repeat });
			DataGridView grid = Grid(page);
			Assert.Equal(1, grid.Rows.Count);
			Assert.Equal("0", Cell(grid, 0, "Line No"));
			Assert.Equal("TLP Poisoned", Cell(grid, 0, "Errors"));

			// A second apply replaces the channel's lines on the instrument; other channels stay empty.
			Click(page, "b_add_line");
			Click(page, "b_apply");
			// Both lines are on the channel after the second apply, and channel 0 still has none.
			Assert.Equal(2, test.Exerciser.ReqBehLineCountGet(test.PortHandle, (EPCIEHwChannel)1));
			Assert.Equal(0, test.Exerciser.ReqBehLineCountGet(test.PortHandle, (EPCIEHwChannel)0));
			Assert.Equal(new[] { "TLP Poisoned", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Errors"].Value));

			Find<ComboBox>(page, "cb_channel").SelectedIndex = 0;
			// Channel 0 has no lines, so its grid is empty.
			Assert.Equal(0, Grid(page).Rows.Count);
		});
	}

	[Fact]
	public void CompletionLinesReachTheInstrumentOnApplyAndShowDecodedByVelbeVio()
	{
		OnPage(CompletionSetupDisplay.PAGE_NAME, (w, page) =>
		{
			ExerciserTest test = ((CompletionSetupDisplay)page).TestFather;
			Find<ComboBox>(page, "cb_channel").SelectedIndex = 1;
			Click(page, "b_add_line");
			TLPCompletion line = (TLPCompletion)Find<PropertyGrid>(page, "pg_line").SelectedObject;
			line.Beh_Incorrect_LCRC = 1;
			line.Beh_Completion_Status = 1;
			Click(page, "b_apply");

			TLPCompletion back = new TLPCompletion();
			Assert.Equal(1, test.Exerciser.CompBehLineCountGet(test.PortHandle, (EPCIECompQueue)1));
			Assert.Equal(0, back.readLineFromMemory(test.Exerciser, test.PortHandle, (EPCIECompQueue)1, 0));
			Assert.Equal(new uint[] { 1, 1 }, new uint[] { back.Beh_Incorrect_LCRC, back.Beh_Completion_Status });
			DataGridView grid = Grid(page);
			Assert.Equal("0", Cell(grid, 0, "Line No"));
			Assert.Equal("Incorrect LCRC", Cell(grid, 0, "Errors"));

			// Cancel goes back to what was applied.
			Click(page, "b_add_line");
			// The unapplied line shows as a second row until Discard restores the applied state.
			Assert.Equal(2, grid.Rows.Count);
			Click(page, "b_discard");
			Assert.Equal(1, Grid(page).Rows.Count);
		});
	}

	[Fact]
	public void SendSinglePacketSendsTheRequestAndShowsItsCompletionDecodedAsPciExpress()
	{
		OnPage(RequestSetupDisplay.PAGE_NAME_SEND_IMMEDIATE, (w, page) =>
		{
			RequestSetupDisplay si = (RequestSetupDisplay)page;
			ExerciserTest test = si.TestFather;
			SICompletionControl completions = All(page).OfType<SICompletionControl>().Single();
			// Puts these six columns into the master configuration for request packet viewers, so
			// the completion grid shows them.
			test.Master_AnalyzerControl_Config.storeAnalyzerConfigurationToMaster(AnalyzerControlConfig.AnalyzerControlTypes.REQUEST_PACKETVIEWER,
				new[] { "Fmt", "Type", "Length", "Tag", "Byte Count", "Lower Address" }, new string[0], new PacketViewer.PacketColorType[0], true, new Hashtable());
			ListBox fields = Find<ListBox>(page, "lb_fields");
			// Selects a header field by name in the list, then writes its value through the
			// numeric box.
			Action<string, int> set = (name, value) =>
			{
				fields.SelectedIndex = fields.Items.IndexOf(name);
				Find<NumericUpDown>(page, "nud_value").Value = value;
			};

			// No request sent yet: reading does nothing.
			Assert.False(Find<Button>(page, "b_get_completion").Enabled);
			// With nothing sent, the Get Completion button is off, and reading directly leaves the
			// grid empty.
			completions.readSendImmediateCompletion();
			Assert.Equal(0, Grid(completions).Rows.Count);

			// A memory write is posted: it gets no completion, and reading one fails (the error box).
			set("FMT", 2);
			set("LEN", 1);
			Click(page, "b_apply");
			Click(page, "b_send");
			// A posted write gets no completion; this read opens the error box that OnPage expects
			// as Error.
			Click(page, "b_get_completion");
			Assert.Equal(0, Grid(completions).Rows.Count);

			// A memory read of 2 DW from 0x102 (bytes 2..5, first and last DW BE 0xC and 0x3).
			set("FMT", 0);
			set("LEN", 2);
			set("MEM32_ADDR", 0x100);
			set("1STDWBE", 0xC);
			set("LASTDWBE", 0x3);
			((TLPReqBehavior)Find<PropertyGrid>(page, "pg_line").SelectedObject).Beh_AutoTag = 0;
			((TLPReqBehavior)Find<PropertyGrid>(page, "pg_line").SelectedObject).Beh_Tag = 5;
			Click(page, "b_apply");
			Click(page, "b_send");
			Assert.Equal(2, test.Exerciser.SiReqGet(test.PortHandle, EPCIESi.PCIE_SI_LEN));
			Click(page, "b_get_completion");
			DataGridView grid = Grid(completions);
			Assert.Equal(1, grid.Rows.Count);
			Assert.Equal("3DW header, with data", Cell(grid, 0, "Fmt"));
			Assert.Equal("Completion with data", Cell(grid, 0, "Type"));
			// Length 2 shows as 10 binary digits.
			Assert.Equal("0000000010  (might be split into multiple completions)", Cell(grid, 0, "Length"));
			// First DW BE 0xC enables bytes 2 and 3 of the DW at 0x100, and last DW BE 0x3 enables
			// bytes 0 and 1 of the next DW. That gives four bytes from 0x102, hence Byte Count
			// 0x004 and Lower Address 0x02. Tag 5 holds because auto tag was turned off.
			Assert.Equal(new[] { "0x05", "0x004", "0x02" }, new[] { "Tag", "Byte Count", "Lower Address" }.Select(c => Cell(grid, 0, c)));
		}, "Error");
	}

	[Fact]
	public void ColumnSettingsReachTheMasterConfigurationAndThePages()
	{
		OnPage(RequestSetupDisplay.PAGE_NAME_BLOCK, (w, page) =>
		{
			ExerciserTest test = ((RequestSetupDisplay)page).TestFather;
			AnalyzerControlConfig master = test.Master_AnalyzerControl_Config;
			PreferencesWindow preferences = master.PreferencesWindow;
			preferences.Show();
			Find<TabControl>(preferences, "tabControl1").SelectedIndex = 1;
			Application.DoEvents();
			Click(page, "b_add_line");

			Grid(page).Columns["Errors"].Width = 123;
			Application.DoEvents();
			// Item 4 of the behavior packet viewer's stored configuration is the column width
			// table keyed by column name.
			Hashtable widths = (Hashtable)master.readAnalyzerControlConfiguration(AnalyzerControlConfig.AnalyzerControlTypes.BEHAVIOR_PACKETVIEWER)[4];
			Assert.Equal(123, widths["Errors"]);
			Assert.Contains("Errors = 123", Find<Label>(preferences, "l_widths1").Text);

			Find<TextBox>(preferences, "tb_columns1").Text = "Line No;Repeat;Errors";
			Click(preferences, "b_set_columns1");
			// The new column list takes effect at once: Repeat appears, and Errors keeps the width
			// set before.
			Assert.Equal("0", Cell(Grid(page), 0, "Repeat"));
			Assert.Equal(123, Grid(page).Columns["Errors"].Width);
			preferences.Close();
		});
	}
}
