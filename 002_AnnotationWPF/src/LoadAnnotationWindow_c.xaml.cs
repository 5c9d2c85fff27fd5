using System.Windows;
using System.Windows.Controls;
using CoreInterface;

namespace AnnotationWPF
{
	public class LoadAnnotationWindow_c : Window
	{
	    // Application window

        /// <summary>
        /// Loads the annotation resources through a resource coupler
        /// </summary>
        public LoadAnnotationWindow_c()
		{
            // Load resources
            CouplingBase.ResourceCoupler_c LoadResourceCoupler = new CouplingBase.ResourceCoupler_c();
            // The loader is given this window and is not kept, so it must do its work inside its
            // own constructor.
            new WPFRes.AnnotationResourceLoader_c(this, LoadResourceCoupler);
		} // Constructor
	} // Public class
} // namespace
