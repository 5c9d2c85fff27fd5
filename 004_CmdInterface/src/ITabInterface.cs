using System.Collections.Generic;
using System.Windows;

namespace CmdInterface
{
    /// <summary>
    /// the ITabInterface defines an association with framework elements for
    /// participation in tab management
    /// </summary>
	public interface ITabInterface
	{
        /// <summary>
        /// The elements that take part in tab traversal, listed in their order.
        /// </summary>
        List<FrameworkElement> TabUserList { get; set; }
	}
}
