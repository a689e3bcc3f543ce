/*
 * Pairs a ConnectionString with a ProviderParameter behind two get-only properties; all three
 * classes are internal, so the pair stays within the assembly.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    internal class ProviderInfo
    {
        /// <summary>
        /// Private fields behind get-only properties, so outside code cannot replace either
        /// reference, though the public fields of the objects themselves stay editable.
        /// </summary>
        private ConnectionString connString;

        private ProviderParameter providerParas;

        public ConnectionString ConnString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ConnectionString);
            }
        }

        public ProviderParameter ProviderParas
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ProviderParameter);
            }
        }
    }
}
