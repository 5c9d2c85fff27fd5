using IxreLor;

namespace CmdInterface
{
    /// <summary>
    /// An on-screen handle that edits command values. Each handle is told apart by getId.
    /// </summary>
    public interface IManipulatorCoupler
    {
        //The basics
        bool Run();
        bool Done();
        bool Abort();
        bool getDragMode();

       //Methods for adding manipulator entries
        void AddManipulatorEntry(ManipulatorEntry_c value, IUserInterface ui);

        //the change routines.
        void OnManipulatorBoolChanged(int id, bool value);
        void OnManipulatorDoubleChanged(int id, double value);
        void OnManipulatorStringChanged(int id, string value);
        /// <summary>
        /// Forces a string update even when no change is detected.
        /// </summary>
        void ForceManipulatorStringChange(int id, string value);
        void OnManipulatorPointChanged(int id, CorePoint_s value);
        void OnManipulatorVectorChanged(int id, CoreVector_s value);
        void OnManipulatorWrapperChanged(int id, CoreWrapper_w value);

        // This is only for destroying the Coupler and associated forms if necessary.
        void Destroy();
        void destroyManipulator();

        //==============================================
        //Getters and Setters

        int getId();

        //Get Selection Handle
        SelectionHandle_c SelHandle { get; }
        //Get/SetVisibility
        bool Visibility { set; }
        /// <summary>
        /// Visibility is set-only, so callers cannot query it.
        /// </summary>
        bool HasEditableValue { get; }

        //==============================================
        //Callback handling

        event UserChangedManipulatorEventHandler ManipulatorChanged;
    }
}
