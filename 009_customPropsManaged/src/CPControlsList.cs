/*
 * Ordered collection of CPControl models built for one group box.
 */
using System.Collections.ObjectModel;

namespace customPropsManaged
{
    public class CPControlsList : Collection<CPControl>
    {
        public CPControlsList()
        {
        }
    }
}
