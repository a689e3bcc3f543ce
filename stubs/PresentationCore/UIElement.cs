// Stand-in for System.Windows.UIElement (WPF): an element of a visual tree. A change to an element is
// passed up to the root, which raises LayoutUpdated so that its host can draw it again.
using System;
using System.Windows.Input;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PresentationFramework")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WindowsFormsIntegration")]

namespace System.Windows
{
    public class UIElement
    {
        internal UIElement parent;

        public event MouseButtonEventHandler MouseLeftButtonDown;

        public event EventHandler LayoutUpdated;

        public void InvalidateVisual()
        {
            UIElement root = this;
            while (root.parent != null)
                root = root.parent;
            if (root.LayoutUpdated != null)
                root.LayoutUpdated(root, EventArgs.Empty);
        }

        /// <summary>Called by the host when the left button goes down over this element.</summary>
        internal void OnMouseLeftButtonDown()
        {
            if (MouseLeftButtonDown != null)
                MouseLeftButtonDown(this, new MouseButtonEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }
}
