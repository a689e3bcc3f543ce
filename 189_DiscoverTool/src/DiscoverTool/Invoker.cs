using System;
using System.Reflection;

namespace DiscoverTool
{
    public class Invoker
    {
        /// <summary>
        /// Static, so the type map and assembly list are shared process-wide.
        /// </summary>
        private static System.Collections.Hashtable m_TypeMap = new System.Collections.Hashtable();
        private static System.Collections.Generic.List<System.Reflection.Assembly> m_TypeSearchAssemblies = new System.Collections.Generic.List<System.Reflection.Assembly>();

        public static void AddTypeSearchAssembly(Assembly asm)
        {
            if (asm == null) return;

            lock (m_TypeSearchAssemblies)
            {
                if (!m_TypeSearchAssemblies.Contains(asm))
                {
                    m_TypeSearchAssemblies.Add(asm);
                }
            }
        }

        public static Type GetType(string typeFullName)
        {
            // The calling assembly is always added to the search list, so its own types
            // resolve without explicit registration.
            AddTypeSearchAssembly(System.Reflection.Assembly.GetCallingAssembly());

            lock (m_TypeSearchAssemblies)
            {
                // The cache is keyed by the exact string passed in, while the assembly search
                // ignores case. Differently cased names resolve to the same type but get
                // separate cache entries. The first registered assembly containing the type
                // wins.
                if (m_TypeMap.ContainsKey(typeFullName))
                    return (Type)m_TypeMap[typeFullName];

                // no one cached it if we come in here, query the assemblies
                foreach (Assembly asm in m_TypeSearchAssemblies)
                {
                    Type t = asm.GetType(typeFullName, false, true);
                    if (t != null)
                    {
                        m_TypeMap.Add(typeFullName, t);
                        return t;
                    }
                }
            }

            // This throws rather than returning null, so callers checking for null never see
            // it.
            throw new Exception("Cannot find type: " + typeFullName);
        }

        private static Type[] GetTypesFromParams(params object[] args)
        {
            if (args == null || args.Length == 0)
                return Type.EmptyTypes;

            Type[] types = new Type[args.Length];
            for (int nIndex = 0; nIndex < args.Length; nIndex++)
            {
                // A null argument gives no runtime type, so null is returned. The callers then
                // demand explicit parameter types.
                if (args[nIndex] == null)
                {
                    return null;
                }
                types[nIndex] = args[nIndex].GetType();
            }
            return types;
        }

        public static MethodInfo GetMethod(Type type, string funcName, Type[] paramTypes)
        {
            BindingFlags bf = BindingFlags.IgnoreCase |
                     BindingFlags.Instance | BindingFlags.Static |
                     BindingFlags.Public | BindingFlags.NonPublic;

            MethodInfo method = null;

            Type baseType = type;

            // Each base type is queried in turn, because a lookup with NonPublic does not
            // return private members declared on base classes. The result is null if nothing
            // matches up to object.
            while (true)
            {
                // With no parameter types, the lookup is by name only, and overloaded names
                // raise AmbiguousMatchException. CallMethod and CallStaticMethod catch that
                // and retry with types.
                if (paramTypes == null)
                {
                    method = baseType.GetMethod(funcName, bf);
                }
                else
                {
                    method = baseType.GetMethod(funcName, bf, null, paramTypes, null);
                }
                if (method != null) break;

                if (!baseType.Equals(typeof(object)))
                {
                    baseType = baseType.BaseType;
                    continue;
                }
                break;
            }
            return method;
        }

        public static object CallMethod(object obj, string funcName, Type[] paramTypes, params object[] args)
        {
            Type type = obj.GetType();

            MethodInfo method = null;
            try
            {
                method = GetMethod(type, funcName, paramTypes);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                if (paramTypes == null)
                {
                    // The overload is resolved from the arguments' runtime types, so every
                    // argument must be non-null.
                    paramTypes = GetTypesFromParams(args);
                }
                if (paramTypes == null)
                {
                    throw new Exception("Please specify types when calling method." + type.FullName + "  " + funcName);
                }
                method = GetMethod(type, funcName, paramTypes);
            }

            try
            {
                return method.Invoke(obj, args);
            }
            catch (Exception)
            {
                throw new Exception("Exception when call invoker.");
            }
        }

        public static object CallMethod(object obj, string funcName, params object[] args)
        {
            return CallMethod(obj, funcName, null, args);
        }

        public static object CallStaticMethod(Type type, string funcName, Type[] paramTypes, params object[] args)
        {

            // The count check only applies when parameter types are given.
            if (paramTypes != null && paramTypes.Length != args.Length)
                throw new Exception("Input number of args is invalid for");

            MethodInfo method = null;
            try
            {
                method = GetMethod(type, funcName, paramTypes);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                if (paramTypes == null)
                {
                    paramTypes = GetTypesFromParams(args);
                }
                if (paramTypes == null)
                {
                    throw new Exception("Please specify types when calling method:" + type.FullName + "  " + funcName);
                }
                method = GetMethod(type, funcName, paramTypes);
            }

            try
            {
                return method.Invoke(null, args);
            }
            catch (Exception)
            {
                throw new Exception("Exception when call invoker.");
            }
        }

        public static object CallStaticMethod(string typeFullName, string funcName, Type[] paramTypes, params object[] args)
        {
            Type type = GetType(typeFullName);
            return CallStaticMethod(type, funcName, paramTypes, args);
        }

        public static object CallStaticMethod(string typeFullName, string funcName, params object[] args)
        {
            return CallStaticMethod(typeFullName, funcName, null, args);
        }

        public static object GetProperty(object obj, string propName)
        {
            // Properties are reached through their accessor methods. Because lookups ignore
            // case, the property name's case does not matter.
            return Invoker.CallMethod(obj, "get_" + propName);
        }
    }
}
