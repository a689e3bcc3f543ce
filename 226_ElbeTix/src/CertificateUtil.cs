using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace ElbeTix
{
    /// <summary>
    /// Picks a certificate of the local machine's personal store and writes it to a file.
    /// </summary>
    public class CertificateUtil
    {
        /// <summary>
        /// Shows the machine's certificates (those with a private key when withPrivateKey) in a
        /// picker owned by hwnd; returns null when there are none or the user cancels.
        /// </summary>
        public static X509Certificate2 GetLocalMachineCertificate(bool withPrivateKey, IntPtr hwnd)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            X509Certificate2Collection certs = new X509Certificate2Collection();
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (!withPrivateKey || cert.HasPrivateKey)
                {
                    certs.Add(cert);
                }
            }
            store.Close();
            if (certs.Count == 0)
            {
                return null;
            }
            X509Certificate2Collection chosen = X509Certificate2UI.SelectFromCollection(certs, null, null, X509SelectionFlag.SingleSelection, hwnd);
            return chosen.Count == 0 ? null : chosen[0];
        }

        /// <summary>
        /// Writes cert to storePath: a .pfx with its key under password, anything else as a .cer.
        /// </summary>
        public static int ExportCertificate(X509Certificate2 cert, string storePath, string password)
        {
            if (cert == null)
            {
                return -1;
            }
            byte[] rawData = storePath.EndsWith(".pfx") ? cert.Export(X509ContentType.Pfx, password) : cert.Export(X509ContentType.Cert);
            File.WriteAllBytes(storePath, rawData);
            return 1;
        }
    }
}
