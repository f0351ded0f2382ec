// Stand-in for the FormLib library: full screen, context menus, text alignment and the resize
// event of a form, built on Windows Forms.
namespace FormLib {
using System; using System.Drawing; using System.Windows.Forms; using Dbasic.EnhancedControls;

public class FormLib {
	Form form;
	/// <summary>
	/// Raised when the form resizes.
	/// </summary>
	public event EventHandler Resize;
	/// <summary>
	/// Alignments as the device's text styles number them: 0 left, 1 centre, 2 right.
	/// </summary>
	public int alCenter { get { return 1; } }

	public FormLib(Form form, Dbasic.b4p b) {
		this.form = form;
		form.Resize += delegate { if (Resize != null) Resize(this, new LibraryEventArgs("resize")); };
	}
	/// <summary>
	/// Full screen is a borderless form over the whole screen. The bounds are set, since without
	/// a window manager a maximized state alone does not resize the form.
	/// </summary>
	public void FullScreen(bool full) {
		form.FormBorderStyle = full ? FormBorderStyle.None : FormBorderStyle.Sizable;
		if (full) form.Bounds = Screen.PrimaryScreen.Bounds;
	}
	public void AddContextMenu(Control control, System.Windows.Forms.ContextMenu menu) {
		control.ContextMenu = menu;
	}
	public void TextAlignment(Control control, int alignment) {
		if (control is Label) ((Label)control).TextAlign = new ContentAlignment[] { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight }[alignment];
		if (control is TextBox) ((TextBox)control).TextAlign = new HorizontalAlignment[] { HorizontalAlignment.Left, HorizontalAlignment.Center, HorizontalAlignment.Right }[alignment];
	}
}

/// <summary>
/// A context menu whose Click tells the chosen item by SelectedText. An item "-" is a separator.
/// </summary>
public class ContextMenu {
	public System.Windows.Forms.ContextMenu Value = new System.Windows.Forms.ContextMenu();
	public string SelectedText = "";
	public event EventHandler Click;

	public void AddItem(string text) {
		Value.MenuItems.Add(text, delegate {
			SelectedText = text;
			if (Click != null) Click(this, new LibraryEventArgs("click"));
		});
	}
}
}
