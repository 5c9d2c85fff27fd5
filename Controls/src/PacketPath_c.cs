using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using IxreLor;

namespace Controls
{
    /// <summary>
    /// Where a dotted attribute path ("ActivePacket.Refill", "Geometry0.Angle") ends in a packet:
    /// the object holding the last segment and that segment's property (null when the owner has
    /// no such property, as for the "Unused" paths of visibility attributes).
    /// </summary>
    public class PathTarget_c
    {
        public PathTarget_c(object owner, PropertyInfo property)
        {
            Owner = owner;
            Property = property;
        }

        public object Owner { get; private set; }
        public PropertyInfo Property { get; private set; }

        public object Value
        {
            get { return Property != null && Property.CanRead ? Property.GetValue(Owner, null) : null; }
        }

        public MethodInfo GetMethod
        {
            get { return Property != null ? Property.GetGetMethod() : null; }
        }

        public MethodInfo SetMethod
        {
            get { return Property != null ? Property.GetSetMethod() : null; }
        }
    }

    /// <summary>
    /// Resolves attribute paths over a packet tree. A path is relative to one of the packets of the
    /// tree: the root packet, its active packet or one of their sub packets, searched in that
    /// order; the first one from which the path leads to an owner of the attribute's type wins.
    /// </summary>
    public static class PacketPath_c
    {
        const int SearchDepth = 3;

        /// <summary>
        /// The packets a path may start from: the root, then breadth first each packet reached
        /// through a packet-typed property.
        /// </summary>
        public static List<object> Bases(DataPacket_c root)
        {
            List<object> bases = new List<object>();
            if (root == null)
                return bases;
            bases.Add(root);
            int start = 0;
            for (int depth = 0; depth < SearchDepth; depth++)
            {
                int end = bases.Count;
                for (int i = start; i < end; i++)
                {
                    foreach (PropertyInfo property in bases[i].GetType().GetProperties())
                    {
                        if (!typeof(DataPacket_c).IsAssignableFrom(property.PropertyType) || property.GetIndexParameters().Length != 0 || !property.CanRead)
                            continue;
                        object child = Read(property, bases[i]);
                        if (child != null && !bases.Contains(child))
                            bases.Add(child);
                    }
                }
                start = end;
            }
            return bases;
        }

        /// <summary>
        /// Walks all but the last segment from start. Returns null when a segment is missing or
        /// leads to null.
        /// </summary>
        public static PathTarget_c Walk(object start, string path)
        {
            string[] segments = path.Split('.');
            object owner = start;
            for (int i = 0; i < segments.Length - 1 && owner != null; i++)
            {
                PropertyInfo step = FindProperty(owner.GetType(), segments[i]);
                owner = step != null ? Read(step, owner) : null;
            }
            if (owner == null)
                return null;
            return new PathTarget_c(owner, FindProperty(owner.GetType(), segments[segments.Length - 1]));
        }

        /// <summary>
        /// The first target, over the given bases, whose owner the attribute accepts.
        /// </summary>
        public static PathTarget_c Find(IList<object> bases, PacketPathAttribute attribute)
        {
            foreach (object start in bases)
            {
                PathTarget_c target = Walk(start, attribute.Path);
                if (target != null && attribute.Accepts(target))
                    return target;
            }
            return null;
        }

        public static PropertyInfo FindProperty(Type type, string name)
        {
            foreach (PropertyInfo property in type.GetProperties())
            {
                if (property.Name == name && property.GetIndexParameters().Length == 0)
                    return property;
            }
            return null;
        }

        /// <summary>
        /// A getter that throws (a root packet without active packet, say) reads as null.
        /// </summary>
        static object Read(PropertyInfo property, object owner)
        {
            try
            {
                return property.GetValue(owner, null);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts a binding value to a packet property type and back: numbers to and from enums,
        /// numbers between each other and to and from invariant text.
        /// </summary>
        public static object Convert(object value, Type type)
        {
            if (type == typeof(void) || type == typeof(object))
                return value;
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
            {
                if (value is string)
                    return Enum.Parse(type, (string)value);
                return Enum.ToObject(type, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (value is Enum)
                value = System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            return value;
        }

        public static IEnumerable Items(object value)
        {
            return value as IEnumerable ?? new object[0];
        }
    }
}
