// Stand-in for System.Windows.Input.MouseButtonEventArgs, MouseButtonEventHandler and Keyboard (WPF).
// Keyboard reads the modifier keys from Windows Forms, which is what hosts the elements here.
using System.Windows.Forms;

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
        internal MouseButtonEventArgs()
        {
        }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public static class Keyboard
    {
        public static bool IsKeyDown(Key key)
        {
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    return (Control.ModifierKeys & Keys.Control) != 0;
                case Key.LeftShift:
                case Key.RightShift:
                    return (Control.ModifierKeys & Keys.Shift) != 0;
                case Key.LeftAlt:
                case Key.RightAlt:
                    return (Control.ModifierKeys & Keys.Alt) != 0;
                default:
                    return false;
            }
        }
    }
}
