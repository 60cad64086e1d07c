/*
 * Shows a Telerik tree view whose nodes can be dragged onto a grid, where each drop appends a
 * timestamped entry to the grid's bound collection. The constructor fills the tree and collection
 * and attaches drag handlers to the tree and drop handlers to the grid. The tree's drag handlers
 * accept the drag, set a payload and cue, and register the popup's child with the drag-and-drop
 * manager. The grid's handlers accept the drop and add the entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;

namespace PopupExampleForTelerik {
    public partial class MainPage : UserControl {
        /// <summary>
        /// Bound to the grid below; because it is observable, entries added on drop appear in the
        /// grid without rebinding.
        /// </summary>
        public ObservableCollection<string> content = new ObservableCollection<string>();

        public MainPage() {
            InitializeComponent();

            content.Add("test");
            grid.ItemsSource = content;

            // tree
            var root = new RadTreeViewItem() { Name = "Root", Header = "Root", Width = 120 };
            root.Items.Add(new RadTreeViewItem { Name = "1st Level.1", Header = "1st Level.1", Width = 120 });
            root.Items.Add(new RadTreeViewItem { Name = "1st Level.2", Header = "1st Level.2", Width = 120 });
            tree.Items.Add(root);

            // drag
            tree.AddHandler(RadDragAndDropManager.DragQueryEvent, new EventHandler<DragDropQueryEventArgs>(tree_DragQuery));
            tree.AddHandler(RadDragAndDropManager.DragInfoEvent, new EventHandler<DragDropEventArgs>(tree_DragInfo));
            // drop
            grid.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(grid_DropQuery));
            grid.AddHandler(RadDragAndDropManager.DropInfoEvent, new EventHandler<DragDropEventArgs>(grid_DropInfo));
            // initialize
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e) {
            // open popup for it to participate in drag and drop infrastructure
            popup.IsOpen = true;
        }

        private void tree_DragQuery(object sender, DragDropQueryEventArgs e) {
            // This handler runs for both the start and continue queries, so the check keeps the
            // popup child from being added again on every query.
            if (!RadDragAndDropManager.Options.ParticipatingVisualRoots.Contains(popup.Child)) {
                RadDragAndDropManager.Options.ParticipatingVisualRoots.Add(popup.Child);
            }
            // start drag
            if (e.Options.Status == DragStatus.DragQuery) {
                e.QueryResult = true;
                e.Handled = true;
                var t = sender as RadTreeView;
                if (t != null) {
                    // The payload and cue text are the selected node's Name, for example "1st
                    // Level.2".
                    string dragPayload = (t.SelectedItem as RadTreeViewItem).Name;
                    var dragVisualCue = RadDragAndDropManager.GenerateVisualCue(t.SelectedItem as RadTreeViewItem);
                    dragVisualCue.Content = dragPayload;
                    e.Options.Payload = dragPayload;
                    e.Options.DragCue = dragVisualCue;
                }
            }
            // continue drag
            if (e.Options.Status == DragStatus.DragContinueQuery) {
                // Answering true on each continue query keeps the drag alive while the pointer
                // moves.
                e.QueryResult = true;
                e.Handled = true;
            }
        }

        private void tree_DragInfo(object sender, DragDropEventArgs e) {
            if (e.Options.Status == DragStatus.DragCanceled) {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Static, so the count is shared by all page instances; the first query logs 0 because the
        /// increment happens after the value is read.
        /// </summary>
        private static int dropQueryCount;
        private void grid_DropQuery(object sender, DragDropQueryEventArgs e) {
            System.Diagnostics.Debug.WriteLine("{0} times queried", dropQueryCount++);

            if (e.Options.Status == DragStatus.DropQuery) {
                e.QueryResult = true;
                e.Handled = true;
            }
        }

        private void grid_DropInfo(object sender, DragDropEventArgs e) {
            // The entry comes from the tree's current selection, not the drag payload; dropping
            // "Root" adds "Root_" plus the current tick count, so repeated drops of one node stay
            // distinct.
            if (e.Options.Status == DragStatus.DropPerform) {
                e.Handled = true;
                if (tree.SelectedItem != null)
                    content.Add((tree.SelectedItem as RadTreeViewItem).Header.ToString() + "_" + DateTime.Now.Ticks);
            }
        }
    }
}
