/*
 * Browse processes share this contract: Run does the work, and Dispose, from IDisposable, releases
 * it.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Net.Security;
using System.Security.Principal;

using Ralmeno.Common;
using System.Xml.Serialization;


namespace Ralmeno.VCSPFarm
{
    public interface IBrowseProcess : IDisposable
    {
        void Run();
    }
}
