/*
 * Builds one update file, tagged version 1801, that queues database edits for every part file
 * found under the toolbox "browser" folder. ProcessUpdate first fills two lookup dictionaries,
 * then walks the toolbox directory tree recursively and hands each part file to
 * iProcessToolboxFile. That method queues a component-source property for every file and applies
 * part-ID–specific data fixes: row value corrections, renames and deletions in MainData, and
 * config ValueList changes. For parts listed in the template dictionary, it replaces the
 * config-name template in config grid 999, may add a hidden config grid 15, and adds partnumbers
 * rows whose configuration names are rebuilt. The two string builders, createConfigString and
 * createNewConfigString, expand a template such as "{Text <Grid1>-<Grid10>}" against a row's grid
 * values, which lets old names be recognised and new ones produced.
 */
using System;
using System.Collections.Generic;
using sldtoolboxdata;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data;
using Xceed.FileSystem;
using SolidWorks.Interop.swdocumentmgr;


namespace ralrovik
{
	/// <summary>
	/// Marked serializable, but only the folder path survives serialization. Both dictionaries are
	/// [NonSerialized], so they are null on a deserialized instance until ProcessUpdate refills
	/// them.
	/// </summary>
	[Serializable]
	class ConvertToVer1800 : ToolboxUpdate
	{
		/// <summary>
		/// Absolute path of the browser folder, ending in a backslash, set once by the constructor
		/// and passed to ToolboxLibrary calls.
		/// </summary>
		string iToolboxFolder;
		/// <summary>
		/// Maps a part-number header to its old and new configuration-name templates. It is filled
		/// by initializepartStandardData and read while processing each file.
		/// </summary>
		[NonSerialized]
		Dictionary<string, partDuplicateConfigData> PartInNeedUpdate;
		/// <summary>
		/// Set of part-number headers whose config table also gets a hidden grid 15 item. Only the
		/// presence of a key matters to the processing code.
		/// </summary>
		[NonSerialized]
		Dictionary<string, string> partNeedExtraConfigGrid;

		/// <summary>
		/// The base class receives an empty string, and all the work uses the folder built here.
		/// </summary>
		public ConvertToVer1800(string sToolboxFolder)
			: base(string.Empty)
		{
			// Plain concatenation, so the argument must already end with a separator; for example
			// "D:\\Toolbox\\" becomes "D:\\Toolbox\\browser\\".
			this.iToolboxFolder = sToolboxFolder + "browser\\";
		}

		/// <summary>
		/// Gives the number of work items for this update: 1 when the index file check fails, the
		/// library's file count when it initializes, and 0 when initialization reports an error or
		/// anything throws.
		/// </summary>
		public override int UpdateCount
		{
			get
			{
				
				try
				{
					ToolboxLibrary tdi = new ToolboxLibrary();
					// A failed index check still reports one item instead of zero.
					if (tdi.CheckIndexFile(iToolboxFolder) == false)
						return 1;

					// Any status other than eOk falls through to return 0.
					if (tdi.Initialize(iToolboxFolder) == ErrorEnums.eOk)
						return tdi.FileCount;
				}
				catch (Exception)
				{
				}
				// Reached on a non-OK initialize status and after any swallowed exception.
				return 0;
			}
		}
		
		/// <summary>
		/// Returns false only when the library fails to initialize or the update file fails to
		/// save. Errors inside individual part files are swallowed per file, so they never change
		/// the result.
		/// </summary>
		public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
		{
			// All edits for every part are collected into this one update file object, which is
			// saved once after the whole tree has been walked.
			ToolboxUpdateFile tuf = new ToolboxUpdateFile();
			tuf.Version = 1801;
			tuf.Description = "Update";
			// Both dictionaries must be filled before the walk, because iProcessToolboxFile reads
			// them for every file. They are not serialized, so they cannot be relied on from an
			// earlier instance.
			initializepartStandardData();
			initializeNeedExtraConfigGrid();

			ToolboxLibrary tdi = new ToolboxLibrary();

			// Initialize is called again here even though UpdateCount may already have done so,
			// because this method builds its own library instance.
			ErrorEnums status = tdi.Initialize(iToolboxFolder);

			if (status != ErrorEnums.eOk)
			{
				LogError("Failed to initialize toolbox library, " + status.ToString());
				return false;
			}

			// Depth-first walk from the root directory, queuing edits into tuf for every
			// ToolboxFile found.
			iProcessToolboxFiles(tdi.ToolboxDirectory, tuf, updateManager);

			// The file is registered with the manager only after a successful save, so a failed
			// save leaves nothing registered and returns false.
			if (tuf.Save(updateManager))
				updateManager.AddUpdatesFile(tuf);
			else
			{
				LogError("Failed to save 1801 update file");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Queues all 1801 edits for a single part file into tuf1801. Part-specific blocks are
		/// chosen by substring tests on the part number ID, and several of those blocks can apply
		/// to the same file. Every step sits inside one catch-all, so an exception stops the
		/// remaining steps for this file only; edits already queued for it stay in tuf1801.
		/// </summary>
		private void iProcessToolboxFile(ToolboxFile tf, ToolboxUpdateFile tuf1801, ToolboxUpdateManager updateManager)
		{
			// Advances the manager's current update file by one item per part file, before any
			// checks, so the count moves even when processing later throws.
			updateManager.CurrentUpdateFile.IncrementUpdateItem();

			// A file without a document manager borrows the update manager's, but an existing one
			// is kept.
			if (tf.getDocManager() == null)
			{
				tf.setDocManager(updateManager.getupdateDocManager());
			}
			try
			{
				// add 'component-source' property in 'properties' table
				string partID = tf.PartNumberID;
				List<FieldValue> lFieldVals = new List<FieldValue>();
				FieldValue fv = new FieldValue("name", "TBOX_ComponentSource");
				FieldValue fv1 = new FieldValue("value", "SolidWorks");
				lFieldVals.Add(fv);
				lFieldVals.Add(fv1);
				// Queued for every file regardless of part ID, with name='TBOX_ComponentSource' as
				// the record filter and name/value fields as the content.
				ToolboxUpdateAddRecord tuar = new ToolboxUpdateAddRecord(tf.Filename, "properties", "name='TBOX_ComponentSource'", lFieldVals, false);
				tuf1801.AddUpdate(tuar);

				// Exact match, unlike the Contains tests used for the other parts.
				if (partID.Equals("SCHSCREW10642_DIN_BS_PN"))
				{
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string sizeValue = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								// The read loop lets a single row fail inside its own try block,
								// and the inner catch skips the rest of this table without
								// stopping the later blocks.
								sizeValue = mainDataRow["size"].ToString();
								string headHt = "";
								// Only M8 rows that already have a HEAD_HT value are changed; each
								// such row queues one change that sets HEAD_HT to "4.96" through
								// the filter size='M8'.
								if(!string.IsNullOrEmpty(mainDataRow["HEAD_HT"].ToString()) && sizeValue.Equals("M8"))
								{
									headHt = "4.96";
									string where = "size='" + sizeValue + "'";
									ToolboxUpdateChangeRecordValue tuDrillSizeMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData",where,"HEAD_HT",headHt, true);
									tuf1801.AddUpdate(tuDrillSizeMainData);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				// Matches any of the three JIS parallel pin variants A, B and C; their MainData is
				// handled in the same way.
				if (partID.Contains("PARALLEL_A1354_JIS_PINS_PN") || partID.Contains("PARALLEL_B1354_JIS_PINS_PN") || partID.Contains("PARALLEL_C1354_JIS_PINS_PN"))
				{
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string sizeValue = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								// The M1.6 rows with a non-empty DIAMETER get DIAMETER set to
								// "1.6".
								sizeValue = mainDataRow["SIZE"].ToString();
								string diameter = "";
								if(!string.IsNullOrEmpty(mainDataRow["DIAMETER"].ToString()) && sizeValue.Equals("M1.6"))
								{
									diameter = "1.6";
									string where = "size='" + sizeValue + "'";
									ToolboxUpdateChangeRecordValue tuDrillSizeMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData",where,"DIAMETER",diameter, true);
									tuf1801.AddUpdate(tuDrillSizeMainData);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				// These part files get four config ValueList replacements, one each for grid items
				// 313, 314, 312 and 1001.
				if (partID.Contains("HSPHTS14585_ISO_BS_PN"))
				{
					DataTable config = tf.ItemDataSet.Tables["config"];
                    
					// Items 313 and 312 receive fixed texts that grid 1001's new ValueList
					// references as <Grid313> and <Grid312>.
					string ValueList = "Tapping Screw";
					ToolboxUpdateChangeRecordValue tuv12 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=313", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv12);

					ValueList = "<Grid1> X <Grid10> - C";
					ToolboxUpdateChangeRecordValue tuv13 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=314", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv13);

					ValueList = "ISO 14585";
					ToolboxUpdateChangeRecordValue tuv14 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=312", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv14);

					ValueList = "{<Grid313> <Grid312> - <Grid1> x <Grid10> - C}";
					ToolboxUpdateChangeRecordValue tuv1 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=1001", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv1);
				}

				// This block and the next one queue the same two changes to grid items 314 and
				// 1001, each for its own part ID.
				if (partID.Contains("HSPH14583_ISO_BS_PN"))
				{
					string ValueList =  "{<GRID1> X <GRID10> - 4.8}";
					ToolboxUpdateChangeRecordValue tuv13 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=314", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv13);
					ValueList = "{<Grid313> <Grid312> - <Grid1> x <Grid10> - 4.8}";
					ToolboxUpdateChangeRecordValue tuv12 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=1001", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv12);
				}

				if (partID.Contains("HCSC14580_ISO_BS_PN"))
				{
					string ValueList =  "{<GRID1> X <GRID10> - 4.8}";
					ToolboxUpdateChangeRecordValue tuv13 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=314", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv13);

					ValueList = "{<Grid313> <Grid312> - <Grid1> x <Grid10> - 4.8}";
					ToolboxUpdateChangeRecordValue tuv12 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=1001", "ValueList", ValueList, true);
					tuf1801.AddUpdate(tuv12);
				}

				// For the HL and L variants, rows are keyed by DRILL_DIA; the next block does the
				// same work keyed by HOLE_DIA.
				if (partID.Contains("JBTYPE_HL_AI_JB_PN") || partID.Contains("JBTYPE_L_AI_JB_PN"))
				{
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string diam = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								diam = mainDataRow["DRILL_DIA"].ToString();
								string dSize = "";
								string innerDSize = mainDataRow["DRILL_SIZE"].ToString();
								if (!string.IsNullOrEmpty(innerDSize))
								{
									// At diameter 0.2500 the "1/4" row is renamed "1/4 or E", and
									// the "E" row with the same diameter is queued for deletion,
									// leaving one row where there were two.
									if (diam.Equals("0.2500") && innerDSize.Equals("1/4"))
									{
										dSize = "1/4 or E";
										string where = "DRILL_DIA='" + diam + "' AND DRILL_SIZE='" + innerDSize + "'";
										ToolboxUpdateChangeRecordValue tuDrillSizeMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "DRILL_SIZE", dSize, true);
										tuf1801.AddUpdate(tuDrillSizeMainData);
									}
									else if (diam.Equals("0.2500") && innerDSize.Equals("E"))
									{
										// The delete uses both columns in its filter, so only the
										// "E" row at this diameter is removed.
										string where = "DRILL_DIA ='" + diam + "' AND DRILL_SIZE='" + innerDSize + "'";
										toolboxDeleterecordvalue tuDeleteRowMainData = new toolboxDeleterecordvalue(tf.Filename, "MainData", where,  true);		                       
										tuf1801.AddUpdate(tuDeleteRowMainData);
									}

								}
							}
						}
						catch (Exception)
						{
						}
					}
				}

				// Same rename-and-delete pair as above, for the variants whose drill data sits in
				// HOLE_DIA.
				if (tf.PartNumberID.Contains("JBTYPE_H_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_P_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_S_AI_JB_PN") || partID.Contains("JBTYPE_F_AI_JB_PN"))
				{
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string hole_diam = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								// Rows with an empty DRILL_SIZE are skipped by the check below.
								hole_diam = mainDataRow["HOLE_DIA"].ToString();
								string dSize = "";
								string innerDSize = mainDataRow["DRILL_SIZE"].ToString();
								if (!string.IsNullOrEmpty(innerDSize))
								{
									if (hole_diam.Equals("0.2500") && innerDSize.Equals("1/4"))
									{
										dSize = "1/4 or E";
										string where = "HOLE_DIA='" + hole_diam + "' AND DRILL_SIZE='" + innerDSize + "'";
										ToolboxUpdateChangeRecordValue tuDrillSizeMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "DRILL_SIZE", dSize, true);
										tuf1801.AddUpdate(tuDrillSizeMainData);
									}
									else if (hole_diam.Equals("0.2500") && innerDSize.Equals("E"))
									{
										string where = "HOLE_DIA ='" + hole_diam + "' AND DRILL_SIZE='" + innerDSize + "'";
										toolboxDeleterecordvalue tuDeleteRowMainData = new toolboxDeleterecordvalue(tf.Filename, "MainData", where, true);		                       
										tuf1801.AddUpdate(tuDeleteRowMainData);
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}


				// The three ring branches are chained with else, and the final else holds the
				// template processing; a part that matches any ring ID never reaches the grid 999
				// and partnumbers updates.
				if (partID.Contains("RING_EXT_NA1"))
				{
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string sizeValue = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								sizeValue = mainDataRow["SIZE"].ToString();
								string heavySeries = "";
								string shaftSize = mainDataRow["Shaft_size"].ToString();
								// Only the row with size NA1-66 and shaft 17mm is changed, and its
								// Size becomes "NA1-66a".
								if (!string.IsNullOrEmpty(shaftSize) && sizeValue.Equals("NA1-66") && shaftSize.Equals("17mm"))
								{
									heavySeries = sizeValue + "a";
									string where = "size='" + sizeValue + "' AND Shaft_SIZE='" + shaftSize + "'";
									ToolboxUpdateChangeRecordValue tuHeavySeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", heavySeries, true);
									tuf1801.AddUpdate(tuHeavySeriesMainData);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				else if (partID.Contains("RING_EXT_NA3"))
				{
					// This part's sizes live in a separately named table, and the rename is queued
					// against that same table name.
					DataTable dt = tf.ItemDataSet.Tables["AI_DATA_RR_ERING_EXT_NA3_Thicknesses"];
					if (dt != null)
					{
						try
						{
							string sizeValue = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								sizeValue = mainDataRow["SIZE"].ToString();
								string standardMaterialSeries = "";
								string shaftSize = mainDataRow["Shaft_size"].ToString();
								// Only NA3-S98 with shaft size "1" is renamed, to "NA3-S98a".
								if(!string.IsNullOrEmpty(shaftSize) && sizeValue.Equals("NA3-S98") && shaftSize.Equals("1"))
								{
									standardMaterialSeries = sizeValue + "a";
									string where = "size='" + sizeValue + "' AND Shaft_SIZE='" + shaftSize + "'";
									ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "AI_DATA_RR_ERING_EXT_NA3_Thicknesses", where, "Size", standardMaterialSeries, true);
									tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				else if (partID.Contains("RING_INT_NA2"))
				{
					// A row's size can equal at most one of the listed sizes, so each row queues
					// at most one rename even though the tests are separate ifs.
					DataTable dt = tf.ItemDataSet.Tables["MainData"];
					if (dt != null)
					{
						try
						{
							string sizeValue = "";
							foreach (DataRow mainDataRow in dt.Rows)
							{
								sizeValue = mainDataRow["SIZE"].ToString();
								string standardMaterialSeries = "";
								string boreDiam = mainDataRow["BORE_DIA"].ToString();
								// Rows without a bore diameter are left unchanged.
								if (!string.IsNullOrEmpty(boreDiam))
								{
		                            // Each pair of size and bore diameter gets an "a" suffix on
		                            // its size; for example, NA2-118 with a 30mm bore becomes
		                            // NA2-118a, and the filter uses both columns so rows that
		                            // share the size but have another bore are untouched.
		                            if (sizeValue.Equals("NA2-118") && boreDiam.Equals("30mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-125") && boreDiam.Equals("32mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-137") && boreDiam.Equals("35mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-156") && boreDiam.Equals("40mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-206") && boreDiam.Equals("52mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-218") && boreDiam.Equals("55mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            // Imperial bore values are compared as exact fraction strings.
		                            if (sizeValue.Equals("NA2-250") && boreDiam.Equals("2-17/32"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-268") && boreDiam.Equals("2-11/16"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-281") && boreDiam.Equals("2-13/16"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-315") && boreDiam.Equals("80mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-375") && boreDiam.Equals("95mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
		                            if (sizeValue.Equals("NA2-475") && boreDiam.Equals("120mm"))
		                            {
		                                standardMaterialSeries = sizeValue + "a";
		                                string where = "size='" + sizeValue + "' AND BORE_DIA='" + boreDiam + "'";
		                                ToolboxUpdateChangeRecordValue tuStandardMaterialSeriesMainData = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", where, "Size", standardMaterialSeries, true);
		                                tuf1801.AddUpdate(tuStandardMaterialSeriesMainData);
		                            }
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				else
				{
					// Key used for both dictionaries, derived from the part ID so that prefixed or
					// suffixed IDs still find their base entry.
					string firstPartHeader = partID;
					// An ID that is already a key is used as it stands; only unknown IDs are
					// normalised.
					if (!PartInNeedUpdate.ContainsKey(partID))
					{
						// For IDs starting with "user" in any case, everything up to and including
						// the first underscore is dropped; for example, "USER_FCKTT_AI_BS_PN"
						// becomes "FCKTT_AI_BS_PN". If there is no underscore, IndexOf gives -1
						// and the whole ID is kept.
						if (partID.ToLower().StartsWith("user", StringComparison.CurrentCultureIgnoreCase))
						{
							int index = partID.IndexOf('_');
							firstPartHeader = partID.Substring(index + 1);
						}
						else
						{
							// Otherwise any text after the last "_PN" is cut off; for example,
							// "FCKTT_AI_BS_PN_2" becomes "FCKTT_AI_BS_PN". The index > 0 test and
							// the length test leave IDs unchanged when "_PN" is absent, at
							// position 0, or already at the end.
							int index = partID.LastIndexOf("_PN");
							if (index > 0)
							{
								if (partID.Length > index + 3)
								{
									firstPartHeader = partID.Substring(0, index) + "_PN";
								}
							}
						}
					}
					// Parts with no template entry get nothing beyond the edits queued above.
					if (PartInNeedUpdate.ContainsKey(firstPartHeader))
					{
						{
							DataTable configDT;
							// The config edits are queued only when the file's data set has a
							// config table; the partnumbers step below is checked on its own.
							if (tf.ItemDataSet.Tables["config"] != null)
							{
								partDuplicateConfigData pddConfig = null;
								if (PartInNeedUpdate.TryGetValue(firstPartHeader, out pddConfig))
								{
									string oldConfigData = pddConfig.getOldConfigData();
									string newConfigData = pddConfig.getNewConfigData();
									// Grid 999 receives the new template text itself; for example,
									// EYEBOLT580_DIN_BS_PN gets "{Eyebolt DIN
									// 358-<grid1>-<Grid61>}".
									ToolboxUpdateChangeRecordValue tuv1 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=999", "ValueList", newConfigData, true);
									tuf1801.AddUpdate(tuv1);
									string strName;
									// Grid 15 is added only for headers present in
									// partNeedExtraConfigGrid; this matches the <Grid15> token
									// that their new templates introduce.
									if (partNeedExtraConfigGrid.TryGetValue(firstPartHeader, out strName))
									{
										List<FieldValue> lValues = new List<FieldValue>();
										// The JB parts get a hidden Drill Diameter item whose
										// ValueList reads MainData and is related to the
										// Drill_size controller.
										if (tf.PartNumberID.Contains("JBTYPE_HL_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_H_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_L_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_S_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_P_AI_JB_PN"))
										{
											lValues.Add(new FieldValue("Grid_Item_Number", "15"));
											lValues.Add(new FieldValue("Grid_Item_Name", "Drill Diameter"));
											lValues.Add(new FieldValue("Grid_Item_Type", "Hidden"));
											lValues.Add(new FieldValue("Controller", "false"));
											lValues.Add(new FieldValue("Dimension", null));
											lValues.Add(new FieldValue("NoUnitConversion", "false"));
											lValues.Add(new FieldValue("AltDataSource", "MainData"));

											// H, P and S keep their drill diameter in HOLE_DIA,
											// and HL and L keep it in DRILL_DIA, which are the
											// same columns used by the MainData fixes above.
											if (tf.PartNumberID.Contains("JBTYPE_H_AI_JB_PN") ||
											    tf.PartNumberID.Contains("JBTYPE_P_AI_JB_PN") || tf.PartNumberID.Contains("JBTYPE_S_AI_JB_PN"))
												lValues.Add(new FieldValue("ValueList", "{[HOLE_DIA]}"));
											else
												lValues.Add(new FieldValue("ValueList", "{[DRILL_DIA]}"));

											lValues.Add(new FieldValue("RelationField", "[Drill_size=Controller@Drill_size]"));
											lValues.Add(new FieldValue("OnFeatures", null));
											lValues.Add(new FieldValue("OffFeatures", null));
											lValues.Add(new FieldValue("OrderBy", null));
											lValues.Add(new FieldValue("ParameterID", ""));
										}
										else
										{
											// The remaining listed parts get a hidden Threads Per
											// Inch item that reads TPU from AI_DATA_THRD where
											// full_size matches the Size controller.
											lValues.Add(new FieldValue("Grid_Item_Number", "15"));
											lValues.Add(new FieldValue("Grid_Item_Name", "Threads Per Inch"));
											lValues.Add(new FieldValue("Grid_Item_Type", "Hidden"));
											lValues.Add(new FieldValue("Controller", "false"));
											lValues.Add(new FieldValue("Dimension", null));
											lValues.Add(new FieldValue("NoUnitConversion", "false"));
											lValues.Add(new FieldValue("AltDataSource", "AI_DATA_THRD"));
											lValues.Add(new FieldValue("ValueList", "{[TPU]}"));
											lValues.Add(new FieldValue("RelationField", "[full_size=Controller@Size]"));
											lValues.Add(new FieldValue("OnFeatures", null));
											lValues.Add(new FieldValue("OffFeatures", null));
											lValues.Add(new FieldValue("OrderBy", null));
											lValues.Add(new FieldValue("ParameterID", ""));
										}
										// The record is added under the filter
										// Grid_Item_Number=15.
										ToolboxUpdateAddRecord tuAdd15ToConfig = new ToolboxUpdateAddRecord(tf.Filename, "config", "Grid_Item_Number=15", lValues, true);
										tuf1801.AddUpdate(tuAdd15ToConfig);
									}

								}
							}
							// Runs independently of the config step, so partnumbers rows are still
							// added when a file lacks a config table.
							configDT = tf.ItemDataSet.Tables["partnumbers"];
							if (configDT != null)
							{
								partDuplicateConfigData pddConfig = null;
								if (PartInNeedUpdate.TryGetValue(firstPartHeader, out pddConfig))
								{
									string oldConfigData = pddConfig.getOldConfigData();
									string newConfigData = pddConfig.getNewConfigData();
									// Each existing part-number row is checked against the old
									// template; matching rows get a new row queued with a rebuilt
									// name, and the other rows get nothing queued.
									foreach (DataRow partNoRow in configDT.Rows)
									{
										string pnPartNo = partNoRow["part_number"].ToString();
										string pnGrid = partNoRow["grid_values"].ToString();
										string configName = partNoRow["cfg_name"].ToString();
										string pnDescription = partNoRow["part_description"].ToString();
										// Parses this row's grid_values text so the templates can
										// be filled with its item values, and later rewritten with
										// item 999 and possibly item 15 added.
										GridValues g1 = new GridValues(pnGrid);
										// Rebuilds the name that the old template would give this
										// row. A cfg_name equal to it, or starting with it, is
										// taken to be generated by that template.
										string configNameForGrids = createConfigString(tf, oldConfigData, g1);

										// The exact match is tested first; a name that only starts
										// with the rebuilt string falls to the next branch and
										// keeps its extra tail.
										if (configName.Equals(configNameForGrids))
										{
											// The new template is passed in the third position.
											// Filling it may also store a derived value under item
											// "15" in g1, so the grid_values written just below
											// include that item.
											string newConfigNameForGrids = createNewConfigString(tf, configName, newConfigData, g1);
											// Item 999 holds the row's new configuration name,
											// which is written both into grid_values and into
											// cfg_name.
											g1.SetItemValue("999", newConfigNameForGrids);
											List<FieldValue> lFields = new List<FieldValue>();
											lFields.Add(new FieldValue("part_number", pnPartNo));
											lFields.Add(new FieldValue("grid_values", g1.GridValuesString));
											lFields.Add(new FieldValue("cfg_name", newConfigNameForGrids));
											lFields.Add(new FieldValue("part_description", pnDescription));
											// Single quotes are doubled so the name can sit inside
											// the quoted filter; for example, O'Ring becomes
											// 'O''Ring'.
											string where = "cfg_name='" + newConfigNameForGrids.Replace("'", "''") + "'";
											ToolboxUpdateAddRecord tuAddPartNoGridValueGrid999 = new ToolboxUpdateAddRecord(tf.Filename, "partnumbers", where, lFields, true);
											tuf1801.AddUpdate(tuAddPartNoGridValueGrid999);
										}
										else if (configName.StartsWith(configNameForGrids))
										{
											// get the rest of the cfg_name
											int endIndex = configNameForGrids.Length;
											// Keeps whatever the row had after the templated part;
											// for example, cfg_name "Eyebolt DIN 358-M12-A" with
											// rebuilt "Eyebolt DIN 358-M12" gives the tail "-A",
											// and the new name becomes "Eyebolt DIN 358-M12-X-A"
											// when grid 61 is "X".
											string restOfCfgName = configName.Substring(endIndex);
											string newConfigNameForGrids = createNewConfigString(tf, configName, newConfigData, g1);
											// The tail is appended after the template is filled,
											// so it always ends the new name.
											newConfigNameForGrids = newConfigNameForGrids + restOfCfgName;
											g1.SetItemValue("999", newConfigNameForGrids);
											List<FieldValue> lFields = new List<FieldValue>();
											lFields.Add(new FieldValue("part_number", pnPartNo));
											lFields.Add(new FieldValue("grid_values", g1.GridValuesString));
											lFields.Add(new FieldValue("cfg_name", newConfigNameForGrids));
											lFields.Add(new FieldValue("part_description", pnDescription));
											string where = "cfg_name='" + newConfigNameForGrids.Replace("'", "''") + "'";
											ToolboxUpdateAddRecord tuAddPartNoGridValueGrid999 = new ToolboxUpdateAddRecord(tf.Filename, "partnumbers", where, lFields, true);
											tuf1801.AddUpdate(tuAddPartNoGridValueGrid999);
										}

									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Expands an old template against one row's grid values. For example, "{Eyebolt DIN
		/// 358-&lt;grid1&gt;}" with item 1 = "M12" gives "Eyebolt DIN 358-M12". The result is
		/// compared only with the row's existing cfg_name, and g1 is only read here, never changed.
		/// </summary>
		string createConfigString(ToolboxFile tf, string oldConfig, GridValues g1)
		{
			string sNewValue = "";
			string sCurrValue = "";
			string sInput = oldConfig;
			// Single pass: sCurrValue collects characters since the last delimiter, and sNewValue
			// is the output built so far.
			for (int i = 0; i < sInput.Length; ++i)
			{
				char cChar = sInput[i];
				switch (cChar)
				{
					// Braces are not copied, so the result never contains "{" or "}".
					case '{':
						break;
					// Text gathered before a token is literal and goes to the output, such as "-"
					// between two tokens.
					case '<':
						sNewValue = sNewValue + sCurrValue;
						sCurrValue = "";
						break;
					// Only tokens starting with "grid" in any case produce output. Any other text
					// inside angle brackets is dropped.
					case '>':
						string sTemp = sCurrValue;
						if (sTemp.ToLower().StartsWith("grid"))
						{
							// handle grid
							sTemp = sTemp.ToLower();
							// TrimStart removes every leading character from the set g, r, i, d,
							// so "grid30" becomes "30". Digits are not in the set, so the number
							// itself is kept.
							sTemp = sTemp.TrimStart(new char[] { 'g', 'r', 'i', 'd' });
							// The stripped number is looked up as a string key, so "30" matches
							// item "30" in the row's grid values.
							if (g1.Value.ContainsKey(sTemp))
							{
								// the value exists in the grid
								string sGridValue = g1.ItemValue(sTemp);
								sNewValue = sNewValue + sGridValue;
							}
							else
							{
								// For a missing item in these thumb and wing screw parts, a pitch
								// number is appended instead, picked by matching a thread prefix
								// such as "#6-32".
								if (tf.PartNumberID.Contains("ARCONE_AI_BS_PN") || tf.PartNumberID.Contains("ARCUP_AI_BS_PN") ||
								    tf.PartNumberID.Contains("ARDOG_AI_BS_PN") || tf.PartNumberID.Contains("ARFLAT_AI_BS_PN") ||
								    tf.PartNumberID.Contains("AROVAL_AI_BS_PN") || tf.PartNumberID.Contains("ARPLAIN_AI_BS_PN") ||
								    tf.PartNumberID.Contains("C1WCONE_AI_BS_PN") || tf.PartNumberID.Contains("C1WCUP_AI_BS_PN") ||
								    tf.PartNumberID.Contains("C1WDOG_AI_BS_PN") || tf.PartNumberID.Contains("C1WFLAT_AI_BS_PN") ||
								    tf.PartNumberID.Contains("C1WOVAL_AI_BS_PN") || tf.PartNumberID.Contains("C2WCONE_AI_BS_PN") ||
								    tf.PartNumberID.Contains("C2WCUP_AI_BS_PN") || tf.PartNumberID.Contains("C2WDOG_AI_BS_PN") || 
								    tf.PartNumberID.Contains("C2WFLAT_AI_BS_PN"))
								{
									// handle exception, not provided in grid value, Type, THREAD PITCHES, DRIVE SIZES, HEAT TREATMENT
									string oldGridValue = g1.ItemValue("1");
									// Starts empty, so if no prefix matches, the missing token
									// adds nothing.
									string newGridValue = "";
									if (oldGridValue.StartsWith("#6-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#8-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#10-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("#10-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#12-24"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("1/4-20"))
									{
										newGridValue = "20";
									}
									else if (sNewValue.StartsWith("5/16-18"))
									{
										newGridValue = "18";
									}
									else if (sNewValue.StartsWith("3/8-16"))
									{
										newGridValue = "16";
									}
									// The derived value only goes into the string; this method
									// does not store it in g1.
									sNewValue = sNewValue + newGridValue;
								}
								else if (tf.PartNumberID.Contains("AWCONE_AI_BS_PN") || tf.PartNumberID.Contains("AWCUP_AI_BS_PN") ||
								         tf.PartNumberID.Contains("AWDOG_AI_BS_PN") || tf.PartNumberID.Contains("AWFLAT_AI_BS_PN") || 
								         tf.PartNumberID.Contains("AWOVAL_AI_BS_PN"))
								{
									// handle exception, not provided in grid value, Type, THREAD PITCHES, DRIVE SIZES, HEAT TREATMENT
									string oldGridValue = g1.ItemValue("1");
									// Same fallback idea for the wing screw parts, with a longer
									// table that runs up to 5/8-11.
									string newGridValue = "";
									if (oldGridValue.StartsWith("#4-40"))
									{
										newGridValue = "40";
									}
									if (oldGridValue.StartsWith("#6-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#8-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#10-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("#10-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#12-24"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("1/4-20"))
									{
										newGridValue = "20";
									}
									else if (sNewValue.StartsWith("5/16-18"))
									{
										newGridValue = "18";
									}
									else if (sNewValue.StartsWith("3/8-16"))
									{
										newGridValue = "16";
									}
									else if (sNewValue.StartsWith("7/16-14"))
									{
										newGridValue = "14";
									}
									else if (sNewValue.StartsWith("1/2-13"))
									{
										newGridValue = "13";
									}
									else if (sNewValue.StartsWith("5/8-11"))
									{
										newGridValue = "11";
									}
									sNewValue = sNewValue + newGridValue;
								}
							}
						}
						// Clearing after every closing bracket means that text after a token
						// begins a fresh literal run.
						sCurrValue = "";
						break;
					// Literal text after the last token is emitted only here, so trailing text
					// with no closing brace is not added.
					case '}':
						sNewValue = sNewValue + sCurrValue;
						sCurrValue = "";
						break;
					// Everything that is not a delimiter, including spaces and commas, goes into
					// the current run.
					default:
						sCurrValue += cChar;
						break;
				}
			}
			return sNewValue;
		}

		/// <summary>
		/// Uses the same parser as createConfigString but fills the new template that the caller
		/// passes as the third argument. When a token has no grid value, the value derived for it
		/// is also stored into g1 under "15", which changes the grid_values the caller writes. The
		/// name parameter is not read.
		/// </summary>
		string createNewConfigString(ToolboxFile tf, string confifName, string oldConfig, GridValues g1)
		{
			string sNewValue = "";
			string sCurrValue = "";
			string sInput = oldConfig;
			for (int i = 0; i < sInput.Length; ++i)
			{
				char cChar = sInput[i];
				switch (cChar)
				{
					case '{':
						break;
					case '<':
						sNewValue = sNewValue + sCurrValue;
						sCurrValue = "";
						break;
					case '>':
						string sTemp = sCurrValue;
						if (sTemp.ToLower().StartsWith("grid"))
						{
							// handle grid
							sTemp = sTemp.ToLower();
							// Strips the leading letters in the same way as above, so "<Grid15>"
							// looks up key "15".
							sTemp = sTemp.TrimStart(new char[] { 'g', 'r', 'i', 'd' });
							if (g1.Value.ContainsKey(sTemp))
							{
								// the value exists in the grid
								string sGridValue = g1.ItemValue(sTemp);
								sNewValue = sNewValue + sGridValue;
							}
							else
							{
								if (tf.PartNumberID.Contains("ARCONE_AI_BS_PN") || tf.PartNumberID.Contains("ARCUP_AI_BS_PN") ||
								    tf.PartNumberID.Contains("ARDOG_AI_BS_PN") || tf.PartNumberID.Contains("ARFLAT_AI_BS_PN") || 
								    tf.PartNumberID.Contains("AROVAL_AI_BS_PN") || tf.PartNumberID.Contains("ARPLAIN_AI_BS_PN") || 
								    tf.PartNumberID.Contains("C1WCONE_AI_BS_PN") || tf.PartNumberID.Contains("C1WCUP_AI_BS_PN") ||
								    tf.PartNumberID.Contains("C1WDOG_AI_BS_PN") || tf.PartNumberID.Contains("C1WFLAT_AI_BS_PN") || 
								    tf.PartNumberID.Contains("C1WOVAL_AI_BS_PN") || tf.PartNumberID.Contains("C2WCONE_AI_BS_PN") || 
								    tf.PartNumberID.Contains("C2WCUP_AI_BS_PN") || tf.PartNumberID.Contains("C2WDOG_AI_BS_PN") || 
								    tf.PartNumberID.Contains("C2WFLAT_AI_BS_PN") || tf.PartNumberID.Contains("C2WOVAL_AI_BS_PN"))
								{
									// handle exception, not provided in grid value, Type, THREAD PITCHES, DRIVE SIZES, HEAT TREATMENT
									string oldGridValue = g1.ItemValue("1");
									// As in the builder above, an unmatched prefix leaves this
									// empty and adds nothing to the name.
									string newGridValue = "";
									if (oldGridValue.StartsWith("#6-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#8-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#10-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("#10-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#12-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("1/4-20"))
									{
										newGridValue = "20";
									}
									else if (sNewValue.StartsWith("5/16-18"))
									{
										newGridValue = "18";
									}
									else if (sNewValue.StartsWith("3/8-16"))
									{
										newGridValue = "16";
									}
									sNewValue = sNewValue + newGridValue;
									// Stores the derived pitch under item 15 so the rebuilt
									// grid_values carry the value that the new <Grid15> token
									// needs.
									g1.Value.Add("15", newGridValue);
								}

								else if (tf.PartNumberID.Contains("AWCONE_AI_BS_PN") || tf.PartNumberID.Contains("AWCUP_AI_BS_PN") ||
								         tf.PartNumberID.Contains("AWDOG_AI_BS_PN") || tf.PartNumberID.Contains("AWFLAT_AI_BS_PN") || tf.PartNumberID.Contains("AWOVAL_AI_BS_PN"))
								{
									// handle exception, not provided in grid value, Type, THREAD PITCHES, DRIVE SIZES, HEAT TREATMENT
									string oldGridValue = g1.ItemValue("1");
									string newGridValue = "";
									if (oldGridValue.StartsWith("#4-40"))
									{
										newGridValue = "40";
									}
									if (oldGridValue.StartsWith("#6-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#8-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#10-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("#10-32"))
									{
										newGridValue = "32";
									}
									else if (sNewValue.StartsWith("#12-24"))
									{
										newGridValue = "24";
									}
									else if (sNewValue.StartsWith("1/4-20"))
									{
										newGridValue = "20";
									}
									else if (sNewValue.StartsWith("5/16-18"))
									{
										newGridValue = "18";
									}
									else if (sNewValue.StartsWith("3/8-16"))
									{
										newGridValue = "16";
									}
									else if (sNewValue.StartsWith("7/16-14"))
									{
										newGridValue = "14";
									}
									else if (sNewValue.StartsWith("1/2-13"))
									{
										newGridValue = "13";
									}
									else if (sNewValue.StartsWith("5/8-11"))
									{
										newGridValue = "11";
									}
									sNewValue = sNewValue + newGridValue;
									// Same store as above, for the wing screw parts.
									g1.Value.Add("15", newGridValue);
								}
								else if (tf.PartNumberID.Contains("JBTYPE_HL_AI_JB_PN") ||
								         tf.PartNumberID.Contains("JBTYPE_H_AI_JB_PN") ||
								         tf.PartNumberID.Contains("JBTYPE_L_AI_JB_PN") ||
								         tf.PartNumberID.Contains("JBTYPE_S_AI_JB_PN") ||
								         tf.PartNumberID.Contains("JBTYPE_P_AI_JB_PN"))
								{
									// The JB parts have no lookup table; their item 15 value is
									// taken from the text of grid item 1.
									string oldGridValue = g1.ItemValue("1");
									// A "(#" bracket is searched for first, then any "(", and the
									// text before the bracket is used.
									int bracketStartIndex = oldGridValue.IndexOf("(#");
									if (bracketStartIndex < 0)
									{
										bracketStartIndex = oldGridValue.IndexOf("(");
									}
									// A bracket at position 0, or none at all, uses the whole
									// trimmed value instead; for example, "0.2500 (1/4)" gives
									// "0.2500", while "(1/4)" stays "(1/4)".
									if (bracketStartIndex > 0)
									{
										string newGridValue = oldGridValue.Substring(0, bracketStartIndex).Trim();
										sNewValue = sNewValue + newGridValue;
										g1.Value.Add("15", newGridValue);
									}
									else
									{
										string newGridValue = oldGridValue.Trim();
										sNewValue = sNewValue + newGridValue;
										g1.Value.Add("15", newGridValue);
									}
								}
							}
						}
						// Clears the token whether or not it produced output.
						sCurrValue = "";
						break;
					case '}':
						sNewValue = sNewValue + sCurrValue;
						sCurrValue = "";
						break;
					default:
						sCurrValue += cChar;
						break;
				}
			}
			// Returns the new name only; the caller appends any kept tail and stores the name as
			// item 999.
			return sNewValue;
		}

		/// <summary>
		/// Recursive walk of the toolbox tree. Directories are descended into, files are processed
		/// in child order, and any other child type is ignored.
		/// </summary>
		void iProcessToolboxFiles(ToolboxItemBase tib, ToolboxUpdateFile tuf1801, ToolboxUpdateManager updateManager)
		{
			// A node with null Children is treated as a leaf and ends this branch.
			if (tib.Children != null)
			{
				foreach (ToolboxItemBase inTIB in tib.Children)
				{
					if (inTIB is ToolboxDirectory)
					{
							iProcessToolboxFiles(inTIB, tuf1801, updateManager);
					}
					else if (inTIB is ToolboxFile)
					{
						// The same update file and manager are passed down to every level, so all
						// edits collect in the one tuf1801.
						iProcessToolboxFile((inTIB as ToolboxFile), tuf1801, updateManager);
					}
				}
			}
		}
		
		/// <summary>
		/// Creates the dictionary anew on each call and loads one entry per part header: the
		/// header, its old config-name template and its new one. Keys must stay unique, because
		/// Dictionary.Add throws on a duplicate and that exception would escape ProcessUpdate.
		/// </summary>
		protected void initializepartStandardData()
		{
			// Keys are matched exactly against the header derived in iProcessToolboxFile,
			// including case.
			PartInNeedUpdate = new Dictionary<string, partDuplicateConfigData>();
			// Most new templates insert one extra token into the old one, here <Grid35> after
			// <grid120>; the old template is still needed to recognise existing cfg_name values.
			PartInNeedUpdate.Add("FCKTT_AI_BS_PN", new partDuplicateConfigData("FCKTT_AI_BS_PN", "{FLATCKTT <Grid30>-<grid120>-<grid100>-<grid110>-<grid125>-<grid800>}", "{FLATCKTT <Grid30>-<grid120>-<Grid35>-<grid100>-<grid110>-<grid125>-<grid800>}"));
			PartInNeedUpdate.Add("OVALCKTT_AI_BS_PN", new partDuplicateConfigData("OVALCKTT_AI_BS_PN", "{OVALCKTT <Grid30>-<grid120>-<grid100>-<grid110>-<grid125>-<grid800>}", "{OVALCKTT <Grid30>-<grid120>-<Grid35>-<grid100>-<grid110>-<grid125>-<grid800>}"));
			PartInNeedUpdate.Add("ARCONE_AI_BS_PN", new partDuplicateConfigData("ARCONE_AI_BS_PN", "{<Grid55>x<Grid10>, Thumb Screw, Type A, Cone Point-<Grid40>}", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Cone Point-<Grid40>}"));
			PartInNeedUpdate.Add("ARCUP_AI_BS_PN", new partDuplicateConfigData("ARCUP_AI_BS_PN", "{<Grid55>-x<Grid10>, Thumb Screw, Type A, Cup Point-<Grid40>", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Cup Point-<Grid40>}"));
			PartInNeedUpdate.Add("ARDOG_AI_BS_PN", new partDuplicateConfigData("ARDOG_AI_BS_PN", "{<Grid55>x<Grid10>, Thumb Screw, Type A, Dog Point-<Grid40>", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Dog Point-<Grid40>}"));
			PartInNeedUpdate.Add("ARFLAT_AI_BS_PN", new partDuplicateConfigData("ARFLAT_AI_BS_PN", "{<Grid55>x<Grid10>, Thumb Screw, Type A, Flat Point-<Grid40>", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Flat Point-<Grid40>}"));
			PartInNeedUpdate.Add("AROVAL_AI_BS_PN", new partDuplicateConfigData("AROVAL_AI_BS_PN", "{<Grid55>x<Grid10>, Thumb Screw, Type A, Oval Point-<Grid40>", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Oval Point-<Grid40>}"));
			PartInNeedUpdate.Add("ARPLAIN_AI_BS_PN", new partDuplicateConfigData("ARPLAIN_AI_BS_PN", "{<Grid55>x<Grid10>, Thumb Screw, Type A, Plain Point-<Grid40>", "{<Grid55>-<Grid15>x<Grid10>, Thumb Screw, Type A, Plain Point-<Grid40>}"));
			PartInNeedUpdate.Add("AWCONE_AI_BS_PN", new partDuplicateConfigData("AWCONE_AI_BS_PN", "{<Grid5>-<Grid10>x<Grid20>,Wing Screws,Type A,Cone Point-<Grid110>}", "{<Grid5>-<Grid10>-<Grid15>x<Grid20>,Wing Screws,Type A,Cone Point-<Grid110>}"));
			PartInNeedUpdate.Add("AWCUP_AI_BS_PN", new partDuplicateConfigData("AWCUP_AI_BS_PN", "{<Grid5>-<Grid10>x<Grid20>,Wing Screws,Type A,Cup Point-<Grid110>}", "{<Grid5>-<Grid10>-<Grid15>x<Grid20>,Wing Screws,Type A,Cup Point-<Grid110>}"));
			PartInNeedUpdate.Add("AWDOG_AI_BS_PN", new partDuplicateConfigData("AWDOG_AI_BS_PN", "{<Grid5>-<Grid10>x<Grid20>,Wing Screws,Type A,Dog Point-<Grid110>}", "{<Grid5>-<Grid10>-<Grid15>x<Grid20>,Wing Screws,Type A,Dog Point-<Grid110>}"));
			PartInNeedUpdate.Add("AWFLAT_AI_BS_PN", new partDuplicateConfigData("AWFLAT_AI_BS_PN", "{<Grid5>-<Grid10>x<Grid20>,Wing Screws,Type A,Flat Point-<Grid110>}", "{<Grid5>-<Grid10>-<Grid15>x<Grid20>,Wing Screws,Type A,Flat Point-<Grid110>}"));
			PartInNeedUpdate.Add("AWOVAL_AI_BS_PN", new partDuplicateConfigData("AWOVAL_AI_BS_PN", "{<Grid5>-<Grid10>x<Grid20>,Wing Screws,Type A,Oval Point-<Grid110>}", "{<Grid5>-<Grid10>-<Grid15>x<Grid20>,Wing Screws,Type A,Oval Point-<Grid110>}"));
			PartInNeedUpdate.Add("C1WCONE_AI_BS_PN", new partDuplicateConfigData("C1WCONE_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 1,Cone Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 1,Cone Point-<Grid110>}"));
			PartInNeedUpdate.Add("C1WCUP_AI_BS_PN", new partDuplicateConfigData("C1WCUP_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 1,Cup Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 1,Cup Point-<Grid110>}"));
			PartInNeedUpdate.Add("C1WDOG_AI_BS_PN", new partDuplicateConfigData("C1WDOG_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 1,Dog Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 1,Dog Point-<Grid110>}"));
			PartInNeedUpdate.Add("C1WFLAT_AI_BS_PN", new partDuplicateConfigData("C1WFLAT_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 1,Flat Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 1,Flat Point-<Grid110>}"));
			PartInNeedUpdate.Add("C1WOVAL_AI_BS_PN", new partDuplicateConfigData("C1WOVAL_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 1,Oval Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 1,Oval Point-<Grid110>}"));
			PartInNeedUpdate.Add("C2WCONE_AI_BS_PN", new partDuplicateConfigData("C2WCONE_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 2,Cone Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 2,Cone Point-<Grid110>}"));
			PartInNeedUpdate.Add("C2WCUP_AI_BS_PN", new partDuplicateConfigData("C2WCUP_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 2,Cup Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 2,Cup Point-<Grid110>}"));
			PartInNeedUpdate.Add("C2WDOG_AI_BS_PN", new partDuplicateConfigData("C2WDOG_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 2,Dog Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 2,Dog Point-<Grid110>}"));
			PartInNeedUpdate.Add("C2WFLAT_AI_BS_PN", new partDuplicateConfigData("C2WFLAT_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 2,Flat Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 2,Flat Point-<Grid110>}"));
			PartInNeedUpdate.Add("C2WOVAL_AI_BS_PN", new partDuplicateConfigData("C2WOVAL_AI_BS_PN", "{<Grid10>x<Grid70>,Wing Screw,Type C,Style 2,Oval Point-<Grid110>}", "{<Grid10>-<Grid15>x<Grid70>,Wing Screw,Type C,Style 2,Oval Point-<Grid110>}"));
			// For the JB parts the leading token is replaced rather than inserted; the new name
			// starts with the grid 15 value derived from grid item 1, followed by grid 10.
			PartInNeedUpdate.Add("JBTYPE_HL_AI_JB_PN", new partDuplicateConfigData("JBTYPE_HL_AI_JB_PN", "{<Grid50>-<Grid30><Grid90>}", "{<Grid15>x<Grid10>-<Grid30><Grid90>}"));
			PartInNeedUpdate.Add("JBTYPE_H_AI_JB_PN", new partDuplicateConfigData("JBTYPE_H_AI_JB_PN", "{<Grid70>-<Grid30><Grid90>}", "{<Grid15>x<Grid10>-<Grid30><Grid90>}"));
			PartInNeedUpdate.Add("JBTYPE_L_AI_JB_PN", new partDuplicateConfigData("JBTYPE_L_AI_JB_PN", "{<Grid50>-<Grid30><Grid70>}", "{<Grid15>x<Grid10>-<Grid30><Grid70>}"));
			PartInNeedUpdate.Add("JBTYPE_P_AI_JB_PN", new partDuplicateConfigData("JBTYPE_P_AI_JB_PN", "{<Grid50>-<Grid30><Grid70>}", "{<Grid15>x<Grid10>-<Grid30><Grid70>}"));
			PartInNeedUpdate.Add("JBTYPE_S_AI_JB_PN", new partDuplicateConfigData("JBTYPE_S_AI_JB_PN", "{<Grid60>-<Grid20>}", "{<Grid15>x<Grid10>-<Grid20>}"));
			// Some new templates also move tokens; here <Grid125> moves from after <grid110> to
			// right after <Grid30>, so the new names differ in order as well as in content.
			PartInNeedUpdate.Add("FCKT_AM_BS_PN", new partDuplicateConfigData("FCKT_AM_BS_PN", "{FLATCKT <Grid30>-<grid100>-<grid110>-<grid125>-<grid800>}", "{FLATCKT <Grid30>x<Grid125>x<Grid126>-<grid100>-<grid110>-<grid800>}"));
			PartInNeedUpdate.Add("HEXFTS_AM_BS_PN", new partDuplicateConfigData("HEXFTS_AM_BS_PN", "{HEXTS <Grid30>-<grid100>-<grid110>-<grid125>-<grid800>}", "{HEXFHTS <Grid30>x<Grid125>x<Grid135>-<grid100>-<grid110>-<grid800>}"));
			PartInNeedUpdate.Add("HEXWHTS_AM_BS_PN", new partDuplicateConfigData("HEXWHTS_AM_BS_PN", "{HEXTS <Grid30>-<grid100>-<grid110>-<grid125>-<grid800>}", "{HEXTS <Grid30>x<Grid125>X<Grid135>-<grid100>-<grid110>-<grid800>}"));
			PartInNeedUpdate.Add("OVALCKT_AM_BS_PN", new partDuplicateConfigData("OVALCKT_AM_BS_PN", "{OVAL <Grid30>-<grid100>-<grid110>-<grid125>-<grid800>}", "{OVAL <Grid30>x<Grid125>x<Grid126>-<grid100>-<grid110>-<grid800>}"));
			PartInNeedUpdate.Add("PANHTS_AM_BS_PN", new partDuplicateConfigData("PANHTS_AM_BS_PN", "{PHT <Grid30>-<grid100>-<grid110>-<grid125>-<grid800>}", "{PHT <Grid30>x<Grid125>x<Grid135>-<grid100>-<grid110>-<grid800>}"));
			PartInNeedUpdate.Add("STUD2_AM_BS_PN", new partDuplicateConfigData("STUD2_AM_BS_PN", "{AM <grid900>-<grid728>}", "{AMCT <Grid51> <grid900>-<grid728>}"));
			PartInNeedUpdate.Add("HFBOLT7968_DIN_BS_PN", new partDuplicateConfigData("HFBOLT7968_DIN_BS_PN", "{DIN 7968 - <Grid1>x <Grid20>-<Grid130><Grid800>}", "{DIN 7968 - <Grid1>x<Grid15>-<Grid130>-<Grid800>}"));
			PartInNeedUpdate.Add("EYEBOLT580_DIN_BS_PN", new partDuplicateConfigData("EYEBOLT580_DIN_BS_PN", "{Eyebolt DIN 358-<grid1>}", "{Eyebolt DIN 358-<grid1>-<Grid61>}"));
			PartInNeedUpdate.Add("GB_BEARINGS_TYPE13", new partDuplicateConfigData("GB_BEARINGS_TYPE13", "{Rolling bearings <grid2> GB 5801-94}", "{Rolling bearings <grid2> <Grid20>x<Grid50>x<Grid30> GB 5801-94}"));
			PartInNeedUpdate.Add("GB_BEARINGS_TYPE15", new partDuplicateConfigData("GB_BEARINGS_TYPE15", "{Rolling bearings <grid2> GB 5859-94}", "{Rolling bearings <grid2> <Grid10>x<Grid20>x<Grid51> GB 5859-94}"));
			PartInNeedUpdate.Add("GB_BLOTS_ROUND_TYPE_03", new partDuplicateConfigData("GB_BLOTS_ROUND_TYPE_03", "{GB_FASTENER_BOLT_CHSNBSHB <grid900>-<grid728>}", "{GB_FASTENER_BOLT_CHSNBSHB <grid900>x<Grid41>-<grid728>}"));
			PartInNeedUpdate.Add("GB_NUT_TYPE13", new partDuplicateConfigData("GB_NUT_TYPE13", "{GB_HEXAGON_TYPE14 <Grid1>}", "{GB_HEXAGON_TYPE14 <Grid1>-<Grid728>}"));
			PartInNeedUpdate.Add("GB_NUT_TYPE35", new partDuplicateConfigData("GB_NUT_TYPE35", "{GB_SPECIAL_TYPE82 <Grid1>}", "{GB_SPECIAL_TYPE82 <Grid1>-<Grid728>}"));
			PartInNeedUpdate.Add("GB_SCREWS_TYPE76", new partDuplicateConfigData("GB_SCREWS_TYPE76", "{GB_CROSS_SCREWS_TYPE139 <grid900>-<grid728>}", "{GB_CROSS_SCREWS_TYPE139 <grid900>X<Grid115>-<grid728>}"));
			PartInNeedUpdate.Add("GB_SCREWS_TYPE77", new partDuplicateConfigData("GB_SCREWS_TYPE77", "{GB_CROSS_SCREWS_TYPE140 <grid900>-<grid728>}", "{GB_CROSS_SCREWS_TYPE140 <grid900>X<Grid115>-<grid728>}"));
			PartInNeedUpdate.Add("GB_SCREWS_TYPE75", new partDuplicateConfigData("GB_SCREWS_TYPE75", "{GB_CROSS_SCREWS_TYPE138 <grid900>-<grid728>}", "{GB_CROSS_SCREWS_TYPE138 <grid900>X<Grid115>-<grid728>}"));
			PartInNeedUpdate.Add("GB_SCREWS_TYPE65", new partDuplicateConfigData("GB_SCREWS_TYPE65", "{GB_CROSS_SCREWS_TYPE142 <grid900>-<grid728>}", "{GB_CROSS_SCREWS_TYPE142 <grid900>X<Grid115>-<grid728>}"));
			PartInNeedUpdate.Add("GB_SCREWS_TYPE64", new partDuplicateConfigData("GB_SCREWS_TYPE64", "{GB_CROSS_SCREWS_TYPE141 <grid900>-<grid728>}", "{GB_CROSS_SCREWS_TYPE141 <grid900>X<Grid115>-<grid728>}"));

			
			// Entries whose old template is not reproduced exactly by an existing cfg_name produce
			// no partnumbers rows for that row, although grid 999 is still replaced.
			PartInNeedUpdate.Add("KS_BEARINGS_TBALL_PN", new partDuplicateConfigData("KS_BEARINGS_TBALL_PN", "{IS 5932 TB - <Grid1>-<grid3>-<grid55>}", "{IS 5932 TB - <Grid1>-<grid3>-<Grid30>-<grid55>}"));
			PartInNeedUpdate.Add("HCSC14580_ISO_BS_PN", new partDuplicateConfigData("HCSC14580_ISO_BS_PN", "{ISO 14580 - <Grid1> x <Grid10>  -4.8-<Grid800>}", "{ISO 14580 - <Grid1> x <Grid10> x <Grid80> - 4.8-<Grid800>}"));
			PartInNeedUpdate.Add("HSPH14583_ISO_BS_PN", new partDuplicateConfigData("HSPH14583_ISO_BS_PN", "{ISO 14583 - <Grid1> x <Grid10> -4.8-<Grid800>}", "{ISO 14583 - <Grid1> x <Grid10> x <Grid50> - 4.8-<Grid800>}"));
			PartInNeedUpdate.Add("HSPHTS14585_ISO_BS_PN", new partDuplicateConfigData("HSPHTS14585_ISO_BS_PN", "{Tapping Screw ISO 14585 - <Grid1>x <Grid20>-C-<Grid800>}", "{Tapping Screw ISO 14585 - <Grid1> x <Grid10>-C-<Grid800>}"));
			PartInNeedUpdate.Add("JIS_KEY_PARALLEL", new partDuplicateConfigData("JIS_KEY_PARALLEL", "{JIS B 1301 <grid1>-<grid40>}", "{JIS B 1301 <grid1>x<Grid30>-<grid40>}"));
			PartInNeedUpdate.Add("KS_PT_GEAR_SPUR_PN", new partDuplicateConfigData("KS_PT_GEAR_SPUR_PN", "{KS B 1414 - <Grid1>M-<grid20>-<grid100><grid10>-<grid55>}", "{KS B 1414 - <Grid1>M-<grid20>-<grid100><grid10>-<Grid30>-<Grid32>-<Grid38>-<grid55>}"));
		}
		
		
		/// <summary>
		/// Creates anew the set of headers that get a config grid 15 record. Each key here should
		/// also be in PartInNeedUpdate, because this set is consulted only after a template entry
		/// has been found.
		/// </summary>
		protected void initializeNeedExtraConfigGrid()
		{
			partNeedExtraConfigGrid = new Dictionary<string, string>();
			
			// Values are all "<Grid15>", and the processing code reads only the keys.
			partNeedExtraConfigGrid.Add("ARCONE_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("ARCUP_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("ARDOG_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("ARFLAT_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("AROVAL_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("ARPLAIN_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("C1WCONE_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("C1WCUP_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("C1WDOG_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("C1WFLAT_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("C1WOVAL_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("C2WCONE_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("C2WCUP_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("C2WDOG_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("C2WFLAT_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("C2WOVAL_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("AWCONE_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("AWCUP_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("AWDOG_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("AWFLAT_AI_BS_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("AWOVAL_AI_BS_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("JBTYPE_HL_AI_JB_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("JBTYPE_H_AI_JB_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("JBTYPE_L_AI_JB_PN", "<Grid15>");
			partNeedExtraConfigGrid.Add("JBTYPE_S_AI_JB_PN","<Grid15>");
			partNeedExtraConfigGrid.Add("JBTYPE_P_AI_JB_PN","<Grid15>");
		}
		
		
	}
	
}
