// What Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace PopupExampleForTelerik {
    public partial class App : Application {
        public void InitializeComponent() {
            Application.LoadComponent(this, new Uri("/PopupExampleForTelerik;component/App.xaml", UriKind.Relative));
        }
    }
}
