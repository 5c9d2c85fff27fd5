/*
 * Describes a component definition, identified by package name and part number, that owns a list
 * of geometry loops and a list of name/value properties. AddComponentLoop and AddProperty each
 * grow their array by one, store a fresh object in the new last slot and bump the matching
 * counter. Each counter therefore matches its array length, and both arrays stay null until their
 * first add.
 */
using System;

namespace cw5UDTDEF
{
    [Serializable()]
    public class clsIDFComponent
    {
        public string PackageName = null;
        public string PartNumber = null;
        public string CADName = null;
        public ComponentType Type;
        public clsCADLoop[] ComponentLoops = null;
        public clsIDFProperty[] Properties = null;
        public ComponentStatus Buildstatus = ComponentStatus.bsCREATENEW;
        public int nComponentLoops;
        public int nProperties;

        public enum ComponentType
        {
            ctELECTRICAL = 1,
            ctMECHANICAL = 2
        }
        public enum ComponentStatus
        {
            bsCREATENEW = 0,
            bsFROMLIBRARY = 1,
            bsUPDATED = 2,
            bsADDEDNEW = 3
        }

        public clsIDFComponent()
        {
            nComponentLoops = 0;
            nProperties = 0;
        }

        public clsCADLoop AddComponentLoop()
        {
            clsCADLoop NewComponentLoop;
            NewComponentLoop = new clsCADLoop();
            // Old loops are copied into the new array, which is one element longer; with two loops
            // already stored, the array becomes length 3 and the new loop lands at index 2.
            ComponentLoops = (clsCADLoop[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(ComponentLoops, new clsCADLoop[nComponentLoops + 1]);
            ComponentLoops[nComponentLoops] = NewComponentLoop;
            nComponentLoops += 1;
            return NewComponentLoop;
        }

        public clsIDFProperty AddProperty()
        {
            var newProperty = new clsIDFProperty();

            Properties = (clsIDFProperty[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(Properties, new clsIDFProperty[nProperties + 1]);
            Properties[nProperties] = newProperty;
            nProperties += 1;
            return newProperty;
        }
    }
}
