/*
 * Identifies an attachment by an id Guid, a version number, a byte-sized level and a scope Guid.
 */
using System;
using System.Runtime.CompilerServices;

namespace RalmeNo.PFMigrator2010
{
    public class AttachmentInfo
    {
        public Guid mId;
        public int mVersion;
        public byte mLevel;
        public Guid mScopeId;
    }
}
