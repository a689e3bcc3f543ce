using System;

namespace Ralmeno.Service
{
    public class WinVersion
    {
        public string GetVersionName()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}
