/*
 * Wraps a private dictionary that maps one data type name string to another.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class DataMapper
    {
        private Dictionary<string, string> mDataTypes;
    }
}
