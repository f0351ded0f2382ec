// Runs the clock program as a user would: a Windows Forms timer on the program's thread takes
// the running program from the thread's data slot "b4p" and does one step of the test at a time.
using System; using System.IO; using System.Linq; using System.Threading; using System.Windows.Forms;
using Dbasic;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Program {
	public static string Settings = Path.Combine(Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath), "settings.ini");

	/// <summary>
	/// Starts the program and runs each step on a tick until it returns true; after the last step
	/// the main form is closed, and Run returns true. When a step throws or is not done in 20
	/// seconds, every box is closed, then the main form, and Run fails.
	/// </summary>
	public static bool Run(params Func<b4p, bool>[] steps) {
		int next = 0; Exception failure = null; DateTime end = DateTime.Now.AddSeconds(20);
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += delegate {
			b4p p = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
			if (p == null) return;
			if (failure == null && DateTime.Now > end) failure = new TimeoutException("step " + next + " not done");
			if (failure != null) {
				Form[] boxes = Application.OpenForms.Cast<Form>().Where(f => f != p.mainForm).ToArray();
				foreach (Form box in boxes) box.Close();
				if (boxes.Length == 0 && p.mainForm != null && next <= steps.Length) { next = steps.Length + 1; Post(b => b.mainForm.Close())(p); }
				return;
			}
			if (next > steps.Length) return;
			try {
				if (next == steps.Length) { next++; Post(b => b.mainForm.Close())(p); return; }
				int step = next++;
				if (!steps[step](p)) next = step;
			} catch (Exception e) { failure = e; }
		};
		timer.Start();
		new b4p(new string[0]);
		timer.Dispose();
		Thread.SetData(Thread.GetNamedDataSlot("b4p"), null);
		if (failure != null) throw new Exception("step failed", failure);
		Xunit.Assert.True(next >= steps.Length, "the program ended at step " + next);
		return next > steps.Length;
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

	/// <summary>
	/// A step whose action is posted to the message loop, so that a box it opens runs outside the
	/// tick, whose timer does not fire again until the tick ends.
	/// </summary>
	public static Func<b4p, bool> Post(Action<b4p> action) {
		return p => { p.mainForm.BeginInvoke((MethodInvoker)delegate { action(p); }); return true; };
	}

	public static Func<b4p, bool> Click(string control) { return Post(p => ((Button)Get(p, control)).PerformClick()); }

	public static MenuItem Item(Menu menu, string text) { return menu.MenuItems.Cast<MenuItem>().First(i => i.Text == text); }

	public static Control Get(b4p p, string name) { return (Control)p.htControls[name]; }
}
