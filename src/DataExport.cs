/*
 * Writes the sample data in the OLE DB database to tab-delimited text files in three layouts.
 * exportToBelrilinFormat first sets the two static flags. It then writes a header and two
 * constituent heading rows. After that, for each monitoring point, it writes a name line followed
 * by value rows per sample date, formatting each value through assembleVal, which reads those
 * flags. While it runs, a Status dialog on a second thread reports progress and can pause or stop
 * it through Program's batch fields. exportToFlatFile and exportSelectedDataToFlatFile write one
 * line per data row with the same column rules; the second keeps only the constituents, points and
 * dates checked in the current view.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>
	/// Summary description for DataExport.
	/// </summary>
	class DataExport
	{
		/// <summary>
		/// Both flags are reset at the start of each Belrilin-format export and then read by
		/// assembleVal.
		/// </summary>
		private static bool bIncludeAsterisks;
		/// <summary>
		/// Set only when flagged rows with a negative mdl exist and none with a positive mdl;
		/// assembleVal then prints every flagged mdl negated.
		/// </summary>
		private static bool bNDsAtPQL;

		/// <summary>
		/// Column order comes from the unordered constituent SELECT and is held in constArr. One
		/// constituent can hold up to four values on a single date, so a date can produce up to
		/// four rows; a fifth or later value for the same constituent and date is not written.
		/// </summary>
		public static void exportToBelrilinFormat(string fn, bool pbOnlyIfSelected)
		{
			bIncludeAsterisks=false;
			bNDsAtPQL=false;
			int i;
			Cursor.Current = Cursors.WaitCursor;
			StreamWriter sw;
			string strLine1, strLine2, strFlag="", strTitle;
			Thread status;
			int numConsts;
			int[] constArr;
			string[] firstData, secondData, thirdData, fourthData;
			bool firstLine=false, secondLine=false, thirdLine=false, fourthLine=false;
			// this last one is a working array.
			int[] theIndex;
			string[] dates;
			int gMP_ID, c;
			
			// To start with we need to find out if there are any NDs.  We then open the .txt file and 
			// insert a header line - giving the file a name, and specifying whether NDs come at PQL.
			try
			{
				// Passing false truncates an existing file, so a Cancel below still leaves an
				// empty file.
				sw = new StreamWriter(fn,false);
			}
			catch(Exception x)
			{
				Util.request( x.Message, "Unable to open file " + fn );
				return;
			}
			
			try
			{
				using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					// The first count takes systemflags 1 rows with a negative mdl, the second
					// those with a positive mdl, both ignoring -999.0. If both are above zero, the
					// user must confirm and asterisks are enabled. If only negatives exist, the
					// header gets the flag and bNDsAtPQL is set. Otherwise neither flag is set.
					cmd.CommandText = "SELECT COUNT(*) FROM data WHERE systemflags = 1 AND mdl < 0.0 AND mdl <> -999.0";
					c = Convert.ToInt32(cmd.ExecuteScalar());
					cmd.CommandText = "SELECT COUNT(*) FROM data WHERE systemflags = 1 AND mdl > 0.0 AND mdl <> -999.0";

					if (Convert.ToInt32(cmd.ExecuteScalar()) > 0 && c > 0)
					{
						if (Util.request("The file contains both <MDL and <PQL.  Values of the form <PQL will be indicated by an asterisk in the output file, for example <1*.", "", System.Windows.Forms.MessageBoxIcon.Asterisk, new string[] {"Continue", "Cancel"}) != "Continue")
						{
							sw.Close();
							return;
						}
						bIncludeAsterisks = true;
					}
					else if (c > 0)
					{
						strFlag = "NDs at PQL";
						bNDsAtPQL = true;
					}
				}
			}
			catch (Exception x)
			{
				// A failure while counting is only logged; the export goes on with both flags
				// false and an empty header flag.
				Log.log("Error in exportToBelrilinFormat(), new code v.9.6.24: " + x.Message);
			}

			strTitle = Program.strFName;

			try
			{
				// The title goes in brackets, then three empty bracketed columns, then the flag
				// text, which may be empty.
				sw.WriteLine("[" + strTitle + "]\t[]\t[]\t[]\t" + strFlag );
			}
			catch(Exception x)
			{
				Util.request( x.Message, "Unable to write file " + fn );
				return;
			}

			// statusStart creates Program.status on the new thread. The two loops below wait until
			// that form and its progress bar exist, so the progress and pause fields set later
			// have a dialog to act on.
			Program.bBatchModePaused = false;
			Program.bBatchMode=true;
			status = new Thread(new ThreadStart(statusStart) );
			status.Start();
			while(Program.status == null);
			while(Program.status.progressBar1 == null);
			Program.iBatchPercentage = 0;
			
			try
			{
				using (OleDbConnection mainConn = new OleDbConnection(Program.dbConnectString))
				{
					mainConn.Open();
					OleDbCommand cmd = mainConn.CreateCommand();
	
					cmd.CommandText = "SELECT COUNT(*) FROM constituent";
					// numConsts sizes constArr and the four row arrays; the reader below fills
					// constArr with constituent IDs in the order the SELECT returns them.
					numConsts = Convert.ToInt32( cmd.ExecuteScalar() );

					constArr = new int[numConsts];
					firstData = new string[numConsts];
					secondData = new string[numConsts];
					thirdData = new string[numConsts];
					fourthData = new string[numConsts];

					cmd.CommandText = "SELECT constituentID, name, cas, units FROM constituent";

					int count = 0;
					using (OleDbDataReader rdr = cmd.ExecuteReader())
					{
						// Three tabs here plus the tab before each constituent put the first
						// heading in column 4. That matches data rows, whose leading empty cell,
						// date, label and "n/a" fill columns 0 to 3.
						strLine1 = "\t\t\t";
						strLine2 = "\t\t\t";
						count = 0;
						while( rdr.Read() )
						{
							// For example, name Arsenic with units mg/L becomes "Arsenic (mg/L)";
							// the second row carries the CAS text in the same column.
							strLine1 += "\t" + rdr.GetString(1) + " (" + rdr.GetString(3) + ")";
							strLine2 += "\t" + rdr.GetString(2);
							constArr[count++] = rdr.GetInt32(0);
						}
						try
						{

							sw.WriteLine( strLine1 );
							sw.WriteLine( strLine2 );
						}
						catch(Exception x)
						{
							Util.request( x.Message, "Unable to write file " + fn );
							// The return still passes through the finally block, which closes the
							// writer and clears batch mode.
							return;
						}
						rdr.Close();

						cmd.CommandText = "SELECT COUNT(*) FROM monitoringPoint";
						gMP_ID = Convert.ToInt32( cmd.ExecuteScalar() );
						theIndex = new int[gMP_ID];

						cmd.CommandText = "SELECT monitoringPointID FROM monitoringPoint";
						// Points are sorted by name unless the INI value is "false" in any letter
						// case; a missing key defaults to "true".
						if (Program.getFromINI("GENERAL", "SORT_EXPORTED_LOCATIONS", "true").ToLower() != "false")
							cmd.CommandText = "SELECT monitoringPointID FROM monitoringPoint ORDER BY name";
					}

					using (OleDbDataReader rdr = cmd.ExecuteReader())
					{
						count=0;
						while( rdr.Read() )
						{
							theIndex[count++] = rdr.GetInt32(0);
						}
						rdr.Close();

						// dates is sized by the distinct count and then filled in ascending order
						// as short date strings in the current culture.
						cmd.CommandText = "SELECT COUNT(*) FROM (SELECT DISTINCT sampleDate FROM data)";
						dates = new string[ Convert.ToInt32(cmd.ExecuteScalar()) ];
					}

					cmd.CommandText = "SELECT DISTINCT sampleDate FROM data ORDER BY sampleDate";

					// this gets an array of all sample dates.
					using (OleDbDataReader rdr = cmd.ExecuteReader())
					{
						count=0;
						while( rdr.Read() )
							dates[count++] = rdr.GetDateTime(0).ToShortDateString();
					}
				
					// And now run those dates.  Remember theIndex is MP_IDs sorted by name if desired
					int percentDone = 0;
					foreach (int iID in theIndex)
					{
						percentDone++;
						// The label restarts at 1 for each point. It advances only on dates that
						// produce more than one row, and all rows of such a date share one number.
						// Dates with 2, 1 and 3 rows get "1", "n/a" and "2".
						int arlwell=1;
					
						// write out a line for each sample date which has at least 1 value for location.
						cmd.CommandText = "SELECT name FROM monitoringPoint WHERE monitoringPointID = " + iID.ToString();
						sw.Write( Convert.ToString( cmd.ExecuteScalar() ) );
						cmd.CommandText = "SELECT gradient FROM monitoringPoint WHERE monitoringPointID = " + iID.ToString();
						sw.WriteLine( "\t" + Convert.ToString( cmd.ExecuteScalar() ) );
					
						foreach(string date in dates)
						{
							// For example, the 3rd of 10 points gives (int)(303.0/10) = 30.
							Program.iBatchPercentage = (int)((101.0*percentDone)/theIndex.Length);
							Thread.Sleep(0);
							// While paused, bMessageReceived is true so the dialog side can see
							// that the loop has stopped; the loop polls every 500 ms.
							if (Program.bBatchModePaused )
							{
								Program.bMessageReceived = true;
								while (Program.bBatchModePaused)
									Thread.Sleep(500);
								Program.bMessageReceived = false;
							}
							// Once the Status thread has ended (its dialog closed), the export
							// stops and the file keeps only the rows written so far.
							if(!status.IsAlive)
							{
								if (sw != null)
									sw.Close();

								return;
							}

							// Only arrays filled on the previous date are replaced; unused ones
							// are still all null, so every date starts with empty rows.
							if (firstLine)
								firstData = new string[numConsts];
							if (secondLine)
								secondData = new string[numConsts];
							if (thirdLine)
								thirdData = new string[numConsts];
							if (fourthLine)
								fourthData = new string[numConsts];

							firstLine=false;
							secondLine=false;
							thirdLine=false;
							fourthLine=false;

							OleDbCommand cmdd = mainConn.CreateCommand();

							// date is the short date string from above, rewritten month-first
							// and placed between # delimiters as a date literal.
							cmdd.CommandText = "SELECT observed, mdl, pql, userflags, systemflags, constituentID FROM data WHERE monitoringPointID = " + iID.ToString() + " AND sampleDate = #" + DateTime.Parse(date).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";

							using (OleDbDataReader rdrr = cmdd.ExecuteReader())
							{
								while( rdrr.Read() )
								{
									int id = rdrr.GetInt32(5);
									if (id==0)
										Log.log(id.ToString());
									// A linear search turns the row's constituentID into the
									// column index used by the four arrays.
									i=0;
									while(i < constArr.Length)	
									{
										if (id == constArr[i])
											break;
										i++;
									}

									// The first value for a constituent goes to row one and later
									// ones go to rows two, three and four; each filled array marks
									// its row for output.
									if (firstData[i] == null)
									{
										firstData[i] = assembleVal( rdrr.GetDouble(0), rdrr.GetDouble(1),  rdrr.GetDouble(2),
											rdrr.GetString(3), rdrr.GetByte(4) );
	
										firstLine = true;
									}
									else if (secondData[i] == null)
									{
										secondData[i] = assembleVal( rdrr.GetDouble(0), rdrr.GetDouble(1),
											rdrr.GetDouble(2), rdrr.GetString(3), rdrr.GetByte(4) );
										secondLine = true;
									}
									else if (thirdData[i] == null)
									{
										thirdData[i] = assembleVal( rdrr.GetDouble(0), rdrr.GetDouble(1),
											rdrr.GetDouble(2), rdrr.GetString(3), rdrr.GetByte(4) );
										thirdLine = true;
									}
									else if (fourthData[i] == null)
									{
										fourthData[i] = assembleVal( rdrr.GetDouble(0), rdrr.GetDouble(1),
											rdrr.GetDouble(2), rdrr.GetString(3), rdrr.GetByte(4) );
										fourthLine = true;
									}
								}

								int howMany = 0;
								if (firstLine)
									howMany++;
								if (secondLine)
									howMany++;
								if (thirdLine)
									howMany++;
								if (fourthLine)
									howMany++;

								string arlWellStr = "n/a";
								if (howMany > 1)
								{
									arlWellStr = (arlwell++).ToString();
								}

								// Each row holds an empty cell, the date, the label and "n/a",
								// then one cell per constituent, with "n/a" where that row has no
								// value.
								if (firstLine)
								{
									sw.Write( "\t" + date + "\t" + arlWellStr + "\tn/a" );
									foreach(string d in firstData)
									{
										if (d == null)
											sw.Write( "\tn/a" );
										else
											sw.Write( "\t" + d );
									}
									sw.WriteLine();
								}
								if (secondLine)
								{
									sw.Write( "\t" + date + "\t" + arlWellStr + "\tn/a" );
									foreach(string d in secondData)
									{
										if (d == null)
											sw.Write( "\tn/a" );
										else
											sw.Write( "\t" + d );
									}
									sw.WriteLine();
								}
								if (thirdLine)
								{
									sw.Write( "\t" + date + "\t" + arlWellStr + "\tn/a" );
									foreach(string d in thirdData)
									{
										if (d == null)
											sw.Write( "\tn/a" );
										else
											sw.Write( "\t" + d );
									}
									sw.WriteLine();
								}
								if (fourthLine)
								{
									sw.Write( "\t" + date + "\t" + arlWellStr + "\tn/a" );
									foreach(string d in fourthData)
									{
										if (d == null)
											sw.Write( "\tn/a" );
										else
											sw.Write( "\t" + d );
									}
									sw.WriteLine();
								}
							}
						}
					}

					// These are set again in the finally block on every path; here they come
					// before the completion message.
					Program.bBatchMode = false;
					Program.bMessageReceived = true;

					Util.request("Export complete.");
				}
			}
			catch (Exception x)
			{
				Program.bBatchMode = false;
				Util.errorWithEmailOption("Export failed. " + x.Message);
			}
			finally
			{
				Program.bBatchMode = false;
				Program.bMessageReceived = true;
				if (sw != null)
					sw.Close();
			}
		}

		/// <summary>
		/// Runs on the status thread. ShowDialog blocks until the dialog closes, after which the
		/// thread ends and the export loop sees IsAlive as false.
		/// </summary>
		static private void statusStart()
		{
			Program.status = new Status();
			Program.status.ShowDialog();
		}

		/// <summary>
		/// With systemflags 0 it returns the observed value. With 1 it returns "&lt;" plus mdl: mdl
		/// -0.5 gives "&lt;0.5", or "&lt;0.5*" when asterisks are on, and mdl 2 gives "&lt;2". With
		/// 2, mdl 1, pql 5 and observed 3 give "&lt;1+5+3", and the observed part is dropped when
		/// it is -999.0. Any other systemflags gives only the user flags, and non-empty user flags
		/// are always added in parentheses, as in "&lt;2(J)".
		/// </summary>
		private static string assembleVal( double observed, double mdl, double pql, string userflags, int systemflags )
		{
			string str="";
			if ( systemflags == 0 )
				str = observed.ToString();
			else if ( systemflags == 1)
				{
					if (mdl < 0.0 && mdl != -999.0)
					{
						if (bIncludeAsterisks)
							str = "<" + Convert.ToString(-1.0*mdl) + "*";
						else
							str = "<" + Convert.ToString(-1.0*mdl);
					}
					else if (bNDsAtPQL)
					{
						str = "<" + Convert.ToString(-1.0*mdl);
					}
					else
					{
						str = "<" + Convert.ToString(mdl);
					}
				}
			else if ( systemflags == 2)
			{
				str = "<" + Convert.ToString(mdl) + "+" + Convert.ToString(pql) + (observed == -999.0 ? "" : "+" + Convert.ToString(observed));
			}

			if (userflags != "")
				str += "(" + userflags + ")";
			return str;
		}

		/// <summary>
		/// Writes one line per data row, joined to its point and constituent and ordered by point
		/// ID, constituent ID and date. "Export complete." is shown from the finally block, so it
		/// also follows an error message.
		/// </summary>
		public static void exportToFlatFile(string fn)
		{
			StreamWriter sw;
			
			// first try to open/create a text file to write to
			try
			{
				sw = new StreamWriter(fn,false);
				sw.WriteLine(Program.strMP + "\tGradient\tConstituent\tCAS\tUnits\tDate\tMDL\tPQL\tFlags\tObs" );
			}
			catch(Exception x)
			{
				Util.request( x.Message, "Unable to open file " + fn );
				return;
			}

			string strTR, str;
    
			// we get some details about the lab used, so we can check the flags
			if (Program.optionsInUse.ARLWindow.rbtnTR.Checked)
			{
				strTR ="TR";
				str = "J";
			}
			else
			{
				strTR = "J";
				str = "TR";
			}

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT monitoringPoint.name, monitoringPoint.gradient, constituent.name, constituent.cas, constituent.units, sampledate, observed, mdl, pql, userflags, systemflags FROM data, monitoringPoint, constituent WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentID = data.constituentID  ORDER BY data.monitoringPointID, data.constituentID, data.sampledate";

					using (OleDbDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							string observed = "";
							string well = "";
							string gradient = "";
							string constituent = "";
							string cas = "";
							string units = "";
							string date = "";
							string mdl = "n/a";
							string pql = "n/a";
							string flags = "";

							well = rdr.GetString(0);
							gradient = rdr.GetString(1);
							constituent = rdr.GetString(2);
							cas = rdr.GetString(3);
							units = rdr.GetString(4);
							date = rdr.GetDateTime(5).ToShortDateString();
							// An mdl or pql of -999.0 is written as "n/a".
							if (rdr.GetDouble(7) != -999.0)
								mdl = (rdr.GetDouble(7)).ToString();
							if (rdr.GetDouble(8) != -999.0)
								pql = (rdr.GetDouble(8)).ToString();

							// For systemflags 1 the observed cell stays empty. Take mdl 2 with
							// user flag "TR" and rbtnTR checked: the row gets mdl "n/a", pql "2"
							// and flags "TR". Take mdl -0.5 with no matching flag: the row gets
							// mdl "n/a", pql "0.5" and flags "ND".
							if (rdr.GetByte(10) == 0)
								observed = rdr.GetDouble(6).ToString();
							else if (rdr.GetByte(10) == 1)
							{
								string userFlags = Convert.ToString(rdr.GetValue(9));
								// && binds tighter than ||, so the str test counts only when
								// rbtnJorTR is checked.
								if (userFlags.Contains(strTR) || Program.optionsInUse.ARLWindow.rbtnJorTR.Checked && userFlags.Contains(str))
								{
									pql = mdl;
									mdl = "n/a";

								}
								else
								{
									if (mdl.StartsWith("-"))
									{
										pql = (Double.Parse(mdl)*-1.0).ToString();
										mdl = "n/a";
									}

									flags += "ND";
								}
							}
							else if (rdr.GetByte(10) == 2)
							{
								observed = rdr.GetDouble(6).ToString();
								// A stored -999.0 formats as "-999" and is written as an empty
								// observed cell.
								if (observed == "-999")
									observed = "";

								flags += strTR;
							}

							try
							{
								// GetString throws when userflags is not a string, such as DBNull.
								// Choosing Stop throws to the outer catch, which ends the export
								// with the lines already written.
								flags += rdr.GetString(9);
							}
							catch (System.Exception)
							{
								if (Util.request("File may be corrupted.  Bad flag value found.  Continue, inserting '!' for this flag?", "", System.Windows.Forms.MessageBoxIcon.Exclamation, new string[] {"Continue", "Stop"}) != "Continue")
									throw new Exception("User cancelled");
								else
									flags += "!";
							}

							sw.WriteLine(well + "\t" + gradient + "\t" + constituent
								+ "\t" + cas + "\t" + units + "\t" + date + "\t" + mdl + "\t" + pql + "\t" + flags
								+ "\t" + observed);
						}
					}
				}
			}
			catch (System.Exception x)
			{
				Util.errorWithEmailOption("Export failed. " + x.Message);
			}
			finally
			{
				if (sw != null)
					sw.Close();
				Util.request("Export complete.");
			}
		}

		/// <summary>
		/// Uses the same line format as exportToFlatFile, but adds a WHERE suffix built from ?
		/// placeholders and a matching list of values. With a single current constituent it makes
		/// one pass over the checked wells in clbWells. With multiple constituents it makes one
		/// pass per checked tree node that has checked children.
		/// </summary>
		public static void exportSelectedDataToFlatFile(string fn)
		{
			StreamWriter sw;
			
			// first try to open/create a text file to write to
			try
			{
				sw = new StreamWriter(fn,false);
				sw.WriteLine(Program.strMP + "\tGradient\tConstituent\tCAS\tUnits\tDate\tMDL\tPQL\tFlags\tObs");
			}
			catch(Exception x)
			{
				Util.request( x.Message , "Unable to open file " + fn );
				return;
			}

			string strTR, str;
    
			// we get some details about the lab used, so we can check the flags
			if (Program.optionsInUse.ARLWindow.rbtnTR.Checked)
			{
				strTR ="TR";
				str = "J";
			}
			else
			{
				strTR = "J";
				str = "TR";
			}
			string query1 ="", query2="", query3="";
			List<string> queryValues = new List<string>();
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Even in single-constituent mode the pass runs inside this loop, so a tree with
				// no nodes writes only the header.
				foreach(TreeNode node in Program.vwCurrentView.treeviewGroup.Nodes)
				{
					queryValues.Clear();
					if (Program.currentConstituent != View.multConsts)
					{
						// first construct a good "WHERE" clause:
						query1 = " AND constituent.name = ? AND (";
						// OLE DB binds ? placeholders by position, so the constituent name must be
						// added first, then each point name in clause order.
						queryValues.Add(Program.strCurrentConstituent);
						for(int i=0; i<Program.vwCurrentView.clbWells.Items.Count; i++)
						{
							if (Program.vwCurrentView.clbWells.GetItemChecked(i))
							{
								query1 += "monitoringPoint.name = ? OR ";
								queryValues.Add(Util.removeEndParens(Program.vwCurrentView.clbWells.Items[i].ToString()));
							}
						}
						// No checked wells means the clause was never extended; returning still
						// runs the finally block, which shows "Export complete."
						if (query1.EndsWith(" AND ("))
						{
							Util.error("No monitoring points are selected.");
							return;
						}
						// Cutting three characters removes "OR " but keeps the space, so "name = ?
						// OR " ends as "name = ? )".
						if (query1.EndsWith(" OR "))
							query1 = query1.Substring(0, query1.Length-3) + ")";
					}
					else
					{
						//if no monitoring point for a particular constituent is checked then don't give a query.
						if (!node.Checked)
							continue;

						query1 = " AND constituent.name = ? AND (";
						queryValues.Add(Util.removeEndParens(node.Text));

						foreach(TreeNode node1 in node.Nodes)
						{
							if (node1.Checked)
							{
								query1 += "monitoringPoint.name = ? OR ";
								queryValues.Add(node1.Text);
							}
						}
						if (query1.EndsWith(" AND ("))
						{
							continue;
						}
						if (query1.EndsWith(" OR "))
							query1 = query1.Substring(0, query1.Length-3) + ")";
					}
				

					// so then we can add the dates.	
					if (Program.vwCurrentView.clbDates.CheckedItems.Count < Program.vwCurrentView.clbDates.Items.Count)
					{
						query2="";
						query3="";
						query2 = " AND sampledate IN (";
						foreach(string d in Program.vwCurrentView.clbDates.CheckedItems)
						{
							// Only the date part before the first space is parsed and rewritten
							// month-first inside # delimiters.
							query2 += "#" + DateTime.Parse(d.Split(' ')[0]).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,";
						}
						query3 = " AND sampledate NOT IN (";
						int count = Program.vwCurrentView.clbDates.Items.Count;
						for(int i=0; i<count; i++)
						{
							if (!Program.vwCurrentView.clbDates.GetItemChecked(i))
							{
								// Program.vwCurrentView.clbDates.Items[i] is a string like this: "3/14/1996 2:00:00 PM", so we just want the first element after the split.
								query3 += "#" + DateTime.Parse(((string)Program.vwCurrentView.clbDates.Items[i]).Split(' ')[0]).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,";
							}
						}
						if ( query3.Length > query2.Length)
							query1 += query2;
						else
							query1 += query3;
						// now get rid of that pesky trailing comma
						query1 = query1.Remove(query1.Length-1);
						query1 += ") ";
					}

					using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
					{
						conn.Open();
						OleDbCommand cmd = conn.CreateCommand();
						cmd.CommandText = "SELECT monitoringPoint.name, monitoringPoint.gradient, constituent.name, constituent.cas, constituent.units, sampledate, observed, mdl, pql, userflags, systemflags FROM data, monitoringPoint, constituent WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentID = data.constituentID " + query1 + " ORDER BY data.monitoringPointID, data.constituentID, data.sampledate";
						// Every parameter is named "?", and OLE DB matches them to placeholders by
						// order alone.
						foreach (string value in queryValues)
							cmd.Parameters.AddWithValue("?", value);

						using (OleDbDataReader rdr = cmd.ExecuteReader())
						{
							while (rdr.Read())
							{
								string observed = "";
								string well = "";
								string gradient = "";
								string constituent = "";
								string cas = "";
								string units = "";
								string date = "";
								string mdl = "n/a";
								string pql = "n/a";
								string flags = "";

								well = rdr.GetString(0);
								gradient = rdr.GetString(1);
								constituent = rdr.GetString(2);
								cas = rdr.GetString(3);
								units = rdr.GetString(4);
								date = rdr.GetDateTime(5).ToShortDateString();
								if (rdr.GetDouble(7) != -999.0)
									mdl = (rdr.GetDouble(7)).ToString();
								if (rdr.GetDouble(8) != -999.0)
									pql = (rdr.GetDouble(8)).ToString();

								if (rdr.GetByte(10) == 0)
									observed = rdr.GetDouble(6).ToString();
								else if (rdr.GetByte(10) == 1)
								{
									string userFlags = Convert.ToString(rdr.GetValue(9));
									if (userFlags.Contains(strTR) || Program.optionsInUse.ARLWindow.rbtnJorTR.Checked && userFlags.Contains(str))
									{
										pql = mdl;
										mdl = "n/a";

									}
									else
									{
										if (mdl.StartsWith("-"))
										{
											pql = (Double.Parse(mdl)*-1.0).ToString();
											mdl = "n/a";
										}

										flags += "ND";
									}
								}
								else if (rdr.GetByte(10) == 2)
								{
									observed = rdr.GetDouble(6).ToString();
									if (observed == "-999")
										observed = "";

									flags += strTR;
								}

								try
								{
									flags += rdr.GetString(9);
								}
								catch (System.Exception)
								{
									// Unlike exportToFlatFile, this call passes no title argument.
									if (Util.request("File may be corrupted.  Bad flag value found.  Continue, inserting '!' for this flag?",System.Windows.Forms.MessageBoxIcon.Exclamation, new string[] {"Continue", "Stop"}) != "Continue")
										throw new Exception("User cancelled");
									else
										flags += "!";
								}

								sw.WriteLine(well + "\t" + gradient + "\t" + constituent
									+ "\t" + cas + "\t" + units + "\t" + date + "\t" + mdl + "\t" + pql + "\t" + flags
									+ "\t" + observed);
							}
						}
					}
					// In single-constituent mode the one pass above already covered every checked
					// well.
					if (Program.currentConstituent != View.multConsts)
						break;
				}
			}
			catch (System.Exception x)
			{
				Util.errorWithEmailOption("Export failed. " + x.Message);
			}
			finally
			{
				if (sw != null)
					sw.Close();
				Util.request("Export complete.");
			}
		}

	}
}
