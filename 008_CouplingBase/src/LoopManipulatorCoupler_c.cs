using System;
using System.Collections.Generic;
using CmdInterface;
using IxreLor;

namespace CouplingBase
{
    //
    // The coupling layer is responsible for creating the
    //  SelectHandles coupler, and the MagnetPoint coupler
    //  which are used by Manipulator DLL.  Otherwise there
    //  are no dependencies between the Boss coupling code and
    //  the Manipulator DLL.
    //
    unsafe public partial class LoopManipulatorCoupler_c :
        IManipulatorCoupler
    {
        virtual public bool Run()
        {
            return true;
        }//end Run

        public virtual bool Done()
        {
            return true;
        }//end Done

        public virtual bool Abort()
        {
            return true;
        }//Abort

        /// <summary>
        /// Hides the native manipulator only if one exists; nothing is freed here.
        /// </summary>
        virtual public void Destroy()
        {
            if (null != m_actualManipulator)
                Visibility = false;
        }//end Destroy

        virtual public void destroyManipulator()
        {
            return;
        }//end destroyManipulator

        virtual public bool getDragMode()
        {
            return false;
        }//end getDragmode

        //
        // Used by boss layer to update the manipulator if it changes after
        // creation, as with the distance manipulator.
        //
        virtual public void OnManipulatorBoolChanged(int id, bool value)
        {
            return;
        }//end OnManipulatorBoolChanged
        virtual public void OnManipulatorDoubleChanged(int id, double value)
        {
            return;
        }//end OnManipulatorDoubleChanged

        virtual public void OnManipulatorStringChanged(int id, string value)
        {
            return;
        }//end OnManipulatorStringChanged

        virtual public void ForceManipulatorStringChange(int id, string value)
        {
            return;
        }//end ForceManipulatorStringChange
        virtual public void OnManipulatorPointChanged(int id, CorePoint_s value)
        {
            return;
        }//end OnManipulatorPointChanged
        virtual public void OnManipulatorVectorChanged(int id, CoreVector_s value)
        {
            return;
        }//end OnManipulatorVectorChanged

        //
        // Provides access to the SelectionHandle_c that controls which objects
        // are associated with this manipulator.
        //
        virtual public SelectionHandle_c SelHandle
        {
            get
            {
                return m_selHandle;
            }//end get
        }//end SelHandle

        //
        // Returns true if there are editable values in the manipulator 
        //
        virtual public bool HasEditableValue
        {
            get
            {
                //loop through each manipulator to see if any have an editable value. 
                foreach (KeyValuePair<int, ManipulatorEntry_c> manEntryVal in m_entries)
                {
                    if (manEntryVal.Value.HasEditableValue)
                    {
                        GC.KeepAlive(this);
                        return true;
                    }//end if
                }//end foreach
                return false;
            }//end get
        }//end HasEditableValue

        virtual public int getId()
        {
            return m_valueId;
        }//end getId()

        //fire event when manipulator is changed
        virtual public event UserChangedManipulatorEventHandler ManipulatorChanged;
        //fire event for rasing manipluator changed event.
        protected virtual void raise_ManipulatorChanged(ManipulatorEntry_c entry)
        {
            // The handler is copied to a local so it cannot become null between the check and the
            // call.
            UserChangedManipulatorEventHandler handler = ManipulatorChanged;
            if (null != handler)
                handler(entry);
        }//end ManipulatorChanged

        /// <summary>
        /// Static, so every loop coupler shares this id.
        /// </summary>
        static int m_valueId = 0;
        SelHandleCoupler_c m_selHandle;
        uoEdgeLoopSelManipulator_c* m_actualManipulator;
        readonly Dictionary<int, ManipulatorEntry_c> m_entries;

    }//end LoopManipulatorCoupler_c
}//end  CouplingBase
