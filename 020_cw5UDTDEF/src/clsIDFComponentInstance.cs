/*
 * Records one placed occurrence of a component: its package and part number, reference designator,
 * position, rotation, board side, owner and filter status. It holds data only and has no methods.
 */
namespace cw5UDTDEF
{
    [System.Serializable()]
    public class clsIDFComponentInstance
    {
        public string PackageName = null;
        public string PartNumber = null;
        public string RefDes = null;
        public double Xpos = 0;
        public double Ypos = 0;
        public double Zpos = 0;
        public double Rotation = 0;
        public InstanceOwner Status;
        public InstanceStatus FilterStatus;
        public byte cptError;
        public string AssociatedCADFeature = null;
        public bool OnTop;

        public enum InstanceOwner
        {
            oMCAD = 1,
            oECAD = 2,
            oUNOWNED = 3,
            oPLACED = 4,
            oUNPLACED = 5,
            oFIXED = 6
        }
        /// <summary>
        /// Each nonzero value is a separate bit, so statuses can be combined bitwise, while zero
        /// means filtered in.
        /// </summary>
        public enum InstanceStatus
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
