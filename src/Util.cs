/*
 * Static helpers shared across the application: marking data file names as in use by a machine,
 * registering a file association, copying and clearing folders, modal prompts built on
 * MyMessageBox and GetUserString, precision-aware number formatting, unit conversion factors,
 * tolerant parsing, OLE DB lookups of data file version and units, VOC screening against a text
 * list, and handling of popup menu choices for checked list boxes. Many methods read static state
 * on Program, such as optionsInUse, dbConnectString and vwCurrentView, so they expect the program
 * to have set that up first. Many methods catch errors locally and either return a fallback value
 * or report the error through Log or a dialog instead of throwing. isVOC keeps the lists it reads
 * in two static fields after its first successful call.
 */
#region USINGS
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
#endregion

namespace Belrilin
{
	static class Util
	{	
		static int iShowWindowInvisiblyPriority = Program.getIntFromINI("BATCH","REFRESH",1);

		/// <summary>
		/// Shell API imported from shell32 so RegisterForFileExtension can tell Explorer that file
		/// associations changed.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

		#region MISC
		/// <summary>
		/// Any failure of GetString, such as a DBNull or non-string column value, turns into an
		/// empty string instead of an exception.
		/// </summary>
		public static string getSafeString(System.Data.OleDb.OleDbDataReader reader, int index)
		{
			try
			{
				return reader.GetString(index);
			}
			catch(System.Exception)
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Tests the point against the full bounds of every attached screen, so a point over a
		/// taskbar still counts. It returns false when no screen holds the point, for example a
		/// point on a monitor that has since been unplugged.
		/// </summary>
		public static bool PointIsOnAConnectedScreen(Point pPoint)
		{
			for(int i = 0; i < Screen.AllScreens.Length; i++)
				if(Screen.AllScreens[i].Bounds.Contains(pPoint))
					return true;

			return false;
		}
	
		/// <summary>
		/// Extracts the machine name from a name like "site[IN USE BY PC7].Belrilin", giving "PC7".
		/// 11 is the length of "[IN USE BY ".
		/// </summary>
		public static string DotBelrilinFileIsInUseBy(string fn)
		{
			// Names without the marker give an empty string. The "]" used is the last one in the
			// whole name, so the result is whatever lies between the last marker and that bracket.
			if(!fn.Contains("[IN USE BY "))
				return "";

			fn = fn.Remove(fn.LastIndexOf("]"));
			fn = fn.Substring(fn.LastIndexOf("[IN USE BY ")+11);

			return fn;
		}
	
		/// <summary>
		/// With bInUse set, "site.Belrilin" on machine PC7 becomes "site[IN USE BY PC7].Belrilin";
		/// clearing that name gives "site.Belrilin" again. Null or empty input gives "".
		/// </summary>
		public static string SetDotBelrilinFileIsInUse(string fn, bool bInUse)
		{
			if(fn == null || fn == "")
				return "";

			string ret = "";

			// Without a dot there is nowhere to insert the marker, so a request to mark falls
			// through to the clearing branch below.
			if(bInUse && fn.Contains("."))
			{
				// Strips any existing marker first, so marking again replaces the machine name
				// rather than stacking a second marker.
				fn = SetDotBelrilinFileIsInUse(fn, false);
				// The marker goes just before the last dot, so only the final extension stays
				// after it.
				ret = fn.Insert(fn.LastIndexOf("."), "[IN USE BY " + Environment.MachineName + "]");
			}
			else if(fn.Contains("[IN USE BY "))
			{
				// Clearing the marker always rebuilds the ".Belrilin" extension, whatever followed
				// the marker.
				ret = fn.Remove(fn.LastIndexOf("[IN USE BY ")) + ".Belrilin";
			}
			else
				ret = fn;

			return ret;
		}

   	    /// <summary>
   	    /// Writes the association under HKEY_CURRENT_USER\Software\Classes, so it affects only the
   	    /// current Windows account.
   	    /// </summary>
   	    public static void RegisterForFileExtension(string extension, string applicationPath)
		{
     		// Associate the extension with a file type.
            RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + extension);

     		RegistryKey startApp = regKey.CreateSubKey(@"shell\open\command");
     		// Sets the default value of the command key. Quoting both the program path and %1
     		// keeps paths with spaces intact, e.g. "C:\Apps\Belrilin.exe" "D:\my
     		// data\site.Belrilin".
     		startApp.SetValue("",  "\"" + applicationPath + "\"" + " \"%1\"");

     		regKey.Close();

			// Notify Windows that an association has changed.
			SHChangeNotify(0x08000000 /*SHCNE_ASSOCCHANGED*/, 0x0000, IntPtr.Zero, IntPtr.Zero);
   	    }

		/// <summary>
		/// Returns the file name without its folder or final extension, so "C:\data\site.Belrilin"
		/// gives "site". A name with no dot or no path separator comes back unchanged, so
		/// "site.Belrilin" on its own keeps its extension.
		/// </summary>
		public static string fnRootNoPath(string fn)
		{
			if(fn == null)
				return "";

			if(!fn.Contains(".") || fn.IndexOfAny(new[] { '\\', '/' }) < 0)
				return fn;

			return fn.Remove(fn.LastIndexOf('.')).Substring(fn.LastIndexOfAny(new[] { '\\', '/' })+1);
		}

		/// <summary>
		/// LastIndexOfAny gives -1 when there is no separator, so +1 starts at 0 and the whole name
		/// is returned; "C:\data\site.Belrilin" gives "site.Belrilin".
		/// </summary>
		public static string fnWithExtNoPath(string fn)
		{
			return fn.Substring(fn.LastIndexOfAny(new[] { '\\', '/' })+1);
		}
	
		/// <summary>
		/// Builds a maximized print preview whose PrintDocument raises handler for each page. The
		/// four bool flags pass straight to the dialog constructor.
		/// </summary>
		public static CoolPrintPreviewDialog getCoolPrintPreviewDialog(string strName, System.Drawing.Printing.PrintPageEventHandler handler, bool bIncludeDataButton, 
			bool bIncludeLogButton, bool bIncludeSumTabButton, bool bIncludeContextMenu)
		{
			CoolPrintPreviewDialog cppd = new CoolPrintPreviewDialog(null, bIncludeDataButton, 
				bIncludeLogButton, bIncludeSumTabButton, bIncludeContextMenu);
			cppd.Document = new System.Drawing.Printing.PrintDocument();
			// The document name comes from Program.header and is the job name shown in the print
			// queue.
			cppd.Document.DocumentName = Program.header;
			cppd.Text = strName;
			// Sets the size used when the window is restored from maximized. The height is 95% of
			// the working area, so a 1000-pixel working area gives 950.
			cppd.Width = Screen.PrimaryScreen.WorkingArea.Width;
			cppd.Height = ((int)(Screen.PrimaryScreen.WorkingArea.Height * 0.95));
			cppd.WindowState = FormWindowState.Maximized;
			cppd.MinimizeBox = true;
			cppd.ShowInTaskbar = true;
			cppd.Document.PrintPage+=new System.Drawing.Printing.PrintPageEventHandler(handler);

			// An empty printer box leaves PrinterSettings on the system default printer.
			if(Program.optionsInUse.cmbxPrinter.Text != "")
				cppd.Document.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;

			// The icon file must exist in the application folder, because the Icon constructor
			// throws otherwise.
			cppd.Icon = new Icon(Application.StartupPath + @"\belrilin.ico");

			return cppd;
		}

		/// <summary>
		/// Regex.Escape makes every character of search literal, and doubling "$" keeps the
		/// replacement from being read as a substitution such as "$1". For example, input "MG/L",
		/// search "mg/l" and replacement "ug/L" give "ug/L". Null or empty input gives "".
		/// </summary>
		public static string ReplaceCaseInsensitive(string input, string search, string replacement)
		{
			if(input == null || input == "")
				return "";

			string result = Regex.Replace(
				input,
				Regex.Escape(search),
				replacement.Replace("$", "$$"),
				RegexOptions.IgnoreCase
			);
			return result;
		}

		#endregion
		
		#region FILE_SYSTEM
		/// <summary>
		/// Deletes only the top-level files of the folder and leaves subfolders alone. A missing
		/// folder does nothing.
		/// </summary>
		public static void deleteAllFilesInFolder(string strFrom)
		{
			if(!Directory.Exists(strFrom))
				return;

			// Forcing a collection and running pending finalizers first lets file handles held by
			// unreachable objects close before the deletes.
			GC.Collect();
			GC.WaitForPendingFinalizers();

			string[] astrFileList = Directory.GetFiles(strFrom, "*.*");	
			for(int i = 0; i < astrFileList.Length; i++)
			{
				try
				{
					// Clearing the attributes first lets read-only files be deleted.
					File.SetAttributes(astrFileList[i], FileAttributes.Normal);
					File.Delete(astrFileList[i]);
				}
				catch(System.Exception e)
				{
					// A failure is logged and the loop moves on to the next file. The exception is
					// the summary table database files: for those the user is told and the loop
					// stops.
					Log.log("Error deleting files in " + strFrom + ": " + e.Message);

					if(e.Message.Contains("sumtab2.ldb") || e.Message.Contains("sumtab2.mdb"))
					{
						error("Unable to access summary table db: file may be locked. Please restart Belrilin. If you still get this message, please restart Windows. Sorry for the inconvenience.");
						break;
					}
				}
			}
		}

		/// <summary>
		/// Copies only the top-level files and overwrites files of the same name in the target,
		/// creating the target folder if it is missing. If the source can't be listed, nothing is
		/// copied.
		/// </summary>
		public static void copyFolder(string strFrom, string strTo)
		{
			string[] astrFileList = null;
			try
			{
				astrFileList = Directory.GetFiles(strFrom, "*.*");	
			}
			catch(Exception e)
			{
				errorWithEmailOption("Directory.GetFiles(" + strFrom + ") failed: " + e.Message);
				return;
			}
			int iExceptionCount = 0;

			// Gives the target a trailing backslash so file names can be appended directly.
			if(!strTo.EndsWith(@"\"))
				strTo+=@"\";

			if(!Directory.Exists(strTo))
				Directory.CreateDirectory(strTo);
			
			for(int i = 0; i < astrFileList.Length; i++)
			{
				try
				{					
					File.Copy(astrFileList[i], strTo + Path.GetFileName(astrFileList[i]), true);
				}
				catch(Exception e)
				{
					Log.log("Unable to copy " + astrFileList[i] + " to " + strTo + Path.GetFileName(astrFileList[i]) + ": " + e.Message);
					// Each failure goes to the log and is counted, so the user sees a single error
					// after the loop rather than one per file.
					iExceptionCount++;
				}
			}

			if(iExceptionCount > 0)
				errorWithEmailOption("At least one file copy operation failed.");
		}
		#endregion
		
		#region USER_INTERACTION
		/// <summary>
		///   Displays a pop-up dialog box with the given buttons.
		/// </summary>
		/// <param name="text">The text to display.</param>
		/// <returns>System.String, the text of the button that was clicked</returns>
		public static string request(string text, MessageBoxIcon icon, params string[] buttons)
		{
			return request(text, "", icon, buttons);
		}

		/// <summary>
		/// Returns the caption of the clicked button, which MyMessageBox leaves in its static
		/// strRetVal. With no buttons, a single "OK" is shown. The current view's bEvents is turned
		/// off while the modal box is open and then restored to whatever it was before.
		/// </summary>
		public static string request(string text, string caption, MessageBoxIcon icon, params string[] buttons)
		{
			// Lone "\n" characters become the platform line break, so callers can write "\n" in
			// messages.
			text = text.Replace("\n", Environment.NewLine);

			MyMessageBox box = null;
			if(buttons.Length > 5)
			{
				errorWithEmailOption("request called with > 5 button parameters, #6 being " + buttons[5]);
			}
			else if(buttons.Length == 5)
				box = new MyMessageBox(text, buttons[0], buttons[1], buttons[2], buttons[3], buttons[4]);
			else if(buttons.Length == 4)
				box = new MyMessageBox(text, buttons[0], buttons[1], buttons[2], buttons[3]);
			else if(buttons.Length == 3)
				box = new MyMessageBox(text, buttons[0], buttons[1], buttons[2]);
			else if(buttons.Length == 2)
				box = new MyMessageBox(text, buttons[0], buttons[1]);
			else if(buttons.Length == 1)
				box = new MyMessageBox(text, buttons[0]);
			else
				box = new MyMessageBox(text, "OK");

			if(caption != null && caption != "")
				box.Text = caption;

			// b starts as true but is only written back when a view exists, and in that case it
			// holds that view's own earlier value.
			bool b = true;
			if(Program.vwCurrentView != null)
			{
				b = Program.vwCurrentView.bEvents;
				Program.vwCurrentView.bEvents = false;
			}

			box.ShowDialog();

			if(Program.vwCurrentView != null)
			{
				Program.vwCurrentView.bEvents = b;
			}

			return MyMessageBox.strRetVal;
		}

		public static string request(string text)
		{
			return request(text, "", MessageBoxIcon.None, new string[]{"OK"});
		}

		public static string request(string text, string caption)
		{
			return request(text, caption, MessageBoxIcon.None, new string[]{"OK"});
		}

		/// <summary>
		/// Normalizes a facility name by removing spaces, punctuation and some words, then
		/// lowercasing. The removals are case-sensitive and run before ToLower, so "Smith County
		/// Landfill" becomes "SmithCounty" and then "smithcounty", while a lowercase "landfill"
		/// would stay. "SLF" is removed before "LF" so its "S" is not left behind.
		/// </summary>
		public static string cleanUpFName(string pFac)
		{
			return pFac.Replace(" ","").Replace("&","").Replace(",","").Replace(".","").Replace("(","").Replace(")","")
				.Replace("-","").Replace("`","").Replace("'","").Replace("Company",	"").Replace("Regional", "")
				.Replace("Facility","").Replace("Disposal","").Replace("Landfill","").Replace("SLF","").Replace("LF","")
				.Replace("Sanitary","").ToLower();
		}

		/// <summary>
		///   Verifies with the current Belrilin License manager that the particular facility/job is A) using 
		///   valid codes, and B) in the current contract.
		/// </summary>
		/// <param name="pFac">The name of the facility being checked.</param>
		/// <param name="bVerbose">A flag for whether or not to report failure.</param>
		/// <returns>System.Boolean denoting the success of the operation.</returns>
		public static bool bLicOkay(string pFac, bool bVerbose)
		{
			if( Program.bRegulator || 
				Program.strValidLs == null ||
				Program.strFName == null ||
				Program.strValidLs != "*" || !Program.strValidLs.Contains("goforit1")
				)
			{
				return true;
			}

			if(!Program.strValidLs.Contains(cleanUpFName(pFac)) && !pFac.ToLower().Contains("unlicensed"))
			{
				if(bVerbose)
					request("IMPORTANT: this license does not match an active account in our system. If you are unsure why you are receiving this message, please email support@vendor.example or call (555) 010-0100. If you have recently made a payment on this account, thank you, and please allow 30 days for the system to update.");

				return false;
			}

			return true;
	
		}

		/// <summary>
		/// Cuts at the last slash or backslash, so "C:\data\site.Belrilin" gives "C:\data". A name
		/// without any separator makes Remove(-1) throw.
		/// </summary>
		public static string folderFromFileName(string pathname)
		{
			return pathname.Remove(pathname.LastIndexOfAny(new[] { '\\', '/' }));
		}
		#endregion

		#region STATS/OUTPUT_STUFF
		public static double sigDigits(double value, int digits)
		{
			double oom = Math.Pow(10.0, Math.Floor(Math.Log10(Math.Abs(value))) + 1);
			return oom * Math.Round(value / oom, 2);
		}

		/// <summary>
		/// For text ending in ")" (trailing spaces ignored), drops everything from the last "("
		/// onward and trims, so "Arsenic (mg/L)" gives "Arsenic". Text without both brackets is
		/// returned as is.
		/// </summary>
		public static string removeEndParens(string pIn)
		{
			if(!pIn.Trim().EndsWith(")") || !pIn.Contains("("))
				return pIn;

			for(int i=(pIn.Length-1); i >= 0; i--)
			{
				if(pIn[i] == '(')
				{
					return pIn.Remove(i).Trim();
				}
			}

			return pIn;
		}

		/// <summary>
		/// Returns the multiplier from strFrom units to strTo units, or NaN when no rule matches.
		/// Both are lowercased and "µg" becomes "ug", but spaces are removed only from strTo. That
		/// is why strFrom accepts "degrees c" while strTo accepts "degreesc". For example, "mg/L"
		/// to "ug/L" gives 1000 and "ppb" to "mg/kg" gives 0.001.
		/// </summary>
		public static double unitConversionFactor(string strConst, string strFrom, string strTo)
		{
			strFrom = strFrom.ToLower();
			strTo = strTo.ToLower().Replace(" ","");

			strFrom = strFrom.ToLower().Replace("µg","ug");
			strTo = strTo.ToLower().Replace("µg","ug");

			if((strTo.Contains("ug") && strFrom.Contains("µg")) ||
				(strFrom.Contains("ug") && strTo.Contains("µg")))
				return 1.0;

			// ppm, mg/L and mg/kg are treated as one scale, and ppb, ug/L and ug/kg as another. A
			// concentration paired with any other unit returns NaN here without reaching the later
			// rules.
			if(strFrom.Contains("ppm") || strFrom.Contains("mg/l") || strFrom.Contains("mg/kg"))
			{	
				if(strTo.Contains("ppb") || strTo.Contains("ug/l") || strTo.Contains("ug/kg"))
					return 1000.0;
				if(strTo.Contains("ppm") || strTo.Contains("mg/l") || strTo.Contains("mg/kg"))
					return 1.0;
				return double.NaN;
			}
			else if(strFrom.Contains("ppb")  || strFrom.Contains("ug/l") || strFrom.Contains("ug/kg"))
			{
				if(strTo.Contains("ppm") || strTo.Contains("mg/l") || strTo.Contains("mg/kg"))
					return 1.0 / 1000.0;
				if(strTo.Contains("ppb") || strTo.Contains("ug/l") || strTo.Contains("ug/kg"))
					return 1.0;
				return double.NaN;
			}
			else if(strFrom == "c" || strFrom == "degrees c" || strFrom == "celcius" || strFrom == "celsius" || strFrom == "deg c")
			{
				if(strTo == "c" || strTo == "degreesc" || strTo == "celcius" || strTo == "celsius" || strTo == "degc")
					return 1.0;
			}
			else if(strFrom == "ft" || strFrom == "feet")
			{
				if(strTo == "ft" || strTo == "feet")
					return 1.0;
			}

			// Names that are pH, or that have "ph" as a separate word once "_" and "-" become
			// spaces (such as "pH_field"), convert with a factor of 1 whatever the units say.
			if(strConst != null)
			{
				strConst = strConst.ToLower().Replace("_"," ").Replace("-"," ");
				if(strConst == "ph" || strConst.StartsWith("ph ") || strConst.EndsWith(" ph") || strConst.Contains(" ph "))
					return 1.0;
			}

			// All the standard-unit spellings count as one unit, so "s.u." to "ph units" gives 1.
			if(strFrom == "su" || strFrom == "std" || strFrom.StartsWith("std.") 
				|| strFrom == "s.u." || strFrom == "units" || strFrom == "ph units" || strFrom == "phunits"
				)
			{
				if(strTo == "su" || strTo == "std" || strTo.StartsWith("std.") 
					|| strTo == "s.u." || strTo == "units" || strTo == "ph units" || strTo == "phunits"
					)
				{
					return 1.0;
				}
			}

			// As a last resort, identical unit strings after the changes above convert with a
			// factor of 1, e.g. "ntu" to "ntu".
			if(strFrom == strTo)
				return 1.0;

			return double.NaN;
		}

		/// <summary>
		/// Lengths 1 to 3 give only dots: 1 gives "...", 2 gives "..", 3 gives ".". For longer
		/// lengths, text longer than the limit keeps length-3 characters plus "...", so
		/// ("abcdefgh", 6) gives "abc...". Text already within the length is returned unchanged.
		/// </summary>
		public static string shorten(string instr, int length)
		{
			if(length == 0)
				return "";
			else if(length < 4)
				return "....".Substring(length);

			return instr.Length <= length ? instr : (instr.Substring(0, (length-3)) + "...");
		}

		/// <summary>
		/// Appends c1 once for every equal pair of characters across the two strings, in p1 order,
		/// so repeated letters repeat: ("ab","ba") gives "ab", ("aa","a") gives "aa" and ("a","aa")
		/// gives "aa".
		/// </summary>
		public static string commonSubstring(string p1, string p2)
		{
			string ret = "";
			foreach(char c1 in p1)
				foreach(char c2 in p2)
					if(c1 == c2)
						ret+= c1.ToString();

			return ret;
		}

		/// <summary>
		/// Returns DateTime.MinValue for cancel, an empty entry, the text "Cancel", or text that
		/// DateTime.TryParse rejects; only that last case also reports "Invalid". Callers tell "no
		/// date" apart by comparing with MinValue. Parsing uses the current culture.
		/// </summary>
		public static DateTime askDate(string strText, string strDefault)
		{
			GetUserString dialog = new GetUserString(strText, "OK", "Cancel", "", strDefault);
			dialog.bCheckForLegalFileName = false;
			dialog.ShowDialog();
			string conname = dialog.UserString;

			if(dialog.DialogResult == DialogResult.Cancel || 
				conname == "Cancel" || 
				conname == ""
				)
			{
				return DateTime.MinValue;
			}

			DateTime ret;
			if(!DateTime.TryParse(conname, out ret))
			{
				error("Invalid");
				return DateTime.MinValue;
			}

			return ret;
		}
		#endregion

		#region FORMS
		/// <summary>
		/// Returns the entered text, or "" on cancel. In batch mode a cancel also asks whether to
		/// end the batch, and answering "Yes" clears Program.bBatchMode.
		/// </summary>
		public static string ask(string strText, string strDefault)
		{
			GetUserString gus = new GetUserString(strText, "OK", "Cancel");
			gus.bCheckForLegalFileName = false;
			gus.Default = strDefault;
			gus.ShowDialog();

			if(gus.DialogResult == DialogResult.Cancel)
			{
				if(Program.bBatchMode && 
					(Util.request("End batch job?", MessageBoxIcon.Warning, "No", "Yes") == "Yes"))
				{
					Program.bBatchMode = false;
				}

				return "";
			}

			return gus.UserString;
		}

		public static string ask(string strText)
		{
			return ask(strText, "");
		}

		/// <summary>
		/// Re-prompts until the answer is a number or empty. The error line is added to the prompt
		/// only once, because the recursive call finds it already present. Each retry is a nested
		/// call.
		/// </summary>
		public static string ask(string strText, string strDefault, bool bMustBeNumber)
		{
			string ret = Util.ask(strText, strDefault);

			if(bMustBeNumber && !Stats.isNumber(ret) && ret != "")
				return ask((strText.Contains("ERROR: must be a number.") ? "" : "ERROR: must be a number." + Environment.NewLine) + strText, strDefault, true);
			else
				return ret;
		}
		#endregion

		#region MESSAGE_BOX_STUFF
		/// <summary>
		///   Logs the message with error priority.
		/// </summary>
		/// <param name="message">The message to be displayed to the user.</param>
		public static void errorWithEmailOption(string message)
		{
			Log.log(message, Log.LogPriority.g_error);
		}

		/// <summary>
		///   Logs the message so that it also reaches the batch log or a dialog.
		/// </summary>
		/// <param name="message">The message to be displayed to the user</param>
		public static void error(string message)
		{
			Log.log(message, Log.LogPriority.f_alsoBatchLogOrDialog);
		}

		/// <summary>
		///   Simple method to display a message to the user.
		/// </summary>
		/// <param name="message">The message to be displayed</param>
		public static void alert(string message)
		{
			request(message);
		}
		#endregion

		#region PRECISION_STUFF
		/// <summary>
		/// Picks a .NET custom format that shows more decimals as |fVal| gets smaller. ph scales
		/// every threshold: 10 for more precision, 0.1 for less, 1 otherwise. With ph 1, 250 lies
		/// in (100, 1000] and gets "0.#", 0.05 gets "0.#####", and 20000000 gets "0.0e-0". The ";"
		/// sections give negative values a leading minus.
		/// </summary>
		public static string getFormatString(double fVal)
		{
			float ph;
			if(Program.optionsInUse.rbtnMorePrecision.Checked)
				ph = 10f;
			else if(Program.optionsInUse.rbtnLessPrecision.Checked)
				ph = 0.1f;
			else
				ph = 1f;
			
			// When overwriteYAxisLabel is anywhere on the call stack, thresholds drop by a factor
			// of 100, so axis labels use fewer decimals. For example, 5 with ph 1 gets "0.#"
			// instead of "0.###".
			if(Environment.StackTrace.Contains("overwriteYAxisLabel"))
				ph /= 100f;

			string strFmtDefault = "0.0e-0";
			double dblAbsVal = Math.Abs(fVal);

			if(dblAbsVal > 10000000.0f*ph)
				return strFmtDefault;
			else if(dblAbsVal > 1000.0f*ph)
				return "0;-0";
			else if(dblAbsVal > 100.0f*ph)
				return "0.#;-0.#";
			else if(dblAbsVal > 10.0f*ph)
				return "0.##;-0.##";
			else if(dblAbsVal > 1.0*ph)
				return "0.###;-0.###";
			else if(dblAbsVal > 0.1*ph)
				return "0.####;-0.####";
			else if(dblAbsVal > 0.01*ph)
				return "0.#####;-0.#####";
			else if(dblAbsVal > 0.001*ph)
				return "0.######;-0.######";
			else if(dblAbsVal > 0.0001*ph)
				return "0.#######;-0.#######";
			else if(dblAbsVal > 0.00001*ph)
				return "0.########;-0.########";
			else if(dblAbsVal > 0.000001*ph)
				return "0.#########;-0.#########";	
			else if(dblAbsVal != 0)
				return strFmtDefault + ";-" + strFmtDefault;
			else
				return "0.#########;-0.#########";			
		}

		/// <summary>
		/// Searches s, case-insensitively, for the qualifier chosen in the ARL window: "tr" when TR
		/// is selected, "j" or "tr" for the combined option, and "j" otherwise. It is a substring
		/// test, so a "j" anywhere in s counts.
		/// </summary>
		public static bool containsTraceFlag(string s)
		{
			string strFlag = "j";
			bool bJOrTR = false;
			if(Program.optionsInUse.ARLWindow.rbtnTR.Checked)
				strFlag = "tr";
			else if(Program.optionsInUse.ARLWindow.rbtnJorTR.Checked)
				bJOrTR = true;

			s = s.ToLower();
			return s.Contains(strFlag) || (bJOrTR && s.Contains("tr"));
		}

		/// <summary>
		/// Formats with getFormatString. If formatting throws, the default ToString is used
		/// instead.
		/// </summary>
		public static string autoFormat(double fVal)
		{
			try
			{
				return fVal.ToString(getFormatString(fVal));
			}
			catch(Exception)
			{
				return fVal.ToString();
			}
		}
		
		/// <summary>
		/// Formats only the number before any "(", so "12.3456 (est)" gives "12.35". Strings
		/// starting with "&lt;", such as "&lt;0.5", and strings that don't convert are returned
		/// unchanged.
		/// </summary>
		public static string autoFormat(string s)
		{
			try
			{
				if(s.Contains("("))
					return autoFormat(System.Convert.ToDouble(s.Split(new char[] {'('})[0]));
				else if(s.StartsWith("<"))
					return s;
                   	else
                   		return autoFormat(System.Convert.ToDouble(s));
			}
			catch(Exception)
			{
				return s;
			}
		}
		#endregion

		#region OTHER
		/// <summary>
		/// p1 is the reference. Two values within 1e-12 of zero count as equal. Otherwise p2 must
		/// lie within one part per million of p1, so p1 = 100 accepts 99.9999 to 100.0001. For a
		/// negative p1 the comparisons are reversed, because multiplying by a negative number swaps
		/// the bounds. If p1 is near zero but p2 is not, the result is false.
		/// </summary>
		public static bool approximatelyEqual(double p1, double p2)
		{
			if(p1 < 0.000000000001 && p2 < 0.000000000001 && p1 > -0.000000000001 && p2 > -0.000000000001)
				return true;

			if(p1 > 0.000000000001)
				if(p1 * 0.999999 <= p2 && p1 * 1.000001 >= p2)
					return true;

			if(p1 < -0.000000000001)
				if(p1 * 0.999999 >= p2 && p1 * 1.000001 <= p2)
					return true;

			return false;
		}

		/// <summary>
		/// Opens the log viewer modally only when the batch log file exists; otherwise it just
		/// tells the user.
		/// </summary>
		public static void showLog(bool bBringToFront)
		{
			if(File.Exists(Log.batchLogFilePath))
			{
				Log logWindow = new Log();
				logWindow.TopMost = bBringToFront;
				logWindow.ShowDialog();
			}
			else
			{
				request("Log has not been created.");
			}
		}
		#endregion

		#region DATA_FILE
		/// <summary>
		/// A failing query, for example on a data file whose "other" table has no version column,
		/// is taken as version "9". setDataFileVersion relies on that value to know when to add the
		/// column. Failures in conn.Open are not caught here.
		/// </summary>
		public static string getDataFileVersion()
		{
			using(OleDbConnection conn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
			{
				conn.Open();
				OleDbCommand cmd = conn.CreateCommand();
				cmd.CommandText = "SELECT version FROM other";
				try
				{
					return (string)cmd.ExecuteScalar();
				}
				catch(Exception)
				{
					Log.log("Pre v-9.4 data file");
					return "9";
				}
			}
		}

		/// <summary>
		/// Adds the version column when getDataFileVersion reports "9", then writes the version
		/// into every row of "other", since the UPDATE has no WHERE clause. getDataFileVersion
		/// opens a second connection of its own while this one is open. Failures are logged, not
		/// thrown.
		/// </summary>
		public static void setDataFileVersion(string pStrVersion)
		{
			using(OleDbConnection conn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
			{
				conn.Open();
				OleDbCommand cmd = conn.CreateCommand();
				try
				{
					if(getDataFileVersion() == "9")
					{
						cmd.CommandText = "ALTER TABLE other ADD version text";
						cmd.ExecuteNonQuery();
					}

					cmd.CommandText = "UPDATE other SET version = ?";
					cmd.Parameters.AddWithValue("@version", pStrVersion);
					cmd.ExecuteNonQuery();
				}
				catch(Exception e)
				{
					Util.errorWithEmailOption("Failed to set data file version: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Judges first by extension, which is case-sensitive, so ".PDF" is not matched. Then it
		/// checks the first line: a leading U+FFFD, which StreamReader puts in place of bytes it
		/// can't decode, or any control character other than tab in the first 1000 characters means
		/// binary. An empty first line gives false, and so does a file that can't be opened, after
		/// the error is shown.
		/// </summary>
		public static bool isBinaryFile(string fn)
		{
			StreamReader sr = null;
			Cursor.Current = Cursors.WaitCursor;
			
			if(fn.EndsWith(".pdf") || fn.EndsWith(".doc") || fn.EndsWith(".xls") || fn.EndsWith(".xlsx") ||
				fn.EndsWith(".xlsb") || fn.EndsWith(".xlsm") || fn.EndsWith(".dbf") || fn.EndsWith(".exe") ||
				fn.EndsWith(".dll") || fn.EndsWith(".bin")
				)
			{
				return true;
			}

			try
			{
				sr = new StreamReader(fn);
			}
			catch(Exception e)
			{
				request(e.Message, "Unable to open file");
				Cursor.Current = Cursors.Default;
				if(sr != null)
					sr.Close();

				return false;
			}

			// ReadLine strips line breaks, so CR and LF never count as control characters here.
			string line = sr.ReadLine();
			sr.Close();
			if(String.IsNullOrEmpty(line))
				return false;
			if(Char.ConvertToUtf32(line, 0) == 65533)
			{
				return true;
			}

			for(int i=0; i<line.Length; i++)
			{
				if(i > 999)
					return false;

				if(Char.IsControl(line[i]))
				{
					if(line[i] != '\t') return true;
				}
			}

			return false;
		}
		#endregion

		#region UNIT_CONVERSION
		/// <summary>
		/// An empty value is swapped for "(none entered)", so the parse fails and the logged
		/// message reads "Invalid &lt;name&gt; = (none entered)". Any parse failure returns
		/// iDefault, and an empty textBoxName skips the logging. Parsing uses the current culture.
		/// </summary>
		public static int safeIntParse(string value, string textBoxName, int iDefault)
		{
			if(value == "")
				value = "(none entered)";

			try
			{
				return int.Parse(value);
			}
			catch(Exception)
			{
				if(textBoxName != "")
					errorWithEmailOption("Invalid " + textBoxName + " = " + value);

				return iDefault;
			}
		}

		/// <summary>
		/// Follows the same rules as safeIntParse, using float.Parse in the current culture.
		/// </summary>
		public static float safeFloatParse(string value, string textBoxName, float fDefault)
		{
			if(value == "")
				value = "(none entered)";

			try
			{
				return float.Parse(value);
			}
			catch(Exception)
			{
				if(textBoxName != "")
					errorWithEmailOption("Invalid " + textBoxName + " = " + value);

				return fDefault;
			}
		}

		/// <summary>
		/// Follows the same rules as safeIntParse, using double.Parse in the current culture.
		/// </summary>
		public static double safeDoubleParse(string value, string textBoxName, double fDefault)
		{
			if(value == "")
				value = "(none entered)";

			try
			{
				return double.Parse(value);
			}
			catch(Exception)
			{
				if(textBoxName != "")
					errorWithEmailOption("Invalid " + textBoxName + " = " + value);

				return fDefault;
			}
		}
		#endregion

		#region AUTO_TWO_TAIL
		public static bool autoTwoTail()
		{
			return autoTwoTail(Program.currentConstituent);
		}

		/// <summary>
		/// Decides whether a constituent forces two-tailed mode. pH matches when the name contains
		/// "pH" as written, equals "ph" in any case, or starts with "ph " in any case. Alkalinity
		/// matches on "alk", except for names containing alkane, alkene, alkyl or alkaline, so
		/// "Alkalinity" matches but "Alkaline earth" does not. Each rule needs its Program flag on
		/// and strStandards other than "ASTM". Null names give false.
		/// </summary>
		public static bool autoTwoTail(string strConst)
		{
			if(!Program.bAutoTwoTail_pH && !Program.bAutoTwoTail_Alk)
				return false;

			if(strConst == null)
				return false;

			if(Program.bAutoTwoTail_pH)
			{
				// A name equal to "ph" apart from case, such as "PH", still triggers, so a note is
				// logged.
				if(strConst.ToLower() == "ph" && strConst != "pH")
					Log.log("note this constituent is called " + strConst + " rather than pH, but it will trigger two-tail mode.  If this is not your intention, you must change the constituent name or turn off auto-two-tail mode in the .ini file.");
				if(strConst.Contains("pH") || strConst.ToLower().StartsWith("ph ") || strConst.ToLower() == "ph")
					if(Program.strStandards != "ASTM")
						return true;
			}

			strConst = strConst.ToLower();

			if(Program.bAutoTwoTail_Alk && strConst.Contains("alk") && 
				Program.strStandards != "ASTM" && 
				!strConst.Contains("alkane") &&
				!strConst.Contains("alkene") &&
				!strConst.Contains("alkyl") &&
				!strConst.Contains("alkaline"))
			{
				return true;
			}

			return false;
		}
		#endregion

		#region MISC_MISC
		/// <summary>
		/// Writes 1000 long-format dates, one per line and starting with today, to calendar.txt in
		/// the application folder, overwriting any earlier file.
		/// </summary>
		public static void outputCalendarFile()
		{
			StreamWriter sw = new StreamWriter(Application.StartupPath + @"\calendar.txt");
			for(int i=0; i<1000; i++)
			{
				sw.WriteLine((DateTime.Now+new TimeSpan(i,0,0,0)).ToLongDateString());
			}

			sw.Close();
		}

		/// <summary>
		/// Puts a space before every uppercase letter except the first character, so "ControlChart"
		/// gives "Control Chart". Text containing "ANOVA" is returned as is, which keeps that
		/// acronym from being split.
		/// </summary>
		public static string expand(string p)
		{
			if(p.Contains("ANOVA"))
				return p;

			string output = "";
			foreach(Char c in p)
			{
				if(Char.IsUpper(c) && output != "")
				{
					output+=" "+c;
				}
				else
					output+=c;
			}

			return output;
		}

		/// <summary>
		/// Returns exactly totalLength characters: longer text is cut, shorter text is padded with
		/// spaces on the right, and null becomes all spaces. A negative totalLength throws.
		/// </summary>
		public static string pad(string instr, int totalLength)
		{
			if(instr == null)
				return new string(' ', totalLength);

			if(instr.Length > totalLength)
			{
				instr = instr.Substring(0, totalLength);
			}
			else
				instr = instr.PadRight(totalLength);

			return instr;
		}

		/// <summary>
		/// Reads the default open commands for htmlfile and HTTP under HKEY_CLASSES_ROOT and
		/// returns them lowercased and joined. Any failure logs and returns "". That includes a
		/// missing key, where OpenSubKey returns null and the next call throws.
		/// </summary>
		public static string getDefaultBrowserNames()
		{
			string returnval = string.Empty;
			Microsoft.Win32.RegistryKey regkey = null;
			Microsoft.Win32.RegistryKey regkeyHttp = null;

			try
			{
				regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("htmlfile\\shell\\open\\command", false);
				returnval = regkey.GetValue(null).ToString().ToLower();
			}
			catch (Exception ex) 
			{
				Log.log("Util.getDefaultBrowerNames() encountered an exception (1): " + ex.Message);
				return "";
			} 
			finally
			{
				if (regkey != null)
					regkey.Close();
			}

			try
			{
				regkeyHttp = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
				returnval = returnval + regkeyHttp.GetValue(null).ToString().ToLower();

			} 
			catch(Exception ex)
			{
				Log.log("Util.getDefaultBrowerNames() encountered an exception (2): " + ex.Message);
				return "";
			}
			finally
			{
				if (regkeyHttp != null)
					regkeyHttp.Close();
			}

			return returnval;
		}

		/// <summary>
		/// Relies on the FontFamily constructor throwing when no family of that name is installed.
		/// Any exception, including one from an invalid size, gives false.
		/// </summary>
		public static bool fontInstalled(string fontName, float fontSize)
		{
			try
			{
				new System.Drawing.Font(new FontFamily(fontName), fontSize);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public static bool hasBadCharacters(string fileName)
		{
			return fileName.IndexOf('\'') >= 0 || fileName.IndexOf('#') >= 0;
		}

		/// <summary>
		/// A current menu item name containing "intra" settles the answer at once. Otherwise the
		/// test name, with spaces removed and lowercased, is matched against keywords: "Control
		/// Chart" gives true and "Seasonality Combined" gives false. Outlier and Mann-Whitney tests
		/// count only while their "combine background wells" option is unchecked.
		/// </summary>
		public static bool isIntraMPTest(string p)
		{
			if(Program.menuItemNameLowerCase.Contains("intra"))
				return true;

			p = p.Replace(" ","").ToLower();
			if(p.Contains("intra") || p.Contains("regression") || p.Contains("controlchart")
				|| p.Contains("slope") || p.Contains("rankvon") || (p.Contains("seasonality") && !p.Contains("combined"))
				|| p.Contains("probabilityplot") || p.Contains("ranksum")
				|| (p.Contains("outlier") && !Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked)
				|| (p.Contains("mannwhitney") && !Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
				)
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Always false when bIntra is false. Otherwise background-comparison names match, so
		/// "Tolerance Limit" matches while "Tolerance Interval" does not.
		/// </summary>
		public static bool isIntraMPBgCompTest(string p, bool bIntra)
		{
			if(!bIntra)
				return false;

			p = p.Replace(" ","").ToLower();
			if(p.Contains("controlchart") || p.Contains("prediction") 
				|| (p.Contains("tolerance") && !p.Contains("interval"))
				|| p.Contains("ranksum") || p.Contains("whitney") || p.Contains("welch")
				|| p.Contains("levene")
				)
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Units in a trailing " (...)" take priority, so "Arsenic (mg/L)" gives "mg/L". Otherwise
		/// the constituent table is queried by name. A missing row, an empty value or any error
		/// gives "units".
		/// </summary>
		public static string getUnits(string constName)
		{
			try
			{
				if(constName.Contains(" (") && constName.Contains(")"))
					return constName.Split(new string[] {" ("}, StringSplitOptions.None)[1].Replace(")","");

				using( OleDbConnection conn = new OleDbConnection(Program.dbConnectString) )
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT units from constituent where name = ?";
					cmd.Parameters.AddWithValue("@name", constName);
					string strRet = (string)cmd.ExecuteScalar();
					if(strRet != null && strRet != "")
						return strRet;
				}
			}
			catch(Exception)
			{
				return "units";
			}

			return "units";
		}

		public static string getUnits(int constID)
		{
			// int.MinValue returns "ppm" without a query. Other IDs are looked up, with "units"
			// for missing rows, empty values or errors. The ID is an int, so the concatenated SQL
			// only ever gets digits and a minus sign.
			if(constID == int.MinValue)
				return "ppm";

			try
			{
				using(OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT units from constituent where constituentID = "+constID.ToString();
					string strRet = (string)cmd.ExecuteScalar();
					if(strRet != null && strRet != "")
						return strRet;
				}
			}
			catch(Exception)
			{
				return "units";
			}
			return "units";
		}

		/// <summary>
		/// Commas and tabs become spaces and the text is split on single spaces, so adjacent
		/// separators leave empty tokens that become 0: "1, 2" gives {1, 0, 2}. Null is returned
		/// when the first token is empty, as with "" or a leading separator.
		/// </summary>
		public static int[] arrayOfIntFromString(string inparam)
		{
			inparam = inparam.Replace(',',' ');
			inparam = inparam.Replace('\t',' ');

			string[] temp = inparam.Split(new char[] {' '});
			int[] retvals = new int[temp.Length];

			if(temp[0] == "")
				return null;

			for(int i=0; i<temp.Length; i++)
			{
				try
				{
					retvals[i] = int.Parse(temp[i]);
				}
				catch(Exception)
				{
					retvals[i] = 0;
				}
			}

			return retvals;
		}

		/// <summary>
		/// Uses the same splitting as arrayOfIntFromString, with double.Parse in the current
		/// culture and 0.0 for bad tokens.
		/// </summary>
		public static double[] arrayOfDoubleFromString(string inparam)
		{
			inparam = inparam.Replace(',',' ');
			inparam = inparam.Replace('\t',' ');

			string[] temp = inparam.Split(new char[] {' '});
			double[] retvals = new double[temp.Length];

			if(temp[0] == "")
				return null;

			for(int i=0; i<temp.Length; i++)
			{
				try
				{
					retvals[i] = double.Parse(temp[i]);
				}
				catch(Exception)
				{
					retvals[i] = 0.0;
				}
			}

			return retvals;
		}

		/// <summary>
		/// Widens [min, max] to rounder axis limits. threshold starts at 0.0000001 and grows by
		/// powers of ten until ten times it exceeds the range; each limit then moves one step
		/// outward from its truncated value. For example, min 3.2 and max 8.7 give a range of 5.5
		/// and a threshold of 1, so the limits become 2 and 9.
		/// </summary>
		public static void smooth(ref double min, ref double max)
		{
			double dataRange = Math.Abs(max - min);

			// decimal keeps the powers of ten exact while stepping. If it overflows, as happens
			// for an infinite or NaN range, the limits are left unchanged.
			decimal threshold = new decimal(1, 0, 0, false, 7);
			while(!((float)threshold*10f > dataRange))
			{
				try
				{
					threshold *= new decimal(10);
				}
				catch(Exception)
				{
					return;
				}
			}

			// The int cast truncates toward zero, so the outward step starts from the truncated
			// value: min -3.2 gives -3-1 = -4.
			double newMin = (((int)(min / (double)threshold))-1) * (double)threshold;
			double newMax = (((int)(max / (double)threshold))+1) * (double)threshold;

			// Non-negative data never gets a negative lower limit.
			if(min >= 0.0 && newMin < 0.0)
				newMin = 0.0;

			// When rounding up at least doubles max, the upper limit is cut to three quarters. For
			// example, min 0 and max 1 give threshold 1 and newMax 2, which becomes 1.5.
			if(newMax >= max*2.0)
			{
				newMax = newMax * 0.75;
			}

			newMin = System.Math.Round(newMin, 5);
			newMax = System.Math.Round(newMax, 5);

			// Rounding to five places must not pull the limits inside the data, so they are
			// clamped back to min and max. The 0.99999 factor tolerates a tiny shortfall at max.
			if(newMin > min)
				newMin = min;
			if(newMax < max*0.99999)
				newMax = max;

			min = newMin;
			max = newMax;
		}

		/// <summary>
		/// Registers p as the current output window, then shows it as a non-top-level control and
		/// hides it. This runs Show's setup without a visible top-level window. The form's own
		/// TopLevel setting is restored afterwards.
		/// </summary>
		public static void showWindowInvisibly(System.Windows.Forms.Form p, int priority)
		{			
			Program.setCurrentOutputWindow(p);

			bool b = p.TopLevel;

			p.TopLevel = false;
			p.Show();
			p.Visible = false;
			p.TopLevel = b;
		}

		/// <summary>
		/// Wraps s into lines of about length characters, returned as strings in an ArrayList. "~"
		/// always starts a new line. Once a line holds length characters, the next space breaks the
		/// line, or the next "$" or "-" breaks it after adding "-". Elsewhere "$" is dropped. "abc
		/// def" with length 3 gives "abc" and "def"; "ab$cd" with length 2 gives "ab-" and "cd".
		/// </summary>
		public static ArrayList cheapFormat(string s, int length)
		{
			// Under this report header the lines are 15 characters shorter.
			if(Program.header == "100% Non-Detects")
				length -= 15;

			int k = 0;
			int t = 0;
			ArrayList retVal = new ArrayList();
			retVal.Add("");
			foreach(Char c in s)
			{
				// Other characters are still appended past length, so a long word overruns the
				// line until the next break point.
				if(t >= length || c == '~')
				{
					if(c == ' ' || c == '~')
					{
						retVal.Add("");
						k++;
						t = 0;
						continue;
					}
					else if(c == '$' || c == '-')
					{
						retVal[k]+="-";
						retVal.Add("");
						k++;
						t = 0;
						continue;
					}
				}

				if(c != '$')
				{
					retVal[k] = (string)retVal[k] + c;
					t++;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Uppercases the first character and each character after a space, leaving the rest as
		/// they are, so "lead total" gives "Lead Total". An empty string throws at p[0].
		/// </summary>
		public static string capitalizeFirstLetters(string p)
		{
			string ret = "";
			ret+= Char.ToUpper(p[0]).ToString();
			for(int i=0; i<p.Length-1; i++)
			{
				if(p[i] == ' ')
					ret+= Char.ToUpper(p[i+1]).ToString();
				else
					ret+= p[i+1];
			}

			return ret;
		}

		/// <summary>
		/// Returns the text of the chosen monitoring point, or null on cancel or when nothing is
		/// selected. The wait cursor is set after the dialog closes.
		/// </summary>
		public static string getUserSpecifiedMP(string caption)
		{
			GetUserChoice g = new GetUserChoice(caption);
			g.lbxMain.Items.AddRange(MonitoringPoint.MPsFormattedForListBox());
			g.ShowDialog();
			Cursor.Current = Cursors.WaitCursor;

			if(g.UserCancelled)
			{
				return null;
			}
			else if(g.lbxMain.SelectedItem == null)
				return null;
					
			return g.lbxMain.SelectedItem.ToString();
		}
	
		/// <summary>
		/// Returns false for names excluded by not_voc.txt and true otherwise. On the first
		/// successful call the file is read into astrFragments (lines between the FRAGMENT markers)
		/// and strExact (lines between the EXACT markers); later calls reuse them. A name is
		/// excluded if it equals an exact entry, if an exact entry begins with it followed by a
		/// space, or if it contains any fragment. If the file can't be opened, false is returned
		/// and nothing is cached, so the next call tries again.
		/// </summary>
		public static bool isVOC(string strConst)
		{
			strConst = strConst.ToLower();
			string d = new String('\uFFFF', 1);

			if(astrFragments == null)
			{
				string ret = "";
				strExact = d;

				string line = "";
				StreamReader sr;
				try
				{
					sr = new StreamReader(Application.StartupPath + @"\util\not_voc.txt");
				}
				catch(Exception e)
				{
					Util.errorWithEmailOption("Unable to open not_VOC.txt: " + e.Message);
					return false;
				}

				for(int i=0; i < 10000; i++)
				{
					if(i == 9999)
						Util.errorWithEmailOption("bad file format in not_voc.txt (1)");

					line = sr.ReadLine();
					if(line.Contains(":BEGIN FRAGMENT"))
						break;
				}

				for(int i=0; i < 10000; i++)
				{
					if(i == 9999)
						Util.errorWithEmailOption("bad file format in not_voc.txt (2)");

					line = sr.ReadLine();
					if(line.Contains(":END FRAGMENT"))
						break;
					
					ret += line.ToLower() + d;
				}

				// Drops the trailing separator so that Split gives no empty final fragment.
				ret = ret.TrimEnd(d[0]);

				for(int i=0; i < 10000; i++)
				{
					if(i == 9999)
						Util.errorWithEmailOption("bad file format in not_voc.txt (3)");

					line = sr.ReadLine();
					if(line.Contains(":BEGIN EXACT"))
						break;
				}

				for(int i=0; i < 10000; i++)
				{
					if(i == 9999)
						Util.errorWithEmailOption("bad file format in not_voc.txt (4)");

					line = sr.ReadLine();
					if(line.Contains(":END EXACT"))
						break;
					
					strExact += line.ToLower() + d;
				}

	            astrFragments = ret.Split(d[0]);

				sr.Close();
			}

			if(strExact.Contains(d + strConst + d) || strExact.Contains(d + strConst + " "))
			{
				return false;
			}

			foreach(string s in astrFragments)
			{
				if(strConst.Contains(s))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Compares two whole files byte for byte after reading both into memory. It logs the first
		/// differing offset or a length mismatch, and any read error gives false.
		/// </summary>
		public static bool FileEquals(string path1, string path2)
		{
			Log.log("comparing " + path1 + " to " + path2);
			try
			{
				byte[] file1 = File.ReadAllBytes(path1);
				byte[] file2 = File.ReadAllBytes(path2);
				if (file1.Length == file2.Length)
				{
					for (int i = 0; i < file1.Length; i++)
					{
						if (file1[i] != file2[i])
						{
							Log.log("Difference at character position " + i);
							return false;
						}
					}
					Log.log("files are the same");
					return true;
				}
				else
				{
					Log.log("Files have different lengths");
					return false;
				}
			}
			catch(System.Exception e)
			{
				Log.log("Encountered exception " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Lists loaded from not_voc.txt for isVOC; null means they have not been loaded yet.
		/// </summary>
		private static string[] astrFragments = null;
		private static string strExact = null;

		/// <summary>
		/// Runs every action whose keyword appears in the sender's lowercased name, so one name
		/// could trigger several branches below. The name comes from the menu item when the sender
		/// is a ToolStripMenuItem, otherwise from the control.
		/// </summary>
		public static void handlePopupMenuChoice(object sender, EventArgs e, CheckedListBox clb, Form owner)
		{
			string sTag;
            if (sender is ToolStripMenuItem)
				sTag = ((ToolStripMenuItem)sender).Name.ToLower();
			else
				sTag = ((Control)sender).Name.ToLower();

			int index = clb.SelectedIndex;

			// In a view's well or date lists with nothing selected, the index stored in the list's
			// Tag is used instead, so Tag must hold an int there.
			if(index == -1  && owner.Name.ToLower().Contains("view") && (clb.Name == "clbWells" || clb.Name == "clbDates" || clb.Name == "clbDates2"))
				index = (int)clb.Tag;
	
			// Names with "deselect_" also contain "select_", so both land here; "deselect" only
			// sets check to false.
			if(sTag.Contains("select_"))
			{
				int iStartIndex = 0;
				int iEndIndex = clb.Items.Count-1;
				
				bool check = true;
				if(sTag.Contains("deselect"))
					check = false;

				// Ranges are relative to index: with index 4 of 10 items, "above" covers 0–3 and
				// "below" covers 5–9. Without either keyword, every item is covered.
				if(sTag.Contains("above"))
				{
					iEndIndex = System.Math.Max(0,index-1);
				}

				if(sTag.Contains("below"))
				{
					iStartIndex = System.Math.Min(iEndIndex,index+1);
				}

				for(int i=iStartIndex; i<=iEndIndex; i++)
				{
					clb.SetItemChecked(i, check);

					// Summary table items are fixed-width: characters 6–22 hold the monitoring
					// point and the constituent starts at 25. Each change is written to the
					// SELECTED column of the current report's table, except for select-all
					// choices.
					if(owner.Name == "SummaryTablePrint" && !sTag.Contains("select_all"))
					{
						try
						{
							((SummaryTablePrint)owner).OleDbCmd.Parameters.Clear();
							((SummaryTablePrint)owner).OleDbCmd.CommandText = "UPDATE " + Program.currentSummaryTable.ReportType.ToString()
								+ " SET SELECTED = " + check.ToString()
								+ " WHERE Constituent = ? AND MonitoringPoint = ?";
							((SummaryTablePrint)owner).OleDbCmd.Parameters.AddWithValue("@Constituent", ((string)clb.Items[i]).Substring(25));
							((SummaryTablePrint)owner).OleDbCmd.Parameters.AddWithValue("@MonitoringPoint", ((string)clb.Items[i]).Substring(6,17).Trim());
							if(((SummaryTablePrint)owner).OleDbCmd.ExecuteNonQuery() < 1)
								Util.request("unable to update row in database");
						}
						catch(Exception ex)
						{
							Util.request(ex.Message);
						}
						finally
						{
							((SummaryTablePrint)owner).OleDbCmd.Parameters.Clear();
						}
					}
				}

				// Keeps the view's well groups in step with the new check states.
				if(owner.Name.ToLower().Contains("view") && clb.Name == "clbWells")
				{
					for(int i=iStartIndex; i<=iEndIndex; i++)
					{
						Program.vwCurrentView.SelectOrDeselectWellInGroup(i, check);
					}
				}

				Program.vwCurrentView.cleanUpTreeView();

				if(owner.Name.ToLower().Contains("view") && sTag.Contains("deselect") && clb.Name == "clbObs")
				{
					Program.vwCurrentView.populateScrollingList(false);
					Program.vwCurrentView.bObservationsEdited = true;
				}

				// Outside the observation list, a hidden group tree means the data is reloaded;
				// otherwise summary statistics are recalculated.
				if(owner.Name.ToLower().Contains("view") && clb.Name != "clbObs" && !Program.vwCurrentView.treeviewGroup.Visible)
				{
					Program.vwCurrentView.btnGetData_Click(sender, e);
				}
				else
					Program.vwCurrentView.calculateSummaryStats(false);
			}

			if(sTag.Contains("summary"))
			{
				Util.request(clb.Items.Count + " rows total, " + clb.CheckedItems.Count + " selected.");
			}

			// Item text ends in " (u)" or " (d)". The last four characters are cut off to get the
			// name, and the letter flips, with anything other than "u" becoming "u". So "MW-1 (u)"
			// becomes "MW-1 (d)".
			if(sTag.Contains("changegradient"))
			{
				string strData = clb.SelectedItem.ToString();
				bool bCheck = clb.GetItemChecked(index);
				string strMPName = strData.Remove(strData.Length-4);
				string strGRAD = strData.Substring(strData.Length-2, 1).ToLower() == "u" ? "d" : "u";
				
				if(Util.request("Changing gradient of " + strMPName + " to (" + strGRAD.ToUpper() + ").  This change will be made in the database, and will apply throughout the program.  It can be changed back at any time.  If the database file is based on a text file, the text file will not be changed.", MessageBoxIcon.Information, "OK", "Cancel") != "OK")
					return;

				// The serialized monitoring point file is deleted here and the array is rebuilt
				// and saved below, so that file doesn't keep the old gradient.
				File.Delete(MonitoringPoint.strSerializedFile);

				// Replacing the item loses its check state, so the earlier state is reapplied.
				clb.Items.RemoveAt(index);
				clb.Items.Insert(index, strMPName + " (" + strGRAD + ")");
				clb.SetItemChecked(index, bCheck);

				using(OleDbConnection conn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "UPDATE monitoringPoint SET gradient = ? where name = ?";
					cmd.Parameters.AddWithValue("@gradient", strGRAD);
					cmd.Parameters.AddWithValue("@name", strMPName);
					cmd.ExecuteNonQuery();
				}

				MonitoringPoint.setupMPArray(false);
				
				MonitoringPoint.save();
				if(Program.viewDataSet.Count > 0)
					Program.vwCurrentView.populateScrollingList(false);
			}

			if(sTag.Contains("largewindow"))
			{
				LargeWindow l = new LargeWindow(clb);
				l.ShowDialog(owner);

				// After the large list editor closes, group membership is re-synced from every
				// check state in the well list, whether or not the tree shows (as a click does).
				if(owner.Name.ToLower().Contains("view") && clb.Name == "clbWells")
				{
					Program.vwCurrentView.clbWells.Focus();

					Program.vwCurrentView.treeviewGroup.UseWaitCursor = true;
					for(int i=0; i<Program.vwCurrentView.clbWells.Items.Count; i++)
					{
						Program.vwCurrentView.SelectOrDeselectWellInGroup(i, Program.vwCurrentView.clbWells.GetItemChecked(i));
					}
					Program.vwCurrentView.cleanUpTreeView();
					Program.vwCurrentView.treeviewGroup.UseWaitCursor = false;
				}
			}

			// Toggles the menu check and shows or hides the second date list to match. It then
			// resizes the date lists and reloads data when the group tree is hidden.
			if(sTag.Contains("backgroundcompliance"))
			{
				if(((ToolStripMenuItem)Program.vwCurrentView.DateMenuStrip.Items["mnuDate_backgroundCompliance"]).Checked)
				{
					((ToolStripMenuItem)Program.vwCurrentView.DateMenuStrip.Items["mnuDate_backgroundCompliance"]).Checked = false;
					Program.vwCurrentView.clbDates2.Visible = false;
				}
				else
				{
					((ToolStripMenuItem)Program.vwCurrentView.DateMenuStrip.Items["mnuDate_backgroundCompliance"]).Checked = true;
					Program.vwCurrentView.clbDates2.Visible = true;
				}

				Program.vwCurrentView.setDateCLBWidths(((ToolStripMenuItem)Program.vwCurrentView.DateMenuStrip.Items["mnuDate_backgroundCompliance"]).Checked);

				if(!Program.vwCurrentView.treeviewGroup.Visible)
					Program.vwCurrentView.btnGetData_Click(sender, e);
			}
		}
		#endregion
	}
}
