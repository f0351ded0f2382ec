using System; using System.IO; using System.Linq; using System.Windows.Forms; using Xunit;
using Dbasic;
using static Program;

public class ClockTests {
	public ClockTests() { File.Delete(Settings); }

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
			Assert.Contains(Get(p, "__main_ibtime").Text, new[] { DateTime.Now.ToString("HH:mm"), DateTime.Now.AddSeconds(-2).ToString("HH:mm") });
			Assert.Equal(DateTime.Now.AddSeconds(-2).ToString("dddd, dd MMMM", b4p.cul), Get(p, "__main_ibdate").Text);
			Assert.Equal("73%", Get(p, "__main_ibbattery").Text);
		}));
	}
}
