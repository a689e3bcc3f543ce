/*
 * Names of Notes databases, views, items and log levels that other code looks up by name. Every
 * member is a compile-time constant except QUICK_PLACE, which is a static field.
 */
using System;

namespace RenlaTra
{
    public sealed class DBConstantsString
    {
        public const String PLACE_CATALOGDB = "PlaceCatalog.nsf";
        public const String PLACE_MAINDB = "Main.nsf";
        public const String PLACE_CONTACTSDB = "Contacts1.nsf";
        public const String PLACE_SEARCHDB = "Search.nsf";
        public const String PLACE_SERVERS = "Place Servers";
        public const string ALL_PLACES = "All Places";
        public const string PLACES = "Places";
        public const string PLACES_BY_MEMBER = "Places By Member";
        public const string PLACE_SERVER_NAME = "PlaceServerName";
        public const string PLACE_NAME = "PlaceName";
        /// <summary>
        /// The escaped backslash makes the stored value a single backslash between the two path
        /// parts.
        /// </summary>
        public const string SUB_ROOMS = "System\\Subrooms";
        public const string WARN = "Warn";
        public const string INFO = "Info";
        public const string ERROR = "Error";
        /// <summary>
        /// Being static rather than const, this value is read at run time and can be reassigned, so
        /// callers see any change.
        /// </summary>
        public static string QUICK_PLACE = "QuickPlaces";
    }
}
