/*
 * Describes one backed-up item by directory and leaf name, with two integer-to-integer
 * dictionaries, mVersionSizePair and mInternalUIVerion. The public DirName and LeafName are
 * auto-properties with their own storage, separate from mDirName and mLeafName.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace Ralmeno.Extender2010.Backup
{
    /// <summary>
    /// Used to handle item and Leaf of file
    /// </summary>
    class AveExtenderBackupItem
    {
        string mDirName;
        string mLeafName;
        StringBuilder vStrBuild;
        bool readOnly = false;
        int index = 0;
        Dictionary<int, int> mVersionSizePair = new Dictionary<int, int>();
        Dictionary<int, int> mInternalUIVerion =new Dictionary<int, int>();
        public string DirName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string LeafName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
