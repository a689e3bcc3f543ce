/*
 * Builds a settings object from an XML string by reflection. Each child element of the root names
 * a public field, ignoring case, and carries its value in a "value" attribute. The constructor
 * rejects null or empty input, then walks the root's children and hands each to
 * InitializeOneField. That method sets simple fields directly, fills a Hashtable from nested
 * elements, or builds a nested settings object and fills it by calling itself. A failure on one
 * element is ignored, so that field keeps its previous value and the remaining elements are still
 * read.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Web;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Ajax Setting class
    /// </summary>
    public class FileShareAjaxSetting
    {
        /// <summary>
        /// the Logon Setting
        /// </summary>
        public LogonSettings LogonSetting;
        /// <summary>
        /// the Permission Setting
        /// </summary>
        public PermissionSettings PermissionSetting;
        /// <summary>
        /// Load Immediately Setting
        /// </summary>
        public LoadImmediatelySettings LoadImmediatelySetting;
        /// <summary>
        /// Load Permission Setting
        /// </summary>
        public LoadPermissionSettings LoadPermissionSetting;
        /// <summary>
        /// Load MetaDataSetting
        /// </summary>
        public bool IsLoadMetaData;
        /// <summary>
        /// Load Limit Setting
        /// </summary>
        public LoadLimitSettings LoadLimitSetting;
        /// <summary>
        /// keep Consistent Setting
        /// </summary>
        public bool IsKeepConsistent;
        /// <summary>
        /// Player Setting
        /// </summary>
        public Player PlayerSetting;
        /// <summary>
        /// Allow Large File Setting
        /// </summary>
        public bool IsAllowLargeFile;
        /// <summary>
        /// Over Write Conflict
        /// </summary>
        public bool IsOverWriteConflict;
        /// <summary>
        /// Change Path
        /// </summary>
        public bool IsChangePath;
        /// <summary>
        /// Enable RealTime Player
        /// </summary>
        public bool IsEnableRTPlayer;

        /// <summary>
        /// Type whose public fields are matched against the root's children. It is set in the
        /// constructor before Initialize runs.
        /// </summary>
        private Type mType;
        /// <summary>
        /// Initializes a new instance of the FileShare Ajax SettingClass.
        /// </summary>
        /// <param name="xml"></param>
        public FileShareAjaxSetting(string xml)
        {
            // An empty string is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentNullException("xml");
            }
            mType = this.GetType();
            this.Initialize(xml);
        }
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="xml"></param>
        private void Initialize(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser fetches no external DTDs or entities while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            foreach (XmlElement property in doc.DocumentElement.ChildNodes)
            {
                // Errors are swallowed per element, so an int field given "abc" keeps its default
                // and the next element is still processed.
                try
                {
                    InitializeOneField(property, mType, this);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Initialize One Field
        /// </summary>
        /// <param name="element"></param>
        /// <param name="targetType"></param>
        /// <param name="targetObject"></param>
        private void InitializeOneField(XmlElement element, Type targetType, object targetObject)
        {
            // Names match public instance fields case-insensitively, so an element named
            // isallowlargefile sets IsAllowLargeFile. Elements matching no field are skipped.
            string name = element.Name;
            string value = string.Empty;
            // A missing attribute yields an empty string. The value is then URL-decoded, so
            // "a%20b" becomes "a b".
            value = element.GetAttribute("value");
            value = HttpUtility.UrlDecode(value);
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase | BindingFlags.GetField;
            FieldInfo field = targetType.GetField(name, flags);
            if (field != null)
            {
                // Value types such as bool and int go through Convert.ChangeType, so "true" or
                // "480" converts. An empty or malformed value throws, and the field stays
                // unchanged.
                if (field.FieldType.IsValueType)
                {
                    object newValue = Convert.ChangeType(value, field.FieldType);
                    field.SetValue(targetObject, newValue);
                }
                else if (field.FieldType.Equals(typeof(string)))
                {
                    field.SetValue(targetObject, value);
                }
                else if (field.FieldType.Equals(typeof(Hashtable)))
                {
                    // Keys compare ignoring case. Each child's id and value attributes become one
                    // entry, taken without URL decoding, and a repeated id is dropped because Add
                    // throws.
                    Hashtable newValue = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    foreach (XmlElement property in element.ChildNodes)
                    {
                        try
                        {
                            newValue.Add(property.GetAttribute("id"), property.GetAttribute("value"));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    field.SetValue(targetObject, newValue);
                }
                else
                {
                    // Other field types need a public parameterless constructor and must implement
                    // IFileShareSetting; otherwise the field is left as it was. Example: a
                    // LoadLimitSetting element holding a LoadLimitNumber child with value 50
                    // yields a new LoadLimitSettings with LoadLimitNumber 50 and IsLoadLimit at
                    // its default false.
                    Type type = field.FieldType;
                    ConstructorInfo ctor = type.GetConstructor(new Type[] { });
                    if (ctor != null)
                    {
                        object newValue = ctor.Invoke(new object[] { });
                        if (newValue != null && newValue is IFileShareSetting)
                        {
                            foreach (XmlElement property in element.ChildNodes)
                            {
                                try
                                {
                                    // Recursion uses the nested type, so its own simple fields,
                                    // Hashtables and settings objects are read the same way.
                                    InitializeOneField(property, type, newValue);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // The new object replaces the field even when none of its children
                            // matched, leaving it with its class defaults.
                            field.SetValue(targetObject, newValue);
                        }
                    }
                }
            }
        }
    }

}
