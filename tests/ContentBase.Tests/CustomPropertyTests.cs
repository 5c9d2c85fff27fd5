using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace ContentBase.Tests
{
    public class CustomPropertyTests
    {
        [Fact]
        public void AValueIsKeptWhenNoItemHasAnAssignmentYet()
        {
            // The manager's recordsets need OleDb, which Mono lacks, so the manager is given an
            // assignment collection as loading an empty table leaves it.
            CustomPropertyManager manager = (CustomPropertyManager)FormatterServices.GetUninitializedObject(typeof(CustomPropertyManager));
            typeof(CustomPropertyManager).GetField("_apply_to_collection", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(manager, FormatterServices.GetUninitializedObject(typeof(CustomPropertyApplyToCollection)));
            CustomPropertyDefinition finish = new CustomPropertyDefinition("Finish", CustomPropertyType.eInput, false, false, false, 1, manager);

            ToolboxCustomPropertyListItem item = new ToolboxCustomPropertyListItem(manager, new ListStandards(), finish, false, null);
            item.ItemValue = "Zinc";
            Assert.Equal("Zinc", item.CustomValue);
        }
    }
}
