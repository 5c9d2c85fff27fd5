/*
 * Ordered collection of CPChildControl objects, filled in the order they register themselves.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace customPropsManaged
{
    public class CPChildControlsList : Collection<CPChildControl>
    {
        public CPChildControlsList() : base() { }
    }
}
