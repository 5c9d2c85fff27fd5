/*
 * Checks that solving every configuration of the bolt part stops and yields the expected grid
 * value strings in order after the grid item 999 row is removed. The callback collects each
 * solve's grid values and throws if the enumeration runs long.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class ToolboxSolverTests : IDisposable
    {
        readonly TestLibrary _lib = new TestLibrary();

        public void Dispose()
        {
            _lib.Dispose();
        }

        [Fact]
        public void SolveAllConfigsEndsWhenTheLastRuleHasSeveralValues()
        {
            ToolboxFile bolt = (ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN");
            DataTable config = bolt.ItemDataSet.Tables["config"];
            // Delete only marks the row as deleted, and the solver is reset afterwards so that the
            // next solve works from the edited table.
            config.Rows.Cast<DataRow>().Single(r => (int)r["Grid_Item_Number"] == 999).Delete();
            bolt.ResetSolver();

            List<string> values = new List<string>();
            Assert.Equal(ErrorEnums.eOk, bolt.Solver.SolveAllConfigs(null, solve =>
            {
                // This guards against an endless solve: the twelfth callback throws once eleven
                // values are held, while the expected list has five.
                if (values.Count > 10) throw new InvalidOperationException("endless");
                values.Add(solve.GridValues);
            }));
            Assert.Equal(new[] { "1=M6^2=16", "1=M6^2=20", "1=M8^2=20", "1=M8^2=25", "1=M8^2=30" }, values);
        }
    }
}
