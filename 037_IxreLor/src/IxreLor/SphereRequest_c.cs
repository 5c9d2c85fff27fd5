/*
 * Adds sphere-typed pointer access to feature requests, plus a concrete sphere request whose
 * packet carries a single radius. InitializePacket copies the attached sphere's radius, or 0.1
 * when no sphere is attached, into a SimpleSphere_c. That packet can read a radius back from an
 * indexed feature or write its radius onto one. It can also allocate and construct a new native
 * sphere into a slot. Apply and CreateFeature first require the radius to pass the minimum-radius
 * check.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxreLor
{
    /// <summary>
    /// Reinterprets the base's moFeature_c pointers as moSphere_c pointers; the casts themselves do
    /// no type check.
    /// </summary>
    public abstract class SphereRequestBase : FeatureRequest_c
    {
        public unsafe moSphere_c* ModelFeature
        {
            get
            {
                return (moSphere_c*)Feature.Feature;
            }
            set
            {
                Feature.Feature = (moFeature_c*)value;
                // Keeps this request reachable until the native write through its feature slot has
                // finished.
                GC.KeepAlive(this);
            }
        }

        [IndexerName("ModelFeatureList")]
        public unsafe moSphere_c* this[int index]
        {
            get
            {
                return (moSphere_c*)base[index].Feature;
            }
            set
            {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        public SphereRequestBase(CoreComponent_c coreComp)
            : base(coreComp)
        {
        }

        public SphereRequestBase(CoreComponent_c coreComp, CoreFeature_c f)
            : base(coreComp, f)
        {
        }
    }

    public class SphereRequest_c : SphereRequestBase
    {
        public SphereRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(coreComp, coreFeat)
        {
        }

        public SphereRequest_c(CoreComponent_c coreComp)
            : base(coreComp)
        {
        }

        public unsafe override DataPacket_c InitializePacket()
        {
            // Default used when no sphere is attached yet; it matches the packet's own field
            // default, so a new packet passes Validate.
            double num = 0.1;
            moSphere_c* feature = ModelFeature;
            if (feature != null)
            {
                num = feature->GetRadius();
            }

            SimpleSphere_c p = new SimpleSphere_c();
            p.Radius = num;
            GC.KeepAlive(this);
            return p;
        }

        [Serializable]
        public class SimpleSphere_c : DataPacket_c
        {
            private double m_radius = 0.1;

            public SimpleSphere_c()
            {
            }

            public override bool Validate(Request_c request)
            {
                // Requires a radius strictly above 0.001: 0.001 fails and 0.0011 passes. The
                // request argument is ignored, so passing null is fine.
                return m_radius > 0.001;
            }

            public unsafe override bool Apply(Request_c refPlane, int index)
            {
                // Validate ignores its argument, so this guard tests only the radius; the indexer
                // below needs the request to be a SphereRequest_c.
                SphereRequest_c sphereRequest_c = refPlane as SphereRequest_c;
                if (!Validate(sphereRequest_c))
                {
                    return false;
                }

                // Writes the packet's radius onto the existing native sphere in the given slot.
                moSphere_c* feature = sphereRequest_c[index];
                feature->SetRadius(m_radius);
                GC.KeepAlive(this);
                return true;
            }

            public unsafe override bool Initialize(Request_c request, int index)
            {
                SphereRequest_c sphereRequest_c = request as SphereRequest_c;
                // Unlike Apply, a request of another type is rejected here with false.
                if (sphereRequest_c == null)
                {
                    return false;
                }

                moSphere_c* feature = sphereRequest_c[index];
                // Refreshes the packet from the native sphere, replacing any radius that was set
                // earlier.
                m_radius = feature->GetRadius();
                GC.KeepAlive(this);
                return true;
            }

            public unsafe override bool CreateFeature(Request_c request, int index)
            {
                if (!Validate(request))
                {
                    return false;
                }

                // Allocates raw unmanaged memory the size of a native sphere; Construct is then
                // run in place on that block.
                moSphere_c* ptr = (moSphere_c*)Marshal.AllocHGlobal(sizeof(moSphere_c));
                SphereRequest_c sphereRequest_c = request as SphereRequest_c;
                moSphere_c* sphere;
                try
                {
                    sphere = ptr->Construct();
                }
                catch
                {
                    // If construction throws, the block is freed before the exception is rethrown,
                    // so a failed construction leaks nothing. On success the pointer is kept and
                    // not freed here.
                    Marshal.FreeHGlobal((IntPtr)ptr);
                    throw;
                }

                // Stores the pointer returned by Construct, not the raw allocation, in the indexed
                // slot.
                sphereRequest_c[index] = sphere;
                GC.KeepAlive(this);
                return true;
            }

            [LengthUnitsAttr]
            public double Radius
            {
                get
                {
                    return m_radius;
                }
                set
                {
                    m_radius = value;
                }
            }
        }
    }
}
