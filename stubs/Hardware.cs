// Stand-in for the device's power library (System.Hardware): keeping the device awake and its
// backlight on has nothing to do on a desktop, so both calls do nothing.
namespace System {
public class Hardware {
	public void KeepAlive() { }
	public void BackLightOn() { }
}
}
