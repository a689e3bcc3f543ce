/*
 * String constants shared across the namespace: server setting names, file and folder names for
 * the QuickPlace worker, and XML element or attribute names alongside HTML tag fragments. Every
 * member is a const, so C# copies each value into any assembly that references it. Changing a
 * value therefore needs those assemblies rebuilt, or they keep the old text.
 */
namespace NorlaVex
{
    /// <summary>
    /// Each value is itself the name of a server access setting, such as the TCP port, held as text
    /// rather than as a number.
    /// </summary>
    public sealed class QPServerConst
    {
        public const string SERVER_NAME = "PlaceServerName";
        public const string SERVER_PROTOCOL = "PlaceServerAccessProtocol";
        public const string SERVER_PORT = "PlaceServerAccessTCPPort";
    }

    public sealed class QPWorkerConst
    {
        public const string QUICKPLACE_CONTENT_TYPE_DEFAULT_MAPPING = "data\\Migrator\\LotusNotesMigratorMappings\\QuickPlaceContentType.default.xml";
        public const string QUICKPLACE_USER_DEFAULT_MAPPING = "data\\Migrator\\LotusNotesMigratorMappings\\QuickPlaceUser.default.xml";
        public const string QUICKPALCE_MAPPING_FILE_DIRECTRY = "data\\Migrator\\LotusNotesMigratorMappings";

        /// <summary>
        /// These are bare file names with no directory part, so a folder must be joined to them
        /// before use.
        /// </summary>
        public const string QUICKPLACE_CONFIG_NAME = "QuickPlaceConfigurations.xml";
        public const string TREE_FILE_NAME = "QuickPlaceTree.txt";
        public const string BACKUP_MESSAGE_FILE_NAME = "BackupMessage.xml";
        public const string BACKUP_SIZE_NAME = "BackupSize.txt";
        public const string LAST_JOBTIME_FILE_NAME = "LastJobTime.txt";
        public const string QUICKPLACE_REPORT_NAME = "QuickPlaceReport.txt";
        /// <summary>
        /// LAST_FILE begins with the same "QuickPlace" text as XMlFILE_PREFIX, followed by "X.xml".
        /// </summary>
        public const string DIRECTORY_PREFIX = "QuickPlaceFolder";
        public const string XMlFILE_PREFIX = "QuickPlace";
        public const string LAST_FILE = "QuickPlaceX.xml";

        /// <summary>
        /// "Items" and "Item" are capitalised, unlike QPXMLFileConst.ITEM "item". Case-sensitive
        /// XML treats these as different names.
        /// </summary>
        public const string ITEMS = "Items";
        public const string ITEM = "Item";        
        public const string PLACE_NAME = "placeName";
        public const string ROOM_NAME = "roomName";
        public const string DATABASE_PATH = "databasePath";
        public const string PARENT_DATABASE_PATH = "parentDatabasePath";
        /// <summary>
        /// Checked states are the strings "0", "1" and "2", not integers. Compare them as text, for
        /// example against the value read from a "checkedState" attribute.
        /// </summary>
        public const string CHECKED_WITHOUT_EXPANDING = "1";
        public const string CHECKED_WITH_EXPANDING = "2";
        public const string UNCHECKED = "0";
        public const string CHECKED_STATE = "checkedState";
        public const string KEEPWORKING = "keepworking.txt";
    }

    /// <summary>
    /// Lowercase names of XML elements and attributes are mixed here with HTML fragments. Some
    /// values repeat: PAR_LIST_TYPE_NUM and NUMBER are both "number", and PAR_LIST_TRPE_BUL and
    /// BULLET are both "bullet".
    /// </summary>
    public sealed class QPXMLFileConst
    {
        public const string PAR = "par";
        public const string PAR_ID = "id";
        public const string PAR_DEF = "pardef";
        public const string PAR_LIST_TYPE_NUM = "number";
        public const string PAR_LIST_TRPE_BUL = "bullet";
        /// <summary>
        /// This is a bracketed text marker, not an XML or HTML tag.
        /// </summary>
        public const string PRA_IMAGE = "[IMAGE]";
        public const string PAR_URL_LINK = "urllink";
        public const string PAR_URL_HREF = "href";
        public const string PAR_RUN = "run";
        public const string PAGE_BODY = "PageBody";
        public const string COLOR = "color";
        public const string ITEM = "item";
        public const string NAME = "name";
        public const string DEF = "def";
        public const string LIST = "list";
        public const string NUMBER = "number";
        public const string BULLET = "bullet";
        public const string ALIGN = "align";
        public const string WIDTH = "width";
        public const string BORDER_WIDTH = "borderwidth";
        public const string EQUAL = "=";
        public const string LEFT = "left";
        public const string RIGHT = "right";
        public const string LEFT_MARGIN = "leftmargin";
        public const string RIGHT_MARGIN = "rightmargin";
        public const string RICH_TEXT = "richtext";
        public const string TABLE = "table";
        public const string TABLE_COLUMN = "tablecolumn";
        public const string TABLE_ROW = "tablerow";
        public const string TABLE_CELL = "tablecell";
        /// <summary>
        /// Opening fragments without "FULL" end in a space and have no "&gt;", so attributes must
        /// follow and RIGHT_BRACE closes them. For example, "&lt;table " + "border" + EQUAL + "1" +
        /// RIGHT_BRACE gives "&lt;table border=1&gt;". The "_FULL_" variants are already complete
        /// tags.
        /// </summary>
        public const string LEFT_TABLE_HTML = "<table ";
        public const string RIGHT_TABLE_HTML = "</table>";
        public const string LEFT_TABLE_TR_HTML = "<tr ";
        public const string LEFT_TABLE_TR_FULL_HTML = "<tr>";
        public const string RIGHT_TABLE_TR_HTML = "</tr>";
        public const string LEFT_TABLE_TD_FULL_HTML = "<td>";
        public const string LEFT_TABLE_TD_HTML = "<td ";
        public const string RIGHT_TABLE_TD_HTML = "</td>";
        public const string TABLE_CELLPADDING = "cellpadding";
        public const string TABLE_CELLSPACING = "cellspacing";
        public const string TABLE_BORDER = "border";
        public const string HORIZRULE = "horizrule";
        public const string LEFT_HR_HTML = "<hr ";
        /// <summary>
        /// The value starts with a space, so LEFT_HR_HTML + attributes + this value yields a
        /// self-closing "&lt;hr ... /&gt;".
        /// </summary>
        public const string RIGHT_HR_HTML = " />";
        public const string LEFT_DIV_FULL = "<div>";
        public const string LEFT_DIV = "<div ";
        public const string RIGHT_DIV = "</div>";
        public const string LEFT_BRACE = "<";
        public const string RIGHT_BRACE = ">";
        public const string LEFT_LIST = "<li>";
        public const string RIGHT_LIST = "</li>";
        public const string LEFT_NUMNER_LIST = "<ol>";
        public const string RIGHT_NUMBER_LIST = "</ol>";
        public const string LEFT_DOT_LIST = "<ul>";
        public const string RIGHT_DOT_LIST = "</ul>";        
        /// <summary>
        /// EMPTY is a single space, not the empty string. SEMI_COLON also carries a trailing space.
        /// </summary>
        public const string EMPTY = " ";
        public const string BODY = "Body";
        public const string SEMI_COLON = "; ";
        public const string COLON = ":";
        /// <summary>
        /// This is the only char constant here; every other member is a string.
        /// </summary>
        public const char SPACE_CHAR = ' ';
        /// <summary>
        /// The value ends at "=" with no quote, so the href value is appended directly and a "&gt;"
        /// is still needed before the link text.
        /// </summary>
        public const string LEFT_ALINK = "<a href=";
        public const string RIGHT_ALINK = "</a>";
        public const string BOLD = "bold";
        public const string ITALIC = "italic";
        public const string UNDERLINE = "underline";
        public const string STRIKE_THROUGH = "strikethrough";
        public const string SUB_SCRIPT = "subscript";
        public const string SUPER_SCRIPT = "superscript";
        public const string IMAGE = "<img src= />";
        public const string IMAGE_INDENTIFIER = "Image.";
        public const string TRUE_TYPE = "truetype";
        public const string SIZE = "size";
        public const string STYLE = "style";
        /// <summary>
        /// Each opening tag has a matching closing constant, in the same order as the style names
        /// BOLD through SUPER_SCRIPT above.
        /// </summary>
        public const string LEFT_B = "<b>";
        public const string RIGHT_B = "</b>";
        public const string LEFT_I = "<i>";
        public const string RIGHT_I = "</i>";
        public const string LEFT_U = "<u>";        
        public const string RIGHT_U = "</u>";
        public const string LEFT_S = "<s>";
        public const string RIGHT_S = "</s>";
        public const string LEFT_SUB = "<sub>";
        public const string RIGHT_SUB = "</sub>";
        public const string LEFT_SUPER = "<sup>";
        public const string RIGHT_SUPER = "</sup>";
        /// <summary>
        /// The value stops after "font-family:", so a font name and a closing "&gt;" must be
        /// appended.
        /// </summary>
        public const string LEFT_FONT = "<font style=font-family:";
        public const string RIGHT_FONT = "</font>";
        /// <summary>
        /// SHARP_CHAR + DEFAULT_COLOR concatenates to "#000000".
        /// </summary>
        public const string SHARP_CHAR = "#";
        public const string DEFAULT_COLOR = "000000";
        public const string FILE = "file";
        public const string TEMP = "TMP";
        /// <summary>
        /// File extensions are lowercase and have no leading dot. Both spellings, "htm"/"html" and
        /// "jpeg"/"jpg", are present.
        /// </summary>
        public const string HTM = "htm";
        public const string HTML = "html";
        public const string JPEG = "jpeg";
        public const string JPG = "jpg";
        public const string GIF = "gif";
        public const string PNG = "png";
        public const string FILE_DATA = "filedata";
        public const string URL_POINTER = "h_URLpointer";
        public const string URL_NAME = "h_Name";
        public const string URL_NEW_WINDOW = "h_URLNewWindow";
        /// <summary>
        /// "Yes" and "No" are capitalised, so a case-sensitive comparison with "yes" does not
        /// match.
        /// </summary>
        public const string YES = "Yes";
        public const string NO = "No";
        public const string TARGET_TYPE = "target=_blank";
        public const string ATTACHMENT_REFFERENCE = "attachmentref";
    }
}
