/*
 * Walks an object graph by reflection and records the types a serializer would meet, starting from
 * the object given to the constructor. doCollect recurses through each readable, non-indexed
 * public property of every object whose type lives in this class's assembly. Value-typed property
 * values are recorded directly. Class-typed values are walked in turn. Elements of this assembly's
 * enumerable types are walked one by one. Public fields and pointer properties throw
 * ApplicationException. The collection runs once in the constructor, and Types() then reads the
 * set of recorded types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;

internal class CollectSerializeTypes
{
    /// <summary>
    /// Used as a set: the keys are the recorded types and the value is always true, so each type
    /// appears once however often it is met.
    /// </summary>
    private Dictionary<Type, bool> m_referencedTypes = new Dictionary<Type, bool>();

    /// <summary>
    /// Copies the keys into a new array, so a caller can change the result without changing the
    /// set; a null root leaves the set and the array empty.
    /// </summary>
    public Type[] Types()
    {
        var types = new Type[m_referencedTypes.Keys.Count];
        m_referencedTypes.Keys.CopyTo(types, 0);
        GC.KeepAlive(this);
        return types;
    }

    public CollectSerializeTypes(object o)
    {
        doCollect(o);
    }

    private void doCollect(object o)
    {
        // A null root, or a property that returned null, adds nothing.
        if (o is null)
        {
            GC.KeepAlive(this);
        }
        else
        {
            Type t = o.GetType();
            // Types that implement IXmlSerializable write their own XML, so neither the type nor
            // its properties are recorded or walked.
            if (typeof(IXmlSerializable).IsAssignableFrom(t))
            {
                GC.KeepAlive(this);
            }
            else
            {
                Assembly mine = GetType().Assembly;
                // Only types from the assembly that holds this class are walked; a framework
                // object such as a string or a List<T> stops here.
                if (t.Assembly != mine)
                {
                    GC.KeepAlive(this);
                }
                else
                {
                    // GetFields() with no flags returns public fields only; any such field throws,
                    // after each offending name is written to the debug output.
                    var fields = t.GetFields();
                    if (fields.Length != 0)
                    {
                        for (int i = 0; i < fields.Length; ++i)
                        {
                            var fieldname = fields[i].Name;
                            Debug.WriteLine(string.Format("Field {0} should be private or protected", fieldname));
                        }
                        var name = t.Name;
                        throw new ApplicationException(string.Format("Packet type {0} has public fields", name));
                    }

                    var props = t.GetProperties();
                    for (int i = 0; i < props.Length; ++i)
                    {
                        var prop = props[i];
                        // The false argument means only an XmlIgnore declared on the property
                        // itself counts; such properties are neither read nor walked.
                        if (prop.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).GetLength(0) != 0)
                        {
                            continue;
                        }

                        if (prop.GetGetMethod() != null)
                        {
                            // Indexers need arguments to read, so they are skipped.
                            if (prop.GetIndexParameters().Length == 0)
                            {
                                // The getter runs on the live object, and the runtime type of the
                                // result wins over the declared type, so a derived-class value
                                // records the derived type; a null result falls back to the
                                // declared return type.
                                object ob = prop.GetGetMethod().Invoke(o, null);
                                Type propType;
                                if (ob is null)
                                {
                                    propType = prop.GetGetMethod().ReturnType;
                                }
                                else
                                {
                                    propType = ob.GetType();
                                }

                                if (propType.IsClass)
                                {
                                    // Reflection boxes a pointer-typed property value as
                                    // System.Reflection.Pointer, which cannot be serialized.
                                    if (propType == typeof(Pointer))
                                    {
                                        var name = t.Name;
                                        var propName = prop.Name;
                                        throw new ApplicationException(string.Format("Property {0} is a pointer and can't be serialiesd. Maybe {1} should implement IXmlSerializable?", propName, name));
                                    }
                                    else
                                    {
                                        Assembly coreAssem = GetType().Assembly;
                                        // An enumerable from this assembly has its elements
                                        // walked, and the collection type itself is not recorded;
                                        // any other class value goes to doCollect, where the
                                        // assembly check stops framework types.
                                        if (ob != null && propType.Assembly == coreAssem && typeof(IEnumerable).IsAssignableFrom(propType))
                                        {
                                            var iter = (ob as IEnumerable).GetEnumerator();
                                            // The cast yields null when the enumerator is not
                                            // disposable, and using accepts null.
                                            using (iter as IDisposable)
                                            {
                                                while (iter.MoveNext())
                                                {
                                                    var pob = iter.Current;
                                                    doCollect(pob);
                                                }

                                            }
                                        }
                                        else
                                        {
                                            doCollect(ob);
                                        }
                                    }
                                }
                                else
                                {
                                    // Value types are recorded from any assembly without
                                    // recursion; an int property, for example, records
                                    // System.Int32.
                                    if (propType.IsValueType && !m_referencedTypes.ContainsKey(propType))
                                    {
                                        m_referencedTypes[propType] = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            var name = t.Name;
                            var propName = prop.Name;
                            throw new ApplicationException(string.Format("Property {0} is an index, in a non enumerable object of type {1}, is this really right?", propName, name));
                        }
                    }

                    // A type is recorded only after all its properties are walked, so nested types
                    // enter the set first, and a type that threw is never recorded.
                    if (!m_referencedTypes.ContainsKey(t))
                    {
                        m_referencedTypes[t] = true;
                    }

                    GC.KeepAlive(this);
                }
            }
        }
    }
}
