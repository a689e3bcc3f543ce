/*
 * Value type carrying a property name, value and type, all as strings.
 */
using System;
using Ralmeno.Common;

namespace RalmeNo.Migrator
{
    [AveVersionAttribute("$Revision: 107023 $")]
    public struct Property
    {
        public string Name;
        public string Value;
        public string Type;
    }
}
