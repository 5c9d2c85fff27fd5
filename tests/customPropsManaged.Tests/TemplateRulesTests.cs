/*
 * Builds customPropsManaged control objects directly from single Control XML elements. The tests
 * check how the attributes map to control type, apply target, default value, combo-box items and
 * modes, radio labels and values, and check-box values. The Node helper parses a string and
 * returns its root element, which each constructor reads, and the first argument is null
 * throughout.
 */
using System.IO;
using System.Xml;
using customPropsManaged;
using Xunit;

// The sheet and its WPF controls do not load under Mono; these tests run the template-to-control
// rules below them on Control nodes as the template builder (039) writes them.
public class TemplateRulesTests
{
    static XmlNode Node(string xml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        return doc.DocumentElement;
    }

    [Fact]
    public void ControlTypeFollowsTypeAndMode()
    {
        CPControl text = new CPControl(null, Node("<Control Label='Title' PropName='Title' ApplyTo='Config' Type='TextBox' DefaultValue='abc' Mode='Text'/>"));
        Assert.Equal((int)ControlType_e.TextBox, text.Type);
        // ApplyTo='Config' sets ApplyConfig, and DefaultValue becomes the starting PropVal.
        Assert.True(text.ApplyConfig);
        Assert.Equal("abc", text.PropVal);

        // Yes/No and Date text boxes become combo boxes, whatever the attribute order.
        Assert.Equal((int)ControlType_e.ComboBox, new CPControl(null, Node("<Control Type='TextBox' Mode='Yes/No'/>")).Type);
        Assert.Equal((int)ControlType_e.ComboBox, new CPControl(null, Node("<Control Mode='Date' Type='TextBox'/>")).Type);
        // A NumericCtrl keeps its own type whatever its ApplyTo value.
        Assert.Equal((int)ControlType_e.NumericCtrl, new CPControl(null, Node("<Control Type='NumericCtrl' ApplyTo='Global'/>")).Type);
        Assert.Equal((int)ControlType_e.CheckBox, new CPControl(null, Node("<Control Type='CheckBox'/>")).Type);
        Assert.Equal((int)ControlType_e.RadioButton, new CPControl(null, Node("<Control Type='RadioButton'/>")).Type);
    }

    [Fact]
    public void ComboBoxTakesInlineItemsAndSettings()
    {
        CPComboBox combo = new CPComboBox(null, Node(
            "<Control Label='Finish' PropName='Finish' ApplyTo='Global' Type='ComboBox' UserDefineable='True'>" +
            "<Data Path='' SourceType='List'><Item>Painted</Item><Item>Plated</Item></Data></Control>"));
        // UserDefineable='True' makes the combo box editable.
        Assert.True(combo.Editable);
        Assert.Equal(DataSourceType_e.List, combo.SourceType);
        // With SourceType List, the texts of the Item children are taken in document order.
        Assert.Equal(new[] { "Painted", "Plated" }, combo.getItemsList());

        CPComboBox date = new CPComboBox(null, Node("<Control Type='TextBox' Mode='Date' UserDefineable='False'/>"));
        // A Date-mode text box built as a combo box gets the calendar date mode, and
        // UserDefineable='False' keeps it from being editable.
        Assert.Equal(ControlModeComboBox_e.DateAsCalendar, date.CBMode);
        Assert.False(date.Editable);
    }

    [Fact]
    public void ComboBoxReadsItemsFromTextFile()
    {
        string path = Path.GetTempFileName();
        // The blank third line is kept as an empty item, while the trailing newline adds none, so
        // the file gives four items.
        File.WriteAllText(path, "Steel\nAluminium\n\nBrass\n");
        try
        {
            CPComboBox combo = new CPComboBox(null, Node(
                "<Control Type='ComboBox'><Data SourceType='Text' Path='" + path + "'/></Control>"));
            Assert.Equal(DataSourceType_e.Text, combo.SourceType);
            Assert.Equal(new[] { "Steel", "Aluminium", "", "Brass" }, combo.getItemsList());
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void RadioAndCheckBoxTakeTheirValues()
    {
        CPRadioBtnGroup radio = new CPRadioBtnGroup(null, Node(
            "<Control Label='Side' PropName='Side' ApplyTo='Global' Type='RadioButton'><Data>" +
            "<Item Label='Left' PropValue='L'/><Item Label='Right' PropValue='R'/><Item Label='Both' PropValue='LR'/></Data></Control>"));
        // The control's Label becomes the group caption. Each Item's Label and PropValue fill the
        // numbered Label and PropVal pairs in document order, so three items give NumRadios 3.
        Assert.Equal("Side", radio.RadioGroupCaption);
        Assert.Equal(3, radio.NumRadios);
        Assert.Equal(new[] { "Left", "L", "Right", "R", "Both", "LR" },
            new[] { radio.Label, radio.PropVal, radio.Label2, radio.PropVal2, radio.Label3, radio.PropVal3 });

        CPCheckBox check = new CPCheckBox(null, Node(
            "<Control Type='CheckBox' DefaultValue='1' PropValueChecked='Yes' PropValueUnchecked='No'/>"));
        // The checked and unchecked values come from their own attributes, separate from
        // DefaultValue.
        Assert.Equal("Yes", check.PropValueChecked);
        Assert.Equal("No", check.PropValueUnchecked);
    }
}
