// Stand-in for the host CAD program's COM interop API: the application object (ProgID
// "BelnezoWorks.Application"). It keeps the documents, preferences and commands asked of it in
// plain objects and does no geometry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.sldworks
{
    public interface IBelnezoWorks
    {
        bool Visible { get; set; }
        bool CommandInProgress { get; set; }
        object ActiveDoc { get; }
        void DisplayStatusBar(bool onOff);
        string GetUserPreferenceStringValue(int userPreference);
        bool SetUserPreferenceStringValue(int userPreference, string value);
        bool GetUserPreferenceToggle(int userPreferenceToggle);
        void SetUserPreferenceToggle(int userPreferenceToggle, bool onFlag);
        string GetCurrentLanguage();
        string GetExecutablePath();
        object Frame();
        object NewPart();
        dynamic NewDocument(string templateName, int paperSize, double width, double height);
        ModelDoc2 OpenDoc6(string fileName, int type, int options, string configuration, ref int errors, ref int warnings);
        object ActivateDoc(string name);
        void CloseDoc(string name);
        bool CloseAllDocuments(bool includeUnsaved);
        string GetActiveConfigurationName(string fileName);
        object Command(int command, object arguments);
        /// <summary>Raised when another document, or none, becomes the active one.</summary>
        event EventHandler ActiveDocChanged;
        /// <summary>Raised when the task pane shows another of its panes.</summary>
        event EventHandler TaskPaneChanged;
    }

    [ComImport]
    [Guid("0F0C6B1E-2D2B-4C55-9E47-6C1B3F7A5A01")]
    [CoClass(typeof(BelnezoWorksClass))]
    public interface BelnezoWorks : IBelnezoWorks
    {
    }

    /// <summary>
    /// The window frame of a session. The stand-in has no window, so its handle is 0.
    /// </summary>
    public interface Frame
    {
        int GetHWnd();
    }

    /// <summary>
    /// One host command asked of a session, with the argument it was given.
    /// </summary>
    public class CommandCall
    {
        public int Id { get; set; }
        public object Argument { get; set; }
    }

    [ProgId("BelnezoWorks.Application")]
    public class BelnezoWorksClass : BelnezoWorks, Frame
    {
        // User preferences belong to the user, not to one session: every session of this process
        // shares them, as the host's sessions share the user's settings.
        private static readonly Dictionary<int, string> stringPreferences = new Dictionary<int, string>();
        private static readonly Dictionary<int, bool> togglePreferences = new Dictionary<int, bool>();

        private ModelDocument activeDoc;
        private int documentCount;

        public BelnezoWorksClass()
        {
            StatusBarVisible = true;
            // The host's own commands that the code reads as counts: the stand-in has no preview
            // buckets, no background processes and no tolerance state to report.
            CommandAnswers[(int)swconst.swCommands_e.swCommandsGetPreviewBucketPriorityIndex] = argument => 0L;
            CommandAnswers[(int)swconst.swCommands_e.swCommandsGetBackgroundProcessCount] = argument => 0L;
            CommandAnswers[100021] = argument => 0L;
        }

        /// <summary>Documents open in this session, in the order they were made or opened.</summary>
        public List<ModelDocument> Documents { get; } = new List<ModelDocument>();

        /// <summary>Documents closed in this session, kept so a run can show what was built.</summary>
        public List<ModelDocument> Closed { get; } = new List<ModelDocument>();

        /// <summary>Every host command asked of this session.</summary>
        public List<CommandCall> Commands { get; } = new List<CommandCall>();

        /// <summary>
        /// Answers of the host's commands by id. A command with no answer returns null.
        /// </summary>
        public Dictionary<int, Func<object, object>> CommandAnswers { get; } = new Dictionary<int, Func<object, object>>();

        public bool Visible { get; set; }
        public bool CommandInProgress { get; set; }
        public bool StatusBarVisible { get; private set; }
        public object ActiveDoc => activeDoc;
        public event EventHandler ActiveDocChanged;
        public event EventHandler TaskPaneChanged;
        private string taskPane = "";

        /// <summary>The pane the task pane shows, as the user picks it; another one raises TaskPaneChanged.</summary>
        public string TaskPane
        {
            get => taskPane;
            set
            {
                if (taskPane == value)
                    return;
                taskPane = value;
                TaskPaneChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        private ModelDocument Active
        {
            set
            {
                if (activeDoc == value)
                    return;
                activeDoc = value;
                ActiveDocChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void DisplayStatusBar(bool onOff)
        {
            StatusBarVisible = onOff;
        }

        public string GetUserPreferenceStringValue(int userPreference)
        {
            lock (stringPreferences)
                return stringPreferences.TryGetValue(userPreference, out string value) ? value : "";
        }

        public bool SetUserPreferenceStringValue(int userPreference, string value)
        {
            lock (stringPreferences)
                stringPreferences[userPreference] = value;
            return true;
        }

        public bool GetUserPreferenceToggle(int userPreferenceToggle)
        {
            lock (togglePreferences)
                return togglePreferences.TryGetValue(userPreferenceToggle, out bool value) && value;
        }

        public void SetUserPreferenceToggle(int userPreferenceToggle, bool onFlag)
        {
            lock (togglePreferences)
                togglePreferences[userPreferenceToggle] = onFlag;
        }

        public string GetCurrentLanguage() => "english";

        public string GetExecutablePath() => AppDomain.CurrentDomain.BaseDirectory;

        public object Frame() => this;

        public int GetHWnd() => 0;

        public object NewPart() => Add(new PartDocument(this, ""));

        /// <summary>
        /// The template's extension picks the kind of document; a template that does not exist
        /// gives null, as a wrong path does in the host.
        /// </summary>
        public dynamic NewDocument(string templateName, int paperSize, double width, double height)
        {
            if (string.IsNullOrEmpty(templateName) || !File.Exists(templateName))
                return null;
            switch (Path.GetExtension(templateName).ToLowerInvariant())
            {
                case ".asmdot":
                    return Add(new AssemblyDocument(this, ""));
                case ".drwdot":
                    return Add(new DrawingDocument(this, "", paperSize, width, height));
                default:
                    return Add(new PartDocument(this, ""));
            }
        }

        /// <summary>
        /// Opens a part, assembly or drawing file. The file is not read: the document holds only
        /// what the code then asks of it. errors is 2 when the file does not exist.
        /// </summary>
        public ModelDoc2 OpenDoc6(string fileName, int type, int options, string configuration, ref int errors, ref int warnings)
        {
            warnings = 0;
            ModelDocument open = Find(fileName);
            if (open != null)
            {
                errors = 0;
                return Active = open;
            }
            if (!File.Exists(fileName))
            {
                errors = 2;
                return null;
            }
            errors = 0;
            switch ((swconst.swDocumentTypes_e)type)
            {
                case swconst.swDocumentTypes_e.swDocASSEMBLY:
                    return Add(new AssemblyDocument(this, fileName));
                case swconst.swDocumentTypes_e.swDocDRAWING:
                    return Add(new DrawingDocument(this, fileName, 0, 0, 0));
                default:
                    return Add(new PartDocument(this, fileName));
            }
        }

        public object ActivateDoc(string name)
        {
            ModelDocument doc = Find(name);
            if (doc != null)
                Active = doc;
            return doc;
        }

        public void CloseDoc(string name)
        {
            ModelDocument doc = Find(name);
            if (doc == null)
                return;
            Documents.Remove(doc);
            Closed.Add(doc);
            if (activeDoc == doc)
                Active = Documents.Count > 0 ? Documents[Documents.Count - 1] : null;
        }

        public bool CloseAllDocuments(bool includeUnsaved)
        {
            Closed.AddRange(Documents);
            Documents.Clear();
            Active = null;
            return true;
        }

        public string GetActiveConfigurationName(string fileName) => Find(fileName)?.ActiveConfigurationItem.Name ?? "";

        public object Command(int command, object arguments)
        {
            // An argument array is copied, as callers may fill the same array again for the next command.
            lock (Commands)
                Commands.Add(new CommandCall { Id = command, Argument = arguments is Array array ? array.Clone() : arguments });
            return CommandAnswers.TryGetValue(command, out Func<object, object> answer) ? answer(arguments) : null;
        }

        /// <summary>The next default title of a new document, such as "Part1" or "Draw2".</summary>
        internal string NextTitle(string kind) => kind + (++documentCount);

        private ModelDocument Add(ModelDocument doc)
        {
            Documents.Add(doc);
            Active = doc;
            return doc;
        }

        /// <summary>A document by its full path, its file name or its title.</summary>
        private ModelDocument Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return Documents.Find(d => string.Equals(d.PathName, name, StringComparison.OrdinalIgnoreCase)
                || (d.PathName.Length > 0 && string.Equals(Path.GetFileName(d.PathName), name, StringComparison.OrdinalIgnoreCase))
                || string.Equals(d.Title, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
