/*
 * End-to-end tests of the clock program. Each test passes steps to Program.Run, which starts the
 * program and runs one step per timer tick. Steps answer message boxes, click controls and check
 * labels. Settings is the settings file that the program loads at start, saves on close and
 * deletes on reset.
 */
using System; using System.Drawing; using System.IO; using System.Linq; using System.Threading; using System.Windows.Forms; using Xunit;
using Dbasic;
using static Program;

public class ClockTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts without a settings file. The
	/// program then starts with colour -1 and font sizes 10 and 20.
	/// </summary>
	public ClockTests() { File.Delete(Settings); }

	static void AssertSettings(b4p p, int colour, float dateSize, float timeSize) {
		Assert.Equal(colour, Get(p, "__main_ibdate").ForeColor.ToArgb());
		Assert.Equal(colour, Get(p, "__main_ibtime").ForeColor.ToArgb());
		Assert.Equal(dateSize, Get(p, "__main_ibdate").Font.Size);
		Assert.Equal(timeSize, Get(p, "__main_ibtime").Font.Size);
	}

	/// <summary>
	/// The fake battery folder is read through POWER_SUPPLY_DIR. The wait step holds until the
	/// battery label no longer reads "0%".
	/// </summary>
	[Fact]
	public void StartShowsTimeDateAndBattery() {
		string batteries = Path.Combine(Path.GetTempPath(), "clock-power");
		Directory.CreateDirectory(Path.Combine(batteries, "BAT0"));
		File.WriteAllText(Path.Combine(batteries, "BAT0", "type"), "Battery\n");
		File.WriteAllText(Path.Combine(batteries, "BAT0", "capacity"), "73\n");
		Environment.SetEnvironmentVariable("POWER_SUPPLY_DIR", batteries);
		Run(Answer("Controls:", "OK"), p => Get(p, "__main_ibbattery").Text != "0%", Do(p => {
			Assert.Equal("Just-a-Clock v.1.4", p.mainForm.Text);
			Assert.Equal(Screen.PrimaryScreen.Bounds, p.mainForm.Bounds);
			Assert.Equal("Menu", p.mainForm.Menu.MenuItems[0].Text);
			// The minute may roll over between the program's update and this check, so either
			// reading is accepted.
			Assert.Contains(Get(p, "__main_ibtime").Text, new[] { DateTime.Now.ToString("HH:mm"), DateTime.Now.AddSeconds(-2).ToString("HH:mm") });
			Assert.Equal(DateTime.Now.AddSeconds(-2).ToString("dddd, dd MMMM", b4p.cul), Get(p, "__main_ibdate").Text);
			Assert.Equal("73%", Get(p, "__main_ibbattery").Text);
		}));
	}

	[Fact]
	public void LayoutFollowsTheScreenOnResize() {
		Rectangle screen = Screen.PrimaryScreen.Bounds;
		// For a screen 768 high: (768 - 52) / 3.0 * 2 = 477.33, truncated to 477 for the time
		// label, which leaves 239 for the date label.
		int timeHeight = (int)((screen.Height - 52) / 3.0 * 2);
		Run(Answer("Controls:", "OK"), Do(p => {
			// The time width is spoiled and the form shrunk by one pixel to raise Resize; the
			// layout must then be rebuilt from the screen size.
			Get(p, "__main_ibtime").Width = 10;
			p.mainForm.Width -= 1;
			Control time = Get(p, "__main_ibtime"), date = Get(p, "__main_ibdate");
			Assert.Equal(new Rectangle(0, p.mainForm.Top, screen.Width, timeHeight), time.Bounds);
			Assert.Equal(new Rectangle(0, time.Bottom, screen.Width, screen.Height - 52 - timeHeight), date.Bounds);
			Assert.Equal(ContentAlignment.TopCenter, ((Label)date).TextAlign);
		}));
	}

	[Fact]
	public void SettingsLoadAtStart() {
		File.WriteAllText(Settings, "-65536\n12\n26\n");
		Run(Answer("Controls:", "OK"), Do(p => AssertSettings(p, -65536, 12, 26)));
		File.WriteAllText(Settings, "red\n12\n26\n");
		// A colour that is not a number brings up the error box, and the step waits until the
		// program has deleted the file. A file of two lines starts with the defaults.
		Run(Answer("Ошибка:", "OK"), p => !File.Exists(Settings));
		File.WriteAllText(Settings, "1\n2\n");
		Run(Answer("Controls:", "OK"), Do(p => AssertSettings(p, -1, 10, 20)));
	}

	[Fact]
	public void SettingsSaveOnClose() {
		File.WriteAllText(Settings, "-65536\n12\n26\n");
		Run(Answer("Controls:", "OK"));
		Assert.Equal(new[] { "-65536", "12", "26" }, File.ReadAllLines(Settings));
		File.Delete(Settings);
		Directory.CreateDirectory(Settings);
		try {
			// Saving into a directory fails. Run returns false because the program ends at the
			// Post step's close, before Run's own closing step.
			Assert.False(Run(Answer("Controls:", "OK"), Post(p => p.mainForm.Close()), Answer("File saving error:", "OK")));
		} finally { Directory.Delete(Settings); }
	}

	[Fact]
	public void TimeClickChoosesColour() {
		Run(Answer("Controls:", "OK"),
			Click("__main_ibtime"), Answer("Color", "Cancel"), Do(p => AssertSettings(p, -1, 10, 20)),
			Click("__main_ibtime"), Answer("Color", "OK"), Do(p => AssertSettings(p, Color.Black.ToArgb(), 10, 20)));
	}

	[Fact]
	public void BatteryClickResetsSettings() {
		File.WriteAllText(Settings, "-65536\n12\n26\n");
		// Reset sets colour -16743936, which differs from the start colour -1.
		Run(Answer("Controls:", "OK"),
			Click("__main_ibbattery"), Answer("Reset?", "Cancel"), Do(p => { AssertSettings(p, -65536, 12, 26); Assert.True(File.Exists(Settings)); }),
			Click("__main_ibbattery"), Answer("Reset?", "OK"), Do(p => { AssertSettings(p, -16743936, 10, 20); Assert.False(File.Exists(Settings)); }));
	}

	/// <summary>
	/// Posting lets a box opened by the menu item run outside the tick.
	/// </summary>
	static Func<b4p, bool> ContextMenu(string item) { return Post(p => Item(p.mainForm.ContextMenu, item).PerformClick()); }

	[Fact]
	public void ContextMenuChangesFontsDonatesAndExits() {
		// The fake xdg-open, first on PATH, writes its argument into "opened". Other.Shell calls
		// it on Unix.
		string bin = Path.Combine(Path.GetTempPath(), "clock-bin"), opened = Path.Combine(bin, "opened");
		Directory.CreateDirectory(bin);
		File.Delete(opened);
		File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
		System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
		Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
		// Font+ adds 1 to the date size and 3 to the time size: 10 to 11, 20 to 23; two Font-
		// steps give 9 and 17. Exit ends the program itself, so Run returns false.
		Assert.False(Run(Answer("Controls:", "OK"),
			ContextMenu("Font+"), Do(p => AssertSettings(p, -1, 11, 23)),
			ContextMenu("Font-"), ContextMenu("Font-"), Do(p => AssertSettings(p, -1, 9, 17)),
			ContextMenu("Donate"), Answer("Donate:", "OK"),
			ContextMenu("Exit")));
		Assert.Equal(new[] { "-1", "9", "17" }, File.ReadAllLines(Settings));
		// The script runs as a separate process, so this waits up to five seconds for its file.
		for (int i = 0; i < 50 && !File.Exists(opened); i++) Thread.Sleep(100);
		Assert.StartsWith("http://donate.", File.ReadAllText(opened));
	}

	[Fact]
	public void MenuExitClosesAndSaves() {
		Assert.False(Run(Answer("Controls:", "OK"), Post(p => Item(p.mainForm.Menu.MenuItems[0], "Exit").PerformClick())));
		Assert.Equal(new[] { "-1", "10", "20" }, File.ReadAllLines(Settings));
	}
}
