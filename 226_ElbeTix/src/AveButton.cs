using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// A flat button that shows only its image on the skinned forms.
    /// </summary>
    public class AveButton : System.Windows.Forms.Button
    {
        public AveButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }

        public Color BaseColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color GlowColor { get; set; }
        public Color HighlightColor { get; set; }
        public int CornerRadius { get; set; }
        public Size ImageSize { get; set; }
        public string ButtonText { get { return Text; } set { Text = value; } }
    }
}
