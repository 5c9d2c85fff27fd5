/*
 * Checks that AccessControl keeps its password, question and allowed operations in a one-row
 * sw_access table. Operations listed in the Operations flags are allowed without logging in; the
 * rest are allowed only after Login matches the password case-sensitively. Saving again updates
 * the row rather than adding one.
 */
using Xunit;

namespace ToolboxConfiguration.Tests
{
    public class AccessControlTests
    {
        [Fact]
        public void PasswordGuardsTheOperationsNotAllowedWithoutIt()
        {
            using (HoleWizardDatabase browser = new HoleWizardDatabase())
            {
                // The table is made by hand, so AccessControl starts with no row and no password,
                // and then allows every operation.
                browser.Run("create table [sw_access] ([operations] integer, [field1] text, [field2] text, [field3] text, [key] integer primary key)");
                AccessControl open = new AccessControl(browser.Db);
                Assert.False(open.PasswordSet);
                Assert.True(open.UiAllowEditContent);
                Assert.True(open.UiAllowConfigureSettings);

                // Only editing favorites and adding parts stay allowed without a login once a
                // password is set.
                open.Operations = (int)(AccessType.eAllowEditFavorites | AccessType.eAllowAddParts);
                open.SetPassword("s3cret", "First pet?", "Rex");
                string error = "";
                Assert.True(open.Save(ref error), error);
                // kept enciphered in sw_access
                Assert.NotEqual("s3cret", browser.Scalar("select [field1] from [sw_access]"));

                AccessControl ac = new AccessControl(browser.Db);
                Assert.True(ac.PasswordSet);
                Assert.Equal("First pet?", ac.SecretQuestion);
                Assert.True(ac.UiAllowEditFavorites);
                Assert.True(ac.UiAllowAddParts);
                Assert.False(ac.UiAllowEditContent);
                Assert.False(ac.UiAllowConfigureSettings);
                // The wrong case fails and leaves the guarded operations refused; the exact text
                // then allows them.
                Assert.False(ac.Login("S3CRET"));
                Assert.False(ac.UiAllowEditContent);
                Assert.True(ac.Login("s3cret"));
                Assert.True(ac.UiAllowEditContent);
                Assert.True(ac.UiAllowConfigureSettings);

                // saving again keeps the one row
                ac.Operations = 0;
                Assert.True(ac.Save(ref error), error);
                // The count must still be 1 after the second Save, and the new operations value 0
                // removes adding parts for a fresh object.
                Assert.Equal(1L, browser.Scalar("select count(*) from [sw_access]"));
                Assert.False(new AccessControl(browser.Db).UiAllowAddParts);
            }
        }
    }
}
