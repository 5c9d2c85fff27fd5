using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using CmdInterface;
using OperationBase;
using IxreLor;

namespace CouplingBase
{
    //
    //  Base class for converting UoSelectedObj_c to CoreWrapper_w, with refWrapper_m
    //  as the intermediate for the convertion.
    //
    unsafe abstract public class WrapperFactory_c
        : IDisposable
    {
        //
        // Constructor should be passed a UoSelectType_c that will be filled in with
        // needed entries to specify what sort of selection this factory can convert
        // when creating the CoreWrapper_w.
        //
        public WrapperFactory_c(System.Type type, uoSelectType_c* selectedType)
        {
            //
            // type represents the CoreWrapper_w type that this factory produces.
            // check whether the given type is subclass of CoreWrapper_w.
            //
            m_selectedTypes = selectedType;
            // The fields are set before the checks, so a failing constructor still leaves the
            // pointer for the finalizer to delete.
            m_type = type;
            if (null == selectedType)
            {
                // The array is an unused format argument; the message has no placeholders.
                object[] strings = new object[0];
                throw new System.ApplicationException(String.Format("Must provide a selection filter for the wrapper factory",
                strings));
            }
            // The type must derive from CoreWrapper_w; equal to CoreWrapper_w itself also fails.
            if (!type.IsSubclassOf(typeof(CoreWrapper_w)))
            {
                string coreStr = typeof(CoreWrapper_w).ToString();
                string typeStr = type.ToString();
                throw new System.ApplicationException(String.Format("{0} is not a subclass of {1}",
                typeStr, coreStr));
            } // end if
            GC.KeepAlive(this);
        }//end WrapperFactory_c

        //
        // A virtual method that Factory will override to create CoreWrapper_w.
        //
        abstract public CoreWrapper_w CoreWrapper(uoSelectedObj_c* selObj);
        //
        // A virtual method that Factory will override to create refWrapper_m. It parses
        // the UoSelectedObj and extracts the relevant data to store in moRefWrapper and
        // return.
        //
        abstract protected moRefWrapper_c* RefWrapper(uoSelectedObj_c* selObj);

        //
        // Resets this factory, in all likelihood because it is now stale
        //
        virtual public void initialize(ISelectionsInterface selections)
        {
            return; // nothing to do
        } //end initialize

        //
        // Subclasses can choose to override and provide a manipulator if they like.
        // Selections class will take ownership of the coupler and will destroy it
        // when the selection is removed.
        //
        virtual public IManipulatorCoupler createManipulatorCoupler(SelHandleCoupler_c selHandle)
        {
            return null;
        }//end createManipulatorCoupler

        private void DestroySelectTypes()
        {
            ReleaseSelectTypes();
        }//end DestroySelectTypes

        private void ReleaseSelectTypes()
        {
            uoSelectType_c* selectTypes = m_selectedTypes;
            // The pointer is nulled after Delete so a later dispose or the finalizer does not free
            // it twice.
            if (selectTypes != null)
            {
                uoSelectType_c.Delete(selectTypes);
                m_selectedTypes = null;
            }//end if
        }//end ReleaseSelectTypes

        /// <summary>
        /// takes all of the allocated memory from selTypes and destroys it 
        /// Implementation code for IDisposable
        /// </summary>
        /// <param name="disposing"></param>
        //
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroySelectTypes();
            }
            else
            {
                ReleaseSelectTypes();
            }//end if

        }//end Dispose

        // -----------------Dispose Pattern
        //
        // See IDisposable for details of the implementation of this pattern.
        //
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer once the select types are freed.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }//end IDisposable.Dispose

        ~WrapperFactory_c()
        {
            Dispose(false);
        }//end finalizer

        // -----------------
        //
        // Properties
        //         
        
        public uoSelectType_c * UoSelectType
        {
            // The pointer stays owned by this factory and is invalid after Dispose.
            get
            {
                return m_selectedTypes;
            }//end get
        }//end UoSelectType

        
        /// Return a the CoreWrapper_w type that this factory will produce.
        //
        public System.Type WrapperType
        {
            get
            {
                return m_type;
            } //end get
        }//end

        private uoSelectType_c* m_selectedTypes;
        private System.Type m_type;




    }// end WrapperFactory_c
} //End CouplingBase
