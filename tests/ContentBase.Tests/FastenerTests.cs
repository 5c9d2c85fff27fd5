using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace ContentBase.Tests
{
    public class FastenerTests
    {
        static string[] Values(RuleDef rule)
        {
            return rule.DisplayValues.Select(v => v.ToString()).ToArray();
        }

        [Fact]
        public void RulesSolveInOrderAndFollowTheChosenSize()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                Fastener screw = browser.LoadScrew();
                Assert.Equal("Socket Head Cap Screw", screw.Name);
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                RuleDef size = screw.Rules.FindById(1), length = screw.Rules.FindById(2), finish = screw.Rules.FindById(3);
                Assert.Equal(new[] { "M6", "M8" }, Values(size));
                Assert.Equal(new[] { "16", "20" }, Values(length));
                // the conditional display type hides the finish for M6
                Assert.Equal(RuleDisplayTypeEnum.Hidden, finish.DisplayType);
                Assert.Equal("M6 x 16", screw.GetRuleDefValue(999));

                size.SelectedValue = size.DisplayValues[1];
                length.CurrentValue = "16";
                Assert.True(screw.Solve(size), screw.ErrorMessage);
                // 16 is not offered for M8, so the length falls back to the first M8 length
                Assert.Equal(new[] { "20", "25" }, Values(length));
                Assert.Equal("M8 x 20", screw.GetRuleDefValue(999));
                Assert.Equal(RuleDisplayTypeEnum.StringCombo, finish.DisplayType);
                Assert.Equal(new[] { "Plain", "Zinc" }, Values(finish));
                Assert.Equal("20", screw.GetRuleDefFieldValue(2, "length"));
            }
        }

        [Fact]
        public void AllConfigurationsListsEveryCombinationAndKeepsTheSelection()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                Fastener screw = browser.LoadScrew();
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                RuleDef size = screw.Rules.FindById(1);
                size.SelectedValue = size.DisplayValues[1];
                Assert.True(screw.Solve(size));

                DataTable all = screw.AllConfigurations;
                List<string> names = all.Rows.Cast<DataRow>().Select(r => r["Configuration Name"] + "/" + r["Finish"]).ToList();
                Assert.Equal(new[] { "M6 x 16/Plain", "M6 x 20/Plain", "M8 x 20/Plain", "M8 x 20/Zinc", "M8 x 25/Plain", "M8 x 25/Zinc" }, names);
                Assert.Equal("textColumnConfigName", all.Columns["Configuration Name"].Caption);
                Assert.StartsWith("1=M6\u001e2=16\u001e", (string)all.Rows[0]["hidden_gridvalues"]);
                Assert.Same(all, screw.AllConfigurations);
                Assert.Equal("M8 x 20", screw.GetRuleDefValue(999));
            }
        }
    }
}
