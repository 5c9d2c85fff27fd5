/*
 * Acts as the root container for one board and its library data: header fields, units, and arrays
 * of outlines, holes, notes, component instances and component definitions. Each Add method grows
 * its array by one with the VisualBasic CopyArray helper, stores a new empty object at the end,
 * increments the matching counter and returns the object for the caller to fill in.
 * GetComponentByName then searches the stored definitions by package name. The counters and array
 * lengths stay equal only while the arrays are changed through these methods.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace cw5UDTDEF
{
    [Serializable()]
    public class clsUDTDEF
    {
        public byte Schema = 0;
        public string BoardFileName = null;
        public string LibraryFileName = null;
        public string FileType = null;
        public string VersionNo = null;
        public string SourceSystem = null;
        public string CreationDate = null;
        public Int16 BoardFileVersion;
        public string BoardName = null;
        public IDFUnits Units;
        public clsIDFOutline[] Outlines = null;
        public clsIDFHole[] Holes = null;
        public clsIDFNote[] Notes = null;
        public clsIDFComponentInstance[] ComponentInstances = null;
        public clsIDFComponent[] Components = null;
        public byte Orientation = 0;
        /// <summary>
        /// Each counter equals the length of its array, and the array stays null while the counter
        /// is 0.
        /// </summary>
        public int nOutlines;
        public int nHoles;
        public int nNonPlatedHoles;
        public int nPlatedHoles;
        public int nNotes;
        public int nComponentInstances;
        public int nComponents;

        public enum IDFUnits
        {
            iuMM = 1,
            iuTHOU = 2
        }
        public enum Buildstatus
        {
            bsCREATENEW = 0,
            bsFROMLIBRARY = 1,
            bsUPDATED = 2,
            bsADDEDNEW = 3
        }
        public enum ComponentErrorStatus
        {
            csOK = 0,
            csFOOTPRINTMISSING = 1,
            csOPENCONTOUR = 2
        }
        public enum ComponentType
        {
            ctELECTRICAL = 1,
            ctMECHANICAL = 2
        }

        public clsUDTDEF()
        {
            nOutlines = 0;
            nHoles = 0;
            nNonPlatedHoles = 0;
            nPlatedHoles = 0;
            nNotes = 0;
            nComponentInstances = 0;
            nComponents = 0;
        }

        public clsIDFOutline AddOutline()
        {
            var newOutline = new clsIDFOutline();
            Outlines = (clsIDFOutline[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(Outlines, new clsIDFOutline[nOutlines + 1]);
            Outlines[nOutlines] = newOutline;
            nOutlines += 1;
            return newOutline;
        }

        /// <summary>
        /// Plated only selects which sub-counter grows; it does not set the new hole's
        /// PlatingStyle. While holes are added only here, nHoles equals nPlatedHoles plus
        /// nNonPlatedHoles: two plated adds and one non-plated add give 3, 2 and 1.
        /// </summary>
        public clsIDFHole AddHole(bool Plated)
        {
            clsIDFHole newHole = new clsIDFHole();
            Holes = (clsIDFHole[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(Holes, new clsIDFHole[nHoles + 1]);
            Holes[nHoles] = newHole;
            nHoles += 1;
            if (Plated)
            {
                nPlatedHoles += 1;
            }
            else
            {
                nNonPlatedHoles += 1;
            }

            return newHole;
        }

        public clsIDFNote AddNote()
        {
            clsIDFNote newNote = new clsIDFNote();
            Notes = (clsIDFNote[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(Notes, new clsIDFNote[nNotes + 1]);
            Notes[nNotes] = newNote;
            nNotes += 1;
            return newNote;
        }

        public clsIDFComponentInstance AddComponentInstance()
        {
            clsIDFComponentInstance newComponentInstance = new clsIDFComponentInstance();
            ComponentInstances = (clsIDFComponentInstance[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(ComponentInstances, new clsIDFComponentInstance[nComponentInstances + 1]);
            ComponentInstances[nComponentInstances] = newComponentInstance;
            nComponentInstances += 1;
            return newComponentInstance;
        }

        public clsIDFComponent AddComponent()
        {
            clsIDFComponent newComponent = new clsIDFComponent();
            Components = (clsIDFComponent[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(Components, new clsIDFComponent[nComponents + 1]);
            Components[nComponents] = newComponent;
            nComponents += 1;
            return newComponent;
        }

        /// <summary>
        /// Returns the first component whose PackageName matches PackageNameIn ignoring case and
        /// sets Found to true; otherwise it sets Found to false and returns null, including when no
        /// components exist. Both names are upper-cased before a binary comparison, so neither
        /// PackageNameIn nor any scanned PackageName may be null.
        /// </summary>
        public clsIDFComponent GetComponentByName(string PackageNameIn, ref bool Found)
        {
            int i;

            // The null check sends an empty definition list straight to the not-found result;
            // UBound gives the last index, one less than the array length.
            for (i = 0; Components != null && i <= Information.UBound(Components, 1); i++)
            {
                if (Operators.CompareString(Components[i].PackageName.ToUpper(), PackageNameIn.ToUpper(), false) == 0)
                {
                    Found = true;
                    return Components[i];
                }
            }

            Found = false;                                  // If the name does not match return null
            return null;
        }
    }
}
