/*
 * Dispatches a client callback by reflection. It parses the posted string into a method name and
 * an argument list, finds a public method on the control's runtime type, converts each argument to
 * its parameter type and invokes the method. The outcome is serialized as a dictionary holding
 * either result or error.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Microsoft.SharePoint.WebPartPages;
using System.Reflection;
using System.Globalization;
using AveJSAnalyzer;
using System.Web.UI;

namespace JalnoRia
{
    public class ParseJSResquest
    {
        public static string ExecuteCallbackMethod(Control control, string callbackArgument)
        {
            Type type = control.GetType();
            // Parsing happens before the try, so a malformed argument or a missing name or args
            // key throws from this method rather than becoming an error entry.
            Dictionary<string, object> dic =JavaScriptConvert.DeserializeObject(callbackArgument) as Dictionary<string, object>;//转化
            string callFuncName = (string)dic["name"];
            JavaScriptArray args = (JavaScriptArray)dic["args"];
                object returnValue = null;
                string error = null;
                try
                {
                    // An overloaded name makes GetMethod throw AmbiguousMatchException, which the
                    // catch reports as an error.
                    MethodInfo info = type.GetMethod(callFuncName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);//根据名字得到函数
                    if (info == null || !IsCallableMethod(info))
                    {
                        throw new MissingMethodException(type.FullName, callFuncName);
                    }
                    ParameterInfo[] parameterInfo = info.GetParameters();
                    object[] parameters=null;
                     if (args != null)
                     {
                            parameters = new object[((List<object>)args).Count];
                            for (int i = 0; i < parameters.Length; i++)
                            {
                                if (((List<object>)args)[i] != null)
                                {
                                    // Null arguments stay null. Passing more arguments than the
                                    // method has parameters throws here and becomes an error
                                    // entry.
                                    parameters[i] = Convert.ChangeType(((List<object>)args)[i], parameterInfo[i].ParameterType, CultureInfo.InvariantCulture);
                                }
                            }
                     }
                     else
                     {
                            parameters = new object[0];
                     }
                    returnValue = info.Invoke(control, parameters);//执行函数
                }
                catch (Exception exception)
                {
                    if (exception is TargetInvocationException)
                    {
                        exception = exception.InnerException;
                    }
                    // A method that throws InvalidOperationException("x") produces the error
                    // "System.InvalidOperationException:x".
                    error = exception.GetType().FullName + ":" + exception.Message;
                }
                Dictionary<string, object> dic2 = new Dictionary<string, object>();
                if (error == null)
                {
                    dic2["result"] = returnValue;
                }
                else
                {
                    dic2["error"] = error;
                }
                return  JavaScriptConvert.SerializeObject(dic2);//返回类型为dic类型
        }

        /// <summary>
        /// Refuses a method whose first declaration is on either base class or any of their
        /// ancestors or interfaces. For example, FindControl traces back to Control, so it is
        /// refused, while a public method first declared in a subclass is allowed.
        /// </summary>
        private static bool IsCallableMethod(MethodInfo info)
        {
            Type declaringType = info.GetBaseDefinition().DeclaringType;
            return declaringType != null
                && !declaringType.IsAssignableFrom(typeof(GaldaLorControlBase))
                && !declaringType.IsAssignableFrom(typeof(GaldaLorWebPartBase));
        }
    }
}
