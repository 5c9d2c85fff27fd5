using System;
using System.Globalization;
using System.Xml;

namespace IxreLor
{
    public abstract partial class CoreWrapper_w
    {
        /// <summary>
        /// Writes the native reference as the element's text: its address in this process, which
        /// is what an in-process packet copy (FeatureRequest_c.SerializePacket) reads back. A null
        /// reference writes nothing.
        /// </summary>
        protected unsafe void WriteWrapper(XmlWriter writer, moRefWrapper_c* refWrapper)
        {
            if (refWrapper != null)
                writer.WriteString(((long)refWrapper).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads a reference written by WriteWrapper; an empty element gives null.
        /// </summary>
        protected unsafe moRefWrapper_c* ReadWrapper(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return null;
            string text = reader.ReadContentAsString();
            reader.ReadEndElement();
            return text.Length == 0 ? null : (moRefWrapper_c*)long.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    public abstract partial class ConstSurfWrapperBase
    {
        public unsafe ConstSurfWrapperBase(moConstSurfRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moConstSurfRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moConstSurfRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class ContourWrapperBase
    {
        public unsafe ContourWrapperBase(moSketchContourRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moSketchContourRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moSketchContourRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class CurveWrapperBase
    {
        public unsafe CurveWrapperBase(moCurveRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moCurveRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moCurveRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class LineWrapperBase
    {
        public unsafe LineWrapperBase(moLineRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moLineRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moLineRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class PlaneWrapperBase
    {
        public unsafe PlaneWrapperBase(moPlaneRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moPlaneRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moPlaneRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class PointWrapperBase
    {
        public unsafe PointWrapperBase(moPointRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moPointRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moPointRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class ProfileWrapperBase
    {
        public unsafe ProfileWrapperBase(moProfileRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moProfileRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moProfileRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class SingleFaceWrapperBase
    {
        public unsafe SingleFaceWrapperBase(moSingleFaceRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moSingleFaceRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moSingleFaceRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class SurfaceWrapperBase
    {
        public unsafe SurfaceWrapperBase(moSurfaceRef_w* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moSurfaceRef_w* RefCopy()
        {
            return m_ref;
        }

        public virtual unsafe void ReadXml(XmlReader reader)
        {
            m_ref = (moSurfaceRef_w*)ReadWrapper(reader);
        }
    }

    public abstract partial class GeometryWrapperBase
    {
        public unsafe GeometryWrapperBase(moRefWrapper_c* _ref)
        {
            m_ref = _ref;
        }

        /// <summary>The native reference is owned by the kernel; the wrapper only lets go of it.</summary>
        private unsafe void disposeMembers()
        {
            m_ref = null;
        }

        public unsafe moRefWrapper_c* RefCopy()
        {
            return m_ref;
        }
    }
}

namespace IxreLor
{
    public partial class GeometryWrapper_w
    {
        public GeometryWrapper_w()
        {
        }

        /// <summary>Wraps a reference in the member that fits its kernel class.</summary>
        public unsafe GeometryWrapper_w(moRefWrapper_c* _ref)
        {
            CObject* obj = (CObject*)_ref;
            if (obj == null)
                return;
            if (obj->IsKindOf(RuntimeClasses.Of<moPointRef_w>()) != 0)
                Point = new PointWrapper_w((moPointRef_w*)_ref);
            else if (obj->IsKindOf(RuntimeClasses.Of<moLineRef_w>()) != 0)
                Line = new LineWrapper_w((moLineRef_w*)_ref);
            else if (obj->IsKindOf(RuntimeClasses.Of<moCurveRef_w>()) != 0)
                Curve = new CurveWrapper_w((moCurveRef_w*)_ref);
            else if (obj->IsKindOf(RuntimeClasses.Of<moPlaneRef_w>()) != 0)
                Plane = new PlaneWrapper_w((moPlaneRef_w*)_ref);
            else if (obj->IsKindOf(RuntimeClasses.Of<moSurfaceRef_w>()) != 0)
                Surface = new SurfaceWrapper_w((moSurfaceRef_w*)_ref);
        }
    }

    public partial class CurvePointWrapper_w
    {
        public CurvePointWrapper_w()
        {
        }

        public CurvePointWrapper_w(CurveWrapper_w curve)
        {
            m_curve = curve;
        }
    }

    public partial class ProfileWrapper_w
    {
        public unsafe ProfileWrapper_w(moRefWrapper_c* _ref)
            : base((moProfileRef_w*)_ref)
        {
        }
    }
}
