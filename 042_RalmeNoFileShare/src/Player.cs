namespace RalmeNo.FileShare
{
    /// <summary>
    /// Media player options. Without values in the XML the player is 480 high and 400 wide.
    /// </summary>
    public class Player : IFileShareSetting
    {
        /// <summary>
        /// Player AutoPlay
        /// </summary>
        public bool EnbleAutoPlay;
        /// <summary>
        /// Player ResolutionType
        /// </summary>
        public string ResolutionType = "default";
        /// <summary>
        /// Player Height
        /// </summary>
        public int Height = 480;
        /// <summary>
        /// Player Width
        /// </summary>
        public int Width = 400;
    }
}
