/*
 * Holds state only in static fields, so every value is shared by all callers and threads in the
 * process; a lock object and an array of auto-reset events are declared among them.
 */
using System;
using System.Collections;
using Ralmeno.Common;
using System.Resources;
using System.Security.Cryptography;
using Microsoft.SharePoint;
using System.Threading;
using Microsoft.SharePoint.Administration;

#pragma warning disable 168,108,114,162
namespace Ralmeno.AgentMigratorDirect2007
{
    public class AveLanguageProcessor
    {
        
        /* Start : Variables */
        static EvtaBex mLog;

	    public static Hashtable ListMapping;
		public static Hashtable FieldMapping;
		static uint mSrcId;
		static uint mDesId;
		// Hashtable.Key(string ResxFile)  Value(Hashtable.Value(string Langauge)  
		//      Value( Hashtable:src_resx{Key(src_resx Resource Name) Value(src_resx Resource Values)} 
		//             Hashtable:tar_resx))
		static Hashtable ResourceFileMapping;
	    static string ResXRootPath;
		static AutoResetEvent[] autoEvents;
		static Object lockObj=new Object();
		/// <summary>
		/// Both temporary tables are created at type initialization, unlike ResourceFileMapping and
		/// the two public mappings, which start null.
		/// </summary>
		static Hashtable tempSrcResX=new Hashtable();
		static Hashtable tempDesResX=new Hashtable();
        /* End : Variables */	
    }
}
