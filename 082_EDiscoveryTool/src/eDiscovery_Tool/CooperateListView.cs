/*
 * A WinForms user control that shows a list of strings inside a hosted WPF ScrollViewer, one Label
 * per string, stacked in a DockPanel. Adding strings to Items creates labels through the
 * collection's change handler, so Items and the panel's children stay in step for appends.
 * Selection lives only in label colors: a label counts as selected when its Background is the
 * SelectedBackGround brush, and clicks toggle it, with Ctrl for multiple selection. ScrollChanged
 * and SelectionChanged reach subscribers only while their Invoke flags are set, and ScrollTo and
 * SelectByIndex set scroll position and highlighting from code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;

namespace eDiscovery_Tool
{
    public partial class CooperateListView : UserControl
    {
        /// <summary>
        /// The bool is true when the label at selectedIndex has just become selected and false when
        /// it was cleared.
        /// </summary>
        public delegate void SelectionChangedDelegate(object sender, int selectedIndex, bool select);

        /// <summary>
        /// The host, viewer and panel are created in the constructor but joined into one visual
        /// tree only in the Load handler.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost element;
        private System.Windows.Controls.ScrollViewer view;
        private System.Windows.Controls.DockPanel dockPanel;
        private bool canSelected;
        private Brush background;
        private Brush selectedBackground;
        private ObservableCollection<string> items;
        /// <summary>
        /// Both flags start false, so no events are forwarded until a caller enables them.
        /// </summary>
        private bool invokeScrollChanged;
        private bool invokeSelectionChanged;

        public event System.Windows.Controls.ScrollChangedEventHandler ScrollChanged;
        public event SelectionChangedDelegate SelectionChanged;

        public CooperateListView()
        {
            InitializeComponent();
            element = new System.Windows.Forms.Integration.ElementHost();
            view = new System.Windows.Controls.ScrollViewer();
            dockPanel = new System.Windows.Controls.DockPanel();

            canSelected = true;
            background = System.Windows.Media.Brushes.White;
            selectedBackground = System.Windows.Media.Brushes.LightBlue;
        }

        /// <summary>
        /// Labels are removed directly because clearing Items raises a Reset whose NewItems is
        /// null, which the change handler ignores.
        /// </summary>
        public void Clear()
        {
            dockPanel.Children.Clear();
            Items.Clear();
        }

        private void CooperateListView_Load(object sender, EventArgs e)
        {
            // The horizontal bar stays visible even when content fits.
            view.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
            view.Background = BackGround;
            view.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(view_ScrollChanged);
            view.Content = this.dockPanel;

            element.Child = view;
            element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(element);
        }

        public bool VerScrollBarVisible
        {
            set
            {
                // Hidden only hides the bar; unlike Disabled, the content can still be scrolled,
                // including through ScrollTo.
                view.VerticalScrollBarVisibility = (value) ? System.Windows.Controls.ScrollBarVisibility.Visible : System.Windows.Controls.ScrollBarVisibility.Hidden;
            }
        }

        public void ScrollTo(double vertical, double horizon)
        {
            // The resulting offset change raises the viewer's ScrollChanged, which reaches
            // subscribers only while InvokeScrollChanged is set.
            view.ScrollToVerticalOffset(vertical);
            view.ScrollToHorizontalOffset(horizon);
        }

        public bool CanSelected
        {
            get { return canSelected; }
            set { canSelected = value; }
        }

        public bool InvokeScrollChanged
        {
            get { return invokeScrollChanged; }
            set { invokeScrollChanged = value; }
        }

        public bool InvokeSelectionChanged
        {
            get { return invokeSelectionChanged; }
            set { invokeSelectionChanged = value; }
        }

        /// <summary>
        /// Write-only shortcut that sets both forwarding flags to the same value.
        /// </summary>
        public bool InvokeAllEvent
        {
            set 
            {
                InvokeSelectionChanged = value;
                InvokeScrollChanged = value;
            }
        }

        public void SelectByIndex(int index, bool select)
        {
            // Only recolors the label and raises no SelectionChanged; an index past the panel's
            // children throws from the collection indexer.
            System.Windows.Controls.Label label = this.dockPanel.Children[index] as System.Windows.Controls.Label;
            if (label != null)
            {
                label.Background = (select) ? SelectedBackGround : BackGround;
            }
        }

        public List<string> SelectedItems
        {
            get
            {
                List<string> selectedItemList = new List<string>();
                // Matching is by brush reference, so labels colored before SelectedBackGround was
                // replaced no longer count; results come in panel order.
                foreach (System.Windows.Controls.Label label in this.dockPanel.Children)
                {
                    if (label.Background == SelectedBackGround)
                    {
                        selectedItemList.Add(label.Content.ToString());
                    }
                }

                return selectedItemList;
            }
        }
        
        private void lab_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without Ctrl, every label is cleared and, when InvokeSelectionChanged is set,
            // SelectionChanged(false) is raised for each index before the clicked label is toggled.
            if (CanSelected)
            {
                //如果沒有按下 Ctrl 鍵, 則除了被按下的之外, 其餘均變成非選取狀態
                if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    foreach (System.Windows.Controls.Label label in this.dockPanel.Children)
                    {
                        label.Background = BackGround;

                        int index = this.dockPanel.Children.IndexOf(label);
                        if (InvokeSelectionChanged)
                        {
                            SelectionChanged(sender, index, false);
                        }
                    }
                }

                // The sender is the label that was clicked.
                System.Windows.Controls.Label selectedLabel = sender as System.Windows.Controls.Label;
                if (selectedLabel != null)
                {
                    // After a plain click every label was just reset, so this always selects; only
                    // a Ctrl click can turn a selected label off.
                    selectedLabel.Background = (selectedLabel.Background == selectedBackground) ? BackGround : SelectedBackGround;
                    int index = this.dockPanel.Children.IndexOf(selectedLabel);

                    // The event carries the label's state after the toggle.
                    if (InvokeSelectionChanged)
                    {
                        if (selectedLabel.Background == selectedBackground)
                        {
                            SelectionChanged(sender, index, true);
                        }
                        else
                        {
                            SelectionChanged(sender, index, false);
                        } 
                    }
                }
            }
        }

        /// <summary>
        /// Appends a new top-docked label for each added string; when the event carries old items,
        /// as a replacement does, it renames the label showing the first old string instead.
        /// </summary>
        public void items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Remove and Reset events carry no new items and stop here, so their labels stay until
            // Clear removes them.
            if (e.NewItems == null) { return; }

            foreach (string item in e.NewItems)
            {
                //如果是修改
                if ((e.OldItems != null) && (e.OldItems.Count > 0))
                {
                    // A rename happens only when the new text starts with the old one: "Doc" to
                    // "Doc (2)" updates the label, "Doc" to "Memo" leaves it unchanged.
                    if (item.StartsWith(e.OldItems[0].ToString()))
                    {
                        System.Windows.Controls.Label label = GetItem(e.OldItems[0].ToString());
                        if (label != null)
                        {
                            label.Content = item;
                        }
                    }
                }
                else
                {
                    System.Windows.Controls.Label newLabel = new System.Windows.Controls.Label();
                    newLabel.Content = item;
                    newLabel.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(lab_MouseLeftButtonDown);
                    System.Windows.Controls.DockPanel.SetDock(newLabel, System.Windows.Controls.Dock.Top);
                    dockPanel.Children.Add(newLabel);
                }
            }
        }

        /// <summary>
        /// Returns the first label whose text equals the string exactly, or null when none matches.
        /// </summary>
        public System.Windows.Controls.Label GetItem(string item)
        {
            foreach (System.Windows.Controls.Label label in this.dockPanel.Children)
            {
                if (label.Content.ToString() == item)
                {
                    return label;
                }
            }

            return null;
        }

        private void view_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            if (InvokeScrollChanged)
            {
                ScrollChanged(sender, e);
            }
        }

        public Brush BackGround
        {
            get { return background; }
            // Also repaints the viewer; labels already colored keep their previous brush.
            set 
            { 
                background = value;
                view.Background = value;
            }
        }

        public Brush SelectedBackGround
        {
            get { return selectedBackground; }
            // Existing selected labels keep the old brush, so they drop out of SelectedItems.
            set { selectedBackground = value; }
        }

        public ObservableCollection<string> Items
        {
            get
            {
                // Created and subscribed on first access, so the change handler is attached
                // exactly once.
                if (items == null)
                {
                    items = new ObservableCollection<string>();
                    items.CollectionChanged += new NotifyCollectionChangedEventHandler(items_CollectionChanged);
                }

                return items;
            }
        }

    }
}
