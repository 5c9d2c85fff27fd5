using System;
using System.IO;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class DbDatabaseTests
    {
        [Fact]
        public void SQLiteBrowserDatabaseRunsStatementsAndFindsTables()
        {
            string file = Path.Combine(Path.GetTempPath(), "swbrowser" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sldedb");
            string error = string.Empty;
            Assert.False(new DbDatabase(file, true).Open(true, ref error));
            File.WriteAllBytes(file, new byte[0]);
            try
            {
                DbDatabase db = new DbDatabase(file, true);
                Assert.True(db.Open(true, ref error), error);
                Assert.True(db.IsSQLite);
                Assert.True(db.ExecuteSQL("create table [SW_ToolboxSettings] ([key] integer, [value] text)", ref error), error);
                Assert.False(db.ExecuteSQL("insert into [missing] values (1)", ref error));
                Assert.Contains("missing", error);
                Assert.True(db.TableExists("sw_toolboxsettings"));
                Assert.False(db.TableExists("standards"));
                db.DbSQLiteConn.Close();
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
