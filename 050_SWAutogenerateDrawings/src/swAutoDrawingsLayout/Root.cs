/*
 * Describes one drawing sheet, with its size, projection, standard, title block and scale, and
 * holds the items placed on it.
 */
using System.Collections.Generic;

namespace swAutoDrawingsLayout
{
    public class Root
    {
        public int SheetID { get; set; }
        public double SheetWidth { get; set; }
        public double SheetHeight { get; set; }
        public string SheetProjection { get; set; }
        public string SheetStandard { get; set; }
        public double TitleBlockWidth { get; set; }
        public double TitleBlockHeight { get; set; }
        public List<Item> Items { get; set; }
        public double AppliedScaleFactor { get; set; }

        /// <summary>
        /// Items starts as an empty list so callers can add to it at once; SheetStandard is not set
        /// here and stays null, while AppliedScaleFactor keeps its default of 0.
        /// </summary>
        public Root()
        {
            Items = new List<Item>();
            SheetID = 0; // Initialize
            SheetWidth = 0.0; // Initialize
            SheetHeight = 0.0; // Initialize
            TitleBlockWidth = 0.0; // Initialize
            TitleBlockHeight = 0.0; // Initialize
            SheetProjection = string.Empty;
        }
    }
}
