using System;
using System.Collections.Generic;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;

namespace APICoupler
{
    /// <summary>
    /// ApiSelection used for lists that may contain bodies or faces or features
    /// for selection.  
    /// </summary>
    public class SelTypeList : List<System.Type> // Alias Wrapper Type
    {
        /// <summary>
        /// Reserves room for 8 types up front; the list still grows past that if more are added.
        /// </summary>
        public SelTypeList():
            base(8)
        { }
    }

    public partial class apiSelectionCoupler_c
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe apiSelectionCoupler_c(uiBaseDoc_c *baseDoc,uiSelectionMan_c *selMan)
        {
            // Document and selection-manager pointers are stored without a null check or
            // ownership, so the native objects must outlive this coupler.
            m_baseDoc = baseDoc;  
            m_selMan = selMan;      
            // The new result is kept in a pointer field, so it is not a managed reference the
            // collector tracks.
            m_selectorUtil = new uiSelectorUtils_c();    
            m_selTypeConverter = new SelTypeConverter_c();
        }
        
        /// <summary>
        /// createWrapper
        /// </summary>
        public CoreWrapper_w createWrapper(Type typeIn)
        {
            // Wraps the single type in a list so the shared multi-type lookup can be reused.
            SelTypeList selList = new SelTypeList();
            selList.Add(typeIn);
            // If getSelectionsByType returns null, calling GetEnumerator on it throws
            // NullReferenceException instead of falling through to the null return.
            IEnumerator<SelectionHandle_c> it = getSelectionsByType(selList).GetEnumerator();
            try
            {
                // Only the first matching selection is used; any further matches are ignored.
                if (it.MoveNext())
                {
                    CoreWrapper_w retVal = it.Current.CoreWrapper;
                    // Keeps this object reachable until the wrapper has been read, so its native
                    // fields are not finalized while native code still uses them.
                    GC.KeepAlive(this);
                    return retVal;
                }
            }
            finally
            {
                // Disposes the enumerator on the early return too, because finally runs before the
                // method returns.
                it.Dispose();
            }
            GC.KeepAlive(this);
            // Returns null when no selection matches the requested type.
            return null;
        }

        /// <summary>
        /// Create a list of all wrappers of a specified type
        /// </summary>
        public WrapperList_c createWrapperList(SelTypeList typesIn)
        {
            WrapperList_c retList = new WrapperList_c();
            // Same null-result risk as createWrapper: a null list from getSelectionsByType throws
            // here.
            IEnumerator<SelectionHandle_c> it = getSelectionsByType(typesIn).GetEnumerator();
            try
            {
                // Adds every matching selection in enumeration order; if nothing matches, the
                // result is an empty list, not null.
                while (it.MoveNext())
                    retList.Add(it.Current.CoreWrapper);
            }
            finally
            {
                it.Dispose();
            }
            GC.KeepAlive(this);
            return retList;
        }

        /// <summary>
        /// Create a list of all wrappers of a specified type
        /// </summary>
        public WrapperList_c createWrapperList(Type typeIn)
        {
            // Single-type overload of createWrapperList; it builds the one-element type list
            // itself and behaves the same way.
            WrapperList_c retList = new WrapperList_c();
            SelTypeList selList = new SelTypeList();
            selList.Add(typeIn);
            IEnumerator<SelectionHandle_c> it = getSelectionsByType(selList).GetEnumerator();
            try
            {
                while (it.MoveNext())
                    retList.Add(it.Current.CoreWrapper);
            }
            finally
            {
                it.Dispose();
            }
            GC.KeepAlive(this);
            return retList;
        }

        /// <summary>
        /// Converter Property
        /// </summary>
        public SelTypeConverter_c Converter
        {
            get { return m_selTypeConverter; }
        }
        #region protected methods
        // returns all selections of a specified list type
        protected unsafe SelectionHandleList_c getSelectionsByType(SelTypeList typesIn)
        {
            uoSelRequest_c* request = createSelRequest(typesIn);
            // A null request yields a null list, which callers in this class enumerate without
            // checking.
            if (request == null)
                return null;
            return createSelectionsList(request);
        }

         // given a selection list type, return a selection request
        // for all the types in the list.
        protected unsafe uoSelRequest_c* createSelRequest(SelTypeList typesIn)
        {
            // Starts from an empty request and adds one entry per type; an empty type list leaves
            // the request empty.
            uoSelRequest_c* request = uoSelRequest_c.create_EmptyRequest();
            foreach (Type aType in typesIn)
            {
                // The type is registered before UoSelectType is called, so the lookup on the next
                // line has an entry even for a type seen for the first time.
                m_selTypeConverter.Add(aType);             // in case the type is not aleady known.
                // Each type is added with 0 as the second argument; a type listed twice is added
                // twice.
                request->AddRequest(m_selTypeConverter.UoSelectType(aType), 0);
            }
            GC.KeepAlive(this);
            return request;
        }
        #endregion

        #region data
        unsafe uiBaseDoc_c* m_baseDoc;
        unsafe uiSelectionMan_c* m_selMan;
        unsafe uiSelectorUtils_c* m_selectorUtil;
        SelTypeConverter_c m_selTypeConverter;
        #endregion
    }
}
