// Stands in for the Silverlight plug-in: starts the app and drags tree items onto the grid.
#:project ../src/PopupExampleForTelerik
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using PopupExampleForTelerik;

var app = new App();
app.Start();
var children = ((Grid)((MainPage)app.RootVisual).Content).Children;
var tree = children.OfType<RadTreeView>().Single();
var popup = children.OfType<Popup>().Single();

// Depth-first search, parent before children: returns the first item whose Header equals the text,
// or null if no item at any depth has it. Equals is used because Header is typed object.
RadTreeViewItem? Find(IEnumerable<object> items, string header) {
    return items.Cast<RadTreeViewItem>().Select(item => Equals(item.Header, header) ? item : Find(item.Items, header)).FirstOrDefault(item => item != null);
}
// Each command-line argument names a header to drag. A missing header makes the selection null.
// app.Input sends any exception to the app's UnhandledException handler.
foreach (var header in args) {
    tree.SelectedItem = Find(tree.Items, header);
    app.Input(() => RadDragAndDropManager.Drag(tree, popup.Child));
}

// Prints each header on its own line, indented by two more spaces for each level of depth.
void Print(IEnumerable<object> items, string indent) {
    foreach (RadTreeViewItem item in items) {
        Console.WriteLine(indent + item.Header);
        Print(item.Items, indent + "  ");
    }
}
Print(tree.Items, "");
Console.WriteLine("popup open: " + popup.IsOpen);
foreach (var row in ((RadGridView)popup.Child).ItemsSource)
    Console.WriteLine("grid row: " + row);
