// Stand-in for Silverlight's System.Windows.Browser.HtmlPage and ScriptableMemberAttribute: the bridge
// by which the hosting web page's script reaches a page's marked members. There is no browser here: a
// registered object is kept under its script name, and the marks are plain attributes.
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static readonly Dictionary<string, object> sScriptableObjects = new Dictionary<string, object>();

        /// <summary>The objects the page's script can reach, by the name it uses.</summary>
        public static IDictionary<string, object> ScriptableObjects
        {
            get { return sScriptableObjects; }
        }

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            sScriptableObjects[scriptKey] = instance;
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute
    {
    }
}
