/*
 * Ties a distance manipulator to one model feature, either a reference plane or an extrusion,
 * depending on which constructor runs. The constructor records the feature, document and view
 * pointers and sets RefPlaneFeature. setVisibility then reads RefPlaneFeature and DragMode to
 * choose between calling Run and calling Done. The text-box handler, proxy and binding are held
 * here for other code to set or fetch.
 */
using CmdInterface;
using CouplingBase;
using Manipulator;
using IxreLor;
using System.ComponentModel;

namespace CouplingBase
{
    //
    //The coupling layer is responsible for creating the
    // SelectHandles coupler, and MagnetPoint coupler which
    // are used by Manipulator DLL.  Otherwise there are no
    // dependencies between the Boss coupling code and the
    // Manipulator DLL.
    //

    unsafe public partial class DistanceManipulatorCoupler_c :
        IDistanceManipulatorCoupler
    {
        //
        // Constructors
        //
        public DistanceManipulatorCoupler_c(moRefPlane_c* feature, uiBaseDoc_c* baseDoc, uiModelView_c* modelView)
        {
            m_refplane = feature;
            m_baseDoc = baseDoc;
            m_modelView = modelView;
            m_manipulator = null;
            m_proxy = null;
            m_binding = null;
            m_selectedObj = null;
            // One handler instance is built here and handed out unchanged by
            // DistanceChangedEventHandler.
            m_textboxValueChanged = new PropertyChangedEventHandler(valueInTextBoxChanged);
            // A reference plane starts out of drag mode, so setVisibility hides it until DragMode
            // is set true.
            RefPlaneFeature = true;
            DragMode = false;
        }

        public DistanceManipulatorCoupler_c(moExtrusion_c* extrusion, uiBaseDoc_c* baseDoc, uiModelView_c* modelView)
        {
            m_extrusion = extrusion;
            m_baseDoc = baseDoc;
            m_modelView = modelView;
            m_manipulator = null;
            m_proxy = null;
            m_binding = null;
            m_selectedObj = null;
            m_textboxValueChanged = new PropertyChangedEventHandler(valueInTextBoxChanged);
            // DragMode is not assigned here and keeps the field default false, which is enough for
            // extrusions since RefPlaneFeature false alone lets setVisibility show them.
            RefPlaneFeature = false;
        }

        //
        // IDistanceManipulatorCoupler implementation
        //
        virtual public bool Abort()
        {
            // Reports success without releasing or closing anything.
            return true;
        }

        //
        // IManipulatorCoupler implementation
        //
        virtual public void setVisibility(bool vis)
        {
            // Example: from the reference-plane constructor, DragMode false and RefPlaneFeature
            // true give (false || false) && true, so Done runs; from the extrusion constructor,
            // (false || true) && true lets Run proceed when no manipulator is held.
            if ( (DragMode || !RefPlaneFeature) && vis )
            {
                // Only allow manipulators to be visible on a real feature.
                // (Currently, this only affects the Distance manipulator.)
                if (m_manipulator == null)
                    Run();
            }
            else
            {
                // Any hide request, and any show request refused by the test above, ends in Done.
                Done();
            } //end if
        }//end

        virtual public bool getDragMode()
        {
            return m_dragMode;
        }

        public PropertyChangedEventHandler DistanceChangedEventHandler()
        {
            return m_textboxValueChanged;
        }
        //
        // Properties
        //
        public Manipulator.DistanceManipulator_c DistanceManipulator
        {
            set
            {
                m_binding = value;
            }//set
            get
            {
                return m_binding;
            }//get
        }

        public ManipulatorProxyBase_c* Proxy
        {
            set { m_proxy = value; }
            get { return m_proxy; }
        }

        public bool DragMode
        {
            set { m_dragMode = value; }
            get { return m_dragMode; }
        }

        public bool RefPlaneFeature
        {
            set { m_RefPlaneFeature = value; }
            get { return m_RefPlaneFeature; }
        }

        private moExtrusion_c* m_extrusion;
        private moRefPlane_c* m_refplane;
        private uiBaseDoc_c* m_baseDoc;
        private uiModelView_c* m_modelView;
        private uoEndSpecManipulator_c* m_manipulator;
        private ManipulatorProxyBase_c* m_proxy;
        private PropertyChangedEventHandler m_textboxValueChanged;
        private bool m_dragMode;
        private bool m_RefPlaneFeature;
        private Manipulator.DistanceManipulator_c m_binding;
        private uoSelectedObj_c* m_selectedObj;
    }//End of DistanceManipulatorCoupler_c
}//End of namespace CouplingBase
