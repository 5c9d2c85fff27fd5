/*
 * Managed data packets that features use to validate, apply, initialize and create themselves.
 * DataPacket_c supplies permissive defaults plus property-change and replace-packet events.
 * RootDataPacket_c holds one MainDataPacket_c as its ActivePacket and forwards the main calls to
 * it, while SubDataPacket_c accepts everything. NotifyPacketChanged walks packet-typed properties
 * to pass a replacement down through nested packets. NativeManagedTypeMap_c uses reflection to
 * choose which managed wrapper class to build for a native object, based on the class name the
 * native side reports.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
 
namespace IxreLor
{
    public abstract class DataPacket_c : INotifyPropertyChanged
    {
        private bool m_showGroup;
        private CoreInterface.CoreStatus_c m_status;

        /// <summary>
        /// Only the one-argument Validate is abstract. RootDataPacket_c answers it from its active
        /// packet, and SubDataPacket_c always answers true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		public abstract Boolean Validate(Request_c request);

        public DataPacket_c()
        {
			// Groups are shown by default, and no status is attached until CoreStatus is assigned.
			m_showGroup = true;
			m_status = null;
        }


        /// <summary>
        ///  Return true if the data is valid
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean Validate(Request_c request, int index)      
        {

            // The indexed hooks below all default to true, so a packet that does not override them
            // never blocks the step.
            return true;
        }

        /// <summary>
        /// Allow Features to modify derived class data for Apply
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean Apply(Request_c request, int index)
        {
            return true;
        }

        /// <summary>
        /// Allow Features to modify derived class data for Initialize
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean Initialize(Request_c request, int index)
        {
            return true;
        }


        /// <summary>
        ///  PropertyInfo.GetSetMethod() returned null
        /// </summary>
        /// <param name="pInfo"></param>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean DisplayWarningForMissingRef(PropertyInfo pInfo)
        {
            return true;
        }

        

        /// <summary>
        /// Allow Features to Create themselves after Apply.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean CreateFeature(Request_c request, int index)
        {
            return true;
        }

        /// <summary>
        /// Here this is a plain stored value. RootDataPacket_c overrides it to read and write its
        /// active packet's status instead.
        /// </summary>
        virtual public CoreInterface.CoreStatus_c CoreStatus
        {
            set { m_status = value; }
            get { return m_status; }
        }

        virtual public Boolean IsRootPacket
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return false; }
        }

        /// <summary>
        /// Delegates to the active packet when there is one. Because the base ActivePacket is
        /// always null, a packet that is not a root reports false unless it overrides this.
        /// </summary>
        virtual public Boolean EmptyPacket
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool empty;

                if (ActivePacket != null)
                    empty = ActivePacket.EmptyPacket;
                else
                    empty = false;

                // Keeps this object reachable until the result is in hand, so a finalizer cannot
                // run while a call made through it is still in progress. The same call recurs
                // throughout for that reason.
                GC.KeepAlive(this);
                return empty;
            }
        }

        /// <summary>
        /// The base class has no active packet and ignores assignment. Only RootDataPacket_c stores
        /// one, and that is what makes the delegating members in this class do anything.
        /// </summary>
        virtual public MainDataPacket_c  ActivePacket
        {
            get { return null; }
            set { }
        }

        public Boolean ShowGroup
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_showGroup; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_showGroup = value; }
        }
		
        /// <summary>
        /// Allows data packet base classes to release the memory it has
        /// for the active packet.  This is to reduce memory usage.
        /// </summary>
        virtual public void ReleaseData(Request_c request)
        {
        }

        virtual public void ClearAll()
        {
        }

		

        /// <summary>
        /// Use reflection to find what type members of this type 
        /// need to be added.
        /// </summary>
        public System.Type[] SerializeTypes()
        {
            System.Type[] types;

            // Delegates the reflection over this packet's members to CollectSerializeTypes.
            types = new CollectSerializeTypes(this).Types();

            GC.KeepAlive(this);
            return types;
        }



        /// <summary>
        /// PropertyChanged event.  Property names are specified
        /// as strings in a PropertyChangedEventArgs object.
        /// </summary>
        virtual public event PropertyChangedEventHandler PropertyChanged;

        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            PropertyChangedEventHandler handler;

            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot leave a null to invoke.
            handler = PropertyChanged;
            if (handler != null)
                handler(sender, args);
        }

        public void NotifyPropertyChanged(PropertyChangedEventArgs args)
        {
            // A NullReferenceException thrown from a handler is swallowed here, so it never
            // reaches the caller. Other exception types still propagate.
            try
            {
                raise_PropertyChanged(this, args);
            }
            catch (NullReferenceException)
            {
            }
        }

        public void NotifyPropertyChanged(string info)
        {
            try
            {
                raise_PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// ReplacePacket event.
        /// </summary>
        virtual public event ReplacePacketEventHandler ReplacePacket;

        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_ReplacePacket(DataPacket_c sender, DataPacket_c newPacket)
        {
            ReplacePacketEventHandler handler;

            handler = ReplacePacket;
            if (handler != null)
                handler(sender, newPacket);
        }


        /// <summary>
        /// Call this function to notify packet sub classes that
        /// a packet has been replaced.  This would be called
        /// when one packet on the group is dirty (like scale)
        /// but another would handle the build (extrusion)
        /// </summary>
        /// <param name="newPacket"></param>
        public void NotifyPacketChanged(DataPacket_c newPacket)
        {
            // A null newPacket passes the event raise unchanged, then throws at GetType. The catch
            // swallows that, so the walk simply stops.
            try
            {
                // The event fires before the property walk, so this packet's subscribers hear of
                // the replacement before any child packet's subscribers do.
                raise_ReplacePacket(this, newPacket);

                // Properties are taken from the new packet's type; only those this packet also
                // has are read from it and passed on.
                foreach (PropertyInfo pInfo in newPacket.GetType().GetProperties())
                {
                    if (pInfo.GetGetMethod() != null)
                    {
                        // A property qualifies when its getter returns a DataPacket_c type, it
                        // takes no index, and the class that first declared the getter is one this
                        // packet is an instance of. Properties that exist only on newPacket's type
                        // are therefore skipped.
                        if (typeof(DataPacket_c).IsAssignableFrom(pInfo.GetGetMethod().ReturnType) &&
                            pInfo.GetIndexParameters().Length == 0 &&
                            pInfo.GetGetMethod().GetBaseDefinition().DeclaringType.IsInstanceOfType(this))
                        {
                            // Invoking the base definition on this still dispatches virtually, so
                            // this packet's own override supplies the current child.
                            DataPacket_c child = pInfo.GetGetMethod().GetBaseDefinition().Invoke(this, null) as DataPacket_c;

                            if (child != null)
                            {
                                DataPacket_c newChild = pInfo.GetGetMethod().Invoke(newPacket, null) as DataPacket_c;

                                // The recursion repeats the whole walk one level down. If
                                // newPacket's child is null, the child's call raises its event
                                // with null and then stops inside its own catch.
                                child.NotifyPacketChanged(newChild);
                            }
                        }
                    }
                }

                GC.KeepAlive(this);
            }
            catch (NullReferenceException)
            {
            }
        }


        /// <summary>
        /// Returns null when there is no active packet, so callers must treat null as no warning.
        /// </summary>
        virtual public CoreInterface.CoreStatus_c DataRequiresPreApplyWarning(Request_c request)
        {
            CoreInterface.CoreStatus_c coreStatus;

            if (ActivePacket != null)
                coreStatus = ActivePacket.DataRequiresPreApplyWarning(request);
            else
                coreStatus = null;

            GC.KeepAlive(this);
            return coreStatus;
        }

        virtual public void OnLastPropertyChanged(String last, Enum changeType, Request_c request)
        { }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public Boolean NotifyDataPktAfterPreview(Request_c request)
        {
            return true;
        }

        /// <summary>
        /// A packet counts as a single item unless a subclass overrides this.
        /// </summary>
        virtual public int getCount() { return 1; }
    }

    /// <summary>
    /// This is the concrete packet a root points at. Its ActivePacket is null, so its delegating
    /// members fall back to the base defaults.
    /// </summary>
    public abstract class MainDataPacket_c : DataPacket_c
    {
        public MainDataPacket_c()
        {
        }
    }
    

    /// <summary>
    /// Wraps one MainDataPacket_c, held in m_dataPacket and reached only through ActivePacket.
    /// </summary>
    public abstract class RootDataPacket_c : DataPacket_c
    {
        private MainDataPacket_c m_dataPacket;

        public RootDataPacket_c()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean Apply(Request_c request,int index)
        {
            // With no active packet, Apply, CreateFeature and Validate all report failure (false),
            // whereas DisplayWarningForMissingRef reports true.
            if (ActivePacket != null)
            {
                bool flag = ActivePacket.Apply(request, index);
                GC.KeepAlive(this);
                return flag;
            }

            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean DisplayWarningForMissingRef(PropertyInfo pInfo)
        {
            if (ActivePacket != null)
            {
                bool flag = ActivePacket.DisplayWarningForMissingRef(pInfo);
                GC.KeepAlive(this);
                return flag;
            }

            GC.KeepAlive(this);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean CreateFeature(Request_c request, int index)
        {
            if ( ActivePacket != null )
            {
                bool flag = ActivePacket.CreateFeature(request, index);
                GC.KeepAlive(this);
                return flag;
            }

            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean Validate(Request_c request)
        {
            if ( ActivePacket != null)
            {
                bool flag = ActivePacket.Validate(request);
                GC.KeepAlive(this);
                return flag;
            }

            GC.KeepAlive(this);
            return false;
        }

        public override MainDataPacket_c ActivePacket
        {
            get { return m_dataPacket; }
            set { m_dataPacket = value; }
        }

        public override void OnLastPropertyChanged(String value, Enum changeType, Request_c request)
        {
            if (ActivePacket != null)
                ActivePacket.OnLastPropertyChanged(value, changeType, request);
            GC.KeepAlive(this);
        }

        public override CoreInterface.CoreStatus_c CoreStatus
        {
            // Both accessors dereference ActivePacket directly, so one must be set before
            // CoreStatus is read or written.
            set { ActivePacket.CoreStatus = value; GC.KeepAlive(this); }
            get { CoreInterface.CoreStatus_c coreStatus = ActivePacket.CoreStatus; GC.KeepAlive(this); return coreStatus; }
        }

        public override Boolean IsRootPacket
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return true; }
        }
    }
    
    /// <summary>
    /// Nested packets always pass Validate, Apply and CreateFeature, leaving the decision to the
    /// root's active packet.
    /// </summary>
    public abstract class SubDataPacket_c : DataPacket_c
    {
        public SubDataPacket_c()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean Validate(Request_c request)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean Apply(Request_c modelObject,int index)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean CreateFeature(Request_c modelObject, int index)
        {
            return true;
        }
    }

    /// <summary>
    /// Maps each base type to a dictionary from native class name to the subclass constructor that
    /// accepts that native class as a pointer.
    /// </summary>
    public class NativeManagedTypeMap_c
    {
        /// <summary>
        /// The managed wrapper for a native object: built by the subclass of t whose constructor
        /// takes the object's native class. Null when the kernel names no class for the object or
        /// no subclass takes it.
        /// </summary>
        public static unsafe object GetInstance(Type t, CObject* obj)
        {
            // Refreshes the table for t before the lookup, so the entry for t always exists when
            // it is indexed below.
            CollectSubClasses(t);
            string nativeClass = obj == null ? null : obj->getClassName();
            ConstructorInfo ctor;
            // Returns null for a null pointer, for a null class name, or for a name that no
            // constructor registered for t accepts.
            if (nativeClass == null || !m_typeDictionary[t].TryGetValue(nativeClass, out ctor))
                return null;
            // Pointer.Box wraps the raw pointer as the constructor's first parameter type, which
            // reflection requires in order to pass a pointer argument.
            return ctor.Invoke(new object[] { Pointer.Box(obj, ctor.GetParameters()[0].ParameterType) });
        }

        private static Dictionary<Type, Dictionary<string, ConstructorInfo>> m_typeDictionary;

        /// <summary>
        /// Each call scans every type in t's assembly and rewrites the entries. When two
        /// constructors share a pointee type, the one scanned last wins.
        /// </summary>
        private static void CollectSubClasses(Type t)
        {
            if (m_typeDictionary == null)
                m_typeDictionary = new Dictionary<Type, Dictionary<string, ConstructorInfo>>();

            if (!m_typeDictionary.ContainsKey(t))
            {
                Dictionary<string, ConstructorInfo> constructors = new Dictionary<string, ConstructorInfo>();
                m_typeDictionary[t] = constructors;
            }

            
            Dictionary<string, ConstructorInfo> dictionary;

            dictionary = m_typeDictionary[t];

            Type[] types;

            types = t.Assembly.GetTypes();

            for (int i = 0; i < types.Length; i++)
            {
                Type type = types[i];

                // IsAssignableFrom is true for t itself, so t's own pointer constructors are
                // registered alongside those of its subclasses.
                if (t.IsAssignableFrom(type))
                {
                    ConstructorInfo[] constructors;

                    constructors = type.GetConstructors();

                    for (int j = 0; j < constructors.Length; j++)
                    {
                        ConstructorInfo info = constructors[j];
                        ParameterInfo[] arguments;

                        arguments = info.GetParameters();

                        if (arguments.Length > 0)
                        {
                            ParameterInfo argument = arguments[0];

                            // The key is the pointer type's full name with the trailing star
                            // removed. For example, a parameter of type Ns.Foo* gives the key
                            // Ns.Foo, which must equal the native getClassName result to match.
                            if (argument.ParameterType.IsPointer)
                                dictionary[argument.ParameterType.FullName.TrimEnd(new char[] { '*' })] = info;
                        }
                    }
                }
            }
        }
    }
}
