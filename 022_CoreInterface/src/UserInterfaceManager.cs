using System;
using System.Reflection;

namespace CoreInterface
{
    /// <summary>
    /// Builds the parts of a command from the types its context names (OperationType,
    /// UserInterfaceType, WindowType): the operation, the user interface over it and the window
    /// over the user interface. The types live in assemblies above this one, so they are read and
    /// constructed by reflection.
    /// </summary>
    public static class UserInterfaceManager
    {
        /// <summary>
        /// The operation is built with the public constructor that takes operationArgs (or, when
        /// it has none, its parameterless one); the user interface with (operation, selections,
        /// environment); the window by createWindow when given, else with (userInterface,
        /// resources). A type the context leaves null gives a null part.
        /// </summary>
        public static void CreateUserInterface(object context, object[] operationArgs, object selections,
            object environment, IWpfRes resources, Func<object, object> createWindow,
            out object operation, out object userInterface, out object window)
        {
            operation = Create(ContextType(context, "OperationType"), operationArgs, true);
            userInterface = Create(ContextType(context, "UserInterfaceType"),
                new object[] { operation, selections, environment }, false);
            window = createWindow != null ? createWindow(userInterface) : null;
            if (window == null)
                window = Create(ContextType(context, "WindowType"), new object[] { userInterface, resources }, false);
        }

        private static Type ContextType(object context, string name)
        {
            PropertyInfo property = context == null ? null : context.GetType().GetProperty(name, typeof(Type));
            return property == null ? null : (Type)property.GetValue(context, null);
        }

        private static object Create(Type type, object[] args, bool orParameterless)
        {
            if (type == null)
                return null;
            foreach (ConstructorInfo ctor in type.GetConstructors())
            {
                if (Accepts(ctor.GetParameters(), args))
                    return ctor.Invoke(args);
            }
            ConstructorInfo parameterless = orParameterless ? type.GetConstructor(Type.EmptyTypes) : null;
            if (parameterless == null)
                throw new MissingMethodException(type.FullName, ".ctor");
            return parameterless.Invoke(null);
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
                return false;
            for (int i = 0; i < args.Length; i++)
            {
                Type p = parameters[i].ParameterType;
                if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i]))
                    return false;
            }
            return true;
        }
    }
}
