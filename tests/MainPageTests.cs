using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PopupExampleForTelerik;
using Telerik.Windows.Controls;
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
    }
}
