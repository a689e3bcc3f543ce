// Stand-in for System.Windows.Controls.ScrollViewer, ScrollBarVisibility, ScrollChangedEventArgs and
// ScrollChangedEventHandler (WPF): the offsets of a scrolled content. Moving an offset raises
// ScrollChanged; setting it to the value it has raises nothing.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WindowsFormsIntegration")]

namespace System.Windows.Controls
{
    public enum ScrollBarVisibility
    {
        Disabled,
        Auto,
        Hidden,
        Visible
    }

    public class ScrollChangedEventArgs : RoutedEventArgs
    {
        private readonly double mVertical;
        private readonly double mHorizontal;

        internal ScrollChangedEventArgs(double vertical, double horizontal)
        {
            mVertical = vertical;
            mHorizontal = horizontal;
        }

        public double VerticalOffset
        {
            get { return mVertical; }
        }

        public double HorizontalOffset
        {
            get { return mHorizontal; }
        }
    }

    public delegate void ScrollChangedEventHandler(object sender, ScrollChangedEventArgs e);

    public class ScrollViewer : ContentControl
    {
        private ScrollBarVisibility mHorizontal = ScrollBarVisibility.Disabled;
        private ScrollBarVisibility mVertical = ScrollBarVisibility.Visible;
        private double mVerticalOffset;
        private double mHorizontalOffset;

        public event ScrollChangedEventHandler ScrollChanged;

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return mHorizontal; }
            set { mHorizontal = value; InvalidateVisual(); }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return mVertical; }
            set { mVertical = value; InvalidateVisual(); }
        }

        public double VerticalOffset
        {
            get { return mVerticalOffset; }
        }

        public double HorizontalOffset
        {
            get { return mHorizontalOffset; }
        }

        public void ScrollToVerticalOffset(double offset)
        {
            Scroll(Math.Max(0, offset), mHorizontalOffset);
        }

        public void ScrollToHorizontalOffset(double offset)
        {
            Scroll(mVerticalOffset, Math.Max(0, offset));
        }

        private void Scroll(double vertical, double horizontal)
        {
            if (vertical == mVerticalOffset && horizontal == mHorizontalOffset)
                return;
            mVerticalOffset = vertical;
            mHorizontalOffset = horizontal;
            InvalidateVisual();
            if (ScrollChanged != null)
                ScrollChanged(this, new ScrollChangedEventArgs(vertical, horizontal));
        }
    }
}
