namespace ContentBase
{
    /// <summary>
    /// Rule values hold the values generated for each rule
    /// </summary>
    public class RuleDefValue
    {
        private string _value;
        private bool _selected;
        private int _datarow;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sValue">Well, the value</param>
        /// <param name="bSelected">Selected rule</param>
        /// <param name="nDatarow">Datarow in datarow collection that produced this value</param>
        public RuleDefValue(string sValue, bool bSelected, int nDatarow)
        {
            // The selected flag is initially true only for the first entry built in a Solve.
            _value = sValue;
            _selected = bSelected;
            _datarow = nDatarow;
        }

        /// <summary>
        /// Returns the value
        /// </summary>
        public override string ToString()
        {
            return _value;
        }

        /// <summary>
        /// Gets/sets selected status
        /// </summary>
        public bool IsSelected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// Gets data associated with this this rule value
        /// </summary>
        public int Datarow
        {
            get { return _datarow; }
        }
    }
}
