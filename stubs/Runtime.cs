// Stand-in for the part of the Dbasic runtime that the generated program calls: its table of
// controls, its file streams and the Other helper. Written from the program's calls alone.
namespace Dbasic {
using System; using System.Collections; using System.Diagnostics; using System.IO; using System.Text;

/// <summary>
/// The table of controls and library objects, keyed by field name.
/// </summary>
public class CHtControls : Hashtable { }

/// <summary>
/// The type of the program's numbersCompare field, which nothing uses.
/// </summary>
public class CCompareNumbers { }

/// <summary>
/// A stream the program keeps in htStreams, closed by name.
/// </summary>
public interface IStream { void Close(); }

public class CStreamReader : StreamReader, IStream {
	public CStreamReader(string path, Encoding encoding) : base(path, encoding) { }
}

public class CStreamWriter : StreamWriter, IStream {
	public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) { }
}

public class Other {
	public Other(b4p b) { }
	/// <summary>
	/// Hands the file or address to the system, which starts the program that opens it. Mono's
	/// shell start does not find the opener of an address on Linux, so there the address goes to
	/// the desktop's opener, xdg-open.
	/// </summary>
	public void Shell(string file, string args) {
		if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + file + "\"");
		else Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = true });
	}
}
}
