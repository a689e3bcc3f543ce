namespace RalmeNo.FileShare
{
    /// <summary>
    /// Marks a group of file-share settings that FileShareAjaxSetting fills from its own element.
    /// </summary>
    public interface IFileShareSetting
    {
    }
}
