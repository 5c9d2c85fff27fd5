/*
 * Builds a version-1609 update file that copies library part files into per-category folders under
 * the browser folder. It only does this for part rows whose alternate file lies in a different
 * directory from the file named in the table. ProcessUpdate walks the same nesting of standards,
 * categories, type rows and part rows. For each qualifying part it finds the first numbered file
 * name the library does not yet hold, then queues a copy to that name and a change to the copy's
 * TBOX_PartNumberID property. UpdateCount reports 1 until the library loads, then the library's
 * file count, and a change notification is raised. The single update file is saved and registered
 * after each standard that added updates.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using sldtoolboxdata;

namespace ralrovik
{
  [Serializable]
  class ConvertToVer1608 : ConvertToVer1600
  {
    private string iToolboxPartFolder;
    /// <summary>
    /// Reports 1 until ProcessUpdate loads the library and replaces it with the library's file
    /// count.
    /// </summary>
    private int iupdateCount = 1;

    public ConvertToVer1608(string sToolboxFolder, string sDatabaseFilename) : base(sToolboxFolder, sDatabaseFilename)
    {
      // Both the library and the destination folders are rooted at the browser subfolder. This
      // relies on the passed folder ending with a backslash.
      iToolboxPartFolder = sToolboxFolder + "browser\\";
    }

    public override int UpdateCount
    {
      get
      {
        return iupdateCount;
      }
    }

    private static string iSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
    {
      string constr;
      string longString;

      try
      {
        ToolboxUpdateFile updateFile = new ToolboxUpdateFile();
        updateFile.Description = "Update";
        updateFile.Version = 1609;

        // An existing update file for version 1609 means the run is skipped, and true is returned.
        if (File.Exists(updateManager.ToolboxUpdateFolder + updateFile.Filename))
        {
          return true;
        }

        constr = String.Empty;

        DbDatabase ourDatabase = new DbDatabase(this.Filename, updateManager.UseSQLiteDB);
        if (ourDatabase.Open(true, ref constr) == false)
        {
          LogError("Failed to open database " + this.Filename);
          string message = "Failed to open database " + this.Filename;
          System.Windows.Forms.MessageBox.Show(new Form() { TopMost = true }, message);
          return false;
        }

        var MyToolboxLib = new ToolboxLibrary();
        MyToolboxLib.setDocManager(updateManager.getupdateDocManager());
        if (MyToolboxLib.Initialize(iToolboxPartFolder) != sldtoolboxdata.ErrorEnums.eOk)
        {
          LogError("Failed to initialize toolbox library");
          return false;
        }
        iupdateCount = MyToolboxLib.FileCount;
        // Raises the change notification so any view bound to UpdateCount picks up the real total
        // before the rows are counted.
        OnPropertyChanged("UpdateCount");
        longString = string.Empty;
        if (updateManager.UseSQLiteDB)
        {
          longString = "select * from [standards] where [IsToolbox]=1";
        }
        else
        {
          longString = "select * from [standards] where [IsToolbox]=true";
        }
        using (RsStandards rsStandards = new RsStandards(ourDatabase, longString, false))
        {
          while (!rsStandards.IsEOF())
          {
            using (RsCategories rsCategories = new RsCategories(ourDatabase, "select * from " + rsStandards.CategoryID, true))
            {
              while (!rsCategories.IsEOF())
              {
                using (var rsTop = new DbRecordset(ourDatabase))
                {
                  if (updateManager.UseSQLiteDB)
                  {
                    longString = "select * from " + rsStandards.TypeID + " where [categoryid]='" + iSqlValue(rsCategories.TypeID) + "' COLLATE NOCASE";
                  }
                  else
                  {
                    longString = "select * from " + rsStandards.TypeID + " where [categoryid]='" + iSqlValue(rsCategories.TypeID) + "'";
                  }
                  if (rsTop.Open(longString, true))
                  {
                    while (!rsTop.IsEOF())
                    {
                      string sFullName = rsTop.GetFieldValue("Name");
                      string sCategoryId = rsTop.GetFieldValue("CategoryID");
                      if (string.Compare(sFullName, "Type and Material") == 0)
                      {
                        if (sCategoryId.Contains("PMI") || sCategoryId.Contains("PMM"))
                        {
                          rsTop.MoveNext();
                          continue;
                        }
                      }
                      using (var rsBottom = new DbRecordset(ourDatabase))
                      {
                        if (updateManager.UseSQLiteDB)
                        {
                          longString = "select * from " + rsTop.GetFieldValue("categoryid") + " where [id]='" + iSqlValue(rsTop.GetFieldValue("id")) + "' COLLATE NOCASE";
                        }
                        else
                        {
                          longString = "select * from " + rsTop.GetFieldValue("categoryid") + " where [id]='" + iSqlValue(rsTop.GetFieldValue("id")) + "'";
                        }
                        if (rsBottom.Open(longString))
                        {
                          while (!rsBottom.IsEOF())
                          {
                            // update our tally for our progress bar
                            updateManager.CurrentUpdateFile.IncrementUpdateItem();

                            // The progress tally is incremented before this check, so rows missing
                            // a filename, a part number id or an alternate filename still count
                            // toward the total.
                            if (String.IsNullOrEmpty(rsBottom.GetFieldValue("filename")) ||
                                String.IsNullOrEmpty(rsBottom.GetFieldValue("partnumberid")) ||
                                String.IsNullOrEmpty(rsBottom.GetFieldValue("altfilename")))
                            {
                              rsBottom.MoveNext();
                              continue;
                            }
                            else
                            {
                              FastenerSpecs fsSpec = new FastenerSpecs();
                              string altFile = rsBottom.GetFieldValue("AltFilename");
                              string origFullName = rsBottom.GetFieldValue("Filename");

                              // added because north american french has two different types of filenames in database - one points to English counterpart
                              string BrowserPath = Path.GetDirectoryName(altFile);
                              string TablePath = Path.GetDirectoryName(origFullName);
                              // The directories are compared ordinally and case-sensitively. For
                              // example "ansi\\bolts\\a.sldprt" and "ansi\\bolts\\b.sldprt" both
                              // give "ansi\\bolts", so the row is skipped.
                              if (BrowserPath.Equals(TablePath))
                              {
                                rsBottom.MoveNext();
                                continue;
                              }

                              // The alternate file must be known to the library; otherwise the row
                              // is logged and skipped.
                              var altFileName = MyToolboxLib.LoadByFileName(altFile, true);
                              if (altFileName == null)
                              {
                                LogError("Failed to locate file " + altFile);
                                rsBottom.MoveNext();
                                continue;
                              }

                              // use filename from library in case path or filename has changed                              
                              string FullName = altFileName.Filename;

                              fsSpec.Category1 = rsStandards.CategoryID;
                              fsSpec.Category2 = rsCategories.TypeID;
                              fsSpec.Category3 = rsBottom.GetFieldValue("ID");
                              fsSpec.CategoryName = sFullName.Replace('/', '-');

                              // Destination folder: browser folder, then the table filename's
                              // directory, then the category name with slashes turned into dashes.
                              string sDestFolder = iToolboxPartFolder + TablePath + "\\" + fsSpec.CategoryName + "\\"; ;

                              string FilenameForHashing = string.Empty;
                              string BaseName = Path.GetFileNameWithoutExtension(FullName);
                              string test_filename;
                              // Tries numbered names until the library has no file by that name.
                              // The stem is split at its last underscore, else its last space,
                              // else its end, and "_i" goes after the first part. For example "hex
                              // bolt_am" gives "hex bolt_1_am.sldprt", then "_2"; "washer" gives
                              // "washer_1.sldprt". If all 9999 candidates exist, the last one is
                              // kept.
                              for (int i = 1; i < 10000; i++)
                              {
                                int pos = BaseName.LastIndexOf('_');
                                if (pos == -1)
                                {
                                  pos = BaseName.LastIndexOf(' ');
                                }
                                if (pos == -1)
                                {
                                  pos = BaseName.Length;
                                }
                                FilenameForHashing = sDestFolder + BaseName.Substring(0, pos);
                                if (i > 0)
                                {
                                  FilenameForHashing = FilenameForHashing + "_" + i.ToString();
                                }
                                if (pos < BaseName.Length)
                                {
                                  FilenameForHashing = FilenameForHashing + "_";
                                  FilenameForHashing = FilenameForHashing + BaseName.Substring(pos + 1);
                                }
                                FilenameForHashing = FilenameForHashing + Path.GetExtension(FullName);
                                test_filename = FilenameForHashing;
                                // Candidates are checked against the library only, not against
                                // files on disk.
                                var doesExist = MyToolboxLib.LoadByFileName(test_filename, true);
                                if (doesExist == null)
                                {
                                  break;
                                }
                              }

                              string sDestFilename = FilenameForHashing;

                              fsSpec.PartNumberID = rsBottom.GetFieldValue("partnumberid");
                              // Queued only when the source file exists on disk. The copy comes
                              // first, so the property change that follows targets the new file.
                              if (!String.IsNullOrEmpty(sDestFilename) && File.Exists(FullName))
                              {
                                ToolboxUpdateCopyFile mvUpd = new ToolboxUpdateCopyFile(FullName, sDestFilename);
                                updateFile.AddUpdate(mvUpd);

                                // In the copy's properties table, the row named TBOX_PartNumberID
                                // gets this part's number id as its value.
                                var uCfg = new ToolboxUpdateChangeRecordValue(sDestFilename, "properties", "name='TBOX_PartNumberID'", "value", fsSpec.PartNumberID, true);
                                updateFile.AddUpdate(uCfg);

                                rsBottom.MoveNext();
                              }
                              else
                              {
                                rsBottom.MoveNext();
                              }
                            }
                          } /// rsBottom loop
                        }
                      }
                      rsTop.MoveNext();
                    } /// rsTop loop
                  }
                }
                rsCategories.MoveNext();
              }
            }
            rsStandards.MoveNext();
            // The same update file accumulates across standards, so each save holds everything
            // queued so far.
            if (updateFile.UpdateCount > 0)
            {
              updateFile.Save(updateManager);
              updateManager.AddUpdatesFile(updateFile);
            }
          } /// rsStandards loop
        }
      }
      catch (System.Exception ex)
      {
        // Any exception is logged and returns false. Saves already made for earlier standards
        // remain.
        LogException(ex, string.Empty);
        return false;
      }
      return true;
    }
  }
}
