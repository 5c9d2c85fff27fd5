/*
 * Declares run, finish and abort for a distance manipulator, plus value, visibility and drag mode.
 */
namespace CmdInterface
{
    public interface IDistanceManipulatorCoupler
    {
        bool Run();
        bool Done();
        bool Abort();
        void updateDoubleValueInTextBox(int whichEnd, double distance);

        void setVisibility(bool vis);

        bool getDragMode();
    }
}
