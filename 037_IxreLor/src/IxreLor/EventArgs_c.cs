/*
 * Event argument types for property-change notifications about wrappers. WrapperEventArgs_c
 * extends PropertyChangedEventArgs with an optional wrapper, and its subclasses add no data: the
 * kind of change is told apart only by the runtime type. UpdateManipulatorsEventArgs_c carries
 * just a property name and is not a WrapperEventArgs_c.
 */
using System.Xml.Serialization;
using System.ComponentModel;

#pragma warning disable 1591
namespace IxreLor{
    /// <remarks/>
    public class WrapperEventArgs_c : PropertyChangedEventArgs
    {

        /// <summary>
        /// The wrapper the event concerns; null when the single-argument constructor was used, and
        /// replaceable later through CoreWrapper.
        /// </summary>
        private CoreWrapper_w m_wrapper;

        /// <remarks/>
        public WrapperEventArgs_c(string propertyName, CoreWrapper_w wrapper)
            : base(propertyName)
        {
            m_wrapper = wrapper;
        }

        /// <summary>
        /// Name-only form, so handlers must expect a null CoreWrapper.
        /// </summary>
        public WrapperEventArgs_c(string propertyName)
            : base(propertyName)
        {
            m_wrapper = null;
        }

        /// <remarks/>
        public CoreWrapper_w CoreWrapper
        {
            get
            {
                return this.m_wrapper;
            }
            set
            {
                this.m_wrapper = value;
            }
        }
    }

    /// <remarks/>
    public class WrapperAddedEventArgs_c : WrapperEventArgs_c
    {
        /// <remarks/>
        public WrapperAddedEventArgs_c(string propertyName, CoreWrapper_w wrapper)
            : base(propertyName, wrapper)
        {
        }

        public WrapperAddedEventArgs_c(string propertyName)
            : base(propertyName)
        {
        }
    }

    /// <remarks/>
    public class WrapperRemovedEventArgs_c : WrapperEventArgs_c
    {
        /// <remarks/>
        public WrapperRemovedEventArgs_c(string propertyName, CoreWrapper_w wrapper)
            : base(propertyName, wrapper)
        {
        }

        public WrapperRemovedEventArgs_c(string propertyName)
            : base(propertyName)
        {
        }
    }

    /// <remarks/>
    public class LoopWrapperChangeEventArgs_c : WrapperEventArgs_c
    {

        /// <remarks/>
        public LoopWrapperChangeEventArgs_c(string propertyName, CoreWrapper_w wrapper)
            : base(propertyName, wrapper)
        {
        }

        public LoopWrapperChangeEventArgs_c(string propertyName)
            : base(propertyName)
        {
        }
    }

    /// <remarks/>
    public class ClearWrapperRemovedEventArgs_c : WrapperEventArgs_c
    {

        /// <remarks/>
        public ClearWrapperRemovedEventArgs_c(string propertyName, CoreWrapper_w wrapper)
            : base(propertyName, wrapper)
        {
        }


        public ClearWrapperRemovedEventArgs_c(string propertyName)
            : base(propertyName)
        {
        }
    }

    /// <summary>
    /// Derives straight from PropertyChangedEventArgs, so a handler that checks for
    /// WrapperEventArgs_c will not match it.
    /// </summary>
    public class UpdateManipulatorsEventArgs_c : PropertyChangedEventArgs
    {
        /// <remarks/>
        public UpdateManipulatorsEventArgs_c(string propertyName)
            : base(propertyName)
        {
        }

    }


}
