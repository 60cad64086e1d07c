// Stands in for the Silverlight runtime and browser page, and for Telerik's RadControls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace System.Windows {
    public class RoutedEvent {}

    public class RoutedEventArgs : EventArgs {
        public bool Handled;
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs {}

    public class ApplicationUnhandledExceptionEventArgs : EventArgs {
        public Exception ExceptionObject;
        public bool Handled;
    }

    public class Deployment {
        public static Deployment Current = new Deployment();
        public Dispatcher Dispatcher = new Dispatcher();
    }

    public class Dispatcher {
        /// <summary>
        /// Runs the action at once on the calling thread, while Silverlight queues it to run later
        /// on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action) {
            action();
        }
    }

    public class UIElement {
        List<(RoutedEvent, Delegate)> handlers = new List<(RoutedEvent, Delegate)>();

        public void AddHandler(RoutedEvent routedEvent, Delegate handler) {
            handlers.Add((routedEvent, handler));
        }

        /// <summary>
        /// Only handlers added to this element run, and they run even when Handled is set;
        /// Silverlight routes these events up through parent elements.
        /// </summary>
        internal void Raise<T>(RoutedEvent routedEvent, T e) {
            foreach (var (added, handler) in handlers)
                if (added == routedEvent)
                    ((EventHandler<T>)handler)(this, e);
        }
    }

    public class FrameworkElement : UIElement {
        public string Name;
        public double Width;
        public event RoutedEventHandler Loaded;

        internal void OnLoaded() {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Application {
        public UIElement RootVisual;
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Only RootVisual gets Loaded here, once, right after Startup; Silverlight raises Loaded
        /// for every element in the tree.
        /// </summary>
        public void Start() {
            Startup?.Invoke(this, new StartupEventArgs());
            (RootVisual as FrameworkElement)?.OnLoaded();
        }

        public void Input(Action input) {
            try {
                input();
            }
            catch (Exception exception) {
                var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                    throw;
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator) {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Load(component, XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[0] + "." + parts[1])), component);
        }

        /// <summary>
        /// Only creates the elements and fills fields named by a Name attribute. Other attributes
        /// and dotted property elements are skipped, where Silverlight's LoadComponent applies
        /// them.
        /// </summary>
        static void Load(object parent, XElement element, object component) {
            foreach (var e in element.Elements().Where(e => !e.Name.LocalName.Contains('.'))) {
                var child = (UIElement)Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(t => t.Name == e.Name.LocalName));
                if (parent is Panel panel)
                    panel.Children.Add(child);
                else if (parent is Popup popup)
                    popup.Child = child;
                else
                    ((ContentControl)parent).Content = child;
                var name = e.Attributes().FirstOrDefault(a => a.Name.LocalName == "Name");
                if (name != null)
                    component.GetType().GetField(name.Value, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, child);
                Load(child, e, component);
            }
        }
    }
}

namespace System.Windows.Controls {
    public class Control : FrameworkElement {}

    public class ContentControl : Control {
        public object Content;
    }

    public class UserControl : ContentControl {}

    public class Panel : FrameworkElement {
        public List<UIElement> Children = new List<UIElement>();
    }

    public class Grid : Panel {}
}

namespace System.Windows.Controls.Primitives {
    public class Popup : FrameworkElement {
        public UIElement Child;
        public bool IsOpen;
    }
}

namespace Telerik.Windows.Controls {
    public class RadTreeViewItem : Control {
        public object Header;
        public List<object> Items = new List<object>();
    }

    public class RadTreeView : Control {
        public List<object> Items = new List<object>();
        public object SelectedItem;
    }

    public class RadGridView : Control {
        public IEnumerable ItemsSource;
    }
}

namespace Telerik.Windows.Controls.DragDrop {
    public enum DragStatus { DragQuery, DragContinueQuery, DragCanceled, DropQuery, DropPerform }

    public class DragDropOptions {
        public List<UIElement> ParticipatingVisualRoots = new List<UIElement>();
        public DragStatus Status;
        public object Payload;
        public object DragCue;
    }

    public class DragDropEventArgs : RoutedEventArgs {
        public DragDropOptions Options;
    }

    public class DragDropQueryEventArgs : DragDropEventArgs {
        public bool QueryResult;
    }

    public static class RadDragAndDropManager {
        public static readonly RoutedEvent DragQueryEvent = new RoutedEvent(), DragInfoEvent = new RoutedEvent(), DropQueryEvent = new RoutedEvent(), DropInfoEvent = new RoutedEvent();
        public static DragDropOptions Options = new DragDropOptions();

        public static ContentControl GenerateVisualCue(FrameworkElement source) {
            return new ContentControl();
        }

        public static void Drag(UIElement source, UIElement target) {
            if (!Raise(source, DragQueryEvent, DragStatus.DragQuery))
                return;
            if (Options.ParticipatingVisualRoots.Contains(target) && Raise(target, DropQueryEvent, DragStatus.DropQuery) && Raise(source, DragQueryEvent, DragStatus.DragContinueQuery))
                Raise(target, DropInfoEvent, DragStatus.DropPerform);
            else
                Raise(source, DragInfoEvent, DragStatus.DragCanceled);
        }

        static bool Raise(UIElement element, RoutedEvent routedEvent, DragStatus status) {
            Options.Status = status;
            var e = new DragDropQueryEventArgs { Options = Options };
            element.Raise(routedEvent, e);
            return e.QueryResult;
        }
    }
}

namespace System.Windows.Browser {
    public static class HtmlPage {
        public static HtmlWindow Window = new HtmlWindow();
    }

    public class HtmlWindow {
        /// <summary>
        /// Prints the script to standard error instead of running it in the browser.
        /// </summary>
        public void Eval(string code) {
            Console.Error.WriteLine(code);
        }
    }
}
