/*
 * Releases the native storage held by list, body, face, edge and other wrappers, and supplies a
 * few constructors and name getters over native pointers. A release takes one of four forms.
 * Arrays go through GlobalDeleteArray, object lists through destroyObList, and dimension and
 * feature lists through MyCObjectWrapper.Delete. Pointers the wrapper does not free are only set
 * to null. Every release method clears its field after acting, so the wrapper keeps no pointer to
 * memory it has let go. The component constructors funnel model and CObject pointers into the one
 * that stores a moComponent_c pointer.
 */
using System;

namespace IxreLor
{
    // Release of the native lists and objects the wrappers own.

    public abstract partial class BodyListBase
    {
        private unsafe void ReleaseList()
        {
            NativeMethods.GlobalDeleteArray(m_list);
            m_list = null;
        }
    }

    public partial class BodyList
    {
        public BodyList()
        {
        }

        /// <summary>
        /// Each CObject entry of the list is reinterpreted as a body wrapper and wrapped in a
        /// CoreBody_c.
        /// </summary>
        protected override unsafe CoreBody_c Create(CObject* obj)
        {
            return new CoreBody_c((gcBody_w*)obj);
        }

        /// <summary>The entries belong to the kernel's model; the list only drops them.</summary>
        private unsafe void DeleteEntries()
        {
            m_component = null;
        }
    }

    public partial class CoreBody_c
    {
        public unsafe CoreBody_c(gcBody_w* body)
        {
            m_body = body;
        }

        private unsafe void ReleaseNative()
        {
            // Only mass properties the body holds are freed; a body without them releases nothing.
            if (m_massProps != null)
            {
                NativeMethods.delete(m_massProps, 496UL);
                m_massProps = null;
            }
        }
    }

    public partial class CoreFace_c
    {
        private unsafe void ReleaseNative()
        {
            NativeMethods.GlobalDeleteArray(m_compFace);
            m_compFace = null;
        }
    }

    public partial class CoreEdge_c
    {
        private unsafe void ReleaseNative()
        {
            NativeMethods.GlobalDeleteArray(m_compEdge);
            m_compEdge = null;
        }
    }

    public abstract partial class CoreComponentList
    {
        private unsafe void ReleaseList()
        {
            Module1.destroyObList(m_list);
            m_list = null;
        }
    }

    public abstract partial class BaseConfigList
    {
        private unsafe void ReleaseList()
        {
            Module1.destroyObList(m_list);
            m_list = null;
        }
    }

    public abstract partial class ReferenceListBase
    {
        private unsafe void ReleaseList()
        {
            NativeMethods.GlobalDeleteArray(m_list);
            m_list = null;
        }
    }

    public abstract partial class ViewListBase
    {
        private unsafe void ReleaseList()
        {
            NativeMethods.GlobalDeleteArray(m_list);
            m_list = null;
        }
    }

    public abstract partial class DimensionListBase
    {
        private unsafe void DeleteResources()
        {
            MyCObjectWrapper.Delete(m_list);
            m_list = null;
        }
    }

    public abstract partial class FeatureListBase
    {
        private unsafe void DeleteResources()
        {
            MyCObjectWrapper.Delete(m_list);
            m_list = null;
        }
    }

    public abstract partial class CoreSheetCollection
    {
        private unsafe void DeleteResources()
        {
            // No native free is called for the sheet array; the reference is only dropped.
            m_array = null;
        }
    }

    public partial class CoreStorage_c
    {
        private unsafe void DeleteResources()
        {
            // The root storage is only forgotten, not freed.
            m_rootStorage = null;
        }
    }

    public partial class CoreComponent_c
    {
        public unsafe CoreComponent_c(moComponent_c* component)
        {
            m_component = component;
        }

        /// <summary>
        /// The pointer is reinterpreted as a component, so it must already point at one.
        /// </summary>
        public unsafe CoreComponent_c(CObject* component)
            : this((moComponent_c*)component)
        {
        }

        /// <summary>The component that shows the model at the top of its tree.</summary>
        public unsafe CoreComponent_c(moModel_c* model)
            : this(Module1.bqbu(model))
        {
        }

        /// <summary>The model the component shows, or null when it shows none.</summary>
        public unsafe CoreModel_c CoreModel
        {
            get
            {
                // A null top model gives null. Otherwise each read builds a new CoreModel_c, so
                // two reads give different wrappers over the same model.
                moModel_c* model = getTopModel();
                return model == null ? null : new CoreModel_c(model);
            }
        }

        private unsafe void Release()
        {
            // The component is not freed here; the wrapper only forgets it.
            m_component = null;
        }
    }

    public partial class ContourWrapper_w
    {
        private unsafe void cleanupptr()
        {
            // Only the pointer is cleared; the component itself stays alive.
            m_component = null;
        }
    }

    public partial class ProfileWrapper_w
    {
        private unsafe void cleanupptr()
        {
            m_component = null;
        }
    }
}

namespace IxreLor
{
    public partial class BaseConfig_c
    {
        /// <summary>
        /// new string(char*) copies up to the terminating null character, so getName must return a
        /// null-terminated string, and m_baseConfig must be set.
        /// </summary>
        public unsafe string Name => new string(m_baseConfig->getName());
    }

    public partial class CoreDimension_c
    {
        /// <summary>
        /// Copied into a managed string on every read, the same way as the configuration name.
        /// </summary>
        public unsafe string Name => new string(m_displayDim->getName());
    }
}
