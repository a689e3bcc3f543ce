/*
 * Locates a SharePoint assembly through the registry, loads it by reflection and, for each site
 * URL typed at the console, prints the web's WebTemplate and Configuration values joined by "#".
 * CheckSPS2007 and CheckSPS2003 record any found assembly path in the static fields, and Main must
 * call them before reading those fields. When both paths exist, the user chooses one. The URL loop
 * ends when the user enters "q".
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace GetWebTemplate
{
    class Program
    {
        /// <summary>
        /// Set only by CheckSPS2003, and only when the file exists under the "6.0" key's Location;
        /// otherwise it stays null.
        /// </summary>
        private static String dllpath03;
        /// <summary>
        /// Set only by CheckSPS2007 from the "12.0" key, under the same rule as dllpath03.
        /// </summary>
        private static String dllpath07;

        private static bool CheckSPS2003()
        {
            RegistryKey _key = null;

            try
            {
                _key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\6.0");
                // If the key is absent, OpenSubKey returns null and this line throws, so the catch
                // turns a missing key into false. Location is joined to "ISAPI\\" with no
                // separator added, so a Location value without a trailing backslash produces a
                // path that is not found.
                String _WSEPath = _key.GetValue("Location").ToString();
                if (System.IO.File.Exists(_WSEPath + "ISAPI\\Microsoft.Sharepoint.dll"))
                {
                    dllpath03 = _WSEPath + "ISAPI\\Microsoft.Sharepoint.dll";
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // The key is null when opening it failed, so Close runs only on a key that was
                // actually opened.
                if (_key != null)
                {
                    _key.Close();
                }
            }
        }

        private static bool CheckSPS2007()
        {
            RegistryKey _key = null;

            try
            {
                _key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0");
                String _WSEPath = _key.GetValue("Location").ToString();
                if (System.IO.File.Exists(_WSEPath + "ISAPI\\Microsoft.Sharepoint.dll"))
                {
                    dllpath07 = _WSEPath + "ISAPI\\Microsoft.Sharepoint.dll";
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (_key != null)
                {
                    _key.Close();
                }
            }
        }

        static void Main(string[] args)
        {
            String _dllPath = null;
            String _SPSVersion = null;

            // Both checks run, so both static paths are filled in before the choice below reads
            // them.
            bool _SPS2007 = CheckSPS2007();
            bool _SPS2003 = CheckSPS2003();
            if (_SPS2007 && _SPS2003)
            {
                bool _flag = true;
                // The loop repeats until the input is exactly "03" or "07". Any other text,
                // including empty input, sets _flag back to true and prompts again.
                while (_flag)
                {
                    _flag = false;

                    Console.WriteLine("Please enter \"03\" or \"07\" to choose a SharePoint environment.");
                    _SPSVersion = Console.ReadLine();
                    switch (_SPSVersion)
                    {
                        case "03":
                            _dllPath = dllpath03;
                            break;
                        case "07":
                            _dllPath = dllpath07;
                            break;
                        default :
                            _flag = true;
                            break;
                    }
                }
            }
            else if (_SPS2007)
            {
                _dllPath = dllpath07;
            }
            else if (_SPS2003)
            {
                _dllPath = dllpath03;
            }
            else
            {
                Console.WriteLine("There is no \"Microsoft.SharePoint.dll\" file in your local machine.");
                Console.WriteLine("Please press any key to exit.");
                Console.ReadKey(true);
                return;
            }

            String _siteURL = null;
            String _webRelativeURL = null;
            String _webTemplate = null;

            // The assembly is loaded from the chosen path at run time, so the types and members
            // below are found by name rather than referenced at compile time.
            Assembly _Assembly = System.Reflection.Assembly.LoadFrom(_dllPath);

            Type _typeSite = _Assembly.GetType("Microsoft.SharePoint.SPSite");
            Type _typeWeb = _Assembly.GetType("Microsoft.SharePoint.SPWeb");

            Object _objectSite = null;
            Object _objectWeb = null;

            while (true)
            {
                // The property lookup sits inside the loop because _Property is reassigned to
                // WebTemplate and Configuration later in the body, and it must point at Url again
                // for the next URL.
                PropertyInfo _Property = _typeSite.GetProperty("Url");
                MethodInfo _Method = _typeSite.GetMethod("OpenWeb", new Type[] { typeof(string) });
                try
                {
                    Console.WriteLine("Please enter a Site URL or enter \"q\" to exit:");
                    _webTemplate = Console.ReadLine();
                    if (_webTemplate == "q")
                    {
                        break;
                    }
                    Console.WriteLine("Analyzing...");
                    // The entered URL is passed to the SPSite constructor; a URL it rejects throws
                    // and leads to the invalid-URL message.
                    _objectSite = Activator.CreateInstance(_typeSite, _webTemplate);
                    _siteURL = (String)_Property.GetValue(_objectSite, null);
                    _webRelativeURL = _webTemplate.Remove(0, _siteURL.Length);
                    if (_webRelativeURL.StartsWith("/"))
                    {
                        _webRelativeURL = _webRelativeURL.Substring(1);
                    }
                    _objectWeb = _Method.Invoke(_objectSite, new object[] { _webRelativeURL });
                    _Property = _typeWeb.GetProperty("WebTemplate");
                    Object _WebTemplate = _Property.GetValue(_objectWeb, null);
                    _Property = _typeWeb.GetProperty("Configuration");
                    Object _WebTemplateID = _Property.GetValue(_objectWeb, null);
                    Console.WriteLine();
                    Console.WriteLine("The template of \"" + _webTemplate + "\" is " + _WebTemplate + "#" + _WebTemplateID);
                    Console.WriteLine();
                }
                catch (Exception)
                {
                    Console.Write("The specified Site URL is invalid.");
                }
                finally
                {
                    // The Dispose methods are found and invoked by reflection because both objects
                    // are typed only as Object here.
                    if (_objectSite != null)
                    {
                        _Method = _typeSite.GetMethod("Dispose");
                        _Method.Invoke(_objectSite, null);
                    }

                    if (_objectWeb != null)
                    {
                        _Method = _typeWeb.GetMethod("Dispose");
                        _Method.Invoke(_objectWeb, null);
                    }
                }
            }
        }
    }
}
