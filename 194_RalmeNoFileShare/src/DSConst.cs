namespace RalmeNo.FileShare
{
    /// <summary>
    /// Names the product in the connector's log categories.
    /// </summary>
    public static class DSConst
    {
        public const string PRODUCT_PN = "RalmeNo";
    }

    /// <summary>
    /// The log categories of the connector's parts.
    /// </summary>
    public static class LogFileHelper
    {
        public const string LOG_CATEGORY_VDL = "VDL";
    }
}
