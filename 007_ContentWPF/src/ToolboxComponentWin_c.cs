/*
 * A WPF page that opens a fastener database, loads one dataset into a ContentBase.Fastener and
 * binds that fastener as the page's DataContext. Its combo-box selection handlers then pass the
 * chosen part number or rule to the fastener's Solve method. A collection-view filter hides rules
 * without a UI, and RuleDefTemplateSelector picks each rule's template from its DisplayType. A
 * lazily created Settings instance is exposed through a static Value property.
 */
namespace ContentWPF
{
	public partial class ToolboxComponentWin_c : DveSupport.DVEPage_c
	{
        bool _solve_in_process = false;

		/// <summary>
		/// Builds the UI, then binds the fastener only if opening the database, loading the dataset
		/// and initializing its rules all succeed. If any step fails, no fastener is bound, and
		/// s_err is not shown here.
		/// </summary>
		public ToolboxComponentWin_c(UiBase.UserInterface_c ui, CoreInterface.IWpfRes iRes)
			: base(ui, iRes)
		{
			InitializeComponent();

			InitUi();

			string s_err = "";
			DbDatabase db = new DbDatabase(@"\am\sldworks\data\databases\swbrowser.mdb");
			if (db.Open(true, ref s_err) == true)
			{
				ContentBase.FastenerDataset dataset = new ContentBase.FastenerDataset("SHCSCREW_AI_BS_PN");
				if (dataset.Load(db, "Ansi Inch", "AI_", "AI_TYPE_BS") == true)
				{
					ContentBase.Fastener fastener = new ContentBase.Fastener(dataset);
					if (fastener.InitializeRules() == true)
					{
                        base.DataContext = fastener;
					}
				}
			}
		}
		
        /// <summary>
        /// Only initializes components, so InitUi is skipped and no fastener is bound.
        /// </summary>
        public ToolboxComponentWin_c() {
            InitializeComponent();
        }

        /// <summary>
        /// Filter for a rule collection view that keeps only rules whose HasUI is true.
        /// </summary>
        void ShowRuleItem(object sender, System.Windows.Data.FilterEventArgs e)
        {
			ContentBase.RuleDef rd = e.Item as ContentBase.RuleDef;

			e.Accepted = rd.HasUI;
		}

		void OnPartNumberChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;
			if (cb.SelectedItem != null)
			{
				ContentBase.PartNumberItem it = cb.SelectedItem as ContentBase.PartNumberItem;
				ContentBase.Fastener fastener = this.DataContext as ContentBase.Fastener;
				fastener.Solve(it);
			}
		}

        /// <summary>
        /// The _solve_in_process flag ignores selection events raised while a Solve is running, so
        /// a change made during Solve, on this or another combo, does not start a nested Solve.
        /// </summary>
        void OnComboChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_solve_in_process == false)
            {
                _solve_in_process = true;

                System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;

                // The rule comes from the combo's own DataContext, not from its selected item.
                ContentBase.RuleDef rd = cb.DataContext as ContentBase.RuleDef;

                ContentBase.Fastener fastener = this.DataContext as ContentBase.Fastener;
                if (fastener != null)
                {
                    fastener.Solve(rd);
                }
                _solve_in_process = false;
            }
        }

		void OnClickListByPartNumber(object sender, System.Windows.RoutedEventArgs e)
		{
			// Toggles what the part-number combo displays for each item, PartNumber here or
			// PartDescription below, without changing the items themselves.
			this.cbPartNumbers.DisplayMemberPath = "PartNumber";
		}

		void OnClickListByDescription(object sender, System.Windows.RoutedEventArgs e)
		{
			this.cbPartNumbers.DisplayMemberPath = "PartDescription";
		}
    }
	public class LoadContentWindow_c
	{
		public LoadContentWindow_c()
		{
		}

	}

	public class RuleDefTemplateSelector : System.Windows.Controls.DataTemplateSelector
	{
		private System.Windows.DataTemplate _combo_template;
		private System.Windows.DataTemplate _static_text_template;
        private System.Windows.DataTemplate _edit_text_template;

        public System.Windows.DataTemplate ComboTemplate
		{
			get
			{
				return this._combo_template;
			}
			set
			{
				this._combo_template = value;
			}
		}

		public System.Windows.DataTemplate StaticTextTemplate
		{
			get
			{
				return this._static_text_template;
			}
			set
			{
				this._static_text_template = value;
			}
		}

        public System.Windows.DataTemplate EditTextTemplate
        {
            get
            {
                return this._edit_text_template;
            }
            set
            {
                this._edit_text_template = value;
            }
        }

		/// <summary>
		/// Uses ComboTemplate by default. Disabled rules get StaticTextTemplate, Edit rules get
		/// EditTextTemplate, and any other DisplayType keeps the combo.
		/// </summary>
		public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
		{
			ContentBase.RuleDef rd = item as ContentBase.RuleDef;

			System.Windows.DataTemplate dt = this.ComboTemplate;

			if (rd.DisplayType == ContentBase.RuleDisplayTypeEnum.Disabled)
			{
				dt = this.StaticTextTemplate;
			}
            else if (rd.DisplayType == ContentBase.RuleDisplayTypeEnum.Edit)
            {
                dt = this.EditTextTemplate;
            }

			return dt;
		}
	}
}

namespace ContentWPF.Properties {
    public class Settings : System.Configuration.ApplicationSettingsBase {
        
        private static Settings m_Value;
        private static object m_SyncObject = new object();

        /// <summary>
        /// Creates the instance on first read and returns the same one afterwards. The null check
        /// is repeated after taking the lock, so two threads that both saw null still create only
        /// one instance.
        /// </summary>
        public static Settings Value
        {
            get
            {
                if ((m_Value == null))
                {
                    System.Threading.Monitor.Enter(m_SyncObject);
                    if ((m_Value == null))
                    {
                        try
                        {
                            m_Value = new Settings();
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(m_SyncObject);
                        }
                    }
                }
                return m_Value;
            }
        }

        public Settings()
        {
        }
    }
}
