/*
 * Item names read from QuickPlace room documents. ROOM_NAME and ROOM_TITLE both map to h_Name, so
 * they return the same value. The editor role keeps its square brackets, the form in which Notes
 * role names appear.
 */
namespace RenlaTra
{
    public sealed class QPRoomConst
    {
        public const string ROOM_NAME = "h_Name";
        public const string ROOM_TITLE = "h_Name";
        public const string ROOM_CREATOR = "h_OriginatorDisplayName";
        public const string ROOM_LASTMODIFIER = "h_LastEditorDisplayName";
        public const string ROOM_CREATEDTIME = "$Created";
        public const string ROOM_LASTMODIFIED = "PlaceLastModified";
        public const string ROOM_DBNAME = "h_LocDbName";
        public const string ROOM_PARENTPLACE = "h_LocDirPath";
        public const string ROOM_READERS = "h_Readers";
        public const string ROOM_ROLE_EDITOR = "[h_Editors]";
    }
}
