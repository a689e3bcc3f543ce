/*
 * Keeps one lazily created DestLanguageInfo per thread, holding two maps from Guid to lists of
 * UInt32 values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorreZo.SP2010.CMDMRP.WrapperControl.InfoObj
{
    public class DestLanguageInfo
    {
        #region Properties
        public Dictionary<Guid, List<UInt32>> DestLanguages;
        private Dictionary<Guid, List<UInt32>> SentLanguagesFromSource;
        [ThreadStatic]
        private static DestLanguageInfo m_Instance;
        public static DestLanguageInfo Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each thread builds its own instance on first access. The getter also replaces
                // null dictionaries on every access, so if a caller sets the public DestLanguages
                // to null, the next Instance read gives it an empty dictionary.
                if (m_Instance == null) m_Instance = new DestLanguageInfo();
                if (m_Instance.DestLanguages == null) m_Instance.DestLanguages = new Dictionary<Guid, List<uint>>();
                if (m_Instance.SentLanguagesFromSource == null) m_Instance.SentLanguagesFromSource = new Dictionary<Guid, List<uint>>();
                return m_Instance;
            }
        } 
        #endregion
    }
}
