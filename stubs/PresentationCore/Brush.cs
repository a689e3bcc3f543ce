// Stand-in for System.Windows.Media.Brush, SolidColorBrush and Brushes (WPF): a solid colour. Brushes
// hands out one instance per colour, as WPF's frozen brushes are.
using System.Drawing;

namespace System.Windows.Media
{
    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        internal readonly Color color;

        internal SolidColorBrush(Color color)
        {
            this.color = color;
        }
    }

    public static class Brushes
    {
        private static readonly SolidColorBrush sWhite = new SolidColorBrush(Color.White);
        private static readonly SolidColorBrush sLightBlue = new SolidColorBrush(Color.LightBlue);

        public static SolidColorBrush White
        {
            get { return sWhite; }
        }

        public static SolidColorBrush LightBlue
        {
            get { return sLightBlue; }
        }
    }
}
