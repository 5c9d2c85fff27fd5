using System;
using System.Collections.Generic;
using System.ComponentModel;
using CmdInterface;
using IxreLor;

namespace CouplingBase
{
    /// <summary>
    /// The distance handle of a feature: it shows the distance binding's value on the model and
    /// hands a dragged distance back to the binding.
    /// </summary>
    unsafe public partial class DistanceManipulatorCoupler_c
    {
        /// <summary>
        /// Shows the handle at the binding's base point, direction and distance, and follows the
        /// values typed into the binding from then on.
        /// </summary>
        virtual public bool Run()
        {
            if (m_manipulator == null && m_binding != null)
            {
                m_manipulator = uoEndSpecManipulator_c.Create(m_baseDoc, m_modelView,
                    m_binding.BasePoint, m_binding.Direction, m_binding.FlipFlag, m_binding.DoubleValue);
                INotifyPropertyChanged notifier = m_binding as INotifyPropertyChanged;
                if (notifier != null)
                    notifier.PropertyChanged += m_textboxValueChanged;
            }
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Takes the handle off the model and stops following the binding.
        /// </summary>
        virtual public bool Done()
        {
            if (m_manipulator != null)
            {
                INotifyPropertyChanged notifier = m_binding as INotifyPropertyChanged;
                if (notifier != null)
                    notifier.PropertyChanged -= m_textboxValueChanged;
                uoEndSpecManipulator_c.Destroy(m_manipulator);
                m_manipulator = null;
            }
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// The handle was dragged to a distance: the binding (and so the text box) takes it.
        /// </summary>
        virtual public void updateDoubleValueInTextBox(int whichEnd, double distance)
        {
            if (m_binding != null)
                m_binding.DoubleValue = distance;
        }

        /// <summary>
        /// A distance typed into the binding moves the handle.
        /// </summary>
        private void valueInTextBoxChanged(object sender, PropertyChangedEventArgs e)
        {
            if (m_manipulator != null && m_binding != null)
                uoEndSpecManipulator_c.SetDistance(m_manipulator, m_binding.DoubleValue);
            GC.KeepAlive(this);
        }

        public uoSelManipulator_c* getSelManipulator()
        {
            return (uoSelManipulator_c*)m_manipulator;
        }
    }

    public partial class DirectionManipulatorCoupler_c
    {
        public unsafe DirectionManipulatorCoupler_c(SelHandleCoupler_c selHandle)
        {
            m_entries = new Dictionary<int, ManipulatorEntry_c>();
            m_selHandle = selHandle;
            m_actualManipulator = uoDirectionFlipManipulator_c.Create(selHandle.SelectedObj);
        }

        public virtual unsafe bool Visibility
        {
            set
            {
                if (m_actualManipulator != null)
                    uoManipulator_c.Show((uoManipulator_c*)m_actualManipulator, value);
            }
        }

        public virtual void OnManipulatorPointChanged(int id, CorePoint_s value)
        {
        }

        public virtual void OnManipulatorVectorChanged(int id, CoreVector_s value)
        {
        }

        public virtual void destroyManipulator()
        {
        }
    }

    unsafe public partial class LoopManipulatorCoupler_c
    {
        public LoopManipulatorCoupler_c(SelHandleCoupler_c selHandle)
        {
            m_entries = new Dictionary<int, ManipulatorEntry_c>();
            m_selHandle = selHandle;
            m_actualManipulator = uoEdgeLoopSelManipulator_c.Create(selHandle.SelectedObj);
        }

        virtual public bool Visibility
        {
            set
            {
                if (m_actualManipulator != null)
                    uoManipulator_c.Show((uoManipulator_c*)m_actualManipulator, value);
            }
        }

        /// <summary>
        /// An entry with an ID already present replaces the earlier one.
        /// </summary>
        virtual public void AddManipulatorEntry(ManipulatorEntry_c value, IUserInterface ui)
        {
            m_entries[value.ID] = value;
        }

        virtual public void OnManipulatorWrapperChanged(int id, CoreWrapper_w value)
        {
            return;
        }
    }

    public partial class CalloutManipulatorCoupler_c
    {
        public unsafe CalloutManipulatorCoupler_c(SelHandleCoupler_c selHandle)
        {
            m_entries = new Dictionary<int, ManipulatorEntry_c>();
            m_selHandle = selHandle;
            m_actualManipulator = uoCalloutManipulator_c.Create(selHandle.SelectedObj);
        }

        public virtual unsafe bool Visibility
        {
            set
            {
                if (m_actualManipulator != null)
                    uoManipulator_c.Show((uoManipulator_c*)m_actualManipulator, value);
            }
        }

        public virtual unsafe void Destroy()
        {
            if (m_actualManipulator != null)
                Visibility = false;
        }

        /// <summary>
        /// An entry with an ID already present replaces the earlier one.
        /// </summary>
        public virtual void AddManipulatorEntry(ManipulatorEntry_c value, IUserInterface ui)
        {
            m_entries[value.ID] = value;
        }

        /// <summary>
        /// The callout shows the new text of an entry; an unchanged text is left as it is.
        /// </summary>
        public virtual unsafe void OnManipulatorStringChanged(int id, string value)
        {
            if (m_actualManipulator != null && uoCalloutManipulator_c.GetString(m_actualManipulator, id) != value)
                uoCalloutManipulator_c.SetString(m_actualManipulator, id, value);
        }

        public virtual unsafe void ForceManipulatorStringChange(int id, string value)
        {
            if (m_actualManipulator != null)
                uoCalloutManipulator_c.SetString(m_actualManipulator, id, value);
        }

        /// <summary>
        /// After a drag each entry reads its value back and the change is raised for it.
        /// </summary>
        private void onManipulatorUpdateDrag()
        {
            foreach (ManipulatorEntry_c entry in m_entries.Values)
            {
                entry.TransferFromWrapper();
                raise_ManipulatorChanged(entry);
            }
        }
    }
}
