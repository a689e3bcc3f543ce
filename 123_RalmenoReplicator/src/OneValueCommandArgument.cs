/*
 * A CommandArgumentBase whose result is a single string, read through Value.
 */
using Ralmeno;

namespace Ralmeno.Replicator
{
    class OneValueCommandArgument : CommandArgumentBase
    {
        public string Value
        {
            get;
        }

        string mValue;
    }
}
