namespace sldtoolboxdata
{
    // provides support of the graphic data of 'feature set' widget
    // on the Cfg properties dialog including:

    //  -- what graphics are supported by the selected fastener
    //  -- what graphics are currently enabled

    public class GraphicDatasetItem
    {
        private string _display_text;
        private bool _enabled;
        private CfgItemGraphicDataset _parent;

        public GraphicDatasetItem(string sValue, bool bEnabled, CfgItemGraphicDataset parent)
        {
            _display_text = sValue;
            _enabled = bEnabled;
            _parent = parent;
        }

        public bool CanDisable()
        {
            // Unchecking is refused when this is the last enabled item, so the dataset always
            // keeps at least one feature set on.
            return _parent.EnabledCount > 1;
        }

        public string DisplayText
        { get { return _display_text; } }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _parent.ItemChanged (_display_text, _enabled);
            } 
        }

        public string ConfigItemName
        { get { return _parent.Name; } }


        public CfgItemGraphicDataset Parent
        { get { return _parent; } }

        public ToolboxFile ToolboxFile
        {
            get { return _parent.Fastener; }
        }
    }
}
