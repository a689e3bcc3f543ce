/*
 * Lists Documentum object type names, and declares a browser class that holds one logger shared by
 * all instances plus each instance's messaging client, browse message, session id and temporary
 * file path.
 */
using System.Xml.XPath;
using Ralmeno.Common;
using DFCLib;
using System.Runtime.CompilerServices;

namespace BrameVia
{
    /// <summary>
    /// This enumerates Documentum's known document types.
    /// </summary> 
    public enum DMDocumentType
    {
        /// <summary>
        /// Member names keep the exact lower-case, underscored type names, so ToString() on a value
        /// gives that name, such as dm_folder.
        /// </summary>
        dm_repository,
        dm_cabinet,
        dm_folder,
        dm_snapshot,
        dm_virtualDocument,
        dm_document,
        dm_docset,
        dm_docset_run,
        dm_esign_template,
        dm_email_message,
        dm_format_preferences,
        insurance_claim,
        dmc_jar,
        dm_java,
        dm_menu_system,
        dm_message_container,
        dm_plugin,
        dmc_preset_package,
        dm_staged,
        dmc_tcf_activity,
        dmc_tcf_activity_template,
        dm_xml_config,
        dm_xml_custom_code,
        dm_xml_style_sheet,
        dm_xml_zone
    }

    internal class DocumentumBrowser
    {
        #region Fields
        /// <summary>
        /// Static, so every browser instance logs through the same EvtaBex object.
        /// </summary>
        public static EvtaBex mLog;
        private AveMQClient mClient;
        private string mBrowseMessage;
        private string mSessionId; //the id of the session
        private string mTempFile;
        #endregion
    }
}
