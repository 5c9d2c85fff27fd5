/*
 * Reads and writes the XML template files that describe a property page. readTemplate loads an
 * existing file into an XmlDocument and reports failures with a message box instead of throwing.
 * createTemplate walks the task pane's top-level elements, uses the controls map to find the
 * control behind each Grid, and serializes the result as CPTemplate > CPSheet > GroupBox or
 * MessageBox > Control > Data, Item or ChildControl. The path field is shared state: readTemplate
 * and setPath set it, and createTemplate writes to it, so a path must be assigned before a
 * template is created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Windows.Controls;
using System.Windows;


namespace PropertiesManager
{
    /// <summary>
    /// Holds one template file location and converts between that file and the in-memory control
    /// layout.
    /// </summary>
    class TemplateFile
    {
        /// <summary>
        /// Starts empty, so createTemplate needs setPath or readTemplate to run first; otherwise
        /// the writer gets an empty path.
        /// </summary>
        private String path = "";
        /// <summary>
        /// Name of the document element created for every new template.
        /// </summary>
        private String rootElement = "CPTemplate";

        public TemplateFile()
        {
        }

        /*
         * Returns the path string of the xml file
         * 
         * Input:   none
         * 
         * Ouput:   path string
         */
        public String getPath()
        {
            return path;
        }

        /*
         * Assigns the path string for the xml file
         * 
         * Input:   string of the path to the file
         * 
         * Ouput:   none
         */
        public void setPath(String newPath)
        {
            path = newPath;
        }

        /// <summary>
        /// Reports the read-only attribute of the named file, which need not be the file in path.
        /// </summary>
        public bool isFileReadOnly(String FileName)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(FileName);
            // Reflects the file system attribute only and does not check write permission on the
            // folder.
            return fileInfo.IsReadOnly;
        }
       
        /*
         * Takes a template file path and assigns it to the template
         * Reads the template into an XMLDocument
         * Returns an XMLdocument for reference in the add-in
         * 
         * Input:   xml file path
         * 
         * Output:  XMLDocument object
         */
        public XmlDocument readTemplate(String docPath)
        {
            // Assign variables
            path = docPath;
            // open the file
            FileStream template = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // Stays empty whenever loading is skipped or fails, so callers get an empty document
            // rather than null.
            XmlDocument XMLdoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            XMLdoc.XmlResolver = null;

            // read and close the file
            try
            {
                // A zero-length file would make Load throw, so it is caught here and the error
                // message shown directly.
                if (template.Length > 0)
                    XMLdoc.Load(template);
                else
                    System.Windows.MessageBox.Show(System.Windows.Application.Current.Windows[0].FindResource("templateFileError").ToString());
                // The stream is closed on both the success and failure paths, because
                // FileShare.ReadWrite only eases locking while the file is open.
                template.Close();
            }
            catch (Exception ex)
            {
                template.Close();
                ex.Message.ToString();
                // Shows the same localized "templateFileError" resource as the empty-file case,
                // looked up through the first open window.
                System.Windows.MessageBox.Show(System.Windows.Application.Current.Windows[0].FindResource("templateFileError").ToString());
            }
            // On failure this may be a partly loaded or empty document, so callers should check
            // DocumentElement before using it.
            return XMLdoc;
        }


        /*
         * Create a new xml template file
         * 
         * Input:   the template elements and the map of elements to their controls
         * 
         * Output:  None
         */
        public void createTemplate(UIElementCollection templateElements, Dictionary<UIElement, PropertyManagerControl> controls)
        {
            // The document gets its root from a skeleton file written to path first, because
            // doc.Load needs a file with a root element.
            XmlDocument doc = new XmlDocument();

            // Creates or overwrites the file at path and writes UTF-8.
            XmlTextWriter xtw = new XmlTextWriter(path, Encoding.UTF8);
            xtw.Formatting = Formatting.Indented;

            // write the hearders for xml
            xtw.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

            // write the root elements for the tempate
            xtw.WriteStartElement(rootElement);
            // Closing the writer closes the still-open CPTemplate element, leaving an empty root
            // element on disk for the Load that follows.
            xtw.Close();

            // update the XML doc
            doc.Load(path);

            // create the element for the pages:
            XmlElement sheetNode = doc.CreateElement("CPSheet");
            // All group boxes and message boxes are added under this single CPSheet element.
            doc.DocumentElement.AppendChild(sheetNode);

            // loop through the child items
            Page sheetPage = new Page();
            StackPanel sheetStack = new StackPanel();
            // FileMode.Create empties the file at once, so this must come after doc.Load above,
            // which has already read the skeleton.
            FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

            // Only direct children of the pane are visited; controls nested in a group box are
            // reached through that group's Expander.
            foreach (UIElement item in templateElements)
            {
                // Each Grid found here must be a key in controls, because the dictionary indexer
                // throws KeyNotFoundException for a missing key.
                if (item is Grid)
                {
                    // The control type chosen here decides the branch: group boxes become GroupBox
                    // nodes, PMPage controls may add a MessageBox, and other types are skipped.
                    PropertyManagerControl itemControl = controls[item];
                    // get the controltype
                    if (itemControl.getControlType() == PropertyManagerControl.ControlType.GroupBox)
                    {
                        //create the element and attributes
                        XmlElement itemNode = doc.CreateElement("GroupBox");
                        XmlAttribute labelAtt = doc.CreateAttribute("Label");
                        XmlAttribute nameAtt = doc.CreateAttribute("PropName");

                        labelAtt.Value = itemControl.getLabel();
                        nameAtt.Value = itemControl.getName();

                        itemNode.SetAttributeNode(labelAtt);
                        itemNode.SetAttributeNode(nameAtt);

                        // add in the state
                        XmlAttribute stateAtt = doc.CreateAttribute("DefaultState");
                        // The cast assumes every GroupBox-typed control is a GroupBoxControl; its
                        // boolean default becomes "Expanded" when true and "Collapsed" when false.
                        if ((itemControl as GroupBoxControl).getDefualt())
                        {
                            stateAtt.Value = "Expanded";
                        }
                        else
                        {
                            stateAtt.Value = "Collapsed";
                        }

                        itemNode.SetAttributeNode(stateAtt);

                        // go into the stack panel
                        Expander itemExpander = itemControl.getUIElement() as Expander;
                        // A group box's contents live in the StackPanel set as the Expander's
                        // content, and their order here becomes the order of Control nodes in the
                        // file.
                        StackPanel groupStack = itemExpander.Content as StackPanel;

                        // check for empty group boxes
                        if (groupStack.Children.Count > 0)
                        {
                            // loop through the child elements
                            foreach (UIElement anItem in groupStack.Children)
                            {
                                // if the item in the groupbox is a control:
                                if (anItem is Grid)
                                {
                                    // find the corresponding control
                                    PropertyManagerControl aControl = controls[anItem];

                                    // create the node for the control
                                    XmlElement aNode = doc.CreateElement("Control");

                                    // write the proper attributes
                                    XmlAttribute aLabel = doc.CreateAttribute("Label");
                                    aLabel.Value = aControl.getLabel();
                                    aNode.SetAttributeNode(aLabel);

                                    XmlAttribute aName = doc.CreateAttribute("PropName");
                                    aName.Value = aControl.getName();
                                    aNode.SetAttributeNode(aName);

                                    XmlAttribute aConfig = doc.CreateAttribute("ApplyTo");
                                    // The configuration value is written as its ToString text.
                                    aConfig.Value = aControl.getConfiguration().ToString();
                                    aNode.SetAttributeNode(aConfig);

                                    XmlAttribute aType = doc.CreateAttribute("Type");
                                    // Type is the enum name, such as "TextBox" or "ComboBox".
                                    aType.Value = aControl.getControlType().ToString();
                                    aNode.SetAttributeNode(aType);

                                    // Created for every control but attached only in the TextBox
                                    // and NumericCtrl branches; the CheckBox branch uses its own
                                    // attribute.
                                    XmlAttribute defValue = doc.CreateAttribute("DefaultValue");

                                    // Attached to the control only in the ComboBox and RadioButton
                                    // branches, so other types have no Data child.
                                    XmlElement dataNode = doc.CreateElement("Data");

                                    // attributes dependant on the control type:
                                    switch (aControl.getControlType())
                                    {
                                        case (PropertyManagerControl.ControlType.TextBox):
                                            // default value if applicable
                                            XmlAttribute textMode = doc.CreateAttribute("Mode");
                                            TextBoxControl textControl = aControl as TextBoxControl;
                                            // TextBoxControl.updateDefault sets SWProp when an
                                            // entry is picked from the value dropdown rather than
                                            // typed, so the default names a property instead of
                                            // holding literal text.
                                            if (textControl.SWProp == true)
                                            {
                                                // Property-linked defaults record the mode
                                                // "SWProperty" instead of Text, Date or Yes/No.
                                                textMode.Value = "SWProperty";
                                                //strip away braces
                                                String temp = (aControl as TextBoxControl).getDefualt();
                                                // Removes the first and last characters, so
                                                // "[Weight]" becomes "Weight"; the default must be
                                                // at least two characters long or Substring throws.
                                                string sub = temp.Substring(1, temp.Length - 2);

                                                // The bracket-free name goes through
                                                // GlobalData.getLangIndependentString before it is
                                                // stored.
                                                defValue.Value = GlobalData.getLangIndependentString(sub);
                                                aNode.SetAttributeNode(defValue);
                                            }
                                            else
                                            {
                                                // The mode index follows the order of
                                                // TextBoxControl.textBoxMode: 0 Text, 1 Date, 2
                                                // Yes/No.
                                                int mode = textControl.getMode();

                                                // Type of box:
                                                switch (mode)
                                                {
                                                    // Any other index matches no case, so Mode is
                                                    // written with an empty value.
                                                    case (0):
                                                        textMode.Value = "Text";
                                                        break;
                                                    case (1):
                                                        textMode.Value = "Date";
                                                        break;
                                                    case (2):
                                                        textMode.Value = "Yes/No";
                                                        break;
                                                }
                                                // Literal defaults are written as typed, brackets
                                                // and all.
                                                defValue.Value = (aControl as TextBoxControl).getDefualt();
                                                aNode.SetAttributeNode(defValue);
                                            }

                                            // Mode is added after DefaultValue, so in the output
                                            // it follows it.
                                            aNode.SetAttributeNode(textMode);
                                            break;

                                        case(PropertyManagerControl.ControlType.NumericCtrl):
                                            // default value if applicable
                                            defValue.Value = (aControl as NumberSpinnerControl).getDefualt();
                                            aNode.SetAttributeNode(defValue);
                                            break;

                                        case (PropertyManagerControl.ControlType.CheckBox):
                                            // default value if applicable
                                            XmlAttribute defCheckValue = doc.CreateAttribute("DefaultValue");
                                            // A checked default is written as "1" and an unchecked
                                            // one as "0".
                                            defCheckValue.Value = (aControl as CheckBoxControl).getDefualt() ? "1" : "0";
                                            aNode.SetAttributeNode(defCheckValue);

                                            // propValues
                                            XmlAttribute checkAtt = doc.CreateAttribute("PropValueChecked");
                                            // The checked and unchecked property values are copied
                                            // as the check box control returns them.
                                            checkAtt.Value = (aControl as CheckBoxControl).getCheckedValue();
                                            aNode.SetAttributeNode(checkAtt);

                                            XmlAttribute unCheckAtt = doc.CreateAttribute("PropValueUnchecked");
                                            unCheckAtt.Value = (aControl as CheckBoxControl).getUncheckedValue();
                                            aNode.SetAttributeNode(unCheckAtt);

                                            List<PropertyManagerControl> checkList = (aControl as CheckBoxControl).getCheckVisibleList();
                                            List<PropertyManagerControl> unCheckList = (aControl as CheckBoxControl).getUncheckedVisibleList();

                                            // Each control shown when the box is checked becomes a
                                            // ChildControl child of the Control node, named by
                                            // PropName.
                                            foreach (PropertyManagerControl child in checkList)
                                            {
                                                XmlElement childNode = doc.CreateElement("ChildControl");

                                                XmlAttribute childName = doc.CreateAttribute("PropName");
                                                childName.Value = child.getName();
                                                childNode.SetAttributeNode(childName);

                                                XmlAttribute vis = doc.CreateAttribute("Visibility");
                                                vis.Value = "IsChecked=true";
                                                childNode.SetAttributeNode(vis);

                                                aNode.AppendChild(childNode);
                                            }

                                            // Controls shown when the box is unchecked get the
                                            // same node, with Visibility "IsChecked=false".
                                            foreach (PropertyManagerControl child in unCheckList)
                                            {
                                                XmlElement childNode = doc.CreateElement("ChildControl");

                                                XmlAttribute childName = doc.CreateAttribute("PropName");
                                                childName.Value = child.getName();

                                                XmlAttribute vis = doc.CreateAttribute("Visibility");
                                                vis.Value = "IsChecked=false";
                                                childNode.SetAttributeNode(vis);

                                                // PropName is added after Visibility here, so the
                                                // attribute order in these nodes is reversed
                                                // compared with the checked list.
                                                childNode.SetAttributeNode(childName);
                                                aNode.AppendChild(childNode);
                                            }
                                            break;

                                        case (PropertyManagerControl.ControlType.ComboBox):
                                            //List options
                                            ListControl listControl = aControl as ListControl;
                                            // The ListControl supplies the source settings, while
                                            // the WPF ComboBox supplies the editable flag and the
                                            // inline items.
                                            ComboBox listBox = aControl.getUIElement() as ComboBox;

                                            XmlAttribute modAtt = doc.CreateAttribute("UserDefineable");
                                            // bool.ToString writes "True" or "False".
                                            modAtt.Value = listBox.IsEditable.ToString();
                                            aNode.SetAttributeNode(modAtt);

                                            // sourceType
                                            XmlAttribute sourceAtt = doc.CreateAttribute("SourceType");
                                            XmlAttribute pathAtt = doc.CreateAttribute("Path");
                                            // Source index 0 is an inline list, 1 a text file, 2
                                            // Excel and 3 Access; any other index writes empty
                                            // SourceType and Path values.
                                            switch (listControl.getSourceType())
                                            {
                                                case(0)://INTERNAL
                                                    //items
                                                    foreach (var val in listBox.Items)
                                                    {
                                                        // Each inline entry becomes an Item element with the
                                                        // entry's ToString text, in dropdown order.
                                                        XmlElement listItemNode = doc.CreateElement("Item");
                                                        listItemNode.InnerText = val.ToString();
                                                        dataNode.AppendChild(listItemNode);
                                                    }
                                                    sourceAtt.Value = "List";
                                                    // An inline list has no external file, so Path is
                                                    // written as an empty string.
                                                    pathAtt.Value = "";
                                                    break;

                                                case (1)://TXT
                                                    sourceAtt.Value = "Text";
                                                    // A text-file source stores only the file path; its
                                                    // contents are not copied into the template.
                                                    pathAtt.Value = listControl.getExternalPath();
                                                    break;
                                                case (2)://EXCEL
                                                    sourceAtt.Value = "Excel";
                                                    pathAtt.Value = listControl.getExternalPath();
                                                    //range
                                                    XmlAttribute rangeAtt = doc.CreateAttribute("Range");
                                                    // The Excel range and sheet index go on the Data
                                                    // element, not on the Control node.
                                                    rangeAtt.Value = listControl.getRange();
                                                    dataNode.SetAttributeNode(rangeAtt);
                                                    //worksheet Number
                                                    XmlAttribute indexAtt = doc.CreateAttribute("SheetIndex");
                                                    // The sheet index is an integer written with
                                                    // ToString.
                                                    indexAtt.Value = listControl.getSheetIndex().ToString();
                                                    dataNode.SetAttributeNode(indexAtt);
                                                    break;
                                                case (3)://ACCESS
                                                    sourceAtt.Value = "MSAccess";
                                                    pathAtt.Value = listControl.getExternalPath();
                                                    //table
                                                    XmlAttribute tableAtt = doc.CreateAttribute("Table");
                                                    // An Access source also records the table and field
                                                    // names on Data.
                                                    tableAtt.Value = listControl.getTable();
                                                    dataNode.SetAttributeNode(tableAtt);
                                                    //field
                                                    XmlAttribute fieldAtt = doc.CreateAttribute("Field");
                                                    fieldAtt.Value = listControl.getField();
                                                    dataNode.SetAttributeNode(fieldAtt);
                                                    break;
                                            }

                                            // Path and SourceType go on Data after any Item
                                            // children or source-specific attributes, so they
                                            // follow those attributes.
                                            dataNode.SetAttributeNode(pathAtt);
                                            dataNode.SetAttributeNode(sourceAtt);
                                            aNode.AppendChild(dataNode);
                                            break;

                                        case (PropertyManagerControl.ControlType.RadioButton):
                                            // Each radio option becomes an Item under Data, with
                                            // its label, its property value and the controls it
                                            // reveals.
                                            RadioControl radioControl = aControl as RadioControl;
                                            //For each radioItem create item with propValue and Label Attributes and childContols
                                            foreach (RadioItem radioItem in radioControl.getRadioValues())
                                            {
                                                XmlElement radioItemNode = doc.CreateElement("Item");
                                                XmlAttribute labelAttribute = doc.CreateAttribute("Label");
                                                labelAttribute.Value = radioItem.getItemLabel();
                                                radioItemNode.SetAttributeNode(labelAttribute);

                                                XmlAttribute propAttribute = doc.CreateAttribute("PropValue");
                                                propAttribute.Value = radioItem.getItemValue();                                                
                                                radioItemNode.SetAttributeNode(propAttribute);

                                                // The list of revealed controls is fetched per item,
                                                // so each ChildControl lands under the option that
                                                // shows it.
                                                List<PropertyManagerControl> radioList = (aControl as RadioControl).getRadioVisibleList(radioItem);

                                                foreach (PropertyManagerControl child in radioList)
                                                {
                                                    XmlElement childNode = doc.CreateElement("ChildControl");

                                                    XmlAttribute childName = doc.CreateAttribute("PropName");
                                                    childName.Value = child.getName();
                                                    childNode.SetAttributeNode(childName);

                                                    XmlAttribute vis = doc.CreateAttribute("Visibility");
                                                    // Radio children are always written as
                                                    // "IsChecked=true", meaning visible while their
                                                    // option is selected.
                                                    vis.Value = "IsChecked=true";
                                                    childNode.SetAttributeNode(vis);

                                                    radioItemNode.AppendChild(childNode);
                                                }

                                                dataNode.AppendChild(radioItemNode);
                                            }
                                            // Data is appended after all items are built, so an
                                            // option list with no entries still produces an empty
                                            // Data element.
                                            aNode.AppendChild(dataNode);
                                            break;
                                    }//End switch
                                    // write the node into the group
                                    itemNode.AppendChild(aNode);
                                } //end generating control nodes
                            }// end foreach inside group
                        } //end group if

                        // write the node into the sheet
                        sheetNode.AppendChild(itemNode);
                    }//end the saving loop of groupboxes only because can't have controls outside groups
                    else if (itemControl.getControlType() == PropertyManagerControl.ControlType.PMPage)
                    {
                        // Page-level controls write nothing unless they carry a message.
                        PropertyManagerPaneControl pageControl = itemControl as PropertyManagerPaneControl;
                        // An empty message string adds no MessageBox element.
                        if (!pageControl.getMessage().Equals(""))
                        {
                            XmlElement messageNode = doc.CreateElement("MessageBox");
                            // The message is stored as element text beside the group boxes in
                            // CPSheet, in the position where the page control appears.
                            messageNode.InnerText = pageControl.getMessage();
                            sheetNode.AppendChild(messageNode);
                        }

                    }
                }//end for each control in taskpae
            }//end for

            // append the Xml to the root
            doc.DocumentElement.AppendChild(sheetNode);

            // save to file
            doc.Save(output);
            // Closing the stream flushes the saved XML to the file opened with FileMode.Create
            // above.
            output.Close();
        }
    }
}
