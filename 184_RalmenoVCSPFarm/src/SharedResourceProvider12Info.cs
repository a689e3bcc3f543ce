/*
 * Persisted record for a shared resource provider: its application id and name, its application
 * pool, a default flag, the service database connection string and raw key bytes.
 */
using System;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{    
    public class SharedResourceProvider12Info : FarmPersistedObject
    {
        public Guid ApplicationId;
        public string ApplicationName;
        public IisWebServiceApplicationPoolInfo ApplicationPool;
        public bool IsDefault;
        public string ServiceDatabaseConnectionString;
        public byte[] TripleDESKey;
    }
}
