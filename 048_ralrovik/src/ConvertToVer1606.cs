/*
 * Builds one toolbox update file, version 1607, from the toolbox database and the part folder. For
 * each part row that has a browser alternate file, it queues a move of that file, a dataset
 * replacement and records that flag the part as a toolbox part. ProcessUpdate walks nested
 * recordsets: standards, then their categories, then the type rows of each category, then each
 * type's part rows. The same ToolboxUpdateFile gathers updates across all standards and is saved
 * and registered after each standard that added any. An index rebuild is appended and saved once
 * at the end, and the whole run is skipped if that version's update file already exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using sldtoolboxdata;

namespace ralrovik
{
  [Serializable]
  class ConvertToVer1606 : ConvertToVer1600
  {
    /// <summary>
    /// Root toolbox folder as passed in. Relative names such as "browser\\" and part file names are
    /// appended to it by plain concatenation, so paths only resolve when the value ends with a
    /// backslash.
    /// </summary>
    private string iToolboxPartFolder;

    public ConvertToVer1606(string sToolboxFolder, string sDatabaseFilename) : base(sToolboxFolder, sDatabaseFilename)
    {
      iToolboxPartFolder = sToolboxFolder;
    }

    /// <summary>
    /// Total used for the progress tally: a fresh ToolboxLibrary is initialized on the part folder
    /// on every read. It returns its FileCount on eOk, and 0 when initialization fails or throws.
    /// </summary>
    public override int UpdateCount
    {
      get
      {
        try
        {
          sldtoolboxdata.ToolboxLibrary lib = new sldtoolboxdata.ToolboxLibrary();
          if (lib.Initialize(iToolboxPartFolder) == sldtoolboxdata.ErrorEnums.eOk)
          {
            return lib.FileCount;
          }
        }
        catch (System.Exception)
        {
        }

        return 0;
      }
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Ring becomes
    /// O''Ring; null stays null. Only the quoted values go through here, not the table names that
    /// are concatenated into the queries.
    /// </summary>
    private static string iSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
    {
      string constr;
      string longString;
      string CurPartFilename;

      try
      {
        ToolboxUpdateFile updateFile = new ToolboxUpdateFile();
        updateFile.Description = "Update";
        updateFile.Version = 1607;

        // An update file for this version already in the update folder counts as done, so true is
        // returned without opening the database.
        if (File.Exists(updateManager.ToolboxUpdateFolder + updateFile.Filename))
        {
          return true;
        }

        constr = String.Empty;
        CurPartFilename = string.Empty;

        DbDatabase ourDatabase = new DbDatabase(this.Filename, updateManager.UseSQLiteDB);
        // On failure the error is logged and also shown in a message box owned by a TopMost form,
        // so the dialog appears above other windows.
        if (ourDatabase.Open(true, ref constr) == false)
        {
          LogError("Failed to open database " + this.Filename);
          string message = "Failed to open database " + this.Filename;
          System.Windows.Forms.MessageBox.Show(new Form() { TopMost = true}, message);
          return false;
        }

        var MyToolboxLib = new ToolboxLibrary();
        MyToolboxLib.setDocManager(updateManager.getupdateDocManager());
        // The library shares the update manager's document manager. If initialization fails the
        // method returns false without showing a dialog.
        if (MyToolboxLib.Initialize(iToolboxPartFolder) != sldtoolboxdata.ErrorEnums.eOk)
        {
          LogError("Failed to initialize toolbox library");
          return false;
        }

        longString = string.Empty;
        // The boolean literal differs by engine: the SQLite query compares IsToolbox with 1, the
        // other engine with true.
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
            // The table named by the standard's CategoryID lists that standard's categories, and
            // each category's TypeID selects rows in the standard's TypeID table.
            using (RsCategories rsCategories = new RsCategories(ourDatabase, "select * from " + rsStandards.CategoryID, true))
            {
              while (!rsCategories.IsEOF())
              {
                using (var rsTop = new DbRecordset(ourDatabase))
                {
                  if (updateManager.UseSQLiteDB)
                  {
                    // COLLATE NOCASE makes the SQLite category id match case-insensitively; the
                    // other query matches as the engine compares by default.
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
                      // "Type and Material" rows are skipped when their category id contains PMI
                      // or PMM. Both checks are case-sensitive.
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
                          // Each top row names the table holding its parts in its categoryid
                          // field, and its id selects the part rows.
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

                            // The progress tally is incremented before this check, so skipped rows
                            // still count. A part needs a filename, a part number id and an
                            // alternate filename to be processed.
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
                              string sCfg = rsBottom.GetFieldValue("configurationtable");

                              fsSpec.Category1 = rsStandards.CategoryID;
                              fsSpec.Category2 = rsCategories.TypeID;
                              fsSpec.Category3 = rsBottom.GetFieldValue("ID");
                              // Slashes become dashes so the category name can be used as a single
                              // folder name in the paths built below.
                              fsSpec.CategoryName = sFullName.Replace('/', '-');
                              fsSpec.IAltFilename = altFile;
                              fsSpec.iTitle = rsBottom.GetFieldValue("title");
                              fsSpec.PartNumberID = rsBottom.GetFieldValue("partnumberid");
                              fsSpec.hasStackComponent = rsBottom.GetFieldValue("StackComponent");
                              fsSpec.IsSmartFastener = string.Compare(rsStandards.SmartFastenerComponentTables, rsCategories.TypeID, true) == 0;
                              string sFile = rsBottom.GetFieldValue("filename");
                              fsSpec.fileName = sFile.Replace('/', '\\');
                              // A name is treated as relative when it is longer than 3 characters,
                              // has no leading backslash and no drive colon at index 1. For
                              // example "ansi\\bolts\\hex.sldprt" becomes the toolbox folder plus
                              // that text. CurPartFilename takes the first path segment ("ansi")
                              // of the first relative name only.
                              if ((sFile.Length > 3) && (!sFile.StartsWith("\\")) && (sFile[1] != ':'))
                              {
                                if (String.IsNullOrEmpty(CurPartFilename))
                                {
                                  int iIndex = sFile.IndexOf("\\");
                                  if (iIndex > 0)
                                    CurPartFilename = sFile.Substring(0, iIndex);
                                }
                                sFile = iToolboxPartFolder + fsSpec.fileName;
                              }
                              else
                              {
                                sFile = fsSpec.fileName;
                              }
                              string sEnabled = rsBottom.GetFieldValue("enabled");
                              // Text other than a boolean literal makes Convert.ToBoolean throw,
                              // and the outer catch then ends the whole update with false.
                              fsSpec.Enabled = Convert.ToBoolean(sEnabled) ? "True" : "False";

                              fsSpec.Standard = rsStandards.Name;
                              fsSpec.StdPrefix = rsStandards.TableNamePrefix;
                              fsSpec.IsToolbox = rsStandards.IsToolbox;
                              fsSpec.Unit = rsStandards.DefaultUnits;
                              // A non-empty PartUnits on the part overrides the standard's default
                              // units.
                              if (!String.IsNullOrEmpty(rsBottom.GetFieldValue("PartUnits")))
                              {
                                fsSpec.Unit = rsBottom.GetFieldValue("PartUnits");
                              }
                              string sData = rsBottom.GetFieldValue("datatable");
                              string sortfield = rsBottom.GetFieldValue("DataTableSortField");
                              if (string.Compare(sCfg, "userlib_cfg", true) == 0)
                                fsSpec.IsUserPart = "True";
                              else
                                fsSpec.IsUserPart = "False";
                              // The standard's prefix replaces the first character of the table
                              // names, e.g. prefix "ai" and "_bolt" give "aibolt". The userlib
                              // tables keep their names, and an empty config name is left empty.
                              if (string.Compare(sData, "userlib_data", true) != 0)
                              {
                                sData = rsStandards.TableNamePrefix + sData.Substring(1, sData.Length - 1);
                              }
                              if ((!String.IsNullOrEmpty(sCfg)) && (string.Compare(sCfg, "userlib_cfg", true) != 0))
                              {
                                sCfg = rsStandards.TableNamePrefix + sCfg.Substring(1, sCfg.Length - 1);
                              }
                              fsSpec.CfgTableName = sCfg;
                              fsSpec.DataTableName = sData;
                              fsSpec.ComponentType = iGetComponentType(ourDatabase, sCfg, rsCategories.Name);
                              fsSpec.OrderBy = sortfield;

                              // The destination name is derived from the filled-in spec, so every
                              // field it reads must be set above this call.
                              string sDestFilename = iGetDestinationFilename(fsSpec, null);

                              // Updates are queued only when the alternate file exists under the
                              // browser folder. Their queue order is move, dataset replacement,
                              // then the property and metadata records.
                              string sAltFile = iToolboxPartFolder + "browser\\" + altFile;
                              if (!String.IsNullOrEmpty(sAltFile) && File.Exists(sAltFile))
                              {
                                // need to add newSQLite file to updateFile
                                ToolboxUpdateMoveFile mvUpd = new ToolboxUpdateMoveFile(sAltFile, sDestFilename);
                                updateFile.AddUpdate(mvUpd);

                                ToolboxUpdateReplaceDataset dsUpd = iBuildDataset(fsSpec, sDestFilename, ourDatabase, updateManager);
                                if (dsUpd != null)
                                {
                                  updateFile.AddUpdate(dsUpd);
                                }
                                if (!String.IsNullOrEmpty(fsSpec.IAltFilename))
                                {
                                  string fullPath = String.Empty;
                                  fullPath = getFullPathForFile(fsSpec, fsSpec.IAltFilename, false);

                                  string sDataFile = string.Empty;
                                  // A rooted filename is used as is. A three-segment relative name
                                  // [Standard]\[Type]\Part gets the category folder inserted under
                                  // browser, e.g. "ansi\\bolts\\hex.sldprt" with category "Hex
                                  // Bolts" gives browser\\ansi\\bolts\\Hex Bolts\\hex.sldprt. Four
                                  // segments are joined to the toolbox root unchanged, and any
                                  // other count leaves sDataFile empty, so no record is added.
                                  if (Path.IsPathRooted(fsSpec.fileName))
                                  {
                                    sDataFile = fsSpec.fileName;

                                  }
                                  else
                                  {
                                    char[] pathSeps = { '\\' };
                                    var paths = fsSpec.fileName.Split(pathSeps);
                                    if (paths.Length == 3)
                                    {
                                      // has 3 parts [Standard]\[Typename]\Part.sldprt
                                      sDataFile = iToolboxPartFolder + "browser\\" + paths[0] + "\\" + paths[1] + "\\" + fsSpec.CategoryName + "\\" + paths[2];
                                    }
                                    else if (paths.Length == 4)
                                    {
                                      sDataFile = iToolboxPartFolder + fsSpec.fileName;
                                    }
                                    else
                                    {
                                      // cannot resolve the sldprt file
                                    }
                                  }

                                  if (!String.IsNullOrEmpty(sDataFile) && File.Exists(sDataFile))
                                  {
                                    // The part's data file gets IsToolboxPart set to false in its
                                    // properties table, while the alternate file below is marked
                                    // true.
                                    var update = new ToolboxUpdateAddRecord(sDataFile, "properties", "name='IsToolboxPart'", new List<FieldValue>() { new FieldValue("name", "IsToolboxPart"), new FieldValue("value", "false") }, true);
                                    updateFile.AddUpdate(update);
                                  }

                                  // The alternate file is flagged twice: as metadata with value
                                  // "1" and as a properties record with value "true".
                                  var assign = new ToolboxUpdateAssignMetadata(fullPath);
                                  assign.AddMetadataItem(ToolboxProperties.IsToolboxPart, "1");
                                  updateFile.AddUpdate(assign);

                                  var mdupdate = new ToolboxUpdateAddRecord(fullPath, "properties", "name='IsToolboxPart'", new List<FieldValue>() { new FieldValue("name", "IsToolboxPart"), new FieldValue("value", "true") }, true);
                                  updateFile.AddUpdate(mdupdate);
                                }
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
            // The update file is saved after each standard, and each save holds every update
            // queued so far, since the same object keeps accumulating. It is registered with the
            // manager each time a standard leaves it non-empty.
            if (updateFile.UpdateCount > 0)
            {
              updateFile.Save(updateManager);
              updateManager.AddUpdatesFile(updateFile);
              // environment DB will be updated when all updates are complete
            }
          } /// rsStandards loop
        }
        // the library index is rebuilt once, after every standard's files have moved
        if (updateFile.UpdateCount > 0)
        {
          // Any update added during a standard was already saved and registered at that standard's
          // end. The final save only adds the index rebuild to the file already registered.
          updateFile.AddUpdate(new ToolboxUpdateBuildIndex(updateManager.ToolboxFolder));
          updateFile.Save(updateManager);
        }
      }
      catch (System.Exception ex)
      {
        // Any exception ends the run with false. Update files saved for earlier standards stay in
        // place.
        LogException(ex, string.Empty);
        return false;
      }
      return true;
    }
  }
}
