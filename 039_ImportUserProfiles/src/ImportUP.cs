/*
 * Restores selected user profiles from an XML backup file into the SharePoint user profile store
 * of a destination site, on a background thread. StartImport copies its arguments into instance
 * fields and starts RestoreMain, which reads the file, opens the destination site and passes the
 * XML to RestoreMySiteUserProfile. That method calls GetUserProfile and UpdateUserProperty for
 * each chosen account, with optional domain renaming. The nested Invoker, SharePointDLLs,
 * FarmObjectRef and SSPObject types reach server-side SharePoint types through reflection by full
 * type name. GetWebApplication uses them to list the administration web application URLs of the
 * farm's shared service providers. The outcome string is written to a text file beside the
 * assembly when the worker ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Threading;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using Microsoft.Office.Server;
using Microsoft.Office.Server.UserProfiles;

namespace ImportUserProfiles
{
    public class ImportUP
    {
        /// <summary>
        /// Full path of the XML backup file that LoadXML reads; set by StartImport.
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// Set by GetUserProfile to true only when it had to create the profile;
        /// RestoreMySiteUserProfile reads it right after that call to decide whether to write
        /// properties.
        /// </summary>
        private bool mNewProfile;
        /// <summary>
        /// Lower-cased account as it was before the last domain replacement in DomainMapping.
        /// </summary>
        private string OldAccount = string.Empty;
        private string OldDomain = string.Empty;
        private string NewDomain = string.Empty;
        /// <summary>
        /// Url attribute of the one WebApplication node in the backup whose profiles are restored.
        /// </summary>
        private string SelectWebAppUrl = string.Empty;
        /// <summary>
        /// Set to true by RestoreMain on both success and failure, before the result file is
        /// written.
        /// </summary>
        private bool Finish = false;
        /// <summary>
        /// When true, profiles that already exist are rewritten; when false, only newly created
        /// profiles get the backed-up properties.
        /// </summary>
        private bool OverWrite = false;

        /// <summary>
        /// Login names as they appear in the backup, before any domain mapping; a backed-up profile
        /// is restored only if its UserLoginName is in this list.
        /// </summary>
        private ArrayList SourceProfiles = new ArrayList();
        /// <summary>
        /// URL of the destination site collection that RestoreMain opens.
        /// </summary>
        private string DesWebApp = string.Empty;
        /// <summary>
        /// Outcome text that WriteResult saves: "Completed", "Failed" after a read error, or
        /// "Backup failed." plus the exception message.
        /// </summary>
        private string Result = "Completed";
        /// <summary>
        /// Gates domain renaming: while false, DomainMapping and GetDomainMapping leave their
        /// values unchanged.
        /// </summary>
        private bool DomainMappingChecked = false;

        /// <summary>
        /// Event log on the local machine (".") that every method in this class writes its
        /// progress, warnings and errors to.
        /// </summary>
        EventLog log = new EventLog("Ralmeno", ".", "ExportUserProfile");


        /// <summary>
        /// Stores the old and new domain names only when domain mapping is turned on; otherwise the
        /// current values stay.
        /// </summary>
        private void GetDomainMapping(string oldD, string newD)
        {
            if (DomainMappingChecked)
            {
                OldDomain = oldD;
                NewDomain = newD;
            }
        }

        /// <summary>
        /// Reads the whole backup file into xml; on any error it logs it, sets Result to "Failed"
        /// and leaves xml at its incoming value.
        /// </summary>
        private void LoadXML(ref string xml)
        {
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    xml = sr.ReadToEnd();
                }
            }
            catch (Exception exc)
            {
                log.WriteEntry("Error in LoadXMl." + exc.ToString(), EventLogEntryType.Error);
                Result = "Failed";
            }
        }

        #region methods for search sites

        #region management of object through Invoker setting... for some class we can't reference the assembly

        #region Invoker definition

        /// <summary>
        /// Finds types and calls members by name through reflection, including non-public ones, so
        /// code can use types whose assemblies are not referenced at build time. Types are looked
        /// up in a shared, process-wide list of assemblies and cached by full name.
        /// </summary>
        public class Invoker
        {
            #region class level fields

            /// <summary>
            /// Cache from full type name to the Type found; filled by GetType and never cleared.
            /// </summary>
            private static Hashtable m_TypeMap = new Hashtable();
            /// <summary>
            /// Assemblies searched by GetType, in the order added; also used as the lock for both
            /// static collections.
            /// </summary>
            private static List<Assembly> m_TypeSearchAssemblies = new List<Assembly>();

            #endregion

            #region Search Assembly for type management functions
            /// <summary>
            /// Adds an assembly and every assembly it references to the search list; a reference
            /// that fails to load is skipped without error.
            /// </summary>
            public static void AddTypeSearchAssemblyTree(Assembly asm)
            {
                if (asm == null) return;

                lock (m_TypeSearchAssemblies)
                {
                    // An assembly already in the list is not walked again, so its references are
                    // added only on its first registration.
                    if (!m_TypeSearchAssemblies.Contains(asm))
                    {
                        // add the assembly itself
                        m_TypeSearchAssemblies.Add(asm);

                        // now add any of its references
                        AssemblyName[] refAssems = asm.GetReferencedAssemblies();
                        foreach (AssemblyName refAssem in refAssems)
                        {
                            try
                            {
                                Assembly refAsm = Assembly.Load(refAssem);

                                if (!m_TypeSearchAssemblies.Contains(refAsm))
                                {
                                    m_TypeSearchAssemblies.Add(refAsm);
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds one assembly to the search list; null and duplicates are ignored, so the
            /// optional SharePoint assemblies can be passed in even when they did not load.
            /// </summary>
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

            public static void AddTypeSearchAssembly(Type seedType)
            {
                AddTypeSearchAssembly(seedType.Assembly);
            }

            #endregion

            #region Type functions

            // typeFullName : BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic
            public static Type GetType(string typeFullName)
            {
                // The assembly that calls this method is registered first, so its own types can
                // always be found. The lookup ignores case; the cache key is the string as given,
                // so two spellings differing only in case are cached separately.
                AddTypeSearchAssembly(System.Reflection.Assembly.GetCallingAssembly());

                lock (m_TypeSearchAssemblies)
                {
                    // A cache hit returns without scanning the assemblies.
                    if (m_TypeMap.ContainsKey(typeFullName))
                        return (Type)m_TypeMap[typeFullName];

                    // no one cached it if we come in here, query the assemblies
                    foreach (Assembly asm in m_TypeSearchAssemblies)
                    {
                        // The third argument makes the name match ignore case; the first assembly
                        // in list order that has the type wins.
                        Type t = asm.GetType(typeFullName, false, true);
                        if (t != null)
                        {
                            m_TypeMap.Add(typeFullName, t);
                            return t;
                        }
                    }
                }

                // Reached when no registered assembly has the type; this method never returns
                // null.
                throw new Exception("Cannot find type: " + typeFullName);
            }

            /// <summary>
            /// Finds a type, ignoring case, in the same module as a known type, which reaches types
            /// not visible from outside; returns null when absent.
            /// </summary>
            public static Type GetHiddenType(string hiddenTypeName, Type siblingType)
            {
                Module mod = siblingType.Module;
                return mod.GetType(hiddenTypeName, false, true);
            }

            /// <summary>
            /// In debug builds, asserts when a non-null object is neither of the expected type nor
            /// derived from it; null passes.
            /// </summary>
            public static void VerifyType(object objSrc, Type tExpected)
            {
                if(objSrc != null && !objSrc.GetType().Equals(tExpected) && !objSrc.GetType().IsSubclassOf(tExpected))
                    System.Diagnostics.Debug.Assert(false);
            }

            /// <summary>
            /// Resolves the expected type by name first, so an unknown name throws from GetType
            /// before any check.
            /// </summary>
            public static void VerifyType(object objSrc, string typeFullName)
            {
                Type t = GetType(typeFullName);

                if (t != null)
                    VerifyType(objSrc, t);
            }
            #endregion

            #region Run-time reflection helper functions
            /// <summary>
            /// Prints the class name and each member name and kind, public or not, instance or
            /// static, to the console.
            /// </summary>
            public static void DumpMethods(object obj)
            {
                Type t = obj.GetType();

                BindingFlags bf = BindingFlags.IgnoreCase |
                    BindingFlags.Instance | BindingFlags.Static |
                    BindingFlags.Public | BindingFlags.NonPublic;

                MemberInfo[] mis = t.GetMembers(bf);

                System.Console.WriteLine(string.Format("Class: {0}",
                    t.FullName));

                foreach (MemberInfo mi in mis)
                    System.Console.WriteLine(string.Format(
                        "Member: {0}  {1}",
                        mi.Name,
                        mi.MemberType.ToString()));
            }


            /// <summary>
            /// Joins the short names of the types with commas, for example String,Int32; null gives
            /// an empty string.
            /// </summary>
            private static string GetTypesString(Type[] types)
            {
                if (types == null) return "";

                string ret_val = "";
                for (int nIndex = 0; nIndex < types.Length; nIndex++)
                {
                    if (nIndex == 0)
                        ret_val += types[nIndex].Name;
                    else
                        ret_val += "," + types[nIndex].Name;
                }
                return ret_val;
            }


            /// <summary>
            /// Returns the run-time types of the arguments, used to pick among overloads; returns
            /// null if any argument is null, since its type cannot be known, and an empty array for
            /// no arguments.
            /// </summary>
            private static Type[] GetTypesFromParams(params object[] args)
            {
                if (args == null || args.Length == 0)
                    return Type.EmptyTypes;

                Type[] types = new Type[args.Length];
                for (int nIndex = 0; nIndex < args.Length; nIndex++)
                {
                    if (args[nIndex] == null)
                    {
                        return null;
                    }
                    types[nIndex] = args[nIndex].GetType();
                }
                return types;
            }

            /// <summary>
            /// Looks for a method by name, ignoring case, on the type and then each base class up
            /// to object; returns null if none is found.
            /// </summary>
            public static MethodInfo GetMethod(Type type, string funcName, Type[] paramTypes)
            {
                BindingFlags bf = BindingFlags.IgnoreCase |
                         BindingFlags.Instance | BindingFlags.Static |
                         BindingFlags.Public | BindingFlags.NonPublic;

                MethodInfo method = null;

                Type baseType = type;

                while (true)
                {
                    // With null paramTypes the lookup is by name alone, which throws
                    // AmbiguousMatchException when the name is overloaded; callers catch that and
                    // retry with types.
                    if (paramTypes == null)
                    {
                        method = baseType.GetMethod(funcName, bf);
                    }
                    else
                    {
                        method = baseType.GetMethod(funcName, bf, null, paramTypes, null);
                    }
                    if (method != null) break;

                    // Walks up one base class at a time and stops after object has been searched.
                    if (!baseType.Equals(typeof(object)))
                    {
                        baseType = baseType.BaseType;
                        continue;
                    }
                    break;
                }
                return method;
            }


            /// <summary>
            /// Invokes an already resolved method; any exception, including one thrown inside the
            /// target, is replaced by a generic exception and the original is not kept.
            /// </summary>
            public static object CallMethod(object obj, MethodInfo method, params object[] args)
            {

                try
                {
                    return method.Invoke(obj, args);
                }
                catch (Exception)
                {
                    throw new Exception("Exception when call invoker.");
                }
            }


            /// <summary>
            /// Resolves an instance method by name and calls it. If the name alone is ambiguous,
            /// the parameter types are taken from the run-time types of args, so all args must be
            /// non-null in that case.
            /// </summary>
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
                        paramTypes = GetTypesFromParams(args);
                    }
                    // Still null here means an argument was null and the overload cannot be
                    // chosen.
                    if (paramTypes == null)
                    {
                        throw new Exception("Please specify types when calling method." + type.FullName + "  " + funcName);
                    }
                    method = GetMethod(type, funcName, paramTypes);
                }

                try
                {
                    // If no method was found, method is null and the resulting failure is also
                    // reported as the generic invoker exception.
                    return method.Invoke(obj, args);
                }
                catch (Exception)
                {
                    throw new Exception("Exception when call invoker.");
                }
            }



            /// <summary>
            /// Name-only form: overloads are told apart by argument types only after an ambiguity.
            /// </summary>
            public static object CallMethod(object obj, string funcName, params object[] args)
            {
                return CallMethod(obj, funcName, null, args);
            }

            /// <summary>
            /// Same resolution as the instance CallMethod, but invokes with a null target, so the
            /// method must be static.
            /// </summary>
            public static object CallStaticMethod(Type type, string funcName, Type[] paramTypes, params object[] args)
            {

                // When types are given, their count must match the arguments.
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

            /// <summary>
            /// Name-only form of the static call.
            /// </summary>
            public static object CallStaticMethod(Type type, string funcName, params object[] args)
            {
                return CallStaticMethod(type, funcName, null, args);
            }

            /// <summary>
            /// Resolves the type by full name through the registered assemblies before calling.
            /// </summary>
            public static object CallStaticMethod(string typeFullName, string funcName, Type[] paramTypes, params object[] args)
            {
                Type type = GetType(typeFullName);
                return CallStaticMethod(type, funcName, paramTypes, args);
            }

            /// <summary>
            /// Name-only form of the static call by type name.
            /// </summary>
            public static object CallStaticMethod(string typeFullName, string funcName, params object[] args)
            {
                return CallStaticMethod(typeFullName, funcName, null, args);
            }
            #endregion

            #region Run-time property functions
            /// <summary>
            /// C# exposes property accessors as methods named get_X and set_X, so properties are
            /// read by calling the getter; for example propName "Name" calls get_Name.
            /// </summary>
            public static object GetProperty(object obj, string propName)
            {
                return Invoker.CallMethod(obj, "get_" + propName);
            }

            public static object GetStaticProperty(Type type, string propName)
            {
                return Invoker.CallStaticMethod(type, "get_" + propName);
            }

            public static object GetStaticProperty(string typeFullName, string propName)
            {
                Type type = GetType(typeFullName);
                return Invoker.GetStaticProperty(type, propName);
            }

            /// <summary>
            /// Calls the setter with a single value and no given types.
            /// </summary>
            public static void SetProperty(object obj, string propName, object propValue)
            {
                Invoker.CallMethod(obj, "set_" + propName, null, propValue);
            }
            public static void SetStaticProperty(Type type, string propName, object propValue)
            {
                Invoker.CallStaticMethod(type, "set_" + propName, null, propValue);
            }
            public static void SetStaticProperty(string typeFullName, string propName, object propValue)
            {
                Type type = GetType(typeFullName);
                Invoker.SetStaticProperty(type, propName, propValue);
            }
            #endregion

            #region Run-time field (raw property) functions
            /// <summary>
            /// Finds a field by name, ignoring case, on the type or the nearest base class that
            /// declares it; throws when no class up to object has it.
            /// </summary>
            private static FieldInfo GetField(Type type, string fieldName)
            {

                BindingFlags bf = BindingFlags.IgnoreCase |
                                 BindingFlags.Instance | BindingFlags.Static |
                                 BindingFlags.Public | BindingFlags.NonPublic;

                FieldInfo fi = null;

                Type baseType = type;
                // The assignment inside the condition searches the current type before the loop
                // moves to its base class.
                while ((fi = baseType.GetField(fieldName, bf)) == null && !baseType.Equals(typeof(object)))
                {
                    baseType = baseType.BaseType;
                }

                if (fi == null)
                    throw new Exception("Cannot find field");
                return fi;
            }

            /// <summary>
            /// Reads a field directly, bypassing any property logic.
            /// </summary>
            public static object GetRawProperty(object obj, string propName)
            {
                Type type = obj.GetType();
                FieldInfo fi = GetField(type, propName);
                return fi.GetValue(obj);
            }

            public static object GetStaticRawProperty(Type type, string propName)
            {
                FieldInfo fi = GetField(type, propName);
                return fi.GetValue(null);
            }

            public static object GetStaticRawProperty(string typeFullName, string propName)
            {
                Type type = GetType(typeFullName);
                return Invoker.GetStaticRawProperty(type, propName);
            }

            /// <summary>
            /// Writes a field directly; the value must be assignable to the field's type.
            /// </summary>
            public static void SetRawProperty(object obj, string propName, object propValue)
            {
                Type type = obj.GetType();
                FieldInfo fi = GetField(type, propName);
                fi.SetValue(obj, propValue);
            }

            public static void SetStaticRawProperty(Type type, string propName, object propValue)
            {
                FieldInfo fi = GetField(type, propName);
                fi.SetValue(null, propValue);
            }

            public static void SetStaticRawProperty(string typeFullName, string propName, object propValue)
            {
                Type type = GetType(typeFullName);
                Invoker.SetStaticRawProperty(type, propName, propValue);
            }
            #endregion

            #region Create object via constructor reflection
            // Gets a constructor by type and parameter types. Type must be part of registered assemblies
            private static ConstructorInfo GetCtor(Type type, Type[] paramTypes)
            {
                // Only instance constructors, public or not, are searched; the name is not used in
                // this match.
                BindingFlags bf = BindingFlags.IgnoreCase |
                                 BindingFlags.Instance |
                                 BindingFlags.Public |
                                 BindingFlags.NonPublic;

                ConstructorInfo ci = null;

                // Returns null when no constructor takes exactly these parameter types.
                ci = type.GetConstructor(bf, null, paramTypes, null);
                return ci;
            }

            // Creates a new instance of an object with the specified signature
            public static object CreateNewInstance(Type type, Type[] paramTypes, params object[] args)
            {

                // Any failure, including a missing constructor, is rethrown with the original
                // exception text appended.
                ConstructorInfo ci = GetCtor(type, paramTypes);
                try
                {
                    return ci.Invoke(args);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in CreateNewInstance." + ex.ToString());
                }
            }


            // Creates a new instance of an object with no extra params
            public static object CreateNewInstance(Type type)
            {
                // Uses the parameterless constructor; any failure becomes a new exception without
                // the original.
                ConstructorInfo ci = GetCtor(type, new Type[] { });

                try
                {
                    return ci.Invoke(new object[] { });
                }
                catch (Exception)
                {
                    throw new Exception("2");
                }
            }

            // Creates a new instance of an object with the specified signature
            public static object CreateNewInstance(string fullTypeName, Type[] paramTypes, params object[] args)
            {
                // Type is resolved by name through the registered assemblies; GetWebApplication
                // uses this form to build a nested SharePoint collection type.
                Type type = GetType(fullTypeName);
                return Invoker.CreateNewInstance(type, paramTypes, args);
            }

            // Creates a new instance of an object with the specified signature
            public static object CreateNewInstance(string fullTypeName)
            {
                // Parameterless form of creation by type name.
                Type type = GetType(fullTypeName);
                return Invoker.CreateNewInstance(type);
            }
            #endregion

            #region Type and interface checking functions
            /// <summary>
            /// True when baseType is target itself or one of its base classes; the walk stops
            /// before object, so object as baseType gives false.
            /// </summary>
            public static bool IsBaseType(Type target, Type baseType)
            {
                for (Type t = target; !t.Equals(typeof(object)); t = t.BaseType)
                {
                    if (t.Equals(baseType)) return true;
                }
                return false;
            }

            /// <summary>
            /// True when target implements interfaceType directly or through inheritance, since
            /// GetInterfaces returns all of them.
            /// </summary>
            public static bool IsBaseInterface(Type target, Type interfaceType)
            {
                Type[] interfaces = target.GetInterfaces();
                foreach (Type t in interfaces)
                {
                    if (t.Equals(interfaceType)) return true;
                }
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Loads the main SharePoint assembly and the optional search, portal and Office Server
        /// assemblies once per process, then registers them with Invoker. A field is null when its
        /// assembly could not be loaded.
        /// </summary>
        public class SharePointDLLs
        {
            public static readonly Assembly Microsoft_SharePoint_Dll;
            public static readonly Assembly Microsoft_SharePoint_Search_Dll;
            public static readonly Assembly Microsoft_SharePoint_Portal_Dll;
            public static readonly Assembly Microsoft_SharePoint_Portal_SingleSignon_Dll;
            public static readonly Assembly Microsoft_Office_Server_Dll;
            public static readonly Assembly Microsoft_Office_Server_Search_Dll;

            /// <summary>
            /// Static constructor: runs once, before the first use of any member of this class.
            /// </summary>
            static SharePointDLLs()
            {
                //Required Common
                Microsoft_SharePoint_Dll = Assembly.GetAssembly(typeof(SPFarm));
                // The identity of the referenced SharePoint assembly is the template for the
                // optional ones.
                AssemblyName sharepointSystemName = Microsoft_SharePoint_Dll.GetName();

                // Creating an AssemblyName that matches the Microsoft.SharePoint (full name) properties, but substitutes in our SharePointName
                AssemblyName override_name = new AssemblyName();

                // Version, public key and culture are copied so each Assembly.Load asks for the
                // matching signed build; only the Name changes between loads.
                override_name.Version = sharepointSystemName.Version;
                override_name.SetPublicKey(sharepointSystemName.GetPublicKey());
                override_name.CultureInfo = sharepointSystemName.CultureInfo;

                // Optional : Search and Portal
                /********************************/

                override_name.Name = "Microsoft.SharePoint.Search";
                // Each optional load is tried on its own, so one missing assembly does not stop
                // the others from loading.
                try
                {
                    Microsoft_SharePoint_Search_Dll = Assembly.Load(override_name);
                }
                catch (Exception) { }

                override_name.Name = "Microsoft.SharePoint.Portal";
                try
                {
                    Microsoft_SharePoint_Portal_Dll = Assembly.Load(override_name);
                }
                catch (Exception) { }

                override_name.Name = "Microsoft.SharePoint.Portal.SingleSignon";
                try
                {
                    Microsoft_SharePoint_Portal_SingleSignon_Dll = Assembly.Load(override_name);
                }
                catch (Exception) { }

                override_name.Name = "Microsoft.Office.Server";
                try
                {
                    Microsoft_Office_Server_Dll = Assembly.Load(override_name);
                }
                catch (Exception) { }

                override_name.Name = "Microsoft.Office.Server.Search";
                try
                {
                    Microsoft_Office_Server_Search_Dll = Assembly.Load(override_name);
                }
                catch (Exception) { }

                //Register all dlls to Invoker's assembly search list
                RegisterWithInvoker();
            }

            /// <summary>
            /// Adds the loaded assemblies to Invoker's search list; null fields are skipped by
            /// AddTypeSearchAssembly and repeated calls add nothing twice.
            /// </summary>
            public static void RegisterWithInvoker()
            {
                Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Dll);
                Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Search_Dll);
                Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Portal_Dll);
                Invoker.AddTypeSearchAssembly(Microsoft_SharePoint_Portal_SingleSignon_Dll);
                Invoker.AddTypeSearchAssembly(Microsoft_Office_Server_Dll);
                Invoker.AddTypeSearchAssembly(Microsoft_Office_Server_Search_Dll);
            }

            /// <summary>
            /// True only when the Office Server assembly loaded.
            /// </summary>
            public static bool IsMOSSInstallation()
            {
                return (Microsoft_Office_Server_Dll != null);
            }
        }

        #endregion

        /// <summary>
        /// Name, Id and full type name copied from a persisted farm object, kept as plain fields.
        /// </summary>
        public class FarmObjectRef
        {
            public string Name;
            public Guid Id;
            public string Type;

            public FarmObjectRef() { }
            /// <summary>
            /// The object must be non-null; its run-time type name is stored, not the declared one.
            /// </summary>
            public FarmObjectRef(SPPersistedObject farmObj)
            {
                this.Name = farmObj.Name;
                this.Id = farmObj.Id;
                this.Type = farmObj.GetType().FullName;
            }
        }

        /// <summary>
        /// Snapshot of a shared service provider or one of its shared applications, filled by
        /// reflection since these types live in optional assemblies.
        /// </summary>
        public class SSPObject
        {
            #region Field definitions

            /// <summary>
            /// Full type names used to find shared service objects with Invoker; GetWebApplication
            /// matches persisted objects against SSPTypeName.
            /// </summary>
            public static string SSPTypeName = "Microsoft.Office.Server.Administration.SharedResourceProvider";
            public static string UserProfileTypeName = "Microsoft.Office.Server.Administration.UserProfileApplication";
            public static string SessionStateTypeName = "Microsoft.Office.Server.Administration.SessionStateSharedApplication";
            public static string IndexTypeName = "Microsoft.Office.Server.Search.Administration.SearchSharedApplication";
            public static string SharedObjTypeName = "Microsoft.Office.Server.Administration.SharedObject";

            /// <summary>
            /// -1 after construction marks a snapshot that has not been filled.
            /// </summary>
            public long FormatVersion;
            public string Type;
            public string Name;
            public string DisplayName;
            public Guid Id;
            public FarmObjectRef Parent;
            public FarmObjectRef Farm;
            public ulong DiskSizeRequired;
            public bool IsValid;
            public FarmObjectRef SSP;
            public SPObjectStatus Status;
            public long Version;
            #endregion

            #region public virual methods

            public SSPObject() { FormatVersion = -1; }

            /// <summary>
            /// Builds an identity string such as Name(Type=T,Id=guid) from the stored fields.
            /// </summary>
            public virtual string GetIdentity()
            {
                return string.Format("{0}(Type={1},Id={2})", this.Name, this.Type, this.Id);
            }

            /// <summary>
            /// Copies the source's identity, parent, farm, provider, status and version through
            /// reflected property reads; each property must exist on the source.
            /// </summary>
            public virtual void LoadObject(object objSrc)
            {
                this.Type = objSrc.GetType().FullName;
                this.Name = (string)Invoker.GetProperty(objSrc, "Name");
                this.Id = (Guid)Invoker.GetProperty(objSrc, "Id");
                SPPersistedObject parent = (SPPersistedObject)Invoker.GetProperty(objSrc, "Parent");
                this.Parent = new FarmObjectRef(parent);
                SPPersistedObject farm = (SPPersistedObject)Invoker.GetProperty(objSrc, "Farm");
                this.Farm = new FarmObjectRef(farm);
                this.IsValid = (bool)Invoker.GetProperty(objSrc, "IsValid");
                SPPersistedObject ssp = (SPPersistedObject)Invoker.GetProperty(objSrc, "SharedResourceProvider");
                this.SSP = new FarmObjectRef(ssp);
                this.Status = (SPObjectStatus)Invoker.GetProperty(objSrc, "Status");
                this.Version = (long)Invoker.GetProperty(objSrc, "Version");

                // Size and display name come from IBackupRestore, so the source is expected to
                // implement it.
                IBackupRestore ib = objSrc as IBackupRestore;

                this.DiskSizeRequired = ib.DiskSizeRequired;
                this.DisplayName = ib.Name;
                return;
            }

            /// <summary>
            /// Only checks, in debug builds, that the target has the stored type; nothing is
            /// copied.
            /// </summary>
            public virtual void SaveObject(object objDst)
            {
                Invoker.VerifyType(objDst, this.Type);
            }

            #endregion

            #region Static functions

            /// <summary>
            /// Returns the first shared application of the provider whose full type name equals the
            /// given name, ignoring case, or null when none does.
            /// </summary>
            public static object GetSSPObject(object sspObj, string typeFullName)
            {
                Invoker.VerifyType(sspObj, SSPTypeName);

                System.Collections.IEnumerable sspObjs = (System.Collections.IEnumerable)Invoker.GetProperty(sspObj, "SharedApplications");
                foreach (object app in sspObjs)
                {
                    if (app.GetType().FullName.Equals(typeFullName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return app;
                    }
                }

                return null;
            }

            /// <summary>
            /// Calls Update at most three times; the catch clause sleeps a random 500 to 3999 ms
            /// before the next try, and the first try that ends without entering it stops the loop.
            /// </summary>
            public static void UpdateSSPObject(object objSrc)
            {
                Invoker.VerifyType(objSrc, SharedObjTypeName);

                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        Invoker.CallMethod(objSrc, "Update");
                    }
                    catch (SPUpdatedConcurrencyException)
                    {
                        // random sleeping on concurrency update
                        Thread.Sleep(new Random().Next(500, 4000));
                        continue;
                    }
                    break;
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Lists the default-zone URLs of the administration web applications of every shared
        /// service provider in the local farm. Errors are logged and the URLs collected so far are
        /// returned, so the list can be empty.
        /// </summary>
        public ArrayList GetWebApplication()
        {
            ArrayList webAppUrlList = new ArrayList();
            try
            {
                // Ensures the optional assemblies are searchable before any type is looked up by
                // name.
                SharePointDLLs.RegisterWithInvoker();
                // Builds the nested persisted-object collection type of SPFarm over the local
                // farm, reached only by reflection.
                object oPersisted =
                    Invoker.CreateNewInstance("Microsoft.SharePoint.Administration.SPFarm+SPPersistedObjectCollection",
                    new Type[] { typeof(SPFarm) }, new object[] { SPFarm.Local });
                ArrayList sspName = new ArrayList();
                using (IEnumerator<SPPersistedObject> persistedObjects = (IEnumerator<SPPersistedObject>)Invoker.CallMethod(oPersisted, "GetEnumerator", new object[] { }))
                {
                    while (persistedObjects.MoveNext())
                    {
                        SPPersistedObject pObj = persistedObjects.Current;
                        IBackupRestore ib = pObj as IBackupRestore;
                        // Only objects that implement IBackupRestore and whose type is the shared
                        // resource provider type are kept; their names are used for lookup below.
                        if(ib!=null && SSPObject.SSPTypeName.Equals(ib.GetType().FullName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            sspName.Add(ib.Name);
                        }
                    }
                }

                // Sets the static type that LookupSsp needs, so LookupSsp can only be called after
                // this line has run.
                officeServerSspUtilityType = Invoker.GetType("Microsoft.Office.Server.Utilities.SspUtility");

                for (int i = 0; i < sspName.Count; i++)
                {
                    // Providers without an administration web application are skipped.
                    SPWebApplication webApp = (SPWebApplication)Invoker.GetProperty(LookupSsp(sspName[i].ToString()), "AdministrationWebApplication");
                    if (webApp != null)
                    {
                        // The response URL for the Default zone is the URL added to the list.
                        string url = webApp.AlternateUrls.GetResponseUrl(SPUrlZone.Default).Uri.ToString();
                        webAppUrlList.Add(url);
                    }
                }
            }
            catch (Exception exc)
            {
                log.WriteEntry("Error in GetDesWebApplication" + exc.ToString(), EventLogEntryType.Error);
            }
            return webAppUrlList;
        }

        #region object model name space change function
        private static Type officeServerSspUtilityType;

        /// <summary>
        /// Calls the static LookupSsp of the type stored by GetWebApplication and returns the
        /// provider found by name.
        /// </summary>
        public static object LookupSsp(string sspName)
        {
            return Invoker.CallStaticMethod(officeServerSspUtilityType, "LookupSsp", new object[] { sspName });
        }

        #endregion
        #endregion

        #region Methods for User Profile

        /// <summary>
        /// Expects XML shaped as Profiles, then WebApplication elements with a Url attribute, each
        /// holding one element per profile with a UserLoginName attribute. An empty string throws.
        /// </summary>
        public void RestoreMySiteUserProfile(string xml, string url, SPSite mSite)
        {
            if (xml != "")
            {
                ServerContext context = ServerContext.GetContext(mSite);
                UserProfileManager profileManager = new UserProfileManager(context);

                UserProfile upUser = null;


                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                // Only top-level WebApplication nodes under the Profiles root are considered.
                XmlNodeList webAppNodes = doc.SelectNodes("Profiles/WebApplication");
                foreach (XmlNode webAppNode in webAppNodes)
                {

                    string Url = webAppNode.Attributes["Url"].Value;
                    // The URL must equal the chosen source URL exactly, with the same case.
                    if (Url == SelectWebAppUrl)
                    {

                        XmlNodeList userProfileNodes = webAppNode.ChildNodes;
                        foreach (XmlNode userProfile in userProfileNodes)
                        {
                            // Every profile node must carry UserLoginName, or reading it throws
                            // and the import stops.
                            string sAccount = userProfile.Attributes["UserLoginName"].Value;
                            // Matching is against names as stored in the backup, so the source
                            // list holds pre-mapping names.
                            if (SourceProfiles.Contains(sAccount))
                            {
                                log.WriteEntry("Backup Account:" + sAccount);
                                // The account is renamed before lookup, so the profile is created
                                // or found under the new domain.
                                DomainMapping(ref sAccount);
                                // This call sets mNewProfile, which the next test reads, so the
                                // two must stay together; if creation fails it throws and the
                                // whole import stops.
                                upUser = GetUserProfile(mSite.WebApplication, sAccount);
                                // New profiles are always filled; existing ones only when
                                // overwriting is on.
                                if (mNewProfile || OverWrite)
                                {
                                    UpdateUserProperty(userProfile.OuterXml, profileManager, upUser, sAccount, mSite);
                                }
                            }
                        }
                        // Only the first WebApplication with the chosen URL is restored.
                        break;
                    }
                }
            }
            else
            {
                // RestoreMain catches this and records it in Result.
                throw new Exception("Backup data is null.");
            }
        }



        /// <summary>
        /// Returns the profile for the account, creating it when none exists, and records in
        /// mNewProfile which happened.
        /// </summary>
        public UserProfile GetUserProfile(SPWebApplication webApp, string account)
        {
            ServerContext context = null;
            UserProfileManager profileManager = null;
            UserProfile upUser = null;
            try
            {
                // Reset first so a value from an earlier account never carries over.
                mNewProfile = false;
                context = ServerContext.GetContext(webApp);
                profileManager = new UserProfileManager(context);
                if (!profileManager.UserExists(account))
                {
                    try
                    {
                        upUser = profileManager.CreateUserProfile(account);
                        mNewProfile = true;
                    }
                    catch
                    {
                        // Any creation failure is reported as a missing directory account, and the
                        // original exception is not kept.
                        throw new Exception("There is no account in AD, Account:" + account + ".");

                    }
                }
                else
                {
                    upUser = profileManager.GetUserProfile(account);
                }
            }
            catch { throw; }
            return upUser;
        }

        /// <summary>
        /// Applies one backed-up profile element to a profile. Each child element is named after a
        /// profile property, may have a Value attribute, and holds child elements whose attributes
        /// give the property settings. Properties missing from the store are created first.
        /// </summary>
        public void UpdateUserProperty(string xml, UserProfileManager profileManager, UserProfile u, string sAccount, SPSite site)
        {
            log.WriteEntry("UpdateUserProperty :" + sAccount);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // The xml passed in is the profile element itself, so its root is UserProfile.
            XmlNode userProfile = doc.SelectSingleNode("UserProfile");
            XmlNodeList profileProps = userProfile.ChildNodes;
            foreach (XmlNode property in profileProps)
            {
                try
                {
                    XmlElement e = (XmlElement)property;
                    string name = e.Name;
                    // Identity and account fields are skipped, so they keep the values of the
                    // target profile; a skipped property also skips the commit at the end of the
                    // loop.
                    if (name == "UserProfile_GUID" || name == "SID" || name == "AccountName" || name == "FirstName" || name == "PreferredName" || name == "WorkEmail" || name == "UserName" || name == "PersonalSpace")
                    {
                        continue;
                    }

                    // Existing property: settings are rewritten from every child element, then the
                    // value is replaced.
                    if (profileManager.Properties.GetPropertyByName(name) != null)
                    {
                        XmlNodeList valueNodes = e.ChildNodes;
                        foreach (XmlNode value in valueNodes)
                        {
                            XmlElement v = (XmlElement)value;
                            XmlElement vt = (XmlElement)value.ChildNodes[0];
                            // Only the exact string "true" gives Private; any other value gives
                            // Public.
                            if (v.Attributes["DefaultPrivacy"].Value == "true")
                            {
                                u[name].Property.DefaultPrivacy = Privacy.Private;
                            }
                            else
                            {
                                u[name].Property.DefaultPrivacy = Privacy.Public;
                            }
                            // Each of these attributes must be present, or the exception skips the
                            // rest of this property.
                            u[name].Property.DisplayName = v.Attributes["DisplayName"].Value;
                            u[name].Property.IsAlias = Convert.ToBoolean(v.Attributes["IsAlias"].Value);
                            u[name].Property.IsUserEditable = Convert.ToBoolean(v.Attributes["IsUserEditable"].Value);
                            u[name].Property.IsVisibleOnEditor = Convert.ToBoolean(v.Attributes["IsVisibleOnEditor"].Value);
                            u[name].Property.IsVisibleOnViewer = Convert.ToBoolean(v.Attributes["IsVisibleOnViewer"].Value);
                            try
                            {
                                u[name].Property.Commit();
                            }
                            catch (Exception exxc)
                            {
                                log.WriteEntry("Update existed property " + name + " warnning:" + exxc.ToString());
                            }
                        }

                        // Old values are cleared so the backed-up value replaces them rather than
                        // being added to them.
                        u[name].Clear();
                       
                        try
                        {
                            if (e.Attributes["Value"] != null)
                            {
                                // The value is lower-cased before the domain test, so with
                                // OldDomain "olddom" and NewDomain "newdom" a value "OLDDOM\Ann"
                                // becomes "newdom\ann"; OldDomain matches only when given in lower
                                // case.
                                string strValue = e.Attributes["Value"].Value.ToLower();
                                if (strValue.StartsWith(OldDomain))
                                {
                                    DomainMapping(ref strValue);
                                }

                                // A missing Value attribute leaves the property empty after the
                                // Clear above.
                                u[name].Add(strValue);
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WriteEntry("Insert existed property " + name + " warnning:" + ex.ToString());
                        }
                        // Picture links are moved to the destination site by keeping the path from
                        // the profile pictures folder on.
                        if (name == "PictureURL")
                        {
                            object oValue = u[name].Value;
                            string strOldURL = string.Empty;
                            if (oValue != null)
                            {
                                strOldURL = oValue.ToString();
                                int index = strOldURL.IndexOf("/Shared Pictures/Profile Pictures");
                                // Index above zero is required, so a value that starts with the
                                // folder path or lacks it is left unchanged.
                                if (index > 0)
                                {
                                    string subString = strOldURL.Substring(index);
                                    // For example, a value ending in /Shared Pictures/Profile
                                    // Pictures/a.jpg becomes site.Url followed by /Shared
                                    // Pictures/Profile Pictures/a.jpg.
                                    strOldURL = site.Url + subString;
                                    // Encoded spaces are turned back into real spaces.
                                    strOldURL = strOldURL.Replace("%20", " ");
                                    u[name].Value = strOldURL;
                                }
                            }
                        }
                    }
                    else
                    {
                        // New property: built from the first child element, which must have
                        // DisplayName, Type, Length and the visibility attributes.
                        PropertyCollection coll = profileManager.Properties;
                        // Create(false) is passed false, so the property is not a section.
                        Property prop = coll.Create(false);
                        XmlElement v = (XmlElement)e.ChildNodes[0];
                        prop.Name = name;
                        prop.DisplayName = v.Attributes["DisplayName"].Value;
                        prop.Type = v.Attributes["Type"].Value;
                        prop.Length = Convert.ToInt32(v.Attributes["Length"].Value);
                        prop.IsUserEditable = Convert.ToBoolean(v.Attributes["IsUserEditable"].Value);
                        prop.IsVisibleOnEditor = Convert.ToBoolean(v.Attributes["IsVisibleOnEditor"].Value);
                        prop.IsVisibleOnViewer = Convert.ToBoolean(v.Attributes["IsVisibleOnViewer"].Value);
                        try
                        {
                            // If the store refuses the property, it is logged and this profile
                            // property is skipped, including the commit below.
                            coll.Add(prop);
                        }
                        catch (Exception exc)
                        {
                            
                            log.WriteEntry("Cann't add property: " + name+"  "+exc.ToString(), EventLogEntryType.Error);
                            continue;
                        }
                        XmlNodeList valueNodes = e.ChildNodes;
                        foreach (XmlNode value in valueNodes)
                        {
                            v = (XmlElement)value;
                            XmlElement vt = (XmlElement)value.ChildNodes[0];
                            if (v.Attributes["DefaultPrivacy"].Value == "true")
                            {
                                u[name].Property.DefaultPrivacy = Privacy.Private;
                            }
                            else
                            {
                                u[name].Property.DefaultPrivacy = Privacy.Public;
                            }
                            u[name].Property.DisplayName = v.Attributes["DisplayName"].Value;
                            u[name].Property.IsAlias = Convert.ToBoolean(v.Attributes["IsAlias"].Value);
                            u[name].Property.IsUserEditable = Convert.ToBoolean(v.Attributes["IsUserEditable"].Value);
                            u[name].Property.IsVisibleOnEditor = Convert.ToBoolean(v.Attributes["IsVisibleOnEditor"].Value);
                            u[name].Property.IsVisibleOnViewer = Convert.ToBoolean(v.Attributes["IsVisibleOnViewer"].Value);
                            try
                            {
                                u[name].Property.Commit();
                            }
                            catch (Exception exxc)
                            {
                                log.WriteEntry("Update property " + name + " warnning:" + exxc.ToString());
                            }
                        }
                        // Unlike the existing-property branch, the value here is stored as given,
                        // without lower-casing or domain mapping.
                        u[name].Clear();
                        try
                        {
                            u[name].Add(e.Attributes["Value"].Value);
                        }
                        catch (Exception ex)
                        {
                            log.WriteEntry("Insert property " + name + " warnning:" + ex.ToString());
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The profile is committed after each handled property, so earlier properties are
                // saved even if a later one fails; commit errors are ignored.
                try
                {
                    u.Commit();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Replaces the old domain with the new one in the lower-cased account when mapping is on
        /// and both domains are set. The replacement is case-sensitive, for example "olddom\ann"
        /// becomes "newdom\ann" only when OldDomain is "olddom".
        /// </summary>
        private void DomainMapping(ref string account)
        {
            if (!DomainMappingChecked || OldDomain == "" || OldDomain == string.Empty || NewDomain == "" || NewDomain == string.Empty)
            {
                return;
            }
            // Lower-casing happens only when mapping is active; otherwise the account keeps its
            // case.
            account = account.ToLower();
            OldAccount = account;
            // Every occurrence of the old domain text is replaced, not just a leading one.
            account = account.Replace(OldDomain, NewDomain);
        }

        #endregion

        /// <summary>
        /// Stores the import settings in fields and returns at once while RestoreMain runs on a new
        /// thread. The worker reads these fields as it goes, so a second call before it ends
        /// changes what the running import sees.
        /// </summary>
        public void StartImport(string p, string desWebApp, ArrayList sourceUPs, string sourceWebapp, bool domainMappingCheck, string oldD, string newD, bool overwrit)
        {
            path = p;
            DesWebApp = desWebApp;
            // The list is stored by reference, so changes the caller makes to it later are seen by
            // the worker.
            SourceProfiles = sourceUPs;
            DomainMappingChecked = domainMappingCheck;
            OldDomain = oldD;
            NewDomain = newD;
            OverWrite = overwrit;
            SelectWebAppUrl = sourceWebapp;
            Thread t = new Thread(RestoreMain);
            // A background thread does not keep the process alive, so the import stops if the
            // process exits first.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Writes Result to tempresult.txt in the folder of the running assembly, replacing any
        /// earlier file.
        /// </summary>
        private void WriteResult()
        {
            string directory = Assembly.GetExecutingAssembly().Location;
            // Cuts the path at its last separator to get the folder, then appends the file name.
            directory = directory.Substring(0, directory.LastIndexOf(Path.DirectorySeparatorChar))+@"\tempresult.txt";
            using (StreamWriter sw = new StreamWriter(directory))
            {
                sw.Write(Result);
            }
        }

        /// <summary>
        /// Worker entry point: reads the backup, restores into the destination site, and always
        /// writes the outcome file.
        /// </summary>
        private void RestoreMain()
        {
            try
            {
                log.WriteEntry("Start migrator userprofile");
                string xml=string.Empty;
                // Reset so an earlier run's outcome does not remain.
                Result = "Completed";
                // If reading fails, xml stays empty and RestoreMySiteUserProfile throws, so Result
                // ends as "Backup failed." followed by "Backup data is null."
                LoadXML(ref xml);
                if (xml != "" || xml != string.Empty)
                {
                    // The site is disposed when the restore returns or throws.
                    using (SPSite mSite = new SPSite(DesWebApp))
                    {
                        RestoreMySiteUserProfile(xml, mSite.Url, mSite);
                    }
                     
                }
                Finish = true;
            }
            catch (Exception exc)
            {
                // Any exception from the restore, including a missing directory account, ends the
                // whole run here with its message.
                Result = "Backup failed.\n" + exc.Message;
                log.WriteEntry(Result, EventLogEntryType.Error);
                Finish = true;
                
            }
            // Runs after both paths, so the result file is written whether the import succeeded or
            // failed.
            WriteResult();
        }
    }
}
