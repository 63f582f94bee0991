using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite;
using Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite.Data;
using Xunit;
using static UiThread;

/// <summary>
/// Setup files (*.exs) through the File menu of the program's main window (online on the
/// instrument stand-in): the file dialogs and the setup items dialog are answered from a timer,
/// as a user would.
/// </summary>
public class SetupFileTests
{
	#region Helpers

	/// <summary>
	/// How the dialogs are answered: a file dialog gets Path, the setup items dialog keeps the
	/// groups in Pick (all offered when null) and Description (unchanged when null), a message box
	/// gets the button Reply. Seen holds each dialog's title, a message box's as "title: text".
	/// </summary>
	private class Answers
	{
		public string Path;
		public SaveControl.SAVEITEMGROUPS[] Pick;
		public string Description;
		public string Reply = "OK";
		public List<string> Seen = new List<string>();
	}

	/// <summary>
	/// Runs action while answering every dialog it opens on this thread (Mono's file dialog by its
	/// file name box, Mono's message box keeps its text in msgbox_text); a dialog that can't be
	/// answered is closed and noted in Seen.
	/// </summary>
	private static void Answering(Answers answers, Action action)
	{
		HashSet<Form> answered = new HashSet<Form>();
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired && answered.Add(f)).ToList())
			{
				try
				{
					if (f is SaveExportDialog)
					{
						answers.Seen.Add(f.Text);
						if (answers.Pick != null)
							foreach (TreeNode group in All(f).OfType<TreeView>().Single().Nodes)
								group.Checked = answers.Pick.Contains((SaveControl.SAVEITEMGROUPS)group.Tag);
						if (answers.Description != null) All(f).OfType<TextBox>().Single().Text = answers.Description;
						Click(f, "b_ok");
					}
					else if (f.GetType().Name == "MessageBoxForm")
					{
						answers.Seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
						Button reply = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answers.Reply);
						if (reply != null) reply.PerformClick();
						else f.Close();
					}
					else
					{
						answers.Seen.Add(f.Text);
						All(f).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = answers.Path;
						All(f).OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
					}
				}
				catch (Exception e)
				{
					answers.Seen.Add("unanswered " + f.Text + ": " + e.Message);
					f.Close();
				}
			}
		};
		timer.Start();
		action();
		timer.Stop();
	}

	/// <summary>
	/// Starts the program (on the setup file given, as its argument) while answering its dialogs.
	/// </summary>
	private static MainWindow Start(string setupfile, Answers answers)
	{
		MainWindow w = null;
		Answering(answers, () =>
		{
			w = new MainWindow(setupfile);
			w.Show();
			Application.DoEvents();
		});
		return w;
	}

	private static void FileMenu(MainWindow w, string item, Answers answers)
	{
		MenuItem file = w.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&File");
		Answering(answers, () => file.MenuItems.Cast<MenuItem>().Single(m => m.Text == item).PerformClick());
	}

	private static ExerciserTest Session(MainWindow w)
	{
		return All(w).OfType<GeneralDisplay>().Single().TestFather;
	}

	/// <summary>
	/// Shows the session's page the way its overview does.
	/// </summary>
	private static Control Page(ExerciserTest test, ExerciserTest.TEST_PAGE page)
	{
		test.CurrentTestPage = page;
		test.ShowOverview = false;
		Application.DoEvents();
		return All(test.TestView).OfType<TestPage>().Cast<Control>().Single(p => p.Visible);
	}

	/// <summary>
	/// Changes the General page (scrambler off, Tx lane 3 inverted) and gives Block Memory's
	/// hardware channel B a line with gap 77; both applied.
	/// </summary>
	private static void ChangeGeneralAndBlockMemory(ExerciserTest test)
	{
		Control general = Page(test, ExerciserTest.TEST_PAGE.TEST_PAGE_GENERAL);
		Find<ComboBox>(general, "cb_scrambler").SelectedIndex = 0;
		Find<RadioButton>(general, "rb_tx_lp_3_inv").Checked = true;
		Click(general, "b_apply");

		Control block = Page(test, ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY);
		Find<ComboBox>(block, "cb_channel").SelectedIndex = 1;
		Click(block, "b_add_line");
		((TLPReqBehavior)Find<PropertyGrid>(block, "pg_line").SelectedObject).Beh_Gap = 77;
		Click(block, "b_apply");
	}

	/// <summary>
	/// Whether the General page shows those changes.
	/// </summary>
	private static bool GeneralChanged(ExerciserTest test)
	{
		Control general = Page(test, ExerciserTest.TEST_PAGE.TEST_PAGE_GENERAL);
		return Find<ComboBox>(general, "cb_scrambler").SelectedIndex == 0 && Find<RadioButton>(general, "rb_tx_lp_3_inv").Checked;
	}

	/// <summary>
	/// The gaps of the lines Block Memory shows for hardware channel B.
	/// </summary>
	private static uint[] ChannelBGaps(ExerciserTest test)
	{
		Control block = Page(test, ExerciserTest.TEST_PAGE.TEST_PAGE_BLOCK_MEMORY);
		Find<ComboBox>(block, "cb_channel").SelectedIndex = 1;
		ListBox lines = Find<ListBox>(block, "lb_lines");
		List<uint> gaps = new List<uint>();
		for (int i = 0; i < lines.Items.Count; i++)
		{
			lines.SelectedIndex = i;
			gaps.Add(((TLPReqBehavior)Find<PropertyGrid>(block, "pg_line").SelectedObject).Beh_Gap);
		}
		return gaps.ToArray();
	}

	/// <summary>
	/// Runs body with a new folder, removed afterwards.
	/// </summary>
	private static void InTempFolder(Action<string> body)
	{
		string folder = Path.Combine(Path.GetTempPath(), "SetupFileTests" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		try { body(folder); }
		finally { Directory.Delete(folder, true); }
	}

	/// <summary>
	/// A setup saved by the program through File > Save As, with General and Block Memory changed.
	/// </summary>
	private static void SaveChangedSetup(string file)
	{
		using (MainWindow w = Start(null, new Answers()))
		{
			ChangeGeneralAndBlockMemory(Session(w));
			FileMenu(w, "Save &As...", new Answers { Path = file, Description = "changed <General> & Block Memory" });
		}
	}

	#endregion

	[Fact]
	public void SavedSetupOpensAgainWithTheSameContent()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "run1.exs");
			using (MainWindow w = Start(null, new Answers()))
			{
				ExerciserTest test = Session(w);
				ChangeGeneralAndBlockMemory(test);
				Answers save = new Answers { Path = file, Description = "changed <General> & Block Memory" };
				FileMenu(w, "&Save", save);
				Assert.Equal(new[] { "Save As", "Save Setup" }, save.Seen);
				Assert.Equal(file, test.TestPath);
				Assert.Contains("run1 (Port: 1)", w.Text);
			}

			Answers open = new Answers();
			using (MainWindow w = Start(file, open))
			{
				ExerciserTest test = Session(w);
				Assert.Equal(new[] { "Open Setup" }, open.Seen);
				Assert.Equal("Setup Opened", test.StatusBarText);
				Assert.Equal(file, test.TestPath);
				Assert.Equal("changed <General> & Block Memory", test.Description);
				Assert.True(GeneralChanged(test));
				Assert.Equal(new uint[] { 77 }, ChannelBGaps(test));
			}
		}));
	}

	[Fact]
	public void ImportLoadsOnlyTheSectionPicked()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "source.exs");
			SaveChangedSetup(file);

			using (MainWindow w = Start(null, new Answers()))
			{
				ExerciserTest test = Session(w);
				Answers import = new Answers { Path = file, Pick = new[] { SaveControl.SAVEITEMGROUPS.BLOCK_MEMORY_SETUP } };
				FileMenu(w, "&Import...", import);
				Assert.Equal(new[] { "Import", "Import Setup" }, import.Seen);
				Assert.Equal(new uint[] { 77 }, ChannelBGaps(test));
				Assert.False(GeneralChanged(test));
				Assert.Null(test.TestPath);
			}
		}));
	}

	[Fact]
	public void FileWithAnUndeclaredElementIsRefusedAndNothingIsLoaded()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "broken.exs");
			SaveChangedSetup(file);
			File.WriteAllText(file, File.ReadAllText(file).Replace(ExerciserTest.SETUP_XML_STOP_TEXT, "<MoreSetup/>\n" + ExerciserTest.SETUP_XML_STOP_TEXT));

			// Given at start: refused, and the program opens the default session instead.
			Answers open = new Answers();
			using (MainWindow w = Start(file, open))
			{
				ExerciserTest test = Session(w);
				Assert.Equal(2, open.Seen.Count);
				Assert.StartsWith("Error reading setup from XML-file\nfile: " + file + ": XML validation error: ", open.Seen[0]);
				Assert.Contains("'MoreSetup'", open.Seen[0]);
				Assert.Equal("Open Setup: unable to open/create setup\n" + file, open.Seen[1]);
				Assert.Null(test.TestPath);
				Assert.False(GeneralChanged(test));
				Assert.Empty(ChannelBGaps(test));

				// Imported: refused before anything of the session changes.
				Answers import = new Answers { Path = file };
				FileMenu(w, "&Import...", import);
				Assert.Equal(2, import.Seen.Count);
				Assert.StartsWith("Error reading setup from XML-file", import.Seen[1]);
				Assert.False(GeneralChanged(test));
				Assert.Empty(ChannelBGaps(test));
			}
		}));
	}

	[Fact]
	public void ExportWritesTheSetupAndLeavesTheSessionsPath()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string saved = Path.Combine(folder, "saved.exs");
			string exported = Path.Combine(folder, "exported.exs");
			using (MainWindow w = Start(null, new Answers()))
			{
				ExerciserTest test = Session(w);
				FileMenu(w, "Save &As...", new Answers { Path = saved, Description = "saved" });
				ChangeGeneralAndBlockMemory(test);
				Answers export = new Answers { Path = exported, Description = "exported" };
				FileMenu(w, "&Export...", export);
				Assert.Equal(new[] { "Export", "Export Setup" }, export.Seen);
				Assert.Equal(saved, test.TestPath);
				Assert.Equal("saved", test.TestName);
				Assert.Equal("saved", test.Description);
			}

			using (MainWindow w = Start(exported, new Answers()))
			{
				ExerciserTest test = Session(w);
				Assert.Equal("exported", test.Description);
				Assert.True(GeneralChanged(test));
				Assert.Equal(new uint[] { 77 }, ChannelBGaps(test));
			}
		}));
	}

	[Fact]
	public void CloseAsksToSaveAndYesSavesToTheSessionsPath()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "closing.exs");
			using (MainWindow w = Start(null, new Answers()))
			{
				FileMenu(w, "Save &As...", new Answers { Path = file });
				ChangeGeneralAndBlockMemory(Session(w));
				Answers close = new Answers { Reply = "Yes" };
				FileMenu(w, "&Close", close);
				Assert.Equal(new[] { "closing setup ...: Do you want to save 'closing' ?", "Save Setup" }, close.Seen);
				Assert.Null(Session(w).TestPath);
			}

			using (MainWindow w = Start(file, new Answers()))
			{
				Assert.True(GeneralChanged(Session(w)));
				Assert.Equal(new uint[] { 77 }, ChannelBGaps(Session(w)));
			}
		}));
	}

	[Fact]
	public void NothingExternalThatAFileNamesIsFetched()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "external.exs");
			File.WriteAllText(Path.Combine(folder, "external.dtd"), "<!ENTITY who \"fetched\">");
			SaveChangedSetup(file);
			File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), "<description>.*</description>", "<description>&who;</description>")
				.Replace("<exerciser_setup ", "<!DOCTYPE exerciser_setup SYSTEM \"external.dtd\">\n<exerciser_setup "));

			using (MainWindow w = Start(null, new Answers()))
			{
				Answers import = new Answers { Path = file };
				FileMenu(w, "&Import...", import);
				Assert.Equal(2, import.Seen.Count);
				Assert.StartsWith("Error reading setup from XML-file", import.Seen[1]);
				Assert.Equal(ExerciserTest.TEST_NO_DESCRIPTION, Session(w).Description);
			}
		}));
	}

	/// <summary>
	/// Without an instrument the session starts on the default setup, the file the registry names.
	/// </summary>
	[Fact]
	public void OfflineSessionStartsOnTheDefaultSetup()
	{
		InTempFolder(folder => UiThread.Run(() =>
		{
			string file = Path.Combine(folder, "default.exs");
			SaveChangedSetup(file);
			RegistryKey key = Registry.CurrentUser.CreateSubKey(HelperFunctions.RegKeyName);
			object before = key.GetValue("DefaultSetup");
			key.SetValue("DefaultSetup", file);
			try
			{
				using (MainWindow w = Start(null, new Answers()))
				{
					Answers none = new Answers();
					ExerciserTest test = null;
					Answering(none, () => test = new ExerciserTest(w, new Panel(), "Untitled", null, 0, null, null, ExerciserTest.TEST_SESSION_TYPES.TOUPSTREAM));
					Assert.Empty(none.Seen);
					Assert.Equal("Default Setup Created", test.StatusBarText);
					Assert.True(GeneralChanged(test));
					Assert.Equal(new uint[] { 77 }, ChannelBGaps(test));

					// Offline the session type is the user's: importing another section keeps it.
					test.SessionType = ExerciserTest.TEST_SESSION_TYPES.TODOWNSTREAM;
					MethodInfo import = typeof(ExerciserTest).GetMethod("importTestFromFile", BindingFlags.NonPublic | BindingFlags.Instance);
					Assert.True((bool)import.Invoke(test, new object[] { file, new[] { SaveControl.SAVEITEMS.BLOCK_MEMORY_HWB_SETUP }, false }));
					Assert.Equal(ExerciserTest.TEST_SESSION_TYPES.TODOWNSTREAM, test.SessionType);
				}
			}
			finally
			{
				if (before == null) key.DeleteValue("DefaultSetup", false);
				else key.SetValue("DefaultSetup", before);
			}
		}));
	}
}
