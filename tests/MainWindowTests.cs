/*
 * Starts the main window and checks its first state, then walks every overview button to its page
 * and back through the first View item. ShownPage fails unless exactly one page is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using Xunit;
using static UiThread;

/// <summary>
/// The program's start: the real main window, with the instrument stand-in found by ProgId beside
/// the test assembly, opens one online session whose pages are reached through its overview.
/// </summary>
public class MainWindowTests
{
	private static MenuItem Menu(MainWindow w, string text)
	{
		return w.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
	}

	private static TestPage ShownPage(MainWindow w)
	{
		return All(w).OfType<TestPage>().Single(p => ((Control)p).Visible);
	}

	[Fact]
	public void StartOpensOnlineSessionWithPagesBuiltAndOverviewShown()
	{
		UiThread.Run(() =>
		{
			using (MainWindow w = new MainWindow(null))
			{
				w.Show();
				Application.DoEvents();

				Assert.Contains("(Port: 1)", w.Text);
				Assert.True(All(w).OfType<ExerciserTestOverview>().Single().Visible);
				List<TestPage> pages = All(w).OfType<TestPage>().ToList();
				// Nine pages are built at start, and all stay hidden while the overview shows.
				Assert.Equal(9, pages.Count);
				Assert.All(pages, p => Assert.False(((Control)p).Visible));

				string[] actions = Menu(w, "&Action").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
				// Only the first four Action items are compared, separator included.
				Assert.Equal(new[] { "Link Up", "-", "Run", "Stop" }, actions.Take(4));
				Assert.True(Menu(w, "&Action").MenuItems.Cast<MenuItem>().First().Enabled);
				Assert.Equal(new[] { "&Copy", "&Paste", "-" }, Menu(w, "&Edit").MenuItems.Cast<MenuItem>().Select(m => m.Text).Take(3));
			}
		});
	}

	[Fact]
	public void EveryPageIsReachedThroughTheOverview()
	{
		UiThread.Run(() =>
		{
			using (MainWindow w = new MainWindow(null))
			{
				w.Show();
				Application.DoEvents();
				ExerciserTestOverview overview = All(w).OfType<ExerciserTestOverview>().Single();
				MenuItem viewOverview = Menu(w, "&View").MenuItems[0];
				// Hidden buttons are not choices, so only visible ones are counted and clicked.
				List<Button> choices = All(overview).OfType<Button>().Where(b => b.Visible).ToList();
				Assert.Equal(9, choices.Count);

				foreach (Button choice in choices)
				{
					choice.PerformClick();
					Application.DoEvents();
					Assert.False(overview.Visible);
					// Each button's text equals the PageName of the page it shows.
					Assert.Equal(choice.Text, ShownPage(w).PageName);

					viewOverview.PerformClick();
					Application.DoEvents();
					Assert.True(overview.Visible);
					// Going back to the overview hides every page again.
					Assert.DoesNotContain(All(w).OfType<TestPage>(), p => ((Control)p).Visible);
				}
			}
		});
	}
}
