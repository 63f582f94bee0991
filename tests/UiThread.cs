using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Runs the tests' window work on one long-lived STA thread, the way the program has one UI
/// thread: Mono's WinForms serves a single UI thread per process (its synchronization context
/// posts to the thread that made the first control); and finds and clicks controls there.
/// </summary>
internal static class UiThread
{
	private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

	static UiThread()
	{
		Thread ui = new Thread(() =>
		{
			foreach (Action a in work.GetConsumingEnumerable()) a();
		});
		ui.IsBackground = true;
		ui.SetApartmentState(ApartmentState.STA);
		ui.Start();
	}

	public static void Run(Action body)
	{
		Exception failure = null;
		using (ManualResetEventSlim done = new ManualResetEventSlim())
		{
			work.Add(() =>
			{
				try { body(); }
				catch (Exception e) { failure = e; }
				finally { done.Set(); }
			});
			done.Wait();
		}
		if (failure != null) throw new Exception("on the UI thread", failure);
	}

	public static IEnumerable<Control> All(Control root)
	{
		foreach (Control c in root.Controls)
		{
			yield return c;
			foreach (Control d in All(c)) yield return d;
		}
	}

	public static T Find<T>(Control root, string name) where T : Control
	{
		return All(root).OfType<T>().Single(c => c.Name == name);
	}

	/// <summary>
	/// Clicks a control as the user does (its Click event), e.g. a picture button or a label.
	/// </summary>
	public static void Click(Control c)
	{
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		Application.DoEvents();
	}

	public static void Click(Control root, string button)
	{
		Find<Button>(root, button).PerformClick();
		Application.DoEvents();
	}
}
