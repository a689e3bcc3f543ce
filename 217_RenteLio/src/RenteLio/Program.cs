/*
 * Holds the static state of a program that runs one of three jobs: loading web apps, installing a
 * solution or uninstalling it. Each job reports back to the calling process through its own result
 * file.
 */
using System.Collections.Generic;
using Ralmeno.Common;

namespace RenteLio
{
    class Program
    {
        #region Member Var
        static EvtaBex mLog;
        enum FunType
        {
            LoadWebApp,
            InstallSln,
            UnInstallSln,
            None
        };
        /// <summary>
        /// Stays None until a job is chosen; each job has its own mutex name and its own result
        /// file below.
        /// </summary>
        static FunType mFunType = FunType.None;

        static List<string> mWebAppList; //存放用户选择的WebApp url
        static bool mSelectAll; //true :全部安装
        static readonly string mWebAppFile = "Result.txt"; //作为回值返回给调用进程，需要安装哪些Webapp
        static readonly string mInstallRetFile="Ret.txt"; //作为回值返回给调用进程，表示安装结果
        static readonly string mUnInstallRetFile="RetUnInstall.txt"; //作为回值返回给调用进程，表示卸载结果
        static readonly string mLoadMutexName = "__LoadWebApp__"; //互斥对像
        static readonly string mInstallMutexName = "__install__"; //互斥对像
        static readonly string mUnInstallMutexName = "__UnInstall__";//互斥对像
        static readonly string mInstalledAttr = "1"; //表示该WebApp已经安装此solution
        static readonly string  featureId = "701d6745-a76d-4b24-ac27-8e97f414e135";
        static string mTempDir;
        #endregion
    }
}
