/*
 * Checks the hole-wizard node tree built over HoleWizardDatabase. HwTopNode has a single
 * HwStandards child, whose children are the standards with holes in stored order. The tests change
 * a standard's state in three ways: through Enabled directly, through the property named by the
 * page's XAML binding, and through TriStateEnabled. They then check change events, NeedsSave and
 * Save, and confirm saved results by building a fresh tree from the same database. The last test
 * copies a standard under a new USER prefix with StandardCreator and then deletes it.
 */
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace ToolboxConfiguration.Tests
{
    public class HoleWizardTests
    {
        /// <summary>
        /// Builds a new tree from the database on each call, so the result reflects saved rows and
        /// not the in-memory state of another tree.
        /// </summary>
        static HwStandards Standards(HoleWizardDatabase browser)
        {
            return (HwStandards)new HwTopNode(browser.Db).Children.Single();
        }

        [Fact]
        public void StandardsWithHolesAreListedAndTheirEnabledStateIsSaved()
        {
            using (HoleWizardDatabase browser = new HoleWizardDatabase())
            {
                HwTopNode top = new HwTopNode(browser.Db);
                HwStandards standards = (HwStandards)top.Children.Single();
                // PEM Inch is absent because its HasHoles is 0, and Ansi Inch comes before DIN
                // because its OrderId is lower.
                Assert.Equal(new[] { "Ansi Inch", "DIN" }, standards.Children.Select(s => s.Name));
                HwStandard ansi = (HwStandard)standards.Children[0];
                Assert.Equal("AI_", ansi.StandardPrefix);
                Assert.Equal("AI_TYPE_BS", ansi.SmartFastenerComponentTable);
                Assert.True(ansi.Enabled);

                bool changed = false;
                top.OnDataChanged += () => changed = true;
                ansi.Enabled = false;
                Assert.True(changed);
                Assert.True(top.NeedsSave);
                // Save returns true and clears NeedsSave; the two rereads that follow show that
                // only Ansi Inch was written as disabled.
                Assert.True(top.Save());
                Assert.False(top.NeedsSave);
                Assert.False(Standards(browser).Children[0].Enabled);
                Assert.True(Standards(browser).Children[1].Enabled);
            }
        }

        [Fact]
        public void CheckBoxOfTheChildListTurnsAStandardOff()
        {
            // the page's list of the selected node's children binds each check box to a member of the child
            XNamespace wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            // Reads the XAML file next to the test assembly and picks the ListView whose x:Name is
            // lbStage.
            XElement stage = XDocument.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(HoleWizardTests).Assembly.Location), "PageHoleWizard_c.xaml")).Descendants(wpf + "ListView")
                .Single(e => (string)e.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml")) == "lbStage");
            string binding = (string)stage.Descendants(wpf + "CheckBox").Single().Attribute("IsChecked");
            // Strips the "{Binding " prefix and the closing brace to leave the bound member name,
            // then looks it up on HwBase; a binding to a member HwBase lacks gives null and fails
            // the next assert.
            PropertyInfo bound = typeof(HwBase).GetProperty(binding.Replace("{Binding ", "").TrimEnd('}'));
            Assert.NotNull(bound);
            using (HoleWizardDatabase browser = new HoleWizardDatabase())
            {
                HwTopNode top = new HwTopNode(browser.Db);
                HwBase ansi = ((HwStandards)top.Children.Single()).Children[0];
                // Setting the value through reflection goes through the same property the check
                // box is bound to.
                bound.SetValue(ansi, false);
                Assert.False(ansi.Enabled);
                Assert.True(top.NeedsSave);
            }
        }

        [Fact]
        public void TurningAStandardOffRefreshesTheMixedStateOfItsParent()
        {
            using (HoleWizardDatabase browser = new HoleWizardDatabase())
            {
                HwStandards standards = Standards(browser);
                // While both listed standards are enabled the parent's tri-state is true; once one
                // is turned off it becomes null, the mixed state.
                Assert.Equal(true, standards.TriStateEnabled);
                bool raised = false;
                // Only a notification named TriStateEnabled sets the flag; other property names
                // raised along the way leave it as it is.
                standards.PropertyChanged += (s, e) => raised |= e.PropertyName == "TriStateEnabled";
                standards.Children[0].TriStateEnabled = false;
                Assert.Null(standards.TriStateEnabled);
                Assert.True(raised);
            }
        }

        [Fact]
        public void CopiedStandardGetsItsOwnTablesAndDeletingItRemovesThem()
        {
            using (HoleWizardDatabase browser = new HoleWizardDatabase())
            {
                HwStandards standards = Standards(browser);
                // USER0_ is the first free prefix because no USER tables exist yet.
                Assert.Equal("USER0_", standards.GetNewStandardPrefix());
                string error = "";
                StandardCreator creator = new StandardCreator(standards);
                // Copies Ansi Inch, the first listed child, under the name My Inch; the error text
                // serves as the assert message.
                Assert.True(creator.CopyStandard((HwStandard)standards.Children[0], "My Inch", ref error), error);

                HwStandards reread = Standards(browser);
                HwStandard copy = (HwStandard)reread.Children.Single(s => s.Name == "My Inch");
                Assert.Equal("USER0_", copy.StandardPrefix);
                Assert.Equal("USER0_TYPES", copy.TypeID);
                Assert.Equal("USER0_CATEGORIES", copy.CategoryID);
                Assert.Equal("USER0_TYPE_BS", copy.SmartFastenerComponentTable);
                // rows that named the source's tables name the copies; other values stay
                Assert.Equal(2L, browser.Scalar("select count(*) from [USER0_TYPES] where [CategoryID] = 'USER0_TYPE_BS'"));
                Assert.Equal("USER0_TYPE_BS", browser.Scalar("select [TypeID] from [USER0_CATEGORIES]"));
                Assert.Equal("_cbore_size", browser.Scalar("select [DataTable] from [USER0_TYPE_BS]"));
                Assert.Equal(2L, browser.Scalar("select count(*) from [AI_TYPES] where [CategoryID] = 'AI_TYPE_BS'"));
                // USER0_ is now taken, so the next prefix moves on to USER1_.
                Assert.Equal("USER1_", reread.GetNewStandardPrefix());

                // Deleting the copy drops its USER0_ tables, leaves the Ansi Inch tables in place,
                // and brings the reread list back to the two original standards.
                Assert.True(creator.DeleteStandard(copy, false, ref error), error);
                Assert.False(browser.Db.TableExists("USER0_TYPES"));
                Assert.True(browser.Db.TableExists("AI_TYPES"));
                Assert.Equal(new[] { "Ansi Inch", "DIN" }, Standards(browser).Children.Select(s => s.Name));
            }
        }
    }
}
