namespace CmdInterface
{
    /// <summary>
    /// Define the interface with respect to input and sub view interfacing
    /// </summary>
    public interface SectionInterface
    {
        /// <summary>
        /// Section view input page. Rectangles are given as left, top, width and height.
        /// </summary>
        void DataChanged ();
        void setCurrentRect(double left, double top, double width, double height);
		void setPopupRect(double left, double top, double width, double height);
		void PositionWindow (bool placeOut);
        /// <summary>
        /// FirstSection and Mode are plain integers whose meaning is set by the implementor.
        /// </summary>
        int FirstSection { get; set; }
        int Mode { get; set; }
    }
}
