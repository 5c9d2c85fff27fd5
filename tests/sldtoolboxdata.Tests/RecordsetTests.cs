/*
 * Builds an empty SQLite file, opens it with DbDatabase, and creates a table with two rows. It
 * checks three things. A query on a missing table makes Open return false. A second recordset
 * opened and disposed while the first is open does not stop the first from inserting. Update fills
 * in the new key. The finally closes the connection and deletes the file, ignoring IOException.
 */
using System;
using System.IO;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class RecordsetTests
    {
        [Fact]
        public void InsertGetsItsKeyWhileOtherRecordsetsCloseAndAFailedOpenIsReported()
        {
            string file = Path.Combine(Path.GetTempPath(), "tbrs" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sldedb");
            // A zero-byte file, which SQLite opens as an empty database.
            File.WriteAllBytes(file, new byte[0]);
            DbDatabase db = new DbDatabase(file, true);
            string error = "";
            try
            {
                Assert.True(db.Open(false, ref error), error);
                Assert.True(db.ExecuteSQL("create table [standards] ([key] integer primary key, [Name] text)", ref error), error);
                Assert.True(db.ExecuteSQL("insert into [standards] ([Name]) values ('ISO'), ('DIN')", ref error), error);
                using (DbRecordset missing = new DbRecordset(db))
                    Assert.False(missing.Open("select * from [no_such_table]", false));

                using (DbRecordset rs = new DbRecordset(db))
                {
                    Assert.True(rs.Open("select * from [standards]", false));
                    using (DbRecordset other = new DbRecordset(db))
                        Assert.True(other.Open("select * from [standards]", false));
                    rs.AddNew();
                    rs.SetFieldValue("Name", "GB");
                    Assert.True(rs.Update(), rs.ErrorMessage);
                    // The integer primary key goes on from rows 1 and 2 (ISO, DIN), so GB gets 3;
                    // field values come back as strings.
                    Assert.Equal("3", rs.GetFieldValue("key"));
                }
            }
            finally
            {
                // The connection is closed directly so the file is not held open when it is
                // deleted.
                db.DbSQLiteConn.Close();
                try { File.Delete(file); } catch (IOException) { }
            }
        }
    }
}
