using IxreLor;


namespace CmdInterface
{
	/// <summary>
	/// Command lifecycle and undo hooks that the dispositioner drives. Run, Done, Abort and Cancel
	/// report success as a bool.
	/// </summary>
	public interface ICmdCoupler
	{
        bool Run();
        bool Done();
        bool Abort();
        bool Cancel();
        void Modified();
        /// <summary>
        /// Records the packet's current state for the command.
        /// </summary>
        void Record(DataPacket_c packet);

        void OnExternalCancel();
        void ReInitUndo();
        void InitSelections();
        /// <summary>
        /// count is the number of pinned-down repeats handed in by the caller.
        /// </summary>
        bool PinDownDone(int count);

        bool IsConvertSolidCmdCoupler();

        /// <summary>
        /// A command coupler interface needs to define what happens on
        /// edit/delete of feature comments.
        /// </summary>
        void OnEditFeatureComments();
        void OnDeleteFeatureComments();
        bool hasFeatureComments();
        string getFeatureComments();

        /// <summary>
        /// This property is used only for command/feature pinning. The default
        /// implementation of this interface property is false. Specific command/feature
        /// coupler derived from this interface need to implement this property to allow
        /// command/feature pinning.
        /// </summary>
        bool PinState { get; set; }
        /// <summary>
        /// When true, Escape does not close the command.
        /// </summary>
        bool SuppressEscapeHandler { get; set; }

        /// <summary>
        /// Overwrite the Confirmation corner default message.
        /// </summary>
        /// <param name="message">The message to be displayed</param>
        void SetDefaultPrompt(string message);

        /// <summary>
        /// Overwrite the Confirmation corner default cursor.
        /// </summary>
        void SetConfirmationCursor();

        void DisplayHelp();
        void openFlyoutFMTree();

        /// <summary>
        /// Read-only; it tells whether DisplayWhatsNew has content to show.
        /// </summary>
        bool RequiresWhatsNew { get; }
        void DisplayWhatsNew();
        void setFeatureForFeatUnDoObj(CoreFeature_c featIn);
        void cleanCreateUndoObject();

        void setDragging(bool drag);
        /// <summary>
        /// The on-screen window is placed at screen x and y for the given model item.
        /// setOnScreenWndPos moves it and destroyOnScreenWnd removes it.
        /// </summary>
        void createOnScreenWnd(double x, double y, CoreWrapper_w wrapper);
        void setOnScreenWndPos(double x, double y);
        void destroyOnScreenWnd();
        void updateManipulatorStrings();

        //Manipulators
        void SetManipulatorCoupler(IManipulatorCoupler manipCoupler);

        /// <summary>
        /// This function sets the visibility of manipulators when form is hidden or shown.
        /// </summary>
        /// <param name="visible"></param>
        void setOnScreenWndVisibility(bool visible);
    }
}
