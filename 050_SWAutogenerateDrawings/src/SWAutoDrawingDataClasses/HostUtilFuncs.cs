using System.Diagnostics;
using System.IO;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace SWAutoDrawingDataClasses
{
    /// <summary>Calls on the host shared by the drawing generator and the task list.</summary>
    public static class SolidWorksUtilFuncs
    {
        /// <summary>The user's own session, which the add-in runs in.</summary>
        public static BelnezoWorks swParentApp { get; set; }

        /// <summary>
        /// Opens a part, assembly or drawing silently (the kind follows the extension); null when
        /// the host cannot open it.
        /// </summary>
        public static ModelDoc2 openDoc(BelnezoWorks swApp, string filePath)
        {
            swDocumentTypes_e type;
            switch (Path.GetExtension(filePath).ToLowerInvariant())
            {
                case ".sldasm":
                    type = swDocumentTypes_e.swDocASSEMBLY;
                    break;
                case ".slddrw":
                    type = swDocumentTypes_e.swDocDRAWING;
                    break;
                default:
                    type = swDocumentTypes_e.swDocPART;
                    break;
            }
            int errors = 0;
            int warnings = 0;
            return swApp.OpenDoc6(filePath, (int)type, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref errors, ref warnings);
        }

        /// <summary>
        /// Reports a message. The generator runs on a background worker, so messages go to the
        /// error log rather than to a dialog.
        /// </summary>
        public static void showErrorMessage(string message) => GlobalVariable.ErrorLogHandler.LogError(message);
    }

    public static class GlobalVariable
    {
        public static ErrorLogHandler ErrorLogHandler { get; } = new ErrorLogHandler();
    }

    /// <summary>Writes errors to the trace listeners.</summary>
    public class ErrorLogHandler
    {
        public void LogError(string message) => Trace.TraceError(message);
    }

    /// <summary>The messages a task can fail with.</summary>
    public static class ResourceHelper
    {
        public static string DrwExistErrorMsg => "The drawing already exists.";
        public static string FileExistErrorMsg => "does not exist.";
        public static string PartFileErrorMsg => "The model could not be opened as a part or assembly.";
        public static string TaskErrorMsg => "The background session could not be started.";
        public static string ParentViewErrorMsg => "The primary view could not be created.";
        public static string ViewErrorMsg => "No primary view was found for the model.";
        public static string TemplatePathErrorMsg => "A drawing or table template was not found.";
        public static string FileErrorMsg => "The drawing could not be created.";
    }
}
