// Stand-in for the dzHW device library: the battery level is read from Linux's power supply
// folder, /sys/class/power_supply, or the folder named by the environment variable
// POWER_SUPPLY_DIR.
namespace dzHW {
using System; using System.IO;

public class dzHW {
	/// <summary>
	/// The capacity in percent of the first battery, or 255, the device API's value for unknown,
	/// where there is none.
	/// </summary>
	public int GetBatteryLifePercent() {
		string folder = Environment.GetEnvironmentVariable("POWER_SUPPLY_DIR") ?? "/sys/class/power_supply";
		if (!Directory.Exists(folder)) return 255;
		string[] supplies = Directory.GetDirectories(folder);
		Array.Sort(supplies, StringComparer.Ordinal);
		foreach (string supply in supplies) {
			string type = Path.Combine(supply, "type"), capacity = Path.Combine(supply, "capacity");
			if (File.Exists(type) && File.ReadAllText(type).Trim() == "Battery" && File.Exists(capacity))
				return int.Parse(File.ReadAllText(capacity).Trim());
		}
		return 255;
	}
}
}
