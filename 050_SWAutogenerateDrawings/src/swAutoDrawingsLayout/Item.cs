/*
 * Describes one item placed on a drawing sheet by its type, name, corners, parent view, viewing
 * direction and scale.
 */
using System.Collections.Generic;

namespace swAutoDrawingsLayout
{
    public class Item
    {
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public List<double> BottomLeftCorner { get; set; } // [xCoor, yCoor]
        public List<double> TopRightCorner { get; set; } // [xCoor, yCoor]
        public string ParentView { get; set; }
        public string ViewingDirection { get; set; }
        public double AppliedScaleFactor { get; set; }

        /// <summary>
        /// Starts every string empty and both corner lists empty with capacity 2, so Count is 0 and
        /// reading index 0 throws until the two coordinates are added.
        /// </summary>
        public Item()
        {
            BottomLeftCorner = new List<double>(2);
            TopRightCorner = new List<double>(2);
            ItemType = string.Empty;
            ItemName = string.Empty;
            ParentView = string.Empty;
            ViewingDirection = string.Empty;
            AppliedScaleFactor = 0.0;
        }
    }
}
