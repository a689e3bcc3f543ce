// Stands in for the Rackspace Cloud Files .NET client's Connection and UserCredentials: the
// containers and objects of an account, kept in memory for the process (the cloud service cannot
// be reached here). A connection has no storage URL or token, so a raw upload request built from
// them fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.mosso.cloudfiles.domain;

namespace com.mosso.cloudfiles
{
    public class UserCredentials
    {
        public UserCredentials(string username, string apiAccessKey)
        {
            Username = username;
            Api_access_key = apiAccessKey;
        }

        public string Username { get; private set; }
        public string Api_access_key { get; private set; }
    }

    public class Connection
    {
        private static readonly Dictionary<string, Dictionary<string, byte[]>> sAccounts = new Dictionary<string, Dictionary<string, byte[]>>();
        private readonly string mAccount;

        public Connection(UserCredentials userCredentials)
        {
            mAccount = userCredentials.Username;
        }

        public string StorageUrl { get; protected set; }
        public string AuthToken { get; protected set; }

        private Dictionary<string, byte[]> Objects(string containerName)
        {
            Dictionary<string, byte[]> objects;
            lock (sAccounts)
            {
                if (!sAccounts.TryGetValue(mAccount + "/" + containerName, out objects))
                {
                    throw new ContainerNotFoundException("The requested container does not exist: " + containerName);
                }
            }
            return objects;
        }

        public void CreateContainer(string containerName)
        {
            lock (sAccounts)
            {
                if (!sAccounts.ContainsKey(mAccount + "/" + containerName))
                {
                    sAccounts[mAccount + "/" + containerName] = new Dictionary<string, byte[]>();
                }
            }
        }

        public Container GetContainerInformation(string containerName)
        {
            Dictionary<string, byte[]> objects = Objects(containerName);
            lock (objects)
            {
                return new Container(containerName) { ObjectCount = objects.Count, ByteCount = objects.Values.Sum(o => (long)o.Length) };
            }
        }

        public List<string> GetContainerItemList(string containerName)
        {
            return GetContainerItemList(containerName, new Dictionary<GetItemListParameters, string>());
        }

        public List<string> GetContainerItemList(string containerName, Dictionary<GetItemListParameters, string> parameters)
        {
            Dictionary<string, byte[]> objects = Objects(containerName);
            string prefix;
            parameters.TryGetValue(GetItemListParameters.PREFIX, out prefix);
            lock (objects)
            {
                return objects.Keys.Where(k => prefix == null || k.StartsWith(prefix, StringComparison.Ordinal)).OrderBy(k => k, StringComparer.Ordinal).ToList();
            }
        }

        public void PutStorageItem(string containerName, Stream storageStream, string remoteStorageItemName)
        {
            Dictionary<string, byte[]> objects = Objects(containerName);
            MemoryStream copy = new MemoryStream();
            storageStream.CopyTo(copy);
            lock (objects)
            {
                objects[remoteStorageItemName] = copy.ToArray();
            }
        }

        public StorageItem GetStorageItem(string containerName, string storageItemName)
        {
            return new StorageItem(storageItemName, new MemoryStream(Bytes(containerName, storageItemName), false));
        }

        public StorageItemInformation GetStorageItemInformation(string containerName, string storageItemName)
        {
            return new StorageItemInformation(Bytes(containerName, storageItemName).LongLength);
        }

        public void DeleteStorageItem(string containerName, string storageItemName)
        {
            Dictionary<string, byte[]> objects = Objects(containerName);
            lock (objects)
            {
                if (!objects.Remove(storageItemName))
                {
                    throw new StorageItemNotFoundException("The requested storage object does not exist: " + storageItemName);
                }
            }
        }

        public void DeleteContainer(string containerName)
        {
            lock (sAccounts)
            {
                if (!sAccounts.Remove(mAccount + "/" + containerName))
                {
                    throw new ContainerNotFoundException("The requested container does not exist: " + containerName);
                }
            }
        }

        private byte[] Bytes(string containerName, string storageItemName)
        {
            Dictionary<string, byte[]> objects = Objects(containerName);
            lock (objects)
            {
                byte[] bytes;
                if (!objects.TryGetValue(storageItemName, out bytes))
                {
                    throw new StorageItemNotFoundException("The requested storage object does not exist: " + storageItemName);
                }
                return bytes;
            }
        }
    }
}
