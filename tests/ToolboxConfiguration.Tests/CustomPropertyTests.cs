/*
 * Checks a new custom property definition through IsValid, error by error, and then adds it to the
 * library root's unapplied properties and deletes it. Message maps IsValid's result to a resource
 * string and returns buttonOk when no error string is given. Adding a property sets the root's
 * CustomProperties dirty flag, and deleting the only unapplied property leaves
 * UnappliedCustomProperties null.
 */
using System.Linq;
using sldtoolboxdata;
using sldtoolboxdata.Tests;
using Xunit;

namespace ToolboxConfiguration.Tests
{
    public class CustomPropertyTests
    {
        static ResourceStrings Message(CustomPropertyDefinition cpd)
        {
            ResourceStrings message = ResourceStrings.errValidationError;
            // errValidationError is only the initial value; GetResourceStringEnum replaces it
            // through ref when it reports an error.
            return ErrorString.GetResourceStringEnum(cpd.IsValid(), ref message) ? message : ResourceStrings.buttonOk;
        }

        [Fact]
        public void NewPropertyIsCheckedThenKeptUnappliedInTheLibraryRoot()
        {
            using (TestLibrary lib = new TestLibrary())
            {
                RootToolboxDirectory root = (RootToolboxDirectory)lib.Open().ToolboxDirectory;
                CustomPropertyDefinition cpd = new CustomPropertyDefinition();
                // Checks run in order: an empty name first, then a choice list with no values,
                // then duplicate values.
                Assert.Equal(ResourceStrings.errEmptyCustomPropertyName, Message(cpd));
                cpd.Name = "Finish";
                cpd.Type = CustomPropertyType.eChoiceList;
                Assert.Equal(ResourceStrings.errNoCustomPropertyValues, Message(cpd));
                cpd.Values.Add(new CustomPropertyValue(cpd) { Value = "Zinc" });
                // "Zinc" and "zinc" count as duplicates, so values are compared without regard to
                // case.
                cpd.Values.Add(new CustomPropertyValue(cpd) { Value = "zinc" });
                Assert.Equal(ResourceStrings.errDuplicateCustomPropertyValue, Message(cpd));
                cpd.Values[1].Value = "Plain";
                // no message for a valid property: the dialog closes
                Assert.Equal(ResourceStrings.buttonOk, Message(cpd));

                // The property is added unapplied with a null first argument; the root's dirty
                // flags then include CustomProperties.
                root.AddUnappliedCustomProperty(null, cpd);
                Assert.Same(cpd, root.UnappliedCustomProperties.Cast<CustomPropertyDefinition>().Single());
                Assert.Equal(ToolboxDirtyFlags.CustomProperties, root.Dirty & ToolboxDirtyFlags.CustomProperties);
                root.DeleteCustomProperty(cpd);
                Assert.Null(root.UnappliedCustomProperties);
            }
        }
    }
}
