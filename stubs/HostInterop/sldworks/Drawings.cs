// Stand-in for the host CAD program's COM interop API: drawings, their sheets, views, tables,
// annotations and balloons. It records what the code places in plain objects and does no
// geometry: a view has no size, a table no row heights.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// Imitates the host program's drawing API with plain records. A DrawingDocument starts with
    /// one SheetItem, which owns the ViewItems and TableItems placed on it, and model-annotation
    /// and balloon requests go into the document's Annotations list. Each view the document creates
    /// is also selected. The projected-view, balloon and selected-view annotation calls read that
    /// selection, so a view has to be created before a view, balloons or annotations can be based
    /// on it.
    /// </summary>
    public interface DrawingDoc
    {
        Sheet GetCurrentSheet();
        View GetFirstView();
        View CreateDrawViewFromModelView3(string modelName, string viewName, double locX, double locY, double locZ);
        View CreateUnfoldedViewAt3(double x, double y, double z, bool notAligned);
        bool GenerateViewPaletteViews(string fileName);
        bool ForceRebuild();
        object[] InsertModelAnnotations3(int option, int types, bool allViews, bool duplicateDims, bool hiddenFeatureDims, bool usePlacementInSketch);
        AutoBalloonOptions CreateAutoBalloonOptions();
        object AutoBalloon5(AutoBalloonOptions options);
    }

    public interface Sheet
    {
        TitleBlock TitleBlock { get; }
        dynamic GetViews();
        object GetProperties2();
        bool SetProperties2(int paperSize, int templateIn, double scale1, double scale2, bool firstAngle, double width, double height, bool sameCustomProps);
        int GetSize(ref double width, ref double height);
        string GetSheetFormatName();
        void SetTemplateName(string fileName);
        int ReloadTemplate(bool keepModifications);
        RevisionTableAnnotation InsertRevisionTable(bool useAnchorPoint, double x, double y, int anchorType, string tableTemplate);
    }

    public interface TitleBlock
    {
        bool GetExtents(ref double minX, ref double minY, ref double maxX, ref double maxY);
    }

    public partial interface IView
    {
        TableAnnotation GetFirstTableAnnotation2();
    }

    public interface View : IView
    {
    }

    public interface TableAnnotation
    {
        int Type { get; }
        int AnchorType { get; set; }
        int RowCount { get; }
        int ColumnCount { get; }
        TableAnnotation GetNext();
        Annotation GetAnnotation();
        double GetRowHeight(int index);
        double GetColumnWidth(int index);
    }

    public interface BomTableAnnotation
    {
    }

    public interface RevisionTableAnnotation
    {
        object AddRevision(string label);
    }

    public interface Annotation
    {
        dynamic GetPosition();
        bool SetPosition(double x, double y, double z);
    }

    public interface AutoBalloonOptions
    {
        int Layout { get; set; }
        bool ReverseDirection { get; set; }
        bool IgnoreMultiple { get; set; }
        bool InsertMagneticLine { get; set; }
        bool LeaderAttachmentToFaces { get; set; }
        int Style { get; set; }
        int Size { get; set; }
        int UpperTextContent { get; set; }
        string Layername { get; set; }
        int ItemNumberStart { get; set; }
        int ItemNumberIncrement { get; set; }
        int ItemOrder { get; set; }
        bool EditBalloons { get; set; }
        int EditBalloonOption { get; set; }
    }

    /// <summary>
    /// A drawing: sheets of views, tables and annotations.
    /// </summary>
    public class DrawingDocument : ModelDocument, DrawingDoc
    {
        private int viewCount;

        public DrawingDocument(BelnezoWorksClass application, string pathName, int paperSize, double width, double height)
            : base(application, pathName, "Draw")
        {
            Sheets.Add(new SheetItem(this, "Sheet1", paperSize, width, height));
        }

        public override swDocumentTypes_e DocumentType => swDocumentTypes_e.swDocDRAWING;

        public List<SheetItem> Sheets { get; } = new List<SheetItem>();
        /// <summary>
        /// This is always the first sheet in the list, and the constructor adds only one. The host
        /// program instead returns whichever sheet is active in a drawing that can hold several.
        /// </summary>
        public SheetItem CurrentSheet => Sheets[0];
        /// <summary>The models whose palette views were generated.</summary>
        public List<string> PaletteViewsOf { get; } = new List<string>();
        /// <summary>Model annotations inserted and balloons placed, in order.</summary>
        public List<AnnotationItem> Annotations { get; } = new List<AnnotationItem>();

        public Sheet GetCurrentSheet() => CurrentSheet;

        /// <summary>The sheet's own view, which holds the sheet's tables.</summary>
        public View GetFirstView() => CurrentSheet.SheetView;

        /// <summary>
        /// A view of one of the model's standard named views ("*Front", "*Top" ...), which is then
        /// selected. Null when the model is not found or the view name is unknown.
        /// </summary>
        public View CreateDrawViewFromModelView3(string modelName, string viewName, double locX, double locY, double locZ)
        {
            if (string.IsNullOrEmpty(modelName) || !File.Exists(modelName) || !ViewItem.StandardViews.Contains(viewName))
                return null;
            var view = new ViewItem(CurrentSheet, NextViewName(), (int)swDrawingViewTypes_e.swDrawingNamedView, modelName, locX, locY)
            {
                Orientation = viewName,
            };
            return AddView(view);
        }

        /// <summary>A view projected from the selected view; null when no view is selected.</summary>
        public View CreateUnfoldedViewAt3(double x, double y, double z, bool notAligned)
        {
            ViewItem baseView = Selection.OfType<ViewItem>().LastOrDefault();
            if (baseView == null)
                return null;
            var view = new ViewItem(CurrentSheet, NextViewName(), (int)swDrawingViewTypes_e.swDrawingProjectedView, baseView.ModelName, x, y)
            {
                BaseView = baseView,
            };
            return AddView(view);
        }

        private ViewItem AddView(ViewItem view)
        {
            CurrentSheet.Views.Add(view);
            Select(view, false);
            return view;
        }

        private string NextViewName() => "View" + (++viewCount);

        public bool GenerateViewPaletteViews(string fileName)
        {
            PaletteViewsOf.Add(fileName);
            return true;
        }

        public bool ForceRebuild() => EditRebuild3();

        /// <summary>
        /// Records the request. The opened model is not read, so it carries no annotations to bring
        /// in and none is returned.
        /// </summary>
        public object[] InsertModelAnnotations3(int option, int types, bool allViews, bool duplicateDims, bool hiddenFeatureDims, bool usePlacementInSketch)
        {
            Annotations.Add(new AnnotationItem("ModelAnnotations", types, allViews ? CurrentSheet.Views.Select(v => v.Name) : Selection.OfType<ViewItem>().Select(v => v.Name)));
            return new object[0];
        }

        public AutoBalloonOptions CreateAutoBalloonOptions() => new AutoBalloonOptionsItem();

        /// <summary>Records balloons asked for on the selected views, with their options.</summary>
        public object AutoBalloon5(AutoBalloonOptions options)
        {
            Annotations.Add(new AnnotationItem("Balloons", options.Style, Selection.OfType<ViewItem>().Select(v => v.Name)) { Options = options });
            // Returns an empty array, where the host returns the balloons it created. No balloon
            // is placed here.
            return new object[0];
        }

        protected override object FindByName(string name, string type)
        {
            if (type == "DRAWINGVIEW")
                return Sheets.SelectMany(s => s.Views).FirstOrDefault(v => v.Name == name);
            return base.FindByName(name, type);
        }

        public override string Describe()
        {
            var text = new StringBuilder(base.Describe());
            foreach (SheetItem sheet in Sheets)
                text.Append(sheet.Describe());
            foreach (AnnotationItem annotation in Annotations)
                text.AppendLine(annotation.ToString());
            return text.ToString();
        }
    }

    public class SheetItem : Sheet
    {
        public SheetItem(DrawingDocument drawing, string name, int paperSize, double width, double height)
        {
            Drawing = drawing;
            Name = name;
            Width = width;
            Height = height;
            Properties = new double[] { paperSize, paperSize, 1, 1, 0, width, height, 0 };
            SheetView = new ViewItem(this, name, (int)swDrawingViewTypes_e.swDrawingSheet, "", 0, 0);
        }

        public DrawingDocument Drawing { get; }
        public string Name { get; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        /// <summary>Paper size, template, scale numerator and denominator, first angle (1) or third (0), width, height, same custom properties.</summary>
        public double[] Properties { get; private set; }
        public string FormatName { get; private set; } = "";
        public string TemplateName { get; private set; } = "";
        public ViewItem SheetView { get; }
        public List<ViewItem> Views { get; } = new List<ViewItem>();
        public List<TableItem> Tables { get; } = new List<TableItem>();

        /// <summary>The stand-in does not read sheet formats, so a sheet has no title block.</summary>
        public TitleBlock TitleBlock => null;

        public dynamic GetViews() => Views.Count == 0 ? null : Views.Cast<object>().ToArray();
        public object GetProperties2() => Properties.ToArray();

        public bool SetProperties2(int paperSize, int templateIn, double scale1, double scale2, bool firstAngle, double width, double height, bool sameCustomProps)
        {
            Properties = new double[] { paperSize, templateIn, scale1, scale2, firstAngle ? 1 : 0, width, height, sameCustomProps ? 1 : 0 };
            Width = width;
            Height = height;
            return true;
        }

        public int GetSize(ref double width, ref double height)
        {
            width = Width;
            height = Height;
            return (int)Properties[0];
        }

        public string GetSheetFormatName() => FormatName;
        public void SetTemplateName(string fileName) => TemplateName = fileName;

        public int ReloadTemplate(bool keepModifications)
        {
            // Only the template name is copied into the format name. The template file is not
            // read, so the sheet format gains no title block or other contents, unlike the host,
            // which loads the format from the file. The result is always 0.
            FormatName = TemplateName;
            return 0;
        }

        public RevisionTableAnnotation InsertRevisionTable(bool useAnchorPoint, double x, double y, int anchorType, string tableTemplate)
        {
            // Only the template file's existence is checked. The anchor-point flag is ignored, and
            // the table gets no rows or columns from the template.
            if (!File.Exists(tableTemplate))
                return null;
            return AddTable(new TableItem(this, (int)swTableAnnotationType_e.swTableAnnotation_RevisionBlock, tableTemplate, anchorType, x, y));
        }

        internal TableItem AddTable(TableItem table)
        {
            Tables.Add(table);
            return table;
        }

        public string Describe()
        {
            var text = new StringBuilder();
            text.AppendLine("Sheet " + Name + " " + Width + " x " + Height + " format " + FormatName);
            foreach (ViewItem view in Views)
                text.AppendLine(view.ToString());
            foreach (TableItem table in Tables)
                text.AppendLine(table.ToString());
            return text.ToString();
        }
    }

    public class ViewItem : View
    {
        /// <summary>The named views every model has.</summary>
        public static readonly string[] StandardViews = { "*Front", "*Back", "*Left", "*Right", "*Top", "*Bottom", "*Isometric", "*Trimetric", "*Dimetric" };

        private double[] position;

        public ViewItem(SheetItem sheet, string name, int type, string modelName, double x, double y)
        {
            Sheet = sheet;
            Name = name;
            Type = type;
            ModelName = modelName;
            position = new[] { x, y };
        }

        public SheetItem Sheet { get; }
        public string Name { get; }
        public int Type { get; }
        public string ModelName { get; }
        /// <summary>The model view a named view shows.</summary>
        public string Orientation { get; set; }
        public ViewItem BaseView { get; set; }
        public int SuppressState { get; set; }
        public int UseSheetScale { get; set; }
        public string ReferencedConfiguration { get; set; } = "Default";
        public bool Exploded { get; private set; }
        public int DisplayMode { get; private set; }
        public bool DisplayEdges { get; private set; }
        /// <summary>The annotation kinds imported into the view (design, threads, dimension scheme, hidden, 3D view), or null.</summary>
        public bool[] ImportedAnnotations { get; private set; }

        public dynamic Position
        {
            get => position.ToArray();
            set => position = new[] { Convert.ToDouble(((System.Collections.IList)(object)value)[0]), Convert.ToDouble(((System.Collections.IList)(object)value)[1]) };
        }

        /// <summary>A view without geometry has no extent: its outline is its position.</summary>
        public dynamic GetOutline() => new[] { position[0], position[1], position[0], position[1] };
        public dynamic GetBaseView() => BaseView;
        public string GetName2() => Name;

        public bool ShowExploded(bool showIt)
        {
            Exploded = showIt;
            return true;
        }

        public bool GetDisplayEdgesInShadedMode() => DisplayEdges;

        public bool SetDisplayMode4(bool useParent, int mode, bool faceted, bool edges, bool cThreadHighQuality)
        {
            // The useParent, faceted and thread-quality flags are ignored. Only the display mode
            // and the edges flag are stored, and the result is always true.
            DisplayMode = mode;
            DisplayEdges = edges;
            return true;
        }

        public void ImportAnnotations(bool includeDesignAnnotations, bool includeCosmeticThreads, bool includeDimXpertAnnotations, bool includeHiddenFeatureItems, bool include3DViewAnnotations)
        {
            ImportedAnnotations = new[] { includeDesignAnnotations, includeCosmeticThreads, includeDimXpertAnnotations, includeHiddenFeatureItems, include3DViewAnnotations };
        }

        public BomTableAnnotation InsertBomTable4(bool useAnchorPoint, double x, double y, int anchorType, int bomType, string configuration, string tableTemplate, bool hidden, int indentedNumberingType, bool detailedCutList)
        {
            // The BOM type, configuration, hidden flag, numbering type, cut-list flag and
            // anchor-point flag are all ignored. The table is added to this view's sheet with the
            // view attached.
            if (!File.Exists(tableTemplate))
                return null;
            return Sheet.AddTable(new TableItem(Sheet, (int)swTableAnnotationType_e.swTableAnnotation_BillOfMaterials, tableTemplate, anchorType, x, y) { View = this });
        }

        /// <summary>The sheet's own view holds the sheet's tables; a drawing view holds none.</summary>
        public TableAnnotation GetFirstTableAnnotation2() => Type == (int)swDrawingViewTypes_e.swDrawingSheet ? Sheet.Tables.FirstOrDefault() : null;

        public override string ToString()
        {
            string text = "View " + Name + " type " + Type + " at " + position[0] + ", " + position[1];
            if (Orientation != null)
                text += " " + Orientation;
            if (BaseView != null)
                text += " from " + BaseView.Name;
            return text;
        }
    }

    /// <summary>A revision or bill-of-materials table.</summary>
    public class TableItem : TableAnnotation, BomTableAnnotation, RevisionTableAnnotation
    {
        public TableItem(SheetItem sheet, int type, string template, int anchorType, double x, double y)
        {
            Sheet = sheet;
            Type = type;
            Template = template;
            AnchorType = anchorType;
            Annotation = new AnnotationItem("Table", type, new string[0]) { X = x, Y = y };
        }

        public SheetItem Sheet { get; }
        public int Type { get; }
        public string Template { get; }
        public int AnchorType { get; set; }
        public ViewItem View { get; set; }
        public AnnotationItem Annotation { get; }
        /// <summary>The revisions added, in order.</summary>
        public List<string> Revisions { get; } = new List<string>();

        /// <summary>A header row, then one row per revision.</summary>
        public int RowCount => 1 + Revisions.Count;
        /// <summary>
        /// This is fixed at one column, and GetRowHeight and GetColumnWidth always give 0. The
        /// host's tables take their columns from the template and have real sizes.
        /// </summary>
        public int ColumnCount => 1;

        public TableAnnotation GetNext()
        {
            int index = Sheet.Tables.IndexOf(this);
            return index + 1 < Sheet.Tables.Count ? Sheet.Tables[index + 1] : null;
        }

        public Annotation GetAnnotation() => Annotation;
        public double GetRowHeight(int index) => 0;
        public double GetColumnWidth(int index) => 0;

        public object AddRevision(string label)
        {
            Revisions.Add(label);
            return label;
        }

        public override string ToString() => "Table type " + Type + " " + Path.GetFileName(Template) + " at " + Annotation.X + ", " + Annotation.Y + (View != null ? " for " + View.Name : "");
    }

    /// <summary>An annotation placed on the drawing, or a group of them asked for at once.</summary>
    public class AnnotationItem : Annotation
    {
        public AnnotationItem(string kind, int types, IEnumerable<string> views)
        {
            Kind = kind;
            Types = types;
            Views = views.ToList();
        }

        /// <summary>ModelAnnotations, Balloons or Table.</summary>
        public string Kind { get; }
        /// <summary>The annotation kinds (a bit set), balloon style or table type asked for.</summary>
        public int Types { get; }
        public List<string> Views { get; }
        public AutoBalloonOptions Options { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        public dynamic GetPosition() => new[] { X, Y, 0.0 };

        public bool SetPosition(double x, double y, double z)
        {
            X = x;
            Y = y;
            return true;
        }

        public override string ToString() => Kind + " " + Types + " on " + string.Join(", ", Views);
    }

    public class AutoBalloonOptionsItem : AutoBalloonOptions
    {
        public int Layout { get; set; }
        public bool ReverseDirection { get; set; }
        public bool IgnoreMultiple { get; set; }
        public bool InsertMagneticLine { get; set; }
        public bool LeaderAttachmentToFaces { get; set; }
        public int Style { get; set; }
        public int Size { get; set; }
        public int UpperTextContent { get; set; }
        public string Layername { get; set; }
        public int ItemNumberStart { get; set; }
        public int ItemNumberIncrement { get; set; }
        public int ItemOrder { get; set; }
        public bool EditBalloons { get; set; }
        public int EditBalloonOption { get; set; }
    }
}
