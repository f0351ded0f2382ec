/*
 * Runs a full-screen clock. It builds two forms and their controls in code, and a one-second timer
 * shows the time, the date and the battery level. Text color and font sizes are kept in a
 * three-line settings file beside the executable. The constructor creates the shared helpers, then
 * calls initialize to register each handler by name in htSubs and each control in htControls, then
 * _globals for defaults, then __main_app_start, and finally runs the message loop on shownForm.
 * Handlers with a vSL step marker recover from an exception by recording the step in their err_
 * field, saving locals in localVars and calling themselves again, so their switch picks the
 * recovery case. The other handlers pass errors to ShowError.
 */
namespace Dbasic {
using System; using System.Windows.Forms; using System.Collections; using System.Drawing; using Dbasic.EnhancedControls; 
public class b4p { 
	/// <summary>
	/// Fixed en-US culture with user overrides turned off. Every number and date string here is
	/// parsed or formatted through it, so the settings file and the numeric strings held in fields
	/// read the same under any device locale.
	/// </summary>
	public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false); 
	public Color transColor = Color.Violet; 
	public SolidBrush foreBrush = new SolidBrush(Color.Violet); 
	public Dbasic.EnhancedControls.CEnhancedForm mainForm=null,shownForm=null; 
	/// <summary>
	/// Maps each handler name to a del0 that calls it. It is filled once by initialize, whose Add
	/// calls throw on a repeated name.
	/// </summary>
	public Hashtable htSubs=new Hashtable(); 
	/// <summary>
	/// Name-keyed registry of every control and helper object. ShowError and CloseProgram iterate
	/// it, and __main_app_start replaces helper entries under the same key.
	/// </summary>
	public CHtControls htControls = new CHtControls(); 
	public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject; 
	public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding(); 
	public string sender = ""; 
	public System.Collections.Hashtable htStreams = new System.Collections.Hashtable(); 
	public System.Collections.CaseInsensitiveComparer caseNotCompare; 
	public System.Collections.Comparer caseCompare; 
	public CCompareNumbers numbersCompare; 
	/// <summary>
	/// Set once the program is shutting down. After that, ShowError returns true at once without
	/// prompting.
	/// </summary>
	public bool quitFlag =false; 
	Other Other; 
	private System.Random rnd = new System.Random(); 
	/// <summary>
	/// Locals saved by a handler's catch block so the recursive retry can restore them in its
	/// recovery case. It is shared by all handlers and overwritten on each failure.
	/// </summary>
	private object[] localVars; 
	/// <summary>
	/// Layout multipliers used by __main_fl_resize. With fixX and fixY at 1, the
	/// divide-then-multiply steps there leave values unchanged.
	/// </summary>
	public static double scaleX =1,scaleY = 1, fixX = 1, fixY = 1; 
	public static bool autoScale =false; 
	public string dateFormat = "", timeFormat = "", b4pdir; 
	public static string cPPC; 
	public System.Threading.Thread tdRunning; 
	public Exception lastError=null; 
	private string[] var__main_args;
	/// <summary>
	/// Controls of the message form, built by initialize and driven by __main_frmmsg_show,
	/// __main_timmsg_tick and the two button handlers.
	/// </summary>
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmmsg;
	private Dbasic.EnhancedControls.CEnhancedButton __main_btnstopmsg;
	private Dbasic.EnhancedControls.CEnhancedNumUpDown __main_nummsg;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_lblseconds;
	private Dbasic.EnhancedControls.CEnhancedTimer __main_timmsg;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_lblcloseafter;
	private Dbasic.EnhancedControls.CEnhancedButton __main_btnmsg;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_txtmsg;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_lblmsg;
	/// <summary>
	/// Controls of the main form. __main_systimer refreshes the date and time text and the battery
	/// text.
	/// </summary>
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmmain;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibbattery;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_ibdate;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibtime;
	private Dbasic.EnhancedControls.CEnhancedTimer __main_systimer;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnumain;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_menu2;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_menu1;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuabout;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuexit;
	/// <summary>
	/// Tick counter kept as a numeric string. It starts at "9" so that the very first tick reaches
	/// 10 and reads the battery at once.
	/// </summary>
	private string var__main_tick=""; 
	private string var__main_client_version_id=""; 
	private string var__main_mainsetupfile=""; 
	private string var__main_msgsubj=""; 
	private string var__main_msgbody=""; 
	/// <summary>
	/// Remaining countdown of the message form in seconds, as a string. "" counts as zero wherever
	/// it is parsed.
	/// </summary>
	private string var__main_msgtimeout=""; 
	/// <summary>
	/// Last color chosen in the color dialog, as a signed ARGB integer string. It seeds the dialog
	/// the next time it opens.
	/// </summary>
	private string var__main_lastcolor="";
	private System.Hardware __main_hw; 
	private FormLib.FormLib __main_fl; 
	private ControlsExDevice.ColorDialog __main_colordialog; 
	private FormLib.ContextMenu __main_cm; 
	private dzHW.dzHW __main_dzhw;
	/// <summary>
	/// Twelve-entry color arrays. oldcolors receives the dialog's preset colors, and newcolors
	/// receives the ramp filled in __main_app_start.
	/// </summary>
	private int[] var__main_oldcolors; 
	private int[] var__main_newcolors;
	/// <summary>
	/// Recovery step for each handler with a step marker. Zero runs the normal body, and a positive
	/// value selects the matching recovery case on the retry call, which then resets it to zero.
	/// </summary>
	private int err_main_app_start;
	private int err_main_cm_click;
	private int err_main_frmmain_close;
	private int err_main_systimer_tick; 
	/// <summary> 
	/// The main entry point for the application. 
	/// </summary> 
	[STAThread] static void Main(string[] args) { new b4p( args ); } 
	/// <summary>
	/// Delegate shapes for subs taking zero to three string arguments and returning a string. Only
	/// del0 is used for the handlers registered here.
	/// </summary>
	public delegate string del0(); public delegate string del1(string a); public delegate string del2(string a,string b); public delegate string del3(string a,string b, string c); 
	/// <summary>
	/// Attaches an event handler by sub name at run time. Controls that implement IEnhancedControl
	/// register it themselves, and any other entry of htControls goes through CEnhancedObject.
	/// </summary>
	private void AddRuntimeEvent(string name,string eventName, string subName) { 
		if (htControls[name] is IEnhancedControl) { ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName); return; }CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName); 
	}
	/// <summary>
	/// Equality that treats an empty string as zero on either side, so CompareEqual("", "0") and
	/// CompareEqual("0", "") are both true. Otherwise it is plain string equality, so "0" and "0.0"
	/// differ.
	/// </summary>
	public bool CompareEqual(string lSide, string rSide) { 
		if ((lSide=="" && rSide=="0") || (lSide=="0" && rSide=="")) return true; 
		return lSide==rSide; 
	} 
	/// <summary>
	/// One-sided form where only an empty left side matches "0": LCompareEqual("", "0") is true,
	/// LCompareEqual("0", "") is false.
	/// </summary>
	public bool LCompareEqual(string lSide, string rSide) { 
		if ((lSide=="" && rSide=="0")) return true; 
		return lSide==rSide; 
	} 
	/// <summary>
	/// Mirror of LCompareEqual, where only an empty right side matches "0".
	/// </summary>
	public bool RCompareEqual(string lSide, string rSide) { 
		if ((lSide=="0" && rSide=="")) return true; 
		return lSide==rSide; 
	} 
	/// <summary>
	/// Reports an exception from a sub and asks whether to continue. It returns true when the
	/// program is quitting and false when the user chose to go on.
	/// </summary>
	public bool ShowError(Exception ex, string subName) { 
		Cursor.Current = Cursors.Default; 
		if (quitFlag) return true; 
		// Stops every enabled Forms timer in htControls so that no tick runs while the prompt is
		// open. Only the timers stopped here are restarted afterwards, so timers that were already
		// off stay off.
		ArrayList timersEnabled = new ArrayList(); 
		foreach (DictionaryEntry de in htControls) { 
			object o=de.Value; 
			if (o is System.Windows.Forms.Timer) { 
				if (((System.Windows.Forms.Timer)o).Enabled) { 
					((System.Windows.Forms.Timer)o).Enabled = false; 
					timersEnabled.Add(o); 
				} 
			} 
		} 
		// Answering No sets quitFlag and closes the main form when there is one. Yes is the
		// default button.
		if (MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?",  "Basic4ppc",  MessageBoxButtons.YesNo,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1)==DialogResult.No) { 
			quitFlag = true; 
			if (mainForm!=null) mainForm.Close(); 
			return true; 
		} 
		// Answering Yes restarts exactly the timers paused above.
		foreach (System.Windows.Forms.Timer t in timersEnabled) 
			t.Enabled = true; 
		return false; 
	} 
	/// <summary>
	/// Shuts everything down. It sets quitFlag so later errors stay silent and closes every stream
	/// in htStreams. It then closes each form except mainForm, stops timers, disposes each
	/// IDisposable entry, and finally empties the registries.
	/// </summary>
	public void CloseProgram() { 
		quitFlag = true; 
		shownForm = null; 
		// Clears the object-to-name map in CEnhancedObject so it keeps no references to the
		// objects released below.
		if (CEnhancedObject.htShemotAzamim!=null) CEnhancedObject.htShemotAzamim.Clear(); 
		foreach (DictionaryEntry de in htStreams) { 
			((IStream)de.Value).Close(); 
		} 
		htStreams.Clear(); 
		object curControl; 
		foreach (DictionaryEntry de in htControls) { 
			curControl = de.Value; 
			if (curControl is CEnhancedForm && curControl != mainForm) { 
				((CEnhancedForm)curControl).Close(); 
			} else if (curControl is System.Windows.Forms.Timer)  { 
				((System.Windows.Forms.Timer)curControl).Enabled = false; 
			} 
			// Dispose failures are swallowed so that one failing control does not stop the rest
			// from being released.
			try { 
				if (curControl != null && curControl is IDisposable) ((IDisposable)curControl).Dispose(); 
			} catch {} 
		} 
		htControls.Clear(); 
		GC.Collect(); 
		Cursor.Current = Cursors.Default; 
	} 

	/// <summary>
	/// Start-up order matters. CEnhancedObject and Other exist before anything uses them,
	/// initialize builds the controls before _globals sets defaults, and __main_app_start needs
	/// both.
	/// </summary>
	public b4p(string[] args) { 
		try { 
			CEnhancedObject = new CEnhancedObject(this); 
			Other = new Other(this); 
			dateFormat="MM/dd/yyyy"; 
			timeFormat="HH:mm"; 
			tdRunning = System.Threading.Thread.CurrentThread; 
			b4pdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase); 
			cPPC="true"; 
			// CodeBase comes back as a URI path, "file:\" on Windows and "file:/" under Mono, so
			// the "file:" prefix is stripped, with the backslash on Windows, to leave a plain
			// directory. The settings file is combined with this directory.
			if (b4pdir.StartsWith("file:")) { b4pdir = b4pdir.Remove(0, b4pdir.StartsWith("file:\\") ? 6 : 5); 
				// Only a platform other than Windows CE clears cPPC, and only when CodeBase
				// carried the file: prefix; otherwise it stays "true".
				if (System.Environment.OSVersion.Platform!=System.PlatformID.WinCE) { cPPC="false"; }} 
			// These values go into named data slots of the current thread, so they are visible
			// only to code running on this same thread.
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC)); 
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("optimized"),true); 
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("b4p"),this); 
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("version"),6.9); 
			// autoScale is switched on before initialize builds the controls.
			var__main_args = args;autoScale =true;initialize(); 
			 	this._globals(); 
	 this.__main_app_start(); 
 // The message loop runs only if shownForm was set during start-up; otherwise the constructor
 // returns and Main ends. Any exception escaping start-up is shown once in the catch below, and no
 // loop runs.
 if (shownForm!=null)Application.Run( shownForm);
		} catch (Exception ex) { MessageBox.Show("Error loading program.\n"+ex.Message, "Basic4ppc",  MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1); }
	} 
 

	/// <summary>
	/// Default values for the module's globals. It runs after initialize and before
	/// __main_app_start, which overwrites oldcolors.
	/// </summary>
	private string _globals() { 
		 		// With "9" here, the first timer tick makes the counter 10, and 10 % 10 is 0, so
		 		// the battery is read on that first tick.
		 		var__main_tick = "9"; 		  
		var__main_mainsetupfile = "settings.ini"; 		  
		var__main_msgsubj = ""; 		  
		var__main_msgbody = ""; 		  
		var__main_msgtimeout = "0"; 		  
		// Initial seed color for the dialog, as a signed ARGB integer string.
		var__main_lastcolor = "-16777216"; 		  
		var__main_oldcolors = new int[12] ; 		  
		var__main_newcolors = new int[12] ; 		  
		return ""; 
	} 
	/// <summary>
	/// Start-up sub. vSL marks the stage: 1 while building helpers and the color table, and 2 while
	/// reading the settings file. An exception in the body re-enters this method with
	/// err_main_app_start set to that stage.
	/// </summary>
	private string __main_app_start(){ 
		string v1="" , v2="" , v3="" , v4=""; 
		int vSL=0; 
		try { 
		switch (err_main_app_start) { 
		// Recovery after a stage-1 failure restores the locals and returns. This skips the rest of
		// start-up, including the settings file and the first layout.
		case 1: v4=(string)localVars[3]; v3=(string)localVars[2]; v2=(string)localVars[1]; v1=(string)localVars[0]; 
				err_main_app_start=0; 
				return ""; 
		// Recovery after a stage-2 failure, such as an unparsable line in the settings file. The
		// open reader is closed and removed, the user is told, and the file is deleted so the next
		// start uses the defaults.
		case 2: 	v4=(string)localVars[3]; v3=(string)localVars[2]; v2=(string)localVars[1]; v1=(string)localVars[0]; 
				err_main_app_start=0; 
				if (htStreams.Contains("_main_ms5")) { ((IStream)htStreams["_main_ms5"]).Close(); htStreams.Remove("_main_ms5"); GC.Collect(); } 
				// Processes pending window messages before the message box appears.
				Application.DoEvents(); 
				MessageBox.Show("''" + var__main_mainsetupfile + "'' wrong file format, file deleted, set the settings again.", "Ошибка:", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);  
				System.IO.File.Delete(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile));  
				return ""; 
		
			default: // Sub start
				vSL=1; 
		var__main_client_version_id = "1.4";  
		timeFormat = "HH:mm"; 
		// Weekday, day and full month name. A lower-case "mm" would mean minutes in .NET format
		// strings.
		dateFormat = "dddd, dd MMMM";  
		__main_frmmain.Text = ("Just-a-Clock v." + var__main_client_version_id);  
		__main_systimer.Enabled = true;  
		// Each helper object is registered twice: name to object in htControls, and object to name
		// in htShemotAzamim. When the name already exists, the old object's reverse entry is
		// removed first, so the map does not keep the replaced object.
		if (htControls["__main_fl"]!=null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_fl"]); }
		__main_fl = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","frmMain"), this); 
		htControls["__main_fl"]=__main_fl;
		CEnhancedObject.htShemotAzamim[__main_fl]="__main_fl";
 		// Form resizes are routed to CEnhancedObject.MetapelEruim, the same dispatcher that the
 		// context menu's Click uses below.
 		__main_fl.Resize+=new System.EventHandler(CEnhancedObject.MetapelEruim); 
		// The form is shown before FullScreen is applied to it.
		__main_frmmain.show();  
		__main_fl.FullScreen(true);  
		if (htControls["__main_hw"]!=null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hw"]); }
		__main_hw = new System.Hardware(); 
		htControls["__main_hw"]=__main_hw;
		CEnhancedObject.htShemotAzamim[__main_hw]="__main_hw";
 		if (htControls["__main_dzhw"]!=null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_dzhw"]); }
		__main_dzhw = new dzHW.dzHW(); 
		htControls["__main_dzhw"]=__main_dzhw;
		CEnhancedObject.htShemotAzamim[__main_dzhw]="__main_dzhw";
 		if (htControls["__main_cm"]!=null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_cm"]); }
		__main_cm = new FormLib.ContextMenu(); 
		htControls["__main_cm"]=__main_cm;
		CEnhancedObject.htShemotAzamim[__main_cm]="__main_cm";
 		__main_cm.Click+=new System.EventHandler(CEnhancedObject.MetapelEruim); 
		// Item texts must match the strings tested in __main_cm_click. "-" has no branch there, so
		// choosing it does nothing.
		__main_cm.AddItem("Font+");  
		__main_cm.AddItem("Font-");  
		__main_cm.AddItem("-");  
		__main_cm.AddItem("Exit");  
		__main_cm.AddItem("Donate");  
		// The menu is attached to frmMain, which is looked up by module and control name.
		__main_fl.AddContextMenu((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","frmMain"), __main_cm.Value);  
		Application.DoEvents();  
		if (htControls["__main_colordialog"]!=null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_colordialog"]); }
		__main_colordialog = new ControlsExDevice.ColorDialog(); 
		htControls["__main_colordialog"]=__main_colordialog;
		CEnhancedObject.htShemotAzamim[__main_colordialog]="__main_colordialog";
 		// Replaces the zeroed array from _globals with the dialog's preset colors.
 		var__main_oldcolors = __main_colordialog.GetPreSetColors();  
		// The loop counter is kept as a string and parsed with cul on each use. It runs from 0 to
		// 11 to fill all twelve slots.
		v1 = "0";  
		while ((v1 == "" ? 0: Double.Parse(v1, cul)) <= 11) {  
			// Each slot gets equal red, green and blue of i*23. Slot 0 gets 0 and slot 11 gets
			// 253, which stays within the 0..255 range that FromArgb accepts.
			var__main_newcolors[(int) (v1 == "" ? 0: Double.Parse(v1, cul))] = Color.FromArgb((int) ((v1 == "" ? 0: Double.Parse(v1, cul)) * 23), (int) ((v1 == "" ? 0: Double.Parse(v1, cul)) * 23), (int) ((v1 == "" ? 0: Double.Parse(v1, cul)) * 23)).ToArgb();  
			v1 = (((v1 == "" ? 0: Double.Parse(v1, cul)) + 1)).ToString(cul);
		}  
		// From here on, a failure selects recovery case 2.
		vSL=2; 
		if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile))) {
			// Files shorter than 5 bytes are skipped, which leaves the colors and sizes set in
			// initialize.
			if (!(new System.IO.FileInfo(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile)).Length < 5)) {
				// The format is the one written by __main_frmmain_close. Line one is the text
				// color as a signed ARGB integer, line two the date font size, and line three the
				// time font size, all in en-US number format.
				htStreams.Add("_main_ms5", new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile), System.Text.Encoding.UTF8));  
				// The value is parsed as a double, then cast to int, so a negative ARGB value
				// reads back unchanged.
				__main_ibdate.ForeColor = Color.FromArgb((int) (Double.Parse(((System.IO.StreamReader)htStreams["_main_ms5"]).ReadLine(), cul)));  
				// The time text takes the same color as the date.
				__main_ibtime.ForeColor = Color.FromArgb(__main_ibdate.ForeColor.ToArgb());  
				// Only the size is replaced; the name and style come from the current font.
				__main_ibdate.Font = new System.Drawing.Font(__main_ibdate.Font.Name, (float) (Double.Parse(((System.IO.StreamReader)htStreams["_main_ms5"]).ReadLine(), cul)), __main_ibdate.Font.Style);  
				__main_ibtime.Font = new System.Drawing.Font(__main_ibtime.Font.Name, (float) (Double.Parse(((System.IO.StreamReader)htStreams["_main_ms5"]).ReadLine(), cul)), __main_ibtime.Font.Style);  
				// The reader is closed and removed from htStreams, so the key can be added again
				// later.
				if (htStreams.Contains("_main_ms5")) { ((IStream)htStreams["_main_ms5"]).Close(); htStreams.Remove("_main_ms5"); GC.Collect(); } 
			}
		} 
		MessageBox.Show("Long tap over the time - for color setting; long tap over screen's bottom - for the menu: exit, font size", "Controls:", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);  
		// First layout pass, run after any font sizes from the file are applied.
		__main_fl_resize();  
			return ""; 
			} 
		} catch (Exception e0) { 
			// Only failures after the body began (vSL > 0) take the retry path. A failure inside a
			// recovery case, where vSL stays 0, goes to ShowError instead.
			if (vSL>0) { lastError=e0;err_main_app_start=vSL; localVars = new Object[]{v1,v2,v3,v4};return __main_app_start(); } else ShowError(e0,"_main_app_start"); 
		}	return ""; 
	} 
	/// <summary>
	/// Context-menu handler, where the selected item's text chooses the action.
	/// </summary>
	private string __main_cm_click(){ 
		int vSL=0; 
		try { 
		switch (err_main_cm_click) { 
		// The recovery case just clears the step and returns, so the failed action is not retried.
		case 1: 
				err_main_cm_click=0; 
				return ""; 
			default: // Sub start
				vSL=1; 
		bool matched = false;  
		string item = __main_cm.SelectedText;  
		// The loop body runs once for a known item. For empty text, item becomes "0" and a second
		// pass breaks out, because "0" is not "".
		while (true) {  
			if (item == "Font+") {  
				// Font+ grows the date by 1 point and the time by 3, so sizes 10 and 20 become 11
				// and 23, then it re-runs the layout.
				__main_ibdate.Font = new System.Drawing.Font(__main_ibdate.Font.Name, __main_ibdate.Font.Size + 1, __main_ibdate.Font.Style);  
				__main_ibtime.Font = new System.Drawing.Font(__main_ibtime.Font.Name, __main_ibtime.Font.Size + 3, __main_ibtime.Font.Style);  
				__main_fl_resize();  
				matched = true;  
			} else if (item == "Font-") {  
				// Font- shrinks both by the same steps and re-runs the layout.
				__main_ibdate.Font = new System.Drawing.Font(__main_ibdate.Font.Name, __main_ibdate.Font.Size - 1, __main_ibdate.Font.Style);  
				__main_ibtime.Font = new System.Drawing.Font(__main_ibtime.Font.Name, __main_ibtime.Font.Size - 3, __main_ibtime.Font.Style);  
				__main_fl_resize();  
				matched = true;  
			} else if (item == "Exit") {  
				// Exit closes mainForm when one is set. Without it, CloseProgram is called
				// directly.
				if (mainForm!=null) { mainForm.Close(); }else{ CloseProgram(); }  
				return "";  
			} else if (item == "Donate") {  
				MessageBox.Show("Thanks", "Donate:", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);  
				// Opens a web page through Other.Shell after the thank-you message.
				Other.Shell("http://donate.smscoin.com/js/smsdonate/index_en.html?sid=YOUR_SID&language=english", "");  
				matched = true;  
			} 
			if (matched || !(item == "")) break;
			item = "0";
		}  
		return ""; 
		} 
		} catch (Exception e0) { 
			if (vSL>0) { lastError=e0;err_main_cm_click=vSL; localVars = new Object[]{};return __main_cm_click(); } else ShowError(e0,"_main_cm_click"); 
		}	return ""; 
	} 
	/// <summary>
	/// The Stop button halts the countdown but leaves the message form open.
	/// </summary>
	private string __main_btnstopmsg_click(){ 
		try { 
			__main_timmsg.Enabled = false;  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_btnstopmsg_click"); 
		}	return ""; 
	} 
	/// <summary>
	/// The Close button stops the countdown and closes the message form. It then reloads the
	/// timeout from the number box, so the caption shows the full delay again.
	/// </summary>
	private string __main_btnmsg_click(){ 
		try { 
			__main_timmsg.Enabled = false;  
			__main_frmmsg.close();  
			var__main_msgtimeout = __main_nummsg.Value.ToString(cul);  
			__main_btnmsg.Text = "Закрыть через " + var__main_msgtimeout + " секунд";  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_btnmsg_click"); 
		}	return ""; 
	} 
	/// <summary>
	/// Fills the message form from msgsubj and msgbody and starts a countdown from the number box
	/// value, which is 7 by default and at most 100.
	/// </summary>
	private string __main_frmmsg_show(){ 
		try { 
			__main_lblmsg.Text = var__main_msgsubj;  
			__main_txtmsg.Text = var__main_msgbody;  
			var__main_msgtimeout = __main_nummsg.Value.ToString(cul);  
			__main_timmsg.Enabled = true;  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_frmmsg_show"); 
		}	return ""; 
	} 
	/// <summary>
	/// Runs each second (Interval 1000) while the message form counts down. When the count reads
	/// "0", or "" through LCompareEqual, it stops the timer and closes the form. Each tick then
	/// lowers the count by one and shows it in the button caption, so a start of 7 shows 6 on the
	/// first tick.
	/// </summary>
	private string __main_timmsg_tick(){ 
		try { 
			if (LCompareEqual(var__main_msgtimeout, "0")) {  
				__main_timmsg.Enabled = false;  
				__main_frmmsg.close();  
			}  
			var__main_msgtimeout = ((var__main_msgtimeout == "" ? 0: Double.Parse(var__main_msgtimeout, cul)) - 1).ToString(cul);  
			__main_btnmsg.Text = "Закрыть через " + var__main_msgtimeout + " секунд";  
			// Lets the new caption paint before the handler returns.
			Application.DoEvents();  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_timmsg_tick"); 
		}	return ""; 
	} 
	/// <summary>
	/// Same exit path as the context-menu Exit item.
	/// </summary>
	private string __main_mnuexit_click(){ 
		try { 
			if (mainForm!=null) { mainForm.Close(); }else{ CloseProgram(); }  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_mnuexit_click"); 
		}	return ""; 
	} 
	/// <summary>
	/// Saves the color and font sizes when the main form closes, in the three-line format that
	/// __main_app_start reads. The writer is created with append false, so the file is overwritten
	/// each time.
	/// </summary>
	private string __main_frmmain_close(){ 
		int vSL=0; 
		try { 
		switch (err_main_frmmain_close) { 
		// Recovery for any failure while writing. It reports the file name, then closes and drops
		// the writer, so the "_main_ms1" key is free for the next Add.
		case 1: 
				err_main_frmmain_close=0; 
				MessageBox.Show("''" + var__main_mainsetupfile + "''", "File saving error:", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);  
				if (htStreams.Contains("_main_ms1")) { ((IStream)htStreams["_main_ms1"]).Close(); htStreams.Remove("_main_ms1"); GC.Collect(); } 
				return ""; 
		
			default: // Sub start
				vSL=1; 
		// Add throws if "_main_ms1" is still registered in htStreams.
		htStreams.Add("_main_ms1", new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile), false, System.Text.Encoding.UTF8));  
		((System.IO.StreamWriter)htStreams["_main_ms1"]).WriteLine(__main_ibdate.ForeColor.ToArgb().ToString(cul));  
		((System.IO.StreamWriter)htStreams["_main_ms1"]).WriteLine(__main_ibdate.Font.Size.ToString(cul));  
		((System.IO.StreamWriter)htStreams["_main_ms1"]).WriteLine(__main_ibtime.Font.Size.ToString(cul));  
		if (htStreams.Contains("_main_ms1")) { ((IStream)htStreams["_main_ms1"]).Close(); htStreams.Remove("_main_ms1"); GC.Collect(); } 
			return ""; 
			} 
		} catch (Exception e0) { 
			if (vSL>0) { lastError=e0;err_main_frmmain_close=vSL; localVars = new Object[]{};return __main_frmmain_close(); } else ShowError(e0,"_main_frmmain_close"); 
		}	return ""; 
	} 
	/// <summary>
	/// One-second tick of the main form. It refreshes the time and date text, reads the battery
	/// every tenth tick, and calls KeepAlive and BackLightOn on the hardware helper each time.
	/// </summary>
	private string __main_systimer_tick(){ 
		int vSL=0; 
		try { 
		switch (err_main_systimer_tick) { 
		// The recovery case returns without a retry, and the next tick runs the normal body.
		case 1: 
				err_main_systimer_tick=0; 
				return ""; 
		
			default: // Sub start
				vSL=1; 
		// Both strings use the formats set in __main_app_start with the fixed culture, so day and
		// month names are the en-US ones.
		__main_ibtime.Text = System.DateTime.Now.ToString(timeFormat, cul);  
		__main_ibdate.Text = System.DateTime.Now.ToString(dateFormat, cul);  
		// Trace: "9" becomes "10", and 10 % 10 formats as "0", so the battery text is updated and
		// the counter goes back to "0". It reaches 10 again after ten more ticks.
		var__main_tick = ((var__main_tick == "" ? 0: Double.Parse(var__main_tick, cul)) + 1).ToString(cul);  
		if (((var__main_tick == "" ? 0: Double.Parse(var__main_tick, cul)) % 10).ToString(cul) == "0") {  
			__main_ibbattery.Text = __main_dzhw.GetBatteryLifePercent().ToString(cul) + "%";  
			var__main_tick = "0";  
		}  
		Application.DoEvents();  
		__main_hw.KeepAlive();  
		__main_hw.BackLightOn();  
			return ""; 
			} 
		} catch (Exception e0) { 
			if (vSL>0) { lastError=e0;err_main_systimer_tick=vSL; localVars = new Object[]{};return __main_systimer_tick(); } else ShowError(e0,"_main_systimer_tick"); 
		}	return ""; 
	} 

	/// <summary>
	/// Lays out the two displays to fill the screen height minus a 52-pixel band scaled by scaleY.
	/// Time takes two thirds and the date takes the rest directly below. With a height of 320 and
	/// scaleY 1, 268 remains, time gets 178 (268/3*2 truncated) and the date gets 90.
	/// </summary>
	private string __main_fl_resize(){ 
		try { 
			// The width is the full screen width, so the centering below yields a Left of 0.
			__main_ibtime.Width = (int) (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX)) * fixX);  
			__main_ibtime.Top = (int) (((__main_frmmain.Top / fixY)) * fixY);  
			__main_ibtime.Height = (int) ((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52 * scaleY)) / fixY) / 3 * 2) * fixY);  
			__main_ibdate.Height = (int) ((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52 * scaleY)) / fixY) - (__main_ibtime.Height / fixY)) * fixY);  
			__main_ibdate.Top = (int) ((((__main_ibtime.Top / fixY) + (__main_ibtime.Height / fixY))) * fixY);  
			__main_ibdate.Width = (int) (((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX)) * fixX);  
			// Centering is (screen width - control width) / 2, in the same scaled units.
			__main_ibdate.Left = (int) (((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX)) - (__main_ibdate.Width / fixX)) / 2) * fixX);  
			__main_ibtime.Left = (int) (((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX)) - (__main_ibtime.Width / fixX)) / 2) * fixX);  
			// Centers the date text inside its label through FormLib.
			__main_fl.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","ibDate"), __main_fl.alCenter);  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_fl_resize"); 
		}	return ""; 
	} 
	/// <summary>
	/// A tap on the time opens the color dialog, seeded with the last color. A result whose text is
	/// "1" applies the chosen color to both displays and stores it as the new seed.
	/// </summary>
	private string __main_ibtime_click(){ 
		try { 
			if (((__main_colordialog.Show(Color.FromArgb((int) (var__main_lastcolor == "" ? 0: Double.Parse(var__main_lastcolor, cul))))).ToString(cul) == "1")) {  
				var__main_lastcolor = __main_colordialog.GetColor().ToArgb().ToString(cul);  
				__main_ibdate.ForeColor = Color.FromArgb((int) (var__main_lastcolor == "" ? 0: Double.Parse(var__main_lastcolor, cul)));  
				__main_ibtime.ForeColor = Color.FromArgb((int) (var__main_lastcolor == "" ? 0: Double.Parse(var__main_lastcolor, cul)));  
			}  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_ibtime_click"); 
		}	return ""; 
	} 
	/// <summary>
	/// A battery tap offers a reset. OK returns DialogResult.OK, whose integer value 1 is compared
	/// here as a string. Then the settings file is deleted, and font sizes 10 and 20 and a fixed
	/// color are restored, matching the sizes initialize sets.
	/// </summary>
	private string __main_ibbattery_click(){ 
		string answer="";
		try { 
			answer = ((int)MessageBox.Show("Default settings ?", "Reset?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);  
			if ((LCompareEqual(answer, "1"))) {  
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile))) {  
					System.IO.File.Delete(System.IO.Path.Combine(b4pdir, var__main_mainsetupfile));  
				}  
				__main_ibdate.Font = new System.Drawing.Font(__main_ibdate.Font.Name, (float) (10), __main_ibdate.Font.Style);  
				__main_ibtime.Font = new System.Drawing.Font(__main_ibtime.Font.Name, (float) (20), __main_ibtime.Font.Style);  
				__main_ibdate.ForeColor = Color.FromArgb(-16743936);  
				__main_ibtime.ForeColor = Color.FromArgb(__main_ibdate.ForeColor.ToArgb());  
				__main_fl_resize();  
			}  
			return ""; 
		} catch (Exception e0) { 
			ShowError(e0,"_main_ibbattery_click"); 
		}	return ""; 
	} 

	/// <summary>
	/// Registers the handler delegates under their names, then builds the message form and the main
	/// form with their controls. It runs once from the constructor, because htSubs.Add and
	/// htControls.Add throw on a repeated key.
	/// </summary>
	private void initialize() { 
		htSubs.Add("__main_ibbattery_click",new del0(__main_ibbattery_click));  
		htSubs.Add("__main_ibtime_click",new del0(__main_ibtime_click));  
		htSubs.Add("__main_fl_resize",new del0(__main_fl_resize));  
		htSubs.Add("__main_systimer_tick",new del0(__main_systimer_tick));  
		htSubs.Add("__main_frmmain_close",new del0(__main_frmmain_close));  
		htSubs.Add("__main_mnuexit_click",new del0(__main_mnuexit_click));  
		htSubs.Add("__main_timmsg_tick",new del0(__main_timmsg_tick));  
		htSubs.Add("__main_frmmsg_show",new del0(__main_frmmsg_show));  
		htSubs.Add("__main_btnmsg_click",new del0(__main_btnmsg_click));  
		htSubs.Add("__main_btnstopmsg_click",new del0(__main_btnstopmsg_click));  
		htSubs.Add("__main_cm_click",new del0(__main_cm_click));  
		htSubs.Add("__main_app_start",new del0(__main_app_start));  
		__main_frmmsg = new Dbasic.EnhancedControls.CEnhancedForm(this); 
		__main_frmmsg.name = "__main_frmmsg"; 
		__main_frmmsg.Text = "Just-a-Clock: сообщение"; 
		__main_frmmsg.BackColor = Color.FromArgb(-2302756); 
		 // Paints the form's drawing surface with the background color just set.
		 __main_frmmsg.graphics.FillRectangle(new SolidBrush(__main_frmmsg.BackColor), 0, 0  , __main_frmmsg.Width, __main_frmmsg.Height); 
		 __main_frmmsg.AddEvents(); 
		 		// Each control goes into its parent's Controls and into htControls, under the same
		 		// string as its name field.
		 		htControls.Add("__main_frmmsg", __main_frmmsg); 
		__main_btnstopmsg = new Dbasic.EnhancedControls.CEnhancedButton(this); 
		__main_btnstopmsg.name = "__main_btnstopmsg"; 
		__main_btnstopmsg.Left = 170; 
		__main_btnstopmsg.Top = 172; 
		__main_btnstopmsg.Width = 64; 
		__main_btnstopmsg.Height = 36; 
		__main_btnstopmsg.Text = "Стоп"; 
		__main_btnstopmsg.BackColor = Color.FromArgb(-2830136); 
		__main_btnstopmsg.ForeColor = Color.FromArgb(-16777216); 
		__main_btnstopmsg.Enabled = true; 
		__main_btnstopmsg.Visible = true; 
		 __main_btnstopmsg.Font = new System.Drawing.Font(__main_btnstopmsg.Font.Name, (float) (9), __main_btnstopmsg.Font.Style); 
		 __main_btnstopmsg.AddEvents(); 
		 		__main_frmmsg.Controls.Add(__main_btnstopmsg); 
		htControls.Add("__main_btnstopmsg", __main_btnstopmsg); 
		__main_nummsg = new Dbasic.EnhancedControls.CEnhancedNumUpDown(this); 
		__main_nummsg.name = "__main_nummsg"; 
		__main_nummsg.Left = 110; 
		__main_nummsg.Top = 210; 
		__main_nummsg.Width = 66; 
		__main_nummsg.Maximum = 100; 
		// Initial countdown in seconds, capped by the Maximum of 100 set just above.
		__main_nummsg.Value = 7; 
		__main_nummsg.BackColor = Color.FromArgb(-1); 
		__main_nummsg.Enabled = true; 
		__main_nummsg.Visible = true; 
		 __main_nummsg.AddEvents(); 
		 		__main_frmmsg.Controls.Add(__main_nummsg); 
		htControls.Add("__main_nummsg", __main_nummsg); 
		__main_lblseconds = new Dbasic.EnhancedControls.CEnhancedLabel(this); 
		__main_lblseconds.name = "__main_lblseconds"; 
		__main_lblseconds.Left = 182; 
		__main_lblseconds.Top = 214; 
		__main_lblseconds.Width = 48; 
		__main_lblseconds.Height = 20; 
		__main_lblseconds.Text = "секунд"; 
		__main_lblseconds.BackColor = Color.FromArgb(-2302756); 
		__main_lblseconds.ForeColor = Color.FromArgb(-16777216); 
		__main_lblseconds.MyEnabled = true; 
		__main_lblseconds.Visible = true; 
		__main_lblseconds.Transparent = false; 
		 __main_lblseconds.Font = new System.Drawing.Font(__main_lblseconds.Font.Name, (float) (8), __main_lblseconds.Font.Style); 
		 		__main_frmmsg.Controls.Add(__main_lblseconds); 
		htControls.Add("__main_lblseconds", __main_lblseconds); 
		// The message timer starts disabled; __main_frmmsg_show enables it.
		__main_timmsg = new Dbasic.EnhancedControls.CEnhancedTimer(this); 
		__main_timmsg.name = "__main_timmsg"; 
		__main_timmsg.Enabled = false; 
		__main_timmsg.Interval = 1000; 
		__main_timmsg.AddEvents(); 
		htControls.Add("__main_timmsg", __main_timmsg); 
		__main_lblcloseafter = new Dbasic.EnhancedControls.CEnhancedLabel(this); 
		__main_lblcloseafter.name = "__main_lblcloseafter"; 
		__main_lblcloseafter.Left = 6; 
		__main_lblcloseafter.Top = 214; 
		__main_lblcloseafter.Width = 100; 
		__main_lblcloseafter.Height = 20; 
		__main_lblcloseafter.Text = "Закрывать через"; 
		__main_lblcloseafter.BackColor = Color.FromArgb(-2302756); 
		__main_lblcloseafter.ForeColor = Color.FromArgb(-16777216); 
		__main_lblcloseafter.MyEnabled = true; 
		__main_lblcloseafter.Visible = true; 
		__main_lblcloseafter.Transparent = false; 
		 __main_lblcloseafter.Font = new System.Drawing.Font(__main_lblcloseafter.Font.Name, (float) (8), __main_lblcloseafter.Font.Style); 
		 		__main_frmmsg.Controls.Add(__main_lblcloseafter); 
		htControls.Add("__main_lblcloseafter", __main_lblcloseafter); 
		__main_btnmsg = new Dbasic.EnhancedControls.CEnhancedButton(this); 
		__main_btnmsg.name = "__main_btnmsg"; 
		__main_btnmsg.Left = 4; 
		__main_btnmsg.Top = 172; 
		__main_btnmsg.Width = 162; 
		__main_btnmsg.Height = 36; 
		__main_btnmsg.Text = "Закрыть"; 
		__main_btnmsg.BackColor = Color.FromArgb(-2830136); 
		__main_btnmsg.ForeColor = Color.FromArgb(-16777216); 
		__main_btnmsg.Enabled = true; 
		__main_btnmsg.Visible = true; 
		 __main_btnmsg.Font = new System.Drawing.Font(__main_btnmsg.Font.Name, (float) (9), __main_btnmsg.Font.Style); 
		 __main_btnmsg.AddEvents(); 
		 		__main_frmmsg.Controls.Add(__main_btnmsg); 
		htControls.Add("__main_btnmsg", __main_btnmsg); 
		__main_txtmsg = new Dbasic.EnhancedControls.CEnhancedTextBox(this); 
		__main_txtmsg.name = "__main_txtmsg"; 
		__main_txtmsg.Left = 4; 
		__main_txtmsg.Top = 34; 
		__main_txtmsg.Width = 230; 
		__main_txtmsg.Text = ""; 
		__main_txtmsg.BackColor = Color.FromArgb(-2302756); 
		__main_txtmsg.ForeColor = Color.FromArgb(-16777216); 
		__main_txtmsg.Enabled = true; 
		__main_txtmsg.Visible = true; 
		__main_txtmsg.Height = 134; 
		 __main_txtmsg.Font = new System.Drawing.Font(__main_txtmsg.Font.Name, (float) (8), __main_txtmsg.Font.Style); 
		 __main_txtmsg.multiline = true; 
		 __main_txtmsg.AddEvents(); 
		 		__main_frmmsg.Controls.Add(__main_txtmsg); 
		htControls.Add("__main_txtmsg", __main_txtmsg); 
		__main_lblmsg = new Dbasic.EnhancedControls.CEnhancedLabel(this); 
		__main_lblmsg.name = "__main_lblmsg"; 
		__main_lblmsg.Left = 4; 
		__main_lblmsg.Top = 4; 
		__main_lblmsg.Width = 232; 
		__main_lblmsg.Height = 30; 
		__main_lblmsg.Text = "Заголовок сообщения"; 
		__main_lblmsg.BackColor = Color.FromArgb(-2302756); 
		__main_lblmsg.ForeColor = Color.FromArgb(-65536); 
		__main_lblmsg.MyEnabled = true; 
		__main_lblmsg.Visible = true; 
		__main_lblmsg.Transparent = false; 
		 __main_lblmsg.Font = new System.Drawing.Font(__main_lblmsg.Font.Name, (float) (9), __main_lblmsg.Font.Style); 
		 		__main_frmmsg.Controls.Add(__main_lblmsg); 
		htControls.Add("__main_lblmsg", __main_lblmsg); 
		__main_frmmain = new Dbasic.EnhancedControls.CEnhancedForm(this); 
		__main_frmmain.name = "__main_frmmain"; 
		__main_frmmain.Text = "Just-a-Clock: main"; 
		__main_frmmain.BackColor = Color.FromArgb(-16777216); 
		 __main_frmmain.graphics.FillRectangle(new SolidBrush(__main_frmmain.BackColor), 0, 0  , __main_frmmain.Width, __main_frmmain.Height); 
		 __main_frmmain.AddEvents(); 
		 		htControls.Add("__main_frmmain", __main_frmmain); 
		__main_ibbattery = new Dbasic.EnhancedControls.CEnhancedImageButton(this); 
		__main_ibbattery.name = "__main_ibbattery"; 
		__main_ibbattery.Left = 0; 
		__main_ibbattery.Top = 5; 
		__main_ibbattery.Width = 45; 
		__main_ibbattery.Height = 20; 
		__main_ibbattery.Text = "0%"; 
		__main_ibbattery.BackColor = Color.FromArgb(-16777216); 
		__main_ibbattery.ForeColor = Color.FromArgb(-4144960); 
		__main_ibbattery.imageMode = "cCenterImage" ; 
		__main_ibbattery.Transparent = true; 
		__main_ibbattery.Enabled = true; 
		__main_ibbattery.Visible = true; 
		 __main_ibbattery.Font = new System.Drawing.Font(__main_ibbattery.Font.Name, (float) (8), __main_ibbattery.Font.Style); 
		 __main_ibbattery.AddEvents(); 
		 		__main_frmmain.Controls.Add(__main_ibbattery); 
		htControls.Add("__main_ibbattery", __main_ibbattery); 
		// The date display is a label, so like the other labels it sets MyEnabled, where the image
		// buttons set Enabled.
		__main_ibdate = new Dbasic.EnhancedControls.CEnhancedLabel(this); 
		__main_ibdate.name = "__main_ibdate"; 
		__main_ibdate.Left = 45; 
		__main_ibdate.Top = 120; 
		__main_ibdate.Width = 155; 
		__main_ibdate.Height = 90; 
		// These placeholder texts are replaced on the first timer tick.
		__main_ibdate.Text = "DDDD, DD MM"; 
		__main_ibdate.BackColor = Color.FromArgb(-16777216); 
		__main_ibdate.ForeColor = Color.FromArgb(-1); 
		__main_ibdate.MyEnabled = true; 
		__main_ibdate.Visible = true; 
		__main_ibdate.Transparent = false; 
		 // The 10 and 20 point sizes set here match the defaults that __main_ibbattery_click
		 // restores.
		 __main_ibdate.Font = new System.Drawing.Font(__main_ibdate.Font.Name, (float) (10), __main_ibdate.Font.Style); 
		 		__main_frmmain.Controls.Add(__main_ibdate); 
		htControls.Add("__main_ibdate", __main_ibdate); 
		__main_ibtime = new Dbasic.EnhancedControls.CEnhancedImageButton(this); 
		__main_ibtime.name = "__main_ibtime"; 
		__main_ibtime.Left = 5; 
		__main_ibtime.Top = 50; 
		__main_ibtime.Width = 230; 
		__main_ibtime.Height = 55; 
		__main_ibtime.Text = "HH.MM.SS"; 
		__main_ibtime.BackColor = Color.FromArgb(-16777216); 
		__main_ibtime.ForeColor = Color.FromArgb(-1); 
		__main_ibtime.imageMode = "cCenterImage" ; 
		__main_ibtime.Transparent = true; 
		__main_ibtime.Enabled = true; 
		__main_ibtime.Visible = true; 
		 __main_ibtime.Font = new System.Drawing.Font(__main_ibtime.Font.Name, (float) (20), __main_ibtime.Font.Style); 
		 __main_ibtime.AddEvents(); 
		 		__main_frmmain.Controls.Add(__main_ibtime); 
		htControls.Add("__main_ibtime", __main_ibtime); 
		__main_systimer = new Dbasic.EnhancedControls.CEnhancedTimer(this); 
		__main_systimer.name = "__main_systimer"; 
		// The clock timer starts disabled and is enabled only in __main_app_start.
		__main_systimer.Enabled = false; 
		__main_systimer.Interval = 1000; 
		__main_systimer.AddEvents(); 
		htControls.Add("__main_systimer", __main_systimer); 
		__main_mnumain = new Dbasic.EnhancedControls.CEnhancedMenu(this); 
		__main_mnumain.name = "__main_mnumain"; 
		__main_mnumain.Text = "Menu"; 
		__main_mnumain.Enabled = true; 
		__main_mnumain.Checked = false; 
		 		// The menu tree is built by name: Menu is attached to the main form, and its four
		 		// items to Menu. Each parent is already in htControls when a child names it.
		 		__main_mnumain.AddToObject("__main_frmmain"); 
		 __main_mnumain.AddEvents(); 
		 		htControls.Add("__main_mnumain", __main_mnumain); 
		__main_menu2 = new Dbasic.EnhancedControls.CEnhancedMenu(this); 
		__main_menu2.name = "__main_menu2"; 
		__main_menu2.Text = "Menu2"; 
		__main_menu2.Enabled = true; 
		__main_menu2.Checked = false; 
		 		__main_menu2.AddToObject("__main_mnumain"); 
		 __main_menu2.AddEvents(); 
		 		htControls.Add("__main_menu2", __main_menu2); 
		__main_menu1 = new Dbasic.EnhancedControls.CEnhancedMenu(this); 
		__main_menu1.name = "__main_menu1"; 
		__main_menu1.Text = "-"; 
		__main_menu1.Enabled = true; 
		__main_menu1.Checked = false; 
		 		__main_menu1.AddToObject("__main_mnumain"); 
		 __main_menu1.AddEvents(); 
		 		htControls.Add("__main_menu1", __main_menu1); 
		__main_mnuabout = new Dbasic.EnhancedControls.CEnhancedMenu(this); 
		__main_mnuabout.name = "__main_mnuabout"; 
		__main_mnuabout.Text = "Help and about"; 
		__main_mnuabout.Enabled = true; 
		__main_mnuabout.Checked = false; 
		 		__main_mnuabout.AddToObject("__main_mnumain"); 
		 __main_mnuabout.AddEvents(); 
		 		htControls.Add("__main_mnuabout", __main_mnuabout); 
		__main_mnuexit = new Dbasic.EnhancedControls.CEnhancedMenu(this); 
		__main_mnuexit.name = "__main_mnuexit"; 
		__main_mnuexit.Text = "Exit"; 
		__main_mnuexit.Enabled = true; 
		__main_mnuexit.Checked = false; 
		 		__main_mnuexit.AddToObject("__main_mnumain"); 
		 __main_mnuexit.AddEvents(); 
		 		htControls.Add("__main_mnuexit", __main_mnuexit); 
}}}
