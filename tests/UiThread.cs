using System;
using System.Collections.Concurrent;
using System.Threading;

/// <summary>
/// Runs the tests' window work on one long-lived STA thread, the way the program has one UI
/// thread: Mono's WinForms serves a single UI thread per process (its synchronization context
/// posts to the thread that made the first control).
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
}
