/*
 * Root of the hole wizard tree. It holds a single HwStandards child and raises OnDataChanged
 * whenever NeedsSave is set, so listeners can react to pending changes.
 */
namespace ToolboxConfiguration
{
    public class HwTopNode : HwBase
    {
        public delegate void HoleWizardDataChanged();

        #region events
        event HoleWizardDataChanged iDataChanged;
        #endregion
        public HwTopNode(DbDatabase db)
            : base(db, null)
        {
            Children.Add(new HwStandards(db, this));
        }

        public override void InitConfigurableItems()
        {
            //Top node has no standard configurable items.
        }

        public override bool NeedsSave
        {
            get
            {
                return base.NeedsSave;
            }
            // The event fires on every assignment, including false and a value that is already
            // set.
            set
            {
                base.NeedsSave = value;
                if (iDataChanged != null)
                {
                    iDataChanged();
                }
            }
        }

        #region events
        public event HoleWizardDataChanged OnDataChanged
        {
            add { iDataChanged += value; }
            remove { iDataChanged -= value; }
        }
        #endregion
    }
}
