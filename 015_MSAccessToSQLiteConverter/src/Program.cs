/*
 * Converts database files named on the command line into SQLite files, each with a text report, or
 * opens the main window when no arguments are given. For each input, Main derives the output and
 * report paths from the name and creates a CDataMigrationReporter. It then moves tables one at a
 * time from a CMSAccessDBExporter to a CSQLiteDBImpoter, counting each table as succeeded or
 * failed. After all arguments are handled, TbReg reads a folder path from the registry, and
 * generateSldedbfromCmd converts a database file found there in the same way. TbReg builds its key
 * paths from a root name that it caches from an ini file near the executable.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;

namespace MSAccessToSQLiteConverter
{
	static class Program
	{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            String fileName;
            String fileNameWithoutExtension;
            int posLastDot;
            int posLastBack;
            // Starts as null and is assigned for each input only after the report directory check
            // passes, so every later use in the loop follows that assignment.
            CDataMigrationReporter dbReporter=null;

            CMSAccessDBExporter sourceDB;
            CSQLiteDBImpoter destDB;
            
            // GetCommandLineArgs puts the executable path at index 0, so a length above one means
            // at least one input was given; for example, two file arguments give a length of 3,
            // and the loop handles indexes 1 and 2.
            String[] arguments = Environment.GetCommandLineArgs();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (arguments.GetLength(0) > 1)
            {
                for(int i =1; i<arguments.GetLength(0); i++)
                {
                fileName = arguments[i];
            
                fileNameWithoutExtension = fileName;
                // Each name must contain a dot, because otherwise LastIndexOf returns -1 and Remove
                // throws. For C:\data\parts.mdb the output is C:\data\parts.sldedb, the report is
                // C:\data\partsReport.txt and its directory is C:\data. A name without a folder
                // has its report in the current directory.
                posLastDot = fileNameWithoutExtension.LastIndexOf('.');
                fileNameWithoutExtension = fileNameWithoutExtension.Remove(posLastDot);
                
                String fileNameResult = fileNameWithoutExtension + ".sldedb";
                fileNameWithoutExtension = fileName;
                posLastDot = fileNameWithoutExtension.LastIndexOf('.');
                fileNameWithoutExtension = fileNameWithoutExtension.Remove(posLastDot);
                fileNameWithoutExtension = fileNameWithoutExtension + "Report.txt";
                // Both separators are searched, so paths written with forward slashes also give a
                // report directory.
                posLastBack = fileNameWithoutExtension.LastIndexOfAny(new char[] { '\\', '/' });
                String directoryOfFileResultReport = posLastBack < 0 ? "." : fileNameWithoutExtension.Remove(posLastBack);
                                
                // If the report directory is missing, the input is skipped with no report at all,
                // since there is nowhere to write one.
                if(Directory.Exists(directoryOfFileResultReport)==true)
                {
                   // The reporter is created before the input and output checks so that those
                   // errors are written to the report file.
                   dbReporter = new CDataMigrationReporter(fileNameWithoutExtension);
                }else
                {
                    continue;
                }

                if (!File.Exists(fileName))
                {
                    dbReporter.reportError("Input file: " + fileName + "does not exist.");
                    dbReporter.closeReportFile();
                    //quit
                    continue;
                }

                // An existing output file is never overwritten; the input is skipped and the
                // reason is written to its report.
                if (File.Exists(fileNameResult))
                {
                    dbReporter.reportError("Output file: " + fileNameResult + " already exists. ");
                    dbReporter.closeReportFile();
                    //quit
                    continue;
                }

                // Both connections opened here stay open until the two close calls after the table
                // loop.
                sourceDB = new CMSAccessDBExporter(fileName);
                destDB = new CSQLiteDBImpoter(fileNameResult);


                Int32 nTabs = sourceDB.MSAccessDB.getNumberOfTables();
                // NumberOfSrcTables must be set before the loop because it is the loop bound; with
                // 0 tables the loop body never runs and the report still gets written.
                dbReporter.NumberOfSrcTables = nTabs;
                for (int k = 0; k < dbReporter.NumberOfSrcTables; k++)
                {
                    CDBTableData currTable = sourceDB.MSAccessDB.getTable(k);

                    // Each table passes through four stages in order: columns, rows, schema and
                    // data. A false result at any stage records the table name, adds one to the
                    // failed count and skips the remaining stages, so each table adds one to
                    // exactly one of the two counters.
                    bool resCol = sourceDB.MSAccessDB.getColList(currTable);

                    if (!resCol)
                    {                        
                        dbReporter.FailedTableNames.Add(currTable.Name);                                            
                        dbReporter.NumberOfFailedTables++;
                        continue;                        
                    }


                    bool resRow = sourceDB.MSAccessDB.getRowList(currTable);
                    if (!resRow)
                    {                        
                        dbReporter.FailedTableNames.Add(currTable.Name);
                        
                        dbReporter.NumberOfFailedTables++;                        
                        continue;
                    }
                    
                    //import schema code
                    bool importSchemaRes = destDB.importTableSchema(currTable);
                    // A schema failure also skips the data stage for this table.
                    if(!importSchemaRes)
                    {
                        dbReporter.FailedTableNames.Add(currTable.Name);
                        dbReporter.NumberOfFailedTables++;                        
                        continue;  
                    }

                    //import data code
                    bool resImportTable = destDB.importTableData(currTable);                    

                    if(!resImportTable)
                    {
                        dbReporter.FailedTableNames.Add(currTable.Name);
                        dbReporter.NumberOfFailedTables++;                        
                        continue;
                    }else
                    {
                        dbReporter.NumberOfSuccededTables++;                        
                    }
                                        
                } //end for
                
                // The log is written after the loop so that it holds the final counts and failed
                // names, and the file is closed before the next input gets its own reporter.
                dbReporter.createReportLog();   //create log for reporting about table readings from source MSAccess File
                dbReporter.closeReportFile();   //close report log file                

                // sourceDB and destDB are reassigned for each input, so each pair is closed here
                // before the next iteration replaces it.
                destDB.CloseSQLConn(); //close connection to SQLite
                sourceDB.CloseMDBConn(); //close connection to MSAcess
                



                } //loops for input file names
                // Once all arguments are done, one extra database may be converted: a folder read
                // from the ExtReferences subkey, joined with a fixed file name.
                String DBPath = String.Empty;
				TbReg favDB = new TbReg("ExtReferences");

				String dbValue = String.Empty;
				// GetStringValue leaves dbValue unchanged when no value is found, so DBPath stays
				// empty and the extra conversion is skipped.
				if (favDB.GetStringValue("Hole Wizard Favorites DB Path", ref dbValue))
				{
					DBPath = dbValue;
				}

				if (DBPath != String.Empty)
				{
					String holeWizMdbPath = DBPath + "\\HoleWizardFavorites.mdb";
					if (System.IO.File.Exists(holeWizMdbPath))
					{
						generateSldedbfromCmd(holeWizMdbPath);
					}
				}

                // In command-line mode no window is ever shown, and Main returns after this.
                Application.Exit();
            }else
            {
            // With no arguments, the program runs interactively through Form1 instead.
            Application.Run(new Form1());
            }
        }

        /// <summary>
        /// Converts one file with the same steps as one pass of Main's loop, but returns where that
        /// loop continues.
        /// </summary>
        static void generateSldedbfromCmd(String fileName)
        {
            String fileNameWithoutExtension = fileName;
            int posLastDot = fileNameWithoutExtension.LastIndexOf('.');
            fileNameWithoutExtension = fileNameWithoutExtension.Remove(posLastDot);

            String fileNameResult = fileNameWithoutExtension + ".sldedb";
            fileNameWithoutExtension = fileName;
            posLastDot = fileNameWithoutExtension.LastIndexOf('.');
            fileNameWithoutExtension = fileNameWithoutExtension.Remove(posLastDot);
            fileNameWithoutExtension = fileNameWithoutExtension + "Report.txt";
            // The only caller passes a folder joined to a file name with a backslash, so
            // posLastBack is found here. For example, D:\fav\X.mdb gives D:\fav\X.sldedb and the
            // report D:\fav\XReport.txt in D:\fav.
            int posLastBack = fileNameWithoutExtension.LastIndexOfAny(new char[] { '\\', '/' });
            String directoryOfFileResultReport = fileNameWithoutExtension.Remove(posLastBack);
            CMSAccessDBExporter sourceDB;
            CSQLiteDBImpoter destDB;
            CDataMigrationReporter dbReporter = null;

            // If the report directory is missing, the method returns without writing anything.
            if (Directory.Exists(directoryOfFileResultReport) == true)
            {
                dbReporter = new CDataMigrationReporter(fileNameWithoutExtension);
            }
            else
            {
                return;
            }

            if (!File.Exists(fileName))
            {
                dbReporter.reportError("Input file: " + fileName + "does not exist.");
                dbReporter.closeReportFile();
                //quit
                return;
            }

            if (File.Exists(fileNameResult))
            {
                dbReporter.reportError("Output file: " + fileNameResult + " already exists.");
                dbReporter.closeReportFile();
                //quit
                return;
            }

            sourceDB = new CMSAccessDBExporter(fileName);
            destDB = new CSQLiteDBImpoter(fileNameResult);


            Int32 nTabs = sourceDB.MSAccessDB.getNumberOfTables();
            dbReporter.NumberOfSrcTables = nTabs;
            // This uses the same four-stage flow as Main: any failing stage records the table as
            // failed and moves on to the next table.
            for (int k = 0; k < dbReporter.NumberOfSrcTables; k++)
            {
                CDBTableData currTable = sourceDB.MSAccessDB.getTable(k);

                bool resCol = sourceDB.MSAccessDB.getColList(currTable);

                if (!resCol)
                {
                    dbReporter.FailedTableNames.Add(currTable.Name);
                    dbReporter.NumberOfFailedTables++;                    
                    continue;
                }


                bool resRow = sourceDB.MSAccessDB.getRowList(currTable);
                if (!resRow)
                {
                    dbReporter.FailedTableNames.Add(currTable.Name);

                    dbReporter.NumberOfFailedTables++;                    
                    continue;
                }

                //import schema code
                bool importSchemaRes = destDB.importTableSchema(currTable);
                if (!importSchemaRes)
                {
                    dbReporter.FailedTableNames.Add(currTable.Name);
                    dbReporter.NumberOfFailedTables++;                    
                    continue;
                }

                //import data code
                bool resImportTable = destDB.importTableData(currTable);

                if (!resImportTable)
                {
                    dbReporter.FailedTableNames.Add(currTable.Name);
                    dbReporter.NumberOfFailedTables++;                    
                    continue;
                }
                else
                {
                    dbReporter.NumberOfSuccededTables++;                    
                }

            } //end for

            // The report is completed and closed before both connections are released.
            dbReporter.createReportLog();   //create log for reporting about table readings from source MSAccess File
            dbReporter.closeReportFile();   //close report log file                

            destDB.CloseSQLConn(); //close connection to SQLite
            sourceDB.CloseMDBConn(); //close connection to MSAcess
        }

    }

	/// <summary>
	/// Reads and writes string-backed values under HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE at
	/// software\&lt;root&gt;\&lt;version&gt;\&lt;subkey&gt;.
	/// </summary>
	public class TbReg
	{
		/// <summary>
		/// Root segment of every key path, taken from the shared cache at construction.
		/// </summary>
		private string _appname;
		private string _version;
		/// <summary>
		/// Last path segment; the SubKey setter can replace it later.
		/// </summary>
		private string _subkey;
		/// <summary>
		/// Shared by all instances and filled on first construction, so the ini file is read at
		/// most once per process.
		/// </summary>
		private static string sRootRegistryName = "";

		/// <summary>
		/// Reads one key from an ini section into a caller-supplied buffer, and writes the given
		/// default when the key is missing.
		/// </summary>
		[DllImport("kernel32", EntryPoint="GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
		
		public TbReg(string sSubKey)
		{
			_appname = getRootRegistryName();
			_version = "solidworks 2026";
			_subkey = sSubKey;
		}

		/// <summary>
		/// Get OEMREGISTRYNAME from reg.ini
		/// </summary>
		private string getRootRegistryName()
		{
			// After the first call this holds a non-empty name, so the lookup below does not run
			// again.
			if (string.IsNullOrEmpty(sRootRegistryName))
			{
				// The default is stored first so that it stays in place when the ini file or its
				// key is missing.
				sRootRegistryName = "solidworks";
				string dirName = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
				// When an executable of a fixed name exists two folders above the running program,
				// the ini file is looked for there instead.
				if (File.Exists(dirName + "\\..\\..\\Sldworks.exe"))
					dirName = dirName + "\\..\\..";
				
				string iniPath = dirName + "\\reg.ini";
				if (File.Exists(iniPath))
				{
					StringBuilder sb = new StringBuilder(255);
					// The empty default leaves sb empty when the key is absent, and the
					// 255-character buffer limits the length of the name.
					GetPrivateProfileString("OEMNAME", "OEMREGISTRYNAME", "",sb, 255, iniPath);
					string rsName = sb.ToString();
					// Only names longer than three characters replace the default; for example, an
					// empty result or "abc" keeps it.
					if (rsName.Length > 3)
						sRootRegistryName = rsName;			
				}
			}
			return sRootRegistryName;
		}
		
		/// <summary>
		/// Reads three values and checks them against fixed expected results, then writes new
		/// values, reads them back and restores the old ones. It logs each mismatch to sw and
		/// returns false if any check fails or an exception occurs.
		/// </summary>
		internal bool Test(StreamWriter sw)
		{
			bool bPass = true;
			try
			{
				string sValue = "";
				// string.Compare returns 0 only on an exact, case-sensitive match.
				if (!GetStringValue("Custom property used as description", ref sValue) || string.Compare(sValue, "Description") != 0)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected string value from registry");
				}

				int nValue = 0;
				if (!GetIntValue("Modal Commands", ref nValue) || nValue != 1)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected int value from registry");
				}

				bool bValue = false;
				if (!GetBoolValue("Ask Regen", ref bValue) || bValue != false)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected bool value from registry");
				}

				//Now write to the registry
				SetValue("Custom property used as description", "Description2");
				if (!GetStringValue("Custom property used as description", ref sValue) || string.Compare(sValue, "Description2") != 0)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected set string value from registry");
				}

				SetValue("Custom property used as description", "Description");
				SetValue("Modal Commands", 2);

				if (!GetIntValue("Modal Commands", ref nValue) || nValue != 2)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected set int value from registry");
				}

				SetValue("Modal Commands", 1);
				SetValue("Ask Regen", true);
				if (!GetBoolValue("Ask Regen", ref bValue) || bValue != true)
				{
					bPass = false;
					sw.WriteLine("ERROR:  Didn't get expected set bool value from registry");
				}

				SetValue("Ask Regen", false);
			}
			catch (Exception e)
			{
				// An exception at any step skips the remaining writes, so values set earlier in
				// the method may stay changed.
				sw.WriteLine("ERROR:  Caught exception in TbReg, " + e.Message);
				bPass = false;
			}
			return bPass;
		}

		/// <summary>
		/// Looks for the value only in the user hive under an older version segment. It returns
		/// true and sets oKeyValue only when the value exists; otherwise oKeyValue is left as it
		/// was passed.
		/// </summary>
		private bool GetPreviousVersionKey(string sPreviousVersion, string sKeyName, bool bReadOnly, ref object oKeyValue)
		{
			string sPath = "software\\" + _appname + "\\" + sPreviousVersion + "\\" + _subkey;
			RegistryKey rKey = Registry.CurrentUser.OpenSubKey(sPath, !bReadOnly);
			if (rKey != null)
			{
				oKeyValue = rKey.GetValue(sKeyName);
				if (oKeyValue != null)
				{
					return true;
				}
			}
			return false;
        }

        /// <summary>
        /// Searches the user hive and then the machine hive at the current version, then the older
        /// version subkeys from newest to oldest; the first non-null value wins. Any exception ends
        /// the search and returns null.
        /// </summary>
        private object GetVersionKey(string sKeyName, bool bReadOnly)
        {
            RegistryKey topKey = null;
            object oKeyValue = null;
            string sPath = "software\\" + _appname + "\\" + _version + "\\" + _subkey;
            try
            {
                topKey = Registry.CurrentUser.OpenSubKey(sPath, !bReadOnly);
                if (topKey != null)
                {
                    oKeyValue = topKey.GetValue(sKeyName);
                    if (oKeyValue != null)
                    {
                        return oKeyValue;
                    }
                }

                // Machine-wide values are used only when the user hive has no value at the current
                // version.
                topKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sPath, !bReadOnly);
                if (topKey != null)
                {
                    oKeyValue = topKey.GetValue(sKeyName);
                    if (oKeyValue != null)
                    {
                        return oKeyValue;
                    }
                }

                // didnot find anything in current version, lets look at the previous years
                if (GetPreviousVersionKey("solidworks 2014", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                if (GetPreviousVersionKey("solidworks 2013", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                if (GetPreviousVersionKey("solidworks 2012", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                if (GetPreviousVersionKey("solidworks 2011", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                //2010
                if (GetPreviousVersionKey("solidworks 2010", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                //2009
                if (GetPreviousVersionKey("solidworks 2009", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                //2008
                if (GetPreviousVersionKey("solidworks 2008", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                //2007
                if (GetPreviousVersionKey("solidworks 2007", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
                //2006
                if (GetPreviousVersionKey("solidworks 2006", sKeyName, !bReadOnly, ref oKeyValue))
                {
                    return oKeyValue;
                }
            }
			catch (Exception)
			{
			}
			return null;
		}

		public bool GetStringValue(string sKeyName, ref string sValue)
		{
			// Every getter passes read-only, so reading never needs write access to a key.
			object oValue = GetVersionKey(sKeyName, true);
			if (oValue != null)
			{
				// ToString turns any registry type into text; for example, a DWORD of 5 gives "5".
				sValue = oValue.ToString();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Return whether the key exists.  If it exists, set bValue to false when
		/// its value is "0" and to true otherwise.
		/// </summary>
		public bool GetBoolValue(string sKeyName, ref bool bValue)
		{
			// UseSQLITEDB always reports true without reading the registry, and SetValue never
			// writes it, so TbReg cannot change it.
			if (sKeyName == "UseSQLITEDB")
			{ //this key is hard coded to use SQLITEDB instead of Access Db
				bValue = true;
				return bValue;
			}

			object oValue = GetVersionKey(sKeyName, true);
			if (oValue != null)
			{
				// For example, "0" or a DWORD of 0 gives false, while "1", "yes" or an empty
				// string gives true.
				bValue = oValue.ToString() == "0" ? false : true;
				return true;
			}
			return false;
		}

		public bool GetIntValue(string sKeyName, ref int nValue)
		{
			object oValue = GetVersionKey(sKeyName, true);
			if (oValue != null)
			{
				try
				{
					// TryParse sets nValue to 0 when parsing fails, so the caller's value is
					// overwritten even when this returns false: "12" gives 12 and true, while
					// "abc" gives 0 and false.
					return Int32.TryParse(oValue.ToString(), out nValue);
				}
				catch (Exception)
				{
				}
			}
			return false;
		}


		public bool GetDoubleValue(string sKeyName, ref double nValue)
		{
			object oValue = GetVersionKey(sKeyName, true);
			if (oValue != null)
			{
				try
				{
					// Parsing uses the current culture, as does ToString in SetValue(double), so a
					// value written and read under the same culture comes back unchanged.
					return double.TryParse(oValue.ToString(), out nValue);
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		public void SetValue(string sKeyName, string sValue)
		{
			if (sKeyName == "UseSQLITEDB") //do not write this value
				return;

			// Writes only ever go to the user hive at the current version, never to the machine
			// hive or to older version keys.
			string sPath = "software\\" + _appname + "\\" + _version + "\\" + _subkey;
			RegistryKey topKey = Registry.CurrentUser.OpenSubKey(sPath, true);
			if (topKey == null)
			{
				// CreateSubKey also creates any missing parent keys and returns a writable key.
				topKey = Registry.CurrentUser.CreateSubKey(sPath);
			}

			// Every overload ends here, so all values are stored as registry strings.
			topKey.SetValue(sKeyName, sValue);
		}

		public void SetValue(string sKeyName, int nValue)
		{
			// Stores the decimal text of the number, which GetIntValue parses back.
			SetValue(sKeyName, nValue.ToString());
		}

		public void SetValue(string sKeyName, double nValue)
		{
			SetValue(sKeyName, nValue.ToString());
		}

		public void SetValue(string sKeyName, bool bValue)
		{
			// Stores "1" or "0", which GetBoolValue maps back to true or false.
			if(bValue)
				SetValue(sKeyName, "1");
			else
				SetValue(sKeyName, "0");
		}

		/// <summary>
		/// Returns the writable user-hive key at the current version, or null when it does not
		/// exist; it is not created here, and the caller owns the returned key.
		/// </summary>
		public RegistryKey GetKey()
		{
			string sPath = "software\\" + _appname + "\\" + _version + "\\" + _subkey;
			return Registry.CurrentUser.OpenSubKey(sPath, true);
		}

		public string SubKey
		{
			// Write-only; later reads and writes on this instance use the new subkey, while the
			// root and version segments stay the same.
			set { _subkey = value; }
		}
	}
}
