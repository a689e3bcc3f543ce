using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The storage's COM wrapper (109 AveExternStoreWrapper) called as the SharePoint blob store calls
    /// it, against an archive server on 127.0.0.1 (the port of HKLM\SOFTWARE\ralmeno\DocAve5\ArchAudit
    /// ServPort) that keeps the blob it is sent and hands it back for its stub.
    /// </summary>
    [Collection("Windows Forms")]
    public class ExternStoreWrapperTests
    {
        static void SetArchivePort(int port)
        {
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit").SetValue("ServPort", port, RegistryValueKind.DWord);
            if (Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service") == null)
                Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service")
                    .SetValue("ImagePath", Path.Combine(Path.GetTempPath(), "agent") + "\\bin\\Agent.exe");
        }

        [Fact]
        public void ABlobStoredThroughTheWrapperIsReadBackByItsStub()
        {
            TcpListener archiver = new TcpListener(IPAddress.Loopback, 0);
            archiver.Start();
            SetArchivePort(((IPEndPoint)archiver.LocalEndpoint).Port);
            List<string> requests = new List<string>();
            Task server = Task.Run(() =>
            {
                // Upload: the request, "Yes", the blob's bytes, then the stub naming its size.
                AveNetwork upload = AveNetwork.WrapExistConnection(archiver.AcceptSocket());
                requests.Add(upload.ReceiveMessage());
                upload.SendMessage("Yes");
                byte[] blob = new byte[5];
                for (int done = 0; done < blob.Length; )
                    done += upload.ReceiveBinary(blob, done, blob.Length - done);
                upload.SendMessage("0000000000000000<Stub size=\"" + blob.Length + "\" />");
                // Restore: the request for the stub, an answer, then the blob's bytes.
                AveNetwork restore = AveNetwork.WrapExistConnection(archiver.AcceptSocket());
                requests.Add(restore.ReceiveMessage());
                restore.SendMessage("OK");
                restore.SendBinary(blob, 0, blob.Length);
                upload.Shutdown();
                restore.Shutdown();
            });
            Guid siteId = Guid.NewGuid();
            byte[] content = Encoding.ASCII.GetBytes("hello");

            AveExternStoreWrapper.AveExternStoreWrapper store = new AveExternStoreWrapper.AveExternStoreWrapper();
            Assert.Equal(0, store.CheckRuleAndConnectServ(content.Length, (ulong)content.Length, siteId, true, content));
            Assert.Equal(0, store.WriteToStream(content.Length, content));
            byte[] stub = null;
            store.GetBlobStub(siteId, (ulong)content.Length, 0, ref stub);
            store.Dispose();

            AveExternStoreWrapper.AveExternStoreWrapper reader = new AveExternStoreWrapper.AveExternStoreWrapper();
            Assert.Equal(0, reader.GetFile(siteId, (uint)stub.Length, stub));
            Assert.Equal(5L, reader.GetFileSize());
            byte[] buffer = null;
            reader.GetBuffer(ref buffer);
            MemoryStream read = new MemoryStream();
            while (read.Length < 5)
                read.Write(buffer, 0, reader.ReadData(ref buffer, 5 - (int)read.Length, read.Length));
            reader.Dispose();
            server.Wait();
            archiver.Stop();

            Assert.Equal("hello", Encoding.ASCII.GetString(read.ToArray()));
            Assert.StartsWith("RealTimeArchiveBackup:UpLoad<Request siteId=\"" + siteId + "\" fileSize=\"5\"", requests[0]);
            Assert.StartsWith("RalmenoRestore0000000000000000:Ask:Display\tQuery:<Stub size=\"5\" /><SiteId", requests[1]);
        }

        // The archive server drops the connection before it sends the blob's stub: the blob store is told the store failed.
        [Fact]
        public void AStubLostWithTheConnectionIsReportedAsAFailure()
        {
            TcpListener archiver = new TcpListener(IPAddress.Loopback, 0);
            archiver.Start();
            SetArchivePort(((IPEndPoint)archiver.LocalEndpoint).Port);
            Task server = Task.Run(() =>
            {
                AveNetwork upload = AveNetwork.WrapExistConnection(archiver.AcceptSocket());
                upload.ReceiveMessage();
                upload.SendMessage("Yes");
                byte[] blob = new byte[5];
                for (int done = 0; done < blob.Length; )
                    done += upload.ReceiveBinary(blob, done, blob.Length - done);
                upload.Shutdown();
            });
            byte[] content = Encoding.ASCII.GetBytes("hello");

            AveExternStoreWrapper.AveExternStoreWrapper store = new AveExternStoreWrapper.AveExternStoreWrapper();
            Assert.Equal(0, store.CheckRuleAndConnectServ(content.Length, (ulong)content.Length, Guid.NewGuid(), true, content));
            Assert.Equal(0, store.WriteToStream(content.Length, content));
            server.Wait();
            byte[] stub = null;
            int result = store.GetBlobStub(Guid.NewGuid(), (ulong)content.Length, 0, ref stub);
            store.Dispose();
            archiver.Stop();

            Assert.Equal(-1, result);
        }

        [Fact]
        public void WithNoArchiveServerTheBlobTakesTheContentDatabasePath()
        {
            SetArchivePort(ServiceFixture.FreePort());
            byte[] content = Encoding.ASCII.GetBytes("hello");

            AveExternStoreWrapper.AveExternStoreWrapper store = new AveExternStoreWrapper.AveExternStoreWrapper();
            Assert.Equal(1, store.CheckRuleAndConnectServ(content.Length, (ulong)content.Length, Guid.NewGuid(), true, content));
        }
    }
}
