/*
 * Checks how a fastener's rules read fields from their data tables. One test adds a hidden rule
 * whose table has no value list and expects the thread from the row for the current size. The
 * other fills the length table with a duplicate and expects MoveToNextValue to read fields from
 * the row it lands on.
 */
using Xunit;

namespace ContentBase.Tests
{
    public class RuleDefTests
    {
        [Fact]
        public void ARuleWithADataTableButNoValueListStillPicksItsRow()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                browser.Run("insert into [AI_SHCS_CFG] values (4, 'Thread', 'HIDDEN', 0, '', '', '', '', '', '[size=<Grid1>]', '_THR')",
                    "create table [AI_THR] ([enabled] boolean, [size] text, [thread] text)",
                    "insert into [AI_THR] values (1, 'M6', 'M6x1'), (1, 'M8', 'M8x1.25')");
                Fastener screw = browser.LoadScrew();
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                Assert.Equal("M6x1", screw.GetRuleDefFieldValue(4, "thread"));
            }
        }

        [Fact]
        public void TheNextValueReadsItsFieldsFromTheRowItCameFrom()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                // With the rows M6/16, M6/16, M6/20, one MoveToNextValue gives 20, so the repeated
                // 16 is not a separate value, and the field must come from the third row.
                browser.Run("delete from [AI_SHCS_LEN]",
                    "insert into [AI_SHCS_LEN] values (1, 'M6', '16'), (1, 'M6', '16'), (1, 'M6', '20')");
                Fastener screw = browser.LoadScrew();
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                RuleDef length = screw.Rules.FindById(2);
                Assert.True(length.MoveToNextValue());
                Assert.Equal("20", length.CurrentValue);
                Assert.Equal("20", screw.GetRuleDefFieldValue(2, "length"));
            }
        }
    }
}
