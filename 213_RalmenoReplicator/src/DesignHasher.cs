/*
 * Holds a public design directory path ending in a backslash, plus an EvtaBex instance.
 */
using System;
using Microsoft.SharePoint;
using System.Security.Cryptography;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    public class DesignHasher
    {
        public String mPath = @"C:\Mydata\Design\";
        EvtaBex mLog = EvtaBex.GetLogger(typeof(DesignHasher));
    }
}
