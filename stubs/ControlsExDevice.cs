// Stand-in for the ControlsExDevice library's colour dialog, handed on to the Windows Forms
// ColorDialog.
namespace ControlsExDevice {
using System.Drawing;

public class ColorDialog {
	System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
	/// <summary>
	/// Opens the dialog at the given colour and returns its result as a number (OK is 1).
	/// </summary>
	public int Show(Color color) {
		dialog.Color = color;
		return (int)dialog.ShowDialog();
	}
	public Color GetColor() { return dialog.Color; }
	public int[] GetPreSetColors() { return dialog.CustomColors; }
}
}
