/*
 * Tree node for backup content: a name, object type, check state and depth level; Children starts
 * null until assigned.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Arch.common;
using Ralmeno.Wrapper.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    public class AveContentNodeItem
    {
        public string Name;
        public AveObjectType Type;
        public AveObjectCheckState CheckState;
        public int Level;
        public List<AveContentNodeItem> Children;
    }
}
