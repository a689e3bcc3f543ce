// Stands in for the Rackspace Cloud Files .NET client's Connection and UserCredentials: the
// containers and objects of an account, kept in memory for the process (the cloud service cannot
// be reached here). A connection gets a storage URL and a token as authentication would give them:
// the URL is that of the stand-in's storage service, a listener on 127.0.0.1 (a free port, started
// once per process) that takes an object's upload (PUT <StorageUrl>/<container>/<object> with
// X-Auth-Token) into the same containers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
        // The account each token handed out belongs to.
        private static readonly Dictionary<string, string> sTokens = new Dictionary<string, string>();
        private static string sServiceUrl;
        private readonly string mAccount;

        public Connection(UserCredentials userCredentials)
        {
            mAccount = userCredentials.Username;
            StorageUrl = ServiceUrl() + "v1/" + Uri.EscapeDataString(mAccount);
            AuthToken = Guid.NewGuid().ToString("N");
            lock (sTokens)
            {
                sTokens[AuthToken] = mAccount;
            }
        }

        public string StorageUrl { get; protected set; }
        public string AuthToken { get; protected set; }

        private static string ServiceUrl()
        {
            lock (sTokens)
            {
                if (sServiceUrl == null)
                {
                    TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
                    free.Stop();
                    HttpListener listener = new HttpListener();
                    listener.Prefixes.Add(url);
                    listener.Start();
                    new Thread(() =>
                    {
                        while (true)
                        {
                            HttpListenerContext context = listener.GetContext();
                            ThreadPool.QueueUserWorkItem(delegate { Upload(context); });
                        }
                    }) { IsBackground = true }.Start();
                    sServiceUrl = url;
                }
                return sServiceUrl;
            }
        }

        // PUT /v1/<account>/<container>/<object>: 201 once the body is the object, 401 for a token
        // not handed to the account, 404 when the container does not exist.
        private static void Upload(HttpListenerContext context)
        {
            try
            {
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                string[] path = context.Request.RawUrl.Split(new[] { '/' }, 5).Select(Uri.UnescapeDataString).ToArray();
                string account;
                Dictionary<string, byte[]> objects = null;
                lock (sTokens)
                {
                    sTokens.TryGetValue(context.Request.Headers["X-Auth-Token"] ?? "", out account);
                }
                lock (sAccounts)
                {
                    if (path.Length == 5)
                        sAccounts.TryGetValue(path[2] + "/" + path[3], out objects);
                }
                if (path.Length < 5 || account != path[2])
                {
                    context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                }
                else if (objects == null)
                {
                    context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                }
                else
                {
                    lock (objects)
                    {
                        objects[path[4]] = body.ToArray();
                    }
                    context.Response.StatusCode = (int)HttpStatusCode.Created;
                }
                context.Response.Close();
            }
            catch (Exception)
            {
                // The caller broke the upload off: nothing is stored.
                context.Response.Abort();
            }
        }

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
