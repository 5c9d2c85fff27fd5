using CmdInterface;
using IxreLor;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CouplingBase
{
    public partial class DirectionManipulatorCoupler_c : IManipulatorCoupler
    {
        #region FIELDS
        private UserChangedManipulatorEventHandler m_manipulatorChanged;

        private readonly Dictionary<int, ManipulatorEntry_c> m_entries;

        private SelHandleCoupler_c m_selHandle;

        private unsafe uoDirectionFlipManipulator_c* m_actualManipulator;
        #endregion

        #region NON-PUBLIC PROPERTIES
        protected unsafe uoDirectionFlipManipulator_c* ActualManipulator
        {
            get
            {
                return m_actualManipulator;
            }
            set
            {
                m_actualManipulator = value;
            }
        }
        #endregion

        #region EVENTS
        public virtual event UserChangedManipulatorEventHandler ManipulatorChanged
        {
            // Synchronized locks on this instance, so adding and removing handlers from different
            // threads cannot lose an update.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_manipulatorChanged = (UserChangedManipulatorEventHandler)Delegate.Combine(m_manipulatorChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_manipulatorChanged = (UserChangedManipulatorEventHandler)Delegate.Remove(m_manipulatorChanged, value);
                GC.KeepAlive(this);
            }
        }
        protected virtual void raise_ManipulatorChanged(ManipulatorEntry_c entry)
        {
            // A local copy is taken so that a handler removed between the null check and the call
            // cannot cause a null call.
            UserChangedManipulatorEventHandler manipulatorChanged = m_manipulatorChanged;
            if (manipulatorChanged != null)
            {
                manipulatorChanged(entry);
            }
        }
        #endregion

        #region INTERFACE: IManipulatorCoupler
        public virtual bool Run()
        {
            return (true);
        }

        public virtual bool Done()
        {
            return (true);
        }

        public virtual bool Abort()
        {
            return (true);
        }

        public virtual unsafe void Destroy()
        {
            // Destroy only hides the manipulator, and does so only when one is attached; the
            // native object is not freed here.
            if (ActualManipulator != null)
            {
                Visibility = false;
            }
        }

        public virtual bool getDragMode()
        {
            return (false);
        }

        public virtual int getId()
        {
            return (0);
        }

        /// <summary>
        /// Adds a manipulator entry that the user can change.
        /// Called before the command kernel asks the UI to start
        /// its run loop.  Tells the UI what boolean, double, and
        /// string manipulator entries the user can change.
        /// </summary>
        /// <param name="value">The entry value to add.</param>
        /// <param name="ui">The interface of the user interface coupling object.
        /// This is used to create a manipulator entry and add it to a collection
        /// of entries.</param>
        public virtual void AddManipulatorEntry(ManipulatorEntry_c value, IUserInterface ui)
        {
            int id = value.ID;
            // An entry with an ID that is already present replaces the earlier one, so each ID
            // appears once; ui is not used.
            m_entries[id] = value;

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Called when a boolean manipulator entry is changed by the user.
        /// </summary>
        /// <param name="id">The enum value of the manipulator entry to be changed.</param>
        /// <param name="value">The new value placed in the manipulator entry.</param>
        public virtual void OnManipulatorBoolChanged(int id, [MarshalAs(UnmanagedType.U1)] bool value)
        {
        }

        /// <summary>
        /// Called when a double manipulator entry is changed by the user.
        /// </summary>
        /// <param name="id">The enum value of the manipulator entry to be changed.</param>
        /// <param name="value">The new value placed in the manipulator entry.</param>
        public virtual void OnManipulatorDoubleChanged(int id, double value)
        {
        }

        /// <summary>
        /// Called when a string manipulator entry is changed by the user.
        /// </summary>
        /// <param name="id">The enum value of the manipulator entry to be changed.</param>
        /// <param name="value">The new value placed in the manipulator entry.</param>
        public virtual void OnManipulatorStringChanged(int id, string value)
        {
        }

        public virtual void ForceManipulatorStringChange(int id, string value)
        {
        }

        /// <summary>
        /// Called when a manipulator entry that is a wrapper is changed by the user.
        /// </summary>
        /// <param name="id">The enum value of the manipulator entry to be changed.</param>
        /// <param name="value">The new value placed in the manipulator entry.</param>
        public virtual void OnManipulatorWrapperChanged(int id, CoreWrapper_w value)
        {
        }

        public virtual SelectionHandle_c SelHandle
        {
            get
            {
                return m_selHandle;
            }
        }

        /// <summary>
        /// Used to see if any of the manipulator entries can be edited by the
        /// user.  If at the end only noneditable entries present, then
        /// we should not setup the manipulated value area of the dialog.
        /// </summary>
        public virtual bool HasEditableValue
        {
            get
            {
                // With no entries this returns false, so the value area is not set up.
                foreach (KeyValuePair<int, ManipulatorEntry_c> kvp in m_entries)
                {
                    if (kvp.Value.HasEditableValue)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
