using System;

namespace cw5UDTDEF
{
    // Class to hold outline definitions
    [Serializable()]
    public class clsIDFOutline
    {
        /// <summary>
        /// Type is one value from OutlineType; the members are powers of two, so a caller can build
        /// a mask to select several kinds.
        /// </summary>
        public OutlineType Type;
        public OutlineOwner Owner;
        public clsCADLoop[] OutlineLoops = null;
        public string ModelPath = null;
        public int nOutlineLoops;
        public OutlineSide BoardSide;
        public string Identifier = null;
        /// <summary>
        /// Uses the same side values as BoardSide, with orlINNER and orlALL available for routing
        /// layers.
        /// </summary>
        public OutlineSide RoutingLayers;

        public enum OutlineType
        {
            otBOARD = 1,
            otPANEL = 2,
            otROUTE_OUTLINE = 4,
            otROUTE_KEEPOUT = 8,
            otVIA_KEEPOUT = 16,
            otPLACE_KEEPOUT = 32,
            otPLACE_REGION = 64,
            otOTHER_OUTLINE = 128,
            otPLACE_OUTLINE = 256,
            otCUTOUT = 512,
            otPLATEDHOLE = 1024,
            otNONPLATEDHOLE = 2048,
            otCOMPONENT = 4096,
            otUNKNOWN = 8192
        }

        public enum OutlineOwner
        {
            oMCAD = 1,
            oECAD = 2,
            oUNOWNED = 3,
            oPLACED = 4,
            oUNPLACED = 5,
            oFIXED = 6
        }

        public enum OutlineSide
        {
            orlTOP = 1,
            orlBOTTOM = 2,
            orlBOTH = 3,
            orlINNER = 4,
            orlALL = 5
        }

        public clsIDFOutline()
        {
            nOutlineLoops = 0;
        }

        /// <summary>
        /// Appends a new empty loop to OutlineLoops and returns it; nOutlineLoops stays equal to
        /// the array length.
        /// </summary>
        public clsCADLoop AddOutlineLoop()
        {
            var newLoop = new clsCADLoop();
            // CopyArray keeps the existing loops and handles the null array on the first call.
            OutlineLoops = (clsCADLoop[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(OutlineLoops, new clsCADLoop[nOutlineLoops + 1]);
            OutlineLoops[nOutlineLoops] = newLoop;
            nOutlineLoops += 1;
            return newLoop;
        }

        public void SetCurrentOutlineType(OutlineType OutlineTypeIn)
        {
            // Public subroutine to set the current outline being worked on to passed value
            Type = OutlineTypeIn;
        }

        public void SetCurrentOutlineOwner(OutlineOwner OutlineOwnerIn)
        {
            // Public subroutine to set the current outline being worked on to passed value
            Owner = OutlineOwnerIn;
        }

        public void SetCurrentBoardSide(OutlineSide BoardSideIn)
        {
            // Public subroutine to set the current outline being worked on to passed value
            BoardSide = BoardSideIn;
        }

        public void SetCurrentRoutingLayers(OutlineSide RoutingLayersIn)
        {
            // Public subroutine to set the current outline being worked on to passed value
            RoutingLayers = RoutingLayersIn;
        }

        /// <summary>
        /// Returns the array itself, not a copy, so changes made through it change this outline; it
        /// is null until a loop is added.
        /// </summary>
        public clsCADLoop[] GetLoops()
        {
            // Public subroutine to return the Loops of the current outline being worked on
            return OutlineLoops;
        }
    }
}
