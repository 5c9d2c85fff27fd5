/*
 * Holds one drilled hole: its diameter, position, plating category, owner, filter status and the
 * names tying it to a part and a CAD feature; it has no methods.
 */
using System;

namespace cw5UDTDEF
{
    [Serializable()]
    public class clsIDFHole
    {
        public double Diameter;
        public double Xpos;
        public double Ypos;
        public HoleCategory PlatingStyle;
        public string AssociatedPart;
        public string Type;
        public HoleOwner Owner;
        public HoleStatus FilterStatus;
        public string Name;
        public string CADFeatureName;
        public string AssociatedCADFeature;

        public enum HoleCategory
        {
            hcBOARDPLATED = 1,
            hcBOARDNONPLATED = 2
        }

        /// <summary>
        /// Owner values run from 1 to 6 in sequence, so OR-ing two of them yields another member,
        /// unlike HoleStatus, whose nonzero values are distinct bits.
        /// </summary>
        public enum HoleOwner
        {
            oMCAD = 1,
            oECAD = 2,
            oUNOWNED = 3,
            oPLACED = 4,
            oUNPLACED = 5,
            oFIXED = 6
        }

        public enum HoleStatus
        {
            hsFILTEREDIN = 0,
            hsFILTEREDOUT = 1,
            hsMOVED = 2,
            hsCHANGED = 4,
            hsUPDATED = 8,
            hsNEWINSTANCE = 32
        }
    }
}
