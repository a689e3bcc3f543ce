/*
 * Declares Invoker, exposing its static assembly list through RelatedAssemblies, and LogClass,
 * holding a single static log path field.
 */
using Microsoft.SharePoint;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace NorveRa
{
	public class Invoker
	{
		private static Hashtable m_TypeMap;

		private static List<Assembly> m_TypeSearchAssemblies;

		public static List<Assembly> RelatedAssemblies
		{
			get { return m_TypeSearchAssemblies; }
		}
	}

	public class LogClass
	{
		private static string mLogPath;
	}
}
