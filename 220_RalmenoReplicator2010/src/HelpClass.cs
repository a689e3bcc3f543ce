/*
 * Static helper class holding a private string of regular-expression metacharacters.
 */
using System;

namespace Ralmeno.Replicator2010
{
    [Serializable]
    public static class HelpClass
    {
        private const string SpecialChars = ".$^{[(|)+\\";
    }
}
