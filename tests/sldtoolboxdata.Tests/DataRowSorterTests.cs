/*
 * Sorts two rows with the key "finish,length": "Plain" comes before "Zinc" because finish differs,
 * even though Plain's length 20 is larger than Zinc's 10.
 */
using System;
using System.Data;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class DataRowSorterTests
    {
        [Fact]
        public void TheFirstFieldDecidesWhenItsTextDiffers()
        {
            DataTable table = new DataTable();
            table.Columns.Add("finish");
            table.Columns.Add("length");
            DataRow zinc = table.Rows.Add("Zinc", "10"), plain = table.Rows.Add("Plain", "20");
            DataRow[] rows = { zinc, plain };
            Array.Sort(rows, new DataRowSorter("finish,length"));
            Assert.Equal(new[] { plain, zinc }, rows);
        }
    }
}
