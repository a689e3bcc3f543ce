/*
 * Static fields shared by every user in the process: a logger, two untyped lists and a string
 * list.
 */
using Ralmeno.Common;
using System.Collections;
using System.Collections.Generic;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class ArchiveExpressListFolder
    {
        public static EvtaBex mLog;
        public static ArrayList mList;
        public static ArrayList mFolder;
        public static List<string> listCorRsc;
    }
}
