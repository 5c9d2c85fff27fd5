/*
 * DimStyleData is a plain data holder with public, mutable fields and no behaviour beyond its
 * constructor. The constructor copies each of its twenty arguments into the field of the same
 * meaning, one to one. Any holder can change a field after construction.
 */
namespace AnnotationWPF
{
    /// <summary>
    /// One recent or saved dimension style as the palette previews it: the texts, tolerance values
    /// and display options handed to addFavoritesData/addRecentStylesData. Recent styles have an
    /// empty name.
    /// </summary>
    public class DimStyleData
    {
        /// <summary>
        /// populateFavorites and populateRecentStyles pass their own list position i to the window,
        /// not this field.
        /// </summary>
        public int m_index;
        public string m_favName;
        public string m_dimValue;
        public string m_upText;
        public string m_downText;
        public string m_leftText;
        public string m_rightText;
        public string m_upTol;
        public string m_downTol;
        public string m_holeTol;
        public string m_shaftTol;
        public int m_tolType;
        public bool m_paranthesis;
        public bool m_inspection;
        public int m_tolPlaces;
        public int m_hAlignment;
        public int m_dualLoc;
        /// <summary>
        /// The two scales are doubles; the other display options are ints or bools.
        /// </summary>
        public double m_dimTextScale;
        public double m_tolTextScale;
        public bool m_errorDisplay;

        /// <summary>
        /// No argument is checked or defaulted, so a null string argument stays null in its field.
        /// </summary>
        public DimStyleData(int index, string favName, string dimValue, string upText, string downText, string leftText, string rightText,
            string upTol, string downTol, string holeTol, string shaftTol, int tolType, bool paranthesis, bool inspection, int tolPlaces,
            int hAlignment, int dualLoc, double dimTextScale, double tolTextScale, bool errorDisplay)
        {
            m_index = index;
            m_favName = favName;
            m_dimValue = dimValue;
            m_upText = upText;
            m_downText = downText;
            m_leftText = leftText;
            m_rightText = rightText;
            m_upTol = upTol;
            m_downTol = downTol;
            m_holeTol = holeTol;
            m_shaftTol = shaftTol;
            m_tolType = tolType;
            m_paranthesis = paranthesis;
            m_inspection = inspection;
            m_tolPlaces = tolPlaces;
            m_hAlignment = hAlignment;
            m_dualLoc = dualLoc;
            m_dimTextScale = dimTextScale;
            m_tolTextScale = tolTextScale;
            m_errorDisplay = errorDisplay;
        }
    }
}
