// Stand-in for System.Windows.Controls.Panel, DockPanel, UIElementCollection and Dock (WPF): a panel
// holding its children in order, each with the side it is docked to.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace System.Windows.Controls
{
    public enum Dock
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public abstract class Panel : UIElement
    {
        private UIElementCollection mChildren;

        public UIElementCollection Children
        {
            get
            {
                if (mChildren == null)
                    mChildren = new UIElementCollection(this);
                return mChildren;
            }
        }
    }

    public class DockPanel : Panel
    {
        private static readonly ConditionalWeakTable<UIElement, object> sDock = new ConditionalWeakTable<UIElement, object>();

        public static void SetDock(UIElement element, Dock dock)
        {
            sDock.Remove(element);
            sDock.Add(element, dock);
            element.InvalidateVisual();
        }

        public static Dock GetDock(UIElement element)
        {
            object dock;
            return sDock.TryGetValue(element, out dock) ? (Dock)dock : Dock.Left;
        }
    }

    public class UIElementCollection : IEnumerable
    {
        private readonly List<UIElement> mItems = new List<UIElement>();
        private readonly UIElement mOwner;

        internal UIElementCollection(UIElement owner)
        {
            mOwner = owner;
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public UIElement this[int index]
        {
            get { return mItems[index]; }
        }

        public int Add(UIElement element)
        {
            element.parent = mOwner;
            mItems.Add(element);
            mOwner.InvalidateVisual();
            return mItems.Count - 1;
        }

        public void Clear()
        {
            foreach (UIElement element in mItems)
                element.parent = null;
            mItems.Clear();
            mOwner.InvalidateVisual();
        }

        public int IndexOf(UIElement element)
        {
            return mItems.IndexOf(element);
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }
}
