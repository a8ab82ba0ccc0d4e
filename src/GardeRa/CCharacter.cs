/*
 * Keeps one character's variables and its ordered macro list, and fills both from a line-based
 * text stream. ReadData first reads an optional "variableQty=" block of name=value lines. It then
 * parses macros, either as keyed lines ending in "macroEnd=" or as plain name/operations line
 * pairs. FindMacro maps a Button back to the macro that owns it, and Dispose disposes the macros.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GardeRa {
public class CCharacter :IDisposable {
	public static int			nextCharacterID;

	public int				id;
	public string			name;
	public ArrayList		variables;

	/// <summary>
	/// Order matters: ReadData keeps macros of one folder next to each other, with main-folder ("")
	/// macros placed first.
	/// </summary>
	public readonly ArrayList		macros = new ArrayList();

	public uint				userID;
	public string			playerName;
	public string			lastFolderSelected;

	public CCharacter() {
		name = "";
		macros.Clear();
		userID = 0;		// GM's 'donotuse'
		playerName = "";
		lastFolderSelected = "";
		this.variables = new ArrayList();
	}

	// Despite (thanks to?) nested garbage collection, those top macros will still be there.
	// Need to explicitly dispose of them.
	private void SelfDispose() {
		// Only macros that implement IDisposable are disposed; the list is then emptied so later
		// lookups find nothing.
		foreach ( CMacro macro in macros ) {
			if ( macro is IDisposable ) {
				((IDisposable)macro).Dispose();
			}
		}
		macros.Clear();
	}

	/// <summary>
	/// Matches by reference on each macro's button field and returns the first hit, or null when no
	/// macro owns the button.
	/// </summary>
	public CMacro FindMacro( Button p_macroButton ) {
		foreach ( CMacro thisMacro in macros ) {
			if ( thisMacro.button == p_macroButton ) {
				return thisMacro;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the number of lines consumed by the macro part only. A negative quantity reads until
	/// the stream ends, unless a "variableQty=" line sets the variable count. Both quantities zero
	/// reads nothing.
	/// </summary>
	public int ReadData( StreamReader sr, int p_variableQty, int p_macroQty ) {
		string line = null;
		string key = null;
		int macroCount;
		int macroVersion;
		CMacro newMacro = null;		// Avoid warning
		string varName = null;		// Avoid warning
		string varValue = null;		// Avoid warning
		int p;
		int lastMatch;
		int lineNo;
		bool readLine = false;

		if ( p_variableQty == 0 && p_macroQty == 0 ) {
			return 0;
		}

		readLine = true;
		if ( p_variableQty != 0 ) {
			lineNo = -1;
			// lineNo starts at -1 so the header takes one pass before counting; "variableQty=2"
			// then reads passes 0 and 1, two variables.
			while ( lineNo < p_variableQty || ( p_variableQty < 0 ) ) {
				if ( sr.Peek() >= 0 ) {
					line = sr.ReadLine();
					key = "variableQty=";
					if ( line.StartsWith( key ) ) {
						p_variableQty = Convert.ToInt32( line.Substring( key.Length ) );
					} else {
						// If the first line is not the header, no variables are read, and readLine
						// = false hands that line to the macro loop.
						if ( lineNo == -1 ) {
							readLine = false;
							break;
						}
						p = line.IndexOf( '=' );
						varName = line.Substring( 0, p );
						varValue = line.Substring( p + 1 );
						variables.Add( new CParameterValue( varName, varValue ) );
					}
				} else {
					break;
				}
				lineNo++;
			}
		}

		macroCount = 0;
		macroVersion = -1;
		lineNo = 0;
		// lineNo counts loop passes, and a continue still increments it.
		for ( ; ( macroCount < p_macroQty || ( p_macroQty < 0 ) ) && ( sr.Peek() >= 0 ); lineNo++ ) {
			if ( readLine ) {
				line = sr.ReadLine();
			} else {
				readLine = true;
			}
			key = "macroVersion=";
			if ( line.StartsWith( key ) ) {
				macroVersion = Convert.ToInt32( line.Substring( key.Length ) );
				continue;
			}
			key = "name=";
			if ( line.StartsWith( key ) ) {
				newMacro = new CMacro();
				newMacro.id = CMacro.nextMacroID;
				CMacro.nextMacroID += 1;
				newMacro.name = line.Substring( key.Length );
				continue;
			}
			key = "operation=";
			if ( line.StartsWith( key ) ) {
				if ( newMacro.operations != "" ) {
					newMacro.operations += Environment.NewLine;
				}
				newMacro.operations += line.Substring( key.Length );
				// Operation lines are joined with newlines, and the total is cut to 400
				// characters.
				if ( newMacro.operations.Length > 400 ) {
					newMacro.operations = newMacro.operations.Substring( 0, 400 );
				}
				continue;
			}

			key = "bold=";
			if ( line.StartsWith( key ) ) {
				newMacro.bold = ( line.Substring( key.Length ) == "True" );
				continue;
			}
			key = "italic=";
			if ( line.StartsWith( key ) ) {
				newMacro.italic = ( line.Substring( key.Length ) == "True" );
				continue;
			}
			key = "showTitle=";
			if ( line.StartsWith( key ) ) {
				newMacro.showTitle = ( line.Substring( key.Length ) == "True" );
				continue;
			}
			key = "folder=";
			if ( line.StartsWith( key ) ) {
				newMacro.folder = line.Substring( key.Length ).Trim();
				// "MAIN" in any case means the main folder, stored as "".
				if ( newMacro.folder.ToUpper() == "MAIN" ) {
					newMacro.folder = "";
				}
				continue;
			}

			key = "noColor=";
			if ( line.StartsWith( key ) ) {
				newMacro.noColor = ( line.Substring( key.Length ) == "True" );
				continue;
			}
			key = "color=";
			if ( line.StartsWith( key ) ) {
				newMacro.color = Color.FromArgb( Convert.ToInt32( line.Substring( key.Length ) ) );
				continue;
			}

			key = "macroEnd=";
			if ( line.StartsWith( key ) ) {
				// Inserts after the last macro in the same folder: with folders ["", "x", ""], a
				// new "" macro matches index 2 and goes to 3. A main-folder macro with no match
				// goes first, and any other new folder goes at the end.
				lastMatch = -1;
				foreach ( CMacro thisMacro in macros ) {
					if ( thisMacro.folder == newMacro.folder ) {
						lastMatch = macros.IndexOf( thisMacro );
					}
				}
				if ( lastMatch >= 0 ) {
					macros.Insert( lastMatch + 1, newMacro );
				} else if ( newMacro.folder == "" ) {
					macros.Insert( 0, newMacro );
				} else {
					macros.Add( newMacro );
				}
				macroCount++;
				macroVersion = -1;
				continue;
			}
			// Inside a versioned macro, unknown lines are skipped.
			if ( macroVersion != -1 ) {
				continue;
			}
			// In the plain format this line is the name and the next line its operations, hence
			// the extra lineNo step. A final line with nothing after it is dropped.
			if ( sr.Peek() >= 0 ) {
				newMacro = new CMacro();
				newMacro.id = CMacro.nextMacroID;
				CMacro.nextMacroID += 1;
				newMacro.name = line;
				newMacro.operations = sr.ReadLine();
				macros.Add( newMacro );
				macroCount++;
				lineNo++;
			}
		}

		return lineNo;
	}

	// From the IDisposable pattern documentation
	protected virtual void Dispose( bool disposing ) {
		if ( disposing ) {
			SelfDispose();
		}
	}
	public void Dispose() {
		Dispose( true );
		GC.SuppressFinalize( this );
	}
}
}
