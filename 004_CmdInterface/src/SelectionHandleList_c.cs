using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;



namespace CmdInterface
{
    #region class SelectionHandleList_c - A list of SelectionHandles
    public class SelectionHandleList_c : ObservableCollection<SelectionHandle_c>
    {
        #region Constructors
        public SelectionHandleList_c() { }

        public SelectionHandleList_c(SelectionHandleList_c otherList)
        {
            foreach (SelectionHandle_c handle in otherList)
            {
                Add(handle);
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Deselects one handle for each handle that no selection claims, always the oldest handle
        /// of its type. Does nothing when either list is null or deselectList is empty.
        /// </summary>
        public void removeExcess(SelectionList_c list, SelectionHandleList_c deselectList)
        {
            if (list == null || (deselectList == null) || deselectList.Count <= 0)
                return;

            Dictionary<PropertySelection_c, bool> processedLookup = new Dictionary<PropertySelection_c,bool>(list.Count);
            foreach (PropertySelection_c prop in list)
            {
                processedLookup[prop] = false;
            }

            // Copied first because removeFirstOfType changes this collection during the loop
            // below.
            SelectionHandle_c[] handles = new SelectionHandle_c[Count];
            CopyTo(handles, 0);

            PropertySelection_c.ProcessedSels processed = new PropertySelection_c.ProcessedSels();

            // Selections claim handles in list order and share one claim map, so an earlier
            // selection takes a handle before a later one of the same type can.
            foreach (PropertySelection_c sel in list)
            {
                processedLookup[sel] = sel.Satisfied(this, processed);
            }

            foreach (SelectionHandle_c handle in handles)
            {
                if (!processed.ContainsKey(handle))
                {
                    // The oldest handle of the same type is removed, which may not be this handle.
                    // Example: with A1 older than A2 and only A2 unclaimed, A1 is removed.
                    removeFirstOfType(handle.SelType, deselectList);
                }
            }
        }

        /// <summary>
        /// Determines if there is an opening for the type of selection given in this list
        /// </summary>
        /// <param name="list">The list of property selections for a command</param>
        /// <param name="type">The selection thiat we wish to determine whether or not there is room for</param>
        /// <returns>Returns true iff there is a selection in the list that takes the given type and that 
        /// selection isn't satisfied by the contents of this list</returns>
        public bool hasOpeningForType(SelectionList_c list, System.Type type)
        {
            Dictionary<PropertySelection_c, bool> processedLookup = new Dictionary<PropertySelection_c, bool>(list.Count);
            foreach (PropertySelection_c prop in list)
            {
                processedLookup[prop] = false;
            }
            PropertySelection_c.ProcessedSels processed = new PropertySelection_c.ProcessedSels();

            foreach (PropertySelection_c sel in list)
            {
                processedLookup[sel] = sel.Satisfied(this, processed);
            }

            foreach (PropertySelection_c sel in list)
            {
                // A type counts as open only when a selection accepts it and could not find an
                // unclaimed handle for it.
                if (sel.MatchesSelType(type) && (!processedLookup[sel]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the first object from the list that is the same type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool removeFirstOfType(Type type, SelectionHandleList_c deselectList)
        {
            SelectionHandle_c earliest = null;
            foreach (SelectionHandle_c handle in this)
            {
                if (handle.SelType == type)
                {
                    if (earliest == null)
                    {
                        earliest = handle;
                    }
                    else if (handle < earliest)
                    {
                        earliest = handle;
                    }
                }
            }
            if (earliest != null)
            {
                // The handle is added to deselectList before it is removed, so callers see it
                // there even if Remove fails.
                deselectList.Add(earliest);
                return Remove(earliest);
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
    #endregion
}
