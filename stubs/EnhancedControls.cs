// Stand-in for the Dbasic.EnhancedControls runtime: the program's controls, each built on the
// Windows Forms control of its kind, and the dispatch of their events to the program's subs.
// Written from the program's calls alone.
namespace Dbasic.EnhancedControls {
using System; using System.Collections; using System.Drawing; using System.Reflection; using System.Windows.Forms;

/// <summary>
/// A control that joins its own events to subs.
/// </summary>
public interface IEnhancedControl { void AddRunTimeEvent(string eventName, string subName); }

/// <summary>
/// The arguments of a library object's event, naming the event for CEnhancedObject.MetapelEruim.
/// </summary>
public class LibraryEventArgs : EventArgs {
	public readonly string eventName;
	public LibraryEventArgs(string eventName) { this.eventName = eventName; }
}

/// <summary>
/// Finds controls by name and runs the sub of an event, found in b4p.htSubs by the name
/// "field name_event".
/// </summary>
public class CEnhancedObject {
	b4p b;
	/// <summary>
	/// Each library object mapped to its field name.
	/// </summary>
	public Hashtable htShemotAzamim = new Hashtable();

	public CEnhancedObject(b4p b) { this.b = b; }
	/// <summary>
	/// The control of the module stored under "__module_name", in lower case.
	/// </summary>
	public object GetControlStringOrRef(string module, string name) {
		return b.htControls["__" + module.ToLower() + "_" + name.ToLower()];
	}
	/// <summary>
	/// The handler of every library object's events.
	/// </summary>
	public void MetapelEruim(object sender, EventArgs e) {
		RunSub(htShemotAzamim[sender] + "_" + ((LibraryEventArgs)e).eventName);
	}
	/// <summary>
	/// Runs the sub subName each time the object's event eventName is raised.
	/// </summary>
	public void AddRunTimeEvent(object control, string name, string eventName, string subName) {
		EventInfo ev = control.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
		EventHandler run = delegate { RunSub(subName); };
		ev.AddEventHandler(control, Delegate.CreateDelegate(ev.EventHandlerType, run.Target, run.Method));
	}
	/// <summary>
	/// Joins the event to the sub "name_sub" when the program has one.
	/// </summary>
	internal void AddEvent(object control, string name, string eventName, string sub) {
		if (b.htSubs.ContainsKey(name + "_" + sub)) AddRunTimeEvent(control, name, eventName, name + "_" + sub);
	}
	void RunSub(string subName) {
		if (b.htSubs.ContainsKey(subName)) ((b4p.del0)b.htSubs[subName])();
	}
}

public class CEnhancedForm : Form, IEnhancedControl {
	b4p b;
	public string name;
	/// <summary>
	/// The form's drawing surface, a bitmap shown as its background.
	/// </summary>
	public Graphics graphics;

	public CEnhancedForm(b4p b) {
		this.b = b;
		Bitmap surface = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
		BackgroundImage = surface;
		BackgroundImageLayout = ImageLayout.None;
		graphics = Graphics.FromImage(surface);
	}
	public void AddEvents() {
		b.CEnhancedObject.AddEvent(this, name, "FormClosing", "close");
		b.CEnhancedObject.AddEvent(this, name, "Shown", "show");
	}
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	/// <summary>
	/// The first form shown is the main form, which the message loop runs.
	/// </summary>
	public void show() {
		if (b.mainForm == null) b.mainForm = b.shownForm = this;
		Show();
	}
	public void close() { Close(); }
	/// <summary>
	/// Closing the main form ends the program.
	/// </summary>
	protected override void OnFormClosed(FormClosedEventArgs e) {
		base.OnFormClosed(e);
		if (this == b.mainForm) b.CloseProgram();
	}
}

public class CEnhancedButton : Button, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedButton(b4p b) { this.b = b; }
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "Click", "click"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

public class CEnhancedImageButton : Button, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedImageButton(b4p b) {
		this.b = b;
		FlatStyle = FlatStyle.Flat;
		FlatAppearance.BorderSize = 0;
		TextAlign = ContentAlignment.MiddleCenter;
	}
	public string imageMode { set { BackgroundImageLayout = value == "cCenterImage" ? ImageLayout.Center : ImageLayout.Stretch; } }
	/// <summary>
	/// Lets the background show where the image has the program's transparent colour.
	/// </summary>
	public bool Transparent { set { if (value && BackgroundImage is Bitmap) ((Bitmap)BackgroundImage).MakeTransparent(b.transColor); } }
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "Click", "click"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

public class CEnhancedLabel : Label, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedLabel(b4p b) { this.b = b; }
	public bool MyEnabled { get { return Enabled; } set { Enabled = value; } }
	public bool Transparent { set { if (value) BackColor = Color.Transparent; } }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

public class CEnhancedTextBox : TextBox, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedTextBox(b4p b) { this.b = b; }
	public bool multiline { get { return Multiline; } set { Multiline = value; } }
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "KeyPress", "keypress"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

public class CEnhancedNumUpDown : NumericUpDown, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedNumUpDown(b4p b) { this.b = b; }
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "ValueChanged", "valuechanged"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

/// <summary>
/// A Windows Forms timer, so that ShowError can pause it.
/// </summary>
public class CEnhancedTimer : Timer, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedTimer(b4p b) { this.b = b; }
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "Tick", "tick"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}

public class CEnhancedMenu : MenuItem, IEnhancedControl {
	b4p b;
	public string name;
	public CEnhancedMenu(b4p b) { this.b = b; }
	/// <summary>
	/// Puts the item on the named form's menu bar, or under the named menu item.
	/// </summary>
	public void AddToObject(string parentName) {
		object parent = b.htControls[parentName];
		if (parent is Form) {
			Form form = (Form)parent;
			if (form.Menu == null) form.Menu = new MainMenu();
			form.Menu.MenuItems.Add(this);
		} else ((MenuItem)parent).MenuItems.Add(this);
	}
	public void AddEvents() { b.CEnhancedObject.AddEvent(this, name, "Click", "click"); }
	public void AddRunTimeEvent(string eventName, string subName) { b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
}
}
