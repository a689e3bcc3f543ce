/*
 * Reads install and machine settings from the local machine registry, loads and saves an XML
 * configuration file under the install folder, and looks up Windows services by name. Every member
 * is static. The install folder in path is read once, when the type is first touched. ReadVCEnv
 * and docsave share the single doc instance.
 */
using System;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Xml;

namespace WelneZo
{
    public class GetParameter
    {
        /// <summary>
        /// Shared by ReadVCEnv and docsave; docsave writes whatever doc currently holds, so
        /// ReadVCEnv must load it first.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Set once by getpath during type initialization; if that throws, the first access fails
        /// and the type stays unusable afterwards.
        /// </summary>
        public static string path = GetParameter.getpath();
        /// <summary>
        /// A snapshot taken when getservice or IsInstalled first needs it (Mono cannot list the
        /// services at type load); services installed or removed later are not seen.
        /// </summary>
        public static ServiceController[] myServicesArray { get { return sServices ?? (sServices = ServiceController.GetServices()); } }//获取本机所有service
        private static ServiceController[] sServices;
        /// <summary>
        /// Explicit, so that the fields are set on first touch (inside StartDeploy's try), not when
        /// Mono compiles a method that names them.
        /// </summary>
        static GetParameter() { }
        public GetParameter() { }
        /// <summary>
        /// 读VCEnv文件
        /// </summary>
        public static XmlNode ReadVCEnv()
        {
            // Load replaces any earlier content of doc; the returned root belongs to doc, so edits
            // made through it are what docsave writes.
            doc.Load(path + "\\Data\\VCEnv.cfg");
            XmlNode root = doc.DocumentElement;
            return root;
        }
        /// <summary>
        /// 增加DocAve环境保存
        /// </summary>
        public static void docsave()
        {
            doc.Save(path + "\\Data\\VCEnv.cfg");
        }

        /// <summary>
        /// 首先从注册表中获取DocAve安装目录
        /// </summary>
        public static string getpath()
        {

            string path;
            RegistryKey hklm = Registry.LocalMachine;
            // OpenSubKey returns null when the key is absent, so GetValue then throws; a missing
            // value likewise fails at ToString.
            RegistryKey software = hklm.OpenSubKey(@"Software\ralmeno\NorreZo5");
            path = software.GetValue("path").ToString();
            return path;
        }
        /// <summary>
        /// 获取指定的服务以方便执行启动或停止等操作。
        /// </summary>
        public static ServiceController getservice(string service)
        {         
            // Returns the first controller whose ServiceName matches exactly and case-sensitively,
            // or null when none does.
            foreach (ServiceController temp in GetParameter.myServicesArray)
            {
                if (temp.ServiceName == service)
                {
                    return temp;
                }
            }
            return null;
        }
        /// <summary>
        /// 判断服务是不是安装
        /// </summary>
        public static bool IsInstalled(string service)
        {
            foreach (ServiceController temp in GetParameter.myServicesArray)
            {
                if (temp.ServiceName == service)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断是不是整数的方法
        /// </summary>
        public static bool IsNum(string str)
        {

            // An empty string returns true; Char.IsNumber also accepts Unicode numerals such as
            // "²", while a sign or decimal point fails.
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsNumber(str, i))
                {//判断是否是数字
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 得到存档端口
        /// </summary>
        public static string GetArchiverPort()
        {

            // Kept as the result when the key or value is missing or any step throws, because the
            // catch is empty.
            string strPort = "10107";
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey(@"Software\ralmeno\NorreZo5\ArchAudit");
                strPort = software.GetValue("ServPort").ToString();
                software.Close();
                hklm.Close();
            }
            catch
            {
            }
            return strPort;
        }
        /// <summary>
        /// 取物理路径
        /// </summary>
        public static string GetWebSitePhysicalPath()
        {
            RegistryKey hklm = null;
            try
            {
                hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey(@"Software\Microsoft\Shared Tools\Web Server Extensions\12.0");
                // Any failure, including a missing key, yields null; the finally closes the
                // LocalMachine root handle.
                return software.GetValue("Location").ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (hklm != null)
                {
                    hklm.Close();
                }
            }
        }

        /// <summary>
        /// 取得CPU频率
        /// </summary>
        public static int GetCPUFrequency()
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
            Object value = rk.GetValue("~MHz");
            // The unboxing cast succeeds only for a value stored as a DWORD; a missing value gives
            // null and the cast throws.
            int frequency = (int)value;
            return frequency;
        }
        /// <summary>
        /// Reads the same key and value as GetWebSitePhysicalPath, returning null on any failure.
        /// </summary>
        public static string GetWebSitePhysicalPath07()
        {
            RegistryKey hklm = null;
            try
            {
                hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey(@"Software\Microsoft\Shared Tools\Web Server Extensions\12.0");
                return software.GetValue("Location").ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (hklm != null)
                {
                    hklm.Close();
                }
            }
        }
    }


}
