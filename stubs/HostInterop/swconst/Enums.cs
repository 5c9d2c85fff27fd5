// Stand-in for the host CAD program's COM interop API: the constants the code passes to it. Only
// the members the code uses are here; the values are the stand-in's own and matter only to it.
namespace SolidWorks.Interop.swconst
{
    public enum swDocumentTypes_e
    {
        swDocPART = 1,
        swDocASSEMBLY = 2,
        swDocDRAWING = 3,
        swDocWELDMENT = 4
    }

    // The codes 009's PropValueTypes_e names as the host's: both are passed to the same calls.
    public enum swCustomInfoType_e
    {
        swCustomInfoText = 30,
        swCustomInfoDate = 64,
        swCustomInfoNumber = 3
    }

    public enum swSelectOption_e
    {
        swSelectOptionDefault = 0
    }

    public enum swUserPreferenceOption_e
    {
        swDetailingNoOptionSpecified = 0
    }

    public enum swUserPreferenceStringValue_e
    {
        swDefaultTemplateDrawing = 9
    }

    public enum swDwgPaperSizes_e
    {
        swDwgPapersUserDefined = 12
    }

    public enum swSaveAsVersion_e
    {
        swSaveAsCurrentVersion = 0
    }

    public enum swDisplayMode_e
    {
        swSHADED = 3
    }

    /// <summary>Host commands run through BelnezoWorks.Command.</summary>
    public enum swCommands_e
    {
        swCommandsExtract = 100040,
        swCommandsGetPreviewBucketPriorityIndex = 100041,
        swCommandsGetScratchArea = 100042,
        swCommandsGetBackgroundProcessCount = 100043,
        swCommandsResetUI = 100044,
        swCommandsHideSketches = 100045,
        swCommandsDrawingsShowdocument = 100046
    }

    public enum swBOMConfigurationAnchorType_e
    {
        swBOMConfigurationAnchor_TopRight = 2,
        swBOMConfigurationAnchor_BottomLeft = 3
    }

    public enum swBalloonStyle_e
    {
        swBS_Circular = 1
    }

    /// <summary>View.SuppressState: 0 is an unsuppressed view.</summary>
    public enum swViewSuppressionState_e
    {
        swViewSuppressionSuppressed = 2
    }

    public enum swOpenDocOptions_e
    {
        swOpenDocOptions_Silent = 1
    }

    public enum swConfigurationOptions2_e
    {
        swConfigOption_DontActivate = 1
    }

    public enum swFeatureSuppressionAction_e
    {
        swSuppressFeature = 0,
        swUnSuppressFeature = 1
    }

    public enum swInConfigurationOpts_e
    {
        swThisConfiguration = 1
    }
}
