/*
 * Checks that text before a $IF$ conditional is kept: with size M6 first, the added rule 5
 * resolves to "Size small".
 */
using Xunit;

namespace ContentBase.Tests
{
    public class DisplayValueDefinitionTests
    {
        [Fact]
        public void TextBeforeAConditionalIsKept()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                browser.Run("insert into [AI_SHCS_CFG] values (5, 'Note', 'EDIT', 0, '', '', '', '', 'Size $IF$<Grid1>=M6:small|<Grid1>=M8:big$ENDIF$', '', '')");
                Fastener screw = browser.LoadScrew();
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                Assert.Equal("Size small", screw.GetRuleDefValue(5));
            }
        }
    }
}
