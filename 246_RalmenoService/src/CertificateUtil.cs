/*
 * Selects certificates from the local machine's personal store whose subject contains this
 * computer's name and whose chain verifies. They are filtered for server use by private key, or
 * for client use by an enhanced key usage value. Separately, ExportCertificate writes one
 * certificate to a file and reports 1 or -1 instead of throwing.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using System.Resources;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace Ralmeno.Service
{
    public class CertificateUtil
    {
        public static ResourceManager rm = null;
        public static CultureInfo culture;

        /// <summary>
        /// OpenExistingOnly makes a missing store throw rather than be created.
        /// </summary>
        public static X509Certificate2Collection GetLocalCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);

            store.Open(OpenFlags.OpenExistingOnly);

            return store.Certificates;
        }

        public static X509Certificate2Collection ParseCertificateFromLocal(bool isServer)
        {
            // The match is a case-insensitive substring test, so host web1 also matches a subject
            // that names web10.
            string strServerName = Environment.MachineName.ToLower();

            X509Certificate2Collection certs = GetLocalCertificates();
            X509Certificate2Collection myCerts = new X509Certificate2Collection();

            foreach (X509Certificate2 cert in certs)
            {
                // Certificates whose chain fails Verify are skipped without any report.
                if (cert.Subject.IndexOf(strServerName, StringComparison.CurrentCultureIgnoreCase) != -1 && cert.Verify())
                {
                    if (isServer)
                    {
                        try
                        {
                            // Reading HasPrivateKey can throw when the key container is
                            // unreadable. Such certificates are skipped.
                            if (cert.HasPrivateKey)
                                myCerts.Add(cert);
                        }
                        catch
                        {
                            //No private key
                        }
                    }
                    else
                    {
                        if (cert.Extensions["2.5.29.37"] != null)
                        {
                            byte[] rowData = cert.Extensions["2.5.29.37"].RawData;
                            string rowDataStr = "";

                            // Each byte is appended as decimal text with no separator, so bytes 15
                            // and 57 give 1557. The search below runs over this text, and a match
                            // can span byte boundaries.
                            foreach (byte d in rowData)
                                rowDataStr += d.ToString();

                            //155731是OID.1.2.840.113556.1.5.9155731的规则值
                            if (rowDataStr.Contains("155731"))
                            {
                                myCerts.Add(cert);
                            }
                        }
                    }
                }
            }

            return myCerts;
        }

        /// <summary>
        /// Writes a password-protected PFX, including the private key, when storePath ends with
        /// .pfx (case-sensitive). Otherwise it writes a DER certificate only. A null cert or any
        /// exception returns -1, and success returns 1.
        /// </summary>
        public static int ExportCertificate(X509Certificate2 cert, string storePath, string password)
        {
            int ret = 0;

            try
            {
                if (cert == null)
                    ret = -1;
                else
                {
                    Byte[] rawData = null;

                    if (storePath.EndsWith(".pfx"))
                        rawData = cert.Export(X509ContentType.Pfx, password);
                    else
                        rawData = cert.Export(X509ContentType.Cert);

                    // FileMode.Create overwrites an existing file.
                    FileStream f = new FileStream(storePath,
                        FileMode.Create,
                        FileAccess.Write);

                    f.Write(rawData, 0, rawData.Length);
                    f.Close();

                    ret = 1;
                }
            }
            catch
            {
                ret = -1;
            }

            return ret;
        }
    }
}
