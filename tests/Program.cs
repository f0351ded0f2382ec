// Runs the clock program as a user would: a Windows Forms timer on the program's thread takes
// the running program from the thread's data slot "b4p" and does one step of the test at a time.
using System; using System.IO; using System.Linq; using System.Threading; using System.Windows.Forms;
using Dbasic;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Program {
	public static string Settings = Path.Combine(Path.GetDirectoryName(typeof(b4p).Assembly.Location), "settings.ini");

	/// <summary>
	/// Starts the program and runs each step on a tick until it returns true; after the last step
	/// the main form is closed. Fails when a step throws or is not done in 20 seconds.
	/// </summary>
	public static void Run(params Func<b4p, bool>[] steps) {
		int next = 0; Exception failure = null; DateTime end = DateTime.Now.AddSeconds(20);
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += delegate {
			b4p p = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
			if (p == null || failure != null) return;
			try {
				if (DateTime.Now > end) throw new TimeoutException("step " + next + " not done");
				if (next == steps.Length) { next++; p.mainForm.Close(); return; }
				if (next > steps.Length) return;
				int step = next++;
				if (!steps[step](p)) next = step;
			} catch (Exception e) { failure = e; Application.Exit(); }
		};
		timer.Start();
		new b4p(new string[0]);
		timer.Dispose();
		Thread.SetData(Thread.GetNamedDataSlot("b4p"), null);
		if (failure != null) throw new Exception("step failed", failure);
		Xunit.Assert.True(next >= steps.Length, "the program ended at step " + next);
	}

	/// <summary>
	/// A step that presses the button of the open box with this caption.
	/// </summary>
	public static Func<b4p, bool> Answer(string caption, string button) {
		return p => {
			Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
			if (box == null) return false;
			box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			return true;
		};
	}

	public static Func<b4p, bool> Do(Action<b4p> action) { return p => { action(p); return true; }; }

	public static Control Get(b4p p, string name) { return (Control)p.htControls[name]; }
}
