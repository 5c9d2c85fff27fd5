/*
 * Loads the socket head cap screw from a fresh BrowserDatabase and checks how its rules solve. The
 * tests cover the initial values after InitializeRules, and how choosing a size through
 * SelectedValue and Solve updates the lengths, finish and configuration name. They also check how
 * text-shown rules follow or keep their values, and the table of all configurations. Each test
 * holds its own database in a using block, so the file is removed when the test ends.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace ContentBase.Tests
{
    public class FastenerTests
    {
        /// <summary>
        /// Turns display values into strings so they compare against plain arrays.
        /// </summary>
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
                // Disabled rows are left out: M5 is not offered, and with M6 first the lengths are
                // M6's 16 and 20.
                Assert.Equal(new[] { "M6", "M8" }, Values(size));
                Assert.Equal(new[] { "16", "20" }, Values(length));
                // the conditional display type hides the finish for M6
                Assert.Equal(RuleDisplayTypeEnum.Hidden, finish.DisplayType);
                // The template "<Grid1> x <Grid2>" takes the first size and the first length,
                // giving M6 x 16.
                Assert.Equal("M6 x 16", screw.GetRuleDefValue(999));

                // Choosing the second size (M8) and solving from the size rule recomputes the
                // rules that depend on it.
                size.SelectedValue = size.DisplayValues[1];
                length.CurrentValue = "16";
                Assert.True(screw.Solve(size), screw.ErrorMessage);
                // 16 is not offered for M8, so the length falls back to the first M8 length
                Assert.Equal(new[] { "20", "25" }, Values(length));
                Assert.Equal("M8 x 20", screw.GetRuleDefValue(999));
                Assert.Equal(RuleDisplayTypeEnum.StringCombo, finish.DisplayType);
                Assert.Equal(new[] { "Plain", "Zinc" }, Values(finish));
                // A field is looked up by the rule's column name: rule 2's length column now holds
                // 20.
                Assert.Equal("20", screw.GetRuleDefFieldValue(2, "length"));
            }
        }

        [Fact]
        public void RulesShownAsTextFollowTheComboAndKeepWhatWasTyped()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                // The toolbox component page shows disabled rules as text and edit rules as a text box.
                browser.Run("insert into [AI_SHCS_CFG] values (4, 'Thread', 'DISABLED_GREYED', 0, '', '', '', '', '{[thread]}', '[size=<Grid1>]', '_THR')",
                    "insert into [AI_SHCS_CFG] values (5, 'Note', 'EDIT', 0, '', '', '', '', '{<Grid1> screw}', '', '')",
                    "create table [AI_THR] ([enabled] boolean, [size] text, [thread] text)",
                    "insert into [AI_THR] values (1, 'M6', 'M6x1'), (1, 'M8', 'M8x1.25')");
                Fastener screw = browser.LoadScrew();
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                RuleDef size = screw.Rules.FindById(1), thread = screw.Rules.FindById(4), note = screw.Rules.FindById(5);
                // Every rule with a display, including the disabled and edit rules, has UI; the
                // hidden rule 999 does not.
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, screw.Rules.Cast<RuleDef>().Where(r => r.HasUI).Select(r => r.RuleId));
                Assert.Equal(RuleDisplayTypeEnum.Disabled, thread.DisplayType);
                // The disabled thread follows the size through its relation, and the edit note
                // starts from its template.
                Assert.Equal("M6x1", thread.CurrentValue);
                Assert.Equal("M6 screw", note.CurrentValue);

                note.CurrentValue = "for the bracket";
                size.SelectedValue = size.DisplayValues[1];
                Assert.True(screw.Solve(size), screw.ErrorMessage);
                // On solve the related thread is recalculated, while the note keeps the text that
                // was typed into it.
                Assert.Equal("M8x1.25", thread.CurrentValue);
                Assert.Equal("for the bracket", note.CurrentValue);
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
                // The finish is offered only for M8, which doubles the M8 rows: 2 M6 rows plus 2 ×
                // 2 M8 rows gives 6.
                Assert.Equal(new[] { "M6 x 16/Plain", "M6 x 20/Plain", "M8 x 20/Plain", "M8 x 20/Zinc", "M8 x 25/Plain", "M8 x 25/Zinc" }, names);
                Assert.Equal("textColumnConfigName", all.Columns["Configuration Name"].Caption);
                Assert.StartsWith("1=M6\u001e2=16\u001e", (string)all.Rows[0]["hidden_gridvalues"]);
                // A second read returns the same table object, and the selection stays M8 x 20
                // after listing.
                Assert.Same(all, screw.AllConfigurations);
                Assert.Equal("M8 x 20", screw.GetRuleDefValue(999));
            }
        }
    }
}
