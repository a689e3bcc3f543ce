// Stand-in for System.Windows.Forms.Integration.ElementHost (WPF interop): hosts a WPF element in a
// Windows Forms window. It draws a ScrollViewer whose content is a panel of labels stacked from the top,
// each label one row in its background colour; a click on a row goes to that label's
// MouseLeftButtonDown, the scroll bar and the mouse wheel move the viewer's offsets.
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows.Forms.Integration
{
    public class ElementHost : ContainerControl
    {
        private UIElement mChild;
        private readonly VScrollBar mVBar = new VScrollBar();
        private readonly HScrollBar mHBar = new HScrollBar();

        public ElementHost()
        {
            DoubleBuffered = true;
            mVBar.Dock = DockStyle.Right;
            mHBar.Dock = DockStyle.Bottom;
            mVBar.Scroll += delegate { Viewer.ScrollToVerticalOffset(mVBar.Value); };
            mHBar.Scroll += delegate { Viewer.ScrollToHorizontalOffset(mHBar.Value); };
            Controls.Add(mVBar);
            Controls.Add(mHBar);
        }

        public UIElement Child
        {
            get { return mChild; }
            set
            {
                if (mChild != null)
                    mChild.LayoutUpdated -= Child_LayoutUpdated;
                mChild = value;
                if (mChild != null)
                    mChild.LayoutUpdated += Child_LayoutUpdated;
                Child_LayoutUpdated(this, EventArgs.Empty);
            }
        }

        private ScrollViewer Viewer
        {
            get { return mChild as ScrollViewer ?? new ScrollViewer(); }
        }

        private UIElementCollection Rows
        {
            get
            {
                global::System.Windows.Controls.Panel panel = Viewer.Content as global::System.Windows.Controls.Panel;
                return panel == null ? null : panel.Children;
            }
        }

        private int RowHeight
        {
            get { return Font.Height + 10; }
        }

        private void Child_LayoutUpdated(object sender, EventArgs e)
        {
            ScrollViewer viewer = Viewer;
            UIElementCollection rows = Rows;
            int extent = rows == null ? 0 : rows.Count * RowHeight;
            mVBar.Visible = viewer.VerticalScrollBarVisibility == ScrollBarVisibility.Visible
                || (viewer.VerticalScrollBarVisibility == ScrollBarVisibility.Auto && extent > ClientSize.Height);
            mHBar.Visible = viewer.HorizontalScrollBarVisibility == ScrollBarVisibility.Visible;
            mVBar.Maximum = Math.Max(0, extent);
            mVBar.LargeChange = Math.Max(1, ClientSize.Height);
            mVBar.Value = Math.Min((int)viewer.VerticalOffset, mVBar.Maximum);
            mHBar.Maximum = Math.Max(0, Width);
            mHBar.Value = Math.Min((int)viewer.HorizontalOffset, mHBar.Maximum);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(ColorOf(Viewer.Background, BackColor));
            UIElementCollection rows = Rows;
            if (rows == null)
                return;
            int top = -(int)Viewer.VerticalOffset;
            for (int i = 0; i < rows.Count; i++, top += RowHeight)
            {
                ContentControl row = rows[i] as ContentControl;
                if (row == null)
                    continue;
                Rectangle bounds = new Rectangle(-(int)Viewer.HorizontalOffset, top, Width, RowHeight);
                using (SolidBrush fill = new SolidBrush(ColorOf(row.Background, ColorOf(Viewer.Background, BackColor))))
                    e.Graphics.FillRectangle(fill, bounds);
                using (SolidBrush text = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Convert.ToString(row.Content), Font, text, bounds.X + 5, top + 5);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            UIElementCollection rows = Rows;
            int index = (e.Y + (int)Viewer.VerticalOffset) / RowHeight;
            if (e.Button == MouseButtons.Left && rows != null && index < rows.Count)
                rows[index].OnMouseLeftButtonDown();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int extent = Rows == null ? 0 : Rows.Count * RowHeight;
            double offset = Viewer.VerticalOffset - e.Delta / 120 * 3 * RowHeight;
            Viewer.ScrollToVerticalOffset(Math.Min(offset, Math.Max(0, extent - ClientSize.Height)));
        }

        private static Color ColorOf(Media.Brush brush, Color otherwise)
        {
            SolidColorBrush solid = brush as SolidColorBrush;
            return solid == null ? otherwise : solid.color;
        }
    }
}
