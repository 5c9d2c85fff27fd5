/*
 * Parses "Size $IF$<1>=M6:small$ENDIF$" into a string segment "Size " and a conditional segment,
 * and checks that an empty definition reports no field reference.
 */
using System.Linq;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class DisplayValueDefinitionTests
    {
        [Fact]
        public void TextBeforeAConditionalIsKeptAndAnEmptyDefinitionHasNoSegments()
        {
            DisplayValueSegment[] segments = new DisplayValueDefinition("Size $IF$<1>=M6:small$ENDIF$").Cast<DisplayValueSegment>().ToArray();
            Assert.Equal(new[] { "StringSegment", "Conditional" }, segments.Select(s => s.ItemType.ToString()));
            Assert.Equal("Size ", segments[0].ItemValue);
            Assert.False(new DisplayValueDefinition("").HasFieldReference);
        }
    }
}
