using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Ralmeno.Sms
{
    /// <summary>
    /// Reaches types by name in the registered assemblies, for assemblies that cannot be referenced.
    /// </summary>
    public class Invoker
    {
        private static Hashtable m_TypeMap = new Hashtable();
        private static List<Assembly> m_TypeSearchAssemblies = new List<Assembly>();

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
            lock (m_TypeSearchAssemblies)
            {
                if (m_TypeMap.ContainsKey(typeFullName))
                    return (Type)m_TypeMap[typeFullName];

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

            throw new Exception("Cannot find type: " + typeFullName);
        }

        public static object CallStaticMethod(string typeFullName, string funcName, params object[] args)
        {
            return CallStaticMethod(GetType(typeFullName), funcName, null, args);
        }

        /// <summary>
        /// Calls a static method, public or not; with no parameter types the name alone picks it.
        /// </summary>
        public static object CallStaticMethod(Type type, string funcName, Type[] paramTypes, params object[] args)
        {
            BindingFlags bf = BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo method = paramTypes == null ? type.GetMethod(funcName, bf) : type.GetMethod(funcName, bf, null, paramTypes, null);
            return method.Invoke(null, args);
        }

        public static object GetProperty(object obj, string propName)
        {
            BindingFlags bf = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return obj.GetType().GetProperty(propName, bf).GetValue(obj, null);
        }

        /// <summary>
        /// Sets a property, whatever its setter's access, or else the field of that name.
        /// </summary>
        public static void SetRawProperty(object obj, string propName, object value)
        {
            BindingFlags bf = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = obj.GetType().GetProperty(propName, bf);
            if (property != null && property.GetSetMethod(true) != null)
            {
                property.SetValue(obj, value, null);
            }
            else
            {
                obj.GetType().GetField(propName, bf).SetValue(obj, value);
            }
        }

        public static object GetStaticProperty(string typeFullName, string propName)
        {
            BindingFlags bf = BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            return GetType(typeFullName).GetProperty(propName, bf).GetValue(null, null);
        }
    }
}
