/*
 * Base data for a tree node: type, names, farm, path, selection state for backup, discovery and
 * restore, backup method, agent and server.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Sms
{
    public class Node
    {
        public TypeIds TypeId;

        public string Name;

        public string Title;

        public string ClassName;

        public Guid FarmId;

        public string FullPath;

        public string Location;

        public bool CanSelectBackup;

        public bool CanSelectRestore;

        public SelectionMode BackupSelected;

        public SelectionMode DiscoveryNewSelected;

        public SelectionMode RestoreSelected;

        public BackupMethodType BackupMethod;

        public string Agent;

        public string Server;

        public bool CanExpand;

        /// <summary>
        /// Null for a root; FarmDiscovery.NewNode sets it, and the XML writer does not emit it.
        /// </summary>
        public BackupNode Parent;
    }
}
