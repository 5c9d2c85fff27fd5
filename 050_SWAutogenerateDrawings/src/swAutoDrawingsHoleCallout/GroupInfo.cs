/*
 * Pairs a group number with a list of hole indices; the list is null until assigned.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class GroupInfo
    {
        public int GroupIndex { get; set; }
        public List<int> HoleIndices { get; set; }
    }
}
