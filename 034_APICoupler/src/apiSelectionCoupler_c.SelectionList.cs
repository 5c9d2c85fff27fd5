using System;
using CmdInterface;
using CouplingBase;
using IxreLor;

namespace APICoupler
{
    public partial class apiSelectionCoupler_c
    {
        /// <summary>
        /// The objects of the host's selection list that the request takes, in selection order,
        /// each as a handle over the wrapper its select type's factory makes of it.
        /// </summary>
        protected unsafe SelectionHandleList_c createSelectionsList(uoSelRequest_c* request)
        {
            SelectionHandleList_c list = new SelectionHandleList_c();
            int count = request->SelectedCount(m_selMan);
            for (int i = 0; i < count; i++)
            {
                uoSelectType_c* selectType;
                uoSelectedObj_c* selObj = request->SelectedAt(m_selMan, i, &selectType);
                WrapperFactory_c factory = FactoryOf(selectType);
                list.Add(new SelHandleCoupler_c(selObj, factory.CoreWrapper(selObj), factory, null, factory.WrapperType.Name, i));
            }
            GC.KeepAlive(this);
            return list;
        }

        // The factory, among those of the model wrappers, whose select type this is.
        private unsafe WrapperFactory_c FactoryOf(uoSelectType_c* selectType)
        {
            foreach (Type t in typeof(CoreWrapper_w).Assembly.GetTypes())
            {
                if (t.IsSubclassOf(typeof(CoreWrapper_w)) && !t.IsAbstract && m_selTypeConverter.AllFactories(t).UoSelectType == selectType)
                    return m_selTypeConverter.AllFactories(t);
            }
            throw new ApplicationException("No factory for the select type of a selected object");
        }
    }
}
