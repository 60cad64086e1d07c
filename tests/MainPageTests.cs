/*
 * xUnit tests that start the app in the constructor, find the tree and the popup among the main
 * page's grid children, and then drive drags through the stub drag manager. Because xUnit builds a
 * new class instance for each test, each test gets its own started App. Rows reads the grid's rows
 * by casting ItemsSource to strings, so it throws if any row is not a string.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PopupExampleForTelerik;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Xunit;

namespace Tests {
    public class MainPageTests {
        App app = new App();
        RadTreeView tree;
        Popup popup;

        public MainPageTests() {
            app.Start();
            var children = ((Grid)((MainPage)app.RootVisual).Content).Children;
            tree = children.OfType<RadTreeView>().Single();
            popup = children.OfType<Popup>().Single();
        }

        string[] Rows() {
            return ((RadGridView)popup.Child).ItemsSource.Cast<string>().ToArray();
        }

        [Fact]
        public void StartShowsTheTreeAndOpensThePopupOverTheGrid() {
            var root = (RadTreeViewItem)Assert.Single(tree.Items);
            Assert.Equal("Root", root.Header);
            Assert.Equal(new[] { "1st Level.1", "1st Level.2" }, root.Items.Cast<RadTreeViewItem>().Select(item => item.Header));
            Assert.True(popup.IsOpen);
            Assert.Equal(new[] { "test" }, Rows());
        }

        [Fact]
        public void DraggingTheSelectedItemOntoTheGridAddsItsRow() {
            // Tree.Items[0] is "Root" and its Items[1] is "1st Level.2", the header the first test
            // checks.
            tree.SelectedItem = ((RadTreeViewItem)tree.Items[0]).Items[1];
            app.Input(() => RadDragAndDropManager.Drag(tree, popup.Child));
            Assert.Equal("1st Level.2", ((ContentControl)RadDragAndDropManager.Options.DragCue).Content);
            // Only the shape of the last row is fixed: the dragged header, an underscore, then one
            // or more digits.
            Assert.Matches("^1st Level.2_[0-9]+$", Rows().Last());
        }

        [Fact]
        public void AnErrorInADragWithNothingSelectedIsReportedToThePage() {
            var error = new StringWriter();
            // Console.SetError sends standard error into this writer, which catches what the stub
            // HtmlWindow.Eval prints.
            Console.SetError(error);
            app.Input(() => RadDragAndDropManager.Drag(tree, popup.Child));
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application ", error.ToString());
            // With SelectedItem left null, the drag should fail with a NullReferenceException, be
            // reported through the page script, and leave the grid with only its "test" row.
            Assert.Contains(new NullReferenceException().Message, error.ToString());
            Assert.Equal(new[] { "test" }, Rows());
        }
    }
}
