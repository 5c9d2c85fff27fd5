/*
 * Finds exception types by name and throws them on demand, lists exception types from loaded and
 * referenced assemblies in debug builds, and formats exception chains as text. Crash trims a spec
 * such as "ArgumentException()" to a bare name, FindType tries that name under candidate
 * namespaces, and an instance is thrown if one can be built. DebugTrace walks each loaded assembly
 * and, recursively, the assemblies it references, sharing one visited list so each assembly is
 * scanned once. Failures to load, resolve or construct are swallowed and become empty results or
 * no action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace CoreInterface
{
    public class ManagedExceptions_c
    {
        /// <summary>
        /// True for T itself and any type assignable to it; IsAssignableFrom gives false for a null
        /// type, so a failed lookup in FindType simply fails this test.
        /// </summary>
        static bool IsDerivedFromOrEqualTo<T>(Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }

        static IEnumerable<Type> Enumerate(Module module)
        {
            return module.FindTypes(
                (type, criteria) => IsDerivedFromOrEqualTo<Exception>(type),
                null
            );
        }

        static IEnumerable<Type> Enumerate(Assembly assembly)
        {
            foreach (Module module in assembly.GetModules())
            {
                foreach (Type type in Enumerate(module))
                {
                    yield return type;
                }
            }
        }

        static Assembly LoadAssemblyQuiet(AssemblyName name)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch
            {
                return null;
            }
        }
        static IList<Type> Collect(Assembly assembly, List<Assembly> traversed)
        {
            // The visited list stops cycles between assemblies that reference each other; a
            // reference that failed to load arrives here as null and adds nothing.
            if (assembly == null || traversed.Contains(assembly))
            {
                return Type.EmptyTypes;
            }

            traversed.Add(assembly);

            var types = new List<Type>(Enumerate(assembly));

            foreach (var name in assembly.GetReferencedAssemblies())
            {
                types.AddRange(Collect(LoadAssemblyQuiet(name), traversed));
            }

            return types;
        }

        /// <summary>
        /// Calls to this method are compiled away unless the calling code defines DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugTrace()
        {
            var types = new List<Type>();
            var traversed = new List<Assembly>();

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                types.AddRange(Collect(assembly, traversed));
            }

            Trace.WriteLine(string.Empty, "Managed exceptions");

            Trace.Indent();

            foreach (var type in types)

            {
                // Trace writes the category first, so each line reads as the short name, a colon,
                // then the full name.
                Trace.WriteLine(type.FullName, type.Name);
            }

            Trace.Unindent();
        }

        /// <summary>
        /// A name containing a dot is taken as already qualified and returned alone; otherwise it
        /// is tried under "LanmeNix" and then "System", in that order.
        /// </summary>
        static IEnumerable<string> GetQualifiedNames(string name)
        {
            if (string.IsNullOrEmpty(name))
                yield break;

            // Only a delimiter after the first character counts, so ".Foo" is still prefixed.
            if (name.IndexOf(Type.Delimiter) > 0)
            {
                yield return name;
                yield break;
            }

            var assemblies = new[] 
            {
                "LanmeNix",
                "System"
            };

            foreach (var assembly in assemblies)
            {
                yield return $"{assembly}{Type.Delimiter}{name}";
            }
        }

        static string GetTypeName(string spec)
        {
            if (string.IsNullOrEmpty(spec))
            {
                return string.Empty;
            }

            spec = spec.Trim();

            // Cuts from the first "()" onward, so "ArgumentException() extra" becomes
            // "ArgumentException"; a spec starting with "()" is kept whole.
            var idx = spec.IndexOf("()");

            if (idx > 0)
            {
                spec = spec.Remove(idx);
            }

            return spec;
        }

        public static Type FindType(string name)
        {
            foreach (var qualifiedName in GetQualifiedNames(name))
            {
                // Matching ignores case and failure does not throw; an unresolved name yields null
                // and the next candidate is tried.
                var type = Type.GetType(qualifiedName, false, true);

                if (IsDerivedFromOrEqualTo<Exception>(type))
                {
                    return type;
                }
            }

            return null;
        }

        static Exception CreateExceptionQuiet(Type type)
        {
            try
            {
                // Needs a public parameterless constructor; abstract types or a failing
                // constructor give null instead.
                return (Exception)Activator.CreateInstance(type);
            }
            catch
            {
                return null;
            }
        }

        public static void Crash(string spec)
        {
            // Returns without throwing when no type matches or none can be instantiated.
            var type = FindType(GetTypeName(spec));

            if (type != null)
            {
                var exception = CreateExceptionQuiet(type);

                if (exception != null)
                {
                    throw exception;
                }
            }
        }

        public static string GetDescription(Exception e)
        {
            if (e == null)
            {
                return string.Empty;
            }

            // Recursing first puts the innermost exception at the top: one inner exception yields
            // its message and trace, then the outer message and trace, all separated by newlines.
            string value = GetDescription(e.InnerException);
            
            if (!string.IsNullOrEmpty(value))
            {
                value += "\n";
            }

            return value + e.Message + "\n" + e.StackTrace;
        }
    }
}
