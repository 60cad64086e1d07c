// What Silverlight's build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace PopupExampleForTelerik {
    public partial class MainPage : UserControl {
        internal Grid LayoutRoot;
        internal RadTreeView tree;
        internal Popup popup;
        internal RadGridView grid;

        public void InitializeComponent() {
            Application.LoadComponent(this, new Uri("/PopupExampleForTelerik;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
