using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.CodeDom.Compiler;

namespace RalmeNo.FileShare
{
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCodeAttribute()]
    public class FSDLResourceManager
    {
        private static System.Resources.ResourceManager mResourceMan;
        private static System.Globalization.CultureInfo mResourceCulture;
        private static uint mLanguage = LANGUAGE_EN;

        internal FSDLResourceManager()
        {
        }

        public static uint Language
        {
            set
            {
                if (mResourceMan == null || mLanguage != value)
                {
                    if (LANGUAGE_JP == value)
                    {
                        mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResourcesJP", typeof(FSDLResourceManager).Assembly);
                    }
                    else
                    {
                        mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResources", typeof(FSDLResourceManager).Assembly);
                    }
                }
                else if (mResourceMan.BaseName.Equals("RalmeNo.FileShare.FSDLResources",StringComparison.OrdinalIgnoreCase) && mLanguage == LANGUAGE_JP)
                {
                    mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResourcesJP", typeof(FSDLResourceManager).Assembly);
                }
                else if (mResourceMan.BaseName.Equals("RalmeNo.FileShare.FSDLResourcesJP", StringComparison.OrdinalIgnoreCase) && mLanguage == LANGUAGE_EN)
                {
                    mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResources", typeof(FSDLResourceManager).Assembly);
                }
                mLanguage = value;
            }
        }
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
          if (object.ReferenceEquals(mResourceMan, null))
          {
              System.Resources.ResourceManager temp = null;
              if (mLanguage == LANGUAGE_JP)
              {
                  temp = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResourcesJP", typeof(FSDLResourceManager).Assembly);
              }
              else
              {
                  temp = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResources", typeof(FSDLResourceManager).Assembly);
              }
              mResourceMan = temp;
              
          }
          else if (mResourceMan.BaseName.Equals("RalmeNo.FileShare.FSDLResources", StringComparison.OrdinalIgnoreCase) && mLanguage == LANGUAGE_JP)
          {
              mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResourcesJP", typeof(FSDLResourceManager).Assembly);
          }
          else if (mResourceMan.BaseName.Equals("RalmeNo.FileShare.FSDLResourcesJP", StringComparison.OrdinalIgnoreCase) && mLanguage == LANGUAGE_EN)
          {
              mResourceMan = new System.Resources.ResourceManager("RalmeNo.FileShare.FSDLResources", typeof(FSDLResourceManager).Assembly);
          }
                return mResourceMan;
            
      }
    }
        
         [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
          get
          {
            return mResourceCulture;
          }
          set
          {
            mResourceCulture = value;
          }
        }

        const uint LANGUAGE_JP = 1041;
        const uint LANGUAGE_EN = 1033;

        public static string GetString(string value)
        {
            return ResourceManager.GetString(value);
        }
    }
}
