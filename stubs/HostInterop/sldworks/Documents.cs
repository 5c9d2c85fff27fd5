// Stand-in for the host CAD program's COM interop API: model documents (parts and assemblies),
// their features, sketches, selections, configurations and custom properties. It records what the
// code asks for in plain objects and does no geometry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swdimxpert;

namespace SolidWorks.Interop.sldworks
{
    public partial interface IModelDoc2
    {
        object AddConfiguration3(string name, string comment, string alternateName, int options);
        bool DeleteConfiguration2(string name);
        bool ShowConfiguration2(string name);
        object GetActiveConfiguration();
        object GetConfigurationNames();
        object Parameter(string name);
        bool EditRebuild3();
        int Save2(bool silent);
        int SaveAsSilent(string newName, bool saveAsCopy);
        string GetTitle();
        /// <summary>The author recorded in the document's summary information.</summary>
        string GetAuthor();
    }

    public interface ModelDoc2 : IModelDoc2
    {
    }

    public interface IPartDoc
    {
        object MaterialPropertyValues { get; set; }
        object FirstFeature();
        object FeatureByName(string name);
        object GetPartBox(bool rounded);
    }

    public interface PartDoc : IPartDoc
    {
    }

    public interface AssemblyDoc
    {
        object GetBox(int options);
    }

    public interface ModelDocExtension
    {
        bool SelectByID2(string name, string type, double x, double y, double z, bool append, int mark, object callout, int selectOption);
        int GetUserPreferenceInteger(int userPreferenceValue, int userPreferenceOption);
        bool GetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption);
        bool SetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption, bool onFlag);
        DimXpertManager get_DimXpertManager(string configurationName, bool createSchema);
    }

    public interface SelectionMgr
    {
        object GetSelectedObject6(int index, int mark);
        bool DeSelect2(int index, int mark);
        SelectData CreateSelectData();
    }

    public interface SelectData
    {
        int Mark { get; set; }
    }

    public interface Entity
    {
        bool Select4(bool append, SelectData data);
    }

    public interface Face2
    {
    }

    public interface FeatureManager
    {
        int GetFeatureCount(bool topLevelOnly);
        object[] GetFeatures(bool topLevelOnly);
        /// <summary>How many features of the history are not rolled back; the feature count when at the end.</summary>
        int GetRollbackPosition();
        /// <summary>Rolls the history back to just after that many features; false for a position outside it.</summary>
        bool SetRollbackPosition(int position);
        /// <summary>Raised after the rollback position changed.</summary>
        event EventHandler RollbackChanged;
        /// <summary>How many features of the history lie above the freeze bar (frozen); 0 when none.</summary>
        int GetFreezePosition();
    }

    public interface IFeature
    {
        string Name { get; set; }
        string GetTypeName();
        string GetTypeName2();
        object GetNextFeature();
        string GetNameForSelection(out string selectionType);
        int GetFaceCount();
        object[] GetFaces();
        bool SetSuppression2(int suppressionState, int configurationOption, object configurationNames);
        /// <summary>The comment the author left on the feature; empty when there is none.</summary>
        string GetComment();
    }

    public interface Feature : IFeature
    {
    }

    public interface RefPlane
    {
        bool Select2(bool append, int mark);
    }

    public interface IDimension
    {
        int SetValue2(double newValue, int whichConfigurations);
    }

    public interface ICustomPropertyManager
    {
        int Add2(string fieldName, int fieldType, string fieldValue);
        int Delete(string fieldName);
        string Get(string fieldName);
        object GetNames();
        int Set(string fieldName, string fieldValue);
    }

    public interface IConfiguration
    {
        string Name { get; set; }
        string Comment { get; set; }
        string AlternateName { get; set; }
        bool UseAlternateNameInBOM { get; set; }
        ICustomPropertyManager CustomPropertyManager { get; }
        object GetDisplayStates();
        bool DeleteDisplayState(string name);
        object GetRootComponent();
    }

    public interface Configuration : IConfiguration
    {
    }

    public interface ConfigurationManager
    {
        Configuration ActiveConfiguration { get; }
    }

    public partial interface IComponent2
    {
    }

    public interface Component2 : IComponent2
    {
    }

    public interface DimXpertManager
    {
        object DimXpertPart { get; }
    }

    /// <summary>
    /// One open document of a session. The kinds (part, assembly, drawing) derive from it.
    /// </summary>
    public abstract class ModelDocument : ModelDoc2, ModelDocExtension, SelectionMgr, FeatureManager, ConfigurationManager
    {
        private readonly Dictionary<int, bool> toggles = new Dictionary<int, bool>();
        private readonly Dictionary<string, DimXpertManagerItem> dimXpertManagers = new Dictionary<string, DimXpertManagerItem>();
        private SketchItem activeSketch;
        private int featureCount;

        protected ModelDocument(BelnezoWorksClass application, string pathName, string kind)
        {
            Application = application;
            PathName = pathName ?? "";
            FromFile = PathName.Length > 0;
            Title = FromFile ? Path.GetFileName(PathName) : application.NextTitle(kind);
            ActiveConfigurationItem = new ConfigurationItem(this, "Default");
            Configurations.Add(ActiveConfigurationItem);
        }

        public BelnezoWorksClass Application { get; }
        public string PathName { get; private set; }
        public string Title { get; private set; }
        /// <summary>True for a document opened from a file, whose content the stand-in never reads.</summary>
        public bool FromFile { get; }
        public bool Visible { get; set; } = true;
        public bool AddToDB { get; private set; }
        public abstract swDocumentTypes_e DocumentType { get; }

        /// <summary>The feature history, in order.</summary>
        public List<FeatureItem> Features { get; } = new List<FeatureItem>();
        public List<object> Selection { get; } = new List<object>();
        public List<ConfigurationItem> Configurations { get; } = new List<ConfigurationItem>();
        public ConfigurationItem ActiveConfigurationItem { get; private set; }
        /// <summary>Dimension values set through Parameter(name), by name.</summary>
        public Dictionary<string, DimensionItem> Dimensions { get; } = new Dictionary<string, DimensionItem>();
        /// <summary>Integer document preferences; a preference never set reads 0.</summary>
        public Dictionary<int, int> Integers { get; } = new Dictionary<int, int>();
        /// <summary>Named views shown, in order.</summary>
        public List<string> ViewsShown { get; } = new List<string>();
        public int Rebuilds { get; private set; }
        public string Author { get; set; } = "";
        /// <summary>Features not rolled back; null while the history is rolled to its end.</summary>
        private int? rollbackPosition;
        public int Saves { get; private set; }

        public new int GetType() => (int)DocumentType;
        public string GetPathName() => PathName;
        public string GetTitle() => Title;
        public string GetAuthor() => Author;

        public dynamic SelectionManager { get => this; set { } }
        public FeatureManager FeatureManager => this;
        public ModelDocExtension Extension => this;
        public ConfigurationManager ConfigurationManager => this;
        public Configuration ActiveConfiguration => ActiveConfigurationItem;

        public bool SetUserPreferenceToggle(int userPreferenceValue, bool onFlag)
        {
            toggles[userPreferenceValue] = onFlag;
            return true;
        }

        public bool SetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption, bool onFlag) => SetUserPreferenceToggle(userPreferenceValue, onFlag);

        public bool GetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption) => toggles.TryGetValue(userPreferenceValue, out bool on) && on;

        public int GetUserPreferenceInteger(int userPreferenceValue, int userPreferenceOption) => Integers.TryGetValue(userPreferenceValue, out int value) ? value : 0;

        public void ShowNamedView2(string vName, int viewId) => ViewsShown.Add(vName);
        public void GraphicsRedraw2() { }
        public void ViewZoomtofit2() { }
        public void ResetBlockingState() { }
        public void SetTitle2(string newTitle) => Title = newTitle;
        public void SetAddToDB(bool setting) => AddToDB = setting;

        public bool EditRebuild3()
        {
            Rebuilds++;
            return true;
        }

        public int Save2(bool silent) => SaveAs3(PathName, 0, 0);

        public int SaveAsSilent(string newName, bool saveAsCopy) => SaveAs3(newName, 0, saveAsCopy ? 2 : 0);

        /// <summary>
        /// Writes a plain-text description of what the document holds to the file, so a run shows
        /// what was built. Returns 0 on success, 1 when there is no path.
        /// </summary>
        public int SaveAs3(string newName, int saveAsVersion, int options)
        {
            if (string.IsNullOrEmpty(newName))
                return 1;
            File.WriteAllText(newName, Describe());
            Saves++;
            if ((options & 2) == 0)
            {
                PathName = newName;
                Title = Path.GetFileName(newName);
            }
            return 0;
        }

        /// <summary>What the document holds, one item per line.</summary>
        public virtual string Describe()
        {
            var text = new StringBuilder();
            text.AppendLine(DocumentType + " " + Title);
            foreach (ConfigurationItem configuration in Configurations)
                text.AppendLine("Configuration " + configuration.Name);
            foreach (FeatureItem feature in Features)
                text.AppendLine(feature.ToString());
            return text.ToString();
        }

        // Selection

        public void ClearSelection() => Selection.Clear();
        public void ClearSelection2(bool all) => Selection.Clear();

        public bool SelectByID(string name, string type, double x, double y, double z) => SelectByID2(name, type, x, y, z, false, 0, null, 0);

        /// <summary>
        /// Selects a named feature or drawing view. A pick by position alone (empty name) needs
        /// geometry, which the stand-in does not have, so it selects nothing.
        /// </summary>
        public bool SelectByID2(string name, string type, double x, double y, double z, bool append, int mark, object callout, int selectOption)
        {
            if (!append)
                Selection.Clear();
            object found = string.IsNullOrEmpty(name) ? null : FindByName(name, type);
            if (found == null)
                return false;
            Select(found, true);
            return true;
        }

        protected virtual object FindByName(string name, string type)
        {
            string featureName = name.Split('@')[0];
            return Features.Find(f => string.Equals(f.Name, featureName, StringComparison.OrdinalIgnoreCase));
        }

        internal void Select(object item, bool append)
        {
            if (!append)
                Selection.Clear();
            if (!Selection.Contains(item))
                Selection.Add(item);
        }

        public object GetSelectedObject6(int index, int mark) => index >= 1 && index <= Selection.Count ? Selection[index - 1] : null;

        public bool DeSelect2(int index, int mark)
        {
            if (index < 1 || index > Selection.Count)
                return false;
            Selection.RemoveAt(index - 1);
            return true;
        }

        public SelectData CreateSelectData() => new SelectDataItem();

        // Sketches and features

        public FeatureItem AddFeature(FeatureItem feature)
        {
            Features.Add(feature);
            return feature;
        }

        internal string NextFeatureName(string kind) => kind + (++featureCount);

        public object FirstFeature() => Features.FirstOrDefault();

        /// <summary>
        /// A feature by name. A document opened from a file holds the features the code names, as
        /// the stand-in does not read the file; a document built in this session holds only its own.
        /// </summary>
        public object FeatureByName(string name)
        {
            FeatureItem feature = Features.Find(f => f.Name == name);
            if (feature == null && FromFile)
                feature = AddFeature(new FeatureItem(this, "Unknown", name));
            return feature;
        }

        public int GetFeatureCount(bool topLevelOnly) => Features.Count;
        public object[] GetFeatures(bool topLevelOnly) => Features.Cast<object>().ToArray();
        public event EventHandler RollbackChanged;
        public int GetRollbackPosition() => rollbackPosition ?? Features.Count;
        /// <summary>Features above the freeze bar are frozen: the history is not rolled back past them.</summary>
        public int FreezePosition { get; set; }
        public int GetFreezePosition() => FreezePosition;

        /// <summary>A position above the freeze bar rolls back to the bar.</summary>
        public bool SetRollbackPosition(int position)
        {
            if (position < 0 || position > Features.Count)
                return false;
            position = Math.Max(position, FreezePosition);
            int? newPosition = position == Features.Count ? (int?)null : position;
            if (newPosition != rollbackPosition)
            {
                rollbackPosition = newPosition;
                RollbackChanged?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>The sketch being edited, or null.</summary>
        public SketchItem ActiveSketch => activeSketch;

        /// <summary>
        /// Opens a sketch on the selected plane, or closes the open one, which then stays selected.
        /// </summary>
        public void InsertSketch2(bool updateEditRebuild)
        {
            if (activeSketch != null)
            {
                CloseSketch();
                return;
            }
            var plane = Selection.OfType<FeatureItem>().FirstOrDefault();
            activeSketch = new SketchItem(this, NextFeatureName("Sketch"), plane?.Name ?? "");
        }

        public void InsertSketch() => InsertSketch2(true);

        private SketchItem CloseSketch()
        {
            SketchItem sketch = activeSketch;
            activeSketch = null;
            AddFeature(sketch);
            Select(sketch, false);
            return sketch;
        }

        private object AddSegment(string kind, params double[] points)
        {
            if (activeSketch == null)
                return null;
            var segment = new SketchSegmentItem(kind, points);
            activeSketch.Segments.Add(segment);
            return segment;
        }

        public object CreateLineVB(double x1, double y1, double z1, double x2, double y2, double z2) => AddSegment("Line", x1, y1, z1, x2, y2, z2);

        public object CreateCircle2(double xc, double yc, double zc, double xp, double yp, double zp) => AddSegment("Circle", xc, yc, zc, xp, yp, zp);

        public object CreateCircleByRadius2(double xc, double yc, double zc, double radius) => AddSegment("Circle", xc, yc, zc, radius);

        /// <summary>An arc from centre, start and end points; direction 1 or -1 gives its sense.</summary>
        public object CreateArc2(double xc, double yc, double zc, double xp1, double yp1, double zp1, double xp2, double yp2, double zp2, short direction)
        {
            var arc = (SketchSegmentItem)AddSegment("Arc", xc, yc, zc, xp1, yp1, zp1, xp2, yp2, zp2);
            if (arc != null)
                arc.Direction = direction;
            return arc;
        }

        /// <summary>A reference plane through three points, numbered after the planes the document has.</summary>
        public object CreatePlaneFixed2(object p1, object p2, object p3, bool useNormal)
        {
            var plane = new FeatureItem(this, "RefPlane", "Plane" + (Features.Count(f => f.TypeName == "RefPlane") + 1));
            plane.Points = new[] { p1, p2, p3 }.SelectMany(p => ((double[])p)).ToArray();
            AddFeature(plane);
            Select(plane, false);
            return plane;
        }

        /// <summary>
        /// A reference plane at a distance (Depth, negative when flipped) from the selected plane,
        /// named in OffsetFrom and numbered as above; null when no plane is selected.
        /// </summary>
        public object CreatePlaneAtOffset3(double val, bool flipDir, bool autoSize)
        {
            var from = Selection.OfType<FeatureItem>().FirstOrDefault(f => f.TypeName == "RefPlane");
            if (from == null)
                return null;
            var plane = new FeatureItem(this, "RefPlane", "Plane" + (Features.Count(f => f.TypeName == "RefPlane") + 1)) { Depth = flipDir ? -val : val, OffsetFrom = from.Name };
            AddFeature(plane);
            Select(plane, false);
            return plane;
        }

        /// <summary>
        /// Extrudes the open sketch (or the selected one) by depth1. Returns the new feature,
        /// which is then selected, or null when there is no sketch.
        /// </summary>
        public object FeatureExtrusion(bool singleDirection, bool flip, bool direction, int endCondition1, int endCondition2, double depth1, double depth2,
            bool draft1, bool draft2, bool draftOutward1, bool draftOutward2, double draftAngle1, double draftAngle2,
            bool offsetReverse1, bool offsetReverse2, bool translateSurface1, bool translateSurface2, bool merge, bool useFeatureScope, bool useAutoSelect)
            => SketchFeature("Extrusion", "Extrude", direction, endCondition1, depth1);

        /// <summary>Cuts the open sketch (or the selected one); as FeatureExtrusion otherwise.</summary>
        public object FeatureCut(bool singleDirection, bool flip, bool direction, int endCondition1, int endCondition2, double depth1, double depth2,
            bool draft1, bool draft2, bool draftOutward1, bool draftOutward2, double draftAngle1, double draftAngle2,
            bool offsetReverse1, bool offsetReverse2, bool translateSurface1, bool translateSurface2, bool normalCut, bool useFeatureScope, bool useAutoSelect)
            => SketchFeature("Cut", "Cut-Extrude", direction, endCondition1, depth1);

        private FeatureItem SketchFeature(string typeName, string kind, bool direction, int endCondition, double depth)
        {
            SketchItem sketch = activeSketch != null ? CloseSketch() : Selection.OfType<SketchItem>().FirstOrDefault();
            if (sketch == null || sketch.Segments.Count == 0)
                return null;
            var feature = new FeatureItem(this, typeName, NextFeatureName(kind))
            {
                Sketch = sketch,
                Depth = depth,
                EndCondition = endCondition,
                Direction = direction,
            };
            AddFeature(feature);
            Select(feature, false);
            return feature;
        }

        /// <summary>Names and colours the selected feature.</summary>
        public bool SelectedFeatureProperties(int rgbColor, double ambient, double diffuse, double specular, double shininess, double transparency, double emission,
            bool usePartProperties, bool suppressed, string featureName)
        {
            var feature = Selection.OfType<FeatureItem>().FirstOrDefault();
            if (feature == null)
                return false;
            feature.Colour = rgbColor;
            feature.Suppressed = suppressed;
            if (!string.IsNullOrEmpty(featureName))
                feature.Name = featureName;
            return true;
        }

        // Configurations

        public object AddConfiguration3(string name, string comment, string alternateName, int options)
        {
            if (Configurations.Any(c => c.Name == name))
                return null;
            var configuration = new ConfigurationItem(this, name) { Comment = comment, AlternateName = alternateName };
            Configurations.Add(configuration);
            if ((options & (int)swConfigurationOptions2_e.swConfigOption_DontActivate) == 0)
                ActiveConfigurationItem = configuration;
            return configuration;
        }

        public bool DeleteConfiguration2(string name)
        {
            ConfigurationItem configuration = Configurations.Find(c => c.Name == name);
            if (configuration == null || configuration == ActiveConfigurationItem)
                return false;
            return Configurations.Remove(configuration);
        }

        public bool ShowConfiguration2(string name)
        {
            ConfigurationItem configuration = Configurations.Find(c => c.Name == name);
            if (configuration == null)
                return false;
            ActiveConfigurationItem = configuration;
            return true;
        }

        public object GetActiveConfiguration() => ActiveConfigurationItem;
        public object GetConfigurationNames() => Configurations.Select(c => c.Name).ToArray();

        /// <summary>A dimension by its full name; it is kept from the first time it is asked for.</summary>
        public object Parameter(string name)
        {
            if (!Dimensions.TryGetValue(name, out DimensionItem dimension))
                Dimensions[name] = dimension = new DimensionItem(name);
            return dimension;
        }

        public DimXpertManager get_DimXpertManager(string configurationName, bool createSchema)
        {
            if (!dimXpertManagers.TryGetValue(configurationName ?? "", out DimXpertManagerItem manager) && createSchema)
                dimXpertManagers[configurationName ?? ""] = manager = new DimXpertManagerItem();
            return manager;
        }

        public override string ToString() => DocumentType + " " + Title;
    }

    public class PartDocument : ModelDocument, PartDoc
    {
        public PartDocument(BelnezoWorksClass application, string pathName) : base(application, pathName, "Part")
        {
            // A new part starts with the three default planes through the origin.
            foreach (string name in new[] { "Plane1", "Plane2", "Plane3" })
                AddFeature(new FeatureItem(this, "RefPlane", name));
        }

        public override swDocumentTypes_e DocumentType => swDocumentTypes_e.swDocPART;

        /// <summary>Colour (red, green, blue), then ambient, diffuse, specular, shininess, transparency and emission.</summary>
        public object MaterialPropertyValues { get; set; } = new double[] { 0.8, 0.8, 0.8, 1, 1, 0.5, 0.4, 0, 0 };

        /// <summary>The stand-in has no geometry, so the box is empty.</summary>
        public object GetPartBox(bool rounded) => new double[6];
    }

    public class AssemblyDocument : ModelDocument, AssemblyDoc
    {
        public AssemblyDocument(BelnezoWorksClass application, string pathName) : base(application, pathName, "Assem")
        {
        }

        public override swDocumentTypes_e DocumentType => swDocumentTypes_e.swDocASSEMBLY;

        /// <summary>The components; an opened assembly is not read, so it has none until added.</summary>
        public ComponentItem RootComponent { get; } = new ComponentItem("", swDocumentTypes_e.swDocASSEMBLY);

        public object GetBox(int options) => new double[6];
    }

    /// <summary>
    /// One feature of the history: a reference plane, a sketch, an extrusion or a cut.
    /// </summary>
    public class FeatureItem : Feature, RefPlane, Entity
    {
        public FeatureItem(ModelDocument document, string typeName, string name)
        {
            Document = document;
            TypeName = typeName;
            Name = name;
        }

        public ModelDocument Document { get; }
        public string Name { get; set; }
        public string TypeName { get; }
        public int Colour { get; set; }
        public bool Suppressed { get; set; }
        public string Comment { get; set; } = "";
        /// <summary>The profile of an extrusion or a cut.</summary>
        public SketchItem Sketch { get; set; }
        public double Depth { get; set; }
        public int EndCondition { get; set; }
        public bool Direction { get; set; }
        /// <summary>The points a reference plane was made through (x, y, z each).</summary>
        public double[] Points { get; set; }
        /// <summary>The plane an offset reference plane was made from.</summary>
        public string OffsetFrom { get; set; }

        public string GetTypeName() => TypeName;
        public string GetTypeName2() => TypeName;
        public string GetComment() => Comment;

        public object GetNextFeature()
        {
            int index = Document.Features.IndexOf(this);
            return index >= 0 && index + 1 < Document.Features.Count ? Document.Features[index + 1] : null;
        }

        public string GetNameForSelection(out string selectionType)
        {
            selectionType = TypeName == "RefPlane" ? "PLANE" : TypeName == "ProfileFeature" ? "SKETCH" : "BODYFEATURE";
            return Name + "@" + Document.Title;
        }

        /// <summary>The stand-in has no faces.</summary>
        public int GetFaceCount() => 0;
        public object[] GetFaces() => null;

        public bool SetSuppression2(int suppressionState, int configurationOption, object configurationNames)
        {
            Suppressed = suppressionState == (int)swFeatureSuppressionAction_e.swSuppressFeature;
            return true;
        }

        public bool Select2(bool append, int mark)
        {
            Document.Select(this, append);
            return true;
        }

        public bool Select4(bool append, SelectData data)
        {
            Document.Select(this, append);
            return true;
        }

        public override string ToString()
        {
            string text = TypeName + " " + Name;
            if (Sketch != null)
                text += " from " + Sketch.Name + " depth " + Depth;
            if (Colour != 0)
                text += " colour " + Colour;
            return Suppressed ? text + " (suppressed)" : text;
        }
    }

    public class SketchItem : FeatureItem
    {
        public SketchItem(ModelDocument document, string name, string plane) : base(document, "ProfileFeature", name)
        {
            Plane = plane;
        }

        /// <summary>The name of the plane the sketch was opened on.</summary>
        public string Plane { get; }
        public List<SketchSegmentItem> Segments { get; } = new List<SketchSegmentItem>();

        public override string ToString() => base.ToString() + " on " + Plane + ": " + string.Join("; ", Segments);
    }

    public class SketchSegmentItem
    {
        public SketchSegmentItem(string kind, double[] points)
        {
            Kind = kind;
            Points = points;
        }

        /// <summary>Line, Circle or Arc.</summary>
        public string Kind { get; }
        /// <summary>The coordinates as given: line ends; circle centre and a point or radius; arc centre, start, end.</summary>
        public double[] Points { get; }
        /// <summary>The sense of an arc (1 or -1).</summary>
        public int Direction { get; set; }

        public override string ToString() => Kind + " " + string.Join(" ", Points.Select(p => p.ToString("0.######", System.Globalization.CultureInfo.InvariantCulture)));
    }

    public class SelectDataItem : SelectData
    {
        public int Mark { get; set; }
    }

    public class DimensionItem : IDimension
    {
        public DimensionItem(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public double Value { get; set; }

        public int SetValue2(double newValue, int whichConfigurations)
        {
            Value = newValue;
            return 0;
        }
    }

    public class ConfigurationItem : Configuration
    {
        public ConfigurationItem(ModelDocument document, string name)
        {
            Document = document;
            Name = name;
            DisplayStates.Add("Display State-1");
        }

        public ModelDocument Document { get; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public string AlternateName { get; set; }
        public bool UseAlternateNameInBOM { get; set; }
        public List<string> DisplayStates { get; } = new List<string>();
        public CustomPropertyManagerItem CustomProperties { get; } = new CustomPropertyManagerItem();
        public ICustomPropertyManager CustomPropertyManager => CustomProperties;

        public object GetDisplayStates() => DisplayStates.ToArray();
        public bool DeleteDisplayState(string name) => DisplayStates.Count > 1 && DisplayStates.Remove(name);
        public object GetRootComponent() => (Document as AssemblyDocument)?.RootComponent;
    }

    /// <summary>Custom properties by name, each with its type code and value.</summary>
    public class CustomPropertyManagerItem : ICustomPropertyManager
    {
        public Dictionary<string, KeyValuePair<int, string>> Properties { get; } = new Dictionary<string, KeyValuePair<int, string>>();

        /// <summary>Adds a property; an existing name keeps its value and gives 0.</summary>
        public int Add2(string fieldName, int fieldType, string fieldValue)
        {
            if (Properties.ContainsKey(fieldName))
                return 0;
            Properties[fieldName] = new KeyValuePair<int, string>(fieldType, fieldValue);
            return 1;
        }

        public int Delete(string fieldName) => Properties.Remove(fieldName) ? 0 : 1;
        public string Get(string fieldName) => Properties.TryGetValue(fieldName, out var value) ? value.Value : "";
        public object GetNames() => Properties.Count == 0 ? null : Properties.Keys.ToArray();

        public int Set(string fieldName, string fieldValue)
        {
            if (!Properties.TryGetValue(fieldName, out var value))
                return 1;
            Properties[fieldName] = new KeyValuePair<int, string>(value.Key, fieldValue);
            return 0;
        }
    }

    public class ComponentItem : Component2
    {
        public ComponentItem(string name, swDocumentTypes_e type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public swDocumentTypes_e Type { get; }
        public List<ComponentItem> Children { get; } = new List<ComponentItem>();

        public dynamic GetChildren() => Children.Cast<object>().ToArray();
        public new int GetType() => (int)Type;
    }

    public class DimXpertManagerItem : DimXpertManager
    {
        public DimXpertPartItem Part { get; } = new DimXpertPartItem();
        public object DimXpertPart => Part;
    }
}
