using System.Drawing;

namespace Ralmeno.ExtArchiver2010
{
    /// <summary>
    /// One line a background job reports to the main window: its text and the colour it is shown in.
    /// </summary>
    public class AppendInfo
    {
        public string AppendText { get; set; }
        public Color AppendColor { get; set; }
    }
}
