// Stand-in for System.Windows.Controls.Control, ContentControl and Label (WPF): elements with a
// background and a content.
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : UIElement
    {
        private Brush mBackground;

        public Brush Background
        {
            get { return mBackground; }
            set
            {
                mBackground = value;
                InvalidateVisual();
            }
        }
    }

    public class ContentControl : Control
    {
        private object mContent;

        public object Content
        {
            get { return mContent; }
            set
            {
                UIElement old = mContent as UIElement;
                if (old != null)
                    old.parent = null;
                mContent = value;
                UIElement element = value as UIElement;
                if (element != null)
                    element.parent = this;
                InvalidateVisual();
            }
        }
    }

    public class Label : ContentControl
    {
    }
}
