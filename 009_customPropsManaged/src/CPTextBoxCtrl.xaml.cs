/*
 * Shows a property value in a rich text box where linked dimension references appear as embedded
 * TextBlocks showing resolved values. TextBlockName2DimValMap keeps each block's original quoted
 * token, so getFullText(true) can rebuild the unresolved string that GetPropValue returns.
 * setLinkedDimAndResolvedValue either rebuilds the first paragraph from a quoted dimension string
 * or, through insertAtCaretPos, splices one block in at the caret, while setValue replaces
 * everything with plain text. The mouse-down and lost-focus handlers record and clear this control
 * as the sheet's TextBoxWithFocus, and each text change marks the sheet dirty and lets the active
 * page layout check the control. Every handler does nothing while Inited is false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCPTextBoxCtrl.xaml
    /// </summary>
    public partial class wpfCPTextBoxCtrl : wpfCPBaseCtrl
    {
        /// <summary>
        /// Maps generated TextBlock names (tb0, tb1, ...) to the quoted dimension token each block
        /// stands for. Names are built from the current Count, so they stay distinct only while
        /// entries are only added. The map is emptied only in GetPropValue when the unresolved text
        /// is empty, and numbering then restarts at tb0.
        /// </summary>
        Dictionary<String, String> TextBlockName2DimValMap;
        public wpfCPTextBoxCtrl(customPropsManaged.CPControl ctrlBase)
        {
            m_BaseCtrl = ctrlBase;
            InitializeComponent();

            TextBlockName2DimValMap = new Dictionary<String, String>();
            TBRich.TextChanged += new TextChangedEventHandler(onTextChanged);
            TBRich.PreviewMouseDown += new MouseButtonEventHandler(OnPreviewMouseDown);
            TBRich.LostFocus += new RoutedEventHandler(onLostFocus);

        }

        /////////PRIVATE
        void onLostFocus(Object sender, RoutedEventArgs e)
        {
            if (!Inited) return;

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            // Clears the sheet's record only when it points at this control's box, so losing focus
            // here never wipes another text box's registration.
            if  ( (sheet != null) && (sheet.TextBoxWithFocus != null) && (sheet.TextBoxWithFocus.TBRich == sender))
                sheet.TextBoxWithFocus = null;
           
        }
         

        void onTextChanged(Object sender, TextChangedEventArgs e)
        {
            if (!Inited) return;

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet != null)
            {
                // Programmatic edits such as setValue also raise TextChanged, so once Inited is
                // set they too mark the sheet dirty and pass this control to the page layout's
                // check.
                sheet.Dirty = true;
                sheet.getActivePageLayout().checkIfLWAndReloadProps(this);
            }

        }
        void OnPreviewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            if (!Inited) return;

            // PreviewMouseDown tunnels, so the sheet records this box before the RichTextBox
            // itself handles the click.
            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet != null)
                sheet.TextBoxWithFocus = this;
        }




        public void unLinkControl()
        {
        }
        public bool isLinked()
        {
            // Linked means the first paragraph holds at least one embedded TextBlock with
            // non-empty text; plain runs, empty blocks and later paragraphs do not count.
            Paragraph p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;

            if (p1 != null)
            {
                foreach (Inline i in p1.Inlines)
                {
                    if (i is InlineUIContainer)
                    {
                        InlineUIContainer ui = i as InlineUIContainer;
                        if ((ui.Child != null) && (ui.Child is TextBlock))
                        {
                            TextBlock tb = ui.Child as TextBlock;
                            if (tb.Text != string.Empty)
                                return true;
                        }
                    }
                }
            }
            return false;
        }
        public override String GetPropValue()
        {
            // Returns the unresolved form, with each embedded block replaced by its stored quoted
            // token; clearing the map when that text is empty lets block numbering restart at tb0.
            string result = getFullText(true);
            if (result.Equals(string.Empty))
                TextBlockName2DimValMap.Clear();
            return result;
        }

        public void setLabel(String strIn)
        {
            TBLabel.Content = strIn;
        }

        public void setLinkedDimAndResolvedValue(String dimName, String resolvedVal, bool bUseCaretPos)
        {
            //skip empty dims
            if (dimName == null || dimName.Length == 0)
                return;

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet == null)
                return;

            // Caret mode inserts a single block without touching the rest of the content, then
            // clears the sheet's focus record.
            if (bUseCaretPos)
            {
                insertAtCaretPos(dimName, resolvedVal);
                sheet.Dirty = true;
                sheet.TextBoxWithFocus = null;
                return;
            }

            Paragraph p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
            if (p1 == null)//paragraph container was deleted, adding the container yet again
            {
                TBRich.Document.Blocks.Clear();
                Paragraph p = new Paragraph();
                TBRich.Document.Blocks.Add(p);
                p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
                if (p1 == null)
                    return;
            }

            // Otherwise the whole paragraph is rebuilt from dimName.
            p1.Inlines.Clear();

            // Splitting on double quotes makes every odd-indexed segment one that stood inside
            // quotes, which quoted tracks by toggling once per segment. For "D1@Sketch1" mm the
            // segments are an empty one, D1@Sketch1 and " mm": the empty one only flips quoted to
            // true, D1@Sketch1 is resolved as the token "D1@Sketch1", and " mm" goes in as plain
            // text.
            char[] delimiters ={ '"' };
            String[] segments = dimName.Split(delimiters);
            bool skip = false;
            bool quoted = false;
            foreach (String seg in segments)
            {
                int oldCnt = p1.Inlines.Count;
                if (seg.Length > 0)
                {
                    // Only segments containing @ are treated as dimension references; an
                    // unresolved one outside quotes adds nothing here and falls through to the
                    // raw-text fallback below.
                    if(seg.Contains("@"))
                    {
                        bool bActiveConfig = BaseControl.ApplyConfig;
                        String newResolvedVal = sheet.SwSessionInterface.getResolvedDimValue("\"" + seg + "\"", bActiveConfig);
                        // The session returns the token unchanged when it cannot resolve it. A
                        // segment that stood in quotes is then put back in them as plain text.
                        if ( !newResolvedVal.Equals("\"" + seg + "\""))
                        {
                            TextBlock textBlock = new TextBlock();
                            // The block name is the key getFullText(true) later uses to put the
                            // quoted token back in place of the displayed value.
                            textBlock.Name = "tb" + TextBlockName2DimValMap.Count.ToString();
                            textBlock.Text = newResolvedVal;
                            TextBlockName2DimValMap.Add(textBlock.Name, "\"" + seg + "\"");
                            p1.Inlines.Add(textBlock);
                        }
                        else if (quoted)
                            p1.Inlines.Add("\"" + seg + "\"");
                    }
                    else if (skip)
                    {
                        // The segment right after a $PRP segment is restored with its quotes as
                        // plain text. For $PRP:"Name" the segments are $PRP:, Name and an empty
                        // one: $PRP: sets skip and goes in as raw text, then Name is added as
                        // "Name".
                        p1.Inlines.Add("\"" + seg + "\"");
                        skip = false;
                    }

                    //skip plugin token $prp
                    if (seg.Contains("$PRP"))
                        skip = true;
                   
                    if (oldCnt == p1.Inlines.Count)//value hasn't been addded to paragraph, then just the try as is - might be invalid dim
                        p1.Inlines.Add(seg);
                }
                // Toggled even for empty segments, because an empty segment still marks a quote
                // boundary.
                quoted = !quoted;
            }

            // The full rebuild also ends with the focus record cleared, as the caret path does.
            sheet.TextBoxWithFocus = null;
        }
        public void setValue(String strIn)
        {
            Paragraph p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
            if (p1 == null)//paragraph container was deleted, adding the container yet again
            {
                TBRich.Document.Blocks.Clear();

                Paragraph p = new Paragraph();
                TBRich.Document.Blocks.Add(p);
                p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
                if (p1 == null)
                    return;
            }
            // Every inline, embedded blocks included, is replaced by one plain run; the map keeps
            // its entries, so later block names keep counting up.
            p1.Inlines.Clear();
            p1.Inlines.Add(strIn);
            // For the value *** a tooltip listing each document's value is also built.
            if (strIn.Equals("***"))
            {
                p1.TextAlignment = TextAlignment.Left;
                setupTooltip();
            }
            else
                p1.TextAlignment = TextAlignment.Left;
        }

        public void setupTooltip()
        {
            // No tooltip is built when there are no per-document values.
            if (PropList == null || PropList.Count == 0)
                return;


            ToolTip propListTip = new ToolTip();
            StackPanel sp = new StackPanel();

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet != null && sheet.DocsListBox != null)
            {
                CPListBoxItemsList docList = sheet.DocsListBox.ItemsList;
                // Documents and PropList are paired by index, so PropList must hold at least as
                // many entries as the sheet's document list or the indexer throws.
                for (int j = 0; j < docList.Count; j++)
                {
                    TextBlock textBlock = new TextBlock();
                    // A document Part1 with value 10 gives the line Part1::10.
                    textBlock.Text = docList[j] + "::" + PropList[j];
                    textBlock.HorizontalAlignment = HorizontalAlignment.Left;

                    sp.Children.Add(textBlock);
                }
            }

            propListTip.Content = sp;
            TBRich.ToolTip = propListTip;

        }

        /// <summary>
        /// Walks only the first paragraph. Runs give their text, and embedded TextBlocks give
        /// either the stored quoted token (bGetUnResolved true) or the displayed value; other
        /// inline kinds, and blocks missing from the map in unresolved mode, add nothing. A run L=
        /// followed by a block showing 25 for token "D1@Sketch1" gives L="D1@Sketch1" or L=25.
        /// </summary>
        public String getFullText(bool bGetUnResolved)
        {
            String intermResult = "";
            Paragraph p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;

            if (p1 != null)
            {
                foreach (Inline i in p1.Inlines)
                {
                    if(i is InlineUIContainer)
                    {
                        InlineUIContainer ui = i as InlineUIContainer;
                        if ((ui.Child != null) && (ui.Child is TextBlock))
                        {
                            TextBlock tb = ui.Child as TextBlock;
                            if (bGetUnResolved)
                            {
                                string originalTokenStr;
                                if (TextBlockName2DimValMap.TryGetValue(tb.Name, out originalTokenStr))
                                    intermResult += originalTokenStr;
                            }
                            else
                                intermResult += tb.Text;
                        }
                    }
                    else if (i is Run)
                        intermResult += ((System.Windows.Documents.Run)i).Text;

                }
            }
            return intermResult;
        }

        void insertAtCaretPos(String dimName, String resolvedVal)
        {
            // Any exception during the splicing is swallowed, so the caller gets no error and
            // keeps whatever inlines and map entries were added before it.
            try
            {
                // preCaretStr is the current run's text before the caret, and preCaretPos is the
                // nearest element boundary before the caret; inlines are located by their offset
                // from that boundary.
                TextPointer caretPos = TBRich.CaretPosition;
                String preCaretStr = caretPos.GetTextInRun(LogicalDirection.Backward);
                TextPointer preCaretPos = caretPos.GetNextContextPosition(LogicalDirection.Backward);

                if ((caretPos.Paragraph != null) && (caretPos.Paragraph.Inlines.Count > 0))
                {
                    foreach (Inline il in caretPos.Paragraph.Inlines)
                    {
                        int offsetToCaretPos = il.ContentStart.GetOffsetToPosition(preCaretPos);
                        // Offset 0 means the caret lies inside this inline. A run is split into
                        // the text before the caret, the new block and the text after it, and the
                        // original run is removed: a caret after ab in abcd gives ab, block, cd.
                        // Any other inline kind ends the search with nothing inserted.
                        if (offsetToCaretPos == 0)
                        {
                            if (il is Run)
                            {
                                Run run = (Run)il;
                                String postCaretStr = run.Text.Substring(preCaretStr.Length, run.Text.Length - preCaretStr.Length);

                                caretPos.Paragraph.Inlines.InsertBefore(il, new Run(preCaretStr));

                                TextBlock textBlock = new TextBlock();
                                textBlock.Name = "tb" + TextBlockName2DimValMap.Count.ToString();
                                textBlock.Text = resolvedVal;
                                TextBlockName2DimValMap.Add(textBlock.Name, dimName);

                                InlineUIContainer container = new InlineUIContainer(textBlock);
                                caretPos.Paragraph.Inlines.InsertBefore(il, container);
                                caretPos.Paragraph.Inlines.InsertAfter(il, new Run(postCaretStr));
                                caretPos.Paragraph.Inlines.Remove(il);
                                break;
                            }
                            else
                                break;
                        }
                        else if (offsetToCaretPos == 1)
                        {
                            // Offset 1 means the boundary lies just past this embedded block, so
                            // the new block goes directly after it; a run at this offset gets
                            // nothing.
                            if (il is InlineUIContainer)
                            {
                                TextBlock textBlock = new TextBlock();
                                textBlock.Name = "tb" + TextBlockName2DimValMap.Count.ToString();
                                textBlock.Text = resolvedVal;
                                TextBlockName2DimValMap.Add(textBlock.Name, dimName);
                                InlineUIContainer container = new InlineUIContainer(textBlock);
                                caretPos.Paragraph.Inlines.InsertAfter(il, container);
                            }

                        }
                        else if (offsetToCaretPos < 0)
                        {
                            // A negative offset means this inline starts after the boundary, so
                            // the block is inserted before it.
                            TextBlock textBlock = new TextBlock();
                            textBlock.Name = "tb" + TextBlockName2DimValMap.Count.ToString();
                            textBlock.Text = resolvedVal;
                            TextBlockName2DimValMap.Add(textBlock.Name, dimName);
                            InlineUIContainer container = new InlineUIContainer(textBlock);
                            caretPos.Paragraph.Inlines.InsertBefore(il, container);
                        }
                    }
                }
                else
                {
                    // With no paragraph at the caret, or an empty one, the block is appended to
                    // the first paragraph, which is recreated if missing.
                    Paragraph p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
                    if (p1 == null)//paragraph container was deleted, adding the container yet again
                    {
                        TBRich.Document.Blocks.Clear();

                        Paragraph p = new Paragraph();
                        TBRich.Document.Blocks.Add(p);
                        p1 = TBRich.Document.Blocks.FirstBlock as Paragraph;
                        if (p1 == null)
                            return;
                    }
                    TextBlock textBlock = new TextBlock();
                    textBlock.Name = "tb" + TextBlockName2DimValMap.Count.ToString();
                    textBlock.Text = resolvedVal;
                    TextBlockName2DimValMap.Add(textBlock.Name, dimName);
                    p1.Inlines.Add(textBlock);
                }
            }
            catch (Exception)
            {
            }
        }
        private void PreviewExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            // Paste is matched by the command's display text, case-insensitively; when the
            // clipboard holds no text the command is marked handled, so non-text clipboard content
            // never reaches the box.
            string command_name = ((RoutedUICommand)e.Command).Text;
            if (String.Compare(command_name, "Paste", true) == 0)
            {
                if (!(Clipboard.ContainsText()))
                    e.Handled = true;
            }
        }
    }

}
