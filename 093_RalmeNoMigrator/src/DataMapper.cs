/*
 * Keeps a private string-to-string dictionary of data types, null until assigned.
 */
using System.Collections.Generic;
namespace RalmeNo.Migrator
{
    public class DataMapper
    {
        private Dictionary<string, string> mDataTypes;
    }
}
