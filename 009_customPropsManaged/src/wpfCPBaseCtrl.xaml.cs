/*
 * Base class for the WPF views of property controls. It pairs a view with its CPControl model,
 * keeps an Inited flag that subclasses test before reacting to events, and holds PropList of
 * per-document values. GetPropValue returns an empty string unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;

namespace customPropsManaged
{
    public class wpfCPBaseCtrl : System.Windows.Controls.UserControl
    {
        public CPControl m_BaseCtrl;
        private bool m_bInited = false;
        private List<string> m_propVals;

        public wpfCPBaseCtrl()
        {
        }

        public bool Inited
        {
            get { return m_bInited; }
            set { m_bInited = value; }
        }

        public CPControl BaseControl
        {
            get { return m_BaseCtrl; }
            set { m_BaseCtrl = value; }
        }

        public List<String> PropList
        {
            get { return m_propVals; }
            set { m_propVals = value; }
        }

        public virtual String GetPropValue()
        {
            return "";
        }
}
}
